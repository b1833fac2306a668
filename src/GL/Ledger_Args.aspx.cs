/*
 * Collects ledger-report criteria on a web form and turns them into a Crystal Reports document,
 * either kept in Session for a client-side viewer or streamed as a text attachment. Page_Load
 * fills the period, currency and basis lists and the selection grids on the first request.
 * Postback handlers switch control states and rebind the account, secondary-account, voucher-type
 * and cost-center RadGrids with custom paging. The pick-list user controls report chosen codes
 * through setvalue events wired in OnInit. On generate, btnPdf_Click or btnTxt_Click validate the
 * input, call setledgertable to build parameterised WHERE texts numbered @0, @1… with a matching
 * value list, and pass display flags, currency columns and page size to the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Web.UI.GridExcelBuilder;
using System.Data.SqlClient;
using System.Data;
using System.Drawing.Printing;
using System.Web;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using Telerik.Web.UI;
using System.Configuration;
using System.Web.UI.HtmlControls;
using alroRex.UserControls.CheckLists;

namespace alroRex.GL
{
    public partial class Ledger_Args : System.Web.UI.Page
    {
        /// <summary>
        /// From and to account codes written by the chart-of-account pick-list handlers. Like the
        /// other code fields below, they hold a value only for the current request, because a new
        /// page object serves each postback.
        /// </summary>
        string acc_code = "";
        /// <summary>
        /// Upper bound of the primary account range, set by VD_CODE_TextChangedTo.
        /// </summary>
        string acc_code1 = "";
        /// <summary>
        /// From code of the secondary-chart range, set by SecCOA_CODE_TextChangedFrom when that
        /// picker raises setvalue.
        /// </summary>
        string ISecCOA_Code = "";
        /// <summary>
        /// To code of the secondary-chart range, set by SecCOA_CODE_TextChangedTo.
        /// </summary>
        string ISecCOA1_Code = "";
        /// <summary>
        /// Cost-center range bounds written by CC_CODE_TextChangedFrom and CC_CODE_TextChangedTo.
        /// </summary>
        string cc_code = "";
        string cc_code1 = "";
        /// <summary>
        /// Analysis-1 range bounds; the fields for analyses 2 to 5 below follow the same from/to
        /// pattern and are filled by the matching AN handlers.
        /// </summary>
        string an1_code = "";
        string an1_code1 = "";
        string an2_code = "";
        string an2_code1 = "";
        string an3_code = "";
        string an3_code1 = "";
        string an4_code = "";
        string an4_code1 = "";
        string an5_code = "";
        string an5_code1 = "";

        /// <summary>
        /// Level-width buffers sized 31, 20 and 31. Page_Load and the generate handlers replace
        /// levelWidth with the array returned by GetCOALevelsWidth and put it in Session, so
        /// ItemDataBound handlers on later postbacks can read the widths without the field.
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// Cost-center level widths; Page_Load overwrites this with GetCOCLevelsWidthCC and stores
        /// the result in Session under LevelWidth_CC.
        /// </summary>
        int[] levelWidth_CC = new int[20];
        int[] levelWidth_SCOA = new int[31];
        string SecAccCode = string.Empty;
        /// <summary>
        /// Set by setledgertable from _dsCurr when one currency is chosen in ddl_Currency; it is
        /// left unset when index 0 (all currencies) is selected.
        /// </summary>
        string currencycode;
        /// <summary>
        /// Business-layer objects created with each page instance. _bl, _blFC, cl_bl, Sec_BL,
        /// _cst_cntr_bl, filter and filterCOA are reused by several handlers, while other handlers
        /// create their own local instances.
        /// </summary>
        IBLVoucher vchr_BL = new Voucher_BL();
        IBLBankReconciliation BnkRecon_BL = new BankReconciliation_BL();
        IBLSecChartOfAccount Sec_BL = new SecChartOfAccount_BL();
        IBLCostOfCenters _cst_cntr_bl = new GLSetup.CostCenters();
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        IBLCalendar cl_bl = new GLSetup.Calendar();
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        /// <summary>
        /// Report-filter objects: filter serves the cost-center status and type queries, filterCOA
        /// the account nature, type and status queries that rebind GCOA_Discrete.
        /// </summary>
        RptIBLCostOfCenters filter = new RptCostCenters();
        RptIBLChartOfAccount filterCOA = new RptChartOfAccount();
        /// <summary>
        /// Shared result holder. Paged calls overwrite it; GetMaster returns the DataSet for the
        /// requested page and GetDetail the total row count used as VirtualItemCount.
        /// </summary>
        IEnvelope _Envelope = new Envelope();
        System.Collections.ArrayList myList = new System.Collections.ArrayList();

        private DataSet _dsSelectedRow1 = new DataSet();
        /// <summary>
        /// Table named "Values"; the generate handlers add two string columns to it per click. A
        /// fresh instance exists for each request, so the columns are not added twice to the same
        /// table.
        /// </summary>
        private DataTable dt = new DataTable("Values");

        #region Properties
        /// <summary>
        /// Table kept in ViewState so it survives postbacks; the getter returns null until
        /// something assigns it.
        /// </summary>
        public DataTable _dt
        {
            get { if (ViewState["_dt"] != null) return (DataTable)ViewState["_dt"]; else return null; }
            set { ViewState["_dt"] = value; }
        }
        /// <summary>
        /// Currency rate-type rows loaded once in Page_Load and kept in ViewState. setledgertable
        /// filters its first table by CR_TITLE to find the code of the currency chosen in
        /// ddl_Currency, so it must be loaded before a report with a single currency is generated.
        /// </summary>
        public DataSet _dsCurr
        {
            get { if (ViewState["_dsCurr"] != null) return (DataSet)ViewState["_dsCurr"]; else return null; }
            set { ViewState["_dsCurr"] = value; }
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Subscribes to the setvalue event of each pick-list user control. Each from/to pair feeds
        /// one code field and one title text box; the handlers read the chosen values from the
        /// sender.
        /// </summary>
        private void addEventHandlers()
        {
            // Primary-chart pickers share txtFrom_title and txtTo_title with the secondary-chart
            // pickers wired just below.
            ChartOfAccountCheckListFrom.setvalue += new EventHandler(this.VD_CODE_TextChangedFrom);
            ChartOfAccountCheckListTo.setvalue += new EventHandler(this.VD_CODE_TextChangedTo);
            ISecCOACheckListFrom.setvalue += new EventHandler(this.SecCOA_CODE_TextChangedFrom);
            ISecCOACheckListTo.setvalue += new EventHandler(this.SecCOA_CODE_TextChangedTo);
            // Cost-center pickers fill txt_From_CC_Title and txt_To_CC_Title.
            CostOfCenterCheckListFrom.setvalue += new EventHandler(this.CC_CODE_TextChangedFrom);
            CostOfCenterCheckListTo.setvalue += new EventHandler(this.CC_CODE_TextChangedTo);
            // Analysis pickers 1 to 5, each with its own pair of title boxes.
            AnayalistCheckListFrom.setvalue += new EventHandler(this.AN1_CODE_TextChangedFrom);
            AnayalistCheckListTo.setvalue += new EventHandler(this.AN1_CODE_TextChangedTo);
            Anayalist2CheckListFrom.setvalue += new EventHandler(this.AN2_CODE_TextChangedFrom);
            Anayalist2CheckListTo.setvalue += new EventHandler(this.AN2_CODE_TextChangedTo);
            Anayalist3CheckListFrom.setvalue += new EventHandler(this.AN3_CODE_TextChangedFrom);
            Anayalist3CheckListTo.setvalue += new EventHandler(this.AN3_CODE_TextChangedTo);
            Anayalist4CheckListFrom.setvalue += new EventHandler(this.AN4_CODE_TextChangedFrom);
            Anayalist4CheckListTo.setvalue += new EventHandler(this.AN4_CODE_TextChangedTo);
            Anayalist5CheckListFrom.setvalue += new EventHandler(this.AN5_CODE_TextChangedFrom);
            Anayalist5CheckListTo.setvalue += new EventHandler(this.AN5_CODE_TextChangedTo);
        }

        /// <summary>
        /// Wires the user-control events early in the page life cycle, before Load and before
        /// postback events are raised, so a setvalue raised during the postback reaches its
        /// handler.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        #endregion

        #region Form Event Region
        /// <summary>
        /// Performs one-time setup on the first request only; on postbacks the controls keep their
        /// state through ViewState and the handlers rebind the grids themselves.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Reaches into the master page by control ID to set the heading text and show the
                // content area; a master without these IDs makes the cast target null and the
                // property set throws.
                HtmlGenericControl cntTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                cntTitle.InnerText = "Ledger";

                HtmlGenericControl cnt = (HtmlGenericControl)Master.FindControl("contentcolumn");
                cnt.Visible = true;

                // Configures the master page menus and groups for this screen.
                UXUtilities.ShowMenus(Master, 0, 5, 3);
                UXUtilities.ShowGroups(Master, 0);

                // Clears the status label and hides both status images so no message is shown on
                // first display.
                Utilities.SetMessage(lblMessage, "", MessageType.Info);
                imgsuccess.Visible = false;
                imgerror.Visible = false;

                imgerror.Visible = false;

                // Initial state matches period mode as handled by Date_OnCheckedChanged: period
                // lists on, date pickers off. The discrete panels, the cost-center grid and the
                // exact-level box start hidden.
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Enabled = true;
                fromDate.Enabled = false;
                toDate.Enabled = false;
                RadNumericTextBox1.Enabled = true;
                GrpLdgr.Enabled = true;
                Grpttl.Enabled = true;
                GrpNetOff.Enabled = false;
                CstCntr.Enabled = true;
                pnlGCOA_Discrete.Visible = false;
                pnlSeccoa_dtl.Visible = false;
                RadGridDscrtCstCntr.Visible = false;
                SptPg.Enabled = true;
                lblLvl.Visible = false;
                NumtxtboxLvl.Visible = false;

                // Pick-list popups start disabled; rdbSorSel, rdbCstCntr and the Ana handlers
                // enable them when the range option "1" is chosen.
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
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
                // The secondary-chart pickers stay hidden until ddlBasis selects an item other
                // than Chart of Account.
                ISecCOACheckListFrom.Visible = false;
                ISecCOACheckListTo.Visible = false;
                ISecCOACheckListFrom.modalEnabled(false);
                ISecCOACheckListTo.modalEnabled(false);

                // Account level widths are kept in Session under LevelWidth for later requests.
                IBLChartOfAccount coa_bl = new GLSetup.ChartOfAccount();
                levelWidth = coa_bl.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;

                // Periods of the current year feed both period lists; CL_PER is the value that
                // setledgertable uses in filters and CL_TITLE is the text shown and placed in the
                // report caption.
                DataSet dsper = (DataSet)vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();
                ddl_PerFrom.DataSource = dsper;
                ddl_PerFrom.DataValueField = "CL_PER";
                ddl_PerFrom.DataTextField = "CL_TITLE";
                ddl_PerFrom.DataBind();

                ddl_PerTo.DataSource = dsper;
                ddl_PerTo.DataValueField = "CL_PER";
                ddl_PerTo.DataTextField = "CL_TITLE";
                ddl_PerTo.DataBind();
                // Pre-selects the current period in the to-list by position: with Curr_Per 3 the
                // index is 2, which lines up with period 3 when the list holds the periods from
                // the first one in order.
                ddl_PerTo.SelectedItem.Value = UXUtilities.Curr_Per.ToString();
                ddl_PerTo.SelectedIndex = UXUtilities.Curr_Per - 1;

                // Configured report currencies (dset) fill both currency lists, while _dsCurr
                // separately holds rate-type rows that setledgertable uses to turn a chosen title
                // into a code.
                IBLForeignCurrencyType _bl = new ForeginCurrencyType();
                DataSet dset = (DataSet)_bl.GetGLRptConfigureCurrencies().GetMaster();
                _dsCurr = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                // ddl_Currency gets an all-currencies entry at the front; setledgertable treats
                // SelectedIndex 0 as no currency filter, and the caption code maps index 0 to "All
                // Currencies".
                ddl_Currency.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("--All Currencies--"));
                // Binding is skipped when the first table has no rows, leaving the list with only
                // its inserted entries.
                if (dset.Tables[0] != null && dset.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = dset;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.DataBind();
                }
                ddl_Currency.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("--All Currencies--"));

                // ddl_Currency1 is the multi-select list of reporting currencies, valued and
                // captioned by CR_TITLE. The generate handlers read its items by position:
                // positions 0 to 5 become the six currency columns of the report, and each item's
                // value is turned into a code through GetTitleWiseCode.
                ddl_Currency1.Items.Insert(0, new ListItem("As entered by user"));
                ddl_Currency1.DataSource = dset;
                ddl_Currency1.DataValueField = "CR_TITLE";
                ddl_Currency1.DataTextField = "CR_TITLE";
                ddl_Currency1.SelectedIndex = 0;
                ddl_Currency1.DataBind();
                ddl_Currency1.Items.Insert(0, new ListItem("As entered by user"));

                // Secondary charts fill ddlBasis by code and title, then a Chart of Account entry
                // with value "0" is put first. Handlers compare the selected text with "Chart of
                // Account" to decide which chart is the basis.
                DataSet dsBasis = (DataSet)Sec_BL.GetAll().GetMaster();
                ddlBasis.DataSource = dsBasis;
                ddlBasis.DataValueField = "SM_SECCOA_CODE";
                ddlBasis.DataTextField = "SM_TITLE";
                ddlBasis.DataBind();


                ddlBasis.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Chart of Account", "0"));
                // Loads the first page of accounts for the discrete grid, passing any filter text
                // the grid columns already carry, and binds only when the page has rows.
                String FilterCode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE_MASK").CurrentFilterValue;
                String FilterDescri = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int PageIndex = GCOA_Discrete.CurrentPageIndex;
                int Pagesize = GCOA_Discrete.PageSize;

                _Envelope = coa_bl.GridPopulationResult(PageIndex, Pagesize, FilterCode, FilterDescri);
                DataSet dschrt = (DataSet)_Envelope.GetMaster();
                // GetDetail carries the total count; with VirtualItemCount and custom paging the
                // pager shows the full page count while DataSource holds one page.
                int totalCount = (int)_Envelope.GetDetail();
                if (dschrt.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = dschrt;
                    GCOA_Discrete.VirtualItemCount = totalCount;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }

                // The main criteria panel is shown once setup is done.
                pnlList.Visible = true;

                // The voucher-type grid is filled through the same helper as its NeedDataSource
                // event, then bound explicitly because this call runs outside the grid's own
                // binding cycle.
                IBLVoucherType vchr_type_BL = new VoucherType();
                GVchrTypeGridPopulationCustomPaging("VT_CODE", "VT_TITLE", GVchrType, vchr_type_BL);
                GVchrType.DataBind();

                IBLCostOfCenters cc_bl = new GLSetup.CostCenters();

                // Cost-center level widths are kept in Session under LevelWidth_CC for later
                // requests.
                levelWidth_CC = cc_bl.GetCOCLevelsWidthCC();
                Session["LevelWidth_CC"] = levelWidth_CC;
                String mask = cc_bl.GetMaskedStringCC(levelWidth_CC);

                // First page of cost centers for the discrete grid, bound with custom paging even
                // though the grid stays hidden until rdbCstCntr selects discrete mode.
                IEnvelope _Envelope_cc = new Envelope();
                String FilterCodecc = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_COSTCNTR_CODE_MASK").CurrentFilterValue;
                String FilterDescricc = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_DESC").CurrentFilterValue;
                int PageIndexcc = RadGridDscrtCstCntr.CurrentPageIndex;
                int PagesizeCC = RadGridDscrtCstCntr.PageSize;

                _Envelope_cc = cc_bl.GridPopulationResult(PageIndexcc, PagesizeCC, FilterCodecc, FilterDescricc);
                DataSet dscc = (DataSet)_Envelope_cc.GetMaster();
                int totalCountCC = (int)_Envelope_cc.GetDetail();
                RadGridDscrtCstCntr.VirtualItemCount = totalCountCC;
                RadGridDscrtCstCntr.AllowPaging = true;
                RadGridDscrtCstCntr.AllowCustomPaging = true;
                RadGridDscrtCstCntr.DataSource = dscc;
                RadGridDscrtCstCntr.DataBind();

                // The account level widths are stored again under LevelWidth_SCOA;
                // Seccoa_dtl_ItemDataBound reads this key to build masked secondary-account codes.
                IBLChartOfAccount chrt_blchart = new GLSetup.ChartOfAccount();
                levelWidth = chrt_blchart.GetCOALevelsWidth();
                Session["LevelWidth_SCOA"] = levelWidth;

                DataSet dscal = (DataSet)cl_bl.GetDataByCode(UXUtilities.Curr_Year).GetMaster();
            }
        }

        /// <summary>
        /// Switches between period-range and date-range entry: the chosen mode's pair of inputs is
        /// enabled and the other pair disabled. setledgertable reads rdoPeriod and rdoDate again to
        /// choose the matching filter.
        /// </summary>
        protected void Date_OnCheckedChanged(object sender, EventArgs e)
        {
            if (rdoPeriod.Checked)
            {
                ddl_PerFrom.Enabled = true;
                ddl_PerTo.Enabled = true;
                fromDate.Enabled = false;
                toDate.Enabled = false;
            }
            else if (rdoDate.Checked)
            {
                ddl_PerFrom.Enabled = false;
                ddl_PerTo.Enabled = false;
                fromDate.Enabled = true;
                toDate.Enabled = true;

            }
        }

        /// <summary>
        /// Mirrors the combined opening-and-closing option onto the two separate checkboxes, which
        /// feed the OpngBlnc and ClsngBlnc report parameters, the opening-balance flag for the
        /// query, and the page-width calculation.
        /// </summary>
        protected void ShwOpnClng(object sender, EventArgs e)
        {
            if (OpnClsnBln.Checked)
            {
                chkOpngBlnc.Checked = true;
                chkClsngBlnc.Checked = true;
            }
            else
            {
                chkOpngBlnc.Checked = false;
                chkClsngBlnc.Checked = false;
            }
        }

        /// <summary>
        /// Raised by the grid when it needs data for paging, filtering or rebinding; the helper
        /// sets DataSource and VirtualItemCount, and the grid binds itself after the event returns.
        /// </summary>
        protected void GCOA_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLChartOfAccount chrt_blls = new GLSetup.ChartOfAccount();
            GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", GCOA_Discrete, chrt_blls);
        }

        /// <summary>
        /// Switches the account selection between the primary chart and the secondary chart named
        /// by the selected item.
        /// </summary>
        protected void ddlBasis_SelectedIndexChanged(object sender, EventArgs e)
        {
            //get the selected text from drop down list.
            if (ddlBasis.SelectedItem.Text == "Chart of Account")
            {
                GCOA_Discrete.Visible = true;
                Seccoa_dtl.Visible = false;
                ChartOfAccountCheckListFrom.Visible = true;
                ChartOfAccountCheckListTo.Visible = true;
                ISecCOACheckListFrom.Visible = false;
                ISecCOACheckListTo.Visible = false;
            }
            else
            {
                // For a secondary chart, the picker is told which chart to list, the code is
                // copied into the SecCOA hidden field, and the detail grid is bound with the rows
                // GetSecDtl returns for that code.
                GCOA_Discrete.Visible = false;
                Seccoa_dtl.Visible = true;
                ChartOfAccountCheckListFrom.Visible = false;
                ChartOfAccountCheckListTo.Visible = false;
                ISecCOACheckListFrom.Visible = true;
                ISecCOACheckListTo.Visible = true;
                ISecCOACheckListFrom.Get_Selected_Records(ddlBasis.SelectedValue);

                String SecCOA_Code = ddlBasis.SelectedValue;
                SecCOA.Value = SecCOA_Code;


                IBLSecChartOfAccount chrt_blls = new SecChartOfAccount_BL();
                DataSet dsCOA = (DataSet)chrt_blls.GetSecDtl(SecCOA_Code.ToString()).GetMaster();
                Seccoa_dtl.DataSource = dsCOA;
                Seccoa_dtl.DataBind();
            }
        }

        /// <summary>
        /// Looks up an account by code when one is given; a null or empty code makes the method do
        /// nothing.
        /// </summary>
        private void bindControls(String AccCodeForBindPreviousData)
        {
            String acc_code = AccCodeForBindPreviousData;
            if (!String.IsNullOrEmpty(acc_code))
            {
                IBLChartOfAccount coa_bl = new GLSetup.ChartOfAccount();
                DataSet ds = (DataSet)coa_bl.GetByCode(acc_code).GetMaster();
            }
        }

        #endregion

        #region Form Methods & Events Region
        /// <summary>
        /// Shared paging helper for the account grid. It reads the current filter text of the two
        /// named columns and the page position, asks the business layer for that page, and sets
        /// DataSource and VirtualItemCount. It does not call DataBind, so callers outside
        /// NeedDataSource must bind afterwards.
        /// </summary>
        public void GridPopulationCustomPaging(String FilterColumnCode, String FilterColumnDescri, RadGrid GridID, IBLChartOfAccount _bls)
        {
            IEnvelope Envelope = new Envelope();
            RadGrid GrdID = GridID;
            String FilterCode = FilterColumnCode;
            String FilterDescri = FilterColumnDescri;
            // CurrentFilterValue is the text typed in that column's filter box and may be empty; a
            // column name not found in the grid makes FindByUniqueName return null and this line
            // throw.
            String FilterColumnCodeValue = GrdID.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
            String FilterColumnDescriValue = GrdID.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
            int PageIndex = GrdID.CurrentPageIndex;
            int Pagesize = GrdID.PageSize;
            // Page index and size come from the grid, so a pager click on page 3 of size 10 asks
            // the business layer for that third page of ten rows.
            Envelope = _bls.GridPopulationResult(PageIndex, Pagesize, FilterColumnCodeValue, FilterColumnDescriValue);
            DataSet ds = (DataSet)Envelope.GetMaster();
            int totalCount = (int)Envelope.GetDetail();
            GrdID.VirtualItemCount = totalCount;
            GrdID.AllowPaging = true;
            GrdID.AllowCustomPaging = true;
            GrdID.DataSource = ds;

        }


        protected void RadTabStrip1_TabClick(object sender, RadTabStripEventArgs e)
        {
        }
        /// <summary>
        /// Styles summary rows: when CA_TYPE is "1" the title cell and the masked code cell get a
        /// heavier font family. Any exception, such as a missing column, is logged and the row
        /// renders without the style.
        /// </summary>
        protected void GCOA_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                // Reads two named connection strings; a null value means that name is not
                // configured, and the check further down depends on it.
                String conectionMickPlus = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                String conectionMickOracle = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;



                // Header, footer and pager items are skipped; only data rows carry the cells read
                // below.
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    String CA_LVL = ((GridEditableItem)item)["CA_LVL"].Text;
                    String CA_ACC_CODE = ((GridEditableItem)item)["CA_ACC_CODE"].Text;
                    String CA_TYPE = ((GridEditableItem)item)["CA_TYPE"].Text;
                    if (CA_TYPE == "1")
                    {
                        TableCell tableCell = ((GridEditableItem)item)["CA_TITLE"];
                        tableCell.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                        TableCell tableCell1 = ((GridEditableItem)item)["CA_ACC_CODE_MASK"];
                        tableCell1.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }

                    if (conectionMickPlus != null)
                    {
                        CA_LVL = Math.Round(Convert.ToDecimal(CA_LVL)).ToString() ;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        protected void chkLinked_CheckedChanged(Object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Applies the account selection mode. "0" means all accounts, "1" a from/to range entered
        /// through the pickers, "2" ticked rows in the discrete grids. setledgertable reads the
        /// same list by SelectedIndex to build the account filter, so the item order must stay 0,
        /// 1, 2.
        /// </summary>
        protected void rdbSorSel_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (rdbSorSel.SelectedValue == "0")//All Accounts
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                ISecCOACheckListFrom.modalEnabled(false);
                ISecCOACheckListTo.modalEnabled(false);

                RadNumericTextBox1.Enabled = true;
                GrpLdgr.Enabled = true;
                Grpttl.Enabled = true;
                pnlGCOA_Discrete.Visible = false;
                pnlSeccoa_dtl.Visible = false;

                // Clears any earlier range so stale codes and titles are neither shown nor reused
                // in the report caption.
                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
                ISecCOACheckListFrom.Text = "";
                ISecCOACheckListTo.Text = "";
                txtFrom_title.Text = "";
                txtTo_title.Text = "";
            }
            else if (rdbSorSel.SelectedValue == "1")//Account Range
            {
                // Range mode enables both primary and secondary pickers; only the pair made
                // visible by ddlBasis can be used.
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                ISecCOACheckListFrom.modalEnabled(true);
                ISecCOACheckListTo.modalEnabled(true);

                RadNumericTextBox1.Enabled = true;
                GrpLdgr.Enabled = true;
                Grpttl.Enabled = true;
                pnlGCOA_Discrete.Visible = false;
                pnlSeccoa_dtl.Visible = false;
            }
            else if (rdbSorSel.SelectedValue == "2")//Discrete Accounts
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                ISecCOACheckListFrom.modalEnabled(false);
                ISecCOACheckListTo.modalEnabled(false);

                // Discrete mode disables the level and grouping options and shows both discrete
                // panels; which grid setledgertable reads depends on ddlBasis.
                RadNumericTextBox1.Enabled = false;
                GrpLdgr.Enabled = false;
                Grpttl.Enabled = false;
                pnlGCOA_Discrete.Visible = true;
                pnlSeccoa_dtl.Visible = true;
                GCOA_Discrete.Height = Unit.Pixel(300);
                Seccoa_dtl.Height = Unit.Pixel(300);

                ChartOfAccountCheckListFrom.Text = "";
                ChartOfAccountCheckListTo.Text = "";
                ISecCOACheckListFrom.Text = "";
                ISecCOACheckListTo.Text = "";
                txtFrom_title.Text = "";
                txtTo_title.Text = "";
            }
        }

        /// <summary>
        /// Same pattern for cost centers: "0" all, "1" range through the pickers, "2" ticked rows
        /// in RadGridDscrtCstCntr. setledgertable reads this list by SelectedValue.
        /// </summary>
        protected void rdbCstCntr_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (rdbCstCntr.SelectedValue == "0")//All CC
            {
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                RadGridDscrtCstCntr.Visible = false;
                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                txt_From_CC_Title.Text = "";
                txt_To_CC_Title.Text = "";
            }
            else if (rdbCstCntr.SelectedValue == "1")//CC Range
            {
                CostOfCenterCheckListFrom.modalEnabled(true);
                CostOfCenterCheckListTo.modalEnabled(true);
                RadGridDscrtCstCntr.Visible = false;
            }
            else if (rdbCstCntr.SelectedValue == "2")//Discrete Cost Centers
            {
                // Discrete cost-center mode enables the fourth tab of RadTabStrip1 (index 3) and
                // shows the grid.
                RadTabStrip1.Tabs[3].Enabled = true;
                CostOfCenterCheckListFrom.modalEnabled(false);
                CostOfCenterCheckListTo.modalEnabled(false);
                RadGridDscrtCstCntr.Visible = true;

                CostOfCenterCheckListFrom.Text = "";
                CostOfCenterCheckListTo.Text = "";
                txt_From_CC_Title.Text = "";
                txt_To_CC_Title.Text = "";
            }
        }

        /// <summary>
        /// Net-off grouping is offered only with the account-voucher option; while it is ticked,
        /// the cost-center column option is disabled.
        /// </summary>
        protected void chkAcntVchr_OnCheckedChanged(object sender, EventArgs e)
        {
            if (AcntVchr.Checked)
            {
                GrpNetOff.Enabled = true;
                CstCntr.Enabled = false;
            }
            else
            {
                GrpNetOff.Enabled = false;
                CstCntr.Enabled = true;
            }
        }

        /// <summary>
        /// Group totals and split-page are exclusive here: ticking Grpttl disables SptPg, unticking
        /// enables it again.
        /// </summary>
        protected void Grpttl_OnCheckedChanged(object sender, EventArgs e)
        {
            if (Grpttl.Checked)
            {
                SptPg.Enabled = false;
            }
            else
            {
                SptPg.Enabled = true;
            }
        }

        /// <summary>
        /// Group ledger swaps the "up to level" box for an exact-level box. setledgertable adds
        /// CA_LVL = level only when GrpLdgr is ticked and that box does not hold "0".
        /// </summary>
        protected void GrpLdgr_OnCheckedChanged(object sender, EventArgs e)
        {
            if (GrpLdgr.Checked)
            {
                lblUptoLvl.Visible = false;
                RadNumericTextBox1.Visible = false;

                lblLvl.Visible = true;
                NumtxtboxLvl.Visible = true;

            }
            else
            {
                lblUptoLvl.Visible = true;
                RadNumericTextBox1.Visible = true;

                lblLvl.Visible = false;
                NumtxtboxLvl.Visible = false;
            }
        }


        /// <summary>
        /// Raised by the voucher-type grid for paging or filtering; the helper sets the data source
        /// and the grid binds itself afterwards.
        /// </summary>
        protected void GVchrType_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLVoucherType vchrtype_BLS = new VoucherType();
            GVchrTypeGridPopulationCustomPaging("VT_CODE", "VT_TITLE", GVchrType, vchrtype_BLS);
        }

        /// <summary>
        /// Paging helper for voucher types. Unlike the account helper, it also passes the current
        /// user ID to GridPopulation, so the returned page is the one the business layer gives for
        /// that user.
        /// </summary>
        public void GVchrTypeGridPopulationCustomPaging(String FilterColumnCode, String FilterColumnDescri, RadGrid GridID, IBLVoucherType _bls)
        {
            IEnvelope Envelope = new Envelope();
            RadGrid GrdID = GridID;
            String FilterCode = FilterColumnCode;
            String FilterDescri = FilterColumnDescri;
            String FilterColumnCodeValue = GrdID.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
            String FilterColumnDescriValue = GrdID.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
            int PageIndex = GrdID.CurrentPageIndex;
            int Pagesize = GrdID.PageSize;
            String UserCode = UXUtilities.User_ID;
            Envelope = _bls.GridPopulation(PageIndex, Pagesize, FilterColumnCodeValue, FilterColumnDescriValue, UserCode);
            DataSet ds = (DataSet)Envelope.GetMaster();
            int totalCount = (int)Envelope.GetDetail();
            GrdID.VirtualItemCount = totalCount;
            GrdID.AllowPaging = true;
            GrdID.AllowCustomPaging = true;
            GrdID.DataSource = ds;
        }

        /// <summary>
        /// Raised by the cost-center grid; the helper reads the status filter from RBStatusCC
        /// itself.
        /// </summary>
        protected void DscrtCstCntr_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLCostOfCenters cc_blls = new GLSetup.CostCenters();
            DscrtCstCntrGridPopulationCustomPaging("CC_COSTCNTR_CODE", "CC_DESC", RadGridDscrtCstCntr, cc_blls, "");

        }

        /// <summary>
        /// Paging helper for cost centers; it sets DataSource and VirtualItemCount without binding,
        /// as the other helpers do.
        /// </summary>
        public void DscrtCstCntrGridPopulationCustomPaging(String FilterColumnCode, String FilterColumnDescri, RadGrid GridID, IBLCostOfCenters _blcc, String Statuscc)
        {
            IEnvelope Envelope = new Envelope();
            RadGrid GrdID = GridID;
            String FilterCode = FilterColumnCode;
            String FilterDescri = FilterColumnDescri;
            String FilterColumnCodeValue = GrdID.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
            String FilterColumnDescriValue = GrdID.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
            String Status = RBStatusCC.SelectedValue.ToString();
            int PageIndex = GrdID.CurrentPageIndex;
            int Pagesize = GrdID.PageSize;
            // The business call receives the page, the page size, both column filters and the
            // RBStatusCC value, so the status choice carries over to every page change.
            Envelope = _blcc.GridPopulationResultPaging(PageIndex, Pagesize, FilterColumnCodeValue, FilterColumnDescriValue, Status);
            DataSet ds = (DataSet)Envelope.GetMaster();
            int totalCount = (int)Envelope.GetDetail();
            GrdID.VirtualItemCount = totalCount;
            GrdID.AllowPaging = true;
            GrdID.AllowCustomPaging = true;
            GrdID.DataSource = ds;
        }
        /// <summary>
        /// Styles cost-center summary rows: when CC_TYPE is "1" the description and masked code
        /// cells get a heavier font. Errors are logged and the row keeps its default look.
        /// </summary>
        protected void DscrtCstCntr_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                String conectionMickPlus = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                String conectionMickOracle = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;



                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    String CC_LVL = ((GridEditableItem)item)["CC_LVL"].Text;
                    String CC_TYPE = ((GridEditableItem)item)["CC_TYPE"].Text; 
                    String CC_COSTCNTR_CODE = ((GridEditableItem)item)["CC_COSTCNTR_CODE"].Text;

                    if (CC_TYPE == "1")
                    {
                        TableCell tableCell = ((GridEditableItem)item)["CC_DESC"];
                        tableCell.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                        TableCell tableCell1 = ((GridEditableItem)item)["CC_COSTCNTR_CODE_MASK"];
                        tableCell1.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Raised by the secondary-chart detail grid for paging or filtering.
        /// </summary>
        protected void Seccoa_dtl_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLSecChartOfAccount chrt_blls = new SecChartOfAccount_BL();
            Seccoa_dtl_GridPopulationCustomPaging("SD_SECACC_CODE_Masked", "SD_TITLE", Seccoa_dtl, chrt_blls);
        }

        /// <summary>
        /// Paging helper for secondary-chart details. The chart code comes from ddlBasis and is
        /// copied to the SecCOA hidden field on each call, so the client side sees the chart
        /// currently in use.
        /// </summary>
        public void Seccoa_dtl_GridPopulationCustomPaging(String FilterColumnCode, String FilterColumnDescri, RadGrid GridID, IBLSecChartOfAccount _bls)
        {
            IEnvelope Envelope = new Envelope();

            String SecCOA_Code = ddlBasis.SelectedValue;
            SecCOA.Value = SecCOA_Code;

            RadGrid GrdID = GridID;
            String FilterCode = FilterColumnCode;
            String FilterDescri = FilterColumnDescri;
            String FilterColumnCodeValue = GrdID.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
            String FilterColumnDescriValue = GrdID.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;
            int PageIndex = GrdID.CurrentPageIndex;
            int Pagesize = GrdID.PageSize;
            // GridPopulationResultDetail gets the chart code in addition to page and filters, so
            // each page is limited to that chart's rows.
            Envelope = _bls.GridPopulationResultDetail(PageIndex, Pagesize, FilterColumnCodeValue, FilterColumnDescriValue, SecCOA_Code);
            DataSet ds = (DataSet)Envelope.GetMaster();
            int totalCount = (int)Envelope.GetDetail();
            GrdID.VirtualItemCount = totalCount;
            GrdID.AllowPaging = true;
            GrdID.AllowCustomPaging = true;
            GrdID.DataSource = ds;

        }

        /// <summary>
        /// Styles summary rows like the primary grid and rewrites the masked-code cell from the raw
        /// code, its level and the widths that Page_Load put in Session.
        /// </summary>
        protected void Seccoa_dtl_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                String conectionMickPlus = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                String conectionMickOracle = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;



                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    String SD_LVL = ((GridEditableItem)item)["SD_LVL"].Text;
                    String SD_SECACC_CODE = ((GridEditableItem)item)["SD_SECACC_CODE"].Text;
                    String SD_TYPE = ((GridEditableItem)item)["SD_TYPE"].Text;
                    if (SD_TYPE == "1")
                    {
                        TableCell tableCell = ((GridEditableItem)item)["SD_TITLE"];
                        tableCell.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                        TableCell tableCell1 = ((GridEditableItem)item)["SD_SECACC_CODE_Masked"];
                        tableCell1.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }

                    if (conectionMickPlus != null)
                    {
                        // When ISHERPEntities is configured, the level text is rounded first:
                        // "3.00" becomes the decimal 3, whose text "3" int.Parse accepts.
                        SD_LVL = Math.Round(Convert.ToDecimal(SD_LVL)).ToString();
                    }

                    // GenerateMask receives the raw code, its level and the width array; if the
                    // Session entry is missing the array argument is null. A parse failure is
                    // caught and logged, leaving the cell as bound.
                    string masked = Utilities.GenerateMask(SD_SECACC_CODE, int.Parse(SD_LVL), Session["LevelWidth_SCOA"] as int[]);
                    ((GridEditableItem)item)["SD_SECACC_CODE_Masked"].Text = masked;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        #endregion

        #region GVchrType Grid Events

        protected void VchrType_ItemDataBound(object sender, GridItemEventArgs e)
        {
        }

        /// <summary>
        /// Voucher-type mode: "0" hides the grid, "1" shows it. setledgertable adds a voucher-type
        /// filter only when the value is "1", using the rows ticked on the grid's current page.
        /// </summary>
        protected void chkVchrTypeGrid_SelectedIndexChanged(Object sender, EventArgs args)
        {
            if (rdoVchrBtnLst.SelectedValue == "0")//All Voucher Types
            {
                GVchrType.Visible = false;
            }
            if (rdoVchrBtnLst.SelectedValue == "1")//Voucher Types Selection
            {
                GVchrType.Visible = true;

            }
        }
        #endregion

        protected void RBCalculateReport_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void ddl_Currency_ItemDataBound(object sender, Telerik.Web.UI.RadComboBoxItemEventArgs e)
        {
        }

        /// <summary>
        /// Enables each amount box with its comparison list only while its checkbox is ticked, and
        /// clears the text when unticked. The AND/OR choice is enabled only when both are ticked,
        /// matching the branch order in setledgertable.
        /// </summary>
        protected void chkBoth_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCrdt.Checked)
            {
                RadTxtCrdt.Enabled = true;
                crdtdrpdwn.Enabled = true;
            }
            else
            {
                RadTxtCrdt.Enabled = false;
                crdtdrpdwn.Enabled = false;
                RadTxtCrdt.Text = "";
            }

            if (chkDbt.Checked)
            {
                RadTxtDbt.Enabled = true;
                dbtdrpdwn.Enabled = true;
            }
            else
            {
                RadTxtDbt.Enabled = false;
                dbtdrpdwn.Enabled = false;
                RadTxtDbt.Text = "";
            }


            if (chkCrdt.Checked && chkDbt.Checked)
            {
                drpdwnAndOr.Enabled = true;
            }
            else
            {
                drpdwnAndOr.Enabled = false;
            }

        }

        /// <summary>
        /// Rebinds the discrete account grid for the current Type, Status and Nature, but only
        /// while the primary chart is the basis. Named natures are turned into codes before
        /// querying: Banks "3", Customers "1", Open Items "1", Suppliers "2", and Income and
        /// Expense is queried with "3" and "4".
        /// </summary>
        protected void RBStatusCOA_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (ddlBasis.SelectedItem.Text == "Chart of Account")
            {
                pnlSeccoa_dtl.Visible = false;
                Seccoa_dtl.Visible = false;
                String Type = RbTypeCOA.SelectedValue.ToString();
                String Status = RBStatusCOA.SelectedValue.ToString();
                String Nature = ddl_Nature.SelectedValue.ToString();
                // Nature "00" skips this first pass and reaches the final else of the second pass,
                // which filters by Type and Status only.
                if (Nature != "00")
                {
                    // A nature other than the five named ones is passed to the nature query as it
                    // stands.
                    if (Nature != "Banks" && Nature != "Customers" && Nature != "Open Items" && Nature != "Suppliers" && Nature != "Income and Expense")
                    {
                        // When neither Type nor Status is "02", the nature query is used;
                        // otherwise the unfiltered paged account list is shown, bound only when
                        // the page has rows.
                        if (Type != "02" && Status != "02")
                        {
                            DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            String FilterCode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE_MASK").CurrentFilterValue;
                            String FilterDescri = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                            int PageIndex = GCOA_Discrete.CurrentPageIndex;
                            int Pagesize = GCOA_Discrete.PageSize;

                            _Envelope = _bl.GridPopulationResult(PageIndex, Pagesize, FilterCode, FilterDescri);
                            DataSet ds = (DataSet)_Envelope.GetMaster();
                            int totalCount = (int)_Envelope.GetDetail();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                GCOA_Discrete.DataSource = ds;
                                GCOA_Discrete.VirtualItemCount = totalCount;
                                GCOA_Discrete.AllowCustomPaging = true;
                                GCOA_Discrete.DataBind();
                            }
                        }
                    }
                    else if (Nature == "Banks")
                    {
                        // Banks trace: Type "02" with Status "1" fails the first test and matches
                        // Status "1", so the grid gets the nature query with Nature still "Banks";
                        // other combinations with a "02" take the count from the paged call and
                        // the rows from that same nature query.
                        if (Type != "02" && Status != "02")
                        {
                            Nature = "3";
                            DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                        }
                        else if (Status == "1")
                        {
                            DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            String FilterCode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE_MASK").CurrentFilterValue;
                            String FilterDescri = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                            int PageIndex = GCOA_Discrete.CurrentPageIndex;
                            int Pagesize = GCOA_Discrete.PageSize;

                            _Envelope = _bl.GridPopulationResult(PageIndex, Pagesize, FilterCode, FilterDescri);
                            DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                            int totalCount = (int)_Envelope.GetDetail();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                GCOA_Discrete.DataSource = ds;
                                GCOA_Discrete.VirtualItemCount = totalCount;
                                GCOA_Discrete.AllowCustomPaging = true;
                                GCOA_Discrete.DataBind();
                            }
                        }
                    }
                    else
                    {
                        DataSet ds = (DataSet)filterCOA.GetdataByTypeCOA(Type, Status).GetMaster();
                        GCOA_Discrete.DataSource = ds;
                        GCOA_Discrete.DataBind();
                    }
                }

                // Second pass over the same nature cases. Each branch here binds GCOA_Discrete
                // again, so its result replaces the first pass's binding, except when the paged
                // call in the next branch returns no rows.
                if (Nature != "00")
                {
                    if (Nature != "Banks" && Nature != "Customers" && Nature != "Open Items" && Nature != "Suppliers" && Nature != "Income and Expense")
                    {
                        if (Type != "02" && Status != "02")
                        {
                            DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            String FilterCode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE_MASK").CurrentFilterValue;
                            String FilterDescri = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                            int PageIndex = GCOA_Discrete.CurrentPageIndex;
                            int Pagesize = GCOA_Discrete.PageSize;

                            _Envelope = _bl.GridPopulationResult(PageIndex, Pagesize, FilterCode, FilterDescri);
                            DataSet ds = (DataSet)_Envelope.GetMaster();
                            int totalCount = (int)_Envelope.GetDetail();
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                GCOA_Discrete.DataSource = ds;
                                GCOA_Discrete.VirtualItemCount = totalCount;
                                GCOA_Discrete.AllowCustomPaging = true;
                                GCOA_Discrete.DataBind();
                            }
                        }
                    }
                    else if (Nature == "Banks")
                    {
                        // In this pass Banks uses GetdataByAccountTypeCOA with "3" in both
                        // sub-branches.
                        if (Type != "02" && Status != "02")
                        {
                            Nature = "3";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            Nature = "3";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                    else if (Nature == "Customers")
                    {
                        // Both sub-branches make the same GetdataByAccountTypeCOA call with nature
                        // "1".
                        if (Type != "02" && Status != "02")
                        {
                            Nature = "1";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            Nature = "1";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                    else if (Nature == "Open Items")
                    {
                        // Open Items also maps to "1", but uses the nature query when neither
                        // value is "02" and the account-type query otherwise.
                        if (Type != "02" && Status != "02")
                        {
                            Nature = "1";
                            DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            Nature = "1";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                    else if (Nature == "Suppliers")
                    {
                        // Suppliers map to "2" and use the account-type query in both
                        // sub-branches.
                        if (Type != "02" && Status != "02")
                        {
                            Nature = "2";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            Nature = "2";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                    else if (Nature == "Income and Expense")
                    {
                        // Income and Expense goes to a dedicated query that receives two nature
                        // codes, "3" and "4", in both sub-branches.
                        if (Type != "02" && Status != "02")
                        {
                            DataSet ds = (DataSet)filterCOA.GetIncomeExpeseByAccountTypeCOA(Type, Status, "3", "4").GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            DataSet ds = (DataSet)filterCOA.GetIncomeExpeseByAccountTypeCOA(Type, Status, "3", "4").GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                }
                else
                {
                    // With Nature "00", only Type and Status filter the grid, and the result is
                    // bound without custom paging.
                    DataSet ds = (DataSet)filterCOA.GetdataByTypeCOA(Type, Status).GetMaster();
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.DataBind();

                }
            }
        }

        /// <summary>
        /// Same nature mapping as RBStatusCOA_SelectedIndexChanged, done in a single pass and only
        /// for the primary chart. Here the unnamed-nature case uses the nature query whether or not
        /// Type or Status is "02".
        /// </summary>
        protected void RbTypeCOA_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (ddlBasis.SelectedItem.Text == "Chart of Account")
            {
                pnlSeccoa_dtl.Visible = false;
                Seccoa_dtl.Visible = false;
                String Type = RbTypeCOA.SelectedValue.ToString();
                String Status = RBStatusCOA.SelectedValue.ToString();
                String Nature = ddl_Nature.SelectedValue.ToString();
                // Nature "00" falls to the final else, which filters by Type and Status only.
                if (Nature != "00")
                {
                    if (Nature != "Banks" && Nature != "Customers" && Nature != "Open Items" && Nature != "Suppliers" && Nature != "Income and Expense")
                    {
                        if (Type != "02" && Status != "02")
                        {
                            DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                    else if (Nature == "Banks")
                    {
                        if (Type != "02" && Status != "02")
                        {
                            Nature = "3";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            Nature = "3";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                    else if (Nature == "Customers")
                    {
                        if (Type != "02" && Status != "02")
                        {
                            Nature = "1";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            Nature = "1";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                    else if (Nature == "Open Items")
                    {
                        if (Type != "02" && Status != "02")
                        {
                            Nature = "1";
                            DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            Nature = "1";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                    else if (Nature == "Suppliers")
                    {
                        if (Type != "02" && Status != "02")
                        {
                            Nature = "2";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            Nature = "2";
                            DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                    else if (Nature == "Income and Expense")
                    {
                        if (Type != "02" && Status != "02")
                        {
                            DataSet ds = (DataSet)filterCOA.GetIncomeExpeseByAccountTypeCOA(Type, Status, "3", "4").GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                        else
                        {
                            DataSet ds = (DataSet)filterCOA.GetIncomeExpeseByAccountTypeCOA(Type, Status, "3", "4").GetMaster();
                            GCOA_Discrete.DataSource = ds;
                            GCOA_Discrete.DataBind();
                        }
                    }
                }
                else
                {
                    DataSet ds = (DataSet)filterCOA.GetdataByTypeCOA(Type, Status).GetMaster();
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.DataBind();
                }
            }
        }

        /// <summary>
        /// Rebinds the account grid when the nature changes. "00" shows the unfiltered paged list;
        /// codes "1" to "5" go to the nature query unchanged; the named natures are converted as in
        /// the status handler. The current ddlBasis choice is not checked here.
        /// </summary>
        protected void RDCNAture_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            String Status = RBStatusCOA.SelectedValue.ToString();
            String Type = RbTypeCOA.SelectedValue.ToString();
            String Nature = ddl_Nature.SelectedValue.ToString();
            if (ddl_Nature.SelectedValue == "00")
            {
                String FilterCode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE_MASK").CurrentFilterValue;
                String FilterDescri = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int PageIndex = GCOA_Discrete.CurrentPageIndex;
                int Pagesize = GCOA_Discrete.PageSize;

                _Envelope = _bl.GridPopulationResult(PageIndex, Pagesize, FilterCode, FilterDescri);
                DataSet ds = (DataSet)_Envelope.GetMaster();
                int totalCount = (int)_Envelope.GetDetail();
                // The paged result is bound inside this test and then again right after it, so an
                // empty page still replaces the rows shown before.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;
                    GCOA_Discrete.VirtualItemCount = totalCount;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "1")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "2")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "3")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "4")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "5")
            {
                DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "Banks")
            {
                // Banks is queried by account type with "3".
                Nature = "3";
                DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "Customers")
            {
                Nature = "1";
                DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "Open Items")
            {
                // Open Items is queried by nature with "1", while Customers uses the account-type
                // query with the same code.
                Nature = "1";
                DataSet ds = (DataSet)filterCOA.GetdataByNatureTypStatuseCOA(Type, Status, Nature).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "Suppliers")
            {
                Nature = "2";
                DataSet ds = (DataSet)filterCOA.GetdataByAccountTypeCOA(Type, Status, Nature).GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
            else if (ddl_Nature.SelectedValue == "Income and Expense")
            {
                // Income and Expense uses the dedicated two-code query with "3" and "4".
                DataSet ds = (DataSet)filterCOA.GetIncomeExpeseByAccountTypeCOA(Type, Status, "3", "4").GetMaster();
                GCOA_Discrete.DataSource = ds;
                GCOA_Discrete.DataBind();
            }
        }

        /// <summary>
        /// Cost-center status change. Status "0" or "1" queries by that status and the current
        /// type; any other status shows the unfiltered paged list from _cst_cntr_bl with custom
        /// paging.
        /// </summary>
        protected void RBStatusCC_SelectedIndexChanged(Object sender, EventArgs e)
        {
            String Status = RBStatusCC.SelectedValue.ToString();
            String Type = RbTypeCC.SelectedValue.ToString();
            if (Status == "0")
            {
                DataSet ds = (DataSet)filter.GetdataByStatus(Status, Type).GetMaster();
                RadGridDscrtCstCntr.DataSource = ds;
                RadGridDscrtCstCntr.DataBind();

            }
            else if (Status == "1")
            {
                DataSet ds = (DataSet)filter.GetdataByStatus(Status, Type).GetMaster();
                RadGridDscrtCstCntr.DataSource = ds;
                RadGridDscrtCstCntr.DataBind();

            }
            else
            {
                IEnvelope Envelope = new Envelope();
                String FilterCode = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_COSTCNTR_CODE_MASK").CurrentFilterValue;
                String FilterDescri = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_DESC").CurrentFilterValue;
                
                int PageIndex = RadGridDscrtCstCntr.CurrentPageIndex;
                int Pagesize = RadGridDscrtCstCntr.PageSize;
                // The unfiltered call receives the current column filters and page position, so
                // the typed filters still apply.
                Envelope = _cst_cntr_bl.GridPopulationResult(PageIndex, Pagesize, FilterCode, FilterDescri);
                DataSet ds = (DataSet)Envelope.GetMaster();
                int totalCount = (int)Envelope.GetDetail();
                RadGridDscrtCstCntr.VirtualItemCount = totalCount;
                RadGridDscrtCstCntr.AllowPaging = true;
                RadGridDscrtCstCntr.AllowCustomPaging = true;
                RadGridDscrtCstCntr.DataSource = ds;
                RadGridDscrtCstCntr.DataBind();
            }
        }

        // COA
        protected void VD_CODE_TextChangedFrom(Object sender, EventArgs e)
        {
            // Casts the sender back to the pick-list control to read its chosen code and title; a
            // sender of another type makes the cast null and the property read throws.
            ChartOfAccountCheckList ChartOfAccountCheckListFrom = sender as ChartOfAccountCheckList;
            acc_code = ChartOfAccountCheckListFrom.Coa_code;
            this.txtFrom_title.Text = ChartOfAccountCheckListFrom.Coa_title;
        }

        // COA
        protected void VD_CODE_TextChangedTo(Object sender, EventArgs e)
        {
            // To-side counterpart: stores the upper account code and shows its title in
            // txtTo_title.
            ChartOfAccountCheckList ChartOfAccountCheckListTo = sender as ChartOfAccountCheckList;
            acc_code1 = ChartOfAccountCheckListTo.Coa_code;
            this.txtTo_title.Text = ChartOfAccountCheckListTo.Coa_title;
        }

        // COC
        protected void CC_CODE_TextChangedFrom(Object sender, EventArgs e)
        {
            // Cost-center pickers expose their values through Coa_code and Coa_title.
            CostOfCenterCheckList CostOfCenterCheckListFrom = sender as CostOfCenterCheckList;
            cc_code = CostOfCenterCheckListFrom.Coa_code;
            this.txt_From_CC_Title.Text = CostOfCenterCheckListFrom.Coa_title;
        }

        // COC
        protected void CC_CODE_TextChangedTo(Object sender, EventArgs e)
        {
            // Upper cost-center bound and its title.
            CostOfCenterCheckList CostOfCenterCheckListTo = sender as CostOfCenterCheckList;
            cc_code1 = CostOfCenterCheckListTo.Coa_code;
            this.txt_To_CC_Title.Text = CostOfCenterCheckListTo.Coa_title;
        }



        // AN1
        protected void AN1_CODE_TextChangedFrom(Object sender, EventArgs e)
        {
            // Analysis pickers expose Code and Title; the titles go to the boxes that
            // Ana1_SelectedIndexChanged clears in all mode.
            AnayalistCheckList AnayalistCheckListFrom = sender as AnayalistCheckList;
            an1_code = AnayalistCheckListFrom.Code;
            this.RadTxtBtn_Ttl.Text = AnayalistCheckListFrom.Title;
        }

        // AN1
        protected void AN1_CODE_TextChangedTo(Object sender, EventArgs e)
        {
            // Upper bound for analysis 1.
            AnayalistCheckList AnayalistCheckListTo = sender as AnayalistCheckList;
            an1_code1 = AnayalistCheckListTo.Code;
            this.RadTxt_TtlTo.Text = AnayalistCheckListTo.Title;
        }

        // AN2
        protected void AN2_CODE_TextChangedFrom(Object sender, EventArgs e)
        {
            // Analysis-2 from value and title, same pattern as analysis 1.
            Anayalist2CheckList Anayalist2CheckListFrom = sender as Anayalist2CheckList;
            an2_code = Anayalist2CheckListFrom.Code;
            this.RadTxtBtn_Ttl2.Text = Anayalist2CheckListFrom.Title;
        }

        // AN2
        protected void AN2_CODE_TextChangedTo(Object sender, EventArgs e)
        {
            // Analysis-2 to value and title.
            Anayalist2CheckList Anayalist2CheckListTo = sender as Anayalist2CheckList;
            an2_code1 = Anayalist2CheckListTo.Code;
            this.RadTxt_TtlTo2.Text = Anayalist2CheckListTo.Title;
        }

        // AN3
        protected void AN3_CODE_TextChangedFrom(Object sender, EventArgs e)
        {
            // Analysis-3 from value and title.
            Anayalist3CheckList Anayalist3CheckListFrom = sender as Anayalist3CheckList;
            an3_code = Anayalist3CheckListFrom.Code;
            this.RadTxtBtn_Ttl3.Text = Anayalist3CheckListFrom.Title;
        }

        // AN3
        protected void AN3_CODE_TextChangedTo(Object sender, EventArgs e)
        {
            // Analysis-3 to value and title.
            Anayalist3CheckList Anayalist3CheckListTo = sender as Anayalist3CheckList;
            an3_code1 = Anayalist3CheckListTo.Code;
            this.RadTxt_TtlTo3.Text = Anayalist3CheckListTo.Title;
        }

        // AN4
        protected void AN4_CODE_TextChangedFrom(Object sender, EventArgs e)
        {
            // Analysis-4 from value and title.
            Anayalist4CheckList Anayalist4CheckListFrom = sender as Anayalist4CheckList;
            an4_code = Anayalist4CheckListFrom.Code;
            this.RadTxtBtn_Ttl4.Text = Anayalist4CheckListFrom.Title;
        }

        // AN4
        protected void AN4_CODE_TextChangedTo(Object sender, EventArgs e)
        {
            // Analysis-4 to value and title.
            Anayalist4CheckList Anayalist4CheckListTo = sender as Anayalist4CheckList;
            an4_code1 = Anayalist4CheckListTo.Code;
            this.RadTxt_TtlTo4.Text = Anayalist4CheckListTo.Title;
        }

        // AN5
        protected void AN5_CODE_TextChangedFrom(Object sender, EventArgs e)
        {
            // Analysis-5 from value and title.
            Anayalist5CheckList Anayalist5CheckListFrom = sender as Anayalist5CheckList;
            an5_code = Anayalist5CheckListFrom.Code;
            this.RadTxtBtn_Ttl5.Text = Anayalist5CheckListFrom.Title;
        }

        // AN5
        protected void AN5_CODE_TextChangedTo(Object sender, EventArgs e)
        {
            // Analysis-5 to value and title.
            Anayalist5CheckList Anayalist5CheckListTo = sender as Anayalist5CheckList;
            an5_code1 = Anayalist5CheckListTo.Code;
            this.RadTxt_TtlTo5.Text = Anayalist5CheckListTo.Title;
        }

        // SecChart of Account
        protected void SecCOA_CODE_TextChangedFrom(Object sender, EventArgs e)
        {
            // Secondary-chart picks write to txtFrom_title and txtTo_title, the same boxes the
            // primary pickers use, so whichever picker fired last sets the shown title.
            ISecCOACheckList ISecCOACheckListFrom = sender as ISecCOACheckList;
            ISecCOA_Code = ISecCOACheckListFrom.Code;
            this.txtFrom_title.Text = ISecCOACheckListFrom.Title;
        }

        // SecChart of Account To
        protected void SecCOA_CODE_TextChangedTo(Object sender, EventArgs e)
        {
            // Upper secondary-chart code and its title.
            ISecCOACheckList ISecCOACheckListTo = sender as ISecCOACheckList;
            ISecCOA1_Code = ISecCOACheckListTo.Code;
            this.txtTo_title.Text = ISecCOACheckListTo.Title;
        }

        /// <summary>
        /// Mode "0" clears and disables the analysis-1 range; mode "1" enables the pickers.
        /// setledgertable adds a VD_ANALYSIS1 range only when this list's SelectedIndex is 1, so
        /// item order matters.
        /// </summary>
        protected void Ana1_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (Ana1RadioButtonList.SelectedValue == "0")//All Accounts
            {
                AnayalistCheckListFrom.modalEnabled(false);
                AnayalistCheckListTo.modalEnabled(false);
                AnayalistCheckListFrom.Text = "";
                AnayalistCheckListTo.Text = "";
                RadTxtBtn_Ttl.Text = "";
                RadTxt_TtlTo.Text = "";
            }
            else if (Ana1RadioButtonList.SelectedValue == "1")//Account Range
            {
                AnayalistCheckListFrom.modalEnabled(true);
                AnayalistCheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same handling for analysis 2.
        /// </summary>
        protected void Ana2_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (Ana2RadioButtonList.SelectedValue == "0")//All Accounts
            {
                Anayalist2CheckListFrom.modalEnabled(false);
                Anayalist2CheckListTo.modalEnabled(false);
                Anayalist2CheckListFrom.Text = "";
                Anayalist2CheckListTo.Text = "";
                RadTxtBtn_Ttl2.Text = "";
                RadTxt_TtlTo2.Text = "";
            }
            else if (Ana2RadioButtonList.SelectedValue == "1")//Account Range
            {
                Anayalist2CheckListFrom.modalEnabled(true);
                Anayalist2CheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same handling for analysis 3.
        /// </summary>
        protected void Ana3_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (Ana3RadioButtonList.SelectedValue == "0")//All Accounts
            {
                Anayalist3CheckListFrom.modalEnabled(false);
                Anayalist3CheckListTo.modalEnabled(false);
                Anayalist3CheckListFrom.Text = "";
                Anayalist3CheckListTo.Text = "";
                RadTxtBtn_Ttl3.Text = "";
                RadTxt_TtlTo3.Text = "";
            }
            else if (Ana3RadioButtonList.SelectedValue == "1")//Account Range
            {
                Anayalist3CheckListFrom.modalEnabled(true);
                Anayalist3CheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same handling for analysis 4.
        /// </summary>
        protected void Ana4_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (Ana4RadioButtonList.SelectedValue == "0")//All Accounts
            {
                Anayalist4CheckListFrom.modalEnabled(false);
                Anayalist4CheckListTo.modalEnabled(false);
                Anayalist4CheckListFrom.Text = "";
                Anayalist4CheckListTo.Text = "";
                RadTxtBtn_Ttl4.Text = "";
                RadTxt_TtlTo4.Text = "";
            }
            else if (Ana4RadioButtonList.SelectedValue == "1")//Account Range
            {
                Anayalist4CheckListFrom.modalEnabled(true);
                Anayalist4CheckListTo.modalEnabled(true);
            }
        }

        /// <summary>
        /// Same handling for analysis 5.
        /// </summary>
        protected void Ana5_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (Ana5RadioButtonList.SelectedValue == "0")//All Accounts
            {
                Anayalist5CheckListFrom.modalEnabled(false);
                Anayalist5CheckListTo.modalEnabled(false);
                Anayalist5CheckListFrom.Text = "";
                Anayalist5CheckListTo.Text = "";
                RadTxtBtn_Ttl5.Text = "";
                RadTxt_TtlTo5.Text = "";
            }
            else if (Ana5RadioButtonList.SelectedValue == "1")//Account Range
            {
                Anayalist5CheckListFrom.modalEnabled(true);
                Anayalist5CheckListTo.modalEnabled(true);
            }
        }


        /// <summary>
        /// Cost-center type change: a type other than "0" queries by the current status and type;
        /// "0" falls back to the unfiltered paged list with custom paging.
        /// </summary>
        protected void RbTypeCC_SelectedIndexChanged(Object sender, EventArgs e)
        {
            String Type = RbTypeCC.SelectedValue.ToString();
            String Status = RBStatusCC.SelectedValue.ToString();
            if (Type != "0")
            {
                DataSet ds = (DataSet)filter.GetdataByStatus(Status, Type).GetMaster();
                RadGridDscrtCstCntr.DataSource = ds;
                RadGridDscrtCstCntr.DataBind();

            }
            else
            {
                IEnvelope Envelope = new Envelope();
                String FilterCode = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_COSTCNTR_CODE_MASK").CurrentFilterValue;
                String FilterDescri = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_DESC").CurrentFilterValue;

                int PageIndex = RadGridDscrtCstCntr.CurrentPageIndex;
                int Pagesize = RadGridDscrtCstCntr.PageSize;
                Envelope = _cst_cntr_bl.GridPopulationResult(PageIndex, Pagesize, FilterCode, FilterDescri);

                DataSet ds = (DataSet)Envelope.GetMaster();
                int totalCount = (int)Envelope.GetDetail();
                RadGridDscrtCstCntr.VirtualItemCount = totalCount;
                RadGridDscrtCstCntr.AllowPaging = true;
                RadGridDscrtCstCntr.AllowCustomPaging = true;
                RadGridDscrtCstCntr.DataSource = ds;
                RadGridDscrtCstCntr.DataBind();
            }
        }

        #region PDF
        /// <summary>
        /// Validates the criteria, builds the ledger data through setledgertable, loads the report,
        /// sets its parameters and page size, and stores it in Session for a client-side viewer.
        /// Any exception is logged by the outer catch, and no error text is set for it.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                // Dates are taken as text; a SelectedDate with no value gives an empty string,
                // which the empty-date test below uses.
                String year = UXUtilities.Curr_Year;
                String frmDt = fromDate.SelectedDate.ToString();
                String toDt = toDate.SelectedDate.ToString();
                String coa_code_temp_from = ChartOfAccountCheckListFrom.Text;
                String coa_code_temp_to = ChartOfAccountCheckListTo.Text;

                // Culture-aware comparison of the picker texts: a positive result means the from
                // code sorts after the to code, e.g. "2-100" against "1-200" gives 1 and blocks
                // generation further down.
                int res = string.Compare(coa_code_temp_from, coa_code_temp_to);
                int Per = 0;
                int Per1 = 0;
                String conectionMickPlus = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                String conectionMickOracle = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                // Depending on which connection names are configured, the period range is compared
                // as doubles or as integers. Both checks set an error message when from exceeds to
                // but do not return, so processing continues to the checks below.
                if (conectionMickPlus != null)
                {
                    Double FrmInt32Per = Convert.ToInt32(Per);
                    FrmInt32Per = Convert.ToDouble(ddl_PerFrom.SelectedValue);
                    Double ToInt32Per = Convert.ToInt32(Per);
                    ToInt32Per = Convert.ToDouble(ddl_PerTo.SelectedValue);
                    if (FrmInt32Per > ToInt32Per)
                    {
                        Utilities.SetMessage(lblMessage, " Please enter valid range of periods", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                if (conectionMickOracle != null)
                {
                    Per = Convert.ToInt32(ddl_PerFrom.SelectedValue.ToString());
                    Per1 = Convert.ToInt32(ddl_PerTo.SelectedValue.ToString());
                    if (Per > Per1)
                    {
                        Utilities.SetMessage(lblMessage, " Please enter valid range of periods", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                // Date mode with both dates empty only sets a message here; generation is decided
                // by the chain that follows.
                if (rdoDate.Checked && frmDt == "" && toDt == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                // With no reporting currency selected, generation stops here. This check, the
                // account-range test and the build branch form one if/else chain, so exactly one
                // of them runs.
                if (ddl_Currency1.Items.Cast<ListItem>().Count(dd => dd.Selected) == 0)
                {
                    Utilities.SetMessage(lblMessage, "At least one reporting currency must be selected", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }    
                else if (res >= 1)
                {

                    Utilities.SetMessage(lblMessage, "You have inserted wrong range of chart of account", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                else
                {
                    dt.Columns.Add(new DataColumn("CA_ACC_CODE_MASK", typeof(string)));
                    dt.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));

                    List<string> RowclickParam = new List<string>();
                    // Collects the masked codes of ticked rows on the discrete grid's current
                    // page; setledgertable reads the grids again itself to build its filter.
                    foreach (GridDataItem dr in GCOA_Discrete.Items)
                    {
                        if ((dr.FindControl("chkH") as CheckBox).Checked)
                        {
                            RowclickParam.Add(dr["CA_ACC_CODE_MASK"].Text);
                        }
                    }

                    // setledgertable returns a DataSet with no tables if it fails before a query
                    // completes; Tables[0] below then throws and the outer catch logs it.
                    DataSet ds = setledgertable(RowclickParam);
                    ReportDocument cryRpt = new ReportDocument();

                    // Refreshes the account level widths in Session.
                    levelWidth = _bl.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth;

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds!= null)
                        {
                            if (ds.Tables.Count > 0)
                            {
                                // The first table is renamed VIEW_RPT_LEDGER so SetDataSource can
                                // match it to the report table of that name.
                                ds.Tables[0].TableName = "VIEW_RPT_LEDGER";
                            }
                        }

                        // The report file is resolved under the application's Reports/MainReports
                        // folder.
                        string reportPath = Server.MapPath("~/Reports/MainReports/Ledger_Args.rpt");
                        cryRpt.Load(reportPath);

                        cryRpt.SetDataSource(ds);

                        String acccdl;

                        // Display switches read from the checkboxes and passed straight through as
                        // report parameters below; VchrDtlDesc goes as "1" or "0" text, the rest
                        // as booleans.
                        bool partycode = Prty.Checked;
                        bool status = Status.Checked;
                        bool cstcntrcol = CstCntr.Checked;
                        bool refrnc = Refrnc.Checked;
                        String vchrdtldesc = VchrDtlDesc.Checked ? "1" : "0";
                        bool activityOnly = ActivityOnly.Checked;
                        bool sptPg = SptPg.Checked;
                        bool acntVchr = AcntVchr.Checked;
                        bool grpLdgr = GrpLdgr.Checked;
                        bool grpttl = Grpttl.Checked;
                        bool grpNetOff = GrpNetOff.Checked;
                        bool ShwDrCr = chkShwDrCr.Checked;

                        bool Ana1 = chkboxShwInRpt.Checked;
                        bool Ana2 = chkboxShwInRpt2.Checked;
                        bool Ana3 = chkboxShwInRpt3.Checked;
                        bool Ana4 = chkboxShwInRpt4.Checked;
                        bool Ana5 = chkboxShwInRpt5.Checked;
                        bool OpngBlnc = chkOpngBlnc.Checked;
                        bool ClsngBlnc = chkClsngBlnc.Checked;
                        String uptolevel = RadNumericTextBox1.Text;

                        // Period-mode caption: currency label, level limit, period titles and year
                        // joined into the report parameter. Example: index 0, level 3, periods A
                        // to B, year Y gives "(All Currencies, Level Upto = 3, From  A,  To  B,
                        // For the year Y)".
                        if (rdoPeriod.Checked)
                        {
                            string fpr = ddl_PerFrom.Text;
                            string Tpr = ddl_PerTo.Text;
                            var value1 = "";
                            var value2 = "";
                            // When either text is null a fixed year caption is used instead of the
                            // period range.
                            if ((fpr == null) || (Tpr == null))
                            {
                                value1 = "For the year 2019-20";
                                value2 = "";
                            }
                            else
                            {
                                value1 = "From  " + fpr.ToString();
                                value2 = " To  " + Tpr;
                            }
                            // The currency label is chosen by position in ddl_Currency, not by its
                            // text: index 0 gives All Currencies, 1 to 4 give fixed names, and any
                            // later index leaves the label empty.
                            var value3 = (ddl_Currency.SelectedIndex);
                            String ddcrncy = value3.ToString();
                            String crncy = "";
                            if (ddcrncy == "0")
                            {
                                crncy = "All Currencies";
                            }
                            else if (ddcrncy == "1")
                            {
                                crncy = "Rupees";
                            }
                            else if (ddcrncy == "2")
                            {
                                crncy = "USD";
                            }
                            else if (ddcrncy == "3")
                            {
                                crncy = "Pound";
                            }
                            else if (ddcrncy == "4")
                            {
                                crncy = "Euros";
                            }
                            String ValueYear = "For the year " + year;
                            String report = "(" + crncy + ", Level Upto = " + uptolevel + ", " + value1 + ", " + value2 + ", " + ValueYear + ")";


                            cryRpt.SetParameterValue("report", report);
                            string aclFrmDis = "";
                            string aclToDis = "";
                            // Account-range caption: range mode "1" shows the picker texts of
                            // whichever chart is the basis, mode "2" a discrete label, and
                            // anything else the all-accounts label.
                            if ((ddlBasis.SelectedItem.Text == "Chart of Account") && (rdbSorSel.SelectedValue == "1"))
                            {
                                aclFrmDis = ChartOfAccountCheckListFrom.Text;
                                aclToDis = ChartOfAccountCheckListTo.Text;
                                acccdl = "( A/c Code From : " + aclFrmDis + "  to  " + aclToDis + ")";
                            }
                            else if ((ddlBasis.SelectedItem.Text != "Chart of Account") && (rdbSorSel.SelectedValue == "1"))
                            {
                                aclFrmDis = ISecCOACheckListFrom.Text;
                                aclToDis = ISecCOACheckListTo.Text;
                                acccdl = "( A/c Code From : " + aclFrmDis + "  to  " + aclToDis + ")";
                            }
                            else if ((ddlBasis.SelectedItem.Text == "Chart of Account") && (rdbSorSel.SelectedValue == "2"))
                            {
                                acccdl = "( Discrete Account Codes )";
                            }
                            else if ((ddlBasis.SelectedItem.Text != "Chart of Account") && (rdbSorSel.SelectedValue == "2"))
                            {
                                acccdl = "( Discrete Account Codes )";
                            }
                            else
                            {
                                acccdl = "(All Accounts )";
                            }
                            cryRpt.SetParameterValue("accountrage", acccdl);
                        }
                        // Date-mode caption; SelectedDate.Value throws if a date is missing, and
                        // the outer catch logs it.
                        if (rdoDate.Checked)
                        {
                            string fpr = fromDate.SelectedDate.Value.ToShortDateString();
                            string Tpr = toDate.SelectedDate.Value.ToShortDateString();
                            var value1 = "";
                            var value2 = "";
                            if ((fpr == null) || (Tpr == null))
                            {
                                value1 = "For the year 2019-20";
                                value2 = "";
                            }
                            else
                            {
                                value1 = "From  " + fpr.ToString();
                                value2 = " To  " + Tpr;
                            }
                            var value3 = (ddl_Currency.SelectedIndex);
                            String ddcrncy = value3.ToString();
                            String crncy = "";
                            if (ddcrncy == "0")
                            {
                                crncy = "All Currencies";
                            }
                            else if (ddcrncy == "1")
                            {
                                crncy = "Rupees";
                            }
                            else if (ddcrncy == "2")
                            {
                                crncy = "USD";
                            }
                            else if (ddcrncy == "3")
                            {
                                crncy = "Pound";
                            }
                            else if (ddcrncy == "4")
                            {
                                crncy = "Euros";
                            }
                            // The fiscal-year span comes from the calendar: start date of the
                            // first row and end date of the row at index 11, so at least twelve
                            // rows are needed or Rows[11] throws. Start year A and end year B give
                            // "A-B".
                            DataSet dsyr = (DataSet)cl_bl.GetDataByCode(UXUtilities.Curr_Year).GetMaster();
                            DateTime datefrom = Convert.ToDateTime(dsyr.Tables[0].Rows[0]["CL_ST_DT"].ToString());
                            DateTime dateto = Convert.ToDateTime(dsyr.Tables[0].Rows[11]["CL_END_DT"].ToString());
                            var value = datefrom.Year;
                            String yearstrt = value.ToString();
                            String hypen = "-";
                            var value2nd = dateto.Year;
                            String yearend = yearstrt + hypen + value2nd;
                            String ValueYear = " For the year " + UXUtilities.Curr_MonthTitle + "-" + yearend;

                            String report = "(" + crncy + " , Level Upto = " + uptolevel + " , " + value1 + " , " + value2 + " , " + ValueYear + ")";


                            cryRpt.SetParameterValue("report", report);
                            string aclFrmDis = "";
                            string aclToDis = "";
                            if ((ddlBasis.SelectedItem.Text == "Chart of Account") && (rdbSorSel.SelectedValue == "1"))
                            {
                                aclFrmDis = ChartOfAccountCheckListFrom.Text;
                                aclToDis = ChartOfAccountCheckListTo.Text;
                                acccdl = "( A/c Code From : " + aclFrmDis + "  to  " + aclToDis + ")";
                            }
                            else if ((ddlBasis.SelectedItem.Text != "Chart of Account") && (rdbSorSel.SelectedValue == "1"))
                            {
                                aclFrmDis = ISecCOACheckListFrom.Text;
                                aclToDis = ISecCOACheckListTo.Text;
                                acccdl = "( A/c Code From : " + aclFrmDis + "  to  " + aclToDis + ")";
                            }
                            else if ((ddlBasis.SelectedItem.Text == "Chart of Account") && (rdbSorSel.SelectedValue == "2"))
                            {
                                acccdl = "( Discrete Account Codes )";
                            }
                            else if ((ddlBasis.SelectedItem.Text != "Chart of Account") && (rdbSorSel.SelectedValue == "2"))
                            {
                                acccdl = "( Discrete Account Codes )";
                            }
                            else
                            {
                                acccdl = "(All Accounts )";
                            }
                            cryRpt.SetParameterValue("accountrage", acccdl);
                        }

                        // Six currency column slots for the report: CRYntext holds the caption of
                        // item n-1 in ddl_Currency1, ShowCRYn whether that item is selected, and
                        // Result counts selected items among those six positions.
                        bool ShowCRY1 = false;
                        bool ShowCRY2 = false;
                        bool ShowCRY3 = false;
                        bool ShowCRY4 = false;
                        bool ShowCRY5 = false;
                        bool ShowCRY6 = false;

                        string CRY1text = "";
                        string CRY2text = "";
                        string CRY3text = "";
                        string CRY4text = "";
                        string CRY5text = "";
                        string CRY6text = "";
                        int Result = 0;
                        // Footer combines a fixed product label, the current date as dd/MM/yyyy
                        // and time as "HH: mm:ss", and a fixed user name.
                        string user = "SUPER";
                        String AddInfo = "SHerp - Ver.13.02_010219";
                        String value4 = AddInfo + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " , " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + user;
                        cryRpt.SetParameterValue("Footer", value4);
                        // Company name comes from UXUtilities; btnTxt_Click does not set this
                        // parameter.
                        cryRpt.SetParameterValue("CompanyName", UXUtilities.Company_Name);
                        cryRpt.SetParameterValue("partycode", partycode);
                        cryRpt.SetParameterValue("status", status);
                        cryRpt.SetParameterValue("cstcntrcol", cstcntrcol);
                        cryRpt.SetParameterValue("ref", refrnc);
                        cryRpt.SetParameterValue("vchrdtldesc", vchrdtldesc);
                        cryRpt.SetParameterValue("ActivityOnly", activityOnly);
                        cryRpt.SetParameterValue("SptPg", sptPg);
                        cryRpt.SetParameterValue("AcntVchr", acntVchr);
                        cryRpt.SetParameterValue("GrpLdgr", grpLdgr);
                        cryRpt.SetParameterValue("Grpttl", grpttl);
                        cryRpt.SetParameterValue("GrpNetOff", grpNetOff);
                        cryRpt.SetParameterValue("ShwDrCr", ShwDrCr);
                        cryRpt.SetParameterValue("Ana1", Ana1);
                        cryRpt.SetParameterValue("Ana2", Ana2);
                        cryRpt.SetParameterValue("Ana3", Ana3);
                        cryRpt.SetParameterValue("Ana4", Ana4);
                        cryRpt.SetParameterValue("Ana5", Ana5);
                        cryRpt.SetParameterValue("OpngBlnc", OpngBlnc);
                        cryRpt.SetParameterValue("ClsngBlnc", ClsngBlnc);

                        // The count was already required to be non-zero earlier in the chain, so
                        // the loop below runs when this point is reached.
                        if (ddl_Currency1.Items.Cast<ListItem>().Count(dd => dd.Selected) > 0)
                        {
                            string crncydes = "";
                            string crncycode = "";
                            string selectcurrency = "";
                            DataTable dtdds = new DataTable();
                            // Walks every item, selected or not. The first six items give the
                            // column captions, and selected ones among them set the show flags.
                            // Each item's value is turned into a currency code and appended to a
                            // comma list, with a fixed fallback code when the lookup returns null.
                            // Example: items X (selected), Y, Z give CRY1text X, ShowCRY1 true,
                            // Result 1 and Currency "cx,cy,cz,".
                            for (int i = 0; i < ddl_Currency1.Items.Count; i++)
                            {
                                if (i == 0)
                                {
                                    CRY1text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 1)
                                {
                                    CRY2text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 2)
                                {
                                    CRY3text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 3)
                                {
                                    CRY4text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 4)
                                {
                                    CRY5text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 5)
                                {
                                    CRY6text = ddl_Currency1.Items[i].Text;
                                }

                                if (ddl_Currency1.Items[i].Selected)
                                {
                                    if (i == 0)
                                    {
                                        ShowCRY1 = true;
                                        Result ++;
                                    }
                                    if (i == 1)
                                    {
                                        ShowCRY2 = true;
                                        Result ++;
                                    }
                                    if (i == 2)
                                    {
                                        ShowCRY3 = true;
                                        Result ++;
                                    }
                                    if (i == 3)
                                    {
                                        ShowCRY4 = true;
                                        Result ++;
                                    }
                                    if (i == 4)
                                    {
                                        ShowCRY5 = true;
                                        Result ++;
                                    }
                                    if (i == 5)
                                    {
                                        ShowCRY6 = true;
                                        Result ++;
                                    }
                                }
                                crncydes = ddl_Currency1.Items[i].Value;
                                crncycode = _blFC.GetTitleWiseCode(crncydes);
                                if (crncycode == null)
                                    crncycode = "0000";
                                
                                selectcurrency = selectcurrency + crncycode + ",";

                            }
                            cryRpt.SetParameterValue("Currency", selectcurrency);

                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Select atleast one currency to display ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                        // Unused slots keep false and an empty caption, so the report receives all
                        // twelve column parameters whatever the item count.
                        cryRpt.SetParameterValue("ShowCRY1", ShowCRY1);
                        cryRpt.SetParameterValue("ShowCRY2", ShowCRY2);
                        cryRpt.SetParameterValue("ShowCRY3", ShowCRY3);
                        cryRpt.SetParameterValue("ShowCRY4", ShowCRY4);
                        cryRpt.SetParameterValue("ShowCRY5", ShowCRY5);
                        cryRpt.SetParameterValue("ShowCRY6", ShowCRY6);

                        cryRpt.SetParameterValue("CRY1text", CRY1text);
                        cryRpt.SetParameterValue("CRY2text", CRY2text);
                        cryRpt.SetParameterValue("CRY3text", CRY3text);
                        cryRpt.SetParameterValue("CRY4text", CRY4text);
                        cryRpt.SetParameterValue("CRY5text", CRY5text);
                        cryRpt.SetParameterValue("CRY6text", CRY6text);
                        // Page width in hundredths of an inch, starting at 727. titlewidth depends
                        // on the selected count: 1 gives 160, 2 gives 360, 6 gives 1560, 0 or more
                        // than 6 gives 0. Opening or closing balance adds 200 per counted
                        // currency, each optional column 180, and Reference 700.
                        int titlewidth  = 0;
                        int rptwidth = 0;
                        rptwidth = 727;
                        switch (Result)
                        {
                            case 6:
                                titlewidth = Result * 260;
                                break;
                            case 5:
                                titlewidth = Result * 240;
                                break;
                            case 4:
                                titlewidth = Result * 220;
                                break;
                            case 3:
                                titlewidth = Result * 200;
                                break;
                            case 2:
                                titlewidth = Result * 180;
                                break;
                            case 1:
                                titlewidth = Result * 160;
                                break;
                            default:
                                titlewidth = 0;
                                break;
                        }
                        // Example: two currencies with opening balance and party code give 727 +
                        // 360 + 400 + 180 = 1667, above 827, so the page is landscape and 850
                        // high. One currency with no options gives 887, also landscape.
                        rptwidth += titlewidth + ((chkOpngBlnc.Checked || chkClsngBlnc.Checked) ? Result * 200 : 0) +
                            ((Prty.Checked) ? 180 : 0) + ((Status.Checked) ? 180 : 0) + ((CstCntr.Checked) ? 180 : 0)
                            + ((Refrnc.Checked) ? 700 : 0) + ((chkboxShwInRpt.Checked) ? 180 : 0) + ((chkboxShwInRpt2.Checked) ? 180 : 0) + ((chkboxShwInRpt3.Checked) ? 180 : 0) + ((chkboxShwInRpt4.Checked) ? 180 : 0)
                            + ((chkboxShwInRpt5.Checked) ? 180 : 0);

                        // Both outcomes of the condition are 6000, so TitleWidth receives that
                        // value in every case.
                        cryRpt.SetParameterValue("TitleWidth", rptwidth <= 827 ? 6000 : 6000);

                        // The printer name comes from a fresh PrinterSettings, which reports the
                        // default printer; when none is set, a fixed document-writer printer name
                        // is used so PageSettings has a printer to bind to.
                        PrinterSettings printerSettings = new PrinterSettings();
                        PrinterSettings printerSettingspdf = new PrinterSettings();
                        printerSettings.PrinterName = printerSettingspdf.PrinterName;
                        //Setting the default printer if not set
                        if (printerSettingspdf.PrinterName == "Default printer is not set.")
                            printerSettings.PrinterName = "Microsoft XPS Document Writer";



                        // Custom paper: width rptwidth and height 1170 for widths up to 827, 850
                        // otherwise, with small margins. DissociatePageSizeAndPrinterPaperSize
                        // lets the report keep this size instead of the printer's paper.
                        PageSettings pageSettings = new PageSettings(printerSettings);
                        pageSettings.PaperSize = new PaperSize("PageSize", rptwidth, rptwidth <= 827 ? 1170 : 850);
                        pageSettings.PrinterResolution = new PrinterResolution();
                        pageSettings.Margins = new Margins(3, 2, 1, 1);
                        pageSettings.Landscape = rptwidth > 827 ? true : false;
                        cryRpt.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        cryRpt.PrintOptions.CopyFrom(printerSettings, pageSettings);

                        // Success clears the status indicators before handing the report to the
                        // client.
                        imgsuccess.Visible = false;
                        imgerror.Visible = false;
                        lblMessage.Visible = false;

                        // The finished document is stored in Session under a new GUID key, and a
                        // startup script passes the key to the client-side showAlert function.
                        // This handler does not close the document, unlike btnTxt_Click.
                        var sessionKey = Guid.NewGuid().ToString();
                        Session[sessionKey] = cryRpt;
                        this.Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + sessionKey + "');", true);
                    }
                    else
                    {
                        // No data rows for the criteria: only the message is shown and no report
                        // is stored.
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }

               
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Builds the same report as btnPdf_Click and streams it as a plain-text attachment named
        /// Ledger. Here the empty-date check is part of the if/else chain, there is no
        /// selected-currency precheck or account-range test, the date caption uses
        /// UXUtilities.Curr_Year, CompanyName is not set, and the width factors differ.
        /// </summary>
        protected void btnTxt_Click(object sender, EventArgs e)
        {
            // Declared outside try so finally can close and dispose it whichever path ran.
            ReportDocument cryRpt = null;
            try
            {
                String year = UXUtilities.Curr_Year;
                String frmDt = fromDate.SelectedDate.ToString();
                String toDt = toDate.SelectedDate.ToString();
                int Per = 0;
                int Per1 = 0;
                String conectionMickPlus = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                String conectionMickOracle = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                // Period-range checks as in btnPdf_Click; they set a message but do not stop
                // generation.
                if (conectionMickPlus != null)
                {
                    Double FrmInt32Per = Convert.ToInt32(Per);
                    FrmInt32Per = Convert.ToDouble(ddl_PerFrom.SelectedValue);
                    Double ToInt32Per = Convert.ToInt32(Per);
                    ToInt32Per = Convert.ToDouble(ddl_PerTo.SelectedValue);
                    if (FrmInt32Per > ToInt32Per)
                    {
                        Utilities.SetMessage(lblMessage, " Please enter valid range of periods", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                if (conectionMickOracle != null)
                {
                    Per = Convert.ToInt32(ddl_PerFrom.SelectedValue.ToString());
                    Per1 = Convert.ToInt32(ddl_PerTo.SelectedValue.ToString());
                    if (Per > Per1)
                    {
                        Utilities.SetMessage(lblMessage, " Please enter valid range of periods", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }


                // Here an empty date pair prevents generation; the period messages above still do
                // not.
                if (rdoDate.Checked && frmDt == "" && toDt == "")
                {
                    Utilities.SetMessage(lblMessage, " Date field can not be empty", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }

                else
                {
                    dt.Columns.Add(new DataColumn("CA_ACC_CODE_MASK", typeof(string)));
                    dt.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));

                    List<string> RowclickParam = new List<string>();
                    // Ticked rows of the discrete grid's current page; setledgertable reads the
                    // grids again itself.
                    foreach (GridDataItem dr in GCOA_Discrete.Items)
                    {
                        if ((dr.FindControl("chkH") as CheckBox).Checked)
                        {
                            RowclickParam.Add(dr["CA_ACC_CODE_MASK"].Text);
                        }
                    }

                    DataSet ds = setledgertable(RowclickParam);
                    cryRpt = new ReportDocument();

                    levelWidth = _bl.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth;

                    // As in the PDF path, a DataSet with no tables makes this line throw into the
                    // catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds != null)
                        {
                            if (ds.Tables.Count > 0)
                            {
                                // Renamed so SetDataSource can match the report table.
                                ds.Tables[0].TableName = "VIEW_RPT_LEDGER";
                            }
                        }

                        string reportPath = Server.MapPath("~/Reports/MainReports/Ledger_Args.rpt");
                        cryRpt.Load(reportPath);

                        cryRpt.SetDataSource(ds);

                        String acccdl;

                        bool partycode = Prty.Checked;
                        bool status = Status.Checked;
                        bool cstcntrcol = CstCntr.Checked;
                        bool refrnc = Refrnc.Checked;
                        String vchrdtldesc = VchrDtlDesc.Checked ? "1" : "0";
                        bool activityOnly = ActivityOnly.Checked;
                        bool sptPg = SptPg.Checked;
                        bool acntVchr = AcntVchr.Checked;
                        bool grpLdgr = GrpLdgr.Checked;
                        bool grpttl = Grpttl.Checked;
                        bool grpNetOff = GrpNetOff.Checked;
                        bool ShwDrCr = chkShwDrCr.Checked;

                        bool Ana1 = chkboxShwInRpt.Checked;
                        bool Ana2 = chkboxShwInRpt2.Checked;
                        bool Ana3 = chkboxShwInRpt3.Checked;
                        bool Ana4 = chkboxShwInRpt4.Checked;
                        bool Ana5 = chkboxShwInRpt5.Checked;
                        bool OpngBlnc = chkOpngBlnc.Checked;
                        bool ClsngBlnc = chkClsngBlnc.Checked;
                        String uptolevel = RadNumericTextBox1.Text;

                        // Period-mode caption built as in btnPdf_Click.
                        if (rdoPeriod.Checked)
                        {
                            string fpr = ddl_PerFrom.Text;
                            string Tpr = ddl_PerTo.Text;
                            var value1 = "";
                            var value2 = "";
                            if ((fpr == null) || (Tpr == null))
                            {
                                value1 = "For the year 2019-20";
                                value2 = "";
                            }
                            else
                            {
                                value1 = "From  " + fpr.ToString();
                                value2 = " To  " + Tpr;
                            }
                            var value3 = (ddl_Currency.SelectedIndex);
                            String ddcrncy = value3.ToString();
                            String crncy = "";
                            if (ddcrncy == "0")
                            {
                                crncy = "All Currencies";
                            }
                            else if (ddcrncy == "1")
                            {
                                crncy = "Rupees";
                            }
                            else if (ddcrncy == "2")
                            {
                                crncy = "USD";
                            }
                            else if (ddcrncy == "3")
                            {
                                crncy = "Pound";
                            }
                            else if (ddcrncy == "4")
                            {
                                crncy = "Euros";
                            }
                            String ValueYear = "For the year " + year;
                            String report = "(" + crncy + ", Level Upto = " + uptolevel + ", " + value1 + ", " + value2 + ", " + ValueYear + ")";


                            cryRpt.SetParameterValue("report", report);
                            string accCodeFrom = "";
                            string accCodeTo = "";
                            if ((ddlBasis.SelectedItem.Text == "Chart of Account") && (rdbSorSel.SelectedValue == "1"))
                            {
                                accCodeFrom = ChartOfAccountCheckListFrom.Text;
                                accCodeTo = ChartOfAccountCheckListTo.Text;
                                acccdl = "( A/c Code From : " + accCodeFrom + "  to  " + accCodeTo + ")";
                            }
                            else if ((ddlBasis.SelectedItem.Text != "Chart of Account") && (rdbSorSel.SelectedValue == "1"))
                            {
                                accCodeFrom = ISecCOACheckListFrom.Text;
                                accCodeTo = ISecCOACheckListTo.Text;
                                acccdl = "( A/c Code From : " + accCodeFrom + "  to  " + accCodeTo + ")";
                            }
                            else if ((ddlBasis.SelectedItem.Text == "Chart of Account") && (rdbSorSel.SelectedValue == "2"))
                            {
                                acccdl = "( Discrete Account Codes )";
                            }
                            else if ((ddlBasis.SelectedItem.Text != "Chart of Account") && (rdbSorSel.SelectedValue == "2"))
                            {
                                acccdl = "( Discrete Account Codes )";
                            }
                            else
                            {
                                acccdl = "(All Accounts )";
                            }
                            cryRpt.SetParameterValue("accountrage", acccdl);
                        }
                        // Date-mode caption; unlike the PDF path it uses the current year value
                        // rather than the calendar span.
                        if (rdoDate.Checked)
                        {


                            string fpr = fromDate.SelectedDate.Value.ToShortDateString();
                            string Tpr = toDate.SelectedDate.Value.ToShortDateString();
                            var value1 = "";
                            var value2 = "";
                            if ((fpr == null) || (Tpr == null))
                            {
                                value1 = "For the year 2019-20";
                                value2 = "";
                            }
                            else
                            {
                                value1 = "From  " + fpr.ToString();
                                value2 = " To  " + Tpr;
                            }
                            var value3 = (ddl_Currency.SelectedIndex);
                            String ddcrncy = value3.ToString();
                            String crncy = "";
                            if (ddcrncy == "0")
                            {
                                crncy = "All Currencies";
                            }
                            else if (ddcrncy == "1")
                            {
                                crncy = "Rupees";
                            }
                            else if (ddcrncy == "2")
                            {
                                crncy = "USD";
                            }
                            else if (ddcrncy == "3")
                            {
                                crncy = "Pound";
                            }
                            else if (ddcrncy == "4")
                            {
                                crncy = "Euros";
                            }
                            // The year text is UXUtilities.Curr_Year, the same value used in
                            // period mode.
                            String ValueYear = " For the year " + year;

                            String report = "(" + crncy + " , Level Upto = " + uptolevel + " , " + value1 + " , " + value2 + " , " + ValueYear + ")";


                            cryRpt.SetParameterValue("report", report);
                            string accCodeFrom = "";
                            string accCodeTo = "";
                            if ((ddlBasis.SelectedItem.Text == "Chart of Account") && (rdbSorSel.SelectedValue == "1"))
                            {
                                accCodeFrom = ChartOfAccountCheckListFrom.Text;
                                accCodeTo = ChartOfAccountCheckListTo.Text;
                                acccdl = "( A/c Code From : " + accCodeFrom + "  to  " + accCodeTo + ")";
                            }
                            else if ((ddlBasis.SelectedItem.Text != "Chart of Account") && (rdbSorSel.SelectedValue == "1"))
                            {
                                accCodeFrom = ISecCOACheckListFrom.Text;
                                accCodeTo = ISecCOACheckListTo.Text;
                                acccdl = "( A/c Code From : " + accCodeFrom + "  to  " + accCodeTo + ")";
                            }
                            else if ((ddlBasis.SelectedItem.Text == "Chart of Account") && (rdbSorSel.SelectedValue == "2"))
                            {
                                acccdl = "( Discrete Account Codes )";
                            }
                            else if ((ddlBasis.SelectedItem.Text != "Chart of Account") && (rdbSorSel.SelectedValue == "2"))
                            {
                                acccdl = "( Discrete Account Codes )";
                            }
                            else
                            {
                                acccdl = "(All Accounts )";
                            }
                            cryRpt.SetParameterValue("accountrage", acccdl);
                        }

                        bool ShowCRY1 = false;
                        bool ShowCRY2 = false;
                        bool ShowCRY3 = false;
                        bool ShowCRY4 = false;
                        bool ShowCRY5 = false;
                        bool ShowCRY6 = false;

                        string CRY1text = "";
                        string CRY2text = "";
                        string CRY3text = "";
                        string CRY4text = "";
                        string CRY5text = "";
                        string CRY6text = "";
                        int Result = 0;
                        // Footer built as in the PDF path; no CompanyName parameter follows.
                        string user = "SUPER";
                        String AddInfo = "SHerp - Ver.13.02_010219";
                        String value4 = AddInfo + "  -  " + DateTime.Now.ToString("dd/MM/yyyy") + " , " + DateTime.Now.ToString("HH: mm:ss") + "  User: " + user;
                        cryRpt.SetParameterValue("Footer", value4);
                        cryRpt.SetParameterValue("partycode", partycode);
                        cryRpt.SetParameterValue("status", status);
                        cryRpt.SetParameterValue("cstcntrcol", cstcntrcol);
                        cryRpt.SetParameterValue("ref", refrnc);
                        cryRpt.SetParameterValue("vchrdtldesc", vchrdtldesc);
                        cryRpt.SetParameterValue("ActivityOnly", activityOnly);
                        cryRpt.SetParameterValue("SptPg", sptPg);
                        cryRpt.SetParameterValue("AcntVchr", acntVchr);
                        cryRpt.SetParameterValue("GrpLdgr", grpLdgr);
                        cryRpt.SetParameterValue("Grpttl", grpttl);
                        cryRpt.SetParameterValue("GrpNetOff", grpNetOff);
                        cryRpt.SetParameterValue("ShwDrCr", ShwDrCr);
                        cryRpt.SetParameterValue("Ana1", Ana1);
                        cryRpt.SetParameterValue("Ana2", Ana2);
                        cryRpt.SetParameterValue("Ana3", Ana3);
                        cryRpt.SetParameterValue("Ana4", Ana4);
                        cryRpt.SetParameterValue("Ana5", Ana5);
                        cryRpt.SetParameterValue("OpngBlnc", OpngBlnc);
                        cryRpt.SetParameterValue("ClsngBlnc", ClsngBlnc);

                        // There is no earlier check on selected currencies in this handler, so
                        // with none selected the else message is shown, the Currency parameter is
                        // left unset, and processing continues.
                        if (ddl_Currency1.Items.Cast<ListItem>().Count(dd => dd.Selected) > 0)
                        {
                            string crncydes = "";
                            string crncycode = "";
                            string selectcurrency = "";
                            DataTable dtdds = new DataTable();
                            // Same item walk as btnPdf_Click: captions from the first six items,
                            // show flags and Result from the selected ones, and a code list built
                            // from every item.
                            for (int i = 0; i < ddl_Currency1.Items.Count; i++)
                            {
                                if (i == 0)
                                {
                                    CRY1text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 1)
                                {
                                    CRY2text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 2)
                                {
                                    CRY3text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 3)
                                {
                                    CRY4text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 4)
                                {
                                    CRY5text = ddl_Currency1.Items[i].Text;
                                }
                                if (i == 5)
                                {
                                    CRY6text = ddl_Currency1.Items[i].Text;
                                }

                                if (ddl_Currency1.Items[i].Selected)
                                {
                                    if (i == 0)
                                    {
                                        ShowCRY1 = true;
                                        Result ++;
                                    }
                                    if (i == 1)
                                    {
                                        ShowCRY2 = true;
                                        Result ++;
                                    }
                                    if (i == 2)
                                    {
                                        ShowCRY3 = true;
                                        Result ++;
                                    }
                                    if (i == 3)
                                    {
                                        ShowCRY4 = true;
                                        Result ++;
                                    }
                                    if (i == 4)
                                    {
                                        ShowCRY5 = true;
                                        Result++;
                                    }
                                    if (i == 5)
                                    {
                                        ShowCRY6 = true;
                                        Result ++;
                                    }
                                }
                                crncydes = ddl_Currency1.Items[i].Value;
                                crncycode = _blFC.GetTitleWiseCode(crncydes);
                                if (crncycode == null)
                                    crncycode = "0000";

                                selectcurrency = selectcurrency + crncycode + ",";

                            }
                            cryRpt.SetParameterValue("Currency", selectcurrency);

                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Select atleast one currency to display ", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                        cryRpt.SetParameterValue("ShowCRY1", ShowCRY1);
                        cryRpt.SetParameterValue("ShowCRY2", ShowCRY2);
                        cryRpt.SetParameterValue("ShowCRY3", ShowCRY3);
                        cryRpt.SetParameterValue("ShowCRY4", ShowCRY4);
                        cryRpt.SetParameterValue("ShowCRY5", ShowCRY5);
                        cryRpt.SetParameterValue("ShowCRY6", ShowCRY6);

                        cryRpt.SetParameterValue("CRY1text", CRY1text);
                        cryRpt.SetParameterValue("CRY2text", CRY2text);
                        cryRpt.SetParameterValue("CRY3text", CRY3text);
                        cryRpt.SetParameterValue("CRY4text", CRY4text);
                        cryRpt.SetParameterValue("CRY5text", CRY5text);
                        cryRpt.SetParameterValue("CRY6text", CRY6text);
                        // Same width scheme as btnPdf_Click with other factors: one currency gives
                        // -200, opening or closing adds 130 per currency, Reference 590. Example:
                        // one currency with opening balance gives 727 - 200 + 130 = 657, within
                        // 827, so portrait with height 1170.
                        int titlewidth = 0;
                        int rptwidth = 0;
                        rptwidth = 727;
                        switch (Result)
                        {
                            case 6:
                                titlewidth = Result * 260;
                                break;
                            case 5:
                                titlewidth = Result * 240;
                                break;
                            case 4:
                                titlewidth = Result * 220;
                                break;
                            case 3:
                                titlewidth = Result * 200;
                                break;
                            case 2:
                                titlewidth = Result * 180;
                                break;
                            case 1:
                                titlewidth = Result * -200;
                                break;
                            default:
                                titlewidth = 0;
                                break;
                        }
                        rptwidth += titlewidth + ((chkOpngBlnc.Checked || chkClsngBlnc.Checked) ? Result * 130 : 0) +
                            ((Prty.Checked) ? 180 : 0) + ((Status.Checked) ? 180 : 0) + ((CstCntr.Checked) ? 180 : 0)
                            + ((Refrnc.Checked) ? 590 : 0) + ((chkboxShwInRpt.Checked) ? 180 : 0) + ((chkboxShwInRpt2.Checked) ? 180 : 0) + ((chkboxShwInRpt3.Checked) ? 180 : 0) + ((chkboxShwInRpt4.Checked) ? 180 : 0)
                            + ((chkboxShwInRpt5.Checked) ? 180 : 0);
                        // TitleWidth receives 6000 in both outcomes, as in the PDF path.
                        cryRpt.SetParameterValue("TitleWidth", rptwidth <= 827 ? 6000 : 6000);
                        PrinterSettings printerSettings = new PrinterSettings();
                        PrinterSettings printerSettingspdf = new PrinterSettings();
                        printerSettings.PrinterName = printerSettingspdf.PrinterName;
                        //Setting the default printer if not set
                        if (printerSettingspdf.PrinterName == "Default printer is not set.")
                            printerSettings.PrinterName = "Microsoft XPS Document Writer";



                        PageSettings pageSettings = new PageSettings(printerSettings);
                        pageSettings.PaperSize = new PaperSize("PageSize", rptwidth, rptwidth <= 827 ? 1170 : 850);
                        pageSettings.PrinterResolution = new PrinterResolution();
                        pageSettings.Margins = new Margins(3, 2, 1, 1);
                        pageSettings.Landscape = rptwidth > 827 ? true : false;
                        cryRpt.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                        cryRpt.PrintOptions.CopyFrom(printerSettings, pageSettings);

                        // Writes the report in text format to the response as an attachment named
                        // Ledger.
                        cryRpt.ExportToHttpResponse(CrystalDecisions.Shared.ExportFormatType.Text, Response,
                           true, "Ledger");
                        cryRpt.Export();

                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
            finally
            {
                // The document is closed and disposed whether export succeeded or an exception was
                // logged.
                if (cryRpt != null)
                {
                    cryRpt.Close();
                    cryRpt.Dispose();
                }
            }
        }

        /// <summary>
        /// Row checkbox handler: marks the grid row selected to match its checkbox, then sets the
        /// header checkbox checked on each change, because checkHeader is assigned true and not
        /// changed.
        /// </summary>
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = GCOA_Discrete.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;
        }

        /// <summary>
        /// Same row handler for Seccoa_dtl; its header checkbox shares the ID headerChkbox.
        /// </summary>
        protected void Seccoa_dtlToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = Seccoa_dtl.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;
        }

        /// <summary>
        /// Same row handler for GVchrType.
        /// </summary>
        protected void GVchrTypeToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = GVchrType.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;
        }

        /// <summary>
        /// Same row handler for RadGridDscrtCstCntr.
        /// </summary>
        protected void RadGridDscrtCstCntrToggleRowSelection(object sender, EventArgs e)
        {
            ((sender as CheckBox).NamingContainer as GridItem).Selected = (sender as CheckBox).Checked;
            bool checkHeader = true;
            GridHeaderItem headerItem = RadGridDscrtCstCntr.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (headerItem.FindControl("headerChkbox") as CheckBox).Checked = checkHeader;
        }


        /// <summary>
        /// Header checkbox handler: copies its state to the chkH checkbox and the Selected flag of
        /// each row on the current page. Rows on other pages are not in Items and keep their state.
        /// </summary>
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in GCOA_Discrete.MasterTableView.Items)
            {
                (dataItem.FindControl("chkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }
        }

        /// <summary>
        /// Same header handler for Seccoa_dtl, whose row checkbox ID is SCOAchkH; setledgertable
        /// reads that ID in secondary discrete mode.
        /// </summary>
        protected void Seccoa_dtlToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in Seccoa_dtl.MasterTableView.Items)
            {
                (dataItem.FindControl("SCOAchkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }
        }

        /// <summary>
        /// Same header handler for GVchrType with row checkbox VchrchkH.
        /// </summary>
        protected void GVchrTypeToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in GVchrType.MasterTableView.Items)
            {
                (dataItem.FindControl("VchrchkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }
        }

        /// <summary>
        /// Same header handler for RadGridDscrtCstCntr with row checkbox CCchkH.
        /// </summary>
        protected void RadGridDscrtCstCntrToggleSelectedState(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in RadGridDscrtCstCntr.MasterTableView.Items)
            {
                (dataItem.FindControl("CCchkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }
        }

        protected void grid_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        //setledgertable

        public DataSet setledgertable(List<string> RowclickParam)
        {
            // Builds two parameterised WHERE texts from the form and fetches the ledger.
            // whereConObj selects the report rows; allPrms copies the conditions shared up to a
            // snapshot point and adds earlier-period terms for opening balances. Placeholders come
            // from one counter i shared by both texts, and values are appended in the order their
            // placeholders are created.
            DataSet ds = new DataSet();

            RptIBLLedger chrt_bl = new RptLedger_BL();

            try
            {
                String PeriodOn = (rdoPeriod.Checked) ? "1" : "0"; //Period
                String DateOn = (rdoDate.Checked) ? "1" : "0"; //Date
                String Frmpr = (ddl_PerFrom.SelectedIndex).ToString();
                String Topr = (ddl_PerTo.SelectedIndex).ToString();
                String FrmDate = (fromDate).ToString();
                String ToDate = (toDate).ToString();
                String trnsctns = (radTrnsctns.SelectedIndex).ToString(); //Transactions
                String vercfrtn = (radVer.SelectedIndex).ToString(); //Verification

                String yargend = (YearEnd.Checked) ? "1" : "0"; //Year-Ending
                String oponyagend = (OPBEnd.Checked) ? "1" : "0"; //Opening With Year Ending

                String stts = (Status.Checked) ? "1" : "0"; //Status
                String opnclsgbln = (OpnClsnBln.Checked) ? "1" : "0"; //Opening & Closing balance

                String crstcntr = (CstCntr.Checked) ? "1" : "0"; //Cost Center
                String rfrnc = (Refrnc.Checked) ? "1" : "0"; //Reference
                String prty = (Prty.Checked) ? "1" : "0"; //Party

                String vchrdtldscr = (VchrDtlDesc.Checked) ? "1" : "0"; //Voucher Detail Description

                String curr = ddl_Currency.SelectedIndex.ToString();

                String dbt = (chkDbt.Checked) ? "1" : "0";
                String dbt_drop = dbtdrpdwn.SelectedIndex.ToString();
                String dbt_txt = (RadTxtDbt).ToString();

                String drpwn = (drpdwnAndOr.SelectedIndex).ToString(); //And Or Drop down list

                String crdt = (chkCrdt.Checked) ? "1" : "0";
                String crdt_drop = dbtdrpdwn.SelectedIndex.ToString();
                String crdt_txt = (RadTxtDbt).ToString();

                String Coa_code_from = (String)Session["coa_code"];
                String Coa_title_from = (String)Session["coa_title"];

                String discrete = (ddlBasis.SelectedIndex).ToString();

                String uptolevel = RadNumericTextBox1.Text;
                String lvl = NumtxtboxLvl.Text;

                String RadAccCode = (rdbSorSel.SelectedIndex).ToString();

                String rdCOAFrm = ChartOfAccountCheckListFrom.Text;
                // Account bounds have their dash separators removed, so a masked code like
                // "1-01-001" is compared as "101001"; the secondary and cost-center bounds below
                // are stripped the same way.
                string aclccFrom = rdCOAFrm.Replace("-", string.Empty);
                String txtCOAFromTitle = txtFrom_title.Text;
                String rdCOATo = ChartOfAccountCheckListTo.Text;
                string aclccTo = rdCOATo.Replace("-", string.Empty);
                String txtCOAToTitle = txtTo_title.Text;

                String rdSecCOAFrm = ISecCOACheckListFrom.Text;
                string aclSecCCFrom = rdSecCOAFrm.Replace("-", string.Empty);
                String txtSecCOAFromTitle = txtFrom_title.Text;
                String rdSecCOATo = ISecCOACheckListTo.Text;
                string aclSecCCTo = rdSecCOATo.Replace("-", string.Empty);
                String txtSecCOAToTitle = txtTo_title.Text;

                String RadCostCntr = (rdbCstCntr.SelectedIndex).ToString();

                String rdCCFrm = CostOfCenterCheckListFrom.Text;
                string aclCCFrom = rdCCFrm.Replace("-", string.Empty);
                String rdCCTo = CostOfCenterCheckListTo.Text;
                string aclCCTo = rdCCTo.Replace("-", string.Empty);

                String RDanalyst = Ana1RadioButtonList.SelectedIndex.ToString();
                String RDanalyst2 = Ana2RadioButtonList.SelectedIndex.ToString();
                String RDanalyst3 = Ana3RadioButtonList.SelectedIndex.ToString();
                String RDanalyst4 = Ana4RadioButtonList.SelectedIndex.ToString();
                String RDanalyst5 = Ana5RadioButtonList.SelectedIndex.ToString();

                String rdAnalyFrm = AnayalistCheckListFrom.Text;
                string aclAna1FrmCode = rdAnalyFrm.Replace("-", string.Empty);
                String rdAnalyTo = AnayalistCheckListTo.Text;
                string aclAna1ToCode = rdAnalyTo.Replace("-", string.Empty);

                String rdAnaly2Frm = Anayalist2CheckListFrom.Text;
                string aclAna2FrmCode = rdAnaly2Frm.Replace("-", string.Empty);
                String rdAnaly2To = Anayalist2CheckListTo.Text;
                string aclAna2ToCode = rdAnaly2To.Replace("-", string.Empty);

                String rdAnaly3Frm = Anayalist3CheckListFrom.Text;
                string aclAna3FrmCode = rdAnaly3Frm.Replace("-", string.Empty);
                String rdAnaly3To = Anayalist3CheckListTo.Text;
                string aclAna3ToCode = rdAnaly3To.Replace("-", string.Empty);

                String rdAnaly4Frm = Anayalist4CheckListFrom.Text;
                string aclAna4FrmCode = rdAnaly4Frm.Replace("-", string.Empty);
                String rdAnaly4To = Anayalist4CheckListTo.Text;
                string aclAna4ToCode = rdAnaly4To.Replace("-", string.Empty);

                String rdAnaly5Frm = Anayalist5CheckListFrom.Text;
                string aclAna5FrmCode = rdAnaly5Frm.Replace("-", string.Empty);
                String rdAnaly5To = Anayalist5CheckListTo.Text;
                string aclAna5ToCode = rdAnaly5To.Replace("-", string.Empty);


                // i numbers the placeholders. Example: transactions "1" and verification "0" give
                // "(VD_PST_TAG >=@0 ) and (VD_VERIFIED >=@1 )" with values ["1", "0"].
                int i = 0;
                // This flag, not the checkbox, is what the ledger query receives as its
                // opening-balance switch.
                bool OpeningBalance = chkOpngBlnc.Checked;

                string whereConObj = string.Empty;
                string allPrms = string.Empty;
                String year = UXUtilities.Curr_Year;
                String sectree = string.Empty;

                String par = "1";

                List<Object> lstWhereAllPrms = new List<Object>();
                // lst starts empty but is replaced by a reference to lstWhereAllPrms at the
                // snapshot point below, so from then on both names point to one list.
                List<Object> lst = new List<Object>();
                bool PeriodChecked = rdoPeriod.Checked;

                // Posting filter: option "0" or "1" becomes a lower bound on VD_PST_TAG equal to
                // the option value; other values add nothing.
                if (radTrnsctns.SelectedValue == "0")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_PST_TAG >=@" + i++ + " )";
                        lstWhereAllPrms.Add(System.Convert.ToString(radTrnsctns.SelectedValue));
                    }
                    else
                    {
                        whereConObj += "(VD_PST_TAG >=@" + i++ + " )";
                        lstWhereAllPrms.Add(System.Convert.ToString(radTrnsctns.SelectedValue));
                    }
                }

                if (radTrnsctns.SelectedValue == "1")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_PST_TAG >=@" + i++ + " )";
                        lstWhereAllPrms.Add(System.Convert.ToString(radTrnsctns.SelectedValue));
                    }
                    else
                    {
                        whereConObj += "(VD_PST_TAG >=@" + i++ + " )";
                        lstWhereAllPrms.Add(System.Convert.ToString(radTrnsctns.SelectedValue));
                    }
                }

                // Verification filter: option "0" or "1" becomes a lower bound on VD_VERIFIED,
                // built the same way.
                if (radVer.SelectedValue == "0")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_VERIFIED >=@" + i++ + " )";
                        lstWhereAllPrms.Add(System.Convert.ToString(radVer.SelectedValue));
                    }
                    else
                    {
                        whereConObj += " (VD_VERIFIED >=@" + i++ + ")";
                        lstWhereAllPrms.Add(System.Convert.ToString(radVer.SelectedValue));
                    }
                }

                if (radVer.SelectedValue == "1")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_VERIFIED >=@" + i++ + " )";
                        lstWhereAllPrms.Add(System.Convert.ToString(radVer.SelectedValue));
                    }
                    else
                    {
                        whereConObj += "  (VD_VERIFIED >=@" + i++ + ")";
                        lstWhereAllPrms.Add(System.Convert.ToString(radVer.SelectedValue));
                    }
                }

                // A specific currency (index above 0) looks up its code in _dsCurr by title,
                // doubling single quotes so a title A'B becomes 'A''B' in the RowFilter, and
                // filters VD_CURR_CODE by the list's SelectedValue. No matching row makes Rows[0]
                // throw, which the catch logs.
                if (ddl_Currency.SelectedIndex != 0)
                {
                    _dsCurr.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ((ddl_Currency.SelectedItem).Text).ToString().Replace("'", "''") + "'";
                    DataTable dt = _dsCurr.Tables[0].DefaultView.ToTable();
                    currencycode = dt.Rows[0]["CR_CODE"].ToString();
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_CURR_CODE =@" + i++ + " )";
                        lstWhereAllPrms.Add(System.Convert.ToString(ddl_Currency.SelectedValue));
                    }
                    else
                    {
                        whereConObj += "  (VD_CURR_CODE =@" + i++ + " )";
                        lstWhereAllPrms.Add(System.Convert.ToString(ddl_Currency.SelectedValue));
                    }
                }

                // Amount filters on the reporting-currency columns: debit and credit both ticked
                // with AND ("0") add two conditions, with OR ("1") one grouped condition,
                // otherwise a single debit or credit test. Operators pass through
                // ComparisonOperator and amounts are parsed as decimals; an empty amount box makes
                // Convert.ToDecimal throw into the catch.
                if (chkDbt.Checked && chkCrdt.Checked && drpdwnAndOr.SelectedValue == "0")
                {
                    int count = 0;
                    String crncyone = "";
                    String crncysecond = "";
                    String crncythird = "";
                    String crncyfour = "";
                    String crncyfive = "";
                    String crncysix = "";
                    string crncyonecode = "";
                    string crncysecondcode = "";
                    string crncythirdcode = "";
                    string crncyfourcode = "";
                    string crncyfivecode = "";
                    string crncysixcode = "";
                    if (ddl_Currency1.Items.Cast<ListItem>().Count(dd => dd.Selected) > 0)
                    {
                        DataTable dtdds = new DataTable();
                        for (int i1 = 0; i1 < ddl_Currency1.Items.Count; i1++)
                        {


                            if (ddl_Currency1.Items[i1].Selected)
                            {
                                if (i1 == 0)
                                {
                                    crncyone = "Base Currency";
                                    count = count + 1;
                                }
                                if (i1 == 1)
                                {
                                    crncysecond = "PKR";
                                    count = count + 1;
                                }
                                if (i1 == 2)
                                {
                                    crncythird = "USD";
                                    count = count + 1;
                                }
                                if (i1 == 3)
                                {
                                    crncyfour = "Pound";
                                    count = count + 1;
                                }
                                if (i1 == 4)
                                {
                                    crncyfive = "IrishDollar";
                                    count = count + 1;
                                }
                                if (i1 == 5)
                                {
                                    crncysix = "Euro";
                                    count = count + 1;
                                }

                            }
                        }
                    }
                    if (dbtdrpdwn.SelectedValue != null)
                    {
                        // Example with ">=" and 500 for debit and "<=" and 900 for credit after
                        // two earlier terms: " and (VD_DR_REPCURR1>=@2) and (VD_CR_REPCURR1<=@3)"
                        // with 500 and 900 appended.
                        String db = ComparisonOperator((dbtdrpdwn.SelectedItem).Text);
                        String cr = ComparisonOperator((crdtdrpdwn.SelectedItem).Text);
                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (VD_DR_REPCURR1" + db + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtDbt).Text).ToString()));
                            whereConObj += " and (VD_CR_REPCURR1" + cr + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtCrdt).Text).ToString()));
                        }
                        else
                        {
                            whereConObj += " (VD_DR_REPCURR1" + db + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtDbt).Text).ToString()));
                            whereConObj += " and (VD_CR_REPCURR1" + cr + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtCrdt).Text).ToString()));
                        }


                    }
                }

                else if (chkDbt.Checked && chkCrdt.Checked && drpdwnAndOr.SelectedValue == "1")
                {

                    if (dbtdrpdwn.SelectedValue != null)
                    {
                        // Example of the OR form with no earlier terms: " ((VD_DR_REPCURR1>=@0) or
                        // (VD_CR_REPCURR1<=@1))".
                        String db = ComparisonOperator((dbtdrpdwn.SelectedItem).Text);
                        String cr = ComparisonOperator((crdtdrpdwn.SelectedItem).Text);
                        bool shortdy = true;
                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            // With an existing prefix, the OR form is wrapped in outer
                            // parentheses so that the preceding "and" terms apply to the whole
                            // group.
                            whereConObj += " and ((VD_DR_REPCURR1" + db + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtDbt).Text).ToString()));
                            whereConObj += " or (VD_CR_REPCURR1" + cr + "@" + i++ + "))";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtCrdt).Text).ToString()));
                        }
                        else
                        {
                            whereConObj += " ((VD_DR_REPCURR1" + db + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtDbt).Text).ToString()));
                            whereConObj += " or (VD_CR_REPCURR1" + cr + "@" + i++ + "))";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtCrdt).Text).ToString()));
                        }
                    }
                }
                else if (chkDbt.Checked)
                {

                    if (dbtdrpdwn.SelectedValue != null)
                    {
                        // Debit only: one condition against the debit reporting-currency column.
                        String db = ComparisonOperator((dbtdrpdwn.SelectedItem).Text);
                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (VD_DR_REPCURR1" + db + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtDbt).Text).ToString()));
                        }
                        else
                        {
                            whereConObj += " (VD_DR_REPCURR1" + db + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtDbt).Text).ToString()));
                        }
                    }
                }
                else if (chkCrdt.Checked)
                {
                    if (crdtdrpdwn.SelectedValue != null)
                    {
                        // Credit only: one condition against the credit reporting-currency column.
                        String cr = ComparisonOperator((crdtdrpdwn.SelectedItem).Text);
                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (VD_CR_REPCURR1" + cr + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtCrdt).Text).ToString()));
                        }
                        else
                        {
                            whereConObj += " (VD_CR_REPCURR1" + cr + "@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal(((RadTxtCrdt).Text).ToString()));
                        }
                    }
                }

                // Primary chart: restricts to CA_TYPE "2" rows, then applies the account mode from
                // rdbSorSel's index: 0 adds a range with fixed text bounds, 1 the dash-free picker
                // range, 2 the ticked discrete rows.
                if ((ddlBasis.SelectedItem).Text == "Chart of Account")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (CA_TYPE =@" + i++ + " )";
                        lstWhereAllPrms.Add("2");
                    }
                    else
                    {
                        whereConObj += " (CA_TYPE =@" + i++ + " )";
                        lstWhereAllPrms.Add("2");
                    }

                    if (RadAccCode == "0")
                    {
                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (CA_ACC_CODE >=@" + i++ + " and CA_ACC_CODE <=@" + i++ + ")";
                            lstWhereAllPrms.Add("0000000000");
                            lstWhereAllPrms.Add("zzzzzzzzzz");
                        }
                        else
                        {
                            whereConObj += "(CA_ACC_CODE >=@" + i++ + " and CA_ACC_CODE <=@" + i++ + ")";
                            lstWhereAllPrms.Add("0000000000");
                            lstWhereAllPrms.Add("zzzzzzzzzz");
                        }
                    }
                    if (RadAccCode == "1")
                    {
                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (CA_ACC_CODE >=@" + i++ + " and CA_ACC_CODE <=@" + i++ + ")";
                            lstWhereAllPrms.Add((aclccFrom).ToString());
                            lstWhereAllPrms.Add((aclccTo).ToString());
                        }
                        else
                        {
                            whereConObj += "(CA_ACC_CODE >=@" + i++ + " and CA_ACC_CODE <=@" + i++ + ")";
                            lstWhereAllPrms.Add((aclccFrom).ToString());
                            lstWhereAllPrms.Add((aclccTo).ToString());
                        }
                    }
                    // Discrete mode: each ticked row on the current page adds " (CA_ACC_CODE
                    // =@n)OR" and its key to a comma list. Example: keys A and B with i at 3 give
                    // " (CA_ACC_CODE =@3)OR (CA_ACC_CODE =@4)OR", trimmed of the final OR, with
                    // values [A, B].
                    if (RadAccCode == "2")
                    {
                        string acccode = "";
                        string sectres = "";
                        string shortby = "";
                        String sql = "";
                        foreach (GridDataItem dr in GCOA_Discrete.MasterTableView.Items)
                        {
                            CheckBox cb = (dr.FindControl("chkH") as CheckBox);
                            if (cb != null && cb.Checked)
                            {
                                acccode = (dr.GetDataKeyValue("CA_ACC_CODE")).ToString();
                                sql = sql + " (CA_ACC_CODE =@" + i++ + ")" + ("OR".Trim());
                                sectres = sectres + acccode + ",";

                                shortby = sectres.Length > 0
                                                            ? sectres.Remove(sectres.Length - 1, 1)
                                                            : string.Empty;
                            }

                        }
                        // With no ticked rows the group text is empty and Split returns one empty
                        // string, so "()" is appended along with one empty value.
                        String[] lstAcccode = shortby.Split(',');
                        String removelastser = sql.Length > 0
                                                            ? sql.Remove(sql.Length - 2, 2)
                                                            : string.Empty;

                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            // The group is joined as "and(...)" right after the previous text,
                            // which ends in ")", so the two stay separated in the SQL.
                            whereConObj = whereConObj + "and(" + removelastser + ")";
                            lstWhereAllPrms.AddRange(lstAcccode);
                        }
                        else
                        {
                            whereConObj = whereConObj + "(" + removelastser + ")";
                            lstWhereAllPrms.AddRange(lstAcccode);
                        }
                    }

                }
                else
                {

                    // Secondary chart: no CA_TYPE condition. The range uses the dash-free
                    // secondary picker texts, and discrete mode reads SD_SECACC_CODE keys from
                    // Seccoa_dtl while still comparing against CA_ACC_CODE.
                    if (RadAccCode == "0")
                    {
                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (CA_ACC_CODE >=@" + i++ + " and CA_ACC_CODE <=@" + i++ + ")";
                            lstWhereAllPrms.Add("0000000000");
                            lstWhereAllPrms.Add("zzzzzzzzzz");
                        }
                        else
                        {
                            whereConObj += "(CA_ACC_CODE >=@" + i++ + " and CA_ACC_CODE <=@" + i++ + ")";
                            lstWhereAllPrms.Add("0000000000");
                            lstWhereAllPrms.Add("zzzzzzzzzz");
                        }
                    }
                    if (RadAccCode == "1")
                    {
                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (CA_ACC_CODE >=@" + i++ + " and CA_ACC_CODE <=@" + i++ + ")";
                            lstWhereAllPrms.Add(aclSecCCFrom.ToString());
                            lstWhereAllPrms.Add(aclSecCCTo.ToString());
                        }
                        else
                        {
                            whereConObj += " (CA_ACC_CODE >=@" + i++ + " and CA_ACC_CODE <=@" + i++ + ")";
                            lstWhereAllPrms.Add(aclSecCCFrom.ToString());
                            lstWhereAllPrms.Add(aclSecCCTo.ToString());
                        }
                    }
                    if (RadAccCode == "2")
                    {
                        string acccode = "";
                        string sectres = "";
                        string shortby = "";
                        String sql = "";
                        foreach (GridDataItem dr in Seccoa_dtl.MasterTableView.Items)
                        {
                            CheckBox cb = (dr.FindControl("SCOAchkH") as CheckBox);
                            if (cb != null && cb.Checked)
                            {
                                acccode = (dr.GetDataKeyValue("SD_SECACC_CODE")).ToString();
                                sql = sql + " (CA_ACC_CODE =@" + i++ + ")" + ("OR".Trim());
                                sectres = sectres + acccode + ",";

                                shortby = sectres.Length > 0
                                                            ? sectres.Remove(sectres.Length - 1, 1)
                                                            : string.Empty;
                            }

                        }
                        String[] lstAcccode = shortby.Split(',');
                        String removelastser = sql.Length > 0
                                                            ? sql.Remove(sql.Length - 2, 2)
                                                            : string.Empty;

                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj = whereConObj + "and(" + removelastser + ")";
                            lstWhereAllPrms.AddRange(lstAcccode);
                        }
                        else
                        {
                            whereConObj = whereConObj + "(" + removelastser + ")";
                            lstWhereAllPrms.AddRange(lstAcccode);
                        }
                    }
                }

                // Voucher types in selection mode "1": the same OR-group technique over the ticked
                // VT_CODE keys of GVchrType's current page, compared with VD_VCHR_TYPE.
                if (rdoVchrBtnLst.SelectedValue == "1")
                {
                    string vouchrSecTres = "";
                    string vouchrshortby = "";
                    String vouchrsql = "";

                    foreach (GridDataItem dr in GVchrType.MasterTableView.Items)
                    {
                        CheckBox cb = (dr.FindControl("VchrchkH") as CheckBox);
                        if (cb != null && cb.Checked)
                        {
                            string vochr_code = (dr.GetDataKeyValue("VT_CODE")).ToString();
                            vouchrsql = vouchrsql + " (VD_VCHR_TYPE =@" + i++ + ")" + ("OR".Trim());
                            vouchrSecTres = vouchrSecTres + vochr_code + ",";

                            vouchrshortby = vouchrSecTres.Length > 0
                                                        ? vouchrSecTres.Remove(vouchrSecTres.Length - 1, 1)
                                                        : string.Empty;
                        }

                    }
                    String[] lstVouchrcde = vouchrshortby.Split(',');
                    String removelastser = vouchrsql.Length > 0
                                                            ? vouchrsql.Remove(vouchrsql.Length - 2, 2)
                                                            : string.Empty;

                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj = whereConObj + "and(" + removelastser + ")";
                        lstWhereAllPrms.AddRange(lstVouchrcde);
                    }
                    else
                    {

                        whereConObj = whereConObj + "(" + removelastser + ")";
                        lstWhereAllPrms.AddRange(lstVouchrcde);
                    }
                }

                // Cost-center range mode: dash-free picker bounds as two separate conditions, e.g.
                // "01-002" and "01-009" become "01002" and "01009".
                if (rdbCstCntr.SelectedValue == "1")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_COSTCNTR_CODE >=@" + i++ + ")";
                        whereConObj += " and (VD_COSTCNTR_CODE <=@" + i++ + ")";
                        lstWhereAllPrms.Add(System.Convert.ToString(aclCCFrom.ToString()));
                        lstWhereAllPrms.Add(System.Convert.ToString(aclCCTo.ToString()));
                    }
                    else
                    {
                        whereConObj += "  (VD_COSTCNTR_CODE >=@" + i++ + ")";
                        whereConObj += " and (VD_COSTCNTR_CODE <=@" + i++ + ")";
                        lstWhereAllPrms.Add(System.Convert.ToString(aclCCFrom.ToString()));
                        lstWhereAllPrms.Add(System.Convert.ToString(aclCCTo.ToString()));
                    }
                }

                // Discrete cost centers: OR-group over ticked CC_COSTCNTR_CODE keys, compared with
                // VD_COSTCNTR_CODE.
                if (rdbCstCntr.SelectedValue == "2")
                {
                    string costCentreCode = "";
                    string sectres = "";
                    string shortby = "";
                    String sql = "";
                    foreach (GridDataItem dr in RadGridDscrtCstCntr.MasterTableView.Items)
                    {
                        CheckBox cb = (dr.FindControl("CCchkH") as CheckBox);
                        if (cb != null && cb.Checked)
                        {
                            costCentreCode = (dr.GetDataKeyValue("CC_COSTCNTR_CODE")).ToString();
                            sql = sql + " (VD_COSTCNTR_CODE =@" + i++ + ")" + ("OR".Trim());
                            sectres = sectres + costCentreCode + ",";

                            shortby = sectres.Length > 0
                                                        ? sectres.Remove(sectres.Length - 1, 1)
                                                        : string.Empty;
                        }

                    }
                    String[] costCentreCodes = shortby.Split(',');
                    String removelastser = sql.Length > 0
                                                        ? sql.Remove(sql.Length - 2, 2)
                                                        : string.Empty;

                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj = whereConObj + "and(" + removelastser + ")";
                        lstWhereAllPrms.AddRange(costCentreCodes);
                    }
                    else
                    {
                        whereConObj = whereConObj + "(" + removelastser + ")";
                        lstWhereAllPrms.AddRange(costCentreCodes);
                    }

                }
                // Analysis ranges apply when the list's SelectedIndex is 1. The picker texts are
                // used as typed, dashes kept, unlike the account and cost-center bounds above.
                if (RDanalyst == "1")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_ANALYSIS1 >=@" + i++ + " and VD_ANALYSIS1 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnalyFrm).ToString());
                        lstWhereAllPrms.Add((rdAnalyTo).ToString());
                    }
                    else
                    {
                        whereConObj += " (VD_ANALYSIS1 >=@" + i++ + " and VD_ANALYSIS1 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnalyFrm).ToString());
                        lstWhereAllPrms.Add((rdAnalyTo).ToString());
                    }
                }
                if (RDanalyst2 == "1")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_ANALYSIS2 >=@" + i++ + " and VD_ANALYSIS2 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnaly2Frm).ToString());
                        lstWhereAllPrms.Add((rdAnaly2To).ToString());
                    }
                    else
                    {
                        whereConObj += "  (VD_ANALYSIS2 >=@" + i++ + " and VD_ANALYSIS2 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnaly2Frm).ToString());
                        lstWhereAllPrms.Add((rdAnaly2To).ToString());
                    }
                }
                if (RDanalyst3 == "1")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_ANALYSIS3 >=@" + i++ + " and VD_ANALYSIS3 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnaly3Frm).ToString());
                        lstWhereAllPrms.Add((rdAnaly3To).ToString());
                    }
                    else
                    {
                        whereConObj += "  (VD_ANALYSIS3 >=@" + i++ + " and VD_ANALYSIS3 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnaly3Frm).ToString());
                        lstWhereAllPrms.Add((rdAnaly3To).ToString());
                    }
                }
                if (RDanalyst4 == "1")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_ANALYSIS4 >=@" + i++ + " and VD_ANALYSIS4 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnaly4Frm).ToString());
                        lstWhereAllPrms.Add((rdAnaly4To).ToString());
                    }
                    else
                    {
                        whereConObj += "  (VD_ANALYSIS4 >=@" + i++ + " and VD_ANALYSIS4 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnaly4Frm).ToString());
                        lstWhereAllPrms.Add((rdAnaly4To).ToString());
                    }
                }
                if (RDanalyst5 == "1")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (VD_ANALYSIS5 >=@" + i++ + " and VD_ANALYSIS5 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnaly5Frm).ToString());
                        lstWhereAllPrms.Add((rdAnaly5To).ToString());
                    }
                    else
                    {
                        whereConObj += " (VD_ANALYSIS5 >=@" + i++ + " and VD_ANALYSIS5 <=@" + i++ + ")";
                        lstWhereAllPrms.Add((rdAnaly5Frm).ToString());
                        lstWhereAllPrms.Add((rdAnaly5To).ToString());
                    }
                }



                // Level ceiling from RadNumericTextBox1 whenever its text is not "0"; an empty
                // text also passes the test and then fails in Convert.ToDecimal, ending in the
                // catch.
                if (uptolevel != "0")
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and (CA_LVL <=@" + i++ + ")";
                        lstWhereAllPrms.Add(System.Convert.ToDecimal((uptolevel).ToString()));
                    }
                    else
                    {
                        whereConObj += " (CA_LVL <=@" + i++ + ")";
                        lstWhereAllPrms.Add(System.Convert.ToDecimal((uptolevel).ToString()));
                    }
                }
                if (GrpLdgr.Checked == true)
                {
                    // The value bound here is lvl. The lvl text also decides whether the
                    // equality condition is added.
                    if (lvl != "0")
                    {
                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (CA_LVL =@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal((lvl).ToString()));
                        }
                        else
                        {
                            whereConObj += " (CA_LVL =@" + i++ + ")";
                            lstWhereAllPrms.Add(System.Convert.ToDecimal((lvl).ToString()));
                        }
                    }
                }
                // Snapshot point: allPrms copies the conditions built so far, and lst becomes the
                // same List object as lstWhereAllPrms. Later conditions go to one text or the
                // other, but every value goes into that one list, so both arrays passed to the
                // query hold the same values in the same order.
                allPrms = whereConObj;
                lst = lstWhereAllPrms;
                // Unless OPBEnd is ticked, allPrms gets a VD_YEAREND_TAG condition with the values
                // "1" and null, numbered from the shared counter.
                if (OPBEnd.Checked == false)
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        allPrms += " and ((VD_YEAREND_TAG !=@" + i++ + " ) or VD_YEAREND_TAG =@" + i++ + " )";
                        lst.Add("1");
                        lst.Add(null);
                    }
                    else
                    {
                        allPrms += " ((VD_YEAREND_TAG !=@" + i++ + " ) or VD_YEAREND_TAG =@" + i++ + " )";
                        lst.Add("1");
                        lst.Add(null);
                    }
                }

                // Unless YearEnd is ticked, the report filter gets the same VD_YEAREND_TAG
                // condition with the next two numbers.
                if (YearEnd.Checked == false)
                {
                    if (!String.IsNullOrEmpty(whereConObj))
                    {
                        whereConObj += " and ((VD_YEAREND_TAG !=@" + i++ + " ) or VD_YEAREND_TAG =@" + i++ + " )";
                        lstWhereAllPrms.Add("1");
                        lstWhereAllPrms.Add(null);
                    }
                    else
                    {
                        whereConObj += " ((VD_YEAREND_TAG !=@" + i++ + " ) or VD_YEAREND_TAG =@" + i++ + " )";
                        lstWhereAllPrms.Add("1");
                        lstWhereAllPrms.Add(null);
                    }
                }
                // Period mode: whereConObj limits VD_VCHR_PER to the from/to values and VD_YEAR to
                // the current year, while allPrms takes earlier periods of this year or any
                // earlier year. Example: periods 4 to 6 of year Y give report rows in 4–6 of Y,
                // and prior rows in 1–3 of Y plus years before Y. Both branches build the same
                // text.
                if (PeriodOn == "1")
                {
                    if (ddl_PerFrom.SelectedValue != null && ddl_PerTo.SelectedValue != null)
                    {

                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (VD_VCHR_PER >=@" + i++ + " and VD_VCHR_PER <=@" + i++ + ")";
                            whereConObj += " and (VD_YEAR =@" + i++ + " )";
                            lstWhereAllPrms.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            lstWhereAllPrms.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            lstWhereAllPrms.Add((year));

                            allPrms += " and ((VD_VCHR_PER <@" + i++ + " and VD_YEAR =@" + i++ + ") or VD_YEAR <@" + i++ + " )";

                            lst.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            lst.Add(year);
                            lst.Add(year);
                        }
                        else
                        {
                            whereConObj += " and (VD_VCHR_PER >=@" + i++ + " and VD_VCHR_PER <=@" + i++ + ")";
                            whereConObj += " and (VD_YEAR =@" + i++ + " )";
                            lstWhereAllPrms.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            lstWhereAllPrms.Add(Convert.ToDecimal(ddl_PerTo.SelectedValue));
                            lstWhereAllPrms.Add((year));

                            allPrms += " and ((VD_VCHR_PER <@" + i++ + " and VD_YEAR =@" + i++ + ") or VD_YEAR <@" + i++ + " )";

                            lst.Add(Convert.ToDecimal(ddl_PerFrom.SelectedValue));
                            lst.Add(year);
                            lst.Add(year);
                        }
                    }
                }
                else if (DateOn == "1")
                {
                    // Date mode first appends a CA_TYPE "2" condition with a leading " and", then
                    // the date range; allPrms takes rows dated before the from date.
                    whereConObj += " and (CA_TYPE =@" + i++ + " )";
                    lstWhereAllPrms.Add("2");
                    if (fromDate.SelectedDate != null && toDate.SelectedDate != null)
                    {

                        if (!String.IsNullOrEmpty(whereConObj))
                        {
                            whereConObj += " and (VD_DT >=@" + i++ + " and VD_DT <=@" + i++ + ")";
                            // A format pattern has no effect on a string argument, so
                            // Convert.ToDateTime parses the nullable date's ToString text with the
                            // current culture.
                            lstWhereAllPrms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            lstWhereAllPrms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));

                            allPrms += " and (VD_DT <@" + i++ + " )";
                            lst.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                        }
                        else
                        {
                            whereConObj += " (VD_DT >=@" + i++ + " and VD_DT <=@" + i++ + ")";
                            lstWhereAllPrms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            lstWhereAllPrms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", toDate.SelectedDate.ToString())));

                            allPrms += " (VD_DT <@" + i++ + ")";
                            lst.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));

                        }
                    }
                    else if (DateOn == "1" && chkOpngBlnc.Checked)
                    {

                        // Reached only when a date is missing; with opening balance ticked and a
                        // from date set, a single bound on VD_DT is added.
                        if (fromDate.SelectedDate != null)
                        {

                            if (!String.IsNullOrEmpty(whereConObj))
                            {
                                whereConObj += "and (VD_DT <@" + i++ + ")";
                                lstWhereAllPrms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            }
                            else
                            {
                                whereConObj += " (VD_DT >@" + i++ + ")";
                                lstWhereAllPrms.Add(Convert.ToDateTime(string.Format("{0:dd/MMM/yyyy}", fromDate.SelectedDate.ToString())));
                            }
                        }
                    }
                }

                // The basis picks the ledger query: GetLedger for the primary chart, GetSecLedger
                // otherwise. Both receive the report filter and its values, the opening-balance
                // flag, period mode, year, and the prior-rows filter and values.
                if ((ddlBasis.SelectedItem).Text == "Chart of Account")
                {
                    ds = (DataSet)chrt_bl.GetLedger(whereConObj, lstWhereAllPrms.ToArray(), OpeningBalance, PeriodChecked, year, allPrms, lst.ToArray()).GetMaster();
                }
                else
                {
                    ds = (DataSet)chrt_bl.GetSecLedger(whereConObj, lstWhereAllPrms.ToArray(), OpeningBalance, PeriodChecked, year, allPrms, lst.ToArray()).GetMaster();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and the initial DataSet is returned; it has no tables
                // unless a query completed.
                ErrorLogger.AddError(ex);
            }
            return ds;
        }

        /// <summary>
        /// Accepts only the listed SQL comparison operators from the dropdown text, trimmed, so "
        /// &gt;= " returns "&gt;=". Null becomes empty and, like any other text, throws
        /// ArgumentException, which keeps free text out of the WHERE string.
        /// </summary>
        private static string ComparisonOperator(string text)
        {
            string op = (text ?? string.Empty).Trim();
            switch (op)
            {
                case "=":
                case "<":
                case ">":
                case "<=":
                case ">=":
                case "<>":
                case "!=":
                    return op;
                default:
                    throw new ArgumentException("Unsupported comparison operator.", "text");
            }
        }
    }
}
