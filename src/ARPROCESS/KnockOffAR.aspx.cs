/*
 * Matches open debit entries of the account held in the CodeValue hidden field against its credit
 * entries, and lets the user reverse or post the knock-off records that result. Page_Load fills
 * the RadGrid1 code list and the currency list, and the radio and cost-center handlers keep filter
 * codes in ViewState. The toolbar's Process button works in two phases chosen by PanelSwap: the
 * first loads the debit grid (RadGrid2) and credit grid (RadGrid3) through knockoff_BL, the second
 * pairs the selected rows, inserts one knock-off record per pair and updates the voucher details.
 * The selection and amount-edit handlers keep DebitSum and CreditSum current and set PanelSwap to
 * 1, so the order is Process, select rows on both sides, then Process again. Reverse and Post
 * gather the selected RadGrid4 rows into the ViewState table "_Table" and pass it to the service's
 * Remove or Posting calls, and Undo returns to the code list and resets both phase flags.
 */
using iSherp_Core.GL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.ServiceModel;
using iSherp_Core;
using System.Globalization;
using GLDataLayer;

namespace alroRex.ARPROCESS
{
    public class KnockOffAR : System.Web.UI.Page
    {
        iSherp_Core.GL.IDBVoucherEntry _VoucherEntry = new GLSetup.VoucherEntry();
        string Active_Filter = string.Empty;
        bool StatusCheck = false;
        iSherp_Core.GL.IBLChartOfAccount COA_BL = new GLSetup.ChartOfAccount();
        iSherp_Core.GL.IDBVoucherEntry VoucherEntry_BL = new GLSetup.VoucherEntry();
        /// <summary>
        /// The knock-off business object behind nearly every call on this page: grid loading, debit
        /// and credit side data, period validation, voucher lookup, insert, voucher detail updates,
        /// reversal and posting.
        /// </summary>
        iSherp_Core.AR.IBLKnockOffAR knockoff_BL = new GLSetup.AR.KnockOffAR_BL();
        /// <summary>
        /// Shared envelope that is reassigned by several calls (currencies, GetAll, grid paging)
        /// and reused as the argument for GetAll, GetByID and Remove, so its ID and Message carry
        /// whatever the last handler put there within a request.
        /// </summary>
        iSherp_Core.IEnvelope envelope = new iSherp_Core.Envelope();
        /// <summary>
        /// Running sums for the RadGrid2 and RadGrid3 footers; a new page instance is built for
        /// each request, so both start at 0 every time the grids bind.
        /// </summary>
        double total = 0;
        double total_cr = 0;
        double sum = 0;

        /// <summary>
        /// Being static, these two counters are shared by every request and every user of the
        /// application domain; the per-user phase state lives in the ViewState-backed properties
        /// below.
        /// </summary>
        public static int pnal_swap = 0;
       public static  int pnal_swap_Reverse = 0;

        /// <summary>
        /// Phase flag for the Process button, kept in ViewState so it survives postbacks and read
        /// as 0 when not yet set. With 0, Process loads the debit and credit grids. With 1, Process
        /// performs the knock-off. The selection and amount handlers set it to 1, and a successful
        /// knock-off or Undo sets it back to 0.
        /// </summary>
        private int PanelSwap
        {
            get { object v = ViewState["PanelSwap"]; return v == null ? 0 : (int)v; }
            set { ViewState["PanelSwap"] = value; }
        }

        /// <summary>
        /// Phase flag for the Reverse button, stored the same way as PanelSwap. With 0, Reverse
        /// shows the knock-off records in RadGrid4. With 1 (set when a RadGrid4 row is selected),
        /// Reverse removes the selected unposted records. Undo and a successful removal reset it to
        /// 0.
        /// </summary>
        private int ReversePanelSwap
        {
            get { object v = ViewState["ReversePanelSwap"]; return v == null ? 0 : (int)v; }
            set { ViewState["ReversePanelSwap"] = value; }
        }
      
        /// <summary>
        /// Result of knockoff_BL.GetAll for the code list; on the first request it is also kept in
        /// ViewState["CurrentFormDataStore"] so the activity filter can be turned off without
        /// reloading.
        /// </summary>
        private System.Data.DataSet dsCUTSUP;
        private System.Data.DataSet dsDetail;
        private System.Data.DataSet dsData;
        /// <summary>
        /// Cost-center range ends taken from the two check-list controls with dashes stripped; used
        /// only while the Process filter is built.
        /// </summary>
        private string costcenterfrom;
        private string costcenterto;
        List<string> cr_list = new List<string>();

        int[] levelWidth = new int[31];

        /// <summary>
        /// Holds the account code the page works on. Every service call and the TK_ACC_CODE field
        /// use it with dashes removed, while the success alert and the posting envelope use the raw
        /// value.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField CodeValue;
        protected System.Web.UI.WebControls.HiddenField vocuhertype;
        protected System.Web.UI.WebControls.HiddenField vocuherno;
        protected System.Web.UI.WebControls.HiddenField dr;
        protected System.Web.UI.WebControls.HiddenField knockoff;
        /// <summary>
        /// Passed as the third argument to DebitSideData and CreditSideData alongside the currency
        /// and the dash-free account code.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField cst_type;
        protected System.Web.UI.UpdatePanel TopPnl;
        protected alroRex.UserControls.TopControl TopControl;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.UpdatePanel MainPnl;
        protected System.Web.UI.WebControls.Panel frontpnl;
        protected Telerik.Web.UI.RadGrid RadGrid1;
        protected System.Web.UI.WebControls.DropDownList currency_dropdown;
        protected System.Web.UI.WebControls.CheckBox activity_check;
        protected System.Web.UI.WebControls.RadioButton all_posted_unposted_radio;
        protected System.Web.UI.WebControls.RadioButton posted_radio;
        protected System.Web.UI.WebControls.RadioButton unposted_radio;
        protected System.Web.UI.WebControls.RadioButton all_verifed_unverified_radio;
        protected System.Web.UI.WebControls.RadioButton verified_radio;
        protected System.Web.UI.WebControls.RadioButton unverified_radio;
        protected System.Web.UI.WebControls.RadioButton all_costcenter_radio;
        protected System.Web.UI.WebControls.RadioButton range_costcenter_radio;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckList;
        protected System.Web.UI.WebControls.TextBox costcenter_desc;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckList1;
        protected System.Web.UI.WebControls.TextBox costcenter_desc1;
        protected System.Web.UI.WebControls.Panel backpnl;
        protected Telerik.Web.UI.RadGrid RadGrid2;
        protected Telerik.Web.UI.RadNumericTextBox DebitSum;
        protected Telerik.Web.UI.RadGrid RadGrid3;
        protected Telerik.Web.UI.RadNumericTextBox CreditSum;
        protected System.Web.UI.WebControls.Panel Reverse;
        protected System.Web.UI.WebControls.RadioButton RadioButton1;
        protected System.Web.UI.WebControls.RadioButton RadioButton2;
        protected System.Web.UI.WebControls.RadioButton RadioButton3;
        protected Telerik.Web.UI.RadGrid RadGrid4;

        /// <summary>
        /// On the first request it sets the default filters, hides the detail and reverse panels,
        /// binds the currency list and the code list, and seeds the ViewState filter codes. On
        /// every request, including postbacks, it fixes which toolbar buttons are visible.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                all_posted_unposted_radio.Checked = true;
                all_costcenter_radio.Checked = true;
                all_verifed_unverified_radio.Checked = true;
                this.RadioButton1.Checked = true;
                backpnl.Visible = false;
                Reverse.Visible = false;
                TopControl.Top_ReverseEnable = true;
                // The configured currencies come back as the envelope's master DataSet; CR_TITLE
                // is shown and CR_CODE is the value, and the first entry becomes the selected
                // currency.
                envelope = VoucherEntry_BL.GetGLConfigureCurrencies();
                dsData = (System.Data.DataSet)envelope.GetMaster();
                currency_dropdown.DataSource = dsData;
                currency_dropdown.DataTextField = "CR_TITLE";
                currency_dropdown.DataValueField = "CR_CODE";
                currency_dropdown.DataBind();
                // Filter codes used by TopProcess_Click: 2 means "all" and adds no condition, 1
                // and 0 filter on the VERIFIED or POST_TAG column. costcenter 0 means all cost
                // centers and 1 means a range.
                ViewState["Posted"] = 2;
                ViewState["Verified"] = 2;
                ViewState["costcenter"] = 0;
                ViewState["Currency"] = currency_dropdown.SelectedValue;
                // GetAll receives the currency envelope just returned above. Its first table feeds
                // RadGrid1 and is stored in ViewState so activity_check_CheckedChanged can restore
                // it later.
                dsCUTSUP = (System.Data.DataSet)knockoff_BL.GetAll(envelope).GetMaster();
                ViewState["CurrentFormDataStore"] = dsCUTSUP;
                // With no rows the grid is left unbound, which avoids Items[0] on an empty grid at
                // the next line.
                if (dsCUTSUP.Tables[0].Rows.Count > 0)
                {
                    RadGrid1.DataSource = dsCUTSUP.Tables[0];
                    RadGrid1.DataBind();
                    // The first code is pre-selected so the grid opens with a current row.
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    this.Visible = true;
                }
                // Both cost-center pickers start disabled because "all cost centers" is the
                // default choice.
                CostOfCenterCheckList.modalEnabled(false);
                CostOfCenterCheckList1.modalEnabled(false);
            }
            // Runs on every request because the toolbar's visibility is not kept between
            // postbacks. Only Process, Reverse and Undo are shown; the Post button's visibility is
            // not set here.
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
        #region Events
        /// <summary>
        /// Wires toolbar clicks and cost-center selections to this page's handlers. It must run on
        /// every request, because delegates are not kept between postbacks.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopProcessClicked += TopProcess_Click;
            TopControl.TopUndoClicked += TopUndo_Click;
            CostOfCenterCheckList.setvalue += CC_CODE_TextChanged;
            CostOfCenterCheckList1.setvalue += CC_CODE1_TextChanged;
            TopControl.TopReverseClicked += TopReverse_Click;
            TopControl.TopPostClicked += TopPost_Click;
        }

        /// <summary>
        /// Handlers are attached during Init, so they are in place before the control events of a
        /// postback are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        #endregion

        /// <summary>
        /// The three posted-status radios are made mutually exclusive by hand: the checked one
        /// writes its code into ViewState["Posted"] (1 here) and unchecks the other two. The value
        /// takes effect only at the next Process click.
        /// </summary>
        protected void posted_radio_CheckedChanged(object sender, EventArgs e)
        {

            if (posted_radio.Checked)
            {
                ViewState["Posted"] = null;
                ViewState["Posted"] = 1;
                all_posted_unposted_radio.Checked = false;
                unposted_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Same pattern as posted_radio_CheckedChanged with code 0, so Process adds POST_TAG = '0'
        /// to the row filter.
        /// </summary>
        protected void unposted_radio_CheckedChanged(object sender, EventArgs e)
        {

            if (unposted_radio.Checked)
            {
                ViewState["Posted"] = null;
                ViewState["Posted"] = 0;
                all_posted_unposted_radio.Checked = false;
                posted_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Code 2 means no VERIFIED condition is added to the Process filter.
        /// </summary>
        protected void all_verifed_unverified_radio_CheckedChanged(object sender, EventArgs e)
        {

            if (all_verifed_unverified_radio.Checked)
            {
                ViewState["Verified"] = null;
                ViewState["Verified"] = 2;
                verified_radio.Checked = false;
                unverified_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Code 1 makes Process add VERIFIED = '1' to the row filter.
        /// </summary>
        protected void verified_radio_CheckedChanged(object sender, EventArgs e)
        {

            if (verified_radio.Checked)
            {
                ViewState["Verified"] = null;
                ViewState["Verified"] = 1;
                all_verifed_unverified_radio.Checked = false;
                unverified_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Code 0 makes Process add VERIFIED = '0' to the row filter.
        /// </summary>
        protected void unverified_radio_CheckedChanged(object sender, EventArgs e)
        {

            if (unverified_radio.Checked)
            {
                ViewState["Verified"] = null;
                ViewState["Verified"] = 0;
                all_verifed_unverified_radio.Checked = false;
                verified_radio.Checked = false;
            }
            MainPnl.Update();
        }

        /// <summary>
        /// Going back to all cost centers also disables both pickers and blanks their codes and
        /// descriptions. Because TopProcess_Click adds the range only when both codes are
        /// non-empty, blanking them removes the range condition.
        /// </summary>
        protected void all_costcenter_radio_CheckedChanged(object sender, EventArgs e)
        {
            if (all_costcenter_radio.Checked)
            {
                ViewState["costcenter"] = null;
                ViewState["costcenter"] = 0;
                range_costcenter_radio.Checked = false;
                CostOfCenterCheckList.modalEnabled(false);
                CostOfCenterCheckList1.modalEnabled(false);
                CostOfCenterCheckList1.Text = "";
                CostOfCenterCheckList.Text = "";
                costcenter_desc.Text = "";
                costcenter_desc1.Text = "";
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Enables both pickers; the range applies only after both ends have been chosen, since a
        /// single code is ignored by the filter builder.
        /// </summary>
        protected void range_costcenter_radio_CheckedChanged(object sender, EventArgs e)
        {

            if (range_costcenter_radio.Checked)
            {
                ViewState["costcenter"] = null;
                ViewState["costcenter"] = 1;
                all_costcenter_radio.Checked = false;
                CostOfCenterCheckList.modalEnabled(true);
                CostOfCenterCheckList1.modalEnabled(true);

            }
            MainPnl.Update();
        }
        /// <summary>
        /// Code 2 means no POST_TAG condition is added when Process builds the filter.
        /// </summary>
        protected void all_posted_unposted_radio_CheckedChanged(object sender, EventArgs e)
        {

            if (all_posted_unposted_radio.Checked)
            {
                ViewState["Posted"] = null;
                ViewState["Posted"] = 2;
                posted_radio.Checked = false;
                unposted_radio.Checked = false;
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Keeps the chosen currency code in ViewState; Process itself reads
        /// currency_dropdown.SelectedValue directly when it loads the two sides.
        /// </summary>
        protected void currency_dropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            ViewState["Currency"] = currency_dropdown.SelectedValue;
            MainPnl.Update();
        }
        /// <summary>
        /// Raised by the first cost-center picker's setvalue event; the sender is that picker, and
        /// its Coa_title is copied into the description box beside it.
        /// </summary>
        protected void CC_CODE_TextChanged(object sender, EventArgs e)
        {

            alroRex.UserControls.CheckLists.CostOfCenterCheckList tb = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            costcenter_desc.Text = tb.Coa_title;

            MainPnl.Update();
        }
        /// <summary>
        /// Same as CC_CODE_TextChanged for the upper end of the range.
        /// </summary>
        protected void CC_CODE1_TextChanged(object sender, EventArgs e)
        {

            alroRex.UserControls.CheckLists.CostOfCenterCheckList tb = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            costcenter_desc1.Text = tb.Coa_title;

            MainPnl.Update();
        }

        /// <summary>
        /// RadGrid1 loads its rows page by page through the service instead of binding the whole
        /// list.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadGrid1, knockoff_BL);
        }
        /// <summary>
        /// Reads the current filter text of the code and description columns and the pager state,
        /// asks the service for one page, and marks the grid for custom paging. The envelope's
        /// master is the page's rows and its detail is the total row count, which the grid uses to
        /// draw its pager.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID,
            iSherp_Core.AR.IBLKnockOffAR _bls)    // Customing paging and search using sql
        {
            string Filter1 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
            string Filter2 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
            // The page index, not a row offset, is passed as startRowIndex: on the third page of
            // 10 the call gets 2 and 10.
            int startRowIndex = GridID.CurrentPageIndex;
            int maximumRows = GridID.PageSize;
            envelope = _bls.GetGridPopulationResult(startRowIndex, maximumRows, Filter1, Filter2, "1");
            DataSet ds = (System.Data.DataSet)(envelope.GetMaster());
            // The detail object is cast straight to int, so the service must return the total
            // count there.
            int Count = (int)envelope.GetDetail();
            GridID.VirtualItemCount = Count;
            GridID.AllowPaging = true;
            GridID.AllowCustomPaging = true;
            GridID.DataSource = ds;

            MainPnl.Update();
        }
        /// <summary>
        /// Two-phase handler chosen by PanelSwap. Phase 0 builds a row filter, loads the debit and
        /// credit rows for the account and currency, and switches to the detail panel. Phase 1
        /// checks the accounting period, checks that the selected sums agree, pairs the selected
        /// debit rows with the selected credit rows, records each pair through knockoff_BL.Insert,
        /// and writes the new amounts back with UpdateVchrDetail.
        /// </summary>
        private void TopProcess_Click(object sender, System.EventArgs e)
        {

            // UXUtilities.GLParameters is called first on both phases; the period check in phase 1
            // reads UXUtilities.Curr_Per and Curr_Year.
            UXUtilities.GLParameters();
            if (PanelSwap == 0)
            {
                // Dashes are removed from the cost-center codes before they are placed in the
                // filter; a blank code stays blank.
                costcenterfrom = CostOfCenterCheckList.Text.Replace("-", string.Empty);
                costcenterto = CostOfCenterCheckList1.Text.Replace("-", string.Empty);

                Active_Filter = string.Empty;
      
                // Only rows with something left to knock off are shown; the other conditions are
                // appended with " and ".
                Active_Filter = "KNOCKOFF_AMT > 0";
                int posted = (int)ViewState["Posted"];
                int verified = (int)ViewState["Verified"];
                // Example with Verified = 1, Posted = 2 and range 100 to 200: the filter becomes
                // KNOCKOFF_AMT > 0 and VERIFIED = '1' AND CC_CODE >='100' AND CC_CODE <= '200' .
                if (!(verified == 2))
                {
                    Active_Filter = Active_Filter + " and VERIFIED = " + "'" + verified.ToString() + "'";
                }
                if (!(posted == 2))
                {
                    Active_Filter = Active_Filter + " and POST_TAG = " + "'" + posted.ToString() + "'";
                }
                // The range is applied only when both ends are set; one code alone adds nothing.
                if (!String.IsNullOrEmpty(costcenterfrom) && !String.IsNullOrEmpty(costcenterto))
                {
                    Active_Filter = Active_Filter + " AND CC_CODE >=" + "'" + costcenterfrom + "' AND CC_CODE <= " + "'" + costcenterto + "' ";
                }
                // Sums restart at "0.00" because no rows are selected yet in the freshly loaded
                // grids.
                DebitSum.Text = "0.00";
                CreditSum.Text = "0.00";
                frontpnl.Visible = false;
                backpnl.Visible = true;
                Reverse.Visible = false;

                // Debit rows for the selected currency, the dash-free account code and cst_type;
                // the filter only hides rows in the DefaultView, and the full dataset is what goes
                // into ViewState.
                dsDetail = (System.Data.DataSet)(knockoff_BL.DebitSideData(currency_dropdown.SelectedValue, CodeValue.Value.Replace("-", string.Empty), cst_type.Value.ToString()).GetMaster());
                 dsDetail.Tables[0].DefaultView.RowFilter = Active_Filter;
                RadGrid2.DataSource = dsDetail.Tables[0].DefaultView;
                RadGrid2.DataBind();
                // The unfiltered datasets stay in ViewState["RadGrid2"] and ["RadGrid3"];
                // GridPopulation reads them from there.
                ViewState["RadGrid2"] = dsDetail;
                dsDetail = (System.Data.DataSet)(knockoff_BL.CreditSideData(currency_dropdown.SelectedValue, CodeValue.Value.Replace("-", string.Empty), cst_type.Value.ToString()).GetMaster());
                 dsDetail.Tables[0].DefaultView.RowFilter = Active_Filter;
                RadGrid3.DataSource = dsDetail.Tables[0].DefaultView;
                RadGrid3.DataBind();
                ViewState["RadGrid3"] = dsDetail;
                RadGrid2.Font.Size = FontUnit.XXSmall;
                RadGrid3.Font.Size = FontUnit.XXSmall;
                // PanelSwap stays 0 here; it turns to 1 only when a row is selected or an amount
                // is edited, so a second Process click with nothing touched just reloads the
                // grids.
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                UXUtilities.Enabel_knockoff_Process(TopControl);
            }
            else if (PanelSwap == 1)
            {

                // The period status for the current period and year comes back in ls_PeriodStatus:
                // "1" and "2" stop the knock-off with an alert, and any other value lets it go on.
                DataSet dsdate = new DataSet();
                dsdate = (System.Data.DataSet)(knockoff_BL.TimeAndDateValidation((decimal)UXUtilities.Curr_Per, UXUtilities.Curr_Year).GetMaster());
                if (dsdate.Tables[0].DefaultView[0]["ls_PeriodStatus"].ToString() == "1")
                {
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Current period is temporary closed.');</script>", false);
                    return;
                }
                else if (dsdate.Tables[0].DefaultView[0]["ls_PeriodStatus"].ToString() == "2")
                {
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Current period is permanently closed.');</script>", false);
                    return;
                }
                else
                {
                    // For Clear the ViewState Table

                    ViewState["Table"] = null;
                    // Both selection tables are rebuilt from the grids' current selection on each
                    // attempt, so nothing from an earlier click is carried over.
                    ViewState["Table1"] = null;



                   
                    // The sums are compared as text, exactly as the selection handlers wrote them,
                    // so "150" and "150" match. Right after phase 0 both are "0.00": they match,
                    // but the zero check below then does nothing and shows no alert.
                    if (CreditSum.Text == DebitSum.Text)
                    {

                        // Empty text on either side leads to the "should not be equal to 0" alert;
                        // non-empty text that is zero or negative passes this check but is stopped
                        // silently by the next one.
                        if (!String.IsNullOrEmpty(CreditSum.Text) && !String.IsNullOrEmpty(DebitSum.Text))
                        {
                            // Convert.ToDecimal parses the text with the current culture; both
                            // sides must be strictly positive.
                            if ((Convert.ToDecimal(CreditSum.Text) > 0) && (Convert.ToDecimal(DebitSum.Text) > 0))
                            {
                                int ls_Row_Index;
                                string acc_code, Amtsetoff, co_code, vchr_date,
                                       vchr_type, vchr_no, year, site_code, knockoff_amt, cc_code, descri, doctype, verified, post_tag,
                                       trans_no, doctype_code, tax_challan_rec, excl_tax_amt, sales_tax_amt,
                                       supp_inv, sup_docno;
                                DateTime vchr_dt;
                                //Table Variabe delcaration
                                DataSet TableDst = new DataSet();
                                int count = 0;
                                int ls_period;
                                DataSet Table1Dst, Table1DstMerge, Table2DstMerge, Table3Dst, AllRecords;
                                IEnvelope _C = new Envelope();
                                IEnvelope _B = new Envelope();
                                int Record_COUNT;
                                int Record_COUNT1;
                                int ls_i = 1;
                                int ls_j = 1;
                                double return_value;
                                double return_value1;
                                decimal knockoff1, Amtsetoff1, Add_val, Sub_val;
                                decimal knockoff2, Amtsetoff2, knockoff_diff_amt;

                                // Each selected debit row is copied into ViewState["Table"] as
                                // strings. All values come from the grid's data keys, except the
                                // amount the user chose to knock off, which is read from cell 10.
                                foreach (GridDataItem gridItem in RadGrid2.MasterTableView.GetSelectedItems())
                                {
                                    // GetDataKeyValue returns the bound value for each key column,
                                    // and .ToString() on a missing key would throw, so the grid
                                    // must declare all of these columns as data keys.
                                    acc_code = ((GridEditableItem)gridItem).GetDataKeyValue("ACC_CODE").ToString();
                                    Amtsetoff = ((GridEditableItem)gridItem).GetDataKeyValue("AMTSETOFF").ToString();
                                    vchr_dt = Convert.ToDateTime(((GridEditableItem)gridItem).GetDataKeyValue("DATE").ToString());
                                    return_value = Convert.ToDouble(((GridEditableItem)gridItem).GetDataKeyValue("CR_AMT").ToString());
                                    vchr_type = ((GridEditableItem)gridItem).GetDataKeyValue("VCHR_TYPE").ToString();
                                    vchr_no = ((GridEditableItem)gridItem).GetDataKeyValue("VCHR_NO").ToString();
                                    // UXUtilities.Conversion_DecimaltoString runs on the period
                                    // value before Convert.ToInt32, which turns the period key
                                    // into an integer.
                                    ls_period = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(((GridEditableItem)gridItem).GetDataKeyValue("VCHR_PER").ToString()));
                                    co_code = ((GridEditableItem)gridItem).GetDataKeyValue("CO_CODE").ToString();
                                    year = ((GridEditableItem)gridItem).GetDataKeyValue("YEAR").ToString();
                                    site_code = ((GridEditableItem)gridItem).GetDataKeyValue("SITE_CODE").ToString();
                                    knockoff_amt = ((GridEditableItem)gridItem).GetDataKeyValue("KNOCKOFF_AMT").ToString();
                                    cc_code = ((GridEditableItem)gridItem).GetDataKeyValue("CC_CODE").ToString();
                                    descri = ((GridEditableItem)gridItem).GetDataKeyValue("DESC").ToString();
                                    doctype = ((GridEditableItem)gridItem).GetDataKeyValue("DOCTYPE").ToString();
                                    verified = ((GridEditableItem)gridItem).GetDataKeyValue("VERIFIED").ToString();
                                    post_tag = ((GridEditableItem)gridItem).GetDataKeyValue("POST_TAG").ToString();
                                    trans_no = ((GridEditableItem)gridItem).GetDataKeyValue("TRANS_NO").ToString();
                                    doctype_code = ((GridEditableItem)gridItem).GetDataKeyValue("DOCTYPE_CODE").ToString();
                                    tax_challan_rec = ((GridEditableItem)gridItem).GetDataKeyValue("TAX_CHALLAN_REC").ToString();
                                    excl_tax_amt = ((GridEditableItem)gridItem).GetDataKeyValue("EXCL_TAX_AMT").ToString();
                                    sales_tax_amt = ((GridEditableItem)gridItem).GetDataKeyValue("SALES_TAX_AMT").ToString();
                                    supp_inv = ((GridEditableItem)gridItem).GetDataKeyValue("SUPP_INV").ToString();
                                    sup_docno = ((GridEditableItem)gridItem).GetDataKeyValue("SUP_DOCNO").ToString();
                                    // Cell 10 holds the amount the knock-off amount handler wrote,
                                    // which may be less than the row's KNOCKOFF_AMT.
                                    return_value1 = Convert.ToDouble(gridItem.Cells[10].Text);

                                    // Half the item's RowIndex is the key stored in the Index
                                    // column; the toggle below uses it to tell rows apart.
                                    ls_Row_Index = gridItem.RowIndex / 2;

                                    // The first selected row finds no table, so the table is
                                    // created with that row in it.
                                    TableDst = (DataSet)ViewState["Table"];
                                    if (TableDst == null)
                                    {
                                        // Every column is a string; amounts and dates are stored
                                        // as text and parsed again with Convert.ToDecimal when
                                        // matching starts.
                                        DataTable dt = new DataTable("Rows");
                                        dt.Columns.Add("Index", typeof(System.String));
                                        dt.Columns.Add("ACC_CODE", typeof(System.String));
                                        dt.Columns.Add("AMTSETOFF", typeof(System.String));
                                        dt.Columns.Add("DATE", typeof(System.String));
                                        dt.Columns.Add("CR_AMT", typeof(System.String));
                                        dt.Columns.Add("VCHR_TYPE", typeof(System.String));
                                        dt.Columns.Add("VCHR_NO", typeof(System.String));
                                        dt.Columns.Add("VCHR_PER", typeof(System.String));
                                        dt.Columns.Add("CO_CODE", typeof(System.String));
                                        dt.Columns.Add("YEAR", typeof(System.String));
                                        dt.Columns.Add("SITE_CODE", typeof(System.String));
                                        dt.Columns.Add("KNOCKOFF_AMT", typeof(System.String));
                                        dt.Columns.Add("CC_CODE", typeof(System.String));
                                        dt.Columns.Add("DESC", typeof(System.String));
                                        dt.Columns.Add("DOCTYPE", typeof(System.String));
                                        dt.Columns.Add("VERIFIED", typeof(System.String));
                                        dt.Columns.Add("POST_TAG", typeof(System.String));
                                        dt.Columns.Add("TRANS_NO", typeof(System.String));
                                        dt.Columns.Add("DOCTYPE_CODE", typeof(System.String));
                                        dt.Columns.Add("TAX_CHALLAN_REC", typeof(System.String));
                                        dt.Columns.Add("EXCL_TAX_AMT", typeof(System.String));
                                        dt.Columns.Add("SALES_TAX_AMT", typeof(System.String));
                                        dt.Columns.Add("SUPP_INV", typeof(System.String));
                                        dt.Columns.Add("SUP_DOCNO", typeof(System.String));
                                        // This lower-case column holds the chosen amount from cell
                                        // 10 and is kept next to KNOCKOFF_AMT, which holds the
                                        // data-key value. The matching loop reads and decrements
                                        // this one.
                                        dt.Columns.Add("knockoff_amt", typeof(System.String));

                                        dt.Rows.Add(ls_Row_Index, acc_code, Amtsetoff, vchr_dt, return_value, vchr_type,
                                        vchr_no, ls_period, co_code, year, site_code, knockoff_amt, cc_code, descri,
                                        doctype, verified, post_tag, trans_no, doctype_code, tax_challan_rec, excl_tax_amt,
                                        sales_tax_amt, supp_inv, sup_docno, return_value1);
                                        DataSet ds = new DataSet("Rows");
                                        ds.Tables.Add(dt);
                                        ViewState["Table"] = ds;
                                    }
                                    else
                                    {
                                        // Toggle rule: if a row with the same Index is already in
                                        // the table it is deleted, otherwise the current row is
                                        // appended. A second selected item whose RowIndex/2
                                        // repeats an earlier one therefore removes it instead of
                                        // adding a duplicate.
                                        if (TableDst.Tables[0].Rows.Count > 0)
                                        {
                                            TableDst.Tables[0].DefaultView.RowFilter = "Index = '" + ls_Row_Index + "'";
                                            if (TableDst.Tables[0].DefaultView.Count > 0)
                                            {
                                                // The row was added during this request and never
                                                // accepted, so deleting it through the view takes it
                                                // out of the Rows collection.
                                                TableDst.Tables[0].DefaultView[0].Delete();
                                                ViewState["Table"] = TableDst;
                                            }
                                            else
                                            {
                                                DataRow dr = TableDst.Tables[0].NewRow();
                                                dr["Index"] = ls_Row_Index;
                                                dr["ACC_CODE"] = acc_code;
                                                dr["AMTSETOFF"] = Amtsetoff;
                                                dr["DATE"] = vchr_dt;
                                                dr["CR_AMT"] = return_value;
                                                dr["VCHR_TYPE"] = vchr_type;
                                                dr["VCHR_NO"] = vchr_no;
                                                dr["VCHR_PER"] = ls_period;
                                                dr["CO_CODE"] = co_code;
                                                dr["YEAR"] = year;
                                                dr["SITE_CODE"] = site_code;
                                                dr["KNOCKOFF_AMT"] = knockoff_amt;
                                                dr["CC_CODE"] = cc_code;
                                                dr["DESC"] = descri;
                                                dr["DOCTYPE"] = doctype;
                                                dr["VERIFIED"] = verified;
                                                dr["POST_TAG"] = post_tag;
                                                dr["TRANS_NO"] = trans_no;
                                                dr["DOCTYPE_CODE"] = doctype_code;
                                                dr["TAX_CHALLAN_REC"] = tax_challan_rec;
                                                dr["EXCL_TAX_AMT"] = excl_tax_amt;
                                                dr["SALES_TAX_AMT"] = sales_tax_amt;
                                                dr["SUPP_INV"] = supp_inv;
                                                dr["SUP_DOCNO"] = sup_docno;
                                                dr["knockoff_amt"] = return_value1;
                                                TableDst.Tables[0].Rows.Add(dr);
                                                ViewState["Table"] = TableDst;
                                            }

                                        }
                                        else
                                        {
                                            // A table that exists but is empty simply gets the row
                                            // appended, with no key lookup.
                                            DataRow dr = TableDst.Tables[0].NewRow();
                                            dr["Index"] = ls_Row_Index;
                                            dr["ACC_CODE"] = acc_code;
                                            dr["AMTSETOFF"] = Amtsetoff;
                                            dr["DATE"] = vchr_dt;
                                            dr["CR_AMT"] = return_value;
                                            dr["VCHR_TYPE"] = vchr_type;
                                            dr["VCHR_NO"] = vchr_no;
                                            dr["VCHR_PER"] = ls_period;
                                            dr["CO_CODE"] = co_code;
                                            dr["YEAR"] = year;
                                            dr["SITE_CODE"] = site_code;
                                            dr["KNOCKOFF_AMT"] = knockoff_amt;
                                            dr["CC_CODE"] = cc_code;
                                            dr["DESC"] = descri;
                                            dr["DOCTYPE"] = doctype;
                                            dr["VERIFIED"] = verified;
                                            dr["POST_TAG"] = post_tag;
                                            dr["TRANS_NO"] = trans_no;
                                            dr["DOCTYPE_CODE"] = doctype_code;
                                            dr["TAX_CHALLAN_REC"] = tax_challan_rec;
                                            dr["EXCL_TAX_AMT"] = excl_tax_amt;
                                            dr["SALES_TAX_AMT"] = sales_tax_amt;
                                            dr["SUPP_INV"] = supp_inv;
                                            dr["SUP_DOCNO"] = sup_docno;
                                            dr["knockoff_amt"] = return_value1;
                                            TableDst.Tables[0].Rows.Add(dr);
                                            ViewState["Table"] = TableDst;
                                        }
                                    }
                                }
                                // Same collection as the debit loop, for the selected credit rows
                                // into ViewState["Table1"], with the same columns, the same Index
                                // toggle and cell 10 as the chosen amount.
                                foreach (GridDataItem gridItem in RadGrid3.MasterTableView.GetSelectedItems())
                                {
                                    acc_code = ((GridEditableItem)gridItem).GetDataKeyValue("ACC_CODE").ToString();
                                    Amtsetoff = ((GridEditableItem)gridItem).GetDataKeyValue("AMTSETOFF").ToString();
                                    vchr_dt = Convert.ToDateTime(((GridEditableItem)gridItem).GetDataKeyValue("DATE").ToString());
                                    return_value = Convert.ToDouble(((GridEditableItem)gridItem).GetDataKeyValue("CR_AMT").ToString());
                                    vchr_type = ((GridEditableItem)gridItem).GetDataKeyValue("VCHR_TYPE").ToString();
                                    vchr_no = ((GridEditableItem)gridItem).GetDataKeyValue("VCHR_NO").ToString();
                                    ls_period = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(((GridEditableItem)gridItem).GetDataKeyValue("VCHR_PER").ToString()));
                                    co_code = ((GridEditableItem)gridItem).GetDataKeyValue("CO_CODE").ToString();
                                    year = ((GridEditableItem)gridItem).GetDataKeyValue("YEAR").ToString();
                                    site_code = ((GridEditableItem)gridItem).GetDataKeyValue("SITE_CODE").ToString();
                                    knockoff_amt = ((GridEditableItem)gridItem).GetDataKeyValue("KNOCKOFF_AMT").ToString();
                                    cc_code = ((GridEditableItem)gridItem).GetDataKeyValue("CC_CODE").ToString();
                                    descri = ((GridEditableItem)gridItem).GetDataKeyValue("DESC").ToString();
                                    doctype = ((GridEditableItem)gridItem).GetDataKeyValue("DOCTYPE").ToString();
                                    verified = ((GridEditableItem)gridItem).GetDataKeyValue("VERIFIED").ToString();
                                    post_tag = ((GridEditableItem)gridItem).GetDataKeyValue("POST_TAG").ToString();
                                    trans_no = ((GridEditableItem)gridItem).GetDataKeyValue("TRANS_NO").ToString();
                                    doctype_code = ((GridEditableItem)gridItem).GetDataKeyValue("DOCTYPE_CODE").ToString();
                                    tax_challan_rec = ((GridEditableItem)gridItem).GetDataKeyValue("TAX_CHALLAN_REC").ToString();
                                    excl_tax_amt = ((GridEditableItem)gridItem).GetDataKeyValue("EXCL_TAX_AMT").ToString();
                                    sales_tax_amt = ((GridEditableItem)gridItem).GetDataKeyValue("SALES_TAX_AMT").ToString();
                                    supp_inv = ((GridEditableItem)gridItem).GetDataKeyValue("SUPP_INV").ToString();
                                    sup_docno = ((GridEditableItem)gridItem).GetDataKeyValue("SUP_DOCNO").ToString();
                                    return_value1 = Convert.ToDouble(gridItem.Cells[10].Text);

                                    // Same key rule as the debit side: half the RowIndex.
                                    ls_Row_Index = gridItem.RowIndex / 2;

                                    // Kept apart from ViewState["Table"] so the debit and credit
                                    // selections can be walked with separate cursors in the
                                    // matching loop.
                                    TableDst = (DataSet)ViewState["Table1"];
                                    if (TableDst == null)
                                    {
                                        DataTable dt = new DataTable("Rows");
                                        dt.Columns.Add("Index", typeof(System.String));
                                        dt.Columns.Add("ACC_CODE", typeof(System.String));
                                        dt.Columns.Add("AMTSETOFF", typeof(System.String));
                                        dt.Columns.Add("DATE", typeof(System.String));
                                        dt.Columns.Add("CR_AMT", typeof(System.String));
                                        dt.Columns.Add("VCHR_TYPE", typeof(System.String));
                                        dt.Columns.Add("VCHR_NO", typeof(System.String));
                                        dt.Columns.Add("VCHR_PER", typeof(System.String));
                                        dt.Columns.Add("CO_CODE", typeof(System.String));
                                        dt.Columns.Add("YEAR", typeof(System.String));
                                        dt.Columns.Add("SITE_CODE", typeof(System.String));
                                        dt.Columns.Add("KNOCKOFF_AMT", typeof(System.String));
                                        dt.Columns.Add("CC_CODE", typeof(System.String));
                                        dt.Columns.Add("DESC", typeof(System.String));
                                        dt.Columns.Add("DOCTYPE", typeof(System.String));
                                        dt.Columns.Add("VERIFIED", typeof(System.String));
                                        dt.Columns.Add("POST_TAG", typeof(System.String));
                                        dt.Columns.Add("TRANS_NO", typeof(System.String));
                                        dt.Columns.Add("DOCTYPE_CODE", typeof(System.String));
                                        dt.Columns.Add("TAX_CHALLAN_REC", typeof(System.String));
                                        dt.Columns.Add("EXCL_TAX_AMT", typeof(System.String));
                                        dt.Columns.Add("SALES_TAX_AMT", typeof(System.String));
                                        dt.Columns.Add("SUPP_INV", typeof(System.String));
                                        dt.Columns.Add("SUP_DOCNO", typeof(System.String));
                                        dt.Columns.Add("knockoff_amt", typeof(System.String));

                                        dt.Rows.Add(ls_Row_Index, acc_code, Amtsetoff, vchr_dt, return_value, vchr_type,
                                        vchr_no, ls_period, co_code, year, site_code, knockoff_amt, cc_code, descri,
                                        doctype, verified, post_tag, trans_no, doctype_code, tax_challan_rec, excl_tax_amt,
                                        sales_tax_amt, supp_inv, sup_docno, return_value1);
                                        DataSet ds = new DataSet("Rows");
                                        ds.Tables.Add(dt);

                                        ViewState["Table1"] = ds;

                                    }
                                    else
                                    {
                                        if (TableDst.Tables[0].Rows.Count > 0)
                                        {


                                            // A credit row whose key is already present is removed
                                            // rather than added twice.
                                            TableDst.Tables[0].DefaultView.RowFilter = "Index = '" + ls_Row_Index + "'";
                                            if (TableDst.Tables[0].DefaultView.Count > 0)
                                            {
                                                TableDst.Tables[0].DefaultView[0].Delete();

                                                ViewState["Table1"] = TableDst;
                                            }
                                            else
                                            {
                                                DataRow dr = TableDst.Tables[0].NewRow();
                                                dr["Index"] = ls_Row_Index;
                                                dr["ACC_CODE"] = acc_code;
                                                dr["AMTSETOFF"] = Amtsetoff;
                                                dr["DATE"] = vchr_dt;
                                                dr["CR_AMT"] = return_value;
                                                dr["VCHR_TYPE"] = vchr_type;
                                                dr["VCHR_NO"] = vchr_no;
                                                dr["VCHR_PER"] = ls_period;
                                                dr["CO_CODE"] = co_code;
                                                dr["YEAR"] = year;
                                                dr["SITE_CODE"] = site_code;
                                                dr["KNOCKOFF_AMT"] = knockoff_amt;
                                                dr["CC_CODE"] = cc_code;
                                                dr["DESC"] = descri;
                                                dr["DOCTYPE"] = doctype;
                                                dr["VERIFIED"] = verified;
                                                dr["POST_TAG"] = post_tag;
                                                dr["TRANS_NO"] = trans_no;
                                                dr["DOCTYPE_CODE"] = doctype_code;
                                                dr["TAX_CHALLAN_REC"] = tax_challan_rec;
                                                dr["EXCL_TAX_AMT"] = excl_tax_amt;
                                                dr["SALES_TAX_AMT"] = sales_tax_amt;
                                                dr["SUPP_INV"] = supp_inv;
                                                dr["SUP_DOCNO"] = sup_docno;
                                                dr["knockoff_amt"] = return_value1;
                                                TableDst.Tables[0].Rows.Add(dr);

                                                ViewState["Table1"] = TableDst;

                                            }

                                        }
                                        else
                                        {
                                            DataRow dr = TableDst.Tables[0].NewRow();
                                            dr["Index"] = ls_Row_Index;
                                            dr["ACC_CODE"] = acc_code;
                                            dr["AMTSETOFF"] = Amtsetoff;
                                            dr["DATE"] = vchr_dt;
                                            dr["CR_AMT"] = return_value;
                                            dr["VCHR_TYPE"] = vchr_type;
                                            dr["VCHR_NO"] = vchr_no;
                                            dr["VCHR_PER"] = ls_period;
                                            dr["CO_CODE"] = co_code;
                                            dr["YEAR"] = year;
                                            dr["SITE_CODE"] = site_code;
                                            dr["KNOCKOFF_AMT"] = knockoff_amt;
                                            dr["CC_CODE"] = cc_code;
                                            dr["DESC"] = descri;
                                            dr["DOCTYPE"] = doctype;
                                            dr["VERIFIED"] = verified;
                                            dr["POST_TAG"] = post_tag;
                                            dr["TRANS_NO"] = trans_no;
                                            dr["DOCTYPE_CODE"] = doctype_code;
                                            dr["TAX_CHALLAN_REC"] = tax_challan_rec;
                                            dr["EXCL_TAX_AMT"] = excl_tax_amt;
                                            dr["SALES_TAX_AMT"] = sales_tax_amt;
                                            dr["SUPP_INV"] = supp_inv;
                                            dr["SUP_DOCNO"] = sup_docno;
                                            dr["knockoff_amt"] = return_value1;
                                            TableDst.Tables[0].Rows.Add(dr);

                                            ViewState["Table1"] = TableDst;
                                        }
                                    }
                                }

                                // Table1Dst (debit) and Table2DstMerge (credit) are the working
                                // tables that the matching loop changes. Table1DstMerge and
                                // Table3Dst receive copies taken before any change, and the
                                // write-back loops below take their knockoff_amt and AMTSETOFF
                                // values from those copies.
                                Table1Dst = new DataSet();
                                Table2DstMerge = new DataSet();
                                Table3Dst = new DataSet();
                                Table1DstMerge = new DataSet();
                                Table1Dst = (DataSet)ViewState["Table"];
                                Table2DstMerge = (DataSet)ViewState["Table1"];

                                // Copy() copies the data, so later edits to Table1Dst leave this
                                // snapshot as it was.
                                Table1DstMerge.Merge(Table1Dst.Copy());

                                Table3Dst.Merge(Table2DstMerge.Copy());
                                AllRecords = new DataSet();

                                iSherpDbContext.GetSchemaObject("GL_TRACKKNOCKOFF");
                                _C = new Envelope();
                                _B = new Envelope();
                                // Row counts of the two selections; matching runs only when both
                                // sides have at least one row.
                                Record_COUNT = Table1Dst.Tables[0].Rows.Count;
                                Record_COUNT1 = Table2DstMerge.Tables[0].Rows.Count;
                                // One-based cursors: row index = cursor minus one. TableRowCount
                                // walks the debit rows and TableRowCount1 walks the credit rows,
                                // each moving forward when its current row is used up.
                                int TableRowCount = 1;
                                int TableRowCount1 = 1;
                                bool dec_Value = true;
                                // Verify_bal ends the inner loop when the current debit row is
                                // used up or both rows balance, and dec_Value keeps the outer loop
                                // running after the inner loop moved to another row.
                                bool Verify_bal = false;

                                // Every knock-off record written below carries a gain/loss of 0.
                                decimal Gain_Loss = 0;

                                // Worked example: one debit row of 100 and credit rows of 60 and
                                // 40. The first pass pairs debit 100 with credit 60 and moves 60;
                                // credit row 0 reaches 0, so the credit cursor advances. The
                                // second pass pairs the remaining debit 40 with credit 40, the two
                                // balance, and both loops end. That gives two knock-off records.
                                if ((Record_COUNT > 0) && (Record_COUNT1 > 0))
                                {
                                    // dec_Value is cleared at the top of each pass and set again
                                    // inside the inner loop, so the outer loop stops only after an
                                    // inner loop ends through the balanced-rows branch.
                                    while (dec_Value && (TableRowCount > 0))
                                    {
                                        dec_Value = false;
                                        Verify_bal = false;
                                        ls_i = TableRowCount - 1;
                                        // Amount still open on the current debit row, read from
                                        // the working table, which already reflects earlier pairs.
                                        knockoff1 = Convert.ToDecimal(Table1Dst.Tables[0].Rows[ls_i]["knockoff_amt"].ToString());

                                        // The same debit row is paired with successive credit rows
                                        // until the debit row is used up or the two remaining
                                        // amounts are equal.
                                        while (!Verify_bal && (TableRowCount1 > 0))
                                        {
                                            dec_Value = true;
                                            ls_j = TableRowCount1 - 1;
                                            knockoff2 = Convert.ToDecimal(Table2DstMerge.Tables[0].Rows[ls_j]["knockoff_amt"].ToString());
                                            // The amount moved in this pair is the smaller of the
                                            // two remaining amounts; when they are equal the debit
                                            // amount is taken, which is the same value.
                                            if (knockoff2 < knockoff1)
                                            {
                                                knockoff_diff_amt = knockoff2;

                                            }
                                            else
                                            {
                                                knockoff_diff_amt = knockoff1;

                                            }

                                            // Both rows get the moved amount added to AMTSETOFF
                                            // and subtracted from knockoff_amt. With debit
                                            // 100/AMTSETOFF 0 and a move of 60, the debit row
                                            // becomes knockoff_amt 40 and AMTSETOFF 60.
                                            knockoff1 = Convert.ToDecimal(Table1Dst.Tables[0].Rows[ls_i]["knockoff_amt"].ToString());
                                            Amtsetoff1 = Convert.ToDecimal(Table1Dst.Tables[0].Rows[ls_i]["AMTSETOFF"].ToString());
                                            Add_val = Amtsetoff1 + knockoff_diff_amt;
                                            Sub_val = knockoff1 - knockoff_diff_amt;
                                            Table1Dst.Tables[0].Rows[ls_i]["AMTSETOFF"] = Add_val.ToString();
                                            Table1Dst.Tables[0].Rows[ls_i]["knockoff_amt"] = Sub_val.ToString();
                                            // AcceptChanges is applied to both tables after each
                                            // update.
                                            Table1Dst.AcceptChanges();


                                            Add_val = 0;
                                            Sub_val = 0;


                                            // The credit row is updated the same way, so a credit
                                            // row of 60 that moves 60 ends with knockoff_amt 0.
                                            Amtsetoff2 = Convert.ToDecimal(Table2DstMerge.Tables[0].Rows[ls_j]["AMTSETOFF"].ToString());
                                            knockoff2 = Convert.ToDecimal(Table2DstMerge.Tables[0].Rows[ls_j]["knockoff_amt"].ToString());
                                            Add_val = Amtsetoff2 + knockoff_diff_amt;
                                            Sub_val = knockoff2 - knockoff_diff_amt;
                                            Table2DstMerge.Tables[0].Rows[ls_j]["AMTSETOFF"] = Add_val.ToString();
                                            Table2DstMerge.Tables[0].Rows[ls_j]["knockoff_amt"] = Sub_val.ToString();
                                            Table2DstMerge.AcceptChanges();

                                            // When the current pair is the first row of both
                                            // sides, a copy of the debit table is added to
                                            // AllRecords together with the credit table.
                                            if ((ls_i == 0) && (ls_j == 0))
                                            {
                                                AllRecords.Tables.Add(Table1Dst.Tables[0].Copy());
                                                AllRecords.Merge(Table2DstMerge);
                                            }

                                            DataSet TableFetch = new DataSet();
                                            string acc_year = Table1Dst.Tables[0].Rows[ls_i]["YEAR"].ToString();
                                            int acc_per = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(Table1Dst.Tables[0].Rows[ls_i]["VCHR_PER"].ToString()));
                                            string acc_vhrno = Table1Dst.Tables[0].Rows[ls_i]["VCHR_NO"].ToString();
                                            string acc_supvno = Table1Dst.Tables[0].Rows[ls_i]["SUP_DOCNO"].ToString();
                                            string acc_type = Table1Dst.Tables[0].Rows[ls_i]["DOCTYPE"].ToString();
                                            string acc_doccode = Table1Dst.Tables[0].Rows[ls_i]["DOCTYPE_CODE"].ToString();
                                            string acc_site = Table1Dst.Tables[0].Rows[ls_i]["SITE_CODE"].ToString();
                                            string acc_co = Table1Dst.Tables[0].Rows[ls_i]["CO_CODE"].ToString();
                                            string final_vch1 = "";
                                            // Looks up the voucher number for the debit row by
                                            // company, site, year, period, document numbers and
                                            // type. If the service returns a table, the first
                                            // row's VT_VCHR_NO is used; otherwise the row's own
                                            // VCHR_NO is kept.
                                            TableFetch = (DataSet)(knockoff_BL.Getvchrinfo(acc_co,
                                                                acc_site, acc_year, acc_per, acc_supvno, acc_vhrno, acc_doccode, acc_type).GetMaster());

                                            if (TableFetch.Tables.Count > 0)
                                            {
                                                final_vch1 = TableFetch.Tables[0].DefaultView[0]["VT_VCHR_NO"].ToString();
                                            }
                                            else
                                            {
                                                final_vch1 = Table1Dst.Tables[0].Rows[ls_i]["VCHR_NO"].ToString();
                                            }
                                            acc_year = Table2DstMerge.Tables[0].Rows[ls_j]["YEAR"].ToString();
                                            acc_per = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(Table2DstMerge.Tables[0].Rows[ls_j]["VCHR_PER"].ToString()));
                                            acc_vhrno = Table2DstMerge.Tables[0].Rows[ls_j]["VCHR_NO"].ToString();
                                            acc_supvno = Table2DstMerge.Tables[0].Rows[ls_j]["SUP_DOCNO"].ToString();
                                            acc_type = Table2DstMerge.Tables[0].Rows[ls_j]["DOCTYPE"].ToString();
                                            acc_doccode = Table2DstMerge.Tables[0].Rows[ls_j]["DOCTYPE_CODE"].ToString();
                                            acc_site = Table2DstMerge.Tables[0].Rows[ls_j]["SITE_CODE"].ToString();
                                            acc_co = Table2DstMerge.Tables[0].Rows[ls_j]["CO_CODE"].ToString();
                                            string final_vch2 = "";

                                            // Same lookup for the credit row; the result becomes
                                            // the target voucher number of the knock-off record.
                                            TableFetch = (DataSet)(knockoff_BL.Getvchrinfo(acc_co,
                                                                   acc_site, acc_year, acc_per, acc_supvno,
                                                                   acc_vhrno, acc_doccode, acc_type).GetMaster());

                                            if (TableFetch.Tables.Count > 0)
                                            {
                                                final_vch2 = TableFetch.Tables[0].DefaultView[0]["VT_VCHR_NO"].ToString();
                                            }
                                            else
                                            {
                                                final_vch2 = Table2DstMerge.Tables[0].Rows[ls_j]["VCHR_NO"].ToString();
                                            }


                                            // Source fields of the knock-off record come from the
                                            // current debit row, with both open tags set to "0".
                                            // The account code is the page's CodeValue without
                                            // dashes.
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_YEAR_SRC = Table1Dst.Tables[0].Rows[ls_i]["YEAR"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_PERIOD_SRC = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(Table1Dst.Tables[0].Rows[ls_i]["VCHR_PER"].ToString()));
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_VCHRTYPE_SRC = Table1Dst.Tables[0].Rows[ls_i]["VCHR_TYPE"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_VCHRNO_SRC = final_vch1;
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_TRANSNO_SRC = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(Table1Dst.Tables[0].Rows[ls_i]["TRANS_NO"].ToString()));
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_KNOPEN_TAG_SRC = "0";
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_NO_SRC = Table1Dst.Tables[0].Rows[ls_i]["SUP_DOCNO"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_TYPE_SRC = Table1Dst.Tables[0].Rows[ls_i]["DOCTYPE"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SRC_DOC_TYPE_CODE = Table1Dst.Tables[0].Rows[ls_i]["DOCTYPE_CODE"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_ACC_CODE = CodeValue.Value.Replace("-", string.Empty);
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SITECODE_SRC = Table1Dst.Tables[0].Rows[ls_i]["SITE_CODE"].ToString();
                                            // TK_AMOUNT and TK_CO_CODE are assigned again in the
                                            // target block below, so the record is inserted with
                                            // the credit row's cumulative AMTSETOFF and company
                                            // code.
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_AMOUNT = Convert.ToDecimal(Table1Dst.Tables[0].Rows[ls_i]["AMTSETOFF"].ToString());
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_CO_CODE = Table1Dst.Tables[0].Rows[ls_i]["CO_CODE"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SER_NO = 1;
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_GAINLOSS = Gain_Loss;

                                            // Target fields come from the current credit row;
                                            // TK_PST_TAG "0" inserts the record as unposted, which
                                            // is the state the reverse handler requires before it
                                            // removes a record.
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_YEAR_TGT = Table2DstMerge.Tables[0].Rows[ls_j]["YEAR"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_PERIOD_TGT = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(Table2DstMerge.Tables[0].Rows[ls_j]["VCHR_PER"].ToString()));
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_VCHRTYPE_TGT = Table2DstMerge.Tables[0].Rows[ls_j]["VCHR_TYPE"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_VCHRNO_TGT = final_vch2;
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_TRANSNO_TGT = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(Table2DstMerge.Tables[0].Rows[ls_j]["TRANS_NO"].ToString()));
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_KNOPEN_TAG_TGT = "0";
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_NO_TGT = Table2DstMerge.Tables[0].Rows[ls_j]["SUP_DOCNO"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_TYPE_TGT = Table2DstMerge.Tables[0].Rows[ls_j]["DOCTYPE"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_DOC_TYPE_CODE = Table2DstMerge.Tables[0].Rows[ls_j]["DOCTYPE_CODE"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_PST_TAG = "0";
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SITECODE_TGT = Table2DstMerge.Tables[0].Rows[ls_j]["SITE_CODE"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_AMOUNT = Convert.ToDecimal(Table2DstMerge.Tables[0].Rows[ls_j]["AMTSETOFF"].ToString());
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_CO_CODE = Table2DstMerge.Tables[0].Rows[ls_j]["CO_CODE"].ToString();
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_SER_NO = 1;
                                            iSherpDbContext.PKG_DOC_KNOCKOFF.TK_GAINLOSS = Gain_Loss;


                                            // One knock-off record is inserted per debit/credit
                                            // pair, that is, once per pass of the inner loop.
                                            _C.SetMaster(iSherpDbContext.PKG_DOC_KNOCKOFF);
                                            knockoff_BL.Insert(_C);
                                            if (count != 0)
                                            {
                                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Error While Inserting Data');</script>", false);
                                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                                                Reverse.Visible = false;
                                                backpnl.Visible = false;
                                                frontpnl.Visible = true;
                                            }
                                            else if (knockoff1 == knockoff2)
                                            {
                                                // The two rows had equal remaining amounts before
                                                // this pair, so both are now at 0 and matching ends
                                                // for every row.
                                                Verify_bal = true;
                                                dec_Value = false;
                                                break;
                                            }
                                            else
                                            {
                                                // Local copies are reduced by the amount moved to
                                                // decide which side is used up; the tables were
                                                // already updated above.
                                                knockoff1 -= knockoff_diff_amt;
                                                knockoff2 -= knockoff_diff_amt;

                                                // Debit row used up: the inner loop ends and the
                                                // outer loop moves to the next debit row while
                                                // keeping the same credit row, for example debit 40
                                                // against credit 100 leaves credit 60 for the next
                                                // debit.
                                                if (knockoff1 == 0)
                                                {
                                                    Verify_bal = true;
                                                    if (TableRowCount <= Table1Dst.Tables[0].Rows.Count)
                                                        TableRowCount += 1;
                                                }
                                                else if (knockoff2 == 0)
                                                {
                                                    // Credit row used up: the inner loop goes on with
                                                    // the same debit row and the next credit row.
                                                    if (TableRowCount1 <= Table2DstMerge.Tables[0].Rows.Count)
                                                        TableRowCount1 += 1;

                                                }
                                            }

                                        }
                                    }
                                    string cr_ch;
                                    int in_ch;
                                    string year_ch, vchr_no_ch;
                                    int per_ch;
                                    decimal Knockoff_ch, Amtsetoff_ch;
                                    string doctype_ch, doctype_code_ch, site_code_ch, supp_inv_ch;
                                    // Writes each selected credit row back through
                                    // UpdateVchrDetail. The key fields come from the working
                                    // table, and the knock-off and set-off amounts come from the
                                    // Table3Dst copy taken before matching.
                                    for (int i = 0; i < Table2DstMerge.Tables[0].Rows.Count; i++)
                                    {
                                        cr_ch = Table2DstMerge.Tables[0].Rows[i]["CO_CODE"].ToString();
                                        year_ch = Table2DstMerge.Tables[0].Rows[i]["YEAR"].ToString();
                                        // VCHR_PER was stored as an integer string when the table
                                        // was built, so Convert.ToInt32 reads it directly here.
                                        per_ch = Convert.ToInt32(Table2DstMerge.Tables[0].Rows[i]["VCHR_PER"].ToString());
                                        vchr_no_ch = Table2DstMerge.Tables[0].Rows[i]["VCHR_NO"].ToString();
                                        in_ch = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(Table2DstMerge.Tables[0].Rows[i]["TRANS_NO"].ToString()));
                                        doctype_ch = Table2DstMerge.Tables[0].Rows[i]["DOCTYPE"].ToString();
                                        Knockoff_ch = Convert.ToDecimal(Table3Dst.Tables[0].Rows[i]["knockoff_amt"].ToString());
                                        doctype_code_ch = Table2DstMerge.Tables[0].Rows[i]["DOCTYPE_CODE"].ToString();
                                        supp_inv_ch = Table2DstMerge.Tables[0].Rows[i]["SUPP_INV"].ToString();
                                        site_code_ch = Table2DstMerge.Tables[0].Rows[i]["SITE_CODE"].ToString();
                                        // The value passed as the voucher number is replaced by
                                        // SUP_DOCNO before the call, so the VCHR_NO read a few
                                        // lines earlier is not passed on.
                                        vchr_no_ch = Table2DstMerge.Tables[0].Rows[i]["SUP_DOCNO"].ToString();
                                        Amtsetoff_ch = Convert.ToDecimal(Table3Dst.Tables[0].Rows[i]["AMTSETOFF"].ToString());


                                        // UpdateVchrDetail returns a count; any value of 0 or less
                                        // is set to exactly 0 and stops this loop.
                                        count = knockoff_BL.UpdateVchrDetail(cr_ch, year_ch, per_ch, vchr_no_ch,
                                            in_ch, doctype_ch, Knockoff_ch, doctype_code_ch, supp_inv_ch, site_code_ch, Amtsetoff_ch);

                                        if (count <= 0)
                                        {
                                            count = 0;
                                            break;
                                        }
                                    }


                                    // The debit rows are written back the same way, with amounts
                                    // from the Table1DstMerge copy taken before matching. count is
                                    // assigned again here, so whether the page reports success
                                    // depends on this loop, even if the credit loop stopped at 0.
                                    for (int i = 0; i < Table1Dst.Tables[0].Rows.Count; i++)
                                    {
                                        cr_ch = Table1Dst.Tables[0].Rows[i]["CO_CODE"].ToString();
                                        year_ch = Table1Dst.Tables[0].Rows[i]["YEAR"].ToString();
                                        per_ch = Convert.ToInt32(Table1Dst.Tables[0].Rows[i]["VCHR_PER"].ToString());
                                        vchr_no_ch = Table1Dst.Tables[0].Rows[i]["VCHR_NO"].ToString();
                                        in_ch = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(Table1Dst.Tables[0].Rows[i]["TRANS_NO"].ToString()));
                                        doctype_ch = Table1Dst.Tables[0].Rows[i]["DOCTYPE"].ToString();
                                        Knockoff_ch = Convert.ToDecimal(Table1DstMerge.Tables[0].Rows[i]["knockoff_amt"].ToString());
                                        doctype_code_ch = Table1Dst.Tables[0].Rows[i]["DOCTYPE_CODE"].ToString();
                                        supp_inv_ch = Table1Dst.Tables[0].Rows[i]["SUPP_INV"].ToString();
                                        site_code_ch = Table1Dst.Tables[0].Rows[i]["SITE_CODE"].ToString();
                                        vchr_no_ch = Table1Dst.Tables[0].Rows[i]["SUP_DOCNO"].ToString();
                                        Amtsetoff_ch = Convert.ToDecimal(Table1DstMerge.Tables[0].Rows[i]["AMTSETOFF"].ToString());

                                        count = knockoff_BL.UpdateVchrDetail(cr_ch, year_ch, per_ch, vchr_no_ch,
                                            in_ch, doctype_ch, Knockoff_ch, doctype_code_ch, supp_inv_ch, site_code_ch, Amtsetoff_ch);

                                        if (count <= 0)
                                        {
                                            count = 0;
                                            break;
                                        }
                                    }
                                    iSherpDbContext.GetSchemaObject("PKG_DOC_KNOCKOFF");
                                    // On success the page goes back to the code list and PanelSwap
                                    // returns to 0, so the next Process click loads fresh grids.
                                    // With count 0 the detail panel stays as it is and no alert is
                                    // shown.
                                    if (count != 0)
                                    {
                                        PanelSwap = 0;
                                        Reverse.Visible = false;
                                        backpnl.Visible = false;
                                        frontpnl.Visible = true;
                                        UXUtilities.Enabel_forkncoff(TopControl);
                                        // The account code is passed through
                                        // HttpUtility.JavaScriptStringEncode before it is placed
                                        // inside the alert's JavaScript string.
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('KnockOff sucesfully perform on " + HttpUtility.JavaScriptStringEncode(CodeValue.Value) + "');</script>", false);
                                        MainPnl.Update();
                                    }

                                }
                                else
                                {
                                    // Reached when a selection table exists but holds no rows, for
                                    // example when every selected item was removed again by the
                                    // Index toggle.
                                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Row(s) selection required from both side');</script>", false);
                                }

                            }

                        }
                        else
                        {
                            // Alert for an empty sum box on either side.
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Sum of Debit and Credit Should not be equal to 0');</script>", false);
                        }
                    }
                    else
                    {
                        // Alert when the two sum boxes hold different text, for example "150"
                        // against "100".
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Sum of Debit and Credit Should be equal');</script>", false);
                    }
                }



            }
            // Both update panels are refreshed after every Process click, whichever branch ran.
            MainPnl.Update();
            TopPnl.Update();
        }

        /// <summary>
        /// Adds each data row's KNOCKOFF_AMT cell to total and writes the sum into the footer's
        /// knockoff_amt cell. The footer is bound after the data rows, so it sees the complete
        /// total.
        /// </summary>
        protected void RadGrid2_ItemDataBound(object sender, GridItemEventArgs e)
        {


            if (e.Item is GridDataItem)
            {
                GridDataItem dataItem = e.Item as GridDataItem;
                double docval = (Convert.ToDouble((dataItem)["KNOCKOFF_AMT"].Text));
                total += (docval);


            }
            if (e.Item is GridFooterItem)
            {
                GridFooterItem item = e.Item as GridFooterItem;
                string str = total.ToString();
                // The en-US pattern "#,#.##" groups thousands and keeps up to two decimals:
                // 1234.567 shows as "1,234.57". A total of 0 formats as an empty string, so the
                // footer then reads "Total: ".
                item["knockoff_amt"].Text = "Total: " + total.ToString("#,#.##", CultureInfo.CreateSpecificCulture("en-US"));


            }

        }
        /// <summary>
        /// Same footer total for the credit grid, kept in total_cr so the two sums do not mix.
        /// </summary>
        protected void RadGrid3_ItemDataBound(object sender, GridItemEventArgs e)
        {


            if (e.Item is GridDataItem)
            {
                GridDataItem dataItem = e.Item as GridDataItem;
                double docval = (Convert.ToDouble((dataItem)["KNOCKOFF_AMT"].Text));
                total_cr += (docval);


            }
            if (e.Item is GridFooterItem)
            {
                GridFooterItem item = e.Item as GridFooterItem;
                string str = total_cr.ToString();

                item["knockoff_amt"].Text = "Total: " + total_cr.ToString("#,#.##", CultureInfo.CreateSpecificCulture("en-US"));


            }

        }
        /// <summary>
        /// Recomputes DebitSum from cell 10 of every selected debit row and switches Process to
        /// phase 1. With two rows of 40 and 60 the box ends at "100". With no row selected the loop
        /// body never runs and DebitSum keeps its previous text.
        /// </summary>
        protected void RadGrid2_SelectedIndexChanged(object sender, EventArgs e)
        {
            double Amtsetoff = 0;
            PanelSwap = 1;
            foreach (GridDataItem gridItem in RadGrid2.SelectedItems)
            {
                int ls_Row_Index = gridItem.RowIndex / 2;
                // With several rows the running total is written after each row, so the last write
                // holds the full sum.
                if (RadGrid2.SelectedItems.Count > 1)
                {
                    Amtsetoff += Convert.ToDouble(gridItem.Cells[10].Text);
                    DebitSum.Text = Amtsetoff.ToString();
                }
                else if (RadGrid2.SelectedItems.Count == 1)
                {
                    // With one row, its cell 10 value becomes the sum directly.
                    Amtsetoff = 0;
                    foreach (GridDataItem Item1 in RadGrid2.SelectedItems)
                    {
                        Amtsetoff = Convert.ToDouble(Item1.Cells[10].Text);
                    }
                    DebitSum.Text = Amtsetoff.ToString();
                }
            }

        }
        /// <summary>
        /// Same computation as RadGrid2_SelectedIndexChanged for CreditSum.
        /// </summary>
        protected void RadGrid3_SelectedIndexChanged(object sender, EventArgs e)
        {
            PanelSwap = 1;
            double Amtsetoff = 0;
            foreach (GridDataItem gridItem in RadGrid3.SelectedItems)
            {
                int ls_Row_Index = gridItem.RowIndex / 2;
                if (RadGrid3.SelectedItems.Count > 1)
                {
                    Amtsetoff += Convert.ToDouble(gridItem.Cells[10].Text);
                    CreditSum.Text = Amtsetoff.ToString();
                }
                else if (RadGrid3.SelectedItems.Count == 1)
                {
                    Amtsetoff = 0;
                    foreach (GridDataItem Item1 in RadGrid3.SelectedItems)
                    {
                        Amtsetoff = Convert.ToDouble(Item1.Cells[10].Text);
                    }
                    CreditSum.Text = Amtsetoff.ToString();
                }
            }

        }
        /// <summary>
        /// Runs when the amount box inside a debit row changes. The entered amount is checked
        /// against the selected row's CR_AMT: if it is larger, both the box and cell 10 fall back
        /// to KNOCKOFF_AMT; otherwise cell 10 takes the entered amount. With CR_AMT 500 and
        /// KNOCKOFF_AMT 300, entering 600 resets to 300 and entering 200 keeps 200. DebitSum is
        /// then recomputed.
        /// </summary>
        protected void knockoff_amt_TextChanged(object sender, EventArgs e)
        {

            double return_value = Convert.ToDouble(0.0);
            double new_value = Convert.ToDouble(0.0), is_value = Convert.ToDouble(0.0);
            PanelSwap = 1;
            foreach (GridDataItem gridItem in RadGrid2.MasterTableView.GetSelectedItems())
            {

                return_value = Convert.ToDouble(((GridEditableItem)gridItem).GetDataKeyValue("CR_AMT").ToString());
                new_value = Convert.ToDouble(((GridEditableItem)gridItem).GetDataKeyValue("KNOCKOFF_AMT").ToString());
                int ls_Row_Index = gridItem.RowIndex / 2;
                RadNumericTextBox Tb1 = (RadNumericTextBox)sender;
                // An emptied box is treated as "1.00" so the conversion below gets a number.
                if (string.IsNullOrWhiteSpace(Tb1.Text))
                {
                    Tb1.Text = "1.00";
                }

                is_value = Convert.ToDouble(Tb1.Text);
                // The box's naming container is the grid row it sits in.
                GridDataItem gridItem1 = (GridDataItem)Tb1.NamingContainer;
                int ln_item_index = gridItem1.ItemIndex + 1;
                // The selected row counts as the edited one when its RowIndex/2 equals the box
                // row's ItemIndex plus one: a box in ItemIndex 2 matches a selected row whose
                // RowIndex is 6 or 7. Selected rows that do not match are left as they are.
                if (ln_item_index == ls_Row_Index)
                {
                    if (return_value < is_value)
                    {
                        Tb1.Text = new_value.ToString();
                        gridItem.Cells[10].Text = new_value.ToString();
                    }
                    else
                    {
                        gridItem.Cells[10].Text = is_value.ToString();
                    }
                }

            }
            // Same summing rule as RadGrid2_SelectedIndexChanged, using the cell values just
            // updated.
            double total_text = Convert.ToDouble(0.0);
            foreach (GridDataItem gridItem in RadGrid2.SelectedItems)
            {
                if (RadGrid2.SelectedItems.Count > 1)
                {
                    total_text += (Convert.ToDouble(gridItem.Cells[10].Text));
                    DebitSum.Text = total_text.ToString();
                }
                else if (RadGrid2.SelectedItems.Count == 1)
                {
                    total_text = 0;
                    foreach (GridDataItem Item1 in RadGrid2.SelectedItems)
                    {
                        total_text = Convert.ToDouble(gridItem.Cells[10].Text);
                    }
                    DebitSum.Text = total_text.ToString();
                }
            }
        }
        /// <summary>
        /// Credit-side twin of knockoff_amt_TextChanged: it checks the entered amount against
        /// CR_AMT, writes cell 10, and recomputes CreditSum.
        /// </summary>
        protected void knockoff_amt_TextChanged1(object sender, EventArgs e)
        {

            double return_value = Convert.ToDouble(0.0);
            double new_value = Convert.ToDouble(0.0), is_value = Convert.ToDouble(0.0);
            PanelSwap = 1;
            foreach (GridDataItem gridItem in RadGrid3.MasterTableView.GetSelectedItems())
            {

                return_value = Convert.ToDouble(((GridEditableItem)gridItem).GetDataKeyValue("CR_AMT").ToString());
                new_value = Convert.ToDouble(((GridEditableItem)gridItem).GetDataKeyValue("KNOCKOFF_AMT").ToString());
                int ls_Row_Index = gridItem.RowIndex / 2;
                RadNumericTextBox Tb1 = (RadNumericTextBox)sender;
                is_value = Convert.ToDouble(Tb1.Text);
                GridDataItem gridItem1 = (GridDataItem)Tb1.NamingContainer;
                int ln_item_index = gridItem1.ItemIndex + 1;
                // Same key match as the debit side: the box row's ItemIndex + 1 must equal the
                // selected row's RowIndex/2.
                if (ln_item_index == ls_Row_Index)
                {
                    if (return_value < is_value)
                    {
                        Tb1.Text = new_value.ToString();
                        gridItem.Cells[10].Text = new_value.ToString();
                    }
                    else
                    {
                        gridItem.Cells[10].Text = is_value.ToString();
                    }
                }

            }
            // Recomputes CreditSum from cell 10 of the selected credit rows.
            double total_text = Convert.ToDouble(0.0);
            foreach (GridDataItem gridItem in RadGrid3.SelectedItems)
            {
                if (RadGrid3.SelectedItems.Count > 1)
                {
                    total_text += (Convert.ToDouble(gridItem.Cells[10].Text));
                    CreditSum.Text = total_text.ToString();
                }
                else if (RadGrid3.SelectedItems.Count == 1)
                {
                    total_text = 0;
                    foreach (GridDataItem Item1 in RadGrid3.SelectedItems)
                    {
                        total_text = Convert.ToDouble(gridItem.Cells[10].Text);
                    }
                    CreditSum.Text = total_text.ToString();
                }
            }
        }
        /// <summary>
        /// Returns to the code list from either the detail or the reverse panel, checks the "all"
        /// reverse filter again, and resets both phase flags so the next Process or Reverse click
        /// starts at phase 0.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {

            frontpnl.Visible = true;
            backpnl.Visible = false;
            Reverse.Visible = false;
            RadioButton1.Checked = true;
            RadioButton2.Checked = false;
            RadioButton3.Checked = false;
            PanelSwap = 0;
            ReversePanelSwap = 0;
            UXUtilities.Enabel_forkncoff(TopControl);
            MainPnl.Update();
            TopPnl.Update();


        }

        /// <summary>
        /// Two-phase handler chosen by ReversePanelSwap. Phase 0 shows the reverse panel and lists
        /// the account's knock-off records in RadGrid4. Phase 1 collects the selected records and
        /// removes them through the service when they are unposted.
        /// </summary>
        private void TopReverse_Click(object sender, EventArgs e)
        {

            if (ReversePanelSwap == 0)
            {
                Reverse.Visible = true;
                frontpnl.Visible = false;
                backpnl.Visible = false;
                // The dash-free account code goes in the shared envelope's ID, and GetByID returns
                // the account's knock-off records.
                envelope.ID = CodeValue.Value.Replace("-", string.Empty);
                dsDetail = (System.Data.DataSet)((iSherp_Core.IBLOperations)knockoff_BL).GetByID(envelope).GetMaster();
                RadGrid4.DataSource = dsDetail.Tables[0];
                RadGrid4.DataBind();
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                UXUtilities.Enabel_knockoff(TopControl);
            }
            else if (ReversePanelSwap == 1)
            {
                 // In phase 1 the account code travels in the envelope's Message instead of its
                 // ID, because the ID field is set to each Remove call's letter below.
                 envelope.Message = CodeValue.Value.Replace("-", string.Empty);
                DataSet TableDst;

                // Each selected record is copied into ViewState["_Table"] with the same Index
                // toggle as the Process handler. "_Table" is not cleared first, so records
                // collected on earlier clicks stay in the table, and selecting the same record
                // again removes it.
                foreach (GridDataItem gridItem in RadGrid4.MasterTableView.GetSelectedItems())
                {
                    string acc_supvyear = ((GridEditableItem)gridItem).GetDataKeyValue("TK_YEAR_SRC").ToString();
                    string acc_supvper = ((GridEditableItem)gridItem).GetDataKeyValue("TK_PERIOD_SRC").ToString();
                    string voucher_type = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRTYPE_SRC").ToString();
                    string acc_supvno = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRNO_SRC").ToString();
                    string acc_year = ((GridEditableItem)gridItem).GetDataKeyValue("TK_YEAR_TGT").ToString();
                    string acc_per = ((GridEditableItem)gridItem).GetDataKeyValue("TK_PERIOD_TGT").ToString();
                    string acc_vch = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRTYPE_TGT").ToString();
                    string acc_vhrno = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRNO_TGT").ToString();
                    string amount = ((GridEditableItem)gridItem).GetDataKeyValue("TK_AMOUNT").ToString();
                    string co_code = ((GridEditableItem)gridItem).GetDataKeyValue("TK_CO_CODE").ToString();
                    string trans_no_old = ((GridEditableItem)gridItem).GetDataKeyValue("TK_TRANSNO_SRC").ToString();
                    string trans_no_new = ((GridEditableItem)gridItem).GetDataKeyValue("TK_TRANSNO_TGT").ToString();
                    string tk_type = ((GridEditableItem)gridItem).GetDataKeyValue("TK_TYPE").ToString();
                    string sr_no = ((GridEditableItem)gridItem).GetDataKeyValue("TK_SER_NO").ToString();
                    string pst_tag = ((GridEditableItem)gridItem).GetDataKeyValue("TK_PST_TAG").ToString();
                    string tk_supvtype = ((GridEditableItem)gridItem).GetDataKeyValue("TK_KNOPEN_TAG_SRC").ToString();
                    string tk_vchrtype = ((GridEditableItem)gridItem).GetDataKeyValue("TK_KNOPEN_TAG_TGT").ToString();
                    string tk_supdocno = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_NO_SRC").ToString();
                    string tk_supdoctype = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_TYPE_SRC").ToString();
                    string tk_docno = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_NO_TGT").ToString();
                    string tk_doctype = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_TYPE_TGT").ToString();

                    string tk_newvochr = ((GridEditableItem)gridItem).GetDataKeyValue("TK_YEAR_KNOCKOFF").ToString();
                    string tk_newvochr1 = ((GridEditableItem)gridItem).GetDataKeyValue("TK_PERIOD_KNOCKOFF").ToString();
                    string tk_newvochr2 = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRTYPE_KNOCKOFF").ToString();
                    string tk_newvochr3 = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRNO_KNOCKOFF").ToString();
                    string tk_doctype_code = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_TYPE_CODE").ToString();
                    string tk_supply_type = ((GridEditableItem)gridItem).GetDataKeyValue("TK_SRC_DOC_TYPE_CODE").ToString();
                    // Every value is read with .ToString() on the data key, so the grid must
                    // supply all of these keys, including the two calendar columns.
                    string tk_calendar_a = ((GridEditableItem)gridItem).GetDataKeyValue("gl_calendar_a").ToString();
                    string tk_calendar_b = ((GridEditableItem)gridItem).GetDataKeyValue("gl_calendar_b").ToString();

                    // Half the RowIndex is the toggle key, as on the debit and credit grids.
                    int ls_Row_Index = gridItem.RowIndex / 2;
                    TableDst = (DataSet)ViewState["_Table"];
                    if (TableDst == null)
                    {
                        DataTable dt = new DataTable("Rows");
                        dt.Columns.Add("Index", typeof(System.String));
                        dt.Columns.Add("TK_YEAR_SRC", typeof(System.String));
                        dt.Columns.Add("TK_PERIOD_SRC", typeof(System.String));
                        dt.Columns.Add("TK_VCHRTYPE_SRC", typeof(System.String));
                        dt.Columns.Add("TK_VCHRNO_SRC", typeof(System.String));
                        dt.Columns.Add("TK_YEAR_TGT", typeof(System.String));
                        dt.Columns.Add("TK_PERIOD_TGT", typeof(System.String));
                        dt.Columns.Add("TK_VCHRTYPE_TGT", typeof(System.String));
                        dt.Columns.Add("TK_VCHRNO_TGT", typeof(System.String));
                        dt.Columns.Add("TK_AMOUNT", typeof(System.String));
                        dt.Columns.Add("TK_CO_CODE", typeof(System.String));
                        dt.Columns.Add("TK_TRANSNO_SRC", typeof(System.String));
                        dt.Columns.Add("TK_TRANSNO_TGT", typeof(System.String));
                        dt.Columns.Add("TK_TYPE", typeof(System.String));
                        dt.Columns.Add("TK_SER_NO", typeof(System.String));
                        dt.Columns.Add("TK_PST_TAG", typeof(System.String));
                        dt.Columns.Add("TK_KNOPEN_TAG_SRC", typeof(System.String));
                        dt.Columns.Add("TK_KNOPEN_TAG_TGT", typeof(System.String));
                        dt.Columns.Add("TK_DOC_NO_SRC", typeof(System.String));
                        dt.Columns.Add("TK_DOC_TYPE_SRC", typeof(System.String));
                        dt.Columns.Add("TK_DOC_NO_TGT", typeof(System.String));
                        dt.Columns.Add("TK_DOC_TYPE_TGT", typeof(System.String));
                        dt.Columns.Add("TK_YEAR_KNOCKOFF", typeof(System.String));
                        dt.Columns.Add("TK_PERIOD_KNOCKOFF", typeof(System.String));
                        dt.Columns.Add("TK_VCHRTYPE_KNOCKOFF", typeof(System.String));
                        dt.Columns.Add("TK_VCHRNO_KNOCKOFF", typeof(System.String));
                        dt.Columns.Add("TK_DOC_TYPE_CODE", typeof(System.String));
                        dt.Columns.Add("TK_SRC_DOC_TYPE_CODE", typeof(System.String));
                        // These two column names end with a space, and the rows below are written
                        // under the same spaced names.
                        dt.Columns.Add("gl_calendar_a ", typeof(System.String));
                        dt.Columns.Add("gl_calendar_b ", typeof(System.String));
                        
                        dt.Rows.Add(ls_Row_Index, acc_supvyear, acc_supvper, voucher_type, acc_supvno, acc_year, acc_per, acc_vch, acc_vhrno,
                                         amount, co_code,  trans_no_old,
                                        trans_no_new, tk_type, sr_no, pst_tag, tk_supvtype, tk_vchrtype, tk_supdocno, tk_supdoctype,
                                        tk_docno, tk_doctype, tk_newvochr, tk_newvochr1, tk_newvochr2, tk_newvochr3, tk_doctype_code, tk_supply_type,
                                        tk_calendar_a, tk_calendar_b);
                        DataSet ds = new DataSet("Rows");
                        ds.Tables.Add(dt);
                        
                        ViewState["_Table"] = ds;
                    }
                    else
                    {
                        // If the key is already in the table the record is dropped; otherwise it
                        // is appended. AcceptChanges is applied after each change.
                        if (TableDst.Tables[0].Rows.Count > 0)
                        {
                            TableDst.Tables[0].DefaultView.RowFilter = "Index = '" + ls_Row_Index + "'";
                            if (TableDst.Tables[0].DefaultView.Count > 0)
                            {
                                TableDst.Tables[0].DefaultView[0].Delete();
                                TableDst.AcceptChanges();
                                ViewState["_Table"] = TableDst;
                            }
                            else
                            {
                                DataRow dr = TableDst.Tables[0].NewRow();
                                dr["Index"] = ls_Row_Index;
                                dr["TK_YEAR_SRC"] = acc_supvyear;
                                dr["TK_PERIOD_SRC"] = acc_supvper;
                                dr["TK_VCHRTYPE_SRC"] = voucher_type;
                                dr["TK_VCHRNO_SRC"] = acc_supvno;
                                dr["TK_YEAR_TGT"] = acc_year;
                                dr["TK_PERIOD_TGT"] = acc_per;
                                dr["TK_VCHRTYPE_TGT"] = acc_vch;
                                dr["TK_VCHRNO_TGT"] = acc_vhrno;
                                dr["TK_AMOUNT"] = amount;
                                dr["TK_CO_CODE"] = co_code;
                                dr["TK_TRANSNO_SRC"] = trans_no_old;
                                dr["TK_TRANSNO_TGT"] = trans_no_new;
                                dr["TK_TYPE"] = tk_type;
                                dr["TK_SER_NO"] = sr_no;
                                dr["TK_PST_TAG"] = pst_tag;
                                dr["TK_KNOPEN_TAG_SRC"] = tk_supvtype;
                                dr["TK_KNOPEN_TAG_TGT"] = tk_vchrtype;
                                dr["TK_DOC_NO_SRC"] = tk_supdocno;
                                dr["TK_DOC_TYPE_SRC"] = tk_supdoctype;
                                dr["TK_DOC_NO_TGT"] = tk_docno;
                                dr["TK_DOC_TYPE_TGT"] = tk_doctype;
                                dr["TK_YEAR_KNOCKOFF"] = tk_newvochr;
                                dr["TK_PERIOD_KNOCKOFF"] = tk_newvochr1;
                                dr["TK_VCHRTYPE_KNOCKOFF"] = tk_newvochr2;
                                dr["TK_VCHRNO_KNOCKOFF"] = tk_newvochr3;
                                dr["TK_DOC_TYPE_CODE"] = tk_doctype_code;
                                dr["TK_SRC_DOC_TYPE_CODE"] = tk_supply_type;
                                dr["gl_calendar_a "] = tk_calendar_a;
                                dr["gl_calendar_b "] = tk_calendar_b;
                                TableDst.Tables[0].Rows.Add(dr);
                                TableDst.AcceptChanges();
                                ViewState["_Table"] = TableDst;
                            }

                        }
                        else
                        {
                            DataRow dr = TableDst.Tables[0].NewRow();
                            dr["Index"] = ls_Row_Index;
                            dr["TK_YEAR_SRC"] = acc_supvyear;
                            dr["TK_PERIOD_SRC"] = acc_supvper;
                            dr["TK_VCHRTYPE_SRC"] = voucher_type;
                            dr["TK_VCHRNO_SRC"] = acc_supvno;
                            dr["TK_YEAR_TGT"] = acc_year;
                            dr["TK_PERIOD_TGT"] = acc_per;
                            dr["TK_VCHRTYPE_TGT"] = acc_vch;
                            dr["TK_VCHRNO_TGT"] = acc_vhrno;
                            dr["TK_AMOUNT"] = amount;
                            dr["TK_CO_CODE"] = co_code;
                            dr["TK_TRANSNO_SRC"] = trans_no_old;
                            dr["TK_TRANSNO_TGT"] = trans_no_new;
                            dr["TK_TYPE"] = tk_type;
                            dr["TK_SER_NO"] = sr_no;
                            dr["TK_PST_TAG"] = pst_tag;
                            dr["TK_KNOPEN_TAG_SRC"] = tk_supvtype;
                            dr["TK_KNOPEN_TAG_TGT"] = tk_vchrtype;
                            dr["TK_DOC_NO_SRC"] = tk_supdocno;
                            dr["TK_DOC_TYPE_SRC"] = tk_supdoctype;
                            dr["TK_DOC_NO_TGT"] = tk_docno;
                            dr["TK_DOC_TYPE_TGT"] = tk_doctype;
                            dr["TK_YEAR_KNOCKOFF"] = tk_newvochr;
                            dr["TK_PERIOD_KNOCKOFF"] = tk_newvochr1;
                            dr["TK_VCHRTYPE_KNOCKOFF"] = tk_newvochr2;
                            dr["TK_VCHRNO_KNOCKOFF"] = tk_newvochr3;
                            dr["TK_DOC_TYPE_CODE"] = tk_doctype_code;
                            dr["TK_SRC_DOC_TYPE_CODE"] = tk_supply_type;
                            dr["gl_calendar_a "] = tk_calendar_a;
                            dr["gl_calendar_b "] = tk_calendar_b;
                            TableDst.Tables[0].Rows.Add(dr);
                            TableDst.AcceptChanges();
                            ViewState["_Table"] = TableDst;
                        }
                    }

                }


                // The collected table is read back from ViewState; it stays null when no record
                // has ever been selected, which leads to the "selection required" alert.
                DataSet Table1Dst = new DataSet();
                Table1Dst = (DataSet)ViewState["_Table"];
                DataSet AllRecords = new DataSet();


                iSherpDbContext.GetSchemaObject("PKG_DOC_KNOCKOFF");
                IEnvelope _C = new Envelope();
                IEnvelope _B = new Envelope();
                int count = 0;

                // A table that exists but is empty (everything toggled off) does nothing and shows
                // no alert.
                if (Table1Dst != null)
                {
                    if (Table1Dst.Tables[0].Rows.Count > 0)
                    {
                        int count1 = 0;
                        // count doubles as the loop index here. Each unposted row can start the
                        // removal, but the service receives the whole table each time.
                        for (count = 0; count < Table1Dst.Tables[0].Rows.Count; count++)
                        {
                            // Only records whose TK_PST_TAG is "0" can be removed; any other value
                            // raises the "already posted" alert for that row.
                            if (Table1Dst.Tables[0].Rows[count]["TK_PST_TAG"].ToString() == "0")
                            {
                                // The three Remove calls run only while count1 is still 0. Once a
                                // Remove returns non-zero, later unposted rows in the loop do not
                                // repeat the calls.
                                if (count1 == 0)
                                {
                                    // Remove is called three times with ID "S", "T" and "D" in
                                    // that order, each with the full selection table; count1 ends
                                    // as the result of the last of the three calls.
                                    envelope.ID="S";
                                    envelope.SetMaster(Table1Dst);
                                   count1 =   knockoff_BL.Remove(envelope);
                                   envelope.ID = "T";
                                   envelope.SetMaster(Table1Dst);
                                   count1 = knockoff_BL.Remove(envelope);
                                   envelope.ID = "D";
                                   envelope.SetMaster(Table1Dst);
                                   count1 = knockoff_BL.Remove(envelope);
                                }
                            }
                            else
                            {
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Record(s) already posted can not delete');</script>", false);
                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                            }
                        }
                        // Success means the last Remove returned exactly 1. The page then returns
                        // to the code list with ReversePanelSwap 0; any other result leaves the
                        // reverse panel open and shows no alert.
                        if (count1 == 1)
                        {
                            Reverse.Visible = false;
                            backpnl.Visible = false;
                            frontpnl.Visible = true;
                            ReversePanelSwap = 0;
                            UXUtilities.Enabel_forkncoff(TopControl);
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Record(s) delete sucessfully');</script>", false);

                        }

                    }

                }
                else
                {
                    // Nothing has been collected yet for this page, so there is nothing to remove.
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Row(s) selection required');</script>", false);
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }

            MainPnl.Update();
            TopPnl.Update();
        }

        /// <summary>
        /// Reloads RadGrid4 with every knock-off record of the account, and unchecks the other two
        /// filter radios.
        /// </summary>
        protected void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButton1.Checked)
            {

                RadioButton2.Checked = false;
                RadioButton3.Checked = false;
                envelope.ID = CodeValue.Value.Replace("-", string.Empty);
                dsDetail = (System.Data.DataSet)((iSherp_Core.IBLOperations)knockoff_BL).GetByID(envelope).GetMaster();
                RadGrid4.DataSource = dsDetail.Tables[0];
                RadGrid4.DataBind();
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Reloads the records and shows only those with TK_PST_TAG = 1 through the view's row
        /// filter.
        /// </summary>
        protected void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButton2.Checked)
            {

                RadioButton1.Checked = false;
                RadioButton3.Checked = false;
                envelope.ID = CodeValue.Value.Replace("-", string.Empty);
                dsDetail = (System.Data.DataSet)((iSherp_Core.IBLOperations)knockoff_BL).GetByID(envelope).GetMaster();
                dsDetail.Tables[0].DefaultView.RowFilter = "TK_PST_TAG = 1";
                RadGrid4.DataSource = dsDetail.Tables[0].DefaultView;
                RadGrid4.DataBind();
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Reloads the records and shows only those with TK_PST_TAG = 0, the ones Reverse can
        /// remove; the envelope's _ID is also set to 0 before GetByID.
        /// </summary>
        protected void RadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButton3.Checked)
            {
                RadioButton2.Checked = false;
                RadioButton1.Checked = false;
                envelope.ID = CodeValue.Value.Replace("-", string.Empty);
                envelope._ID = 0;
                dsDetail = (System.Data.DataSet)((iSherp_Core.IBLOperations)knockoff_BL).GetByID(envelope).GetMaster();
                dsDetail.Tables[0].DefaultView.RowFilter = "TK_PST_TAG = 0";
                RadGrid4.DataSource = dsDetail.Tables[0].DefaultView;
                RadGrid4.DataBind();
            }
            MainPnl.Update();
        }
        /// <summary>
        /// Selecting any RadGrid4 row arms the next Reverse click to remove the selection.
        /// </summary>
        protected void RadGrid4_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReversePanelSwap = 1;
            MainPnl.Update();
        }


        /// <summary>
        /// When checked, the code list is cut down to codes for which
        /// knockoff_BL.CheckIfVoucherExist returns true. When unchecked, the list stored in
        /// ViewState on the first request is shown again.
        /// </summary>
        protected void activity_check_CheckedChanged(object sender, EventArgs e)
        {

            if (activity_check.Checked == true)
            {
                try
                {
                    // The list is fetched fresh instead of from ViewState, so the stored copy
                    // stays unfiltered for the unchecked case.
                    envelope = knockoff_BL.GetAll(envelope);
                    dsCUTSUP = (DataSet)envelope.GetMaster();
                    // Each code is checked in turn; a code without vouchers is found through a row
                    // filter, deleted and accepted, which removes it from Rows.
                    for (int count = 0; count < dsCUTSUP.Tables[0].Rows.Count; count++)
                    {
                        string valcode = dsCUTSUP.Tables[0].Rows[count]["CST_CODE"].ToString();
                        bool status = knockoff_BL.CheckIfVoucherExist(valcode);
                        if (!status)
                        {
                            dsCUTSUP.Tables[0].DefaultView.RowFilter = "CST_CODE = '" + valcode + "' ";
                            if (dsCUTSUP.Tables[0].DefaultView.Count > 0)
                            {
                                dsCUTSUP.Tables[0].DefaultView[0].Delete();
                                dsCUTSUP.AcceptChanges();
                                // After a removal the next row moves into the current index, so
                                // the counter steps back to check it too. With codes A, B, C where
                                // B has no vouchers, B goes at index 1, C moves to index 1, and
                                // the loop checks index 1 again.
                                count--;
                            }
                        }
                    }
                    // The row filter is cleared so the grid binds to all remaining rows and not
                    // just the last code looked up.
                    dsCUTSUP.Tables[0].DefaultView.RowFilter = "";
                    // If every code was removed the grid is not rebound and keeps its previous
                    // rows.
                    if (dsCUTSUP.Tables[0].Rows.Count > 0)
                    {
                        RadGrid1.DataSource = dsCUTSUP.Tables[0];
                        RadGrid1.DataBind();
                        this.Visible = true;
                    }
                    MainPnl.Update();
                }
                catch (Exception)
                {
                    // Any exception is rethrown unchanged to the page's error handling.
                    throw;
                }
            }
            else
            {
                envelope = knockoff_BL.GetAll(envelope);
                dsCUTSUP = (DataSet)envelope.GetMaster();
                // The list fetched just above is replaced by the copy saved in Page_Load, and its
                // first row is selected again.
                dsCUTSUP = (System.Data.DataSet)ViewState["CurrentFormDataStore"];
                if (dsCUTSUP.Tables[0].Rows.Count > 0)
                {
                    RadGrid1.DataSource = dsCUTSUP.Tables[0];
                    RadGrid1.DataBind();
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    this.Visible = true;
                }
                MainPnl.Update();
            }
            MainPnl.Update();



        }
        /// <summary>
        /// No data is supplied here; RadGrid2 is bound directly by the Process handler.
        /// </summary>
        protected void RadGrid2_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
        }
        /// <summary>
        /// Filters the debit (tag 2) or credit (tag 3) dataset kept in ViewState by the current
        /// filter text on the voucher type column, the voucher number column, or both. With no
        /// filter text the whole dataset is bound.
        /// </summary>
        public void GridPopulation(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.AP.IBLKnockoff _bls, int tag)
        {
            DataSet ds = (System.Data.DataSet)ViewState["RadGrid2"];
            DataSet ds1 = (System.Data.DataSet)ViewState["RadGrid3"];

            // Any tag other than 2 or 3 leaves the grid's data source untouched.
            if (tag == 2)
            {
                string Filter1 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
                string Filter2 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
                // Example: a type filter alone gives VD_VCHR_TYPE='X'; both filters give
                // VD_VCHR_NO='n' AND VD_VCHR_TYPE='X' , with the number condition first.
                if (!string.IsNullOrEmpty(Filter1) && string.IsNullOrEmpty(Filter2))
                {
                    ds.Tables[0].DefaultView.RowFilter = "VD_VCHR_TYPE='" + Filter1 + "'";
                    GridID.DataSource = ds.Tables[0].DefaultView;

                }
                else if (!string.IsNullOrEmpty(Filter2) && string.IsNullOrEmpty(Filter1))
                {
                    ds.Tables[0].DefaultView.RowFilter = "VD_VCHR_NO='" + Filter2 + "'";
                    GridID.DataSource = ds.Tables[0].DefaultView;
                }
                else if (!string.IsNullOrEmpty(Filter2) && !string.IsNullOrEmpty(Filter1))
                {
                    ds.Tables[0].DefaultView.RowFilter = "VD_VCHR_NO='" + Filter2 + "' AND VD_VCHR_TYPE='" + Filter1 + "' ";
                    GridID.DataSource = ds.Tables[0].DefaultView;
                }
                else
                {
                    // Without filter text the DataSet itself is bound, so a row filter left over
                    // from an earlier call is not applied.
                    GridID.DataSource = ds;

                }
                MainPnl.Update();
            }
            else if (tag == 3)
            {
                string Filter1 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnCode).CurrentFilterValue;
                string Filter2 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri).CurrentFilterValue;
                if (!string.IsNullOrEmpty(Filter1) && string.IsNullOrEmpty(Filter2))
                {
                    ds1.Tables[0].DefaultView.RowFilter = "VD_VCHR_TYPE='" + Filter1 + "'";
                    GridID.DataSource = ds1.Tables[0].DefaultView;

                }
                else if (!string.IsNullOrEmpty(Filter2) && string.IsNullOrEmpty(Filter1))
                {
                    ds1.Tables[0].DefaultView.RowFilter = "VD_VCHR_NO='" + Filter2 + "'";
                    GridID.DataSource = ds1.Tables[0].DefaultView;
                }
                else if (!string.IsNullOrEmpty(Filter2) && !string.IsNullOrEmpty(Filter1))
                {
                    ds1.Tables[0].DefaultView.RowFilter = "VD_VCHR_NO='" + Filter2 + "' AND VD_VCHR_TYPE='" + Filter1 + "' ";
                    GridID.DataSource = ds1.Tables[0].DefaultView;
                }
                else
                {
                    GridID.DataSource = ds1;

                }
                MainPnl.Update();
            }


        }
        /// <summary>
        /// No data is supplied here; RadGrid3 is bound directly by the Process handler.
        /// </summary>
        protected void RadGrid3_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
        }


        /// <summary>
        /// Posts the selected knock-off records. It collects them into ViewState["_Table"] with the
        /// same toggle as Reverse, then passes the whole table to knockoff_BL.Posting once per
        /// collected row. An empty RadGrid4 only resets the toolbar buttons.
        /// </summary>
        private void TopPost_Click(object sender, EventArgs e)
        {
            // Items.Count counts the rows the grid shows, not the selected ones; the selection
            // check comes later through the collected table.
            if (RadGrid4.MasterTableView.Items.Count > 0)
            {
                // The dash-free account code is set on the shared envelope, while the Posting call
                // below gets the raw CodeValue in its own envelope's Message.
                envelope.Message = CodeValue.Value.Replace("-", string.Empty);
                DataSet TableDst;

                foreach (GridDataItem gridItem in RadGrid4.MasterTableView.GetSelectedItems())
                {
                    string acc_supvyear = ((GridEditableItem)gridItem).GetDataKeyValue("TK_YEAR_SRC").ToString();
                    string acc_supvper = ((GridEditableItem)gridItem).GetDataKeyValue("TK_PERIOD_SRC").ToString();
                    string voucher_type = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRTYPE_SRC").ToString();
                    string acc_supvno = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRNO_SRC").ToString();
                    string acc_year = ((GridEditableItem)gridItem).GetDataKeyValue("TK_YEAR_TGT").ToString();
                    string acc_per = ((GridEditableItem)gridItem).GetDataKeyValue("TK_PERIOD_TGT").ToString();
                    string acc_vch = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRTYPE_TGT").ToString();
                    string acc_vhrno = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRNO_TGT").ToString();
                    string amount = ((GridEditableItem)gridItem).GetDataKeyValue("TK_AMOUNT").ToString();
                    string co_code = ((GridEditableItem)gridItem).GetDataKeyValue("TK_CO_CODE").ToString();
                    string trans_no_old = ((GridEditableItem)gridItem).GetDataKeyValue("TK_TRANSNO_SRC").ToString();
                    string trans_no_new = ((GridEditableItem)gridItem).GetDataKeyValue("TK_TRANSNO_TGT").ToString();
                    string tk_type = ((GridEditableItem)gridItem).GetDataKeyValue("TK_TYPE").ToString();
                    string sr_no = ((GridEditableItem)gridItem).GetDataKeyValue("TK_SER_NO").ToString();
                    string pst_tag = ((GridEditableItem)gridItem).GetDataKeyValue("TK_PST_TAG").ToString();
                    string tk_supvtype = ((GridEditableItem)gridItem).GetDataKeyValue("TK_KNOPEN_TAG_SRC").ToString();
                    string tk_vchrtype = ((GridEditableItem)gridItem).GetDataKeyValue("TK_KNOPEN_TAG_TGT").ToString();
                    string tk_supdocno = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_NO_SRC").ToString();
                    string tk_supdoctype = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_TYPE_SRC").ToString();
                    string tk_docno = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_NO_TGT").ToString();
                    string tk_doctype = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_TYPE_TGT").ToString();


                    string tk_newvochr = ((GridEditableItem)gridItem).GetDataKeyValue("TK_YEAR_KNOCKOFF").ToString();
                    string tk_newvochr1 = ((GridEditableItem)gridItem).GetDataKeyValue("TK_PERIOD_KNOCKOFF").ToString();
                    string tk_newvochr2 = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRTYPE_KNOCKOFF").ToString();
                    string tk_newvochr3 = ((GridEditableItem)gridItem).GetDataKeyValue("TK_VCHRNO_KNOCKOFF").ToString();
                    string tk_doctype_code = ((GridEditableItem)gridItem).GetDataKeyValue("TK_DOC_TYPE_CODE").ToString();
                    string tk_supply_type = ((GridEditableItem)gridItem).GetDataKeyValue("TK_SRC_DOC_TYPE_CODE").ToString();
                    string tk_calendar_a = ((GridEditableItem)gridItem).GetDataKeyValue("gl_calendar_a").ToString();
                    string tk_calendar_b = ((GridEditableItem)gridItem).GetDataKeyValue("gl_calendar_b").ToString();

                    int ls_Row_Index = gridItem.RowIndex / 2;
                    // Shares "_Table" with the Reverse handler, so records collected there are
                    // still present here and can be toggled off by selecting them again.
                    TableDst = (DataSet)ViewState["_Table"];
                    if (TableDst == null)
                    {
                        DataTable dt = new DataTable("Rows");
                        dt.Columns.Add("Index", typeof(System.String));
                        dt.Columns.Add("TK_YEAR_SRC", typeof(System.String));
                        dt.Columns.Add("TK_PERIOD_SRC", typeof(System.String));
                        dt.Columns.Add("TK_VCHRTYPE_SRC", typeof(System.String));
                        dt.Columns.Add("TK_VCHRNO_SRC", typeof(System.String));
                        dt.Columns.Add("TK_YEAR_TGT", typeof(System.String));
                        dt.Columns.Add("TK_PERIOD_TGT", typeof(System.String));
                        dt.Columns.Add("TK_VCHRTYPE_TGT", typeof(System.String));
                        dt.Columns.Add("TK_VCHRNO_TGT", typeof(System.String));
                        dt.Columns.Add("TK_AMOUNT", typeof(System.String));
                        dt.Columns.Add("TK_CO_CODE", typeof(System.String));
                        dt.Columns.Add("TK_TRANSNO_SRC", typeof(System.String));
                        dt.Columns.Add("TK_TRANSNO_TGT", typeof(System.String));
                        dt.Columns.Add("TK_TYPE", typeof(System.String));
                        dt.Columns.Add("TK_SER_NO", typeof(System.String));
                        dt.Columns.Add("TK_PST_TAG", typeof(System.String));
                        dt.Columns.Add("TK_KNOPEN_TAG_SRC", typeof(System.String));
                        dt.Columns.Add("TK_KNOPEN_TAG_TGT", typeof(System.String));
                        dt.Columns.Add("TK_DOC_NO_SRC", typeof(System.String));
                        dt.Columns.Add("TK_DOC_TYPE_SRC", typeof(System.String));
                        dt.Columns.Add("TK_DOC_NO_TGT", typeof(System.String));
                        dt.Columns.Add("TK_DOC_TYPE_TGT", typeof(System.String));
                        dt.Columns.Add("TK_YEAR_KNOCKOFF", typeof(System.String));
                        dt.Columns.Add("TK_PERIOD_KNOCKOFF", typeof(System.String));
                        dt.Columns.Add("TK_VCHRTYPE_KNOCKOFF", typeof(System.String));
                        dt.Columns.Add("TK_VCHRNO_KNOCKOFF", typeof(System.String));
                        dt.Columns.Add("TK_DOC_TYPE_CODE", typeof(System.String));
                        dt.Columns.Add("TK_SRC_DOC_TYPE_CODE", typeof(System.String));
                        dt.Columns.Add("gl_calendar_a ", typeof(System.String));
                        dt.Columns.Add("gl_calendar_b ", typeof(System.String));
                        
                        dt.Rows.Add(ls_Row_Index, acc_supvyear, acc_supvper, voucher_type, acc_supvno, acc_year, acc_per, acc_vch, acc_vhrno,
                                         amount, co_code,
                                        trans_no_old, trans_no_new, tk_type, sr_no, pst_tag, tk_supvtype, tk_vchrtype, tk_supdocno, tk_supdoctype,
                                        tk_docno, tk_doctype, tk_newvochr, tk_newvochr1, tk_newvochr2, tk_newvochr3, tk_doctype_code, tk_supply_type,
                                        tk_calendar_a, tk_calendar_b);
                        DataSet ds = new DataSet("Rows");
                        ds.Tables.Add(dt);
                      
                        ViewState["_Table"] = ds;
                    }
                    else
                    {
                        if (TableDst.Tables[0].Rows.Count > 0)
                        {
                            TableDst.Tables[0].DefaultView.RowFilter = "Index = '" + ls_Row_Index + "'";
                            if (TableDst.Tables[0].DefaultView.Count > 0)
                            {
                                TableDst.Tables[0].DefaultView[0].Delete();
                                TableDst.AcceptChanges();
                                ViewState["_Table"] = TableDst;
                            }
                            else
                            {
                                DataRow dr = TableDst.Tables[0].NewRow();
                                dr["Index"] = ls_Row_Index;
                                dr["TK_YEAR_SRC"] = acc_supvyear;
                                dr["TK_PERIOD_SRC"] = acc_supvper;
                                dr["TK_VCHRTYPE_SRC"] = voucher_type;
                                dr["TK_VCHRNO_SRC"] = acc_supvno;
                                dr["TK_YEAR_TGT"] = acc_year;
                                dr["TK_PERIOD_TGT"] = acc_per;
                                dr["TK_VCHRTYPE_TGT"] = acc_vch;
                                dr["TK_VCHRNO_TGT"] = acc_vhrno;
                                dr["TK_AMOUNT"] = amount;
                                dr["TK_CO_CODE"] = co_code;
                                dr["TK_TRANSNO_SRC"] = trans_no_old;
                                dr["TK_TRANSNO_TGT"] = trans_no_new;
                                dr["TK_TYPE"] = tk_type;
                                dr["TK_SER_NO"] = sr_no;
                                dr["TK_PST_TAG"] = pst_tag;
                                dr["TK_KNOPEN_TAG_SRC"] = tk_supvtype;
                                dr["TK_KNOPEN_TAG_TGT"] = tk_vchrtype;
                                dr["TK_DOC_NO_SRC"] = tk_supdocno;
                                dr["TK_DOC_TYPE_SRC"] = tk_supdoctype;
                                dr["TK_DOC_NO_TGT"] = tk_docno;
                                dr["TK_DOC_TYPE_TGT"] = tk_doctype;
                                dr["TK_YEAR_KNOCKOFF"] = tk_newvochr;
                                dr["TK_PERIOD_KNOCKOFF"] = tk_newvochr1;
                                dr["TK_VCHRTYPE_KNOCKOFF"] = tk_newvochr2;
                                dr["TK_VCHRNO_KNOCKOFF"] = tk_newvochr3;
                                dr["TK_DOC_TYPE_CODE"] = tk_doctype_code;
                                dr["TK_SRC_DOC_TYPE_CODE"] = tk_supply_type;
                                dr["gl_calendar_a "] = tk_calendar_a;
                                dr["gl_calendar_b "] = tk_calendar_b;
                                TableDst.Tables[0].Rows.Add(dr);
                                TableDst.AcceptChanges();
                                ViewState["_Table"] = TableDst;
                            }

                        }
                        else
                        {
                            DataRow dr = TableDst.Tables[0].NewRow();
                            dr["Index"] = ls_Row_Index;
                            dr["TK_YEAR_SRC"] = acc_supvyear;
                            dr["TK_PERIOD_SRC"] = acc_supvper;
                            dr["TK_VCHRTYPE_SRC"] = voucher_type;
                            dr["TK_VCHRNO_SRC"] = acc_supvno;
                            dr["TK_YEAR_TGT"] = acc_year;
                            dr["TK_PERIOD_TGT"] = acc_per;
                            dr["TK_VCHRTYPE_TGT"] = acc_vch;
                            dr["TK_VCHRNO_TGT"] = acc_vhrno;
                            dr["TK_AMOUNT"] = amount;
                            dr["TK_CO_CODE"] = co_code;
                            dr["TK_TRANSNO_SRC"] = trans_no_old;
                            dr["TK_TRANSNO_TGT"] = trans_no_new;
                            dr["TK_TYPE"] = tk_type;
                            dr["TK_SER_NO"] = sr_no;
                            dr["TK_PST_TAG"] = pst_tag;
                            dr["TK_KNOPEN_TAG_SRC"] = tk_supvtype;
                            dr["TK_KNOPEN_TAG_TGT"] = tk_vchrtype;
                            dr["TK_DOC_NO_SRC"] = tk_supdocno;
                            dr["TK_DOC_TYPE_SRC"] = tk_supdoctype;
                            dr["TK_DOC_NO_TGT"] = tk_docno;
                            dr["TK_DOC_TYPE_TGT"] = tk_doctype;
                            dr["TK_YEAR_KNOCKOFF"] = tk_newvochr;
                            dr["TK_PERIOD_KNOCKOFF"] = tk_newvochr1;
                            dr["TK_VCHRTYPE_KNOCKOFF"] = tk_newvochr2;
                            dr["TK_VCHRNO_KNOCKOFF"] = tk_newvochr3;
                            dr["TK_DOC_TYPE_CODE"] = tk_doctype_code;
                            dr["TK_SRC_DOC_TYPE_CODE"] = tk_supply_type;
                            dr["gl_calendar_a "] = tk_calendar_a;
                            dr["gl_calendar_b "] = tk_calendar_b;
                            TableDst.Tables[0].Rows.Add(dr);
                            TableDst.AcceptChanges();
                            ViewState["_Table"] = TableDst;
                        }
                    }

                }


                DataSet Table1Dst = new DataSet();
                Table1Dst = (DataSet)ViewState["_Table"];
                DataSet AllRecords = new DataSet();


                iSherpDbContext.GetSchemaObject("PKG_DOC_KNOCKOFF");
                IEnvelope _C = new Envelope();
                IEnvelope _B = new Envelope();
                int count = 0;
                // A table that has been emptied by toggling leads to the "selection required"
                // alert.
                if (Table1Dst.Tables[0].Rows.Count > 0)
                {
                    for (count = 0; count < Table1Dst.Tables[0].Rows.Count; count++)
                    {

                        // The same envelope and the same whole table are sent on every pass, so
                        // Posting runs as many times as the table has rows.
                        _C.Message = CodeValue.Value.ToString();
                        _C.SetMaster(Table1Dst);
                        // Posting returning 1 is reported as posted and 0 as already posted; any
                        // other value shows nothing. Startup scripts registered with the same type
                        // and key are added only once per response, so the first alert registered
                        // in this request is the one the user sees.
                        int ret1 = knockoff_BL.Posting(_C);
                        if (ret1 == 1)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Record is posted sucessfully ');</script>", false);

                        }
                        else if (ret1 == 0)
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
                // With no records in RadGrid4, the Save and Undo toolbar buttons are re-enabled
                // and nothing is posted.
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }

        }



    }
}
