-- Demo data; dates are relative to CURDATE(), so today and yesterday have data.
-- Logins: admin / admin123 (administrator), anita / anita123 (self-service employee), kiran / kiran123 (no add right on the timesheet).
USE timeattendance;
SET @d = CURDATE();
SET @y = CURDATE() - INTERVAL 1 DAY;

INSERT INTO TA_Settings VALUES (0, 'dd-MMM-yyyy', 'DD-MMM-YYYY', 'HH:mm', '1', 'False');

INSERT INTO TA_OrgLevel VALUES (1, 'Head Office', NULL), (2, 'Production', 1), (3, 'Sales', 1);

INSERT INTO TA_UserGroup VALUES
  (1, 'Administrator', 0, '0', 1, 'Yes'),
  (2, 'Employee', 1, '0', 1, 'Yes'),
  (3, 'Viewer', 0, '2', 1, 'Yes');

INSERT INTO TA_PageRights VALUES
  (1, 179, 1, 1, 1, 1), (1, 248, 1, 1, 1, 1), (1, 280, 1, 1, 1, 1), (1, 285, 1, 1, 1, 1),
  (2, 179, 0, 0, 0, 1), (2, 280, 1, 1, 1, 1), (2, 285, 1, 1, 1, 1),
  (3, 179, 0, 0, 0, 1), (3, 280, 0, 0, 0, 1), (3, 285, 0, 0, 0, 1);

INSERT INTO TA_TimeZone VALUES (1, 'India', 'India Standard Time (UTC+05:30)', 5, 30), (2, 'UTC', 'Coordinated Universal Time', 0, 0);

INSERT INTO TA_Category VALUES (1, 'Staff'), (2, 'Worker');
INSERT INTO TA_EmployeeType VALUES (1, 'Permanent'), (2, 'Contract');
INSERT INTO TA_Designation VALUES (1, 'Engineer'), (2, 'Manager'), (3, 'Executive');

INSERT INTO TA_Employee VALUES
  (1, 'ADMIN', 'System', 'Administrator', 'admin@example.com', 'Male', NULL, 1, 1, 2, 'G1', NULL, NULL, 1),
  (2, 'E001', 'Arun', 'Kumar', 'arun.kumar@example.com', 'Male', 2, 1, 1, 1, 'G3', 10, 11, 1),
  (3, 'E002', 'Priya', 'Sharma', 'priya.sharma@example.com', 'Female', 2, 1, 1, 1, 'G3', 10, 11, 1),
  (4, 'E003', 'Rahul', 'Verma', 'rahul.verma@example.com', 'Male', 2, 2, 2, 1, 'G4', 10, 11, 1),
  (5, 'E004', 'Meena', 'Iyer', 'meena.iyer@example.com', 'Female', 3, 1, 1, 3, 'G3', 10, 11, 1),
  (6, 'E005', 'Suresh', 'Babu', 'suresh.babu@example.com', 'Male', 3, 1, 1, 3, 'G3', 10, 11, 1),
  (7, 'E006', 'Kavya', 'Nair', 'kavya.nair@example.com', 'Female', 3, 1, 2, 3, 'G4', 10, 11, 1),
  (8, 'E007', 'Vijay', 'Singh', 'vijay.singh@example.com', 'Male', 3, 2, 2, 3, 'G4', 10, 11, 1),
  (9, 'E008', 'Deepa', 'Rao', 'deepa.rao@example.com', 'Female', 2, 1, 1, 1, 'G3', 10, 11, 1),
  (10, 'E009', 'Ravi', 'Menon', 'ravi.menon@example.com', 'Male', 1, 1, 1, 2, 'G2', NULL, 11, 1),
  (11, 'E010', 'Sanjay', 'Gupta', 'sanjay.gupta@example.com', 'Male', 1, 1, 1, 2, 'G1', NULL, NULL, 1),
  (12, 'E011', 'Anita', 'Desai', 'anita.desai@example.com', 'Female', 2, 1, 1, 1, 'G3', 10, 11, 1),
  (13, 'E012', 'Kiran', 'Das', 'kiran.das@example.com', 'Male', 2, 1, 1, 1, 'G3', 10, 10, 1);

INSERT INTO TA_Login (LoginId, PasswordHash, Emp_AutoId, UserGroup_Id) VALUES
  ('admin', SHA2('admin123', 256), 1, 1),
  ('anita', SHA2('anita123', 256), 12, 2),
  ('kiran', SHA2('kiran123', 256), 13, 3);

INSERT INTO TA_Shift VALUES
  (1, 'General Shift', 'GS', '09:00', '18:00'),
  (2, 'Morning Shift', 'MS', '06:00', '14:00'),
  (3, 'No Shift', 'NOS', NULL, NULL);

INSERT INTO TA_Attendance VALUES
  (2, @d, 1, TIMESTAMP(@d, '08:55'), TIMESTAMP(@d, '18:10')),
  (3, @d, 1, TIMESTAMP(@d, '09:20'), TIMESTAMP(@d, '18:05')),
  (4, @d, 2, TIMESTAMP(@d, '06:00'), TIMESTAMP(@d, '13:30')),
  (5, @d, 1, NULL, NULL),
  (6, @d, 1, NULL, NULL),
  (7, @d, 2, NULL, NULL),
  (9, @d, 1, TIMESTAMP(@d, '08:55'), NULL),
  (10, @d, 1, TIMESTAMP(@d, '08:50'), TIMESTAMP(@d, '18:00')),
  (11, @d, 1, TIMESTAMP(@d, '09:00'), TIMESTAMP(@d, '18:30')),
  (12, @d, 1, TIMESTAMP(@d, '09:00'), TIMESTAMP(@d, '17:00')),
  (13, @d, 1, TIMESTAMP(@d, '08:58'), TIMESTAMP(@d, '18:02')),
  (2, @y, 1, TIMESTAMP(@y, '08:58'), TIMESTAMP(@y, '18:00')),
  (3, @y, 1, TIMESTAMP(@y, '09:15'), TIMESTAMP(@y, '18:00')),
  (4, @y, 2, TIMESTAMP(@y, '05:55'), TIMESTAMP(@y, '14:00')),
  (5, @y, 1, NULL, NULL),
  (6, @y, 1, TIMESTAMP(@y, '08:45'), TIMESTAMP(@y, '18:00')),
  (7, @y, 2, TIMESTAMP(@y, '06:00'), TIMESTAMP(@y, '14:05')),
  (8, @y, 1, TIMESTAMP(@y, '09:00'), TIMESTAMP(@y, '18:00')),
  (9, @y, 1, TIMESTAMP(@y, '08:59'), TIMESTAMP(@y, '18:00')),
  (10, @y, 1, TIMESTAMP(@y, '08:50'), TIMESTAMP(@y, '18:00')),
  (11, @y, 1, TIMESTAMP(@y, '09:00'), TIMESTAMP(@y, '18:00')),
  (12, @y, 1, TIMESTAMP(@y, '09:00'), TIMESTAMP(@y, '18:00')),
  (13, @y, 1, TIMESTAMP(@y, '09:00'), TIMESTAMP(@y, '18:00'));

-- Processed punches of the present employees, and one punch today that is not processed yet.
INSERT INTO TA_RawPunch (Emp_AutoId, PunchTime, IsProcessed)
SELECT Emp_AutoId, InTime, 1 FROM TA_Attendance WHERE InTime IS NOT NULL
UNION ALL SELECT Emp_AutoId, OutTime, 1 FROM TA_Attendance WHERE OutTime IS NOT NULL
UNION ALL SELECT 8, TIMESTAMP(@d, '09:05'), 0;

INSERT INTO TA_LeaveType VALUES (1, 'CL', 'Casual Leave'), (2, 'SL', 'Sick Leave'), (3, 'WFH', 'Work From Home');

INSERT INTO TA_LeaveApplication (Emp_AutoId, LeaveType_Id, FromDate, ToDate, LeaveSession, Status) VALUES
  (6, 1, @d, @d, 'Full Day', 'Approved'),
  (12, 3, @d - INTERVAL 7 DAY, @d, 'Full Day', 'Approved'),
  (5, 2, @d, @d, 'Full Day', 'Pending'),
  (9, 1, @d, @d, 'First Half', 'Forwarded'),
  (5, 1, @y, @y, 'Full Day', 'Approved');

INSERT INTO TA_OnDuty (Emp_AutoId, FromDate, ToDate, Purpose, Status) VALUES
  (7, @d, @d, 'Customer visit', 'Approved'),
  (4, @d, @d, 'Vendor audit', 'Pending'),
  (2, @d, @d, 'Training', 'Forwarded');

INSERT INTO TA_Permission (Emp_AutoId, PermissionDate, FromTime, ToTime, Status) VALUES
  (3, @d, '16:00', '18:00', 'Approved'),
  (5, @d, '09:00', '10:00', 'Pending'),
  (9, @d, '17:00', '18:00', 'Forwarded');

INSERT INTO TA_OverTime (Emp_AutoId, OTDate, OTMinutes, Status) VALUES
  (2, @d, 60, 'Approved'),
  (11, @d, 30, 'Pending'),
  (11, @y, 45, 'Approved');

INSERT INTO TA_News (Position, NewsEventTitle, NewsEventDescription, FromDate, ToDate) VALUES
  ('LeftNewsEvent', 'Annual Day', 'The annual day celebration is on Friday at the head office.', @d - INTERVAL 3 DAY, @d + INTERVAL 7 DAY);

INSERT INTO TA_YearSetting VALUES
  (1, MAKEDATE(YEAR(@d) - (MONTH(@d) < 4), 1) + INTERVAL 3 MONTH, MAKEDATE(YEAR(@d) - (MONTH(@d) < 4) + 1, 1) + INTERVAL 3 MONTH - INTERVAL 1 DAY, 1);

INSERT INTO TA_Project VALUES (1, 'Payroll Upgrade'), (2, 'Mobile App'), (3, 'Website Revamp');
INSERT INTO TA_Task VALUES
  (1, 1, 'Requirement Analysis', '02:00'), (2, 1, 'Development', '04:00'), (3, 1, 'Testing', '02:00'),
  (4, 2, 'UI Design', '03:00'), (5, 2, 'API Integration', '04:00'),
  (6, 3, 'Content Update', '02:00'), (7, 3, 'SEO Review', '01:30');

INSERT INTO TA_TaskSheetEntry (EmployeeID, ShiftDate, ProjectID, TaskID, TaskDiscription, AllocateHours, SpentHours, Status) VALUES
  ('E001', @y, 1, 2, 'Payroll rules engine', '04:00', '04:00', 'Approved');

-- The site's own database user: it runs the procedures; the tests read rows as it.
CREATE USER IF NOT EXISTS 'ta_site'@'localhost' IDENTIFIED BY 'ta_site';
CREATE USER IF NOT EXISTS 'ta_site'@'127.0.0.1' IDENTIFIED BY 'ta_site';
GRANT EXECUTE, SELECT ON timeattendance.* TO 'ta_site'@'localhost';
GRANT EXECUTE, SELECT ON timeattendance.* TO 'ta_site'@'127.0.0.1';
