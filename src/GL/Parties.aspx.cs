/*
 * Runs a web form for party records: a paged grid list and a detail form that are shown in turn,
 * with the toolbar's new, edit, save, undo and delete events wired in OnInit. The hidden field
 * CodeValue holds the selected party code across postbacks. Save compares it with the code box to
 * choose between insert and edit, and undo, edit and delete all read it. Grid refreshes go through
 * GridPopulationCustomPaging, which fetches one filtered page. The import handler inserts rows
 * from an uploaded text file, export streams all parties as a text attachment, and the PDF button
 * puts a loaded report into session state for a client script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.IO;
using alroRex.UserControls;

namespace alroRex.GL
{
    public partial class IParties : System.Web.UI.Page
    {
        /// <summary>
        /// Business object that supplies the report rows; only btnPdf_Click uses it.
        /// </summary>
        private iSherp_Core.GL.RptIBLParties parties_rptBL = new GLSetup.RptParties();
        /// <summary>
        /// Report document created with each page instance; btnPdf_Click loads it and stores it in
        /// Session, so the session keeps a reference to it after the request ends.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportDocument rd = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
        #region Event Handlers

        /// <summary>
        /// Subscribes the page's handlers to the toolbar user control's events; OnInit calls it on
        /// every request so the handlers are attached before postback events are raised.
        /// </summary>
        private void addEventHandlers()
        {
            this.TopControl.TopEditClicked += new System.EventHandler(this.TopEdit_Click);
            this.TopControl.TopDeleteClicked += new System.EventHandler(this.TopDelete_Click);
            this.TopControl.TopUndoClicked += new System.EventHandler(this.TopUndo_Click);
            this.TopControl.TopNewClicked += new System.EventHandler(this.TopNew_Click);
            this.TopControl.TopSaveClicked += new System.EventHandler(this.TopSave_Click);
            this.TopControl.TopDeleteConfirmClicked += new EventHandler(TopDeleteConfirm_Click);
        }

        /// <summary>
        /// Chooses insert or edit by comparing CodeValue with the trimmed code box. For example,
        /// after New, CodeValue is "" and the box holds "P001", so the values differ and the record
        /// is inserted; after Edit, the box still holds the loaded code, so they match and the
        /// record is updated. A failed required-field check throws an Exception whose message the
        /// catch block at the end shows to the user.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                iSherp_Core.Schema_Classes.GL_PARTYSTP _dbs = new iSherp_Core.Schema_Classes.GL_PARTYSTP();
                iSherp_Core.GL.IBLParties _bls = new GLSetup.Parties();
                iSherp_Core.IEnvelope _env = new iSherp_Core.Envelope();
                int Result = 0;

                // Insert path: CodeValue differs from the typed code. Code, description, CNIC and
                // city are required, and each throws when blank; the optional fields are left
                // unset when blank.
                if (CodeValue.Value.ToString() != this.txtCode.Text.Trim())
                {
                    if (!string.IsNullOrWhiteSpace(this.txtCode.Text.Trim()))
                        _dbs.PS_PARTY_CODE = this.txtCode.Text.Trim();
                    else
                        throw new Exception("Code cannot be empty");
                   
                    if (!string.IsNullOrWhiteSpace(this.txtDescription.Text.Trim()))
                        _dbs.PS_PARTY_DESC = this.txtDescription.Text.Trim();
                    else
                        throw new Exception("Description cannot be empty");

                    // txtDescriptionOther is an HTML textarea, so its value is read through
                    // InnerText rather than Text.
                    if (!string.IsNullOrWhiteSpace(this.txtDescriptionOther.InnerText.Trim()))
                        _dbs.PS_PARTY_DESC_ARB = this.txtDescriptionOther.InnerText.Trim();

                    if (!string.IsNullOrWhiteSpace(this.txtCnic.Text.Trim()))
                        _dbs.PS_CNIC = this.txtCnic.Text.Trim();
                    else
                        throw new Exception("CNIC is required");


                    if (!string.IsNullOrWhiteSpace(this.txtAddress1.Text.Trim()))
                        _dbs.PS_ADDRESS1 = this.txtAddress1.Text.Trim();

                    if (!string.IsNullOrWhiteSpace(this.txtAddress2.Text.Trim()))
                        _dbs.PS_ADDRESS2 = this.txtAddress2.Text.Trim();

                    if (!string.IsNullOrWhiteSpace(this.txtAddress3.Text.Trim()))
                        _dbs.PS_ADDRESS3 = this.txtAddress3.Text.Trim();

                    if (!string.IsNullOrWhiteSpace(this.txtCityCode.Text.Trim()))
                        _dbs.PS_CITY = this.txtCityCode.Text.Trim();
                    else
                        throw new Exception("Please select any city");

                    if(!string.IsNullOrWhiteSpace(this.txtPhone1.Text.Trim()))
                        _dbs.PS_PHONE1 = this.txtPhone1.Text.Trim();

                    if (!string.IsNullOrWhiteSpace(this.txtPhone2.Text.Trim()))
                        _dbs.PS_PHONE2 = this.txtPhone2.Text.Trim();

                    // Audit values for a new record: the creator is the current user ID,
                    // ModifiedBy is null, and both timestamps are the server's current time. Site
                    // and company come from the UXUtilities values, not from the form.
                    _dbs.PS_CREATEDBY = UXUtilities.User_ID.ToString();
                    _dbs.PS_CREATEDWHEN = System.DateTime.Now;
                    _dbs.PS_MODIFIEDBY = null;
                    _dbs.PS_MODIFIEDWHEN = System.DateTime.Now;
                    _dbs.PS_SITE_CODE = UXUtilities.SiteCode.ToString();
                    _dbs.PS_CO_CODE = UXUtilities.CompanyCode.ToString();
                    // The active flag is stored as the string "1" or "0", the same values that
                    // BindData and the grid's Yes/No column test for.
                    _dbs.PS_ACTIVE = ChkActive.Checked ? "1" : "0";

                    // The record goes into an envelope as its master object, and Insert returns an
                    // int status that the branches below interpret.
                    _env.SetMaster(_dbs);
                    Result = _bls.Insert(_env);

                    // Only status 1 counts as success; 3 and any other value are reported as
                    // failures, with Save and Undo left enabled.
                    if (Result == 1)
                    {
                        iSherp_Core.Utilities.SetMessage(this.lblMessage, "Record Saved Successfully", iSherp_Core.MessageType.Success);
                        this.lblMessage.Visible = true;
                        this.imgsuccess.Visible = true;
                        this.imgerror.Visible = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                        // Re-queries the current grid page so the new row can appear. DataBind is
                        // needed because GridPopulationCustomPaging only sets the DataSource.
                        GridPopulationCustomPaging("PS_PARTY_CODE", "PS_PARTY_DESC", RadGrid1, _bls);
                        RadGrid1.DataBind();

                        // Selects the saved row if it is on the bound page; when it falls on
                        // another page, gridItem is null and CodeValue keeps its previous value.
                        Telerik.Web.UI.GridDataItem gridItem = RadGrid1.MasterTableView.FindItemByKeyValue("PS_PARTY_CODE", this.txtCode.Text.Trim());
                        if (gridItem != null)
                        {
                            gridItem.Selected = true;
                            CodeValue.Value = this.txtCode.Text.Trim();
                        }

                        // On success the view switches back from the detail form to the list.
                        pnlList.Visible = true;
                        DetailSection.Visible = false;
                    }
                    else if(Result==3)
                    {
                        // Insert status 3 is reported as a code-length problem; Save and Undo are
                        // re-enabled so the user can correct the code and save again.
                        iSherp_Core.Utilities.SetMessage(this.lblMessage, "Code must be short", iSherp_Core.MessageType.Attention);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;
                        this.imgsuccess.Visible = false;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                    else
                    {
                        // Any other insert status shows a generic message and keeps the form
                        // editable.
                        iSherp_Core.Utilities.SetMessage(this.lblMessage, "Invalid details", iSherp_Core.MessageType.Attention);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;
                        this.imgsuccess.Visible = false;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                }
                else
                {
                    // Edit path, reached when the code box equals CodeValue. When both are blank,
                    // for example New followed by Save with no code, this guard skips everything
                    // and no message is shown.
                    if (!string.IsNullOrWhiteSpace(this.txtCode.Text))
                    {
                        if (!string.IsNullOrWhiteSpace(this.txtCode.Text.Trim()))
                            _dbs.PS_PARTY_CODE = this.txtCode.Text.Trim();
                        else
                            throw new Exception("Code cannot be empty");

                        // Unlike the insert path, description, CNIC and city are copied here
                        // without required checks, so blank values reach Edit as empty strings.
                        _dbs.PS_PARTY_DESC = this.txtDescription.Text.Trim();

                        if (!string.IsNullOrWhiteSpace(this.txtDescriptionOther.InnerText.Trim()))
                            _dbs.PS_PARTY_DESC_ARB = this.txtDescriptionOther.InnerText.Trim();

                        _dbs.PS_CNIC = this.txtCnic.Text.Trim();

                        if (!string.IsNullOrWhiteSpace(this.txtAddress1.Text.Trim()))
                            _dbs.PS_ADDRESS1 = this.txtAddress1.Text.Trim();

                        if (!string.IsNullOrWhiteSpace(this.txtAddress2.Text.Trim()))
                            _dbs.PS_ADDRESS2 = this.txtAddress2.Text.Trim();

                        if (!string.IsNullOrWhiteSpace(this.txtAddress3.Text.Trim()))
                            _dbs.PS_ADDRESS3 = this.txtAddress3.Text.Trim();

                        _dbs.PS_CITY = this.txtCityCode.Text.Trim();

                        if (!string.IsNullOrWhiteSpace(this.txtPhone1.Text.Trim()))
                            _dbs.PS_PHONE1 = this.txtPhone1.Text.Trim();

                        if (!string.IsNullOrWhiteSpace(this.txtPhone2.Text.Trim()))
                            _dbs.PS_PHONE2 = this.txtPhone2.Text.Trim();

                        // Audit values for an update: both timestamps are set to now, ModifiedBy
                        // is the user ID, and CreatedBy is not assigned on this path.
                        _dbs.PS_CREATEDWHEN = System.DateTime.Now;
                        _dbs.PS_MODIFIEDBY = UXUtilities.User_ID;
                        _dbs.PS_MODIFIEDWHEN = System.DateTime.Now;
                        _dbs.PS_SITE_CODE = UXUtilities.SiteCode.ToString();
                        _dbs.PS_CO_CODE = UXUtilities.CompanyCode.ToString();
                        _dbs.PS_ACTIVE = ChkActive.Checked ? "1" : "0";

                        _env.SetMaster(_dbs);
                        // Edit returns an int status; only 1 is treated as success.
                        Result = _bls.Edit(_env);

                        if (Result == 1)
                        {
                            iSherp_Core.Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", iSherp_Core.MessageType.Success);
                            this.lblMessage.Visible = true;
                            this.imgsuccess.Visible = true;
                            this.imgerror.Visible = false;
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                            GridPopulationCustomPaging("PS_PARTY_CODE", "PS_PARTY_DESC", RadGrid1, _bls);
                            RadGrid1.DataBind();
                            Telerik.Web.UI.GridDataItem gridItem = RadGrid1.MasterTableView.FindItemByKeyValue("PS_PARTY_CODE", this.txtCode.Text.Trim());
                            if (gridItem != null)
                            {
                                gridItem.Selected = true;
                                // CodeValue is set to the saved code so that later Undo, Edit and
                                // Delete actions act on this record.
                                CodeValue.Value = _dbs.PS_PARTY_CODE;
                            }
                            // txtCode is passed with a final argument of true here, while
                            // TopEdit_Click passes false for the same box, so this call reverses
                            // that one before the list is shown.
                            UXUtilities.EnableDisableFields(null, new Telerik.Web.UI.RadTextBox[] { this.txtCode }, null, null, null, null, null, true);
                            pnlList.Visible = true;
                            DetailSection.Visible = false;

                        }
                        else
                        {
                            iSherp_Core.Utilities.SetMessage(this.lblMessage, "Invalid details", iSherp_Core.MessageType.Attention);
                            this.lblMessage.Visible = true;
                            this.imgerror.Visible = true;
                            this.imgsuccess.Visible = false;
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure on either path, including the required-field exceptions, is
                // logged, shown in the message label, and leaves Save and Undo enabled.
                iSherp_Core.ErrorLogger.AddError(ex);
                iSherp_Core.Utilities.SetMessage(this.lblMessage, ex.Message, iSherp_Core.MessageType.Attention);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Prepares the detail form for a new record. Clearing CodeValue makes the next Save take
        /// the insert path for any non-blank code. The form's fields are emptied, the record
        /// defaults to active, and the company boxes are filled from UXUtilities.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            this.CodeValue.Value = "";
            this.txtCode.Enabled = true;
            this.pnlList.Visible = false;
            DetailSection.Visible = true;
            this.ChkActive.Checked = true;
            this.txtCode.Text = "";
            this.txtDescription.Text = "";
            this.txtCityCode.Text = "";
            this.txtAddress1.Text = "";
            this.txtAddress2.Text = "";
            this.txtAddress3.Text = "";
            this.txtPhone1.Text = "";
            this.txtPhone2.Text = "";
            this.txtDescriptionOther.InnerText = "";
            // "0" is the value of the "Please Select" item that Page_Load inserts at the top of
            // the city combo.
            ddlCity.SelectedValue = "0";
            this.txtCompany.Text = UXUtilities.CompanyCode;
            this.txtCompanyTitle.Text = UXUtilities.Company_Name;
            this.txtCnic.Text = "";
            // Clears any earlier status message and hides both status images.
            iSherp_Core.Utilities.SetMessage(this.lblMessage, "", iSherp_Core.MessageType.Success);
            this.lblMessage.Visible = false;
            this.imgsuccess.Visible = false;
            this.imgerror.Visible = false;
        }

        /// <summary>
        /// Returns to the list only when CodeValue holds a code, and reselects that row when it is
        /// on the bound page. With an empty CodeValue, as after New, the detail form stays visible.
        /// In both cases the message is cleared and Save and Undo are disabled.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(this.CodeValue.Value.ToString()))
                {
                    this.pnlList.Visible = true;
                    DetailSection.Visible = false;
                    Telerik.Web.UI.GridDataItem gridItem = RadGrid1.MasterTableView.FindItemByKeyValue("PS_PARTY_CODE", CodeValue.Value.ToString());
                    if (gridItem != null)
                    {
                        gridItem.Selected = true;
                    }
                }
                iSherp_Core.Utilities.SetMessage(this.lblMessage, "", iSherp_Core.MessageType.Success);
                this.lblMessage.Visible = false;
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
            catch (Exception Ex)
            {
                // Failures are only logged; no message is shown to the user.
                iSherp_Core.ErrorLogger.AddError(Ex);
            }
        }

        /// <summary>
        /// Deletes the party whose code is in CodeValue and does nothing when CodeValue is empty.
        /// The code is passed to Remove as the envelope's detail. A status of 1 refreshes the grid
        /// and selects its first row; any other status is reported as the code being in use.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {

                if (!string.IsNullOrEmpty(this.CodeValue.Value.ToString()))
                {
                    iSherp_Core.IEnvelope _env = new iSherp_Core.Envelope();
                    iSherp_Core.GL.IBLParties _bls = new GLSetup.Parties();
                    string _Code = this.CodeValue.Value.ToString();
                    _env.SetDetail(_Code);
                    int Result = _bls.Remove(_env);
                    if (Result == 1)
                    {
                        // Both column filters are cleared before the re-query, so the refreshed
                        // page is unfiltered.
                        RadGrid1.MasterTableView.Columns.FindByUniqueName("PS_PARTY_CODE").CurrentFilterValue = "";
                        RadGrid1.MasterTableView.Columns.FindByUniqueName("PS_PARTY_DESC").CurrentFilterValue = "";
                        GridPopulationCustomPaging("PS_PARTY_CODE", "PS_PARTY_DESC", RadGrid1, _bls);

                        RadGrid1.DataBind();
                        if (RadGrid1.MasterTableView.Items.Count > 0)
                        {
                            RadGrid1.MasterTableView.Items[0].Selected = true;
                            // The cell at index 2 is taken as the party code, the same position
                            // Page_Load reads, so reordering the grid columns changes what lands
                            // in CodeValue. An empty grid leaves CodeValue blank.
                            CodeValue.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                        }
                        else
                            CodeValue.Value = "";
                        iSherp_Core.Utilities.SetMessage(this.lblMessage, "Record Deleted Successfully", iSherp_Core.MessageType.Success);
                        this.imgerror.Visible = false;
                        this.imgsuccess.Visible = true;
                        this.lblMessage.Visible = true;
                    }
                    else
                    {
                        // Every non-1 status from Remove gets this message, and Save and Undo are
                        // not touched.
                        iSherp_Core.Utilities.SetMessage(this.lblMessage, "This Party Code Is Already In Use", iSherp_Core.MessageType.Attention);
                        this.lblMessage.Visible = true;
                        this.imgerror.Visible = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Logs the exception and shows its message.
                iSherp_Core.ErrorLogger.AddError(Ex);
                iSherp_Core.Utilities.SetMessage(this.lblMessage, Ex.Message, iSherp_Core.MessageType.Attention);
                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }

        /// <summary>
        /// Shows the detail form and reloads the selected record from storage through BindData.
        /// txtCode is passed with false here and true after a successful edit save. BindData writes
        /// the stored code into the box, so it normally matches CodeValue and Save takes the edit
        /// path.
        /// </summary>
        private void TopEdit_Click(object sender, System.EventArgs e)
        {
            this.pnlList.Visible = false;
            DetailSection.Visible = true;
            UXUtilities.EnableDisableFields(null, new Telerik.Web.UI.RadTextBox[] { this.txtCode }, null, null, null, null, null, false);
            BindData(this.CodeValue.Value.ToString());
            iSherp_Core.Utilities.SetMessage(this.lblMessage, "", iSherp_Core.MessageType.Success);
            this.lblMessage.Visible = false;
            this.imgsuccess.Visible = false;
            this.imgerror.Visible = false;
        }
        #endregion

        #region PageLoad
        /// <summary>
        /// Attaches the toolbar handlers on every request, including postbacks, before control
        /// events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        /// <summary>
        /// On every request it sets the master page title, shows the content column, resets the
        /// message and status images, and sets up menus. Only on the first load does it bind the
        /// grid, fill the city combo, configure the toolbar, and select and load the first party.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            HtmlGenericControl _title = (HtmlGenericControl)this.Master.FindControl("contenttitle");
            _title.InnerText = "Parties";
            HtmlGenericControl _contentcolumn = (HtmlGenericControl)this.Master.FindControl("contentcolumn");
            _contentcolumn.Visible = true;
            iSherp_Core.Utilities.SetMessage(this.lblMessage, "", iSherp_Core.MessageType.Info);
            this.imgerror.Visible = false;
            this.imgsuccess.Visible = false;
            UXUtilities.ShowMenus(Master, 0, 1, 10);
            UXUtilities.ShowGroups(Master, 0);
            if (!IsPostBack)
            {
                iSherp_Core.GL.IBLParties _blpt = new GLSetup.Parties();

                GridPopulationCustomPaging("PS_PARTY_CODE", "PS_PARTY_DESC", RadGrid1, _blpt);
                RadGrid1.DataBind();

                iSherp_Core.GL.IBLCities _bl = new GLSetup.Cities();
                // Loads every city; the envelope's master is cast to a DataSet, and its first
                // table supplies the combo items.
                DataSet _ds = (DataSet)_bl.GetAll(null).GetMaster();

                // The "Please Select" placeholder with value "0" is added only when at least one
                // city exists.
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    ddlCity.DataSource = _ds;
                    ddlCity.DataTextField = "CC_CITY";
                    ddlCity.DataValueField = "CC_CODE";
                    ddlCity.DataBind();
                    ddlCity.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                }

                // Hides toolbar buttons that this page does not use.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                // Save and Undo start disabled and are enabled only through the UXUtilities calls
                // in the handlers.
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                DetailSection.Visible = false;
                pnlList.Visible = true;

                // Selects the first row and copies its index-2 cell into CodeValue, then loads
                // that party into the hidden detail form.
                if (RadGrid1.MasterTableView.Items.Count > 0)
                {
                    RadGrid1.MasterTableView.Items[0].Selected = true;
                    CodeValue.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                    BindData(CodeValue.Value.ToString());
                }
            }
        }



        #endregion

        #region GridPopUlation

        /// <summary>
        /// for antuogenerated columns manual filter
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, Telerik.Web.UI.RadGrid GridID, iSherp_Core.GL.IBLParties _bls)
        {

            // Fetches one page for the grid with custom paging. For example, with CurrentPageIndex
            // 2, PageSize 10 and the code filter "P", the business layer returns those rows as the
            // envelope master and the total match count as its detail. A total of 45 gives a pager
            // of 5 pages. The method sets the DataSource but does not bind, so callers other than
            // NeedDataSource must call DataBind.
            iSherp_Core.IEnvelope _env = new iSherp_Core.Envelope();
            Telerik.Web.UI.RadGrid _Grd = GridID;
            string _ColumnCode = FilterColumnCode;
            string _ColumnDesc = FilterColumnDescri;

            // Both names must match column unique names in the grid, because the current filter
            // text is read from those columns.
            string FilterValue1 = _Grd.MasterTableView.Columns.FindByUniqueName(_ColumnCode).CurrentFilterValue; //Code
            string FilterValue2 = _Grd.MasterTableView.Columns.FindByUniqueName(_ColumnDesc).CurrentFilterValue; // Desc.


            int Index = _Grd.CurrentPageIndex;
            int PSize = _Grd.PageSize;

            _env = _bls.GridPopulationResult(Index, PSize, FilterValue1, FilterValue2);


            DataSet _ds = (DataSet)_env.GetMaster();
            // Adds two display-only string columns. PS_ACTIVE "1" becomes "Yes" and "0" becomes
            // "No"; any other value leaves PS_ACTIVE_BOOL empty.
            _ds.Tables[0].Columns.Add("PS_ACTIVE_BOOL");
            _ds.Tables[0].Columns.Add("PS_COMPANY");

            foreach (DataRow _dr in _ds.Tables[0].Rows)
            {
                if (_dr["PS_ACTIVE"].ToString() == "1")
                    _dr["PS_ACTIVE_BOOL"] = "Yes";
                else if (_dr["PS_ACTIVE"].ToString() == "0")
                    _dr["PS_ACTIVE_BOOL"] = "No";
            }
            // Every row shows the current company name, whatever its own company code is.
            foreach (DataRow _dr in _ds.Tables[0].Rows)
            {
                _dr["PS_COMPANY"] = UXUtilities.Company_Name;
            }

            // The envelope detail holds the total row count across all pages, and the cast
            // requires it to be a boxed int.
            int VItemCount = (int)_env.GetDetail();
            _Grd.VirtualItemCount = VItemCount;
            _Grd.AllowPaging = true;
            // Custom paging tells the grid that the data source holds only the current page and
            // that VirtualItemCount drives the pager.
            _Grd.AllowCustomPaging = true;
            _Grd.DataSource = _ds;
        }
        #endregion

        #region ControlsEvents
        /// <summary>
        /// Loads one party by code into the detail form. A blank code does nothing, and when no row
        /// is found the fields keep their current values. Only the first returned row is used.
        /// Errors are only logged.
        /// </summary>
        private void BindData(string Code)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Code))
                {
                    iSherp_Core.IEnvelope _benv = new iSherp_Core.Envelope();
                    // The code travels as the envelope's detail, the same convention that
                    // TopDelete_Click uses for Remove.
                    _benv.SetDetail(Code);
                    iSherp_Core.GL.IBLParties _bls = new GLSetup.Parties();
                    DataSet _ds = (DataSet)_bls.GetByID(_benv).GetMaster();
                    if (_ds != null)
                        if (_ds.Tables[0].Rows.Count > 0)
                        {
                            this.txtCode.Text = _ds.Tables[0].Rows[0]["PS_PARTY_CODE"].ToString();
                            this.txtDescription.Text = _ds.Tables[0].Rows[0]["PS_PARTY_DESC"].ToString();

                            // Any stored value other than "1", including empty, leaves the box
                            // unchecked.
                            if (_ds.Tables[0].Rows[0]["PS_ACTIVE"].ToString() == "1")
                                ChkActive.Checked = true;
                            else
                                ChkActive.Checked = false;

                            this.txtDescriptionOther.InnerText = _ds.Tables[0].Rows[0]["PS_PARTY_DESC_ARB"].ToString();
                            this.txtCnic.Text = _ds.Tables[0].Rows[0]["PS_CNIC"].ToString();
                            this.txtAddress1.Text = _ds.Tables[0].Rows[0]["PS_ADDRESS1"].ToString();
                            this.txtAddress2.Text = _ds.Tables[0].Rows[0]["PS_ADDRESS2"].ToString();
                            this.txtAddress3.Text = _ds.Tables[0].Rows[0]["PS_ADDRESS3"].ToString();

                            // FindItemByValue returns null when no combo item has that value.
                            // Setting Selected on null then throws, the catch below logs it, and
                            // the city code and phone fields keep their previous values.
                            if (!string.IsNullOrWhiteSpace(_ds.Tables[0].Rows[0]["PS_CITY"].ToString()))
                                ddlCity.FindItemByValue(_ds.Tables[0].Rows[0]["PS_CITY"].ToString()).Selected = true;
                            else
                                ddlCity.FindItemByValue("0").Selected = true;

                            // txtCityCode mirrors the stored city code, and Save reads the city
                            // from this box rather than from the combo.
                            if (!string.IsNullOrWhiteSpace(_ds.Tables[0].Rows[0]["PS_CITY"].ToString()))
                                this.txtCityCode.Text = _ds.Tables[0].Rows[0]["PS_CITY"].ToString();
                            else
                                this.txtCityCode.Text = "";

                            // Phone boxes are explicitly emptied when the stored value is blank,
                            // so values from a previously loaded record do not remain.
                            if (!string.IsNullOrWhiteSpace(_ds.Tables[0].Rows[0]["PS_PHONE1"].ToString()))
                                this.txtPhone1.Text = _ds.Tables[0].Rows[0]["PS_PHONE1"].ToString();
                            else
                                this.txtPhone1.Text = "";

                            if (!string.IsNullOrWhiteSpace(_ds.Tables[0].Rows[0]["PS_PHONE2"].ToString()))
                                this.txtPhone2.Text = _ds.Tables[0].Rows[0]["PS_PHONE2"].ToString();
                            else
                                this.txtPhone2.Text = "";
                        }
                }
            }
            catch (Exception Ex)
            {
                // Load failures are only logged and not shown to the user.
                iSherp_Core.ErrorLogger.AddError(Ex); ;
            }
        }
        #endregion
        #region ETC

        /// <summary>
        /// Telerik raises this event when the grid needs data, such as on paging or filtering.
        /// Setting DataSource is enough here because the grid binds itself afterwards.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            iSherp_Core.GL.IBLParties _bls = new GLSetup.Parties();
            GridPopulationCustomPaging("PS_PARTY_CODE", "PS_PARTY_DESC", RadGrid1, _bls);
        }
        #endregion

        #region Import Export Events
        /// <summary>
        /// Accepts only files with a .txt extension, compared in lowercase so ".TXT" also passes.
        /// It saves the upload under a random name, parses it with UXUtilities.Import, deletes the
        /// file, and then inserts the parsed rows one at a time. A failing row stops the loop, and
        /// rows inserted before it are not undone here.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (FileUploadControl.HasFile)
                {
                    string _ext = Path.GetExtension(FileUploadControl.FileName).ToLower();
                    string _type = ".txt";
                    if (_ext.ToLower() == _type)
                    {
                        // GUID "N" format gives 32 hex digits without hyphens, a unique file name.
                        // MapPath resolves it relative to the current page's folder.
                        string _path1 = Server.MapPath(Guid.NewGuid().ToString("N") + _type);
                        FileUploadControl.PostedFile.SaveAs(_path1);

                        string _path = _path1;

                        DataSet _dsResult;
                        try
                        {
                            _dsResult = UXUtilities.Import(18, "Parties", _path);
                        }
                        finally
                        {
                            // The finally block deletes the temporary file even when Import
                            // throws.
                            File.Delete(_path);
                        }

                        iSherp_Core.Schema_Classes.GL_PARTYSTP _dbs = new iSherp_Core.Schema_Classes.GL_PARTYSTP();
                        iSherp_Core.IEnvelope _env = new iSherp_Core.Envelope();
                        iSherp_Core.GL.IBLParties _bls = new GLSetup.Parties();
                        int Result = 0;
                        // Once any insert returns a non-1 status, later successful inserts keep
                        // the "Import Fail" message. For example, statuses 1, 0, 1 leave "Import
                        // Fail" shown.
                        bool importFailed = false;

                        try
                        {
                            if (_dsResult.Tables[0].Rows.Count > 0)
                            {
                                for (int i = 0; i < _dsResult.Tables[0].Rows.Count; ++i)
                                {
                                    // A fresh record object for each row stops optional fields
                                    // from an earlier row carrying over when the current row
                                    // leaves them blank.
                                    _dbs = new iSherp_Core.Schema_Classes.GL_PARTYSTP();
                                    // A blank required value throws and ends the import at that
                                    // row. A column missing from the parsed table makes the
                                    // DataRow indexer throw an ArgumentException, which is caught
                                    // the same way.
                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_PARTY_CODE"].ToString()))
                                        _dbs.PS_PARTY_CODE = _dsResult.Tables[0].Rows[i]["PS_PARTY_CODE"].ToString();
                                    else throw new Exception("Code cannot be empty");

                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_CO_CODE"].ToString()))
                                        _dbs.PS_CO_CODE = _dsResult.Tables[0].Rows[i]["PS_CO_CODE"].ToString();
                                    else throw new Exception(" Company Code cannot be empty");

                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_SITE_CODE"].ToString()))
                                        _dbs.PS_SITE_CODE = _dsResult.Tables[0].Rows[i]["PS_SITE_CODE"].ToString();
                                    else throw new Exception("SiteCode cannot be empty");

                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_PARTY_DESC"].ToString()))
                                        _dbs.PS_PARTY_DESC = _dsResult.Tables[0].Rows[i]["PS_PARTY_DESC"].ToString();
                                    else throw new Exception("Description cannot be empty");

                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_PARTY_DESC_ARB"].ToString()))
                                        _dbs.PS_PARTY_DESC_ARB = _dsResult.Tables[0].Rows[i]["PS_PARTY_DESC_ARB"].ToString();


                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_CNIC"].ToString()))
                                        _dbs.PS_CNIC = _dsResult.Tables[0].Rows[i]["PS_CNIC"].ToString();
                                    else throw new Exception("CNIC is required");


                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_ADDRESS1"].ToString()))
                                        _dbs.PS_ADDRESS1 = _dsResult.Tables[0].Rows[i]["PS_ADDRESS1"].ToString();

                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_ADDRESS2"].ToString()))
                                        _dbs.PS_ADDRESS2 = _dsResult.Tables[0].Rows[i]["PS_ADDRESS2"].ToString();

                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_ADDRESS3"].ToString()))
                                        _dbs.PS_ADDRESS3 = _dsResult.Tables[0].Rows[i]["PS_ADDRESS3"].ToString();

                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_CITY"].ToString()))
                                        _dbs.PS_CITY = _dsResult.Tables[0].Rows[i]["PS_CITY"].ToString();
                                    else throw new Exception("Please select any city");

                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_PHONE1"].ToString()))
                                        _dbs.PS_PHONE1 = _dsResult.Tables[0].Rows[i]["PS_PHONE1"].ToString();

                                    if (!string.IsNullOrWhiteSpace(_dsResult.Tables[0].Rows[i]["PS_PHONE2"].ToString()))
                                        _dbs.PS_PHONE2 = _dsResult.Tables[0].Rows[i]["PS_PHONE2"].ToString();


                                    // Audit values come from the file. Convert.ToDateTime parses
                                    // with the current culture, so an empty or unparseable date
                                    // throws a FormatException and stops the import.
                                    _dbs.PS_CREATEDBY = _dsResult.Tables[0].Rows[i]["PS_CREATEDBY"].ToString();
                                    _dbs.PS_CREATEDWHEN = Convert.ToDateTime(_dsResult.Tables[0].Rows[i]["PS_CREATEDWHEN"].ToString());
                                    _dbs.PS_MODIFIEDBY = _dsResult.Tables[0].Rows[i]["PS_MODIFIEDBY"].ToString();
                                    _dbs.PS_MODIFIEDWHEN = Convert.ToDateTime(_dsResult.Tables[0].Rows[i]["PS_MODIFIEDWHEN"].ToString());
                                    // The active flag is copied as given, without the "1"/"0"
                                    // check used elsewhere.
                                    _dbs.PS_ACTIVE = _dsResult.Tables[0].Rows[i]["PS_ACTIVE"].ToString();

                                    // The same envelope is reused for each row, with the current
                                    // record set as its master before Insert.
                                    _env.SetMaster(_dbs);
                                    Result = _bls.Insert(_env);
                                    if (Result == 1 && !importFailed)
                                    {
                                        iSherp_Core.Utilities.SetMessage(this.lblMessage, "Record Import Successfully", iSherp_Core.MessageType.Success);
                                        this.lblMessage.Visible = true;
                                        this.imgsuccess.Visible = true;
                                        this.imgerror.Visible = false;


                                    }
                                    else
                                    {
                                        importFailed = true;
                                        iSherp_Core.Utilities.SetMessage(this.lblMessage, "Import Fail", iSherp_Core.MessageType.Attention);
                                        this.lblMessage.Visible = true;
                                        this.imgsuccess.Visible = false;
                                        this.imgerror.Visible = true;
                                    }
                                }

                            }
                        }

                        catch (Exception Ex1)
                        {
                            // An exception whose message exactly equals this text is reported as a
                            // duplicate-record message; any other exception message is shown as it
                            // is.
                            if (Ex1.Message == "An error occurred while updating the entries. See the inner exception for details.")
                            {
                                string error = "Some of them records has already exist";
                                iSherp_Core.Utilities.SetMessage(this.lblMessage, error, iSherp_Core.MessageType.Attention);
                                this.lblMessage.Visible = true;
                                this.imgsuccess.Visible = false;
                                this.imgerror.Visible = true;

                            }
                            else
                            {
                                iSherp_Core.Utilities.SetMessage(this.lblMessage, Ex1.Message, iSherp_Core.MessageType.Attention);
                                this.lblMessage.Visible = true;
                                this.imgsuccess.Visible = false;
                                this.imgerror.Visible = true;
                            }
                        }

                    }
                    else
                    {
                        // The wrong extension is reported and nothing is saved to disk.
                        string error = "Please select a valid txt file";
                        iSherp_Core.Utilities.SetMessage(this.lblMessage, error, iSherp_Core.MessageType.Attention);
                        this.lblMessage.Visible = true;
                        this.imgsuccess.Visible = false;
                        this.imgerror.Visible = true;
                    }
                }
                else if (!FileUploadControl.HasFile)
                {
                    // No file was chosen in the upload control.
                    string error = "File Required";
                    iSherp_Core.Utilities.SetMessage(this.lblMessage, error, iSherp_Core.MessageType.Attention);
                    this.lblMessage.Visible = true;
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                }
            }
            catch (Exception Ex)
            {
                // Failures outside the row loop, such as saving the file or parsing it, are only
                // logged and no message is shown.
                iSherp_Core.ErrorLogger.AddError(Ex);
            }
        }
        /// <summary>
        /// Writes every party to the response as the attachment Parties.txt, using text built by
        /// UXUtilities.Export.
        /// </summary>
        protected void Export_Click(object sender, ImageClickEventArgs e)
        {

            try
            {
                iSherp_Core.GL.IBLParties _bls = new GLSetup.Parties();
                iSherp_Core.IEnvelope _entenv = new iSherp_Core.Envelope();
                _entenv = _bls.GetAll(_entenv);
                DataSet _ds = (DataSet)_entenv.GetMaster();

                string _result;
                _result = UXUtilities.Export(_ds);

                // Clear discards any page output buffered so far, so only the exported text
                // reaches the client.
                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition", "attachment;filename=Parties.txt");
                Response.Charset = "";
                Response.ContentType = "application/text";
                Response.Output.Write(_result);
                Response.Flush();
                // Response.End ends the request by throwing ThreadAbortException. It is rethrown
                // so the general catch below does not log it as an error.
                Response.End();
            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception Ex)
            {
                iSherp_Core.ErrorLogger.AddError(Ex);
            }

        }

        #endregion

        #region Reporting

        /// <summary>
        /// Fetches the report rows, loads the report file into the rd field, and binds the rows to
        /// it. It then stores the report in Session under a new GUID key and passes that key to the
        /// client-side showAlert function through a startup script.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet _dsPara = new DataSet();
                _dsPara = (DataSet)parties_rptBL.rptGetAll().GetMaster();
                // The first table is renamed GL_PARTYSTP before it is set as the report's data
                // source; a null or empty result skips the rename.
                if ((_dsPara != null) && (_dsPara.Tables.Count > 0)) _dsPara.Tables[0].TableName = "GL_PARTYSTP";
                string strRptPath;
                strRptPath = Server.MapPath("~/Reports/SetupReports/RptParties.rpt");
                rd.Load(strRptPath);
                rd.SetDataSource(_dsPara);
                var guid = Guid.NewGuid().ToString();
                // Each click adds a new session entry, and the entry keeps the ReportDocument
                // after this request ends.
                Session[guid] = rd;

                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + guid + "');", true);
            }
            catch (Exception Ex)
            {
                // Report failures are only logged, and no script is registered.
                iSherp_Core.ErrorLogger.AddError(Ex);
            }

        }

        #endregion
    }
}
