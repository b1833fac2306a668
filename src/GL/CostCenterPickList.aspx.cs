/*
 * Lets a user pick a cost centre from a RadGrid and leaves the choice in session state. On first
 * load it stores the level widths in Session["coa_LevelWidth"], binds either a session dataset or
 * the first page from the business layer, and preselects the first row into hidden fields. Paging
 * goes through RadGrid1_NeedDataSource and GridPopulationCustomPaging, which fetch one page at a
 * time, while the type and status radio buttons filter the whole set through a DataView row
 * filter. A DoubleClick command writes the chosen code and title to session and to UXUtilities.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using Telerik.Web.UI;
using GLSetup;

namespace alroRex.GL
{
    public partial class CostCenterPickList : System.Web.UI.Page
    {
        #region "Variables"

        /// <summary>
        /// Sized for 31 levels but replaced by the business layer's array on first load;
        /// RadGrid1_ItemDataBound reads the session copy because fields start fresh on each
        /// request.
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// Created once per page request and used by Page_Load and FilteringGridView;
        /// RadGrid1_NeedDataSource creates its own instance.
        /// </summary>
        iSherp_Core.GL.IBLCostOfCenters _bl = new GLSetup.CostCenters();
    
        #endregion

        #region "PageLoads..."

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                levelWidth = _bl.GetCOCLevelsWidthCC();
                Session["coa_LevelWidth"] = levelWidth;
                COA_selectd_code.Value = "";
                COA_selectd_titl.Value = "";
                      
                try
                {
                    // Only the first page is requested here, sized by RadGrid1.PageSize with empty
                    // filters; later pages come through RadGrid1_NeedDataSource.
                    DataSet dsCC = (DataSet)Session["cst_cntr_PL"] ?? (DataSet)_bl.GridPopulationResult(0, RadGrid1.PageSize, "", "").GetMaster();
                    // Session["cst_cntr_PL"] is filled outside this page; if it is missing, the
                    // first page of cost centres is read from the business layer.
                    if (dsCC.Tables[0].Rows.Count > 0)
                    {
                        RadGrid1.DataSource = dsCC.Tables[0];
                        RadGrid1.DataBind();
                        // Preselects the first row and copies the text of its cells 2 and 4; this
                        // runs after DataBind, so the text already reflects the changes made in
                        // RadGrid1_ItemDataBound.
                        RadGrid1.MasterTableView.Items[0].Selected = true;
                        COA_selectd_code.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                        COA_selectd_titl.Value = RadGrid1.MasterTableView.Items[0].Cells[4].Text.ToString();
                    }
                }
                catch (Exception)
                {
                    // Any failure while loading hides and disables the grid and shows an error
                    // message instead.
                    RadGrid1.Enabled = false;
                    RadGrid1.Visible = false;
                    Utilities.SetMessage(lblMessage, "Error Opening Page", MessageType.Danger);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }
     
        #endregion

        #region "RadGrid Methods..."

        /// <summary>
        /// Bolds the description and code of type "1" rows, then replaces the raw code with its
        /// masked form using the row's level and the session widths. An exception is swallowed, so
        /// that row keeps whatever changes were made before it.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    // Cell text is HTML-encoded, so an empty value can arrive as "&nbsp;" and make
                    // Int32.Parse throw.
                    string level = ((GridDataItem)e.Item)["CC_LVL"].Text;
                    string type = ((GridDataItem)e.Item)["CC_TYPE"].Text;
              
                    string acc_code = ((GridDataItem)e.Item)["CC_COSTCNTR_CODE"].Text;
                    string code_mask;

                    if (type == "1")
                    {
                        TableCell cell = (TableCell)((GridDataItem)e.Item)["CC_DESC"];
                        cell.Font.Bold = true;
                        TableCell rcell = (TableCell)((GridDataItem)e.Item)["CC_COSTCNTR_CODE"];
                        rcell.Font.Bold = true;
                       
                    }

                    code_mask = Utilities.GenerateMask(acc_code, Int32.Parse(level), Session["coa_LevelWidth"] as Int32[]);
                    ((GridDataItem)e.Item)["CC_COSTCNTR_CODE"].Text = code_mask;
                }
            }
            catch (Exception)
            {

            }

        }

        protected void RadGrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            
            if (e.CommandName == "DoubleClick")
            {
                // Cleared first so values from an earlier pick cannot remain;
                // Session["selectd_row"] stays empty unless the caller passed cc_grid=1.
                Session["cc_code"] = string.Empty;
                Session["cc_title"] = string.Empty;
                Session["selectd_row"] = "";

                GridDataItem item = (GridDataItem)e.Item;
                string code = ((GridDataItem)e.Item)["CC_COSTCNTR_CODE"].Text;
                string title = ((GridDataItem)e.Item)["CC_DESC"].Text;

                UXUtilities.popup_COA_CODE = ((GridDataItem)e.Item)["CC_COSTCNTR_CODE"].Text;
                UXUtilities.popup_COA_Title = ((GridDataItem)e.Item)["CC_DESC"].Text;

                Session["cc_code"] = code;
                Session["cc_title"] = title;
                // A request without cc_grid makes ToString throw after code and title have already
                // been stored.
                string grid_call = Request.QueryString["cc_grid"].ToString();
                if (grid_call == "1")
                {
                    string parent_selectd_row = Request.QueryString["cc_selectd_row"].ToString();
                    Session["selectd_row"] = parent_selectd_row;
                }
            }
        }

        /// <summary>
        /// RadGrid calls this whenever it needs data, for example on paging; only DataSource is
        /// set, and the grid binds it itself.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            iSherp_Core.GL.IBLCostOfCenters _bl = new GLSetup.CostCenters();
            GridPopulationCustomPaging("CC_COSTCNTR_CODE", "CC_DESC", RadGrid1, _bl);
        }

        #endregion

        #region "Filtering..."

        protected void type_CheckedChanged(object sender, EventArgs e)
        {
            SetFilteringValues();
        }

        protected void Active_CheckedChanged(object sender, EventArgs e)
        {
            SetFilteringValues();
        }
        /// <summary>
        /// Fetches only the current page: the code column's filter is passed third and the
        /// description column's filter fourth, and the count from GetDetail becomes
        /// VirtualItemCount so the pager shows every page. Example: 45 matches with PageSize 20
        /// give three pages while at most 20 rows are loaded.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLCostOfCenters _bls)
        {
            IEnvelope objEnv = new Envelope();
            RadGrid _grid = GridID;
            string filtercodeColumn = FilterColumnCode;
            string filtertxtColumn = FilterColumnDescri;
            string txtfilter = _grid.MasterTableView.Columns.FindByUniqueName(filtercodeColumn).CurrentFilterValue;
            string codefilter = _grid.MasterTableView.Columns.FindByUniqueName(filtertxtColumn).CurrentFilterValue;
            int pageIndex = _grid.CurrentPageIndex;
            int pageSize = _grid.PageSize;
            objEnv = _bls.GridPopulationResult(pageIndex, pageSize, txtfilter, codefilter);

            DataSet ds = (DataSet)objEnv.GetMaster();
            int recordcount = (int)objEnv.GetDetail();

            _grid.VirtualItemCount = recordcount;
            _grid.AllowPaging = true;
            _grid.AllowCustomPaging = true;
            _grid.DataSource = ds;
        }

        /// <summary>
        /// Maps the checked radios to codes: type all, group and detail become "0", "1" and "2",
        /// and status all, active and inactive become "2", "1" and "0".
        /// </summary>
        public void SetFilteringValues()
        {
            string type = string.Empty;
            string status = string.Empty;

            if (rdo_typAll.Checked)
            {
                type = "0";
            }
            else if (rdoGroup.Checked)
            {
                type = "1";
            }
            else if (rdoDetail.Checked)
            {
                type = "2";
            }

            if (rdo_actvAll.Checked)
            {
                status = "2";
            }
            else if (rdo_actv.Checked)
            {
                status = "1";
            }
            else if (rdo_inactv.Checked)
            {
                status = "0";
            }
            FilteringGridView(type, status);
        }

        /// <summary>
        /// Builds a DataView row filter from the two codes; for example, type "1" with active "0"
        /// gives "CC_TYPE=1 and CC_ACTIVE_TAG=0", and the "All" choices use CC_TYPE&lt;&gt;0 and
        /// CC_ACTIVE_TAG&lt;&gt;2.
        /// </summary>
        public void FilteringGridView(string type, string active)
        {
            string typfilter = string.Empty;
            string activfilter = string.Empty;

            switch (type)
            {
                case "0":   // All
                    typfilter = "CC_TYPE<>0 ";
                    break;
                case "1":   // Group
                    typfilter = "CC_TYPE=1 ";
                    break;
                case "2":   // Detail
                    typfilter = "CC_TYPE=2 ";
                    break;
            }

            switch (active)
            {
                case "0":   // InActive
                    typfilter += "and CC_ACTIVE_TAG=0";
                    break;
                case "1":   // Active
                    typfilter += "and CC_ACTIVE_TAG=1";
                    break;
                case "2":   // All
                    typfilter += "and CC_ACTIVE_TAG<>2";
                    break;
            }
            // Without Session["cst_cntr_PL"] (filled outside this page) the cost centres are read
            // from the business layer.
            DataSet ds = (DataSet)Session["cst_cntr_PL"] ?? (DataSet)_bl.GetAll().GetMaster();
            ds.Tables[0].DefaultView.RowFilter = typfilter;
            // ToTable copies only the rows that pass the filter, and the grid is bound to this
            // table directly, outside the custom-paging path.
            DataTable dt = ds.Tables[0].DefaultView.ToTable();
            // When no rows match, the grid is left empty; otherwise its first row is selected.
            RadGrid1.DataSource = dt;
            RadGrid1.DataBind();
            if (dt.Rows.Count > 0)
            {
                RadGrid1.MasterTableView.Items[0].Selected = true;
                
            }
        }

        #endregion 
        
    }
}
