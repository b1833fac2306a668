/*
 * Maintains customer/supplier nature records (a code, a description and an active flag) in a paged
 * Telerik grid with an edit form beside it, driven by the buttons of TopControl. New and Edit put
 * the form into an editing mode and write that mode into the InsertOrUpdate text box, so the mode
 * is carried across the postback to Save. Save validates the form, fills an AP_CUSTSUP_NATURE
 * object and sends it through the business-layer object cs to insert or update, then rebinds the
 * grid. Grid rows come from one server-side paging routine, used both on first load and from the
 * grid's NeedDataSource event. The PDF button loads a Crystal report over all records, stores it
 * in session under a random key and emits a client script that receives the key.
 */
namespace alroRex.AP
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;
    using GLSetup;
    using iSherp_Core;
    using iSherp_Core.AP.Reports.Setup_Reports;
    using iSherp_Core.DataSetup;
    using Telerik.Web.UI;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using iSherp_Core.Schema_Classes;
    using CrystalDecisions.CrystalReports.Engine;
    using alroRex.UserControls;
    using alroRex.UserControls.CustomDrivedControls;

    public partial class CustomerSupplierNature : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object behind every data call on the page: grid paging, lookup by code,
        /// insert, update, delete and the report query.
        /// </summary>
        IBLCustomerSupplierNature cs = new GLSetup.AP.Reports.Setup_Reports.CustomerSupplierNature();
        /// <summary>
        /// Entity filled and sent by TopSave_Click; one instance per page object, so one per
        /// request.
        /// </summary>
        AP_CUSTSUP_NATURE AP_CUSTSUP_NATURE = new AP_CUSTSUP_NATURE();
        protected TopControl TopControl;
        protected CustomButton btnPdf;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::Telerik.Web.UI.RadAjaxPanel gridpnl;
        protected global::System.Web.UI.WebControls.HiddenField CSN_CODE;
        protected global::Telerik.Web.UI.RadGrid CustomerSupplier;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label11;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Telerik.Web.UI.RadTextBox txtCode;
        protected global::Telerik.Web.UI.RadTextBox txtDescrip;
        protected global::System.Web.UI.WebControls.CheckBox CBActive;
        protected global::System.Web.UI.WebControls.TextBox InsertOrUpdate;
        #region Page Load

        /// <summary>
        /// Runs only on the first request. It locks the form, binds the grid and loads the first
        /// row into the form. Later postbacks rely on view state and the grid events.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                txtCode.Enabled = false;
                txtDescrip.Enabled = false;
                CBActive.Enabled = false;

                GetBindGrid();
                // Runs only when the grid has rows, because GetBindGrid selects the first row and
                // its code is read on the next line.
                if (CustomerSupplier.Items.Count != 0 || CustomerSupplier.Items.Count > 0)
                {
                    string SelectedCode = CustomerSupplier.SelectedValues["CSN_CODE"].ToString();
                    // Reads the record again by code; the form uses the first row of the first
                    // returned table.
                    DataSet ds = (DataSet)cs.VTSelectAll(SelectedCode).GetMaster();
                    txtCode.Text = ds.Tables[0].Rows[0]["CSN_CODE"].ToString();
                    txtDescrip.Text = ds.Tables[0].Rows[0]["CSN_DESC"].ToString(); 
                    // CSN_ACTIVE is parsed as an integer. 1 checks the box and any other number
                    // clears it, matching the "1"/"0" text that Save writes.
                    int result = Convert.ToInt32(ds.Tables[0].Rows[0]["CSN_ACTIVE"].ToString());
                    if (result == 1)
                    {
                        CBActive.Checked = true;
                    }
                    else
                    {
                        CBActive.Checked = false;
                    }
                }
                // Start state of the toolbar: New, Edit and Delete are active, while Save and Undo
                // stay disabled until a mode is entered.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopVerifyVisible = false; TopControl.TopUnverifyVisible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                TopControl.TopNewEnabled = true;
                TopControl.TopDeleteEnabled = true;
                TopControl.TopEditEnabled = true;
            }
        }

        #endregion Page Load

        #region Methods

        /// <summary>
        /// Fills the grid's data source for the current page and filters, binds it, and selects the
        /// first row so Edit and Delete have a target. Each row's CheckBox1 is then set from its
        /// CSN_ACTIVE data key and made read-only.
        /// </summary>
        private void GetBindGrid()
        {
            GVchrTypeGridPopulationCustomPaging("CSN_CODE", "CSN_DESC", "CSN_ACTIVE", CustomerSupplier, cs);
            CustomerSupplier.DataBind();
            if (CustomerSupplier.Items.Count != 0 || CustomerSupplier.Items.Count > 0)
            {

                CustomerSupplier.MasterTableView.Items[0].Selected = true;
            }
            foreach (GridDataItem item in CustomerSupplier.MasterTableView.Items)
            {
                CheckBox CheckBox1 = item.FindControl("CheckBox1") as CheckBox;
                // Compares the key's text with "1", so a row shows as active only when the stored
                // text is exactly "1".
                if (item.GetDataKeyValue("CSN_ACTIVE").ToString() == "1")
                {
                    CheckBox1.Checked = true;
                    CheckBox1.Enabled = false;
                }
                else
                {
                    CheckBox1.Checked = false;
                    CheckBox1.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Takes the filter text of the grid columns whose unique names are v1 and v2, plus the
        /// current page index and page size, and passes them to GridPopulationResultVoucherType.
        /// The returned envelope carries one page of rows as its master and the total match count
        /// as its detail.
        /// </summary>
        private void GVchrTypeGridPopulationCustomPaging(string v1, string v2, string v3, RadGrid customerSupplier, IBLCustomerSupplierNature cs)
        {
            IEnvelope Envelope = new iSherp_Core.Envelope();
            RadGrid masterGrid = customerSupplier; string masterUniqueName = v1; string detailUniqueName = v2;
            string masterFilter = masterGrid.MasterTableView.Columns.FindByUniqueName(masterUniqueName).CurrentFilterValue;
            string detailFilter = masterGrid.MasterTableView.Columns.FindByUniqueName(detailUniqueName).CurrentFilterValue;
            int pageIndex = masterGrid.CurrentPageIndex;
            int pageSize = masterGrid.PageSize;
            string user = UXUtilities.User_ID;
            Envelope = cs.GridPopulationResultVoucherType(pageIndex, pageSize, masterFilter, detailFilter);
            DataSet ds = (DataSet)Envelope.GetMaster();
            // Example: 45 matching records with PageSize 10 gives VirtualItemCount 45, so the
            // pager shows 5 pages while only 10 rows are bound.
            int count = (int)Envelope.GetDetail();
            masterGrid.VirtualItemCount = count;
            masterGrid.AllowPaging = true;
            // Custom paging tells the grid that ds already holds just the current page, so the
            // grid does not slice it again.
            masterGrid.AllowCustomPaging = true;
            masterGrid.DataSource = ds;
        }
        #endregion Methods

        #region Overrides

        /// <summary>
        /// Handlers are attached during init, so they are in place before TopControl raises its
        /// click events in postback processing.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }

        #endregion Overrides

        #region Event Handlers

        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
        }
        /// <summary>
        /// Deletes the selected row's code, and a result of 1 counts as success: the grid is
        /// rebound and the form locked. Any other result, or an exception, leaves the page as it
        /// was with no message.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string NatCODE = CustomerSupplier.SelectedValues["CSN_CODE"].ToString();

                int result = cs.Deleterecord(NatCODE);
                if (result == 1)
                {
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully", MessageType.Success);
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                    GetBindGrid();
                    txtCode.Enabled = false;
                    txtDescrip.Enabled = false;
                    CBActive.Enabled = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears and unlocks every field and sets the mode to "NEW", which both Save and Validates
        /// check.
        /// </summary>
        private void TopNew_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            InsertOrUpdate.Text = "NEW";
            txtCode.Enabled = true;
            txtDescrip.Enabled = true;
            CBActive.Enabled = true;
            txtCode.Text = "";
            txtDescrip.Text = "";
        }

        /// <summary>
        /// Clears the mode, so a later Save sends nothing, then relocks the form and gives row
        /// selection back to the grid.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            InsertOrUpdate.Text = "";
            txtCode.Enabled = false;
            txtDescrip.Enabled = false;
            CBActive.Enabled = false;
            UXUtilities.DisableSave_UndoTopControl(TopControl);
            // Copies the code of each selected item into the hidden CSN_CODE field; with one
            // selected row it ends up holding that row's code.
            foreach (GridDataItem item in CustomerSupplier.SelectedItems)
            {
                CSN_CODE.Value = item["CSN_CODE"].Text;
                CustomerSupplier.ClientSettings.Resizing.AllowColumnResize = true;
                CustomerSupplier.ClientSettings.Selecting.AllowRowSelect = true;
                CustomerSupplier.ClientSettings.AllowKeyboardNavigation = true;
            }
        }
        /// <summary>
        /// The mode text picks the call: "NEW" goes to CreateDRCR and "EDIT" goes to SaveDRCR. With
        /// an empty mode nothing is sent. The mode is cleared after either attempt whatever the
        /// result, so a failed insert needs New to be pressed again.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                int result = 0;
                string User_ID = UXUtilities.User_ID;
                IEnvelope Envelopeins = new iSherp_Core.Envelope();

                bool validate = Validates();
                if (validate)
                {
                    AP_CUSTSUP_NATURE.CSN_CODE = txtCode.Text;
                    AP_CUSTSUP_NATURE.CSN_DESC = txtDescrip.Text;
                    // Writes the checkbox as the strings "1"/"0", the same text the grid and form
                    // read back.
                    AP_CUSTSUP_NATURE.CSN_ACTIVE = CBActive.Checked ? "1" : "0";
                    // The created-by and created-when fields are set on updates as well as
                    // inserts, and CSN_MODIFIEDWHEN gets a fixed constant value instead of the
                    // current time.
                    AP_CUSTSUP_NATURE.CSN_CREATEDBY = User_ID;
                    AP_CUSTSUP_NATURE.CSN_CREATEDWHEN = DateTime.Now;
                    AP_CUSTSUP_NATURE.CSN_SITE_CODE = UXUtilities.SiteCode;
                    AP_CUSTSUP_NATURE.CSN_CO_CODE = UXUtilities.CompanyCode;
                    AP_CUSTSUP_NATURE.CSN_MODIFIEDWHEN = Convert.ToDateTime(String.Format("02-Sep-0001"));
                    
                    if (InsertOrUpdate.Text == "NEW")
                    {
                        Envelopeins.SetMaster(AP_CUSTSUP_NATURE);
                        result = cs.CreateDRCR(Envelopeins);
                        if (result == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Record Inserted Successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                            txtCode.Enabled = false;
                            txtDescrip.Enabled = false;
                            CBActive.Enabled = false;
                            GetBindGrid();
                        }
                        InsertOrUpdate.Text = "";
                    }
                    else if (InsertOrUpdate.Text == "EDIT")
                    {
                        Envelopeins.SetMaster(AP_CUSTSUP_NATURE);
                        result = cs.SaveDRCR(Envelopeins);
                        if (result == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully", MessageType.Success);
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                            txtCode.Enabled = false;
                            txtDescrip.Enabled = false;
                            CBActive.Enabled = false;
                            GetBindGrid();
                        }
                        InsertOrUpdate.Text = "";
                    }
                    // Turns row selection back on, since TopEdit_Click switched it off for the
                    // duration of the edit.
                    CustomerSupplier.ClientSettings.Selecting.AllowRowSelect = true;
                    CustomerSupplier.ClientSettings.Selecting.AllowRowSelect = true;
                    CustomerSupplier.ClientSettings.AllowKeyboardNavigation = true;
                    // Save and Undo are disabled once validation passes; Validates turns Save
                    // back on when a check fails.
                    TopControl.TopSaveEnabled = false;
                    // This block runs whenever validation passes, even when the insert or update
                    // returned something other than 1.
                    TopControl.TopUndoEnabled = false;
                    txtCode.Enabled = false;
                    txtDescrip.Enabled = false;
                    CBActive.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and Save and Undo are enabled again, so the user can retry
                // without reentering the mode.
                ErrorLogger.AddError(ex);
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
        }
        /// <summary>
        /// Runs every check and returns false if any one fails. Each failing check overwrites the
        /// message, so only the last failure is shown. Example: in NEW mode with both code and
        /// description empty, the description message is the one shown.
        /// </summary>
        private bool Validates()
        {
            bool rslt = true;
            IEnvelope Envelope = new Envelope();
            // This lookup sits outside the try, so an exception here reaches TopSave_Click's
            // catch, which logs it and re-enables Save.
            Envelope = cs.SearchbyCode(txtCode.Text);
            DataSet ds = (DataSet)Envelope.GetMaster();
            int count = (int)Envelope.GetDetail();
            try
            {
                if (InsertOrUpdate.Text == "NEW")
                {
                    // The duplicate check applies only to inserts. In EDIT mode the code box is
                    // disabled, so the record keeps its existing code.
                    if (count > 0)
                    {
                        Utilities.SetMessage(lblMessage, "Please Select different code.", iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        TopControl.TopSaveEnabled = true;
                        rslt = false;
                    }
                }
                if (String.IsNullOrWhiteSpace(txtCode.Text))
                {
                    Utilities.SetMessage(lblMessage, "You have not specified DR/Cr note code", iSherp_Core.MessageType.Error);
                    lblMessage.Visible = (true);
                    imgerror.Visible = (true);
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    rslt = false;
                }
                if (String.IsNullOrWhiteSpace(txtDescrip.Text))
                {
                    Utilities.SetMessage(lblMessage, "You have not specified Description", iSherp_Core.MessageType.Error);
                    lblMessage.Visible = (true);
                    imgerror.Visible = (true);
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    rslt = false;
                }
            }
            catch (Exception)
            {
            }
            return rslt;
        }
        /// <summary>
        /// Loads the selected record from the data layer and unlocks the description and active
        /// fields. The code stays locked because it identifies the record being updated. Row
        /// selection is turned off so the target cannot change during the edit. With no row
        /// selected the form still enters EDIT mode, holding whatever it already shows.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            if (CustomerSupplier.SelectedItems.Count > 0)
            {
                string SelectedCode = CustomerSupplier.SelectedValues["CSN_CODE"].ToString();
                DataSet ds = (DataSet)cs.VTSelectAll(SelectedCode).GetMaster();
                txtCode.Text = ds.Tables[0].Rows[0]["CSN_CODE"].ToString();
                txtDescrip.Text = ds.Tables[0].Rows[0]["CSN_DESC"].ToString();
                int result = Convert.ToInt32(ds.Tables[0].Rows[0]["CSN_ACTIVE"].ToString());
                if (result == 1)
                {
                    CBActive.Checked = true;
                    CBActive.Enabled = true;
                }
                else
                {
                    CBActive.Checked = false;
                    CBActive.Enabled = true;
                }
            }
            txtDescrip.Enabled = true;
            CBActive.Enabled = true;
            txtCode.Enabled = false;
            lblMessage.Text = "";
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            InsertOrUpdate.Text = "EDIT";
            CustomerSupplier.ClientSettings.Resizing.AllowColumnResize = true;
            CustomerSupplier.ClientSettings.Selecting.AllowRowSelect = false;
            CustomerSupplier.ClientSettings.AllowKeyboardNavigation = true;
        }
        #endregion Event Handlers
        #region Reports

        /// <summary>
        /// Builds a report over every record that rptGet returns. When there are no rows, it shows
        /// a message instead.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument cryRpt = new ReportDocument();
                DataSet ds = new DataSet();
                iSherp_Core.GL.RptIBLCities rptCities = new RptCities();
                IEnvelope Envelope = new Envelope();
                ds = (DataSet)cs.rptGet().GetMaster();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Renames the table so the report's data source can match it by name when
                    // SetDataSource is called.
                    ds.Tables[0].TableName = "dtCustomerSupplierNature";
                    string recCount = Server.MapPath("~/AP_REPORTS/SetUpReports/CustomerSupplierNature.rpt");
                    cryRpt.Load(recCount);
                    cryRpt.SetDataSource(ds);
                    cryRpt.SetParameterValue("USER", UXUtilities.User_ID);
                    cryRpt.SetParameterValue("Footer", UXUtilities.RptCurrencyFooter);
                    // A new GUID leads each session key, so reports opened one after another in
                    // the same session do not overwrite each other. The client script receives
                    // only this key.
                    string tempfilename = Guid.NewGuid().ToString() + "-Customer_Supplier_Nature_Report";
                    Session[tempfilename] = cryRpt;
                    this.Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + tempfilename + "');", true);
                }
                else
                {
                    // An empty result is shown with the success image and styling, not as an
                    // error.
                    Utilities.SetMessage(lblMessage, "No Record found", MessageType.Success);
                    lblMessage.Visible = (true);
                    imgsuccess.Visible = true;
                    imgerror.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);


            }
        }
        #endregion
        /// <summary>
        /// Telerik raises this event whenever the grid needs data, for example on paging, filtering
        /// or Rebind. It only sets DataSource, and the grid then binds itself.
        /// </summary>
        protected void CustomerSupplier_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GVchrTypeGridPopulationCustomPaging("CSN_CODE", "CSN_DESC", "CSN_ACTIVE", CustomerSupplier, cs);

        }
    }
}
