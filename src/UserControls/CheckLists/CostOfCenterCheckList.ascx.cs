/*
 * A cost-centre picker: a text box plus a modal pop-up holding a Telerik RadGrid of cost centres.
 * Every row is loaded with CostCenters.GetAll and cached twice: on the AlroRex master page (CCEnv)
 * and in this control's ViewState (_allrecords). On later requests, NeedDataSource filters that
 * cached set by the code and description column filters and gives the grid one page at a time. The
 * type and active radio buttons load the data again, apply a row filter and replace the cached
 * rows. A double-click copies the chosen row into fields and UXUtilities, then raises setvalue.
 */
using AjaxControlToolkit;
using GLSetup;
using iSherp_Core;
using iSherp_Core.Customer;
using iSherp_Core.GL;
using iSherp_Core.Sales.SAP;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.UserControls.CheckLists
{
    public class CostOfCenterCheckList : System.Web.UI.UserControl
    {
        #region Variables
        /// <summary>
        /// Static, so every instance and every request share one value. Only initpro reads or
        /// writes it.
        /// </summary>
        protected static bool initflag = true;

        /// <summary>
        /// Masked cost-centre code of the row last double-clicked.
        /// </summary>
        private string coa_code;

        private string coa_title;
        private string coa_cstCntrCode;
        /// <summary>
        /// CC_TYPE of the chosen row; Group reads and writes this same field.
        /// </summary>
        private string cc_type;
        private string coa_actv;
        /// <summary>
        /// The masked code with its hyphens removed, exposed through Cc_Maskfree.
        /// </summary>
        private string cc_maskfree;
        private string lvl;

        private string strt_code = null;
        private string strt_title = null;
        private string end_code = null;
        private string end_title = null;

        private string group;

        public static int[] levelWidth = new int[31];
        /// <summary>
        /// Set through EnableText. The double-click handler checks it to decide whether it first
        /// writes the title or the code into the text box.
        /// </summary>
        private bool _enabletext;
        #endregion
        #region Controls
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderAllocate;
        protected System.Web.UI.WebControls.Panel PanelAllocate;
        protected System.Web.UI.WebControls.Label coa;
        protected System.Web.UI.WebControls.Label exit;
        protected Telerik.Web.UI.RadGrid RadGrid1;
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
        /// <summary>
        /// Used by FilteringGridView to load every cost centre again.
        /// </summary>
        IBLCostOfCenters _bl = new CostCenters();

        #endregion
        #region ViewState Variables
        private DataSet _dsGetAll;
        /// <summary>
        /// Stored in ViewState under the control's ID plus "CCList_dt", so two of these controls on
        /// one page keep separate copies and each copy survives postbacks. It reads as null until
        /// it is first set.
        /// </summary>
        public DataSet _allrecords
        {
            set
            {
                ViewState[this.ID + "CCList_dt"] = value;
               
            }

            get
            {
                if (this.ViewState[this.ID + "CCList_dt"] == null)
                    return null;
                else
                return (DataSet)this.ViewState[this.ID + "CCList_dt"];

            }
        }
        private DataSet _Dsw;
 
        #endregion

        #region Page Load
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                // Any failure, including a master page that isn't AlroRex, is caught and leaves
                // the grid disabled and hidden.
                try
                {
                    IBLCostOfCenters _bls = new CostCenters();

                    Page _mPage = this.Page;
                    AlroRex _mMasterPage = (AlroRex)_mPage.Master;
                    // With no set cached on the master page, GridPopulationCustomPaging fetches
                    // one and caches it there. Otherwise the cached set is reused without another
                    // fetch.
                    if (_mMasterPage.CCEnv == null)
                    {
                        GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGrid1, _bls);
                      
                    }
                    else
                    {
                        DataSet _tDs = _mMasterPage.CCEnv;
                        // Copies the set into this control's ViewState so NeedDataSource can
                        // filter it on postbacks.
                        _allrecords = _tDs;
                        int count = _tDs.Tables[0].Rows.Count;
                        RadGrid1.VirtualItemCount = count;
                        RadGrid1.AllowPaging = true;
                        RadGrid1.AllowCustomPaging = false;
                        RadGrid1.DataSource = _tDs.Tables[0];
                    }
                    // Renders whichever data source the branch above set.
                    RadGrid1.DataBind();

                    if (RadGrid1.Items.Count > 0)
                    {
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
        #endregion
        #region RadGridEvents

        /// <summary>
        /// Rows whose CC_TYPE is "1" get bold title and code cells. Any exception is swallowed, and
        /// the row keeps its default style.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;


                    string type = item["CC_TYPE"].Text;
                    if (type == "1")
                    {
                        TableCell cell = item["CC_DESC"];
                        cell.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                        TableCell cell1 = item["CC_COSTCNTR_CODE_MASK"];
                        cell1.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        protected void RadGrid1_ItemCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                GridDataItem dataItem = (GridDataItem)e.Item;

                coa_code = dataItem["CC_COSTCNTR_CODE_MASK"].Text;
                coa_title = dataItem["CC_DESC"].Text;
                // UXUtilities receives the masked code and the description of the chosen row.
                UXUtilities.popup_COA_CODE = dataItem["CC_COSTCNTR_CODE_MASK"].Text;
                UXUtilities.popup_COA_Title = dataItem["CC_DESC"].Text;
                lvl = dataItem["CC_LVL"].Text;
                cc_type = dataItem["CC_TYPE"].Text;

                cc_maskfree = coa_code.Replace("-", string.Empty);

                if (_enabletext)
                {
                    TextBox1.Text = coa_title;
                }
                else
                {
                    TextBox1.Text = coa_code;
                }
                // When COA_Screen_Status is on and the row's type is "1", the text box is cleared
                // and Group is set. Otherwise the masked code goes into the text box.
                if (UXUtilities.COA_Screen_Status && cc_type == "1")
                {
                    Group = cc_type;
                    group = cc_type;
                    TextBox1.Text = "";
                    if (setvalue != null)
                    {
                        this.setvalue(this, e);
                    }
                }
                else
                {
                    TextBox1.Text = coa_code;
                    cc_maskfree = coa_code.Replace("-", string.Empty);

                    Cc_Maskfree = coa_code.Replace("-", string.Empty);
                    if (setvalue != null)
                    {
                        this.setvalue(this, e);
                    }
                }

            }
            else
            {
                // Any other command, such as paging or filtering, posts back. Reshowing the
                // extender keeps the pop-up open.
                ModalPopupExtenderAllocate.Show();

            }
        }
        /// <summary>
        /// With no set cached on the master page, everything is loaded again. Otherwise the
        /// ViewState copy is filtered and sliced into the current page.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            IBLCostOfCenters _bls = new CostCenters();

            Page _mPage = this.Page;
            AlroRex _mMasterPage = (AlroRex)_mPage.Master;
            if (_mMasterPage.CCEnv == null)
            {

                GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGrid1, _bls);
            }
            else
            {

                  string FilterColumnCode1 = RadGrid1.MasterTableView.Columns.FindByUniqueName("CC_COSTCNTR_CODE").CurrentFilterValue;
                   string FilterColumnDescri1 = RadGrid1.MasterTableView.Columns.FindByUniqueName("CC_DESC").CurrentFilterValue;
                   // The code filter goes through Utilities.GetRawCode before it is matched
                   // against CC_COSTCNTR_CODE.
                   FilterColumnCode1 = Utilities.GetRawCode(FilterColumnCode1);
                   if (!string.IsNullOrEmpty(FilterColumnCode1) && !string.IsNullOrEmpty(FilterColumnDescri1))
                   {
                       _allrecords.Tables[0].DefaultView.RowFilter = "";
                       // A "contains" match on both columns, joined with AND. For example, "Sales"
                       // and "01" give CC_DESC LIKE '%Sales%' and CC_COSTCNTR_CODE LIKE '%01%'.
                       _allrecords.Tables[0].DefaultView.RowFilter = "CC_DESC LIKE '%" + EscapeFilterValue(FilterColumnDescri1) + "%' and CC_COSTCNTR_CODE LIKE '%" + EscapeFilterValue(FilterColumnCode1) + "%'";
                   }
                   else if (!string.IsNullOrEmpty(FilterColumnCode1))
                   {
                       _allrecords.Tables[0].DefaultView.RowFilter = "";
                       _allrecords.Tables[0].DefaultView.RowFilter = "CC_COSTCNTR_CODE LIKE '%" + EscapeFilterValue(FilterColumnCode1) + "%'";
                   }
                   else if (!string.IsNullOrEmpty(FilterColumnDescri1))
                   {
                       _allrecords.Tables[0].DefaultView.RowFilter = "";
                       _allrecords.Tables[0].DefaultView.RowFilter = "CC_DESC LIKE '%" + EscapeFilterValue(FilterColumnDescri1) + "%'";
                   }
                   else
                   {

                       // With no column filter and no ViewState copy, the master page's cached set
                       // is used again and shown unfiltered.
                       if (_allrecords == null)
                       {
                           _allrecords = _mMasterPage.CCEnv;
                           _allrecords.Tables[0].DefaultView.RowFilter = "";
                       }
                       _allrecords.Tables[0].DefaultView.RowFilter = "";
                   }


                   int count = _allrecords.Tables[0].DefaultView.Count;


                   RadGrid1.VirtualItemCount = count;
                   RadGrid1.AllowPaging = true;
                   // With custom paging on, the grid expects only the current page's rows, so they
                   // are sliced out here.
                   RadGrid1.AllowCustomPaging = true;
                   DataView _view = _allrecords.Tables[0].DefaultView;
                   // Clone copies the schema without the rows. For example, page index 2 with a
                   // page size of 10 and 25 matches gives _start 20, and rows 20 to 24 are
                   // imported. The loop stops at count, so the last page can be short.
                   DataTable _pageTable = _allrecords.Tables[0].Clone();
                   int _start = RadGrid1.CurrentPageIndex * RadGrid1.PageSize;
                   for (int i = _start; i < count && i < _start + RadGrid1.PageSize; i++)
                   {
                       _pageTable.ImportRow(_view[i].Row);
                   }
                   RadGrid1.DataSource = _pageTable;
              
            }



        }
        #endregion
        #region SignInEvents

        protected void type_CheckedChanged(object sender, EventArgs e)
        {
            SetFilteringValues();
            ModalPopupExtenderAllocate.Show();
        }

        protected void Active_CheckedChanged(object sender, EventArgs e)
        {
            SetFilteringValues();
            ModalPopupExtenderAllocate.Show();
        }
        #endregion
        #region UserDefinedMethods
        /// <summary>
        /// Loads every cost centre, stores the set in ViewState and on the master page, and sets
        /// the whole table as RadGrid1's DataSource without binding it.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLCostOfCenters _bls)
        {
            Page _mPage = this.Page;
            AlroRex _mMasterPage = (AlroRex)_mPage.Master;
            

            IEnvelope _env = new Envelope();
             _env = _bls.GetAll(_env);
            _allrecords = (DataSet)_env.GetMaster();
            
            _mMasterPage.CCEnv = _allrecords;
            RadGrid1.DataSource = _allrecords.Tables[0];
        }

        /// <summary>
        /// Escapes text for a DataView LIKE pattern. [, ], * and % are wrapped in brackets so they
        /// match literally, and a single quote is doubled so it stays inside the string literal.
        /// For example, "50%'s" becomes "50[%]''s". Callers pass only non-empty values.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        escaped.Append('[').Append(ch).Append(']');
                        break;
                    case '\'':
                        escaped.Append("''");
                        break;
                    default:
                        escaped.Append(ch);
                        break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Maps the radio buttons to codes. Type: All "0", Group "1", Detail "2". Active: All "2",
        /// Active "1", Inactive "0".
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

            FilteringGridView(type, active);
        }

        /// <summary>
        /// Builds the filter: for example, type "1" and active "2" give "CC_TYPE=1 and
        /// CC_ACTIVE_TAG&lt;&gt;2". The "All" choices use &lt;&gt; so that every row passes except
        /// those holding the one excluded value.
        /// </summary>
        public void FilteringGridView(string type, string active)
        {
            string sqlstr = string.Empty;
            string strt = string.Empty;
            switch (type)
            {
                case "0":
                    sqlstr = "CC_TYPE<>0 ";
                    break;
                case "1":
                    sqlstr = "CC_TYPE=1 ";
                    break;
                case "2":
                    sqlstr = "CC_TYPE=2 ";
                    break;
            }
            switch (active)
            {
                case "0":
                    sqlstr += "and CC_ACTIVE_TAG=0";
                    break;
                case "1":
                    sqlstr += "and CC_ACTIVE_TAG=1";
                    break;
                case "2":
                    sqlstr += "and CC_ACTIVE_TAG<>2";
                    break;
            }

            IEnvelope _env = new Envelope();
            // Loads every cost centre again instead of filtering the cached copy, so rows removed
            // by an earlier filter can come back.
            DataSet _dsGetAll = (DataSet)_bl.GetAll(_env).GetMaster();
            _dsGetAll.Tables[0].DefaultView.RowFilter = sqlstr;
            // ToTable copies only the rows the filter lets through.
            DataTable _dt = _dsGetAll.Tables[0].DefaultView.ToTable();
            // The getter returns the DataSet held in ViewState, so clearing it and merging into it
            // changes the stored copy in place. Later NeedDataSource searches then run only within
            // these rows.
            _allrecords.Tables[0].Clear();
            _allrecords.Merge(_dt);
            int count = _allrecords.Tables[0].DefaultView.Count;

            RadGrid1.VirtualItemCount = count;
            RadGrid1.AllowPaging = true;
            // The whole filtered view is bound, so the grid pages it itself. The next
            // NeedDataSource switches back to slicing pages by hand.
            RadGrid1.AllowCustomPaging = false;
            RadGrid1.DataSource = _allrecords.Tables[0].DefaultView;
            RadGrid1.DataBind();
            if (RadGrid1.Items.Count > 0)
            {
                RadGrid1.MasterTableView.Items[0].Selected = true;
            }

            ModalPopupExtenderAllocate.Show();
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Reads and writes the same text box as Text. After a double-click it holds the masked
        /// code, or is empty for a group row under COA_Screen_Status.
        /// </summary>
        public string Coa_code
        {
            get { return TextBox1.Text; }
            set
            {

                TextBox1.Text = value;
            }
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

        public string Text
        {
            get { return TextBox1.Text; }
            set { TextBox1.Text = value; }
        }
        public int Width { get { return (int)TextBox1.Width.Value; } set { TextBox1.Width = value; } }
        public string Coa_title
        {
            get { return coa_title; }
            set { coa_title = value; }
        }
        /// <summary>
        /// Enable and modalEnabled both set only TextBox1.Enabled.
        /// </summary>
        public bool Enable { get { return TextBox1.Enabled; } set { TextBox1.Enabled = value; } }
        public void modalEnabled(bool value)
        {
            this.TextBox1.Enabled = value;
        }

        public bool EnableText
        {
            get
            {
                return _enabletext;
            }
            set
            {
                _enabletext = value;
            }
        }
        public string Cc_Maskfree
        {
            get { return cc_maskfree; }
            set { cc_maskfree = value; }
        }
        /// <summary>
        /// Writes the static initflag, so setting it on one instance changes it for all.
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
        /// This property is used to return lvl of the selected item.
        /// </summary>
        public string Lvl
        {
            get
            {
                return lvl;
            }
            set
            {
                lvl = value;
            }
        }
        /// <summary>
        /// Get  1 for group and 2 for detail
        /// </summary>
        public string Group
        {
            get
            {
                return cc_type;
            }
            set
            {
                cc_type = value;
            }
        }

        #endregion

        #region Delegate Events
        /// <summary>
        /// Raised after a double-click, with the grid's command arguments as the EventArgs.
        /// Handlers read Coa_code, Coa_title, Group and Cc_Maskfree.
        /// </summary>
        public event EventHandler setvalue;
        #endregion
    }
}
