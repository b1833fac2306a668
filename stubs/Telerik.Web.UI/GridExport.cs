// Stands in for the export of Telerik's RadGrid (ExportToExcel, ExportToPdf, ExportToCSV): the
// rows of the grid's shown columns are sent as a download, as the report stand-in's exports are
// (a PDF as the printable HTML page, as the report stand-in sends it).
using System;
using System.Linq;
using System.Text;
using System.Web;

namespace Telerik.Web.UI
{
    public partial class GridTableView
    {
        /// <summary>
        /// Writes the header and the items of the shown columns into the response, as an HTML
        /// table (which a workbook program opens as a sheet) or as comma-separated text, under
        /// the export settings' file name, and ends the response.
        /// </summary>
        private void Export(string extension, string contentType, bool csv)
        {
            GridColumn[] columns = RenderColumns.Where(c => c.Visible && c.Display).ToArray();
            StringBuilder sb = new StringBuilder();
            if (csv)
            {
                sb.AppendLine(string.Join(",", columns.Select(c => Csv(c.HeaderText))));
                foreach (GridDataItem item in Items)
                {
                    sb.AppendLine(string.Join(",", columns.Select(c => Csv(CellText(item, c)))));
                }
            }
            else
            {
                sb.Append("<html><head><meta charset=\"utf-8\" /></head><body><table border=\"1\"><tr>");
                foreach (GridColumn c in columns) sb.Append("<th>").Append(HttpUtility.HtmlEncode(c.HeaderText)).Append("</th>");
                sb.Append("</tr>");
                foreach (GridDataItem item in Items)
                {
                    sb.Append("<tr>");
                    foreach (GridColumn c in columns) sb.Append("<td>").Append(HttpUtility.HtmlEncode(CellText(item, c))).Append("</td>");
                    sb.Append("</tr>");
                }
                sb.Append("</table></body></html>");
            }
            HttpResponse response = HttpContext.Current.Response;
            string fileName = OwnerGrid.ExportSettings.FileName;
            response.Clear();
            response.ContentType = contentType;
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + (string.IsNullOrEmpty(fileName) ? "RadGridExport" : fileName) + extension + "\"");
            response.ContentEncoding = Encoding.UTF8;
            response.Write(sb.ToString());
            response.Flush();
            response.SuppressContent = true;
            response.End();
        }

        private static string CellText(GridDataItem item, GridColumn column)
        {
            string text = HttpUtility.HtmlDecode(item[column.UniqueName].Text ?? "");
            return text == "\u00a0" ? "" : text;
        }

        private static string Csv(string value)
        {
            value = value ?? "";
            return value.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }
}
