/*
 * Maintains Analysis 2 codes in a web form: a paged Telerik grid lists the codes, and a detail
 * panel with a masked code box, a description and an active checkbox shows or edits one record. A
 * hidden field holds the key of the selected record: Edit and Delete need it, BindData loads the
 * detail panel from it, and Save inserts when it is empty and updates when it is set. TopControl's
 * toolbar events are wired in OnInit. The grid is filled through GridPopulationCustomPaging, which
 * asks the business layer for one page of rows plus a total count. The code mask comes from the
 * PAR_ANALYSIS2_MSK parameter, with '!' turned into 'L' and '^' into 'l' before it reaches the
 * masked box.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using alroRex.UserControls;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using iSherp_Core.GL;
using GLSetup;
using Telerik.Web.UI;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace alroRex.GL
{
    public partial class Analysis2 : Page
    {
        /// <summary>
        /// These values are read once when the page object is created, and ASP.NET builds a new
        /// page for each request, so each postback takes the current company and site codes; Save
        /// stamps both on new records.
        /// </summary>
        private string cocode = UXUtilities.CompanyCode;//******** CoCode********//
        private string sitecode = UXUtilities.SiteCode;//******* Site Code ********//
        /// <summary>
        /// One business-layer object serves lookup by code, insert, edit, delete and paged grid
        /// queries for all handlers within one request.
        /// </summary>
        private IBLAnalysis2 analy2_BL = new Analysis2_BL();

        #region Page Events
        /// <summary>
        /// Handlers must be attached on every request, postbacks included, because event
        /// subscriptions are not kept between requests; attaching them here lets toolbar clicks
        /// reach the Top*_Click methods in the postback event phase.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        /// <summary>
        /// Fills the detail panel for one code. It does nothing for a blank code, and also does
        /// nothing unless ViewState holds the grid DataSet saved on first load, so it has no effect
        /// before Page_Load has run once without a postback. Failures are logged and shown in
        /// lblMessage rather than thrown.
        /// </summary>
        void BindData(string Ana2Code)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Ana2Code))
                {
                    DataSet _temptbl = (DataSet)ViewState["COA"];
                    if (_temptbl != null)
                    {
                        // Only the first row of the lookup is used; an empty result leaves the
                        // fields as they were.
                        DataSet filterrow = (DataSet)analy2_BL.GetAnaly2ByCode(Ana2Code).GetMaster();
                        if (filterrow != null) if (filterrow.Tables[0].Rows.Count > 0)
                            {
                                // The mask is taken from the parameter mask, so its length matches
                                // what TopSave_Click compares Mask.Length with.
                                DataSet dsparam = (DataSet)new Analysis1_BL().GetParameters().GetMaster();
                                // Each replacement swaps one character for one, for example '!!##'
                                // becomes 'LL##', four characters either way.
                                analys2_code.Mask = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS2_MSK"].ToString().Replace("!", "L").Replace("^", "l");
                                analys2_code.TextWithLiterals = filterrow.Tables[0].Rows[0]["AN2_CODE"].ToString();
                                analys2_desc.Text = filterrow.Tables[0].Rows[0]["AN2_DESC"].ToString();
                                // Any stored tag other than "1", including an empty value, shows
                                // as inactive.
                                if (filterrow.Tables[0].Rows[0]["AN2_ACTIVE_TAG"].ToString() == "1")
                                    analys2_actv.Checked = true;
                                else
                                    analys2_actv.Checked = false;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Editing mode disables the grid so the selection cannot move while a record is being
        /// changed; Edit locks the code box again right after calling this, so only New leaves the
        /// code editable.
        /// </summary>
        void EnableFields()
        {
            grd_analy2.Enabled = false;
            analys2_actv.Enabled = true;
            analys2_desc.ReadOnly = false;
            analys2_code.ReadOnly = false;
            analys2_code.Enabled = true;
        }
        /// <summary>
        /// Browse mode makes the code box read-only but leaves its Enabled state as the caller set
        /// it.
        /// </summary>
        void DisableFields()
        {
            grd_analy2.Enabled = true;
            analys2_code.ReadOnly = true;
            analys2_actv.Enabled = false;
            analys2_desc.ReadOnly = true;
        }
        /// <summary>
        /// Five toolbar events are mapped here, each to its own handler.
        /// </summary>
        void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);

        }
        #endregion
        #region Top Events
        /// <summary>
        /// Starts editing the selected record. The key comes from the hidden field, so a record
        /// must already be selected; otherwise the user is asked to select one and Save and Undo
        /// stay disabled.
        /// </summary>
        void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(analysis2_code.Value.ToString()))
                {
                    EnableFields();
                    // The code is the record's key, and Save's update path takes the key from the
                    // hidden field, so the box stays locked while editing.
                    analys2_code.ReadOnly = true;
                    // Row clicks, selection, resizing and keyboard navigation are turned off so
                    // the user cannot switch records mid-edit; Undo and a successful Save turn row
                    // clicks and selection back on.
                    grd_analy2.ClientSettings.ClientEvents.OnRowClick = "";
                    grd_analy2.SelectedItemStyle.CssClass = "";
                    grd_analy2.ClientSettings.Resizing.AllowColumnResize = false;
                    grd_analy2.ClientSettings.Selecting.AllowRowSelect = false;
                    grd_analy2.ClientSettings.AllowKeyboardNavigation = false;
                    // Reloading the stored values also restores the mask if an earlier update
                    // cleared it.
                    BindData(analysis2_code.Value.ToString());
                    // The grid row with this key is re-selected so it stays highlighted; if that
                    // row is not on the current page, nothing is selected.
                    GridDataItem gdi = (GridDataItem)grd_analy2.MasterTableView.FindItemByKeyValue("AN2_CODE", analysis2_code.Value.ToString());

                    if (gdi != null)
                    {
                        gdi.Selected = true;
                    }

                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Please select record", MessageType.failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Abandons changes: the key is taken from the grid's selected row, the grid is
        /// reactivated, and BindData reloads the stored values over anything typed.
        /// </summary>
        void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {

                // With several selected rows the last one wins; with none, the hidden field keeps
                // its current key, which is empty after New, so BindData then does nothing.
                foreach (GridDataItem item in grd_analy2.SelectedItems)
                {
                    analysis2_code.Value = item["AN2_CODE"].Text;
                    grd_analy2.ClientSettings.Resizing.AllowColumnResize = true;
                    grd_analy2.ClientSettings.Selecting.AllowRowSelect = true;
                    grd_analy2.ClientSettings.AllowKeyboardNavigation = true;
                }
                // RowClick is set whether or not a row was selected, so row clicks work again
                // either way.
                grd_analy2.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                DisableFields();
                BindData(analysis2_code.Value);
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Deletes the selected record through the business layer, which answers with a code: 1
        /// means deleted and 3 means the code may not be deleted. Any other value leaves the page
        /// without a message.
        /// </summary>
        void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(analysis2_code.Value.ToString()))
                {
                    string DepartmentCode = analysis2_code.Value.ToString();
                    int allowdelete = analy2_BL.DeleteAnalysis2(analysis2_code.Value.ToString());
                    if (allowdelete == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Analysis 2 Deleted Successfully ", MessageType.success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        TopControl.TopEditEnabled = true;
                        TopControl.TopNewEnabled = true;
                        // Filters are cleared before the grid is refilled, so the list is
                        // unfiltered after a delete.
                        grd_analy2.MasterTableView.Columns.FindByUniqueName("AN2_CODE").CurrentFilterValue = "";
                        grd_analy2.MasterTableView.Columns.FindByUniqueName("AN2_DESC").CurrentFilterValue = "";
                        // GridPopulationCustomPaging only sets DataSource, so the grid is bound
                        // explicitly here because this runs outside NeedDataSource.
                        GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2, analy2_BL);
                        grd_analy2.DataBind();
                        DisableFields();
                        // The first row of the refreshed page becomes the new selection; its cell
                        // at index 2 is read as the code and loaded into the detail panel. An
                        // empty grid skips this step.
                        if (grd_analy2.MasterTableView.Items.Count > 0)
                        {
                            grd_analy2.MasterTableView.Items[0].Selected = true;
                            analysis2_code.Value = grd_analy2.MasterTableView.Items[0].Cells[2].Text.ToString();
                            BindData(analysis2_code.Value.ToString());
                        }

                    }
                    if (allowdelete == 3)
                    {
                        Utilities.SetMessage(lblMessage, "This analysis code can not be deleted", MessageType.failure);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Please select record", MessageType.failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Prepares the form for a new record; clearing the hidden field further down is what sends
        /// the next Save down the insert path.
        /// </summary>
        void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                EnableFields();
                // Only the description box and the active checkbox go to ClearFields; the code box
                // is emptied further down.
                UXUtilities.ClearFields(null, new[] { this.analys2_desc }, null, null, null, null, new[] { this.analys2_actv });

                GL_PARAMETERS master = new GL_PARAMETERS();
                IEnvelope env = new Envelope();
                IBLAnalysis1 analysis1 = new Analysis1_BL();
                DataSet dsparam = (DataSet)analysis1.GetParameters().GetMaster();
                // The replacements run in sequence, so a mask holding both '!' and '^' gets both
                // swapped: '!^##' becomes 'L^##' and then 'Ll##'. When the mask contains none of
                // '!', '^', '#' or 'a', the box keeps the mask it already had.
                string analyb = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS2_MSK"].ToString();
                string reversemask = "";
                if (analyb.Contains("!"))
                {
                    analyb = analyb.Replace("!", "L");
                    analys2_code.Mask = analyb;
                }
                if (analyb.Contains("^"))
                {
                    analyb = analyb.Replace("^", "l");
                    analys2_code.Mask = analyb;
                }
                if (analyb.Contains("#"))
                {
                    analys2_code.Mask = analyb;
                }
                if (analyb.Contains("a"))
                {
                    analys2_code.Mask = analyb;
                }
                // An empty key routes Save to Insert.
                analysis2_code.Value = "";
                // New records default to active.
                analys2_actv.Checked = true;
                analys2_code.Text = "";
                analys2_actv.Checked = true;
                // Row clicks and selection are switched off so the user cannot pick another row
                // while entering a new record.
                grd_analy2.ClientSettings.ClientEvents.OnRowClick = "";
                grd_analy2.SelectedItemStyle.CssClass = "";
                grd_analy2.ClientSettings.Selecting.AllowRowSelect = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
        /// <summary>
        /// Validates and stores the detail panel. Two length checks come first: the box's mask must
        /// be as long as the raw PAR_ANALYSIS2_MSK, and so must the entered code with literals. It
        /// then inserts when the hidden key is empty and edits otherwise, and an empty description
        /// blocks either path.
        /// </summary>
        void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                IEnvelope analy2 = new Envelope();
                GL_ANALYSIS2 glanaly2 = new GL_ANALYSIS2();
                GL_PARAMETERS master = new GL_PARAMETERS();
                IEnvelope env = new Envelope();
                IBLAnalysis1 analysis1 = new Analysis1_BL();
                DataSet dsparam = (DataSet)analysis1.GetParameters().GetMaster();
                string analyb = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS1_MSK"].ToString();
                int mask1length = analyb.Length;
                string analyc = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS2_MSK"].ToString();
                int mask2length = analyc.Length;
                string analyd = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS3_MSK"].ToString();
                string analye = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS4_MSK"].ToString();
                string analyf = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS5_MSK"].ToString();
                // Example: a parameter of '!!##' has length 4 and the box mask 'LL##' is also 4,
                // so this check passes; a mask of "" fails it.
                if (analys2_code.Mask.Length == mask2length)
                {
                    // The code with literals must fill the mask: with a four-character mask only a
                    // four-character value passes, and any other length gives "Code length must be
                    // equal to 4".
                    if (analys2_code.TextWithLiterals.Length == mask2length)
                    {

                        // On insert the key is the box's Text; the update path below overwrites it
                        // with the hidden key.
                        glanaly2.AN2_CODE = analys2_code.Text;
                        glanaly2.AN2_DESC = analys2_desc.Text;
                        #region active
                        glanaly2.AN2_ACTIVE_TAG = analys2_actv.Checked ? "1" : "0";
                        #endregion
                        glanaly2.AN2_CREATEDBY = UXUtilities.User_ID;
                        // Creation and modification stamps use the web server's local clock, and
                        // start and end dates are both set to the same current time.
                        glanaly2.AN2_CREATEDWHEN = System.DateTime.Now;
                        glanaly2.AN2_MODIFIEDBY = UXUtilities.User_ID;
                        glanaly2.AN2_MODIFIEDWHEN = System.DateTime.Now;
                        glanaly2.AN2_CO_CODE = cocode;
                        glanaly2.AN2_SITE_CODE = sitecode;
                        glanaly2.AN2_TRANSFERTAG = "";
                        glanaly2.AN2_START_DATE = System.DateTime.Now;
                        glanaly2.AN2_END_DATE = System.DateTime.Now;
                        glanaly2.AN2_CRM_SECTOR = "";
                        // An empty hidden key means New was used, so this is an insert; a set key
                        // means an existing record is being edited.
                        if (string.IsNullOrEmpty(analysis2_code.Value.ToString()))
                        {
                            try
                            {
                                if (string.IsNullOrWhiteSpace(glanaly2.AN2_DESC))
                                {
                                    // Save and Undo stay active while New, Edit and Delete are
                                    // off, so the user can fill in the description and try again.
                                    TopControl.TopUndoEnabled = true;
                                    TopControl.TopSaveEnabled = true;
                                    TopControl.TopNewEnabled = false;
                                    TopControl.TopEditEnabled = false;
                                    TopControl.TopDeleteEnabled = false;
                                    Utilities.SetMessage(lblMessage, "Description Cannot Be Empty", MessageType.failure);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                    if ((lblMessage.Text != "" && lblMessage.Text != null) || string.IsNullOrEmpty(lblMessage.Text))
                                    {
                                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    }
                                }
                                else
                                {
                                    // Buttons are put in their browse state before Insert runs; a
                                    // duplicate result turns Save and Undo back on below.
                                    TopControl.TopUndoEnabled = false;
                                    TopControl.TopSaveEnabled = false;
                                    TopControl.TopNewEnabled = true;
                                    TopControl.TopEditEnabled = true;
                                    TopControl.TopDeleteEnabled = true;
                                    analy2.SetMaster(glanaly2);
                                    // Insert answers 1 for added and 0 for a duplicate code; other
                                    // values show no message.
                                    int result = analy2_BL.Insert(analy2);
                                    if (result == 1)
                                    {

                                        Utilities.SetMessage(lblMessage, "Analysis 2 Added Successfully", MessageType.success);
                                        lblMessage.Visible = true;
                                        imgsuccess.Visible = true;
                                        GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2, analy2_BL);
                                        grd_analy2.DataBind();
                                        // The detail panel is cleared and the grid reactivated;
                                        // the code box is also disabled until New or Edit enables
                                        // it again.
                                        analys2_code.Text = "";
                                        analys2_code.Enabled = false;
                                        analys2_desc.Text = "";
                                        analys2_actv.Checked = false;
                                        DisableFields();
                                        grd_analy2.ClientSettings.Selecting.AllowRowSelect = true;
                                        grd_analy2.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                        grd_analy2.ClientSettings.AllowKeyboardNavigation = false;
                                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                                    }
                                    else if (result == 0)
                                    {

                                        Utilities.SetMessage(lblMessage, "Can not add duplicate records ", MessageType.failure);
                                        lblMessage.Visible = true;
                                        imgerror.Visible = true;
                                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // If the insert throws, the form returns to browse mode but Save
                                // and Undo remain enabled.
                                ErrorLogger.AddError(ex);
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                                DisableFields();
                                grd_analy2.ClientSettings.Selecting.AllowRowSelect = true;
                                grd_analy2.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                grd_analy2.ClientSettings.AllowKeyboardNavigation = false;
                                UXUtilities.EnableSave_UndoTopControl(TopControl);
                            }
                        }
                        else
                        {
                            try
                            {
                                // The update is keyed on the hidden field rather than the box
                                // text; description, active tag and modified stamps come from the
                                // form, and the other fields keep the values set above.
                                glanaly2.AN2_CODE = analysis2_code.Value.ToString();
                                glanaly2.AN2_DESC = analys2_desc.Text;
                                #region active
                                glanaly2.AN2_ACTIVE_TAG = analys2_actv.Checked ? "1" : "0";
                                #endregion
                                glanaly2.AN2_MODIFIEDBY = UXUtilities.User_ID;
                                glanaly2.AN2_MODIFIEDWHEN = System.DateTime.Now;
                                if (string.IsNullOrWhiteSpace(glanaly2.AN2_DESC))
                                {
                                    Utilities.SetMessage(lblMessage, "Description Cannot Be Empty", MessageType.failure);
                                    lblMessage.Visible = true;
                                    imgerror.Visible = true;
                                    if ((lblMessage.Text != "" && lblMessage.Text != null) || string.IsNullOrEmpty(lblMessage.Text))
                                    {
                                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                                    }
                                }
                                else
                                {

                                    IEnvelope bank = new Envelope();

                                    bank.SetMaster(glanaly2);
                                    // Edit's result 1 means updated; any other value leaves the
                                    // form in edit mode with no message.
                                    int result = analy2_BL.Edit(bank);
                                    if (result == 1)
                                    {
                                        Utilities.SetMessage(lblMessage, "Analysis 2 Updated Successfully", MessageType.success);
                                        lblMessage.Visible = true;
                                        imgsuccess.Visible = true;
                                        GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2, analy2_BL);
                                        grd_analy2.DataBind();
                                        // With the mask cleared, the next Save fails the
                                        // mask-length check until Edit reloads the mask through
                                        // BindData or New sets it again.
                                        analys2_code.Mask = "";
                                        analys2_code.Text = "";
                                        analys2_code.Enabled = false;
                                        analys2_desc.Text = "";
                                        analys2_actv.Checked = false;
                                        DisableFields();
                                        grd_analy2.ClientSettings.Selecting.AllowRowSelect = true;
                                        grd_analy2.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                                        grd_analy2.ClientSettings.AllowKeyboardNavigation = false;
                                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLogger.AddError(ex);
                                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                            }
                        }
                    }
                    else
                    {
                        // Both length failures show the same message and keep Save and Undo
                        // enabled so the code can be corrected.
                        Utilities.SetMessage(lblMessage, "Code length must be equal to " + mask2length, MessageType.failure);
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
                    Utilities.SetMessage(lblMessage, "Code length must be equal to " + mask2length, MessageType.failure);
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
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion
        #region Page events handler
        /// <summary>
        /// Runs on every request before the toolbar and grid events, so resetting the message and
        /// icons here clears the previous response's feedback, while messages set by the handlers
        /// still show in this response.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                HtmlGenericControl content = (HtmlGenericControl)Master.FindControl("contenttitle");
                content.InnerText = "Analysis 2";
                HtmlGenericControl contentcol = (HtmlGenericControl)Master.FindControl("contentcolumn");


                contentcol.Visible = true;
                UXUtilities.ShowMenus(Master, 0, 1, 16);
                UXUtilities.ShowGroups(Master, 0);
                Utilities.SetMessage(lblMessage, "", MessageType.normal);
                imgsuccess.Visible = false;
                imgerror.Visible = false;

                imgerror.Visible = false;
            
                // This setup runs only on the first request; later postbacks keep the mask,
                // toolbar state and grid rows in the controls' view state.
                if (!IsPostBack)
                {
                    GL_PARAMETERS master = new GL_PARAMETERS();
                    IEnvelope env = new Envelope();
                    IBLAnalysis1 analysis1 = new Analysis1_BL();
                    DataSet dsparam = (DataSet)analysis1.GetParameters().GetMaster();
                    // Only the first matching rule applies here, so '!^##' becomes 'L^##', whereas
                    // New and BindData swap both characters. A mask with none of the four
                    // characters gets no mask from this step.
                    string mask = dsparam.Tables[0].Rows[0]["PAR_ANALYSIS2_MSK"].ToString();
                    if (mask.Contains("!"))
                    {
                        analys2_code.Mask = mask.Replace("!", "L");
                    }
                    else if (mask.Contains("^"))
                    {
                        analys2_code.Mask = mask.Replace("^", "l");
                    }
                    else if (mask.Contains("#"))
                    {
                        analys2_code.Mask = mask;
                    }
                    else if (mask.Contains("a"))
                    {
                        analys2_code.Mask = mask;
                    }

                    // Toolbar buttons this page does not use are hidden, and Save and Undo stay
                    // disabled until New or Edit.
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;

                    // This is the same query GridPopulationCustomPaging builds, done inline for
                    // first load; the business layer returns the page rows as the master DataSet
                    // and the total matching count as the detail.
                    string FilterColumnCode1 = grd_analy2.MasterTableView.Columns.FindByUniqueName("AN2_CODE").CurrentFilterValue;
                    string FilterColumnDescri = grd_analy2.MasterTableView.Columns.FindByUniqueName("AN2_DESC").CurrentFilterValue;
                    int CurrentPageIndex = grd_analy2.CurrentPageIndex;
                    int PageSize = grd_analy2.PageSize;
                    IEnvelope ideptl = new Envelope();
                    ideptl = analy2_BL.GridPopulationResult(CurrentPageIndex, PageSize, FilterColumnCode1, FilterColumnDescri);
                    DataSet X = (DataSet)ideptl.GetMaster();
                    int Y = (int)ideptl.GetDetail();


                    grd_analy2.DataSource = X;
                    // VirtualItemCount is the total count, not the page size, so the pager can
                    // offer every page: 57 records with a page size of 10 give 6 pages.
                    grd_analy2.VirtualItemCount = Y;
                    grd_analy2.AllowCustomPaging = true;
                    grd_analy2.DataBind();
                    // Stored so BindData's ViewState check passes on later postbacks.
                    ViewState["COA"] = X;
                    Utilities.ReportTypeAnalysisWise = 2;
                    // The first row is selected and loaded so Edit and Delete have a key at once.
                    if (grd_analy2.MasterTableView.Items.Count > 0)
                    {
                        grd_analy2.MasterTableView.Items[0].Selected = true;
                        analysis2_code.Value = grd_analy2.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(analysis2_code.Value.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion
        #region grid events handler
        /// <summary>
        /// Telerik raises this whenever the grid needs rows again, for example when paging or
        /// filtering, and binds the grid afterwards, so only DataSource is set. The startup script
        /// calls the client-side ClearValues function once the response loads.
        /// </summary>
        protected void grd_analy2_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                GridPopulationCustomPaging("AN2_CODE", "AN2_DESC", grd_analy2, analy2_BL);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Loads one page of rows for a custom-paged grid, reading filter values from the two
        /// columns named by the first two arguments and the grid's current page index and size. It
        /// sets DataSource but does not bind, so callers outside NeedDataSource follow it with
        /// DataBind.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, iSherp_Core.GL.IBLAnalysis2 _bls)
        {
            try
            {
                IEnvelope ideptl = new Envelope();
                RadGrid GridVariable = GridID;
                string FilterColumn = FilterColumnCode;
                string FilterColumnName = FilterColumnDescri;
                string FilterColumnCode1 = GridVariable.MasterTableView.Columns.FindByUniqueName(FilterColumn).CurrentFilterValue;
                string FilterColumnDescri1 = GridVariable.MasterTableView.Columns.FindByUniqueName(FilterColumnName).CurrentFilterValue;
                int CurrentPageIndex = GridVariable.CurrentPageIndex;
                int PageSize = GridVariable.PageSize;
                ideptl = _bls.GridPopulationResult(CurrentPageIndex, PageSize, FilterColumnCode1, FilterColumnDescri1);
                DataSet X = (DataSet)ideptl.GetMaster();
                int Y = (int)ideptl.GetDetail();
                // Paging and custom paging are switched on at every call, so the pager works from
                // the server's total instead of counting DataSource rows.
                GridVariable.VirtualItemCount = Y;
                GridVariable.AllowPaging = true;
                GridVariable.AllowCustomPaging = true;
                GridVariable.DataSource = X;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Print Button
        /// <summary>
        /// Builds a Crystal report of analysis codes for the current company and hands it to the
        /// browser through session state. The data comes from Analysis1_BL and is rendered with the
        /// Analysis1 report file, with the HeaderAnalysis parameter set to 2 for this page.
        /// </summary>
        protected void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {


                iSherp_Core.GL.IBLDepartment deptBL = new Department_BL();
                string companycode = UXUtilities.CompanyCode;
                string Coy_Name = UXUtilities.Company_Name;
                // Get the Report Generated data
                IBLAnalysis1 _BL = new Analysis1_BL();

                DataSet tbldata = (DataSet)_BL.GetRptData(companycode).GetMaster();
                ReportDocument rptdocument = new ReportDocument();
                if (tbldata.Tables[0].Rows.Count > 0)
                {

                    // The table is renamed to "Analysis1" before SetDataSource, so the DataSet's
                    // table name matches the one the report expects.
                    tbldata.Tables[0].TableName = "Analysis1";
                    string reportpath = Server.MapPath("~/Reports/SetupReports/Analysis1.rpt");

                    rptdocument.Load(reportpath);
                    rptdocument.SetDataSource(tbldata);
                    string RptFooter = UXUtilities.RptYearEndFooter;
                    RptFooter = RptFooter + "Rel Build 0";


                    rptdocument.SetParameterValue("RptFooter", RptFooter);
                    rptdocument.SetParameterValue("CompanyName", UXUtilities.Company_Name);
                    rptdocument.SetParameterValue("HeaderAnalysis", 2);


                    // A fresh GUID keys the report in session, and only that key is passed to the
                    // client showAlert function.
                    string reportid = System.Guid.NewGuid().ToString();
                    Session[reportid] = rptdocument;

                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + reportid + "');", true);

                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record Found for the given criteria ", MessageType.failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }


            }

            catch (Exception exc)
            {
                // Errors here are only logged; the user sees no message.
                ErrorLogger.AddError(exc);
            }
        }

        #endregion





    }
}
