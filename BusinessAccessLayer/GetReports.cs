/*
 * Wraps the attendance report stored procedures, each returning a DataSet from
 * SqlHelper.ExecuteDataSet. Eight of the methods hand a procedure name and six shared values to
 * Report, which pairs each value with its @p_ name. SelectLeave, SelectOnDutyEntryReport,
 * SelectOverTime and RawData build their own pairs because they pass status, leave type or process
 * values. GetDatSet lets a caller run any procedure with a Hashtable it has filled itself.
 */
using System.Collections;
using System.Data;

/// <summary>
/// The reports of the dashboard: each runs its stored procedure over the dates, the employee ('' for all),
/// the shift (0 for all), the level ids, the status and the gender ('Both' for all) that it is given.
/// </summary>
public class GetReports
{
    /// <summary>Runs the named stored procedure with the table's parameters.</summary>
    public DataSet GetDatSet(string procedure, Hashtable parameters)
    {
        // Keys may be written with or without the leading @ and in any case, since SqlHelper
        // strips the @ and matches names ignoring case. A parameter the procedure declares but the
        // table lacks is sent as NULL.
        return SqlHelper.ExecuteDataSet(procedure, parameters);
    }

    /// <summary>
    /// Shared by the reports that need only the dates, employee, shift, level and gender, so each
    /// of them is a single call.
    /// </summary>
    private static DataSet Report(string procedure, string fromDate, string toDate, string employeeId, int shiftId, string level, string gender)
    {
        // Names and values alternate, because SqlHelper.Parameters reads them two at a time. An
        // odd count makes it read past the array's end and throw.
        return SqlHelper.ExecuteDataSet(procedure, "@p_FromDate", fromDate, "@p_ToDate", toDate, "@p_EmployeeId", employeeId,
            "@p_ShiftId", shiftId, "@p_Level", level, "@p_Gender", gender);
    }

    /// <summary>
    /// level is the id list that Rpt_Common.getNodes builds from the parent level and the level
    /// rights.
    /// </summary>
    public DataSet SelectAbsent(string fromDate, string toDate, string employeeId, int shiftId, string employeeName, string level, int category, int type,
        string userGroupName, string gradeLevel, string swipeCard, int parentLevelId, int designation, string gender, int absentType, long empAutoId,
        int isDashboard, int isSummary)
    {
        return Report("Proc_TA_RptAbsent", fromDate, toDate, employeeId, shiftId, level, gender);
    }

    public DataSet SelectLeave(string fromDate, string toDate, string employeeId, int shiftId, string employeeName, string level, string leaveType,
        string status, int category, int type, string userGroupName, string gradeLevel, string swipeCard, int parentLevelId, int designation,
        string gender, int empAutoId)
    {
        // Built here rather than through Report because the leave procedure also takes the leave
        // type and the status.
        return SqlHelper.ExecuteDataSet("Proc_TA_RptLeave", "@p_FromDate", fromDate, "@p_ToDate", toDate, "@p_EmployeeId", employeeId,
            "@p_ShiftId", shiftId, "@p_Level", level, "@p_LeaveType", leaveType, "@p_Status", status, "@p_Gender", gender);
    }

    /// <summary>The day-by-day attendance of the procedure named (FIRSTSESSION: Present, Present  #, Present (On Duty), Absent or the leave type).</summary>
    public DataSet SelectMonthlyAttendanceReport(string procedure, string employeeName, string fromDate, string toDate, string minWorkHours,
        string level, string employeeId, int category, int type, string userGroupName, string gradeLevel, string swipeCard, int parentLevelId,
        int designation, string gender, int shiftId, int isSummary, long empAutoId, int isDashboard)
    {
        // The caller names the procedure, so one method serves more than one monthly layout. That
        // procedure must accept these six parameters, and any other parameter it declares is sent
        // as NULL.
        return Report(procedure, fromDate, toDate, employeeId, shiftId, level, gender);
    }

    public DataSet SelectMonthlyAttendance_Ardlysis(string employeeName, string fromDate, string toDate, string minWorkHours, string level,
        string employeeId, int category, int type, string userGroupName, string gradeLevel, string swipeCard, int parentLevelId, int designation,
        string gender, int shiftId, int isSummary, long empAutoId, int isDashboard)
    {
        // Same call as SelectMonthlyAttendanceReport, with Proc_TA_RptMonthlyAttendance fixed as
        // the procedure.
        return Report("Proc_TA_RptMonthlyAttendance", fromDate, toDate, employeeId, shiftId, level, gender);
    }

    public DataSet SelectLateInstanceReport(string employeeId, string level, string fromDate, string toDate, string employeeName, int shiftId,
        int category, int type, string userGroupName, string gradeLevel, string swipeCard, int parentLevelId, int designation, string gender,
        long empAutoId, int isDashboard, string lateType)
    {
        return Report("Proc_TA_RptLateEntry", fromDate, toDate, employeeId, shiftId, level, gender);
    }

    public DataSet SelectPunctuality(string fromDate, string toDate, string employeeId, int shiftId, string employeeName, string level, int category,
        int type, string userGroupName, string gradeLevel, string swipeCard, int parentLevelId, int designation, string gender, long empAutoId,
        int isDashboard)
    {
        return Report("Proc_TA_RptPunctuality", fromDate, toDate, employeeId, shiftId, level, gender);
    }

    public DataSet SelectEarlyOutReportNew(string fromDate, string toDate, string employeeId, int shiftId, string employeeName, string level,
        int category, int type, string userGroupName, string gradeLevel, string swipeCard, int parentLevelId, int designation, string gender,
        int isDashboard, string earlyType, int empAutoId)
    {
        return Report("Proc_TA_RptEarlyExit", fromDate, toDate, employeeId, shiftId, level, gender);
    }

    public DataSet SelectOnDutyEntryReport(string employeeId, string employeeName, string fromDate, string toDate, string level, int category,
        int type, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelId, int designation, string gender,
        int empAutoId)
    {
        // No shift value is in the pairs. If Proc_TA_RptOnDuty declares a shift parameter,
        // SqlHelper sets it to NULL.
        return SqlHelper.ExecuteDataSet("Proc_TA_RptOnDuty", "@p_FromDate", fromDate, "@p_ToDate", toDate, "@p_EmployeeId", employeeId,
            "@p_Level", level, "@p_Status", status, "@p_Gender", gender);
    }

    public DataSet SelectNotAllocationReport(string fromDate, string toDate, string employeeName, string level, string employeeId, int category,
        int type, string userGroupName, string gradeLevel, string swipeCard, int parentLevelId, int designation, string gender, int empAutoId)
    {
        // The method takes no shift, so 0, read as all shifts, is passed in its place.
        return Report("Proc_TA_RptShiftNotAllocated", fromDate, toDate, employeeId, 0, level, gender);
    }

    public DataSet SelectOverTime(string fromDate, string toDate, string employeeId, int shiftId, string employeeName, string level, int category,
        int type, string userGroupName, string gradeLevel, string status, string swipeCard, int parentLevelId, int designation, string gender,
        string sanctionType, int empAutoId)
    {
        // Adds the status to the six shared values, which is why it is built here and not through
        // Report.
        return SqlHelper.ExecuteDataSet("Proc_TA_RptOverTime", "@p_FromDate", fromDate, "@p_ToDate", toDate, "@p_EmployeeId", employeeId,
            "@p_ShiftId", shiftId, "@p_Level", level, "@p_Status", status, "@p_Gender", gender);
    }

    public DataSet SelectDiscrepancy(string fromDate, string toDate, string employeeId, int shiftId, string employeeName, string level, int category,
        int type, string userGroupName, string gradeLevel, string swipeCard, int parentLevelId, int designation, string gender, int empAutoId,
        int isDashboard)
    {
        return Report("Proc_TA_RptDiscrepancy", fromDate, toDate, employeeId, shiftId, level, gender);
    }

    /// <summary>The raw punches under the parent level: process type 1 processed, 2 not processed, else all.</summary>
    public DataSet RawData(string fromDate, string toDate, string employeeId, string employeeName, string userGroupName, int parentLevelId,
        int category, int type, int designation, string gender, int processType, int empAutoId, string swipeCard)
    {
        // Filters by the parent level id instead of a level id list, and passes no shift. A
        // processType other than 1 or 2, such as 0, returns both processed and unprocessed
        // punches.
        return SqlHelper.ExecuteDataSet("Proc_TA_RptRawData", "@p_FromDate", fromDate, "@p_ToDate", toDate, "@p_EmployeeId", employeeId,
            "@p_ParentLevelId", parentLevelId, "@p_Gender", gender, "@p_ProcessType", processType);
    }
}
