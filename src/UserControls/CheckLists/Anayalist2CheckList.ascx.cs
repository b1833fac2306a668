/*
 * Two user controls each let the user pick an analysis code from a Telerik RadGrid shown in a
 * modal popup, writing the picked code into TextBox1 and its description into Title before raising
 * setvalue. Each control loads its full list from the business layer once, then caches it both on
 * the AlroRex master (ANA2Env or ANA3Env) and in its own ViewState through _allrecords. On later
 * grid rebinds, NeedDataSource filters that cached DataSet in memory with a DataView RowFilter
 * built from the grid's column filters, and copies out only the current page's rows. Both classes
 * follow the same flow, differing in table columns, cache slots and the non-double-click command
 * path.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.CA;
using iSherp_Core.Framework;
using System.ServiceModel;
using System.Web;
using GLSetup;
namespace alroRex.UserControls.CheckLists  
{
    public partial class Anayalist2CheckList : System.Web.UI.UserControl
    {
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
        /// Raised only after a double-click has already written the code into TextBox1 and the
        /// description into title, so handlers can read Code and Title; the sender is the control
        /// and the args are the grid's GridCommandEventArgs.
        /// </summary>
        public event EventHandler setvalue;
        private String text;

        public enum Status
        {
            Disable = 0,
            Enable = 1
        } 

        public Status Engine
        {
            get;
            set;
        }

        /// <summary>
        /// Static, so one value is shared by every instance of this control in the application
        /// domain, not per page or per user.
        /// </summary>
        protected static bool initflag = true;
        public bool initpro
        {
            set
            {
                initflag = value;
            }
            get
            {
                return initflag;
            }
        }
        /// <summary>
        /// Reading truncates the TextBox width's numeric value to int; writing converts the int to
        /// a pixel Unit.
        /// </summary>
        public int Width
        {
            get { return (int)TextBox1.Width.Value; }
            set
            {
                TextBox1.Width = (Unit)value;
            }
        }
        public string Start_code
        {
            get { return strt_code; }
            set
            {
                strt_code = value;
            }
        }
        public string Start_title
        {
            get { return strt_title; }
            set
            {
                strt_title = value;
            }
        }
        public string End_code
        {
            get { return end_code; }
            set
            {
                end_code = value;
            }
        }
        public string End_title
        {
            get { return end_title; }
            set
            {
                end_title = value;
            }
        }
        public void modalEnabled(bool value)
        {
            TextBox1.Enabled = value;
        }
        #region " Properties "
        /// <summary>
        /// Code and Text both read and write TextBox1.Text, so the selected code survives postbacks
        /// through the TextBox's own state.
        /// </summary>
        public String Code
        {
            set { TextBox1.Text = value; }
            get { return TextBox1.Text; }
        }
        public String Text
        {
            set { TextBox1.Text = value; }
            get { return TextBox1.Text; }
        }
        /// <summary>
        /// Held in a plain field, so it is only set for the request in which a double-click
        /// assigned it or a caller set it.
        /// </summary>
        public String Title
        {
            set { title = value; }
            get { return this.title; }
        }
        public String Maskfree
        {
            set { maskfree = value; }
            get { return this.maskfree; }
        }
        public String Type
        {
            set { type = value; }
            get { return this.type; }
        }
        public String Actv
        {
            set { actv = value; }
            get { return this.actv; }
        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                IBLAnalysis2 _bls2 = new Analysis2_BL();
                
                // Requires the hosting page's master to be AlroRex. With any other master the
                // cast yields null and the next line throws.
                var Master = this.Page.Master as AlroRex;
                // With no cached list on the master, load everything from the business layer;
                // otherwise bind the master's copy and let the grid page it itself
                // (AllowCustomPaging false), with VirtualItemCount equal to the full row count.
                if (Master.ANA2Env == null)
                {
                    GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2, _bls2);
                   
                }
                else
                {
                    DataSet anaList = Master.ANA2Env;
                    // Copying the master's DataSet into ViewState gives NeedDataSource a set to
                    // filter on later postbacks.
                    _allrecords = anaList;
                    int virtualItemCount = anaList.Tables[0].Rows.Count;
                    grd_analy2.VirtualItemCount = virtualItemCount;
                    grd_analy2.AllowPaging = true;
                    grd_analy2.AllowCustomPaging = false;
                    grd_analy2.DataSource = anaList.Tables[0];
                      
                }
                // Binding here happens only on the first request; later rebinds go through
                // grd_analy2_NeedDataSource.
                grd_analy2.DataBind();
                if (grd_analy2.Items.Count > 0)
                {

                    // Preselects the first visible row whenever the bound list has any rows.
                    grd_analy2.MasterTableView.Items[0].Selected = true;
                }


            }
        }



        protected void grd_analy2_ItemDataBound(object sender, GridItemEventArgs e)
        {
           

        }

        /// <summary>
        /// Stores the whole DataSet in this control's ViewState under the control ID plus a fixed
        /// suffix, so it travels with the page on every round trip; returns null until something
        /// has been assigned.
        /// </summary>
        public DataSet _allrecords
        {
            get
            {
                if (this.ViewState[this.ID + "ANA2List_dt"] == null)
                    return null;
                else
                    return (DataSet)this.ViewState[this.ID + "ANA2List_dt"];


            }
            set { this.ViewState[this.ID + "ANA2List_dt"] = value; }
        }



        /// <summary>
        /// Either reloads the full list when the master holds none, or filters and pages the cached
        /// list by hand. In the second path the grid switches to custom paging, so it is handed
        /// only the rows of the current page.
        /// </summary>
        protected void grd_analy2_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLAnalysis2 _bls = new Analysis2_BL();
            var Master = this.Page.Master as AlroRex;

            if (Master.ANA2Env == null)
            {
                GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2, _bls);
            
            }
            else
            {
                // Reads the text typed into the code and description column filters; either may be
                // null or empty.
                String FilterValue = grd_analy2.MasterTableView.Columns.FindByUniqueName("AN2_CODE").CurrentFilterValue;

                String FilterValue2 = grd_analy2.MasterTableView.Columns.FindByUniqueName("AN2_DESC").CurrentFilterValue;


                // Only the code filter passes through Utilities.GetRawCode; the description filter
                // is used as typed.
                FilterValue = Utilities.GetRawCode(FilterValue);
                // Single quotes are doubled so the value stays inside the DataView expression's
                // string literal, and the % on both sides makes each test a substring match. With
                // both filters set, a row must match both (AND). Every branch replaces RowFilter,
                // so a cleared column filter stops applying.
                if (!String.IsNullOrEmpty(FilterValue) && !String.IsNullOrEmpty(FilterValue2))
                {

                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "AN2_DESC LIKE '%" + FilterValue2.Replace("'", "''") + "%' and AN2_CODE LIKE '%" + FilterValue.Replace("'", "''") + "%'";
                }
                else if (!String.IsNullOrEmpty(FilterValue))
                {

                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "AN2_CODE LIKE '%" + FilterValue.Replace("'", "''") + "%'";

                }
                else if (!String.IsNullOrEmpty(FilterValue2))
                {

                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "AN2_DESC LIKE '%" + FilterValue2.Replace("'", "''") + "%'";

                }
                else
                {

                    // With no filters, the view is reset to all rows, refilling ViewState from the
                    // master's cache first if it is empty.
                    if (_allrecords == null)
                    {
                        _allrecords = Master.ANA2Env;
                        _allrecords.Tables[0].DefaultView.RowFilter = "";

                    }
                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                }

                // VirtualItemCount is the filtered count, so the pager shows pages for matching
                // rows only.
                grd_analy2.VirtualItemCount = _allrecords.Tables[0].DefaultView.Count;
                grd_analy2.AllowPaging = true;
                grd_analy2.AllowCustomPaging = true;
                DataView view2 = _allrecords.Tables[0].DefaultView;
                // Clone copies the table's columns but no rows, giving an empty table of the same
                // shape to import the page into.
                DataTable pageRows2 = view2.Table.Clone();
                // Copies rows from CurrentPageIndex*PageSize up to but excluding the next page's
                // start, stopping at the end of the view. With PageSize 10, page index 2 and 25
                // matching rows, i runs 20 to 24, so five rows are shown.
                for (int i = grd_analy2.CurrentPageIndex * grd_analy2.PageSize; i < view2.Count && i < (grd_analy2.CurrentPageIndex + 1) * grd_analy2.PageSize; i++)
                    pageRows2.ImportRow(view2[i].Row);
                grd_analy2.DataSource = pageRows2;
             
            }
        }


 
        /// <summary>
        /// Fetches every row through GetallAnalysis2().GetMaster(), stores it in ViewState and on
        /// the master, and sets the grid's DataSource to the first table without binding; the
        /// caller or the grid's own rebind does the binding.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLAnalysis2 _bls)
        {

            var Master = this.Page.Master as AlroRex;
            IEnvelope _Ien = new Envelope();
            _allrecords = (DataSet)_bls.GetallAnalysis2().GetMaster();
            Master.ANA2Env = _allrecords;
            GridID.DataSource = _allrecords.Tables[0];

        }

        /// <summary>
        /// A double-click on a row makes the pick; any other grid command reopens the popup so it
        /// stays visible after the postback, then reloads the full list from the business layer and
        /// refreshes both caches.
        /// </summary>
        protected void grd_analy2_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {

                GridDataItem item = (GridDataItem)e.Item;
                // Cell text is taken from the rendered AN2_CODE and AN2_DESC columns, so the grid
                // must define columns with those unique names.
                string code = item["AN2_CODE"].Text;
                string title = item["AN2_DESC"].Text;

                TextBox1.Text = code;
                this.title = title;

                if (setvalue != null)
                {
                    setvalue(this, e);

                }
            }
            else
            {
                ModalPopupExtenderAllocate.Show();
                IBLAnalysis2 _bls2 = new Analysis2_BL();

                GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2, _bls2);
            }
         
        }
    }

    public partial class Anayalist3CheckList : System.Web.UI.UserControl
    {
        /// <summary>
        /// Same field set and flow as Anayalist2CheckList, using the AN3 columns, the ANA3Env cache
        /// slot and its own ViewState key.
        /// </summary>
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
        public event EventHandler setvalue;
        public String Start_code
        {
            get { return strt_code; }
            set
            {
                strt_code = value;
            }
        }
        public String Start_title
        {
            get { return strt_title; }
            set
            {
                strt_title = value;
            }
        }
        public String End_code
        {
            get { return end_code; }
            set
            {
                end_code = value;
            }
        }
        public String End_title
        {
            get { return end_title; }
            set
            {
                end_title = value;
            }
        }
        /// <summary>
        /// Static and separate from the other control's initflag, so it too is shared by every
        /// instance of this class in the application domain.
        /// </summary>
        protected static bool initflag = true;
        public bool initpro
        {
            set
            {
                initflag = value;
            }
            get
            {
                return initflag;
            }
        }
        public int Width
        {
            get { return (int)TextBox1.Width.Value; }
            set
            {
                TextBox1.Width = (Unit)value;
            }
        }
        public void modalEnabled(bool value)
        {
            TextBox1.Enabled = value;
        }
        #region " Properties "
        public String Code
        {
            set { TextBox1.Text = value; }
            get { return TextBox1.Text; }
        }
        public String Text
        {
            set { TextBox1.Text = value; }
            get { return TextBox1.Text; }
        }
        public String Title
        {
            set { title = value; }
            get { return this.title; }
        }
        public String Maskfree
        {
            set { maskfree = value; }
            get { return this.maskfree; }
        }
        public String Type
        {
            set { type = value; }
            get { return this.type; }
        }
        public String Actv
        {
            set { actv = value; }
            get { return this.actv; }
        }
        #endregion
        /// <summary>
        /// Same ViewState caching as the other control's _allrecords, under a different key suffix,
        /// so both controls can sit on one page without overwriting each other's list.
        /// </summary>
        public DataSet _allrecords
        {
            get
            {
                if (this.ViewState[this.ID + "ANA3List_dt"] == null)
                    return null;
                else
                    return (DataSet)this.ViewState[this.ID + "ANA3List_dt"];


            }
            set { this.ViewState[this.ID + "ANA3List_dt"] = value; }
        }
        /// <summary>
        /// On the first request, loads or reuses the cached list inside a try block and binds it,
        /// preselecting the first row.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    IBLAnalysis3 _bls3 = new Analysis3_BL();

                    // Requires an AlroRex master. Any failure here, including a null master, is
                    // caught below.
                    var Master = this.Page.Master as AlroRex;
                    if (Master.ANA3Env == null)
                    {
                        GridPopulationCustomPaging("AN3_CODE", "AN3_DESC", grd_analy3, _bls3);

                    }
                    else
                    {
                        DataSet anaList = Master.ANA3Env;
                        _allrecords = anaList;
                        int virtualItemCount = anaList.Tables[0].Rows.Count;
                        grd_analy3.VirtualItemCount = virtualItemCount;
                        grd_analy3.AllowPaging = true;
                        grd_analy3.AllowCustomPaging = false;
                        grd_analy3.DataSource = anaList.Tables[0];

                    }
                    grd_analy3.DataBind();
                    if (grd_analy3.Items.Count > 0)
                    {

                        grd_analy3.MasterTableView.Items[0].Selected = true;
                    }

                }
                catch (Exception ex )
                {
                    // Any failure while loading or binding, including a missing AlroRex master,
                    // hides and disables the grid, so the control renders without a list instead
                    // of failing the page.
                    grd_analy3.Enabled = false;
                    grd_analy3.Visible = false;
                }


            }

             
        }
       

        /// <summary>
        /// Mirrors grd_analy2_NeedDataSource: reloads when the master cache is empty, otherwise
        /// filters the ViewState copy and hands the grid one page.
        /// </summary>
        protected void grd_analy3_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLAnalysis3 _bls = new Analysis3_BL();
            var Master = this.Page.Master as AlroRex;

            if (Master.ANA3Env == null)
            {
                GridPopulationCustomPaging("AN3_CODE", "AN3_DESC", grd_analy3, _bls);

            }
            else
            {
                String FilterValue = grd_analy3.MasterTableView.Columns.FindByUniqueName("AN3_CODE").CurrentFilterValue;

                String FilterValue2 = grd_analy3.MasterTableView.Columns.FindByUniqueName("AN3_DESC").CurrentFilterValue;


                // As in the other control, only the code filter goes through Utilities.GetRawCode
                // before the LIKE expression is built.
                FilterValue = Utilities.GetRawCode(FilterValue);
                if (!String.IsNullOrEmpty(FilterValue) && !String.IsNullOrEmpty(FilterValue2))
                {

                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "AN3_DESC LIKE '%" + FilterValue2.Replace("'", "''") + "%' and AN3_CODE LIKE '%" + FilterValue.Replace("'", "''") + "%'";
                }
                else if (!String.IsNullOrEmpty(FilterValue))
                {

                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "AN3_CODE LIKE '%" + FilterValue.Replace("'", "''") + "%'";

                }
                else if (!String.IsNullOrEmpty(FilterValue2))
                {

                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "AN3_DESC LIKE '%" + FilterValue2.Replace("'", "''") + "%'";

                }
                else
                {

                    if (_allrecords == null)
                    {
                        _allrecords = Master.ANA3Env;
                        _allrecords.Tables[0].DefaultView.RowFilter = "";

                    }
                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                }

                grd_analy3.VirtualItemCount = _allrecords.Tables[0].DefaultView.Count;
                grd_analy3.AllowPaging = true;
                grd_analy3.AllowCustomPaging = true;
                DataView view3 = _allrecords.Tables[0].DefaultView;
                DataTable pageRows3 = view3.Table.Clone();
                // Page window: start at CurrentPageIndex*PageSize, stop at the next page boundary
                // or at the end of the filtered view, whichever comes first.
                for (int i = grd_analy3.CurrentPageIndex * grd_analy3.PageSize; i < view3.Count && i < (grd_analy3.CurrentPageIndex + 1) * grd_analy3.PageSize; i++)
                    pageRows3.ImportRow(view3[i].Row);
                grd_analy3.DataSource = pageRows3;

            }
        }
        /// <summary>
        /// Loads every row through GetallAnalysis3().GetMaster() into ViewState and the master's
        /// ANA3Env, then sets the grid's DataSource without binding.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLAnalysis3 _bls)
        {

            var Master = this.Page.Master as AlroRex;
            IEnvelope _Ien = new Envelope();
            _allrecords = (DataSet)_bls.GetallAnalysis3().GetMaster();
            Master.ANA3Env = _allrecords;
            GridID.DataSource = _allrecords.Tables[0];

        }
        /// <summary>
        /// A double-click copies the row's AN3_CODE and AN3_DESC text into TextBox1 and title, then
        /// raises setvalue.
        /// </summary>
        protected void grd_analy3_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {

                GridDataItem item = (GridDataItem)e.Item;
                string code = item["AN3_CODE"].Text;
                string title = item["AN3_DESC"].Text;

                TextBox1.Text = code;
                this.title = title;

                if (setvalue != null)
                {
                    setvalue(this, e);

                }
            }
            else
            {
                // Other commands only reopen the popup; the grid's data then comes from
                // grd_analy3_NeedDataSource rather than a fresh business-layer load.
                ModalPopupExtenderAllocate.Show();
              
            }



        }
       
       


    }



}
