/*
 * Builds a bulk bank-letter report of supplier payments and passes it to the browser through
 * session state. The report is filtered by a date range and by optional supplier, bank and cheque
 * ranges. Four check-list controls raise setvalue events, wired in OnInit, that copy the chosen
 * title into the matching text box; the codes used for filtering are read later from each
 * control's own Text. On click, SeaExpStatement builds a filter string with numbered placeholders
 * and a list of values in the same order, and a business-layer object runs it. btnPdf_Click then
 * either stores the loaded Crystal report under a new GUID key and passes that key to the
 * client-side showAlert, or shows a no-record message.
 */
using System;
using System.Web.UI;
using Telerik.Web.UI;
using iSherp_Core.AP;
using iSherp_Core.AP.Reports.MainReports;
using System.Data;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;
using iSherp_Core.AP;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace alroRex.AP
{
    public class BankLetterReportBulk : System.Web.UI.Page
    {
       
        protected UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected Image imgerror;
        protected Label lblError;
        protected UserControls.CheckLists.SupplierCheckList SupplierListFrom;
        protected TextBox txtSupplierFrom;
        protected UserControls.CheckLists.SupplierCheckList SupplierListTo;
        protected TextBox txtSupplierTo;
        protected UserControls.CheckLists.BankCheckList BankCheckListFrom;
        protected TextBox txtBankFrom;
        protected UserControls.CheckLists.BankCheckList BankCheckListTo;
        protected TextBox txtBankTo;
        protected TextBox txtChequeFrom;
        protected TextBox txtChequeTo;
        protected Telerik.Web.UI.RadDatePicker fromDate;
        protected Telerik.Web.UI.RadDatePicker toDate;
        /// <summary>
        /// Handlers are attached during Init so they are in place before the postback's control
        /// events are raised, which happens after Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlersCOA();
        }

        private void addEventHandlersCOA()
        {
            SupplierListFrom.setvalue += new EventHandler(SupplierListFrom_TextChanged);
            SupplierListTo.setvalue += new EventHandler(SupplierListTo_TextChanged);
            BankCheckListFrom.setvalue += new EventHandler(BankListFrom_TextChanged);
            BankCheckListTo.setvalue += new EventHandler(BankListTo_TextChanged);
        }

        /// <summary>
        /// Casts the raising control back to its list type and copies its title into the display
        /// box; the code used for filtering stays in the control itself.
        /// </summary>
        protected void SupplierListFrom_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.SupplierCheckList COAUC = sender as UserControls.CheckLists.SupplierCheckList;
            txtSupplierFrom.Text = COAUC.Coa_title;
            TextBox txtsvd = (TextBox)this.FindControl("txtSupplierFrom");
        }
        protected void SupplierListTo_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.SupplierCheckList COAUC = sender as UserControls.CheckLists.SupplierCheckList;
            txtSupplierTo.Text = COAUC.Coa_title;
            TextBox txtsvd = (TextBox)this.FindControl("txtSupplierTo");
        }
        protected void BankListFrom_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.BankCheckList COAUC = sender as UserControls.CheckLists.BankCheckList;
            txtBankFrom.Text = COAUC.CshBnk_title;
            TextBox txtsvd = (TextBox)this.FindControl("txtBankFrom");
        }
        protected void BankListTo_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.BankCheckList COAUC = sender as UserControls.CheckLists.BankCheckList;
            txtBankTo.Text = COAUC.CshBnk_title;
            TextBox txtsvd = (TextBox)this.FindControl("txtBankTo");
        }
        /// <summary>
        /// Default dates are set only on the first request, so a postback keeps the range the user
        /// picked.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                fromDate.DbSelectedDate = UXUtilities.ActiveMonthStartDate;
                toDate.DbSelectedDate = UXUtilities.ActiveMonthEndDate;
            }

        }
        protected void btnPdf_Click(object sender, EventArgs e)
        {



            // Any earlier error is hidden at the start of each click, so a message from a previous
            // attempt does not stay on screen.
            lblError.Visible = false;
            imgerror.Visible = false;

            DataSet dt = SeaExpStatement();
            ReportDocument RPT = new ReportDocument();
            // When the call returns null or a data set with no tables, neither a report nor a
            // message is shown.
            if (dt != null && dt.Tables.Count > 0)
            {
                if (dt.Tables[0].Rows.Count > 0)
                {
                    // The first table is renamed to BankLetterReportBulk before it is bound, so
                    // the report receives the data under that table name.
                    dt.Tables[0].TableName = "BankLetterReportBulk";
                    string path = Server.MapPath("~/AP_Reports/MainReports/BankLetterReportBulk.rpt");
                    RPT.Load(path);
                    RPT.SetDataSource(dt);
                    // A fresh GUID gives each generated report its own session slot, so reports
                    // made in one session do not overwrite each other; the key is passed to the
                    // client-side showAlert.
                    string guid = Guid.NewGuid().ToString();
                    Session[guid] = RPT;
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + guid + "');", true);
                }
                else
                {


                    imgerror.Visible = true;
                    lblError.Visible = true;
                    lblError.Text = "No record Found for the given criteria";

                }
                
            }
        }

        public DataSet SeaExpStatement()
        {

            DataSet ds = new DataSet();

            IBLBankLetterReportBulk GridExpReport = new GLSetup.AP.Reports.MainReports.BankLetterReportBulk();

            // Dashes are stripped only from supplier codes, so "01-002" is sent as "01002"; bank
            // and cheque values are sent as typed.
            string supplierCodefrom = SupplierListFrom.Text.Replace("-", "");
            string supplierCodeto = SupplierListTo.Text.Replace("-", "");
            string BankCodeFrom = BankCheckListFrom.Text;
            string BankCodeTo = BankCheckListTo.Text;
            string ChequeCodeFrom = txtChequeFrom.Text;
            string ChequeCodeTo = txtChequeTo.Text;
            

            string supplierDateFrom = fromDate.SelectedDate.ToString();
            string supplierDateTo = toDate.SelectedDate.ToString();




            // Each placeholder takes the next SearchIndex, and its value must be added to objList
            // in the same step. Example: dates take @0 and @1, a supplier range takes @2 and @3,
            // and with no bank or cheque range the company becomes @4 and the site @5.
            int SearchIndex = 0;
            string SearchExpression = string.Empty;
            List<object> objList = new List<object>();

            string SiteCode = UXUtilities.SiteCode;
            string CompanyCode = UXUtilities.CompanyCode;


            // Both dates must be set for the date filter to be added. SearchExpression is still
            // empty at this point, so the else branch is the one that runs.
            if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
            {
                if (!string.IsNullOrEmpty(SearchExpression))
                {
                    SearchExpression += " and (PAY_DT " + " >=@" + SearchIndex++ + " and PAY_DT " + " <=@" + SearchIndex++ + ")";

                    // The argument is already a string, so the format specifier has no effect;
                    // Convert.ToDateTime parses SelectedDate's ToString output back under the
                    // current culture.
                    objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", supplierDateFrom)));
                    objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", supplierDateTo)));
                }
                else
                {

                    SearchExpression += " (PAY_DT " + " >=@" + SearchIndex++ + " and PAY_DT " + " <=@" + SearchIndex++ + ")";

                    objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", supplierDateFrom)));
                    objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", supplierDateTo)));
                }

            }


            // Supplier codes are compared as a range, so the from and to codes bound the selection
            // in text order; with one end blank, all suppliers are included.
            if (!string.IsNullOrEmpty(SupplierListFrom.Text) && !string.IsNullOrEmpty(SupplierListTo.Text))
            {
                SearchExpression += " and (PAY_SUPPCODE" + " >=@" + SearchIndex++ + " and PAY_SUPPCODE" + " <=@" + SearchIndex++ + ")";
                objList.Add(supplierCodefrom);
                objList.Add(supplierCodeto);
            }

            // As with suppliers, a bank range applies only when both ends are filled.
            if (!string.IsNullOrEmpty(BankCheckListFrom.Text) && !string.IsNullOrEmpty(BankCheckListTo.Text))
            {
                SearchExpression += " and (pay_bnkcode " + " >=@" + SearchIndex++ + " and pay_bnkcode " + " <=@" + SearchIndex++ + ")";

                objList.Add(BankCodeFrom);
                objList.Add(BankCodeTo);
            }
            // Cheque numbers are bound as strings, so the range is compared as text.
            if (!string.IsNullOrEmpty(txtChequeFrom.Text) && !string.IsNullOrEmpty(txtChequeTo.Text))
            {
                SearchExpression += " and (PAY_CHQNO " + " >=@" + SearchIndex++ + " and PAY_CHQNO " + " <=@" + SearchIndex++ + ")";

                objList.Add(ChequeCodeFrom);
                objList.Add(ChequeCodeTo);
            }
            // Company and site are always appended last, so every query is limited to the current
            // company and site whatever else was chosen.
            SearchExpression += " and (pay_cocode" + "=@" + SearchIndex++ + ")";
            objList.Add(UXUtilities.CompanyCode);

            SearchExpression += " and (pay_sitecode" + "=@" + SearchIndex++ + ")";
            objList.Add(UXUtilities.SiteCode);

            ds = (DataSet)GridExpReport.GetBankLetterReportBulk(SearchExpression, objList.ToArray()).GetMaster();


            return ds;
        }
    }
}
