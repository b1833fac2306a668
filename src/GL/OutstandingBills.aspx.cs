/*
 * Keeps a list of bill entries with record type "1" for the session's company and shows one entry
 * at a time in the form below the grid. The form holds voucher type, number, year, period, date,
 * bill reference, currency, rate, account and debit and credit amounts. New and Edit set
 * ViewState["isNew"], unlock the form and lock the grid. Save runs Validates and then Save, which
 * inserts or updates the entry through IBLOutstandingBills; Undo or a successful save locks the
 * form again. VCHR_NO_HIDDEN carries the chosen voucher number across postbacks: GetSelectedRow
 * writes it, and BindGrid uses it to reselect that row and refill the form after a rebind.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.GL
{
    public partial class OutstandingBills : System.Web.UI.Page
    {
        #region Fields
        /// <summary>
        /// These session values are read once, when the page object is built for the request. Every
        /// method that follows uses the same company, site, year and period for listing, duplicate
        /// checks and saving.
        /// </summary>
        String company = UXUtilities.CompanyCode;
        String site = UXUtilities.SiteCode;
        String year = UXUtilities.Curr_Year;
        int period = UXUtilities.Curr_Per;
        String User = UXUtilities.User_ID;
        /// <summary>
        /// vchr supplies the voucher type list, the closed-date check and the account code checks
        /// used by Validates. bl_O does the listing, insert, update, delete and duplicate check for
        /// the bills themselves.
        /// </summary>
        IBLChequePaymentOthers vchr = new GLSetup .ChequePaymentOthers();
        IBLOutstandingBills bl_O = new GLSetup.OutstandingBills();
        /// <summary>
        /// Used only on first load, to fill the year dropdown from the calendar year list.
        /// </summary>
        IBLChangeYear chng_yr = new GLSetup.ChangeYear();
  
        #endregion

        #region Page Events

        /// <summary>
        /// Finds the five RadButtons inside the TopControl's "Panel1" panel by ID and disables all
        /// of them. If any of those IDs is not found, the cast gives null and the matching Enabled
        /// assignment throws.
        /// </summary>
        private void EnableDisableTopControl()
        {
            Panel pnlTopControl = (Panel)TopControl.FindControl("Panel1");

            Telerik.Web.UI.RadButton Top_New = (Telerik.Web.UI.RadButton)pnlTopControl.FindControl("Top_New");
            Telerik.Web.UI.RadButton Top_Delete = (Telerik.Web.UI.RadButton)pnlTopControl.FindControl("Top_Delete");
            Telerik.Web.UI.RadButton Top_Edit = (Telerik.Web.UI.RadButton)pnlTopControl.FindControl("Top_Edit");
            Telerik.Web.UI.RadButton Top_Save = (Telerik.Web.UI.RadButton)pnlTopControl.FindControl("Top_Save");
            Telerik.Web.UI.RadButton Top_Undo = (Telerik.Web.UI.RadButton)pnlTopControl.FindControl("Top_Undo");

            Top_Save.Enabled = false;
            Top_Undo.Enabled = false;

            Top_New.Enabled = false;
            Top_Edit.Enabled = false;
            Top_Delete.Enabled = false;
        }

        /// <summary>
        /// Handlers are attached on every request, during Init. This has to happen before postback
        /// events are raised, otherwise TopControl button clicks and the account picker's setvalue
        /// event would not reach this page.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // All setup below runs only on the first GET. On postbacks the dropdown items,
                // grid rows and form values come back from view state, and the button handlers
                // take over.
                if (!IsPostBack)
                {
                    // The TopControl shows only New, Edit, Delete, Save and Undo. The visibility
                    // flags set here are not changed again anywhere in this page.
                    TopControl.TopRefreshVisible = false;
                    TopControl.TopSaveASVisible = false;
                    TopControl.TopAddNewVisible = false;

                    TopControl.TopViewVisible = false;
                    TopControl.TopVerifyVisible = false;
                    TopControl.TopUnverifyVisible = false;
                    TopControl.TopClearVisible = false;
                    TopControl.TopCancelVisible = false;
                    TopControl.TopCloseVisible = false;

                    TopControl.TopDeleteVisible = true;
                    TopControl.TopUndoVisible = true;
                    TopControl.TopEditVisible = true;
                    TopControl.TopNewVisible = true;
                    TopControl.TopSaveVisible = true;

                    Utilities.SetMessage(lblMessage, "", MessageType.Info);
                    imgsuccess.Visible = false;
                    imgerror.Visible = false;
                    imgerror.Visible = false;
                    // The period, voucher type and currency lists must be filled before the first
                    // grid row is copied into the form below, because that copy selects items in
                    // these dropdowns by index or value.
                    BindPeriod();
                    BindVoucher();
                    BindCurrency();
                    DebitAmt.Text = "0.00";
                    CreditAmt.Text = "0.00";
                    txtExRate.Text = "0.0000";
                    // Save and Undo stay off until New or Edit is pressed. Edit and Delete stay
                    // off unless the grid has rows (see below). The account picker is locked so
                    // the form starts read-only.
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;
                    TopControl.TopDeleteEnabled = false;
                    TopControl.TopEditEnabled = false;
                    COA_CODE.modalEnabled(false);


                    // Fills the year dropdown with Cl_Year as both text and value and preselects
                    // the session year. If the list has no rows, the dropdown stays empty and
                    // Validates later rejects the entry with "You have not specified year".
                    DataSet _Ds1 = (DataSet)chng_yr.GetCalendarYear().GetMaster();
                    if (_Ds1.Tables[0] != null && _Ds1.Tables[0].Rows.Count > 0)
                    {
                        ddYear.DataSource = _Ds1.Tables[0];
                        ddYear.DataTextField = _Ds1.Tables[0].Columns["Cl_Year"].ToString();
                        ddYear.DataValueField = _Ds1.Tables[0].Columns["Cl_Year"].ToString();
                        ddYear.DataBind();
                        ddYear.SelectedValue = UXUtilities.Curr_Year;
                    }

                    IBLOutstandingBills bl_o = new GLSetup.OutstandingBills();
                    // The "1" argument matches the KO_REC_TYPE value that Save writes, so the grid
                    // lists only entries of that record type for the session year, period and
                    // company.
                    DataSet dsBanks = (DataSet)bl_o.GetallBills(year, period, company, "1").GetMaster();
                    int row = dsBanks.Tables[0].Rows.Count;

                    Bnk_Accounts.DataSource = dsBanks;
                    Bnk_Accounts.DataBind();
                    

                    // When at least one row was bound, Edit and Delete become usable and the first
                    // returned row is copied into the form, so the page opens showing a record
                    // instead of blanks.
                    if (Bnk_Accounts.MasterTableView.Items.Count > 0)
                    {

                        TopControl.TopDeleteEnabled = true;
                        TopControl.TopEditEnabled = true;

                        DataSet ds = (DataSet)bl_o.GetallBills(year, period, company, "1").GetMaster();
                        DataTable dt = new DataTable();
                        dt = ds.Tables[0];
                        // FindByValue returns null when the stored type is not in the list.
                        // IndexOf(null) then gives -1, which leaves the dropdown with no
                        // selection.
                        ddlVchType.SelectedIndex = ddlVchType.Items.IndexOf(ddlVchType.Items.FindByValue(dt.Rows[0]["KO_VCHR_TYPE"].ToString()));
                        txtVchrno.Text = dt.Rows[0]["KO_VCHR_NO"].ToString();
                        // Overrides the session year chosen above with the year stored on the
                        // first row.
                        ddYear.SelectedValue = dt.Rows[0]["KO_YEAR"].ToString();
                        // The stored period is a number. It is formatted with no decimals before
                        // conversion, so a value such as 3.00 becomes "3" and then 3. Index 3 of
                        // the list built by BindPeriod is "September".
                        int prd = Convert.ToInt32(Convert.ToDouble(String.Format("{0:0}", dt.Rows[0]["KO_PER"])));
                        ddlPeriod.SelectedIndex = prd;
                        dtDate.SelectedDate = Convert.ToDateTime(dt.Rows[0]["KO_DT"]);
                        txtBill.Text = dt.Rows[0]["KO_REF"].ToString();
                        ddlCurrency.SelectedValue = dt.Rows[0]["KO_CURR_CODE"].ToString();
                        txtExRate.Text = dt.Rows[0]["KO_EXCH_RATE"].ToString();
                        COA_CODE.Text  = dt.Rows[0]["KO_ACC_CODE"].ToString();
                        COA_CODE.Text = dt.Rows[0]["CA_ACC_CODE_MASK"].ToString();
                        txtAccountTitle.Text = dt.Rows[0]["CA_TITLE"].ToString();
                        txtVchrNarr.Text = dt.Rows[0]["KO_DESC"].ToString();
                        DebitAmt.Text = dt.Rows[0]["KO_DR_AMT"].ToString();
                        CreditAmt.Text = dt.Rows[0]["KO_CR_AMT"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every handler in this page follows the same pattern: log the exception, show its
                // message in lblMessage and show the error icon. Failures surface in the UI
                // instead of breaking the page.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Top Control events

        /// <summary>
        /// Validates returns the string "0" when every check passes and a message text otherwise.
        /// Only on "0" does Save run.
        /// </summary>
        private void TopSave_Click(object sender, System.EventArgs e)
        {
           try{
                 string msg = Validates();
                  if (msg == "0")
                  { 
                      Save();
                      // Save does not return a result. It signals success by showing imgsuccess,
                      // and this check relies on that flag to decide whether to lock the form and
                      // re-enable grid row selection.
                      if (imgsuccess.Visible)
                      {
                      DisableFields();
                           Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
                           Bnk_Accounts.ClientSettings.Resizing.AllowColumnResize = true;
                           Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
                           Bnk_Accounts.ClientSettings.AllowKeyboardNavigation = true;
                           // "RowClick" names a client-side script function for row clicks. New
                           // and Edit blank this setting while the form is being edited, and it is
                           // restored here.
                           Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "RowClick";
                       
                          UXUtilities.DisableSave_UndoTopControl(TopControl);
                      }
                   }else
                   {
                      // Any message other than "0" is shown as an error. Save and Undo stay
                      // enabled so the user can correct the form and try again.
                      if (msg != null)
                      {
                              Utilities.SetMessage(lblMessage, msg, MessageType.Error);
                              imgsuccess.Visible = false;
                              lblMessage.Visible = true;
                              imgerror.Visible = true;
                              UXUtilities.EnableSave_UndoTopControl(TopControl);
                      }
                  }
          }
             catch (Exception ex)
             {
                ErrorLogger.AddError(ex);
                        Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
         }


        /// <summary>
        /// Abandons the current New or Edit. The form is locked and cleared, then BindGrid reloads
        /// the grid and refills the form from the row whose voucher number is in VCHR_NO_HIDDEN, so
        /// the last selected record is shown again.
        /// </summary>
        private void TopUndo_Click(object sender, System.EventArgs e)
        {
            try
            {

                DisableFields();
                ClearControls();
                BindGrid();
                    Bnk_Accounts.Enabled = true;
                    Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
                    Bnk_Accounts.ClientSettings.Resizing.AllowColumnResize = true;
                    Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
                    Bnk_Accounts.ClientSettings.AllowKeyboardNavigation = true;
                    Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "RowClick";
               
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                // Selection matches on voucher number alone. If no row has the number held in
                // VCHR_NO_HIDDEN, for example after Undo on a new entry when nothing was selected
                // before, no row is selected.
                Telerik.Web.UI.GridDataItem dataItems = Bnk_Accounts.MasterTableView.FindItemByKeyValue("KO_VCHR_NO", VCHR_NO_HIDDEN.Value.Trim());
                if (dataItems != null)
                {
                    dataItems.Selected = true;

                }
                 // ClearControls unlocks the account picker, so it is locked again here to match
                 // the locked form.
                 COA_CODE.modalEnabled(false);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }


        private void TopEdit_Click(object sender, System.EventArgs e)
        {
            try
            {

                // Edit needs a row to be both present and selected. Each failed check calls the
                // client script ClearValues, shows a message and disables Save and Undo before
                // leaving.
                if (Bnk_Accounts.Items.Count == 0)
                {

                    ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                    Utilities.SetMessage(lblMessage, "No Record Found", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    TopControl.EnableGenralFuncation = false;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                    return;
                }
                Utilities.SetMessage(lblMessage, "", MessageType.Error);
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                if (Bnk_Accounts.SelectedItems.Count == 0)
                {
                    ScriptManager.RegisterStartupScript(this.Page, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                    Utilities.SetMessage(lblMessage, "No Record Selected", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    TopControl.EnableGenralFuncation = false;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                    return;
                }
                Utilities.SetMessage(lblMessage, "", MessageType.Error);
                lblMessage.Visible = false;
                imgerror.Visible = false;
                imgsuccess.Visible = false;
                // GetSelectedRow also stores the selected voucher number in VCHR_NO_HIDDEN.
                // BindGrid depends on that value to reselect the row after the rebind below and to
                // copy its key values into the form.
                DataSet selectedRows = GetSelectedRow();
                if (selectedRows.Tables[0].Rows.Count > 0)
                { 

                    // Marks the pending save as an update. Validates then skips the duplicate
                    // voucher check, and Save takes its UpdateBills branch.
                    ViewState["isNew"] = false;
                    BindGrid();
                    
                        // The grid is disabled and row selection is turned off while editing, so
                        // the record being edited cannot be switched before Save or Undo.
                        Bnk_Accounts.Enabled = false;
                        Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "";
                        Bnk_Accounts.SelectedItemStyle.CssClass = "";
                        Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = false;
                   
                    TopControl.TopSaveEnabled = true;
                    TopControl.TopUndoEnabled = true;
                    EnableFields();
                    // The voucher number and voucher type stay read-only during an edit, as they
                    // are part of the row's key. The duplicate-number check in Validates runs only
                    // for new records.
                    txtVchrno.Enabled = false;
                    ddlVchType.Enabled = false;
                       UXUtilities.EnableSave_UndoTopControl(TopControl);
                    
                   
                }
                else
                {
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                       
                }
                ddlVchType.Focus();
              
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Starts a new entry. Amounts and rate are reset, isNew is set to true so Validates runs
        /// the duplicate check and Save inserts, and the grid is locked until Save or Undo.
        /// </summary>
        private void TopNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                Utilities.SetMessage(lblMessage, "", MessageType.Info);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;
                DebitAmt.Text = "0.00";
                CreditAmt.Text = "0.00";
                txtExRate.Text = "0.0000";
                ViewState["isNew"] = true;

                
                    Bnk_Accounts.Enabled = false;
                    Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "";
                    Bnk_Accounts.SelectedItemStyle.CssClass = "";
                    Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = false; 
                  
                TopControl.TopSaveEnabled = true;
                TopControl.TopUndoEnabled = true;
                // EnableFields runs before ClearControls. ClearControls rebinds the voucher types
                // and unlocks the account picker, so the form ends up empty and editable.
                EnableFields();
                ClearControls();
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                ddlVchType.Focus();

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                // Even after an error, Save and Undo are left enabled so the user can still finish
                // or undo the new entry.
                TopControl.TopSaveEnabled = true;
                TopControl.TopUndoEnabled = true;
            }
        }

        private void TopDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The delete key is read from the first selected row: record type, company,
                // voucher type, year, period and voucher number. Period comes back as a string
                // from GetSelectedRow and is converted to decimal here for DeleteBills.
                DataSet selectedRows = GetSelectedRow();
                if (selectedRows.Tables[0].Rows.Count > 0)
                {

                    string KO_REC_TYPE = selectedRows.Tables[0].Rows[0]["KO_REC_TYPE"].ToString();
                    string KO_CO_CODE = selectedRows.Tables[0].Rows[0]["KO_CO_CODE"].ToString();
                    string KO_VCHR_TYPE = selectedRows.Tables[0].Rows[0]["KO_VCHR_TYPE"].ToString();
                    string KO_YEAR = selectedRows.Tables[0].Rows[0]["KO_YEAR"].ToString();
                    decimal KO_PER = Convert.ToDecimal(selectedRows.Tables[0].Rows[0]["KO_PER"]);
                    string KO_VCHR_NO = selectedRows.Tables[0].Rows[0]["KO_VCHR_NO"].ToString();

                    int retVal = bl_O.DeleteBills(KO_REC_TYPE , KO_CO_CODE, KO_VCHR_TYPE, KO_YEAR, KO_PER, KO_VCHR_NO);
                    // Any positive count from DeleteBills counts as success. The form is then
                    // cleared and the grid reloaded. A zero or negative result leaves both as they
                    // were and shows the failure message.
                    if (retVal > 0)
                    {
                        ClearControls();
                        BindGrid();
                        Utilities.SetMessage(lblMessage, "Record Deleted Successfull", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "Record Deleted UnSuccessfull", MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                    }
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No record selected", MessageType.Error);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region Add  Event function
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click );
            // The chart-of-account picker raises setvalue when an account is chosen. The handler
            // copies the picked account's title into the read-only title box.
            COA_CODE.setvalue += new EventHandler(COA_CODE_TextChanged);
            
        }
        private void COA_CODE_TextChanged(object sender, EventArgs e)
        {
            // The sender must be the ChartOfAccountCheckList control. With any other sender, the
            // as-cast yields null and reading Coa_title throws.
            alroRex.UserControls.CheckLists.ChartOfAccountCheckList ic = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;

            txtAccountTitle.Text = ic.Coa_title;
        }
        #endregion

        #region Logic Functions
        /// <summary>
        /// Resets the form to new-entry defaults. Period goes to index 0, "--Select--". Date goes
        /// to the server's current time. Currency goes to its first item. Amounts become "0.00" and
        /// rate "0.0000".
        /// </summary>
        private void ClearControls()
        {
            try
            {
                // Rebinding voucher types rebuilds that list from the data source and inserts the
                // blank first item again.
                BindVoucher();
                txtVchrno.Text = string.Empty;
                ddlPeriod.SelectedIndex = 0;               
                dtDate.SelectedDate = System.DateTime.Now;
                txtBill.Text = string.Empty;
                ddlCurrency.SelectedIndex = 0;
                COA_CODE.modalEnabled(true);
                COA_CODE.Text = string.Empty;
                txtAccountTitle.Text = string.Empty;
                txtVchrNarr.Text = string.Empty;
                DebitAmt.Text = "0.00";
                CreditAmt.Text = "0.00";
                txtExRate.Text = "0.0000";
               
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;

            }
        }
        /// <summary>
        /// Fills the grid for its own data request with server-side paging. The filter typed into
        /// the column with unique name type, the current page index and the page size go to
        /// GridPopulationResult. That call returns the page rows as its master and the total row
        /// count as its detail.
        /// </summary>
        private void GridPopulationCustomPaging(String type, String title, Telerik.Web.UI.RadGrid bnk_Accounts, IBLOutstandingBills bl_O)
        {
            try
            {
                IEnvelope result = new Envelope();
                Telerik.Web.UI.RadGrid GridName = bnk_Accounts;
                String Type = type;
                String Title = title;

                String searhByValue = GridName.MasterTableView.Columns.FindByUniqueName(Type).CurrentFilterValue;
                int current_page_index = GridName.CurrentPageIndex;
                int page_size = GridName.PageSize;
                // The last argument is always an empty string here.
                result = bl_O.GridPopulationResult(current_page_index, page_size, searhByValue, "");
               
                DataSet dsTemp = (DataSet)result.GetMaster();
                int resultCount = (int)result.GetDetail();
                // VirtualItemCount tells the grid how many rows exist in total, so with
                // AllowCustomPaging it can build the pager from one page of data. For example, a
                // count of 45 with page size 10 gives 5 pages.
                GridName.VirtualItemCount = resultCount;
                GridName.AllowPaging = true;
                GridName.AllowCustomPaging = true;
                // Only DataSource is set, with no DataBind call, because this runs inside
                // NeedDataSource, where the grid binds to the source itself.
                GridName.DataSource = dsTemp;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;

            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure returns its message. "0" means every
        /// check passed. ViewState["isNew"] must have been set by New or Edit before this runs,
        /// because the unboxing cast needs a stored Boolean.
        /// </summary>
        public String Validates()
        {
            String RetVal = "0";
            try
            {   Boolean IsNew = (Boolean)(ViewState["isNew"]);
                string msg = string.Empty;
                // BindVoucher puts a single-space item at index 0. Trimmed, it is empty, so
                // leaving that item selected is caught here.
                if (String.IsNullOrEmpty(ddlVchType.SelectedItem.Text.Trim()))
                {
                    return "You have not specified voucher type ";
                }

              
                
                if (String.IsNullOrEmpty(txtVchrno.Text))
                {
                    return "You have not specified voucher no";
                }

                // Only new entries are checked for an existing number. The call uses the session
                // company, site, year and period with the chosen type and number. A result of "0"
                // means no match; any other value is treated as a duplicate.
                if (IsNew == true)
                {
                    string Vchr_No = bl_O.CheckIfVoucherExist(company, site, year, period, ddlVchType.SelectedItem.Text, txtVchrno.Text, "1");
                    if (Vchr_No!= "0")
                    { 
                        // Save and Undo stay enabled so the user can pick another number without
                        // pressing New again.
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                        return "Voucher no. already exist, select other voucher no.";
                    }
                }

                string vchr_year = ddYear.SelectedValue;  
                if (String.IsNullOrEmpty(vchr_year))
                { 
                    return "You have not specified year";
                }

                // This pair of comparisons passes only when the chosen year equals the session
                // year. Any other year, earlier or later, is rejected. Both values must parse as
                // integers, or Convert throws.
                if (Convert.ToInt32(vchr_year) > Convert.ToInt32(year) || Convert.ToInt32(vchr_year) < Convert.ToInt32(year))
                {
                    return "You have specified an invalid year. Year can not be greater or less than current year";
                }


                string vchr_period = ddlPeriod.SelectedValue;
                // Index 0 is the "--Select--" item from BindPeriod, so a real period must be
                // chosen even though that item also has a non-empty value.
                if (String.IsNullOrEmpty(vchr_period) || ddlPeriod.SelectedIndex == 0)
                {
                    return "You have not defined the period ";
                }

                // Reading Value on an empty date picker throws, so a blank date ends in the catch
                // block below, not at the check that follows.
                DateTime vchr_dt = dtDate.SelectedDate.Value;
                if (String.IsNullOrEmpty(Convert.ToString(vchr_dt)))
                {
                    return "You have not specified date";
                }

                // The "00" argument is passed as is. A positive result means the date falls in a
                // closed span, and the entry is refused.
                int closedDate = vchr.CheckClosedDate(vchr_dt, "00");
                if (closedDate > 0)
                {
                    return "Date" + vchr_dt.ToString() + "has been closed";
                }


                string vCurr = ddlCurrency.SelectedValue;
                if (String.IsNullOrEmpty(vCurr))
                {
                    return "You have not defined the currency";
                }

                // A blank rate is turned into "0" so the conversion cannot fail on empty text. It
                // is then rejected by the positive-rate check. A rate such as "1.0000" passes.
                if (String.IsNullOrEmpty(txtExRate.Text))
                {
                    txtExRate.Text = "0";
                }
                decimal exRate = Convert.ToDecimal(txtExRate.Text);
                if (exRate <= 0)
                {
                    return "Invalid exchange rate";
                }

                if ( String.IsNullOrEmpty(COA_CODE.Text))
                {
                    return "You have specified an invalid A/c code, Please enter valid active account code";
                }

                // Hyphens are stripped before the lookups, so a masked code such as "01-02-003" is
                // checked as "01020003". Save writes the code in the same stripped form.
                string code = System.Text.RegularExpressions.Regex.Replace(COA_CODE.Text, @"[-]", string.Empty);
                Boolean ret = vchr.ChkDetailCode(company, code);                
                // The code must pass ChkDetailCode, and ValidateInactiveAccCode must not return
                // "0". Failing either one gives the same message.
                if (!ret || vchr.ValidateInactiveAccCode(company, code) == "0")
                {
                    return "You have specified an invalid A/c code, Please enter valid active account code";
                }

               

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
            return RetVal;
        }

        /// <summary>
        /// Builds one GL_KNOCKOFFOPEN record from the form and either inserts or updates it,
        /// depending on ViewState["isNew"]. On success it shows imgsuccess, which TopSave_Click
        /// reads as the result, locks the form and re-enables the grid. On failure it leaves Save
        /// and Undo enabled.
        /// </summary>
        public void Save()
        {
            try
            {

               IEnvelope create = new Envelope();
                Boolean isNew = (Boolean)(ViewState["isNew"]);

                int retVal = 0;
                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_KNOCKOFFOPEN");
                iSherp_Core.Schema_Classes.GL_KNOCKOFFOPEN vchrMaster = new iSherp_Core.Schema_Classes.GL_KNOCKOFFOPEN();



                // The insert and update branches test isNew separately but opposite each other, so
                // exactly one of them runs on each call.
                if (isNew)
                {

                    if (String.IsNullOrEmpty(txtExRate.Text))
                    {
                        txtExRate.Text = "0";
                    }

                    vchrMaster.KO_REC_TYPE = "1";
                    vchrMaster.KO_CO_CODE = company;
                    vchrMaster.KO_VCHR_TYPE = ddlVchType.SelectedItem.Text;

                    vchrMaster.KO_YEAR = ddYear.SelectedValue;
                    // The stored period is the dropdown index, not its text. Index 3, "September",
                    // is saved as 3, and Page_Load, FillControls and BindGrid map 3 back to that
                    // index when the record is read.
                    vchrMaster.KO_PER = Convert.ToDecimal(ddlPeriod.SelectedIndex);


                    vchrMaster.KO_VCHR_NO  = txtVchrno.Text;
                    vchrMaster.KO_CURR_CODE = ddlCurrency.SelectedValue;

                    // Rate text was already checked as a positive number by Validates. The
                    // empty-to-"0" step above only keeps the conversion from failing.
                    vchrMaster.KO_EXCH_RATE  = Convert.ToDecimal(txtExRate.Text);
                    vchrMaster.KO_DT = dtDate.SelectedDate.Value;

                    vchrMaster.KO_ACC_CODE =   System.Text.RegularExpressions.Regex.Replace(COA_CODE.Text, @"[-]", string.Empty);
                    vchrMaster.KO_DESC = txtVchrNarr.Text;

                    vchrMaster.KO_DR_AMT = Convert.ToDecimal(DebitAmt.Text);
                    vchrMaster.KO_CR_AMT = Convert.ToDecimal(CreditAmt.Text);

                    vchrMaster.KO_REF= txtBill.Text;
                    // New entries start with no set-off amount, an empty reconciliation tag and a
                    // fixed reconciliation date of 1 January 1753.
                    vchrMaster.KO_AMT_SETOFF = 0;
                    vchrMaster.KO_RECON_TAG = "";
                    vchrMaster.KO_RECON_DT = Convert.ToDateTime("01/01/1753 12:00:00 AM");

                    vchrMaster.KO_SITECODE = site;

                    create.SetMaster(vchrMaster);
                    retVal = bl_O.InsertVchrMaster(create);
                    // InsertVchrMaster must return exactly 1 to count as success. Any other value
                    // takes the failure branch.
                    if (retVal == 1)
                    {
                        BindGrid();
                        Utilities.SetMessage(lblMessage, "Record Saved Successfull", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        DisableFields();
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                       
                            Bnk_Accounts.Enabled = true;
                            Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "";
                            Bnk_Accounts.SelectedItemStyle.CssClass = "rgSelectedRow";
                            Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true; 
                      
                        TopControl.TopSaveEnabled = false;
                        TopControl.TopUndoEnabled = false;
                        // After the rebind, the row whose voucher number is in VCHR_NO_HIDDEN is
                        // reselected. For a new entry that is the last row selected before New,
                        // not necessarily the one just saved.
                        if (Bnk_Accounts.MasterTableView.Items.Count > 0)
                        {
                            Telerik.Web.UI.GridDataItem dataItems = Bnk_Accounts.MasterTableView.FindItemByKeyValue("KO_VCHR_NO", VCHR_NO_HIDDEN.Value.Trim());
                            if (dataItems != null)
                            {
                                dataItems.Selected = true;
                            }
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                        }
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "Record Saved Unsuccessfull", MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                }

                // The update builds the same record from the form and always uses record type "1"
                // and the session company and site. Unlike the insert branch, it does not assign
                // KO_AMT_SETOFF or KO_RECON_TAG.
                if (!isNew)
                { 
                    DataSet selectedRow = (DataSet)ViewState["SelectedRow"];


                    if (String.IsNullOrEmpty(txtExRate.Text))
                    {
                        txtExRate.Text = "0";
                    }


                    vchrMaster.KO_REC_TYPE = "1";
                    vchrMaster.KO_CO_CODE = company;
                    vchrMaster.KO_SITECODE = site;

                    vchrMaster.KO_VCHR_TYPE = ddlVchType.SelectedItem.Text;

                    vchrMaster.KO_YEAR = ddYear.SelectedValue;
                    vchrMaster.KO_PER = Convert.ToDecimal(ddlPeriod.SelectedIndex);


                    vchrMaster.KO_VCHR_NO = txtVchrno.Text;
                    vchrMaster.KO_CURR_CODE = ddlCurrency.SelectedValue;

                    vchrMaster.KO_EXCH_RATE = Convert.ToDecimal(txtExRate.Text);
                    vchrMaster.KO_DT = dtDate.SelectedDate.Value;

                    vchrMaster.KO_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COA_CODE.Text, @"[-]", string.Empty);
                    vchrMaster.KO_DESC = txtVchrNarr.Text;
                    vchrMaster.KO_DR_AMT = Convert.ToDecimal(DebitAmt.Text);
                    vchrMaster.KO_CR_AMT = Convert.ToDecimal(CreditAmt.Text);

                    vchrMaster.KO_RECON_DT = Convert.ToDateTime("01/01/1753 12:00:00 AM");

                    vchrMaster.KO_REF = txtBill.Text;


                    create.SetMaster(vchrMaster);
                    retVal = bl_O.UpdateBills(create);

                    // UpdateBills must return exactly 1. The form is not locked in this branch;
                    // TopSave_Click locks it when it sees imgsuccess.
                    if (retVal == 1)
                    {
                        BindGrid();
                        Utilities.SetMessage(lblMessage, "Record Saved Successfull", MessageType.Success);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        imgerror.Visible = false;
                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                       
                            Bnk_Accounts.Enabled = true;
                            Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "";
                            Bnk_Accounts.SelectedItemStyle.CssClass = "rgSelectedRow";
                            Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true; 
                       
                        TopControl.TopSaveEnabled = false;
                        TopControl.TopUndoEnabled = false;
                    
                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "Record Saved Unsuccessfull", MessageType.Error);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = false;
                        imgerror.Visible = true;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                }
               
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Reloads the grid directly with DataBind, not through NeedDataSource, so the rows are all
        /// matching entries rather than one custom page. It then reselects the row whose KO_VCHR_NO
        /// equals VCHR_NO_HIDDEN and copies that row's data-key values into the form.
        /// </summary>
        private void BindGrid()
        {
            try
            {

                DataSet dsBanks = (DataSet)bl_O.GetallBills(year, period, company, "1").GetMaster();
                int row = dsBanks.Tables[0].Rows.Count;

                Bnk_Accounts.DataSource = dsBanks;
                Bnk_Accounts.DataBind();
                Hashtable newValues = new Hashtable();
                newValues.Add("KO_VCHR_NO", VCHR_NO_HIDDEN.Value.Trim());
                newValues.Add("KO_VCHR_TYPE", REC_TYPE_HIDDEN.ClientID.Trim());      
                Telerik.Web.UI.GridDataItem dataItems = Bnk_Accounts.MasterTableView.FindItemByKeyValue("KO_VCHR_NO", VCHR_NO_HIDDEN.Value.Trim());
                if (dataItems != null)
                {
                    dataItems.Selected = true;
                    // Each field is read with GetDataKeyValue, so every column named in this block
                    // must be one of the grid's data key names, or the lookup fails.
                    ddlVchType.SelectedIndex = ddlVchType.Items.IndexOf(ddlVchType.Items.FindByValue(((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_VCHR_TYPE").ToString()));
                    txtVchrno.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_VCHR_NO").ToString();
                    ddYear.SelectedValue = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_YEAR").ToString();
                    // The stored period number becomes the dropdown index directly, for example 7
                    // selects "January".
                    int month = Convert.ToInt32(((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_PER"));
                    ddlPeriod.SelectedIndex = month;
                    dtDate.SelectedDate = Convert.ToDateTime(((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_DT").ToString());
                    txtBill.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_REF").ToString();
                    ddlCurrency.SelectedValue = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_CURR_CODE").ToString();
                    txtExRate.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_EXCH_RATE").ToString();
                    COA_CODE.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_ACC_CODE").ToString();
                    // The account box shows CA_ACC_CODE_MASK, the value assigned last.
                    // FillControls shows KO_ACC_CODE instead.
                    COA_CODE.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("CA_ACC_CODE_MASK").ToString();
                    txtAccountTitle.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("CA_TITLE").ToString();
                    txtVchrNarr.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_DESC").ToString();
                    DebitAmt.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_DR_AMT").ToString();
                    CreditAmt.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_CR_AMT").ToString();
                    txtBill.Text = ((Telerik.Web.UI.GridEditableItem)(dataItems)).GetDataKeyValue("KO_REF").ToString();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }


        /// <summary>
        /// Locks every entry control, including the account picker through modalEnabled, so the
        /// form is read-only between edits. EnableFields below unlocks the same set.
        /// </summary>
        private void DisableFields()
        {
            try
            {
                ddlVchType.Enabled = false;
                txtVchrno.Enabled = false;
                ddYear.Enabled = false;
                ddlPeriod.Enabled = false;
                dtDate.Enabled = false;
                txtBill.Enabled = false;
                ddlCurrency.Enabled = false;
                txtExRate.Enabled = false;
                COA_CODE.modalEnabled(false);
                txtAccountTitle.Enabled = false;
                txtVchrNarr.Enabled = false;
                DebitAmt.Enabled = false;
                CreditAmt.Enabled = false;              
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }
        private void EnableFields()
        {
            try
            {
                ddlVchType.Enabled = true;
                txtVchrno.Enabled = true;
                ddYear.Enabled = true;
                ddlPeriod.Enabled = true;
                dtDate.Enabled = true;
                txtBill.Enabled = true;
                ddlCurrency.Enabled = true;
                txtExRate.Enabled = true;
                COA_CODE.modalEnabled(true);
                txtAccountTitle.Enabled = true;
                txtVchrNarr.Enabled = true;
                DebitAmt.Enabled = true;
                CreditAmt.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        private void bindControls()
        {
        }




        /// <summary>
        /// Builds the fixed period list. Index 0 is the "--Select--" placeholder, and indexes 1 to
        /// 12 are periods 1 to 12 in order from July to June. The code stores and restores periods
        /// by this index everywhere. It is called only on first load, and the items then persist
        /// through view state.
        /// </summary>
        private void BindPeriod()
        {
            try
            {
                ddlPeriod.Items.Insert(0, "--Select--");
                ddlPeriod.Items.Insert(1, "July");
                ddlPeriod.Items.Insert(2, "August");
                ddlPeriod.Items.Insert(3, "September");
                ddlPeriod.Items.Insert(4, "October");
                ddlPeriod.Items.Insert(5, "November");
                ddlPeriod.Items.Insert(6, "December");
                ddlPeriod.Items.Insert(7, "January");
                ddlPeriod.Items.Insert(8, "February");
                ddlPeriod.Items.Insert(9, "March");
                ddlPeriod.Items.Insert(10, "April");
                ddlPeriod.Items.Insert(11, "May");
                ddlPeriod.Items.Insert(12, "June");
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Voucher type codes are used as both text and value. Validates reads the text and Save
        /// stores it as KO_VCHR_TYPE. If the lookup returns no rows, the list is not rebound and no
        /// blank item is added.
        /// </summary>
        private void BindVoucher()
        {
            try
            {
                string VCHR_TYPE = string.Empty;
                DataSet _Ds = (DataSet)vchr.GetVoucherType().GetMaster();
                if (_Ds.Tables[0] != null && _Ds.Tables[0].Rows.Count > 0)
                {
                    ddlVchType.DataSource = _Ds.Tables[0];
                    ddlVchType.DataTextField = _Ds.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVchType.DataValueField = _Ds.Tables[0].Columns["VT_CODE"].ToString();
                    ddlVchType.DataBind();
                    // The blank first item is what Validates detects as "no voucher type chosen".
                    ddlVchType.Items.Insert(0, new ListItem(" "));
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }

        }

        /// <summary>
        /// Shows CR_TITLE but keeps CR_CODE as the value, so Save stores the currency code and
        /// FillControls selects by code.
        /// </summary>
        private void BindCurrency()
        {
            try
            {
                IBLForeignCurrencyType fcRType = new GLSetup.ForeginCurrencyType();
                DataSet _Ds = (DataSet)fcRType.GetAllFcRateType().GetMaster();
                if (_Ds.Tables[0] != null && _Ds.Tables[0].Rows.Count > 0)
                {
                    ddlCurrency.DataSource = _Ds.Tables[0];
                    ddlCurrency.DataTextField = _Ds.Tables[0].Columns["CR_TITLE"].ToString();
                    ddlCurrency.DataValueField = _Ds.Tables[0].Columns["CR_CODE"].ToString();
                    ddlCurrency.DataBind();

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }


        /// <summary>
        /// Copies every selected grid row into a new table of string columns, read from the grid's
        /// data keys. The result is stored in ViewState["SelectedRow"] and returned. With no
        /// selection, the table is returned with columns but no rows, which the callers check.
        /// </summary>
        public DataSet GetSelectedRow()
        {
            DataSet ds = new DataSet();
            DataTable dtResult = new DataTable();
            DataRow dr = null;

            try
            {
                dtResult.Columns.Add(new DataColumn("KO_VCHR_TYPE", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_YEAR", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_PER", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_VCHR_NO", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_CURR_CODE", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_EXCH_RATE", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_DT", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_ACC_CODE", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_DESC", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_DR_AMT", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_CR_AMT", typeof(string)));
                dtResult.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_REF", typeof(string)));

                dtResult.Columns.Add(new DataColumn("KO_REC_TYPE", typeof(string)));
                dtResult.Columns.Add(new DataColumn("KO_CO_CODE", typeof(string)));
                dtResult.Columns.Add(new DataColumn("MODE", typeof(string)));

                foreach (Telerik.Web.UI.GridDataItem item in Bnk_Accounts.SelectedItems)
                {
                    
                    // Each selected row overwrites these hidden fields, so after the loop they
                    // hold the last selected row's voucher number and voucher type. BindGrid later
                    // uses the voucher number to find the row again.
                    VCHR_NO_HIDDEN.Value = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_VCHR_NO").ToString(); 
                    REC_TYPE_HIDDEN.Value = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_VCHR_TYPE").ToString(); 
                    string vT_CODE = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_VCHR_TYPE").ToString();
                    string Doc_year = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_YEAR").ToString();
                    string per_doc = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_PER").ToString();
                    string VOUCHER_NO = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_VCHR_NO").ToString();
                    string CurrencyType = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_CURR_CODE").ToString();
                    string ExchangeRate = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_EXCH_RATE").ToString();
                    string TransactionDate = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_DT").ToString();
                    string COADTL_CODE = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_ACC_CODE").ToString();
                    string naration = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_DESC").ToString();
                    string debitAmount = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_DR_AMT").ToString();
                    string creditAmount = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_CR_AMT").ToString();
                    string chrtname = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("CA_TITLE").ToString();
                    string CompCode = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_CO_CODE").ToString();
                    string recType = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_REC_TYPE").ToString();
                    string Mode = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("MODE").ToString();


                    dr = dtResult.NewRow();
                    dr["KO_VCHR_TYPE"] = vT_CODE;
                    dr["KO_YEAR"] = Doc_year;
                    dr["KO_PER"] = per_doc;
                    dr["KO_VCHR_NO"] = VOUCHER_NO;
                    dr["KO_CURR_CODE"] = CurrencyType;
                    dr["KO_EXCH_RATE"] = ExchangeRate;
                    dr["KO_DT"] = TransactionDate;
                    dr["KO_ACC_CODE"] = COADTL_CODE;
                    dr["KO_DESC"] = naration;
                    dr["KO_DR_AMT"] = debitAmount;
                    dr["KO_CR_AMT"] = creditAmount;
                    dr["CA_TITLE"] = chrtname;
                    dr["KO_REF"] = ((Telerik.Web.UI.GridEditableItem)(item)).GetDataKeyValue("KO_REF").ToString();
                    dr["MODE"] = Mode;
                    dr["KO_CO_CODE"] = CompCode;
                    dr["KO_REC_TYPE"] = recType;

                    dtResult.Rows.Add(dr);
                }
                // The table is added only when the loop finishes without an exception. Callers
                // index Tables[0] and rely on that.
                ds.Tables.Add(dtResult);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
            ViewState["SelectedRow"] = ds;
            return ds;
        }

        /// <summary>
        /// Copies the first row of a GetSelectedRow result into the form. The period string is
        /// formatted with no decimals and converted to an index as in Page_Load, for example "5.00"
        /// becomes 5, "November".
        /// </summary>
        private void FillControls(DataSet _Dt)
        {
            try
            {

                ddlVchType.SelectedIndex = ddlVchType.Items.IndexOf(ddlVchType.Items.FindByValue(_Dt.Tables[0].Rows[0]["KO_VCHR_TYPE"].ToString()));
                txtVchrno.Text = _Dt.Tables[0].Rows[0]["KO_VCHR_NO"].ToString();
                ddYear.SelectedValue = _Dt.Tables[0].Rows[0]["KO_YEAR"].ToString();
                int prd = Convert.ToInt32(Convert.ToDouble(String.Format("{0:0}", _Dt.Tables[0].Rows[0]["KO_PER"])));
                ddlPeriod.SelectedIndex = prd;
                dtDate.SelectedDate = Convert.ToDateTime(_Dt.Tables[0].Rows[0]["KO_DT"]);
                txtBill.Text = _Dt.Tables[0].Rows[0]["KO_REF"].ToString();
                ddlCurrency.SelectedValue   = _Dt.Tables[0].Rows[0]["KO_CURR_CODE"].ToString();
                txtExRate.Text = _Dt.Tables[0].Rows[0]["KO_EXCH_RATE"].ToString();
                COA_CODE.Text = _Dt.Tables[0].Rows[0]["KO_ACC_CODE"].ToString();
                txtAccountTitle.Text = _Dt.Tables[0].Rows[0]["CA_TITLE"].ToString();
                txtVchrNarr.Text = _Dt.Tables[0].Rows[0]["KO_DESC"].ToString();
                DebitAmt.Text = _Dt.Tables[0].Rows[0]["KO_DR_AMT"].ToString();
                CreditAmt.Text = _Dt.Tables[0].Rows[0]["KO_CR_AMT"].ToString(); 
 
               
           }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Left empty, so nothing is bound through this handler. Bnk_Accounts_NeedDataSource below
        /// does the paged load.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            
        }
        protected void Bnk_Accounts_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            try
            {
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {
                    Telerik.Web.UI.GridDataItem gdi = ((Telerik.Web.UI.GridDataItem)(e.Item));
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Builds the bank account report, keeps it in Session under a new GUID key and calls the
        /// client function showAlert with that key. The document is not closed here because the
        /// Session entry still refers to it.
        /// </summary>
        protected void PDFImageButton2_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                CrystalDecisions.CrystalReports.Engine.ReportDocument _rptdoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                DataSet ds = new DataSet();
                RptIBLBankAccounts rptInterface = new GLSetup.RptBankAccounts_BL();
                ds = (DataSet)rptInterface.rptGetAll().GetMaster();
                // The first table is renamed "BanKAccount" before SetDataSource, so the report can
                // match its data by that table name.
                if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "BanKAccount";
                string reportPath = Server.MapPath("~/Reports/SetupReports/RptBankAccount.rpt");
                _rptdoc.Load(reportPath);
                _rptdoc.SetDataSource(ds);

                string handler = System.Guid.NewGuid().ToString();
                Session[handler] = _rptdoc;
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + handler + "');", true);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Builds the same bank account report and streams it as an Excel export into the current
        /// response. The finally block closes and disposes the document whether the export works or
        /// fails.
        /// </summary>
        protected void ExcelImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument _rptdoc = null;
            try
            {
                _rptdoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                DataSet ds = new DataSet();
                RptIBLBankAccounts rptInterface = new GLSetup.RptBankAccounts_BL();
                ds = (DataSet)rptInterface.rptGetAll().GetMaster();
                if (ds != null && ds.Tables.Count > 0) ds.Tables[0].TableName = "BanKAccount";
                string reportPath = Server.MapPath("~/Reports/SetupReports/RptBankAccount.rpt");
                _rptdoc.Load(reportPath);
                _rptdoc.SetDataSource(ds);
                CrystalDecisions.Shared.ExportOptions CrExportOptions;
                CrExportOptions = new CrystalDecisions.Shared.ExportOptions();
                CrystalDecisions.Shared.ExcelFormatOptions xlsFormatOptions = CrystalDecisions.Shared.ExportOptions.CreateExcelFormatOptions();
                // A page range from 1 to int.MaxValue covers every page of the report, however
                // many there are.
                xlsFormatOptions.UsePageRange = true;
                xlsFormatOptions.FirstPageNumber = 1;
                xlsFormatOptions.LastPageNumber = int.MaxValue;
                CrExportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.Excel;
                CrExportOptions.ExportFormatOptions = xlsFormatOptions;
                _rptdoc.ExportToHttpResponse(CrExportOptions, Response, false, "");
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
            finally
            {
                if (_rptdoc != null)
                {
                    _rptdoc.Close();
                    _rptdoc.Dispose();
                }
            }
        }
 
        protected void ddlVchType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fires when the grid's selection changes on a postback. The chosen row's values go into
        /// the form through GetSelectedRow and then FillControls, which also updates VCHR_NO_HIDDEN
        /// for later rebinds.
        /// </summary>
        protected void Bnk_Accounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {                
                DataSet ds = GetSelectedRow();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    FillControls(ds);

                }
                else
                {
                    Utilities.SetMessage(lblMessage, "No Row Selected", MessageType.Error);
                    lblMessage.Visible = true;
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }


        /// <summary>
        /// Clears only the text boxes and sets amounts to "0.0". Unlike ClearControls, it does not
        /// touch the dropdowns, the date or the account picker's locked state.
        /// </summary>
        private void clearFields()
        {
            txtVchrno.Text = "";
            txtBill.Text = "";
            txtExRate.Text = "";
            COA_CODE.Text = "";
            txtAccountTitle.Text = "";
            txtVchrNarr.Text = "";
            DebitAmt.Text = "0.0";
            CreditAmt.Text = "0.0";
        }
        #endregion
        /// <summary>
        /// Paged loading filters on the KO_VCHR_TYPE column. The message label and both icons are
        /// hidden afterwards, so any status message from earlier in the request disappears when the
        /// grid reloads this way.
        /// </summary>
        protected void Bnk_Accounts_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            try
            {
                GridPopulationCustomPaging("KO_VCHR_TYPE", "", Bnk_Accounts, bl_O);
                Utilities.SetMessage(lblMessage, "", MessageType.Info);
                lblMessage.Visible = false;
                imgsuccess.Visible = false;
                imgerror.Visible = false;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgsuccess.Visible = false;
                imgerror.Visible = true;
            }
        }
    }
}
