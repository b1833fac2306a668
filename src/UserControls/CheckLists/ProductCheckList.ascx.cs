/*
 * Implements a product picker made of a text box and a Telerik RadGrid inside a modal popup. Every
 * page load, postbacks included, fetches the full product pick list from the business layer into
 * the static _allrecords and binds the grid to its first table. NeedDataSource then rebinds from
 * that same DataSet's default view, so the grid pages in memory. Double-clicking a row copies
 * PROD_CODE into the text box and PROD_DESC into Title and raises setvalue; any other command
 * reopens the popup.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core.AP;

namespace alroRex.UserControls.CheckLists
{
    public partial class ProductCheckList : System.Web.UI.UserControl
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
        /// Static, so its value is shared by every instance of this control in the application
        /// domain.
        /// </summary>
        protected static bool initflag = true;

        private string strt_code;
        private string strt_title;
        private string end_code;
        private string end_title;
        public event EventHandler setvalue;

        protected void Page_Load(object sender, EventArgs e)
        {
            IBLProductSetUp _bls = new GLSetup.AP.ProductSetUp_BL();
            GridPopulationCustomPaging(_bls);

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
        /// Static, so one DataSet is shared by every instance, request and user in the application
        /// domain, and each Page_Load replaces it.
        /// </summary>
        public static DataSet _allrecords;

        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }

        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // While no list has been loaded, the grid is left without a data source.
            if (_allrecords != null)
                RadGrid1.DataSource = _allrecords.Tables[0].DefaultView;
        }

        protected void RadGrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            
            if (e.CommandName == "DoubleClick")
            {

                // The cast throws if a DoubleClick command comes from something other than a data
                // item.
                GridDataItem item = (GridDataItem)e.Item;

                this.code = item["PROD_CODE"].Text;
                this.title = item["PROD_DESC"].Text;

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


        public void GridPopulationCustomPaging(IBLProductSetUp _pl)
        {

            if (_allrecords == null)
                _allrecords = new DataSet();

            _allrecords = (DataSet)_pl.getProductPickList().GetMaster();

            // Only the first table of the returned DataSet is shown.
            RadGrid1.DataSource = _allrecords.Tables[0];
            RadGrid1.DataBind();
        }
        private string code = "";
        private string title = "";
    }
}
