-- Test data beside the demo data: rahul / rahul123 (E003) in a group whose name has an apostrophe, which may add and
-- edit timesheet entries but not delete them; he has one entry today.
USE timeattendance;
INSERT INTO TA_UserGroup VALUES (4, 'Engineers'' Group', 0, '0', 1, 'Yes');
INSERT INTO TA_PageRights VALUES (4, 179, 0, 0, 0, 1), (4, 280, 1, 1, 0, 1), (4, 285, 1, 1, 0, 1);
INSERT INTO TA_Login (LoginId, PasswordHash, Emp_AutoId, UserGroup_Id) VALUES ('rahul', SHA2('rahul123', 256), 4, 4);
INSERT INTO TA_ProgressTask (Emp_AutoId, EntryDate, ProjectID, TaskID, TaskHours, TaskDescription, SpentHours, Status)
  VALUES (4, CURDATE(), 1, 2, '04:00', 'Rules review', '02:00', 'Pending');
