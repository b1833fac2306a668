/*
 * Maintains analysis 3 codes: a grid lists them page by page, and a detail panel shows, adds,
 * edits and deletes the selected code through toolbar buttons hooked in OnInit. The hidden field
 * analysis3_code carries the selected code across postbacks. New empties it, and Save inserts when
 * it is empty and otherwise updates the code it holds. The code box's input mask comes from the GL
 * parameters, and Save accepts a code only when the mask and the entered text both have the
 * parameter mask's length. BindData fills the panel by code, but only after the first load has put
 * the grid's DataSet in ViewState. Print builds a report and passes the client a session key to
 * it.
 */
using System;
using System.Web.UI;
using System.Data;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using alroRex;
using GLSetup;
using iSherp_Core.GL;
using System.Web.UI.HtmlControls;
using iSherp_Core.Schema_Classes;

namespace alroRex.GL
{
    public partial class Analysis3 : System.Web.UI.Page
    {
        /// <summary>
        /// Company and site codes are read once per page instance and are set on the record that
        /// Save sends.
        /// </summary>
        String cocode = UXUtilities.CompanyCode;
        String sitecode = UXUtilities.SiteCode;
        IBLAnalysis3 analy3_BL = new Analysis3_BL();

        /// <summary>
        /// Loads one code into the detail panel. Nothing happens when the code is blank or
        /// ViewState["COA"] is missing, and ViewState["COA"] exists only once Page_Load has stored
        /// the first page there. A code with no matching row leaves the fields as they were.
        /// </summary>
        private void BindData(string Ana3Code)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Ana3Code))
                {
                    DataSet searching = (DataSet)this.ViewState["COA"];
                    if (searching != null)
                    {
                        DataSet criteria = (DataSet)analy3_BL.GetAnaly3ByCode(Ana3Code).GetMaster();
                        if (criteria != null)
                            if (criteria.Tables[0].Rows.Count > 0)
                            {
                                // The mask is taken from the parameter mask, so its length matches
                                // what TopSave_Click compares Mask.Length with.
                                DataSet dsparam = (DataSet)new Analysis1_BL().GetParameters().GetMaster();
                                // '!' and '^' are swapped one for one, so a parameter mask "!!##"
                                // becomes "LL##".
                                analys3_code.Mask = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS3_MSK"].ToString().Replace("!", "L").Replace("^", "l");
                                analys3_code.TextWithLiterals = criteria.Tables[0].Rows[0]["AN3_CODE"].ToString();
                                analys3_desc.Text = criteria.Tables[0].Rows[0]["AN3_DESC"].ToString();
                                // Only the tag "1" counts as active; any other value, including
                                // empty, clears the box.
                                if (criteria.Tables[0].Rows[0]["AN3_ACTIVE_TAG"].ToString() == "1")
                                    analys3_actv.Checked = true;
                                else
                                    analys3_actv.Checked = false;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and their message is shown, and the fields keep whatever was
                // filled before the failure.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Switches to edit mode: the grid is disabled so the selection can't change during
        /// editing, and the code box is opened; TopEdit locks the code again straight after for
        /// existing records.
        /// </summary>
        private void EnableFields()
        {
            grd_analy3.Enabled = false;
            analys3_actv.Enabled = true;
            analys3_desc.ReadOnly = false;
            
            analys3_code.ReadOnly = false;
            analys3_code.Enabled = true;
        }
        /// <summary>
        /// Returns to view mode. The code box's Enabled flag is not restored here, so a box
        /// disabled after a save stays disabled until EnableFields runs.
        /// </summary>
        private void DisableFields()
        {
            grd_analy3.Enabled = true;
           
            analys3_code.ReadOnly = true;
            analys3_actv.Enabled = false;
            analys3_desc.ReadOnly = true;
        }

        /// <summary>
        /// The toolbar events are hooked again on every request, because handlers attached to
        /// controls are not kept between postbacks.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }
        #region Grid Related Events


        /// <summary>
        /// Telerik raises this whenever the grid needs its data again, for example on paging or
        /// filtering. The handler also registers the page's ClearValues script to run when the
        /// response loads.
        /// </summary>
        protected void grd_analy3_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "Alert", "<script>ClearValues();</script>", false);
                GridPopulationCustomPaging("AN3_CODE", "AN3_DESC", grd_analy3, analy3_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Fetches one filtered page from the business layer, using the current filter values of
        /// the code and description columns and the grid's current page index and size. GetDetail
        /// holds the total match count, which becomes VirtualItemCount so the pager shows every
        /// page while DataSource holds only one; for example, 23 matches at PageSize 10 give 3
        /// pages. On an error the data source is not replaced.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis3 _bls)
        {
            try
            {
                IEnvelope envlp = new Envelope();

                RadGrid rg = GridID;
                string filtercolumn_Code = FilterColumnCode;
                string filtercolumn2_descri = FilterColumnDescri;
                string codefilter = rg.MasterTableView.Columns.FindByUniqueName(filtercolumn_Code).CurrentFilterValue;
                string desriptionfilter = rg.MasterTableView.Columns.FindByUniqueName(filtercolumn2_descri).CurrentFilterValue;

                int pageIndex = rg.CurrentPageIndex;
                int pageSize = rg.PageSize;

                envlp = _bls.GridPopulationResult(pageIndex, pageSize, codefilter, desriptionfilter);

                DataSet ds = (DataSet)envlp.GetMaster();
                int a = (int)envlp.GetDetail();
                rg.VirtualItemCount = a;
                rg.AllowPaging = true;
                rg.AllowCustomPaging = true;
                rg.DataSource = ds;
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
        #region "MenuClicks"

        /// <summary>
        /// Editing needs a code in the hidden field; without one an error is shown and Save and
        /// Undo are disabled.
        /// </summary>
        private void TopEdit_Click(Object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(analysis3_code.Value.ToString()))
                {
                    EnableFields();
                    // The code stays read-only because Save's update path takes the key from the
                    // hidden field, not from this box.
                    analys3_code.ReadOnly = true;
                    // Row clicks, selection, resizing and keyboard navigation are turned off on
                    // the client so the user can't move to another row during the edit; Undo and a
                    // successful Save turn row clicks and selection back on.
                    grd_analy3.ClientSettings.ClientEvents.OnRowClick = "";
                    grd_analy3.SelectedItemStyle.CssClass = "";
                    grd_analy3.ClientSettings.Resizing.AllowColumnResize = false;
                    grd_analy3.ClientSettings.Selecting.AllowRowSelect = false;
                    grd_analy3.ClientSettings.AllowKeyboardNavigation = false;
                    BindData(analysis3_code.Value.ToString());
                    // The edited row is reselected by key so it stays highlighted; if it is not on
                    // the current page, nothing is selected.
                    GridDataItem item = grd_analy3.MasterTableView.FindItemByKeyValue("AN3_CODE", analysis3_code.Value.ToString());
                    if (item != null)
                    {
                        item.Selected = true;
                    }

                    UXUtilities.EnableSave_UndoTopControl(TopControl);

                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, "Please select record", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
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

        /// <summary>
        /// Cancels an edit or a new entry. The hidden field takes the code of the selected grid
        /// row, or the last one if several are selected. With no row selected the field keeps its
        /// value, and an empty value leaves the detail fields unchanged.
        /// </summary>
        private void TopUndo_Click(Object sender, EventArgs e)
        {
            try
            {
                foreach (GridDataItem item in grd_analy3.SelectedItems)
                {
                    analysis3_code.Value = item["AN3_CODE"].Text;
                }
                grd_analy3.ClientSettings.Resizing.AllowColumnResize = true;
                grd_analy3.ClientSettings.Selecting.AllowRowSelect = true;
                grd_analy3.ClientSettings.AllowKeyboardNavigation = true;
                grd_analy3.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                DisableFields();
                BindData(analysis3_code.Value);
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Deletes the code in the hidden field. The business layer's result decides the outcome: 1
        /// means deleted, 3 means the code may not be deleted, and any other value shows no
        /// message.
        /// </summary>
        private void TopDelete_Click(Object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(analysis3_code.Value.ToString()))
                {

                    string AC_CODE = analysis3_code.Value.ToString();
                    int val = analy3_BL.DeleteAnalysis3(analysis3_code.Value.ToString());
                    if (val == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Analysis 3 Deleted Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        TopControl.TopEditEnabled = true;
                        TopControl.TopNewEnabled = true;
                        // Both column filters are cleared before the rebind, so the grid then
                        // lists unfiltered rows.
                        grd_analy3.MasterTableView.Columns.FindByUniqueName("AN3_CODE").CurrentFilterValue = "";
                        grd_analy3.MasterTableView.Columns.FindByUniqueName("AN3_DESC").CurrentFilterValue = "";
                        GridPopulationCustomPaging("AN3_CODE", "AN3_DESC", grd_analy3, analy3_BL);
                        // An explicit DataBind is needed because the data source was set outside
                        // NeedDataSource. The first row is then selected and loaded so the panel
                        // doesn't keep showing the deleted code.
                        grd_analy3.DataBind();
                        DisableFields();
                        if (grd_analy3.MasterTableView.Items.Count > 0)
                        {
                            grd_analy3.MasterTableView.Items[0].Selected = true;
                            // Cells[2] is read as the code, so the code column must stay at that
                            // cell position in the grid.
                            analysis3_code.Value = grd_analy3.MasterTableView.Items[0].Cells[2].Text.ToString();
                            BindData(analysis3_code.Value.ToString());
                        }
                    }
                    if (val == 3)
                    {
                        Utilities.SetMessage(lblMessage, "This analysis code can not be deleted", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, "Please select record", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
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

        /// <summary>
        /// Prepares an empty record: the fields open, the description is cleared, the active box is
        /// ticked, and the hidden code is emptied so Save will insert rather than update.
        /// </summary>
        private void TopNew_Click(Object sender, EventArgs e)
        {

            try
            {
                EnableFields();
                UXUtilities.ClearFields(null, new RadTextBox[] { analys3_desc },
                        null, null, null, null, new CheckBox[] { analys3_actv });
                GL_PARAMETERS objPara = new GL_PARAMETERS();
                IEnvelope req = new Envelope();
                IBLAnalysis1 obj_BL = new Analysis1_BL();

                DataSet ds = (DataSet)obj_BL.GetParameters().GetMaster();
                string first = ds.Tables[0].Rows[0]["PAR_ANALYSIS3_MSK"].ToString();
                string second = "";
                // The mask is converted in steps on the same string, so a parameter mask "!^##"
                // ends as "Ll##". If the mask holds none of '!', '^', '#' or 'a', the box keeps
                // the mask it had before.
                if (first.Contains("!"))
                {
                    first = first.Replace("!", "L");
                    analys3_code.Mask = first;
                }
                if (first.Contains("^"))
                {
                    first = first.Replace("^", "l");
                    analys3_code.Mask = first;
                }
                if (first.Contains("#"))
                {
                    analys3_code.Mask = first;
                }

                if (first.Contains("a"))
                {
                    analys3_code.Mask = first;
                }

                analysis3_code.Value = "";
                analys3_actv.Checked = true;

                analys3_code.Text = "";
                analys3_actv.Checked = true;
                // Row clicks and selection are turned off so a grid click can't load another
                // record over the new one.
                grd_analy3.ClientSettings.ClientEvents.OnRowClick = "";
                grd_analy3.SelectedItemStyle.CssClass = "";
                grd_analy3.ClientSettings.Selecting.AllowRowSelect = false;

                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Saves the detail panel. The box's mask and the entered text must both match the length
        /// of the analysis 3 parameter mask. The hidden field then picks the path: insert when it
        /// is empty, update when it holds a code. A blank description stops either path with an
        /// error, and a successful save rebinds the grid, clears and locks the panel and disables
        /// Save and Undo.
        /// </summary>
        private void TopSave_Click(Object sender, EventArgs e)
        {
            try
            {
                IEnvelope req = new Envelope();
                GL_ANALYSIS3 obGL_ANALYSIS = new GL_ANALYSIS3();

                GL_PARAMETERS obj = new GL_PARAMETERS();
                IEnvelope az = new Envelope();
                IBLAnalysis1 obj11BL = new Analysis1_BL();

                DataSet dsBBLANA = (DataSet)obj11BL.GetParameters().GetMaster();
                string msk_cd1 = dsBBLANA.Tables[0].Rows[0]["PAR_ANALYSIS1_MSK"].ToString();
                int msk_cd1Len = msk_cd1.Length;
                string msk_cd2 = dsBBLANA.Tables[0].Rows[0]["PAR_ANALYSIS2_MSK"].ToString();
                int msk_cd2Len = msk_cd2.Length;
                string msk_cd3 = dsBBLANA.Tables[0].Rows[0]["PAR_ANALYSIS3_MSK"].ToString();
                int msk_cd3Len = msk_cd3.Length;
                string msk_cd4 = dsBBLANA.Tables[0].Rows[0]["PAR_ANALYSIS4_MSK"].ToString();
                string msk_cd5 = dsBBLANA.Tables[0].Rows[0]["PAR_ANALYSIS5_MSK"].ToString();
                // For example, the parameter mask "!!##" has length 4, so the box's mask "LL##"
                // passes and the text with literals must also be 4 characters long. A successful
                // save sets the mask to "", whose length is 0, so a further Save fails here until
                // New or Edit sets the mask again.
                if (analys3_code.Mask.Length == msk_cd3Len)
                {
                    if (analys3_code.TextWithLiterals.Length == msk_cd3Len)
                    {
                        // The created and modified fields get the current user and time; the
                        // update path below overwrites the code, description, tag and modified
                        // fields.
                        obGL_ANALYSIS.AN3_CODE = analys3_code.Text;
                        obGL_ANALYSIS.AN3_DESC = analys3_desc.Text;
                        obGL_ANALYSIS.AN3_ACTIVE_TAG = (analys3_actv.Checked ? "1" : "0");
                        obGL_ANALYSIS.AN3_CREATEDBY = UXUtilities.User_ID;
                        obGL_ANALYSIS.AN3_CREATEDWHEN = DateTime.Now;
                        obGL_ANALYSIS.AN3_MODIFIEDBY = UXUtilities.User_ID;
                        obGL_ANALYSIS.AN3_MODIFIEDWHEN = DateTime.Now;
                        obGL_ANALYSIS.AN3_CO_CODE = cocode;
                        obGL_ANALYSIS.AN3_SITE_CODE = sitecode;
                        obGL_ANALYSIS.AN3_TRANSFERTAG = "";
                        obGL_ANALYSIS.AN3_CRM_COSTHD = "";

                        if (String.IsNullOrEmpty(analysis3_code.Value.ToString()))
                        {
                            try
                            {
                                if (string.IsNullOrWhiteSpace(obGL_ANALYSIS.AN3_DESC))
                                {
                                    Utilities.SetMessage(lblMessage, "Description Cannot Be Empty", MessageType.Error);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                    // Save and Undo are re-enabled so the user can correct the
                                    // input and save again.
                                    if (!(lblMessage.Text != "" && lblMessage.Text == null) || String.IsNullOrEmpty(lblMessage.Text))
                                    {
                                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    }
                                    return;
                                }
                                req.SetMaster(obGL_ANALYSIS);
                                // Insert returns 1 when the code is added and 0 for a duplicate
                                // code; any other value shows no message.
                                int retVal = analy3_BL.Insert(req);
                                if (retVal == 1)
                                {
                                    Utilities.SetMessage(lblMessage, "Analysis 3 Added Successfully ", MessageType.Success);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = true;

                                    GridPopulationCustomPaging("AN3_CODE", "AN3_DESC", grd_analy3, analy3_BL);
                                    grd_analy3.DataBind();
                                    analys3_code.Mask = "";
                                    analys3_code.Text = "";
                                    analys3_code.Enabled = false;
                                    analys3_desc.Text = "";
                                    analys3_actv.Checked = false;
                                    DisableFields();
                                    grd_analy3.ClientSettings.Selecting.AllowRowSelect = true;
                                    grd_analy3.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                    grd_analy3.ClientSettings.AllowKeyboardNavigation = false;
                                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                                }
                                else if (retVal == 0)
                                {
                                    Utilities.SetMessage(this.lblMessage, "Can not add duplicate records ", MessageType.Error);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                }

                            }
                            catch (Exception ex)
                            {
                                // After an insert error the panel returns to view mode, but Save
                                // and Undo stay enabled.
                                ErrorLogger.AddError(ex);
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                                DisableFields();
                                grd_analy3.ClientSettings.Selecting.AllowRowSelect = true;
                                grd_analy3.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                grd_analy3.ClientSettings.AllowKeyboardNavigation = false;
                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                            }

                        }
                        else
                        {
                            try
                            {
                                // The key comes from the hidden field, so the record updated is
                                // the one selected when Edit was clicked, whatever the code box
                                // shows.
                                obGL_ANALYSIS.AN3_CODE = analysis3_code.Value.ToString();
                                obGL_ANALYSIS.AN3_DESC = analys3_desc.Text;
                                obGL_ANALYSIS.AN3_ACTIVE_TAG = (analys3_actv.Checked ? "1" : "0");
                                obGL_ANALYSIS.AN3_MODIFIEDBY = UXUtilities.User_ID;
                                obGL_ANALYSIS.AN3_MODIFIEDWHEN = DateTime.Now;
                                if (string.IsNullOrWhiteSpace(obGL_ANALYSIS.AN3_DESC))
                                {
                                    Utilities.SetMessage(lblMessage, "Description Cannot Be Empty", MessageType.Error);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                    if (!(lblMessage.Text != "" && lblMessage.Text == null) || String.IsNullOrEmpty(lblMessage.Text))
                                    {
                                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    }
                                    return;
                                }
                                IEnvelope req_edit = new Envelope();
                                req_edit.SetMaster(obGL_ANALYSIS);
                                int RetVal = analy3_BL.Edit(req_edit);
                                // Only a return of 1 is reported; any other value leaves the panel
                                // in edit mode with no message.
                                if (RetVal == 1)
                                {
                                    Utilities.SetMessage(lblMessage, "Analysis 3 Updated Successfully", MessageType.Success);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = true;
                                    GridPopulationCustomPaging("AN3_CODE", "AN3_DESC", grd_analy3, analy3_BL);
                                    grd_analy3.DataBind();
                                    analys3_code.Mask = "";
                                    analys3_code.Text = "";
                                    analys3_code.Enabled = false;
                                    analys3_desc.Text = "";
                                    analys3_actv.Checked = false;
                                    DisableFields();
                                    grd_analy3.ClientSettings.Selecting.AllowRowSelect = true;
                                    grd_analy3.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                    grd_analy3.ClientSettings.AllowKeyboardNavigation = false;
                                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLogger.AddError(ex);
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                            }
                        }
                    }
                    else
                    {
                        // Reached when the typed code's length with literals differs from the
                        // parameter mask's length.
                        Utilities.SetMessage(this.lblMessage, "Code length must be equal to " + msk_cd3Len, MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        if (!(lblMessage.Text != "" && lblMessage.Text == null) || String.IsNullOrEmpty(lblMessage.Text))
                        {
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                        }
                    }
                }
                else
                {
                    // Reached when the box's mask does not have the parameter mask's length, for
                    // example after a save has cleared it.
                    Utilities.SetMessage(this.lblMessage, "Code length must be equal to " + msk_cd3Len, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    if (!(lblMessage.Text != "" && lblMessage.Text == null) || String.IsNullOrEmpty(lblMessage.Text))
                    {
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        #endregion

        /// <summary>
        /// Runs on every request: it sets the master page's title and menus, then clears the
        /// message and icons so only this request's outcome shows.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                contenttitle.InnerText = "Analysis 3";
                HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcolumn.Visible = true;
                //Set Visibility menu groups and menues
                UXUtilities.ShowMenus(Master, 0, 1, 17);
                UXUtilities.ShowGroups(Master, 0);
                Utilities.SetMessage(lblMessage, "", MessageType.Empty);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;


                // The first load hides the unused toolbar buttons and disables Save and Undo. It
                // then binds the first page with custom paging and keeps the DataSet in
                // ViewState["COA"], which BindData needs before it loads any record.
                if (!IsPostBack)
                {
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;

                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;
                    string codefilter = grd_analy3.MasterTableView.Columns.FindByUniqueName("AN3_CODE").CurrentFilterValue;
                    string desriptionfilter = grd_analy3.MasterTableView.Columns.FindByUniqueName("AN3_DESC").CurrentFilterValue;

                    int pageIndex = grd_analy3.CurrentPageIndex;
                    int pageSize = grd_analy3.PageSize;

                    IEnvelope req = new Envelope();
                    req = analy3_BL.GridPopulationResult(pageIndex, pageSize, codefilter, desriptionfilter);

                    DataSet ds = (DataSet)req.GetMaster();
                    int count = (int)req.GetDetail();


                    grd_analy3.DataSource = ds;
                    grd_analy3.VirtualItemCount = count;
                    grd_analy3.AllowCustomPaging = true;
                    grd_analy3.DataBind();
                    ViewState["COA"] = ds;
                    Utilities.ReportTypeAnalysisWise = 3;
                    // The first row is selected and loaded so the panel opens on a record; with no
                    // rows nothing is loaded.
                    if (grd_analy3.MasterTableView.Items.Count > 0)
                    {
                        grd_analy3.MasterTableView.Items[0].Selected = true;
                        analysis3_code.Value = grd_analy3.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(analysis3_code.Value.ToString());
                    }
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

        /// <summary>
        /// Builds the report from the company's analysis report data with Analysis1.rpt, passing
        /// HeaderAnalysis as 3 for this page. The report object is stored in session under a new
        /// GUID, and only that key goes to the client's showAlert script. Empty data shows an
        /// error, and exceptions are only logged.
        /// </summary>
        protected void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                IBLDepartment obj_BL = new Department_BL();
                string CompanyCode = UXUtilities.CompanyCode;
                string companyName = UXUtilities.Company_Name;
                IBLAnalysis1 obj_BLAnalysys = new Analysis1_BL();
                DataSet analys = (DataSet)obj_BLAnalysys.GetRptData(CompanyCode).GetMaster();

                CrystalDecisions.CrystalReports.Engine.ReportDocument rptClass = new CrystalDecisions.CrystalReports.Engine.ReportDocument();


                if (analys.Tables[0].Rows.Count > 0)
                {
                    // The table is renamed before SetDataSource so its name matches the table the
                    // report expects.
                    analys.Tables[0].TableName = "Analysis1";
                    string path = Server.MapPath("~/Reports/SetupReports/Analysis1.rpt");
                    rptClass.Load(path);
                    rptClass.SetDataSource(analys);
                    string YearEndFooter = UXUtilities.RptYearEndFooter;
                    YearEndFooter += "Rel Build 0";
                    rptClass.SetParameterValue("RptFooter", YearEndFooter);
                    rptClass.SetParameterValue("CompanyName", UXUtilities.Company_Name);
                    rptClass.SetParameterValue("HeaderAnalysis", 3);

                    string Key = System.Guid.NewGuid().ToString();
                    Session[Key] = rptClass;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + Key + "');", true);
                }
                else
                {
                    Utilities.SetMessage(this.lblMessage, "No record Found for the given criteria ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }



            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
    }
}
