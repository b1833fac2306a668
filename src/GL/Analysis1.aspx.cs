/*
 * Runs a web page that lists analysis-1 codes in a server-paged grid and lets the user add, edit,
 * delete and print them through a toolbar user control. On the first request, Page_Load fills the
 * grid, selects its first row and loads that row into the detail form through BindData. The
 * selected key is kept in the hidden field analysis1_code, which the toolbar handlers read and
 * set; in TopSave_Click an empty value means insert and a set value means update. The masked code
 * box takes its input mask from the parameters record, and Save checks entered lengths against
 * that mask. The current grid page is cached in ViewState["COA"], and BindData does nothing until
 * that cache exists.
 */
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class Analysis1 : System.Web.UI.Page
    {
        /// <summary>
        /// Read from UXUtilities when the page instance is built, so once per request;
        /// TopSave_Click stamps these onto inserted records as company and site code.
        /// </summary>
        string cocode = UXUtilities.CompanyCode;
        string sitecode = UXUtilities.SiteCode;
        /// <summary>
        /// One business-layer instance per request, used for lookups, grid paging, insert, edit and
        /// delete; some handlers create their own Analysis1_BL just for parameter or report reads.
        /// </summary>
        IBLAnalysis1 analy1_BL = new Analysis1_BL();

        /// <summary>
        /// Fills the detail form for one code. It works only once ViewState["COA"] holds a grid
        /// dataset, which Page_Load and GridPopulationCustomPaging store when rows exist; a blank
        /// code, a missing cache or a lookup with no rows leaves the form unchanged. Errors are
        /// logged and shown on the message label instead of being thrown, so callers carry on after
        /// a failed load.
        /// </summary>
        private void BindData(string Ana1Code)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Ana1Code))
                {
                    DataSet ds = (DataSet)ViewState["COA"];

                    if (ds != null)
                    {
                        DataSet analy1ds = (DataSet)analy1_BL.GetAnaly1ByCode(Ana1Code).GetMaster();

                        if (analy1ds is DataSet)
                        {
                            if (analy1ds.Tables[0].Rows.Count > 0)
                            {
                                // The mask is taken from the parameter mask, so its length matches
                                // what TopSave_Click compares Mask.Length with.
                                DataSet dsparam = (DataSet)analy1_BL.GetParameters().GetMaster();
                                // Example: a parameter mask of "!!^#" becomes "LLl#"; each
                                // replacement swaps one character for one, so the length stays 4.
                                this.analys1_code.Mask = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS1_MSK"].ToString().Replace("!", "L").Replace("^", "l");
                                this.analys1_code.TextWithLiterals = analy1ds.Tables[0].Rows[0]["AN1_CODE"].ToString();
                                this.analys1_desc.Text = analy1ds.Tables[0].Rows[0]["AN1_DESC"].ToString();

                                // Only the stored string "1" ticks the box; any other value, empty
                                // included, clears it.
                                if (analy1ds.Tables[0].Rows[0]["AN1_ACTIVE_TAG"].ToString() == "1")
                                {
                                    this.analys1_actv.Checked = true;
                                }
                                else
                                {
                                    this.analys1_actv.Checked = false;
                                }
                            }
                        }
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
        /// Switches to edit mode: the grid is disabled so the selected row can't change while the
        /// form is being edited, and every form field becomes writable. Callers editing an existing
        /// row set the code box back to read-only afterwards.
        /// </summary>
        private void EnableFields()
        {
                this.grd_analy1.Enabled = false;
                this.analys1_actv.Enabled = true;
                this.analys1_desc.ReadOnly = false;
                this.analys1_code.ReadOnly = false;
                this.analys1_code.Enabled = true;
        }

        /// <summary>
        /// Switches back to browse mode. The code box's Enabled flag is left as it is; the save
        /// paths set it to false themselves.
        /// </summary>
        private void DisableFields()
        {
                this.grd_analy1.Enabled = true;
                this.analys1_code.ReadOnly = true;
                this.analys1_actv.Enabled = false;
                this.analys1_desc.ReadOnly = true;
        }

        /// <summary>
        /// Each request builds a new page object, so the toolbar handlers have to be wired again on
        /// every request; this happens in Init, before Load and postback event handling.
        /// </summary>
        protected override void OnInit(System.EventArgs e)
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

        /// <summary>
        /// Puts the selected record into edit mode. It needs a key in the hidden field; it reloads
        /// the record, unlocks the form, and turns off grid row clicks, selection styling, resizing
        /// and keyboard navigation so the user stays on this row until Save or Undo. With no key it
        /// shows an error and disables Save and Undo.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // analysis1_code is the hidden field holding the selected key; analys1_code is the
                // masked entry box.
                if (!string.IsNullOrEmpty(this.analysis1_code.Value.ToString()))
                {
                            this.analys1_code.TextWithLiterals = analysis1_code.Value;
                            EnableFields();
                            // The code box is locked again right after EnableFields opened it: the
                            // update path in TopSave_Click takes AN1_CODE from the hidden field,
                            // so a changed code box would not be saved.
                            this.analys1_code.ReadOnly = true;
                            this.grd_analy1.ClientSettings.ClientEvents.OnRowClick = "";
                            this.grd_analy1.SelectedItemStyle.CssClass = "";
                            this.grd_analy1.ClientSettings.Resizing.AllowColumnResize = false;
                            this.grd_analy1.ClientSettings.Selecting.AllowRowSelect = false;
                            this.grd_analy1.ClientSettings.AllowKeyboardNavigation = false;
                    BindData(this.analysis1_code.Value.ToString());

                    // FindItemByKeyValue gives null when the code is not among the grid's loaded
                    // items; the type test then skips reselection.
                    GridDataItem item = grd_analy1.MasterTableView.FindItemByKeyValue("AN1_CODE", this.analysis1_code.Value.ToString());
                    if (item is GridDataItem)
                    {
                        item.Selected = true;
                    }
                }

                else
                {
                    Utilities.SetMessage(lblMessage, "Please select record", MessageType.Error);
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
        /// Deletes the record named by the hidden field. Result 1 counts as success and result 3 as
        /// a refusal; any other value shows no message and leaves the page as it was.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {


                if (!string.IsNullOrEmpty(this.analysis1_code.Value.ToString()))
                {
                    string id = this.analysis1_code.Value.ToString();
                        int k = analy1_BL.DeleteAnalysis1(this.analysis1_code.Value.ToString());
                        if (k == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Analysis 1 Deleted Successfully ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            TopControl.TopEditEnabled = true;
                            TopControl.TopNewEnabled = true;
                            // Both column filters are cleared before the reload, so the grid asks
                            // for its current page with no filtering.
                            this.grd_analy1.MasterTableView.Columns.FindByUniqueName("AN1_CODE").CurrentFilterValue = "";
                            this.grd_analy1.MasterTableView.Columns.FindByUniqueName("AN1_DESC").CurrentFilterValue = "";

                            // GridPopulationCustomPaging only sets the data source; the DataBind
                            // that follows renders the rows.
                            GridPopulationCustomPaging("AN1_CODE", "AN1_DESC", this.grd_analy1, analy1_BL);
                            grd_analy1.DataBind();

                            DisableFields();

                            // The first remaining row becomes the new selection and is loaded into
                            // the form. If the reload returned no rows, the paging method has
                            // already cleared the hidden field and the form.
                            if (grd_analy1.MasterTableView.Items.Count > 0)
                            {
                                this.grd_analy1.MasterTableView.Items[0].Selected = true;
                                // The key is read from the row's third cell text.
                                this.analysis1_code.Value = grd_analy1.MasterTableView.Items[0].Cells[2].Text.ToString();
                                BindData(analysis1_code.Value.ToString());

                            }

                        }
                        // Result 3 is reported as a refusal to delete this code.
                        if (k == 3)
                        {
                            Utilities.SetMessage(lblMessage, "This analysis code can not be deleted",
                                MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                }

                else
                {
                    Utilities.SetMessage(lblMessage, "Please select record", MessageType.Error);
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
        /// Throws away unsaved edits by reloading the selected record. If several rows are selected
        /// the last one sets the key; with none, the hidden field keeps its value, and the resize,
        /// select and keyboard settings are restored only inside the loop, so only when a row is
        /// selected.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (GridDataItem dataItem in grd_analy1.SelectedItems)
                {
                    this.analysis1_code.Value = dataItem["AN1_CODE"].Text;
                    this.grd_analy1.ClientSettings.Resizing.AllowColumnResize = true;
                    this.grd_analy1.ClientSettings.Selecting.AllowRowSelect = true;
                    this.grd_analy1.ClientSettings.AllowKeyboardNavigation = true;
                }
                // Row clicks are switched back on whether or not a row was selected.
                this.grd_analy1.ClientSettings.ClientEvents.OnRowClick = "RowClick";

                DisableFields();

                // Reloads the stored values over any edits. After New the hidden field is empty,
                // so nothing is loaded and the cleared form stays as it is.
                BindData(this.analysis1_code.Value);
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
        /// Prepares a blank form for a new record. Clearing the hidden field is what makes
        /// TopSave_Click take the insert path.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                EnableFields();
                UXUtilities.ClearFields(null,
                    new RadTextBox[] { this.analys1_desc },
                    null, null, null, null,
                     new CheckBox[] { this.analys1_actv });

                GL_PARAMETERS gl_parameters_schema = new GL_PARAMETERS();
                IEnvelope businessobj = new Envelope();

                IBLAnalysis1 gl_paramBL = new Analysis1_BL();
                DataSet dsParam = (DataSet)gl_paramBL.GetParameters().GetMaster();

                // Here the replacements run one after another, unlike the else-if chain in
                // Page_Load: "!!^#" becomes "LLl#". A mask with none of the four characters leaves
                // the code box's mask unchanged, and that mask may have been emptied by an earlier
                // save.
                string ms = dsParam.Tables[0].Rows[0]["PAR_ANALYSIS1_MSK"].ToString();
                string hk = "";
                if (ms.Contains('!'))
                {
                    ms = ms.Replace('!', 'L');
                    this.analys1_code.Mask = ms;
                }
                if (ms.Contains('^'))
                {
                    ms = ms.Replace('^', 'l');
                    this.analys1_code.Mask = ms;
                }
                if (ms.Contains('#'))
                {
                    this.analys1_code.Mask = ms;
                }
                if (ms.Contains('a'))
                {
                    this.analys1_code.Mask = ms;
                }

                this.analysis1_code.Value = "";
                // New records start out active.
                this.analys1_actv.Checked = true;
                this.analys1_code.Text = "";
                this.grd_analy1.ClientSettings.ClientEvents.OnRowClick = "";
                this.grd_analy1.SelectedItemStyle.CssClass = "";
                // Row selection is turned off so a grid click can't load another record over the
                // new entry.
                this.grd_analy1.ClientSettings.Selecting.AllowRowSelect = false;
                UXUtilities.EnableSave_Undo(TopControl);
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
        /// Validates the form and then inserts or updates. The parameters are read again on every
        /// save; the raw analysis-1 mask length is the required length for both the mask now in the
        /// code box and the entered value.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                IEnvelope envBusinObj = new Envelope();
                GL_ANALYSIS1 glAnalysis1Schema = new GL_ANALYSIS1();

                IBLAnalysis1 gl_paramBL = new Analysis1_BL();
                GL_PARAMETERS param = new GL_PARAMETERS();
                IEnvelope paramBO = new Envelope();
                DataSet dsParam = (DataSet)gl_paramBL.GetParameters().GetMaster();

                string mask = dsParam.Tables[0].Rows[0]["PAR_ANALYSIS1_MSK"].ToString();
                // Replacing mask characters never changes the length, so the raw mask length can
                // be compared with the converted mask in the box.
                int length = mask.Length;
                string paramMask = dsParam.Tables[0].Rows[0]["PAR_ANALYSIS2_MSK"].ToString();
                string paramMask2 = dsParam.Tables[0].Rows[0]["PAR_ANALYSIS3_MSK"].ToString();
                string paramMask3 = dsParam.Tables[0].Rows[0]["PAR_ANALYSIS4_MSK"].ToString();
                string paramMask4 = dsParam.Tables[0].Rows[0]["PAR_ANALYSIS5_MSK"].ToString();

                // The box must be carrying a mask of the required length. Example: with the
                // parameter mask "##-##" (length 5), a successful save sets the box's mask to "",
                // so Mask.Length is 0 and Save reports the length error until New or a record load
                // sets the mask again.
                if (analys1_code.Mask.Length == length)
                {
                    // The entered value, counted with the mask's literal characters, must have
                    // exactly as many characters as the parameter mask.
                    if (analys1_code.TextWithLiterals.Length == length)
                    {
                        glAnalysis1Schema.AN1_CRM_DONORCODE = this.analys1_desc.Text;
                        glAnalysis1Schema.AN1_CODE = this.analys1_code.Text;
                        glAnalysis1Schema.AN1_DESC = this.analys1_desc.Text;

                        glAnalysis1Schema.AN1_ACTIVE_TAG = this.analys1_actv.Checked ? "1" : "0";

                        // Created and modified fields both get the current user and time; the
                        // update path below sets the modified pair again on the same object.
                        glAnalysis1Schema.AN1_CREATEDBY = UXUtilities.User_ID;
                        glAnalysis1Schema.AN1_CREATEDWHEN = DateTime.Now;
                        glAnalysis1Schema.AN1_MODIFIEDBY = UXUtilities.User_ID;
                        glAnalysis1Schema.AN1_MODIFIEDWHEN = DateTime.Now;
                        glAnalysis1Schema.AN1_CO_CODE = cocode;
                        glAnalysis1Schema.AN1_SITE_CODE = sitecode;
                        // Donor code and transfer tag are stored empty, replacing the description
                        // copied into the donor code above.
                        glAnalysis1Schema.AN1_CRM_DONORCODE = "";
                        glAnalysis1Schema.AN1_TRANSFERTAG = "";


                        // An empty hidden field means a new record (after New); otherwise the
                        // record named by the hidden field is updated.
                        if (string.IsNullOrEmpty(this.analysis1_code.Value.ToString()))
                        {
                            try
                            {
                                // On the insert path a blank description is handled without an
                                // exception: Save and Undo stay available, New, Edit and Delete
                                // are blocked, and the error is shown.
                                if (string.IsNullOrWhiteSpace(glAnalysis1Schema.AN1_DESC))
                                {
                                    TopControl.TopUndoEnabled = true;
                                    TopControl.TopSaveEnabled = true;
                                    TopControl.TopNewEnabled = false;
                                    TopControl.TopEditEnabled = false;
                                    TopControl.TopDeleteEnabled = false;

                                    Utilities.SetMessage(lblMessage, "Description Cannot Be Empty", MessageType.Error);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;

                                    if ((lblMessage.Text != "" && lblMessage.Text != null) || string.IsNullOrEmpty(lblMessage.Text))
                                    {
                                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    }

                                }
                                else
                                {
                                    envBusinObj.SetMaster(glAnalysis1Schema);
                                    // Insert result 1 means added and 0 means duplicate; any other
                                    // value shows no message and leaves the form open for editing.
                                    int t = analy1_BL.Insert(envBusinObj);
                                    if (t == 1)
                                    {
                                        Utilities.SetMessage(lblMessage, "Analysis 1 Added Successfully ", MessageType.Success);
                                        lblMessage.Visible = true;
                                        imgsuccess.Visible = true;

                                        GridPopulationCustomPaging("AN1_CODE",
                                            "AN1_DESC", this.grd_analy1, analy1_BL);

                                        grd_analy1.DataBind();
                                        // After a successful insert the form is cleared and
                                        // locked, and the mask is emptied; a later Save without
                                        // New or a record load then fails the mask-length check.
                                        this.analys1_code.Mask = "";
                                        this.analys1_code.Text = "";
                                        this.analys1_code.Enabled = false;
                                        this.analys1_desc.Text = "";
                                        this.analys1_actv.Checked = false;

                                        DisableFields();
                                        this.grd_analy1.ClientSettings.Selecting.AllowRowSelect = true;
                                        this.grd_analy1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                        this.grd_analy1.ClientSettings.AllowKeyboardNavigation = false;
                                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                                    }
                                    else if (t == 0)
                                    {
                                        Utilities.SetMessage(lblMessage, "Can not add duplicate records ", MessageType.Error);
                                        lblMessage.Visible = true;
                                        imgerror.Visible = true;
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                ErrorLogger.AddError(ex);
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;

                                // After an insert error, Save and Undo stay enabled while the
                                // description and active box become read-only.
                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                                this.analys1_desc.ReadOnly = true;
                                this.analys1_actv.Enabled = false;
                            }
                        }
                        else
                        {

                            try
                            {
                                // The update key comes from the hidden field, not the code box, so
                                // this path cannot change a stored code.
                                glAnalysis1Schema.AN1_CODE = this.analysis1_code.Value.ToString();
                                glAnalysis1Schema.AN1_DESC = this.analys1_desc.Text;

                                glAnalysis1Schema.AN1_ACTIVE_TAG = this.analys1_actv.Checked ? "1" : "0";

                                glAnalysis1Schema.AN1_MODIFIEDBY = UXUtilities.User_ID;
                                glAnalysis1Schema.AN1_MODIFIEDWHEN = DateTime.Now;

                                // A blank description is thrown so the catch below logs it, shows
                                // its text and keeps Save and Undo enabled.
                                if (string.IsNullOrWhiteSpace(glAnalysis1Schema.AN1_DESC))
                                    throw new Exception("Description Cannot Be Empty");

                                IEnvelope updBusObj = new Envelope();
                                updBusObj.SetMaster(glAnalysis1Schema);

                                // Only result 1 is reported; any other result leaves the form in
                                // edit mode without a message.
                                int c = analy1_BL.Edit(updBusObj);
                                if (c == 1)
                                {
                                    Utilities.SetMessage(lblMessage, "Analysis 1 Updated Successfully",
                                        MessageType.Success);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = true;
                                    GridPopulationCustomPaging("AN1_CODE",
                                        "AN1_DESC", this.grd_analy1, analy1_BL);

                                    grd_analy1.DataBind();
                                    this.analys1_code.Mask = "";
                                    this.analys1_code.Text = "";
                                    this.analys1_code.Enabled = false;
                                    this.analys1_desc.Text = "";
                                    this.analys1_actv.Checked = false;
                                    DisableFields();
                                    this.grd_analy1.ClientSettings.Selecting.AllowRowSelect = true;
                                    this.grd_analy1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                    this.grd_analy1.ClientSettings.AllowKeyboardNavigation = false;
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
                        // Reached when the entered code, literals included, is shorter or longer
                        // than the parameter mask.
                        Utilities.SetMessage(lblMessage, "Code length must be equal to " + length, MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;

                        if ((lblMessage.Text != "" && lblMessage.Text != null) || string.IsNullOrEmpty(lblMessage.Text))
                        {
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                        }
                    }
                }
                else
                {
                    // Reached when the code box's mask length differs from the parameter mask, for
                    // example after a save emptied it.
                    Utilities.SetMessage(lblMessage, "Code length must be equal to " + length, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    if ((lblMessage.Text != "" && lblMessage.Text != null) || string.IsNullOrEmpty(lblMessage.Text))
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


        /// <summary>
        /// On every request, sets the page title, menus and groups and resets the message and
        /// icons. On the first request only, it also sets the code mask, trims the toolbar, loads
        /// the first grid page and loads its first row into the form.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                contenttitle.InnerText = "Analysis 1";

                HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcolumn.Visible = true;

                UXUtilities.ShowMenus(Master, 0, 1, 15);
                UXUtilities.ShowGroups(Master, 0);

                // The message is cleared on every request; toolbar handlers run after Load and set
                // it again, so a message lasts for one response.
                Utilities.SetMessage(lblMessage, "", MessageType.Information);

                this.imgsuccess.Visible = false;
                this.imgerror.Visible = false;
                this.imgerror.Visible = false;

                if (!IsPostBack)
                {
                    GL_PARAMETERS glparameters = new GL_PARAMETERS();
                    IEnvelope envbusiness = new Envelope();

                    IBLAnalysis1 gl_paramBL = new Analysis1_BL();
                    DataSet dsParam = (DataSet)gl_paramBL.GetParameters().GetMaster();

                    string mask = dsParam.Tables[0].Rows[0]["PAR_ANALYSIS1_MSK"].ToString();
                    // Only the first matching rule in this else-if chain applies: "!!^#" becomes
                    // "LL^#" here, while BindData and TopNew_Click would give "LLl#". The length
                    // is the same in every case.
                    if (mask.Contains('!'))
                    {
                        string NewMask = mask.Replace('!', 'L');
                        this.analys1_code.Mask = NewMask;
                        
                    }
                    else if (mask.Contains('^'))
                    {
                        string NewMask2 = mask.Replace('^', 'l');
                        this.analys1_code.Mask = NewMask2;
                    }
                    else if (mask.Contains('#'))
                    {
                        this.analys1_code.Mask = mask;
                    }
                    else if (mask.Contains('a'))
                    {
                        this.analys1_code.Mask = mask;
                    }

                    // Toolbar buttons this page does not use are hidden, and Save and Undo start
                    // disabled until New or Edit turns them on.
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;

                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;

                    string FilterColumn_Code = grd_analy1.MasterTableView.Columns.FindByUniqueName("AN1_CODE").CurrentFilterValue;
                    string FilterColumn_Desc = grd_analy1.MasterTableView.Columns.FindByUniqueName("AN1_DESC").CurrentFilterValue;

                    int DataSetCurrentPageIndex = grd_analy1.CurrentPageIndex;
                    int DataSetPageSize = grd_analy1.PageSize;

                    IEnvelope clsenv = new Envelope();
                    // GridPopulationResult returns one page of rows as the master and the total
                    // matching count as the detail. With custom paging, VirtualItemCount lets the
                    // grid show pages for every row while holding only one page: 45 matches with
                    // page size 10 gives 5 pages but binds 10 rows.
                    clsenv = analy1_BL.GridPopulationResult(DataSetCurrentPageIndex, DataSetPageSize, FilterColumn_Code, FilterColumn_Desc);
                    DataSet ds = (DataSet)clsenv.GetMaster();

                    int totalRows = (int)clsenv.GetDetail();

                    grd_analy1.DataSource = ds;
                    grd_analy1.VirtualItemCount = totalRows;
                    grd_analy1.AllowCustomPaging = true;
                    grd_analy1.DataBind();
                    // Caching the dataset here is what lets BindData run below and in later
                    // handlers.
                    ViewState["COA"] = ds;
                
                    Utilities.ReportTypeAnalysisWise = 1;

                    if (grd_analy1.MasterTableView.Items.Count > 0)
                    {
                        // Selects the first row and loads it so the form starts filled rather than
                        // empty.
                        this.grd_analy1.MasterTableView.Items[0].Selected = true;
                        this.analysis1_code.Value = grd_analy1.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(analysis1_code.Value.ToString());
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
        /// Runs whenever the grid needs data, such as on paging or filtering. Each time it
        /// registers a client startup call to ClearValues() and then sets the data source; the grid
        /// binds itself after this event, so no DataBind call is made here.
        /// </summary>
        protected void grd_analy1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);

                GridPopulationCustomPaging("AN1_CODE", "AN1_DESC", this.grd_analy1, analy1_BL);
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
        /// The two string parameters are column unique names, not filter values; the filter values,
        /// page index and page size are read from the grid itself. Only the data source and virtual
        /// count are set, so callers outside NeedDataSource must call DataBind themselves.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLAnalysis1 _bls)
        {
            try
            {
                IEnvelope clsenv = new Envelope();
                string FilterColumn_Code = FilterColumnCode;
                string FilterColumn_Desc = FilterColumnDescri;
                string FilterColumn_Code1 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumn_Code).CurrentFilterValue;
                string FilterColumn_Desc2 = GridID.MasterTableView.Columns.FindByUniqueName(FilterColumn_Desc).CurrentFilterValue;
                int DataSetCurrentPageIndex = GridID.CurrentPageIndex;
                int DataSetPageSize = GridID.PageSize;
                clsenv = _bls.GridPopulationResult(DataSetCurrentPageIndex, DataSetPageSize, FilterColumn_Code1, FilterColumn_Desc2);
                DataSet ds = (DataSet)clsenv.GetMaster();

                // When the page has rows, the dataset is also cached in ViewState for BindData.
                if (ds.Tables[0].Rows.Count > 0)
                {

                    int totalRows = (int)clsenv.GetDetail();
                    GridID.VirtualItemCount = totalRows;
                    GridID.AllowPaging = true;
                    GridID.AllowCustomPaging = true;
                    GridID.DataSource = ds;
                    ViewState["COA"] = ds;
                }
                else
                {
                    // With no rows, the form is cleared, the code box is emptied, unmasked and
                    // disabled, the active box ends unchecked, and the hidden field is emptied.
                    // ViewState["COA"] keeps its earlier dataset, and BindData with an empty code
                    // returns without doing anything.
                    UXUtilities.ClearFields(null,
                      new RadTextBox[] { this.analys1_desc },
                      null, null, null, null,
                       new CheckBox[] { this.analys1_actv });
                    this.analys1_code.Mask = string.Empty;
                    this.analys1_code.Text = string.Empty;
                    analysis1_code.Value = "";
                    this.analysis1_code.Value = string.Empty;

                    this.analys1_actv.Checked = true;
                    this.analys1_code.Text = "";
                    this.analys1_code.Text = analysis1_code.Value;
                    this.analys1_code.Enabled = false;
                    this.analys1_desc.Text = string.Empty;
                    this.analys1_actv.Checked = false;
                    BindData(analysis1_code.Value.Trim());

                    // The empty dataset and its count are still assigned so the grid shows no rows
                    // rather than the previous page.
                    int totalRows = (int)clsenv.GetDetail();
                    GridID.VirtualItemCount = totalRows;
                    GridID.AllowPaging = true;
                    GridID.AllowCustomPaging = true;
                    GridID.DataSource = ds;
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
        /// Builds the analysis-1 report for the current company and hands it to the browser. The
        /// loaded report object is stored in Session under a new GUID, and only that key is passed
        /// to the client function showAlert. Exceptions are only logged here; no message is shown.
        /// </summary>
        protected void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                IBLDepartment deptBl = new Department_BL();
                string strCocode = UXUtilities.CompanyCode;
                string strCompName = UXUtilities.Company_Name;

                
                IBLAnalysis1 _blAnaly1 = new Analysis1_BL();

                DataSet dsRpt = (DataSet)_blAnaly1.GetRptData(strCocode).GetMaster();

                CrystalDecisions.CrystalReports.Engine.ReportDocument crystalReport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                
                if (dsRpt.Tables[0].Rows.Count > 0)
                {
                    // The first table is renamed before binding so the report receives it under
                    // that name.
                    dsRpt.Tables[0].TableName = "Analysis1";
                    string strPath = Server.MapPath("~/Reports/SetupReports/Analysis1.rpt");
                    crystalReport.Load(strPath);
                    crystalReport.SetDataSource(dsRpt);
                    string footer = UXUtilities.RptYearEndFooter;
                    // The footer parameter is the year-end footer text followed by a fixed build
                    // label.
                    footer += "Rel Build 0";
                    crystalReport.SetParameterValue("RptFooter", footer);
                    crystalReport.SetParameterValue("CompanyName", UXUtilities.Company_Name);
                    crystalReport.SetParameterValue("HeaderAnalysis",1);

                    var guid = Guid.NewGuid().ToString();
                    // Each print adds another Session entry holding a full report object under its
                    // own key.
                    Session[guid] = crystalReport;
                    ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showAlert", "showAlert('" + guid + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record Found for the given criteria ",
                                                         MessageType.Error);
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
