using System;
using System.IO;
using System.Linq;
using System.Net;
using ClosedXML.Excel;
using Xunit;

namespace TimeAttendance.Tests;

public class ExportTests
{
    /// <summary>Clicks the Excel icon and follows the dashboard to Reports/Excel_Export.aspx: the employee codes of the sheet's rows.</summary>
    private static string[] ExportedCodes(SiteClient client, SitePage dashboard, string icon)
    {
        SitePage redirect = client.PostBack(dashboard, button: icon, image: true);
        Assert.Equal(HttpStatusCode.Found, redirect.Status);
        Assert.Contains("Reports/Excel_Export.aspx?ReportName=", redirect.Location);
        SitePage file = client.Get(redirect.Location.TrimStart('/'));
        Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", file.ContentType);
        Assert.EndsWith(".xlsx", file.FileName);
        using var workbook = new XLWorkbook(new MemoryStream(file.Bytes));
        IXLWorksheet sheet = workbook.Worksheet(1);
        Assert.Equal("EmployeeCode", sheet.Cell(1, 1).GetString());
        return sheet.RowsUsed().Skip(1).Select(row => row.Cell(1).GetString()).ToArray();
    }

    [Fact]
    public void EachExcelIcon_DownloadsTheRowsItsCountCounts()
    {
        SiteClient client = SiteClient.Login("admin", "admin123");
        SitePage dashboard = client.Get("DashBoard.aspx");
        var icons = new (string Icon, string Count)[]
        {
            ("imgPresentExcel", "lblCountPresent"), ("ImgAbsentExcel", "lblCountAbsent"), ("ImgLeaveExcel", "lblCountLeaveTaken"),
            ("ImgOndutyExcel", "lblCountOnduty"), ("ImgPunctualityExcel", "lblCountPunctuality"), ("ImgPermissionExcel", "lblAttendanceSummary"),
            ("ImgLateExcel", "lblCountLateEntry"), ("ImgEarlyExitExcel", "lblCountEarlyExit"), ("ImgLessHoursWorkedExcel", "lblShiftNotAllocated"),
            ("ImgOverTimeExcel", "lblCountOverTime"), ("ImgDiscrepancyExcel", "lblCountDiscrepancy"),
        };
        foreach (var (icon, count) in icons)
            Assert.True(int.Parse(dashboard.Text(count)) == ExportedCodes(client, dashboard, icon).Length, icon);
    }

    [Fact]
    public void ReportRules_HoldForTheDemoDay()
    {
        SiteClient admin = SiteClient.Login("admin", "admin123");
        SitePage dashboard = admin.Get("DashBoard.aspx");
        // An absentee has no punch and no approved leave (E005) or on-duty (E006) that day.
        Assert.Equal(new[] { "E004" }, ExportedCodes(admin, dashboard, "ImgAbsentExcel"));
        // Late entry counts only a first punch after the shift's start: not 08:55 (E001) nor 09:00 sharp (E010).
        Assert.Equal(new[] { "E002" }, ExportedCodes(admin, dashboard, "ImgLateExcel"));
        // The present report keeps the on-duty day (E006) and the single punch (E008), not the leave (E005).
        string[] present = ExportedCodes(admin, dashboard, "imgPresentExcel");
        Assert.Contains("E006", present);
        Assert.Contains("E008", present);
        Assert.DoesNotContain("E005", present);
        // A shift filter narrows the report to that shift.
        SitePage morning = admin.PostBack(dashboard, dashboard.PostBackName("btnGo"), new() { ["ddlShift"] = "2" });
        Assert.Equal(new[] { "E003", "E006" }, ExportedCodes(admin, morning, "imgPresentExcel"));

        // An individual user's export holds only his rows.
        SiteClient anita = SiteClient.Login("anita", "anita123");
        Assert.Equal(new[] { "E011" }, ExportedCodes(anita, anita.Get("DashBoard.aspx"), "ImgPermissionExcel"));
    }

    [Fact]
    public void PdfIcon_OpensTheReportViewerAndAZeroCountIsRefused()
    {
        SiteClient admin = SiteClient.Login("admin", "admin123");
        SitePage pdf = admin.PostBack(admin.Get("DashBoard.aspx"), button: "ImgLatePDF", image: true);
        Assert.Contains("window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LateEntry&dtFrom=" + DateTime.Today.ToString("yyyy-MM-dd"), pdf.Html);
        Assert.Contains("&isPDFExcel=PDF'", pdf.Html);

        SiteClient anita = SiteClient.Login("anita", "anita123");
        SitePage zero = anita.PostBack(anita.Get("DashBoard.aspx"), button: "ImgAbsentExcel", image: true);
        Assert.Equal(HttpStatusCode.OK, zero.Status);
        Assert.Contains("There is no record", zero.Alerts());
    }
}
