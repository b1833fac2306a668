/*
 * Backs an invoice entry page. Three check lists copy the title of the picked cost centre,
 * customer and party into text boxes, and the terms grid gains an empty row on its AddNew command.
 * On each request Page_Load queries invoice detail rows for the session's company, site, year and
 * period and sets them as RadGridInvoice's data source. getInvoiceMst and getInvoiceDtl build the
 * same four-part parameterised filter against the master and detail columns. Each returns the
 * GetMaster DataSet of the result.
 */
namespace alroRex.AR
{
    using alroRex.UserControls.CheckLists;
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;

    public partial class New_Invoice : System.Web.UI.Page
    {
        /// <summary>
        /// Subscribing here on every request makes the setvalue handlers available before postback
        /// events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlersCOA();
        }

        private void addEventHandlersCOA()
        {
            txt_CostOfCenterCheckList.setvalue += new EventHandler(CostCenterList_TextChanged);
            txt_SupplierCheckList.setvalue += new EventHandler(SupplierList_TextChanged);
            txt_PartyList.setvalue += new EventHandler(PartyList_TextChanged);
        }

        /// <summary>
        /// The customer text comes from a SupplierCheckList's Coa_title.
        /// </summary>
        protected void SupplierList_TextChanged(Object sender, EventArgs e)
        {
            SupplierCheckList check = sender as SupplierCheckList;
            txt_Customer.Text = check.Coa_title;
        }

        protected void CostCenterList_TextChanged(Object sender, EventArgs e)
        {
            CostOfCenterCheckList check = sender as CostOfCenterCheckList;
            txt_CostCentre.Text = check.Coa_title;
        }

        /// <summary>
        /// The party list is a SubLedgerCheckList and exposes its name as Title rather than
        /// Coa_title.
        /// </summary>
        protected void PartyList_TextChanged(Object sender, EventArgs e)
        {
            SubLedgerCheckList check = sender as SubLedgerCheckList;
            txt_Party.Text = check.Title;
        }

        /// <summary>
        /// Runs on every request, including postbacks. The invoice detail query runs each time, and
        /// gv_TermCond is bound to an empty source only on the first request, so rows added on a
        /// postback are kept.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            RadGridInvoice.DataSource = getInvoiceDtl();
            if (!IsPostBack)
            {
                // An empty string binds as a sequence with no items, so the grid starts with no
                // data rows.
                gv_TermCond.DataSource = string.Empty;
                gv_TermCond.DataBind();
            }
        }

        protected void gv_TermCond_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Only the AddNew command does anything here; other command names are ignored.
            if (e.CommandName == "AddNew")
            {
                addEmptyRow();
            }
        }

        protected void DeleteRow_Command(object sender, CommandEventArgs e)
        {

        }

        /// <summary>
        /// Binds a table that has the grid's columns and one empty row. Desc, Seq, Bold and Value must
        /// match the field names used by gv_TermCond.
        /// </summary>
        private void addEmptyRow()
        {
            System.Data.DataTable _dt = new System.Data.DataTable();

            _dt.Columns.Add("Desc");
            _dt.Columns.Add("Seq");
            _dt.Columns.Add("Bold");
            _dt.Columns.Add("Value");
            // Each call builds a new table, so after binding the grid holds exactly this one row,
            // with all four columns null.
            _dt.Rows.Add(_dt.NewRow());
            gv_TermCond.DataSource = _dt;
            gv_TermCond.DataBind();
        }

        protected void RadGridInvoice_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

        }

        protected void RadGridInvoice_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }

        private System.Data.DataSet getInvoiceMst()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            iSherp_Core.AR.IBLNew_Invoice _bllInv = new GLSetup.AR.New_Invoice();
            int counter = 0;
            string whereClause = String.Empty;
            System.Collections.Generic.List<Object> lstobjectParameters = new System.Collections.Generic.List<Object>();

            // Session values from UXUtilities limit the invoices to the current company, site,
            // year and period.
            String siteCode = UXUtilities.SiteCode;
            String compCode = UXUtilities.CompanyCode;
            String currPeriod = UXUtilities.Curr_Per.ToString();

            if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (IM_CO_CODE =@" + counter++ + ")"; lstobjectParameters.Add(compCode); }
            else { whereClause += "(IM_CO_CODE =@" + counter++ + ")"; lstobjectParameters.Add(compCode); }
            if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (IM_SITE_CODE=@" + counter++ + ")"; lstobjectParameters.Add(siteCode); }
            else { whereClause += " and (IM_SITE_CODE=@" + counter++ + ")"; lstobjectParameters.Add(siteCode); }
            if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (IM_YEAR =@" + counter++ + ")"; lstobjectParameters.Add(UXUtilities.Curr_Year); }
            else { whereClause += " and (IM_YEAR =@" + counter++ + ")"; lstobjectParameters.Add(UXUtilities.Curr_Year); }
            // The period parameter is UXUtilities.Curr_Per as it is, not converted to text.
            if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (IM_PERIOD=@" + counter++ + ")"; lstobjectParameters.Add(UXUtilities.Curr_Per); }
            else { whereClause += " and (IM_PERIOD=@" + counter++ + ")"; lstobjectParameters.Add(UXUtilities.Curr_Per); }

            ds = _bllInv.GetInvoiceMaster(whereClause, lstobjectParameters.ToArray()).GetMaster();
            return ds;
        }

        private System.Data.DataSet getInvoiceDtl()
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            iSherp_Core.AR.IBLNew_Invoice _bllInv = new GLSetup.AR.New_Invoice();
            int counter = 0;
            string whereClause = String.Empty;
            System.Collections.Generic.List<Object> lstobjectParameters = new System.Collections.Generic.List<Object>();

            String siteCode = UXUtilities.SiteCode;
            String compCode = UXUtilities.CompanyCode;
            String currPeriod = UXUtilities.Curr_Per.ToString();

            if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (ID_CO_CODE =@" + counter++ + ")"; lstobjectParameters.Add(compCode); }
            else { whereClause += "(ID_CO_CODE =@" + counter++ + ")"; lstobjectParameters.Add(compCode); }
            if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (ID_SITE_CODE=@" + counter++ + ")"; lstobjectParameters.Add(siteCode); }
            else { whereClause += " and (ID_SITE_CODE=@" + counter++ + ")"; lstobjectParameters.Add(siteCode); }
            if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (ID_YEAR =@" + counter++ + ")"; lstobjectParameters.Add(UXUtilities.Curr_Year); }
            else { whereClause += " and (ID_YEAR =@" + counter++ + ")"; lstobjectParameters.Add(UXUtilities.Curr_Year); }
            if (!string.IsNullOrEmpty(whereClause)) { whereClause += " and (ID_PERIOD=@" + counter++ + ")"; lstobjectParameters.Add(UXUtilities.Curr_Per); }
            else { whereClause += " and (ID_PERIOD=@" + counter++ + ")"; lstobjectParameters.Add(UXUtilities.Curr_Per); }

            // GetMaster unwraps the result into the DataSet that Page_Load hands to
            // RadGridInvoice.
            ds = _bllInv.GetInvoiceDetail(whereClause, lstobjectParameters.ToArray()).GetMaster();
            return ds;
        }

        protected void grid_Voucher_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

        }

        protected void grid_Voucher_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }


    }
}
