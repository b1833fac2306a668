/*
 * Shows withholding-tax documents in a Telerik grid and, when a row is selected, copies that row's
 * data-key values into the form's text boxes. The grid loads through NeedDataSource. TopControl's
 * toolbar events are subscribed in OnInit, and the first request hides most toolbar buttons while
 * leaving Edit visible.
 */
using System;
using System.Web.UI.WebControls;
using GLSetup;
using iSherp_Core.GL;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using CrystalDecisions.CrystalReports.Engine;


namespace alroRex.GL
{
    public partial class TaxCertificate : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET builds a new page instance for every request, so a new business object is
        /// created each time and none is shared between requests.
        /// </summary>
        IBLWithHoldingTax _TCBL = new WithHoldingTax();
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
            base.OnInit(e);
        }
        #region Event Handlers
        private void addEventHandlers()
        {
            // Handlers added in code are not kept across postbacks, so they are attached on every
            // request during OnInit, before base.OnInit runs.
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }

        private void TopEdit_Click(object sender, EventArgs e)
        {
        }

        private void TopDelete_Click(object sender, EventArgs e)
        {
        }

        private void TopUndo_Click(object sender, EventArgs e)
        {
        }

        private void TopNew_Click(object sender, EventArgs e)
        {
        }

        private void TopSave_Click(object sender, EventArgs e)
        {
        }

        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // Toolbar visibility is set only on the first request; postbacks skip this block.
            if (!IsPostBack)
            {
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopEditVisible = true;
            }
        }

        /// <summary>
        /// Telerik raises this whenever the grid needs rows, such as on first load, paging, sorting
        /// or a rebind. Assigning DataSource without calling DataBind lets the grid bind itself.
        /// </summary>
        protected void grd_dOC_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            DataSet _ds = (DataSet) _TCBL.DocumentGridData().GetMaster();
            grd_dOC.DataSource = _ds;
        }

        protected void grd_dOC_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetGridValues();
        }
        public void GetGridValues()
        {
            // Each selected row overwrites all seven boxes, so the last selected row wins. With no
            // selection the boxes keep their values. GetDataKeyValue reads only columns declared
            // as data keys on the grid.
            foreach (Telerik.Web.UI.GridDataItem item in grd_dOC.SelectedItems)
            {
                Codetb.Text = item.GetDataKeyValue("DO_SER_NO").ToString();
                Desctb.Text = item.GetDataKeyValue("DO_DESC").ToString();
                Bodytb.Text = item.GetDataKeyValue("DO_TEXT").ToString();
                DateTb.Text = item.GetDataKeyValue("DO_PRNDATE").ToString();
                RefTb.Text =  item.GetDataKeyValue("DO_REF").ToString();
                NameTb.Text = item.GetDataKeyValue("DO_NAME").ToString();
                Designationtb.Text = item.GetDataKeyValue("DO_DESIGNATION").ToString();

            }
        }
    }
}
