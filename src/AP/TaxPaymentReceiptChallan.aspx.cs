/*
 * Lets a user pick a withholding-tax payment row, enter its challan details (bank, branch, cheque,
 * tax date, numbers), save them to the payment master and detail records, and print a Crystal
 * Reports receipt. On the first request, Page_Load fills the dropdowns from the tp and _blFC
 * business objects, binds the grid, and then calls EnablingControls, which uses a preference value
 * to choose one of two layouts. In the grid layout, GetValue copies the selected row into the text
 * boxes, and Pdfbtnok_Click runs SaveRecord, then SrchExpFrmt1, then rebinds the grid. The second
 * layout builds its own filter in SrchExpFrmt2. Both report methods append to the shared
 * SearchExpression, SearchIndex and objList fields, store the loaded ReportDocument in Session
 * under a GUID key, and pass that key to the client function showAlert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using GLSetup.AP.Reports.Setup_Reports;
using Telerik.Web.UI;
using GLSetup;
using iSherp_Core.AP.Reports;
using iSherp_Core.GL.Reports.Main_Reports;
using iSherp_Core.AP.Reports.MainReports;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using CrystalDecisions.CrystalReports.Engine;
using GLSetup.Reports.Main_Reports;

namespace alroRex.AP
{
    public partial class TaxPaymentReceiptChallan : System.Web.UI.Page
    {
        /// <summary>
        /// Business object behind every lookup, grid query, report query and save on this page.
        /// </summary>
        private IBLTaxPaymentReceiptChallan  tp = new GLSetup.AP.Reports.Setup_Reports.TaxPaymentReceiptChallan();
        private IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        private IBLWithHoldingTax wt = new WithHoldingTax();
        /// <summary>
        /// Entity instances that only SaveRecord fills; each is wrapped in an envelope and passed
        /// to tp.
        /// </summary>
        AP_PAYMENTMST AP_PAYMENTMST = new AP_PAYMENTMST();
        AP_PAYMENTDTL AP_PAYMENTDTL = new AP_PAYMENTDTL();
        AP_BANK AP_BANK = new AP_BANK();
        string Code = "";
        string Desc = "";
        IBLWithHoldingTax _TCBL = new WithHoldingTax();
        IBLPeriodEnd pe = new PeriodEnd();
        /// <summary>
        /// appcode, prgcode and propertycode are the lookup keys for pe.PrefDetail.
        /// EnablingControls and BindWHTType both pass this same triple, so the layout choice and
        /// the WHT dropdown's enabled state always follow one preference.
        /// </summary>
        string appcode = "06";
        string prgcode = "TPRC";
        string propertycode = "0000000100";

        string SearchExpression = string.Empty;
        List<object> objList = new List<object>();
        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        DataSet ds = new DataSet();
        int SearchIndex = 0;
        /// <summary>
        /// Set only when RbDate's value is "1". Otherwise it keeps default(DateTime) and is still
        /// passed to tp.GetGridBind.
        /// </summary>
        private System.DateTime dueByDate;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Binding runs only on the first request. On postbacks the controls keep their state
            // and the event handlers rebind what they need. The order matters: ddlWHT and
            // ddlSection must be filled before GetGridBind reads them, and EnablingControls runs
            // last so its visibility settings win.
            if (!IsPostBack)
            {

                this.TopControl.TopRefreshVisible = false;
                this.TopControl.TopSaveASVisible = false;
                this.TopControl.TopClearVisible = false;
                this.TopControl.TopViewVisible = false;
                this.TopControl.TopAddNewVisible = false;
                this.TopControl.TopVerifyVisible = false;
                this.TopControl.TopUnverifyVisible = false;
                this.TopControl.TopSaveEnabled = false;
                this.TopControl.TopUndoVisible = false;
                this.TopControl.TopNewVisible = false;
                this.TopControl.TopDeleteVisible = false;
                this.TopControl.TopEditVisible = false;
                // Zero placeholders that stay in place until GetValue copies the selected row's
                // amounts into these boxes.
                this.txtWHTAmt.Text = "0.00";
                this.txtWHTTotal.Text = "0.00";
                BindWHTType();
                PaymentSectionBind();
                SplitCodeDesc();
                Grd_TaxTypeBind();
                GetGridBind();
                APBinding();
                EnablingControls();
            }

        }

        /// <summary>
        /// Keeps the currency list in view state so that SrchExpFrmt2 can map the selected currency
        /// title back to its code on a postback without querying again. Returns null when nothing
        /// has been stored.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (this.ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)this.ViewState["_dsReportingCurrency"];
                else
                    return null;
            }
            set
            {
                this.ViewState["_dsReportingCurrency"] = value;
            }
        }

        private void APBinding()
        {
            // One currency list feeds both ddlCurrency and ddlShowRpt.
            _dsReportingCurrency = _blFC.GetAllFcRateType().GetMaster() as DataSet;
            if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
            {
                ddlCurrency.DataSource = _dsReportingCurrency;
                ddlCurrency.DataValueField = "CR_CODE";
                ddlCurrency.DataTextField = "CR_TITLE";
                ddlCurrency.SelectedIndex = 0;
                ddlCurrency.DataBind();

            }
            // The "all" entry is inserted after DataBind, so it sits at index 0. SrchExpFrmt2
            // treats index 0 as "no currency filter".
            ddlCurrency.Items.Insert(0, new ListItem("--All Currencies--"));


            // ddlShowRpt gets the same currencies but no "all" entry.
            if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
            {
                ddlShowRpt.DataSource = _dsReportingCurrency;
                ddlShowRpt.DataValueField = "CR_CODE";
                ddlShowRpt.DataTextField = "CR_TITLE";
                ddlShowRpt.DataBind();

            }

            // WHT types for the format-2 filter. The entry inserted at index 0 means no
            // PAYDTL_WHTTYPE condition in SrchExpFrmt2.
            DataSet ds = tp.SelectAll().GetMaster() as DataSet;
            ddlWHttype.DataSource = ds;
            ddlWHttype.DataValueField = "ST_CODE";
            ddlWHttype.DataTextField = "ST_DESC";
            ddlWHttype.DataBind();
            ddlWHttype.Items.Insert(0, new ListItem("--All WHT--"));

        }

        /// <summary>
        /// Reads the date mode, show mode, section and WHT type; loads the matching payments into
        /// the grid; and sets each row's checkbox from PAY_CHALLANPRN. It then selects the first
        /// row so GetValue has data, or disables printing when the grid is empty.
        /// </summary>
        private void GetGridBind()
        {

            string sec;
            string[] strAry1 = null;
            string sectionCode;
            string RBDTClick = RbDate.SelectedValue.ToString();
            if (RBDTClick == "1")
            {
                // SelectedDate.ToString() is already a string, so the format pattern passes it
                // through unchanged and Convert.ToDateTime parses it with the current culture.
                dueByDate = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", DuedateTxt.SelectedDate.ToString()));
            }
            string TCLClick = RbShow.SelectedValue.ToString();
            // An empty selected value is mapped to the sentinel "0", which tp.GetGridBind receives
            // as the section code.
            if (ddlSection.SelectedValue.ToString() != "")
            {
                sec = ddlSection.SelectedItem.Text;
            }
            else
            {
                sec = "0";
            }
            if (sec != "0")
            {

                // Section text has the form "code - description". Splitting on '-' and ' ' turns
                // "A1 - Salaries" into ["A1", "", "", "Salaries"], so element 0 is the code.
                strAry1 = sec.Split(new Char[] { '-', ' ' });
                sectionCode = strAry1.ElementAt(0).ToString();
            }
            else
            {
                sectionCode = "0";
            }
            // The WHT filter is sent as ddlWHT's index, not its value, so "0" stands for the
            // inserted "All Types" entry.
            DataSet ds = tp.GetGridBind(sectionCode, ddlWHT.SelectedIndex.ToString(), RBDTClick, TCLClick, dueByDate).GetMaster() as DataSet;
            GridTaxReceipt.DataSource = ds;
            GridTaxReceipt.DataBind();
            foreach (GridDataItem item in GridTaxReceipt.MasterTableView.Items)
            {
                CheckBox cc = item.FindControl("CheckBox1") as CheckBox;
                // PAY_CHALLANPRN must be one of the grid's data key names. "0" leaves the box
                // unchecked and any other value checks it. Both cases disable the box, so it only
                // shows whether a challan was printed.
                if (item.GetDataKeyValue("PAY_CHALLANPRN").ToString() == "0")
                {
                    cc.Checked = false;
                    cc.Enabled = false;
                }
                else
                {
                    cc.Checked = true;
                    cc.Enabled = false;
                }
            }
            if (GridTaxReceipt.Items.Count != 0 || GridTaxReceipt.Items.Count > 0)
            {
                // Selecting row 0 makes GridTaxReceipt.SelectedValues available to GetValue and,
                // later, to SaveRecord.
                GridTaxReceipt.MasterTableView.Items[0].Selected = true;
                PrintButton.Enabled = true;
                lblMessage.Text = "";
                imgerror.Visible = false;
                GetValue();
            }
            else
            {
                string kk = "<span style='color:green'>There is no record to print , Please select Payment Section</span>";
                lblMessage.Text = kk;
                imgerror.Visible = false;
                PrintButton.Enabled = false;
            }
        }

        private void EnablingControls()
        {
            // A preference of "1" shows the grid layout with its print button and amount boxes.
            // Any other value shows the Frmt2Grid panel instead. PrintButton.Visible later decides
            // which branch SaveRecord takes.
            string pref1 = pe.PrefDetail(appcode, prgcode, propertycode);

            if (pref1 == "1")
            {
                Frmt2Grid.Visible = false;
                txtWHTAmt.Visible = true;
                txtWHTTotal.Visible = true;
                lbl1.Visible = true;
                lbl2.Visible = true;
                ddlSection.Enabled = true;
                PrintButton.Visible = true;
                GridTaxReceipt.Visible = true;
                ddlWHSec.Enabled = false;
            }
            else
            {
                Frmt2Grid.Visible = true;
                GridTaxReceipt.Visible = false;
                txtWHTAmt.Visible = false;
                txtWHTTotal.Visible = false;
                lbl1.Visible = false;
                lbl2.Visible = false;
                ddlSection.Enabled = false;
                PrintButton.Visible = false;
                ddlWHSec.Enabled = true;
            }
        }

        /// <summary>
        /// Called only from RbDate_SelectedIndexChanged when date mode is not "0". A separate
        /// preference key decides whether FromDate can be edited, while ToDate is enabled by the
        /// caller either way.
        /// </summary>
        private void DateHideShow()
        {
            string prop = "0000000400";
            string pref = pe.PrefDetail(appcode, prgcode, prop);
            if (pref == "1")
            {
                FromDate.Enabled = true;
            }
            else
            {
                FromDate.Enabled = false;
            }
        }

        /// <summary>
        /// ddlWHT is enabled under the same preference as the grid layout. When disabled it stays
        /// on its inserted "All Types" entry at index 0.
        /// </summary>
        private void BindWHTType()
        {
            DataSet ds = tp.Bindwht().GetMaster() as DataSet;
            ddlWHT.DataSource = ds;
            ddlWHT.DataValueField = "ST_CODE";
            ddlWHT.DataTextField = "ST_DESC";
            ddlWHT.DataBind();
            ddlWHT.Items.Insert(0, new ListItem("---All Types---"));

            string pref = pe.PrefDetail(appcode, prgcode, propertycode);
            if (pref == "1")
            {
                ddlWHT.Enabled = true;
            }
            else
            {
                ddlWHT.Enabled = false;
            }
        }

        public void PaymentSectionBind()
        {

            // Nothing is bound when the query returns no rows, so the combo keeps whatever items
            // it already had.
            DataSet ds = tp.PaymentSection().GetMaster() as DataSet;
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                ddlSection.DataSource = ds;
                // Columns[...].ToString() returns the column name, so both the item text and the
                // value come from GL_PAYSECTION.
                ddlSection.DataTextField = ds.Tables[0].Columns["GL_PAYSECTION"].ToString();
                ddlSection.DataValueField = ds.Tables[0].Columns["GL_PAYSECTION"].ToString();
                ddlSection.DataBind();
                ddlSection.Items.Insert(0, new RadComboBoxItem("---All Types---"));
                // Runs after the "all" item is inserted, so it splits whichever item is selected
                // right after binding.
                SplitCodeDesc();
            }

        }


        /// <summary>
        /// Splits the selected section text into a code and a description. The code goes into the
        /// combo's text and the description into txtsection. For either selected index the same
        /// split is used: with "A1 - Salaries", element 0 gives "A1" and element 3 gives
        /// "Salaries". Only the first word after the separator lands in element 3.
        /// </summary>
        public void SplitCodeDesc()
        {
            if (ddlSection.SelectedIndex.ToString() == "0")
            {
                String Section = ddlSection.SelectedItem.Text;
                txtsection.Text = "";
                ddlSection.Text = "";
                string[] strAry = null;
                strAry = Section.Split(new Char[] { '-', ' ' });

                Code = strAry.ElementAt(0).ToString();
                Desc = strAry.ElementAt(3).ToString();
                ddlSection.Text = Code;
                txtsection.Text = Desc;


            }
            else
            {
                String Section = ddlSection.SelectedItem.Text;
                txtsection.Text = "";
                ddlSection.Text = "";
                string[] strAry = null;
                strAry = Section.Split(new Char[] { '-', ' ' });
                Code = strAry.ElementAt(0).ToString();
                Desc = strAry.ElementAt(3).ToString();
                ddlSection.Text = Code;
                txtsection.Text = Desc;

            }

        }

        /// <summary>
        /// Handlers must be attached on every request, because event subscriptions are not kept
        /// between postbacks. Doing it in OnInit means the top control's save click is wired before
        /// postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.addEventHandlers();
        }

        private void addEventHandlers()
        {
            this.TopControl.TopSaveClicked += new EventHandler(this.TopSave_Click);
        }

        private void TopSave_Click(object sender, EventArgs e)
        {
            SaveRecord();
        }

        protected void ddlSection_SelectedIndexChanged1(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // The grid is rebound from the newly selected item's text before SplitCodeDesc
            // rewrites the combo text to just the code.
            GetGridBind();
            SplitCodeDesc();

        }

        /// <summary>
        /// Only extracts the section code (element 0 of the split) into the Code field.
        /// </summary>
        public void Grd_TaxTypeBind()
        {
            String Section = ddlSection.SelectedItem.Text;
            string[] strAry = null;
            strAry = Section.Split(new Char[] { '-', ' ' });
            Code = strAry.ElementAt(0).ToString();
        }

        /// <summary>
        /// The selected value is not acted on here; GetGridBind reads RbShow on its next run and
        /// passes it to tp.GetGridBind.
        /// </summary>
        protected void RbShow_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RbShow.SelectedValue.ToString() == "0")
            {

            }
            else if (RbShow.SelectedValue.ToString() == "1")
            {
                return;
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            ModalPopupExtenderAllocate.Hide();
        }


        protected void CanclFrmt2_Click(object sender, EventArgs e)
        {
            ModalPopupExtenderAllocate.Hide();
        }

        protected void GridTaxReceipt_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetValue();

        }

        protected void ddlWHT_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetGridBind();
        }


        /// <summary>
        /// Copies the selected grid row into the editing controls. Every key read here must be
        /// listed in the grid's data key names. The two Update calls push both panels back to the
        /// browser during a partial postback.
        /// </summary>
        private void GetValue()
        {
            string Total = GridTaxReceipt.SelectedValues["TOTAL_AMT"].ToString();
            string TotalAmt = GridTaxReceipt.SelectedValues["PAYDTL_WHTAMT"].ToString();

            txtWHTAmt.Text = TotalAmt;
            txtWHTTotal.Text = Total;
            UpdatePanel1.Update();

            string Duedate = GridTaxReceipt.SelectedValues["PAY_CHALLANDUEDT"].ToString();
            // An empty due date or tax date leaves the picker's current date unchanged.
            if (Duedate != "")
            {
                DuedateTxt.SelectedDate = Convert.ToDateTime(Duedate);
            }
            ChallanNoTxt.Text = GridTaxReceipt.SelectedValues["PAYDTL_CHALANNO"].ToString();
            BnkNamTxt.Text = GridTaxReceipt.SelectedValues["PAYDTL_BANKTAX"].ToString();
            BrnchTxt.Text = GridTaxReceipt.SelectedValues["PAYDTL_BANKBRANCH"].ToString();
            ChqIssueTxt.Text = GridTaxReceipt.SelectedValues["PAYDTL_CHEQUETAX"].ToString();
            string TaxDt = GridTaxReceipt.SelectedValues["PAYDTL_DATETAX"].ToString();
            if (TaxDt != "")
            {
                TaxDateTxt.SelectedDate = Convert.ToDateTime(TaxDt);
            }
            // The tax year is always the current year from UXUtilities, not a value from the row.
            // SrchExpFrmt1 passes it to the report as TaxYear.
            TaxYrTxt.Text = UXUtilities.Curr_Year;
            CPRMTxt.Text = GridTaxReceipt.SelectedValues["PAYDTL_CRPMNO"].ToString();
            UpdatePanel2.Update();

        }


        /// <summary>
        /// PrintButton is visible only in the grid layout, so only that layout saves. The selected
        /// row supplies the keys and the edited text boxes supply the challan values. The master is
        /// written first, and the detail only when the master save returns 1. The success message
        /// appears only when the detail save also returns 1; any other result leaves the page
        /// without a message.
        /// </summary>
        private void SaveRecord()
        {
            IEnvelope objEnvelope = new Envelope();

            if (PrintButton.Visible)
            {

                // The due date is taken from the picker; with none picked it is written empty.
                if (DuedateTxt.SelectedDate != null)
                {
                    AP_PAYMENTMST.PAY_CHALLANDUEDT = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", DuedateTxt.SelectedDate.ToString()));
                }
                // Company, site, year, period, cheque type and number identify which payment
                // master row gets the due date.
                AP_PAYMENTMST.PAY_COCODE = GridTaxReceipt.SelectedValues["PAY_COCODE"].ToString();
                AP_PAYMENTMST.PAY_SITECODE = GridTaxReceipt.SelectedValues["PAY_SITECODE"].ToString();
                AP_PAYMENTMST.PAY_YEAR = GridTaxReceipt.SelectedValues["PAY_YEAR"].ToString();
                AP_PAYMENTMST.PAY_PERIOD = Convert.ToDecimal(GridTaxReceipt.SelectedValues["PAY_PERIOD"].ToString());
                AP_PAYMENTMST.PAY_CHQTYPE = GridTaxReceipt.SelectedValues["PAY_CHQTYPE"].ToString();
                AP_PAYMENTMST.PAY_NO = GridTaxReceipt.SelectedValues["PAY_NO"].ToString();
                AP_PAYMENTMST.PAY_MODIFIEDWHEN = DateTime.Now;
                objEnvelope.SetMaster(AP_PAYMENTMST);
                int result = tp.SavePayMst(objEnvelope);
                if (result == 1)
                {
                    // Challan fields come from what the user typed. Only the key fields below come
                    // from the selected row.
                    AP_PAYMENTDTL.PAYDTL_CHALANNO = ChallanNoTxt.Text;
                    AP_PAYMENTDTL.PAYDTL_CRPMNO = CPRMTxt.Text;
                    AP_PAYMENTDTL.PAYDTL_BANKTAX = BnkNamTxt.Text;
                    AP_PAYMENTDTL.PAYDTL_BANKBRANCH = BrnchTxt.Text;
                    AP_PAYMENTDTL.PAYDTL_CHEQUETAX = ChqIssueTxt.Text;
                    if (TaxDateTxt.SelectedDate != null)
                    {
                        AP_PAYMENTDTL.PAYDTL_DATETAX = Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", TaxDateTxt.SelectedDate.ToString()));
                    }
                    AP_PAYMENTDTL.PAYDTL_CO_CODE = GridTaxReceipt.SelectedValues["PAYDTL_CO_CODE"].ToString();
                    AP_PAYMENTDTL.PAYDTL_SITE_CODE = GridTaxReceipt.SelectedValues["PAYDTL_SITE_CODE"].ToString();
                    AP_PAYMENTDTL.PAYDTL_YEAR = GridTaxReceipt.SelectedValues["PAYDTL_YEAR"].ToString();
                    AP_PAYMENTDTL.PAYDTL_CD_PERIOD = Convert.ToDecimal(GridTaxReceipt.SelectedValues["PAYDTL_CD_PERIOD"].ToString());
                    AP_PAYMENTDTL.PAYDTL_NO = GridTaxReceipt.SelectedValues["PAYDTL_NO"].ToString();
                    AP_PAYMENTDTL.PAYDTL_CHQTYPE = GridTaxReceipt.SelectedValues["PAYDTL_CHQTYPE"].ToString();
                    // Unlike the other keys, the object is converted directly without ToString.
                    AP_PAYMENTDTL.PAYDTL_TRANNO = Convert.ToDecimal(GridTaxReceipt.SelectedValues["PAYDTL_TRANNO"]);
                    objEnvelope.SetMaster(AP_PAYMENTDTL);
                    int result1 = tp.SavePayDtl(objEnvelope);
                    if (result1 == 1)
                    {
                        Utilities.SetMessage(lblPop, "Record Updated Successfully", MessageType.StatusBar);
                        lblPop.Visible = true;
                        UpdatePanel2.Update();
                    }
                }
            }
            else if (PrntFormate2.Visible)
            {

            }
        }

        protected void RbDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Value "0" locks both date pickers. Any other value enables ToDate and leaves
            // FromDate to the preference checked in DateHideShow.
            if (RbDate.SelectedValue.ToString() == "0")
            {
                FromDate.Enabled = false;
                ToDate.Enabled = false;

            }
            else
            {
                DateHideShow();
                ToDate.Enabled = true;

            }
        }

        protected void GridTaxReceipt_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

        }

        /// <summary>
        /// Walks the grid rows and stops at the first checked box, returning true. Each unchecked
        /// row before it sets the "no record" message and false. With rows unchecked, unchecked,
        /// checked, the message is set twice, then cleared, and the result is true. With an empty
        /// grid the loop never runs, so the result is true and no message is shown.
        /// </summary>
        private bool Validations()
        {
            bool status = true;
            foreach (GridDataItem item in GridTaxReceipt.MasterTableView.Items)
            {
                CheckBox cbSelect = item.FindControl("CheckBox1") as CheckBox;
                if (cbSelect.Checked == true)
                {
                    lblMessage.Text = "";
                    imgerror.Visible = false;
                    status = true;
                    break;
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "There is no record to print", MessageType.Information);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    status = false;
                }
            }
            return status;
        }

        protected void OkFrmt2_Click(object sender, EventArgs e)
        {
            // Any exception from SrchExpFrmt2 is caught here and discarded without a message.
            try
            {

                SrchExpFrmt2();




            }
            catch (Exception)
            {

            }


        }
        /// <summary>
        /// The save runs first, so the report query executes after the edited challan values are
        /// written. The grid is rebound last so the printed-status checkboxes and the selected row
        /// are refreshed. An exception at any step skips the remaining steps and shows nothing.
        /// </summary>
        protected void Pdfbtnok_Click(object sender, EventArgs e)
        {
            try
            {
                SaveRecord();
                SrchExpFrmt1();
                GetGridBind();

            }
            catch (Exception)
            {

            }

        }


        private void SrchExpFrmt1()
        {

            bool status = true;



            try
            {

                if (status == true)
                {
                    // A null SelectedDate converts to "", so the due-date condition is added only
                    // when a date is picked.
                    if (DuedateTxt.SelectedDate.ToString() != "")
                    {
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {
                            SearchExpression = SearchExpression + " and (PAY_CHALLANDUEDT =@" + SearchIndex++ + ")";
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", DuedateTxt.SelectedDate.ToString())));
                        }
                        else
                        {
                            SearchExpression = SearchExpression + "  (PAY_CHALLANDUEDT =@" + SearchIndex++ + ")";
                            objList.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", DuedateTxt.SelectedDate.ToString())));
                        }
                    }
                    if (!string.IsNullOrEmpty(SearchExpression))
                    {
                        // Company, site, current year and current period are always added, so
                        // every report is limited to the current company and period. With a due
                        // date picked, the expression becomes "(PAY_CHALLANDUEDT =@0) and
                        // (PAY_COCODE =@1 and PAY_SITECODE =@2 and PAY_YEAR =@3 and PAY_PERIOD
                        // =@4)", and objList holds the five values in that order.
                        SearchExpression = SearchExpression + " and (PAY_COCODE =@" + SearchIndex++ + " and PAY_SITECODE =@" + SearchIndex++ + " and PAY_YEAR =@" + SearchIndex++ + " and PAY_PERIOD =@" + SearchIndex++ + ")";
                        objList.Add(UXUtilities.CompanyCode);
                        objList.Add(UXUtilities.SiteCode);
                        objList.Add(UXUtilities.Curr_Year);
                        objList.Add(UXUtilities.Curr_Per);
                    }
                    else
                    {
                        SearchExpression = SearchExpression + "  (PAY_COCODE =@" + SearchIndex++ + " and PAY_SITECODE =@" + SearchIndex++ + " and PAY_YEAR =@" + SearchIndex++ + " and PAY_PERIOD =@" + SearchIndex++ + ")";
                        objList.Add(UXUtilities.CompanyCode);
                        objList.Add(UXUtilities.SiteCode);
                        objList.Add(UXUtilities.Curr_Year);
                        objList.Add(UXUtilities.Curr_Per);
                    }




                    ds = tp.RptSEfrmt1(SearchExpression, objList.ToArray()).GetMaster() as DataSet;
                    // The first table is given the fixed name RptSEfrmt1 before it is handed to
                    // the report.
                    if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "RptSEfrmt1";
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The report layout is loaded from a file under the application root. Its
                        // TaxYear parameter comes from TaxYrTxt, which GetValue fills.
                        string FilePath = Server.MapPath("~/AP_REPORTS/MainReports/TaxPaymentReceiptChallan.rpt");
                        rd.Load(FilePath);
                        rd.SetDataSource(ds);
                        rd.SetParameterValue("TaxYear", TaxYrTxt.Text);

                        // A new GUID prefix makes each report's session key unique, so reports
                        // opened in the same session do not overwrite each other.
                        string ReportName = System.Guid.NewGuid().ToString() + "-Tax_Payment_Receipt_Challan_Report";

                        Session[ReportName] = rd;
                        // Hands the session key to the client-side showAlert function, which runs
                        // when the page reaches the browser.
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "showAlert",
                       "showAlert('" + ReportName + "');",
                       true);
                    }

                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Information);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }




                }
            }
            catch (Exception)
            {

            }


        }



        private void SrchExpFrmt2()
        {

            bool status = true;



            try
            {

                if (status == true)
                {
                    string Ttlctodbt = txtGLTitle.Text;

                    // Hyphens are stripped before the title is compared with PAY_BNKCODE; for
                    // example, "01-002" becomes "01002".
                    string FinalString = Ttlctodbt.Replace("-", string.Empty);

                    // The range filter applies only when both ends are filled. The bounds are
                    // passed as the raw text values.
                    if (FromDocNo.Text != "" && ToDocNo.Text != "")
                    {
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {
                            SearchExpression = SearchExpression + " and (PAY_NO >=@" + SearchIndex++ + " and PAY_NO <=@" + SearchIndex++ + ")";
                            objList.Add(FromDocNo.Text);
                            objList.Add(ToDocNo.Text);
                        }
                        else
                        {
                            SearchExpression = SearchExpression + "  (PAY_NO >=@" + SearchIndex++ + " and PAY_NO <=@" + SearchIndex++ + ")";
                            objList.Add(FromDocNo.Text);
                            objList.Add(ToDocNo.Text);
                        }
                    }

                    if (txtGLTitle.Text != "")
                    {
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {
                            SearchExpression = SearchExpression + " and (PAY_BNKCODE  =@" + SearchIndex++ + " )";
                            objList.Add(FinalString.ToString());

                        }
                        else
                        {
                            // Assigning here gives the same result as appending, because this
                            // branch runs only when the expression is empty.
                            SearchExpression = "  (PAY_BNKCODE  =@" + SearchIndex++ + " )";
                            objList.Add(FinalString.ToString());

                        }
                    }

                    int id = ddlWHttype.SelectedIndex;
                    if (id.ToString() != "0")
                    {
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {
                            SearchExpression = SearchExpression + " and (PAYDTL_WHTTYPE  =@" + SearchIndex++ + ")";
                            objList.Add(ddlWHttype.SelectedValue.ToString());

                        }
                        else
                        {
                            SearchExpression = "  (PAYDTL_WHTTYPE  =@" + SearchIndex++ + ")";
                            objList.Add(ddlWHttype.SelectedValue.ToString());

                        }
                    }


                    int ci = ddlCurrency.SelectedIndex;
                    if (ci.ToString() != "0")
                    {
                        // Filters the cached currency table by the selected title, doubling single
                        // quotes so the RowFilter literal stays valid ("Dollar's" becomes
                        // 'Dollar''s'). The code is then taken from the first matching row.
                        _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddlCurrency.SelectedItem.Text.Replace("'", "''") + "'";
                        DataTable dt = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                        string US = dt.Rows[0]["CR_CODE"].ToString();
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {
                            SearchExpression = SearchExpression + " and (PAY_CURRENCY =@" + SearchIndex++ + ")";
                            objList.Add(US);

                        }
                        else
                        {
                            SearchExpression = SearchExpression + " (PAY_CURRENCY =@" + SearchIndex++ + ")";
                            objList.Add(US);
                        }
                    }

                    if (!string.IsNullOrEmpty(SearchExpression))
                    {
                        SearchExpression = SearchExpression + " and (PAY_COCODE =@" + SearchIndex++ + " and PAY_SITECODE =@" + SearchIndex++ + " and PAY_YEAR =@" + SearchIndex++ + " and PAY_PERIOD =@" + SearchIndex++ + ")";
                        objList.Add(UXUtilities.CompanyCode);
                        objList.Add(UXUtilities.SiteCode);
                        objList.Add(UXUtilities.Curr_Year);
                        objList.Add(UXUtilities.Curr_Per);

                    }
                    else
                    {
                        SearchExpression = SearchExpression + "  (PAY_COCODE =@" + SearchIndex++ + " and PAY_SITECODE =@" + SearchIndex++ + " and PAY_YEAR =@" + SearchIndex++ + " and PAY_PERIOD =@" + SearchIndex++ + ")";
                        objList.Add(UXUtilities.CompanyCode);
                        objList.Add(UXUtilities.SiteCode);
                        objList.Add(UXUtilities.Curr_Year);
                        objList.Add(UXUtilities.Curr_Per);
                    }


                    // When ticked, rows whose PAY_CHALLANPRN matches the null parameter or "1" are
                    // included. The two values are added in the same order as placeholders n and
                    // n+1.
                    if (CBPrntChallan.Checked)
                    {
                        if (!string.IsNullOrEmpty(SearchExpression))
                        {
                            SearchExpression = SearchExpression + "  and  ((PAY_CHALLANPRN =@" + SearchIndex++ + " ) or PAY_CHALLANPRN =@" + SearchIndex++ + " )";
                            objList.Add(null);
                            objList.Add("1");
                        }
                        else
                        {
                            SearchExpression = SearchExpression + "  ((PAY_CHALLANPRN =@" + SearchIndex++ + " ) or PAY_CHALLANPRN =@" + SearchIndex++ + " )";
                            objList.Add(null);
                            objList.Add("1");
                        }
                    }

                    ds = tp.RptSEfrmt2(SearchExpression, objList.ToArray()).GetMaster() as DataSet;
                    if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "RptSEfrmt2";
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Format 2 uses a different layout file and sets a parameter named Year
                        // from the current year rather than from TaxYrTxt.
                        string FilePath = Server.MapPath("~/AP_REPORTS/MainReports/TaxPaymntReceiptFrmt2.rpt");
                        rd.Load(FilePath);
                        rd.SetDataSource(ds);
                        rd.SetParameterValue("Year", UXUtilities.Curr_Year);

                        string ReportName = System.Guid.NewGuid().ToString() + "-Tax_Payment_Receipt_Challan_Report";

                        Session[ReportName] = rd;
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "showAlert",
                       "showAlert('" + ReportName + "');",
                       true);
                    }

                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Information);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }




                }
            }
            catch (Exception)
            {
                // Any failure while building or loading the report shows the same "no record"
                // message as an empty result.
                Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Information);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }


        }

    }
}
