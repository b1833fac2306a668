/*
 * Implements a picker for secondary chart-of-account detail rows, made of a text box and a Telerik
 * RadGrid inside a modal popup. The account code to list is kept in Session["ACCCODE"], which
 * Get_Selected_Records or GetDataFor sets. GridPopulationCustomPaging reads that code along with
 * the grid's page and column filters, and asks the business layer for one page of rows plus a
 * total count. ItemDataBound rebuilds each masked code from the level widths in
 * Session["LevelWidth"], which in this control only Get_Selected_Records stores. Double-clicking a
 * row copies its code, title and dash-free code into the control and raises setvalue; any other
 * grid command reopens the popup.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.UserControls.CheckLists
{
    public partial class ISecCOACheckList : System.Web.UI.UserControl
    {
        public String Start_code
        {
            get { return strt_code; }
            set { strt_code = value; }
        }
        public String Start_title
        {
            get { return strt_title; }
            set { strt_title = value; }
        }
        public String End_code
        {
            get { return end_code; }
            set { end_code = value; }
        }
        public String End_title
        {
            get { return end_title; }
            set { end_title = value; }
        }
        /// <summary>
        /// The getter truncates the numeric part of the text box's Unit to int, whatever unit type
        /// it carries. The setter assigns an int, which becomes a pixel Unit.
        /// </summary>
        public int Width
        {
            get { return (int)TextBox1.Width.Value; }
            set { TextBox1.Width = value; }
        }
        /// <summary>
        /// Enables or disables only the text box; the grid and popup are not touched.
        /// </summary>
        public void modalEnabled(Boolean value)
        {
            TextBox1.Enabled = value;
        }
        /// <summary>
        /// Code and Text both read and write TextBox1.Text, so setting one also changes the other.
        /// </summary>
        public string Code
        {

            get { return TextBox1.Text; }
            set { TextBox1.Text = value; }
        }

        public string Text
        {

            get { return TextBox1.Text; }
            set { TextBox1.Text = value; }
        }

        /// <summary>
        /// Filled with SD_TITLE when a row is double-clicked.
        /// </summary>
        public string Title
        {

            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// Filled with the row's SD_SECACC_CODE with every dash removed when a row is
        /// double-clicked.
        /// </summary>
        public string Maskfree
        {

            get { return maskfree; }
            set { maskfree = value; }
        }

        public string Type
        {

            get { return type; }
            set { type = value; }
        }

        public string Actv
        {

            get { return actv; }
            set { actv = value; }
        }
        public bool initpro
        {
            get { return initflag; }
            set { initflag = value; }
        }

        /// <summary>
        /// Static, so one value is shared by every instance of this control in the application
        /// domain. Setting initpro on any instance changes what NeedDataSource does for all of
        /// them, across all requests.
        /// </summary>
        protected static bool initflag = true;

        /// <summary>
        /// Held per control instance. When true, the next grid load keeps only rows whose SD_SECCOA_CODE
        /// equals User_Control_value, then clears the flag.
        /// </summary>
        protected bool _usercontrol = false;
        /// <summary>
        /// Compared for exact equality with SD_SECCOA_CODE; single quotes are doubled before the
        /// value goes into the RowFilter.
        /// </summary>
        protected String _usercontrol_value = "";

        public bool User_Control
        {

            get { return _usercontrol; }
            set { _usercontrol = value; }
        }

        public string User_Control_value
        {

            get { return _usercontrol_value; }
            set { _usercontrol_value = value; }
        }

        /// <summary>
        /// Overwritten from Session["ACCCODE"] each time GridPopulationCustomPaging runs, or with
        /// an empty string when the session has no code.
        /// </summary>
        String SecAccCode = "";

        /// <summary>
        /// Replaced by the array from GetCOALevelsWidth, so the 31 default slots last only until
        /// Get_Selected_Records runs.
        /// </summary>
        int[] levelWidth = new int[31];
       
        /// <summary>
        /// Binds the grid to every GL_SECDETAIL row for the account in one call, without custom
        /// paging. It also stores the code in the session, so later page loads and NeedDataSource
        /// fetch rows for the same account.
        /// </summary>
        public void Get_Selected_Records(String ACCCode)
        {

            this.SecAccCode = ACCCode;
            Session["ACCCODE"] = ACCCode;

            
           
            iSherp_Core.GL.IBLSecChartOfAccount _bls = new GLSetup.SecChartOfAccount_BL();
            _dsSecCOA =(DataSet) _bls.GetAllSecDtlAccounts(this.SecAccCode).GetMaster();

            if (_dsSecCOA != null)
            {
                // If the DataSet has no table named GL_SECDETAIL, this indexer yields null and the
                // grid binds empty.
                Seccoa_dtl.DataSource = _dsSecCOA.Tables["GL_SECDETAIL"];
                Seccoa_dtl.DataBind();
            }
            else
            {
                Seccoa_dtl.DataSource = null;
                Seccoa_dtl.DataBind();
            }

            IBLChartOfAccount _bls1 = new GLSetup.ChartOfAccount();
            // This runs after the bind above, so ItemDataBound during that bind uses whatever
            // widths an earlier call left in the session.
            levelWidth = _bls1.GetCOALevelsWidth();
            Session["LevelWidth"] = levelWidth;
        }


       

        private string code;
        private string title;
        private string cstCntrCode;
        private string type;
        private string actv;
        private string maskfree;
        private string strt_code;
        private string strt_title;
        private string end_code;
        private string end_title;
        /// <summary>
        /// Raised after a double-click, with this control as sender and the GridCommandEventArgs as
        /// the event data.
        /// </summary>
        public event EventHandler setvalue;
        DataSet _dsSecCOA;
        DataTable dt;

        /// <summary>
        /// Both branches run the same steps on every request, postbacks included. The User_Control
        /// flag only takes effect inside GridPopulationCustomPaging.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            {
                if (!_usercontrol)
                {
                    iSherp_Core.GL.IBLSecChartOfAccount _mybls = new GLSetup.SecChartOfAccount_BL();
                    GridPopulationCustomPaging("SD_SECACC_CODE_Masked", "SD_TITLE", Seccoa_dtl, _mybls);
                    if (Seccoa_dtl.Items.Count > 0)
                    {
                        // Selects the first row so the picker opens with a default choice.
                        Seccoa_dtl.MasterTableView.Items[0].Selected = true;
                    }
                }
                else
                {
                    iSherp_Core.GL.IBLSecChartOfAccount _mybls = new GLSetup.SecChartOfAccount_BL();
                    GridPopulationCustomPaging("SD_SECACC_CODE_Masked", "SD_TITLE", Seccoa_dtl, _mybls);
                    if (Seccoa_dtl.Items.Count > 0)
                    {
                        Seccoa_dtl.MasterTableView.Items[0].Selected = true;
                    }
                }
            }

        }

        /// <summary>
        /// Switches the grid to another account through the paged path. Unlike
        /// Get_Selected_Records, it does not refresh the level widths in the session.
        /// </summary>
        public void GetDataFor(string code)
        {
           

            Session["ACCCODE"] = code;
            IBLSecChartOfAccount _mybls = new GLSetup.SecChartOfAccount_BL();
            GridPopulationCustomPaging("SD_SECACC_CODE_Masked", "SD_TITLE", Seccoa_dtl, _mybls);
            if (Seccoa_dtl.Items.Count > 0)
            {
                Seccoa_dtl.MasterTableView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// For data rows, shows SD_TYPE "1" rows in the extra-bold font and rewrites the masked
        /// code cell. Any exception is swallowed, so a failing row keeps the text it was bound
        /// with.
        /// </summary>
        protected void Seccoa_dtl_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                // Only whether this connection string exists matters below; it decides whether the
                // level text is rounded.
                string _connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                string _OracleconnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;

                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    String _lvl = item["SD_LVL"].Text;


                    String _code = item["SD_SECACC_CODE"].Text;
                    String _Type = item["SD_TYPE"].Text;

                    if (_Type== "1")
                    {
                        TableCell Level5 = item["SD_TITLE"];
                        Level5.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                        TableCell Level6 = item["SD_SECACC_CODE_Masked"];
                        Level6.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }

                    // When the SYVEVIAEntities connection string exists, the level may be decimal
                    // text. It is rounded before int.Parse, e.g. "3.00" becomes "3". Math.Round on
                    // a decimal rounds halves to even, so "2.5" becomes "2".
                    if (_connectionString != null)
                    {
                        _lvl = Math.Round(Convert.ToDecimal(_lvl)).ToString();
                    }

                    // Session["LevelWidth"] as int[] gives null when the session holds no array.
                    // When the level text is "3.00" and the connection string is absent, int.Parse
                    // throws, and the catch leaves the cell unmasked.
                    String _test = Utilities.GenerateMask(_code, int.Parse(_lvl), Session["LevelWidth"] as int[]);
                    item["SD_SECACC_CODE_Masked"].Text = _test;
                }


                
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Reads the filter text of the two named columns and the grid's page index and size. It
        /// then asks the business layer for that page only. The envelope's master is the page's
        /// DataSet and its detail is the total count. That count becomes VirtualItemCount, so the
        /// pager spans every row: with PageSize 10 and a count of 95, it shows 10 pages.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLSecChartOfAccount _bls)
        {

            if (Session["ACCCODE"] == null)
            {
                SecAccCode = "";
            }
            else
            {
                SecAccCode = Session["ACCCODE"].ToString();
            }
            IEnvelope _res = new Envelope();
            RadGrid _gds = GridID;
            string _FilterColumnCode, _FilterColumnDescri;
            _FilterColumnCode = FilterColumnCode;
            _FilterColumnDescri = FilterColumnDescri;
            // FindByUniqueName finds nothing when the grid has no column with that unique name,
            // and this line then throws; both names must exist as columns.
            string _FilterCode = _gds.MasterTableView.Columns.FindByUniqueName(_FilterColumnCode).CurrentFilterValue;
            string _FilterDescri = _gds.MasterTableView.Columns.FindByUniqueName(_FilterColumnDescri).CurrentFilterValue;
            int _pageIndex = _gds.CurrentPageIndex;
            int _pageSize = _gds.PageSize;

            _res = _bls.GridPopulationResultDetail(_pageIndex, _pageSize, _FilterCode, _FilterDescri,SecAccCode);
            DataSet newDs = (DataSet)_res.GetMaster();


            // The row filter is applied to the page the server already returned. VirtualItemCount
            // stays at the unfiltered total.
            if (_usercontrol)
            {
                String _filter = _usercontrol_value;
                // A null value is treated as empty; O'Neil becomes 'O''Neil' inside the filter.
                newDs.Tables[0].DefaultView.RowFilter = "SD_SECCOA_CODE='" + (_filter ?? "").Replace("'", "''") + "'";

                int _searchCount = (int)_res.GetDetail();
                _gds.VirtualItemCount = _searchCount;
                _gds.AllowPaging = true;
                _gds.AllowCustomPaging = true;
                _gds.DataSource = newDs.Tables[0].DefaultView;
                // Cleared here, so the filter applies to the next load only.
                _usercontrol = false;
            }
            else
            {
                int _searchCount = (int)_res.GetDetail();
                _gds.VirtualItemCount = _searchCount;
                _gds.AllowPaging = true;
                _gds.AllowCustomPaging = true;
                _gds.DataSource = newDs;
            }
        }
        /// <summary>
        /// Reloads the data for the grid's current page index and filters, and reselects the first
        /// row when initflag is set.
        /// </summary>
        protected void Seccoa_dtl_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
                IBLSecChartOfAccount _gridbls = new GLSetup.SecChartOfAccount_BL();
                GridPopulationCustomPaging("SD_SECACC_CODE_Masked", "SD_TITLE", Seccoa_dtl, _gridbls);
                if (initflag == true)
                {
                    IBLSecChartOfAccount _mybls = new GLSetup.SecChartOfAccount_BL();
                    if (Seccoa_dtl.Items.Count > 0)
                    {
                        Seccoa_dtl.MasterTableView.Items[0].Selected = true;
                    }
                }

        }

        /// <summary>
        /// The DoubleClick command is assumed to come from a data item, since the cast throws
        /// otherwise. Paging, sorting and filtering commands fall to the else branch and keep the
        /// popup shown.
        /// </summary>
        protected void Seccoa_dtl_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                GridDataItem item = (GridDataItem)e.Item;

                string _code = item["SD_SECACC_CODE"].Text;
                string _title = item["SD_TITLE"].Text;
                string _lvl = item["SD_LVL"].Text;

                TextBox1.Text = _code;
                this.Title = _title;
                // For example, "1-02-003" becomes "102003".
                String _code1 = _code.Replace("-", string.Empty);

                this.Maskfree = _code1;
                this.maskfree=_code1;
                this.title = _title;

                // Handlers read the choice back through Code, Title and Maskfree.
                if (this.setvalue != null)
                {
                    this.setvalue(this, e);
                }
            }
            else
            {
                ModalPopupExtenderAllocate.Show();
            }
        }
    }
}
