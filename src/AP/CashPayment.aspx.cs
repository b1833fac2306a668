/*
 * Code-behind for a payment voucher page. OnInit wires toolbar and picklist events on every
 * request. The first load sets toolbar button states, caches cheque preferences in ViewState,
 * binds the level list and shows bank or cash controls according to the "case" query string. Each
 * postback records the selected tab and copies the cash grid's edited cells back into the
 * DataTable kept in ViewState["Cash"]. LoadControls binds empty grids and party labels, then
 * HideShowEnableDisableOnPreference uses the cached preferences and cost-centre parameters to show
 * or hide tabs, labels, picklists and grid columns.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Drawing;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.NE;
using iSherp_Core.GL;
using alroRex.UserControls.CustomDrivedControls;
using System.Linq;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Index of the tab selected in rdStrip, read on each postback; like the other plain fields
        /// it starts fresh on every request.
        /// </summary>
        int index;
        /// <summary>
        /// Value of the "case" query string, or "0" when it is absent; "1" gives the cash layout,
        /// any other value the bank layout.
        /// </summary>
        string screenparameter;
        /// <summary>
        /// Exchange-rate type from vchr, set in LoadControls and passed on to BindExchangeRateTab.
        /// </summary>
        string type;
        DataSet _dsData;
        #region "Events"
        /// <summary>
        /// ASP.NET does not keep event subscriptions between requests, so the toolbar and picklist
        /// handlers are attached here on every request; without this a postback click would raise
        /// no handler.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
            addEventHandlersPicklist();
        }
        /// <summary>
        /// Connects each toolbar button event to its click handler on this page.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopClearClicked += new EventHandler(TopClear_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopCancelClicked += new EventHandler(TopCancel_Click);
            TopControl.TopCloseClicked += new EventHandler(TopClose_Click);
        }
        private void addEventHandlersPicklist() //* Adding the event handlers for the setvalue event of the pickListControls
        {

            CCB_Code.setvalue += new EventHandler(CCB_Code_TextChanged);
            COAB_CODEBANK.setvalue += new EventHandler(COAB_TexChangedBank);
            COAB_CODECASH.setvalue += new EventHandler(COAB_TexChangedCash);
            CCP_CODE.setvalue += new EventHandler(CCP_Code_TextChanged);
            SLB_CODE.setvalue += new EventHandler(SLB_CODE_TextChanged);
            SLP_CODE.setvalue += new EventHandler(SLP_CODE_TextChanged);
            COA_AccCheckList1.setvalue += new EventHandler(COA_AccCheckList1_TextChanged);
            ANAB_CODE.setvalue += new EventHandler(ANAB_CODE_TextChanged);
            ANAB2_CODE.setvalue += new EventHandler(ANAB2_CODE_TextChanged);
            ANAB3_CODE.setvalue += new EventHandler(ANAB3_CODE_TextChanged);
            ANAB4_CODE.setvalue += new EventHandler(ANAB4_CODE_TextChanged);
            ANAB5_CODE.setvalue += new EventHandler(ANAB5_CODE_TextChanged);
            ANAP_CODE.setvalue += new EventHandler(ANAP_CODE_TextChanged);
            ANAP2_CODE.setvalue += new EventHandler(ANAP2_CODE_TextChanged);
            ANAP3_CODE.setvalue += new EventHandler(ANAP3_CODE_TextChanged);
            ANAP4_CODE.setvalue += new EventHandler(ANAP4_CODE_TextChanged);
            ANAP5_CODE.setvalue += new EventHandler(ANAP5_CODE_TextChanged);

        }
        /// <summary>
        /// Sets the master page title and menus on every request, runs one-time setup on the first
        /// load, and otherwise syncs grid input before postback event handlers run.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The cast assumes the master page holds an element with this id; if FindControl finds
            // none, title is null and the next line throws.
            System.Web.UI.HtmlControls.HtmlGenericControl title = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Cheque Payment Others";
            System.Web.UI.HtmlControls.HtmlGenericControl divcontentcolumn = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            divcontentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 2, 3);
            UXUtilities.ShowGroups(Master, 0);

            // A missing "case" parameter is treated as "0", the bank layout.
            screenparameter = Request.QueryString["case"] ?? "0";

            // Toolbar states, preferences and layout are set only on the first request; on
            // postbacks the else branch runs instead.
            if (!IsPostBack)
            {
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopUndoVisible = false;
                TopControl.TopSaveVisible = true;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopDeleteVisible = true;
                TopControl.TopEditVisible = true;
                TopControl.TopNewVisible = true;
                TopControl.TopCancelVisible = false;
                TopControl.TopCloseVisible = true;

                TopControl.TopNewEnabled = true;
                TopControl.TopEditEnabled = true;
                TopControl.TopDeleteEnabled = true;
                // Save starts disabled, while New, Edit and Delete start enabled.
                TopControl.TopSaveEnabled = false;
                TopControl.TopCloseEnabled = false;

                BankCheckList.BankCashType = "1";
                // Only "1" hides the transfer details page view; every other value shows it.
                if (screenparameter == "1")
                    RadPageViewTransferDtls.Visible = false;
                else
                {
                    RadPageViewTransferDtls.Visible = true;
                }
                RadPageViewVoucher.Visible = false;
                // The preferences are stored in ViewState so that
                // HideShowEnableDisableOnPreference can read them on later requests without
                // another call.
                _dsPreference = vchr.GetChequePreferences().GetMaster();
                BindLevel();
                VchrDate.SelectedDate = UXUtilities.ActiveMonthStartDate;
                // "1" hides the bank account picklist and the posted and cancelled cheque
                // controls. "0" and any other value take identical branches: bank controls shown,
                // cash account picklist and its labels hidden.
                if (screenparameter == "1")
                {

                    PstdChq.Visible = false;
                    CnclChq.Visible = false;
                    COAB_CODEBANK.modalVisible(false);
                    lblBnkAcc.Visible = false;
                    _txtBnk_title.Visible = false;
                }
                else if (screenparameter == "0")
                {
                    PstdChq.Visible = true;
                    CnclChq.Visible = true;
                    COAB_CODEBANK.modalVisible(true);
                    lblBnkAcc.Visible = true;
                    _txtBnk_title.Visible = true;
                    COAB_CODECASH.modalVisible(false);
                    Label3.Visible = false;
                    _txtCash_title.Visible = false;
                }
                else
                {
                    PstdChq.Visible = true;
                    CnclChq.Visible = true;
                    COAB_CODEBANK.modalVisible(true);
                    lblBnkAcc.Visible = true;
                    _txtBnk_title.Visible = true;
                    COAB_CODECASH.modalVisible(false);
                    Label3.Visible = false;
                    _txtCash_title.Visible = false;
                }
            }
            else
            {
                // Page_Load runs before postback event handlers, so the tab index and the grid
                // edits are captured here before any handler reads them.
                index = rdStrip.SelectedIndex;
                gridtexboxbinding();
            }
        }
        #endregion
        #region"EVENT HANDLERS"

        /// <summary>
        /// ViewState-backed property; returns null until something assigns it.
        /// </summary>
        public DataSet _dtPaidTo
        {
            get { if (this.ViewState["_dtPaidTo"] != null) return (DataSet)this.ViewState["_dtPaidTo"]; else return null; }
            set { this.ViewState["_dtPaidTo"] = value; }
        }//end set
        /// <summary>
        /// Cheque preference DataSet, filled on the first load and kept in ViewState across
        /// postbacks.
        /// </summary>
        public DataSet _dsPreference
        {
            get { if (this.ViewState["_dsPreference"] != null) return (DataSet)this.ViewState["_dsPreference"]; else return null; }
            set { this.ViewState["_dsPreference"] = value; }
        }


        /// <summary>
        /// To keep local copy of Selected Cheque Details
        /// </summary>
        public DataSet _dsSelectedCdt
        {
            get { if (this.ViewState["_dsSelectedCdt"] != null) return (DataSet)this.ViewState["_dsSelectedCdt"]; else return null; }
            set { this.ViewState["_dsSelectedCdt"] = value; }
        }//end set

        #region Private Methods
        /// <summary>
        /// Copies each visible row of gv_Cash back into the DataTable in ViewState["Cash"] so that
        /// typed values survive the postback. It expects that table to be present, since dt.Rows is
        /// read without a null check.
        /// </summary>
        private void gridtexboxbinding()
        {
            DataSet ds = new DataSet();
            DataTable dt = (DataTable)this.ViewState["Cash"];

            foreach (GridDataItem item in gv_Cash.Items)  // Loops through gridview
            {

                // DataSetIndex ties a grid item to its table row. Items with no matching row are
                // skipped: with 3 grid items and 2 table rows, the item at index 2 is ignored.
                if (dt.Rows.Count > item.DataSetIndex)
                {
                    // The one-element array only gives the loop a name, dr, for the matching row;
                    // the body runs exactly once.
                    foreach (DataRow dr in new DataRow[] { dt.Rows[item.DataSetIndex] })
                    {


                        CustomNumericTxtBox _txtchqamt = (CustomNumericTxtBox)item.FindControl("txtchqamt");
                        // An empty amount box is stored as "0" rather than an empty string. The
                        // numeric, rate and gain/loss fields below follow the same rule.
                        string Amt = !string.IsNullOrEmpty(_txtchqamt.Text) ? _txtchqamt.Text : "0";
                        dr["PAYDTL_CHQAMT"] = Amt;


                        CustomNumericTxtBox txttxamt = (CustomNumericTxtBox)item.FindControl("txttxamt");
                        string _txttxamt = !string.IsNullOrEmpty(txttxamt.Text) ? txttxamt.Text : "0";
                        dr["PAYDTL_TXABLEAMT"] = _txttxamt;

                        #region :: WHT
                        CustomNumericRateTxtBox txtWhtRate = (CustomNumericRateTxtBox)item.FindControl("txtWhtRate");
                        string _txtWhtRate = !string.IsNullOrEmpty(txtWhtRate.Text) ? txtWhtRate.Text : "0";
                        dr["PAYDTL_WHTRATE"] = _txtWhtRate;
                        #endregion

                        #region :: WHT EXEMPTION

                        TextBox txtExempReason = (TextBox)item.FindControl("txtExempReason");
                        // Empty text fields such as exemption reason, number, authority and
                        // contract number are stored as "", not "0".
                        string _txtExempReason = !(string.IsNullOrEmpty(txtExempReason.Text)) ? txtExempReason.Text : "";
                        dr["PAYDTL_EXEMPREASON"] = _txtExempReason;

                        #endregion

                        #region :: STSP TYPE

                        RadComboBox ddl_StspType = (RadComboBox)item.FindControl("ddl_StspType");
                        // With no item selected in the type combo, "0" is stored.
                        string _txtStspType = !string.IsNullOrEmpty(ddl_StspType.SelectedValue) ? ddl_StspType.SelectedValue : "0";
                        dr["PAYDTL_STSP_TYPE"] = _txtStspType;

                        #endregion

                        #region :: WHT EXEMPTION NO

                        TextBox txtExempNo = (TextBox)item.FindControl("txtExempNo");
                        string _txtExempNo = !(string.IsNullOrEmpty(txtExempNo.Text)) ? txtExempNo.Text : "";
                        dr["PAYDTL_EXEMPNO"] = _txtExempNo;

                        #endregion

                        #region :: WHT EXEMPTION DATE

                        RadDatePicker rdExempDt = (RadDatePicker)item.FindControl("rdExempDt");
                        // An unselected date reaches Convert.ToDateTime as null, so the row
                        // receives DateTime.MinValue.
                        DateTime _rdExempDt = Convert.ToDateTime(rdExempDt.SelectedDate);
                        dr["PAYDTL_EXEMPDATE"] = _rdExempDt;

                        #endregion

                        #region :: WHT EXEMPTION AUTH

                        TextBox txtExempAuth = (TextBox)item.FindControl("txtExempAuth");
                        string _txtExempAuth = !(string.IsNullOrEmpty(txtExempAuth.Text)) ? txtExempAuth.Text : "";
                        dr["PAYDTL_EXEMPISSUEAUTH"] = _txtExempAuth;

                        #endregion

                        #region :: STSP

                        CustomNumericRateTxtBox txtStspRate = (CustomNumericRateTxtBox)item.FindControl("txtStspRate");
                        string _txtStspRate = !string.IsNullOrEmpty(txtStspRate.Text) ? txtStspRate.Text : "0";
                        dr["PAYDTL_STSP_RATE"] = _txtStspRate;

                        CustomNumericAmountTxtBox txtStspAmt = (CustomNumericAmountTxtBox)item.FindControl("txtStspAmt");
                        string _txtStspAmt = !string.IsNullOrEmpty(txtStspAmt.Text) ? txtStspAmt.Text : "0";
                        dr["PAYDTL_STSP_AMT"] = _txtStspAmt;

                        #endregion

                        #region :: CONT PARTY INFO

                        TextBox txtContNo = (TextBox)item.FindControl("txtContNo");
                        string _txtContNo = !(string.IsNullOrEmpty(txtContNo.Text)) ? txtContNo.Text : "";
                        dr["PAYDTL_CONTNO"] = _txtContNo;

                        TextBox txtGainLoss = (TextBox)item.FindControl("txtGainLoss");
                        string _txtGainLoss = !(string.IsNullOrEmpty(txtGainLoss.Text)) ? txtGainLoss.Text : "0";
                        dr["PAYDTL_GAINLOSS"] = _txtGainLoss;

                        #endregion

                        // AcceptChanges marks the row Unchanged, so RowState no longer shows these
                        // edits as modifications. The table is then written back to ViewState
                        // after each row.
                        dt.AcceptChanges();
                        this.ViewState["Cash"] = dt;
                    }
                }
            }

        }
        /// <summary>
        /// To bind Level
        /// </summary>
        private void BindLevel()
        {
            // Passes 195 to GetBillLvl and binds each DSV_VERLVL value as both the text and the
            // value of ddlLevel.
            DataSet dsLevel = (DataSet)bil.GetBillLvl(195).GetMaster();
            ddlLevel.DataSource = dsLevel;
            ddlLevel.DataTextField = "DSV_VERLVL";
            ddlLevel.DataValueField = "DSV_VERLVL";
            ddlLevel.DataBind();
            // "All" is inserted after DataBind, which would otherwise clear it, so it becomes the
            // first entry with both text and value "All".
            ddlLevel.Items.Insert(0, new System.Web.UI.WebControls.ListItem("All"));
        }
        /// <summary>
        /// To load all controls
        /// </summary>
        private void LoadControls()
        {
            try
            {
                BindVoucher();
                BindCurrency();
                // The rate type must be fetched before BindExchangeRateTab, which takes it as its
                // argument.
                type = vchr.GetExchangeRateType();
                GetCurrencyDateOnLoad();
                BindExchangeRateTab(type);
                SetDefaultValuesInNumericTextBox();
                gv_Cash.DataSource = new string[] { };
                gv_Cash.DataBind();
                gv_Vch.DataSource = new string[] { };
                gv_Vch.DataBind();
                GrdVchrDtl.DataSource = new string[] { };
                GrdVchrDtl.DataBind();
                gv_AP1.DataSource = new string[] { };
                gv_AP1.DataBind();
                gv_AP2.DataSource = new string[] { };
                gv_AP2.DataBind();
                gv_SCM.DataSource = new string[] { };
                gv_SCM.DataBind();
                gv_Ref.DataSource = new string[] { };
                gv_Ref.DataBind();
                // bind Lbl and grid Header as per the Preferences
                string empHeading = vchr.GetPartyHeading();

                lblSubLedg.Text = empHeading;
                lblSubP.Text = empHeading;
                // Visibility is applied last, after the empty gv_Cash binding, because it may
                // rebind that grid with columns hidden.
                HideShowEnableDisableOnPreference(_dsPreference);
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining steps; it is logged and its message is shown
                // in red in lblError.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message.ToString();
            }
        }
        /// <summary>
        /// To set the default values in the NumericTextbox Control
        /// </summary>
        private void SetDefaultValuesInNumericTextBox()
        {
        }

        /// <summary>
        /// To hide/show/enable/disable the controls depending upon preference master
        /// </summary>
        /// <param name="_dsPreference"></param>
        private void HideShowEnableDisableOnPreference(DataSet _dsPreference)
        {
            try
            {
                DataRow[] drsobj = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000900'");

                RadTab tabKnock = rdStrip.FindTabByText("Knockoff");

                // With a matching preference, "0" hides the Knockoff tab and "1" shows it; any
                // other value leaves the tab as it was. With no matching row the tab is hidden.
                if (drsobj.Count() > 0)
                {
                    string _ctrl = drsobj[0]["PD_USERVALUE"].ToString();
                    if (_ctrl == "0")
                    {
                        tabKnock.Visible = false;
                        tabKnock.Visible = false;
                    }
                    if (_ctrl == "1")
                    {
                        tabKnock.Visible = true;
                        tabKnock.Visible = true;
                    }
                }
                else
                {
                    tabKnock.Visible = false;
                    tabKnock.Visible = false;
                }

                DataRow[] drsobjCredit = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002900'");
                // A missing preference row yields an empty string instead of an exception.
                string _ctrlCredit = drsobjCredit.Length > 0 ? drsobjCredit[0]["PD_USERVALUE"].ToString() : "";
                DataRow[] drsobjPayee = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000003600'");
                string _ctrlPayee = drsobjPayee.Length > 0 ? drsobjPayee[0]["PD_USERVALUE"].ToString() : "";
                DataSet dsCCVis = (DataSet)vchr.GetCCVisParam().GetMaster();
                // Only the first parameter row is read; if the table has no rows, this throws and
                // is handled by the catch below.
                string CChasValue = dsCCVis.Tables[0].Rows[0]["PAR_COSTCNTR"].ToString();
                string clmnvis = dsCCVis.Tables[0].Rows[0]["PAR_GENCCTRANS"].ToString();
                string costcentertitle = dsCCVis.Tables[0].Rows[0]["PAR_COSTCNTNAME"].ToString();
                // "0" hides every cost-centre control on both the bank and payee sides, along with
                // the two cost-centre grid columns.
                if (CChasValue == "0")
                {
                    lblCCPayee.Visible = false;
                    CCP_CODE.Visible = false;
                    txtDesCCPayee.Visible = false;
                    lblCC.Visible = false;
                    CCB_Code.Visible = false;
                    txtDesCC.Visible = false;
                    // An empty data source is set before DataBind so the grid renders again,
                    // empty, with the changed column visibility.
                    gv_Cash.DataSource = new string[] { };
                    gv_Cash.MasterTableView.GetColumn("CC_COSTCNTR_CODE").Visible = false;
                    gv_Cash.MasterTableView.GetColumn("CC_DESC").Visible = false;
                    gv_Cash.DataBind();
                }
                else
                {
                    bool _ctrlCredit1;
                    // True whenever a preference row with code 0000002900 exists, whatever its
                    // user value.
                    _ctrlCredit1 = drsobjCredit.Count() > 0 ? true : false;
                    lblCC.Text = costcentertitle;
                    lblCCPayee.Text = costcentertitle;
                    gv_Cash.DataSource = new string[] { };
                    // The cost-centre title from the parameters replaces the grid column header
                    // and both labels.
                    gv_Cash.MasterTableView.GetColumn("CC_COSTCNTR_CODE").HeaderText = costcentertitle;
                    gv_Cash.DataBind();
                    // Only "1" enables the cost-centre picklist. The grid's cost-centre columns
                    // are then hidden when that preference row is missing; for any other value
                    // nothing further changes.
                    if (clmnvis == "1")
                    {
                        CCB_Code.modalEnabled(true);

                        if (!(_ctrlCredit1))
                        {
                            gv_Cash.DataSource = new string[] { };
                            gv_Cash.MasterTableView.GetColumn("CC_COSTCNTR_CODE").Visible = false;
                            gv_Cash.MasterTableView.GetColumn("CC_DESC").Visible = false;
                            gv_Cash.DataBind();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message.ToString();
            }
        }
        #endregion
        #endregion
    }
}
