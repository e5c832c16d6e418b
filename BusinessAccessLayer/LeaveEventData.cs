using System.Data;

public class LeaveEventData
{
    /// <summary>The leave types (LeaveType_Id, LeaveType, LeaveName).</summary>
    public DataSet SelectLeaveTypeDetails(string userGroupName)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_SelectLeaveTypeDetails");
    }
}
