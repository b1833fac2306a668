/*
 * Runs the bank reconciliation screen: the user picks a bank account, cost center scope, data
 * range and period, then marks vouchers as reconciled or issued, or reverses those marks. On the
 * first request Page_Load fills the bank grid, the currency combo, the period list and the reverse
 * date pickers, and sets which range options the user may change. btn_proceed_Click loads vouchers
 * for the selected account into grd_VchrsRecon inside the mp1 popup, and btnOkay_Click sends each
 * row to BankRecociliation. The reverse path runs btn_reverse_Click, then btn_dtOk_Click to fill
 * grd_rev in mp_reverse, then btn_RevOK_Click to send each row to BankRecociliationReverse.
 * Checkbox handlers stamp dates and keep running totals in ViewState, and the ViewState flags
 * "Recon" and "Reverse" let the NeedDataSource handlers query only after a load has succeeded.
 */
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.GL
{
    /// <summary>
    /// A new instance is built for every request, so plain fields such as curr_amt, value, list,
    /// issu and recog go back to their initial values on each postback. Only ViewState and Session
    /// entries carry data from one postback to the next.
    /// </summary>
    public class IBankReconciliation : System.Web.UI.Page
    {

        /// <summary>
        /// btnOkay_Click and btn_RevOK_Click overwrite issu for each row: "i" when that row's
        /// issued date picker holds a date, null when it does not. The value is then passed as the
        /// first argument of the business-layer call.
        /// </summary>
        string issu = "i";
        /// <summary>
        /// Set per row in the same way from the reconciliation date picker: "r" when a date is
        /// present, null otherwise. It is passed as the second argument of BankRecociliation and
        /// BankRecociliationReverse.
        /// </summary>
        string recog = "r";
        int[] levelWidth_CC = new int[20];
        /// <summary>
        /// Page_Load replaces this array with the widths returned by GetCOALevelsWidth and also
        /// stores it in Session. Later postbacks read the widths from Session, because this field
        /// is rebuilt at its initial size on every request.
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// Holds the period dropdown's raw value on the SqlConnStr branch, before it is split at
        /// the decimal point into list and value.
        /// </summary>
        string vchr_per;
        //INITIALIZING
        //*********************************************************************

        string SqlConnStr =ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
        /// <summary>
        /// Each of the two connection strings that is configured runs its own period-parsing
        /// branch. When both are set, the OrclConnStr branch runs second and its int.Parse of the
        /// whole dropdown value overwrites value.
        /// </summary>
        string OrclConnStr = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;

        /// <summary>
        /// Bnk_Rec is used by btn_dtOk_Click, and Bnk_BL is used by btn_RevOK_Click. btnOkay_Click
        /// declares its own local Bnk_BL, which hides this field inside that method.
        /// </summary>
        IBLBankReconciliation Bnk_Rec = new BankReconciliation_BL();
        /// <summary>
        /// Used by GetPeriodUserValidation to read the range setting and by RadGrid1_NeedDataSource
        /// to list banks.
        /// </summary>
        IBLBankAccounts _bl_bnkacc = new BankAccounts_BL();
        IBLBankReconciliation Bnk_BL = new BankReconciliation_BL();
        /// <summary>
        /// Used only by GetPeriod to read the current year's periods.
        /// </summary>
        IBLVoucher vchr_BL = new Voucher_BL();
        private UserControls.CheckLists.CostOfCenterCheckList uc;

        //*********************************************************************

        #region Controls
        protected HiddenField co_code;
        /// <summary>
        /// These protected fields carry the IDs of the markup controls, and ASP.NET assigns them
        /// when it builds the page. A field renamed here must also be renamed in the markup, or the
        /// field stays null.
        /// </summary>
        protected HiddenField cc_frm_code;
        protected HiddenField cc_frm_title;
        protected HiddenField cc_to_code;
        protected HiddenField cc_to_title;
        protected HiddenField BA_GL_BANK_CODE;
        protected HiddenField CA_TITLE;
        protected UpdatePanel UpdatePanel1;
        protected UpdatePanel Updt_btns;
        protected HiddenField hdn_field;
        /// <summary>
        /// mp1 is the popup that holds grd_VchrsRecon. Each partial postback from inside it calls
        /// mp1.Show() again so the popup stays open.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender mp1;
        protected Panel Panel3;
        protected HtmlGenericControl ttl_name;
        protected RadGrid grd_VchrsRecon;
        protected Button btnOkay;
        protected Button btnCancel;
        /// <summary>
        /// Hidden on the first request unless the voucher configuration value read in Page_Load
        /// converts to 1.
        /// </summary>
        protected RadButton btn_sellectall;
        protected UpdatePanel updt_date;
        protected HiddenField HiddenField1;
        /// <summary>
        /// mp_date holds dt_frm and dt_to. btn_reverse_Click opens it, and btn_dtOk_Click uses its
        /// dates to load grd_rev.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender mp_date;
        protected Panel pnl_dt;
        protected HtmlGenericControl B1;
        protected Panel Panel1;
        protected Label lbl_frm;
        protected RadDatePicker dt_frm;
        protected Label lbl_to;
        protected RadDatePicker dt_to;
        protected Button btn_dtOk;
        protected Button btn_dtCncl;
        protected UpdatePanel updt_rev;
        protected HiddenField HiddenField2;
        /// <summary>
        /// mp_reverse holds grd_rev, the grid of vouchers loaded for reversal.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender mp_reverse;
        protected Panel pnl_reverse;
        protected HtmlGenericControl B2;
        protected RadGrid grd_rev;
        protected Button btn_RevOK;
        protected Button btn_Revcancl;
        /// <summary>
        /// imgerror, imgsuccess and lblMessage make up one shared status area. Handlers turn on
        /// either the error image or the success image, and disbalemsg hides all three.
        /// </summary>
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected Label Label2;
        /// <summary>
        /// The row selected here supplies BA_GL_BANK_CODE for every voucher query. It is read
        /// through SelectedValues as a Hashtable, so BA_GL_BANK_CODE has to be one of the grid's
        /// data keys.
        /// </summary>
        protected RadGrid Bnk_Accounts;
        protected UpdatePanel _updatepnl;
        protected Panel pnl_cstcntr;
        /// <summary>
        /// The All and Range options choose the cost center filter. With All the query receives
        /// "***" and an empty upper bound; with Range it receives the two picker texts.
        /// </summary>
        protected RadioButton rdocstCntr_All;
        protected Label Label8;
        protected UserControls.CheckLists.CostOfCenterCheckList txt_fromCstCntr;
        protected RadTextBox txtFrmDesc;
        protected RadioButton rdocstCntr_Range;
        protected Label Label1;
        protected UserControls.CheckLists.CostOfCenterCheckList txt_tocstCnter;
        protected RadTextBox txtToDesc;
        protected Panel pnl_data;
        /// <summary>
        /// rdoData_All sends "***" as the voucher year. Otherwise every load sends the current
        /// year.
        /// </summary>
        protected RadioButton rdoData_All;
        protected RadioButton rdoData_CrYear;
        protected Panel pnl_Period;
        protected DropDownList ddl_period;
        protected Panel pnl_currency;
        protected RadComboBox ddl_Currency;
        protected RadAjaxPanel pnlDetail;
        protected RadButton btn_proceed;
        protected RadButton btn_reverse;
        #endregion

        #region Events..
        /// <summary>
        /// Subscribes to each picker's setvalue event so that choosing a cost center copies its
        /// title into the matching description box.
        /// </summary>
        private void addEventHandlers()
        {
            //textboxes
            txt_fromCstCntr.setvalue += CC_CODE_TextChangedFrom;
            txt_tocstCnter.setvalue += CC_CODE_TextChangedTo;
        }
        /// <summary>
        /// Event subscriptions are not kept between requests, so they are added again during init
        /// on every request. They must be in place before the pickers raise setvalue in the
        /// postback event phase.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        /// <summary>
        /// Expects the To cost center picker as sender and copies its Coa_title into txtToDesc.
        /// </summary>
        protected void CC_CODE_TextChangedTo(object sender, EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList results = sender as  UserControls.CheckLists.CostOfCenterCheckList;
            txtToDesc.Text = results.Coa_title;
            RadTextBox txtbox = (RadTextBox)this.FindControl("txtToDesc");

        }
        /// <summary>
        /// Same as the To handler but fills txtFrmDesc from the From picker.
        /// </summary>
        protected void CC_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList results = sender as  UserControls.CheckLists.CostOfCenterCheckList;
            txtFrmDesc.Text = results.Coa_title;
            RadTextBox txtbox = (RadTextBox)this.FindControl("txtFrmDesc");

        }
        /// <summary>
        /// The title, content panel and menus are set on every request because the master page is
        /// rebuilt each time. All data setup runs only on the first request; after that, grids and
        /// lists keep their contents through ViewState.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //***************************SETTING TITLE AND SHOWING CONTENT DIV OF MASTER PAGE*************************//

            var content = (HtmlGenericControl)Master.FindControl("contenttitle");
            content.InnerText = "Bank Reconciliation";
            var content_div = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content_div.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 2, 2);
            UXUtilities.ShowGroups(Master, 0);
            this.SmartNavigation = true;
            // Everything below this point fills controls once. Postbacks rely on the state saved
            // from this first pass.
            if (!IsPostBack)
            {

                IDBVoucherEntry vchr_config = new VoucherEntry();
                // The configuration value must convert to an integer; Convert.ToInt32 throws on
                // non-numeric text. Any result other than 1 hides the Select All button for this
                // page.
                int x = Convert.ToInt32(vchr_config.GetLastVchrConfigure("0000000900", "BNRC"));
                if (x != 1)
                {
                    btn_sellectall.Visible = false;
                }
                // Both cost center pickers start locked. Only rdocstCntr_CheckedChanged enables
                // them, when the Range option is chosen.
                txt_tocstCnter.modalEnabled(false);
                txt_fromCstCntr.modalEnabled(false);
                // Both flags start false so the grids' NeedDataSource handlers run no query until
                // a load has returned rows.
                ViewState["Recon"] = false;
                ViewState["Reverse"] = false;
                IBLCalendar objcal = new GLSetup.Calendar();
                // Reads the calendar row for the current year and period. Its start and end dates
                // become the default range of the reverse date popup.
                DataSet ds2 = objcal.GetCalenderInfoYearAndPerWise(UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per).GetMaster() as DataSet; 
                // With no calendar row, dt_frm and dt_to stay empty. btn_dtOk_Click then needs the
                // user to pick both dates before the reverse load can convert them.
                if (ds2.Tables[0].Rows.Count > 0)
                {
                    if(ds2.Tables[0].Rows[0]["CL_ST_DT"] is DBNull)
                    {
                        ds2.Tables[0].Rows[0]["CL_ST_DT"] = Convert.ToDateTime(ds2.Tables[0].Rows[0]["CL_ST_DT"]);
                        ds2.Tables[0].AcceptChanges();
                    }
                    DateTime st_dt = Convert.ToDateTime(ds2.Tables[0].Rows[0]["CL_ST_DT"]);
                    string st_dtstr = st_dt.Date.ToString();
                    DateTime end_dt = Convert.ToDateTime((ds2.Tables[0].Rows[0]["CL_END_DT"].ToString()));
                    string end_dtstr = end_dt.Date.ToString();
                    // These defaults feed btn_dtOk_Click and grd_rev_NeedDataSource, which both
                    // query by this date range.
                    dt_frm.SelectedDate = st_dt;
                    dt_to.SelectedDate = end_dt;
                }
                IBLChartOfAccount chrt = new GLSetup.ChartOfAccount();
                // Bnk_Accounts_ItemDataBound reads these widths from Session to mask account
                // codes, including on later requests when the grid rebinds.
                levelWidth = chrt.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;
                string mask = chrt.GetMaskedString(levelWidth);
                IBLBankAccounts Bnk_acc = new BankAccounts_BL();
                // Lists the banks for the current company code and binds them straight away so the
                // first row can be preselected.
                DataSet ds = (DataSet)Bnk_acc.GetallBanks(UXUtilities.CompanyCode.ToString()).GetMaster();
                int count3 = ds.Tables[0].Rows.Count;
                Bnk_Accounts.DataSource = ds;
                Bnk_Accounts.DataBind();
                // The first bank is selected by default, so Validates passes and the buttons work
                // without a click. An empty bank list leaves nothing selected.
                if (Bnk_Accounts.MasterTableView.Items.Count > 0)
                {
                    Bnk_Accounts.MasterTableView.Items[0].Selected = true;
                }


                IBLBankReconciliation obj = new BankReconciliation_BL();
                DataSet ds1 = obj.GetCurrency().GetMaster() as DataSet;                
                // The currency combo is bound only when there are rows, so an empty currency table
                // leaves it with no items.
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = ds1;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }
                IBLCostOfCenters obj1 = new GLSetup.CostCenters();
                DataSet ds3 = obj1.GetAll().GetMaster() as DataSet;
                // Runs last because it fills ddl_period through GetPeriod and then sets its
                // selection and the range radios.
                GetPeriodUserValidation();

            }

        }
        #endregion

        #region FUNCTIONS


        //Set Period DataSource
        private void GetPeriod()
        {

            // Periods of the current year fill the dropdown, each with CL_PER as its value and
            // CL_TITLE as its text.
            DataSet ds2 = vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster() as DataSet;
            // With no periods the dropdown has no items at all, not even "All Period".
            if (ds2.Tables[0].Rows.Count > 0)
            {
                ddl_period.DataSource = ds2;
                ddl_period.DataValueField = "CL_PER";
                ddl_period.DataTextField = "CL_TITLE";
                ddl_period.DataBind();
                // Inserted after DataBind so binding does not remove it. Its value "0" becomes
                // value 0 when parsed by the load handlers.
                ddl_period.Items.Insert(0, new ListItem("All Period", "0"));
            }

        }

        //if Data Range(User V) has value (0) then Enable All Period Check is true 
        //if Data Range(User V) has value (1) then Default Period Range(ddl_period) enable Check is true 
        //if Data Range(User V) has value (2) then Period Range(ddl_period) enable Check is true 
        private void GetPeriodUserValidation()
        {
            
            // The dropdown has to be filled before the branches below set SelectedValue. On a
            // bound DropDownList that value must match an item, so the current period has to be
            // among the CL_PER values.
            GetPeriod();

            int? DataRange_UVLvalue = 0;
            // Reads row 0, column 0 of the user's range setting, so the result must have at least
            // one row. DBNull prints as an empty string and is treated the same as empty text.
            DataSet ds = _bl_bnkacc.GetPeriodUser().GetMaster() as DataSet;
            if (ds.Tables[0].Rows[0][0].ToString() == "")
            {
                // A null setting falls through every numeric test below and reaches the final else
                // branch.
                DataRange_UVLvalue = null;
            }
            else
            {
                DataRange_UVLvalue = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
            // PERIOD USER VALIDATION
            if (DataRange_UVLvalue == 0)
            {
                //check option all
                this.rdoData_All.Checked = true;
                rdoData_All.Enabled = true;
                rdoData_CrYear.Enabled = false;
                ddl_period.Enabled = false;
                ddl_period.SelectedValue = System.Convert.ToString(UXUtilities.Curr_Per);
            }
            else if (DataRange_UVLvalue == 1)
            {
                //uncheck all and check Default Period value
                this.rdoData_CrYear.Checked = true;
                rdoData_CrYear.Enabled = true;
                rdoData_All.Enabled = false;
                this.ddl_period.Enabled = true;
                ddl_period.SelectedValue = System.Convert.ToString(UXUtilities.Curr_Per);
            }
            else if (DataRange_UVLvalue == 2)
            {
                //period range
                rdoData_All.Checked = false;
                rdoData_All.Enabled = false;
                rdoData_CrYear.Enabled = false;
                this.rdoData_CrYear.Checked = true;
                ddl_period.Enabled = true;
                ddl_period.SelectedValue = System.Convert.ToString(UXUtilities.Curr_Per);
            }
            else
            {
                rdoData_All.Checked = true;
                rdoData_All.Enabled = true;
                rdoData_CrYear.Enabled = true;
                ddl_period.Enabled = true;
                ddl_period.SelectedValue = System.Convert.ToString(UXUtilities.Curr_Per);
            }

        }
        /// <summary>
        /// Sets only DataSource; the RadGrid then binds by itself after this event. The bank list
        /// is queried again for the current company on every call.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {

                DataSet ds = (DataSet)_bl_bnkacc.GetallBanks(UXUtilities.CompanyCode.ToString()).GetMaster();
                int count3 = ds.Tables[0].Rows.Count;
                Bnk_Accounts.DataSource = ds;
                if (Bnk_Accounts.MasterTableView.Items.Count > 0)
                {
                    Bnk_Accounts.MasterTableView.Items[0].Selected = true;
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }


        }

        /// <summary>
        /// Builds the masked display of each bank's GL account code from the row's CA_LVL data key
        /// and the level widths kept in Session.
        /// </summary>
        protected void Bnk_Accounts_ItemDataBound(object sender, GridItemEventArgs e)
        {

            try
            {
                string connectionStringname = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;

                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    //access column values:

                    string lvl = item.GetDataKeyValue("CA_LVL").ToString();

                    // When the first connection string is set, the level arrives as decimal text.
                    // Rounding it first lets Int32.Parse accept it: "3.00" becomes 3. Math.Round
                    // on a decimal rounds halves to even.
                    if (connectionStringname != null)
                    {
                        lvl = Math.Round(Convert.ToDecimal(lvl)).ToString();
                    }
                    string accCode = item["BA_GL_BANK_CODE"].Text;
                    // Session["LevelWidth"] is set only in Page_Load. The mask is written into the
                    // BA_GL_BANK_CODE_Masked column of the same row.
                    string maskedValue = Utilities.GenerateMask(accCode, Int32.Parse(lvl), Session["LevelWidth"] as int[]);
                    item["BA_GL_BANK_CODE_Masked"].Text = maskedValue;
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
        }
        #endregion

        /// <summary>
        /// Loads the selected account's vouchers for reconciliation into grd_VchrsRecon and opens
        /// mp1. Any exception is logged and also shown in the status area.
        /// </summary>
        protected void btn_proceed_Click(object sender, EventArgs e)
        {
            try
            {
                string vchr_year;
                // "***" is the filter sent when all cost centers are wanted; the upper bound then
                // stays an empty string.
                var cc_fromMasked = "***";
                var cc_toMasked = string.Empty;

                bool validated = Validates();
                if (validated == true)
                {
                    // Runs only after Validates has found a selected bank row, so SelectedValues
                    // holds the BA_GL_BANK_CODE key.
                    string L1 = ((Hashtable)Bnk_Accounts.SelectedValues)["BA_GL_BANK_CODE"].ToString(); ;
                    // The totals must go back to zero before binding, because
                    // grd_VchrsRecon_ItemDataBound adds every reconciled row on top of their
                    // current values.
                    total_recon = 0;
                    total_amt = 0;
                    curr_amt = 0;
                    if (rdoData_All.Checked == true)
                    {
                        vchr_year = "***";
                    }
                    else
                    {
                        vchr_year = UXUtilities.Curr_Year.ToString();

                    }
                    if (rdocstCntr_Range.Checked == true)
                    {
                        string txt_fromCstCntr_Desc = txt_fromCstCntr.Text;
                        string txt_tocstCnter_Desc = txt_tocstCnter.Text;

                        // Hyphens from the displayed code are removed before querying: "01-002" is
                        // sent as "01002".
                        cc_fromMasked = txt_fromCstCntr_Desc.Replace("-", "");
                        cc_toMasked = txt_tocstCnter_Desc.Replace("-", "");
                    }

                    disbalemsg();
                    IBLBankReconciliation obj = new BankReconciliation_BL();
                    // On this branch the period value may carry a decimal part. Only the text
                    // before the first "." is parsed: "4.0" gives value 4, and "All Period" gives
                    // 0.
                    if (SqlConnStr != null)
                    {
                        vchr_per = ddl_period.SelectedValue;
                        //take the integer part
                        list = vchr_per.Split('.');
                        value = (int.Parse(list[0]));
                    }

                    if (OrclConnStr != null)
                    {
                        value = int.Parse(ddl_period.SelectedValue.ToString());
                    }
                    // The fifth argument is "0" here and in grd_VchrsRecon_NeedDataSource, and "1"
                    // in both reverse loads. Site code is passed twice and value is the period
                    // chosen above.
                    var ds = obj.GetVouchersForReconciliation(L1, UXUtilities.CompanyCode.ToString(), vchr_year, "", "0", UXUtilities.SiteCode.ToString(), UXUtilities.SiteCode.ToString(), cc_fromMasked, cc_toMasked, Convert.ToDateTime("09-JAN-14"), Convert.ToDateTime("30-JAN-16"), value).GetMaster() as DataSet;
                    // An empty result leaves grd_VchrsRecon, mp1 and the Recon flag as they were
                    // and only reports "No Record Found".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        grd_VchrsRecon.DataSource = ds;
                        grd_VchrsRecon.DataBind();


                        // Runs after DataBind, so these data-key values override what
                        // grd_VchrsRecon_ItemDataBound already set on each row's checkboxes and
                        // dates.
                        foreach (GridDataItem Child in grd_VchrsRecon.MasterTableView.Items)
                        {
                            CheckBox chkissuedsattus = (Child.FindControl("chk_issued") as CheckBox);
                            RadDatePicker dt_IssuedDT = (Child.FindControl("dt_IssuedDT") as RadDatePicker);
                            CheckBox chk_reconcile_status = (Child.FindControl("chk_recon") as CheckBox);
                            RadDatePicker dt_recDate = (Child.FindControl("dt_recDate") as RadDatePicker);
                            string vd_issued = ((Child.GetDataKeyValue("VD_ISSUED")).ToString());
                            string vd_issued_by = ((Child.GetDataKeyValue("VD_ISSUED_BY")).ToString());
                            // An issued row gets its checkbox ticked and its date picker filled
                            // from VD_ISSUED_DATE. A null date prints as an empty string and
                            // leaves the picker empty.
                            if (((Child.GetDataKeyValue("VD_ISSUED")).ToString()) == "1")
                            {
                                chkissuedsattus.Checked = true;
                                chkissuedsattus.Enabled = true;
                                string vd_issued_date = ((Child.GetDataKeyValue("VD_ISSUED_DATE")).ToString());
                                if (vd_issued_date != "")
                                {
                                    // Convert.ToDateTime parses the text in the server's current
                                    // culture.
                                    DateTime myDate = Convert.ToDateTime(vd_issued_date);
                                    dt_IssuedDT.SelectedDate = myDate;
                                }
                                else
                                {

                                    dt_IssuedDT.SelectedDate = null;
                                }
                            }

                            else
                            {
                                // A row that is not issued has its date and the VD_ISSUED_BY cell
                                // cleared. btnOkay_Click later reads that cell as issued_by.
                                chkissuedsattus.Checked = false;
                                chkissuedsattus.Enabled = true;
                                dt_IssuedDT.DbSelectedDate = "";
                                ((GridEditableItem)Child)["VD_ISSUED_BY"].Text = string.Empty;
                            }

                            // Reconciliation state follows the same pattern from VD_RECON_TAG and
                            // VD_RECON_DT.
                            if (((Child.GetDataKeyValue("VD_RECON_TAG")).ToString()) == "1")
                            {
                                chk_reconcile_status.Checked = true;
                                chk_reconcile_status.Enabled = true;
                                string vd_recon_date = ((Child.GetDataKeyValue("VD_RECON_DT")).ToString());
                                if (vd_recon_date != "")
                                {
                                    DateTime myDate = Convert.ToDateTime(vd_recon_date);
                                    dt_recDate.DbSelectedDate = (myDate);
                                }
                                else
                                {

                                    dt_recDate.SelectedDate = null;
                                }
                            }
                            else
                            {
                                chk_reconcile_status.Checked = false;
                                chk_reconcile_status.Enabled = true;
                                dt_recDate.DbSelectedDate = "";
                            }

                        }
                        // Refreshing the button panel and opening mp1 sends the new grid to the
                        // browser in the partial postback.
                        Updt_btns.Update();
                        this.mp1.Show();
                        // From now on grd_VchrsRecon_NeedDataSource queries again whenever the
                        // grid needs data, for example on paging.
                        ViewState["Recon"] = true;
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No Record Found", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }


                else
                {
                    Utilities.SetMessage(lblMessage, "Please select Bank account", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }

        /// <summary>
        /// Returns true when Bnk_Accounts has at least one selected row. It returns false when none
        /// is selected or when reading the selection throws.
        /// </summary>
        public bool Validates()
        {
            bool status = false;
            try
            {
                foreach (GridDataItem item in Bnk_Accounts.SelectedItems)
                {
                    status = true;
                    var L1 = ((GridEditableItem)item).GetDataKeyValue("BA_GL_BANK_CODE").ToString();
                    if (L1 == "")
                    {
                        Utilities.SetMessage(lblMessage, "Select Voucher Detail", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        status = true;
                    }
                }
            }
            catch (Exception ec)
            {
                ErrorLogger.AddError(ec);
                Utilities.SetMessage(lblMessage, ec.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
            return (status);

        }

        /// <summary>
        /// Both branches clear the hidden codes, the picker texts and the descriptions, so a range
        /// picked earlier is never sent after the option changes. Only the Range branch unlocks the
        /// pickers.
        /// </summary>
        protected void rdocstCntr_CheckedChanged(object sender, EventArgs e)
        {

            if (rdocstCntr_Range.Checked == true)
            {
                cc_frm_code.Value = "";
                cc_to_code.Value = "";
                txt_fromCstCntr.Text = "";
                txt_tocstCnter.Text = "";
                txtFrmDesc.Text = "";
                txtToDesc.Text = "";

                txt_tocstCnter.modalEnabled(true);
                txt_fromCstCntr.modalEnabled(true);
            }
            else
            {
                cc_frm_code.Value = "";
                cc_to_code.Value = "";
                txt_tocstCnter.modalEnabled(false);
                txt_fromCstCntr.modalEnabled(false);

                txt_fromCstCntr.Text = "";
                txt_tocstCnter.Text = "";
                txtFrmDesc.Text = "";
                txtToDesc.Text = "";

            }
        }

        /// <summary>
        /// The checkbox's BindingContainer is its grid row, and that row's DataSetIndex selects the
        /// row in SetDateToReconciliationDate.
        /// </summary>
        protected void chk_recon_CheckedChanged(object sender, EventArgs e)
        {

            //based on the item index, select the item in the grid
            int index = ((GridDataItem)((CheckBox)sender).BindingContainer).DataSetIndex;
            SetDateToReconciliationDate(index);

            // Refreshing the panel and calling Show again keeps mp1 open after this checkbox
            // postback.
            Updt_btns.Update();
            this.mp1.Show();

        }
        /// <summary>
        /// Same as chk_recon_CheckedChanged but for grd_rev. The helper it calls reopens
        /// mp_reverse.
        /// </summary>
        protected void chk_Rev_recon_CheckedChanged(object sender, EventArgs e)
        {

            //based on the item index, select the item in the grid
            int index = ((GridDataItem)((CheckBox)sender).BindingContainer).DataSetIndex;
            SetDateToReconciliationDateForReverse(index);
            
            updt_rev.Update();

        }

        /// <summary>
        /// Stamps or clears the issued date and issued-by cell of the clicked row in
        /// grd_VchrsRecon.
        /// </summary>
        protected void chk_issued_CheckedChanged(object sender, EventArgs e)
        {
            int index = ((GridDataItem)((CheckBox)sender).BindingContainer).DataSetIndex;
            SetIssuedDateAndIssuedBy(index);
            Updt_btns.Update();
        }


        /// <summary>
        /// Reverse-grid version of chk_issued_CheckedChanged.
        /// </summary>
        protected void chk_Rev_issued_CheckedChanged(object sender, EventArgs e)
        {
            int index = ((GridDataItem)((CheckBox)sender).BindingContainer).DataSetIndex;
            SetIssuedDateAndIssuedByForReverse(index);
            updt_rev.Update();

        }
        /// <summary>
        /// The totals are kept in this page's ViewState, so each user's grid keeps its own. Each
        /// voucher load resets them to zero, then ItemDataBound and the checkbox handlers add to or
        /// subtract from them. curr_amt holds the amount of the row being handled in one request.
        /// </summary>
        public decimal total_amt { get { return Convert.ToDecimal(ViewState["total_amt"]); } set { ViewState["total_amt"] = value; } }
        /// <summary>
        /// Not stored in ViewState, so it is zero at the start of every request and only holds the
        /// amount of the row being handled now.
        /// </summary>
        public decimal curr_amt = 0;
        /// <summary>
        /// Convert.ToDecimal returns 0 for a missing ViewState entry, so both totals read as zero
        /// before anything is stored. total_amt and total_recon are shared by both grids, and every
        /// load resets them first.
        /// </summary>
        public decimal total_recon { get { return Convert.ToDecimal(ViewState["total_recon"]); } set { ViewState["total_recon"] = value; } }

        /// <summary>
        /// Ticking a row sets its reconciliation date to now and adds its amount and one row to the
        /// totals. Unticking clears the date and subtracts both. Example: totals of 1500 over 3
        /// rows plus a row of 250 become 1750 over 4, and unticking it gives 1500 over 3 again.
        /// </summary>
        private void SetDateToReconciliationDate(int index)
        {

            try
            {
                grd_VchrsRecon.MasterTableView.Items[index].Selected = true;
                CheckBox chk = ((GridEditableItem)grd_VchrsRecon.Items[index])["VD_RECON_TAG"].FindControl("chk_recon") as CheckBox;
                if (chk.Checked == true)
                {
                    RadDatePicker dt_reconDate = ((GridEditableItem)grd_VchrsRecon.Items[index])["VD_RECON_DT"].FindControl("dt_recDate") as RadDatePicker;
                    // The amount is parsed from the row label's text. Text that does not parse
                    // throws before any total changes, and the catch below only logs it.
                    curr_amt = Convert.ToDecimal(((Label)((GridEditableItem)grd_VchrsRecon.Items[index])["Amount"].FindControl("lbl_dr_AMT")).Text);

                    dt_reconDate.SelectedDate = DateTime.Now;
                    // Requires the grid to show a footer; the footer labels are rewritten from the
                    // ViewState totals after each change.
                    GridFooterItem footerItem = (GridFooterItem)grd_VchrsRecon.MasterTableView.GetItems(GridItemType.Footer)[0];
                    Label total = (Label)footerItem["Amount"].FindControl("lbl_dr_AMT_tot");
                    Label total_rec = (Label)footerItem["VD_RECON_TAG"].FindControl("lbl_reconciled");

                    total_amt = total_amt + curr_amt;
                    total.Text = total_amt.ToString();
                    total_recon = total_recon + 1;
                    total_rec.Text = total_recon.ToString();
                    Updt_btns.Update();
                    this.mp1.Show();
                }
                else
                {
                    RadDatePicker dt_reconDate = ((GridEditableItem)grd_VchrsRecon.Items[index])["VD_RECON_DT"].FindControl("dt_recDate") as RadDatePicker;
                    curr_amt = Convert.ToDecimal(((Label)((GridEditableItem)grd_VchrsRecon.Items[index])["Amount"].FindControl("lbl_dr_AMT")).Text);

                    dt_reconDate.SelectedDate = null;
                    GridFooterItem footerItem = (GridFooterItem)grd_VchrsRecon.MasterTableView.GetItems(GridItemType.Footer)[0];
                    Label total = (Label)footerItem["Amount"].FindControl("lbl_dr_AMT_tot");
                    Label total_rec = (Label)footerItem["VD_RECON_TAG"].FindControl("lbl_reconciled");
                    total_amt = total_amt - curr_amt;
                    total.Text = total_amt.ToString();
                    total_recon = total_recon - 1;
                    total_rec.Text = total_recon.ToString();
                    Updt_btns.Update();
                    this.mp1.Show();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Same arithmetic on grd_rev and the same ViewState totals, but without a try block, so a
        /// bad amount or a missing footer raises the exception to the page.
        /// </summary>
        private void SetDateToReconciliationDateForReverse(int index)
        {

            grd_rev.MasterTableView.Items[index].Selected = true;
            CheckBox chk = ((GridEditableItem)grd_rev.Items[index])["VD_RECON_TAG"].FindControl("chk_recon") as CheckBox;
            if (chk.Checked == true)
            {
                RadDatePicker dt_reconDate = ((GridEditableItem)grd_rev.Items[index])["VD_RECON_DT"].FindControl("dt_recDate") as RadDatePicker;
                curr_amt = Convert.ToDecimal(((Label)((GridEditableItem)grd_rev.Items[index])["Amount"].FindControl("lbl_dr_AMT")).Text);

                dt_reconDate.SelectedDate = DateTime.Now;
                GridFooterItem footerItem = (GridFooterItem)grd_rev.MasterTableView.GetItems(GridItemType.Footer)[0];
                Label total = (Label)footerItem["Amount"].FindControl("lbl_dr_AMT_tot");
                Label total_rec = (Label)footerItem["VD_RECON_TAG"].FindControl("lbl_reconciled");

                total_amt = total_amt + curr_amt;
                total.Text = total_amt.ToString();
                total_recon = total_recon + 1;
                total_rec.Text = total_recon.ToString();
                updt_rev.Update();
                mp_reverse.Show();
            }
            else
            {
                RadDatePicker dt_reconDate = ((GridEditableItem)grd_rev.Items[index])["VD_RECON_DT"].FindControl("dt_recDate") as RadDatePicker;
                curr_amt = Convert.ToDecimal(((Label)((GridEditableItem)grd_rev.Items[index])["Amount"].FindControl("lbl_dr_AMT")).Text);

                dt_reconDate.SelectedDate = null;
                GridFooterItem footerItem = (GridFooterItem)grd_rev.MasterTableView.GetItems(GridItemType.Footer)[0];
                Label total = (Label)footerItem["Amount"].FindControl("lbl_dr_AMT_tot");
                Label total_rec = (Label)footerItem["VD_RECON_TAG"].FindControl("lbl_reconciled");
                total_amt = total_amt - curr_amt;
                total.Text = total_amt.ToString();
                total_recon = total_recon - 1;
                total_rec.Text = total_recon.ToString();
                updt_rev.Update();
                mp_reverse.Show();
            }
        }

        /// <summary>
        /// Ticking a row writes the current User_ID into the row's VD_ISSUED_BY cell and stamps the
        /// issued date with now. Unticking clears both. btnOkay_Click sends that cell text as
        /// issued_by.
        /// </summary>
        private void SetIssuedDateAndIssuedBy(int index)
        {


            grd_VchrsRecon.MasterTableView.Items[index].Selected = true;
            CheckBox chkissued = ((GridEditableItem)grd_VchrsRecon.Items[index])["VD_ISSUED"].FindControl("chk_issued") as CheckBox;
            if (chkissued.Checked == true)
            {

                RadDatePicker dt_issueDate = ((GridEditableItem)grd_VchrsRecon.Items[index])["VD_ISSUED_DATE"].FindControl("dt_IssuedDT") as RadDatePicker;

                ((GridEditableItem)grd_VchrsRecon.Items[index])["VD_ISSUED_BY"].Text = UXUtilities.User_ID.ToString();
                dt_issueDate.SelectedDate = DateTime.Now;
                Updt_btns.Update();
                mp1.Show();
            }
            else
            {
                RadDatePicker dt_issueDate = ((GridEditableItem)grd_VchrsRecon.Items[index])["VD_ISSUED_DATE"].FindControl("dt_IssuedDT") as RadDatePicker;

                ((GridEditableItem)grd_VchrsRecon.Items[index])["VD_ISSUED_BY"].Text = string.Empty;
                dt_issueDate.SelectedDate = null;
                Updt_btns.Update();
                mp1.Show();
            }

        }

        /// <summary>
        /// Writes UXUtilities.User into the cell, whereas btn_RevOK_Click does not read the cell
        /// and sends UXUtilities.User_ID.
        /// </summary>
        private void SetIssuedDateAndIssuedByForReverse(int index)
        {


            grd_rev.MasterTableView.Items[index].Selected = true;
            CheckBox chkissued = ((GridEditableItem)grd_rev.Items[index])["VD_ISSUED"].FindControl("chk_issued") as CheckBox;
            if (chkissued.Checked == true)
            {

                RadDatePicker dt_issueDate = ((GridEditableItem)grd_rev.Items[index])["VD_ISSUED_DATE"].FindControl("dt_IssuedDT") as RadDatePicker;

                ((GridEditableItem)grd_rev.Items[index])["VD_ISSUED_BY"].Text = UXUtilities.User.ToString();
                dt_issueDate.SelectedDate = DateTime.Now;
                updt_rev.Update();
                mp_reverse.Show();
            }
            else
            {
                RadDatePicker dt_issueDate = ((GridEditableItem)grd_rev.Items[index])["VD_ISSUED_DATE"].FindControl("dt_IssuedDT") as RadDatePicker;

                ((GridEditableItem)grd_rev.Items[index])["VD_ISSUED_BY"].Text = string.Empty;
                dt_issueDate.SelectedDate = null;
                updt_rev.Update();
                mp_reverse.Show();
            }

        }


        /// <summary>
        /// Sends every row of grd_VchrsRecon to BankRecociliation with its flags, dates and voucher
        /// keys. Errors are only logged, and rows sent before an error are not undone here.
        /// </summary>
        protected void btnOkay_Click(object sender, EventArgs e)
        {

            try
            {
                string connectionStringname = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                IBLBankReconciliation Bnk_BL = new BankReconciliation_BL();
                foreach (GridDataItem Child_department in grd_VchrsRecon.MasterTableView.Items)
                {
                    
                    CheckBox chk_recon = Child_department.FindControl("chk_recon") as CheckBox;
                    CheckBox chk_issued = Child_department.FindControl("chk_issued") as CheckBox;
                   
                   
                    if ((chk_recon.Checked || chk_issued.Checked) || !chk_issued.Checked)
                    {
                        // Status flags are sent as the strings "1" and "0", taken from the
                        // checkboxes as the user left them.
                        string recog_status = (chk_recon.Checked) ? "1" : "0";
                        // Child_department.ItemIndex locates this same row in
                        // grd_VchrsRecon.Items, where the date pickers are found.
                        RadDatePicker dt_recDate = (RadDatePicker)((GridEditableItem)grd_VchrsRecon.Items[Child_department.ItemIndex])["VD_RECON_DT"].FindControl("dt_recDate");
                        string issued_status = (((CheckBox)Child_department.FindControl("chk_issued")).Checked) ? "1" : "0";
                        RadDatePicker dt_issueDt = (RadDatePicker)((GridEditableItem)grd_VchrsRecon.Items[Child_department.ItemIndex])["VD_ISSUED_DATE"].FindControl("dt_IssuedDT");
                        string issued_by = ((GridEditableItem)Child_department)["VD_ISSUED_BY"].Text;
                        string vch_no = (((Child_department).GetDataKeyValue("VD_VCHR_NO")).ToString());
                        string vch_type = (((Child_department).GetDataKeyValue("VD_VCHR_TYPE")).ToString());
                        string ac_code = (((Child_department).GetDataKeyValue("VD_ACC_CODE")).ToString());
                        string vch_per;
                        // Under the first connection string the period arrives as decimal text and
                        // is rounded, so "4.00" becomes "4" before Int32.Parse below.
                        if (connectionStringname != null)
                        {
                            vch_per = Math.Round(Convert.ToDecimal(((Child_department).GetDataKeyValue("VD_VCHR_PER")).ToString())).ToString();
                        }
                        else
                        {
                            vch_per = (((Child_department).GetDataKeyValue("VD_VCHR_PER")).ToString());
                        }
                        string vch_year = (((Child_department).GetDataKeyValue("VD_YEAR")).ToString());
                        string co_code = (((Child_department).GetDataKeyValue("VD_CO_CODE")).ToString());





                        int count;

                        // issu and recog tell the business layer which of the two dates the row
                        // carries. The dates themselves are always sent.
                        if (dt_issueDt.SelectedDate != null)
                        {

                            issu = "i";
                        }
                        else
                        {

                            dt_issueDt.SelectedDate = null;
                            issu = null;

                        }
                        if (dt_recDate.SelectedDate != null)
                        {
                            recog = "r";
                        }
                        else
                        {

                            dt_recDate.SelectedDate = null;
                            recog = null;




                        }


                        // Convert.ToDateTime on an empty picker's null SelectedDate returns
                        // DateTime.MinValue, so a missing date is sent as that value with issu or
                        // recog set to null.
                        count = Bnk_BL.BankRecociliation(issu, recog, co_code, vch_year, Int32.Parse(vch_per), ac_code, vch_type, vch_no, recog_status, Convert.ToDateTime(dt_recDate.SelectedDate), issued_status, Convert.ToDateTime(dt_issueDt.SelectedDate), issued_by);

                        // The message is set inside the loop, so the text left visible comes from
                        // the last row that wrote one. A reconciled row reports reconciliation
                        // even when it is also issued.
                        if (count == 1)
                        {
                            if (recog_status == "1")

                            {
                                Utilities.SetMessage(lblMessage, "Vouchers Reconciled", MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;
                            }
                            else if (issued_status == "1")
                            {
                                Utilities.SetMessage(lblMessage, "Vouchers Marked as Issued", MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;
                            }
                        }
                        else
                        {
                            // A failing row closes mp1, but the loop goes on with the remaining
                            // rows.
                            Utilities.SetMessage(lblMessage, "Unable To Reconciled Selected Vouchers", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            mp1.Hide();
                        }
                    }

                    else
                    {
                        RadDatePicker dt_recDate = (RadDatePicker)((GridEditableItem)grd_VchrsRecon.Items[Child_department.ItemIndex])["VD_RECON_DT"].FindControl("dt_recDate");
                    }
                }


                // After the loop the popup is closed and the panel refreshed, whatever each row
                // returned.
                mp1.Hide();
                Updt_btns.Update();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        protected void grd_VchrsRecon_ItemCommand(object sender, GridCommandEventArgs e)
        {
            // Only the "checked" command is handled; its argument must be an integer or int.Parse
            // throws.
            if (e.CommandName == "checked")
            {
                int id = int.Parse(e.CommandArgument.ToString());

            }
        }

        /// <summary>
        /// Only clears the status area and opens the date range popup. Loading happens when
        /// btn_dtOk_Click confirms the dates.
        /// </summary>
        protected void btn_reverse_Click(object sender, EventArgs e)
        {
            disbalemsg();
            mp_date.Show();
        }

        /// <summary>
        /// Reverse-side counterpart of btn_proceed_Click: it passes "1" instead of "0" and uses the
        /// popup's date range, and fills grd_rev in mp_reverse. It has no try block, so exceptions
        /// reach the page.
        /// </summary>
        protected void btn_dtOk_Click(object sender, EventArgs e)
        {
            string vchr_year;
            var cc_fromMasked = "***";
            var cc_toMasked = string.Empty;

            bool validated = Validates();
            if (validated == true)
            {

                string L1 = ((Hashtable)Bnk_Accounts.SelectedValues)["BA_GL_BANK_CODE"].ToString(); ;
                // The totals are reset here for the same reason as in btn_proceed_Click, since
                // grd_rev_ItemDataBound adds to them.
                total_recon = 0;
                total_amt = 0;
                curr_amt = 0;
                if (rdoData_All.Checked == true)
                {
                    vchr_year = "***";
                }
                else
                {
                    vchr_year = UXUtilities.Curr_Year.ToString();

                }
                if (rdocstCntr_Range.Checked == true)
                {
                    string txt_fromCstCntr_Desc = txt_fromCstCntr.Text;
                    string txt_tocstCnter_Desc = txt_tocstCnter.Text;

                    cc_fromMasked = txt_fromCstCntr_Desc.Replace("-", "");
                    cc_toMasked = txt_tocstCnter_Desc.Replace("-", "");
                }


                // Period parsing is the same as in btn_proceed_Click: "4.0" becomes 4.
                if (SqlConnStr != null)
                {
                    vchr_per = ddl_period.SelectedValue;
                    //take the integer part
                    list = vchr_per.Split('.');
                    value = (int.Parse(list[0]));
                }
                if (OrclConnStr != null)
                {
                    value = int.Parse(ddl_period.SelectedValue.ToString());
                }
                // Uses the shared Bnk_Rec instance; the other loads create a new
                // BankReconciliation_BL.
                IBLBankReconciliation obj = Bnk_Rec;
                // Both pickers need a date. An empty picker turns into an empty string, and
                // Convert.ToDateTime throws on that text.
                var ds = obj.GetVouchersForReconciliation(L1, UXUtilities.CompanyCode.ToString(), vchr_year, "", "1", UXUtilities.SiteCode.ToString(), UXUtilities.SiteCode.ToString(), cc_fromMasked, cc_toMasked, Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", dt_frm.SelectedDate.ToString())), Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", dt_to.SelectedDate.ToString())), value).GetMaster() as DataSet;
                if (ds.Tables[0].Rows.Count > 0)
                {
                    grd_rev.DataSource = ds;
                    grd_rev.DataBind();

                    // Same post-bind pass as in btn_proceed_Click, reapplying issued and
                    // reconciled state from the data keys on each grd_rev row.
                    foreach (GridDataItem Child1 in grd_rev.MasterTableView.Items)
                    {
                        CheckBox chkissued = (Child1.FindControl("chk_issued") as CheckBox);
                        RadDatePicker dt_IssuedDT = (Child1.FindControl("dt_IssuedDT") as RadDatePicker);
                        CheckBox chk_reconcile = (Child1.FindControl("chk_recon") as CheckBox);
                        RadDatePicker dt_recDate = (Child1.FindControl("dt_recDate") as RadDatePicker);
                        string vd_issued = ((Child1.GetDataKeyValue("VD_ISSUED")).ToString());
                        string vd_issued_by = ((Child1.GetDataKeyValue("VD_ISSUED_BY")).ToString());
                        if (((Child1.GetDataKeyValue("VD_ISSUED")).ToString()) == "1")
                        {
                            chkissued.Checked = true;
                            chkissued.Enabled = true;
                            string vd_issued_date = ((Child1.GetDataKeyValue("VD_ISSUED_DATE")).ToString());
                            if (vd_issued_date != "")
                            {
                                DateTime myDate = Convert.ToDateTime(vd_issued_date);
                                dt_IssuedDT.SelectedDate = myDate;
                            }
                            else
                            {

                                dt_IssuedDT.SelectedDate = null;
                            }
                        }

                        else
                        {
                            chkissued.Checked = false;
                            chkissued.Enabled = true;
                            dt_IssuedDT.DbSelectedDate = "";
                            ((GridEditableItem)Child1)["VD_ISSUED_BY"].Text = string.Empty;
                        }

                        if (((Child1.GetDataKeyValue("VD_RECON_TAG")).ToString()) == "1")
                        {
                            chk_reconcile.Checked = true;
                            chk_reconcile.Enabled = true;
                            string vd_issued_date = ((Child1.GetDataKeyValue("VD_RECON_DT")).ToString());
                            if (vd_issued_date != "")
                            {
                                DateTime myDate = Convert.ToDateTime(vd_issued_date);
                                dt_recDate.DbSelectedDate = (myDate);
                            }
                            else
                            {

                                dt_recDate.SelectedDate = null;
                            }
                        }
                        else
                        {
                            chk_reconcile.Checked = false;
                            chk_reconcile.Enabled = true;
                            dt_recDate.DbSelectedDate = "";
                        }

                    }
                    // Opening mp_reverse and setting the Reverse flag lets grd_rev_NeedDataSource
                    // requery on later grid requests.
                    updt_rev.Update();
                    mp_reverse.Show();
                    ViewState["Reverse"] = true;
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No Record Found", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            else
            {
                Utilities.SetMessage(lblMessage, "Please select Bank account", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds the checkbox and date state from the bound cell text and adds each reconciled
        /// row to the page's totals. The footer is rewritten after every item, so it ends with the
        /// final totals.
        /// </summary>
        protected void grd_rev_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;

                //access column values:
                Label lbl_reconcile = (Label)item.FindControl("lbl_rec");
                string reconcile_date = ((GridEditableItem)item)["VD_RECON_DT"].Text.ToString();
                string chk_issue = ((GridEditableItem)item)["VD_ISSUED"].Text;
                string issued_date = ((GridEditableItem)item)["VD_ISSUED_DATE"].Text;

                CheckBox chk_recon = (CheckBox)item.FindControl("chk_recon");
                CheckBox chk_issued = (CheckBox)item.FindControl("chk_issued");

                RadDatePicker dt_recDate = (RadDatePicker)item.FindControl("dt_recDate");
                RadDatePicker dt_IssuedDT = (RadDatePicker)item.FindControl("dt_IssuedDT");
                // lbl_rec showing "1" marks a reconciled row, whose amount is added to the totals.
                // Example: reconciled rows of 100, 200 and 50 leave total_amt at 350 and
                // total_recon at 3.
                if (lbl_reconcile.Text == "1")
                {
                    chk_recon.Checked = true;
                    Label amt = (Label)item.FindControl("lbl_dr_AMT");
                    curr_amt = Convert.ToDecimal(amt.Text);
                    total_amt = total_amt + curr_amt;
                    total_recon = total_recon + 1;
                }

                // Empty grid cells render as "&nbsp;". The fixed date strings are treated as "no
                // date" along with empty cells.
                if (reconcile_date != null && reconcile_date != "&nbsp;" && reconcile_date != "01/01/1900 12:00:00 AM")
                {
                    dt_recDate.SelectedDate = Convert.ToDateTime(reconcile_date);
                }


                else
                {
                    dt_recDate.SelectedDate = null;
                }



                // The checkbox is only ever ticked here, never cleared; rows not issued keep the
                // unticked state they were created with.
                if (chk_issue == "1")
                {
                    chk_issued.Checked = true;

                }


                // An empty cell, "&nbsp;" or this fixed date text leaves the issued picker empty.
                // Any other text is parsed with the current culture.
                if (issued_date != null && issued_date != "&nbsp;" && issued_date != "01/01/0001 12:00:00 AM")
                {
                    dt_IssuedDT.SelectedDate = Convert.ToDateTime(issued_date);
                }
                else
                {
                    dt_IssuedDT.SelectedDate = null;
                }


            }
            foreach (GridItem foot in grd_rev.MasterTableView.GetItems(GridItemType.Footer))
            {
                GridFooterItem footerItem = (GridFooterItem)foot;
                Label total = (Label)footerItem["Amount"].FindControl("lbl_dr_AMT_tot");
                total.Text = total_amt.ToString();
                Label total_rec = (Label)footerItem["VD_RECON_TAG"].FindControl("lbl_reconciled");
                total_rec.Text = total_recon.ToString();


            }
        }
        /// <summary>
        /// Fills grd_VchrsRecon rows from their bound cells and adds reconciled rows to the same
        /// ViewState totals. Callers reset those totals before binding.
        /// </summary>
        protected void grd_VchrsRecon_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;

                //access column values:
                Label lbl_reconcile = (Label)item.FindControl("lbl_rec");
                string reconcile_date = ((GridEditableItem)item)["VD_RECON_DT"].Text.ToString();
                string chk_issue = ((GridEditableItem)item)["VD_ISSUED"].Text;
                string issued_date = ((GridEditableItem)item)["VD_ISSUED_DATE"].Text;

                CheckBox chk_recon = (CheckBox)item.FindControl("chk_recon");
                CheckBox chk_issued = (CheckBox)item.FindControl("chk_issued");

                RadDatePicker dt_recDate = (RadDatePicker)item.FindControl("dt_recDate");
                RadDatePicker dt_IssuedDT = (RadDatePicker)item.FindControl("dt_IssuedDT");
                // Adds this row to total_amt and total_recon in the same way as
                // grd_rev_ItemDataBound.
                if (lbl_reconcile.Text == "1")
                {
                    chk_recon.Checked = true;
                    Label amt = (Label)item.FindControl("lbl_dr_AMT");
                    curr_amt = Convert.ToDecimal(amt.Text);
                    total_amt = total_amt + curr_amt;
                    total_recon = total_recon + 1;
                }

                DateTime dt;
                if (DateTime.TryParse(reconcile_date, out dt) || reconcile_date == "&nbsp;")
                {
                    dt_recDate.SelectedDate = null;
                }
                else
                {
                    dt_recDate.SelectedDate = Convert.ToDateTime(reconcile_date);
                }



                // As in the reverse grid, the issued checkbox is only ticked here and never
                // cleared.
                if (chk_issue == "1")
                {
                    chk_issued.Checked = true;

                }


                // An empty cell, "&nbsp;" or the fixed date text leaves the issued picker empty.
                if (issued_date != null && issued_date != "&nbsp;" && issued_date != "01/01/0001 12:00:00 AM")
                {
                    dt_IssuedDT.SelectedDate = Convert.ToDateTime(issued_date);
                }
                else
                {
                    dt_IssuedDT.SelectedDate = null;
                }


            }
            // The footer is rewritten after every bound item, so it ends with the full totals.
            foreach (GridItem foot in grd_VchrsRecon.MasterTableView.GetItems(GridItemType.Footer))
            {
                GridFooterItem footerItem = (GridFooterItem)foot;
                Label total = (Label)footerItem["Amount"].FindControl("lbl_dr_AMT_tot");
                total.Text = total_amt.ToString();
                Label total_rec = (Label)footerItem["VD_RECON_TAG"].FindControl("lbl_reconciled");
                total_rec.Text = total_recon.ToString();


            }
        }
        /// <summary>
        /// Hides the error image, the success image and the message before a new action. The label
        /// text is kept.
        /// </summary>
        private void disbalemsg()
        {
            imgerror.Visible = false;
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
        }

        /// <summary>
        /// Requeries only after a reverse load has succeeded in this page's ViewState. Otherwise
        /// the grid keeps no data source. The reconciled dates are taken from dt_frm/dt_to, as in
        /// btn_dtOk_Click.
        /// </summary>
        protected void grd_rev_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (Convert.ToBoolean(ViewState["Reverse"]))
            {
                string vchr_year;
                var cc_fromMasked = "***";
                var cc_toMasked = string.Empty;

                // Still needs a selected bank row, since the key is read from SelectedValues
                // without a check.
                string L1 = ((Hashtable)Bnk_Accounts.SelectedValues)["BA_GL_BANK_CODE"].ToString(); ;
                // The totals are reset because the rebind that follows runs grd_rev_ItemDataBound
                // for every row again.
                total_recon = 0;
                total_amt = 0;
                curr_amt = 0;
                if (rdoData_All.Checked == true)
                {
                    vchr_year = "***";
                }
                else
                {
                    vchr_year = UXUtilities.Curr_Year.ToString();

                }
                if (rdocstCntr_Range.Checked == true)
                {
                    string txt_fromCstCntr_Desc = txt_fromCstCntr.Text;
                    string txt_tocstCnter_Desc = txt_tocstCnter.Text;

                    cc_fromMasked = txt_fromCstCntr_Desc.Replace("-", "");
                    cc_toMasked = txt_tocstCnter_Desc.Replace("-", "");
                }


                if (SqlConnStr != null)
                {
                    vchr_per = ddl_period.SelectedValue;
                    //take the integer part
                    list = vchr_per.Split('.');
                    value = (int.Parse(list[0]));
                }
                if (OrclConnStr != null)
                {
                    value = int.Parse(ddl_period.SelectedValue.ToString());
                }

                IBLBankReconciliation obj = new BankReconciliation_BL();
                // Here Convert.ToDateTime receives the nullable dates boxed as objects, so an
                // empty picker becomes DateTime.MinValue rather than throwing.
                var ds = obj.GetVouchersForReconciliation(L1, UXUtilities.CompanyCode.ToString(), vchr_year, "", "1", UXUtilities.SiteCode.ToString(), UXUtilities.SiteCode.ToString(), cc_fromMasked, cc_toMasked, Convert.ToDateTime(dt_frm.SelectedDate), Convert.ToDateTime(dt_to.SelectedDate), value).GetMaster() as DataSet;
                // An empty result leaves the grid with no new data source and mp_reverse not
                // reopened.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    grd_rev.DataSource = ds;
                    updt_rev.Update();
                    mp_reverse.Show();
                }

            }
        }
        /// <summary>
        /// Sends rows of grd_rev to BankRecociliationReverse with the same arguments as
        /// btnOkay_Click, but issued_by always comes from UXUtilities.User_ID. Exceptions are
        /// rethrown to the page.
        /// </summary>
        protected void btn_RevOK_Click(object sender, EventArgs e)
        {
            try
            {
                string connectionStringname = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                foreach (GridDataItem Child_department in grd_rev.MasterTableView.Items)
                {
                    CheckBox chk_recon = Child_department.FindControl("chk_recon") as CheckBox;
                    CheckBox chk_issued = Child_department.FindControl("chk_issued") as CheckBox;
                    if (!(chk_recon.Checked && !chk_issued.Checked) || !chk_issued.Checked)
                    {
                        string recog_status = (chk_recon.Checked) ? "1" : "0";
                        RadDatePicker dt_recDate = (RadDatePicker)((GridEditableItem)grd_rev.Items[Child_department.ItemIndex])["VD_RECON_DT"].FindControl("dt_recDate");
                        string issued_status = (((CheckBox)Child_department.FindControl("chk_issued")).Checked) ? "1" : "0";
                        RadDatePicker dt_issueDt = (RadDatePicker)((GridEditableItem)grd_rev.Items[Child_department.ItemIndex])["VD_ISSUED_DATE"].FindControl("dt_IssuedDT");
                        string issued_by = (UXUtilities.User_ID);
                        string vch_no = (((Child_department).GetDataKeyValue("VD_VCHR_NO")).ToString());
                        string vch_type = (((Child_department).GetDataKeyValue("VD_VCHR_TYPE")).ToString());
                        string ac_code = (((Child_department).GetDataKeyValue("VD_ACC_CODE")).ToString());
                        string vch_per;
                        if (connectionStringname != null)
                        {
                            // The period is rounded under the first connection string, exactly as
                            // in btnOkay_Click.
                            vch_per = Math.Round(Convert.ToDecimal(((Child_department).GetDataKeyValue("VD_VCHR_PER")).ToString())).ToString();
                        }
                        else
                        {
                            vch_per = (((Child_department).GetDataKeyValue("VD_VCHR_PER")).ToString());
                        }
                        string vch_year = (((Child_department).GetDataKeyValue("VD_YEAR")).ToString());
                        string co_code = (((Child_department).GetDataKeyValue("VD_CO_CODE")).ToString());







                        int count;

                        // issu and recog are derived from the date pickers as in btnOkay_Click,
                        // and empty pickers are sent as DateTime.MinValue.
                        if (dt_issueDt.SelectedDate != null)
                        {

                            issu = "i";
                        }
                        else
                        {

                            dt_issueDt.SelectedDate = null;
                            issu = null;

                        }
                        if (dt_recDate.SelectedDate != null)
                        {
                            recog = "r";
                        }
                        else
                        {

                            dt_recDate.SelectedDate = null;
                            recog = null;




                        }
                        // Uses the Bnk_BL field; this method declares no local instance.
                        count = Bnk_BL.BankRecociliationReverse(issu, recog, co_code, vch_year, Int32.Parse(vch_per), ac_code, vch_type, vch_no, recog_status, Convert.ToDateTime(dt_recDate.SelectedDate), issued_status, Convert.ToDateTime(dt_issueDt.SelectedDate), issued_by);

                        // A result of 1 on a row left unreconciled reports "Vouchers Reversed". A
                        // result of 1 on a row still reconciled only closes the popup. Any other
                        // result writes the failure text.
                        if (count == 1 && recog_status == "0")
                        {
                            imgerror.Visible = false;
                            Utilities.SetMessage(lblMessage, "Vouchers Reversed", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            mp_reverse.Hide();
                        }
                        else if (count == 1 && recog_status == "1")
                        {

                            mp_reverse.Hide();
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Unable To Reversed Selected Vouchers", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            mp_reverse.Hide();

                        }
                    }
                    else
                    {
                        RadDatePicker dt_recDate = (RadDatePicker)((GridEditableItem)grd_rev.Items[Child_department.ItemIndex])["VD_RECON_DT"].FindControl("dt_recDate");
                    }
                }

            }
            catch (Exception)
            {

                // Rethrowing passes the error to ASP.NET's page error handling instead of the
                // status area.
                throw;
            }

        }



        /// <summary>
        /// Requeries the reconciliation vouchers only after btn_proceed_Click has set the Recon
        /// flag. It uses the same filters and fifth argument "0" as that button, and reopens mp1.
        /// </summary>
        protected void grd_VchrsRecon_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            if (Convert.ToBoolean(ViewState["Recon"]))
            {
                string vchr_year;
                var cc_fromMasked = "***";
                var cc_toMasked = string.Empty;

                string L1 = ((Hashtable)Bnk_Accounts.SelectedValues)["BA_GL_BANK_CODE"].ToString(); ;
                // The totals go to zero because the grid's rebind will sum them again in
                // grd_VchrsRecon_ItemDataBound.
                total_recon = 0;
                total_amt = 0;
                curr_amt = 0;
                if (rdoData_All.Checked == true)
                {
                    vchr_year = "***";
                }
                else
                {
                    vchr_year = UXUtilities.Curr_Year.ToString();

                }
                if (rdocstCntr_Range.Checked == true)
                {
                    string txt_fromCstCntr_Desc = txt_fromCstCntr.Text;
                    string txt_tocstCnter_Desc = txt_tocstCnter.Text;

                    cc_fromMasked = txt_fromCstCntr_Desc.Replace("-", "");
                    cc_toMasked = txt_tocstCnter_Desc.Replace("-", "");
                }


                if (SqlConnStr != null)
                {
                    vchr_per = ddl_period.SelectedValue;
                    //take the integer part
                    list = vchr_per.Split('.');
                    value = (int.Parse(list[0]));
                }

                if (OrclConnStr != null)
                {
                    value = int.Parse(ddl_period.SelectedValue.ToString());
                }
                disbalemsg();
                IBLBankReconciliation obj = new BankReconciliation_BL();
                var ds = obj.GetVouchersForReconciliation(L1, UXUtilities.CompanyCode.ToString(), vchr_year, "", "0", UXUtilities.SiteCode.ToString(), UXUtilities.SiteCode.ToString(), cc_fromMasked, cc_toMasked, Convert.ToDateTime("09-JAN-14"), Convert.ToDateTime("30-JAN-16"), value).GetMaster() as DataSet;
                // Only DataSource is set; the grid binds by itself after this event, and an empty
                // result binds an empty grid.
                grd_VchrsRecon.DataSource = ds;
                Updt_btns.Update();
                mp1.Show();
            }
            // These two lines run even when the flag is false, so any grid data request hides the
            // error image and empties the message text.
            imgerror.Visible = false;
            lblMessage.Text = "";
        }
        /// <summary>
        /// The period number sent as the last query argument. If neither connection string is
        /// configured it stays 0, the same value as "All Period".
        /// </summary>
        int value;
        /// <summary>
        /// Parts of vchr_per split at ".", of which only the first is parsed.
        /// </summary>
        string[] list = null;
        /// <summary>
        /// Ticks the reconcile checkbox on every row of the current page. Setting Checked in code
        /// raises no CheckedChanged event, so dates and totals do not change. btnOkay_Click then
        /// sends recog_status "1" with whatever date each picker holds.
        /// </summary>
        protected void btn_sellectall_Click(object sender, EventArgs e)
        {
            foreach (GridDataItem Child_department in grd_VchrsRecon.MasterTableView.Items)
            {
                CheckBox chk = Child_department.FindControl("chk_recon") as CheckBox;
                chk.Checked = true;
                mp1.Show();
            }
        }
    }
}
