-- The timesheet entry page's procedures.
USE timeattendance;
DELIMITER $$

CREATE PROCEDURE Proc_TA_SelectCategory(IN p_Name VARCHAR(50))
BEGIN
  SELECT CategoryId, CategoryName FROM TA_Category WHERE CategoryName LIKE CONCAT(p_Name, '%') ORDER BY CategoryName;
END$$

CREATE PROCEDURE Proc_TA_SelectEmployeeType(IN p_Name VARCHAR(50))
BEGIN
  SELECT TypeId, TypeName FROM TA_EmployeeType WHERE TypeName LIKE CONCAT(p_Name, '%') ORDER BY TypeName;
END$$

CREATE PROCEDURE Proc_TA_SelectDesignation()
BEGIN
  SELECT TitleId, TitleName FROM TA_Designation ORDER BY TitleName;
END$$

CREATE PROCEDURE Proc_TA_GetReportingToSanctionAuthority(IN p_EmployeeCodeId VARCHAR(20))
BEGIN
  SELECT Reporting_To, Leave_Sanc_Authority FROM TA_Employee WHERE Employee_Code_Id = p_EmployeeCodeId;
END$$

CREATE PROCEDURE Proc_TA_SelectMailIdOfReportingTo(IN p_EmpAutoId INT)
BEGIN
  SELECT r.EmailId FROM TA_Employee e JOIN TA_Employee r ON r.Emp_AutoId = e.Reporting_To WHERE e.Emp_AutoId = p_EmpAutoId;
END$$

CREATE PROCEDURE Proc_TA_SelectMailIdOfSanctionAuthority(IN p_EmpAutoId INT)
BEGIN
  SELECT s.EmailId FROM TA_Employee e JOIN TA_Employee s ON s.Emp_AutoId = e.Leave_Sanc_Authority WHERE e.Emp_AutoId = p_EmpAutoId;
END$$

CREATE PROCEDURE Proc_TA_SelectLeaveTypeDetails()
BEGIN
  SELECT LeaveType_Id, LeaveType, LeaveName FROM TA_LeaveType ORDER BY LeaveType_Id;
END$$

CREATE PROCEDURE Proc_TA_CheckLeaveApplication(IN p_EmpAutoId INT, IN p_FromDate DATE, IN p_ToDate DATE, IN p_LeaveTypeId INT)
BEGIN
  SELECT COUNT(*) FROM TA_LeaveApplication
  WHERE Emp_AutoId = p_EmpAutoId AND LeaveType_Id = p_LeaveTypeId AND Status = 'Approved'
    AND FromDate <= p_ToDate AND ToDate >= p_FromDate;
END$$

CREATE PROCEDURE Proc_TA_CheckHalfDayLeave(IN p_EmpAutoId INT, IN p_FromDate DATE, IN p_ToDate DATE, IN p_FirstHalf VARCHAR(20), IN p_SecondHalf VARCHAR(20))
BEGIN
  SELECT COUNT(*) FROM TA_LeaveApplication
  WHERE Emp_AutoId = p_EmpAutoId AND LeaveSession IN (p_FirstHalf, p_SecondHalf) AND Status = 'Approved'
    AND FromDate <= p_ToDate AND ToDate >= p_FromDate;
END$$

CREATE PROCEDURE Proc_TA_FillProjectFilter()
BEGIN
  SELECT Project_Id, Project_Name FROM TA_Project ORDER BY Project_Name;
END$$

CREATE PROCEDURE Proc_TA_GetTaskDetailsUsingProjectTask(IN p_ProjectID INT, IN p_TaskID INT)
BEGIN
  SELECT TaskID, TaskName, TaskHours FROM TA_Task
  WHERE Project_Id = p_ProjectID AND (p_TaskID = 0 OR TaskID = p_TaskID) ORDER BY TaskID;
END$$

CREATE PROCEDURE Proc_TA_GetCurrentDateProgressDetails(IN p_EntryDate DATE, IN p_EmpAutoId INT)
BEGIN
  SELECT pt.ProjectTaskID, pt.ProjectID, p.Project_Name, pt.TaskID, t.TaskName, pt.TaskHours, pt.TaskDescription,
         pt.SpentHours, TIME_TO_SEC(pt.SpentHours) DIV 60 AS SpentMinuts, pt.Status
  FROM TA_ProgressTask pt
  JOIN TA_Project p ON p.Project_Id = pt.ProjectID
  JOIN TA_Task t ON t.TaskID = pt.TaskID
  WHERE pt.Emp_AutoId = p_EmpAutoId AND pt.EntryDate = p_EntryDate
  ORDER BY pt.ProjectTaskID;
END$$

CREATE PROCEDURE Proc_TA_ValidateTimeSheetAlreadyAvailable(IN p_EntryDate DATE, IN p_EmpAutoId INT)
BEGIN
  SELECT ProjectTaskID FROM TA_ProgressTask WHERE Emp_AutoId = p_EmpAutoId AND EntryDate = p_EntryDate AND IsFinal = 1;
END$$

CREATE PROCEDURE Proc_TA_InsertTimesheetEntry(IN p_TaskID INT, IN p_ProjectID INT, IN p_TaskHours VARCHAR(5), IN p_TaskDescription VARCHAR(500),
  IN p_SpentHours VARCHAR(5), IN p_EmpAutoId INT, IN p_Status VARCHAR(20), IN p_EntryDate DATE, IN p_Tag CHAR(1))
BEGIN
  IF p_Tag = 'I' THEN
    INSERT INTO TA_ProgressTask (Emp_AutoId, EntryDate, ProjectID, TaskID, TaskHours, TaskDescription, SpentHours, Status)
    VALUES (p_EmpAutoId, p_EntryDate, p_ProjectID, p_TaskID, p_TaskHours, p_TaskDescription, p_SpentHours, p_Status);
  ELSE
    UPDATE TA_ProgressTask SET ProjectID = p_ProjectID, TaskHours = p_TaskHours, TaskDescription = p_TaskDescription,
           SpentHours = p_SpentHours, Status = p_Status
    WHERE Emp_AutoId = p_EmpAutoId AND EntryDate = p_EntryDate AND TaskID = p_TaskID AND IsFinal = 0;
  END IF;
END$$

CREATE PROCEDURE Proc_TA_DeleteProgressTaskDetails(IN p_ProjectTaskID INT)
BEGIN
  DELETE FROM TA_ProgressTask WHERE ProjectTaskID = p_ProjectTaskID;
END$$

CREATE PROCEDURE Proc_TA_FinalProgressUpdation(IN p_EntryDate DATE, IN p_EmpAutoId INT)
BEGIN
  UPDATE TA_ProgressTask SET IsFinal = 1 WHERE Emp_AutoId = p_EmpAutoId AND EntryDate = p_EntryDate;
END$$

CREATE PROCEDURE Proc_TA_GridSelectTaskSheetEntry(IN p_EmployeeID VARCHAR(20), IN p_ShiftDate DATE, IN p_ProjectTaskDetailID INT)
BEGIN
  SELECT s.ProjectTaskDetailID, s.EmployeeID, DATE_FORMAT(s.ShiftDate, '%d-%b-%Y') AS ShiftDate, s.ProjectID, p.Project_Name,
         s.TaskID, t.TaskName, s.TaskDiscription, s.AllocateHours, s.SpentHours, s.Status
  FROM TA_TaskSheetEntry s
  LEFT JOIN TA_Project p ON p.Project_Id = s.ProjectID
  LEFT JOIN TA_Task t ON t.TaskID = s.TaskID
  WHERE CASE WHEN p_ProjectTaskDetailID <> 0 THEN s.ProjectTaskDetailID = p_ProjectTaskDetailID
             WHEN p_EmployeeID <> '' THEN s.EmployeeID = p_EmployeeID AND s.ShiftDate = p_ShiftDate
             ELSE TRUE END
  ORDER BY s.ShiftDate DESC, s.ProjectTaskDetailID DESC;
END$$

-- The employee's actual worked hours of the day from the attendance (first to last punch).
CREATE PROCEDURE Proc_TA_EmployeeWorkHoursValidation(IN p_EmployeeID VARCHAR(20), IN p_ShiftDate DATE)
BEGIN
  SELECT IFNULL(d.WorkHours, '00:00') AS HrsWork FROM vw_TA_DailyAttendance d
  WHERE d.Employee_Code_Id = p_EmployeeID AND d.ShiftDate = p_ShiftDate;
END$$

CREATE PROCEDURE Proc_TA_InsertUpdateTaskSheetEntry(IN p_ProjectTaskDetailID INT, IN p_TaskID INT, IN p_ProjectID INT, IN p_ShiftDate VARCHAR(20),
  IN p_EmployeeID VARCHAR(20), IN p_AllocateHours VARCHAR(5), IN p_TaskDiscription VARCHAR(500), IN p_SpentHours VARCHAR(5),
  IN p_Status VARCHAR(20), IN p_Tag CHAR(1))
BEGIN
  IF p_Tag = 'I' THEN
    INSERT INTO TA_TaskSheetEntry (EmployeeID, ShiftDate, ProjectID, TaskID, TaskDiscription, AllocateHours, SpentHours, Status)
    VALUES (p_EmployeeID, p_ShiftDate, p_ProjectID, p_TaskID, p_TaskDiscription, p_AllocateHours, p_SpentHours, p_Status);
  ELSEIF p_Tag = 'D' THEN
    DELETE FROM TA_TaskSheetEntry WHERE ProjectTaskDetailID = p_ProjectTaskDetailID;
  END IF;
END$$

DELIMITER ;
