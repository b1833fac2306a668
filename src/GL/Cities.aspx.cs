/*
 * Runs a single page for keeping city records (code, city description, country, province and an
 * active flag), with a Telerik grid listing them a page at a time and a detail panel showing one
 * record. The five toolbar events wired in OnInit switch the page between two modes. In browse
 * mode the grid is clickable and the fields are disabled; in New or Edit mode the grid is locked
 * and the fields are open. The hidden field CodeValue carries the selected code across postbacks,
 * and TopSave_Click reads it to choose between insert (empty) and edit (non-empty). Every grid
 * load goes through GridPopulationResult, whose envelope holds a DataSet as master and the total
 * row count as detail, and a derived Yes/No column is added before binding. The page can also
 * export all records as a text download, import records from an uploaded text file, and build a
 * Crystal report kept in Session for the client script to open.
 */
namespace alroRex.GL
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using iSherp_Core;
    using iSherp_Core.GL;
    using iSherp_Core.Login;
    using iSherp_Core.Schema_Classes;
    using alroRex;
    using alroRex.UserControls;
    using Telerik.Web.UI;
    using System.IO;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using CrystalDecisions.ReportSource;
    using GLSetup;

    public partial class ICities : System.Web.UI.Page
    {
        /// <summary>
        /// Business object shared by TopSave_Click and TopNew_Click; the other handlers create
        /// their own Cities instances locally.
        /// </summary>
        private IBLCities _bl = new Cities();
        private IEnvelope envelope = new Envelope();

        #region "Event Handler"

        /// <summary>
        /// Subscribes the page handlers to the Edit, Delete, Undo, New and Save events of the
        /// shared toolbar control; these five handlers are the only way into the edit workflow.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new System.EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new System.EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new System.EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new System.EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new System.EventHandler(TopSave_Click);
        }

        #endregion

        /// <summary>
        /// Handlers are attached during Init so they are already in place when ASP.NET raises
        /// postback events later in the cycle; if they were attached after that point, toolbar
        /// clicks on the same request would be missed.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        /// <summary>
        /// Validates the detail fields and then inserts or updates the record. Validation failures
        /// are thrown as exceptions whose text becomes the user message in the outer catch, which
        /// also logs them and keeps Save/Undo enabled so the user can correct the input.
        /// </summary>
        private void TopSave_Click(object sender, System.EventArgs e)
        {
            try {
                // first check for a new entry
                GL_CITYCOUNTRY _MasterData = new GL_CITYCOUNTRY();
                // The entity travels to the business layer as the envelope master; a fresh
                // envelope is built for each save.
                IEnvelope _objEnvelope = new Envelope();
                int _ret = 0;

                // on for a new entry
                if (string.IsNullOrEmpty(CodeValue.Value.ToString())) {

                    // Length is measured before trimming, so leading or trailing spaces count: 99
                    // characters plus two trailing spaces gives 101, which is rejected even though
                    // the trimmed value would fit.
                    int count = txtDescription.Text.Length;
                    if (count > 100) {
                        throw new Exception("City description can not be longer than 100 characters");
                    }
                    // The code is required only on insert; a whitespace-only entry counts as
                    // empty.
                    if (!string.IsNullOrWhiteSpace(txtCode.Text.Trim()))
                        _MasterData.CC_CODE = txtCode.Text.Trim();
                    else {
                        throw new Exception("Code cannot be empty");
                    }
                    if (!string.IsNullOrWhiteSpace(txtDescription.Text.Trim()))
                        _MasterData.CC_CITY = txtDescription.Text.Trim();
                    else throw new Exception("City description cannot be empty");
                    if (!string.IsNullOrWhiteSpace(txtCountry.Text.Trim()))
                        _MasterData.CC_COUNTRY = txtCountry.Text.Trim();
                    else throw new Exception("Country cannot be empty");
                    // On insert, the _ARB fields and the transfer tag are always cleared to null.
                    _MasterData.CC_CITY_ARB = null;
                    _MasterData.CC_COUNTRY_ARB = null;
                    // The creator is stamped with the current user and time; the modified time is
                    // also set to now, while the modifier stays null.
                    string User_ID = UXUtilities.User_ID;
                    _MasterData.CC_CREATEDBY = User_ID;
                    _MasterData.CC_CREATEDWHEN = System.DateTime.Now;
                    _MasterData.CC_MODIFIEDBY = null;
                    _MasterData.CC_MODIFIEDWHEN = System.DateTime.Now;
                    _MasterData.CC_TRANSFERTAG = null;

                    // The dropdown value "0" is the no-selection entry. It is turned into null
                    // first, so the following check can reject it; the two lines must stay in this
                    // order.
                    _MasterData.CC_PROVINCE = ddlProvince.SelectedValue == "0" ? null : ddlProvince.SelectedValue;
                    if (_MasterData.CC_PROVINCE == null) throw new Exception("Please select Province");

                    // Active is stored as the string "1" or "0", the same two values the grid maps
                    // to Yes and No.
                    _MasterData.CC_ACTIVE = chkActive.Checked ? "1" : "0";

                    _objEnvelope.SetMaster(_MasterData);
                    // Insert returns 1 when the record is saved and 3 when the code already
                    // exists. Any other value matches neither branch below, so no message is shown
                    // and the controls stay as they are.
                    _ret = _bl.Insert(_objEnvelope);

                    if (_ret == 1) {

                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                        // The grid is refilled with the current page index, a fixed page size of
                        // 20 and empty code and city filters, so any column filters the user typed
                        // are not applied to this reload.
                        int pageindex = RadGrid1.CurrentPageIndex;
                        int pagesize = 20;
                        // rebind radgrid after save
                        IEnvelope envelope = new Envelope();
                        envelope = _bl.GridPopulationResult(pageindex, pagesize, "", "");
                        // The detail is the total number of matching rows. As VirtualItemCount it
                        // drives the pager: for example, 45 rows at 20 per page gives 3 pages.
                        int count1 = (int)envelope.GetDetail();
                        DataSet ds = (DataSet)envelope.GetMaster();
                        // Display column for the grid. "1" becomes Yes and "0" becomes No; a row
                        // with any other value keeps an empty cell.
                        ds.Tables[0].Columns.Add("CC_ACTIVE_BOOL");
                        foreach (DataRow row in ds.Tables[0].Rows) {
                            if (row["CC_ACTIVE"].ToString() == "1")
                                row["CC_ACTIVE_BOOL"] = "Yes";
                            else if (row["CC_ACTIVE"].ToString() == "0")
                                row["CC_ACTIVE_BOOL"] = "No";

                        }
                        RadGrid1.DataSource = ds;
                        RadGrid1.VirtualItemCount = count1;
                        // With custom paging the grid treats the DataSource as the rows of the
                        // current page only, not the whole set.
                        RadGrid1.AllowCustomPaging = true;
                        RadGrid1.CurrentPageIndex = 0;
                        RadGrid1.DataBind();
                        #region "Disable all after successful save"
                        // The page returns to browse mode: fields are disabled and row clicking is
                        // re-enabled with the client handler "RowClick".
                        txtCode.Enabled = false;
                        txtCountry.Enabled = false;
                        txtDescription.Enabled = false;
                        ddlProvince.Enabled = false;
                        chkActive.Enabled = false;
                        RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                        RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                        RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                        #endregion

                        // Selects the new row only if it is among the rows just bound. If it is
                        // not, CodeValue stays empty, so the next Save is handled as another
                        // insert.
                        GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("CC_CODE", txtCode.Text.Trim());
                        if (item != null) {
                            item.Selected = true;
                            CodeValue.Value = txtCode.Text.Trim();
                            BindData(txtCode.Text.Trim());
                        }
                    }
                      
                    // On a duplicate code, Save and Undo are re-enabled so the user can enter a
                    // different code and save again.
                    if (_ret == 3) {
                        Utilities.SetMessage(lblMessage, "Code already exist. Please enter new code", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                }

                // if not new entry, update the record
                else {                   
                    // Update branch: the same description, country and province rules apply as for
                    // insert, measured the same way.
                    int count = txtDescription.Text.Length;
                    if (count > 100) {
                        throw new Exception("City description can not be longer than 100 characters");
                    }

                    // The code is not checked here; it is the key of the record loaded by BindData
                    // when editing started, since TopEdit_Click leaves txtCode disabled.
                    _MasterData.CC_CODE = txtCode.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(txtDescription.Text.Trim()))
                        _MasterData.CC_CITY = txtDescription.Text.Trim();
                    else throw new Exception("City description cannot be empty");
                    imgsuccess.Visible = false;
                    if (!string.IsNullOrWhiteSpace(txtCountry.Text.Trim()))
                        _MasterData.CC_COUNTRY = txtCountry.Text.Trim();
                    else throw new Exception("Country cannot be empty");                    
                    imgsuccess.Visible = false;
                    _MasterData.CC_CITY_ARB = null;
                    _MasterData.CC_COUNTRY_ARB = null;
                    // The creator and created time are overwritten with the current user and time
                    // on every edit.
                    _MasterData.CC_CREATEDBY = UXUtilities.User_ID;
                    _MasterData.CC_CREATEDWHEN = System.DateTime.Now;
                    _MasterData.CC_MODIFIEDBY = null;
                    _MasterData.CC_MODIFIEDWHEN = System.DateTime.Now;
                    _MasterData.CC_TRANSFERTAG = null;
                    _MasterData.CC_PROVINCE = ddlProvince.SelectedValue == "0" ? null : ddlProvince.SelectedValue;
                    if (_MasterData.CC_PROVINCE == null) throw new Exception("Please select Province");
                    _MasterData.CC_ACTIVE = chkActive.Checked ? "1" : "0";
                    // Site and company codes are set only in the update branch; the insert branch
                    // leaves them unset on the entity.
                    _MasterData.CC_SITE_CODE = UXUtilities.SiteCode;
                    _MasterData.CC_CO_CODE = UXUtilities.CompanyCode;
                    _objEnvelope.SetMaster(_MasterData);
                    // Edit uses the same return codes as Insert: 1 means updated and 3 means the
                    // code already exists.
                    _ret = _bl.Edit(_objEnvelope);

                    if (_ret == 1) {
                        // Same reload as after an insert: current page index, 20 rows per page and
                        // no filters. Here the page index is reset after DataBind rather than
                        // before it.
                        int pageindex = RadGrid1.CurrentPageIndex;
                        int pagesize = 20;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                        // rebind radgrid after save
                        IEnvelope envelope = new Envelope();

                        envelope = _bl.GridPopulationResult(pageindex, pagesize, "", "");
                        int count1 = (int)envelope.GetDetail();
                        DataSet ds = (DataSet)envelope.GetMaster();
                        ds.Tables[0].Columns.Add("CC_ACTIVE_BOOL");
                        foreach (DataRow row in ds.Tables[0].Rows) {
                            if (row["CC_ACTIVE"].ToString() == "1")
                                row["CC_ACTIVE_BOOL"] = "Yes";
                            else if (row["CC_ACTIVE"].ToString() == "0")
                                row["CC_ACTIVE_BOOL"] = "No";
                           
                        }
                        RadGrid1.DataSource = ds;
                        RadGrid1.VirtualItemCount = count1;
                        RadGrid1.AllowCustomPaging = true;
                        RadGrid1.DataBind();
                        RadGrid1.CurrentPageIndex = 0;
                        
                        #region "Disable all after successful save"
                        txtCode.Enabled = false;
                        txtCountry.Enabled = false;
                        txtDescription.Enabled = false;
                        ddlProvince.Enabled = false;
                        chkActive.Enabled = false;
                        RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                        RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                        RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        RadGrid1.ClientSettings.AllowKeyboardNavigation = true;                        
                        #endregion

                        // Reselects the edited row and reloads the record through BindData, so the
                        // form shows the stored values rather than the typed ones.
                        GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("CC_CODE", txtCode.Text.Trim());
                        if (item != null) {
                            item.Selected = true;
                            CodeValue.Value = _MasterData.CC_CODE;
                            BindData(txtCode.Text.Trim());
                        }

                        // The success message is set last, after the reload, so BindData cannot
                        // overwrite it.
                        Utilities.SetMessage(lblMessage, "Records Updated Successfully", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                    }

                    if (_ret == 3) {
                        Utilities.SetMessage(lblMessage, "Code already exist. Please enter new code", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                }
            }
            catch (Exception ex) {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Leaves New or Edit mode without saving. It unlocks the grid, takes the code from the
        /// selected row, clears and disables the fields, and reloads that record. If no row is
        /// selected, CodeValue keeps its previous value; after New that value is empty, so the form
        /// stays blank.
        /// </summary>
        private void TopUndo_Click(object sender, System.EventArgs e)
        {
            try {
                RadGrid1.Enabled = true;
                // When several rows are selected, each one overwrites CodeValue in turn, so the
                // last selected row decides which record is reloaded.
                foreach (GridDataItem item in RadGrid1.SelectedItems) {
                    CodeValue.Value = item["CC_CODE"].Text;
                    RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                    RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                    RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                }
                // The three text boxes are emptied before the reload so that no typed values
                // remain if the record is not found.
                UXUtilities.ClearFields(null, new[] { txtCode, txtCountry, txtDescription }, null, null, null, null, null);
                ddlProvince.SelectedValue = null;
                txtCode.Enabled = false;
                txtCountry.Enabled = false;
                txtDescription.Enabled = false;
                ddlProvince.Enabled = false;
                chkActive.Enabled = false;
                // The record is reloaded and the message hidden only when a code is known; with an
                // empty code the form stays cleared and the message is left as it was.
                if (!string.IsNullOrWhiteSpace(CodeValue.Value.ToString())) {
                    GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("CC_CODE", CodeValue.Value.ToString());
                    if (item != null) {
                        item.Selected = true;
                    }
                    IEnvelope objEnvelope = new Envelope();
                    String _Code; _Code = CodeValue.Value.ToString();
                    objEnvelope.SetDetail(_Code);
                    IBLCities iblObj = new Cities();
                    // The code travels as the envelope detail. The result master is a DataSet
                    // whose first table's first row holds the record, or no rows if the code is
                    // not found.
                    DataSet _dsBrachregion = (DataSet)iblObj.GetByID(objEnvelope).GetMaster();
                    if (_dsBrachregion != null && _dsBrachregion.Tables[0].Rows.Count > 0) {
                        txtCode.Text = _dsBrachregion.Tables[0].Rows[0]["CC_CODE"].ToString();
                        txtDescription.Text = _dsBrachregion.Tables[0].Rows[0]["CC_CITY"].ToString();
                        txtCountry.Text = _dsBrachregion.Tables[0].Rows[0]["CC_COUNTRY"].ToString();

                        #region "Province DropDown"
                        // A stored province is selected by value. If that value is not among the
                        // dropdown items, FindByValue returns null, the call throws, and control
                        // ends in the catch below.
                        if (!string.IsNullOrWhiteSpace(_dsBrachregion.Tables[0].Rows[0]["CC_PROVINCE"].ToString())) {
                            ddlProvince.Items.FindByValue(_dsBrachregion.Tables[0].Rows[0]["CC_PROVINCE"].ToString()).Selected = true;
                            ddlProvince.DataBind();
                        }
                        #endregion
                          #region "Chk Active"
                        // Only "1" checks the box; any other stored value, including empty, leaves
                        // it unchecked.
                        if (_dsBrachregion.Tables[0].Rows[0]["CC_ACTIVE"].ToString() == "1")
                            chkActive.Checked = true;
                        else
                            chkActive.Checked = false;
                        #endregion
                    }
                    Utilities.SetMessage(lblMessage, "", MessageType.Error);
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;
                }
                // On success the toolbar returns to its browse state with Save and Undo disabled;
                // the catch re-enables them instead.
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
            catch (Exception ex) {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Switches to insert mode. It locks the grid, clears CodeValue so that TopSave_Click takes
        /// the insert branch, opens and empties the fields, checks Active by default and resets the
        /// province to the "0" entry.
        /// </summary>
        private void TopNew_Click(object sender, System.EventArgs e)
        {
            // The grid is locked before the try, so these settings stay in force even if a later
            // step throws; the catch then undoes them.
            RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
            RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
            RadGrid1.Enabled = false;
            RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
            RadGrid1.SelectedItemStyle.CssClass = "";
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
            try {
                // Reselects the row for the code held before New, just before that code is cleared
                // below.
                GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("CC_CODE", CodeValue.Value.ToString());
                if (item != null) {
                    item.Selected = true;
                }
                // An empty CodeValue is the signal TopSave_Click reads to perform an insert
                // instead of an edit.
                CodeValue.Value = "";
                txtCode.Enabled = true;
                txtCountry.Enabled = true;
                txtDescription.Enabled = true;
                ddlProvince.Enabled = true;
                chkActive.Enabled = true;
                chkActive.Checked = true;
                // The business call runs inside the try, so a failure here leaves the page in
                // browse mode through the catch.
                int count = _bl.CountSegment();                

                RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
                RadGrid1.ClientSettings.AllowKeyboardNavigation = false;

                UXUtilities.ClearFields(null, new[] { txtCode, txtCountry, txtDescription }, null, null, null, null, null);
                ddlProvince.SelectedValue = "0";
                Utilities.SetMessage(lblMessage, "", MessageType.Success);
                lblMessage.Visible = false;
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
            catch (Exception ex) {
                // On failure the grid is unlocked and Save/Undo are disabled, so the page falls
                // back to browse mode.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
            }
        }

        /// <summary>
        /// Deletes the record whose code is in CodeValue. After a successful delete, it reloads the
        /// first grid page and shows its first row, or clears the form when no rows remain.
        /// </summary>
        private void TopDelete_Click(object sender, System.EventArgs e)
        {
            try {
                // Delete uses the code of the row picked in the grid. With an empty code, nothing happens.
                if (!string.IsNullOrEmpty(CodeValue.Value)) {
                    IBLCities iblObj = new Cities();
                    String _Code;
                    _Code = CodeValue.Value;

                    // DeleteByCode returns 1 when the record is deleted, 3 when the code may not
                    // be deleted and 4 when another table references it. Other values show no
                    // message.
                    int ret_value = iblObj.DeleteByCode(_Code);

                    if (ret_value == 1) {
                        //Rebinding Radgrid after delete
                        IBLCities iblObj1 = new Cities();
                        IEnvelope envelope = new Envelope();

                        // The reload after a delete uses the grid's own PageSize and page 0 with
                        // no filters, while a save reloads with a fixed size of 20.
                        int pageSize = RadGrid1.PageSize;
                        int pageIndex = 0;

                        envelope = iblObj.GridPopulationResult(pageIndex, pageSize, "", "");

                        // Same Yes/No display column as in the other grid loads; it must be added
                        // before binding, or the grid column bound to it has no data.
                        DataSet ds_Brachregion = (DataSet)envelope.GetMaster();
                        ds_Brachregion.Tables[0].Columns.Add("CC_ACTIVE_BOOL");                       
                        foreach (DataRow row in ds_Brachregion.Tables[0].Rows) {
                            if (row["CC_ACTIVE"].ToString() == "1")
                                row["CC_ACTIVE_BOOL"] = "Yes";
                            else if (row["CC_ACTIVE"].ToString() == "0")
                                row["CC_ACTIVE_BOOL"] = "No";
                          
                        }
                        int count = (int)envelope.GetDetail();
                        RadGrid1.DataSource = ds_Brachregion;
                        RadGrid1.VirtualItemCount = count;
                        RadGrid1.AllowCustomPaging = true;
                        RadGrid1.CurrentPageIndex = 0;
                        RadGrid1.DataBind();

                        ddlProvince.SelectedValue = null;
                        // The first row's code is read from cell index 2, which on a Telerik
                        // GridDataItem is the first data column after the two built-in leading
                        // cells. If the code column is moved, this index must change with it.
                        if (RadGrid1.MasterTableView.Items.Count > 0) {
                            (RadGrid1.MasterTableView.Items[0] as GridDataItem).Selected = true;                       
                        
                            CodeValue.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                            BindData(CodeValue.Value.ToString());
                        }
                        else {
                            // When the grid is empty, CodeValue is cleared along with the form, so
                            // a following Save would run as an insert.
                            CodeValue.Value = "";
                            clearAllFields();
                        }

                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        // Save and Undo end up disabled in every outcome, because delete does not
                        // enter an editing mode.
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                    if (ret_value == 3) {
                        Utilities.SetMessage(lblMessage, "This code can not be deleted", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                    if (ret_value == 4) {
                        Utilities.SetMessage(lblMessage, "This record is refrenced by another table. It can not be deleted.", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                }
            }
            catch (Exception ex) {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Empties the code, description and country boxes and resets the province to the "0"
        /// entry. The Active checkbox is not changed.
        /// </summary>
        private void clearAllFields()
        {
            UXUtilities.ClearFields(null, new[] { txtCode, txtCountry, txtDescription }, null, null, null, null, null);
            ddlProvince.SelectedValue = "0";
        }

        /// <summary>
        /// Enters update mode for the selected grid row. It opens every field except txtCode, so
        /// the code stays the key of the record, locks the grid and reloads the record from
        /// CodeValue. It then checks that the loaded code matches a grid row; if not, it backs out
        /// with an error.
        /// </summary>
        private void TopEdit_Click(object sender, System.EventArgs e)
        {
            try {
                // With no selected row, the form is cleared before the error is thrown; the catch
                // shows the message and keeps Save/Undo disabled.
                if (RadGrid1.SelectedItems.Count <= 0) {
                    clearAllFields();
                    throw new Exception("First select a record to edit");
                }
                else {
                    txtCountry.Enabled = true;
                    txtDescription.Enabled = true;
                    ddlProvince.Enabled = true;
                    chkActive.Enabled = true;
                }
                lblMessage.Visible = false;
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
                RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
                RadGrid1.Enabled = false;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                RadGrid1.SelectedItemStyle.CssClass = "";
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
                RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
                RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
                // Reloading from the store discards anything typed earlier and fills txtCode,
                // which the following lookup relies on.
                this.BindData(CodeValue.Value);
                GridDataItem item = RadGrid1.MasterTableView.FindItemByKeyValue("CC_CODE", txtCode.Text);
                if (item != null) {
                    item.Selected = true;
                }
                // Save and Undo are enabled before the check below; if it throws, the catch
                // disables them again.
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                // A missing row happens, for example, when CodeValue is empty: BindData then loads
                // nothing, txtCode keeps its old text and the lookup fails. The fields are emptied
                // and only the code box is left open.
                if (item == null) {
                    txtCode.Enabled = true;
                    txtCountry.Enabled = false;
                    txtDescription.Enabled = false;
                    ddlProvince.Enabled = false;
                    txtCode.Text = "";
                    txtDescription.Text = "";
                    txtCountry.Text = "";
                    throw new Exception("Cannot edit blank Record... try valid code");
                }                
            }
            catch (Exception ex){
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
           
        }

        /// <summary>
        /// On every request the message is cleared and the icons hidden, so each postback starts
        /// without the previous message. On the first request only, the first grid page is loaded
        /// with the current column filters, unused toolbar buttons are hidden, and the first row is
        /// selected and shown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try {
                // This runs before the control event handlers on a postback, so a message set by a
                // handler on the same request is not wiped.
                lblMessage.Text = "";
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                if (!IsPostBack) {
                    IEnvelope _objEnvelope = new Envelope();
                        IBLLogin _blLogin = new Login_BL();
                    DataSet _Params = (DataSet)_blLogin.GetParaData().GetMaster();
                    // The current filter text of the code and city columns is passed as the two
                    // filters of the first load.
                    string code = RadGrid1.MasterTableView.Columns.FindByUniqueName("CC_CODE").CurrentFilterValue;
                    string name = RadGrid1.MasterTableView.Columns.FindByUniqueName("CC_CITY").CurrentFilterValue;
                    int pageIndex = RadGrid1.CurrentPageIndex;
                    int pageSize = RadGrid1.PageSize;
                    IBLCities _bl = new Cities();
                    IEnvelope envelope = new Envelope();
                    envelope = _bl.GridPopulationResult(pageIndex, pageSize, code, name);

                    DataSet ds = (DataSet)envelope.GetMaster();
                    int count = (int)envelope.GetDetail();
                    ds.Tables[0].Columns.Add("CC_ACTIVE_BOOL");
                    foreach (DataRow row in ds.Tables[0].Rows) {
                        if (row["CC_ACTIVE"].ToString() == "1")
                            row["CC_ACTIVE_BOOL"] = "Yes";
                        else if (row["CC_ACTIVE"].ToString() == "0")
                            row["CC_ACTIVE_BOOL"] = "No";                                                
                    }

                    RadGrid1.DataSource = ds;
                    RadGrid1.VirtualItemCount = count;
                    RadGrid1.AllowCustomPaging = true;
                    RadGrid1.DataBind();
                    #region "TopSetting"
                    // Hides the toolbar buttons this page does not use. Save and Undo start
                    // disabled until New or Edit enables them.
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopAddNewVisible = false;
                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;
                    #endregion

                    #region "Textboxes and RadDropDown Disabled"
                    // ddlProvince is not part of this list, so it stays enabled on the first view
                    // until a handler disables it.
                    txtCode.Enabled = false;
                    txtCountry.Enabled = false;
                    txtDescription.Enabled = false;
                    chkActive.Enabled = false;
                    #endregion
                    // Selects and shows the first row, reading its code from cell index 2 in the
                    // same way as after a delete.
                    if (RadGrid1.MasterTableView.Items.Count > 0) {
                        (RadGrid1.MasterTableView.Items[0] as GridDataItem).Selected = true;
                        CodeValue.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                        BindData(CodeValue.Value.ToString());
                    }
                }
            }
            catch (Exception ex) {
                // Unlike the other handlers, this catch only shows the error and does not pass it
                // to ErrorLogger.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Telerik raises this event whenever the grid needs data, for example on paging, filtering
        /// or a rebind. The grid binds itself after the handler returns, so the helper only sets
        /// DataSource.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLCities _bls = new Cities();
            GridPopulationCustomPaging("CC_CODE", "CC_CITY", RadGrid1, _bls);
        }

        /// <summary>
        /// Loads one record by code into the detail fields. A blank or whitespace code does
        /// nothing. Errors are only logged and no message is shown, so a failed load can leave the
        /// fields partly filled.
        /// </summary>
        private void BindData(String Code)
        {
            try {
                if (!string.IsNullOrWhiteSpace(Code)) {
                    IEnvelope objEnvelope = new Envelope();

                    objEnvelope.SetDetail(Code);
                    IBLCities iblObj = new Cities();
                    DataSet _dsBrachregion = (DataSet)iblObj.GetByID(objEnvelope).GetMaster();

                    if (_dsBrachregion != null && _dsBrachregion.Tables[0].Rows.Count > 0) {
                        txtCode.Text = _dsBrachregion.Tables[0].Rows[0]["CC_CODE"].ToString();
                        txtDescription.Text = _dsBrachregion.Tables[0].Rows[0]["CC_CITY"].ToString();
                        txtCountry.Text = _dsBrachregion.Tables[0].Rows[0]["CC_COUNTRY"].ToString();
                        // Clearing the selection first keeps at most one dropdown item selected
                        // before the stored province is chosen. An empty province falls back to
                        // the "0" entry.
                        ddlProvince.ClearSelection();                      
                          #region "Province Drop Down"
                        if (!string.IsNullOrWhiteSpace(_dsBrachregion.Tables[0].Rows[0]["CC_PROVINCE"].ToString()))
                            ddlProvince.Items.FindByValue(_dsBrachregion.Tables[0].Rows[0]["CC_PROVINCE"].ToString()).Selected = true;
                        else
                            ddlProvince.Items.FindByValue("0").Selected = true;

                        #endregion


                        #region "chkActive"
                        // Only "1" checks the box; any other stored value unchecks it.
                        if (_dsBrachregion.Tables[0].Rows[0]["CC_ACTIVE"].ToString() == "1")
                            chkActive.Checked = true;
                        else
                            chkActive.Checked = false;
                        #endregion
                    }

                }
            }
            catch (Exception ex) {
                ErrorLogger.AddError(ex);
            }

        }

        /// <summary>
        /// Fetches one page using the grid's current index, page size and the filter text of the
        /// two named columns. It adds the Yes/No column and sets VirtualItemCount, custom paging
        /// and DataSource, but does not call DataBind. Errors are only logged, so on failure the
        /// grid keeps whatever DataSource it had.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLCities _bls)
        {
            try {
                IEnvelope envelope = new Envelope();
                RadGrid grd = GridID;
                string FilterColumnCode1 = FilterColumnCode;
                string FilterColumnDescri1 = FilterColumnDescri;
                // Each column is looked up by its UniqueName; its CurrentFilterValue is the text
                // the user typed in that column's filter box.
                string codeFilterValue = grd.MasterTableView.Columns.FindByUniqueName(FilterColumnCode1).CurrentFilterValue;
                string descriptionFilterValue = grd.MasterTableView.Columns.FindByUniqueName(FilterColumnDescri1).CurrentFilterValue;
                int pageIndex = grd.CurrentPageIndex;
                int pageSize = grd.PageSize;
                envelope = _bls.GridPopulationResult(pageIndex, pageSize, codeFilterValue, descriptionFilterValue);

                DataSet ds = (DataSet)envelope.GetMaster();
                ds.Tables[0].Columns.Add("CC_ACTIVE_BOOL");                
                foreach (DataRow row in ds.Tables[0].Rows) {
                    if (row["CC_ACTIVE"].ToString() == "1")
                        row["CC_ACTIVE_BOOL"] = "Yes";
                    else if (row["CC_ACTIVE"].ToString() == "0")
                        row["CC_ACTIVE_BOOL"] = "No";
                }

                // The total row count from the envelope detail lets the pager show all pages even
                // though DataSource holds only the current page.
                int count = (int)envelope.GetDetail();
                grd.VirtualItemCount = count;
                grd.AllowPaging = true;
                grd.AllowCustomPaging = true;
                grd.DataSource = ds;

            }
            catch (Exception ex) {
                ErrorLogger.AddError(ex);
            }
        }

        public void btnOk_Click1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends every record as a text download named Cities.txt, with the text built from the
        /// DataSet by UXUtilities.Export.
        /// </summary>
        protected void Export_Click(object sender, ImageClickEventArgs e)
        {
            try {
                IBLCities _bl = new Cities();
                IEnvelope Envelope = new Envelope();                
                Envelope = _bl.GetAll(Envelope);                
                DataSet ds = (DataSet)Envelope.GetMaster();

                string data = UXUtilities.Export(ds);
                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition",
                 "attachment;filename=Cities.txt");
                Response.Charset = "";
                Response.ContentType = "application/text";
                Response.Output.Write(data);

                Response.Flush();
                // Response.End ends the request by raising ThreadAbortException. The first catch
                // rethrows it so this normal ending is not logged as an error.
                Response.End();

            }

            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception ex) {
                ErrorLogger.AddError(ex);
            }
        }

        protected void Import_Click(object sender, ImageClickEventArgs e)
        {

        }
        /// <summary>
        /// Imports cities from an uploaded .txt file. The file is saved under the temp folder and
        /// parsed into a DataSet by UXUtilities.Import, and each row is then checked and inserted
        /// in turn. The first row that fails a check throws and stops the loop, while rows inserted
        /// before it remain saved.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            try {
                if (FileUploadControl.HasFile) {
                    String fileExtension =
                         System.IO.Path.GetExtension(FileUploadControl.FileName).ToLower();
                    String[] allowedExtensions = {
                ".txt"};
                    // allowedExtensions has a single entry, so the loop body runs once; the test
                    // compares the extension directly with ".txt".
                    for (int i = 0; i < allowedExtensions.Length; i++) {
                        if (fileExtension.ToLower() == ".txt") {
                            // A GUID in the file name keeps uploads that arrive at the same time
                            // from overwriting each other's temp files.
                            String fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
                            FileUploadControl.PostedFile.SaveAs(fileName);
                            string path = fileName;

                            DataSet ds1 = UXUtilities.Import(5, "Cities", fileName);

                            GL_CITYCOUNTRY _obj = new GL_CITYCOUNTRY();
                            IBLCities _bl = new Cities();
                            IEnvelope envelope = new Envelope();

                            int ret_value = 0;
                            try {
                                // An empty file produces no rows and no message.
                                if (ds1.Tables[0].Rows.Count > 0) {

                                    // Row numbers in the messages start at zero, so a missing code
                                    // in the first data row is reported as row '0'.
                                    for (int i1 = 0; i1 < ds1.Tables[0].Rows.Count; i1++) {
                                        // One entity and one envelope are reused for every row;
                                        // every field the insert needs is reassigned on each pass.
                                        _obj.CC_CO_CODE = UXUtilities.CompanyCode;
                                        _obj.CC_SITE_CODE = UXUtilities.SiteCode;
                                        if (!string.IsNullOrWhiteSpace(ds1.Tables[0].Rows[i1]["CC_CODE"].ToString()))
                                            _obj.CC_CODE = ds1.Tables[0].Rows[i1]["CC_CODE"].ToString();
                                        else {
                                            throw new Exception("Code missing at row '" + i1 + "' ");
                                        }
                                        if (!string.IsNullOrWhiteSpace(ds1.Tables[0].Rows[i1]["CC_CITY"].ToString()))
                                            _obj.CC_CITY = ds1.Tables[0].Rows[i1]["CC_CITY"].ToString();
                                        else throw new Exception("City  missing at row '" + i1 + "' ");

                                        if (!string.IsNullOrWhiteSpace(ds1.Tables[0].Rows[i1]["CC_COUNTRY"].ToString()))
                                            _obj.CC_COUNTRY = ds1.Tables[0].Rows[i1]["CC_COUNTRY"].ToString();
                                        else throw new Exception("Country  missing at row '" + i1 + "' ");
                                        _obj.CC_COUNTRY_ARB = null;
                                        _obj.CC_CREATEDBY = UXUtilities.User_ID;
                                        _obj.CC_CREATEDWHEN = System.DateTime.Now.Date;

                                        _obj.CC_MODIFIEDBY = UXUtilities.User_ID;
                                        // Imported records are always active. The province is
                                        // taken as text from the file, without the "0" mapping
                                        // used on the form.
                                        _obj.CC_ACTIVE = "1";
                                        _obj.CC_PROVINCE = ds1.Tables[0].Rows[i1]["CC_PROVINCE"].ToString();
                                        if (_obj.CC_PROVINCE == null) throw new Exception("Please select Province  m at row '" + i1 + "' ");
                                        _obj.CC_CREATEDWHEN = System.DateTime.Now;
                                        _obj.CC_MODIFIEDWHEN = System.DateTime.Now;

                                        envelope.SetMaster(_obj);
                                        // The message is overwritten for each row, so only the
                                        // last row's result is shown. For example, if rows 0 and 1
                                        // are saved and row 2 returns 3, only the error message
                                        // appears. The grid data is refetched after each
                                        // successful insert.
                                        ret_value = _bl.Insert(envelope);
                                        if (ret_value == 1) {
                                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                            IBLCities _blObj = new Cities();
                                            GridPopulationCustomPaging("CC_CODE", "CC_CITY", RadGrid1, _blObj);
                                            lblMessage.Visible = true;
                                            imgsuccess.Visible = true;
                                            imgerror.Visible = false;
                                        }
                                        else {
                                            Utilities.SetMessage(lblMessage, "Some of them records has already exist", MessageType.Error);
                                            lblMessage.Visible = true;
                                            imgsuccess.Visible = false;
                                            imgerror.Visible = true;
                                        }
                                    }
                                }

                            }

                            catch (Exception ex) {
                                // An exception whose text equals this generic update-failure text
                                // is reported as the duplicate-records message; any other
                                // exception text is shown as is.
                                if (ex.Message == "An error occurred while updating the entries. See the inner exception for details.") {
                                    string ex1 = "Some of them records has already exist";
                                    Utilities.SetMessage(lblMessage, ex1, MessageType.Error);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;
                                }
                                else {
                                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;
                                }
                            }
                        }
                        else {
                            string ex1 = "Please select a valid txt file";
                            Utilities.SetMessage(lblMessage, ex1, MessageType.Error);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                        }
                    }
                }
                else if (!FileUploadControl.HasFile) {
                    // Shown when the upload is submitted without a file.
                    string ex1 = "File Required";
                    Utilities.SetMessage(lblMessage, ex1, MessageType.Error);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;

                }
            }
            catch (Exception ex) {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the Crystal report of all cities. It names the table, loads RptCities.rpt, sets
        /// the CompanyHeader parameter, stores the report in Session under a new GUID key and
        /// registers startup script that passes that key to the client function showAlert.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try {

                ReportDocument Report = new ReportDocument();
                DataSet ds = new DataSet();
                RptIBLCities _bl = new RptCities();
                IEnvelope _objEnvelope = new Envelope();

                ds = (DataSet)_bl.rptGetAll().GetMaster();
                // An empty result only shows a message; the report is built only under the
                // opposite condition below.
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0) {
                    Utilities.SetMessage(lblMessage, "No record found", MessageType.Error);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                    // The table is renamed so it matches the table name the report was designed
                    // against; SetDataSource maps tables by name.
                    ds.Tables[0].TableName = "CitiesDataTable";

                    string reportPath = Server.MapPath("~/Reports/SetupReports/RptCities.rpt");
                    Report.Load(reportPath);

                    Report.SetDataSource(ds);
                    string companyName = UXUtilities.Company_Name;
                    Report.SetParameterValue("CompanyHeader", companyName);
                    string filename = Guid.NewGuid().ToString();
                    // Each click stores a new report object under its own key, so earlier reports
                    // remain in the session.
                    Session[filename] = Report;

                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + filename + "');", true);
                }
            }
            catch (Exception ex) {
                ErrorLogger.AddError(ex);
            }
        }

        protected void UploadButton1_Click(object sender, ImageClickEventArgs e)
        {

        }
    }
}
