-- The dashboard's reports. Each filters by the dates, the employee code ('' for all), the shift (0 for all),
-- the level ids and the gender ('Both' for all); its rows are what the dashboard's count of the same name counts.
USE timeattendance;
DELIMITER $$

CREATE PROCEDURE Proc_TA_RptMonthlyAttendance(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ShiftId INT,
  IN p_Level VARCHAR(500), IN p_Gender VARCHAR(10))
BEGIN
  SELECT d.Employee_Code_Id AS EmployeeCode, d.EmployeeName, d.LevelName, d.Shift_Name AS ShiftName,
         DATE_FORMAT(d.ShiftDate, '%Y-%m-%d') AS ShiftDate, DATE_FORMAT(d.InTime, '%H:%i') AS InTime,
         DATE_FORMAT(d.OutTime, '%H:%i') AS OutTime, d.WorkHours, d.FIRSTSESSION
  FROM vw_TA_DailyStatus d
  WHERE d.ShiftDate BETWEEN p_FromDate AND p_ToDate AND FIND_IN_SET(d.Level_Id, p_Level) > 0
    AND (p_EmployeeId = '' OR d.Employee_Code_Id = p_EmployeeId) AND (p_ShiftId = 0 OR d.Shift_Id = p_ShiftId)
    AND (p_Gender = 'Both' OR d.Gender = p_Gender)
  ORDER BY d.ShiftDate, d.Employee_Code_Id;
END$$

-- An absentee has an allocated shift, no punch, and no approved leave or on-duty that day.
CREATE PROCEDURE Proc_TA_RptAbsent(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ShiftId INT,
  IN p_Level VARCHAR(500), IN p_Gender VARCHAR(10))
BEGIN
  SELECT d.Employee_Code_Id AS EmployeeCode, d.EmployeeName, d.LevelName, d.Shift_Name AS ShiftName,
         DATE_FORMAT(d.ShiftDate, '%Y-%m-%d') AS ShiftDate, d.FIRSTSESSION AS Status
  FROM vw_TA_DailyStatus d
  WHERE d.FIRSTSESSION = 'Absent' AND d.ShiftDate BETWEEN p_FromDate AND p_ToDate AND FIND_IN_SET(d.Level_Id, p_Level) > 0
    AND (p_EmployeeId = '' OR d.Employee_Code_Id = p_EmployeeId) AND (p_ShiftId = 0 OR d.Shift_Id = p_ShiftId)
    AND (p_Gender = 'Both' OR d.Gender = p_Gender)
  ORDER BY d.ShiftDate, d.Employee_Code_Id;
END$$

-- Late entry: the first punch after the shift's start.
CREATE PROCEDURE Proc_TA_RptLateEntry(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ShiftId INT,
  IN p_Level VARCHAR(500), IN p_Gender VARCHAR(10))
BEGIN
  SELECT d.Employee_Code_Id AS EmployeeCode, d.EmployeeName, d.LevelName, d.Shift_Name AS ShiftName,
         DATE_FORMAT(d.ShiftDate, '%Y-%m-%d') AS ShiftDate, DATE_FORMAT(d.ShiftStart, '%H:%i') AS ShiftStart,
         DATE_FORMAT(d.InTime, '%H:%i') AS InTime, DATE_FORMAT(TIMEDIFF(d.InTime, d.ShiftStart), '%H:%i') AS LateBy
  FROM vw_TA_DailyStatus d
  WHERE d.InTime > d.ShiftStart AND d.ShiftDate BETWEEN p_FromDate AND p_ToDate AND FIND_IN_SET(d.Level_Id, p_Level) > 0
    AND (p_EmployeeId = '' OR d.Employee_Code_Id = p_EmployeeId) AND (p_ShiftId = 0 OR d.Shift_Id = p_ShiftId)
    AND (p_Gender = 'Both' OR d.Gender = p_Gender)
  ORDER BY d.ShiftDate, d.Employee_Code_Id;
END$$

-- Punctual: the first punch at or before the shift's start.
CREATE PROCEDURE Proc_TA_RptPunctuality(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ShiftId INT,
  IN p_Level VARCHAR(500), IN p_Gender VARCHAR(10))
BEGIN
  SELECT d.Employee_Code_Id AS EmployeeCode, d.EmployeeName, d.LevelName, d.Shift_Name AS ShiftName,
         DATE_FORMAT(d.ShiftDate, '%Y-%m-%d') AS ShiftDate, DATE_FORMAT(d.ShiftStart, '%H:%i') AS ShiftStart,
         DATE_FORMAT(d.InTime, '%H:%i') AS InTime
  FROM vw_TA_DailyStatus d
  WHERE d.InTime <= d.ShiftStart AND d.ShiftDate BETWEEN p_FromDate AND p_ToDate AND FIND_IN_SET(d.Level_Id, p_Level) > 0
    AND (p_EmployeeId = '' OR d.Employee_Code_Id = p_EmployeeId) AND (p_ShiftId = 0 OR d.Shift_Id = p_ShiftId)
    AND (p_Gender = 'Both' OR d.Gender = p_Gender)
  ORDER BY d.ShiftDate, d.Employee_Code_Id;
END$$

-- Early exit: the last punch before the shift's end.
CREATE PROCEDURE Proc_TA_RptEarlyExit(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ShiftId INT,
  IN p_Level VARCHAR(500), IN p_Gender VARCHAR(10))
BEGIN
  SELECT d.Employee_Code_Id AS EmployeeCode, d.EmployeeName, d.LevelName, d.Shift_Name AS ShiftName,
         DATE_FORMAT(d.ShiftDate, '%Y-%m-%d') AS ShiftDate, DATE_FORMAT(d.ShiftEnd, '%H:%i') AS ShiftEnd,
         DATE_FORMAT(d.OutTime, '%H:%i') AS OutTime, DATE_FORMAT(TIMEDIFF(d.ShiftEnd, d.OutTime), '%H:%i') AS EarlyBy
  FROM vw_TA_DailyStatus d
  WHERE d.OutTime < d.ShiftEnd AND d.ShiftDate BETWEEN p_FromDate AND p_ToDate AND FIND_IN_SET(d.Level_Id, p_Level) > 0
    AND (p_EmployeeId = '' OR d.Employee_Code_Id = p_EmployeeId) AND (p_ShiftId = 0 OR d.Shift_Id = p_ShiftId)
    AND (p_Gender = 'Both' OR d.Gender = p_Gender)
  ORDER BY d.ShiftDate, d.Employee_Code_Id;
END$$

-- Discrepancy: a first punch without a last punch.
CREATE PROCEDURE Proc_TA_RptDiscrepancy(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ShiftId INT,
  IN p_Level VARCHAR(500), IN p_Gender VARCHAR(10))
BEGIN
  SELECT d.Employee_Code_Id AS EmployeeCode, d.EmployeeName, d.LevelName, d.Shift_Name AS ShiftName,
         DATE_FORMAT(d.ShiftDate, '%Y-%m-%d') AS ShiftDate, DATE_FORMAT(d.InTime, '%H:%i') AS InTime, 'Out punch missing' AS Discrepancy
  FROM vw_TA_DailyStatus d
  WHERE d.InTime IS NOT NULL AND d.OutTime IS NULL AND d.ShiftDate BETWEEN p_FromDate AND p_ToDate
    AND FIND_IN_SET(d.Level_Id, p_Level) > 0 AND (p_EmployeeId = '' OR d.Employee_Code_Id = p_EmployeeId)
    AND (p_ShiftId = 0 OR d.Shift_Id = p_ShiftId) AND (p_Gender = 'Both' OR d.Gender = p_Gender)
  ORDER BY d.ShiftDate, d.Employee_Code_Id;
END$$

-- Shift not allocated: an employee of the levels without a shift on a day of the dates.
CREATE PROCEDURE Proc_TA_RptShiftNotAllocated(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ShiftId INT,
  IN p_Level VARCHAR(500), IN p_Gender VARCHAR(10))
BEGIN
  WITH RECURSIVE days AS (SELECT p_FromDate AS ShiftDate UNION ALL SELECT ShiftDate + INTERVAL 1 DAY FROM days WHERE ShiftDate < p_ToDate)
  SELECT e.Employee_Code_Id AS EmployeeCode, CONCAT(e.Employee_FirstName, ' ', e.Employee_LastName) AS EmployeeName, l.LevelName,
         DATE_FORMAT(days.ShiftDate, '%Y-%m-%d') AS ShiftDate, 'Shift not allocated' AS Status
  FROM days CROSS JOIN TA_Employee e JOIN TA_OrgLevel l ON l.Level_Id = e.Level_Id
  WHERE FIND_IN_SET(e.Level_Id, p_Level) > 0 AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId)
    AND (p_Gender = 'Both' OR e.Gender = p_Gender)
    AND NOT EXISTS (SELECT 1 FROM TA_Attendance a WHERE a.Emp_AutoId = e.Emp_AutoId AND a.ShiftDate = days.ShiftDate)
  ORDER BY days.ShiftDate, e.Employee_Code_Id;
END$$

-- Leave applications of the status ('All' types or one type code) that cover a day of the dates.
CREATE PROCEDURE Proc_TA_RptLeave(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ShiftId INT,
  IN p_Level VARCHAR(500), IN p_LeaveType VARCHAR(10), IN p_Status VARCHAR(20), IN p_Gender VARCHAR(10))
BEGIN
  SELECT e.Employee_Code_Id AS EmployeeCode, CONCAT(e.Employee_FirstName, ' ', e.Employee_LastName) AS EmployeeName, l.LevelName,
         lt.LeaveName AS LeaveType, DATE_FORMAT(la.FromDate, '%Y-%m-%d') AS FromDate, DATE_FORMAT(la.ToDate, '%Y-%m-%d') AS ToDate,
         la.LeaveSession, la.Status
  FROM TA_LeaveApplication la
  JOIN TA_Employee e ON e.Emp_AutoId = la.Emp_AutoId
  JOIN TA_OrgLevel l ON l.Level_Id = e.Level_Id
  JOIN TA_LeaveType lt ON lt.LeaveType_Id = la.LeaveType_Id
  LEFT JOIN TA_Attendance a ON a.Emp_AutoId = la.Emp_AutoId AND a.ShiftDate = p_FromDate
  WHERE la.Status = p_Status AND la.FromDate <= p_ToDate AND la.ToDate >= p_FromDate
    AND (p_LeaveType = 'All' OR lt.LeaveType = p_LeaveType) AND FIND_IN_SET(e.Level_Id, p_Level) > 0
    AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId) AND (p_ShiftId = 0 OR a.Shift_Id = p_ShiftId)
    AND (p_Gender = 'Both' OR e.Gender = p_Gender)
  ORDER BY la.FromDate, e.Employee_Code_Id;
END$$

CREATE PROCEDURE Proc_TA_RptOnDuty(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_Level VARCHAR(500),
  IN p_Status VARCHAR(20), IN p_Gender VARCHAR(10))
BEGIN
  SELECT e.Employee_Code_Id AS EmployeeCode, CONCAT(e.Employee_FirstName, ' ', e.Employee_LastName) AS EmployeeName, l.LevelName,
         DATE_FORMAT(od.FromDate, '%Y-%m-%d') AS FromDate, DATE_FORMAT(od.ToDate, '%Y-%m-%d') AS ToDate, od.Purpose, od.Status
  FROM TA_OnDuty od
  JOIN TA_Employee e ON e.Emp_AutoId = od.Emp_AutoId
  JOIN TA_OrgLevel l ON l.Level_Id = e.Level_Id
  WHERE od.Status = p_Status AND od.FromDate <= p_ToDate AND od.ToDate >= p_FromDate AND FIND_IN_SET(e.Level_Id, p_Level) > 0
    AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId) AND (p_Gender = 'Both' OR e.Gender = p_Gender)
  ORDER BY od.FromDate, e.Employee_Code_Id;
END$$

CREATE PROCEDURE Proc_TA_RptOverTime(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ShiftId INT,
  IN p_Level VARCHAR(500), IN p_Status VARCHAR(20), IN p_Gender VARCHAR(10))
BEGIN
  SELECT e.Employee_Code_Id AS EmployeeCode, CONCAT(e.Employee_FirstName, ' ', e.Employee_LastName) AS EmployeeName, l.LevelName,
         DATE_FORMAT(ot.OTDate, '%Y-%m-%d') AS OTDate, DATE_FORMAT(SEC_TO_TIME(ot.OTMinutes * 60), '%H:%i') AS OverTime, ot.Status
  FROM TA_OverTime ot
  JOIN TA_Employee e ON e.Emp_AutoId = ot.Emp_AutoId
  JOIN TA_OrgLevel l ON l.Level_Id = e.Level_Id
  LEFT JOIN TA_Attendance a ON a.Emp_AutoId = ot.Emp_AutoId AND a.ShiftDate = ot.OTDate
  WHERE ot.Status = p_Status AND ot.OTDate BETWEEN p_FromDate AND p_ToDate AND FIND_IN_SET(e.Level_Id, p_Level) > 0
    AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId) AND (p_ShiftId = 0 OR a.Shift_Id = p_ShiftId)
    AND (p_Gender = 'Both' OR e.Gender = p_Gender)
  ORDER BY ot.OTDate, e.Employee_Code_Id;
END$$

-- Raw punches of the employees under the parent level: process type 1 processed, 2 not processed, else all.
CREATE PROCEDURE Proc_TA_RptRawData(IN p_FromDate DATE, IN p_ToDate DATE, IN p_EmployeeId VARCHAR(20), IN p_ParentLevelId INT,
  IN p_Gender VARCHAR(10), IN p_ProcessType INT)
BEGIN
  WITH RECURSIVE nodes AS (
    SELECT Level_Id FROM TA_OrgLevel WHERE Level_Id = p_ParentLevelId
    UNION ALL SELECT c.Level_Id FROM TA_OrgLevel c JOIN nodes n ON c.ParentLevel_Id = n.Level_Id)
  SELECT e.Employee_Code_Id AS EmployeeCode, CONCAT(e.Employee_FirstName, ' ', e.Employee_LastName) AS EmployeeName, l.LevelName,
         DATE_FORMAT(p.PunchTime, '%Y-%m-%d') AS PunchDate, DATE_FORMAT(p.PunchTime, '%H:%i') AS PunchTime,
         IF(p.IsProcessed = 1, 'Processed', 'Not processed') AS Status
  FROM TA_RawPunch p
  JOIN TA_Employee e ON e.Emp_AutoId = p.Emp_AutoId
  JOIN TA_OrgLevel l ON l.Level_Id = e.Level_Id
  WHERE DATE(p.PunchTime) BETWEEN p_FromDate AND p_ToDate AND e.Level_Id IN (SELECT Level_Id FROM nodes)
    AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId) AND (p_Gender = 'Both' OR e.Gender = p_Gender)
    AND (p_ProcessType NOT IN (1, 2) OR p.IsProcessed = (p_ProcessType = 1))
  ORDER BY p.PunchTime, e.Employee_Code_Id;
END$$

DELIMITER ;
