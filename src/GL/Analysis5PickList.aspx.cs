/*
 * Shows a pick list of analysis-5 codes in a Telerik grid and records the row the user
 * double-clicks into session state for the page that opened it. On first load it binds a DataSet
 * that a calling page left in session, or else the full list from the business layer, and
 * preselects the first row. Later rebinds go through NeedDataSource, which fetches one page at a
 * time filtered by the code and description column filters. A double-click stores the code, the
 * description and the caller's row marker in session, but only when the query string names grid
 * "1".
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using Telerik.Web.UI;
using CrystalDecisions.Shared;
using GLSetup;
using System.Web.Services;
using CrystalDecisions.CrystalReports.Engine;

namespace alroRex.GL
{
    public class Analysis5PickList : Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HiddenField selectd_row;
        protected UpdatePanel updatePanel;
        protected HiddenField Ana1_selectd_titl;
        protected HiddenField Ana1_selectd_code;
        protected HiddenField Case_Name;
        protected System.Web.UI.WebControls.Image imgerror;
        protected System.Web.UI.WebControls.Image imgsuccess;
        protected Label lblMessage;
        protected RadAjaxPanel pnlList;
        protected RadGrid grd_analy5;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request binds from session or from the full list; postbacks rely on
            // NeedDataSource for paging and filtering.
            if (!IsPostBack)
            {
                try
                {
                    // The DataSet a calling page left in session under "Ana5_PL", or else the
                    // codes from the business layer.
                    DataSet dsPL_Data = (DataSet)(Session["Ana5_PL"] ?? new GLSetup.Analysis5_BL().GetallAnalysis5().GetMaster());

                    // An empty table leaves the grid unbound, and selecting Items[0] is only safe
                    // once at least one row is bound.
                    if (dsPL_Data.Tables[0].Rows.Count > 0)
                    {

                        grd_analy5.DataSource = dsPL_Data.Tables[0];
                        grd_analy5.DataBind();

                        grd_analy5.MasterTableView.Items[0].Selected = true;
                    }
                }
                catch (Exception)
                {
                    // Any failure while loading disables and hides the grid and shows the error
                    // image and message instead.
                    grd_analy5.Enabled = false;
                    grd_analy5.Visible = false;
                    Utilities.SetMessage(lblMessage, "Error Opening Page", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                }

            }
        }


        /// <summary>
        /// Telerik raises this when the grid needs data on a postback, such as a page change or a
        /// filter; it passes the code and description column names of this grid.
        /// </summary>
        protected void grd_analy5_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLAnalysis5 _bls = new Analysis5_BL();
            GridPopulationCustomPaging("AN5_CODE", "AN5_DESC", grd_analy5, _bls);

        }

        /// <summary>
        /// Reads the current filter text of the two named columns and passes the page index, page
        /// size and both filters to the business layer, which returns the page rows as master and
        /// the total count as detail. With custom paging, 95 matching records and a page size of 10
        /// give a pager of 10 pages while only the current page's rows are bound.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode,string FilterColumnDescri, RadGrid GridID, IBLAnalysis5 _bls)
        {
            IEnvelope ie = new Envelope();


            RadGrid GridName = GridID;
            string FilterColumnCod = FilterColumnCode;
            string FilterColumnDescr = FilterColumnDescri;


            string ActCodeSearch = GridName.MasterTableView.Columns.FindByUniqueName(FilterColumnCod).CurrentFilterValue;
            string ActTitleSearch = GridName.MasterTableView.Columns.FindByUniqueName(FilterColumnDescr).CurrentFilterValue;

            int pgIndex = GridName.CurrentPageIndex;

            int pgSize = GridName.PageSize;
            ie = _bls.GridPopulationResult(pgIndex, pgSize, ActCodeSearch, ActTitleSearch);

            DataSet dsResult = (DataSet)ie.GetMaster();
            // The detail must be an int holding the count of all matching rows, not just this
            // page's, or the pager is wrong.
            int total_records = (int)ie.GetDetail();

            GridName.VirtualItemCount = total_records;

            GridName.AllowPaging = true;
            GridName.AllowCustomPaging = true;
            // Only DataSource is set here; the grid binds it itself after NeedDataSource returns.
            GridName.DataSource = dsResult;

        }

        protected void grd_analy5_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                // The query string must carry "ana_grid", or ToString on null throws; only the
                // value "1" records a selection.
                string gridId = Request.QueryString["ana_grid"].ToString();
                if( gridId == "1")
                { 
                    // Clearing first means a failure while reading the cells leaves empty values
                    // rather than an older selection.
                    Session["Ana5_code"] = string.Empty;
                    Session["Ana5_title"] = string.Empty;
                    Session["Ana5_selectd_row"] = "";
                GridDataItem item = (GridDataItem)e.Item;
                string Code = item["AN5_CODE"].Text;
                string Descri = item["AN5_DESC"].Text;

                Session["Ana5_code"] = Code;
                Session["Ana5_title"] = Descri;
               
                // The query string must also carry "Ana5_selectd_row"; its value is passed through
                // to session unchanged.
                String selectedRow = Request.QueryString["Ana5_selectd_row"].ToString();
                Session["Ana5_selectd_row"] = selectedRow;
                }
            }

           
        }

        
    }
}
