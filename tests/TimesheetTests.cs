/*
 * Exercises the timesheet page through two of its forms and checks the database rows and mail
 * files behind them. AddTask drives the grid footer that records the logged-in employee's own
 * tasks per day in TA_ProgressTask, and btn_add submits that day as final. SubmitForm drives the
 * form that enters hours for an employee code into TA_TaskSheetEntry, either staged in a list or
 * saved directly. Each day-task test uses its own day offset, so its rows and counts do not meet
 * those of another test. Counts are read with SQL through Db, and mails are found as new files in
 * MailFolder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ClosedXML.Excel;
using Xunit;

namespace TimeAttendance.Tests;

public class TimesheetTests
{
    private const string PagePath = "Masters/TA_UI_TimeSheetEntry.aspx";
    /// <summary>
    /// Folder whose files are read as the sent mails. The submit test compares its file list before
    /// and after submitting.
    /// </summary>
    private const string MailFolder = "/tmp/timeattendance-mail";

    /// <summary>
    /// Day gives the dd-MMM-yyyy text the page's date boxes take, and SqlDay gives the same day as
    /// yyyy-MM-dd for SQL parameters. So offset -1 names yesterday in both.
    /// </summary>
    private static string Day(int offset) => DateTime.Today.AddDays(offset).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
    private static string SqlDay(int offset) => DateTime.Today.AddDays(offset).ToString("yyyy-MM-dd");

    /// <summary>
    /// Converts the scalar that Db.Scalar returns to a long. Besides counts, it also fetches a
    /// row's id.
    /// </summary>
    private static long Count(string sql, params (string, object)[] parameters) => Convert.ToInt64(Db.Scalar(sql, parameters));

    /// <summary>Adds a task of the day through the grid's footer: project, task (its hours), description, spent hours, Add.</summary>
    private static SitePage AddTask(SiteClient client, SitePage page, string date, string project, string task, string description, string spent)
    {
        // The project goes first together with the date, then the task in its own postback, then
        // Add with the description and spent hours. Each step posts from the page the previous one
        // returned.
        page = client.PostBack(page, page.FieldName("ddlProjectNameAdd"), new() { ["txtShiftDate"] = date, [page.FieldName("ddlProjectNameAdd")] = project });
        page = client.PostBack(page, page.FieldName("ddlTaskListAdd"), new() { [page.FieldName("ddlTaskListAdd")] = task });
        return client.PostBack(page, page.PostBackName("lbtnAdd"), new()
        {
            [page.FieldName("txtadd_TaskDesc")] = description, [page.FieldName("txtaddSpentHours")] = spent,
        });
    }

    [Fact]
    public void DayEntry_IsAddedEditedAndDeleted()
    {
        SiteClient client = SiteClient.Login("anita", "anita123");
        SitePage page = AddTask(client, client.Get(PagePath), Day(-1), "1", "2", "Rules engine", "03:30");
        Assert.Contains("Rules engine", page.Html);
        Assert.Contains("04:00", page.Html); // the task's defined hours
        // The same row query runs again after the update with the new description and hours, so a
        // match shows the change reached the database.
        const string row = "SELECT COUNT(*) FROM TA_ProgressTask WHERE Emp_AutoId = 12 AND EntryDate = @d AND ProjectID = 1 AND TaskID = 2 AND TaskDescription = @t AND SpentHours = @h";
        Assert.Equal(1, Count(row, ("@d", SqlDay(-1)), ("@t", "Rules engine"), ("@h", "03:30")));

        page = client.PostBack(page, page.PostBackName("imgbtnEdit"));
        page = client.PostBack(page, page.PostBackName("imgbtnUpdate"), new() { [page.FieldName("txtedit_TaskDesc")] = "Rules engine tests", [page.FieldName("txtEditSpentHours")] = "05:00" });
        Assert.Contains("Rules engine tests", page.Html);
        Assert.Equal(1, Count(row, ("@d", SqlDay(-1)), ("@t", "Rules engine tests"), ("@h", "05:00")));

        page = client.PostBack(page, page.PostBackName("imgbtnDelete"));
        Assert.DoesNotContain("Rules engine tests", page.Html);
        // Counting every row of that day, not just the edited one, shows the delete left the day
        // empty.
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TA_ProgressTask WHERE Emp_AutoId = 12 AND EntryDate = @d", ("@d", SqlDay(-1))));
    }

    [Fact]
    public void SubmittingTheDay_WritesTheFinalStatusAndAMail_AndIsRefusedTwiceOrPast24Hours()
    {
        SiteClient client = SiteClient.Login("anita", "anita123");
        // Two tasks on one day, 20:00 and 05:00, add up to 25:00, which is more than 24 hours, so
        // the first submit is refused.
        SitePage page = AddTask(client, client.Get(PagePath), Day(-3), "2", "4", "Screens", "20:00");
        page = AddTask(client, page, Day(-3), "2", "5", "Endpoints", "05:00");
        SitePage over = client.PostBack(page, button: "btn_add");
        Assert.Contains("You have entered timesheet more than 24 hours, please correct the timing", over.Alerts());
        // Deleting one of the two rows brings the day back under 24 hours, which lets the next
        // submit pass. One row is left, as the count below expects.
        page = client.PostBack(over, over.PostBackName("imgbtnDelete"));

        // The folder's files are listed before submitting, so the one new mail file can be told
        // apart. A missing folder counts as empty.
        string[] before = Directory.Exists(MailFolder) ? Directory.GetFiles(MailFolder) : Array.Empty<string>();
        SitePage submitted = client.PostBack(page, button: "btn_add");
        Assert.Contains("Timesheet entry saved successfully", submitted.Alerts());
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TA_ProgressTask WHERE Emp_AutoId = 12 AND EntryDate = @d AND IsFinal = 1", ("@d", SqlDay(-3))));
        // Assert.Single fails if the submit wrote no mail or more than one.
        string mail = File.ReadAllText(Assert.Single(Directory.GetFiles(MailFolder).Except(before)));
        Assert.Contains("Subject: Timesheet Entry for " + SqlDay(-3) + " | Anita Desai", mail);
        Assert.Contains("To: ravi.menon@example.com, sanjay.gupta@example.com", mail); // the reporting-to and the sanction authority

        // Submitting again from the finalised page is refused for the same date.
        Assert.Contains("Timesheet entry is already entered for this date", client.PostBack(submitted, button: "btn_add").Alerts());
    }

    [Fact]
    public void EntriesAreRefused_ForAFutureDate_TheAdminOrADayWithoutWorkFromHome()
    {
        SiteClient anita = SiteClient.Login("anita", "anita123");
        SitePage page = anita.Get(PagePath);
        Assert.Contains("Timesheet entry should not be allowed to enter for future date", anita.PostBack(page, button: "btn_add", changes: new() { ["txtShiftDate"] = Day(2) }).Alerts());
        // Joining the alerts turns Contains into a substring check across them, so the message may
        // be part of a longer alert.
        Assert.Contains("Unable to find Work from home requisition", string.Join("|", anita.PostBack(page, button: "btn_add", changes: new() { ["txtShiftDate"] = Day(-20) }).Alerts()));

        SiteClient admin = SiteClient.Login("admin", "admin123");
        // The admin is refused without any date change.
        Assert.Contains("Timesheet entry should be allowed in employees login alone", admin.PostBack(admin.Get(PagePath), button: "btn_add").Alerts());
    }

    [Fact]
    public void Reset_EmptiesTheDay()
    {
        SiteClient client = SiteClient.Login("anita", "anita123");
        SitePage page = AddTask(client, client.Get(PagePath), Day(-4), "3", "6", "Home page text", "01:00");
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TA_ProgressTask WHERE Emp_AutoId = 12 AND EntryDate = @d", ("@d", SqlDay(-4))));
        // Reset removes the day's stored tasks, not only the form, and returns the date box to
        // today.
        SitePage reset = client.PostBack(page, button: "btnReset");
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TA_ProgressTask WHERE Emp_AutoId = 12 AND EntryDate = @d", ("@d", SqlDay(-4))));
        Assert.Equal(Day(0), reset.Fields()["txtShiftDate"]);
    }

    /// <summary>Fills the form for an employee without in/out time (the project first: it loads the tasks) and clicks the button.</summary>
    private static SitePage SubmitForm(SiteClient client, SitePage page, string button, string employee, string date, string project, string task, string allocated, string spent)
    {
        // The project is posted first as its own postback. The other fields go with the button on
        // the page that postback returned: allocated hours in txtaddSpentHours and spent hours in
        // txtSpentHours.
        page = client.PostBack(page, "ddlProjectName", new() { ["ddlProjectName"] = project });
        return client.PostBack(page, button: button, changes: new()
        {
            ["txtEmployeeIDs"] = employee, ["txtShiftDate"] = date, ["ddlTaskName"] = task,
            ["txtProjectDescription"] = "Work for " + employee, ["txtaddSpentHours"] = allocated, ["txtSpentHours"] = spent,
        });
    }

    [Fact]
    public void StagingList_AddsRemovesAndRefusesADuplicate()
    {
        SiteClient client = SiteClient.Login("anita", "anita123");
        SitePage page = client.Get(PagePath);
        page = SubmitForm(client, page, "btn_AllocateAdd", "E012", Day(0), "1", "3", "02:00", "01:00");
        // The staged row shows the employee code, the names of project 1 and task 3, and the date.
        Assert.Contains("<td>E012</td><td>Payroll Upgrade</td><td>" + Day(0) + "</td><td>Testing</td>", page.Html);
        // Adding the same employee, date, project and task again, from the page that already holds
        // them, gives the duplicate alert.
        SitePage twice = SubmitForm(client, page, "btn_AllocateAdd", "E012", Day(0), "1", "3", "02:00", "01:00");
        Assert.Contains("Already in this project added on the same Employee and Date", twice.Alerts());
        // Remove is posted from the page with one staged row, not from the refused one.
        SitePage removed = client.PostBack(page, page.PostBackName("lbtnRemove"));
        Assert.DoesNotContain("<td>E012</td><td>Payroll Upgrade</td><td>" + Day(0) + "</td>", removed.Html);
    }

    [Fact]
    public void SavingAnEntry_ChecksTheActualWorkedHoursAndStoresTheChosenProjectAndTask()
    {
        SiteClient client = SiteClient.Login("anita", "anita123");
        SitePage page = client.Get(PagePath);
        // Anita worked 08:00 today: 09:00 spent is refused, and the form keeps what was entered.
        SitePage refused = SubmitForm(client, page, "lblSumbmit", "E011", Day(0), "1", "2", "04:00", "09:00");
        Assert.Contains("Check Employee Actual Work Hours", refused.Alerts());
        // The refused form keeps the employee, project, task and spent hours as they were entered.
        Assert.Equal(("E011", "1", "2", "09:00"), (refused.Fields()["txtEmployeeIDs"], refused.Fields()["ddlProjectName"], refused.Fields()["ddlTaskName"], refused.Fields()["txtSpentHours"]));
        // Task value 0 gives the task-name alert.
        Assert.Contains("Select The Task Name", SubmitForm(client, page, "lblSumbmit", "E011", Day(0), "1", "0", "04:00", "03:00").Alerts());
        // E007 gets the work hours or shift alert even though its 01:00 of spent hours is small.
        Assert.Contains("Check the Employee Actual Work Hours/ Shift Not Allocated", SubmitForm(client, page, "lblSumbmit", "E007", Day(0), "1", "2", "04:00", "01:00").Alerts());

        // 03:00 is within the 08:00 worked, so this entry saves and the row is stored as Approved.
        SitePage saved = SubmitForm(client, page, "lblSumbmit", "E011", Day(0), "1", "2", "04:00", "03:00");
        Assert.Contains("TimeSheet Entry Save Sucuessfull", saved.Alerts());
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TA_TaskSheetEntry WHERE EmployeeID = 'E011' AND ShiftDate = CURDATE() AND ProjectID = 1 AND TaskID = 2 AND SpentHours = '03:00' AND Status = 'Approved'"));
        // A second save for the same employee and day is refused.
        Assert.Contains("Employee TimeSheet Already Saved on same Date", SubmitForm(client, page, "lblSumbmit", "E011", Day(0), "1", "2", "04:00", "03:00").Alerts());

        // With spent hours empty, the entry is stored as Pending instead of Approved.
        SubmitForm(client, page, "lblSumbmit", "E012", Day(0), "2", "5", "04:00", "");
        Assert.Equal(1, Count("SELECT COUNT(*) FROM TA_TaskSheetEntry WHERE EmployeeID = 'E012' AND ShiftDate = CURDATE() AND ProjectID = 2 AND TaskID = 5 AND Status = 'Pending'"));
    }

    [Fact]
    public void SavedGrid_EditLoadsTheForm_DeleteRemovesAndSpentHoursAreChecked()
    {
        SiteClient client = SiteClient.Login("anita", "anita123");
        SitePage page = SubmitForm(client, client.Get(PagePath), "lblSumbmit", "E009", Day(0), "3", "7", "01:30", "01:00");
        // The page is fetched again so the saved grid shows the new entry.
        page = client.Get(PagePath);
        // Count reads the entry's id here, so that after the delete the check can look for this
        // exact row.
        long id = Count("SELECT ProjectTaskDetailID FROM TA_TaskSheetEntry WHERE EmployeeID = 'E009'");

        SitePage edit = client.PostBack(page, page.PostBackName("lbtnEdit"));
        var form = edit.Fields();
        // Edit fills the form from the saved row, with the allocated hours in txtaddSpentHours.
        Assert.Equal(("E009", Day(0), "3", "7", "01:30"), (form["txtEmployeeIDs"], form["txtShiftDate"], form["ddlProjectName"], form["ddlTaskName"], form["txtaddSpentHours"]));

        // Ravi (E009) worked 09:10 today: 10:00 spent goes back to 09:10 with an alert.
        string box = page.FieldName("TextBox1");
        // The grid box's own name is the event target, so its change is handled on this postback.
        SitePage check = client.PostBack(page, box, new() { [box] = "10:00" });
        Assert.Contains("Check Employee Actual Work Hours", check.Alerts());
        Assert.Equal("09:10", check.Fields()[box]);

        // Delete is posted from the grid page, not from the edit or check pages.
        SitePage deleted = client.PostBack(page, page.PostBackName("lbtnDelete"));
        Assert.Contains("TimeSheet Entry deleted Sucuessfull", deleted.Alerts());
        Assert.Equal(0, Count("SELECT COUNT(*) FROM TA_TaskSheetEntry WHERE ProjectTaskDetailID = @id", ("@id", id)));
    }

    [Fact]
    public void SavedGrid_ExportsToXlsxAndPdf()
    {
        SiteClient client = SiteClient.Login("anita", "anita123");
        SitePage page = client.Get(PagePath);
        SitePage xlsx = client.PostBack(page, "btnExportExcel");
        Assert.StartsWith("LateEntryReport-", xlsx.FileName);
        using var workbook = new XLWorkbook(new MemoryStream(xlsx.Bytes));
        var rows = workbook.Worksheet(1).RowsUsed().ToList();
        Assert.Equal("Employee ID", rows[0].Cell(1).GetString());
        // Cells are checked by position (column 1, then columns 4 and 7), so moving a column in
        // the export breaks this check.
        Assert.Contains(rows.Skip(1), row => row.Cell(1).GetString() == "E001" && row.Cell(4).GetString() == "Development" && row.Cell(7).GetString() == "04:00");

        SitePage pdf = client.PostBack(page, "btnExportPdf");
        Assert.Equal("application/pdf", pdf.ContentType);
        // A PDF file begins with the ASCII bytes %PDF, so the first four bytes show the answer is
        // a PDF document.
        Assert.StartsWith("%PDF", Encoding.ASCII.GetString(pdf.Bytes, 0, 4));
    }

    [Fact]
    public void UserWithoutTheAddRight_GoesToTheLandingPage()
    {
        SitePage page = SiteClient.Login("kiran", "kiran123").Get(PagePath);
        // A login without the add right is redirected to the landing page instead of getting the
        // timesheet.
        Assert.Equal(HttpStatusCode.Found, page.Status);
        Assert.EndsWith("Masters/MasterLandingPage.aspx", page.Location);
    }

    [Fact]
    public void UserWithoutTheDeleteRight_GetsNoDeleteButton_AlsoAfterAPostback()
    {
        SiteClient client = SiteClient.Login("rahul", "rahul123");
        SitePage page = client.Get(PagePath);
        Assert.Contains("Rules review", page.Html);
        Assert.DoesNotContain("imgbtnDelete", page.Html);
        // Edit then Cancel makes two postbacks, after which the grid is drawn again and still must
        // not gain a delete button.
        page = client.PostBack(page, page.PostBackName("imgbtnEdit"));
        page = client.PostBack(page, page.PostBackName("imgbtnCancel"));
        Assert.Contains("imgbtnEdit", page.Html);
        Assert.DoesNotContain("imgbtnDelete", page.Html);
    }
}
