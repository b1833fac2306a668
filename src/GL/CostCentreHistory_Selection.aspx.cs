/*
 * Runs a web page where the user picks a period range, cost-centre range, optional currency, and
 * either an account range or a list of checked accounts, then gets a Crystal report of cost-centre
 * history. On first load, Page_Load fills the period and currency lists and the first page of the
 * account grid; the grid then pages through GCOA_NeedDataSource and GridPopulationCustomPaging.
 * When the PDF button is clicked, btnPdf_Click calls Validates, then GetSetvalue, which builds a
 * parameterised SQL condition and fetches the data. The report is then loaded, stored in session
 * under a new GUID and opened from the browser through a startup script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core.GL;
using iSherp_Core;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using iSherp_Core.GL.Reports.Main_Reports;
using iSherp_Core.BL;


namespace alroRex.GL
{
    public partial class CostCentreHistory_Selection : System.Web.UI.Page
    {
        /// <summary>
        /// Envelope holder reused by Page_Load to carry the grid page (master) and total row count
        /// (detail) back from the business layer.
        /// </summary>
        IEnvelope _Envelope = new Envelope();
       
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        IBLVoucher vchr_BL = new Voucher_BL();
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();


        IBLTransactionListing tl = new TransactionListing();

        /// <summary>
        /// One report document per page instance; btnPdf_Click loads and fills it, then hands it to
        /// the session, so it outlives this request.
        /// </summary>
        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        /// <summary>
        /// Filled with the chart-of-accounts level widths in btnPdf_Click and shared through
        /// Session["LevelWidth"].
        /// </summary>
        private int[] levelWidth = new int[31];

        string siteCode = UXUtilities.SiteCode;
        string User = UXUtilities.User;
        /// <summary>
        /// Passed to the report as its Footer parameter.
        /// </summary>
        string version = UXUtilities.RptYearEndFooter;
        string currentyear = UXUtilities.Curr_Year;

        /// <summary>
        /// Currency list kept in ViewState so it survives postbacks; GetSetvalue filters it to turn
        /// the chosen currency title into its CR_CODE. Returns null until Page_Load has stored it
        /// on the first request.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (ViewState["_dsReportingCurrency"] != null)
                    return (System.Data.DataSet)ViewState["_dsReportingCurrency"];
                else
                    return null;
            }
            set
            {
                ViewState["_dsReportingCurrency"] = value;
            }
        }
        /// <summary>
        /// Hooks the pickers' setvalue events during Init, so they are attached before the user
        /// controls raise them on a postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlersCOA();
            addEventHandlersCC();
        }
        private void addEventHandlersCOA()
        {
            ChartOfAccountCheckListFrom.setvalue += new EventHandler(VD_CODE_TextChangedFrom);
            ChartOfAccountCheckListTo.setvalue += new EventHandler(VD_CODE_TextChangedTo);
        }
        private void addEventHandlersCC()
        {
            CostOfCenterCheckListFrom.setvalue += new EventHandler(VD_CC_TextChangedFrom);
            CostOfCenterCheckListTo.setvalue += new EventHandler(VD_CC_TextChangedTo);
        }


        #region ChartOfAccountCheckList 

        /// <summary>
        /// Runs when the "from" account picker sets a value and copies that control's Coa_title
        /// into the matching title box; Validates later needs the box to be non-empty.
        /// </summary>
        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            
            UserControls.CheckLists.ChartOfAccountCheckList tb = sender as UserControls.CheckLists.ChartOfAccountCheckList;
            this.txtFrom_title.Text = tb.Coa_title;
            RadTextBox pwd1 = (RadTextBox)this.FindControl("txtFrom_title");

          
        }
        protected void VD_CODE_TextChangedTo(object sender, EventArgs e)
        {
            UserControls.CheckLists.ChartOfAccountCheckList tb = sender as UserControls.CheckLists.ChartOfAccountCheckList;
            this.txtTo_title.Text = tb.Coa_title;
            RadTextBox TITLE = (RadTextBox)this.FindControl("txtTo_title");
        }
        #endregion
        #region CostOfCenterCheckList
        /// <summary>
        /// Same pattern for the cost-centre pickers: the title of the chosen code goes into
        /// titleFromCC, and into titleToCC in the handler below.
        /// </summary>
        protected void VD_CC_TextChangedFrom(object sender, EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList tb = sender as UserControls.CheckLists.CostOfCenterCheckList;
            this.titleFromCC.Text = tb.Coa_title;
            RadTextBox ccTitleFrom = (RadTextBox)this.FindControl("titleFromCC");
                
        }
        protected void VD_CC_TextChangedTo(object sender, EventArgs e)
        {
            UserControls.CheckLists.CostOfCenterCheckList tb = sender as UserControls.CheckLists.CostOfCenterCheckList;
            this.titleToCC.Text = tb.Coa_title;
            RadTextBox ccTitleTo = (RadTextBox)this.FindControl("titleToCC");
        }
        #endregion

       
        /// <summary>
        /// Sets the master page title and menus on every request; the list and grid binding below
        /// runs only on the first GET.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl MPContent = (HtmlGenericControl)Master.FindControl("contenttitle");
            MPContent.InnerText = "Cost Centre History-Selection";
            HtmlGenericControl MPContent1 = (HtmlGenericControl)Master.FindControl("contentcolumn");
            MPContent1.Visible = true;
            UXUtilities.ShowMenus(Master, 0, (int)ApplicationType.GL, ModuleTypes.BL);
            UXUtilities.ShowGroups(Master, (int)MenuGroups.Reports);
            if (!IsPostBack)
            {

                

                // Both period lists come from one query for the current year, with CL_PER as value
                // and CL_TITLE as text. Each starts on the current period, so the default range is
                // a single period.
                DataSet dsPeriods = vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();
                if (dsPeriods.Tables[0].Rows.Count > 0)
                {

                    this.ddlFrom.DataSource = dsPeriods;
                    this.ddlFrom.DataValueField = "CL_PER";
                    this.ddlFrom.DataTextField = "CL_TITLE";
                    this.ddlFrom.DataBind();
                    this.ddlFrom.SelectedValue = UXUtilities.Curr_Per.ToString();
                    
                    this.ddlTo.DataSource = dsPeriods;
                    this.ddlTo.DataValueField = "CL_PER";
                    this.ddlTo.DataTextField = "CL_TITLE";
                    this.ddlTo.DataBind();
                    this.ddlTo.SelectedValue = UXUtilities.Curr_Per.ToString();
                }

                // Stored through the ViewState property, so later postbacks read the same rows
                // without another call.
                _dsReportingCurrency = _blFC.GetAllFcRateType().GetMaster();

                if (this._dsReportingCurrency.Tables[0] != null && this._dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddl_Currency.DataSource = _dsReportingCurrency;
                    ddl_Currency.DataValueField = "CR_CODE";
                    ddl_Currency.DataTextField = "CR_TITLE";
                    // SelectedIndex is set before DataBind here; the inserted "--All Currencies--"
                    // item below ends up at index 0 either way.
                    ddl_Currency.SelectedIndex = 0;

                    ddl_Currency.DataBind();

                }
                // Index 0 is the "all" choice, so GetSetvalue treats SelectedIndex 0 as "no
                // currency filter" and any other index as a real currency.
                ddl_Currency.Items.Insert(0, new RadComboBoxItem("--All Currencies--"));

                if (this._dsReportingCurrency.Tables[0] != null && this._dsReportingCurrency.Tables[0].Rows.Count > 0)
                {

                    // Second currency list bound from the same rows but with no "all" item.
                    ddl_Currency11.DataSource = _dsReportingCurrency;
                    ddl_Currency11.DataValueField = "CR_CODE";
                    ddl_Currency11.DataTextField = "CR_TITLE";

                    ddl_Currency11.DataBind();

                }

                // Starts in account-range mode, the same state RbAccounts_SelectedIndexChanged1
                // sets for value "0": pickers and title boxes enabled, discrete grid hidden.
                ChartOfAccountCheckListFrom.modalEnabled(true);
                ChartOfAccountCheckListTo.modalEnabled(true);
                txtFrom_title.Enabled=true;
                txtTo_title.Enabled = true;
                GCOA_Discrete.Visible = false;

                int coaCurrentPageIndex = GCOA_Discrete.CurrentPageIndex;
                int coaPageSize = GCOA_Discrete.PageSize;

                // Reads any filter text typed into the code and title columns so the first page
                // matches what the grid shows.
                string coaFilterColumnCode = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                string coaFilterColumnDescri = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;

                _Envelope = _bl.GridPopulationResult(coaCurrentPageIndex, coaPageSize, coaFilterColumnCode, coaFilterColumnDescri);

                DataSet ds = (DataSet)_Envelope.GetMaster();
                // GetDetail carries the total number of matching accounts, not just this page's
                // count.
                int totelRows = (int)(int)_Envelope.GetDetail();


                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;
                    // With custom paging, VirtualItemCount tells the pager the full row count, so
                    // it can offer every page while only one page is loaded.
                    GCOA_Discrete.VirtualItemCount = totelRows;
                    GCOA_Discrete.AllowCustomPaging = true;
                    GCOA_Discrete.DataBind();
                }

                }
            }
            /// <summary>
            /// Telerik raises this whenever the grid needs rows (paging, filtering). It only
            /// assigns DataSource, and the grid binds itself afterwards.
            /// </summary>
            protected void GCOA_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
            {

                IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
                GridPopulationCustomPaging("CA_ACC_CODE", "CA_TITLE", GCOA_Discrete, _bl);

            }
 
            /// <summary>
            /// Fetches a single grid page from the business layer. It uses the grid's current page
            /// index, page size and the filter values of the two named columns. Example: page index
            /// 2 with page size 10 asks for the third block of ten matching accounts, and
            /// VirtualItemCount receives the total match count for the pager.
            /// </summary>
            public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLChartOfAccount _bls)
            {
                iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();
                

                    RadGrid rgrid = GridID;
                    string FilterCode = FilterColumnCode;
                    string FilterDescri = FilterColumnDescri;

                 
                    string FilterColumnCode1 = rgrid.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
                    string FilterColumnDescri1 = rgrid.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;

                    int CurrentPageIndex = rgrid.CurrentPageIndex;
                    int PageSize = rgrid.PageSize;

                    _Envelope = _bls.GridPopulationResult(CurrentPageIndex, PageSize, FilterColumnCode1, FilterColumnDescri1);

                    DataSet ds = (DataSet)_Envelope.GetMaster();
                    int totelRows = (int)(int)_Envelope.GetDetail();
                    rgrid.VirtualItemCount = totelRows;
                    rgrid.AllowPaging = true;
                    rgrid.AllowCustomPaging = true;
                    rgrid.DataSource = ds;

                }


        /// <summary>
        /// Value "0" means account range: the pickers and their title boxes are on and the grid is
        /// hidden. Any other value turns the pickers off and shows the grid of checkable accounts.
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
        /// Every check runs, even after an earlier one fails, and each failure sets the error label
        /// and clears validated. The result is true only if no check failed.
        /// </summary>
        public bool Validates()
        {
            bool validated = true;
            decimal dd, ff;

            try
            {
                #region Validating
                if (RBAccount.SelectedValue == "0")
                {
                    // In range mode both codes and both looked-up titles must be filled in; the
                    // titles are set by the picker handlers above.
                    if (ChartOfAccountCheckListFrom.Text == "" || ChartOfAccountCheckListTo.Text == "" || txtFrom_title.Text == "" || txtTo_title.Text == "")
                    {
                        Utilities.SetMessage(lblMessage, " Enter account code   ", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        validated = false;
                    }
                }

                // Cost-centre codes and titles are required in both account modes.
                if (CostOfCenterCheckListFrom.Text == "" || CostOfCenterCheckListTo.Text == "" || titleFromCC.Text == "" || titleToCC.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Cost Centre code can not be empty  ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    validated = false;
                }


                // Periods are compared as numbers, so "from" equal to "to" passes and only a
                // from-period after the to-period fails.
                dd = Convert.ToDecimal(ddlFrom.SelectedValue);
                ff = Convert.ToDecimal(ddlTo.SelectedValue);

                if (dd > ff)
                {
                    Utilities.SetMessage(lblMessage, " TO period should be greater than FROM period  ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    validated = false;
                }

                if (RBAccount.SelectedValue == "1")
                {
                    // Counts rows whose CheckBox1 is ticked among the items the grid currently
                    // holds. Discrete mode needs at least one.
                    var itemlist = GCOA_Discrete.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((CheckBox)r.FindControl("CheckBox1")).Checked);
                    if (itemlist == 0)
                    {
                        Utilities.SetMessage(lblMessage, " Please select Discrete Account(s) to view Report  ", (MessageType)MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        validated = false;
                    }
                   
                }


                #endregion


            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return validated;
        }

        public DataSet GetSetvalue()
        {
            DataSet dsData = new DataSet();


            try
            {
                #region Parameters
                string fieldCondition = string.Empty;
                List<object> parameters = new List<object>();
                int paramCounter = 0;

                #endregion




                #region Gettting Condition

                string currency;
                string convertedCostCodeFrom="";
                string convertedCostCodeTo="";
                // The selected index, not the value, decides the currency filter; see the "all"
                // item inserted in Page_Load.
                int id = ddl_Currency.SelectedIndex;
                currency = id.ToString();
                string _CostCentreFrom = CostOfCenterCheckListFrom.Text;
                string _CostCentreTo = CostOfCenterCheckListTo.Text;
                
                string _AccCodeFrom = ChartOfAccountCheckListFrom.Text;
                string _AccCodeTo = ChartOfAccountCheckListTo.Text;

                // Account codes drop their dashes before being compared with VD_ACC_CODE, e.g.
                // "1-02-003" becomes "102003".
                string  convertedCodeFrom = _AccCodeFrom.Replace("-", string.Empty);
                string  convertedCodeTo = _AccCodeTo.Replace("-", string.Empty);

                if (!string.IsNullOrEmpty(fieldCondition))
                {

                    fieldCondition = fieldCondition + " and (VD_VCHR_PER >=@"
                    + (paramCounter++).ToString() + " and VD_VCHR_PER <=@"
                    + (paramCounter++).ToString()
                    + ")";

                    fieldCondition = fieldCondition + " and (VD_YEAR =@"
                    + (paramCounter++).ToString()
                    + ")";

                    parameters.Add(Convert.ToDecimal(ddlFrom.SelectedValue));

                    parameters.Add(Convert.ToDecimal(ddlTo.SelectedValue));

                    parameters.Add(UXUtilities.Curr_Year);
                }
                else
                {

                    // With paramCounter starting at 0, this gives "(VD_VCHR_PER >=@0 and
                    // VD_VCHR_PER <=@1)" and then "and (VD_YEAR =@2)". The three Adds below supply
                    // from-period, to-period and current year in that order.
                    fieldCondition = fieldCondition + "  (VD_VCHR_PER >=@"
                    + (paramCounter++).ToString() + " and VD_VCHR_PER <=@"
                    + (paramCounter++).ToString()
                    + ")";

                    fieldCondition = fieldCondition + " and (VD_YEAR =@"
                    + (paramCounter++).ToString()
                    + ")";

                    parameters.Add(Convert.ToDecimal(ddlFrom.SelectedValue));

                    parameters.Add(Convert.ToDecimal(ddlTo.SelectedValue));

                    parameters.Add(UXUtilities.Curr_Year);

                }

                if (currency != "0")
                {


                    // Finds the currency row by its displayed title, doubling any single quote so
                    // the DataView filter expression stays valid, and takes the first match's
                    // CR_CODE.
                    _dsReportingCurrency.Tables[0].DefaultView.RowFilter = "CR_TITLE ='"
                                  + this.ddl_Currency.SelectedItem.Text.Replace("'", "''") + "'";

                    System.Data.DataTable dt = _dsReportingCurrency.Tables[0].DefaultView.ToTable();

                    string currencyID = dt.Rows[0]["CR_CODE"].ToString();

                    if (!string.IsNullOrEmpty(fieldCondition))
                    {
                            // With a currency chosen this becomes @3, which shifts the cost-centre
                            // placeholders to @4 and @5; without one they are @3 and @4.
                            fieldCondition = fieldCondition + " and (VD_CURR_CODE =@"
                             + (paramCounter++).ToString()
                             + ")";

                            parameters.Add(currencyID);
                    }
                    else
                    {

                        fieldCondition = fieldCondition + " (VD_CURR_CODE =@"
                        + (paramCounter++).ToString()
                        + ")";

                        parameters.Add(currencyID);

                    }


                    
                    
                }


                if (CostOfCenterCheckListFrom.Text != "" || CostOfCenterCheckListTo.Text !="")
                {



                    convertedCostCodeFrom = _CostCentreFrom;
                    convertedCostCodeTo = _CostCentreTo;

                    // Cost-centre codes drop their dashes in the same way before the range
                    // comparison.
                    convertedCostCodeFrom = convertedCostCodeFrom.Replace("-", string.Empty);
                    convertedCostCodeTo = convertedCostCodeTo.Replace("-", string.Empty);

                    if (!string.IsNullOrEmpty(fieldCondition))
                    {
                        
                        fieldCondition = fieldCondition + " and (VD_COSTCNTR_CODE  >=@"
                        + (paramCounter++).ToString() + " and VD_COSTCNTR_CODE <=@"
                        + (paramCounter++).ToString()
                        + ")";

                        parameters.Add(convertedCostCodeFrom);

                        parameters.Add(convertedCostCodeTo);
                    }
                    else
                    {

                        fieldCondition = fieldCondition + "  (VD_COSTCNTR_CODE  >=@"
                        + (paramCounter++).ToString() + " and VD_COSTCNTR_CODE <=@"
                        + (paramCounter++).ToString()
                        + ")";

                        parameters.Add(convertedCostCodeFrom);

                        parameters.Add(convertedCostCodeTo);

                    }


                }
                if (RBAccount.SelectedValue == "0")
                {       
                if (!string.IsNullOrEmpty(fieldCondition))
                {
                    // Range mode adds two more placeholders for the dash-stripped account codes,
                    // numbered after whatever clauses came before.
                    fieldCondition = fieldCondition + " and (VD_ACC_CODE  >=@"
                    + (paramCounter++).ToString() + " and VD_ACC_CODE <=@"
                    + (paramCounter++).ToString()
                    + ")";

                    parameters.Add(convertedCodeFrom);

                    parameters.Add(convertedCodeTo);
                }
                else
                {

                    fieldCondition = fieldCondition + "  (VD_ACC_CODE  >=@"
                    + (paramCounter++).ToString() + " and VD_ACC_CODE <=@"
                    + (paramCounter++).ToString()
                    + ")";

                    parameters.Add(convertedCodeFrom);

                    parameters.Add(convertedCodeTo);

                     }
                }
                else if (RBAccount.SelectedValue == "1")
                {

                    string s1 = "";
                    string s2 = "";
                    string s3 = "";
                    string account_cd = "";
                    string accnt_Codes = "";

                    // Each ticked row adds one "(VD_ACC_CODE =@n)" clause followed by "OR", plus
                    // its code in a comma list. Codes come from the grid's data key as stored,
                    // with no dash removal.
                    foreach (GridDataItem item in GCOA_Discrete.MasterTableView.Items)
                    {
                        CheckBox chk = item.FindControl("CheckBox1") as CheckBox;
                        if (chk != null && chk.Checked)
                        {

                            s2 = item.GetDataKeyValue("CA_ACC_CODE").ToString();

                            // ")".Trim() only trims the closing bracket; the leading space keeps
                            // the joined clauses apart.
                            s3 = s3 + " (VD_ACC_CODE =@" + (paramCounter++).ToString()
                                + ")".Trim() + "OR";

                            s1 = s1 + s2 + ",";
                            
                            account_cd = s1.Length > 0 ? s1.Remove(s1.Length - 1, 1) : string.Empty;
                        }
                    }

                    // Splitting the comma list gives one code per OR clause, in the same order as
                    // their placeholders.
                    string[] new_account_codes = account_cd.Split(',');
                    // Drops the trailing "OR". For two ticked accounts with paramCounter at 5, s3
                    // ends as " (VD_ACC_CODE =@5)OR (VD_ACC_CODE =@6)".
                    accnt_Codes = s3.Length > 0 ? s3.Remove(s3.Length - 2, 2) : string.Empty;


                    if (!string.IsNullOrEmpty(fieldCondition))
                    {
                        // accnt_Codes is bracketed, so "and" applies to the whole OR list.
                        fieldCondition = fieldCondition + " and (" + accnt_Codes + ")";
                        parameters.AddRange(new_account_codes);
                    }
                    else
                    {
                        fieldCondition = fieldCondition + accnt_Codes;
                        parameters.Add(new_account_codes);
                    }

                }
                #endregion

               
              

                // The period values are also passed separately from the condition text. The first
                // table is renamed so it matches the name the report file expects.
                dsData = (DataSet)tl.RptCostCentreHistorySelection(fieldCondition, parameters.ToArray(),ddlFrom.SelectedValue,ddlTo.SelectedValue).GetMaster();
                if (dsData != null && dsData.Tables.Count > 0)
                    dsData.Tables[0].TableName = "CostCentreHistorySelection";
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

           
            return dsData;
        }
        /// <summary>
        /// Stores the level widths in session, validates, builds the data, then fills and hands off
        /// the report. Any exception is logged and shown in the error label.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {

            try
            {


                DataSet dsData = new DataSet();

                levelWidth = _bl.GetCOALevelsWidth();

                Session["LevelWidth"] = levelWidth;

                bool isValid = Validates();

                if (isValid)
                {

                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                    imgerror.Visible = false;


                    dsData = GetSetvalue();


                   

                    // Only a non-empty first table leads to a report; otherwise the "no record"
                    // message is shown. If GetSetvalue returned a DataSet with no tables, this
                    // line throws and the catch below reports it.
                    if (dsData.Tables[0].Rows.Count > 0)
                    {
                        string path = Server.MapPath("~/Reports/MainReports/CostCentreHistory-Selection.rpt");
                        rd.Load(path);
                        rd.SetDataSource(dsData);

                        string currentYear = UXUtilities.Curr_Year;
                        // Keeps the year string from its third character onward, so a four-digit
                        // year becomes its last two digits. This requires the string to have at
                        // least two characters.
                        string year = currentYear.ToString().Substring(2);

                        string costCenter = "From Cost Centre : " + CostOfCenterCheckListFrom.Text + "To " + CostOfCenterCheckListTo.Text;

                        string accountTitle = "Account :From " + ChartOfAccountCheckListFrom.Text + "To " + ChartOfAccountCheckListTo.Text;
                         
                        // Uses the period titles shown in the lists, not their CL_PER values, each
                        // followed by the current year.
                        string Period = "Period : From   " + ddlFrom.SelectedItem.Text + "  " + UXUtilities.Curr_Year
                            + "  To  " + ddlTo.SelectedItem.Text + "  " + UXUtilities.Curr_Year;
                        
                        rd.SetParameterValue("CostCentre", costCenter);
                        rd.SetParameterValue("AccCodeFrom", accountTitle);
                        rd.SetParameterValue("Period", Period);
                        rd.SetParameterValue("Footer", version);
                        rd.SetParameterValue("Year", year);
                        

                        #region Genereate & Register Script to Open Report Print Window

                        // A fresh GUID key per click keeps separate report requests in one session
                        // apart.
                        Guid g = Guid.NewGuid();
                        Session[g.ToString()] = rd;

                        
                        // The key is passed to the client-side showAlert function, which gets the
                        // report from the session on the browser side.
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + g.ToString() + "');", true);
            

                        #endregion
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
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }


        }
    }
}
