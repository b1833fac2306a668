/*
 * Shows a pick list of analysis 2 codes in a grid and stores the row the user double-clicks in
 * session state for the calling page. The first load binds a whole DataSet, either one left in
 * session or one from the business layer. Later paging and filtering rebind through
 * NeedDataSource, which asks the business layer for one filtered page at a time. A double-click
 * saves the row's code and description, plus the row marker passed in the query string.
 */
using System;
using System.Web.UI;
using System.Data;
using iSherp_Core;
using alroRex;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core.GL;
using GLSetup;

namespace alroRex.GL
{
    public partial class Analysis2PickList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                try
                {
                    // Reads the DataSet the calling page left under "Ana2_PL", or else the codes
                    // from the business layer.
                    DataSet analysis = (DataSet)(Session["Ana2_PL"] ?? new GLSetup.Analysis2_BL().GetallAnalysis2().GetMaster());
                    // Only a non-empty first table is bound, so with no codes the grid stays empty
                    // and no row is preselected.
                    if (analysis.Tables[0].Rows.Count > 0)
                    {
                        grd_analy2.DataSource = analysis.Tables[0];
                        grd_analy2.DataBind();
                        grd_analy2.MasterTableView.Items[0].Selected = true;
                    }                    
                }
                catch (Exception ex)
                {
                    // Any failure while loading hides and disables the grid so no row can be
                    // picked, then shows a generic error.
                    grd_analy2.Enabled = false;
                    grd_analy2.Visible = false;
                    Utilities.SetMessage(lblMessage, "Error Opening Page", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
        }

        protected void grd_analy2_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLAnalysis2 analy2_BL = new Analysis2_BL();
            GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2 , analy2_BL);
        }

        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis2 _bls)
        {
            IEnvelope envlp = new Envelope();

            RadGrid rg = GridID;
            string filtercolumn_Code = FilterColumnCode;
            string filtercolumn2_descri = FilterColumnDescri;
            // The current filter text of the code and description columns goes to the business
            // layer, which filters before it pages.
            string codefilter = rg.MasterTableView.Columns.FindByUniqueName(filtercolumn_Code).CurrentFilterValue;
            string desriptionfilter = rg.MasterTableView.Columns.FindByUniqueName(filtercolumn2_descri).CurrentFilterValue;

            int pageIndex = rg.CurrentPageIndex;
            int pageSize = rg.PageSize;

            envlp = _bls.GridPopulationResult(pageIndex, pageSize, codefilter, desriptionfilter);

            DataSet ds = (DataSet)envlp.GetMaster();
            int a = (int)envlp.GetDetail();
            // With custom paging the data source holds only the current page, and VirtualItemCount
            // is the total the pager divides into pages; for example, 45 matches at PageSize 10
            // give 5 pages.
            rg.VirtualItemCount = a;
            rg.AllowPaging = true;
            rg.AllowCustomPaging = true;
            rg.DataSource = ds;
        }

        protected void grd_analy2_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                string anvalidatetag = Request.QueryString["ana_grid"].ToString();
                // A pick is recorded only when the caller opened the list with ana_grid=1; any
                // other value leaves the session untouched.
                if (anvalidatetag == "1")
                {
                    // The three keys are emptied first, so if reading the row fails the caller
                    // finds blanks rather than an earlier pick.
                    Session["Ana2_code"] = string.Empty;
                    Session["Ana2_title"] = string.Empty;
                    Session["Ana2_selectd_row"] = "";
                    GridDataItem dataItem = (GridDataItem)e.Item;
                    string anacode = dataItem["AN2_CODE"].Text;
                    string anatitle = dataItem["AN2_DESC"].Text;

                    Session["Ana2_code"] = anacode;
                    Session["Ana2_title"] = anatitle;

                    string selectedrowvalue = Request.QueryString["ana2_selectd_row"].ToString();
                    Session["Ana2_selectd_row"] = selectedrowvalue;
                }
            }

        }        
    }
}
