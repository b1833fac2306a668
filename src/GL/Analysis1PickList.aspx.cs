/*
 * Lists analysis-1 codes and descriptions in a Telerik RadGrid for the user to pick from. On first
 * load, a dataset cached in session under "Ana1_PL", or else one from the business layer, is bound
 * and its first row selected. Later grid rebinds go through NeedDataSource, which fetches one
 * filtered page at a time. A double-click command stores the clicked code and description, plus a
 * row value from the query string, in session.
 */
namespace alroRex.GL
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using iSherp_Core;
    using iSherp_Core.GL;
    using alroRex.Classes;

    public partial class Analysis1PickList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    DataSet dsbuilt = (DataSet)(Session["Ana1_PL"] ?? new GLSetup.Analysis1_BL().GetallAnalysis1().GetMaster());
                    // Without a session entry the codes come from the business layer. An empty
                    // table skips the binding, so there is no Items[0] to select.
                    if (dsbuilt.Tables[0].Rows.Count > 0)
                    {
                        grd_analy1.DataSource = dsbuilt.Tables[0];
                        grd_analy1.DataBind();
                        grd_analy1.MasterTableView.Items[0].Selected = true;
                    }
                }
                catch (Exception)
                {
                    // Any exception from loading or binding lands here: the grid is disabled and
                    // hidden, and the error message and image are shown.
                    grd_analy1.Enabled = false;
                    grd_analy1.Visible = false;
                    Utilities.SetMessage(lblMessage, "Error Opening Page", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }
        protected void grd_analy1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            IBLAnalysis1 _bls = new GLSetup.Analysis1_BL();
            // The unique names of the code and description columns are also the columns whose
            // filter boxes are read.
            GridPopulationCustomPaging("AN1_CODE", "AN1_DESC", grd_analy1, _bls);
        }

        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, IBLAnalysis1 _bls)
        {
            IEnvelope _Results = new iSherp_Core.Envelope();
            Telerik.Web.UI.RadGrid grd = GridID;
            string FilterColumnCode1 = FilterColumnCode;
            string FilterColumnDescri1 = FilterColumnDescri;
            // CurrentFilterValue is the text in the column's filter box, and it is passed on even
            // when empty.
            string FilterValue0 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnCode1).CurrentFilterValue;
            string FilterValue1 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri1).CurrentFilterValue;
            int PageIndex = grd.CurrentPageIndex;
            int PageSize = grd.PageSize;
            // The business layer returns only the requested page as the master and the total row
            // count as the detail. With 45 matching rows and PageSize 10, VirtualItemCount 45
            // makes the pager show 5 pages.
            _Results = _bls.GridPopulationResult(PageIndex, PageSize, FilterValue0, FilterValue1);
            DataSet ds = (DataSet)_Results.GetMaster();
            int count = (int)_Results.GetDetail();
            grd.VirtualItemCount = count;   // Total Count
            grd.AllowPaging = true;
            // Custom paging tells the grid that ds already holds just the current page, so the
            // grid does not slice it again.
            grd.AllowCustomPaging = true;
            // DataBind is not called here, because the grid binds this source itself once
            // NeedDataSource returns.
            grd.DataSource = ds;
        }

        protected void grd_analy1_ItemCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                // Only "ana_grid" equal to "1" stores a selection, and any other value leaves
                // session unchanged.
                string _AdvanceFindValue = Request.QueryString["ana_grid"].ToString();
                if (_AdvanceFindValue == "1")
                {
                    Session["Ana1_code"] = string.Empty;
                    Session["Ana1_title"] = string.Empty;
                    Session["Ana1_selectd_row"] = "";
                    Telerik.Web.UI.GridDataItem dataItm = (Telerik.Web.UI.GridDataItem)e.Item;
                    string keyValue = dataItm["AN1_CODE"].Text;
                    string keyDescription = dataItm["AN1_DESC"].Text;
                    Session["Ana1_code"] = keyValue;
                    Session["Ana1_title"] = keyDescription;
                    // The row value is copied from the query string unchanged.
                    string Ana1Value = Request.QueryString["ana1_selectd_row"].ToString();
                    Session["Ana1_selectd_row"] = Ana1Value.ToString();
                }
            }
        }
    }
}
