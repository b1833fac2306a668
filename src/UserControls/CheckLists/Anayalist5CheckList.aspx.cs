/*
 * Lets the user pick a row from the AN5_CODE/AN5_DESC list in a filterable RadGrid inside a modal
 * popup, and puts the chosen code into TextBox1. The full list comes from Analysis5_BL once and is
 * cached both on the master page as ANA5Env and in this control's ViewState. The master page copy
 * decides whether a load refetches. Page_Load binds the grid on the first request. Later,
 * grd_analy5_NeedDataSource applies the column filters to the cached set's default view and gives
 * the grid the whole filtered view to page itself. A double-click on a row stores its code and
 * description and raises setvalue.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using Telerik.Web.UI;
using System.Data;

namespace alroRex.UserControls.CheckLists
{
    public class Anayalist5CheckList : System.Web.UI.UserControl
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
        /// Being static, this flag is not per control: every Anayalist5CheckList in the application
        /// sees the same value through initpro.
        /// </summary>
        protected static bool initflag = true;

        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderAllocate;
        protected Panel PanelAllocate;
        protected Label coa;
        protected Label exit;
        protected RadGrid grd_analy5;
        protected TextBox TextBox1;

        public string Start_code
        {
            get
            {
                return strt_code;
            }
            set
            {
                strt_code = value;
            }

        }
        public string Start_title
        {
            get
            {
                return strt_title;
            }
            set
            {

                strt_title = value;
            }

        }
        public string End_code
        {
            get
            {
                return end_code;
            }
            set
            {
                end_code = value;
            }

        }
        public string End_title
        {
            get
            {
                return end_title;
            }
            set
            {

                end_title = value;
            }

        }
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
        /// The getter truncates the text box's Unit value to an int. Setting an int gives a pixel
        /// width, so 200 becomes 200px.
        /// </summary>
        public int Width
        {
            get
            {
                return (int)TextBox1.Width.Value;
            }
            set
            {
                TextBox1.Width = value;
            }

        }
        public void modalEnabled(Boolean value)
        {
            TextBox1.Enabled = value;
        }

        /// <summary>
        /// Code and Text both read and write the same text box, which holds the code picked by
        /// double-click or set by the host page.
        /// </summary>
        public string Code
        {
            get
            {
                return TextBox1.Text;
            }

            set
            {
                TextBox1.Text = value;
            }
        }
        public string Text
        {
            get
            {
                return TextBox1.Text;
            }
            set
            {
                TextBox1.Text = value;
            }
        }

        //To gettitle of the seleted analyz5 code...
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
        public string Maskfree
        {
            get
            {
                return maskfree;
            }
            set
            {
                maskfree = value;
            }
        }
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        public string Actv
        {
            get
            {
                return actv;
            }
            set
            {
                actv = value;
            }
        }
        /// <summary>
        /// The ViewState key combines the control's ID with a fixed suffix, so each instance on a
        /// page keeps its own cached DataSet across postbacks. The getter yields null until a load
        /// path assigns it.
        /// </summary>
        public DataSet _allrecords
        {
            get
            {
                if (this.ViewState[this.ID + "ANA5List_dt"] == null)
                    return null;
                return (DataSet)this.ViewState[this.ID + "ANA5List_dt"];
            }
            set
            {
                this.ViewState[this.ID + "ANA5List_dt"] = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {

                IBLAnalysis5 _bls = new Analysis5_BL();
                // The master page must be AlroRex, otherwise this cast throws.
                AlroRex MyPage = (AlroRex)this.Page.Master;
                // When the master page holds no list yet, it is fetched and cached. Otherwise the
                // cached DataSet is reused and copied into ViewState for NeedDataSource to filter.
                if (MyPage.ANA5Env == null)
                {
                    GridPopulationCustomPaging("AN5_CODE", "AN5_DESC", grd_analy5,_bls);

                }
                else
                {
                    DataSet _envdata = MyPage.ANA5Env;
                    _allrecords = _envdata;
                    int tc = _envdata.Tables[0].Rows.Count;
                    // Custom paging is off, so the grid pages the bound rows itself and takes
                    // its total from them.
                    grd_analy5.VirtualItemCount = tc;
                    grd_analy5.AllowPaging = true;
                    grd_analy5.AllowCustomPaging = false;
                    grd_analy5.DataSource = _envdata.Tables[0];

                }
                // Selecting Items[0] needs the grid already bound, and the count test skips it for
                // an empty list.
                grd_analy5.DataBind();
                if (grd_analy5.Items.Count > 0)
                {
                    grd_analy5.MasterTableView.Items[0].Selected = true;
                }

            }


        }
        /// <summary>
        /// Called whenever the grid needs data, for example on paging or filtering. If ANA5Env is
        /// null the full table is refetched. Otherwise the cached copy is filtered by whatever the
        /// user typed in the two column filters.
        /// </summary>
        protected void grd_analy5_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            IBLAnalysis5 _bls = new Analysis5_BL();
            AlroRex MyPage = (AlroRex)this.Page.Master;
            if (MyPage.ANA5Env == null)
            {
                GridPopulationCustomPaging("AN5_CODE", "AN5_DESC", grd_analy5,_bls);

            }
            else
            {


                string MyGroupName = grd_analy5.MasterTableView.Columns.FindByUniqueName("AN5_CODE").CurrentFilterValue;
                string Descrip = grd_analy5.MasterTableView.Columns.FindByUniqueName("AN5_DESC").CurrentFilterValue;
                MyGroupName = Utilities.GetRawCode(MyGroupName);

                // Both filters set means both contains-matches must hold; one set filters on that
                // column alone. For example, code "7" alone yields AN5_CODE LIKE '%7%'.
                if (!string.IsNullOrEmpty(MyGroupName) && !string.IsNullOrEmpty(Descrip))
                {
                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "AN5_DESC LIKE '%" + EscapeLikeValue(Descrip) + "%' and AN5_CODE LIKE '%" + EscapeLikeValue(MyGroupName) + "%'";
                }
                else if (!string.IsNullOrEmpty(MyGroupName))
                {
                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "AN5_CODE LIKE '%" + EscapeLikeValue(MyGroupName) + "%'";
                }
                else if (!string.IsNullOrEmpty(Descrip))
                {
                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "AN5_DESC LIKE '%" + EscapeLikeValue(Descrip) + "%'";
                }

                else
                {

                    // No filter text: the view is reset to all rows, reloading the ViewState copy
                    // from the master page first if it is gone.
                    if (_allrecords == null)
                    {
                        _allrecords = MyPage.ANA5Env;
                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                    }
                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                }

                // Unlike the custom-paged variant, the whole filtered view is bound here and the
                // grid cuts the current page from it.
                grd_analy5.VirtualItemCount = _allrecords.Tables[0].DefaultView.Count;
                grd_analy5.AllowPaging = true;
                grd_analy5.AllowCustomPaging = false;
                grd_analy5.DataSource = _allrecords.Tables[0].DefaultView;



            }

        }

        /// <summary>
        /// Escapes text for a LIKE pattern in a DataView filter. Brackets, * and % are enclosed in
        /// brackets so they are matched literally, and ' becomes '' so the quoted literal is not
        /// cut short. For example, "a*b" gives "a[*]b". A null value throws; callers pass only
        /// non-empty strings.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Loads every row through _bls, saves the DataSet to ViewState and to ANA5Env so later
        /// calls take the cached path, and sets the grid's data source; the caller binds.
        /// </summary>
        public void GridPopulationCustomPaging(String FilterColumnCode, String FilterColumnDescri, RadGrid GridID, IBLAnalysis5 _bls)
        {

            IEnvelope _now = new Envelope();
            AlroRex MyPage = (AlroRex)this.Page.Master;
            _allrecords = (DataSet)_bls.GetallAnalysis5().GetMaster();
            MyPage.ANA5Env = _allrecords;
            GridID.DataSource = _allrecords.Tables[0];



        }

        /// <summary>
        /// On DoubleClick the clicked row's AN5_CODE becomes the text box value and AN5_DESC
        /// becomes Title, then setvalue is raised. Any other grid command shows the popup again.
        /// </summary>
        protected void grd_analy5_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                GridDataItem item1 = (GridDataItem)e.Item;
                string str = item1["AN5_CODE"].Text;
                string str1 = item1["AN5_DESC"].Text;
                TextBox1.Text = str;
                title = str1;
                if (setvalue != null)
                    setvalue(this, e);
            }
            else
            {
                ModalPopupExtenderAllocate.Show();
            }
        }

        /// <summary>
        /// Raised only if a handler is attached, with this control as sender and the grid's command
        /// arguments as e.
        /// </summary>
        public event EventHandler setvalue;
    }
}
