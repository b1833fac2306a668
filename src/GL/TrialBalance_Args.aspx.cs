using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Transactions;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.Drawing.Printing;
using iSherp_Core.DBTools.ConnectionFactory;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml.Serialization;
using System.Xml.Schema;
using Telerik.Web.UI;
using alroRex.UserControls.CheckLists;

namespace alroRex.GL
{
    public class TrialBalance_Args : System.Web.UI.Page
    {
        /// <summary>
        /// Cost-center level widths. Page_Load replaces this initial array with the business
        /// layer's result and copies it to Session["LevelWidth_CC"]. Page fields are rebuilt on
        /// every request, so DscrtCstCntr_ItemDataBound reads the widths from session on later
        /// postbacks, not from this field.
        /// </summary>
        private int[] levelWidth_CC = new int[20];
        private int[] levelWidthCC = new int[20];
        private int[] levelWidthVT = new int[31];
        /// <summary>
        /// Chart-of-account level widths. They are set on first load and again in btnPdf_Click, and
        /// each time they are copied into Session["LevelWidth"], which the account grids'
        /// row-binding handlers read when masking codes.
        /// </summary>
        private int[] levelWidth = new int[31];
        IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
        /// <summary>
        /// Site code, current period and current year are read from UXUtilities each time the page
        /// object is built, so once per request. siteCode goes to the report as a parameter, while
        /// currentPer and Curr_Year become query arguments in GetSetvalue's period conditions.
        /// </summary>
        string siteCode = UXUtilities.SiteCode;
        iSherp_Core.GL.IBLCalendar _calendar = new GLSetup.Calendar();
        int currentPer = UXUtilities.Curr_Per;
        string Curr_Year = UXUtilities.Curr_Year;
        /// <summary>
        /// Set only inside GetSetvalue: it takes the CR_CODE of the reporting-currency row whose
        /// title matches the ddl_Currency choice, and that code becomes the VD_CURR_CODE argument.
        /// </summary>
        string currencycode;
        /// <summary>
        /// Currency business object. On first load it supplies the reporting and configured
        /// currency lists. In btnPdf_Click it turns each ticked currency title back into a code
        /// through GetTitleWiseCode.
        /// </summary>
        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        IBLSecChartOfAccount Sec_BL = new GLSetup.SecChartOfAccount_BL();
        IBLCostOfCenters _blcc = new GLSetup.CostCenters();
        /// <summary>
        /// Field-level chart-of-account object used by btnPdf_Click and by the status, type and
        /// nature handlers. Page_Load and GCOA_NeedDataSource create their own local instances
        /// instead.
        /// </summary>
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        IBLVoucherType Vcbhr_rptBL = new GLSetup.VoucherType();
        /// <summary>
        /// Report-filter objects used by the discrete-grid handlers. filter serves the cost-center
        /// grid's status, type and sort queries; filterCOA serves the account grid's status, type
        /// and nature queries.
        /// </summary>
        RptIBLCostOfCenters filter = new GLSetup.RptCostCenters();
        RptIBLChartOfAccount filterCOA = new GLSetup.RptChartOfAccount();
        /// <summary>
        /// Several handlers reuse this as a scratch holder for one paged grid result. Each handler
        /// assigns it before reading it, so nothing carries over from one handler to another.
        /// </summary>
        IEnvelope _Envelope = new Envelope();
        IEnvelope setDa = new Envelope();
        IEnvelope _VT = new Envelope();
        System.Collections.ArrayList trimvalue = new System.Collections.ArrayList();

        /// <summary>
        /// Reporting-currency dataset kept in ViewState so it survives postbacks without a second
        /// fetch. Page_Load fills it once, GetSetvalue filters it by title to find a currency code,
        /// and btnPdf_Click lists every title in it for the report.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                // The getter yields null when the key has never been stored on this page, for
                // example before the first full load has run.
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

        /// <summary>
        /// Subscribes to the checklists' setvalue events so that picking a code also fills the
        /// neighbouring title box. OnInit calls this on every request, because event subscriptions
        /// are not kept between postbacks and must exist before control events are raised.
        /// </summary>
        private void addEventHandlers()
        {
            ChartOfAccountCheckListFrom.setvalue += new System.EventHandler(VD_CODE_TextChangedFrom);
            ChartOfAccountCheckListTo.setvalue += new System.EventHandler(VD_CODE_TextChangedTo);
        }
        /// <summary>
        /// The secondary-chart pickers write into the same two title boxes as the primary account
        /// pickers wired above.
        /// </summary>
        private void addEventHandlersSCOA()
        {
            ISecCOACheckListFrom.setvalue += new System.EventHandler(VD_SCOA_TextChangedFrom);
            ISecCOACheckListTo.setvalue += new System.EventHandler(VD_SCOA_TextChangedTo);
        }
        /// <summary>
        /// Each analysis pair needs its own handlers because the five analysis pickers are
        /// different control types, each with its own Title property.
        /// </summary>
        private void addEventHandlersAnaLysis1()
        {
            AnayalistCheckListFrom.setvalue += new System.EventHandler(VD_Ana_TextChangedFrom);
            AnayalistCheckListTo.setvalue += new System.EventHandler(VD_Ana_TextChangedTo);
        }
        private void addEventHandlersAnaLysis2()
        {
            Anayalist2CheckListFrom.setvalue += new System.EventHandler(VD_Ana2_TextChangedFrom);
            Anayalist2CheckListTo.setvalue += new System.EventHandler(VD_Ana2_TextChangedTo);
        }
        private void addEventHandlersAnaLysis3()
        {
            Anayalist3CheckListFrom.setvalue += new System.EventHandler(VD_Ana3_TextChangedFrom);
            Anayalist3CheckListTo.setvalue += new System.EventHandler(VD_Ana3_TextChangedTo);
        }
        private void addEventHandlersAnaLysis4()
        {
            Anayalist4CheckListFrom.setvalue += new System.EventHandler(VD_Ana4_TextChangedFrom);
            Anayalist4CheckListTo.setvalue += new System.EventHandler(VD_Ana4_TextChangedTo);
        }
        private void addEventHandlersAnaLysis5()
        {
            Anayalist5CheckListFrom.setvalue += new System.EventHandler(VD_Ana5_TextChangedFrom);
            Anayalist5CheckListTo.setvalue += new System.EventHandler(VD_Ana5_TextChangedTo);
        }
        /// <summary>
        /// The cost-center pickers feed titleFromCC and titleToCC through VD_CC_TextChangedFrom and
        /// VD_CC_TextChangedTo.
        /// </summary>
        private void addEventHandlersCC()
        {
            CostOfCenterCheckListFrom.setvalue += new System.EventHandler(VD_CC_TextChangedFrom);
            CostOfCenterCheckListTo.setvalue += new System.EventHandler(VD_CC_TextChangedTo);
        }
        #region :: Controls  ::

        protected System.Web.UI.WebControls.HiddenField cc_frm_code;
        protected System.Web.UI.WebControls.HiddenField cc_frm_title;
        protected System.Web.UI.WebControls.HiddenField cc_to_code;
        protected System.Web.UI.WebControls.HiddenField cc_to_title;
        protected System.Web.UI.WebControls.HiddenField AccountCode;
        protected System.Web.UI.WebControls.HiddenField AccountTitle;
        protected System.Web.UI.WebControls.HiddenField SecCOA;
        protected System.Web.UI.WebControls.HiddenField AnaCode_HiddenField;
        protected System.Web.UI.WebControls.HiddenField AnaTitle_HiddenField;
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected Telerik.Web.UI.RadPageView RadPageViewGeneral;
        /// <summary>
        /// Balance type. GetSetvalue and the title logic treat values "0" and "3" as from-to ranges
        /// and "1" and "2" as single-point balances. The selection also reaches the report as the
        /// OpeningBalance and OpnActCls parameters.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList RBTrialBal;
        /// <summary>
        /// Three items whose enabled state follows the balance type: "0" leaves only item 1, "3"
        /// only item 2, and "1" or "2" only item 0. The selected value goes to the report as the
        /// WhichAcc parameter.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList RBWhichAccount;
        protected System.Web.UI.WebControls.DropDownList ddPost;
        protected System.Web.UI.WebControls.DropDownList ddVerify;
        protected System.Web.UI.WebControls.RadioButtonList RBView;
        /// <summary>
        /// Report basis: "0" works from accounting periods and "1" from the two date pickers; most
        /// handlers and GetSetvalue branch on this value first.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList RBSelect;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        /// <summary>
        /// Period scope under the period basis. GetSetvalue reads "0" as the whole current year,
        /// "1" as the From to To period range and "2" as the current period alone.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList RBPeriod;
        protected System.Web.UI.WebControls.Label lblFrom;
        protected Telerik.Web.UI.RadComboBox ddl_PerFrom;
        protected System.Web.UI.WebControls.Label lblTo;
        protected Telerik.Web.UI.RadComboBox ddl_PerTo;
        protected System.Web.UI.WebControls.Label LabelFrom;
        protected Telerik.Web.UI.RadDatePicker fromDate;
        protected System.Web.UI.WebControls.Label LabelTo;
        protected Telerik.Web.UI.RadDatePicker toDate;
        protected System.Web.UI.WebControls.CheckBox chckSpaceTotal;
        protected System.Web.UI.WebControls.CheckBox chckLine;
        protected System.Web.UI.WebControls.Label lblDataEntr;
        /// <summary>
        /// Single reporting-currency filter. Index 0 is the inserted all-currencies item, which
        /// GetSetvalue treats as no currency condition; other indexes also pick fixed labels in the
        /// report title.
        /// </summary>
        protected Telerik.Web.UI.RadComboBox ddl_Currency;
        protected System.Web.UI.WebControls.Label lblShowReport;
        /// <summary>
        /// Currency columns to display. Index 0 is the inserted "As entered by user" item, and the
        /// rest carry currency titles as both text and value, which btnPdf_Click maps to codes.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBoxList ddl_Currency11;
        protected System.Web.UI.WebControls.RadioButtonList RBCalculateReport;
        protected System.Web.UI.WebControls.RadioButtonList RBSortOn;
        protected Telerik.Web.UI.RadPageView RadPageViewDiscreteChartAcc;
        protected Telerik.Web.UI.RadAjaxPanel pnlList;
        protected System.Web.UI.WebControls.RadioButtonList RBAccountCode;
        protected System.Web.UI.WebControls.Label lblBasis;
        /// <summary>
        /// Account basis. The inserted first item, "Chart of Account", selects the primary chart;
        /// any other item selects a secondary chart. The code compares the item text, not its
        /// value, to tell them apart.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList ddBasis;
        /// <summary>
        /// Detail or group choice. GetSetvalue turns value "1" or "2" into a CA_TYPE condition with
        /// that same value, and "2" also disables the level inputs.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList DetailandGroup;
        protected System.Web.UI.WebControls.Label LblfromACC;
        protected alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected alroRex.UserControls.CheckLists.ISecCOACheckList ISecCOACheckListFrom;

        protected Telerik.Web.UI.RadTextBox txtFrom_title;
        protected System.Web.UI.WebControls.Label LbltoACC;
        protected alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected alroRex.UserControls.CheckLists.ISecCOACheckList ISecCOACheckListTo;

        protected Telerik.Web.UI.RadTextBox txtTo_title;
        protected System.Web.UI.WebControls.CheckBox chcklevel;
        protected System.Web.UI.WebControls.Label lblLevelupto;
        /// <summary>
        /// Level limit, read as text. "0" adds no level condition in GetSetvalue; any other value
        /// must parse as a decimal, and chcklevel decides between an exact and an upper-bound
        /// match.
        /// </summary>
        protected Telerik.Web.UI.RadNumericTextBox RadNumericTextBox1;
        protected System.Web.UI.WebControls.CheckBox chckSeperatePage;
        protected System.Web.UI.WebControls.CheckBox chckYearandvchr;
        protected System.Web.UI.WebControls.CheckBox chckYearandvchrOPB;
        protected System.Web.UI.WebControls.Panel COAGRIDSHOW;
        protected System.Web.UI.WebControls.RadioButtonList RbStatus;
        protected System.Web.UI.WebControls.RadioButtonList RBTyp;
        protected Telerik.Web.UI.RadComboBox RDCNAture;
        /// <summary>
        /// Discrete account grid. Each row's COACheckBox1 marks an account, and both Validates and
        /// GetSetvalue read the CA_ACC_CODE data key of checked rows on the page currently shown.
        /// </summary>
        protected Telerik.Web.UI.RadGrid GCOA_Discrete;
        protected Telerik.Web.UI.RadGrid grd_imprt_COA;
        protected Telerik.Web.UI.RadPageView RadPageViewDiscreteCC;
        protected Telerik.Web.UI.RadAjaxPanel pnlListCC;
        protected System.Web.UI.WebControls.RadioButtonList RBCostCentr;
        protected System.Web.UI.WebControls.Label lblFromCC;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;

        protected Telerik.Web.UI.RadTextBox titleFromCC;
        protected System.Web.UI.WebControls.Label lblToCC;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;

        protected Telerik.Web.UI.RadTextBox titleToCC;
        protected System.Web.UI.WebControls.CheckBox chckCostCntr;
        protected System.Web.UI.WebControls.Panel CCSHOWGRID;
        protected System.Web.UI.WebControls.RadioButtonList RBStatusCC;
        protected System.Web.UI.WebControls.RadioButtonList RbTypeCC;
        protected System.Web.UI.WebControls.RadioButtonList RBSortBy;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPnlDscrtCstCntr;
        /// <summary>
        /// Discrete cost-center grid. Rows are picked with a CheckBox1 control, and GetSetvalue
        /// reads them through the CC_COSTCNTR_CODE data key.
        /// </summary>
        protected Telerik.Web.UI.RadGrid RadGridDscrtCstCntr;
        protected Telerik.Web.UI.RadPageView RadPageViewDiscreteVchr;
        protected Telerik.Web.UI.RadAjaxPanel pnlListVT;
        protected System.Web.UI.WebControls.RadioButtonList RBVchrTyp;
        /// <summary>
        /// Discrete voucher-type grid. When RBVchrTyp is at index 1, its checked CheckBox1 rows
        /// supply VT_CODE data keys to GetSetvalue.
        /// </summary>
        protected Telerik.Web.UI.RadGrid VouchrType_Discrete;
        protected Telerik.Web.UI.RadPageView RadPageViewAnalysisSel;
        protected Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;
        protected System.Web.UI.WebControls.RadioButtonList RBAnalysis;
        protected System.Web.UI.WebControls.Label lblFromAnalysis;
        protected alroRex.UserControls.CheckLists.AnayalistCheckList AnayalistCheckListFrom;

        protected Telerik.Web.UI.RadTextBox ttileAnafrom;
        protected System.Web.UI.WebControls.Label lblToAnalysis;
        protected alroRex.UserControls.CheckLists.AnayalistCheckList AnayalistCheckListTo;

        protected Telerik.Web.UI.RadTextBox ttileAnato;
        protected System.Web.UI.WebControls.RadioButtonList RBAna2;
        protected System.Web.UI.WebControls.Label Label1;
        protected alroRex.UserControls.CheckLists.Anayalist2CheckList Anayalist2CheckListFrom;

        protected Telerik.Web.UI.RadTextBox titleAna2from;
        protected System.Web.UI.WebControls.Label Label2;
        protected alroRex.UserControls.CheckLists.Anayalist2CheckList Anayalist2CheckListTo;

        protected Telerik.Web.UI.RadTextBox titleAna2to;
        protected System.Web.UI.WebControls.RadioButtonList RBAna3;
        protected System.Web.UI.WebControls.Label Label3;
        protected alroRex.UserControls.CheckLists.Anayalist3CheckList Anayalist3CheckListFrom;

        protected Telerik.Web.UI.RadTextBox titleAna3from;
        protected System.Web.UI.WebControls.Label Label4;
        protected alroRex.UserControls.CheckLists.Anayalist3CheckList Anayalist3CheckListTo;

        protected Telerik.Web.UI.RadTextBox titleAna3to;
        protected System.Web.UI.WebControls.RadioButtonList RBAna4;
        protected System.Web.UI.WebControls.Label Label5;
        protected alroRex.UserControls.CheckLists.Anayalist4CheckList Anayalist4CheckListFrom;

        protected Telerik.Web.UI.RadTextBox titleAna4from;
        protected System.Web.UI.WebControls.Label Label6;
        protected alroRex.UserControls.CheckLists.Anayalist4CheckList Anayalist4CheckListTo;

        protected Telerik.Web.UI.RadTextBox titleAna4to;
        protected System.Web.UI.WebControls.RadioButtonList RBAna5;
        protected System.Web.UI.WebControls.Label Label7;
        protected alroRex.UserControls.CheckLists.Anayalist5CheckList Anayalist5CheckListFrom;

        protected Telerik.Web.UI.RadTextBox titleAna5from;
        protected System.Web.UI.WebControls.Label Label8;
        protected alroRex.UserControls.CheckLists.Anayalist5CheckList Anayalist5CheckListTo;

        protected Telerik.Web.UI.RadTextBox titleAna5to;
        #endregion :: Controls ::

        /// <summary>
        /// Every request sets the master page title, menus and groups and resets the message. Only
        /// the first request sets the initial control state and binds the lists and grids; later
        /// postbacks keep those through view state.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The master page must contain controls with these IDs. A missing one leaves the cast
            // result null, and the property set that follows fails.
            HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
            title.InnerText = "Trial Balance";
            HtmlGenericControl divBody = (HtmlGenericControl)Master.FindControl("contentcolumn");
            divBody.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 2);
            UXUtilities.ShowGroups(Master, 0);

         
            // Resetting the message and both icons here means a warning stays visible only for the
            // postback that raised it.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            if (!IsPostBack)
            {
                imgsuccess.Visible = false;
                imgerror.Visible = false;

                imgerror.Visible = false;
                chckYearandvchrOPB.Enabled = true;
                //Setting Width For Auto Search Fields//
                ChartOfAccountCheckListFrom.Width = 200;
                ChartOfAccountCheckListTo.Width = 200;

                ISecCOACheckListFrom.Width = 200;
                ISecCOACheckListTo.Width = 200;
               
                //Disabling the Autosearch Fields During At The First Instance//
                ChartOfAccountCheckListFrom.modalEnabled(false);
                // Account pickers start disabled; RBAccountCode_SelectedIndexChanged enables them
                // when account mode "1" is chosen.
                ChartOfAccountCheckListTo.modalEnabled(false);

                // The secondary-chart pickers stay hidden until ddBasis selects a secondary chart.
                ISecCOACheckListFrom.Visible = false;
                ISecCOACheckListTo.Visible = false;
              
                txtFrom_title.Enabled = false;
                txtTo_title.Enabled = false;
                // The cost-center checkbox is enabled only when RBCostCentr switches to its range
                // mode "1".
                chckCostCntr.Enabled = false;
                //Disabling the Autosearch Fields In the Analysis Subtab//
                AnayalistCheckListFrom.modalEnabled(false);
                AnayalistCheckListTo.modalEnabled(false);
                Anayalist2CheckListFrom.modalEnabled(false);
                Anayalist2CheckListTo.modalEnabled(false);
                Anayalist3CheckListFrom.modalEnabled(false);
                Anayalist3CheckListTo.modalEnabled(false);
                Anayalist4CheckListFrom.modalEnabled(false);
                Anayalist4CheckListTo.modalEnabled(false);
                Anayalist5CheckListFrom.modalEnabled(false);
                Anayalist5CheckListTo.modalEnabled(false);
                ttileAnafrom.Enabled = false;
                ttileAnato.Enabled = false;
                titleAna2from.Enabled = false;
                titleAna2to.Enabled = false;
                titleAna3from.Enabled = false;
                titleAna3to.Enabled = false;
                titleAna4from.Enabled = false;
                titleAna4to.Enabled = false;
                titleAna5from.Enabled = false;
                titleAna5to.Enabled = false;

                RBAna2.Enabled = false;
                RBAna3.Enabled = false;
                RBAna4.Enabled = false;
                RBAna5.Enabled = false;
                //Disabling the Autosearch Fields During At The First Instance//
                CostOfCenterCheckListFrom.modalEnabled(false);
                // Cost-center pickers and their title boxes start disabled, matching RBCostCentr
                // mode "0", which adds no cost-center condition.
                CostOfCenterCheckListTo.modalEnabled(false);

                titleFromCC.Enabled = false;
                titleToCC.Enabled = false;

                // Period combos and date pickers start disabled. The RBTrialBal, RBSelect and
                // RBPeriod handlers switch them on for the chosen basis and scope.
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
    
                // This initial state matches what RBTrialBal_SelectedIndexChanged sets for balance
                // type "0", where only item 1 is available.
                RBWhichAccount.Items[0].Enabled = false;
                RBWhichAccount.Items[2].Enabled = false;
                RBWhichAccount.Items[1].Enabled = true;

                fromDate.Enabled = false;
                toDate.Enabled = false;
 
                // The discrete grids and their panels start hidden; each is shown only when its
                // own radio list selects discrete mode.
                GCOA_Discrete.Visible = false;
                RadGridDscrtCstCntr.Visible = false;
                VouchrType_Discrete.Visible = false;
                COAGRIDSHOW.Visible = false;
                CCSHOWGRID.Visible = false;

                ///Get the Level Width of COA from the Manual///
                IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
                // The widths go to session as well as the field. The row-binding handlers run on
                // later requests, where this field holds only its fresh initial array.
                levelWidth = _bl.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;

                // One period dataset for the current year feeds both period combos. CL_PER is the
                // value, which Validates and GetSetvalue parse as a number; CL_TITLE is the
                // display text used in the report title.
                DataSet dsPr = vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();

                ddl_PerFrom.DataSource = dsPr;
                ddl_PerFrom.DataValueField = (string)"CL_PER";
                ddl_PerFrom.DataTextField = (string)"CL_TITLE";
                ddl_PerFrom.DataBind();
               
                ddl_PerTo.DataSource = dsPr;
                ddl_PerTo.DataValueField = (string)"CL_PER";
                ddl_PerTo.DataTextField = (string)"CL_TITLE";
                ddl_PerTo.DataBind();

                ddl_PerTo.SelectedValue = null;
                // The To combo defaults to the current period from UXUtilities, while the From
                // combo stays on its first bound item.
                ddl_PerTo.SelectedValue = UXUtilities.Curr_Per.ToString();

                //CURRENCY DATA 
                _dsReportingCurrency = _blFC.GetAllFcRateType().GetMaster();
                //foreign Currency
                DataSet dsFCRate = _blFC.GetGLRptConfigureCurrencies().GetMaster();
                // The combo is bound only when the configured-currency table has rows, but the
                // all-currencies item is inserted at index 0 either way, so that index always
                // means no currency filter.
                if (dsFCRate.Tables[0] != null && dsFCRate.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = dsFCRate;
                    ddl_Currency.DataValueField = (string)"CR_CODE";
                    ddl_Currency.DataTextField = (string)"CR_TITLE";
                    ddl_Currency.DataBind();
                }
                ddl_Currency.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("--All Currencies--"));

                if (dsFCRate.Tables[0] != null && dsFCRate.Tables[0].Rows.Count > 0)
                {
                    // Both text and value are the currency title. btnPdf_Click passes the value to
                    // GetTitleWiseCode to get the code the report receives.
                    ddl_Currency11.DataSource = dsFCRate.Tables[0];
                    ddl_Currency11.DataTextField = dsFCRate.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.DataValueField = dsFCRate.Tables[0].Columns["CR_TITLE"].ToString();
                    ddl_Currency11.SelectedIndex = 0;
                    ddl_Currency11.DataBind();
                }
              
                // Inserted after binding, so it sits at index 0. btnPdf_Click counts it like any
                // other item when it builds the true/false display flags and the page-width count.
                ddl_Currency11.Items.Insert(0, new System.Web.UI.WebControls.ListItem("As entered by user"));

                //Chart of account as Basis dropdown//
                DataSet dsSec = Sec_BL.GetAll().GetMaster();
                ddBasis.DataSource = dsSec;
                ddBasis.DataValueField = "SM_SECCOA_CODE";
                ddBasis.DataTextField = "SM_TITLE";
                ddBasis.DataBind();

                // Value "0" marks the primary chart, but later code checks the text "Chart of
                // Account", so this label must stay the same as the text in those comparisons.
                ddBasis.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Chart of Account", "0"));

                //Display Grid of COA in 1st view//
                string coacode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                string coadescpt = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int pageindex = GCOA_Discrete.CurrentPageIndex;
                int psize = GCOA_Discrete.PageSize;

                _Envelope = _bl.GridPopulationResult(pageindex, psize, coacode, coadescpt);
                DataSet dscoa = _Envelope.GetMaster();
                // The envelope's detail is cast straight to int, so the business layer must return
                // a boxed int total there.
                int vcoa = (int)_Envelope.GetDetail();

                // VirtualItemCount with custom paging lets the pager show all pages, for example
                // 57 rows as 6 pages of 10, while only the current page's rows are bound. An empty
                // result leaves the grid unbound.
                if (dscoa.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = dscoa;
                    GCOA_Discrete.VirtualItemCount = vcoa;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }

                //Get Level width of Cost Centers//
                levelWidth_CC = _blcc.GetCOCLevelsWidthCC();
                // Saved for DscrtCstCntr_ItemDataBound, which masks cost-center codes on this
                // request and on later ones.
                Session["LevelWidth_CC"] = levelWidth_CC;

                //Get Masked Codes from the COC//
                string mask = _blcc.GetMaskedStringCC(levelWidth_CC);

                //Display the Grid of Cost Centers During The Initial Display//
                iSherp_Core.IEnvelope _EnvelopeCC = new Envelope();
                string codecc = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_COSTCNTR_CODE").CurrentFilterValue;
                string desccc = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_DESC").CurrentFilterValue;
                int pageindexCC = RadGridDscrtCstCntr.CurrentPageIndex;
                int psizeCC = RadGridDscrtCstCntr.PageSize;

                // Same paging pattern as the account grid, except that the cost-center grid is
                // bound even when the page has no rows.
                _EnvelopeCC = _blcc.GridPopulationResult(pageindexCC, psizeCC, codecc, desccc);
                var dscc = _EnvelopeCC.GetMaster();
                int vcount = (int)_EnvelopeCC.GetDetail();

                RadGridDscrtCstCntr.VirtualItemCount = vcount;
                RadGridDscrtCstCntr.AllowPaging = true;
                RadGridDscrtCstCntr.AllowCustomPaging = true;
                RadGridDscrtCstCntr.DataSource = dscc;
                RadGridDscrtCstCntr.DataBind();

                //Display the Grid of Voucher Types During The Initial Off Action//
                IBLVoucherType _bls = new VoucherType();
                
                // GVchrTypeGridPopulationCustomPaging only sets the data source, so the explicit
                // DataBind is needed here because the call is made outside a NeedDataSource event.
                GVchrTypeGridPopulationCustomPaging("VT_CODE", "VT_TITLE", VouchrType_Discrete, _bls);
                VouchrType_Discrete.DataBind();

                pnlList.Visible = true;
            }
        }

        /// <summary>
        /// Wires all checklist events during initialization, before the page processes postback
        /// data and raises control events, so a title box updates on the same postback as the pick.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
            addEventHandlersAnaLysis1();
            addEventHandlersAnaLysis2();
            addEventHandlersAnaLysis3();
            addEventHandlersAnaLysis4();
            addEventHandlersAnaLysis5();
            addEventHandlersCC();
            addEventHandlersSCOA();
        }

      
        #region :: TextBox Event Handlers on CheckList   ::
        /// <summary>
        /// When the From account picker reports a choice, its Coa_title is copied into
        /// txtFrom_title. The other handlers in this region follow the same pattern for their own
        /// picker and title box.
        /// </summary>
        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            ChartOfAccountCheckList temp = sender as ChartOfAccountCheckList;
            txtFrom_title.Text = temp.Coa_title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("txtFrom_title");
        }
        protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            ChartOfAccountCheckList temp = sender as ChartOfAccountCheckList;
            txtTo_title.Text = temp.Coa_title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("txtTo_title");
        }
        /// <summary>
        /// Analysis pickers expose their description through Title rather than Coa_title.
        /// </summary>
        protected void VD_Ana_TextChangedFrom(object sender, EventArgs e)
        {
            AnayalistCheckList temp = sender as AnayalistCheckList;
            ttileAnafrom.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("ttileAnafrom");
        }
        protected void VD_Ana_TextChangedTo(object sender, EventArgs e)
        {
            AnayalistCheckList temp = sender as AnayalistCheckList;
            ttileAnato.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("ttileAnato");
        }
        protected void VD_Ana2_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist2CheckList temp = sender as Anayalist2CheckList;
            titleAna2from.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleAna2from");
        }
        protected void VD_Ana2_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist2CheckList temp = sender as Anayalist2CheckList;
            titleAna2to.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleAna2to");
        }
        protected void VD_Ana3_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist3CheckList temp = sender as Anayalist3CheckList;
            titleAna3from.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleAna3from");
        }
        protected void VD_Ana3_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist3CheckList temp = sender as Anayalist3CheckList;
            titleAna3to.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleAna3to");
        }
        protected void VD_Ana4_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist4CheckList temp = sender as Anayalist4CheckList;
            titleAna4from.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleAna4from");
        }
        protected void VD_Ana4_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist4CheckList temp = sender as Anayalist4CheckList;
            titleAna4to.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleAna4to");
        }
        protected void VD_Ana5_TextChangedFrom(object sender, EventArgs e)
        {
            Anayalist5CheckList temp = sender as Anayalist5CheckList;
            titleAna5from.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleAna5from");
        }
        protected void VD_Ana5_TextChangedTo(object sender, EventArgs e)
        {
            Anayalist5CheckList temp = sender as Anayalist5CheckList;
            titleAna5to.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleAna5to");
        }
        /// <summary>
        /// Cost-center pickers reuse the Coa_title property name for their description.
        /// </summary>
        protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
        {
            CostOfCenterCheckList temp = sender as CostOfCenterCheckList;
            titleFromCC.Text = temp.Coa_title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleFromCC");
        }
        /// <summary>
        /// The secondary-chart pickers write into the same title boxes as the primary account
        /// pickers, so whichever basis was used last fills txtFrom_title and txtTo_title.
        /// </summary>
        protected void VD_SCOA_TextChangedFrom(object sender, EventArgs e)
        {
            ISecCOACheckList temp = sender as ISecCOACheckList;
            txtFrom_title.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("txtFrom_title");
        }
        protected void VD_SCOA_TextChangedTo(object sender, EventArgs e)
        {
            ISecCOACheckList temp = sender as ISecCOACheckList;
            txtTo_title.Text = temp.Title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("txtTo_title");
        }
        protected void VD_CC_TextChangedTo(object sender, EventArgs e)
        {
            CostOfCenterCheckList temp = sender as CostOfCenterCheckList;
            titleToCC.Text = temp.Coa_title;
            RadTextBox lbllTitle = (RadTextBox)this.FindControl("titleToCC");
        }
        #endregion :: TextBox Event Handlers on CheckList   ::
      
        #region :: COA ::
        /// <summary>
        /// Formats each data row of the account grid. Rows whose CA_TYPE text is "1" get a bold
        /// title and code. Every row's CA_ACC_CODE_MASK cell is replaced by a masked form of the
        /// raw code, built by Utilities.GenerateMask from the row level and the widths in
        /// Session["LevelWidth"].
        /// </summary>
        protected void GCOA_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    //Find the level in the Grid.//

                    string codelevel = item["CA_LVL"].Text;
                    // Values are read from the bound cells. The CA_LVL text is converted to an
                    // integer before masking. The raw CA_ACC_CODE cell keeps the unmasked code;
                    // only the separate mask column changes.
                    string code = item["CA_ACC_CODE"].Text;
                    string type = item["CA_TYPE"].Text;

                    if (type == "1")
                    {
                        TableCell lvlcell = item["CA_TITLE"];
                        lvlcell.Font.Bold = true;
                        TableCell codecell = item["CA_ACC_CODE_MASK"];
                        codecell.Font.Bold = true;
                    }

                    //Get mask out of the recieved Code//
                    string maskedcode = iSherp_Core.Utilities.GenerateMask(code, iSherp_Core.Utilities.ConvertDecimalStrToInt(codelevel), Session["LevelWidth"] as int[]);

                    //Set the mask in the grid//
                    item["CA_ACC_CODE_MASK"].Text = maskedcode;


                }


            }
            catch (Exception ex)
            {
                // A failure while formatting a row is logged and shown as a warning rather than
                // stopping the grid render; that row keeps whatever text it already had.
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        protected void Seccoa_dtl_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
           
        }

        /// <summary>
        /// Same row formatting for secondary-chart detail rows. It uses the SD_ columns and widths
        /// from Session["LevelWidth_SCOA"], a key this page only reads.
        /// </summary>
        protected void Seccoa_dtl_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    //Find the level in the Grid.//

                    string codelevel = item["SD_LVL"].Text;
                    string code = item["SD_SECACC_CODE"].Text;
                    string type = item["SD_TYPE"].Text;

                    if (type == "1")
                    {
                        TableCell lvlcell = item["SD_TITLE"];
                        lvlcell.Font.Bold = true;
                        TableCell codecell = item["SD_SECACC_CODE_Masked"];
                        codecell.Font.Bold = true;
                    }

                    //Get mask out of the recieved Code//
                    string maskedcode = iSherp_Core.Utilities.GenerateMask(code, iSherp_Core.Utilities.ConvertDecimalStrToInt(codelevel), Session["LevelWidth_SCOA"] as int[]);

                    //Set the mask in the grid//
                    item["SD_SECACC_CODE_Masked"].Text = maskedcode;


                }


            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Telerik raises NeedDataSource when the grid pages, sorts or filters. Setting DataSource
        /// is enough here because the grid binds itself after the event returns.
        /// </summary>
        protected void GCOA_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
            GridPopulationCustomPaging("CA_ACC_CODE", "CA_TITLE", GCOA_Discrete, _bl);
        }
        #endregion :: COA ::
        #region :: Voucher Type ::
        /// <summary>
        /// Refetches the current page of voucher types whenever the grid asks for data, through the
        /// same paging helper Page_Load uses.
        /// </summary>
        protected void VouchrType_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLVoucherType _bls = new VoucherType();
            GVchrTypeGridPopulationCustomPaging("VT_CODE", "VT_TITLE", VouchrType_Discrete, _bls);
        }
        /// <summary>
        /// Fills any voucher-type grid with one page of data. It reads the filter values of the two
        /// named columns and the paging state, passes them with the current user's ID to
        /// GridPopulation, and sets VirtualItemCount from the returned total. It does not call
        /// DataBind, so callers outside NeedDataSource must bind themselves, as Page_Load does.
        /// </summary>
        public void GVchrTypeGridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.GL.IBLVoucherType _bls)
        {
            iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();
            Telerik.Web.UI.RadGrid _GridID = GridID;
            string _FilterColumnCode = FilterColumnCode;
            string _FilterColumnDescri = FilterColumnDescri;

            // FindByUniqueName returns null for an unknown column, so the two names passed in must
            // match the grid's column UniqueName values.
            string code = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnCode).CurrentFilterValue;
            string descri = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnDescri).CurrentFilterValue;
            int pageindex = _GridID.CurrentPageIndex;
            int psize = _GridID.PageSize;
            string user_id = UXUtilities.User_ID;

            _Envelope = _bls.GridPopulation(pageindex, psize, code, descri,user_id);
            DataSet dsV = _Envelope.GetMaster();
            int v = (int)_Envelope.GetDetail();

            _GridID.VirtualItemCount = v;
            _GridID.AllowPaging = true;
            _GridID.AllowCustomPaging = true;

            _GridID.DataSource = dsV;
        }
        #endregion :: Voucher Type ::

        #region :: Clear Fields ::
        private void bindControls(string AccCodeForBindPreviousData)
        {
            string acccode = AccCodeForBindPreviousData;
            if(!string.IsNullOrEmpty(acccode))
            {
                IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
                DataSet ds = _bl.GetByCode(acccode).GetMaster();
            }
        }
        #endregion :: Clear Fields ::

        #region :: Chart OF Account :: Grid Population Custom Paging ::
        /// <summary>
        /// Chart-of-account version of the paging helper. It follows the same steps as the
        /// voucher-type one but calls GridPopulationResult with no user ID. GCOA_NeedDataSource
        /// reaches it through overload resolution on the IBLChartOfAccount parameter.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.GL.IBLChartOfAccount _bls)
        {
            iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();
            Telerik.Web.UI.RadGrid _GridID = GridID;
            string _FilterColumnCode = FilterColumnCode;
            string _FilterColumnDescri = FilterColumnDescri;

            string acccode = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnCode).CurrentFilterValue;
            string descri = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnDescri).CurrentFilterValue;
            int pageindex = _GridID.CurrentPageIndex;
            int psize = _GridID.PageSize;

            _Envelope = _bls.GridPopulationResult(pageindex, psize, acccode, descri);
            DataSet ds = _Envelope.GetMaster();
            int v = (int)_Envelope.GetDetail();

            // Setting VirtualItemCount and AllowCustomPaging tells the grid that the rows it
            // receives are one page of a larger set, so it does not slice them into pages again
            // itself.
            _GridID.VirtualItemCount = v;
            _GridID.AllowPaging = true;
            _GridID.AllowCustomPaging = true;

            _GridID.DataSource = ds;
        }

        /// <summary>
        /// Overload chosen when the business object is typed as IBLVoucherType. Unlike
        /// GVchrTypeGridPopulationCustomPaging, it calls GridPopulationResult and passes no user
        /// ID; it also leaves binding to the caller.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.GL.IBLVoucherType _bls)        {            iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();            Telerik.Web.UI.RadGrid _GridID = GridID;            string _FilterColumnCode = FilterColumnCode;            string _FilterColumnDescri = FilterColumnDescri;            string vtcode = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnCode).CurrentFilterValue;            string descri = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnDescri).CurrentFilterValue;            int pageindex = _GridID.CurrentPageIndex;            int psize = _GridID.PageSize;            _Envelope = _bls.GridPopulationResult(pageindex, psize, vtcode, descri);            DataSet dsV = _Envelope.GetMaster();            int v = (int)_Envelope.GetDetail();            _GridID.VirtualItemCount = v;            _GridID.AllowPaging = true;            _GridID.AllowCustomPaging = true;            _GridID.DataSource = dsV;        }
        #endregion :: Chart OF Account :: Grid Population Custom Paging ::


        //Controls if Discrete is selected as Chart of Account//
        protected void RBAccountCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode "0" adds no account condition in GetSetvalue. So the picked codes and titles
            // are cleared, the pickers are disabled or hidden, and the discrete grid and its panel
            // are hidden.
            if (RBAccountCode.SelectedValue == "0")//Account Range
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListFrom.Text = "";
               ChartOfAccountCheckListTo.Text = "";

                txtFrom_title.Text = "";
                txtTo_title.Text = "";
                ChartOfAccountCheckListTo.modalEnabled(false);
                ISecCOACheckListFrom.modalEnabled(false);
                ISecCOACheckListFrom.modalEnabled(false);
                ISecCOACheckListFrom.Visible = false;
                ISecCOACheckListTo.Visible = false;
              
                txtFrom_title.Enabled = false;
                txtTo_title.Enabled = false;
                RadNumericTextBox1.Enabled = true;
                GCOA_Discrete.Visible = false;
                ddBasis.Enabled = true;
                COAGRIDSHOW.Visible = false;
            }
            else if (RBAccountCode.SelectedValue == "1")//Account
            {
               
                // Mode "1" feeds fromcode and tocode, or the secondary-chart codes when ddBasis is
                // not the primary chart, into a CA_ACC_CODE range in GetSetvalue. Both picker
                // pairs are enabled, and ddBasis decides which pair is visible.
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                ISecCOACheckListFrom.modalEnabled(true);
                ISecCOACheckListTo.modalEnabled(true);
                txtFrom_title.Enabled = true;
                txtTo_title.Enabled = true;
                GCOA_Discrete.Visible = false;
                ddBasis.Enabled = true;
                COAGRIDSHOW.Visible = false;
            }
            else if (RBAccountCode.SelectedValue == "2")//Discrete
            {
                // Discrete mode "2" builds an OR list from the checked rows of GCOA_Discrete,
                // which lists primary accounts. So ddBasis is reset to its first item and locked,
                // the range inputs are cleared, and the level-mode checkbox is disabled.
                ChartOfAccountCheckListFrom.modalEnabled(false); 
                ChartOfAccountCheckListTo.modalEnabled(false);
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
                ISecCOACheckListFrom.Text = "";
                ISecCOACheckListTo.Text = "";
               

                txtFrom_title.Text = "";
                txtTo_title.Text = "";
                txtFrom_title.Enabled = false;
                txtTo_title.Enabled = false;
                chcklevel.Enabled = false;
                RadNumericTextBox1.Enabled = true;
                GCOA_Discrete.Visible = true;
                ddBasis.SelectedIndex = 0;
                ddBasis.Enabled = false;
                ISecCOACheckListFrom.modalEnabled(false);
                ISecCOACheckListFrom.modalEnabled(false);
                ISecCOACheckListFrom.Visible = false;
                ISecCOACheckListTo.Visible = false;
                COAGRIDSHOW.Visible = true;
            }
        }

        //Controls if  Discrete is selected as Cost Centers//
        protected void RBCostCentr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // GetSetvalue reads RBCostCentr by SelectedIndex while this handler compares
            // SelectedValue, so each item's value must equal its position for the two to agree.
            // Mode "0" adds no cost-center condition, so both pickers and titles are cleared and
            // disabled.
            if (RBCostCentr.SelectedValue == "0")//Range
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                titleFromCC.Enabled = false;
                titleToCC.Enabled = false;
                chckCostCntr.Enabled = false;

                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                titleFromCC.Text = "";
                titleToCC.Text = "";

                RadGridDscrtCstCntr.Visible = false;
                CCSHOWGRID.Visible = false;
            }

            else if (RBCostCentr.SelectedValue == "1")//Cost of Centre
            {
                // Mode "1" becomes a VD_COSTCNTR_CODE range in GetSetvalue. chckCostCntr is
                // enabled only here, and its state reaches the report as the CC parameter.
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
                titleFromCC.Enabled = true;
                titleToCC.Enabled = true;
                chckCostCntr.Enabled = true;
                RadGridDscrtCstCntr.Visible = false;
                CCSHOWGRID.Visible = false;
            }
            else if (RBCostCentr.SelectedValue == "2")//Discrete
            {
                // Mode "2" uses the checked rows of RadGridDscrtCstCntr instead of the pickers, so
                // the range inputs are cleared and disabled and the grid is shown.
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                titleFromCC.Enabled = false;
                titleToCC.Enabled = false;
                chckCostCntr.Enabled = false;
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                titleFromCC.Text = "";
                titleToCC.Text = "";
                RadGridDscrtCstCntr.Visible = true;
                CCSHOWGRID.Visible = true;
            }
        }
        #region :: Discrete Cost Centers Sel Coding ::
        /// <summary>
        /// Refetches the current page of cost centers when the grid pages or filters, through the
        /// cost-center paging helper.
        /// </summary>
        protected void DscrtCstCntr_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLCostOfCenters _xcc = new GLSetup.CostCenters();
            DscrtCstCntrGridPopulationCustomPaging("CC_COSTCNTR_CODE", "CC_DESC", RadGridDscrtCstCntr, _xcc);
        }

        /// <summary>
        /// Cost-center paging helper with the same steps as the account helper: filter values and
        /// page state go in, and one page of rows plus a total count come out. Binding is left to
        /// the grid's own NeedDataSource cycle.
        /// </summary>
        public void DscrtCstCntrGridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.GL.IBLCostOfCenters _blcc)
        {
            iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();
            Telerik.Web.UI.RadGrid _GridID = GridID;
            string _FilterColumnCode = FilterColumnCode;
            string _FilterColumnDescri = FilterColumnDescri;

            string code = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnCode).CurrentFilterValue;
            string descri = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnDescri).CurrentFilterValue;
            int pageindex = _GridID.CurrentPageIndex;
            int psize = _GridID.PageSize;

            _Envelope = _blcc.GridPopulationResult(pageindex, psize, code, descri);
            DataSet ds = _Envelope.GetMaster();
            int v = (int)_Envelope.GetDetail();

            _GridID.VirtualItemCount = v;
            _GridID.AllowPaging = true;
            _GridID.AllowCustomPaging = true;

            _GridID.DataSource = ds;
        }
        //Assigning of Mask to the Code wd Item Data Bound//
        protected void DscrtCstCntr_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Formats cost-center rows. Rows with CC_TYPE "1" are bolded, and the CC_COSTCNTR_CODE
            // cell is overwritten with its masked form using Session["LevelWidth_CC"]. GetSetvalue
            // reads the code through the data key, not this cell, so the display mask never
            // reaches the query.
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    //Find the level in the Grid.//

                    string codelevel = item["CC_LVL"].Text;
                    string type = item["CC_TYPE"].Text;
                    string code = item["CC_COSTCNTR_CODE"].Text;

                    if (type == "1")
                    {
                        TableCell lvlcell = item["CC_DESC"];
                        lvlcell.Font.Bold = true;
                        TableCell codecell = item["CC_COSTCNTR_CODE"];
                        codecell.Font.Bold = true;
                    }

                    //Get mask out of the recieved Code//
                    string maskedcode = iSherp_Core.Utilities.GenerateMask(code, iSherp_Core.Utilities.ConvertDecimalStrToInt(codelevel), Session["LevelWidth_CC"] as int[]);

                    //Set the mask in the grid//
                    item["CC_COSTCNTR_CODE"].Text = maskedcode;

                }


            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion :: Discrete Cost Centers Sel Coding ::

        //Controls if Discrete is selected as Voucher Type//
        protected void RBVchrTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means all voucher types and index 1 means discrete. GetSetvalue reads the
            // same list by SelectedIndex, so positions and values must match.
            if (RBVchrTyp.SelectedValue == "0")//All
            {
                VouchrType_Discrete.Visible = false;
            } 
            else if (RBVchrTyp.SelectedValue == "1")//Discrete
            {
                VouchrType_Discrete.Visible = true;
            }
        }

        #region :: Discrete Chart of Account Grid Sel Coding ::
        //Finding the Level and making the Grid View of Level in Bold//
        protected void GCOA_Discrete_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Same bolding and masking as GCOA_ItemDataBound, applied to the discrete account
            // grid's CA_ACC_CODE_MASK column with widths from Session["LevelWidth"].
            try
            {
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;

                //Find the level in the Grid.//

                string codelevel = item["CA_LVL"].Text;
                string code = item["CA_ACC_CODE"].Text;
                string type = item["CA_TYPE"].Text;

                if (type == "1")
                {
                
                    TableCell lvlcell = item["CA_TITLE"];
                    lvlcell.Font.Bold = true;
                    TableCell codecell = item["CA_ACC_CODE_MASK"];
                    codecell.Font.Bold = true;
                }

                //Get mask out of the recieved Code//
                string maskedcode = iSherp_Core.Utilities.GenerateMask(code, iSherp_Core.Utilities.ConvertDecimalStrToInt(codelevel), Session["LevelWidth"] as int[]);

                //Set the mask in the grid//
                item["CA_ACC_CODE_MASK"].Text = maskedcode;

      }


            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion :: Discrete Chart of Account Grid Sel Coding ::

        #region ::Opening Balance As On::
        /// <summary>
        /// Adjusts the inputs for the chosen balance type under the current basis. Under the date
        /// basis, types "0" and "3" use both dates and enable RBView, while "1" and "2" use only
        /// the from date. Under the period basis the same types switch the period combos and RBView
        /// instead. RBWhichAccount is narrowed to one item per type.
        /// </summary>
        protected void RBTrialBal_SelectedIndexChanged(object sender, EventArgs e)
        {
          
            // This first test stands on its own, and nothing in the chain below matches date basis
            // with type "0". So exactly one block runs for each combination of basis and types "0"
            // to "3".
            if (RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "0")
            {
                RBWhichAccount.Items[0].Enabled = false;
                 RBWhichAccount.Items[1].Enabled = true;
                    RBWhichAccount.Items[2].Enabled = false;
                RBWhichAccount.Items[0].Selected = false;
                    RBWhichAccount.Items[2].Selected = false;
              
                RBView.Items[0].Enabled = true;
                RBView.Items[1].Enabled = true;
                fromDate.Visible = true;
                toDate.Visible = true;
                fromDate.Enabled = true;
                toDate.Enabled = true;
                LabelFrom.Visible = true;
                LabelTo.Visible = true;
                RBPeriod.Enabled = false;

                RBPeriod.Enabled = false;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
            }
            if (RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "3")
            {
                RBWhichAccount.Items[0].Enabled = false;
                RBWhichAccount.Items[1].Enabled = false;
                RBWhichAccount.Items[2].Enabled = true;
                RBWhichAccount.Items[0].Selected = false;
                RBWhichAccount.Items[1].Selected = false;
                RBView.Items[0].Enabled = true;
                RBView.Items[1].Enabled = true;
                fromDate.Enabled = true;
                toDate.Enabled = true;
                fromDate.Visible = true;
                toDate.Visible = true;
                LabelFrom.Visible = true;
                LabelTo.Visible = true;
                RBPeriod.Enabled = false;

                RBPeriod.Enabled = false;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
            }
            else if (RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "1")
            {

                // Single-point types under the date basis hide the to date and its label, since
                // GetSetvalue reads only the from date for them.
                RBWhichAccount.Items[0].Enabled = true;
                RBWhichAccount.Items[1].Enabled = false;
                RBWhichAccount.Items[2].Enabled = false;
                RBWhichAccount.Items[1].Selected = false;
                RBWhichAccount.Items[2].Selected = false;
                RBView.Items[0].Enabled = false;
                RBView.Items[1].Enabled = false;
                fromDate.Enabled = true;
                fromDate.Visible = true;
                toDate.Visible = false;
                toDate.Enabled = false;
                LabelFrom.Visible = true;
                LabelTo.Visible = false;
                RBPeriod.Enabled = false;
                 
                RBPeriod.Enabled = false;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
            } 
            else if (RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "2")
            {
                RBWhichAccount.Items[0].Enabled = true;
                RBWhichAccount.Items[1].Enabled = false;
                RBWhichAccount.Items[2].Enabled = false;
                RBView.Items[0].Enabled = false;
                RBView.Items[1].Enabled = false;
                fromDate.Visible = true;
                fromDate.Enabled = true;
                toDate.Visible = false;
                toDate.Enabled = false;
                LabelFrom.Visible = true;
                LabelTo.Visible = false;
                RBPeriod.Enabled = false;

                RBPeriod.Enabled = false;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
            }
            ///**************Based on Period*********////////////////
            else if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "0")//Opening Balance as On
            {
               
                // Under the period basis this handler leaves the date pickers as they are;
                // RBSelect_SelectedIndexChanged is what clears the dates.
                RBWhichAccount.Items[0].Enabled = false;
                RBWhichAccount.Items[1].Enabled = true;
                RBWhichAccount.Items[2].Enabled = false;
                RBWhichAccount.Items[0].Selected = false;
                RBWhichAccount.Items[2].Selected = false;
                
                RBPeriod.Enabled = true;
                RBPeriod.Enabled = true;
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Visible = true;
                RBView.Enabled = true;
                           
            }
            else if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "3")//Closing Balance as At the end of period
            {
             
                RBPeriod.Enabled = true;
                RBWhichAccount.Items[0].Enabled = false;
                RBWhichAccount.Items[1].Enabled = false;
                RBWhichAccount.Items[2].Enabled = true;
                RBWhichAccount.Items[0].Selected = false;
                RBWhichAccount.Items[1].Selected = false;

               
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Visible = true;
                RBView.Enabled = true;
            }
            else if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "1")//Opening Balance as on start of period
            {
                
                // Under the period basis, types "1" and "2" hide the To combo; the report title
                // then shows only the From period.
                RBWhichAccount.Items[0].Enabled = true;
                RBWhichAccount.Items[1].Enabled = false;
                RBWhichAccount.Items[2].Enabled = false;
                RBWhichAccount.Items[1].Selected = false;
                RBWhichAccount.Items[2].Selected = false;
               
                RBPeriod.Enabled = true;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Visible = false;
                RBView.Enabled = false;
             
            }
            else if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "2")//Opening Balance as on close of period
            {
                RBWhichAccount.Items[0].Enabled = true;
                RBWhichAccount.Items[1].Enabled = false;
                RBWhichAccount.Items[2].Enabled = false;
                
                RBWhichAccount.Items[1].Selected = false;
                RBWhichAccount.Items[2].Selected = false;
     
                RBPeriod.Enabled = true;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Visible = false;
                RBView.Enabled = false;
         
            }
        }
        #endregion ::Opening Balance As On::

        /// <summary>
        /// Switches between period and date inputs for the current balance type. Choosing the
        /// period basis disables both dates and clears them by setting DbSelectedDate to an empty
        /// string, so Validates and GetSetvalue see no dates. Choosing the date basis disables the
        /// period controls.
        /// </summary>
        protected void RBSelect_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "0")//Opening Balance as On
            {
               
                RBPeriod.Enabled = true;
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Enabled = true;
                fromDate.Enabled = false;
                toDate.Enabled = false;
                fromDate.DbSelectedDate = "";
                toDate.DbSelectedDate = "";
            }
            if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "3")
            {
                fromDate.Enabled = false;
                toDate.Enabled = false;
                RBPeriod.Enabled = true;
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Enabled = true;
                 fromDate.DbSelectedDate = "";
                toDate.DbSelectedDate = "";
            }
            else if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "1")
            {
              
                RBPeriod.Enabled = true;
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Visible = false;
                fromDate.Enabled = false;
                toDate.Enabled = false;
               fromDate.DbSelectedDate = "";
                toDate.DbSelectedDate = "";
                
            }
            else if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "2")
            {
             
                RBPeriod.Enabled = true;
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Visible = false;
                fromDate.Enabled = false;
                toDate.Enabled = false;
                fromDate.DbSelectedDate = "";
                toDate.DbSelectedDate = "";
            }
            else if ((RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "0") || (RBTrialBal.SelectedValue == "3"))
            {
               
                // Every period-basis combination is either handled by the branches above or fails
                // both tests here. So this branch and the next one serve only the date basis, for
                // types "0" and "3" here and "1" and "2" below.
                fromDate.Enabled = true;
                toDate.Enabled = true;
                LabelFrom.Visible = true;
                LabelTo.Visible = true;
                RBPeriod.Enabled = false;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
            }
            else if ((RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "1") || (RBTrialBal.SelectedValue == "2"))
            {
                
                // Single-point types keep only the from date, which is all GetSetvalue reads for
                // them.
                fromDate.Enabled = true; 
                toDate.Visible = false;
                LabelFrom.Enabled = true;
                LabelTo.Visible = false;
                RBPeriod.Enabled = false;
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
            }
        }

        /// <summary>
        /// RBPeriod "1" is the only scope that uses the From and To combos. For "0" (whole current
        /// year) and "2" (current period), GetSetvalue takes its values from UXUtilities, so the
        /// combos are disabled.
        /// </summary>
        protected void RBPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBPeriod.SelectedValue == "0")
            {
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;

            }
            else if (RBPeriod.SelectedValue == "1")
            {
               
                 ddl_PerFrom.Enabled = true;
                ddl_PerTo.Enabled = true;
            }
            else if (RBPeriod.SelectedValue == "2")
            {
                 

                    ddl_PerFrom.Enabled = false;
                    ddl_PerTo.Enabled = false;
            }
        }

        //Display Space between sub total and Total//
        protected void chckSpaceTotal_CheckedChanged(object sender, EventArgs e)
        {
            // The blank-line and ruled-line options exclude each other: checking one disables the
            // other. btnPdf_Click sends them to the report as SpaceBetweenGroup and SuppressLines.
            if (chckSpaceTotal.Checked == true)
            {
                chckLine.Enabled = false;
            }
            else
            {
                chckLine.Enabled = true;
            }
        }
        //Display detail or group is change//
        protected void DetailandGroup_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Group value "2" disables the level box and the level-mode checkbox; any other value
            // enables them again.
            if (DetailandGroup.SelectedValue == "2")
            {
               
                RadNumericTextBox1.Enabled = false;
                chcklevel.Enabled = false;
            }
            else
            {
                RadNumericTextBox1.Enabled = true;
                chcklevel.Enabled = true;
            }
        }
        //Display draw line between sub total and Total//
        protected void chckLine_CheckedChanged(object sender, EventArgs e)
        {
            if (chckLine.Checked == true)
            {
                chckSpaceTotal.Enabled = false;
            }
            else
            {
                chckSpaceTotal.Enabled = true;
            }
        }
        protected void RBCalculateReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RBCalculateReport.SelectedValue == "0")
            {


            }
            else if (RBCalculateReport.SelectedValue == "1")
            {

            }
        }
        #region ::Print::
        /// <summary>
        /// Checks the inputs before a report is built and returns false if any check fails. Each
        /// failure overwrites lblMessage, so only the last failing check's text shows. The checks
        /// run once for the ISHERPEntities connection string and once for iSherpOracleEntities,
        /// each only when that entry exists. An exception is logged and shown, and the method then
        /// returns the flag as it stood.
        /// </summary>
        public bool Validates()
        {
            bool isvalid = true;
            try
            {

                // The ?. operator yields null when a named entry is absent, and that null is what
                // skips the matching block below.
                string connectionstring = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                string connectionOracle = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                if (connectionstring != null)
                {
                    // SelectedDate is a nullable date whose ToString gives an empty string when no
                    // date is picked, so "" below means the picker is empty.
                    string fromde = fromDate.SelectedDate.ToString();
                    string toda = toDate.SelectedDate.ToString();

                    int period = 0;
                    int period1 = 0;
                    double tofromperiod = Convert.ToInt32(period);
                    // The zero start values are overwritten at once with the combos' CL_PER
                    // values. An empty or non-numeric value throws, and the catch below handles
                    // it.
                    tofromperiod = Convert.ToDouble(ddl_PerFrom.SelectedValue);

                    double totoperiod = Convert.ToInt32(period);
                    totoperiod = Convert.ToDouble(ddl_PerTo.SelectedValue);
                    if (RBAccountCode.SelectedValue == "2")//Discrete
                    {
                        // Counts checked rows in MasterTableView.Items, which holds only the grid
                        // page now rendered. Ticks made on other pages are not counted here or in
                        // GetSetvalue.
                        int countdiscrete = GCOA_Discrete.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((CheckBox)r.FindControl("COACheckBox1")).Checked);
                        if (countdiscrete == 0)
                        {
                            Utilities.SetMessage(lblMessage, " Please select Discrete Account(s) to view Report  ", MessageType.Warning);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            isvalid = false;
                        }

                    }

                    // At least one entry of the display-currency list must be ticked; the "As
                    // entered by user" item counts.
                    if (ddl_Currency11.Items.Cast<System.Web.UI.WebControls.ListItem>().Count(dd => dd.Selected) == 0)
                    {
                        Utilities.SetMessage(lblMessage, " Atleast one currency must be selected ", MessageType.Warning);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        isvalid = false;
                    }

                    //Opning Balanca as on//
                    if (RBSelect.SelectedValue == "1")
                    {

                        // Under the date basis, both dates empty fails. A single empty date passes
                        // this check, and the year comparison below is then skipped.
                        if (fromde == "" && toda == "")
                        {
                            Utilities.SetMessage(lblMessage, " Please enter a valid date", MessageType.Warning);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            isvalid = false;
                        }
                        if (fromde != "" && toda != "")
                        {
                            string fromcheckind = fromDate.SelectedDate.ToString();
                            // The chosen dates are turned into text and parsed back only to read
                            // their years.
                            DateTime fromd = Convert.ToDateTime(fromcheckind);
                            int fromdateyear = fromd.Year;


                            string tocheckind = toDate.SelectedDate.ToString();
                            DateTime tod = Convert.ToDateTime(tocheckind);
                            int todateyear = tod.Year;

                            // Only calendar years are compared, so this check fails just when the
                            // from year is greater than the to year.
                            if (fromdateyear > todateyear)
                            {
                                Utilities.SetMessage(lblMessage, " Invalid date range ", MessageType.Warning);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                                isvalid = false;
                            }
                        }
                    }


                    //Based on Period
                    if (RBSelect.SelectedValue == "0")
                    {
                        // Under the period basis, From 7 with To 3 fails, while equal periods
                        // pass.
                        if (tofromperiod > totoperiod)
                        {
                            Utilities.SetMessage(lblMessage, " Invalid range of periods", MessageType.Warning);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            isvalid = false;
                        }
                    }


                }
                if (connectionOracle != null)
                {
                    string fromde = fromDate.SelectedDate.ToString();
                    string toda = toDate.SelectedDate.ToString();

                    // Same checks for the Oracle connection string, except that the periods are
                    // parsed as integers instead of doubles.
                    int fromperiod = Convert.ToInt32(ddl_PerFrom.SelectedValue.ToString());
                    int toperiod = Convert.ToInt32(ddl_PerTo.SelectedValue.ToString());

                    if (RBAccountCode.SelectedValue == "2")//Discrete
                    {
                        int countdiscrete = GCOA_Discrete.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((CheckBox)r.FindControl("COACheckBox1")).Checked);
                        if (countdiscrete == 0)
                        {
                            Utilities.SetMessage(lblMessage, " Please select Discrete Account(s) to view Report  ", MessageType.Warning);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            isvalid = false;
                        }

                    }

                    if (ddl_Currency11.Items.Cast<System.Web.UI.WebControls.ListItem>().Count(dd => dd.Selected) == 0)
                    {
                        Utilities.SetMessage(lblMessage, " Atleast one currency must be selected ", MessageType.Warning);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        isvalid = false;
                    }

                    //Opning Balanca as on//
                    if (RBSelect.SelectedValue == "1")
                    {

                        if (fromde == "" && toda == "")
                        {
                            Utilities.SetMessage(lblMessage, " Please enter a valid date", MessageType.Warning);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            isvalid = false;
                        }
                        if (fromde != "" && toda != "")
                        {
                            string fromcheckind = fromDate.SelectedDate.ToString();
                            DateTime fromd = Convert.ToDateTime(fromcheckind);
                            int fromdateyear = fromd.Year;


                            string tocheckind = toDate.SelectedDate.ToString();
                            DateTime tod = Convert.ToDateTime(tocheckind);
                            int todateyear = tod.Year;

                            if (fromdateyear > todateyear)
                            {
                                Utilities.SetMessage(lblMessage, " Invalid date range ", MessageType.Warning);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                                isvalid = false;
                            }
                        }
                    }


                    //Based on Period
                    if (RBSelect.SelectedValue == "0")
                    {
                        if (fromperiod > toperiod)
                        {
                            Utilities.SetMessage(lblMessage, " Invalid range of periods", MessageType.Warning);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            isvalid = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }


            return isvalid;
        }
        public DataSet GetSetvalue()
        {
            // This local _bl hides the chart-of-account field; it is the trial balance report
            // object called at the end.
            iSherp_Core.GL.RptIBLTrialBalance _bl = new GLSetup.RptTrialBalance();
            string _rslt = string.Empty;
          DataSet tempDS = new DataSet();
            try
            {

                ///Trial Balance Radio Button
                string TrialBalance = RBTrialBal.SelectedValue.ToString();
            
                ///For Which Account?
                string whichaccount = RBWhichAccount.SelectedIndex.ToString();
                // ddPost and ddVerify values serve both as the on/off test below and as the
                // argument value itself.
                string post = ddPost.SelectedValue.ToString();
                string ver = ddVerify.SelectedValue.ToString();
                ///Selecting the Type of acction

                string which = RBSelect.SelectedValue.ToString();
                // RBPeriod's value goes to the business layer as perNo and also steers the period
                // conditions below.
                string perNo = RBPeriod.SelectedValue.ToString();
                string dtPeFrm = ddl_PerFrom.SelectedIndex.ToString();
                string dtPeTo = ddl_PerTo.SelectedIndex.ToString();

                string dtFrm = fromDate.ToString();
                string DtTo = toDate.ToString();
                ///Selecting the Method of Account

                string methodAcc = RBAccountCode.SelectedValue.ToString();
                string checklevel = chcklevel.Checked.ToString();
                string levelup = RadNumericTextBox1.Text;
                bool seperarepage = chckYearandvchr.Checked;
                string optyear = chckYearandvchrOPB.Checked.ToString();
                //Select Which Details to Show in PDF//
                bool space = chckSpaceTotal.Checked;
                bool line = chckLine.Checked;

                //Selecting the Index of Currency
                string currencyselected = ddl_Currency.SelectedIndex.ToString();
                string calculate = RBCalculateReport.SelectedIndex.ToString();

                //Selecting the Method of Sorting
                string sorton = RBSortOn.SelectedIndex.ToString();

                //Selecting the Range of Cost Centers
                string costcntr = RBCostCentr.SelectedIndex.ToString();
                string costcheckboxvalue = chckCostCntr.Checked.ToString();

                //Selecting the Voucher Type
                string vouchtype = RBVchrTyp.SelectedIndex.ToString();

                //************Analysis*************
                string analysis1fromvalue = AnayalistCheckListFrom.Text;
                string analysis1tovalue = AnayalistCheckListTo.Text;

                // Picker text holds the code with hyphen separators. Removing them gives the raw
                // code the query compares, for example "01-002" becomes "01002".
                string analysis1fromcode = analysis1fromvalue.Replace("-", string.Empty);
                string analysis1tocode = analysis1tovalue.Replace("-", string.Empty);

                string analysis2fromvalue = Anayalist2CheckListFrom.Text;
                string analysis2tovalue = Anayalist2CheckListTo.Text;

                string analysis2fromcode = analysis2fromvalue.Replace("-", string.Empty);
                string analysis2tocode = analysis2tovalue.Replace("-", string.Empty);

                string analysis3fromvalue = Anayalist3CheckListFrom.Text;
                string analysis3tovalue = Anayalist3CheckListTo.Text;

                string analysis3fromcode = analysis3fromvalue.Replace("-", string.Empty);
                string analysis3tocode = analysis3tovalue.Replace("-", string.Empty);

                string analysis4fromvalue = Anayalist4CheckListFrom.Text;
                string analysis4tovalue = Anayalist4CheckListTo.Text;

                string analysis4fromcode = analysis4fromvalue.Replace("-", string.Empty);
                string analysis4tocode = analysis4tovalue.Replace("-", string.Empty);

                string analysis5fromvalue = Anayalist5CheckListFrom.Text;
                string analysis5tovalue = Anayalist5CheckListTo.Text;

                string analysis5fromcode = analysis5fromvalue.Replace("-", string.Empty);
                string analysis5tocode = analysis5tovalue.Replace("-", string.Empty);
                //************Analysis*************//

                //Select Discrete COA//
                string discretecoa = GCOA_Discrete.ToString();
                string level = grd_imprt_COA.ToString();
                string detailandgrp = DetailandGroup.SelectedValue.ToString();

                //Select Range of COA//
                string fromvalue = ChartOfAccountCheckListFrom.Text;
                string tovalue = ChartOfAccountCheckListTo.Text;
                //Select Range of SCOA//
                string fromvaluesecacc = ISecCOACheckListFrom.Text;
                string tovaluesecacc = ISecCOACheckListTo.Text;
                // Both the primary and the secondary range codes are prepared here; ddBasis later
                // picks which pair becomes the CA_ACC_CODE range.
                string fromcode = fromvalue.Replace("-", string.Empty);
                string tocode = tovalue.Replace("-", string.Empty);

                string fromcodesecacc = fromvaluesecacc.Replace("-", string.Empty);
                string tocodesecacc = tovaluesecacc.Replace("-", string.Empty);

                string fromtitle = txtFrom_title.Text;
                string totitle = txtTo_title.Text;

                //Select Discrete Cost Centers//
                string discretecc = RadGridDscrtCstCntr.ToString();
                //Select Range of Cost Centers//
                string fromvaluecc = CostOfCenterCheckListFrom.Text;
                string tovaluecc = CostOfCenterCheckListTo.Text;

                string fromcc = fromvaluecc.Replace("-", string.Empty);
                string tocc = tovaluecc.Replace("-", string.Empty);



                //Select Discrete Chart of Account//
                string discretecc_title = titleFromCC.Text;
                string toacctitle = titleToCC.Text;

                string sbasis = RBStatusCC.SelectedIndex.ToString();
                string typee = RbTypeCC.SelectedIndex.ToString();
                string sortby = RBSortBy.SelectedIndex.ToString();

                string vouch_discrete = VouchrType_Discrete.ToString();


                //**********************Analysis**************************
                string analysisselected = RBAnalysis.SelectedValue.ToString();

                // Analyses 2 to 5 are read by SelectedValue. A list with nothing selected gives an
                // empty string, which is not "0", so its range condition is still added with
                // whatever picker text there is.
                string analysis2selected = RBAna2.SelectedValue.ToString();
                string analysis3selected = RBAna3.SelectedValue.ToString();
                string analysis4selected = RBAna4.SelectedValue.ToString();
                string analysis5selected = RBAna5.SelectedValue.ToString();
                //**********************Analysis**************************


                //Initialization//
                string commanSpacing = string.Empty;

                // myArrList1 holds the value for each @n in the same order the placeholders are
                // numbered. A placeholder and its value must always be added together, or every
                // later pairing shifts by one.
                List<object> myArrList1 = new List<object>();
                int increment1 = 0;

                string valuequeryinc = string.Empty;
                List<object> valuequeryincarr = new List<object>();
                ////Status of Voucher
                if (ddPost.SelectedValue.Equals("0") || ddPost.SelectedValue.Equals("1"))
                {
                    // Each condition gets an " and" prefix only when something was appended before
                    // it, so the first condition starts the string bare. Posting status is
                    // filtered only when ddPost is "0" or "1"; any other value adds no condition.
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_PST_TAG =@" + increment1++ + ")";
                        myArrList1.Add(post.ToString());
                    }
                    else
                    {
                        commanSpacing = commanSpacing + " (VD_PST_TAG =@" + increment1++ + ")";
                        myArrList1.Add(post.ToString());
                    }
                }
                //Verified Voucher
                if (ddVerify.SelectedValue.Equals("0") || ddVerify.SelectedValue.Equals("1"))
                {
                    // Same for verification status. For example, ddPost "1" with ddVerify "0"
                    // gives " (VD_PST_TAG =@0) and (VD_VERIFIED =@1)", with "1" and "0" as the
                    // first two list values.
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_VERIFIED =@" + increment1++ + ")";
                        myArrList1.Add(ver.ToString());
                    }
                    else
                    {
                        commanSpacing = commanSpacing + " (VD_VERIFIED =@" + increment1++ + ")";
                        myArrList1.Add(ver.ToString());
                    }
                }
                //Currency Selection//
                if (currencyselected != "0")
                {
                    // Index 0 is the all-currencies item and adds nothing. Otherwise the selected
                    // title is looked up among the reporting-currency rows, with single quotes
                    // doubled as DataView RowFilter syntax needs inside a quoted literal, and the
                    // first match's CR_CODE becomes the argument. A title missing from that
                    // dataset leaves no rows, and Rows[0] throws into the catch.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE =" + "'" + ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'" + "";
                    DataTable temp = _dsReportingCurrency.Tables[0].DefaultView.ToTable();

                    currencycode = temp.Rows[0]["CR_CODE"].ToString();
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_CURR_CODE =@" + increment1++ + ")";
                        myArrList1.Add(currencycode);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + " (VD_CURR_CODE =@" + increment1++ + ")";
                        myArrList1.Add(currencycode);
                    }
                }

                //Analysis//
                if (analysisselected != "0")
                {


                    // Analysis 1, for any selection other than "0", becomes an inclusive range.
                    // One counter increment per placeholder gives, for example, @2 and @3 when two
                    // conditions come before it, and the from and to codes are added in that
                    // order.
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_ANALYSIS1 >=@" + increment1++ + " and VD_ANALYSIS1 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis1fromcode);
                        myArrList1.Add(analysis1tocode);
                    }
                    else
                    {

                        commanSpacing = commanSpacing + " (VD_ANALYSIS1 >=@" + increment1++ + " and VD_ANALYSIS1 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis1fromcode);
                        myArrList1.Add(analysis1tocode);
                    }


                }
                //Analysis//
                if (analysis2selected != "0")
                {


                    // Analyses 2 to 5 repeat the same inclusive-range pattern on their own
                    // VD_ANALYSIS column.
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_ANALYSIS2 >=@" + increment1++ + " and VD_ANALYSIS2 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis2fromcode);
                        myArrList1.Add(analysis2tocode);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + " (VD_ANALYSIS2 >=@" + increment1++ + " and VD_ANALYSIS2 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis2fromcode);
                        myArrList1.Add(analysis2tocode);
                    }
                }
                //Analysis//
                if (analysis3selected != "0")
                {


                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_ANALYSIS3 >=@" + increment1++ + " and VD_ANALYSIS3 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis3fromcode);
                        myArrList1.Add(analysis3tocode);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + " (VD_ANALYSIS3 >=@" + increment1++ + " and VD_ANALYSIS3 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis3fromcode);
                        myArrList1.Add(analysis3tocode);
                    }
                }
                //Analysis//
                if (analysis4selected != "0")
                {


                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_ANALYSIS4 >=@" + increment1++ + " and VD_ANALYSIS4 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis4fromcode);
                        myArrList1.Add(analysis4tocode);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + " (VD_ANALYSIS4 >=@" + increment1++ + " and VD_ANALYSIS4 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis4fromcode);
                        myArrList1.Add(analysis4tocode);
                    }

                }
                //Analysis//
                if (analysis5selected != "0")
                {


                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_ANALYSIS5 >=@" + increment1++ + " and VD_ANALYSIS5 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis5fromcode);
                        myArrList1.Add(analysis5tocode);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + " (VD_ANALYSIS5 >=@" + increment1++ + " and VD_ANALYSIS5 <=@" + increment1++ + ")";
                        myArrList1.Add(analysis5fromcode);
                        myArrList1.Add(analysis5tocode);
                    }

                }

                // Detail-or-group values "1" and "2" each add CA_TYPE equal to the selected value;
                // any other value leaves account type unfiltered.
                if (detailandgrp == "1")
                {


                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (CA_TYPE =@" + increment1++ + ")";
                        myArrList1.Add(detailandgrp);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + "  (CA_TYPE =@" + increment1++ + ")";
                        myArrList1.Add(detailandgrp);
                    }
                }
                if (detailandgrp == "2")
                {


                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (CA_TYPE =@" + increment1++ + ")";
                        myArrList1.Add(detailandgrp);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + "  (CA_TYPE =@" + increment1++ + ")";
                        myArrList1.Add(detailandgrp);
                    }
                }
                // The basis test uses the item's text. The primary chart takes the range from the
                // chart-of-account pickers and a secondary chart from the secondary pickers. Both
                // ranges are compared against CA_ACC_CODE, and only in account mode "1".
                if (ddBasis.SelectedItem.Text == "Chart of Account")
                {
                    //Condition For the Account Range//
                    if (methodAcc == "1")
                    {
                        if (!string.IsNullOrEmpty(commanSpacing))
                        {
                            commanSpacing = commanSpacing + " and (CA_ACC_CODE  >=@" + increment1++ + " and CA_ACC_CODE <=@" + increment1++ + ")";
                            myArrList1.Add(fromcode.ToString());
                            myArrList1.Add(tocode.ToString());
                        }
                        else
                        {
                            commanSpacing = commanSpacing + "  (CA_ACC_CODE  >=@" + increment1++ + " and CA_ACC_CODE <=@" + increment1++ + ")";
                            myArrList1.Add(fromcode.ToString());
                            myArrList1.Add(tocode.ToString());
                        }
                    }
                }
                else
                {
                    if (methodAcc == "1")
                    {
                        if (!string.IsNullOrEmpty(commanSpacing))
                        {
                            commanSpacing = commanSpacing + " and (CA_ACC_CODE  >=@" + increment1++ + " and CA_ACC_CODE <=@" + increment1++ + ")";
                            myArrList1.Add(fromcodesecacc.ToString());
                            myArrList1.Add(tocodesecacc.ToString());
                        }
                        else
                        {
                            commanSpacing = commanSpacing + "  (CA_ACC_CODE  >=@" + increment1++ + " and CA_ACC_CODE <=@" + increment1++ + ")";
                            myArrList1.Add(fromcodesecacc.ToString());
                            myArrList1.Add(tocodesecacc.ToString());
                        }
                    }
                }
                //Levels Condtion
                if (levelup != "0")
                {
                    //Levels of Account//
                    if (checklevel == true.ToString())
                    {
                        // This runs only when the level box is not "0". checklevel holds the
                        // bool's ToString text, "True" or "False". Checked means exactly that
                        // level, unchecked means up to it, so 3 unchecked gives CA_LVL <= 3. An
                        // empty box is not "0", so Convert.ToDecimal fails and the catch reports
                        // it.
                        if (!string.IsNullOrEmpty(commanSpacing))
                        {
                            commanSpacing = commanSpacing + " and (CA_LVL =@" + increment1++ + ")";
                            myArrList1.Add(Convert.ToDecimal(levelup.ToString()));
                        }
                        else
                        {
                            commanSpacing = commanSpacing + " (CA_LVL =@" + increment1++ + ")";
                            myArrList1.Add(Convert.ToDecimal(levelup.ToString()));
                        }
                    }
                    else if (checklevel == false.ToString())
                    {
                        if (!string.IsNullOrEmpty(commanSpacing))
                        {
                            commanSpacing = commanSpacing + " and (CA_LVL <=@" + increment1++ + ")";
                            myArrList1.Add(Convert.ToDecimal(levelup.ToString()));
                        }
                        else
                        {
                            commanSpacing = commanSpacing + " (CA_LVL <=@" + increment1++ + ")";
                            myArrList1.Add(Convert.ToDecimal(levelup.ToString()));
                        }
                    }
                }

                // Discrete accounts: each checked row on the current grid page adds one
                // placeholder and one code. With two checked rows after four earlier values,
                // coacode2 grows to " (CA_ACC_CODE =@4)OR (CA_ACC_CODE =@5)OR", since "   ".Trim()
                // adds nothing, and Remove later drops the last two characters, the final OR.
                if (methodAcc == "2")
                {
                    string coacode = "";
                    string coacode1 = "";
                    string coacode2 = "";
                    string coacode3 = "";
                    string coacode4 = "";

                    string[] trimmedCode;
                    foreach (Telerik.Web.UI.GridDataItem dataItemCoa in GCOA_Discrete.MasterTableView.Items)
                    {

                        var check = dataItemCoa.FindControl("COACheckBox1") as CheckBox;
                        if (check != null && check.Checked)
                        {

                            coacode1 = dataItemCoa.GetDataKeyValue("CA_ACC_CODE").ToString();


                            coacode2 = coacode2 + " (CA_ACC_CODE =@" + increment1++ + ")" + "   ".Trim() + "OR";
                            // coacode collects the codes with a trailing comma, and coacode3 is
                            // the same text without it. The split below turns it back into one
                            // list value per checked row.
                            coacode = coacode +coacode1 + ",";
                            coacode3 = coacode.Length > 0 ? coacode.Remove(coacode.Length - 1, 1) : string.Empty;
                        }
                    }


                    // Split without RemoveEmptyEntries turns an empty coacode3 into one empty
                    // string, so with no checked row one value is added without a placeholder.
                    // Validates stops the report before this point when no row is checked.
                    trimmedCode = coacode3.Split(',');
                    coacode4 = coacode2.Length > 0 ? coacode2.Remove(coacode2.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        // The OR list is joined with a bare "and". coacode4 starts with a space,
                        // giving for example ")and (CA_ACC_CODE =@4)OR (CA_ACC_CODE =@5)".
                        commanSpacing = commanSpacing + "and" + coacode4;
                        myArrList1.AddRange(trimmedCode);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + coacode4;
                        myArrList1.AddRange(trimmedCode);
                    }

                }

                //Cost of Center//
                if (costcntr == "1")
                {
                    // Cost-center range mode, read by index; the codes come from the pickers with
                    // hyphens removed.
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_COSTCNTR_CODE  >=@" + increment1++ + " and VD_COSTCNTR_CODE <=@" + increment1++ + ")";
                        myArrList1.Add(fromcc.ToString());
                        myArrList1.Add(tocc.ToString());
                    }
                    else
                    {
                        commanSpacing = commanSpacing + "  (VD_COSTCNTR_CODE  >=@" + increment1++ + " and VD_COSTCNTR_CODE <=@" + increment1++ + ")";
                        myArrList1.Add(fromcc.ToString());
                        myArrList1.Add(tocc.ToString());
                    }
                }
                //Discrete Cost Centers//
                if (costcntr == "2")
                {
                    // Discrete cost centers follow the account pattern, but the split drops empty
                    // entries, so an empty selection adds neither text nor values.
                    string costcode = "";
                    string costcode1 = "";
                    string costcode2 = "";
                    string costcode3 = "";
                    string costcode4 = "";

                    string[] trimmedCode;
                    StringBuilder str = new StringBuilder();
                    foreach (Telerik.Web.UI.GridDataItem dataItemCoa in RadGridDscrtCstCntr.MasterTableView.Items)
                    {

                        var check = dataItemCoa.FindControl("CheckBox1") as CheckBox;
                        if (check != null && check.Checked)
                        {

                            costcode1 = dataItemCoa.GetDataKeyValue("CC_COSTCNTR_CODE").ToString();


                            costcode2 = costcode2 + " (VD_COSTCNTR_CODE =@" + increment1++ + ")" + "   ".Trim() + "OR";
                            costcode = costcode + costcode1 + ",";
                            costcode3 = costcode.Length > 0 ? costcode.Remove(costcode.Length - 1, 1) : string.Empty;
                        }
                    }


                    trimmedCode = costcode3.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    costcode4 = costcode2.Length > 0 ? costcode2.Remove(costcode2.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(commanSpacing) && costcode4.Length > 0)
                    {
                        commanSpacing = commanSpacing + "and" + costcode4;
                        myArrList1.AddRange(trimmedCode);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + costcode4;
                        myArrList1.AddRange(trimmedCode);
                    }
                }

                //Discrete Vchr Types//
                if (vouchtype == "1")
                {
                    // Discrete voucher types at index 1 use the same OR list on VD_VCHR_TYPE. Here
                    // the list is wrapped in parentheses as "and(...)" and added only when at
                    // least one row is checked.
                    string vouchcode = "";
                    string vouchcode1 = "";
                    string vouchcode2 = "";
                    string vouchcode3 = "";
                    string vouchcode4 = "";
                    string[] trimmedCode;
                    foreach (Telerik.Web.UI.GridDataItem dataItemCoa in VouchrType_Discrete.MasterTableView.Items)
                    {

                        var check = dataItemCoa.FindControl("CheckBox1") as CheckBox;
                        if (check != null && check.Checked)
                        {

                            vouchcode1 = dataItemCoa.GetDataKeyValue("VT_CODE").ToString();


                            vouchcode2 = vouchcode2 + " (VD_VCHR_TYPE =@" + increment1++ + ")" + "   ".Trim() + "OR";
                            vouchcode = vouchcode + vouchcode1 + ",";
                            vouchcode3 = vouchcode.Length > 0 ? vouchcode.Remove(vouchcode.Length - 1, 1) : string.Empty;
                        }
                    }


                    trimmedCode = vouchcode3.Split(',');
                    vouchcode4 = vouchcode2.Length > 0 ? vouchcode2.Remove(vouchcode2.Length - 2, 2) : string.Empty;

                    if (!string.IsNullOrEmpty(commanSpacing) && vouchcode4.Length > 0)
                    {
                        commanSpacing = commanSpacing + "and(" + vouchcode4 + ")";
                        myArrList1.AddRange(trimmedCode);
                    }
                    else if (vouchcode4.Length > 0)
                    {
                        commanSpacing = commanSpacing + "(" + vouchcode4 + ")";
                        myArrList1.AddRange(trimmedCode);
                    }

                }



                ///////For Year and Voucher in Trial Balance PDF Report
                valuequeryinc = commanSpacing;
                // This assigns the same List object, not a copy. Every later Add under either name
                // lands in one list, both ToArray calls at the end pass the full set, and the
                // counter keeps numbering in append order across both strings.
                valuequeryincarr = myArrList1;
                if (!chckYearandvchr.Checked)
                {
                    // When chckYearandvchr is unchecked, only valuequeryinc gets the year-end
                    // clause, with "1" and null as its two values, though both values still land
                    // in the shared list. The test on commanSpacing decides whether the clause
                    // gets the " and" prefix.
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        valuequeryinc = valuequeryinc + " and ((VD_YEAREND_TAG !=@" + increment1++ + " ) or VD_YEAREND_TAG =@" + increment1++ + " )";

                        valuequeryincarr.Add("1");
                        valuequeryincarr.Add(null);
                    }
                    else
                    {
                        valuequeryinc = valuequeryinc + "  ((VD_YEAREND_TAG !=@" + increment1++ + " ) or VD_YEAREND_TAG =@" + increment1++ + " )";
                        valuequeryincarr.Add("1");
                        valuequeryincarr.Add(null);
                    }
                }
                /////For Year and Voucher////
                if (!chckYearandvchrOPB.Checked)
                {
                    // An unchecked chckYearandvchrOPB adds the same year-end clause again with two
                    // new placeholders; this block tests valuequeryinc itself for the " and"
                    // prefix.
                    if (!string.IsNullOrEmpty(valuequeryinc))
                    {
                        valuequeryinc = valuequeryinc + " and ((VD_YEAREND_TAG !=@" + increment1++ + " ) or VD_YEAREND_TAG =@" + increment1++ + " )";

                        valuequeryincarr.Add("1");
                        valuequeryincarr.Add(null);
                    }
                    else
                    {
                        valuequeryinc = valuequeryinc + "  ((VD_YEAREND_TAG !=@" + increment1++ + " ) or VD_YEAREND_TAG =@" + increment1++ + " )";
                        valuequeryincarr.Add("1");
                        valuequeryincarr.Add(null);
                    }
                }
                //Based on Period
                if (RBSelect.SelectedValue == "0" && RBPeriod.SelectedValue == "0")
                {
                    // Whole-year scope. The reported range is VD_YEAR equal to the current year,
                    // and the second string takes earlier years, or up to and including the
                    // current year for balance type "2". In the "<" path the year value is added
                    // after the inner if/else; in the "<=" path it is added inside and once more
                    // after it.
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_YEAR =@" + increment1++ + " )";
                        myArrList1.Add(Curr_Year);
                        if (TrialBalance == "2")
                        {
                            valuequeryinc = valuequeryinc + " and (VD_YEAR <=@" + increment1++ + " )";
                            valuequeryincarr.Add(Curr_Year);
                        }
                        else
                        {
                            valuequeryinc = valuequeryinc + " and (VD_YEAR <@" + increment1++ + " )";

                        }
                        valuequeryincarr.Add(Curr_Year);
                    }
                    else
                    {
                        commanSpacing = commanSpacing + "  (VD_YEAR =@" + increment1++ + " )";
                        myArrList1.Add(Curr_Year);
                        if (TrialBalance == "2")
                        {
                            valuequeryinc = valuequeryinc + " and (VD_YEAR <=@" + increment1++ + " )";
                            valuequeryincarr.Add(Curr_Year);
                        }
                        else
                        {
                            valuequeryinc = valuequeryinc + " and (VD_YEAR <@" + increment1++ + " )";

                        }


                        valuequeryincarr.Add(Curr_Year);
                    }
                }
                //Based on Period
                if (RBSelect.SelectedValue == "0" && RBPeriod.SelectedValue == "2")
                {
                    // Current-period scope. With period 4 of year Y, the reported range is
                    // VD_VCHR_PER = 4 and VD_YEAR = Y. The second string takes periods before 4 in
                    // Y or any earlier year, or periods up to and including 4 for balance type
                    // "2".
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        commanSpacing = commanSpacing + " and (VD_VCHR_PER =@" + increment1++ + ")";
                        myArrList1.Add(currentPer);
                        commanSpacing = commanSpacing + " and (VD_YEAR =@" + increment1++ + " )";
                        myArrList1.Add(Curr_Year);
                        if (TrialBalance == "2")
                        {
                            valuequeryinc = valuequeryinc + " and ((VD_VCHR_PER <=@" + increment1++ + " and VD_YEAR =@" + increment1++ + ") or VD_YEAR <@" + increment1++ + " )";
                            valuequeryincarr.Add(currentPer);
                            valuequeryincarr.Add(Curr_Year);
                            valuequeryincarr.Add(Curr_Year);
                        }
                        else
                        {
                            valuequeryinc = valuequeryinc + " and ((VD_VCHR_PER <@" + increment1++ + " and VD_YEAR =@" + increment1++ + ") or VD_YEAR <@" + increment1++ + " )";
                            valuequeryincarr.Add(currentPer);
                            valuequeryincarr.Add(Curr_Year);
                            valuequeryincarr.Add(Curr_Year);
                        }
                    }
                    else
                    {
                        commanSpacing = commanSpacing + "  (VD_VCHR_PER =@" + increment1++ + ")";
                        myArrList1.Add(currentPer);
                        commanSpacing = commanSpacing + " and (VD_YEAR =@" + increment1++ + " )";
                        myArrList1.Add(Curr_Year);
                        if (TrialBalance == "2")
                        {
                            valuequeryinc = valuequeryinc + " and ((VD_VCHR_PER <=@" + increment1++ + " and VD_YEAR =@" + increment1++ + ") or VD_YEAR <@" + increment1++ + " )";
                            valuequeryincarr.Add(currentPer);
                            valuequeryincarr.Add(Curr_Year);
                            valuequeryincarr.Add(Curr_Year);
                        }
                        else
                        {
                            valuequeryinc = valuequeryinc + " and ((VD_VCHR_PER <@" + increment1++ + " and VD_YEAR =@" + increment1++ + ") or VD_YEAR <@" + increment1++ + " )";
                            valuequeryincarr.Add(currentPer);
                            valuequeryincarr.Add(Curr_Year);
                            valuequeryincarr.Add(Curr_Year);
                        }
                    }
                }//Based on Period
                // Period-range scope. From 3 and To 6 give VD_VCHR_PER from 3 to 6 inclusive in
                // the current year. The second string uses only the From period, so it covers
                // periods before 3 of that year and all earlier years, or up to 3 for type "2".
                if (RBSelect.SelectedValue == "0" && RBPeriod.SelectedValue == "1")
                {
                    if (ddl_PerFrom.SelectedValue != null || ddl_PerTo.SelectedValue != null)
                    {
                        if (!string.IsNullOrEmpty(commanSpacing))
                        {
                            commanSpacing = commanSpacing + " and (VD_VCHR_PER >=@" + increment1++ + " and VD_VCHR_PER <=@" + increment1++ + ")";
                            myArrList1.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            myArrList1.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            commanSpacing = commanSpacing + " and (VD_YEAR =@" + increment1++ + " )";
                            myArrList1.Add(Curr_Year);
                            if (TrialBalance == "2")
                            {
                                valuequeryinc = valuequeryinc + " and ((VD_VCHR_PER <=@" + increment1++ + " and VD_YEAR =@" + increment1++ + ") or VD_YEAR <@" + increment1++ + " )";
                                valuequeryincarr.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                                valuequeryincarr.Add(Curr_Year);
                                valuequeryincarr.Add(Curr_Year);
                            }
                            else
                            {
                                valuequeryinc = valuequeryinc + " and ((VD_VCHR_PER <@" + increment1++ + " and VD_YEAR =@" + increment1++ + ") or VD_YEAR <@" + increment1++ + " )";
                                valuequeryincarr.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                                valuequeryincarr.Add(Curr_Year);
                                valuequeryincarr.Add(Curr_Year);
                            }
                        }
                        else
                        {
                            commanSpacing = commanSpacing + "  (VD_VCHR_PER >=@" + increment1++ + " and VD_VCHR_PER <=@" + increment1++ + ")";
                            myArrList1.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            myArrList1.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            commanSpacing = commanSpacing + " and (VD_YEAR =@" + increment1++ + " )";
                            myArrList1.Add(Curr_Year);
                            if (TrialBalance == "2")
                            {
                                valuequeryinc = valuequeryinc + " and ((VD_VCHR_PER <=@" + increment1++ + " and VD_YEAR =@" + increment1++ + ") or VD_YEAR <@" + increment1++ + " )";
                                valuequeryincarr.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                                valuequeryincarr.Add(Curr_Year);
                                valuequeryincarr.Add(Curr_Year);
                            }
                            else
                            {
                                valuequeryinc = valuequeryinc + " and ((VD_VCHR_PER <@" + increment1++ + " and VD_YEAR =@" + increment1++ + ") or VD_YEAR <@" + increment1++ + " )";
                                valuequeryincarr.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                                valuequeryincarr.Add(Curr_Year);
                                valuequeryincarr.Add(Curr_Year);
                            }
                        }
                    }
                }
                //Based on Date 


                if ((RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "0"))
                {
                    // Date basis, balance type "0": both dates must be picked for the VD_DT range,
                    // which includes both ends. The dd/MMM/yyyy pattern has no effect because the
                    // argument is already a string, so each value is the date's ToString text
                    // parsed back by Convert.ToDateTime under the current culture.
                    if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                    {
                        if (!string.IsNullOrEmpty(commanSpacing))
                        {
                            commanSpacing = commanSpacing + " and (VD_DT >=@" + increment1++ + " and VD_DT <=@" + increment1++ + ")";
                            myArrList1.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            myArrList1.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                        }
                        else
                        {
                            commanSpacing = commanSpacing + "  (VD_DT >=@" + increment1++ + " and VD_DT <=@" + increment1++ + ")";
                            myArrList1.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            myArrList1.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));
                        }
                    }
                }
                // Types "1" and "2" touch only the second string: strictly before the from date
                // for "1", and up to and including it for "2". No date check guards these, so an
                // empty from date gives an empty string that Convert.ToDateTime cannot parse.
                if ((RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "1"))
                {
                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        valuequeryinc = valuequeryinc + " and (VD_DT <@" + increment1++ + " )";
                        valuequeryincarr.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));

                    }
                    else
                    {
                        valuequeryinc = valuequeryinc + "  (VD_DT <@" + increment1++ + " )";
                        valuequeryincarr.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));

                    }
                }
                if ((RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "2"))
                {

                    if (!string.IsNullOrEmpty(commanSpacing))
                    {
                        valuequeryinc = valuequeryinc + " and (VD_DT <=@" + increment1++ + " )";
                        valuequeryincarr.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));

                    }
                    else
                    {
                        valuequeryinc = valuequeryinc + "  (VD_DT <=@" + increment1++ + " )";
                        valuequeryincarr.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));

                    }
                }




                // Type "3" under the date basis adds only a before-from-date condition to the
                // second string, and only when both dates are picked.
                if (RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "3")
                {
                    if (fromDate.SelectedDate.HasValue && toDate.SelectedDate.HasValue)
                    {

                        if (!string.IsNullOrEmpty(commanSpacing))
                        {
                            valuequeryinc = valuequeryinc + " and (VD_DT <@" + increment1++ + " )";
                            valuequeryincarr.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));

                        }
                        else
                        {
                            valuequeryinc = valuequeryinc + "  (VD_DT <@" + increment1++ + " )";
                            valuequeryincarr.Add(Convert.ToDateTime(String.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));

                        }

                    }
                }




                if (ddBasis.SelectedItem.Text == "Chart of Account")
                {

                    // The basis item text picks the primary or the secondary chart query. Both
                    // receive the two condition strings, their argument arrays, the raw balance
                    // type, the RBPeriod value, and the current period and year.
                    tempDS = _bl.rptTrialBalance(commanSpacing, myArrList1.ToArray(), TrialBalance, perNo, valuequeryinc, valuequeryincarr.ToArray(), currentPer, Curr_Year).GetMaster();
                }
                else
                {

                    tempDS = _bl.rptSecTrialBalance(commanSpacing, myArrList1.ToArray(), TrialBalance, perNo, valuequeryinc, valuequeryincarr.ToArray(), currentPer, Curr_Year).GetMaster();
                }


                // The first table is renamed RptTrialBalance before the dataset reaches
                // SetDataSource in btnPdf_Click.
                if (tempDS != null && tempDS.Tables.Count > 0) tempDS.Tables[0].TableName = "RptTrialBalance";
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the empty DataSet created at the start is
                // returned; btnPdf_Click's Tables[0] lookup on it then fails into its own catch.
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }


            return tempDS;
        }
        /// <summary>
        /// Produces the report. It validates, fetches the data through GetSetvalue, loads the
        /// Crystal report file, and sets the title, display, currency and layout parameters. It
        /// then sizes the page from the count of ticked currencies and hands the document on
        /// through a session key and a startup script. Any exception is logged and shown as a
        /// warning.
        /// </summary>
        protected void btnPdf_Click(object sender, System.EventArgs e)
        {
            
            try
            {

                int height = 0;

                // Uses the field _bl to refresh the level widths in session before anything else
                // happens on this request.
                levelWidth = _bl.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;

                CrystalDecisions.CrystalReports.Engine.ReportDocument rptReport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                DataSet ds = new DataSet();

                bool valid = Validates();
                // This local commanSpacing is unrelated to GetSetvalue's; further down it collects
                // one true or false flag per display-currency item.
                string commanSpacing = "";
                string Cur_Cd = "";
                string Cur_Cd_Out = "";

                string connectionstring = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                string connectionOracle = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                if (valid)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    ds = GetSetvalue();
                    // When the criteria return no rows, a message is shown instead of a report.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        //Show Report//


                        string reportPath = Server.MapPath("~/Reports/MainReports/RptTrialBalance.rpt");
                        // The report file is resolved under the application root and loaded first,
                        // because SetDataSource and SetParameterValue act on the loaded document.
                        rptReport.Load(reportPath);

                        rptReport.SetDataSource(ds);
                        string levelparm = RadNumericTextBox1.Text;

                        string title = "";
                        string title1 = "";
                        string currc = "";
                        // radioSelected, the RBView choice, goes to the main report and to
                        // subreport 0 as Balance.
                        string radioSelected = RBView.SelectedValue.ToString();
                        string TrialBalance = RBTrialBal.SelectedValue.ToString();
                        bool Line = chckLine.Checked;
                        bool Space = chckSpaceTotal.Checked;
                        bool Page = chckSeperatePage.Checked;
                        bool CC = chckCostCntr.Checked;

                        // co_code is a fixed value that appears in the footer after "User:", and
                        // app_ver leads the footer text.
                        string co_code = "SUPER";
                        string app_ver = "SHerp - Ver.13.02_010219";

                        // Report title for the period basis with type "0". It joins the currency
                        // label chosen by ddl_Currency's index, the level text, and the From and
                        // To period titles, each part separated by "  ,  ". Indexes 1 to 4 have
                        // fixed labels; any higher index gives an empty label.
                        if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "0")
                        {
                            //Opening Balance as on//
                            TrialBalance = RBTrialBal.SelectedValue.ToString();
                            string pd_fm = ddl_PerFrom.Text;
                            string pd_to = ddl_PerTo.Text;
                            string pd = "";
                            string pd1 = "";
                            // pd_fm and pd_to come from the combos' Text; the fixed fallback text
                            // is used only when either one is null.
                            if (pd_fm == null || pd_to == null)
                            {
                                pd = "For the year 2019-20";
                                pd1 = "";

                            }
                            else
                            {
                                pd = "From  " + pd_fm.ToString();
                                pd1 = " To  " + pd_to;
                            }

                            // The currency label is chosen by position in ddl_Currency, not by the
                            // currency's code, so these labels depend on the order of the bound
                            // items.
                            int curr_code = ddl_Currency.SelectedIndex;
                            string curr_ind = curr_code.ToString();
                            string curr_title = "";
                            if (curr_ind == "0")
                            {
                                curr_title = "All Currencies";
                            }
                            else if (curr_ind == "1")
                            {
                                curr_title = "Rupees";
                            }
                            else if (curr_ind == "2")
                            {
                                curr_title = "USD";
                            }
                            else if (curr_ind == "3")
                            {
                                curr_title = "Pound";
                            }
                            else if (curr_ind == "4")
                            {
                                curr_title = "Euros";
                            }

                            title1 = "(" + curr_title + "  ,  Level Upto = " + levelparm + "  ,  " + pd + "  ,  " + pd1 + ")";

                            rptReport.SetParameterValue("report", title1);
                        }
                        // ReportingCurrency//////////
                        if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "3")
                        {

                            TrialBalance = RBTrialBal.SelectedValue.ToString();
                            string pd_fm = ddl_PerFrom.Text;
                            string pd_to = ddl_PerTo.Text;
                            string pd = "";
                            string pd1 = "";
                            if (pd_fm == null || pd_to == null)
                            {
                                pd = "For the year 2019-20";
                                pd1 = "";

                            }
                            else
                            {
                                pd = "From  " + pd_fm.ToString();
                                pd1 = " To  " + pd_to;
                            }
                            int curr_code = ddl_Currency.SelectedIndex;
                            string curr_ind = curr_code.ToString();
                            string curr_title = "";
                            if (curr_ind == "0")
                            {
                                curr_title = "All Currencies";
                            }
                            else if (curr_ind == "1")
                            {
                                curr_title = "Rupees";
                            }
                            else if (curr_ind == "2")
                            {
                                curr_title = "USD";
                            }
                            else if (curr_ind == "3")
                            {
                                curr_title = "Pound";
                            }
                            else if (curr_ind == "4")
                            {
                                curr_title = "Euros";
                            }

                            title1 = "(" + curr_title + "  ,  Level Upto = " + levelparm + "  ,  " + pd + "  ,  " + pd1 + ")";
                            rptReport.SetParameterValue("report", title1);

                        }
                        else if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "1")
                        {

                            // Single-point types show only the From period in the title.
                            TrialBalance = RBTrialBal.SelectedValue.ToString();
                            string pd_fm = ddl_PerFrom.Text;
                            string pd = "";
                            if (pd_fm == null)
                            {
                                pd = "For the year 2019-20";
                            }
                            else
                            {
                                pd = "From  " + pd_fm.ToString();
                            }
                            int curr_code = ddl_Currency.SelectedIndex;
                            string curr_ind = curr_code.ToString();
                            string curr_title = "";
                            if (curr_ind == "0")
                            {
                                curr_title = "All Currencies";
                            }
                            else if (curr_ind == "1")
                            {
                                curr_title = "Rupees";
                            }
                            else if (curr_ind == "2")
                            {
                                curr_title = "USD";
                            }
                            else if (curr_ind == "3")
                            {
                                curr_title = "Pound";
                            }
                            else if (curr_ind == "4")
                            {
                                curr_title = "Euros";
                            }
                            title1 = "(" + curr_title + "  ,  Level Upto = " + levelparm + "  ,  " + pd + ")";

                            rptReport.SetParameterValue("report", title1);

                        }
                        else if (RBSelect.SelectedValue == "0" && RBTrialBal.SelectedValue == "2")
                        {
                            TrialBalance = RBTrialBal.SelectedValue.ToString();
                            string pd_fm = ddl_PerFrom.Text;
                            string pd = "";
                            if (pd_fm == null)
                            {
                                pd = "For the year 2019-20";
                            }
                            else
                            {
                                pd = "From  " + pd_fm.ToString();
                            }
                            int curr_code = ddl_Currency.SelectedIndex;
                            string curr_ind = curr_code.ToString();
                            string curr_title = "";
                            if (curr_ind == "0")
                            {
                                curr_title = "All Currencies";
                            }
                            else if (curr_ind == "1")
                            {
                                curr_title = "Rupees";
                            }
                            else if (curr_ind == "2")
                            {
                                curr_title = "USD";
                            }
                            else if (curr_ind == "3")
                            {
                                curr_title = "Pound";
                            }
                            else if (curr_ind == "4")
                            {
                                curr_title = "Euros";
                            }
                            title1 = "(" + curr_title + "  ,  Level Upto = " + levelparm + "  ,  " + pd + ")";
                            rptReport.SetParameterValue("report", title1);

                        }
                        //Based on Date
                        if (RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "0")//Opening Balance as On//
                        {
                            TrialBalance = RBTrialBal.SelectedValue.ToString();
                            if (fromDate != null && toDate != null)
                            {

                                string fromdate = fromDate.SelectedDate.Value.ToShortDateString();
                                string todate = toDate.SelectedDate.Value.ToShortDateString();
                                string pd = "";
                                string pd1 = "";
                                if (fromdate == null || todate == null)
                                {
                                    pd = "For the year 2019-20";
                                    pd1 = "";

                                }
                                else
                                {
                                    pd = "From  " + fromdate.ToString();
                                    pd1 = " To  " + todate;
                                }
                                int curr_code = ddl_Currency.SelectedIndex;
                                string curr_ind = curr_code.ToString();
                                string curr_title = "";
                                if (curr_ind == "0")
                                {
                                    curr_title = "All Currencies";
                                }
                                else if (curr_ind == "1")
                                {
                                    curr_title = "Rupees";
                                }
                                else if (curr_ind == "2")
                                {
                                    curr_title = "USD";
                                }
                                else if (curr_ind == "3")
                                {
                                    curr_title = "Pound";
                                }
                                else if (curr_ind == "4")
                                {
                                    curr_title = "Euros";
                                }

                                title1 = "(" + curr_title + "  ,  Level Upto = " + levelparm + "  ,  " + pd + "  ,  " + pd1 + ")";
                                rptReport.SetParameterValue("report", title1);


                            }
                        }
                        //Balance as At the end.............
                        if (RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "3")
                        {
                            TrialBalance = RBTrialBal.SelectedValue.ToString();
                            if (fromDate != null && toDate != null)
                            {

                                string fromdate = fromDate.SelectedDate.Value.ToShortDateString();
                                string todate = toDate.SelectedDate.Value.ToShortDateString();
                                string pd = "";
                                string pd1 = "";
                                if (fromdate == null || todate == null)
                                {
                                    pd = "For the year 2019-20";
                                    pd1 = "";

                                }
                                else
                                {
                                    pd = "From  " + fromdate.ToString();
                                    pd1 = " To  " + todate;
                                }
                                int curr_code = ddl_Currency.SelectedIndex;
                                string curr_ind = curr_code.ToString();
                                string curr_title = "";
                                if (curr_ind == "0")
                                {
                                    curr_title = "All Currencies";
                                }
                                else if (curr_ind == "1")
                                {
                                    curr_title = "Rupees";
                                }
                                else if (curr_ind == "2")
                                {
                                    curr_title = "USD";
                                }
                                else if (curr_ind == "3")
                                {
                                    curr_title = "Pound";
                                }
                                else if (curr_ind == "4")
                                {
                                    curr_title = "Euros";
                                }

                                title1 = "(" + curr_title + "  ,  Level Upto = " + levelparm + "  ,  " + pd + "  ,  " + pd1 + ")";
                                rptReport.SetParameterValue("report", title1);
                            }
                        }
                        else if (RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "1")//Balance at Start of period.......................
                        {
                            // Types "1" and "2" under the date basis show only the currency and
                            // the level in the title.
                            TrialBalance = RBTrialBal.SelectedValue.ToString();
                            int curr_code = ddl_Currency.SelectedIndex;
                            string curr_ind = curr_code.ToString();
                            string curr_title = "";
                            if (curr_ind == "0")
                            {
                                curr_title = "All Currencies";
                            }
                            else if (curr_ind == "1")
                            {
                                curr_title = "Rupees";
                            }
                            else if (curr_ind == "2")
                            {
                                curr_title = "USD";
                            }
                            else if (curr_ind == "3")
                            {
                                curr_title = "Pound";
                            }
                            else if (curr_ind == "4")
                            {
                                curr_title = "Euros";
                            }

                            title1 = "(" + curr_title + "  ,  Level Upto = " + levelparm + ")";
                            rptReport.SetParameterValue("report", title1);
                        
                        }
                        else if (RBSelect.SelectedValue == "1" && RBTrialBal.SelectedValue == "2")//Balance at End of start period//
                        {
                            TrialBalance = RBTrialBal.SelectedValue.ToString();
                            int curr_code = ddl_Currency.SelectedIndex;
                            string curr_ind = curr_code.ToString();
                            string curr_title = "";
                            if (curr_ind == "0")
                            {
                                curr_title = "All Currencies";
                            }
                            else if (curr_ind == "1")
                            {
                                curr_title = "Rupees";
                            }
                            else if (curr_ind == "2")
                            {
                                curr_title = "USD";
                            }
                            else if (curr_ind == "3")
                            {
                                curr_title = "Pound";
                            }
                            else if (curr_ind == "4")
                            {
                                curr_title = "Euros";
                            }

                            title1 = "(" + curr_title + "  ,  Level Upto = " + levelparm + ")";
                            rptReport.SetParameterValue("report", title1);
                        }


                        // The footer text joins app_ver, the current date and time, and co_code.
                        string footer = app_ver + "  -  " + DateTime.Now.ToString("dd-MM-yyyy") + " " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + co_code;



                        rptReport.SetParameterValue("Footer", footer);
                        rptReport.SetParameterValue("Balance", radioSelected);
                        rptReport.SetParameterValue("SuppressLines", Line);
                        rptReport.SetParameterValue("SpaceBetweenGroup", Space);
                        // chckSeperatePage goes to the report as singlerecord, and the balance
                        // type goes as OpeningBalance.
                        rptReport.SetParameterValue("singlerecord", Page);
                        rptReport.SetParameterValue("OpeningBalance", RBTrialBal.SelectedValue);
                        rptReport.SetParameterValue("CC", CC);
                        rptReport.SetParameterValue("SiteCode", siteCode);
                        rptReport.SetParameterValue("CompanyName", UXUtilities.Company_Name);




                        int countcurrency = 0;
                        if (ddl_Currency11.Items.Cast<System.Web.UI.WebControls.ListItem>().Count(dd => dd.Selected) > 0)
                        {
                            string Curr_Code_In = "";
                            
                            string Seccrrcode = "";
                            string Seccrrcode1 = "";
       
                            // Walks every display-currency item in order. Each ticked item adds
                            // its code to Cur_Cd and a "true" flag; each unticked one adds a
                            // "false" flag. For example, items "As entered by user", A and B with
                            // the first and last ticked give flags "true,false,true" and Cur_Cd as
                            // the two codes joined by a comma.
                            for (int count = 0; count < ddl_Currency11.Items.Count; count++)
                            {
                                if (ddl_Currency11.Items[count].Selected)
                                {
                                    Curr_Code_In = ddl_Currency11.Items[count].Value;
                                    // GetTitleWiseCode maps each ticked title to a code; "As
                                    // entered by user" is passed the same way when it is ticked.
                                    Seccrrcode = _blFC.GetTitleWiseCode(Curr_Code_In);
                                    Seccrrcode1 = Seccrrcode1 + Seccrrcode + ",";
                                    // Cur_Cd is rebuilt from the running list on each pass with
                                    // its trailing comma dropped, so after the loop it holds just
                                    // the ticked codes.
                                    Cur_Cd = Seccrrcode1.Length > 0 ? Seccrrcode1.Remove(Seccrrcode1.Length - 1, 1) : string.Empty;
                                    commanSpacing += "true,";
                                    countcurrency++;
                                }
                                else
                                {
                                    commanSpacing += "false,";

                                }
                            }
                            // Drops the comma after the last flag. The list always has at least
                            // one item because "As entered by user" is always inserted.
                            commanSpacing = commanSpacing.Remove(commanSpacing.Length - 1);
                            // The title list takes every row of the reporting-currency dataset,
                            // not only the ticked currencies.
                            foreach (DataRow dr in _dsReportingCurrency.Tables[0].Select())
                            {
                                currc = dr["CR_TITLE"].ToString();
                                title = title + currc + ",";
                            }


                            // The main report gets "0000" when no code was produced, while
                            // subreport 0 always receives Cur_Cd as it is. The report must contain
                            // at least one subreport for the calls below.
                            if (Cur_Cd == "")
                            {
                                rptReport.SetParameterValue("Currency", "0000");
                            }
                            else
                            {
                                rptReport.SetParameterValue("Currency", Cur_Cd);
                            }
                            // Subreport 0 receives the same currency, balance and opening-balance
                            // values as the main report.
                            rptReport.SetParameterValue("Currency", Cur_Cd, rptReport.Subreports[0].Name.ToString());
                            rptReport.SetParameterValue("Balance", radioSelected, rptReport.Subreports[0].Name.ToString());
                            rptReport.SetParameterValue("OpeningBalance", RBTrialBal.SelectedValue, rptReport.Subreports[0].Name.ToString());
                            rptReport.SetParameterValue("OpnActCls", TrialBalance);
                            rptReport.SetParameterValue("WhichAcc", RBWhichAccount.SelectedValue.ToString());

                            // Remove needs at least one currency title. An empty dataset gives an
                            // empty title, Remove throws, and the outer catch reports it.
                            string title2 = title.Remove(title.Length - 1);
                            string inputString = title2;

                            // Split the string 
                            // on comma(,) and 
                            // convert the result into List
                            string[] words1 = title2.Split(',');
                            List<string> values = words1.ToList();

                            // Initialize the list with 5 strings
                            for (int pad = words1.Length; pad < 5; pad++)
                            {
                                // Pads to at least five titles with "NoCurr", so three titles
                                // become "T1,T2,T3,NoCurr,NoCurr"; six or more titles are passed
                                // unchanged.
                                values.Add("NoCurr");
                            }

                            words1 =  values.ToArray();

                            // Stitch the list values again to 
                            // create the formatted output
                            inputString = string.Join(",", words1);
                            
                            rptReport.SetParameterValue("Currencytitle", inputString);

                            string inputString1 = commanSpacing;

                            string[] words2 = inputString1.Split(',');
                            List<string> values1 = words2.ToList();

                            // Initialize the list with 6 strings
                            for (int pad = words2.Length; pad < 6; pad++)
                            {
                                // Pads the flags with "false" to at least six entries, so
                                // "true,false,true" becomes "true,false,true,false,false,false".
                                values1.Add("false");
                            }

                            words2 =  values1.ToArray();

                            // Stitch the list values again to 
                            // create the formatted output
                            inputString1 = string.Join(",", words2);
                            rptReport.SetParameterValue("DisplayCurrency", inputString1);

                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Select atleast one currency to display ", MessageType.Warning);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }

                        string toFind = @"true";
                        int index = 0;
                        while ((index = commanSpacing.IndexOf(toFind, index)) != -1)
                        {
                            index += toFind.Length;
                        }



                        // Page width starts at 450 and grows with each ticked currency, "As
                        // entered by user" included. Balance type "3" adds 840 per currency; other
                        // types add 400 each, or 415 each when exactly three are ticked. Two
                        // currencies give 450 + 1680 = 2130 for type "3" and 450 + 800 = 1250
                        // otherwise. Counts above six add nothing.
                        height = 450;
                        if (TrialBalance == "3")
                        {
                            switch (countcurrency)
                            {
                                case 1: height = height + (countcurrency * 840); break;
                                case 2: height = height + (countcurrency * 840); break;
                                case 3: height = height + (countcurrency * 840); break;
                                case 4: height = height + (countcurrency * 840); break;
                                case 5: height = height + (countcurrency * 840); break;
                                case 6: height = height + (countcurrency * 840); break;
                            }
                        }


                        if (TrialBalance != "3")
                        {
                            switch (countcurrency)
                            {
                                case 1: height = height + (countcurrency * 400); break;
                                case 2: height = height + (countcurrency * 400); break;
                                case 3: height = height + (countcurrency * 415); break;
                                case 4: height = height + (countcurrency * 400); break;
                                case 5: height = height + (countcurrency * 400); break;
                                case 6: height = height + (countcurrency * 400); break;
                            }
                        }


                        // TitleWidth is 0 up to a width of 850 and 1 beyond it. One currency on a
                        // non-"3" type (450 + 400 = 850) gives 0; two currencies give 1.
                        rptReport.SetParameterValue("TitleWidth", height <= 850 ? 0 : 1);

                        System.Drawing.Printing.PrinterSettings objps = new System.Drawing.Printing.PrinterSettings();
                        System.Drawing.Printing.PrinterSettings objps1 = new System.Drawing.Printing.PrinterSettings();

                        // objps takes the printer name reported by a fresh PrinterSettings, and
                        // the page settings are then built against it.
                        objps.PrinterName = objps1.PrinterName;
                        // With no default printer set on the server, the XPS document writer is used
                        // instead.
                        if (objps1.PrinterName == "Default printer is not set.")
                            objps.PrinterName = "Microsoft XPS Document Writer";
                        System.Drawing.Printing.PageSettings objpgkSettings = new System.Drawing.Printing.PageSettings(objps);

                        // PaperSize takes hundredths of an inch. The width is the computed value,
                        // and the height is 1170 up to a width of 1050, otherwise 800. So 850
                        // gives 8.5 by 11.7 inches and 2130 gives 21.3 by 8 inches.
                        objpgkSettings.PaperSize = new System.Drawing.Printing.PaperSize("PageSize", height, height <= 1050 ? 1170 : 800);

                        objpgkSettings.PrinterResolution = new System.Drawing.Printing.PrinterResolution();
                        objpgkSettings.Margins = new System.Drawing.Printing.Margins(3, 2, 1, 1);
                        // Margins are also in hundredths of an inch, and the page is turned to
                        // landscape.
                        objpgkSettings.Landscape = true;

                        // The report's page size is dissociated from the printer's paper before
                        // CopyFrom applies the printer and the computed page settings.
                        rptReport.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        rptReport.PrintOptions.CopyFrom(objps, objpgkSettings);


                        // The report object is kept in session under a new GUID. The registered
                        // startup script passes that GUID to the client function showAlert when
                        // the page reloads.
                        var guid = System.Guid.NewGuid().ToString();
                        Session[guid] = rptReport;

                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + guid + "');", true);
                    }

                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Warning);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Warning);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion ::Print::

        #region :: Radio  butotn Under Discrete of Chart Of Account ::
        //To get Grid data of Discrete Chart Of Account based on selected Status

        protected void RBStatusCOA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the discrete account grid from status, type and nature together. It makes
            // two selection passes over the same values; every DataBind replaces the grid's data,
            // so the second pass, which starts at the second nature test, decides what stays.
            // Nature "00" means no nature filter and uses GetdataByTypeCOA.
            string stsid = RbStatus.SelectedValue.ToString();
            string typid = RBTyp.SelectedValue.ToString();
            string acctyp = RDCNAture.SelectedValue.ToString();

            if (acctyp != "00")
            {
                if (acctyp != "Banks" && acctyp != "Customers" && acctyp != "Open Items" && acctyp != "Suppliers" && acctyp != "Income and Expense")
                {

                    // When neither type nor status is "02", the nature-specific query is used;
                    // otherwise the grid falls back to the full paged chart of accounts.
                    if (typid != "02" && stsid != "02")
                    {
                        DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        string coacode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE_MASK").CurrentFilterValue;
                        string coadescpt = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                        int pageindex = GCOA_Discrete.CurrentPageIndex;
                        int psize = GCOA_Discrete.PageSize;

                        _Envelope = _bl.GridPopulationResult(pageindex, psize, coacode, coadescpt);
                        DataSet ds = _Envelope.GetMaster();
                        int v = (int)_Envelope.GetDetail();

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.VirtualItemCount = v;
                            GCOA_Discrete.AllowCustomPaging = true;
                            GCOA_Discrete.DataBind();
                        }

                    }
                }
                else if (acctyp == "Banks")
                {

                    if (typid != "02" && stsid != "02")
                    {
                        // In this first pass the Banks query result is not bound; the second pass
                        // binds its own Banks result.
                        acctyp = "3";
                        DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                    }
                    else if (stsid == "1")
                    {
                        DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        string coacode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE_MASK").CurrentFilterValue;
                        string coadescpt = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                        int pageindex = GCOA_Discrete.CurrentPageIndex;
                        int psize = GCOA_Discrete.PageSize;

                        _Envelope = _bl.GridPopulationResult(pageindex, psize, coacode, coadescpt);
                        // Here the row data comes from the nature query while VirtualItemCount
                        // comes from the paged envelope, so the pager count and the bound rows
                        // come from two separate calls.
                        DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                        int v = (int)_Envelope.GetDetail();

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.VirtualItemCount = v;
                            GCOA_Discrete.AllowCustomPaging = true;
                            GCOA_Discrete.DataBind();
                        }

                    }
                }
                else
                {
                    DataSet ds = filterCOA.GetdataByTypeCOA(typid, stsid).GetMaster();
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.DataBind();
                }
            }
        
           

            // Second pass. Banks maps to "3", Customers and Open Items to "1", Suppliers to "2",
            // and Income and Expense passes "3" and "4" to its own query. These codes reach the
            // queries unchanged.
            if (acctyp != "00")
            {
                if (acctyp != "Banks" && acctyp != "Customers" && acctyp != "Open Items" && acctyp != "Suppliers" && acctyp != "Income and Expense")
                {

                    if (typid != "02" && stsid != "02")
                    {
                        DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        string coacode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE_MASK").CurrentFilterValue;
                        string coadescpt = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                        int pageindex = GCOA_Discrete.CurrentPageIndex;
                        int psize = GCOA_Discrete.PageSize;

                        _Envelope = _bl.GridPopulationResult(pageindex, psize, coacode, coadescpt);
                        DataSet ds = _Envelope.GetMaster();
                        int v = (int)_Envelope.GetDetail();

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.VirtualItemCount = v;
                            GCOA_Discrete.AllowCustomPaging = true;
                            GCOA_Discrete.DataBind();
                        }

                    }
                }
                else if (acctyp == "Banks")
                {

                    if (typid != "02" && stsid != "02")
                    {
                        acctyp = "3";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();

                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        acctyp = "3";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                }

                else if (acctyp == "Customers")
                {
                    if (typid != "02" && stsid != "02")
                    {
                        acctyp = "1";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        acctyp = "1";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }

                }
                else if (acctyp == "Open Items")
                {
                    if (typid != "02" && stsid != "02")
                    {
                        acctyp = "1";
                        DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        acctyp = "1";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }

                }
                else if (acctyp == "Suppliers")
                {
                    if (typid != "02" && stsid != "02")
                    {
                        acctyp = "2";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        acctyp = "2";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }

                }
                else if (acctyp == "Income and Expense")
                {
                    if (typid != "02" && stsid != "02")
                    {
                        DataSet ds = filterCOA.GetIncomeExpeseByAccountTypeCOA(typid, stsid, "3", "4").GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        DataSet ds = filterCOA.GetIncomeExpeseByAccountTypeCOA(typid, stsid, "3", "4").GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();

                    }

                }


            }
            else
            {
                DataSet ds = filterCOA.GetdataByTypeCOA(typid, stsid).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
        }



        //To get Grid data of Discrete Chart Of Account based on selected Type
        protected void RbTypeCOA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Single-pass version of the same refill, driven by the type list. Here the "02" test
            // chooses the same query in both branches of each nature.
            string typid = RBTyp.SelectedValue.ToString();
            string stsid = RbStatus.SelectedValue.ToString();
            string acctyp = RDCNAture.SelectedValue.ToString();
           
            if (acctyp != "00")
            {
                if (acctyp != "Banks" && acctyp != "Customers" && acctyp != "Open Items" && acctyp != "Suppliers" && acctyp != "Income and Expense")
                {

                    if (typid != "02" && stsid != "02")
                    {
                        DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                }
                else if (acctyp == "Banks")
                {

                    if (typid != "02" && stsid != "02")
                    {
                        acctyp = "3";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();

                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        acctyp = "3";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();

                    }
                }
                else if (acctyp == "Customers")
                {
                    if (typid != "02" && stsid != "02")
                    {
                        acctyp = "1";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        acctyp = "1";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }

                }
                else if (acctyp == "Open Items")
                {
                    if (typid != "02" && stsid != "02")
                    {
                        acctyp = "1";
                        DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        acctyp = "1";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }

                }
                else if (acctyp == "Suppliers")
                {
                    if (typid != "02" && stsid != "02")
                    {
                        acctyp = "2";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        acctyp = "2";
                        DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }

                }
                else if (acctyp == "Income and Expense")
                {
                    if (typid != "02" && stsid != "02")
                    {
                        DataSet ds = filterCOA.GetIncomeExpeseByAccountTypeCOA(typid, stsid, "3", "4").GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                    else
                    {
                        DataSet ds = filterCOA.GetIncomeExpeseByAccountTypeCOA(typid, stsid, "3", "4").GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();

                    }

                }
            }
            else
            {
                DataSet ds = filterCOA.GetdataByTypeCOA(typid, stsid).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
        }

        //To get Grid data of Discrete Chart Of Account based on selected Status
        protected void RbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Status "0" or "1" queries by status alone; any other value restores the full paged
            // list, which is bound only when the page has rows.
            string stsid = RbStatus.SelectedValue.ToString();
            if (stsid == "0")
            {
                //Active
                DataSet ds = filterCOA.GetdataByStatusCOA(stsid).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (stsid == "1")
            {
                //InActive
                DataSet ds = filterCOA.GetdataByStatusCOA(stsid).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else
            {
                // This handler filters on the CA_ACC_CODE column, while the nature handlers filter
                // on CA_ACC_CODE_MASK.
                string coacode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                string coadescpt = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int pageindex = GCOA_Discrete.CurrentPageIndex;
                int psize = GCOA_Discrete.PageSize;

                _Envelope = _bl.GridPopulationResult(pageindex, psize, coacode, coadescpt);
                DataSet ds = _Envelope.GetMaster();
                int v = (int)_Envelope.GetDetail();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.VirtualItemCount = v;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }
            }
        }


        //To get Grid data of Discrete Chart Of Account based on selected Type
        protected void RBTyp_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Any type other than "0" queries by type alone through the one-argument overload; "0"
            // restores the full paged list.
            string typid = RBTyp.SelectedValue.ToString();
            if (typid != "0")
            {
                DataSet ds = filterCOA.GetdataByTypeCOA(typid).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else
            {
                string coacode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                string coadescpt = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int pageindex = GCOA_Discrete.CurrentPageIndex;
                int psize = GCOA_Discrete.PageSize;

                _Envelope = _bl.GridPopulationResult(pageindex, psize, coacode, coadescpt);
                DataSet ds = _Envelope.GetMaster();
                int v = (int)_Envelope.GetDetail();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.VirtualItemCount = v;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }
            }
        }
        #endregion :: Radio  butotn Under Discrete of Chart Of Account ::
        protected void ddl_Currency_ItemDataBound(object sender, Telerik.Web.UI.RadComboBoxItemEventArgs e)
        {

        }
        #region :: Radio Button under Discrete Cost Center ::
        //To get Grid data of Discrete Cost Centers based on selected Status

        protected void RBStatusCC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cost-center counterpart of RbStatus_SelectedIndexChanged. Status "0" or "1" queries
            // by status; any other value reloads the paged list, which is bound even when empty.
            string stsid = RBStatusCC.SelectedValue.ToString();
            if (stsid == "0")
            {
                //Active
                DataSet ds = filter.GetdataByStatus(stsid).GetMaster();
                RadGridDscrtCstCntr.DataSource = ds;
                RadGridDscrtCstCntr.DataBind();
            }
            else if (stsid == "1")
            {
                //InActive
                DataSet ds = filter.GetdataByStatus(stsid).GetMaster();
                RadGridDscrtCstCntr.DataSource = ds;
                RadGridDscrtCstCntr.DataBind();
            }
            else
            {
                iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();
                string codecc = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_COSTCNTR_CODE").CurrentFilterValue;
                string title = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_DESC").CurrentFilterValue;
                int pageindexCC = RadGridDscrtCstCntr.CurrentPageIndex;
                int psizeCC = RadGridDscrtCstCntr.PageSize;

                _Envelope = _blcc.GridPopulationResult(pageindexCC, psizeCC, codecc, title);
                var dscc = _Envelope.GetMaster();
                int vcount = (int)_Envelope.GetDetail();

                RadGridDscrtCstCntr.VirtualItemCount = vcount;
                RadGridDscrtCstCntr.AllowPaging = true;
                RadGridDscrtCstCntr.AllowCustomPaging = true;
                RadGridDscrtCstCntr.DataSource = dscc;
                RadGridDscrtCstCntr.DataBind();
            }
        }
        //To get Grid data of Discrete Cost Centers based on selected Type
        protected void RbTypeCC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Type "0" reloads the full paged cost-center list; any other type queries by type
            // alone.
            string typid = RbTypeCC.SelectedValue.ToString();
            if (typid != "0")
            {
                DataSet ds = filter.GetdataByType(typid).GetMaster();
                RadGridDscrtCstCntr.DataSource = ds;
                RadGridDscrtCstCntr.DataBind();
            }
            else
            {
                iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();
                string codecc = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_COSTCNTR_CODE").CurrentFilterValue;
                string title = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_DESC").CurrentFilterValue;
                int pageindexCC = RadGridDscrtCstCntr.CurrentPageIndex;
                int psizeCC = RadGridDscrtCstCntr.PageSize;

                _Envelope = _blcc.GridPopulationResult(pageindexCC, psizeCC, codecc, title);
                var dscc = _Envelope.GetMaster();
                int vcount = (int)_Envelope.GetDetail();

                RadGridDscrtCstCntr.VirtualItemCount = vcount;
                RadGridDscrtCstCntr.AllowPaging = true;
                RadGridDscrtCstCntr.AllowCustomPaging = true;
                RadGridDscrtCstCntr.DataSource = dscc;
                RadGridDscrtCstCntr.DataBind();
            }
        }

        //To get Grid data of Discrete Cost Centers based on selected SortBy
        protected void RBSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sorting is read by index. Index 1 loads the sorted list from the filter object; any
            // other index reloads the default paged list.
            string stsid = RBSortBy.SelectedIndex.ToString();
            if (stsid == "1")
            {
                DataSet ds = filter.GetdataBySorting(stsid).GetMaster();
                RadGridDscrtCstCntr.DataSource = ds;
                RadGridDscrtCstCntr.DataBind();
            }
            else
            {
                iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();
                string codecc = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_COSTCNTR_CODE").CurrentFilterValue;
                string title = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_DESC").CurrentFilterValue;
                int pageindexCC = RadGridDscrtCstCntr.CurrentPageIndex;
                int psizeCC = RadGridDscrtCstCntr.PageSize;

                _Envelope = _blcc.GridPopulationResult(pageindexCC, psizeCC, codecc, title);
                var dscc = _Envelope.GetMaster();
                int vcount = (int)_Envelope.GetDetail();

                RadGridDscrtCstCntr.VirtualItemCount = vcount;
                RadGridDscrtCstCntr.AllowPaging = true;
                RadGridDscrtCstCntr.AllowCustomPaging = true;
                RadGridDscrtCstCntr.DataSource = dscc;
                RadGridDscrtCstCntr.DataBind();
            }
        }
        #endregion :: Radio Button under Discrete Cost Center ::

        #region ::Account nature selection based on status and type ::
        protected void RDCNAture_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            // Nature "00" reloads the full paged list and then binds it once more after the row
            // test, so even an empty page replaces the grid. Codes "1" to "5" go straight to the
            // nature query, and named natures map to account-type codes as in
            // RBStatusCOA_SelectedIndexChanged.
            string stsid = RbStatus.SelectedValue.ToString();
            string typid = RBTyp.SelectedValue.ToString();
            string acctyp = RDCNAture.SelectedValue.ToString();
            if (RDCNAture.SelectedValue == "00")
            {
                string coacode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE_MASK").CurrentFilterValue;
                string coadescpt = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int pageindex = GCOA_Discrete.CurrentPageIndex;
                int psize = GCOA_Discrete.PageSize;

                _Envelope = _bl.GridPopulationResult(pageindex, psize, coacode, coadescpt);
                DataSet ds = _Envelope.GetMaster();
                int v = (int)_Envelope.GetDetail();

                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.VirtualItemCount = v;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();

            }
            else if (RDCNAture.SelectedValue == "1")
            {
                DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "2")
            {
                DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "3")
            {
                DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "4")
            {
                DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "5")
            {
                DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Banks")
            {
                acctyp = "3";
                DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();

                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Customers")
            {
                acctyp = "1";
                DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Open Items")
            {
                acctyp = "1";
                DataSet ds = filterCOA.GetdataByNatureTypStatuseCOA(typid, stsid, acctyp).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Suppliers")
            {
                acctyp = "2";
                DataSet ds = filterCOA.GetdataByAccountTypeCOA(typid, stsid, acctyp).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (RDCNAture.SelectedValue == "Income and Expense")
            {
                DataSet ds = filterCOA.GetIncomeExpeseByAccountTypeCOA(typid, stsid, "3", "4").GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();

            }
        }
        #endregion ::Account nature selection based on status and type ::

        // COADfiltering Analysis selection

        protected void RBAnalysis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Analysis 1 value "0" adds no condition in GetSetvalue, so its pickers and titles are
            // cleared and disabled; "1" enables them for a code range.
            if (RBAnalysis.SelectedValue == "0")
            {
                AnayalistCheckListFrom.modalEnabled(false);
                AnayalistCheckListFrom.Text = "";
                AnayalistCheckListTo.modalEnabled(false);
                AnayalistCheckListTo.Text = "";
                ttileAnafrom.Enabled = false;
                ttileAnafrom.Text = "";
                ttileAnato.Enabled = false;
                ttileAnato.Text = "";
            }
            else if (RBAnalysis.SelectedValue == "1")
            {
                AnayalistCheckListFrom.modalEnabled(true);
                AnayalistCheckListTo.modalEnabled(true);
                ttileAnafrom.Enabled = true;
                ttileAnato.Enabled = true;
            }
          
        }
        protected void ddBasis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The primary chart shows the chart-of-account pickers. Any other item hides them,
            // loads the records of the selected secondary chart into the From picker, and shows
            // the secondary pair. Both branches test the item text, and the else-if condition is
            // its exact negation, so one of them always runs.
            if (ddBasis.SelectedItem.Text == "Chart of Account")
            {

                ChartOfAccountCheckListFrom.Visible = true;
                ChartOfAccountCheckListTo.Visible = true;
                txtFrom_title.Enabled = true;
                txtTo_title.Enabled = true;

                ISecCOACheckListFrom.Visible = false;
                ISecCOACheckListTo.Visible = false;
                ISecCOACheckListFrom.modalEnabled(false);
                ISecCOACheckListTo.modalEnabled(false);
            }
            else if(ddBasis.SelectedItem.Text != "Chart of Account")
            {
                ChartOfAccountCheckListFrom.Visible = false;
                ChartOfAccountCheckListTo.Visible = false;
                txtFrom_title.Enabled = true;
                txtTo_title.Enabled = true;

                // Only the From picker is given the selected chart code here.
                ISecCOACheckListFrom.Get_Selected_Records(ddBasis.SelectedValue);
                ISecCOACheckListFrom.Visible = true;
                ISecCOACheckListTo.Visible = true;
                ISecCOACheckListFrom.modalEnabled(true);
                ISecCOACheckListTo.modalEnabled(true);
            }
        }
    }
}
