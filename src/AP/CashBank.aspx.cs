/*
 * Runs a cash/bank setup screen. A Telerik grid lists the records with server-side paging and
 * filtering, and a detail panel shows one record's fields. The top toolbar's New, Edit, Save, Undo
 * and Delete events are wired in OnInit and move the form between a read-only browse state and an
 * editable state. The mode is kept in view state under "action": "N" means insert, and any other
 * value is saved as an edit. Save builds an AP_BANK from the form and hands it to the business
 * layer; on success the grid is rebound and the form is locked again. A separate button loads a
 * Crystal report, keeps it in session under a fresh GUID and passes only that key to a client
 * script.
 */
using CrystalDecisions.CrystalReports.Engine;
using GLSetup;
using GLSetup.AP;
using GLSetup.AP.Reports.Setup_Reports;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.AP.Reports.Setup_Reports;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
namespace alroRex.AP
{
    public partial class CashBank : System.Web.UI.Page
    {
        /// <summary>
        /// Chart-of-account level widths. New replaces this array with the business layer's result
        /// and also stores it in Session["LevelWidth"].
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// The business-layer objects are created with each page instance, so every request gets
        /// new ones. Paging, save and delete use this one, while Page_Load and NeedDataSource
        /// create their own.
        /// </summary>
        IBLCashBank CshBnk_BL = new CashBank_BL();
        /// <summary>
        /// Report data source, used only by the PDF button.
        /// </summary>
        RptIBLCashBank RptCshBnk_BL = new RptCashBank();
        /// <summary>
        /// Used by New to get the level widths and the masked account text for the picker.
        /// </summary>
        IBLChartOfAccount _bl = new ChartOfAccount();
        /// <summary>
        /// Set from the account picker's setvalue event. As a plain field it is empty again on
        /// every new request.
        /// </summary>
        string acc_code = "";
        /// <summary>
        /// Handlers are attached during init so they exist on every request, postbacks included,
        /// before the control events that raise them fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }
        private void addEventHandlers()
        {
            this.TopControl.TopEditClicked += new EventHandler(this.TopEdit_Click);
            this.TopControl.TopDeleteClicked += new EventHandler(this.TopDelete_Click);
            this.TopControl.TopUndoClicked += new EventHandler(this.TopUndo_Click);
            this.TopControl.TopNewClicked += new EventHandler(this.TopNew_Click);
            this.TopControl.TopSaveClicked += new EventHandler(this.TopSave_Click);
            // The checklist raises setvalue when an account is picked.
            ChartOfAccountCheckList.setvalue += new EventHandler(ChartOfAccountCheckListControl);
        }
        protected void ChartOfAccountCheckListControl(object sender, EventArgs e)
        {
            // The event sender is the checklist control itself, and the picked code is read from
            // it.
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList ta = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
            acc_code = ta.Coa_code;
        }
        /// <summary>
        /// Editable state used by New. The grid is disabled so the selection cannot change
        /// mid-entry, and the code box becomes writable as well, unlike in Edit. DisableFields is
        /// the reverse.
        /// </summary>
        private void EnableFields()
        {
            CashBank_Grid.Enabled = false;
            Actv.Enabled = true;
            txtTitle.ReadOnly = false;
            bnk_name.ReadOnly = false;
            ChartOfAccountCheckList.modalEnabled(true);
            bnk_accno.ReadOnly = false;
            bnk_cntct_prsn.ReadOnly = false;
            bnk_address.ReadOnly = false;
            bank_phn.ReadOnly = false;
            bank_fax.ReadOnly = false;
            bnk_lst_chq.ReadOnly = false;
            bnk_type.Enabled = true;
            txt_Code.ReadOnly = false;
        }
        /// <summary>
        /// Finds the toolbar buttons by control ID inside the TopControl user control and sets its
        /// browse state: Save and Undo off, New, Edit and Delete on. It relies on "Panel1" and the
        /// "Top_*" IDs existing there, because each result is cast and used at once.
        /// </summary>
        private void EnableDisableTopControl()
        {
            System.Web.UI.WebControls.Panel panelControls = (System.Web.UI.WebControls.Panel)this.TopControl.FindControl("Panel1");
            RadButton btnNew = (RadButton)panelControls.FindControl("Top_New");
            RadButton btnDelete = (RadButton)panelControls.FindControl("Top_Delete");
            RadButton btnEdit = (RadButton)panelControls.FindControl("Top_Edit");
            RadButton btnSave = (RadButton)panelControls.FindControl("Top_Save");
            RadButton btnUndo = (RadButton)panelControls.FindControl("Top_Undo");
            btnSave.Enabled = false;
            btnUndo.Enabled = false;
            btnNew.Enabled = true;
            btnEdit.Enabled = true;
            btnDelete.Enabled = true;
        }
        /// <summary>
        /// Browse state: the grid is usable again, every field is read-only and the account
        /// picker's modal is off.
        /// </summary>
        private void DisableFields()
        {
            CashBank_Grid.Enabled = true;
            txt_Code.ReadOnly = true;
            Actv.Enabled = false;
            txtTitle.ReadOnly = true;
            ChartOfAccountCheckList.modalEnabled(false);
            bnk_type.Enabled = false;
            bnk_name.ReadOnly = true;
            bnk_accno.ReadOnly = true;
            bnk_cntct_prsn.ReadOnly = true;
            bnk_address.ReadOnly = true;
            bank_phn.ReadOnly = true;
            bank_fax.ReadOnly = true;
            bnk_lst_chq.ReadOnly = true;
        }
        /// <summary>
        /// Runs on every request. It sets the master page title and clears the message and both
        /// status icons, so a message from an earlier postback does not carry over.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle.InnerText = "Cash/Bank Setup";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            Utilities.SetMessage(lblMessage, "", MessageType.Info);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
            // The first request configures the toolbar and loads data. Postbacks keep whatever
            // view state restores.
            if (!IsPostBack)
            {
                #region TopControl  config
                // Buttons this screen does not use are hidden. Save and Undo start disabled until
                // New or Edit turns them on.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                TopControl.TopNewEnabled = true;
                TopControl.TopDeleteEnabled = true;
                TopControl.TopEditEnabled = true;
                #endregion
                ChartOfAccountCheckList.modalEnabled(false);
                IBLCashBank _CshBnk_BL = new CashBank_BL();
                // The envelope's master part is a DataSet whose first table holds the company's
                // banks.
                DataSet SetupData = (DataSet)_CshBnk_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                int count = SetupData.Tables[0].Rows.Count;
                CashBank_Grid.DataSource = SetupData;
                CashBank_Grid.DataBind();
                // With at least one grid row, the first row is selected and its cell at index 2
                // goes into Bank_code, which Delete later reads. That index depends on the grid's
                // column layout.
                if (CashBank_Grid.MasterTableView.Items.Count > 0)
                {
                    CashBank_Grid.MasterTableView.Items[0].Selected = true;
                    Bank_code.Value = CashBank_Grid.MasterTableView.Items[0].Cells[2].Text.ToString();
                    DataSet dsSetup = (DataSet)_CshBnk_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                    DataTable dtSetup = new DataTable();
                    dtSetup = dsSetup.Tables[0];
                    // The detail panel is filled from the first row of the bank table. With no
                    // rows the fields keep their markup values.
                    if (dsSetup.Tables[0].Rows.Count > 0)
                    {
                        txt_Code.Text = dtSetup.Rows[0]["BNK_CODE"].ToString();
                        txtTitle.Text = dtSetup.Rows[0]["BNK_TITLE"].ToString();
                        bnk_name.Text = dtSetup.Rows[0]["BNK_NAME"].ToString();
                        ChartOfAccountCheckList.Text = dtSetup.Rows[0]["BNK_ACCODE"].ToString();
                        bnk_accno.Text = dtSetup.Rows[0]["BNK_BANK_ACC_NO"].ToString();
                        bnk_cntct_prsn.Text = dtSetup.Rows[0]["BNK_CONTPERSON"].ToString();
                        bnk_address.Text = dtSetup.Rows[0]["BNK_ADDRESS"].ToString();
                        bank_phn.Text = dtSetup.Rows[0]["BNK_PHONE"].ToString();
                        bank_fax.Text = dtSetup.Rows[0]["BNK_FAX"].ToString();
                        bnk_lst_chq.Text = dtSetup.Rows[0]["BNK_LSTCHQNO"].ToString();
                        // The stored type must match one of the drop-down's item values for the
                        // selection to be set.
                        bnk_type.SelectedValue = dtSetup.Rows[0]["BNK_CSHBANKTYPE"].ToString();
                        // Active is stored as the string "1". Any other value, including empty,
                        // leaves the box unchecked, matching the "1"/"0" that Save writes.
                        if (dtSetup.Rows[0]["BNK_ACTIVE"].ToString() == "1")
                            Actv.Checked = true;
                        else
                            Actv.Checked = false;
                    }
                }
             }
        }
        protected void btnPdf_Click(object sender, EventArgs e)

        {
            try
            {
                // Builds the report over the whole bank list from the report business layer.
                ReportDocument rpt = new ReportDocument();
                DataSet ds = new DataSet();
                ds = (DataSet)RptCshBnk_BL.rptGetAll().GetMaster();
                // The first table is renamed AP_BANK so the report can bind it by table name. A
                // null or table-less result skips the rename and is still handed to the report.
                if (ds != null && ds.Tables.Count > 0)
                    ds.Tables[0].TableName = "AP_BANK";
                string path = Server.MapPath("~/AP_REPORTS/SetUpReports/RptCashBank.rpt");
                rpt.Load(path);
                rpt.SetDataSource(ds);
                // Only the GUID key goes to the browser. The startup script calls the client
                // function showAlert with it, and the report object itself stays in session under
                // that key.
                string guid = Guid.NewGuid().ToString();
                Session[guid] = rpt;
                Page.ClientScript.RegisterStartupScript(
                this.GetType(),
                "showAlert",
                "showAlert('" + guid + "');",
                true);
            }
            catch (Exception ex)
            {
                // Report errors are only logged, and no message is shown on the page.
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Telerik calls this whenever the grid needs data, such as paging, filtering or a rebind.
        /// It loads one page, with the code and name columns supplying the filter text. Exceptions
        /// are discarded, leaving the grid without a new data source.
        /// </summary>
        protected void CashBank_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                IBLCashBank _CashBank = new CashBank_BL();
                GridPopulationCustomPaging("BNK_CODE", "BNK_NAME", CashBank_Grid, _CashBank);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Asks the business layer for one page of rows rather than the whole list. The filters of
        /// the two named columns, the zero-based page index and the page size go in. The envelope
        /// comes back with that page's DataSet as master and the total row count as detail.
        /// </summary>
        private void GridPopulationCustomPaging(string v1, string v2, RadGrid CashBank_Grid, IBLCashBank _CashBank)
        {

            IEnvelope MyEnvelope = new Envelope();
            RadGrid Grid = CashBank_Grid;

            //Column Names
            string customer_Filter = v1;
            string name_Filter = v2;

            // Both names must equal the grid columns' UniqueName values, since the lookup result
            // is used directly.
            string customerXFilter = Grid.MasterTableView.Columns.FindByUniqueName(customer_Filter).CurrentFilterValue;
            string nameXFilter = Grid.MasterTableView.Columns.FindByUniqueName(name_Filter).CurrentFilterValue;



            int pageIndex = Grid.CurrentPageIndex;
            int pageSize = Grid.PageSize;

            MyEnvelope = _CashBank.GridPopulationResult(pageIndex, pageSize, customerXFilter, nameXFilter);
            DataSet Results = (DataSet)MyEnvelope.GetMaster();
            // The detail part is cast straight to int, so it must be the boxed total count.
            int total = (int)MyEnvelope.GetDetail();

            // VirtualItemCount lets the pager cover every row while the grid holds one page. For
            // example, 45 rows with a page size of 10 gives 5 pages.
            Grid.VirtualItemCount = total;
            Grid.AllowPaging = true;
            Grid.AllowCustomPaging = true;

            // Only the source is set here. Inside NeedDataSource the grid binds itself, while
            // bindData calls DataBind explicitly.
            Grid.DataSource = Results;
        }
        /// <summary>
        /// Kept in view state so the mode chosen by New or Edit survives until the Save postback.
        /// An unset value reads as "", which Save handles as an edit.
        /// </summary>
        private string action
        {
            get { return ViewState["action"] as string ?? ""; }
            set { ViewState["action"] = value; }
        }
        /// <summary>
        /// Enters edit mode. Client row clicks, row selection and the selected style are switched
        /// off, and every field except the code becomes writable. The record is then reloaded from
        /// the business layer.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            try
            {
                action = "E";
                CashBank_Grid.Enabled = false;
                CashBank_Grid.ClientSettings.ClientEvents.OnRowClick = "";
                CashBank_Grid.SelectedItemStyle.CssClass = "";
                CashBank_Grid.ClientSettings.Selecting.AllowRowSelect = false;
                // The code names the record being edited, so it stays locked here.
                txt_Code.ReadOnly = true;
                txtTitle.ReadOnly = false;
                ChartOfAccountCheckList.modalEnabled(true);
                bnk_type.Enabled = true;
                bnk_name.ReadOnly = false;
                bnk_accno.ReadOnly = false;
                bnk_cntct_prsn.ReadOnly = false;
                bnk_address.ReadOnly = false;
                bank_phn.ReadOnly = false;
                bank_fax.ReadOnly = false;
                bnk_lst_chq.ReadOnly = false;
                Actv.Enabled = true;
                TopControl.TopSaveEnabled = true;
                TopControl.TopUndoEnabled = true;
                if (CashBank_Grid.MasterTableView.Items.Count > 0)
                {

                    // The code to reload is taken from the hidden cshbnk_code, which New sets to
                    // empty.
                    string cmpcd = cshbnk_code.Value.ToString();
                       
                    // Looked up by company code and bank code. When no row comes back, the fields
                    // keep what they already showed.
                    DataSet dsSetup = (DataSet)CshBnk_BL.GetSpecificBank(UXUtilities.CompanyCode, cmpcd).GetMaster();
                    DataTable SetupData = new DataTable();
                    SetupData = dsSetup.Tables[0];
                    if (dsSetup.Tables[0].Rows.Count > 0)
                    {
                        txt_Code.Text = SetupData.Rows[0]["BNK_CODE"].ToString();
                        txtTitle.Text = SetupData.Rows[0]["BNK_TITLE"].ToString();
                        bnk_name.Text = SetupData.Rows[0]["BNK_NAME"].ToString();
                        ChartOfAccountCheckList.Text = SetupData.Rows[0]["BNK_ACCODE"].ToString();
                        bnk_accno.Text = SetupData.Rows[0]["BNK_BANK_ACC_NO"].ToString();
                        bnk_cntct_prsn.Text = SetupData.Rows[0]["BNK_CONTPERSON"].ToString();
                        bnk_address.Text = SetupData.Rows[0]["BNK_ADDRESS"].ToString();
                        bank_phn.Text = SetupData.Rows[0]["BNK_PHONE"].ToString();
                        bank_fax.Text = SetupData.Rows[0]["BNK_FAX"].ToString();
                        bnk_lst_chq.Text = SetupData.Rows[0]["BNK_LSTCHQNO"].ToString();
                        bnk_type.SelectedValue = SetupData.Rows[0]["BNK_CSHBANKTYPE"].ToString();
                        if (SetupData.Rows[0]["BNK_ACTIVE"].ToString() == "1")
                            Actv.Checked = true;
                        else
                            Actv.Checked = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown, and Save/Undo are turned off again so
                // nothing half-loaded can be saved.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete acts on the code of the row picked in the grid and does nothing when it is
                // empty.
                if (!string.IsNullOrEmpty(Bank_code.Value))
                {
                    string code = Bank_code.Value;
                    // The business layer returns a status. A 1 means deleted, so the form is
                    // locked and the grid reloaded on its first row. A 3 means refused and is
                    // raised as an exception so it reaches the shared error display below. Any
                    // other value leaves the page unchanged with no message.
                    int c = CshBnk_BL.DeleteCshBnk(code);
                    if (c == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Cash Bank Deleted Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                        DisableFields();
                        bindData();
                    }
                    if (c == 3)
                    {
                        throw new Exception("This cash/bank code can not be deleted");
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }
        }
        /// <summary>
        /// Both column filters are cleared first so the reload is not narrowed by text the user
        /// typed. The first page is then fetched through custom paging and bound explicitly.
        /// </summary>
        private void bindData()
        {
            CashBank_Grid.MasterTableView.Columns.FindByUniqueName("BNK_CODE").CurrentFilterValue = "";
            CashBank_Grid.MasterTableView.Columns.FindByUniqueName("BNK_NAME").CurrentFilterValue = "";
            GridPopulationCustomPaging("BNK_CODE", "BNK_NAME", CashBank_Grid, CshBnk_BL);
            CashBank_Grid.DataBind();
            // As in Page_Load, the first grid row is selected and its code copied into Bank_code.
            // The detail panel comes from the first row of the full bank list.
            if (CashBank_Grid.MasterTableView.Items.Count > 0)
            {
                CashBank_Grid.MasterTableView.Items[0].Selected = true;
                Bank_code.Value = CashBank_Grid.MasterTableView.Items[0].Cells[2].Text.ToString();
                DataSet dsSetup = (DataSet)CshBnk_BL.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                DataTable dtSetup = new DataTable();
                dtSetup = dsSetup.Tables[0];
                if (dsSetup.Tables[0].Rows.Count > 0)
                {
                    txt_Code.Text = dtSetup.Rows[0]["BNK_CODE"].ToString();
                    txtTitle.Text = dtSetup.Rows[0]["BNK_TITLE"].ToString();
                    bnk_name.Text = dtSetup.Rows[0]["BNK_NAME"].ToString();
                    ChartOfAccountCheckList.Text = dtSetup.Rows[0]["BNK_ACCODE"].ToString();
                    bnk_accno.Text = dtSetup.Rows[0]["BNK_BANK_ACC_NO"].ToString();
                    bnk_cntct_prsn.Text = dtSetup.Rows[0]["BNK_CONTPERSON"].ToString();
                    bnk_address.Text = dtSetup.Rows[0]["BNK_ADDRESS"].ToString();
                    bank_phn.Text = dtSetup.Rows[0]["BNK_PHONE"].ToString();
                    bank_fax.Text = dtSetup.Rows[0]["BNK_FAX"].ToString();
                    bnk_lst_chq.Text = dtSetup.Rows[0]["BNK_LSTCHQNO"].ToString();
                    bnk_type.SelectedValue = dtSetup.Rows[0]["BNK_CSHBANKTYPE"].ToString();
                    if (dtSetup.Rows[0]["BNK_ACTIVE"].ToString() == "1")
                        Actv.Checked = true;
                    else
                        Actv.Checked = false;
                }
            }
        }
        /// <summary>
        /// Abandons a pending New or Edit: the grid and first record are reloaded, the fields
        /// locked, and client row clicks and row selection restored.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {
                // The code of each selected item is copied into Bank_code, so with several
                // selected the last one is kept.
                foreach (GridDataItem item in CashBank_Grid.SelectedItems)
                {
                    Bank_code.Value = item["BNK_CODE"].Text;
                    CashBank_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                    CashBank_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                    CashBank_Grid.ClientSettings.AllowKeyboardNavigation = false;
                }
                bindData();
                DisableFields();
                // The grid settings are repeated after the loop so they also apply when no row is
                // selected.
                CashBank_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                CashBank_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                CashBank_Grid.ClientSettings.AllowKeyboardNavigation = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);

            }
            catch (Exception ex)
            {
                // Undo errors are only logged.
                ErrorLogger.AddError(ex);
            }
        }
        private void TopNew_Click(object sender, EventArgs e)
        {
            // Starting value for an empty record. The text boxes and the active checkbox are
            // passed to ClearFields, and the picker and hidden code are emptied directly.
            action = "N";
            EnableFields();
            UXUtilities.ClearFields(null, new[] { txt_Code, txtTitle, bnk_name, bnk_accno, bnk_cntct_prsn, bnk_address, bank_phn, bank_fax, bnk_lst_chq }, null, null, null, null, new[] { Actv });
            ChartOfAccountCheckList.Text = "";
            cshbnk_code.Value = "";

            // The account picker is seeded with text built from the chart-of-account level widths.
            // The widths also go into session under "LevelWidth".
            levelWidth = _bl.GetCOALevelsWidth();
            Session["LevelWidth"] = levelWidth;
            string accLen = _bl.GetMaskedString(levelWidth);
            ChartOfAccountCheckList.Text = accLen;

            // Row clicks and selection are turned off so the grid cannot change the form while a
            // new record is typed.
            CashBank_Grid.ClientSettings.ClientEvents.OnRowClick = "";
            CashBank_Grid.SelectedItemStyle.CssClass = "";
            CashBank_Grid.ClientSettings.Selecting.AllowRowSelect = false;
            UXUtilities.EnableSave_UndoTopControl(TopControl);
        }
        private void TopSave_Click(object sender, EventArgs e)
        {
            // One AP_BANK is built from the form for both modes. Created and modified stamps both
            // get the current time and user, and the company and site codes come from the session
            // helpers.
            AP_BANK BankMasterObj = new AP_BANK();
            IEnvelope _ObjIEnvelope = new Envelope();
            BankMasterObj.BNK_CODE = txt_Code.Text;
            BankMasterObj.BNK_TITLE = txtTitle.Text;
            BankMasterObj.BNK_NAME = bnk_name.Text;
            // The picker's text is passed through GetRawCode before it is stored as the account
            // code.
            BankMasterObj.BNK_ACCODE = iSherp_Core.Utilities.GetRawCode(ChartOfAccountCheckList.Text);
            BankMasterObj.BNK_BANK_ACC_NO = bnk_accno.Text;
            BankMasterObj.BNK_ACTIVE = (Actv.Checked == true ? "1" : "0");
            BankMasterObj.BNK_CONTPERSON = bnk_cntct_prsn.Text;
            BankMasterObj.BNK_ADDRESS = bnk_address.Text;
            BankMasterObj.BNK_PHONE = bank_phn.Text;
            BankMasterObj.BNK_FAX = bank_fax.Text;
            BankMasterObj.BNK_LSTCHQNO = bnk_lst_chq.Text;
            BankMasterObj.BNK_CSHBANKTYPE = bnk_type.SelectedValue;
            BankMasterObj.BNK_CREATEDWHEN = DateTime.Now;
            BankMasterObj.BNK_CREATEDBY = UXUtilities.User_ID;
            BankMasterObj.BNK_MODIFIEDWHEN = DateTime.Now;
            BankMasterObj.BNK_MODIFIEDBY = UXUtilities.User_ID;
            BankMasterObj.BNK_CO_CODE = UXUtilities.CompanyCode;
            BankMasterObj.BNK_SITE_CODE = UXUtilities.SiteCode;
            // Insert checks title, then code, then uniqueness, and the first failure becomes the
            // message shown.
            if (action == "N")
            {
                try
                {
                    //validation
                    if (string.IsNullOrWhiteSpace(BankMasterObj.BNK_TITLE))
                        throw new Exception("You have not specified title ");
                    if (string.IsNullOrWhiteSpace(BankMasterObj.BNK_CODE))
                        throw new Exception("You have not specified Code ");
                    // GetByID takes the code in the envelope's ID and returns a count as master.
                    // Any nonzero count, for example 1 for an existing code, stops the insert.
                    _ObjIEnvelope.ID = txt_Code.Text;
                    int check = (int)CshBnk_BL.GetByID(_ObjIEnvelope).GetMaster();
                    if (check != 0)
                        throw new Exception("This Code is already define");
                    _ObjIEnvelope.SetMaster(BankMasterObj);
                    // Insert must return exactly 1. Any other result becomes the generic save
                    // error.
                    int a = CshBnk_BL.Insert(_ObjIEnvelope);
                    if (a == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Cash Bank Added Successfully ", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        // After a successful insert the grid is rebound before the fields are
                        // locked and client row clicking is restored.
                        bindData();
                        DisableFields();

                        CashBank_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                        CashBank_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        CashBank_Grid.ClientSettings.AllowKeyboardNavigation = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                    else
                    {
                        throw new Exception("Error While saving record");
                    }
                }
                catch (Exception ex)
                {
                    // Validation and save errors are shown while Save/Undo stay enabled and the
                    // mode stays "N", so the user can correct the form and save again.
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }
            else
            {
                try
                {
                    // In edit mode the code box is read-only, so it still holds the code of the
                    // record loaded for editing.
                    BankMasterObj.BNK_CODE = txt_Code.Text;
                    //validation
                    if (string.IsNullOrWhiteSpace(BankMasterObj.BNK_TITLE))
                        throw new Exception("You have not specified title ");
 
                    // A fresh envelope carries only the object, and no ID is set on it as on the
                    // insert path.
                    IEnvelope _ObjIEnvelopeEdit = new Envelope();
                    _ObjIEnvelopeEdit.SetMaster(BankMasterObj);
                    // Only a result of 1 counts as success. Any other value leaves the form
                    // editable with no message.
                    int a = CshBnk_BL.Edit(_ObjIEnvelopeEdit);
                    if (a == 1)
                    {
                        Utilities.SetMessage(lblMessage, "Cash Bank Updated Successfully", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        // Here the fields are locked before the rebind, and bindData then
                        // refreshes the detail panel from the first row.
                        DisableFields();
                        bindData();
                        CashBank_Grid.ClientSettings.Selecting.AllowRowSelect = true;
                        CashBank_Grid.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                        CashBank_Grid.ClientSettings.AllowKeyboardNavigation = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                    }
                }
                catch (Exception ex)
                {
                    // Edit errors keep Save/Undo enabled and the mode unchanged, so the same
                    // record can be saved again after correction.
                    Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }


        }
    }
}
