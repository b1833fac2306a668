/*
 * Maintains foreign-currency rate type records, each a code and description saved with the company
 * and site codes, through a Telerik grid and two text boxes. OnInit attaches the TopControl
 * toolbar events to the New, Edit, Save, Undo and Delete handlers. The hidden InsertOrUpdate text
 * box carries the mode ("NEW", "EDIT" or empty) across postbacks, and TopSave_Click uses it to
 * choose between insert and update. The grid is filled through GridPopulationCustomPaging, which
 * asks the business layer for one page of rows plus a total count. Other handlers export the
 * records as a text file, import them from an uploaded file, and place a Crystal report in session
 * state for a client script to open.
 */
using iSherp_Core;
using System;
using iSherp_Core.GL;
using System.Web.UI.WebControls;
using System.Web.UI;
using Telerik.Web.UI;
using System.Data;
using iSherp_Core.Schema_Classes;
using CrystalDecisions.CrystalReports.Engine;
using System.Web.UI.HtmlControls;
using System.IO;

namespace alroRex.GL
{
    public partial class IForeignCurrency : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object used by Page_Load, TopDelete_Click and the grid refresh during
        /// import; several other handlers create their own instance instead. A new page object is
        /// built for each request, so this instance lasts only one request.
        /// </summary>
        iSherp_Core.GL.IBLFCRateType _bl = new GLSetup.FCRateType();
        /// <summary>
        /// Handlers have to be attached on every request, postbacks included, and before control
        /// events are raised, or TopControl's clicks would reach no handler on a postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        /// <summary>
        /// Puts the toolbar into browse state: Save and Undo off, New, Edit and Delete on. Each
        /// button is found by ID inside TopControl's "Panel1", so those IDs must stay in step with
        /// the user control's markup.
        /// </summary>
        private void EnableDisableTopControl()
        {
            Panel MyPanel = (Panel)TopControl.FindControl("Panel1");
            RadButton New = (RadButton)MyPanel.FindControl("Top_New");
            RadButton Delete = (RadButton)MyPanel.FindControl("Top_Delete");
            RadButton Edit = (RadButton)MyPanel.FindControl("Top_Edit");
            RadButton Top_Save = (RadButton)MyPanel.FindControl("Top_Save");
            RadButton Undo = (RadButton)MyPanel.FindControl("Top_Undo");
            Top_Save.Enabled = false;
            Undo.Enabled = false;
            New.Enabled = true;
            Edit.Enabled = true;
            Delete.Enabled = true;
        }
        /// <summary>
        /// Runs on every request before the control event handlers, so any enable or visibility
        /// state set here can still be changed by the handler for the button that was clicked.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                contenttitle.InnerText = "FC Rate Type";
                HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcolumn.Visible = true;
                Utilities.SetMessage(lblMessage, "", MessageType.Info);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                UXUtilities.ShowMenus(this.Master, 0, 1, 23);
                UXUtilities.ShowGroups(this.Master, 0);
                // Runs on the first request only, so a postback does not overwrite what the user
                // typed into the text boxes or reset the grid's selection.
                if (!IsPostBack)
                {
                    Txt_Code.Enabled = false;
                    Txt_description.Enabled = false;

                    //Fill first Grid 
                    GridPopulationCustomPaging("FCT_CODE", "FCT_DESC", RadGrid1, _bl);
                    // GridPopulationCustomPaging only assigns DataSource, so DataBind is needed
                    // here for the Items collection to be filled before the next lines read it.
                    RadGrid1.DataBind();
                    if (RadGrid1.MasterTableView.Items.Count > 0)
                    {
                        RadGrid1.MasterTableView.Items[0].Selected = true;
                        // Cells[2] is read as the record code, so the grid's column layout must
                        // keep the code in that cell position.
                        AccCode.Value = RadGrid1.MasterTableView.Items[0].Cells[2].Text.ToString();
                        // Loads the full record for that code and fills the boxes from the first
                        // row of the first table. If the lookup returns no rows, Rows[0] throws
                        // and the catch below shows the message.
                        DataSet ds = (DataSet) _bl.GetFcRateTypeById(AccCode.Value.ToString()).GetMaster();
                        DataTable dt = new DataTable();
                        dt = ds.Tables[0];
                        Txt_Code.Text = dt.Rows[0]["FCT_CODE"].ToString();
                        Txt_description.Text = dt.Rows[0]["FCT_DESC"].ToString();
                    }
                }
                // Toolbar buttons this page does not use are hidden on every request. Save and
                // Undo start disabled and are turned back on only by the validation,
                // duplicate-code and error paths of the handlers.
                TopControl.TopClearVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopRefreshVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                Utilities.SetMessage(lblMessage, "", MessageType.Info);
                imgsuccess.Visible = false;
                imgerror.Visible = false; imgerror.Visible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Telerik raises this event when the grid needs data without an explicit bind, for example
        /// on paging or filtering. The handler only sets DataSource and the grid binds itself
        /// afterwards.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                iSherp_Core.GL.IBLFCRateType _bl = new GLSetup.FCRateType();
                GridPopulationCustomPaging("FCT_CODE", "FCT_DESC", RadGrid1, _bl);
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        protected void RadGrid1_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
        }
        #region"Validations"
        /// <summary>
        /// Checks code before description and stops at the first empty one, so at most one message
        /// shows. On failure it turns Save and Undo back on, because Page_Load disabled them, so
        /// the user can correct the input and save again. The test compares with "", so text made
        /// only of spaces passes.
        /// </summary>
        public bool validations()
        {
            bool result = true;
            if (Txt_Code.Text == "")
            {
                Utilities.SetMessage(lblMessage, "Please enter code. ", MessageType.Success);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                result = false;
                UXUtilities.EnableSave_Undo(TopControl);
            }
            else if (Txt_description.Text == "")
            {
                Utilities.SetMessage(lblMessage, "Please enter description. ", MessageType.Success);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
                result = false;
                UXUtilities.EnableSave_Undo(TopControl);
            }



            return result;
        }
        #endregion"Validations"

        #region"Save"
        /// <summary>
        /// The branch taken depends on the mode left in InsertOrUpdate by TopNew_Click or
        /// TopEdit_Click. If the mode is empty, validation still runs but nothing is saved.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool val = validations();
                if (val == true)
                {
                    string CfCode = RadGrid1.MasterTableView.Columns.FindByUniqueName("FCT_CODE").CurrentFilterFunction.ToString();
                    string CfDesCode = RadGrid1.MasterTableView.Columns.FindByUniqueName("FCT_DESC").CurrentFilterValue;

                    Panel pnlDetailView = (Panel)this.FindControl("pnlDetail");
                    Message.Text = "";
                    IBLFCRateType _bl = new GLSetup.FCRateType();
                    GL_FC_RATE_TYPE fc = new GL_FC_RATE_TYPE();
                    IEnvelope _IEnvelope = new Envelope();

                    //If Module is For Update
                    if (InsertOrUpdate.Text == "EDIT")
                    {
                        // In EDIT mode the code box is disabled, so the code identifies the
                        // existing record and only the description can change. The modified time
                        // comes from the server clock.
                        fc.FCT_CODE = Txt_Code.Text;
                        fc.FCT_DESC = Txt_description.Text;
                        fc.FCT_CO_CODE = UXUtilities.CompanyCode;
                        fc.FCT_SITE_CODE = UXUtilities.SiteCode;
                        fc.FCT_MODIFIEDWHEN = DateTime.Now;
                        _IEnvelope.SetMaster(fc);
                        // Only a return value of exactly 1 counts as success. Any other value
                        // skips the block, leaves the mode as EDIT and shows no message.
                        int retVal = _bl.Edit(_IEnvelope);

                        if (retVal == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            //Update 
                            DataSet ds = (DataSet)_bl.GetAllFcRateType().GetMaster();
                            // The grid is rebound from GetAllFcRateType rather than through
                            // GridPopulationCustomPaging, then the saved row is looked up so it
                            // can be selected and its code stored in AccCode.
                            RadGrid1.DataSource = ds;
                            RadGrid1.DataBind();
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                            // FindItemByKeyValue and SelectedValues both need FCT_CODE among the
                            // grid's data key names. It returns null when the row is not among the
                            // bound items, and the selection step is then skipped.
                            GridDataItem item = (GridDataItem)RadGrid1.MasterTableView.FindItemByKeyValue("FCT_CODE", fc.FCT_CODE);

                            if (item != null)
                            {
                                item.Selected = true; AccCode.Value = fc.FCT_CODE;
                            }
                            RadGrid1.Enabled = true;
                            RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                            RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                            RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                            Txt_description.Enabled = false;
                            Txt_Code.Enabled = false;
                            // An empty mode returns the page to browse state.
                            InsertOrUpdate.Text = "";
                        }
                    }

                    //If Module is for New Entry
                    else if (InsertOrUpdate.Text == "NEW")
                    {
                        IEnvelope _IEnvelope1 = new Envelope();
                        // Duplicate check. The envelope's detail holds an Int32 count of existing
                        // records with this code. A count above zero stops the save and keeps Save
                        // enabled so the user can enter another code. A detail of any other type
                        // makes the cast throw into the outer catch.
                        _IEnvelope1 = _bl.FC_Code(Txt_Code.Text);
                        var dt = (DataSet)(_IEnvelope1.GetMaster());
                        int chartChk = (Int32)(_IEnvelope1.GetDetail());
                        if (chartChk > 0)
                        {
                            Utilities.SetMessage(lblMessage, "Please Select a different code.", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            imgsuccess.Visible = false;
                            UXUtilities.Enable_SaveTopControl(TopControl);
                            TopControl.TopSaveEnabled = true;
                            return;
                        }
                        // The insert path sets only the created time. Code and description come
                        // from the text boxes, and company and site from UXUtilities.
                        fc.FCT_CREATEDWHEN = DateTime.Now;
                        fc.FCT_CODE = Txt_Code.Text;
                        fc.FCT_DESC = Txt_description.Text;
                        fc.FCT_CO_CODE = UXUtilities.CompanyCode;
                        fc.FCT_SITE_CODE = UXUtilities.SiteCode;
                        _IEnvelope.SetMaster(fc);
                        int retVal = _bl.Insert(_IEnvelope);
                        if (retVal == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            DataSet ds = (DataSet)_bl.GetAllFcRateType().GetMaster();
                            RadGrid1.DataSource = ds;
                            RadGrid1.DataBind();
                            GridDataItem item = (GridDataItem)RadGrid1.MasterTableView.FindItemByKeyValue("FCT_CODE", fc.FCT_CODE);
                            if (item != null)
                            {
                                item.Selected = true; AccCode.Value = fc.FCT_CODE;
                            }
                            RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
                            RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                            RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
                            RadGrid1.Enabled = true;
                            Txt_description.Enabled = false;
                            Txt_Code.Enabled = false;
                            // Unlike the update path, a successful insert leaves the mode as EDIT,
                            // so the next Save, once enabled, updates the record just inserted.
                            InsertOrUpdate.Text = "EDIT";
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                        }
                    }

                }
            }
            catch (Exception Ex)
            {
                // Any failure is logged and shown, and Save and Undo are turned back on so the
                // user can retry without losing what was typed.
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
        #endregion"Save"

        #region"New Path"
        /// <summary>
        /// Sets the mode to NEW and clears both boxes. It then disables the list panel and grid and
        /// turns off client row clicks and row selection, so the selected row cannot change while a
        /// new record is entered.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                InsertOrUpdate.Text = "NEW";
                UXUtilities.ClearFields(null, new[] { Txt_Code, Txt_description }, null, null, null, null, null);
                pnlList.Enabled = false;
                Txt_Code.Enabled = true;
                Txt_description.Enabled = true;
                RadGrid1.Enabled = false;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                RadGrid1.SelectedItemStyle.CssClass = "";
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion"New Path"

        #region"Undo"
        /// <summary>
        /// Restores both boxes from the grid's selected row. There is no try block here, so if no
        /// row is selected the SelectedValues lookup returns null, ToString throws, and the
        /// exception leaves the handler.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            Txt_description.Text = RadGrid1.SelectedValues["FCT_DESC"].ToString();
            Txt_Code.Text = RadGrid1.SelectedValues["FCT_CODE"].ToString();
            Txt_Code.Enabled = false;
            Txt_description.Enabled = false;
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Message.Text = "";
            RadGrid1.Enabled = true;
            pnlList.Enabled = true;
            EnableDisableTopControl();
            RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
            RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
            // Clearing the mode means a later Save does nothing until New or Edit is pressed
            // again.
            InsertOrUpdate.Text = "";
        }
        #endregion"Undo"

        #region"Delete"
        /// <summary>
        /// Deletes the selected record unless the business layer reports child records for its
        /// code. After a delete that returns 1, the grid is rebound and the first remaining row is
        /// selected and loaded into the boxes.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                AccountCode.Value = RadGrid1.SelectedValues["FCT_CODE"].ToString();
                // AccountCode.Value is already a string. An empty code skips the whole delete
                // without a message.
                if (!string.IsNullOrEmpty(AccountCode.Value.ToString()))
                {
                    string Code = AccountCode.Value.ToString();
                    // A count above zero means other records still refer to this code, so the
                    // delete is refused and the method returns before DeleteByCode.
                    int ID = _bl.FC_ChildRecord(Code);
                    if (ID > 0)
                    {
                        Utilities.SetMessage(lblMessage, "This record can not be deleted.", MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        return;
                    }

                    int retVal = _bl.DeleteByCode(Code);
                    if (retVal == 1)
                    {
                        DataSet dsd = (DataSet)_bl.GetAllFcRateType().GetMaster();
                        RadGrid1.DataSource = dsd;
                        RadGrid1.DataBind();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Error);
                        imgsuccess.Visible = false;
                        lblMessage.Visible = true;
                        Txt_Code.Text = "";
                        Txt_description.Text = "";
                        //When Deletion is Done Put the First Item Forcully
                        if (RadGrid1.MasterTableView.Items.Count > 0)
                        {
                            // Selecting item 0 first is what makes SelectedValues on the next
                            // lines return that row's values.
                            RadGrid1.MasterTableView.Items[0].Selected = true;
                            Txt_description.Text = RadGrid1.SelectedValues["FCT_DESC"].ToString();
                            Txt_Code.Text = RadGrid1.SelectedValues["FCT_CODE"].ToString();
                            Txt_Code.Enabled = false;
                            Txt_description.Enabled = false;
                        }
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion"Delete"

        #region"Edit Item"
        /// <summary>
        /// Sets the mode to EDIT and copies the selected row into the boxes. The code box stays
        /// disabled so the key cannot change and only the description is editable. Like Undo, it
        /// has no try block, so an empty selection throws.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            InsertOrUpdate.Text = "EDIT";
            Txt_description.Text = RadGrid1.SelectedValues["FCT_DESC"].ToString();
            Txt_Code.Text = RadGrid1.SelectedValues["FCT_CODE"].ToString();
            lblMessage.Text = "";
            pnlList.Enabled = false;
            Txt_Code.Enabled = false;
            Txt_description.Enabled = true;
            RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
        }
        #endregion"Edit Item"
        #region"Top Disabled Buttons"
        /// <summary>
        /// Handlers for toolbar buttons that Page_Load hides. They are attached so that every
        /// TopControl event has a target.
        /// </summary>
        private void TopView_Click(object sender, EventArgs e)
        {
        }

        private void UnVerify_Click(object sender, EventArgs e)
        {
        }

        private void Verify_Click(object sender, EventArgs e)
        {
        }
        #endregion"Top Disabled Buttons"

        #region"Grid Population Custome Paging"

        /// <summary>
        /// Reads the current filter text of the code and description columns and the grid's page
        /// index and size, then asks the business layer for that page. The master is the page's
        /// DataSet and the detail is an Int32 total. Setting VirtualItemCount to the total lets the
        /// pager show every page while only the returned rows are bound: with 45 matches and
        /// PageSize 10 the pager shows 5 pages. It does not call DataBind; callers do, or the grid
        /// does in NeedDataSource.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, string FilterColumnDescri, RadGrid GridID, IBLFCRateType _bls)
        {
            try
            {
                IEnvelope _IEnvelope = new Envelope();
                //grid Poulating 
                RadGrid _RadGrid = GridID;
                string FilterColumnName = FilterColumnCode;
                string FilterColumnName1 = FilterColumnDescri;
                // CurrentFilterValue is empty when the column has no filter. A column name that is
                // not found makes FindByUniqueName return null, and the exception is caught below.
                string _strCode = _RadGrid.MasterTableView.Columns.FindByUniqueName(FilterColumnName).CurrentFilterValue;
                string _strDescription = _RadGrid.MasterTableView.Columns.FindByUniqueName(FilterColumnName1).CurrentFilterValue;
                var pageIndex = _RadGrid.CurrentPageIndex;
                var pageSize = _RadGrid.PageSize;
                _IEnvelope = _bls.GridPopulationResult(pageIndex, pageSize, _strCode, _strDescription);
                DataSet ds = (DataSet)_IEnvelope.GetMaster();
                int count = (Int32)_IEnvelope.GetDetail();
                _RadGrid.VirtualItemCount = count;
                _RadGrid.AllowPaging = true;
                _RadGrid.AllowCustomPaging = true;
                _RadGrid.DataSource = ds;
            }
            catch (Exception Ex)
            {
                // Errors are caught here rather than by the caller, so the caller still goes on to
                // DataBind with whatever DataSource the grid already had.
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion
        #region"ClearFields"
        /// <summary>
        /// Empties both hidden code fields, both message labels and both text boxes.
        /// </summary>
        public void ClearFields()
        {
            AccountCode.Value = string.Empty;
            AccCode.Value = string.Empty;
            lblMessage.Text = string.Empty;
            Message.Text = string.Empty;
            Txt_Code.Text = string.Empty;
            Txt_description.Text = string.Empty;
        }
        #endregion"Clear Fields"
        #region"Disable Fields"
        public void DisableFields(bool var)
        {

        }
        #endregion"Disable Fields"

        #region"Event_Handlers"
        /// <summary>
        /// Eight toolbar events each get one handler. Because += adds a subscription, calling this
        /// twice in one request would run each handler twice.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopVerifyClicked += new EventHandler(Verify_Click);
            TopControl.TopUnVerifyClicked += new EventHandler(UnVerify_Click);
            TopControl.TopViewClicked += new EventHandler(TopView_Click);
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }
        #endregion"Event_Handlers"

        /// <summary>
        /// Loads the records through GetAll, turns the DataSet into text with UXUtilities.Export,
        /// and sends it as the attachment FCType.txt.
        /// </summary>
        protected void Export_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                iSherp_Core.GL.IBLFCRateType _bl = new GLSetup.FCRateType();
                iSherp_Core.IEnvelope _IEnvelope = new Envelope();
                _IEnvelope = _bl.GetAll(_IEnvelope);
                DataSet ds = (DataSet)(_IEnvelope.GetMaster());


                string sOpFlNm = UXUtilities.Export(ds);
                // Clearing the response drops any page output already buffered, so the download
                // holds only the export text.
                Response.Clear();
                Response.Buffer = true;
                Response.AddHeader("content-disposition",
                 "attachment;filename=FCType.txt");
                Response.Charset = "";
                Response.ContentType = "application/text";
                Response.Output.Write(sOpFlNm);
                Response.Flush();
                // Response.End ends the request by throwing ThreadAbortException. The catch below
                // rethrows it so the normal end of the request is not logged as an error; other
                // errors are only logged and show no message.
                Response.End();

            }
            catch (System.Threading.ThreadAbortException) { throw; }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
            }
        }

        /// <summary>
        /// Saves the upload to the temp folder and parses it with UXUtilities.Import. Each row is
        /// then checked and inserted in turn. The first row with an empty required field throws,
        /// which stops the loop; rows already inserted stay saved, and the message gives the
        /// zero-based row index.
        /// </summary>
        protected void UploadButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (FileUploadControl.HasFile)
                {
                    // The file is saved under a new name of 32 hex digits from the GUID plus the
                    // original extension, so the client's file name is not used as a path. For
                    // example, "rates.xlsx" becomes a name of that form ending in ".xlsx" inside
                    // the temp folder.
                    string logFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(Path.GetFileName(FileUploadControl.FileName)));
                    FileUploadControl.PostedFile.SaveAs(logFilePath);
                    string FolderName = logFilePath;
                    DataSet ds = UXUtilities.Import(8, "FCRate", logFilePath);
                    iSherp_Core.GL.IBLFCRateType _bl = new GLSetup.FCRateType();
                    GL_FC_RATE_TYPE ofc = new GL_FC_RATE_TYPE();
                    // One GL_FC_RATE_TYPE and one envelope are reused for every row, and each pass
                    // assigns the fields below before Insert.
                    IEnvelope _IEnvelope = new Envelope();

                    int result = 0;
                    // Once any insert returns something other than 1, later successful rows no
                    // longer replace the "Import Fail" message and the error image stays. For
                    // example, with rows ok, failed, ok, the page ends showing "Import Fail".
                    bool importFailed = false;
                    try
                    {
                        // If Import returns a null DataSet or one without tables, the exception is
                        // raised inside this try and reported by the inner catch.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["FCT_CO_CODE"].ToString()))
                                    ofc.FCT_CO_CODE = ds.Tables[0].Rows[i]["FCT_CO_CODE"].ToString();
                                else
                                    throw new Exception(" Company Code cannot be empty '" + (i) + "'");
                                if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["FCT_SITE_CODE"].ToString()))
                                    ofc.FCT_CODE = ds.Tables[0].Rows[i]["FCT_CODE"].ToString();
                                else
                                    throw new Exception("SiteCode cannot be empty '" + (i) + "'");
                                if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["FCT_CODE"].ToString()))
                                    ofc.FCT_CODE = ds.Tables[0].Rows[i]["FCT_CODE"].ToString();
                                else
                                    throw new Exception(" Code cannot be empty '" + (i) + "'");
                                if (!string.IsNullOrWhiteSpace(ds.Tables[0].Rows[i]["FCT_DESC"].ToString()))
                                    ofc.FCT_DESC = ds.Tables[0].Rows[i]["FCT_DESC"].ToString();
                                else
                                    throw new Exception("Desc cannot be empty '" + (i) + "'");
                                ofc.FCT_CO_CODE = ds.Tables[0].Rows[i]["FCT_CO_CODE"].ToString();
                                ofc.FCT_SITE_CODE = ds.Tables[0].Rows[i]["FCT_SITE_CODE"].ToString();
                                // A blank cell becomes "" through ToString, and Convert.ToDateTime
                                // throws FormatException for it or for unparsable text, which
                                // stops the import in the inner catch.
                                ofc.FCT_CREATEDWHEN = Convert.ToDateTime(ds.Tables[0].Rows[i]["FCT_CREATEDWHEN"].ToString());
                                ofc.FCT_MODIFIEDWHEN = Convert.ToDateTime(ds.Tables[0].Rows[i]["FCT_MODIFIEDWHEN"].ToString());
                                ofc.FCT_CREATEDBY = ds.Tables[0].Rows[i]["FCT_CREATEDBY"].ToString();
                                ofc.FCT_MODIFIEDBY = ds.Tables[0].Rows[i]["FCT_MODIFIEDBY"].ToString();

                                _IEnvelope.SetMaster(ofc);
                                result = _bl.Insert(_IEnvelope);
                                if (result == 1)
                                {
                                    if (!importFailed)
                                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", MessageType.Success);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = !importFailed;
                                    imgerror.Visible = importFailed;
                                    // The grid is refreshed through the page-level business object
                                    // after each successful row and its first row is reselected,
                                    // so this work repeats once per imported row.
                                    GridPopulationCustomPaging("FCT_CODE", "FCT_DESC", RadGrid1, this._bl);
                                    RadGrid1.DataBind();
                                    if (RadGrid1.MasterTableView.Items.Count > 0)
                                    {
                                        RadGrid1.MasterTableView.Items[0].Selected = true;
                                        Txt_description.Text = RadGrid1.SelectedValues["FCT_DESC"].ToString();
                                        Txt_Code.Text = RadGrid1.SelectedValues["FCT_CODE"].ToString();
                                        Txt_Code.Enabled = false;
                                        Txt_description.Enabled = false;
                                    }
                                }
                                else
                                {
                                    importFailed = true;
                                    Utilities.SetMessage(lblMessage, "Import Fail", MessageType.Error);
                                    lblMessage.Visible = true;
                                    imgsuccess.Visible = false;
                                    imgerror.Visible = true;
                                }
                            }
                        }
                    }
                    catch (Exception EX)
                    {
                        // Only an exact match on this message text is turned into the
                        // duplicate-records message. Any other text, including a changed wording,
                        // shows the raw message. Errors caught here are not sent to ErrorLogger.
                        if (EX.Message == "An error occurred while updating the entries. See the inner exception for details.")
                        {
                            string msg = "Some of them records has already exist";
                            Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, EX.Message, MessageType.Error);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Fills the report from rptGetAll and keeps the loaded ReportDocument in Session under a
        /// new GUID key. The startup script then passes that key to the client function showAlert,
        /// which can fetch the report. Each click adds a new session entry.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument RptDoc = new ReportDocument();
                DataSet ds = new DataSet();
                iSherp_Core.GL.RptIBLFCRate _bl = new GLSetup.RptFCRate();
                iSherp_Core.IEnvelope _IEnvelope = new Envelope();

                ds = (DataSet)_bl.rptGetAll().GetMaster();
                // The first table is renamed because Crystal Reports matches DataSet tables to
                // report tables by name, and this report expects GL_FC_RATE_TYPE.
                if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "GL_FC_RATE_TYPE";
                var reportPath = Server.MapPath("~/Reports/SetupReports/RptFCRate.rpt");
                RptDoc.Load(reportPath);
                RptDoc.SetDataSource(ds);
                var key = Guid.NewGuid().ToString();

                Session[key] = RptDoc;
                // The key is placed inside single quotes in the script; a GUID string holds only
                // hex digits and hyphens, so no escaping is needed.
                Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + key + "');", true);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
    }
}
