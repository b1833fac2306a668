/*
 * Runs a web page that records customer receipts. It shows a list of stored receipts and an entry
 * panel. The panel's header fields, receipt-line grid and other-transaction grid are saved into
 * AR_RECEIPTMST, AR_RECEIPTDTL and AR_RECPOTHERTR. For a new receipt it also writes a GL voucher
 * track, a voucher master and balanced voucher lines. The toolbar events are the main entry
 * points: New resets the form and sets ViewState isNew to true, Edit loads the selected list row
 * through GetBilldetails and sets it to false, and Save runs Validates and then Save, which
 * branches on that flag. Grid lines live between postbacks in the ViewState tables CurrentTable
 * and TransactionDataTable, and every cell-change handler finds its row by TemplateColumn equal to
 * the grid item index plus one, so those numbers must stay 1..n in grid order. List data is kept
 * in Session under Grid_Bill, while the rate type and reporting currencies read on the first
 * request are kept in ViewState for later rate lookups.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using alroRex._Controls;
using alroRex._Controls.AjaxPopup;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Processes;
using iSherp_Core.AR;
using iSherp_Core.Schema_Classes;
using System.Data;
using Telerik.Web.UI;
using alroRex.UserControls;
using alroRex.UserControls.CheckLists;
using GLSetup;
using GLSetup.Processes;
using iSherp_Core.Reporting;
using alroRex.UserControls.CustomDrivedControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing;
using iSherp_Core.AP;
using Microsoft.Practices.EnterpriseLibrary.Data;
using GLSetup.AP;

namespace alroRex.AR
{
    public partial class CashReceipt : System.Web.UI.Page
    {
        #region VariablesAndObject
        int[] levelWidth1 = new int[31];
         /// <summary>
         /// Save passes the voucher master to Create and each voucher line to CreateVoucher, and
         /// treats a return of 1 from Create as permission to write the lines.
         /// </summary>
         IDBVoucherEntry VoucherEntry = new VoucherEntry();
        int[] levelWidth2 = new int[31];
        IBLCostOfCenters _cst_cntr_bl = new CostCenters();
        IBLChartOfAccount _bl = new ChartOfAccount();
        private IEnvelope _Envelope = new Envelope();
        /// <summary>
        /// Supplies the exchange-rate type read on the first request, the WHT type list and WHT
        /// rates for receipt lines, reconciled-entry counts for the edit check, and the preference
        /// value read by wf_Calculateamt.
        /// </summary>
        IBLChequePaymentOthers vchr = new ChequePaymentOthers();
        /// <summary>
        /// Receipt business object behind nearly every lookup and write on this page: numbering
        /// setup, duplicate checks, receipt inserts, updates and deletes, the voucher track, the
        /// edit-lock checks and the list queries.
        /// </summary>
        IBLBills bil = new Bills_BL();
        IBLBankAccounts bnk = new BankAccounts_BL();
        /// <summary>
        /// Source of the full currency list that the parameterless BindCurrency binds into
        /// ddlCurrency.
        /// </summary>
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        /// <summary>
        /// Period-wise rate lookup, used by BindExchangeRateTab when type is "1".
        /// </summary>
        IBLPeriodWise _bpw = new BLForeignCurrRatePeriodWise();
        private IBLVoucherType vt = new VoucherType();
        /// <summary>
        /// Date-wise rate lookup, used by BindExchangeRateTab when type is "2".
        /// </summary>
        IBLDateWise _bdw = new BLForeignCurrRateDateWise();
        IBLChartOfAccount _bl1 = new ChartOfAccount();
        IBLCostOfCenters _bl2 = new CostCenters();
        /// <summary>
        /// Used by ValidateonNew to read the voucher types open to the current user and company.
        /// </summary>
        private iSherp_Core.GL.IBLVoucher _getvch = new Voucher_BL();
        IBLSupplier Supp = new Supplier();
        /// <summary>
        /// Read once on the first request to fill _RptCurr with the reporting currencies.
        /// </summary>
        IBLForeignCurrencyType Currencies = new ForeginCurrencyType();
        IBLReplace_Activity_Accounts _RAA = new Replace_Acitivty_Account_BL();
        /// <summary>
        /// These four initializers run when the page object is built, and ASP.NET builds a new page
        /// object for every request, so they hold the company, year, period and site in effect for
        /// the current request. Some methods use these fields while others call UXUtilities
        /// directly.
        /// </summary>
        string company = UXUtilities.CompanyCode;
        string year = UXUtilities.Curr_Year;
        int period = UXUtilities.Curr_Per;
        string site = UXUtilities.SiteCode;
        DataSet _dsData = new DataSet();
         DateTime activeStartDate = UXUtilities.ActiveMonthStartDate;
        DateTime activeEndDate = UXUtilities.ActiveMonthEndDate;
        /// <summary>
        /// Shared result slot: GridPopulationCustomPaging and GridPopulationCustomPagingDocWise
        /// store their query result here and return it, and BindGridList reads it back. After a
        /// failed query it still holds whatever it held before in the same request, which on a new
        /// request is an empty DataSet with no tables.
        /// </summary>
        DataSet _dsGetRecords = new DataSet();
        int TransNo = 1;
        int NewTransNo = 1;
        /// <summary>
        /// Current user id, passed by ValidateonNew to the voucher-type lookup.
        /// </summary>
        string User = UXUtilities.User_ID;
        ChartOfAccountCheckList uca5 = null;
        SupplierCheckList uc6 = null;
        SubLedgerCheckList sl1 = null;
        CostOfCenterCheckList ucc1 = null;
        AnayalistCheckList ucp1 = null;
        Anayalist2CheckList ucp2 = null;
        Anayalist3CheckList ucp3 = null;
        Anayalist4CheckList ucp4 = null;
        Anayalist5CheckList ucp5 = null;
        #endregion
        /// <summary>
        /// Set from the selected tab of rdStrip by Page_Load on every request, and Page_Load runs
        /// before postback control events. The add-row buttons therefore see the tab index: 0 adds
        /// a receipt line and 3 an other-transaction line. Several grid handlers overwrite it with
        /// a grid row index later in the same request.
        /// </summary>
        private int index=0;
        ChartOfAccountCheckList uca1;
        ChartOfAccountCheckList uca2;
        ChartOfAccountCheckList uca3;
        ChartOfAccountCheckList uca4;
        /// <summary>
        /// Running debit and credit sums built by TransactionGrid_ItemDataBound for its footer
        /// labels; they start at 0 on every request because the page object is new each time.
        /// </summary>
        decimal DebitTotal = 0;
        decimal CreditTotal = 0;
        /// <summary>
        /// Running amount and net-amount sums built by ListGrid_ItemDataBound for the receipt grid
        /// footer; like the debit and credit totals they restart at 0 with each request.
        /// </summary>
        decimal AmountTotal = 0;
        decimal NetTotal = 0;
        string Val_Incl_Stax = "";
        /// <summary>
        /// Working values for wf_Calculateamt: ld_netamount and ld_taxableamt are its results,
        /// ld_GrossAmt is read from the row, and ld_discount and ld_salestaxamt enter its formulas.
        /// All start at 0 on each request.
        /// </summary>
        decimal ld_netamount = 0;
        decimal ld_taxableamt = 0;
        string ls_IncludeInSTax = "";
        string ls_CEDRule = "";
        string ls_STaxType = "";
        string ls_SEDOnRetail = "";
        string ls_SED_Rule = "";
        /// <summary>
        /// Holds the preference value wf_Calculateamt reads; "1" selects the formula that adds the
        /// sales tax amount into the taxable amount.
        /// </summary>
        string ls_IncSTax = "";
        string ls_STaxPref = "";
        string ld_DiscType = "";
        decimal ld_GrossAmt = 0;
        decimal ld_discount = 0;
        decimal ld_salestaxamt = 0;
        decimal ld_stspamt = 0;
        /// <summary>
        /// All currencies loaded by the parameterless BindCurrency, kept in ViewState so they
        /// survive postbacks; null until that method has run.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)ViewState["_dsReportingCurrency"];
                else return null;
            }
            set
            {
                ViewState["_dsReportingCurrency"] = value;
            }
        }
        /// <summary>
        /// Reporting currencies read on the first request. LoadControl passes this set to the
        /// DataSet BindCurrency overload, which reads Tables[0], and to BindExchangeRateTab, which
        /// needs a table named GL_CURRRATE. The value is null until the first request has set it.
        /// </summary>
        public DataSet _RptCurr
        {
            get
            {
                if (ViewState["_RptCurr"] != null)
                    return (DataSet)ViewState["_RptCurr"];
                else return null;
            }
            set
            {
                ViewState["_RptCurr"] = value;
            }
        }

        /// <summary>
        /// Exchange-rate type read on the first request. BindExchangeRateTab looks rates up
        /// period-wise for "1" and date-wise for "2", and leaves the rate boxes unchanged for any
        /// other value. BindVoucherType also passes it to GetTransaction.
        /// </summary>
        public string type
        {
            get
            {
                if (ViewState["type"] != null)
                    return (string)ViewState["type"];
                else return null;
            }
            set
            {
                ViewState["type"] = value;
            }
        }
        #region RealPlayerV1
        /// <summary>
        /// Copies the selected list row's RM_NO into RptVoucherExplorer.VoucherNo and returns it.
        /// Like the other helpers in this group, it reads gv_lstBills.SelectedValues, so a list row
        /// must be selected.
        /// </summary>
        public string GetVoucherNo()
        {
            DataSet ds = new DataSet();
            RptVoucherExplorer.VoucherNo = gv_lstBills.SelectedValues["RM_NO"].ToString();
            return RptVoucherExplorer.VoucherNo;
        }
        
        /// <summary>
        /// Copies the selected row's CST_TITLE into RptVoucherExplorer.VoucherTitle and returns it.
        /// </summary>
        public string GetVoucherTitle()
        {
            RptVoucherExplorer.VoucherTitle = gv_lstBills.SelectedValues["CST_TITLE"].ToString();
            return RptVoucherExplorer.VoucherTitle;
        }
        /// <summary>
        /// Copies the selected row's RM_CUST_CODE into RptVoucherExplorer.Vouchertype and returns
        /// that value.
        /// </summary>
        public string GetVoucherType()
        {
            RptVoucherExplorer.Vouchertype = gv_lstBills.SelectedValues["RM_CUST_CODE"].ToString();
            return RptVoucherExplorer.Vouchertype;
        }
        /// <summary>
        /// Stores the current period from UXUtilities as text in RptVoucherExplorer.periodval and
        /// returns it.
        /// </summary>
        public string Periodvalue()
        {
            RptVoucherExplorer.periodval = UXUtilities.Curr_Per.ToString();

            return RptVoucherExplorer.periodval;
        }

        /// <summary>
        /// Stores the current year text in RptVoucherExplorer.YearValue and returns it.
        /// </summary>
        public string Year()
        {
            RptVoucherExplorer.YearValue = UXUtilities.Curr_Year.ToString();
            return RptVoucherExplorer.YearValue;
        }

        #endregion
        /// <summary>
        /// Runs on every request. The first-request block sets up the toolbar, binds the dropdowns
        /// and loads the ViewState values that later postbacks depend on.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only Save, Delete, Edit, New and Close stay visible, and these five are exactly
                // the buttons wired in addEventHandlers.
                TopControl.TopRefreshVisible = false;
                TopControl.TopSaveASVisible = false;
                TopControl.TopUndoVisible = false;
                TopControl.TopSaveVisible = true;
                TopControl.TopAddNewVisible = false;
                TopControl.TopViewVisible = false;
                TopControl.TopUnverifyVisible = false;
                TopControl.TopCancelVisible = false;
                TopControl.TopClearVisible = false;
                TopControl.TopDeleteVisible = true;
                TopControl.TopEditVisible = true;
                TopControl.TopNewVisible = true;
                TopControl.TopCloseVisible = true;
                TopControl.TopVerifyVisible = false;
                TopControl.TopPostVisible = false;
                // BindControl sets the date and fills the level and doc-type lists, BindVchrType
                // fills the voucher types, and BindCurrency fills the currency list and
                // _dsReportingCurrency.
                BindControl();
                BindVchrType();
                BindCurrency();
                ((AlroRex)Master).populateCOAList = true;
                ((AlroRex)Master).populateCCList = true;
                ((AlroRex)Master).populateSUBList = true;
                ((AlroRex)Master).populateANA1List = true;
                ((AlroRex)Master).populateANA2List = true;
                ((AlroRex)Master).populateANA3List = true;
                ((AlroRex)Master).populateANA4List = true;
                ((AlroRex)Master).populateANA5List = true;
                ((AlroRex)Master).populateMasterPageIsCustomer = true;
                // The Voucher tab stays hidden until BindVoucherType shows it, which happens while
                // a stored receipt is opened for editing.
                RadTab tb = rdStrip.FindTabByText("Voucher");
                tb.Visible = false;
                // _RptCurr and type must be set here: TopNew_Click reaches LoadControl on a
                // postback, and LoadControl reads both from ViewState to bind the currency list
                // and fill the rate boxes.
                _RptCurr = Currencies.GetGLRptConfigureCurrencies().GetMaster();
                type = vchr.GetExchangeRateType();
               
            }
            // Also executed on postbacks before control events are raised, so AddNewRowToGrid
            // receives the active tab's index.
            index = rdStrip.SelectedIndex;
        }
        /// <summary>
        /// Wires the toolbar and header pick-list events on every request, early enough that
        /// ASP.NET can raise them during postback event processing.
        /// </summary>
        protected override  void OnInit(EventArgs e)
        {
              addEventHandlers();
              addEventHandlersPicklist();
        }

        #region Picklist
        /// <summary>
        /// Subscribes to the setvalue event of each header pick list. Each handler copies the
        /// picked title into the text box beside it, and the supplier and bank handlers also fill
        /// the linked GL account.
        /// </summary>
        private void addEventHandlersPicklist()
        {
            SupplierCheckList.setvalue += new EventHandler(SupplierCheckList_TextChanged);
            CostOfCenterCheckList.setvalue += new EventHandler(CostOfCenterCheckList_TextChanged);
            SubLedgerCheckList.setvalue += new EventHandler(CSubLedgerCheckList_TextChanged);
             BankCheckList.setvalue += new  EventHandler(BankCheckList_TextChanged);
            ChartOfAccountCheckList.setvalue +=new EventHandler(ChartOfAccountCheckList_TextChanged);
        }

         /// <summary>
         /// Shows the picked account title in TxtChartCustomer; sender is expected to be a
         /// ChartOfAccountCheckList.
         /// </summary>
         private void ChartOfAccountCheckList_TextChanged(object sender, EventArgs e)
         { 
             #region CustomerCheckListTextChanged
             ChartOfAccountCheckList objSelectPick = sender as ChartOfAccountCheckList;

             TxtChartCustomer.Text = objSelectPick.Coa_title;
             #endregion

         }

        /// <summary>
        /// After a bank is picked, shows its title and fills ChartOfAccountDebit with the bank's GL
        /// account. Save stores that account as RM_GL_BANK_CODE and debits it in the voucher lines.
        /// </summary>
        private void BankCheckList_TextChanged(object sender, EventArgs e)
         {
             try
             {
                 #region BankCheckListTextChanged
                 BankCheckList objSelectPick = sender as BankCheckList;
                 txtCash.Text = objSelectPick.CshBnk_title;

                 // Dashes are stripped before the lookup; for example, picked text 01-002 becomes
                 // 01002.
                 string BankCode = BankCheckList.Text.Replace("-", string.Empty);
                 // If the lookup returns no rows, Rows[0] throws. The catch then logs the error
                 // and shows the message in lblError, leaving the GL account fields as they were.
                 DataSet _Dsdata = bil.GetBankPickListData(BankCode).GetMaster();
                
                     ChartOfAccountDebit.Text = _Dsdata.Tables[0].Rows[0]["BNK_ACCODE"].ToString();
                     txtCoaDebit.Text = _Dsdata.Tables[0].Rows[0]["BNK_NAME"].ToString();

                 #endregion
             }
             catch (Exception ex)
             {
                 // Errors here are logged and shown in red in lblError rather than raised, a
                 // pattern most handlers on this page follow.
                 ErrorLogger.AddError(ex);
                 lblError.Visible = true;
                 lblError.ForeColor = Color.Red;
                 lblError.Text = ex.Message;
             }
         }
        
         /// <summary>
         /// Shows the picked sub-ledger title in txtSub_Title.
         /// </summary>
         private void CSubLedgerCheckList_TextChanged(object sender, EventArgs e)
         {
             try
             {
                 #region SubLedgerCheckListTextChanged
                 SubLedgerCheckList objSelectPick = sender as SubLedgerCheckList;
                 txtSub_Title.Text = objSelectPick.Title;
                 #endregion
             }
             catch (Exception ex)
             {
                 ErrorLogger.AddError(ex);
                 lblError.Visible = true;
                 lblError.ForeColor = Color.Red;
                 lblError.Text = ex.Message;
             }
         }
         /// <summary>
         /// Shows the picked cost-center title in TxtCC.
         /// </summary>
         private void CostOfCenterCheckList_TextChanged(object sender, EventArgs e)
         {
             try
             {
                 #region CostOfCenterCheckListTextChanged
                 CostOfCenterCheckList objSelectPick = sender as CostOfCenterCheckList;
                 TxtCC.Text = objSelectPick.Coa_title;
                 #endregion
             }
             catch (Exception ex)
             {
                 ErrorLogger.AddError(ex);
                 lblError.Visible = true;
                 lblError.ForeColor = Color.Red;
                 lblError.Text = ex.Message;
             }
         }
         /// <summary>
         /// After a customer is picked, shows its title and puts the customer's linked GL account
         /// into ChartOfAccountCheckList. Save stores that account as RM_GL_CUST_CODE and credits
         /// it with each line amount in the voucher.
         /// </summary>
         private void SupplierCheckList_TextChanged(object sender, EventArgs e)
         {
             try
             {
                    #region SupplierCheckListTextChanged
                 SupplierCheckList objSelectPick = sender as SupplierCheckList;
                 TxtCustomer.Text = objSelectPick.Coa_title;

                 // The code is looked up without dashes, as in the bank handler; an empty result
                 // throws on Rows[0] and the catch reports it.
                 string SupplierCode = SupplierCheckList.Text.Replace("-", string.Empty);
                 DataSet _Dsdata = bil.GetPickListData(SupplierCode).GetMaster();
                 // CST_LNKCODE supplies the account code and CST_TITLE the title shown beside it;
                 // TxtChartCustomer is written here as well as by the ChartOfAccountCheckList
                 // handler on a manual pick.
                 ChartOfAccountCheckList.Text = _Dsdata.Tables[0].Rows[0]["CST_LNKCODE"].ToString();
                 TxtChartCustomer.Text = _Dsdata.Tables[0].Rows[0]["CST_TITLE"].ToString();

                 #endregion
             }
             catch (Exception ex)
             {
                 ErrorLogger.AddError(ex);
                 lblError.Visible = true;
                 lblError.ForeColor = Color.Red;
                 lblError.Text = ex.Message;
             }
         }
        #endregion

        /// <summary>
        /// Connects the five visible toolbar buttons to their handlers.
        /// </summary>
        private  void addEventHandlers()
        {
            TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            TopControl.TopDeleteClicked += new EventHandler(TopDelete_Click);
            TopControl.TopNewClicked += new EventHandler(TopNew_Click);
           TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            TopControl.TopCloseClicked += new EventHandler(TopClose_Click);
        }

        /// <summary>
        /// Returns from the entry panel to the list, rebinding the header dropdowns and reloading
        /// the list data source through BindGridList.
        /// </summary>
        private void TopClose_Click(object sender, EventArgs e)
        {

            pnlNew.Visible = false;
            pnlList.Visible = true;
            BindControl();
            BindGridList();

        }

        /// <summary>
        /// Deletes the selected receipt after reloading it with GetBilldetails, which also fills
        /// the entry fields as it runs.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ViewState["isDelete"] = true;
                // GetBilldetails returns master rows in Tables[0] and detail rows in Tables[1].
                // When no list row is selected it returns a DataSet with no tables, so Tables[1]
                // throws and the catch shows the message.
                DataSet _dsGetRecordsForDelete = GetBilldetails();
                // A receipt is deleted only when it has at least one detail row; otherwise No
                // Record Found is shown.
                if (_dsGetRecordsForDelete.Tables[1].Rows.Count > 0)
                {
                    DeleteCheque(_dsGetRecordsForDelete);
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = Color.Red;
                    lblError.Text = "No Record Found!";
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

        }

        #region DeleteCheque
        /// <summary>
        /// Deletes the receipt selected in gv_lstBills from the master, detail and
        /// other-transaction tables. Rows are keyed by the current company, site, year and period
        /// and by the receipt number taken from the grid selection.
        /// </summary>
        private void DeleteCheque(DataSet _dsGetRecordsForDelete)
        {
            #region RealPlayerV1
            if (gv_lstBills.SelectedItems.Count>0)
            {
                string RM_NO = gv_lstBills.SelectedValues["RM_NO"].ToString();
           
                // The "2" passed to all three deletes is the same value Save writes into
                // RM_RCPT_TYPE, RD_RECEIPT_TYPE and ROT_RCPT_TYPE.
                int result = bil.DeleteAR_RECEIPTMST(UXUtilities.CompanyCode, UXUtilities.SiteCode,UXUtilities.Curr_Year,UXUtilities.Curr_Per,RM_NO, "2");
                int result1 = bil.DeleteAR_RECEIPTDTL(UXUtilities.CompanyCode, UXUtilities.SiteCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per, RM_NO, "2");
                int result2 = bil.DeleteAR_RECPOTHERTR(UXUtilities.CompanyCode, UXUtilities.SiteCode,UXUtilities.Curr_Year, UXUtilities.Curr_Per, RM_NO, "2");
                 }
            else
            {
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = "Select any Record to Delete";
            }
            #endregion
        }
        #endregion

        #region ValidateOnDelete
        /// <summary>
        /// Returns a message when GetTagCount reports a tag for this receipt, else "0". The keys
        /// come from the first row of the table named AR_RECEIPTDTL, which must also carry an
        /// RM_VCHR_TYPE column.
        /// </summary>
        private string ValidateOnDelete(DataSet _dsGetRecordsForDelete)
        {
            try
            {
                #region options
                string sCompanyCode = _dsGetRecordsForDelete.Tables["AR_RECEIPTDTL"].Rows[0]["RD_CO_CODE"].ToString();
                string sSiteCode = _dsGetRecordsForDelete.Tables["AR_RECEIPTDTL"].Rows[0]["RD_SITE_CODE"].ToString();
                string sYear = _dsGetRecordsForDelete.Tables["AR_RECEIPTDTL"].Rows[0]["RD_YEAR"].ToString();
                int iPeriod = Convert.ToInt32(_dsGetRecordsForDelete.Tables["AR_RECEIPTDTL"].Rows[0]["RD_PERIOD"]);
                // RD_NO is passed to GetTagCount as the document key.
                string sDocType = _dsGetRecordsForDelete.Tables["AR_RECEIPTDTL"].Rows[0]["RD_NO"].ToString();
                string sVoucherType = _dsGetRecordsForDelete.Tables["AR_RECEIPTDTL"].Rows[0]["RM_VCHR_TYPE"].ToString();
                string Bill_Prefix = _dsGetRecordsForDelete.Tables["AR_RECEIPTDTL"].Rows[0]["RD_NO"].ToString();
                bool result = bil.GetTagCount(sCompanyCode, sYear, iPeriod, sSiteCode, sDocType);
                 if (result)
                {
                    return "cASH payment exist against the bill";
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Exception
                // A failed check is logged and shown in lblMessage, then falls through to return
                // "0".
                string lsMessage = ex.Message;
                if (lsMessage != null)
                {
                    lblMessage.Visible = true;
                    Utilities.SetMessage(lblMessage, lsMessage, MessageType.Error);
                    imgerror.Visible = true;
                    ErrorLogger.AddError(ex);
                }
                #endregion
            }
            return "0";
 
        }
        #endregion

        #region Save
        /// <summary>
        /// Save runs only when Validates returns "0"; any other string is the first failed rule and
        /// is shown with the error image.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Validates reads ViewState isNew through an unboxing cast, so New or Edit must
                // have run first; without that the cast throws and this catch shows the error.
                string lsMessage = Validates();
                if (lsMessage == "0")
                {
                    Save();
                }

                else
                {
                    if (lsMessage != null)
                        lblMessage.Text = lsMessage;
                    imgsuccess.Visible = false;
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Produces the receipt number for Save from the numbering setup read for 181 and the
        /// company. With automatic numbering the next number comes from wf_GetNewNo. Otherwise the
        /// number typed in TxtNo is padded to the mask length and checked for a duplicate, and the
        /// result is "Duplicate" when one exists.
        /// </summary>
        private string CreateBillNumber()
        {
            #region options
            // Both start as "0", so an exception before they are replaced makes "0" the returned
            // number.
            string _as_prefix = "0";
            string BillNo = "0";



            try
            {



                DataSet dsAutogen = bil.GetBillAutoGen("181", company).GetMaster();
                string isAutoGen = dsAutogen.Tables[0].Rows[0]["DS_AUTOGEN"].ToString();
                // Only the lengths of the mask and the prefix drive the padding: the mask length
                // is the full number length, and the prefix text itself is held in masklength.
                string mask = dsAutogen.Tables[0].Rows[0]["DSD_MASK"].ToString();
                string masklength = dsAutogen.Tables[0].Rows[0]["DSD_PREFIX"].ToString();
                // DS_INITLZONPER decides whether wf_GetNewNo and ValidateBillno search the current
                // period ("1") or the whole year.
                string isperiodwise = dsAutogen.Tables[0].Rows[0]["DS_INITLZONPER"].ToString();
                string lsDoctype = dsAutogen.Tables[0].Rows[0]["DSD_TYPE_CODE"].ToString();

                int ll_prefix = masklength.Length;
                int ll_mask = mask.Length;
                int lldata = 0;
                // With DS_AUTOGEN "1" the generated number is used without a duplicate check.
                if (isAutoGen == "1")
                {

                    _as_prefix = wf_GetNewNo(isAutoGen, mask, masklength, isperiodwise, ll_prefix, ll_mask, lsDoctype);

                    BillNo = _as_prefix;

                }
                else
                {
                    // Manual mode accepts the typed number only if its first characters equal the
                    // prefix, and its trailing characters, as many as the prefix is long, become
                    // the digits. Example: prefix CR, mask length 6 and TxtNo CR15 give digits 15,
                    // padded with 6 - 2 - 2 = 2 zeros to CR0015.
                    if (ll_prefix > 0)
                    {

                        // A TxtNo shorter than the prefix makes Substring throw, and the catch
                        // leaves the number "0".
                        string UserPrefix = TxtNo.Text.Substring(0, ll_prefix);
                        // When the prefix does not match, the digits stay "0"; with prefix CR and
                        // mask length 6 that pads to CR0000.
                        if (UserPrefix == masklength)
                        {
                            _as_prefix = TxtNo.Text.Substring(TxtNo.Text.Length - ll_prefix, ll_prefix);
                        }

                        // Zeros needed = mask length minus digit count minus prefix length; a
                        // negative count adds none.
                        lldata = ll_mask - _as_prefix.Length - ll_prefix;
                        for (int lindex = 1; lindex <= lldata; lindex++)
                        {
                            _as_prefix = "0" + _as_prefix;
                        }

                        _as_prefix = masklength + _as_prefix;

                        BillNo = _as_prefix;

                    }
                    // ValidateBillno returns "0" when no receipt with this number exists in the
                    // searched period or year, and "1" when one does.
                    string ls_billno = ValidateBillno(BillNo, isperiodwise);
                    if (ls_billno == "0")
                    {
                        BillNo = _as_prefix;

                    }
                    else if (ls_billno == "1")
                    {
                        BillNo = "Duplicate";
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

            #endregion

            return BillNo;
        }
         /// <summary>
         /// Computes the next automatic number. It fetches the highest stored number for the
         /// document type (with or without the prefix, within the period or the year), adds 1,
         /// left-pads to the digit width and prepends the prefix. TxtNo serves as scratch space and
         /// is left showing the fetched maximum, or "0" when none was found, not the new number.
         /// </summary>
         private string wf_GetNewNo(string isAuto, string mask, string prefix, string isperiodwise, int ll_prefix, int ll_mask, string DocType)
        {
            #region options
            String lsNumber = string.Empty;
            int lldata = 0;


            try
            {
                // Period-wise numbering passes the period to the lookups; the year-wise branch
                // below calls overloads without it.
                if (isperiodwise == "1")
                {
                    if (!string.IsNullOrEmpty(prefix))
                    {
                        string ls_DOCUMENT = bil.GetMaximumDoc(company, site, year, period, DocType, prefix);
                        if (!string.IsNullOrEmpty(ls_DOCUMENT))
                        {
                            TxtNo.Text = ls_DOCUMENT;
                            lsNumber = TxtNo.Text;
                        }
                        else
                        {

                            TxtNo.Text = "";
                            lsNumber = TxtNo.Text;


                        }
                    }
                    else
                    {
                        // When this no-prefix lookup returns nothing, TxtNo and lsNumber keep
                        // their previous values; the empty check below resets them to "0" only if
                        // TxtNo is empty.
                        string ls_DOCUMENT1 = bil.GetMaximumDocNoPrefix(company, site, year, period, DocType);
                        if (!string.IsNullOrEmpty(ls_DOCUMENT1))
                        {
                            if (!string.IsNullOrEmpty(ls_DOCUMENT1))
                            {
                                TxtNo.Text = ls_DOCUMENT1;
                                lsNumber = TxtNo.Text;
                            }
                            else
                            {

                                TxtNo.Text = "";
                                lsNumber = TxtNo.Text;

                            }
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(prefix))
                    {
                        string ls_DOCUMENT2 = bil.GetMaximumDoc(company, site, year, DocType, prefix);
                        if (!string.IsNullOrEmpty(ls_DOCUMENT2))
                        {
                            TxtNo.Text = ls_DOCUMENT2;
                            lsNumber = TxtNo.Text;
                        }
                        else
                        {

                            TxtNo.Text = "";
                            lsNumber = TxtNo.Text;

                        }
                    }
                    else
                    {
                        string ls_DOCUMENT3 = bil.GetMaximumDocNoPrefix(company, site, year, DocType);
                        if (!string.IsNullOrEmpty(ls_DOCUMENT3))
                        {
                            if (!string.IsNullOrEmpty(ls_DOCUMENT3))
                            {
                                TxtNo.Text = ls_DOCUMENT3;
                                lsNumber = TxtNo.Text;
                            }
                            else
                            {

                                TxtNo.Text = "";
                                lsNumber = TxtNo.Text;

                            }
                        }
                    }

                }
                // With no stored number yet, counting starts from 0, so the first generated number
                // ends in 1.
                if (string.IsNullOrEmpty(TxtNo.Text))
                {
                    lsNumber = "0";
                    TxtNo.Text = "0";
                }
                lsNumber = Convert.ToString(Convert.ToDouble(lsNumber) + 1);
                // Padding applies only with a prefix: the digit width is mask length minus prefix
                // length, and that many zeros are prepended before the number is cut back to the
                // width.
                if (!string.IsNullOrEmpty(prefix))
                    lldata = ll_mask - ll_prefix;

                for (int lindex = 1; lindex <= lldata; lindex++)
                {
                    lsNumber = "0" + lsNumber;
                }
                // Worked example: prefix CR, mask length 6, maximum 14. Adding 1 gives 15 and four
                // zeros give 000015; then z = 6 - 6 + 2 = 2 and z1 = 4, so Substring(2, 4) is 0015
                // and the result is CR0015.
                int z = lsNumber.Length - ll_mask + ll_prefix;
                int z1 = ll_mask - ll_prefix; ;
                // Without a prefix no zeros are added, so the cut needs the number to be at least
                // |z| + z1 characters long. A shorter one makes Substring throw, and the catch
                // returns the incremented number unpadded, for example 15.
                string as_number = lsNumber.Substring(Math.Abs(z), z1);
                lsNumber = prefix + as_number;

            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

            #endregion

            return lsNumber;
        }
         /// <summary>
         /// Checks for a duplicate receipt number in the current period when isPeriodwise is "1",
         /// else in the whole year. Returns "1" when a receipt with that number exists, and "0"
         /// when none does or the lookup throws.
         /// </summary>
         private string ValidateBillno(string billno, string isPeriodwise)
        {
            #region options
            String lsNumber = "0";
            bool result = false;


            try
            {
                #region RealPlayerV2
                if (isPeriodwise == "1")
                {
                    result = bil.CountMasterBillPeriod(company, site, year, period, billno);
                }
                else
                {
                    result = bil.CountMasterBillYear(company, site, year, billno);

                }
                #endregion




                if (!result)
                {
                    lsNumber = "0";
                }
                else
                {
                    lsNumber = "1";
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

            #endregion

            return lsNumber;
        }

         #region Save
         /// <summary>
         /// Writes the entry panel to the database. A new receipt inserts the master, the receipt
         /// lines, the other-transaction lines, a voucher track, a voucher master and voucher
         /// lines, each later step gated on an earlier call returning 1. An edited receipt only
         /// updates the three receipt tables.
         /// </summary>
         public void Save()
         {
             // One record object per table is reused for every row: its fields are overwritten and
             // the object is handed again to the same envelope before each insert or update.
             AR_RECEIPTMST AR_RECEIPTMST = new AR_RECEIPTMST();
             AR_RECEIPTDTL AR_RECEIPTDTL = new AR_RECEIPTDTL();
             AR_RECPOTHERTR AR_RECPOTHERTR = new AR_RECPOTHERTR();
             GL_VCHRMASTER _chqpay_mst = new GL_VCHRMASTER();
             GL_VCHRDETAIL _chqpay_acc = new GL_VCHRDETAIL();
             GL_VCHRTRACK _TRACK = new GL_VCHRTRACK();
             // This local envelope hides the page field of the same name.
             IEnvelope _Envelope = new Envelope();

             try
             {
                 // Set to true by TopNew_Click and to false by TopEdit_Click; Validates has
                 // already read it by the time Save runs.
                 bool isnew = (bool)this.ViewState["isNew"];
                 if (isnew)
                 {
                     #region Insert
                     // Numbering runs before any insert, and CreateBillNumber may also overwrite
                     // TxtNo while computing the number.
                     string BillNo = CreateBillNumber();
                     // Voucher number = highest stored number for the chosen voucher type in the
                     // current year and period, plus 1; for example 41 becomes 42. The stored
                     // maximum must parse as a whole number.
                     string lsvouno = Convert.ToString(Convert.ToInt64(UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, ddlVchrType.SelectedValue, UXUtilities.Curr_Year, UXUtilities.Curr_Per)) + 1);
                     AR_RECEIPTMST.RM_CO_CODE = UXUtilities.CompanyCode;
                     AR_RECEIPTMST.RM_SITE_CODE = UXUtilities.SiteCode;
                     AR_RECEIPTMST.RM_PERIOD = UXUtilities.Curr_Per;
                     AR_RECEIPTMST.RM_YEAR = UXUtilities.Curr_Year;
                     AR_RECEIPTMST.RM_NO = BillNo;
                     AR_RECEIPTMST.RM_TYPE = ddlType.SelectedValue.ToString();
                     AR_RECEIPTMST.RM_CUST_CODE = SupplierCheckList.Text;
                     AR_RECEIPTMST.RM_BANK_CODE = BankCheckList.Text;
                     AR_RECEIPTMST.RM_COSTCNTR_CODE = CostOfCenterCheckList.Text;
                     AR_RECEIPTMST.RM_PARTY_CODE = SubLedgerCheckList.Text;
                     AR_RECEIPTMST.RM_NARR = TxtNarr.Text;
                     // The GL customer and bank accounts come from the check lists that the
                     // supplier and bank pick handlers fill; the voucher lines below credit and
                     // debit these two accounts.
                     AR_RECEIPTMST.RM_GL_CUST_CODE = ChartOfAccountCheckList.Text;
                     AR_RECEIPTMST.RM_GL_BANK_CODE = ChartOfAccountDebit.Text;
                     AR_RECEIPTMST.RM_CURR_CODE = ddlCurrency.SelectedValue;
                     // Convert.ToDateTime turns a missing date into DateTime.MinValue here, but
                     // the voucher master and lines read dtDate.SelectedDate.Value, which throws
                     // when there is no date.
                     AR_RECEIPTMST.RM_DT = Convert.ToDateTime(dtDate.SelectedDate);
                     AR_RECEIPTMST.RM_VCHR_TYPE = "2";
                     // Total of the line amounts: lines of 1000 and 250.50 give 1250.50.
                     // CurrentTable is not null here because Validates rejects that case, but a
                     // line amount that is not a number throws.
                     AR_RECEIPTMST.RM_TOTAL_AMT = CurrentTable.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["RD_AMT"].ToString()));
                     AR_RECEIPTMST.RM_SETOFF_AMT = 0;
                     AR_RECEIPTMST.RM_SETOFF_TAG = "0";
                     AR_RECEIPTMST.RM_PST_TAG = "0";
                     AR_RECEIPTMST.RM_VER_TAG = "0";
                     AR_RECEIPTMST.RM_TRANS_TAG = "0";
                     AR_RECEIPTMST.RM_PACK_SENT = 0;
                     AR_RECEIPTMST.RM_PACK_RECVD = 0;
                     AR_RECEIPTMST.RM_PACK_RECVD = 0;
                     AR_RECEIPTMST.RM_CREATEDBY = UXUtilities.User;
                     AR_RECEIPTMST.RM_CREATEDWHEN = System.DateTime.Now;
                     AR_RECEIPTMST.RM_RCPT_TYPE = "2";
                     // The five reporting-currency rates are parsed from their boxes. Validates
                     // rejects only empty boxes, so text that is not a number throws and the catch
                     // reports it.
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text);
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text);
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text);
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text);
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text);
                     AR_RECEIPTMST.RM_DOCTYPE = "1";
                     _Envelope.SetMaster((object)AR_RECEIPTMST);
                     // The detail inserts and the whole voucher block below run only when this
                     // call returns 1.
                     int i = bil.InsertReceiptMstr(_Envelope);

                     if (i == 1)
                     {
                         // Every line gets RD_TRANSNO 0 and the new receipt number, plus its own
                         // values from CurrentTable.
                         if (CurrentTable.Rows.Count > 0)
                         {
                             foreach (DataRow dr in CurrentTable.Rows)
                             {
                                 AR_RECEIPTDTL.RD_CO_CODE = UXUtilities.CompanyCode;
                                 AR_RECEIPTDTL.RD_SITE_CODE = UXUtilities.SiteCode;
                                 AR_RECEIPTDTL.RD_YEAR = UXUtilities.Curr_Year;
                                 AR_RECEIPTDTL.RD_PERIOD = UXUtilities.Curr_Per;
                                 AR_RECEIPTDTL.RD_NO = BillNo;
                                 AR_RECEIPTDTL.RD_TRANSNO = 0;
                                 AR_RECEIPTDTL.RD_RECEIPT_TYPE = "2";


                                 AR_RECEIPTDTL.RD_AMT = Convert.ToDecimal(dr["RD_AMT"].ToString());
                                 // The cheque date goes through text and back, so it must parse
                                 // under the current culture.
                                 AR_RECEIPTDTL.RD_CHQ_DATE = Convert.ToDateTime(dr["RD_CHQ_DATE"].ToString());
                                 AR_RECEIPTDTL.RD_ACC_CODE = dr["RD_ACC_CODE"].ToString();
                                 AR_RECEIPTDTL.RD_RCPT_TYPE = dr["RD_RCPT_TYPE"].ToString();
                                 AR_RECEIPTDTL.RD_WHT_RATE = Convert.ToDecimal(dr["RD_WHT_RATE"].ToString());

                                 AR_RECEIPTDTL.RD_TAX_AMT = Convert.ToDecimal(dr["RD_TAX_AMT"].ToString());
                                 AR_RECEIPTDTL.RD_COSTCNTR_CODE = dr["RD_COSTCNTR_CODE"].ToString();
                                 AR_RECEIPTDTL.RD_NARR = dr["RD_NARR"].ToString();
                                 AR_RECEIPTDTL.RD_PARTY_CODE = dr["RD_PARTY_CODE"].ToString();

                                 _Envelope.SetMaster((object)AR_RECEIPTDTL);
                                 int j = bil.InsertReceiptDtl(_Envelope);
                             }
                         }
                     }

                     // These rows come from TransactionDataTable as it stands in ViewState, which
                     // TopNew_Click and LoadControl do not reset. They are inserted whether or not
                     // the master insert returned 1.
                     if (TransactionDataTable != null && TransactionDataTable.Rows.Count > 0)
                     {
                         foreach (DataRow dr1 in TransactionDataTable.Rows)
                         {
                             AR_RECPOTHERTR.ROT_YEAR = UXUtilities.Curr_Year;
                             AR_RECPOTHERTR.ROT_PERIOD = UXUtilities.Curr_Per;
                             AR_RECPOTHERTR.ROT_CO_CODE = UXUtilities.CompanyCode;
                             AR_RECPOTHERTR.ROT_SITE_CODE = UXUtilities.SiteCode;
                             // Each row takes the session company, site, year and period and the
                             // new receipt number, and every row gets ROT_TRANSNO 0.
                             AR_RECPOTHERTR.ROT_NO = BillNo;
                             AR_RECPOTHERTR.ROT_TRANSNO = 0;
                             AR_RECPOTHERTR.ROT_RCPT_TYPE = "2";

                             AR_RECPOTHERTR.ROT_ACC_CODE = dr1["ROT_ACC_CODE"].ToString();
                             AR_RECPOTHERTR.ROT_DR_AMT = Convert.ToDecimal(dr1["ROT_DR_AMT"].ToString());
                             AR_RECPOTHERTR.ROT_CR_AMT = Convert.ToDecimal(dr1["ROT_CR_AMT"].ToString());
                             AR_RECPOTHERTR.ROT_CC_CODE = dr1["ROT_CC_CODE"].ToString();
                             AR_RECPOTHERTR.ROT_PARTY_CODE = dr1["ROT_PARTY_CODE"].ToString();
                             AR_RECPOTHERTR.ROT_NARR = dr1["ROT_NARR"].ToString();
                             _Envelope.SetMaster((object)AR_RECPOTHERTR);
                             int j = bil.InsertAR_RECPOTHERTR(_Envelope);
                         }

                     }
                     // Stays 0, which skips the voucher lines, unless the voucher master is
                     // stored.
                     int k = 0;
                     // One voucher track and one voucher master are written for the stored
                     // receipt, with the voucher number lsvouno.
                     if (i == 1)
                     {
                         _TRACK.VT_COCODE = UXUtilities.CompanyCode;
                         _TRACK.VT_SITECODE = UXUtilities.SiteCode;
                         _TRACK.VT_YEAR = UXUtilities.Curr_Year;
                         _TRACK.VT_PERIOD = UXUtilities.Curr_Per;
                         // The 181 stored here is the same value CreateBillNumber reads its
                         // numbering setup with, and the value wf_IsVchrKnockOffInGL and
                         // BindVoucherType use to find this receipt's voucher again.
                         _TRACK.VT_DS_DOCNO = 181;
                         _TRACK.VT_DOC_NO = BillNo;
                         _TRACK.VT_VCHR_NO = lsvouno;
                         _TRACK.VT_VCHR_TYPE = ddlVchrType.SelectedValue;
                         _Envelope.SetMaster((object)_TRACK);

                         int j = bil.InsertVchrTrack(_Envelope);

                         IEnvelope _VchrEnvelope = new Envelope();
                         _VchrEnvelope.SetMaster((object)GLDataLayer.iSherpDbContext.GL_VCHRMASTER);

                         // The voucher master is written only after the track insert returns 1.
                         if (j == 1)
                         {
                             _chqpay_mst.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                             _chqpay_mst.VM_VCHR_TYPE = ddlVchrType.SelectedValue;
                             _chqpay_mst.VM_YEAR = UXUtilities.Curr_Year.ToString();
                             _chqpay_mst.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
                             _chqpay_mst.VM_NO = lsvouno;
                             _chqpay_mst.VM_DT_HIJ = "";
                             _chqpay_mst.VM_DESC = TxtNarr.Text;
                             _chqpay_mst.VM_DESC_ARB = "";
                             // VM_ACCRU_TAG is assigned twice and ends as "0".
                             _chqpay_mst.VM_ACCRU_TAG = "1";
                             _chqpay_mst.VM_ACCRU_TAG = "0";
                             _chqpay_mst.VM_PST_TAG = "0";
                             _chqpay_mst.VM_DELETED = "0";
                             _chqpay_mst.VM_CREATEDBY = UXUtilities.User_ID;
                             _chqpay_mst.VM_MODIFIEDBY = UXUtilities.User_ID;
                             _chqpay_mst.VM_CREATEDWHEN = System.DateTime.Now;
                             _chqpay_mst.VM_MODIFIEDWHEN = System.DateTime.Now;
                             // SelectedDate.Value throws when no date is chosen, and so does the
                             // matching read for each voucher line.
                             _chqpay_mst.VM_DT = dtDate.SelectedDate.Value;
                             _chqpay_mst.VM_VERIFIED = "0";
                             _chqpay_mst.VM_DUALCURR_TAG = "0";

                             _chqpay_mst.VM_TRANSFERTAG = "0";
                             _chqpay_mst.VM_SITE_CODE = UXUtilities.SiteCode;
                             _chqpay_mst.VM_PACKET_RECVD = 0;
                             _chqpay_mst.VM_PACKET_SENT = 0;
                             _chqpay_mst.VM_VERLVL_HIST = "";
                             _chqpay_mst.VM_VERUSR_HIST = "";
                             _chqpay_mst.VM_CREDIT_PER = 0;
                             _chqpay_mst.VM_POSTDCHQ = "0";
                             _chqpay_mst.VM_PAYEE = "0";
                             _chqpay_mst.VM_POSTDCHQ_DATE = System.DateTime.Now;
                             _chqpay_mst.VM_FIN_EFFECT = "";
                             _chqpay_mst.VM_PERMNT_CREATD = "";
                             _chqpay_mst.VM_POSTEDBY = UXUtilities.User_ID;
                             _chqpay_mst.VM_POSTEDWHEN = System.DateTime.Now;
                             _Envelope.SetMaster((object)_chqpay_mst);
                             // Create returning 1 lets the voucher lines be written.
                             k = VoucherEntry.Create(_Envelope);

                         }

                         // The voucher lines follow a stored master: for each receipt line the cash
                         // or bank account is debited with the amount less the tax deducted, the
                         // line's account (the tax account the line shows) with the tax deducted,
                         // and the customer's account is credited with the amount.
                         if (k == 1)
                         {
                             // transNo numbers voucher lines across all receipt lines. Example: a
                             // line of 1000 with tax 50 yields debit 950 to the bank account,
                             // debit 50 to the line account and credit 1000 to the customer,
                             // numbered 1 to 3, so debits equal credits. A following line with tax
                             // 0 skips its zero leg and takes numbers 4 and 5.
                             decimal transNo = 0;
                             foreach (DataRow dr in CurrentTable.Rows)
                             {
                                 decimal amount = Convert.ToDecimal(dr["RD_AMT"].ToString());
                                 decimal tax = Convert.ToDecimal(dr["RD_TAX_AMT"].ToString());
                                 string[] accounts = { AR_RECEIPTMST.RM_GL_BANK_CODE, dr["RD_ACC_CODE"].ToString(), AR_RECEIPTMST.RM_GL_CUST_CODE };
                                 decimal[] debits = { amount - tax, tax, 0 };
                                 decimal[] credits = { 0, 0, amount };
                                 for (int l = 0; l < accounts.Length; l++)
                                 {
                                     // A leg with neither debit nor credit is not written, so a
                                     // receipt line with amount 0 and tax 0 produces no voucher
                                     // lines at all.
                                     if (debits[l] == 0 && credits[l] == 0)
                                     {
                                         continue;
                                     }
                                     _chqpay_acc.VD_CO_CODE = UXUtilities.CompanyCode;
                                     _chqpay_acc.VD_SITE_CODE = UXUtilities.SiteCode;
                                     _chqpay_acc.VD_VCHR_TYPE = ddlVchrType.SelectedValue;
                                     _chqpay_acc.VD_YEAR = UXUtilities.Curr_Year;
                                     _chqpay_acc.VD_VCHR_PER = UXUtilities.Curr_Per;
                                     _chqpay_acc.VD_VCHR_NO = lsvouno;
                                     _chqpay_acc.VD_TRANS_NO = ++transNo;
                                     _chqpay_acc.VD_ACC_CODE = accounts[l];
                                     _chqpay_acc.VD_DR_AMT = debits[l];
                                     _chqpay_acc.VD_CR_AMT = credits[l];
                                     _chqpay_acc.VD_DESC = TxtNarr.Text;
                                     // Every voucher line refers back to the receipt number and
                                     // carries the line's cost center and party and the header
                                     // customer code.
                                     _chqpay_acc.VD_REF = BillNo;
                                     _chqpay_acc.VD_COSTCNTR_CODE = dr["RD_COSTCNTR_CODE"].ToString();
                                     _chqpay_acc.VD_PARTY_CODE = dr["RD_PARTY_CODE"].ToString();
                                     _chqpay_acc.VD_CUSTSUPP_CODE = SupplierCheckList.Text;
                                     _chqpay_acc.VD_CURR_CODE = ddlCurrency.SelectedValue;
                                     _chqpay_acc.VD_DT = dtDate.SelectedDate.Value;
                                     _chqpay_acc.VD_AMT_SETOFF = 0;
                                     _chqpay_acc.VD_PST_TAG = "0";
                                     _chqpay_acc.VD_VERIFIED = "0";
                                     _chqpay_acc.VD_FIN_EFFECT = "1";
                                     _chqpay_acc.VD_CREATEDBY = UXUtilities.User_ID;
                                     _chqpay_acc.VD_CREATEDWHEN = System.DateTime.Now;
                                     _Envelope.SetMaster((object)_chqpay_acc);

                                     int inddtl1 = VoucherEntry.CreateVoucher(_Envelope);
                                 }
                             }
                         }


                     }
                     #endregion
                 }

                 else if (!isnew)
                 {
                     // Edit path: the master is rebuilt from the form, with RM_NO taken from
                     // TxtNo, which GetBilldetails filled from the stored receipt. RM_CREATEDBY
                     // and RM_CREATEDWHEN are set again to the current user and time.
                     AR_RECEIPTMST.RM_CO_CODE = UXUtilities.CompanyCode;
                     AR_RECEIPTMST.RM_SITE_CODE = UXUtilities.SiteCode;
                     AR_RECEIPTMST.RM_PERIOD = UXUtilities.Curr_Per;
                     AR_RECEIPTMST.RM_YEAR = UXUtilities.Curr_Year;
                     AR_RECEIPTMST.RM_NO = !string.IsNullOrWhiteSpace(TxtNo.Text) ? TxtNo.Text : "";
                     AR_RECEIPTMST.RM_TYPE = ddlType.SelectedValue.ToString();
                     AR_RECEIPTMST.RM_CUST_CODE = SupplierCheckList.Text;
                     AR_RECEIPTMST.RM_BANK_CODE = BankCheckList.Text;
                     AR_RECEIPTMST.RM_COSTCNTR_CODE = CostOfCenterCheckList.Text;
                     AR_RECEIPTMST.RM_PARTY_CODE = SubLedgerCheckList.Text;
                     AR_RECEIPTMST.RM_NARR = TxtNarr.Text;
                     AR_RECEIPTMST.RM_GL_CUST_CODE = ChartOfAccountCheckList.Text;
                     AR_RECEIPTMST.RM_GL_BANK_CODE = ChartOfAccountDebit.Text;
                     AR_RECEIPTMST.RM_CURR_CODE = ddlCurrency.SelectedValue;
                     AR_RECEIPTMST.RM_DT = Convert.ToDateTime(dtDate.SelectedDate);
                     AR_RECEIPTMST.RM_VCHR_TYPE = "2";
                     AR_RECEIPTMST.RM_TOTAL_AMT = CurrentTable.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["RD_AMT"].ToString()));
                     AR_RECEIPTMST.RM_SETOFF_AMT = 0;
                     AR_RECEIPTMST.RM_SETOFF_TAG = "0";
                     AR_RECEIPTMST.RM_PST_TAG = "0";
                     AR_RECEIPTMST.RM_VER_TAG = "0";
                     AR_RECEIPTMST.RM_TRANS_TAG = "0";
                     AR_RECEIPTMST.RM_PACK_SENT = 0;
                     AR_RECEIPTMST.RM_PACK_RECVD = 0;
                     AR_RECEIPTMST.RM_PACK_RECVD = 0;
                     AR_RECEIPTMST.RM_CREATEDBY = UXUtilities.User;
                     AR_RECEIPTMST.RM_CREATEDWHEN = System.DateTime.Now;
                     AR_RECEIPTMST.RM_RCPT_TYPE = "2";
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text);
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text);
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text);
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text);
                     AR_RECEIPTMST.RM_EXCHRT_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text);
                     AR_RECEIPTMST.RM_DOCTYPE = "1";
                     _Envelope.SetMaster((object)AR_RECEIPTMST);
                     // The detail updates run only when this call returns 1.
                     int i = bil.UpdateReceiptMstr(_Envelope);

                     if (i == 1)
                     {

                         if (CurrentTable.Rows.Count > 0)
                         {
                             foreach (DataRow dr in CurrentTable.Rows)
                             {
                                 // Unlike the insert path, each row's key columns come from the
                                 // row itself as loaded by GetBilldetails. Every row must
                                 // therefore carry RD_CO_CODE, RD_SITE_CODE, RD_YEAR, RD_PERIOD
                                 // and RD_NO values.
                                 AR_RECEIPTDTL.RD_CO_CODE = dr["RD_CO_CODE"].ToString();
                                 AR_RECEIPTDTL.RD_SITE_CODE = dr["RD_SITE_CODE"].ToString();
                                 AR_RECEIPTDTL.RD_YEAR = dr["RD_YEAR"].ToString();
                                 AR_RECEIPTDTL.RD_PERIOD = Convert.ToDecimal(dr["RD_PERIOD"].ToString());
                                 AR_RECEIPTDTL.RD_NO = dr["RD_NO"].ToString();
                                 AR_RECEIPTDTL.RD_TRANSNO = 0;
                                 AR_RECEIPTDTL.RD_RECEIPT_TYPE = "2";


                                 AR_RECEIPTDTL.RD_AMT = Convert.ToDecimal(dr["RD_AMT"].ToString());
                                 AR_RECEIPTDTL.RD_CHQ_DATE = Convert.ToDateTime(dr["RD_CHQ_DATE"].ToString());
                                 AR_RECEIPTDTL.RD_ACC_CODE = dr["RD_ACC_CODE"].ToString();
                                 AR_RECEIPTDTL.RD_RCPT_TYPE = dr["RD_RCPT_TYPE"].ToString();
                                 AR_RECEIPTDTL.RD_WHT_RATE = Convert.ToDecimal(dr["RD_WHT_RATE"].ToString());

                                 AR_RECEIPTDTL.RD_TAX_AMT = Convert.ToDecimal(dr["RD_TAX_AMT"].ToString());
                                 AR_RECEIPTDTL.RD_COSTCNTR_CODE = dr["RD_COSTCNTR_CODE"].ToString();
                                 AR_RECEIPTDTL.RD_NARR = dr["RD_NARR"].ToString();
                                 AR_RECEIPTDTL.RD_PARTY_CODE = dr["RD_PARTY_CODE"].ToString();

                                 _Envelope.SetMaster((object)AR_RECEIPTDTL);
                                 int j = bil.UpdateReceiptDtl(_Envelope);
                             }
                         }
                     }
                     if (TransactionDataTable != null && TransactionDataTable.Rows.Count > 0)
                     {
                         foreach (DataRow dr1 in TransactionDataTable.Rows)
                         {
                             // Other-transaction rows are updated with the keys they carry in
                             // TransactionDataTable, as loaded by BindVoucherType.
                             AR_RECPOTHERTR.ROT_YEAR = dr1["ROT_YEAR"].ToString();
                             AR_RECPOTHERTR.ROT_PERIOD = Convert.ToDecimal(dr1["ROT_PERIOD"].ToString());
                             AR_RECPOTHERTR.ROT_CO_CODE = dr1["ROT_CO_CODE"].ToString();
                             AR_RECPOTHERTR.ROT_SITE_CODE = dr1["ROT_SITE_CODE"].ToString();
                             AR_RECPOTHERTR.ROT_NO = dr1["ROT_NO"].ToString();
                             AR_RECPOTHERTR.ROT_TRANSNO = 0;
                             AR_RECPOTHERTR.ROT_RCPT_TYPE = "2";

                             AR_RECPOTHERTR.ROT_ACC_CODE = dr1["ROT_ACC_CODE"].ToString();
                             AR_RECPOTHERTR.ROT_DR_AMT = Convert.ToDecimal(dr1["ROT_DR_AMT"].ToString());
                             AR_RECPOTHERTR.ROT_CR_AMT = Convert.ToDecimal(dr1["ROT_CR_AMT"].ToString());
                             AR_RECPOTHERTR.ROT_CC_CODE = dr1["ROT_CC_CODE"].ToString();
                             AR_RECPOTHERTR.ROT_PARTY_CODE = dr1["ROT_PARTY_CODE"].ToString();
                             AR_RECPOTHERTR.ROT_NARR = dr1["ROT_NARR"].ToString(); ;


                             _Envelope.SetMaster((object)AR_RECPOTHERTR);
                             int j = bil.UpdateAR_RECPOTHERTR(_Envelope);
                         }

                     }
                 }
             }
             catch (Exception ex)
             {
                 // Any exception ends Save at that point. The remaining inserts or updates are not
                 // attempted, and the message is shown in lblMessage.
                 ErrorLogger.AddError(ex);
                 Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                 lblMessage.Visible = true;
                 imgerror.Visible = true;
             }

         }
         #endregion

        #region Validates
        /// <summary>
        /// Checks the entry panel rule by rule and returns the message of the first rule that
        /// fails, or "0" when all pass. An exception inside the checks is logged and shown in
        /// lblError, and the method then returns "0", so TopSave_Click still calls Save.
        /// </summary>
        public string Validates()
        {
            // A local copy of the receipt lines, read from the same ViewState key as the
            // CurrentTable property, which it hides within this method.
            DataTable CurrentTable = (DataTable)ViewState["CurrentTable"];
            string lsMessage = "0";
            bool isnew = (bool)this.ViewState["isNew"];

            try
            {


                string TransNo = TxtNo.Text;
                // The number box must be filled even with automatic numbering, where Save stores
                // the generated number instead of this text.
                if (string.IsNullOrEmpty(TransNo)) { return "You have not specified 'No.'."; }

                //***********Checking of supplier Code *
                string SupplierCode = System.Text.RegularExpressions.Regex.Replace(SupplierCheckList.Text, "[-]", string.Empty);
                // Dashes are removed before the empty and inactive checks, and
                // ValidateInactiveAccCode returning "0" rejects the customer.
                if (string.IsNullOrEmpty(SupplierCode)) { return "You have not specified customer  code."; }
                string Active = bil.ValidateInactiveAccCode(company, SupplierCode);
                if (Active == "0") { return "You have specified an Inactive supplier."; }

                //***********Checking of Cost Center *
                string CostCenter = System.Text.RegularExpressions.Regex.Replace(CostOfCenterCheckList.Text, "[-]", string.Empty);
                // The header cost center and party code only need to be present; their values are
                // not looked up.
                if (string.IsNullOrEmpty(CostCenter)) { return "You have defined an invalid Cost Center"; }
                string PartyCode = SubLedgerCheckList.Text;
                if (string.IsNullOrEmpty(PartyCode)) { return "You have not defined Party Code "; }

                //***********Checking of Exchange rates are not null*
                if (CurrentTable == null)
                {
                    // Having no receipt lines at all fails here, with the same message as the
                    // empty-rate check that follows.
                    return "Exchange rate for should be greater than or equal to 0.";
                }
                // All five reporting-currency boxes need text. BindExchangeRateTab fills unused
                // slots with 0.00, which passes this check.
                if (txtCurrency1.Text == "" || txtCurrency2.Text == "" || txtCurrency3.Text == "" || txtCurrency4.Text == "" || txtCurrency5.Text == "")
                {
                    return "Exchange rate for should be greater than or equal to 0.";
                }

                // All five analysis codes must be filled.
                if (ANAS_CODE.Text == "" || ANAS2_CODE.Text == "" || ANAS3_CODE.Text == "" || ANAS4_CODE.Text == "" || ANAS5_CODE.Text == "")
                {
                    return "Analysis Cannot be Empty";
                }

              
                // Type "1" requires an invoice chosen in InvoiceGrid1 on the Sales Invoice tab.
                if (ddlType.SelectedValue == "1")
                {
                    string _Invoice = InvoiceGrid1.SelectedValues["IM_YEAR"].ToString();
                    if (_Invoice == "" || _Invoice == null)
                    {
                        return "You have not select any ACR Invoice";
                    }
                }

                #region RealPlayerV1
                decimal d;
                // Only the month of the receipt date is compared with the current period number,
                // and the year is not compared. Example: period 7 rejects a date in month 3 and
                // accepts one in month 7 or 12.
                d = UXUtilities.Curr_Per;
                string date1 = dtDate.SelectedDate.ToString();
                DateTime curDate2 = Convert.ToDateTime(date1);
                int result = curDate2.Month;
                if (result < d)
                {
                    return "Date must lie in current period";
                }

                #endregion

                #region RealPlayerV2
                    // Every other-transaction row needs a nonzero debit, a nonzero credit and an
                    // account code. Only the exact text "0" counts as zero, and TemplateColumn
                    // supplies the line number in the message.
                    if (TransactionDataTable != null)
                    {
                        if (TransactionDataTable.Rows.Count > 0)
                        {
                            foreach (DataRow item in TransactionDataTable.Rows)
                            {
                                string Sr1 = item["TemplateColumn"].ToString();
                                string DebitAmt1 = item["ROT_DR_AMT"].ToString();
                                string CreditAmt1 = item["ROT_CR_AMT"].ToString();
                                if (DebitAmt1 == "" || DebitAmt1 == null || DebitAmt1 == "0")
                                {
                                    return "Error:At Transaction Tab You have not specified Debit amount at line" + Sr1;
                                }
                                if (CreditAmt1 == "" || CreditAmt1 == null || CreditAmt1 == "0")
                                {
                                    return "Error:At Transaction Tab You have not specified Credit amount at line" + Sr1;
                                }

                                string ACODETRANS1 = item["ROT_ACC_CODE"].ToString();
                                if (ACODETRANS1 == "" || ACODETRANS1 == null)
                                { return "At Transaction Tab you have not specified A/C code at line" + Sr1; }

                                  
                            }
                        }
                    }

                    // Every receipt line needs an account code, an amount and a sub-ledger code;
                    // as above, only empty text or the exact text "0" is treated as missing.
                    if (CurrentTable != null)
                    {
                        if (CurrentTable.Rows.Count > 0)
                        {
                            foreach (DataRow item in CurrentTable.Rows)
                            {
                                string Sr = item["TemplateColumn"].ToString();
                                string Amt = item["RD_AMT"].ToString();

                                string ACODE = item["RD_ACC_CODE"].ToString();
                                string PARTYCODE = item["RD_PARTY_CODE"].ToString();
                                if (ACODE == "" || ACODE == null)
                                { return "At Receipt Tab you have not specified A/C code at line" + Sr; }
                                if (Amt == "" || Amt == null || Amt == "0")
                                {
                                    return "Error:At Receipt Tab You have not specified Amount at line" + Sr;
                                }
                                if (PARTYCODE == "" || PARTYCODE == null || PARTYCODE == "0")
                                {
                                    return "Error:At Receipt Tab You have not specified SubLedger at line" + Sr;
                                }

                               
                            }
                        }
                    }

                    #endregion
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

            // Still "0" here, whether all checks passed or one of them threw.
            return lsMessage;
        }

        #endregion
        #endregion

        #region Edit
        #region TopEdit_Click
        /// <summary>
        /// Opens the selected receipt by loading it into the form. When ValidateonEdit returns "0"
        /// changes are allowed; when the receipt is locked it is shown read-only together with its
        /// voucher tab.
        /// </summary>
        private void TopEdit_Click(object sender, EventArgs e)
        {
            // Set before loading because ValidateonEdit reads it and runs its checks only for an
            // existing receipt.
            ViewState["isNew"] = false;
            DataSet _dsPopulateFields = GetBilldetails();
            // Tables[0] holds the master rows returned by GetBilldetails.
            if (_dsPopulateFields.Tables[0].Rows.Count > 0)
            {
                string ls_msg = ValidateonEdit(_dsPopulateFields);
                if (ls_msg == "0")
                {
                    pnlList.Visible = false;
                    pnlNew.Visible = true;

                    // Editable case: the invoice tab stays disabled, the Analysis tab is shown,
                    // and Edit is disabled while New is enabled.
                    RadTab tab1 = rdStrip.FindTabByText("Sales Invoice");
                    tab1.Enabled = false;
                    RadTab TransTab = rdStrip.FindTabByText("Analysis");
                    TransTab.Visible = true;
                    TopControl.TopEditEnabled = false;
                    TopControl.TopNewEnabled = true;
                    lblError.Text = "";
                    BindVoucherType(_dsPopulateFields);
                }
                else
                {
                    // Locked case: the form and voucher are shown with the Voucher tab enabled;
                    // New is disabled and Edit stays enabled.
                    BindVoucherType(_dsPopulateFields);
                    pnlList.Visible = false;
                    pnlNew.Visible = true;
                    RadTab tb = rdStrip.FindTabByText("Voucher");
                    tb.Enabled = true;
                    TopControl.TopNewEnabled = false;
                    TopControl.TopEditEnabled = true;

                }
            }
            else
            {
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = "No Record Found!";
            }
        }
        #endregion

        #region ValidateonEdit
        /// <summary>
        /// Returns "1" when the receipt must not be changed, else "0". The checks run in order and
        /// stop at the first hit: a posted or verified tag, CheckifKnockoff, CheckifPurchase,
        /// wf_IsVchrKnockOffInGL, then a posted or verified voucher. An exception returns "0".
        /// </summary>
        private string ValidateonEdit(DataSet _dsPopulateFields)
        {
            try
            {
                bool isnew = (bool)this.ViewState["isNew"];
                if (!isnew)
                {

                    string sCompanyCode = _dsPopulateFields.Tables[0].Rows[0]["RM_CO_CODE"].ToString();
                    string sYear = _dsPopulateFields.Tables[0].Rows[0]["RM_YEAR"].ToString();
                    string sSiteCode = _dsPopulateFields.Tables[0].Rows[0]["RM_SITE_CODE"].ToString();
                    string sDocNo = _dsPopulateFields.Tables[0].Rows[0]["RM_NO"].ToString();
                    string pstTag = _dsPopulateFields.Tables[0].Rows[0]["RM_PST_TAG"].ToString();
                    string vereTag = _dsPopulateFields.Tables[0].Rows[0]["RM_VER_TAG"].ToString();
                    // RM_NO is used both as the document number and as the voucher number passed
                    // to isVoucherPosted.
                    string sVocNo = _dsPopulateFields.Tables[0].Rows[0]["RM_NO"].ToString();
                    string sVouchertype = _dsPopulateFields.Tables[0].Rows[0]["RM_VCHR_TYPE"].ToString();
                    decimal dPeriod = Convert.ToDecimal(_dsPopulateFields.Tables[0].Rows[0]["RM_PERIOD"]);
                    if (pstTag == "1" || vereTag == "1")
                    {
                        return "1";
                    }

                    bool result2 = bil.CheckifKnockoff(sCompanyCode, sSiteCode, sYear, dPeriod, sDocNo);
                    if (result2)
                    {
                        return "1";
                    }

                    bool Result3 = bil.CheckifPurchase(sCompanyCode, sSiteCode, sYear, dPeriod, sDocNo);
                    if (Result3)
                    {
                        return "1";
                    }
                    bool result4 = wf_IsVchrKnockOffInGL(sCompanyCode, sYear, dPeriod, sSiteCode, sVocNo, sDocNo);
                    if (result4)
                    {
                        return "1";
                    }
                    // This lookup uses the page's year and period fields, not the row's RM_YEAR
                    // and RM_PERIOD.
                    DataSet _dsSelectVoucher = (DataSet)bil.isVoucherPosted(sCompanyCode, sSiteCode, year, period, sVocNo, sVouchertype).GetMaster();
                    if (_dsSelectVoucher != null)
                    {
                       if (_dsSelectVoucher.Tables[0].Rows.Count > 0)
                        {
                            string Pst_Tag = _dsSelectVoucher.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                            string VerTag = _dsSelectVoucher.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                            if (Pst_Tag == "1" || VerTag == "1")
                            {
                                // A posted or verified voucher also disables Delete on the
                                // toolbar.
                                TopControl.TopDeleteEnabled = false;
                                return "1";

                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
            return "0";
        }
        #endregion

        #region wf_IsVchrKnockOffInGL
        /// <summary>
        /// Finds the voucher track for the receipt number and 181 and returns true when the voucher
        /// counts as locked: no dataset, an empty voucher type, TrackKnockOff reporting true, or
        /// GetReconciledEntriesCount above 0. No track rows, or an exception, gives false.
        /// </summary>
        private bool wf_IsVchrKnockOffInGL(string cmp, string yrr, decimal per, string site, String vchrno, string docno)
        {
            bool lbRet = false;
            try
            {
                decimal DocNo = 181;
                string Vchr_Type; string Vchr_No;
                // Here site is the parameter, while year and period are the page fields; the calls
                // that follow use the page's company rather than cmp.
                DataSet m_dataset = (DataSet)bil.GetVchrTrack(cmp, site, year, period, docno, DocNo).GetMaster();
                if (m_dataset != null)
                {
                    if (m_dataset.Tables[0].Rows.Count > 0)
                    {


                        Vchr_Type = m_dataset.Tables[0].Rows[0]["VT_VCHR_TYPE"].ToString();
                        Vchr_No = m_dataset.Tables[0].Rows[0]["VT_VCHR_NO"].ToString();
                        // The voucher type and number come from the first track row only, and an
                        // empty voucher type counts as locked.
                        if (string.IsNullOrEmpty(Vchr_Type))
                        {
                            return true;
                        }
                        bool result1 = bil.TrackKnockOff(company, year, period, Vchr_No, Vchr_Type);
                        if (result1)
                        {
                            return true;
                        }

                        int cnt = vchr.GetReconciledEntriesCount(company, Vchr_Type, year, period, Vchr_No);
                        if (cnt > 0)
                        {
                            return true;
                        }

                    }
                }
                else
                {
                    // A null result from the track lookup also counts as locked.
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

            return lbRet;
        }
        #endregion
         #region BindVoucherType
        /// <summary>
        /// Shows the Voucher tab with the stored voucher of the receipt in TxtNo, copies the stored
        /// exchange rates into the rate boxes, loads the other transactions, and locks the number
        /// and type fields. GetBilldetails must run first so that TxtNo and the AR_RECEIPTMST table
        /// are filled.
        /// </summary>
        private void BindVoucherType(DataSet _dsPopulateFields)
        {
            RadTab tab = rdStrip.FindTabByText("Voucher");
            tab.Visible = true;

            string Docno = TxtNo.Text;
            // The voucher master and lines are found by the receipt number and 181, the key Save
            // wrote into the voucher track.
            DataSet m_dataset = (DataSet)bil.GetVchrMstrQuery(UXUtilities.Curr_Per, UXUtilities.SiteCode,
                UXUtilities.CompanyCode, UXUtilities.Curr_Year, 181, Docno).GetMaster();


            // With no voucher master the voucher fields keep their previous values; when one is
            // found they are shown read-only.
            if (m_dataset.Tables[0].Rows.Count > 0)
            {
                txtVchrTyp.Text = m_dataset.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                txtVchrNo.Text = m_dataset.Tables[0].Rows[0]["VM_NO"].ToString();
                txtNarration.Text = m_dataset.Tables[0].Rows[0]["VM_DESC"].ToString();
                VchrDate.SelectedDate = Convert.ToDateTime(m_dataset.Tables[0].Rows[0]["VM_DT"].ToString());
                txtVchrTyp.Enabled = false;
                txtVchrNo.Enabled = false;
                txtNarration.Enabled = false;
                VchrDate.Enabled = false;
                chkautorev.Enabled = false;
                chkautorev.Checked = true;

            }
            DataSet m_dataset1 = (DataSet)bil.GetVchrDetailQuery(UXUtilities.Curr_Per, UXUtilities.SiteCode,
               UXUtilities.CompanyCode, UXUtilities.Curr_Year, 181, Docno).GetMaster();
            // Bound directly here; gv_Vch_NeedDataSource supplies an empty list if the grid later
            // asks for data.
            gv_Vch.DataSource = m_dataset1;
            gv_Vch.DataBind();
            gv_Vch.Enabled = false;


            // The stored rates replace whatever BindExchangeRateTab put in the boxes, and all five
            // boxes are enabled.
            if (_dsPopulateFields.Tables["AR_RECEIPTMST"].Rows.Count > 0)
            {
                txtCurrency1.Text = _dsPopulateFields.Tables["AR_RECEIPTMST"].Rows[0]["RM_EXCHRT_REPCURR1"].ToString();
                txtCurrency2.Text = _dsPopulateFields.Tables["AR_RECEIPTMST"].Rows[0]["RM_EXCHRT_REPCURR2"].ToString();
                txtCurrency3.Text = _dsPopulateFields.Tables["AR_RECEIPTMST"].Rows[0]["RM_EXCHRT_REPCURR3"].ToString();
                txtCurrency4.Text = _dsPopulateFields.Tables["AR_RECEIPTMST"].Rows[0]["RM_EXCHRT_REPCURR4"].ToString();
                txtCurrency5.Text = _dsPopulateFields.Tables["AR_RECEIPTMST"].Rows[0]["RM_EXCHRT_REPCURR5"].ToString();
                txtCurrency1.Enabled = true;
                txtCurrency2.Enabled = true;
                txtCurrency3.Enabled = true;
                txtCurrency4.Enabled = true;
                txtCurrency5.Enabled = true;
            }
            // Other-transaction rows are loaded with the rate type as an argument and become
            // TransactionDataTable.
            DataSet _ds = (DataSet)bil.GetTransaction(period, UXUtilities.SiteCode, company, year, Docno, type).GetMaster();
            if (_ds.Tables[0].Rows.Count > 0)
            {
                TransactionGrid.DataSource = _ds;
                TransactionDataTable = _ds.Tables[0];
                TransactionGrid.DataBind();
                TransactionGrid.Enabled = true;
                int i1 = 0;
                // TemplateColumn is added after binding and numbered 1..n in row order, which the
                // transaction grid handlers need to find each row by item index plus one.
                this.TransactionDataTable.Columns.Add(new DataColumn("TemplateColumn", typeof(string)));
                foreach (DataRow item in TransactionDataTable.Rows)
                {
                    string TempNo = item["TemplateColumn"].ToString();
                    i1 = i1 + 1;
                    item["TemplateColumn"] = Convert.ToString(i1);
                }
            }

            else
            {
                TransactionGrid.Enabled = true;
                TransactionGrid.DataSource = new string[] { };
                TransactionGrid.DataBind();
                TransactionGrid.Visible = true;
            }
            // The receipt number, type and voucher type cannot be changed while editing.
            TxtNo.Enabled = false;
            ddlType.Enabled = false;
            ddlVchrType.Enabled = false;
            
        }
        #endregion
        #region GetBilldetails
        /// <summary>
        /// Loads the receipt selected in gv_lstBills into the header fields and CurrentTable, and
        /// returns copies of its master and detail tables at indexes 0 and 1. With an empty list or
        /// no selection it shows a prompt and returns a DataSet with no tables.
        /// </summary>
        private DataSet GetBilldetails()
        {
            
            DataSet m_dataset = new DataSet();
             DataTable dtReceiptMstr = new DataTable("AP_BILLMST");
            DataTable dtVoucherMstr = new DataTable("GL_VCHRMASTER");

             DataSet dsBillItems = new DataSet();
             DataTable dtReceiptMaster = new DataTable("AR_RECEIPTMST");
            DataTable dtReceiptDetail = new DataTable("AR_RECEIPTDTL");
            try
            {
                // Grid_Bill is the list data BindGridList stored in Session; if it was never
                // stored the cast gives null, Tables throws and the catch reports it.
                DataSet _Item = (DataSet)Session["Grid_Bill"];
                if (_Item.Tables[0].Rows.Count == 0 || gv_lstBills.SelectedItems.Count == 0)
                {
                    lblMessage.Text = "Please Select Any Record";
                    lblMessage.ForeColor = Color.Red;
                    lblMessage.Visible = true;
                }
                else
                {
                    string BillNo = gv_lstBills.SelectedValues["RM_NO"].ToString();
                    // The master is read for the current company, site and year and the selected
                    // number, with 5 passed where GridPopulationCustomPaging passes the period.
                    m_dataset = (DataSet)bil.GetReceiptDetails(company, site, year, 5, BillNo).GetMaster();
                    if (m_dataset.Tables[0].Rows.Count > 0)
                    {

                        TxtNo.Text = m_dataset.Tables[0].Rows[0]["RM_NO"].ToString();
                        ddlType.SelectedValue = m_dataset.Tables[0].Rows[0]["RM_TYPE"].ToString();
                        SupplierCheckList.Text = m_dataset.Tables[0].Rows[0]["RM_CUST_CODE"].ToString();
                        BankCheckList.Text = m_dataset.Tables[0].Rows[0]["RM_BANK_CODE"].ToString();
                        CostOfCenterCheckList.Text = m_dataset.Tables[0].Rows[0]["RM_COSTCNTR_CODE"].ToString();
                        SubLedgerCheckList.Text = m_dataset.Tables[0].Rows[0]["RM_PARTY_CODE"].ToString();
                        TxtNarr.Text = m_dataset.Tables[0].Rows[0]["RM_NARR"].ToString();
                        ddlCurrency.SelectedValue = m_dataset.Tables[0].Rows[0]["RM_CURR_CODE"].ToString();
                        dtDate.SelectedDate = Convert.ToDateTime(m_dataset.Tables[0].Rows[0]["RM_DT"].ToString());
                        // The voucher type is selected only if the list contains it, because
                        // setting SelectedValue to a value missing from a bound list throws.
                        if (ddlVchrType.Items.FindByValue(m_dataset.Tables["AR_RECEIPTMST"].Rows[0]["RM_VCHR_TYPE"].ToString().Trim()) != null)
                        {
                            ddlVchrType.SelectedValue = m_dataset.Tables["AR_RECEIPTMST"].Rows[0]["RM_VCHR_TYPE"].ToString();
                        }

                    }
                    // The lines are read by receipt number and "2" for the current company, site,
                    // year and period.
                    DataSet _ds = (DataSet)bil.GetReceiptDetailsQuery(BillNo, "2", company, site, year, period).GetMaster();


                    if (_ds.Tables[0].Rows.Count > 0)
                    {

                        ListGrid.DataSource = _ds;
                        CurrentTable = _ds.Tables[0];
                        ListGrid.DataBind();
                        ListGrid.Enabled = true;

                        int i = 0;

                        // TemplateColumn is numbered 1..n after binding, and the receipt grid
                        // handlers find rows by item index plus one.
                        this.CurrentTable.Columns.Add(new DataColumn("TemplateColumn", typeof(string)));
                        foreach (DataRow item in CurrentTable.Rows)
                        {
                            string TempNo = item["TemplateColumn"].ToString();

                            i = i + 1;
                            item["TemplateColumn"] = Convert.ToString(i);
                        }

                    }
                    else
                    {
                        ListGrid.Enabled = true;

                        ListGrid.DataSource = new string[] { };

                        ListGrid.DataBind();
                        ListGrid.Visible = true;
                    }
                    dtReceiptMaster = m_dataset.Tables["AR_RECEIPTMST"];
                    dtReceiptDetail = _ds.Tables["AR_RECEIPTDTL"];

                    // Copies are added because a DataTable that already belongs to one DataSet
                    // cannot be added to another; the copies also keep later grid edits to
                    // CurrentTable out of the returned set.
                    dsBillItems.Tables.Add(dtReceiptMaster.Copy());
                    dsBillItems.Tables.Add(dtReceiptDetail.Copy());
                }
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

            return dsBillItems;


        }
        #endregion
        #endregion

        #region BindCurrency
        /// <summary>
        /// Loads every currency into _dsReportingCurrency and binds ddlCurrency with CR_CODE values
        /// and CR_TITLE texts. A failed or empty load leaves the dropdown as it was.
        /// </summary>
        private void BindCurrency()
        {
            try
            {
                _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddlCurrency.DataSource = _dsReportingCurrency;
                    ddlCurrency.DataValueField = "CR_CODE";
                    ddlCurrency.DataTextField = "CR_TITLE";
                    ddlCurrency.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region New
         /// <summary>
         /// Starts a new receipt: clears the lines, hides the Analysis tab and, if the user has
         /// voucher types, opens the entry panel with isNew set to true. LoadControl resets the
         /// form in either case.
         /// </summary>
         private void TopNew_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblError.Visible = false;
            this.CurrentTable = null;
            RadTab analysisTab = rdStrip.FindTabByText("Analysis");
            analysisTab.Visible = false;
            string lsValidation = ValidateonNew();
            if (lsValidation == "0")
            {

                pnlList.Visible = false;
                pnlNew.Visible = true;
                // Only this success path sets isNew; if the check fails, the flag keeps its
                // earlier value.
                this.ViewState["isNew"] = true;
                RadTab tab1 = rdStrip.FindTabByText("Sales Invoice");
                tab1.Enabled = false;
                TopControl.TopEditEnabled = false;
                TopControl.TopNewEnabled = true;
                lblError.Text = "";
            }

            else
            {
                if (lsValidation != null)
                    lblMessage.Text = lsValidation;
                imgsuccess.Visible = false;
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            // Runs even when ValidateonNew fails, so the form is still cleared.
            LoadControl();
        }

         /// <summary>
         /// Resets the entry panel: empty grids, a currency list and rates from _RptCurr, cleared
         /// header fields and today's date.
         /// </summary>
         private void LoadControl()
         {
             ListGrid.Enabled = true;

             ListGrid.DataSource = new string[] { };

             ListGrid.DataBind();
             ListGrid.Visible = true;
             TransactionGrid.Enabled = true;
             TransactionGrid.DataSource = new string[] { };
             TransactionGrid.DataBind();
             TransactionGrid.Visible = true;

             // Order matters here: BindExchangeRateTab uses the ddlCurrency selection made from
             // _RptCurr, and only afterwards does the parameterless BindCurrency rebind the list
             // from all currencies.
             BindCurrency(_RptCurr);
             BindExchangeRateTab(type, _RptCurr);

             TxtNo.Text = "";
             // Type "0" keeps the Sales Invoice tab disabled until ddlType changes.
             ddlType.SelectedValue = "0";
             SupplierCheckList.Text = "";
             BankCheckList.Text = "";
             CostOfCenterCheckList.Text = "";
             SubLedgerCheckList.Text = "";
             TxtNarr.Text = "";
             ChartOfAccountCheckList.Text = "";
             ChartOfAccountDebit.Text = "";
             dtDate.SelectedDate = System.DateTime.Now;
             BindVchrType();
             BindCurrency();
         }

         #region BindExchangeRateTab
         /// <summary>
         /// Binds ddlCurrency from the first table of the given set, using its CR_TITLE and CR_CODE
         /// columns. A null set throws, and the error is reported.
         /// </summary>
         private void BindCurrency(DataSet RptCurr)
         {
             try
             {
                 #region RealPlayerV1
                 if (RptCurr.Tables[0] != null && RptCurr.Tables[0].Rows.Count > 0)
                 {
                     ddlCurrency.DataSource = RptCurr.Tables[0];
                     ddlCurrency.DataTextField = RptCurr.Tables[0].Columns["CR_TITLE"].ToString();
                     ddlCurrency.DataValueField = RptCurr.Tables[0].Columns["CR_CODE"].ToString();
                     ddlCurrency.DataBind();
                 } 
                 #endregion

             }
             catch (Exception ex)
             {
                 ErrorLogger.AddError(ex);
                 lblError.Visible = true;
                 lblError.ForeColor = Color.Red;
                 lblError.Text = ex.Message;
             }
         }
         #endregion


         /// <summary>
         /// Returns a message when the current user has no voucher types for the company, else "0";
         /// an exception is logged and also returns "0".
         /// </summary>
         private string ValidateonNew()
         {
             #region Options

             string lsMsg = "0";

             #region GetVoucher
             try
             {
                 DataSet dsUser = new DataSet();
                 dsUser = (DataSet)_getvch.GetAllVoucherType(User, company).GetMaster();

                 if (dsUser == null)
                 {
                     return "No voucher allowed on this user";
                 }
                 if (dsUser.Tables[0].Rows.Count > 0)
                 {

                 }
                 else
                 {
                     return "No voucher allowed on this user";
                 }
             }

             catch (Exception ex)
             {
                 ErrorLogger.AddError(ex);
                 lblError.Visible = true;
                 lblError.ForeColor = Color.Red;
                 lblError.Text = ex.Message;
             }
             #endregion

             #endregion

             return lsMsg;
         }
         #endregion

        /// <summary>
        /// Receipt lines kept in ViewState across postbacks; null until SetInitalRowToGrid or
        /// GetBilldetails sets it, and set back to null by TopNew_Click. The columns follow
        /// SetInitalRowToGrid, with TemplateColumn as the 1-based line number.
        /// </summary>
        public DataTable CurrentTable
        {
            get
            {
                if (ViewState["CurrentTable"] != null)
                    return (DataTable)ViewState["CurrentTable"];
                else return null;
            }
            set
            {
                ViewState["CurrentTable"] = value;
            }
        }

         /// <summary>
         /// Other-transaction lines kept in ViewState; null until SetInitalRowToTransGrid or
         /// BindVoucherType sets it. TemplateColumn is the 1-based line number the grid handlers
         /// match on.
         /// </summary>
         public DataTable TransactionDataTable
        {
            get
            {
                if (ViewState["TransactionDataTable"] != null)
                    return (DataTable)ViewState["TransactionDataTable"];
                else return null;
            }
            set
            {
                ViewState["TransactionDataTable"] = value;
            }
        }

        #region BindExchangeRateTab
        /// <summary>
        /// Labels up to five reporting-currency slots from the GL_CURRRATE rows and fills each rate
        /// box for the selected currency, period-wise for type "1" and date-wise for type "2". With
        /// no stored rate, a slot gets "1" if its position matches the selected currency index and
        /// "0" otherwise. Slots beyond the available rows show ***Not Defined*** with 0.00, and the
        /// slot at the selected index is finally forced to "1".
        /// </summary>
        private void BindExchangeRateTab(string type, DataSet _dsReportingCurrency)
        {
            try
            {
                // A set without a GL_CURRRATE table makes this line throw, and the catch shows the
                // message.
                if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                {
                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 0)
                    {
                        // A slot is labelled only when its row has a CR_TITLE; with an empty title
                        // its label and box are left as they were.
                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString()))
                        {
                            lblCurrency1.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[0]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                // Each slot repeats the same rate query and reads its own column:
                                // CP_EXCH_RATEREP1 to 5 for period-wise rates, and
                                // CD_EXCH_RATEREP1 to 5 for date-wise rates.
                                DataSet _Dataset = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();

                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {

                                    // Rates are shown with two decimals, so 3.14159 becomes 3.14.
                                    txtCurrency1.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CP_EXCH_RATEREP1"]));
                                }
                                else
                                {
                                    // Fallback when no rate is stored: the first slot gets 1 when
                                    // the first currency is selected, and 0 otherwise.
                                    if (ddlCurrency.SelectedIndex == 0)
                                    {
                                        txtCurrency1.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency1.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {

                                DataSet _Dataset = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency1.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CD_EXCH_RATEREP1"]));
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 0)
                                    {
                                        txtCurrency1.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency1.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        lblCurrency1.Text = "***Not Defined***";
                        txtCurrency1.Text = "0.00";
                    }


                    // Slot 2 exists only when GL_CURRRATE has at least two rows; otherwise it is
                    // marked not defined, and unlike slots 3 to 5 its box stays enabled.
                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 1)
                    {


                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString()))
                        {
                            lblCurrency2.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[1]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                DataSet _Dataset = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();

                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {

                                    txtCurrency2.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CP_EXCH_RATEREP2"]));
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 1)
                                    {
                                        txtCurrency2.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency2.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                DataSet _Dataset = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency2.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CD_EXCH_RATEREP2"]));
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 1)
                                    {
                                        txtCurrency2.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency2.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        lblCurrency2.Text = "***Not Defined***";
                        txtCurrency2.Text = "0.00";
                    }

                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 2)
                    {

                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString()))
                        {
                            lblCurrency3.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[2]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                DataSet _Dataset = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();

                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {

                                    txtCurrency3.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CP_EXCH_RATEREP3"]));
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 2)
                                    {
                                        txtCurrency3.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency3.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                DataSet _Dataset = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency3.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CD_EXCH_RATEREP3"]));
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 2)
                                    {
                                        txtCurrency3.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency3.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        lblCurrency3.Text = "***Not Defined***";
                        txtCurrency3.Text = "0.00";
                        // A missing slot 3, 4 or 5 is also disabled.
                        txtCurrency3.Enabled = false;
                    }

                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 3)
                    {

                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString()))
                        {
                            lblCurrency4.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[3]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                DataSet _Dataset = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();

                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {

                                    txtCurrency4.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CP_EXCH_RATEREP4"]));
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 3)
                                    {
                                        txtCurrency4.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency4.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                DataSet _Dataset = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency4.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CD_EXCH_RATEREP4"]));
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 3)
                                    {
                                        txtCurrency4.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency4.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        lblCurrency4.Text = "***Not Defined***";
                        txtCurrency4.Text = "0.00";
                        txtCurrency4.Enabled = false;
                    }

                    if (_dsReportingCurrency.Tables["GL_CURRRATE"].Rows.Count > 4)
                    {

                        if (!string.IsNullOrEmpty(_dsReportingCurrency.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString()))
                        {
                            lblCurrency5.Text = _dsReportingCurrency.Tables["GL_CURRRATE"].Rows[4]["CR_TITLE"].ToString();
                            if (type == "1")
                            {
                                DataSet _Dataset = (DataSet)_bpw.GetFcRatePeriodandYearWise(ddlCurrency.SelectedValue, UXUtilities.Curr_Year.ToString(), UXUtilities.Curr_Per, UXUtilities.CompanyCode).GetMaster();

                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {

                                    txtCurrency5.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CP_EXCH_RATEREP5"]));
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 4)
                                    {
                                        txtCurrency5.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency5.Text = "0";
                                    }
                                }
                            }
                            else if (type == "2")
                            {
                                DataSet _Dataset = (DataSet)_bdw.GetFcRateDateWise(ddlCurrency.SelectedValue, dtDate.SelectedDate, UXUtilities.CompanyCode).GetMaster();
                                if (_Dataset.Tables[0].Rows.Count > 0)
                                {
                                    txtCurrency5.Text = (string.Format("{0:f2}", _Dataset.Tables[0].Rows[0]["CD_EXCH_RATEREP5"]));
                                }
                                else
                                {
                                    if (ddlCurrency.SelectedIndex == 4)
                                    {
                                        txtCurrency5.Text = "1";
                                    }
                                    else
                                    {
                                        txtCurrency5.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        lblCurrency5.Text = "***Not Defined***";
                        txtCurrency5.Text = "0.00";
                        txtCurrency5.Enabled = false;
                    }
                    // Applied after all lookups, so the slot at the selected currency's position
                    // ends as 1 even when a stored rate was found. Example: with the second
                    // currency selected, the second box shows 1.
                    if (ddlCurrency.SelectedIndex == 0)
                    {
                        txtCurrency1.Text = "1";
                    }
                    else if (ddlCurrency.SelectedIndex == 1)
                    {
                        txtCurrency2.Text = "1";
                    }
                    else if (ddlCurrency.SelectedIndex == 2)
                    {
                        txtCurrency3.Text = "1";
                    }
                    else if (ddlCurrency.SelectedIndex == 3)
                    {
                        txtCurrency4.Text = "1";
                    }
                    else if (ddlCurrency.SelectedIndex == 4)
                    {
                        txtCurrency5.Text = "1";
                    }
                }

                else
                {
                    // An empty GL_CURRRATE marks all five slots not defined with 0.00, which still
                    // passes the non-empty check in Validates.
                    lblCurrency1.Text = "***Not Defined***";
                    txtCurrency1.Text = "0.00";
                    lblCurrency2.Text = "***Not Defined***";
                    txtCurrency2.Text = "0.00";
                    lblCurrency3.Text = "***Not Defined***";
                    txtCurrency3.Text = "0.00";
                    lblCurrency4.Text = "***Not Defined***";
                    txtCurrency4.Text = "0.00";
                    lblCurrency5.Text = "***Not Defined***";
                    txtCurrency5.Text = "0.00";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region BindControl
        /// <summary>
        /// Sets today's date, binds the level list with All inserted first, and binds the
        /// document-type list for 181, filtered by the level selected at that point.
        /// </summary>
        private void BindControl()
        {   
            dtDate.SelectedDate = System.DateTime.Now;
            //*********Bind Status Level DropDown*****
            DataSet m_dataset = (DataSet)bil.GetBillLvl(181).GetMaster();
            ddlLevel.DataSource = m_dataset;
            ddlLevel.DataTextField = "DSV_VERLVL";
            ddlLevel.DataValueField = "DSV_VERLVL";
            ddlLevel.DataBind();
            // All is added after binding, so it is not part of the query result.
            ddlLevel.Items.Insert(0, new ListItem("All"));

            //****************Bind Doc Type***********

            string lslvel = ddlLevel.SelectedValue;
            DataSet n_dataset = (DataSet)bil.GetDocType(181, lslvel, company).GetMaster();
            ddlDocType.DataSource = n_dataset;
            ddlDocType.DataTextField = "DSD_DOCNAME";
            ddlDocType.DataValueField = "DSD_TYPE_CODE";
            ddlDocType.DataBind();
        }
        #endregion

        /// <summary>
        /// Binds the voucher types with VT_CODE values. Save uses the selected code for the voucher
        /// number lookup and as the voucher type of the track, master and lines.
        /// </summary>
        private void BindVchrType()
        {
            DataSet m_dataset = (DataSet)vt.GetAllVoucherType().GetMaster();
            ddlVchrType.DataSource = m_dataset;
            ddlVchrType.DataTextField = "VT_TITLE";
            ddlVchrType.DataValueField = "VT_CODE";
            ddlVchrType.DataBind();
        }
        /// <summary>
        /// Adds a line to the grid of the active tab; the tab index held in index decides which
        /// grid.
        /// </summary>
        protected void lnkAddDateWise_Click(object sender, ImageClickEventArgs e)
        {
            lblMessage.Text = string.Empty;
            imgerror.Visible = false;
            AddNewRowToGrid(index);
        }

        #region AddNewRowToGrid
        /// <summary>
        /// Appends one blank line to the grid of the tab given by index: 0 adds a receipt line to
        /// CurrentTable and 3 an other-transaction line to TransactionDataTable, and any other
        /// value adds nothing. A null table is created with its first line; a table with no rows is
        /// left unchanged.
        /// </summary>
        private void AddNewRowToGrid(int index)
        {
            try
            {
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;
                if (index == 0)
                {
                    DataRow drCurrentRow1 = null;
                    DataRow drCurrentRow2 = null;
                    if (CurrentTable != null)
                    {
                        if (CurrentTable.Rows.Count > 0)
                        {
                            // The new line number follows the count: with two lines the new one is
                            // 3, keeping TemplateColumn equal to grid position plus one.
                            int a = CurrentTable.Rows.Count;
                            drCurrentRow1 = CurrentTable.NewRow();
                            drCurrentRow1["TemplateColumn"] = a + 1;
                            // New lines take the receipt date as cheque date and, as narration,
                            // the txtNarration box, which BindVoucherType fills from the voucher's
                            // description.
                            drCurrentRow1["RD_CHQ_DATE"] = dtDate.SelectedDate;
                            drCurrentRow1["RD_ACC_CODE"] = "";
                            drCurrentRow1["RD_AMT"] = 0.00;
                            drCurrentRow1["RD_RCPT_TYPE"] = "";
                            drCurrentRow1["RD_WHT_RATE"] = 0.00;
                            drCurrentRow1["RD_TAX_AMT"] = 0.00;
                            drCurrentRow1["RD_NET_AMT"] = 0;
                            drCurrentRow1["RD_COSTCNTR_CODE"] = "";
                            drCurrentRow1["RD_NARR"] = txtNarration.Text;
                            drCurrentRow1["RD_PARTY_CODE"] = "";
                            CurrentTable.Rows.Add(drCurrentRow1);
                            ListGrid.DataSource = CurrentTable;
                            ListGrid.DataBind();
                        }
                    }
                    else
                    {
                        SetInitalRowToGrid();
                    }
                }
                if (index == 3)
                {
                    DataRow drCurrentRow2 = null;
                    if (TransactionDataTable != null)
                    {
                        if (TransactionDataTable.Rows.Count > 0)
                        {
                            // Same numbering rule as for receipt lines. The row needs the ROT and
                            // AS columns that SetInitalRowToTransGrid creates, and the catch
                            // reports any column the table lacks.
                            int i = TransactionDataTable.Rows.Count;
                            drCurrentRow2 = TransactionDataTable.NewRow();
                            drCurrentRow2["TemplateColumn"] = i + 1;
                            drCurrentRow2["ROT_SITE_CODE"] = UXUtilities.SiteCode;
                            drCurrentRow2["ROT_YEAR"] = UXUtilities.Curr_Year;
                            drCurrentRow2["ROT_PERIOD"] = UXUtilities.Curr_Per;
                            drCurrentRow2["ROT_NO"] = "";
                            drCurrentRow2["ROT_ACC_CODE"] = "";
                            drCurrentRow2["ROT_NARR"] = "";
                            drCurrentRow2["ROT_DR_AMT"] = 0.00;
                            drCurrentRow2["ROT_CR_AMT"] = 0.00;
                            drCurrentRow2["ROT_CC_CODE"] = "";
                            drCurrentRow2["ROT_PARTY_CODE"] = "";
                            drCurrentRow2["AS_CC_DESC"] = "";
                            drCurrentRow2["AS_PARTY_DESC"] = "";
                            drCurrentRow2["AS_ACC_DESC"] = "";
                            drCurrentRow2["ROT_RCPT_TYPE"] = "";
                            drCurrentRow2["ROT_SUPP_CODE"] = "";
                            drCurrentRow2["ROT_SUPP_TYPE"] = "";
                            drCurrentRow2["AS_SUPP_DESC"] = "";
                            TransactionDataTable.Rows.Add(drCurrentRow2);
                            TransactionGrid.DataSource = TransactionDataTable;
                            TransactionGrid.DataBind();
                        }
                    }
                    else
                    {
                        SetInitalRowToTransGrid();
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
        #endregion
        /// <summary>
        /// Creates TransactionDataTable afresh with its column set and one blank line, then binds
        /// the transaction grid.
        /// </summary>
        private void SetInitalRowToTransGrid()
        {
            try
            {
                // Clearing first means the check below always passes, so any earlier table is
                // replaced.
                TransactionDataTable = null;
                if (TransactionDataTable == null)
                {
                    DataTable dtCurrentTable = new DataTable();
                    DataRow drCurrentRow = null;
                    dtCurrentTable.Columns.Add(new DataColumn("TemplateColumn", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_SITE_CODE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_YEAR", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_PERIOD", typeof(Decimal)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_NO", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_TRANSNO", typeof(Decimal)));

                    dtCurrentTable.Columns.Add(new DataColumn("ROT_ACC_CODE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_NARR", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_DR_AMT", typeof(Decimal)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_CR_AMT", typeof(Decimal)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_CC_CODE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_PARTY_CODE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("AS_CC_DESC", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("AS_PARTY_DESC", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("AS_ACC_DESC", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_RCPT_TYPE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_SUPP_CODE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("ROT_SUPP_TYPE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("AS_SUPP_DESC", typeof(string)));
                    drCurrentRow = dtCurrentTable.NewRow();
                    // The first line is numbered 1, so lines added later by AddNewRowToGrid
                    // continue from 2.
                    drCurrentRow["TemplateColumn"] = 1;
                    if (dtCurrentTable.Columns.Contains("ROT_SITE_CODE")) drCurrentRow["ROT_SITE_CODE"] = UXUtilities.SiteCode;
                    if (dtCurrentTable.Columns.Contains("ROT_YEAR")) drCurrentRow["ROT_YEAR"] = UXUtilities.Curr_Year;
                    if (dtCurrentTable.Columns.Contains("ROT_PERIOD")) drCurrentRow["ROT_PERIOD"] = UXUtilities.Curr_Per;
                    if (dtCurrentTable.Columns.Contains("ROT_NO")) drCurrentRow["ROT_NO"] = "";
                    if (dtCurrentTable.Columns.Contains("ROT_ACC_CODE")) drCurrentRow["ROT_ACC_CODE"] = "";
                    if (dtCurrentTable.Columns.Contains("ROT_NARR")) drCurrentRow["ROT_NARR"] = "";
                    if (dtCurrentTable.Columns.Contains("ROT_DR_AMT")) drCurrentRow["ROT_DR_AMT"] = 0.00;
                    if (dtCurrentTable.Columns.Contains("ROT_CR_AMT")) drCurrentRow["ROT_CR_AMT"] = 0.00;
                    if (dtCurrentTable.Columns.Contains("ROT_CC_CODE")) drCurrentRow["ROT_CC_CODE"] = "";
                    if (dtCurrentTable.Columns.Contains("ROT_PARTY_CODE")) drCurrentRow["ROT_PARTY_CODE"] = "";
                    if (dtCurrentTable.Columns.Contains("AS_CC_DESC")) drCurrentRow["AS_CC_DESC"] = "";
                    if (dtCurrentTable.Columns.Contains("AS_PARTY_DESC")) drCurrentRow["AS_PARTY_DESC"] = "";
                    if (dtCurrentTable.Columns.Contains("AS_ACC_DESC")) drCurrentRow["AS_ACC_DESC"] = "";
                    if (dtCurrentTable.Columns.Contains("ROT_RCPT_TYPE")) drCurrentRow["ROT_RCPT_TYPE"] = "";
                    if (dtCurrentTable.Columns.Contains("ROT_SUPP_CODE")) drCurrentRow["ROT_SUPP_CODE"] = "";
                    if (dtCurrentTable.Columns.Contains("ROT_SUPP_TYPE")) drCurrentRow["ROT_SUPP_TYPE"] = "";
                    if (dtCurrentTable.Columns.Contains("AS_SUPP_DESC")) drCurrentRow["AS_SUPP_DESC"] = "";

                    dtCurrentTable.Rows.Add(drCurrentRow);
                    // Stored in ViewState before binding, so grid events in later requests work on
                    // the same rows.
                    TransactionDataTable = dtCurrentTable;
                    TransactionGrid.DataSource = TransactionDataTable;
                    TransactionGrid.DataBind();
                    TransactionGrid.Enabled = true;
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
        /// Creates CurrentTable afresh with the receipt-line columns and one blank line, then binds
        /// the receipt grid.
        /// </summary>
        private void SetInitalRowToGrid()
        {
            try
            {
                #region RealPlayerV1

                CurrentTable = null;
                if (CurrentTable == null)
                {
                    DataTable dtCurrentTable = new DataTable();
                    DataRow drCurrentRow = null;
                    dtCurrentTable.Columns.Add(new DataColumn("TemplateColumn", typeof(string)));
                    // The column types matter to Save, which converts RD_AMT, RD_WHT_RATE and
                    // RD_TAX_AMT to decimal and RD_CHQ_DATE to a date.
                    dtCurrentTable.Columns.Add(new DataColumn("RD_CHQ_DATE", typeof(DateTime)));
                    dtCurrentTable.Columns.Add(new DataColumn("RD_ACC_CODE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("RD_AMT", typeof(decimal)));
                    dtCurrentTable.Columns.Add(new DataColumn("RD_RCPT_TYPE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("RD_WHT_RATE", typeof(decimal)));
                    dtCurrentTable.Columns.Add(new DataColumn("RD_TAX_AMT", typeof(decimal)));
                    dtCurrentTable.Columns.Add(new DataColumn("RD_COSTCNTR_CODE", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("RD_NARR", typeof(string)));
                    dtCurrentTable.Columns.Add(new DataColumn("RD_NET_AMT", typeof(decimal)));
                    dtCurrentTable.Columns.Add(new DataColumn("RD_PARTY_CODE", typeof(string)));

                    drCurrentRow = dtCurrentTable.NewRow();
                    // Numbered 1; AddNewRowToGrid numbers each later line as the row count plus
                    // one.
                    drCurrentRow["TemplateColumn"] = 1;
                    if (dtCurrentTable.Columns.Contains("RD_CHQ_DATE")) drCurrentRow["RD_CHQ_DATE"] = dtDate.SelectedDate;
                    if (dtCurrentTable.Columns.Contains("RD_ACC_CODE")) drCurrentRow["RD_ACC_CODE"] = "";
                    if (dtCurrentTable.Columns.Contains("RD_AMT")) drCurrentRow["RD_AMT"] = 0.00;
                    if (dtCurrentTable.Columns.Contains("RD_RCPT_TYPE")) drCurrentRow["RD_RCPT_TYPE"] = "";
                    if (dtCurrentTable.Columns.Contains("RD_WHT_RATE")) drCurrentRow["RD_WHT_RATE"] = 0;
                    if (dtCurrentTable.Columns.Contains("RD_TAX_AMT")) drCurrentRow["RD_TAX_AMT"] = 0.00;
                    if (dtCurrentTable.Columns.Contains("RD_NET_AMT")) drCurrentRow["RD_NET_AMT"] = 0;
                    if (dtCurrentTable.Columns.Contains("RD_COSTCNTR_CODE")) drCurrentRow["RD_COSTCNTR_CODE"] = "";
                    // The first line takes its narration from txtNarration, as later lines do.
                    if (dtCurrentTable.Columns.Contains("RD_NARR")) drCurrentRow["RD_NARR"] = txtNarration.Text;
                    if (dtCurrentTable.Columns.Contains("RD_PARTY_CODE")) drCurrentRow["RD_PARTY_CODE"] = "";

                    dtCurrentTable.Rows.Add(drCurrentRow);

                    CurrentTable = dtCurrentTable;
                    ListGrid.DataSource = CurrentTable;
                    ListGrid.DataBind();
                    ListGrid.Enabled = true;

                } 
                #endregion
            }

            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

        }

        #region ListGrid_ItemCommand
        /// <summary>
        /// Handles the row delete button of the receipt grid: the row at the item's index is
        /// removed when its RD_ACC_CODE contains the account text shown in that row, and the grid
        /// is then rebound.
        /// </summary>
        protected void ListGrid_ItemCommand(object sender, GridCommandEventArgs e)
        {
            try
            {
                ListGrid.Enabled = false;

                int i = 0;
                if (e.CommandName.Equals("DeleteGridAccount"))
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    ChartOfAccountCheckList ACodeTextbox = (ChartOfAccountCheckList)item.FindControl("ChartOfAccountCheckList1");
                    Label Number = (Label)item.FindControl("numberLabel");
                    string DelAccount = ACodeTextbox.Text;
                    DataTable dtCurrentTable = new DataTable();
                    if (CurrentTable == null)
                    {

                        DataSet m_Dataset = null;
                        if (m_Dataset.Tables[0].Rows.Count > 0)
                        {
                            dtCurrentTable = m_Dataset.Tables[0];
                        }
                        else
                        {
                            dtCurrentTable = null;
                        }
                    }
                    else
                    {
                        dtCurrentTable = this.CurrentTable;
                        // Contains is a substring test, and an empty account text is contained in
                        // every code, so a row with no account picked is always removed.
                        if (dtCurrentTable.Rows[item.ItemIndex]["RD_ACC_CODE"].ToString().Contains(DelAccount))
                        {
                            dtCurrentTable.Rows.RemoveAt(item.ItemIndex);
                            i = 1;
                        }

                        // Only a removal rebinds the grid and stores the table back in ViewState.
                        if (i == 1)
                        {
                            ListGrid.DataSource = dtCurrentTable;
                            ListGrid.DataBind();

                            CurrentTable = dtCurrentTable;

                            Utilities.SetMessage(lblMessage, " ", MessageType.Error);
                            imgsuccess.Visible = false;
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                        }
                    }



                }
                ListGrid.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region CAD_CODE_TextChanged
        /// <summary>
        /// When an account is picked in a receipt line, writes the picker's Coa_Maskfree value into
        /// RD_ACC_CODE of that line.
        /// </summary>
        protected void CAD_CODE_TextChanged(object sender, EventArgs e)
        {
            #region options
            ChartOfAccountCheckList objSelect = sender as ChartOfAccountCheckList;
            string code = objSelect.Coa_Maskfree;
            string title = objSelect.Coa_title;
            try
            {

                ListGrid.Enabled = false;

                // NamingContainer gives the grid row holding the picker, and that row's ItemIndex,
                // not the DataSetIndex read next, selects the line.
                GridDataItem item = (GridDataItem)objSelect.NamingContainer;
                int rowindex = ((GridItem)objSelect.BindingContainer).DataSetIndex;


                if (CurrentTable != null)
                {
                    // The line is found by TemplateColumn equal to item index plus one: the third
                    // grid row, index 2, matches TemplateColumn 3.
                    index = item.ItemIndex;
                    int innerIndex = index + 1;
                    var rows = CurrentTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        dr["RD_ACC_CODE"] = code;
                        // AcceptChanges followed by SetModified leaves the row marked Modified,
                        // with the new value as both its current and original version.
                        CurrentTable.AcceptChanges();
                        dr.SetModified();
                        ListGrid.DataSource = CurrentTable;
                        ListGrid.DataBind();
                    }
                }
                ListGrid.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            #endregion
        }
        #endregion

        #region ListGrid_ItemDataBound
        /// <summary>
        /// For each data row of the receipt grid: binds the WHT type list, then restores the
        /// account, WHT type, cost center and sub-ledger from CurrentTable at the same index. It
        /// also adds the row's amount and net amount to the totals written into the footer.
        /// </summary>
        protected void ListGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                #region Options

                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    ListGrid.Enabled = false;

                    RadComboBox ddlWhtType = (RadComboBox)item.FindControl("ddlWhtType");
                    TextBox TxtWHT = (TextBox)item.FindControl("TxtWHT");
                    UserControls.CheckLists.ChartOfAccountCheckList txtChart = e.Item.FindControl("ChartOfAccountCheckList1") as UserControls.CheckLists.ChartOfAccountCheckList;
                    UserControls.CheckLists.ChartOfAccountCheckList txtWhtAcc = e.Item.FindControl("txtWhtAcc") as UserControls.CheckLists.ChartOfAccountCheckList;
                    UserControls.CheckLists.CostOfCenterCheckList txtCcCustomer = (CostOfCenterCheckList)item.FindControl("CC_CODE");
                    UserControls.CheckLists.SubLedgerCheckList txtSlCode = (SubLedgerCheckList)item.FindControl("SL_CODE");
                    TextBox TxtNetAmt = (TextBox)item.FindControl("txtNetAmt");
                    TextBox TxtAmt = (TextBox)item.FindControl("txtAmt");

                    //**********Bind Wht Type*************
                    DataSet wht_dataset = (DataSet)vchr.GetSupplierWhtType().GetMaster();
                    // The WHT type list is queried once for every bound row.
                    if (wht_dataset.Tables[0] != null)
                    {
                        if (wht_dataset.Tables[0].Rows.Count > 0)
                        {
                            ddlWhtType.DataSource = wht_dataset.Tables[0];
                            ddlWhtType.DataTextField = wht_dataset.Tables[0].Columns["ST_DESC"].ToString();
                            ddlWhtType.DataValueField = wht_dataset.Tables[0].Columns["ST_CODE"].ToString();
                            ddlWhtType.DataBind();
                        }
                    }


                    // CurrentTable must be set whenever the grid binds data rows; a null table
                    // makes this line throw and the catch reports it.
                    if (CurrentTable.Rows.Count > 0)
                    {
                        // Guards against an item index equal to the row count; lower indexes are
                        // read from the table directly.
                        if (e.Item.ItemIndex != CurrentTable.Rows.Count)
                        {
                            string str = CurrentTable.Rows[e.Item.ItemIndex]["RD_ACC_CODE"].ToString();
                            string str3 = CurrentTable.Rows[item.ItemIndex]["RD_RCPT_TYPE"].ToString();
                            string str4 = CurrentTable.Rows[item.ItemIndex]["RD_COSTCNTR_CODE"].ToString();
                            string str5 = CurrentTable.Rows[item.ItemIndex]["RD_PARTY_CODE"].ToString();
                            if (!string.IsNullOrEmpty(str))
                            {
                                txtChart.Text = str;
                                // The same account code is shown in both the account picker and
                                // the WHT account picker of the row.
                                txtWhtAcc.Text = str;
                            }

                            if (!string.IsNullOrEmpty(str3))
                            {
                                ddlWhtType.SelectedValue = str3;
                            }

                            if (!string.IsNullOrEmpty(str4))
                            {
                                txtCcCustomer.Text = str4;
                            }
                            if (!string.IsNullOrEmpty(str5))
                            {
                                txtSlCode.Text = str5;
                            }
                        }


                        string str6 = CurrentTable.Rows[e.Item.ItemIndex]["RD_AMT"].ToString();
                        if (str6 != "")
                        { 
                            TxtAmt.Text = str6;
                            // Running sums: rows of 1000 and 250 make the amount footer read 1250.
                            AmountTotal = AmountTotal + Convert.ToDecimal(str6);
                        }



                        string str7 = CurrentTable.Rows[e.Item.ItemIndex]["RD_NET_AMT"].ToString();
                        if (str7 != "")
                        {
                            TxtNetAmt.Text = str7;
                            NetTotal = NetTotal + Convert.ToDecimal(str7);
                        }
                    }
                    ListGrid.Enabled = true;
                }
                // Runs on every bound item, writing the totals accumulated so far into the footer
                // labels.
                foreach (GridItem item1 in ListGrid.MasterTableView.GetItems(GridItemType.Footer))
                
                {
                    
                    GridFooterItem footeritem = (GridFooterItem)item1;
                    Label Label2 = (Label)footeritem["RD_AMT"].FindControl("TotalAmountt");
                    Label2.Text = AmountTotal.ToString();
                    Label Label3 = (Label)footeritem["RD_NET_AMT"].FindControl("TotalNetAmount");
                    Label3.Text = NetTotal.ToString();
                }
                #endregion
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region ddlType_SelectedIndexChanged
        /// <summary>
        /// Changing the receipt type to any value other than "0" enables the Sales Invoice tab and
        /// loads invoices.
        /// </summary>
        protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableInvoiceGrid();
        }
        #endregion

        #region EnableInvoiceGrid
        private void EnableInvoiceGrid()
        {
            RadTab tab2 = rdStrip.FindTabByText("Sales Invoice");

            if (ddlType.SelectedValue == "0")
            {
                tab2.Enabled = false;
            }
            else
            {

                tab2.Enabled = true;
                BindInvoiceGrid();
            }
        }
        #endregion

        #region BindInvoiceGrid
        /// <summary>
        /// Invoices are read for the customer code as shown in SupplierCheckList, dashes included,
        /// and for the selected currency.
        /// </summary>
        private void BindInvoiceGrid()
        {
            DataSet _Dataset = (DataSet)bil.GetInvoiceGrid1(SupplierCheckList.Text, "", UXUtilities.CompanyCode,ddlCurrency.SelectedValue,UXUtilities.Curr_Year,UXUtilities.Curr_Per).GetMaster();
            InvoiceGrid1.DataSource = _Dataset;
            InvoiceGrid1.DataBind();
        }
        #endregion

        #region lnkAddtransaction
        /// <summary>
        /// Same as the date-wise add button: the active tab decides which grid gets the new line.
        /// </summary>
        protected void lnkAddtransaction_Click(object sender, ImageClickEventArgs e)
        {

            lblMessage.Text = string.Empty;
            imgerror.Visible = false;
            AddNewRowToGrid(index);
        }
        #endregion
        #region GridPopulationCustomPagingDocWise
        /// <summary>
        /// Loads records for one document type. The number used is the current filter value of the
        /// list grid column whose unique name is passed in bm_no. The result is stored in
        /// _dsGetRecords and returned, and custom paging is switched on for the list grid.
        /// </summary>
        private DataSet GridPopulationCustomPagingDocWise(string bm_no,string doctype)
        {
            #region options
            try
            {

                IEnvelope aspEnv = new Envelope();
                RadGrid grd = gv_lstBills;
                // bm_no is replaced: on entry it names a column, and after this line it holds that
                // column's filter text.
                bm_no = grd.MasterTableView.Columns.FindByUniqueName(bm_no).CurrentFilterValue;
                int currentPageIndex = grd.CurrentPageIndex;
                int pagesize = grd.PageSize;
                _dsGetRecords = (DataSet)bil.GetDetailsDocWise(bm_no, company, site, year, period, doctype).GetMaster();




                grd.AllowPaging = true;
                grd.AllowCustomPaging = true;




            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            #endregion

            return _dsGetRecords;
        }
        #endregion
        #region txtWHTAmt_TextChanged
        /// <summary>
        /// When the tax amount of a receipt line is typed, stores it and the net amount (the amount
        /// box minus the tax) in that line. Example: amount 1000 and tax 50 give net 950.
        /// </summary>
        protected void txtWHTAmt_TextChanged(object sender, EventArgs e)
        {
            #region Options
            try
            {
                ListGrid.Enabled = true;
                TextBox TxtCredit = (TextBox)sender;

                // The tax must be a whole number; text such as 12.5 fails Convert.ToInt32 and the
                // catch reports it.
                int iCredit = Convert.ToInt32(TxtCredit.Text);
                if (CurrentTable != null)
                {
                    GridDataItem item = (GridDataItem)TxtCredit.NamingContainer;
                    TextBox TxtAmt = (TextBox)item.FindControl("txtAmt");
                    decimal iAmount = Convert.ToDecimal(TxtAmt.Text);
                    decimal iNetamt = iAmount - iCredit;
                    index = item.ItemIndex;
                    int innerIndex = index + 1;
                    var rows = CurrentTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        dr["RD_NET_AMT"] = iNetamt;
                        dr["RD_TAX_AMT"] = iCredit;

                        CurrentTable.AcceptChanges();
                        dr.SetModified();
                        ListGrid.DataSource = CurrentTable;
                        ListGrid.DataBind();
                    }
                }
                ListGrid.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            #endregion
        }
        #endregion
        #region CC_CODE_setvalue
        /// <summary>
        /// Writes the picked cost-center code into RD_COSTCNTR_CODE of the line at item index plus
        /// one.
        /// </summary>
        protected void CC_CODE_setvalue(object sender, EventArgs e)
        {
            #region Options
            UserControls.CheckLists.CostOfCenterCheckList objSelect = sender as UserControls.CheckLists.CostOfCenterCheckList;
            string code = objSelect.Coa_code;
            string title = objSelect.Coa_title;
            try
            {

                ListGrid.Enabled = false;
                GridDataItem item = (GridDataItem)objSelect.NamingContainer;

                int rowindex = ((GridItem)objSelect.BindingContainer).DataSetIndex;


                if (CurrentTable != null)
                {
                    index = item.ItemIndex;
                    int innerIndex = index + 1;
                    var rows = CurrentTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        dr["RD_COSTCNTR_CODE"] = code;
                        CurrentTable.AcceptChanges();
                        dr.SetModified();
                        ListGrid.DataSource = CurrentTable;
                        ListGrid.DataBind();
                    }
                }
                ListGrid.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }

            #endregion
        }
        #endregion

        #region SL_CODE_setvalue
        /// <summary>
        /// Writes the picked sub-ledger code into RD_PARTY_CODE of the line at item index plus one;
        /// Validates requires this value on every line.
        /// </summary>
        protected void SL_CODE_setvalue(object sender, EventArgs e)
        {
            SubLedgerCheckList objSelect = sender as SubLedgerCheckList;
            string code = objSelect.Code;

            try
            {
                #region Options
                ListGrid.Enabled = false;
                GridDataItem item = (GridDataItem)objSelect.NamingContainer;
                int rowindex = ((GridItem)objSelect.BindingContainer).DataSetIndex;
                if (CurrentTable != null)
                {
                    index = item.ItemIndex;
                    int innerIndex = index + 1;
                    var rows = CurrentTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        dr["RD_PARTY_CODE"] = code;
                        CurrentTable.AcceptChanges();
                        dr.SetModified();
                        ListGrid.DataSource = CurrentTable;
                        ListGrid.DataBind();
                    }
                }
                ListGrid.Enabled = true;
                #endregion
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region TransactionGrid_ItemCommand
        /// <summary>
        /// Handles the row delete button of the transaction grid with the same rule as the receipt
        /// grid: the row is removed when its ROT_ACC_CODE contains the row's account text, and an
        /// empty text matches any code.
        /// </summary>
        protected void TransactionGrid_ItemCommand(object sender, GridCommandEventArgs e)
        {
            #region options
            try
            {
                TransactionGrid.Enabled = false;

                int i = 0;
                if (e.CommandName.Equals("DeleteAccount"))
                {
                    GridDataItem item = (GridDataItem)e.Item;

                    ChartOfAccountCheckList ACodeTextbox = (ChartOfAccountCheckList)item.FindControl("ChartOfAccountCheckList1");
                    Label Number = (Label)item.FindControl("numberLabel");
                    string DelAccount = ACodeTextbox.Text;
                    // This local hides the CurrentTable property and here holds the transaction
                    // lines.
                    DataTable CurrentTable = new DataTable();
                    if (TransactionDataTable == null)
                    {

                        DataSet m_Dataset = null;
                        if (m_Dataset.Tables[0].Rows.Count > 0)
                        {
                            CurrentTable = m_Dataset.Tables[0];
                        }
                        else
                        {
                            CurrentTable = null;
                        }
                    }
                    else
                    {
                        CurrentTable = this.TransactionDataTable;
                        if (CurrentTable.Rows[item.ItemIndex]["ROT_ACC_CODE"].ToString().Contains(DelAccount))
                        {
                            CurrentTable.Rows.RemoveAt(item.ItemIndex);
                            i = 1;
                        }

                        if (i == 1)
                        {
                            TransactionGrid.DataSource = CurrentTable;
                            TransactionGrid.DataBind();
                            TransactionDataTable = CurrentTable;

                            Utilities.SetMessage(lblMessage, "", MessageType.Error);
                            imgsuccess.Visible = false;
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                        }
                    }




                }
                TransactionGrid.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            #endregion
        }
        #endregion
        #region TransactionGrid_ItemDataBound
        /// <summary>
        /// For each data row of the transaction grid: hooks AccTitle_TextChanged to the row's
        /// account picker when the row has an account, restores the cost center and sub-ledger, and
        /// adds the debit and credit amounts to the footer totals.
        /// </summary>
        protected void TransactionGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                #region Options

                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    TransactionGrid.Enabled = false;

                    TextBox TxtWHT = (TextBox)item.FindControl("TxtWHT");
                    UserControls.CheckLists.ChartOfAccountCheckList txtChart = e.Item.FindControl("ChartOfAccountCheckList1") as UserControls.CheckLists.ChartOfAccountCheckList;
                    UserControls.CheckLists.CostOfCenterCheckList txtCcCustomer = (CostOfCenterCheckList)item.FindControl("CC_CODE");
                    TextBox TxtDbAmt = (TextBox)item.FindControl("txtDebit");
                    TextBox TxtCreditAmt = (TextBox)item.FindControl("txtCredit");

                    UserControls.CheckLists.SubLedgerCheckList txtSlCode = (SubLedgerCheckList)item.FindControl("SL_CODE");
                    TextBox TxtAmt = (TextBox)item.FindControl("txtAcc");
                    if (TransactionDataTable.Rows.Count > 0)
                    {
                        if (e.Item.ItemIndex != TransactionDataTable.Rows.Count)
                        {
                            string str = TransactionDataTable.Rows[e.Item.ItemIndex]["ROT_ACC_CODE"].ToString();
                            string str3 = TransactionDataTable.Rows[item.ItemIndex]["ROT_CC_CODE"].ToString();
                            string str4 = TransactionDataTable.Rows[item.ItemIndex]["ROT_PARTY_CODE"].ToString();
                            string str5 = TransactionDataTable.Rows[item.ItemIndex]["AS_ACC_DESC"].ToString();
                            if (!string.IsNullOrEmpty(str))
                            {
                                // The handler is attached only while the grid is data-bound, and
                                // only for rows that already have an account code.
                                txtChart.setvalue += new EventHandler(AccTitle_TextChanged);
                            }

                            if (!string.IsNullOrEmpty(str3))
                            {
                                txtCcCustomer.Text = str3;
                            }
                            if (!string.IsNullOrEmpty(str4))
                            {
                                txtSlCode.Text = str4;
                            }
                        }

                        string str6 = TransactionDataTable.Rows[e.Item.ItemIndex]["ROT_DR_AMT"].ToString();
                        if (str6 != "")
                        { 
                            TxtDbAmt.Text = str6;
                            // Example: debits of 500 and 300 make the debit footer read 800.
                            DebitTotal = DebitTotal + Convert.ToDecimal(str6);
                        }



                        string str7 = TransactionDataTable.Rows[e.Item.ItemIndex]["ROT_CR_AMT"].ToString();
                        if (str7 != "")
                        {
                            TxtCreditAmt.Text = str7;
                            CreditTotal = CreditTotal + Convert.ToDecimal(str7);
                        }
                    }
                    TransactionGrid.Enabled = true;
                }
                foreach (GridItem item1 in TransactionGrid.MasterTableView.GetItems(GridItemType.Footer))
                
                {
                    
                    GridFooterItem footeritem = (GridFooterItem)item1;
                    Label Label2 = (Label)footeritem["ROT_DR_AMT"].FindControl("totalDebit");
                    Label2.Text = DebitTotal.ToString();
                    Label Label3 = (Label)footeritem["ROT_CR_AMT"].FindControl("totalCredit");
                    Label3.Text = CreditTotal.ToString();
                }
                #endregion
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion

        #region AccTitle_TextChanged

        /// <summary>
        /// When an account is picked in a transaction row, shows its title in the row's txtAcc box
        /// and stores code and title in TransactionDataTable through UpdateGrid. Errors here are
        /// only logged.
        /// </summary>
        private void AccTitle_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ChartOfAccountCheckList objSelect = sender as ChartOfAccountCheckList;
                string code = objSelect.Coa_Maskfree;
                string title = objSelect.Coa_title;
                GridDataItem item = (GridDataItem)objSelect.NamingContainer; 
                TextBox TxtAmt = (TextBox)item.FindControl("txtAcc");
                TxtAmt.Text = title;
                // DataSetIndex is the row's position in the bound data; UpdateGrid adds 1 to it to
                // match TemplateColumn.
                int rowindex = ((GridItem)objSelect.BindingContainer).DataSetIndex;
                UpdateGrid(code, title, rowindex, "txtAcc");
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }
        #endregion
        #region UpdateGrid
        /// <summary>
        /// When textbx is txtAcc, writes code and title into ROT_ACC_CODE and AS_ACC_DESC of the
        /// transaction row numbered rowindex plus one, rebinds the grid and selects that row again.
        /// Any other textbx value only rebinds.
        /// </summary>
        private void UpdateGrid(string code, string title, int rowindex, string textbx)
        {
            try
            {
                int innerIndex = rowindex + 1;
                if (TransactionDataTable != null)
                {
                    var rows = TransactionDataTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        if (textbx == "txtAcc")
                        {
                            dr["ROT_ACC_CODE"] = code;
                            dr["AS_ACC_DESC"] = title;
                        }
                        TransactionDataTable.AcceptChanges();
                        dr.SetModified();
                        TransactionGrid.DataSource = TransactionDataTable;
                        TransactionGrid.DataBind();
                        // Reselects the row after the rebind; an index outside the grid's items
                        // throws and is only logged.
                        TransactionGrid.MasterTableView.Items[rowindex].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        #endregion

        #region ddlWhtType_SelectedIndexChanged
        /// <summary>
        /// When a WHT type is chosen in a receipt line, looks up its rate, shows it in the row's
        /// TxtWHT box, and stores the rate and the type (as RD_RCPT_TYPE) in the line. The tax and
        /// net amounts are left unchanged; txtAmt_TextChanged and TxtWHT_TextChanged recompute
        /// them.
        /// </summary>
        protected void ddlWhtType_SelectedIndexChanged(object sender, RadComboBoxSelectedIndexChangedEventArgs e)
        {
            #region Options
            try
            {
                ListGrid.Enabled = true;
                RadComboBox ddlWhtType = (RadComboBox)sender;
                String val = ddlWhtType.SelectedValue;
                if (CurrentTable != null)
                {
                    GridDataItem item = (GridDataItem)ddlWhtType.NamingContainer;
                    TextBox TxtWHT = (TextBox)item.FindControl("TxtWHT");
                    index = item.ItemIndex;
                    int innerIndex = index + 1;
                    var rows = CurrentTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        // The first rate row is used; a type with no rate row makes Rows[0] throw
                        // and the catch reports it.
                        DataSet whtrate_dataset = (DataSet)vchr.GetSupplierWhtRate(ddlWhtType.SelectedValue).GetMaster();
                        TxtWHT.Text = whtrate_dataset.Tables[0].Rows[0]["ST_WHT_RATE"].ToString();
                        dr["RD_WHT_RATE"] = Convert.ToDecimal(TxtWHT.Text);
                        dr["RD_RCPT_TYPE"] = val;
                        CurrentTable.AcceptChanges();
                        dr.SetModified();
                        ListGrid.DataSource = CurrentTable;
                        ListGrid.DataBind();
                    }
                }
                ListGrid.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            #endregion

        }
        #endregion

        #region txtAmt_TextChanged
        /// <summary>
        /// When a line amount is typed, computes the tax from the row's WHT rate and stores amount,
        /// tax, rate and net in the line. The arithmetic is done on whole numbers.
        /// </summary>
        protected void txtAmt_TextChanged(object sender, EventArgs e)
        {
            #region option
            try
            {
                ListGrid.Enabled = true;
                TextBox TxtCredit = (TextBox)sender;

                // The amount must be a whole number and TxtWHT must hold a number, so a WHT type
                // should be chosen first; otherwise a conversion throws and the catch reports it.
                int iCredit = Convert.ToInt32(TxtCredit.Text);
                if (CurrentTable != null)
                {

                    GridDataItem item = (GridDataItem)TxtCredit.NamingContainer;
                    TextBox TxtWHT = (TextBox)item.FindControl("TxtWHT");
                    TextBox TxtAmt = (TextBox)item.FindControl("txtWHTAmt");
                    TextBox TxtNetAmt = (TextBox)item.FindControl("txtNetAmt");
                    decimal indexamt = Convert.ToDecimal(TxtWHT.Text);
                    // Convert.ToInt32 rounds the rate to the nearest whole number, with halves
                    // going to even, and the division truncates. Example: amount 1250 at rate 4.5
                    // uses 4, giving tax 1250 * 4 / 100 = 50 and net 1200; amount 999 at rate 4
                    // gives tax 39.
                    var rmwhtamt = Convert.ToInt32(iCredit) * Convert.ToInt32(indexamt) / 100;
                    TxtAmt.Text = Convert.ToString(rmwhtamt) ;
                    decimal iNetamt = iCredit - Convert.ToInt32(TxtAmt.Text);
                    index = item.ItemIndex;
                    int innerIndex = index + 1;
                    var rows = CurrentTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        dr["RD_TAX_AMT"] = Convert.ToDecimal(rmwhtamt);
                        dr["RD_AMT"] = iCredit;
                        // The rate stored is the decimal value from the box, not the rounded value
                        // used in the calculation above.
                        dr["RD_WHT_RATE"] = indexamt;
                        dr["RD_NET_AMT"] = iNetamt;
                        CurrentTable.AcceptChanges();
                        dr.SetModified();
                        ListGrid.DataSource = CurrentTable;
                        ListGrid.DataBind();
                    }
                }
                ListGrid.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            #endregion
        } 
        #endregion

        #region gv_Vch_NeedDataSource
        /// <summary>
        /// Whenever the voucher grid asks for data it gets an empty list, so a rebind clears the
        /// lines BindVoucherType bound.
        /// </summary>
        protected void gv_Vch_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
           gv_Vch.DataSource = new string[] { };
        }
        #endregion

        #region TxtWHT_TextChanged
        /// <summary>
        /// When the WHT rate of a receipt line is typed, recomputes tax and net from the row's
        /// amount and stores amount, tax, rate and net in the line.
        /// </summary>
        protected void TxtWHT_TextChanged(object sender, EventArgs e)
        {
            #region Options

            try
            {
                ListGrid.Enabled = true;
                TextBox TxtCredit = (TextBox)sender;

                decimal iCredit = Convert.ToDecimal(TxtCredit.Text);
                if (CurrentTable != null)
                {
                    GridDataItem item = (GridDataItem)TxtCredit.NamingContainer;
                    TextBox TxtWHT = (TextBox)item.FindControl("TxtWHT");
                    TextBox TxtCreditAmt = (TextBox)item.FindControl("txtAmt");
                    TextBox TxtAmt = (TextBox)item.FindControl("txtWHTAmt");

                    decimal indexamt = Convert.ToDecimal(TxtWHT.Text); ;

                    // Amount and rate are converted to whole numbers, the rate rounding halves to
                    // even. Example: amount 2000 at rate 7.5 uses 8, so the tax is 2000 * 8 / 100
                    // = 160 and the net 1840.
                    var rmwhtamt = Convert.ToInt32(TxtCreditAmt.Text) * Convert.ToInt32(iCredit) / 100;
                     TxtAmt.Text = Convert.ToString(rmwhtamt);
                    decimal iNetamt = Convert.ToInt32(TxtCreditAmt.Text) - Convert.ToInt32(TxtAmt.Text);
                    index = item.ItemIndex;
                    int innerIndex = index + 1;
                    var rows = CurrentTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        dr["RD_TAX_AMT"] = Convert.ToDecimal(TxtAmt.Text);
                        dr["RD_AMT"] = Convert.ToDecimal(TxtCreditAmt.Text); ;
                        // The rate goes in as text, and the row converts it to the column's type.
                        dr["RD_WHT_RATE"] = TxtWHT.Text;
                        dr["RD_NET_AMT"] = iNetamt;
                        CurrentTable.AcceptChanges();
                        dr.SetModified();
                        ListGrid.DataSource = CurrentTable;
                        ListGrid.DataBind();
                    }
                }
                ListGrid.Enabled = true;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            #endregion
        }
        #endregion

        #region InvoiceGrid1_SelectedIndexChanged
        /// <summary>
        /// Loads the lines of the chosen invoice into InvoiceGrid2.
        /// </summary>
        protected void InvoiceGrid1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string IM_NO = InvoiceGrid1.SelectedValues["IM_NO"].ToString();
            DataSet _Dataset = (DataSet)bil.GetInvoiceGrid2(IM_NO, UXUtilities.SiteCode, UXUtilities.CompanyCode, UXUtilities.Curr_Year, UXUtilities.Curr_Per).GetMaster();
            InvoiceGrid2.DataSource = _Dataset;
            InvoiceGrid2.DataBind();
        }
        #endregion
        
        #region txtDebit_TextChanged
        /// <summary>
        /// When a debit is typed in a transaction row, stores it (or "0" for an empty box) and the
        /// row's account code in that line, rebinds, then disables the credit box of every row
        /// whose debit text is not "0".
        /// </summary>
        protected void txtDebit_TextChanged(object sender, EventArgs e)
        {
            #region Options
            try
            {
                #region RealPlayerV1
                TextBox txtDebit = (TextBox)sender;
                GridDataItem item = (GridDataItem)txtDebit.NamingContainer;
                TextBox TxtcreditAmt = (TextBox)item.FindControl("txtCredit");
                UserControls.CheckLists.ChartOfAccountCheckList txtChart = (ChartOfAccountCheckList)item.FindControl("ChartOfAccountCheckList1");
                if (TransactionDataTable != null)
                {
                    index = item.ItemIndex;
                    int innerIndex = index + 1;
                    var rows = TransactionDataTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        dr["ROT_DR_AMT"] = !string.IsNullOrWhiteSpace(txtDebit.Text) ? txtDebit.Text : "0";
                        // GetRawCode is applied to the picker's text before storing, and an empty
                        // picker stores "0".
                        dr["ROT_ACC_CODE"] = !string.IsNullOrWhiteSpace(txtChart.Text) ? Utilities.GetRawCode(txtChart.Text) : "0";
                        TransactionDataTable.AcceptChanges();
                        dr.SetModified();
                        TransactionGrid.DataSource = TransactionDataTable;
                        TransactionGrid.DataBind();
                    }
                }

                TransactionGrid.Enabled = true;
                
                #endregion

                // The lock is recomputed for all rows after each debit change, using the text the
                // rebind put into each box.
                foreach (GridDataItem dgItem in TransactionGrid.MasterTableView.Items)
                {
                    TextBox Debit = dgItem.FindControl("txtDebit") as TextBox;
                    TextBox Credit = dgItem.FindControl("txtCredit") as TextBox;
                    // Example: a debit of 500 locks that row's credit box, while a row showing 0
                    // keeps it open.
                    if (Debit.Text != "0")
                    {
                        Credit.Enabled = false;
                    }
                    else
                    {
                        Credit.Enabled = true;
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
            #endregion
        }
        #endregion

        #region wf_Calculateamt
        /// <summary>
        /// Recomputes the debit of a transaction row. The gross amount is the row's ROT_DR_AMT, or
        /// 0 when empty. For the ROT_DR_AMT column, the taxable amount is gross plus sales tax
        /// minus discount when the preference is "1", else gross minus discount, and it is written
        /// back as the row's debit.
        /// </summary>
        private void wf_Calculateamt(string as_ColName, int index, DataTable dtTable)
        {

           
            int innerIndex = index + 1;
            // ls_IncSTax is refreshed from the preference on every call, and only the value "1"
            // selects the formula that adds sales tax.
            ls_IncSTax = vchr.GetPrefPerm("06", "APBL", "0000000100");
            
            if (String.IsNullOrEmpty(dtTable.Rows[index]["ROT_DR_AMT"].ToString()))
            
            {
                ld_GrossAmt = 0.00M;
            }
            else
            {
                ld_GrossAmt = Convert.ToDecimal(dtTable.Rows[index]["ROT_DR_AMT"]);
            }
            
            if (as_ColName == "ROT_DR_AMT")
            {
                if (ls_IncSTax == "1")
                    ld_taxableamt = ld_GrossAmt + ld_salestaxamt - ld_discount;
                else
                    ld_taxableamt = ld_GrossAmt - ld_discount;
                // This works out to sales tax minus discount. Example: gross 1000 with sales tax
                // and discount both 0 gives taxable 1000 and net 0.
                ld_netamount = ld_GrossAmt + ld_salestaxamt - (ld_discount + ld_GrossAmt);
                // The row is read by its index directly but written through TemplateColumn equal
                // to index plus one, and both refer to the same row while the numbering is 1..n.
                foreach (DataRow dr in dtTable.Select("TemplateColumn=" + innerIndex))
                {
                    dr["ROT_DR_AMT"] = ld_taxableamt;
                    dtTable.AcceptChanges();
                    dr.SetModified();
                    TransactionGrid.DataSource = dtTable;
                    TransactionGrid.DataBind();
                }
            }
        }
#endregion


        #region txtCredit_TextChanged
        /// <summary>
        /// Mirror of txtDebit_TextChanged for credits: stores the credit and the account code, and
        /// disables the debit box of every row whose credit text is not "0". Finally it enables or
        /// disables the edited row's debit box according to whether the credit box is empty.
        /// </summary>
        protected void txtCredit_TextChanged(object sender, EventArgs e)
        {
            #region Options

            try
            {
                #region RealPlayerV1
                TextBox txtCredit = (TextBox)sender;
                GridDataItem item = (GridDataItem)txtCredit.NamingContainer;
                TextBox TxtDebitAmt = (TextBox)item.FindControl("txtDebit");
                UserControls.CheckLists.ChartOfAccountCheckList txtChart = (ChartOfAccountCheckList)item.FindControl("ChartOfAccountCheckList1");
                if (TransactionDataTable != null)
                {
                    index = item.ItemIndex;
                    int innerIndex = index + 1;
                    var rows = TransactionDataTable.Select("TemplateColumn=" + innerIndex);

                    foreach (DataRow dr in rows)
                    {
                        dr["ROT_CR_AMT"] = !string.IsNullOrWhiteSpace(txtCredit.Text) ? txtCredit.Text : "0";
                        dr["ROT_ACC_CODE"] = !string.IsNullOrWhiteSpace(txtChart.Text) ? Utilities.GetRawCode(txtChart.Text) : "0";
                        TransactionDataTable.AcceptChanges();
                        dr.SetModified();
                        TransactionGrid.DataSource = TransactionDataTable;
                        TransactionGrid.DataBind();
                    }
                    TransactionGrid.Enabled = true;
                    foreach (GridDataItem dgItem in TransactionGrid.MasterTableView.Items)
                    {
                        TextBox Debit = dgItem.FindControl("txtDebit") as TextBox;
                        TextBox Credit = dgItem.FindControl("txtCredit") as TextBox;
                        if (Credit.Text != "0")
                        {
                            Debit.Enabled = false;
                        }
                        else
                        {
                            Debit.Enabled = true;
                        }
                    }

                    if (txtCredit.Text != "")
                    {
                        TxtDebitAmt.Enabled = false;
                    }
                    else
                    {
                        TxtDebitAmt.Enabled = true;
                    }

                } 
                #endregion

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
            #endregion
        }
        #endregion

        #region txtNetAmt_TextChanged
        protected void txtNetAmt_TextChanged(object sender, EventArgs e)
        {
            #region option

            TextBox txtnetamt = (TextBox)sender;
            GridDataItem item = (GridDataItem)txtnetamt.NamingContainer;

            if (CurrentTable != null)
            {
            }
            #endregion
        } 
        #endregion

        #region gv_lstBills_NeedDataSource
        /// <summary>
        /// RadGrid asks for data here; BindGridList only assigns DataSource, which is what this
        /// event expects.
        /// </summary>
        protected void gv_lstBills_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            BindGridList();
        }
        #endregion
        #region BindGridList
        /// <summary>
        /// Loads the stored receipts into the list grid and into Session Grid_Bill, which
        /// GetBilldetails checks before opening a record. With no records it shows No Record Found.
        /// </summary>
        private void BindGridList()
        {
            try
            {
                _dsGetRecords = GridPopulationCustomPaging();

                Session["Grid_Bill"] = _dsGetRecords;
                // After a failed read the DataSet has no tables, so this line throws and the catch
                // reports it.
                if (_dsGetRecords.Tables[0].Rows.Count > 0)
                {
                    gv_lstBills.DataSource = _dsGetRecords;

                  }

                else
                {
                    // An empty string as the data source gives the grid nothing to show.
                    gv_lstBills.DataSource = string.Empty;
                    lblError.Visible = true;
                    lblError.ForeColor = Color.Red;
                    lblError.Text = "No Record Found";

                }

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

        }

        #region FillGridList
         /// <summary>
         /// Copies the BM columns of the first table into a new table with a 1-based RowNumber and
         /// the date as day/month/year text, then sets that table as the list grid's data source
         /// without binding. An empty BM_DT stays empty.
         /// </summary>
         private void FillGridList(DataSet _dsGetRecords)
         {
             try
             {
                 DataTable listTable = new DataTable();
                 listTable.Columns.Add(new DataColumn("RowNumber", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_CO_CODE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_SITE_CODE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_YEAR", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_PERIOD", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_PST_TAG", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_VER_TAG", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_NO", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_DT", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_COSTCNTR_CODE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_SUPP_CODE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("CST_TITLE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_NARR", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_CURR_CODE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_TYPE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_VCHR_TYPE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_SUPP_TYPE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_DOCTYPE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_VCHR_NO", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_VER_LVL_HIST", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_USR_HIST", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_CREDIT_DAYS", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_PARTY", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_DEPT_CODE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_STAX_INVC_NO", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_STAX_INVC_DT", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_OPNBAL_TAG", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_SALES_TAX_PYBLE", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BM_EXCLSIV_TXAMT_PYBL", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BD_SALESTAX_AMT", typeof(string)));
                 listTable.Columns.Add(new DataColumn("BD_GROSS_AMT", typeof(string)));
                 int rowCount = 0;

                 DataRow listRow = null;
                 foreach (DataRow sourceRow in _dsGetRecords.Tables[0].Select())
                 {
                     string lsBillDate;
                     if (string.IsNullOrEmpty(sourceRow["BM_DT"].ToString()))
                     {
                         lsBillDate = "";
                     }
                     else
                     {
                         // The dd/MM/yyyy pattern writes a two-digit day and month and a
                         // four-digit year, separated by the current culture's date separator.
                         lsBillDate = string.Format("{0:dd/MM/yyyy}", sourceRow["BM_DT"]);
                     }

                     listRow = listTable.NewRow();
                     listRow["RowNumber"] = rowCount + 1;
                     listRow["BM_CO_CODE"] = sourceRow["BM_CO_CODE"].ToString();
                     listRow["BM_SITE_CODE"] = sourceRow["BM_SITE_CODE"].ToString();
                     listRow["BM_YEAR"] = sourceRow["BM_YEAR"].ToString();
                     listRow["BM_PERIOD"] = sourceRow["BM_PERIOD"].ToString();
                     listRow["BM_PST_TAG"] = sourceRow["BM_PST_TAG"].ToString();
                     listRow["BM_VER_TAG"] = sourceRow["BM_VER_TAG"].ToString();
                     listRow["BM_NO"] = sourceRow["BM_NO"].ToString();
                     listRow["BM_DT"] = lsBillDate;
                     listRow["BM_COSTCNTR_CODE"] = sourceRow["BM_COSTCNTR_CODE"].ToString();
                     listRow["BM_NARR"] = sourceRow["BM_NARR"].ToString();
                     listRow["BM_CURR_CODE"] = sourceRow["BM_CURR_CODE"].ToString();
                     listRow["BM_TYPE"] = sourceRow["BM_TYPE"].ToString();
                     listRow["BM_VCHR_TYPE"] = sourceRow["BM_VCHR_TYPE"].ToString();
                     listRow["BM_SUPP_TYPE"] = sourceRow["BM_SUPP_TYPE"].ToString();
                     listRow["BM_DOCTYPE"] = sourceRow["BM_DOCTYPE"].ToString();
                     listRow["BM_VCHR_NO"] = sourceRow["BM_VCHR_NO"].ToString();
                     listRow["BM_VER_LVL_HIST"] = sourceRow["BM_VER_LVL_HIST"].ToString();
                     listRow["BM_USR_HIST"] = sourceRow["BM_USR_HIST"].ToString();
                     listRow["BM_CREDIT_DAYS"] = sourceRow["BM_CREDIT_DAYS"].ToString();
                     listRow["BM_PARTY"] = sourceRow["BM_PARTY"].ToString();
                     listRow["BM_DEPT_CODE"] = sourceRow["BM_DEPT_CODE"].ToString();
                     listRow["BM_STAX_INVC_NO"] = sourceRow["BM_STAX_INVC_NO"].ToString();
                     listRow["BM_STAX_INVC_DT"] = sourceRow["BM_STAX_INVC_DT"].ToString();
                     listRow["BM_OPNBAL_TAG"] = sourceRow["BM_OPNBAL_TAG"].ToString();
                     listRow["BM_SALES_TAX_PYBLE"] = sourceRow["BM_SALES_TAX_PYBLE"].ToString();
                     listRow["BM_EXCLSIV_TXAMT_PYBL"] = sourceRow["BM_EXCLSIV_TXAMT_PYBL"].ToString();
                     listRow["BD_SALESTAX_AMT"] = sourceRow["BD_SALESTAX_AMT"].ToString();
                     listRow["BD_GROSS_AMT"] = sourceRow["BD_GROSS_AMT"].ToString();
                     listTable.Rows.Add(listRow);
                     rowCount++;
                 }
                 gv_lstBills.DataSource = listTable;
             }
             catch (Exception ex)
             {
                 ErrorLogger.AddError(ex);
                 lblError.Visible = true;
                 lblError.ForeColor = Color.Red;
                 lblError.Text = ex.Message;
             }
         } 
         #endregion
         #region GridPopulationCustomPaging
         /// <summary>
         /// Reads the receipts for the current company, site, year and period, passing an empty
         /// number, stores them in _dsGetRecords and switches the list grid to custom paging. A
         /// failed read is shown in lblMessage, and the earlier value of _dsGetRecords is returned.
         /// </summary>
         private DataSet GridPopulationCustomPaging()
         {
             #region options

             try
             {
                

                 IEnvelope aspEnv = new Envelope();
                 RadGrid grd = gv_lstBills;
                 int currentPageIndex = grd.CurrentPageIndex;
                 int pagesize = grd.PageSize;
                 

                 _dsGetRecords = (DataSet)bil.GetReceiptDetails(company, site, year, period, "").GetMaster();

                 grd.AllowPaging = true;
                 grd.AllowCustomPaging = true;




             }
             catch (Exception ex)
             {
                 ErrorLogger.AddError(ex);
                 Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                 lblMessage.Visible = true;
                 imgerror.Visible = true;
             }

             #endregion
             return _dsGetRecords;
         }
         #endregion
        #endregion
    }
       
}
