/*
 * Shows the current company's bank accounts in a Telerik grid and lets the user edit the bank
 * details of the selected account, then save them through the bank-accounts business layer. On the
 * first request the page sets up the toolbar, locks the fields, builds the account-code mask from
 * the chart-of-account level widths, binds the grid and fills the fields from the first row. Edit
 * unlocks the bank fields and freezes the grid. Save writes an entity built from the fields,
 * rebinds the grid and reselects the saved row, while Undo reloads the fields from stored data.
 * The hidden field Bank_code holds the selected account's code. The PDF button stores a Crystal
 * report in session under a new GUID key and hands that key to a client script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using iSherp_Core.Schema_Classes;
using Telerik.Web.UI;

using GLSetup;

using GLDataLayer;

namespace alroRex.GL
{
    public partial class IBankAccounts : System.Web.UI.Page
    {
        #region Attributes
        /// <summary>
        /// Sized to 31 entries, then replaced on the first request by the widths from
        /// GetCOALevelsWidth. Because the page object is recreated on each request, the widths are
        /// kept in session under "LevelWidth".
        /// </summary>
        int[] levelWidth = new int[31];
        /// <summary>
        /// Business-layer instances are created with each page object: updt_BankAcc serves the
        /// save, _bl_bnkacc the initial grid binding, and _bl the chart-of-account mask lookup.
        /// </summary>
        IBLBankAccounts updt_BankAcc = new BankAccounts_BL();
        IBLBankAccounts _bl_bnkacc = new BankAccounts_BL();
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        #endregion

        #region TopControl Events
        /// <summary>
        /// To enable and disable top control in some cases.
        /// </summary>
        private void EnableDisableTopControl()
        {
            // Finds the toolbar buttons by ID inside the user control's "Panel1". If an ID is
            // missing, the result is null and the assignments below throw.
            Panel pnl_top = (Panel)TopControl.FindControl("Panel1");
            RadButton TopNew = (RadButton)pnl_top.FindControl("Top_New");
            RadButton TopDelete = (RadButton)pnl_top.FindControl("Top_Delete");
            RadButton TopEdit = (RadButton)pnl_top.FindControl("Top_Edit");
            RadButton TopSave = (RadButton)pnl_top.FindControl("Top_Save");
            RadButton TopUndo = (RadButton)pnl_top.FindControl("Top_Undo");
            // Puts the page in view mode: only Edit stays clickable, so the user must press Edit
            // again before Save or Undo can be used.
            TopSave.Enabled = false;
            TopUndo.Enabled = false;
            TopNew.Enabled = false;
            TopEdit.Enabled = true;
            TopDelete.Enabled = false;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// This event is fired when this page is firstly called.
        /// </summary>
        /// <param name="e">This is the referenced object of the calling event.</param>
        protected override void OnInit(EventArgs e)
        {
            // The toolbar handlers are attached in OnInit, so they are wired on every request,
            // including postbacks, before the control raises its click events.
            addEventHandlers();
        }

        /// <summary>
        /// This event is fired when this page is loaded.
        /// </summary>
        /// <param name="sender">This is the referenced object of the calling event.</param>
        /// <param name="e">This parameter is used to pass the values related to the calling event.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page's title and content column are set on every request. If FindControl
            // returns null, these lines throw.
            HtmlGenericControl contenttitle3 = (HtmlGenericControl)Master.FindControl("contenttitle");
            contenttitle3.InnerText = "Bank Accounts";
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            UXUtilities.ShowMenus(this.Master, 0, 1, 4);
            UXUtilities.ShowGroups(this.Master, 0);
            // The message label and both status images are cleared on each request, so a result
            // shown by an earlier handler disappears on the next postback unless a handler sets it
            // again.
            Utilities.SetMessage(lblMessage, "", MessageType.Information);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;
            // The setup below runs only on the first request, not on postbacks.
            if (!IsPostBack)
            {
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopAddNewVisible = false;
                TopControl.TopVerifyVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                TopControl.TopNewVisible = false;
                TopControl.TopDeleteVisible = false;
                TopControl.TopEditEnabled = true;
                DisableFields();
                // GetMaskedString builds the mask string for txtAccCode from these widths. Save
                // passes the masked text back through Utilities.GetRawCode.
                levelWidth = _bl.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;
                string mask = _bl.GetMaskedString(levelWidth);
                txtAccCode.Mask = mask;
                // Binds the full list and fills the detail fields from its first row.
                GetBindGrid();
            }

        }

        /// <summary>
        /// Telerik raises this event when the grid needs data, for example on paging or filtering.
        /// The handler passes the unique names of the code and title columns to
        /// GridPopulationCustomPaging. Any exception is shown as a failure message instead of
        /// propagating.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

            try
            {
                // This local instance hides the field of the same name inside this handler.
                IBLBankAccounts _bl_bnkacc = new BankAccounts_BL();

                GridPopulationCustomPaging("CA_ACC_CODE_MASK", "CA_TITLE"
                        , Bnk_Accounts, _bl_bnkacc);

            }
            catch (Exception Ex)
            {                
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }





        /// <summary>
        /// Requests one page of rows from the business layer, using the filter values of the two
        /// named columns and the grid's current page index and size. It then sets VirtualItemCount
        /// to the total, so the pager covers every row although only one page is loaded. For
        /// example, with page size 10 and a total of 45, the pager shows 5 pages.
        /// </summary>
        private void GridPopulationCustomPaging(string v1, string v2, RadGrid bnk_Accounts, 
            IBLBankAccounts _bl_bnkacc)
        {

            IEnvelope ie = new Envelope();

            RadGrid pam_ProAccessMatrixGrid = bnk_Accounts;
            string AccCode = v1;
            string AccName = v2;
            // If no column has this unique name, FindByUniqueName yields null and reading
            // CurrentFilterValue throws. The caller's catch reports that exception.
            string AccCodeFilter = pam_ProAccessMatrixGrid.MasterTableView.Columns.FindByUniqueName(AccCode).CurrentFilterValue;
            
            string AccNameFilter = pam_ProAccessMatrixGrid.MasterTableView.Columns.FindByUniqueName(AccName).CurrentFilterValue;
            
            int iCurrentPageIndex = pam_ProAccessMatrixGrid.CurrentPageIndex;
            int iPageSize = pam_ProAccessMatrixGrid.PageSize;
            
            ie = _bl_bnkacc.GridPopulationResult(iCurrentPageIndex, iPageSize, AccCodeFilter, AccNameFilter);
            // The envelope's master must be a DataSet and its detail a boxed int total. Any other
            // type makes these casts throw.
            DataSet ds = (DataSet)ie.GetMaster();
            int count = (int)ie.GetDetail();
            pam_ProAccessMatrixGrid.VirtualItemCount = count;
            pam_ProAccessMatrixGrid.AllowPaging = true;
            pam_ProAccessMatrixGrid.AllowCustomPaging = true;

            // Only the data source is assigned here. The grid binds it itself after NeedDataSource
            // returns.
            pam_ProAccessMatrixGrid.DataSource = ds;
        }
        /// <summary>
        /// This function adds event handlers to controls.
        /// </summary>
        private void addEventHandlers()
        {
            // Only Edit, Undo and Save are handled, because New and Delete are hidden on the first
            // request.
            TopControl.TopEditClicked += new EventHandler(this.TopEdit_Click);
            TopControl.TopUndoClicked += new EventHandler(this.TopUndo_Click);
            TopControl.TopSaveClicked += new EventHandler(this.TopSave_Click);
        }

        /// <summary>
        /// This function binds the grid with the bank accounts of the current company
        /// and fills the fields with the first bank account.
        /// </summary>
        private void GetBindGrid()
        {

            // Binds every bank account of UXUtilities.CompanyCode explicitly. When the result has
            // no rows, the block below is skipped and the fields keep their current values.
            DataSet ds = (DataSet)_bl_bnkacc.GetallBanks(UXUtilities.CompanyCode).GetMaster();
            int i = ds.Tables[0].Rows.Count;
            Bnk_Accounts.DataSource = ds;
            Bnk_Accounts.DataBind();
            if (Bnk_Accounts.MasterTableView.Items.Count > 0)
            {
                // Selecting item 0 lets bindControls later read that row's key from
                // SelectedValues.
                Bnk_Accounts.MasterTableView.Items[0].Selected = true;
                Bank_code.Value = Bnk_Accounts.MasterTableView.Items[0].Cells[2].Text.ToString();
                // The fields are filled from row 0 of a fresh GetallBanks result, not from the
                // grid item.
                DataSet ds1 = (DataSet)_bl_bnkacc.GetallBanks(UXUtilities.CompanyCode).GetMaster();

                DataTable dt = new DataTable();
                dt = ds1.Tables[0];
                txtAccCode.Text = dt.Rows[0]["BA_GL_BANK_CODE"].ToString();
                    txtTitle.Text = dt.Rows[0]["CA_TITLE"].ToString();
                   
                    bnk_name.Text = dt.Rows[0]["BA_NAME"].ToString();
                    bnk_accno.Text = dt.Rows[0]["BA_BANK_ACC_NO"].ToString();
                    bnk_cntct_prsn.Text = dt.Rows[0]["BA_CONT_PERSON"].ToString();
                    bnk_address.Text = dt.Rows[0]["BA_ADD"].ToString();
                    bank_phn.Text = dt.Rows[0]["BA_PHONE"].ToString();
                    bank_fax.Text = dt.Rows[0]["BA_FAX"].ToString();
                    bnk_lst_chq.Text = dt.Rows[0]["BA_LAST_CHQ_NO"].ToString();
                 bnk_prnt_frmt.SelectedValue = dt.Rows[0]["BA_DW_NAME"].ToString();
            }
        }

        /// <summary>
        /// This function is called when the top save button is clicked.
        /// </summary>
        /// <param name="sender">This is the referenced object of the calling event.</param>
        /// <param name="e">This parameter is used to pass the values related to the calling event.</param>
        private void TopSave_Click(object sender, EventArgs e)
        {
            // Builds a GL_BANKACC entity from the fields. The key is converted by
            // Utilities.GetRawCode from the masked text. Zoom "80" and orientation 2 are fixed
            // values written on every save, and both timestamps are set to the current time.
            GL_BANKACC _entity = new GL_BANKACC();
            IEnvelope ie = new Envelope();
            _entity.BA_CO_CODE = UXUtilities.CompanyCode;
            _entity.BA_GL_BANK_CODE = Utilities .GetRawCode(txtAccCode.Text);
            _entity.BA_NAME = bnk_name.Text;
            _entity.BA_BANK_ACC_NO = bnk_accno.Text;
            _entity.BA_CONT_PERSON = bnk_cntct_prsn.Text;
            _entity.BA_ADD = bnk_address.Text;
            _entity.BA_PHONE = bank_phn.Text;
            _entity.BA_FAX = bank_fax.Text;
            _entity.BA_LAST_CHQ_NO = bnk_lst_chq.Text;
            _entity.BA_DW_NAME = bnk_prnt_frmt.SelectedValue;
            _entity.BA_ZOOM = "80";
            _entity.BA_ORIENTATION = 2;
            _entity.BA_SITE_CODE = UXUtilities.SiteCode;
            _entity.BA_CREATEDWHEN = System.DateTime.Now;
            _entity.BA_MODIFIEDWHEN = System.DateTime.Now;
            try
            {
                IEnvelope etity = new Envelope();
                etity.SetMaster(_entity);
                int i = updt_BankAcc.UpdateBankAccount(etity);
                // Only a result of 1 counts as success. Any other value leaves the page in edit
                // mode, and because Page_Load cleared the label, no message is shown.
                if (i == 1)
                {
                    Utilities.SetMessage(lblMessage, "Bank-Account Updated Successfully ", MessageType.Success);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = true;                    
                    IBLBankAccounts BL3 = new BankAccounts_BL();
                    // Rebinds with a new business-layer instance and reselects the saved row by
                    // key. FindItemByKeyValue returns null when no item has that key; in that case
                    // no row is selected and Bank_code keeps its earlier value.
                    DataSet ds = (DataSet)BL3.GetallBanks(UXUtilities.CompanyCode).GetMaster();
                    Bnk_Accounts.DataSource = ds;
                    Bnk_Accounts.DataBind();
                    GridDataItem gridItem1 = Bnk_Accounts.MasterTableView.FindItemByKeyValue("BA_GL_BANK_CODE", _entity.BA_GL_BANK_CODE);
                    if (gridItem1 != null)
                    {
                        gridItem1.Selected = true;
                        Bank_code.Value = _entity.BA_GL_BANK_CODE;
                    }
                    // Returns to view mode by reversing what TopEdit_Click switched off. The
                    // fields are locked, the toolbar is set to Edit-only, and the grid is
                    // re-enabled with row clicks wired to the client function "RowClick" and
                    // keyboard navigation turned off.
                    DisableFields();
                    EnableDisableTopControl();
                    Bnk_Accounts.Enabled = true;
                    Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
                    Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                    Bnk_Accounts.ClientSettings.AllowKeyboardNavigation = false;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown, and the page stays in edit mode so the user can
                // correct the input and save again.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// This function is called when the top undo button is clicked.
        /// </summary>
        /// <param name="sender">This is the referenced object of the calling event.</param>
        /// <param name="e">This parameter is used to pass the values related to the calling event.</param>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            try
            {
                // Undo reloads the field values from stored data, restores the hidden code from the
                // grid selection and returns the page to view mode.
                foreach (GridDataItem item in Bnk_Accounts.SelectedItems)
                {
                    // Bank_code takes the BA_GL_BANK_CODE cell text of each selected item. The
                    // grid's client settings are restored here only when at least one item is
                    // selected.
                    Bank_code.Value = item["BA_GL_BANK_CODE"].Text;
                    Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
                    Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                    Bnk_Accounts.ClientSettings.AllowKeyboardNavigation = false;
                }
                Bnk_Accounts.Enabled = true;
                // Reloads the stored values for the selected row, which discards unsaved edits,
                // then locks the fields and resets the toolbar.
                bindControls();
                DisableFields();
                EnableDisableTopControl();
            }
            catch (Exception ex)
            {
                // Failures are only logged, and no message is shown to the user.
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// This function is called when the top edit button is clicked.
        /// </summary>
        /// <param name="sender">This is the referenced object of the calling event.</param>
        /// <param name="e">This parameter is used to pass the values related to the calling event.</param>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            // Disables the grid and clears its row-click handler and row selection, so the
            // selected account cannot change while it is being edited.
            Bnk_Accounts.Enabled = false;
            Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "";
            Bnk_Accounts.SelectedItemStyle.CssClass = "";
            Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = false;
            // The code and title stay read-only, and only the bank detail fields are opened. This
            // is the only place that enables those fields.
            txtAccCode.Enabled = false;
            txtTitle.Enabled = false;
           
            bnk_name.Enabled = true;
            bnk_accno.Enabled = true;
            bnk_cntct_prsn.Enabled = true;
            bnk_address.Enabled = true;
            bank_phn.Enabled = true;
            bank_fax.Enabled = true;
            bnk_lst_chq.Enabled = true;
            bnk_prnt_frmt.Enabled = true;
            TopControl.TopSaveEnabled = true;
            TopControl.TopUndoEnabled = true;
            // Refreshes the fields from stored data for the selected row before the user starts
            // editing.
            bindControls();
        }

        protected void Bnk_Accounts_ItemDataBound(object sender, GridItemEventArgs e)
        {
        }
        /// <summary>
        /// Disables all the fields on the screen.
        /// </summary>

        private void DisableFields()
        {
            // Used on the first request, after a successful save and after undo to return every
            // field to read-only.
            txtAccCode.Enabled = false;
            txtTitle.Enabled = false;
            bnk_name.Enabled = false;
            bnk_accno.Enabled = false;
            bnk_cntct_prsn.Enabled = false;
            bnk_address.Enabled = false;
            bank_phn.Enabled = false;
            bank_fax.Enabled = false;
            bnk_lst_chq.Enabled = false;
            bnk_prnt_frmt.Enabled = false;
        }

        /// <summary>
        /// Binds fields with the current seleceted item in the grid.
        /// </summary>
        private void bindControls()
        {
            try
            {
                // The key comes from the grid's selected values under the name BA_GL_BANK_CODE.
                // Any exception in this lookup is only logged, so the fields keep their current
                // values.
                string code = Bnk_Accounts.SelectedValues["BA_GL_BANK_CODE"].ToString();
                if (!string.IsNullOrEmpty(code))
                {
                    IBLBankAccounts BL1 = new BankAccounts_BL();
                    // Fetches the stored record for the code and uses only row 0. When there are
                    // no rows, the fields are left unchanged.
                    DataSet ds1 = (DataSet)BL1.BanSelectAll(code).GetMaster();
                    if (ds1.Tables[0].Rows.Count > 0)
                    {

                        txtAccCode.Text = ds1.Tables[0].Rows[0]["BA_GL_BANK_CODE"].ToString();
                        txtTitle.Text = ds1.Tables[0].Rows[0]["CA_TITLE"].ToString();
                        
                        bnk_name.Text = ds1.Tables[0].Rows[0]["BA_NAME"].ToString();
                        bnk_accno.Text = ds1.Tables[0].Rows[0]["BA_BANK_ACC_NO"].ToString();
                        bnk_cntct_prsn.Text = ds1.Tables[0].Rows[0]["BA_CONT_PERSON"].ToString();
                        bnk_address.Text = ds1.Tables[0].Rows[0]["BA_ADD"].ToString();
                        bank_phn.Text = ds1.Tables[0].Rows[0]["BA_PHONE"].ToString();
                        bank_fax.Text = ds1.Tables[0].Rows[0]["BA_FAX"].ToString();
                        bnk_lst_chq.Text = ds1.Tables[0].Rows[0]["BA_LAST_CHQ_NO"].ToString();
                        bnk_prnt_frmt.SelectedValue = ds1.Tables[0].Rows[0]["BA_DW_NAME"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// This function is called when the pdf button is clicked.
        /// </summary>
        /// <param name="sender">This is the referenced object of the calling event.</param>
        /// <param name="e">This parameter is used to pass the values related to the calling event.</param>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                ReportDocument doc = new ReportDocument();
                DataSet ds = new DataSet();
                RptIBLBankAccounts PO_bl = new RptBankAccounts_BL();
                // Loads the report data and renames its first table to "BanKAccount" before
                // SetDataSource. The rename happens only when the DataSet is not null and has at
                // least one table.
                ds = (DataSet)PO_bl.rptGetAll().GetMaster();
                if (ds != null)
                    if (ds.Tables.Count > 0)
                        ds.Tables[0].TableName = "BanKAccount";
                // The report file is resolved from the application root with Server.MapPath.
                String rptpath = Server.MapPath("~/Reports/SetupReports/RptBankAccount.rpt");
                doc.Load(rptpath);
                doc.SetDataSource(ds);
                // The loaded ReportDocument stays in session under a new GUID key, and the startup
                // script passes only that key to the client function showAlert. Each click adds
                // another session entry.
                string guid = Guid.NewGuid().ToString();
                Session[guid] = doc;
                Page.ClientScript.RegisterStartupScript(GetType(), "showAlert", "showAlert('" + guid + "');", true);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the user sees no message and no script is
                // registered.
                ErrorLogger.AddError(ex);
            }
        }
        #endregion
    }
}
