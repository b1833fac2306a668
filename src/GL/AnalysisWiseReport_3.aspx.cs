/*
 * Builds an analysis-wise report preview for report type 3. The embedded AnalysisWiseReports
 * control raises btnClick, which OnInit routes to btnPreview_Click. That handler validates the
 * criteria, has the control load a two-table DataSet and header texts, joins the two tables row by
 * row with MergeTables and AddTable, and adds a masked account code per row. It then loads a
 * Crystal report with that data and its parameters and stores it in Session under a new GUID
 * passed to a startup script.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using iSherp_Core.GL;
using iSherp_Core;
using CrystalDecisions.CrystalReports.Engine;


namespace alroRex.GL
{
    public class AnalysisWiseReport_3 : System.Web.UI.Page
    {
        /// <summary>
        /// Filled from the control's ds_AnalysisWise on preview; the handler reads Tables[0] and
        /// Tables[1], whose rows are paired by position.
        /// </summary>
        private DataSet ds = new DataSet();
        private DataSet ds_Balances = new DataSet();
        /// <summary>
        /// Chart-of-accounts business object, queried once per merged row for that account's level
        /// (CA_LVL).
        /// </summary>
        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Join of ds.Tables[0] and ds.Tables[1] plus the MAS_ACC_CODE column; it becomes the
        /// report's data source.
        /// </summary>
        private DataTable DataMerged = new DataTable();
        /// <summary>
        /// Created with each page instance; once set up it is stored in Session, so it outlives
        /// this request.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        /// <summary>
        /// Read from UXUtilities when the page object is built, so once per request.
        /// </summary>
        private string siteCode = UXUtilities.SiteCode;
        private string User = UXUtilities.User;
        private String version = UXUtilities.RptYearEndFooter;
        private String sHeader1;
        private String sHeader2;
        private String sHeader3;
        /// <summary>
        /// Parsed from the control's string value and passed as the Currency report parameter.
        /// </summary>
        private int iCurrency;

        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected alroRex.UserControls.ReportControl.AnalysisWiseReports AnalysisWiseReports;

        protected override void OnInit(EventArgs e)
        {
            // Attached in OnInit so the handler is in place before postback events are raised;
            // without it the control's button would run nothing on this page.
            AnalysisWiseReports.btnClick += new EventHandler(btnPreview_Click);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, postbacks included, so the value 3 is in place before the
            // preview handler runs.
            iSherp_Core.Utilities.ReportTypeAnalysisWise = 3;

            // Both start hidden; the preview handler shows them again only on a failure or an
            // empty result.
            lblMessage.Visible = false;
            imgerror.Visible = false;

            HtmlGenericControl spn = (HtmlGenericControl)Master.FindControl("contenttitle");
            spn.InnerText = "Analysis Wise Report";

            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("contentcolumn");
            div.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 38);
            UXUtilities.ShowGroups(Master, 0);
        }
        /// <summary>
        /// Any exception in the steps below, including parse and lookup errors, ends in the catch
        /// block, which shows its message instead of a report.
        /// </summary>
        protected void btnPreview_Click(object sender, EventArgs e)
        {
            lblMessage.Visible = false;
            imgerror.Visible = false;

            try
            {
                // On failed validation the control's own error text is shown and no data is
                // loaded.
                if (!AnalysisWiseReports.IsValidate)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = AnalysisWiseReports.errormsg;
                    imgerror.Visible = true;
                    return;
                }

                AnalysisWiseReports.getData();

                ds = AnalysisWiseReports.ds_AnalysisWise;
                sHeader1 = AnalysisWiseReports.header1;
                sHeader2 = AnalysisWiseReports.header2;
                sHeader3 = AnalysisWiseReports.header3;
                // int.Parse throws on a null or non-numeric value, which the catch block turns
                // into a message.
                iCurrency = int.Parse(AnalysisWiseReports.iCurrency);

                //validate if dataset is not empty
                if (ds.Tables[0].Rows.Count > 0)
                {
                    #region Data Table Merge

                    // ds must hold at least two tables; AddTable builds a new table, so adding a
                    // column below leaves ds.Tables[0] unchanged.
                    DataMerged = MergeTables(ds.Tables[0], ds.Tables[1]);
                    DataMerged.Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));

                    foreach (DataRow row in DataMerged.Rows)
                    {
                        string sID = row["CA_ACC_CODE"].ToString();
                        DataSet ds_Ledger = (DataSet)_bl.GetDataByCode(sID).GetMaster();
                        // If the chart of accounts returns no row for this code, Rows[0] throws
                        // and the whole preview falls into the catch block.
                        string icount = ds_Ledger.Tables[0].Rows[0]["CA_LVL"].ToString();
                        // The "as" cast gives null when the LevelWidth session entry is missing or
                        // is not an int array.
                        string masked = Utilities.GenerateMask(sID, int.Parse(icount), Session["LevelWidth"] as int[]);

                        row["MAS_ACC_CODE"] = masked;
                        // SetModified only works on an Unchanged row, so AcceptChanges first
                        // commits the value just written, and every other row, to make that call
                        // valid.
                        DataMerged.AcceptChanges();
                        row.SetModified();
                    }
                    #endregion

                    string file;
                    // Same layout file for every analysis-wise report page; the merged table's
                    // column names must match its fields.
                    file = Server.MapPath("~/Reports/MainReports/AnalysisWiseReport.rpt");
                    rd.Load(file);
                    rd.SetDataSource(DataMerged);

                    // The footer holds the version, the date as day/month/year, the time, then
                    // "User:" and the user name.
                    string footer = version + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + User;
                    rd.SetParameterValue("SubHeader1", sHeader1);
                    rd.SetParameterValue("SiteCode", siteCode);
                    rd.SetParameterValue("SubHeader2", sHeader2);
                    rd.SetParameterValue("SubHeader3", sHeader3);
                    rd.SetParameterValue("Footer", footer);
                    rd.SetParameterValue("Currency", iCurrency);

                    // A fresh GUID per preview gives each prepared report its own Session slot, so
                    // repeated previews do not overwrite one another.
                    string sID1 = Guid.NewGuid().ToString();

                    Session[sID1] = rd;

                    // The key is handed to the client-side showAlert function when the page loads.
                    this.Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + sID1 + "');", true);
                }
                else
                {
                    // Reached when Tables[0] has no rows; no report is built.
                    iSherp_Core.Utilities.SetMessage(lblMessage, "No record found on selected criteria.", iSherp_Core.MessageType.Question);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged first, then its message is shown.
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Question);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Folds AddTable over the extra tables from left to right; with none given it returns
        /// baseTable itself, not a copy.
        /// </summary>
        public static DataTable MergeTables(DataTable baseTable, params DataTable[] additionalTables)
        {
            DataTable mergedTable = baseTable;

            foreach (DataTable additionalTable in additionalTables)
            {
                mergedTable = AddTable(mergedTable, additionalTable);
            }

            return mergedTable;
        }

        /// <summary>
        /// Joins two tables side by side by row position. Clone copies baseTable's columns but not
        /// its rows, and a column name already present makes Columns.Add throw a
        /// DuplicateNameException.
        /// </summary>
        public static DataTable AddTable(DataTable baseTable, DataTable additionalTable)
        {
            DataTable mergedTable = baseTable.Clone();

            foreach (DataColumn column in additionalTable.Columns)
            {
                var columnName = column.ColumnName;

                mergedTable.Columns.Add(columnName, column.DataType);
            }

            var baseRows = baseTable.AsEnumerable();
            var additionalRows = additionalTable.AsEnumerable();

            // Zip pairs row i with row i and stops at the shorter table, so extra rows are
            // dropped; for example, 3 base rows with 2 columns and 2 extra rows with 1 column give
            // 2 rows of 3 values.
            var mergedRows =
                 baseRows.Zip(additionalRows,
                     (r1, r2) => r1.ItemArray.Concat(r2.ItemArray).ToArray());

            foreach (var rowValues in mergedRows)
            {
                // Each value array is base values then additional values, in the same order as the
                // columns built above.
                mergedTable.Rows.Add(rowValues);
            }

            return mergedTable;
        }
    }
}
