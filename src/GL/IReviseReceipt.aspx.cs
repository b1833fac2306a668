/*
 * Code-behind for the Receipt entry page, a tabbed form whose sections have their own account,
 * sub-ledger, cost-centre and analysis pickers. Page_Load sets the master page's title and menus
 * on every request. On the first request it also sets toolbar visibility and loads the receipt
 * preference DataSet into ViewState. LoadControls fills the dropdowns, exchange-rate tab, cheque
 * grid and default amounts. addEventHandlers hooks the toolbar buttons and each picker's setvalue
 * event to handlers. Those handlers copy the chosen title into a description box and, according to
 * rows in _dsPreference, fill or clear related fields, so _dsPreference must be loaded before any
 * handler fires.
 */
using iSherp_Core;

using Microsoft.Practices.EnterpriseLibrary.Data;

using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        #region Controls

        /// <summary>
        /// The page framework binds each of these fields to the markup control with the same ID;
        /// several picker groups repeat one layout, whose members end in B, P or CR, each with its
        /// own description box.
        /// </summary>
        protected global::System.Web.UI.WebControls.HiddenField confirmid;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Label lblGenVouchno;
        protected global::System.Web.UI.WebControls.Label lblGenChequeno;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Panel pnlList;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::Telerik.Web.UI.RadGrid gv_lstReceipt;
        protected global::System.Web.UI.WebControls.Panel pnlNew;
        protected global::Telerik.Web.UI.RadTabStrip rdStrip;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView RadPageViewCheque;
        protected global::System.Web.UI.WebControls.Label lblVchrType;
        protected global::System.Web.UI.WebControls.DropDownList ddlVchType;
        protected global::System.Web.UI.WebControls.Label lblVchrno;
        protected global::System.Web.UI.WebControls.TextBox txtVchrno;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::Telerik.Web.UI.RadDatePicker dtDate;
        protected global::System.Web.UI.WebControls.Label lblCurrency;
        protected global::System.Web.UI.WebControls.DropDownList ddlCurrency;
        protected global::System.Web.UI.WebControls.Label lblVchrNarr;
        protected global::System.Web.UI.WebControls.TextBox txtVchrNarr;
        protected global::System.Web.UI.WebControls.Label lblBnkAcc;
        /// <summary>
        /// Page_Load sets this picker's BankFilter on every request, and COAB_TexChanged reacts
        /// when it is set.
        /// </summary>
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList COAB_CODE;
        protected global::System.Web.UI.WebControls.TextBox _txtBnk_title;
        protected global::System.Web.UI.WebControls.Label lblCheque;
        protected global::System.Web.UI.WebControls.TextBox _txt_Cheque;
        protected global::System.Web.UI.WebControls.Label lblNetAmt;
        /// <summary>
        /// The numeric amount boxes in this region start at "0" because
        /// SetDefaultValuesInNumericTextBox assigns them that text.
        /// </summary>
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtNetAmt;
        protected global::System.Web.UI.WebControls.Label lblSubLedg;
        protected global::alroRex.UserControls.CheckLists.SubLedgerCheckList SLB_CODE;
        protected global::System.Web.UI.WebControls.TextBox txtSubDesc;
        protected global::System.Web.UI.WebControls.Label lblCC;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CCB_Code;
        protected global::System.Web.UI.WebControls.TextBox txtDesCC;
        protected global::System.Web.UI.WebControls.Label lblBnkNarr;
        protected global::System.Web.UI.WebControls.TextBox txtBnkNarr;
        protected global::System.Web.UI.WebControls.Label lblref;
        protected global::System.Web.UI.WebControls.TextBox txtReference;
        protected global::System.Web.UI.WebControls.Label lblCredit;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList COAP_CODE;
        protected global::System.Web.UI.WebControls.TextBox txtcredDesc;
        protected global::System.Web.UI.WebControls.Label lblPayeeBalance;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtPB;
        protected global::System.Web.UI.WebControls.Label lblPayee;
        protected global::System.Web.UI.WebControls.TextBox txtPayee;
        protected global::System.Web.UI.WebControls.Label lblDbtAmt;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtcdtAmt;
        protected global::System.Web.UI.WebControls.Label lblSubP;
        protected global::alroRex.UserControls.CheckLists.SubLedgerCheckList SLP_CODE;
        protected global::System.Web.UI.WebControls.TextBox txtSubPDesc;
        protected global::System.Web.UI.WebControls.Label lblCCPayee;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CCP_CODE;
        protected global::System.Web.UI.WebControls.TextBox txtDesCCPayee;
        protected global::System.Web.UI.WebControls.Label lblPayeeNarr;
        protected global::System.Web.UI.WebControls.TextBox txtPayeeNarr;
        protected global::System.Web.UI.WebControls.Label lblNtn;
        protected global::System.Web.UI.WebControls.TextBox txtNTN;
        protected global::System.Web.UI.WebControls.Label lblGenerateWHT;
        protected global::System.Web.UI.WebControls.CheckBox chkIswHT;
        /// <summary>
        /// SetInitalRowToGridCheque, called from LoadControls, prepares this grid.
        /// </summary>
        protected global::Telerik.Web.UI.RadGrid gv_Cheque;
        protected global::System.Web.UI.WebControls.Label lblNarr;
        protected global::System.Web.UI.WebControls.CheckBox chkDef;
        protected global::System.Web.UI.WebControls.Label lblpostdt;
        protected global::System.Web.UI.WebControls.CheckBox chkpostdt;
        protected global::System.Web.UI.WebControls.Label lblWhtTax;
        protected global::System.Web.UI.WebControls.CheckBox chkTax;
        protected global::Telerik.Web.UI.RadDatePicker rdposted;
        protected global::System.Web.UI.WebControls.Button TopAddNewCheque;
        protected global::System.Web.UI.WebControls.Button TopDeleteCheque;
        protected global::System.Web.UI.WebControls.Button TopCopyCheque;
        protected global::Telerik.Web.UI.RadPageView RadPageViewWHT;
        protected global::System.Web.UI.WebControls.Panel pnlWht1;
        protected global::System.Web.UI.WebControls.Label lblwhttype;
        protected global::System.Web.UI.WebControls.DropDownList ddl_WHTType;
        protected global::System.Web.UI.WebControls.Label lbltaxamt;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtTaxAmt;
        protected global::System.Web.UI.WebControls.Label lblContract;
        protected global::System.Web.UI.WebControls.TextBox txtContract;
        protected global::System.Web.UI.WebControls.Label lblTax;
        protected global::alroRex.UserControls.CheckLists.ChartOfAccountCheckList COACR_CODE;
        protected global::Telerik.Web.UI.RadTextBox txtcrDesc;
        protected global::System.Web.UI.WebControls.Label lblCrNarr;
        protected global::System.Web.UI.WebControls.TextBox txtcrNarr;
        protected global::System.Web.UI.WebControls.Label lblcrSub;
        protected global::alroRex.UserControls.CheckLists.SubLedgerCheckList SLCR_CODE;
        protected global::System.Web.UI.WebControls.TextBox txtcrSubDesc;
        protected global::System.Web.UI.WebControls.Label lblcrCC;
        protected global::alroRex.UserControls.CheckLists.CostOfCenterCheckList CCCR_CODE;
        protected global::Telerik.Web.UI.RadTextBox txtcrCCDesc;
        protected global::System.Web.UI.WebControls.Label lblRoundWht;
        protected global::System.Web.UI.WebControls.CheckBox chkRoundWht;
        protected global::System.Web.UI.WebControls.Panel pnlWht2;
        protected global::System.Web.UI.WebControls.Label lblcrAna1;
        protected global::alroRex.UserControls.CheckLists.AnayalistCheckList ANACR_CODE;
        protected global::Telerik.Web.UI.RadTextBox txtcrAnaDesc1;
        protected global::System.Web.UI.WebControls.Label lblAna2;
        protected global::alroRex.UserControls.CheckLists.Anayalist2CheckList ANACR2_CODE;
        protected global::Telerik.Web.UI.RadTextBox txtcrAnaDesc2;
        protected global::System.Web.UI.WebControls.Label lblAna3;
        protected global::alroRex.UserControls.CheckLists.Anayalist3CheckList ANACR3_CODE;
        protected global::Telerik.Web.UI.RadTextBox txtcrAnaDesc3;
        protected global::System.Web.UI.WebControls.Label lblAna4;
        protected global::alroRex.UserControls.CheckLists.Anayalist4CheckList ANACR4_CODE;
        protected global::Telerik.Web.UI.RadTextBox txtcrAnaDesc4;
        protected global::System.Web.UI.WebControls.Label lblAna5;
        protected global::alroRex.UserControls.CheckLists.Anayalist5CheckList ANACR5_CODE;
        protected global::Telerik.Web.UI.RadTextBox txtcrAnaDesc5;
        protected global::Telerik.Web.UI.RadPageView RadPageViewAnalysis;
        protected global::System.Web.UI.WebControls.Panel pnlBankA;
        protected global::System.Web.UI.WebControls.Label lblA1;
        protected global::alroRex.UserControls.CheckLists.AnayalistCheckList ANAB_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt1AD;
        protected global::System.Web.UI.WebControls.Label lblA2;
        protected global::alroRex.UserControls.CheckLists.Anayalist2CheckList ANAB2_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt2AD;
        protected global::System.Web.UI.WebControls.Label lblA3;
        protected global::alroRex.UserControls.CheckLists.Anayalist3CheckList ANAB3_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt3AD;
        protected global::System.Web.UI.WebControls.Label lblA4;
        protected global::alroRex.UserControls.CheckLists.Anayalist4CheckList ANAB4_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt4AD;
        protected global::System.Web.UI.WebControls.Label lblA5;
        protected global::alroRex.UserControls.CheckLists.Anayalist5CheckList ANAB5_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt5AD;
        protected global::System.Web.UI.WebControls.Panel pnlPayeeA;
        protected global::System.Web.UI.WebControls.Label lblAP1;
        protected global::alroRex.UserControls.CheckLists.AnayalistCheckList ANAP_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt1APD;
        protected global::System.Web.UI.WebControls.Label lblAP2;
        protected global::alroRex.UserControls.CheckLists.Anayalist2CheckList ANAP2_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt2APD;
        protected global::System.Web.UI.WebControls.Label lblAP3;
        protected global::alroRex.UserControls.CheckLists.Anayalist3CheckList ANAP3_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt3APD;
        protected global::System.Web.UI.WebControls.Label lblAP4;
        protected global::alroRex.UserControls.CheckLists.Anayalist4CheckList ANAP4_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt4APD;
        protected global::System.Web.UI.WebControls.Label lblAP5;
        protected global::alroRex.UserControls.CheckLists.Anayalist5CheckList ANAP5_CODE;
        protected global::Telerik.Web.UI.RadTextBox txt5APD;
        protected global::Telerik.Web.UI.RadPageView RadPageViewKnockoff;
        /// <summary>
        /// These two grids and the DebitAmt and CreditAmt boxes below sit on the tab found by the
        /// text "Knockoff". HideShowEnableDisableOnPreference may hide that tab.
        /// </summary>
        protected global::Telerik.Web.UI.RadGrid gv_Knockdbt;
        protected global::Telerik.Web.UI.RadGrid gv_Knockcdt;
        protected global::System.Web.UI.WebControls.Label lab;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox DebitAmt;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox CreditAmt;
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        protected global::Telerik.Web.UI.RadPageView RadPageViewExcRate;
        protected global::System.Web.UI.WebControls.Label lblCurrency1;
        /// <summary>
        /// Five pairs follow, each a rate box beside an amount box. BindExchangeRateTab receives
        /// the exchange-rate type read in LoadControls.
        /// </summary>
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency1;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtCurrencyAmt1;
        protected global::System.Web.UI.WebControls.Label lblCurrency2;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency2;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtCurrencyAmt2;
        protected global::System.Web.UI.WebControls.Label lblCurrency3;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency3;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtCurrencyAmt3;
        protected global::System.Web.UI.WebControls.Label lblCurrency4;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency4;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtCurrencyAmt4;
        protected global::System.Web.UI.WebControls.Label lblCurrency5;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency5;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtCurrencyAmt5;
        protected global::Telerik.Web.UI.RadPageView RadPageViewReferences;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtAccof;
        protected global::System.Web.UI.WebControls.Label lblMode;
        protected global::System.Web.UI.WebControls.DropDownList ddlMode;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadDatePicker rdchqdate;
        protected global::System.Web.UI.WebControls.Label lblNo;
        protected global::System.Web.UI.WebControls.TextBox txtNo;
        protected global::System.Web.UI.WebControls.Label lblDrawn;
        protected global::System.Web.UI.WebControls.TextBox txtdrawn;
        protected global::Telerik.Web.UI.RadAjaxPanel pnl;
        protected global::System.Web.UI.WebControls.Label lblAmt;
        protected global::Telerik.Web.UI.RadNumericTextBox txtTotalAmt;
        protected global::System.Web.UI.WebControls.Label lblWht;
        protected global::Telerik.Web.UI.RadNumericTextBox txtWhtAmt;
        protected global::System.Web.UI.WebControls.Button btnOk;
        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected global::System.Web.UI.WebControls.Label lblAlert;
        protected global::System.Web.UI.WebControls.Button Button1;

        #endregion

        #region NotMyCode

        /// <summary>
        /// Copied from rdStrip.SelectedIndex in every Page_Load, so it holds the tab selected in
        /// the current request.
        /// </summary>
        int index;
        /// <summary>
        /// Instance fields are rebuilt on each request, so this is set only when Page_Load runs its
        /// first-request branch or when LoadControls runs. On other postbacks it stays null.
        /// </summary>
        string type;

        string ls_CurrCode;
        decimal ll_SerNo;

        /// <summary>
        /// Each of these three properties keeps a DataSet in ViewState so it survives postbacks.
        /// The getter returns null until a value has been stored, and storing null gives null back
        /// as well.
        /// </summary>
        public DataSet _dtPaidTo
        {
            get
            {
                if (ViewState["_dtPaidTo"] != null)
                    return (DataSet)ViewState["_dtPaidTo"];
                else
                    return null;
            }
            set
            {
                ViewState["_dtPaidTo"] = value;
            }
        }
        /// <summary>
        /// Written once in Page_Load's first-request branch. The handlers and
        /// HideShowEnableDisableOnPreference then read it on later postbacks through ViewState,
        /// without querying again.
        /// </summary>
        public DataSet _dsPreference
        {
            get
            {
                if (ViewState["_dsPreference"] != null)
                    return (DataSet)ViewState["_dsPreference"];
                else
                    return null;
            }
            set
            {
                ViewState["_dsPreference"] = value;
            }
        }
        /// <summary>
        /// Nothing shown in this file reads or writes this property.
        /// </summary>
        public DataSet _dsSelecteddbt
        {
            get
            {
                if (ViewState["_dsSelecteddbt"] != null)
                    return (DataSet)ViewState["_dsSelecteddbt"];
                else
                    return null;
            }
            set
            {
                ViewState["_dsSelecteddbt"] = value;
            }
        }

        #endregion

        # region LoadEvents

        /// <summary>
        /// Runs on every request, before the postback events of the page's controls, so settings
        /// made here are in place when the picker handlers run.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // FindControl returns null if the master has no control with this ID, and the next
            // line would then throw a NullReferenceException. This line is outside any try block.
            HtmlGenericControl ctl = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            ctl.InnerText = "Receipt";

            HtmlGenericControl ctl1 = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            ctl1.Visible = true;

            // The numeric arguments are passed to UXUtilities unchanged, and their meaning lies in
            // that class.
            UXUtilities.ShowMenus(this.Master, 0, 2, 5);
            UXUtilities.ShowGroups(Master, 0);

            // Toolbar visibility, picker population flags, preferences and the exchange-rate type
            // are set only on the first request, not on postbacks.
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
                TopControl.TopCancelConfirmVisible = true;
                ((AlroRex)this.Master).populateCOAList = true;
                ((AlroRex)this.Master).populateCCList = true;
                ((AlroRex)this.Master).populateSUBList = true;
                ((AlroRex)this.Master).populateANA1List = true;
                ((AlroRex)this.Master).populateANA2List = true;
                ((AlroRex)this.Master).populateANA3List = true;
                ((AlroRex)this.Master).populateANA4List = true;
                ((AlroRex)this.Master).populateANA5List = true;

                ((AlroRex)this.Master).populateCOAList = true;
                ((AlroRex)this.Master).populateCCList = true;
                ((AlroRex)this.Master).populateSUBList = true;
                ((AlroRex)this.Master).populateANA1List = true;
                ((AlroRex)this.Master).populateANA2List = true;
                ((AlroRex)this.Master).populateANA3List = true;
                ((AlroRex)this.Master).populateANA4List = true;
                ((AlroRex)this.Master).populateANA5List = true;
                // Read from Tables[0] by the property-code lookups in this file. The row for a
                // code holds the user's setting in PD_USERVALUE.
                _dsPreference = (DataSet)vchr.GetReceiptPreferences().GetMaster();

                // This value is local to this request. On postbacks type is not set here, so code
                // that needs it later must read it again, as LoadControls does.
                type = chq.GetExchangeRateType();
            }
            // Read after the IsPostBack block, so postbacks also pick up the tab the user has
            // selected.
            index = rdStrip.SelectedIndex;
            // Set on each request rather than only the first, so the bank picker is filtered
            // whenever its events are raised.
            COAB_CODE.BankFilter = true;
        }

        /// <summary>
        /// The binding order matters. The exchange-rate type is fetched before BindExchangeRateTab
        /// consumes it, and the numeric defaults are set last. Any exception stops the remaining
        /// steps and is logged and shown in lblError.
        /// </summary>
        private void LoadControls()
        {
            try
            {
                BindVoucher();
                BindCurrency();
                BindWhtType();
                type = chq.GetExchangeRateType();
                GetCurrencyDateOnLoad();
                BindExchangeRateTab(type);
                SetInitalRowToGridCheque();
                // The same heading text labels the three sub-ledger rows, so all three always
                // match.
                String heading = chq.GetPartyHeading();
                lblSubLedg.Text = heading;
                lblSubP.Text = heading;
                lblcrSub.Text = heading;
                SetDefaultValuesInNumericTextBox();

            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }


        /// <summary>
        /// Sets the six amount boxes to the text "0" so they start with a number rather than empty
        /// text.
        /// </summary>
        private void SetDefaultValuesInNumericTextBox()
        {
            txtPB.Text = "0";
            txtNetAmt.Text = "0";
            txtcdtAmt.Text = "0";
            CreditAmt.Text = "0";
            DebitAmt.Text = "0";
            txtTaxAmt.Text = "0";


        }
        /// <summary>
        /// The parameter hides the _dsPreference property, so the caller chooses which DataSet is
        /// read. Each block looks up one property code: "0" hides or disables, "1" shows or
        /// enables, and a missing row falls back to a default. Any other value leaves the control
        /// as it was.
        /// </summary>
        private void HideShowEnableDisableOnPreference(DataSet _dsPreference)
        {
            try
            {
                // Select returns every matching row. Only the first one is read.
                DataRow[] dr = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000500'");
                if (dr.Count() > 0)
                {
                    string value = dr[0]["PD_USERVALUE"].ToString();
                    if (value == "0")
                    {
                        txtPB.Visible = false;
                    }
                    if (value == "1")
                    {
                        txtPB.Visible = true;
                    }
                }
                else
                {
                    txtPB.Visible = false;
                }
                // A second code also drives txtPB, and because it runs after the first, its result
                // wins. For example, '0000000500' = "1" with no '0000002500' row ends with txtPB
                // hidden.
                DataRow[] dr5 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002500'");
                if (dr5.Count() > 0)
                {
                    string value = dr5[0]["PD_USERVALUE"].ToString();
                    if (value == "0")
                    {
                        txtPB.Visible = false;
                    }
                    if (value == "1")
                    {
                        txtPB.Visible = true;
                    }
                }
                else
                {
                    txtPB.Visible = false;
                }
                DataRow[] dr1 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000900'");
                // FindTabByText matches the tab's display text. If the strip has no tab with this
                // text, output1 is null, setting Visible throws, and the catch below reports the
                // error.
                var output1 = rdStrip.FindTabByText("Knockoff");
                if (dr1.Count() > 0)
                {
                    string value1 = dr1[0]["PD_USERVALUE"].ToString();
                    if (value1 == "0")
                    {
                        output1.Visible = false;
                        output1.Visible = false;
                    }
                    if (value1 == "1")
                    {
                        output1.Visible = true;
                        output1.Visible = true;
                    }
                }
                else
                {
                    output1.Visible = false;
                    output1.Visible = false;
                }
                DataRow[] dr3 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002400'");

                var output2 = rdStrip.FindTabByText("STSP");
                if (dr3.Count() > 0)
                {
                    string value3 = dr3[0]["PD_USERVALUE"].ToString();
                    if (value3 == "0")
                    {
                        output2.Visible = false;
                        output2.Visible = false;
                    }
                    if (value3 == "1")
                    {
                        output2.Visible = true;
                        output2.Visible = true;
                    }
                }
                else
                {
                    output2.Visible = false;
                    output2.Visible = false;
                }

                // The sense here is reversed from the blocks above: "1" disables the cheque box
                // and "0" or a missing row enables it, so the cheque box accepts typed input
                // unless the stored value is "1".
                DataRow[] dr4 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002220'");
                if (dr4.Count() > 0)
                {
                    string value4 = dr4[0]["PD_USERVALUE"].ToString();
                    if (value4 == "0")
                    {
                        _txt_Cheque.Enabled = true;
                    }
                    if (value4 == "1")
                    {
                        _txt_Cheque.Enabled = false;
                    }
                }
                else
                {
                    _txt_Cheque.Enabled = true;
                }

                DataRow[] dr6 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002900'");
                string value7 = dr6[0]["PD_USERVALUE"].ToString();

                DataRow[] dr7 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000003600'");
                string value8 = dr7[0]["PD_USERVALUE"].ToString();
            }
            catch (Exception ex)
            {
                // Every catch block in this file does the same three things. It logs through
                // ErrorLogger.AddError, makes lblError visible and red, and shows the exception
                // message.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        #endregion

        # region EventHandlers
        /// <summary>
        /// Delegate subscriptions are not kept between requests, so this must run on every request
        /// before the toolbar and picker events are raised. Calling it twice in one request would
        /// attach each handler twice and run it twice.
        /// </summary>
        private void addEventHandlers()
        {
            try
            {
                TopControl.TopSaveClicked += new System.EventHandler(this.TopSave_Click);
                TopControl.TopClearClicked += new System.EventHandler(this.TopClear_Click);
                TopControl.TopDeleteClicked += new System.EventHandler(this.TopDelete_Click);
                TopControl.TopNewClicked += new System.EventHandler(this.TopNew_Click);
                TopControl.TopEditClicked += new System.EventHandler(this.TopEdit_Click);
                TopControl.TopCancelClicked += new System.EventHandler(this.TopCancel_Click);
                TopControl.TopCancelConfirmClicked += new System.EventHandler(this.TopCancelConfirm_Click);
                TopControl.TopCloseClicked += new System.EventHandler(this.TopClose_Click);
                // From here on, each picker's setvalue event is wired to its own handler. The
                // handler names follow the picker IDs, so a new picker needs both a handler and a
                // line here.
                this.CCB_Code.setvalue += new System.EventHandler(this.CCB_Code_TextChanged);
                this.COAB_CODE.setvalue += new System.EventHandler(this.COAB_TexChanged);
                this.COAP_CODE.setvalue += new System.EventHandler(this.COAP_TextChanged);
                this.CCP_CODE.setvalue += new System.EventHandler(this.CCP_Code_TextChanged);
                this.SLB_CODE.setvalue += new System.EventHandler(this.SLB_CODE_TextChanged);
                this.SLP_CODE.setvalue += new System.EventHandler(this.SLP_CODE_TextChanged);
                this.ANAB_CODE.setvalue += new System.EventHandler(this.ANAB_CODE_TextChanged);
                this.ANAB2_CODE.setvalue += new System.EventHandler(this.ANAB2_CODE_TextChanged);
                this.ANAB3_CODE.setvalue += new System.EventHandler(this.ANAB3_CODE_TextChanged);
                this.ANAB4_CODE.setvalue += new System.EventHandler(this.ANAB4_CODE_TextChanged);
                this.ANAB5_CODE.setvalue += new System.EventHandler(this.ANAB5_CODE_TextChanged);
                this.ANAP_CODE.setvalue += new System.EventHandler(this.ANAP_CODE_TextChanged);
                this.ANAP2_CODE.setvalue += new System.EventHandler(this.ANAP2_CODE_TextChanged);
                this.ANAP3_CODE.setvalue += new System.EventHandler(this.ANAP3_CODE_TextChanged);
                this.ANAP4_CODE.setvalue += new System.EventHandler(this.ANAP4_CODE_TextChanged);
                this.ANAP5_CODE.setvalue += new System.EventHandler(this.ANAP5_CODE_TextChanged);
                this.COACR_CODE.setvalue += new System.EventHandler(this.COACR_CODE_TextChanged);
                this.CCCR_CODE.setvalue += new System.EventHandler(this.CCCR_CODE_TextChanged);
                this.SLCR_CODE.setvalue += new System.EventHandler(this.SLCR_CODE_TextChanged);
                this.ANACR_CODE.setvalue += new System.EventHandler(this.ANACR_CODE_TextChanged);
                this.ANACR2_CODE.setvalue += new System.EventHandler(this.ANACR2_CODE_TextChanged);
                this.ANACR3_CODE.setvalue += new System.EventHandler(this.ANACR3_CODE_TextChanged);
                this.ANACR4_CODE.setvalue += new System.EventHandler(this.ANACR4_CODE_TextChanged);
                this.ANACR5_CODE.setvalue += new System.EventHandler(this.ANACR5_CODE_TextChanged);
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Handles a bank-account pick. It puts the chosen account's title in _txtBnk_title and
        /// then sets the voucher narration from preference '0000002700'.
        /// </summary>
        private void COAB_TexChanged(object sender, EventArgs e)
        {
            try
            {
                // The as cast gives null if the sender is not a ChartOfAccountCheckList. Reading
                // Coa_title would then throw, and the catch would report it.
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList cb_coa = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                this._txtBnk_title.Text = cb_coa.Coa_title;
                // The pattern removes every hyphen, so a code such as "01-02-003" becomes
                // "0102003".
                String strPattern = @"[-]";
                String strReplace = "";
                String strCode = System.Text.RegularExpressions.Regex.Replace(COAB_CODE.Text, strPattern, strReplace);

                DataRow[] dr = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002700'");
                if (dr.Count() > 0)
                {
                    string value = dr[0]["PD_USERVALUE"].ToString();
                    if (value == "0")
                    {
                        this.txtVchrNarr.Text = string.Empty;
                    }
                    if (value == "1")
                    {
                        // The title was set at the top of this handler, so the narration names the
                        // newly chosen account. A title of "Cash at Bank" gives "From : Cash at
                        // Bank".
                        this.txtVchrNarr.Text = "From : " + _txtBnk_title.Text;
                    }
                }
                else
                {
                    this.txtVchrNarr.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Handles a cost-centre pick in the first section. It shows the title in txtDesCC, then
        /// uses preference '0000000200' to copy that code and description into the CCP and CCCR
        /// cost-centre fields, or to clear them.
        /// </summary>
        private void CCB_Code_TextChanged(object sender, EventArgs e)
        {
            try
            {
                alroRex.UserControls.CheckLists.CostOfCenterCheckList cb_coa = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                txtDesCC.Text = cb_coa.Coa_title;
                Telerik.Web.UI.RadTextBox desCCBox = (Telerik.Web.UI.RadTextBox)FindControl("txtDesCC");
                // Reads _dsPreference from ViewState, so this handler depends on the first-request
                // load in Page_Load having run earlier in the session of this page.
                DataRow[] dr = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000200'");
                if (dr.Count() > 0)
                {
                    string value = dr[0]["PD_USERVALUE"].ToString();
                    if (value == "0")
                    {
                        this.CCP_CODE.Text = string.Empty;
                        this.txtDesCCPayee.Text = string.Empty;
                        this.CCCR_CODE.Text = string.Empty;
                        this.txtcrCCDesc.Text = string.Empty;

                    }
                    if (value == "1")
                    {
                        // Copies the code and the description set just above. With "1", picking
                        // cost centre "100" sets CCP_CODE and CCCR_CODE to "100" and both
                        // description boxes to its title.
                        this.CCP_CODE.Text = this.CCB_Code.Text;
                        this.txtDesCCPayee.Text = this.txtDesCC.Text;

                        this.CCCR_CODE.Text = this.CCB_Code.Text;
                        this.txtcrCCDesc.Text = this.txtDesCC.Text;
                    }
                }
                else
                {
                    // A missing preference row behaves like "0": both dependent cost-centre
                    // pickers and their descriptions are emptied on every pick.
                    this.CCP_CODE.Text = string.Empty;
                    this.txtDesCCPayee.Text = string.Empty;
                    this.CCCR_CODE.Text = string.Empty;
                    this.txtcrCCDesc.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Handles the CCP cost-centre pick. It shows the title, then uses preference '0000001000'
        /// to fill or clear txtPayee.
        /// </summary>
        private void CCP_Code_TextChanged(object sender, EventArgs e)
        {
            try
            {
                alroRex.UserControls.CheckLists.CostOfCenterCheckList cb_coa = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                this.txtDesCCPayee.Text = cb_coa.Coa_title;
                DataRow[] dr = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001000'");
                if (dr.Count() > 0)
                {
                    string value = dr[0]["PD_USERVALUE"].ToString();
                    if (value == "0")
                    {
                        this.txtPayee.Text = string.Empty;

                    }
                    if (value == "1")
                    {
                        // This depends on txtDesCCPayee having been set a few lines above, so the
                        // payee text equals the title of the cost centre just picked. The CCB
                        // handler's copy into txtDesCCPayee does not raise this event.
                        this.txtPayee.Text = this.txtDesCCPayee.Text;
                    }
                }
                else
                {
                    this.txtPayee.Text = string.Empty;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Handles the COAP account pick. It shows the title in txtcredDesc, passes the picker to
        /// ValidateFillSupplierWise, and then copies its IsNegative value into negative.
        /// </summary>
        private void COAP_TextChanged(object sender, EventArgs e)
        {
            try
            {
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList cb_coa = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                this.txtcredDesc.Text = cb_coa.Coa_title;
                ValidateFillSupplierWise(cb_coa);
                // Runs only if ValidateFillSupplierWise returns without throwing. Otherwise the
                // catch reports the error and negative keeps its earlier value.
                negative = cb_coa.IsNegative;
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        #endregion
    }
}
