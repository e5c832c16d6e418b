-- Stored procedures of the time-and-attendance database. Every value comes in as a parameter.
USE timeattendance;
DELIMITER $$

-- ---------------------------------------------------------------- login and common
CREATE PROCEDURE Proc_TA_CheckLogin(IN p_LoginId VARCHAR(50), IN p_Password VARCHAR(100))
BEGIN
  UPDATE TA_Login SET LastLogin = NOW() WHERE LoginId = p_LoginId AND PasswordHash = SHA2(p_Password, 256);
  SELECT e.Emp_AutoId AS EmpAutoID, lg.LoginId AS EmployeeId, e.Employee_Code_Id AS EmployeeCodeId,
         CONCAT(e.Employee_FirstName, ' ', e.Employee_LastName) AS UserName, g.UserGroup_Id, g.UserGroupName,
         e.GradeLevel, g.ParentLevel_Id, g.IsDashboardEnable, s.ReportsBasedOn, s.MDateFormat, s.IDateFormat,
         s.ITimeFormat, s.PackageId
  FROM TA_Login lg
  JOIN TA_Employee e ON e.Emp_AutoId = lg.Emp_AutoId
  JOIN TA_UserGroup g ON g.UserGroup_Id = lg.UserGroup_Id
  CROSS JOIN TA_Settings s
  WHERE lg.LoginId = p_LoginId AND lg.PasswordHash = SHA2(p_Password, 256);
END$$

CREATE PROCEDURE Proc_TA_InsertUpdateLastLogout(IN p_LoginId VARCHAR(50))
BEGIN
  UPDATE TA_Login SET LastLogout = NOW() WHERE LoginId = p_LoginId;
END$$

CREATE PROCEDURE Proc_TA_GetEmployeeDetails(IN p_EmpAutoId INT)
BEGIN
  SELECT e.Emp_AutoId, e.Employee_Code_Id, e.Employee_FirstName, e.Employee_LastName, e.EmailId,
         l.LevelName AS levelName, e.GradeLevel
  FROM TA_Employee e LEFT JOIN TA_OrgLevel l ON l.Level_Id = e.Level_Id
  WHERE e.Emp_AutoId = p_EmpAutoId;
END$$

CREATE PROCEDURE Proc_TA_GetNewsBanner(IN p_Position VARCHAR(30))
BEGIN
  SELECT NewsEventTitle, NewsEventDescription FROM TA_News
  WHERE Position = p_Position AND CURDATE() BETWEEN FromDate AND ToDate ORDER BY News_Id;
END$$

CREATE PROCEDURE Proc_TA_GetCheckMandatory()
BEGIN
  SELECT MandatoryChecking FROM TA_Settings;
END$$

CREATE PROCEDURE Proc_TA_GetYearSetting()
BEGIN
  SELECT YearSettings_Id, DATE_FORMAT(FromDate, '%Y-%m-%d') AS YearSettingFromDate,
         DATE_FORMAT(ToDate, '%Y-%m-%d') AS YearSettingToDate, YEAR(FromDate) AS StartYear,
         MONTHNAME(FromDate) AS StartMonth, YEAR(ToDate) AS EndYear, MONTHNAME(ToDate) AS EndMonth, FromDate
  FROM TA_YearSetting WHERE IsActive = 1;
END$$

CREATE PROCEDURE Proc_TA_SelectLevelRights(IN p_UserGroupId INT)
BEGIN
  SELECT LevelRights AS LevelId FROM TA_UserGroup WHERE UserGroup_Id = p_UserGroupId;
END$$

-- The org levels the group sees: all where its level rights are '0'.
CREATE PROCEDURE Proc_TA_GetOrgLevelUpdated(IN p_LevelId INT, IN p_LevelRights VARCHAR(200), IN p_UserGroupName VARCHAR(50))
BEGIN
  SELECT Level_Id, LevelName, ParentLevel_Id FROM TA_OrgLevel
  WHERE (p_LevelId = 0 OR Level_Id = p_LevelId)
    AND (p_LevelRights = '0' OR FIND_IN_SET(Level_Id, p_LevelRights) > 0)
  ORDER BY Level_Id;
END$$

-- The level ids under a parent level (itself included) that the level rights allow, as one list.
CREATE PROCEDURE Proc_TA_GetLevelNodes(IN p_ParentLevelId INT, IN p_LevelRights VARCHAR(200))
BEGIN
  WITH RECURSIVE nodes AS (
    SELECT Level_Id FROM TA_OrgLevel WHERE Level_Id = p_ParentLevelId
    UNION ALL
    SELECT c.Level_Id FROM TA_OrgLevel c JOIN nodes n ON c.ParentLevel_Id = n.Level_Id)
  SELECT IFNULL(GROUP_CONCAT(Level_Id ORDER BY Level_Id), '') AS Level FROM nodes
  WHERE p_LevelRights = '0' OR FIND_IN_SET(Level_Id, p_LevelRights) > 0;
END$$

CREATE PROCEDURE Proc_TA_GetUTCTimeZoneEmployeeCheck(IN p_LoginId VARCHAR(50))
BEGIN
  SELECT t.TimezoneId, t.TimeZoneName, t.TimeZoneDesc, t.HoursToBeAdded, t.MinToBeAdded
  FROM TA_Login lg JOIN TA_Employee e ON e.Emp_AutoId = lg.Emp_AutoId
  JOIN TA_TimeZone t ON t.TimezoneId = e.TimezoneId
  WHERE lg.LoginId = p_LoginId;
END$$

CREATE PROCEDURE Proc_TA_SelectShift(IN p_ShiftId INT)
BEGIN
  SELECT Shift_Id, Shift_Name, Shift_ShortName FROM TA_Shift
  WHERE p_ShiftId = 0 OR Shift_Id = p_ShiftId ORDER BY Shift_Id;
END$$

CREATE PROCEDURE Proc_TA_CheckIndividualUser(IN p_UserGroupName VARCHAR(50))
BEGIN
  SELECT IsIndividual FROM TA_UserGroup WHERE UserGroupName = p_UserGroupName;
END$$

-- The group's rights row on the page; where a privilege is named, only if that privilege is 1.
CREATE PROCEDURE Proc_TA_CheckRights(IN p_PageId INT, IN p_UserGroupId INT, IN p_Privilege VARCHAR(20))
BEGIN
  SELECT addPrv, modifyPrv, deletePrv, viewPrv FROM TA_PageRights
  WHERE Page_Id = p_PageId AND UserGroup_Id = p_UserGroupId
    AND CASE p_Privilege WHEN 'addPrv' THEN addPrv = 1 WHEN 'modifyPrv' THEN modifyPrv = 1
                         WHEN 'deletePrv' THEN deletePrv = 1 WHEN 'viewPrv' THEN viewPrv = 1 ELSE TRUE END;
END$$

-- ---------------------------------------------------------------- dashboard
-- Recent punches of the day: tag 'A' everyone's, 'I' one employee's.
CREATE PROCEDURE Proc_TA_EmployeeRecentPunchesInDashboard(IN FromDate VARCHAR(30), IN tag VARCHAR(1), IN EmployeeID INT)
BEGIN
  SELECT e.Employee_Code_Id AS EmployeeCode, CONCAT(e.Employee_FirstName, ' ', e.Employee_LastName) AS EmployeeName,
         DATE_FORMAT(p.PunchTime, '%H:%i') AS PunchTime
  FROM TA_RawPunch p JOIN TA_Employee e ON e.Emp_AutoId = p.Emp_AutoId
  WHERE DATE(p.PunchTime) = STR_TO_DATE(FromDate, '%d-%b-%Y')
    AND (tag = 'A' OR p.Emp_AutoId = EmployeeID)
  ORDER BY p.PunchTime DESC LIMIT 10;
END$$

-- The dashboard's counts for a day (Table) and its approval counts by status (Table1).
-- Each count is the number of rows the report of the same name gives for the same filter.
CREATE PROCEDURE Proc_TA_DashboardDetails(IN p_FromDate DATE, IN p_ShiftId INT, IN p_Level VARCHAR(500), IN p_EmployeeId VARCHAR(20))
BEGIN
  SELECT IFNULL(SUM(d.FIRSTSESSION LIKE 'Present%'), 0) AS Present,
         IFNULL(SUM(d.FIRSTSESSION = 'Absent'), 0) AS Absent,
         (SELECT COUNT(*) FROM TA_LeaveApplication la JOIN TA_Employee e ON e.Emp_AutoId = la.Emp_AutoId
            LEFT JOIN TA_Attendance a ON a.Emp_AutoId = la.Emp_AutoId AND a.ShiftDate = p_FromDate
           WHERE la.Status = 'Approved' AND p_FromDate BETWEEN la.FromDate AND la.ToDate
             AND FIND_IN_SET(e.Level_Id, p_Level) > 0 AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId)
             AND (p_ShiftId = 0 OR a.Shift_Id = p_ShiftId)) AS ApprovedLeave,
         (SELECT COUNT(*) FROM TA_OnDuty od JOIN TA_Employee e ON e.Emp_AutoId = od.Emp_AutoId
           WHERE od.Status = 'Approved' AND p_FromDate BETWEEN od.FromDate AND od.ToDate
             AND FIND_IN_SET(e.Level_Id, p_Level) > 0 AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId)) AS ApprovedOnDuty,
         IFNULL(SUM(d.InTime <= d.ShiftStart), 0) AS Punctuality,
         COUNT(d.Emp_AutoId) AS AttendanceSummary,
         IFNULL(SUM(d.InTime > d.ShiftStart), 0) AS LateEntry,
         IFNULL(SUM(d.OutTime < d.ShiftEnd), 0) AS EarlyExit,
         (SELECT COUNT(*) FROM TA_Employee e
           WHERE FIND_IN_SET(e.Level_Id, p_Level) > 0 AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId)
             AND NOT EXISTS (SELECT 1 FROM TA_Attendance a WHERE a.Emp_AutoId = e.Emp_AutoId AND a.ShiftDate = p_FromDate)) AS ShiftNotAllocated,
         (SELECT COUNT(*) FROM TA_OverTime ot JOIN TA_Employee e ON e.Emp_AutoId = ot.Emp_AutoId
            LEFT JOIN TA_Attendance a ON a.Emp_AutoId = ot.Emp_AutoId AND a.ShiftDate = ot.OTDate
           WHERE ot.Status = 'Approved' AND ot.OTDate = p_FromDate
             AND FIND_IN_SET(e.Level_Id, p_Level) > 0 AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId)
             AND (p_ShiftId = 0 OR a.Shift_Id = p_ShiftId)) AS OverTime,
         IFNULL(SUM(d.InTime IS NOT NULL AND d.OutTime IS NULL), 0) AS Discrepancy,
         (SELECT COUNT(*) FROM TA_RawPunch p JOIN TA_Employee e ON e.Emp_AutoId = p.Emp_AutoId
           WHERE p.IsProcessed = 0 AND DATE(p.PunchTime) = p_FromDate
             AND FIND_IN_SET(e.Level_Id, p_Level) > 0 AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId)) AS NonProcessed,
         (SELECT COUNT(*) FROM TA_Employee e
           WHERE FIND_IN_SET(e.Level_Id, p_Level) > 0 AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId)) AS TotalEmployee
  FROM vw_TA_DailyStatus d
  WHERE d.ShiftDate = p_FromDate AND FIND_IN_SET(d.Level_Id, p_Level) > 0
    AND (p_EmployeeId = '' OR d.Employee_Code_Id = p_EmployeeId) AND (p_ShiftId = 0 OR d.Shift_Id = p_ShiftId);

  SELECT c.*, ROUND(100 * c.Pending / NULLIF(c.Pending + c.Forwarded + c.Approved, 0)) AS PendingPer,
         ROUND(100 * c.Forwarded / NULLIF(c.Pending + c.Forwarded + c.Approved, 0)) AS ForwardedPer,
         ROUND(100 * c.Approved / NULLIF(c.Pending + c.Forwarded + c.Approved, 0)) AS ApprovedPer
  FROM (
  SELECT x.Seq, x.Heading, IFNULL(SUM(x.Status = 'Pending'), 0) AS Pending, IFNULL(SUM(x.Status = 'Forwarded'), 0) AS Forwarded,
         IFNULL(SUM(x.Status = 'Approved'), 0) AS Approved
  FROM (SELECT 1 AS Seq, 'Leave' AS Heading, Status, Emp_AutoId FROM TA_LeaveApplication WHERE p_FromDate BETWEEN FromDate AND ToDate
        UNION ALL SELECT 2, 'Onduty', Status, Emp_AutoId FROM TA_OnDuty WHERE p_FromDate BETWEEN FromDate AND ToDate
        UNION ALL SELECT 3, 'Permission', Status, Emp_AutoId FROM TA_Permission WHERE PermissionDate = p_FromDate
        UNION ALL SELECT 1, 'Leave', NULL, NULL UNION ALL SELECT 2, 'Onduty', NULL, NULL UNION ALL SELECT 3, 'Permission', NULL, NULL) x
  LEFT JOIN TA_Employee e ON e.Emp_AutoId = x.Emp_AutoId
  WHERE x.Emp_AutoId IS NULL
     OR (FIND_IN_SET(e.Level_Id, p_Level) > 0 AND (p_EmployeeId = '' OR e.Employee_Code_Id = p_EmployeeId))
  GROUP BY x.Seq, x.Heading) c ORDER BY c.Seq;
END$$

DELIMITER ;
