using System.Data;

public class org_levelsEventData
{
    /// <summary>The time zone of the login's employee (TimezoneId, TimeZoneName, TimeZoneDesc, HoursToBeAdded, MinToBeAdded).</summary>
    public DataSet GetUTCTimeZoneEmployeeCheck(string employeeId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GetUTCTimeZoneEmployeeCheck", "@p_LoginId", employeeId);
    }
}
