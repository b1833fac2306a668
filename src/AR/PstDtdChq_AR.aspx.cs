/*
 * Keeps post-dated cheque records for receivables: a RadGrid lists them with server-side paging
 * and filtering, and a detail form shows and edits one record at a time. The toolbar handlers
 * wired in OnInit switch the page between a browse state, where the grid is usable and the fields
 * are read-only, and an edit state, where the fields are open and grid row clicks are switched
 * off. The hidden field PstDtdChq_code carries the selected cheque code across postbacks: Edit
 * reloads from it, Delete removes it, and Save inserts when it is empty and updates when it is
 * not. After a successful save or delete the grid is re-queried through GridPopulationCustomPaging
 * and rebound. The PDF button hands a Crystal report to the browser through a session key.
 */
using GLDataLayer;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.AR
{
    public partial class PstDtdChq_AR : System.Web.UI.Page
    {
        #region FIELDS
        /// <summary>
        /// Scratch value for parsing APC_DATE. Like every instance field of a page, it starts fresh
        /// on each request and keeps nothing between postbacks.
        /// </summary>
        DateTime datetime;
        int[] levelWidth = new int[31];
        iSherp_Core.AP.IBLCashBank CshBnk_BL = new GLSetup.AP.CashBank_BL();
        /// <summary>
        /// Serves only the report in btnPdf_Click. PstDtdChq_BL, whose name differs by one
        /// underscore, does the grid paging, lookups, insert, edit and delete.
        /// </summary>
        iSherp_Core.AP.Reports.Setup_Reports.RptIBLPstDtdChq PstDtdChqBL = new GLSetup.AP.Reports.Setup_Reports.RptPstDtdChq();
        iSherp_Core.AR.IBLPstDtdChqAR PstDtdChq_BL = new GLSetup.AR.PostedDateBL();
        iSherp_Core.GL.IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        /// <summary>
        /// Set by the two checklist handlers to the code last picked in either list, so a bank pick
        /// replaces a supplier pick and the reverse. It is reset to empty on every request.
        /// </summary>
        string acc_code = "";
        #endregion

        #region Events handlers
        /// <summary>
        /// Each toolbar button raises its own event, and each event is routed to the matching
        /// Top*_Click handler below. The two checklists raise setvalue when the user makes a pick.
        /// </summary>
        private void addEventHandlers()
        {
            this.TopControl.TopEditClicked += new EventHandler(this.TopEdit_Click);
            this.TopControl.TopDeleteClicked += new EventHandler(this.TopDelete_Click);
            this.TopControl.TopUndoClicked += new EventHandler(this.TopUndo_Click);
            this.TopControl.TopNewClicked += new EventHandler(this.TopNew_Click);
            this.TopControl.TopSaveClicked += new EventHandler(this.TopSave_Click);
            this.SupplierCheckList.setvalue += new EventHandler(SupplierCheckListControl);
            this.BankCheckList.setvalue += new EventHandler(BankCheckListControl);
        }
        #endregion Events handlers

        #region Control Events

        #region User Controls handlers
        protected void SupplierCheckListControl(object sender, EventArgs e)
        {
            // The as cast yields null if the sender is some other control, and the next line would
            // then throw, so this handler must only be attached to a SupplierCheckList.
            alroRex.UserControls.CheckLists.SupplierCheckList ctr = sender as UserControls.CheckLists.SupplierCheckList;
            acc_code = ctr.Cstsup_code;
        }

        protected void BankCheckListControl(object sender, EventArgs e)
        {
            alroRex.UserControls.CheckLists.BankCheckList ctr = sender as UserControls.CheckLists.BankCheckList;
            // Besides taking the code, the bank pick fills BnkTitle so the bank name shows next to
            // the code in the form.
            acc_code = ctr.CshBnk_code;
            this.BnkTitle.Text = ctr.CshBnk_title;
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// The handlers are attached on every request, during init, after the Page class's own
        /// OnInit.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            addEventHandlers();
        }
        #endregion

        #region Fields Enable/Disable Methods
        /// <summary>
        /// EnableFields and DisableFields are mirror images. The grid is always in the opposite
        /// state to the detail fields, so the user is either browsing rows or typing into one
        /// record, never both.
        /// </summary>
        private void EnableFields()
        {
            PstDtdChq_Grid.Enabled = false;
            txt_Code.ReadOnly = false;
            this.BankCheckList.modalEnabled(true);
            bnk_chqno.ReadOnly = false;
            Date.Enabled = true;
            this.SupplierCheckList.modalEnabled(true);
            Amnt.ReadOnly = false;
        }
        private void EnableDisableTopControl()
        {
            // The buttons are found by ID inside the TopControl's Panel1. The direct casts throw
            // if that panel or any of these button IDs is absent from the user control.
            Panel pnl_test = (Panel)TopControl.FindControl("Panel1");
            RadButton New = (RadButton)pnl_test.FindControl("Top_New");
            RadButton Delete = (RadButton)pnl_test.FindControl("Top_Delete");
            RadButton Edit = (RadButton)pnl_test.FindControl("Top_Edit");
            RadButton btnsave = (RadButton)pnl_test.FindControl("Top_Save");
            RadButton btnundo = (RadButton)pnl_test.FindControl("Top_Undo");
            // This is the browse state: Save and Undo are off until Edit or New opens the form
            // again.
            btnsave.Enabled = false;
            btnundo.Enabled = false;
            New.Enabled = true;
            Edit.Enabled = true;
            Delete.Enabled = true;
        }
        private void DisableFields()
        {
            PstDtdChq_Grid.Enabled = true;
            txt_Code.ReadOnly = true;
            this.BankCheckList.modalEnabled(false);
            bnk_chqno.ReadOnly = true;
            Date.Enabled = false;
            this.SupplierCheckList.modalEnabled(false);
            Amnt.ReadOnly = true;
        }
        #endregion Fields Enable/Disable Methods

        #region Page Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // The message label and both status images are reset on every request, including
            // postbacks, so a success or error from the previous action does not linger.
            Utilities.SetMessage(this.lblMessage, "", MessageType.Normal);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
            // Everything below runs only on the first request. Later requests rely on view state
            // for the toolbar settings and on NeedDataSource for the grid.
            if (!IsPostBack)
            {
                ((AlroRex)this.Master).populateMasterPageIsCustomer = true;
                this.TopControl.TopRefreshVisible = false;
                this.TopControl.TopSaveASVisible = false;
                this.TopControl.TopClearVisible = false;
                this.TopControl.TopViewVisible = false;
                this.TopControl.TopAddNewVisible = false;

                this.TopControl.TopVerifyVisible = false;
                this.TopControl.TopUnverifyVisible = false;

                this.TopControl.TopSaveEnabled = false;
                this.TopControl.TopUndoEnabled = false;

                this.TopControl.TopNewEnabled = true;
                this.TopControl.TopDeleteEnabled = true;
                this.TopControl.TopEditEnabled = true;
                SupplierCheckList.modalEnabled(false);
                BankCheckList.modalEnabled(false);

                // The initial grid page is bound directly from the full list here rather than
                // through GridPopulationCustomPaging, so custom paging and VirtualItemCount take
                // effect only once NeedDataSource or a refresh runs.
                DataSet PstDtdChq = (DataSet)PstDtdChq_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                int Isfnd = PstDtdChq.Tables[0].Rows.Count;

                PstDtdChq_Grid.DataSource = PstDtdChq;
                PstDtdChq_Grid.DataBind();
                if (PstDtdChq_Grid.MasterTableView.Items.Count > 0)
                {
                    PstDtdChq_Grid.MasterTableView.Items[0].Selected = true;
                    // Cell index 2 depends on the column order defined in the grid markup. Adding
                    // a column in front would shift which value lands in Bank_code.
                    Bank_code.Value = PstDtdChq_Grid.MasterTableView.Items[0].Cells[2].Text.ToString();
                    DataSet PstDtdChq_Grid1 = (DataSet)PstDtdChq_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();

                    DataTable dt = new DataTable();
                    dt = PstDtdChq_Grid1.Tables[0];

                    txt_Code.Text = dt.Rows[0]["APC_CHQ_CODE"].ToString();
                    BankCheckList.Text = dt.Rows[0]["APC_BANK"].ToString();
                    BnkTitle.Text = dt.Rows[0]["BNK_NAME"].ToString();
                    bnk_chqno.Text = dt.Rows[0]["APC_CHQ_NO"].ToString();
                    // Converting to text and back, and then through a short date string, leaves
                    // midnight of the cheque's day. For example, a stored 5 March 14:30 becomes 5
                    // March 00:00 in the picker.
                    datetime = Convert.ToDateTime(dt.Rows[0]["APC_DATE"].ToString());
                    string date = datetime.Date.ToShortDateString();
                    Date.SelectedDate = DateTime.Parse(date);
                    //select supplier from apc_cst_code
                    SupplierCheckList.Text = dt.Rows[0]["APC_CST_CODE"].ToString();
                    Amnt.Text = dt.Rows[0]["APC_AMT"].ToString();
                }
            }
        }
        #endregion Events
        #endregion

        #region Other Events
        #region Report Events

        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                CrystalDecisions.CrystalReports.Engine.ReportDocument cryrpt = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                DataSet ds = new DataSet();
                // The result is expected to be a DataSet in the envelope's master slot; the null
                // and count check guards only the rename below.
                ds = (DataSet)PstDtdChqBL.rptGetAll().GetMaster();

                // Crystal matches data source tables to report tables by name, so the first table
                // is renamed to the name the report file uses.
                if(ds != null && ds.Tables.Count > 0)
                     ds.Tables[0].TableName = "PstDtdChq";
                string strPath = Server.MapPath("~/AP_REPORTS/SetUpReports/RptPstDtdChq.rpt");
                cryrpt.Load(strPath);
                cryrpt.SetDataSource(ds);
                // The loaded report is parked in session under a new GUID. The startup script
                // passes that key to the client-side showAlert function, which can then ask for
                // this report.
                string guid = Guid.NewGuid().ToString();
                Session[guid] = cryrpt;

                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + @guid + "');", true);

            }
            catch (Exception ex)
            {
                // Failures are only logged; the user gets no message and no report window.
                ErrorLogger.AddError(ex);
            }
        }
      
        #endregion Report Events
        
      #region MISCELLANEOUS EVENTS & METHODS
        /// <summary>
        /// RadGrid raises this whenever it needs data, for example on paging, filtering or a
        /// rebind. It fills DataSource only, and the grid binds on its own.
        /// </summary>
        protected void PstDtdChq_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                this.GridPopulationCustomPaging("APC_CHQ_CODE", "BNK_NAME", PstDtdChq_Grid, this.PstDtdChq_BL);

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Passes the current filter text of the two named columns and the grid's zero-based page
        /// index and page size to the business layer, which returns one page of rows. The detail
        /// slot must hold the total match count as a boxed int, or the cast throws. With 53 matches
        /// and PageSize 10, VirtualItemCount of 53 makes the pager show 6 pages, and page index 5
        /// holds 3 rows. No DataBind happens here, so callers outside NeedDataSource must bind
        /// afterwards.
        /// </summary>
        private void GridPopulationCustomPaging(string v1, string v2, RadGrid PstDtdChq_Grid, iSherp_Core.AR.IBLPstDtdChqAR PstDtdChq_BL)
        {
            IEnvelope Result = new Envelope();

            RadGrid _grdResponse = PstDtdChq_Grid;
            string _code = v1;
            string _name = v2;

            string code = _grdResponse.MasterTableView.Columns.FindByUniqueName(_code).CurrentFilterValue;
            string name = _grdResponse.MasterTableView.Columns.FindByUniqueName(_name).CurrentFilterValue;

            int PageNo = _grdResponse.CurrentPageIndex;
            int PageSize = _grdResponse.PageSize;

            Result = PstDtdChq_BL.GridPopulationResult(PageNo, PageSize, code, name);
            DataSet dt = (DataSet)Result.GetMaster();
            int No_of_records = (int)Result.GetDetail();
            _grdResponse.VirtualItemCount = No_of_records;
            _grdResponse.AllowPaging = true;
            _grdResponse.AllowCustomPaging = true;
            _grdResponse.DataSource = dt;
        }
        #endregion
      
        #region Button Events
        private void TopEdit_Click(object sender, EventArgs e)
        {
            // Clearing OnRowClick and disabling selection stops a row click from loading another
            // record into the form while it is being edited.
            PstDtdChq_Grid.Enabled = false;
            PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "";
            PstDtdChq_Grid.SelectedItemStyle.CssClass = "";
            PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = false;
            EnableFields();
            TopControl.TopSaveEnabled = true;
            TopControl.TopUndoEnabled = true;


            TopControl.TopSaveEnabled = true;
            TopControl.TopUndoEnabled = true;

            if (PstDtdChq_Grid.MasterTableView.Items.Count > 0)
            {
                // The record is re-read by the code held in PstDtdChq_code, not taken from the
                // grid, so the form shows the stored values. The lookup must return at least one
                // row, or Rows[0] throws.
                string pst_code = PstDtdChq_code.Value.ToString();

                DataSet PstDtdChq_Grid1 = (DataSet)PstDtdChq_BL.GetSpecificBank(UXUtilities.CompanyCode, pst_code).GetMaster();

                DataTable dt = new DataTable();
                dt = PstDtdChq_Grid1.Tables[0];

                txt_Code.Text = dt.Rows[0]["APC_CHQ_CODE"].ToString();
                BankCheckList.Text = dt.Rows[0]["APC_BANK"].ToString();
                bnk_chqno.Text = dt.Rows[0]["APC_CHQ_NO"].ToString();

                datetime = Convert.ToDateTime(dt.Rows[0]["APC_DATE"].ToString());
                Date.SelectedDate = datetime.Date;
                SupplierCheckList.Text = dt.Rows[0]["APC_CST_CODE"].ToString();
                Amnt.Text = dt.Rows[0]["APC_AMT"].ToString();
            }

        }

        private void TopDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a cheque code is held, for example after New cleared it.
            if (!string.IsNullOrEmpty(PstDtdChq_code.Value.ToString()))
            {
                string pstdata = PstDtdChq_code.Value.ToString();
                int success = PstDtdChq_BL.DeletePstDtdChq(PstDtdChq_code.Value.ToString());
                // Status 1 means deleted and 3 means the record may not be deleted. Any other
                // value leaves the page without a message.
                if (success == 1)
                {
                    Utilities.SetMessage(lblMessage, "Posted Dated Cheque Deleted Successfully ", MessageType.Success);
                    PstDtdChq_code.Value = "";
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;
                    TopControl.TopEditEnabled = true;
                    TopControl.TopNewEnabled = true;
                    // Both column filters are cleared before the refresh, so the grid comes back
                    // unfiltered instead of possibly showing an empty filtered page.
                    PstDtdChq_Grid.MasterTableView.Columns.FindByUniqueName("APC_CHQ_CODE").CurrentFilterValue = "";
                    PstDtdChq_Grid.MasterTableView.Columns.FindByUniqueName("BNK_NAME").CurrentFilterValue = "";
                    GridPopulationCustomPaging("APC_CHQ_CODE", "BNK_NAME", PstDtdChq_Grid, this.PstDtdChq_BL);

                    PstDtdChq_Grid.DataBind();
                    DisableFields();
                    //select gridview first row
                    if (PstDtdChq_Grid.MasterTableView.Items.Count > 0)
                    {
                        PstDtdChq_Grid.MasterTableView.Items[0].Selected = true;
                        Bank_code.Value = PstDtdChq_Grid.MasterTableView.Items[0].Cells[2].Text.ToString();
                        DataSet PstDtdChq_Grid1 = (DataSet)PstDtdChq_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                        DataTable dt = new DataTable();
                        dt = PstDtdChq_Grid1.Tables[0];
                        txt_Code.Text = dt.Rows[0]["APC_CHQ_CODE"].ToString();
                        // The hidden code is set to the newly shown record, so a following Edit or
                        // Delete acts on it rather than on the deleted one.
                        PstDtdChq_code.Value = txt_Code.Text;
                        BankCheckList.Text = dt.Rows[0]["APC_BANK"].ToString();
                        bnk_chqno.Text = dt.Rows[0]["APC_CHQ_NO"].ToString();
                        datetime = Convert.ToDateTime(dt.Rows[0]["APC_DATE"].ToString());
                        Date.SelectedDate = datetime.Date;
                        SupplierCheckList.Text = dt.Rows[0]["APC_CST_CODE"].ToString();
                        Amnt.Text = dt.Rows[0]["APC_AMT"].ToString();
                    }
                    EnableDisableTopControl();

                }
                #region Condition for failure
                if (success == 3)
                {
                    Utilities.SetMessage(lblMessage, "This code can not be deleted", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
                #endregion
            }
        }

        private void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {
                // For each selected row, the code is copied into Bank_code and row selection by
                // click is turned back on.
                foreach (GridDataItem rowItems in PstDtdChq_Grid.SelectedItems)
                {
                    Bank_code.Value = ((GridEditableItem)(rowItems))["APC_CHQ_CODE"].Text;
                    PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                    PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                    PstDtdChq_Grid.ClientSettings.AllowKeyboardNavigation = false;
                }


                DataSet PstDtdChq_Grid1 = (DataSet)PstDtdChq_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                DataTable dt = new DataTable();
                dt = PstDtdChq_Grid1.Tables[0];

                // Only the control states return to browse mode here. The detail fields keep
                // whatever text they hold now.
                DisableFields();
                EnableDisableTopControl();
                PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                PstDtdChq_Grid.ClientSettings.AllowKeyboardNavigation = false;
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        private void TopNew_Click(object sender, EventArgs e)
        {
            EnableFields();
            // Clearing PstDtdChq_code below is what sends the next Save down the insert branch.
            UXUtilities.ClearFields(null, new RadTextBox[] { txt_Code, BnkTitle, bnk_chqno }, null
                             , null, null, null, null);
            Amnt.Text = "";
            BankCheckList.Text = "";
            SupplierCheckList.Text = "";
            Date.SelectedDate = DateTime.Now.Date;

            PstDtdChq_code.Value = "";
            // Row clicks and selection stay off while a new record is being typed, as in Edit.
            PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "";
            PstDtdChq_Grid.SelectedItemStyle.CssClass = "";
            PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = false;
        }

        /// <summary>
        /// An empty PstDtdChq_code means insert; otherwise it is an update. An amount that is empty
        /// or not a number stops the save with a message before either branch runs.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {

            AP_BANK BanckValues = new AP_BANK();
            AR_POSTDTCHQ PstDtdChqValues = new AR_POSTDTCHQ();
            // Date.SelectedDate must hold a value, because .Value on an empty selection throws
            // here, outside any try block and before the amount check.
            string dateyears = Date.SelectedDate.Value.ToShortDateString();

            IEnvelope master = new Envelope();

            PstDtdChqValues.APC_CHQ_CODE = txt_Code.Text;
            PstDtdChqValues.APC_BANK = BankCheckList.Text;
            PstDtdChqValues.APC_CHQ_NO = bnk_chqno.Text;
            PstDtdChqValues.APC_DATE = Date.SelectedDate.Value;
            PstDtdChqValues.APC_CST_CODE = SupplierCheckList.Text;
            decimal amount;
            // TryParse uses the current culture. Under en-US, "1,250.50" gives 1250.50, while text
            // or an empty box fails and re-enables Save and Undo so the user can correct it.
            if (!decimal.TryParse(Amnt.Text, out amount))
            {
                Utilities.SetMessage(lblMessage, "Please enter a valid amount", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                return;
            }
            PstDtdChqValues.APC_AMT = amount;
            // Both the created and the modified stamps get today's date without time in both
            // branches.
            PstDtdChqValues.APC_CREATEDWHEN = System.DateTime.Now.Date;
            PstDtdChqValues.APC_CREATEDBY = UXUtilities.User_ID;
            PstDtdChqValues.APC_MODIFIEDWHEN = System.DateTime.Now.Date;
            PstDtdChqValues.APC_MODIFIEDBY = UXUtilities.User_ID;
            PstDtdChqValues.APC_COCODE = UXUtilities.CompanyCode;
            PstDtdChqValues.APC_SITE_CODE = UXUtilities.SiteCode;
            PstDtdChqValues.APC_CST_TYPE = "2";
            if (string.IsNullOrEmpty(PstDtdChq_code.Value.ToString()))
            {
                //Insertion code
                try
                {
                    // A blank or whitespace code throws into the catch below. The error is logged
                    // and Save and Undo are re-enabled, but no message is shown to the user.
                    if (string.IsNullOrWhiteSpace(PstDtdChqValues.APC_CHQ_CODE))
                        throw (new Exception("You have not specified code "));

                    master.SetMaster( PstDtdChqValues);
                    // Only a result of 1 refreshes the page. Any other result leaves the form open
                    // with no message.
                    int success = PstDtdChq_BL.Insert(master);

                    if (success == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Post Dated Cheque Added Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;

                        this.GridPopulationCustomPaging("APC_CHQ_CODE", "BNK_NAME", PstDtdChq_Grid, this.PstDtdChq_BL);

                        PstDtdChq_Grid.DataBind();
                        // FindItemByKeyValue searches only the rows bound on the current page and
                        // needs APC_CHQ_CODE among the table view's data keys. If the new row
                        // lands on another page or is filtered out, the result is null and
                        // PstDtdChq_code stays empty.
                        GridDataItem lastItem = this.PstDtdChq_Grid.MasterTableView.FindItemByKeyValue("APC_CHQ_CODE", PstDtdChqValues.APC_CHQ_CODE);
                        if (lastItem != null)
                        {
                            lastItem.Selected = true;
                            PstDtdChq_code.Value = PstDtdChqValues.APC_CHQ_CODE;
                            txt_Code.Text = PstDtdChq_code.Value.ToString();
                        }
                        DisableFields();
                        PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                        PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        PstDtdChq_Grid.ClientSettings.AllowKeyboardNavigation = false;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.AddError(ex);
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
            else
            {
                //Edit code
                try
                {
                    // The key is taken from the hidden field, not from txt_Code. Text typed into
                    // the code box during an edit cannot redirect the update to another record.
                    PstDtdChqValues.APC_CHQ_CODE = PstDtdChq_code.Value.ToString();
                    if (string.IsNullOrWhiteSpace(PstDtdChqValues.APC_CHQ_CODE))
                        throw (new Exception("You have not specified code "));
                    IEnvelope pid = new Envelope();
                    pid.SetMaster(PstDtdChqValues);
                    int success = PstDtdChq_BL.Edit(pid);

                    if (success == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Post Dated Cheque Updated Successfully", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;

                        this.GridPopulationCustomPaging("APC_CHQ_CODE", "BNK_NAME", PstDtdChq_Grid, this.PstDtdChq_BL);

                        PstDtdChq_Grid.DataBind();
                        // As in the insert branch, the row is reselected only if it appears on the
                        // page now bound.
                        GridDataItem lastItem = this.PstDtdChq_Grid.MasterTableView.FindItemByKeyValue("APC_CHQ_CODE", PstDtdChqValues.APC_CHQ_CODE);
                        if (lastItem != null)
                        {
                            lastItem.Selected = true;
                            PstDtdChq_code.Value = PstDtdChqValues.APC_CHQ_CODE;
                        }

                        DisableFields();
                        // Unlike the insert branch, the update also resets the toolbar to the
                        // browse state.
                        this.EnableDisableTopControl();
                        PstDtdChq_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                        PstDtdChq_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        PstDtdChq_Grid.ClientSettings.AllowKeyboardNavigation = false;
                    }

                }
                catch (Exception ex)
                {
                    // Errors, including a missing code, are logged and Save and Undo are
                    // re-enabled so the user can try again.
                    ErrorLogger.AddError(ex);
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
        }
        #endregion
        #endregion
    }

}
