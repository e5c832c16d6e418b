/*
 * Exercises the dashboard end to end against the seeded demo data. Each test logs in with a demo
 * account through SiteClient, loads DashBoard.aspx, and posts back to buttons, links, grid rows or
 * chart points. It then asserts on label texts, rendered HTML, script alerts, redirect targets or
 * a database value. The expected counts are fixed numbers, so they hold only while the demo data
 * gives them for the current day. Where a test needs an earlier postback's effect, such as the
 * exploded chart point or the open tab, it posts from that page or loads after it on the same
 * client.
 */
using System;
using System.Globalization;
using System.Net;
using Xunit;

namespace TimeAttendance.Tests;

public class DashboardTests
{
    /// <summary>
    /// Dates in the form the page's date box uses: two-digit day, English three-letter month and
    /// four-digit year. The invariant culture keeps the month names English whatever the machine's
    /// culture is.
    /// </summary>
    private static readonly string Today = DateTime.Today.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
    private static readonly string Yesterday = DateTime.Today.AddDays(-1).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);

    /// <summary>
    /// Returns the client with the page, so a test can post back from that page through the same
    /// logged-in client.
    /// </summary>
    private static (SiteClient Client, SitePage Page) Open(string user, string password)
    {
        SiteClient client = SiteClient.Login(user, password);
        return (client, client.Get("DashBoard.aspx"));
    }

    [Fact]
    public void Dashboard_ShowsTheDemoCountsGridsAndChartsForToday()
    {
        var (_, page) = Open("admin", "admin123");
        Assert.Equal(Today, page.Fields()["txtFrom"]);
        string[] ids = { "lblCountPresent", "lblCountAbsent", "lblCountLeaveTaken", "lblCountOnduty", "lblCountPunctuality", "lblAttendanceSummary",
            "lblCountLateEntry", "lblCountEarlyExit", "lblShiftNotAllocated", "lblCountOverTime", "lblCountDiscrepancy", "lblCountNoProcessRecord" };
        // Each count pairs with the label id at the same index, so the two arrays must stay in
        // step. For example, lblCountPresent must read 9 and lblCountAbsent must read 1.
        string[] counts = { "9", "1", "2", "1", "7", "11", "1", "2", "1", "1", "1", "1" };
        for (int i = 0; i < ids.Length; i++)
            Assert.Equal(counts[i], page.Text(ids[i]));
        Assert.Equal(new[] { "1", "1", "2" }, new[] { page.Text("btnLeavePending"), page.Text("btnLeaveForwarded"), page.Text("btnLeaveApproved") });
        Assert.Contains("Total Employees : 12", page.Html);
        Assert.Contains("Annual Day", page.Html);
        // The page's colour handlers colour the chart points: Present in the attendance pie, Late Entry in the exception pie.
        Assert.Contains("data-color=\"#83DAF6\"><a href=\"javascript:__doPostBack(&#39;devPieChartAdd&#39;,&#39;0:0&#39;)\"", page.Html);
        Assert.Contains("data-color=\"#E15151\"><a href=\"javascript:__doPostBack(&#39;devxchartException&#39;,&#39;0:0&#39;)\"", page.Html);
        Assert.Contains("Present: 9", page.Html);
    }

    [Fact]
    public void Go_WithAnotherDateAndShift_ChangesTheCountsAndKeepsTheDate()
    {
        var (client, page) = Open("admin", "admin123");
        // The dictionary sets form fields for this postback: yesterday in the date box and shift
        // value 2. The event target is btnGo's postback name.
        SitePage shown = client.PostBack(page, page.PostBackName("btnGo"), new() { ["txtFrom"] = Yesterday, ["ddlShift"] = "2" });
        Assert.Equal("2", shown.Text("lblCountPresent"));
        Assert.Equal("2", shown.Text("lblAttendanceSummary"));
        Assert.Equal("0", shown.Text("lblCountLateEntry"));
        // Both the date box and the shift date label must carry the chosen day back rather than
        // reset to today.
        Assert.Equal(Yesterday, shown.Fields()["txtFrom"]);
        Assert.Equal(Yesterday, shown.Text("lbldisplayShiftDate"));
        Assert.Contains("<td>14:05</td>", shown.Html); // a punch of yesterday in the recent punches
    }

    [Fact]
    public void CountDrillDowns_WriteTheReportViewerAddressWithTheDateAndShift()
    {
        var (client, page) = Open("admin", "admin123");
        // Drill-down addresses carry the date as yyyy-MM-dd, not in the dd-MMM-yyyy form of the
        // date box.
        string date = DateTime.Today.ToString("yyyy-MM-dd");
        SitePage present = client.PostBack(page, page.LinkAround("lblCountPresent"), new() { ["ddlShift"] = "1" });
        // The expected address stops at the ampersand after Level, so further parameters may
        // follow. dtFrom and dtTo are both the chosen day, and shft echoes shift 1.
        Assert.Contains("window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=MonthlyAttendance&isPresentReport=1&MonthlydataLoadingVer=0&dtFrom=" + date + "&dtTo=" + date + "&empid=&shft=1&EmpName=&Level=1,2,3&", present.Html);

        // Grid links are addressed by the control names ASP.NET derives from the row position, so
        // a change in the grid's rows or their order changes which count this clicks.
        SitePage shiftNotAllocated = client.PostBack(page, "dgdLeaveDetails$ctl04$lnkView");
        Assert.Contains("window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=ShiftNotAllocated&dtFrom=" + date, shiftNotAllocated.Html);

        SitePage absent = client.PostBack(page, "dgrdException$ctl03$lnkCount");
        Assert.Contains("ReportName=Absentees&dtFrom=" + date, absent.Html);

        // A group name with an apostrophe goes into the address encoded, so the script still runs.
        var (rahul, rahulPage) = Open("rahul", "rahul123");
        // The apostrophe arrives as %27 and the space as +, the URL form encoding.
        Assert.Contains("&UserGroupName=Engineers%27+Group&", rahul.PostBack(rahulPage, rahulPage.LinkAround("lblCountPresent")).Html);
    }

    [Fact]
    public void ZeroCounts_GiveTheNoRecordAlert()
    {
        var (client, page) = Open("anita", "anita123");
        // Anita's absent count is 0, which is the case where the drill-down must answer with the
        // no-record alert.
        Assert.Equal("0", page.Text("lblCountAbsent"));
        Assert.Contains("There is no record", client.PostBack(page, page.LinkAround("lblCountAbsent")).Alerts());
        Assert.Contains("No record found", client.PostBack(page, "dgrdException$ctl03$lnkCount").Alerts());

        var (admin, adminPage) = Open("admin", "admin123");
        // A day after today has no records, so the pending-leave button there gives the no-record
        // alert.
        SitePage tomorrow = admin.PostBack(adminPage, adminPage.PostBackName("btnGo"), new() { ["txtFrom"] = DateTime.Today.AddDays(1).ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture) });
        Assert.Contains("No record found", admin.PostBack(tomorrow, "btnLeavePending").Alerts());
    }

    [Fact]
    public void ApprovalCount_RedirectsToItsSanctionView()
    {
        var (client, page) = Open("admin", "admin123");
        SitePage leave = client.PostBack(page, "btnLeavePending");
        // Found is status 302: the approval count answers with a redirect instead of a page.
        Assert.Equal(HttpStatusCode.Found, leave.Status);
        // Replace drops a leading slash, so the location compares the same whether or not the
        // redirect is rooted. The date goes in the dd-MMM-yyyy form, and the empty filters stay in
        // the address.
        Assert.Equal("Transactions/TA_UI_Transactions_LeaveSanctionView.aspx?LevelId=1&Status=Pending&From_Date=" + Today + "&To_Date=" + Today + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=", leave.Location.Replace("/Transactions", "Transactions"));
        SitePage onduty = client.PostBack(page, "btnOndutyApproved");
        Assert.Contains("TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=" + Today, onduty.Location);

        // Back from a sanction view, the dashboard shows the tab that was open.
        client.PostBack(page, page.PostBackName("btnGo"), new() { [page.FieldName("hdAttendance")] = "2" });
        // The expected tab 2 matches the hidden value posted just before, so this request relies
        // on the same client and must come after that postback.
        Assert.Contains("$('#tablist1 a[href=\"#tab2\"]').tab('show');", client.Get("DashBoard.aspx?From_Date=" + Today).Html);
    }

    [Fact]
    public void ChartPointClick_TogglesItsExplodedState()
    {
        var (client, page) = Open("admin", "admin123");
        // The event argument is the series index and the point index joined by a colon, as the
        // chart control's RaisePostBackEvent splits it. So 0:1 is the second point of the first
        // series.
        SitePage once = client.PostBack(page, "devPieChartAssign", eventArgument: "0:1");
        Assert.Contains("class=\"chart-point exploded\" data-color=\"#FFAEAE\"", once.Html);
        // The second click posts from the page that already shows the point exploded. Its view
        // state carries the exploded flag, which LoadViewState restores, and the click's toggle
        // then removes it.
        SitePage twice = client.PostBack(once, "devPieChartAssign", eventArgument: "0:1");
        Assert.DoesNotContain("chart-point exploded", twice.Html);
    }

    [Fact]
    public void Logout_EndsTheSessionAndRecordsIt()
    {
        var (client, page) = Open("admin", "admin123");
        // A second session of the same user, opened before the first one logs out.
        var (other, otherPage) = Open("admin", "admin123");
        SitePage answer = client.PostBack(page, "lbtn_logout");
        Assert.EndsWith("/Index.aspx", answer.Location);
        // After logout the same client is redirected to Index.aspx again, so the session no longer
        // admits the dashboard.
        Assert.EndsWith("/Index.aspx", client.Get("DashBoard.aspx").Location);
        // The same user's other session ends too, though the first logout took the login's cache entry.
        other.PostBack(otherPage, "lbtn_logout");
        Assert.EndsWith("/Index.aspx", other.Get("DashBoard.aspx").Location);
        // The MySQL comparison yields 1 when LastLogout falls within the last minute, that is,
        // when a logout has just been written.
        Assert.Equal(1, Convert.ToInt32(Db.Scalar("SELECT LastLogout > NOW() - INTERVAL 1 MINUTE FROM TA_Login WHERE LoginId = 'admin'")));
    }

    [Fact]
    public void IndividualUser_SeesOnlyHisDataWithoutTheOrgFilterOrAllocateLink()
    {
        var (_, admin) = Open("admin", "admin123");
        // The admin shows both controls exist, so the false checks below for anita test the user's
        // view and not a control that is absent for everyone.
        Assert.True(admin.Has("OrgFilter") && admin.Has("lnkbtnshiftNotAllocation"));
        var (_, page) = Open("anita", "anita123");
        Assert.False(page.Has("OrgFilter"));
        Assert.False(page.Has("lnkbtnshiftNotAllocation"));
        Assert.Equal("1", page.Text("lblCountPresent"));
        Assert.Equal("1", page.Text("lblAttendanceSummary"));
    }
}
