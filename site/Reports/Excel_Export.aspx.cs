/*
 * Sends the data set the dashboard left in the session as an Excel download, after BasePage has
 * checked the login. Only the first result set, "Table", becomes the "Report" sheet, and the
 * response ends once the file is written.
 */
using System;
using System.Data;
using System.IO;
using ClosedXML.Excel;

/// <summary>
/// Writes the report data the dashboard left in Session["Export_ExcelData"] as an .xlsx named after the report and its dates.
/// </summary>
public partial class Reports_Excel_Export : Base.BasePage
{
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        DataSet dsExport = (DataSet)Session["Export_ExcelData"];
        // A missing data set only raises an alert; no file is sent.
        if (dsExport == null)
        {
            Message("There is no record");
            return;
        }

        // A missing query value adds nothing: ReportName X with no dates gives X__.xlsx.
        string fileName = Convert.ToString(Request.QueryString["ReportName"]) + "_" + Convert.ToString(Request.QueryString["FrmDate"]) + "_" + Convert.ToString(Request.QueryString["toDate"]) + ".xlsx";
        using (XLWorkbook workbook = new XLWorkbook())
        using (MemoryStream stream = new MemoryStream())
        {
            workbook.Worksheets.Add(dsExport.Tables["Table"], "Report");
            workbook.SaveAs(stream);
            Response.Clear();
            Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
            Response.AddHeader("Content-Disposition", "attachment; filename=\"" + fileName + "\"");
            Response.BinaryWrite(stream.ToArray());
            Response.End();
        }
    }
}
