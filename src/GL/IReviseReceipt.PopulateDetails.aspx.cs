/*
 * Loads a saved receipt into the revise form, and reads the rows a user has selected in the
 * receipt list back out as a table. PopulateDetails expects a DataSet holding the tables
 * GL_RECEIPTS, GL_CCSUP, GL_CCSUB and GL_CCWHT. It fills controls from the first row of each, in
 * that order, so a later section can overwrite a value an earlier one set, as the withholding
 * account code and the payer text show. It keeps copies in ViewState under PopCheque and
 * CurrentTable so they survive postbacks. Both methods catch every exception, log it and show its
 * message in lblError, so a failure leaves whatever was already filled in place.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Drawing;
using alroRex.UserControls.CheckLists;
using iSherp_Core.GL.Processes;

namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        /// <summary>
        /// Two arrays of 31 ints each, zeroed and allocated anew for each page instance.
        /// </summary>
        int[] levelWidth1 = new int[31];
        int[] levelWidth2 = new int[31];
        /// <summary>
        /// An empty DataSet, created with each page instance.
        /// </summary>
        DataSet _dsGetRecords = new DataSet();


        #region * * * * DELEGATION * * * *

        /// <summary>
        /// Business-layer objects are created as field initializers, and ASP.NET builds a new page
        /// object per request, so every request gets its own set; _bl and _bl1 are separate
        /// ChartOfAccount instances, and _cst_cntr_bl and _bl2 are separate CostCenters instances.
        /// </summary>
        IBLVoucher vchr_BL = new GLSetup.Voucher_BL();
        IBLCostOfCenters _cst_cntr_bl = new GLSetup.CostCenters();
        IBLChartOfAccount _bl = new GLSetup.ChartOfAccount();
        IEnvelope _Envelope = new Envelope();
        IBLReviseReceipt vchr = new GLSetup.ReviseReceipt();
        IBLChequePaymentOthers chq = new GLSetup.ChequePaymentOthers();
        IBLBankAccounts bnk = new GLSetup.BankAccounts_BL();
        IBLForeignCurrencyType _blFC = new GLSetup.ForeginCurrencyType();
        IBLPeriodWise _bpw = new GLSetup.BLForeignCurrRatePeriodWise();
        IBLDateWise _bdw = new GLSetup.BLForeignCurrRateDateWise();
        IBLChartOfAccount _bl1 = new GLSetup.ChartOfAccount();
        IBLCostOfCenters _bl2 = new GLSetup.CostCenters();
        IBLReplace_Activity_Accounts _RAA = new GLSetup.Processes.Replace_Acitivty_Account_BL();

        #endregion

        #region * * * * VARIABLES DECLARATION * * * *

        /// <summary>
        /// These are read from UXUtilities when the page object is constructed, so they hold the
        /// values current at the start of each request and do not follow later changes to
        /// UXUtilities during it.
        /// </summary>
        string company = UXUtilities.CompanyCode;
        string year = UXUtilities.Curr_Year;
        int period = UXUtilities.Curr_Per;
        string site = UXUtilities.SiteCode;
        DateTime activeStartDate = UXUtilities.ActiveMonthStartDate;
        DateTime activeEndDate = UXUtilities.ActiveMonthEndDate;
        /// <summary>
        /// The counters start at 1 and the stsp_ decimals at 0 for each new page instance.
        /// </summary>
        int TransNo = 1;
        int NewTransNo = 1;
        decimal stsp_transno = 0;
        decimal newstsp_transno = 0;
        decimal stsp_saltaxrate = 0;
        string User = UXUtilities.User_ID;
        /// <summary>
        /// The check-list user controls start as null and must be assigned before any member is
        /// used.
        /// </summary>
        ChartOfAccountCheckList uc = null;
        SubLedgerCheckList uc1 = null;
        CostOfCenterCheckList uc2 = null;
        AnayalistCheckList uc3 = null;

        #endregion

        #region * * * * RETRIVE TRANSACTION * * * *

        // Populates the existing details
        void PopulateDetails(DataSet _dsPopulateFields)
        {
            // Everything below runs inside one try: the first exception aborts the rest, so
            // controls filled before it keep their new values while later controls keep whatever
            // they held before.
            try
            {
                // FindTabByText looks the tab up by its visible text; tbKnockOff is dereferenced
                // in the withholding block, so the strip must contain a tab with the text
                // Knockoff.
                RadTab tbWithholding = rdStrip.FindTabByText("Withholding Tax");
                RadTab tbKnockOff = rdStrip.FindTabByText("Knockoff");

                // Each section indexes Tables by name, and DataTableCollection returns null for a
                // name it lacks, so the DataSet must carry all four tables; an empty table just
                // skips its section.
                if (_dsPopulateFields.Tables["GL_RECEIPTS"].Rows.Count > 0)
                {
                    // Copy() duplicates schema and rows, so the ViewState snapshot is independent
                    // of later changes to the passed DataSet and is serialized with the page
                    // across postbacks.
                    ViewState["PopCheque"] = _dsPopulateFields.Tables["GL_RECEIPTS"].Copy();
                    COAB_CODE.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_GL_DEBIT_CODE"].ToString();
                    COAP_CODE.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIVED_FROM"].ToString();
                    // This selects the item matching the stored voucher type.
                    ddlVchType.SelectedValue = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_TYPE"].ToString();
                    txtcdtAmt.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_AMOUNT"].ToString();
                    // A DBNull RE_DT makes Convert.ToDateTime throw, which ends population here
                    // through the catch.
                    dtDate.SelectedDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_DT"]);
                    _txt_Cheque.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIPT_NO"].ToString();
                    ddlCurrency.SelectedValue = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_CURR_CODE"].ToString();
                    COACR_CODE.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_WHT_ACC_CODE"].ToString();
                    txtContract.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_CONTRACT_NO"].ToString();
                    // Same as the voucher type: the item matching the stored type is selected.
                    ddl_WHTType.SelectedValue = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_WHT_TYPE"].ToString();
                    txtPayee.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_PAYER"].ToString();
                    txtReference.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_REF"].ToString();
                    txtdrawn.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_DRAWNON"].ToString();

                    // DBNull.ToString() returns an empty string, so this guard keeps a missing
                    // cheque date from reaching Convert.ToDateTime; the date picker then keeps its
                    // previous value.
                    if (!string.IsNullOrEmpty(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_CHQ_DT"].ToString()))
                    {
                        // The two cheque date tests must both hold, or the cancel date must differ
                        // from its sentinel text, for the cheque date to be assigned; the strings are
                        // compared against the current culture's short date format, so under
                        // another culture the comparison never matches.
                        if (Convert.ToDateTime(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_CHQ_DT"]).ToShortDateString() != "01/01/0001"
                             && Convert.ToDateTime(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_CHQ_DT"]).ToShortDateString() != "01/01/1753"
                             || Convert.ToDateTime(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_CANCEL_DATE"]).ToShortDateString() != "01/01/1753")
                        {
                            // Because && binds tighter than ||, RE_CANCEL_DATE is converted only
                            // when a cheque-date test fails, and a sentinel cheque date is still
                            // shown here whenever the cancel date is not its own sentinel.
                            rdchqdate.SelectedDate = Convert.ToDateTime(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_CHQ_DT"]);
                        }
                    }

                    // RE_THROUGH is used as a zero-based position in ddlMode, not matched against
                    // item values, so the stored number must line up with the order of the list
                    // items.
                    ddlMode.SelectedIndex = Convert.ToInt32(_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_THROUGH"]);
                    txtTaxAmt.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_TAX_AMT"].ToString();

                    txtAccof.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_ONACCOF"].ToString();
                    txtNo.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_REFNO"].ToString();

                    //Withholding Tax Block
                    if (_dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_INCLTRANS_CRAMT"].ToString() == "1")
                    {
                        chkIswHT.Checked = true;
                        tbKnockOff.Enabled = false;
                    }
                    else
                    {
                        chkIswHT.Checked = false;
                        tbKnockOff.Enabled = true;
                    }

                    //
                    //Exchange Rate
                    //

                    string res = chq.GetExchangeRateType();
                    // Only the string 1 is passed through as it is; every other result from
                    // GetExchangeRateType, null and empty included, binds the tab as type 2.
                    if (res == "1")
                    {
                        BindExchangeRateTab(res);
                    }
                    else
                    {
                        BindExchangeRateTab("2");
                    }

                    // Each foreign amount is the rate text times the receipt amount, both read
                    // from the controls after BindExchangeRateTab has run. For example, a rate of
                    // 2.5 and an amount of 1000 give 2500.0, since decimal multiplication adds the
                    // scales. An empty or non-numeric rate or amount throws FormatException and
                    // stops the remaining population.
                    txtCurrencyAmt1.Text = Convert.ToString(Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(txtcdtAmt.Text));
                    txtCurrencyAmt2.Text = Convert.ToString(Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(txtcdtAmt.Text));
                    txtCurrencyAmt3.Text = Convert.ToString(Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(txtcdtAmt.Text));
                    txtCurrencyAmt4.Text = Convert.ToString(Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(txtcdtAmt.Text));
                    txtCurrencyAmt5.Text = Convert.ToString(Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(txtcdtAmt.Text));

                    //To fill supplier details if any

                    GetPayeeBalance(COAP_CODE.Text);
                    // The payee balance and supplier-wise fields are looked up from COAP_CODE, so
                    // these calls must follow its assignment from RE_RECEIVED_FROM above.
                    ValidateFillSupplierWise(COAP_CODE);

                    // Once an existing receipt is loaded, the voucher number, voucher type and
                    // amount are disabled against editing.
                    txtVchrno.Enabled = false;
                    ddlVchType.Enabled = false;
                    txtcdtAmt.Enabled = false;

                    // The generated-number labels repeat the stored receipt and voucher numbers
                    // alongside the text boxes.
                    lblGenChequeno.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIPT_NO"].ToString();
                    lblGenVouchno.Text = _dsPopulateFields.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_NO"].ToString();
                }



                // Party side of the voucher: only the first GL_CCSUP row fills the single-value
                // fields, while the withholding grid below uses every row.
                if (_dsPopulateFields.Tables["GL_CCSUP"].Rows.Count > 0)
                {
                    txtcredDesc.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["CA_TITLE"].ToString();

                    // The preference row with this property code decides the payer text. A value
                    // of 0 clears it and 1 replaces it with the party description. Any other value
                    // keeps RE_PAYER from the receipt header, and a missing row clears it.
                    DataRow[] Row = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000400'");

                    if (Row.Count() > 0)
                    {
                        string code = Row[0]["PD_USERVALUE"].ToString();

                        if (code == "0")
                        {
                            txtPayee.Text = string.Empty;
                        }
                        if (code == "1")
                        {
                            // txtSubPDesc is only filled a few lines below, so the party
                            // description is read from the loaded row directly.
                            txtPayee.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["PS_PARTY_DESC"].ToString();
                        }
                    }
                    else
                    {
                        txtPayee.Text = string.Empty;
                    }
                    // Each code and its description are copied from the same row, so the pair
                    // shown matches without any lookup.
                    SLP_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_PARTY_CODE"].ToString();
                    txtSubPDesc.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["PS_PARTY_DESC"].ToString();
                    CCP_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_COSTCNTR_CODE"].ToString();
                    txtDesCCPayee.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["CC_DESC"].ToString();
                    ANAP_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS1"].ToString();
                    txt1APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN1_DESC"].ToString();
                    ANAP2_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS2"].ToString();
                    txt2APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN2_DESC"].ToString();
                    ANAP3_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS3"].ToString();
                    txt3APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN3_DESC"].ToString();
                    ANAP4_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS4"].ToString();
                    txt4APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN4_DESC"].ToString();
                    ANAP5_CODE.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VD_ANALYSIS5"].ToString();
                    txt5APD.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["AN5_DESC"].ToString();
                    txtPayeeNarr.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VM_DESC"].ToString();
                    //
                    //Withholding Tax Block
                    //
                    if (chkIswHT.Checked == true)
                    {
                        // Reached only when chkIswHT was set from RE_INCLTRANS_CRAMT in the header
                        // section, which therefore must run first; iterating a copy leaves the
                        // source table untouched.
                        DataTable dt = _dsPopulateFields.Tables["GL_CCSUP"].Copy();

                        if (dt.Rows.Count > 0)
                        {
                            DataTable dtData = new DataTable();
                            DataRow dr = null;

                            // All columns are strings, so the amounts are parsed back to decimal
                            // further down for the footer totals.
                            dtData.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                            dtData.Columns.Add(new DataColumn("CA_ACC_CODE", typeof(string)));
                            dtData.Columns.Add(new DataColumn("CA_TITLE", typeof(string)));
                            dtData.Columns.Add(new DataColumn("NARRATION", typeof(string)));
                            dtData.Columns.Add(new DataColumn("DEBIT", typeof(string)));
                            dtData.Columns.Add(new DataColumn("CREDIT", typeof(string)));
                            dtData.Columns.Add(new DataColumn("SUB_LEDGER", typeof(string)));
                            dtData.Columns.Add(new DataColumn("DESC", typeof(string)));
                            dtData.Columns.Add(new DataColumn("CC_COSTCNTR_CODE", typeof(string)));
                            dtData.Columns.Add(new DataColumn("CC_DESC", typeof(string)));
                            dtData.Columns.Add(new DataColumn("BGT_ANALYSIS", typeof(string)));
                            dtData.Columns.Add(new DataColumn("BGT_DESC", typeof(string)));
                            dtData.Columns.Add(new DataColumn("MODE", typeof(string)));

                            foreach (var row in dt.Select())
                            {
                                dr = dtData.NewRow();
                                // IndexOf on the copied table gives the zero-based position, so
                                // rows are numbered from 1: three source rows become 1, 2 and 3.
                                // Each row's account code comes from RE_RECEIVED_FROM, and MODE is
                                // 1 for every row.
                                dr["lblRowNumber"] = dt.Rows.IndexOf(row) + 1;
                                dr["CA_ACC_CODE"] = row["RE_RECEIVED_FROM"].ToString();
                                dr["CA_TITLE"] = row["CA_TITLE"].ToString();
                                dr["NARRATION"] = row["VM_DESC"].ToString();
                                dr["DEBIT"] = row["VD_DR_AMT"].ToString();
                                dr["CREDIT"] = row["VD_CR_AMT"].ToString();
                                dr["SUB_LEDGER"] = row["VD_PARTY_CODE"].ToString();
                                dr["DESC"] = row["PS_PARTY_DESC"].ToString();
                                dr["CC_COSTCNTR_CODE"] = row["VD_COSTCNTR_CODE"].ToString();
                                dr["CC_DESC"] = row["CC_DESC"].ToString();
                                dr["BGT_ANALYSIS"] = row["VD_ANALYSIS1"].ToString();
                                dr["BGT_DESC"] = row["AN1_DESC"].ToString();
                                dr["MODE"] = "1";
                                dtData.Rows.Add(dr);
                            }
                            // Stored in ViewState under CurrentTable so the rows survive
                            // postbacks; it is saved before binding and totaling, so a failure in
                            // those steps still leaves it stored.
                            ViewState["CurrentTable"] = dtData;

                            gv_Cheque.DataSource = dtData;
                            gv_Cheque.DataBind();

                            // The totals re-parse the string amounts: credits of 100 and 50 with
                            // debits of 0 and 0 give footer values of 150 and 0. An empty amount,
                            // which is what DBNull becomes after ToString, makes Convert.ToDecimal
                            // throw.
                            decimal _Crdebit = 0;
                            decimal _Drebit = 0;
                            foreach (var row in dtData.Select())
                            {
                                _Crdebit += Convert.ToDecimal(row["CREDIT"]);
                                _Drebit += Convert.ToDecimal(row["DEBIT"]);
                            }

                            // The footer is fetched after DataBind and the total labels are found
                            // by ID inside it, so this expects the master table to have a footer
                            // item.
                            GridFooterItem footerItem = gv_Cheque.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                            Label lbltotCredit = (Label)footerItem.FindControl("lblCredit_tot");
                            Label lbltotDebit = (Label)footerItem.FindControl("lblDebit_tot");
                            lbltotCredit.Text = Convert.ToString(_Crdebit);
                            lbltotDebit.Text = Convert.ToString(_Drebit);
                        }
                    }
                }

                // Bank side of the voucher, filled from the first GL_CCSUB row.
                if (_dsPopulateFields.Tables["GL_CCSUB"].Rows.Count > 0)
                {
                    _txtBnk_title.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["CA_TITLE"].ToString();
                    SLB_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_PARTY_CODE"].ToString();
                    txtSubDesc.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["PS_PARTY_DESC"].ToString();
                    CCB_Code.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_COSTCNTR_CODE"].ToString();
                    txtDesCC.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["CC_DESC"].ToString();
                    ANAB_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS1"].ToString();
                    txt1AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN1_DESC"].ToString();
                    ANAB2_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS2"].ToString();
                    txt2AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN2_DESC"].ToString();
                    ANAB3_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS3"].ToString();
                    txt3AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN3_DESC"].ToString();
                    ANAB4_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS4"].ToString();
                    txt4AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN4_DESC"].ToString();
                    ANAB5_CODE.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VD_ANALYSIS5"].ToString();
                    txt5AD.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["AN5_DESC"].ToString();
                    txtBnkNarr.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VM_DESC"].ToString();
                    // The same VM_DESC fills both the bank narration and the voucher narration.
                    txtVchrNarr.Text = _dsPopulateFields.Tables["GL_CCSUB"].Rows[0]["VM_DESC"].ToString();
                    // The voucher number comes from the first row of GL_CCSUP, not GL_CCSUB, so
                    // this line needs GL_CCSUP to have a row. If that table is empty, the indexing
                    // throws and the catch skips the withholding account section.
                    txtVchrno.Text = _dsPopulateFields.Tables["GL_CCSUP"].Rows[0]["VM_NO"].ToString();
                }


                //
                //Withholding Tax Account
                //
                if (_dsPopulateFields.Tables["GL_CCWHT"].Rows.Count > 0)
                {
                    // Overwrites the code set from RE_WHT_ACC_CODE in the header section, so
                    // whenever a GL_CCWHT row exists, the voucher line's account is the one shown.
                    COACR_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ACC_CODE"].ToString();
                    txtcrDesc.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["CA_TITLE"].ToString();
                    txtcrNarr.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VM_DESC"].ToString();
                    SLCR_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_PARTY_CODE"].ToString();
                    txtcrSubDesc.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["PS_PARTY_DESC"].ToString();
                    CCCR_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_COSTCNTR_CODE"].ToString();
                    txtcrCCDesc.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["CC_DESC"].ToString();
                    ANACR_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS1"].ToString();
                    txtcrAnaDesc1.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN1_DESC"].ToString();
                    ANACR2_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS2"].ToString();
                    txtcrAnaDesc2.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN2_DESC"].ToString();
                    ANACR3_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS3"].ToString();
                    txtcrAnaDesc3.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN3_DESC"].ToString();
                    ANACR4_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS4"].ToString();
                    txtcrAnaDesc4.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN4_DESC"].ToString();
                    ANACR5_CODE.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["VD_ANALYSIS5"].ToString();
                    txtcrAnaDesc5.Text = _dsPopulateFields.Tables["GL_CCWHT"].Rows[0]["AN5_DESC"].ToString();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged first, then its message is shown in red. The method
                // returns normally, so the caller gets no signal that population stopped partway.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        #region * * * * GET LIST SELECTED ROW * * * *
        /// <summary>
        /// Builds a DataSet whose one table copies, as strings, the data-key values of every
        /// selected item in gv_lstReceipt. With nothing selected, or a failure before the first row
        /// is added, the returned DataSet has no tables at all, so callers must check Tables.Count
        /// before indexing.
        /// </summary>
        public DataSet GetListSelectedRow()
        {
            DataSet _Ds = new DataSet();
            DataTable dtData = new DataTable();
            DataRow dr = null;

            // Every column is a string, so dates and amounts keep the ToString form of the grid's
            // key values in the current culture.
            try
            {
                dtData.Columns.Add(new DataColumn("lblRowNumber", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_CO_CODE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_YEAR", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_PERIOD", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_GL_DEBIT_CODE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_GL_DEBIT_TITLE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_SER_NO", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_RECEIPT_NO", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_DT", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_RECEIVED_FROM", typeof(string)));
                dtData.Columns.Add(new DataColumn("RECEIVEDFROM_CODE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_VCHR_TYPE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_VCHR_PER", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_VCHR_NO", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_WHT_TYPE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_TAX_AMT", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_AMOUNT", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_PAYER", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_CURR_CODE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_EXCH_RATE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_SITECODE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_WHT_ACC_CODE", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_CHQ_DT", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_STATUS", typeof(string)));
                dtData.Columns.Add(new DataColumn("RE_CANCEL_DATE", typeof(string)));

                // Each name read below must be a data key of the grid; a key whose value is null
                // makes ToString throw, and the catch then returns whatever rows were collected so
                // far.
                foreach (GridDataItem row in gv_lstReceipt.SelectedItems)
                {
                    string RowNo = ((GridEditableItem)row).GetDataKeyValue("lblRowNumber").ToString();
                    string RE_CO_CODE = ((GridEditableItem)row).GetDataKeyValue("RE_CO_CODE").ToString();
                    string RE_YEAR = ((GridEditableItem)row).GetDataKeyValue("RE_YEAR").ToString();
                    string RE_PERIOD = ((GridEditableItem)row).GetDataKeyValue("RE_PERIOD").ToString();
                    string RE_GL_DEBIT_CODE = ((GridEditableItem)row).GetDataKeyValue("RE_GL_DEBIT_CODE").ToString();
                    string RE_GL_DEBIT_TITLE = ((GridEditableItem)row).GetDataKeyValue("RE_GL_DEBIT_TITLE").ToString();
                    string RE_SER_NO = ((GridEditableItem)row).GetDataKeyValue("RE_SER_NO").ToString();
                    string RE_RECEIPT_NO = ((GridEditableItem)row).GetDataKeyValue("RE_RECEIPT_NO").ToString();
                    string RE_DT = ((GridEditableItem)row).GetDataKeyValue("RE_DT").ToString();
                    string RE_RECEIVED_FROM = ((GridEditableItem)row).GetDataKeyValue("RE_RECEIVED_FROM").ToString();
                    string RECEIVEDFROM_CODE = ((GridEditableItem)row).GetDataKeyValue("RECEIVEDFROM_CODE").ToString();
                    string RE_VCHR_TYPE = ((GridEditableItem)row).GetDataKeyValue("RE_VCHR_TYPE").ToString();
                    string RE_VCHR_PER = ((GridEditableItem)row).GetDataKeyValue("RE_VCHR_PER").ToString();
                    string RE_VCHR_NO = ((GridEditableItem)row).GetDataKeyValue("RE_VCHR_NO").ToString();
                    string RE_WHT_TYPE = ((GridEditableItem)row).GetDataKeyValue("RE_WHT_TYPE").ToString();
                    string RE_AMOUNT = ((GridEditableItem)row).GetDataKeyValue("RE_AMOUNT").ToString();
                    string RE_PAYER = ((GridEditableItem)row).GetDataKeyValue("RE_PAYER").ToString();
                    string RE_CURR_CODE = ((GridEditableItem)row).GetDataKeyValue("RE_CURR_CODE").ToString();
                    string RE_EXCH_RATE = ((GridEditableItem)row).GetDataKeyValue("RE_EXCH_RATE").ToString();
                    string RE_SITECODE = ((GridEditableItem)row).GetDataKeyValue("RE_SITECODE").ToString();
                    string RE_WHT_ACC_CODE = ((GridEditableItem)row).GetDataKeyValue("RE_WHT_ACC_CODE").ToString();
                    string RE_CHQ_DT = ((GridEditableItem)row).GetDataKeyValue("RE_CHQ_DT").ToString();
                    string RE_STATUS = ((GridEditableItem)row).GetDataKeyValue("RE_STATUS").ToString();
                    string RE_CANCEL_DATE = ((GridEditableItem)row).GetDataKeyValue("RE_CANCEL_DATE").ToString();
                    string RE_TAX_AMT = ((GridEditableItem)row).GetDataKeyValue("RE_TAX_AMT").ToString();

                    dr = dtData.NewRow();
                    dr["lblRowNumber"] = RowNo;
                    dr["RE_CO_CODE"] = RE_CO_CODE;
                    dr["RE_YEAR"] = RE_YEAR;
                    dr["RE_PERIOD"] = RE_PERIOD;
                    dr["RE_GL_DEBIT_CODE"] = RE_GL_DEBIT_CODE; dr["RE_GL_DEBIT_TITLE"] = RE_GL_DEBIT_TITLE;
                    dr["RE_SER_NO"] = RE_SER_NO;
                    dr["RE_RECEIPT_NO"] = RE_RECEIPT_NO;
                    dr["RE_DT"] = RE_DT;
                    dr["RE_RECEIVED_FROM"] = RE_RECEIVED_FROM;
                    dr["RECEIVEDFROM_CODE"] = RECEIVEDFROM_CODE;
                    dr["RE_VCHR_TYPE"] = RE_VCHR_TYPE;
                    dr["RE_VCHR_PER"] = RE_VCHR_PER;
                    dr["RE_VCHR_NO"] = RE_VCHR_NO; dr["RE_WHT_TYPE"] = RE_WHT_TYPE;
                    dr["RE_AMOUNT"] = RE_AMOUNT;
                    dr["RE_PAYER"] = RE_PAYER;
                    dr["RE_CURR_CODE"] = RE_CURR_CODE; dr["RE_EXCH_RATE"] = RE_EXCH_RATE;
                    dr["RE_SITECODE"] = RE_SITECODE;
                    dr["RE_WHT_ACC_CODE"] = RE_WHT_ACC_CODE; dr["RE_CHQ_DT"] = RE_CHQ_DT;
                    dr["RE_STATUS"] = RE_STATUS;
                    dr["RE_CANCEL_DATE"] = RE_CANCEL_DATE;
                    dr["RE_TAX_AMT"] = RE_TAX_AMT;
                    dtData.Rows.Add(dr);
                    // A DataTable can belong to only one DataSet, so the table is attached after
                    // the first row is added; later rows land in the same table, and _Ds never
                    // gets a second table.
                    if (dtData.DataSet == null)
                    {
                        _Ds.Tables.Add(dtData);
                    }

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            // Returned even after an exception, possibly holding only the rows added before it.
            return _Ds;
        }
        #endregion








        #endregion






        /// <summary>
        /// Being static, this one value is shared by every request and page instance in the
        /// application domain instead of being reset per request.
        /// </summary>
        public static string negative = "";
    }
}
