/*
 * Handles the login button. Once both fields have text, it looks the user up through
 * EmployeeEventData.CheckLogin, copies the columns of the first matching row into the session, and
 * sends the browser to the dashboard. Session["EmployeeId"] is the value BasePage tests on every
 * page, so setting it marks the user as logged in. The employee id is also cached against the
 * employee's auto id.
 */
using System;
using System.Data;
using System.Web;

/// <summary>
/// The login: checks the user id and password against the database and sets the session values the pages read.
/// </summary>
public partial class Index : System.Web.UI.Page
{
    EmployeeEventData objEmployee = new EmployeeEventData();

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        // Only the user id is trimmed. The password is sent as typed, so spaces in it count.
        if (txtUserId.Text.Trim() == string.Empty || txtPassword.Text == string.Empty)
        {
            lblMessage.Text = "Enter the user id and the password.";
            return;
        }

        DataSet dsLogin = objEmployee.CheckLogin(txtUserId.Text.Trim(), txtPassword.Text);
        if (dsLogin.Tables[0].Rows.Count == 0)
        {
            lblMessage.Text = "Invalid user id or password.";
            return;
        }

        DataRow dr = dsLogin.Tables[0].Rows[0];
        Session["Session_ActiveLanguage"] = "Resources.English";
        Session["MDateFormat"] = Convert.ToString(dr["MDateFormat"]);
        Session["IDateFormat"] = Convert.ToString(dr["IDateFormat"]);
        Session["ITimeFormat"] = Convert.ToString(dr["ITimeFormat"]);
        // Convert.ToInt32 throws on a database NULL, so this row must have EmpAutoID, UserGroup_Id
        // and ParentLevel_Id filled.
        Session["EmpAutoID"] = Convert.ToInt32(dr["EmpAutoID"]);
        Session["EmployeeId"] = Convert.ToString(dr["EmployeeId"]);
        Session["EmployeeCodeId"] = Convert.ToString(dr["EmployeeCodeId"]);
        Session["user"] = Convert.ToString(dr["UserName"]);
        Session["userGroup_Id"] = Convert.ToInt32(dr["UserGroup_Id"]);
        Session["UserGroupName"] = Convert.ToString(dr["UserGroupName"]);
        Session["GradeLevel"] = Convert.ToString(dr["GradeLevel"]);
        Session["parentLevelId"] = Convert.ToInt32(dr["ParentLevel_Id"]);
        Session["IsDashboardEnable"] = Convert.ToString(dr["IsDashboardEnable"]);
        Session["ReportsBasedOn"] = Convert.ToString(dr["ReportsBasedOn"]);
        Session["packageID"] = Convert.ToString(dr["PackageId"]);
        Session["GridCSS"] = ResolveUrl("~/dist/css/site.css");
        Session["SiteMapProvider"] = "AspNetXmlSiteMapProvider";
        Session["HostServerURL"] = Request.Url.GetLeftPart(UriPartial.Authority) + ResolveUrl("~/Index.aspx");

        string cacheKey = Convert.ToString(Session["EmployeeId"]).ToUpper();
        // Cached under the upper-cased employee id. DateTime.MaxValue means no absolute expiry, so
        // the entry lasts until it goes unread for Session.Timeout minutes.
        HttpContext.Current.Cache.Insert(cacheKey, Convert.ToString(Session["EmpAutoID"]), null, DateTime.MaxValue, TimeSpan.FromMinutes(Session.Timeout));
        Response.Redirect("DashBoard.aspx");
    }
}
