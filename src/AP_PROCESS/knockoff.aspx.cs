/*
 * Runs a page that settles selected debit entries against selected credit entries for one account,
 * and that lists, removes and posts the settlement records already stored. On first load it fills
 * the currency list and the account grid RadGrid1, and the radio buttons and currency list keep
 * their choices in ViewState for the next Process click. Process works in two steps chosen by
 * pnal_swap: the first loads the debit grid RadGrid2 and the credit grid RadGrid3; the second,
 * armed by selecting rows or editing amounts, pairs the chosen rows, updates each voucher detail
 * and inserts one tracking record per pair. Reverse and Post work on RadGrid4 in the same way, and
 * pnal_swap_Reverse chooses between listing and removing. The page object is rebuilt on every
 * request, so values that must last across clicks are kept in ViewState, in the grids or in hidden
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Drawing;
namespace alroRex.AP_PROCESS
{
    public partial class KnockOff : System.Web.UI.Page
    {
        private iSherp_Core.GL.IDBVoucherEntry _VoucherEntry = new GLSetup.VoucherEntry();
        /// <summary>
        /// Row filter text that TopProcess_Click builds from the Posted and Verified choices and
        /// applies to the debit and credit views. It is rebuilt on each Process click, because
        /// fields start again from their initial values on every request.
        /// </summary>
        string Active_Filter = string.Empty;
        bool StatusCheck = false;
        /// <summary>
        /// Chart of accounts source used by activity_check_CheckedChanged; its company and site
        /// lookup decides whether the voucher check for the selected currency runs at all.
        /// </summary>
        iSherp_Core.GL.IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Supplies the configured currencies that fill currency_dropdown on the first visit.
        /// </summary>
        iSherp_Core.GL.IDBVoucherEntry VoucherEntry_BL = new GLSetup.VoucherEntry();
        /// <summary>
        /// Read side of the knockoff data: the account list for RadGrid1, the debit and credit
        /// lists for the second panel and the tracking rows for RadGrid4. The writes in Process,
        /// Reverse and Post go through Knockoff_BL instances created inside those handlers.
        /// </summary>
        iSherp_Core.AP.IBLKnockoff knockoff_BL = new GLSetup.AP.Knockoff_BL();
        /// <summary>
        /// Request object shared by the handlers and passed to the business layer. Handlers set ID,
        /// _ID or Message on it just before a call. When it is reassigned from a call's result, it
        /// then holds whatever that call returned, so the next call made with it receives that
        /// object.
        /// </summary>
        iSherp_Core.IEnvelope envelope = new iSherp_Core.Envelope();
        /// <summary>
        /// Running sum of KNOCKOFF_AMT over the RadGrid2 data rows, written into the footer when
        /// the footer binds. It starts at 0.0 on each request, so it covers one binding pass of the
        /// debit grid.
        /// </summary>
        double total = 0.0;
        /// <summary>
        /// Same running sum for the credit grid RadGrid3, written into that grid's footer.
        /// </summary>
        double total_cr = 0.0;
        double sum = 0.0;
        /// <summary>
        /// Holds the RadGrid1 account list. On first load a copy goes into
        /// ViewState["CurrentFormDataStore"], which activity_check_CheckedChanged binds again when
        /// the box is cleared.
        /// </summary>
        private DataSet dsCUTSUP;
        /// <summary>
        /// Scratch holder reused for the debit list, then the credit list, then the RadGrid4
        /// tracking rows. Each use overwrites the previous one within the request, so nothing may
        /// rely on it after the next fetch.
        /// </summary>
        private DataSet dsDetail;
        /// <summary>
        /// Holds the configured currencies loaded on the first visit, used only to bind
        /// currency_dropdown.
        /// </summary>
        private DataSet dsData;
        List<string> cr_list = new List<string>();
        int[] levelWidth = new int[31];//"fixed number due to maximum levels
        /// <summary>
        /// Lower bound of the cost center range, read from the first picker when Process loads the
        /// grids. Dashes are stripped before it reaches the business layer. After the all cost
        /// centers option is chosen it is empty, because that handler blanks both picker texts.
        /// </summary>
        private string costcenterfrom;
        /// <summary>
        /// Upper bound of the range, read from the second picker in the same way and at the same
        /// moment as costcenterfrom.
        /// </summary>
        private string costcenterto;

        /// <summary>
        /// Kept in the page's ViewState, so each open page of each user has its own value. A
        /// value of 0 makes Process load the debit and credit grids. A value of 1 makes Process run
        /// the offset. Selecting rows or editing an amount sets it to 1.
        /// </summary>
        public int pnal_swap
        {
            // ViewState yields null for a key that was never set, so the getter returns 0 until a
            // handler stores a value; the cast assumes only ints are stored under this key.
            get { return ViewState["pnal_swap"] == null ? 0 : (int)ViewState["pnal_swap"]; }
            set { ViewState["pnal_swap"] = value; }
        }
        /// <summary>
        /// Kept in the page's ViewState in the same way. A value of 0 makes Reverse list the recorded
        /// settlements. A value of 1, set when a row in RadGrid4 is selected, makes Reverse remove
        /// the selected settlements.
        /// </summary>
        public int pnal_swap_Reverse
        {
            // Same null fallback as pnal_swap. Undo and a successful removal set it back to 0, so
            // the next Reverse click lists rows again.
            get { return ViewState["pnal_swap_Reverse"] == null ? 0 : (int)ViewState["pnal_swap_Reverse"]; }
            set { ViewState["pnal_swap_Reverse"] = value; }
        }

        /// <summary>
        /// Wires the Process, Undo, Reverse and Post toolbar buttons and the two cost center
        /// pickers to this page's handlers. Handlers attached from code are not kept between
        /// requests, so this must run on every request and before postback events are raised, which
        /// is why OnInit calls it.
        /// </summary>
        private void addEventHandlers()
        {
            this.TopControl.TopProcessClicked += this.TopProcess_Click;
            this.TopControl.TopUndoClicked += this.TopUndo_Click;
            this.CostOfCenterCheckList.setvalue += this.CC_CODE_TextChanged;
            this.CostOfCenterCheckList1.setvalue += this.CC_CODE1_TextChanged;
            this.TopControl.TopReverseClicked += this.TopReverse_Click;
            this.TopControl.TopPostClicked += this.TopPost_Click;
        }
        /// <summary>
        /// Attaches the handlers during initialization, ahead of ViewState loading and postback
        /// event handling, so the toolbar and picker events raised later in the request find their
        /// handlers.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.addEventHandlers();
        }
        /// <summary>
        /// Sets up the page. The first visit sets filter defaults, fills the currency list and
        /// binds the account grid; every request, first visit or postback, then sets which toolbar
        /// buttons are visible, leaving only Process, Reverse and Undo shown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Defaults written here survive postbacks through ViewState and control state, so they
            // are set only on the first visit; writing them again on postbacks would undo the
            // user's radio and currency choices.
            if (!IsPostBack)
            {
                this.all_posted_unposted_radio.Checked = true;
                this.all_costcenter_radio.Checked = true;
                this.all_verifed_unverified_radio.Checked = true;
                this.RadioButton1.Checked = true;
                // backpnl and the Reverse panel stay hidden until Process or Reverse shows them;
                // Undo and a finished action hide them again.
                this.backpnl.Visible = false;
                this.Reverse.Visible = false;
                this.TopControl.Top_ReverseEnable = true;

                // Loads the configured currencies. The dropdown shows CR_TITLE and posts back
                // CR_CODE, and that code is what ViewState["Currency"] and the debit and credit
                // fetches receive.
                envelope = VoucherEntry_BL.GetGLConfigureCurrencies();
                dsData = (DataSet)envelope.GetMaster();
                currency_dropdown.DataSource = dsData;
                currency_dropdown.DataTextField = "CR_TITLE";
                currency_dropdown.DataValueField = "CR_CODE";
                currency_dropdown.DataBind();
                // Posted and Verified use 2 for no filter and 0 or 1 for an equality test on
                // POST_TAG or VERIFIED; costcenter uses 0 for all and 1 for a range. Process casts
                // Posted and Verified straight to int, so these entries must exist before the
                // first Process click.
                ViewState["Posted"] = 2;
                ViewState["Verified"] = 2;
                ViewState["costcenter"] = 0;
                // Read after DataBind, SelectedValue returns the first currency's code, so Process
                // has a currency even when the user never touches the list. An empty currency list
                // gives an empty string here.
                ViewState["Currency"] = currency_dropdown.SelectedValue;
                // envelope at this point is the object just returned by GetGLConfigureCurrencies,
                // so GetAll receives that object. The result is stored in ViewState so that
                // clearing activity_check can bind the same list again without a new call.
                dsCUTSUP = (DataSet)knockoff_BL.GetAll(envelope).GetMaster();
                ViewState["CurrentFormDataStore"] = dsCUTSUP;
                // With no rows the grid is left unbound and nothing is selected; otherwise the
                // list is bound and its first row is preselected, which requires at least one item
                // to exist.
                if (dsCUTSUP.Tables[0].Rows.Count > 0)
                {
                    this.RadGrid1.DataSource = dsCUTSUP.Tables[0];
                    this.RadGrid1.DataBind();
                    (this.RadGrid1.MasterTableView.Items[0]).Selected = true;
                    this.Visible = true;
                }
                // Both range pickers start disabled to match the all cost centers default;
                // range_costcenter_radio_CheckedChanged enables them.
                this.CostOfCenterCheckList.modalEnabled(false);
                this.CostOfCenterCheckList1.modalEnabled(false);
            }

            //standard top button and the code used to make them visible and invisible according to the page requirements
            {
                // These settings run before any postback event handler, so a handler can still
                // change the toolbar for the current response, but the visibility set here is
                // applied again on the next request.
                TopControl.TopAddNewVisible = false;
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopSaveVisible = false;
                TopControl.TopNewVisible = false;
                TopControl.TopEditVisible = false;
                TopControl.TopDeleteVisible = false;
                TopControl.TopProcessVisible = true;
                TopControl.TopReverseVisible = true;
                TopControl.TopUndoVisible = true;
            }
        }
        /// <summary>
        /// Chooses the posted-only filter by storing 1 in ViewState["Posted"]. The handler clears
        /// the other two posted options itself so that only one of the three stays checked, and
        /// refreshes MainPnl so the cleared options show in the browser.
        /// </summary>
        protected void posted_radio_CheckedChanged(object sender, EventArgs e)
        {
            if (posted_radio.Checked == true)
            {
                ViewState["Posted"] = null;
                ViewState["Posted"] = 1;
                this.all_posted_unposted_radio.Checked = false;
                this.unposted_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Chooses the unposted-only filter by storing 0 in ViewState["Posted"], clearing the other
        /// two posted options and refreshing MainPnl.
        /// </summary>
        protected void unposted_radio_CheckedChanged(object sender, EventArgs e)
        {
            if (unposted_radio.Checked == true)
            {
                ViewState["Posted"] = null;
                ViewState["Posted"] = 0;
                this.all_posted_unposted_radio.Checked = false;
                this.posted_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Removes the verified filter by storing 2 in ViewState["Verified"], which makes Process
        /// add no VERIFIED clause. The two other verification options are cleared by hand.
        /// </summary>
        protected void all_verifed_unverified_radio_CheckedChanged(object sender, EventArgs e)
        {

            if (all_verifed_unverified_radio.Checked == true)
            {
                ViewState["Verified"] = null;
                ViewState["Verified"] = 2;
                this.verified_radio.Checked = false;
                this.unverified_radio.Checked = false;
            }
            MainPnl.Update();

        }
        /// <summary>
        /// Chooses the verified-only filter by storing 1 in ViewState["Verified"] and clearing the
        /// other verification options.
        /// </summary>
        protected void verified_radio_CheckedChanged(object sender, EventArgs e)
        {
            if (verified_radio.Checked == true)
            {
                ViewState["Verified"] = null;
                ViewState["Verified"] = 1;
                this.all_verifed_unverified_radio.Checked = false;
                this.unverified_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Chooses the unverified-only filter by storing 0 in ViewState["Verified"] and clearing
        /// the other verification options.
        /// </summary>
        protected void unverified_radio_CheckedChanged(object sender, EventArgs e)
        {

            if (unverified_radio.Checked == true)
            {
                ViewState["Verified"] = null;
                ViewState["Verified"] = 0;
                this.all_verifed_unverified_radio.Checked = false;
                this.verified_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Switches to all cost centers: stores 0, disables both pickers and blanks their codes and
        /// descriptions. Because Process reads the picker texts, this is what makes it send empty
        /// range bounds.
        /// </summary>
        protected void all_costcenter_radio_CheckedChanged(object sender, EventArgs e)
        {
            if (all_costcenter_radio.Checked == true)
            {
                ViewState["costcenter"] = null;
                ViewState["costcenter"] = 0;
                this.range_costcenter_radio.Checked = false;
                {
                    this.CostOfCenterCheckList.modalEnabled(false);
                    this.CostOfCenterCheckList1.modalEnabled(false);
                    this.CostOfCenterCheckList1.Text = "";
                    this.CostOfCenterCheckList.Text = "";
                    this.costcenter_desc.Text = "";
                    this.costcenter_desc1.Text = "";
                }
            }
            MainPnl.Update();

        }
        /// <summary>
        /// Switches to a cost center range: stores 1 and enables both pickers. Process reads the
        /// picker texts directly, so the range only narrows the lists once codes have been chosen.
        /// </summary>
        protected void range_costcenter_radio_CheckedChanged(object sender, EventArgs e)
        {
            if (range_costcenter_radio.Checked == true)
            {
                ViewState["costcenter"] = null;
                ViewState["costcenter"] = 1;
                this.all_costcenter_radio.Checked = false;
                this.CostOfCenterCheckList.modalEnabled(true);
                this.CostOfCenterCheckList1.modalEnabled(true);
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Removes the posted filter by storing 2 in ViewState["Posted"], which makes Process add
        /// no POST_TAG clause, and clears the other two posted options.
        /// </summary>
        protected void all_posted_unposted_radio_CheckedChanged(object sender, EventArgs e)
        {
            if (all_posted_unposted_radio.Checked == true)
            {
                ViewState["Posted"] = null;
                ViewState["Posted"] = 2;
                this.posted_radio.Checked = false;
                this.unposted_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Stores the chosen currency code. It is applied when Process next loads the debit and
        /// credit grids; no grid is reloaded here.
        /// </summary>
        protected void currency_dropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewState["Currency"] = currency_dropdown.SelectedValue;
            MainPnl.Update();
        }
        /// <summary>
        /// Raised by the first picker's setvalue event and shows the chosen center's Coa_title
        /// beside it. The sender is cast with as, so the handler depends on being raised only by a
        /// CostOfCenterCheckList.
        /// </summary>
        protected void CC_CODE_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList text = sender as UserControls.CheckLists.CostOfCenterCheckList;
            costcenter_desc.Text = text.Coa_title;
            MainPnl.Update();
        }
        /// <summary>
        /// Same as CC_CODE_TextChanged for the second picker, writing into costcenter_desc1.
        /// </summary>
        protected void CC_CODE1_TextChanged(object sender, EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList text = sender as UserControls.CheckLists.CostOfCenterCheckList;
            costcenter_desc1.Text = text.Coa_title;
            MainPnl.Update();
        }
        /// <summary>
        /// Telerik raises this when RadGrid1 needs data, for example on paging or filtering; it
        /// passes CST_CODE and CST_TITLE as the two filter columns to the custom paging helper.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadGrid1, knockoff_BL);
        }
        #region GridCustomPaging
        //This procedure is for Searching Custome paging of records

        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.AP.IBLKnockoff _bls)
        {
            // Reads the current filter text of the two named columns and passes it on as it is; a
            // column that is not filtered contributes its empty filter value.
            string filterCode = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
            string filterDescri = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
            // Only the current page is fetched: the page index and page size go to
            // GetGridPopulationResult together with the two filters and "1".
            int pageNo = GridID.CurrentPageIndex;
            int pagesize = GridID.PageSize;
            envelope = _bls.GetGridPopulationResult(pageNo, pagesize, filterCode, filterDescri, "1");
            DataSet Data = (DataSet)envelope.GetMaster();
            // The detail part carries the count of all matching rows. With custom paging the grid
            // sizes its pager from VirtualItemCount, so 95 matching rows at 10 per page give 10
            // pages even though only 10 rows are bound.
            int totalrows = (int)envelope.GetDetail();
            GridID.VirtualItemCount = totalrows;
            GridID.AllowPaging = true;
            GridID.AllowCustomPaging = true;
            // Inside NeedDataSource the grid binds itself after the handler returns, so the data
            // source is set here without a DataBind call.
            GridID.DataSource = Data;
            if (Data.Tables[0].Rows.Count > 0)
            {
            }
            MainPnl.Update();
        }
        #endregion
        //trigger on process button on top user control
        private void TopProcess_Click(object sender, EventArgs e)
        {
            UXUtilities.GLParameters(); // get all the GL parameters for the current company

            // Step 0 loads the debit and credit grids and shows the second panel. Step 1, reached
            // once a row is selected or an amount edited, pairs the selected rows and writes the
            // results; a successful write returns pnal_swap to 0.
            if (pnal_swap == 0)
            {

                this.Active_Filter = string.Empty;
                // The filter keeps rows whose KNOCKOFF_AMT is above zero. A Posted or Verified
                // value of 0 or 1 appends an equality clause on POST_TAG or VERIFIED; the value 2
                // appends nothing.
                Active_Filter = "KNOCKOFF_AMT > 0";
                int posttag = (int)ViewState["Posted"];
                int verified = (int)ViewState["Verified"];
                if (verified != 2)
                    Active_Filter += "and VERIFIED = '" + verified + "'";
                if (posttag != 2)
                    Active_Filter += "and POST_TAG = '" + posttag + "'";

                // Sums start at 0.00 so no earlier selection carries over, and the screen moves
                // from the first panel to the debit and credit panel.
                this.DebitSum.Text = "0.00";
                this.CreditSum.Text = "0.00";
                this.frontpnl.Visible = false;
                this.backpnl.Visible = true;
                this.Reverse.Visible = false;
                // The range bounds come from the picker texts, not from ViewState["costcenter"].
                // Dashes are stripped from the account and cost center codes before the lookup, so
                // a code shown as 1-02-003 is sent as 102003.
                costcenterfrom = this.CostOfCenterCheckList.Text;
                costcenterto = this.CostOfCenterCheckList1.Text; 

                // The account comes from the hidden field CodeValue and the last argument from the
                // hidden field cst_type; the currency is the code stored by the dropdown handler
                // or the first-load default.
                dsDetail = (DataSet)knockoff_BL.FetchDataForDebit(this.CodeValue.Value.Replace("-", string.Empty), ViewState["Currency"].ToString(), costcenterfrom.Replace ("-", string.Empty) , costcenterto.Replace ("-", string.Empty), UXUtilities.CompanyCode, UXUtilities.SiteCode,"","",this.cst_type.Value.ToString()).GetMaster();
                // The filter is set on the table's DefaultView and the view is bound, so rows
                // hidden by the filter stay in the DataSet that is stored in
                // ViewState["RadGrid2"].
                dsDetail.Tables[0].DefaultView.RowFilter = Active_Filter;
                this.RadGrid2.DataSource = dsDetail.Tables[0].DefaultView;
                this.RadGrid2.DataBind();
                // GridPopulation reads this stored set back when filtering the debit side by
                // voucher type and number.
                ViewState["RadGrid2"] = dsDetail;
                
                // Same steps for the credit side: FetchDataForCridit fills RadGrid3 and
                // ViewState["RadGrid3"], with the same account, currency, bounds and filter as the
                // debit side.
                dsDetail = (DataSet)knockoff_BL.FetchDataForCridit(CodeValue.Value.Replace("-", string.Empty), ViewState["Currency"].ToString(), costcenterfrom.Replace("-", string.Empty), costcenterto.Replace("-", string.Empty), UXUtilities.CompanyCode, UXUtilities.SiteCode, "", "", this.cst_type.Value.ToString()).GetMaster();
                dsDetail.Tables[0].DefaultView.RowFilter = Active_Filter;
                this.RadGrid3.DataSource = dsDetail.Tables[0].DefaultView;
                this.RadGrid3.DataBind();
                ViewState["RadGrid3"] = dsDetail;
                RadGrid2.Font.Size= FontUnit.XXSmall;
                RadGrid3.Font.Size = FontUnit.XXSmall;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                UXUtilities.Enabel_knockoff_Process(TopControl);
            }
            
            else if (pnal_swap == 1)
            {
                // Step 1 starts from empty selection tables, so Table and Table1 end up holding
                // only the rows selected at this click.
                ViewState["Table"] = null;
                ViewState["Table1"] = null;
                 // The two sums are compared as text. Both are written with double.ToString by the
                 // selection and edit handlers below, which keeps equal totals equal as text.
                 // Unequal text gives the must be equal message, and an empty box gives the not
                 // equal to 0 message.
                 if (this.CreditSum.Text == DebitSum.Text)
                    {
                        if (!string.IsNullOrEmpty(CreditSum.Text) && !string.IsNullOrEmpty(DebitSum.Text))
                        {
                            // Both sums must parse to more than zero before the selected rows are
                            // gathered and paired.
                            if (Convert.ToDecimal(CreditSum.Text) > 0 && Convert.ToDecimal(DebitSum.Text) > 0)
                            {

                                /**************************** Data selection code wriitten for getting selected data ******************************/

                                DataSet dt;
                                dt = new DataSet();
                                string ve_acc_code, ve_AMTSETOFF, ve_CO_CODE, ve_YEAR, ve_VCHR_TYPE, ve_VCHR_NO, ve_SITE_CODE, ve_KNOCKOFF_AMT, ve_CC_CODE, ve_DESC, ve_DOCTYPE, ve_VERIFIED, ve_POST_TAG, ve_TRANS_NO, ve_DOCTYPE_CODE, ve_TAX_CHALLAN_REC, ve_EXCL_TAX_AMT, ve_SALES_TAX_AMT, ve_SUPP_INV, ve_SUP_DOCNO;
                                double ve_CR_AMT, ve_knockoff_amt;
                                int ve_VCHR_PER, ids;
                                int errorval = 0;
                                DateTime ve_date;


                                // Copies each selected debit row into ViewState["Table"]. Data key
                                // values give the voucher identity and the stored amounts, while
                                // the amount to settle comes from cell 10, which
                                // knockoff_amt_TextChanged may have overwritten with an edited
                                // figure.
                                foreach (Telerik.Web.UI.GridDataItem selectedRow in RadGrid2.MasterTableView.GetSelectedItems())
                                {
                                    ve_acc_code = (selectedRow.GetDataKeyValue("ACC_CODE")).ToString();
                                    ve_AMTSETOFF = (selectedRow.GetDataKeyValue("AMTSETOFF")).ToString();

                                    // DATE and CR_AMT are parsed here, so a key value that does
                                    // not parse throws and ends the whole click before anything is
                                    // written.
                                    ve_date = Convert.ToDateTime(selectedRow.GetDataKeyValue("DATE").ToString());
                                    ve_CR_AMT = Convert.ToDouble(selectedRow.GetDataKeyValue("CR_AMT").ToString());
                                    ve_VCHR_TYPE = (selectedRow.GetDataKeyValue("VCHR_TYPE")).ToString();
                                    ve_VCHR_NO = (selectedRow.GetDataKeyValue("VCHR_NO")).ToString();
                                    // VCHR_PER goes through Conversion_DecimaltoString before the
                                    // int parse, and it is stored as that whole number, which lets
                                    // the update loop below parse it directly.
                                    ve_VCHR_PER = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(selectedRow.GetDataKeyValue("VCHR_PER").ToString()));
                                    ve_CO_CODE = (selectedRow.GetDataKeyValue("CO_CODE")).ToString();
                                    ve_YEAR = (selectedRow.GetDataKeyValue("YEAR")).ToString();
                                    ve_SITE_CODE = (selectedRow.GetDataKeyValue("SITE_CODE")).ToString();
                                    ve_KNOCKOFF_AMT = (selectedRow.GetDataKeyValue("KNOCKOFF_AMT")).ToString();

                                    ve_CC_CODE = (selectedRow.GetDataKeyValue("CC_CODE")).ToString();
                                    ve_DESC = (selectedRow.GetDataKeyValue("DESC")).ToString();
                                    ve_DOCTYPE = (selectedRow.GetDataKeyValue("DOCTYPE")).ToString();
                                    ve_VERIFIED = (selectedRow.GetDataKeyValue("VERIFIED")).ToString();
                                    ve_POST_TAG = (selectedRow.GetDataKeyValue("POST_TAG")).ToString();

                                    ve_TRANS_NO = (selectedRow.GetDataKeyValue("TRANS_NO")).ToString();
                                    ve_DOCTYPE_CODE = (selectedRow.GetDataKeyValue("DOCTYPE_CODE")).ToString();
                                    ve_TAX_CHALLAN_REC = (selectedRow.GetDataKeyValue("TAX_CHALLAN_REC")).ToString();
                                    ve_EXCL_TAX_AMT = (selectedRow.GetDataKeyValue("EXCL_TAX_AMT")).ToString();
                                    ve_SALES_TAX_AMT = (selectedRow.GetDataKeyValue("SALES_TAX_AMT")).ToString();

                                    ve_SUPP_INV = (selectedRow.GetDataKeyValue("SUPP_INV")).ToString();
                                    ve_SUP_DOCNO = (selectedRow.GetDataKeyValue("SUP_DOCNO")).ToString();



                                    // Cell 10 text is parsed with the current culture, like the
                                    // other Convert calls on this page, so it must use that
                                    // culture's decimal separator.
                                    ve_knockoff_amt = Convert.ToDouble(selectedRow.Cells[10].Text);

                                    // Index is RowIndex halved with integer division; RowIndex 8
                                    // gives 4. The toggle below uses it to find a row already
                                    // copied.
                                    ids = (((Telerik.Web.UI.GridItem)(selectedRow)).RowIndex / 2);
                                    dt = (DataSet)ViewState["Table"];
                                    // The first selected row creates the table. No column type is
                                    // given, so all 25 columns hold text, and later reads go
                                    // through ToString and Convert for that reason.
                                    if (dt == null)
                                    {
                                        DataTable dtable = new DataTable("Rows");
                                        dtable.Columns.Add("Index");
                                        dtable.Columns.Add("ACC_CODE");
                                        dtable.Columns.Add("AMTSETOFF");
                                        dtable.Columns.Add("DATE");
                                        dtable.Columns.Add("CR_AMT");
                                        dtable.Columns.Add("VCHR_TYPE");

                                        dtable.Columns.Add("VCHR_NO");
                                        dtable.Columns.Add("VCHR_PER");
                                        dtable.Columns.Add("CO_CODE");
                                        dtable.Columns.Add("YEAR");
                                        dtable.Columns.Add("SITE_CODE");

                                        dtable.Columns.Add("KNOCKOFF_AMT");
                                        dtable.Columns.Add("CC_CODE");
                                        dtable.Columns.Add("DESC");
                                        dtable.Columns.Add("DOCTYPE");
                                        dtable.Columns.Add("VERIFIED");
                                        dtable.Columns.Add("POST_TAG");
                                        dtable.Columns.Add("TRANS_NO");
                                        dtable.Columns.Add("DOCTYPE_CODE");
                                        dtable.Columns.Add("TAX_CHALLAN_REC");
                                        dtable.Columns.Add("EXCL_TAX_AMT");
                                        dtable.Columns.Add("SALES_TAX_AMT");
                                        dtable.Columns.Add("SUPP_INV");
                                        dtable.Columns.Add("SUP_DOCNO");
                                        // Kept beside KNOCKOFF_AMT: KNOCKOFF_AMT stays the stored
                                        // open amount, while knockoff_amt carries the amount to
                                        // settle, and the pairing loop reads and lowers
                                        // knockoff_amt.
                                        dtable.Columns.Add("knockoff_amt");
                                        dtable.Rows.Add(ids, ve_acc_code, ve_AMTSETOFF, ve_date, ve_CR_AMT, ve_VCHR_TYPE, ve_VCHR_NO, ve_VCHR_PER, ve_CO_CODE, ve_YEAR, ve_SITE_CODE, ve_KNOCKOFF_AMT, ve_CC_CODE, ve_DESC, ve_DOCTYPE, ve_VERIFIED, ve_POST_TAG,
                                                                    ve_TRANS_NO, ve_DOCTYPE_CODE, ve_TAX_CHALLAN_REC, ve_EXCL_TAX_AMT, ve_SALES_TAX_AMT, ve_SUPP_INV, ve_SUP_DOCNO, ve_knockoff_amt);
                                        DataSet ds = new DataSet("Rows");
                                        ds.Tables.Add(dtable);
                                        ViewState["Table"] = ds;


                                    }
                                    else
                                    {
                                        // A row whose Index is already in the table is deleted
                                        // rather than added twice, so a repeated Index toggles
                                        // that row out.
                                        if (dt.Tables[0].Rows.Count > 0)
                                        {

                                            // Index holds text, so the filter compares it as a
                                            // quoted value; Index 4 is matched as '4'.
                                            dt.Tables[0].DefaultView.RowFilter = "Index = '" + ids + "'";
                                            if (dt.Tables[0].DefaultView.Count > 0)
                                            {
                                                dt.Tables[0].DefaultView[0].Delete();
                                                ViewState["Table"] = dt;
                                            }
                                            else
                                            {
                                                // A new Index gets a row built field by field,
                                                // holding the same values the table's first row was
                                                // given through Rows.Add.
                                                DataRow dtrow = dt.Tables[0].NewRow();
                                                dtrow["Index"] = ids;
                                                dtrow["ACC_CODE"] = ve_acc_code;
                                                dtrow["AMTSETOFF"] = ve_AMTSETOFF;
                                                dtrow["DATE"] = ve_date;
                                                dtrow["CR_AMT"] = ve_CR_AMT;
                                                dtrow["VCHR_TYPE"] = ve_VCHR_TYPE;

                                                dtrow["VCHR_NO"] = ve_VCHR_NO;
                                                dtrow["VCHR_PER"] = ve_VCHR_PER;
                                                dtrow["CO_CODE"] = ve_CO_CODE;
                                                dtrow["YEAR"] = ve_YEAR;
                                                dtrow["SITE_CODE"] = ve_SITE_CODE;

                                                dtrow["KNOCKOFF_AMT"] = ve_KNOCKOFF_AMT;
                                                dtrow["CC_CODE"] = ve_CC_CODE;
                                                dtrow["DESC"] = ve_DESC;
                                                dtrow["DOCTYPE"] = ve_DOCTYPE;
                                                dtrow["VERIFIED"] = ve_VERIFIED;
                                                dtrow["POST_TAG"] = ve_POST_TAG;
                                                dtrow["TRANS_NO"] = ve_TRANS_NO;
                                                dtrow["DOCTYPE_CODE"] = ve_DOCTYPE_CODE;
                                                dtrow["TAX_CHALLAN_REC"] = ve_TAX_CHALLAN_REC;
                                                dtrow["EXCL_TAX_AMT"] = ve_EXCL_TAX_AMT;
                                                dtrow["SALES_TAX_AMT"] = ve_SALES_TAX_AMT;
                                                dtrow["SUPP_INV"] = ve_SUPP_INV;
                                                dtrow["SUP_DOCNO"] = ve_SUP_DOCNO;
                                                dtrow["knockoff_amt"] = ve_knockoff_amt;


                                                dt.Tables[0].Rows.Add(dtrow);
                                                ViewState["Table"] = dt;
                                            }
                                        }
                                        else
                                        {
                                            // Reached when the table exists but no rows are left
                                            // in it; the row is added the same way.
                                            DataRow dtrow = dt.Tables[0].NewRow();
                                            dtrow["Index"] = ids;
                                            dtrow["ACC_CODE"] = ve_acc_code;
                                            dtrow["AMTSETOFF"] = ve_AMTSETOFF;
                                            dtrow["DATE"] = ve_date;
                                            dtrow["CR_AMT"] = ve_CR_AMT;
                                            dtrow["VCHR_TYPE"] = ve_VCHR_TYPE;

                                            dtrow["VCHR_NO"] = ve_VCHR_NO;
                                            dtrow["VCHR_PER"] = ve_VCHR_PER;
                                            dtrow["CO_CODE"] = ve_CO_CODE;
                                            dtrow["YEAR"] = ve_YEAR;
                                            dtrow["SITE_CODE"] = ve_SITE_CODE;

                                            dtrow["KNOCKOFF_AMT"] = ve_KNOCKOFF_AMT;
                                            dtrow["CC_CODE"] = ve_CC_CODE;
                                            dtrow["DESC"] = ve_DESC;
                                            dtrow["DOCTYPE"] = ve_DOCTYPE;
                                            dtrow["VERIFIED"] = ve_VERIFIED;
                                            dtrow["POST_TAG"] = ve_POST_TAG;
                                            dtrow["TRANS_NO"] = ve_TRANS_NO;
                                            dtrow["DOCTYPE_CODE"] = ve_DOCTYPE_CODE;
                                            dtrow["TAX_CHALLAN_REC"] = ve_TAX_CHALLAN_REC;
                                            dtrow["EXCL_TAX_AMT"] = ve_EXCL_TAX_AMT;
                                            dtrow["SALES_TAX_AMT"] = ve_SALES_TAX_AMT;
                                            dtrow["SUPP_INV"] = ve_SUPP_INV;
                                            dtrow["SUP_DOCNO"] = ve_SUP_DOCNO;
                                            dtrow["knockoff_amt"] = ve_knockoff_amt;

                                            dt.Tables[0].Rows.Add(dtrow);
                                            ViewState["Table"] = dt;

                                        }
                                    }

                                }



                                /************************** 2nd dataset code***********************************************/
                                foreach (Telerik.Web.UI.GridDataItem selectedRow in RadGrid3.MasterTableView.GetSelectedItems())
                                {
                                    // Credit side: the same copy and toggle as the debit loop,
                                    // from the rows selected in RadGrid3 into ViewState["Table1"].
                                    ve_acc_code = (selectedRow.GetDataKeyValue("ACC_CODE")).ToString();
                                    ve_AMTSETOFF = (selectedRow.GetDataKeyValue("AMTSETOFF")).ToString();



                                    ve_date = Convert.ToDateTime(selectedRow.GetDataKeyValue("DATE").ToString());
                                    ve_CR_AMT = Convert.ToDouble(selectedRow.GetDataKeyValue("CR_AMT").ToString());
                                    ve_VCHR_TYPE = (selectedRow.GetDataKeyValue("VCHR_TYPE")).ToString();
                                    ve_VCHR_NO = (selectedRow.GetDataKeyValue("VCHR_NO")).ToString();
                                    ve_VCHR_PER = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(selectedRow.GetDataKeyValue("VCHR_PER").ToString()));
                                    ve_CO_CODE = (selectedRow.GetDataKeyValue("CO_CODE")).ToString();
                                    ve_YEAR = (selectedRow.GetDataKeyValue("YEAR")).ToString();
                                    ve_SITE_CODE = (selectedRow.GetDataKeyValue("SITE_CODE")).ToString();
                                    ve_KNOCKOFF_AMT = (selectedRow.GetDataKeyValue("KNOCKOFF_AMT")).ToString();

                                    ve_CC_CODE = (selectedRow.GetDataKeyValue("CC_CODE")).ToString();
                                    ve_DESC = (selectedRow.GetDataKeyValue("DESC")).ToString();
                                    ve_DOCTYPE = (selectedRow.GetDataKeyValue("DOCTYPE")).ToString();
                                    ve_VERIFIED = (selectedRow.GetDataKeyValue("VERIFIED")).ToString();
                                    ve_POST_TAG = (selectedRow.GetDataKeyValue("POST_TAG")).ToString();

                                    ve_TRANS_NO = (selectedRow.GetDataKeyValue("TRANS_NO")).ToString();
                                    ve_DOCTYPE_CODE = (selectedRow.GetDataKeyValue("DOCTYPE_CODE")).ToString();
                                    ve_TAX_CHALLAN_REC = (selectedRow.GetDataKeyValue("TAX_CHALLAN_REC")).ToString();
                                    ve_EXCL_TAX_AMT = (selectedRow.GetDataKeyValue("EXCL_TAX_AMT")).ToString();
                                    ve_SALES_TAX_AMT = (selectedRow.GetDataKeyValue("SALES_TAX_AMT")).ToString();

                                    ve_SUPP_INV = (selectedRow.GetDataKeyValue("SUPP_INV")).ToString();
                                    ve_SUP_DOCNO = (selectedRow.GetDataKeyValue("SUP_DOCNO")).ToString();


                                    // As on the debit side, the amount to settle comes from cell
                                    // 10, which may hold an edited figure.
                                    ve_knockoff_amt = Convert.ToDouble(selectedRow.Cells[10].Text);

                                    // Same Index rule as the debit loop: RowIndex halved with
                                    // integer division.
                                    ids = (((Telerik.Web.UI.GridItem)(selectedRow)).RowIndex / 2);
                                    dt = (DataSet)ViewState["Table1"];
                                    // The first selected credit row creates the 25-column text
                                    // table; later rows are added or toggled out.
                                    if (dt == null)
                                    {
                                        DataTable dtable = new DataTable("Rows");
                                        dtable.Columns.Add("Index");
                                        dtable.Columns.Add("ACC_CODE");
                                        dtable.Columns.Add("AMTSETOFF");
                                        dtable.Columns.Add("DATE");
                                        dtable.Columns.Add("CR_AMT");
                                        dtable.Columns.Add("VCHR_TYPE");

                                        dtable.Columns.Add("VCHR_NO");
                                        dtable.Columns.Add("VCHR_PER");
                                        dtable.Columns.Add("CO_CODE");
                                        dtable.Columns.Add("YEAR");
                                        dtable.Columns.Add("SITE_CODE");

                                        dtable.Columns.Add("KNOCKOFF_AMT");
                                        dtable.Columns.Add("CC_CODE");
                                        dtable.Columns.Add("DESC");
                                        dtable.Columns.Add("DOCTYPE");
                                        dtable.Columns.Add("VERIFIED");
                                        dtable.Columns.Add("POST_TAG");
                                        dtable.Columns.Add("TRANS_NO");
                                        dtable.Columns.Add("DOCTYPE_CODE");
                                        dtable.Columns.Add("TAX_CHALLAN_REC");
                                        dtable.Columns.Add("EXCL_TAX_AMT");
                                        dtable.Columns.Add("SALES_TAX_AMT");
                                        dtable.Columns.Add("SUPP_INV");
                                        dtable.Columns.Add("SUP_DOCNO");
                                        dtable.Columns.Add("knockoff_amt");
                                        dtable.Rows.Add(ids, ve_acc_code, ve_AMTSETOFF, ve_date, ve_CR_AMT, ve_VCHR_TYPE, ve_VCHR_NO, ve_VCHR_PER, ve_CO_CODE, ve_YEAR, ve_SITE_CODE, ve_KNOCKOFF_AMT, ve_CC_CODE, ve_DESC, ve_DOCTYPE, ve_VERIFIED, ve_POST_TAG,
                                                                    ve_TRANS_NO, ve_DOCTYPE_CODE, ve_TAX_CHALLAN_REC, ve_EXCL_TAX_AMT, ve_SALES_TAX_AMT, ve_SUPP_INV, ve_SUP_DOCNO, ve_knockoff_amt);
                                        DataSet ds = new DataSet("Rows");
                                        ds.Tables.Add(dtable);
                                        ViewState["Table1"] = ds;


                                    }
                                    else
                                    {
                                        // A repeated Index on the credit side deletes the copied
                                        // row instead of adding it again.
                                        if (dt.Tables[0].Rows.Count > 0)
                                        {

                                            dt.Tables[0].DefaultView.RowFilter = "Index = '" + ids + "'";
                                            if (dt.Tables[0].DefaultView.Count > 0)
                                            {
                                                dt.Tables[0].DefaultView[0].Delete();
                                                ViewState["Table1"] = dt;

                                            }
                                            else
                                            {
                                                DataRow dtrow = dt.Tables[0].NewRow();
                                                dtrow["Index"] = ids;
                                                dtrow["ACC_CODE"] = ve_acc_code;
                                                dtrow["AMTSETOFF"] = ve_AMTSETOFF;
                                                dtrow["DATE"] = ve_date;
                                                dtrow["CR_AMT"] = ve_CR_AMT;
                                                dtrow["VCHR_TYPE"] = ve_VCHR_TYPE;

                                                dtrow["VCHR_NO"] = ve_VCHR_NO;
                                                dtrow["VCHR_PER"] = ve_VCHR_PER;
                                                dtrow["CO_CODE"] = ve_CO_CODE;
                                                dtrow["YEAR"] = ve_YEAR;
                                                dtrow["SITE_CODE"] = ve_SITE_CODE;

                                                dtrow["KNOCKOFF_AMT"] = ve_KNOCKOFF_AMT;
                                                dtrow["CC_CODE"] = ve_CC_CODE;
                                                dtrow["DESC"] = ve_DESC;
                                                dtrow["DOCTYPE"] = ve_DOCTYPE;
                                                dtrow["VERIFIED"] = ve_VERIFIED;
                                                dtrow["POST_TAG"] = ve_POST_TAG;
                                                dtrow["TRANS_NO"] = ve_TRANS_NO;
                                                dtrow["DOCTYPE_CODE"] = ve_DOCTYPE_CODE;
                                                dtrow["TAX_CHALLAN_REC"] = ve_TAX_CHALLAN_REC;
                                                dtrow["EXCL_TAX_AMT"] = ve_EXCL_TAX_AMT;
                                                dtrow["SALES_TAX_AMT"] = ve_SALES_TAX_AMT;
                                                dtrow["SUPP_INV"] = ve_SUPP_INV;
                                                dtrow["SUP_DOCNO"] = ve_SUP_DOCNO;
                                                dtrow["knockoff_amt"] = ve_knockoff_amt;

                                                dt.Tables[0].Rows.Add(dtrow);
                                                ViewState["Table1"] = dt;
                                            }
                                        }
                                        else
                                        {
                                            DataRow dtrow = dt.Tables[0].NewRow();
                                            dtrow["Index"] = ids;
                                            dtrow["ACC_CODE"] = ve_acc_code;
                                            dtrow["AMTSETOFF"] = ve_AMTSETOFF;
                                            dtrow["DATE"] = ve_date;
                                            dtrow["CR_AMT"] = ve_CR_AMT;
                                            dtrow["VCHR_TYPE"] = ve_VCHR_TYPE;

                                            dtrow["VCHR_NO"] = ve_VCHR_NO;
                                            dtrow["VCHR_PER"] = ve_VCHR_PER;
                                            dtrow["CO_CODE"] = ve_CO_CODE;
                                            dtrow["YEAR"] = ve_YEAR;
                                            dtrow["SITE_CODE"] = ve_SITE_CODE;

                                            dtrow["KNOCKOFF_AMT"] = ve_KNOCKOFF_AMT;
                                            dtrow["CC_CODE"] = ve_CC_CODE;
                                            dtrow["DESC"] = ve_DESC;
                                            dtrow["DOCTYPE"] = ve_DOCTYPE;
                                            dtrow["VERIFIED"] = ve_VERIFIED;
                                            dtrow["POST_TAG"] = ve_POST_TAG;
                                            dtrow["TRANS_NO"] = ve_TRANS_NO;
                                            dtrow["DOCTYPE_CODE"] = ve_DOCTYPE_CODE;
                                            dtrow["TAX_CHALLAN_REC"] = ve_TAX_CHALLAN_REC;
                                            dtrow["EXCL_TAX_AMT"] = ve_EXCL_TAX_AMT;
                                            dtrow["SALES_TAX_AMT"] = ve_SALES_TAX_AMT;
                                            dtrow["SUPP_INV"] = ve_SUPP_INV;
                                            dtrow["SUP_DOCNO"] = ve_SUP_DOCNO;
                                            dtrow["knockoff_amt"] = ve_knockoff_amt;

                                            dt.Tables[0].Rows.Add(dtrow);
                                            ViewState["Table1"] = dt;

                                        }
                                    }

                                }


                                /************** kEEPING DataTable IN Two  Datasets according Debit & Credit ***********/

                                DataSet dtktmp = new DataSet();
                                // Copies of the credit selection taken before pairing are held
                                // here.
                                DataSet dtcrtmp = new DataSet();
                                DataSet dt1 = new DataSet();
                                DataSet dt2 = new DataSet();
                                // dtktmp and dtcrtmp are the working debit and credit tables that
                                // the pairing loop changes in place.
                                dtktmp = (DataSet)ViewState["Table"];
                                dtcrtmp = (DataSet)ViewState["Table1"];
                                // A side with nothing selected becomes an empty table, so its row
                                // count below reads 0 and the both sides message is shown instead
                                // of a null failure.
                                if (dtktmp == null) { dtktmp = new DataSet(); dtktmp.Tables.Add(new DataTable("Rows")); }
                                if (dtcrtmp == null) { dtcrtmp = new DataSet(); dtcrtmp.Tables.Add(new DataTable("Rows")); }
                                // dt1 and dt2 are copies taken before pairing, so they keep the
                                // original AMTSETOFF and knockoff_amt after the loop has changed
                                // dtktmp and dtcrtmp. Their rows stay in the same order, and the
                                // update loops read amounts from a copy by the same position used
                                // in the working table.
                                dt1.Merge(dtktmp.Copy());
                                dt2.Merge(dtcrtmp.Copy());

                                DataSet dtnew = new DataSet();



                                /****************** Saving Knock Off Data to Database *****************************/
                                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_TRACKKNOCKOFF");
                                // Created here for the write calls: UpdateVchrDetail for each
                                // selected row, then Insert for each pair.
                                iSherp_Core.AP.IBLKnockoff BLknockoff = new GLSetup.AP.Knockoff_BL();
                                iSherp_Core.IEnvelope ERnew = new iSherp_Core.Envelope();
                                iSherp_Core.IEnvelope ERnew1 = new iSherp_Core.Envelope();



                                /************** Logic for knockoff on First  & Second grid ***********/
                                int Gdt1rowcount = dtktmp.Tables[0].Rows.Count;
                                // The row counts are taken before pairing and decide whether any
                                // pairing or writing happens.
                                int Gdt2rowcount = dtcrtmp.Tables[0].Rows.Count;
                                // pri and cri are one-based cursors into the debit and credit
                                // tables; ikp and ikc are the zero-based row positions taken from
                                // them on each pass.
                                int pri = 1, cri = 1;
                                bool innerP = true;
                                bool chkbreak = false;
                                decimal orgqty = 0;
                                decimal InnerVal = 0;
                                int ikp = 0; int ikc = 0;
                                // Each entry records the debit row position, the credit row
                                // position and the amount settled between them; the tracking
                                // inserts are written from this list in order.
                                List<Tuple<int, int, decimal>> matches = new List<Tuple<int, int, decimal>>();
                                decimal ktmpamt = 0, crtmpamt = 0, tmptkoff = 0, kfinal = 0, ckoff = 0, kfinalocrg = 0, ckoffoc = 0;


                                // Pairing and writing run only when both sides have at least one
                                // row; otherwise the both sides message is shown and nothing is
                                // written.
                                if (Gdt1rowcount > 0 && Gdt2rowcount > 0)
                                {
                                    // Pairs rows in order: the current debit is set against
                                    // credits until it is used up, then the next debit continues
                                    // with the credit the cursor stands on. With debits 100 and 50
                                    // and credits 70 and 80, 70 moves from debit 0 to credit 0, 30
                                    // from debit 0 to credit 1, then 50 from debit 1 to credit 1,
                                    // giving three matches.
                                    while (innerP == true && pri > 0)
                                    {
                                        innerP = false;
                                        chkbreak = false;
                                        ikp = pri - 1;
                                        // orgqty is the debit's remaining amount, kept locally and
                                        // lowered as credits take from it.
                                        orgqty = Convert.ToDecimal(dtktmp.Tables[0].Rows[ikp]["knockoff_amt"].ToString());


                                        // Runs over credits for the current debit. chkbreak ends
                                        // it when the debit is used up, and the exact-match branch
                                        // leaves it with break.
                                        while (chkbreak == false && cri > 0)
                                        {
                                            innerP = true;
                                            ikc = cri - 1;
                                            // InnerVal is read from the row each time, so a credit
                                            // partly used by an earlier debit offers only what is
                                            // left; in the example above, credit 1 offers 80, then
                                            // 50 after 30 has been taken.
                                            InnerVal = Convert.ToDecimal(dtcrtmp.Tables[0].Rows[ikc]["knockoff_amt"].ToString());
                                            // The amount moved is the smaller of the two open
                                            // amounts; on a tie orgqty is used, which is the same
                                            // value.
                                            if (InnerVal < orgqty)
                                                tmptkoff = InnerVal;
                                            else
                                                tmptkoff = orgqty;
                                            // The moved amount is added to the debit's AMTSETOFF
                                            // and taken from its knockoff_amt: with AMTSETOFF 0,
                                            // knockoff_amt 100 and 70 moved, the row becomes 70
                                            // and 30.
                                            kfinalocrg = Convert.ToDecimal(dtktmp.Tables[0].Rows[ikp]["AMTSETOFF"].ToString());
                                            ckoffoc = Convert.ToDecimal(dtktmp.Tables[0].Rows[ikp]["knockoff_amt"].ToString());
                                            kfinal = kfinalocrg + tmptkoff;
                                            ckoff = ckoffoc - tmptkoff;
                                            dtktmp.Tables[0].Rows[ikp]["AMTSETOFF"] = kfinal.ToString();
                                            dtktmp.Tables[0].Rows[ikp]["knockoff_amt"] = ckoff.ToString();
                                            dtktmp.AcceptChanges();
                                            kfinal = new decimal();
                                            ckoff = new decimal();
                                            // The same move is applied to the credit row: its
                                            // AMTSETOFF rises and its knockoff_amt falls by the
                                            // moved amount.
                                            ktmpamt = Convert.ToDecimal(dtcrtmp.Tables[0].Rows[ikc]["AMTSETOFF"].ToString());
                                            crtmpamt = Convert.ToDecimal(dtcrtmp.Tables[0].Rows[ikc]["knockoff_amt"].ToString());
                                            kfinal = ktmpamt + tmptkoff;
                                            ckoff = crtmpamt - tmptkoff;
                                            dtcrtmp.Tables[0].Rows[ikc]["AMTSETOFF"] = kfinal.ToString();
                                            dtcrtmp.Tables[0].Rows[ikc]["knockoff_amt"] = ckoff.ToString();
                                            dtcrtmp.AcceptChanges();
                                            // Every pass of the inner loop records a match,
                                            // including a pass that settles a debit and a credit
                                            // together.
                                            matches.Add(new Tuple<int, int, decimal>(ikp, ikc, tmptkoff));

                                            if (errorval != 0)
                                            {

                                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error While Inserting Data');</script>", false);
                                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                                                this.Reverse.Visible = false;
                                                this.backpnl.Visible = false;
                                                this.frontpnl.Visible = true;
                                            }


                                            else
                                            {
                                                // An exact match settles both rows at once. Matching
                                                // then moves to the next debit and credit, or ends
                                                // when either side has no rows left.
                                                if (orgqty == InnerVal)
                                                {
                                                    chkbreak = true;
                                                    // Both cursors move on only when each side has a
                                                    // further row. When the selected debits and credits
                                                    // total the same, the last debit and the last credit
                                                    // are used up together, so pairing ends through this
                                                    // else.
                                                    if (pri < dtktmp.Tables[0].Rows.Count && cri < dtcrtmp.Tables[0].Rows.Count)
                                                    {
                                                        pri++;
                                                        cri++;
                                                    }
                                                    else
                                                        innerP = false;
                                                    break;
                                                }
                                                else
                                                {
                                                    // Otherwise only one side is used up: both local
                                                    // amounts drop by the moved amount, and the cursor
                                                    // of the side that reached zero moves on.
                                                    orgqty = orgqty - tmptkoff;
                                                    InnerVal = InnerVal - tmptkoff;
                                                    if (orgqty == 0)
                                                    {
                                                        chkbreak = true;
                                                        // The debit is used up: the inner loop stops and the
                                                        // next debit is taken, continuing with the same
                                                        // credit, which still has an amount left.
                                                        if (pri <= dtktmp.Tables[0].Rows.Count) pri++;

                                                    }
                                                    else if (InnerVal == 0)
                                                    {
                                                        // The credit is used up: the inner loop goes on with
                                                        // the next credit against what remains of the same
                                                        // debit.
                                                        if (cri <= dtcrtmp.Tables[0].Rows.Count) cri++;

                                                    }

                                                }
                                            }

                                        }
                                        /************** End Logic for knockoff on First  & Second grid ***********/

                                    }

                                    /*************** Finanalizing out put in Database ********* */
                                    {
                                        string cur2 = "", cur_year2 = "", vchr_no2 = "", site_code2 = "";
                                        int cur_period2 = 0;
                                        int trans_type2 = 0;
                                        decimal total_mtm_amount_cr1 = 0;
                                        string DOC_TYPE = "", src_doc_type_code = "", sup_invoiceno = "";
                                        decimal total_mtm_amount_dr1 = 0;
                                        int resultval = new int();

                                        // Writes each credit row through UpdateVchrDetail.
                                        // Identity fields come from dtcrtmp, while the two amounts
                                        // come from dt2, so the call gets the amount to settle and
                                        // the AMTSETOFF held before pairing.
                                        for (int si = 0; si < dtcrtmp.Tables[0].Rows.Count; si++)
                                        {
                                            cur2 = dtcrtmp.Tables[0].Rows[si]["CO_CODE"].ToString();
                                            cur_year2 = dtcrtmp.Tables[0].Rows[si]["YEAR"].ToString();
                                            cur_period2 = Convert.ToInt32(dtcrtmp.Tables[0].Rows[si]["VCHR_PER"].ToString());
                                            vchr_no2 = dtcrtmp.Tables[0].Rows[si]["VCHR_NO"].ToString();
                                            // TRANS_NO goes through Conversion_DecimaltoString
                                            // before the int parse, while VCHR_PER was already
                                            // stored as a whole number by the selection loop and
                                            // is parsed directly.
                                            trans_type2 = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(dtcrtmp.Tables[0].Rows[si]["TRANS_NO"].ToString()));
                                            DOC_TYPE = dtcrtmp.Tables[0].Rows[si]["DOCTYPE"].ToString();
                                            total_mtm_amount_cr1 = Convert.ToDecimal(dt2.Tables[0].Rows[si]["knockoff_amt"].ToString());
                                            src_doc_type_code = dtcrtmp.Tables[0].Rows[si]["DOCTYPE_CODE"].ToString();
                                            sup_invoiceno = dtcrtmp.Tables[0].Rows[si]["SUPP_INV"].ToString();
                                            site_code2 = dtcrtmp.Tables[0].Rows[si]["SITE_CODE"].ToString();
                                            // Read from the pre-pairing copy dt2, not from the
                                            // working row, whose AMTSETOFF the pairing loop has
                                            // raised.
                                            total_mtm_amount_dr1 = Convert.ToDecimal(dt2.Tables[0].Rows[si]["AMTSETOFF"].ToString());


                                            resultval = BLknockoff.UpdateVchrDetail(cur2, cur_year2, cur_period2, vchr_no2, trans_type2, DOC_TYPE,
                                                                            total_mtm_amount_cr1, src_doc_type_code, sup_invoiceno, site_code2, total_mtm_amount_dr1);
                                            
                                            // A result of 0 or less stops the remaining credit
                                            // updates, and the debit updates and tracking inserts
                                            // below do not run.
                                            if (resultval > 0)
                                            { } else { resultval = 0; break; }
                                        }
                                        // Debit rows are written the same way from dtktmp and dt1,
                                        // and only while every update so far has returned a
                                        // positive result.
                                        for (int si = 0; resultval > 0 && si < dtktmp.Tables[0].Rows.Count; si++)
                                        {
                                             cur2 = dtktmp.Tables[0].Rows[si]["CO_CODE"].ToString();
                                             cur_year2 = dtktmp.Tables[0].Rows[si]["YEAR"].ToString();
                                             cur_period2 = Convert.ToInt32(dtktmp.Tables[0].Rows[si]["VCHR_PER"].ToString());
                                             vchr_no2 = dtktmp.Tables[0].Rows[si]["VCHR_NO"].ToString();
                                             trans_type2 = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(dtktmp.Tables[0].Rows[si]["TRANS_NO"].ToString()));
                                             DOC_TYPE = dtktmp.Tables[0].Rows[si]["DOCTYPE"].ToString();
                                             total_mtm_amount_cr1 = Convert.ToDecimal(dt1.Tables[0].Rows[si]["knockoff_amt"].ToString());
                                             src_doc_type_code = dtktmp.Tables[0].Rows[si]["DOCTYPE_CODE"].ToString();
                                             sup_invoiceno = dtktmp.Tables[0].Rows[si]["SUPP_INV"].ToString();
                                            site_code2 = dtktmp.Tables[0].Rows[si]["SITE_CODE"].ToString();
                                            total_mtm_amount_dr1 = Convert.ToDecimal(dt1.Tables[0].Rows[si]["AMTSETOFF"].ToString());

                                            resultval = BLknockoff.UpdateVchrDetail(cur2, cur_year2, cur_period2, vchr_no2, trans_type2, DOC_TYPE,
                                                                total_mtm_amount_cr1, src_doc_type_code, sup_invoiceno, site_code2, total_mtm_amount_dr1);

                                             if (resultval > 0)
                                             { } else { resultval = 0; break; }
                                         }
                                      
                                          /************************ END - SP For AMTSETOFF on TR_VCHR_DETAIL Table  ************************** */
                                       
                                        GLDataLayer.iSherpDbContext.GetSchemaObject("PKG_DOC_KNOCKOFF");

                                        // Writes one tracking record per match: debit row si,
                                        // credit row ci and the amount moved between them.
                                        for (int mi = 0; resultval != 0 && mi < matches.Count; mi++)
                                        {
                                            // Source fields come from the debit row si and target
                                            // fields from the credit row ci named in the match.
                                            int si = matches[mi].Item1, ci = matches[mi].Item2;
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_YEAR_SRC = dtktmp.Tables[0].Rows[si]["YEAR"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_PERIOD_SRC = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(dtktmp.Tables[0].Rows[si]["VCHR_PER"].ToString()));
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_VCHRTYPE_SRC = dtktmp.Tables[0].Rows[si]["VCHR_TYPE"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_VCHRNO_SRC = dtktmp.Tables[0].Rows[si]["VCHR_NO"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_TRANSNO_SRC = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(dtktmp.Tables[0].Rows[si]["TRANS_NO"].ToString()));
                                            // Both open tags and the post tag are written as "0",
                                            // TK_SER_NO as 1 and TK_GAINLOSS as 0 for every pair.
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_KNOPEN_TAG_SRC = "0";
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_NO_SRC = dtktmp.Tables[0].Rows[si]["SUP_DOCNO"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_TYPE_SRC = dtktmp.Tables[0].Rows[si]["DOCTYPE"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SRC_DOC_TYPE_CODE = dtktmp.Tables[0].Rows[si]["DOCTYPE_CODE"].ToString();
                                            // The account is CodeValue with dashes removed, the
                                            // same form used when the grids were loaded.
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_ACC_CODE = CodeValue.Value.Replace("-", string.Empty);
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SITECODE_SRC = dtktmp.Tables[0].Rows[si]["SITE_CODE"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_AMOUNT = Convert.ToDecimal(dtktmp.Tables[0].Rows[si]["AMTSETOFF"].ToString());
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_CO_CODE = dtktmp.Tables[0].Rows[si]["CO_CODE"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SER_NO = 1;
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_GAINLOSS = 0;
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_YEAR_TGT = dtcrtmp.Tables[0].Rows[ci]["YEAR"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_PERIOD_TGT = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(dtcrtmp.Tables[0].Rows[ci]["VCHR_PER"].ToString()));
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_VCHRTYPE_TGT = dtcrtmp.Tables[0].Rows[ci]["VCHR_TYPE"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_VCHRNO_TGT = dtcrtmp.Tables[0].Rows[ci]["VCHR_NO"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_TRANSNO_TGT = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(dtcrtmp.Tables[0].Rows[ci]["TRANS_NO"].ToString()));
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_KNOPEN_TAG_TGT = "0";
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_NO_TGT = dtcrtmp.Tables[0].Rows[ci]["SUP_DOCNO"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_TYPE_TGT = dtcrtmp.Tables[0].Rows[ci]["DOCTYPE"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_TYPE_CODE = dtcrtmp.Tables[0].Rows[ci]["DOCTYPE_CODE"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_PST_TAG = "0";
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SITECODE_TGT = dtcrtmp.Tables[0].Rows[ci]["SITE_CODE"].ToString();
                                            // TK_AMOUNT and TK_CO_CODE were set above from the
                                            // debit row. These later assignments take the match's
                                            // amount and the credit row's company, and those are
                                            // the values that get inserted.
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_AMOUNT = matches[mi].Item3;
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_CO_CODE = dtcrtmp.Tables[0].Rows[ci]["CO_CODE"].ToString();
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SER_NO = 1;
                                            GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF.TK_GAINLOSS = 0;
                                            ERnew.SetMaster(GLDataLayer.iSherpDbContext.PKG_DOC_KNOCKOFF);

                                            // Insert's result replaces resultval; a result of 0
                                            // stops the remaining inserts and skips the success
                                            // branch.
                                            resultval = BLknockoff.Insert(ERnew);
                                        }
                                        // On success the page returns to the first panel and
                                        // pnal_swap goes back to 0, so the next Process click
                                        // loads fresh debit and credit grids.
                                        if (resultval != 0)
                                        {
                                            pnal_swap = 0;
                                            this.Reverse.Visible = false;
                                            this.backpnl.Visible = false;
                                            this.frontpnl.Visible = true;
                                           
                                            UXUtilities.Enabel_forkncoff(TopControl);
                                            // JavaScriptStringEncode escapes the account code so
                                            // it stays inside the quoted string of the alert
                                            // script.
                                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('KnockOff sucesfully perform on " + System.Web.HttpUtility.JavaScriptStringEncode(CodeValue.Value) + "');</script>", false);
                                            MainPnl.Update();
                                        }
                                    }
                                }

                                else
                                {
                                    // These message branches restore the toolbar through
                                    // EnableSave_UndoTopControl and leave pnal_swap at 1, so
                                    // correcting the selection and clicking Process again retries
                                    // the pairing step.
                                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Row(s) selection required from both side');</script>", false);
                                }
                            }

                        }
                        else
                        {
                            // Reached when either sum box is empty.
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Sum of Debit and Credit Should not be equal to 0');</script>", false);

                        }
                    }
                    else
                    {
                        // Reached when the two sums differ as text.
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Sum of Debit and Credit Should be equal');</script>", false);
                    }
                
            }
            // Both update panels are refreshed whichever step ran, so panel visibility and toolbar
            // changes reach the browser.
            MainPnl.Update();
            TopPnl.Update();

        }
        #region RadGrid2_ItemDataBound
        /// <summary>
        /// Adds each data row's KNOCKOFF_AMT to total and writes the sum into the footer. The
        /// footer binds after the data rows, so it sees the full sum: rows of 1000 and 234.5 show
        /// Total: 1,234.5. A sum of zero formats as an empty string, because every digit place in
        /// #,#.## is optional.
        /// </summary>
        protected void RadGrid2_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                Telerik.Web.UI.GridDataItem datarow = e.Item as Telerik.Web.UI.GridDataItem;
                // The cell text is parsed with the current culture; text that does not parse
                // throws during binding.
                double t = Convert.ToDouble(datarow["KNOCKOFF_AMT"].Text);
                total += t;

            }
            if (e.Item is Telerik.Web.UI.GridFooterItem)
            {
                Telerik.Web.UI.GridFooterItem datarow = e.Item as Telerik.Web.UI.GridFooterItem;
                string tot = total.ToString();
                // The en-US culture fixes comma grouping and a dot decimal whatever the server's
                // culture is.
                datarow["knockoff_amt"].Text = "Total: " + total.ToString("#,#.##", CultureInfo.CreateSpecificCulture("en-US"));
            }
           
        }
        #endregion
        #region RadGrid3_ItemDataBound
        /// <summary>
        /// Credit grid version of RadGrid2_ItemDataBound: sums KNOCKOFF_AMT into total_cr and
        /// writes it into the RadGrid3 footer with the same format.
        /// </summary>
        protected void RadGrid3_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                Telerik.Web.UI.GridDataItem datarow = e.Item as Telerik.Web.UI.GridDataItem;
                double t = Convert.ToDouble(datarow["KNOCKOFF_AMT"].Text );
  
                total_cr += t;

            }
            if (e.Item is Telerik.Web.UI.GridFooterItem)
            {
                Telerik.Web.UI.GridFooterItem datarow = e.Item as Telerik.Web.UI.GridFooterItem;
                string tot = total_cr.ToString();
                datarow["knockoff_amt"].Text = "Total: " + total_cr.ToString("#,#.##", CultureInfo.CreateSpecificCulture("en-US"));
            }
             
        }
        #endregion
        #region RadGrid2_SelectedIndexChanged
        /// <summary>
        /// Selecting rows in the debit grid arms step 1 of Process and recomputes DebitSum from
        /// cell 10 of the selected rows. With several selected, the running total is written after
        /// each row, so the last write holds the whole sum: 100 and 50 give 150. With none selected
        /// the loop does not run and DebitSum keeps its previous text.
        /// </summary>
        protected void RadGrid2_SelectedIndexChanged(object sender, EventArgs e)
        {
            double temp1=0;
            pnal_swap = 1;

            foreach (Telerik.Web.UI.GridDataItem selectedRow in RadGrid2.SelectedItems)
            {
                int curRow1 = ((Telerik.Web.UI.GridItem)(selectedRow)).RowIndex / 2;
                // With one row selected the inner loop reads that same row again, so the sum is
                // just its amount.
                if (RadGrid2.SelectedItems.Count > 1)
                {
                    temp1 += Convert.ToDouble(selectedRow.Cells[10].Text);
                    this.DebitSum.Text = temp1.ToString();
                   

                }
                else if (RadGrid2.SelectedItems.Count == 1)
                {
                    temp1 = 0;
                    foreach (Telerik.Web.UI.GridDataItem selectedRow1 in RadGrid2.SelectedItems)
                    {
                        temp1 = Convert.ToDouble(selectedRow1.Cells[10].Text);

                    }
                   
                    this.DebitSum.Text = temp1.ToString();
                  
                }
            }   
        }
        #endregion

        #region RadGrid3_SelectedIndexChanged
        /// <summary>
        /// Credit grid version of RadGrid2_SelectedIndexChanged: arms step 1 and recomputes
        /// CreditSum from cell 10 of the rows selected in RadGrid3, with the same several, one and
        /// none cases.
        /// </summary>
        protected void RadGrid3_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnal_swap = 1;
            double temp1 = 0;

                foreach (Telerik.Web.UI.GridDataItem selectedRow in RadGrid3.SelectedItems)
                {
                    int curRow1 = ((Telerik.Web.UI.GridItem)(selectedRow)).RowIndex / 2;
                    // Several rows: the running total is written after each one, so the last write
                    // is the full sum.
                    if (RadGrid3.SelectedItems.Count > 1)
                    {
                        temp1 += Convert.ToDouble(selectedRow.Cells[10].Text);
                        this.CreditSum.Text = temp1.ToString();
                    }
                    else if (RadGrid3.SelectedItems.Count == 1)
                    {
                        temp1 = 0;
                        foreach (Telerik.Web.UI.GridDataItem selectedRow1 in RadGrid3.SelectedItems)
                        {
                            temp1 = Convert.ToDouble(selectedRow1.Cells[10].Text);


                        }
                        this.CreditSum.Text = temp1.ToString();
                    }
                }
            
        }
        #endregion

        #region knockoff_amt_TextChanged
        /// <summary>
        /// Handles an amount edit in the debit grid. The edited box is matched to its selected row,
        /// an entry above the row's CR_AMT is replaced by the stored KNOCKOFF_AMT, and DebitSum is
        /// then recomputed from cell 10 so the two sums can be compared by Process.
        /// </summary>
        protected void knockoff_amt_TextChanged(object sender, EventArgs e)
        {
            double ve_CR_AMT;
            double ve_knockoff_amt;

            double ve_knockoff_amt1 = 0;


            double temp = 0;

            pnal_swap = 1;
            foreach (Telerik.Web.UI.GridDataItem dataItem in RadGrid2.MasterTableView.GetSelectedItems())
            {

                ve_CR_AMT = Convert.ToDouble(dataItem.GetDataKeyValue("CR_AMT").ToString());
                ve_knockoff_amt = Convert.ToDouble(dataItem.GetDataKeyValue("KNOCKOFF_AMT").ToString());

                int ids_temp = (((Telerik.Web.UI.GridItem)(dataItem)).RowIndex / 2);

                // The sender is the RadNumericTextBox inside the edited row; a blank entry is
                // taken as 1.00 and written back into the box.
                Telerik.Web.UI.RadNumericTextBox txtName = (Telerik.Web.UI.RadNumericTextBox)sender;
                if (string.IsNullOrWhiteSpace (txtName.Text))
                {
                    txtName.Text = "1.00";
                }
                ve_knockoff_amt1 = Convert.ToDouble(txtName.Text);
                // The box's naming container is its grid row. Its ItemIndex plus one is compared
                // with each selected row's halved RowIndex, so only the selected row holding the
                // box is changed; an edit in a row that is not selected changes no cell.
                Telerik.Web.UI.GridDataItem gdi = (Telerik.Web.UI.GridDataItem)txtName.NamingContainer;
                Int32 rindex = gdi.ItemIndex + 1;
                if (rindex == ids_temp)
                {
                    // CR_AMT is the cap: with CR_AMT 500 and KNOCKOFF_AMT 300, entering 600 resets
                    // the box and cell 10 to 300, while entering 200 or exactly 500 is written
                    // into cell 10 as entered.
                    if (ve_CR_AMT < ve_knockoff_amt1)
                    {
                        txtName.Text = ve_knockoff_amt.ToString();

                        dataItem.Cells[10].Text = ve_knockoff_amt.ToString();
                    }

                    else
                    {
                        dataItem.Cells[10].Text = ve_knockoff_amt1.ToString();
                    }
                }
            }
          

           
            #region before comment
            // DebitSum is recomputed with the same several, one and none rules as
            // RadGrid2_SelectedIndexChanged, now reading the edited cell.
            temp = 0;
            foreach (Telerik.Web.UI.GridDataItem selectedRow in RadGrid2.SelectedItems)
            {
                if (RadGrid2.SelectedItems.Count > 1)
                {
                    temp += Convert.ToDouble(selectedRow.Cells[10].Text);
                    this.DebitSum.Text = temp.ToString();


                }
                else if (RadGrid2.SelectedItems.Count == 1)
                {
                    temp = 0;
                    foreach (Telerik.Web.UI.GridDataItem selectedRow1 in RadGrid2.SelectedItems)
                    {
                        temp = Convert.ToDouble(selectedRow.Cells[10].Text);


                    }
                    this.DebitSum.Text = temp.ToString();
                }
            }
            #endregion
        }

        /// <summary>
        /// Credit grid version of knockoff_amt_TextChanged: caps an entry in RadGrid3 at the row's
        /// CR_AMT, writes the accepted amount into cell 10 and recomputes CreditSum.
        /// </summary>
        protected void knockoff_amt_TextChanged1(object sender, EventArgs e)
        {
            double ve_CR_AMT;
            double ve_knockoff_amt;

            double ve_knockoff_amt1 = 0;
            double temp = 0;

            pnal_swap = 1;
            foreach (Telerik.Web.UI.GridDataItem dataItem in RadGrid3.MasterTableView.GetSelectedItems())
            {

                ve_CR_AMT = Convert.ToDouble(dataItem.GetDataKeyValue("CR_AMT").ToString());
                ve_knockoff_amt = Convert.ToDouble(dataItem.GetDataKeyValue("KNOCKOFF_AMT").ToString());

                int ids_temp = (((Telerik.Web.UI.GridItem)(dataItem)).RowIndex / 2);

                Telerik.Web.UI.RadNumericTextBox txtName = (Telerik.Web.UI.RadNumericTextBox)sender;
                if (string.IsNullOrWhiteSpace (txtName.Text))
                {
                    txtName.Text = "1.00";
                }
                ve_knockoff_amt1 = Convert.ToDouble(txtName.Text);
                Telerik.Web.UI.GridDataItem gdi = (Telerik.Web.UI.GridDataItem)txtName.NamingContainer;
                Int32 rindex = gdi.ItemIndex + 1;
                // Only the selected row whose halved RowIndex matches the box's ItemIndex plus one
                // is changed.
                if (rindex == ids_temp)
                {
                    // An entry above CR_AMT is replaced by the stored KNOCKOFF_AMT in both the box
                    // and cell 10.
                    if (ve_CR_AMT < ve_knockoff_amt1)
                    {
                        txtName.Text = ve_knockoff_amt.ToString();

                        dataItem.Cells[10].Text = ve_knockoff_amt.ToString();
                    }

                    else
                    {
                        dataItem.Cells[10].Text = ve_knockoff_amt1.ToString();
                    }
                }
            }
          
            temp = 0;
            #region before comment
            // CreditSum is recomputed from cell 10 of the selected credit rows, with the same
            // rules as the debit side.
            foreach (Telerik.Web.UI.GridDataItem selectedRow in RadGrid3.SelectedItems)
            {
                if (RadGrid3.SelectedItems.Count > 1)
                {
                    temp += Convert.ToDouble(selectedRow.Cells[10].Text);
                    this.CreditSum.Text = temp.ToString();
                }
                else if (RadGrid3.SelectedItems.Count == 1)
                {
                    temp = 0;
                    foreach (Telerik.Web.UI.GridDataItem selectedRow1 in RadGrid3.SelectedItems)
                    {
                        temp = Convert.ToDouble(selectedRow.Cells[10].Text);


                    }
                    this.CreditSum.Text = temp.ToString();
                }
            }
            #endregion
        }
        #region Undo
        /// <summary>
        /// Returns to the first panel without writing anything and sets both step flags to 0, so
        /// Process and Reverse start again from their loading steps. RadioButton1 is checked again
        /// as the listing choice for the Reverse panel.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            this.frontpnl.Visible = true;
            this.backpnl.Visible = false;
            this.Reverse.Visible = false;
            this.RadioButton1.Checked = true;
            this.RadioButton2.Checked = false;
            this.RadioButton3.Checked = false;
            pnal_swap = 0;
            pnal_swap_Reverse = 0;
            UXUtilities.Enabel_forkncoff(TopControl);
            MainPnl.Update();
            TopPnl.Update();
        }
        #endregion
        #region TopReverse_Click
        /// <summary>
        /// Reverse works in two steps chosen by pnal_swap_Reverse. Step 0 shows the Reverse panel
        /// and lists the account's tracking rows in RadGrid4. Step 1, armed by a RadGrid4
        /// selection, copies the selected rows into ViewState["_Table"] and passes them to Remove.
        /// </summary>
        private void TopReverse_Click(object sender, EventArgs e)
        {
            
            // Step 0 shows only the Reverse panel; the first panel and the debit and credit panel
            // are hidden.
            if (pnal_swap_Reverse == 0)
            {
                this.Reverse.Visible = true;
                this.frontpnl.Visible = false;
                this.backpnl.Visible = false;
                // GetByID receives the account code in envelope.ID with dashes removed, the same
                // call RadioButton1 makes.
                envelope.ID = CodeValue.Value.Replace("-",string.Empty);
                dsDetail = (DataSet)knockoff_BL.GetByID(envelope).GetMaster();
                this.RadGrid4.DataSource = dsDetail.Tables[0];
                this.RadGrid4.DataBind();
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                UXUtilities.Enabel_knockoff(TopControl);
            }
            else if (pnal_swap_Reverse == 1)
            {
                // A local Knockoff_BL carries the Remove calls below.
                iSherp_Core.AP.IBLKnockoff BLknockoff = new GLSetup.AP.Knockoff_BL();
                // Remove receives the account code through envelope.Message, set once before the
                // loop; envelope.ID is set later to choose the call.
                envelope.Message = CodeValue.Value.Replace("-", string.Empty);
                ViewState["_Table"] = null;
                DataSet dt;
                foreach (Telerik.Web.UI.GridDataItem selectedRow in RadGrid4.MasterTableView.GetSelectedItems())
                {
                    string ve_TK_YEAR_SRC = (selectedRow.GetDataKeyValue("TK_YEAR_SRC")).ToString();
                    string ve_TK_PERIOD_SRC = (selectedRow.GetDataKeyValue("TK_PERIOD_SRC")).ToString();
                    string ve_TK_VCHRTYPE_SRC = (selectedRow.GetDataKeyValue("TK_VCHRTYPE_SRC")).ToString();
                    string ve_TK_VCHRNO_SRC = (selectedRow.GetDataKeyValue("TK_VCHRNO_SRC")).ToString();
                    string ve_TK_YEAR_TGT = (selectedRow.GetDataKeyValue("TK_YEAR_TGT")).ToString();
                    string ve_TK_PERIOD_TGT = (selectedRow.GetDataKeyValue("TK_PERIOD_TGT")).ToString();
                    string ve_TK_VCHRTYPE_TGT = (selectedRow.GetDataKeyValue("TK_VCHRTYPE_TGT")).ToString();
                    string ve_TK_VCHRNO_TGT = (selectedRow.GetDataKeyValue("TK_VCHRNO_TGT")).ToString();
                    string ve_TK_AMOUNT = (selectedRow.GetDataKeyValue("TK_AMOUNT")).ToString();
                    string ve_TK_CO_CODE = (selectedRow.GetDataKeyValue("TK_CO_CODE")).ToString();
                    string ve_TK_TRANSNO_SRC = (selectedRow.GetDataKeyValue("TK_TRANSNO_SRC")).ToString();
                    string ve_TK_TRANSNO_TGT = (selectedRow.GetDataKeyValue("TK_TRANSNO_TGT")).ToString();
                    string ve_TK_TYPE = (selectedRow.GetDataKeyValue("TK_TYPE")).ToString();
                    string ve_TK_SER_NO = (selectedRow.GetDataKeyValue("TK_SER_NO")).ToString();
                    string ve_TK_PST_TAG = (selectedRow.GetDataKeyValue("TK_PST_TAG")).ToString();
                    string ve_TK_KNOPEN_TAG_SRC = (selectedRow.GetDataKeyValue("TK_KNOPEN_TAG_SRC")).ToString();
                    string ve_TK_KNOPEN_TAG_TGT = (selectedRow.GetDataKeyValue("TK_KNOPEN_TAG_TGT")).ToString();
                    string ve_TK_DOC_NO_SRC = (selectedRow.GetDataKeyValue("TK_DOC_NO_SRC")).ToString();
                    string ve_TK_DOC_TYPE_SRC = (selectedRow.GetDataKeyValue("TK_DOC_TYPE_SRC")).ToString();
                    string ve_TK_DOC_NO_TGT = (selectedRow.GetDataKeyValue("TK_DOC_NO_TGT")).ToString();
                    string ve_TK_DOC_TYPE_TGT = (selectedRow.GetDataKeyValue("TK_DOC_TYPE_TGT")).ToString();
                    string ve_TK_YEAR_KNOCKOFF = (selectedRow.GetDataKeyValue("TK_YEAR_KNOCKOFF")).ToString();
                    string ve_TK_PERIOD_KNOCKOFF = (selectedRow.GetDataKeyValue("TK_PERIOD_KNOCKOFF")).ToString();
                    string ve_TK_VCHRTYPE_KNOCKOFF = (selectedRow.GetDataKeyValue("TK_VCHRTYPE_KNOCKOFF")).ToString();
                    string ve_TK_VCHRNO_KNOCKOFF = (selectedRow.GetDataKeyValue("TK_VCHRNO_KNOCKOFF")).ToString();
                    string ve_TK_DOC_TYPE_CODE = (selectedRow.GetDataKeyValue("TK_DOC_TYPE_CODE")).ToString();
                    string ve_TK_SRC_DOC_TYPE_CODE = (selectedRow.GetDataKeyValue("TK_SRC_DOC_TYPE_CODE")).ToString();
                    string ve_TK_GAINLOSS = (selectedRow.GetDataKeyValue("TK_GAINLOSS")).ToString();
                    string ve_gl_calendar_a = (selectedRow.GetDataKeyValue("gl_calendar_a")).ToString();
                    string ve_gl_calendar_b = (selectedRow.GetDataKeyValue("gl_calendar_b")).ToString();
                    string ve_CL_PER = (selectedRow.GetDataKeyValue("CL_PER")).ToString();
                    string ve_CL_SITE_CODE = (selectedRow.GetDataKeyValue("CL_SITE_CODE")).ToString();
                    string ve_CL_CO_CODE = (selectedRow.GetDataKeyValue("CL_CO_CODE")).ToString();
                    string ve_CL_YEAR = (selectedRow.GetDataKeyValue("CL_YEAR")).ToString();
                    string ve_TK_SITECODE_TGT = (selectedRow.GetDataKeyValue("TK_SITECODE_TGT")).ToString();
                    string ve_TK_SITECODE_SRC = (selectedRow.GetDataKeyValue("TK_SITECODE_SRC")).ToString();


                    // Index is RowIndex halved with integer division, as in the Process selection
                    // loops.
                    int ids = (((Telerik.Web.UI.GridItem)(selectedRow)).RowIndex / 2);
                    // ViewState["_Table"] is read and written by both Reverse and Post. Each
                    // action clears it first and rebuilds it from the rows selected now.
                    dt = (DataSet)ViewState["_Table"];
                    if (dt == null)
                    {
                        // Columns mirror the RadGrid4 data keys, 37 text columns counting Index.
                        // The two calendar columns are named with a trailing space, every write to
                        // them uses that exact name, and code reading them by name must include
                        // the space.
                        DataTable dtable = new DataTable("Rows");

                        dtable.Columns.Add("Index");
                        dtable.Columns.Add("TK_YEAR_SRC");
                        dtable.Columns.Add("TK_PERIOD_SRC");
                        dtable.Columns.Add("TK_VCHRTYPE_SRC");
                        dtable.Columns.Add("TK_VCHRNO_SRC");
                        dtable.Columns.Add("TK_YEAR_TGT");
                        dtable.Columns.Add("TK_PERIOD_TGT");
                        dtable.Columns.Add("TK_VCHRTYPE_TGT");
                        dtable.Columns.Add("TK_VCHRNO_TGT");
                        dtable.Columns.Add("TK_AMOUNT");
                        dtable.Columns.Add("TK_CO_CODE");
                        dtable.Columns.Add("TK_TRANSNO_SRC");
                        dtable.Columns.Add("TK_TRANSNO_TGT");
                        dtable.Columns.Add("TK_TYPE");
                        dtable.Columns.Add("TK_SER_NO");
                        dtable.Columns.Add("TK_PST_TAG");
                        dtable.Columns.Add("TK_KNOPEN_TAG_SRC");
                        dtable.Columns.Add("TK_KNOPEN_TAG_TGT");
                        dtable.Columns.Add("TK_DOC_NO_SRC");
                        dtable.Columns.Add("TK_DOC_TYPE_SRC");
                        dtable.Columns.Add("TK_DOC_NO_TGT");
                        dtable.Columns.Add("TK_DOC_TYPE_TGT");
                        dtable.Columns.Add("TK_YEAR_KNOCKOFF");
                        dtable.Columns.Add("TK_PERIOD_KNOCKOFF");
                        dtable.Columns.Add("TK_VCHRTYPE_KNOCKOFF");
                        dtable.Columns.Add("TK_VCHRNO_KNOCKOFF");
                        dtable.Columns.Add("TK_DOC_TYPE_CODE");
                        dtable.Columns.Add("TK_SRC_DOC_TYPE_CODE");
                        dtable.Columns.Add("TK_GAINLOSS");
                        dtable.Columns.Add("gl_calendar_a ");
                        dtable.Columns.Add("gl_calendar_b ");
                        dtable.Columns.Add("CL_PER");
                        dtable.Columns.Add("CL_SITE_CODE");
                        dtable.Columns.Add("CL_CO_CODE");
                        dtable.Columns.Add("CL_YEAR");
                        dtable.Columns.Add("TK_SITECODE_TGT");
                        dtable.Columns.Add("TK_SITECODE_SRC");

                        dtable.Rows.Add(ids, ve_TK_YEAR_SRC, ve_TK_PERIOD_SRC, ve_TK_VCHRTYPE_SRC, ve_TK_VCHRNO_SRC, ve_TK_YEAR_TGT, ve_TK_PERIOD_TGT, ve_TK_VCHRTYPE_TGT, ve_TK_VCHRNO_TGT, ve_TK_AMOUNT, ve_TK_CO_CODE, ve_TK_TRANSNO_SRC, ve_TK_TRANSNO_TGT, ve_TK_TYPE, ve_TK_SER_NO, ve_TK_PST_TAG, ve_TK_KNOPEN_TAG_SRC, ve_TK_KNOPEN_TAG_TGT, ve_TK_DOC_NO_SRC, ve_TK_DOC_TYPE_SRC, ve_TK_DOC_NO_TGT, ve_TK_DOC_TYPE_TGT, ve_TK_YEAR_KNOCKOFF, ve_TK_PERIOD_KNOCKOFF, ve_TK_VCHRTYPE_KNOCKOFF, ve_TK_VCHRNO_KNOCKOFF, ve_TK_DOC_TYPE_CODE, ve_TK_SRC_DOC_TYPE_CODE, ve_TK_GAINLOSS, ve_gl_calendar_a, ve_gl_calendar_b, ve_CL_PER, ve_CL_SITE_CODE, ve_CL_CO_CODE, ve_CL_YEAR, ve_TK_SITECODE_TGT, ve_TK_SITECODE_SRC);										
                        DataSet ds = new DataSet("Rows");
                        ds.Tables.Add(dtable);
                        ViewState["_Table"] = ds;


                    }
                    else
                    {
                        // A repeated Index deletes the copied row, and AcceptChanges after Delete
                        // removes it from the table at once, so the row count matches the current
                        // selection.
                        if (dt.Tables[0].Rows.Count > 0)
                        {

                            // Index holds text, so it is matched as a quoted value.
                            dt.Tables[0].DefaultView.RowFilter = "Index = '" + ids + "'";
                            if (dt.Tables[0].DefaultView.Count > 0)
                            {
                                dt.Tables[0].DefaultView[0].Delete();
                                dt.AcceptChanges();
                                ViewState["_Table"] = dt;
                            }
                            else
                            {
                                DataRow dtrow = dt.Tables[0].NewRow();
                                dtrow["Index"] = ids;
                                dtrow["TK_YEAR_SRC"] = ve_TK_YEAR_SRC;
                                dtrow["TK_PERIOD_SRC"] = ve_TK_PERIOD_SRC;
                                dtrow["TK_VCHRTYPE_SRC"] = ve_TK_VCHRTYPE_SRC;
                                dtrow["TK_VCHRNO_SRC"] = ve_TK_VCHRNO_SRC;
                                dtrow["TK_YEAR_TGT"] = ve_TK_YEAR_TGT;
                                dtrow["TK_PERIOD_TGT"] = ve_TK_PERIOD_TGT;
                                dtrow["TK_VCHRTYPE_TGT"] = ve_TK_VCHRTYPE_TGT;
                                dtrow["TK_VCHRNO_TGT"] = ve_TK_VCHRNO_TGT;
                                dtrow["TK_AMOUNT"] = ve_TK_AMOUNT;
                                dtrow["TK_CO_CODE"] = ve_TK_CO_CODE;
                                dtrow["TK_TRANSNO_SRC"] = ve_TK_TRANSNO_SRC;
                                dtrow["TK_TRANSNO_TGT"] = ve_TK_TRANSNO_TGT;
                                dtrow["TK_TYPE"] = ve_TK_TYPE;
                                dtrow["TK_SER_NO"] = ve_TK_SER_NO;
                                dtrow["TK_PST_TAG"] = ve_TK_PST_TAG;
                                dtrow["TK_KNOPEN_TAG_SRC"] = ve_TK_KNOPEN_TAG_SRC;
                                dtrow["TK_KNOPEN_TAG_TGT"] = ve_TK_KNOPEN_TAG_TGT;
                                dtrow["TK_DOC_NO_SRC"] = ve_TK_DOC_NO_SRC;
                                dtrow["TK_DOC_TYPE_SRC"] = ve_TK_DOC_TYPE_SRC;
                                dtrow["TK_DOC_NO_TGT"] = ve_TK_DOC_NO_TGT;
                                dtrow["TK_DOC_TYPE_TGT"] = ve_TK_DOC_TYPE_TGT;
                                dtrow["TK_YEAR_KNOCKOFF"] = ve_TK_YEAR_KNOCKOFF;
                                dtrow["TK_PERIOD_KNOCKOFF"] = ve_TK_PERIOD_KNOCKOFF;
                                dtrow["TK_VCHRTYPE_KNOCKOFF"] = ve_TK_VCHRTYPE_KNOCKOFF;
                                dtrow["TK_VCHRNO_KNOCKOFF"] = ve_TK_VCHRNO_KNOCKOFF;
                                dtrow["TK_DOC_TYPE_CODE"] = ve_TK_DOC_TYPE_CODE;
                                dtrow["TK_SRC_DOC_TYPE_CODE"] = ve_TK_SRC_DOC_TYPE_CODE;
                                dtrow["TK_GAINLOSS"] = ve_TK_GAINLOSS;
                                dtrow["gl_calendar_a "] = ve_gl_calendar_a;
                                dtrow["gl_calendar_b "] = ve_gl_calendar_b;
                                dtrow["CL_PER"] = ve_CL_PER;
                                dtrow["CL_SITE_CODE"] = ve_CL_SITE_CODE;
                                dtrow["CL_CO_CODE"] = ve_CL_CO_CODE;
                                dtrow["CL_YEAR"] = ve_CL_YEAR;
                                dtrow["TK_SITECODE_TGT"] = ve_TK_SITECODE_TGT;
                                dtrow["TK_SITECODE_SRC"] = ve_TK_SITECODE_SRC;

                                dt.Tables[0].Rows.Add(dtrow);
                                dt.AcceptChanges();
                                ViewState["_Table"] = dt;
                            }
                        }
                        else
                        {
                            DataRow dtrow = dt.Tables[0].NewRow();
                            dtrow["Index"] = ids;
                            dtrow["TK_YEAR_SRC"] = ve_TK_YEAR_SRC;
                            dtrow["TK_PERIOD_SRC"] = ve_TK_PERIOD_SRC;
                            dtrow["TK_VCHRTYPE_SRC"] = ve_TK_VCHRTYPE_SRC;
                            dtrow["TK_VCHRNO_SRC"] = ve_TK_VCHRNO_SRC;
                            dtrow["TK_YEAR_TGT"] = ve_TK_YEAR_TGT;
                            dtrow["TK_PERIOD_TGT"] = ve_TK_PERIOD_TGT;
                            dtrow["TK_VCHRTYPE_TGT"] = ve_TK_VCHRTYPE_TGT;
                            dtrow["TK_VCHRNO_TGT"] = ve_TK_VCHRNO_TGT;
                            dtrow["TK_AMOUNT"] = ve_TK_AMOUNT;
                            dtrow["TK_CO_CODE"] = ve_TK_CO_CODE;
                            dtrow["TK_TRANSNO_SRC"] = ve_TK_TRANSNO_SRC;
                            dtrow["TK_TRANSNO_TGT"] = ve_TK_TRANSNO_TGT;
                            dtrow["TK_TYPE"] = ve_TK_TYPE;
                            dtrow["TK_SER_NO"] = ve_TK_SER_NO;
                            dtrow["TK_PST_TAG"] = ve_TK_PST_TAG;
                            dtrow["TK_KNOPEN_TAG_SRC"] = ve_TK_KNOPEN_TAG_SRC;
                            dtrow["TK_KNOPEN_TAG_TGT"] = ve_TK_KNOPEN_TAG_TGT;
                            dtrow["TK_DOC_NO_SRC"] = ve_TK_DOC_NO_SRC;
                            dtrow["TK_DOC_TYPE_SRC"] = ve_TK_DOC_TYPE_SRC;
                            dtrow["TK_DOC_NO_TGT"] = ve_TK_DOC_NO_TGT;
                            dtrow["TK_DOC_TYPE_TGT"] = ve_TK_DOC_TYPE_TGT;
                            dtrow["TK_YEAR_KNOCKOFF"] = ve_TK_YEAR_KNOCKOFF;
                            dtrow["TK_PERIOD_KNOCKOFF"] = ve_TK_PERIOD_KNOCKOFF;
                            dtrow["TK_VCHRTYPE_KNOCKOFF"] = ve_TK_VCHRTYPE_KNOCKOFF;
                            dtrow["TK_VCHRNO_KNOCKOFF"] = ve_TK_VCHRNO_KNOCKOFF;
                            dtrow["TK_DOC_TYPE_CODE"] = ve_TK_DOC_TYPE_CODE;
                            dtrow["TK_SRC_DOC_TYPE_CODE"] = ve_TK_SRC_DOC_TYPE_CODE;
                            dtrow["TK_GAINLOSS"] = ve_TK_GAINLOSS;
                            dtrow["gl_calendar_a "] = ve_gl_calendar_a;
                            dtrow["gl_calendar_b "] = ve_gl_calendar_b;
                            dtrow["CL_PER"] = ve_CL_PER;
                            dtrow["CL_SITE_CODE"] = ve_CL_SITE_CODE;
                            dtrow["CL_CO_CODE"] = ve_CL_CO_CODE;
                            dtrow["CL_YEAR"] = ve_CL_YEAR;
                            dtrow["TK_SITECODE_TGT"] = ve_TK_SITECODE_TGT;
                            dtrow["TK_SITECODE_SRC"] = ve_TK_SITECODE_SRC;

                            dt.Tables[0].Rows.Add(dtrow);
                            dt.AcceptChanges();
                            ViewState["_Table"] = dt;

                        }
                    }

                }


                DataSet dttmp = new DataSet();
                DataSet dt1 = new DataSet();
                dttmp = (DataSet)ViewState["_Table"];
                dt1 = new DataSet();
                GLDataLayer.iSherpDbContext.GetSchemaObject("PKG_DOC_KNOCKOFF");



                iSherp_Core.IEnvelope env1 = new iSherp_Core.Envelope();
                iSherp_Core.IEnvelope env2 = new iSherp_Core.Envelope();

                int resulval = 0;
                // With nothing selected the table was never created, and the selection message is
                // shown instead.
                if (dttmp != null)
                {
                    if (dttmp.Tables[0].Rows.Count > 0)
                    {
                        int valout = 0;
                        // Each row tagged unposted, TK_PST_TAG "0", can trigger the removal, but
                        // Remove is always given the whole table: first with envelope.ID "S", then
                        // with "D". valout holds the second result, and once it is nonzero no
                        // later row calls Remove again.
                        for (int i = 0; i < dttmp.Tables[0].Rows.Count; i++)
                        {
                            if (dttmp.Tables[0].Rows[i]["TK_PST_TAG"].ToString() == "0")
                            {
                                if (valout == 0)
                                {
                                    envelope.ID = "S";
                                    envelope.SetMaster(dttmp);
                                    valout = BLknockoff.Remove(envelope);

                                    envelope.ID = "D";
                                    envelope.SetMaster(dttmp);
                                    valout = BLknockoff.Remove(envelope);
                                }
                            }
                            else
                            {
                                // A posted row shows the cannot delete message and restores the
                                // toolbar, but the loop goes on, so unposted rows in the same
                                // selection can still trigger the removal.
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Record(s) already posted can not delete');</script>", false);
                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                            }
                        }
                        // Only a result of 1 counts as success: the page returns to the first
                        // panel and pnal_swap_Reverse goes back to 0, so the next Reverse click
                        // lists again.
                        if (valout == 1)
                        {
                            this.Reverse.Visible = false;
                            this.backpnl.Visible = false;
                            this.frontpnl.Visible = true;
                            pnal_swap_Reverse = 0;
                            UXUtilities.Enabel_forkncoff(TopControl);
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Record(s) delete sucessfully');</script>", false);
                        }
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Row(s) selection required');</script>", false);
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }


            }
            MainPnl.Update();
            TopPnl.Update();
        }
        #endregion

        #region RadGrid4 and its events
        /// <summary>
        /// Lists the account's tracking rows through GetByID, the same call Reverse step 0 makes,
        /// and clears the other two listing options.
        /// </summary>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButton1.Checked == true)
            {
                this.RadioButton2.Checked = false;
                this.RadioButton3.Checked = false;
                envelope.ID = CodeValue.Value.Replace("-", string.Empty);
                dsDetail = (DataSet)knockoff_BL.GetByID(envelope).GetMaster();
                this.RadGrid4.DataSource = dsDetail.Tables[0];
                this.RadGrid4.DataBind();
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Lists tracking rows for the account through GetAll with envelope._ID set to 1;
        /// RadioButton3 makes the same call with 0.
        /// </summary>
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButton2.Checked == true)
            {

                this.RadioButton1.Checked = false;
                this.RadioButton3.Checked = false;
                envelope.ID = CodeValue.Value.Replace("-",string.Empty);
                envelope._ID = 1;
                dsDetail = (DataSet)knockoff_BL.GetAll(envelope).GetMaster();
                this.RadGrid4.DataSource = dsDetail.Tables[0];
                this.RadGrid4.DataBind();
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Lists tracking rows through GetAll with envelope._ID set to 0 and clears the other two
        /// listing options.
        /// </summary>
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButton3.Checked == true)
            {
                this.RadioButton2.Checked = false;
                this.RadioButton1.Checked = false;
                envelope.ID = CodeValue.Value.Replace("-",string.Empty);
                envelope._ID = 0;
                dsDetail = (DataSet)knockoff_BL.GetAll(envelope).GetMaster();
                this.RadGrid4.DataSource = dsDetail.Tables[0];
                this.RadGrid4.DataBind();
            }
            MainPnl.Update();
        }

        #region RadGrid4_SelectedIndexChanged
        /// <summary>
        /// Any selection change in RadGrid4 arms step 1 of Reverse. Post does not read this flag
        /// and uses the selection directly.
        /// </summary>
        protected void RadGrid4_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            pnal_swap_Reverse = 1;
            MainPnl.Update();
        }
        #endregion
        #endregion
        #endregion
/// <summary>
/// Switches RadGrid1 between the stored account list and the result of CheckIfVoucherExist. When
/// checked, the chart of accounts for the company and site is fetched first; if it has rows,
/// dsCUTSUP becomes the CheckIfVoucherExist result for the selected currency item, whose ToString
/// gives its display text, and that result is bound when it has rows. When cleared, the list saved
/// on the first visit is bound again with its first row selected.
/// </summary>
protected void activity_check_CheckedChanged(object sender, EventArgs e)
        {
            
            if (this.activity_check.Checked == true)
            {
                try
                {
                    // A separate KnockOff_BL, not the page's knockoff_BL field, carries the
                    // voucher check.
                    iSherp_Core.GL.IBLKNOCKOFF BLKnockoff = new GLSetup.KnockOff_BL();
                    envelope = COA_BL.GetAll(UXUtilities.CompanyCode, UXUtilities.SiteCode);
                    dsCUTSUP = (DataSet)envelope.GetMaster();
                    for (int i = 0; i < dsCUTSUP.Tables[0].Rows.Count; i++)
                    {
                        string div_code = dsCUTSUP.Tables[0].Rows[i]["CA_ACC_CODE"].ToString();
                        dsCUTSUP = (DataSet)BLKnockoff.CheckIfVoucherExist(currency_dropdown.SelectedItem.ToString());

                    }
                    if (dsCUTSUP.Tables[0].Rows.Count > 0)
                    {
                        this.RadGrid1.DataSource = dsCUTSUP.Tables[0];
                        this.RadGrid1.DataBind();
                        this.Visible = true;
                    }
                    MainPnl.Update();
                }
                catch (Exception)
                {
                    throw;
                }

            }
            else
            {
                envelope = COA_BL.GetAll(UXUtilities.CompanyCode, UXUtilities.SiteCode);
                dsCUTSUP = (DataSet)envelope.GetMaster();
                // The list bound here is the copy saved in ViewState on the first visit.
                dsCUTSUP = (DataSet)ViewState["CurrentFormDataStore"];
                if (dsCUTSUP.Tables[0].Rows.Count > 0)
                {
                    this.RadGrid1.DataSource = dsCUTSUP.Tables[0];
                    this.RadGrid1.DataBind();
                    (this.RadGrid1.MasterTableView.Items[0]).Selected = true;
                    this.Visible = true;

                }
                MainPnl.Update();
            }

            MainPnl.Update();

        }

        /// <summary>
        /// Sets no data source; RadGrid2 is filled by Process step 0, which binds it explicitly.
        /// </summary>
        protected void RadGrid2_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
        
        }
        #region GridPopulation
        /// <summary>
        /// Filters the stored debit set for tag 2 or the stored credit set for tag 3 by voucher
        /// type and number, taken from the grid's column filters, and assigns the result as the
        /// grid's data source; any other tag changes nothing. Code filter text must match
        /// VD_VCHR_TYPE and description filter text VD_VCHR_NO, and with both given both must
        /// match.
        /// </summary>
        public void GridPopulation(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.AP.IBLKnockoff _bls, int tag)
        {

            // Both sets were saved by Process step 0, so this needs that step to have run earlier
            // on the page.
            DataSet _Ds = (DataSet)ViewState["RadGrid2"];
            DataSet _Ds1 = (DataSet)ViewState["RadGrid3"];
               
                if (tag == 2)
                {
                    string filterCode = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
                    string filterDescri = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;

                    if (!string.IsNullOrEmpty(filterDescri) && !string.IsNullOrEmpty(filterCode))
                    {

                        // Single quotes are doubled so the text stays inside the RowFilter
                        // literal: a filter of A'B is matched as 'A''B'.
                        _Ds.Tables[0].DefaultView.RowFilter = "VD_VCHR_NO='" + filterDescri.Replace("'", "''") + "' AND VD_VCHR_TYPE='" + filterCode.Replace("'", "''") + "' ";
                        GridID.DataSource = _Ds.Tables[0].DefaultView;
                    }
                    else if (!string.IsNullOrEmpty(filterCode))
                    {
                        _Ds.Tables[0].DefaultView.RowFilter = "VD_VCHR_TYPE='" + filterCode.Replace("'", "''") + "'";
                        GridID.DataSource = _Ds.Tables[0].DefaultView;

                    }
                    else if (!string.IsNullOrEmpty(filterDescri))
                    {
                        _Ds.Tables[0].DefaultView.RowFilter = "VD_VCHR_NO='" + filterDescri.Replace("'", "''") + "'";
                        GridID.DataSource = _Ds.Tables[0].DefaultView;

                    }
                    else
                    {

                        // With no filter text the whole DataSet is assigned rather than its view.
                        GridID.DataSource = _Ds;

                    }

                    MainPnl.Update();
                }
                else if (tag == 3)
                {
                    // Tag 3 applies the same rules to the credit set from ViewState["RadGrid3"].
                    string filterCode1 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
                    string filterDescri1 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;

                    if (!string.IsNullOrEmpty(filterDescri1) && !string.IsNullOrEmpty(filterCode1))
                    {

                        _Ds1.Tables[0].DefaultView.RowFilter = "VD_VCHR_NO='" + filterDescri1.Replace("'", "''") + "' AND VD_VCHR_TYPE='" + filterCode1.Replace("'", "''") + "' ";
                        GridID.DataSource = _Ds1.Tables[0].DefaultView;
                    }
                    else if (!string.IsNullOrEmpty(filterCode1))
                    {
                        _Ds1.Tables[0].DefaultView.RowFilter = "VD_VCHR_TYPE='" + filterCode1.Replace("'", "''") + "'";
                        GridID.DataSource = _Ds1.Tables[0].DefaultView;

                    }
                    else if (!string.IsNullOrEmpty(filterDescri1))
                    {
                        _Ds1.Tables[0].DefaultView.RowFilter = "VD_VCHR_NO='" + filterDescri1.Replace("'", "''") + "'";
                        GridID.DataSource = _Ds1.Tables[0].DefaultView;

                    }
                    else
                    {

                        GridID.DataSource = _Ds1;

                    }

                    MainPnl.Update();
                }
        }

        #endregion

        #region RadGrid3
        /// <summary>
        /// Sets no data source; RadGrid3 is filled by Process step 0, which binds it explicitly.
        /// </summary>
        protected void RadGrid3_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
           
        }
        #endregion
        #region TopPost_Click
        /// <summary>
        /// Posts the tracking rows selected in RadGrid4. It runs only when RadGrid4 has rows; the
        /// selection is copied into ViewState["_Table"] with the same columns and toggle as
        /// Reverse, then passed to Posting.
        /// </summary>
        private void TopPost_Click(object sender, EventArgs e)
        {
            // Post checks only that RadGrid4 has rows, not pnal_swap_Reverse, so it acts on
            // whatever rows are selected there at the click.
            if (RadGrid4.MasterTableView.Items.Count > 0)
            {
                iSherp_Core.AP.IBLKnockoff BLKnockoff = new GLSetup.AP.Knockoff_BL();
                envelope.Message = this.CodeValue.Value.Replace("-",string.Empty);
                ViewState["_Table"] = null;
                DataSet dt;

                // Builds the same 37-column text table as Reverse from the selected rows.
                foreach (Telerik.Web.UI.GridDataItem selectedRow in RadGrid4.MasterTableView.GetSelectedItems())
                {

                    string ve_TK_YEAR_SRC = (selectedRow.GetDataKeyValue("TK_YEAR_SRC")).ToString();
                    string ve_TK_PERIOD_SRC = (selectedRow.GetDataKeyValue("TK_PERIOD_SRC")).ToString();
                    string ve_TK_VCHRTYPE_SRC = (selectedRow.GetDataKeyValue("TK_VCHRTYPE_SRC")).ToString();
                    string ve_TK_VCHRNO_SRC = (selectedRow.GetDataKeyValue("TK_VCHRNO_SRC")).ToString();
                    string ve_TK_YEAR_TGT = (selectedRow.GetDataKeyValue("TK_YEAR_TGT")).ToString();
                    string ve_TK_PERIOD_TGT = (selectedRow.GetDataKeyValue("TK_PERIOD_TGT")).ToString();
                    string ve_TK_VCHRTYPE_TGT = (selectedRow.GetDataKeyValue("TK_VCHRTYPE_TGT")).ToString();
                    string ve_TK_VCHRNO_TGT = (selectedRow.GetDataKeyValue("TK_VCHRNO_TGT")).ToString();
                    string ve_TK_AMOUNT = (selectedRow.GetDataKeyValue("TK_AMOUNT")).ToString();
                    string ve_TK_CO_CODE = (selectedRow.GetDataKeyValue("TK_CO_CODE")).ToString();
                    string ve_TK_TRANSNO_SRC = (selectedRow.GetDataKeyValue("TK_TRANSNO_SRC")).ToString();
                    string ve_TK_TRANSNO_TGT = (selectedRow.GetDataKeyValue("TK_TRANSNO_TGT")).ToString();
                    string ve_TK_TYPE = (selectedRow.GetDataKeyValue("TK_TYPE")).ToString();
                    string ve_TK_SER_NO = (selectedRow.GetDataKeyValue("TK_SER_NO")).ToString();
                    string ve_TK_PST_TAG = (selectedRow.GetDataKeyValue("TK_PST_TAG")).ToString();
                    string ve_TK_KNOPEN_TAG_SRC = (selectedRow.GetDataKeyValue("TK_KNOPEN_TAG_SRC")).ToString();
                    string ve_TK_KNOPEN_TAG_TGT = (selectedRow.GetDataKeyValue("TK_KNOPEN_TAG_TGT")).ToString();
                    string ve_TK_DOC_NO_SRC = (selectedRow.GetDataKeyValue("TK_DOC_NO_SRC")).ToString();
                    string ve_TK_DOC_TYPE_SRC = (selectedRow.GetDataKeyValue("TK_DOC_TYPE_SRC")).ToString();
                    string ve_TK_DOC_NO_TGT = (selectedRow.GetDataKeyValue("TK_DOC_NO_TGT")).ToString();
                    string ve_TK_DOC_TYPE_TGT = (selectedRow.GetDataKeyValue("TK_DOC_TYPE_TGT")).ToString();
                    string ve_TK_YEAR_KNOCKOFF = (selectedRow.GetDataKeyValue("TK_YEAR_KNOCKOFF")).ToString();
                    string ve_TK_PERIOD_KNOCKOFF = (selectedRow.GetDataKeyValue("TK_PERIOD_KNOCKOFF")).ToString();
                    string ve_TK_VCHRTYPE_KNOCKOFF = (selectedRow.GetDataKeyValue("TK_VCHRTYPE_KNOCKOFF")).ToString();
                    string ve_TK_VCHRNO_KNOCKOFF = (selectedRow.GetDataKeyValue("TK_VCHRNO_KNOCKOFF")).ToString();
                    string ve_TK_DOC_TYPE_CODE = (selectedRow.GetDataKeyValue("TK_DOC_TYPE_CODE")).ToString();
                    string ve_TK_SRC_DOC_TYPE_CODE = (selectedRow.GetDataKeyValue("TK_SRC_DOC_TYPE_CODE")).ToString();
                    string ve_TK_GAINLOSS = (selectedRow.GetDataKeyValue("TK_GAINLOSS")).ToString();
                    string ve_gl_calendar_a = (selectedRow.GetDataKeyValue("gl_calendar_a")).ToString();
                    string ve_gl_calendar_b = (selectedRow.GetDataKeyValue("gl_calendar_b")).ToString();
                    string ve_CL_PER = (selectedRow.GetDataKeyValue("CL_PER")).ToString();
                    string ve_CL_SITE_CODE = (selectedRow.GetDataKeyValue("CL_SITE_CODE")).ToString();
                    string ve_CL_CO_CODE = (selectedRow.GetDataKeyValue("CL_CO_CODE")).ToString();
                    string ve_CL_YEAR = (selectedRow.GetDataKeyValue("CL_YEAR")).ToString();
                    string ve_TK_SITECODE_TGT = (selectedRow.GetDataKeyValue("TK_SITECODE_TGT")).ToString();
                    string ve_TK_SITECODE_SRC = (selectedRow.GetDataKeyValue("TK_SITECODE_SRC")).ToString();

                    // Same Index rule as Reverse: RowIndex halved with integer division.
                    int idds = (((Telerik.Web.UI.GridItem)(selectedRow)).RowIndex / 2);
                    dt = (DataSet)ViewState["_Table"];
                    if (dt == null)
                    {
                        DataTable dtable = new DataTable("Rows");
                        dtable.Columns.Add("Index");
                        dtable.Columns.Add("TK_YEAR_SRC");
                        dtable.Columns.Add("TK_PERIOD_SRC");
                        dtable.Columns.Add("TK_VCHRTYPE_SRC");
                        dtable.Columns.Add("TK_VCHRNO_SRC");
                        dtable.Columns.Add("TK_YEAR_TGT");
                        dtable.Columns.Add("TK_PERIOD_TGT");
                        dtable.Columns.Add("TK_VCHRTYPE_TGT");
                        dtable.Columns.Add("TK_VCHRNO_TGT");
                        dtable.Columns.Add("TK_AMOUNT");
                        dtable.Columns.Add("TK_CO_CODE");
                        dtable.Columns.Add("TK_TRANSNO_SRC");
                        dtable.Columns.Add("TK_TRANSNO_TGT");
                        dtable.Columns.Add("TK_TYPE");
                        dtable.Columns.Add("TK_SER_NO");
                        dtable.Columns.Add("TK_PST_TAG");
                        dtable.Columns.Add("TK_KNOPEN_TAG_SRC");
                        dtable.Columns.Add("TK_KNOPEN_TAG_TGT");
                        dtable.Columns.Add("TK_DOC_NO_SRC");
                        dtable.Columns.Add("TK_DOC_TYPE_SRC");
                        dtable.Columns.Add("TK_DOC_NO_TGT");
                        dtable.Columns.Add("TK_DOC_TYPE_TGT");
                        dtable.Columns.Add("TK_YEAR_KNOCKOFF");
                        dtable.Columns.Add("TK_PERIOD_KNOCKOFF");
                        dtable.Columns.Add("TK_VCHRTYPE_KNOCKOFF");
                        dtable.Columns.Add("TK_VCHRNO_KNOCKOFF");
                        dtable.Columns.Add("TK_DOC_TYPE_CODE");
                        dtable.Columns.Add("TK_SRC_DOC_TYPE_CODE");
                        dtable.Columns.Add("TK_GAINLOSS");
                        dtable.Columns.Add("gl_calendar_a ");
                        dtable.Columns.Add("gl_calendar_b ");
                        dtable.Columns.Add("CL_PER");
                        dtable.Columns.Add("CL_SITE_CODE");
                        dtable.Columns.Add("CL_CO_CODE");
                        dtable.Columns.Add("CL_YEAR");
                        dtable.Columns.Add("TK_SITECODE_TGT");
                        dtable.Columns.Add("TK_SITECODE_SRC");

                        dtable.Rows.Add(idds, ve_TK_YEAR_SRC, ve_TK_PERIOD_SRC, ve_TK_VCHRTYPE_SRC, ve_TK_VCHRNO_SRC, ve_TK_YEAR_TGT, ve_TK_PERIOD_TGT, ve_TK_VCHRTYPE_TGT, ve_TK_VCHRNO_TGT, ve_TK_AMOUNT, ve_TK_CO_CODE, ve_TK_TRANSNO_SRC, ve_TK_TRANSNO_TGT, ve_TK_TYPE, ve_TK_SER_NO, ve_TK_PST_TAG, ve_TK_KNOPEN_TAG_SRC, ve_TK_KNOPEN_TAG_TGT, ve_TK_DOC_NO_SRC, ve_TK_DOC_TYPE_SRC, ve_TK_DOC_NO_TGT, ve_TK_DOC_TYPE_TGT, ve_TK_YEAR_KNOCKOFF, ve_TK_PERIOD_KNOCKOFF, ve_TK_VCHRTYPE_KNOCKOFF, ve_TK_VCHRNO_KNOCKOFF, ve_TK_DOC_TYPE_CODE, ve_TK_SRC_DOC_TYPE_CODE, ve_TK_GAINLOSS, ve_gl_calendar_a, ve_gl_calendar_b, ve_CL_PER, ve_CL_SITE_CODE, ve_CL_CO_CODE, ve_CL_YEAR, ve_TK_SITECODE_TGT, ve_TK_SITECODE_SRC);
                        DataSet ds = new DataSet("Rows");
                        ds.Tables.Add(dtable);
                        ViewState["_Table"] = ds;


                    }
                    else
                    {
                        if (dt.Tables[0].Rows.Count > 0)
                        {

                            dt.Tables[0].DefaultView.RowFilter = "Index = '" + idds + "'";
                            if (dt.Tables[0].DefaultView.Count > 0)
                            {
                                dt.Tables[0].DefaultView[0].Delete();
                                dt.AcceptChanges();
                                ViewState["_Table"] = dt;
                            }
                            else
                            {
                                DataRow dtrow = dt.Tables[0].NewRow();
                                dtrow["Index"] = idds;
                                dtrow["TK_YEAR_SRC"] = ve_TK_YEAR_SRC;
                                dtrow["TK_PERIOD_SRC"] = ve_TK_PERIOD_SRC;
                                dtrow["TK_VCHRTYPE_SRC"] = ve_TK_VCHRTYPE_SRC;
                                dtrow["TK_VCHRNO_SRC"] = ve_TK_VCHRNO_SRC;
                                dtrow["TK_YEAR_TGT"] = ve_TK_YEAR_TGT;
                                dtrow["TK_PERIOD_TGT"] = ve_TK_PERIOD_TGT;
                                dtrow["TK_VCHRTYPE_TGT"] = ve_TK_VCHRTYPE_TGT;
                                dtrow["TK_VCHRNO_TGT"] = ve_TK_VCHRNO_TGT;
                                dtrow["TK_AMOUNT"] = ve_TK_AMOUNT;
                                dtrow["TK_CO_CODE"] = ve_TK_CO_CODE;
                                dtrow["TK_TRANSNO_SRC"] = ve_TK_TRANSNO_SRC;
                                dtrow["TK_TRANSNO_TGT"] = ve_TK_TRANSNO_TGT;
                                dtrow["TK_TYPE"] = ve_TK_TYPE;
                                dtrow["TK_SER_NO"] = ve_TK_SER_NO;
                                dtrow["TK_PST_TAG"] = ve_TK_PST_TAG;
                                dtrow["TK_KNOPEN_TAG_SRC"] = ve_TK_KNOPEN_TAG_SRC;
                                dtrow["TK_KNOPEN_TAG_TGT"] = ve_TK_KNOPEN_TAG_TGT;
                                dtrow["TK_DOC_NO_SRC"] = ve_TK_DOC_NO_SRC;
                                dtrow["TK_DOC_TYPE_SRC"] = ve_TK_DOC_TYPE_SRC;
                                dtrow["TK_DOC_NO_TGT"] = ve_TK_DOC_NO_TGT;
                                dtrow["TK_DOC_TYPE_TGT"] = ve_TK_DOC_TYPE_TGT;
                                dtrow["TK_YEAR_KNOCKOFF"] = ve_TK_YEAR_KNOCKOFF;
                                dtrow["TK_PERIOD_KNOCKOFF"] = ve_TK_PERIOD_KNOCKOFF;
                                dtrow["TK_VCHRTYPE_KNOCKOFF"] = ve_TK_VCHRTYPE_KNOCKOFF;
                                dtrow["TK_VCHRNO_KNOCKOFF"] = ve_TK_VCHRNO_KNOCKOFF;
                                dtrow["TK_DOC_TYPE_CODE"] = ve_TK_DOC_TYPE_CODE;
                                dtrow["TK_SRC_DOC_TYPE_CODE"] = ve_TK_SRC_DOC_TYPE_CODE;
                                dtrow["TK_GAINLOSS"] = ve_TK_GAINLOSS;
                                dtrow["gl_calendar_a "] = ve_gl_calendar_a;
                                dtrow["gl_calendar_b "] = ve_gl_calendar_b;
                                dtrow["CL_PER"] = ve_CL_PER;
                                dtrow["CL_SITE_CODE"] = ve_CL_SITE_CODE;
                                dtrow["CL_CO_CODE"] = ve_CL_CO_CODE;
                                dtrow["CL_YEAR"] = ve_CL_YEAR;
                                dtrow["TK_SITECODE_TGT"] = ve_TK_SITECODE_TGT;
                                dtrow["TK_SITECODE_SRC"] = ve_TK_SITECODE_SRC;

                                dt.Tables[0].Rows.Add(dtrow);
                                dt.AcceptChanges();
                                ViewState["_Table"] = dt;
                            }
                        }
                        else
                        {
                            DataRow dtrow = dt.Tables[0].NewRow();
                            dtrow["Index"] = idds;
                            dtrow["TK_YEAR_SRC"] = ve_TK_YEAR_SRC;
                            dtrow["TK_PERIOD_SRC"] = ve_TK_PERIOD_SRC;
                            dtrow["TK_VCHRTYPE_SRC"] = ve_TK_VCHRTYPE_SRC;
                            dtrow["TK_VCHRNO_SRC"] = ve_TK_VCHRNO_SRC;
                            dtrow["TK_YEAR_TGT"] = ve_TK_YEAR_TGT;
                            dtrow["TK_PERIOD_TGT"] = ve_TK_PERIOD_TGT;
                            dtrow["TK_VCHRTYPE_TGT"] = ve_TK_VCHRTYPE_TGT;
                            dtrow["TK_VCHRNO_TGT"] = ve_TK_VCHRNO_TGT;
                            dtrow["TK_AMOUNT"] = ve_TK_AMOUNT;
                            dtrow["TK_CO_CODE"] = ve_TK_CO_CODE;
                            dtrow["TK_TRANSNO_SRC"] = ve_TK_TRANSNO_SRC;
                            dtrow["TK_TRANSNO_TGT"] = ve_TK_TRANSNO_TGT;
                            dtrow["TK_TYPE"] = ve_TK_TYPE;
                            dtrow["TK_SER_NO"] = ve_TK_SER_NO;
                            dtrow["TK_PST_TAG"] = ve_TK_PST_TAG;
                            dtrow["TK_KNOPEN_TAG_SRC"] = ve_TK_KNOPEN_TAG_SRC;
                            dtrow["TK_KNOPEN_TAG_TGT"] = ve_TK_KNOPEN_TAG_TGT;
                            dtrow["TK_DOC_NO_SRC"] = ve_TK_DOC_NO_SRC;
                            dtrow["TK_DOC_TYPE_SRC"] = ve_TK_DOC_TYPE_SRC;
                            dtrow["TK_DOC_NO_TGT"] = ve_TK_DOC_NO_TGT;
                            dtrow["TK_DOC_TYPE_TGT"] = ve_TK_DOC_TYPE_TGT;
                            dtrow["TK_YEAR_KNOCKOFF"] = ve_TK_YEAR_KNOCKOFF;
                            dtrow["TK_PERIOD_KNOCKOFF"] = ve_TK_PERIOD_KNOCKOFF;
                            dtrow["TK_VCHRTYPE_KNOCKOFF"] = ve_TK_VCHRTYPE_KNOCKOFF;
                            dtrow["TK_VCHRNO_KNOCKOFF"] = ve_TK_VCHRNO_KNOCKOFF;
                            dtrow["TK_DOC_TYPE_CODE"] = ve_TK_DOC_TYPE_CODE;
                            dtrow["TK_SRC_DOC_TYPE_CODE"] = ve_TK_SRC_DOC_TYPE_CODE;
                            dtrow["TK_GAINLOSS"] = ve_TK_GAINLOSS;
                            dtrow["gl_calendar_a "] = ve_gl_calendar_a;
                            dtrow["gl_calendar_b "] = ve_gl_calendar_b;
                            dtrow["CL_PER"] = ve_CL_PER;
                            dtrow["CL_SITE_CODE"] = ve_CL_SITE_CODE;
                            dtrow["CL_CO_CODE"] = ve_CL_CO_CODE;
                            dtrow["CL_YEAR"] = ve_CL_YEAR;
                            dtrow["TK_SITECODE_TGT"] = ve_TK_SITECODE_TGT;
                            dtrow["TK_SITECODE_SRC"] = ve_TK_SITECODE_SRC;

                            dt.Tables[0].Rows.Add(dtrow);
                            dt.AcceptChanges();
                            ViewState["_Table"] = dt;

                        }
                    }
                }


                DataSet dttmp = new DataSet();
                DataSet dt1 = new DataSet();
                dttmp = (DataSet)ViewState["_Table"];
                dt1 = new DataSet();

                GLDataLayer.iSherpDbContext.GetSchemaObject("PKG_DOC_KNOCKOFF");


                iSherp_Core.IEnvelope env1 = new iSherp_Core.Envelope();
                iSherp_Core.IEnvelope env2 = new iSherp_Core.Envelope();

                int resulval = 0;
                // With no row selected in RadGrid4 the selection required message is shown.
                if (dttmp != null && dttmp.Tables[0].Rows.Count > 0)
                {
                    resulval = 0;
                    // Posting is called once for each row in the table, and each call receives the
                    // whole table in env1. A result of 1 shows the posted message, 0 the already
                    // posted message, and any other result shows nothing.
                    for (int i = 0; i < dttmp.Tables[0].Rows.Count; i++)
                    {
                        env1.SetMaster(dttmp);
                        int num1 = BLKnockoff.Posting(env1);
                        if (num1 == 1)
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Record is posted sucessfully ');</script>", false);
                        else if (num1 == 0)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Record is already posted ');</script>", false);
                        }
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Row(s) selection required');</script>", false);
                }

                MainPnl.Update();

            }
            else
            {
                // With an empty RadGrid4 nothing is posted; only the toolbar state is restored,
                // with no message.
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }
        #endregion
    }
}
