// Stands in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine.ReportDocument),
// written from the calls in this program: a report keeps the name of the report file it was loaded
// from, the data and the parameter values it was given, and renders them as a plain page (report
// name, parameters, each table with its rows) for the report viewer and for ExportToHttpResponse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Web;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>A report: its name, data and parameter values.</summary>
    [Serializable]
    public class ReportDocument : IDisposable
    {
        private readonly List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();
        private DataSet _data = new DataSet();

        public ReportDocument()
        {
            PrintOptions = new PrintOptions();
            ExportOptions = new ExportOptions();
            Subreports = new SubreportsCollection();
        }

        /// <summary>Name of the report (the report file's name without its folder and extension).</summary>
        public string Name { get; set; } = "";

        /// <summary>Full path of the report file given to Load.</summary>
        public string FileName { get; private set; } = "";

        public PrintOptions PrintOptions { get; private set; }

        public ExportOptions ExportOptions { get; private set; }

        public SubreportsCollection Subreports { get; private set; }

        /// <summary>Parameter values in the order they were first set.</summary>
        public IList<KeyValuePair<string, object>> ParameterValues { get { return _parameters; } }

        /// <summary>Data given to the report.</summary>
        public DataSet DataSource { get { return _data; } }

        /// <summary>Takes the report's name from the report file's path; the file itself is not read.</summary>
        public void Load(string filename)
        {
            FileName = filename ?? "";
            Name = Path.GetFileNameWithoutExtension(FileName.Replace('\\', '/'));
            _parameters.Clear();
            _data = new DataSet();
        }

        public void SetDataSource(DataSet dataSet)
        {
            _data = dataSet == null ? new DataSet() : dataSet.Copy();
        }

        public void SetDataSource(DataTable dataTable)
        {
            _data = new DataSet();
            if (dataTable != null)
                _data.Tables.Add(dataTable.Copy());
        }

        /// <summary>A list of objects: one row per object, one column per public property.</summary>
        public void SetDataSource(IEnumerable enumerable)
        {
            DataTable table = new DataTable("Table");
            PropertyDescriptorCollection properties = null;
            foreach (object item in enumerable ?? new object[0])
            {
                if (properties == null)
                {
                    properties = TypeDescriptor.GetProperties(item);
                    foreach (PropertyDescriptor p in properties)
                        table.Columns.Add(p.Name, typeof(object));
                }
                DataRow row = table.NewRow();
                foreach (PropertyDescriptor p in properties)
                    row[p.Name] = p.GetValue(item) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            _data = new DataSet();
            _data.Tables.Add(table);
        }

        public void SetParameterValue(string name, object val)
        {
            for (int i = 0; i < _parameters.Count; i++)
            {
                if (string.Equals(_parameters[i].Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    _parameters[i] = new KeyValuePair<string, object>(_parameters[i].Key, val);
                    return;
                }
            }
            _parameters.Add(new KeyValuePair<string, object>(name, val));
        }

        /// <summary>Sets a parameter of the named subreport.</summary>
        public void SetParameterValue(string name, object val, string subreport)
        {
            SetParameterValue(subreport + "." + name, val);
        }

        /// <summary>Writes the report into the response in the given form and ends the response.</summary>
        public void ExportToHttpResponse(ExportFormatType formatType, HttpResponse response, bool asAttachment, string attachmentName)
        {
            string extension;
            string content;
            response.Clear();
            switch (formatType)
            {
                case ExportFormatType.Text:
                    response.ContentType = "text/plain";
                    extension = ".txt";
                    content = RenderText();
                    break;
                case ExportFormatType.Excel:
                case ExportFormatType.ExcelRecord:
                    // A workbook program opens the HTML tables as sheets.
                    response.ContentType = "application/vnd.ms-excel";
                    extension = ".xls";
                    content = RenderHtml();
                    asAttachment = true;
                    break;
                default:
                    response.ContentType = "text/html";
                    extension = ".htm";
                    content = RenderHtml();
                    break;
            }
            string fileName = (string.IsNullOrEmpty(attachmentName) ? Name : attachmentName) + extension;
            response.AddHeader("Content-Disposition", (asAttachment ? "attachment" : "inline") + "; filename=\"" + fileName + "\"");
            response.ContentEncoding = Encoding.UTF8;
            response.Write(content);
            // Nothing the page writes afterwards is sent, even where a caller catches the end of
            // the response and goes on.
            response.Flush();
            response.SuppressContent = true;
            response.End();
        }

        public void ExportToHttpResponse(ExportOptions options, HttpResponse response, bool asAttachment, string attachmentName)
        {
            ExportToHttpResponse(options == null ? ExportFormatType.HTML40 : options.ExportFormatType, response, asAttachment, attachmentName);
        }

        /// <summary>Exports with this report's ExportOptions into the current response.</summary>
        public void Export()
        {
            ExportToHttpResponse(ExportOptions, HttpContext.Current.Response, true, Name);
        }

        /// <summary>The report as a plain HTML page: name, parameters, each table with its rows.</summary>
        public string RenderHtml()
        {
            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\" /><title>").Append(Encode(Name)).Append("</title>");
            html.Append("<style>body{font-family:Arial,sans-serif;font-size:12px}table{border-collapse:collapse;margin-bottom:16px}")
                .Append("th,td{border:1px solid #999;padding:2px 6px;text-align:left}th{background:#eee}</style></head><body>\n");
            html.Append("<h1 class=\"report-name\">").Append(Encode(Name)).Append("</h1>\n");
            if (_parameters.Count > 0)
            {
                html.Append("<table class=\"report-parameters\"><tr><th>Parameter</th><th>Value</th></tr>\n");
                foreach (KeyValuePair<string, object> p in _parameters)
                    html.Append("<tr><td>").Append(Encode(p.Key)).Append("</td><td>").Append(Encode(Format(p.Value))).Append("</td></tr>\n");
                html.Append("</table>\n");
            }
            foreach (DataTable table in _data.Tables)
            {
                html.Append("<h2>").Append(Encode(table.TableName)).Append("</h2>\n<table class=\"report-table\" data-table=\"")
                    .Append(Encode(table.TableName)).Append("\"><tr>");
                foreach (DataColumn column in table.Columns)
                    html.Append("<th>").Append(Encode(column.ColumnName)).Append("</th>");
                html.Append("</tr>\n");
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    html.Append("<tr>");
                    foreach (DataColumn column in table.Columns)
                        html.Append("<td>").Append(Encode(Format(row[column]))).Append("</td>");
                    html.Append("</tr>\n");
                }
                html.Append("</table>\n<p>").Append(table.Rows.Count).Append(" row(s)</p>\n");
            }
            html.Append("</body></html>");
            return html.ToString();
        }

        /// <summary>The report as tab-separated text.</summary>
        private string RenderText()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(Name);
            foreach (KeyValuePair<string, object> p in _parameters)
                text.Append(p.Key).Append('\t').AppendLine(Format(p.Value));
            foreach (DataTable table in _data.Tables)
            {
                text.AppendLine().AppendLine(table.TableName);
                List<string> cells = new List<string>();
                foreach (DataColumn column in table.Columns)
                    cells.Add(column.ColumnName);
                text.AppendLine(string.Join("\t", cells));
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    cells.Clear();
                    foreach (DataColumn column in table.Columns)
                        cells.Add(Format(row[column]));
                    text.AppendLine(string.Join("\t", cells));
                }
            }
            return text.ToString();
        }

        private static string Format(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (value is DateTime) return ((DateTime)value).ToString("dd/MM/yyyy");
            return Convert.ToString(value);
        }

        private static string Encode(string value)
        {
            return HttpUtility.HtmlEncode(value ?? "");
        }

        public void Close()
        {
            _parameters.Clear();
            _data = new DataSet();
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>Page settings a report is printed with.</summary>
    [Serializable]
    public class PrintOptions
    {
        public bool DissociatePageSizeAndPrinterPaperSize { get; set; }

        public bool Landscape { get; private set; }

        public void CopyFrom(PrinterSettings printer, PageSettings page)
        {
            // On a server with no printer the page settings cannot be read (the printer is
            // asked); the report then keeps its own layout.
            try
            {
                Landscape = page != null && page.Landscape;
            }
            catch (InvalidPrinterException)
            {
                Landscape = false;
            }
        }
    }

    /// <summary>Subreports of a report, named as they are first asked for.</summary>
    [Serializable]
    public class SubreportsCollection
    {
        private readonly List<ReportDocument> _items = new List<ReportDocument>();

        public ReportDocument this[int index]
        {
            get
            {
                while (_items.Count <= index)
                    _items.Add(new ReportDocument { Name = "Subreport" + (_items.Count + 1) });
                return _items[index];
            }
        }

        public int Count { get { return _items.Count; } }
    }
}
