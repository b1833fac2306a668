/*
 * Builds the "Cheque Payment Others" page, which keeps cheque preferences, reporting currencies
 * and the exchange-rate type in ViewState so postbacks can reuse them without reloading. On the
 * first request Page_Load sets up the toolbar and fills those cached sets. LoadControls then binds
 * the voucher header, posting date, currencies, exchange-rate tab and empty grids, and applies the
 * preferences last. HideShowEnableDisableOnPreference and GetCurrencyDateOnLoad both read
 * _dsPreference, so they depend on Page_Load's first-request branch having filled it. When the set
 * is null, each helper throws, catches its own exception, logs it and shows the message in
 * lblMessage with the error image.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Web.Services;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.CodeDom.Compiler;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core.DataBaseUtilities;
using iSherp_Core;
using iSherp_Core.GL;
using Telerik.Web.UI;
using alroRex.UserControls;
using alroRex.UserControls.CheckLists;
using alroRex.UserControls.CustomDrivedControls;


namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        /// <summary>
        /// The selected tab index of rdStrip. It is a plain field, so it is lost between requests
        /// and Page_Load sets it again each time; only the ViewState-backed properties below
        /// persist across postbacks.
        /// </summary>
        int index;
        string autono;

        /// <summary>
        /// Server controls of the page. Each protected field is tied to the markup control that has
        /// the same ID.
        /// </summary>
        protected TopControl TopControl;
        protected Label lblGenVouchno;
        protected Label lblGenChequeno;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected Label lblError;
        protected Panel pnlNew;
        protected RadTabStrip rdStrip;
        protected RadMultiPage RadMultiPage1;
        protected RadPageView RadPageViewCheque;
        protected Label lblVchrType;
        protected DropDownList ddlVchType;
        protected Label lblVchrno;
        protected TextBox txtVchrno;
        protected Label lblDate;
        protected RadDatePicker dtDate;
        protected Label lblCurrency;
        protected DropDownList ddlCurrency;
        protected Label lblVchrNarr;
        protected TextBox txtVchrNarr;
        protected Label lblBnkAcc;
        /// <summary>
        /// The bank account list. Page_Load sets initpro and BankFilter on it on every request,
        /// postbacks included.
        /// </summary>
        protected COA_BankCheckList COAB_CODE;
        protected TextBox _txtBnk_title;
        protected Label lblBankBalance;
        protected CustomNumericAmountTxtBox TxtBB;
        protected Label lblCheque;
        protected TextBox _txt_Cheque;
        protected Label lblNetAmt;
        protected CustomNumericAmountTxtBox txtNetAmt;
        /// <summary>
        /// The four sub-ledger labels (bank, payee, tax and STSP) take their text from
        /// vchr.GetPartyHeading in LoadControls, so they all show the same heading.
        /// </summary>
        protected Label lblSubLedg;
        protected SubLedgerCheckList SLB_CODE;
        protected TextBox txtSubDesc;
        /// <summary>
        /// The cost-centre controls here, for the payee, the tax and STSP sections, and the two
        /// gv_Cheque columns are hidden together when the cost-centre visibility parameter is "0".
        /// Otherwise they are relabelled with the configured cost-centre name.
        /// </summary>
        protected Label lblCC;
        protected CostOfCenterCheckList CCB_Code;
        protected TextBox txtDesCC;
        protected Label lblBnkNarr;
        protected TextBox txtBnkNarr;
        protected Label lblDebit;
        protected ChartOfAccountCheckList COAP_CODE;
        protected TextBox txtDebDesc;
        protected Label lblPayeeBalance;
        protected CustomNumericAmountTxtBox txtPB;
        protected Label lblPayee;
        protected TextBox txtPayee;
        protected Label lblDbtAmt;
        protected CustomNumericAmountTxtBox txtDbtAmt;
        protected Label lblSubP;
        protected SubLedgerCheckList SLP_CODE;
        protected TextBox txtSubPDesc;
        protected Label lblCCPayee;
        protected CostOfCenterCheckList CCP_CODE;
        protected TextBox txtDesCCPayee;
        protected Label lblPayeeNarr;
        protected TextBox txtPayeeNarr;
        protected Label lblNtn;
        protected TextBox txtNTN;
        protected Label lblGenerateWHT;
        /// <summary>
        /// Enabled only when the cost-centre auto parameter is "1"; for any other value it is
        /// hidden together with lblGenerateWHT. When it is unchecked, the cost-centre columns of
        /// gv_Cheque are hidden.
        /// </summary>
        protected CheckBox chkIswHT;
        protected RadGrid gv_Cheque;
        protected Label lblWhtTax;
        protected CheckBox chkTax;
        protected Button TopAddNewCheque;
        protected Button TopDeleteCheque;
        protected Button TopCopyCheque;
        protected RadPageView RadPageViewAnalysis;
        protected Panel pnlBankA;
        protected Label lblA1;
        protected AnayalistCheckList ANAB_CODE;
        protected RadTextBox txt1AD;
        protected Label lblA2;
        protected Anayalist2CheckList ANAB2_CODE;
        protected RadTextBox txt2AD;
        protected Label lblA3;
        protected Anayalist3CheckList ANAB3_CODE;
        protected RadTextBox txt3AD;
        protected Label lblA4;
        protected Anayalist4CheckList ANAB4_CODE;
        protected RadTextBox txt4AD;
        protected Label lblA5;
        protected Anayalist5CheckList ANAB5_CODE;
        protected RadTextBox txt5AD;
        protected Panel pnlPayeeA;
        protected Label lblAP1;
        protected AnayalistCheckList ANAP_CODE;
        protected RadTextBox txt1APD;
        protected Label lblAP2;
        protected Anayalist2CheckList ANAP2_CODE;
        protected RadTextBox txt2APD;
        protected Label lblAP3;
        protected Anayalist3CheckList ANAP3_CODE;
        protected RadTextBox txt3APD;
        protected Label lblAP4;
        protected Anayalist4CheckList ANAP4_CODE;
        protected RadTextBox txt4APD;
        protected Label lblAP5;
        protected Anayalist5CheckList ANAP5_CODE;
        protected RadTextBox txt5APD;
        protected RadPageView RadPageViewWHT;
        protected Panel pnlWht1;
        protected Label lblTax;
        protected ChartOfAccountCheckList COACR_CODE;
        protected RadTextBox txtcrDesc;
        protected Label lblCrNarr;
        protected TextBox txtcrNarr;
        protected Label lblcrSub;
        protected SubLedgerCheckList SLCR_CODE;
        protected TextBox txtcrSubDesc;
        protected Label lblcrCC;
        protected CostOfCenterCheckList CCCR_CODE;
        protected RadTextBox txtcrCCDesc;
        protected Label lblRoundWht;
        protected CheckBox chkRoundWht;
        protected Panel pnlWht2;
        protected Label lblcrAna1;
        protected AnayalistCheckList ANACR_CODE;
        protected RadTextBox txtcrAnaDesc1;
        protected Label lblAna2;
        protected Anayalist2CheckList ANACR2_CODE;
        protected RadTextBox txtcrAnaDesc2;
        protected Label lblAna3;
        protected Anayalist3CheckList ANACR3_CODE;
        protected RadTextBox txtcrAnaDesc3;
        protected Label lblAna4;
        protected Anayalist4CheckList ANACR4_CODE;
        protected RadTextBox txtcrAnaDesc4;
        protected Label lblAna5;
        protected Anayalist5CheckList ANACR5_CODE;
        protected RadTextBox txtcrAnaDesc5;
        protected UpdatePanel updWHT3;
        protected RadGrid gv_WHT;
        protected Button TopAddNewWHT;
        protected Button TopDeleteWHT;
        protected RadPageView RadPageViewReferences;
        protected UpdatePanel UpdatePanel1;
        protected RadGrid gv_Ref;
        protected Button TopAddNewRef;
        protected Button TopDeleteRef;
        protected RadPageView RadPageViewKnockoff;
        protected RadGrid gv_Knockdbt;
        protected RadGrid gv_Knockcdt;
        protected Label lab;
        protected CustomNumericAmountTxtBox DebitAmt;
        protected Label Label1;
        protected CustomNumericAmountTxtBox CreditAmt;
        protected TextBox TextBox2;
        /// <summary>
        /// The exchange-rate tab, with five rate and amount pairs, is filled by BindExchangeRateTab
        /// from the exchange-rate type and _RptCurr.
        /// </summary>
        protected RadPageView RadPageViewExcRate;
        protected Label lblCurrency1;
        protected CustomNumericRateTxtBox txtCurrency1;
        protected CustomNumericAmountTxtBox txtCurrencyAmt1;
        protected Label lblCurrency2;
        protected CustomNumericRateTxtBox txtCurrency2;
        protected CustomNumericAmountTxtBox txtCurrencyAmt2;
        protected Label lblCurrency3;
        protected CustomNumericRateTxtBox txtCurrency3;
        protected CustomNumericAmountTxtBox txtCurrencyAmt3;
        protected Label lblCurrency4;
        protected CustomNumericRateTxtBox txtCurrency4;
        protected CustomNumericAmountTxtBox txtCurrencyAmt4;
        protected Label lblCurrency5;
        protected CustomNumericRateTxtBox txtCurrency5;
        protected CustomNumericAmountTxtBox txtCurrencyAmt5;
        protected RadPageView RadPageViewThis;
        protected Panel pnlSTSP1;
        protected Label lblaccst;
        protected ChartOfAccountCheckList COAST_CODE;
        protected TextBox txt_acctitlest;
        protected Label lblNarrst;
        protected TextBox txtNarrst;
        protected Label lblSLst;
        protected SubLedgerCheckList SLst_CODE;
        protected TextBox txt_SLtitlest;
        protected Label lblccst;
        protected CostOfCenterCheckList CCst_CODE;
        protected TextBox txt_cctitlest;
        protected Label lblrndst;
        protected CheckBox chk_roundst;
        protected Panel pnlSTSP2;
        protected Label Label6;
        protected AnayalistCheckList ANAst_CODE;
        protected TextBox txt_Anatitlest;
        protected Label Label7;
        protected Anayalist2CheckList ANAst_CODE2;
        protected TextBox txt_Anatitlest2;
        protected Label Label8;
        protected Anayalist3CheckList ANAst_CODE3;
        protected TextBox txt_Anatitlest3;
        protected Label Label9;
        protected Anayalist4CheckList ANAst_CODE4;
        protected TextBox txt_Anatitlest4;
        protected Label Label10;
        protected Anayalist5CheckList ANAst_CODE5;
        protected TextBox txt_Anatitlest5;
        protected UpdatePanel updSTSP;
        protected RadGrid gv_STSP;
        protected Button TopAddNewThis;
        protected Button TopDeleteThis;
        protected Panel pnlList;
        protected UpdatePanel UpdatePanel2;
        protected RadGrid gv_lstPayment;
        protected RadAjaxPanel pnl;
        protected Label lblAmt;
        protected RadNumericTextBox txtTotalAmt;
        protected Label lblWht;
        protected RadNumericTextBox txtWhtAmt;
        protected Label lblStsp;
        protected RadNumericTextBox txtStspAmt;
        protected Button btnOk;
        protected RadAjaxPanel RadAjaxPanel1;
        protected Label lblAlert;
        protected Button Button1;

        /// <summary>
        /// Backed by ViewState, so the DataSet is serialized into the page on every round trip. It
        /// returns null when nothing has been stored, so callers must check for null before using
        /// it.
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
            set { ViewState["_dtPaidTo"] = value; }
        }
        /// <summary>
        /// The cheque preference rows. Each row is keyed by PD_PROPERTYCODE and carries its setting
        /// in PD_USERVALUE. It is filled once, on the first request, and read by the preference
        /// helpers with DataTable.Select.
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
            set { ViewState["_dsPreference"] = value; }
        }
        /// <summary>
        /// The reporting currencies, filled on the first request and passed to both BindCurrency
        /// and BindExchangeRateTab.
        /// </summary>
        public DataSet _RptCurr
        {
            get
            {
                if (ViewState["_RptCurr"] != null)
                    return (DataSet)ViewState["_RptCurr"];
                else
                    return null;
            }
            set { ViewState["_RptCurr"] = value; }
        }
        /// <summary>
        /// The exchange-rate type string from vchr.GetExchangeRateType, kept in ViewState and
        /// passed to BindExchangeRateTab. It is null until the first request has stored it.
        /// </summary>
        public string type
        {
            get
            {
                if (ViewState["type"] != null)
                    return (string)ViewState["type"];
                return null;
            }
            set { ViewState["type"] = value; }
        }
        /// <summary>
        /// Backed by ViewState like the other sets; it reads as null until a value is assigned.
        /// </summary>
        public DataSet _dsSelectedCdt
        {
            get
            {
                if (ViewState["_dsSelectedCdt"] != null)
                    return (DataSet)ViewState["_dsSelectedCdt"];
                else
                    return null;
            }
            set { ViewState["_dsSelectedCdt"] = value; }
        }
        /// <summary>
        /// Runs on every request. The page title, content column, menus and tab index are set each
        /// time. Toolbar setup and the loading of preferences, currencies and the exchange-rate
        /// type happen only when IsPostBack is false.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page must contain a generic HTML control with this ID; otherwise the next
            // line fails with a null reference.
            System.Web.UI.HtmlControls.HtmlGenericControl contenttitle =
             (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Cheque Payment Others";

            COAB_CODE.initpro = true;
            // The add, copy and delete buttons work on the grid of the tab shown.
            index = rdStrip.SelectedIndex;
            System.Web.UI.HtmlControls.HtmlGenericControl contentcolumn =
            (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 2, 3);
            UXUtilities.ShowGroups(Master, 0);

            // The three values stored in this block persist through ViewState, so postbacks use
            // the cached copies and skip these database calls.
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
                TopControl.TopCancelVisible = true;
                TopControl.TopCloseVisible = true;
                // Close is visible but starts disabled; every other toolbar button is either shown
                // and usable or hidden.
                TopControl.TopCloseEnabled = false;
                ((AlroRex)Master).populateCOAList = true;
                ((AlroRex)Master).populateCCList = true;
                ((AlroRex)Master).populateSUBList = true;
                ((AlroRex)Master).populateANA1List = true;
                ((AlroRex)Master).populateANA2List = true;
                ((AlroRex)Master).populateANA3List = true;
                ((AlroRex)Master).populateANA4List = true;
                ((AlroRex)Master).populateANA5List = true;
                // The preferences must be loaded before anything that reads _dsPreference runs; on
                // a null set those readers throw into their own catch blocks.
                _dsPreference = (DataSet)vchr.GetChequePreferences().GetMaster();
                _RptCurr = (DataSet)Currencies.GetGLRptConfigureCurrencies().GetMaster();
                type = vchr.GetExchangeRateType();
            }

            index = rdStrip.SelectedIndex;
            COAB_CODE.BankFilter = true;
        }
        private void LoadControls()
        {
            try
            {
                BindVoucher();
                GetCurrencyDateOnLoad();
                BindCurrency(_RptCurr);
                BindExchangeRateTab(type, _RptCurr);
                SetDefaultValuesInNumericTextBox();
                // Binding an empty array leaves gv_Cheque and gv_STSP rendered with no rows. The
                // Reference and WHT grids are given their first row by their own helper methods.
                gv_Cheque.DataSource = new string[] { };
                gv_Cheque.DataBind();
                SetInitalRowToGridReference();
                SetInitalRowToGridWHT();
                gv_STSP.DataSource = new string[] { };
                gv_STSP.DataBind();
                string partyid = vchr.GetPartyHeading();
                lblSubLedg.Text = partyid;
                lblSubP.Text = partyid;
                lblcrSub.Text = partyid;
                lblSLst.Text = partyid;

                // Applied last because it can hide gv_Cheque columns and rebind the grid. Binding
                // the grid after this call would not undo the hidden columns, but it would have to
                // bind again to show them.
                HideShowEnableDisableOnPreference(_dsPreference);
            }
           catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// The amount boxes and the knock-off totals start at "0" rather than empty.
        /// </summary>
        private void SetDefaultValuesInNumericTextBox()
        {
            this.TxtBB.Text = "0";
            this.txtPB.Text = "0";
            this.txtNetAmt.Text = "0";
            this.txtDbtAmt.Text = "0";
            this.CreditAmt.Text = "0";
            this.DebitAmt.Text = "0";
        }
        /// <summary>
        /// Each rule picks the first row for one property code and reads its PD_USERVALUE. "0"
        /// hides or enables a control and "1" shows or disables it, depending on the rule. Any
        /// other value leaves the control as it was, and a missing row falls back to a fixed
        /// default. The parameter hides the ViewState property of the same name.
        /// </summary>
        private void HideShowEnableDisableOnPreference(DataSet _dsPreference)
        {
            try
            {
                // Select returns every matching row, but only the first one is read, so duplicate
                // property codes are ignored after the first match.
                DataRow[] dr1 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000500'");
                if (dr1.Count() > 0)
                {
                    string uservalue = dr1[0]["PD_USERVALUE"].ToString();
                    if (uservalue == "0")
                    {
                        this.TxtBB.Visible = false;
                        this.txtPB.Visible = false;
                    }
                    if (uservalue == "1")
                    {
                        this.TxtBB.Visible = true;
                        this.txtPB.Visible = true;
                    }
                }
                else
                {
                    this.TxtBB.Visible = false;
                    this.txtPB.Visible = false;
                }

                // Runs after the rule above and can override it for txtPB alone. For example, if
                // 0000000500 is "1" and no row exists for 0000002500, TxtBB ends visible and txtPB
                // ends hidden.
                DataRow[] dr10 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002500'");
                if (dr10.Count() > 0)
                {
                    string uservalue = dr10[0]["PD_USERVALUE"].ToString();
                    if (uservalue == "0")
                    {
                        this.txtPB.Visible = false;
                    }
                    if (uservalue == "1")
                    {
                        this.txtPB.Visible = true;
                    }
                }
                else
                {
                    this.txtPB.Visible = false;
                }

                DataRow[] dr3 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000900'");
                // The tab is found by its display text, so this rule depends on the tab text
                // staying exactly "Knockoff". The STSP rule below depends on its tab text in the
                // same way.
                RadTab KdoffTab = rdStrip.FindTabByText("Knockoff");
                if (dr3.Count() > 0)
                {
                    string uservalue = dr3[0]["PD_USERVALUE"].ToString();
                    if (uservalue == "0")
                    {
                        KdoffTab.Visible = false;
                        KdoffTab.Visible = false;
                    }
                    if (uservalue == "1")
                    {
                        KdoffTab.Visible = true;
                        KdoffTab.Visible = true;
                    }
                }
                else
                {
                    KdoffTab.Visible = false;
                    KdoffTab.Visible = false;
                }

                DataRow[] dr4 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002400'");
                RadTab STSP = rdStrip.FindTabByText("STSP");
                if (dr4.Count() > 0)
                {
                    string uservalue = dr4[0]["PD_USERVALUE"].ToString();
                    if (uservalue == "0")
                    {
                        STSP.Visible = false;
                        STSP.Visible = false;
                    }
                    if (uservalue == "1")
                    {
                        STSP.Visible = true;
                        STSP.Visible = true;
                    }
                }
                else
                {
                    STSP.Visible = false;
                    STSP.Visible = false;
                }
                // This rule is inverted: "1" locks the cheque-number box, while "0" or a missing
                // row leaves it editable.
                DataRow[] dr17 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002220'");
                if (dr17.Count() > 0)
                {
                    string uservalue = dr17[0]["PD_USERVALUE"].ToString();
                    if (uservalue == "0")
                    {
                        this._txt_Cheque.Enabled = true;
                    }
                    if (uservalue == "1")
                    {
                        this._txt_Cheque.Enabled = false;
                    }
                }
                else
                {
                    this._txt_Cheque.Enabled = true;
                }
                // For these two lookups a missing row is read as "0".
                DataRow[] dr20 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002900'");
                string voucherno = dr20.Count() > 0 ? dr20[0]["PD_USERVALUE"].ToString() : "0";

                DataRow[] dr21 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000003600'");
                string chequeno = dr21.Count() > 0 ? dr21[0]["PD_USERVALUE"].ToString() : "0";

                // Only the first row of the cost-centre parameter set is read. If the table is
                // empty, the indexer throws and the catch below reports the error.
                DataSet costcentervisibility = (DataSet)vchr.GetCCVisParam().GetMaster();
                string CCvis = costcentervisibility.Tables[0].Rows[0]["PAR_COSTCNTR"].ToString();
                string CCauto = costcentervisibility.Tables[0].Rows[0]["PAR_GENCCTRANS"].ToString();
                string costname = costcentervisibility.Tables[0].Rows[0]["PAR_COSTCNTNAME"].ToString();
                // Any value other than "0", including an empty one, falls through to the else
                // branch, which shows the cost-centre controls.
                if (CCvis == "0") //false
                {

                    lblCCPayee.Visible = false;
                    CCP_CODE.Visible = false;
                    txtDesCCPayee.Visible = false;
                    lblCC.Visible = false;
                    CCB_Code.Visible = false;
                    txtDesCC.Visible = false;
                    lblcrCC.Visible = false;
                    CCCR_CODE.Visible = false;
                    this.txtcrCCDesc.Visible = false;
                    // Giving the grid a data source and binding it after the column changes makes
                    // it render again without those two columns.
                    gv_Cheque.DataSource = new string[] { };
                    gv_Cheque.MasterTableView.GetColumn("CC_COSTCNTR_CODE").Visible = false;
                    gv_Cheque.MasterTableView.GetColumn("CC_DESC").Visible = false;
                    gv_Cheque.DataBind();
                    lblccst.Visible = false;
                    CCst_CODE.Visible = false;
                    this.txt_cctitlest.Visible = false;
                }
                else
                {
                    // The checkbox state is read before the auto-parameter branch changes
                    // anything. On a first request it is the checkbox's markup default.
                    bool chk = chkIswHT.Checked;
                    lblCC.Text = costname;
                    lblCCPayee.Text = costname;
                    gv_Cheque.DataSource = new string[] { };
                    // The grid header shows the configured cost-centre name, just as the labels
                    // do.
                    gv_Cheque.MasterTableView.GetColumn("CC_COSTCNTR_CODE").HeaderText = costname;
                    gv_Cheque.DataBind();
                    lblcrCC.Text = costname;
                    lblccst.Text = costname;
                    // "1" enables the modal lookups on the bank and tax cost-centre lists and the
                    // WHT checkbox. The cost-centre columns of the grid stay visible only while
                    // chkIswHT is checked.
                    if (CCauto == "1")
                    {
                        CCB_Code.modalEnabled(true);
                        chkIswHT.Enabled = true;
                        CCCR_CODE.modalEnabled(true);
                        if (chk == false)
                        {
                            gv_Cheque.DataSource = new string[] { };
                            gv_Cheque.MasterTableView.GetColumn("CC_COSTCNTR_CODE").Visible = false;
                            gv_Cheque.MasterTableView.GetColumn("CC_DESC").Visible = false;
                            gv_Cheque.DataBind();
                        }
                        
                    }
                    else
                    {
                        // Any value other than "1" removes the WHT checkbox and its label from the
                        // form.
                        chkIswHT.Visible = false;
                        lblGenerateWHT.Visible = false;
                    }
                }
               
            }
           
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Looks up property 0000004600 and passes its value, together with company, year and
        /// period, to vchr.GetCurrentDateonLoad. The DateTime it returns becomes the picker's
        /// selected date.
        /// </summary>
        private void GetCurrencyDateOnLoad()
        {
            try
            {
                DataRow[] dr5 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000004600'");
                // Here the current date is used only to check whether it is empty, for choosing
                // the second argument.
                string currentdate = vchr.f_ls_CurrentDate();
                string app_startdate;
                // A missing preference row is passed on as "0".
                if (dr5.Count() > 0)
                {
                    app_startdate = dr5[0]["PD_USERVALUE"].ToString();
                }
                else
                {
                    app_startdate = "0";
                }
                string params_startdate;
                // Reads dr5 when the current date is non-empty and a row was found; otherwise
                // "0" is used.
                if (!string.IsNullOrEmpty(currentdate) && dr5.Count() > 0)
                {
                    // For example, with a row value of "5" and a non-empty current date, both
                    // arguments become "5". With an empty current date, the arguments are "5" and
                    // "0".
                    params_startdate = dr5[0]["PD_USERVALUE"].ToString();
                }
                else
                {
                    params_startdate = "0";
                }
                // If this call throws, dtDate keeps its earlier selection and the error is shown
                // instead.
                DateTime dt = vchr.GetCurrentDateonLoad(app_startdate, params_startdate, company, year, period);
                dtDate.SelectedDate = dt;
            }
           
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        /// <summary>
        /// Wires the six toolbar events to their page handlers. Each call adds another
        /// subscription, so calling it twice in one request would make each handler run twice per
        /// click.
        /// </summary>
        private void addEventHandlers()
        {
            this.TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            this.TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            this.TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            this.TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            this.TopControl.TopCancelClicked += new EventHandler(TopCancel_Click);
            this.TopControl.TopCloseClicked += new EventHandler(TopClose_Click);
        }
    }
}
