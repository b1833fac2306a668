/*
 * Implements a party picker made of a text box and a Telerik RadGrid inside a modal popup. The
 * full party list is kept in two places: in ViewState, keyed by this control's ID, and in the
 * SUBEnv property of the page's AlroRex master page. That master copy lets other controls on the
 * page reuse the list without fetching it again. On the first request the grid binds to the
 * master's copy or fetches a new one. NeedDataSource then filters the in-memory list with LIKE
 * patterns and lets the grid page it itself. The page must use the AlroRex master, because the
 * cast throws otherwise. Double-clicking a row sets Code and Title and raises setvalue.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.UserControls.CheckLists
{
    public partial class SubLedgerCheckList : System.Web.UI.UserControl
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
        
        public bool initpro
        {
            get { return initflag; }
            set { initflag = value; }
        }

        /// <summary>
        /// The ViewState key joins the control's ID with a fixed suffix, so two instances on one
        /// page keep separate copies. Both copies travel with the page across postbacks.
        /// </summary>
        public DataSet _allrecords
        {
            get
            {
                if (this.ViewState[this.ID + "SUBList_dt"] == null)
                    return null;
                else
                    return (DataSet)this.ViewState[this.ID + "SUBList_dt"];
            }
            set
            {
                this.ViewState[this.ID + "SUBList_dt"] = value;
            }
        }
        /// <summary>
        /// An instance field initialised to true on every request, so initpro must be set before
        /// Page_Load to skip the first load.
        /// </summary>
        protected bool initflag = true;

        private string strt_code;
        private string strt_title;
        private string end_code;
        private string end_title;
        public event EventHandler setvalue;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Only the first request loads here; postbacks rebuild the grid through
            // NeedDataSource.
            if (!IsPostBack)
            {
                if (initflag == true)
                {
                    IBLParties _bls = new GLSetup.Parties();
                    try
                    {

                        Page page = this.Page;

                        // The party list is cached on the AlroRex master in SUBEnv and fetched
                        // only when that cache is empty. If the page does not use that master, the
                        // cast throws and the catch hides and disables the grid.
                        AlroRex syveViaMaster = (AlroRex)page.Master;
                        if (syveViaMaster.SUBEnv == null)
                        {
                            // This fetch also fills SUBEnv, so later loads on this page take the
                            // cached branch.
                            GridPopulationCustomPaging("PS_PARTY_CODE", "PS_PARTY_DESC", RadGrid1, _bls);
                        }
                        else
                        {

                            DataSet aa = syveViaMaster.SUBEnv;
                            _allrecords = aa;
                            var rc = aa.Tables[0].Rows.Count;
                            // The cached list is complete, so the grid pages it itself.
                            RadGrid1.VirtualItemCount = rc;
                            RadGrid1.AllowPaging = true;
                            // AllowCustomPaging is false, so the grid pages the in-memory table
                            // itself and shows only the current page's rows.
                            RadGrid1.AllowCustomPaging = false;
                            RadGrid1.DataSource = aa.Tables[0];
                        }

                        RadGrid1.DataBind();
                        // Selects the first row so the picker opens with a default choice.
                        if (RadGrid1.Items.Count > 0)
                        {
                            RadGrid1.MasterTableView.Items[0].Selected = true;
                        }

                        RadGrid1.DataBind();
                        if (RadGrid1.Items.Count > 0)
                        {
                            RadGrid1.MasterTableView.Items[0].Selected = true;
                        }
                    }
                    catch (Exception)
                    { RadGrid1.Enabled = false; RadGrid1.Visible = false; }

                }
            }

        }

          /// <summary>
          /// When a row's party description is exactly "1", its CA_TITLE and CA_ACC_CODE_MASKED
          /// cells are set to the extra-bold font. Any exception is swallowed, so the row binds
          /// unchanged.
          /// </summary>
          protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {

                    GridDataItem item = (GridDataItem)e.Item;
                    String _code = item["PS_PARTY_CODE"].Text;  //0
                    String _title = item["PS_PARTY_DESC"].Text;  //0

                    if (_title == "1")
                    {
                        TableCell Level5 = item["CA_TITLE"];
                        Level5.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                        TableCell Level6 = item["CA_ACC_CODE_MASKED"];
                        Level6.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }




                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Fetches and caches the list when the master has none. Otherwise it filters the copy held
        /// in ViewState by the code and description filter text.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLParties _bls = new GLSetup.Parties();
            Page page = this.Page;

            AlroRex syveViaMaster = (AlroRex)page.Master;
            if (syveViaMaster.SUBEnv == null)
            {
                GridPopulationCustomPaging("PS_PARTY_CODE", "PS_PARTY_DESC", RadGrid1, _bls);
            }
            else
            {


                String _FilterParty_code = RadGrid1.MasterTableView.Columns.FindByUniqueName("PS_PARTY_CODE").CurrentFilterValue;
                String _FilterPartyDescri = RadGrid1.MasterTableView.Columns.FindByUniqueName("PS_PARTY_DESC").CurrentFilterValue;

                // The code filter goes through Utilities.GetRawCode before it is matched.
                _FilterParty_code = Utilities.GetRawCode(_FilterParty_code);
                // When both filters are set, both must match; a description filter of A'B becomes
                // LIKE '%A''B%'.
                if (!string.IsNullOrEmpty(_FilterParty_code) && (!string.IsNullOrEmpty(_FilterPartyDescri)))
                {
                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "PS_PARTY_DESC LIKE '%" + _FilterPartyDescri.Replace("'", "''") + "%' and PS_PARTY_CODE LIKE '%" + _FilterParty_code.Replace("'", "''") + "%'";
                }
                else if (!string.IsNullOrEmpty(_FilterParty_code))
                {
                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "PS_PARTY_CODE LIKE '%" + _FilterParty_code.Replace("'", "''") + "%'";
                }
                else if (!string.IsNullOrEmpty(_FilterPartyDescri))
                {
                    _allrecords.Tables[0].DefaultView.RowFilter = "";
                    _allrecords.Tables[0].DefaultView.RowFilter = "PS_PARTY_DESC LIKE '%" + _FilterPartyDescri.Replace("'", "''") + "%'";
                }
                else
                {
                    // When ViewState no longer holds the list, the master's copy is used and left
                    // unfiltered.
                    if (_allrecords == null)
                    {
                        _allrecords = syveViaMaster.SUBEnv;
                        _allrecords.Tables[0].DefaultView.RowFilter = "";
                    }

                    _allrecords.Tables[0].DefaultView.RowFilter = "";

                }

                // Set from the filtered view's count, so the pager shows only the matching rows:
                // 12 matches at a page size of 10 give 2 pages.
                RadGrid1.VirtualItemCount = _allrecords.Tables[0].DefaultView.Count;
                RadGrid1.AllowPaging = true;
                RadGrid1.AllowCustomPaging = false;

                RadGrid1.DataSource = _allrecords.Tables[0].DefaultView;

            }
        }

        /// <summary>
        /// Fetches the full pick list and stores it both in ViewState and on the master, so later
        /// NeedDataSource calls can filter it in memory. It then binds RadGrid1 to the list's first
        /// table.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLParties _bls)
        {
            Page page = this.Page;
            AlroRex syveViaMaster = (AlroRex)page.Master;
            IEnvelope _res = new Envelope();

            _allrecords = (DataSet)_bls.getpicklist().GetMaster();

            syveViaMaster.SUBEnv = _allrecords;
            RadGrid1.DataSource = _allrecords.Tables[0];
            RadGrid1.DataBind();
        }

        /// <summary>
        /// The cast throws if a DoubleClick command comes from something other than a data item.
        /// Other commands reopen the popup.
        /// </summary>
        protected void RadGrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {

            if (e.CommandName == "DoubleClick")
            {


                GridDataItem item = (GridDataItem)e.Item;

                this.code = item["PS_PARTY_CODE"].Text;
                this.title = item["PS_PARTY_DESC"].Text;

                TextBox1.Text = code;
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

        public string Title
        {

            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// The getter truncates the numeric part of the text box's Unit to int, and the setter
        /// assigns an int, which becomes a pixel Unit.
        /// </summary>
        public int Width
        {
            get { return (int)TextBox1.Width.Value; }
            set { TextBox1.Width = value; }
        }

        private string code = "";
        private string title = "";
    }
}
