/*
 * Drives the options form for a general-ledger report. On first load it fills the period, currency
 * and basis drop-downs and binds custom-paged RadGrids for accounts, voucher types and cost
 * centres. Postback handlers then enable, disable, show or hide controls as the user changes
 * selections. Each grid is paged by the business layer: a helper reads the grid's column filters,
 * page index and page size, and gets back one page of rows plus a total row count. Level-width
 * arrays are stored in Session on first load and read by the ItemDataBound handlers to format
 * codes, so Session must be filled before any of those grids bind.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using iSherp_Core;
using iSherp_Core.GL;
using Telerik.Web.UI;
using GLSetup;
using iSherp_Core.GL_DL;
using System.Data.SqlTypes;
using GLDataLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Telerik.Web.UI.Calendar;
using AjaxControlToolkit;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace alroRex.GL
{
    public partial class RptLedger_Args : System.Web.UI.Page
    {
        /// <summary>
        /// A new page object is built for every request, so these arrays lose their values after
        /// the request ends. The widths loaded on first load are therefore also kept in Session
        /// under "LevelWidth", "LevelWidth_CC" and "LevelWidth_SCOA", and the row-formatting
        /// handlers read them from there.
        /// </summary>
        int[] levelWidth = new int[31];
        int[] levelWidth_CC = new int[20];
        int[] levelWidth_SCOA = new int[31]; string SecAccCode = string.Empty;
        /// <summary>
        /// Business-layer objects are created with the page, so each request gets new instances.
        /// </summary>
        iSherp_Core.GL.IBLVoucher vchr_BL = new Voucher_BL();
        iSherp_Core.GL.IBLBankReconciliation BnkRecon_BL = new BankReconciliation_BL();
        iSherp_Core.GL.IBLSecChartOfAccount Sec_BL = new SecChartOfAccount_BL();
        private iSherp_Core.GL.IBLCostOfCenters _cst_cntr_bl = new GLSetup.CostCenters();
        iSherp_Core.GL.IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        private IEnvelope _Envelope = new Envelope();

        /// <summary>
        /// Runs on every request. The code before the IsPostBack check sets the master page title
        /// and menus and clears the status label and images each time. The block inside runs only
        /// on the first load; on postbacks, control state is carried over by the framework.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl content_title = (HtmlGenericControl)Master.FindControl("contenttitle");
            content_title.InnerText = "Ledger";

            HtmlGenericControl content_column = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content_column.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 3);
            UXUtilities.ShowGroups(Master, 0);


            // The message is cleared on every request, so text set by an earlier request does not
            // stay on screen after the next postback.
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;

            if (!IsPostBack)
            {

                // These starting states match the rdbSorSel "0" branch: no from/to code range, and
                // the account grid and secondary detail grid hidden.
                txtFrom_code.Enabled = false;
                txtTo_code.Enabled = false;
                txtLike.Enabled = true;
                RadNumericTextBox1.Enabled = true;
                GrpLdgr.Enabled = true;
                Grpttl.Enabled = true;
                GrpNetOff.Enabled = false;
                CstCntr.Enabled = true;
                _txtFrom.Enabled = true;
                _txtLike.Enabled = true;
                GCOA_Discrete.Visible = false;
                Seccoa_dtl.Visible = false;
                RadGridDscrtCstCntr.Visible = false;

                iSherp_Core.GL.IBLChartOfAccount _chart_cls = new GLSetup.ChartOfAccount();
                levelWidth = _chart_cls.GetCOALevelsWidth();
                // This must be stored before GCOA_Discrete.DataBind below, because
                // GCOA_ItemDataBound reads Session["LevelWidth"] for each row.
                this.Session["LevelWidth"] = levelWidth;

                // One period DataSet is bound to both the from and to drop-downs. Only the to side
                // is then set to the current period, so the from side keeps its first bound item.
                DataSet ds_per = (DataSet)vchr_BL.GetPeriod(UXUtilities.Curr_Year.ToString()).GetMaster();
                ddl_PerFrom.DataSource = ds_per;
                ddl_PerFrom.DataValueField = "CL_PER";
                ddl_PerFrom.DataTextField = "CL_TITLE";
                ddl_PerFrom.DataBind();
                ddl_PerTo.DataSource = ds_per;
                ddl_PerTo.DataValueField = "CL_PER";
                ddl_PerTo.DataTextField = "CL_TITLE";
                ddl_PerTo.DataBind();
                ddl_PerTo.SelectedValue = UXUtilities.Curr_Per.ToString();

                DataSet ds_curr = (DataSet)BnkRecon_BL.GetCurrency().GetMaster();
                ddl_Currency.DataSource = ds_curr;
                ddl_Currency.DataValueField = "CR_CODE";
                ddl_Currency.DataTextField = "CR_TITLE";
                ddl_Currency.DataBind();





                // The basis list holds the secondary charts of account. The default entry is
                // inserted at index 0 after DataBind so that it sits above the bound items.
                DataSet ds_SCOA = (DataSet)Sec_BL.GetAll().GetMaster();
                ddlBasis.DataSource = ds_SCOA;

                ddlBasis.DataValueField = "SM_SECCOA_CODE";
                ddlBasis.DataTextField = "SM_TITLE";
                ddlBasis.DataBind();
                // The value "0" marks this default entry, but ddlBasis_SelectedIndexChanged picks
                // its branch by the item's text, not by this value.
                ddlBasis.Items.Insert(0, new RadComboBoxItem("Chart of Account", "0"));

                // Chart of Account Grid
                var ACC_CODE = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_ACC_CODE").CurrentFilterValue;
                // On first load the grid usually has no filter entered yet, so these filter values
                // are normally empty. They are passed as is to the business layer.
                var ACC_TITLE = GCOA_Discrete.MasterTableView.Columns.FindByUniqueName("CA_TITLE").CurrentFilterValue;

                var currentPageIndex = GCOA_Discrete.CurrentPageIndex;
                var newPageSize = GCOA_Discrete.PageSize;

                _Envelope = _chart_cls.GridPopulationResult(currentPageIndex, newPageSize, ACC_CODE, ACC_TITLE);
                DataSet ds = (DataSet)_Envelope.GetMaster();
                // GetDetail holds the total number of matching rows, not just the rows on this
                // page. It becomes VirtualItemCount below.
                var _count = (int)_Envelope.GetDetail();

                // The account grid is bound here only when the first page has rows. With zero rows
                // it is left unbound until its NeedDataSource handler runs on a later rebind.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    GCOA_Discrete.DataSource = ds;

                    // With custom paging, the pager uses VirtualItemCount instead of the number of
                    // rows in the DataSet. For example, 245 matching accounts at PageSize 20 show
                    // 13 pages, while ds holds only one page of rows.
                    GCOA_Discrete.VirtualItemCount = _count;
                    GCOA_Discrete.AllowCustomPaging = true;

                    GCOA_Discrete.DataBind();
                }

                iSherp_Core.GL.IBLVoucherType _vcr_blll = new VoucherType();
                // The helper only sets DataSource and paging settings, so DataBind must be called
                // next; outside NeedDataSource the grid does not bind itself.
                GVchrTypeGridPopulationCustomPaging("VT_CODE", "VT_TITLE", GVchrType, _vcr_blll);

                GVchrType.DataBind();
                pnlList.Visible = true;

                iSherp_Core.GL.IBLCostOfCenters _blcc = new GLSetup.CostCenters();
                levelWidth_CC = _blcc.GetCOCLevelsWidthCC();
                // This is stored before RadGridDscrtCstCntr.DataBind further down, because
                // DscrtCstCntr_ItemDataBound reads it for each row. Unlike the account grid, the
                // cost-centre grid is bound even when the page has no rows.
                this.Session["LevelWidth_CC"] = levelWidth_CC;
                string Mask = _blcc.GetMaskedStringCC(levelWidth_CC);

                iSherp_Core.IEnvelope _ccEnvelope = new Envelope();

                var CstCntrCode = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_COSTCNTR_CODE").CurrentFilterValue;
                var CstCntrDesc = RadGridDscrtCstCntr.MasterTableView.Columns.FindByUniqueName("CC_DESC").CurrentFilterValue;

                var currentPageIndex1 = RadGridDscrtCstCntr.CurrentPageIndex;
                var newPageSize1 = RadGridDscrtCstCntr.PageSize;

                _ccEnvelope = _blcc.GridPopulationResult(currentPageIndex1, newPageSize1, CstCntrCode, CstCntrDesc);
                DataSet ds1 = (DataSet)_ccEnvelope.GetMaster();
                var cont = (int)_ccEnvelope.GetDetail();

                RadGridDscrtCstCntr.VirtualItemCount = cont;
                RadGridDscrtCstCntr.AllowPaging = true;
                RadGridDscrtCstCntr.AllowCustomPaging = true;

                RadGridDscrtCstCntr.DataSource = ds1;
                RadGridDscrtCstCntr.DataBind();

                iSherp_Core.GL.IBLChartOfAccount _chart_cls1 = new GLSetup.ChartOfAccount();
                levelWidth = _chart_cls1.GetCOALevelsWidth();
                // "LevelWidth_SCOA" is filled from the chart-of-account level widths, the same
                // GetCOALevelsWidth call used for "LevelWidth". Seccoa_dtl_ItemDataBound formats
                // secondary codes with these widths.
                this.Session["LevelWidth_SCOA"] = levelWidth;

            }
        }

        /// <summary>
        /// Called by the grid whenever it needs data, for example on paging, filtering or Rebind.
        /// The grid binds itself after this handler returns, so the helper does not call DataBind.
        /// </summary>
        protected void GCOA_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            iSherp_Core.GL.IBLChartOfAccount _chart_cls = new GLSetup.ChartOfAccount();
            GridPopulationCustomPaging("CA_ACC_CODE", "CA_TITLE", GCOA_Discrete, _chart_cls);
        }

        /// <summary>
        /// Chooses the branch by the selected item's text. The inserted default entry shows the
        /// account grid and the account lookup buttons. Any other entry shows the secondary-chart
        /// buttons and loads that chart's detail rows.
        /// </summary>
        protected void ddlBasis_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlBasis.SelectedItem.Text == "Chart of Account")
            {
                btnfrm_coa.Visible = true;
                btnto_coa.Visible = true;
                GCOA_Discrete.Visible = true;
                Seccoa_dtl.Visible = false;
                btnfrm_scoa.Visible = false;
                btnto_scoa.Visible = false;
            }
            else
            {
                btnfrm_coa.Visible = false;
                btnfrm_scoa.Visible = true;
                btnto_coa.Visible = false;
                btnto_scoa.Visible = true;
                GCOA_Discrete.Visible = false;
                Seccoa_dtl.Visible = true;


                string sel_item_val = ddlBasis.SelectedValue;
                // The selected secondary chart code is kept in the SecCOA field so its value stays
                // available on later requests.
                SecCOA.Value = sel_item_val;
                iSherp_Core.GL.IBLSecChartOfAccount _acc = new SecChartOfAccount_BL();
                DataSet ds = (DataSet)_acc.GetSecDtl(sel_item_val).GetMaster();
                // Seccoa_dtl's NeedDataSource handler is empty, so this call is the only place
                // that gives the grid its rows. Session["LevelWidth_SCOA"] is already set by the
                // first load.
                Seccoa_dtl.DataSource = ds;
                Seccoa_dtl.DataBind();
            }
        }

        /// <summary>
        /// Does nothing for a null or empty code. Otherwise it loads the account's DataSet by code
        /// into a local variable.
        /// </summary>
        private void bindControls(string AccCodeForBindPreviousData)
        {
            string AccCode = AccCodeForBindPreviousData;
            if (!string.IsNullOrEmpty(AccCode))
            {
                iSherp_Core.GL.IBLChartOfAccount _acc = new GLSetup.ChartOfAccount();
                DataSet ds = (DataSet)_acc.GetByCode(AccCode).GetMaster();
            }
        }

        /// <summary>
        /// Shared paging helper for the account grid. It reads the current filter values of the
        /// code and title columns, then the zero-based page index and the page size, and asks the
        /// business layer for that one page. It does not call DataBind, so the caller decides when
        /// the grid binds.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLChartOfAccount _bls)
        {
            iSherp_Core.IEnvelope _Envelope = new Envelope();

            // FindByUniqueName must find both columns, or the property access on its result fails.
            // The column names passed in must match the grid's unique names.
            RadGrid id = GridID; string FilterCode = FilterColumnCode; string FilterDescri = FilterColumnDescri; var _code = id.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
            var _title = id.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;

            var currentPageIndex = id.CurrentPageIndex;
            var newPageSize = id.PageSize;

            _Envelope = _bls.GridPopulationResult(currentPageIndex, newPageSize, _code, _title);
            DataSet ds = (DataSet)_Envelope.GetMaster();
            var cont = (int)_Envelope.GetDetail();

            // VirtualItemCount takes the total match count, not ds's row count, so the pager
            // covers every page even though only the current page is loaded.
            id.VirtualItemCount = cont;
            id.AllowPaging = true;
            id.AllowCustomPaging = true;
            id.DataSource = ds;
        }

        protected void RadTabStrip1_TabClick(object sender, RadTabStripEventArgs e)
        {
        }

        /// <summary>
        /// For each data row, bolds the title and masked code when CA_TYPE is "1". It then fills
        /// CA_ACC_CODE_MASKED by formatting the raw code with the row's level and the widths from
        /// Session["LevelWidth"].
        /// </summary>
        protected void GCOA_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string Level = item["CA_LVL"].Text;
                    string Code = item["CA_ACC_CODE"].Text;
                    string Type = item["CA_TYPE"].Text; string masked;
                    if (Type == "1")
                    {
                        TableCell MasterTitle = ((TableCell)item["CA_TITLE"]);
                        MasterTitle.Font.Bold = true;
                        TableCell MasterMask = ((TableCell)item["CA_ACC_CODE_MASKED"]);
                        MasterMask.Font.Bold = true;
                    }
                    // Int32.Parse throws if CA_LVL is not a whole number. The catch below then
                    // ends the handling of that row, so the masked cell keeps its bound text and
                    // the other rows still bind.
                    masked = Utilities.GenerateMask(Code, Int32.Parse(Level), Session["LevelWidth"] as int[]);
                    item["CA_ACC_CODE_MASKED"].Text = masked;
                }
            }
            catch (Exception Ex) { }
        }



        protected void chkLinked_CheckedChanged(object sender, EventArgs args)
        {

        }

        /// <summary>
        /// Switches the account selection mode. "0" disables the from/to code boxes; "1" enables
        /// them; "2" disables the range, like-pattern, number and group controls and shows the
        /// account and secondary detail grids. Any other value changes nothing.
        /// </summary>
        protected void rdbSorSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbSorSel.SelectedValue == "0")
            {
                txtFrom_code.Enabled = false;
                txtTo_code.Enabled = false;
                txtLike.Enabled = true;
                RadNumericTextBox1.Enabled = true;
                GrpLdgr.Enabled = true;
                Grpttl.Enabled = true;
                GCOA_Discrete.Visible = false;
                Seccoa_dtl.Visible = false;

            }
            else if (rdbSorSel.SelectedValue == "1")
            {
                txtFrom_code.Enabled = true;
                txtTo_code.Enabled = true;
                txtLike.Enabled = true;
                RadNumericTextBox1.Enabled = true;
                GrpLdgr.Enabled = true;
                Grpttl.Enabled = true;
                GCOA_Discrete.Visible = false;
                Seccoa_dtl.Visible = false;
            }
            else if (rdbSorSel.SelectedValue == "2")
            {
                txtFrom_code.Enabled = false;
                txtTo_code.Enabled = false;
                txtLike.Enabled = false;
                RadNumericTextBox1.Enabled = false;
                GrpLdgr.Enabled = false;
                Grpttl.Enabled = false;
                GCOA_Discrete.Visible = true;
                Seccoa_dtl.Visible = true;
                if (btnfrm_coa.OnClientClick != null)
                {
                    // In discrete mode the from-account button no longer runs its client-side
                    // click script.
                    btnfrm_coa.OnClientClick = null;
                }
            }
        }
        /// <summary>
        /// Switches the cost-centre selection mode in the same way. "1" is the only value that
        /// enables the from/to boxes and lookup buttons, and "2" is the only value that shows the
        /// discrete cost-centre grid.
        /// </summary>
        protected void rdbCstCntr_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rdbCstCntr.SelectedValue == "0")
            {
                _txtFrom.Enabled = false;
                _txtTo.Enabled = false;
                _txtLike.Enabled = true;
                _btnfrm_coa.Enabled = false;
                _btnfrm_scoa.Enabled = false;
                _btnto_coa.Enabled = false;
                _btnto_scoa.Enabled = false;
                RadGridDscrtCstCntr.Visible = false;

            }
            else if (rdbCstCntr.SelectedValue == "1")
            {
                _txtFrom.Enabled = true;
                _txtTo.Enabled = true;
                _txtLike.Enabled = true;
                _btnfrm_coa.Enabled = true;
                _btnfrm_scoa.Enabled = true;
                _btnto_coa.Enabled = true;
                _btnto_scoa.Enabled = true;
                RadGridDscrtCstCntr.Visible = false;


            }
            else if (rdbCstCntr.SelectedValue == "2")
            {
                // Tabs[3] is the fourth tab of the strip. This branch enables it but never
                // disables it again, so it stays enabled after the user switches back to "0" or
                // "1".
                RadTabStrip1.Tabs[3].Enabled = true;
                _txtFrom.Enabled = false;
                _txtTo.Enabled = false;
                _txtLike.Enabled = false;
                _btnfrm_coa.Enabled = false;
                _btnfrm_scoa.Enabled = false;
                _btnto_coa.Enabled = false;
                _btnto_scoa.Enabled = false;
                RadGridDscrtCstCntr.Visible = true;
            }
        }
        /// <summary>
        /// Keeps GrpNetOff and CstCntr opposite: when the box is checked, net-off grouping is
        /// enabled and the cost-centre option is disabled, and unchecking reverses both.
        /// </summary>
        protected void chkAcntVchr_OnCheckedChanged(object sender, EventArgs e)
        {
            if (AcntVchr.Checked)
            {
                GrpNetOff.Enabled = true;
                CstCntr.Enabled = false;
            }
            else
            {
                GrpNetOff.Enabled = false;
                CstCntr.Enabled = true;
            }
        }

        /// <summary>
        /// Rebinds the voucher-type grid on paging or filtering through the voucher-type version of
        /// the paging helper. Filtering is done on VT_CODE and VT_TITLE.
        /// </summary>
        protected void GVchrType_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            iSherp_Core.GL.IBLVoucherType _vcr_blll = new VoucherType();
            GVchrTypeGridPopulationCustomPaging("VT_CODE", "VT_TITLE", GVchrType, _vcr_blll);
        }

        /// <summary>
        /// Works the same way as GridPopulationCustomPaging but takes the voucher-type business
        /// object. It likewise leaves DataBind to the caller or to the grid.
        /// </summary>
        public void GVchrTypeGridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLVoucherType _bls)
        {
            iSherp_Core.IEnvelope _Envelope = new Envelope();

            RadGrid id = GridID; string FilterCode = FilterColumnCode; string FilterDescri = FilterColumnDescri; var _code = id.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
            var _title = id.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;

            var currentPageIndex = id.CurrentPageIndex;
            var newPageSize = id.PageSize;

            _Envelope = _bls.GridPopulationResult(currentPageIndex, newPageSize, _code, _title);
            DataSet ds = (DataSet)_Envelope.GetMaster();
            var cont = (int)_Envelope.GetDetail();

            id.VirtualItemCount = cont;
            id.AllowPaging = true;
            id.AllowCustomPaging = true;
            id.DataSource = ds;
        }

        protected void DscrtCstCntr_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            iSherp_Core.GL.IBLCostOfCenters _blcc1 = new GLSetup.CostCenters();
            DscrtCstCntrGridPopulationCustomPaging("CC_COSTCNTR_CODE", "CC_DESC", RadGridDscrtCstCntr, _blcc1);
        }

        /// <summary>
        /// Cost-centre version of the same paging helper. Filters are read from the
        /// CC_COSTCNTR_CODE and CC_DESC columns.
        /// </summary>
        public void DscrtCstCntrGridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLCostOfCenters _blcc)
        {
            iSherp_Core.IEnvelope _Envelope = new Envelope();

            RadGrid id = GridID; string FilterCode = FilterColumnCode; string FilterDescri = FilterColumnDescri; var _code = id.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
            var _title = id.MasterTableView.Columns.FindByUniqueName(FilterDescri).CurrentFilterValue;

            var currentPageIndex = id.CurrentPageIndex;
            var newPageSize = id.PageSize;

            _Envelope = _blcc.GridPopulationResult(currentPageIndex, newPageSize, _code, _title);
            DataSet ds = (DataSet)_Envelope.GetMaster();
            var cont = (int)_Envelope.GetDetail();

            id.VirtualItemCount = cont;
            id.AllowPaging = true;
            id.AllowCustomPaging = true;
            id.DataSource = ds;
        }

        /// <summary>
        /// Bolds the description and code when CC_TYPE is "1". It then replaces the raw code in
        /// CC_COSTCNTR_CODE with its masked form using Session["LevelWidth_CC"]. Because the same
        /// cell is overwritten, the grid shows only the masked code.
        /// </summary>
        protected void DscrtCstCntr_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string Level = item["CC_LVL"].Text;
                    string Type = item["CC_TYPE"].Text;
                    string Code = item["CC_COSTCNTR_CODE"].Text; string masked;
                    if (Type == "1")
                    {
                        TableCell MasterTitle = ((TableCell)item["CC_DESC"]);
                        MasterTitle.Font.Bold = true;
                        TableCell MasterMask = ((TableCell)item["CC_COSTCNTR_CODE"]);
                        MasterMask.Font.Bold = true;
                    }
                    masked = Utilities.GenerateMask(Code, Int32.Parse(Level), Session["LevelWidth_CC"] as int[]);
                    item["CC_COSTCNTR_CODE"].Text = masked;
                }
            }
            catch (Exception Ex) { }
        }

        protected void Seccoa_dtl_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

        }

        /// <summary>
        /// Formats secondary-chart detail rows like the account grid. Type "1" rows are bolded, and
        /// SD_SECACC_CODE_Masked is filled from the code and level using
        /// Session["LevelWidth_SCOA"]. A parse or lookup exception leaves that row's masked cell as
        /// bound.
        /// </summary>
        protected void Seccoa_dtl_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string Level = item["SD_LVL"].Text;
                    string Code = item["SD_SECACC_CODE"].Text;
                    string Type = item["SD_TYPE"].Text; string masked;
                    if (Type == "1")
                    {
                        TableCell MasterTitle = ((TableCell)item["SD_TITLE"]);
                        MasterTitle.Font.Bold = true;
                        TableCell MasterMask = ((TableCell)item["SD_SECACC_CODE_Masked"]);
                        MasterMask.Font.Bold = true;
                    }
                    masked = Utilities.GenerateMask(Code, Int32.Parse(Level), Session["LevelWidth_SCOA"] as int[]);
                    item["SD_SECACC_CODE_Masked"].Text = masked;
                }
            }
            catch (Exception Ex) { }
        }

        protected void VchrType_ItemDataBound(object sender, GridItemEventArgs e)
        {

        }

        /// <summary>
        /// Shows the voucher-type grid for "1" and hides it for "0". Any other value leaves its
        /// visibility as it was.
        /// </summary>
        protected void chkVchrTypeGrid_SelectedIndexChanged(object sender, EventArgs args)
        {
            if (rdoVchrBtnLst.SelectedValue == "0")
            {
                GVchrType.Visible = false;
            }
            if (rdoVchrBtnLst.SelectedValue == "1")
            {
                GVchrType.Visible = true;
            }
        }

        /// <summary>
        /// Each amount box and its operator drop-down are enabled only while their own checkbox is
        /// checked.
        /// </summary>
        protected void chkBoth_CheckedChanged(object sender, EventArgs e)
        {
            {
                if (chkCrdt.Checked)
                {
                    RadTxtCrdt.Enabled = true;
                    crdtdrpdwn.Enabled = true;
                }
                else
                {
                    RadTxtCrdt.Enabled = false;
                    crdtdrpdwn.Enabled = false;
                }


                if (chkDbt.Checked)
                {
                    RadTxtDbt.Enabled = true;
                    dbtdrpdwn.Enabled = true;
                }
                else
                {
                    RadTxtDbt.Enabled = false;
                    dbtdrpdwn.Enabled = false;
                }


                // The AND/OR choice only matters when both credit and debit conditions are set, so
                // it is enabled only when both boxes are checked.
                if (chkCrdt.Checked && chkDbt.Checked)
                {
                    drpdwnAndOr.Enabled = true;
                }
                else
                {
                    drpdwnAndOr.Enabled = false;
                }
            }
        }
    }
}
