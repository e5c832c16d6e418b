<%@ Page Language="C#" AutoEventWireup="true" CodeFile="TA_UI_TimeSheetEntry.aspx.cs" Inherits="Masters_TA_UI_TimeSheetEntry" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Timesheet Entry</title>
    <link href="../lib/bootstrap/css/bootstrap.min.css" rel="stylesheet" />
    <link href="../dist/css/site.css" rel="stylesheet" />
    <script src="../lib/jquery/jquery.min.js"></script>
    <script src="../dist/js/site.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:HiddenField ID="hiddenTime" runat="server" />
<asp:HiddenField ID="hdnShiftDateFormat" runat="server" />
<div class="container-fluid">
    <div class="page-header">
        <asp:SiteMapPath ID="site" runat="server" />
        <h3>Timesheet Entry</h3>
    </div>

    <p><label for="txtShiftDate">Timesheet Entry Date</label>
        <asp:TextBox ID="txtShiftDate" runat="server" MaxLength="11" /></p>

    <h4>Tasks of the day</h4>
    <asp:GridView ID="gvTaskEntry" runat="server" AutoGenerateColumns="false" ShowFooter="true" CssClass="table table-condensed grid"
        OnRowCommand="gvTaskEntry_RowCommand" OnRowDeleting="gvTaskEntry_RowDeleting" OnRowUpdating="gvTaskEntry_RowUpdating"
        OnRowDataBound="gvTaskEntry_RowDataBound" OnRowEditing="gvTaskEntry_RowEditing" OnRowCancelingEdit="gvTaskEntry_RowCancelingEdit">
        <Columns>
            <asp:TemplateField HeaderText="Project">
                <ItemTemplate><asp:Label ID="lblProjectTaskID" runat="server" Text='<%# Eval("ProjectTaskID") %>' style="display:none" /><%# Eval("Project_Name") %></ItemTemplate>
                <EditItemTemplate><asp:Label ID="lblProjectTaskID" runat="server" Text='<%# Eval("ProjectTaskID") %>' style="display:none" /><asp:DropDownList ID="ddlProjectNameEdit" runat="server" /></EditItemTemplate>
                <FooterTemplate><asp:DropDownList ID="ddlProjectNameAdd" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlProjectNameAdd_SelectedIndexChanged" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Task">
                <ItemTemplate><asp:Label ID="lblTaskID" runat="server" Text='<%# Eval("TaskID") %>' style="display:none" /><%# Eval("TaskName") %></ItemTemplate>
                <EditItemTemplate><asp:Label ID="lblTaskID" runat="server" Text='<%# Eval("TaskID") %>' style="display:none" /><asp:DropDownList ID="ddlTaskListEdit" runat="server" /></EditItemTemplate>
                <FooterTemplate><asp:DropDownList ID="ddlTaskListAdd" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTaskListAdd_SelectedIndexChanged" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Task Hours">
                <ItemTemplate><%# Eval("TaskHours") %></ItemTemplate>
                <EditItemTemplate><asp:Label ID="lbldefinedHoursEdit" runat="server" Text='<%# Eval("TaskHours") %>' /></EditItemTemplate>
                <FooterTemplate><asp:Label ID="lbldefinedHoursAdd" runat="server" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Description">
                <ItemTemplate><%# Eval("TaskDescription") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtedit_TaskDesc" runat="server" Text='<%# Eval("TaskDescription") %>' TextMode="MultiLine" MaxLength="500" /></EditItemTemplate>
                <FooterTemplate><asp:TextBox ID="txtadd_TaskDesc" runat="server" TextMode="MultiLine" MaxLength="500" /></FooterTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Spent Hours">
                <ItemTemplate><%# Eval("SpentHours") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtEditSpentHours" runat="server" Text='<%# Eval("SpentHours") %>' MaxLength="5" /></EditItemTemplate>
                <FooterTemplate><asp:TextBox ID="txtaddSpentHours" runat="server" MaxLength="5" /></FooterTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="Status" DataField="Status" ReadOnly="true" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="imgbtnEdit" runat="server" CommandName="Edit" Text="Edit" /><asp:Label ID="lblbackslash" runat="server" Text=" / " /><asp:LinkButton ID="imgbtnDelete" runat="server" CommandName="Delete" Text="Delete" OnClientClick="return confirm('Delete this entry?');" /></ItemTemplate>
                <EditItemTemplate><asp:LinkButton ID="imgbtnUpdate" runat="server" CommandName="Update" Text="Update" /><asp:Label ID="lblbackslash1" runat="server" Text=" / " /><asp:LinkButton ID="imgbtnCancel" runat="server" CommandName="Cancel" Text="Cancel" /></EditItemTemplate>
                <FooterTemplate><asp:LinkButton ID="lbtnAdd" runat="server" CommandName="ADD" Text="Add" /></FooterTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <p>
        <asp:Button ID="btn_add" runat="server" Text="Submit" CssClass="btn btn-primary" OnClick="btn_add_Click" />
        <asp:Button ID="btnReset" runat="server" Text="Reset" CssClass="btn btn-default" OnClick="btnReset_Click" />
    </p>

    <h4>Timesheet entry without in/out time</h4>
    <p>
        <asp:Label runat="server" AssociatedControlID="ddlEmpCatagory" Text="Category" /> <asp:DropDownList ID="ddlEmpCatagory" runat="server" />
        <asp:Label runat="server" AssociatedControlID="ddlEmpType" Text="Type" /> <asp:DropDownList ID="ddlEmpType" runat="server" />
        <asp:Label runat="server" AssociatedControlID="ddlDesignation" Text="Designation" /> <asp:DropDownList ID="ddlDesignation" runat="server" />
    </p>
    <table class="form-table">
        <tr><td>Employee ID</td><td><asp:TextBox ID="txtEmployeeIDs" runat="server" MaxLength="20" /></td>
            <td>Project</td><td><asp:DropDownList ID="ddlProjectName" runat="server" AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="ddlProjectName_SelectedIndexChanged"><asp:ListItem>-Select-</asp:ListItem></asp:DropDownList></td>
            <td>Task</td><td><asp:DropDownList ID="ddlTaskName" runat="server"><asp:ListItem Value="0">-Select-</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>Project / Task Description</td><td colspan="5"><asp:TextBox ID="txtProjectDescription" runat="server" TextMode="MultiLine" MaxLength="500" /></td></tr>
        <tr><td>Allocated Hours</td><td><asp:TextBox ID="txtaddSpentHours" runat="server" MaxLength="5" onmouseover="DynamicDatePickerForTime('', this.id)" /></td>
            <td>Spent Hours</td><td><asp:TextBox ID="txtSpentHours" runat="server" MaxLength="5" onmouseover="DynamicDatePickerForTime('', this.id)" /></td>
            <td colspan="2">
                <asp:Button ID="btn_AllocateAdd" runat="server" Text="Add to list" CssClass="btn btn-default" OnClick="btn_AllocateAdd_Click" />
                <asp:Button ID="lblSumbmit" runat="server" Text="Save" CssClass="btn btn-primary" OnClick="lblSumbmit_Click" /></td></tr>
    </table>
    <asp:GridView ID="grv_TimeSheetViewGridAllocate" runat="server" AutoGenerateColumns="false" CssClass="table table-condensed grid"
        DataKeyNames="EmployeeCodeID,ProjectID,TaskID" OnRowDeleting="grv_TimeSheetViewGrid_RowDeleting">
        <Columns>
            <asp:BoundField HeaderText="Employee ID" DataField="EmployeeCodeID" />
            <asp:BoundField HeaderText="Project" DataField="ProjectName" />
            <asp:BoundField HeaderText="Date" DataField="TimesheetDate" />
            <asp:BoundField HeaderText="Task" DataField="TaskName" />
            <asp:BoundField HeaderText="Description" DataField="Description" />
            <asp:BoundField HeaderText="Allocated Hours" DataField="AllocatedHours" />
            <asp:BoundField HeaderText="Spent Hours" DataField="spentHours" />
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbtnRemove" runat="server" CommandName="Delete" Text="Remove" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>

    <h4>Saved entries</h4>
    <p><asp:LinkButton ID="btnExportExcel" runat="server" CommandName="excel" Text="Export to Excel" OnClick="btnExport_Click" />
        | <asp:LinkButton ID="btnExportPdf" runat="server" CommandName="pdf" Text="Export to PDF" OnClick="btnExport_Click" /></p>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <dx:ASPxGridView ID="grv_LateIn" runat="server" DataSourceID="ObjectDataSource1" AutoGenerateColumns="false" CssClass="table table-condensed grid">
                <Columns>
                    <asp:BoundField HeaderText="Employee ID" DataField="EmployeeID" />
                    <asp:BoundField HeaderText="Date" DataField="ShiftDate" />
                    <asp:BoundField HeaderText="Project" DataField="Project_Name" />
                    <asp:BoundField HeaderText="Task" DataField="TaskName" />
                    <asp:BoundField HeaderText="Description" DataField="TaskDiscription" />
                    <asp:BoundField HeaderText="Allocated Hours" DataField="AllocateHours" />
                    <asp:TemplateField HeaderText="Spent Hours">
                        <ItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("SpentHours") %>' data-project-id='<%# Eval("ProjectTaskDetailID") %>' AutoPostBack="true" OnTextChanged="TextBox1_TextChanged" MaxLength="5" /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField HeaderText="Status" DataField="Status" />
                    <asp:TemplateField>
                        <ItemTemplate><asp:LinkButton ID="lbtnEdit" runat="server" CommandName='<%# Eval("ProjectTaskDetailID") %>' Text="Edit" OnClick="EditLinkButton_Click" />
                            / <asp:LinkButton ID="lbtnDelete" runat="server" CommandName='<%# Eval("ProjectTaskDetailID") %>' Text="Delete" OnClick="btnDelete_Click" OnClientClick="return confirm('Delete this entry?');" /></ItemTemplate>
                    </asp:TemplateField>
                </Columns>
            </dx:ASPxGridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="TimeSheetEntry" SelectMethod="GridSelectTaskSheetEntry">
        <SelectParameters>
            <asp:Parameter Name="employeeId" Type="String" DefaultValue="" ConvertEmptyStringToNull="false" />
            <asp:Parameter Name="shiftDate" Type="DateTime" DefaultValue="1990-01-01" />
            <asp:Parameter Name="projectTaskDetailId" Type="Int32" DefaultValue="0" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <dx:ASPxGridViewExporter ID="ASPxGridViewExporter1" runat="server" />
    <p><a href="../DashBoard.aspx">Dashboard</a></p>
</div>
</form>
</body>
</html>
