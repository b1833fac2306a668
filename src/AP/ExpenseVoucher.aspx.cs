/*
 * Shows accounts-payable bills in a paged, filterable Telerik grid and lets the user mark whether
 * each bill's tax challan has been received. The grid's NeedDataSource handler asks the
 * tax-challan business object for one page of rows plus a total count, filtered by the bill-number
 * and supplier column filters. The toolbar's Edit and Undo buttons enable or disable the row and
 * header checkboxes. Save walks the grid rows, rebuilds each bill's key from the grid data keys
 * and sends it through Edit one at a time. Page_Load clears the status message and images on every
 * request.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using CrystalDecisions;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using GLDataLayer;
using iSherp_Core;
using System.Data.SqlClient;
namespace alroRex.AP
{
    public class TaxChallanReceiving : System.Web.UI.Page
    {
        protected HiddenField cshbnk_code;
        protected HiddenField co_code;
        protected UserControls.TopControl TopControl;
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected RadAjaxPanel pnlList;
        protected RadGrid TaxChlnRcvng_Grid;

        private int[] levelWidth = new int[31];
        iSherp_Core.AP.IBLPstDtdChq PstDtdChq_BL = new GLSetup.AP.PstDtdChq_BL();
        /// <summary>
        /// Business object used by TopSave_Click to save each bill's received flag; the grid load
        /// creates its own separate instance.
        /// </summary>
        iSherp_Core.AP.IBLTaxChallanReceiving TaxChallanRcvng = new GLSetup.AP.TaxChallanReceiving_BL();
        iSherp_Core.GL.IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        string acc_code = "";
   
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            // Handlers are attached on every request because event wiring is not kept between
            // postbacks, and TopControl's click events are raised after Init.
            this.addEventHandlers();
           
        }

        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }
        private void TopEdit_Click(object sender, EventArgs e)
        {
            // The header checkbox is reached through the first header item, so the grid must have
            // rendered a header row before Edit is clicked.
            GridHeaderItem header = this.TaxChlnRcvng_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (header.FindControl("headerChkbox") as CheckBox).Enabled = true;
            // MasterTableView.Items holds only the rows bound to the current page, so only those
            // checkboxes are enabled.
            foreach (GridItem item in TaxChlnRcvng_Grid.MasterTableView.Items)
            {
                var ss = (item.FindControl("chkH") as CheckBox);
                ss.Enabled = true;
            }
            
        }
        private void TopUndo_Click(object sender, EventArgs e)
        {
            // Mirrors TopEdit_Click, disabling the same header and row checkboxes so the selection
            // cannot change until Edit is clicked again.
            GridHeaderItem header = this.TaxChlnRcvng_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
            (header.FindControl("headerChkbox") as CheckBox).Enabled = false;
            foreach (GridItem item in TaxChlnRcvng_Grid.MasterTableView.Items)
            {
                var ss = (item.FindControl("chkH") as CheckBox);
                ss.Enabled = false;
            }
        }
        private void TopSave_Click(object sender, EventArgs e)
        {
            // One envelope is reused for every row; SetMaster replaces its master bill before each
            // Edit call.
            IEnvelope env = new Envelope();
            iSherp_Core.Schema_Classes.AP_BILLMST BillMst = new iSherp_Core.Schema_Classes.AP_BILLMST();
            iSherpDbContext.SetSchemaObject(env, "AP_BILLMST");
            try
            {
                foreach (GridDataItem item in TaxChlnRcvng_Grid.MasterTableView.Items)
                {
                    CheckBox chkbox = (item.FindControl("chkH") as CheckBox);
                    // Every row that has a chkH checkbox is sent to Edit, whether it is checked or
                    // not.
                    if (chkbox != null)
                    {        
                        BillMst = new iSherp_Core.Schema_Classes.AP_BILLMST();
                        // The key fields come from the grid's data key values, so each of these
                        // names must appear in the grid's DataKeyNames for GetDataKeyValue to
                        // return a value.
                        BillMst.BM_NO = (item.GetDataKeyValue("BM_NO")).ToString();
                        BillMst.BM_CO_CODE = (item.GetDataKeyValue("BM_CO_CODE")).ToString();
                        BillMst.BM_SITE_CODE = (item.GetDataKeyValue("BM_SITE_CODE")).ToString();
                        BillMst.BM_YEAR = (item.GetDataKeyValue("BM_YEAR")).ToString();
                        // BM_PERIOD and BM_DT pass through strings, so their parsing follows the
                        // current thread culture.
                        BillMst.BM_PERIOD = Convert.ToDecimal(item.GetDataKeyValue("BM_PERIOD").ToString());
                        BillMst.BM_DT = Convert.ToDateTime(item.GetDataKeyValue("BM_DT").ToString());
                        BillMst.BM_SUPP_CODE = (item.GetDataKeyValue("BM_SUPP_CODE")).ToString();
                        // Only a checked box sets BM_TAX_CHLN_RECVD to 1; an unchecked row keeps
                        // whatever value a new AP_BILLMST holds for that field.
                        if (chkbox.Checked)
                        {
                            BillMst.BM_TAX_CHLN_RECVD = Convert.ToInt16("1");
                        }
                        env.SetMaster(BillMst);
                        int res = TaxChallanRcvng.Edit(env);
                        // The message is overwritten for each row, so after the loop it shows only
                        // the last row's result: with results 1, 1, 0 the page ends on the non-1
                        // text.
                        if (res == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Updated Successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;

                        }
                        else if (res != 1)
                        {
                            Utilities.SetMessage(lblMessage, "You have not checked any receiving", MessageType.Success);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                    }
                }
            }
                catch (Exception ex)
                {
                    // An exception ends the loop, so rows edited before it stay saved and later
                    // rows are never sent, which is what the warning text reports.
                    ErrorLogger.AddError(ex);
                    Utilities.SetMessage(lblMessage, "Update failed. Some bills on this page may not have been saved", MessageType.Warning);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl ContentTitle = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            ContentTitle.InnerText = "Tax Challan Receiving Status";
            HtmlGenericControl ContentColumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            ContentColumn.Visible = true;
            // Message and images are reset on every request so a previous Save result does not
            // linger after the next postback.
            Utilities.SetMessage(lblMessage, "", MessageType.Warning);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
            if (!IsPostBack)
            {
                // On first load Edit is the only enabled toolbar action; Save and Undo start
                // disabled.
                this.TopControl.TopRefreshVisible = false;
                this.TopControl.TopSaveASVisible = false;
                this.TopControl.TopClearVisible = false;
                this.TopControl.TopViewVisible = false;
                this.TopControl.TopAddNewVisible = false;
                this.TopControl.TopVerifyVisible = false;
                this.TopControl.TopUnverifyVisible = false;
                this.TopControl.TopSaveEnabled = false;
                this.TopControl.TopUndoEnabled = false;
                this.TopControl.TopNewVisible = false;
                this.TopControl.TopDeleteVisible = false;
                this.TopControl.TopEditEnabled = true;
            }
        }

        /// <summary>
        /// Telerik raises this whenever the grid needs rows, for example on first bind, paging or
        /// filtering; an error is logged and the grid gets no data source.
        /// </summary>
        protected void TaxChlnRcvng_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                iSherp_Core.AP.IBLTaxChallanReceiving TaxChlnRcvng = new GLSetup.AP.TaxChallanReceiving_BL();
                // These names must match the unique names of the grid's bill-number and supplier
                // columns, because their filter values become the search terms.
                GridPopulationCustomPaging("BM_NO", "BM_SUPP_CODE", TaxChlnRcvng_Grid, TaxChlnRcvng);


            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
      
        protected void ToggleRowSelection(object sender, EventArgs e)
        {
            (((sender as CheckBox).NamingContainer as GridItem)).Selected = (sender as CheckBox).Checked;
            Telerik.Web.UI.GridHeaderItem headerItem = TaxChlnRcvng_Grid.MasterTableView.GetItems(GridItemType.Header)[0] as GridHeaderItem;
           
        }
        
        protected void ToggleSelectedState(object sender, EventArgs e)
        {
            // The header checkbox sets the checked and selected state of every row bound to the
            // current page.
            CheckBox headerCheckBox = (sender as CheckBox);
            foreach (GridDataItem dataItem in TaxChlnRcvng_Grid.MasterTableView.Items)
            {
                (dataItem.FindControl("chkH") as CheckBox).Checked = headerCheckBox.Checked;
                dataItem.Selected = headerCheckBox.Checked;
            }
        }

        private void GridPopulationCustomPaging(string v1, string v2, RadGrid TaxChlnRcvng_Grid, iSherp_Core.AP.IBLTaxChallanReceiving TaxChlnRcvng)
        {
            IEnvelope env = new Envelope();

            var taxgrid = TaxChlnRcvng_Grid;
            var prop = v1;
            var prop1 = v2;
            // CurrentFilterValue is the text typed in each column's filter box and is passed to
            // the business layer as the search term for that column.
            var searchTitleBM_NO = taxgrid.MasterTableView.Columns.FindByUniqueName(prop).CurrentFilterValue;
            var searchTitleBM_SUPP_CODE = taxgrid.MasterTableView.Columns.FindByUniqueName(prop1).CurrentFilterValue;    
            var page = taxgrid.CurrentPageIndex;
            var size = taxgrid.PageSize;
            // The business layer returns one page only: the master holds the DataSet and the
            // detail holds the total matching row count as a boxed int.
            env = TaxChlnRcvng.GridPopulationResult(page, size, searchTitleBM_NO, searchTitleBM_SUPP_CODE);
            var ds = (System.Data.DataSet)env.GetMaster();
            var Count = (int)env.GetDetail();
            // With custom paging the pager is sized from VirtualItemCount rather than the rows
            // returned; for example, 135 matches at PageSize 20 give 7 pages, and page index 2
            // requests rows 41 to 60.
            taxgrid.VirtualItemCount = Count;
            taxgrid.AllowPaging = true;
            taxgrid.AllowCustomPaging = true;
           
            taxgrid.DataSource = ds;
        }

       
    }
}
