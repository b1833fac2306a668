/*
 * Builds the Fund Utilization report page: it collects the filters, turns them into parameterized
 * filter strings, fetches the rows, and opens a Crystal report. The filters are a date range, one
 * chart-of-account code, voucher types picked in a custom-paged grid, posted and verified status,
 * an optional voucher-number range and a currency. OnInit wires the account checklist so that
 * picking an account fills txtFrom_title, which is later sent along as the account title. The
 * first request sets default dates, binds the voucher-type grid (headed by a synthetic "****" row)
 * and binds both currency lists. On the report button, btn_Click validates the input and calls
 * GetSetvalue, which builds matching filter strings and masks the account codes in the result.
 * btn_Click then loads FundUtilization.rpt, sets its parameters and leaves the report in Session
 * under a new GUID for the client script showAlert.
 */
using System;
using System.Web.UI;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Collections.Generic;
using CrystalDecisions.Shared;
using alroRex.UserControls.CustomDrivedControls;
using iSherp_Core;

namespace alroRex.GL
{
    public partial class FundUtilizationrpt : System.Web.UI.Page
    {
        /// <summary>
        /// Loaded and given parameters in btn_Click, then placed in Session under a GUID key, so it
        /// outlives this page instance.
        /// </summary>
        CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        /// <summary>
        /// Supplies the rate-type list that fills both currency drop-downs on the first request.
        /// </summary>
        iSherp_Core.GL.IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();

        private string currentyear = UXUtilities.Curr_Year;
        private int[] levelWidth = new int[31];
        private string siteCode = UXUtilities.SiteCode;
        private string User = UXUtilities.User;
        private string version = UXUtilities.RptYearEndFooter;

        private string value = "";
        private string getCode = "";

        int[] levelWidth_CC = new int[20];
        int[] levelWidth_SCOA = new int[31];
        string SecAccCode = string.Empty;
        private string currencycode;

        /// <summary>
        /// Keeps a DataSet in ViewState across postbacks; the getter returns null until a value has
        /// been assigned, and the DataSet must be serializable for ViewState.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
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
        /// Event handlers are not kept between requests, so the account checklist's setvalue event
        /// is wired here on every request, before postback events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        iSherp_Core.GL.IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
        iSherp_Core.GL.IBLBankReconciliation BnkRecon_BL = new GLSetup.BankReconciliation_BL();
        iSherp_Core.GL.IBLSecChartOfAccount Sec_BL = new GLSetup.SecChartOfAccount_BL();
        iSherp_Core.GL.IBLCostOfCenters _cst_cntr_bl = new GLSetup.CostCenters();
        iSherp_Core.GL.IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Its GetFundUtilization call, made in GetSetvalue, returns the rows the report is built
        /// from.
        /// </summary>
        iSherp_Core.GL.IBLFundUtilization PS_rptCA = new GLSetup.BLFundUtilization();
        iSherp_Core.GL.RptIBLCostOfCenters filter = new GLSetup.RptCostCenters();
        iSherp_Core.GL.RptIBLChartOfAccount filterCOA = new GLSetup.RptChartOfAccount();
        iSherp_Core.IEnvelope _Envelope = new iSherp_Core.Envelope();

        System.Collections.ArrayList myList = new System.Collections.ArrayList();
        private DataSet _dsSelectedRow1 = new DataSet();
        DataTable dt = new DataTable("Values");

        ///<summary>
        /// Page Methods(Independent)
        ///</summary>
        public void GVchrTypeGridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.GL.IBLVoucherType _bls)
        {
            // Fills a grid with one page of voucher types using custom paging: it reads the grid's
            // current filter values and page position, asks the business object for that page, and
            // binds only that page.
            iSherp_Core.IEnvelope map = new iSherp_Core.Envelope();

            #region Objects Assignment
            Telerik.Web.UI.RadGrid grid = GridID;
            string VT_CODE = FilterColumnCode;
            string VT_TITLE = FilterColumnDescri;
            string Code = grid.MasterTableView.Columns.FindByUniqueName(VT_CODE).CurrentFilterValue;
            string Description = grid.MasterTableView.Columns.FindByUniqueName(VT_TITLE).CurrentFilterValue;
            int pageIndex = grid.CurrentPageIndex;
            int pageSize = grid.PageSize;
            #endregion

            #region Method Invoking
            // The page index, page size and the current filter text of the code and title columns
            // all go to the business object, so filtering and paging are done on its side rather
            // than in the grid.
            map = _bls.GridPopulationResult(pageIndex, pageSize, Code, Description);
            #endregion

            #region Adapt all data returning from business rule

            DataSet _ds = (DataSet)map.GetMaster();
            // The envelope's master holds the page DataSet and its detail holds the total record
            // count; the unboxing cast throws if the detail is not an int.
            int totalRec = (int)map.GetDetail();

            #endregion

            // VirtualItemCount carries the total so the pager counts pages over all records while
            // only the current page is bound; for example 95 records at page size 10 give 10
            // pages.
            grid.VirtualItemCount = totalRec;
            grid.AllowPaging = true;
            grid.AllowCustomPaging = true;
            grid.DataSource = _ds;
        }

        /// <summary>
        /// Raised through the setvalue event wired in addEventHandlers; it copies the chosen
        /// account's title into txtFrom_title, and GetSetvalue later passes that title as Dep. If
        /// sender is not a ChartOfAccountCheckList, the as cast yields null and the next line
        /// throws.
        /// </summary>
        protected void VD_CODE_TextChangedFrom(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList _VD_CODE = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
            txtFrom_title.Text = _VD_CODE.Coa_title;
            Telerik.Web.UI.RadTextBox titleBox = (Telerik.Web.UI.RadTextBox)this.FindControl("txtFrom_title");


        }

        void addEventHandlers()
        {
            ChartOfAccountCheckListFrom.setvalue += new EventHandler(VD_CODE_TextChangedFrom);
        }
        /// <summary>
        /// Page Events
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included: it sets the master page title and shows
            // the content column.
            System.Web.UI.HtmlControls.HtmlGenericControl content_title = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contenttitle");
            content_title.InnerText = "Fund Utilization";
            System.Web.UI.HtmlControls.HtmlGenericControl contentcolumn = (System.Web.UI.HtmlControls.HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(Master, 0, 5, 30);
            UXUtilities.ShowGroups(Master, 0);
            iSherp_Core.GL.IBLVoucher vchr_BL = new GLSetup.Voucher_BL();

            // Defaults and bindings happen only on the first request; on postbacks the grid
            // rebinds through NeedDataSource and the drop-downs keep their items through view
            // state.
            if (!IsPostBack)
            {
                dt_from.SelectedDate = UXUtilities.ActiveMonthStartDate;
                dt_To.SelectedDate = UXUtilities.ActiveMonthEndDate;

                #region Master Grid

                #region Invoke Custom Population Method
                // Binds the grid for the first time; selecting item 0 preselects the "All Voucher
                // Type" row that GridPopulationCustomPaging inserts at the top.
                GridPopulationCustomPaging("VT_CODE", "VT_TITLE", VchrTypeGrid, vchr_BL);
                VchrTypeGrid.DataBind();
                if (VchrTypeGrid.MasterTableView.Items.Count > 0)
                {
                    VchrTypeGrid.MasterTableView.Items[0].Selected = true;
                }
                #endregion

                #endregion

                // Both currency lists are bound from the same rate-type rows, and only when the
                // first table has at least one row; otherwise both stay empty.
                DataSet _ds = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                if (_ds.Tables[0] != null && _ds.Tables[0].Rows.Count > 0)
                {
                    dll_Currency.DataSource = _ds;
                    dll_Currency.DataValueField = "CR_CODE";
                    dll_Currency.DataTextField = "CR_TITLE";
                    dll_Currency.DataBind();
                    // Only the first list gets "All Currencies" at index 0, so its positions are
                    // one ahead of the data rows. GetSetvalue skips the currency filter at index
                    // 0, and btn_Click passes this index as CurrConvert.
                    dll_Currency.Items.Insert(0, "All Currencies");
                    dll_Currency.SelectedIndex = 0;


                    dll_Currency2.DataSource = _ds;
                    dll_Currency2.DataValueField = "CR_CODE";
                    dll_Currency2.DataTextField = "CR_TITLE";
                    dll_Currency2.DataBind();
                    dll_Currency2.SelectedIndex = 0;

                }
            }
        }

        /// <summary>
        /// The grid raises this whenever it needs data on a postback, such as paging or filtering,
        /// and the same custom-paging population runs again.
        /// </summary>
        protected void VouchrType_Discrete_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("VT_CODE", "VT_TITLE", VchrTypeGrid, vchr_BL);
        }

        /// <summary>
        /// Works like GVchrTypeGridPopulationCustomPaging, but also sends the user id and company
        /// code, and puts a synthetic "all" row at the top of the bound table.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.GL.IBLVoucher _bls)
        {
            iSherp_Core.IEnvelope map = new iSherp_Core.Envelope();
            #region Objects Assignment
            Telerik.Web.UI.RadGrid grid = GridID;
            string VT_CODE = FilterColumnCode;
            string VT_TITLE = FilterColumnDescri;

            string Code = grid.MasterTableView.Columns.FindByUniqueName(VT_CODE).CurrentFilterValue;
            string Description = grid.MasterTableView.Columns.FindByUniqueName(VT_TITLE).CurrentFilterValue;
            int pageIndex = grid.CurrentPageIndex;
            int pageSize = grid.PageSize;
            string userId = UXUtilities.User_ID;
            string compCode = UXUtilities.CompanyCode;


            #endregion

            #region Method Invoking
            map = _bls.GridPopulationResult(pageIndex, pageSize, Code, Description, userId, compCode);

            #endregion

            #region Add all voucher type in Empty Row
            DataSet _ds = (DataSet)map.GetMaster();
            int totalRec = (int)map.GetDetail();
            // The result table must be named GL_VCHRTYPE and have every column set below; the
            // DataRow indexer throws an ArgumentException for a missing column.
            DataTable dt = _ds.Tables["GL_VCHRTYPE"];

            // The code "****" stands for all voucher types; when it is the only selection,
            // GetSetvalue sends no voucher-type list.
            System.Data.DataRow newRow = dt.NewRow();
            newRow["VT_CODE"] = "****";
            newRow["VT_TITLE"] = "All Voucher Type";
            newRow["VT_AUTO_NO"] = string.Empty;
            newRow["VT_INIT_AT_PER_END"] = string.Empty;
            newRow["VT_DFLT_NARRATION"] = string.Empty;
            newRow["VT_SHOW_VCHRNUMBER"] = string.Empty;
            newRow["VT_DFLT_ACCOUNT"] = string.Empty;
            newRow["VT_F2_DESC"] = string.Empty;
            newRow["VT_F3_DESC"] = string.Empty;
            newRow["VT_F4_DESC"] = string.Empty;
            newRow["VT_F5_DESC"] = string.Empty;
            newRow["VT_F6_DESC"] = string.Empty;
            newRow["VT_F7_DESC"] = string.Empty;
            newRow["VT_F8_DESC"] = string.Empty;
            newRow["VT_F9_DESC"] = string.Empty;
            newRow["VT_F10_DESC"] = string.Empty;
            newRow["VT_F11_DESC"] = string.Empty;
            newRow["VT_F12_DESC"] = string.Empty;
            newRow["VT_F2_DESC_ARB"] = string.Empty;
            newRow["VT_F3_DESC_ARB"] = string.Empty;
            newRow["VT_F4_DESC_ARB"] = string.Empty;
            newRow["VT_F5_DESC_ARB"] = string.Empty;
            newRow["VT_F6_DESC_ARB"] = string.Empty;
            newRow["VT_F7_DESC_ARB"] = string.Empty;
            newRow["VT_F8_DESC_ARB"] = string.Empty;
            newRow["VT_F9_DESC_ARB"] = string.Empty;
            newRow["VT_F10_DESC_ARB"] = string.Empty;
            newRow["VT_F11_DESC_ARB"] = string.Empty;
            newRow["VT_F12_DESC_ARB"] = string.Empty;
            newRow["VT_SHORT_NAME"] = string.Empty;
            newRow["VTU_VERLVL"] = string.Empty;
            newRow["VTU_USRID"] = string.Empty;
            newRow["VT_ACTIVE"] = string.Empty;
            newRow["VT_LINKSITE"] = string.Empty;
            newRow["VT_SYSTYPE"] = string.Empty;

            // The row is inserted at position 0 each time the grid is populated, so every page
            // shown, not only the first, starts with it.
            dt.Rows.InsertAt(newRow, 0);
            #endregion

            grid.VirtualItemCount = totalRec;
            grid.AllowPaging = true;
            grid.AllowCustomPaging = true;
            grid.DataSource = dt;
        }

        /// <summary>
        /// Validates the dates and the account, builds the data through GetSetvalue, and opens the
        /// report only when rows come back. Any exception is logged and its message is shown in
        /// lblMessage.
        /// </summary>
        protected void btn_Click(object sender, EventArgs e)
        {
            try
            {
                string defaultUser = "";
                string dtFrom = dt_from.SelectedDate.ToString(); ;
                string dtTo = dt_To.SelectedDate.ToString();
                // A nullable date without a value converts to an empty string, so this test
                // catches a picker that was left unset.
                if (dtFrom == "" || dtTo == "")
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Please select dates.", iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }
                else
                {
                    // Rejects a range only when From is later than To; equal dates are allowed and
                    // give a one-day report.
                    if (Convert.ToDateTime(dt_from.SelectedDate.ToString()) > Convert.ToDateTime(dt_To.SelectedDate.ToString()))
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "From date can not be less then To date.", iSherp_Core.MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        return;
                    }
                }

                // An account code is required, because GetSetvalue filters VD_ACC_CODE by equality
                // with it.
                if (ChartOfAccountCheckListFrom.Text=="")
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "Please select chart of account.", iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    return;
                }

                foreach (Telerik.Web.UI.GridDataItem item in (VchrTypeGrid.SelectedItems))
                {
                    if (defaultUser.Length > 0 && defaultUser != "****")
                    {
                        defaultUser = defaultUser + "," + item.GetDataKeyValue("VT_CODE").ToString() ?? "";
                    }
                    else
                    {
                        defaultUser = item.GetDataKeyValue("VT_CODE").ToString() ?? "";
                    }
                }
                DataSet _ds = new DataSet();
                lblMessage.Text = "";
                lblMessage.Visible = false;
                imgerror.Visible = false;              
                _ds = GetSetvalue();
                // A zero-row result, including the cleared DataSet that GetSetvalue returns after
                // an error, shows the no-record message instead of opening the report.
                if (_ds.Tables[0].Rows.Count > 0)
                {

                    string path = Server.MapPath("~/Reports/MainReports/FundUtilization.rpt");
                    rd.Load(path);
                    rd.SetDataSource(_ds);
                    if (getCode == "****")
                    {
                        value = "All";
                    }
                    else
                    {
                        value = getCode;
                    }
                    
                    // Dates are formatted dd-MMM-yyyy, and the header names both the filter
                    // currency and the display currency; reading .Value is reached only after the
                    // empty-date check above.
                    string subHeader1 = "(From:" + dt_from.SelectedDate.Value.ToString("dd-MMM-yyyy") + " To " + dt_To.SelectedDate.Value.ToString("dd-MMM-yyyy") +  "," + dll_Currency.SelectedItem.Text + " Data in "+    dll_Currency2.SelectedItem.Text;
                    string gltag1 = ChartOfAccountCheckListFrom.Text;
                    string subHeader2 = "( For A/c Code: "+gltag1+")";
                    string footer = version + "  -  " + (DateTime.Now).ToString("dd/MM/yyyy") + " " + (DateTime.Now).ToString("HH: mm:ss") + "  User: " + User;
                    rd.SetParameterValue("SubHeader1", subHeader1);
                    rd.SetParameterValue("SiteCode", siteCode);
                    rd.SetParameterValue("SubHeader2", subHeader2);
                    rd.SetParameterValue("Footer", footer);

                    // Currency gets the 1-based position of the display currency, since
                    // dll_Currency2 has no "All" entry. CurrConvert gets the filter currency
                    // index, where 0 means All Currencies. For example, the second currency chosen
                    // in both lists gives Currency = 2 and CurrConvert = 2.
                    rd.SetParameterValue("Currency", dll_Currency2.SelectedIndex + 1);
                    rd.SetParameterValue("CurrConvert", dll_Currency.SelectedIndex);
                    // The three option flags are passed as booleans; CheckBox2_CheckedChanged
                    // clears the first two whenever ClubAcc is checked.
                    rd.SetParameterValue("DateVchr", chk_VchrDate.Checked);
                    rd.SetParameterValue("CheqNarr", chk_CheqNarr.Checked);
                    rd.SetParameterValue("ClubAcc", chk_ClubAcc.Checked);
                    // The raw range is also passed as DateTime values, separate from the formatted
                    // sub-header text.
                    rd.SetParameterValue("frmDate", Convert.ToDateTime(dt_from.SelectedDate.ToString()));
                    rd.SetParameterValue("toDate", Convert.ToDateTime(dt_To.SelectedDate.ToString()));
                    iSherp_Core.Utilities.SetMessage(lblMessage,"", iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = false;
                    lblMessage.Visible = false;
                    imgerror.Visible = false ;
                    // Each report is stored under a fresh GUID, so several reports opened in one
                    // session do not overwrite each other; the startup script hands that key to
                    // showAlert.
                    String key = Guid.NewGuid().ToString();
                    Session[key] = rd;      
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + key + "');", true);


                }
                else
                {
                    iSherp_Core.Utilities.SetMessage(lblMessage, "No record found on selected criteria.", iSherp_Core.MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }

            }
            catch (Exception ex)
            {
                // Logs the exception and shows its message in the same label used for validation
                // errors.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Builds two parallel parameterized filter strings plus their value lists, calls the fund
        /// utilization business method, and replaces each row's account code with its masked
        /// display form. On error it shows the message and returns the cleared DataSet.
        /// </summary>
        public DataSet GetSetvalue()
        {


            lblMessage.Text = "";
            lblMessage.Visible = false;
            imgerror.Visible = false;

            DataSet _ds = new DataSet();
            DataTable dtPar = new DataTable();
            try
            {
                // qry1 and qry2 are separate placeholder counters for the two filter strings. Each
                // append uses post-increment, so a placeholder's number always equals its value's
                // position in the matching list; with posted and currency filters that gives @0
                // from, @1 to, @2 account, @3 posted, @4 currency.
                int qry1 = 0;
                int qry2 = 0;
                string vch = "";
                string Dep = "";
                string qrytxt1 = "";
                string qrytxtRVD = "";
                string defaultUser = "";

                #region Parameters for General Ledger

                // The account title placed in txtFrom_title by VD_CODE_TextChangedFrom is passed
                // on unchanged as Dep.
                Dep = txtFrom_title.Text;

                // Parameters Lists for Total Query String
                List<object> qry1Param = new List<object>();
                List<object> qry2Param = new List<object>();
                

             
                string frmDate = dt_from.SelectedDate.ToString();
                string toDate = dt_To.SelectedDate.ToString();

                #region Up Radio Button Label Selection

                // Inclusive date range on VD_DT; every condition below is added to both strings in
                // the same order so the two lists stay in step.
                qrytxt1 = qrytxt1 + " (VD_DT >= @" + qry1++ + "" + "  and VD_DT <= @" + qry1++ + ")";
                qry1Param.Add(Convert.ToDateTime(frmDate));
                qry1Param.Add(Convert.ToDateTime(toDate));

                qrytxtRVD = qrytxtRVD + " (VD_DT >= @" + qry2++ + "" + "  and VD_DT <= @" + qry2++ + ")";
                qry2Param.Add(Convert.ToDateTime(frmDate));
                qry2Param.Add(Convert.ToDateTime(toDate));

                #endregion

                #region Query Strings Adding
                //Extract Account Codes to pass to Query.
                string AccFromText;

                AccFromText = ChartOfAccountCheckListFrom.Text;

                qrytxt1 = qrytxt1 + " AND (VD_ACC_CODE= @" + qry1++ + ")";
                // Hyphens are removed so the masked code shown in the checklist compares against
                // the stored plain code; for example "01-02-0003" becomes "01020003".
                qry1Param.Add(AccFromText.Replace("-", string.Empty));

                qrytxtRVD = qrytxtRVD + " AND (VD_ACC_CODE= @" + qry2++ + ")";
                qry2Param.Add(AccFromText.Replace("-", string.Empty));

                //VT CODE
                foreach (Telerik.Web.UI.GridDataItem item in (VchrTypeGrid.SelectedItems))
                {
                    // Joins the selected VT codes with commas. A leading "****" is replaced by the
                    // next code, so "****", "JV", "BV" gives "JV,BV", while "****" alone stays
                    // "****".
                    if (defaultUser.Length > 0 && defaultUser != "****")
                    {
                        defaultUser = defaultUser + "," + item.GetDataKeyValue("VT_CODE").ToString() ?? "";
                    }
                    else
                    {
                        defaultUser = item.GetDataKeyValue("VT_CODE").ToString() ?? "";
                    }
                }
                // When only the "****" row is selected, vch stays empty, meaning no voucher-type
                // restriction.
                if (defaultUser != "****")
                {
                    vch = defaultUser;
                }

                //Posted/NonPosted
                if (ddl_Posted.SelectedIndex > 0)
                {
                    // Index 0 means no filter; index 1 compares VD_PST_TAG with "0" and index 2
                    // with "1". The verified filter below maps ddl_Verified the same way onto
                    // VD_VERIFIED.
                    qrytxt1 = qrytxt1 + " and (VD_PST_TAG = @" + qry1++ + ")";
                    qry1Param.Add((ddl_Posted.SelectedIndex - 1).ToString());

                    qrytxtRVD = qrytxtRVD + " and (VD_PST_TAG = @" + qry2++ + ")";
                    qry2Param.Add((ddl_Posted.SelectedIndex - 1).ToString());
                }

                //Verified/NonVerified
                if (ddl_Verified.SelectedIndex > 0)
                {
                    qrytxt1 = qrytxt1 + " and (VD_VERIFIED = @" + qry1++ + ")";
                    qry1Param.Add((ddl_Verified.SelectedIndex - 1).ToString());

                    qrytxtRVD = qrytxtRVD + " and (VD_VERIFIED = @" + qry2++ + ")";
                    qry2Param.Add((ddl_Verified.SelectedIndex - 1).ToString());
                }
                           
                //Voucher Range Filter
                if (rdb_Vchr.SelectedIndex == 1)
                {
                    // Applies only when the second radio option is chosen; the range ends are
                    // passed as the text the user typed.
                    qrytxt1 = qrytxt1 + " and (VD_VCHR_NO >= @" + qry1++ + " and VD_VCHR_NO <= @" + qry1++ + ")";
                    qry1Param.Add(txt_VchrFrom.Text);
                    qry1Param.Add(txt_VchrTo.Text);

                    qrytxtRVD = qrytxtRVD + " and (VD_VCHR_NO >= @" + qry2++ + " and VD_VCHR_NO <= @" + qry2++ + ")";
                    qry2Param.Add(txt_VchrFrom.Text);
                    qry2Param.Add(txt_VchrTo.Text);
                }

                if (dll_Currency.SelectedIndex > 0 )
                {

                    // Index 0 is "All Currencies" and adds no condition; any other index filters
                    // on the selected CR_CODE value.
                    qrytxt1 = qrytxt1 + " and VD_CURR_CODE = @" + qry1++;
                    qry1Param.Add(dll_Currency.SelectedValue.ToString());

                    qrytxtRVD = qrytxtRVD + " and VD_CURR_CODE = @" + qry2++;
                    qry2Param.Add(dll_Currency.SelectedValue.ToString());
                }
                #endregion
                // The result's master is a DataSet whose first table holds the report rows; a null
                // master is returned as is.
                _ds = (DataSet)PS_rptCA.GetFundUtilization(qrytxt1, qry1Param.ToArray(), qrytxtRVD, qry2Param.ToArray(), vch, Dep).GetMaster();
                if (_ds != null)
                {
                    foreach (DataRow dr in _ds.Tables[0].Rows)
                    {
                        // Each account code is looked up in the chart of accounts to get its
                        // level, then masked using the level widths kept in Session["LevelWidth"].
                        // This is one lookup per row, and a code with no chart entry throws at
                        // Rows[0] and lands in the catch.
                        string coaCode = dr["VD_ACC_CODE"].ToString();
                        DataSet _dsCOA = (DataSet)_bl.GetDataByCode(coaCode).GetMaster();
                        string coaLvl = _dsCOA.Tables[0].Rows[0]["CA_LVL"].ToString();
                        string mask = iSherp_Core.Utilities.GenerateMask(coaCode, int.Parse(coaLvl), (Session["LevelWidth"] as int[]));
                        dr["VD_ACC_CODE"] = mask;
                        // Accepting changes after each edit leaves the table with no pending
                        // modifications when it is handed to the report.
                        _ds.Tables[0].AcceptChanges();
                    }
                }
                else
                {
                    return _ds;
                }


                #endregion
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                _ds.Clear();
            }
            // If an exception is caught, the message is shown and the DataSet is returned with
            // all its rows cleared.
            return _ds;
        }
    
   

        /// <summary>
        /// Option 0 disables and empties both range boxes, so earlier values cannot reach the
        /// report; any other option enables them and makes them editable.
        /// </summary>
        protected void rdb_Vchr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdb_Vchr.SelectedIndex == 0)
            {
                txt_VchrFrom.Enabled = false;
                txt_VchrTo.Enabled = false;
                txt_VchrFrom.Text = "";
                txt_VchrTo.Text = "";
            }
            else
            {
                txt_VchrFrom.Enabled = true;
                txt_VchrTo.Enabled = true;
                txt_VchrFrom.ReadOnly = false;
                txt_VchrTo.ReadOnly = false;
            }

        }

        /// <summary>
        /// Clubbing accounts excludes the cheque-narration and voucher-date options: checking it
        /// clears and disables both, and unchecking it only re-enables them without restoring
        /// earlier values.
        /// </summary>
        protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_ClubAcc.Checked == true)
            {
                chk_CheqNarr.Checked = false;
                chk_CheqNarr.Enabled = false;
                chk_VchrDate.Checked = false;
                chk_VchrDate.Enabled = false;
            }
            else
            {
                chk_CheqNarr.Enabled = true;
                chk_VchrDate.Enabled = true;
            }
        }

    }
}
