using System.Data;

public class Dashboard
{
    /// <summary>The day's counts (Table) and the approval counts by status (Table1) for the shift (0 for all), the levels and the employee ('' for all).</summary>
    public DataSet SelectDashboardDetails(string fromDate, int shiftId, string level, string employeeId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_DashboardDetails", "@p_FromDate", fromDate, "@p_ShiftId", shiftId, "@p_Level", level, "@p_EmployeeId", employeeId);
    }
}
