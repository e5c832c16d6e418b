/*
 * Serves an attendance dashboard for one shift date. It reads counts for the chosen date, shift
 * and organisation level, then shows them in labels, three grids and DevExpress pie charts. Clicks
 * on those counts become report windows, Excel exports or redirects to sanction pages. Page_Load
 * first fills session settings such as level rights, year settings and time zone; on the first
 * request it also fills the shift list and loads data through LoadDashBoardDetails. Later handlers
 * read counts back from label and button texts, so those must already be bound. Every handler
 * rebuilds its filters the same way, from Session and the filter controls.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.XtraCharts;
using System.Drawing;
using DevExpress.XtraCharts.Web;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Diagnostics;
using System.IO;

public partial class DashBoard : Base.BasePage
{
    cls_Common objCommon = new cls_Common();
    EmployeeEventData ObjEmployeeEventData = new EmployeeEventData();
    Dashboard objDash = new Dashboard();
    /// <summary>
    /// Filled by LoadDashBoardDetails. Table 0 holds one row of named counts and table 1 holds the
    /// approval rows that the approval grid, buttons and charts read by position.
    /// </summary>
    DataSet dstAttendance = new DataSet();
    /// <summary>
    /// objReport serves the recent-punches query and rptEmp serves the Excel export queries in
    /// ExportXLPDF; both are separate GetReports instances created with the page.
    /// </summary>
    GetReports objReport = new GetReports();
    GetReports rptEmp = new GetReports();
    /// <summary>
    /// getNodes turns a level id plus the session level rights into the level string that every
    /// dashboard query and report address receives as LevelName or Level.
    /// </summary>
    Rpt_Common rptcommon = new Rpt_Common();
    Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Shift id taken from the Shift query value, or from the shift list when a real shift is
    /// picked. It is appended as the Shift parameter of every sanction-page address.
    /// </summary>
    String SelectedShift = string.Empty;
    /// <summary>
    /// Set only on the first request, from the From_Date query value. Field values are rebuilt with
    /// each page instance, so on postbacks this stays empty and the date boxes keep what the user
    /// typed.
    /// </summary>
    String From_Date = string.Empty;
    /// <summary>
    /// Level id from the LevelId query value. When set, it takes the place of Session parentLevelId
    /// in LoadDashBoardDetails.
    /// </summary>
    String LevelId = string.Empty;
    /// <summary>
    /// Marquee HTML assembled by LoadNews and copied into litLeftNews.
    /// </summary>
    string marqText = string.Empty;

    /// <summary>
    /// Resource lookup for the active language. Page_Load and each row-bound handler rebuild it
    /// from the session language code before reading texts, so no handler depends on an earlier
    /// assignment.
    /// </summary>
    ResourceManager rm;
    CultureInfo ci;

    /// <summary>
    /// Employee auto id handed to several export queries. It stays "0" unless ExportXLPDF finds
    /// Session ReportsBasedOn set to a value other than "False".
    /// </summary>
    string strEmpAutoId = "0";

    /// <summary>
    /// A value of 1 or more marks the user group as an individual user. The organisation filter and
    /// shift link are then hidden, and queries are narrowed to the user's own employee code.
    /// </summary>
    private int intIndividualUser;
    /// <summary>
    /// Equals 1 when the license check in Page_Load passes; LoadLeave and LoadPermission then
    /// redirect to the alternate sanction pages. It is a plain field, so Page_Load must set it on
    /// every request, postbacks included.
    /// </summary>
    private int payrollConfig;
    /// <summary>
    /// Runs on every request in this order: resources, first-request setup, the license flag, the
    /// tab script, session redirects, rights, menu data, default dates, query overrides, panel
    /// visibility, the individual-user check, and time zone values. Later steps read session keys
    /// that earlier steps write, so reordering them changes what the handlers see.
    /// </summary>
    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs before anything here reads the session.
        base.Page_Load(sender, e);
        string strLangCode = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The session language code is used as the base name of the resource set in the
        // App_GlobalResources assembly. A missing session value becomes an empty string through
        // Convert.ToString.
        rm = new ResourceManager(strLangCode, Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        // Setup whose results view state carries across postbacks runs on the first request only.
        if (!Page.IsPostBack)
        {
            CheckDemoVersion();
            News.Visible = false;
            ViewState["Board"] = "Bootstrap";
            // Created only when missing, so a view chosen earlier through btnGridView_Click or
            // btnDashBoard_Click is kept for the session.
            if (Session["SessionDashboardType"] == null)
            {
                Session.Add("SessionDashboardType", "");
            }

            // Reset on each first visit; LoadLeave, LoadOnduty and LoadPermission set it to Yes
            // just before they redirect.
            Session["isDashBoard"] = "No";

            objCommon.menu("Dashboard", "179");

            // Label texts set here persist in view state, so they are not reloaded on postbacks.
            LoadStrings(ci);
            String script = "";

            // Hands the localised alert texts to the client functions MaxLengthh, SetAlertMessages
            // and SetAlertCheckDate as single-quoted string arguments, so client-side date and
            // time checks show messages in the user's language.
            script += "<script language='javascript'>";
            script += "MaxLengthh('" + rm.GetString("Alert_MaximumLengthis", ci) + "');";
            script += "SetAlertMessages('" + rm.GetString("Alert_EnterDate", ci) + "','" + rm.GetString("Alert_EnterToDate", ci) + "','" + rm.GetString("Alert_Selectshiftdate", ci) + "');";

            script += "SetAlertCheckDate('" + rm.GetString("Alert_Validmonthdatefourdigit", ci) + "','" + rm.GetString("Alert_Validdatemonthfourdigit", ci) + "','" + rm.GetString("Alert_Invalidyearentry", ci) + "','" + rm.GetString("Alert_Invalidmonthentry", ci) + "','" + rm.GetString("Alert_Invaliddateentry", ci) + "','" + rm.GetString("Alert_IncorrectdateformatDDMONYYYY", ci) + "','" + rm.GetString("Alert_Entertime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "','" + rm.GetString("Alert_Invalidtimeformat1", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMM", ci) + "','" + rm.GetString("Alert_ValiddatemonthMMDDYYHHMMTT", ci) + "','" + rm.GetString("Alert_PleaseentervalidDateandTime", ci) + "','" + rm.GetString("Alert_Invalidvalueforhours", ci) + "','" + rm.GetString("Alert_Invalidvalueforminites", ci) + "');";
            script += "</script>";
            Page.RegisterStartupScript("SetAlertMessages", script);
        }
        payrollConfig = objCommon.CheckPageExistsInLicense(185); //185 -- Whether license it contains MonthlyAttendance_Angler ReportViewer Page
        // Called on every request because a startup script has to be registered again for each
        // response; without it, a postback would come back with the default tabs selected.
        LoadDash();
        // Resets the src attribute of exportData to empty on every request.
        exportData.Attributes.Add("src", "");

        if (Session["Session_ActiveLanguage"] == null)
        {
            // Response.Redirect without the endResponse argument ends the request, so no later
            // step in this method runs.
            Response.Redirect("Index.aspx");
        }

        if (Session["SanctionUrl"] != null)
        {
            // A pending SanctionUrl in the session sends the user there before any dashboard data
            // is loaded.
            Response.Redirect(Session["SanctionUrl"].ToString());
        }

        if (Session["Session_ActiveLanguage"] != null)
        {
            string strLangCode1 = Convert.ToString(Session["Session_ActiveLanguage"]);
            rm = new ResourceManager(strLangCode1, System.Reflection.Assembly.Load("App_GlobalResources"));
            ci = Thread.CurrentThread.CurrentCulture;

            userRightsEventData objData = new userRightsEventData();
            DataSet dstUserRights = new DataSet();
            // Convert.ToInt32 of a missing userGroup_Id gives 0.
            dstUserRights = objData.SelectLevelRights(Convert.ToInt32(Session["userGroup_Id"]));
            // Defaults to "0" so later readers find a value even when the group has no level row
            // or the LevelId column is null.
            Session["LevelRights"] = "0"; 
            if (dstUserRights != null)
            {
                if (dstUserRights.Tables.Count > 0 && dstUserRights.Tables[0].Rows.Count > 0)
                {
                    if (dstUserRights.Tables[0].Rows[0]["LevelId"] != DBNull.Value)
                    {
                        string levelRights = Convert.ToString(dstUserRights.Tables[0].Rows[0]["LevelId"]);
                        Session["LevelRights"] = levelRights;
                    }
                }
            }

            // Both run after LevelRights is stored. Both read their lookup from view state after
            // the first request, so the database is asked once per page visit.
            GenerateMenu();
            CheckMandatoryPage();
        }

        // Hands the session date format to client script through a hidden field.
        Hidden1.Value = Convert.ToString(Session["IDateFormat"]);

        if (!IsPostBack)
        {
            cls_master_levels objEmp = new cls_master_levels();
            DataSet ds = new DataSet();

            if (Session["UserGroupName"] != null)
            {
                // Without a UserGroupName, the empty DataSet created above is stored under
                // OrgLevels instead.
                ds = objEmp.getOrgLevelUpdated(0, Convert.ToString(Session["LevelRights"]), 0, Convert.ToString(Session["UserGroupName"]));
            }
            Session["OrgLevels"] = ds;

            // On a first visit both date boxes default to today. ToShortDateString followed by
            // ToDateTime drops the time part before formatting with MDateFormat, so a format such
            // as dd/MM/yyyy yields only day, month and year.
            if (txtFrom.Text == "")
            {
                txtFrom.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
                Session["txtFromDate"] = txtFrom.Text;
                txtTo.Text = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Session["MDateFormat"].ToString());
                lbldisplayShiftDate.Text = txtFrom.Text;
            }

            // Fills the shift list, including the All item with value 0 that LoadDashBoardDetails
            // falls back to when no shift is chosen.
            fillShift();

            // Query values arrive when another page links back to the dashboard with its own
            // shift, date and level.
            if (Request.QueryString["Shift"] != null)
            {
                SelectedShift = Convert.ToString(Request.QueryString["Shift"]);
            }

            if (Request.QueryString["From_Date"] != null)
            {
                From_Date = Convert.ToString(Request.QueryString["From_Date"]);
            }
        }

        // From_Date is a field set only under the first-request branch, so this override applies
        // to the first request only; postbacks keep the dates the user entered.
        if (From_Date != string.Empty)
        {
            // Convert.ToDateTime parses the query value with the current thread culture. The
            // result is reformatted in the session display format for both boxes, so the dashboard
            // shows one day.
            txtFrom.Text = Convert.ToDateTime(From_Date).ToString(Convert.ToString(Session["MDateFormat"]));
            txtTo.Text = Convert.ToDateTime(From_Date).ToString(Convert.ToString(Session["MDateFormat"]));
        }

        // Unlike the other query values, LevelId is read on every request. A postback therefore
        // still uses the linked level unless imgbtnSearch_Click replaces it.
        if (Request.QueryString["LevelId"] != null)
        {
            LevelId = Convert.ToString(Request.QueryString["LevelId"]);
        }

        // Index 0 is the All item, so only a real shift choice replaces a shift taken from the
        // query string.
        if (ddlShift.SelectedIndex > 0)
        {
            SelectedShift = ddlShift.SelectedItem.Value;
        }

        if (SelectedShift != string.Empty)
        {
            ddlShift.SelectedItem.Value = SelectedShift;
        }
        if (!IsPostBack)
        {
            // The dashboard rows show only when IsDashboardEnable is exactly Yes. Any other value,
            // including a missing one, shows the landing row and lblDemo instead.
            if (Convert.ToString(Session["IsDashboardEnable"]) == "Yes")
            {
                trFiller.Visible = true;
                trFilterShowHide.Visible = true;
                trDashboard.Visible = true;
                trLanding.Visible = false;
            }
            else
            {
                lblDemo.Visible = true;
                trDashboard.Visible = false;
                trFiller.Visible = false;
                trFilterShowHide.Visible = false;
                trLanding.Visible = true;
            }
            // Data is loaded here on the first request only. On postbacks the labels and grids
            // come back from view state, and imgbtnSearch_Click and Timer1_Tick reload explicitly.
            LoadDashBoardDetails();
        }

        // The individual-user check is cached in view state. Convert.ToString of a missing entry
        // is empty, which triggers the lookup on the first request.
        if (Convert.ToString(ViewState["Dash_IndividualUser"]) == "")
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
            ViewState["Dash_IndividualUser"] = intIndividualUser;
        }
        else
        {
            intIndividualUser = Convert.ToInt32(ViewState["Dash_IndividualUser"]);
        }
        if (intIndividualUser >= 1)
        {
            // Individual users have their queries narrowed to their own employee code, so the
            // organisation filter and the shift allocation link are hidden for them.
            OrgFilter.Visible = false;
            lnkbtnshiftNotAllocation.Visible = false;
        }
        else
        {
            OrgFilter.Visible = true;
            lnkbtnshiftNotAllocation.Visible = true;
        }

        // A non-empty LateEmailSave session value registers a reason-saved alert under the key
        // Alert.
        if (Convert.ToString(Session["LateEmailSave"]) != string.Empty)
        {
            string script;
            if (Convert.ToString(Session["LateEmailSaves"]) != string.Empty)
            {
                script = "<script language='javascript'>";
                script += "alert('Reason Save successfully');";
                script += "</script>";
                Page.RegisterStartupScript("Alert", script);
            }


            script = "<script language='javascript'>";
            script += "alert('Reason Save successfully');";
            script += "</script>";
            Page.RegisterStartupScript("Alert", script);
        }
        // Runs last and on every request, so the time zone values in the session are refreshed
        // each time the page is posted.
        UTCDatetimeProjectLoad();
    }

    /// <summary>
    /// Looks up the employee's time zone and stores its id, name, description and hour and minute
    /// offsets in the session. It also stores the current date and time in that zone as
    /// CurrentCountryDatetime.
    /// </summary>
    private void UTCDatetimeProjectLoad()
    {
        string EmployeeId;
        EmployeeId = Convert.ToString(Session["EmployeeId"]);
        org_levelsEventData objempevent = new org_levelsEventData();

        DataSet ds = new DataSet();

        // The ids 1 and admin get a default zone name. The lookup below overwrites it when it
        // returns a row.
        if (EmployeeId == "1" || EmployeeId == "admin")
        { Session["TimeZoneName"] = "India"; }
        ds = objempevent.GetUTCTimeZoneEmployeeCheck(EmployeeId);
        // The lookup must return at least one table; an empty first table selects the server-clock
        // branch.
        int rcount = ds.Tables[0].Rows.Count;
        if (rcount != 0)
        {
            Session["TimezoneId"] = ds.Tables[0].Rows[0]["TimezoneId"].ToString();
            Session["TimeZoneName"] = ds.Tables[0].Rows[0]["TimeZoneName"].ToString();
            Session["TimeZoneDesc"] = ds.Tables[0].Rows[0]["TimeZoneDesc"].ToString();
            Session["HoursToBeAdded"] = ds.Tables[0].Rows[0]["HoursToBeAdded"].ToString();
            Session["MinToBeAdded"] = ds.Tables[0].Rows[0]["MinToBeAdded"].ToString();

            DateTime currentDate = new DateTime(); 
            int hr = Convert.ToInt32(ds.Tables[0].Rows[0]["HoursToBeAdded"]);
            int min = Convert.ToInt32(ds.Tables[0].Rows[0]["MinToBeAdded"]);
            // The offsets go to TimezoneGetDateTime as two integers, hours and minutes, and it
            // returns the date and time of the zone.
            currentDate = objCommon.TimezoneGetDateTime(hr, min);
            // Stored as text in the display format followed by HH:mm:ss tt. With dd/MM/yyyy the
            // value reads as the date, a 24-hour time, then the AM or PM designator.
            // LoadRecentEntryPunches parses it back with Convert.ToDateTime.
            Session["CurrentCountryDatetime"] = currentDate.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm:ss tt");
        }
        else
        {
            // When the employee has no zone row, the server clock is used in the same format.
            Session["CurrentCountryDatetime"] = DateTime.Now.ToString(Convert.ToString(Session["MDateFormat"]) + " HH:mm:ss tt");
        }
    }

    /// <summary>
    /// Fetches all dashboard counts in one call and spreads them over labels, three grids and the
    /// charts. It rebinds everything each time, so it is called on the first request, on search and
    /// on each timer tick.
    /// </summary>
    private void LoadDashBoardDetails()
    {
        // Re-checked here rather than read from view state, because on the first request Page_Load
        // calls this method before it has cached the individual-user check.
        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        string Empno;
        // Individual users pass their own employee code; everyone else passes an empty code.
        if (intIndividualUser >= 1)
        {
            Empno = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            Empno = "";
        }

        int parentLevelId;
        // A level passed in the query string wins over the session level. Convert.ToInt32 of a
        // missing session value gives 0.
        if (LevelId != string.Empty)
        {
            parentLevelId = Convert.ToInt32(LevelId);
        }
        else
        {
            parentLevelId = Convert.ToInt32(Session["parentLevelId"]);
        }
        string LevelName = rptcommon.getNodes(parentLevelId, Convert.ToString(Session["LevelRights"]));
        // The date box holds text in the session display format; DateConvertion turns it into the
        // form the data call takes.
        string FromDt = objCommon.DateConvertion(Convert.ToString(Session["MDateFormat"]), txtFrom.Text);
        // The All item has value 0, so a request with no shift choice passes 0.
        int shift = Convert.ToInt32(ddlShift.SelectedValue);

        dstAttendance = objDash.SelectDashboardDetails(FromDt, shift, LevelName, Empno);
        // The first table must hold at least one row. Each column below is read by name into its
        // label, and the click and export handlers later parse those label texts back into counts.
        DataRow drCount = dstAttendance.Tables[0].Rows[0];

        lblCountPresent.Text = Convert.ToString(drCount["Present"]);
        lblCountAbsent.Text = Convert.ToString(drCount["Absent"]);
        lblCountLeaveTaken.Text = Convert.ToString(drCount["ApprovedLeave"]);
        lblCountOnduty.Text = Convert.ToString(drCount["ApprovedOnDuty"]);
        lblCountPunctuality.Text = Convert.ToString(drCount["Punctuality"]);
        lblAttendanceSummary.Text = Convert.ToString(drCount["AttendanceSummary"]);
        lblCountLateEntry.Text = Convert.ToString(drCount["LateEntry"]);
        lblCountEarlyExit.Text = Convert.ToString(drCount["EarlyExit"]);
        lblShiftNotAllocated.Text = Convert.ToString(drCount["ShiftNotAllocated"]);
        lblCountOverTime.Text = Convert.ToString(drCount["OverTime"]);
        lblCountDiscrepancy.Text = Convert.ToString(drCount["Discrepancy"]);
        lblCountNoProcessRecord.Text = Convert.ToString(drCount["NonProcessed"]);

        // Header texts read by the row-bound handlers of the grids. A total of 120 gives the texts
        // Total Employees : 120 and Exceptions of 120 Employees.
        Session["TotalEmployee"] = "Total Employees : " + Convert.ToString(drCount["TotalEmployee"]);
        Session["TotalEmployeePer"] = "Exceptions of " + Convert.ToString(drCount["TotalEmployee"]) + " Employees";

        // Topic is the English key the row-bound handler translates. ReportName is what the row's
        // Delete command reads back through its hidden field. Count is copied from the label just
        // set, so grid and label always agree.
        DataTable dtAttendance = new DataTable();
        dtAttendance.Columns.Add("Topic");
        dtAttendance.Columns.Add("ReportName");
        dtAttendance.Columns.Add("Count");
        dtAttendance.Rows.Add("Present", "MonthlyAttendance", lblCountPresent.Text);
        dtAttendance.Rows.Add("Absent", "Absentees", lblCountAbsent.Text);
        dtAttendance.Rows.Add("Approved Leave", "Leave", lblCountLeaveTaken.Text);
        dtAttendance.Rows.Add("Approved OnDuty", "OnDuty", lblCountOnduty.Text);
        dtAttendance.Rows.Add("Punctuality", "Punctuality", lblCountPunctuality.Text);
        dtAttendance.Rows.Add("Attendance Summary", "AttendanceSummary", lblAttendanceSummary.Text);
        // Binding raises dgrdException_RowDataBound for each row, which reads Session
        // TotalEmployee, so that value must be set before this line.
        dgrdException.DataSource = dtAttendance;
        dgrdException.DataBind();

        // Clone copies the three columns without their rows, so the exception grid has the same
        // shape and template bindings.
        DataTable dtException = dtAttendance.Clone();
        dtException.Rows.Add("Late Entry", "LateEntry", lblCountLateEntry.Text);
        dtException.Rows.Add("Early Exit", "EarlyExit", lblCountEarlyExit.Text);
        dtException.Rows.Add("Shift Not Allocated", "ShiftNotAllocated", lblShiftNotAllocated.Text);
        dtException.Rows.Add("Approved Over Time", "OverTime", lblCountOverTime.Text);
        dtException.Rows.Add("Discrepancy", "Discrepancy", lblCountDiscrepancy.Text);
        // The report name Non Process is the value dgdLeaveDetails_RowDeleting compares against.
        dtException.Rows.Add("Non Processed Record", "Non Process", lblCountNoProcessRecord.Text);
        dgdLeaveDetails.DataSource = dtException;
        dgdLeaveDetails.DataBind();

        // Rows 0, 1 and 2 of the second table are read as leave, on duty and permission. The query
        // must return them in that order, with Pending, Forwarded and Approved columns, or the
        // buttons and charts below show the wrong group.
        DataTable dtApproval = dstAttendance.Tables[1];
        gvBoardDetails.DataSource = dtApproval;
        gvBoardDetails.DataBind();

        // Button texts hold the counts that the approval click handlers parse back with
        // Convert.ToInt32.
        btnLeavePending.Text = Convert.ToString(dtApproval.Rows[0]["Pending"]);
        btnLeaveForwarded.Text = Convert.ToString(dtApproval.Rows[0]["Forwarded"]);
        btnLeaveApproved.Text = Convert.ToString(dtApproval.Rows[0]["Approved"]);
        btnOndutyPending.Text = Convert.ToString(dtApproval.Rows[1]["Pending"]);
        btnOndutyForwarded.Text = Convert.ToString(dtApproval.Rows[1]["Forwarded"]);
        btnOndutyApproved.Text = Convert.ToString(dtApproval.Rows[1]["Approved"]);
        btnPermissionPending.Text = Convert.ToString(dtApproval.Rows[2]["Pending"]);
        btnPermissionForwarded.Text = Convert.ToString(dtApproval.Rows[2]["Forwarded"]);
        btnPermissionApproved.Text = Convert.ToString(dtApproval.Rows[2]["Approved"]);

        // Argument strings both label the chart points and select colours in each chart's
        // CustomDrawSeriesPoint handler, so they must match those handlers' case labels exactly.
        string[] approvalArguments = { "Pending", "Forwarded", "Approved" };
        // Arguments pair with table rows by position, not by Topic. For example, LeaveTaken names
        // the third row of dtAttendance even though that row's Topic is Approved Leave.
        BindChart(devPieChartAdd, ViewType.Pie, new string[] { "Present", "Absent", "LeaveTaken", "OnDuty", "Punctuality", "AttendanceSummary" }, dtAttendance);
        BindChart(devPieChartAssign, ViewType.Pie3D, new string[] { "Present", "Absent", "Approved Leave", "Approved OnDuty", "Punctuality", "AttendanceSummary" }, dtAttendance);
        // This 2D exception chart uses the short labels App Over Time and Non Process, while the
        // 3D one below uses the grid's full topic texts; each list matches its own colour handler.
        BindChart(devchartException, ViewType.Pie, new string[] { "Late Entry", "Early Exit", "Shift Not Allocated", "App Over Time", "Discrepancy", "Non Process" }, dtException);
        BindChart(devxchartException, ViewType.Pie3D, new string[] { "Late Entry", "Early Exit", "Shift Not Allocated", "Approved Over Time", "Discrepancy", "Non Processed Record" }, dtException);
        // Each approval chart takes one row: row 0 for leave, row 1 for on duty, row 2 for
        // permission.
        BindChart(devChartLeave, ViewType.Pie, approvalArguments, dtApproval.Rows[0]);
        BindChart(devChartOnduty, ViewType.Pie, approvalArguments, dtApproval.Rows[1]);
        BindChart(devChartPermission, ViewType.Pie, approvalArguments, dtApproval.Rows[2]);
        BindChart(devWebChartLeave, ViewType.Pie3D, approvalArguments, dtApproval.Rows[0]);
        BindChart(devWebChartOnduty, ViewType.Pie3D, approvalArguments, dtApproval.Rows[1]);
        BindChart(devWebChartPermission, ViewType.Pie3D, approvalArguments, dtApproval.Rows[2]);

        // The combined chart sums each status over all approval rows. With Pending counts of 2, 1
        // and 0, the Pending slice is 3.
        WebChartControl1.Series.Clear();
        Series seriesApproval = new Series("Approvals", ViewType.Pie);
        foreach (string status in approvalArguments)
        {
            // DataTable.Compute evaluates SUM over the column named by the status, and the empty
            // filter means all rows.
            seriesApproval.Points.Add(new SeriesPoint(status, Convert.ToDouble(dtApproval.Compute("SUM(" + status + ")", ""))));
        }
        WebChartControl1.Series.Add(seriesApproval);

        LoadRecentEntryPunches();
        // All three approval groups are checked, which enables or disables their count buttons.
        GetSanctionPageRight("1", "1", "1");
        // After the user closes the news panel, the session flag keeps it hidden for the rest of
        // the session.
        if (Convert.ToString(Session["newsClose"]) != "close")
        {
            LoadNews();
        }
    }

    /// <summary>
    /// Feeds the chart one point for each argument, with the count of the grid row in the same position.
    /// </summary>
    private void BindChart(WebChartControl chart, ViewType viewType, string[] arguments, DataTable dtCounts)
    {
        // Clearing first stops a rebind on search or timer from stacking a second series on the
        // chart.
        chart.Series.Clear();
        // The series is named after the chart's ID.
        Series series = new Series(chart.ID, viewType);
        // Each argument reads the row at the same index, so the table needs at least as many rows
        // as there are arguments. Every caller passes six of each.
        for (int i = 0; i < arguments.Length; i++)
        {
            series.Points.Add(new SeriesPoint(arguments[i], Convert.ToDouble(dtCounts.Rows[i]["Count"])));
        }
        chart.Series.Add(series);
    }

    /// <summary>
    /// Feeds the chart the Pending, Forwarded and Approved counts of an approval row.
    /// </summary>
    private void BindChart(WebChartControl chart, ViewType viewType, string[] arguments, DataRow drApproval)
    {
        chart.Series.Clear();
        Series series = new Series(chart.ID, viewType);
        foreach (string status in arguments)
        {
            // Each status must be a column of the row; its value becomes the size of the slice.
            series.Points.Add(new SeriesPoint(status, Convert.ToDouble(drApproval[status])));
        }
        chart.Series.Add(series);
    }

    /// <summary>
    /// Sets the static captions, tooltips and tab titles from the resource set. It reads the rm
    /// field, so Page_Load builds rm before calling it.
    /// </summary>
    private void LoadStrings(CultureInfo ci)
    {
        lnkbtnshiftNotAllocation.Text = rm.GetString("AllocateShift_Dashboard", ci);
        lblDataFor.Text = rm.GetString("AttendanceData_Dashboard", ci);
        lblPresent.Text = rm.GetString("AttendanceCode_Present", ci);
        lblAbsent.Text = rm.GetString("Dash_Absent", ci);
        lblAppLeave.Text = rm.GetString("Dash_ApprovedLeave", ci);
        lblAppOnduty.Text = rm.GetString("Dash_ApprovedOnDuty", ci);
        lblPunctuality.Text = rm.GetString("Dash_Punctuality", ci);
        lblAttSummary.Text = rm.GetString("Dashboard_AttSum", ci);
        lblAttData.Text = rm.GetString("Dashboard_AttData", ci);
        lblAppData.Text = rm.GetString("Dashboard_AppData", ci);
        lblExcData.Text = rm.GetString("Dashboard_ExcData", ci);
        lblLateEntry.Text = rm.GetString("Dashboard_Late", ci);
        lblEarlyExit.Text = rm.GetString("Dash_EarlyExit", ci);
        // This caption is fixed English text rather than a resource lookup.
        lblLessWorked.Text = "Shift Not Allocated";
        lblAppOverTime.Text = rm.GetString("Dash_ApprovedOverTime", ci);
        lblDiscrepancy.Text = rm.GetString("Dash_Discrepancy", ci);
        lblNonProcess.Text = rm.GetString("Dash_NonProcessedRecord", ci);

        // Every Excel image button shares one tooltip resource, and the PDF buttons below share
        // another.
        ImgPermissionExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgAbsentExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgLeaveExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgOndutyExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgPunctualityExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        imgPresentExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgLateExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgEarlyExitExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgLessHoursWorkedExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgOverTimeExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);
        ImgDiscrepancyExcel.ToolTip = rm.GetString("btn_ExporttoExcel", ci);

        ImgPermissionPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgAbsentPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgLeavePDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgOndutyPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgPunctualityPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        imgPresentPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgLatePDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgEarlyExitPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgLessHoursWorkedPDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgOverTimePDF.ToolTip = rm.GetString("Export_To_PDF", ci);
        ImgDiscrepancyPDF.ToolTip = rm.GetString("Export_To_PDF", ci);

        lbl_Leave.Text = rm.GetString("LeaveApplication_Leave", ci);
        lbl_Onduty.Text = rm.GetString("Dash_OnDuty", ci);
        lbl_Permission.Text = rm.GetString("Dash_Permission", ci);
        lbl_Leave2.Text = rm.GetString("LeaveApplication_Leave", ci);
        lbl_Onduty2.Text = rm.GetString("Dash_OnDuty", ci);
        lbl_Permission2.Text = rm.GetString("Dash_Permission", ci);
        lbl_Leave1.Text = rm.GetString("LeaveApplication_Leave", ci);
        lbl_Onduty1.Text = rm.GetString("Dash_OnDuty", ci);
        lbl_Permission1.Text = rm.GetString("Dash_Permission", ci);

        lbl_Lev_Approved.Text = rm.GetString("btn_Approved", ci);
        lbl_Lev_Forwarded.Text = rm.GetString("btn_Forwarded", ci);
        lbl_Lev_Pending.Text = rm.GetString("btn_Pending", ci);

        lbl_OD_Approved.Text = rm.GetString("btn_Approved", ci);
        lbl_OD_Forwarded.Text = rm.GetString("btn_Forwarded", ci);
        lbl_OD_Pending.Text = rm.GetString("btn_Pending", ci);

        lbl_Per_Approved.Text = rm.GetString("btn_Approved", ci);
        lbl_Per_Forwarded.Text = rm.GetString("btn_Forwarded", ci);
        lbl_Per_Pending.Text = rm.GetString("btn_Pending", ci);

        lbl_DashHeader.Text = rm.GetString("Menu_Master_Dashboard", ci);
        lbl_Filter.Text = rm.GetString("lblFilter", ci);
        lblShiftDate.Text = rm.GetString("ShiftDate", ci);
        lbl_ShiftName.Text = rm.GetString("ShiftTiming_ShiftName", ci);
        // Two non-breaking spaces pad the search caption away from the button's left edge.
        btnGo.Text = "&nbsp;&nbsp;" + rm.GetString("btn_Search", ci);

        // Each of the three panels has dashboard, grid and chart tab links; the title attribute
        // gives them hover text.
        Att_Dash.Attributes.Add("title", rm.GetString("Menu_Master_Dashboard", ci));
        Att_Grid.Attributes.Add("title", rm.GetString("Dash_Grid", ci));
        Att_Chart.Attributes.Add("title", rm.GetString("Dash_Chart", ci));
        App_Dash.Attributes.Add("title", rm.GetString("Menu_Master_Dashboard", ci));
        App_Grid.Attributes.Add("title", rm.GetString("Dash_Grid", ci));
        App_Chart.Attributes.Add("title", rm.GetString("Dash_Chart", ci));
        Exp_Dash.Attributes.Add("title", rm.GetString("Menu_Master_Dashboard", ci));
        Exp_Grid.Attributes.Add("title", rm.GetString("Dash_Grid", ci));
        Exp_Chart.Attributes.Add("title", rm.GetString("Dash_Chart", ci));

        lblShiftDate.Text = rm.GetString("ShiftDate", ci);
        // InnerText replaces the anchor's child controls, so it has to be set before the caret
        // element is added. The reverse order would drop the caret.
        A1.InnerText = rm.GetString("btn_Moreplus", ci);
        // An li element carrying the Font Awesome caret-down classes supplies the arrow after the
        // text. The same pattern repeats for each of the twelve More links.
        HtmlGenericControl A1Elem = new HtmlGenericControl("li");
        A1Elem.Attributes.Add("class", "fa fa-caret-down");
        A1.Controls.Add(A1Elem);

        A2.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A2Elem = new HtmlGenericControl("li");
        A2Elem.Attributes.Add("class", "fa fa-caret-down");
        A2.Controls.Add(A2Elem);

        A3.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A3Elem = new HtmlGenericControl("li");
        A3Elem.Attributes.Add("class", "fa fa-caret-down");
        A3.Controls.Add(A3Elem);

        A4.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A4Elem = new HtmlGenericControl("li");
        A4Elem.Attributes.Add("class", "fa fa-caret-down");
        A4.Controls.Add(A4Elem);

        A5.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A5Elem = new HtmlGenericControl("li");
        A5Elem.Attributes.Add("class", "fa fa-caret-down");
        A5.Controls.Add(A5Elem);

        A6.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A6Elem = new HtmlGenericControl("li");
        A6Elem.Attributes.Add("class", "fa fa-caret-down");
        A6.Controls.Add(A6Elem);

        A7.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A7Elem = new HtmlGenericControl("li");
        A7Elem.Attributes.Add("class", "fa fa-caret-down");
        A7.Controls.Add(A7Elem);

        A8.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A8Elem = new HtmlGenericControl("li");
        A8Elem.Attributes.Add("class", "fa fa-caret-down");
        A8.Controls.Add(A8Elem);

        A9.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A9Elem = new HtmlGenericControl("li");
        A9Elem.Attributes.Add("class", "fa fa-caret-down");
        A9.Controls.Add(A9Elem);

        A10.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A10Elem = new HtmlGenericControl("li");
        A10Elem.Attributes.Add("class", "fa fa-caret-down");
        A10.Controls.Add(A10Elem);

        A11.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A11Elem = new HtmlGenericControl("li");
        A11Elem.Attributes.Add("class", "fa fa-caret-down");
        A11.Controls.Add(A11Elem);

        A12.InnerText = rm.GetString("btn_Moreplus", ci);
        HtmlGenericControl A12Elem = new HtmlGenericControl("li");
        A12Elem.Attributes.Add("class", "fa fa-caret-down");
        A12.Controls.Add(A12Elem);

    }

    /// <summary>
    /// Decides whether mandatory pages must be checked and records the answer in Session
    /// CheckMandatoryPage as Required or Not Required.
    /// </summary>
    protected void CheckMandatoryPage()
    {
        cls_Common obj = new cls_Common();
        DataSet ds = new DataSet();
        // The DataSet is cached in view state. Convert.ToString gives an empty string only when
        // nothing is stored, since a stored DataSet converts to its type name.
        if (Convert.ToString(ViewState["MandatoryPageDetails"]) == "")
        {
            ds = obj.GetCheckMandatory();
            ViewState["MandatoryPageDetails"] = ds;
        }
        else
        {
            ds = (DataSet)ViewState["MandatoryPageDetails"];
        }
        // Only a non-null MandatoryChecking value of 0 in the first row gives Not Required. A null
        // value, any other number, a null DataSet or an empty table all give Required.
        if (ds != null && ds.Tables[0].Rows.Count > 0)
        {
            if (ds.Tables[0].Rows[0]["MandatoryChecking"] != DBNull.Value && Convert.ToInt16(ds.Tables[0].Rows[0]["MandatoryChecking"]) == 0)
            {
                Session["CheckMandatoryPage"] = "Not Required";
            }
            else
            {
                Session["CheckMandatoryPage"] = "Required";
            }
        }
        else
        {
            Session["CheckMandatoryPage"] = "Required";
        }
    }

    /// <summary>
    /// Fills the shift list from the group's shifts and caches the DataSet in view state. It
    /// renames the no-shift entry and adds an All item with value 0 at the top.
    /// </summary>
    public void fillShift()
    {
        ShiftEvenData objData = new ShiftEvenData();
        DataSet dstData = new DataSet();
        if (Convert.ToString(ViewState["Dash_ShiftDetails"]) == "")
        {
            dstData = objData.SelectShift(Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["LevelRights"]), 0);
            ViewState["Dash_ShiftDetails"] = dstData;
        }
        else
        {
            dstData = (DataSet)ViewState["Dash_ShiftDetails"];
        }
        // Filters the default view down to rows whose short name is NOS; those rows get the
        // localised no-shift caption.
        dstData.Tables[0].DefaultView.RowFilter = "Shift_ShortName='NOS'";
        DataView dvNoShift = dstData.Tables[0].DefaultView;
        if (dvNoShift != null)
        {
            if (dvNoShift.Count > 0)
            {
                // Editing through the DataRowView writes into the underlying row. The new caption
                // therefore shows in the bound list and stays in the cached DataSet.
                dvNoShift[0]["Shift_Name"] = rm.GetString("Caption_NoShift", ci);
            }
        }
        // With no shifts the list is not bound and holds only the All item added below.
        if (dstData.Tables[0].Rows.Count > 0)
        {
            ddlShift.DataSource = dstData;
            ddlShift.DataTextField = "Shift_Name";
            ddlShift.DataValueField = "Shift_Id";
            ddlShift.DataBind();
        }
        // Inserted after binding, because DataBind clears existing items by default. Its value 0
        // is what LoadDashBoardDetails reads when no shift is picked.
        ListItem Li = new ListItem();
        Li.Value = "0";
        Li.Text = rm.GetString("ExportData_All", ci);
        ddlShift.Items.Insert(0, Li);

        // Each option's title repeats its text, so a name cut off by the list width shows in full
        // on hover.
        foreach (ListItem item in ddlShift.Items)
        {
            item.Attributes.Add("title", item.Text);
        }

        if (Request.QueryString["Shift"] != null)
        {
            ddlShift.SelectedValue = SelectedShift;
        }
    }

    /// <summary>
    /// Reads the active year setting and stores its ids and dates in the session. It also keeps a
    /// display text of the year range in the application cache under ActiveYearSetting.
    /// </summary>
    protected void GenerateMenu()
    {
        cls_Common obj = new cls_Common();
        DataSet ds = new DataSet();

        string strActiveYearSetting = string.Empty;
        string strStartMonhtName = string.Empty;
        string strStartYear = string.Empty;
        string strEndYear = string.Empty;
        string strEndMonhtName = string.Empty;

        // Cached in view state like the other lookups on this page, so the database is asked once
        // per page visit.
        if (Convert.ToString(ViewState["YearDetails"]) == "")
        {
            ds = obj.GetYearsetting();
            ViewState["YearDetails"] = ds;
        }
        else
        {
            ds = (DataSet)ViewState["YearDetails"];
        }
        if (ds.Tables[0].Rows.Count > 0)
        {
            Session["YearSettingsId"] = Convert.ToInt32(ds.Tables[0].Rows[0]["YearSettings_Id"]);
            Session["YearSettingFromDate"] = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingFromDate"]);
            Session["YearSettingToDate"] = Convert.ToString(ds.Tables[0].Rows[0]["YearSettingToDate"]);
            strStartYear = Convert.ToString(ds.Tables[0].Rows[0]["StartYear"]);
            strStartMonhtName = Convert.ToString(ds.Tables[0].Rows[0]["StartMonth"]);
            strEndYear = Convert.ToString(ds.Tables[0].Rows[0]["EndYear"]);
            strEndMonhtName = Convert.ToString(ds.Tables[0].Rows[0]["EndMonth"]);
            // SearchFromDate is stored as a DateTime here but as formatted text in the no-row
            // branch below, so readers have to convert it rather than cast it.
            Session["SearchFromDate"] = Convert.ToDateTime(ds.Tables[0].Rows[0]["FromDate"]);
            // Builds text of the form StartMonth StartYear - EndMonth EndYear from the four
            // columns above.
            strActiveYearSetting = strStartMonhtName + " " + strStartYear + " - " + strEndMonhtName + " " + strEndYear;

            // The application cache is shared by all users. An empty or missing entry is filled,
            // and a stored text that differs from this user's year text is replaced.
            string strYearSetting = Convert.ToString(Cache["ActiveYearSetting"]);
            
            if (strYearSetting == null || strYearSetting == string.Empty)
            {
                // TimeSpan(days, hours, minutes, seconds, milliseconds) takes the session timeout
                // as minutes, so a 20-minute timeout gives a 20-minute sliding expiry.
                // DateTime.MaxValue turns absolute expiry off.
                TimeSpan Absolute_Expiration = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                HttpContext.Current.Cache.Insert("ActiveYearSetting", strActiveYearSetting, null, DateTime.MaxValue, Absolute_Expiration, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            }
            else
            {
                if (strActiveYearSetting != strYearSetting)
                {
                    TimeSpan Absolute_Expiration = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
                    HttpContext.Current.Cache.Remove("ActiveYearSetting");
                    HttpContext.Current.Cache.Insert("ActiveYearSetting", strActiveYearSetting, null, DateTime.MaxValue, Absolute_Expiration, System.Web.Caching.CacheItemPriority.NotRemovable, null);
                }
            }
        }
        else
        {
            // With no active year row, the cache holds an empty text and the search start date
            // falls back to today in the display format.
            TimeSpan Absolute_Expiration = new TimeSpan(0, 0, HttpContext.Current.Session.Timeout, 0, 0);
            HttpContext.Current.Cache.Remove("ActiveYearSetting");
            HttpContext.Current.Cache.Insert("ActiveYearSetting", "", null, DateTime.MaxValue, Absolute_Expiration, System.Web.Caching.CacheItemPriority.NotRemovable, null);
            Session["SearchFromDate"] = Convert.ToDateTime(DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        }

    }

    /// <summary>
    /// Counts .lic files in the LicenseFile folder. If there is at least one, it warns about an
    /// expiry within five days; otherwise it sets the demo text.
    /// </summary>
    protected void CheckDemoVersion()
    {
        // Directory.GetFiles throws when the folder does not exist.
        String[] strFiles = System.IO.Directory.GetFiles(Server.MapPath("LicenseFile"), "*.lic");
        int licFilesCount = strFiles.Length;
        if (licFilesCount > 0)
        {
            lblDemo.Visible = false;
            lblDemo.Text = "Welcome<br />" + Convert.ToString(Session["user"]).ToUpper() + "";
            // A missing sExpiryDays converts to 0 and therefore shows the expires-today message.
            int sExpiryDays = Convert.ToInt32(Session["sExpiryDays"]);
            string sExpiryDate = Convert.ToString(Session["sExpiryDate"]);
            // The warning covers 0 to 5 days inclusive. 0 uses the today wording, 1 to 5 name the
            // number of days, and negative or larger values show nothing.
            if (sExpiryDays <= 5 && sExpiryDays >= 0)
            {
                if (sExpiryDays == 0)
                {
                    Message("Your Software License will be expired Today, Please update license On / Before " + sExpiryDate);
                }
                else
                {
                    Message("Your Software License will be expired within " + System.Convert.ToString(sExpiryDays) + " day(s) , Please update license On / Before " + sExpiryDate);
                }
            }
        }
        else
        {
            // lblDemo stays hidden in both branches here; Page_Load makes it visible when the
            // dashboard is disabled.
            lblDemo.Visible = false;
            lblDemo.Text = "Demo Version";
        }
    }

    /// <summary>
    /// Binds the recent punch grid from Proc_TA_EmployeeRecentPunchesInDashboard for the date in
    /// the From box. It falls back to the time-zone date when the box is empty.
    /// </summary>
    private void LoadRecentEntryPunches()
    {
        string fromDate = string.Empty;
        int EmpId = Convert.ToInt32(Session["EmpAutoID"]);

        if (txtFrom.Text != "")
        {
            // The date goes to the procedure as typed, in display format, without the
            // DateConvertion step the dashboard query uses.
            fromDate = txtFrom.Text;
        }
        else
        {
            string DtFormat = Convert.ToString(Session["MDateFormat"]);
            // Convert.ToDateTime parses the text stored by UTCDatetimeProjectLoad with the current
            // culture, then it is reformatted in the display format.
            fromDate = Convert.ToDateTime(Session["CurrentCountryDatetime"]).ToString(DtFormat);
        }

        DataSet DS = new DataSet();

        Hashtable HT = new Hashtable();
        // Hashtable keys are the procedure parameter names that GetDatSet passes on.
        HT.Add("@FromDate", fromDate);
        if (EmpId != 1)
        {
            HT.Add("@tag", "I");
            HT.Add("@EmployeeID", EmpId);
        }
        else
        {
            HT.Add("@tag", "A");
        }
        DS = objReport.GetDatSet("Proc_TA_EmployeeRecentPunchesInDashboard", HT);

        grvRecentPunches.DataSource = DS;
        grvRecentPunches.DataBind();
    }

    /// <summary>
    /// True when checkRights returns any row for the page id, the session user group and the view
    /// privilege.
    /// </summary>
    bool UserRightsFromID(int pageID)
    {
        DataSet dsPgeForms = new DataSet();
        dsPgeForms = objCheckUser.checkRights(pageID, Convert.ToInt32(Session["userGroup_Id"]), "viewPrv");
        if (dsPgeForms.Tables[0].Rows.Count == 0)
            return false;
        else
            return true;
    }

    /// <summary>
    /// For each argument equal to 1, looks up the view right, caches the bool in view state and
    /// enables or disables that group's three count buttons. Any other argument leaves the group
    /// untouched.
    /// </summary>
    private void GetSanctionPageRight(string leave, string onduty, string permission)
    {
        bool blLeave = false;
        if (leave == "1")
        {
            // A cached bool converts to True or False, never to an empty string, so the lookup
            // runs once per page visit.
            if (Convert.ToString(ViewState["blLeave"]) == "")
            {
                blLeave = UserRightsFromID(248);
                ViewState["blLeave"] = blLeave;
            }
            else
            {
                // The unboxing cast needs a bool in view state, which the branch above stores.
                blLeave = (bool)ViewState["blLeave"];
            }
            EnableDisableLeaveControls(blLeave);
        }

        if (permission == "1")
        {
            bool blPermission;
            if (Convert.ToString(ViewState["blPermission"]) == "")
            {
                blPermission = UserRightsFromID(248);
                ViewState["blPermission"] = blPermission;
            }
            else
            {
                blPermission = (bool)ViewState["blPermission"];
            }
            EnableDisablePermissionControls(blPermission);
        }

        if (onduty == "1")
        {
            bool blOnduty;
            if (Convert.ToString(ViewState["blOnduty"]) == "")
            {
                blOnduty = UserRightsFromID(248);
                ViewState["blOnduty"] = blOnduty;
            }
            else
            {
                blOnduty = (bool)ViewState["blOnduty"];
            }
            EnableDisableOndutyControls(blOnduty);
        }
    }

    /// <summary>
    /// Turns the three on-duty count buttons on or off together; the leave and permission helpers
    /// below do the same for their groups.
    /// </summary>
    private void EnableDisableOndutyControls(bool isTrue)
    {
        btnOndutyApproved.Enabled = isTrue;
        btnOndutyForwarded.Enabled = isTrue;
        btnOndutyPending.Enabled = isTrue;
    }

    private void EnableDisablePermissionControls(bool isTrue)
    {
        btnPermissionApproved.Enabled = isTrue;
        btnPermissionForwarded.Enabled = isTrue;
        btnPermissionPending.Enabled = isTrue;
    }

    private void EnableDisableLeaveControls(bool isTrue)
    {
        btnLeaveApproved.Enabled = isTrue;
        btnLeaveForwarded.Enabled = isTrue;
        btnLeavePending.Enabled = isTrue;
    }

    /// <summary>
    /// Colours each slice of the combined approval pie and its legend entry by status. The status
    /// strings come from approvalArguments in LoadDashBoardDetails.
    /// </summary>
    protected void WebChartControl1_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        try
        {
            // The casts assume a 2D pie view. Any other view type throws, and the catch shows the
            // exception text through Message.
            PieDrawOptions pieOptions = (PieDrawOptions)e.SeriesDrawOptions;
            GradientFillOptionsBase gradientOptions = (GradientFillOptionsBase)pieOptions.FillStyle.Options;
            // Solid fill replaces the gradient, so the chosen colour shows evenly.
            pieOptions.FillStyle.FillMode = FillMode.Solid;
            switch (Convert.ToString(e.SeriesPoint.Argument))
            {
                case "Pending":
                    pieOptions.Color = Color.FromArgb(0, 166, 90);
                    e.LegendDrawOptions.Color = Color.FromArgb(0, 166, 90);
                    break;
                case "Forwarded":
                    pieOptions.Color = Color.FromArgb(210, 0, 0);
                    e.LegendDrawOptions.Color = Color.FromArgb(210, 0, 0);
                    break;
                case "Approved":
                    pieOptions.Color = Color.FromArgb(60, 141, 188);
                    e.LegendDrawOptions.Color = Color.FromArgb(60, 141, 188);
                    break;
                // Any other argument keeps the chart's default colour.
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Colours the 2D attendance pie. Its case labels match the arguments passed for
    /// devPieChartAdd, such as LeaveTaken and OnDuty, not the grid topics.
    /// </summary>
    protected void devPieChartAdd_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        PieDrawOptions pieOptions = (PieDrawOptions)e.SeriesDrawOptions;
        pieOptions.FillStyle.FillMode = FillMode.Solid;
        ((PieSeriesLabel)e.Series.Label).Position = PieSeriesLabelPosition.Inside;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Present":
                pieOptions.Color = Color.FromArgb(131, 218, 246);
                // The legend marker gets the same colour as its slice so the two stay matched.
                e.LegendDrawOptions.Color = Color.FromArgb(131, 218, 246);
                break;
            case "Absent":
                pieOptions.Color = Color.FromArgb(255, 174, 174);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 174, 174);
                break;
            case "LeaveTaken":
                pieOptions.Color = Color.FromArgb(0, 204, 113);
                e.LegendDrawOptions.Color = Color.FromArgb(0, 204, 113);
                break;
            case "OnDuty":
                pieOptions.Color = Color.FromArgb(171, 220, 131);
                e.LegendDrawOptions.Color = Color.FromArgb(171, 220, 131);
                break;
            case "AttendanceSummary":
                pieOptions.Color = Color.FromArgb(203, 151, 225);
                e.LegendDrawOptions.Color = Color.FromArgb(203, 151, 225);
                break;
            case "Punctuality":
                pieOptions.Color = Color.FromArgb(255, 182, 108);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 182, 108);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 3D counterpart of the attendance pie handler. It casts to Pie3DDrawOptions, uses FillMode3D,
    /// and its cases match the full labels Approved Leave and Approved OnDuty passed for
    /// devPieChartAssign.
    /// </summary>
    protected void devPieChartAssign_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        Pie3DDrawOptions pieOptions = (Pie3DDrawOptions)e.SeriesDrawOptions;
        pieOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Present":
                pieOptions.Color = Color.FromArgb(131, 218, 246);
                e.LegendDrawOptions.Color = Color.FromArgb(131, 218, 246);
                break;
            case "Absent":
                pieOptions.Color = Color.FromArgb(255, 174, 174);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 174, 174);
                break;
            case "Approved Leave":
                pieOptions.Color = Color.FromArgb(0, 204, 113);
                e.LegendDrawOptions.Color = Color.FromArgb(0, 204, 113);
                break;
            case "Approved OnDuty":
                pieOptions.Color = Color.FromArgb(171, 220, 131);
                e.LegendDrawOptions.Color = Color.FromArgb(171, 220, 131);
                break;
            case "AttendanceSummary":
                pieOptions.Color = Color.FromArgb(203, 151, 225);
                e.LegendDrawOptions.Color = Color.FromArgb(203, 151, 225);
                break;
            case "Punctuality":
                pieOptions.Color = Color.FromArgb(255, 182, 108);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 182, 108);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Clicking a slice toggles whether it is pulled out of the pie.
    /// </summary>
    protected void devPieChartAssign_ObjectSelected(object sender, HotTrackEventArgs e)
    {
        Series series = e.Object as Series;
        if (series != null)
        {
            // The casts assume a pie view and that AdditionalObject is the clicked SeriesPoint.
            ExplodedSeriesPointCollection points = ((PieSeriesViewBase)series.View).ExplodedPoints;
            SeriesPoint point = (SeriesPoint)e.AdditionalObject;
            points.ToggleExplodedState(point);
        }
        // Cancels the selection when the clicked object is not a series.
        e.Cancel = series == null;
    }

    /// <summary>
    /// Colours the 2D exception pie using the short labels App Over Time and Non Process passed to
    /// it; the 3D handler further down uses the full texts.
    /// </summary>
    protected void devchartException_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        PieDrawOptions pieOptions = (PieDrawOptions)e.SeriesDrawOptions;
        pieOptions.FillStyle.FillMode = FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Late Entry":
                pieOptions.Color = Color.FromArgb(225, 81, 81);
                e.LegendDrawOptions.Color = Color.FromArgb(225, 81, 81);
                break;
            case "Early Exit":
                pieOptions.Color = Color.FromArgb(208, 69, 123);
                e.LegendDrawOptions.Color = Color.FromArgb(208, 69, 123);
                break;
            case "Shift Not Allocated":
                pieOptions.Color = Color.FromArgb(251, 177, 103);
                e.LegendDrawOptions.Color = Color.FromArgb(251, 177, 103);
                break;
            case "App Over Time":
                pieOptions.Color = Color.FromArgb(47, 182, 123);
                e.LegendDrawOptions.Color = Color.FromArgb(47, 182, 123);
                break;
            case "Discrepancy":
                pieOptions.Color = Color.FromArgb(131, 134, 255);
                e.LegendDrawOptions.Color = Color.FromArgb(131, 134, 255);
                break;
            case "Non Process":
                pieOptions.Color = Color.FromArgb(47, 148, 209);
                e.LegendDrawOptions.Color = Color.FromArgb(47, 148, 209);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Pending and Forwarded colours are shared by the three 2D approval charts; only the Approved
    /// colour differs between leave, on duty and permission.
    /// </summary>
    protected void devChartLeave_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        PieDrawOptions pieOptions = (PieDrawOptions)e.SeriesDrawOptions;
        pieOptions.FillStyle.FillMode = FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                pieOptions.Color = Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                pieOptions.Color = Color.FromArgb(0, 204, 113);
                e.LegendDrawOptions.Color = Color.FromArgb(0, 204, 113);
                break;
            case "Pending":
                pieOptions.Color = Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = Color.FromArgb(221, 75, 57);
                break;
            default:
                break;
        }
    }

    protected void devChartOnduty_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        PieDrawOptions pieOptions = (PieDrawOptions)e.SeriesDrawOptions;
        pieOptions.FillStyle.FillMode = FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                pieOptions.Color = Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                pieOptions.Color = Color.FromArgb(91, 192, 222);
                e.LegendDrawOptions.Color = Color.FromArgb(91, 192, 222);
                break;
            case "Pending":
                pieOptions.Color = Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = Color.FromArgb(221, 75, 57);
                break;
            default:
                break;
        }
    }

    protected void devChartPermission_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        PieDrawOptions pieOptions = (PieDrawOptions)e.SeriesDrawOptions;
        pieOptions.FillStyle.FillMode = FillMode.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                pieOptions.Color = Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                pieOptions.Color = Color.FromArgb(87, 154, 208);
                e.LegendDrawOptions.Color = Color.FromArgb(87, 154, 208);
                break;
            case "Pending":
                pieOptions.Color = Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = Color.FromArgb(221, 75, 57);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Delegates to GetLegendAndOptionColor with the type Leave, which selects the leave colour for
    /// the Approved slice.
    /// </summary>
    protected void devWebChartLeave_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        GetLegendAndOptionColor(e, "Leave");
    }

    /// <summary>
    /// Shared colouring for the three 3D approval charts. The type must be Leave, Onduty or
    /// Permission to colour the Approved slice, with the same colours as the matching 2D handlers.
    /// Any other type leaves that slice in its default colour.
    /// </summary>
    private static void GetLegendAndOptionColor(CustomDrawSeriesPointEventArgs e, string type)
    {
        Pie3DDrawOptions pieOptions = (Pie3DDrawOptions)e.SeriesDrawOptions;
        pieOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Forwarded":
                pieOptions.Color = Color.FromArgb(255, 127, 0);
                e.LegendDrawOptions.Color = Color.FromArgb(255, 127, 0);
                break;
            case "Approved":
                if (type == "Leave")
                {
                    pieOptions.Color = Color.FromArgb(0, 204, 113);
                    e.LegendDrawOptions.Color = Color.FromArgb(0, 204, 113);
                }
                else if (type == "Onduty")
                {
                    pieOptions.Color = Color.FromArgb(91, 192, 222);
                    e.LegendDrawOptions.Color = Color.FromArgb(91, 192, 222);
                }
                else if (type == "Permission")
                {
                    pieOptions.Color = Color.FromArgb(87, 154, 208);
                    e.LegendDrawOptions.Color = Color.FromArgb(87, 154, 208);
                }
                break;
            case "Pending":
                pieOptions.Color = Color.FromArgb(221, 75, 57);
                e.LegendDrawOptions.Color = Color.FromArgb(221, 75, 57);
                break;
            default:
                break;
        }
    }

    protected void devWebChartOnduty_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        GetLegendAndOptionColor(e, "Onduty");
    }

    protected void devWebChartPermission_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        GetLegendAndOptionColor(e, "Permission");
    }

    /// <summary>
    /// Colours the 3D exception pie; its cases use the full topic texts such as Approved Over Time
    /// and Non Processed Record.
    /// </summary>
    protected void devxchartException_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
    {
        Pie3DDrawOptions pieOptions = (Pie3DDrawOptions)e.SeriesDrawOptions;
        pieOptions.FillStyle.FillMode = DevExpress.XtraCharts.FillMode3D.Solid;
        switch (Convert.ToString(e.SeriesPoint.Argument))
        {
            case "Late Entry":
                pieOptions.Color = Color.FromArgb(225, 81, 81);
                e.LegendDrawOptions.Color = Color.FromArgb(225, 81, 81);
                break;
            case "Early Exit":
                pieOptions.Color = Color.FromArgb(208, 69, 123);
                e.LegendDrawOptions.Color = Color.FromArgb(208, 69, 123);
                break;
            case "Shift Not Allocated":
                pieOptions.Color = Color.FromArgb(251, 177, 103);
                e.LegendDrawOptions.Color = Color.FromArgb(251, 177, 103);
                break;
            case "Approved Over Time":
                pieOptions.Color = Color.FromArgb(47, 182, 123);
                e.LegendDrawOptions.Color = Color.FromArgb(47, 182, 123);
                break;
            case "Discrepancy":
                pieOptions.Color = Color.FromArgb(131, 134, 255);
                e.LegendDrawOptions.Color = Color.FromArgb(131, 134, 255);
                break;
            case "Non Processed Record":
                pieOptions.Color = Color.FromArgb(47, 148, 209);
                e.LegendDrawOptions.Color = Color.FromArgb(47, 148, 209);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reloads the dashboard for the date and shift currently in the filter, then shows that date
    /// and reveals the filler row.
    /// </summary>
    protected void imgbtnSearch_Click(object sender, EventArgs e)
    {
        // When the page was reached with a LevelId query value, Page_Load has already set LevelId
        // from it. This swaps in the session level so that a search uses the user's own level.
        if (Request.QueryString["LevelId"] != null)
        {
            LevelId = Convert.ToString(Session["parentLevelId"]);
        }
        LoadDashBoardDetails();
        lbldisplayShiftDate.Text = txtFrom.Text;
        // An empty display value clears the inline style, so the filler row shows.
        trFiller.Style.Add("display", "");
    }
    protected void btnCloseNews_Click(object sender, EventArgs e)
    {
        News.Visible = false;
        // LoadDashBoardDetails skips LoadNews while this flag is set.
        Session["newsClose"] = "close";
    }
    /// <summary>
    /// Logs the user out. When the cache holds an entry under the upper-cased employee id, it
    /// records the last logout and removes that entry. It then clears the session and goes to
    /// Index.aspx.
    /// </summary>
    protected void lbtn_logout_Click(object sender, EventArgs e)
    {
        if (Session["EmployeeId"] != null)
        {
            string employeeId = Convert.ToString(Session["EmployeeId"]);
            // The cache key is the employee id upper-cased, so it matches whatever casing the
            // session holds.
            string UserAutoId = Convert.ToString(Cache[Convert.ToString(Session["EmployeeId"]).ToUpper()]);
            if (UserAutoId != null && UserAutoId != string.Empty)
            {
                ObjEmployeeEventData.InsertUpdateLastLogout(employeeId);
                HttpContext.Current.Cache.Remove(Convert.ToString(Session["EmployeeId"]).ToUpper());
            }
            Session.Clear();
        }
        // The redirect runs even when the session has no EmployeeId.
        HttpContext.Current.Response.Redirect("~/Index.aspx");
    }

    /// <summary>
    /// Each count handler parses the label text set by LoadDashBoardDetails and passes it with a
    /// report key to getReport. A non-numeric label throws, and the catch shows the exception text.
    /// </summary>
    protected void Present_Click(object sender, EventArgs e)
    {
        try
        {
            Session["DashBoard"] = "DashBoardPresent";
            int count = Convert.ToInt32(lblCountPresent.Text);
            getReport("MonthlyAttendance", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void Absent_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblCountAbsent.Text);
            getReport("Absentees", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void Leave_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblCountLeaveTaken.Text);
            getReport("Leave", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void Late_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblCountLateEntry.Text);
            getReport("LateEntry", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void Punctuality_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblCountPunctuality.Text);
            getReport("Punctuality", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void EarlyExit_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblCountEarlyExit.Text);
            getReport("EarlyExit", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void OnDutyEntry_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblCountOnduty.Text);
            getReport("OnDutyEntry", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void AttendanceSummary_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblAttendanceSummary.Text);
            getReport("AttendanceSummary", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Opens the ShiftNotAllocated report, using the shift-not-allocated count.
    /// </summary>
    protected void LessHoursWorked_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblShiftNotAllocated.Text);
            getReport("ShiftNotAllocated", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void OverTime_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblCountOverTime.Text);
            getReport("OverTime", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    protected void Discrepancy_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblCountDiscrepancy.Text);
            getReport("Discrepancy", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// The key NonProcessedData makes getReport open the RawData report.
    /// </summary>
    protected void NonProcessRecord_Click(object sender, EventArgs e)
    {
        try
        {
            int count = Convert.ToInt32(lblCountNoProcessRecord.Text);
            getReport("NonProcessedData", count);
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Sends the user to the leave sanction view for one status and the From date. When the count
    /// is 0, it shows the no-record alert instead.
    /// </summary>
    protected void LoadLeave(string status, int Counts)
    {
        if (Counts == 0)
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
            return;
        }
        btnLeaveApproved.OnClientClick = "document.forms[0].target = '_blank';";
        // The date is passed as typed, in display format, for both From_Date and To_Date, so the
        // target page covers one day.
        String FromDt = txtFrom.Text;

        int parentLevelId = Convert.ToInt32(Session["parentLevelId"]);
        Session["isDashBoard"] = "Yes";

        if (payrollConfig == 1)
        {
            // endResponse false lets the rest of the page lifecycle finish instead of aborting the
            // thread; the browser still follows the redirect.
            Response.Redirect("Transactions/TA_UI_Transactions_LeaveSanctionView_Angler.aspx?LevelId=" + parentLevelId + "&Status=" + status + "&From_Date=" + FromDt + "&To_Date=" + FromDt + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift, false);
        }
        else
        {
            Response.Redirect("Transactions/TA_UI_Transactions_LeaveSanctionView.aspx?LevelId=" + parentLevelId + "&Status=" + status + "&From_Date=" + FromDt + "&To_Date=" + FromDt + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift, false);
        }


    }
    /// <summary>
    /// Redirects to the on-duty sanction view for the status and date; both switch branches build
    /// the same address.
    /// </summary>
    protected void LoadOnduty(string status, int Counts)
    {
        if (Counts == 0)
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
            return;
        }
        String FromDt = txtFrom.Text;
        Session["isDashBoard"] = "Yes";


        switch (status)
        {
            case "Approved":
                Response.Redirect("Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=" + FromDt + "&ToDate=" + FromDt + "&Status=" + status + "&SwipeCard=&Shift=" + SelectedShift, false);
                break;
            default:
                Response.Redirect("Transactions/TA_UI_Transactions_OnDutySanctionView.aspx?EmpId=&EmpName=&EmpCategory=0&EmpType=0&FromDate=" + FromDt + "&ToDate=" + FromDt + "&Status=" + status + "&SwipeCard=&Shift=" + SelectedShift, false);
                break;
        }
    }
    /// <summary>
    /// Approved goes to the permission sanction view, while Pending and Forwarded go to the bulk
    /// sanction page. In both cases payrollConfig 1 picks the alternate page.
    /// </summary>
    protected void LoadPermission(string status, int Counts)
    {
        if (Counts == 0)
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
            return;
        }
        String FromDt = txtFrom.Text;

        int parentLevelId = Convert.ToInt32(Session["parentLevelId"]);

        Session["isDashBoard"] = "Yes";
        switch (status)
        {
            case "Approved":
                if (payrollConfig == 1)
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionSanctionView_Angler.aspx?LevelId=" + parentLevelId + "&Status=" + status + "&From_Date=" + FromDt + "&To_Date=" + FromDt + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift, false);
                }
                else
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionSanctionView.aspx?LevelId=" + parentLevelId + "&Status=" + status + "&From_Date=" + FromDt + "&To_Date=" + FromDt + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift, false);
                }
                break;
            default:
                if (payrollConfig == 1)
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionBulkSanction_Angler.aspx?LevelId=" + parentLevelId + "&Status=" + status + "&From_Date=" + FromDt + "&To_Date=" + FromDt + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift, false);
                }
                else
                {
                    Response.Redirect("Transactions/TA_UI_Transactions_PermissionBulkSanction.aspx?LevelId=" + parentLevelId + "&Status=" + status + "&From_Date=" + FromDt + "&To_Date=" + FromDt + "&strSwipeCardNo=&strEmployeeName=&strEmployeeCodeId=&Shift=" + SelectedShift, false);
                }
                break;
        }
    }

    /// <summary>
    /// Shared handler of the three on-duty count buttons. CommandArgument gives the status, and the
    /// button text, set from the approval table, gives the count.
    /// </summary>
    protected void btnOndutyApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = (LinkButton)sender;
            switch (Convert.ToString(btn.CommandArgument))
            {
                case "Approved":
                    {
                        LoadOnduty("Approved", Convert.ToInt32(btn.Text));
                    }
                    break;
                case "Forwarded":
                    {
                        LoadOnduty("Forwarded", Convert.ToInt32(btn.Text));
                    }
                    break;
                case "Pending":
                    {
                        LoadOnduty("Pending", Convert.ToInt32(btn.Text));
                    }
                    break;
                // An unknown CommandArgument does nothing.
                default:
                    {
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Same dispatch for the leave count buttons, sending each status to LoadLeave.
    /// </summary>
    protected void btnLeaveApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = (LinkButton)sender;
            switch (Convert.ToString(btn.CommandArgument))
            {
                case "Approved":
                    {
                        LoadLeave("Approved", Convert.ToInt32(btn.Text));
                    }
                    break;
                case "Forwarded":
                    {
                        LoadLeave("Forwarded", Convert.ToInt32(btn.Text));
                    }
                    break;
                case "Pending":
                    {
                        LoadLeave("Pending", Convert.ToInt32(btn.Text));
                    }
                    break;
                default:
                    {
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Handler of the buttons inside the approval grid. CommandName chooses leave, on duty or
    /// permission and CommandArgument chooses the status, so the grid template must set both.
    /// </summary>
    protected void btnBoardApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = (LinkButton)sender;
            switch (Convert.ToString(btn.CommandName))
            {
                case "Leave":
                    switch (Convert.ToString(btn.CommandArgument))
                    {
                        case "Approved":
                            {
                                LoadLeave("Approved", Convert.ToInt32(btn.Text));
                            }
                            break;
                        case "Forwarded":
                            {
                                LoadLeave("Forwarded", Convert.ToInt32(btn.Text));
                            }
                            break;
                        case "Pending":
                            {
                                LoadLeave("Pending", Convert.ToInt32(btn.Text));
                            }
                            break;
                        default:
                            {
                            }
                            break;
                    }
                    break;
                case "Onduty":
                    switch (Convert.ToString(btn.CommandArgument))
                    {
                        case "Approved":
                            {
                                LoadOnduty("Approved", Convert.ToInt32(btn.Text));
                            }
                            break;
                        case "Forwarded":
                            {
                                LoadOnduty("Forwarded", Convert.ToInt32(btn.Text));
                            }
                            break;
                        case "Pending":
                            {
                                LoadOnduty("Pending", Convert.ToInt32(btn.Text));
                            }
                            break;
                        default:
                            {
                            }
                            break;
                    }
                    break;
                case "Permission":
                    switch (Convert.ToString(btn.CommandArgument))
                    {
                        case "Approved":
                            {
                                LoadPermission("Approved", Convert.ToInt32(btn.Text));
                            }
                            break;
                        case "Forwarded":
                            {
                                LoadPermission("Forwarded", Convert.ToInt32(btn.Text));
                            }
                            break;
                        case "Pending":
                            {
                                LoadPermission("Pending", Convert.ToInt32(btn.Text));
                            }
                            break;
                        default:
                            {
                            }
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Same dispatch for the permission count buttons, sending each status to LoadPermission.
    /// </summary>
    protected void btnPermissionApproved_Click(object sender, EventArgs e)
    {
        try
        {
            LinkButton btn = (LinkButton)sender;
            switch (Convert.ToString(btn.CommandArgument))
            {
                case "Approved":
                    {
                        LoadPermission("Approved", Convert.ToInt32(btn.Text));
                    }
                    break;
                case "Forwarded":
                    {
                        LoadPermission("Forwarded", Convert.ToInt32(btn.Text));
                    }
                    break;
                case "Pending":
                    {
                        LoadPermission("Pending", Convert.ToInt32(btn.Text));
                    }
                    break;
                default:
                    {
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Opens the report viewer in a new window for one dashboard count by writing a script into the
    /// response. The filters mirror LoadDashBoardDetails, except that the level always comes from
    /// the session.
    /// </summary>
    protected void getReport(string ReportName, int countvalue)
    {
        // A zero count shows the no-record alert and also clears the exportData source.
        if (countvalue == 0)
        {
            Message(rm.GetString("Alert_Thereisnorecord", ci));
            exportData.Attributes.Add("src", "");
            return;
        }

        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));
    
        string Empno;
        if (intIndividualUser >= 1)
        {
            Empno = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            Empno = "";
        }
        String FromDt;
        string DtFormat = Convert.ToString(Session["MDateFormat"]);
        FromDt = txtFrom.Text;
        FromDt = objCommon.DateConvertion(DtFormat, FromDt);
        // The converted date is URL-encoded and then JavaScript-escaped, because it lands inside a
        // single-quoted window.open string.
        FromDt = ToScriptUrlValue(FromDt);

        int shift = Convert.ToInt32(ddlShift.SelectedValue);
        string LevelName = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

        string Script = "";
        // Response.Write puts this text ahead of the page markup, so the doctype and the IE edge
        // meta come before the script that opens the window.
        Script += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
        Script += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
        Script += "<script language='javascript'>";
        switch (ReportName)
        {
            case "Absentees":
                // Every branch opens the same viewer page. The ReportName and the extra flags
                // choose the report, and dtFrom and dtTo carry the same day.
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Absentees&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=True&SwipeCard=&Designation=0&Gender=Both&absentType=3','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "Leave_Angler":
            // Leave_Angler shares this branch and keeps its own name in the ReportName parameter.
            case "Leave":
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + ReportName + "&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=true&LeaveType=All&Status=Approved&SwipeCard=&Designation=0&Gender=Both&LeaveReportType=Details','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;            
            case "MonthlyAttendance":
                // The AttendanceSummary branch below opens the same MonthlyAttendance report, but
                // with isPresentReport=0 and without the Dashboard parameter.
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + ReportName + "&isPresentReport=1&MonthlydataLoadingVer=0&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both&Dashboard=MonthlyAtt','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "LateEntry":
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LateEntry&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "Punctuality":
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Punctuality&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=True&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "EarlyExit":
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=EarlyExit&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "OnDutyEntry":
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OnDutyEntry&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Status=Approved&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "AttendanceSummary":
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=MonthlyAttendance&isPresentReport=0&MonthlydataLoadingVer=0&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "ShiftNotAllocated":
                // This window opens nearer the top-left corner than the others.
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=ShiftNotAllocated&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]) + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=&Designation=0&Gender=Both','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "LessHoursWorked":
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LessHoursWorked&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=&Designation=0&LessHoursWorked_SummaryOrDetail=D&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "OverTime":
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OverTime&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&SanctionType=OverTime&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Status=Approved&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "Discrepancy":
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Discrepancy&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
            case "NonProcessedData":
                // NonProcessedData opens the RawData report with ProcessType=2 and without shift
                // or level parameters.
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=RawData&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&EmpName=&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&Designation=0&Gender=Both&RawDataDashboard=" + 1 + "&ProcessType=2','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                break;
        }

        Script += "</script>";
        // A ReportName that matches no case writes only the doctype, the meta tag and empty script
        // tags.
        Response.Write(Script);
    }

    /// <summary>
    /// URL-encodes a value and then escapes it for a JavaScript string literal. For example,
    /// A&amp;B Team becomes A%26B+Team, so the ampersand cannot split the query string. A null
    /// value comes back as an empty string.
    /// </summary>
    private static string ToScriptUrlValue(string value)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(Convert.ToString(value)));
    }

    /// <summary>
    /// The attendance grid's Delete command is used as a click. The row's hidden fields give the
    /// report key and the count, and a non-zero count writes a window.open script for that report.
    /// </summary>
    protected void dgrdException_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        HiddenField hdfReportname = (HiddenField)dgrdException.Rows[e.RowIndex].FindControl("hdfReportname");
        HiddenField hdfCount = (HiddenField)dgrdException.Rows[e.RowIndex].FindControl("hdfCount");

        // The count hidden field is parsed as an integer; a zero count shows the no-record alert
        // instead.
        if (Convert.ToInt32(hdfCount.Value) != 0)
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

            string Empno;
            if (intIndividualUser >= 1)
            {
                Empno = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                Empno = "";
            }

            string ReportName = hdfReportname.Value;
            String FromDt;
            string DtFormat = Convert.ToString(Session["MDateFormat"]);
            FromDt = txtFrom.Text;
            FromDt = objCommon.DateConvertion(DtFormat, FromDt);

            int shift = Convert.ToInt32(ddlShift.SelectedValue);
            string LevelName = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

            string Script = "";
            Script += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            Script += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            Script += "<script language='javascript'>";
            FromDt = ToScriptUrlValue(FromDt);
            // ReportName values come from the ReportName column set in LoadDashBoardDetails:
            // MonthlyAttendance, Absentees, Leave, OnDuty, Punctuality and AttendanceSummary.
            if (ReportName == "MonthlyAttendance")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + ReportName + "&MonthlydataLoadingVer=0&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both&Dashboard=MonthlyAtt','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (ReportName == "Absentees")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Absentees&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=True&SwipeCard=&Designation=0&Gender=Both&absentType=3','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (ReportName == "Leave_Angler" || ReportName == "Leave")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + ReportName + "&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=true&LeaveType=All&Status=Approved&SwipeCard=&Designation=0&Gender=Both&LeaveReportType=Details','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (ReportName == "OnDuty")
            {
                // The grid key OnDuty opens the OnDutyEntry report.
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OnDutyEntry&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Status=Approved&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (ReportName == "AttendanceSummary")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=MonthlyAttendance&MonthlydataLoadingVer=0&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }           
            else if (ReportName == "Punctuality")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Punctuality&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=True&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            Script += "</script>";
            Response.Write(Script);
        }
        else
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
        }
    }

    /// <summary>
    /// Same Delete-as-click pattern for the exception grid, reading the hdfLeaveReportname hidden
    /// field. Its keys are LateEntry, EarlyExit, ShiftNotAllocated, OverTime, Discrepancy and Non
    /// Process.
    /// </summary>
    protected void dgdLeaveDetails_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        HiddenField hdfReportname = (HiddenField)dgdLeaveDetails.Rows[e.RowIndex].FindControl("hdfLeaveReportname");
        HiddenField hdfCount = (HiddenField)dgdLeaveDetails.Rows[e.RowIndex].FindControl("hdfCount");

        if (Convert.ToInt32(hdfCount.Value) != 0)
        {
            intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

            string Empno;
            if (intIndividualUser >= 1)
            {
                Empno = Convert.ToString(Session["EmployeeCodeId"]);
            }
            else
            {
                Empno = "";
            }

            string ReportName = hdfReportname.Value;
            String FromDt;
            string DtFormat = Convert.ToString(Session["MDateFormat"]);
            FromDt = txtFrom.Text;
            FromDt = objCommon.DateConvertion(DtFormat, FromDt);

            int shift = Convert.ToInt32(ddlShift.SelectedValue);
            string LevelName = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));

            string Script = "";
            Script += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            Script += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            Script += "<script language='javascript'>";
            FromDt = ToScriptUrlValue(FromDt);
            if (ReportName == "LateEntry")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LateEntry&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (ReportName == "EarlyExit")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=EarlyExit&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (ReportName == "ShiftNotAllocated")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=ShiftNotAllocated&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]) + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=&Designation=0&Gender=Both','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (ReportName == "OverTime")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OverTime&SanctionType=OverTime&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Status=Approved&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (ReportName == "Discrepancy")
            {
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Discrepancy&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=&Designation=0&Gender=Both','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            else if (ReportName == "Non Process")
            {
                // The grid key Non Process opens the RawData report.
                Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=RawData&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&EmpName=&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&Designation=0&Gender=Both&RawDataDashboard=" + 1 + "&ProcessType=2','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
            }
            Script += "</script>";
            Response.Write(Script);
        }
        else
        {
            Message(rm.GetString("Alert_Norecordfound", ci));
        }
    }

    /// <summary>
    /// Shows the dashboard row by removing its inline display style, and records GridView as the
    /// chosen view in view state and session.
    /// </summary>
    protected void btnGridView_Click(object sender, EventArgs e)
    {
        try
        {
            trDashboard.Style.Remove("display");
            ViewState["Board"] = "GridView";
            Session["SessionDashboardType"] = "GridView";
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }

    /// <summary>
    /// Hides the dashboard row with an inline style and records Bootstrap as the chosen view.
    /// </summary>
    protected void btnDashBoard_Click(object sender, EventArgs e)
    {
        try
        {
            trDashboard.Style.Add("display", "none");
            ViewState["Board"] = "Bootstrap";
            Session["SessionDashboardType"] = "Bootstrap";
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Exports one dashboard report. PDF writes a window.open script to the viewer with
    /// isPDFExcel=PDF. Excel queries the data here and hands it to ExportToExcel, which redirects.
    /// </summary>
    protected void ExportXLPDF(string ReportName, int countvalue, string ExportType)
    {
        // ReportsBasedOn False exports with employee id 0. Any other value uses the session
        // EmpAutoID, and a missing value keeps the field's current value.
        if (Session["ReportsBasedOn"] != null)
        {
            if (Convert.ToString(Session["ReportsBasedOn"]) == "False")
            {
                strEmpAutoId = "0";
            }
            else
            {
                strEmpAutoId = Convert.ToString(Session["EmpAutoID"]);
            }
        }

        if (countvalue == 0)
        {
            Message(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }

        intIndividualUser = objCheckUser.CheckIndividualUser(Convert.ToString(Session["UserGroupName"]));

        string Empno;
        if (intIndividualUser >= 1)
        {
            Empno = Convert.ToString(Session["EmployeeCodeId"]);
        }
        else
        {
            Empno = "";
        }

        DataSet DS = new DataSet();

        String FromDt;
        string DtFormat = Convert.ToString(Session["MDateFormat"]);
        FromDt = txtFrom.Text;
        FromDt = objCommon.DateConvertion(DtFormat, FromDt);
        int shift = Convert.ToInt32(ddlShift.SelectedValue);
        string LevelName;

        LevelName = rptcommon.getNodes(Convert.ToInt32(Session["parentLevelId"]), Convert.ToString(Session["LevelRights"]));
        string Script = "";
        // Only the PDF path escapes the date for script use and opens a script tag. The Excel path
        // passes the converted date to the queries unchanged.
        if (ExportType == "PDF")
        {
            FromDt = ToScriptUrlValue(FromDt);
            Script += "<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>";
            Script += "<meta http-equiv='X-UA-Compatible' content='IE=edge' />";
            Script += "<script language='javascript'>";
        }

        switch (ReportName)
        {
            case "Absentees":
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Absentees&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=True&SwipeCard=&Designation=0&Gender=Both&absentType=3&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    // Absent query; its trailing 3 corresponds to absentType=3 in the PDF address.
                    DS = rptEmp.SelectAbsent(FromDt, FromDt, Empno, shift, "", LevelName, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, Convert.ToString("Both"), 3, Convert.ToInt64(strEmpAutoId), 1, 0);
                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;
            case "Leave_Angler":
            case "Leave":
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=" + ReportName + "&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=true&LeaveType=All&Status=Approved&SwipeCard=&Designation=0&Gender=Both&LeaveReportType=Details&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    DS = rptEmp.SelectLeave(FromDt, FromDt, Empno, shift, "", LevelName, "All", "Approved", 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt32(Session["EmpAutoID"]));
                    // The Excel page receives Leave for both leave keys.
                    if (ReportName == "Leave_Angler")
                        ReportName = "Leave";

                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;           
            case "MonthlyAttendance":
            case "AttendanceSummary":
                if (ExportType == "PDF")
                {
                    switch (ReportName)
                    {
                        case "MonthlyAttendance":
                            Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?Dashboard=MonthlyAtt&isPresentReport=1&ReportName=MonthlyAttendance&MonthlydataLoadingVer=0&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";

                            break;
                        case "AttendanceSummary":
                            Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?Dashboard=MonthlyAtt&isPresentReport=0&ReportName=MonthlyAttendance&MonthlydataLoadingVer=0&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&MinWorkHours=&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    if (ReportName == "MonthlyAttendance")
                    {
                        string stempAutoId = "0";
                        // packageID 161 uses SelectMonthlyAttendance_Ardlysis and exports its rows
                        // unfiltered. Other packages take the monthly attendance rows and keep
                        // only the present-type first sessions.
                        if (Convert.ToString(Session["packageID"]) != "" && Convert.ToString(Session["packageID"]) == "161")
                        {
                            if (Convert.ToString(Session["ReportsBasedOn"]) != "False")
                            {
                                stempAutoId = Convert.ToString(Session["EmpAutoID"]);
                            }

                            DS = rptEmp.SelectMonthlyAttendance_Ardlysis("", FromDt, FromDt, "", LevelName, Empno, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", shift, 0, Convert.ToInt64(stempAutoId), 1);
                            ExportToExcel(ReportName, DS, txtFrom.Text);
                        }
                        else
                        {
                            DS = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendance", "", FromDt, FromDt, "", LevelName, Empno, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", shift, 0, Convert.ToInt64(strEmpAutoId), 0);

                            // When the query returns no rows, nothing is exported and no alert is
                            // shown.
                            if (DS.Tables.Count > 0 && DS.Tables[0].Rows.Count > 0)
                            {
                                foreach (DataRow dr in DS.Tables[0].Rows)
                                {
                                    // Trimming first lets the equality filter below match values
                                    // stored with leading or trailing spaces. Inner spaces, such
                                    // as the two before #, are kept and must match exactly.
                                    dr["FIRSTSESSION"] = dr["FIRSTSESSION"].ToString().Trim();
                                }

                                DataView dv = DS.Tables[0].DefaultView;
                                dv.RowFilter = "FIRSTSESSION = 'Present (PML)  #' OR FIRSTSESSION = 'Present (PPL)  #' OR FIRSTSESSION = 'Present (On Duty)' OR FIRSTSESSION = 'Present (On Duty)  #' OR FIRSTSESSION = 'Present' OR FIRSTSESSION = 'Present  #'";
                                // ToTable copies only the filtered rows and keeps the source table
                                // name, so ExportToExcel still finds a table named Table.
                                DataTable dt_new = dv.ToTable();

                                DataSet ds_new = new DataSet();
                                ds_new.Tables.Add(dt_new);

                                // The present-only export reaches the Excel page under the name
                                // Present.
                                if (ReportName == "MonthlyAttendance")
                                    ReportName = "Present";

                                ExportToExcel(ReportName, ds_new, txtFrom.Text);
                            }
                        }
                    }
                    else
                    {
                        // AttendanceSummary exports the same monthly attendance query unfiltered,
                        // under the name Attendance Summary.
                        if (ReportName == "AttendanceSummary")
                            ReportName = "Attendance Summary";

                        DS = rptEmp.SelectMonthlyAttendanceReport("Proc_TA_RptMonthlyAttendance", "", FromDt, FromDt, "", LevelName, Empno, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", shift, 0, Convert.ToInt64(strEmpAutoId), 0);
                        ExportToExcel(ReportName, DS, txtFrom.Text);
                    }
                }
                break;
            case "LateEntry":
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=LateEntry&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    DS = rptEmp.SelectLateInstanceReport(Empno, LevelName, FromDt, FromDt, "", shift, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Empno, Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt64(strEmpAutoId),1,"");
                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;
            case "Punctuality":
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Punctuality&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=True&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    DS = rptEmp.SelectPunctuality(FromDt, FromDt, Empno, shift, "", LevelName, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt64(strEmpAutoId), 1);
                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;
            case "EarlyExit":
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=EarlyExit&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Normal=Normal&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    DS = rptEmp.SelectEarlyOutReportNew(FromDt, FromDt, Empno, shift, "", LevelName, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), Empno, Convert.ToInt32(Session["parentLevelId"]), 0, "Both", 1, "", Convert.ToInt32(Session["EmpAutoID"]));
                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;
            case "OnDutyEntry":
            case "OnDuty":
                // The on-duty PDF address passes an empty empid rather than Empno.
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OnDutyEntry&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Status=Approved&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    DS = rptEmp.SelectOnDutyEntryReport("", "", FromDt, FromDt, LevelName, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "Approved", "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt32(Session["EmpAutoID"]));
                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;
            case "ShiftNotAllocated":
            case "Shift Not Allocated":
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=ShiftNotAllocated&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=10px, top=60px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    // The not-allocated query takes no shift argument.
                    DS = rptEmp.SelectNotAllocationReport(FromDt, FromDt, "", LevelName, Empno, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", 0);
                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;
            case "OverTime":
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=OverTime&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&SanctionType=OverTime&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&Status=Approved&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    DS = rptEmp.SelectOverTime(FromDt, FromDt, Empno, shift, "", LevelName, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "Approved", "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", "OverTime", Convert.ToInt32(strEmpAutoId));
                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;
            case "Discrepancy":
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=Discrepancy&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&shft=" + shift + "&EmpName=&Level=" + LevelName + "&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&GradeLevel=" + ToScriptUrlValue(Convert.ToString(Session["GradeLevel"])) + "&SwipeCard=&Designation=0&Gender=Both&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    DS = rptEmp.SelectDiscrepancy(FromDt, FromDt, Empno, shift, "", LevelName, 0, 0, Convert.ToString(Session["UserGroupName"]), Convert.ToString(Session["GradeLevel"]), "", Convert.ToInt32(Session["parentLevelId"]), 0, "Both", Convert.ToInt32(strEmpAutoId), 1);
                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;
            case "RawData":
                if (ExportType == "PDF")
                    Script += "window.open('Reports/TA_UI_Report_ReportViewer.aspx?ReportName=RawData&dtFrom=" + FromDt + "&dtTo=" + FromDt + "&empid=" + Empno + "&EmpName=&EmpCategory=0&EmpType=0&ParentLevelId=" + Convert.ToInt32(Session["parentLevelId"]).ToString() + "&UserGroupName=" + ToScriptUrlValue(Convert.ToString(Session["UserGroupName"])) + "&Designation=0&Gender=Both&RawDataDashboard=" + 1 + "&ProcessType=2&isPDFExcel=" + ExportType + "','','left=150px, top=200px, width=1000px, height=600px, scrollbars=yes, status=no, resizable=yes');";
                else
                {
                    DS = rptEmp.RawData(FromDt, FromDt, Empno, "", Convert.ToString(Session["UserGroupName"]), Convert.ToInt32(Session["parentLevelId"]), 0, 0, 0, "Both", 2, Convert.ToInt32(Session["EmpAutoID"]), "");
                    ExportToExcel(ReportName, DS, txtFrom.Text);
                }
                break;
        }
        // Only the PDF path built a script, so only that path closes and writes it.
        if (ExportType == "PDF")
        {
            Script += "</script>";
            Response.Write(Script);
        }
    }
    /// <summary>
    /// Puts the DataSet in Session Export_ExcelData and redirects to Excel_Export.aspx. The report
    /// name goes along, and the display-format date is passed as both From and To.
    /// </summary>
    private void ExportToExcel(String ReportName, DataSet dsEmp, String strFromdate)
    {

        // Looks up the table by its default name, Table. A missing table or a table with no rows
        // shows the no-record alert and stops.
        if (dsEmp.Tables["Table"] == null || dsEmp.Tables["Table"].Rows.Count == 0)
        {
            Message(rm.GetString("Alert_Thereisnorecord", ci));
            return;
        }
        Session["Export_ExcelData"] = dsEmp;
        // This redirect ends the request, so nothing after the call in ExportXLPDF runs.
        Response.Redirect("Reports/Excel_Export.aspx?ReportName=" + ReportName + "&FrmDate=" + Convert.ToString(strFromdate) + "&toDate=" + Convert.ToString(strFromdate));
    }
    /// <summary>
    /// Shared handler of every Excel image button. CommandArgument names the report, and
    /// GetDataCountValue supplies the matching dashboard count.
    /// </summary>
    protected void ImgAbsentExcel_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            ImageButton btnExport = (ImageButton)sender;
            int _rowCntValue = 0;
            _rowCntValue = GetDataCountValue(btnExport, _rowCntValue);
            ExportXLPDF(Convert.ToString(btnExport.CommandArgument), Convert.ToInt32(_rowCntValue), "Excel");
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// PDF counterpart of the Excel handler, with the same count lookup.
    /// </summary>
    protected void ImgAbsentPDF_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            ImageButton btnExport = (ImageButton)sender;
            int _rowCntValue = 0;
            _rowCntValue = GetDataCountValue(btnExport, _rowCntValue);
            ExportXLPDF(Convert.ToString(btnExport.CommandArgument), Convert.ToInt32(_rowCntValue), "PDF");
        }
        catch (Exception ex)
        {
            Message(ex.ToString());
        }
    }
    /// <summary>
    /// Maps a report key to its dashboard label and parses the label text. A key with no case
    /// returns countValue unchanged; both callers pass 0, so ExportXLPDF then shows the no-record
    /// alert.
    /// </summary>
    private int GetDataCountValue(ImageButton Export, int countValue)
    {
        switch (Export.CommandArgument.ToString())
        {
            case "MonthlyAttendance":
                countValue = Convert.ToInt32(lblCountPresent.Text);
                break;
            case "Absentees":
                countValue = Convert.ToInt32(lblCountAbsent.Text);
                break;
            case "Leave":
            case "Leave_Angler":
                countValue = Convert.ToInt32(lblCountLeaveTaken.Text);
                break;
            case "OnDutyEntry":
            case "OnDuty":
                countValue = Convert.ToInt32(lblCountOnduty.Text);
                break;
            case "AttendanceSummary":
                countValue = Convert.ToInt32(lblAttendanceSummary.Text);
                break;
            case "Punctuality":
                countValue = Convert.ToInt32(lblCountPunctuality.Text);
                break;
            case "LateEntry":
                countValue = Convert.ToInt32(lblCountLateEntry.Text);
                break;
            case "EarlyExit":
                countValue = Convert.ToInt32(lblCountEarlyExit.Text);
                break;
            case "ShiftNotAllocated":
            case "Shift Not Allocated":
                countValue = Convert.ToInt32(lblShiftNotAllocated.Text);
                break;
            case "OverTime":
                countValue = Convert.ToInt32(lblCountOverTime.Text);
                break;
            case "Discrepancy":
                countValue = Convert.ToInt32(lblCountDiscrepancy.Text);
                break;
            case "RawData":
                countValue = Convert.ToInt32(lblCountNoProcessRecord.Text);
                break;
            default:
                break;
        }
        return countValue;
    }
    /// <summary>
    /// Localises the attendance grid. The header shows the total-employee text and a count caption,
    /// and each data row's English Topic is replaced by its resource text and given an icon.
    /// </summary>
    protected void dgrdException_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // rm and ci are rebuilt from the session language every time this handler runs.
        string strLangCode = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLangCode, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;

        if (e.Row.RowType == DataControlRowType.Header)
        {
            Label lblHeaderName = (Label)e.Row.Cells[0].FindControl("lblHeaderName");
            Label lblHeadCount = (Label)e.Row.Cells[0].FindControl("lblHeadCount");
            lblHeaderName.Text = Convert.ToString(Session["TotalEmployee"]);
            lblHeadCount.Text = rm.GetString("Dash_Count", ci);
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbl_Topic = (Label)e.Row.Cells[0].FindControl("lbltopic");
            ImageButton imgtips = (ImageButton)e.Row.Cells[0].FindControl("imgtips");

            // The switch uses the English Topic set in LoadDashBoardDetails, so it must run before
            // the text is replaced. A topic with no case keeps its English text and gets no icon.
            switch (lbl_Topic.Text)
            {
                case "Present":
                    lbl_Topic.Text = rm.GetString("AttendanceCode_Present", ci);
                    imgtips.ImageUrl = "dist/img/icon1.jpg";
                    break;
                case "Absent":
                    lbl_Topic.Text = rm.GetString("Dash_Absent", ci);
                    imgtips.ImageUrl = "dist/img/icon2.jpg";
                    break;
                case "Approved Leave":
                    lbl_Topic.Text = rm.GetString("Dash_ApprovedLeave", ci);
                    imgtips.ImageUrl = "dist/img/icon3.jpg";
                    break;
                case "Approved OnDuty":
                    lbl_Topic.Text = rm.GetString("Dash_ApprovedOnDuty", ci);
                    imgtips.ImageUrl = "dist/img/icon4.jpg";
                    break;
                case "Punctuality":
                    lbl_Topic.Text = rm.GetString("Dash_Punctuality", ci);
                    imgtips.ImageUrl = "dist/img/icon5.jpg";
                    break;
                case "Attendance Summary":
                    lbl_Topic.Text = rm.GetString("Dash_AttendanceSummary", ci);
                    imgtips.ImageUrl = "dist/img/icon6.jpg";
                    break;
                default:
                    break;
            }

        }
    }
    /// <summary>
    /// Adds a second header row above the approval grid's own header. It holds an empty first cell
    /// and three two-column cells for Pending, Forwarded and Approved, each with a disabled icon
    /// button and its localised label.
    /// </summary>
    protected void OnDataBound(object sender, EventArgs e)
    {
        string strLangCode = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLangCode, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        GridViewRow HeaderGridRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Normal);
        TableHeaderCell HeaderCell = new TableHeaderCell();
        HeaderCell.Text = "";
        HeaderCell.ColumnSpan = 1;
        HeaderCell.CssClass = "head2";
        HeaderGridRow.Controls.Add(HeaderCell);
        ImageButton pendingImage = new ImageButton();
        Label pendingLabel = new Label();
        pendingImage.ImageUrl = "dist/img/pending-icon.jpg";
        pendingImage.Style.Add("vertical-align", "middle");
        pendingImage.Style.Add("padding-right", "2px");
        pendingImage.Enabled = false;
        HeaderCell = new TableHeaderCell();
        // Spans of 1, 2, 2 and 2 assume the grid has seven columns.
        HeaderCell.ColumnSpan = 2;
        HeaderCell.CssClass = "head2 pen-text";
        pendingLabel.Text = rm.GetString("btn_Pending", ci);
        HeaderCell.Controls.Add(pendingImage);
        HeaderCell.Controls.Add(pendingLabel);
        HeaderGridRow.Controls.Add(HeaderCell);
        HeaderCell = new TableHeaderCell();
        ImageButton forwardImage = new ImageButton();
        Label forwardLabel = new Label();
        HeaderCell.ColumnSpan = 2;
        HeaderCell.CssClass = "head2 for-text";
        forwardImage.ImageUrl = "dist/img/forwarded-icon.jpg";
        forwardImage.Style.Add("vertical-align", "middle");
        forwardImage.Style.Add("padding-right", "2px");
        forwardImage.Enabled = false;
        forwardLabel.Text = rm.GetString("btn_Forwarded", ci);
        HeaderCell.Controls.Add(forwardImage);
        HeaderCell.Controls.Add(forwardLabel);
        HeaderGridRow.Controls.Add(HeaderCell);
        HeaderCell = new TableHeaderCell();
        ImageButton approvedImage = new ImageButton();
        Label approvedLabel = new Label();
        HeaderCell.ColumnSpan = 2;
        HeaderCell.CssClass = "head2 app-text";
        approvedImage.ImageUrl = "dist/img/approved-icon.jpg";
        approvedImage.Style.Add("vertical-align", "middle");
        approvedImage.Style.Add("padding-right", "2px");
        approvedImage.Enabled = false;
        approvedLabel.Text = rm.GetString("btn_Approved", ci);
        HeaderCell.Controls.Add(approvedImage);
        HeaderCell.Controls.Add(approvedLabel);
        HeaderGridRow.VerticalAlign = VerticalAlign.Top;
        HeaderGridRow.Controls.Add(HeaderCell);
        // Inserting at index 0 of the header row's parent table places the new row above the
        // built-in header.
        gvBoardDetails.HeaderRow.Parent.Controls.AddAt(0, HeaderGridRow);

    }
    /// <summary>
    /// Fills the header captions of the approval grid and localises each row's heading. Headings
    /// are matched on the English values Leave, Onduty and Permission from the approval table.
    /// </summary>
    protected void gvBoardDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string strLangCode = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLangCode, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (e.Row.RowType == DataControlRowType.Header)
        {
            Label lblHeaderNameBoard = (Label)e.Row.Cells[0].FindControl("lblHeaderNameBoard");
            lblHeaderNameBoard.Text = Convert.ToString(Session["TotalEmployee"]);
            // The three count captions all receive the same Count text.
            Label lblHeaderpendCounts1 = (Label)e.Row.Cells[0].FindControl("lblBoardCount3");
            lblHeaderpendCounts1.Text = rm.GetString("Dash_Count", ci);
            Label lblHeaderfrwdCounts1 = (Label)e.Row.Cells[0].FindControl("lblBoardCount2");
            lblHeaderfrwdCounts1.Text = rm.GetString("Dash_Count", ci);
            Label lblHeaderAppCounts1 = (Label)e.Row.Cells[0].FindControl("lblBoardCount1");
            lblHeaderAppCounts1.Text = rm.GetString("Dash_Count", ci);
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lblHeading = (Label)e.Row.Cells[0].FindControl("lblHeading");
            ImageButton imgbtn = (ImageButton)e.Row.Cells[0].FindControl("imgbtn");
           
            switch (lblHeading.Text)
            {
                case "Leave":
                    lblHeading.Text = rm.GetString("LeaveApplication_Leave", ci);
                    imgbtn.ImageUrl = "dist/img/lea-icon.jpg";
                    break;
                case "Onduty":
                    lblHeading.Text = rm.GetString("Dash_OnDuty", ci);
                    imgbtn.ImageUrl = "dist/img/ond-icon.jpg";
                    break;
                case "Permission":
                    lblHeading.Text = rm.GetString("Dash_Permission", ci);
                    imgbtn.ImageUrl = "dist/img/per-icon.jpg";
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Localises the exception grid in the same way as dgrdException_RowDataBound, using the
    /// exceptions header text.
    /// </summary>
    protected void dgdLeaveDetails_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        string strLangCode = Convert.ToString(Session["Session_ActiveLanguage"]);
        rm = new ResourceManager(strLangCode, System.Reflection.Assembly.Load("App_GlobalResources"));
        ci = Thread.CurrentThread.CurrentCulture;
        if (e.Row.RowType == DataControlRowType.Header)
        {
            Label lblHeaderNameBoard = (Label)e.Row.Cells[0].FindControl("lblHeaderNameBoard");
            lblHeaderNameBoard.Text = Convert.ToString(Session["TotalEmployeePer"]);
            Label lblHeadCount = (Label)e.Row.Cells[0].FindControl("lblHeadCount");
            lblHeadCount.Text = rm.GetString("Dash_Count", ci);
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label lbl_Topic = (Label)e.Row.Cells[0].FindControl("lbltopic");
            ImageButton imgbtn = (ImageButton)e.Row.Cells[0].FindControl("imgbtn");
            // The export buttons sit in cells 3 and 4 of the row template.
            ImageButton imgbtnExl = (ImageButton)e.Row.Cells[3].FindControl("btnImagExcel");
            ImageButton imgbtnPDF = (ImageButton)e.Row.Cells[4].FindControl("btnimgPDF");
            switch (lbl_Topic.Text)
            {
                case "Late Entry":
                    lbl_Topic.Text = rm.GetString("Dashboard_Late", ci);
                    imgbtn.ImageUrl = "dist/img/icon7.jpg";
                    break;
                case "Early Exit":
                    lbl_Topic.Text = rm.GetString("Dash_EarlyExit", ci);
                    imgbtn.ImageUrl = "dist/img/icon8.jpg";
                    break;
                case "Shift Not Allocated":
                    lbl_Topic.Text = rm.GetString("Alert_Shiftnotallocated", ci);
                    imgbtn.ImageUrl = "dist/img/icon9.jpg";
                    break;
                case "Approved Over Time":
                    lbl_Topic.Text = rm.GetString("Dash_ApprovedOverTime", ci);
                    imgbtn.ImageUrl = "dist/img/icon10.jpg";
                    break;
                case "Discrepancy":
                    lbl_Topic.Text = rm.GetString("Dash_Discrepancy", ci);
                    imgbtn.ImageUrl = "dist/img/icon11.jpg";
                    break;
                case "Non Processed Record":
                    lbl_Topic.Text = rm.GetString("Dash_NonProcessedRecord", ci);
                    imgbtn.ImageUrl = "dist/img/icon12.jpg";
                    // Rows for non-processed records have their Excel and PDF buttons disabled.
                    imgbtnExl.Enabled = false;
                    imgbtnPDF.Enabled = false;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Shows the news panel when the LeftNewsEvent banner query returns rows. It fills the panel
    /// with an upward-scrolling marquee that pauses while the mouse is over it.
    /// </summary>
    private void LoadNews()
    {
        DataSet dsNews = new DataSet();
        dsNews = objCommon.getNewsBanner("LeftNewsEvent");
        if (dsNews.Tables[0].Rows.Count > 0)
        {
            News.Visible = true;
        }
        else
        {
            News.Visible = false;
        }
        litLeftNews.Text = "";
        marqText = "<marquee direction='up' onmouseover='this.stop();' onmouseout='this.start();' scrollamount='2' height='100' style='text-align:center;'>";
        // Rows with a null title or a null description are skipped. Each kept row adds a red bold
        // title block, its description and a line break.
        for (int count = 0; count <= dsNews.Tables[0].Rows.Count - 1; count++)
        {
            if (dsNews.Tables[0].Rows[count]["NewsEventTitle"] != DBNull.Value)
            {
                if (dsNews.Tables[0].Rows[count]["NewsEventDescription"] != DBNull.Value)
                {
                    marqText = marqText + "<div class='config-hdr' style='margin:0;padding:0'> <b style='color:red'>" + dsNews.Tables[0].Rows[count]["NewsEventTitle"] + "</b></div>" + dsNews.Tables[0].Rows[count]["NewsEventDescription"] + "<br>";
                }
            }
        }
        marqText = marqText + " </marquee>";
        litLeftNews.Text = marqText;
    }

    /// <summary>
    /// Re-selects the Bootstrap tab in each of the three panels after a postback or return visit.
    /// The hidden fields carry the chosen tab as 1, 2 or 3, and non-empty values are remembered in
    /// the session.
    /// </summary>
    private void LoadDash()
    {
        string Attendance = hdAttendance.Value;
        string Approval = hdApproval.Value;
        string Exception = hdException.Value;

        if (Attendance != "")
        {
            Session["AttData"] = Attendance;
        }
        if (Approval != "")
        {
            Session["AppData"] = Approval;
        }
        if (Exception != "")
        {
            Session["ExcData"] = Exception;
        }

        String script = "";
        script += "<script language='javascript'>";

        // On a request with a From_Date query value the remembered session values choose the tabs;
        // otherwise the posted hidden values do.
        if (Request.QueryString["From_Date"] != null)
        {
            switch (Convert.ToString(Session["AttData"]))
            {
                case "1":
                    // Values 1, 2 and 3 map to tab1, tab2 and tab3 in tablist1. The approval list
                    // uses tab4 to tab6 and the exception list tab7 to tab9. Any other value adds
                    // no tab call.
                    script += "$('#tablist1 a[href=\"#tab1\"]').tab('show');";
                    break;
                case "2":
                    script += "$('#tablist1 a[href=\"#tab2\"]').tab('show');";
                    break;
                case "3":
                    script += "$('#tablist1 a[href=\"#tab3\"]').tab('show');";
                    break;
                default:
                    break;
            }

            switch (Convert.ToString(Session["AppData"]))
            {
                case "1":
                    script += "$('#tablist2 a[href=\"#tab4\"]').tab('show');";
                    break;
                case "2":
                    script += "$('#tablist2 a[href=\"#tab5\"]').tab('show');";
                    break;
                case "3":
                    script += "$('#tablist2 a[href=\"#tab6\"]').tab('show');";
                    break;
                default:
                    break;
            }

            switch (Convert.ToString(Session["ExcData"]))
            {
                case "1":
                    script += "$('#tablist3 a[href=\"#tab7\"]').tab('show');";
                    break;
                case "2":
                    script += "$('#tablist3 a[href=\"#tab8\"]').tab('show');";
                    break;
                case "3":
                    script += "$('#tablist3 a[href=\"#tab9\"]').tab('show');";
                    break;
                default:
                    break;
            }

        }
        else
        {
            switch (Attendance)
            {
                case "1":
                    script += "$('#tablist1 a[href=\"#tab1\"]').tab('show');";
                    break;
                case "2":
                    script += "$('#tablist1 a[href=\"#tab2\"]').tab('show');";
                    break;
                case "3":
                    script += "$('#tablist1 a[href=\"#tab3\"]').tab('show');";
                    break;
                default:
                    break;
            }
            switch (Approval)
            {
                case "1":
                    script += "$('#tablist2 a[href=\"#tab4\"]').tab('show');";
                    break;
                case "2":
                    script += "$('#tablist2 a[href=\"#tab5\"]').tab('show');";
                    break;
                case "3":
                    script += "$('#tablist2 a[href=\"#tab6\"]').tab('show');";
                    break;
                default:
                    break;
            }

            switch (Exception)
            {
                case "1":
                    script += "$('#tablist3 a[href=\"#tab7\"]').tab('show');";
                    break;
                case "2":
                    script += "$('#tablist3 a[href=\"#tab8\"]').tab('show');";
                    break;
                case "3":
                    script += "$('#tablist3 a[href=\"#tab9\"]').tab('show');";
                    break;
                default:
                    break;
            }

        }

        script += "</script>";
        // Registered on every request, since Page_Load calls this method before its postback
        // check.
        Page.RegisterStartupScript("LoadDash", script);
    }
    /// <summary>
    /// Opens the shift allocation page; Page_Load hides this link for individual users.
    /// </summary>
    protected void lnkbtnshiftNotAllocation_Click(object sender, EventArgs e)
    {
        Response.Redirect("Transactions/TA_UI_Transaction_ShiftAllocationAdd.aspx");
    }

    /// <summary>
    /// Each tick reloads all counts and charts and stamps TimeOfPrice with the server's current
    /// time in long time format.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        LoadDashBoardDetails();
        TimeOfPrice.Text = System.DateTime.Now.ToLongTimeString();
    }
    protected void Page_Unload(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Records DashBoardChart in Session DashBoard and does nothing else.
    /// </summary>
    protected void Label1_Click(object sender, EventArgs e)
    {
        Session["DashBoard"] = "DashBoardChart";
    }
}
