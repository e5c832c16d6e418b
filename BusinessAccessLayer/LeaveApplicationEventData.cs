using System.Data;

public class LeaveApplicationEventData
{
    /// <summary>The number of the employee's approved leave applications of the type over the dates.</summary>
    public int CheckLeaveApplication(int empAutoId, string fromDate, string toDate, int leaveTypeId)
    {
        return SqlHelper.ExecuteScalarInt("Proc_TA_CheckLeaveApplication", "@p_EmpAutoId", empAutoId, "@p_FromDate", fromDate, "@p_ToDate", toDate, "@p_LeaveTypeId", leaveTypeId);
    }

    /// <summary>The number of the employee's approved half-day leave applications (either half) over the dates.</summary>
    public int CheckHalfDayLeave(int empAutoId, string fromDate, string toDate, string firstHalf, string secondHalf)
    {
        return SqlHelper.ExecuteScalarInt("Proc_TA_CheckHalfDayLeave", "@p_EmpAutoId", empAutoId, "@p_FromDate", fromDate, "@p_ToDate", toDate, "@p_FirstHalf", firstHalf, "@p_SecondHalf", secondHalf);
    }

    /// <summary>The employee's details (Employee_FirstName, Employee_LastName, Employee_Code_Id, levelName).</summary>
    public DataSet GetEmployeeDetails(int empAutoId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GetEmployeeDetails", "@p_EmpAutoId", empAutoId);
    }
}
