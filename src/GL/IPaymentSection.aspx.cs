/*
 * Maintains payment section records on one page: a paged, filterable grid lists the records and a
 * detail panel shows the selected one. Toolbar events wired in OnInit drive New, Edit, Save, Undo
 * and Delete, and switch the panel between read-only and editable. Two controls carry state across
 * postbacks. The hidden field CodeValue holds the code of the record on show, and the textbox
 * InsertOrUpdate holds "NEW" or "EDIT" so Save knows whether to insert or update. Grid data always
 * comes through GridPopulationCustomPaging, and BindData fills the panel for one code. The PDF
 * button builds a report of all records and leaves it in session state for a client script.
 */
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core;
using GLSetup;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class IPaymentSection : System.Web.UI.Page
    {
        /// <summary>
        /// Connects the toolbar's events to this page's handlers. It runs from OnInit so the
        /// handlers are attached before ASP.NET raises postback events later in the page life
        /// cycle.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new System.EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new System.EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new System.EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new System.EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new System.EventHandler(TopSave_Click);
            TopControl.TopDeleteValidateClicked += new System.EventHandler(TopControl_TopDeleteValidateClicked);
        }

        /// <summary>
        /// Answers the toolbar's pre-delete check. The answer goes back through
        /// TopControl._isEventSucceed rather than a return value.
        /// </summary>
        private void TopControl_TopDeleteValidateClicked(object sender, EventArgs e)
        {
            // With no row selected, the grid is re-enabled, the detail fields are emptied and the
            // check reports failure.
            if (RadGrid1.SelectedItems.Count == 0)
            {
                lblMessage.Text = "";
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                RadGrid1.Enabled = true;
                Utilities.SetMessage(lblMessage, "Please select a row first", MessageType.Failure);
                imgerror.Visible = true;
                imgsuccess.Visible = false;

                txtCode.Text = "";
                txtDescription.Value = "";
                txtNature.Text = "";
                txtPaymentSectionCode.Text = "";
                txtSection.Text = "";
                TopControl._isEventSucceed = false;
            }
            else
            {
                // One or more selected rows make the check report success.
                TopControl._isEventSucceed = true;
            }
        }
        protected override void OnInit(EventArgs e)
        {
          // Running here means the handlers are attached on every request, postbacks included.
          addEventHandlers(); 
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The message and both icons are reset on every request, so a message shows only on
            // the request that set it.
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            if (!Page.IsPostBack)
            {
                HtmlGenericControl _contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                _contenttitle.InnerText = "Payment Section";

                HtmlGenericControl _contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                _contentcolumn.Visible = true;
                Utilities.SetMessage(lblMessage, "", MessageType.Info);
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                UXUtilities.ShowMenus(Master, 0, 1, 6);
                UXUtilities.ShowGroups(Master, 0);
                IBLPaymentSection _bla = new PaymentSection();
                // The grid is bound directly on first load instead of waiting for NeedDataSource,
                // so its items already exist when the first row is picked below.
                GridPopulationCustomPaging("PSC_CODE", "PSC_NAME", RadGrid1, _bla);
                this.RadGrid1.DataBind();

                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopAddNewVisible = false;

                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;

                // Save and Undo start disabled, and every detail input stays read-only until New
                // or Edit unlocks it.
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                txtCode.Enabled = false;
                txtSection.Enabled = false;
                txtDescription.Disabled = true;
                txtPaymentSectionCode.Enabled = false;
                txtNature.Enabled = false;
                this.chkActive.Enabled = false;

                // If the first page has rows, the first row is selected, its code goes into
                // CodeValue and the panel is filled. Cells[2] depends on the grid's column order
                // in markup, so moving columns changes which value is read.
                if (RadGrid1.MasterTableView.Items.Count > 0)
                {
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    CodeValue.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                    BindData(CodeValue.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Loads one record by code, passed as the envelope detail, and copies the first row of the
        /// first table into the panel. A blank code does nothing, and no matching row leaves the
        /// fields as they were. Exceptions are only logged, so the fields may end up partly filled.
        /// </summary>
        private void BindData(string Code)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Code))
                {
                    IEnvelope _alias = new Envelope();
                    _alias.SetDetail(Code);
                    IBLPaymentSection _bla = new PaymentSection();
                    DataSet ds = (DataSet)_bla.GetByID(_alias).GetMaster();
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            txtCode.Text = ds.Tables[0].Rows[0]["PSC_CODE"].ToString();
                            txtSection.Text = ds.Tables[0].Rows[0]["PSC_NAME"].ToString();
                            txtDescription.InnerText = ds.Tables[0].Rows[0]["PSC_DESCRIPTION"].ToString();
                            txtPaymentSectionCode.Text = ds.Tables[0].Rows[0]["PSC_PAY_SECTION"].ToString();
                            txtNature.Text = ds.Tables[0].Rows[0]["PSC_PAY_NATURE"].ToString();
                            // Active is stored as the text "1" or "0". Any other value leaves the
                            // box unchecked, including a database null, whose ToString is empty.
                            if (ds.Tables[0].Rows[0]["PSC_ACTIVE"].ToString() == "1")
                                chkActive.Checked = true;
                            else
                                chkActive.Checked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Telerik raises this when the grid needs data again, for example on paging or filtering.
        /// Only DataSource is set here, and the grid binds itself afterwards.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            IBLPaymentSection _bla = new PaymentSection();
            GridPopulationCustomPaging("PSC_CODE", "PSC_NAME", RadGrid1, _bla);
        }


        /// <summary>
        /// Checks a new record before insert and shows its own failure message. It rejects the code
        /// if the business layer reports any existing match, and it rejects codes longer than four
        /// characters. The two checks run independently, and each failure re-enables Save so the
        /// user can correct the input and retry. For example, "ABCDE" has length 5 and fails, while
        /// "ABCD" passes the length check.
        /// </summary>
        public bool Validates()
        {
            IBLPaymentSection _bla = new PaymentSection();
            bool value = true;
            IEnvelope _optResult = new Envelope();
            _optResult = _bla.SearchbyCode(txtCode.Text);
            DataSet ds = (DataSet)_optResult.GetMaster();

            // The detail must be a boxed int. Otherwise the cast throws, and the exception reaches
            // the catch in TopSave_Click.
            int count = (int)_optResult.GetDetail();
            string myStr = Convert.ToString(count);

            // Length counts the untrimmed text, so spaces count toward the limit of four.
            int CodeLength = txtCode.Text.Length;
            if (count > 0)
            {
                Utilities.SetMessage(lblMessage, "Cannot save duplicate records, try save again", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.Enable_SaveTopControl(TopControl);
                TopControl.TopSaveEnabled = true;
                value = false;
            }

            if (CodeLength > 4)
            {
                Utilities.SetMessage(lblMessage, " Code must not exceed four characters .", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.Enable_SaveTopControl(TopControl);
                TopControl.TopSaveEnabled = true;
                value = false;
            }

            return value;
        }
        /// <summary>
        /// Saves the panel as an insert or an update, depending on InsertOrUpdate. Required fields
        /// are checked in order, and the first empty one throws. The catch then shows that message
        /// and re-enables Save and Undo. When the business call returns 1, the grid is reloaded,
        /// the inputs are locked and Save and Undo are disabled. Any other result changes nothing
        /// on the page and shows no message.
        /// </summary>
        private void TopSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                IBLPaymentSection _bla = new PaymentSection();
                IEnvelope _mBE = new Envelope();
                GL_PAYSECTION _tfs = new GL_PAYSECTION();
                int _result = 0;
                // If the mode is neither "NEW" nor "EDIT" (it is cleared by Undo and after a
                // successful insert), nothing is saved.
                if (InsertOrUpdate.Text == "NEW")
                {
                    // Validation runs before the required-field checks. When it fails it has
                    // already shown its message, and nothing is thrown.
                    bool validate = Validates();
                    if (validate)
                    {
                        // The code is stored untrimmed, while the other text fields below are
                        // trimmed.
                        if (!string.IsNullOrWhiteSpace(txtCode.Text))
                            _tfs.PSC_CODE = txtCode.Text;
                        else
                            throw new Exception("Code cannot be empty");
                        if (!string.IsNullOrWhiteSpace(txtDescription.InnerText.Trim()))
                            _tfs.PSC_DESCRIPTION = txtDescription.InnerText.Trim();
                        else
                            throw new Exception("Description cannot be empty");
                        if (!string.IsNullOrWhiteSpace(txtSection.Text.Trim()))
                            _tfs.PSC_NAME = txtSection.Text.Trim();
                        else
                            throw new Exception("Section cannot be empty");
                        if (!string.IsNullOrWhiteSpace(txtNature.Text.Trim()))
                            _tfs.PSC_PAY_NATURE = txtNature.Text.Trim();
                        else
                            throw new Exception("Payment Nature cannot be empty");
                        if (!string.IsNullOrWhiteSpace(txtPaymentSectionCode.Text.Trim()))
                            _tfs.PSC_PAY_SECTION = txtPaymentSectionCode.Text.Trim();
                        else
                            throw new Exception("Payment Section cannot be empty");

                        _tfs.PSC_ADDTAX = null;
                        _tfs.PSC_CREATEDBY = UXUtilities.User_ID;
                        _tfs.PSC_CREATEDWHEN = DateTime.Now;
                        _tfs.PSC_MODIFIEDBY = null;
                        _tfs.PSC_MODIFIEDWHEN = DateTime.Now.Date;
                        _tfs.PSC_ACTIVE = (chkActive.Checked) ? "1" : "0";
                        _tfs.PSC_CO_CODE = UXUtilities.CompanyCode;
                        _tfs.PSC_SITE_CODE = UXUtilities.SiteCode;
                        _tfs.PSC_CREATEDWHEN = DateTime.Now;
                        _tfs.PSC_MODIFIEDWHEN = Convert.ToDateTime(String.Format("02-Sep-0001"));

                        _mBE.SetMaster(_tfs);
                        // A return value of 1 is treated as a successful insert.
                        _result = _bla.Insert(_mBE);
                        if (_result == 1)
                        {
                            RadGrid1.Enabled = true;
                            txtSection.Text = null;
                            this.txtSection.Text = "";
                            this.txtNature.Text = "";
                            this.txtCode.Text = "";
                            this.txtDescription.InnerText = "";
                            this.txtPaymentSectionCode.Text = "";
                            // Clearing the mode ends insert mode, so pressing Save again does
                            // nothing until New or Edit is used.
                            this.InsertOrUpdate.Text = "";
                            Utilities.SetMessage(this.lblMessage, "Record Saved Successfully", MessageType.Success);
                            this.lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;

                            IBLPaymentSection _blar = new PaymentSection();
                            GridPopulationCustomPaging("PSC_CODE", "PSC_NAME", RadGrid1, _blar);
                            this.RadGrid1.DataBind();
                            // This is the same control list that TopNew_Click passes with true.
                            // Passing false returns the inputs to the read-only state they have on
                            // first load.
                            UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtCode, txtSection, txtPaymentSectionCode, txtNature },
                                                         new HtmlTextArea[] { txtDescription }, null, null,
                                                         null, new CheckBox[] { chkActive }, false);

                            // This turns back on the client-side grid features that New switched
                            // off.
                            RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                            RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                            RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                            // If the saved row is on the current page, it is reselected and the
                            // panel is reloaded from stored data.
                            GridDataItem gdItem = RadGrid1.MasterTableView.FindItemByKeyValue("PSC_CODE", txtCode.Text.Trim());
                            if (gdItem != null)
                            {
                                gdItem.Selected = true;
                                CodeValue.Value = txtCode.Text.Trim();
                                BindData(txtCode.Text.Trim());
                            }
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                        }
                    }

                }
                else if (InsertOrUpdate.Text == "EDIT")
                {
                    // In edit mode the code identifies the record. TopEdit_Click never unlocks
                    // txtCode, so the code cannot be changed here.
                    _tfs.PSC_CODE = txtCode.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(txtDescription.InnerText.Trim()))
                        _tfs.PSC_DESCRIPTION = txtDescription.InnerText.Trim();
                    else
                        throw new Exception("Description cannot be empty");
                    if (!string.IsNullOrWhiteSpace(this.txtSection.Text.Trim()))
                        _tfs.PSC_NAME = txtSection.Text.Trim();
                    else
                        throw new Exception("Section cannot be empty");
                    if (!string.IsNullOrWhiteSpace(this.txtNature.Text.Trim()))
                        _tfs.PSC_PAY_NATURE = txtNature.Text.Trim();
                    else
                        throw new Exception("Payment Nature cannot be empty");
                    if (!string.IsNullOrWhiteSpace(this.txtPaymentSectionCode.Text.Trim()))
                        _tfs.PSC_PAY_SECTION = txtPaymentSectionCode.Text.Trim();
                    else
                        throw new Exception("Payment Section cannot be empty");
                    // Edit sends every column, the creation fields included, filled from the
                    // current session.
                    _tfs.PSC_ADDTAX = null;
                    _tfs.PSC_MODIFIEDBY = UXUtilities.User_ID;
                    _tfs.PSC_MODIFIEDWHEN = DateTime.Now;
                    _tfs.PSC_ACTIVE = (chkActive.Checked) ? "1" : "0";
                    _tfs.PSC_CREATEDBY = UXUtilities.User;
                    _tfs.PSC_CO_CODE = UXUtilities.CompanyCode;
                    _tfs.PSC_SITE_CODE = UXUtilities.SiteCode;
                    _tfs.PSC_CREATEDWHEN = DateTime.Now;
                    _tfs.PSC_MODIFIEDWHEN = Convert.ToDateTime(String.Format("02-Sep-0001"));

                    _mBE.SetMaster(_tfs);
                    // As with Insert, a return value of 1 means the update succeeded.
                    _result = _bla.Edit(_mBE);
                    if (_result == 1)
                    {
                        RadGrid1.Enabled = true;
                        Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                        this.lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;

                        IBLPaymentSection _blar = new PaymentSection();
                        GridPopulationCustomPaging("PSC_CODE", "PSC_NAME", RadGrid1, _blar);
                        this.RadGrid1.DataBind();
                        // txtCode is left out of this list because edit mode never unlocked it.
                        UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtSection, txtPaymentSectionCode, txtNature },
                                            new HtmlTextArea[] { txtDescription }, null, null,
                                            null, new CheckBox[] { chkActive }, false);

                        RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                        RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                        RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                        GridDataItem gdItem = RadGrid1.MasterTableView.FindItemByKeyValue("PSC_CODE", txtCode.Text.Trim());
                        if (gdItem != null)
                        {
                            gdItem.Selected = true;
                            // CodeValue keeps the edited record's code, so later Undo or Edit
                            // calls reload this record.
                            CodeValue.Value = _tfs.PSC_CODE;
                            BindData(txtCode.Text.Trim());
                        }
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown to the user, for example "Section cannot be empty".
                // InsertOrUpdate is not cleared, so after correcting the input the next Save
                // retries in the same mode.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }
        /// <summary>
        /// Starts an insert: sets the mode to "NEW", unlocks and clears the inputs, and disables
        /// the grid. CodeValue is left unchanged, so Undo can return to the record shown before.
        /// </summary>
        private void TopNew_Click(object sender, System.EventArgs e)
        {
            this.InsertOrUpdate.Text = "NEW";
            txtCode.Enabled = true;
            txtSection.Enabled = true;
            txtPaymentSectionCode.Enabled = true;
            txtNature.Enabled = true;
            this.txtDescription.InnerText = "";
            this.chkActive.Enabled = true;
            this.txtCode.Text = "";
            this.txtSection.Text = "";
            this.txtPaymentSectionCode.Text = "";
            this.txtNature.Text = "";
            this.txtDescription.InnerText = "";
            this.chkActive.Text = "";

            UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtCode, txtSection, txtPaymentSectionCode, txtNature },
                                                         new HtmlTextArea[] { txtDescription }, null, null,
                                                         null, new CheckBox[] { chkActive }, true);
            UXUtilities.ClearFields(null, new RadTextBox[] { txtCode, txtSection, txtPaymentSectionCode, txtNature },
                                                         new HtmlTextArea[] { txtDescription }, null, null,
                                                         null, new CheckBox[] { chkActive });
            // The previously shown row is reselected so it stays highlighted while the grid is
            // disabled.
            GridDataItem gdItem = RadGrid1.MasterTableView.FindItemByKeyValue("PSC_CODE", CodeValue.Value.ToString());
            if (gdItem != null)
            {
                gdItem.Selected = true;
            }
            // With the grid disabled and its client selection turned off, a row click cannot
            // change the record during entry.
            RadGrid1.Enabled = false;
            RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
            RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
            Utilities.SetMessage(lblMessage, "", MessageType.Success);
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
        }
        /// <summary>
        /// Deletes the record whose code is in CodeValue, after checking the grid selection.
        /// </summary>
        private void TopDelete_Click(object sender, System.EventArgs e)
        {

            try
            {
                // With nothing selected, the fields are cleared, a failure message is shown and
                // the method returns before any delete.
                if (RadGrid1.SelectedItems.Count == 0)
                {
                    lblMessage.Text = "";
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                    RadGrid1.Enabled = true;
                    Utilities.SetMessage(lblMessage, "Please select a row.", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;

                    txtCode.Text = "";
                    txtDescription.Value = "";
                    txtNature.Text = "";
                    txtPaymentSectionCode.Text = "";
                    txtSection.Text = "";
                    return;
                }
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // Exactly one selected row is required. With more than one selected, the message
                // is cleared and nothing else happens.
                if (RadGrid1.SelectedItems.Count == 1)
                {
                    IEnvelope _optResult = new Envelope();
                    IBLPaymentSection _bla = new PaymentSection();
                    // The key is the code of the row picked in the grid.
                    string code = CodeValue.Value;
                    _optResult.SetDetail(code);
                    // A return value of 1 means the delete succeeded. Any other value leaves the
                    // grid and fields as they were, with no message.
                    int result = _bla.Remove(_optResult);
                    if (result == 1)
                    {
                        IBLPaymentSection _blar = new PaymentSection();
                        GridPopulationCustomPaging("PSC_CODE", "PSC_NAME", RadGrid1, _blar);
                        this.RadGrid1.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                        imgerror.Visible = false;
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        txtCode.Text = "";
                        txtSection.Text = "";
                        txtPaymentSectionCode.Text = "";
                        txtNature.Text = "";
                        txtDescription.InnerText = "";
                        chkActive.Text = "";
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
        /// <summary>
        /// Leaves New or Edit mode without saving. It relocks the inputs, reloads the CodeValue
        /// record from storage (which discards any typed changes) and reselects its row. If
        /// CodeValue is blank, only the grid is re-enabled and the mode cleared, and the inputs
        /// keep the state New or Edit gave them.
        /// </summary>
        private void TopUndo_Click(object sender, System.EventArgs e)
        {
            RadGrid1.Enabled = true;
            this.InsertOrUpdate.Text = "";
            try
            {
                if (!string.IsNullOrWhiteSpace(CodeValue.Value.ToString()))
                {
                    UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtCode, txtSection, txtPaymentSectionCode, txtNature },
                                                 new HtmlTextArea[] { txtDescription }, null, null,
                                                 null, new CheckBox[] { chkActive }, false);
                    RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                    RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                    RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                    BindData(CodeValue.Value.ToString());
                    GridDataItem gdItem = RadGrid1.MasterTableView.FindItemByKeyValue("PSC_CODE", CodeValue.Value.ToString());
                    if (gdItem != null)
                    {
                        gdItem.Selected = true;
                    }
                    Utilities.SetMessage(lblMessage, "", MessageType.Failure);
                    lblMessage.Visible = false;
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }
            }
            catch (Exception ex)
            {
                // On an exception Save and Undo are re-enabled, so the user can try again.
                ErrorLogger.AddError(ex);
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
        /// <summary>
        /// Enters edit mode for the selected record, or reports that no row is selected.
        /// </summary>
        private void TopEdit_Click(object sender, System.EventArgs e)
        {
            if (RadGrid1.SelectedItems.Count == 0)
            {
                lblMessage.Text = "";
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                RadGrid1.Enabled = true;
                Utilities.SetMessage(lblMessage, "Please select a row first", MessageType.Failure);
                this.lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                this.txtSection.Text = null;
                this.txtSection.Text = "";
                this.txtNature.Text = "";
                this.txtCode.Text = "";
                this.txtDescription.InnerText = "";
                this.txtPaymentSectionCode.Text = "";
            }
            else if (RadGrid1.SelectedItems.Count == 1)
            {
                // The mode is set before the try, so it remains "EDIT" even if the steps below
                // throw.
                InsertOrUpdate.Text = "EDIT";
                try
                {
                    // txtCode is not in this list, so the key cannot be changed during an edit.
                    UXUtilities.EnableDisableFields(null, new RadTextBox[] { txtSection, txtPaymentSectionCode, txtNature },
                                                         new HtmlTextArea[] { txtDescription }, null, null,
                                                         null, new CheckBox[] { chkActive }, true);
                    RadGrid1.ClientSettings.Resizing.AllowColumnResize = false;
                    RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
                    RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
                    // The panel is reloaded from storage, so the edit starts from the saved values
                    // rather than whatever the boxes held.
                    BindData(CodeValue.Value.ToString());
                    GridDataItem gdItem = RadGrid1.MasterTableView.FindItemByKeyValue("PSC_CODE", CodeValue.Value.ToString());
                    if (gdItem != null)
                    {
                        gdItem.Selected = true;
                    }
                    Utilities.SetMessage(lblMessage, "", MessageType.Success);
                    this.lblMessage.Visible = false;
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);
                }

            }
        }
        /// <summary>
        /// Fetches one page of records and sets it as the grid's data source. The current filter
        /// text of the two named columns, the page index and the page size go to the business
        /// layer. It adds a display column that maps Active "1" to "Yes" and "0" to "No", and
        /// leaves any other value null. The total row count from the envelope detail becomes
        /// VirtualItemCount, so the pager shows every page while only one page is loaded. For
        /// example, a total of 45 with a page size of 10 gives 5 pages.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri,
            RadGrid GridID, IBLPaymentSection _bls)
        {
            IEnvelope _optResult = new Envelope();
            RadGrid _GridID = GridID;
            string _FilterColumnCode = FilterColumnCode;
            string _FilterColumnDescri = FilterColumnDescri;
            // Each column name passed in must match a grid column's unique name. If it does not,
            // FindByUniqueName returns null and reading the filter value throws.
            string _FilterColHeader = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnCode).CurrentFilterValue;
            string _FilterColHeader1 = _GridID.MasterTableView.Columns.FindByUniqueName(_FilterColumnDescri).CurrentFilterValue;
            int _CurrPage = _GridID.CurrentPageIndex;
            int _PgSize = _GridID.PageSize;
            _optResult = _bls.GridPopulationResult(_CurrPage, _PgSize, _FilterColHeader, _FilterColHeader1);
            DataSet GetDataSet = (DataSet)_optResult.GetMaster();
            // Adding a column with only a name creates a string column. Adding it when it already
            // exists throws DuplicateNameException.
            GetDataSet.Tables[0].Columns.Add("PSC_ACTIVE_CHECK");
            foreach (DataRow dr in GetDataSet.Tables[0].Rows)
            {
                if (dr["PSC_ACTIVE"].ToString() == "1")
                    dr["PSC_ACTIVE_CHECK"] = "Yes";
                else if (dr["PSC_ACTIVE"].ToString() == "0")
                    dr["PSC_ACTIVE_CHECK"] = "No";
            }
            // The detail must be a boxed int here too, or the cast throws.
            int _TotalRows = (int)_optResult.GetDetail();
            _GridID.VirtualItemCount = _TotalRows;
            _GridID.AllowPaging = true;
            _GridID.AllowCustomPaging = true;
            // Only DataSource is set. Callers outside NeedDataSource call DataBind themselves.
            _GridID.DataSource = GetDataSet;
        }

        /// <summary>
        /// Builds a Crystal report of every payment section and passes it to the browser through
        /// session state. Errors are logged and nothing is shown to the user.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument _reportDocument = new ReportDocument();
                DataSet _dataset = new DataSet();

                RptIBLPaymentSection _rptsrv = new RptPaymentSection();
                _dataset = (DataSet)_rptsrv.rptGetAll().GetMaster();

                if (_dataset != null && _dataset.Tables.Count > 0)
                    _dataset.Tables[0].TableName = "PaymentSection";
                string reportPath = Server.MapPath("~/Reports/SetupReports/RptPaymentSection.rpt");
                _reportDocument.Load(reportPath);
                _reportDocument.SetDataSource(_dataset);
                string name = UXUtilities.Company_Name;
                // The report must define a parameter named CompanyHeader, or setting it throws and
                // the catch logs the error.
                _reportDocument.SetParameterValue("CompanyHeader", name);
                // A new GUID key per click lets several reports sit in one session at once. The
                // startup script passes only this key to the client function showAlert.
                string guid = Guid.NewGuid().ToString();
                Session[guid] = _reportDocument;
                Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + guid + "');", true);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
    }
}
