/*
 * Runs a web page for keeping outstanding cheque entries, the rows stored with record type "2", as
 * a grid beside an edit form. On first load it fills the voucher type, period, currency and year
 * lists, binds the grid and copies the first row into the form. The top toolbar drives the
 * workflow: New or Edit unlocks the form and sets ViewState["isNew"], Save runs Validates and then
 * Save to insert or update, Undo rebinds, and Delete removes the selected row. GetSelectedRow
 * copies the selected grid row into a DataSet and remembers its voucher number in a hidden field,
 * so BindGrid can reselect that row after a refresh. Report buttons build a bank account report
 * for viewing or Excel download.
 */
using System;

using System.Collections.Generic;
using iSherp_Core.GL;
using GLSetup;using iSherp_Core;using iSherp_Core.Schema_Classes;using GLDataLayer;using System.Data;using System.Configuration;using System.Collections;using System.Web;using System.Web.Security;using System.Web.UI;using System.Web.UI.WebControls;using System.Web.UI.WebControls.WebParts;using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Web.UI.WebControls;using CrystalDecisions.Shared;using CrystalDecisions.CrystalReports.Engine;using System.Net.Mail;
namespace alroRex.GL
{
    public partial class IOutstandingCheques : System.Web.UI.Page
    {
        #region SessionValues

        /// <summary>
        /// Session-derived values are read when the page object is created, so each request sees
        /// the company, site, current year and period as they are at that moment; Validates
        /// compares the chosen year against this year.
        /// </summary>
        string company  = UXUtilities.CompanyCode;
        string site = UXUtilities.SiteCode;
        string year = UXUtilities.Curr_Year;
        int period = UXUtilities.Curr_Per;
        string User = UXUtilities.User_ID;
        /// <summary>
        /// Business-layer objects shared by the handlers: vchr supplies voucher types, closed-date
        /// checks and account code checks, and bl_O does the outstanding bill reads, inserts,
        /// updates and deletes.
        /// </summary>
        IBLChequePaymentOthers vchr = new ChequePaymentOthers();
        IBLOutstandingBills bl_O = new GLSetup.OutstandingBills();
        /// <summary>
        /// Used only on first load to fetch the calendar years for the year drop-down.
        /// </summary>
        IBLChangeYear chng_yr = new GLSetup.ChangeYear();
  #endregion

  #region GridLevels
            int[] levelWidth = new int[31];
  #endregion
#region PageEvents
            /// <summary>
            /// Finds the toolbar buttons inside TopControl's "Panel1" and leaves only Edit enabled,
            /// so Save, Undo, New and Delete are off. FindControl returns null if a button with
            /// that ID is not in the panel, and the cast and property set would then throw.
            /// </summary>
            private void EnableDisableTopControl()
            {

                Panel pnltop = (Panel)TopControl.FindControl("Panel1");
                RadButton topnew = (RadButton)pnltop.FindControl("Top_New");
                RadButton topdelete = (RadButton)pnltop.FindControl("Top_Delete");
                RadButton topedit = (RadButton)pnltop.FindControl("Top_Edit");
                RadButton topsave = (RadButton)pnltop.FindControl("Top_Save");
                RadButton topundo = (RadButton)pnltop.FindControl("Top_Undo");

                topsave.Enabled = false;
                topundo.Enabled = false;
                topnew.Enabled = false;
                topedit.Enabled = true;
                topdelete.Enabled = false;

            }

    /// <summary>
    /// Wires the toolbar and account picker events during Init, so the handlers are attached on
    /// every request, postbacks included, before the control events are raised.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        addEventHandlers();

    }
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
     
            // The set-up below runs on the first request only; on postbacks the drop-downs, grid
            // and form values come back from view state instead of being rebound.
            if (!IsPostBack)       //First Time Load
            {
                // Hides the toolbar buttons this page has no use for and shows the five it
                // handles: New, Edit, Save, Undo and Delete.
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


                Utilities.SetMessage(lblMessage, "", MessageType.Message);
                imgsuccess.Visible = false;
                imgerror.Visible = false;
                imgerror.Visible = false;

                // Default amounts and rate; the exchange rate default of 0.0000 fails the check in
                // Validates, so the user must enter a positive rate before saving.
                DebitAmt.Text = "0.00";
                CreditAmt.Text = "0.00";
                txtExRate.Text = "0.0000";

                //Bind The Dropdown List 
                BindPeriod();
                BindVoucher();
                
                BindCurrency();

                //Disable SaveUndo Top Control
                TopControl.TopSaveEnabled = false;
                TopControl.TopUndoEnabled = false;
                TopControl.TopNewEnabled = false;

                COA_CODE.modalEnabled(false );
                   


                //Fill Year
                IEnvelope year = chng_yr.GetCalendarYear();
                DataSet dscalandaryear = (DataSet)year.GetMaster();
                if (dscalandaryear.Tables[0] != null && dscalandaryear.Tables[0].Rows.Count > 0)
                {
                    ddYear.DataSource = dscalandaryear.Tables[0];
                    ddYear.DataTextField = dscalandaryear.Tables[0].Columns["Cl_Year"].ToString();
                    ddYear.DataValueField = dscalandaryear.Tables[0].Columns["Cl_Year"].ToString();
                    ddYear.DataBind();
                    ddYear.SelectedValue = UXUtilities.Curr_Year;
                    
                }


                //Next Select First Row of Grid
                IEnvelope dataEnvelope = new Envelope();
                IBLOutstandingBills bills = new GLSetup.OutstandingBills();

                // ID "2" is the record type passed to GetAll, so only record type "2" rows are
                // loaded; Delete, Save and the paging query use the same "2".
                dataEnvelope.ID = "2";

                DataSet dsHead_ = (DataSet)bills.GetAll(dataEnvelope).GetMaster();
                int count = dsHead_.Tables[0].Rows.Count;

                Bnk_Accounts.DataSource = dsHead_;
                Bnk_Accounts.DataBind();


                // When the grid has at least one row, the first row is selected and its values are
                // copied into the form, so the form matches the highlighted row on first view.
                if (Bnk_Accounts.MasterTableView.Items.Count > 0)
                {
                    Bnk_Accounts.MasterTableView.Items [0].Selected = true;

                    // The data is fetched a second time with the same ID, and the form is filled
                    // from row 0 of this second result, which is expected to match row 0 shown in
                    // the grid.
                    dataEnvelope.ID = "2";

                    DataSet dstemp = (DataSet)bills.GetAll(dataEnvelope).GetMaster();




                    DataTable dt = new DataTable();
                    dt = dstemp.Tables[0];

                    // FindByValue returns null when the type is missing from the list, IndexOf
                    // then gives -1, and a SelectedIndex of -1 leaves no item selected rather than
                    // throwing.
                    ddlVchType.SelectedIndex = ddlVchType.Items.IndexOf(ddlVchType.Items.FindByValue(dt.Rows[0]["KO_VCHR_TYPE"].ToString()));
                    txtVchrno.Text = dt.Rows[0]["KO_VCHR_NO"].ToString();
                    ddYear.SelectedValue = dt.Rows[0]["KO_YEAR"].ToString();
                    ddYear.Enabled = false;
                    // KO_PER is rounded to a whole number through "{0:0}" before conversion; for
                    // example a stored 3.00 becomes "3", then index 3, which is "September" in the
                    // list BindPeriod builds.
                    Int32 j = Convert.ToInt32(Convert.ToDouble(String.Format("{0:0}", dt.Rows[0]["KO_PER"])));
                    ddlPeriod.SelectedIndex = j;
                    dtDate.SelectedDate = Convert.ToDateTime(dt.Rows[0]["KO_DT"]);

                    txtBill.Text = dt.Rows[0]["KO_REF"].ToString();

                    ddlCurrency.SelectedValue = dt.Rows[0]["KO_CURR_CODE"].ToString();
                    txtExRate.Text = dt.Rows[0]["KO_EXCH_RATE"].ToString();
                    // Both lines set the account box; the second wins, so the form shows the
                    // masked account code from CA_ACC_CODE_MASK.
                    COA_CODE.Text = dt.Rows[0]["KO_ACC_CODE"].ToString();
                    COA_CODE.Text = dt.Rows[0]["CA_ACC_CODE_MASK"].ToString();
                    txtAccountTitle.Text = dt.Rows[0]["CA_TITLE"].ToString();
                    txtVchrNarr.Text = dt.Rows[0]["KO_DESC"].ToString();
                    DebitAmt.Text = dt.Rows[0]["KO_DR_AMT"].ToString();
                    CreditAmt.Text = dt.Rows[0]["KO_CR_AMT"].ToString();


                }







            }

            // Focus moves to the voucher type list on every request, postbacks included.
            ddlVchType.Focus();
            
        }
        catch (Exception x)
        {
            ErrorLogger.AddError(x);
            Utilities.SetMessage(lblMessage, x.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }
#endregion

#region Buttons

    /// <summary>
    /// Save handler: Validates returns "0" when every check passes, otherwise the text of the first
    /// failed check.
    /// </summary>
    private void TopSave_Click(object sender, System.EventArgs e)
    {
        try
        {
            string status = Validates();
          

            switch (status)
            {
                case "0":                   
                        // Save signals success only by making imgsuccess visible, so that flag
                        // decides whether the form is locked and the grid's row selection and
                        // client RowClick handler are turned back on.
                        Save();
                        if (imgsuccess.Visible)
                        {
                        DisableFields();

                        Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
                        Bnk_Accounts.ClientSettings.Resizing.AllowColumnResize = true;
                        Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
                        Bnk_Accounts.ClientSettings.AllowKeyboardNavigation = true;
                        Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "RowClick";


                        UXUtilities.DisableSave_UndoTopControl(TopControl);
                        }
                
                    break;

                // A failed check leaves the form editable and keeps Save and Undo enabled so the
                // user can correct the input and try again.
                default:
                    string _error = status;
                    if (_error != null)
                    {
                        Utilities.SetMessage(lblMessage, _error, MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        imgsuccess.Visible = false;
                        UXUtilities.EnableSave_UndoTopControl(TopControl);
                    }
                    break;

            }
       

        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }


    }
    /// <summary>
    /// Undo discards the form edits: ClearControls resets the fields, BindGrid reloads the grid and
    /// refills the form from the remembered row, and the grid is made selectable again.
    /// </summary>
    private void TopUndo_Click(object sender, System.EventArgs e)
    {
        try
        {
            ClearControls();
            BindGrid();
            Bnk_Accounts.Enabled = true;
         
            Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
            Bnk_Accounts.ClientSettings.Resizing.AllowColumnResize = true;
            Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
            Bnk_Accounts.ClientSettings.AllowKeyboardNavigation = true;
            Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "RowClick";

            //Disable TopControl SaveUndo
            UXUtilities.DisableSave_UndoTopControl(TopControl);
            //Disable Fields    
            DisableFields();
            Utilities.SetMessage(lblMessage, "", MessageType.Error);
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;


            // The row is found by the voucher number stored in VCHR_NO_HIDDEN by GetSelectedRow;
            // if no row has that key, nothing is selected.
            GridDataItem item = (GridDataItem)Bnk_Accounts.MasterTableView.FindItemByKeyValue("KO_VCHR_NO", VCHR_NO_HIDDEN.Value.Trim());
            if (item != null)
            {
                item.Selected = true;
            }
            // Switched off after DisableFields so the account lookup stays closed until New or
            // Edit reopens it.
            COA_CODE.modalEnabled(false);


        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }


    }
    /// <summary>
    /// Edit requires the grid to have rows and one of them to be selected; either failure clears
    /// the client-side values through the ClearValues script, shows an error, and turns off the
    /// toolbar's general functions.
    /// </summary>
    private void TopEdit_Click(object sender, System.EventArgs e)
    {
        try
        {

            #region Validations

            /*Check if No record Found or Not*/
            if (Bnk_Accounts.Items.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                Utilities.SetMessage(lblMessage, "No Record Found", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                TopControl.EnableGenralFuncation = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                //Disable Save And Undo For the Editing
                return;
            }

            Utilities.SetMessage(lblMessage, "", MessageType.Error);
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;

           

            /*Check If Row Is Selected or not*/
            if (Bnk_Accounts.SelectedItems.Count == 0)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>ClearValues();</script>", false);
                Utilities.SetMessage(lblMessage, "No Record Selected", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                TopControl.EnableGenralFuncation = false;
                UXUtilities.DisableSave_UndoTopControl(TopControl);
                //Disable Save And Undo For the Editing
                return;
            }

            Utilities.SetMessage(lblMessage, "", MessageType.Error);
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;

            #endregion


            // GetSelectedRow also stores the row in ViewState["SelectedRow"] and the voucher
            // number in VCHR_NO_HIDDEN, which BindGrid relies on after saving.
            DataSet _SelectedRowData = GetSelectedRow();
            if (_SelectedRowData.Tables[0].Rows.Count > 0)
            {
                // isNew false routes Save to the update branch instead of the insert branch.
                ViewState["isNew"] = false;

                // The grid is locked and its client row click cleared while editing, so the user
                // cannot switch rows and leave the form out of step with the selected row.
                Bnk_Accounts.Enabled =false;
                Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "";
                Bnk_Accounts.SelectedItemStyle.CssClass = "";
                Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = false;
                TopControl.TopSaveEnabled = true;
                TopControl.TopUndoEnabled = true;
                EnableFields();
                // The voucher number and voucher type stay read-only on edit because they are part of the row's key.
                txtVchrno.Enabled = false;
                ddlVchType.Enabled = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);

            }
            else
            {
                UXUtilities.DisableSave_UndoTopControl(TopControl);
            }

        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }

    }
    /// <summary>
    /// New puts the page in insert mode: isNew is true, the grid is locked, and every field is
    /// enabled and then cleared for a fresh entry.
    /// </summary>
    private void TopNew_Click(object sender, System.EventArgs e)
    {
        try
        {
            Utilities.SetMessage(lblMessage, "", MessageType.Message);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            imgerror.Visible = false;

            DebitAmt.Text = "0.00";
            CreditAmt.Text = "0.00";
            txtExRate.Text = "0.0000";

            ViewState["isNew"] = true;
            Bnk_Accounts.Enabled =false;
            Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "";
            Bnk_Accounts.SelectedItemStyle.CssClass = "";
            Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = false;
            TopControl.TopSaveEnabled = true;
            TopControl.TopUndoEnabled = true;
            EnableFields();
            // ClearControls runs after EnableFields, so the account lookup is enabled and the
            // fields are reset to their blank defaults.
            ClearControls();
            UXUtilities.EnableSave_UndoTopControl(TopControl);

            UXUtilities.EnableSave_UndoTopControl(TopControl);
            ddlVchType.Focus();

        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
            TopControl.TopSaveEnabled = true;
            TopControl.TopUndoEnabled = true;

        }



    }
    /// <summary>
    /// Delete works on the grid's selected row; with no selection GetSelectedRow returns an empty
    /// table and the "No record deleted" message is shown.
    /// </summary>
    private void TopDelete_Click(object sender, System.EventArgs e)
    {
        try
        {
            //Check If record is deleting or not

            DataSet _SelectedRowData = GetSelectedRow();
            if (_SelectedRowData.Tables[0].Rows.Count > 0)
            {

                // These six values form the key passed to DeleteBills: record type, company,
                // voucher type, year, period and voucher number, all taken from the selected row's
                // grid data keys.
                string Rec_Type = _SelectedRowData.Tables[0].Rows[0]["KO_REC_TYPE"].ToString();
                string Co_Code = _SelectedRowData.Tables[0].Rows[0]["KO_CO_CODE"].ToString();
                string Doc_Type = _SelectedRowData.Tables[0].Rows[0]["KO_VCHR_TYPE"].ToString();
                string Year = _SelectedRowData.Tables[0].Rows[0]["KO_YEAR"].ToString();
                Decimal Per = Convert.ToDecimal(_SelectedRowData.Tables[0].Rows[0]["KO_PER"]);
                string Doc_No = _SelectedRowData.Tables[0].Rows[0]["KO_VCHR_NO"].ToString();


                // A return above zero is treated as at least one row deleted; the form is then
                // cleared and the grid reloaded.
                int FlagDeleted = bl_O.DeleteBills(Rec_Type, Co_Code, Doc_Type, Year, Per, Doc_No);
                if (FlagDeleted > 0)
                {
                    ClearControls();
                    BindGrid();
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfull", MessageType.Success);
                    lblMessage.Visible = true;
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                }
                else
                {

                    Utilities.SetMessage(lblMessage, "Record Deleted UnSuccessfull", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                }
            }
            else
            {
                Utilities.SetMessage(lblMessage, "No record deleted", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }
#endregion
#region Functions

    /// <summary>
    /// Hooks the toolbar click events to the page's handlers and the account picker's setvalue
    /// event to COA_CODE_TextChanged; called from OnInit.
    /// </summary>
    private void addEventHandlers()
    {


        TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
        TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
        TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
        TopControl.TopNewClicked += new EventHandler(TopNew_Click);
        TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        COA_CODE.setvalue += new EventHandler(COA_CODE_TextChanged);

    }
    /// <summary>
    /// Runs when the account picker sets a value and copies the picker's Coa_title into the title
    /// box. The as-cast gives null if the sender is some other control type.
    /// </summary>
    private void COA_CODE_TextChanged(object sender, EventArgs e)
    {
        alroRex.UserControls.CheckLists.ChartOfAccountCheckList checklist = sender as alroRex.UserControls.CheckLists.ChartOfAccountCheckList;
        txtAccountTitle.Text  = checklist.Coa_title;
    }

    
    /// <summary>
    /// Clears the textboxes values when new record is entered
    /// </summary>    
    private void ClearControls()
    {
        try
        {
            // Rebinding the voucher types puts the blank item back at index 0, which then becomes
            // the selection, so the type reads as not chosen.
            BindVoucher();
            txtVchrno.Text = string.Empty;
            // Index 0 is the "--Select--" placeholder, which Validates rejects, so a period must
            // be picked before saving.
            ddlPeriod.SelectedIndex = 0;
            dtDate.SelectedDate = DateTime.Now;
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
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }
 
  
    #endregion

    /// <summary>
    /// Loads one page of grid data for custom paging: it reads the current filter value of the
    /// column whose unique name is passed in, the page index and page size, and asks the business
    /// layer for that page of record type "2" rows.
    /// </summary>
    private void GridPopulationCustomPaging(string type, string title, RadGrid bnk_Accounts, IBLOutstandingBills bl_O)
    {
        try
        {
            IEnvelope dataEnvelope = new Envelope();
            RadGrid radgrid = bnk_Accounts;
            string type1 = type;
            string title1 = title;

            string filterexpr = radgrid.MasterTableView.Columns.FindByUniqueName(type1).CurrentFilterValue;
            int currentpageindex = radgrid.CurrentPageIndex;
            int pagesize = radgrid.PageSize;
            dataEnvelope = bl_O.GridPopulationResult(currentpageindex, pagesize, filterexpr, "2");


            DataSet dstemp = (DataSet)dataEnvelope.GetMaster();

            // The envelope's detail holds the total row count, not just this page's count;
            // VirtualItemCount uses it so the pager shows the right number of pages.
            int totalRecords = (int)dataEnvelope.GetDetail();

            radgrid.VirtualItemCount = totalRecords;
            radgrid.AllowPaging = true;
            radgrid.AllowCustomPaging = true;

            // Only the data source is set; RadGrid binds it itself because this is called from
            // NeedDataSource.
            radgrid.DataSource = dstemp;

        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }


    #region ValidationSaveFunction
    /// <summary>
    /// Runs the save checks in a fixed order and returns the message of the first failure, or "0"
    /// when all pass; TopSave_Click treats "0" as the go-ahead.
    /// </summary>
    public string Validates()
    {
        string returnStr = "0";

        try
        {
            //*************** Code For Year Validation*****

            string selvchType =ddlVchType .SelectedItem .Text ;

            // The blank placeholder item inserted by BindVoucher has the text " ", which trims to
            // empty and fails here.
            if (string.IsNullOrEmpty(selvchType.Trim()))
            {

                return "You have not specified voucher type ";
            }

            string selvchno = txtVchrno.Text;
            if (string.IsNullOrEmpty(selvchno))
            {
                return "You have not specified voucher no";
            }

            // ViewState["isNew"] is set by New or Edit and unboxed directly here, so one of them
            // must have run on this page before Save.
            bool isnew = (bool)ViewState["isNew"];
            #region VoucherNoValidations

           

            if (isnew == true)
                {
                    // Only new vouchers are checked for duplicates, because an edit keeps its own
                    // voucher number; the check uses the session company, site, year and period
                    // with record type "2", and any result other than "0" counts as already
                    // existing.
                    string result = bl_O.CheckIfVoucherExist(company, site , year, period, ddlVchType.SelectedItem.Text, txtVchrno.Text,"2");
                    if (result != "0")
                    {
                        return "Voucher no. already exist, select other voucher no.";
                    }
                }

            #region YearPeriodDateCheck




            string yAr;
            yAr = ddYear.SelectedValue;
            if (string.IsNullOrEmpty(yAr))
            {
                return "You have not specified year";
            }
            else if ((Convert.ToInt32(yAr) > Convert.ToInt32(year)) || (Convert.ToInt32(yAr) < Convert.ToInt32(year)))
            {
                UXUtilities.EnableSave_UndoTopControl(TopControl);
                return "You have specified an invalid year. Year can not be greater or less than current year";
            }

            string pEr;

            pEr = ddlPeriod.SelectedValue;
            // SelectedIndex 0 is "--Select--"; ddlPeriod items have no separate value, so
            // SelectedValue is the month text.
            if (string.IsNullOrEmpty(pEr) || ddlPeriod.SelectedIndex == 0)
            {
                return "You have not defined the period ";
            }

            DateTime docdt;
            docdt = dtDate.SelectedDate.Value;
            if (string.IsNullOrEmpty(Convert.ToString(docdt)))
            {
                return "You have not specified date";
            }
            // CheckClosedDate with "00" returns a count above zero when the document date falls in
            // a closed range, and saving is refused.
            Int32 DateValidOrNot = vchr.CheckClosedDate(docdt, "00");
            if (DateValidOrNot > 0)
            {
                return "Date" + docdt.ToString() + "has been closed";
            }


            string Cur;
            Cur = ddlCurrency.SelectedValue;


            if (string.IsNullOrEmpty(Cur))
            {
                return "You have not defined the currency";
            }


            // An empty rate becomes "0" so the decimal conversion succeeds, and the next check
            // then rejects it as not above zero.
            if (string.IsNullOrEmpty(txtExRate.Text))
            {
                txtExRate.Text = "0";
            }

            decimal Ex_Rate = Convert.ToDecimal(txtExRate.Text);

            if (Ex_Rate <= 0)
            {
                return "Invalid exchange rate";
            }


            #endregion

            #region AccountcodeValidations
            if (string.IsNullOrEmpty(COA_CODE.Text))
            {
                return "You have specified an invalid A/c code, Please enter valid active account code";
            }


            //A/c code validation 
            string Validaccountcode = System.Text.RegularExpressions.Regex.Replace(COA_CODE.Text, "[-]", String.Empty); ;

            bool res = vchr.ChkDetailCode(company, Validaccountcode);


            string chkdetailcodeorInactive = vchr.ValidateInactiveAccCode(company, Validaccountcode);
            // The code must pass both checks: ChkDetailCode must return true and
            // ValidateInactiveAccCode must not return "0"; failing either gives the same message.
            if (!res || chkdetailcodeorInactive == "0")
            {
                return "You have specified an invalid A/c code, Please enter valid active account code";
            }

            #endregion

          


            #endregion
          
          

           

        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
        return returnStr;

    }
    #endregion

    #region ALLSaveFuncationhere
	/// <summary>
	/// Builds a GL_KNOCKOFFOPEN record from the form and inserts it when isNew is true or updates
	/// it when false. Success is a result of exactly 1, after which the grid is reloaded, the form
	/// locked and imgsuccess shown, which TopSave_Click reads.
	/// </summary>
	public void Save()
    {
        try
        {
            IEnvelope dataEnvelope = new Envelope();
            bool isnew = (bool)ViewState["isNew"];
            int result = 0;


            object SchemaObj = iSherpDbContext.GetSchemaObject("GL_KNOCKOFFOPEN");
            GL_KNOCKOFFOPEN objGL_KNOCKOFFOPEN = new GL_KNOCKOFFOPEN();

            // Empty rate becomes "0" so the decimal conversion below does not throw.
            if (string.IsNullOrEmpty(txtExRate.Text))
            {
                txtExRate.Text = "0";
            }

            if (isnew == true)
            {



                // Record type "2" ties the row to this page's data set, matching the ID used by
                // GetAll and the paging query.
                objGL_KNOCKOFFOPEN.KO_REC_TYPE = "2";
                objGL_KNOCKOFFOPEN.KO_CO_CODE = company;
                objGL_KNOCKOFFOPEN.KO_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                objGL_KNOCKOFFOPEN.KO_YEAR = ddYear.SelectedValue;
                // The period is stored as the list position, so July is 1 and June is 12, the same
                // mapping the load code uses when it sets SelectedIndex from KO_PER.
                objGL_KNOCKOFFOPEN.KO_PER = Convert.ToDecimal(ddlPeriod.SelectedIndex );
                objGL_KNOCKOFFOPEN.KO_VCHR_NO = txtVchrno.Text;
                objGL_KNOCKOFFOPEN.KO_CURR_CODE = ddlCurrency.SelectedValue;
                objGL_KNOCKOFFOPEN.KO_EXCH_RATE = Convert.ToDecimal(txtExRate.Text);
                objGL_KNOCKOFFOPEN.KO_DT = dtDate.SelectedDate.Value;
                objGL_KNOCKOFFOPEN.KO_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COA_CODE.Text, "[-]", String.Empty);
                objGL_KNOCKOFFOPEN.KO_DESC = txtVchrNarr.Text;
                objGL_KNOCKOFFOPEN.KO_DR_AMT = Convert.ToDecimal(DebitAmt.Text);
                objGL_KNOCKOFFOPEN.KO_CR_AMT = Convert.ToDecimal(CreditAmt.Text);
                objGL_KNOCKOFFOPEN.KO_REF = txtBill.Text;
                // A new row starts with no amount set off, an empty reconciliation tag and a fixed
                // reconciliation date literal.
                objGL_KNOCKOFFOPEN.KO_AMT_SETOFF = 0;
                objGL_KNOCKOFFOPEN.KO_RECON_TAG = "";
                objGL_KNOCKOFFOPEN.KO_RECON_DT = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                objGL_KNOCKOFFOPEN.KO_SITECODE = site;



                dataEnvelope.SetMaster(objGL_KNOCKOFFOPEN);
                result = bl_O.InsertVchrMaster(dataEnvelope);
               

                if (result == 1)//Insert Successfull
                {

                    BindGrid();
                    Utilities.SetMessage(lblMessage, "Record Saved Successfull", MessageType.Success);
                    lblMessage.Visible = true;
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Bnk_Accounts.Enabled =true;
                    Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "";
                    Bnk_Accounts.SelectedItemStyle.CssClass = "rgSelectedRow";
                    Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;

                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;

                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                   
                    DisableFields();


                }
                else //Insert UnSuccessfull
                {
                    lblMessage.Text = " ";
                    Utilities.SetMessage(lblMessage, "Record Saved UnSuccessfull", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
            }

            // Update branch: the key fields are read from the form, where voucher number and type
            // are locked during edit; KO_AMT_SETOFF and KO_RECON_TAG are not assigned in this
            // branch.
            if (isnew == false)
            {
                //Saving the Edited Data


                DataSet _SelectedRowData = (DataSet)ViewState["SelectedRow"];


                if (string.IsNullOrEmpty(txtExRate.Text))
                {
                    txtExRate.Text = "0";
                }
                objGL_KNOCKOFFOPEN.KO_REC_TYPE = "2";
                objGL_KNOCKOFFOPEN.KO_CO_CODE = company;
                objGL_KNOCKOFFOPEN.KO_SITECODE = site;
                objGL_KNOCKOFFOPEN.KO_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                objGL_KNOCKOFFOPEN.KO_YEAR = ddYear.SelectedValue;
                objGL_KNOCKOFFOPEN.KO_PER = Convert.ToDecimal(ddlPeriod.SelectedIndex );
                objGL_KNOCKOFFOPEN.KO_VCHR_NO = txtVchrno.Text;
                objGL_KNOCKOFFOPEN.KO_CURR_CODE = ddlCurrency.SelectedValue;
                objGL_KNOCKOFFOPEN.KO_EXCH_RATE = Convert.ToDecimal(txtExRate.Text);
                objGL_KNOCKOFFOPEN.KO_DT = dtDate.SelectedDate.Value;
                objGL_KNOCKOFFOPEN.KO_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COA_CODE.Text, "[-]", String.Empty);
                objGL_KNOCKOFFOPEN.KO_DESC = txtVchrNarr.Text;
                objGL_KNOCKOFFOPEN.KO_DR_AMT = Convert.ToDecimal(DebitAmt.Text);
                objGL_KNOCKOFFOPEN.KO_CR_AMT = Convert.ToDecimal(CreditAmt.Text);
                objGL_KNOCKOFFOPEN.KO_RECON_DT = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                objGL_KNOCKOFFOPEN.KO_REF = txtBill.Text;
               

                dataEnvelope.SetMaster(objGL_KNOCKOFFOPEN);
                result = bl_O.UpdateBills(dataEnvelope);

                if (result == 1) //Edit Successfull
                {
                    BindGrid();

                    Utilities.SetMessage(lblMessage, "Record Update Successfull", MessageType.Success);
                    lblMessage.Visible = true;
                    imgerror.Visible = false;
                    imgsuccess.Visible = true;
                    Bnk_Accounts.Enabled =true;
                    Bnk_Accounts.ClientSettings.ClientEvents.OnRowClick = "";
                    Bnk_Accounts.SelectedItemStyle.CssClass = "rgSelectedRow";
                    Bnk_Accounts.ClientSettings.Selecting.AllowRowSelect = true;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopUndoEnabled = false;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                  
                    DisableFields();

                }
                else//Edit UnSuccessfull
                {

                    Utilities.SetMessage(lblMessage, "Record Update UnSuccessfull", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    imgsuccess.Visible = false;
                    UXUtilities.EnableSave_UndoTopControl(TopControl);

                }
            }

        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            UXUtilities.EnableSave_UndoTopControl(TopControl);
            imgsuccess.Visible = false;
        }
    }
	 #endregion
    #region BindingfunctionHere
    /// <summary>
    /// Reloads all record type "2" rows into the grid, then reselects the row whose voucher number
    /// is held in VCHR_NO_HIDDEN and copies that row's data key values into the form.
    /// </summary>
    private void BindGrid()
    {

        try
        {
            IEnvelope dataEnvelope = new Envelope();
            IBLOutstandingBills bills = new GLSetup.OutstandingBills();

            dataEnvelope.ID = "2";

            DataSet dsHead_ = (DataSet)bills.GetAll(dataEnvelope).GetMaster();
            int count = dsHead_.Tables[0].Rows.Count;

            Bnk_Accounts.DataSource = dsHead_;
            Bnk_Accounts.DataBind();

            // If no row matches the stored voucher number, for example after a delete, nothing is
            // selected and the form keeps its current values.
            GridDataItem item = (GridDataItem)Bnk_Accounts.MasterTableView.FindItemByKeyValue("KO_VCHR_NO", VCHR_NO_HIDDEN.Value.Trim());
            if (item != null)
            {
                item.Selected = true;

                ddlVchType.SelectedIndex = ddlVchType.Items.IndexOf(ddlVchType.Items.FindByValue(item.GetDataKeyValue("KO_VCHR_TYPE").ToString()));
                txtVchrno.Text = item.GetDataKeyValue("KO_VCHR_NO").ToString();
                ddYear.SelectedValue = item.GetDataKeyValue("KO_YEAR").ToString();
                // The stored period is used directly as the list index, matching how Save writes
                // KO_PER from SelectedIndex.
                int i = Convert.ToInt32(item.GetDataKeyValue("KO_PER"));
                ddlPeriod.SelectedIndex = i;
                dtDate.SelectedDate = Convert.ToDateTime(item.GetDataKeyValue("KO_DT").ToString());
                txtBill.Text = item.GetDataKeyValue("KO_REF").ToString();
                ddlCurrency.SelectedValue = item.GetDataKeyValue("KO_CURR_CODE").ToString();
                txtExRate.Text = item.GetDataKeyValue("KO_EXCH_RATE").ToString();
                // The second assignment replaces the first, so the box shows the masked code from
                // CA_ACC_CODE_MASK.
                COA_CODE.Text = item.GetDataKeyValue("KO_ACC_CODE").ToString();
                COA_CODE.Text = item.GetDataKeyValue("CA_ACC_CODE_MASK").ToString();
                txtAccountTitle.Text = item.GetDataKeyValue("CA_TITLE").ToString();
                txtVchrNarr.Text = item.GetDataKeyValue("KO_DESC").ToString();
                DebitAmt.Text = item.GetDataKeyValue("KO_DR_AMT").ToString();
                CreditAmt.Text = item.GetDataKeyValue("KO_CR_AMT").ToString();
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }

    #endregion
    #region DisableEnableControls

    /// <summary>
    /// Disable the Controls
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
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }

    /// <summary>
    /// Enable The Controls
    /// </summary>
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



            Utilities.SetMessage(lblMessage, "", MessageType.Error);
            lblMessage.Visible = false;
            imgerror.Visible = false;
            imgsuccess.Visible = false;


        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }
    #endregion
    #region BindingDropDownLists

    private void bindControls()
    {
    }

    /// <summary>
    /// Builds a fixed period list: index 0 is "--Select--" and indexes 1 to 12 run from July to
    /// June, so the index equals the period number stored in KO_PER.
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
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }

    /// <summary>
    /// Binds voucher type codes as both text and value, then inserts a blank item at index 0 that
    /// Validates treats as unselected; Save stores the selected text as KO_VCHR_TYPE.
    /// </summary>
    private void BindVoucher()
    {
        try
        {
            string VchTypeqry = string.Empty;

            IEnvelope voucherty = vchr.GetVoucherType();
            DataSet dsVoucherType = (DataSet)voucherty.GetMaster();
            if (dsVoucherType.Tables[0] != null && dsVoucherType.Tables[0].Rows.Count > 0)
            {
                ddlVchType.DataSource = dsVoucherType.Tables[0];
                ddlVchType.DataTextField = dsVoucherType.Tables[0].Columns["VT_CODE"].ToString();
                ddlVchType.DataValueField = dsVoucherType.Tables[0].Columns["VT_CODE"].ToString();
                ddlVchType.DataBind();
                ddlVchType.Items.Insert(0, new ListItem(" "));
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }

    /// <summary>
    /// Binds currencies with the title shown and the code as the value; SelectedValue is what Save
    /// stores in KO_CURR_CODE, and there is no placeholder item.
    /// </summary>
    private void BindCurrency()
    {

        try
        {

            IBLForeignCurrencyType tran_det_ccode = new ForeginCurrencyType();
            DataSet currency = (DataSet)tran_det_ccode.GetAllFcRateType().GetMaster();
            if (currency.Tables[0] != null && currency.Tables[0].Rows.Count > 0)
            {
                ddlCurrency.DataSource = currency.Tables[0];
                ddlCurrency.DataTextField = currency.Tables[0].Columns["CR_TITLE"].ToString();
                ddlCurrency.DataValueField = currency.Tables[0].Columns["CR_CODE"].ToString();
                ddlCurrency.DataBind();

            }
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }

    #endregion
    /// <summary>
    /// Copies the grid data key values of the selected items into a one-table DataSet of string
    /// columns, saves it in ViewState["SelectedRow"] and returns it. With no selection the table
    /// has columns but no rows, which callers check before reading row 0.
    /// </summary>
    public DataSet GetSelectedRow()
    {
        DataSet _Set = new DataSet();
        DataTable _Table = new DataTable();
        DataRow _Row = null;
        try
        {

            _Table.Columns.Add(new DataColumn("KO_VCHR_TYPE", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_YEAR", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_PER", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_VCHR_NO", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_CURR_CODE", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_EXCH_RATE", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_DT", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_ACC_CODE", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_DESC", typeof(string)));

            _Table.Columns.Add(new DataColumn("KO_DR_AMT", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_CR_AMT", typeof(string)));
            _Table.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_REF", typeof(string)));
            _Table.Columns.Add(new DataColumn("CA_ACC_CODE_MASK", typeof(string)));

            _Table.Columns.Add(new DataColumn("KO_REC_TYPE", typeof(string)));
            _Table.Columns.Add(new DataColumn("KO_CO_CODE", typeof(string)));



            _Table.Columns.Add(new DataColumn("MODE", typeof(string)));
            _Set.Tables.Add(_Table);





            // Each selected item adds one row; with several selected, the hidden fields end up
            // holding the last item's voucher number and type.
            foreach (GridDataItem item in Bnk_Accounts.SelectedItems)
            {



                // Storing the selected Row In HiddenField , so that we can make it selected after data refresh
                VCHR_NO_HIDDEN.Value = item.GetDataKeyValue("KO_VCHR_NO").ToString();
                REC_TYPE_HIDDEN.Value = item.GetDataKeyValue("KO_VCHR_TYPE").ToString();

                string vchrtype = item.GetDataKeyValue("KO_VCHR_TYPE").ToString();
                string Year = item.GetDataKeyValue("KO_YEAR").ToString();
                string Per = item.GetDataKeyValue("KO_PER").ToString();
                string vchrno = item.GetDataKeyValue("KO_VCHR_NO").ToString();
                string Currcode = item.GetDataKeyValue("KO_CURR_CODE").ToString();
                string Exrate = item.GetDataKeyValue("KO_EXCH_RATE").ToString();
                string dt = item.GetDataKeyValue("KO_DT").ToString();
                string acccode = item.GetDataKeyValue("KO_ACC_CODE").ToString();
                string narr = item.GetDataKeyValue("KO_DESC").ToString();
                string dr_amt = item.GetDataKeyValue("KO_DR_AMT").ToString();
                string cr_amt = item.GetDataKeyValue("KO_CR_AMT").ToString();

                string c_title = item.GetDataKeyValue("CA_TITLE").ToString();
                string bill_ref = item.GetDataKeyValue("KO_REF").ToString();
                string acc_mask = item.GetDataKeyValue("CA_ACC_CODE_MASK").ToString();
                

                string co_code = item.GetDataKeyValue("KO_CO_CODE").ToString();
                string rec_type = item.GetDataKeyValue ("KO_REC_TYPE").ToString ();

                // MODE must be one of the grid's data key names, like every key read here, or
                // GetDataKeyValue fails and the catch shows the error.
                string _Edit_Add_Mode = item.GetDataKeyValue("MODE").ToString();




                _Row = _Table.NewRow();

                _Row["KO_VCHR_TYPE"] = vchrtype;
                _Row["KO_YEAR"] = Year;
                _Row["KO_PER"] = Per;
                _Row["KO_VCHR_NO"] = vchrno;
                _Row["KO_CURR_CODE"] = Currcode;
                _Row["KO_EXCH_RATE"] = Exrate;
                _Row["KO_DT"] = dt;
                _Row["KO_ACC_CODE"] = acccode;
                _Row["KO_DESC"] = narr;

                _Row["KO_DR_AMT"] = dr_amt;
                _Row["KO_CR_AMT"] = cr_amt;
               
                _Row["CA_TITLE"] = c_title;
                _Row["KO_REF"] = bill_ref;
                _Row["CA_ACC_CODE_MASK"] = acc_mask;
                

                _Row["MODE"] = _Edit_Add_Mode;


                _Row["KO_CO_CODE"] = co_code;
                _Row["KO_REC_TYPE"] = rec_type;


                _Table.Rows.Add(_Row);
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }

        // Saved even when empty or partly built after an error, so Save's update branch reads
        // whatever the last selection produced.
        ViewState["SelectedRow"] = _Set;
        return _Set;
    }
    /// <summary>
    /// Copies row 0 of a GetSelectedRow result into the form; callers check that the table has a
    /// row first.
    /// </summary>
    private void FillControls(DataSet _Dt)
    {
        try
        {
            ddlVchType.SelectedIndex = ddlVchType.Items.IndexOf(ddlVchType.Items.FindByValue(_Dt.Tables[0].Rows[0]["KO_VCHR_TYPE"].ToString()));
            txtVchrno.Text = _Dt.Tables[0].Rows[0]["KO_VCHR_NO"].ToString();
            ddYear.SelectedValue = _Dt.Tables[0].Rows[0]["KO_YEAR"].ToString();
            // Period text such as "3.00" is rounded to a whole number through "{0:0}" before
            // becoming the list index, here 3, "September".
            Int32 i = Convert.ToInt32(Convert.ToDouble(String.Format("{0:0}", _Dt.Tables[0].Rows[0]["KO_PER"])));
            ddlPeriod.SelectedIndex = i;
            dtDate.SelectedDate = Convert.ToDateTime(_Dt.Tables[0].Rows[0]["KO_DT"]);
            txtBill.Text = _Dt.Tables[0].Rows[0]["KO_REF"].ToString();
            ddlCurrency.SelectedValue = _Dt.Tables[0].Rows[0]["KO_CURR_CODE"].ToString();
            txtExRate.Text = _Dt.Tables[0].Rows[0]["KO_EXCH_RATE"].ToString();
            COA_CODE.Text = _Dt.Tables[0].Rows[0]["KO_ACC_CODE"].ToString();
            COA_CODE.Text = _Dt.Tables[0].Rows[0]["CA_ACC_CODE_MASK"].ToString();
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
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }
    #region GridFunctions
    /// <summary>
    /// RadGrid raises this whenever it needs data, such as paging or filtering, and the page
    /// answers with one page of rows filtered on the KO_VCHR_TYPE column and clears any old
    /// message.
    /// </summary>
    protected void RadGrid1_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
       
        try
        {

            GridPopulationCustomPaging("KO_VCHR_TYPE", "", Bnk_Accounts, bl_O);
            Utilities.SetMessage(lblMessage, "", MessageType.Message);
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;

        }

        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }
    protected void Bnk_Accounts_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        try
        {
        
            if (e.Item is GridDataItem)
            {
                GridDataItem item = (GridDataItem)e.Item;
                
                
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }

        
    }
    #endregion
    #region ReportButtons

    /// <summary>
    /// Builds the bank account report, renames the first table to "BanKAccount" for the report's
    /// data source, keeps the document in Session under a new GUID key, and passes that key to the
    /// client-side showAlert function.
    /// </summary>
    protected void PDFImageButton2_Click(object sender, ImageClickEventArgs e)
    {
        try
        {

            ReportDocument _RptDoc = new ReportDocument();


            DataSet _RptSet = new DataSet();
          RptIBLBankAccounts  _Bl = new RptBankAccounts_BL();
            _RptSet = (DataSet)_Bl.rptGetAll().GetMaster();
            if (_RptSet != null && _RptSet.Tables.Count > 0) _RptSet.Tables[0].TableName = "BanKAccount";

            string _RptPath = Server.MapPath("~/Reports/SetupReports/RptBankAccount.rpt");

            _RptDoc.Load(_RptPath);
            _RptDoc.SetDataSource(_RptSet);

            string key = Guid.NewGuid().ToString();
            Session[key] = _RptDoc;
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "showAlert", "showAlert('" + key + "');", true);
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }
    /// <summary>
    /// Exports the same bank account report as Excel straight into the HTTP response; the page
    /// range from 1 to int.MaxValue takes in every page.
    /// </summary>
    protected void ExcelImageButton1_Click(object sender, ImageClickEventArgs e)
    {
        ReportDocument _RptDoc = null;
        try
        {

            _RptDoc = new ReportDocument();

            DataSet _RptSet = new DataSet();
          RptIBLBankAccounts  _Bl = new RptBankAccounts_BL();
            _RptSet = (DataSet)_Bl.rptGetAll().GetMaster();
            if (_RptSet != null && _RptSet.Tables.Count > 0) _RptSet.Tables[0].TableName = "BanKAccount";

            string _RptPath = Server.MapPath("~/Reports/SetupReports/RptBankAccount.rpt");

            _RptDoc.Load(_RptPath);
            _RptDoc.SetDataSource(_RptSet);
            ExportOptions exportOptions = new ExportOptions();
            ExcelFormatOptions excelFormatOptions = ExportOptions.CreateExcelFormatOptions();

            excelFormatOptions.UsePageRange = true;
            excelFormatOptions.FirstPageNumber = 1;
            excelFormatOptions.LastPageNumber = int.MaxValue;
            exportOptions.ExportFormatType = ExportFormatType.Excel;
            exportOptions.ExportFormatOptions = excelFormatOptions;

            _RptDoc.ExportToHttpResponse(exportOptions, Response, false, "");
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
        finally
        {
            // The report document is closed and disposed whether the export succeeds or throws.
            if (_RptDoc != null)
            {
                _RptDoc.Close();
                _RptDoc.Dispose();
            }
        }
    }
    #endregion

    #region SelectedIndexEvents
    protected void ddlVchType_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
    #endregion

    #region GridSeletedIndexChanged
    /// <summary>
    /// Fills the form from the newly selected grid row; with nothing selected it shows "No Row
    /// Selected" and leaves the form unchanged.
    /// </summary>
    protected void Bnk_Accounts_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            DataSet _selectedRowData = GetSelectedRow();
            if (_selectedRowData.Tables[0].Rows.Count > 0)
            {
                FillControls(_selectedRowData);
            }
            else
            {
                Utilities.SetMessage(lblMessage, "No Row Selected", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
            lblMessage.Visible = true;
            imgerror.Visible = true;
            imgsuccess.Visible = false;
        }
    }
    #endregion

    }

}
