/*
 * Shows a picker grid of the detail accounts that belong to one secondary chart-of-accounts code,
 * passed in the query string as SelCOA_CODE. Rows come either from a DataSet cached in Session
 * under SecCOA_PL or from the business layer. A row filter built from the account code and a
 * group/detail choice made with three radio buttons narrows them. During binding each row's code
 * is shown masked, using per-level widths kept in Session, and group rows are bolded. A
 * custom-paging method supplies one page plus a total count for the grid's NeedDataSource event.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLSetup;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class ISecCOA_PickList : System.Web.UI.Page
    {
        /// <summary>
        /// Per-level account widths; Page_Load replaces them with the chart-of-accounts values and
        /// shares them with Seccoa_dtl_ItemDataBound through Session["LevelWidth"].
        /// </summary>
        int[] levelWidth = new int[31];
        string SecAccCode = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (IsPostBack == false)
            {
                try
                {                    
                    // On the first request the grid is bound here only when a cached dataset is in
                    // Session.
                    DataSet ds = (DataSet)Session["SecCOA_PL"];
                    if (ds != null)
                    {
                        SetFilteringValues();
                    }
                    
                    IBLChartOfAccount bl_coa = new GLSetup.ChartOfAccount();
                    levelWidth = bl_coa.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth;
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }
        protected void Seccoa_dtl_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    string strLvl = item["SD_LVL"].Text;
                    string strCode = item["SD_SECACC_CODE"].Text;
                    string type = item["SD_TYPE"].Text;
                    string strMaskCode;
                    // SD_TYPE "1" marks a group row, shown in bold.
                    if (type == "1")
                    {
                        item["SD_TITLE"].Font.Bold = true;
                        item["SD_SECACC_CODE_Masked"].Font.Bold = true;
                    }

                    // The masked code is built from the raw code, its level and the level widths;
                    // a non-numeric level throws, and the catch below leaves the cell unchanged.
                    strMaskCode = iSherp_Core.Utilities.GenerateMask(strCode, int.Parse(strLvl), Session["LevelWidth"] as int[]);
                    item["SD_SECACC_CODE_Masked"].Text = strMaskCode;
                }
            }
            catch(Exception ex)
            { }
        }

        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLSecChartOfAccount _bls)
        {
            SecAccCode = Request.QueryString["SelCOA_CODE"];
            IEnvelope envGrid = new Envelope();
            RadGrid grid = GridID;

            string strFilterColumnCode = FilterColumnCode;
            string strFilterColumnDescri = FilterColumnDescri;

            // The current filter texts of the two columns, looked up by unique name, go to the
            // business layer together with the page position.
            string strFilterCode = grid.MasterTableView.Columns.FindByUniqueName(strFilterColumnCode).CurrentFilterValue;
            string strFilterDescri = grid.MasterTableView.Columns.FindByUniqueName(strFilterColumnDescri).CurrentFilterValue;

            int CurrentIndex = grid.CurrentPageIndex;
            int PageSize = grid.PageSize;

            envGrid = _bls.GridPopulationResultDetail(CurrentIndex, PageSize, strFilterCode, strFilterDescri, SecAccCode);
            DataSet DsResult = (DataSet)envGrid.GetMaster();
            // GetDetail returns the total match count; as VirtualItemCount it lets the pager show
            // every page while only one is loaded, e.g. 95 rows at PageSize 10 gives 10 pages, and
            // CurrentPageIndex 3 requests the fourth.
            int RstCount = (int)envGrid.GetDetail();

            grid.VirtualItemCount = RstCount;
            grid.AllowPaging = true;
            grid.AllowCustomPaging = true;
            grid.DataSource = DsResult;
        }

        /// <summary>
        /// RadGrid raises this whenever it needs data, such as on paging or filtering, so each such
        /// action queries the business layer again.
        /// </summary>
        protected void Seccoa_dtl_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLSecChartOfAccount _bls = new SecChartOfAccount_BL();
            GridPopulationCustomPaging("SD_SECACC_CODE_Masked", "SD_TITLE", Seccoa_dtl, _bls);
        }

        protected void type_CheckedChanged(object sender, EventArgs e)
        {
            SetFilteringValues();
        }

        public void SetFilteringValues()
        {
            string strType = string.Empty;
            // With no radio button checked the type stays empty and FilteringGridView adds no type
            // condition.
            if (rdo_typAll.Checked == true)
            {
                strType = "0";
            }
            else if (rdoGroup.Checked == true)
            {
                strType = "1";
            }
            else if (rdoDetail.Checked == true)
            {
                strType = "2";
            }
            FilteringGridView(strType);
        }

        public void FilteringGridView(string type)
        {
            SecAccCode = Request.QueryString["SelCOA_CODE"];
            // Single quotes are doubled for the DataView filter syntax, so a code ab'c becomes
            // SD_SECCOA_CODE='ab''c'.
            string filtering = "SD_SECCOA_CODE='" + (SecAccCode ?? string.Empty).Replace("'", "''") + "'";
            string type_filter = string.Empty;
            switch (type)
            {
                case "0":
                    // Type "0" keeps group and detail rows alike by excluding only SD_TYPE 0.
                    type_filter = "and SD_TYPE<>0 ";
                    break;
                case "1":
                    type_filter = "and SD_TYPE=1 ";
                    break;
                case "2":
                    type_filter = "and SD_TYPE=2 ";
                    break;
            }
            // A dataset loaded here when Session has none is not stored back, so each uncached
            // call loads it again.
            DataSet ds = (DataSet)Session["SecCOA_PL"] ?? (DataSet)new SecChartOfAccount_BL().GetAllSecDtlAccounts(SecAccCode).GetMaster();
            ds.Tables[0].DefaultView.RowFilter = filtering + type_filter;
            // ToTable copies only the rows that pass the filter, so the grid binds to the filtered
            // set.
            DataTable df = ds.Tables[0].DefaultView.ToTable();
            // When the filter matches nothing, the grid is left empty. Otherwise the first row is
            // preselected.
            Seccoa_dtl.DataSource = df;
            Seccoa_dtl.DataBind();
            if (df.Rows.Count > 0)
            {
                Seccoa_dtl.MasterTableView.Items[0].Selected = true;
            }
        }
    }
}
