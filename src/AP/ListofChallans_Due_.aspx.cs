/*
 * Builds the list of challans due report. The user picks an optional supplier code range and a
 * required challan due date range. Validates checks those inputs, and GetSetvalue turns them into
 * a parameterized where clause for the report query on WH. btnPdf_Click then adds a masked account
 * code to every row, loads the Crystal report, stores it in Session under a fresh key and passes
 * that key to a client script. The supplier radio list decides whether the from/to pickers and
 * their title boxes are enabled, and each picker's setvalue event fills in its title box.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CrystalDecisions.CrystalReports.Engine;

using GLSetup;
using iSherp_Core;
using System.Collections.Generic;
using iSherp_Core.GL.Reports.Main_Reports;

namespace alroRex.AP
{
    public partial class ListofChallans_Due_ : System.Web.UI.Page
    {
        /// <summary>
        /// Loaded in btnPdf_Click and then stored in Session, so once a report is produced it stays
        /// reachable after this page instance ends.
        /// </summary>
        ReportDocument rd = new ReportDocument();
        private IBLRptWHTReport WH = new GLSetup.Reports.Main_Reports.RptWHTReport();
        /// <summary>
        /// These three values are read when the page object is constructed on each request and are
        /// later passed to the report as parameters.
        /// </summary>
        private string user = UXUtilities.User;
        private string rptfooter = UXUtilities.RptYearEndFooter;
        private string sitecode = UXUtilities.SiteCode;
        /// <summary>
        /// Used once per result row to look up the account level needed to mask that row's code.
        /// </summary>
        private iSherp_Core.GL.IBLChartOfAccount _bl = new ChartOfAccount();


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // On first load the pickers and title boxes start disabled.
            // RBSupplier_SelectedIndexChanged later toggles these same four controls.
            if (!IsPostBack)
            {
                this.SupplierCheckListFrom.modalEnabled(false);
                this.RBCOAFrom.Enabled = false;
                this.SupplierCheckListTo.modalEnabled(false);
                this.RBCOTo.Enabled = false;
            }



        }

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, because event wiring is
            // not kept between requests. Without this, setvalue would not update the title boxes
            // after a postback.
            addEventHandlers();

        }
        
        private void addEventHandlers()
        {
            this.SupplierCheckListFrom.setvalue += new System.EventHandler(this.VD_CODE_TextChangedFrom);
            this.SupplierCheckListTo.setvalue += new System.EventHandler(this.VD_CODE_TextChangedTo);
        }


        /// <summary>
        /// Raised when the 'to' picker sets a value; copies the chosen account title into RBCOTo.
        /// </summary>
        private void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {


            alroRex.UserControls.CheckLists.ChartOfAccountCheckList sup = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;

            this.RBCOTo.Text = sup.Coa_title;

            Telerik.Web.UI.RadTextBox RBCOATxt = (Telerik.Web.UI.RadTextBox)this.FindControl("RBCOTo");
        }


        /// <summary>
        /// Same as the 'to' handler, but fills RBCOAFrom from the 'from' picker.
        /// </summary>
        private void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {


            alroRex.UserControls.CheckLists.ChartOfAccountCheckList sup = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;


            this.RBCOAFrom.Text = sup.Coa_title;


            Telerik.Web.UI.RadTextBox RBCOATxt = (Telerik.Web.UI.RadTextBox)this.FindControl("RBCOAFrom");




        }

        /// <summary>
        /// Returns false when any check fails. Each failing check writes to the same label, so only
        /// the last failing message is shown. An exception is logged and the flag is returned as it
        /// stood.
        /// </summary>
        private bool Validates()
        {

            bool retflag = true;
            try
            {
                if (this.RBSupplier.SelectedValue == "1")
                {
                    // With supplier filtering on, only the case where both codes are empty is
                    // rejected. If just one code is empty it passes, and the empty string is bound
                    // as that bound of the range.
                    if (SupplierCheckListFrom.Text == "" && SupplierCheckListTo.Text == "")
                    {

                        Utilities.SetMessage(this.lblMessage, " You have specified an invalid Supplier code ", MessageType.Info);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;

                        retflag = false;
                    }
                }


                // This is true when either date is not picked, so both dates are required before
                // the range check below.
                bool Date = ((!this.RDDateFrom.SelectedDate.HasValue || !this.RDDateTo.SelectedDate.HasValue) || (this.RDDateFrom.SelectedDate.ToString() == "" || this.RDDateTo.SelectedDate.ToString() == ""));

                if (Date)
                {


                    Utilities.SetMessage(this.lblMessage, " Please Enter Date ", MessageType.Info);
                    this.lblMessage.Visible = true;
                    this.imgerror.Visible = true;

                    retflag = false;

                }

                // Only the year parts are compared. From 15 Dec 2024 to 1 Jan 2024 passes because
                // both years are 2024, while any 2025 date to any 2024 date fails.
                if (this.RDDateFrom.SelectedDate.HasValue && this.RDDateTo.SelectedDate.HasValue && this.RDDateFrom.SelectedDate.ToString() != "" && this.RDDateTo.SelectedDate.ToString() != "")
                {
                    string fromText = this.RDDateFrom.SelectedDate.ToString();
                    DateTime fromYear = Convert.ToDateTime(fromText);
                    int fY = fromYear.Year;

                    string toText = this.RDDateTo.SelectedDate.ToString();
                    DateTime ToYear = Convert.ToDateTime(toText);
                    int toY = ToYear.Year;

                    if (fY > toY)
                    {
                        Utilities.SetMessage(this.lblMessage, " Invalid Payment date range ", MessageType.Info);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;

                        retflag = false;
                    }

                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
            return retflag;
        }

        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                // Validates runs first and posts its own messages. The checkbox states are
                // captured here and passed to the report as the chqNo and vchrNo parameters.
                bool Validated = Validates();
                Boolean ch = this.CBCheque.Checked;
                Boolean vh = this.CBVoucher.Checked;

                if (Validated)
                {

                    this.lblMessage.Text = "";
                    this.lblMessage.Visible = false;
                    this.imgerror.Visible = false;

                    // If the query in GetSetvalue throws, it returns a DataSet with no tables, so
                    // Tables[0] throws here and the catch below logs it.
                    ds = GetSetvalue();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The added column holds, for each row, the masked form of that row's
                        // CHQ_PAID_TO account code.
                        ds.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            string accode = dr["CHQ_PAID_TO"].ToString();

                            // Looks up the chart-of-accounts record for the code; CA_LVL in its
                            // first row gives the level used for masking.
                            DataSet uldsCOA = _bl.GetDataByCode(accode).GetMaster();

                            string num = "";



                            string sqlConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                            string orclConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                            // The level is read according to which connection string is
                            // configured. If both are present, the Oracle branch runs last and its
                            // value is used. If neither is set, num stays empty and int.Parse
                            // throws into the outer catch.
                            if (sqlConnStr != null)
                            {
                                num = Convert.ToInt32(uldsCOA.Tables[0].Rows[0]["CA_LVL"]).ToString();

                            }
                            if (orclConnStr != null)
                            {
                                num = uldsCOA.Tables[0].Rows[0]["CA_LVL"].ToString();

                            }
                            // GenerateMask takes the raw code, the account level and the per-level
                            // widths kept in Session under LevelWidth.
                            string maskedCode = Utilities.GenerateMask(accode, int.Parse(num), Session["LevelWidth"] as int[]);

                            dr["MAS_ACC_CODE"] = maskedCode;
                            ds.Tables[0].AcceptChanges();
                            dr.SetModified();

                        }



                        // The report file is loaded only when rows exist, and the masked DataSet
                        // becomes its data source.
                        string path = Server.MapPath("~/AP_REPORTS/SetUpReports/ListofChallans(Due).rpt");
                        rd.Load(path);
                        rd.SetDataSource(ds);


                        // The heading shows the picked range, for example "( From Payment Date
                        // 1/1/2024  To 3/31/2024)"; the exact date format follows the server
                        // culture. Otherwise a single space is passed.
                        if (this.RDDateFrom.SelectedDate.HasValue && this.RDDateTo.SelectedDate.HasValue)
                        {
                            string fromDate = this.RDDateFrom.SelectedDate.Value.ToShortDateString();
                            string toDate = this.RDDateTo.SelectedDate.Value.ToShortDateString();

                            string date = "( From Payment Date " + fromDate + "  To " + toDate + ")";
                            rd.SetParameterValue("PaymentDate", date);
                        }

                        else
                        {
                            string date = " ";
                            rd.SetParameterValue("PaymentDate", date);
                        }


                        rd.SetParameterValue("user", user);
                        rd.SetParameterValue("rptfooter", rptfooter);
                        rd.SetParameterValue("sitecode", sitecode);
                        rd.SetParameterValue("chqNo", ch);
                        rd.SetParameterValue("vchrNo", vh);

                        // A new GUID on each click keeps several stored reports in one session
                        // apart. The client-side showAlert call receives this same key.
                        string strId = Guid.NewGuid().ToString() + "-" + "List_Of_Challan_Due_Report";
                        Session[strId] = rd;
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + strId + "');", true);

                    }
                    else
                    {
                        // Reached only when validation passed but the query returned no rows.
                        Utilities.SetMessage(this.lblMessage, "No record Found for the given criteria ", MessageType.Info);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        public DataSet GetSetvalue()
        {
            DataSet ds = new DataSet();
            try
            {
                string whr = String.Empty;


                List<object> lstParams = new List<object>();
                int paramCounter = 0;

                string FromSupp = SupplierCheckListFrom.Text;
                string ToSupp = SupplierCheckListTo.Text;
                // Hyphens are removed from the entered codes before they are bound as range
                // limits, so '01-002' becomes '01002'.
                string fromSupp = FromSupp.Replace("-", string.Empty);
                string toSupp = ToSupp.Replace("-", string.Empty);

                if (this.RBSupplier.SelectedValue == "1")
                {
                    if (!string.IsNullOrEmpty(whr))
                    {
                        whr = whr + " and" + " (PAY_SUPPCODE >=@" + paramCounter++ + " and PAY_SUPPCODE <=@" + paramCounter++ + ")";
                        lstParams.Add(fromSupp);
                        lstParams.Add(toSupp);
                    }
                    else
                    {
                        whr = whr + " " + " (PAY_SUPPCODE >=@" + paramCounter++ + " and PAY_SUPPCODE <=@" + paramCounter++ + ")";
                        lstParams.Add(fromSupp);
                        lstParams.Add(toSupp);
                    }
                }



                // Uses the same completeness test as Validates. When it holds, four more
                // conditions are appended: due date from, due date to, exemption reason and
                // company code.
                bool date = this.RDDateFrom.SelectedDate.HasValue && this.RDDateTo.SelectedDate.HasValue && this.RDDateFrom.SelectedDate.ToString() != "" && this.RDDateTo.SelectedDate.ToString() != "";

                if (date)
                {

                    // Example with supplier filtering on: whr becomes "(PAY_SUPPCODE >=@0 and
                    // PAY_SUPPCODE <=@1) and (PAY_CHALLANDUEDT >=@2 and PAY_CHALLANDUEDT <=@3) and
                    // (PAYDTL_EXEMPREASON =@4) and (PAY_COCODE =@5)", with six values in that
                    // order. With filtering off, the date conditions start at @0 and four values
                    // are bound.
                    if (!string.IsNullOrEmpty(whr))
                    {
                        whr = whr + " and" + " (PAY_CHALLANDUEDT >=@" + paramCounter++ + " and PAY_CHALLANDUEDT <=@" + paramCounter++ + ")";
                        whr = whr + " and" + " (PAYDTL_EXEMPREASON =@" + paramCounter++ + ")";
                        whr = whr + " and" + " (PAY_COCODE =@" + paramCounter++ + ")";
                        lstParams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                        lstParams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));
                        lstParams.Add(null);
                        lstParams.Add(UXUtilities.CompanyCode);
                    }

                    else
                    {
                        whr = whr + " " + " (PAY_CHALLANDUEDT >=@" + paramCounter++ + " and PAY_CHALLANDUEDT <=@" + paramCounter++ + ")";
                        whr = whr + " and" + " (PAYDTL_EXEMPREASON =@" + paramCounter++ + ")";
                        whr = whr + " and" + " (PAY_COCODE =@" + paramCounter++ + ")";
                        lstParams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateFrom.SelectedDate.ToString())));
                        lstParams.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", RDDateTo.SelectedDate.ToString())));
                        lstParams.Add(null);
                        lstParams.Add(UXUtilities.CompanyCode);

                    }
                }

                // With no filter applied, whr is empty and no values are bound. When a table comes
                // back, the first one is renamed ListofChallanDue.
                ds = (DataSet)WH.RptListofChallanDue(whr, lstParams.ToArray()).GetMaster();
                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "ListofChallanDue";


            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Info);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
            }

            return ds;
        }

        /// <summary>
        /// Value "0" clears and disables both pickers and both title boxes, so no earlier supplier
        /// range remains. Value "1" enables them but leaves them empty.
        /// </summary>
        protected void RBSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {


            if (this.RBSupplier.SelectedValue == "0")
            {
                this.SupplierCheckListFrom.modalEnabled(false);
                this.RBCOAFrom.Enabled = false;
                this.SupplierCheckListTo.modalEnabled(false);
                this.RBCOTo.Enabled = false;
                this.SupplierCheckListFrom.Text = "";
                this.RBCOAFrom.Text = "";
                this.SupplierCheckListTo.Text = "";
                this.RBCOTo.Text = "";


            }

            else if (this.RBSupplier.SelectedValue == "1")
            {
                this.SupplierCheckListFrom.modalEnabled(true);
                this.RBCOAFrom.Enabled = true;
                this.SupplierCheckListTo.modalEnabled(true);
                this.RBCOTo.Enabled = true;
            }
        }
    }
}
