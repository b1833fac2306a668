/*
 * Edits supplier opening balances on two editing grids, one for opening bills and one for opening
 * debit notes, and prints either set as a Crystal report. GridWork loads both sets into session
 * DataTables under "Supplier" and "Debit", adding a 1-based lblRowNumber and a Status of
 * DATABASE_ROW to every row. The grid change handlers find their row by lblRowNumber = item index
 * + 1, write the edited value into it and turn DATABASE_ROW into Edit_Row, while Insert Row
 * appends rows marked InsertRow. Save walks both tables: InsertRow rows get a number from
 * CreateBillNumber and are written as voucher-track, master and detail records, Edit_Row rows are
 * updated, and each stage runs only after the previous call returned 1. A separate panel builds a
 * parameterized filter over a supplier code range or ticked suppliers, loads a report and passes
 * it to the browser through a session key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using iSherp_Core;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using GLDataLayer;
using GLSetup;

namespace alroRex.AP
{
    public partial class SupplierOpeningBal : System.Web.UI.Page
    {
        #region Initializing
        /// <summary>
        /// Business object behind every supplier read and write on this page: grid loads, voucher
        /// and document lookups, inserts, updates, deletes and report data all go through it.
        /// </summary>
        iSherp_Core.AP.IBLSupplier Supp = new GLSetup.AP.Supplier();
        /// <summary>
        /// User, company, site, year and period are read from UXUtilities when the page object is
        /// built, once per request, and scope every load, lookup and report filter below.
        /// </summary>
        string UsrID = UXUtilities.User_ID;
        /// <summary>
        /// Used only by wf_Calculateamt, to read the preference that decides whether sales tax is
        /// folded into the computed total.
        /// </summary>
        iSherp_Core.GL.IBLChequePaymentOthers vchr = new GLSetup.ChequePaymentOthers();
        /// <summary>
        /// Paging source for the supplier pick grid of the report filter, passed to
        /// GridPopulationCustomPaging.
        /// </summary>
        iSherp_Core.AP.IBLSupplier_Setup _bls = new GLSetup.AP.SupplierSetup_BL();
        string CompanyCode = UXUtilities.CompanyCode;
        string SiteCode = UXUtilities.SiteCode;
        string year = UXUtilities.Curr_Year;
        int per = UXUtilities.Curr_Per;
        /// <summary>
        /// Holds the value BillData and DebitData pass to GenerateMask as the second argument for
        /// each reformatted code.
        /// </summary>
        string lvl = "";
        /// <summary>
        /// The ?. operator makes this null when the connection string entry is missing; BillData
        /// and DebitData use it only to decide whether to round that GenerateMask argument.
        /// </summary>
        string SqlConnStr = System.Configuration.ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
        /// <summary>
        /// Running footer totals. A new page object is built for each request, so they start at 0
        /// and grow as the item-bound handlers and the amount handlers add rows into them.
        /// </summary>
        decimal totalAmt = default(decimal);
        decimal totalSalAmt = default(decimal);
        decimal totaldiscAmt = default(decimal);
        decimal totalSTSPAmt = default(decimal);
        decimal totalNetAmt = default(decimal);
        decimal totalSetoffAmt = default(decimal);
        decimal totalGrossAmt = default(decimal);
        /// <summary>
        /// Holds the supplier table while AddNewRowToGrid and initialRow build or extend it; the
        /// session copy under "Supplier" is the one the other methods read.
        /// </summary>
        DataTable dtCurrentTable = new DataTable();
        /// <summary>
        /// Envelopes carry a schema object into a Supp call after SetMaster; these and the bill
        /// envelopes below are reused for every row saved in a request.
        /// </summary>
        iSherp_Core.IEnvelope SetDRNOTEDTL = new iSherp_Core.Envelope();
        iSherp_Core.IEnvelope SetDRNOTEMST = new iSherp_Core.Envelope();
        iSherp_Core.IEnvelope SetVchrTrack = new iSherp_Core.Envelope();
        /// <summary>
        /// Record objects shared by all rows of a save: each is filled property by property before
        /// its insert or update, so a property not set in a later pass keeps the previous row's
        /// value.
        /// </summary>
        iSherp_Core.Schema_Classes.AP_DRCRNOTE_DTL NoteDtl = new iSherp_Core.Schema_Classes.AP_DRCRNOTE_DTL();
        iSherp_Core.Schema_Classes.AP_DRCRNOTE_MST NoteMst = new iSherp_Core.Schema_Classes.AP_DRCRNOTE_MST();
        iSherp_Core.Schema_Classes.GL_VCHRTRACK GL_VCHRTRACK = new iSherp_Core.Schema_Classes.GL_VCHRTRACK();
        iSherp_Core.Schema_Classes.AP_CUSTSUPPLIER AP_CUSTSUPPLIER = new iSherp_Core.Schema_Classes.AP_CUSTSUPPLIER();
        iSherp_Core.IEnvelope SetBillMaster = new iSherp_Core.Envelope();
        iSherp_Core.IEnvelope SetBillDetail = new iSherp_Core.Envelope();
        iSherp_Core.IEnvelope CustSupplier = new iSherp_Core.Envelope();
        iSherp_Core.Schema_Classes.AP_BILLMST Mst = new iSherp_Core.Schema_Classes.AP_BILLMST();
        iSherp_Core.Schema_Classes.AP_BILLDTL Dtl = new iSherp_Core.Schema_Classes.AP_BILLDTL();
        iSherp_Core.GL.IBLBills bil = new GLSetup.Bills_BL();
        /// <summary>
        /// Grid item index of the row a change handler last touched; the handlers pass it on to
        /// wf_Calculateamt.
        /// </summary>
        int index;

        /// <summary>
        /// Scratch dates used while binding rows and while choosing an aging date.
        /// </summary>
        DateTime SuppInvDated;
        DateTime AgingDated;
        DateTime deliverydt;
        DateTime Supplierdt;
        #endregion
        /// <summary>
        /// On the first request only, binds the header dropdowns, loads both editing grids, locks
        /// the toolbar and header, and prepares the report filter. Postbacks skip that block and
        /// rely on view state and the session tables.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Hidden on every request, postbacks included, not only on first load.
            TopControl.TopNewVisible = false;
            if (Page.IsPostBack == false)
            {
                ((AlroRex)this.Master).populateCCList = true;
                // Dropdowns are bound before GridWork so the header lists are ready when the grids
                // load.
                DropdownBind();
                GridWork();
                Disable();
                DisableControl();
                // Fills the supplier pick grid with its first page; the DataBind that follows
                // creates the items so the first one can be selected.
                GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadgridsupplierGrid, _bls);
                RadgridsupplierGrid.DataBind();

                if (RadgridsupplierGrid.Items.Count > 0)
                {
                    RadgridsupplierGrid.MasterTableView.Items[0].Selected = true;
                }
                // Range mode "0" uses the From/To code pickers and hides the pick grid; mode "1"
                // turns the From fields off and shows the pick grid for ticking suppliers.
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
                    ToCode.modalEnabled(true);
                    ToDesc.Enabled = false;
                    RadgridsupplierGrid.Visible = true;
                    RadgridsupplierGrid.Enabled = true;
                }
            }
            // The tab index is read on every request, including postbacks. The grid edit handlers
            // reuse the field for the row they edit, so Insert Row and Delete Row read the tab.
            index = RadTabStrip.SelectedIndex;
        }

        #region Disabling/Enabling Controls
        /// <summary>
        /// Locks the header fields, the row buttons and both editing grids; called after load, undo
        /// and save, and lifted only by EnableControl from the toolbar Edit.
        /// </summary>
        private void DisableControl()
        {
            DocTypeddl.Enabled = false;
            DatePickr.Enabled = false;
            Currddl.Enabled = false;
            VoucherTypeddl.Enabled = false;
            VchrNum.Enabled = false;
            NarrationTb.Enabled = false;
            InsertRowBtn.Enabled = false;
            DelRowBtn.Enabled = false;
            SupplierGrid.Enabled = false;
            DebitGrid.Enabled = false;

        }

        /// <summary>
        /// Reverse of DisableControl, called from TopEdit_Click.
        /// </summary>
        private void EnableControl()
        {
            DocTypeddl.Enabled = true;
            DatePickr.Enabled = true;
            Currddl.Enabled = true;
            VoucherTypeddl.Enabled = true;
            VchrNum.Enabled = true;
            NarrationTb.Enabled = true;
            InsertRowBtn.Enabled = true;
            DelRowBtn.Enabled = true;
            SupplierGrid.Enabled = true;
            DebitGrid.Enabled = true;
        }

        /// <summary>
        /// Hides toolbar buttons this page does not use and disables Save, Undo, New and Delete;
        /// Save comes back through Enable_SaveTopControl, for example after Insert Row or a failed
        /// check.
        /// </summary>
        public void Disable()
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
            TopControl.TopNewEnabled = false;
            TopControl.TopDeleteEnabled = false;
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Wires the toolbar and report-picker events on every request, because delegate
        /// subscriptions are not kept across postbacks and must exist before the controls raise
        /// their events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
            addEventHandlersSupplier();
        }

        /// <summary>
        /// Edit, Undo and Save come from the shared toolbar control.
        /// </summary>
        private void addEventHandlers()
        {
            TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);

        }



        /// <summary>
        /// Checks every row of both grids, then saves the supplier table before the debit table.
        /// Checking stops at the first row with an empty supplier code or an empty gross amount,
        /// shows the message and re-enables Save so the user can correct and retry. Once checks
        /// pass both save methods always run; "Record Saved" appears if either returns 1, and every
        /// outcome reloads the grids from the database, replacing the session tables.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            int update, update1;
            foreach (GridDataItem item in SupplierGrid.MasterTableView.Items)
            {
                // The code is read from the row's supplier picker, so the check uses what is on
                // screen, not the session table.
                string code = (item.FindControl("SupplierCode") as UserControls.CheckLists.SupplierCheckList).Text;
                RadNumericTextBox grossamt = (RadNumericTextBox)item.FindControl("grossamtTb");

                if (code == "" )
                {
                    Utilities.SetMessage(lblMessage, "Select supplier code ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    UXUtilities.Enable_SaveTopControl(this.TopControl);

                    return;
                }

                else if (grossamt.Text == "")
                {
                    Utilities.SetMessage(lblMessage, "Kindly enter Opening Amount ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    UXUtilities.Enable_SaveTopControl(this.TopControl);

                    return;
                }

            }

            // The debit grid uses the same control ids, so the same two checks apply to its rows.
            foreach (GridDataItem item in DebitGrid.MasterTableView.Items)
            {
                string code = (item.FindControl("SupplierCode") as UserControls.CheckLists.SupplierCheckList).Text;
                RadNumericTextBox grossamt = (RadNumericTextBox)item.FindControl("grossamtTb");

                if (code == "")
                {
                    Utilities.SetMessage(lblMessage, "Select supplier code ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    UXUtilities.Enable_SaveTopControl(this.TopControl);

                    return;
                }
                else if (grossamt.Text == "")
                {
                    Utilities.SetMessage(lblMessage, "Kindly enter Opening Amount ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                    UXUtilities.Enable_SaveTopControl(this.TopControl);

                    return;
                }

            }
            // Each method returns the result of the last database call it made, so 1 means that
            // final call succeeded, not that every row did.
            update = SupplierSave();
            update1 = Debitsave();
            if (update == 1)
            {
                Utilities.SetMessage(lblMessage, "Record Saved", MessageType.Success);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Green;
                imgsuccess.Visible = true;

                GridWork();
                DisableControl();
            }
            else if (update1 == 1)
            {
                Utilities.SetMessage(lblMessage, "Record Saved", MessageType.Success);
                lblMessage.Visible = true;
                lblMessage.ForeColor = System.Drawing.Color.Green;
                imgsuccess.Visible = true;

                GridWork();
                DisableControl();
            }
            else
            {
                // No message is shown on this path, yet the reload still replaces both session
                // tables with stored data.
                GridWork();
                DisableControl();
            }
        }

        public int DelSuplier()
        {
            int update = 0;
            DataTable dtDeletedRows = (DataTable)Session["DeleteRows"];
            return update;
        }

        /// <summary>
        /// Writes the session "Supplier" table to the database and returns the result of its last
        /// call, or 0 when the table is empty or no call was made. InsertRow rows go through three
        /// stages each, voucher-track insert, bill master insert and bill detail insert, all under
        /// one number from CreateBillNumber; Edit_Row rows get a master update and then a detail
        /// update under their stored numbers; DATABASE_ROW rows are skipped. Amounts, codes and
        /// texts come from the row's grid controls, while dates and stored keys come from the
        /// session row.
        /// </summary>
        public int SupplierSave()
        {
            int update = 0;
            // The table must have been put in session by GridWork, AddNewRowToGrid or initialRow;
            // the insert or update choice is made on the Status column, not on DataRow.RowState.
            DataTable dtInsert = (DataTable)this.Session["Supplier"];




            #region Insert Row


            // An empty table skips both passes and the method returns 0.
            if ((dtInsert.Rows.Count > 0))

            {
                foreach (DataRow row in dtInsert.Select("Status = 'InsertRow'"))
                {
                    // A new number is generated once per inserted row, and the grid item of that
                    // row is written with it.
                    string docno = CreateBillNumber("195");
                    // The grid item is matched to the row by position: the grid is bound from this
                    // same table in the same order, so the row at table position 2 is the item
                    // with ItemIndex 2.
                    foreach (GridDataItem item in SupplierGrid.MasterTableView.Items)
                    {
                        if (item.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                        string pType = ((DropDownList)item.FindControl("VchrTypeddl")).SelectedValue;
                        GL_VCHRTRACK.VT_COCODE = UXUtilities.CompanyCode;
                        GL_VCHRTRACK.VT_DOC_NO = docno;
                        GL_VCHRTRACK.VT_DS_DOCNO = 204;
                        GL_VCHRTRACK.VT_PERIOD = UXUtilities.Curr_Per;
                        GL_VCHRTRACK.VT_SITECODE = UXUtilities.SiteCode;
                        // VchrNum here is the header voucher number box; in the loops below a
                        // local of the same name shadows it with the row's own VchrNumTb.
                        GL_VCHRTRACK.VT_VCHR_NO = VchrNum.Text;
                        GL_VCHRTRACK.VT_VCHR_TYPE = pType;
                        GL_VCHRTRACK.VT_YEAR = UXUtilities.Curr_Year;
                        SetVchrTrack.SetMaster(GL_VCHRTRACK);
                        update = Supp.InsertVchrTrack(SetVchrTrack);
                    }


                    // Each stage continues only if the last call of the previous stage returned 1.
                    if ((update == 1))
                    {
                        // Values are read again from the same grid item, now for the bill master
                        // record.
                        foreach (GridDataItem item in SupplierGrid.MasterTableView.Items)
                        {
                            if (item.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                            DropDownList pType = (DropDownList)item.FindControl("VchrTypeddl");
                            TextBox VchrNum = (TextBox)item.FindControl("VchrNumTb");
                            UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)item.FindControl("SupplierCode");

                            UserControls.CheckLists.CostOfCenterCheckList cost = (UserControls.CheckLists.CostOfCenterCheckList)item.FindControl("CostCenterCode");
                            RadNumericTextBox creditdays = (RadNumericTextBox)item.FindControl("CreditDaysTb");
                            TextBox gstinv = (TextBox)item.FindControl("InvSupp");
                            RadDatePicker debit_date = (RadDatePicker)item.FindControl("SuppInvDt");
                            Mst.BM_SUPP_INV = gstinv.Text;
                            Mst.BM_PERIOD = UXUtilities.Curr_Per;
                            Mst.BM_SITE_CODE = UXUtilities.SiteCode;
                            Mst.BM_CO_CODE = UXUtilities.CompanyCode;
                            Mst.BM_SUPP_CODE = supp.Text;
                            Mst.BM_VCHR_TYPE = pType.SelectedValue;
                            Mst.BM_COSTCNTR_CODE = cost.Text;
                            Mst.BM_YEAR = UXUtilities.Curr_Year;
                            // The bill date comes from the session row, which AddNewRowToGrid sets
                            // to the moment the row was added, not from a control.
                            Mst.BM_DT = Convert.ToDateTime(row["BM_DT"]);
                            // Currency and bill type are taken from the header dropdowns, so every
                            // row saved in one click shares them.
                            Mst.BM_CURR_CODE = Currddl.SelectedValue;
                            Mst.BM_NO = docno;
                            Mst.BM_FRGT_CHRG = 0;
                            Mst.BM_FURTH_DISC = 0;
                            Mst.BM_TYPE = DocTypeddl.Text;
                            Mst.BM_PST_TAG = "0";
                            Mst.BM_VER_TAG = "0";
                            Mst.BM_TRANS_TAG = "0";
                            Mst.BM_PACK_RECVD = 0;
                            Mst.BM_PACK_SENT = 0;
                            Mst.BM_CREATEDBY = UXUtilities.User_ID;
                            Mst.BM_CREATEDWHEN = DateTime.Now;
                            Mst.BM_SUPP_TYPE = "0";
                            Mst.BM_REVCALCMODE = "0";
                            Mst.BM_SRVCCHRG = 0;
                            Mst.BM_LOADCHRG = 0;
                            Mst.BM_PACKCHRG = 0;
                            Mst.BM_DOCTYPE = "0";
                            // Convert.ToDecimal((string)null) returns 0, so a blank credit-days
                            // box stores 0 instead of throwing; each optional number below follows
                            // the same pattern.
                            Mst.BM_CREDIT_DAYS = Convert.ToDecimal(!string.IsNullOrWhiteSpace(creditdays.Text) ? creditdays.Text : null);
                            Mst.BM_VCHR_NO = VchrNum.Text;
                            // Marks the bill as an opening balance; BillData filters on this tag
                            // being 1.
                            Mst.BM_OPNBAL_TAG = 1;
                            SetBillMaster.SetMaster(Mst);
                            update = Supp.InsertSupplierMaster(SetBillMaster);
                        }
                        // Only when the master insert returned 1 is the detail written; otherwise
                        // this row stops here and update keeps the failing value.
                        if ((update == 1))
                        {
                            foreach (GridDataItem item in SupplierGrid.MasterTableView.Items)
                            {
                                if (item.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                                DropDownList pType = (DropDownList)item.FindControl("VchrTypeddl");
                                DropDownList Aging = (DropDownList)item.FindControl("Agingddl");
                                TextBox VchrNum = (TextBox)item.FindControl("VchrNumTb");
                                UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)item.FindControl("SupplierCode");
                                UserControls.CheckLists.CostOfCenterCheckList cost = (UserControls.CheckLists.CostOfCenterCheckList)item.FindControl("CostCenterCode");
                                RadNumericTextBox creditdays = (RadNumericTextBox)item.FindControl("CreditDaysTb");
                                TextBox gstinv = (TextBox)item.FindControl("InvSupp");
                                RadDatePicker debit_date = (RadDatePicker)item.FindControl("SuppInvDt");
                                RadNumericTextBox net = (RadNumericTextBox)item.FindControl("NetAmtTb");
                                RadNumericTextBox discount = (RadNumericTextBox)item.FindControl("DiscountTb");
                                RadNumericTextBox stsp = (RadNumericTextBox)item.FindControl("STSPTb");
                                RadNumericTextBox seto = (RadNumericTextBox)item.FindControl("SetOffTb");
                                RadNumericTextBox gross = (RadNumericTextBox)item.FindControl("grossamtTb");
                                TextBox narr = (TextBox)item.FindControl("NarrTb");
                                RadNumericTextBox salstax = (RadNumericTextBox)item.FindControl("SalesTaxTb");
                                Dtl.BD_CO_CODE = UXUtilities.CompanyCode;
                                Dtl.BD_SITE_CODE = UXUtilities.SiteCode;
                                Dtl.BD_YEAR = UXUtilities.Curr_Year;
                                Dtl.BD_PERIOD = UXUtilities.Curr_Per;
                                Dtl.BD_NO = docno;
                                // BD_TRANSNO comes from the session row: rows appended by
                                // AddNewRowToGrid leave it DBNull, whose ToString is empty, and
                                // initialRow sets it to an empty string, so both become 0 here.
                                Dtl.BD_TRANSNO = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_TRANSNO"].ToString()) ? row["BD_TRANSNO"].ToString() : null);
                                Dtl.BD_NET_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(net.Text) ? net.Text : null);
                                Dtl.BD_DISC_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(discount.Text) ? discount.Text : null);
                                Dtl.BD_STSP_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(stsp.Text) ? stsp.Text : null);
                                // The set-off box text goes into BD_CHQ_SETOFF_TAG as a string,
                                // while BD_CHQ_SETOFF_AMT further down is taken from the session
                                // row.
                                Dtl.BD_CHQ_SETOFF_TAG = seto.Text;
                                Dtl.BD_DEBIT_ACC = row["BD_DEBIT_ACC"].ToString();
                                Dtl.BD_SUPP_INV = gstinv.Text;
                                string testdate = "";
                                // Convert.ToDateTime((string)null) returns DateTime.MinValue, so
                                // an empty stored date is written as MinValue rather than raising;
                                // the aging and delivery dates below follow the same rule.
                                if (row["BD_SUPPINV_DT"].ToString() == "")
                                {
                                    testdate = null;
                                }
                                else
                                {
                                    testdate = row["BD_SUPPINV_DT"].ToString();
                                }
                                Dtl.BD_SUPPINV_DT = Convert.ToDateTime(testdate);

                                Dtl.BD_GROSS_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(gross.Text) ? gross.Text : null);
                                Dtl.BD_SETOFF_TAG = row["BD_SETOFF_TAG"].ToString();
                                #region values remain unchanged
                                // The narration is read from the row's box, so text typed but not
                                // yet copied into BD_NARR by NarrTb_TextChanged is still saved.
                                Dtl.BD_NARR = narr.Text;
                                // Unit, quantities, rate and duty values come from the session
                                // row; for rows built on this page they are empty or zero, so they
                                // save as 0 or an empty string.
                                Dtl.BD_UNIT_CODE = row["BD_UNIT_CODE"].ToString();
                                Dtl.BD_QTY_ORD = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_QTY_ORD"].ToString()) ? row["BD_QTY_ORD"].ToString() : null);
                                Dtl.BD_QTY_RECVD = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_QTY_RECVD"].ToString()) ? row["BD_QTY_RECVD"].ToString() : null);
                                Dtl.BD_RATE = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_RATE"].ToString()) ? row["BD_RATE"].ToString() : null);
                                Dtl.BD_DISC_TYPE = "0";
                                Dtl.BD_DISC_RATE = 0;
                                Dtl.BD_EXCSDUTY_RATE = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_EXCSDUTY_RATE"].ToString()) ? row["BD_EXCSDUTY_RATE"].ToString() : null);
                                Dtl.BD_EXCSDUTY_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_EXCSDUTY_AMT"].ToString()) ? row["BD_EXCSDUTY_AMT"].ToString() : null);
                                Dtl.BD_CUSTOMDUTY_RATE = 0;
                                Dtl.BD_CUSTOMDUTY_AMT = 0;
                                Dtl.BD_SETOFF_QTY = 0;
                                Dtl.BD_SETOFF_TAG = row["BD_SETOFF_TAG"].ToString();
                                Dtl.BD_GD_TRANSNO = 1;
                                Dtl.BD_SALESTAX_RATE = 0;
                                Dtl.BD_SALESTAX_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(salstax.Text) ? salstax.Text : null);
                                Dtl.BD_COSTCNTR_CODE = cost.Text;
                                Dtl.BD_VAL_EXCLUD_STAX = 0;
                                Dtl.BD_SB_SER_NO = 0;
                                Dtl.BD_SB_SER_NO = 0;
                                Dtl.BD_FRGTCHRG = 0;
                                Dtl.BD_CED_UNITRATE = 0;
                                Dtl.BD_CED_RULE = string.Empty;
                                Dtl.BD_CED_UNITRATE = 0;
                                Dtl.BD_TOTAL_COSTING = 0;
                                Dtl.BD_TAXABLE_AMT = 0;
                                Dtl.BD_CHQ_SETOFF_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_CHQ_SETOFF_AMT"].ToString()) ? row["BD_CHQ_SETOFF_AMT"].ToString() : null);
                                Dtl.BD_SRVCCHRG = 0;
                                Dtl.BD_SALESTAX_TYPE = string.Empty;
                                Dtl.BD_LOADCHRG = 0;
                                Dtl.BD_PACKCHRG = 0;
                                Dtl.BD_SPEXCSDUTY_RATE = 0;
                                Dtl.BD_SPEXCSDUTY_AMT = 0;
                                Dtl.BD_SED_UNITRATE =0;
                                Dtl.BD_SED_RULE = string.Empty;
                                // The aging dropdown's current value is used, not the row's
                                // BD_AGING_TAG; an empty selection becomes 0.
                                Dtl.BD_AGING_TAG = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Aging.SelectedValue) ? Aging.SelectedValue : null);
                                string agiingdate = "";
                                if (row["BD_AGING_DT"].ToString() == "")
                                {
                                    agiingdate = null;
                                }
                                else
                                {
                                    agiingdate = row["BD_AGING_DT"].ToString();
                                }
                                // The aging date comes from the session row, where
                                // Agingddl_SelectedIndexChanged writes the date derived from the
                                // chosen aging tag.
                                Dtl.BD_AGING_DT = Convert.ToDateTime(agiingdate);

                                string Supplierdate = "";
                                if (row["BD_SUPDELVR_DT"].ToString() == "")
                                {
                                    Supplierdate = null;
                                }
                                else
                                {
                                    Supplierdate = row["BD_SUPDELVR_DT"].ToString();
                                }
                                Dtl.BD_SUPDELVR_DT = Convert.ToDateTime(Supplierdate);
                                #endregion
                                // SetMaster reloads the shared envelope with the same Dtl object
                                // for each row.
                                SetBillDetail.SetMaster(Dtl);
                                update = Supp.InsertSupplierDetail(SetBillDetail);
                            }
                        }
                    }
                }
                #endregion

                #region Update
                // Edit_Row is set only on rows that were loaded as DATABASE_ROW, so these rows
                // carry the BM_NO and BD_NO the updates are keyed on.
                foreach (DataRow row in dtInsert.Select("Status = 'Edit_Row'"))
                {
                    foreach (GridDataItem item in SupplierGrid.MasterTableView.Items)
                    {
                        if (item.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                        DropDownList pType = (DropDownList)item.FindControl("VchrTypeddl");
                        TextBox VchrNum = (TextBox)item.FindControl("VchrNumTb");
                        UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)item.FindControl("SupplierCode");
                        UserControls.CheckLists.CostOfCenterCheckList cost = (UserControls.CheckLists.CostOfCenterCheckList)item.FindControl("CostCenterCode");
                        RadNumericTextBox creditdays = (RadNumericTextBox)item.FindControl("CreditDaysTb");
                        TextBox gstinv = (TextBox)item.FindControl("InvSupp");
                        RadDatePicker debit_date = (RadDatePicker)item.FindControl("SuppInvDt");
                        Mst.BM_PERIOD = UXUtilities.Curr_Per;
                        Mst.BM_SITE_CODE = UXUtilities.SiteCode;
                        Mst.BM_CO_CODE = UXUtilities.CompanyCode;
                        Mst.BM_YEAR = UXUtilities.Curr_Year;
                        // BM_NO identifies the bill to update; the rest of the master is rebuilt
                        // from the row's controls and the header.
                        Mst.BM_NO = row["BM_NO"].ToString(); ;
                        Mst.BM_DT = Convert.ToDateTime(row["BM_DT"].ToString());
                        Mst.BM_SUPP_INV = gstinv.Text;
                        Mst.BM_SUPP_CODE = supp.Text;
                        Mst.BM_VCHR_TYPE = pType.SelectedValue;
                        Mst.BM_COSTCNTR_CODE = cost.Text;
                        Mst.BM_DT = Convert.ToDateTime(row["BM_DT"]);
                        Mst.BM_CURR_CODE = Currddl.SelectedValue;
                        Mst.BM_FRGT_CHRG = 0;
                        Mst.BM_FURTH_DISC = 0;
                        Mst.BM_TYPE = DocTypeddl.Text;
                        Mst.BM_PST_TAG = "0";
                        Mst.BM_VER_TAG = "0";
                        Mst.BM_TRANS_TAG = "0";
                        Mst.BM_PACK_RECVD = 0;
                        Mst.BM_PACK_SENT = 0;
                        // Creator and creation time are overwritten with the current user and time
                        // on every update.
                        Mst.BM_CREATEDBY = UXUtilities.User_ID;
                        Mst.BM_CREATEDWHEN = DateTime.Now;
                        // Unlike the insert path, which stores "0", the supplier type is kept from
                        // the loaded row.
                        Mst.BM_SUPP_TYPE = row["BM_SUPP_TYPE"].ToString();
                        Mst.BM_REVCALCMODE = "0";
                        Mst.BM_SRVCCHRG = 0;
                        Mst.BM_LOADCHRG = 0;

                        Mst.BM_PACKCHRG = 0;
                        Mst.BM_DOCTYPE = "0";
                        Mst.BM_CREDIT_DAYS = Convert.ToDecimal(!string.IsNullOrWhiteSpace(creditdays.Text) ? creditdays.Text : null);
                        Mst.BM_VCHR_NO = VchrNum.Text;
                        Mst.BM_OPNBAL_TAG = 1;
                        SetBillMaster.SetMaster(Mst);
                        update = Supp.UpdateSupplierMaster(SetBillMaster);
                    }

                    // The detail update runs only when the master update returned 1.
                    if ((update == 1))
                    {
                        foreach (GridDataItem item in SupplierGrid.MasterTableView.Items)
                        {
                            if (item.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                            DropDownList pType = (DropDownList)item.FindControl("VchrTypeddl");
                            DropDownList Aging = (DropDownList)item.FindControl("Agingddl");
                            TextBox VchrNum = (TextBox)item.FindControl("VchrNumTb");
                            UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)item.FindControl("SupplierCode");
                            UserControls.CheckLists.CostOfCenterCheckList cost = (UserControls.CheckLists.CostOfCenterCheckList)item.FindControl("CostCenterCode");
                            RadNumericTextBox creditdays = (RadNumericTextBox)item.FindControl("CreditDaysTb");
                            TextBox gstinv = (TextBox)item.FindControl("InvSupp");
                            RadDatePicker debit_date = (RadDatePicker)item.FindControl("SuppInvDt");
                            RadNumericTextBox net = (RadNumericTextBox)item.FindControl("NetAmtTb");
                            RadNumericTextBox discount = (RadNumericTextBox)item.FindControl("DiscountTb");
                            RadNumericTextBox stsp = (RadNumericTextBox)item.FindControl("STSPTb");
                            RadNumericTextBox seto = (RadNumericTextBox)item.FindControl("SetOffTb");
                            RadNumericTextBox gross = (RadNumericTextBox)item.FindControl("grossamtTb");
                            TextBox narr = (TextBox)item.FindControl("NarrTb");
                            RadNumericTextBox salstax = (RadNumericTextBox)item.FindControl("SalesTaxTb");
                            Dtl.BD_NET_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(net.Text) ? net.Text : null);
                            Dtl.BD_DISC_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(discount.Text) ? discount.Text : null);
                            Dtl.BD_STSP_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(stsp.Text) ? stsp.Text : null);
                            Dtl.BD_CHQ_SETOFF_TAG = seto.Text;
                            Dtl.BD_PERIOD = UXUtilities.Curr_Per;
                            Dtl.BD_SITE_CODE = UXUtilities.SiteCode;
                            Dtl.BD_CO_CODE = UXUtilities.CompanyCode;
                            Dtl.BD_YEAR = UXUtilities.Curr_Year;
                            Dtl.BD_TRANSNO = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_TRANSNO"].ToString()) ? row["BD_TRANSNO"].ToString() : null);
                            // The detail number is the stored BD_NO, where the insert path uses
                            // the newly generated number.
                            Dtl.BD_NO = row["BD_NO"].ToString();
                            Dtl.BD_DEBIT_ACC = row["BD_DEBIT_ACC"].ToString();
                            Dtl.BD_SUPP_INV = gstinv.Text;
                            string testdate = "";
                            if (row["BD_SUPPINV_DT"].ToString() == "")
                            {
                                testdate = null;
                            }
                            else
                            {
                                testdate = row["BD_SUPPINV_DT"].ToString();
                            }
                            Dtl.BD_SUPPINV_DT = Convert.ToDateTime(testdate);

                            Dtl.BD_GROSS_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(gross.Text) ? gross.Text : null);
                            Dtl.BD_SETOFF_TAG = row["BD_SETOFF_TAG"].ToString();
                            #region values remain unchanged
                            Dtl.BD_NARR = narr.Text;
                            Dtl.BD_UNIT_CODE = row["BD_UNIT_CODE"].ToString();
                            Dtl.BD_QTY_ORD = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_QTY_ORD"].ToString()) ? row["BD_QTY_ORD"].ToString() : null);
                            Dtl.BD_QTY_RECVD = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_QTY_RECVD"].ToString()) ? row["BD_QTY_RECVD"].ToString() : null);
                            Dtl.BD_RATE = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_RATE"].ToString()) ? row["BD_RATE"].ToString() : null);
                            Dtl.BD_DISC_TYPE = "0";
                            Dtl.BD_DISC_RATE = 0;
                            Dtl.BD_EXCSDUTY_RATE = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_EXCSDUTY_RATE"].ToString()) ? row["BD_EXCSDUTY_RATE"].ToString() : null);
                            Dtl.BD_EXCSDUTY_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_EXCSDUTY_AMT"].ToString()) ? row["BD_EXCSDUTY_AMT"].ToString() : null);
                            Dtl.BD_CUSTOMDUTY_RATE = 0;
                            Dtl.BD_CUSTOMDUTY_AMT = 0;
                            Dtl.BD_SETOFF_QTY = 0;
                            Dtl.BD_SETOFF_TAG = row["BD_SETOFF_TAG"].ToString();
                            Dtl.BD_GD_TRANSNO =1;
                            Dtl.BD_SALESTAX_RATE = 0;
                            Dtl.BD_SALESTAX_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(salstax.Text) ? salstax.Text : null);
                            Dtl.BD_COSTCNTR_CODE = cost.Text;
                            Dtl.BD_VAL_EXCLUD_STAX = 0;
                            Dtl.BD_SB_SER_NO = 0;
                            Dtl.BD_SB_SER_NO = 0;
                            Dtl.BD_FRGTCHRG = 0;
                            Dtl.BD_CED_UNITRATE = 0;
                            Dtl.BD_CED_RULE = string.Empty;
                            Dtl.BD_CED_UNITRATE = 0;
                            Dtl.BD_TOTAL_COSTING = 0;
                            Dtl.BD_TAXABLE_AMT = 0;
                            Dtl.BD_CHQ_SETOFF_AMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["BD_CHQ_SETOFF_AMT"].ToString()) ? row["BD_CHQ_SETOFF_AMT"].ToString() : null);
                            Dtl.BD_SRVCCHRG = 0;
                            Dtl.BD_SALESTAX_TYPE = string.Empty;
                            Dtl.BD_LOADCHRG = 0;
                            Dtl.BD_PACKCHRG = 0;
                            Dtl.BD_SPEXCSDUTY_RATE = 0;
                            Dtl.BD_SPEXCSDUTY_AMT = 0;
                            Dtl.BD_SED_UNITRATE =0;
                            Dtl.BD_SED_RULE = string.Empty;
                            Dtl.BD_AGING_TAG = Convert.ToDecimal(!string.IsNullOrWhiteSpace(Aging.SelectedValue) ? Aging.SelectedValue : null);

                            string aginate = "";
                            if (row["BD_AGING_DT"].ToString() == "")
                            {
                                aginate = null;
                            }
                            else
                            {
                                aginate = row["BD_AGING_DT"].ToString();
                            }
                            Dtl.BD_AGING_DT = Convert.ToDateTime(aginate);
                            string Supplierdate = "";
                            if (row["BD_SUPDELVR_DT"].ToString() == "")
                            {
                                Supplierdate = null;
                            }
                            else
                            {
                                Supplierdate = row["BD_SUPDELVR_DT"].ToString();
                            }
                            Dtl.BD_SUPDELVR_DT =Convert.ToDateTime(Supplierdate);
                            #endregion
                            SetBillDetail.SetMaster(Dtl);
                            update = Supp.UpdateSupplierDetail(SetBillDetail);
                        }
                    }
                }

                #endregion
            }

            // The value of the last Supp call of either pass; when both passes run, the update
            // result replaces the insert result.
            return update;
        }

        /// <summary>
        /// Saves the session "Debit" table the same way SupplierSave handles bills, with debit-note
        /// records in place of bills. InsertRow rows get a number from CreateBillNumber("204"),
        /// then a voucher-track insert, a note master insert and a note detail insert, each run
        /// only when the previous call returned 1. Edit_Row rows get a master and then a detail
        /// update keyed by the stored DNM_NO and DND_NO. The result of the last call is returned,
        /// or 0 for an empty table.
        /// </summary>
        public int Debitsave()
        {
            int update = 0;
            DataTable dtInsert = (DataTable)this.Session["Debit"];


            #region Insert Row


            if ((dtInsert.Rows.Count > 0))

            {
                foreach (DataRow row in dtInsert.Select("Status = 'InsertRow'"))
                {
                    string docno = CreateBillNumber("204");
                    foreach (GridDataItem item in DebitGrid.MasterTableView.Items)
                    {
                        if (item.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                        string pType = ((DropDownList)item.FindControl("VchrTypeddl")).SelectedValue;
                        GL_VCHRTRACK.VT_COCODE = UXUtilities.CompanyCode;
                        GL_VCHRTRACK.VT_DOC_NO = docno;
                        GL_VCHRTRACK.VT_DS_DOCNO = 204;
                        GL_VCHRTRACK.VT_PERIOD = UXUtilities.Curr_Per;
                        GL_VCHRTRACK.VT_SITECODE = UXUtilities.SiteCode;
                        // As in SupplierSave, this VchrNum is the header box; the note loops below
                        // declare a local VchrNum for the row's own box.
                        GL_VCHRTRACK.VT_VCHR_NO = VchrNum.Text;
                        GL_VCHRTRACK.VT_VCHR_TYPE = pType;
                        GL_VCHRTRACK.VT_YEAR = UXUtilities.Curr_Year;
                        SetVchrTrack.SetMaster(GL_VCHRTRACK);
                        update = Supp.InsertVchrTrack(SetVchrTrack);
                    }
                    if ((update == 1))
                    {
                        foreach (GridDataItem item1 in DebitGrid.MasterTableView.Items)
                        {
                            if (item1.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                            DropDownList pType = (DropDownList)item1.FindControl("VchrTypeddl");
                            TextBox VchrNum = (TextBox)item1.FindControl("VchrNumTb");
                            UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)item1.FindControl("SupplierCode");
                            UserControls.CheckLists.CostOfCenterCheckList cost = (UserControls.CheckLists.CostOfCenterCheckList)item1.FindControl("CostCenterCode");
                            // Master fields come from the row's controls and the header currency;
                            // the note date is the save time, and DNM_AMOUNT is stored as 0 while
                            // the amount itself goes on the detail.
                            NoteMst.DNM_VCHR_TYPE = pType.SelectedValue;
                            NoteMst.DNM_VCHR_NO = VchrNum.Text;
                            NoteMst.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                            NoteMst.DNM_SITE_CODE = UXUtilities.SiteCode.ToString();
                            NoteMst.DNM_PERIOD = UXUtilities.Curr_Per;
                            NoteMst.DNM_YEAR = UXUtilities.Curr_Year.ToString();
                            NoteMst.DNM_NO = docno;
                            NoteMst.DNM_TYPE = "1";
                            NoteMst.DNM_DT = DateTime.Now;
                            NoteMst.DNM_CUST_CODE = supp.Text;
                            NoteMst.DNM_CUST_TYPE = "0";
                            NoteMst.DNM_AMOUNT = 0;
                            NoteMst.DNM_PST_TAG = "0";
                            NoteMst.DNM_VER_TAG = "0";
                            NoteMst.DNM_TRANS_TAG = "0";
                            NoteMst.DNM_CURR_CODE = Currddl.SelectedValue;
                            NoteMst.DNM_PACK_SENT = 0;
                            NoteMst.DNM_PACK_RECVD = 0;
                            NoteMst.DNM_DOCTYPE = "0";
                            // Opening-balance tag that DebitData filters on.
                            NoteMst.DNM_OPNBAL_TAG = 1;
                            NoteMst.DNM_CC_CODE = cost.Text;
                            SetDRNOTEMST.SetMaster(NoteMst);
                            update = Supp.InsertDebitMaster(SetDRNOTEMST);
                        }
                        // The detail insert waits for the master insert to return 1.
                        if ((update == 1))
                        {
                            foreach (GridDataItem item1 in DebitGrid.MasterTableView.Items)
                            {
                                if (item1.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                                DropDownList pType = (DropDownList)item1.FindControl("VchrTypeddl");
                                TextBox VchrNum = (TextBox)item1.FindControl("VchrNumTb");
                                UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)item1.FindControl("SupplierCode");
                                UserControls.CheckLists.CostOfCenterCheckList cost = (UserControls.CheckLists.CostOfCenterCheckList)item1.FindControl("CostCenterCode");
                                TextBox narr = (TextBox)item1.FindControl("NarrTb");
                                RadNumericTextBox gross = (RadNumericTextBox)item1.FindControl("grossamtTb");
                                // The note type of the detail comes from the row's DebitType
                                // dropdown, which DebitGrid_ItemDataBound fills from
                                // Supp.SearchbyCode.
                                DropDownList pType1 = (DropDownList)item1.FindControl("DebitType");
                                NoteDtl.DND_CUST_CODE = supp.Text;
                                NoteDtl.DND_CC_CODE = cost.Text;
                                NoteDtl.DND_DESC = narr.Text;
                                // A blank gross amount becomes 0 through Convert.ToDecimal of a
                                // null string; TopSave has already refused rows with an empty
                                // gross box.
                                NoteDtl.DND_GROSSAMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(gross.Text) ? gross.Text : null);
                                NoteDtl.DND_CO_CODE = UXUtilities.CompanyCode.ToString();
                                NoteDtl.DND_SITE_CODE = UXUtilities.SiteCode.ToString();
                                NoteDtl.DND_PERIOD = UXUtilities.Curr_Per;
                                NoteDtl.DND_YEAR = UXUtilities.Curr_Year.ToString();
                                NoteDtl.DND_NO = docno;
                                NoteDtl.DND_TYPE = "1";
                                // New details are written with transaction number 0; the update
                                // pass reads DND_TRANSNO back from the row.
                                NoteDtl.DND_TRANSNO = 0;
                                NoteDtl.DND_VAL_EXCLUD_STAX = 0;
                                NoteDtl.DND_TAXABLE_AMT = 0;
                                NoteDtl.DND_STAX_SETOFF = 0;
                                NoteDtl.DND_SED_RATE = 0;
                                NoteDtl.DND_SED_AMT = 0;
                                NoteDtl.DND_NET_AMT = 0;
                                NoteDtl.DND_SED_TYPE = "0";
                                NoteDtl.DND_STAX_TYPE = "0";
                                NoteDtl.DND_DRCRNT_TYPE = pType1.SelectedValue;
                                SetDRNOTEDTL.SetMaster(NoteDtl);
                                update = Supp.InsertDebitDetail(SetDRNOTEDTL);
                            }

                        }
                    }
                }
                #endregion
                #region Update
                // Edit_Row rows came from the database, so DNM_NO, DNM_TYPE and DND_NO here are
                // stored values.
                foreach (DataRow row in dtInsert.Select("Status = 'Edit_Row'"))
                {
                    foreach (GridDataItem item1 in DebitGrid.MasterTableView.Items)
                    {
                        if (item1.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                        DropDownList pType = (DropDownList)item1.FindControl("VchrTypeddl");
                        TextBox VchrNum = (TextBox)item1.FindControl("VchrNumTb");
                        UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)item1.FindControl("SupplierCode");
                        UserControls.CheckLists.CostOfCenterCheckList cost = (UserControls.CheckLists.CostOfCenterCheckList)item1.FindControl("CostCenterCode");
                        NoteMst.DNM_VCHR_TYPE = pType.SelectedValue;
                        NoteMst.DNM_VCHR_NO = VchrNum.Text;
                        // The note date is reset to the current time on every update.
                        NoteMst.DNM_DT = DateTime.Now;
                        NoteMst.DNM_CUST_CODE = supp.Text;
                        NoteMst.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        NoteMst.DNM_SITE_CODE = UXUtilities.SiteCode.ToString();
                        NoteMst.DNM_PERIOD = UXUtilities.Curr_Per;
                        NoteMst.DNM_YEAR = UXUtilities.Curr_Year.ToString();
                        NoteMst.DNM_NO = row["DNM_NO"].ToString();
                        NoteMst.DNM_TYPE = row["DNM_TYPE"].ToString();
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
                        NoteMst.DNM_CC_CODE = cost.Text;
                        SetDRNOTEMST.SetMaster(NoteMst);
                        update = Supp.UpdateDebitMaster(SetDRNOTEMST);
                    }

                    // The detail update runs only when the master update returned 1.
                    if ((update == 1))
                    {
                        foreach (GridDataItem item1 in DebitGrid.MasterTableView.Items)
                        {
                            if (item1.ItemIndex != dtInsert.Rows.IndexOf(row)) continue;
                            DropDownList pType = (DropDownList)item1.FindControl("VchrTypeddl");
                            TextBox VchrNum = (TextBox)item1.FindControl("VchrNumTb");
                            UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)item1.FindControl("SupplierCode");
                            UserControls.CheckLists.CostOfCenterCheckList cost = (UserControls.CheckLists.CostOfCenterCheckList)item1.FindControl("CostCenterCode");
                            TextBox narr = (TextBox)item1.FindControl("NarrTb");
                            RadNumericTextBox gross = (RadNumericTextBox)item1.FindControl("grossamtTb");
                            DropDownList pType1 = (DropDownList)item1.FindControl("DebitType");
                            NoteDtl.DND_CUST_CODE = supp.Text;
                            NoteDtl.DND_CC_CODE = cost.Text;
                            NoteDtl.DND_DESC = narr.Text;
                            NoteDtl.DND_GROSSAMT = Convert.ToDecimal(!string.IsNullOrWhiteSpace(gross.Text) ? gross.Text : null);
                            NoteDtl.DND_VAL_EXCLUD_STAX = 0;
                            NoteDtl.DND_CO_CODE = UXUtilities.CompanyCode.ToString();
                            NoteDtl.DND_SITE_CODE = UXUtilities.SiteCode.ToString();
                            NoteDtl.DND_PERIOD = UXUtilities.Curr_Per;
                            NoteDtl.DND_YEAR = UXUtilities.Curr_Year.ToString();
                            NoteDtl.DND_NO = row["DND_NO"].ToString();
                            NoteDtl.DND_TYPE = row["DND_TYPE"].ToString();
                            NoteDtl.DND_TRANSNO = Convert.ToDecimal(!string.IsNullOrWhiteSpace(row["DND_TRANSNO"].ToString()) ? row["DND_TRANSNO"].ToString() : null);
                            NoteDtl.DND_TAXABLE_AMT = 0;
                            NoteDtl.DND_STAX_SETOFF = 0;
                            NoteDtl.DND_SED_RATE = 0;
                            NoteDtl.DND_SED_AMT = 0;
                            NoteDtl.DND_NET_AMT = 0;
                            NoteDtl.DND_SED_TYPE = "0";
                            NoteDtl.DND_STAX_TYPE = "0";

                            SetDRNOTEDTL.SetMaster(NoteDtl);
                            update = Supp.UpdateDebitDetail(SetDRNOTEDTL);
                        }
                    }
                }
                #endregion
            }
            return update;
        }



        public void SupplierMaster()
        {

        }
        #endregion

        /// <summary>
        /// Discards edits: rebinding the dropdowns resets their selections, GridWork reloads both
        /// grids and session tables from the database, and header and toolbar are locked again.
        /// </summary>
        private void TopUndo_Click(object sender, EventArgs e)
        {
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            DropdownBind();
            GridWork();
            Disable();
            DisableControl();



        }

        /// <summary>
        /// Unlocks header and grids, then reloads both grids from the database so editing starts
        /// from stored data, dropping any unsaved session changes.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            lblMessage.Visible = false;
            imgsuccess.Visible = false;
            imgerror.Visible = false;
            EnableControl();
            GridWork();
        }

        /// <summary>
        /// Fills voucher type (code shown and stored), document type and currency from Supp lookups
        /// for the current company; the save methods read the selections of the document type and
        /// currency lists.
        /// </summary>
        public void DropdownBind()
        {
            DataSet vou = (DataSet)Supp.GetVoucherType(UsrID, CompanyCode).GetMaster();
            VoucherTypeddl.DataSource = vou;
            VoucherTypeddl.DataTextField = "VT_CODE";
            VoucherTypeddl.DataValueField = "VT_CODE";
            VoucherTypeddl.DataBind();

            DataSet doc = (DataSet)Supp.GetDocType(CompanyCode).GetMaster();
            DocTypeddl.DataSource = doc;
            DocTypeddl.DataTextField = "DSD_DOCNAME";
            DocTypeddl.DataValueField = "DSD_TYPE_CODE";
            DocTypeddl.DataBind();

            DataSet curr = (DataSet)Supp.GetAllCurr(CompanyCode).GetMaster();
            Currddl.DataSource = curr;
            Currddl.DataTextField = "CR_TITLE";
            Currddl.DataValueField = "CR_CODE";
            Currddl.DataBind();

        }

        /// <summary>
        /// Reloads both editing grids for the current company, site, year and period and replaces
        /// the session tables the rest of the page works on. Two columns are added to each loaded
        /// table: lblRowNumber, numbered 1, 2, 3 in load order, which the change handlers use to
        /// find a row from its item index, and Status set to DATABASE_ROW, which the save methods
        /// ignore until a handler turns it into Edit_Row.
        /// </summary>
        public void GridWork()
        {
            // Passed to GetDebitData as its last argument.
            string name = "1";
            #region Supplier
            Session["Supplier"] = null;
            DataSet DS = (DataSet)Supp.GetSupplier(CompanyCode, SiteCode, year, per).GetMaster();
            if (DS.Tables[0].Rows.Count > 0)

            {
                // The header date follows BD_AGING_DT of the first loaded row, or today when
                // nothing is stored.
                DatePickr.SelectedDate = Convert.ToDateTime(DS.Tables[0].Rows[0]["BD_AGING_DT"].ToString());


            }
            else
            {
                DatePickr.SelectedDate = DateTime.Now;
            }
            // The header voucher number is reset to "1" on every load; new rows copy it and
            // CreateBillNumber may read it when numbering by hand.
            VchrNum.Text = "1";
            int a = 0;

            // The added columns start as DBNull in every row and are filled by the loop below.
            DS.Tables[0].Columns.Add(new DataColumn("lblRowNumber", typeof(int)));
            DS.Tables[0].Columns.Add(new DataColumn("Status", typeof(string)));

            // Rows are numbered in load order, so the first row gets 1 and the third gets 3,
            // matching ItemIndex + 1 while the grid shows rows in table order.
            foreach (DataRow dr in DS.Tables[0].Rows)
            {
                string str = dr["lblRowNumber"].ToString();
                a = a + 1;
                dr["lblRowNumber"] = Convert.ToString(a);
                dr["Status"] = "DATABASE_ROW";
            }
            SupplierGrid.DataSource = DS;
            // The session copy is the same DataTable object the grid was given, so later edits to
            // the session table are what the next rebind shows.
            Session["Supplier"] = DS.Tables[0];
            DataTable sup = (DataTable)Session["Supplier"];
            SupplierGrid.DataBind();
            #endregion

            #region Supplier Debit Note

            // The debit-note set gets the same two added columns and the same numbering.
            DataSet DR = (DataSet)Supp.GetDebitData(CompanyCode, SiteCode, year, per, name).GetMaster();
            a = 0;

            DR.Tables[0].Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
            DR.Tables[0].Columns.Add(new DataColumn("Status", typeof(string)));

            foreach (DataRow dr in DR.Tables[0].Rows)
            {
                string str = dr["lblRowNumber"].ToString();
                a = a + 1;
                dr["lblRowNumber"] = Convert.ToString(a);
                dr["Status"] = "DATABASE_ROW";
            }

            Session["Debit"] = DR.Tables[0];
            DebitGrid.DataSource = DR;
            DebitGrid.DataBind();
            #endregion

        }

        /// <summary>
        /// Fills each data row's template controls from the session row at the same position,
        /// skipping empty values so the controls keep their defaults, and adds the amounts into the
        /// running footer fields. For example, two rows with gross 100 and 250 leave totalAmt at
        /// 350 once both are bound. Each row's voucher-type dropdown is then filled from
        /// Supp.GetVoucherType, one lookup per row.
        /// </summary>
        protected void SupplierGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {

            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    string pType = "";
                    UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)e.Item.FindControl("SupplierCode") as UserControls.CheckLists.SupplierCheckList;

                    TextBox suppdesc = (TextBox)item.FindControl("SUPPLIER_DESC");

                    DropDownList pType1 = (DropDownList)item.FindControl("VchrTypeddl");
                    UserControls.CheckLists.CostOfCenterCheckList com = (UserControls.CheckLists.CostOfCenterCheckList)e.Item.FindControl("CostCenterCode") as UserControls.CheckLists.CostOfCenterCheckList;

                    TextBox comdesc = (TextBox)item.FindControl("COC_DESC");
                    TextBox gstinv = (TextBox)item.FindControl("InvSupp");
                    RadDatePicker debit_date = (RadDatePicker)item.FindControl("SuppInvDt");
                    RadNumericTextBox creditdays = (RadNumericTextBox)item.FindControl("CreditDaysTb");
                    DropDownList Aging = (DropDownList)item.FindControl("Agingddl");
                    RadDatePicker AgingDt = (RadDatePicker)item.FindControl("AgingDate");
                    RadNumericTextBox grossamt = (RadNumericTextBox)item.FindControl("grossamtTb");
                    RadNumericTextBox salstax = (RadNumericTextBox)item.FindControl("SalesTaxTb");
                    RadNumericTextBox disc = (RadNumericTextBox)item.FindControl("BD_DISC_AMT");
                    RadNumericTextBox discount = (RadNumericTextBox)item.FindControl("DiscountTb");
                    RadNumericTextBox stsp = (RadNumericTextBox)item.FindControl("STSPTb");
                    TextBox narr = (TextBox)item.FindControl("NarrTb");
                    RadNumericTextBox seto = (RadNumericTextBox)item.FindControl("SetOffTb");
                    TextBox Vchr = (TextBox)item.FindControl("VchrNumTb");
                    RadNumericTextBox net = (RadNumericTextBox)item.FindControl("NetAmtTb");

                    // The row is read by e.Item.ItemIndex, so the session table must hold the same
                    // rows in the same order as the grid's data source.
                    DataTable dtCurrent = (DataTable)Session["Supplier"];


                    if (dtCurrent.Rows.Count > 0)
                    {
                        string netamt = dtCurrent.Rows[e.Item.ItemIndex]["BD_NET_AMT"].ToString();
                        if (netamt != "")
                        {
                            net.Text = netamt;
                            // Convert.ToDecimal parses the text with the current culture; text it
                            // cannot parse throws, and the catch at the end stops filling the rest
                            // of this row.
                            totalNetAmt = totalNetAmt + Convert.ToDecimal(netamt);
                        }

                        string CST_TITLE = dtCurrent.Rows[e.Item.ItemIndex]["CST_TITLE"].ToString();
                        if (CST_TITLE != "")
                            suppdesc.Text = CST_TITLE;
                        pType = dtCurrent.Rows[e.Item.ItemIndex]["BM_VCHR_TYPE"].ToString();

                        string code = dtCurrent.Rows[e.Item.ItemIndex]["BM_SUPP_CODE"].ToString();
                        if (code != "")
                            supp.Text = code;

                        string comid = dtCurrent.Rows[e.Item.ItemIndex]["BM_COSTCNTR_CODE"].ToString();
                        if (comid != "")
                            com.Text = comid;

                        string comtitle = dtCurrent.Rows[e.Item.ItemIndex]["CC_DESC"].ToString();
                        if (comtitle != "")
                            comdesc.Text = comtitle;
                        string gstcode = dtCurrent.Rows[e.Item.ItemIndex]["BD_SUPP_INV"].ToString();
                        if (gstcode != "")
                            gstinv.Text = gstcode;

                        string debitdate = dtCurrent.Rows[e.Item.ItemIndex]["BD_SUPPINV_DT"].ToString();
                        if (debitdate != "")
                        {
                            // The stored invoice date is parsed again from text before being shown
                            // in the row's picker.
                            SuppInvDated = Convert.ToDateTime(dtCurrent.Rows[e.Item.ItemIndex]["BD_SUPPINV_DT"].ToString());
                            debit_date.SelectedDate = SuppInvDated;
                        }


                        string credit = dtCurrent.Rows[e.Item.ItemIndex]["BM_CREDIT_DAYS"].ToString();
                        if (credit != "")
                            creditdays.Text = credit;

                        string tag = dtCurrent.Rows[e.Item.ItemIndex]["BD_AGING_TAG"].ToString();
                        // Selecting a value that is not in the dropdown's items throws, which the
                        // catch turns into an unfilled rest of the row.
                        if (tag != "")
                            Aging.SelectedValue = tag;


                        string aging = dtCurrent.Rows[e.Item.ItemIndex]["BD_AGING_DT"].ToString();
                        if (aging != "")
                        {
                            AgingDated = Convert.ToDateTime(dtCurrent.Rows[e.Item.ItemIndex]["BD_AGING_DT"].ToString());
                            AgingDt.SelectedDate = AgingDated;
                        }


                        string totamt = dtCurrent.Rows[e.Item.ItemIndex]["BD_GROSS_AMT"].ToString();
                        if (totamt != "")
                        {
                            grossamt.Text = totamt;
                            totalAmt = totalAmt + Convert.ToDecimal(totamt);
                        }

                        string salstaxamt = dtCurrent.Rows[e.Item.ItemIndex]["BD_SALESTAX_AMT"].ToString();
                        if (salstaxamt != "")
                        {
                            salstax.Text = salstaxamt;
                            totalSalAmt = totalSalAmt + Convert.ToDecimal(salstaxamt);
                        }

                        string discamt = dtCurrent.Rows[e.Item.ItemIndex]["BD_DISC_AMT"].ToString();
                        if (discamt != "")
                        {
                            discount.Text = discamt;
                            totaldiscAmt = totaldiscAmt + Convert.ToDecimal(discamt);
                        }

                        string stspamt = dtCurrent.Rows[e.Item.ItemIndex]["BD_STSP_AMT"].ToString();
                        if (stspamt != "")
                        {
                            stsp.Text = stspamt;
                            totalSTSPAmt = totalSTSPAmt + Convert.ToDecimal(stspamt);
                        }


                        string nar = dtCurrent.Rows[e.Item.ItemIndex]["BD_NARR"].ToString();
                        if (nar != "")
                            narr.Text = nar;

                        string offset = dtCurrent.Rows[e.Item.ItemIndex]["BD_CHQ_SETOFF_TAG"].ToString();
                        if (offset != "")
                        {
                            seto.Text = offset;
                            // The set-off value is shown as text and also summed as a number into
                            // the set-off footer total.
                            totalSetoffAmt = totalSetoffAmt + Convert.ToDecimal(offset);
                        }
                        string vchrno = dtCurrent.Rows[e.Item.ItemIndex]["BM_VCHR_NO"].ToString();
                        if (vchrno != "")
                            Vchr.Text = vchrno;

                    }
                    // Voucher types are fetched again for every row bound.
                    DataSet vou = (DataSet)Supp.GetVoucherType(UsrID, CompanyCode).GetMaster();
                    vou.Tables[0].DefaultView.RowFilter = "VT_CODE = '" + pType + "'";
                    DataTable dtVou = vou.Tables[0].DefaultView.ToTable();
                    if (vou != null)

                    {
                        pType1.DataSource = vou;
                        pType1.DataTextField = "VT_CODE";
                        pType1.DataValueField = "VT_CODE";
                        pType1.DataBind();
                    }


                }
                // Each call writes the totals gathered so far into every footer item the grid has
                // at that moment, so the figures shown are those after the last call.
                foreach (GridItem item in SupplierGrid.MasterTableView.GetItems(GridItemType.Footer))
                {
                    GridFooterItem footerItem = (GridFooterItem)item;
                    Label l = (Label)footerItem["BD_GROSS_AMT"].FindControl("lblExclSaleAmt");
                    l.Text = totalAmt.ToString();

                    Label l1 = (Label)footerItem["BD_SALESTAX_AMT"].FindControl("lblSalesAmt");
                    l1.Text = totalSalAmt.ToString();

                    Label l2 = (Label)footerItem["BD_DISC_AMT"].FindControl("lblDiscountAmt");
                    l2.Text = totaldiscAmt.ToString();

                    Label l3 = (Label)footerItem["BD_STSP_AMT"].FindControl("lblSTSPAmt");
                    l3.Text = totalSTSPAmt.ToString();

                    Label l4 = (Label)footerItem["BD_NET_AMT"].FindControl("lblNetAmt");
                    l4.Text = totalNetAmt.ToString();

                    Label l5 = (Label)footerItem["BD_CHQ_SETOFF_TAG"].FindControl("lblSetoffAmt");
                    l5.Text = totalSetoffAmt.ToString();
                }
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Fills the debit grid row by row: the note-type dropdown is bound from Supp.SearchbyCode
        /// (DCN_DESC shown, DCN_CODE stored), the controls are filled from the session "Debit" row
        /// at the item's position, and DND_GROSSAMT is added into totalGrossAmt for the footer.
        /// </summary>
        protected void DebitGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;


                    UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)e.Item.FindControl("SupplierCode") as UserControls.CheckLists.SupplierCheckList;
                    TextBox suppdesc = (TextBox)item.FindControl("SUPPLIER_DESC");
                    DropDownList pType1 = (DropDownList)item.FindControl("VchrTypeddl");
                    DropDownList dbtype = (DropDownList)item.FindControl("DebitType");
                    UserControls.CheckLists.CostOfCenterCheckList com = (UserControls.CheckLists.CostOfCenterCheckList)e.Item.FindControl("CostCenterCode") as UserControls.CheckLists.CostOfCenterCheckList;

                    TextBox comdesc = (TextBox)item.FindControl("COC_DESC");
                    RadNumericTextBox gross = (RadNumericTextBox)item.FindControl("grossamtTb");
                    TextBox narr = (TextBox)item.FindControl("NarrTb");
                    TextBox Vchr = (TextBox)item.FindControl("VchrNumTb");
                    string pType = "";
                    IEnvelope lglst = new Envelope();
                    // The note-type list is fetched again for every row bound.
                    lglst = Supp.SearchbyCode();
                    DataSet vou1 = (DataSet)lglst.GetMaster();
                    if (vou1 != null)
                    {
                        dbtype.DataSource = vou1;
                        dbtype.DataTextField = "DCN_DESC";
                        dbtype.DataValueField = "DCN_CODE";
                        dbtype.DataBind();
                    }
                    DataTable dtCurrent = (DataTable)Session["Debit"];

                    if (dtCurrent != null)
                    {
                        // The gross amount is summed here and written into the row's box
                        // separately below.
                        string grossamt1 = dtCurrent.Rows[e.Item.ItemIndex]["DND_GROSSAMT"].ToString();
                        if (grossamt1 != "")
                            totalGrossAmt = totalGrossAmt + Convert.ToDecimal(grossamt1);

                        string CST_TITLE = dtCurrent.Rows[e.Item.ItemIndex]["CST_TITLE"].ToString();
                        if (CST_TITLE != "")
                            suppdesc.Text = CST_TITLE;
                        pType = dtCurrent.Rows[e.Item.ItemIndex]["DNM_VCHR_TYPE"].ToString();

                        string code = dtCurrent.Rows[e.Item.ItemIndex]["DND_CUST_CODE"].ToString();
                        if (code != "")
                            supp.Text = code;

                        string comid = dtCurrent.Rows[e.Item.ItemIndex]["DND_CC_CODE"].ToString();
                        if (comid != "")
                            com.Text = comid;

                        string comtitle = dtCurrent.Rows[e.Item.ItemIndex]["CC_DESC"].ToString();
                        if (comtitle != "")
                            comdesc.Text = comtitle;

                        string grossamt = dtCurrent.Rows[e.Item.ItemIndex]["DND_GROSSAMT"].ToString();
                        if (grossamt != "")
                            gross.Text = grossamt;

                        string nar = dtCurrent.Rows[e.Item.ItemIndex]["DND_DESC"].ToString();
                        if (nar != "")
                            narr.Text = nar;

                        string vchrno = dtCurrent.Rows[e.Item.ItemIndex]["DNM_VCHR_NO"].ToString();
                        if (vchrno != "")
                            Vchr.Text = vchrno;

                    }
                    DataSet vou = (DataSet)Supp.GetVoucherType(UsrID, CompanyCode).GetMaster();
                    vou.Tables[0].DefaultView.RowFilter = "VT_CODE = '" + pType + "'";
                    DataTable dtVou = vou.Tables[0].DefaultView.ToTable();
                    if (vou != null)

                    {
                        pType1.DataSource = vou;
                        pType1.DataTextField = "VT_CODE";
                        pType1.DataValueField = "VT_CODE";
                        pType1.DataBind();
                    }


                }
                // As in the supplier grid, each call writes the total accumulated so far into the
                // footer.
                foreach (GridItem item in DebitGrid.MasterTableView.GetItems(GridItemType.Footer))
                {
                    GridFooterItem footerItem = (GridFooterItem)item;
                    Label l1 = (Label)footerItem["DND_GROSSAMT"].FindControl("lblGrossAmt");
                    l1.Text = totalGrossAmt.ToString();
                }

            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Appends a blank row to the grid of the selected tab and turns Save back on, since
        /// Disable left it off.
        /// </summary>
        protected void InsertRowBtn_Click(object sender, EventArgs e)
        {

            lblMessage.Text = string.Empty;
            imgerror.Visible = false;

            // The tab index is read straight from the tab strip at click time.
            AddNewRowToGrid(RadTabStrip.SelectedIndex);
            UXUtilities.Enable_SaveTopControl(this.TopControl);
        }


        /// <summary>
        /// Appends a row marked InsertRow to the session table of the tab given and rebinds that
        /// grid. The row number is the current row count plus one, so with four rows the new one
        /// gets 5, matching its ItemIndex 4; the header narration and voucher number are copied in
        /// and dates default to now. When the table has no rows, a fresh table with one row is
        /// built instead. Any exception is logged and shown on the page.
        /// </summary>
        private void AddNewRowToGrid(int index)
        {
            try
            {
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;
                // Chooses the table by the selected tab, where 0 is the supplier tab and 1 is the
                // debit-note tab.
                if (index == 0)
                {
                    dtCurrentTable = (DataTable)this.Session["Supplier"];
                    DataRow drCurrentRow = null;
                    DataRow drSelecteddtlRow = null;
                    // Columns not set below stay DBNull; SupplierSave turns an empty BD_TRANSNO
                    // into 0 and empty stored dates into DateTime.MinValue.
                    drCurrentRow = dtCurrentTable.NewRow();
                    drCurrentRow["Status"] = "InsertRow";

                    // Only a table that already has rows is extended; an empty one goes to
                    // initialRow, which builds its own schema.
                    if (dtCurrentTable != null && dtCurrentTable.Rows.Count > 0)
                    {
                        int rowIndex = dtCurrentTable.Rows.Count;
                        drCurrentRow["lblRowNumber"] = rowIndex + 1;

                        drCurrentRow["BM_SUPP_CODE"] = string.Empty;
                        drCurrentRow["CST_TITLE"] = string.Empty;
                        drCurrentRow["BM_VCHR_TYPE"] = string.Empty;
                        drCurrentRow["BM_COSTCNTR_CODE"] = string.Empty;
                        drCurrentRow["CC_DESC"] = string.Empty;
                        // New rows start with today as invoice and aging date and aging tag 1.
                        drCurrentRow["BD_SUPPINV_DT"] = DateTime.Now;
                        drCurrentRow["BD_SUPP_INV"] = string.Empty;
                        drCurrentRow["BM_CREDIT_DAYS"] = 0;
                        drCurrentRow["BD_AGING_TAG"] = 1;
                        drCurrentRow["BD_AGING_DT"] = DateTime.Now;
                        drCurrentRow["BD_GROSS_AMT"] = 0;
                        drCurrentRow["BD_SALESTAX_AMT"] = 0;
                        drCurrentRow["BD_DISC_AMT"] = 0;
                        drCurrentRow["BD_STSP_AMT"] = 0;
                        drCurrentRow["BD_NET_AMT"] = 0;
                        drCurrentRow["BD_NARR"] = NarrationTb.Text;
                        drCurrentRow["BD_CHQ_SETOFF_TAG"] = 1;
                        drCurrentRow["BD_CHQ_SETOFF_AMT"] = 0;
                        drCurrentRow["BM_VCHR_NO"] = VchrNum.Text;
                        drCurrentRow["BD_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drCurrentRow["BM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drCurrentRow["BD_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drCurrentRow["BM_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drCurrentRow["BD_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drCurrentRow["BM_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drCurrentRow["BD_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drCurrentRow["BM_YEAR"] = UXUtilities.Curr_Year.ToString();
                        // BM_DT is the one date SupplierSave takes from the row for a new bill.
                        drCurrentRow["BM_DT"] = DateTime.Now;

                        dtCurrentTable.Rows.Add(drCurrentRow);
                        // Storing the table back under the same key keeps the session and the grid
                        // on one object.
                        this.Session["Supplier"] = dtCurrentTable;

                        SupplierGrid.DataSource = dtCurrentTable;
                        SupplierGrid.DataBind();
                    }
                    else
                    {
                        // initialRow replaces the session table with a newly built one holding a
                        // single InsertRow row.
                        initialRow();
                    }
                }
                else if (index == 1)
                {
                    DataTable dtDebitNote = (DataTable)this.Session["Debit"];
                    DataRow drSelecteddtlRow1 = null;
                    // Counted before the new row is added, so rowIndex + 1 is the new row's
                    // number.
                    int rowIndex = dtDebitNote.Rows.Count;
                    drSelecteddtlRow1 = dtDebitNote.NewRow();

                    DataTable table2 = new DataTable();
                    if (dtDebitNote != null && dtDebitNote.Rows.Count > 0)
                    {
                        // Rows added here to a non-empty debit table carry "InsertRow" as well,
                        // so Debitsave inserts them as new notes.
                        drSelecteddtlRow1["Status"] = "InsertRow";
                        drSelecteddtlRow1["lblRowNumber"] = rowIndex + 1;
                        drSelecteddtlRow1["DND_CUST_CODE"] = string.Empty;
                        drSelecteddtlRow1["CST_TITLE"] = string.Empty;
                        drSelecteddtlRow1["DNM_VCHR_TYPE"] = string.Empty;
                        drSelecteddtlRow1["DND_CC_CODE"] = string.Empty;
                        drSelecteddtlRow1["CC_DESC"] = string.Empty;



                        drSelecteddtlRow1["DND_GROSSAMT"] = 0;
                        drSelecteddtlRow1["DND_DESC"] = NarrationTb.Text;

                        drSelecteddtlRow1["DNM_VCHR_NO"] = VchrNum.Text;
                        drSelecteddtlRow1["DND_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drSelecteddtlRow1["DNM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drSelecteddtlRow1["DND_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drSelecteddtlRow1["DNM_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drSelecteddtlRow1["DND_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drSelecteddtlRow1["DNM_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drSelecteddtlRow1["DND_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drSelecteddtlRow1["DNM_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drSelecteddtlRow1["DND_TRANSNO"] = 0;
                        // The empty numbers are never sent: the insert pass of Debitsave uses a
                        // fresh number from CreateBillNumber.
                        drSelecteddtlRow1["DNM_NO"] = string.Empty;
                        drSelecteddtlRow1["DND_NO"] = string.Empty;
                        drSelecteddtlRow1["DND_DRCRNT_TYPE"] = string.Empty;
                        drSelecteddtlRow1["DNM_DOCTYPE"] = string.Empty;
                        drSelecteddtlRow1["DND_STAX_TYPE"] = string.Empty;

                        dtDebitNote.Rows.Add(drSelecteddtlRow1);
                        this.Session["Debit"] = dtDebitNote;
                        DebitGrid.DataSource = dtDebitNote;
                        DebitGrid.DataBind();
                    }
                    else
                    {
                        // Builds a fresh debit table holding only the columns this page reads,
                        // adds a first row numbered 1 and makes it the session "Debit" table.
                        dtDebitNote = null;
                        DataTable dtCurrentTable1 = new DataTable();
                        DataRow drCurrentRow1 = null;
                        dtCurrentTable1.Columns.Add(new DataColumn("lblRowNumber", typeof(int)));
                        dtCurrentTable1.Columns.Add(new DataColumn("Status", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_CUST_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("CST_TITLE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DNM_VCHR_TYPE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("DND_CC_CODE", typeof(string)));
                        dtCurrentTable1.Columns.Add(new DataColumn("CC_DESC", typeof(string)));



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

                        drCurrentRow1 = dtCurrentTable1.NewRow();
                        drCurrentRow1["lblRowNumber"] = 1;
                        drCurrentRow1["Status"] = "InsertRow";
                        drCurrentRow1["DND_CUST_CODE"] = string.Empty;
                        drCurrentRow1["CST_TITLE"] = string.Empty;
                        drCurrentRow1["DNM_VCHR_TYPE"] = string.Empty;
                        drCurrentRow1["DND_CC_CODE"] = string.Empty;
                        drCurrentRow1["CC_DESC"] = string.Empty;



                        drCurrentRow1["DND_GROSSAMT"] = 0;
                        drCurrentRow1["DND_DESC"] = NarrationTb.Text;
                        drCurrentRow1["DNM_VCHR_NO"] = VchrNum.Text;
                        drCurrentRow1["DND_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drCurrentRow1["DNM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                        drCurrentRow1["DND_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drCurrentRow1["DNM_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                        drCurrentRow1["DND_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drCurrentRow1["DNM_PERIOD"] = UXUtilities.Curr_Per.ToString();
                        drCurrentRow1["DND_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drCurrentRow1["DNM_YEAR"] = UXUtilities.Curr_Year.ToString();
                        drCurrentRow1["DND_TRANSNO"] = 0;
                        drCurrentRow1["DNM_NO"] = string.Empty;
                        drCurrentRow1["DND_NO"] = string.Empty;
                        drCurrentRow1["DND_DRCRNT_TYPE"] = string.Empty;
                        drCurrentRow1["DNM_DOCTYPE"] = string.Empty;
                        drCurrentRow1["DND_STAX_TYPE"] = string.Empty;
                        dtCurrentTable1.Rows.Add(drCurrentRow1);
                        this.Session["Debit"] = dtCurrentTable1;
                        DebitGrid.DataSource = dtCurrentTable1;
                        DebitGrid.DataBind();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }



        /// <summary>
        /// Datatable Manipulation
        /// </summary>
        private void initialRow()
        {
            // Clearing the field makes the null test below always pass, so a new table is always
            // built; the local of the same name declared inside hides the field until it is copied
            // back at the end. The table gets every column the grid binding and SupplierSave read
            // and one InsertRow row numbered 1 with zero amounts, today's dates and the header
            // narration and voucher number.
            dtCurrentTable = null;
            if (dtCurrentTable == null)

            {
                DataTable dtCurrentTable = new DataTable();
                DataRow drCurrentRow = null;
                dtCurrentTable.Columns.Add(new DataColumn("lblRowNumber", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("Status", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_SUPP_CODE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("CST_TITLE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_VCHR_TYPE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_COSTCNTR_CODE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SUPPINV_DT", typeof(DateTime)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SUPP_INV", typeof(string)));
                // Typed columns convert what is stored into them; the text of a gross amount box
                // written into BD_GROSS_AMT, for example, becomes a double.
                dtCurrentTable.Columns.Add(new DataColumn("BM_CREDIT_DAYS", typeof(double)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_AGING_TAG", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_AGING_DT", typeof(DateTime)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_GROSS_AMT", typeof(double)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SALESTAX_AMT", typeof(double)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_DISC_AMT", typeof(double)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_STSP_AMT", typeof(double)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_TRANSNO", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_NET_AMT", typeof(double)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_NARR", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_CHQ_SETOFF_TAG", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_CHQ_SETOFF_AMT", typeof(double)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_VCHR_NO", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_CO_CODE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_CO_CODE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SITE_CODE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_SITE_CODE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_PERIOD", typeof(decimal)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_PERIOD", typeof(decimal)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_YEAR", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_YEAR", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_NO", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_DEBIT_ACC", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SETOFF_TAG", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_DT", typeof(DateTime)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_CURR_CODE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_UNIT_CODE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_DOCTYPE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_QTY_ORD", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_QTY_RECVD", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_RATE", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_DISC_TYPE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_EXCSDUTY_RATE", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_EXCSDUTY_AMT", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_CUSTOMDUTY_RATE", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_CUSTOMDUTY_AMT", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SETOFF_QTY", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SALESTAX_RATE", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_VAL_EXCLUD_STAX", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SB_SER_NO", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_FRGTCHRG", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_CED_UNITRATE", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_CED_RULE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_TOTAL_COSTING", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_TAXABLE_AMT", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SALESTAX_TYPE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SRVCCHRG", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_LOADCHRG", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_PACKCHRG", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SPEXCSDUTY_RATE", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SPEXCSDUTY_AMT", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SED_UNITRATE", typeof(int)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SED_RULE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BD_SUPDELVR_DT", typeof(DateTime)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_NO", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_SUPP_TYPE", typeof(string)));
                dtCurrentTable.Columns.Add(new DataColumn("BM_TYPE", typeof(string)));

                drCurrentRow = dtCurrentTable.NewRow();
                drCurrentRow["lblRowNumber"] = 1;
                drCurrentRow["Status"] = "InsertRow";
                drCurrentRow["BM_SUPP_CODE"] = string.Empty;
                drCurrentRow["CST_TITLE"] = string.Empty;
                drCurrentRow["BM_VCHR_TYPE"] = string.Empty;
                drCurrentRow["BM_COSTCNTR_CODE"] = string.Empty;
                drCurrentRow["CC_DESC"] = string.Empty;
                drCurrentRow["BD_SUPPINV_DT"] = DateTime.Now;
                drCurrentRow["BD_SUPP_INV"] = string.Empty;
                drCurrentRow["BM_CREDIT_DAYS"] = 0;
                drCurrentRow["BD_AGING_TAG"] = 1;
                drCurrentRow["BD_AGING_DT"] = DateTime.Now;
                drCurrentRow["BD_GROSS_AMT"] = 0;
                drCurrentRow["BD_SALESTAX_AMT"] = 0;
                drCurrentRow["BD_DISC_AMT"] = 0;
                drCurrentRow["BD_STSP_AMT"] = 0;
                drCurrentRow["BD_TRANSNO"] = string.Empty;
                drCurrentRow["BD_NET_AMT"] = 0;
                // The header narration is copied in as the row's starting narration.
                drCurrentRow["BD_NARR"] = NarrationTb.Text;
                drCurrentRow["BD_CHQ_SETOFF_TAG"] = 1;
                drCurrentRow["BD_CHQ_SETOFF_AMT"] = 0;
                drCurrentRow["BM_VCHR_NO"] = VchrNum.Text;
                drCurrentRow["BD_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                drCurrentRow["BM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                drCurrentRow["BD_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                drCurrentRow["BM_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                drCurrentRow["BD_PERIOD"] = UXUtilities.Curr_Per.ToString();
                drCurrentRow["BM_PERIOD"] = UXUtilities.Curr_Per.ToString();
                drCurrentRow["BD_YEAR"] = UXUtilities.Curr_Year.ToString();
                drCurrentRow["BM_YEAR"] = UXUtilities.Curr_Year.ToString();

                #region values
                drCurrentRow["BD_NO"] = string.Empty;
                drCurrentRow["BD_DEBIT_ACC"] = string.Empty;
                drCurrentRow["BD_SETOFF_TAG"] = string.Empty;
                drCurrentRow["BM_DT"] = DateTime.Now;
                drCurrentRow["BM_CURR_CODE"] = string.Empty;
                drCurrentRow["BD_UNIT_CODE"] = string.Empty;
                drCurrentRow["BM_DOCTYPE"] = string.Empty;
                drCurrentRow["BD_QTY_ORD"] = 0;
                drCurrentRow["BD_QTY_RECVD"] = 0;
                drCurrentRow["BD_RATE"] = 0;
                drCurrentRow["BD_DISC_TYPE"] = string.Empty;
                drCurrentRow["BD_EXCSDUTY_RATE"] = 0;
                drCurrentRow["BD_EXCSDUTY_AMT"] = 0;
                drCurrentRow["BD_CUSTOMDUTY_RATE"] = 0;
                drCurrentRow["BD_CUSTOMDUTY_AMT"] = 0;
                drCurrentRow["BD_SETOFF_QTY"] = 0;
                drCurrentRow["BD_SALESTAX_RATE"] = 0;
                drCurrentRow["BD_VAL_EXCLUD_STAX"] = 0;
                drCurrentRow["BD_SB_SER_NO"] = 0;
                drCurrentRow["BD_FRGTCHRG"] = 0;
                drCurrentRow["BD_CED_UNITRATE"] = 0;
                drCurrentRow["BD_CED_RULE"] = string.Empty;
                drCurrentRow["BD_TOTAL_COSTING"] = 0;
                drCurrentRow["BD_TAXABLE_AMT"] = 0;
                drCurrentRow["BD_SALESTAX_TYPE"] = string.Empty;
                drCurrentRow["BD_SRVCCHRG"] = 0;
                drCurrentRow["BD_LOADCHRG"] = 0;
                drCurrentRow["BD_PACKCHRG"] = 0;
                drCurrentRow["BD_SPEXCSDUTY_RATE"] = 0;
                drCurrentRow["BD_SPEXCSDUTY_AMT"] = 0;
                drCurrentRow["BD_SED_UNITRATE"] = 0;
                drCurrentRow["BD_SED_RULE"] = string.Empty;
                // Delivery date defaults to now, which aging option "1" would copy into the aging
                // date.
                drCurrentRow["BD_SUPDELVR_DT"] = DateTime.Now;
                drCurrentRow["BM_NO"] = string.Empty;
                drCurrentRow["BM_SUPP_TYPE"] = string.Empty;
                drCurrentRow["BM_TYPE"] = string.Empty;
                #endregion

                dtCurrentTable.Rows.Add(drCurrentRow);


                // Copies the new table into the field that the local name was hiding.
                this.dtCurrentTable = dtCurrentTable;

                SupplierGrid.DataSource = dtCurrentTable;
                SupplierGrid.DataBind();

                // The session entry is replaced, so later handlers work on this one-row table.
                this.Session["Supplier"] = dtCurrentTable;
            }
        }

        #region Adding Command In Grid


        /// <summary>
        /// Appends an InsertRow row to the session supplier table and rebinds the grid. It differs
        /// from AddNewRowToGrid in three values: the row number is 1 whatever the table holds, the
        /// voucher type comes from the header dropdown's selected text, and the narration starts
        /// empty.
        /// </summary>
        private void SetInitalRowToGrid()
        {
            try
            {
                DataTable dtInitalRow = (DataTable)this.Session["Supplier"];
                int rowIndex = dtInitalRow.Rows.Count;
                DataRow drSelecteddtlRow = null;

                drSelecteddtlRow = dtInitalRow.NewRow();
                drSelecteddtlRow["lblRowNumber"] = 1;
                drSelecteddtlRow["Status"] = "InsertRow";
                drSelecteddtlRow["BM_SUPP_CODE"] = string.Empty;
                drSelecteddtlRow["CST_TITLE"] = string.Empty;
                // SelectedItem is null when the dropdown has no items; the resulting exception is
                // logged and shown by the catch.
                drSelecteddtlRow["BM_VCHR_TYPE"] = VoucherTypeddl.SelectedItem.Text;
                drSelecteddtlRow["BM_COSTCNTR_CODE"] = string.Empty;
                drSelecteddtlRow["CC_DESC"] = string.Empty;
                drSelecteddtlRow["BD_SUPPINV_DT"] = DateTime.Now;
                drSelecteddtlRow["BD_SUPP_INV"] = string.Empty;
                drSelecteddtlRow["BM_CREDIT_DAYS"] = 0;
                drSelecteddtlRow["BD_AGING_TAG"] = 1;
                drSelecteddtlRow["BD_AGING_DT"] = DateTime.Now;
                drSelecteddtlRow["BD_GROSS_AMT"] = 0;
                drSelecteddtlRow["BD_SALESTAX_AMT"] = 0;
                drSelecteddtlRow["BD_DISC_AMT"] = 0;
                drSelecteddtlRow["BD_STSP_AMT"] = 0;
                drSelecteddtlRow["BD_NET_AMT"] = 0;
                drSelecteddtlRow["BD_NARR"] = string.Empty;
                drSelecteddtlRow["BD_CHQ_SETOFF_TAG"] = 0;
                drSelecteddtlRow["BM_VCHR_NO"] = VchrNum.Text;
                drSelecteddtlRow["BD_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                drSelecteddtlRow["BM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
                drSelecteddtlRow["BD_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                drSelecteddtlRow["BM_SITE_CODE"] = UXUtilities.SiteCode.ToString();
                drSelecteddtlRow["BD_PERIOD"] = UXUtilities.Curr_Per.ToString();
                drSelecteddtlRow["BM_PERIOD"] = UXUtilities.Curr_Per.ToString();
                drSelecteddtlRow["BD_YEAR"] = UXUtilities.Curr_Year.ToString();
                drSelecteddtlRow["BM_YEAR"] = UXUtilities.Curr_Year.ToString();

                dtInitalRow.Rows.Add(drSelecteddtlRow);
                this.Session["Supplier"] = dtInitalRow;
                SupplierGrid.DataSource = dtInitalRow;
                SupplierGrid.DataBind();

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }
        #endregion

        #region Bill GENERATION
        /// <summary>
        /// Builds a new document number for the document code given ("195" for bills and "204" for
        /// debit notes in the save methods) from the setup row GetBillAutoGen returns. Codes set to
        /// generate automatically go to wf_GetNewNo; others are derived from the header voucher
        /// number and then checked through ValidateBillno. Any exception, such as an empty setup
        /// table, is logged and the value held at that point is returned, "0" at the start.
        /// </summary>
        private string CreateBillNumber(string docno)
        {
            string val = "0";
            string output = null;

            try
            {
                DataSet ds = (DataSet)bil.GetBillAutoGen(docno, CompanyCode).GetMaster();
                // Only the first setup row is read; DS_AUTOGEN "1" selects automatic numbering,
                // and DS_INITLZONPER is passed on to decide between the period-wise and year-wise
                // lookups.
                string isAuto = ds.Tables[0].Rows[0]["DS_AUTOGEN"].ToString();
                string mask = ds.Tables[0].Rows[0]["DSD_MASK"].ToString();
                string prefix = ds.Tables[0].Rows[0]["DSD_PREFIX"].ToString();
                string isperiod = ds.Tables[0].Rows[0]["DS_INITLZONPER"].ToString();
                string DocType = ds.Tables[0].Rows[0]["DSD_TYPE_CODE"].ToString();
                int l_Prfx, l_mask;
                l_Prfx = prefix.Length;
                l_mask = mask.Length;
                int i = 0;
                if (isAuto == "1")
                {
                    // Automatic numbers skip the duplicate check below and are returned as built.
                    val = wf_GetNewNo(isAuto, mask, prefix, isperiod, l_Prfx, l_mask, DocType);
                }
                else
                {

                    // Without a prefix val stays "0" and goes straight to validation.
                    if (l_Prfx > 0)
                    {

                        // Example with prefix "SB", mask "SB0000" and header voucher number
                        // "SB12": the first two characters match, val becomes the last two
                        // characters "12", i = 6 − 2 − 2 = 2 zeros are added and the result is
                        // "SB0012". If the header text does not start with the prefix, val stays
                        // "0", three zeros are added and the result is "SB0000". A header text
                        // shorter than the prefix makes Substring throw, and the catch returns
                        // "0".
                        string prdocno = VchrNum.Text.Substring(0, l_Prfx);
                        if (prdocno == prefix)
                        {
                            val = VchrNum.Text.Substring(VchrNum.Text.Length - l_Prfx);
                        }
                        i = l_mask - val.Length - l_Prfx;
                        for (int j = 1; j <= i; j++)
                        {
                            val = "0" + val;
                        }
                        val = prefix + val;

                    }
                    string result = ValidateBillno(val, isperiod);
                    if (result == "0")
                    {
                        val = null;
                    }
                    else if (result == "1")
                    {
                        val = "Duplicate";
                    }



                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);

            }


            return val;
        }

        private string wf_GetNewNo(string isAuto, string mask, string prefix, string isperiodwise, int ll_prefix, int ll_mask, string DocType)
        {
            string lds_no = string.Empty;
            int ll_num = 0;
            try
            {


                if (isperiodwise == "1")
                {
                    if (!string.IsNullOrEmpty(prefix))
                    {
                        // Highest stored number for this document type and prefix within the
                        // current period.
                        string res = bil.GetMaximumDoc(CompanyCode, SiteCode, year, per, DocType, prefix);
                        if (!string.IsNullOrEmpty(res))
                        {
                            // This branch writes the found value into the header voucher number
                            // box and takes lds_no from BillNum.Text, not from res.
                            VchrNum.Text = res;
                            lds_no = BillNum.Text;
                        }
                        else
                        {
                            BillNum.Text = "";
                            lds_no = BillNum.Text;
                        }

                    }
                    else
                    {
                        // Same lookup for document types without a prefix; an empty answer leaves
                        // BillNum.Text untouched.
                        string nores = bil.GetMaximumDocNoPrefix(CompanyCode, SiteCode, year, per, DocType);
                        if (!string.IsNullOrEmpty(nores))
                        {

                            if (!string.IsNullOrEmpty(nores))
                            {
                                BillNum.Text = nores;
                                lds_no = BillNum.Text;
                            }
                            else
                            {
                                BillNum.Text = "";
                                lds_no = BillNum.Text;
                            }
                        }



                    }

                }

                // This year-wise lookup runs on every call, after the optional period-wise one;
                // with a prefix its result replaces whatever that step found, and without a prefix
                // an empty result leaves BillNum.Text as the earlier step set it.
                if (!string.IsNullOrEmpty(prefix))
                {
                    string res = bil.GetMaximumDoc(CompanyCode, SiteCode, year, DocType, prefix);
                    if (!string.IsNullOrEmpty(res))
                    {
                        BillNum.Text = res;
                        lds_no = BillNum.Text;
                    }
                    else
                    {
                        BillNum.Text = "";
                        lds_no = BillNum.Text;
                    }

                }
                else
                {
                    // Highest stored number for the year when the document type has no prefix.
                    string nores = bil.GetMaximumDocNoPrefix(CompanyCode, SiteCode, year, DocType);
                    if (!string.IsNullOrEmpty(nores))
                    {

                        if (!string.IsNullOrEmpty(nores))
                        {
                            BillNum.Text = nores;
                            lds_no = BillNum.Text;
                        }
                        else
                        {
                            BillNum.Text = "";
                            lds_no = BillNum.Text;
                        }
                    }
                }

                #region Generate



                // No stored number anywhere means counting starts at 0, so the first number issued
                // is 1.
                if (string.IsNullOrEmpty(BillNum.Text))
                {
                    lds_no = "0";
                    BillNum.Text = "0";

                }

                // A stored maximum of "12" becomes "13"; going through a double also drops any
                // leading zeros the stored text had.
                lds_no = Convert.ToString(Convert.ToDouble(lds_no) + 1);

                // ll_num is a count of zeros to add, mask length minus prefix length, not a target
                // width: with mask "SB0000" and prefix "SB" four zeros go in front of "13", giving
                // "SB000013". Without a prefix no zeros are added.
                if (!string.IsNullOrEmpty(prefix))
                    ll_num = ll_mask - ll_prefix;
                for (int i = 1; i <= ll_num; i++)
                {
                    lds_no = "0" + lds_no;

                }

                lds_no = prefix + lds_no;

                #endregion



            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);

            }
            return lds_no;
        }

        /// <summary>
        /// Asks the bill store whether the number already exists, in the current period when
        /// isPeriodwise is "1" and in the current year otherwise, and returns "1" for true and "0"
        /// for false; an exception is logged and leaves "0".
        /// </summary>
        private string ValidateBillno(string billno, string isPeriodwise)
        {
            string val = "0";


            bool result = false;

            try
            {
                if (isPeriodwise == "1")
                {
                    result = bil.CountMasterBillPeriod(CompanyCode, SiteCode, year, per, billno);
                }
                else
                {
                    result = bil.CountMasterBillYear(CompanyCode, SiteCode, year, billno);
                }

                if (result == false)
                {
                    val = "0";
                }
                else
                {
                    val = "1";
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);

            }


            return val;
        }
        #endregion

        #region GridEvents********************************
        /// <summary>
        /// Subscribes the row's supplier and cost-centre pickers to their handlers whenever a data
        /// item is created, including when the grid rebuilds its items on a postback, so a pick
        /// made in a row reaches Supplier_TextChanged or CC_CODE_TextChanged.
        /// </summary>
        protected void SupplierGrid_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)e.Item.FindControl("SupplierCode") as UserControls.CheckLists.SupplierCheckList;
                supp.setvalue += Supplier_TextChanged;

                UserControls.CheckLists.CostOfCenterCheckList com = (UserControls.CheckLists.CostOfCenterCheckList)e.Item.FindControl("CostCenterCode") as UserControls.CheckLists.CostOfCenterCheckList;
                com.setvalue += CC_CODE_TextChanged;


            }
        }
        /// <summary>
        /// When a supplier-invoice date is picked, writes it into the session row matching this
        /// grid item, marks a loaded row Edit_Row and rebinds the grid; a cleared picker leaves the
        /// row untouched. Exceptions are logged only.
        /// </summary>
        protected void SuppInvDt_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            Telerik.Web.UI.RadDatePicker SuppInvDt = (Telerik.Web.UI.RadDatePicker)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {
                    if (SuppInvDt.SelectedDate.HasValue)
                    {
                        GridEditableItem item = (GridEditableItem)SuppInvDt.NamingContainer;
                        index = item.ItemIndex;
                        // Grid items count from 0 and lblRowNumber from 1, so item 2 maps to row
                        // number 3.
                        int rowIndex = index + 1;
                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BD_SUPP_INV_DT"] = SuppInvDt.SelectedDate;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            // AcceptChanges marks every row Unchanged and SetModified then flags
                            // this one; the save methods decide by the Status column, not by these
                            // row states.
                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                            SupplierGrid.DataSource = dt;
                            // Rebinding refreshes the grid from the changed table, which runs
                            // SupplierGrid_ItemDataBound for every row again.
                            SupplierGrid.DataBind();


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
        /// Copies the supplier invoice number into BD_SUPP_INV of the matching session row; an
        /// empty box is ignored, so a stored number is not cleared from here.
        /// </summary>
        protected void InvSupp_TextChanged(object sender, EventArgs e)
        {
            TextBox InvSupp = (TextBox)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {

                    if (!string.IsNullOrEmpty(InvSupp.Text))
                    {
                        GridEditableItem item = (GridEditableItem)InvSupp.NamingContainer;
                        index = item.ItemIndex;
                        int rowIndex = index + 1;
                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BD_SUPP_INV"] = InvSupp.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                            SupplierGrid.DataSource = dt;
                            SupplierGrid.DataBind();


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
        /// Records the row's chosen voucher type in BM_VCHR_TYPE of the session supplier table and
        /// rebinds; errors are logged and also shown on the page.
        /// </summary>
        protected void VchrTypeddl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                DropDownList txt = (DropDownList)sender;
                DataTable dt = (DataTable)Session["Supplier"];
                string newtext = txt.SelectedValue;
                if (dt != null)
                {
                    GridDataItem val = (GridDataItem)txt.NamingContainer;
                    index = val.ItemIndex;
                    int rowIndex = index + 1;
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                    {
                        dr["BM_VCHR_TYPE"] = newtext;


                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }

                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["Supplier"] = dt;
                        SupplierGrid.DataSource = dt;
                        SupplierGrid.DataBind();


                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }


        /// <summary>
        /// Handles a cost centre picked in a supplier row: shows its title in the row's description
        /// box, then records code and title in the session row reached through the item's
        /// DataSetIndex.
        /// </summary>
        private void CC_CODE_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UserControls.CheckLists.CostOfCenterCheckList com = (UserControls.CheckLists.CostOfCenterCheckList)sender;
                string code = com.Coa_code;
                string title = com.Coa_title;
                GridDataItem gvr = (GridDataItem)com.NamingContainer;
                TextBox comdesc = (TextBox)gvr.FindControl("COC_DESC");
                comdesc.Text = title;
                // DataSetIndex is the item's position in the data source; UpdateGridChequeCC adds
                // 1 to reach the lblRowNumber.
                int index = (com.BindingContainer as Telerik.Web.UI.GridItem).DataSetIndex;
                UpdateGridChequeCC(code, title, index);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the cost centre into the session supplier row numbered rowindex + 1, marks a
        /// loaded row Edit_Row, rebinds, and reselects the item at rowindex so the row stays
        /// highlighted after the rebind.
        /// </summary>
        private void UpdateGridChequeCC(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)Session["Supplier"];
                int rowindex1 = rowindex + 1;
                if (dt != null)
                {

                    foreach (DataRow dr in dt.Select("lblRowNumber=" + rowindex1))
                    {
                        dr["BM_COSTCNTR_CODE"] = code;
                        dr["CC_DESC"] = title;
                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }

                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["Supplier"] = dt;
                        SupplierGrid.DataSource = dt;
                        SupplierGrid.DataBind();
                        SupplierGrid.MasterTableView.Items[rowindex].Selected = true;



                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// After a gross amount edit, stores the text in BD_GROSS_AMT, where the column type
        /// converts it, sums the whole column into totalAmt for the footer, and lets
        /// wf_Calculateamt recompute this row and rebind. An empty box is ignored.
        /// </summary>
        protected void grossamtTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox grossamt = (RadNumericTextBox)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(grossamt.Text))
                    {
                        GridEditableItem val = (GridEditableItem)grossamt.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;

                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BD_GROSS_AMT"] = grossamt.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                        }

                        // The sum starts from the field's current value, 0 on a new request unless
                        // an item-bound pass earlier in this request already added to it; a DBNull
                        // in any row makes Convert.ToDecimal throw, and the catch logs it and
                        // leaves the footer as it was.
                        foreach (DataRow dr in dt.Select())
                        {
                            totalAmt = totalAmt + Convert.ToDecimal(dr["BD_GROSS_AMT"]);
                        }

                        foreach (GridItem item in SupplierGrid.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem footerItem = (GridFooterItem)item;
                            Label l = (Label)footerItem["BD_GROSS_AMT"].FindControl("lblExclSaleAmt");
                            l.Text = totalAmt.ToString();

                        }
                        // The footer is written before wf_Calculateamt may change this row's gross
                        // amount.
                        wf_Calculateamt("BD_GROSS_AMT", index, dt);
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Recomputes the derived amounts of one supplier row after the column named in as_ColName
        /// changed, writes them into the row numbered index + 1 and rebinds the grid. Inputs are
        /// read from the row at table position index, empty values counting as 0. The preference
        /// from GetPrefPerm decides whether sales tax is part of sTotal: "1" includes it, anything
        /// else, including an empty result, leaves it out. A column name outside the five handled
        /// ones matches no branch, so nothing is written.
        /// </summary>
        protected void wf_Calculateamt(string as_ColName, int index, DataTable dtTable)
        {
            int rowIndex = index + 1;
            decimal NetAmt, gross, disc, STSP, salestax, sTotal;
            sTotal = 0;
            NetAmt = 0;
            string GovPref = vchr.GetPrefPerm("06", "APBL", "0000000100");
            if (string.IsNullOrEmpty(GovPref))
            {
                GovPref = "0";
            }
            // Inputs come from the row at position index while results go to the row numbered
            // index + 1; they are the same row as long as numbering follows table order.
            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_GROSS_AMT"].ToString()))
            {
                gross = 0;
            }
            else
            {
                gross = Convert.ToDecimal(dtTable.Rows[index]["BD_GROSS_AMT"]);
            }
            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_DISC_AMT"].ToString()))
            {
                disc = 0;
            }
            else
            {
                disc = Convert.ToDecimal(dtTable.Rows[index]["BD_DISC_AMT"]);
            }

            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_SALESTAX_AMT"].ToString()))
            {
                salestax = 0;
            }
            else
            {
                salestax = Convert.ToDecimal(dtTable.Rows[index]["BD_SALESTAX_AMT"]);
            }

            if (string.IsNullOrEmpty(dtTable.Rows[index]["BD_STSP_AMT"].ToString()))
            {
                STSP = 0;
            }
            else
            {
                STSP = Convert.ToDecimal(dtTable.Rows[index]["BD_STSP_AMT"]);
            }
            // Gross edit, worked with gross 1000, sales tax 170, discount 50 and STSP 20 under
            // preference "1": sTotal = 1000 + 170 − 50 = 1120 and net = 1000 + 170 − (50 + 20) =
            // 1100, so BD_NET_AMT becomes 1100 and BD_GROSS_AMT is replaced by 1120. Under any
            // other preference sTotal is 1000 − 50 = 950 and gross becomes 950.
            if (as_ColName == "BD_GROSS_AMT")
            {
                if (GovPref == "1")
                    sTotal = gross + salestax - disc;
                else
                    sTotal = gross - disc;

                NetAmt = (gross + salestax - (disc + STSP));

                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + rowIndex))
                {
                    dr["BD_NET_AMT"] = NetAmt;
                    dr["BD_GROSS_AMT"] = sTotal;
                    Session["Supplier"] = dtTable;
                    SupplierGrid.DataSource = dtTable;
                    SupplierGrid.DataBind();
                }

            }
            // Discount edit: net and BD_TAXABLE_AMT are written and gross is left as it is.
            if (as_ColName == "BD_DISC_AMT")
            {


                if (GovPref == "1")
                    sTotal = gross + salestax - disc;
                else
                    sTotal = gross - disc;

                NetAmt = gross - disc + STSP;
                NetAmt = NetAmt + salestax;
                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + rowIndex))
                {
                    dr["BD_NET_AMT"] = NetAmt;
                    dr["BD_TAXABLE_AMT"] = sTotal;
                    Session["Supplier"] = dtTable;
                    SupplierGrid.DataSource = dtTable;
                    SupplierGrid.DataBind();
                }
            }
            // Net edit: gross and BD_TAXABLE_AMT are derived from the local NetAmt together with
            // discount, STSP and sales tax, and net itself is not rewritten.
            if (as_ColName == "BD_NET_AMT")
            {

                if (GovPref == "1")
                    sTotal = NetAmt + STSP + disc;
                else
                    sTotal = NetAmt - salestax + STSP + disc;
                gross = ((disc + NetAmt + STSP) - salestax);

                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + rowIndex))
                {
                    dr["BD_GROSS_AMT"] = gross;
                    dr["BD_TAXABLE_AMT"] = sTotal;
                    Session["Supplier"] = dtTable;
                    SupplierGrid.DataSource = dtTable;
                    SupplierGrid.DataBind();
                }
            }

            // Sales-tax edit: net = gross + sales tax − (discount + STSP), the taxable amount
            // takes sTotal and the discount is written back unchanged; with the figures of the
            // gross example net is 1100.
            if (as_ColName == "BD_SALESTAX_AMT")
            {

                if (GovPref == "1")
                    sTotal = gross + salestax - disc;
                else
                    sTotal = gross - disc;

                NetAmt = (gross + salestax);
                NetAmt = NetAmt - (disc + STSP);
                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + rowIndex))
                {
                    dr["BD_NET_AMT"] = NetAmt;
                    dr["BD_TAXABLE_AMT"] = sTotal;
                    dr["BD_DISC_AMT"] = disc;
                    Session["Supplier"] = dtTable;
                    SupplierGrid.DataSource = dtTable;
                    SupplierGrid.DataBind();
                }
            }

            // STSP edit: net and taxable amount are written; gross and discount stay as they are.
            if (as_ColName == "BD_STSP_AMT")
            {
                if (GovPref == "1")
                    sTotal = gross + salestax - disc;
                else
                    sTotal = gross - disc;

                NetAmt = (gross + salestax - (disc + STSP));

                NetAmt = NetAmt - (disc + STSP);
                foreach (DataRow dr in dtTable.Select("lblRowNumber=" + rowIndex))
                {
                    dr["BD_NET_AMT"] = NetAmt;
                    dr["BD_TAXABLE_AMT"] = sTotal;
                    Session["Supplier"] = dtTable;
                    SupplierGrid.DataSource = dtTable;
                    SupplierGrid.DataBind();
                }
            }
        }
        /// <summary>
        /// Stores the credit days in BM_CREDIT_DAYS of the matching session row and marks it
        /// edited, with the grid disabled while that runs; there is no rebind. An empty box makes
        /// Convert.ToDecimal throw, in which case the catch shows the message and the grid stays
        /// disabled for this response.
        /// </summary>
        protected void CreditDaysTb_TextChanged(object sender, EventArgs e)
        {
            try
            {
                SupplierGrid.Enabled = false;
                Telerik.Web.UI.RadNumericTextBox CreditDays = (Telerik.Web.UI.RadNumericTextBox)sender;
                DataTable dt = (DataTable)Session["Supplier"];
             
                if (dt != null)
                {
                 
                    GridDataItem val = (GridDataItem)CreditDays.NamingContainer;
                    index = val.ItemIndex;
                  
                    int rowIndex = index + 1;
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                    {
                        dr["BM_CREDIT_DAYS"] = Convert.ToDecimal(CreditDays.Text);
                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }
                       
                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["Supplier"] = dt;
                    }
                }
                SupplierGrid.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Sets the row's aging tag and derives its aging date from it: "1" takes the supplier
        /// delivery date, "2" takes the header date if one is picked, "3" takes the supplier
        /// invoice date. When the source date is empty, options "1" and "3" use the fixed fallback
        /// date written in the code; any other value only stores the tag.
        /// </summary>
        protected void Agingddl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                DropDownList agingtype = (DropDownList)sender;
                DataTable dt = (DataTable)Session["Supplier"];
                string agetype = agingtype.SelectedValue;
                if (dt != null)
                {
                    GridDataItem val = (GridDataItem)agingtype.NamingContainer;
                    index = val.ItemIndex;
                    int rowIndex = index + 1;

                    foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                    {

                        if (agetype == "1")
                        {
                            string del = dr["BD_SUPDELVR_DT"].ToString();
                            if (del != "")
                            {
                                deliverydt = Convert.ToDateTime(dr["BD_SUPDELVR_DT"]);
                            }
                            else
                            {
                                deliverydt = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            }
                            // .Date drops the time of day, storing midnight of that day.
                            dr["BD_AGING_DT"] = deliverydt.Date;
                        }
                        else if (agetype == "2")
                        {
                            // With no header date picked, the aging date keeps its old value while
                            // the tag still changes to "2".
                            if (DatePickr.SelectedDate.HasValue)
                                dr["BD_AGING_DT"] = DatePickr.SelectedDate;
                        }
                        else if (agetype == "3")
                        {


                            if (dr["BD_SUPPINV_DT"].ToString() != "")
                            {
                                Supplierdt = Convert.ToDateTime(dr["BD_SUPPINV_DT"]);
                            }
                            else
                            {
                                Supplierdt = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            }
                            dr["BD_AGING_DT"] = Supplierdt.Date;

                        }
                        // The tag text goes into the row's BD_AGING_TAG, which
                        // SupplierGrid_ItemDataBound uses to reselect the dropdown after the
                        // rebind below.
                        dr["BD_AGING_TAG"] = agetype;
                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }

                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["Supplier"] = dt;
                        SupplierGrid.DataSource = dt;
                        SupplierGrid.DataBind();


                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }

        /// <summary>
        /// Handles a supplier picked in a supplier row: shows its title in the row's description
        /// box and records code (Cstsup_code) and title in the session row through
        /// UpdateGridSuplierCO.
        /// </summary>
        private void Supplier_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UserControls.CheckLists.SupplierCheckList com = (UserControls.CheckLists.SupplierCheckList)sender;
                string code = com.Cstsup_code;
                string title = com.Coa_title;
                GridDataItem gvr = (GridDataItem)com.NamingContainer;
                TextBox comdesc = (TextBox)gvr.FindControl("SUPPLIER_DESC");
                comdesc.Text = title;
                int index = (com.BindingContainer as Telerik.Web.UI.GridItem).DataSetIndex;
                UpdateGridSuplierCO(code, title, index, "SUPPLIER_DESC");
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Writes a picked code and title into the session supplier row numbered rowindex + 1;
        /// textbx selects the target columns, "SUPPLIER_DESC" for supplier code and title. The row
        /// is then marked edited, the grid rebound and the item at rowindex reselected.
        /// </summary>
        private void UpdateGridSuplierCO(string code, string title, int rowindex, string textbx)
        {
            try
            {
                DataTable dt = (DataTable)Session["Supplier"];
                int rowindex1 = rowindex + 1;
                if (dt != null)
                {

                    foreach (DataRow dr in dt.Select("lblRowNumber=" + rowindex1))
                    {
                        if (textbx == "SUPPLIER_DESC")
                        {
                            dr["BM_SUPP_CODE"] = code;
                            dr["CST_TITLE"] = title;
                        }
                        else if (textbx == "txtStspTitle")
                        {
                            dr["BD_STSP_ACC"] = code;
                            dr["BD_STSP_TITLE"] = title;
                        }
                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }

                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["Supplier"] = dt;
                        SupplierGrid.DataSource = dt;
                        SupplierGrid.DataBind();
                        SupplierGrid.MasterTableView.Items[rowindex].Selected = true;



                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Same flow as the gross handler for BD_SALESTAX_AMT: store the text, sum the column into
        /// totalSalAmt for the footer, then recompute the row through wf_Calculateamt.
        /// </summary>
        protected void SalesTaxTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox salesttax = (RadNumericTextBox)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(salesttax.Text))
                    {
                        GridEditableItem val = (GridEditableItem)salesttax.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;

                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BD_SALESTAX_AMT"] = salesttax.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                        }

                        // Summed from the field's current value, as in the gross handler; a DBNull
                        // in any row throws and is logged.
                        foreach (DataRow dr in dt.Select())
                        {
                            totalSalAmt = totalSalAmt + Convert.ToDecimal(dr["BD_SALESTAX_AMT"]);
                        }

                        foreach (GridItem item in SupplierGrid.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem footerItem = (GridFooterItem)item;
                            Label l = (Label)footerItem["BD_SALESTAX_AMT"].FindControl("lblSalesAmt");
                            l.Text = totalSalAmt.ToString();

                        }
                        wf_Calculateamt("BD_SALESTAX_AMT", index, dt);
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Same flow for BD_DISC_AMT, summed into totaldiscAmt for the footer before
        /// wf_Calculateamt runs its discount branch.
        /// </summary>
        protected void DiscountTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox disctxt = (RadNumericTextBox)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(disctxt.Text))
                    {
                        GridEditableItem val = (GridEditableItem)disctxt.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;

                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BD_DISC_AMT"] = disctxt.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                        }

                        foreach (DataRow dr in dt.Select())
                        {
                            totaldiscAmt = totaldiscAmt + Convert.ToDecimal(dr["BD_DISC_AMT"]);
                        }

                        foreach (GridItem item in SupplierGrid.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem footerItem = (GridFooterItem)item;
                            Label l = (Label)footerItem["BD_DISC_AMT"].FindControl("lblDiscountAmt");
                            l.Text = totaldiscAmt.ToString();

                        }
                        wf_Calculateamt("BD_DISC_AMT", index, dt);
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Same flow for BD_STSP_AMT, summed into totalSTSPAmt before wf_Calculateamt runs its STSP
        /// branch.
        /// </summary>
        protected void STSPTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox STSP = (RadNumericTextBox)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(STSP.Text))
                    {
                        GridEditableItem val = (GridEditableItem)STSP.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;

                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BD_STSP_AMT"] = STSP.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                        }

                        foreach (DataRow dr in dt.Select())
                        {
                            totalSTSPAmt = totalSTSPAmt + Convert.ToDecimal(dr["BD_STSP_AMT"]);
                        }

                        foreach (GridItem item in SupplierGrid.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem footerItem = (GridFooterItem)item;
                            Label l = (Label)footerItem["BD_STSP_AMT"].FindControl("lblSTSPAmt");
                            l.Text = totalSTSPAmt.ToString();

                        }
                        wf_Calculateamt("BD_STSP_AMT", index, dt);
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Same flow for BD_NET_AMT, summed into totalNetAmt before wf_Calculateamt runs its net
        /// branch.
        /// </summary>
        protected void NetAmtTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox net = (RadNumericTextBox)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(net.Text))
                    {
                        GridEditableItem val = (GridEditableItem)net.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;

                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BD_NET_AMT"] = net.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                        }

                        foreach (DataRow dr in dt.Select())
                        {
                            totalNetAmt = totalNetAmt + Convert.ToDecimal(dr["BD_NET_AMT"]);
                        }

                        foreach (GridItem item in SupplierGrid.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem footerItem = (GridFooterItem)item;
                            Label l = (Label)footerItem["BD_NET_AMT"].FindControl("lblNetAmt");
                            l.Text = totalNetAmt.ToString();

                        }
                        wf_Calculateamt("BD_NET_AMT", index, dt);
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Copies a row's narration into BD_NARR of the matching session row and rebinds; empty
        /// text is ignored.
        /// </summary>
        protected void NarrTb_TextChanged(object sender, EventArgs e)
        {
            TextBox narr = (TextBox)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(narr.Text))
                    {
                        GridEditableItem val = (GridEditableItem)narr.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;
                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BD_NARR"] = narr.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                            SupplierGrid.DataSource = dt;
                            SupplierGrid.DataBind();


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
        /// Copies a row's voucher number into BM_VCHR_NO; the save methods read the number from the
        /// row's box, so this keeps the session copy in step for rebinds.
        /// </summary>
        protected void VchrNumTb_TextChanged(object sender, EventArgs e)
        {
            TextBox vchrnoo = (TextBox)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(vchrnoo.Text))
                    {
                        GridEditableItem val = (GridEditableItem)vchrnoo.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;
                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BM_VCHR_NO"] = vchrnoo.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                            SupplierGrid.DataSource = dt;
                            SupplierGrid.DataBind();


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
        /// Debit-grid counterpart of VchrTypeddl_SelectedIndexChanged, writing DNM_VCHR_TYPE in the
        /// session "Debit" table and rebinding the debit grid.
        /// </summary>
        protected void VchrTypeddl_SelectedIndexChanged1(object sender, EventArgs e)
        {
            try
            {

                DropDownList txt = (DropDownList)sender;
                DataTable dt = (DataTable)Session["Debit"];
                string newtext = txt.SelectedValue;
                if (dt != null)
                {
                    GridDataItem val = (GridDataItem)txt.NamingContainer;
                    index = val.ItemIndex;
                    int rowIndex = index + 1;
                    foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                    {
                        dr["DNM_VCHR_TYPE"] = newtext;


                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }

                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["Debit"] = dt;
                        DebitGrid.DataSource = dt;
                        DebitGrid.DataBind();


                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        /// <summary>
        /// Debit-grid gross handler: stores DND_GROSSAMT in the matching row, rebinds, then sums
        /// the column into the footer. Debit rows have no recomputation step.
        /// </summary>
        protected void grossamtTb_TextChanged1(object sender, EventArgs e)
        {
            RadNumericTextBox grossamt1 = (RadNumericTextBox)sender;
            DataTable dt = (DataTable)Session["Debit"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(grossamt1.Text))
                    {
                        GridEditableItem val = (GridEditableItem)grossamt1.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;

                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["DND_GROSSAMT"] = grossamt1.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Debit"] = dt;
                            DebitGrid.DataSource = dt;
                            DebitGrid.DataBind();
                        }
                        // Reset because the DataBind above runs DebitGrid_ItemDataBound, which has
                        // already added every row into this field; without the reset the footer
                        // would show the rows counted twice.
                        totalGrossAmt = 0;
                        foreach (DataRow dr in dt.Select())
                        {
                            totalGrossAmt = totalGrossAmt + Convert.ToDecimal(dr["DND_GROSSAMT"]);
                        }

                        foreach (GridItem item in DebitGrid.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem footerItem = (GridFooterItem)item;
                            Label l = (Label)footerItem["DND_GROSSAMT"].FindControl("lblGrossAmt");
                            l.Text = totalGrossAmt.ToString();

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
        /// Copies a debit row's narration into DND_DESC of the matching session row and rebinds;
        /// empty text is ignored.
        /// </summary>
        protected void NarrTb_TextChanged1(object sender, EventArgs e)
        {
            TextBox narr = (TextBox)sender;
            DataTable dt = (DataTable)Session["Debit"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(narr.Text))
                    {
                        GridEditableItem val = (GridEditableItem)narr.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;
                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["DND_DESC"] = narr.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Debit"] = dt;
                            DebitGrid.DataSource = dt;
                            DebitGrid.DataBind();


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
        /// Same hookup as SupplierGrid_ItemCreated, pointing the row pickers at the debit handlers.
        /// </summary>
        protected void DebitGrid_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                UserControls.CheckLists.SupplierCheckList supp = (UserControls.CheckLists.SupplierCheckList)e.Item.FindControl("SupplierCode") as UserControls.CheckLists.SupplierCheckList;
                supp.setvalue += Debit_TextChanged;

                UserControls.CheckLists.CostOfCenterCheckList com = (UserControls.CheckLists.CostOfCenterCheckList)e.Item.FindControl("CostCenterCode") as UserControls.CheckLists.CostOfCenterCheckList;
                com.setvalue += DebitCC_TextChanged;


            }
        }

        /// <summary>
        /// Handles a supplier picked in a debit row: shows the title and records the code in
        /// DND_CUST_CODE through UpdateGridDebitCO.
        /// </summary>
        private void Debit_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UserControls.CheckLists.SupplierCheckList com = (UserControls.CheckLists.SupplierCheckList)sender;
                string code = com.Cstsup_code;
                string title = com.Coa_title;
                GridDataItem gvr = (GridDataItem)com.NamingContainer;
                TextBox comdesc = (TextBox)gvr.FindControl("SUPPLIER_DESC");
                comdesc.Text = title;
                int index = (com.BindingContainer as Telerik.Web.UI.GridItem).DataSetIndex;
                UpdateGridDebitCO(code, title, index, "SUPPLIER_DESC");
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Debit counterpart of UpdateGridSuplierCO; only the "SUPPLIER_DESC" target writes values,
        /// and any other textbx just marks the row edited.
        /// </summary>
        private void UpdateGridDebitCO(string code, string title, int rowindex, string textbx)
        {
            try
            {
                DataTable dt = (DataTable)Session["Debit"];
                int rowindex1 = rowindex + 1;
                if (dt != null)
                {

                    foreach (DataRow dr in dt.Select("lblRowNumber=" + rowindex1))
                    {
                        if (textbx == "SUPPLIER_DESC")
                        {
                            dr["DND_CUST_CODE"] = code;
                            dr["CST_TITLE"] = title;
                        }
                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }

                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["Debit"] = dt;
                        DebitGrid.DataSource = dt;
                        DebitGrid.DataBind();
                        DebitGrid.MasterTableView.Items[rowindex].Selected = true;



                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// Handles a cost centre picked in a debit row: shows its title and records code and title
        /// through UpdateGridCC.
        /// </summary>
        private void DebitCC_TextChanged(object sender, EventArgs e)
        {
            try
            {
                UserControls.CheckLists.CostOfCenterCheckList com = (UserControls.CheckLists.CostOfCenterCheckList)sender;
                string code = com.Coa_code;
                string title = com.Coa_title;
                GridDataItem gvr = (GridDataItem)com.NamingContainer;
                TextBox comdesc = (TextBox)gvr.FindControl("COC_DESC");
                comdesc.Text = title;
                int index = (com.BindingContainer as Telerik.Web.UI.GridItem).DataSetIndex;
                UpdateGridCC(code, title, index);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Writes DND_CC_CODE and CC_DESC into the debit row numbered rowindex + 1, marks it
        /// edited, rebinds and reselects the item.
        /// </summary>
        private void UpdateGridCC(string code, string title, int rowindex)
        {
            try
            {
                DataTable dt = (DataTable)Session["Debit"];
                int rowindex1 = rowindex + 1;
                if (dt != null)
                {

                    foreach (DataRow dr in dt.Select("lblRowNumber=" + rowindex1))
                    {
                        dr["DND_CC_CODE"] = code;
                        dr["CC_DESC"] = title;
                        string status = dr["Status"].ToString();
                        if (status == "DATABASE_ROW")
                        {
                            dr["Status"] = "Edit_Row";
                        }

                        dt.AcceptChanges();
                        dr.SetModified();
                        Session["Debit"] = dt;
                        DebitGrid.DataSource = dt;
                        DebitGrid.DataBind();
                        DebitGrid.MasterTableView.Items[rowindex].Selected = true;



                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        #endregion
        /// <summary>
        /// Deletes the selected rows of the active tab directly in the database, without editing
        /// the session tables first. For each selected item three deletes run in order, voucher
        /// track, detail and master, keyed by the item's data-key number and year, each only when
        /// the previous one returned 1. The reload and the success message depend on the result for
        /// the last selected item alone; otherwise nothing is shown.
        /// </summary>
        protected void DelRowBtn_Click(object sender, EventArgs e)
        {
            if (RadTabStrip.SelectedIndex == 0)
            {
                int update = 0;
                DataTable dt = (DataTable)Session["Supplier"];
                foreach (GridDataItem item in SupplierGrid.SelectedItems)
                {
                    string id = item.GetDataKeyValue("BM_NO").ToString();
                    string year = item.GetDataKeyValue("BM_YEAR").ToString();
                    // The voucher track goes first, keyed by the master number and year.
                    update = Supp.DelDebitVchrTrack(id, year);
                    if (update == 1)
                    {
                        string BD_YEAR = item.GetDataKeyValue("BD_YEAR").ToString();
                        string BD_NO = item.GetDataKeyValue("BD_NO").ToString();
                        update = Supp.DelSuppDetail(BD_NO, BD_YEAR);
                    }
                    if (update == 1)
                    {
                        string BM_YEAR = item.GetDataKeyValue("BM_YEAR").ToString();
                        string BM_NO = item.GetDataKeyValue("BM_NO").ToString();
                        update = Supp.DelSuppMaster(BM_NO, BM_YEAR);
                    }
                }

                // GridWork reloads both grids, so unsaved edits in either table are lost too.
                if (update == 1)
                {
                    GridWork();
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Success);
                    imgsuccess.Visible = true;
                    lblMessage.Visible = true;
                    imgerror.Visible = false;

                }
            }
            else
            {

                int update = 0;
                DataTable dt = (DataTable)Session["Debit"];
                foreach (GridDataItem item in DebitGrid.SelectedItems)
                {
                    string id = item.GetDataKeyValue("DNM_NO").ToString();
                    string year = item.GetDataKeyValue("DNM_YEAR").ToString();
                    // The debit tab follows the same three-step order with the note's DNM and DND
                    // keys.
                    update = Supp.DelDebitVchrTrack(id, year);
                    if (update == 1)
                    {
                        string BD_YEAR = item.GetDataKeyValue("DND_YEAR").ToString();
                        string BD_NO = item.GetDataKeyValue("DND_NO").ToString();
                        SetDRNOTEDTL.SetMaster(NoteDtl);
                        update = Supp.DelDebitDetail(BD_NO, BD_YEAR);
                    }
                    if (update == 1)
                    {
                        string BM_YEAR = item.GetDataKeyValue("DNM_YEAR").ToString();
                        string BM_NO = item.GetDataKeyValue("DNM_NO").ToString();
                        SetDRNOTEMST.SetMaster(NoteMst);
                        update = Supp.DelDebitMaster(BM_NO, BM_YEAR);
                    }
                }

                if (update == 1)
                {
                    GridWork();
                    Utilities.SetMessage(lblMessage, "Record Deleted Successfully ", MessageType.Success);
                    imgsuccess.Visible = true;
                    lblMessage.Visible = true;
                    imgerror.Visible = false;

                }


            }

        }

        public DataSet BillData()
        {
            string str = string.Empty;
            List<object> objValues = new List<object>();
            int count = 0;

            // str starts empty, so this first test always takes the else branch and every later
            // test takes the "and" branch; after the five fixed conditions count is 5.
            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (BM_OPNBAL_TAG =@" + count++ + ")";
                objValues.Add(1);
            }
            else
            {
                str = str + " (BM_OPNBAL_TAG =@" + count++ + ")";
                objValues.Add(1);
            }
            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (BM_CO_CODE =@" + count++ + ")";
                objValues.Add(UXUtilities.CompanyCode);
            }
            else
            {
                str = str + " (BM_CO_CODE =@" + count++ + ")";
                objValues.Add(UXUtilities.CompanyCode);
            }
            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (BD_SITE_CODE =@" + count++ + ")";
                objValues.Add(UXUtilities.SiteCode);
            }
            else
            {
                str = str + " (BD_SITE_CODE =@" + count++ + ")";
                objValues.Add(UXUtilities.SiteCode);
            }
            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (BD_YEAR =@" + count++ + ")";
                objValues.Add(UXUtilities.Curr_Year);
            }
            else
            {
                str = str + " (BD_YEAR =@" + count++ + ")";
                objValues.Add(UXUtilities.Curr_Year);
            }
            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (BD_PERIOD =@" + count++ + ")";
                objValues.Add(UXUtilities.Curr_Per);
            }
            else
            {
                str = str + " (BD_PERIOD =@" + count++ + ")";
                objValues.Add(UXUtilities.Curr_Per);
            }
            if (SelectRange.SelectedValue.ToString() == "0")
            {
                string valfrm = FromCode.Text;
                // Dashes are stripped from both ends of the range, so a code typed as 01-002 is
                // compared as 01002.
                valfrm = Regex.Replace(valfrm, "-", string.Empty);
                string valto = ToCode.Text;
                valto = Regex.Replace(valto, "-", string.Empty);
                if (!(string.IsNullOrEmpty(str)))
                {
                    // The placeholders are numbered in order, @5 for the lower bound and @6 for
                    // the upper.
                    str = str + " and (BM_SUPP_CODE  >=@" + count++ + " and BM_SUPP_CODE <=@" + count++ + ")";
                    objValues.Add(valfrm);
                    objValues.Add(valto);
                }
                else
                {
                    str = str + "  (BM_SUPP_CODE  >=@" + count++ + " and BM_SUPP_CODE <=@" + count++ + ")";
                    objValues.Add(valfrm);
                    objValues.Add(valto);
                }


            }
            else if (SelectRange.SelectedValue.ToString() == "1")
            {
                string valfrm1 = "";
                string grids1 = "";
                string discretelike = "";
                string valtodisplay1 = "";
                string[] finalgrids;
                // Only ticked items of the page the pick grid currently holds are seen, since
                // MasterTableView.Items contains that page's items.
                foreach (GridDataItem item in RadgridsupplierGrid.MasterTableView.Items)
                {

                    System.Web.UI.WebControls.CheckBox chk = item.FindControl("CheckBox1") as System.Web.UI.WebControls.CheckBox;
                    if (chk != null && chk.Checked == true)
                    {
                        grids1 = (item.GetDataKeyValue("CST_CODE")).ToString();
                        // Each ticked supplier adds one placeholder clause followed by OR; with
                        // two ticked codes the text reads " (BM_SUPP_CODE =@5)OR (BM_SUPP_CODE
                        // =@6)OR" and the trailing OR is cut below.
                        discretelike = discretelike + " (BM_SUPP_CODE =@" + count++ + ")" + "OR";
                        valfrm1 = valfrm1 + grids1 + ",";
                        valtodisplay1 = (valfrm1.Length > 0) ? valfrm1.Remove(valfrm1.Length - 1, 1) : string.Empty;
                    }
                }
                // The codes are collected comma-separated and split back into one array element
                // each, in the same order as the placeholders.
                finalgrids = valtodisplay1.Split(',');
                // Validations requires at least one ticked item before the report runs, so on that
                // path this list is never empty.
                string discretelike1 = (discretelike.Length > 0) ? discretelike.Remove(discretelike.Length - 2, 2) : string.Empty;
                if (!(string.IsNullOrEmpty(str)))
                {
                    str = str + "and (" + discretelike1 + ")";
                    // AddRange adds each code as its own value, one per placeholder.
                    objValues.AddRange(finalgrids);
                }
                else
                {
                    str = str + discretelike1;
                    objValues.Add(finalgrids);
                }
            }

            // The filter text and its values go to GetBillData together; the master of the
            // returned envelope is the result set.
            DataSet Ds = (DataSet)Supp.GetBillData(str, objValues.ToArray()).GetMaster();
            if (Ds != null && Ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in Ds.Tables[0].Rows)
                {
                    string str1 = row["BM_SUPP_CODE"].ToString();
                    string pattern = str1.Replace("-", string.Empty);
                    if (pattern != "")
                    {
                        // Rows are matched again by the code with dashes removed; when the stored
                        // code contains dashes the Select finds nothing and the row keeps its
                        // stored code.
                        DataRow[] dtr = Ds.Tables[0].Select("BM_SUPP_CODE ='" + pattern + "'");
                        if (dtr.Length != 0)
                        {
                            // The value at column position 47 of the first match becomes the
                            // second GenerateMask argument, rounded to a whole number whenever the
                            // connection string was found; unrounded, the text must already be a
                            // whole number for int.Parse.
                            lvl = dtr[0][47].ToString();
                            if (SqlConnStr != null)
                            {
                                lvl = dtr[0][47].ToString();
                                decimal Rounded = Math.Round(Convert.ToDecimal(lvl));
                                lvl = Rounded.ToString();
                            }
                            // GenerateMask also takes the session "levelWidth" array, and its
                            // output replaces the stored code in the returned row.
                            string str02 = Utilities.GenerateMask(pattern, int.Parse(lvl), this.Session["levelWidth"] as int[]);
                            row["BM_SUPP_CODE"] = str02;
                            Ds.AcceptChanges();
                        }
                    }
                }
            }
            else
            {
                // The result is still returned to the caller after the message is set.
                Utilities.SetMessage(lblMessage, "No record found.", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return Ds;

        }

        /// <summary>
        /// Same construction as BillData against the debit-note columns (DNM_OPNBAL_TAG,
        /// DND_CO_CODE, DND_SITE_CODE, DND_YEAR, DND_PERIOD and DND_CUST_CODE), fetched through
        /// GetDebitRpt; here too only the "and" branches after the first condition run.
        /// </summary>
        public DataSet DebitData()
        {
            string str = string.Empty;
            List<object> objValues = new List<object>();
            int count = 0;

            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (DNM_OPNBAL_TAG =@" + count++ + ")";
                objValues.Add(1);
            }
            else
            {
                str = str + " (DNM_OPNBAL_TAG =@" + count++ + ")";
                objValues.Add(1);
            }
            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (DND_CO_CODE =@" + count++ + ")";
                objValues.Add(UXUtilities.CompanyCode);
            }
            else
            {
                str = str + " (DND_SITE_CODE =@" + count++ + ")";
                objValues.Add(UXUtilities.CompanyCode);
            }
            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (DND_SITE_CODE =@" + count++ + ")";
                objValues.Add(UXUtilities.SiteCode);
            }
            else
            {
                str = str + " (DND_YEAR =@" + count++ + ")";
                objValues.Add(UXUtilities.SiteCode);
            }
            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (DND_YEAR =@" + count++ + ")";
                objValues.Add(UXUtilities.Curr_Year);
            }
            else
            {
                str = str + " (DND_YEAR =@" + count++ + ")";
                objValues.Add(UXUtilities.Curr_Year);
            }
            if (!(string.IsNullOrEmpty(str)))
            {
                str = str + " and (DND_PERIOD =@" + count++ + ")";
                objValues.Add(UXUtilities.Curr_Per);
            }
            else
            {
                str = str + " (DND_PERIOD =@" + count++ + ")";
                objValues.Add(UXUtilities.Curr_Per);
            }
            if (SelectRange.SelectedValue.ToString() == "0")
            {
                string valfrm = FromCode.Text;
                valfrm = Regex.Replace(valfrm, "-", string.Empty);
                string valto = ToCode.Text;
                valto = Regex.Replace(valto, "-", string.Empty);
                if (!(string.IsNullOrEmpty(str)))
                {
                    str = str + " and (DND_CUST_CODE  >=@" + count++ + " and DND_CUST_CODE <=@" + count++ + ")";
                    objValues.Add(valfrm);
                    objValues.Add(valto);
                }
                else
                {
                    str = str + "  (DND_CUST_CODE  >=@" + count++ + " and DND_CUST_CODE <=@" + count++ + ")";
                    objValues.Add(valfrm);
                    objValues.Add(valto);
                }


            }
            else if (SelectRange.SelectedValue.ToString() == "1")
            {
                string valfrm1 = "";
                string grids1 = "";
                string discretelike = "";
                string valtodisplay1 = "";
                string[] finalgrids;
                foreach (GridDataItem item in RadgridsupplierGrid.MasterTableView.Items)
                {

                    System.Web.UI.WebControls.CheckBox chk = item.FindControl("CheckBox1") as System.Web.UI.WebControls.CheckBox;
                    if (chk != null && chk.Checked == true)
                    {
                        grids1 = (item.GetDataKeyValue("CST_CODE")).ToString();
                        // Each ticked supplier adds a DND_CUST_CODE clause with its own
                        // placeholder, trimmed of the trailing OR below.
                        discretelike = discretelike + " (DND_CUST_CODE =@" + count++ + ")" + "OR";
                        valfrm1 = valfrm1 + grids1 + ",";
                        valtodisplay1 = (valfrm1.Length > 0) ? valfrm1.Remove(valfrm1.Length - 1, 1) : string.Empty;
                    }
                }
                finalgrids = valtodisplay1.Split(',');
                string discretelike1 = (discretelike.Length > 0) ? discretelike.Remove(discretelike.Length - 2, 2) : string.Empty;
                if (!(string.IsNullOrEmpty(str)))
                {
                    str = str + "and (" + discretelike1 + ")";
                    objValues.AddRange(finalgrids);
                }
                else
                {
                    str = str + discretelike1;
                    objValues.Add(finalgrids);
                }
            }

            DataSet Ds = (DataSet)Supp.GetDebitRpt(str, objValues.ToArray()).GetMaster();
            if (Ds != null && Ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in Ds.Tables[0].Rows)
                {
                    string str1 = row["DND_CUST_CODE"].ToString();
                    string pattern = str1.Replace("-", string.Empty);
                    if (pattern != "")
                    {
                        DataRow[] dtr = Ds.Tables[0].Select("DND_CUST_CODE ='" + pattern + "'");
                        if (dtr.Length != 0)
                        {
                            // Same level handling as BillData: position 47 of the first match,
                            // rounded when the connection string was found.
                            lvl = dtr[0][47].ToString();
                            if (SqlConnStr != null)
                            {
                                lvl = dtr[0][47].ToString();
                                decimal Rounded = Math.Round(Convert.ToDecimal(lvl));
                                lvl = Rounded.ToString();
                            }
                            string str02 = Utilities.GenerateMask(pattern, int.Parse(lvl), this.Session["levelWidth"] as int[]);
                            row["DND_CUST_CODE"] = str02;
                            Ds.AcceptChanges();
                        }
                    }
                }
            }
            else
            {
                Utilities.SetMessage(lblMessage, "No record found.", MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            return Ds;

        }

        /// <summary>
        /// Runs the report: after Validations, SuppDebitVoucher selects the data and the .rpt file
        /// under ~/AP_REPORTS/SetUpReports, "0" for bills and "1" for debit notes, and the table is
        /// renamed "Supplier" or "Debit" before SetDataSource. The loaded report is stored in
        /// session under a fresh GUID-based key, and a startup script calls the client-side
        /// showAlert with that key.
        /// </summary>
        protected void btnPdf_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            CrystalDecisions.CrystalReports.Engine.ReportDocument rptDoc = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
            string ReportName = "";
            Boolean Completion = Validations();
            if (Completion)
            {
                if (SuppDebitVoucher.SelectedValue == "0")
                {
                    ds = BillData();
                    ds.Tables[0].TableName = "Supplier";
                    ReportName = Server.MapPath("~/AP_REPORTS/SetUpReports/SupplierBill.rpt");
                }
                else if (SuppDebitVoucher.SelectedValue == "1")
                {
                    ds = DebitData();
                    ds.Tables[0].TableName = "Debit";
                    ReportName = Server.MapPath("~/AP_REPORTS/SetUpReports/SupplierDebit.rpt");
                }

                rptDoc.Load(ReportName);

                rptDoc.SetDataSource(ds);

                // A new key per click keeps reports from separate clicks apart in the session.
                string imagePath = Guid.NewGuid().ToString() + "-Supplier_Report";
                Session[imagePath] = rptDoc;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "showAlert", "showAlert('" + imagePath + "');", true);

            }
        }

        /// <summary>
        /// Range mode needs both From and To codes; discrete mode needs at least one ticked
        /// supplier among the pick grid's current items. A failure shows a message and returns
        /// false.
        /// </summary>
        private Boolean Validations()
        {
            Boolean validate = true;
            if (SelectRange.SelectedValue.ToString() == "0")
            {
                if (FromCode.Text == "" || ToCode.Text == "")
                {
                    Utilities.SetMessage(lblMessage, " Please select Supplier code ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    validate = false;
                }


            }
            else if (SelectRange.SelectedValue.ToString() == "1")
            {
                // Counts ticked check boxes over the items of the page the pick grid currently
                // holds.
                int count = RadgridsupplierGrid.MasterTableView.Items.Cast<GridDataItem>().Count(r => ((System.Web.UI.WebControls.CheckBox)r.FindControl("CheckBox1")).Checked);
                if (count == 0)
                {
                    Utilities.SetMessage(lblMessage, " Please select Discrete Account(s) to view Report  ", MessageType.Failure);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    validate = false;
                }
            }
            return validate;
        }

        /// <summary>
        /// The report range pickers copy the picked supplier's title into the description box next
        /// to them.
        /// </summary>
        private void addEventHandlersSupplier()
        {
            FromCode.setvalue += From_TextChangedFrom;
            ToCode.setvalue += To_TextChangedFrom;
        }

        protected void From_TextChangedFrom(object sender, EventArgs e)
        {
            UserControls.CheckLists.SupplierCheckList txt = sender as UserControls.CheckLists.SupplierCheckList;
            FromDesc.Text = txt.Coa_title;

        }
        protected void To_TextChangedFrom(object sender, EventArgs e)
        {
            UserControls.CheckLists.SupplierCheckList txt = sender as UserControls.CheckLists.SupplierCheckList;
            ToDesc.Text = txt.Coa_title;

        }

        protected void SelectRange_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies the range choice: "0" enables the From/To pickers and hides the pick grid, "1"
        /// disables both pickers and shows the grid.
        /// </summary>
        protected void SelectRange_SelectedIndexChanged1(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Refills the supplier pick grid whenever the grid asks for data, such as on paging or
        /// filtering.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            this.GridPopulationCustomPaging("CST_CODE", "CST_TITLE", RadgridsupplierGrid, _bls);
        }

        /// <summary>
        /// Loads one page of the pick grid: the current filter values of the CST_CODE and CST_TITLE
        /// columns, the page index and the page size go to GetGridPopulationResult, whose master is
        /// the page of rows and whose detail is the total count. With AllowCustomPaging,
        /// VirtualItemCount lets the pager show every page while only this one is held; 95
        /// suppliers at page size 10, for example, give ten pages.
        /// </summary>
        private void GridPopulationCustomPaging(string v1, string v2, RadGrid supplierGrid,
            iSherp_Core.AP.IBLSupplier_Setup _bls)
        {
            IEnvelope PField = new Envelope();

            RadGrid GrdMaster = supplierGrid;

            var keyname = v1;
            var keyvalue = v2;

            // FindByUniqueName needs these names to match the unique names of the grid's columns.
            var val = GrdMaster.MasterTableView.Columns.FindByUniqueName(keyname).CurrentFilterValue;
            var val1 = GrdMaster.MasterTableView.Columns.FindByUniqueName(keyvalue).CurrentFilterValue;

            int NewPageIndex = GrdMaster.CurrentPageIndex;

            int PageSize1 = GrdMaster.PageSize;


            PField = _bls.GetGridPopulationResult(NewPageIndex, PageSize1, val, val1, "2");
            DataSet DS = (DataSet)PField.GetMaster();
            int vcount = (int)PField.GetDetail();

            GrdMaster.VirtualItemCount = vcount;
            GrdMaster.AllowPaging = true;
            GrdMaster.AllowCustomPaging = true;
            GrdMaster.DataSource = DS;
        }

        /// <summary>
        /// Closes the report modal popup.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Preview.Hide();
        }

        protected void SupplierGrid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {

        }
        private bool GridValidations()
        {


            bool validate = true;

            return validate;
        }

        /// <summary>
        /// Stores the set-off figure in BD_CHQ_SETOFF_TAG and sums it into totalSetoffAmt for the
        /// footer, then calls wf_Calculateamt with that column name, which matches none of its
        /// branches, so the row's other amounts are not recomputed.
        /// </summary>
        protected void SetOffTb_TextChanged(object sender, EventArgs e)
        {
            RadNumericTextBox seto = (RadNumericTextBox)sender;
            DataTable dt = (DataTable)Session["Supplier"];
            try
            {
                if (dt != null)
                {
                    if (!string.IsNullOrEmpty(seto.Text))
                    {
                        GridEditableItem val = (GridEditableItem)seto.NamingContainer;
                        index = val.ItemIndex;
                        int rowIndex = index + 1;

                        foreach (DataRow dr in dt.Select("lblRowNumber=" + rowIndex))
                        {
                            dr["BD_CHQ_SETOFF_TAG"] = seto.Text;

                            string status = dr["Status"].ToString();
                            if (status == "DATABASE_ROW")
                            {
                                dr["Status"] = "Edit_Row";
                            }

                            dt.AcceptChanges();
                            dr.SetModified();
                            Session["Supplier"] = dt;
                        }

                        foreach (DataRow dr in dt.Select())
                        {
                            totalSetoffAmt = totalSetoffAmt + Convert.ToDecimal(dr["BD_CHQ_SETOFF_TAG"]);
                        }

                        foreach (GridItem item in SupplierGrid.MasterTableView.GetItems(GridItemType.Footer))
                        {
                            GridFooterItem footerItem = (GridFooterItem)item;
                            Label l = (Label)footerItem["BD_CHQ_SETOFF_TAG"].FindControl("lblSetoffAmt");
                            l.Text = totalSetoffAmt.ToString();

                        }
                        wf_Calculateamt("BD_CHQ_SETOFF_TAG", index, dt);
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
    }
}
