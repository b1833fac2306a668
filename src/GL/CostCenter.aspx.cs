/*
 * Lists cost centres in a grid and hands the chosen one to a detail page. On first load Page_Load
 * reads the code width of each level, keeps the widths in Session["LevelWidth"], binds gv_COA and
 * sets the input mask; RowDataBound then uses those widths to show each raw code in masked form.
 * Selecting a row stores its raw code and level in the AccCode and level hidden fields. The
 * TopControl handlers and btnGenNext read those fields on later postbacks to redirect, delete or
 * work out the next code, so they act on a record only after a row has been selected.
 */
using AjaxControlToolkit;
using iSherp_Core;
using iSherp_Core.GL;
using alroRex.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLSetup;
namespace alroRex.GL
{
    public partial class CostCenters : Page
    {
        #region Variables
        public string MasterCode = "";
        /// <summary>
        /// Code widths indexed by level number, replaced on first load by the business layer's
        /// array; fields do not survive postbacks, so later requests read the copy kept in Session
        /// instead.
        /// </summary>
        int[] levelWidth = new int[21];

        #endregion
        #region Event Handlers

        /// <summary>
        /// Handlers are attached on every request because delegates are not kept between postbacks,
        /// and they must be in place before TopControl raises its events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();

        }
        #endregion

        #region PageLoads...
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                iSherp_Core.GL.IBLCostOfCenters _bl = new GLSetup.CostCenters();
                levelWidth = _bl.GetCOCLevelsWidthCC();
                // Kept for gv_COA_RowDataBound and btnGenNext, which run on requests where the
                // field has been reset.
                Session["LevelWidth"] = levelWidth;
                pnlList.Visible = true;
                pnlDetail.Visible = false;
                pnlDetail.Enabled = false;

                DataSet ds = (DataSet)_bl.GetAll().GetMaster();

                gv_COA.DataSource = ds;
                gv_COA.DataBind();

                string mask = _bl.GetMaskedStringCC(levelWidth);
                mskd.Mask = mask;

                DataSet ccds = (DataSet)_bl.GetCostOfCntr().GetMaster();

                DataSet cds = (DataSet)_bl.GetCurrate().GetMaster();
               
                pnlDetail.Enabled = true;
                TopControl.TopClearVisible = false;
                TopControl.TopRefreshVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopViewVisible = true;
                TopControl.TopSaveVisible = false;
            }
        }
        #endregion

        #region "Control Events..."
        protected void btnAddNew_Click(object sender, EventArgs e)
        {
            
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Relies on column order: cell 0 holds the raw code, cell 1 receives the masked code, cell
        /// 3 the type and cell 4 the level; cells 0, 3 and 4 are hidden, and type "1" rows also get
        /// bold text in cells 1 and 2.
        /// </summary>
        protected void gv_COA_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Convert.ToInt32 throws if the level cell is not numeric, for example when an
                // empty value is rendered as "&nbsp;".
                int level = Convert.ToInt32(e.Row.Cells[4].Text);
                string raw = e.Row.Cells[0].Text;
                string mask = Utilities.GenerateMask(raw, level, Session["LevelWidth"] as Int32[]);
                if (e.Row.Cells[3].Text == "1")
                {
                    e.Row.Cells[0].Visible = false;//Raw code
                    e.Row.Cells[1].Text = mask;
                    e.Row.Cells[1].Font.Bold = true;
                    e.Row.Cells[2].Font.Bold = true;
                    e.Row.Cells[2].Visible = true;
                    e.Row.Cells[3].Visible = false;
                    e.Row.Cells[4].Visible = false;
                }
                else
                {
                    e.Row.Cells[0].Visible = false;//Raw code
                    e.Row.Cells[1].Text = mask;
                    e.Row.Cells[2].Visible = true;
                    e.Row.Cells[3].Visible = false;
                    e.Row.Cells[4].Visible = false;
                }
            }
        }
        /// <summary>
        /// Copies the new row's raw code and level into hidden fields so they reach the next
        /// postback; AccCode is overwritten only when the code is non-empty, while level is always
        /// replaced.
        /// </summary>
        protected void gv_COA_SelectedIndexChanging(Object sender, GridViewSelectEventArgs e)
        {
            string accCode;
            accCode = gv_COA.Rows[e.NewSelectedIndex].Cells[0].Text;
            level.Value = gv_COA.Rows[e.NewSelectedIndex].Cells[4].Text;
            //Highlight the Selected Row
            gv_COA.SelectedIndex = e.NewSelectedIndex;
            if (!string.IsNullOrEmpty(accCode))
            {
                AccCode.Value = accCode;
            }
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Proposes the next code from the code in txtAccCode and the selected level. Example: at
        /// level 3 with levelWidth[3] = 2, the raw code "010203" is cut to "0102" and passed with 3
        /// to GetNewCode, whose result replaces the textbox text.
        /// </summary>
        protected void btnGenNext_Click(object sender, EventArgs e)
        {
            int[] levelWidth = (Int32[])Session["LevelWidth"];
            mskd.ClearMaskOnLostFocus = true;
            // Parsed through decimal, so "3.0" is accepted and any fraction is dropped; an empty
            // field makes Convert.ToDecimal throw.
            int _level = decimal.ToInt32(Convert.ToDecimal(level.Value.ToString()));
            string _hierarchyCode = Utilities.GetRawCode(txtAccCode.Text);

            if (!string.IsNullOrEmpty(_level.ToString()) && !string.IsNullOrEmpty(_hierarchyCode))
            {
                iSherp_Core.GL.IBLCostOfCenters _bl = new GLSetup.CostCenters();
                // Level 1 codes are passed whole; deeper levels lose their last levelWidth[_level]
                // characters.
                if (_level != 1)
                {
                    _hierarchyCode = _hierarchyCode.Remove(_hierarchyCode.Length - levelWidth[_level]);
                }
                string _newCode = _bl.GetNewCode(_level, _hierarchyCode);

                txtAccCode.Enabled = true;
                txtAccCode.Text = Convert.ToString(_newCode);
                txtTitle.Text = "";
            }
            else
            {
                Message.Text = "Please select any group";
                Message.Visible = true;
            }
        }
        #endregion

        #region "Methods..."
        /// <summary>
        /// Converts the search text to a raw code with Utilities.GetRawCode and rebinds gv_COA with
        /// the matching records, which RowDataBound masks again.
        /// </summary>
        protected void Search(Object sender, EventArgs e)
        {
            iSherp_Core.GL.IBLCostOfCenters _bl = new GLSetup.CostCenters();

            string _code = Utilities.GetRawCode(txtSearch.Text);

            DataSet ds = (DataSet)_bl.GetDataByCode(_code).GetMaster();
                gv_COA.DataSource = ds;
                gv_COA.DataBind();
            
        }

        #endregion

        #region "Private Methods..."

        private void addEventHandlers()
        {
            TopControl.TopVerifyClicked += new System.EventHandler(Verify_Click);
            TopControl.TopUnVerifyClicked += new System.EventHandler(UnVerify_Click);
            TopControl.TopViewClicked += new System.EventHandler(TopViewClicked);
            TopControl.TopEditClicked += new System.EventHandler(TopEditClicked);
            TopControl.TopDeleteClicked += new System.EventHandler(TopDeleteClicked);
            TopControl.TopUndoClicked += new System.EventHandler(TopUndoClicked);
            TopControl.TopNewClicked += new System.EventHandler(TopNewClicked);
        }

        private void TopUndoClicked(object sender, EventArgs e)
        {

            
        }

        /// <summary>
        /// Edit, view and new all redirect to CostCenterdtl.aspx and differ by ID 2, 1 and 0 in the
        /// query string; edit needs a code in AccCode.
        /// </summary>
        private void TopEditClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(AccCode.Value.ToString()))
            {
                Response.Redirect("CostCenterdtl.aspx?Code=" + AccCode.Value + "&ID=2");
            }
            else
            {
                Message.Visible = true;
                Message.Text = "Please select any account";
            }
        }


        /// <summary>
        /// Deletes the code held in AccCode; only a result of 1 rebinds the full list and reports
        /// success, and any other result leaves the grid and message unchanged.
        /// </summary>
        private void TopDeleteClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(AccCode.Value.ToString()))
            {
                iSherp_Core.GL.IBLCostOfCenters _bl = new GLSetup.CostCenters();
                string _Code = AccCode.Value.ToString();
                Int32 _result = _bl.DeleteByCode(_Code);
                if (_result == 1)
                {
                    DataSet ds = (DataSet)_bl.GetAll().GetMaster();

                    gv_COA.DataSource = ds;
                    gv_COA.DataBind();
                    Message.Text = "Record Deleted Successfully";
                    Message.Visible = true;
                }
            }
            else
            {
                Message.Text = "Please Select Any Record";
                Message.Visible = true;
            }
        }

        /// <summary>
        /// Passes the selected row's level, or 0 when no level is stored.
        /// </summary>
        private void TopNewClicked(object sender, EventArgs e)
        {
            if (level.Value.ToString() != null && !string.IsNullOrEmpty(level.Value.ToString()))
            {
                Response.Redirect("CostCenterdtl.aspx?Level=" + level.Value + "&ID=0");
            }
            else
            {
                Response.Redirect("CostCenterdtl.aspx?Level=0&ID=0");
                Message.Visible = true;
                Message.Text = "Please select any account";
            }
        }

        /// <summary>
        /// Without a selection the redirect still happens, with an empty Code and level=0.
        /// </summary>
        private void TopViewClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(AccCode.Value.ToString()))
            {
                Response.Redirect("CostCenterdtl.aspx?Code=" + AccCode.Value + "&ID=1");
            }
            else
            {
                Response.Redirect("CostCenterdtl.aspx?Code=" + AccCode.Value + "&ID=1&level=0");
            }
        }

        private void UnVerify_Click(object sender, EventArgs e)
        {
            
        }
        private void Verify_Click(object sender, EventArgs e)
        {
            
        }
        #endregion
    }
}
