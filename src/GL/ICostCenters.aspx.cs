/*
 * Lets a user browse, add, edit, delete, import, export and print hierarchical cost-center codes.
 * Each level adds a fixed-width segment to its parent's code, and each record is either a group or
 * a detail. A paged grid is the browse view: GridPopulationCustomPaging binds it and loads the
 * first row into the form and hidden fields through SetValuesFromDataBase, and the handlers read
 * those hidden fields on later postbacks. New, Edit and the three generate buttons store an Action
 * in ViewState and switch to edit mode; TopSave_Click validates and saves according to that
 * Action, then returns to browse mode. Page_Load loads the level widths once into the session, and
 * saving and code generation read them back from there.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;
using alroRex.UserControls;
using iSherp_Core;

#endregion

namespace alroRex.GL
{
    public partial class ICostCenters : System.Web.UI.Page
    {
        #region ClassDirective
        /// <summary>
        /// Static, so one value is shared by every request and user in the application, not kept
        /// per page or session. The handlers also keep the value in this page's ViewState, and
        /// TopSave_Click branches on that copy ("New", "Next" or "Edit").
        /// </summary>
        public static string Action;

        /// <summary>
        /// Widths of the code segments for each level, in 20 slots. Instance fields are rebuilt on
        /// every request, so Page_Load copies the loaded widths into Session["LevelWidth"], and the
        /// later handlers read them back from there rather than from this field.
        /// </summary>
        int[] levelWidth = new int[20];

        iSherp_Core.GL.IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Business object behind every cost-center read and write on this page: lookups by code or
        /// ID, paging, next-code generation, insert, edit and delete.
        /// </summary>
        iSherp_Core.GL.IBLCostOfCenters _bl_CC = new GLSetup.CostCenters();

        /// <summary>
        /// One envelope reused for the whole request. Its ID is set before each GetByID call and
        /// its master is set to the record before Insert or Edit, so a later call overwrites what
        /// an earlier one put there.
        /// </summary>
        iSherp_Core.IEnvelope evn = new iSherp_Core.Envelope();

        #endregion

        #region Enable/Disable Grid Rows

        /// <summary>
        /// Switches the grid between browse and edit mode. Called with no arguments, it disables
        /// the grid and row selection and clears the client row-click handler. Browse mode is
        /// restored with (true, "RowClick"), which puts the client handler name back.
        /// </summary>
        private void EnableDisablGridRows(bool value = false, string name = "")
        {
            RadGrid1.Enabled = value;
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = value;
            RadGrid1.ClientSettings.ClientEvents.OnRowClick = name;
        }

        #endregion

        #region PageEvent

        #region OnInit

        /// <summary>
        /// Wires the TopControl toolbar events. Delegates are not kept between requests, so this
        /// must run on every request, and early enough that the toolbar's postback event reaches
        /// its handler.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        #endregion

        #region Page_Load

        /// <summary>
        /// On the first request it loads parameters, the company list and the level widths, binds
        /// the first page of the grid and shows its first record read-only. On a postback it only
        /// hides the message area, so an old message does not stay on screen.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region GL parameters
                // Loads the GL parameters that are read further down, such as PAR_CC_MASK.
                UXUtilities.GLParameters();
                #endregion

                #region Clear Variables

                Utilities.SetMessage(lblMessage, string.Empty, MessageType.Info);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Visible = true;

                #endregion

                #region Disable TopControls

                // Only the toolbar buttons this page uses stay visible. Save and Undo start
                // disabled until New, Edit or a generate button switches to edit mode.
                TopControl.TopClearVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopRefreshVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;

                #endregion

                #region List Page Load Action

                // The description starts read-only, as the page opens in browse mode.
                TextArea1.Disabled = true;

                // A local envelope and business object, separate from the class fields of the same
                // names, used only to fill the company list.
                IEnvelope evn = new Envelope();
                iSherp_Core.GL.IBLChangeCompany _bl = new GLSetup.ChangeCompany_BL();

                evn = _bl.GetAll(evn);
                DataSet ds = (DataSet)evn.GetDetail();

                // With no data set returned, the company list stays empty; otherwise the first
                // table must contain the columns CI_NAME and CI_CODE.
                if (ds != null)
                {
                    ddlCompany.DataSource = ds.Tables[0];
                    ddlCompany.DataTextField = ds.Tables[0].Columns["CI_NAME"].ToString();
                    ddlCompany.DataValueField = ds.Tables[0].Columns["CI_CODE"].ToString();
                    ddlCompany.DataBind();
                }
                // Widths are fetched once, on the first request, and kept in the session.
                // TopSave_Click, the generate buttons and CheckLevel cast Session["LevelWidth"]
                // back to int[], so they depend on this step having run in the same session.
                levelWidth = _bl_CC.GetCOCLevelsWidthCC();
                Session["LevelWidth"] = levelWidth;

                // Binds the first page. GridPopulationCustomPaging also loads the first row of
                // that page into the form and hidden fields.
                GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGrid1, _bl_CC);
                this.RadGrid1.DataBind();

                #endregion

                #region Select Item Onload
                // Details start read-only; New, Edit or a generate button enables them.
                detailspnl.Enabled = false;

                if (RadGrid1.MasterTableView.Items.Count > 0)
                {
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    // Cell index 2 depends on the column order in the grid markup. The text found
                    // there becomes AccCode and is then used as the code for GetByCode below.
                    AccCode.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();

                    #region set values

                    string TagString;
                    string Type;

                    DataSet dsWS = (DataSet)_bl_CC.GetByCode(AccCode.Value.ToString()).GetMaster();
                    DataTable dt = new DataTable();

                    dt = dsWS.Tables[0];

                    // With no matching row, the form keeps whatever GridPopulationCustomPaging put
                    // there.
                    if (dt.Rows.Count > 0)
                    {
                        RadMaskedTextBox1.Text = dt.Rows[0]["CC_COSTCNTR_CODE"].ToString();
                        TextArea1.InnerText = dt.Rows[0]["CC_DESC"].ToString();
                        Type = dt.Rows[0]["CC_TYPE"].ToString();
                        TagString = dt.Rows[0]["CC_ACTIVE_TAG"].ToString();
                        // A CC_ACTIVE_TAG of "1" means active; any other value leaves the box
                        // unchecked.
                        if (TagString == "1")
                            CustomAspCheckBox1.Checked = true;
                        else CustomAspCheckBox1.Checked = false;

                        // CC_TYPE "1" is a group and "2" a detail; any other value leaves both
                        // radios as they were.
                        if (Type == "1")
                            rdoGroup.Checked = true; 
                        else if (Type == "2")
                            rdoDetail.Checked = true;
                    }
                    #endregion
                }
                #endregion

                #region Set Level and Mask
                // The mask is built from the same widths, so the code box takes one segment per
                // level.
                RadMaskedTextBox1.Mask = _bl_CC.GetMaskedStringCC(levelWidth);
                #endregion

                btn_pnl.Enabled = true;

                // Unless PAR_CC_MASK equals "#", the three code-generation buttons stay disabled.
                // TopUndo_Click and TopSave_Click repeat this check after re-enabling the button
                // panel.
                if (iSherp_Core.Parameters.PAR_CC_MASK != "#")
                {
                    btn_genNext.Enabled = false;
                    btn_genNextlvl.Enabled = false;
                    btn_CopyAcc.Enabled = false; 
                }
            }
            else
            {
                // Each postback starts with the message hidden; handlers that report something
                // turn it back on.
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                lblMessage.Visible = false;
            }
        }

        #endregion

        #region Top Control Events

        #region AddEventHandlers

        private void addEventHandlers()
        {
            TopControl.TopVerifyClicked += Verify_Click;
            TopControl.TopUnVerifyClicked += UnVerify_Click;
            TopControl.TopViewClicked += TopView_Click;
            TopControl.TopEditClicked += TopEdit_Click;
            TopControl.TopDeleteClicked += TopDelete_Click;
            TopControl.TopUndoClicked += TopUndo_Click;
            TopControl.TopNewClicked += TopNew_Click;
            TopControl.TopSaveClicked += TopSave_Click;
        }

        #endregion

        #region TopButton Events

        #region TopEdit_Click

        /// <summary>
        /// Puts the selected record into edit mode. It needs AccountCode, which
        /// SetValuesFromDataBase fills whenever a row is loaded. An empty value means nothing is
        /// selected, so only an error is shown and Save and Undo stay disabled.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(AccountCode.Value))
            {
                EnableDisablGridRows(false); // DISABLE GRID ROWS

                #region set values from database based on selection(For Action "EDIT")

                // Reloads the grid's selected row from the database, so the hidden fields match it
                // before they are read below.
                foreach (GridDataItem item in RadGrid1.MasterTableView.GetSelectedItems())
                {
                    SetValuesFromDataBase(item.GetDataKeyValue("CC_COSTCNTR_CODE").ToString());
                }
                #endregion

                // Both the static field and ViewState get "Edit"; TopSave_Click takes its branch
                // from the ViewState copy.
                Action = "Edit";
                ViewState["Action"] = Action;
                SetValues(AccountCode.Value.ToString());
                // The code is shown but locked, which keeps it equal to the stored key.
                // TopSave_Click looks that key up with GetByCode before editing, and a changed
                // code would find no row and save nothing.
                RadMaskedTextBox1.Text = AccountCode.Value.ToString();
                RadMaskedTextBox1.Enabled = false;
                TextArea1.Disabled = false;
                TextArea1.InnerText = Description.Value.ToString();

                // rdoitem holds the stored CC_TYPE: "1" selects Group, and any other value selects
                // Detail.
                if (rdoitem.Value == "1")
                {
                    rdoGroup.Checked = true; rdoDetail.Checked = false;
                }
                else
                { rdoDetail.Checked = true; rdoGroup.Checked = false; }

                // An empty or "0" active tag unchecks the box; any other value checks it.
                if (string.IsNullOrEmpty(isActive.Value.ToString()))
                {   CustomAspCheckBox1.Checked = false; }
                else if (isActive.Value.ToString() == "0")
                { CustomAspCheckBox1.Checked = false; }
                else
                { CustomAspCheckBox1.Checked = true; }

                // Re-selects the row of the record being edited, so it stays highlighted while the
                // grid is disabled.
                GridDataItem row = RadGrid1.MasterTableView.FindItemByKeyValue
                    ("CC_COSTCNTR_CODE", AccountCode.Value.ToString());

                if (row != null)
                {
                    row.Selected = true;
                }

                // Company holds the stored CC_CO_CODE, so the dropdown shows the record's own
                // company.
                ddlCompany.SelectedValue = Company.Value;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
                btn_pnl.Enabled = false;
                detailspnl.Enabled = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
            else
            {
                iSherp_Core.Utilities.SetMessage(lblMessage, "Row selection required ", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true; imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Reads one record by code through GetByID and copies its fields into the hidden fields
        /// that later handlers read. The first row is taken without a check, so a code with no
        /// record throws.
        /// </summary>
        private void SetValues(string code)
        {
            #region set values ON FORM
            DataSet dsWS = new DataSet();
            evn.ID = code;

            dsWS = (DataSet)_bl_CC.GetByID(evn).GetMaster();

            Description.Value = dsWS.Tables[0].Rows[0]["CC_DESC"].ToString();
            level.Value = dsWS.Tables[0].Rows[0]["CC_LVL"].ToString();
            AccountCode.Value = dsWS.Tables[0].Rows[0]["CC_COSTCNTR_CODE"].ToString();
            rdoitem.Value = dsWS.Tables[0].Rows[0]["CC_TYPE"].ToString();
            isActive.Value = dsWS.Tables[0].Rows[0]["CC_ACTIVE_TAG"].ToString();
            Company.Value = dsWS.Tables[0].Rows[0]["CC_CO_CODE"].ToString();
            #endregion
        }
        #endregion

        #region TopDelete_Click
        /// <summary>
        /// Deletes the selected cost center unless CheckVoucher reports voucher lines for the code
        /// or DeleteByCode returns 0. Failures, including having no selection, are logged where
        /// thrown and shown as messages.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(this.AccountCode.Value.ToString()))
                {

                    #region set values from database based on selection(For Action "EDIT")
                    // Reloads the selected row first, so AccountCode holds the code of the row
                    // highlighted in the grid.
                    foreach (GridDataItem item in RadGrid1.MasterTableView.GetSelectedItems())
                    {
                        SetValuesFromDataBase(item.GetDataKeyValue("CC_COSTCNTR_CODE").ToString());
                    }

                    #endregion
                    var code = AccountCode.Value.ToString();

                    //Check voucher
                    bool _check = _bl_CC.CheckVoucher(code);
                    // A code used by voucher detail cannot be deleted. The thrown message reaches
                    // the user through the catch below.
                    if (_check)
                        throw new Exception("Child Document (Voucher Detail)is Created against Cost Center.Can not Delete the Document.");

                    int result = 0;
                    result = _bl_CC.DeleteByCode(code);
                    // A nonzero result counts as deleted. A result of 0 is reported with the same
                    // voucher text as the check above.
                    if (result != 0)
                    {
                        #region visibles

                        // The full list bound here is replaced at once by the paged binding
                        // further down, which also loads the first row of the page into the form.
                        DataSet dsddl = (DataSet)_bl_CC.GetAll().GetMaster();
                        RadGrid1.DataSource = dsddl;
                        RadGrid1.DataBind();

                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Success);
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        lblMessage.Visible = true;

                        #endregion

                        GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGrid1, _bl_CC);
                        this.RadGrid1.DataBind();
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "Child Document (Voucher Detail) is Created against Cost Center.Can not Delete the Cost Center.", MessageType.Error);
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        lblMessage.Visible = true;
                    }
                }
                else
                {
                    throw new Exception("Row selection is required");
                }
            }
            catch (Exception ex)
            {
                // Logs the exception and shows only its message to the user.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        #endregion


        #region TopNew_Click
        /// <summary>
        /// Prepares the form for a new code: the code and description are cleared, Group and Active
        /// are preselected, and the grid is locked. The hidden fields keep the values of the last
        /// loaded record, and TopSave_Click reads level and AccountCode from them.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            #region Reset Form

            UXUtilities.ClearFields(new RadMaskedTextBox[] { RadMaskedTextBox1 }, null, new HtmlTextArea[] { TextArea1 }, null, null, null, null);

            #endregion

            #region visibles
            // TopSave_Click takes its "New" path from this ViewState value.
            Action = "New";
            ViewState["Action"] = Action;
            RadMaskedTextBox1.Enabled = true;
            UXUtilities.EnableSave_UndoTopControl(TopControl);
            btn_pnl.Enabled = false;
            RadGrid1.Enabled = false;
            rdoGroup.Checked = true;
            rdoDetail.Checked = false;
            detailspnl.Enabled = true;
            TextArea1.Disabled = false;
            CustomAspCheckBox1.Checked = true;
            EnableDisablGridRows(false);
            #endregion


        }
        #endregion

        #region TopView_Click

        /// <summary>
        /// Opens the detail page for AccCode. When AccCode is empty, the query string also carries
        /// level=0.
        /// </summary>
        private void TopView_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(AccCode.Value.ToString()))
            {
                Response.Redirect("CostCenterdtl.aspx" + "?Code=" + AccCode.Value + "&ID=1");
            }
            else
            {
                Response.Redirect("CostCenterdtl.aspx" + "?Code=" + AccCode.Value + "&ID=1" + "&level=0");
            }
        }
        #endregion

        #region UnVerify_Click

        private void UnVerify_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region Verify_Click

        private void Verify_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region TopUndo_Click

        /// <summary>
        /// Leaves edit mode without saving. The grid and its row-click handler come back on, Save
        /// and Undo are disabled, and the selected row is reloaded from the database, overwriting
        /// whatever was typed.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            imgerror.Visible = false; imgsuccess.Visible = false;
            RadGrid1.Enabled = true;
            EnableDisablGridRows(true, "RowClick");
            UXUtilities.DisableSave_UndoTopControl(TopControl);

            #region setvalues from dataBase
            foreach (GridDataItem item in RadGrid1.MasterTableView.GetSelectedItems())
            {
                SetValuesFromDataBase(item.GetDataKeyValue("CC_COSTCNTR_CODE").ToString());
            }

            #endregion

            detailspnl.Enabled = false;

            // Highlights the row of the reloaded record again.
            GridDataItem row = RadGrid1.MasterTableView.FindItemByKeyValue
                ("CC_COSTCNTR_CODE", AccountCode.Value.ToString());

            if (row != null)
            {
                row.Selected = true;
            }

            detailspnl.Enabled = false;
            btn_pnl.Enabled = true;
            TextArea1.Disabled = true;
            RadMaskedTextBox1.Enabled = false;

            // Enabling btn_pnl above enables the generate buttons too, so the PAR_CC_MASK rule is
            // applied again here.
            if (iSherp_Core.Parameters.PAR_CC_MASK != "#")
            {
                btn_genNext.Enabled = false;
                btn_genNextlvl.Enabled = false;
                btn_CopyAcc.Enabled = false; 
            }
            
        }

        #endregion

        #region TopSave_Click

        /// <summary>
        /// Saves the form according to the Action in ViewState. New and Next first pass shared
        /// checks: the code has no existing record, its length gives a valid level, its parent
        /// exists and its parent is not a detail. Edit then checks the description and type changes
        /// and calls Edit; New and Next check the description and the last-level rule and call
        /// Insert. A result of 1 returns to browse mode and rebinds the grid. Any exception is
        /// logged and shown, and Save and Undo stay enabled for another try.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            // A local copy that hides the static field, so this method depends only on the value
            // stored in this page's ViewState.
            string Action = (string)ViewState["Action"];

            #region for getting GL parameters
            // Reloads the parameters, because PAR_CC_NOOFLVLS and PAR_CC_MASK are read below.
            UXUtilities.GLParameters();
            #endregion

            // Widths saved by Page_Load; the parent and level calculations below index this array
            // by level number.
            int[] _levelwidthcc = (int[])Session["LevelWidth"];

            iSherp_Core.Schema_Classes.GL_COSTCNTR _COSTCENTER = new iSherp_Core.Schema_Classes.GL_COSTCNTR();

            System.Web.UI.WebControls.Panel panel = (System.Web.UI.WebControls.Panel)FindControl("pnlDetail");

            try
            {
                #region SET VALUES

                // The existing record with the typed code, if any. New and Next refuse a row here,
                // while Edit needs one.
                DataSet _dset = (DataSet)_bl_CC.GetByCode(RadMaskedTextBox1.Text).GetMaster();
                DataSet _ALLdset = (DataSet)_bl_CC.GetAll(evn).GetMaster();

                // Substring match on AccountCode: "01", for example, keeps "01", "0102" and
                // "1001". EDIT 3 and EDIT 4 run only when this filtered view has rows.
                _ALLdset.Tables[0].DefaultView.RowFilter = string.Format("CC_COSTCNTR_CODE LIKE '%{0}%'", AccountCode.Value.ToString());

                DataTable dt = new DataTable();
                dt = _dset.Tables[0];

                string TypeString;
                string HightLvl;
               

                #endregion

                #region ACTION "NEW" OR "Next"

                // Validation shared by New and by the three generate buttons, which all set Action
                // to "Next".
                if (_dset.Tables.Count > 0 && (Action == "New" || Action == "Next"))
                {
                    if (_dset.Tables[0].Rows.Count > 0)
                        throw new Exception("Can not save Duplicate Records.");

                    #region gets the values

                    // A level of 0 from the CC helper means the code's length matches no level;
                    // such a code is rejected just below.
                    _COSTCENTER.CC_LVL = UXUtilities.GetlevelAccordingtoWidthCC(RadMaskedTextBox1.Text, _levelwidthcc);

                    #endregion

                    #region CO ACTION NEW 1
                    if (_COSTCENTER.CC_LVL == 0)
                        throw new Exception("Invalid Cost Center Length");

                    #endregion

                    #region CO ACTION NEW 2
                    // The parent code is the typed code minus its last segment. For example, with
                    // widths[2] = 2, code "0102" at level 2 loses its last 2 characters, and "01"
                    // must exist. At level 1 the whole code is kept and no parent check is made.
                    string parentallocateCode = RadMaskedTextBox1.Text;
                    string _Type = "";
                    if (Convert.ToInt32(_COSTCENTER.CC_LVL) != 1)
                    {
                        parentallocateCode = parentallocateCode.Remove(parentallocateCode.Length - _levelwidthcc[Convert.ToInt32(_COSTCENTER.CC_LVL)]);

                        bool _res = _bl_CC.GetParentExist(parentallocateCode);

                        if (!_res)
                            throw new Exception("Higher level account code '" + RadMaskedTextBox1.Text + "' does not exist. Please define higher account code first");
                    }

                    #region check parent type

                    // A parent of type "2" (detail) cannot have children. At level 1,
                    // parentallocateCode is still the typed code, which the duplicate check has
                    // already shown to have no record, so no row is found.
                    if (!string.IsNullOrEmpty(parentallocateCode))
                    {
                        evn.ID = parentallocateCode;

                        DataSet _dsetl = (DataSet)_bl_CC.GetByID(evn).GetMaster();
                        if (_dsetl.Tables[0].Rows.Count > 0)
                        {
                            _Type = _dsetl.Tables[0].DefaultView[0]["CC_TYPE"].ToString();
                            if (_Type == "2")
                            {
                                throw new Exception("Higher level Code '" + parentallocateCode + "' is of details type so you can not create sub level of this account");
                            }
                        }
                    }
                    #endregion

                    #endregion
                }
                #endregion

                #region ACTION "NEXT" or "NEW" or "EDIT"

                // Entered for Edit, or for New when a code was typed. Next falls through to the
                // else-if further down.
                if ((!string.IsNullOrWhiteSpace(RadMaskedTextBox1.Text) && Action == "New") ||
                    Action == "Edit")
                {
                    #region if dset table count
                    if (_dset.Tables.Count > 0)
                    {
                        #region if dset tables rows if action = edit
                        // Edit path, which needs the record found by GetByCode. Edit with no such
                        // record does nothing and shows no message.
                        if (_dset.Tables[0].Rows.Count > 0 && Action == "Edit")
                        {
                            #region gets the values
                            _COSTCENTER.CC_ACTIVE_TAG = CustomAspCheckBox1.Checked ? "1" : "0";
                            // The stored key is the raw form of the masked text, while the mask
                            // column keeps the text with its literals.
                            _COSTCENTER.CC_COSTCNTR_CODE = iSherp_Core.Utilities.GetRawCode(RadMaskedTextBox1.Text);
                            _COSTCENTER.CC_CO_CODE = ddlCompany.SelectedValue.ToString();
                            _COSTCENTER.CC_SITE_CODE = UXUtilities.SiteCode;
                            _COSTCENTER.CC_CREATEDBY = "";
                            _COSTCENTER.CC_CREATEDWHEN = DateTime.Now;
                            _COSTCENTER.CC_CRM_PPAFUNIT = "";
                            _COSTCENTER.CC_DESC = TextArea1.InnerText;
                            _COSTCENTER.CC_DESC_ARB = "";
                            // The level comes from the hidden field loaded with the record, not
                            // from the code length. An empty value makes decimal.Parse throw into
                            // the catch.
                            _COSTCENTER.CC_LVL = decimal.Parse(level.Value);
                            _COSTCENTER.CC_MODIFIEDBY = "";
                            _COSTCENTER.CC_MODIFIEDWHEN = DateTime.Now;
                            _COSTCENTER.CC_TRANSFERTAG = "";
                            // Group gives "1" and Detail "2"; the two ifs below repeat the same
                            // choice.
                            _COSTCENTER.CC_TYPE = rdoGroup.Checked ? "1" : "2";
                            // Trailing separators are trimmed, so text with literals such as
                            // "01-02-" is stored as "01-02".
                            _COSTCENTER.CC_COSTCNTR_CODE_MASK = RadMaskedTextBox1.TextWithLiterals.TrimEnd(new char[] { '-', ',', '.' });

                            if (rdoGroup.Checked)
                                _COSTCENTER.CC_TYPE = rdoGroup.Checked ? "1" : "";

                            if (rdoDetail.Checked)
                                _COSTCENTER.CC_TYPE = rdoDetail.Checked ? "2" : "";

                            evn.SetMaster(_COSTCENTER);
                            #endregion


                            #region CO for ACTION "EDIT"

                            // Type and level as stored before this edit; the rules below compare
                            // them with the new choice.
                            TypeString = dt.Rows[0]["CC_TYPE"].ToString();

                            HightLvl = dt.Rows[0]["CC_LVL"].ToString();

                            #endregion

                            #region CO ACTION EDIT 1

                            if (string.IsNullOrEmpty(TextArea1.InnerText))
                            {
                                throw new Exception("Cost Center can not save with out Description");
                            }

                            #endregion

                            #region CO ACTION EDIT 2
                            // A stored detail at the last configured level (PAR_CC_NOOFLVLS) may
                            // not become a group, since no deeper level exists for its children.
                            if (TypeString == "2" && _COSTCENTER.CC_TYPE == "1" && iSherp_Core.Parameters.PAR_CC_NOOFLVLS == Convert.ToDecimal(
                                            HightLvl))
                            {
                                rdoDetail.Checked = false;
                                rdoGroup.Checked = true;
                                throw new Exception("Last level of the code cannot be group");

                            }
                            #endregion

                            #region CO ACTION EDIT 3

                            // A change from group to detail is refused while CheckIfChildExist
                            // finds children under the code.
                            if (TypeString == "1" && _COSTCENTER.CC_TYPE == "2" &&
                                _ALLdset.Tables[0].DefaultView.Count > 0)
                            {
                                string Account_CODE = iSherp_Core.Utilities.GetRawCode(RadMaskedTextBox1.Text);
                                if (_bl_CC.CheckIfChildExist(Account_CODE))
                                {
                                    rdoDetail.Checked = false;
                                    rdoGroup.Checked = true;
                                    throw new Exception(
                                        "You Can Not Change The Type Of This CostCenter Code From Group To Detail");
                                }
                            }

                            #endregion

                            #region CO ACTION EDIT 4

                            // A change from detail to group is refused while CheckVoucher finds
                            // voucher lines for the code.
                            if (TypeString == "2" && _COSTCENTER.CC_TYPE == "1" &&
                                _ALLdset.Tables[0].DefaultView.Count > 0)
                            {
                                string Account_CODE = iSherp_Core.Utilities.GetRawCode(RadMaskedTextBox1.Text);

                                bool chk = _bl_CC.CheckVoucher(Account_CODE);
                                if (chk)
                                {
                                    rdoDetail.Checked = false;
                                    rdoGroup.Checked = true;
                                    throw new Exception(
                                        "You Can Not Change The Type Of This CostCenter Code From  Detail To Group");
                                }
                            }

                            #endregion

                            #region Save

                            int result = _bl_CC.Edit(evn);

                            // Only 1 counts as saved; any other result leaves the form in edit
                            // mode with no message.
                            if (result == 1)
                            {
                                #region VISIBLES
                                Utilities.SetMessage(lblMessage, "Record Updated Successfully ", MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;
                                RadMaskedTextBox1.Enabled = false;
                                #endregion

                                // Rebinding also reloads the first row of the page into the form
                                // and hidden fields.
                                GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGrid1, _bl_CC);
                                RadGrid1.DataBind();

                                #region DISABLE FIELDS
                                detailspnl.Enabled = false;
                                btn_pnl.Enabled = true;
                                TextArea1.Disabled = true;
                                #endregion

                                #region ENABLE GRID ROWS
                                EnableDisablGridRows(true, "RowClick");
                                #endregion

                                UXUtilities.DisableSave_UndoTopControl(TopControl);

                            }

                            #endregion
                        }
                        #endregion

                        #region if dset tables rows if action = new
                        else if (Action == "New" && _dset.Tables.Count > 0)
                        {
                            GridDataItem row = RadGrid1.MasterTableView.FindItemByKeyValue
                                ("CC_COSTCNTR_CODE", _COSTCENTER.CC_COSTCNTR_CODE);

                            #region VISIBLES

                            if (row != null)
                            {
                                row.Selected = true;
                                AccCode.Value = _COSTCENTER.CC_COSTCNTR_CODE;
                                level.Value = _COSTCENTER.CC_LVL.ToString();
                            }

                            AccCode.Value = _COSTCENTER.CC_COSTCNTR_CODE;
                            level.Value = _COSTCENTER.CC_LVL.ToString();

                            #endregion

                            #region gets the values
                            // New path: the record is built from the form, with creator and
                            // modifier both set to the current user.
                            _COSTCENTER.CC_ACTIVE_TAG = CustomAspCheckBox1.Checked ? "1" : "0";
                            _COSTCENTER.CC_COSTCNTR_CODE = iSherp_Core.Utilities.GetRawCode(RadMaskedTextBox1.Text);
                            _COSTCENTER.CC_COSTCNTR_CODE_MASK = RadMaskedTextBox1.TextWithLiterals.TrimEnd(new char[] { '-', ',', '.' });

                            _COSTCENTER.CC_CO_CODE = ddlCompany.SelectedValue.ToString();

                            levelWidth = (int[])Session["LevelWidth"];

                            // The level is recomputed from the code length with the session
                            // widths, replacing the value set in the shared validation block.
                            _COSTCENTER.CC_LVL = UXUtilities.GetlevelAccordingtoWidth(RadMaskedTextBox1.Text, levelWidth);
                            _COSTCENTER.CC_SITE_CODE = UXUtilities.SiteCode;
                            _COSTCENTER.CC_CREATEDBY = UXUtilities.User_ID;
                            _COSTCENTER.CC_CREATEDWHEN = DateTime.Now;
                            _COSTCENTER.CC_CRM_PPAFUNIT = "";
                            _COSTCENTER.CC_DESC = TextArea1.InnerText;
                            _COSTCENTER.CC_DESC_ARB = "";

                            int len = level.Value.Length;
                            _COSTCENTER.CC_MODIFIEDBY = UXUtilities.User_ID;

                            _COSTCENTER.CC_MODIFIEDWHEN = DateTime.Now;
                            _COSTCENTER.CC_TRANSFERTAG = "";
                            // The type starts empty, and each checked radio then sets "1" (Group)
                            // or "2" (Detail), so with neither checked it stays empty.
                            _COSTCENTER.CC_TYPE = rdoGroup.Checked ? "" : "";

                            if (rdoGroup.Checked)
                                _COSTCENTER.CC_TYPE = rdoGroup.Checked ? "1" : "";

                            if (rdoDetail.Checked)
                                _COSTCENTER.CC_TYPE = rdoDetail.Checked ? "2" : "";

                            evn.SetMaster(_COSTCENTER);
                            #endregion

                            #region CO FOR ACTION NEW

                            int result = 0;
                            #region CO ACTION NEW 1

                            if (string.IsNullOrEmpty(TextArea1.InnerText))
                            {
                                throw new Exception("Cost Center can not save with out Description");
                            }

                            #endregion

                            #region CO ACTION NEW 2
                            // The last-level rule compares the hidden level, which New leaves
                            // holding the previously loaded record's value. With an empty level,
                            // the insert runs without this check.
                            if (level.Value != "")
                            {
                                if (_COSTCENTER.CC_TYPE == "1" && iSherp_Core.Parameters.PAR_CC_NOOFLVLS == Convert.ToDecimal
                                    (level.Value))
                                {
                                    rdoDetail.Checked = false;
                                    rdoGroup.Checked = true;
                                    throw new Exception("Last level of the code cannot be group");
                                }
                                result = _bl_CC.Insert(evn);
                            }
                            #endregion

                            #region BL
                            else
                            {
                                result = _bl_CC.Insert(evn);
                            }
                            #endregion

                            #endregion

                            #region saving

                            // Only 1 counts as saved. On success the form returns to browse mode
                            // and the grid reloads.
                            if (result == 1)
                            {
                                #region visibles

                                Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;
                                imgerror.Visible = false;
                                RadMaskedTextBox1.Enabled = false;
                                detailspnl.Enabled = false;
                                btn_pnl.Enabled = true;
                                RadGrid1.Enabled = true;
                                #endregion

                                EnableDisablGridRows(true, "RowClick");
                                UXUtilities.DisableSave_UndoTopControl(TopControl);
                                TextArea1.Disabled = true;

                                GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGrid1, _bl_CC);
                                this.RadGrid1.DataBind();

                            }
                            #endregion


                        }
                        #endregion
                    }
                    #endregion
                }
                #endregion

                #region ACTION "NEXT"

                else if (!(string.IsNullOrWhiteSpace(RadMaskedTextBox1.Text)) && Action == "Next")
                {
                    #region gets the values
                    // Next path, used by the three generate buttons. It sets the same fields as
                    // New, with the level taken from the hidden field the button set, or 0 when
                    // that field is empty.
                    _COSTCENTER.CC_ACTIVE_TAG = CustomAspCheckBox1.Checked ? "1" : "0";
                    _COSTCENTER.CC_COSTCNTR_CODE = iSherp_Core.Utilities.GetRawCode(RadMaskedTextBox1.Text);
                    _COSTCENTER.CC_CO_CODE = ddlCompany.SelectedValue.ToString();
                    _COSTCENTER.CC_COSTCNTR_CODE_MASK = RadMaskedTextBox1.TextWithLiterals.TrimEnd(new char[] { '-', ',', '.' });
                    _COSTCENTER.CC_SITE_CODE = UXUtilities.SiteCode;
                    _COSTCENTER.CC_CREATEDBY = UXUtilities.User_ID;
                    _COSTCENTER.CC_CREATEDWHEN = DateTime.Now;
                    _COSTCENTER.CC_CRM_PPAFUNIT = "";
                    _COSTCENTER.CC_DESC = TextArea1.InnerText;
                    _COSTCENTER.CC_DESC_ARB = "";
                    _COSTCENTER.CC_LVL = decimal.Parse(level.Value == "" ? "0" : level.Value);
                    _COSTCENTER.CC_MODIFIEDBY = UXUtilities.User_ID;
                    _COSTCENTER.CC_MODIFIEDWHEN = DateTime.Now;
                    _COSTCENTER.CC_TRANSFERTAG = "";
                    _COSTCENTER.CC_TYPE = rdoGroup.Checked ? "" : "";

                    if (rdoGroup.Checked)
                        _COSTCENTER.CC_TYPE = rdoGroup.Checked ? "1" : "";

                    if (rdoDetail.Checked)
                        _COSTCENTER.CC_TYPE = rdoDetail.Checked ? "2" : "";



                    evn.SetMaster(_COSTCENTER);

                    #endregion

                    #region CO FOR ACTION "NEXT"
                    if (string.IsNullOrEmpty(TextArea1.InnerText))
                    {
                        throw new Exception("Cost Center can not save with out Description");
                    }

                    int result = 0;
                    // A group may not sit at the level equal to PAR_CC_NOOFLVLS.
                    if (_COSTCENTER.CC_TYPE == "1" && iSherp_Core.Parameters.PAR_CC_NOOFLVLS == Convert.ToDecimal(level.Value))
                    {
                        rdoDetail.Checked = false;
                        rdoGroup.Checked = true;
                        throw new Exception("Last level of the code cannot be group");
                    }
                    result = _bl_CC.Insert(evn);
                    #endregion

                    #region saving

                    // Only 1 counts as saved. On success the grid reloads and the page returns to
                    // browse mode.
                    if (result == 1)
                    {
                        #region visibles
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                        RadMaskedTextBox1.Enabled = false;
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        #endregion
                        GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGrid1, _bl_CC);
                        this.RadGrid1.DataBind();


                        #region visibles

                        detailspnl.Enabled = false;
                        btn_pnl.Enabled = true;
                        RadGrid1.Enabled = true;
                        #endregion

                        #region enables and disables the delimted value

                        EnableDisablGridRows(true, "RowClick");

                        #endregion

                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                        TextArea1.Disabled = true;

                    }
                    #endregion
                }
                #endregion

                // Re-applies the PAR_CC_MASK rule, since the button panel may have been enabled
                // above.
                if (iSherp_Core.Parameters.PAR_CC_MASK != "#")
                {
                    btn_genNext.Enabled = false;
                    btn_genNextlvl.Enabled = false;
                    btn_CopyAcc.Enabled = false; 
                }
                
            }
            catch (Exception ex)
            {
                var custom_exception = ex.Message;

                // String.Remove raises this message when its start index is not inside the string,
                // as when the parent calculation meets a level width of 0. The user sees a plainer
                // text instead.
                if (ex.Message.StartsWith("startIndex must be less than length of string"))
                    custom_exception = "Cost Center Code is corrupted";

                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, custom_exception, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // Save and Undo stay available, so the user can correct the form and save again.
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        #endregion

        #endregion
        #endregion

        #region Gernerate Next Button Click Event
        /// <summary>
        /// Fills the form with the next free code at the selected row's level, that is, a sibling
        /// of it. The parent is the selected code minus its last segment, and GetNextCode returns
        /// the candidate. A candidate whose length matches no level means the level is full. Action
        /// becomes "Next", so TopSave_Click inserts the new code.
        /// </summary>
        protected void btn_genNext_Click(object sender, EventArgs e)
        {
            int intLevel = 0;
            Action = "Next";
            ViewState["Action"] = Action;

            try
            {
                #region set values from database based on selection
                foreach (GridDataItem item in RadGrid1.MasterTableView.GetSelectedItems())
                {
                    SetValuesFromDataBase(item.GetDataKeyValue("CC_COSTCNTR_CODE").ToString());
                }
                #endregion

                if (!string.IsNullOrEmpty(AccountCode.Value.ToString()))
                {
                    int[] _levelwidthcc = (int[])Session["LevelWidth"];

                    // The hidden level text goes through Conversion_DecimaltoString and decimal
                    // before it becomes the int used to index the widths.
                    intLevel = Convert.ToInt32(Convert.ToDecimal(UXUtilities.Conversion_DecimaltoString(level.Value)));

                    UXUtilities.EnableSave_UndoTopControl(TopControl);

                    string Code = iSherp_Core.Utilities.GetRawCode(AccountCode.Value.ToString());     //Code
                    string _COACode = iSherp_Core.Utilities.GetRawCode(AccountCode.Value.ToString());     //Code
                    string CO = iSherp_Core.Utilities.GetRawCode(AccountCode.Value.ToString());     //Code


                    if (!string.IsNullOrEmpty(intLevel.ToString()) && !string.IsNullOrEmpty(Code))
                    {
                        if (intLevel != 1)
                        {
                            // For example, with widths[2] = 2, selected code "0102" at level 2
                            // gives parent "01"; a level-1 code keeps its whole text.
                            Code = Code.Remove(Code.Length - _levelwidthcc[intLevel]);
                        }

                        string _nextCAcode = _bl_CC.GetNextCode(intLevel, Code, _COACode);
                        decimal allowgrnerat = UXUtilities.GetlevelAccordingtoWidthCC(_nextCAcode, _levelwidthcc);
                        // A result of 0 from the CC helper means the generated code fits no level,
                        // which is taken as the level having no free code left.
                        if (allowgrnerat == 0)
                            throw new Exception("maximum width of this level has already been generated");

                        RadMaskedTextBox1.Text = _nextCAcode.ToString();
                        level.Value = intLevel.ToString();
                        TextArea1.InnerText = "";

                        #region visibles

                        detailspnl.Enabled = true;

                        // The new code takes the type of the selected record.
                        if (rdoitem.Value.ToString() == "1")
                        { rdoGroup.Checked = true; rdoDetail.Checked = false; }
                        else
                        { rdoDetail.Checked = true; rdoGroup.Checked = false; }

                        #endregion

                        #region set values in hiddenfield
                        // Clearing AccountCode means the form no longer refers to the selected
                        // record.
                        AccountCode.Value = "";
                        #endregion

                    }

                    #region visibles

                    btn_pnl.Enabled = false;
                    TextArea1.Disabled = false;
                    RadMaskedTextBox1.Enabled = true;
                    #endregion

                    #region enable/disable gid items
                    EnableDisablGridRows(false);
                    #endregion
                }

                else
                {
                    #region visibles

                    Utilities.SetMessage(lblMessage, "Row selection required", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                    #endregion
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                var custom_exception = ex.Message;

                if (ex.Message.StartsWith("startIndex must be less than length of string"))
                    custom_exception = "Cost Center Code is corrupted";

                Utilities.SetMessage(lblMessage, custom_exception, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                // On failure, Save and Undo are disabled, as no code was prepared.
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }


        #endregion

        #endregion

        #region  Grid Control Events

        #region RadGrid1_NeedDataSource

        /// <summary>
        /// Called by the grid whenever it needs data, such as on paging or filtering. It rebinds
        /// through the paged loader with a fresh business object, which also reloads the first row
        /// of the new page into the form.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            iSherp_Core.GL.IBLCostOfCenters _bl = new GLSetup.CostCenters();
            GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGrid1, _bl);

        }

        #endregion

        #region RadGrid1_ItemDataBound

        /// <summary>
        /// Marks each data row as it is bound: the first row of the page is selected, and group
        /// rows (type "1") get a bold font on their code and description cells. Errors are logged
        /// and swallowed, so one bad row does not stop the binding.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem dataItem = e.Item as GridDataItem;

                    if (dataItem.ItemIndex == 0)
                    {
                        dataItem.Selected = true;
                    }

                    var type = ((GridEditableItem)dataItem).GetDataKeyValue("CC_TYPE").ToString();

                    if (type == "1")
                    {
                        TableCell Desc = ((GridEditableItem)dataItem)["CC_DESC"];
                        Desc.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";

                        TableCell AccCode = ((GridEditableItem)dataItem)["CC_COSTCNTR_CODE_MASK"];
                        AccCode.Style[HtmlTextWriterStyle.FontFamily] = "Poppins-ExtraBold";
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        #endregion

        #region GridPopulation
        /// <summary>
        /// Loads one page for the grid with server-side paging. It reads the code and description
        /// column filters and the current page, reduces the code filter to raw form, and asks
        /// GridPopulationResult for the page rows (master) and the total count (detail). An empty
        /// page clears the form; otherwise the first row is selected and loaded through
        /// SetValuesFromDataBase. Every call therefore also overwrites the form and hidden fields.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri,
            RadGrid GridID, iSherp_Core.GL.IBLCostOfCenters _bls)
        {
            iSherp_Core.IEnvelope evnWS = new Envelope();

            RadGrid GridID2 = GridID;
            string FilterColumnCode2 = FilterColumnCode;
            string FilterColumnDescri2 = FilterColumnDescri;
            string filterCode = (String)GridID2.MasterTableView.Columns.FindByUniqueName(FilterColumnCode2).CurrentFilterValue;
            string filterDescp = (String)GridID2.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri2).CurrentFilterValue;
            Int32 currentpageindex = GridID2.CurrentPageIndex;
            Int32 pageSize = GridID2.PageSize;

            if (!string.IsNullOrWhiteSpace(filterCode))
            {
                filterCode = iSherp_Core.Utilities.GetRawCode(filterCode);
            }
            evnWS = _bls.GridPopulationResult(currentpageindex, pageSize, filterCode, filterDescp);

            DataSet ds = (DataSet)evnWS.GetMaster();
            int Custom_GridCount = (int)evnWS.GetDetail();

            // The total count drives the pager: 53 records with a page size of 10, for example,
            // show 6 pages even though only 10 rows are bound.
            GridID2.VirtualItemCount = Custom_GridCount;
            GridID2.AllowPaging = true;
            GridID2.AllowCustomPaging = true;

            if (ds.Tables[0].Rows.Count == 0)
                ClearFields();

            GridID2.DataSource = ds;
            // RadGrid1 is set as well as the passed grid, so this page's grid gets the data
            // whichever grid is passed.
            RadGrid1.DataSource = ds;

            if (ds.Tables[0].Rows.Count > 0)
            {
                GridDataItem row = RadGrid1.MasterTableView.FindItemByKeyValue
                ("CC_COSTCNTR_CODE", ds.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE"].ToString());

                if (row != null)
                {
                    row.Selected = true;
                }
                SetValuesFromDataBase(ds.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE"].ToString());
            }
        }
        #endregion

        #region RadGrid1_PreRender

        /// <summary>
        /// Runs just before the grid renders, so the fallback selection below also covers bindings
        /// made by the handlers.
        /// </summary>
        protected void RadGrid1_PreRender(object sender, EventArgs e)
        {
            RadGrid sdr = sender as RadGrid;

            if (sdr.MasterTableView.Items.Count > 0 && sdr.SelectedItems.Count == 0)
            {
                GridItem newdataItem = sdr.MasterTableView.Items[0];
                // With no row selected, the first item of the page is.
                newdataItem.Selected = true;
            }
        }

        #endregion

        #endregion

        #region Button events

        #region Clear Fields

        /// <summary>
        /// Empties the codes, message, description and code box. The level, type, company and
        /// active hidden fields keep their values.
        /// </summary>
        public void ClearFields()
        {
            this.AccountCode.Value = string.Empty;
            this.AccCode.Value = string.Empty;
            this.lblMessage.Text = string.Empty;
            this.TextArea1.InnerText = string.Empty;
            this.RadMaskedTextBox1.Text = string.Empty;
        }

        #endregion

        #region Disable Fields

        public void DisableFields(bool var)
        {
            this.btn_genNext.Enabled = var;
        }

        #endregion

        #region Button ok

        /// <summary>
        /// Builds the cost-center list report for PDF viewing. GetSetvalue applies the criteria
        /// from the CostCenters report control. When rows come back, the report file is loaded,
        /// filled and given its parameters, stored in the session under a new GUID, and the GUID is
        /// passed to the client function showAlert.
        /// </summary>
        protected void Pdfbtnok_Click(object sender, EventArgs e)
        {
            iSherp_Core.IEnvelope evnWS = new iSherp_Core.Envelope();
            try
            {
                CrystalDecisions.CrystalReports.Engine.ReportDocument ReportDocument1 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                DataSet dset = GetSetvalue();
                DataSet _ALLdset = (DataSet)_bl_CC.GetAll(evnWS).GetMaster();

                // An empty result only shows a message and builds no report.
                if (dset.Tables[0].Rows.Count > 0)
                {
                    String Reportpath = Server.MapPath("~/Reports/SetupReports/RptCostCntr.rpt");

                    ReportDocument1.Load(Reportpath);

                    ReportDocument1.SetDataSource(dset);

                    string report;
                    var Type = this.CostCenters.Type;
                    var Status = this.CostCenters.Status;
                    var SortBy = this.CostCenters.SortBy;
                    var UptoLevel = this.CostCenters.UptoLevel;

                    ReportDocument1.SetParameterValue("Type", Type);
                    ReportDocument1.SetParameterValue("Status", Status);
                    ReportDocument1.SetParameterValue("Sort", SortBy);
                    ReportDocument1.SetParameterValue("CompanyName", UXUtilities.Company_Name);

                    string statusvalue = "";
                    string typevalue = "";

                    // Type codes: "0" All, "1" Group, "2" Detail; any other value leaves the text
                    // empty.
                    if (Type == "0")
                    {
                        typevalue = "All";
                    }
                    else if (Type == "1")
                    { typevalue = "Group"; }
                    else if (Type == "2")
                    { typevalue = "Detail"; }


                    // Status codes: "2" All, "1" Active, "0" InActive; any other value leaves the
                    // text empty.
                    if (Status == "2")
                    {
                        statusvalue = "All";
                    }
                    else if (Status == "1")
                    { statusvalue = "Active"; }
                    else if (Status == "0")
                    { statusvalue = "InActive"; }

                    // For example, Status "1", Type "2" and UptoLevel "3" give "(  Status = Active
                    // ,  Type = Detail ,    Upto Level = 3 ) ".
                    report = "(  Status = " + statusvalue + " ,  Type = " + typevalue +
                        " ,    Upto Level = " + UptoLevel + " ) ";
                    ReportDocument1.SetParameterValue("report", report);
                    string GUID = Guid.NewGuid().ToString();
                    // The session holds the filled report under a key unique to this request; only
                    // the key travels to the browser.
                    Session[GUID] = ReportDocument1;

                    Page.ClientScript.RegisterStartupScript(
                this.GetType(), "showAlert",
                "showAlert('" + GUID + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record Found on this criteria ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion

        #region Button OK Excel
        /// <summary>
        /// Uses the same criteria and parameters as the PDF button, except that CompanyName is not
        /// set. The report is then written to the response in Excel format.
        /// </summary>
        protected void OkbtnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                iSherp_Core.IEnvelope evnWS = new iSherp_Core.Envelope();
                CrystalDecisions.CrystalReports.Engine.ReportDocument ReportDocument1 = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

                DataSet dset = GetSetvalue();
                DataSet _ALLdset = (DataSet)_bl_CC.GetAll(evnWS).GetMaster();

                if (dset.Tables[0].Rows.Count > 0)
                {
                    String Reportpath = Server.MapPath("~/Reports/SetupReports/RptCostCntr.rpt");

                    ReportDocument1.Load(Reportpath);

                    ReportDocument1.SetDataSource(dset);

                    string report;
                    var Type = this.CostCenters.Type;
                    var Status = this.CostCenters.Status;
                    var SortBy = this.CostCenters.SortBy;
                    var UptoLevel = this.CostCenters.UptoLevel;

                    ReportDocument1.SetParameterValue("Type", Type);
                    ReportDocument1.SetParameterValue("Status", Status);
                    ReportDocument1.SetParameterValue("Sort", SortBy);

                    string statusvalue = "";
                    string typevalue = "";

                    if (Type == "0")
                    {
                        typevalue = "All";
                    }
                    else if (Type == "1")
                    { typevalue = "Group"; }
                    else if (Type == "2")
                    { typevalue = "Detail"; }


                    if (Status == "2")
                    {
                        statusvalue = "All";
                    }
                    else if (Status == "1")
                    { statusvalue = "Active"; }
                    else if (Status == "0")
                    { statusvalue = "InActive"; }

                    report = "(  Status = " + statusvalue + " ,  Type = " + typevalue +
                        " ,    Upto Level = " + UptoLevel + " ) ";
                    ReportDocument1.SetParameterValue("report", report);

                    CrystalDecisions.Shared.ExportOptions CrExportOptions = new CrystalDecisions.Shared.ExportOptions();
                    CrystalDecisions.Shared.ExcelFormatOptions CrExcelFormatOption = CrystalDecisions.Shared.ExportOptions.CreateExcelFormatOptions();
                    CrExcelFormatOption.UsePageRange = true;
                    CrExcelFormatOption.FirstPageNumber = 1;
                    // A page range of 1 to Int32.MaxValue exports every page.
                    CrExcelFormatOption.LastPageNumber = Int32.MaxValue;
                    CrExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.Excel;
                    CrExportOptions.ExportFormatOptions = CrExcelFormatOption;
                    // Passing false and an empty name means the export is not sent as an
                    // attachment.
                    ReportDocument1.ExportToHttpResponse(CrExportOptions, Response, false, "");

                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record Found on this criteria ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Get Values

        public DataSet GetSetvalue()
        {

            DataSet _DSetGetRec = new DataSet();
            iSherp_Core.GL.RptIBLCostOfCenters _BLRep = new GLSetup.RptCostCenters();
            try
            {
                #region Variable declaration ON FORM
                string whrclause = string.Empty;
                List<object> objVariable = new List<object>();
                string Statuscode = this.CostCenters.Status;
                string Type = this.CostCenters.Type;
                string UptoLevel = this.CostCenters.UptoLevel;
                string Printbox = this.CostCenters.Print;
                string fromCC = this.CostCenters.TxtCCFrom;
                string toCC = this.CostCenters.TxtCCTo;

                // The range ends lose their dashes before GetRawCode, so they compare against the
                // raw stored codes.
                string replacedStrfrom = iSherp_Core.Utilities.GetRawCode(fromCC.Replace("-", string.Empty));
                string replacedStrto = iSherp_Core.Utilities.GetRawCode(toCC.Replace("-", string.Empty));

                #endregion

                int prmcount = 1;
                #region increment value

                objVariable.Add(this.CostCenters.SortBy);

                #endregion

                #region checkbox diapaly range of code

                // A Print value of "1" limits the output to the code range from the two text
                // boxes.
                if (Printbox == "1")
                {
                    #region for condition where  code greater chek from textbox range to

                    if (!string.IsNullOrEmpty(whrclause))
                    {
                        whrclause += " and (CC_COSTCNTR_CODE >=@" + prmcount++ + ")";
                        whrclause += " and (CC_COSTCNTR_CODE <=@" + prmcount++ + ")";
                        objVariable.Add(replacedStrfrom);
                        objVariable.Add(replacedStrto);
                    }
                    else
                    {
                        whrclause += "  (CC_COSTCNTR_CODE >=@" + prmcount++ + ")";
                        whrclause += " and (CC_COSTCNTR_CODE <=@" + prmcount++ + ")";
                        objVariable.Add(replacedStrfrom);
                        objVariable.Add(replacedStrto);
                    }

                    #endregion

                }
                #endregion

                #region checkbox status full list
                // Status "2" means all, so no active-tag condition is added.
                if (Statuscode != "2")
                {
                    if (!string.IsNullOrEmpty(whrclause))
                    {
                        whrclause += " and (CC_ACTIVE_TAG =@" + prmcount++ + ")";
                        objVariable.Add(Statuscode.ToString());

                    }
                    else
                    {
                        whrclause += " (CC_ACTIVE_TAG =@" + prmcount++ + ")";
                        objVariable.Add(Statuscode.ToString());
                    }
                }
                #endregion

                #region checkbox type full list
                // Type "0" means all types, so no type condition is added.
                if (Type != "0")
                {
                    if (!string.IsNullOrEmpty(whrclause))
                    {
                        whrclause += " and (CC_TYPE =@" + prmcount++ + ")";
                        objVariable.Add(Type.ToString());
                    }
                    else
                    {
                        whrclause += " (CC_TYPE =@" + prmcount++ + ")";
                        objVariable.Add(Type.ToString());
                    }

                }
                #endregion

                #region checkbox uplevel
                // UptoLevel "0" means no level limit; any other value keeps levels up to it,
                // passed as a decimal.
                if (UptoLevel != "0")
                {
                    if (!string.IsNullOrEmpty(whrclause))
                    {
                        whrclause += " and (CC_LVL  <=@" + prmcount++ + ")";
                        objVariable.Add(Convert.ToDecimal(UptoLevel.ToString()));
                    }
                    else
                    {
                        whrclause += " (CC_LVL <=@" + prmcount++ + ")";
                        objVariable.Add(Convert.ToDecimal(UptoLevel.ToString()));
                    }

                }
                #endregion

                _DSetGetRec = (DataSet)_BLRep.rptListOfCC(whrclause, objVariable.ToArray()).GetMaster();

                // The first table is renamed to dsCostCentre before it is handed to the report.
                if (_DSetGetRec != null && _DSetGetRec.Tables.Count > 0)
                    _DSetGetRec.Tables[0].TableName = "dsCostCentre";
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return _DSetGetRec;
        }

        #endregion

        #region Cancel Buttons

        /// <summary>
        /// Both cancel buttons only close the allocation popup.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            ModalPopupExtenderAllocate.Hide();
        }

        protected void cancelbtn_Click(object sender, EventArgs e)
        {
            ModalPopupExtenderAllocate.Hide();
        }

        #endregion

        #endregion

        #region Toolbar events

        #region Export
        /// <summary>
        /// Writes every cost center as a text attachment named CostCenter.txt. UXUtilities.Export
        /// turns the data set into the text, and Response.End stops the rest of the page from
        /// running after the flush.
        /// </summary>
        protected void Export_Click(object sender, ImageClickEventArgs e)
        {
            iSherp_Core.GL.IBLCostOfCenters WService = new GLSetup.CostCenters();

            IEnvelope evnWS = new Envelope();
            evnWS = WService.GetAll(evnWS);
            DataSet dsWS = (DataSet)evnWS.GetMaster();

            string Text = UXUtilities.Export(dsWS);

            Response.Clear();
            Response.Buffer = true;
            Response.AddHeader("content-disposition",
            "attachment;filename=CostCenter.txt");
            Response.Charset = "";
            Response.ContentType = "application/text";
            Response.Output.Write(Text);
            Response.Flush();
            Response.End();
        }
        #endregion

        #region Import
        /// <summary>
        /// Imports rows from UXUtilities.Import and inserts each one as a new cost center under the
        /// current company and site. The loop stops at the first code already on record, and rows
        /// before it have already been passed to Insert. Every successful insert sets the success
        /// message; the grid is not rebound here.
        /// </summary>
        protected void Import_Click(object sender, ImageClickEventArgs e)
        {
            DataSet ds = UXUtilities.Import(8, "CosterCenter", "");

            iSherp_Core.Schema_Classes.GL_COSTCNTR COSTER = new iSherp_Core.Schema_Classes.GL_COSTCNTR();

            try
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        string code = ds.Tables[0].Rows[i]["CC_COSTCNTR_CODE"].ToString();

                        iSherp_Core.GL.IBLCostOfCenters WService = new GLSetup.CostCenters();

                        iSherp_Core.IEnvelope evnWS = new iSherp_Core.Envelope();

                        DataSet _dset = (DataSet)WService.GetByCode(code).GetMaster();

                        DataTable dt = new DataTable();

                        dt = _dset.Tables[0];

                        if (_dset.Tables.Count > 0)
                        {
                            if (_dset.Tables[0].Rows.Count > 0)
                            {
                                // A duplicate ends the whole import through the catch below.
                                throw (new Exception("Can not save Duplicate Records. Please Try Save Again"));
                            }
                        }

                        if (_dset.Tables.Count > 0)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                #region gets the values
                                COSTER.CC_ACTIVE_TAG = ds.Tables[0].Rows[i]["CC_ACTIVE_TAG"].ToString();
                                COSTER.CC_COSTCNTR_CODE = iSherp_Core.Utilities.GetRawCode(ds.Tables[0].Rows[i]["CC_COSTCNTR_CODE"].ToString());
                                COSTER.CC_CO_CODE = UXUtilities.CompanyCode;
                                COSTER.CC_SITE_CODE = UXUtilities.SiteCode;
                                COSTER.CC_CREATEDBY = "";
                                COSTER.CC_CREATEDWHEN = DateTime.Now;
                                COSTER.CC_CRM_PPAFUNIT = "";
                                COSTER.CC_DESC = ds.Tables[0].Rows[i]["CC_DESC"].ToString();
                                COSTER.CC_DESC_ARB = ds.Tables[0].Rows[i]["CC_DESC_ARB"].ToString();
                                COSTER.CC_LVL = decimal.Parse(ds.Tables[0].Rows[i]["CC_LVL"].ToString());
                                COSTER.CC_MODIFIEDBY = "";
                                COSTER.CC_MODIFIEDWHEN = DateTime.Now;
                                COSTER.CC_TRANSFERTAG = ds.Tables[0].Rows[i]["CC_TRANSFERTAG"].ToString();
                                COSTER.CC_TYPE = ds.Tables[0].Rows[i]["CC_TYPE"].ToString();
                                int result = 0;
                                evnWS.SetMaster(COSTER);

                                result = WService.Insert(evnWS);
                                #endregion


                                if (result == 1)
                                {
                                    Utilities.SetMessage(lblMessage, "Import Successfully ", MessageType.Success);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                // This exact text is replaced with a message about existing records; any other
                // error shows its own message.
                if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.")
                {
                    string custom_message = "Some of them records has already exist";

                    Utilities.SetMessage(lblMessage, custom_message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
        }
        #endregion

        #region Upload Button

        /// <summary>
        /// Imports cost centers from an uploaded file. The file is saved in the temp folder under a
        /// random name with its original extension, read by UXUtilities.Import, and deleted in the
        /// finally block. Each row must have company and site codes. Its mask is built from the
        /// level in the file, but the level stored is recomputed from the code length.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            if (FileUploadControl.HasFile)
            {
                // A GUID name keeps concurrent uploads apart and keeps the client's file name out
                // of the path, apart from its extension.
                string filename = Path.Combine(Path.GetTempPath(),
                    Guid.NewGuid().ToString("N") + Path.GetExtension(Path.GetFileName(FileUploadControl.FileName)));
                FileUploadControl.PostedFile.SaveAs(filename);
                string filename2 = filename;

                string filnm = filename;

                DataSet ds;
                try
                {
                    ds = UXUtilities.Import(9, "CosterCenter", filnm);
                }
                finally
                {
                    // Runs even when Import throws, so the temp copy is removed either way.
                    if (File.Exists(filnm))
                        File.Delete(filnm);
                }

                iSherp_Core.Schema_Classes.GL_COSTCNTR COSTER = new iSherp_Core.Schema_Classes.GL_COSTCNTR();

                try
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            string code = ds.Tables[0].Rows[i]["CC_COSTCNTR_CODE"].ToString();

                            iSherp_Core.GL.IBLCostOfCenters WService = new GLSetup.CostCenters();

                            iSherp_Core.IEnvelope evnWS = new iSherp_Core.Envelope();

                            DataSet _dset = (DataSet)WService.GetByCode(code).GetMaster();

                            DataTable dt = new DataTable();

                            dt = _dset.Tables[0];

                            if (_dset.Tables.Count > 0)
                            {
                                if (_dset.Tables[0].Rows.Count > 0)
                                {
                                    throw (new Exception("Can not save Duplicate Records. Please Try Save Again"));
                                }
                            }

                            if (_dset.Tables.Count > 0)
                            {
                                #region CO FOR VALIDATION SAVE

                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // A blank company or site code stops the import. i is the
                                    // zero-based row index, so the first row is reported as '0'.
                                    if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["CC_CO_CODE"].ToString()))
                                        COSTER.CC_CO_CODE = ds.Tables[0].Rows[i]["CC_CO_CODE"].ToString();
                                    else
                                        throw new Exception(" Company Code cannot be empty '" + i + "'");

                                    if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["CC_SITE_CODE"].ToString()))
                                        COSTER.CC_SITE_CODE = ds.Tables[0].Rows[i]["CC_SITE_CODE"].ToString();
                                    else
                                        throw new Exception("SiteCode cannot be empty '" + i + "'");
                                }

                                #endregion

                                #region gets the values
                                COSTER.CC_ACTIVE_TAG = ds.Tables[0].Rows[i]["CC_ACTIVE_TAG"].ToString();
                                COSTER.CC_COSTCNTR_CODE = iSherp_Core.Utilities.GetRawCode(ds.Tables[0].Rows[i]["CC_COSTCNTR_CODE"].ToString());
                                COSTER.CC_DESC = ds.Tables[0].Rows[i]["CC_DESC"].ToString();
                                COSTER.CC_DESC_ARB = ds.Tables[0].Rows[i]["CC_DESC_ARB"].ToString();
                                COSTER.CC_LVL = decimal.Parse(ds.Tables[0].Rows[i]["CC_LVL"].ToString());
                                COSTER.CC_TRANSFERTAG = ds.Tables[0].Rows[i]["CC_TRANSFERTAG"].ToString();
                                COSTER.CC_TYPE = ds.Tables[0].Rows[i]["CC_TYPE"].ToString();
                                COSTER.CC_CREATEDWHEN = DateTime.Now;
                                COSTER.CC_MODIFIEDWHEN = DateTime.Now;

                                // The widths are refreshed into the session for each row and used
                                // for both the mask and the level.
                                Session["LevelWidth"] = WService.GetCOCLevelsWidthCC();
                                COSTER.CC_COSTCNTR_CODE_MASK = Utilities.GenerateMask(COSTER.CC_COSTCNTR_CODE, int.Parse(UXUtilities.Conversion_DecimaltoString(COSTER.CC_LVL.ToString())), Session["LevelWidth"] as int[]);

                                // 0 means the code's length matches no level; otherwise the
                                // computed level replaces the one read from the file.
                                decimal allowgrnerat = UXUtilities.GetlevelAccordingtoWidthCC(COSTER.CC_COSTCNTR_CODE, Session["LevelWidth"] as int[]);
                                if (allowgrnerat == 0)
                                    throw new Exception("Invalid Cost Center Code");

                                COSTER.CC_LVL = allowgrnerat;

                                evnWS.SetMaster(COSTER);
                                int result = 0;

                                result = WService.Insert(evnWS);
                                #endregion


                                if (result == 1)
                                {
                                    Utilities.SetMessage(lblMessage, "Import Successfully ", MessageType.Success);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = true;

                                    // The grid and form are refreshed after each successful
                                    // insert.
                                    GridPopulationCustomPaging("CC_COSTCNTR_CODE_MASK", "CC_DESC", RadGrid1, _bl_CC);
                                    RadGrid1.DataBind();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);
                    if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.")
                    {
                        string custom_message = "Some of them records has already exist";

                        Utilities.SetMessage(lblMessage, custom_message, MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Set_Enable(InputControels)

        private void EnableControls()
        {
            RadMaskedTextBox1.Enabled = true;
            TextArea1.Disabled = false;
            rdoDetail.Enabled = true;
            rdoGroup.Enabled = true;
            ddlCompany.Enabled = true;
            CustomAspCheckBox1.Enabled = true;
        }
        private void DisableControls()
        {
            btn_genNext.Enabled = false;
            RadMaskedTextBox1.Enabled = false;
            TextArea1.Disabled = true;
            rdoDetail.Enabled = false;
            rdoGroup.Enabled = false;
            ddlCompany.Enabled = false;
            CustomAspCheckBox1.Enabled = false;
        }

        #endregion

        #region button events

        #region btn_genNextlvl_Click
        /// <summary>
        /// Fills the form with the next free code one level below the selected record, that is, a
        /// child of it. The selected record must be a group and its level must be below the number
        /// of configured levels. The child seed is the raw code followed by zeros for the next
        /// level's width. Action becomes "Next" for TopSave_Click.
        /// </summary>
        protected void btn_genNextlvl_Click(object sender, EventArgs e)
        {
            try
            {
                Action = "Next";
                ViewState["Action"] = Action;

                #region set values from database based on selection
                foreach (GridDataItem item in RadGrid1.MasterTableView.GetSelectedItems())
                {
                    SetValuesFromDataBase(item.GetDataKeyValue("CC_COSTCNTR_CODE").ToString());
                }
                #endregion
                if (!string.IsNullOrEmpty(AccountCode.Value.ToString()))
                {
                    #region gets the values

                    string type = rdoitem.Value.ToString();
                    int itemType = decimal.ToInt32(Convert.ToDecimal(rdoitem.Value.ToString()));

                    // A detail record (type 2) may not have children.
                    if (itemType == 2)
                        throw new Exception("Higher level Code  is of details type so you can not create sub level of this account");

                    #endregion

                    #region gets the accordng to the width

                    levelWidth = (int[])Session["LevelWidth"];

                    int _numberOfLvl = 0;

                    // Counts the non-zero widths starting from index 1, so index 0 is not counted;
                    // for example, widths {0, 2, 2, 3, 0, ...} give 3 levels.
                    for (int i = 1; i < levelWidth.Length; ++i)
                    {
                        if (levelWidth[i] > 0)
                            _numberOfLvl++;
                    }

                    #endregion

                    int currentLevel = decimal.ToInt32(Convert.ToDecimal(level.Value.ToString()));

                    string rawCode = iSherp_Core.Utilities.GetRawCode(AccountCode.Value);
                    string child = string.Empty;
                    string _COACode = iSherp_Core.Utilities.GetRawCode(AccountCode.Value);

                    string result = string.Empty;
                    string newCostCenter = string.Empty;

                    #region CC UPTO LEVEL COMPARISON
                    // For example, selected "0102" at level 2 with widths[3] = 3 gives the child
                    // seed "0102000", and GetNextCode(3, "0102", "0102000") supplies the code
                    // shown. At the top configured level, a message says no deeper level exists.
                    if (currentLevel < _numberOfLvl)
                    {
                        int pos = levelWidth[currentLevel + 1];

                        for (int i = 1; i <= pos; i++)
                        {
                            child += "0";
                        }
                        child = rawCode + child;
                        newCostCenter = _bl_CC.GetNextCode(currentLevel + 1, rawCode, child);
                        RadMaskedTextBox1.Text = newCostCenter.ToString();
                        result = (currentLevel + 1).ToString();
                        // The hidden level now holds the child's level, which TopSave_Click uses
                        // for the last-level rule.
                        level.Value = result;
                        TextArea1.InnerText = "";

                        #region Visible

                        detailspnl.Enabled = true;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                        btn_pnl.Enabled = false;

                        #endregion

                        #region for row selection

                        // The parent row stays highlighted while the grid is locked.
                        GridDataItem row = RadGrid1.MasterTableView.FindItemByKeyValue
                            ("CC_COSTCNTR_CODE", AccountCode.Value);

                        if (row != null)
                        {
                            row.Selected = true;
                        }

                        #endregion

                        TextArea1.Disabled = false;
                        RadMaskedTextBox1.Enabled = true;
                        EnableDisablGridRows(false);
                    }

                    #endregion

                    #region LEVEL COMPARISON GREATER
                    else
                    {
                        Utilities.SetMessage(lblMessage, "This is the maximum level available", MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }


                    #endregion

                }
                else throw new Exception("Select Record to genrate next level");
            }
            catch (Exception ex)
            {
                // Any failure returns to browse mode with the message shown.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Text = ex.Message;
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                detailspnl.Enabled = false;
                btn_pnl.Enabled = true;
                imgsuccess.Visible = false;
            }

        }

        #endregion

        #region btn_CopyAcc_Click
        /// <summary>
        /// Fills the form with the next free sibling code, as btn_genNext_Click does, but keeps the
        /// selected record's description so it can be saved under the new code. The level text is
        /// also kept in Session["Level"].
        /// </summary>
        protected void btn_CopyAcc_Click(object sender, EventArgs e)
        {
            int intLevel = 0;
            Action = "Next";
            ViewState["Action"] = Action;
            try
            {
                #region set values from database based on selection
                foreach (GridDataItem item in RadGrid1.MasterTableView.GetSelectedItems())
                {
                    SetValuesFromDataBase(item.GetDataKeyValue("CC_COSTCNTR_CODE").ToString());
                }
                #endregion
                if (!string.IsNullOrEmpty(AccountCode.Value.ToString()))
                {
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                    intLevel = decimal.ToInt32(Convert.ToDecimal(level.Value.ToString()));

                    string CodeAcc = AccountCode.Value.ToString();          //Code
                    string Code = iSherp_Core.Utilities.GetRawCode(CodeAcc);     //Code
                    string _COACode = iSherp_Core.Utilities.GetRawCode(CodeAcc);     //Code
                    string CO = iSherp_Core.Utilities.GetRawCode(CodeAcc);     //Code

                    if (!string.IsNullOrEmpty(intLevel.ToString()) && !string.IsNullOrEmpty(Code))
                    {
                        int[] _levelwidthcc = (int[])Session["LevelWidth"];
                        if (intLevel != 1)
                        {
                            // Same parent calculation as btn_genNext_Click: the last segment's
                            // width is cut off unless the code is at level 1.
                            Code = Code.Remove(Code.Length - _levelwidthcc[intLevel]);
                        }

                        string _nextCCcode = _bl_CC.GetNextCode(intLevel, Code, _COACode);
                        // This check uses GetlevelAccordingtoWidth rather than the CC variant; a
                        // result of 0 still means no free code is left at this level.
                        decimal allowgrnerat = UXUtilities.GetlevelAccordingtoWidth(_nextCCcode, _levelwidthcc);
                        if (allowgrnerat == 0)
                            throw new Exception("maximum width of this level has already been generated");

                        RadMaskedTextBox1.Text = _nextCCcode.ToString();
                        TextArea1.InnerText = Description.Value.ToString();
                        Session["Level"] = level.Value.ToString();

                        #region visibles

                        Utilities.SetMessage(lblMessage, "", MessageType.Info);
                        lblMessage.Visible = false;
                        imgerror.Visible = false;
                        imgsuccess.Visible = false;
                        detailspnl.Enabled = true;
                        TextArea1.Disabled = false;

                        if (rdoitem.Value.ToString() == "1")
                        { rdoGroup.Checked = true; rdoDetail.Checked = false; }
                        else
                        { rdoDetail.Checked = true; rdoGroup.Checked = false; }

                        #endregion

                        btn_pnl.Enabled = false;
                        TextArea1.Disabled = false;
                        RadMaskedTextBox1.Enabled = true;
                        EnableDisablGridRows(false);

                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);

                var custom_exception = ex.Message;

                if (ex.Message.StartsWith("startIndex must be less than length of string"))
                    custom_exception = "Cost Center Code is corrupted";

                Utilities.SetMessage(lblMessage, custom_exception, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }

        #endregion

        #endregion
        #region method for calculation level and width
        /// <summary>
        /// Finds the level of a code from its length by adding the session widths from index 0
        /// until the sum equals the length. For example, widths {2, 2, 3, ...} and length 4 give
        /// sums 2, then 4 at index 1, so the level is 2. A length that no sum reaches leaves the
        /// index at 0 and returns 1.
        /// </summary>
        public int CheckLevel(String Account_code)
        {
            int _levelCount, SetLevel = 0;
            int CodeLength;
            int i;

            CodeLength = Account_code.Length;
            levelWidth = (int[])Session["LevelWidth"];

            i = 0;

            _levelCount = 0;

            for (i = 0; i <= 19; i++)
            {
                _levelCount = _levelCount + levelWidth[i];
                if (_levelCount == CodeLength)
                {
                    SetLevel = i;
                    break;
                }
            }

            int result = SetLevel + 1;

            return result;
        }
        #endregion

        #region method for setting values from database on selection
        /// <summary>
        /// Loads one record by code through GetByID and spreads it over the form and the hidden
        /// fields AccountCode, AccCode, level, Description, rdoitem, isActive and Company. The
        /// other handlers read those fields on later postbacks. The first row of the default view
        /// is taken without a check, so a code with no record throws.
        /// </summary>
        private void SetValuesFromDataBase(string Code)
        {
            DataSet dsWS = new DataSet();
            evn.ID = Code;

            dsWS = (DataSet)_bl_CC.GetByID(evn).GetMaster();

            #region set values 
            AccountCode.Value = dsWS.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE"].ToString();
            AccCode.Value = dsWS.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE"].ToString();
            TextArea1.InnerText = dsWS.Tables[0].DefaultView[0]["CC_DESC"].ToString();
            RadMaskedTextBox1.Text = dsWS.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE"].ToString();
            level.Value = dsWS.Tables[0].DefaultView[0]["CC_LVL"].ToString();
            Description.Value = dsWS.Tables[0].DefaultView[0]["CC_DESC"].ToString();
            level.Value = dsWS.Tables[0].DefaultView[0]["CC_LVL"].ToString();
            AccountCode.Value = dsWS.Tables[0].DefaultView[0]["CC_COSTCNTR_CODE"].ToString();
            rdoitem.Value = dsWS.Tables[0].DefaultView[0]["CC_TYPE"].ToString();
            isActive.Value = dsWS.Tables[0].DefaultView[0]["CC_ACTIVE_TAG"].ToString();
            Company.Value = dsWS.Tables[0].DefaultView[0]["CC_CO_CODE"].ToString();

            #endregion

            #region type
            // Type "1" shows Group; any other value shows Detail.
            if (dsWS.Tables[0].DefaultView[0]["CC_TYPE"].ToString() == "1")
            {
                rdoDetail.Checked = false;
                rdoGroup.Checked = true;
            }
            else
            {
                rdoDetail.Checked = true;
                rdoGroup.Checked = false;
            }
            #endregion

            #region active tag
            if (dsWS.Tables[0].DefaultView[0]["CC_ACTIVE_TAG"].ToString() == "1")
                CustomAspCheckBox1.Checked = true;
            else { CustomAspCheckBox1.Checked = false; }
            #endregion
        }
        #endregion

        public static string filter = string.Empty;
    }
}
