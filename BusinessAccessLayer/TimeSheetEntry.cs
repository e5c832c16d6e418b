using System;
using System.Data;

public class TimeSheetEntry
{
    /// <summary>The employee's entries of the day (date as typed), with SpentMinuts.</summary>
    public DataTable GetCurrentDateProgressDetails(string entryDate, long empAutoId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GetCurrentDateProgressDetails", "@p_EntryDate", Convert.ToDateTime(entryDate), "@p_EmpAutoId", empAutoId).Tables[0];
    }

    /// <summary>The employee's submitted entries of the day (yyyy-MM-dd): a row where the day is already submitted.</summary>
    public DataSet validateTimeSheetAlreadyAvailable(string entryDate, long empAutoId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_ValidateTimeSheetAlreadyAvailable", "@p_EntryDate", entryDate, "@p_EmpAutoId", empAutoId);
    }

    /// <summary>Adds ("I") an entry of the day, or updates ("U") the employee's entry of that task on the day.</summary>
    public void InsertTimesheetEntry(long taskId, long projectId, string taskHours, string taskDescription, string spentHours, long empAutoId, string status, string entryDate, string tag)
    {
        SqlHelper.ExecuteNonQuery("Proc_TA_InsertTimesheetEntry", "@p_TaskID", taskId, "@p_ProjectID", projectId, "@p_TaskHours", taskHours,
            "@p_TaskDescription", taskDescription, "@p_SpentHours", spentHours, "@p_EmpAutoId", empAutoId, "@p_Status", status,
            "@p_EntryDate", Convert.ToDateTime(entryDate), "@p_Tag", tag);
    }

    public void DeleteProgressTaskDetails(int projectTaskId)
    {
        SqlHelper.ExecuteNonQuery("Proc_TA_DeleteProgressTaskDetails", "@p_ProjectTaskID", projectTaskId);
    }

    /// <summary>The project's tasks (TaskID, TaskName, TaskHours), or the one task where a task id is given.</summary>
    public DataSet GetTaskDetailsUsingProject_Task(long projectId, short taskId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GetTaskDetailsUsingProjectTask", "@p_ProjectID", projectId, "@p_TaskID", taskId);
    }

    /// <summary>Submits the employee's entries of the day (yyyy-MM-dd).</summary>
    public void FinalProgressUpdation(string entryDate, long empAutoId)
    {
        SqlHelper.ExecuteNonQuery("Proc_TA_FinalProgressUpdation", "@p_EntryDate", entryDate, "@p_EmpAutoId", empAutoId);
    }

    /// <summary>Saved entries: the one with the id; else the employee's of the date; else all of them.</summary>
    public DataSet GridSelectTaskSheetEntry(string employeeId, DateTime shiftDate, int projectTaskDetailId)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_GridSelectTaskSheetEntry", "@p_EmployeeID", employeeId, "@p_ShiftDate", shiftDate, "@p_ProjectTaskDetailID", projectTaskDetailId);
    }

    /// <summary>The employee's actual worked hours of the day (HrsWork, HH:mm); no row without attendance.</summary>
    public DataSet EmployeeWorkHoursValidation(string employeeId, string shiftDate)
    {
        return SqlHelper.ExecuteDataSet("Proc_TA_EmployeeWorkHoursValidation", "@p_EmployeeID", employeeId, "@p_ShiftDate", shiftDate);
    }

    /// <summary>Saves ("I") an entry for an employee without in/out time, or deletes ("D") the entry with the id.</summary>
    public void InsertUpdateTaskSheetEntry(int projectTaskDetailId, int taskId, int projectId, int moduleId, string shiftDate, string employeeId,
        string allocateHours, string taskDiscription, string spentHours, string balanceHours, string startDate, int createdBy, string createdDate,
        int approvedBy, string approvedRemarks, string rejectedRemarks, int modifiedBy, string modifiedDate, string remarks, int reviewedBy,
        string reviewedDate, string reviewRemarks, string status, int isDeleted, string tag)
    {
        SqlHelper.ExecuteNonQuery("Proc_TA_InsertUpdateTaskSheetEntry", "@p_ProjectTaskDetailID", projectTaskDetailId, "@p_TaskID", taskId,
            "@p_ProjectID", projectId, "@p_ShiftDate", shiftDate, "@p_EmployeeID", employeeId, "@p_AllocateHours", allocateHours,
            "@p_TaskDiscription", taskDiscription, "@p_SpentHours", spentHours, "@p_Status", status, "@p_Tag", tag);
    }
}
