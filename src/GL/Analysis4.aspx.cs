/*
 * Maintains the Analysis 4 code list: a custom-paged grid of codes and descriptions next to a
 * detail form with a masked code box, a description and an active checkbox, driven by TopControl
 * toolbar events. The first load fills the grid directly, keeps that page in ViewState and binds
 * the first row into the form through BindData. Later rebinds go through NeedDataSource and
 * GridPopulationCustomPaging, which fetch one page plus a total count from the business layer. New
 * and Edit unlock the form and freeze the grid. Save inserts when the hidden analysis4_code field
 * is empty and edits otherwise, and Undo or a successful save locks the form again, so that hidden
 * field is the current-record key every toolbar handler reads.
 */
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using alroRex.UserControls;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class Analysis4 : Page
    {
        /// <summary>
        /// Company and site codes are read when the page object is built, which happens on every
        /// request, and are stamped on inserted records.
        /// </summary>
        string cocode = UXUtilities.CompanyCode;
        string sitecode = UXUtilities.SiteCode;
        /// <summary>
        /// One business-layer instance serves the grid paging, lookups, insert, edit and delete
        /// within a request.
        /// </summary>
        IBLAnalysis4 analy4_BL = new Analysis4_BL();

        #region LOCAL METHODS
        /// <summary>
        /// Fills the detail form for one code. It does nothing when the code is blank or when
        /// ViewState has no COA entry, which only the first Page_Load stores. When the lookup
        /// returns no rows it leaves the form as it was, and it only ever uses the first returned
        /// row.
        /// </summary>
        private void BindData(string Ana4Code)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Ana4Code))
                {
                    DataSet coa = (DataSet)ViewState["COA"];
                    if (coa != null)
                    {
                        DataSet ds = (DataSet)analy4_BL.GetAnaly4ByCode(Ana4Code).GetMaster();
                        if (ds != null)
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // The mask is taken from the parameter mask, so its length matches
                                // what TopSave_Click compares Mask.Length with.
                                DataSet dsparam = (DataSet)new Analysis1_BL().GetParameters().GetMaster();
                                // Each parameter '!' becomes 'L' and each '^' becomes 'l', one
                                // character for one, so a mask such as '!!##' turns into 'LL##'
                                // and keeps its length of 4.
                                analys4_code.Mask = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS4_MSK"].ToString().Replace("!", "L").Replace("^", "l");
                                // TextWithLiterals takes the stored code together with any literal
                                // characters the mask places in it.
                                analys4_code.TextWithLiterals = ds.Tables[0].Rows[0]["AN4_CODE"].ToString();
                                analys4_desc.Text = ds.Tables[0].Rows[0]["AN4_DESC"].ToString();
                                // Only the exact string "1" counts as active; any other value,
                                // including an empty one, clears the box.
                                if (ds.Tables[0].Rows[0]["AN4_ACTIVE_TAG"].ToString() == "1")
                                    analys4_actv.Checked = true;
                                else
                                    analys4_actv.Checked = false;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Puts the form into entry mode and disables the grid, so the selected row cannot change
        /// while the form is edited. TopEdit then makes the code read-only again, so an existing
        /// key cannot be altered.
        /// </summary>
        private void EnableFields()
        {
            grd_analy4.Enabled = false;
            analys4_actv.Enabled = true;
            analys4_desc.ReadOnly = false;
            analys4_code.ReadOnly = false;
            analys4_code.Enabled = true;
        }

        /// <summary>
        /// Returns the form to browse mode. The code box's Enabled state is left untouched, because
        /// the save paths set it to false themselves.
        /// </summary>
        private void DisableFields()
        {
            grd_analy4.Enabled = true;
            analys4_code.ReadOnly = true;
            analys4_actv.Enabled = false;
            analys4_desc.ReadOnly = true;
        }
        #endregion

        #region BUTTON EVENT HANDLERS
        /// <summary>
        /// Handlers are attached during Init so they exist before the TopControl click events are
        /// raised later in the postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += TopEdit_Click;
            TopControl.TopDeleteClicked += TopDelete_Click;
            TopControl.TopUndoClicked += TopUndo_Click;
            TopControl.TopNewClicked += TopNew_Click;
            TopControl.TopSaveClicked += TopSave_Click;
        }
        #endregion

        #region GRID AND FORM EVENT
        /// <summary>
        /// Runs whenever the grid needs data again, for example when paging or filtering. After
        /// each such request the registered startup script calls the client ClearValues function.
        /// </summary>
        protected void grd_analy4_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                GridPopulationCustomPaging("AN4_CODE", "AN4_DESC", grd_analy4, analy4_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Loads one page of codes into a grid. The current filter values of the two named columns,
        /// the page index and the page size go to GridPopulationResult. The envelope's master is
        /// the page as a DataSet and its detail is the total matching row count. With custom
        /// paging, VirtualItemCount makes the pager show every page: for example, 45 matches at
        /// page size 10 give 5 pages while only 10 rows are fetched.
        /// </summary>
        public void GridPopulationCustomPaging(String FilterColumnCode, String FilterColumnDescri, RadGrid GridID, IBLAnalysis4 _bls)
        {
            try
            {
                IEnvelope _enve = new Envelope();
                //XXXXXXXXXXXXXXXX FOR FOR COLUMNS FILTERING--------------------------------
                RadGrid gr = GridID;
                //FIRST TIME THE FILTER SHOW THE COLUMN NAME ONLY AFTER FILTERING THE STRING VALUE WILL BE PASSED
                String FieldCode = FilterColumnCode; //column1 name
                String FieldDescri = FilterColumnDescri; //column2 name
                String filterValueCode = gr.MasterTableView.Columns.FindByUniqueName(FieldCode).CurrentFilterValue; //column 1 value passed by user to filter it from db
                String filterValueDescri = gr.MasterTableView.Columns.FindByUniqueName(FieldDescri).CurrentFilterValue; //column 2 value passed by user to filter it from db
                                                                                                                        //XXXXXXXXXXXXXXXX FOR FOR COLUMNS FILTERING--------------------------------

                int pageIndex = gr.CurrentPageIndex;  //current index of page
                int pageSize = gr.PageSize;           //total number of records to return

                _enve = _bls.GridPopulationResult(pageIndex, pageSize, filterValueCode, filterValueDescri);

                DataSet ds = (DataSet)_enve.GetMaster();
                // The cast needs an int in the detail slot; any other type throws
                // InvalidCastException, which the catch below reports.
                int vCount = (int)_enve.GetDetail();
                gr.VirtualItemCount = vCount;  //give the value of the number it will come from database which is the virutal number of count
                gr.AllowPaging = true;
                gr.AllowCustomPaging = true;

                // Only DataSource is set here, so callers outside NeedDataSource must call
                // DataBind afterwards.
                gr.DataSource = ds;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Starts editing the record whose key is in the hidden analysis4_code field. With no key
        /// it only asks the user to select a record and keeps Save and Undo disabled.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(analysis4_code.Value.ToString()))
                {
                    EnableFields();

                    // The key of an existing record stays fixed while editing; only the
                    // description and the active flag can change.
                    analys4_code.ReadOnly = true;

                    // Row click, selection, column resizing and keyboard navigation are switched
                    // off so the grid selection cannot move away from the record in the form until
                    // Undo or Save restores them.
                    grd_analy4.ClientSettings.ClientEvents.OnRowClick = "";
                    grd_analy4.SelectedItemStyle.CssClass = "";
                    grd_analy4.ClientSettings.Resizing.AllowColumnResize = false;
                    grd_analy4.ClientSettings.Selecting.AllowRowSelect = false;
                    grd_analy4.ClientSettings.AllowKeyboardNavigation = false;
                    // Reloads the form from the database, so editing starts from the stored values
                    // and the code box gets its mask from the parameters.
                    BindData(analysis4_code.Value.ToString());
                    ///select the row
                    GridDataItem item = grd_analy4.MasterTableView.FindItemByKeyValue("AN4_CODE", analysis4_code.Value.ToString());
                    // FindItemByKeyValue returns null when no bound item has that key, and then no
                    // row is selected.
                    if (item != null)
                    {
                        item.Selected = true;
                    }
                    // Save and Undo become available only once the form is in edit mode.
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Please select record", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }
        /// <summary>
        /// Cancels New or Edit. The key is taken back from the grid's selected items; if several
        /// are selected the last one wins, and with none selected the hidden field keeps its
        /// current value.
        /// </summary>
        private void TopUndo_Click(object sender, System.EventArgs e)
        {
            try
            {
                foreach (GridDataItem item in grd_analy4.SelectedItems)
                {
                    analysis4_code.Value = item["AN4_CODE"].Text;
                    // Resizing, selection and keyboard navigation are restored only inside the
                    // loop, so they stay off when no row is selected.
                    grd_analy4.ClientSettings.Resizing.AllowColumnResize = true;
                    grd_analy4.ClientSettings.Selecting.AllowRowSelect = true;
                    grd_analy4.ClientSettings.AllowKeyboardNavigation = true;
                }
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                DisableFields();
                // Restores the client row-click handler that New and Edit cleared.
                grd_analy4.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                // With an empty key BindData does nothing, so the form keeps its current contents.
                BindData(analysis4_code.Value);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Deletes the record in the hidden key field. A result of 1 means deleted and 3 means the
        /// code may not be deleted; any other value shows no message.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(analysis4_code.Value.ToString()))
                {
                    string code = analysis4_code.Value.ToString();
                    int result = analy4_BL.DeleteAnalysis4(analysis4_code.Value.ToString());
                    if (result == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Analysis 4 Deleted Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        TopControl.TopEditEnabled = true;
                        TopControl.TopNewEnabled = true;
                        // Filters are cleared before repopulating, so the refreshed grid shows the
                        // unfiltered list and the row selected below comes from it.
                        grd_analy4.MasterTableView.Columns.FindByUniqueName("AN4_CODE").CurrentFilterValue = "";
                        grd_analy4.MasterTableView.Columns.FindByUniqueName("AN4_DESC").CurrentFilterValue = "";

                        GridPopulationCustomPaging("AN4_CODE", "AN4_DESC", grd_analy4, analy4_BL);
                        // GridPopulationCustomPaging only assigns DataSource, so DataBind is
                        // needed here to rebuild the items that the next lines read.
                        grd_analy4.DataBind();
                        DisableFields();
                        if (grd_analy4.MasterTableView.Items.Count > 0)
                        {
                            grd_analy4.MasterTableView.Items[0].Selected = true;
                            // The third cell of the first row is read as the code, the same way
                            // Page_Load picks its first record; changing the grid's column order
                            // shifts this index.
                            analysis4_code.Value = grd_analy4.MasterTableView.Items[0].Cells[2].Text.ToString();
                            BindData(analysis4_code.Value.ToString());
                        }
                    }
                    if (result == 3)
                    {
                        Utilities.SetMessage(lblMessage, "This analysis code can not be deleted", MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }

                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Please select record", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }

        /// <summary>
        /// Prepares an empty form for a new code. It clears the description and the active box,
        /// takes the code mask from the parameters, empties the hidden key so that Save will
        /// insert, and blocks row selection until Save or Undo.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                EnableFields();
                UXUtilities.ClearFields(null, new RadTextBox[] { analys4_desc }, null, null, null, null, new CheckBox[] { analys4_actv });

                GL_PARAMETERS glparameter = new GL_PARAMETERS();
                IEnvelope _enveloper = new Envelope();
                IBLAnalysis1 ana1_1BL = new Analysis1_BL();
                DataSet palmask = (DataSet)ana1_1BL.GetParameters().GetMaster();
                string Msk = palmask.Tables[0].Rows[0]["PAR_ANALYSIS4_MSK"].ToString();
                string status = "";
                // The replacements run in sequence on the same string, so a mask holding both '!'
                // and '^' gets both converted; for example, '!^##' becomes 'Ll##'.
                if (Msk.Contains("!"))
                {
                    Msk = Msk.Replace("!", "L");
                    analys4_code.Mask = Msk;
                }
                if (Msk.Contains("^"))
                {
                    Msk = Msk.Replace("^", "l");
                    analys4_code.Mask = Msk;
                }
                // A mask with none of '!', '^', '#' or 'a' is never assigned, so the control keeps
                // whatever mask it already had.
                if (Msk.Contains("#"))
                {

                    analys4_code.Mask = Msk;
                }
                if (Msk.Contains("a"))
                {
                    analys4_code.Mask = Msk;

                }
                // An empty hidden key is what TopSave tests to choose insert over edit.
                analysis4_code.Value = "";
                analys4_actv.Checked = true;
                analys4_code.Text = "";
                analys4_actv.Checked = true;
                grd_analy4.ClientSettings.ClientEvents.OnRowClick = "";
                grd_analy4.SelectedItemStyle.CssClass = "";
                grd_analy4.ClientSettings.Selecting.AllowRowSelect = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Saves the form. The length of the control's mask and the length of the entered text with
        /// literals must both equal the parameter mask length. After that, an empty hidden key
        /// inserts a new record and a set key updates the existing one. With a parameter mask
        /// '!!##', a control mask 'LL##' and the text 'AB12' pass both checks. Both branches reject
        /// a blank description before calling the business layer.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                IEnvelope _evelope = new Envelope();
                GL_ANALYSIS4 analy4_schema = new GL_ANALYSIS4();

                GL_PARAMETERS glparameter = new GL_PARAMETERS();
                IEnvelope _enveloper = new Envelope();
                IBLAnalysis1 ana1_1BL = new Analysis1_BL();
                DataSet palmask = (DataSet)ana1_1BL.GetParameters().GetMaster();
                string Ana1Msk = palmask.Tables[0].Rows[0]["PAR_ANALYSIS1_MSK"].ToString();
                int Ana1Length = Ana1Msk.Length;
                string Ana2Msk = palmask.Tables[0].Rows[0]["PAR_ANALYSIS2_MSK"].ToString();
                int ana2onelength = Ana2Msk.Length;
                string Ana3Msk = palmask.Tables[0].Rows[0]["PAR_ANALYSIS3_MSK"].ToString();
                string Ana4Msk = palmask.Tables[0].Rows[0]["PAR_ANALYSIS4_MSK"].ToString();
                // The Analysis 4 parameter mask sets the length every code must have.
                int ana4legth = Ana4Msk.Length;
                string Ana5Msk = palmask.Tables[0].Rows[0]["PAR_ANALYSIS5_MSK"].ToString();
                // The control's mask is emptied after a successful save, giving length 0, so
                // saving again needs New or Edit first to restore it through TopNew or BindData.
                if (analys4_code.Mask.Length == ana4legth)
                {
                    // TextWithLiterals counts the literal mask characters too, so the comparison
                    // is against the full mask length.
                    if (analys4_code.TextWithLiterals.Length == ana4legth)
                    {
                        // The code box text becomes the code for a new record, while the edit
                        // branch below replaces it with the hidden key.
                        analy4_schema.AN4_CODE = analys4_code.Text;
                        analy4_schema.AN4_DESC = analys4_desc.Text;
                        analy4_schema.AN4_ACTIVE_TAG = analys4_actv.Checked ? "1" : "0";
                        analy4_schema.AN4_CREATEDBY = UXUtilities.User_ID;
                        analy4_schema.AN4_CREATEDWHEN = DateTime.Now;
                        analy4_schema.AN4_MODIFIEDBY = UXUtilities.User_ID;
                        analy4_schema.AN4_MODIFIEDWHEN = DateTime.Now;
                        analy4_schema.AN4_CO_CODE = cocode;
                        analy4_schema.AN4_SITE_CODE = sitecode;
                        analy4_schema.AN4_TRANSFERTAG = "";
                        analy4_schema.AN4_CRM_PO_CODE = "";

                        // An empty hidden key, as left by TopNew, means the form holds a new
                        // record.
                        if (String.IsNullOrEmpty(analysis4_code.Value.ToString()))
                        {
                            try
                            {
                                if (string.IsNullOrWhiteSpace(analy4_schema.AN4_DESC))
                                {
                                    Utilities.SetMessage(lblMessage, "Description Cannot Be Empty", MessageType.Failure);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                    // The first part of this test is true for any label text,
                                    // since the text cannot be empty and null at once, so Save and
                                    // Undo are re-enabled and the user can correct the form and
                                    // retry.
                                    if (!((lblMessage.Text == "") && (lblMessage.Text == null)) || (String.IsNullOrEmpty(lblMessage.Text)))
                                    {
                                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    }
                                }
                                else
                                {
                                    _evelope.SetMaster(analy4_schema);
                                    // Result 1 is success and 0 is a duplicate code; any other
                                    // value leaves the message empty, as Page_Load set it.
                                    int result = analy4_BL.Insert(_evelope);
                                    if (result == 1)
                                    {
                                        Utilities.SetMessage(lblMessage, "Analysis 4 Added Successfully ", MessageType.Success);
                                        lblMessage.Visible = true;
                                        imgsuccess.Visible = true;
                                        GridPopulationCustomPaging("AN4_CODE", "AN4_DESC", grd_analy4, analy4_BL);
                                        grd_analy4.DataBind();
                                        // Clearing the mask and the code leaves the form blank;
                                        // the next Edit or New restores the mask.
                                        analys4_code.Mask = "";
                                        analys4_code.Text = "";
                                        analys4_code.Enabled = false;
                                        analys4_desc.Text = "";
                                        analys4_actv.Checked = false;
                                        DisableFields();
                                        //EnableFirstColumnInGridinNormalModeSaveMode
                                        grd_analy4.ClientSettings.Selecting.AllowRowSelect = true;
                                        grd_analy4.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                        // Keyboard navigation stays off after a save, unlike after
                                        // Undo.
                                        grd_analy4.ClientSettings.AllowKeyboardNavigation = false;
                                        UXUtilities.DisableSave_UndoTopControl(TopControl);


                                    }
                                    else if (result == 0)
                                    {
                                        Utilities.SetMessage(lblMessage, "Can not add duplicate records ", MessageType.Failure);
                                        lblMessage.Visible = true;
                                        imgerror.Visible = true;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLogger.AddError(ex);
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                                // A failure during insert locks the form back but keeps Save and
                                // Undo enabled.
                                DisableFields();
                                //EnableFirstColumnInGridinNormalModeSaveMode
                                grd_analy4.ClientSettings.Selecting.AllowRowSelect = true;
                                grd_analy4.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                grd_analy4.ClientSettings.AllowKeyboardNavigation = false;
                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                            }
                        }
                        else
                        {
                            try
                            {
                                // On edit the key comes from the hidden field rather than the code
                                // box, so the stored code is the one that was loaded, whatever the
                                // box shows.
                                analy4_schema.AN4_CODE = analysis4_code.Value.ToString();
                                analy4_schema.AN4_DESC = analys4_desc.Text;
                                analy4_schema.AN4_ACTIVE_TAG = analys4_actv.Checked ? "1" : "0";
                                analy4_schema.AN4_MODIFIEDBY = UXUtilities.User_ID;
                                analy4_schema.AN4_MODIFIEDWHEN = DateTime.Now;
                                if (string.IsNullOrWhiteSpace(analy4_schema.AN4_DESC))
                                {
                                    Utilities.SetMessage(lblMessage, "Description Cannot Be Empty", MessageType.Failure);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                    if (!((lblMessage.Text == "") && (lblMessage.Text == null)) || (String.IsNullOrEmpty(lblMessage.Text)))
                                    {
                                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    }
                                }
                                else
                                {
                                    IEnvelope edit_enve = new Envelope();
                                    edit_enve.SetMaster(analy4_schema);
                                    // Only result 1 is handled; any other result leaves the form
                                    // and toolbar as they were, with no message.
                                    int result = analy4_BL.Edit(edit_enve);
                                    if (result == 1)
                                    {
                                        Utilities.SetMessage(lblMessage, "Analysis 4 Updated Successfully", MessageType.Success);
                                        lblMessage.Visible = true;
                                        imgsuccess.Visible = true;
                                        GridPopulationCustomPaging("AN4_CODE", "AN4_DESC", grd_analy4, analy4_BL);
                                        grd_analy4.DataBind();
                                        analys4_code.Mask = "";
                                        analys4_code.Text = "";
                                        analys4_code.Enabled = false;
                                        analys4_desc.Text = "";
                                        analys4_actv.Checked = false;
                                        DisableFields();
                                        //EnableFirstColumnInGridinNormalModeSaveMode
                                        grd_analy4.ClientSettings.Selecting.AllowRowSelect = true;
                                        grd_analy4.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                        grd_analy4.ClientSettings.AllowKeyboardNavigation = false;
                                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLogger.AddError(ex);
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                            }
                        }
                    }
                    else
                    {
                        // Reached when the entered text with literals is shorter or longer than
                        // the parameter mask.
                        Utilities.SetMessage(lblMessage, "Code length must be equal to " + ana4legth, MessageType.Failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        if (!((lblMessage.Text == "") && (lblMessage.Text == null)) || (String.IsNullOrEmpty(lblMessage.Text)))
                        {
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                        }
                    }

                }
                else
                {
                    // Reached when the control's mask length differs from the parameter mask, for
                    // example after a save has cleared it.
                    Utilities.SetMessage(lblMessage, "Code length must be equal to " + ana4legth, MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    if (!((lblMessage.Text == "") && (lblMessage.Text == null)) || (String.IsNullOrEmpty(lblMessage.Text)))
                    {
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
        #endregion
        #region PAGE LOAD
        /// <summary>
        /// Every request sets the title and menus and clears the message and both images, so a
        /// message shows only when a handler that runs after Load sets it again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                HtmlGenericControl titlecontrol = (HtmlGenericControl)Master.FindControl("contenttitle");
                titlecontrol.InnerText = "Analysis 4";
                HtmlGenericControl contentcontrol = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcontrol.Visible = true;
                UXUtilities.ShowMenus(Master, 0, 1, 18);
                UXUtilities.ShowGroups(Master, 0);
                Utilities.SetMessage(lblMessage, "", MessageType.Information);

                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;


                if (!IsPostBack)
                {
                    // First load only: toolbar buttons this page does not use are hidden, and Save
                    // and Undo stay disabled until New or Edit.
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;

                    // The first page is fetched here the same way GridPopulationCustomPaging
                    // fetches it, using the grid's initial filter values and page settings, and is
                    // bound directly.
                    string AN4_CODE = grd_analy4.MasterTableView.Columns.FindByUniqueName("AN4_CODE").CurrentFilterValue;
                    string AN4_DESC = grd_analy4.MasterTableView.Columns.FindByUniqueName("AN4_DESC").CurrentFilterValue;
                    int pageIndex = grd_analy4.CurrentPageIndex;  //current index of page
                    int pageSize = grd_analy4.PageSize;           //total number of records to return
                    IEnvelope enve = new Envelope();
                    enve = analy4_BL.GridPopulationResult(pageIndex, pageSize, AN4_CODE, AN4_DESC);
                    DataSet ds = (DataSet)enve.GetMaster();
                    int vCount = (int)enve.GetDetail();
                    grd_analy4.DataSource = ds;
                    grd_analy4.VirtualItemCount = vCount;  //give the value of the number it will come from database which is the virutal number of count
                    grd_analy4.AllowCustomPaging = true;
                    grd_analy4.DataBind();
                    // Storing the page in ViewState is what lets BindData run on this and every
                    // later postback, because BindData checks only that the entry exists.
                    ViewState["COA"] = ds;
                    Utilities.ReportTypeAnalysisWise = 4;

                    if (grd_analy4.MasterTableView.Items.Count > 0)
                    {

                        // The first row is selected, and its code, read from the third cell,
                        // becomes the current key shown in the form.
                        grd_analy4.MasterTableView.Items[0].Selected = true;
                        analysis4_code.Value = grd_analy4.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(analysis4_code.Value.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region PAGE  PRINT
        /// <summary>
        /// Builds the setup report. Rows come from GetRptData for the current company, and the
        /// first table is renamed Analysis1 so it matches the report's data source table name.
        /// Parameters fill the footer, the company name and HeaderAnalysis 4. The report object is
        /// kept in Session under a new GUID key, and the client showAlert function receives that
        /// key.
        /// </summary>
        protected void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                IBLDepartment deptbl = new Department_BL();
                string CompanyCode = UXUtilities.CompanyCode;
                string co_Name = UXUtilities.Company_Name;
                IBLAnalysis1 ana1_1BL = new Analysis1_BL();
                DataSet masterdata = (DataSet)ana1_1BL.GetRptData(CompanyCode).GetMaster();
                CrystalDecisions.CrystalReports.Engine.ReportDocument Report = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                if (masterdata.Tables[0].Rows.Count > 0)
                {
                    masterdata.Tables[0].TableName = "Analysis1";
                    string reportPath = Server.MapPath("~/Reports/SetupReports/Analysis1.rpt");
                    Report.Load(reportPath);
                    Report.SetDataSource(masterdata);
                    string footercontent = UXUtilities.RptYearEndFooter;
                    footercontent += "Rel Build 0";
                    Report.SetParameterValue("RptFooter", footercontent);
                    Report.SetParameterValue("CompanyName", UXUtilities.Company_Name);
                    Report.SetParameterValue("HeaderAnalysis", 4);
                    string key = Guid.NewGuid().ToString();
                    // A fresh key for each print keeps earlier reports in the session from being
                    // overwritten.
                    Session[key] = Report;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + key + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here; no message is shown to the user.
                ErrorLogger.AddError(ex);
            }


        }
        #endregion

    }

}
