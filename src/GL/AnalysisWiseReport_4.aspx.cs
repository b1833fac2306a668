/*
 * Builds the type-5 analysis-wise report from the filter user control and keeps it in session as a
 * Crystal Reports document for the browser to reach. Page_Load sets the report type and the master
 * page chrome. OnInit wires the control's button to btnPreview_Click. That handler validates the
 * filters, fetches the data, lays the control's first two tables side by side with MergeTables and
 * AddTable, and adds a masked account code to each row. It then loads the .rpt with header,
 * currency and footer parameters.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using alroRex.UserControls.ReportControl;
using iSherp_Core;
using GLSetup;
using GlobalReport;
using iSherp_Core.GL;

namespace alroRex.GL
{
    public class AnalysisWiseReport_4 : System.Web.UI.Page
    {
        #region Objects
        /// <summary>
        /// Chart-of-accounts business object, called once per merged row to read that account's
        /// level.
        /// </summary>
        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        #endregion
        #region "Arguements"

        System.Data.DataTable DataMerged = new System.Data.DataTable();
        System.Data.DataSet ds = new System.Data.DataSet();
        System.Data.DataSet ds_Balances = new System.Data.DataSet();
        /// <summary>
        /// A new document is created with each page instance. It is loaded and filled only when a
        /// preview finds data, and then stays alive through the session entry below.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        /// <summary>
        /// Site code, user and footer version are read from UXUtilities when the page instance is
        /// built, which happens on every request.
        /// </summary>
        private string siteCode = UXUtilities.SiteCode;
        private string User = UXUtilities.User;
        private string version = UXUtilities.RptYearEndFooter;
        private string sHeader1;
        private string sHeader2;
        private string sHeader3;
        private int iCurrency;

        #endregion
        #region "Controls"
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected alroRex.UserControls.ReportControl.AnalysisWiseReports AnalysisWiseReports;
        #endregion
        #region "Events"
        protected override void OnInit(EventArgs e)
        {
            // Attached during Init so the handler is in place before the control raises btnClick
            // in the postback event stage.
            AnalysisWiseReports.btnClick += new EventHandler(btnPreview_Click);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on every request, postbacks included. Page_Load comes before postback
            // events, so the type is already 4 when the preview handler calls into the control.
            Utilities.ReportTypeAnalysisWise = 4;
            lblMessage.Visible = false;
            imgerror.Visible = false;

            // MenuUpdate
            System.Web.UI.HtmlControls.HtmlGenericControl span = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            span.InnerText = "Analysis Wise Report";

            System.Web.UI.HtmlControls.HtmlGenericControl span1 = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            span1.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 39);
            UXUtilities.ShowGroups(Master, 0);
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Each failure path shows lblMessage and imgerror and produces no report. Failed
        /// validation shows the control's own text, an empty first table shows a fixed text, and
        /// any exception is logged and its message shown.
        /// </summary>
        protected void btnPreview_Click(object sender, EventArgs e)
        {
            lblMessage.Visible = false;
            imgerror.Visible = false;
            try
            {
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
                // A non-numeric currency string throws FormatException here, which is handled by
                // the catch below.
                iCurrency = int.Parse(AnalysisWiseReports.iCurrency);
                // Only the first table's row count is checked. ds.Tables[1] is read next, and a
                // missing second table throws into the catch.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Rows are paired by position, so the merged table has as many rows as the
                    // shorter input table.
                    DataMerged = MergeTables(ds.Tables[0], ds.Tables[1]);
                    // Added after the merge so it is the last column; each row gets its value in
                    // the loop below.
                    DataMerged.Columns.Add(new System.Data.DataColumn("MAS_ACC_CODE", typeof(string)));
                    foreach (System.Data.DataRow row in DataMerged.Rows)
                    {
                        var iAccCode = row["CA_ACC_CODE"].ToString();
                        // One lookup per row. If an account has no master row, Rows[0] throws and
                        // the whole preview ends in the catch.
                        var dsData = (System.Data.DataSet)_bl.GetDataByCode(iAccCode).GetMaster();
                        var sCALVL = dsData.Tables[0].Rows[0]["CA_LVL"].ToString();
                        // If LevelWidth is missing from session or is not an int[], the as cast
                        // passes null to GenerateMask.
                        var sMask = Utilities.GenerateMask(iAccCode, int.Parse(sCALVL), Session["LevelWidth"] as int[]);
                        row["MAS_ACC_CODE"] = sMask;
                        // AcceptChanges resets every row to Unchanged, and SetModified throws
                        // unless the row is Unchanged, so this order is required. After the loop
                        // only the last row is left in the Modified state.
                        DataMerged.AcceptChanges();
                        row.SetModified();
                    }
                    var reportPath = Server.MapPath("~/Reports/MainReports/AnalysisWiseReport.rpt");
                    rd.Load(reportPath);
                    rd.SetDataSource(DataMerged);
                    // The footer is the version text, then the current local date and time, then
                    // the user name.
                    var footer = version + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + User;

                    rd.SetParameterValue("SubHeader1", sHeader1);
                    rd.SetParameterValue("SiteCode", siteCode);
                    rd.SetParameterValue("SubHeader2", sHeader2);
                    rd.SetParameterValue("SubHeader3", sHeader3);
                    rd.SetParameterValue("Footer", footer);
                    rd.SetParameterValue("Currency", iCurrency);
                    var token = Guid.NewGuid().ToString();
                    // The filled document is stored in session under a fresh GUID, and only that
                    // GUID goes to the page in the showAlert startup call.
                    Session[token] = rd;
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + token + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record found on selected criteria.", MessageType.error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// With no additional tables the base table itself is returned, not a copy. Each extra
        /// table is joined to the right of the running result, from left to right.
        /// </summary>
        public static System.Data.DataTable MergeTables(System.Data.DataTable baseTable, params System.Data.DataTable[] additionalTables)
        {
            System.Data.DataTable Result = baseTable;
            foreach (System.Data.DataTable t in additionalTables)
                Result = AddTable(Result, t);

            return Result;
        }
        public static System.Data.DataTable AddTable(System.Data.DataTable baseTable, System.Data.DataTable additionalTable)
        {
            // Clone copies only the schema, so the base rows are added again below from their item
            // arrays.
            System.Data.DataTable ret = baseTable.Clone();

            foreach (System.Data.DataColumn column in additionalTable.Columns)
            {
                string columnName = column.ColumnName;
                // A column name that already exists in the base table makes Add throw
                // DuplicateNameException.
                ret.Columns.Add(columnName, column.DataType);
            }

            var first = baseTable.AsEnumerable();
            var second = additionalTable.AsEnumerable();

            // Zip stops at the shorter sequence. For example, a 3-row base and a 2-row additional
            // table give 2 rows, each holding the base values followed by the additional values,
            // which matches the column order built above.
            var joined = first.Zip(second, (r1, r2) => r1.ItemArray.Concat(r2.ItemArray).ToArray());
            foreach (var values in joined)
                ret.Rows.Add(values);

            return ret;
        }
        #endregion
    }
}
