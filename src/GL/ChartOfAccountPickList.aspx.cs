/*
 * Shows the accounts in a Telerik RadGrid, with paging and filtering done by the business layer.
 * First load stores the level widths in session, where the row masking here and the detail page
 * read them. It then binds either a DataSet already in session or the first page, and preselects
 * the first row. Later pages come through NeedDataSource, which passes the grid's page and filter
 * values to GridPopulationResult. A double-clicked row's code, title, cost center, type and active
 * flag are written to session under coa_ keys.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.GL
{
    public partial class ChartOfAccountPickList : System.Web.UI.Page
    {
        #region Globally Decleared Area
        private int[] levelWidth = new int[31];
        private IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Static, so one value is shared by every request and user of the application rather than
        /// kept per page.
        /// </summary>
        public static string checklsit = "";
        #endregion
        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {

            checklsit = "tagon";
            if (!IsPostBack)
            {
                levelWidth = _bl.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;
                COA_selectd_code.Value = "";
                COA_selectd_titl.Value = "";
                try
                {
                    // Takes a DataSet stored in session by another page; if it is missing, the
                    // first page of accounts is read from the business layer.
                    DataSet dsdata = (DataSet)Session["mydataset"] ?? (DataSet)_bl.GridPopulationResult(0, RadGrid1.PageSize, "", "").GetMaster();
                    if (dsdata.Tables[0].Rows.Count > 0)
                    {
                        RadGrid1.DataSource = dsdata.Tables[0];
                        RadGrid1.DataBind();
                        // Cells[2] and Cells[4] are taken by position, so the grid's column order
                        // decides what lands in the two hidden fields.
                        RadGrid1.MasterTableView.Items[0].Selected = true;
                        COA_selectd_code.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                        COA_selectd_titl.Value = RadGrid1.MasterTableView.Items[0].Cells[4].Text.ToString();
                    }
                }
                catch (Exception)
                {
                    // Any failure while loading hides the grid and shows an error instead of the
                    // list.
                    RadGrid1.Enabled = false;
                    RadGrid1.Visible = false;
                    Utilities.SetMessage(lblMessage, "Error Opening Page", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
        }
        #endregion


        protected void RadGrid1_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                    string class_level = dataItem["CA_LVL"].Text;
                    string AccountCode = dataItem["CA_ACC_CODE"].Text;
                    string type = dataItem["CA_TYPE"].Text;

                    // Type 1 rows, saved as group accounts by the detail page, get a bold title
                    // and masked code.
                    if (type == "1")
                    {
                        TableCell cell = dataItem["CA_TITLE"];
                        cell.Font.Bold = true;
                        TableCell cell1 = dataItem["CA_ACC_CODE_MASKED"];
                        cell1.Font.Bold = true;
                    }
                    // The displayed code is built from the raw code, the row's level and the
                    // session widths stored in Page_Load.
                    string MaskCode = Utilities.GenerateMask((AccountCode), int.Parse(class_level), Session["LevelWidth"] as int[]);

                    dataItem["CA_ACC_CODE_MASKED"].Text = MaskCode;
                }
            }
            catch (Exception)
            {
            }
        }

        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            IBLChartOfAccount chartOfAccount = new GLSetup.ChartOfAccount();
            GridPopulationCustomPaging("CA_ACC_CODE_MASKED", "CA_TITLE", RadGrid1, chartOfAccount);
        }

        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, IBLChartOfAccount _bls)
        {
            IEnvelope env = new Envelope();
            Telerik.Web.UI.RadGrid gd = GridID;
            string filterColumnCode = FilterColumnCode;
            string filterColumnDescri = FilterColumnDescri;
            string FilterText = gd.MasterTableView.Columns.FindByUniqueName(filterColumnCode).CurrentFilterValue;
            string FilterText1 = gd.MasterTableView.Columns.FindByUniqueName(filterColumnDescri).CurrentFilterValue;
            // The page index and page size go to GridPopulationResult; its detail part is the
            // total row count, which becomes VirtualItemCount so the pager covers all rows and not
            // just this page.
            int maxRow = gd.CurrentPageIndex;
            int finalRow = gd.PageSize;
            env = _bls.GridPopulationResult(maxRow, finalRow, FilterText, FilterText1);
            DataSet ds = (DataSet)env.GetMaster();
            int totalrows = (int)env.GetDetail();
            gd.VirtualItemCount = totalrows;
            gd.AllowPaging = true;
            gd.AllowCustomPaging = true;
            gd.DataSource = ds;
        }

        protected void RadGrid1_ItemCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e)
        {

            if (e.CommandName == "DoubleClick")
            {
                // Cleared first, so a pick without a cost center doesn't keep the previous pick's
                // value.
                Session["coa_code"] = string.Empty;
                Session["coa_title"] = string.Empty;
                Session["coa_cccode"] = string.Empty;
                Session["coa_selectd_row"] = "";
                Telerik.Web.UI.GridDataItem dataItem = (Telerik.Web.UI.GridDataItem)e.Item;
                string values = dataItem["CA_ACC_CODE_MASKED"].Text;
                string titles = dataItem["CA_TITLE"].Text;
                string cccode = dataItem["CA_COSTCNTR"].Text;
                string type = dataItem["CA_TYPE"].Text;
                string active = dataItem["CA_ACTIVE_TAG"].Text;
                // Empty grid cells render as the non-breaking-space entity, so this skips accounts
                // without a cost center; the cost center value then stays empty in session.
                if (cccode != "&nbsp;")
                {
                    Session["coa_cccode"] = cccode;
                }
                Session["coa_code"] = values;
                Session["coa_title"] = titles;
                Session["coa_type"] = type;
                Session["coa_active"] = active;
                // When coa_grid is 1, the coa_selectd_row query value is also copied to session.
                string flag = Request.QueryString["coa_grid"].ToString();
                if (flag == "1")
                {
                    string selectedrow = Request.QueryString["coa_selectd_row"].ToString();
                    Session["coa_selectd_row"] = selectedrow;
                }
                checklsit = "tagon";
            }
        }


    }
}
