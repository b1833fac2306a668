// Stands in for the ACE OLE DB provider (Microsoft.Ace.OLEDB.12.0) that the Excel uploads read
// their workbook through; that provider exists only on Windows. It reads the sheet named in
// "SELECT * FROM [Sheet1$]" of the workbook named by the connection string's Data Source with
// ExcelDataReader, the first row giving the column names (blank ones become F1, F2, ... as the
// provider names them), and skips rows that are wholly blank.
// Plugged in by the using line of each page that uploads a workbook: `using System.Data.OleDb;`
// becomes `using AceOleDb;`; the page's OleDbConnectionStringBuilder, OleDbConnection,
// OleDbCommand and OleDbDataAdapter lines stay as they are and resolve to the classes below.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace AceOleDb
{
    /// <summary>Builds the connection string: provider, workbook path and extended properties.</summary>
    public class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OleDbConnectionStringBuilder() { }

        public OleDbConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string Provider
        {
            get { return ContainsKey("Provider") ? Convert.ToString(this["Provider"]) : ""; }
            set { this["Provider"] = value; }
        }

        public string DataSource
        {
            get { return ContainsKey("Data Source") ? Convert.ToString(this["Data Source"]) : ""; }
            set { this["Data Source"] = value; }
        }
    }

    /// <summary>Names the workbook to read.</summary>
    public class OleDbConnection : IDisposable
    {
        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        /// <summary>Path of the workbook.</summary>
        public string DataSource
        {
            get { return new OleDbConnectionStringBuilder(ConnectionString).DataSource; }
        }

        public void Open() { }

        public void Close() { }

        public void Dispose() { }
    }

    /// <summary>Names the sheet to read: SELECT * FROM [SheetName$].</summary>
    public class OleDbCommand
    {
        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }
    }

    /// <summary>Fills a table with the rows of the command's sheet.</summary>
    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbCommand SelectCommand { get; set; }

        /// <summary>Adds the sheet as table "Table" to the data set and returns its row count.</summary>
        public int Fill(DataSet dataSet)
        {
            DataTable table = new DataTable("Table");
            int count = Fill(table);
            dataSet.Tables.Add(table);
            return count;
        }

        public int Fill(DataTable table)
        {
            Match match = Regex.Match(SelectCommand.CommandText, @"\[(.+?)\$?\]");
            string sheet = match.Success ? match.Groups[1].Value.TrimEnd('$') : "Sheet1";
            string path = SelectCommand.Connection.DataSource;
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    if (!string.Equals(reader.Name, sheet, StringComparison.OrdinalIgnoreCase))
                        continue;
                    bool header = true;
                    while (reader.Read())
                    {
                        if (header)
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                string name = Convert.ToString(reader.GetValue(i));
                                if (string.IsNullOrWhiteSpace(name) || table.Columns.Contains(name))
                                    name = "F" + (i + 1);
                                table.Columns.Add(name, typeof(object));
                            }
                            header = false;
                            continue;
                        }
                        object[] values = new object[table.Columns.Count];
                        bool blank = true;
                        for (int i = 0; i < values.Length; i++)
                        {
                            object value = i < reader.FieldCount ? reader.GetValue(i) : null;
                            if (value is string && ((string)value).Length == 0) value = null;
                            if (value != null) blank = false;
                            values[i] = value ?? DBNull.Value;
                        }
                        if (!blank)
                            table.Rows.Add(values);
                    }
                    return table.Rows.Count;
                } while (reader.NextResult());
            }
            throw new InvalidOperationException("The workbook has no sheet named '" + sheet + "'.");
        }
    }
}
