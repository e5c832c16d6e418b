<%@ Page Language="C#" AutoEventWireup="true" CodeFile="DashBoard.aspx.cs" Inherits="DashBoard" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Dashboard</title>
    <link href="lib/bootstrap/css/bootstrap.min.css" rel="stylesheet" />
    <link href="dist/css/site.css" rel="stylesheet" />
    <script src="lib/jquery/jquery.min.js"></script>
    <script src="lib/bootstrap/js/bootstrap.min.js"></script>
    <script src="dist/js/site.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:HiddenField ID="Hidden1" runat="server" />
<asp:HiddenField ID="hdAttendance" runat="server" />
<asp:HiddenField ID="hdApproval" runat="server" />
<asp:HiddenField ID="hdException" runat="server" />
<iframe id="exportData" runat="server" style="display:none"></iframe>
<div class="container-fluid">
    <div class="page-header">
        <h3><asp:Label ID="lbl_DashHeader" runat="server" />
            <small><asp:Label ID="lblDemo" runat="server" Visible="false" /></small></h3>
        <div class="header-links">
            <asp:LinkButton ID="Label1" runat="server" Text="Chart" OnClick="Label1_Click" />
            | <asp:LinkButton ID="btnGridView" runat="server" Text="Show chart board" OnClick="btnGridView_Click" />
            | <asp:LinkButton ID="btnDashBoard" runat="server" Text="Hide chart board" OnClick="btnDashBoard_Click" />
            | <a href="Masters/TA_UI_TimeSheetEntry.aspx">Timesheet</a>
            | <asp:LinkButton ID="lbtn_logout" runat="server" Text="Logout" OnClick="lbtn_logout_Click" />
        </div>
        <asp:Timer ID="Timer1" runat="server" Interval="300000" OnTick="Timer1_Tick" />
        <asp:Label ID="TimeOfPrice" runat="server" CssClass="refresh-time" />
    </div>
    <table class="dash-layout">
        <tr id="trFilterShowHide" runat="server"><td runat="server">
            <a href="#" onclick="$('#trFiller').toggle(); return false;"><asp:Label ID="lbl_Filter" runat="server" /></a>
        </td></tr>
        <tr id="trFiller" runat="server"><td runat="server" class="dash-filter">
            <asp:Label ID="lblShiftDate" runat="server" AssociatedControlID="txtFrom" />
            <asp:TextBox ID="txtFrom" runat="server" MaxLength="11" />
            <asp:TextBox ID="txtTo" runat="server" style="display:none" />
            <asp:Label ID="lbl_ShiftName" runat="server" AssociatedControlID="ddlShift" />
            <asp:DropDownList ID="ddlShift" runat="server" />
            <asp:LinkButton ID="btnGo" runat="server" CssClass="btn btn-primary btn-sm" OnClick="imgbtnSearch_Click" OnClientClick="return CheckShiftDate('txtFrom');" />
            <div id="OrgFilter" runat="server" class="org-filter">
                <asp:LinkButton ID="lnkbtnshiftNotAllocation" runat="server" OnClick="lnkbtnshiftNotAllocation_Click" />
            </div>
        </td></tr>
        <tr><td>
            <asp:Label ID="lblDataFor" runat="server" /> <asp:Label ID="lbldisplayShiftDate" runat="server" />
            <div class="row">
                <!-- Attendance -->
                <div class="col-md-4">
                    <div class="panel panel-default">
                        <div class="panel-heading"><asp:Label ID="lblAttData" runat="server" />
                            <ul class="nav nav-tabs" id="tablist1">
                                <li class="active"><a id="Att_Dash" runat="server" href="#tab1" data-toggle="tab" onclick="document.getElementById('hdAttendance').value='1';">Board</a></li>
                                <li><a id="Att_Grid" runat="server" href="#tab2" data-toggle="tab" onclick="document.getElementById('hdAttendance').value='2';">Grid</a></li>
                                <li><a id="Att_Chart" runat="server" href="#tab3" data-toggle="tab" onclick="document.getElementById('hdAttendance').value='3';">Chart</a></li>
                            </ul>
                        </div>
                        <div class="tab-content panel-body">
                            <div class="tab-pane active" id="tab1">
                                <div class="tile"><asp:Label ID="lblPresent" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="Present_Click"><asp:Label ID="lblCountPresent" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A1" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="imgPresentExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="MonthlyAttendance" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="imgPresentPDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="MonthlyAttendance" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblAbsent" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="Absent_Click"><asp:Label ID="lblCountAbsent" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A2" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgAbsentExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="Absentees" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgAbsentPDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="Absentees" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblAppLeave" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="Leave_Click"><asp:Label ID="lblCountLeaveTaken" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A3" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgLeaveExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="Leave" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgLeavePDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="Leave" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblAppOnduty" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="OnDutyEntry_Click"><asp:Label ID="lblCountOnduty" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A4" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgOndutyExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="OnDutyEntry" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgOndutyPDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="OnDutyEntry" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblPunctuality" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="Punctuality_Click"><asp:Label ID="lblCountPunctuality" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A5" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgPunctualityExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="Punctuality" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgPunctualityPDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="Punctuality" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblAttSummary" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="AttendanceSummary_Click"><asp:Label ID="lblAttendanceSummary" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A6" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgPermissionExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="AttendanceSummary" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgPermissionPDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="AttendanceSummary" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                            </div>
                            <div class="tab-pane" id="tab2">
                                <asp:GridView ID="dgrdException" runat="server" AutoGenerateColumns="false" CssClass="table table-condensed" OnRowDataBound="dgrdException_RowDataBound" OnRowDeleting="dgrdException_RowDeleting">
                                    <Columns>
                                        <asp:TemplateField>
                                            <HeaderTemplate><asp:Label ID="lblHeaderName" runat="server" /></HeaderTemplate>
                                            <ItemTemplate><asp:ImageButton ID="imgtips" runat="server" OnClientClick="return false;" />
                                                <asp:Label ID="lbltopic" runat="server" Text='<%# Eval("Topic") %>' />
                                                <asp:HiddenField ID="hdfReportname" runat="server" Value='<%# Eval("ReportName") %>' />
                                                <asp:HiddenField ID="hdfCount" runat="server" Value='<%# Eval("Count") %>' /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:TemplateField>
                                            <HeaderTemplate><asp:Label ID="lblHeadCount" runat="server" /></HeaderTemplate>
                                            <ItemTemplate><asp:LinkButton ID="lnkCount" runat="server" CommandName="Delete" Text='<%# Eval("Count") %>' /></ItemTemplate>
                                        </asp:TemplateField>
                                    </Columns>
                                </asp:GridView>
                            </div>
                            <div class="tab-pane" id="tab3">
                                <dxchartsui:WebChartControl ID="devPieChartAdd" runat="server" OnCustomDrawSeriesPoint="devPieChartAdd_CustomDrawSeriesPoint" />
                            </div>
                        </div>
                    </div>
                </div>
                <!-- Approvals -->
                <div class="col-md-4">
                    <div class="panel panel-default">
                        <div class="panel-heading"><asp:Label ID="lblAppData" runat="server" />
                            <ul class="nav nav-tabs" id="tablist2">
                                <li class="active"><a id="App_Dash" runat="server" href="#tab4" data-toggle="tab" onclick="document.getElementById('hdApproval').value='1';">Board</a></li>
                                <li><a id="App_Grid" runat="server" href="#tab5" data-toggle="tab" onclick="document.getElementById('hdApproval').value='2';">Grid</a></li>
                                <li><a id="App_Chart" runat="server" href="#tab6" data-toggle="tab" onclick="document.getElementById('hdApproval').value='3';">Chart</a></li>
                            </ul>
                        </div>
                        <div class="tab-content panel-body">
                            <div class="tab-pane active" id="tab4">
                                <div class="approval"><h5><asp:Label ID="lbl_Leave" runat="server" /></h5>
                                    <asp:Label ID="lbl_Lev_Pending" runat="server" />: <asp:LinkButton ID="btnLeavePending" runat="server" CommandArgument="Pending" OnClick="btnLeaveApproved_Click" Text="0" />
                                    <asp:Label ID="lbl_Lev_Forwarded" runat="server" />: <asp:LinkButton ID="btnLeaveForwarded" runat="server" CommandArgument="Forwarded" OnClick="btnLeaveApproved_Click" Text="0" />
                                    <asp:Label ID="lbl_Lev_Approved" runat="server" />: <asp:LinkButton ID="btnLeaveApproved" runat="server" CommandArgument="Approved" OnClick="btnLeaveApproved_Click" Text="0" /></div>
                                <div class="approval"><h5><asp:Label ID="lbl_Onduty" runat="server" /></h5>
                                    <asp:Label ID="lbl_OD_Pending" runat="server" />: <asp:LinkButton ID="btnOndutyPending" runat="server" CommandArgument="Pending" OnClick="btnOndutyApproved_Click" Text="0" />
                                    <asp:Label ID="lbl_OD_Forwarded" runat="server" />: <asp:LinkButton ID="btnOndutyForwarded" runat="server" CommandArgument="Forwarded" OnClick="btnOndutyApproved_Click" Text="0" />
                                    <asp:Label ID="lbl_OD_Approved" runat="server" />: <asp:LinkButton ID="btnOndutyApproved" runat="server" CommandArgument="Approved" OnClick="btnOndutyApproved_Click" Text="0" /></div>
                                <div class="approval"><h5><asp:Label ID="lbl_Permission" runat="server" /></h5>
                                    <asp:Label ID="lbl_Per_Pending" runat="server" />: <asp:LinkButton ID="btnPermissionPending" runat="server" CommandArgument="Pending" OnClick="btnPermissionApproved_Click" Text="0" />
                                    <asp:Label ID="lbl_Per_Forwarded" runat="server" />: <asp:LinkButton ID="btnPermissionForwarded" runat="server" CommandArgument="Forwarded" OnClick="btnPermissionApproved_Click" Text="0" />
                                    <asp:Label ID="lbl_Per_Approved" runat="server" />: <asp:LinkButton ID="btnPermissionApproved" runat="server" CommandArgument="Approved" OnClick="btnPermissionApproved_Click" Text="0" /></div>
                            </div>
                            <div class="tab-pane" id="tab5">
                                <asp:GridView ID="gvBoardDetails" runat="server" AutoGenerateColumns="false" CssClass="table table-condensed" OnDataBound="OnDataBound" OnRowDataBound="gvBoardDetails_RowDataBound">
                                    <Columns>
                                        <asp:TemplateField>
                                            <HeaderTemplate><asp:Label ID="lblHeaderNameBoard" runat="server" /></HeaderTemplate>
                                            <ItemTemplate><asp:ImageButton ID="imgbtn" runat="server" OnClientClick="return false;" /> <asp:Label ID="lblHeading" runat="server" Text='<%# Eval("Heading") %>' /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:TemplateField>
                                            <HeaderTemplate><asp:Label ID="lblBoardCount3" runat="server" /></HeaderTemplate>
                                            <ItemTemplate><asp:LinkButton ID="lnkPending" runat="server" CommandName='<%# Eval("Heading") %>' CommandArgument="Pending" Text='<%# Eval("Pending") %>' OnClick="btnBoardApproved_Click" /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:BoundField HeaderText="%" DataField="PendingPer" />
                                        <asp:TemplateField>
                                            <HeaderTemplate><asp:Label ID="lblBoardCount2" runat="server" /></HeaderTemplate>
                                            <ItemTemplate><asp:LinkButton ID="lnkForwarded" runat="server" CommandName='<%# Eval("Heading") %>' CommandArgument="Forwarded" Text='<%# Eval("Forwarded") %>' OnClick="btnBoardApproved_Click" /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:BoundField HeaderText="%" DataField="ForwardedPer" />
                                        <asp:TemplateField>
                                            <HeaderTemplate><asp:Label ID="lblBoardCount1" runat="server" /></HeaderTemplate>
                                            <ItemTemplate><asp:LinkButton ID="lnkApproved" runat="server" CommandName='<%# Eval("Heading") %>' CommandArgument="Approved" Text='<%# Eval("Approved") %>' OnClick="btnBoardApproved_Click" /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:BoundField HeaderText="%" DataField="ApprovedPer" />
                                    </Columns>
                                </asp:GridView>
                            </div>
                            <div class="tab-pane" id="tab6">
                                <asp:Label ID="lbl_Leave1" runat="server" /><dxchartsui:WebChartControl ID="devChartLeave" runat="server" OnCustomDrawSeriesPoint="devChartLeave_CustomDrawSeriesPoint" />
                                <asp:Label ID="lbl_Onduty1" runat="server" /><dxchartsui:WebChartControl ID="devChartOnduty" runat="server" OnCustomDrawSeriesPoint="devChartOnduty_CustomDrawSeriesPoint" />
                                <asp:Label ID="lbl_Permission1" runat="server" /><dxchartsui:WebChartControl ID="devChartPermission" runat="server" OnCustomDrawSeriesPoint="devChartPermission_CustomDrawSeriesPoint" />
                            </div>
                        </div>
                    </div>
                    <div id="News" runat="server" class="panel panel-info news">
                        <div class="panel-heading">News <asp:LinkButton ID="btnCloseNews" runat="server" CssClass="close" Text="&times;" OnClick="btnCloseNews_Click" /></div>
                        <div class="panel-body"><asp:Literal ID="litLeftNews" runat="server" /></div>
                    </div>
                </div>
                <!-- Exceptions -->
                <div class="col-md-4">
                    <div class="panel panel-default">
                        <div class="panel-heading"><asp:Label ID="lblExcData" runat="server" />
                            <ul class="nav nav-tabs" id="tablist3">
                                <li class="active"><a id="Exp_Dash" runat="server" href="#tab7" data-toggle="tab" onclick="document.getElementById('hdException').value='1';">Board</a></li>
                                <li><a id="Exp_Grid" runat="server" href="#tab8" data-toggle="tab" onclick="document.getElementById('hdException').value='2';">Grid</a></li>
                                <li><a id="Exp_Chart" runat="server" href="#tab9" data-toggle="tab" onclick="document.getElementById('hdException').value='3';">Chart</a></li>
                            </ul>
                        </div>
                        <div class="tab-content panel-body">
                            <div class="tab-pane active" id="tab7">
                                <div class="tile"><asp:Label ID="lblLateEntry" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="Late_Click"><asp:Label ID="lblCountLateEntry" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A7" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgLateExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="LateEntry" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgLatePDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="LateEntry" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblEarlyExit" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="EarlyExit_Click"><asp:Label ID="lblCountEarlyExit" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A8" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgEarlyExitExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="EarlyExit" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgEarlyExitPDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="EarlyExit" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblLessWorked" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="LessHoursWorked_Click"><asp:Label ID="lblShiftNotAllocated" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A9" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgLessHoursWorkedExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="ShiftNotAllocated" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgLessHoursWorkedPDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="ShiftNotAllocated" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblAppOverTime" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="OverTime_Click"><asp:Label ID="lblCountOverTime" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A10" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgOverTimeExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="OverTime" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgOverTimePDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="OverTime" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblDiscrepancy" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="Discrepancy_Click"><asp:Label ID="lblCountDiscrepancy" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A11" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton ID="ImgDiscrepancyExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="Discrepancy" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton ID="ImgDiscrepancyPDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="Discrepancy" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                                <div class="tile"><asp:Label ID="lblNonProcess" runat="server" />
                                    <asp:LinkButton runat="server" CssClass="tile-count" OnClick="NonProcessRecord_Click"><asp:Label ID="lblCountNoProcessRecord" runat="server" Text="0" /></asp:LinkButton>
                                    <div class="dropdown"><a id="A12" runat="server" href="#" class="dropdown-toggle" data-toggle="dropdown"></a>
                                        <div class="dropdown-menu"><asp:ImageButton runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument="RawData" OnClick="ImgAbsentExcel_Click" /><asp:ImageButton runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument="RawData" OnClick="ImgAbsentPDF_Click" /></div></div></div>
                            </div>
                            <div class="tab-pane" id="tab8">
                                <asp:GridView ID="dgdLeaveDetails" runat="server" AutoGenerateColumns="false" CssClass="table table-condensed" OnRowDataBound="dgdLeaveDetails_RowDataBound" OnRowDeleting="dgdLeaveDetails_RowDeleting">
                                    <Columns>
                                        <asp:TemplateField>
                                            <HeaderTemplate><asp:Label ID="lblHeaderNameBoard" runat="server" /></HeaderTemplate>
                                            <ItemTemplate><asp:ImageButton ID="imgbtn" runat="server" OnClientClick="return false;" />
                                                <asp:Label ID="lbltopic" runat="server" Text='<%# Eval("Topic") %>' />
                                                <asp:HiddenField ID="hdfLeaveReportname" runat="server" Value='<%# Eval("ReportName") %>' />
                                                <asp:HiddenField ID="hdfCount" runat="server" Value='<%# Eval("Count") %>' /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:TemplateField>
                                            <HeaderTemplate><asp:Label ID="lblHeadCount" runat="server" /></HeaderTemplate>
                                            <ItemTemplate><%# Eval("Count") %></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:TemplateField>
                                            <ItemTemplate><asp:LinkButton ID="lnkView" runat="server" CommandName="Delete" Text="View" /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:TemplateField>
                                            <ItemTemplate><asp:ImageButton ID="btnImagExcel" runat="server" ImageUrl="dist/img/excel-icon.jpg" CommandArgument='<%# Eval("ReportName") %>' OnClick="ImgAbsentExcel_Click" /></ItemTemplate>
                                        </asp:TemplateField>
                                        <asp:TemplateField>
                                            <ItemTemplate><asp:ImageButton ID="btnimgPDF" runat="server" ImageUrl="dist/img/pdf-icon.jpg" CommandArgument='<%# Eval("ReportName") %>' OnClick="ImgAbsentPDF_Click" /></ItemTemplate>
                                        </asp:TemplateField>
                                    </Columns>
                                </asp:GridView>
                            </div>
                            <div class="tab-pane" id="tab9">
                                <dxchartsui:WebChartControl ID="devchartException" runat="server" OnCustomDrawSeriesPoint="devchartException_CustomDrawSeriesPoint" />
                            </div>
                        </div>
                    </div>
                    <div class="panel panel-default">
                        <div class="panel-heading">Recent punches</div>
                        <asp:GridView ID="grvRecentPunches" runat="server" AutoGenerateColumns="false" CssClass="table table-condensed" EmptyDataText="No punches">
                            <Columns>
                                <asp:BoundField HeaderText="Code" DataField="EmployeeCode" />
                                <asp:BoundField HeaderText="Name" DataField="EmployeeName" />
                                <asp:BoundField HeaderText="Punch" DataField="PunchTime" />
                            </Columns>
                        </asp:GridView>
                    </div>
                </div>
            </div>
        </td></tr>
        <tr id="trDashboard" runat="server"><td runat="server">
            <!-- The chart board: shown and hidden by the grid/board switch -->
            <div class="row chart-board">
                <div class="col-md-4"><dxchartsui:WebChartControl ID="devPieChartAssign" runat="server" OnCustomDrawSeriesPoint="devPieChartAssign_CustomDrawSeriesPoint" OnObjectSelected="devPieChartAssign_ObjectSelected" /></div>
                <div class="col-md-4"><dxchartsui:WebChartControl ID="devxchartException" runat="server" OnCustomDrawSeriesPoint="devxchartException_CustomDrawSeriesPoint" /></div>
                <div class="col-md-4"><dxchartsui:WebChartControl ID="WebChartControl1" runat="server" OnCustomDrawSeriesPoint="WebChartControl1_CustomDrawSeriesPoint" /></div>
                <div class="col-md-4"><asp:Label ID="lbl_Leave2" runat="server" /><dxchartsui:WebChartControl ID="devWebChartLeave" runat="server" OnCustomDrawSeriesPoint="devWebChartLeave_CustomDrawSeriesPoint" /></div>
                <div class="col-md-4"><asp:Label ID="lbl_Onduty2" runat="server" /><dxchartsui:WebChartControl ID="devWebChartOnduty" runat="server" OnCustomDrawSeriesPoint="devWebChartOnduty_CustomDrawSeriesPoint" /></div>
                <div class="col-md-4"><asp:Label ID="lbl_Permission2" runat="server" /><dxchartsui:WebChartControl ID="devWebChartPermission" runat="server" OnCustomDrawSeriesPoint="devWebChartPermission_CustomDrawSeriesPoint" /></div>
            </div>
        </td></tr>
        <tr id="trLanding" runat="server"><td runat="server">
            <h4>Welcome to Time and Attendance.</h4>
        </td></tr>
    </table>
</div>
</form>
</body>
</html>
