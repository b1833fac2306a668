/*
 * A page to list, view, add, edit and delete Analysis 1 records. A RadGrid shows a server-paged
 * list, a detail panel shows the selected record's code, description and active flag, and the
 * TopControl toolbar drives edit, delete, undo, new and save. The hidden field analysis1_code
 * carries the selected code between requests: an empty value means a new entry, so save inserts,
 * and a set value means save updates. Grid rows come from GridPopulationResult, which returns a
 * DataSet page plus a total count used as VirtualItemCount. The data and event methods with bodies
 * log any exception and show its message in lblMessage with the error image.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using Telerik.Web.UI;

namespace alroRex
{
    public partial class zzTestPage : System.Web.UI.Page
    {
        #region Private Variables

        /// <summary>
        /// Company and site codes are read when the page object is built, which happens once per
        /// request, and are stamped on each saved record.
        /// </summary>
        string cocode = UXUtilities.CompanyCode;
        string sitecode = UXUtilities.SiteCode;
        /// <summary>
        /// The single business object behind every lookup, insert, edit, delete and page query on
        /// this page.
        /// </summary>
        IBLAnalysis1 analy1_BL = new Analysis1_BL();

        #endregion

        #region Data Functions
        /// <summary>
        /// Fills the detail fields from the first row of the record's master table. A blank code
        /// does nothing, and a null DataSet or an empty first table leaves the fields as they were.
        /// The active box is ticked only when AN1_ACTIVE_TAG reads exactly "1", so "0", blank or
        /// any other value unticks it.
        /// </summary>
        private void BindData(string Ana1Code)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Ana1Code))
                {
                    // If GetMaster returns something other than a DataSet, this cast throws and
                    // the catch below reports it.
                    DataSet ds = (DataSet)analy1_BL.GetAnaly1ByCode(Ana1Code).GetMaster();
                    if (ds != null)
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            analys1_code.Text = ds.Tables[0].Rows[0]["AN1_CODE"].ToString();
                            analys1_desc.Text = ds.Tables[0].Rows[0]["AN1_DESC"].ToString();

                            if (ds.Tables[0].Rows[0]["AN1_ACTIVE_TAG"].ToString() == "1")
                                analys1_actv.Checked = true;
                            else
                                analys1_actv.Checked = false;
                        }
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown, and the detail fields keep whatever
                // they held before.
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Edit mode: the grid is locked so the selection cannot change while the description and
        /// active flag are editable. The code box's read-only state is left to the caller.
        /// </summary>
        private void EnableFields()
        {
            grd_analy1.Enabled = false;
            analys1_actv.Enabled = true;
            analys1_desc.ReadOnly = false;
        }

        /// <summary>
        /// View mode: the grid becomes usable and the code and active flag are locked. The
        /// description box's ReadOnly state is left unchanged.
        /// </summary>
        private void DisableFields()
        {
            grd_analy1.Enabled = true;
            analys1_code.ReadOnly = true;
            analys1_actv.Enabled = false;
        }
        #endregion


        #region Event Functions
        /// <summary>
        /// Toolbar handlers are attached during Init on every request, since subscriptions do not
        /// last from one request to the next.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }

        /// <summary>
        /// Only five toolbar events are handled here; Page_Load hides the Refresh, Save As, Clear,
        /// Add New, View, Verify and Unverify buttons.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }


        /// <summary>
        /// Puts the selected record into edit mode. The fields are unlocked and the key stays
        /// read-only. Client row clicks, resizing, row selection and keyboard navigation are turned
        /// off so the user cannot move to another row during the edit. The record is then reloaded
        /// from the database and its row reselected.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                EnableFields();
                analys1_code.ReadOnly = true;

                grd_analy1.ClientSettings.ClientEvents.OnRowClick = "";
                grd_analy1.SelectedItemStyle.CssClass = "";
                grd_analy1.ClientSettings.Resizing.AllowColumnResize = false;
                grd_analy1.ClientSettings.Selecting.AllowRowSelect = false;
                grd_analy1.ClientSettings.AllowKeyboardNavigation = false;
                // The hidden field holds the selected row's code; an empty value makes BindData
                // skip the load.
                BindData(analysis1_code.Value.ToString());

                // When no rendered grid row has this key, item is null and no row is highlighted.
                GridDataItem item = grd_analy1.MasterTableView.FindItemByKeyValue("AN1_CODE", analysis1_code.Value.ToString());
                if (item != null)
                {
                    item.Selected = true;
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Deletes the record named in the hidden field. Result 1 means success and result 3 means
        /// the code cannot be deleted. Any other result leaves the page as it was with no message,
        /// and an empty hidden field skips the delete entirely.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(analysis1_code.Value.ToString()))
                {
                    string an1_code = analysis1_code.Value.ToString();

                    int result = analy1_BL.DeleteAnalysis1(analysis1_code.Value.ToString());
                    if (result == 1)
                    {

                        iSherp_Core.Utilities.SetMessage(lblMessage, "Analysis Deleted Successfully ", iSherp_Core.MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;

                        TopControl.TopEditEnabled = true;
                        TopControl.TopNewEnabled = true;
                        // Clearing both filters first makes GridPopulationCustomPaging pass empty
                        // filter values to the query.
                        grd_analy1.MasterTableView.Columns.FindByUniqueName("AN1_CODE").CurrentFilterValue = "";
                        grd_analy1.MasterTableView.Columns.FindByUniqueName("AN1_DESC").CurrentFilterValue = "";
                        
                        // GridPopulationCustomPaging only sets DataSource and the virtual count;
                        // the DataBind call below is what rebuilds the rows.
                        GridPopulationCustomPaging("AN1_CODE", "AN1_DESC", grd_analy1, analy1_BL);
                        grd_analy1.DataBind();

                        DisableFields();

                        // The first row on the page becomes the new selection. Its code is read
                        // from Cells[2], so this depends on the column order in the grid markup;
                        // moving columns would feed another column's text into BindData.
                        if (grd_analy1.MasterTableView.Items.Count > 0)
                        {
                            grd_analy1.MasterTableView.Items[0].Selected = true;
                            analysis1_code.Value = grd_analy1.MasterTableView.Items[0].Cells[2].Text.ToString();
                            BindData(analysis1_code.Value.ToString());
                        }

                        // Restores the client grid behaviour that TopEdit_Click turned off.
                        grd_analy1.ClientSettings.Resizing.AllowColumnResize = true;
                        grd_analy1.ClientSettings.Selecting.AllowRowSelect = true;
                        grd_analy1.ClientSettings.AllowKeyboardNavigation = true;
                        grd_analy1.Enabled = true;
                    }
                    if (result == 3)
                    {
                        iSherp_Core.Utilities.SetMessage(lblMessage, "This analysis code can not be deleted", iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Cancels an edit or a new entry. The hidden field takes the code of the selected grid
        /// row, or the last one if several are selected. The fields are then reloaded from the
        /// database, discarding typed values. With no selected row the hidden field keeps its
        /// value; if that value is empty, as after New, the cleared fields stay blank.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (GridDataItem item in grd_analy1.SelectedItems)
                {
                    analysis1_code.Value = item["AN1_CODE"].Text;

                    // These client settings are restored only inside the loop, so with no selected
                    // row they stay as edit or new mode left them.
                    grd_analy1.ClientSettings.Resizing.AllowColumnResize = true;
                    grd_analy1.ClientSettings.Selecting.AllowRowSelect = true;
                    grd_analy1.ClientSettings.AllowKeyboardNavigation = true;
                }
                DisableFields();
                BindData(analysis1_code.Value);
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Builds a GL_ANALYSIS1 from the form, then inserts it when the hidden field is empty or
        /// updates it when the field is set. Both insert and edit stamp the fixed name "User" and
        /// the server's current local time into the created and modified fields.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
           
            try
            {
                IEnvelope env = new Envelope();
                GL_ANALYSIS1 analys1_Obj = new GL_ANALYSIS1();

                analys1_Obj.AN1_CRM_DONORCODE = analys1_desc.Text;

                analys1_Obj.AN1_DESC = analys1_desc.Text;
                // Maps the checkbox to the same "1"/"0" tag that BindData reads back.
                analys1_Obj.AN1_ACTIVE_TAG = analys1_actv.Checked ? "1" : "0";

                analys1_Obj.AN1_CREATEDBY = "User";
                analys1_Obj.AN1_CREATEDWHEN = System.DateTime.Now;
                analys1_Obj.AN1_MODIFIEDBY = "User";
                analys1_Obj.AN1_MODIFIEDWHEN = System.DateTime.Now;
                analys1_Obj.AN1_CO_CODE = cocode;
                analys1_Obj.AN1_SITE_CODE = sitecode;
                analys1_Obj.AN1_CRM_DONORCODE = "";
                analys1_Obj.AN1_TRANSFERTAG = "";
                

                // TopNew_Click sets the hidden field to "", which sends a save down this insert
                // branch.
                if (string.IsNullOrEmpty(analysis1_code.Value.ToString()))
                {
                    try
                    {
                        // A blank or whitespace-only description stops the insert. Save and Undo
                        // stay enabled and New, Edit and Delete are disabled, so the user must
                        // finish or cancel the entry.
                        if (string.IsNullOrWhiteSpace(analys1_Obj.AN1_DESC))
                        {
                            TopControl.TopUndoEnabled = true;
                            TopControl.TopSaveEnabled = true;
                            TopControl.TopNewEnabled = false;
                            TopControl.TopEditEnabled = false;
                            TopControl.TopDeleteEnabled = false;
                            iSherp_Core.Utilities.SetMessage(lblMessage, "Description Cannot Be Empty", iSherp_Core.MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            if (lblMessage.Text != "" || lblMessage.Text != null || string.IsNullOrEmpty(lblMessage.Text))
                            {
                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                            }
                        }
                        else
                        {
                            // The new key comes from GetMaxCode and is shown in the code box
                            // before the insert runs.
                            analys1_Obj.AN1_CODE = analy1_BL.GetMaxCode();
                            analys1_code.Text = analys1_Obj.AN1_CODE;

                            analys1_Obj.AN1_CODE = analy1_BL.GetMaxCode();
                            env.SetMaster(analys1_Obj);
                            int result= analy1_BL.Insert(env);

                            // Only result 1 refreshes the grid and leaves edit mode; any other
                            // result keeps the form as it is, with no message.
                            if (result == 1)
                            {
                                iSherp_Core.Utilities.SetMessage(lblMessage, "Analysis Added Successfully ", iSherp_Core.MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;

                                GridPopulationCustomPaging("AN1_CODE", "AN1_DESC", grd_analy1, analy1_BL);
                                grd_analy1.DataBind();

                                // The new row is highlighted and its code stored in the hidden
                                // field only if a rendered row has that key.
                                GridDataItem item = grd_analy1.MasterTableView.FindItemByKeyValue("AN1_CODE", analys1_Obj.AN1_CODE);
                                if (item != null)
                                {
                                    item.Selected = true;
                                    analysis1_code.Value = analys1_Obj.AN1_CODE;
                                    analys1_code.Text = analysis1_code.Value.ToString();
                                }

                                DisableFields();
                                grd_analy1.ClientSettings.Selecting.AllowRowSelect = true;
                                // Client row clicks go back to the RowClick script that
                                // TopEdit_Click and TopNew_Click cleared.
                                grd_analy1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                grd_analy1.ClientSettings.AllowKeyboardNavigation = false;

                                UXUtilities.DisableSave_UndoTopControl(TopControl);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.AddError(ex);
                        iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                        // After a failed insert the description and active flag are locked again,
                        // while Save and Undo stay enabled.
                        analys1_desc.ReadOnly = true;
                        analys1_actv.Enabled = false;
                    }
                }


                else
                {
                    try
                    {
                        // On an update the key is taken from the code box, not from the hidden
                        // field.
                        analys1_Obj.AN1_CODE = analys1_code.Text;
                        // The throw sends a blank description to the catch below, which shows the
                        // message and keeps Save and Undo enabled.
                        if (string.IsNullOrWhiteSpace(analys1_Obj.AN1_DESC))
                            throw new Exception("Description Cannot Be Empty");

                        IEnvelope env1 = new Envelope();
                        env1.SetMaster(analys1_Obj);

                        int result = analy1_BL.Edit(env1); 
                        if (result == 1)
                        {
                            iSherp_Core.Utilities.SetMessage(lblMessage, "Analysis Updated Successfully", iSherp_Core.MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;

                            GridPopulationCustomPaging("AN1_CODE", "AN1_DESC", grd_analy1, analy1_BL);
                            grd_analy1.DataBind();

                            GridDataItem item = grd_analy1.MasterTableView.FindItemByKeyValue("AN1_CODE", analys1_Obj.AN1_CODE);
                            if (item != null)
                            {
                                item.Selected = true;
                                analysis1_code.Value = analys1_Obj.AN1_CODE;
                            }
                            DisableFields();
                            grd_analy1.ClientSettings.Selecting.AllowRowSelect = true;
                            grd_analy1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                            grd_analy1.ClientSettings.AllowKeyboardNavigation = false;
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLogger.AddError(ex);
                        iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }


        /// <summary>
        /// Fetches one page of rows for the grid's current page index and size, filtered by the
        /// current filter text of the two named columns. It sets that page as DataSource and sets
        /// VirtualItemCount to the returned total so the pager covers every page; for example, 45
        /// rows with PageSize 10 give 5 pages. It does not call DataBind, so callers outside
        /// NeedDataSource must.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis1 _bls)
        {
            try
            {
                IEnvelope env = new Envelope();
                RadGrid grid = GridID;
                string FilterCode = FilterColumnCode;
                string FilterDesc = FilterColumnDescri;

                string FilterValue1 = grid.MasterTableView.Columns.FindByUniqueName(FilterCode).CurrentFilterValue;
                string FilterValue2 = grid.MasterTableView.Columns.FindByUniqueName(FilterDesc).CurrentFilterValue;
                int currentPageIndex = grid.CurrentPageIndex;
                int PageSize = grid.PageSize;

                env = _bls.GridPopulationResult(currentPageIndex, PageSize, FilterValue1, FilterValue2);
                DataSet ds = (DataSet)env.GetMaster();
                // GetDetail must return a boxed int; any other type makes this unboxing cast throw
                // into the catch.
                int totalcount = (int)env.GetDetail();

                grid.VirtualItemCount = totalcount;
                grid.AllowPaging = true;
                grid.AllowCustomPaging = true;
                grid.DataSource = ds;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        protected void RadButton1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on every request. It sets the master page's title and menus and clears the message
        /// and both status images, so a message shows only on the response that set it. The list is
        /// loaded and bound here only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // These lookups expect the master page to contain controls with these IDs; a
                // missing one throws at the next line and is reported by the catch.
                HtmlGenericControl title = (HtmlGenericControl)Master.FindControl("contenttitle");
                title.InnerText = "Analysis 1";
                HtmlGenericControl contentcol = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcol.Visible = true;
                UXUtilities.ShowMenus(Master, 0, 1, 15);
                UXUtilities.ShowGroups(Master, 0);
                iSherp_Core.Utilities.SetMessage(lblMessage, "", iSherp_Core.MessageType.Message);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;
                if (!IsPostBack)
                {
                    // The first request starts in view mode: unused buttons are hidden, and Save
                    // and Undo are disabled until TopNew_Click enables them.
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;

                    // Mirrors GridPopulationCustomPaging but also binds at once, so the first row
                    // exists and can be selected below.
                    string FilterValue1 = grd_analy1.MasterTableView.Columns.FindByUniqueName("AN1_CODE").CurrentFilterValue;
                    string FilterValue2 = grd_analy1.MasterTableView.Columns.FindByUniqueName("AN1_DESC").CurrentFilterValue;
                    int currentPageIndex = grd_analy1.CurrentPageIndex;
                    int PageSize = grd_analy1.PageSize;
                    IEnvelope env = new Envelope();
                    env = analy1_BL.GridPopulationResult(currentPageIndex, PageSize, FilterValue1, FilterValue2);
                    DataSet ds = (DataSet)env.GetMaster();
                    int totalcount = (int)env.GetDetail();
                    grd_analy1.DataSource = ds;
                    grd_analy1.VirtualItemCount = totalcount;
                    grd_analy1.AllowCustomPaging = true;
                    grd_analy1.DataBind();

                    // Selecting and loading the first row makes the detail panel show a record
                    // from the start. With an empty list the hidden field stays empty and the
                    // fields stay blank.
                    if (grd_analy1.MasterTableView.Items.Count > 0)
                    {
                        grd_analy1.MasterTableView.Items[0].Selected = true;
                        analysis1_code.Value = grd_analy1.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(analysis1_code.Value.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion



        protected void Button1_Click1(object sender, EventArgs e)
        {

        }

        protected void Button1_Click2(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The grid raises this whenever it needs rows, for example on paging or filtering. The
        /// helper supplies the current page and total count, and the grid binds itself afterwards.
        /// </summary>
        protected void grd_analy1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            try
            {
                GridPopulationCustomPaging("AN1_CODE", "AN1_DESC", grd_analy1, analy1_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Starts a new entry. It clears the code box, active checkbox and description, and empties
        /// the hidden field so TopSave_Click takes the insert path. It also blocks row clicks and
        /// selection so the grid cannot load another record over the blank form.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
           try
            {
                EnableFields();
                UXUtilities.ClearFields(null, new RadTextBox[] { analys1_code }, null, null, null, null, new CheckBox[] { analys1_actv });

                analys1_desc.Text = "";
                analysis1_code.Value = "";
                grd_analy1.ClientSettings.ClientEvents.OnRowClick = "";
                grd_analy1.SelectedItemStyle.CssClass = "";
                grd_analy1.ClientSettings.Selecting.AllowRowSelect = false;
                UXUtilities.EnableSave_Undo(TopControl);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(lblMessage, ex.Message, iSherp_Core.MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
    }
}
