/*
 * Lists the chart of accounts in a grid and sends viewing, editing and creating to
 * ChartOfAccountDtl.aspx through query strings. The first load reads the per-level code widths,
 * keeps them in Session for row formatting, and binds every account. Each bound row shows a masked
 * code built from its raw code and level. Selecting a row stores its raw code and level in the
 * AccCode and level hidden fields, which the toolbar handlers read. Delete removes the selected
 * account and rebinds the full list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLSetup;

namespace alroRex.GL
{
    public partial class ChartOfAccount : System.Web.UI.Page
    {
        /// <summary>
        /// Per-level code widths. GetCOALevelsWidth replaces the 31-slot array on first load. Row
        /// formatting reads the Session copy, because this field is rebuilt with each request.
        /// </summary>
        private int[] levelWidth = new int[31];
        public string MasterCode = "";
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        /// <summary>
        /// Only the first load binds the grid; later requests use view state or a Search rebind.
        /// Any exception here is caught and no message is shown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                try
                {
                    IBLChartOfAccount objChartOfAccountbl = new GLSetup.ChartOfAccount();
                    levelWidth = objChartOfAccountbl.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth;
                    pnlList.Visible = true;
                    pnlDetail.Visible = false;
                    pnlDetail.Enabled = false;
                    DataSet ds_ChartOfAccount = (DataSet)objChartOfAccountbl.GetAll("", "").GetMaster();
                    gv_COA.DataSource = ds_ChartOfAccount;
                    gv_COA.DataBind();
                    pnlDetail.Enabled = true;

                    TopControl.TopClearVisible = false;
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopSaveVisible = false;

                }
                catch (Exception ex)
                {

                }
            }
        }
        #region GridView's Events Section
        /// <summary>
        /// Expects five cells per row: raw code, masked code, title, a flag and level. Cell 1 gets
        /// the GenerateMask result, and the code, flag and level cells are hidden. Rows whose flag
        /// cell is 1 also get bold code and title.
        /// </summary>
        protected void gv_COA_RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                { 
                    int level = Convert.ToInt32(e.Row.Cells[4].Text);
                    string code = e.Row.Cells[0].Text;
                    string mask = Utilities.GenerateMask(code, level, Session["LevelWidth"] as int[]);
                    

                    if (e.Row.Cells[3].Text=="1")
                    {
                        e.Row.Cells[1].Font.Bold = true;
                         e.Row.Cells[1].Text = mask;
                        e.Row.Cells[2].Font.Bold = true;
                        e.Row.Cells[3].Visible = false;
                        e.Row.Cells[0].Visible = false;
                        e.Row.Cells[4].Visible = false;
                    }
                    else
                    {
                        e.Row.Cells[1].Text = mask;
                        e.Row.Cells[0].Visible = false;
                        e.Row.Cells[3].Visible = false;
                        e.Row.Cells[4].Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Copies the raw code and level from cells 0 and 4 of the chosen row into the hidden
        /// fields. Edit, View, Delete and New read those fields.
        /// </summary>
        protected void gv_COA_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            try
            {
                string code = gv_COA.Rows[e.NewSelectedIndex].Cells[0].Text;
                level.Value = gv_COA.Rows[e.NewSelectedIndex].Cells[4].Text;
                gv_COA.SelectedIndex = e.NewSelectedIndex;
                if (!string.IsNullOrEmpty(code))
                {
                    this.AccCode.Value = code;
                }
                Message.Text = "";
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region Search Method
        /// <summary>
        /// GetRawCode turns the typed code into raw form before the lookup, and the grid is rebound
        /// to the matches. On an exception the grid keeps its current rows.
        /// </summary>
        protected void Search(object sender, EventArgs e)
        {
            try
            {
                IBLChartOfAccount objChartOfAccountbl = new GLSetup.ChartOfAccount();
                string AcctCode = Utilities.GetRawCode(txtSearch.Text);
                DataSet ds_ChartOfAccount = (DataSet)objChartOfAccountbl.GetDataByCode(AcctCode).GetMaster();
                gv_COA.DataSource = ds_ChartOfAccount;
                gv_COA.DataBind();
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
        #region Event handler Method Section
        /// <summary>
        /// Called from OnInit so the toolbar events are hooked before postback events fire.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopAddNewClicked += new EventHandler(this.AddNew_Click);
            TopControl.TopNewClicked += new EventHandler(this.TopNewClicked);
            TopControl.TopVerifyClicked += new EventHandler(this.Verify_Click);
            TopControl.TopUnVerifyClicked += new EventHandler(this.UnVerify_Click);
            TopControl.TopViewClicked += new EventHandler(this.TopViewClicked);
            TopControl.TopEditClicked += new EventHandler(this.TopEditClicked);
            TopControl.TopDeleteClicked += new EventHandler(this.TopDeleteClicked);
            TopControl.TopUndoClicked += new EventHandler(this.TopUndoClicked);
            TopControl.TopRefreshClicked += new EventHandler(this.TopRefreshClicked);
            

        }
        #endregion
        private void AddNew_Click(object sender, EventArgs e)
        {
        }
        private void TopRefreshClicked(object sender, EventArgs e)
        {
        }
        private void TopUndoClicked(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Edit passes ID=2 to the detail page, View passes ID=1 and New passes ID=0, each with the
        /// stored code where one is needed.
        /// </summary>
        private void TopEditClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.AccCode.Value.ToString()))
            {
                Response.Redirect("ChartOfAccountDtl.aspx?Code=" + this.AccCode.Value + "&ID=2");
            }
            else
            {
                Message.Visible = true;
                Message.Text = "Please select any account";
            }
        }
        /// <summary>
        /// A DeleteByCode result of 1 triggers a full rebind and a message. Any other result leaves
        /// the grid and message as they were.
        /// </summary>
        private void TopDeleteClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.AccCode.Value.ToString()))
            {
                IBLChartOfAccount objChartOfAccountbl = new GLSetup.ChartOfAccount();
                string COA_CODE = this.AccCode.Value.ToString();
                int result = objChartOfAccountbl.DeleteByCode(COA_CODE);
                if (result == 1)
                {
                    DataSet ds_ChartOfAccount = (DataSet)objChartOfAccountbl.GetAll("", "").GetMaster();
                    gv_COA.DataSource = ds_ChartOfAccount;
                    gv_COA.DataBind();
                    Message.Text = "Record Deleted Successfully";
                }
            }
            else
            {
                Message.Text = "Please Select Any Record";
            }
        }
        /// <summary>
        /// Passes the stored level of the selected row when there is one. Otherwise only ID=0 is
        /// sent.
        /// </summary>
        private void TopNewClicked(object sender, EventArgs e)
        {
            if (this.level.Value.ToString() != null && !string.IsNullOrEmpty(this.level.Value.ToString()))
            {
                Response.Redirect("ChartOfAccountDtl.aspx?Level=" + this.level.Value + "&ID=0");
            }
            else
            {
                Response.Redirect("ChartOfAccountDtl.aspx?ID=0");
            }
        }
        private void TopViewClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.AccCode.Value.ToString()))
            {
                Response.Redirect("ChartOfAccountDtl.aspx?Code=" + this.AccCode.Value + "&ID=1");
            }
            else
            {
                Message.Visible = true;
                Message.Text = "Please select any account";
            }
        }
        private void UnVerify_Click(object sender, EventArgs e)
        {

        }
        private void Verify_Click(object sender, EventArgs e)
        {

        }
    }
}
