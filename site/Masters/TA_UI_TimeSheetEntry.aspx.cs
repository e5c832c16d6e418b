/*
 * Runs a timesheet page with two flows. In the first, a logged-in employee adds, edits and deletes
 * task rows for one date in gvTaskEntry. Each row is saved at once through TimeSheetEntry, and a
 * final submit locks the day, builds an HTML summary and can mail it to the reporting and
 * sanctioning contacts. That flow runs only when the user group has a work-from-home leave type,
 * when an approved leave or half-day exists for the date, and when no entry already exists for
 * that date. The second flow takes employee codes, project, task and hours, then either queues
 * them in a Session-held list or saves one entry after comparing its spent hours with the
 * employee's recorded work hours. Rights, the day's table and running minute totals persist in
 * ViewState, while project lists and the queued list persist in Session.
 */
using DevExpress.Web;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Net.Mail;
using System.Resources;
using System.Text;
using System.Threading;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Masters_TA_UI_TimeSheetEntry : Base.BasePage
{
    /// <summary>
    /// Shared helper used for the menu call, for converting the entered date into a parseable
    /// string, and for the final mail send in SendMail.
    /// </summary>
    private cls_Common objcommon = new cls_Common();
    private Cls_CheckUser objCheckUser = new Cls_CheckUser();
    /// <summary>
    /// Rights dataset. UserRights and gvTaskEntry_RowDataBound fill it from the ViewState copy when
    /// one exists, so the database is queried at most once per page lifetime.
    /// </summary>
    private DataSet ds_Checkuser = new DataSet();
    /// <summary>
    /// Created on every load from the session language. It is read only in btnDelete_Click, to
    /// fetch the DeletionRecordAlert text with the culture in ci.
    /// </summary>
    private ResourceManager rm;
    private System.Globalization.CultureInfo ci;
    /// <summary>
    /// Instance used by the employee self-entry flow (gvTaskEntry, btn_add_Click, task lookups).
    /// objTimeSheetEntry below serves the allocation flow instead.
    /// </summary>
    private TimeSheetEntry objTimeSheet = new TimeSheetEntry();
    private EmployeeEventData objEmployee = new EmployeeEventData();
    private TimeSheetEntry objTimeSheetEntry = new TimeSheetEntry();
    private ProjectEventData objproject = new ProjectEventData();
    /// <summary>
    /// Project list shared by ddlLoad and GetProjectDetails. Whichever ran last leaves its dataset
    /// here, and the grid's edit and footer rows bind from it.
    /// </summary>
    private DataSet dsprojects = new DataSet();

    /// <summary>
    /// Used as the resource base name when rm is built. It comes from Session on every request.
    /// </summary>
    private String source_Language = string.Empty;
    /// <summary>
    /// Scratch buffer for alert scripts that many handlers overwrite before registering. Nothing
    /// carries its value from one handler to the next.
    /// </summary>
    private string strScript = string.Empty;
    private LeaveApplicationEventData objLeaveApplicationEventData = new LeaveApplicationEventData();
    private LeaveEventData leaveTypeData = new LeaveEventData();
    /// <summary>
    /// Running sum of SpentMinuts over the data rows bound in the current request. The page object
    /// is new on each request, so it starts at 0 every time and only ViewState["totalMinutes"]
    /// carries the result forward.
    /// </summary>
    int total;
    /// <summary>
    /// Stays 0 until getLeaveTypeDetails finds a WFH row. The field is not persisted, so every
    /// handler that needs it calls getLeaveTypeDetails first, and a 0 there means the user is not
    /// eligible.
    /// </summary>
    private int workFromHomeLeaveTypeID;//leavetypeID for work from home

    /// <summary>
    /// Page load event used to bind the necessary details based on the event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    protected override void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs before anything here reads Session or binds controls.
        base.Page_Load(sender, e);
        grv_LateIn.Styles.CssFilePath = Convert.ToString(Session["GridCSS"]);


        source_Language = Convert.ToString(Session["Session_ActiveLanguage"]);
        // The resource base name comes straight from the session language, and the resources load
        // from the App_GlobalResources assembly. A different language in Session selects a
        // different resource set.
        rm = new ResourceManager(source_Language, System.Reflection.Assembly.Load("App_GlobalResources"));
        // The current thread culture is captured so the resource lookup in btnDelete_Click formats
        // with it.
        ci = Thread.CurrentThread.CurrentCulture;

        site.SiteMapProvider = Convert.ToString(Session["SiteMapProvider"]);

        if (!Page.IsPostBack)
        {
            // Today's date is formatted with the session's MDateFormat pattern. The round trip
            // through ToShortDateString drops the time part, so only the date is shown.
            txtShiftDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
            objcommon.menu("ManualTransaction", "285");
            // The rights check runs before any binding. A redirect inside it ends the response, so
            // a user without the add right never reaches the bind steps below.
            UserRights();
            getLeaveTypeDetails();
            // This must follow the date assignment above, because the bind queries the day's
            // entries using txtShiftDate.Text.
            BindCurrentDateTimeSheetEntries();
            ddlLoad();
            // Clearing the queued allocation list on a fresh visit means a new page load never
            // shows rows that an earlier visit queued in the same session.
            if (Session["GridDataList"] != null)
            {
                Session["GridDataList"] = null;

            }
            // EditLinkButton_Click later stores the selected record id here, so it starts at 0 on
            // every fresh visit.
            Session["gintTimeSheet"] = 0;
            // The allocation grid is bound to nothing so it starts empty until
            // btn_AllocateAdd_Click queues a row.
            grv_TimeSheetViewGridAllocate.DataSource = null;
            grv_TimeSheetViewGridAllocate.DataBind();
            Session["TimeSheetDone"] = null;
        }
        string timeFormat = string.Empty;
        timeFormat = Convert.ToString(Session["ITimeFormat"]);

        // Only the exact string "HH:mm" is passed through for client script. Any other session
        // time format, including an empty one, sends "LT" instead.
        if (timeFormat == "HH:mm")
        {
            hiddenTime.Value = "HH:mm";
        }
        else
        {
            hiddenTime.Value = "LT";
        }
        // This runs on every request, postbacks included, so client script always sees the current
        // session's date format.
        hdnShiftDateFormat.Value = Convert.ToString(Session["IDateFormat"]);
        Page.MaintainScrollPositionOnPostBack = true;
    }


    private void LoadStrings(System.Globalization.CultureInfo ci)
    {
    }

    /// <summary>
    /// To fill the dropdownlists for employee category, employee type and employee designation
    /// </summary>
    private void ddlLoad()
    {
        // Each of the four dropdowns binds only when its first table has rows, but BindTitle still
        // runs whenever the dataset is non-null. Disposing first does no harm, because the list
        // items already hold the copied text and values.
        DataSet dsCategory = new DataSet();

        dsCategory = objEmployee.SelectCategoryDetailsEmployee("");

        if (dsCategory != null)
        {
            if (dsCategory.Tables[0].Rows.Count > 0)
            {
                ddlEmpCatagory.DataSource = dsCategory;
                ddlEmpCatagory.DataTextField = "CategoryName";
                ddlEmpCatagory.DataValueField = "CategoryId";
                ddlEmpCatagory.DataBind();
            }
            dsCategory.Dispose();
            BindTitle(ddlEmpCatagory);
        }
        DataSet dsType = new DataSet();

        dsType = objEmployee.SelectTypeDetailsEmployee("");

        if (dsType != null)
        {
            if (dsType.Tables[0].Rows.Count > 0)
            {
                ddlEmpType.DataSource = dsType;
                ddlEmpType.DataTextField = "TypeName";
                ddlEmpType.DataValueField = "TypeId";
                ddlEmpType.DataBind();
            }
            dsType.Dispose();
            BindTitle(ddlEmpType);
        }

        DataSet dsDesig = new DataSet();

        dsDesig = objEmployee.select_CommonDesignation();

        if (dsDesig != null)
        {
            if (dsDesig.Tables[0].Rows.Count > 0)
            {
                ddlDesignation.DataSource = dsDesig;
                ddlDesignation.DataTextField = "TitleName";
                ddlDesignation.DataValueField = "TitleId";
                ddlDesignation.DataBind();
            }
            dsDesig.Dispose();
            BindTitle(ddlDesignation);
        }

        // This writes the shared field, so dsprojects holds this filter result until
        // GetProjectDetails replaces it.
        dsprojects = objproject.FillProjectFilter();

        if (dsprojects != null)
        {
            if (dsprojects.Tables[0].Rows.Count > 0)
            {
                ddlProjectName.DataSource = dsprojects;
                ddlProjectName.DataTextField = "Project_Name";
                ddlProjectName.DataValueField = "Project_Id";
                ddlProjectName.DataBind();
            }
            dsprojects.Dispose();
            BindTitle(ddlProjectName);
        }


    }

    /// <summary>
    /// Copies each item's text into a title attribute, so a name cut short by the dropdown width
    /// still shows in full as a tooltip.
    /// </summary>
    private void BindTitle(DropDownList ddl)
    {
        foreach (ListItem li in ddl.Items)
        {
            li.Attributes.Add("title", li.Text);
        }
    }

    /// <summary>
    /// To check the user rights of the current user.
    /// </summary>
    private void UserRights()
    {
        // Rights for id 285 and the session user group are fetched once and cached in ViewState.
        // Later postbacks reuse the cached set without querying.
        if (this.ViewState["vs_ds_Checkuser"] == null)
        {
            ds_Checkuser = objCheckUser.checkRights(285, Convert.ToInt32(Session["userGroup_Id"]), "");
            this.ViewState["vs_ds_Checkuser"] = ds_Checkuser;
        }
        else
        {
            ds_Checkuser = (DataSet)this.ViewState["vs_ds_Checkuser"];
        }

        // Only addPrv equal to 1 lets the page continue. No rights row, a null addPrv, or any
        // other value redirects to MasterLandingPage.aspx.
        if (ds_Checkuser.Tables[0].Rows.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value)
                if (Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                    return;
                else
                    Response.Redirect("MasterLandingPage.aspx");
            else
                Response.Redirect("MasterLandingPage.aspx");
        }
        else
        {
            Response.Redirect("MasterLandingPage.aspx");
        }

    }

    /// <summary>
    /// To Bind the grid with current date timesheet entries.
    /// </summary>
    protected void BindCurrentDateTimeSheetEntries()
    {
        DataTable dtTimesheet = new DataTable();
        // The query uses the date text exactly as shown in txtShiftDate and the session's
        // EmpAutoID, so changing the date box and rebinding shows another day's rows.
        dtTimesheet = objTimeSheet.GetCurrentDateProgressDetails(txtShiftDate.Text, Convert.ToInt64(Session["EmpAutoID"]));
        if (dtTimesheet.Rows.Count > 0)
        {
            gvTaskEntry.DataSource = dtTimesheet;
            gvTaskEntry.DataBind();

        }
        else
        {
            // A GridView bound to an empty source does not render its footer. A blank row keeps
            // the footer's add controls visible, and hiding it keeps the blank row itself off
            // screen.
            dtTimesheet.Rows.Add(dtTimesheet.NewRow());
            gvTaskEntry.DataSource = dtTimesheet;
            gvTaskEntry.DataBind();

            gvTaskEntry.Rows[0].Visible = false;
        }
        // The stored table includes the hidden blank row when the day has no entries.
        // btn_add_Click reads this copy to build the mail body, so an empty day yields one empty
        // row there.
        ViewState["dtCurrentdayTask"] = dtTimesheet;
    }


    protected void gvTaskEntry_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The ADD command comes from the footer row. Its checks run in a fixed order: eligibility,
        // login type, date range, leave approval, existing submission, then field input.
        if (e.CommandName.Equals("ADD"))
        {
            string dateFormat = string.Empty;
            string datepass = string.Empty;
            string finalApprovalStatus = "Pending";
            // The leave type must be looked up again here, because workFromHomeLeaveTypeID is not
            // kept between requests.
            getLeaveTypeDetails();
            //checking if the leave type selected is work from home
            if (workFromHomeLeaveTypeID == 0)
            {
                strScript = "alert('You are not eligible to enter Timesheet entry');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                return;
            }
            if (Session["EmployeeId"] != null)
            {
                // The literal session id "admin" is refused, so only employee logins can add rows.
                if (Convert.ToString(Session["EmployeeId"]) != "admin")
                {
                    if (txtShiftDate.Text == string.Empty)
                    {
                        strScript = "alert('Select Timesheet Entry Date before adding');";
                        ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                        return;
                    }

                    if (txtShiftDate.Text != string.Empty)
                    {
                        dateFormat = Convert.ToString(Session["MDateFormat"]);
                        // The displayed date is converted with the session's MDateFormat into a
                        // string that DateTime.Parse can read. The same converted string feeds
                        // every later check in this handler.
                        datepass = objcommon.DateTimeConvertion(dateFormat, txtShiftDate.Text, "D");

                        DateTime dt1 = DateTime.Today;

                        DateTime dt2 = DateTime.Parse(datepass);
                        // Days are counted from today's midnight. Tomorrow gives 1 and is
                        // rejected, today gives 0 and passes.
                        TimeSpan tp = dt2.Subtract(dt1);
                        int days = tp.Days;
                        if (days > 0)
                        {

                            strScript = "alert('Timesheet entry should not be allowed to enter for future date');";

                            ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                            return;
                        }


                        //Previous Days Validation 
                        if (days < -560)
                        {
                            strScript = "alert('Timesheet entry should not be allowed to enter for very past date');";

                            ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                            return;
                        }
                    }

                    //checking if the work from home leave application is done or not
                    int value = 0;
                    int halfDayvalue = 0;

                    // Either an approved work-from-home application or a half-day leave on the
                    // date lets the entry continue. Both returning 0 falls to the alert in the
                    // else branch.
                    value = objLeaveApplicationEventData.CheckLeaveApplication(Convert.ToInt32(Session["EmpAutoID"]), datepass, datepass, workFromHomeLeaveTypeID);
                    halfDayvalue = objLeaveApplicationEventData.CheckHalfDayLeave(Convert.ToInt32(Session["EmpAutoID"]), datepass, datepass, "First Half", "Second Half");
                    if (value != 0 || halfDayvalue != 0)
                    {
                        DataSet dsValidateAvailableTimesheet = new DataSet();

                        // Any row returned for this date and employee means the day was already
                        // submitted, so new rows are blocked.
                        dsValidateAvailableTimesheet = objTimeSheet.validateTimeSheetAlreadyAvailable(datepass, Convert.ToInt64(Session["EmpAutoID"]));

                        if (dsValidateAvailableTimesheet.Tables.Count > 0)
                        {
                            if (dsValidateAvailableTimesheet.Tables[0].Rows.Count > 0)
                            {
                                strScript = "alert('Timesheet entry is already entered for this date');";
                                ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                                return;
                            }
                        }


                        // The controls come from the footer, which RowDataBound fills with the
                        // project list, the -Select- item and the hours picker.
                        DropDownList ddlProjectName = (DropDownList)gvTaskEntry.FooterRow.FindControl("ddlProjectNameAdd");
                        DropDownList ddlTask = (DropDownList)gvTaskEntry.FooterRow.FindControl("ddlTaskListAdd");
                        Label lblTaskHours = (Label)gvTaskEntry.FooterRow.FindControl("lbldefinedHoursAdd");
                        TextBox txtTaskDescription = (TextBox)gvTaskEntry.FooterRow.FindControl("txtadd_TaskDesc");
                        TextBox txtSpentHours = (TextBox)gvTaskEntry.FooterRow.FindControl("txtaddSpentHours");
                        string script = "";
                        if (ddlProjectName != null && ddlTask != null && lblTaskHours != null && txtTaskDescription != null && txtSpentHours != null)
                        {
                            // The footer's first item is inserted with Items.Insert(0,
                            // "-Select-"), so its value is "-Select-" rather than "0". Both values
                            // are treated as no project chosen.
                            if (ddlProjectName.SelectedItem.Value == "0" || ddlProjectName.SelectedItem.Value == "-Select-")
                            {
                                script = "alert('Please select project name before saving');";
                                ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", script, true);
                                return;
                            }

                            if (ddlTask.SelectedItem.Value == "0")
                            {
                                script = "alert('Please select task name in task list before saving');";
                                ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", script, true);
                                return;
                            }

                            if (txtTaskDescription.Text == "")
                            {
                                script = "alert('Enter task description before saving');";
                                ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", script, true);
                                return;
                            }

                            if (txtSpentHours.Text == "")
                            {
                                script = "alert('Enter task spent hours,before Saving');";
                                ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", script, true);
                                return;
                            }

                            /******************************************
                             * Checking the status as Pending or Forwarded based on the allocation between Reporting to and Sanctioning Authority.
                             * ****************************************/
                            finalApprovalStatus = GetStatusBasedOnAllocation(Convert.ToString(Session["EmployeeCodeId"]));



                            // The "I" flag asks for an insert. The date is passed as the raw
                            // textbox text, not the converted datepass string.
                            objTimeSheet.InsertTimesheetEntry(
                                                Convert.ToInt64(ddlTask.SelectedItem.Value), Convert.ToInt64(ddlProjectName.SelectedItem.Value), lblTaskHours.Text,
                                               txtTaskDescription.Text, txtSpentHours.Text, Convert.ToInt64(Session["EmpAutoID"]), finalApprovalStatus,
                                               txtShiftDate.Text, "I");
                        }
                        // The rebind runs even when a footer control was not found, so the grid
                        // refreshes either way.
                        BindCurrentDateTimeSheetEntries();
                    }
                    else
                    {
                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Unable to find Work from home requisition in leave application for selected date or your requisition is not approved by your supervisor,please get the approval first');", true);
                    }


                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Timesheet entry should be allowed in employees login alone');", true);
                }
            }

        }
    }

    /// <summary>
    /// To delete the existing task row
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvTaskEntry_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {

        // The hidden label holds the stored entry id, and it is deleted by that id. The grid is
        // rebound afterwards so the removed row disappears.
        Label lblProjectTaskID = (Label)gvTaskEntry.Rows[e.RowIndex].FindControl("lblProjectTaskID");
        if (lblProjectTaskID != null)
        {
            objTimeSheet.DeleteProgressTaskDetails(Convert.ToInt32(lblProjectTaskID.Text));
        }
        BindCurrentDateTimeSheetEntries();
    }

    /// <summary>
    /// To update the timesheet entries while updating the current entries
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvTaskEntry_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // The edit controls come from the row being updated. Only project and task are checked
        // here, not the description or hours.
        DropDownList ddlProjectName = (DropDownList)gvTaskEntry.Rows[e.RowIndex].FindControl("ddlProjectNameEdit");
        DropDownList ddlTask = (DropDownList)gvTaskEntry.Rows[e.RowIndex].FindControl("ddlTaskListEdit");
        Label lblTaskHours = (Label)gvTaskEntry.Rows[e.RowIndex].FindControl("lbldefinedHoursEdit");
        TextBox txtTaskDescription = (TextBox)gvTaskEntry.Rows[e.RowIndex].FindControl("txtedit_TaskDesc");
        TextBox txtSpentHours = (TextBox)gvTaskEntry.Rows[e.RowIndex].FindControl("txtEditSpentHours");
        Label lblTaskID = (Label)gvTaskEntry.Rows[e.RowIndex].FindControl("lblTaskID");
        string script = "<script language='javascript' type='text/javascript'>";
        string finalApprovalStatus = "Pending";
        if (lblTaskID != null && ddlProjectName != null && ddlTask != null && lblTaskHours != null && txtTaskDescription != null && txtSpentHours != null)
        {
            if (ddlProjectName.SelectedItem.Value == "0")
            {
                script = "alert('Please Project Name before saving');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", script, true);
                return;
            }

            if (ddlTask.SelectedItem.Value == "0")
            {
                script = "alert('Please select Task name before saving');";
                ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", script, true);
                return;
            }

            /******************************************
             * Checking the status as Pending or Forwarded based on the allocation between Reporting to and Sanctioning Authority.
             * ****************************************/
            finalApprovalStatus = GetStatusBasedOnAllocation(Convert.ToString(Session["EmployeeCodeId"]));


            // This is the same call as the footer add, but with the "U" flag, so the stored row
            // for this task is updated rather than inserted.
            objTimeSheet.InsertTimesheetEntry(
                                Convert.ToInt64(ddlTask.SelectedItem.Value), Convert.ToInt64(ddlProjectName.SelectedItem.Value), lblTaskHours.Text,
                               txtTaskDescription.Text, txtSpentHours.Text, Convert.ToInt64(Session["EmpAutoID"]), finalApprovalStatus,
                               txtShiftDate.Text,"U");


        }
        // Clearing EditIndex before the rebind returns every row to read-only display.
        gvTaskEntry.EditIndex = -1;
        BindCurrentDateTimeSheetEntries();

    }

    /// <summary>
    /// To bind the grid for rowdatabound event to bind the necessary details (project, task, description)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvTaskEntry_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // The rights cache key is shared with UserRights. On a normal visit UserRights has already
        // cached the rights for 285, so the query for 280 runs only when ViewState has no rights.
        // RowDataBound fires for every header, data and footer row.
        if (this.ViewState["vs_ds_Checkuser"] == null)
        {
            ds_Checkuser = objCheckUser.checkRights(280, Convert.ToInt32(Session["userGroup_Id"]), "");
            this.ViewState["vs_ds_Checkuser"] = ds_Checkuser;
        }
        else
        {
            ds_Checkuser = (DataSet)this.ViewState["vs_ds_Checkuser"];
        }
        if (ds_Checkuser.Tables.Count > 0)
        {
            if (ds_Checkuser.Tables[0].Rows.Count > 0)
            {
                // Each button appears only when its privilege column is exactly 1. A null or other
                // value hides it, and rows without that button are skipped.
                LinkButton imgbtnAdd = (LinkButton)e.Row.FindControl("lbtnAdd");
                LinkButton imgbtnEdit = (LinkButton)e.Row.FindControl("imgbtnEdit");
                LinkButton imgbtnDelete = (LinkButton)e.Row.FindControl("imgbtnDelete");

                if (imgbtnAdd != null)
                {
                    if (ds_Checkuser.Tables[0].Rows[0]["addPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["addPrv"]) == 1)
                    {
                        imgbtnAdd.Visible = true;
                    }
                    else
                    {
                        imgbtnAdd.Visible = false;
                    }

                }
                if (imgbtnDelete != null)
                {
                    if (ds_Checkuser.Tables[0].Rows[0]["deletePrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["deletePrv"]) == 1)
                    {
                        imgbtnDelete.Visible = true;
                    }
                    else
                    {
                        imgbtnDelete.Visible = false;
                    }

                }


                if (imgbtnEdit != null)
                {
                    if (ds_Checkuser.Tables[0].Rows[0]["modifyPrv"] != DBNull.Value && Convert.ToInt32(ds_Checkuser.Tables[0].Rows[0]["modifyPrv"]) == 1)
                    {
                        imgbtnEdit.Visible = true;

                    }
                    else
                    {
                        imgbtnEdit.Visible = false;

                    }

                }


            }

        }


        // Only the row in edit mode gets its dropdowns filled and current values selected.
        if (e.Row.RowType == DataControlRowType.DataRow && (gvTaskEntry.EditIndex == e.Row.RowIndex))
        {
            DropDownList ddlProjectNameEdit = (DropDownList)e.Row.FindControl("ddlProjectNameEdit");
            DropDownList ddlTask = (DropDownList)e.Row.FindControl("ddlTaskListEdit");
            Label lblTaskHours = (Label)e.Row.FindControl("lbldefinedHoursEdit");
            TextBox txtTaskDescription = (TextBox)e.Row.FindControl("txtedit_TaskDesc");
            TextBox txtSpentHours = (TextBox)e.Row.FindControl("txtEditSpentHours");

            if (ddlProjectNameEdit != null && ddlTask != null && lblTaskHours != null && txtTaskDescription != null && txtSpentHours != null)
            {
                string projectID = DataBinder.Eval(e.Row.DataItem, "ProjectID").ToString();
                string taskID = DataBinder.Eval(e.Row.DataItem, "TaskID").ToString();
                string taskHours = DataBinder.Eval(e.Row.DataItem, "TaskHours").ToString();
                string taskDescription = DataBinder.Eval(e.Row.DataItem, "TaskDescription").ToString();
                string spentHours = DataBinder.Eval(e.Row.DataItem, "SpentHours").ToString();

                // Empty source values become "0". A "0" project means no project is selected, so
                // the task list below is not loaded.
                if (projectID == "")
                {
                    projectID = "0";
                }

                if (taskHours == "")
                {
                    taskHours = "0";
                }

                if (taskDescription == "")
                {
                    taskDescription = "0";
                }
                if (spentHours == "")
                {
                    spentHours = "0";
                }


                // The project list comes from the Session cache, so every edit and footer row in a
                // session binds the same dataset.
                GetProjectDetails();

                if (dsprojects.Tables.Count > 0)
                {
                    if (dsprojects.Tables[0].Rows.Count > 0)
                    {


                        if (ddlProjectNameEdit != null)
                        {
                            ddlProjectNameEdit.Items.Clear();
                            ddlProjectNameEdit.DataSource = dsprojects;
                            ddlProjectNameEdit.DataTextField = "Project_Name";
                            ddlProjectNameEdit.DataValueField = "Project_Id";
                            ddlProjectNameEdit.DataBind();
                            // The -Select- item has value "0", which matches the "0" check in
                            // gvTaskEntry_RowUpdating.
                            ddlProjectNameEdit.Items.Insert(0, new ListItem("--Select--", "0"));
                            if (ddlProjectNameEdit.Items.FindByValue(projectID) != null)
                                ddlProjectNameEdit.Items.FindByValue(projectID).Selected = true;


                            if (projectID != "0")
                            {
                                if (ddlTask != null)
                                {
                                    DataSet dsTaskDetails = new DataSet();
                                    // A task id of 0 asks for the full task list of the project,
                                    // unlike the task-specific call in
                                    // ddlTaskListAdd_SelectedIndexChanged.
                                    dsTaskDetails = objTimeSheet.GetTaskDetailsUsingProject_Task(Convert.ToInt64(ddlProjectNameEdit.SelectedItem.Value), 0);
                                    if (dsTaskDetails.Tables.Count > 0)
                                    {
                                        if (dsTaskDetails.Tables[0].Rows.Count > 0)
                                        {
                                            ddlTask.Items.Clear();
                                            ddlTask.DataSource = dsTaskDetails;
                                            ddlTask.DataTextField = "TaskName";
                                            ddlTask.DataValueField = "TaskID";
                                            ddlTask.DataBind();
                                        }
                                        ddlTask.Items.Insert(0, new ListItem("--Select--", "0"));
                                        // The stored task is selected only if it is still in the
                                        // project's list. Otherwise -Select- stays selected.
                                        if (ddlTask.Items.FindByValue(taskID) != null)
                                            ddlTask.Items.FindByValue(taskID).Selected = true;
                                    }
                                }
                            }
                        }
                    }
                }

                if (txtSpentHours != null)
                {
                    // On mouse-over, a client function named DynamicDatePickerForTime is called
                    // with an empty first argument and this textbox's client id.
                    txtSpentHours.Attributes.Add("onmouseover", "javascript:return DynamicDatePickerForTime(''" + "," + "'" + txtSpentHours.ClientID + "')");
                }

            }


        }

        if (e.Row.RowType == DataControlRowType.Footer)
        {
            DropDownList ddlProjectNameAdd = (DropDownList)e.Row.FindControl("ddlProjectNameAdd");
            if (ddlProjectNameAdd != null)
            {
                // The footer binds from the cached project list. The -Select- item inserted below
                // has the text "-Select-" as its value.
                GetProjectDetails();
                ddlProjectNameAdd.DataSource = dsprojects;
                ddlProjectNameAdd.DataTextField = "Project_Name";
                ddlProjectNameAdd.DataValueField = "Project_Id";
                ddlProjectNameAdd.DataBind();
                ddlProjectNameAdd.Items.Insert(0, "-Select-");
            }


            TextBox txtaddSpentHours = (TextBox)e.Row.FindControl("txtaddSpentHours");
            if (txtaddSpentHours != null)
            {
                txtaddSpentHours.Attributes.Add("onmouseover", "javascript:return DynamicDatePickerForTime(''" + "," + "'" + txtaddSpentHours.ClientID + "')");

            }
        }

        // Each data row with a non-empty SpentMinuts adds to total, and the running sum is written
        // to ViewState. For rows of 90 and 45 minutes, the stored value becomes 135. A bind where
        // no row has minutes leaves the earlier value in place.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (e.Row.RowType != DataControlRowType.Footer)
            {
                if (DataBinder.Eval(e.Row.DataItem, "SpentMinuts") != null)
                    if (Convert.ToString(DataBinder.Eval(e.Row.DataItem, "SpentMinuts")) != "")
                    {
                        total += Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "SpentMinuts"));
                        ViewState["totalMinutes"] = total;
                    }
            }
        }
    }


    /// <summary>
    /// To fill the dataset for the project dropdownlist
    /// </summary>
    private void GetProjectDetails()
    {
        // The first call in a session queries and caches the list in Session. Later calls reuse
        // that cached set, so projects added afterwards appear only in a new session.
        dsprojects = objproject.FillProjectFilter();
        if (Session["dsprojects"] != null)
        {
            dsprojects = (DataSet)Session["dsprojects"];
        }
        else
        {
            dsprojects = objproject.FillProjectFilter();
            Session["dsprojects"] = dsprojects;
        }
    }

    /// <summary>
    /// To cancel the editing in the row and to reset to the previous values.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvTaskEntry_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // Clearing the edit index and rebinding drops any unsaved edits in the row.
        gvTaskEntry.EditIndex = -1;
        BindCurrentDateTimeSheetEntries();
    }


    /// <summary>
    /// To edit the row with selected index of the column
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void gvTaskEntry_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // Setting the edit index before the rebind lets RowDataBound see which row to fill with
        // edit controls.
        gvTaskEntry.EditIndex = e.NewEditIndex;
        BindCurrentDateTimeSheetEntries();
    }

    /// <summary>
    /// To load the corresponding tasks in the particular dropdown based on the selection in the project dropdown in the add New row.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlProjectNameAdd_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The sender is the footer dropdown. Its NamingContainer is the footer row, which holds
        // the matching task list and hours label.
        DropDownList ddlProjectName = ((DropDownList)sender);
        GridViewRow row = (GridViewRow)ddlProjectName.NamingContainer;
        if (ddlProjectName != null)
        {
            DropDownList ddlTasks = (DropDownList)row.FindControl("ddlTaskListAdd");
            Label lblTaskHours = (Label)row.FindControl("lbldefinedHoursAdd");
            // Index 0 is the -Select- item. Choosing it clears the task list and hours instead of
            // loading tasks.
            if (ddlProjectName.SelectedIndex != 0)
            {
                if (ddlTasks != null)
                {

                    DataSet dsTaskDetails = new DataSet();
                    dsTaskDetails = objTimeSheet.GetTaskDetailsUsingProject_Task(Convert.ToInt64(ddlProjectName.SelectedItem.Value), 0);
                    if (dsTaskDetails.Tables.Count > 0)
                    {
                        if (dsTaskDetails.Tables[0].Rows.Count > 0)
                        {
                            // The task list is cleared only when the project has tasks, so a
                            // project without tasks keeps whatever list was shown before.
                            ddlTasks.Items.Clear();
                            ddlTasks.DataSource = dsTaskDetails;
                            ddlTasks.DataTextField = "TaskName";
                            ddlTasks.DataValueField = "TaskID";
                            ddlTasks.DataBind();
                        }

                    }
                }

                if (lblTaskHours != null)
                {
                    lblTaskHours.Text = "";
                }
            }
            else
            {
                if (ddlTasks != null)
                {
                    ddlTasks.Items.Clear();
                }
                if (lblTaskHours != null)
                {
                    lblTaskHours.Text = "";
                }
            }


            // The -Select- item goes in after either branch, with "-Select-" as its value.
            ddlTasks.Items.Insert(0, "-Select-");

        }


    }


    /// <summary>
    /// To bind the defined hours for the particular selected task in the newly added row event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlTaskListAdd_SelectedIndexChanged(object sender, EventArgs e)
    {
        DropDownList ddlTasks = ((DropDownList)sender);
        GridViewRow row = (GridViewRow)ddlTasks.NamingContainer;
        if (ddlTasks != null)
        {
            Label lblTaskHours = (Label)row.FindControl("lbldefinedHoursAdd");
            // Index 0 clears the hours label. Any other selection looks up the defined hours for
            // the chosen project and task.
            if (ddlTasks.SelectedIndex != 0)
            {
                DropDownList ddlProjectName = (DropDownList)row.FindControl("ddlProjectNameAdd");
                if (lblTaskHours != null && ddlProjectName != null)
                {
                    DataSet dsTaskDetails = new DataSet();
                    if (ddlTasks.SelectedItem.Value != "-Select-" && ddlProjectName.SelectedItem.Value != "-Select-")
                    {
                        // The task id is converted to Int16, unlike the Int64 used for the project
                        // id.
                        dsTaskDetails = objTimeSheet.GetTaskDetailsUsingProject_Task(Convert.ToInt64(ddlProjectName.SelectedItem.Value), Convert.ToInt16(ddlTasks.SelectedItem.Value));
                        if (dsTaskDetails.Tables.Count > 0)
                        {
                            if (dsTaskDetails.Tables[0].Rows.Count > 0)
                            {
                                // The first matching row's TaskHours is shown. No table or no row
                                // shows "00:00".
                                lblTaskHours.Text = dsTaskDetails.Tables[0].Rows[0]["TaskHours"].ToString();
                            }
                            else
                            {
                                lblTaskHours.Text = "00:00";
                            }
                        }
                        else
                        {
                            lblTaskHours.Text = "00:00";
                        }
                    }
                    else
                    {
                        lblTaskHours.Text = "00:00";
                    }
                }
                else
                {
                    // This alert appears when the hours label or the project dropdown cannot be
                    // found in the row.
                    strScript = "alert('Not able to find the defined hours, please contact task holder!');";
                    ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                }
            }
            else
            {
                lblTaskHours.Text = "";
            }
        }


    }

    /// <summary>
    /// To submit all the timesheet entries to the database after validation.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btn_add_Click(object sender, EventArgs e)
    {
        // This is the final submit for the day. It repeats the eligibility, login, date, leave and
        // already-submitted checks from the footer ADD command before locking the entries.
        getLeaveTypeDetails();
        //checking if the leavetype being selected is work from home
        if (workFromHomeLeaveTypeID == 0)
        {
            strScript = "alert('You are not eligible to enter Timesheet entry');";

            ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
            return;
        }
        if (Session["EmployeeId"] != null)
        {
            if (Convert.ToString(Session["EmployeeId"]) != "admin")
            {
                string dateFormat = string.Empty;
                string datepass = string.Empty;

                if (txtShiftDate.Text == string.Empty)
                {
                    strScript = "alert('Select Timesheet Entry Date before adding');";

                    ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                    return;
                }



                if (txtShiftDate.Text != string.Empty)
                {
                    dateFormat = Convert.ToString(Session["MDateFormat"]);
                    datepass = objcommon.DateTimeConvertion(dateFormat, txtShiftDate.Text, "D");

                    DateTime dt1 = DateTime.Today;
                    DateTime dt2 = DateTime.Parse(datepass);
                    TimeSpan tp = dt2.Subtract(dt1);
                    int days = tp.Days;
                    if (days > 0)
                    {
                        strScript = "alert('Timesheet entry should not be allowed to enter for future date');";

                        ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                        return;
                    }



                    //Previous Days Validation 
                    if (days < -660)
                    {
                        strScript = "alert('Timesheet entry should not be allowed to enter for very past date');";

                        ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                        return;
                    }
                }

                //checking weather work from home leave has been applied or not
                int value = 0;
                int halfDayvalue = 0;
                value = objLeaveApplicationEventData.CheckLeaveApplication(Convert.ToInt32(Session["EmpAutoID"]), datepass, datepass, workFromHomeLeaveTypeID);
                halfDayvalue = objLeaveApplicationEventData.CheckHalfDayLeave(Convert.ToInt32(Session["EmpAutoID"]), datepass, datepass, "First Half", "Second Half");

                if (value != 0 || halfDayvalue != 0)
                {
                    //checking weather entry is already there on the particular date

                    DataSet dsValidateAvailableTimesheet = new DataSet();

                    dsValidateAvailableTimesheet = objTimeSheet.validateTimeSheetAlreadyAvailable(datepass, Convert.ToInt64(Session["EmpAutoID"]));

                    if (dsValidateAvailableTimesheet.Tables.Count > 0)
                    {
                        if (dsValidateAvailableTimesheet.Tables[0].Rows.Count > 0)
                        {
                            strScript = "alert('Timesheet entry is already entered for this date');";
                            ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                            return;
                        }
                    }



                    //Validation for 24 Hours Time
                    if (this.ViewState["totalMinutes"] != null)
                    {
                        // The total comes from the last grid bind. 1440 minutes is 24 hours, so a
                        // day that sums to 1500 minutes is refused before anything is finalised.
                        int userSpentMinutes = (int)this.ViewState["totalMinutes"];

                        if (userSpentMinutes > 1440)
                        {

                            strScript = "alert('You have entered timesheet more than 24 hours, please correct the timing');";

                            ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                            return;
                        }
                    }




                    // The day's entries for the employee are finalised here. From this point
                    // validateTimeSheetAlreadyAvailable returns rows for the date, which blocks
                    // both later adds and a repeat submit.
                    objTimeSheet.FinalProgressUpdation(datepass, Convert.ToInt64(Session["EmpAutoID"]));
                    string htmlMailData = string.Empty;

                    DataTable dtProgress = new DataTable();
                    if (ViewState["dtCurrentdayTask"] != null)
                    {
                        // The ViewState copy is taken before the rebind below, so the mail lists
                        // the rows as they were shown when the user pressed submit.
                        dtProgress = (DataTable)ViewState["dtCurrentdayTask"];

                    }
                    else
                    {
                        BindCurrentDateTimeSheetEntries();
                        dtProgress = (DataTable)ViewState["dtCurrentdayTask"];
                    }

                    //Getting Employee details
                    DataSet dsEmployeeDetails = new DataSet();
                    dsEmployeeDetails = objLeaveApplicationEventData.GetEmployeeDetails(Convert.ToInt32(Session["EmpAutoID"]));
                    string EmployeeFullNameLabel, Employee_LastName;
                    string Employee_Name = string.Empty;
                    string employeeLevel = string.Empty;
                    if (dsEmployeeDetails.Tables.Count > 0)
                    {
                        if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                        {
                            EmployeeFullNameLabel = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_FirstName"]);
                            Employee_LastName = Convert.ToString(dsEmployeeDetails.Tables[0].Rows[0]["Employee_LastName"]);

                            Employee_Name = EmployeeFullNameLabel + " " + Employee_LastName;
                            // employeeLevel is set only to an empty string, and SendMail receives
                            // it as the sender address, so the From address comes from the FromId
                            // app setting.
                            employeeLevel = "";

                        }
                    }

                    // Get the Mail ID of Reporting to and sanction authority to pass for mailing

                    DataSet dsSanctionAuthorityEmailId = new DataSet();
                    DataSet dsReportingEmailId = new DataSet();
                    PermissionEventData objselectmail = new PermissionEventData();
                    // Each address is kept only when its first row has a non-null, non-empty
                    // EmailId. Otherwise it stays empty and SendMail skips it.
                    dsReportingEmailId = objselectmail.SelectMailIdOfReportingTo(Convert.ToInt32(Session["EmpAutoID"]));
                    dsSanctionAuthorityEmailId = objselectmail.SelectMailIdOfSanctionAuthority(Convert.ToInt32(Session["EmpAutoID"]));

                    string sanctionAuthorityMailID = string.Empty;
                    string reportingMailID = string.Empty;
                    if (dsSanctionAuthorityEmailId != null)
                    {
                        if (dsSanctionAuthorityEmailId.Tables.Count > 0)
                        {
                            if (dsSanctionAuthorityEmailId.Tables[0].Rows.Count > 0)
                            {
                                if (dsSanctionAuthorityEmailId.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                                {
                                    if (Convert.ToString(dsSanctionAuthorityEmailId.Tables[0].Rows[0]["EmailId"]) != "")
                                    {
                                        sanctionAuthorityMailID = Convert.ToString(dsSanctionAuthorityEmailId.Tables[0].Rows[0]["EmailId"]);
                                    }


                                }
                            }
                        }
                    }
                    if (dsReportingEmailId != null)
                    {
                        if (dsReportingEmailId.Tables.Count > 0)
                        {
                            if (dsReportingEmailId.Tables[0].Rows.Count > 0)
                            {
                                if (dsReportingEmailId.Tables[0].Rows[0]["EmailId"] != DBNull.Value)
                                {
                                    if (Convert.ToString(dsReportingEmailId.Tables[0].Rows[0]["EmailId"]) != "")
                                    {
                                        reportingMailID = Convert.ToString(dsReportingEmailId.Tables[0].Rows[0]["EmailId"]);
                                    }



                                }
                            }
                        }
                    }



                    // The HTML body still holds the <<LinkData>> token here. SendMail replaces it
                    // with the approval link.
                    htmlMailData = buildPage(dtProgress, Employee_Name, datepass);

                    BindCurrentDateTimeSheetEntries();

                    // A missing isRequiredEmail setting converts to 0, so no mail is sent. Only
                    // the value 1 sends it.
                    if (Convert.ToInt32(ConfigurationManager.AppSettings.Get("isRequiredEmail")) == 1)
                    {
                        SendMail(htmlMailData, employeeLevel, reportingMailID,
                        sanctionAuthorityMailID, datepass, Employee_Name);
                    }

                    strScript = "alert('Timesheet entry saved successfully');";

                    ScriptManager.RegisterClientScriptBlock(sender as Control, this.GetType(), "alert", strScript, true);
                    return;
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Unable to find Work from home requisition in leave application for selected date or your requisition is not approved by your supervisor,please get the approval first');", true);
                }

            }
            else
            {
                ScriptManager.RegisterStartupScript(this, this.GetType(), "Alert", "alert('Timesheet entry should be allowed in employees login alone');", true);
            }
        }

    }


    /// <summary>
    /// To reset the timesheet entries for the current day
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnReset_Click(object sender, EventArgs e)
    {
        // Every displayed entry is deleted by its stored id. The hidden blank row has an empty id
        // label and is skipped.
        foreach (GridViewRow gv in gvTaskEntry.Rows)
        {
            Label lblProjectTaskID = (Label)gv.FindControl("lblProjectTaskID");
            if (lblProjectTaskID != null && lblProjectTaskID.Text != "")
            {
                objTimeSheet.DeleteProgressTaskDetails(Convert.ToInt32(lblProjectTaskID.Text));
            }
        }
        // The date returns to today before the rebind, so the grid shows today's entries after the
        // reset.
        txtShiftDate.Text = Convert.ToDateTime(System.DateTime.Now.ToShortDateString()).ToString(Convert.ToString(Session["MDateFormat"]));
        BindCurrentDateTimeSheetEntries();
    }


    /// <summary>
    /// To send the information about the taskslog of the particular employee to the reporting to and the sanctioning authority.
    /// </summary>
    /// <param name="strHtml"></param>
    /// <param name="fromEmailID"></param>
    /// <param name="ToEmailID"></param>
    /// <param name="ccEmailID"></param>
    /// <param name="entryDate"></param>
    /// <param name="empName"></param>
    private void SendMail(string strHtml, string fromEmailID, string ToEmailID, string ccEmailID, string entryDate, string empName)
    {
        // Both the reporting and sanctioning addresses go into the To list, and empty ones are
        // skipped. The catch swallows every failure, including a malformed address or a send
        // error, so the caller's success alert still shows.
        MailMessage ReminderNotification = new MailMessage();
        try
        {
            if (fromEmailID != "")
            {
                ReminderNotification.From = new MailAddress(fromEmailID);
            }
            else
            {
                ReminderNotification.From = new MailAddress(ConfigurationManager.AppSettings.Get("FromId"));
            }


            if (ToEmailID != "")
            {
                ReminderNotification.To.Add(new MailAddress(ToEmailID));
            }

            if (ccEmailID != "")
            {
                ReminderNotification.To.Add(new MailAddress(ccEmailID));
            }

            ReminderNotification.Subject = "Timesheet Entry for " + entryDate + " | " + empName;
            ReminderNotification.Body = strHtml;
            // The <<LinkData>> token from buildPage becomes the session's HostServerURL with
            // ApprovalType=TimesheetEntry appended.
            ReminderNotification.Body = ReminderNotification.Body.Replace("<<LinkData>>", Convert.ToString(Session["HostServerURL"]) + "?ApprovalType=TimesheetEntry");
            objcommon.SendMail(ReminderNotification);

        }
        catch
        {
        }
    }

    /// <summary>
    /// To build the html mail data while sending it
    /// </summary>
    /// <param name="myDT"></param>
    /// <param name="empName"></param>
    /// <param name="entryDate"></param>
    /// <returns></returns>
    public string buildPage(DataTable myDT, string empName, string entryDate)
    {

        // Builds an HTML table: a title row, the employee name and date, one header cell per
        // recognised column, then one row per data row. Cell values are appended as they are
        // stored.
        StringBuilder DtlPageData = new StringBuilder();

        //Form Header
        DtlPageData.Append("<table width='100%' border='0' cellspacing='0' cellpadding='0' align='center'>");

        DtlPageData.Append("<tr><td>&nbsp;</td></tr>");

        DtlPageData.Append("<tr>");

        DtlPageData.Append("<td colspan='2' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #003466; font-weight: bold;'> Timesheet Entry for the Day</td>");
        DtlPageData.Append("</tr>");

        DtlPageData.Append("<tr>");
        DtlPageData.Append("<td align='left' width='58%' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #003466; font-weight: bold;'>Name&nbsp;:&nbsp;");
        DtlPageData.Append(empName);
        DtlPageData.Append("</td>");

        DtlPageData.Append("<td align = 'right' width = '42%' style = 'font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #003466; font-weight: bold;'>Date &nbsp;&nbsp;:&nbsp;");
        DtlPageData.Append(entryDate);
        DtlPageData.Append("</td>");
        DtlPageData.Append("</tr>");
        DtlPageData.Append("<tr><td>&nbsp;</td></tr><tr><td colspan='2'>");
        DtlPageData.Append("<table width='100%' border='0' cellpadding='4' cellspacing='1' bgcolor='#003466'>");

        //Header Row
        DtlPageData.Append("<tr align='center' valign='middle'>");

        //Header Columns
        string strHeaderName = string.Empty;

        // Header cells follow the table's own column order, and only Project_Name,
        // TaskDescription, TaskName, SpentHours and TaskHours produce a cell. The body loop below
        // uses the same filter, so headers and cells line up.
        foreach (DataColumn myDataColumn in myDT.Columns)
        {
            switch (myDataColumn.ColumnName)
            {
                case "Project_Name":
                case "TaskDescription":
                case "TaskName":
                case "SpentHours":
                case "TaskHours":
                    if (myDataColumn.ColumnName == "Project_Name")
                    {
                        strHeaderName = "Project";
                        DtlPageData.Append("<td width='30%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + strHeaderName.ToString() + "</td>");
                    }
                    if (myDataColumn.ColumnName == "TaskDescription")
                    {
                        strHeaderName = "Description";
                        DtlPageData.Append("<td width='25%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + strHeaderName.ToString() + "</td>");
                    }
                    if (myDataColumn.ColumnName == "TaskName")
                    {
                        strHeaderName = "Task Name";
                        DtlPageData.Append("<td width='25%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + strHeaderName.ToString() + "</td>");
                    }
                    if (myDataColumn.ColumnName == "SpentHours")
                    {
                        strHeaderName = "Spent Hours";
                        DtlPageData.Append("<td width='10%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + strHeaderName.ToString() + "</td>");
                    }
                    if (myDataColumn.ColumnName == "TaskHours")
                    {
                        strHeaderName = "Task Hours";
                        DtlPageData.Append("<td width='10%' height='19' align='center' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;color: #FFFFFF; font-weight: bold;'>" + strHeaderName.ToString() + "</td>");
                    }
                    break;

            }
        }
        DtlPageData.Append("  </tr>");


        // Rows alternate colours starting at i = 0. The first, third and later odd-numbered rows
        // get fffffb, the others E5EAF0.
        int i = 0;
        //------ Binds the data into Page ------------
        foreach (DataRow myDataRow in myDT.Rows)
        {
            //Alternate Row Color
            if ((i % 2) == 0)
            {
                DtlPageData.Append("<tr  bgcolor='fffffb'>");

            }
            else
            {
                DtlPageData.Append("<tr  bgcolor='E5EAF0'>");
            }

            foreach (DataColumn myDataColumn in myDT.Columns)
            {
                switch (myDataColumn.ColumnName)
                {
                    case "Project_Name":
                        DtlPageData.Append("<td width='30%' height='19' align='left' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;'>" + myDataRow[myDataColumn.ColumnName].ToString() + "</td>");
                        break;
                    case "TaskDescription":
                    case "TaskName":
                        DtlPageData.Append("<td width='25%' height='19' align='left' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;'>" + myDataRow[myDataColumn.ColumnName].ToString() + "</td>");
                        break;
                    case "SpentHours":
                    case "TaskHours":
                        DtlPageData.Append("<td width='10%' height='19' align='left' style='font-size: 13; font-family: Arial, Helvetica, sans-serif;'>" + myDataRow[myDataColumn.ColumnName].ToString() + "</td>");
                        break;
                }
            }
            DtlPageData.Append(" </tr>");
            i = i + 1;
        }

        DtlPageData.Append("</table>");
        DtlPageData.Append("</td></tr>");
        DtlPageData.Append("</table>");
        DtlPageData.Append("<br/>");
        // The href holds the <<LinkData>> token, which SendMail replaces with the approval URL
        // before sending.
        DtlPageData.Append("<a style='font-size: 12; font-family: Arial, Helvetica, sans-serif;font-weight: bold;' href=<<LinkData>>>Click here for approval</a>");
        return DtlPageData.ToString();

    }

    /// <summary>
    /// To get the leavetypeID of work from home
    /// </summary>
    public void getLeaveTypeDetails()
    {
        DataSet dsLeaveType = new DataSet();
        // Leave types are fetched for the session's user group name. With no table or no rows, the
        // field keeps its current value, which is 0 at the start of a request.
        dsLeaveType = leaveTypeData.SelectLeaveTypeDetails(Convert.ToString(Session["UserGroupName"]));
        if (dsLeaveType.Tables.Count > 0 && dsLeaveType.Tables[0].Rows.Count > 0)
        {
            // The row filter keeps only rows whose LeaveType is exactly WFH. ToTable copies the
            // filtered view, and the first row's LeaveType_Id is used.
            dsLeaveType.Tables[0].DefaultView.RowFilter = "LeaveType='WFH'";//dont change this logic
            DataTable dtLeaveType = dsLeaveType.Tables[0].DefaultView.ToTable();
            if (dtLeaveType.Rows.Count > 0)
            {
                workFromHomeLeaveTypeID = Convert.ToInt32(dtLeaveType.Rows[0]["LeaveType_Id"]);
            }
        }
    }

    /// <summary>
    /// To get the status based on the reporting to and the sanctioning authority allocation
    /// </summary>
    /// <param name="inEmployeeCodeId"></param>
    /// <returns></returns>
    public string GetStatusBasedOnAllocation(string inEmployeeCodeId)
    {

        DataSet dsReportingSanctionAuth = new DataSet();
        DataTable dtReportingSanctionAuth = new DataTable();
        string finalApprovalStatus = string.Empty;



        long reportingTo = 0;
        long sanctioningAuth = 0;

        // The first table of the result is read without a count check. Only its first row is used.
        dsReportingSanctionAuth = objEmployee.GetReportingToSanctionAuthorityByCodeID(inEmployeeCodeId);
        dtReportingSanctionAuth = dsReportingSanctionAuth.Tables[0];


        if (dtReportingSanctionAuth.Rows.Count > 0)
        {
            if (dtReportingSanctionAuth.Rows[0]["Reporting_To"] != DBNull.Value && dtReportingSanctionAuth.Rows[0]["Reporting_To"].ToString() != string.Empty)
            {
                // A null or empty column leaves the id at 0, which counts as not allocated.
                reportingTo = long.Parse(dtReportingSanctionAuth.Rows[0]["Reporting_To"].ToString());
            }

            if (dtReportingSanctionAuth.Rows[0]["Leave_Sanc_Authority"] != DBNull.Value && dtReportingSanctionAuth.Rows[0]["Leave_Sanc_Authority"].ToString() != string.Empty)
            {
                sanctioningAuth = long.Parse(dtReportingSanctionAuth.Rows[0]["Leave_Sanc_Authority"].ToString());
            }

        }

        // Reporting 12 and sanctioning 34 give Pending. Both 12, or either one 0, give Forwarded.
        if (reportingTo != 0 && sanctioningAuth != 0 && reportingTo != sanctioningAuth)
        {
            finalApprovalStatus = "Pending";
        }
        else
        {
            finalApprovalStatus = "Forwarded";
        }

        return finalApprovalStatus;
    }



    #region TimeSheet Entry Without InTime/OutTime Period



    protected void btn_SearchView_Click(object sender, EventArgs e)
    {
    }

    protected void txt_EmployeeId_TextChanged(object sender, EventArgs e)
    {
    }

    protected void btn_AllocateAdd_Click(object sender, EventArgs e)
    {
        // Queues one allocation row in the Session list after checking its fields and rejecting
        // duplicates. Nothing is written to the database here.
        string EMPID = txtEmployeeIDs.Text;

        if (!string.IsNullOrEmpty(EMPID))
        {
            // Only trailing commas are removed, so "E01,E02," becomes "E01,E02" and the whole
            // string is kept as one employee code.
            EMPID = EMPID.TrimEnd(',');
        }

        string timesheetDate = txtShiftDate.Text;
        string ProjectID = ddlProjectName.SelectedItem.Value;

        string projectName = ddlProjectName.SelectedItem.Text;
        string taskName = ddlTaskName.SelectedItem.Text;
        string taskID = ddlTaskName.SelectedItem.Value;
        string projectDescriptionText = txtProjectDescription.Text;
        string allocatedHours = txtaddSpentHours.Text;
        string Spenthours = txtSpentHours.Text;
        // Empty spent hours default to "00:00". All other fields must be filled or chosen before
        // queueing.
        if (Spenthours == "" || Spenthours == null)
        {
            Spenthours = "00:00";
        }
        if (EMPID == "" || EMPID == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Enter the Employee ID');", true);
            return;
        }
        if (timesheetDate == "" || timesheetDate == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Select the TimeSheet Entry Date');", true);
            return;
        }
        if (projectName == "-Select-" || projectName == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Select the Project Name ');", true);
            return;
        }
        if (taskName == "-Select-" || taskName == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Select The Task Name');", true);
            return;
        }
        if (projectDescriptionText == "" || projectDescriptionText == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Enter the Project/ Task Description');", true);
            return;
        }
        if (allocatedHours == "" || allocatedHours == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Enter the Allocated Hours');", true);
            return;
        }
        // A duplicate is the same employee code, date, project id and task id, compared
        // case-insensitively. Rows that differ only in description or hours are still refused.
        var existingItem = GridDataList.FirstOrDefault(data =>
            string.Equals(data.EmployeeCodeID, EMPID, StringComparison.OrdinalIgnoreCase) &&
            string.Equals(data.TimesheetDate, timesheetDate, StringComparison.OrdinalIgnoreCase) &&
            string.Equals(data.ProjectID, ProjectID, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(data.TaskID, taskID, StringComparison.OrdinalIgnoreCase)
        );
        if (existingItem != null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Already in this project added on the same Employee and Date');", true);
            return;
        }
        GridData gridData = new GridData
        {
            EmployeeCodeID = EMPID,
            TimesheetDate = timesheetDate,
            ProjectName = projectName,
            ProjectID = ProjectID,
            TaskID = taskID,
            TaskName = taskName,
            Description = projectDescriptionText,
            AllocatedHours = allocatedHours,
            spentHours = Spenthours
        };


        // Add changes the list object that the getter returned from Session, and BindGrid then
        // shows the updated list.
        GridDataList.Add(gridData);

        BindGrid();

        // Clear out the text boxes.
        txtEmployeeIDs.Text = string.Empty;
        txtShiftDate.Text = string.Empty;
        ddlProjectName.SelectedIndex = 0;
        ddlTaskName.SelectedIndex = 0;
        ddlTaskName.DataSource = null;
        ddlTaskName.DataBind();
        txtProjectDescription.Text = string.Empty;
        txtaddSpentHours.Text = string.Empty;
        txtSpentHours.Text = string.Empty;
    }

    /// <summary>
    /// Returns the Session list, and creates and stores an empty one on first use. Page_Load clears
    /// it on a fresh visit.
    /// </summary>
    private List<GridData> GridDataList
    {
        get
        {
            List<GridData> gridDataList = Session["GridDataList"] as List<GridData>;
            if (gridDataList == null)
            {
                gridDataList = new List<GridData>();
                Session["GridDataList"] = gridDataList;
            }
            return gridDataList;
        }
    }

    /// <summary>
    /// The allocation grid binds directly to the Session list, so every add or remove must be
    /// followed by this call to show the change.
    /// </summary>
    private void BindGrid()
    {
        grv_TimeSheetViewGridAllocate.DataSource = GridDataList;
        grv_TimeSheetViewGridAllocate.DataBind();
    }

    protected void ddlProjectName_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The task list is always cleared first and ends with a -Select- item of value "0". With
        // no project chosen, that item is all it holds.
        ddlTaskName.Items.Clear();
        if (ddlProjectName.SelectedIndex != 0)
        {
            DataSet dsTaskDetails = new DataSet();

            dsTaskDetails = objTimeSheet.GetTaskDetailsUsingProject_Task(Convert.ToInt64(ddlProjectName.SelectedItem.Value), 0);
            if (dsTaskDetails.Tables.Count > 0)
            {
                if (dsTaskDetails.Tables[0].Rows.Count > 0)
                {
                    ddlTaskName.DataSource = dsTaskDetails;
                    ddlTaskName.DataTextField = "TaskName";
                    ddlTaskName.DataValueField = "TaskID";
                    ddlTaskName.DataBind();
                }
                else
                {
                    ddlTaskName.DataSource = null;
                    ddlTaskName.DataBind();
                }

            }
        }
        ddlTaskName.Items.Insert(0, new ListItem("-Select-", "0"));
    }




    //Grid Master 
    protected void grv_TimeSheetViewGrid_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    protected void grv_TimeSheetViewGrid_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }

    /// <summary>
    /// Removes a queued row from the Session list. The employee code, project and task come from
    /// the grid's data keys, and the date comes from the third cell's text. If nothing matches, the
    /// list is unchanged. Deletion is then cancelled so the grid does not try to delete through a
    /// data source.
    /// </summary>
    protected void grv_TimeSheetViewGrid_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        int rowIndex = e.RowIndex;

        // Assigning the value 
        String timesheetDate = "";
        string employeeCodeID = grv_TimeSheetViewGridAllocate.DataKeys[rowIndex].Values["EmployeeCodeID"].ToString();
        string projectID = grv_TimeSheetViewGridAllocate.DataKeys[rowIndex].Values["ProjectID"].ToString();
        string taskID = grv_TimeSheetViewGridAllocate.DataKeys[rowIndex].Values["TaskID"].ToString();

        if (grv_TimeSheetViewGridAllocate.Rows[rowIndex].Cells.Count > 1)
        {
            // The date is read from the rendered cell text. If this text differs from the stored
            // TimesheetDate, no row matches and nothing is removed.
            timesheetDate = grv_TimeSheetViewGridAllocate.Rows[rowIndex].Cells[2].Text;  // Get the value of the 3rd column
        }


        var rowToRemove = GridDataList.FirstOrDefault(data =>
            string.Equals(data.EmployeeCodeID, employeeCodeID, StringComparison.OrdinalIgnoreCase) &&
            string.Equals(data.TimesheetDate, timesheetDate, StringComparison.OrdinalIgnoreCase) &&
            string.Equals(data.ProjectID, projectID, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(data.TaskID, taskID, StringComparison.OrdinalIgnoreCase)
        );

        // If a matching item is found, remove it.
        if (rowToRemove != null)
        {
            GridDataList.Remove(rowToRemove);
            BindGrid();
        }
        // Cancel the deletion operation
        e.Cancel = true;

    }

    /// <summary>
    /// Saves a single allocation entry directly to the database. First it checks the fields, then
    /// the employee's recorded work hours, then that no entry exists for that employee and date.
    /// </summary>
    protected void lblSumbmit_Click(object sender, EventArgs e)
    {


        string strEmpCode = txtEmployeeIDs.Text;
        string strShiftDate = txtShiftDate.Text;
        string ProjectID, TaskID, ProjectDescription, AllocatedHours, SpentHours;

        ProjectID = ddlProjectName.SelectedValue;
        TaskID = ddlTaskName.SelectedValue;
        ProjectDescription = txtProjectDescription.Text;
        AllocatedHours = txtaddSpentHours.Text;
        SpentHours = txtSpentHours.Text;
        string script = string.Empty;
        if (SpentHours == "" || SpentHours == null)
        {
            SpentHours = "00:00";
        }
        if (strEmpCode == "" || strEmpCode == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Enter the Employee ID');", true);
            return;

        }
        if (strShiftDate == "" || strShiftDate == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Select the TimeSheet Entry Date');", true);
            return;

        }

        if (ProjectID == "-Select-" || ProjectID == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Select the Project Name ');", true);
            return;

        }
        // Task "0" is also rejected, since ddlProjectName_SelectedIndexChanged inserts -Select-
        // with value "0".
        if (TaskID == "-Select-" || TaskID == "0" || TaskID == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Select The Task Name');", true);
            return;

        }
        if (ProjectDescription == "" || ProjectDescription == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Enter the Project/ Task Description');", true);
            return;

        }
        if (AllocatedHours == "" || AllocatedHours == null)
        {
            ScriptManager.RegisterStartupScript(Page, this.GetType(), "Alert", "alert('Enter the Allocated Hours');", true);
            return;

        }
        DataSet dsTaskSheetEntry = new DataSet();
        DataSet dsWorkHours = new DataSet();
        // Id 0 asks for all entries of this employee code on this date. Any existing row makes the
        // save fail further down.
        dsTaskSheetEntry = objTimeSheetEntry.GridSelectTaskSheetEntry(strEmpCode, Convert.ToDateTime(strShiftDate), 0);
        int RowCount = dsTaskSheetEntry.Tables["Table"].Rows.Count;
        String Hrs = string.Empty;
        DateTime dtp = Convert.ToDateTime(strShiftDate);
        // The date is re-formatted as yyyy-MM-dd after parsing with the current culture. The
        // work-hours lookup and the insert both use this form.
        strShiftDate = dtp.ToString("yyyy-MM-dd");
        dsWorkHours = objTimeSheetEntry.EmployeeWorkHoursValidation(strEmpCode, strShiftDate);
        int Hrsval = 0;
        if (dsWorkHours.Tables["Table"].Rows.Count > 0)
        {
            Hrs = dsWorkHours.Tables["Table"].Rows[0]["HrsWork"].ToString();
            // An empty HrsWork or "00:00" skips the comparison and leaves Hrsval at 0, so the save
            // ends with the not-successful alert.
            if (Hrs != null && Hrs != "" && Hrs != "00:00")
            {
                // Both values parse as hours and minutes. Spent 09:00 against HrsWork 08:00 is
                // larger, so the save is refused, while 07:30 passes and sets Hrsval to 1.
                TimeSpan userenter = TimeSpan.Parse(SpentHours);
                TimeSpan Otime = TimeSpan.Parse(Hrs);
                if (userenter > Otime)
                {
                    script = "<script type='text/javascript'>alert('Check Employee Actual Work Hours');</script>";
                    ClientScript.RegisterStartupScript(this.GetType(), "DelAlert2", script);
                    return;
                }

                else
                {
                    Hrsval = 1;

                }
            }
        }
        else
        {
            script = "<script type='text/javascript'>alert('Check the Employee Actual Work Hours/ Shift Not Allocated');</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "DelAlert2", script);
            return;

        }
        string status = string.Empty;
        // Zero spent hours saves the entry as Pending. Any other value saves it as Approved, since
        // the hours were already checked against the work hours.
        if (SpentHours == "00:00" || SpentHours == null || SpentHours == string.Empty)
        {
            status = "Pending";
        }
        else
        {
            status = "Approved";
        }


        if (Hrsval == 1)
        {
            if (RowCount == 0)
            {
                // The "I" flag inserts a new row with record id 0. The reformatted date fills
                // every date slot, and "00:00" goes in the slot after spent hours.
                objTimeSheetEntry.InsertUpdateTaskSheetEntry(0, Convert.ToInt32(TaskID), Convert.ToInt32(ProjectID), 0, strShiftDate, strEmpCode, AllocatedHours, ProjectDescription, SpentHours, "00:00", strShiftDate, 1, strShiftDate, 0, "", "", 0, strShiftDate, "", 0, strShiftDate, "", status, 0, "I");
                txtEmployeeIDs.Text = string.Empty;
                txtShiftDate.Text = string.Empty;
                ddlProjectName.SelectedIndex = 0;
                ddlTaskName.SelectedIndex = 0;
                ddlTaskName.DataSource = null;
                ddlTaskName.DataBind();
                txtProjectDescription.Text = string.Empty;
                txtaddSpentHours.Text = string.Empty;
                txtSpentHours.Text = string.Empty;

                // The update panel is refreshed and grv_LateIn rebinds, so the new entry appears
                // in the report grid.
                UpdatePanel2.Update();

                grv_LateIn.DataBind();
                strScript = "";

                strScript += "<script language='javascript'>";
                strScript += "alert('TimeSheet Entry Save Sucuessfull')";
                strScript += "</script>";

                Page.RegisterStartupScript("DelAlert1", strScript);



            }
            else
            {
                script = "<script type='text/javascript'>alert('Employee TimeSheet Already Saved on same Date');</script>";
                ClientScript.RegisterStartupScript(this.GetType(), "DelAlert2", script);
                return;
            }
        }
        else
        {
            strScript = "";

            strScript += "<script language='javascript'>";
            strScript += "alert('TimeSheet Entry Save Not Sucuessfull')";
            strScript += "</script>";

            Page.RegisterStartupScript("DelAlert1", strScript);
        }


    }

    #endregion

    protected void btn_Search_Click(object sender, EventArgs e)
    {
    }

    #region TimeSheet Without InTime/OutTime Grid

    protected void grv_LateIn_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
    }
    protected void GridView1_HtmlRowCreated(object sender, ASPxGridViewTableRowEventArgs e)
    {
    }



    protected void btnDelete_Click(object sender, EventArgs e)
    {

        LinkButton btndel = sender as LinkButton;
        // The button's CommandName holds the entry id. An id of 0 shows the localised deletion
        // alert instead of deleting.
        int intPosition = Convert.ToInt32(btndel.CommandName);

        if (intPosition != 0)

        {


            // The "D" flag deletes the entry for this id. The other arguments are filled with
            // zeros, empty strings or "00:00".
            objTimeSheetEntry.InsertUpdateTaskSheetEntry(intPosition, 0, 0, 0, "", "", "", "", "", "00:00", "", 1, "", 0, "", "", 0, "", "", 0, "", "", "", 1, "D");
            UpdatePanel2.Update();

            grv_LateIn.DataBind();
            strScript = "";

            strScript += "<script language='javascript'>";
            strScript += "alert('TimeSheet Entry deleted Sucuessfull')";
            strScript += "</script>";


            Page.RegisterStartupScript("DelAlert1", strScript);


        }
        else
        {
            strScript = "";
            strScript += "<script language='javascript'>";
            // The message text comes from the DeletionRecordAlert resource, read with the culture
            // captured in Page_Load.
            strScript += "alert('" + rm.GetString("DeletionRecordAlert", ci) + "')";
            strScript += "</script>";
            Page.RegisterStartupScript("DelAlert1", strScript);
        }

    }

    protected void EditLinkButton_Click(object sender, EventArgs e)
    {
        
        LinkButton btnedit = sender as LinkButton;
        // The entry id comes from CommandName and is kept in Session as gintTimeSheet. The lookup
        // runs by that id with an empty employee code and a fixed date.
        int intPosition = Convert.ToInt32(btnedit.CommandName);
        Session["gintTimeSheet"] = intPosition;
        DataSet dsTaskSheetEntry = new DataSet();
        dsTaskSheetEntry = objTimeSheetEntry.GridSelectTaskSheetEntry("", Convert.ToDateTime("1990-01-01 00:00:00"), intPosition);
        if (dsTaskSheetEntry.Tables["Table"].Rows.Count > 0)
        {
            txtEmployeeIDs.Text = dsTaskSheetEntry.Tables["Table"].Rows[0]["EmployeeID"].ToString();
            txtShiftDate.Text = dsTaskSheetEntry.Tables["Table"].Rows[0]["ShiftDate"].ToString();
            ddlProjectName.SelectedValue = dsTaskSheetEntry.Tables["Table"].Rows[0]["ProjectID"].ToString();
            DataSet dsTaskDetails = new DataSet();
            // The task list is rebuilt for the entry's project before the stored task is selected,
            // so that the task value exists in the list.
            dsTaskDetails = objTimeSheet.GetTaskDetailsUsingProject_Task(Convert.ToInt64(ddlProjectName.SelectedItem.Value), 0);
            if (dsTaskDetails.Tables.Count > 0 && dsTaskDetails.Tables[0].Rows.Count > 0)
            {
                ddlTaskName.DataSource = null;
                ddlTaskName.DataBind();
                ddlTaskName.Items.Clear();
                ddlTaskName.DataSource = dsTaskDetails;
                ddlTaskName.DataTextField = "TaskName";
                ddlTaskName.DataValueField = "TaskID";
                ddlTaskName.DataBind();
            }
            ddlTaskName.SelectedValue = dsTaskSheetEntry.Tables["Table"].Rows[0]["TaskID"].ToString();
            txtProjectDescription.Text = dsTaskSheetEntry.Tables["Table"].Rows[0]["TaskDiscription"].ToString();
            txtaddSpentHours.Text = dsTaskSheetEntry.Tables["Table"].Rows[0]["AllocateHours"].ToString();
            txtSpentHours.Text = dsTaskSheetEntry.Tables["Table"].Rows[0]["SpentHours"].ToString();
        }
    }

    protected void grv_LateIn_RowUpdated(object sender, DevExpress.Web.Data.ASPxDataUpdatedEventArgs e)
    {
    }


    protected void ObjectDataSource1_Updating(object sender, ObjectDataSourceMethodEventArgs e)
    {
    }
    #endregion

    protected void TextBox1_TextChanged(object sender, EventArgs e)
    {

        TextBox txt = (TextBox)sender;
        // The entry id is read from the textbox's data-project-id attribute and used to find that
        // entry's employee and shift date.
        string unique = txt.Attributes["data-project-id"];
        string val = txt.Text;
        DataSet dsTaskSheetEntry = new DataSet();
        DataSet dsWorkHours = new DataSet();
        string Hrs = string.Empty;
        dsTaskSheetEntry = objTimeSheetEntry.GridSelectTaskSheetEntry("0", Convert.ToDateTime("1990-01-01"), Convert.ToInt32(unique));
        if (dsTaskSheetEntry.Tables["Table"].Rows.Count > 0)
        {
            string empcode = dsTaskSheetEntry.Tables["Table"].Rows[0]["EmployeeID"].ToString();
            string shiftdate = dsTaskSheetEntry.Tables["Table"].Rows[0]["ShiftDate"].ToString();
            DateTime dtp = Convert.ToDateTime(shiftdate);
            shiftdate = dtp.ToString("yyyy-MM-dd");

            dsWorkHours = objTimeSheetEntry.EmployeeWorkHoursValidation(empcode, shiftdate);
            if (dsWorkHours.Tables["Table"].Rows.Count > 0)
            {
                Hrs = dsWorkHours.Tables["Table"].Rows[0]["HrsWork"].ToString();
                if (Hrs != null && Hrs != "" && Hrs != "00:00")
                {
                    // A spent value larger than the employee's recorded HrsWork is replaced with
                    // HrsWork and triggers an alert. Values at or below it set the
                    // validationGridHours session flag to YES.
                    TimeSpan userenter = TimeSpan.Parse(val);
                    TimeSpan Otime = TimeSpan.Parse(Hrs);
                    if (userenter > Otime)
                    {
                        txt.Text = Hrs;
                        string script = "<script type='text/javascript'>alert('Check Employee Actual Work Hours');</script>";
                        ClientScript.RegisterStartupScript(this.GetType(), "DelAlert2", script);
                        return;
                    }

                    else
                    {
                        Session["validationGridHours"] = "YES";
                    }
                }
            }
        }
    }



    protected void btnExport_Click(object sender, EventArgs e)
    {
        LinkButton lbkbtn = (LinkButton)sender;
        ASPxGridViewExporter1.Landscape = true;
        ASPxGridViewExporter1.LeftMargin = 10;
        ASPxGridViewExporter1.RightMargin = 10;
        ASPxGridViewExporter1.ExportedRowType = GridViewExportedRowType.All;
        ASPxGridViewExporter1.MaxColumnWidth = 400;
        ASPxGridViewExporter1.GridViewID = "grv_LateIn";
        // The file name holds the current date in short format, with slashes turned into dashes
        // and spaces removed, so it has no path separators.
        string filename = string.Format("Late Entry Report -{0:d}", System.DateTime.Now).Replace("/", "-").Replace(" ", "");
        ASPxGridViewExporter1.FileName = filename;
        ASPxGridViewExporter1.PaperKind = PaperKind.A3;
        ASPxGridViewExporter1.PageHeader.Center = "Late Entry report From - " + Convert.ToString(System.DateTime.Now) + " To - " + Convert.ToString(System.DateTime.Now);

        // Only the command names excel and pdf write output. Any other name configures the
        // exporter but sends nothing.
        switch (lbkbtn.CommandName)
        {
            case "excel":
                ASPxGridViewExporter1.WriteXlsxToResponse();
                break;
            case "pdf":
                ASPxGridViewExporter1.WritePdfToResponse();
                break;
        }

    }

    /// <summary>
    /// One queued allocation row kept in the Session list. EmployeeCodeID, TimesheetDate, ProjectID
    /// and TaskID together form the key used to detect duplicates and to remove rows.
    /// </summary>
    public class GridData
    {
        public string EmployeeCodeID { get; set; }
        public string TimesheetDate { get; set; }
        public string ProjectName { get; set; }
        public string ProjectID { get; set; }
        public string TaskID { get; set; }
        public string TaskName { get; set; }
        public string Description { get; set; }
        public string AllocatedHours { get; set; }
        public string spentHours { get; set; }
    }

}
