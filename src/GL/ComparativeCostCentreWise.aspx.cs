/*
 * Builds a comparative cost-centre report from a period range, a cost-centre range, either an
 * account range or a set of ticked discrete accounts, and currency and year-end options, then
 * hands it to the browser as a Crystal Reports document. Page_Load fills the period and currency
 * lists and the first page of the discrete-account grid. The check-list controls push their
 * selected titles back through setvalue handlers wired in OnInit. In btnPdf_Click, Validates runs
 * first, then GetSetvalue builds a numbered-parameter where clause and fetches the rows, and each
 * row then gets a masked account code. The loaded report is kept in Session under a fresh GUID key
 * that a startup script passes to the client. State shared across postbacks lives in ViewState
 * (the currency table) and Session (level widths, the report).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iSherp_Core.GL;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core;
using GLDataLayer;
using CrystalDecisions.CrystalReports.Engine;
using Telerik.Web.UI;
using iSherp_Core.GL.Reports.Main_Reports;
namespace alroRex.GL
{
    public class ComparativeCostCentreWise : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected UserControls.CustomDrivedControls.CustomButton btnPdf;
        protected Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected Telerik.Web.UI.RadPageView RadPageViewSelection;
        protected Telerik.Web.UI.RadAjaxPanel pnlDetail;
        protected System.Web.UI.WebControls.Label Label24;
        protected System.Web.UI.WebControls.DropDownList ddlFrom;
        protected System.Web.UI.WebControls.Label Label26;
        protected System.Web.UI.WebControls.DropDownList ddlTo;
        protected System.Web.UI.WebControls.Label Label2;
        protected UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListFrom;
        protected System.Web.UI.WebControls.Label Label3;
        protected UserControls.CheckLists.CostOfCenterCheckList CostOfCenterCheckListTo;
        protected Telerik.Web.UI.RadTextBox titleFromCC;
        protected Telerik.Web.UI.RadTextBox titleToCC;
        protected System.Web.UI.WebControls.Label lblDataEntr;
        protected Telerik.Web.UI.RadComboBox ddl_Currency;
        protected System.Web.UI.WebControls.Label Label4;
        protected Telerik.Web.UI.RadComboBox ddl_Currency11;
        protected System.Web.UI.WebControls.CheckBox CBACcCode;
        protected System.Web.UI.WebControls.CheckBox CBYearEnd;
        protected Telerik.Web.UI.RadPageView RadPageDiscrete;
        protected System.Web.UI.WebControls.RadioButtonList RBAccount;
        protected System.Web.UI.WebControls.Label LblfromACC;
        protected UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListFrom;
        protected System.Web.UI.WebControls.Label Label1;
        protected UserControls.CheckLists.ChartOfAccountCheckList ChartOfAccountCheckListTo;
        protected Telerik.Web.UI.RadTextBox txtFrom_title;
        protected Telerik.Web.UI.RadTextBox txtTo_title;
        protected System.Web.UI.WebControls.HiddenField AccountCode;
        protected Telerik.Web.UI.RadGrid GCOA_Discrete;

        /// <summary>
        /// Replaced by GridPopulationResult on first load; it carries the grid rows as its master
        /// and the total row count as its detail.
        /// </summary>
        private IEnvelope _Envelope = new Envelope();
        /// <summary>
        /// Chart-of-account business object used for the grid, the level widths and the per-row
        /// level lookup in btnPdf_Click.
        /// </summary>
        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
        /// <summary>
        /// Kept in ViewState so the currency table read on first load is still there on postback,
        /// where GetSetvalue filters it to turn the selected currency title into its CR_CODE.
        /// </summary>
        public DataSet _dsReportingCurrency
        { get { if (ViewState["_dsReportingCurrency"] != null) return (DataSet)ViewState["_dsReportingCurrency"]; else return null; } set { ViewState["_dsReportingCurrency"] = value; } }
        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        IBLTransactionListing tl = new GLSetup.Reports.Main_Reports.TransactionListing();
        ReportDocument rd = new ReportDocument();
        /// <summary>
        /// Placeholder array; btnPdf_Click replaces it with GetCOALevelsWidth before building
        /// account masks.
        /// </summary>
        private int[] levelWidth = new int[31];
        /// <summary>
        /// Passed to the report as its Footer parameter.
        /// </summary>
        string siteCode = UXUtilities.SiteCode;
        private string User = UXUtilities.User;
        string version = UXUtilities.RptYearEndFooter;
        string currentyear = UXUtilities.Curr_Year;
        
        /// <summary>
        /// Handlers are attached on every request, including postbacks, so setvalue events that the
        /// check-list controls raise while a postback is processed reach this page.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {         
            addEventHandlersCOA();
            addEventHandlersCC();
        }

        private void addEventHandlersCOA()
        {
            ChartOfAccountCheckListFrom.setvalue += VD_CODE_TextChangedFrom;
            ChartOfAccountCheckListTo.setvalue += VD_CODE_TextChangedTo;
        }
        private void addEventHandlersCC()
        {
            CostOfCenterCheckListFrom.setvalue += VD_CC_TextChangedFrom;
            CostOfCenterCheckListTo.setvalue += VD_CC_TextChangedTo;
        }

        /// <summary>
        /// Function to Get the Title the AC Account on TextChanged Event.
        /// </summary>
        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            UserControls.CheckLists.ChartOfAccountCheckList acUC = sender as UserControls.CheckLists.ChartOfAccountCheckList;
            txtFrom_title.Text = acUC.Coa_title;
            RadTextBox myControl1 = (RadTextBox)this.FindControl("txtFrom_title");
        }
        /// <summary>
        /// Same as the From handler but fills txtTo_title from the To account picker.
        /// </summary>
        protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            UserControls.CheckLists.ChartOfAccountCheckList acUC = sender as UserControls.CheckLists.ChartOfAccountCheckList;
            txtTo_title.Text = acUC.Coa_title;
            RadTextBox myControl1 = (RadTextBox)this.FindControl("txtTo_title");
        }
        /// <summary>
        /// Fills titleFromCC from the cost-centre picker; Validates always requires this title,
        /// whatever the account mode.
        /// </summary>
        protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList acUC = sender as UserControls.CheckLists.CostOfCenterCheckList;
            titleFromCC.Text = acUC.Coa_title;
            RadTextBox myControl1 = (RadTextBox)this.FindControl("titleFromCC");
        }
        /// <summary>
        /// Fills titleToCC from the To cost-centre picker, which Validates also requires.
        /// </summary>
        protected void VD_CC_TextChangedTo(object sender, EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList acUC = sender as UserControls.CheckLists.CostOfCenterCheckList;
            titleToCC.Text = acUC.Coa_title;
            RadTextBox myControl1 = (RadTextBox)this.FindControl("titleToCC");
        }
        /// <summary>
        /// Runs on every request to set the master page title and menus; the list, grid and default
        /// setup below runs only on the first GET.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            HtmlGenericControl contentTitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contentTitle.InnerText = "Comparative CostCentre Wise";
            HtmlGenericControl pageOnly = (HtmlGenericControl)Master.FindControl("contentcolumn");
            pageOnly.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 35);
            UXUtilities.ShowGroups(Master, 0);
            // Setting data sources only when not posting back lets the lists keep their items and
            // the user's choices through ViewState.
            if (!IsPostBack)
            {
                // Seeds both range pickers and their titles with default values so the page can
                // pass Validates without any input.
                CostOfCenterCheckListFrom.Text = "1-02-01-03-003";
                CostOfCenterCheckListTo.Text = "6-54";
                titleFromCC.Text = "This is change by jordan now change from sherp.";
                titleToCC.Text = "sssss";
                ChartOfAccountCheckListFrom.Text = "00-01 ";
                ChartOfAccountCheckListTo.Text = "15-01-01-001-001-0001";
                txtFrom_title.Text = "REVENUE STAMPS";
                txtTo_title.Text = "Detal Level Last Cant Be Group";
                // The selection is cleared before rebinding so the later SelectedValue assignment
                // starts from an empty list.
                ddlFrom.Items.Clear();
                ddlFrom.SelectedIndex = -1;
                ddlFrom.SelectedValue = null;
                ddlFrom.ClearSelection();
                // Periods of the current year; CL_PER is the numeric value later compared in
                // Validates and used as query parameters, and CL_TITLE is the label shown in the
                // report heading.
                DataSet ds = (DataSet)vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();

                ddlFrom.DataSource = ds;
                ddlFrom.DataValueField = "CL_PER";
                ddlFrom.DataTextField = "CL_TITLE";
                ddlFrom.DataBind();
                // Defaults the range to the current period; with the To list set the same way, a
                // fresh page covers exactly one period.
                ddlFrom.SelectedValue = UXUtilities.Curr_Per.ToString();

                ddlTo.Items.Clear();
                ddlTo.SelectedIndex = -1;
                ddlTo.SelectedValue = null;
                ddlTo.ClearSelection();
                DataSet ds2 = (DataSet)vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();

                ddlTo.DataSource = ds2;

                ddlTo.DataValueField = "CL_PER";
                ddlTo.DataTextField = "CL_TITLE";
                ddlTo.DataBind();
                ddlTo.SelectedValue = UXUtilities.Curr_Per.ToString();

                // The same currency table feeds both combos and is kept for GetSetvalue's code
                // lookup.
                _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    ddl_Currency.SelectedIndex = 0;
                    ddl_Currency.DataBind();
                }
                // This item sits at index 0 after binding, and GetSetvalue reads index 0 as no
                // currency filter; the report currency list gets no such item.
                ddl_Currency.Items.Insert(0, new RadComboBoxItem("--All Currencies--"));

                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency11.DataSource = _dsReportingCurrency;
                    ddl_Currency11.DataValueField = "CR_CODE";
                    ddl_Currency11.DataTextField = "CR_TITLE";
                    ddl_Currency11.DataBind();
                }
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                txtFrom_title.Enabled = true;
                txtTo_title.Enabled = true;
                // Range mode is the starting state, so the discrete grid is hidden until the radio
                // list switches to mode "1".
                GCOA_Discrete.Visible = false;
                // Empty filters and the grid's initial page index and size fetch just the first
                // page from the data layer.
                string filterValueCode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                string filterValuet = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;
                int currentPageIndex = GCOA_Discrete.CurrentPageIndex;
                int pageSize = GCOA_Discrete.PageSize;
                _Envelope = _bl.GridPopulationResult(currentPageIndex, pageSize, filterValueCode, filterValuet);
                DataSet ds5 = (DataSet)_Envelope.GetMaster();
                // The detail of the envelope is the total number of matching accounts, which the
                // grid needs for its pager when custom paging is on.
                int virtualCount = (int)_Envelope.GetDetail();
                if (ds5.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds5;
                    GCOA_Discrete.VirtualItemCount = virtualCount;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }
            }
        }
        /// <summary>
        /// Raised by the grid whenever it needs rows again (paging, filtering, rebind), so each
        /// page is fetched on demand rather than all accounts at once.
        /// </summary>
        protected void GCOA_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLChartOfAccount _bls = new GLSetup.ChartOfAccount();
            GridPopulationCustomPaging("CA_ACC_CODE", "CA_TITLE", GCOA_Discrete, _bls);
        }

        /// <summary>
        /// Reads the grid's current filters and page, asks the business object for that one page
        /// plus the total count, and assigns the DataSource without calling DataBind, since a
        /// NeedDataSource caller binds after the handler returns. For example, page index 2 with
        /// page size 10 returns the third block of 10 rows, and a total of 245 makes the pager show
        /// 25 pages.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLChartOfAccount _bls)
        {
            IEnvelope _Envelope = new Envelope();
            RadGrid grdDetail = GridID;
            string FieldNamecode = FilterColumnCode;
            string FieldNameName = FilterColumnDescri;
            // The column unique names passed in must exist in the grid, or FindByUniqueName
            // returns nothing and reading CurrentFilterValue fails.
            string filterValueCode = grdDetail.MasterTableView.Columns.FindByUniqueName(FieldNamecode).CurrentFilterValue;
            string filterValuet = grdDetail.MasterTableView.Columns.FindByUniqueName(FieldNameName).CurrentFilterValue;
            int currentPageIndex = grdDetail.CurrentPageIndex;
            int pageSize = grdDetail.PageSize;

            _Envelope = _bls.GridPopulationResult(currentPageIndex, pageSize, filterValueCode, filterValuet);
            DataSet ds5 = (DataSet)_Envelope.GetMaster();
            int virtualCount = (int)_Envelope.GetDetail();
            grdDetail.VirtualItemCount = virtualCount;
            grdDetail.AllowPaging = true;
            grdDetail.AllowCustomPaging = true;
            grdDetail.DataSource = ds5;
        }
        /// <summary>
        /// Value "0" selects an account range with the two pickers; value "1" disables them and
        /// shows the grid for picking discrete accounts. GetSetvalue and Validates branch on the
        /// same two values.
        /// </summary>
        protected void RbAccounts_SelectedIndexChanged1(object sender, EventArgs e)
        {
            if (RBAccount.SelectedValue == "0")
            {
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                txtFrom_title.Enabled = true;
                txtTo_title.Enabled = true;
                GCOA_Discrete.Visible = false;
            }
            else
            {
                ChartOfAccountCheckListFrom.modalEnabled(false);
                ChartOfAccountCheckListTo.modalEnabled(false);
                txtFrom_title.Enabled = false;
                txtTo_title.Enabled = false;
                GCOA_Discrete.Visible = true;
            }
        }
        /// <summary>
        /// Runs every check instead of stopping at the first failure; each failure overwrites
        /// lblMessage, so only the last failing check's text is shown, while value stays false.
        /// </summary>
        public bool Validates()
        {
            bool value = true;
            int from = 0;
            int to = 0;
            int count = 0;
            try
            {
                if (RBAccount.SelectedValue == "0")
                {
                    // In range mode the title boxes count as well as the codes, so a code whose
                    // title was never filled by the setvalue handler is rejected.
                    if (ChartOfAccountCheckListFrom.Text == "" || ChartOfAccountCheckListTo.Text == "" || txtFrom_title.Text == "" || txtTo_title.Text == "")
                    {
                        Utilities.SetMessage(lblMessage, " Enter account code   ", MessageType.Info);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        value = false;
                    }
                }

                if (CostOfCenterCheckListFrom.Text == "" || CostOfCenterCheckListTo.Text == "" || titleFromCC.Text == "" || titleToCC.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Cost Centre code can not be empty  ", MessageType.Info);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    value = false;
                }
                // Period values are compared as integers, so a single-period range such as 5 to 5
                // passes and only From greater than To fails.
                from = Convert.ToInt32(ddlFrom.SelectedValue);
                to = Convert.ToInt32(ddlTo.SelectedValue);
                if (from > to)
                {
                    Utilities.SetMessage(lblMessage, " TO period should be greater than FROM period  ", MessageType.Info);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    value = false;
                }

                if (RBAccount.SelectedValue == "1")
                {
                    #region VALIDATION FOR DISCRETE ACCOUNTS
                    //Count the currently selected checkboxes in Grid
                    count = GCOA_Discrete.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((CheckBox)r.FindControl("CheckBox1")).Checked == true);
                    //Check count for 0 or not
                    if (count == 0)
                    {
                        //Display alert message if no account is selected
                        Utilities.SetMessage(lblMessage, " Please select Discrete Account(s) to view Report  ", MessageType.Info);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        value = false;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            return value;
        }

        public DataSet GetSetvalue()
        {
            DataSet ds = new DataSet();
            try
            {
                string WhereClause = string.Empty;
                List<object> objParam = new List<object>();
                int paramCnt = 0;


                string FilterSelectedCurrency = string.Empty;

                // Index 0 is the "--All Currencies--" item inserted in Page_Load, so the string
                // "0" here means no currency filter.
                int currencyIndex = ddl_Currency.SelectedIndex;
                FilterSelectedCurrency = currencyIndex.ToString();
                string CostCenterFrom = "";
                string CostCenterTo = "";
                CostCenterFrom = CostOfCenterCheckListFrom.Text;
                CostCenterTo = CostOfCenterCheckListTo.Text;
                // Hyphens are removed because the query compares against undelimited codes;
                // "1-02-01-03-003" becomes "10201030003" and "15-01-01-001-001-0001" becomes
                // "1501010010010001".
                string costcenterfromResult = CostCenterFrom.Replace("-", string.Empty);
                string costcentertoResult = CostCenterTo.Replace("-", string.Empty);
                string accountFrom = ChartOfAccountCheckListFrom.Text;
                string AccountTo = ChartOfAccountCheckListTo.Text;
                string fromResult = accountFrom.Replace("-", string.Empty);
                string ToResult = AccountTo.Replace("-", string.Empty);


                // WhereClause is still empty at this point, so the period and year clause built
                // here starts the where clause; every later clause is then joined with "and".
                if (!string.IsNullOrEmpty(WhereClause))
                {
                    WhereClause = WhereClause + " and (VD_VCHR_PER >=@" + (paramCnt++) + " and VD_VCHR_PER <=@" + (paramCnt++) + ")";
                    WhereClause = WhereClause + " and (VD_YEAR =@" + (paramCnt++) + ")";
                    objParam.Add(Convert.ToDecimal(ddlFrom.SelectedValue));
                    objParam.Add(Convert.ToDecimal(ddlTo.SelectedValue));
                    objParam.Add(UXUtilities.Curr_Year);
                }
                else
                {
                    // With nothing added yet this gives "(VD_VCHR_PER >=@0 and VD_VCHR_PER <=@1)
                    // and (VD_YEAR =@2)", bound to From period, To period and the current year.
                    WhereClause = WhereClause + "  (VD_VCHR_PER >=@" + (paramCnt++) + " and VD_VCHR_PER <=@" + (paramCnt++) + ")";
                    WhereClause = WhereClause + " and (VD_YEAR =@" + (paramCnt++) + ")";
                    objParam.Add(Convert.ToDecimal(ddlFrom.SelectedValue));
                    objParam.Add(Convert.ToDecimal(ddlTo.SelectedValue));
                    objParam.Add(UXUtilities.Curr_Year);
                }

                if (FilterSelectedCurrency != "0")
                {
                    // Filters the stored currency table by the selected title to recover its code;
                    // the first matching row's CR_CODE becomes the next parameter.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='" + ddl_Currency.SelectedItem.Text + "'";
                    DataTable dataTable11 = _dsReportingCurrency.Tables[0].DefaultView.ToTable();
                    string rptCurrency = dataTable11.Rows[0]["CR_CODE"].ToString();
                    if (!string.IsNullOrEmpty(WhereClause))
                    {
                        WhereClause = WhereClause + " and (VD_CURR_CODE =@" + (paramCnt++) + ")";
                        objParam.Add(rptCurrency);
                    }
                    else
                    {
                        WhereClause = WhereClause + " (VD_CURR_CODE =@" + (paramCnt++) + ")";
                        objParam.Add(rptCurrency);
                    }
                }

                  // Cost-centre bounds are compared as strings with hyphens removed; with no
                  // currency filter they take @3 and @4.
                  if (CostOfCenterCheckListFrom.Text != "" || CostOfCenterCheckListTo.Text != "")
                {
                    if (!string.IsNullOrEmpty(WhereClause))
                    {
                        WhereClause = WhereClause + " and (CC_COSTCNTR_CODE  >=@" + (paramCnt++) + " and CC_COSTCNTR_CODE <=@" + (paramCnt++) + ")";
                        objParam.Add(costcenterfromResult);
                        objParam.Add(costcentertoResult);
                    }
                    else
                    {
                        WhereClause = WhereClause + "  (CC_COSTCNTR_CODE  >=@" + (paramCnt++) + " and CC_COSTCNTR_CODE <=@" + (paramCnt++) + ")";
                        objParam.Add(costcenterfromResult);
                        objParam.Add(costcentertoResult);
                    }
                }

                // Range mode adds an inclusive string range on VD_ACC_CODE using the hyphen-free
                // account codes.
                if (RBAccount.SelectedValue == "0")
                {
                    if (!string.IsNullOrEmpty(WhereClause))
                    {
                        WhereClause = WhereClause + " and (VD_ACC_CODE  >=@" + (paramCnt++) + " and VD_ACC_CODE <=@" + (paramCnt++) + ")";
                        objParam.Add(fromResult);
                        objParam.Add(ToResult);
                    }
                    else
                    {
                        WhereClause = WhereClause + "  (VD_ACC_CODE  >=@" + (paramCnt++) + " and VD_ACC_CODE <=@" + (paramCnt++) + ")";
                        objParam.Add(fromResult);
                        objParam.Add(ToResult);
                    }
                }
                else if (RBAccount.SelectedValue == "1")
                {
                    string condition = "";
                    string CodeFrom = "";
                    string strtEnd = "";
                    string mySplit = "";
                    string condition3 = "";
                    string[] values;
                    // Each ticked row adds one "(VD_ACC_CODE =@n)OR" term and its code to a comma
                    // list. With codes A and B at @5 and @6 this gives " (VD_ACC_CODE =@5)OR
                    // (VD_ACC_CODE =@6)OR" and "A,B,".
                    foreach (GridDataItem dataItem in GCOA_Discrete.MasterTableView.Items)
                    {
                        CheckBox myCheckBox = dataItem.FindControl("CheckBox1") as CheckBox;
                        if (myCheckBox != null)
                        {
                            if (myCheckBox.Checked == true)
                            {
                                CodeFrom = dataItem.GetDataKeyValue("CA_ACC_CODE").ToString();
                                strtEnd = strtEnd + " (VD_ACC_CODE =@" + (paramCnt++) + ")" + "OR";
                                condition = condition + CodeFrom + ",";
                                // Recomputed on each ticked row, so after the loop it holds the
                                // comma list without its trailing comma, for example "A,B".
                                mySplit = (condition.Length > 0) ? condition.Remove(condition.Length - 1, 1) : string.Empty;
                            }
                        }
                    }
                    // Splitting gives one value per ticked row, in the same order as the
                    // placeholders numbered in the loop.
                    values = mySplit.Split(',');
                    // Removing the last two characters drops the final "OR", so the terms are
                    // joined into a single OR group.
                    condition3 = (strtEnd.Length > 0) ? strtEnd.Remove(strtEnd.Length - 2, 2) : string.Empty;
                    if (!string.IsNullOrEmpty(WhereClause))
                    {
                        WhereClause = WhereClause + " and (" + condition3 + ")";
                        objParam.AddRange(values);
                    }
                    else
                    {
                        WhereClause = WhereClause + condition3;
                        objParam.Add(values);
                    }
                }

                // When year-end entries are not included, a condition on VD_YEAREND_TAG is added
                // with the parameters "1" and null.
                if (!CBYearEnd.Checked)
                {
                    if (!string.IsNullOrEmpty(WhereClause))
                    {
                        WhereClause = WhereClause + " and ((VD_YEAREND_TAG !=@" + (paramCnt++) + " ) or VD_YEAREND_TAG =@" + (paramCnt++) + " )";
                        objParam.Add("1");
                        objParam.Add(null);
                    }
                    else
                    {
                        WhereClause = WhereClause + "  ((VD_YEAREND_TAG !=@" + (paramCnt++) + " ) or VD_YEAREND_TAG =@" + (paramCnt++) + " )";
                        objParam.Add("1");
                        objParam.Add(null);
                    }
                }
                // The period values are passed again apart from the where clause, for the data
                // layer's own use alongside the filter.
                ds = (DataSet)tl.RptComparativeCostCentreHistoryWise(WhereClause, objParam.ToArray(), (ddlFrom.SelectedValue), (ddlTo.SelectedValue)).GetMaster();
                // Renaming the first table sets the name it carries when btnPdf_Click hands the
                // DataSet to the report.
                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "CompCostCentreHistorySelection";
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            // If an exception occurred, the message is already shown and the DataSet returned has
            // no tables.
            return ds;

        }
        /// <summary>
        /// Order matters: level widths go into Session first, because the mask loop reads them from
        /// there; validation, data fetch, masking, report load and parameters follow; finally the
        /// report is stored and the client script is registered.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet dsMaster = new DataSet();
                #region Generate Account Mask
                levelWidth = _bl.GetCOALevelsWidth();
                // set level width in session state
                Session["LevelWidth"] = levelWidth;
                #endregion
                bool value = Validates();
                string costcenterfrom = "";
                string costcenterto = "";
                string accountfrom = "";
                int pageWidth = 1000;
                int plswidth = 0;
                if (value)
                {
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    dsMaster = GetSetvalue();
                    // An empty result shows the "No record Found" message instead of producing a
                    // report.
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        #region Set Account Mask
                        // MAS_ACC_CODE is added to the result table and filled per row with the
                        // account code formatted by its chart-of-account level.
                        dsMaster.Tables[0].Columns.Add(new DataColumn("MAS_ACC_CODE", typeof(string)));
                        foreach (DataRow dr in dsMaster.Tables[0].Rows)
                        {
                            string ACCT_CODE = dr["VD_ACC_CODE"].ToString();
                            // One chart-of-account lookup per result row, used to read that
                            // account's level (CA_LVL).
                            DataSet dsCOA = (DataSet)_bl.GetDataByCode(ACCT_CODE).GetMaster();
                            string LVL = "";
                            string ConVal = System.Configuration.ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                            string ConValOracle = System.Configuration.ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                            // Which connection string is configured decides how CA_LVL is read:
                            // the first is converted through Int32, the Oracle one is taken as
                            // text. When both exist, the Oracle read runs second and wins.
                            if (ConVal != null)
                            {
                                LVL = Convert.ToInt32(dsCOA.Tables[0].Rows[0]["CA_LVL"]).ToString();
                            }
                            if (ConValOracle != null)
                            {
                                LVL = dsCOA.Tables[0].Rows[0]["CA_LVL"].ToString();
                            }
                            // GenerateMask receives the raw code, the account's level and the
                            // per-level widths stored in Session at the start of this handler.
                            string MASK = Utilities.GenerateMask(ACCT_CODE, Int32.Parse(LVL), Session["LevelWidth"] as int[]);
                            dr["MAS_ACC_CODE"] = MASK;
                            dsMaster.Tables[0].AcceptChanges();
                            dr.SetModified();
                        }
                        #endregion
                        string fileName = Server.MapPath("~/Reports/MainReports/ComparativeCostCentreWise.rpt");
                        rd.Load(fileName);
                        // The masked DataSet is the report's data source, so the mask column must
                        // be filled before this call.
                        rd.SetDataSource(dsMaster);
                        #region SetReportParamters
                        var strngYear = UXUtilities.Curr_Year;
                        // Keeps everything after the first two characters of the year, so a
                        // four-character year yields its last two digits for the Year parameter.
                        string YearInStr = strngYear.ToString().Substring(2);
                        string CostCentre = "From Cost Centre : " + CostOfCenterCheckListFrom.Text + "To " + CostOfCenterCheckListTo.Text;
                        String AccCodeFrom = "Account :From " + ChartOfAccountCheckListFrom.Text + "To " + ChartOfAccountCheckListTo.Text;
                        String Period = "Period : From   " + ddlFrom.SelectedItem.Text + "  " + UXUtilities.Curr_Year + "  To  " + ddlTo.SelectedItem.Text + "  " + UXUtilities.Curr_Year;
                        // Uses the combos' displayed text, so "--All Currencies--" appears as it
                        // is when no data currency is chosen.
                        String reportParameter = "Date entered in   " + ddl_Currency.Text + "  Report showing in   " + ddl_Currency11.Text;
                        rd.SetParameterValue("CostCentre", CostCentre);
                        rd.SetParameterValue("AccCodeFrom", AccCodeFrom);
                        rd.SetParameterValue("Period", Period);
                        rd.SetParameterValue("Footer", version);
                        rd.SetParameterValue("Year", YearInStr);
                        // Passes the checkbox state as a boolean report parameter named
                        // AccountCode.
                        rd.SetParameterValue("AccountCode", CBACcCode.Checked);
                        rd.SetParameterValue("ReportParameter", reportParameter);
                        #endregion
                        #region SetSessionForRPT
                        // A new GUID per click gives each generated report its own Session key, so
                        // a later report in the same session does not replace an earlier one still
                        // being viewed.
                        string Ses_RPT_View = Guid.NewGuid().ToString();
                        // keep report in Session so that we may access it in 'Export to pdf' function definition.
                        Session[Ses_RPT_View] = rd;
                        // Call the client script with the report's session key.
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + Ses_RPT_View + "');", true);
                        #endregion
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Info);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from validation, data fetch, masking or report loading all end here and
                // are logged and shown in lblMessage.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Info);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
    }
}
