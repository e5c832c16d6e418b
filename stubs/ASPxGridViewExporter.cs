// Stand-in for DevExpress.Web.ASPxGridViewExporter (a web control that can't be had): it finds the grid named by
// GridViewID, takes the text of its columns that have a header, and writes the rows to the response as .xlsx
// (ClosedXML) or PDF (PdfSharpCore) with the file name, page header, orientation, paper and margins set.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ClosedXML.Excel;
using PdfSharpCore;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace DevExpress.Web
{
    public enum GridViewExportedRowType { All, Selected }

    public class PageHeaderFooter
    {
        public string Center { get; set; }
    }

    public class ASPxGridViewExporter : Control
    {
        private readonly PageHeaderFooter pageHeader = new PageHeaderFooter();

        public string GridViewID { get; set; }
        public string FileName { get; set; }
        public bool Landscape { get; set; }
        public int LeftMargin { get; set; }
        public int RightMargin { get; set; }
        public int MaxColumnWidth { get; set; }
        public GridViewExportedRowType ExportedRowType { get; set; }
        public PaperKind PaperKind { get; set; }
        public PageHeaderFooter PageHeader { get { return pageHeader; } }

        public void WriteXlsxToResponse()
        {
            using (XLWorkbook workbook = new XLWorkbook())
            using (MemoryStream stream = new MemoryStream())
            {
                workbook.Worksheets.Add(GridTable(), "Export");
                workbook.SaveAs(stream);
                Write(stream.ToArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", ".xlsx");
            }
        }

        public void WritePdfToResponse()
        {
            DataTable table = GridTable();
            PdfDocument document = new PdfDocument();
            XFont font = new XFont("DejaVu Sans", 9);
            XFont bold = new XFont("DejaVu Sans", 9, XFontStyle.Bold);
            PdfPage page = null;
            XGraphics graphics = null;
            double y = 0, width = 0, columnWidth = 0;
            for (int row = -1; row < table.Rows.Count; row++)
            {
                if (page == null || y > page.Height.Point - 40)
                {
                    if (graphics != null) graphics.Dispose();
                    page = document.AddPage();
                    page.Size = PaperKind == PaperKind.A3 ? PageSize.A3 : PaperKind == PaperKind.Letter ? PageSize.Letter : PageSize.A4;
                    page.Orientation = Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                    graphics = XGraphics.FromPdfPage(page);
                    width = page.Width.Point - LeftMargin - RightMargin;
                    columnWidth = table.Columns.Count == 0 ? width : width / table.Columns.Count;
                    if (MaxColumnWidth > 0) columnWidth = Math.Min(columnWidth, MaxColumnWidth);
                    graphics.DrawString(PageHeader.Center ?? "", bold, XBrushes.Black, new XRect(LeftMargin, 20, width, 20), XStringFormats.TopCenter);
                    y = 50;
                    if (row >= 0) DrawRow(graphics, bold, table.Columns, null, y, columnWidth);
                    if (row >= 0) y += 16;
                }
                DrawRow(graphics, row < 0 ? bold : font, table.Columns, row < 0 ? null : table.Rows[row], y, columnWidth);
                y += 16;
            }
            graphics.Dispose();
            using (MemoryStream stream = new MemoryStream())
            {
                document.Save(stream, false);
                Write(stream.ToArray(), "application/pdf", ".pdf");
            }
        }

        private void DrawRow(XGraphics graphics, XFont font, DataColumnCollection columns, DataRow row, double y, double columnWidth)
        {
            for (int c = 0; c < columns.Count; c++)
            {
                XRect cell = new XRect(LeftMargin + c * columnWidth, y, columnWidth, 16);
                graphics.DrawRectangle(XPens.Gray, cell);
                string text = row == null ? columns[c].ColumnName : Convert.ToString(row[c]);
                graphics.DrawString(text, font, XBrushes.Black, new XRect(cell.X + 2, cell.Y + 3, cell.Width - 4, 12), XStringFormats.TopLeft);
            }
        }

        /// <summary>The grid's columns that have a header, and the text of each data row's cells in them.</summary>
        private DataTable GridTable()
        {
            // Every row in grid.Rows is exported whatever ExportedRowType says. DevExpress
            // differs: with Selected, it exports only the selected rows.
            GridView grid = (GridView)(NamingContainer.FindControl(GridViewID) ?? Page.FindControl(GridViewID));
            grid.DataBind();
            DataTable table = new DataTable();
            List<int> exported = new List<int>();
            for (int c = 0; c < grid.Columns.Count; c++)
            {
                if (grid.Columns[c].Visible && !string.IsNullOrEmpty(grid.Columns[c].HeaderText))
                {
                    exported.Add(c);
                    table.Columns.Add(grid.Columns[c].HeaderText);
                }
            }
            foreach (GridViewRow row in grid.Rows)
            {
                DataRow data = table.NewRow();
                for (int i = 0; i < exported.Count; i++)
                    data[i] = CellText(row.Cells[exported[i]]);
                table.Rows.Add(data);
            }
            return table;
        }

        private static string CellText(Control cell)
        {
            TableCell tableCell = cell as TableCell;
            if (tableCell != null && tableCell.Controls.Count == 0)
                return HttpUtility.HtmlDecode(tableCell.Text).Trim();
            StringBuilder text = new StringBuilder();
            foreach (Control child in cell.Controls)
            {
                ITextControl textControl = child as ITextControl;
                text.Append(textControl != null && !(child is LiteralControl) ? textControl.Text : CellText(child));
            }
            return text.ToString().Trim();
        }

        private void Write(byte[] content, string contentType, string extension)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = contentType;
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + FileName + extension + "\"");
            response.BinaryWrite(content);
            response.End();
        }
    }
}
