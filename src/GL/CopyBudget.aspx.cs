/*
 * Shows one full year's budget lines in a Telerik RadGrid, adding to each line the account title
 * and the cost-centre description looked up from the chart-of-accounts and cost-centre services.
 * BindGrid builds the table and keeps it in ViewState. It runs on first load, through
 * NeedDataSource, and on the Edit and Cancel commands. On the first render, PreRender opens the
 * second row for editing. While a row is in edit mode, ItemCreated wires its three check-list
 * controls, so that picking a code copies that code's title into the label beside it.
 */
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System;
using System.Web;
using System.Web.Security;
using Telerik.Web.UI;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Linq;
using System.Web.Services;
using System.Globalization;
using System.Web.Script.Services;
using System.Web.Script.Serialization;
using System.Security.Cryptography;
using iSherp_Core.GL;
using GLSetup;



namespace alroRex.GL
{
    /// <summary>
    /// Code-behind for the budget copy page: the grid, tab strip and multipage fields are filled
    /// from the markup by ASP.NET.
    /// </summary>
    public class CopyBudget : System.Web.UI.Page
    {
        int[] levelWidth1 = new int[31];
        int[] levelWidth2 = new int[31];
        int rowindex = -1;
        string cocode = "0001";
        string sitecode = "0001";
        string company = "0001";

        IBLChangeYear chng_yr = new GLSetup.ChangeYear();
        IBLCalendar cl_bl = new GLSetup.Calendar();
        IBLCostOfCenters CC = new GLSetup.CostCenters();
        /// <summary>
        /// BO supplies the year's budget rows, CA the account titles and CO the cost-centre
        /// descriptions, which BindGrid merges into one row per budget line.
        /// </summary>
        IBLBudgetOriginal BO = new GLSetup.BudgetOriginal();
        IBLChartOfAccount CA = new GLSetup.ChartOfAccount();
        IBLCostOfCenters CO = new GLSetup.CostCenters();
        IBLPeriodWise _bpw = new GLSetup.BLForeignCurrRatePeriodWise();
        IBLChartOfAccount _bl1 = new GLSetup.ChartOfAccount();
        IBLCostOfCenters _bl2 = new GLSetup.CostCenters();
        


        /// <summary>
        /// These fields are set to the sending control in each TextChanged handler; the locals of
        /// the same names in ItemCreated and ItemDataBound hide them.
        /// </summary>
        alroRex.UserControls.CheckLists.ChartOfAccountCheckList uc1;
        alroRex.UserControls.CheckLists.CostOfCenterCheckList uc2;
        alroRex.UserControls.CheckLists.AnayalistCheckList uc3;

        protected UpdatePanel UpdatePanel3;
        protected RadTabStrip RadTabStrip2;
        protected RadMultiPage RadMultiPage2;
        protected RadPageView RadPageView1;
        protected RadGrid gv_BO;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The table is only built here on the first request; on later requests the grid asks
            // for data through NeedDataSource instead.
            if (!IsPostBack)
            {
                BindGrid();
            }
        }

        /// <summary>
        /// Sets the grid's DataSource without calling DataBind, so the grid itself must bind, as it
        /// does inside NeedDataSource or Rebind.
        /// </summary>
        private void BindGrid()
        {
            DataSet ds1 = new DataSet();


            ds1 = BO.GetFullYear().GetMaster();
            DataTable dt = new DataTable();
            // Every column is a string, so amounts are stored already formatted rather than as
            // numbers.
            dt.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
            dt.Columns.Add(new DataColumn("CA_ACC_CODE", typeof(string)));
            dt.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
            dt.Columns.Add(new DataColumn("CC_COSTCNTR_CODE", typeof(string)));
            dt.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
            dt.Columns.Add(new DataColumn("CP_EXCH_RATEREP1", typeof(string)));
            dt.Columns.Add(new DataColumn("BGT_ACTUAL_AMT", typeof(string)));
            dt.Columns.Add(new DataColumn("BGT_ALLOC_AMT", typeof(string)));
            dt.Columns.Add(new DataColumn("BGT_ANALYSIS1", typeof(string)));
            dt.Columns.Add(new DataColumn("BGT_ANALYSIS3", typeof(string)));


            DataRow dr = null;
            int count = 1;

            // Each budget row costs two further service calls, one for its account and one for its
            // cost centre.
            foreach (DataRow row in ds1.Tables[0].Select())
            {
                string CODE = row["BGT_ACC_CODE"].ToString();
                string TITLE;
                DataSet ds2 = CA.GetDataByCode(CODE).GetMaster();
                // Both a missing account and an empty title give the placeholder "- - - -"; the
                // cost-centre lookup below follows the same rule.
                if (ds2.Tables[0].Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(ds2.Tables[0].Rows[0]["CA_TITLE"].ToString()))
                        TITLE = ds2.Tables[0].Rows[0]["CA_TITLE"].ToString();
                    else TITLE = "- - - -";
                }
                else TITLE = "- - - -";


                string CC_COSTCNTR_CODE = row["CC_COSTCNTR_CODE"].ToString();
                string DESC;
                DataSet ds3 = CO.GetDataByCode(row["CC_COSTCNTR_CODE"].ToString()).GetMaster();
                if (ds3.Tables[0].Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(ds3.Tables[0].Rows[0]["CC_DESC"].ToString()))
                        DESC = ds3.Tables[0].Rows[0]["CC_DESC"].ToString();
                    else DESC = "- - - -";
                }
                else DESC = "- - - -";



                dr = dt.NewRow();
                // Row numbers start at 1 and follow the order of the budget rows.
                dr["lblRowNumber"] = count;
                dr["CA_ACC_CODE"] = CODE;
                dr["CA_TITLE"] = TITLE;
                dr["CC_COSTCNTR_CODE"] = CC_COSTCNTR_CODE;
                dr["CC_DESC"] = DESC;
                dr["CP_EXCH_RATEREP1"] =string.Empty ;

                // Formats with two decimals, so an actual amount of 1234.5 is shown as "1234.50".
                dr["BGT_ACTUAL_AMT"] = string.Format("{0:f2}", row["BGT_ACTUAL_AMT"]);
                // The allocated amount always starts at "0.00", whatever the budget row holds.
                dr["BGT_ALLOC_AMT"] = string.Format("{0:f2}", 0);
                dr["BGT_ANALYSIS1"] = row["BGT_ANALYSIS1"].ToString();
                dr["BGT_ANALYSIS3"] = row["BGT_ANALYSIS3"].ToString();
                dt.Rows.Add(dr);
                count++;
            }

            // The DataTable is kept in ViewState under "CurrentTable", so it travels with the page
            // between postbacks.
            ViewState["CurrentTable"] = dt;
            gv_BO.DataSource = dt;
        }


        protected void RadTabStrip2_TabClick(object sender, RadTabStripEventArgs e)
        {

        }


        /// <summary>
        /// Telerik raises this whenever the grid needs rows, including after Rebind, so BindGrid is
        /// the single source of grid data.
        /// </summary>
        protected void gv_BO_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            BindGrid();
        }
        protected void gv_BO_ItemCommand(object sender, GridCommandEventArgs e)
        {



            // Records the index of the clicked item before the rebind.
            if (e.CommandName == "Edit")
            {
                GridDataItem item = (GridDataItem)e.Item;
                rowindex = item.ItemIndex;
                BindGrid();
            }
            if (e.CommandName == "Cancel")
            {
                GridEditableItem item = (GridEditableItem)e.Item;
                rowindex = item.ItemIndex - 1;
                BindGrid();
            }



        }
        protected void gv_BO_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only items shown in edit mode contain the check-list user controls; for any other
            // item, FindControl would find nothing.
            if (e.Item is GridEditableItem && ((GridEditableItem)e.Item).IsInEditMode)
            {
                GridEditableItem item = (GridEditableItem)e.Item;
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList uc1 = item.FindControl("ChartOfAccountCheckList") as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                // Each check list gets initpro set to true before use, both here and in
                // ItemCreated.
                uc1.initpro = true;
                uc1.setvalue += new System.EventHandler(this.ChartOfAccountCheckList_TextChanged);

                alroRex.UserControls.CheckLists.CostOfCenterCheckList uc2 = item.FindControl("CostOfCenterCheckList") as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                uc2.initpro = true;

                item.FindControl("CostOfCenterCheckList");


                alroRex.UserControls.CheckLists.AnayalistCheckList uc3 = item.FindControl("txtAnalysis") as alroRex.UserControls.CheckLists.AnayalistCheckList;
                uc3.initpro = true;

            }
        }
        /// <summary>
        /// All three TextChanged handlers follow the same pattern: they take the control that
        /// raised the event, find a label in that control's grid item, and write the chosen title
        /// into it.
        /// </summary>
        private void txtAnalysis_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                uc3 = sender as alroRex.UserControls.CheckLists.AnayalistCheckList;
                string CODE = uc3.Code;
                string TITLE = uc3.Title;
                // If the naming container is not a GridDataItem, or the label is missing, the
                // exception is swallowed and the label keeps its old text.
                Label lbldl = ((Label)((GridDataItem)uc3.NamingContainer).FindControl("txtAnDesc"));
                lbldl.Text = TITLE;
            }
            catch (Exception ex)
            { }
        }
        private void CostOfCenterCheckList_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                uc2 = sender as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                string CODE = uc2.Coa_code;
                string TITLE = uc2.Coa_title;
                Label lbldl = ((Label)((GridDataItem)uc2.NamingContainer).FindControl("txtCCDesc"));
                lbldl.Text = TITLE;
            }
            catch (Exception ex) { }
        }
        private void ChartOfAccountCheckList_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                uc1 = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                string CODE = uc1.Coa_code;
                string TITLE = uc1.Coa_title;
                Label lbldl = ((Label)((GridDataItem)uc1.NamingContainer).FindControl("txtAccountTitle"));
                lbldl.Text = TITLE;
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Unlike ItemDataBound, ItemCreated also runs when grid items are rebuilt from ViewState
        /// on postback, so subscribing here keeps the setvalue handlers attached when the control's
        /// event fires.
        /// </summary>
        protected void gv_BO_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridEditableItem && ((GridEditableItem)e.Item).IsInEditMode)
            {
                Control item = e.Item as GridEditableItem;
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList uc1 = item.FindControl("ChartOfAccountCheckList") as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
                uc1.initpro = true;
                uc1.setvalue += new System.EventHandler(this.ChartOfAccountCheckList_TextChanged);

                alroRex.UserControls.CheckLists.CostOfCenterCheckList uc2 = item.FindControl("CostOfCenterCheckList") as alroRex.UserControls.CheckLists.CostOfCenterCheckList;
                uc2.initpro = true;
                uc2.setvalue += new System.EventHandler(this.CostOfCenterCheckList_TextChanged);

                item.FindControl("CostOfCenterCheckList");

                // The analysis check list is found under the ID "txtAnalysis", and its handler
                // writes to the "txtAnDesc" label.
                alroRex.UserControls.CheckLists.AnayalistCheckList uc3 = item.FindControl("txtAnalysis") as alroRex.UserControls.CheckLists.AnayalistCheckList;
                uc3.initpro = true;
                uc3.setvalue += new System.EventHandler(this.txtAnalysis_TextChanged);

            }
        }
        protected void gv_BO_PreRender(object sender, EventArgs e)
        {
            // Runs on the first request only, and only when the grid has at least two items, so a
            // grid with zero or one row is left as it is.
            if (!IsPostBack && gv_BO.MasterTableView.Items.Count > 1)
            {

                // Puts the item at index 1 into edit mode; the rebind is needed so the grid
                // renders it with its edit form and check-list controls.
                gv_BO.MasterTableView.Items[1].Edit = true;
                this.gv_BO.MasterTableView.Rebind();
            }
        }
        protected void gv_BO_UpdateCommand(object sender, GridCommandEventArgs e)
        {

        }
        protected void gv_BO_InsertCommand(object sender, GridCommandEventArgs e)
        {
        }
        protected void gv_BO_DeleteCommand(object sender, GridCommandEventArgs e)
        {
        }

    }
}
