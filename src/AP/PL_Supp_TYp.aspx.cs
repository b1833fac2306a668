/*
 * Maintains supplier types: a custom-paged Telerik grid lists them, and a detail panel shows the
 * selected code, description and active flag. OnInit wires the toolbar's New, Edit, Delete, Save
 * and Undo events to handlers here. On the first request and after any save, delete or undo,
 * IsNotPostBack rebinds the grid and loads its first row read-only. The hidden InsertOrUpdate
 * textbox carries the mode ("NEW", "EDIT" or empty) across postbacks, and Save uses it to choose
 * between insert and update. Validations reports failure only by showing imgerror, which
 * TopSave_Click then checks.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using CrystalDecisions.Shared;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core;

namespace alroRex.AP
{
    public partial class SupplierType : System.Web.UI.Page

    {
        /// <summary>
        /// Business-layer object behind every lookup, insert, edit, delete and report call on this
        /// page. A new page instance, and so a new one of these, is created for each request.
        /// </summary>
        iSherp_Core.AP.IBLSupplier SuppTyp = new GLSetup.AP.Supplier();

        /// <summary>
        /// Plain instance fields, so they start empty on every request. Several methods overwrite
        /// code before using it: IsNotPostBack, DelValidation, TopDelete_Click and Validations.
        /// </summary>
        string code = ""; string title = "";
        string Active_Tag = "";

        /// <summary>
        /// Assigned only in IsNotPostBack, to "AP" or "AR"; it stays empty for any other app value.
        /// </summary>
        string Screen_Type = "";

        #region Page Events

        /// <summary>
        /// Runs the initial setup only on the first GET. Postbacks rely on view state and on
        /// NeedDataSource to restore the grid.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                IsNotPostBack();
            }

        }

        /// <summary>
        /// Also called after a successful save or delete and on undo, so it serves as the shared
        /// reset to the page's browse state.
        /// </summary>
        public void IsNotPostBack()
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

            // The request must carry an "app" query-string value; when the key is missing the
            // indexer returns null and ToString throws.
            string Screen = Request.QueryString["app"].ToString();
            if (Screen == "AP")
                Screen_Type = "AP";
            else if (Screen == "AR")
                Screen_Type = "AR";
            // Sets the DataSource for the current page and filter, and the explicit DataBind then
            // builds the items inspected just below.
            GridPopulationCustomPaging("SP_TYPE_CODE", RadGrid1, SuppTyp);
            RadGrid1.DataBind();

            // With no rows, nothing is selected and the detail fields keep whatever they already
            // held.
            if (RadGrid1.MasterTableView.Items.Count>0)
            {
                RadGrid1.MasterTableView.Items[0].Selected = true;
                code = RadGrid1.SelectedValues["SP_TYPE_CODE"].ToString();
                title = RadGrid1.SelectedValues["SP_TYPEDESC"].ToString();
                Active_Tag = RadGrid1.SelectedValues["SP_ACTIVE"].ToString();

                Txt_Code.Text = code;
                Txt_description.Text = title;
                // The active flag is stored as text, so "1" means checked and every other value
                // means unchecked.
                if (Active_Tag == "1")
                {
                    Act_tag.Checked = true;
                }
                else
                {
                    Act_tag.Checked = false;
                }

                Txt_Code.Enabled = false;
                Txt_description.Enabled = false;
                Act_tag.Enabled = false;

            }

        }

        #endregion

        #region RadGrid bind and Databound

        /// <summary>
        /// Telerik raises this whenever the grid needs data again (paging, filtering or a rebind),
        /// so each page request goes back to the service.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridPopulationCustomPaging("SP_TYPE_CODE", RadGrid1, SuppTyp);
        }

        /// <summary>
        /// Fetches a single page from the service instead of the full list. For example, with
        /// PageSize 10 and CurrentPageIndex 2, the service receives (filter, 2, 10), and a returned
        /// total of 35 gives a pager with 4 pages.
        /// </summary>
        public void GridPopulationCustomPaging(string FilterColumnCode, RadGrid GridID, iSherp_Core.AP.IBLSupplier SuppTyp)
        {
            IEnvelope getEnvelop = new Envelope();
            RadGrid grid = GridID;
            string filterColumnName = FilterColumnCode;
            // FindByUniqueName returns null when no column has that unique name, so the grid must
            // define a column named FilterColumnCode.
            string code = grid.MasterTableView.Columns.FindByUniqueName(filterColumnName).CurrentFilterValue;
            int currentPageIndex = grid.CurrentPageIndex;
            int pageSize = grid.PageSize;
            string CompanycodeIndValue = UXUtilities.User_ID;
            getEnvelop = SuppTyp.SelectSupplierType(code, currentPageIndex, pageSize);
            // The envelope carries the page rows as its master and the total row count as its
            // detail. The cast requires the detail to be a boxed int.
            DataSet ds = (DataSet)getEnvelop.GetMaster();
            int _count = (int)getEnvelop.GetDetail();
            grid.VirtualItemCount = _count;
            grid.AllowPaging = true;
            // With custom paging the grid shows DataSource as the current page without slicing it,
            // and it sizes the pager from VirtualItemCount.
            grid.AllowCustomPaging = true;
            grid.DataSource = ds;

        }

        /// <summary>
        /// Each time any single item binds, this walks every item already in the master table and
        /// syncs its SP_ACTIVE_TAG checkbox from the SP_ACTIVE data key.
        /// </summary>
        protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                foreach (GridDataItem dr in RadGrid1.MasterTableView.Items)
                {
                    if (((GridEditableItem)dr).GetDataKeyValue("SP_ACTIVE").ToString() =="1")
                    {
                        CheckBox cbx = dr.FindControl("SP_ACTIVE_TAG") as CheckBox;
                        cbx.Checked = true;
                    }
                    else
                    {
                        CheckBox cbx = dr.FindControl("SP_ACTIVE_TAG") as CheckBox;
                        cbx.Checked = false;
                    }
                }

            }
            catch (System.Exception ex)
            {
                Utilities.SetMessage(lblMessage, ex.Message);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion

        #region Top Control Events

        /// <summary>
        /// The handlers are attached on every request because event subscriptions do not persist
        /// between requests, and the toolbar raises its click events later in the postback.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        private void addEventHandlers()
        {
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
        }

        #region TopNewClick

        /// <summary>
        /// Moves the page into insert mode. The grid, the list panel and client row-click are all
        /// disabled so the selection cannot change while a new record is being entered.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // The hidden field keeps this mode across the postback, which tells TopSave_Click
                // to insert.
                InsertOrUpdate.Text = "NEW";
                UXUtilities.ClearFields(null, new RadTextBox[] { Txt_Code, Txt_description }, null, null, null, null, null);
                // A new type defaults to active.
                Act_tag.Checked = true;
                pnlList.Enabled = false;
                Txt_Code.Enabled = true;
                Txt_description.Enabled = true;
                Act_tag.Enabled = true;
                RadGrid1.Enabled = false;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
                RadGrid1.SelectedItemStyle.CssClass = "";
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
        #endregion

        #region TopEditClick
        /// <summary>
        /// Moves the page into edit mode for the selected row. With no selection, Convert.ToString
        /// turns the missing values into empty strings.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            InsertOrUpdate.Text = "EDIT";
            // The row picked in the grid is the one edited.
            Txt_Code.Text = Convert.ToString(RadGrid1.SelectedValues["SP_TYPE_CODE"]);
            Txt_description.Text = Convert.ToString(RadGrid1.SelectedValues["SP_TYPEDESC"]);
            Act_tag.Checked = Convert.ToString(RadGrid1.SelectedValues["SP_ACTIVE"]) == "1";
            Act_tag.Enabled = true;
            
            lblMessage.Text = "";
            pnlList.Enabled = false;
            // The code stays read-only in edit mode, so the key sent to Edit is the one loaded
            // from the grid.
            Txt_Code.Enabled = false;
            Txt_description.Enabled = true;
            RadGrid1.ClientSettings.ClientEvents.OnRowClick = "";
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = false;
            TopControl.TopSaveEnabled = true;
            TopControl.TopDeleteEnabled = true;
        }

        #endregion

        #region TopDeleteClick

        /// <summary>
        /// Returns false and shows an error when CustSuppCheck reports references to the selected
        /// code. For example, a count of 3 blocks the delete and a count of 0 allows it.
        /// </summary>
        public bool DelValidation()
        {
            bool click = true;
            code = Convert.ToString(RadGrid1.SelectedValues["SP_TYPE_CODE"]);
            IEnvelope getEnvelop = new Envelope();
            getEnvelop = SuppTyp.CustSuppCheck(code);
            DataSet ds = (DataSet)getEnvelop.GetMaster();
            int _count = (int)getEnvelop.GetDetail();
            if (_count > 0)
            {
                Utilities.SetMessage(lblMessage, "This record is refrenced by another table. It can not be deleted.");
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                click = false;
            }
            return click;
        }


        /// <summary>
        /// Deletes the selected type only when DelValidation passes and a code is selected. An
        /// empty code ends the handler without any message.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;

                bool del = DelValidation();

                if (del == true)
                {
                    code = Convert.ToString(RadGrid1.SelectedValues["SP_TYPE_CODE"]);
                    if (!string.IsNullOrEmpty(code))
                    {

                        // A return value of 1 is treated as success; any other value shows the
                        // failure message.
                        int Out = SuppTyp.DeleteByCode(code);
                        if (Out == 1)
                        {
                            // The grid is rebound and its first row reloaded before the text boxes
                            // are cleared, so the boxes end up empty even though a row is
                            // selected.
                            IsNotPostBack();
                            Utilities.SetMessage(lblMessage, "Record Deleted Successfully ");
                            imgerror.Visible = true;
                            lblMessage.Visible = true;
                            Txt_Code.Text = "";
                            Txt_description.Text = "";
                            imgsuccess.Visible = false;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Record can not be deleted ");
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                            lblMessage.Visible = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region TopSaveClick

        /// <summary>
        /// Validates, builds an AP_SUPPLIER_TYPE from the detail fields plus the current site and
        /// company codes, and then inserts or updates it according to the hidden mode.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
           
                Validations();
            // Validations signals failure only by showing imgerror, which is why it was hidden
            // above before the call.
            if (imgerror.Visible)
                return;
            
            iSherp_Core.Schema_Classes.AP_SUPPLIER_TYPE supptype = new iSherp_Core.Schema_Classes.AP_SUPPLIER_TYPE();

            int Out = 0;
            IEnvelope getEnvelop = new Envelope();

            supptype.SP_ACTIVE = Act_tag.Checked ? "1" : "0";
            supptype.SP_TYPEDESC = Txt_description.Text;
            supptype.SP_TYPE_CODE = Txt_Code.Text;
            supptype.SUP_SITE_CODE = UXUtilities.SiteCode;
            supptype.SUP_CO_CODE = UXUtilities.CompanyCode;

            // NEW fills the created-by fields and EDIT fills the modified-by fields. With an empty
            // mode neither branch runs, Out stays 0 and the handler ends with no message.
            if (InsertOrUpdate.Text == "NEW")
            {
                supptype.SP_CREATEDWHEN = DateTime.Now;
                supptype.SP_CREATEDBY= UXUtilities.User_ID;
                getEnvelop.SetMaster(supptype);
               Out = SuppTyp.Insert(getEnvelop);
            }
            else if (InsertOrUpdate.Text == "EDIT")
            {
                supptype.SP_MODIFIEDWHEN = DateTime.Now;
                supptype.SP_MODIFIEDBY = UXUtilities.User_ID;
                getEnvelop.SetMaster(supptype);
                Out = SuppTyp.Edit(getEnvelop);
            }
            // On success the page returns to browse state: the grid is rebound, grid interaction
            // is restored, the mode is cleared and Save and Undo are disabled.
            if (Out == 1)
            {
                Utilities.SetMessage(lblMessage, "Supplier Type Added Successfully ", MessageType.Success);
                lblMessage.Visible = true;
                imgsuccess.Visible = true;
                IsNotPostBack();
                RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
                RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                RadGrid1.Enabled = true;
                pnlList.Enabled = true;
                RadGrid1.ClientSettings.AllowKeyboardNavigation = false;
                InsertOrUpdate.Text = "";
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }
        #endregion

        #region Report PDF
        /// <summary>
        /// Builds the supplier type report and stores it in session under a fresh GUID key. The key
        /// is handed to the client-side showAlert script, which uses it to fetch the report.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                imgerror.Visible = false;
                imgsuccess.Visible = false;

                CrystalDecisions.CrystalReports.Engine.ReportDocument myReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                DataSet dst = (DataSet)SuppTyp.RptSupplierType().GetMaster();
                // The data set must contain at least one table; an empty first table gives the "No
                // record found." message instead of a report.
                if (dst != null && dst.Tables[0].Rows.Count > 0)
                {
                    // Crystal binds data set tables by name, so the table is renamed to the name
                    // the report's data source expects.
                    dst.Tables[0].TableName = "SupplierType";
                    string rptFile = Server.MapPath("~/AP_REPORTS/SetUpReports/RPTSupplierType.rpt");
                    myReportDocument.Load(rptFile);
                    myReportDocument.SetDataSource(dst);
                    string version = UXUtilities.RptYearEndFooter;
                    string user = UXUtilities.User_ID;
                    string CustomerSupplier = "2";
                    myReportDocument.SetParameterValue("Version", version);
                    myReportDocument.SetParameterValue("User", user);
                    myReportDocument.SetParameterValue("CustomerSupplier", CustomerSupplier);
                    string controlID = Guid.NewGuid().ToString();
                    Session[controlID] = myReportDocument;
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + controlID + "');", true);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record found.");
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        #endregion

        #region Supplier Validations
        /// <summary>
        /// Rejects an empty code, and in NEW mode rejects a code that SearchbyCode already finds.
        /// Each rejection keeps Save enabled so the user can correct the entry and try again.
        /// </summary>
        public void Validations()
        {

            code = Txt_Code.Text;
            IEnvelope getEnvelop = new Envelope();
            // The lookup runs before the empty check, so the service is also called when the code
            // is empty.
            getEnvelop = SuppTyp.SearchbyCode(code);
            DataSet ds = (DataSet)getEnvelop.GetMaster();
            int _count = (int)getEnvelop.GetDetail();
            if (string.IsNullOrEmpty(code))
            {
                Utilities.SetMessage(lblMessage, "Define the code.");
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.Enable_SaveTopControl(TopControl);
                TopControl.TopSaveEnabled = true;
            }
            else if (InsertOrUpdate.Text == "NEW")
            {
                if (_count > 0)
                {
                    Utilities.SetMessage(lblMessage, "Please Select different code.");
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    TopControl.TopSaveEnabled = true;
                }
            }
        }

        #endregion
        
        #region Top Control Undo Click

        /// <summary>
        /// Leaves insert or edit mode without saving: it clears the messages, restores grid
        /// interaction and client row-click, and reloads the grid.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            Txt_Code.Text = "";
            Txt_description.Text = "";
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            Message.Text = "";
            RadGrid1.Enabled = true;
            pnlList.Enabled = true;
            RadGrid1.ClientSettings.Resizing.AllowColumnResize = true;
            RadGrid1.ClientSettings.Selecting.AllowRowSelect = true;
            RadGrid1.ClientSettings.AllowKeyboardNavigation = true;
            RadGrid1.ClientSettings.ClientEvents.OnRowClick = "RowClick";
            // When rows exist this refills the detail fields from the first row, so the clearing
            // above only lasts when the grid is empty.
            IsNotPostBack();
            InsertOrUpdate.Text = "";
        }

        #endregion

        #endregion
    }
}
