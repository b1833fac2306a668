/*
 * Lets users enter, edit, delete and report customer opening balances in two editable Telerik
 * grids. Customer bills are saved as invoice master and detail records, and credit vouchers as
 * note master and detail records. GridWork loads each grid into a DataTable kept in Session under
 * "CustomerBill" or "CreditVchr", numbering rows 1..n in lblRowNumber and tagging them
 * DATABASE_ROW. Cell handlers find the session row by that number, write the value, turn
 * DATABASE_ROW into Edit_Row and rebind, while rows added on the page carry InsertRow. Save
 * inserts or updates master before detail according to that Status, and a report section hands a
 * Crystal report to client script through Session.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLDataLayer.Database_Layer.Schema.Framework;
using System.Data;
using Telerik.Web.UI;
using AjaxControlToolkit;
using iSherp_Core;
using System.Data.SqlClient;
using CrystalDecisions.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Data.Entity;
using CrystalDecisions.CrystalReports.Engine;
using iSherp_Core.GL;
using alroRex.UserControls.CheckLists;
using System.Text.RegularExpressions;
using iSherp_Core.InputValidations;
using alroRex.UserControls.CustomDrivedControls;
using SYVEVIA_SERVICE;
using GLSetup;
using alroRex.UserControls;
using System.Drawing;
using alroRex.Models;
using static alroRex.EndUsrCommon;
using iSherp_Core.Schema_Classes;
using iSherp_Core.AP;
using iSherp_Core.Database_Layer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace alroRex.AR
{
    public partial class CustomerOpeningBalance : Page
    {
        /// <summary>
        /// Every read and write of bills, vouchers, lookups and deletions goes through this one
        /// object; the save and delete code treats a return of 1 as success and only moves on to
        /// the next record or step when it sees that value.
        /// </summary>
        private IBLSupplier Supp = new GLSetup.AP.Supplier();
        /// <summary>
        /// User, company, site, year and period are copied from UXUtilities in field initializers,
        /// which run each time the page object is built, so every request reads them again.
        /// </summary>
        string UsrID = UXUtilities.User_ID;
        /// <summary>
        /// Used only by wf_Calculateamt to read the preference that decides whether sales tax is
        /// counted inside the taxable amount.
        /// </summary>
        iSherp_Core.GL.IBLChequePaymentOthers vchr = new GLSetup.ChequePaymentOthers();
        /// <summary>
        /// Feeds the server-paged customer list grid that lets the report be limited to checked
        /// customers.
        /// </summary>
        iSherp_Core.AP.IBLSupplier_Setup _bls = new GLSetup.AP.SupplierSetup_BL();
        string CompanyCode = UXUtilities.CompanyCode;
        string SiteCode = UXUtilities.SiteCode;
        string year = UXUtilities.Curr_Year;
        int per = UXUtilities.Curr_Per;
        /// <summary>
        /// Holds the level text read from report rows while BillData and DebitData re-mask customer
        /// codes.
        /// </summary>
        string lvl = "";
        /// <summary>
        /// Only tested for null in the report code; when this connection string entry exists, the
        /// level value read from each report row is rounded before it is parsed.
        /// </summary>
        string SqlConnStr = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
        /// <summary>
        /// Tab position copied from RadTabStrip in Page_Load on every request. Insert uses 0 for
        /// the bill grid and 1 for the voucher grid; Delete uses 0 for bills and sends any other
        /// value to vouchers.
        /// </summary>
        int index;
        /// <summary>
        /// Footer totals. They are per-request fields starting at zero, so they hold only what
        /// ItemDataBound and the change handlers add during the current request, not totals kept
        /// from earlier postbacks.
        /// </summary>
        decimal totalAmt = 0m;
        decimal totalSalAmt = 0m;
        decimal totaldiscAmt = 0m;
        decimal totalSTSPAmt = 0m;
        decimal totalNetAmt = 0m;
        decimal totalSetoffAmt = 0m;
        decimal totalGrossAmt = 0m;
        /// <summary>
        /// Working copy of the bill table used while a row is added; AddNewRowToGrid and initialRow
        /// both assign it before reading it.
        /// </summary>
        DataTable dtCurrentTable = new DataTable();
        /// <summary>
        /// Envelopes wrap an entity for the Supp calls. Each save sets the entity fields again and
        /// wraps it again, so the same envelope and entity objects are reused for every row in a
        /// loop.
        /// </summary>
        IEnvelope SetDRNOTEDTL = new iSherp_Core.Envelope();
        IEnvelope SetDRNOTEMST = new iSherp_Core.Envelope();
        IEnvelope SetVchrTrack = new iSherp_Core.Envelope();
        IEnvelope CustSupplier = new iSherp_Core.Envelope();
        /// <summary>
        /// NoteDtl and NoteMst hold the voucher detail and master being saved; Mst and Dtl below do
        /// the same for bills, and each row overwrites the previous row's values.
        /// </summary>
        AR_DRCRNOTE_DTL NoteDtl = new AR_DRCRNOTE_DTL();
        AR_DRCRNOTE_MST NoteMst = new AR_DRCRNOTE_MST();
        GL_VCHRTRACK GL_VCHRTRACK = new GL_VCHRTRACK();
        AP_CUSTSUPPLIER AP_CUSTSUPPLIER = new AP_CUSTSUPPLIER();
        IEnvelope SetBillMaster = new iSherp_Core.Envelope();
        IEnvelope SetBillDetail = new iSherp_Core.Envelope();
        ACR_INVMST Mst = new iSherp_Core.Schema_Classes.ACR_INVMST();
        ACR_INVDTL Dtl = new ACR_INVDTL();
        /// <summary>
        /// Reads numbering settings and the highest existing document number for CreateBillNumber,
        /// wf_GetNewNo and ValidateBillno.
        /// </summary>
        IBLBills bil = new GLSetup.Bills_BL();
        /// <summary>
        /// Scratch dates filled while binding rows or computing aging dates; like every field they
        /// last only for the request.
        /// </summary>
        DateTime SuppInvDated;
        DateTime AgingDated;
        DateTime deliverydt;
        DateTime Supplierdt;

        protected void Page_Load(object sender, EventArgs e)
        {
            // First request only: bind the header lists, load both grids from the database, hide
            // toolbar buttons, lock header inputs and fill the customer picker grid. Postbacks
            // rely on view state and the session tables instead, so none of this runs again until
            // Undo, Edit or Save reload it.
            if (!IsPostBack)
            {
                ((AlroRex)this.Master).populateCCList = true;
                ((AlroRex)this.Master).populateMasterPageIsCustomer = true;
                DropdownBind();
                GridWork();
                Disable();

                //<Save/ Undo / New / Delete Button Functionality>
                DisableControl();
                // The picker grid is paged on the server; GridPopulationCustomPaging only sets
                // DataSource, so DataBind is called here, while later pages arrive through
                // RadGrid1_NeedDataSource.
                GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadgridsupplierGrid, _bls);
                RadgridsupplierGrid.DataBind();
                if (RadgridsupplierGrid.Items.Count > 0)
                {
                    // Selects the first customer so the list has a current row when it is first
                    // shown.
                    RadgridsupplierGrid.MasterTableView.Items[0].Selected = true;
                }
                // SelectRange "0" means the report covers a From/To code range, so both range
                // pickers and descriptions are enabled and the checkbox grid hidden; "1" means the
                // report uses the checked rows of RadgridsupplierGrid.
                if (SelectRange.SelectedValue == "0")
                {

                    FromCode.modalEnabled(true);
                    FromDesc.Enabled = true;

                    ToCode.modalEnabled(true);
                    ToDesc.Enabled = true;

                    RadgridsupplierGrid.Visible = false;
                    RadgridsupplierGrid.Enabled = false;

                }
                else if (SelectRange.SelectedValue == "1")
                {
                    // In list mode the From picker and both description boxes are locked and the
                    // checkbox grid is shown and enabled.
                    FromCode.modalEnabled(false);
                    FromDesc.Enabled = false;

                    ToCode.modalEnabled(true);
                    ToDesc.Enabled = false;

                    RadgridsupplierGrid.Visible = true;
                    RadgridsupplierGrid.Enabled = true;
                }

            }
            // Read on every request, postbacks included, because InsertRowBtn_Click and
            // DelRowBtn_Click run after Page_Load and must act on the tab the user currently has
            // open.
            index = RadTabStrip.SelectedIndex;
        }



        private void DisableControl()
        {
            // Locks the header inputs, the row buttons and both grids; called after load, save and
            // undo so editing needs the Edit toolbar button first.
            VchrTypeddl.Enabled = false;
            DatePickr.Enabled = false;
            Currddl.Enabled = false;
            NarrationTb.Enabled = false;

            InsertRowBtn.Enabled = false;
            DelRowBtn.Enabled = false;
            GridCustomerBill.Enabled = false;
            GridCreditVchr.Enabled = false;
            
        }

        private void EnableControl()
        {
            // Counterpart of DisableControl, called from TopEdit_Click so the user can change
            // header values and add, edit or delete grid rows.
            VchrTypeddl.Enabled = true;
            DatePickr.Enabled = true;
            Currddl.Enabled = true;
            NarrationTb.Enabled = true;

            InsertRowBtn.Enabled = true;
            DelRowBtn.Enabled = true;
            GridCustomerBill.Enabled = true;
            GridCreditVchr.Enabled = true;
            
        }


        //<Top Control Functionality>
        public void Disable()
        {
            // Hides the toolbar buttons the page does not use and starts Save, Undo, New and
            // Delete disabled; Save is enabled again by InsertRowBtn_Click and by a failed
            // validation in TopSave_Click.
            TopControl.TopRefreshVisible = false;
            TopControl.TopSaveASVisible = false;
            TopControl.TopClearVisible = false;
            TopControl.TopAddNewVisible = false;
            TopControl.TopViewVisible = false;

            TopControl.TopVerifyVisible = false;
            TopControl.TopUnverifyVisible = false;

            TopControl.TopSaveEnabled = false;
            TopControl.TopUndoEnabled = false;
            TopControl.TopNewEnabled = false;
            TopControl.TopDeleteEnabled = false;
        }

        protected override void OnInit(EventArgs e)
        {
            // Handlers are attached during Init so they exist before ASP.NET raises postback
            // events for the toolbar and the From/To pickers later in the page lifecycle.
            addEventHandlers();
            addEventHandlersSupplier();
        }

        private void addEventHandlers()
        {
            // Only Edit, Undo and Save are wired to this page; the remaining toolbar buttons stay
            // hidden or disabled.
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
        }



        //<Top save Functionality>
        private void TopSave_Click(object sender, EventArgs e)
        {
            // Results of the two save methods; each holds the outcome of the last insert or update
            // call made, or 0 when nothing was written.
            int result2;
            int result3;

            // Every bill row must have a customer code and an opening amount. The first failing
            // row ends the whole save before anything is written, shows the message and enables
            // Save again so the user can correct it and retry.
            foreach (GridDataItem row in GridCustomerBill.MasterTableView.Items)
            {
                var supcode = (row.FindControl("SupplierCode") as SupplierCheckList).Text;
                // Values are read from the grid controls at save time, not from the session table.
                var billamt = (RadNumericTextBox)row.FindControl("grossamtTb");
                #region Validations
                if (supcode == "")
                {
                    Utilities.SetMessage(lblMessage, "Select Customer code ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }
                else if (billamt.Text == "")
                {
                    Utilities.SetMessage(lblMessage, "Kindly enter Opening Amount ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }
                #endregion
            }
            // The same checks for credit voucher rows; both grids are checked in full before
            // either save starts, so a bad voucher row also blocks saving bills.
            foreach (GridDataItem row in GridCreditVchr.MasterTableView.Items)
            {
                var supcode = (row.FindControl("SupplierCode") as SupplierCheckList).Text;
                var billamt = (RadNumericTextBox)row.FindControl("grossamtTb");
                #region Validations
                if (supcode == "")
                {
                    Utilities.SetMessage(lblMessage, "Select Customer code ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }
                else if (billamt.Text == "")
                {
                    Utilities.SetMessage(lblMessage, "Kindly enter Opening Amount ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.Enable_SaveTopControl(TopControl);
                    return;
                }
                #endregion
            }
            // Bills are saved before vouchers and both always run; each reads only its own session
            // table and writes only rows marked InsertRow or Edit_Row.
            result2 = CustomerBillSave();
            result3 = CredeitVchrsave();

            // When both saves end with 1 only the bill message appears. Every branch reloads the
            // grids and locks the header, which resets every Status to DATABASE_ROW.
            if(result2==1) //To check if the record is saved in List
            {
                Utilities.SetMessage(lblMessage, " Customer Bill Record Saved", MessageType.Error);
                lblMessage.Visible = true;
                lblMessage.ForeColor = Color.Green;
                imgsuccess.Visible = true;
                GridWork();
                DisableControl();
            }
            else if (result3 == 1)//To check if the record is saved in List
            {
                // Reached only when the bill save did not end with 1 but the voucher save did.
                Utilities.SetMessage(lblMessage, " Credit Voucher Record Saved", MessageType.Error);
                lblMessage.Visible = true;
                lblMessage.ForeColor = Color.Green;
                imgsuccess.Visible = true;
                GridWork();
                DisableControl();
            }
            else //If record not saved
            {
                // Nothing reported as saved: the grids are still reloaded, so edits held in the
                // session tables are discarded.
                GridWork();
                DisableControl();

            }
            
        }

        public int DelSuplier()
        {
            int result;
            result = 0;
            DataTable dtDelRows = (DataTable)Session["DeleteRows"];
             
            return result;
            
        }
        /// <summary>
        /// Writes the bill session table back in two passes: InsertRow rows get a new number and
        /// are inserted, Edit_Row rows are updated under their stored numbers. In both passes the
        /// master is written first and the detail only when that master call returned 1. The
        /// returned value comes from the last call made, so it reflects only the last row
        /// processed; 0 means no row was written.
        /// </summary>
        public int CustomerBillSave()
        {
            int result;
            result = 0;
            // Needs the table stored by GridWork, AddNewRowToGrid or initialRow; with no session
            // entry, reading Rows throws a NullReferenceException.
            DataTable dtBillList = (DataTable)Session["CustomerBill"];
            if (dtBillList.Rows.Count > 0)
            {
                // Select with a filter returns the matching rows in table order; rows still marked
                // DATABASE_ROW are neither inserted nor updated.
                foreach (DataRow dr in dtBillList.Select(" Status = 'InsertRow'"))
                {
                    // One number per inserted row, used for both IM_NO and ID_NO so master and
                    // detail share it. The literal is the document code whose numbering settings
                    // CreateBillNumber reads.
                    string autoGenno = CreateBillNumber("206");
                    foreach (GridDataItem item in GridCustomerBill.MasterTableView.Items)
                    {
                        // A session row is paired with a grid item by position: its index in the
                        // table must equal the item's ItemIndex, so table and grid must be in the
                        // same order and on one page. Example: the third row, index 2, is paired
                        // with the item whose ItemIndex is 2.
                        if (item.ItemIndex != dtBillList.Rows.IndexOf(dr)) continue;
                        DropDownList VchrTypeddl = (DropDownList)item.FindControl("VchrTypeddl");
                        SupplierCheckList SupplierCode = (SupplierCheckList)item.FindControl("SupplierCode");
                        CostOfCenterCheckList CostCenterCode = (CostOfCenterCheckList)item.FindControl("CostCenterCode");
                        TextBox InvSupp = (TextBox)item.FindControl("InvSupp");
                        RadDatePicker SuppInvDt = (RadDatePicker)item.FindControl("SuppInvDt");

                        Mst.IM_PERIOD = UXUtilities.Curr_Per;
                        Mst.IM_SITE_CODE = UXUtilities.SiteCode;
                        Mst.IM_CO_CODE = UXUtilities.CompanyCode;
                        Mst.IM_CUST_CODE = SupplierCode.Text;
                        Mst.IM_VCHR_TYPE = VchrTypeddl.SelectedValue;
                        Mst.IM_COSTCNTR_CODE = CostCenterCode.Text;
                        Mst.IM_YEAR = UXUtilities.Curr_Year;
                        // The date comes from the session row, filled by AddNewRowToGrid from the
                        // header date and changed by SuppInvDt_SelectedDateChanged, not from the
                        // header picker at save time.
                        Mst.IM_DT = Convert.ToDateTime(dr["IM_DT"]);
                        // The header currency is applied to every saved row.
                        Mst.IM_CURR_CODE = Currddl.SelectedValue;
                        Mst.IM_NO = autoGenno;
                        Mst.IM_FRGT_CHRG = 0;
                        Mst.IM_FURTH_DISC = 0;
                        Mst.IM_PST_TAG = "0";
                        Mst.IM_VER_TAG = "0";
                        Mst.IM_TRANS_TAG = "0";
                        Mst.IM_PACK_RECVD = 0;
                        Mst.IM_PACK_SENT = 0;
                        Mst.IM_CREATEDBY = UXUtilities.User_ID;
                        Mst.IM_CREATEDWHEN = DateTime.Now;
                        Mst.IM_REVCALCMODE = "0";
                        Mst.IM_DOCTYPE = "0";
                        // Marks the record as an opening balance; BillData filters IM_OPENBAL_TAG
                        // on the same value 1.
                        Mst.IM_OPENBAL_TAG = 1;
                        SetBillMaster.SetMaster(Mst);
                        // Mst is a shared field, so every row overwrites the previous row's values
                        // right before this call.
                        result = Supp.InsertCustomerMaster(SetBillMaster);
                    }
                    // The detail pass repeats the positional match so it reads the amount controls
                    // of the same grid row.
                    if (result == 1)
                    {
                        foreach (GridDataItem item1 in GridCustomerBill.MasterTableView.Items)
                        {
                            if (item1.ItemIndex != dtBillList.Rows.IndexOf(dr)) continue;
                            DropDownList VchrTypeddl = (DropDownList)item1.FindControl("VchrTypeddl");
                            DropDownList Agingddl = (DropDownList)item1.FindControl("Agingddl");
                            TextBox VchrNumTb = (TextBox)item1.FindControl("VchrNumTb");
                            SupplierCheckList SupplierCode = (SupplierCheckList)item1.FindControl("SupplierCode");
                            CostOfCenterCheckList CostCenterCode = (CostOfCenterCheckList)item1.FindControl("CostCenterCode");
                            RadNumericTextBox CreditDaysTb = (RadNumericTextBox)item1.FindControl("CreditDaysTb");
                            TextBox InvSupp = (TextBox)item1.FindControl("InvSupp");
                            RadDatePicker SuppInvDt = (RadDatePicker)item1.FindControl("SuppInvDt");
                            RadNumericTextBox NetAmtTb = (RadNumericTextBox)item1.FindControl("NetAmtTb");
                            RadNumericTextBox DiscountTb = (RadNumericTextBox)item1.FindControl("DiscountTb");
                            RadNumericTextBox grossamtTb = (RadNumericTextBox)item1.FindControl("grossamtTb");
                            TextBox NarrTb = (TextBox)item1.FindControl("NarrTb");
                            RadNumericTextBox SalesTaxTb = (RadNumericTextBox)item1.FindControl("SalesTaxTb");


                            Dtl.ID_CO_CODE = UXUtilities.CompanyCode;
                            Dtl.ID_SITE_CODE = UXUtilities.SiteCode;
                            Dtl.ID_YEAR = UXUtilities.Curr_Year;
                            Dtl.ID_PERIOD = UXUtilities.Curr_Per;
                            Dtl.ID_NO = autoGenno;
                            // Convert.ToDecimal on a null string returns 0, so blank text becomes
                            // 0 instead of throwing. Example: a new row never given ID_TRANSNO
                            // holds DBNull, whose text is empty, so the detail gets transaction
                            // number 0.
                            Dtl.ID_TRANSNO = Convert.ToDecimal(!string.IsNullOrWhiteSpace(dr["ID_TRANSNO"].ToString()) ? dr["ID_TRANSNO"].ToString() : null);
                            // Net, discount, gross and sales tax are read from the row's grid
                            // boxes, so what the user sees at save time is what gets stored.
                            Dtl.ID_NETAMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(NetAmtTb.Text) ? NetAmtTb.Text : null);
                            Dtl.ID_DISC_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(DiscountTb.Text) ? DiscountTb.Text : null);
                            Dtl.ID_GROSSAMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(grossamtTb.Text) ? grossamtTb.Text : null);
                            Dtl.ID_NARR = NarrTb.Text;
                            Dtl.ID_DISC_TYPE = "0";
                            Dtl.ID_DISC_RATE = 0;
                            Dtl.ID_CUSTOMDUTY_RATE = 0;
                            Dtl.ID_CUSTOMDUTY_AMT = 0;
                            Dtl.ID_SALESTAX_RATE = 0;
                            Dtl.ID_SALESTAX_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(SalesTaxTb.Text) ? SalesTaxTb.Text : null);
                            Dtl.ID_COSTCNTR_CODE = CostCenterCode.Text;
                            Dtl.ID_VAL_EXCLUD_STAX = 0;
                            Dtl.ID_FRGTCHRG = 0;
                            Dtl.ID_CED_UNITRATE = 0;
                            Dtl.ID_CED_RULE = string.Empty;
                            Dtl.ID_CED_UNITRATE = 0;
                            Dtl.ID_TOTAL_COSTING = 0;
                            Dtl.ID_TAXABLE_AMT = 0;
                            Dtl.ID_SRVCCHRG = 0;
                            Dtl.ID_SALESTAX_TYPE = string.Empty;
                            Dtl.ID_LOADCHRG = 0;
                            Dtl.ID_PACKCHRG = 0;
                            Dtl.ID_SPEXCSDUTY_RATE = 0;
                            Dtl.ID_SPEXCSDUTY_AMT = 0;
                            Dtl.ID_SED_UNITRATE = 0;
                            Dtl.ID_SED_RULE = string.Empty;

                            
                            SetBillDetail.SetMaster(Dtl);
                            result = Supp.InsertCustomerDetail(SetBillDetail);

                        }
                    }
                }

                // Update pass for rows loaded from the database and later changed by a cell
                // handler or picker.
                foreach (DataRow dr in dtBillList.Select(" Status = 'Edit_Row'"))
                {
                    foreach (GridDataItem item in GridCustomerBill.MasterTableView.Items)
                    {
                        if (item.ItemIndex != dtBillList.Rows.IndexOf(dr)) continue;
                        DropDownList VchrTypeddl = (DropDownList)item.FindControl("VchrTypeddl");
                        TextBox VchrNumTb = (TextBox)item.FindControl("VchrNumTb");
                        SupplierCheckList SupplierCode = (SupplierCheckList)item.FindControl("SupplierCode");
                        CostOfCenterCheckList CostCenterCode = (CostOfCenterCheckList)item.FindControl("CostCenterCode");
                        RadNumericTextBox CreditDaysTb = (RadNumericTextBox)item.FindControl("CreditDaysTb");
                        TextBox InvSupp = (TextBox)item.FindControl("InvSupp");
                        RadDatePicker SuppInvDt = (RadDatePicker)item.FindControl("SuppInvDt");


                        Mst.IM_PERIOD = UXUtilities.Curr_Per;
                        Mst.IM_SITE_CODE = UXUtilities.SiteCode;
                        Mst.IM_CO_CODE = UXUtilities.CompanyCode;
                        Mst.IM_CUST_CODE = SupplierCode.Text;
                        Mst.IM_VCHR_TYPE = VchrTypeddl.SelectedValue;
                        Mst.IM_COSTCNTR_CODE = CostCenterCode.Text;
                        Mst.IM_YEAR = UXUtilities.Curr_Year;
                        Mst.IM_DT = Convert.ToDateTime(dr["IM_DT"]);
                        Mst.IM_CURR_CODE = Currddl.SelectedValue;
                        // The number is taken from the session row rather than generated, so
                        // values typed through InvSupp_TextChanged, which writes IM_NO, reach this
                        // call.
                        Mst.IM_NO = dr["IM_NO"].ToString();
                        Mst.IM_FRGT_CHRG = 0;
                        Mst.IM_FURTH_DISC = 0;
                        Mst.IM_PST_TAG = "0";
                        Mst.IM_VER_TAG = "0";
                        Mst.IM_TRANS_TAG = "0";
                        Mst.IM_PACK_RECVD = 0;
                        Mst.IM_PACK_SENT = 0;
                        // Created-by and created-when are set from the current user and time on
                        // update as well as on insert.
                        Mst.IM_CREATEDBY = UXUtilities.User_ID;
                        Mst.IM_CREATEDWHEN = DateTime.Now;
                        Mst.IM_REVCALCMODE = "0";
                        Mst.IM_DOCTYPE = "0";
                        Mst.IM_OPENBAL_TAG = 1;
                        SetBillMaster.SetMaster(Mst);
                        result = Supp.UpdateCustomerMaster(SetBillMaster);
                    }


                    if (result == 1)
                    {
                        foreach (GridDataItem item7 in GridCustomerBill.MasterTableView.Items)
                        {
                            if (item7.ItemIndex != dtBillList.Rows.IndexOf(dr)) continue;
                            DropDownList VchrTypeddl1 = (DropDownList)item7.FindControl("VchrTypeddl");
                            DropDownList Agingddl = (DropDownList)item7.FindControl("Agingddl");
                            TextBox VchrNumTb = (TextBox)item7.FindControl("VchrNumTb");
                            SupplierCheckList SupplierCode = (SupplierCheckList)item7.FindControl("SupplierCode");
                            CostOfCenterCheckList CostCenterCode = (CostOfCenterCheckList)item7.FindControl("CostCenterCode");
                            RadNumericTextBox CreditDaysTb = (RadNumericTextBox)item7.FindControl("CreditDaysTb");
                            TextBox InvSupp = (TextBox)item7.FindControl("InvSupp");
                            RadDatePicker SuppInvDt = (RadDatePicker)item7.FindControl("SuppInvDt");
                            RadNumericTextBox NetAmtTb = (RadNumericTextBox)item7.FindControl("NetAmtTb");
                            RadNumericTextBox DiscountTb = (RadNumericTextBox)item7.FindControl("DiscountTb");
                            RadNumericTextBox SetOffTb = (RadNumericTextBox)item7.FindControl("SetOffTb");
                            RadNumericTextBox grossamtTb = (RadNumericTextBox)item7.FindControl("grossamtTb");
                            TextBox NarrTb = (TextBox)item7.FindControl("NarrTb");
                            RadNumericTextBox SalesTaxTb = (RadNumericTextBox)item7.FindControl("SalesTaxTb");

                            Dtl.ID_CO_CODE = UXUtilities.CompanyCode;
                            Dtl.ID_SITE_CODE = UXUtilities.SiteCode;
                            Dtl.ID_YEAR = UXUtilities.Curr_Year;
                            Dtl.ID_PERIOD = UXUtilities.Curr_Per;
                            // Detail number and transaction number are those loaded with the row,
                            // tying the update to the detail it came from.
                            Dtl.ID_NO = dr["ID_NO"].ToString();
                            Dtl.ID_TRANSNO = Convert.ToDecimal(!string.IsNullOrWhiteSpace(dr["ID_TRANSNO"].ToString()) ? dr["ID_TRANSNO"].ToString() : null);
                            Dtl.ID_NETAMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(NetAmtTb.Text) ? NetAmtTb.Text : null);
                            Dtl.ID_DISC_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(DiscountTb.Text) ? DiscountTb.Text : null);
                            Dtl.ID_GROSSAMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(grossamtTb.Text) ? grossamtTb.Text : null);
                            Dtl.ID_NARR = NarrTb.Text;
                            Dtl.ID_DISC_TYPE = "0";
                            Dtl.ID_DISC_RATE = 0;
                            Dtl.ID_CUSTOMDUTY_RATE = 0;
                            Dtl.ID_CUSTOMDUTY_AMT = 0;
                            Dtl.ID_SALESTAX_RATE = 0;
                            Dtl.ID_SALESTAX_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(SalesTaxTb.Text) ? SalesTaxTb.Text : null);
                            Dtl.ID_COSTCNTR_CODE = CostCenterCode.Text;
                            Dtl.ID_VAL_EXCLUD_STAX = 0;
                            Dtl.ID_FRGTCHRG = 0;
                            Dtl.ID_CED_UNITRATE = 0;
                            Dtl.ID_CED_RULE = string.Empty;
                            Dtl.ID_CED_UNITRATE = 0;
                            Dtl.ID_TOTAL_COSTING = 0;
                            Dtl.ID_TAXABLE_AMT = 0;
                            Dtl.ID_SRVCCHRG = 0;
                            Dtl.ID_SALESTAX_TYPE = string.Empty;
                            Dtl.ID_LOADCHRG = 0;
                            Dtl.ID_PACKCHRG = 0;
                            Dtl.ID_SPEXCSDUTY_RATE = 0;
                            Dtl.ID_SPEXCSDUTY_AMT = 0;
                            Dtl.ID_SED_UNITRATE = 0;
                            Dtl.ID_SED_RULE = string.Empty;

                            SetBillDetail.SetMaster(Dtl);
                            result = Supp.UpdateCustomerDetail(SetBillDetail);
                        }
                    }

                }
            }
            return result;
        }

        /// <summary>
        /// Same two-pass scheme as CustomerBillSave for the credit voucher table, writing note
        /// master then note detail. Master fields come from the row's pickers and the header
        /// currency, the detail amount and narration from the row's boxes. Returns the last call's
        /// result, or 0 when no row was written.
        /// </summary>
        public int CredeitVchrsave()
        {
            int result;
            result = 0;
            // Needs the "CreditVchr" table stored by GridWork or AddNewRowToGrid; a missing entry
            // throws when Rows is read.
            DataTable dtCreditList = (DataTable)Session["CreditVchr"];
            if (dtCreditList.Rows.Count > 0)
            {
                foreach (DataRow dr in dtCreditList.Select(" Status = 'InsertRow'"))
                {
                    // Uses its own document code, so its numbering settings are read separately
                    // from those of bills.
                    string autoGenno = CreateBillNumber("203");
                    foreach (GridDataItem item in GridCreditVchr.MasterTableView.Items)
                    {
                        if (item.ItemIndex != dtCreditList.Rows.IndexOf(dr)) continue;
                        DropDownList VchrTypeddl = (DropDownList)item.FindControl("VchrTypeddl");
                        SupplierCheckList SupplierCode = (SupplierCheckList)item.FindControl("SupplierCode");
                        CostOfCenterCheckList CostCenterCode = (CostOfCenterCheckList)item.FindControl("CostCenterCode");

                        NoteMst.DNM_VCHR_TYPE = VchrTypeddl.SelectedValue;
                        NoteMst.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        NoteMst.DNM_SITE_CODE = UXUtilities.SiteCode.ToString();
                        NoteMst.DNM_PERIOD = UXUtilities.Curr_Per;
                        NoteMst.DNM_YEAR = UXUtilities.Curr_Year.ToString();
                        NoteMst.DNM_NO = autoGenno;
                        // New vouchers get the same literal "2" that GridWork passes as the type
                        // when it loads vouchers.
                        NoteMst.DNM_TYPE = "2";
                        // The voucher date is the moment of saving, not the header date.
                        NoteMst.DNM_DT = DateTime.Now;
                        NoteMst.DNM_CUST_CODE = SupplierCode.Text;
                        NoteMst.DNM_CUST_TYPE = "0";
                        // The master amount starts at 0; the entered gross is stored only on the
                        // detail.
                        NoteMst.DNM_AMOUNT = 0;
                        NoteMst.DNM_PST_TAG = "0";
                        NoteMst.DNM_VER_TAG = "0";
                        NoteMst.DNM_TRANS_TAG = "0";
                        NoteMst.DNM_CURR_CODE = Currddl.SelectedValue;
                        NoteMst.DNM_PACK_SENT = 0;
                        NoteMst.DNM_PACK_RECVD = 0;
                        NoteMst.DNM_DOCTYPE = "0";
                        // Opening balance flag; DebitData filters DNM_OPNBAL_TAG on 1.
                        NoteMst.DNM_OPNBAL_TAG = 1;
                        SetDRNOTEMST.SetMaster(NoteMst);
                        result = Supp.InsertCustomerVchrMaster(SetDRNOTEMST);
                    }
                    if (result == 1)
                    {
                        foreach (GridDataItem item1 in GridCreditVchr.MasterTableView.Items)
                        {
                            if (item1.ItemIndex != dtCreditList.Rows.IndexOf(dr)) continue;
                            DropDownList VchrTypeddl = (DropDownList)item1.FindControl("VchrTypeddl");
                            SupplierCheckList SupplierCode = (SupplierCheckList)item1.FindControl("SupplierCode");
                            CostOfCenterCheckList CostCenterCode = (CostOfCenterCheckList)item1.FindControl("CostCenterCode");
                            TextBox NarrTb = (TextBox)item1.FindControl("NarrTb");
                            RadNumericTextBox grossamtTb = (RadNumericTextBox)item1.FindControl("grossamtTb");
                            // DebitType is bound for each row in DebitGrid_ItemDataBound; its
                            // selected code is stored as the detail's nature.
                            DropDownList DebitType = (DropDownList)item1.FindControl("DebitType");

                            NoteDtl.DND_CUST_CODE = SupplierCode.Text;
                            NoteDtl.DND_DESC = NarrTb.Text;
                            NoteDtl.DND_GROSSAMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(grossamtTb.Text) ? grossamtTb.Text : null); ;
                            NoteDtl.DND_CO_CODE = UXUtilities.CompanyCode.ToString();
                            NoteDtl.DND_SITE_CODE = UXUtilities.SiteCode.ToString();
                            NoteDtl.DND_PERIOD = UXUtilities.Curr_Per;
                            NoteDtl.DND_YEAR = UXUtilities.Curr_Year.ToString();
                            NoteDtl.DND_NO = autoGenno;
                            NoteDtl.DND_TYPE = "2";
                            // New detail lines start at transaction number 0.
                            NoteDtl.DND_TRANSNO = 0;
                            NoteDtl.DND_VAL_EXCLUD_STAX = 0;
                            NoteDtl.DND_TAXABLE_AMT = 0;
                            NoteDtl.DND_STAX_SETOFF = 0;
                            NoteDtl.DND_SED_RATE = 0;
                            NoteDtl.DND_SED_AMT = 0;
                            NoteDtl.DND_NET_AMT = 0;
                            NoteDtl.DND_SED_TYPE = "0";
                            NoteDtl.DND_STAX_TYPE = "0";
                            NoteDtl.DND_DRCRNT_TYPE = DebitType.SelectedValue;

                            SetDRNOTEDTL.SetMaster(NoteDtl);
                            result = Supp.InsertCustomerVchrDetail(SetDRNOTEDTL);

                        }
                    }
                }

                // Update pass for voucher rows changed after loading.
                foreach (DataRow dr in dtCreditList.Select(" Status = 'Edit_Row'"))
                {

                    foreach (GridDataItem item in GridCreditVchr.MasterTableView.Items)
                    {
                        if (item.ItemIndex != dtCreditList.Rows.IndexOf(dr)) continue;
                        DropDownList VchrTypeddl = (DropDownList)item.FindControl("VchrTypeddl");
                        SupplierCheckList SupplierCode = (SupplierCheckList)item.FindControl("SupplierCode");
                        CostOfCenterCheckList CostCenterCode = (CostOfCenterCheckList)item.FindControl("CostCenterCode");

                        NoteMst.DNM_VCHR_TYPE = VchrTypeddl.SelectedValue;
                        NoteMst.DNM_DT = DateTime.Now;
                        NoteMst.DNM_CUST_CODE = SupplierCode.Text;
                        NoteMst.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        NoteMst.DNM_SITE_CODE = UXUtilities.SiteCode.ToString();
                        NoteMst.DNM_PERIOD = UXUtilities.Curr_Per;
                        NoteMst.DNM_YEAR = UXUtilities.Curr_Year.ToString();
                        // Master and detail numbers come from the DNM_NO and DND_NO columns loaded
                        // by GridWork, not from a new number.
                        NoteMst.DNM_NO = dr["DNM_NO"].ToString();
                        NoteMst.DNM_TYPE = VchrTypeddl.Text;
                        NoteMst.DNM_CUST_TYPE = "0";
                        NoteMst.DNM_AMOUNT = 0;
                        NoteMst.DNM_PST_TAG = "0";
                        NoteMst.DNM_VER_TAG = "0";
                        NoteMst.DNM_TRANS_TAG = "0";
                        NoteMst.DNM_CURR_CODE = Currddl.SelectedValue;
                        NoteMst.DNM_PACK_SENT = 0;
                        NoteMst.DNM_PACK_RECVD = 0;
                        NoteMst.DNM_DOCTYPE = "0";
                        NoteMst.DNM_OPNBAL_TAG = 1;
                        SetDRNOTEMST.SetMaster(NoteMst);
                        result = Supp.UpdateCustomerVchrMaster(SetDRNOTEMST);
                    }

                    if (result == 1)
                    {
                        foreach (GridDataItem item1 in GridCreditVchr.MasterTableView.Items)
                        {
                            if (item1.ItemIndex != dtCreditList.Rows.IndexOf(dr)) continue;
                            DropDownList VchrTypeddl = (DropDownList)item1.FindControl("VchrTypeddl");
                            SupplierCheckList SupplierCode = (SupplierCheckList)item1.FindControl("SupplierCode");
                            CostOfCenterCheckList CostCenterCode = (CostOfCenterCheckList)item1.FindControl("CostCenterCode");
                            TextBox NarrTb = (TextBox)item1.FindControl("NarrTb");
                            RadNumericTextBox grossamtTb = (RadNumericTextBox)item1.FindControl("grossamtTb");
                            DropDownList DebitType = (DropDownList)item1.FindControl("DebitType");

                            NoteDtl.DND_CUST_CODE = SupplierCode.Text;
                            NoteDtl.DND_DESC = NarrTb.Text;
                            NoteDtl.DND_GROSSAMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(grossamtTb.Text) ? grossamtTb.Text : null); ;
                            NoteDtl.DND_VAL_EXCLUD_STAX = 0;
                            NoteDtl.DND_CO_CODE = UXUtilities.CompanyCode.ToString();
                            NoteDtl.DND_SITE_CODE = UXUtilities.SiteCode.ToString();
                            NoteDtl.DND_PERIOD = UXUtilities.Curr_Per;
                            NoteDtl.DND_YEAR = UXUtilities.Curr_Year.ToString();
                            NoteDtl.DND_NO = dr["DND_NO"].ToString();
                            NoteDtl.DND_TYPE = VchrTypeddl.Text;
                            // Same blank-to-zero conversion as for bills: a row whose DND_TRANSNO
                            // is DBNull is updated with transaction number 0.
                            NoteDtl.DND_TRANSNO = Convert.ToDecimal(!string.IsNullOrWhiteSpace(dr["DND_TRANSNO"].ToString()) ? dr["DND_TRANSNO"].ToString() : null);
                            NoteDtl.DND_TAXABLE_AMT = 0;
                            NoteDtl.DND_STAX_SETOFF = 0;
                            NoteDtl.DND_SED_RATE = 0;
                            NoteDtl.DND_SED_AMT = 0;
                            NoteDtl.DND_NET_AMT = 0;
                            NoteDtl.DND_SED_TYPE = "0";
                            NoteDtl.DND_STAX_TYPE = "0";

                            SetDRNOTEDTL.SetMaster(NoteDtl);
                            result = Supp.UpdateCustomerVchrDetail(SetDRNOTEDTL);

                        }
                    }

                }
            }
            return result;
        }


        public void SupplierMaster()
        {
        }

        //</Top save Functionality>

        //<Top undo Functionality>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            // Undo discards all session edits: the lists are rebound, GridWork reloads both grids
            // from the database, and the toolbar and header return to their locked state.
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            DropdownBind();
            GridWork();
            Disable();
            DisableControl();
        }
        //</Top undo Functionality>


        private void TopEdit_Click(object sender, EventArgs e)
        {
            // Edit clears messages, unlocks the header and grids, and reloads the grids so editing
            // starts from stored data; rows added before pressing Edit are dropped by the reload.
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;

            EnableControl();
            GridWork();
        }



        //</Top Control Functionality>
        public void DropdownBind()
        {
            // Header voucher type list shows document names and keeps type codes; grid rows have
            // their own VchrTypeddl, found by FindControl and bound in the ItemDataBound handlers.
            IEnvelope result = Supp.GetDocType(CompanyCode);
            DataSet ds = (DataSet)result.GetMaster();
            VchrTypeddl.DataSource = ds;
            VchrTypeddl.DataTextField = "DSD_DOCNAME";
            VchrTypeddl.DataValueField = "DSD_TYPE_CODE";
            VchrTypeddl.DataBind();

            // Currency list; its selection is written into every saved bill and voucher.
            IEnvelope Curr = Supp.GetAllCurr(CompanyCode);
            DataSet dscurr = (DataSet)Curr.GetMaster();
            Currddl.DataSource = dscurr;
            Currddl.DataTextField = "CR_TITLE";
            Currddl.DataValueField = "CR_CODE";
            Currddl.DataBind();


        }

        /// <summary>
        /// Reloads both grids from the database for the current company, site, year and period and
        /// replaces both session tables. It is called after save, undo, edit and delete, so any
        /// unsaved change is lost.
        /// </summary>
        public void GridWork()
        {

            // Passed to GetCreditVchr; the same literal is written as DNM_TYPE on new vouchers.
            string Type = "2";
            // Cleared first, so if the query throws the session holds no table rather than the
            // previous one.
            Session["CustomerBill"] = null;
           
            DataSet dsBill = (DataSet)Supp.GetCustomerBill(CompanyCode, SiteCode, year, per).GetMaster();
            if (dsBill.Tables[0].Rows.Count > 0)
            {
                // The header date follows the first loaded bill and defaults to today, so
                // DatePickr has a value when AddNewRowToGrid and initialRow read
                // SelectedDate.Value.
                DatePickr.SelectedDate = Convert.ToDateTime(dsBill.Tables[0].Rows[0]["IM_DT"].ToString());
            }
            else
            {
                DatePickr.SelectedDate = DateTime.Now;
            }
            // Local counter that hides the page's index field, so the stored tab position is not
            // changed here.
            int index = 0;
            // The query result has neither column, so both are added and rows are numbered from 1
            // in table order. Example: three loaded bills get lblRowNumber 1, 2 and 3, which is
            // ItemIndex plus one as the cell handlers expect.
            dsBill.Tables[0].Columns.Add(new DataColumn("lblRowNumber", typeof(int)));
            dsBill.Tables[0].Columns.Add(new DataColumn("Status", typeof(string)));
            foreach (DataRow dataRow1 in dsBill.Tables[0].Rows)
            {
                string srno = dataRow1["lblRowNumber"].ToString();
                index++;
                dataRow1["lblRowNumber"] = Convert.ToString(index);
                dataRow1["Status"] = "DATABASE_ROW";
            }
            GridCustomerBill.DataSource = dsBill;
            // Session and grid share this one DataTable instance, so a handler editing the session
            // table edits the grid's data source.
            Session["CustomerBill"] = dsBill.Tables[0];
            DataTable dt = (DataTable)Session["CustomerBill"]; 
            GridCustomerBill.DataBind();


            // Voucher rows get the same numbering and DATABASE_ROW tagging before being stored and
            // bound.
            DataSet dsvchr = (DataSet)Supp.GetCreditVchr(CompanyCode, SiteCode,year, per, Type).GetMaster();
            index = 0;
            dsvchr.Tables[0].Columns.Add(new DataColumn("lblRowNumber", typeof(int)));
            dsvchr.Tables[0].Columns.Add(new DataColumn("Status", typeof(string)));
            foreach (DataRow dataRow1 in dsvchr.Tables[0].Rows)
            {
                string srno = dataRow1["lblRowNumber"].ToString();
                index++;
                dataRow1["lblRowNumber"] = Convert.ToString(index);
                dataRow1["Status"] = "DATABASE_ROW";
            }
            Session["CreditVchr"] = dsvchr.Tables[0];
            GridCreditVchr.DataSource = dsvchr;
            GridCreditVchr.DataBind();

        }


        /// <summary>
        /// Fills each bill row's controls from the session row at the same index, adds its net,
        /// gross, tax and discount to the page totals and binds its voucher type list. Every
        /// exception is caught and dropped, so a missing control or column leaves that row partly
        /// filled with no message.
        /// </summary>
        protected void SupplierGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            //<Grid Customer Bill>

            try
            {
                // Header, footer and pager items skip this block; only the footer step below
                // applies to them.
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {


                    Telerik.Web.UI.GridDataItem gridEditFormItem = (Telerik.Web.UI.GridDataItem)e.Item;
                    string acct = "";
                    var txtSuppCode = e.Item.FindControl("SupplierCode") as SupplierCheckList;
                    TextBox txtSuppTitle = (TextBox)gridEditFormItem.FindControl("SUPPLIER_DESC");
                    DropDownList VchrType = (DropDownList)gridEditFormItem.FindControl("VchrTypeddl");
                    var txtCCCode = e.Item.FindControl("CostCenterCode") as CostOfCenterCheckList;
                    TextBox txtCCTitle = (TextBox)gridEditFormItem.FindControl("COC_DESC");
                    TextBox InvSupp = (TextBox)gridEditFormItem.FindControl("InvSupp");
                    RadDatePicker SuppInvDt = (RadDatePicker)gridEditFormItem.FindControl("SuppInvDt");
                    RadNumericTextBox grossamtTb = (RadNumericTextBox)gridEditFormItem.FindControl("grossamtTb");
                    RadNumericTextBox SalesTaxTb = (RadNumericTextBox)gridEditFormItem.FindControl("SalesTaxTb");
                    RadNumericTextBox DISCAmttb = (RadNumericTextBox)gridEditFormItem.FindControl("ID_DISC_AMT");
                    RadNumericTextBox DiscountTb = (RadNumericTextBox)gridEditFormItem.FindControl("DiscountTb");
                    TextBox NarrTb = (TextBox)gridEditFormItem.FindControl("NarrTb");
                    RadNumericTextBox NetAmtTb = (RadNumericTextBox)gridEditFormItem.FindControl("NetAmtTb");
                    // ItemIndex picks the session row directly, so the table must be in grid
                    // order.
                    DataTable dtCurrentTable = (DataTable)Session["CustomerBill"];

                    if (dtCurrentTable.Rows.Count > 0)
                    {
                        // Empty text stands for DBNull; only present values are shown and added to
                        // the total, so a null amount adds nothing to the footer.
                        string salesamtamt = dtCurrentTable.Rows[e.Item.ItemIndex]["ID_NETAMT"].ToString();
                        if (salesamtamt != "")
                        {
                            NetAmtTb.Text = salesamtamt;
                            totalNetAmt += Convert.ToDecimal(salesamtamt);
                        }
                        string Supptitle = dtCurrentTable.Rows[e.Item.ItemIndex]["CST_TITLE"].ToString();
                        if (Supptitle != "")
                        {
                            txtSuppTitle.Text = Supptitle;
                        }
                        // The row's stored voucher type, used below as the view filter.
                        acct = dtCurrentTable.Rows[e.Item.ItemIndex]["IM_VCHR_TYPE"].ToString();
                        string Suppcode = dtCurrentTable.Rows[e.Item.ItemIndex]["IM_CUST_CODE"].ToString();
                        if (Suppcode != "")
                        {
                            txtSuppCode.Text = Suppcode;
                        }
                        string cccode = dtCurrentTable.Rows[e.Item.ItemIndex]["IM_COSTCNTR_CODE"].ToString();
                        if (cccode != "")
                        {
                            txtCCCode.Text = cccode;
                        }
                        string cctitle = dtCurrentTable.Rows[e.Item.ItemIndex]["CC_DESC"].ToString();
                        if (cctitle != "")
                        {
                            txtCCTitle.Text = cctitle;
                        }
                        string supcode = dtCurrentTable.Rows[e.Item.ItemIndex]["IM_NO"].ToString();
                        if (supcode != "")
                        {
                            InvSupp.Text = supcode;
                        }
                        // Column lookup by name falls back to a case-insensitive match, so "IM_dt"
                        // reaches the IM_DT column.
                        string suppdate = dtCurrentTable.Rows[e.Item.ItemIndex]["IM_dt"].ToString();
                        if (suppdate != "")
                        {
                            SuppInvDated = Convert.ToDateTime(dtCurrentTable.Rows[e.Item.ItemIndex]["IM_dt"].ToString());
                            SuppInvDt.SelectedDate = SuppInvDated;
                        }
                        string grossamt = dtCurrentTable.Rows[e.Item.ItemIndex]["ID_GROSSAMT"].ToString();
                        if (grossamt != "")
                        {
                            grossamtTb.Text = grossamt;
                            totalAmt += Convert.ToDecimal(grossamt);
                        }
                        string salesamt = dtCurrentTable.Rows[e.Item.ItemIndex]["ID_SALESTAX_AMT"].ToString();
                        if (salesamt != "")
                        {
                            SalesTaxTb.Text = salesamt;
                            totalSalAmt += Convert.ToDecimal(salesamt);
                        }
                        string discamt = dtCurrentTable.Rows[e.Item.ItemIndex]["ID_DISC_AMT"].ToString();
                        if (discamt != "")
                        {
                            DiscountTb.Text = discamt;
                            totaldiscAmt += Convert.ToDecimal(discamt);
                        }                        
                        string narr = dtCurrentTable.Rows[e.Item.ItemIndex]["ID_NARR"].ToString();
                        if (narr != "")
                        {
                            NarrTb.Text = narr;
                        }                        
                    }

                    DataSet ds = new DataSet();
                    // One voucher type query per bound row, for the current user and company.
                    ds = (DataSet)Supp.GetVoucherType(UsrID, CompanyCode).GetMaster();
                    ds.Tables[0].DefaultView.RowFilter = "VT_CODE = '" + acct + "'";
                    DataTable dt = ds.Tables[0].DefaultView.ToTable();
                    if (ds != null)
                    {
                        // Bound from the whole DataSet, whose first table is the one just queried,
                        // so the list offers every type that query returned.
                        VchrType.DataSource = ds;
                        VchrType.DataTextField = "VT_CODE";
                        VchrType.DataValueField = "VT_CODE";
                        VchrType.DataBind();
                    }

                }

                // Runs on every ItemDataBound call; once the footer item exists its labels get the
                // totals accumulated so far, so after binding it shows the sums of all rows bound
                // in this request.
                foreach (GridItem gridItemFooter in GridCustomerBill.MasterTableView.GetItems(GridItemType.Footer))
                {
                    GridFooterItem item = (GridFooterItem)gridItemFooter;
                    Label lblGrossAmt = (Label)item["ID_GROSSAMT"].FindControl("lblExclSaleAmt");
                    lblGrossAmt.Text = totalAmt.ToString();
                    Label lblSalesAmt = (Label)item["ID_SALESTAX_AMT"].FindControl("lblSalesAmt");
                    lblSalesAmt.Text = totalSalAmt.ToString();
                    Label lblDiscAmt = (Label)item["ID_DISC_AMT"].FindControl("lblDiscountAmt");
                    lblDiscAmt.Text = totaldiscAmt.ToString();
                    Label lblNetAmt = (Label)item["ID_NETAMT"].FindControl("lblNetAmt");
                    lblNetAmt.Text = totalNetAmt.ToString();

                }
            }
            catch (Exception)
            {

            }

            //</Grid Customer Bill>
        }


        /// <summary>
        /// Same role for credit voucher rows: binds the nature list, fills code, title, amount and
        /// narration from the "CreditVchr" session row at the item's index, adds the gross to
        /// totalGrossAmt and writes the footer. Exceptions are caught and dropped.
        /// </summary>
        protected void DebitGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            //<Grid Credit Voucher>

            try
            {
                if (e.Item is Telerik.Web.UI.GridDataItem)
                {


                    Telerik.Web.UI.GridDataItem gridEditFormItem = (Telerik.Web.UI.GridDataItem)e.Item;
                    var txtSuppCode = e.Item.FindControl("SupplierCode") as SupplierCheckList;
                    TextBox txtSuppTitle = (TextBox)gridEditFormItem.FindControl("SUPPLIER_DESC");
                    DropDownList VchrType = (DropDownList)gridEditFormItem.FindControl("VchrTypeddl");
                    DropDownList DebitType = (DropDownList)gridEditFormItem.FindControl("DebitType");
                    var txtCCCode = e.Item.FindControl("CostCenterCode") as CostOfCenterCheckList;
                    TextBox txtCCTitle = (TextBox)gridEditFormItem.FindControl("COC_DESC");
                    RadNumericTextBox grossamtTb = (RadNumericTextBox)gridEditFormItem.FindControl("grossamtTb");
                    TextBox NarrTb = (TextBox)gridEditFormItem.FindControl("NarrTb");
                    TextBox VchrNumTb = (TextBox)gridEditFormItem.FindControl("VchrNumTb");

                    string acct = "";

                    //<Ddl Nature>
                    IEnvelope Natureobj = new iSherp_Core.Envelope();
                    // The nature list is fetched once per bound row; it fills the DebitType
                    // dropdown that CredeitVchrsave reads.
                    Natureobj = Supp.SearchbyCode();
                    DataSet Naturelist = (DataSet)Natureobj.GetMaster();
                    if (Naturelist != null)
                    {
                        DebitType.DataSource = Naturelist;
                        DebitType.DataTextField = "DCN_DESC";
                        DebitType.DataValueField = "DCN_CODE";
                        DebitType.DataBind();
                    }
                    //</Ddl Nature>
                    DataTable dt = (DataTable)Session["CreditVchr"];
                    // This handler checks the table for null instead of counting its rows.
                    if (dt !=null)
                    {
                        // The gross is added to the footer total here and copied into the amount
                        // box a few steps further down.
                        string salesamt = dt.Rows[e.Item.ItemIndex]["DND_GROSSAMT"].ToString();
                        if (salesamt != "")
                        {
                            totalGrossAmt += Convert.ToDecimal(salesamt);
                        }
                        string Supptitle = dt.Rows[e.Item.ItemIndex]["CST_TITLE"].ToString();
                        if (Supptitle != "")
                        {
                            txtSuppTitle.Text = Supptitle;
                        }
                        acct = dt.Rows[e.Item.ItemIndex]["DNM_VCHR_TYPE"].ToString();
                        string Suppcode = dt.Rows[e.Item.ItemIndex]["DND_CUST_CODE"].ToString();
                        if (Suppcode != "")
                        {
                            txtSuppCode.Text = Suppcode;
                        }

                        string grossamt = dt.Rows[e.Item.ItemIndex]["DND_GROSSAMT"].ToString();
                        if (grossamt != "")
                        {
                            grossamtTb.Text = grossamt;
                        }
                        string narr = dt.Rows[e.Item.ItemIndex]["DND_DESC"].ToString();
                        if (narr != "")
                        {
                            NarrTb.Text = narr;
                        }
                    }

                    // Voucher types are queried and bound the same way as in the bill grid, once
                    // per row.
                    DataSet ds = new DataSet();
                    ds = (DataSet)Supp.GetVoucherType(UsrID, CompanyCode).GetMaster();
                    ds.Tables[0].DefaultView.RowFilter = "VT_CODE = '" + acct + "'";
                    DataTable dttype = ds.Tables[0].DefaultView.ToTable();
                    if (ds != null)
                    {
                        VchrType.DataSource = ds;
                        VchrType.DataTextField = "VT_CODE";
                        VchrType.DataValueField = "VT_CODE";
                        VchrType.DataBind();
                    }

                }

                // Writes the running gross total into the voucher footer label each time an item
                // is bound.
                foreach (GridItem gridItemFooter in GridCreditVchr.MasterTableView.GetItems(GridItemType.Footer))
                {
                    GridFooterItem item = (GridFooterItem)gridItemFooter;
                    Label lblGrossAmt = (Label)item["DND_GROSSAMT"].FindControl("lblGrossAmt");
                    lblGrossAmt.Text = totalGrossAmt.ToString();

                }
            }
            catch (Exception)
            {

            }

            //</Grid Credit Voucher>
        }

        /// <summary>
        /// Adds a blank row to the grid chosen by the tab index and enables Save, because new rows
        /// reach the database only through TopSave_Click.
        /// </summary>
        protected void InsertRowBtn_Click(object sender, EventArgs e)
        {
            lblMessage.Text = string.Empty;
            imgerror.Visible = false;
            AddNewRowToGrid(index);
            UXUtilities.Enable_SaveTopControl(TopControl);
        }

        /// <summary>
        /// For index 0 appends an InsertRow bill row with default values to the session table, or
        /// builds a fresh table through initialRow when it has no rows; for index 1 does the same
        /// for vouchers with an inline schema. Any exception is logged and shown.
        /// </summary>
        private void AddNewRowToGrid(int index)
        {
            DataRow drCurrentRow,dr;
            try
            {
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;
                // Tab 0 is the customer bill grid.
                if (index == 0)
                {
                    dtCurrentTable = (DataTable)Session["CustomerBill"];
                    drCurrentRow = null;

                    drCurrentRow = dtCurrentTable.NewRow();
                    drCurrentRow["Status"] = "InsertRow";
                    // A loaded table with rows must already have every column set below; assigning
                    // a column the table lacks throws and ends in the catch.
                    if (dtCurrentTable != null && dtCurrentTable.Rows.Count > 0)
                    {
                        int rowcount = dtCurrentTable.Rows.Count;
                        // Numbering continues from the row count, keeping lblRowNumber equal to
                        // position plus one. Example: with four rows present the new row gets 5
                        // and is shown at ItemIndex 4.
                        drCurrentRow["lblRowNumber"] = rowcount + 1;
                        drCurrentRow["IM_CUST_CODE"] = string.Empty;
                        drCurrentRow["CST_TITLE"] = string.Empty;
                        drCurrentRow["IM_VCHR_TYPE"] = string.Empty;
                        drCurrentRow["IM_COSTCNTR_CODE"] = string.Empty;
                        drCurrentRow["CC_DESC"] = string.Empty;
                        // Header date stored as short date text and converted by the DateTime
                        // column; SelectedDate must have a value, which GridWork always sets.
                        drCurrentRow["IM_DT"] = DatePickr.SelectedDate.Value.ToShortDateString();
                        drCurrentRow["IM_NO"] = string.Empty;
                        // Amounts start at zero so footer sums and wf_Calculateamt read numbers
                        // rather than DBNull.
                        drCurrentRow["ID_GROSSAMT"] = 0.00;
                        drCurrentRow["ID_SALESTAX_AMT"] = 0.00;
                        drCurrentRow["ID_DISC_AMT"] = 0.00;                         
                        drCurrentRow["ID_NETAMT"] = 0.00;
                        // Each new row starts with the header narration.
                        drCurrentRow["ID_NARR"] = NarrationTb.Text;
                        drCurrentRow["ID_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drCurrentRow["IM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drCurrentRow["ID_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drCurrentRow["IM_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drCurrentRow["ID_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drCurrentRow["IM_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drCurrentRow["ID_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drCurrentRow["IM_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drCurrentRow["ID_DISC_RATE"] = 0.00;
                        drCurrentRow["IM_CURR_CODE"] = string.Empty;
                        drCurrentRow["IM_DOCTYPE"] = string.Empty;
                        drCurrentRow["IM_CUST_TYPE"] = string.Empty;
                        drCurrentRow["ID_PRD_CODE"] = string.Empty;
                        drCurrentRow["ID_UNIT_CODE"] = string.Empty;
                        drCurrentRow["ID_QTY"] = 0.00;
                        drCurrentRow["ID_QTY_RTN"] = 0.00;
                        drCurrentRow["ID_RATE"] = 0.00;
                        drCurrentRow["ID_DISC_TYPE"] = string.Empty;
                        drCurrentRow["ID_EXCISEDUTYRATE"] = 0.00;
                        drCurrentRow["ID_EXCISEDUTYAMT"] = 0.00;
                        drCurrentRow["ID_CUSTOMDUTY_RATE"] = 0.00;
                        drCurrentRow["ID_CUSTOMDUTY_AMT"] = 0.00;
                        drCurrentRow["ID_SETOFF_AMT"] = 0.00;
                        drCurrentRow["ID_SALESTAX_RATE"] = 0.00;
                        drCurrentRow["ID_COSTCNTR_CODE"] = string.Empty;
                        drCurrentRow["ID_VAL_EXCLUD_STAX"] = 0.00;
                        drCurrentRow["ID_FRGTCHRG"] = 0.00;
                        drCurrentRow["ID_CED_UNITRATE"] = 0.00;
                        drCurrentRow["ID_CED_RULE"] = string.Empty;
                        drCurrentRow["ID_TOTAL_COSTING"] = 0.00;
                        drCurrentRow["ID_TAXABLE_AMT"] = 0.00;
                        drCurrentRow["ID_SALESTAX_TYPE"] = string.Empty;
                        drCurrentRow["ID_SRVCCHRG"] = 0.00;
                        drCurrentRow["ID_LOADCHRG"] = 0.00;
                        drCurrentRow["ID_PACKCHRG"] = 0.00;
                        drCurrentRow["ID_SPEXCSDUTY_RATE"] = 0.00;
                        drCurrentRow["ID_SPEXCSDUTY_AMT"] = 0.00;
                        drCurrentRow["ID_SED_UNITRATE"] = 0.00;
                        drCurrentRow["ID_SED_RULE"] = string.Empty;
                        drCurrentRow["ID_ANALYSIS1"] = string.Empty;
                        drCurrentRow["ID_ANALYSIS5"] = string.Empty;
                        drCurrentRow["ID_ANALYSIS2"] = string.Empty;
                        drCurrentRow["ID_ANALYSIS3"] = string.Empty;
                        drCurrentRow["ID_ANALYSIS4"] = string.Empty;
                        drCurrentRow["ID_WHTRATE"] = 0.00;
                        drCurrentRow["ID_PARTY_CODE"] = string.Empty;
                        // Flag 1 matches the opening balance flag written at save.
                        drCurrentRow["IM_OPENBAL_TAG"] = 1;
                        drCurrentRow["IM_CREATEDBY"] = string.Empty;
                        drCurrentRow["IM_CREATEDWHEN"] = DateTime.Now;
                        dtCurrentTable.Rows.Add(drCurrentRow);
                        // Stored back and rebound so the new row appears and the cell handlers can
                        // find it by lblRowNumber.
                        Session["CustomerBill"] = dtCurrentTable;
                        GridCustomerBill.DataSource = dtCurrentTable;
                        GridCustomerBill.DataBind();
                    }
                    else
                    {
                        // An empty table is replaced, with initialRow defining every column
                        // itself.
                        initialRow();
                    }

                }
                else if (index == 1)
                {
                    // Tab 1 is the credit voucher grid.
                    DataTable dt = (DataTable)Session["CreditVchr"];
                    DataRow drcurrent = null;
                    int rowcount = dt.Rows.Count;
                    drcurrent = dt.NewRow();
                    DataTable dtCurrentTable2 = new DataTable();

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Voucher defaults; the InsertRow status makes CredeitVchrsave insert the
                        // row with a new number.
                        drcurrent["Status"] = "InsertRow";
                        drcurrent["lblRowNumber"] = rowcount + 1;
                        drcurrent["DND_CUST_CODE"] = string.Empty;
                        drcurrent["CST_TITLE"] = string.Empty;
                        drcurrent["DNM_VCHR_TYPE"] = string.Empty;
                        drcurrent["DND_CC_CODE"] = string.Empty;
                        drcurrent["DND_GROSSAMT"] = 0.00;
                        drcurrent["DNM_PACK_SENT"] = 0.00;
                        drcurrent["DND_DESC"] = NarrationTb.Text;
                        drcurrent["DND_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drcurrent["DNM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drcurrent["DND_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drcurrent["DNM_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drcurrent["DND_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drcurrent["DNM_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drcurrent["DND_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drcurrent["DNM_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drcurrent["DND_TRANSNO"] = 0;
                        drcurrent["DNM_NO"] = string.Empty;
                        drcurrent["DND_NO"] = string.Empty;                        
                        drcurrent["DND_DRCRNT_TYPE"] = string.Empty;
                        drcurrent["DNM_DOCTYPE"] = string.Empty;
                        drcurrent["DND_STAX_TYPE"] = string.Empty;
                        drcurrent["DNM_TYPE"] = string.Empty;
                        drcurrent["DND_TYPE"] = 0.00;
                        drcurrent["DND_DCN_GL_ACC_CODE"] = 0.00;
                        drcurrent["DND_CUST_TYPE"] = string.Empty;
                        drcurrent["DND_STAX_ACC"] = string.Empty;
                        drcurrent["DND_STAX_RATE"] = 0.00;
                        drcurrent["DND_STAX_AMT"] = 0.00;
                        drcurrent["DND_VAL_EXCLUD_STAX"] = 0.00;
                        drcurrent["DND_TAXABLE_AMT"] = 0.00;
                        drcurrent["DND_STAX_SETOFF"] = 0.00;
                        drcurrent["DND_SED_ACC"] = string.Empty;
                        drcurrent["DND_SED_TYPE"] = string.Empty;
                        drcurrent["DND_SED_RATE"] = 0.00; 
                        drcurrent["DND_SED_AMT"] = 0.00;
                        drcurrent["DND_NET_AMT"] = 0.00;
                        drcurrent["DNM_AMOUNT"] = 0.00;
                        drcurrent["DND_SETOFF_AMT"] = 0.00;
                        drcurrent["DND_SETOFF_TAG"] = string.Empty;
                        drcurrent["DND_PARTY_CODE"] = string.Empty;
                        drcurrent["DNM_CURR_CODE"] = string.Empty;
                        drcurrent["DNM_DT"] = DateTime.Now;
                        drcurrent["DNM_CUST_CODE"] = string.Empty;
                        drcurrent["DNM_CUST_TYPE"] = string.Empty;
                        drcurrent["DNM_PST_TAG"] = string.Empty;
                        drcurrent["DNM_VER_TAG"] = string.Empty;
                        drcurrent["DNM_TRANS_TAG"] = string.Empty;
                        drcurrent["DNM_PACK_RECVD"] = 0.00;
                        dt.Rows.Add(drcurrent);
                        Session["CreditVchr"] = dt;
                        GridCreditVchr.DataSource = dt;
                        GridCreditVchr.DataBind();
                    }                    
                    else
                    {
                        #region Datatable Datacolumns
                        // With no voucher rows, a full voucher schema is built here so a first row
                        // can be added even when the query returned nothing.
                        dt = null;
                        DataTable dtCurrentTable1 = new DataTable();
                        DataRow drcurrent1 = null;
                        dtCurrentTable1.Columns.Add(new DataColumn("lblRowNumber", typeof(int)));
                        dtCurrentTable1.Columns.Add(new DataColumn("Status", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_CUST_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("CST_TITLE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_VCHR_TYPE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_CC_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_GROSSAMT", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_DESC", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_VCHR_NO", typeof(string)));
                       
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_CO_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_CO_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_SITE_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_SITE_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_PERIOD", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_PERIOD", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_YEAR", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_YEAR", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_NO", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_TRANSNO", typeof(decimal)));

                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_NO", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_DRCRNT_TYPE", typeof(string)));
                       
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_DOCTYPE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_STAX_TYPE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_TYPE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_TYPE", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_DCN_GL_ACC_CODE", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_CUST_TYPE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_STAX_ACC", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_STAX_RATE", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_STAX_AMT", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_VAL_EXCLUD_STAX", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_TAXABLE_AMT", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_STAX_SETOFF", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_SED_ACC", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_SED_TYPE", typeof(string))); 
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_SED_RATE", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_SED_AMT", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_NET_AMT", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_SETOFF_AMT", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_SETOFF_TAG", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_PARTY_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_CURR_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_DT", typeof(DateTime)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_CUST_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_CUST_TYPE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_AMOUNT", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_PST_TAG", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_VER_TAG", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_TRANS_TAG", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_PACK_SENT", typeof(decimal)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_PACK_RECVD", typeof(decimal)));
                        #endregion
                        drcurrent1 = dtCurrentTable1.NewRow();
                        // The first row of a fresh table is numbered 1 to match ItemIndex 0.
                        drcurrent1["lblRowNumber"] = 1;
                        drcurrent1["Status"] = "InsertRow";
                        drcurrent1["DND_CUST_CODE"] = string.Empty;
                        drcurrent1["CST_TITLE"] = string.Empty;
                        drcurrent1["DNM_VCHR_TYPE"] = string.Empty;
                        drcurrent1["DND_CC_CODE"] = string.Empty;
                        drcurrent1["DND_GROSSAMT"] = 0.00;
                        drcurrent1["DND_DESC"] = NarrationTb.Text;
                        drcurrent1["DNM_VCHR_NO"] = "";
                        drcurrent1["DND_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drcurrent1["DNM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drcurrent1["DND_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drcurrent1["DNM_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drcurrent1["DND_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drcurrent1["DNM_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drcurrent1["DND_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drcurrent1["DNM_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drcurrent1["DND_TRANSNO"] = 0;
                        drcurrent1["DNM_NO"] = string.Empty;
                        drcurrent1["DND_NO"] = string.Empty;
                        drcurrent1["DND_DRCRNT_TYPE"] = string.Empty;
                        drcurrent1["DNM_DOCTYPE"] = string.Empty;
                        drcurrent1["DND_STAX_TYPE"] = string.Empty;
                        drcurrent1["DNM_TYPE"] = string.Empty;
                        drcurrent1["DND_TYPE"] = 0.00;
                        drcurrent1["DND_DCN_GL_ACC_CODE"] = 0.00;
                        drcurrent1["DND_CUST_TYPE"] = string.Empty;
                        drcurrent1["DND_STAX_ACC"] = string.Empty;
                        drcurrent1["DND_STAX_RATE"] = 0.00;
                        drcurrent1["DND_STAX_AMT"] = 0.00;
                        drcurrent1["DND_VAL_EXCLUD_STAX"] = 0.00;
                        drcurrent1["DND_TAXABLE_AMT"] = 0.00;
                        drcurrent1["DND_STAX_SETOFF"] = 0.00;
                        drcurrent1["DND_SED_ACC"] = string.Empty;
                        drcurrent1["DND_SED_TYPE"] = string.Empty;
                        drcurrent1["DND_SED_RATE"] = 0.00;
                        drcurrent1["DND_SED_AMT"] = 0.00;
                        drcurrent1["DND_NET_AMT"] = 0.00;
                        drcurrent["DNM_AMOUNT"] = 0.00;
                        drcurrent1["DND_SETOFF_AMT"] = 0.00;
                        drcurrent1["DND_SETOFF_TAG"] = string.Empty;
                        drcurrent1["DND_PARTY_CODE"] = string.Empty;
                        drcurrent1["DNM_CURR_CODE"] = string.Empty;
                        drcurrent1["DNM_DT"] = DateTime.Now;
                        drcurrent1["DNM_CUST_CODE"] = string.Empty;
                        drcurrent1["DNM_CUST_TYPE"] = string.Empty;
                        drcurrent1["DNM_PST_TAG"] = string.Empty;
                        drcurrent1["DNM_VER_TAG"] = string.Empty;
                        drcurrent1["DNM_TRANS_TAG"] = string.Empty;
                        drcurrent1["DNM_PACK_SENT"] = 0.00;
                        drcurrent1["DNM_PACK_RECVD"] = 0.00;

                        dtCurrentTable1.Rows.Add(drcurrent1);
                        // Replaces the session table with the new one holding the single row.
                        Session["CreditVchr"] = dtCurrentTable1;

                        GridCreditVchr.DataSource = dtCurrentTable1;
                        GridCreditVchr.DataBind();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown in the message label with the error icon.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Builds an empty bill table with the columns the grid, the cell handlers and the save
        /// code read, adds one InsertRow row numbered 1 with zero amounts and header defaults, and
        /// makes it both the grid source and the "CustomerBill" session table.
        /// </summary>
        private void initialRow()
        {
            dtCurrentTable = null;
            if (dtCurrentTable == null)
            {
                DataTable dt = new DataTable();
                DataRow drcurrent = null;
                dt.Columns.Add(new DataColumn("lblRowNumber", typeof(int)));
                dt.Columns.Add(new DataColumn("Status", typeof(string)));
                // BD_STSP_AMT and BD_TAXABLE_AMT are read and written by wf_Calculateamt;
                // IM_CREDITDAYS near the end is written by CreditDaysTb_TextChanged.
                dt.Columns.Add(new DataColumn("BD_STSP_AMT", typeof(decimal)));
                dt.Columns.Add(new DataColumn("BD_TAXABLE_AMT", typeof(decimal)));
                dt.Columns.Add(new DataColumn("IM_CUST_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("CST_TITLE", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_VCHR_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_COSTCNTR_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_DT", typeof(DateTime)));
                dt.Columns.Add(new DataColumn("IM_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_GROSSAMT", typeof(double)));
                dt.Columns.Add(new DataColumn("ID_SALESTAX_AMT", typeof(double)));
                dt.Columns.Add(new DataColumn("ID_DISC_AMT", typeof(double)));
                dt.Columns.Add(new DataColumn("ID_TRANSNO", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_NETAMT", typeof(double)));
                dt.Columns.Add(new DataColumn("ID_NARR", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_CO_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_CO_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_SITE_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_SITE_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_PERIOD", typeof(decimal)));
                dt.Columns.Add(new DataColumn("IM_PERIOD", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_YEAR", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_YEAR", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_NO", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_DISC_RATE", typeof(decimal)));
                dt.Columns.Add(new DataColumn("IM_CURR_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_DOCTYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_CUST_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_PRD_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_UNIT_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_QTY", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_QTY_RTN", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_RATE", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_DISC_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_EXCISEDUTYRATE", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_EXCISEDUTYAMT", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_CUSTOMDUTY_RATE", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_CUSTOMDUTY_AMT", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_SETOFF_AMT", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_SALESTAX_RATE", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_COSTCNTR_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_VAL_EXCLUD_STAX", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_FRGTCHRG", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_CED_UNITRATE", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_CED_RULE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_TOTAL_COSTING", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_TAXABLE_AMT", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_SALESTAX_TYPE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_SRVCCHRG", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_LOADCHRG", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_PACKCHRG", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_SPEXCSDUTY_RATE", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_SPEXCSDUTY_AMT", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_SED_UNITRATE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_SED_RULE", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_ANALYSIS1", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_ANALYSIS5", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_ANALYSIS2", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_ANALYSIS3", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_ANALYSIS4", typeof(string)));
                dt.Columns.Add(new DataColumn("ID_WHTRATE", typeof(decimal)));
                dt.Columns.Add(new DataColumn("ID_PARTY_CODE", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_OPENBAL_TAG", typeof(Int16)));
                dt.Columns.Add(new DataColumn("IM_CREATEDBY", typeof(string)));
                dt.Columns.Add(new DataColumn("IM_CREATEDWHEN", typeof(DateTime)));
                dt.Columns.Add(new DataColumn("IM_CREDITDAYS", typeof(decimal)));
                drcurrent = dt.NewRow();
                drcurrent["lblRowNumber"] = 1;
                drcurrent["Status"] = "InsertRow";
                drcurrent["IM_CUST_CODE"] = string.Empty;
                drcurrent["CST_TITLE"] = string.Empty;
                drcurrent["IM_VCHR_TYPE"] = string.Empty;
                drcurrent["IM_COSTCNTR_CODE"] = string.Empty;
                drcurrent["CC_DESC"] = string.Empty;
                // Needs the header date to be set, as in AddNewRowToGrid.
                drcurrent["IM_DT"] = DatePickr.SelectedDate.Value.ToShortDateString();
                drcurrent["IM_NO"] = string.Empty;
                drcurrent["ID_GROSSAMT"] = 0.00;
                drcurrent["ID_SALESTAX_AMT"] = 0.00;
                drcurrent["ID_DISC_AMT"] = 0.00;                 
                drcurrent["ID_NETAMT"] = 0.00;
                drcurrent["ID_NARR"] = NarrationTb.Text;
                drcurrent["ID_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                drcurrent["IM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                drcurrent["ID_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                drcurrent["IM_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                drcurrent["ID_PERIOD"] = UXUtilities.Curr_Per.ToString();
                drcurrent["IM_PERIOD"] = UXUtilities.Curr_Per.ToString();
                drcurrent["ID_YEAR"] = UXUtilities.Curr_Year.ToString();
                drcurrent["IM_YEAR"] = UXUtilities.Curr_Year.ToString();
                drcurrent["ID_DISC_RATE"] = 0.00;
                drcurrent["IM_CURR_CODE"] = string.Empty;
                drcurrent["IM_DOCTYPE"] = string.Empty;
                drcurrent["IM_CUST_TYPE"] = string.Empty;
                drcurrent["ID_PRD_CODE"] = string.Empty;
                drcurrent["ID_UNIT_CODE"] = string.Empty;
                drcurrent["ID_QTY"] = 0.00;
                drcurrent["ID_QTY_RTN"] = 0.00;
                drcurrent["ID_RATE"] = 0.00;
                drcurrent["ID_DISC_TYPE"] = string.Empty;
                drcurrent["ID_EXCISEDUTYRATE"] = 0.00;
                drcurrent["ID_EXCISEDUTYAMT"] = 0.00;
                drcurrent["ID_CUSTOMDUTY_RATE"] = 0.00;
                drcurrent["ID_CUSTOMDUTY_AMT"] = 0.00;
                drcurrent["ID_SETOFF_AMT"] = 0.00;
                drcurrent["ID_SALESTAX_RATE"] = 0.00;
                drcurrent["ID_COSTCNTR_CODE"] = string.Empty;
                drcurrent["ID_VAL_EXCLUD_STAX"] = 0.00;
                drcurrent["ID_FRGTCHRG"] = 0.00;
                drcurrent["ID_CED_UNITRATE"] = 0.00;
                drcurrent["ID_CED_RULE"] = string.Empty;
                drcurrent["ID_TOTAL_COSTING"] = 0.00;
                drcurrent["ID_TAXABLE_AMT"] = 0.00;
                drcurrent["ID_SALESTAX_TYPE"] = string.Empty;
                drcurrent["ID_SRVCCHRG"] = 0.00;
                drcurrent["ID_LOADCHRG"] = 0.00;
                drcurrent["ID_PACKCHRG"] = 0.00;
                drcurrent["ID_SPEXCSDUTY_RATE"] = 0.00;
                drcurrent["ID_SPEXCSDUTY_AMT"] = 0.00;
                drcurrent["ID_SED_UNITRATE"] = string.Empty;
                drcurrent["ID_SED_RULE"] = string.Empty;
                drcurrent["ID_ANALYSIS1"] = string.Empty;
                drcurrent["ID_ANALYSIS5"] = string.Empty;
                drcurrent["ID_ANALYSIS2"] = string.Empty;
                drcurrent["ID_ANALYSIS3"] = string.Empty;
                drcurrent["ID_ANALYSIS4"] = string.Empty;
                drcurrent["ID_WHTRATE"] = 0.00;
                drcurrent["ID_PARTY_CODE"] = string.Empty;
                drcurrent["IM_OPENBAL_TAG"] = 1;
                drcurrent["IM_CREATEDBY"] = string.Empty;
                drcurrent["IM_CREATEDWHEN"] = DateTime.Now;
                dt.Rows.Add(drcurrent);
                // The field and the session both end up holding this table.
                dtCurrentTable = dt;
                GridCustomerBill.DataSource = dtCurrentTable;
                GridCustomerBill.DataBind();
                Session["CustomerBill"] = dt;
            }
        }

        #region Create Supplier Bill Number
        /// <summary>
        /// Returns the number for a new document of the given code. Settings come from the first
        /// row of the numbering lookup: auto flag, mask, prefix, period-wise flag and type code.
        /// With auto numbering wf_GetNewNo computes the next number; otherwise a zero-padded
        /// candidate is built and checked by ValidateBillno. Any exception, such as an empty
        /// settings table, is logged and the value reached so far is returned, initially "0".
        /// </summary>
        private string CreateBillNumber(string docno)
        {
            string Remainderstring = "0";
            string BillNo = null;
            try
            {

                DataSet BillAutoGeneration = bil.GetBillAutoGen(docno, CompanyCode).GetMaster() as DataSet;
                string IsAuto = BillAutoGeneration.Tables[0].Rows[0]["DS_AUTOGEN"].ToString();
                string Mask = BillAutoGeneration.Tables[0].Rows[0]["DSD_MASK"].ToString();
                string Prefix = BillAutoGeneration.Tables[0].Rows[0]["DSD_PREFIX"].ToString();
                string Isperiodwise = BillAutoGeneration.Tables[0].Rows[0]["DS_INITLZONPER"].ToString();
                string DocType = BillAutoGeneration.Tables[0].Rows[0]["DSD_TYPE_CODE"].ToString();

                // Prefix and mask lengths decide the zero padding.
                int LLPrefix = Prefix.Length;
                int LLMask = Mask.Length;
                int width = 0;
                // DS_AUTOGEN "1" selects automatic numbering; any other value builds the candidate
                // here.
                if (IsAuto == "1")
                {
                    Remainderstring = wf_GetNewNo(IsAuto, Mask, Prefix, Isperiodwise, LLPrefix, LLMask, DocType);
                }
                else
                {
                    if (LLPrefix > 0)
                    {
                        // Padding makes prefix plus digits as long as the mask. Example: prefix
                        // length 2 and mask length 8 give width 8 - 1 - 2 = 5, so "0" becomes
                        // "000000" and then the prefix plus "000000".
                        width = LLMask - Remainderstring.Length - LLPrefix;
                         
                        for (int i = 1; i <= width; i++)
                        {
                            Remainderstring = "0" + Remainderstring;
                        }
                        Remainderstring = Prefix + Remainderstring;
                    }
                    // The candidate is checked for existence in the current period or year,
                    // following the period-wise setting.
                    string Value = ValidateBillno(Remainderstring, Isperiodwise);
                    if (Value == "0")
                    {
                        Remainderstring = null;
                    }
                    else if (Value == "1")
                    {
                        Remainderstring = "Duplicate";
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
            return Remainderstring;

        }
        /// <summary>
        /// Finds the highest existing number for the document type, with or without prefix, writes
        /// it into the BillNum box, adds one and pads it. BillNum serves as scratch storage, so
        /// after the call it shows the previous number, not the new one.
        /// </summary>
        private string wf_GetNewNo(string isAuto, string mask, string prefix, string isperiodwise, int ll_prefix, int ll_mask, string DocType)
        {
            string Remainderstring = string.Empty;
            int ll_dataentrylen = 0;

            try
            {
                // Period-wise settings search only the current period first.
                if (isperiodwise == "1")
                {

                    if (!string.IsNullOrEmpty(prefix))
                    {
                        string lastBillNoPrefixPeriod = bil.GetMaximumDoc(CompanyCode, SiteCode, year, per, DocType, prefix);
                        if (!string.IsNullOrEmpty(lastBillNoPrefixPeriod))
                        {
                            Remainderstring = BillNum.Text;
                        }
                        else
                        {
                            BillNum.Text = "";
                            Remainderstring = BillNum.Text;
                        }

                    }
                    else
                    {
                        // Without a prefix, a number found for the period is copied into BillNum
                        // and the result.
                        string lastBillNoPeriod = bil.GetMaximumDocNoPrefix(CompanyCode, SiteCode, year, per, DocType);
                        if (!string.IsNullOrEmpty(lastBillNoPeriod))
                        {
                            if (!string.IsNullOrEmpty(lastBillNoPeriod))
                            {
                                BillNum.Text = lastBillNoPeriod;
                                Remainderstring = BillNum.Text;
                            }
                            else
                            {
                                BillNum.Text = "";
                                Remainderstring = BillNum.Text;
                            }


                        }
                    }
                }

                // The year-wide search runs in every case after the period block. With a prefix it
                // always sets BillNum and the result again, empty when nothing is found; without a
                // prefix it does so only when it finds a number.
                if (!string.IsNullOrEmpty(prefix))
                {
                    string lastBillNoPrefix = bil.GetMaximumDoc(CompanyCode, SiteCode, year, DocType, prefix);
                    if (!string.IsNullOrEmpty(lastBillNoPrefix))
                    {
                        BillNum.Text = lastBillNoPrefix;
                        Remainderstring = BillNum.Text;

                    }
                    else
                    {
                        BillNum.Text = "";
                        Remainderstring = BillNum.Text;

                    }

                }
                else
                {
                    string lastBillNo = bil.GetMaximumDocNoPrefix(CompanyCode, SiteCode, year, DocType);
                    if (!string.IsNullOrEmpty(lastBillNo))
                    {
                        if (!string.IsNullOrEmpty(lastBillNo))
                        {
                            BillNum.Text = lastBillNo;
                            Remainderstring = BillNum.Text;
                        }
                        else
                        {
                            BillNum.Text = "";
                            Remainderstring = BillNum.Text;

                        }

                    }
                }
                
                // No earlier number means counting starts at zero, so the first document gets 1.
                if (string.IsNullOrEmpty(BillNum.Text))
                {
                    Remainderstring = "0";
                    BillNum.Text = "0";
                }

                // The text is parsed as a number, so the stored last number must be plain digits;
                // text that does not parse throws, is logged, and the unincremented text is
                // returned. Example: "41" becomes "42".
                Remainderstring = Convert.ToString(Convert.ToDouble(Remainderstring) + 1);
                // With a prefix, mask length minus prefix length zeros are put in front whatever
                // the digit count; without one no padding is added. Example: prefix "CB", mask
                // length 6, number "42" gives four zeros, "000042", returned as "CB000042".
                if (!string.IsNullOrEmpty(prefix))
                    ll_dataentrylen = ll_mask - ll_prefix;

                for (int i = 1; i <= ll_dataentrylen; i++)
                {
                    Remainderstring = "0" + Remainderstring;

                }

                // An empty prefix leaves the digits unchanged.
                Remainderstring = prefix + Remainderstring;

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
            return Remainderstring;
        }

        /// <summary>
        /// Answers "1" when a bill with this number already exists in the current period, for
        /// period-wise numbering, or in the current year otherwise, and "0" when none does;
        /// exceptions are logged and also give "0".
        /// </summary>
        private string ValidateBillno(string billno, string isPeriodwise)
        {
            string Value = "0";

            bool parentchild = false;

            try
            {
                if (isPeriodwise == "1")
                {
                    parentchild = bil.CountMasterBillPeriod(CompanyCode, SiteCode, year, per, billno);

                }
                else
                {
                    parentchild = bil.CountMasterBillYear(CompanyCode, SiteCode, year, billno);
                }

                if (parentchild == false)
                {

                    Value = "0";
                }

                else
                {
                    Value = "1";

                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }

            return Value;
        }
        #endregion

        //<Grid Customer Bill Functionality>
        protected void SupplierGrid_ItemCreated(object sender, GridItemEventArgs e)
        {
            // ItemCreated runs whenever grid items are rebuilt, including from view state on
            // postback, so the picker events are attached before the picker raises them even when
            // no rebind happens.
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {

                var item2 = e.Item.FindControl("SupplierCode") as SupplierCheckList;
                // Choosing a customer in a row updates its title box and the session row through
                // Supplier_TextChanged.
                item2.setvalue += Supplier_TextChanged;

                var item3 = e.Item.FindControl("CostCenterCode") as CostOfCenterCheckList;
                // Choosing a cost center in a row updates its title box and the session row
                // through CC_CODE_TextChanged.
                item3.setvalue += CC_CODE_TextChanged;

            }
        }

        /// <summary>
        /// Copies a row's picked date into the matching session row and rebinds; a cleared picker,
        /// with no date, leaves the row unchanged.
        /// </summary>
        protected void SuppInvDt_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            RadDatePicker picker = (RadDatePicker)sender;
            DataTable dsSupp = (DataTable)Session["CustomerBill"];
            try
            {
                if (dsSupp != null)
                {
                    if (picker.SelectedDate != null)
                    {
                        // The picker sits in the grid item; its ItemIndex plus one is the
                        // lblRowNumber given by GridWork or AddNewRowToGrid. Example: a picker in
                        // ItemIndex 2 updates the row numbered 3.
                        GridEditableItem editedItem = (GridEditableItem)picker.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["IM_dt"] = picker.SelectedDate;

                            string status = dr["Status"].ToString();
                            // Only loaded rows become Edit_Row; InsertRow rows stay InsertRow so
                            // they are still inserted, and Edit_Row rows stay as they are.
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            // AcceptChanges clears pending state for the whole table, then
                            // SetModified flags this row alone; the save code picks rows by the
                            // Status column, not by RowState.
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = dsSupp;
                            // Rebinding refreshes the controls from the session table, which the
                            // ItemDataBound handler reads.
                            GridCustomerBill.DataSource = dsSupp;
                            GridCustomerBill.DataBind();
                        }
                    }

                }
            }
            catch (Exception exception)
            {
                ErrorLogger.AddError(exception);

            }
        }

        /// <summary>
        /// Writes the typed number into IM_NO of the matching row; empty text is ignored, so the
        /// number cannot be cleared through this box. For an inserted row the save replaces IM_NO
        /// with a generated number, while for an updated row this value is sent as the master
        /// number.
        /// </summary>
        protected void InvSupp_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            DataTable dsSupp = (DataTable)Session["CustomerBill"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["IM_NO"] = txt.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = dsSupp;
                            GridCustomerBill.DataSource = dsSupp;
                            GridCustomerBill.DataBind();
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);

            }
        }

        /// <summary>
        /// Stores the row's selected voucher type in IM_VCHR_TYPE and marks a loaded row Edit_Row
        /// so its master is updated at save.
        /// </summary>
        protected void VchrTypeddl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DropDownList txt = (DropDownList)sender;
                DataTable dsSupp = (DataTable)Session["CustomerBill"];
                string VchrType = txt.SelectedValue;
                if (dsSupp != null)
                {
                    // The dropdown's grid item gives the row number, ItemIndex plus one.
                    GridDataItem editedItem = (GridDataItem)txt.NamingContainer;
                    int index = editedItem.ItemIndex;
                    int s = index + 1;

                    foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                    {
                        dr["IM_VCHR_TYPE"] = VchrType;

                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }
                        dsSupp.AcceptChanges();
                        dr.SetModified();
                        Session["SupCustomerBillplier"] = dsSupp;
                        GridCustomerBill.DataSource = dsSupp;
                        GridCustomerBill.DataBind();
                    }
                }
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
        /// Raised by a row's cost center picker: the title box is set at once, then
        /// UpdateGridChequeCC writes code and title into the session row at the item's
        /// DataSetIndex.
        /// </summary>
        private void CC_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {

                var txt = sender as CostOfCenterCheckList;
                string CCcode = txt.Coa_code;
                string CCTitle = txt.Coa_title;
                var retrieveRow = (GridDataItem)txt.NamingContainer;
                TextBox retrieveCCtitle = (TextBox)retrieveRow.FindControl("COC_DESC");
                retrieveCCtitle.Text = CCTitle;
                var _CK_UsrName = (GridDataItem)txt.BindingContainer;
                // DataSetIndex is the row's position in the data source, which equals ItemIndex
                // while every row is on one page.
                var _CK_UsrId = _CK_UsrName.DataSetIndex;
                UpdateGridChequeCC(CCcode, CCTitle, _CK_UsrId);
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
            }
        }

        /// <summary>
        /// Writes the picked cost center code into IM_COSTCNTR_CODE and its title into CC_DESC of
        /// the row numbered rowindex plus one, marks a loaded row Edit_Row and rebinds.
        /// </summary>
        private void UpdateGridChequeCC(string code, string title, int rowindex)
        {
            try
            {
                DataTable gridTable = (DataTable)Session["CustomerBill"];
                int s = rowindex + 1;
                if (gridTable != null)
                {
                    foreach (DataRow gridRow in gridTable.Select("lblRowNumber=" + s))
                    {
                        gridRow["IM_COSTCNTR_CODE"] = code;
                        gridRow["CC_DESC"] = title;
                        string status = gridRow["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            gridRow["Status"] = "Edit_Row";
                        }
                        gridTable.AcceptChanges();
                        gridRow.SetModified();
                        Session["CustomerBill"] = gridTable;
                        GridCustomerBill.DataSource = gridTable;
                        GridCustomerBill.DataBind();
                        // DataBind clears the selection, so the edited row is selected again by
                        // its position in Items.
                        GridCustomerBill.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Stores the new gross amount, refreshes the gross footer total and recalculates derived
        /// amounts through wf_Calculateamt; empty text is ignored.
        /// </summary>
        protected void grossamtTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox txt = (RadNumericTextBox)sender;
            DataTable dsSupp = (DataTable)Session["CustomerBill"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            // The text is converted by the DataTable to the column's type; text
                            // that cannot be converted throws and is logged.
                            dr["ID_GROSSAMT"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = dsSupp;
                        }
                        // Sums every row; a row whose gross is DBNull makes Convert.ToDecimal
                        // throw, so the footer and recalculation are skipped and only the logged
                        // error remains.
                        foreach (DataRow dr in dsSupp.Select())
                        {
                            totalAmt += Convert.ToDecimal(dr["ID_GROSSAMT"]);
                        }
                        foreach (GridItem gridItemFooter in GridCustomerBill.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem item = (GridFooterItem)gridItemFooter;
                            Label lblGrossAmt = (Label)item["ID_GROSSAMT"].FindControl("lblExclSaleAmt");
                            lblGrossAmt.Text = totalAmt.ToString();
                        }
                        // The grid item index is passed as the table position, the same pairing
                        // rule used throughout.
                        wf_Calculateamt("ID_GROSSAMT", index, dsSupp);


                    }

                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Recomputes a bill row's net and taxable amounts after one amount changes. Gross,
        /// discount, sales tax and BD_STSP_AMT are read from the row at position index, blanks as
        /// 0; the branch named by as_ColName writes the results into the row numbered index plus
        /// one and rebinds. A name matching no branch, as SetOffTb passes, changes nothing.
        /// </summary>
        protected void wf_Calculateamt(string as_ColName, int index, DataTable dtTable)
        {
            int s = index + 1;
            decimal discamt, taxableAmt, salstaxamt, STSamt, GrossAmt;
            string columnName;
            decimal ll_graandosttotal = 0;
            // A preference value of "1" adds sales tax into the taxable amount, any other value
            // leaves it out; a missing preference counts as "0".
            columnName = vchr.GetPrefPerm("06", "APBL", "0000000100");
            if (String.IsNullOrEmpty(columnName))
            {
                columnName = "0";
            }

            // Blank amounts count as 0; the row must still have each column, since reading a
            // missing column throws.
            if (String.IsNullOrEmpty(dtTable.Rows[index]["ID_GROSSAMT"].ToString()))
            {
                GrossAmt = 0;
            }
            else
            {
                GrossAmt = Convert.ToDecimal(dtTable.Rows[index]["ID_GROSSAMT"]);
            }
            if (String.IsNullOrEmpty(dtTable.Rows[index]["ID_DISC_AMT"].ToString()))
            {
                discamt = 0;
            }
            else
            {
                discamt = Convert.ToDecimal(dtTable.Rows[index]["ID_DISC_AMT"]);
            }
            if (String.IsNullOrEmpty(dtTable.Rows[index]["ID_SALESTAX_AMT"].ToString()))
            {
                salstaxamt = 0;
            }
            else
            {
                salstaxamt = Convert.ToDecimal(dtTable.Rows[index]["ID_SALESTAX_AMT"]);
            }
            if (String.IsNullOrEmpty(dtTable.Rows[index]["BD_STSP_AMT"].ToString()))
            {
                STSamt = 0;
            }
            else
            {
                STSamt = Convert.ToDecimal(dtTable.Rows[index]["BD_STSP_AMT"]);
            }

            // Gross change. Example: gross 1000, tax 170, discount 50, BD_STSP_AMT 0 give net 1000
            // + 170 - (50 + 0) = 1120, and with preference "0" a taxable amount of 1000 - 50 =
            // 950.
            if (as_ColName == "ID_GROSSAMT")
            {
                if (columnName == "1")
                    taxableAmt = GrossAmt + salstaxamt - discamt;
                else
                    taxableAmt = GrossAmt - discamt;

                ll_graandosttotal = GrossAmt + salstaxamt - (discamt + STSamt);

                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + s))
                {
                    dr["ID_NETAMT"] = ll_graandosttotal;
                    dr["ID_GROSSAMT"] = taxableAmt;                    
                    Session["CustomerBill"] = dtTable;
                    GridCustomerBill.DataSource = dtTable;
                    GridCustomerBill.DataBind();
                }
            }
            // Discount change: net is gross minus discount plus BD_STSP_AMT plus tax. Example:
            // gross 1000, discount 50, BD_STSP_AMT 0, tax 170 give 1000 - 50 + 0 + 170 = 1120, and
            // with preference "0" BD_TAXABLE_AMT becomes 950.
            if (as_ColName == "ID_DISC_AMT")
            {
                if (columnName == "1")
                    taxableAmt = GrossAmt + salstaxamt - -discamt;
                else
                    taxableAmt = GrossAmt - discamt;

                ll_graandosttotal = GrossAmt - discamt + STSamt;
                ll_graandosttotal += salstaxamt;
                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + s))
                {
                    dr["ID_NETAMT"] = ll_graandosttotal;
                    dr["BD_TAXABLE_AMT"] = taxableAmt;
                    Session["CustomerBill"] = dtTable;
                    GridCustomerBill.DataSource = dtTable;
                    GridCustomerBill.DataBind();
                }
            }
            if (as_ColName == "ID_NETAMT")
            {
                if (columnName == "1")
                    taxableAmt = ll_graandosttotal + STSamt + discamt;
                else
                    taxableAmt = ll_graandosttotal - salstaxamt + STSamt + discamt;

                GrossAmt = discamt + ll_graandosttotal + STSamt - salstaxamt;
                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + s))
                {
                    dr["ID_GROSSAMT"] = GrossAmt;
                    dr["BD_TAXABLE_AMT"] = taxableAmt;
                    Session["CustomerBill"] = dtTable;
                    GridCustomerBill.DataSource = dtTable;
                    GridCustomerBill.DataBind();
                }
            }
            // Sales tax change: net is gross plus tax minus discount and BD_STSP_AMT. Example:
            // gross 1000, tax 200, discount 50, BD_STSP_AMT 0 give 1150; taxable is 1150 with
            // preference "1" and 950 otherwise.
            if (as_ColName == "ID_SALESTAX_AMT")
            {
                if (columnName == "1")
                    taxableAmt = GrossAmt + salstaxamt - discamt;
                else
                    taxableAmt = GrossAmt - discamt;

                ll_graandosttotal = GrossAmt + salstaxamt;
                ll_graandosttotal -= discamt + STSamt;
                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + s))
                {
                    dr["ID_NETAMT"] = ll_graandosttotal;
                    dr["BD_TAXABLE_AMT"] = taxableAmt;
                    dr["ID_DISC_AMT"] = discamt;
                    Session["CustomerBill"] = dtTable;
                    GridCustomerBill.DataSource = dtTable;
                    GridCustomerBill.DataBind();
                }

            }
            if (as_ColName == "BD_STSP_AMT")
            {
                if (columnName == "1")
                    taxableAmt = GrossAmt + salstaxamt - discamt;
                else
                    taxableAmt = GrossAmt - discamt;

                ll_graandosttotal = GrossAmt + salstaxamt - (discamt + STSamt);
                ll_graandosttotal -= discamt + STSamt;

                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + s))
                {
                    dr["ID_NETAMT"] = ll_graandosttotal;
                    dr["BD_TAXABLE_AMT"] = taxableAmt;
                    Session["CustomerBill"] = dtTable;
                    GridCustomerBill.DataSource = dtTable;
                    GridCustomerBill.DataBind();
                }
            }
        }

        /// <summary>
        /// Stores credit days in IM_CREDITDAYS without rebinding. The grid is disabled while the
        /// row changes and enabled again at the end; if the text fails to convert, the error is
        /// shown and logged before that last step, so the grid stays disabled in the response.
        /// </summary>
        protected void CreditDaysTb_TextChanged(object sender, EventArgs e)
        {
            try
            {
                GridCustomerBill.Enabled = false;
                RadNumericTextBox txt = (RadNumericTextBox)sender;
                DataTable dt = (DataTable)Session["CustomerBill"];
                if (dt != null)
                {
                    GridDataItem editedItem = (GridDataItem)txt.NamingContainer;
                    int index = editedItem.ItemIndex;
                    int s = index + 1;
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + s))
                    {
                        // Convert.ToDecimal throws FormatException on empty text, so clearing the
                        // box ends in the catch.
                        dr["IM_CREDITDAYS"] = Convert.ToDecimal(txt.Text);

                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }
                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["CustomerBill"] = dt;

                    }
                }
                GridCustomerBill.Enabled = true;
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
        /// Sets the row's aging date from the choice: "1" takes BD_SUPDELVR_DT, "2" the header
        /// date, "3" BD_SUPPINV_DT, with a fixed constant date when the source date is missing. Any
        /// other choice leaves the aging date as it was, and the choice is always stored in
        /// BD_AGING_TAG.
        /// </summary>
        protected void Agingddl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DropDownList ddl = (DropDownList)sender;
                DataTable dt = (DataTable)Session["CustomerBill"];
                string drpAging = ddl.SelectedValue;
                if (dt != null)
                {
                    GridDataItem editedItem = (GridDataItem)ddl.NamingContainer;
                    int index = editedItem.ItemIndex;
                    int s = index + 1;
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + s))
                    {
                        if (drpAging == "1")
                        {
                            string chqdate = dr["BD_SUPDELVR_DT"].ToString();
                            if (chqdate != "")
                            {
                                deliverydt = Convert.ToDateTime(dr["BD_SUPDELVR_DT"]);
                            }
                            else
                            {
                                deliverydt = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            }

                            var datevalue = deliverydt.Date;
                            dr["BD_AGING_DT"] = deliverydt.Date;
                        }

                        else if (drpAging == "2")
                        {
                            // The header date is copied only when one is set.
                            if (DatePickr.SelectedDate != null)
                                dr["BD_AGING_DT"] = DatePickr.SelectedDate;
                        }

                        else if (drpAging == "3")
                        {
                            if (dr["BD_SUPPINV_DT"].ToString() != "")
                            {
                                Supplierdt = Convert.ToDateTime(dr["BD_SUPPINV_DT"]);
                            }
                            else
                            {
                                Supplierdt = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            }

                            var datevalue = Supplierdt.Date;
                            dr["BD_AGING_DT"] = Supplierdt.Date;
                        }
                        // The chosen value is stored whichever branch ran.
                        dr["BD_AGING_TAG"] = drpAging;

                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }
                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["CustomerBill"] = dt;
                        GridCustomerBill.DataSource = dt;
                        GridCustomerBill.DataBind();
                    }
                }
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
        /// Raised by a row's customer picker: reads code and title, shows the title at once and
        /// writes both into the session row through UpdateGridSuplierCO.
        /// </summary>
        private void Supplier_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var txt = sender as SupplierCheckList;
                string Suppcode = txt.Cstsup_code;
                string Supptitle = txt.Coa_title;

                var retrieveRow = (GridDataItem)txt.NamingContainer;
                TextBox retrieveSupptitle = (TextBox)retrieveRow.FindControl("SUPPLIER_DESC");
                retrieveSupptitle.Text = Supptitle;
                var _CK_UsrName = (GridDataItem)txt.BindingContainer;
                var _CK_UsrId = _CK_UsrName.DataSetIndex;

                UpdateGridSuplierCO(Suppcode, Supptitle, _CK_UsrId, "SUPPLIER_DESC");
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
            }
        }

        /// <summary>
        /// textbx chooses the columns: "SUPPLIER_DESC" writes customer code and title,
        /// "txtStspTitle" writes BD_STSP_ACC and BD_STSP_TITLE, and any other name changes only
        /// Status. Supplier_TextChanged passes "SUPPLIER_DESC".
        /// </summary>
        private void UpdateGridSuplierCO(string code, string title, int rowindex, string textbx)
        {
            try
            {
                DataTable gridTable = (DataTable)Session["CustomerBill"];
                int s = rowindex + 1;
                if (gridTable != null)
                {
                    foreach (DataRow gridRow in gridTable.Select("lblRowNumber=" + s))
                    {
                        if (textbx == "SUPPLIER_DESC")
                        {
                            gridRow["IM_CUST_CODE"] = code;
                            gridRow["CST_TITLE"] = title;
                        }
                        else if (textbx == "txtStspTitle")
                        {
                            gridRow["BD_STSP_ACC"] = code;
                            gridRow["BD_STSP_TITLE"] = title;
                        }

                        string status = gridRow["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            gridRow["Status"] = "Edit_Row";
                        }
                        gridTable.AcceptChanges();
                        gridRow.SetModified();
                        Session["CustomerBill"] = gridTable;
                        GridCustomerBill.DataSource = gridTable;
                        GridCustomerBill.DataBind();
                        // Selects the edited row again after rebinding, by its position in Items.
                        GridCustomerBill.MasterTableView.Items[rowindex].Selected = true;

                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Same flow as the gross handler for sales tax: stores ID_SALESTAX_AMT, refreshes the tax
        /// footer and recalculates net and taxable amounts; empty text is ignored.
        /// </summary>
        protected void SalesTaxTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox txt = (RadNumericTextBox)sender;
            DataTable dsSupp = (DataTable)Session["CustomerBill"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["ID_SALESTAX_AMT"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = dsSupp;
                        }
                        // A DBNull tax in any row throws here, skipping the footer and
                        // recalculation.
                        foreach (DataRow dr in dsSupp.Select())
                        {
                            totalSalAmt += Convert.ToDecimal(dr["ID_SALESTAX_AMT"]);
                        }
                        foreach (GridItem gridItemFooter in GridCustomerBill.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem item = (GridFooterItem)gridItemFooter;
                            Label lblSaleAmt = (Label)item["ID_SALESTAX_AMT"].FindControl("lblSalesAmt");
                            lblSaleAmt.Text = totalSalAmt.ToString();
                            
                        }
                        wf_Calculateamt("ID_SALESTAX_AMT", index, dsSupp);


                    }

                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Same flow for discounts: stores ID_DISC_AMT, refreshes the discount footer and runs the
        /// discount branch of wf_Calculateamt.
        /// </summary>
        protected void DiscountTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox txt = (RadNumericTextBox)sender;
            DataTable dsSupp = (DataTable)Session["CustomerBill"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["ID_DISC_AMT"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = dsSupp;
                        }
                        foreach (DataRow dr in dsSupp.Select())
                        {
                            totaldiscAmt += Convert.ToDecimal(dr["ID_DISC_AMT"]);
                        }
                        foreach (GridItem gridItemFooter in GridCustomerBill.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem item = (GridFooterItem)gridItemFooter;
                            Label lbldiscAmt = (Label)item["ID_DISC_AMT"].FindControl("lblDiscountAmt");
                            lbldiscAmt.Text = totaldiscAmt.ToString();
                        }
                        wf_Calculateamt("ID_DISC_AMT", index, dsSupp);


                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Same flow for BD_STSP_AMT; a table without that column throws on the first write, and
        /// the error is only logged.
        /// </summary>
        protected void STSPTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox txt = (RadNumericTextBox)sender;
            DataTable dsSupp = (DataTable)Session["CustomerBill"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["BD_STSP_AMT"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = dsSupp;
                        }
                        foreach (DataRow dr in dsSupp.Select())
                        {
                            totalSTSPAmt += Convert.ToDecimal(dr["BD_STSP_AMT"]);
                        }
                        foreach (GridItem gridItemFooter in GridCustomerBill.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem item = (GridFooterItem)gridItemFooter;
                            Label lblSTSPAmt = (Label)item["BD_STSP_AMT"].FindControl("lblSTSPAmt");
                            lblSTSPAmt.Text = totalSTSPAmt.ToString();
                        }
                        wf_Calculateamt("BD_STSP_AMT", index, dsSupp);


                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Same flow for net amounts; the net branch of wf_Calculateamt writes gross and
        /// BD_TAXABLE_AMT back into the row.
        /// </summary>
        protected void NetAmtTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox txt = (RadNumericTextBox)sender;
            DataTable dsSupp = (DataTable)Session["CustomerBill"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["ID_NETAMT"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = dsSupp;
                        }
                        foreach (DataRow dr in dsSupp.Select())
                        {
                            totalNetAmt += Convert.ToDecimal(dr["ID_NETAMT"]);
                        }
                        foreach (GridItem gridItemFooter in GridCustomerBill.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem item = (GridFooterItem)gridItemFooter;
                            Label lblNetAmt = (Label)item["ID_NETAMT"].FindControl("lblNetAmt");
                            lblNetAmt.Text = totalNetAmt.ToString();
                        }

                        wf_Calculateamt("ID_NETAMT", index, dsSupp);

                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Stores the row narration in ID_NARR and rebinds; empty text is ignored, so narration
        /// cannot be cleared through this handler.
        /// </summary>
        protected void NarrTb_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            DataTable dsSupp = (DataTable)Session["CustomerBill"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["ID_NARR"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = dsSupp;
                            GridCustomerBill.DataSource = dsSupp;
                            GridCustomerBill.DataBind();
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
        /// Stores the typed voucher number in BM_VCHR_NO; a table without that column throws, and
        /// the error is only logged.
        /// </summary>
        protected void VchrNumTb_TextChanged(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            DataTable gridTable = (DataTable)Session["CustomerBill"];
            try
            {
                if (gridTable != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in gridTable.Select("lblRowNumber=" + s))
                        {
                            dr["BM_VCHR_NO"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            gridTable.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = gridTable;
                            GridCustomerBill.DataSource = gridTable;
                            GridCreditVchr.DataBind();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        //</Grid Customer Bill Functionality>



        //<Grid Credit Vchr Functionality>
        protected void VchrTypeddl_SelectedIndexChanged1(object sender, EventArgs e)
        {
            // Voucher grid counterpart of the bill type handler: stores the selection in
            // DNM_VCHR_TYPE, marks a loaded row Edit_Row and rebinds.
            try
            {
                DropDownList ddl = (DropDownList)sender;
                DataTable dt = (DataTable)Session["CreditVchr"];
                string VchrType = ddl.SelectedValue;
                if (dt != null)
                {
                    GridDataItem editedItem = (GridDataItem)ddl.NamingContainer;
                    int index = editedItem.ItemIndex;
                    int s = index + 1;

                    foreach (DataRow dr in dt.Select("lblRowNumber=" + s))
                    {
                        dr["DNM_VCHR_TYPE"] = VchrType;
                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }
                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["CreditVchr"] = dt;
                        GridCreditVchr.DataSource = dt;
                        GridCreditVchr.DataBind();
                    }
                }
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
        /// Stores the voucher gross in DND_GROSSAMT, rebinds and recomputes the footer total; empty
        /// text is ignored.
        /// </summary>
        protected void grossamtTb_TextChanged1(object sender, EventArgs e)
        {
            RadNumericTextBox txt = (RadNumericTextBox)sender;
            DataTable dsSupp = (DataTable)Session["CreditVchr"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["DND_GROSSAMT"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CreditVchr"] = dsSupp;
                            GridCreditVchr.DataSource = dsSupp;
                            GridCreditVchr.DataBind();
                        }
                        // The rebind above runs DebitGrid_ItemDataBound, which adds every row to
                        // totalGrossAmt, so the total is reset before summing to avoid counting
                        // rows twice. Example: rows of 100 and 250 give a footer of 350.
                        totalGrossAmt = 0;
                        foreach (DataRow dr in dsSupp.Select())
                        {
                            totalGrossAmt += Convert.ToDecimal(dr["DND_GROSSAMT"]);
                        }
                        foreach (GridItem gridItemFooter in GridCreditVchr.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem item = (GridFooterItem)gridItemFooter;
                            Label lblGrossAmt = (Label)item["DND_GROSSAMT"].FindControl("lblGrossAmt");
                            lblGrossAmt.Text = totalGrossAmt.ToString();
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
        /// Stores the voucher narration in DND_DESC and rebinds; empty text is ignored.
        /// </summary>
        protected void NarrTb_TextChanged1(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            DataTable dsSupp = (DataTable)Session["CreditVchr"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["DND_DESC"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CreditVchr"] = dsSupp;
                            GridCreditVchr.DataSource = dsSupp;
                            GridCreditVchr.DataBind();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        
        protected void DebitGrid_ItemCreated(object sender, GridItemEventArgs e)
        {
            // Attaches the customer picker handler to voucher rows on every rebuild, for the same
            // reason as SupplierGrid_ItemCreated.
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {

                var item = e.Item.FindControl("SupplierCode") as SupplierCheckList;
                item.setvalue += Debit_TextChanged;
            }
        }

        /// <summary>
        /// Raised by a voucher row's customer picker: shows the title at once and writes code and
        /// title into the session row through UpdateGridDebitCO.
        /// </summary>
        private void Debit_TextChanged(object sender, EventArgs e)
        {
            try
            {
                var txt = sender as SupplierCheckList;
                string Suppcode = txt.Cstsup_code;
                string Supptitle = txt.Coa_title;

                var retrieveRow = (GridDataItem)txt.NamingContainer;
                TextBox retrieveSupptitle = (TextBox)retrieveRow.FindControl("SUPPLIER_DESC");
                retrieveSupptitle.Text = Supptitle;
                var _CK_UsrName = (GridDataItem)txt.BindingContainer;
                var _CK_UsrId = _CK_UsrName.DataSetIndex;

                UpdateGridDebitCO(Suppcode, Supptitle, _CK_UsrId, "SUPPLIER_DESC");
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
            }
        }

        /// <summary>
        /// Only "SUPPLIER_DESC" writes DND_CUST_CODE and CST_TITLE; any other name changes only the
        /// Status of a loaded row.
        /// </summary>
        private void UpdateGridDebitCO(string code, string title, int rowindex, string textbx)
        {
            try
            {
                DataTable gridTable = (DataTable)Session["CreditVchr"];
                int s = rowindex + 1;
                if (gridTable != null)
                {
                    foreach (DataRow gridRow in gridTable.Select("lblRowNumber=" + s))
                    {
                        if (textbx == "SUPPLIER_DESC")
                        {
                            gridRow["DND_CUST_CODE"] = code;
                            gridRow["CST_TITLE"] = title;
                        }
                        
                        string status = gridRow["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            gridRow["Status"] = "Edit_Row";
                        }
                        gridTable.AcceptChanges();
                        gridRow.SetModified();
                        Session["CreditVchr"] = gridTable;
                        GridCreditVchr.DataSource = gridTable;
                        GridCreditVchr.DataBind();
                        // Selects the edited voucher row again after rebinding.
                        GridCreditVchr.MasterTableView.Items[rowindex].Selected = true;

                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Cost center picker handler for voucher rows; passes the item's DataSetIndex on to
        /// UpdateGridCC.
        /// </summary>
        private void DebitCC_TextChanged(object sender, EventArgs e)
        {
            try
            {

                var txt = sender as CostOfCenterCheckList;
                string CCcode = txt.Coa_code;
                string CCTitle = txt.Coa_title;
                var retrieveRow = (GridDataItem)txt.NamingContainer;
                TextBox retrieveCCtitle = (TextBox)retrieveRow.FindControl("COC_DESC");
                retrieveCCtitle.Text = CCTitle;
                var _CK_UsrName = (GridDataItem)txt.BindingContainer;
                var _CK_UsrId = _CK_UsrName.DataSetIndex;
                UpdateGridCC(CCcode, CCTitle, _CK_UsrId);
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
            }
        }

        private void UpdateGridCC(string code, string title, int rowindex)
        {
            try
            {
                DataTable gridTable = (DataTable)Session["CustomerBill"];
                int s = rowindex + 1;
                if (gridTable != null)
                {
                    foreach (DataRow gridRow in gridTable.Select("lblRowNumber=" + s))
                    {
                        gridRow["DND_CC_CODE"] = code;
                        gridRow["CC_DESC"] = title;
                        string status = gridRow["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            gridRow["Status"] = "Edit_Row";
                        }
                        gridTable.AcceptChanges();
                        gridRow.SetModified();
                        Session["CreditVchr"] = gridTable;
                        GridCreditVchr.DataSource = gridTable;
                        GridCreditVchr.DataBind();
                        // Selects the edited row again after the voucher grid is rebound.
                        GridCreditVchr.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        //</Grid Credit Vchr Functionality>

        //<Delete New Row Functionality>
        protected void DelRowBtn_Click(object sender, EventArgs e)
        {
            // Deletes the selected rows of the grid chosen by index straight from the database, in
            // the order voucher track, detail, master, each step only when the previous one
            // returned 1. Keys come from DataKeyValues, so the grids must list those columns as
            // data keys.
            if (index == 0)
            {
                int result = 0;
                DataTable dt = (DataTable)Session["CustomerBill"];
                foreach (GridDataItem item in GridCustomerBill.SelectedItems)
                {
                    string vchr = GridCustomerBill.MasterTableView.DataKeyValues[item.ItemIndex]["IM_NO"].ToString();
                    string Year = GridCustomerBill.MasterTableView.DataKeyValues[item.ItemIndex]["IM_YEAR"].ToString();
                    // The voucher track is removed first; detail and master follow only on
                    // success.
                    result = Supp.DelDebitVchrTrack(vchr, Year);
                    if (result == 1)
                    {
                        string BdYear = GridCustomerBill.MasterTableView.DataKeyValues[item.ItemIndex]["ID_YEAR"].ToString();
                        string BDno = GridCustomerBill.MasterTableView.DataKeyValues[item.ItemIndex]["ID_NO"].ToString();
                        result = Supp.DelCustomerDetail(BDno, BdYear);
                    }
                    if (result == 1)
                    {
                        string BmYear = GridCustomerBill.MasterTableView.DataKeyValues[item.ItemIndex]["IM_YEAR"].ToString();
                        string BMno = GridCustomerBill.MasterTableView.DataKeyValues[item.ItemIndex]["IM_NO"].ToString();
                        result = Supp.DelCustomerMaster(BMno, BmYear);
                    }

                }
                // result holds only the last selected row's outcome; when it is not 1 no message
                // is shown and the grids are not reloaded.
                if (result == 1)
                {
                    GridWork();
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Error);
                    imgsuccess.Visible = true;
                    lblMessage.Visible = true;
                    imgerror.Visible = false;
                }

            }
            else
            {
                // Any tab index other than 0 reaches the voucher branch.
                int result = 0;
                DataTable dt1 = (DataTable)Session["CreditVchr"];
                foreach (GridDataItem item in GridCreditVchr.SelectedItems)
                {
                    string vchr = GridCreditVchr.MasterTableView.DataKeyValues[item.ItemIndex]["DNM_NO"].ToString();
                    string Year = GridCreditVchr.MasterTableView.DataKeyValues[item.ItemIndex]["DNM_YEAR"].ToString();
                    // Voucher rows follow the same three-step order using their note numbers and
                    // years.
                    result = Supp.DelDebitVchrTrack(vchr, Year);
                    if (result == 1)
                    {
                        string YEAR = GridCreditVchr.MasterTableView.DataKeyValues[item.ItemIndex]["DND_YEAR"].ToString();
                        string VchrTyp = GridCreditVchr.MasterTableView.DataKeyValues[item.ItemIndex]["DND_NO"].ToString();
                        SetDRNOTEDTL.SetMaster(NoteDtl);
                        result = Supp.DelCustomerVchrDetail(VchrTyp, YEAR);
                    }
                    if (result == 1)
                    {
                        string Year1 = GridCreditVchr.MasterTableView.DataKeyValues[item.ItemIndex]["DNM_YEAR"].ToString();
                        string VchrTyp = GridCreditVchr.MasterTableView.DataKeyValues[item.ItemIndex]["DNM_NO"].ToString();
                        SetDRNOTEMST.SetMaster(NoteMst);
                        result = Supp.DelCustomerVchrMaster(VchrTyp, Year1);
                    }

                }
                if (result == 1)
                {
                    GridWork();
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Error);
                    imgsuccess.Visible = true;
                    lblMessage.Visible = true;
                    imgerror.Visible = false;
                }

            }
        }
        //</Delete New Row Functionality>




        //<Generate Suppier Bill Report >
        public DataSet BillData()
        {

            // Builds the bill report filter as text with numbered placeholders @0, @1 and so on,
            // plus a parameter list; queryCounter gives each placeholder the index of its value in
            // that list, so the two must grow together. Codes in the result are then re-masked for
            // display.
            string cond = string.Empty;
            List<object> parameters = new List<object>();
            int queryCounter = 0;
            #region Conditions

            // cond starts empty, so the first clause takes the else branch; every later clause
            // finds it filled and joins with "and".
            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (IM_OPENBAL_TAG =@" + queryCounter++ + ")";
                parameters.Add(1);
            }
            else
            {
                cond = cond + " (IM_OPENBAL_TAG =@" + queryCounter++ + ")";
                parameters.Add(1);
            }

            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (IM_CO_CODE =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.CompanyCode);
            }
            else
            {
                cond = cond + " (IM_CO_CODE =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.CompanyCode);
            }
            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (ID_SITE_CODE =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.SiteCode);
            }
            else
            {
                cond = cond + " (ID_SITE_CODE =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.SiteCode);
            }
            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (ID_YEAR =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.Curr_Year);
            }
            else
            {
                cond = cond + " (ID_YEAR =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.Curr_Year);
            }
            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (ID_PERIOD =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.Curr_Per);
            }
            else
            {
                cond = cond + " (ID_PERIOD =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.Curr_Per);
            }
            // At this point cond reads "(IM_OPENBAL_TAG =@0) and (IM_CO_CODE =@1) and
            // (ID_SITE_CODE =@2) and (ID_YEAR =@3) and (ID_PERIOD =@4)" with parameters 1,
            // company, site, year and period; range mode adds @5 and @6.
            if (SelectRange.SelectedValue.ToString() == "0")
            {
                string C1 = FromCode.Text;
                // Hyphens are removed from the picked codes so the range compares bare codes, the
                // same form the rows are re-masked from below.
                C1 = Regex.Replace(C1, "-", string.Empty);
                string C2 = ToCode.Text;
                C2 = Regex.Replace(C2, "-", string.Empty);
                if (!string.IsNullOrEmpty(cond))
                {
                    cond = cond + " and (IM_CUST_CODE  >=@" + queryCounter++ + " and IM_CUST_CODE <=@" + queryCounter++ + ")";
                    parameters.Add(C1);
                    parameters.Add(C2);
                }
                else
                {
                    cond = cond + "  (IM_CUST_CODE  >=@" + queryCounter++ + " and IM_CUST_CODE <=@" + queryCounter++ + ")";

                    parameters.Add(C1);
                    parameters.Add(C2);
                }

            }

            else if (SelectRange.SelectedValue.ToString() == "1")
            {

                string values = "";
                string cPCODE = "";
                string codeConditions = "";
                string List5 = "";
                string chq1 = "";
                string[] splitValues;
                // List mode: each checked customer on the current page adds "(IM_CUST_CODE =@n)OR"
                // and its code, and the last "OR" is cut off. Example: two checked customers give
                // " (IM_CUST_CODE =@5)OR (IM_CUST_CODE =@6)" with their codes as @5 and @6.
                foreach (GridDataItem item in RadgridsupplierGrid.MasterTableView.Items)
                {
                    CheckBox chkList = (CheckBox)item.FindControl("CheckBox1");
                    if (chkList != null && chkList.Checked)
                    {

                        cPCODE = RadgridsupplierGrid.MasterTableView.DataKeyValues[item.ItemIndex]["CST_CODE"].ToString();
                        codeConditions = codeConditions + " (IM_CUST_CODE =@" + queryCounter++ + ")".Trim() + "OR";
                        values = values + cPCODE + ",";
                        // Rebuilt from values each time minus the trailing comma. Example:
                        // "C1,C2," becomes "C1,C2".
                        chq1 = values.Length > 0 ? values.Remove(values.Length - 1, 1) : string.Empty;
                    }

                }
                // Splitting gives one parameter per checked code, in the same order as the
                // placeholders.
                splitValues = chq1.Split(',');
                List5 = codeConditions.Length > 0 ? codeConditions.Remove(codeConditions.Length - 2, 2) : string.Empty;
                if (!string.IsNullOrEmpty(cond))
                {
                    cond = cond + "and" + List5;
                    parameters.AddRange(splitValues);
                }
                else
                {
                    cond = cond + List5;
                    parameters.Add(splitValues);
                }
            }

            #endregion


            // The condition text and the parameter array go to Supp together.
            DataSet SuppBill = (DataSet)Supp.GetCustomerBillData(cond, parameters.ToArray()).GetMaster();
            if (SuppBill != null && SuppBill.Tables[0].Rows.Count > 0)
            {

                // Each code is stripped of hyphens, the first row with that bare code is found,
                // its value at column position 47 is taken as the level, and GenerateMask with the
                // session "levelWidth" builds the display code.
                foreach (DataRow dataRow1 in SuppBill.Tables[0].Rows)
                {
                    string acctcode = dataRow1["IM_CUST_CODE"].ToString();
                    string newcode = acctcode.Replace("-", string.Empty);
                    if (newcode != "")
                    {
                        DataRow[] dr4 = SuppBill.Tables[0].Select("IM_CUST_CODE ='" + newcode + "'");
                        if (dr4.Length != 0)
                        {
                            lvl = dr4[0][47].ToString();
                            if (SqlConnStr != null)
                            {
                                lvl = dr4[0][47].ToString();
                                decimal Number = Math.Round(Convert.ToDecimal(lvl));
                                lvl = Number.ToString();
                            }
                            // Int32.Parse needs whole-number text; rounding first turns "3.00"
                            // into "3", which would otherwise throw.
                            string newFormattedID = Utilities.GenerateMask(newcode, Int32.Parse(lvl), Session["levelWidth"] as int[]);
                            dataRow1["IM_CUST_CODE"] = newFormattedID;
                            SuppBill.AcceptChanges();

                        }
                    }
                }
            }
            else
            {

                // With no rows a message is shown and the data set is still returned to the
                // caller.
                Utilities.SetMessage(lblMessage, "No record found.", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return SuppBill;

        }
        public DataSet DebitData()
        {

            string cond = string.Empty;
            List<object> parameters = new List<object>();
            int queryCounter = 0;
            #region Conditions

            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (DNM_OPNBAL_TAG =@" + queryCounter++ + ")";
                parameters.Add(1);
            }
            else
            {
                cond = cond + " (DNM_OPNBAL_TAG =@" + queryCounter++ + ")";
                parameters.Add(1);
            }

            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (DND_CO_CODE =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.CompanyCode);
            }
            else
            {
                cond = cond + " (DND_SITE_CODE =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.CompanyCode);
            }
            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (DND_SITE_CODE =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.SiteCode);
            }
            else
            {
                cond = cond + " (DND_YEAR =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.SiteCode);
            }
            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (DND_YEAR =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.Curr_Year);
            }
            else
            {
                cond = cond + " (DND_YEAR =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.Curr_Year);
            }
            if (!string.IsNullOrEmpty(cond))
            {
                cond = cond + " and (DND_PERIOD =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.Curr_Per);
            }
            else
            {
                cond = cond + " (DND_PERIOD =@" + queryCounter++ + ")";
                parameters.Add(UXUtilities.Curr_Per);
            }
            if (SelectRange.SelectedValue.ToString() == "0")
            {
                string C1 = FromCode.Text;
                // Hyphens are stripped from the range codes, as in BillData.
                C1 = Regex.Replace(C1, "-", string.Empty);
                string C2 = ToCode.Text;
                C2 = Regex.Replace(C2, "-", string.Empty);
                if (!string.IsNullOrEmpty(cond))
                {
                    cond = cond + " and (DND_CUST_CODE  >=@" + queryCounter++ + " and DND_CUST_CODE <=@" + queryCounter++ + ")";
                    parameters.Add(C1);
                    parameters.Add(C2);
                }
                else
                {
                    cond = cond + "  (DND_CUST_CODE  >=@" + queryCounter++ + " and DND_CUST_CODE <=@" + queryCounter++ + ")";

                    parameters.Add(C1);
                    parameters.Add(C2);
                }

            }

            else if (SelectRange.SelectedValue.ToString() == "1")
            {

                string values = "";
                string cPCODE = "";
                string codeConditions = "";
                string List5 = "";
                string chq1 = "";
                string[] splitValues;
                foreach (GridDataItem item in RadgridsupplierGrid.MasterTableView.Items)
                {
                    CheckBox chkList = (CheckBox)item.FindControl("CheckBox1");
                    if (chkList != null && chkList.Checked)
                    {

                        cPCODE = RadgridsupplierGrid.MasterTableView.DataKeyValues[item.ItemIndex]["CST_CODE"].ToString();
                        // Each checked customer adds "(DND_CUST_CODE =@n)OR", with the last "OR"
                        // removed as in BillData.
                        codeConditions = codeConditions + " (DND_CUST_CODE =@" + queryCounter++ + ")".Trim() + "OR";
                        values = values + cPCODE + ",";
                        chq1 = values.Length > 0 ? values.Remove(values.Length - 1, 1) : string.Empty;
                    }

                }
                splitValues = chq1.Split(',');
                List5 = codeConditions.Length > 0 ? codeConditions.Remove(codeConditions.Length - 2, 2) : string.Empty;
                if (!string.IsNullOrEmpty(cond))
                {
                    cond = cond + "and" + List5;
                    parameters.AddRange(splitValues);
                }
                else
                {
                    cond = cond + List5;
                    parameters.Add(splitValues);
                }
            }

            #endregion


            DataSet SuppDebit = (DataSet)Supp.GetCreditVchrRpt(cond, parameters.ToArray()).GetMaster();
            if (SuppDebit != null && SuppDebit.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow dataRow1 in SuppDebit.Tables[0].Rows)
                {
                    string acctcode = dataRow1["DND_CUST_CODE"].ToString();
                    string newcode = acctcode.Replace("-", string.Empty);
                    if (newcode != "")
                    {
                        DataRow[] dr4 = SuppDebit.Tables[0].Select("DND_CUST_CODE ='" + newcode + "'");
                        if (dr4.Length != 0)
                        {
                            // Level taken from the first matching row and rounded when the
                            // connection string exists, so Int32.Parse gets whole-number text.
                            lvl = dr4[0][47].ToString();
                            if (SqlConnStr != null)
                            {
                                lvl = dr4[0][47].ToString();
                                decimal Number = Math.Round(Convert.ToDecimal(lvl));
                                lvl = Number.ToString();
                            }
                            string newFormattedID = Utilities.GenerateMask(newcode, Int32.Parse(lvl), Session["levelWidth"] as int[]);
                            dataRow1["DND_CUST_CODE"] = newFormattedID;
                            SuppDebit.AcceptChanges();

                        }
                    }
                }
            }
            else
            {

                // With no rows a message is shown and the data set is returned as it is.
                Utilities.SetMessage(lblMessage, "No record found.", MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return SuppDebit;

        }
        /// <summary>
        /// Validates the selection, fetches bills or vouchers as SuppDebitVoucher says, loads the
        /// matching Crystal report, stores it in Session under a fresh key and registers a startup
        /// script that calls showAlert with that key.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            ReportDocument rptdoc = new ReportDocument();
            string reportPath = "";
            bool Checked = Validations();
            if (Checked)
            {
                if (SuppDebitVoucher.SelectedValue == "0")
                {
                    ds = BillData();
                    // Renamed before SetDataSource, which pairs DataSet tables with the report's
                    // tables by name.
                    ds.Tables[0].TableName = "Supplier";
                    reportPath = Server.MapPath("~/AP_REPORTS/SetUpReports/SupplierBill.rpt");
                }
                else if (SuppDebitVoucher.SelectedValue == "1")
                {
                    ds = DebitData();
                    ds.Tables[0].TableName = "Debit";
                    reportPath = Server.MapPath("~/AP_REPORTS/SetUpReports/SupplierDebit.rpt");
                }

                // The report path is only set for SuppDebitVoucher "0" or "1".
                rptdoc.Load(reportPath);
                rptdoc.SetDataSource(ds);

                // A new Guid per click keeps reports from separate clicks or tabs under different
                // Session keys.
                string Key = Guid.NewGuid().ToString() + "-Customer_OpeningBal_Report";
                Session[Key] = rptdoc;
                // The key is passed in the script text so the client can ask for this report.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + Key + "');", true);
            }
        }
        private bool Validations()
        {
            // Range mode needs both codes, list mode at least one checked row; any other
            // SelectRange value passes.
            bool Result = true;
            if (SelectRange.SelectedValue.ToString() == "0")
            {
                if (FromCode.Text == "" || ToCode.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Please select Supplier code ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    Result = false;
                }

            }

            else if (SelectRange.SelectedValue.ToString() == "1")
            {

                // Only rows of the current page are items, so checks on other pages are neither
                // counted here nor used by BillData or DebitData.
                int combo1cnt = RadgridsupplierGrid.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((CheckBox)r.FindControl("CheckBox1")).Checked);
                if (combo1cnt == 0)
                {
                    Utilities.SetMessage(lblMessage, " Please select Discrete Account(s) to view Report  ", MessageType.Error);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    Result = false;
                }
            }
            return Result;
        }
        //</Generate Suppier Bill Report >


        //<Functionality for SupplierCodeCheckBox>
        private void addEventHandlersSupplier()
        {

            // The From and To pickers fill their description boxes when a code is chosen.
            FromCode.setvalue += From_TextChangedFrom;
            ToCode.setvalue += To_TextChangedFrom;
            

        }
        protected void From_TextChangedFrom(object sender, EventArgs e)
        {
            var txt = sender as SupplierCheckList;
            // Shows the picked code's title next to the From picker.
            FromDesc.Text = txt.Coa_title;
            TextBox descBox = (TextBox)FindControl("FromDesc");
        }
        protected void To_TextChangedFrom(object sender, EventArgs e)
        {
            var txt = sender as SupplierCheckList;
            // Shows the picked code's title next to the To picker.
            ToDesc.Text = txt.Coa_title;
            TextBox descBox = (TextBox)FindControl("ToDesc");
        }

        protected void SelectRange_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void SelectRange_SelectedIndexChanged1(object sender, EventArgs e)
        {
            // Switches between range mode and checkbox list mode whenever the selection changes,
            // enabling one set of controls and locking the other.
            if (SelectRange.SelectedValue == "0")
            {
                FromCode.modalEnabled(true);
                FromDesc.Enabled = true;

                ToCode.modalEnabled(true);
                ToDesc.Enabled = true;

                RadgridsupplierGrid.Visible = false;
                RadgridsupplierGrid.Enabled = false;

            }
            else if (SelectRange.SelectedValue == "1")
            {
                FromCode.modalEnabled(false);
                FromDesc.Enabled = false;

                ToCode.modalEnabled(false);
                ToDesc.Enabled = false;

                RadgridsupplierGrid.Visible = true;
                RadgridsupplierGrid.Enabled = true;
            }
        }

        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Telerik raises NeedDataSource when paging, sorting or filtering needs data; only the
            // current page is fetched again.
            GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadgridsupplierGrid, _bls);
        }

        /// <summary>
        /// The grid parameter is named GridCustomerBill but is whichever grid is passed, the
        /// customer picker grid at both call sites. Filters come from the columns whose unique
        /// names are v1 and v2, so those columns must exist, and only the current page is
        /// requested.
        /// </summary>
        private void GridPopulationCustomPaging(string v1, string v2, RadGrid GridCustomerBill, IBLSupplier_Setup _bls)
        {
            IEnvelope result = new iSherp_Core.Envelope();
            RadGrid grdPopulation = GridCustomerBill;
            string column1 = v1;
            string column2 = v2;
            string filter1 = grdPopulation.MasterTableView.Columns.FindByUniqueName(column1).CurrentFilterValue;
            string filter2 = grdPopulation.MasterTableView.Columns.FindByUniqueName(column2).CurrentFilterValue;
            int PageIndex = grdPopulation.CurrentPageIndex;
            int PageSize = grdPopulation.PageSize;
            string user = UXUtilities.User_ID;
            result = _bls.GetGridPopulationResult(PageIndex, PageSize, filter1, filter2, "1");
            DataSet dBound = (DataSet)result.GetMaster();
            // GetDetail carries the total row count. Example: 57 customers and page size 10 give
            // six pages in the pager, while PageIndex 2 fetches only the ten rows of the third
            // page.
            int virtualItemCount = (int)result.GetDetail();
            grdPopulation.VirtualItemCount = virtualItemCount;
            grdPopulation.AllowPaging = true;
            grdPopulation.AllowCustomPaging = true;

            // Only DataSource is set; Page_Load binds on first load and the grid binds itself
            // after NeedDataSource.
            grdPopulation.DataSource = dBound;
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the report preview popup.
            Preview.Hide();
        }

        protected void SupplierGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

        }

        private bool GridValidations()
        {
            bool result = true;

            return result;

        }

        /// <summary>
        /// Stores the text in BD_CHQ_SETOFF_TAG, sums that column into the set-off footer, then
        /// calls wf_Calculateamt with a column name none of its branches handle, so net and taxable
        /// amounts stay as they were.
        /// </summary>
        protected void SetOffTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox txt = (RadNumericTextBox)sender;
            DataTable dsSupp = (DataTable)Session["CustomerBill"];
            try
            {
                if (dsSupp != null)
                {
                    if (!string.IsNullOrEmpty(txt.Text))
                    {
                        GridEditableItem editedItem = (GridEditableItem)txt.NamingContainer;
                        int index = editedItem.ItemIndex;
                        int s = index + 1;

                        foreach (DataRow dr in dsSupp.Select("lblRowNumber=" + s))
                        {
                            dr["BD_CHQ_SETOFF_TAG"] = txt.Text;
                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }
                            dsSupp.AcceptChanges();
                            dr.SetModified();
                            Session["CustomerBill"] = dsSupp;
                        }
                        foreach (DataRow dr in dsSupp.Select())
                        {
                            totalSetoffAmt += Convert.ToDecimal(dr["BD_CHQ_SETOFF_TAG"]);
                        }
                        foreach (GridItem gridItemFooter in GridCustomerBill.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem item = (GridFooterItem)gridItemFooter;
                            Label lblSeffAmt = (Label)item["BD_CHQ_SETOFF_TAG"].FindControl("lblSetoffAmt");
                            lblSeffAmt.Text = totalSetoffAmt.ToString();
                        }
                        wf_Calculateamt("BD_CHQ_SETOFF_TAG", index, dsSupp);


                    }

                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        //</Functionality for SupplierCodeCheckBox>
    }
}
