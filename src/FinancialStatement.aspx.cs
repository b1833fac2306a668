/*
 * Collects the options for a cost-centre-wise ledger report, runs the query, and hands a Crystal
 * report to the browser. OnInit wires the picker events first. The first, non-postback Page_Load
 * then fills defaults, lists and enable states, and keeps the currency table in ViewState. Change
 * handlers toggle dependent controls and copy picked titles into text boxes. The PDF button runs
 * btnPdf_Click, which validates and calls SeaExpStatement to build numbered @ placeholders with
 * matching value lists for a voucher, a budget and a last-year query. The rows get masked codes,
 * fill CostCentreWise.rpt, and are parked in Session under a fresh GUID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using iSherp_Core.Schema_Classes;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using System.Linq;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.Common;
namespace alroRex
{
    /// <summary>
    /// Page class whose protected fields are bound by ASP.NET to the controls with the same IDs in
    /// the markup, so renaming a control ID means renaming its field here. State that must survive
    /// a postback lives in the controls' own view state or in the _dsCurr ViewState entry. The
    /// plain private fields are rebuilt with each request, because a new page instance serves every
    /// request.
    /// </summary>
    public class CostCentreWise_Args : Page
    {


        #region Main

        #region Controls

        /// <summary>
        /// imgerror is made visible together with lblMessage on each error path in btnPdf_Click,
        /// and is hidden again before a report is produced.
        /// </summary>
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected alroRex.UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected Telerik.Web.UI.RadPageView RadPageViewGeneral;
        protected Panel PnlCstCntr;
        protected UpdatePanel updatepnl;
        protected Label _lblFrom;
        /// <summary>
        /// Each cost-centre picker's Text holds the code as shown, with hyphens, and
        /// SeaExpStatement strips the hyphens before comparing. The paired title box next to it is
        /// what btnPdf_Click checks for emptiness.
        /// </summary>
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected Telerik.Web.UI.RadTextBox txt_From_CC_Title;
        protected Label Label2;
        protected alroRex.UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected Telerik.Web.UI.RadTextBox txt_To_CC_Title;
        /// <summary>
        /// SeaExpStatement reads the selected value of rdbLvl together with LvlNumBox. Value "0"
        /// filters cost centres up to the entered level; any other value filters to exactly that
        /// level.
        /// </summary>
        protected RadioButtonList rdbLvl;
        protected Label lblLvl;
        protected Telerik.Web.UI.RadNumericTextBox LvlNumBox;
        /// <summary>
        /// Enabled only while rdbLvl is "1". When ticked, it disables ChkboxCCSp through
        /// chkboxGrpLvl_OnCheckedChanged.
        /// </summary>
        protected CheckBox chkboxGrpLvl;
        protected CheckBox chkboxShwUptoMnth;
        protected CheckBox ChkboxCCSp;
        protected CheckBox ChkboxRv;
        protected UpdatePanel UpdatePanel1;
        protected Panel PnlAcnt;
        protected Label Label1;
        /// <summary>
        /// Account pickers work like the cost-centre pair: Text carries the code with hyphens, and
        /// txtFrom_title or txtTo_title carries the title used by validation.
        /// </summary>
        protected alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected Telerik.Web.UI.RadTextBox txtFrom_title;
        protected Label Label3;
        protected alroRex.UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected Telerik.Web.UI.RadTextBox txtTo_title;
        protected CheckBox GrpLvlAC;
        protected CheckBox DtlLvl;
        protected Label lblUptoLvl;
        /// <summary>
        /// SeaExpStatement compares the text of this box with "0". Any other text, including an
        /// empty box, adds a CA_LVL &lt;= clause and goes through Convert.ToDecimal.
        /// </summary>
        protected Telerik.Web.UI.RadNumericTextBox UptoLvlNumBox;
        protected CheckBox ChkboxShwAcnt;
        protected CheckBox ChkboxShwLstYr;
        protected Panel PnlRange;
        /// <summary>
        /// Value "0" means a date range, read from fromDate and toDate. Value "1" means a year and
        /// period range, read from the four combos below. SeaExpStatement and the report title both
        /// branch on these two values.
        /// </summary>
        protected RadioButtonList RdobtnRange;
        protected Panel PnlFrom;
        protected Label LblYear;
        protected Telerik.Web.UI.RadComboBox ddl_YearFrom;
        protected Label LblPeriod;
        protected Telerik.Web.UI.RadComboBox ddl_PerFrom;
        protected Panel PnlDate;
        protected Label LblFrom;
        protected Telerik.Web.UI.RadDatePicker fromDate;
        protected Label LblTo;
        protected Telerik.Web.UI.RadDatePicker toDate;
        protected Panel PnlTo;
        protected Label Label4;
        protected Telerik.Web.UI.RadComboBox ddl_YearTo;
        protected Label Label5;
        protected Telerik.Web.UI.RadComboBox ddl_PerTo;
        protected Panel PnlNature;
        /// <summary>
        /// Items are nature codes sent as query parameters. The item whose text is a non-breaking
        /// space followed by All is left out when SeaExpStatement builds the all-natures clause.
        /// </summary>
        protected CheckBoxList ChkboxNature;
        protected Panel PnlCurr;
        /// <summary>
        /// Detail currency. Index 0 is the inserted All Currencies item, which means no currency
        /// filter; any other index filters vouchers and budgets by the selected CR_CODE.
        /// </summary>
        protected Telerik.Web.UI.RadComboBox ddl_CurrencyDE;
        protected Label LblShwRpt;
        protected Telerik.Web.UI.RadComboBox ddl_CurrencySR;
        protected Panel Panel3;
        protected Label Label8;
        /// <summary>
        /// For both ddl_Posted and ddl_Verified, value "0" adds no clause; any other value is sent
        /// as a string parameter to a &gt;= comparison.
        /// </summary>
        protected Telerik.Web.UI.RadComboBox ddl_Posted;
        protected Label Label10;
        protected Telerik.Web.UI.RadComboBox ddl_Verified;
        protected Panel Pnl_IncldYearEnd;
        protected CheckBox ChkboxIncldYrEnd;
        protected Panel PnlReport;
        /// <summary>
        /// Value "0" makes SeaExpStatement build the extra budget condition, and sets the RdoBtnRpt
        /// report parameter to true when it is also the first item.
        /// </summary>
        protected RadioButtonList RdoBtnRpt;
        protected Telerik.Web.UI.RadPageView RadPageViewAnalysis;
        protected Panel Analy1;
        /// <summary>
        /// Each of the five analysis blocks pairs a radio list, two pickers and two title boxes.
        /// Index 1 on the list turns on a range filter over the matching VD_ANALYSISn and
        /// BGT_ANALYSISn columns.
        /// </summary>
        protected RadioButtonList Ana1RadioButtonList;
        protected Label __lblFrom;
        protected alroRex.UserControls.CheckLists.AnayalistCheckList AnayalistCheckListFrom;
        protected Telerik.Web.UI.RadTextBox RadTxtBtn_Ttl;
        protected Label lbl_To;
        protected alroRex.UserControls.CheckLists.AnayalistCheckList AnayalistCheckListTo;
        protected Telerik.Web.UI.RadTextBox RadTxt__To;
        protected Panel Analy2;
        protected RadioButtonList Ana2RadioButtonList;
        protected Label __lblFrom2;
        protected alroRex.UserControls.CheckLists.Anayalist2CheckList Anayalist2CheckListFrom;
        protected Telerik.Web.UI.RadTextBox RadTxtBtn_Ttl2;
        protected Label lbl_From2;
        protected alroRex.UserControls.CheckLists.Anayalist2CheckList Anayalist2CheckListTo;
        protected Telerik.Web.UI.RadTextBox RadTxt_TtlTo2;
        protected Panel Analy3;
        protected RadioButtonList Ana3RadioButtonList;
        protected Label __lblFrom3;
        protected alroRex.UserControls.CheckLists.Anayalist3CheckList Anayalist3CheckListFrom;
        protected Telerik.Web.UI.RadTextBox RadTxtBtn_Ttl3;
        protected Label lbl_From3;
        protected alroRex.UserControls.CheckLists.Anayalist3CheckList Anayalist3CheckListTo;
        protected Telerik.Web.UI.RadTextBox RadTxt_TtlTo3;
        protected Panel Analy4;
        protected RadioButtonList Ana4RadioButtonList;
        protected Label __lblFrom4;
        protected alroRex.UserControls.CheckLists.Anayalist4CheckList Anayalist4CheckListFrom;
        protected Telerik.Web.UI.RadTextBox RadTxtBtn_Ttl4;
        protected Label lbl_From4;
        protected alroRex.UserControls.CheckLists.Anayalist4CheckList Anayalist4CheckListTo;
        protected Telerik.Web.UI.RadTextBox RadTxt_TtlTo4;
        protected Panel Analy5;
        protected RadioButtonList Ana5RadioButtonList;
        protected Label __lblFrom5;
        protected alroRex.UserControls.CheckLists.Anayalist5CheckList Anayalist5CheckListFrom;
        protected Telerik.Web.UI.RadTextBox RadTxtBtn_Ttl5;
        protected Label lbl_From5;
        protected alroRex.UserControls.CheckLists.Anayalist5CheckList Anayalist5CheckListTo;
        protected Telerik.Web.UI.RadTextBox RadTxt_TtlTo5;

        #endregion

        #region ObjectCreate

        /// <summary>
        /// Business objects are created fresh with each page instance. _bl serves the account
        /// lookups, and _cst_cntr_bl serves the cost-centre lookups, both for defaults in Page_Load
        /// and for per-row level lookups in btnPdf_Click.
        /// </summary>
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();//Displaying Currency
        IBLChartOfAccount _bl = new ChartOfAccount();//Displaying Chart Of Accounts 
        IBLCostOfCenters _cst_cntr_bl = new CostCenters();//Displaying Cost Centers 
        /// <summary>
        /// Replaced in btnPdf_Click by the array that GetCOALevelsWidth returns, and then by the
        /// cost-centre width array, so the initial length of 31 matters only until then.
        /// </summary>
        int[] levelWidth = new int[31];
        int[] levelWidth_CC = new int[20];

        #endregion

        #region Value

        /// <summary>
        /// Holds the currency table in ViewState so it outlives the first request. Page_Load fills
        /// it once, and SeaExpStatement reads it on the PDF postback to look up the selected
        /// currency by title. The getter returns null until it has been set.
        /// </summary>
        public DataSet _dsCurr//Displaying Currency
        {
            get
            {
                if (ViewState["_dsCurr"] != null)
                    return (DataSet)ViewState["_dsCurr"];
                else
                    return null;
            }
            set
            {
                ViewState["_dsCurr"] = value;
            }
        }


        #endregion

        #region Store Values

        /// <summary>
        /// Written by SeaExpStatement from the CR_CODE of the currency row whose title matches the
        /// detail currency combo.
        /// </summary>
        private string currencycode;
        /// <summary>
        /// Code fields written by the picker handlers below, one from/to pair per picker group. As
        /// plain fields they hold their values for the current request only; the query itself reads
        /// the pickers' Text properties instead.
        /// </summary>
        private string cc_code = "";
        private string cc_code1 = "";
        private string acc_code = "";
        private string acc_code1 = "";
        private string an1_code = "";
        private string an1_code1 = "";
        private string an2_code = "";
        private string an2_code1 = "";
        private string an3_code = "";
        private string an3_code1 = "";
        private string an4_code = "";
        private string an4_code1 = "";
        private string an5_code = "";
        private string an5_code1 = "";

        #endregion

        #endregion

        #region Methods

        #region AddEvents

        /// <summary>
        /// Subscribes a handler to the setvalue event of each of the fourteen pickers, one for each
        /// end of the seven ranges. Each handler writes the picked code into its field and the
        /// picked title into the matching text box.
        /// </summary>
        private void addEventHandlers()
        {
            CostOfCenterCheckListFrom.setvalue += new System.EventHandler(CC_CODE_TextChangedFrom);
            CostOfCenterCheckListTo.setvalue += new System.EventHandler(CC_CODE_TextChangedTo);

            ChartOfAccountCheckListFrom.setvalue += new System.EventHandler(COA_CODE_TextChangedFrom);
            ChartOfAccountCheckListTo.setvalue += new System.EventHandler(COA_CODE_TextChangedTo);

            AnayalistCheckListFrom.setvalue += new System.EventHandler(AN1_CODE_TextChangedFrom);
            AnayalistCheckListTo.setvalue += new System.EventHandler(AN1_CODE_TextChangedTo);

            Anayalist2CheckListFrom.setvalue += new System.EventHandler(AN2_CODE_TextChangedFrom);
            Anayalist2CheckListTo.setvalue += new System.EventHandler(AN2_CODE_TextChangedTo);

            Anayalist3CheckListFrom.setvalue += new System.EventHandler(AN3_CODE_TextChangedFrom);
            Anayalist3CheckListTo.setvalue += new System.EventHandler(AN3_CODE_TextChangedTo);

            Anayalist4CheckListFrom.setvalue += new System.EventHandler(AN4_CODE_TextChangedFrom);
            Anayalist4CheckListTo.setvalue += new System.EventHandler(AN4_CODE_TextChangedTo);

            Anayalist5CheckListFrom.setvalue += new System.EventHandler(AN5_CODE_TextChangedFrom);
            Anayalist5CheckListTo.setvalue += new System.EventHandler(AN5_CODE_TextChangedTo);
        }

        #endregion

        #region PageLoad

        /// <summary>
        /// Runs on every request, including postbacks, so the picker handlers are attached before
        /// the pickers raise setvalue during postback event processing.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
       
        /// <summary>
        /// All set-up below runs on the first request only. On postbacks the lists, defaults and
        /// enable states come back from view state, so rebinding here would reset the user's
        /// choices.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Page.IsPostBack) return;

            // Both master elements must exist under these IDs. FindControl returns null for a
            // missing ID, and the property assignment would then throw.
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Cost Centre Wise";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 05, 28);
            UXUtilities.ShowGroups(Master, 0);

            #region Singlecheckvisible

            // Starts with an empty info message and both status images hidden, so nothing shows
            // until a PDF request reports success or an error.
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            #endregion

            #region Width

            // Gives every picker the same width of 300.
            CostOfCenterCheckListFrom.Width = 300;
            CostOfCenterCheckListTo.Width = 300;
            ChartOfAccountCheckListFrom.Width = 300;
            ChartOfAccountCheckListTo.Width = 300;
            AnayalistCheckListFrom.Width = 300;
            AnayalistCheckListTo.Width = 300;
            Anayalist2CheckListFrom.Width = 300;
            Anayalist2CheckListTo.Width = 300;
            Anayalist3CheckListFrom.Width = 300;
            Anayalist3CheckListTo.Width = 300;
            Anayalist4CheckListFrom.Width = 300;
            Anayalist4CheckListTo.Width = 300;
            Anayalist5CheckListFrom.Width = 300;
            Anayalist5CheckListTo.Width = 300;

            #endregion

            #region Account

            // The default account range is the first and last row of the account list in the order
            // the data layer returns it. With 5 rows the range runs from the code in Rows[0] to
            // the code in Rows[4]; with one row both ends are the same. With no rows the pickers
            // and titles stay blank, and btnPdf_Click then rejects the request for the empty
            // account title.
            IEnvelope XML = new Envelope();
            DataSet dsAccount = new DataSet();

            // Get value from the controller
            XML = _bl.GetAll("", "");// Accessing DAL

            // Assigning values in the dataset from the dataset  
            dsAccount = (DataSet)XML.GetMaster();

            if (dsAccount.Tables[0].Rows.Count > 0)
            {
                string acc_code = dsAccount.Tables[0].Rows[0]["CA_ACC_CODE"].ToString();
                string acc_title = dsAccount.Tables[0].Rows[0]["CA_TITLE"].ToString();
                int length = dsAccount.Tables[0].Rows.Count;
                string acc_code1 = dsAccount.Tables[0].Rows[length - 1]["CA_ACC_CODE"].ToString();
                string acc_title1 = dsAccount.Tables[0].Rows[length - 1]["CA_TITLE"].ToString();


                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListFrom.Text = acc_code;
                txtFrom_title.Text = "";
                txtFrom_title.Text = acc_title;

                ChartOfAccountCheckListTo.Text = "";
                ChartOfAccountCheckListTo.Text = acc_code1;
                txtTo_title.Text = "";
                txtTo_title.Text = acc_title1;
            }
            #endregion

            #region Cost center

            // The cost-centre default range is taken the same way, from the first and last rows of
            // CC_COSTCNTR_CODE and CC_DESC. An empty list leaves the titles blank for validation
            // to reject.
            IEnvelope CST_CNTRXML = new Envelope();
            DataSet dscstcntr = new DataSet();

            // Get value from the controller
            CST_CNTRXML = _cst_cntr_bl.GetAll();// Accessing DAL

            // Assigning values in the dataset from the dataset  
            dscstcntr = (DataSet)CST_CNTRXML.GetMaster();
            if (dscstcntr.Tables[0].Rows.Count > 0)
            {
                string costcentreFROMC = dscstcntr.Tables[0].Rows[0]["CC_COSTCNTR_CODE"].ToString();
                string dsccFROMtitle = dscstcntr.Tables[0].Rows[0]["CC_DESC"].ToString();
                int length = dscstcntr.Tables[0].Rows.Count;
                string costcentreToC = dscstcntr.Tables[0].Rows[length - 1]["CC_COSTCNTR_CODE"].ToString();
                string dsTocctitle = dscstcntr.Tables[0].Rows[length - 1]["CC_DESC"].ToString();

                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListFrom.Text = costcentreFROMC;
                txt_From_CC_Title.Text = "";
                txt_From_CC_Title.Text = dsccFROMtitle;

                CostOfCenterCheckListTo.Text = "";
                CostOfCenterCheckListTo.Text = costcentreToC;
                txt_To_CC_Title.Text = "";
                txt_To_CC_Title.Text = dsTocctitle;
            }

            #endregion

            #region Currency

            // The currency table is stored through the _dsCurr property, and so in ViewState,
            // before binding. Both combos take CR_CODE as value and CR_TITLE as text. The detail
            // combo then gets an extra item at index 0; SeaExpStatement treats that index as no
            // currency filter.
            _dsCurr = (DataSet)_blFC.GetAllFcRateType().GetMaster();
            if (_dsCurr.Tables[0] != null && _dsCurr.Tables[0].Rows.Count > 0)
            {
                //Start Collection [Currency] for Details
                ddl_CurrencyDE.DataSource = _dsCurr;
                ddl_CurrencyDE.DataValueField = "CR_CODE";
                ddl_CurrencyDE.DataTextField = "CR_TITLE";
                ddl_CurrencyDE.DataBind();
                ddl_CurrencyDE.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("All Currencies"));

                //Start Collection [Currency] For SR
                ddl_CurrencySR.DataSource = _dsCurr;
                ddl_CurrencySR.DataValueField = "CR_CODE";
                ddl_CurrencySR.DataTextField = "CR_TITLE";
                ddl_CurrencySR.DataBind();
                // No "ALL" text will be shown for switching position in display mode
            }

            #endregion

            #region year and Period

            //get the range period 
            RptCostCentreWise_BL RptFinstmt = new RptCostCentreWise_BL();

            // Both year combos share one dataset that comes back for the current year. Only a text
            // field is bound, and the code later reads the years from Text. SeaExpStatement also
            // parses ddl_YearFrom.Text as an integer for the last-year comparison.
            DataSet dsYear = (DataSet)RptFinstmt.GetYear(UXUtilities.Curr_Year.ToString()).GetMaster();
            ddl_YearFrom.DataSource = dsYear;
            ddl_YearFrom.DataTextField = "CL_YEAR";
            ddl_YearFrom.DataBind();

            ddl_YearTo.DataSource = dsYear;
            ddl_YearTo.DataTextField = "CL_YEAR";
            ddl_YearTo.DataBind();

            Voucher_BL VoucherPeriod = new Voucher_BL();
            // Period combos carry the period number in CL_PER as value and the period title as
            // text. The to-period is preset to the current period, while the from-period keeps the
            // first bound item.
            DataSet DataSetper = (DataSet)VoucherPeriod.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();

            ddl_PerFrom.DataSource = DataSetper;
            ddl_PerFrom.DataValueField = "CL_PER";
            ddl_PerFrom.DataTextField = "CL_TITLE";
            ddl_PerFrom.DataBind();

            ddl_PerTo.DataSource = DataSetper;
            ddl_PerTo.DataValueField = "CL_PER";
            ddl_PerTo.DataTextField = "CL_TITLE";
            ddl_PerTo.DataBind();

            ddl_PerTo.SelectedValue = UXUtilities.Curr_Per.ToString();

            #endregion

            #region Dates

            // The from-date is a fixed start date parsed from a string with the server culture,
            // and the to-date is today with the time part removed.
            fromDate.SelectedDate = Convert.ToDateTime("01/01/" + "2020");

            toDate.SelectedDate = DateTime.Now.Date;

            #endregion

            #region VisibleControl

            // Visible Controls
            PnlFrom.Enabled = false;
            // These initial states match what the change handlers set for the unticked or "0"
            // choices. The year/period panels are disabled as in date mode, the level and
            // account-detail options are off, and each analysis picker's dialog stays closed until
            // its radio list selects "1".
            PnlTo.Enabled = false;

            chkboxGrpLvl.Enabled = false;
            ChkboxCCSp.Enabled = false;

            PnlNature.Enabled = false;
            GrpLvlAC.Enabled = false;
            DtlLvl.Enabled = false;
            UptoLvlNumBox.Enabled = false;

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



            #endregion
        }

        #endregion

        #region Tranmfer Values

        #region Account		

        /// <summary>
        /// The sender is cast with as, so each handler is meant for the single picker it is
        /// attached to in addEventHandlers. It stores the picked code in cc_code and shows the
        /// picked title in the from-title box, which btnPdf_Click checks for emptiness.
        /// </summary>
        protected void CC_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList coacl = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            cc_code = coacl.Coa_code;
            txt_From_CC_Title.Text = coacl.Coa_title;
        }

        /// <summary>
        /// Upper end of the cost-centre range; it writes cc_code1 and the to-title box.
        /// </summary>
        protected void CC_CODE_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.CostOfCenterCheckList coacl = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
            cc_code1 = coacl.Coa_code;
            txt_To_CC_Title.Text = coacl.Coa_title;
        }

        #endregion

        #region Chart Of Account
        /// <summary>
        /// Same pattern for the account range: acc_code and txtFrom_title for the lower end,
        /// acc_code1 and txtTo_title in the next handler.
        /// </summary>
        protected void COA_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList coacl = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
            acc_code = coacl.Coa_code;
            txtFrom_title.Text = coacl.Coa_title;
        }

        protected void COA_CODE_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList coacl = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
            acc_code1 = coacl.Coa_code;
            txtTo_title.Text = coacl.Coa_title;
        }

        #endregion

        #region Analysis1
        /// <summary>
        /// Analysis pickers expose Code and Title. Only the title box is shown here; the query uses
        /// the picker's Text.
        /// </summary>
        protected void AN1_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.AnayalistCheckList ANACL = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;
            an1_code = ANACL.Code;
            RadTxtBtn_Ttl.Text = ANACL.Title;
        }

        /// <summary>
        /// Upper end of the first analysis range; it writes an1_code1 and RadTxt__To.
        /// </summary>
        protected void AN1_CODE_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.AnayalistCheckList ANACL = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;
            an1_code1 = ANACL.Code;
            RadTxt__To.Text = ANACL.Title;
        }
        #endregion

        #region Analysis2
        /// <summary>
        /// Second analysis range, lower end; the handlers for ranges three to five below repeat
        /// this pattern with their own fields and boxes.
        /// </summary>
        protected void AN2_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist2CheckList ANACL = sender as alroRex.UserControls.CheckLists.Anayalist2CheckList;
            an2_code = ANACL.Code;
            RadTxtBtn_Ttl2.Text = ANACL.Title;
        }

        protected void AN2_CODE_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist2CheckList ANACL = sender as alroRex.UserControls.CheckLists.Anayalist2CheckList;
            an2_code1 = ANACL.Code;
            RadTxt_TtlTo2.Text = ANACL.Title;
        }
        #endregion

        #region Analysis3
        protected void AN3_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist3CheckList ANACL = sender as alroRex.UserControls.CheckLists.Anayalist3CheckList;
            an3_code = ANACL.Code;
            RadTxtBtn_Ttl3.Text = ANACL.Title;
        }

        protected void AN3_CODE_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist3CheckList ANACL = sender as alroRex.UserControls.CheckLists.Anayalist3CheckList;
            an3_code1 = ANACL.Code;
            RadTxt_TtlTo3.Text = ANACL.Title;
        }
        #endregion

        #region Analysis4
        protected void AN4_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist4CheckList ANACL = sender as alroRex.UserControls.CheckLists.Anayalist4CheckList;
            an4_code = ANACL.Code;
            RadTxtBtn_Ttl4.Text = ANACL.Title;
        }

        protected void AN4_CODE_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist4CheckList ANACL = sender as alroRex.UserControls.CheckLists.Anayalist4CheckList;
            an4_code1 = ANACL.Code;
            RadTxt_TtlTo4.Text = ANACL.Title;
        }
        #endregion

        #region Analysis5
        protected void AN5_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist5CheckList ANACL = sender as alroRex.UserControls.CheckLists.Anayalist5CheckList;
            an5_code = ANACL.Code;
            RadTxtBtn_Ttl5.Text = ANACL.Title;
        }

        protected void AN5_CODE_TextChangedTo(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.Anayalist5CheckList ANACL = sender as alroRex.UserControls.CheckLists.Anayalist5CheckList;
            an5_code1 = ANACL.Code;
            RadTxt_TtlTo5.Text = ANACL.Title;
        }
        #endregion

        #endregion

        #region Events

        #region Analysis1
        /// <summary>
        /// Value "0" closes both picker dialogs and blanks both codes and titles, so nothing stale
        /// is left behind. Value "1" opens the dialogs. SeaExpStatement tests SelectedIndex rather
        /// than SelectedValue, so the two agree only while the item at index 1 has value "1".
        /// </summary>
        protected void Ana1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana1RadioButtonList.SelectedValue == "0")
            {
                AnayalistCheckListFrom.modalEnabled(false);
                AnayalistCheckListTo.modalEnabled(false);
                AnayalistCheckListFrom.Text = "";
                AnayalistCheckListTo.Text = "";
                RadTxtBtn_Ttl.Text = "";
                RadTxt__To.Text = "";
            }
            else if (Ana1RadioButtonList.SelectedValue == "1")
            {
                AnayalistCheckListFrom.modalEnabled(true);
                AnayalistCheckListTo.modalEnabled(true);
            }
        }
        #endregion

        #region Analysis2
        /// <summary>
        /// Same switch as Ana1_SelectedIndexChanged, for the second analysis pickers and title
        /// boxes.
        /// </summary>
        protected void Ana2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana2RadioButtonList.SelectedValue == "0")
            {
                Anayalist2CheckListFrom.modalEnabled(false);
                Anayalist2CheckListTo.modalEnabled(false);
                Anayalist2CheckListFrom.Text = "";
                Anayalist2CheckListTo.Text = "";
                RadTxtBtn_Ttl2.Text = "";
                RadTxt_TtlTo2.Text = "";
            }
            else if (Ana2RadioButtonList.SelectedValue == "1")
            {
                Anayalist2CheckListFrom.modalEnabled(true);
                Anayalist2CheckListTo.modalEnabled(true);
            }
        }
        #endregion

        #region Analysis3
        /// <summary>
        /// Same switch, for the third analysis pickers.
        /// </summary>
        protected void Ana3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana3RadioButtonList.SelectedValue == "0")
            {
                Anayalist3CheckListFrom.modalEnabled(false);
                Anayalist3CheckListTo.modalEnabled(false);
                Anayalist3CheckListFrom.Text = "";
                Anayalist3CheckListTo.Text = "";
                RadTxtBtn_Ttl3.Text = "";
                RadTxt_TtlTo3.Text = "";
            }
            else if (Ana3RadioButtonList.SelectedValue == "1")
            {
                Anayalist3CheckListFrom.modalEnabled(true);
                Anayalist3CheckListTo.modalEnabled(true);
            }
        }
        #endregion

        #region Analysis4
        /// <summary>
        /// Same switch, for the fourth analysis pickers.
        /// </summary>
        protected void Ana4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana4RadioButtonList.SelectedValue == "0")
            {
                Anayalist4CheckListFrom.modalEnabled(false);
                Anayalist4CheckListTo.modalEnabled(false);
                Anayalist4CheckListFrom.Text = "";
                Anayalist4CheckListTo.Text = "";
                RadTxtBtn_Ttl4.Text = "";
                RadTxt_TtlTo4.Text = "";
            }
            else if (Ana4RadioButtonList.SelectedValue == "1")
            {
                Anayalist4CheckListFrom.modalEnabled(true);
                Anayalist4CheckListTo.modalEnabled(true);
            }
        }
        #endregion

        #region Analysis5
        /// <summary>
        /// Same switch, for the fifth analysis pickers.
        /// </summary>
        protected void Ana5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ana5RadioButtonList.SelectedValue == "0")
            {
                Anayalist5CheckListFrom.modalEnabled(false);
                Anayalist5CheckListTo.modalEnabled(false);
                Anayalist5CheckListFrom.Text = "";
                Anayalist5CheckListTo.Text = "";
                RadTxtBtn_Ttl5.Text = "";
                RadTxt_TtlTo5.Text = "";
            }
            else if (Ana5RadioButtonList.SelectedValue == "1")
            {
                Anayalist5CheckListFrom.modalEnabled(true);
                Anayalist5CheckListTo.modalEnabled(true);
            }
        }
        #endregion

        #region RdobtnRange
        /// <summary>
        /// Keeps exactly one input group usable: "0" enables only the date pickers, and "1" enables
        /// only the year/period panels. Any other value leaves the panels as they were.
        /// </summary>
        protected void Range_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (RdobtnRange.SelectedValue == "0")
            {
                PnlFrom.Enabled = false;
                PnlTo.Enabled = false;
                PnlDate.Enabled = true;
            }
            else if (RdobtnRange.SelectedValue == "1")
            {
                PnlFrom.Enabled = true;
                PnlTo.Enabled = true;

                PnlDate.Enabled = false;
            }
        }

        #endregion

        #region rdbLvl

        /// <summary>
        /// Value "1" enables the grouping and separate-page options. Every other value disables
        /// them, including "0", which makes SeaExpStatement filter CC_LVL &lt;= level; for example,
        /// level 3 gives CC_LVL &lt;= 3 instead of = 3.
        /// </summary>
        protected void rdbLvl_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbLvl.SelectedValue == "1")
            {
                chkboxGrpLvl.Enabled = true;
                ChkboxCCSp.Enabled = true;
            }
            else
            {
                chkboxGrpLvl.Enabled = false;
                ChkboxCCSp.Enabled = false;
            }
        }

        #endregion

        #region ChkboxShwAcnt

        /// <summary>
        /// Enables or disables the account-detail options as a group. SeaExpStatement also adds the
        /// nature and verified filters only while this box is ticked.
        /// </summary>
        protected void ChkboxShwAcnt_OnCheckedChanged(object sender, EventArgs e)
        {
            if (ChkboxShwAcnt.Checked == false)
            {
                GrpLvlAC.Enabled = false;
                UptoLvlNumBox.Enabled = false;
                PnlNature.Enabled = false;
            }
            else
            {
                GrpLvlAC.Enabled = true;
                UptoLvlNumBox.Enabled = true;
                PnlNature.Enabled = true;
            }
        }

        #endregion

        #region RdoBtnRpt

        /// <summary>
        /// Report type "0" greys out the date option (item 0 of RdobtnRange) and the date panel.
        /// Disabling a list item does not change which item is selected, so a range already set to
        /// "0" stays selected.
        /// </summary>
        protected void RdoBtnRpt_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (RdoBtnRpt.SelectedValue == "0")
            {
                RdobtnRange.Items[0].Enabled = false;
                PnlDate.Enabled = false;
            }
            else
            {
                RdobtnRange.Items[0].Enabled = true;
                PnlDate.Enabled = true;

            }
        }

        #endregion

        #region chkboxGrpLvl
        /// <summary>
        /// Grouping by level and splitting per cost centre are not offered together. Only Enabled
        /// changes here; the checked state of ChkboxCCSp is left as it was and is still read into
        /// the SptPg report parameter.
        /// </summary>
        protected void chkboxGrpLvl_OnCheckedChanged(object sender, EventArgs e)
        {
            if (chkboxGrpLvl.Checked == true)
            {
                ChkboxCCSp.Enabled = false;
            }
            else
            {
                ChkboxCCSp.Enabled = true;
            }
        }
        #endregion

        #region ButtonEvent

        /// <summary>
        /// Validates the inputs, fetches rows through SeaExpStatement, adds masked code columns,
        /// fills the report and its parameters, and stores the report in Session. Each failure path
        /// shows lblMessage with imgerror and returns, and any exception is caught at the end and
        /// shown the same way.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                #region Genralvalidations

                string startDate;
                string endDate;
                // If either picker has no date, .Value throws InvalidOperationException, and the
                // catch below shows its message as the error.
                startDate = fromDate.SelectedDate.Value.ToShortDateString();
                endDate = toDate.SelectedDate.Value.ToShortDateString();
                #endregion

                #region Generalconditionvalidations

                if (startDate == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                if (endDate == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                // Applies in both range modes, because the date pickers keep their values even
                // while their panel is disabled.
                if (fromDate.SelectedDate > toDate.SelectedDate)
                {
                    Utilities.SetMessage(lblMessage, " Please enter valid date range", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                // The title boxes are checked rather than the codes. They are filled by the
                // first-load defaults or by the picker handlers.
                if (txt_From_CC_Title.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Cost of centre field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                if (txt_To_CC_Title.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Cost of centre field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                if (txtFrom_title.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Chart of account field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                if (txtTo_title.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Chart of account field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                #endregion

                #region Generalvisiblevalidations

                imgsuccess.Visible = false;
                imgerror.Visible = false;

                #endregion

                // When SeaExpStatement fails it logs the error and returns a DataSet with no
                // tables. Tables[0] in the loop below then throws, and the catch shows that
                // message.
                DataSet dst = SeaExpStatement();

                ReportDocument crt = new ReportDocument();

                #region levelwidth
                // The account width array is stored in Session, and GenerateMask reads it from
                // there. Each row looks up its account by CA_ACC_CODE to get CA_LVL, then gets a
                // MAS_ACC_CODE built by Utilities.GenerateMask from the code, the level and the
                // widths.
                levelWidth = _bl.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;
                dst.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(System.String)));
                foreach (DataRow dr in dst.Tables[0].Rows)
                {

                    string accCode = dr["CA_ACC_CODE"].ToString();
                    DataSet mSet = (DataSet)_bl.GetDataByCode(accCode).GetMaster();


                    string levelNo = "";
                    string strCon = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                    string oraCon = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                    // The level is taken as the integer form when the SQL Server connection string
                    // exists, and as the raw value when the Oracle one exists. If both exist, the
                    // Oracle branch runs second and wins. If neither exists, levelNo stays empty
                    // and int.Parse throws.
                    if (strCon != null)
                    {
                        levelNo = Convert.ToInt32(mSet.Tables[0].Rows[0]["CA_LVL"]).ToString();
                    }
                    if (oraCon != null)
                    {
                        levelNo = mSet.Tables[0].Rows[0]["CA_LVL"].ToString();
                    }

                    string account = Utilities.GenerateMask(accCode, int.Parse(levelNo), (Session["LevelWidth"] as int[]));
                    dr["MAS_ACC_CODE"] = account;
                    // AcceptChanges turns every row, including newly added ones, into Unchanged.
                    // SetModified throws on rows in any other state, so this call order is
                    // required before each row is marked Modified.
                    dst.Tables[0].AcceptChanges();
                    dr.SetModified();
                }
                #endregion

                #region levelwidthCC
                // Same masking for cost centres, using VD_COSTCNTR_CODE, CC_LVL and the
                // cost-centre width array. That array replaces the account widths in levelWidth
                // and is stored under its own Session key.
                levelWidth = _cst_cntr_bl.GetCOCLevelsWidthCC();
                Session["levelWidth_CC"] = levelWidth;
                dst.Tables[0].Columns.Add(new DataColumn("MAS_CC_CODE", typeof(System.String)));
                foreach (DataRow dr in dst.Tables[0].Rows)
                {

                    string accCode = dr["VD_COSTCNTR_CODE"].ToString();
                    DataSet mSet = (DataSet)_cst_cntr_bl.GetDataByCode(accCode).GetMaster();


                    string levelNo = "";
                    string strCon = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                    string oraCon = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                    if (strCon != null)
                    {
                        levelNo = Convert.ToInt32(mSet.Tables[0].Rows[0]["CC_LVL"]).ToString();
                    }
                    if (oraCon != null)
                    {
                        levelNo = mSet.Tables[0].Rows[0]["CC_LVL"].ToString();
                    }

                    string costCenter = Utilities.GenerateMask(accCode, int.Parse(levelNo), (Session["levelWidth_CC"] as int[]));
                    dr["MAS_CC_CODE"] = costCenter;
                    dst.Tables[0].AcceptChanges();
                    dr.SetModified();
                }
                #endregion

                #region Queryaftr
                // Crystal Reports binds DataSet tables to report tables by name, so the table is
                // renamed to CostCentreWise before SetDataSource.
                if (dst.Tables.Count != 0)
                    if (dst != null && dst.Tables[0].Rows.Count > 0)
                    {
                        if (dst != null && dst.Tables.Count > 0)
                            dst.Tables[0].TableName = "CostCentreWise";
                        string value1 = Server.MapPath("~/Reports/MainReports/CostCentreWise.rpt");
                        crt.Load(value1);
                        crt.SetDataSource(dst);


                        String year = UXUtilities.Curr_Year;

                        string costcentreFROMC = CostOfCenterCheckListFrom.Text;


                        string costcentreToC = CostOfCenterCheckListTo.Text;

                        // Period-mode title, shaped like (Cost Centre: X to Y,From  <from period
                        // title> <from year>,  To  <to period title> <to year>, <detail currency>
                        // in <report currency>). The pickers' Text supplies X and Y, so the codes
                        // appear with their hyphens.
                        if (RdobtnRange.SelectedValue == "1")
                        {
                            string CostcentreFrom = ddl_PerFrom.Text;
                            string CostcentreTo = ddl_PerTo.Text;

                            string strCCSelect = "";
                            string strCCSelect1 = "";

                            strCCSelect = "From  " + CostcentreFrom.ToString();

                            strCCSelect1 = " To  " + CostcentreTo;
                            // The title shows the from-year and to-year chosen in the dropdowns.
                            string yearfixing = ddl_YearTo.Text;

                            string value = ddl_CurrencyDE.Text;
                            string value1c = ddl_CurrencySR.Text;
                            string yearstrc = "Cost Centre: " + costcentreFROMC + " to " + costcentreToC;

                            string styp = "(" + yearstrc + "," + strCCSelect + " " + ddl_YearFrom.Text + ", " + strCCSelect1 + " " + yearfixing + ", " + value + " in " + value1c + ")";

                            crt.SetParameterValue("yearPara", styp);
                        }
                        // Date-mode title, built the same way but with the short date strings of
                        // both pickers in place of the periods and years.
                        if (RdobtnRange.SelectedValue == "0")
                        {

                            string starDtCalender = fromDate.SelectedDate.Value.ToShortDateString();
                            string FromDayCalender = toDate.SelectedDate.Value.ToShortDateString();

                            String straststedfrom = "";
                            String straststedTo = "";
                            string value = ddl_CurrencyDE.Text;
                            string value1c = ddl_CurrencySR.Text;
                            string yearstr = "Cost Centre: " + costcentreFROMC + " to " + costcentreToC;
                            straststedfrom = "From  " + starDtCalender.ToString();

                            straststedTo = " To  " + FromDayCalender;

                            string styp = "(" + yearstr + ", " + "From " + straststedfrom + ", " + straststedTo + ", " + value + " in " + value1c + ")";
                            crt.SetParameterValue("yearPara", styp);
                        }
                        bool RpTyp;
                        bool ShwLstYr;
                        bool ShwUptMnth;
                        bool RvChecked;
                        bool ChkboxCCSpt;

                        // RdoBtnRpt is true when the first report option is selected.
                        // SeaExpStatement tests value "0" instead, so the two match while the
                        // first item carries value "0".
                        RpTyp = RdoBtnRpt.SelectedIndex == 0 ? true : false;
                        ShwLstYr = ChkboxShwLstYr.Checked;
                        ShwUptMnth = chkboxShwUptoMnth.Checked;
                        RvChecked = ChkboxRv.Checked;

                        ChkboxCCSpt = ChkboxCCSp.Checked;

                        crt.SetParameterValue("SptPg", ChkboxCCSpt);

                        bool ShwAcntChecked;
                        ShwAcntChecked = ChkboxShwAcnt.Checked;
                        crt.SetParameterValue("ChkboxShwAcnt", ShwAcntChecked);

                        string createUsr = UXUtilities.User;
                        string versionCmpName = UXUtilities.version;
                        // The footer combines the application version text, the current server
                        // date as day/month/year, the time, and the logged-in user.
                        string btsComName = versionCmpName + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " , " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + createUsr;
                        crt.SetParameterValue("Footer", btsComName);

                        crt.SetParameterValue("RdoBtnRpt", RpTyp);
                        crt.SetParameterValue("ChkboxShwLstYr", ShwLstYr);
                        crt.SetParameterValue("chkboxShwUptoMnth", ShwUptMnth);
                        crt.SetParameterValue("ChkboxRv", RvChecked);

                        // The report receives the currency titles as displayed. The detail value
                        // can be All Currencies, while the report currency always names a real
                        // currency.
                        string CurDec = ddl_CurrencyDE.Text;
                        string CurSR = ddl_CurrencySR.Text;
                        crt.SetParameterValue("ddl_ValDE", CurDec);
                        crt.SetParameterValue("ddl_ValSR", CurSR);

                        imgsuccess.Visible = false;
                        lblMessage.Visible = false;
                        imgerror.Visible = false;

                        // The report document is kept in Session under a new GUID key, and the
                        // startup script passes that key to the client-side showAlert function. A
                        // new key for each click keeps earlier reports in the same session apart.
                        string guidstr1 = System.Guid.NewGuid().ToString();

                        Session[guidstr1] = crt;
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + guidstr1 + "');", true);
                    }
                    else
                    {
                        // Reached when the query ran without error but returned no rows for the
                        // chosen filters.
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;

                    }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception in validation, masking or report loading ends up here, and its
                // message is shown as an error on the page.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        public DataSet SeaExpStatement()
        {
            DataSet mSet = new DataSet();
            // Two instances of the same business class: one supplies the site codes, and the other
            // runs the final query.
            IBLCostCentreWise iBLBudgbs = new RptCostCentreWise_BL();
            IBLCostCentreWise buldgBL = new RptCostCentreWise_BL();

            // The site lookups run outside the try, so a failure here propagates to btnPdf_Click.
            // The major site code becomes the upper bound and the minor code the lower bound of
            // the budget BGT_SITECODE range.
            GL_SITES site = new GL_SITES();
            site.SI_CODE = buldgBL.GetSiteCode();
            string MajorSite = site.SI_CODE;
            site.SI_CODE = buldgBL.GetMinSiteCode();
            string MinSite = site.SI_CODE;
            try
            {
                string costcentreFROMC = CostOfCenterCheckListFrom.Text;
                // Hyphens are removed from the cost-centre and account codes before comparing, so
                // a picker entry of 01-002 is compared as 01002. The analysis codes further down
                // are passed without this step.
                string costcentreFROM = costcentreFROMC.Replace("-", string.Empty);
                string costcentreToC = CostOfCenterCheckListTo.Text;
                string costcentreTo = costcentreToC.Replace("-", string.Empty);
                String dtl = rdbLvl.SelectedValue;
                String dtlNum = LvlNumBox.Text;
                string accountFROMC = ChartOfAccountCheckListFrom.Text;
                string accountFrom = accountFROMC.Replace("-", string.Empty);
                string accountToC = ChartOfAccountCheckListTo.Text;
                string accountTo = accountToC.Replace("-", string.Empty);
                String upto = UptoLvlNumBox.Text;

                // CheckBoxList.SelectedIndex is the lowest ticked index, or -1 when nothing is
                // ticked. "0" therefore means the first item is ticked, whatever else is ticked.
                string chkboxNature = ChkboxNature.SelectedIndex.ToString();
                // Indexes, not values, of the analysis radio lists; "1" turns on the matching
                // range clause for vouchers and budgets.
                string an1 = Ana1RadioButtonList.SelectedIndex.ToString();
                string an2 = Ana2RadioButtonList.SelectedIndex.ToString();
                string an3 = Ana3RadioButtonList.SelectedIndex.ToString();
                string an4 = Ana4RadioButtonList.SelectedIndex.ToString();
                string an5 = Ana5RadioButtonList.SelectedIndex.ToString();
                
                string an1FromC = AnayalistCheckListFrom.Text;
                string an1ToC = AnayalistCheckListTo.Text;
                
                string an2FromC = Anayalist2CheckListFrom.Text;
                string an2ToC = Anayalist2CheckListTo.Text;
                
                string an3FromC = Anayalist3CheckListFrom.Text;
                string an3ToC = Anayalist3CheckListTo.Text;
                
                string an4FromC = Anayalist4CheckListFrom.Text;
                string an4ToC = Anayalist4CheckListTo.Text;
                
                string an5FromC = Anayalist5CheckListFrom.Text;
                string an5ToC = Anayalist5CheckListTo.Text;
                
                string rblRpt = RdoBtnRpt.SelectedValue;
                bool chkboxShwUptoMnth = this.chkboxShwUptoMnth.Checked;
                bool ChkboxShwLstYr = this.ChkboxShwLstYr.Checked;
                int i = 0;
                string strCon = string.Empty;
                List<object> objPar = new List<object>();
                int a1 = 0;
                string strCond1 = string.Empty;
                List<object> objPar1 = new List<object>();
                int a2 = 0;
                List<object> objPar2 = new List<object>();
                string strCond2 = string.Empty;

                // The cost-centre range is the first voucher clause and takes @0 and @1; every
                // later clause is joined with and.
                if (!string.IsNullOrEmpty(strCon))
                {
                    strCon = strCon + " and (VD_COSTCNTR_CODE >=@" + (i++) + " and VD_COSTCNTR_CODE <=@" + (i++) + ")";
                    objPar.Add(costcentreFROM.ToString());
                    objPar.Add(costcentreTo.ToString());
                }
                else
                {
                    strCon = strCon + "  (VD_COSTCNTR_CODE >=@" + (i++) + " and VD_COSTCNTR_CODE <=@" + (i++) + ")";
                    objPar.Add(costcentreFROM.ToString());
                    objPar.Add(costcentreTo.ToString());
                }

                // With level 2, a non-"0" choice adds CC_LVL =@2 with 2, and "0" adds CC_LVL <=@2
                // with 2. An empty or non-numeric LvlNumBox makes Convert.ToDecimal throw, which
                // is logged in the catch.
                if (dtl != "0")
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and (CC_LVL =@" + (i++) + ")";
                        objPar.Add(Convert.ToDecimal(dtlNum.ToString()));
                    }
                    else
                    {
                        strCon = strCon + " (CC_LVL =@" + (i++) + ")";
                        objPar.Add(Convert.ToDecimal(dtlNum.ToString()));
                    }
                }
                if (dtl == "0")
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and (CC_LVL <=@" + (i++) + ")";
                        objPar.Add(Convert.ToDecimal(dtlNum.ToString()));
                    }
                    else
                    {
                        strCon = strCon + " (CC_LVL <=@" + (i++) + ")";
                        objPar.Add(Convert.ToDecimal(dtlNum.ToString()));
                    }
                }

                // The account range comes next, with the next two placeholder numbers and the
                // hyphen-free account codes.
                if (!string.IsNullOrEmpty(strCon))
                {
                    strCon = strCon + " and (VD_ACC_CODE >=@" + (i++) + " and VD_ACC_CODE <=@" + (i++) + ")";
                    objPar.Add(accountFrom.ToString());
                    objPar.Add(accountTo.ToString());
                }
                else
                {
                    strCon = strCon + "(VD_ACC_CODE >=@" + (i++) + " and VD_ACC_CODE <=@" + (i++) + ")";
                    objPar.Add(accountFrom.ToString());
                    objPar.Add(accountTo.ToString());
                }
                // The account level cap is skipped only for the exact text "0"; for example "4"
                // adds CA_LVL <= 4 as a decimal.
                if (upto != "0")
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and (CA_LVL <=@" + (i++) + ")";
                        objPar.Add(Convert.ToDecimal(upto.ToString()));
                    }
                    else
                    {
                        strCon = strCon + " (CA_LVL <=@" + (i++) + ")";
                        objPar.Add(Convert.ToDecimal(upto.ToString()));
                    }
                }
                if ((RdobtnRange.SelectedValue) != null)
                {

                    // Period or date block. In period mode the opening clause and the period
                    // numbers are sent as decimals, the years as strings.
                    if ((ddl_PerFrom.SelectedValue != null) && (ddl_PerTo.SelectedValue != null))
                    {
                        if (!string.IsNullOrEmpty(strCon))
                        {
                            string fromPer = ddl_PerFrom.SelectedValue;
                            string toPer = ddl_PerTo.SelectedValue;


                            // Eight placeholders are opened here, and the values added below must
                            // follow the same order. The clause matches a year strictly between
                            // the two years, or the from-year from the chosen from-period onward,
                            // or the to-year up to the chosen to-period. It is used in period
                            // mode only. The outer bracket stays open and is closed by the lone ")"
                            // further down.
                            if (RdobtnRange.SelectedValue != "0")
                                strCon = strCon + "and (((VD_YEAR >@" + (i++) + " and VD_YEAR <@" + (i++) + ") OR (VD_YEAR =@" + (i++) + " and VD_VCHR_PER >=@" + (i++) + " and VD_VCHR_PER <=@" + (i++) + ") OR (VD_YEAR =@" + (i++) + " and VD_VCHR_PER >=@" + (i++) + " and VD_VCHR_PER <=@" + (i++) + "))";
                            string perfrom;
                            string perTo;

                            // With the same from- and to-year, both bounds use the chosen periods.
                            // Otherwise they are widened to 1 and 12. Example with periods 4 and 6
                            // across different years: the from-year matches periods 4 to 12, the
                            // to-year periods 1 to 6, and the years in between match in full. In
                            // one year, periods 4 to 6 match in each branch.
                            if (ddl_YearFrom.Text == ddl_YearTo.Text)
                            {
                                perfrom = fromPer;
                                perTo = toPer;
                            }
                            else
                            {
                                perfrom = "1";
                                perTo = "12";
                            }

                            // Eight values, in the order the clause above wrote its placeholders.
                            if (RdobtnRange.SelectedValue != "0")
                            {
                                objPar.Add(ddl_YearFrom.Text);
                                objPar.Add(ddl_YearTo.Text);
                                objPar.Add(ddl_YearFrom.Text);
                                objPar.Add(Convert.ToDecimal(fromPer));
                                objPar.Add(Convert.ToDecimal(perTo));
                                objPar.Add(ddl_YearTo.Text);
                                objPar.Add(Convert.ToDecimal(perfrom));
                                objPar.Add(Convert.ToDecimal(toPer));
                            }

                            if (RdobtnRange.SelectedValue == "0")
                            {
                                // Each SelectedDate is turned into a string and parsed back into a
                                // DateTime with the server culture before it is added.
                                if (!string.IsNullOrEmpty(strCon))
                                {
                                    // In date mode the date range takes the place of the period
                                    // condition.
                                    strCon = strCon + " and (VD_DT >=@" + (i++) + " and VD_DT <=@" + (i++) + ")";
                                    objPar.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (fromDate.SelectedDate).ToString())));
                                    objPar.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (toDate.SelectedDate).ToString())));
                                }
                                else
                                {
                                    strCon = strCon + "  (VD_DT >=@" + (i++) + " and VD_DT <=@" + (i++) + ")";
                                    objPar.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (fromDate.SelectedDate).ToString())));
                                    objPar.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", (toDate.SelectedDate).ToString())));
                                }
                            }
                            else
                                strCon += ")";
                        }
                        else
                        {
                            strCon = strCon + " (VD_VCHR_PER >=@" + (i++) + " and VD_VCHR_PER <=@" + (i++) + ")";
                            objPar.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            objPar.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                        }
                    }
                }

                // The nature and verified filters depend on the show-accounts box; the posted,
                // year-end and currency filters below apply either way.
                if (ChkboxShwAcnt.Checked)
                {
                    // With the first item ticked, every nature except the All item is added,
                    // ticked or not. For items All, A, E, B this gives (CA_NATURE =@k)OR for each
                    // of A, E and B; the last OR is cut off, the clause is wrapped in and(...),
                    // and A, E, B are added in the same order. Trim applies only to the ")"
                    // literal, not to the whole fragment.
                    if (chkboxNature == "0")
                    {
                        if (!string.IsNullOrEmpty(strCon))
                        {

                            string t = "";
                            string s1 = "";
                            string st = "";
                            string natureCodes = "";
                            string st1 = "";

                            foreach (ListItem li in ChkboxNature.Items)
                            {


                                if (li.Text != "\u00A0All")
                                {
                                    s1 = li.Value;
                                    //for ex A,E,B,CATEGORY
                                    st += " (CA_NATURE =@" + (i++) + ")".Trim() + "OR";
                                    t = t + s1 + ",";
                                    natureCodes = t.Length > 0 ? t.Remove(t.Length - 1, 1) : string.Empty;
                                }
                            }

                            // Codes are collected into a comma-joined string and split again, so a
                            // code containing a comma would add more values than placeholders.
                            string[] History = natureCodes.Split(',');
                            st1 = st.Length > 0 ? st.Remove(st.Length - 2, 2) : string.Empty;

                            if (!string.IsNullOrEmpty(strCon))
                            {
                                strCon =strCon + "and(" + st1 + ")";
                                objPar.AddRange(History);
                            }
                            else
                            {
                                strCon =strCon + "(" + st1 + ")";
                                objPar.AddRange(History);
                            }
                        }
                    }

                    // This branch is skipped when nothing is ticked, because SelectedIndex is
                    // then -1. Only the ticked items are added.
                    if (chkboxNature != "0" && chkboxNature != "-1")
                    {
                        // Only the ticked items go in, in list order. With B and E ticked, the
                        // clause becomes and( (CA_NATURE =@k)OR (CA_NATURE =@k+1)) with values B
                        // and E.
                        string y = "";
                        string stt = "";
                        string yy = "";
                        string a3 = "";
                        string st12 = "";

                        foreach (ListItem li in ChkboxNature.Items)
                        {
                            if (li.Selected)
                            {
                                stt = li.Value;
                                st12 += " (CA_NATURE =@" + (i++) + ")".Trim() + "OR";
                                y = y + stt + ",";
                                yy = y.Length > 0 ? y.Remove(y.Length - 1, 1) : string.Empty;
                            }
                        }

                        string[] History = yy.Split(',');
                        a3 = st12.Length > 0 ? st12.Remove(st12.Length - 2, 2) : string.Empty;

                        if (!string.IsNullOrEmpty(strCon))
                        {
                            strCon = strCon + "and(" + a3 + ")";
                            objPar.AddRange(History);
                        }
                        else
                        {
                            strCon =strCon + "(" + a3 + ")";
                            objPar.AddRange(History);
                        }
                    }

                    // The selected verified value is sent as a string to a >= comparison on
                    // VD_VERIFIED.
                    if (ddl_Verified.SelectedValue != "0")
                    {
                        if (!string.IsNullOrEmpty(strCon))
                        {
                            strCon = strCon + " and (VD_VERIFIED >=@" + (i++) + " )";
                            objPar.Add(Convert.ToString(ddl_Verified.SelectedValue));
                        }
                        else
                        {
                            strCon = strCon + " (VD_VERIFIED >=@" + (i++) + ")";
                            objPar.Add(Convert.ToString(ddl_Verified.SelectedValue));
                        }
                    }
                }

                // The posted choice adds the same >= comparison on VD_VERIFIED, taking
                // ddl_Posted's value; this applies whether or not the show-accounts box is ticked.
                if (ddl_Posted.SelectedValue != "0")
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon =strCon + " and (VD_VERIFIED >=@" + (i++) + " )";
                        objPar.Add(Convert.ToString(ddl_Posted.SelectedValue));
                    }
                    else
                    {
                        strCon = strCon + "  (VD_VERIFIED >=@" + (i++) + ")";
                        objPar.Add(Convert.ToString(ddl_Posted.SelectedValue));
                    }
                }

                // Adds a clause on VD_DESC with two parameters, the literal Year end voucher and
                // null, in that order.
                if (ChkboxIncldYrEnd.Checked)
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and ((VD_DESC !=@" + (i++) + " ) or VD_DESC =@" + (i++) + " )";
                        objPar.Add("Year end voucher");
                        objPar.Add(null);
                    }
                    else
                    {
                        strCon = strCon + " ((VD_DESC !=@" + (i++) + " ) or VD_DESC =@" + (i++) + " )";
                        objPar.Add("Year end voucher");
                        objPar.Add(null);
                    }
                }
                // Index 0 is All Currencies. For any other item, the cached currency table is
                // filtered by the selected title to fill currencycode, while the clause itself
                // uses the combo's SelectedValue.
                if (this.ddl_CurrencyDE.SelectedIndex != 0)
                {
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + this.ddl_CurrencyDE.SelectedItem.Text + "'";
                    DataTable dtt = _dsCurr.Tables[0].DefaultView.ToTable();
                    currencycode = dtt.Rows[0]["CR_CODE"].ToString();
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and (VD_CURR_CODE =@" + (i++) + " )";
                        objPar.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                    else
                    {
                        strCon = strCon + " (VD_CURR_CODE =@" + (i++) + " )";
                        objPar.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                    }
                }
                // Each analysis range uses the pickers' raw Text, including any hyphens, and each
                // enabled range adds two placeholders.
                if (an1 == "1")
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and (VD_ANALYSIS1 >=@" + (i++) + " and VD_ANALYSIS1 <=@" + (i++) + ")";
                        objPar.Add(an1FromC.ToString());
                        objPar.Add(an1ToC.ToString());
                    }
                    else
                    {
                        strCon = strCon + " (VD_ANALYSIS1 >=@" + (i++) + " and VD_ANALYSIS1 <=@" + (i++) + ")";
                        objPar.Add(an1FromC.ToString());
                        objPar.Add(an1ToC.ToString());
                    }
                }
                if (an2 == "1")
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and (VD_ANALYSIS2 >=@" + (i++) + " and VD_ANALYSIS2 <=@" + (i++) + ")";
                        objPar.Add(an2FromC.ToString());
                        objPar.Add(an2ToC.ToString());
                    }
                    else
                    {
                        strCon = strCon + "  (VD_ANALYSIS2 >=@" + (i++) + " and VD_ANALYSIS2 <=@" + (i++) + ")";
                        objPar.Add(an2FromC.ToString());
                        objPar.Add(an2ToC.ToString());
                    }
                }
                if (an3 == "1")
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and (VD_ANALYSIS3 >=@" + (i++) + " and VD_ANALYSIS3 <=@" + (i++) + ")";
                        objPar.Add(an3FromC.ToString());
                        objPar.Add(an3ToC.ToString());
                    }
                    else
                    {
                        strCon = strCon + "  (VD_ANALYSIS3 >=@" + (i++) + " and VD_ANALYSIS3 <=@" + (i++) + ")";
                        objPar.Add(an3FromC.ToString());
                        objPar.Add(an3ToC.ToString());
                    }

                }
                if (an4 == "1")
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and (VD_ANALYSIS4 >=@" + (i++) + " and VD_ANALYSIS4 <=@" + (i++) + ")";
                        objPar.Add(an4FromC.ToString());
                        objPar.Add(an4ToC.ToString());
                    }
                    else
                    {
                        strCon = strCon + "  (VD_ANALYSIS4 >=@" + (i++) + " and VD_ANALYSIS4 <=@" + (i++) + ")";
                        objPar.Add(an4FromC.ToString());
                        objPar.Add(an4ToC.ToString());
                    }
                }
                if (an5 == "1")
                {
                    if (!string.IsNullOrEmpty(strCon))
                    {
                        strCon = strCon + " and (VD_ANALYSIS5 >=@" + (i++) + " and VD_ANALYSIS5 <=@" + (i++) + ")";
                        objPar.Add(an5FromC.ToString());
                        objPar.Add(an5ToC.ToString());
                    }
                    else
                    {
                        strCon = strCon + " (VD_ANALYSIS5 >=@" + (i++) + " and VD_ANALYSIS5 <=@" + (i++) + ")";
                        objPar.Add(an5FromC.ToString());
                        objPar.Add(an5ToC.ToString());
                    }
                }
                // The budget fragment is built only for report type "0". Its clauses are joined
                // with and in this order: company, budget type "0", cost-centre range, account
                // range, then the optional currency and analysis ranges, the year/period condition
                // and the site range. The first clause takes @0.
                if (RdoBtnRpt.SelectedValue == "0")
                {
                    string companyCode = UXUtilities.CompanyCode;
                    if (!string.IsNullOrEmpty(strCond1))
                    {
                        strCond1 = strCond1 + " and (BGT_CO_CODE =@" + (a1++) + ")";
                        objPar1.Add(companyCode);
                    }
                    else
                    {
                        strCond1 = strCond1 + " (BGT_CO_CODE =@" + (a1++) + ")";
                        objPar1.Add(companyCode);
                    }
                    if (!string.IsNullOrEmpty(strCond1))
                    {
                        strCond1 = strCond1 + " and (BGT_TYPE =@" + (a1++) + ")";
                        objPar1.Add("0");
                    }
                    else
                    {
                        strCond1 = strCond1 + "  (BGT_TYPE =@" + (a1++) + ")";
                        objPar1.Add("0");
                    }
                    if (!string.IsNullOrEmpty(strCond1))
                    {
                        strCond1 = strCond1 + " and (BGT_COSTCNTR_CODE >=@" + (a1++) + " and BGT_COSTCNTR_CODE <=@" + (a1++) + ")";
                        objPar1.Add(costcentreFROM.ToString());
                        objPar1.Add(costcentreTo.ToString());
                    }
                    else
                    {
                        strCond1 = strCond1 + " (BGT_COSTCNTR_CODE >=@" + (a1++) + " and BGT_COSTCNTR_CODE <=@" + (a1++) + ")";
                        objPar1.Add(costcentreFROM.ToString());
                        objPar1.Add(costcentreTo.ToString());
                    }
                    if (!string.IsNullOrEmpty(strCond1))
                    {
                        strCond1 = strCond1 + " and (BGT_ACC_CODE >=@" + (a1++) + " and BGT_ACC_CODE <=@" + (a1++) + ")";
                        objPar1.Add(accountFrom.ToString());
                        objPar1.Add(accountTo.ToString());
                    }
                    else
                    {
                        strCond1 = strCond1 + "  (BGT_ACC_CODE >=@" + (a1++) + " and BGT_ACC_CODE <=@" + (a1++) + ")";
                        objPar1.Add(accountFrom.ToString());
                        objPar1.Add(accountTo.ToString());
                    }

                    // Same currency lookup as for vouchers, applied to BGT_CURR_CODE.
                    if (ddl_CurrencyDE.SelectedIndex != 0)
                    {
                        _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + this.ddl_CurrencyDE.SelectedItem.Text + "'";
                        DataTable dtt = _dsCurr.Tables[0].DefaultView.ToTable();
                        currencycode = dtt.Rows[0]["CR_CODE"].ToString();
                        if (!string.IsNullOrEmpty(strCond1))
                        {
                            strCond1 = strCond1 + " and (BGT_CURR_CODE =@" + (a1++) + " )";
                            objPar1.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                        }
                        else
                        {
                            strCond1 = strCond1 + "  (BGT_CURR_CODE =@" + (a1++) + " )";
                            objPar1.Add(Convert.ToString(ddl_CurrencyDE.SelectedValue));
                        }
                    }
                    // Analysis ranges for budgets mirror the voucher ones, numbered with a1.
                    if (an1 == "1")
                    {
                        if (!string.IsNullOrEmpty(strCond1))
                        {
                            strCond1 = strCond1 + " and (BGT_ANALYSIS1 >=@" + (a1++) + " and BGT_ANALYSIS1 <=@" + (a1++) + ")";
                            objPar1.Add(an1FromC.ToString());
                            objPar1.Add(an1ToC.ToString());
                        }
                        else
                        {
                            strCond1 = strCond1 + " (BGT_ANALYSIS1 >=@" + (a1++) + " and BGT_ANALYSIS1 <=@" + (a1++) + ")";
                            objPar1.Add(an1FromC.ToString());
                            objPar1.Add(an1ToC.ToString());
                        }
                    }
                    if (an2 == "1")
                    {
                        if (!string.IsNullOrEmpty(strCond1))
                        {
                            strCond1 = strCond1 + " and (BGT_ANALYSIS2 >=@" + (a1++) + " and BGT_ANALYSIS2 <=@" + (a1++) + ")";
                            objPar1.Add(an2FromC.ToString());
                            objPar1.Add(an2ToC.ToString());
                        }
                        else
                        {
                            strCond1 = strCond1 + "  (BGT_ANALYSIS2 >=@" + (a1++) + " and BGT_ANALYSIS2 <=@" + (a1++) + ")";
                            objPar1.Add(an2FromC.ToString());
                            objPar1.Add(an2ToC.ToString());
                        }
                    }
                    if (an3 == "1")
                    {
                        if (!string.IsNullOrEmpty(strCond1))
                        {
                            strCond1 = strCond1 + " and (BGT_ANALYSIS3 >=@" + (a1++) + " and BGT_ANALYSIS3 <=@" + (a1++) + ")";
                            objPar1.Add(an3FromC.ToString());
                            objPar1.Add(an3ToC.ToString());
                        }
                        else
                        {
                            strCond1 = strCond1 + "  (BGT_ANALYSIS3 >=@" + (a1++) + " and BGT_ANALYSIS3 <=@" + (a1++) + ")";
                            objPar1.Add(an3FromC.ToString());
                            objPar1.Add(an3ToC.ToString());
                        }

                    }
                    if (an4 == "1")
                    {
                        if (!string.IsNullOrEmpty(strCond1))
                        {
                            strCond1 = strCond1 + " and (BGT_ANALYSIS4 >=@" + (a1++) + " and BGT_ANALYSIS4 <=@" + (a1++) + ")";
                            objPar1.Add(an4FromC.ToString());
                            objPar1.Add(an4ToC.ToString());
                        }
                        else
                        {
                            strCond1 = strCond1 + "  (BGT_ANALYSIS4 >=@" + (a1++) + " and BGT_ANALYSIS4 <=@" + (a1++) + ")";
                            objPar1.Add(an4FromC.ToString());
                            objPar1.Add(an4ToC.ToString());
                        }
                    }
                    if (an5 == "1")
                    {
                        if (!string.IsNullOrEmpty(strCond1))
                        {
                            strCond1 = strCond1 + " and (BGT_ANALYSIS5 >=@" + (a1++) + " and BGT_ANALYSIS5 <=@" + (a1++) + ")";
                            objPar1.Add(an5FromC.ToString());
                            objPar1.Add(an5ToC.ToString());
                        }
                        else
                        {
                            strCond1 = strCond1 + " (BGT_ANALYSIS5 >=@" + (a1++) + " and BGT_ANALYSIS5 <=@" + (a1++) + ")";
                            objPar1.Add(an5FromC.ToString());
                            objPar1.Add(an5ToC.ToString());
                        }
                    }
                    // The budget period condition has five placeholders: years strictly between
                    // from and to, or the to-year from period 1 to the chosen to-period. Example
                    // with a from-year two years before the to-year and to-period 6: every period
                    // of the middle year matches, plus periods 1 to 6 of the to-year. The
                    // from-period is not used here.
                    if ((RdobtnRange.SelectedValue) != null)
                    {

                        if ((ddl_PerFrom.SelectedValue != null) && (ddl_PerTo.SelectedValue != null))
                        {
                            if (!string.IsNullOrEmpty(strCond1))
                            {
                                string toPer = ddl_PerTo.SelectedValue;

                                strCond1 = strCond1 + "and ((BGT_YEAR >@" + (a1++) + " and BGT_YEAR <@" + (a1++) + ") OR (BGT_YEAR =@" + (a1++) + " and BGT_PER >=@" + (a1++) + " and BGT_PER <=@" + (a1++) + "))";

                                objPar1.Add(ddl_YearFrom.Text);
                                objPar1.Add(ddl_YearTo.Text);
                                objPar1.Add(ddl_YearTo.Text);
                                objPar1.Add(Convert.ToDecimal("1"));
                                objPar1.Add(Convert.ToDecimal(toPer));

                            }
                            else
                            {
                                string toPer = ddl_PerTo.SelectedValue;
                                strCond1 = strCond1 + " ((BGT_YEAR >@" + (a1++) + " and BGT_YEAR <@" + (a1++) + ") OR (BGT_YEAR =@" + (a1++) + " and BGT_PER >=@" + (a1++) + " and BGT_PER <=@" + (a1++) + "))";
                                objPar1.Add(ddl_YearFrom.Text);
                                objPar1.Add(ddl_YearTo.Text);
                                objPar1.Add(ddl_YearTo.Text);
                                objPar1.Add(Convert.ToDecimal("1"));
                                objPar1.Add(Convert.ToDecimal(toPer));
                            }
                        }
                    }
                    // The site range closes the budget fragment, with the minor code as lower
                    // bound and the major code as upper bound.
                    if (!string.IsNullOrEmpty(strCond1))
                    {
                        strCond1 = strCond1 + " and (BGT_SITECODE >=@" + (a1++) + " and BGT_SITECODE <=@" + (a1++) + ")";
                        objPar1.Add(MinSite);
                        objPar1.Add(MajorSite);
                    }
                    else
                    {
                        strCond1 = strCond1 + " (BGT_SITECODE >=@" + (a1++) + " and BGT_SITECODE <=@" + (a1++) + ")";
                        objPar1.Add(MinSite);
                        objPar1.Add(MajorSite);
                    }

                }
                // Either the last-year or the up-to-month option builds the prior-year fragment,
                // which takes the year before the from-year. For example, a from-year of Y with
                // periods 3 and 9 matches Y-1, periods 3 to 9. A non-numeric year text makes
                // Convert.ToInt32 throw into the catch.
                if (ChkboxShwLstYr || chkboxShwUptoMnth)
                {
                    if ((RdobtnRange.SelectedValue) != null)
                    {
                        string year1 = ddl_YearFrom.Text;
                        int yearvar = Convert.ToInt32(year1) - 1;
                        string lastyear = Convert.ToString(yearvar);
                        if ((ddl_PerFrom.SelectedValue != null) && (ddl_PerTo.SelectedValue != null))
                        {
                            if (!string.IsNullOrEmpty(strCond2))
                            {
                                string fromPer = ddl_PerFrom.SelectedValue;
                                string toPer = ddl_PerTo.SelectedValue;

                                strCond2 = strCond2 + "and ((VD_YEAR =@" + (a2++) + ") and VD_VCHR_PER >=@" + (a2++) + " and VD_VCHR_PER <=@" + (a2++) + ")";

                                objPar2.Add(lastyear);
                                objPar2.Add(Convert.ToDecimal(fromPer));
                                objPar2.Add(Convert.ToDecimal(toPer));
                            }
                            else
                            {
                                string fromPer = ddl_PerFrom.SelectedValue;
                                string toPer = ddl_PerTo.SelectedValue;
                                strCond2 = strCond2 + " ((VD_YEAR =@" + (a2++) + ") and VD_VCHR_PER >=@" + (a2++) + " and VD_VCHR_PER <=@" + (a2++) + ")";
                                objPar2.Add(lastyear);
                                objPar2.Add(Convert.ToDecimal(fromPer));
                                objPar2.Add(Convert.ToDecimal(toPer));
                            }
                        }
                    }
                }
                // Fragments that were not built are passed as empty strings with empty value
                // arrays, together with the report type and the two show flags, so the business
                // layer gets all nine inputs every time.
                mSet = (DataSet)iBLBudgbs.GetCostCentre(strCon, objPar.ToArray(), rblRpt, strCond1, objPar1.ToArray(), chkboxShwUptoMnth, ChkboxShwLstYr, strCond2, objPar2.ToArray()).GetMaster();
            }
            catch (Exception ex)
            {
                // The error is logged and the method goes on to return the empty DataSet created
                // at the top, which has no tables.
                ErrorLogger.AddError(ex);
            }
            return mSet;
        }
        #endregion
        #endregion
        #endregion
    }
}
