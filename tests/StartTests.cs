/*
 * Checks the login page and the guard on other pages. A right login redirects to the dashboard and
 * opens it, while a wrong or empty credential stays on Index.aspx with its message and leaves the
 * dashboard closed. Pages requested without a login redirect to Index.aspx, and the shift
 * requisition page answers a logged-in employee without an error text.
 */
using System.Net;
using Xunit;

namespace TimeAttendance.Tests;

public class StartTests
{
    [Fact]
    public void GoodLogin_RedirectsToTheDashboard()
    {
        var client = new SiteClient();
        SitePage index = client.Get("Index.aspx");
        SitePage answer = client.PostBack(index, changes: new() { ["txtUserId"] = "admin", ["txtPassword"] = "admin123" }, button: "btnLogin");
        Assert.Equal(HttpStatusCode.Found, answer.Status);
        Assert.EndsWith("DashBoard.aspx", answer.Location);
        // The follow-up request on the same client returns OK, which shows the login's session
        // sticks.
        Assert.Equal(HttpStatusCode.OK, client.Get("DashBoard.aspx").Status);
    }

    [Theory]
    [InlineData("admin", "wrong", "Invalid user id or password.")]
    [InlineData("nobody", "admin123", "Invalid user id or password.")]
    [InlineData("admin", "", "Enter the user id and the password.")]
    [InlineData("", "admin123", "Enter the user id and the password.")]
    public void WrongPasswordOrEmptyField_IsRefused(string user, string password, string message)
    {
        var client = new SiteClient();
        SitePage answer = client.PostBack(client.Get("Index.aspx"), changes: new() { ["txtUserId"] = user, ["txtPassword"] = password }, button: "btnLogin");
        Assert.Equal(HttpStatusCode.OK, answer.Status);
        Assert.Equal(message, answer.Text("lblMessage"));
        // The dashboard still redirects to Index.aspx, so a refused login leaves no session
        // behind.
        Assert.Contains("Index.aspx", client.Get("DashBoard.aspx").Location);
    }

    [Theory]
    [InlineData("DashBoard.aspx")]
    [InlineData("Masters/TA_UI_TimeSheetEntry.aspx")]
    public void PageWithoutLogin_GoesToIndex(string path)
    {
        SitePage answer = new SiteClient().Get(path);
        Assert.Equal(HttpStatusCode.Found, answer.Status);
        Assert.EndsWith("/Index.aspx", answer.Location);
    }

    [Fact]
    public void ShiftRequisitionPage_AnswersForTheLoggedInEmployee()
    {
        SitePage answer = SiteClient.Login("anita", "anita123").Get("Transactions/AjaxShiftRequtionpage.aspx");
        Assert.Equal(HttpStatusCode.OK, answer.Status);
        Assert.DoesNotContain("Error", answer.Html);
    }
}
