/*
 * Code-behind for the bill page, a partial page class whose fields and ViewState-backed properties
 * serve the request handling in Page_Load. On every request, Page_Load fills in the master page's
 * title and content column and sets its menus and groups. On the first request it sets which
 * toolbar buttons show, tells the master page to populate its check lists, stores cheque
 * preferences, reporting currencies and the exchange rate type in ViewState, and binds the level
 * and document-type lists. On a postback it calls Maintain_amount instead. Every request ends by
 * copying the tab strip's selected index into a field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using iSherp_Core.GL;
using System.Windows.Forms;
using Telerik.Web.UI;
using alroRex.UserControls.CheckLists;
using alroRex.UserControls.CustomDrivedControls;
using System.Data;
using alroRex.WebGrid;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        #region Fields

        /// <summary>
        /// Reassigned at the end of every Page_Load from rdStrip.SelectedIndex. Because ASP.NET
        /// builds a new page instance for each request, this value lasts only for the current
        /// request. It is not kept across postbacks.
        /// </summary>
        private int index;
        private alroRex.UserControls.CheckLists.ChartOfAccountCheckList uca1;
        private alroRex.UserControls.CheckLists.ChartOfAccountCheckList uca2;
        private alroRex.UserControls.CheckLists.ChartOfAccountCheckList uca3;
        private alroRex.UserControls.CheckLists.ChartOfAccountCheckList uca4;

        #endregion

        #region Controls

        /// <summary>
        /// Toolbar control. Page_Load sets its button visibility only when the request is not a
        /// postback.
        /// </summary>
        protected alroRex.UserControls.TopControl TopControl;
        protected System.Web.UI.WebControls.Label lblGenVouchno;
        protected System.Web.UI.WebControls.Label lblGenChequeno;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Panel pnlNew;
        /// <summary>
        /// The tab strip whose SelectedIndex Page_Load copies into index. Page_Load reads it after
        /// the framework has loaded postback data, so on a postback it holds the tab the user
        /// selected.
        /// </summary>
        protected Telerik.Web.UI.RadTabStrip rdStrip;
        protected Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected Telerik.Web.UI.RadPageView RadPageViewBill;
        protected System.Web.UI.WebControls.Label lblbm_no;
        protected System.Web.UI.WebControls.TextBox txtbm_no;
        protected System.Web.UI.WebControls.Label lblVchtype;
        protected System.Web.UI.WebControls.DropDownList ddlVchType;
        protected System.Web.UI.WebControls.Label lblDate;
        protected Telerik.Web.UI.RadDatePicker dtDate;
        protected System.Web.UI.WebControls.Label lblTaxChallan;
        protected System.Web.UI.WebControls.CheckBox chkTaxCh;
        protected System.Web.UI.WebControls.Label lblSupp;
        protected alroRex.UserControls.CheckLists.SupplierCheckList SupplierCheckList;
        protected System.Web.UI.WebControls.TextBox txtSupp_Title;
        protected System.Web.UI.WebControls.Label lblCC1;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckList;
        protected System.Web.UI.WebControls.TextBox txtCC1;
        protected System.Web.UI.WebControls.Label lblSub;
        protected alroRex.UserControls.CheckLists.SubLedgerCheckList SubLedgerCheckList;
        protected System.Web.UI.WebControls.TextBox txtSub_Title;
        protected System.Web.UI.WebControls.Label lblSuppInv;
        protected System.Web.UI.WebControls.TextBox txtSuppInv;
        protected System.Web.UI.WebControls.Label lblSuppDate;
        protected Telerik.Web.UI.RadDatePicker rdSuppDate;
        protected System.Web.UI.WebControls.Label lblCreditdays;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtCredit_days;
        protected System.Web.UI.WebControls.Label lblSTax;
        protected System.Web.UI.WebControls.TextBox txtSTNo;
        protected System.Web.UI.WebControls.Label lblSTaxDt;
        protected Telerik.Web.UI.RadDatePicker rdSTaxDt;
        protected System.Web.UI.WebControls.Label lblCurrency;
        protected System.Web.UI.WebControls.DropDownList ddlCurrency;
        protected System.Web.UI.WebControls.Label lblDelDate;
        protected Telerik.Web.UI.RadDatePicker rdDeliveryDt;
        protected System.Web.UI.WebControls.Label lblExcl;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtExclST;
        protected System.Web.UI.WebControls.Label lblKnockOff;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtKnOffAmt;
        protected System.Web.UI.WebControls.Label lblExclST;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtSTAmt;
        protected System.Web.UI.WebControls.Label lblKnockOf;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtKnockOffAmt;
        protected System.Web.UI.WebControls.Label lblAgeBas;
        protected System.Web.UI.WebControls.DropDownList ddlAging;
        protected System.Web.UI.WebControls.TextBox txtAging;
        protected System.Web.UI.WebControls.Label lblrNarr;
        protected System.Web.UI.WebControls.TextBox txtVchrNarr;
        protected Telerik.Web.UI.RadGrid gv_Cheque;
        protected System.Web.UI.WebControls.Button TopAddNewCheque;
        protected System.Web.UI.WebControls.Button TopDeleteCheque;
        protected System.Web.UI.WebControls.Button TopCopyCheque;
        protected System.Web.UI.WebControls.RadioButtonList rdbSorSel;
        protected System.Web.UI.WebControls.Label lblSc;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtServiceChg;
        protected System.Web.UI.WebControls.Label lblLd;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtLoadingChg;
        protected System.Web.UI.WebControls.Label lblFc;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtFreightChg;
        protected System.Web.UI.WebControls.Label lblTd;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtTotDics;
        protected System.Web.UI.WebControls.Label lblPc;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtPackingChg;
        protected System.Web.UI.WebControls.Label lblNt;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericTxtBox txtNetTot;
        protected Telerik.Web.UI.RadPageView RadPageViewVoucher;
        protected System.Web.UI.WebControls.Label lblVchrType;
        protected System.Web.UI.WebControls.TextBox txtVchrType;
        protected System.Web.UI.WebControls.Label lblVchrno;
        protected System.Web.UI.WebControls.TextBox txtVchrno;
        protected System.Web.UI.WebControls.Label lblvchrNarr;
        protected System.Web.UI.WebControls.TextBox txtVchNarr;
        protected System.Web.UI.WebControls.Label lblvchrdt;
        protected Telerik.Web.UI.RadDatePicker rdvchrdt;
        protected System.Web.UI.WebControls.Label lblchkvchr;
        protected System.Web.UI.WebControls.CheckBox chkautorev;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Telerik.Web.UI.RadGrid gv_Vch;
        protected Telerik.Web.UI.RadPageView RadPageViewExcRate;
        protected System.Web.UI.WebControls.Label lblCurrency1;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency1;
        protected System.Web.UI.WebControls.Label lblCurrency2;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency2;
        protected System.Web.UI.WebControls.Label lblCurrency3;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency3;
        protected System.Web.UI.WebControls.Label lblCurrency4;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency4;
        protected System.Web.UI.WebControls.Label lblCurrency5;
        protected alroRex.UserControls.CustomDrivedControls.CustomNumericRateTxtBox txtCurrency5;
        protected Telerik.Web.UI.RadPageView RadPageViewAnalysis;
        protected System.Web.UI.WebControls.Panel pnlBankA;
        protected System.Web.UI.WebControls.Label lblA1;
        protected alroRex.UserControls.CheckLists.AnayalistCheckList ANAS_CODE;
        protected Telerik.Web.UI.RadTextBox txt1AD;
        protected System.Web.UI.WebControls.Label lblA2;
        protected alroRex.UserControls.CheckLists.Anayalist2CheckList ANAS2_CODE;
        protected Telerik.Web.UI.RadTextBox txt2AD;
        protected System.Web.UI.WebControls.Label lblA3;
        protected alroRex.UserControls.CheckLists.Anayalist3CheckList ANAS3_CODE;
        protected Telerik.Web.UI.RadTextBox txt3AD;
        protected System.Web.UI.WebControls.Label lblA4;
        protected alroRex.UserControls.CheckLists.Anayalist4CheckList ANAS4_CODE;
        protected Telerik.Web.UI.RadTextBox txt4AD;
        protected System.Web.UI.WebControls.Label lblA5;
        protected alroRex.UserControls.CheckLists.Anayalist5CheckList ANAS5_CODE;
        protected Telerik.Web.UI.RadTextBox txt5AD;
        protected Telerik.Web.UI.RadPageView RadPageViewAttachments;
        protected System.Web.UI.UpdatePanel UpdatePanel3;
        protected Telerik.Web.UI.RadGrid gv_attach;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Button Button3;
        protected System.Web.UI.WebControls.Panel pnlList;
        protected System.Web.UI.WebControls.DropDownList ddlDocType;
        protected System.Web.UI.WebControls.DropDownList ddlLevel;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected Telerik.Web.UI.RadGrid gv_lstBills;
        protected Telerik.Web.UI.RadAjaxPanel pnl;
        protected System.Web.UI.WebControls.Label lblAmt;
        protected Telerik.Web.UI.RadNumericTextBox txtTotalAmt;
        protected System.Web.UI.WebControls.Label lblWht;
        protected Telerik.Web.UI.RadNumericTextBox txtWhtAmt;
        protected System.Web.UI.WebControls.Label lblStsp;
        protected Telerik.Web.UI.RadNumericTextBox txtStspAmnt;
        protected System.Web.UI.WebControls.Button btnOk;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected System.Web.UI.WebControls.Label lblAlert;
        protected System.Web.UI.WebControls.Button Button1;

        #endregion

        #region Properties

        /// <summary>
        /// DataSet kept in ViewState, so it is serialized into the page's state and returned on the
        /// next postback. The getter yields null until a value has been assigned. Page_Load never
        /// assigns it.
        /// </summary>
        public DataSet _dtPaidTo
        {
            get
            {
                // A stored value that is not a DataSet makes the cast throw InvalidCastException
                // rather than return null.
                if (ViewState["_dtPaidTo"] != null)
                    return (System.Data.DataSet)ViewState["_dtPaidTo"];
                else return null;
            }
            set
            {
                ViewState["_dtPaidTo"] = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the master DataSet from vchr.GetChequePreferences(). It is stored once on the
        /// first request and read back from ViewState on postbacks, so the call does not have to be
        /// repeated.
        /// </summary>
        public DataSet _dsPreference
        {
            get
            {
                // Same pattern as _dtPaidTo: null when the key is absent, otherwise a cast that
                // throws if the stored object is not a DataSet.
                if (ViewState["_dsPreference"] != null)
                    return (System.Data.DataSet)ViewState["_dsPreference"];
                else return null;
            }
            set
            {
                ViewState["_dsPreference"] = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the master DataSet from Currencies.GetGLRptConfigureCurrencies(). Like the other
        /// DataSet properties, it is written on the first request and round-tripped through
        /// ViewState after that.
        /// </summary>
        public DataSet _RptCurr
        {
            get
            {
                if (ViewState["_RptCurr"] != null)
                    return (System.Data.DataSet)ViewState["_RptCurr"];
                else return null;
            }
            set
            {
                ViewState["_RptCurr"] = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// String returned by vchr.GetExchangeRateType() on the first request and kept in ViewState
        /// under the key "type".
        /// </summary>
        public string type
        {
            get
            {
                // Casting a stored null to string would also give null. The explicit branch makes
                // the absent-key case obvious. A stored value of another type throws on the cast.
                if (ViewState["type"] != null)
                {
                    return ((string)(ViewState["type"]));
                }
                else return null;
            }

            set
            {
                ViewState["type"] = value;
            }
        }

        #endregion
        #region Methods

        /// <summary>
        /// The steps before the postback check run on every request, and the final index assignment
        /// also runs every time. Only the block guarded by IsPostBack differs between a first
        /// request and a postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // FindControl returns null when the master page has no control with this ID. The next
            // line would then throw NullReferenceException. A control of another type makes the
            // cast throw InvalidCastException.
            HtmlGenericControl content1 = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            content1.InnerText = "Bill";

            #region Local MasterPage Content

            // Shows the master page's content column. This runs on every request, not just the
            // first, so a postback does not leave it hidden.
            HtmlGenericControl content2 = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            content2.Visible = true;
            // Passes the master page and the fixed arguments shown to the shared UX helpers. These
            // calls also run on every request, before the postback branch.
            UXUtilities.ShowMenus(Master, 0, 2, 3);
            UXUtilities.ShowGroups(Master, 0);

            #endregion

            #region Page First Load Event

            // First-request setup. Values written here are the only place the ViewState properties
            // get their data. The code after this block reads the tab strip, which has no
            // first-load dependency.
            if (!IsPostBack)
            {
                #region SetTopControl

                // Toolbar layout for this page: Save, Delete, Edit, New, Close, Verify and Post
                // are shown. Refresh, Save As, Undo, Add New, View, Unverify, Cancel and Clear are
                // hidden. The check-list activation flags set on the master page after this block
                // are assigned in the same first-request pass.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopUndoVisible = false;
                TopControl.TopSaveVisible = true;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopCancelVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopDeleteVisible = true;
                TopControl.TopEditVisible = true;
                TopControl.TopNewVisible = true;
                TopControl.TopCloseVisible = true;
                TopControl.TopVerifyVisible = true;
                TopControl.TopPostVisible = true;
                #endregion

                #region CheckListActivation

                ((AlroRex)this.Master).populateCOAList = true;
                ((AlroRex)this.Master).populateCCList = true;
                ((AlroRex)this.Master).populateSUBList = true;
                ((AlroRex)this.Master).populateANA1List = true;
                ((AlroRex)this.Master).populateANA2List = true;
                ((AlroRex)this.Master).populateANA3List = true;
                ((AlroRex)this.Master).populateANA4List = true;
                ((AlroRex)this.Master).populateANA5List = true;
                #endregion

                // The result is cast to DataSet. A non-DataSet master object throws here before
                // anything is stored. Storing it in ViewState makes the whole DataSet part of the
                // page's serialized state on every later round trip.
                _dsPreference = (DataSet)vchr.GetChequePreferences().GetMaster();
                // Reporting-currency configuration, loaded once and carried in ViewState through
                // _RptCurr for later postbacks.
                _RptCurr = (DataSet)Currencies.GetGLRptConfigureCurrencies().GetMaster();
                // Exchange rate type, stored through the type property. It is fetched after the
                // preference and currency DataSets and before the list bindings.
                type = vchr.GetExchangeRateType();

                // Both binding calls are made only on the first request. They run after the three
                // ViewState-backed values above are already set.
                BindLevel();
                BindDocType();
            }
            else
            {
                // On a postback the first-load setup is skipped and Maintain_amount runs instead.
                // By this point the framework has loaded posted form values into the controls.
                Maintain_amount();
            }
            #endregion

            // Runs after either branch, so index holds the currently selected tab on first loads
            // and postbacks alike. A strip with no selected tab gives whatever SelectedIndex
            // reports for that case.
            index = rdStrip.SelectedIndex;
        }
        #endregion
    }
}
