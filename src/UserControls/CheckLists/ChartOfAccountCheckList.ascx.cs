/*
 * Shows a chart-of-accounts picker: a Telerik RadGrid inside an AJAX modal popup, whose
 * double-clicked row is copied into public properties and announced through the setvalue event.
 * Account rows come from the chart-of-accounts business layer and are cached in two places: on the
 * master page's COAEnv and in this control's ViewState through _allrecords. Later loads and column
 * filters page through that cache instead of refetching. Paging is custom: each bind sets
 * VirtualItemCount to the full row count and hands the grid only the current page's rows through
 * CurrentPageRows. The type, activity and nature selectors instead refetch the accounts and
 * rebuild the cache in FilteringGridView.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core.GL;
using iSherp_Core;
using AjaxControlToolkit;
using GLSetup;
using System.Data;

namespace alroRex.UserControls.CheckLists
{
    /// <summary>
    /// Public fields and properties are the control's interface to its host page. Inputs such as
    /// SetCompanyCode, SetSiteCode, CompanySetupTag and initpro steer loading, and outputs such as
    /// Coa_code, Coa_title and IsNegative carry the picked row. Plain fields are rebuilt with the
    /// control on each request, so only values set during the current request are seen.
    /// </summary>
    public class ChartOfAccountCheckList : System.Web.UI.UserControl
    {
        #region MemberVariables
        /// <summary>
        /// Built up by FilteringGridView from the type, activity and nature choices into a DataView
        /// RowFilter expression; it starts empty on every request.
        /// </summary>
        private string Type_Filter = string.Empty;
        protected bool istrue = false;
        private string isnegative = null;
        /// <summary>
        /// Checked only on the first, non-postback load; when false, Page_Load binds nothing and
        /// leaves the grid to be filled by RadGrid1_NeedDataSource.
        /// </summary>
        protected bool initflag = true;
        protected bool bank_filter = false;
        public string checklsit = "";
        public string coa_selectd_row = "-1";
        private int[] levelWidth = new int[31];
        protected string uniqueKey;
        private string siteCode = "";
        private string coCode = "";
        private string Expression = "";
        private string coa_code;
        private string coa_title;
        public string coa_cstCntrCode;
        private string coa_type;
        private string coa_nature;
        private string coa_actv;
        private string coa_maskfree;
        private string lvl;
        private string strt_code;
        private string strt_title;
        private string end_code;
        private string end_title;
        private string costcenter;
        private string costcenter_title;
        private string ana1;
        private string ana2;
        private string ana3;
        private string ana4;
        private string ana5;
        private string ana1_title;
        private string ana2_title;
        private string ana3_title;
        private string ana4_title;
        private string ana5_title;
        private string[] VTgetvalue;
        private string group;
        private bool _initflag;
        /// <summary>
        /// When true, postbacks refetch the accounts for coCode and siteCode in Page_Load, and
        /// FilteringGridView passes those codes instead of empty strings.
        /// </summary>
        public bool companySetupTag = false;
        /// <summary>
        /// Used to fill the grid from Page_Load and NeedDataSource; FilteringGridView fetches
        /// through _bl instead.
        /// </summary>
        IBLChartOfAccount COA_BL = new ChartOfAccount();
        private IEnvelope _Envelope = new Envelope();
        private IBLChartOfAccount _bl = new ChartOfAccount();
        private DataSet _dsCOA;
        /// <summary>
        /// Shown again after filtering and on any grid command other than DoubleClick.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderAllocate;
        protected System.Web.UI.WebControls.Panel PanelAllocatee;
        protected System.Web.UI.WebControls.Label coa;
        protected System.Web.UI.WebControls.Label exit;
        protected Telerik.Web.UI.RadGrid RadGrid1;
        protected System.Web.UI.WebControls.Label lbl;
        protected System.Web.UI.WebControls.DropDownList naturedropdown;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.RadioButton rdo_typAll;
        protected System.Web.UI.WebControls.RadioButton rdoGroup;
        protected System.Web.UI.WebControls.RadioButton rdoDetail;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.WebControls.RadioButton rdo_actvAll;
        protected System.Web.UI.WebControls.RadioButton rdo_actv;
        protected System.Web.UI.WebControls.RadioButton rdo_inactv;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        #endregion

        #region PageViewState
        /// <summary>
        /// The key includes the control's ID, so two pickers with different IDs on one page keep
        /// separate cached sets; a null return means nothing has been stored yet in this page's
        /// view state.
        /// </summary>
        public DataSet _allrecords
        {
            get
            {
                if (ViewState[this.ID + "COAList_dt"] == null) { return null; }
                else
                    return (DataSet)ViewState[this.ID + "COAList_dt"];
            }
            set
            {
                ViewState[this.ID + "COAList_dt"] = value;
            }
        }


        #endregion

        #region PageLoadMethod
        /// <summary>
        /// On the first request, with initflag set, the rows come from the master page's COAEnv
        /// when present; otherwise they come from the business layer, which also stores them there.
        /// On postbacks nothing is rebound unless companySetupTag is set, and then the accounts are
        /// always refetched for the current company and site.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (initflag)
                {
                    try
                    {
                        // The cast requires the master page to be AlroRex; any other master throws
                        // here and, inside this try, ends in the catch that hides the grid.
                        var page = (AlroRex)this.Page.Master;
                        if (page.COAEnv == null)
                        {
                            // Binds the whole table and caches it in _allrecords and COAEnv; the
                            // DataBind below rebinds that same full table.
                            GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", RadGrid1, COA_BL);
                        }
                        else
                        {
                            var dst = page.COAEnv;
                            _allrecords = dst;
                            // Example: with 250 cached accounts and a page size of 20, the grid is
                            // told that 250 items exist, shows 13 pages, and receives only rows 0
                            // to 19 here.
                            int itemCount = dst.Tables[0].Rows.Count;
                            RadGrid1.VirtualItemCount = itemCount;
                            RadGrid1.AllowPaging = true;
                            RadGrid1.AllowCustomPaging = true;
                            RadGrid1.DataSource = CurrentPageRows(dst.Tables[0].DefaultView);
                        }
                        RadGrid1.DataBind();

                        // Pre-selects the first row so that a selection exists as soon as the
                        // popup opens.
                        if (RadGrid1.Items.Count > 0) { RadGrid1.MasterTableView.Items[0].Selected = true; }
                    }
                    catch (Exception ex)
                    {
                        // A failed load leaves the grid disabled and hidden for this request
                        // rather than showing a partial list; the exception only goes to the error
                        // log.
                        RadGrid1.Enabled = false;
                        RadGrid1.Visible = false;
                        ErrorLogger.AddError(ex);
                    }
                }
            }
            else
            {
                if (companySetupTag)
                {
                    var page = (AlroRex)this.Page.Master;
                    // This refetch also replaces COAEnv, so the lines that follow read the set
                    // just loaded for coCode and siteCode.
                    GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", RadGrid1, COA_BL);
                    var dst = page.COAEnv;
                    _allrecords = dst;
                    int itemCount = dst.Tables[0].Rows.Count;
                    RadGrid1.VirtualItemCount = itemCount;
                    RadGrid1.AllowPaging = true;
                    RadGrid1.AllowCustomPaging = true;
                    RadGrid1.DataSource = CurrentPageRows(dst.Tables[0].DefaultView);
                    RadGrid1.DataBind();

                    if (RadGrid1.Items.Count > 0) { RadGrid1.MasterTableView.Items[0].Selected = true; }
                }
            }
        }
        #endregion

        #region GridEvents

        /// <summary>
        /// Reads each data row's CA_TYPE cell text; when it is exactly "1", both the code and title
        /// cells render in the bolder font. Header, footer and other non-data items are passed
        /// over.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                    string cAType = dataItem["CA_TYPE"].Text;
                    if (cAType == "1")
                    {
                        TableCell cell = dataItem["CA_TITLE"];
                        cell.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                        TableCell cell1 = dataItem["CA_ACC_CODE_MASK"];
                        cell1.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                    }


                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }

        }
        /// <summary>
        /// Runs when the grid asks for data. If nothing is cached on the master page it refetches
        /// everything; otherwise it narrows the ViewState copy with the code and title column
        /// filters and supplies only the current page. The grid binds DataSource itself after this
        /// event, so no DataBind call is made here.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                var page = (AlroRex)this.Page.Master;
                if (page.COAEnv == null)
                {
                    GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE", RadGrid1, COA_BL);
                }
                else
                {
                    var radgridview_accidfltr = RadGrid1.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                    var radgridview_accnamefltr = RadGrid1.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;

                    // The code filter is converted by Utilities.GetRawCode before it is matched
                    // against CA_ACC_CODE; the title filter is used as typed.
                    radgridview_accidfltr = Utilities.GetRawCode(radgridview_accidfltr);

                    // When both filters are set, the result is an AND of two substring matches.
                    // Single quotes are doubled because the RowFilter syntax delimits strings with
                    // them; for example, a title filter of Bank's becomes CA_TITLE LIKE
                    // '%Bank''s%'.
                    if (!string.IsNullOrEmpty(radgridview_accidfltr) && !string.IsNullOrEmpty(radgridview_accnamefltr))
                    {
                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                        _allrecords.Tables[0].DefaultView.RowFilter = "CA_TITLE LIKE '%" + radgridview_accnamefltr.Replace("'", "''") + "%' and CA_ACC_CODE LIKE '%" + radgridview_accidfltr.Replace("'", "''") + "%'";
                    }
                    else if (!String.IsNullOrEmpty(radgridview_accidfltr))
                    {
                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                        _allrecords.Tables[0].DefaultView.RowFilter = "CA_ACC_CODE LIKE '%" + radgridview_accidfltr.Replace("'", "''") + "%'";
                    }
                    else if (!String.IsNullOrEmpty(radgridview_accnamefltr))
                    {
                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                        _allrecords.Tables[0].DefaultView.RowFilter = "CA_TITLE LIKE '%" + radgridview_accnamefltr.Replace("'", "''") + "%'";
                    }
                    else
                    {
                        // With no filter text the full cached set is shown; if view state held no
                        // _allrecords, it is reseeded from the master page's COAEnv first.
                        if (_allrecords == null)
                        {
                            _allrecords = page.COAEnv;
                            _allrecords.Tables[0].DefaultView.RowFilter = "";

                        }
                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                    }

                    // VirtualItemCount uses the filtered view's count, so the pager reflects
                    // matching rows only; for example, 7 matches at 20 per page give a single
                    // page.
                    RadGrid1.VirtualItemCount = _allrecords.Tables[0].DefaultView.Count;
                    RadGrid1.AllowPaging = true;
                    RadGrid1.AllowCustomPaging = true;
                    RadGrid1.DataSource = CurrentPageRows(_allrecords.Tables[0].DefaultView);



                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Fetches all accounts for coCode and siteCode, stores the DataSet both in _allrecords and
        /// on the master page's COAEnv, and binds its first table to RadGrid1. Any exception is
        /// logged and not rethrown, so callers go on with whatever was cached before.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, IBLChartOfAccount _bls)
        {
            try
            {
                var page = (AlroRex)this.Page.Master;
                IEnvelope envlp = new Envelope();
                Telerik.Web.UI.RadGrid _GridID = GridID;
                string _FilterColumnCode = FilterColumnCode;
                string _FilterColumnDescri = FilterColumnDescri;
                string radgridview_fltr = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnCode).CurrentFilterValue;
                string radgridview_fltrDescri = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnDescri).CurrentFilterValue;
                // GetMaster on the returned envelope yields the DataSet; its first table is the
                // one the rest of the control reads.
                _allrecords = (DataSet)_bls.GetallRecords_Expression(coCode, siteCode).GetMaster();
                page.COAEnv = _allrecords;
                RadGrid1.DataSource = _allrecords.Tables[0];
                RadGrid1.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// With custom paging the grid shows every row it is given, so only the rows of its
        /// current page are bound.
        /// </summary>
        private DataTable CurrentPageRows(DataView view)
        {
            // Clone copies only the schema, so the returned table has the view's columns and none
            // of its rows until ImportRow adds them.
            DataTable rows = view.Table.Clone();
            // Example: page index 2 with page size 10 starts at view row 20 and stops before 30.
            // If the view holds only 25 rows, rows 20 to 24 are copied, and an index past the end
            // yields an empty table. Rows are taken in the view's order, so its RowFilter and sort
            // apply.
            int start = RadGrid1.CurrentPageIndex * RadGrid1.PageSize;
            for (int i = start; i < view.Count && i < start + RadGrid1.PageSize; i++)
                rows.ImportRow(view[i].Row);
            return rows;
        }

        /// <summary>
        /// A DoubleClick command records the chosen row and raises setvalue; any other command
        /// shows the modal popup again.
        /// </summary>
        protected void RadGrid1_ItemCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                string coa_code = dataItem["CA_ACC_CODE_MASK"].Text;
                string coa_title = dataItem["CA_TITLE"].Text;
                // The user's UXUtilities values expose the picked code and title outside this
                // control instance.
                UXUtilities.popup_COA_CODE = coa_code;
                UXUtilities.popup_COA_Title = coa_title;
            }
            // Copies the row's cells, as rendered text, into the fields behind the public
            // properties, so handlers of setvalue find them filled.
            if (e.CommandName == "DoubleClick")
            {
                Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                coa_code = dataItem["CA_ACC_CODE_MASK"].Text;
                coa_title = dataItem["CA_TITLE"].Text;
                coa_cstCntrCode = dataItem["CC_COSTCNTR_CODE_MASK"].Text;
                costcenter_title = dataItem["CC_DESC"].Text;
                string cAISNegative = dataItem["CA_ISNEGATIVE"].Text;
                IsNegative = dataItem["CA_ISNEGATIVE"].Text;
                coa_type = dataItem["CA_TYPE"].Text;
                coa_nature = dataItem["CA_NATURE"].Text;
                coa_actv = dataItem["CA_ACTIVE_TAG"].Text;
                lvl = dataItem["CA_LVL"].Text;
                Lvl = dataItem["CA_LVL"].Text;

                // When UXUtilities.COA_Screen_Status is set and the row has CA_TYPE "1", the code
                // box is cleared and only Group is reported; every other row puts its masked code
                // into the text box.
                if (UXUtilities.COA_Screen_Status && coa_type == "1")
                {
                    Group = coa_type;
                    group = coa_type;
                    TextBox1.Text = "";
                    if (setvalue != null)
                    {
                        // The event passes the grid's command arguments, and the properties above
                        // are already set when handlers run.
                        setvalue(this, e);
                    }
                }
                else
                {
                    TextBox1.Text = coa_code;
                    // The mask-free code drops every hyphen, so a code shown as 1-02-003 becomes
                    // 102003.
                    coa_maskfree = coa_code.Replace("-", string.Empty);
                    Coa_Maskfree = coa_code.Replace("-", string.Empty);
                    if (setvalue != null)
                    {
                        setvalue(this, e);
                    }

                }
            }
            else
            {
                ModalPopupExtenderAllocate.Show();
            }
        }

        #region getter_setter

        public string CostCenter
        {
            get
            { return costcenter; }
            set
            {
                costcenter = value;
            }
        }

        public bool CompanySetupTag
        {
            get
            { return companySetupTag; }
            set
            {
                companySetupTag = value;
            }
        }

        public string Ana1
        {
            get
            { return ana1; }
            set
            {
                ana1 = value;

            }
        }

        public string Ana2
        {
            get
            { return ana2; }
            set
            {
                ana2 = value;

            }
        }

        public string Ana3
        {
            get
            { return ana3; }
            set
            {
                ana3 = value;

            }
        }

        public string Ana4
        {
            get
            { return ana4; }
            set
            {
                ana4 = value;
            }
        }

        public string Ana5
        {
            get
            { return ana5; }
            set
            {
                ana5 = value;
            }
        }


        public string CostCenter_Title
        {
            get
            { return costcenter_title; }
            set
            {
                costcenter_title = value;
            }
        }

        public string Ana1_Title
        {
            get
            { return ana1_title; }
            set
            {
                ana1_title = value;

            }
        }

        public string Ana2_Title
        {
            get
            { return ana2_title; }
            set
            {
                ana2_title = value;

            }
        }

        public string SetCompanyCode
        {
            get
            {
                return coCode;
            }
            set
            {
                coCode = value;
            }
        }
        public string SetSiteCode
        {
            get
            {
                return siteCode;
            }
            set
            {
                siteCode = value;
            }
        }

        public string Ana3_Title
        {
            get
            { return ana3_title; }
            set
            {
                ana3_title = value;

            }
        }

        public string Ana4_Title
        {
            get
            { return ana4_title; }
            set
            {
                ana4_title = value;

            }
        }

        public string Ana5_Title
        {
            get
            { return ana5_title; }
            set
            {
                ana5_title = value;

            }
        }

        public bool BankFilter
        {
            get { return bank_filter; }
            set { bank_filter = value; }
        }

        /// <summary>
        /// Set from the CA_LVL cell when a row is double-clicked.
        /// </summary>
        public string Lvl
        {
            get
            { return lvl; }
            set
            {
                lvl = value;
            }
        }

        public string Start_code
        {
            get
            { return strt_code; }
            set
            {
                strt_code = value;
            }
        }

        public string Start_title
        {
            get
            { return strt_title; }
            set
            {
                strt_title = value;
            }
        }

        public string End_code
        {
            get
            { return end_code; }
            set
            {
                end_code = value;
            }
        }

        public string End_title
        {
            get
            { return end_title; }
            set
            {
                end_title = value;
            }
        }

        /// <summary>
        /// Coa_code and Text both read and write TextBox1.Text directly, so the value follows the
        /// text box's own view state rather than the coa_code field.
        /// </summary>
        public string Coa_code
        {
            get
            { return this.TextBox1.Text; }
            set
            {
                this.TextBox1.Text = value;
            }
        }

        /// <summary>
        /// Group, like Coa_type, reads and writes coa_type, so setting either changes both.
        /// </summary>
        public string Group
        {
            get
            { return coa_type; }
            set
            {
                coa_type = value;
            }
        }

        public string Nature
        {
            get
            { return coa_nature; }
            set
            {
                coa_nature = value;
            }
        }


        public string Text
        {
            get
            { return this.TextBox1.Text; }
            set
            {
                this.TextBox1.Text = value;
            }
        }

        public string Coa_title
        {
            get
            { return coa_title; }
            set
            {
                coa_title = value;
            }
        }

        public string IsNegative
        {
            get
            { return isnegative; }
            set
            { isnegative = value; }
        }

        /// <summary>
        /// Set only when a double-clicked row takes the text-box branch; otherwise it keeps
        /// whatever value it had during this request.
        /// </summary>
        public string Coa_Maskfree
        {
            get
            { return coa_maskfree; }
            set
            {
                coa_maskfree = value;
            }
        }


        public string Coa_type
        {
            get
            { return coa_type; }
            set
            {
                coa_type = value;
            }
        }

        public string Coa_actv
        {
            get
            { return coa_actv; }
            set
            {
                coa_actv = value;
            }
        }

        /// <summary>
        /// Raised after a double-click, once the output properties are filled.
        /// </summary>
        public event EventHandler setvalue;

        #endregion

        #region event

        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        protected void ButtonSearch_Click(object sender, EventArgs e)
        {

        }

        protected void Button2_Click(object sender, EventArgs e)
        {

        }

        protected void TextBox1_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The setter always uses pixels, but the getter returns the unit's number whatever its
        /// type, so a width of 50 percent set elsewhere reads back as 50.
        /// </summary>
        public int Width
        {
            get { return (int)TextBox1.Width.Value; }
            set { TextBox1.Width = Unit.Pixel(value); }
        }

        /// <summary>
        /// The setter also records the flag in ViewState under "initflag", while gridinit changes
        /// only the field; Page_Load reads the field.
        /// </summary>
        public bool initpro
        {
            get { return initflag; }
            set
            {
                initflag = value;
                ViewState["initflag"] = initflag;
            }
        }

        public void gridinit(bool flag)
        {
            initflag = flag;
        }

        /// <summary>
        /// Only the text box is toggled; the grid and popup are unaffected.
        /// </summary>
        public void modalEnabled(bool value)
        {
            TextBox1.Enabled = value;
        }

        #endregion event

        /// <summary>
        /// Changing the type choice refilters and then shows the popup again.
        /// </summary>
        protected void type_CheckedChanged(object sender, EventArgs e)
        {
            SetFilteringValues();
            ModalPopupExtenderAllocate.Show();
        }
        protected void Active_CheckedChanged(object sender, EventArgs e)
        {
            SetFilteringValues();
        }
        protected void naturedropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFilteringValues();
        }
        /// <summary>
        /// Converts the selector states into codes. Type is "0", "1" or "2" for the rdo_typAll,
        /// rdoGroup and rdoDetail buttons, and activity is "2", "1" or "0" for all, active and
        /// inactive. The nature dropdown's selected value is passed as is. If no button in a group
        /// is checked, that code stays empty.
        /// </summary>
        public void SetFilteringValues()
        {
            // Atomic account and control account Radiobutton selection.
            string typeValue = string.Empty;
            string actvValue = string.Empty;

            if (rdo_typAll.Checked == true)
            {
                typeValue = "0";
            }
            else if (rdoGroup.Checked == true)
            {
                typeValue = "1";
            }
            else if (rdoDetail.Checked == true)
            {
                typeValue = "2";
            }

            //Active and Inactive Radiobutton selection
            if (rdo_actvAll.Checked == true)
            {
                actvValue = "2";
            }
            else if (rdo_actv.Checked == true)
            {
                actvValue = "1";
            }
            else if (rdo_inactv.Checked == true)
            {
                actvValue = "0";
            }
            //DropDownlist of Nature
            string natureValue = naturedropdown.SelectedValue;

            FilteringGridView(typeValue, actvValue, natureValue);


        }

        /// <summary>
        /// Builds a RowFilter from the three codes, refetches all accounts, applies the filter and
        /// makes the result the new _allrecords cache, then rebinds the first page and shows the
        /// popup. For example, type "1", active "1" and nature "3" give CA_TYPE=1 and
        /// CA_ACTIVE_TAG=1 and CA_NATURE=3. A code with no matching case adds nothing for that
        /// part.
        /// </summary>
        public void FilteringGridView(string type, string active, string nature)
        {
            try
            {
                string Expression = string.Empty;
                switch (type)
                {
                    case "0":
                        // The "all" choices use not-equal tests rather than no test. Type "0"
                        // keeps every row whose CA_TYPE is not 0, and activity "2" keeps every row
                        // whose CA_ACTIVE_TAG is not 2.
                        Type_Filter = "CA_TYPE<>0 ";
                        break;
                    case "1":
                        Type_Filter = "CA_TYPE=1 ";
                        break;
                    case "2":
                        Type_Filter = "CA_TYPE=2 ";
                        break;
                }
                switch (active)
                {
                    case "0":
                        Type_Filter += "and CA_ACTIVE_TAG=0 ";
                        break;
                    case "1":
                        Type_Filter += "and CA_ACTIVE_TAG=1 ";
                        break;
                    case "2":
                        Type_Filter += "and CA_ACTIVE_TAG<>2 ";
                        break;
                }
                switch (nature)
                {
                    case "0":
                        Type_Filter += "and CA_NATURE<>0";
                        break;
                    case "1":
                        Type_Filter += "and CA_NATURE=1";
                        break;
                    // Nature "11" filters the same as "1", while "22" and "33" test
                    // CA_ACCOUNT_TYPE instead of CA_NATURE.
                    case "11":
                        Type_Filter += "and CA_NATURE=1";
                        break;
                    case "22":
                        Type_Filter += "and CA_ACCOUNT_TYPE=2";
                        break;
                    case "33":
                        Type_Filter += "and  CA_ACCOUNT_TYPE=3";
                        break;
                    case "2":
                        Type_Filter += "and CA_NATURE=2";
                        break;
                    case "3":
                        Type_Filter += "and CA_NATURE=3";
                        break;
                    case "4":
                        Type_Filter += "and CA_NATURE=4";
                        break;
                    case "5":
                        Type_Filter += "and CA_NATURE=5";
                        break;
                }
                DataSet dst = new DataSet();
                // The company and site codes are passed only when companySetupTag is set;
                // otherwise the fetch uses empty strings for both.
                if (companySetupTag)
                {
                    dst = (DataSet)_bl.GetallRecords_Expression(coCode, siteCode).GetMaster();
                }
                else
                {
                    dst = (DataSet)_bl.GetallRecords_Expression("", "").GetMaster();
                }
                dst.Tables[0].DefaultView.RowFilter = Type_Filter;
                // ToTable copies just the rows that pass the filter, in view order, into a
                // standalone table.
                System.Data.DataTable dtc = dst.Tables[0].DefaultView.ToTable();
                // The filtered rows are loaded into an empty copy of the ViewState set's schema by
                // clearing and merging it. This keeps its table, and the filter text is stored for
                // later postbacks.
                _allrecords = _allrecords.Clone();
                _allrecords.Tables[0].Clear();
                _allrecords.Merge(dtc);
                ViewState["Filtercollection"] = Type_Filter;
                int itemCount = _allrecords.Tables[0].DefaultView.Count;
                RadGrid1.VirtualItemCount = itemCount;
                RadGrid1.AllowPaging = true;
                RadGrid1.AllowCustomPaging = true;
                // Paging restarts at the first page; with 10 rows per page, staying on page 5
                // after a filter that leaves 12 rows would start at row 50 and show nothing.
                RadGrid1.CurrentPageIndex = 0;
                RadGrid1.DataSource = CurrentPageRows(_allrecords.Tables[0].DefaultView);
                RadGrid1.DataBind();
                if (RadGrid1.Items.Count > 0) { RadGrid1.MasterTableView.Items[0].Selected = true; }
                ModalPopupExtenderAllocate.Show();

            }
            catch (Exception expnErrDBg)
            {
                // Any failure, including a filter expression the DataView rejects, is logged and
                // not rethrown.
                ErrorLogger.AddError(expnErrDBg);
            }
        }

        /// <summary>
        /// Points the modal popup at another panel by ID, so the host can choose which panel opens.
        /// </summary>
        public void SetModelPopupID(string panelID)
        {
            ModalPopupExtenderAllocate.PopupControlID = panelID;
        }

        #endregion
    }
}
