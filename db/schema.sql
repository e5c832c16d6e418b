-- Time-and-attendance database: tables and the daily attendance view the dashboard and its reports share.
DROP DATABASE IF EXISTS timeattendance;
CREATE DATABASE timeattendance CHARACTER SET utf8mb4;
USE timeattendance;

CREATE TABLE TA_Settings (
  MandatoryChecking TINYINT NOT NULL,
  MDateFormat VARCHAR(20) NOT NULL,
  IDateFormat VARCHAR(20) NOT NULL,
  ITimeFormat VARCHAR(10) NOT NULL,
  PackageId VARCHAR(10) NOT NULL,
  ReportsBasedOn VARCHAR(5) NOT NULL
);

CREATE TABLE TA_OrgLevel (
  Level_Id INT PRIMARY KEY,
  LevelName VARCHAR(100) NOT NULL,
  ParentLevel_Id INT NULL
);

CREATE TABLE TA_UserGroup (
  UserGroup_Id INT PRIMARY KEY,
  UserGroupName VARCHAR(50) NOT NULL,
  IsIndividual TINYINT NOT NULL,
  LevelRights VARCHAR(200) NOT NULL,   -- the org levels the group sees, '0' for all
  ParentLevel_Id INT NOT NULL,
  IsDashboardEnable VARCHAR(3) NOT NULL
);

CREATE TABLE TA_PageRights (
  UserGroup_Id INT NOT NULL,
  Page_Id INT NOT NULL,
  addPrv TINYINT NOT NULL,
  modifyPrv TINYINT NOT NULL,
  deletePrv TINYINT NOT NULL,
  viewPrv TINYINT NOT NULL,
  PRIMARY KEY (UserGroup_Id, Page_Id)
);

CREATE TABLE TA_TimeZone (
  TimezoneId INT PRIMARY KEY,
  TimeZoneName VARCHAR(50) NOT NULL,
  TimeZoneDesc VARCHAR(100) NOT NULL,
  HoursToBeAdded INT NOT NULL,
  MinToBeAdded INT NOT NULL
);

CREATE TABLE TA_Category (CategoryId INT PRIMARY KEY, CategoryName VARCHAR(50) NOT NULL);
CREATE TABLE TA_EmployeeType (TypeId INT PRIMARY KEY, TypeName VARCHAR(50) NOT NULL);
CREATE TABLE TA_Designation (TitleId INT PRIMARY KEY, TitleName VARCHAR(50) NOT NULL);

CREATE TABLE TA_Employee (
  Emp_AutoId INT PRIMARY KEY,
  Employee_Code_Id VARCHAR(20) NOT NULL UNIQUE,
  Employee_FirstName VARCHAR(50) NOT NULL,
  Employee_LastName VARCHAR(50) NOT NULL,
  EmailId VARCHAR(100) NULL,
  Gender VARCHAR(10) NOT NULL,
  Level_Id INT NULL,
  CategoryId INT NULL,
  TypeId INT NULL,
  TitleId INT NULL,
  GradeLevel VARCHAR(10) NOT NULL,
  Reporting_To INT NULL,
  Leave_Sanc_Authority INT NULL,
  TimezoneId INT NULL
);

CREATE TABLE TA_Login (
  LoginId VARCHAR(50) PRIMARY KEY,
  PasswordHash CHAR(64) NOT NULL,      -- SHA2(password, 256)
  Emp_AutoId INT NOT NULL,
  UserGroup_Id INT NOT NULL,
  LastLogin DATETIME NULL,
  LastLogout DATETIME NULL
);

CREATE TABLE TA_Shift (
  Shift_Id INT PRIMARY KEY,
  Shift_Name VARCHAR(50) NOT NULL,
  Shift_ShortName VARCHAR(10) NOT NULL,
  StartTime TIME NULL,
  EndTime TIME NULL
);

-- One row an employee and shift date: the allocated shift and the processed first and last punch.
CREATE TABLE TA_Attendance (
  Emp_AutoId INT NOT NULL,
  ShiftDate DATE NOT NULL,
  Shift_Id INT NOT NULL,
  InTime DATETIME NULL,
  OutTime DATETIME NULL,
  PRIMARY KEY (Emp_AutoId, ShiftDate)
);

CREATE TABLE TA_RawPunch (
  Punch_Id INT AUTO_INCREMENT PRIMARY KEY,
  Emp_AutoId INT NOT NULL,
  PunchTime DATETIME NOT NULL,
  IsProcessed TINYINT NOT NULL
);

CREATE TABLE TA_LeaveType (
  LeaveType_Id INT PRIMARY KEY,
  LeaveType VARCHAR(10) NOT NULL,
  LeaveName VARCHAR(50) NOT NULL
);

CREATE TABLE TA_LeaveApplication (
  LeaveApplication_Id INT AUTO_INCREMENT PRIMARY KEY,
  Emp_AutoId INT NOT NULL,
  LeaveType_Id INT NOT NULL,
  FromDate DATE NOT NULL,
  ToDate DATE NOT NULL,
  LeaveSession VARCHAR(20) NOT NULL,   -- Full Day, First Half, Second Half
  Status VARCHAR(20) NOT NULL          -- Pending, Forwarded, Approved
);

CREATE TABLE TA_OnDuty (
  OnDuty_Id INT AUTO_INCREMENT PRIMARY KEY,
  Emp_AutoId INT NOT NULL,
  FromDate DATE NOT NULL,
  ToDate DATE NOT NULL,
  Purpose VARCHAR(100) NOT NULL,
  Status VARCHAR(20) NOT NULL
);

CREATE TABLE TA_Permission (
  Permission_Id INT AUTO_INCREMENT PRIMARY KEY,
  Emp_AutoId INT NOT NULL,
  PermissionDate DATE NOT NULL,
  FromTime TIME NOT NULL,
  ToTime TIME NOT NULL,
  Status VARCHAR(20) NOT NULL
);

CREATE TABLE TA_OverTime (
  OverTime_Id INT AUTO_INCREMENT PRIMARY KEY,
  Emp_AutoId INT NOT NULL,
  OTDate DATE NOT NULL,
  OTMinutes INT NOT NULL,
  Status VARCHAR(20) NOT NULL
);

CREATE TABLE TA_News (
  News_Id INT AUTO_INCREMENT PRIMARY KEY,
  Position VARCHAR(30) NOT NULL,
  NewsEventTitle VARCHAR(100) NOT NULL,
  NewsEventDescription VARCHAR(500) NOT NULL,
  FromDate DATE NOT NULL,
  ToDate DATE NOT NULL
);

CREATE TABLE TA_YearSetting (
  YearSettings_Id INT PRIMARY KEY,
  FromDate DATE NOT NULL,
  ToDate DATE NOT NULL,
  IsActive TINYINT NOT NULL
);

CREATE TABLE TA_Project (Project_Id INT PRIMARY KEY, Project_Name VARCHAR(100) NOT NULL);

CREATE TABLE TA_Task (
  TaskID INT PRIMARY KEY,
  Project_Id INT NOT NULL,
  TaskName VARCHAR(100) NOT NULL,
  TaskHours VARCHAR(5) NOT NULL
);

-- The employee's own timesheet entries of a day; IsFinal once the day is submitted.
CREATE TABLE TA_ProgressTask (
  ProjectTaskID INT AUTO_INCREMENT PRIMARY KEY,
  Emp_AutoId INT NOT NULL,
  EntryDate DATE NOT NULL,
  ProjectID INT NOT NULL,
  TaskID INT NOT NULL,
  TaskHours VARCHAR(5) NOT NULL,
  TaskDescription VARCHAR(500) NOT NULL,
  SpentHours VARCHAR(5) NOT NULL,
  Status VARCHAR(20) NOT NULL,
  IsFinal TINYINT NOT NULL DEFAULT 0
);

-- Entries saved for an employee without in/out time, checked against the actual worked hours.
CREATE TABLE TA_TaskSheetEntry (
  ProjectTaskDetailID INT AUTO_INCREMENT PRIMARY KEY,
  EmployeeID VARCHAR(20) NOT NULL,
  ShiftDate DATE NOT NULL,
  ProjectID INT NOT NULL,
  TaskID INT NOT NULL,
  TaskDiscription VARCHAR(500) NOT NULL,
  AllocateHours VARCHAR(5) NOT NULL,
  SpentHours VARCHAR(5) NOT NULL,
  Status VARCHAR(20) NOT NULL
);

-- The day of each employee with an allocated shift, as the dashboard counts it and its reports list it.
-- FIRSTSESSION: a punch makes 'Present' ('Present  #' with a single punch); else an approved on-duty
-- 'Present (On Duty)'; else an approved leave its leave type; else 'Absent'.
CREATE VIEW vw_TA_DailyAttendance AS
SELECT a.Emp_AutoId, e.Employee_Code_Id, CONCAT(e.Employee_FirstName, ' ', e.Employee_LastName) AS EmployeeName,
       e.Gender, e.Level_Id, l.LevelName, a.Shift_Id, s.Shift_Name, a.ShiftDate, a.InTime, a.OutTime,
       TIMESTAMP(a.ShiftDate, s.StartTime) AS ShiftStart, TIMESTAMP(a.ShiftDate, s.EndTime) AS ShiftEnd,
       DATE_FORMAT(SEC_TO_TIME(TIMESTAMPDIFF(SECOND, a.InTime, a.OutTime)), '%H:%i') AS WorkHours,
       (SELECT lt.LeaveType FROM TA_LeaveApplication la JOIN TA_LeaveType lt ON lt.LeaveType_Id = la.LeaveType_Id
         WHERE la.Emp_AutoId = a.Emp_AutoId AND la.Status = 'Approved' AND a.ShiftDate BETWEEN la.FromDate AND la.ToDate
         LIMIT 1) AS ApprovedLeave,
       EXISTS (SELECT 1 FROM TA_OnDuty od WHERE od.Emp_AutoId = a.Emp_AutoId AND od.Status = 'Approved'
                 AND a.ShiftDate BETWEEN od.FromDate AND od.ToDate) AS ApprovedOnDuty
FROM TA_Attendance a
JOIN TA_Employee e ON e.Emp_AutoId = a.Emp_AutoId
JOIN TA_OrgLevel l ON l.Level_Id = e.Level_Id
JOIN TA_Shift s ON s.Shift_Id = a.Shift_Id;

CREATE VIEW vw_TA_DailyStatus AS
SELECT d.*,
       CASE WHEN d.InTime IS NOT NULL AND d.OutTime IS NULL THEN 'Present  #'
            WHEN d.InTime IS NOT NULL THEN 'Present'
            WHEN d.ApprovedOnDuty THEN 'Present (On Duty)'
            WHEN d.ApprovedLeave IS NOT NULL THEN d.ApprovedLeave
            ELSE 'Absent' END AS FIRSTSESSION
FROM vw_TA_DailyAttendance d;
