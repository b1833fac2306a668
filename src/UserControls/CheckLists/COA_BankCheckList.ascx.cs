/*
 * A bank-account picker: a text box plus a modal pop-up holding a Telerik RadGrid of
 * chart-of-accounts rows. On the first request, Page_Load stores the account level widths in
 * Session and binds the first page through GridPopulationCustomPaging, which NeedDataSource also
 * calls for later paging and filtering. ItemDataBound rebuilds each row's masked code from its raw
 * code, its level and those widths. The type and active radio buttons and the nature drop-down run
 * SetFilteringValues and then FilteringGridView. FilteringGridView builds a DataView row filter,
 * keeps it in ViewState and the view in Session, and binds every bank record. A double-click
 * copies the chosen row into this control's properties and UXUtilities, then raises setvalue so
 * the host page can read them.
 */
using AjaxControlToolkit;
using GLDataLayer;
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Transactions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

namespace alroRex.UserControls.CheckLists
{
    public class COA_BankCheckList : System.Web.UI.UserControl
    {
        /// <summary>
        /// istrue and bank_filter are static, so they are shared by every instance of this control
        /// and by every user session in the application; initflag is held by each control.
        /// </summary>
        protected static bool istrue = false;
        protected bool initflag = true;
        protected static bool bank_filter = false;



        /// <summary>
        /// Public and static, so a value written here is seen by every instance and every session.
        /// </summary>
        public static string checklsit = "";
        protected string uniqueKey;
        public static string coa_selectd_row = "-1";
        #region Variables

        /// <summary>
        /// Masked code (CA_ACC_CODE_MASKED) of the row last double-clicked.
        /// </summary>
        private string coa_code;

        private string coa_title;
        private string coa_cstCntrCode;
        private string coa_type;
        private string coa_actv;
        /// <summary>
        /// The masked code with its hyphens removed, exposed through Coa_Maskfree.
        /// </summary>
        private string coa_maskfree;
        private string lvl;
        private string group;



        /// <summary>
        /// The start and end code and title fields are only read and written through the Start_ and
        /// End_ properties; this control never assigns them itself.
        /// </summary>
        private string strt_code = null;
        private string strt_title = null;
        private string end_code = null;
        private string end_title = null;

        /// <summary>
        /// Holds the table behind the Session "mydataset1" view when GridPopulationCustomPaging
        /// takes its istrue branch.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// DataView RowFilter expression built by FilteringGridView. It starts empty on each
        /// request, and an empty RowFilter lets every row through.
        /// </summary>
        private string Type_Filter = string.Empty;
        /// <summary>
        /// Has 31 slots until GetCOALevelsWidth replaces it with the widths from the business
        /// layer.
        /// </summary>
        private int[] levelWidth = new int[31];
        #endregion
        #region Controls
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
        #region BL

        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();

        #endregion

        #region Page Load
        /// <summary>
        /// Loads only on the first request, and only while initflag is true. Any failure
        /// hides and disables the grid instead of showing an error.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (initflag)
                {

                    // The widths go into Session because ItemDataBound reads them from there on
                    // later postbacks, when this field is back to a fresh int[31].
                    levelWidth = _bl.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth;
                    try
                    {
                        // Value "33" makes FilteringGridView filter on CA_Account_Type=3 instead
                        // of CA_Nature. Disabling the list keeps every later filter change on that
                        // account type.
                        naturedropdown.SelectedValue = "33";
                        naturedropdown.Enabled = false;
                        coa.Text = "Bank Account Codes";
                        IBLChartOfAccount _bls = new GLSetup.ChartOfAccount();
                        // Only sets the grid's DataSource, so the explicit DataBind below is what
                        // renders the first page.
                        GridPopulationCustomPaging("CA_ACC_CODE_MASKED", "CA_TITLE", RadGrid1, _bls);
                        RadGrid1.DataBind();
                        if (RadGrid1.Items.Count > 0)
                        {
                            // Preselects the first row so the pop-up opens with a selection.
                            RadGrid1.MasterTableView.Items[0].Selected = true;
                        }
                    }
                    catch (Exception)
                    {



                        RadGrid1.Enabled = false;
                        RadGrid1.Visible = false;


                    }

                }


            }
        }

        #endregion
        #region Delegate Events
        /// <summary>
        /// Raised after a double-click, with the grid's command arguments as the EventArgs.
        /// Handlers read Coa_code, Coa_title, Group and the other properties.
        /// </summary>
        public event EventHandler setvalue;
        #endregion
        #region USERDEFINED METHODS
        #region RadGridEvents
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Any exception, such as a level that can't be parsed, is swallowed, and the row keeps
            // the text it was bound with.
            try
            {
                // Only whether the SYVEVIAEntities connection string exists matters here: it
                // decides whether CA_LVL is rounded before it is parsed.
                string cnn_OLD = System.Configuration.ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                string cnn_ORA = System.Configuration.ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string sizz = item["CA_LVL"].Text;
                    string code = item["CA_ACC_CODE"].Text;
                    string type = item["CA_TYPE"].Text;
                    string gencode = "";
                    // Rows whose CA_TYPE is "1" get a bold font in their title and code cells.
                    if (type == "1")
                    {
                        TableCell cell = item["CA_TITLE"];
                        cell.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                        TableCell cell1 = item["CA_ACC_CODE_MASKED"];
                        cell1.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }
                    if (cnn_OLD != null)
                    {
                        // Lets a level that arrives as decimal text parse: "3.00" becomes 3m and
                        // then "3", which int.Parse accepts, while int.Parse("3.00") would throw.
                        sizz = Math.Round(Convert.ToDecimal(sizz)).ToString();
                        gencode = Utilities.GenerateMask(code, int.Parse(sizz), Session["LevelWidth"] as int[]);
                    }
                    else
                    {
                        // No rounding in this branch, so CA_LVL must already be integer text.
                        gencode = Utilities.GenerateMask(code, int.Parse(sizz), Session["LevelWidth"] as int[]);
                    }
                    // Overwrites the bound masked column with the mask built from the raw code,
                    // the level and the widths in Session.
                    item["CA_ACC_CODE_MASKED"].Text = gencode;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Rebinds on paging and filtering, but only while initflag is true. When it is
        /// false the grid gets no data source from this handler.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            if (initflag)
            {
                IBLChartOfAccount _bls = new GLSetup.ChartOfAccount();

                GridPopulationCustomPaging("CA_ACC_CODE_MASKED", "CA_TITLE", RadGrid1, _bls);
                if (RadGrid1.Items.Count > 0)
                {
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                }
            }


        }
        #endregion
        /// <summary>
        /// Chooses one of three data sources. The paged service call is always made, but only the
        /// last branch uses its result.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLChartOfAccount _bls)
        {
            IEnvelope map = new Envelope();
            RadGrid grd = GridID;

            string FilterColumnCode1 = FilterColumnCode;
            string FilterColumnDescri1 = FilterColumnDescri;
            // Reads the filter text typed into the code and title columns; the service receives it
            // together with the page index and size.
            string FilterGroupValue = grd.MasterTableView.Columns.FindByUniqueName(FilterColumnCode1).CurrentFilterValue;
            string FilterTitleValue = grd.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri1).CurrentFilterValue;
            int PageIndex = grd.CurrentPageIndex;
            int PageSize = grd.PageSize;
            // The envelope holds one page of rows in GetMaster and the total row count in
            // GetDetail.
            map = _bls.GetGridPopulationResult_Bank(PageIndex, PageSize, FilterGroupValue, FilterTitleValue);
            if (istrue)
            {
                DataView dv_filter = (DataView)Session["mydataset1"];
                dt = ((DataView)Session["mydataset1"]).Table;
                // The virtual count is the number of rows the Session view's filter lets through.
                int count = dv_filter.Count;
                grd.VirtualItemCount = count;
                grd.AllowPaging = true;
                grd.AllowCustomPaging = true;
                grd.DataSource = dt;
            }
            else if (ViewState["Type_Filter"] != null)
            {
                // The last type, active or nature filter is kept in ViewState, because Type_Filter
                // is an instance field that is rebuilt on each postback. Its rows are bound whole,
                // as FilteringGridView binds them, and the grid pages them itself.
                DataSet all = (DataSet)_bls.GetallBankRecords().GetMaster();
                all.Tables[0].DefaultView.RowFilter = (string)ViewState["Type_Filter"];
                grd.AllowPaging = true;
                grd.AllowCustomPaging = false;
                grd.DataSource = all.Tables[0].DefaultView;
            }
            else
            {
                // Server-side paging: list holds only the current page, and VirtualItemCount tells
                // the grid the full total. For example, with 45 rows and a page size of 10 the
                // pager shows 5 pages.
                DataSet list = (DataSet)map.GetMaster();
                int cout = (int)map.GetDetail();
                grd.VirtualItemCount = cout;
                grd.AllowPaging = true;
                grd.AllowCustomPaging = true;
                // Type_Filter is applied on top of the fetched page. On a new request it is empty,
                // so no rows are removed.
                list.Tables[0].DefaultView.RowFilter = Type_Filter;
                grd.DataSource = list.Tables[0].DefaultView;
            }
        }
        /// <summary>
        /// A double-click pushes the selection to the user's UXUtilities values and to this
        /// control's properties, then raises setvalue. Any other command only reopens the pop-up.
        /// </summary>
        protected void RadGrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            // UXUtilities receives the raw CA_ACC_CODE, while the block below keeps the masked
            // code for this control.
            if (e.CommandName == "DoubleClick")
            {

                GridDataItem dataItem = (GridDataItem)e.Item;
                string coaCode = dataItem["CA_ACC_CODE"].Text;
                string coaTitle = dataItem["CA_TITLE"].Text;
                UXUtilities.popup_COA_CODE = coaCode;
                UXUtilities.popup_COA_Title = coaTitle;

            }
            if (e.CommandName == "DoubleClick")
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                coa_code = dataItem["CA_ACC_CODE_MASKED"].Text;
                coa_title = dataItem["CA_TITLE"].Text;
                coa_cstCntrCode = dataItem["CA_COSTCNTR"].Text;

                coa_type = dataItem["CA_TYPE"].Text;
                coa_actv = dataItem["CA_ACTIVE_TAG"].Text;
                lvl = dataItem["CA_LVL"].Text;
                // Lvl writes the same lvl field, so the two assignments store one value.
                Lvl = dataItem["CA_LVL"].Text;


                // A grid cell with no value renders as "&nbsp;", so an account without a cost
                // centre leaves the session value empty.
                if (coa_cstCntrCode != "&nbsp;")
                {
                    Session["coa_cccode"] = coa_cstCntrCode;
                }
                else
                {
                    Session["coa_cccode"] = string.Empty;
                }

                // When UXUtilities.COA_Screen_Status is on and the row's type is "1", the text box
                // is cleared and Group is set instead. The host then sees Group "1" and an empty
                // Coa_code.
                if (UXUtilities.COA_Screen_Status && coa_type == "1")
                {
                    Group = coa_type;
                    group = coa_type;
                    TextBox1.Text = "";
                    if (setvalue != null)
                    {
                        this.setvalue(this, e);
                    }
                }
                else
                {
                    TextBox1.Text = coa_code;

                    // Removes the mask: for example "01-02-0003" becomes "01020003".
                    coa_maskfree = coa_code.Replace("-", string.Empty);
                    Coa_Maskfree = coa_code.Replace("-", string.Empty);
                    if (setvalue != null)
                    {
                        this.setvalue(this, e);
                    }
                }


            }
            else
            {


                // Paging, filtering and other grid commands post back. Reshowing the extender
                // keeps the pop-up open across that postback.
                ModalPopupExtenderAllocate.Show();


            }




        }
        #region PROPERTIES
        public bool BankFilter
        {
            get { return bank_filter; }
            set { bank_filter = value; }
        }
        public string Lvl
        {
            get
            { return lvl; }
            set
            { lvl = value; }
        }
        /// <summary>
        /// After a double-click this holds the masked code, or is empty for a group row under
        /// COA_Screen_Status. It reads the same text box as Text.
        /// </summary>
        public string Coa_code
        {
            get { return TextBox1.Text; }
            set
            {

                TextBox1.Text = value;
            }
        }
        /// <summary>
        /// Get  1 for group and 2 for detail
        /// </summary>
        public string Group
        {
            get
            {
                return coa_type;
            }
            set
            {
                coa_type = value;
            }
        }
        public string Text
        {
            get { return TextBox1.Text; }
            set { TextBox1.Text = value; }
        }
        public string Coa_title
        {
            get { return coa_title; }
            set { coa_title = value; }
        }
        public string Coa_Maskfree
        {
            get { return coa_maskfree; }
            set { coa_maskfree = value; }
        }
        /// <summary>
        /// Shares coa_type with Group, so writing either one changes both.
        /// </summary>
        public string Coa_type
        {
            get { return coa_type; }
            set { coa_type = value; }
        }
        public string Coa_actv
        {
            get { return coa_actv; }
            set { coa_actv = value; }
        }
        public string Start_code
        {
            get { return strt_code; }
            set { strt_code = value; }
        }
        public string Start_title
        {
            get { return strt_title; }
            set { strt_title = value; }
        }
        public string End_code
        {
            get { return end_code; }
            set { end_code = value; }
        }
        public string End_title
        {
            get { return end_title; }
            set { end_title = value; }
        }
        #endregion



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
        /// The setter's int converts to a pixel Unit. The getter returns the numeric Value
        /// truncated, whatever the unit type.
        /// </summary>
        public int Width { get { return (int)TextBox1.Width.Value; } set { TextBox1.Width = value; } }
        #endregion



        #region OTHER METHODS
        /// <summary>
        /// Writes this control's initflag, which gates its grid loading.
        /// </summary>
        public bool initpro
        {
            get
            {
                return initflag;
            }
            set
            {
                initflag = value;
            }
        }
        /// <summary>
        /// allowed grid initialize when true
        /// </summary>
        public void gridinit(bool flag)
        {
            initflag = flag;
        }
        /// <summary>
        /// Only the text box's Enabled state changes; the grid and the pop-up are untouched.
        /// </summary>
        public void modalEnabled(bool value)
        {
            this.TextBox1.Enabled = value;
        }


        #endregion

        #region SignInEvents


        /// <summary>
        /// Reopens the pop-up in every case. FilteringGridView reopens it only when it finds
        /// records.
        /// </summary>
        protected void type_CheckedChanged(object sender, EventArgs e)
        {

            SetFilteringValues();
            ModalPopupExtenderAllocate.Show();

        }

        /// <summary>
        /// Doesn't call Show itself, so the pop-up stays open only if FilteringGridView finds
        /// records.
        /// </summary>
        protected void Active_CheckedChanged(object sender, EventArgs e)
        {

            SetFilteringValues();


        }

        protected void naturedropdown_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFilteringValues();
        }

        #endregion

        #region UserDefinedMethods
        /// <summary>
        /// Maps the radio buttons to codes. Type: All "0", Group "1", Detail "2". Active: All "2",
        /// Active "1", Inactive "0". The drop-down value is passed through unchanged.
        /// </summary>
        public void SetFilteringValues()
        {
            string type = string.Empty;
            string active = string.Empty;
            if (rdo_typAll.Checked)
            {
                type = "0";
            }
            else if (rdoGroup.Checked)
            {
                type = "1";
            }
            else if (rdoDetail.Checked)
            {
                type = "2";
            }
            if (rdo_actvAll.Checked)
            {
                active = "2";
            }
            else if (rdo_actv.Checked)
            {
                active = "1";
            }
            else if (rdo_inactv.Checked)
            {
                active = "0";
            }
            string natureval = naturedropdown.SelectedValue;
            FilteringGridView(type, active, natureval);
        }
        DataSet _dsCOA;
        /// <summary>
        /// Builds the filter piece by piece. For example, type "2", active "1" and nature "33" give
        /// "CA_TYPE=2 and CA_ACTIVE_TAG=1 and  CA_Account_Type=3". The type and active pieces end
        /// with a space so the next "and" stays separate.
        /// </summary>
        public void FilteringGridView(string type, string active, string nature)
        {
            string sqlstr = string.Empty;
            switch (type)
            {
                case "0":
                    // The "All" choices use <>0 for type and <>2 for active, so they pass every
                    // row except those holding that one value.
                    this.Type_Filter = "CA_TYPE<>0 ";
                    break;
                case "1":
                    this.Type_Filter = "CA_TYPE=1 ";
                    break;
                case "2":
                    this.Type_Filter = "CA_TYPE=2 ";
                    break;
            }
            switch (active)
            {
                case "0":
                    this.Type_Filter += "and CA_ACTIVE_TAG=0 ";
                    break;
                case "1":
                    this.Type_Filter += "and CA_ACTIVE_TAG=1 ";
                    break;
                case "2":
                    this.Type_Filter += "and CA_ACTIVE_TAG<>2 ";
                    break;
            }


            // A nature value not listed below adds nothing to the filter.
            switch (nature)
            { 
                    
                case "0":
                    this.Type_Filter += "and CA_Nature<>0";
                    break;
                case "1":
                    this.Type_Filter += "and CA_Nature=1";
                    break;
                // "11" and "1" both filter on CA_Nature=1, and "22" and "2" both on CA_Nature=2.
                case "11":
                    this.Type_Filter += "and CA_Nature=1";
                    break;
                case "22":
                    this.Type_Filter += "and CA_Nature=2";
                    break;
                case "33":
                    this.Type_Filter += "and  CA_Account_Type=3";
                    break;
                case "2":
                    this.Type_Filter += "and CA_Nature=2";
                    break;
                case "3":
                    this.Type_Filter += "and CA_Nature=3";
                    break;
                case "4":
                    this.Type_Filter += "and CA_Nature=4";
                    break;

                case "5":
                    this.Type_Filter += "and CA_Nature=5";
                    break;
            }




            IBLChartOfAccount _bl2 = new GLSetup.ChartOfAccount();
            IEnvelope _env = new Envelope();
            // Loads every bank record without paging, so the grid pages this result itself.
            _env = _bl2.GetallBankRecords();
           
                 levelWidth = _bl2.GetCOALevelsWidth();

            
            _dsCOA = (DataSet)_env.GetMaster();
            Session["mydataset2"] = _dsCOA;

            DataSet _dsw = (DataSet)Session["mydataset2"];


           


            _dsw.Tables[0].DefaultView.RowFilter = Type_Filter;


            // Counts all rows in the table, not only the rows the filter lets through. If the
            // table is empty, nothing is rebound and ViewState keeps the previous filter.
            if (_dsw.Tables[0].Rows.Count > 0)
            {
                // Session "mydataset1" is what the istrue branch of GridPopulationCustomPaging
                // reads. The ViewState filter is what its second branch applies again on later
                // paging.
                Session["mydataset1"] = _dsw.Tables[0].DefaultView;
                ViewState["Type_Filter"] = Type_Filter;
                RadGrid1.VirtualItemCount = _dsw.Tables[0].DefaultView.Count;
                // Custom paging is off here because the whole filtered view is bound.
                RadGrid1.AllowCustomPaging = false;
                RadGrid1.DataSource = _dsw.Tables[0].DefaultView;
                RadGrid1.DataBind();
                    ModalPopupExtenderAllocate.Show();
            }
        }
        #endregion
    }
}
