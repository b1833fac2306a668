/*
 * Saves a supplier debit note and posts it to the general ledger from one page event. It handles a
 * new note and an edited one in separate branches, chosen by ViewState["action"]. Both branches
 * check the date and totals and look up the supplier's linked account. They then write a GL
 * voucher master, one debit line for the full amount and per-row credit lines, followed by the
 * note master and its detail rows. Each write fills a shared entity on
 * GLDataLayer.iSherpDbContext, passes it through an envelope to a data-layer call, and the integer
 * result decides whether the next step runs.
 */
using System;
using System.Data;
using System.Windows;
using System.Transactions;
using System.Resources;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.SM;
using GLSetup;
using System.Linq;
using System.IO;
using Telerik.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;


namespace alroRex.AP
{
    public partial class DVoucher_Supplier : System.Web.UI.Page
    {


        #region "CRUD Operations Method"
        #region "private void TopSave_Click(Object sender, EventArgs e)"
        /// <summary>
        /// Runs the whole save inside one try block. Every validation failure and every failed
        /// write is raised as an Exception, and the catch at the end logs it and shows its Message
        /// in lblMessage, so a new check only needs to throw. Nothing is returned: the outcome is
        /// visible only through lblMessage, the success and error images, the two panels and the
        /// enabled state of the save/undo buttons in TopControl.
        /// </summary>
        private void TopSave_Click(Object sender, EventArgs e)
        {

            try
            {


                System.DateTime xx_start = new System.DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, 1);
                System.DateTime xx_end = new System.DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, DateTime.DaysInMonth(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per));
                DateTime MasterDate = new DateTime();
                // SelectedDate is nullable. Reading Value when no date is picked throws
                // InvalidOperationException, which the outer catch shows as an error before any
                // numbering or writing happens.
                MasterDate = rdpAddDate.SelectedDate.Value;

                // The test takes the year from ActiveMonthStartDate and the month from
                // ActiveMonthEndDate, and the day is not compared. With an active month of month
                // 3, any day of month 3 in that year passes. Month 4 of the same year, or month 3
                // of another year, throws before anything is written.
                if ((UXUtilities.ActiveMonthStartDate.Year) != MasterDate.Year || (UXUtilities.ActiveMonthEndDate.Month) != MasterDate.Month)
                    throw new Exception("Date must be in current period ");

                // The two totals are compared as text, not as numbers, so they must be formatted
                // identically. 100 against 100 passes, but 100 against 100.00 throws even though
                // the amounts are equal. AMOUNT_TXT later supplies the debit line's amount, so
                // this comparison is what ties that debit to the value in txtQtyCr.
                if (txtQtyCr.Text != AMOUNT_TXT.Text)
                    throw new Exception("Debit Voucher (Supplier)', 'You have specified different amount in debit and credit");
                string vchrno = "";
                long y = 0;
                long x = 0;
                long z = 0;
                long t = 0;
                // Numbering runs only for a new note (action "N"). DSD_AUTOGEN "1" asks Gen_no_D
                // for the next number, and "0" validates the number typed in NO_TXT. Any other
                // DSD_AUTOGEN value, or action "E", leaves ViewState["vchrno"] untouched here. The
                // ViewState entries are read with an unguarded ToString(), so each must already be
                // set, or a NullReferenceException reaches the outer catch.
                if (ViewState["DSD_AUTOGEN"].ToString() == "1" && ViewState["action"].ToString() == "N")
                {
                    if (!string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString()))
                        x = ViewState["DSD_PREFIX"].ToString().Length;
                    y = ViewState["DSD_MASK"].ToString().Length;

                    if (ViewState["DSD_INITLZONPER"].ToString() == "1")
                    {

                        // Gen_no_D receives the document type from doc_type, the prefix or an
                        // empty string, the DSD_INITLZONPER flag, and the character count of
                        // DSD_MASK rather than the mask text. For a six-character mask that
                        // argument is 6. The result is converted with ToString() and kept in
                        // ViewState["vchrno"] for the note writes further down.
                        ViewState["vchrno"] = _voucher.Gen_no_D(
                    doc_type.SelectedValue.ToString(),
                    (!string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString())) ? ViewState["DSD_PREFIX"].ToString() : "",
                    ViewState["DSD_INITLZONPER"].ToString(),
                    ViewState["DSD_MASK"].ToString().Length).ToString();
                    }
                    else
                    {
                        ViewState["vchrno"] = _voucher.Gen_no_D(
                    doc_type.SelectedValue.ToString(),
                    (!string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString())) ? ViewState["DSD_PREFIX"].ToString() : "",
                    ViewState["DSD_INITLZONPER"].ToString(),
                    ViewState["DSD_MASK"].ToString().Length).ToString();
                    }
                }
                else if (ViewState["DSD_AUTOGEN"].ToString() == "0" && ViewState["action"].ToString() == "N")
                {
                    // Gen_no_Validation_D is given the DSD_INITLZONPER flag and the typed number
                    // and returns a string. Any non-empty string stops the save and becomes the
                    // message the user sees.
                    string d = _voucher.Gen_no_Validation_D(ViewState["DSD_INITLZONPER"].ToString(), NO_TXT.Text);
                    if (!string.IsNullOrEmpty(d))
                        throw new Exception(d);

                    // Only after the validation call returns an empty string does the typed number
                    // become ViewState["vchrno"], the note number used for DNM_NO and DND_NO in
                    // the new-note writes.
                    ViewState["vchrno"] = NO_TXT.Text;
                }

                // chekcing() gates every database write in both branches. When it returns false,
                // the handler reaches the end of the try block without writing anything and
                // without setting lblMessage in this method.
                if (chekcing())

                {
                    // New-note branch. The GL voucher master and lines are written first, and the
                    // note master is inserted only after the last voucher-line result was checked
                    // against 1. A failed voucher line therefore stops the save before any
                    // AP_DRCRNOTE row is written.
                    if (ViewState["action"].ToString() == "N")
                    {
                        // _dsData is reloaded from ViewState["datacollection"] on every save. Its
                        // AP_DRCRNOTE_DTL table holds the detail rows, which all later loops read
                        // by index through the table's DefaultView.
                        _dsData = (DataSet)(ViewState["datacollection"]);
                        DataSet ds = new DataSet();
                        // CstSup_BL.GetAll returns a table with CST_CODE and CST_LNKCODE columns,
                        // which is narrowed in memory. Clearing RowFilter first makes the filter
                        // set next the only one applied to that view.
                        ds = (DataSet)CstSup_BL.GetAll(evn).GetMaster();
                        ds.Tables[0].DefaultView.RowFilter = "";
                        // The filter matches CST_CODE against GetRawCode of the supplier picker
                        // text. If no row matches, DefaultView[0] on the next line throws
                        // IndexOutOfRangeException, so an unknown supplier ends the save through
                        // the outer catch before anything is written.
                        ds.Tables[0].DefaultView.RowFilter = "CST_CODE ='" + Utilities.GetRawCode(SupplierCheckList.Text) + "'";
                        // CST_LNKCODE of the matched row becomes the account debited on the first
                        // voucher line. Every voucher in this branch therefore debits the
                        // supplier's own linked account, not an account chosen on the page.
                        string PreparerAccount = ds.Tables[0].DefaultView[0]["CST_LNKCODE"].ToString();
                        // An empty linked account stops the save at this point, before the voucher
                        // number is created and before any write.
                        if(string.IsNullOrEmpty(PreparerAccount))
                            throw new Exception("Chart of account is not map on selected supplier");
                        


                       
                        // Pre-check over every detail row before any write. A row whose gross
                        // amount, sales tax rate or SED rate parses to more than zero must carry
                        // the matching account: DND_DCN_GL_ACC_CODE, DND_STAX_ACC or DND_SED_ACC.
                        // Empty values and values of zero or below skip the check. Non-empty text
                        // that is not a number makes Convert.ToDecimal throw FormatException,
                        // which the outer catch reports.
                        for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) > 0)
                                {
                                    if(string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()))
                                    {
                                        // The row number in the message is the zero-based loop
                                        // index, so a missing account on the first grid row
                                        // reports '0'. All three account checks use the same text,
                                        // so the message does not say which of the three accounts
                                        // is empty.
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i  + "'  ROW");
                                    }
                                }
                            }
                            // The sales tax test looks at the rate, not the amount. A row with a
                            // positive tax amount but an empty or zero rate passes without needing
                            // DND_STAX_ACC.
                            if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }
                            // As with sales tax, only a positive DND_SED_RATE requires
                            // DND_SED_ACC. A rate of exactly 0 passes even when the account is
                            // empty.
                            if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }
                        }


                        // GetSchemaObject is called with the table name before that table's entity
                        // on iSherpDbContext is filled. The same call precedes each table's writes
                        // further down, for GL_VCHRDETAIL, AP_DRCRNOTE_MST and AP_DRCRNOTE_DTL.
                        var schema = GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");

                        // CreateVoucherNumber supplies the GL voucher number, kept in
                        // ViewState["Vchrno"]. It is written to VM_NO, to every VD_VCHR_NO and to
                        // DNM_VCHR_NO, which is what links the note master to the voucher written
                        // here.
                        ViewState["Vchrno"] = CreateVoucherNumber();

                        // vouchcontrllr and env are local and serve only the voucher master. Every
                        // later write in this branch goes through the class-level evn with
                        // _VoucherEntry or _voucher instead.
                        IDBVoucherEntry vouchcontrllr = new VoucherEntry();
                        IEnvelope env = new Envelope();
                        // env is given the GL_VCHRMASTER entity before any of its fields are
                        // assigned. Create receives env only after all the assignments below have
                        // run.
                        env.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRMASTER);
                        // Company and site come from UXUtilities session values. Year and period
                        // come from the current period, not from the picked date; the period check
                        // above keeps the two in the same month.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
                        // VM_NO takes the number CreateVoucherNumber returned. The detail lines
                        // and the note master read the same ViewState entry, so all three agree.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_NO = ViewState["Vchrno"].ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC = NARATION_TXT.InnerText;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
                        // The posting, deleted, verified, dual-currency, transfer and
                        // post-dated-cheque flags all start as "0" on a newly created voucher.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                        // Created, modified, posted and post-dated-cheque timestamps each use
                        // DateTime.Now at the moment their line runs, so they can differ slightly.
                        // Only VM_DT carries the user's chosen date.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT = rdpAddDate.SelectedDate.Value;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = "0";
                        // Payee text is the supplier title followed by the GetRawCode result in
                        // parentheses. A title T with raw code S001 gives T(S001).
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = SUPTITLE_TXT.Text + "(" + Utilities.GetRawCode(SupplierCheckList.Text) + ")";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = System.DateTime.Now;
                        // Create writes the voucher header. Every detail line that follows carries
                        // the same VCHR_DROP type and the same ViewState["Vchrno"] number, so they
                        // belong to this header.
                        int vchrSucess = vouchcontrllr.Create(env);
                        ////////////creating details

                        var schema2 = GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");


                       
                        // J is the running VD_TRANS_NO. The supplier debit line is 1, and each
                        // credit line adds one before it is used, so lines are numbered in write
                        // order. Example: the first row has a gross amount and a tax rate, and the
                        // second has only a gross amount. That gives debit 1, first gross 2, its
                        // tax 3 and second gross 4.
                        int J = 1;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
                        // The debit line takes its period from the first grid row's DND_PERIOD,
                        // while the master used the current period. With an empty grid,
                        // DefaultView[0] throws here, after Create has already run for the master.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_PERIOD"]);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = J;
                        // The single debit goes to the supplier's linked account for the full
                        // AMOUNT_TXT value. The matching credits are spread across the grid rows
                        // in the loop after CreateVoucher.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = PreparerAccount;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(AMOUNT_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                        // Narration and reference come from the page header and are repeated on
                        // every voucher line, credit lines included.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                        // Optional header pickers (cost centre, sub-ledger, supplier, analysis 1
                        // to 5) store GetRawCode of their text, or null when the text is empty. An
                        // unused picker therefore writes null rather than an empty string.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(CostOfCenterCheckList.Text)) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;                       
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(SubLedgerCheckList.Text)) ? Utilities.GetRawCode(SubLedgerCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
                        // Convert.ToDateTime on the nullable SelectedDate gives the same date as
                        // VM_DT. A missing date would already have thrown when the date was first
                        // read.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(SupplierCheckList.Text)) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
                        // Supplier type falls back to "0" when ViewState has no CST_TYPE entry at
                        // all. An entry holding an empty string is written as it is.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = (ViewState["CST_TYPE"] != null) ? ViewState["CST_TYPE"].ToString() : "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        // Reporting-currency amounts multiply the line's debit and credit by the
                        // rate typed in CURR1_TXT to CURR5_TXT. For a debit of 1000 and 0.25 in
                        // CURR1_TXT, VD_DR_REPCURR1 is 250 and VD_CR_REPCURR1 is 0. An empty or
                        // non-numeric rate box throws FormatException here, although the note
                        // master later treats an empty rate as 0.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        // Analysis codes on the debit line come from the header pickers through
                        // GetRawCode. The credit lines below copy the row's DND_ANALYSIS values as
                        // stored, without GetRawCode.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(AnayalistCheckList.Text)) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null; 
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(Anayalist2CheckList.Text)) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null; 
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(Anayalist3CheckList.Text)) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null; 
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(Anayalist4CheckList.Text)) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null; 
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(Anayalist5CheckList.Text))?  Utilities.GetRawCode(Anayalist5CheckList.Text) :null ;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                        // Every voucher line written by this handler is marked with VD_FIN_EFFECT
                        // "1", while the master carries an empty VM_FIN_EFFECT.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                        // The debit line goes through the class-level evn and
                        // _VoucherEntry.CreateVoucher, not the env and vouchcontrllr pair used for
                        // the master. Its result must be 1 for any credit line to be attempted.
                        evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
                        vchrSucess = _VoucherEntry.CreateVoucher(evn);
                        int Z = 0;


                        // If the debit line did not return 1, the whole credit loop is skipped.
                        // The check after the loop then throws, with vchrSucess still holding that
                        // result.
                        if (vchrSucess == 1)
                        {
                            // Each grid row can yield up to three credit lines, always in this
                            // order: DND_GROSSAMT to DND_DCN_GL_ACC_CODE, then DND_STAX_AMT to
                            // DND_STAX_ACC, then DND_SED_AMT to DND_SED_ACC. A tax line is written
                            // whenever its rate column is non-empty, so a rate of "0" still
                            // produces a line with a zero credit.
                            for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {
                                // An empty DND_GROSSAMT (which includes a DBNull cell, whose
                                // ToString() is empty) skips this row's gross credit without
                                // advancing J, so numbering stays contiguous.
                                if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                                {
                                    J++;


                                    // Credit lines take company, year, period, cost centre, party,
                                    // supplier, creator and analysis values from the grid row.
                                    // Voucher type, date, currency, narration, reference and site
                                    // still come from the page header.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    // Every credit line uses the same voucher number as the master
                                    // and the debit line, so the whole set forms one voucher.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = J;
                                    // The credited account is GetRawCode of the row's
                                    // DND_DCN_GL_ACC_CODE. The pre-check forced it to be non-empty
                                    // only when the gross amount is above zero. A zero or negative
                                    // gross with no account reaches GetRawCode with an empty
                                    // string.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString());
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    // The credit equals the row's gross amount. The non-empty test
                                    // above already rules out DBNull, so this conversion only
                                    // fails on text that is not a number.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;                                   
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    // Party code and analysis codes from the row are stored
                                    // without GetRawCode, unlike cost centre and supplier code.
                                    // Whatever text the grid holds reaches the ledger line
                                    // unchanged.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    // Creator and modifier come from the row's DND_CREATEDBY and
                                    // DND_MODIFIEDBY. VD_ISSUED_BY further down still uses the
                                    // logged-in user.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    // The supplier type here is the row's DND_CUST_TYPE text with
                                    // no fallback, unlike the debit line, which falls back to "0".
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    // Reporting amounts use this line's newly assigned VD_DR_AMT
                                    // of 0 and its VD_CR_AMT. For a gross of 400 and 3 in
                                    // CURR2_TXT, VD_CR_REPCURR2 is 1200 and every DR reporting
                                    // amount is 0.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString():null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    // The same GL_VCHRDETAIL entity is refilled for each line.
                                    // Each write reassigns the full set of fields before
                                    // CreateVoucher, so a field only carries over from the
                                    // previous line if an assignment is left out.
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
                                    vchrSucess = _VoucherEntry.CreateVoucher(evn);


                                }
                                // This check runs after the gross step even when that step was
                                // skipped. In that case vchrSucess still holds the previous line's
                                // result, which was already 1 to get here.
                                if (vchrSucess != 1) throw new Exception("Error while Createing Voucher");
                                // The tax line depends on DND_STAX_RATE being non-empty, but its
                                // credit is read from DND_STAX_AMT. If the amount cell is DBNull
                                // while the rate is present, Convert.ToDecimal throws
                                // InvalidCastException.
                                if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
                                {
                                    J++;


                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = J;
                                    // The credited account is the row's sales tax account. Only a
                                    // rate above zero was required to have one, so a rate of 0
                                    // still posts a zero credit against whatever DND_STAX_ACC
                                    // holds, possibly an empty code.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString());
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    // For a row with gross 400 and sales tax 68, this line credits
                                    // 68 and the gross line credits 400. Together the row adds 468
                                    // to the credit side, to be matched by the single debit.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE =(!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()))? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()): null ;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
                                    vchrSucess = _VoucherEntry.CreateVoucher(evn);


                                }
                                // If the tax line did not return 1, the save throws before the SED
                                // step. A failure is never carried on into another line of the
                                // same row.
                                if (vchrSucess != 1) throw new Exception("Error while Createing Voucher");
                                if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
                                {
                                    // The SED line takes the next J. For a row with all three
                                    // values, that row's lines are numbered n, n+1 and n+2 in
                                    // gross, tax, SED order.
                                    J++;


                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = J;
                                    // The SED account goes through GetRawCode for the voucher
                                    // line, while the detail row written later stores DND_SED_ACC
                                    // exactly as the grid holds it.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString());
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    // The credit is read from DND_SED_AMT, while the line depends
                                    // on DND_SED_RATE. A DBNull amount cell with a rate present
                                    // throws InvalidCastException.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;                                    
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
                                    // The SED result is not checked inside this row. It is checked
                                    // after the next row's gross step, or by the check after the
                                    // loop for the last row.
                                    vchrSucess = _VoucherEntry.CreateVoucher(evn);

                                }

                            }
                        }



                        // This is the last gate before the note tables are touched: the most
                        // recent voucher-line result must be 1.
                        if (vchrSucess != 1) throw new Exception("Error while Createing Voucher");
                        var schema1 = GLDataLayer.iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_MST");

                        // Note master header values come from page controls and session values.
                        // DNM_VCHR_NO links the note to the voucher written above, and DNM_NO is
                        // the note number from the numbering step.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_YEAR = UXUtilities.Curr_Year;
                        // The verification and posting tags start at "0", and the setoff and
                        // sales-tax-adjusted amounts start at 0, for every new note.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_TAG = "0";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_VCHR_TYPE = VCHR_DROP.SelectedValue.ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_VCHR_NO = ViewState["Vchrno"].ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SITE_CODE = UXUtilities.SiteCode;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS1 = (!string.IsNullOrEmpty(AnayalistCheckList.Text)) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS2 = (!string.IsNullOrEmpty(Anayalist2CheckList.Text)) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS3 = (!string.IsNullOrEmpty(Anayalist3CheckList.Text)) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS4 = (!string.IsNullOrEmpty(Anayalist4CheckList.Text)) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS5 =(!string.IsNullOrEmpty(Anayalist5CheckList.Text)) ?  Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CC_CODE = (!string.IsNullOrEmpty(CostOfCenterCheckList.Text)) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        // Amount, credit days and the five exchange rates default to 0 when their
                        // box is empty. A non-numeric entry still throws FormatException.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_AMOUNT = (!string.IsNullOrEmpty(AMOUNT_TXT.Text)) ? Convert.ToDecimal(AMOUNT_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREATEDBY = UXUtilities.User_ID;
                        // Created and modified stamps keep only the date part (DateTime.Now.Date),
                        // unlike the voucher tables, which store the full time.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREATEDWHEN = System.DateTime.Now.Date;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREDIT_DAYS = (!string.IsNullOrEmpty(CREDIT_TXT.Text)) ? Convert.ToDecimal(CREDIT_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CURR_CODE = CURR_DROP.SelectedValue.ToString();
                        // The supplier code is stored through GetRawCode without an empty check,
                        // unlike the optional pickers, which fall back to null.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CUST_CODE = Utilities.GetRawCode(SupplierCheckList.Text);
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CUST_TYPE = (!string.IsNullOrEmpty(ViewState["CST_TYPE"].ToString())) ? ViewState["CST_TYPE"].ToString() : "";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_DESC = NARATION_TXT.InnerText.ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_DOCTYPE = doc_type.SelectedValue.ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_DT = rdpAddDate.SelectedDate.Value;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 = (!string.IsNullOrEmpty(CURR1_TXT.Text)) ? Convert.ToDecimal(CURR1_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 = (!string.IsNullOrEmpty(CURR2_TXT.Text)) ? Convert.ToDecimal(CURR2_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 = (!string.IsNullOrEmpty(CURR3_TXT.Text)) ? Convert.ToDecimal(CURR3_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 = (!string.IsNullOrEmpty(CURR4_TXT.Text)) ? Convert.ToDecimal(CURR4_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 = (!string.IsNullOrEmpty(CURR5_TXT.Text)) ? Convert.ToDecimal(CURR5_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_MODIFIEDBY = "";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_MODIFIEDWHEN = System.DateTime.Now.Date;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_NO = ViewState["vchrno"].ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_PARTY_CODE = (!string.IsNullOrEmpty(SubLedgerCheckList.Text)) ? Utilities.GetRawCode(SubLedgerCheckList.Text) : null;
                        // The note period is the current period, matching the voucher master
                        // rather than the per-row DND_PERIOD used on the voucher lines.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_PERIOD = UXUtilities.Curr_Per;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_REF = REF_TXT.Text;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SALMAN_CODE = "";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SETOFF_AMT = 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SETOFF_TAG = 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_STAX_ADJUSTED = 0;
                        // TRANS_TAG is "1" for a new note and "0" in the edit branch. TYPE is "1"
                        // in both.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_TRANS_TAG = "1";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_TYPE = "1";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_USR_HIST = "";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_LVL_HIST = "";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SALMAN_CODE = null;
                        evn.SetMaster(GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST);
                        // sucess is a class-level field. Insert must return exactly 1 for the
                        // detail rows to be written, and any other value goes straight to the
                        // error message below.
                        sucess = _voucher.Insert(evn);



                        if (sucess == 1)
                        {
                            var schema3 = GLDataLayer.iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_DTL");
                            int transno = 1;

                            // Each grid row in DefaultView becomes one AP_DRCRNOTE_DTL row, keyed
                            // by the note number and the row's own DND_TRANSNO, whether or not it
                            // produced any voucher lines.
                            for (int j = 0; j < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; j++)
                            {
                                transno = transno++;

                                // Code columns pass through GetRawCode when non-empty and become
                                // null when empty. DND_SED_ACC is handled differently and is
                                // stored exactly as the grid holds it.
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS1"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS1"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS2"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS2"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS3"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS3"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS4"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS4"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS5"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_ANALYSIS5"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_CC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_CC_CODE"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_COSTCNTR_CODE"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_CO_CODE"].ToString();
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_CUST_CODE"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_CUST_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_DCN_GL_ACC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_DESC"].ToString();
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_DRCRNT_TYPE"].ToString();
                                // Numeric columns become 0 when empty, so the stored detail always
                                // holds numbers, even for rows that had no tax lines. Non-numeric
                                // text throws FormatException.
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_GROSSAMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_GROSSAMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_GROSSAMT"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_NET_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_NET_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_NET_AMT"].ToString()) : 0;
                                // Every detail row takes the same ViewState["vchrno"] note number
                                // as DNM_NO on the master.
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = ViewState["vchrno"].ToString();
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_PARTY_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_PARTY_CODE"].ToString()) :null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_PERIOD"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_PERIOD"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SED_ACC"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SED_ACC"].ToString() : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SED_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SED_AMT"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SED_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SED_RATE"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SED_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SETOFF_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SETOFF_AMT"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SETOFF_TAG"].ToString();
                                // Site and company come from the row, not from UXUtilities, so
                                // they keep whatever values the grid row was built with.
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_SITE_CODE"].ToString();
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_ACC"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_ACC"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_AMT"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_RATE"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_SETOFF = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_SETOFF"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_SETOFF"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_STAX_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TAXABLE_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_TAXABLE_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_TAXABLE_AMT"].ToString()) : 0;
                                // DND_TRANSNO has no fallback for an empty value. An empty cell
                                // makes Convert.ToDecimal throw FormatException, which stops the
                                // save after the master row was already inserted.
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_TRANSNO"].ToString());
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_VAL_EXCLUD_STAX"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[j]["DND_YEAR"].ToString();
                                evn.SetMaster(GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL);
                                // Each Create_details call overwrites sucess. The test that
                                // follows therefore reflects the last detail row written, or the
                                // Insert result when the grid has no rows.
                                sucess = _voucher.Create_details(evn);
                            }
                        }


                        if (sucess == 1)
                        {
                            // On success, the success message and image are shown, fnt_pnl becomes
                            // visible, back_pnl is hidden, and the save/undo buttons in TopControl
                            // are disabled.
                            Utilities.SetMessage(lblMessage, "Voucher Save successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                            imgsuccess.Visible = true;
                            fnt_pnl.Visible = true;
                            back_pnl.Visible = false;
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                            DataSet DS;
                            DS = new DataSet();
                            // SelectAll_Listing is called with the selected document type. Its
                            // AP_DRCRNOTE_MST table is rebound to grd_Vchrs, so the listing shows
                            // the stored notes after the insert.
                            DS = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue).GetMaster();
                            grd_Vchrs.DataSource = DS.Tables["AP_DRCRNOTE_MST"];
                            grd_Vchrs.DataBind();

                        }
                        else
                        {
                            // Reached when Insert or the last Create_details did not return 1. The
                            // error image is shown and save/undo are re-enabled.
                            Utilities.SetMessage(lblMessage, "Error while Createing Voucher", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            imgsuccess.Visible = false;
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                        }
                    }
                    // Edit branch, used when action is "E". The earlier voucher is removed first,
                    // then the voucher master and lines are rewritten under
                    // ViewState["PRE_VCHR_NO"]. After that the note master is edited, removed rows
                    // are deleted, and the remaining rows are inserted or updated.
                    if (ViewState["action"].ToString() == "E")
                    {


                        //Edit Master----------------------

                        _dsData = (DataSet)ViewState["datacollection"];

                        int tranno;
                        int vchrSucess = 0;

                        try
                        {
                            // DeleteVocuher runs for the earlier voucher number and type before
                            // the voucher master and lines are written again, taking its company,
                            // year and period from the note. An exception here raises a browser
                            // alert and stops the save.
                            iSherp_Core.Schema_Classes.GL_DELVCHRMST delVchr = new iSherp_Core.Schema_Classes.GL_DELVCHRMST();
                            // The deletion key values come from the first row of the stored
                            // AP_DRCRNOTE_MST table in _dsData, not from the page controls. A
                            // table with no rows makes DefaultView[0] throw inside this try.
                            delVchr.DVM_CO_CODE = _dsData.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_CO_CODE"].ToString();
                            delVchr.DVM_YEAR = _dsData.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_YEAR"].ToString();
                            delVchr.DVM_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_MST"].DefaultView[0]["DNM_PERIOD"]);
                            evn.SetMaster(delVchr);
                            // DeleteVocuher receives the earlier voucher number from
                            // ViewState["PRE_VCHR_NO"], the type currently selected in VCHR_DROP,
                            // and evn carrying company, year and period. Its return value is
                            // stored in tranno.
                            tranno = _VoucherEntry.DeleteVocuher(ViewState["PRE_VCHR_NO"].ToString(), VCHR_DROP.SelectedValue, evn);
                        }
                        catch (Exception ex)
                        { System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(System.Web.UI.Page), "Alert", "<script>alert('" + ex.ToString() + "');</script>", false); throw; }






                        // This is the same supplier lookup as the new branch. No matching CST_CODE
                        // throws at DefaultView[0], and an empty CST_LNKCODE throws the mapping
                        // message. In this branch these checks run after the delete call.
                        DataSet ds = new DataSet();
                        ds = (DataSet)CstSup_BL.GetAll(evn).GetMaster();
                        ds.Tables[0].DefaultView.RowFilter = "";
                        ds.Tables[0].DefaultView.RowFilter = "CST_CODE ='" + Utilities.GetRawCode(SupplierCheckList.Text) + "'";
                        string PreparerAccount = ds.Tables[0].DefaultView[0]["CST_LNKCODE"].ToString();
                        if (string.IsNullOrEmpty(PreparerAccount))
                            throw new Exception("Chart of account is not map on selected supplier");



                        // This is the same account pre-check as the new branch, reporting the
                        // zero-based row index. A positive gross, tax rate or SED rate without its
                        // account stops the edit here.
                        for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }
                        }

                        //--------------------VOUCHER Edit------------------------



                        var schema = GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");

                        // The master keeps the earlier number from PRE_VCHR_NO instead of
                        // generating a new one, so the rewritten lines below attach to that same
                        // number. updateVchrMaster is called with the local env.
                        IDBVoucherEntry vouchcontrllr = new VoucherEntry();
                        IEnvelope env = new Envelope();
                        env.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRMASTER);
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        // Year and period are again taken from the current period, so an edited
                        // voucher is stamped with the active period, as a new one is.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_NO = ViewState["PRE_VCHR_NO"].ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC = NARATION_TXT.InnerText;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT = rdpAddDate.SelectedDate.Value;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = "0";
                        // The payee is rebuilt from the current supplier title and picker text in
                        // the same T(S001) form. Changing the supplier on the page changes the
                        // stored payee.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = SUPTITLE_TXT.Text + "(" + Utilities.GetRawCode(SupplierCheckList.Text) + ")";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = System.DateTime.Now;
                        evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRMASTER);
                        vchrSucess = vouchcontrllr.updateVchrMaster(env);
                        ////////////creating details

                        var schema2 = GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");


                        // Numbering restarts at 1 for the debit line, using the same scheme as the
                        // new branch.
                        int J = 1;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
                        // The period comes from the first grid row, as in the new branch. An empty
                        // grid throws here, after the master update has already run.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[0]["DND_PERIOD"]);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = J;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = PreparerAccount;
                        // The debit again equals AMOUNT_TXT, which the earlier text comparison
                        // tied to txtQtyCr.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(AMOUNT_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(CostOfCenterCheckList.Text)) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(SubLedgerCheckList.Text)) ? Utilities.GetRawCode(SubLedgerCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(SupplierCheckList.Text)) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = (ViewState["CST_TYPE"] != null) ? ViewState["CST_TYPE"].ToString() : "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        // Reporting amounts are computed as in the new branch, as the line amount
                        // times the CURRn_TXT rate. An empty rate box throws FormatException.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(AnayalistCheckList.Text)) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(Anayalist2CheckList.Text)) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(Anayalist3CheckList.Text)) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(Anayalist4CheckList.Text)) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(Anayalist5CheckList.Text)) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                        evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
                        // Lines are written with CreateVoucher in the edit branch as well; this
                        // code has no per-line update call.
                        vchrSucess = _VoucherEntry.CreateVoucher(evn);
                        int Z = 0;


                        // The credit loop follows the new branch row by row: gross, then sales
                        // tax, then SED. Each line is written only when its column is non-empty
                        // and takes the next J.
                        if (vchrSucess == 1)
                        {
                            for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                                {
                                    J++;


                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    // Every rewritten line uses PRE_VCHR_NO, so the edited voucher
                                    // keeps the number the note was loaded with.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = J;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString());
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    // The gross credit again uses the row's DND_GROSSAMT. The
                                    // non-empty test rules out DBNull, so only text that is not a
                                    // number fails here.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
                                    vchrSucess = _VoucherEntry.CreateVoucher(evn);


                                }
                                // This is the same check between steps as the new branch. A
                                // skipped gross step leaves the earlier result of 1 in place.
                                if (vchrSucess != 1) throw new Exception("Error while Createing Voucher");
                                if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
                                {
                                    J++;


                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = J;
                                    // The sales tax line credits GetRawCode of DND_STAX_ACC with
                                    // the row's DND_STAX_AMT. A rate of 0 still yields a zero
                                    // line, numbered with the next J.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString());
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
                                    vchrSucess = _VoucherEntry.CreateVoucher(evn);


                                }
                                if (vchrSucess != 1) throw new Exception("Error while Createing Voucher");
                                if (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
                                {
                                    J++;


                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = J;
                                    // The SED account passes through GetRawCode for the voucher
                                    // line, while the detail row stores DND_SED_ACC unchanged.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString());
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CREATEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_MODIFIEDBY"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = (Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text));
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = System.DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
                                    vchrSucess = _VoucherEntry.CreateVoucher(evn);


                                }

                            }
                        }


                        // This is the final voucher check in the edit branch; the note master is
                        // edited only after it passes.
                        if (vchrSucess != 1) throw new Exception("Error while Createing Voucher");
                        var schema1 = GLDataLayer.iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_MST");

                        // In the edited note master, DNM_NO comes straight from NO_TXT and
                        // DNM_MODIFIEDBY is Utilities.User. The supplier code becomes null when
                        // GetRawCode returns empty, and CST_TYPE falls back to "0" when missing.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_YEAR = UXUtilities.Curr_Year;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_TAG = "0";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_VCHR_TYPE = VCHR_DROP.SelectedValue.ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_VCHR_NO = "0";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SITE_CODE = UXUtilities.SiteCode;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS1 = (!string.IsNullOrEmpty(AnayalistCheckList.Text)) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS2 = (!string.IsNullOrEmpty(Anayalist2CheckList.Text)) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS3 = (!string.IsNullOrEmpty(Anayalist3CheckList.Text)) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS4 = (!string.IsNullOrEmpty(Anayalist4CheckList.Text)) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_ANALYSIS5 = (!string.IsNullOrEmpty(Anayalist5CheckList.Text)) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CC_CODE = (!string.IsNullOrEmpty(CostOfCenterCheckList.Text)) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        // Amount, credit days and exchange rates use the same empty-to-zero
                        // defaults as the new branch. Any non-numeric text throws before Edit
                        // runs.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_AMOUNT = (!string.IsNullOrEmpty(AMOUNT_TXT.Text)) ? Convert.ToDecimal(AMOUNT_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREATEDWHEN = System.DateTime.Now.Date;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CREDIT_DAYS = (!string.IsNullOrEmpty(CREDIT_TXT.Text)) ? Convert.ToDecimal(CREDIT_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CURR_CODE = CURR_DROP.SelectedValue.ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CUST_CODE = (!string.IsNullOrEmpty(Utilities.GetRawCode(SupplierCheckList.Text))) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_CUST_TYPE = (ViewState["CST_TYPE"] != null) ? ViewState["CST_TYPE"].ToString() : "0";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_DESC = NARATION_TXT.InnerText.ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_DOCTYPE = doc_type.SelectedValue.ToString();
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_DT = rdpAddDate.SelectedDate.Value;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 = (!string.IsNullOrEmpty(CURR1_TXT.Text)) ? Convert.ToDecimal(CURR1_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 = (!string.IsNullOrEmpty(CURR2_TXT.Text)) ? Convert.ToDecimal(CURR2_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 = (!string.IsNullOrEmpty(CURR3_TXT.Text)) ? Convert.ToDecimal(CURR3_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 = (!string.IsNullOrEmpty(CURR4_TXT.Text)) ? Convert.ToDecimal(CURR4_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 = (!string.IsNullOrEmpty(CURR5_TXT.Text)) ? Convert.ToDecimal(CURR5_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_MODIFIEDBY = Utilities.User;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_MODIFIEDWHEN = System.DateTime.Now.Date;
                        // NO_TXT must still hold the note's number, because every detail insert
                        // and update in this branch also takes DND_NO from it.
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_NO = NO_TXT.Text;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_PARTY_CODE = (!string.IsNullOrEmpty(SubLedgerCheckList.Text)) ? Utilities.GetRawCode(SubLedgerCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_PERIOD = UXUtilities.Curr_Per;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_REF = REF_TXT.Text;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SALMAN_CODE = "";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SETOFF_AMT = 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SETOFF_TAG = 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_STAX_ADJUSTED = 0;
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_TRANS_TAG = "0";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_TYPE = "1";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_USR_HIST = "";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_VER_LVL_HIST = "";
                        GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST.DNM_SALMAN_CODE = null;
                        evn.SetMaster(GLDataLayer.iSherpDbContext.AP_DRCRNOTE_MST);
                        // Edit's result is stored in sucess. For the detail rows, it only needs to
                        // be zero or more, whereas the new branch requires exactly 1.
                        sucess = _voucher.Edit(evn);


                        //--------------details delete--------------
                        if (_dsData.Tables.Contains("tblDelete") && _dsData.Tables["tblDelete"].Rows.Count > 0)
                        {
                            var schema3 = GLDataLayer.iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_DTL");
                            for (int i = 0; i < _dsData.Tables["tblDelete"].Rows.Count; i++)
                            {
                                if (_dsData.Tables["tblDelete"].Rows[i]["RowState"].ToString() == "0")
                                {
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["tblDelete"].Rows[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["tblDelete"].Rows[i]["DND_SITE_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["tblDelete"].Rows[i]["DND_YEAR"].ToString();
                                    // Period and transaction number are converted from the cell
                                    // object, so a DBNull cell in either column throws
                                    // InvalidCastException.
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = _dsData.Tables["tblDelete"].Rows[i]["DND_NO"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i]["DND_TRANSNO"]);
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL);

                                    int outResult = _voucher.Remove(evn);
                                }
                            }
                        }

                        // Detail rows are processed only when Edit returned zero or more. A
                        // negative value skips them and leads to the edit error message.
                        if (sucess >= 0)
                        {
                            //Saving Detail Rows---------

                            var schema3 = GLDataLayer.iSherpDbContext.GetSchemaObject("AP_DRCRNOTE_DTL");
                            int transno = 0;

                            for (int i = 0; i < _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {

                                // RowState "0" in the grid table marks a row to insert with
                                // Create_details. Any other value, including an empty cell, sends
                                // the row to UpdateVchrDetail.
                                if (_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["RowState"].ToString() == "0")
                                {
                                    // The field mapping matches the new branch, except that DND_NO
                                    // comes from NO_TXT. DND_SED_ACC is again stored without
                                    // GetRawCode.
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_GROSSAMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_NET_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = NO_TXT.Text;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_SETOFF = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TAXABLE_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
                                    // DND_TRANSNO must be whole-number text here. Convert.ToInt32
                                    // accepts "3" but throws FormatException on "3.00".
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToInt32(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString());
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL);
                                    // Create_details overwrites sucess, and so does
                                    // UpdateVchrDetail in the other branch, so the final test
                                    // reflects only the last row handled.
                                    sucess = _voucher.Create_details(evn);
                                }
                                else
                                {

                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS1 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS2 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS3 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS4 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_ANALYSIS5 = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_COSTCNTR_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_COSTCNTR_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_GROSSAMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_NET_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_NO = NO_TXT.Text;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_PARTY_CODE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_PERIOD = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString())) ? _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_ACC = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString())) ? Utilities.GetRawCode(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_RATE = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_SETOFF = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TAXABLE_AMT = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
                                    // For updates, the transaction number first goes through
                                    // UXUtilities.Conversion_DecimaltoString before
                                    // Convert.ToInt32. The insert path converts the cell text
                                    // directly.
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString()));
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = (!string.IsNullOrEmpty(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString())) ? Convert.ToDecimal(_dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AP_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.AP_DRCRNOTE_DTL);
                                    // UpdateVchrDetail receives every column, including the note
                                    // number and transaction number, through evn.
                                    sucess = _voucher.UpdateVchrDetail(evn);
                                }
                            }
                        }


                        //-----------------Detail Edit End---------------------

                        if (sucess >= 0)
                        {
                            // Success needs only a non-negative sucess, coming from the last
                            // detail write, or from Edit when the grid has no rows. The listing
                            // grid is not reloaded after an edit.
                            Utilities.SetMessage(lblMessage, "Voucher Edit successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                            imgsuccess.Visible = true;
                            fnt_pnl.Visible = true;
                            back_pnl.Visible = false;
                            UXUtilities.DisableSave_UndoTopControl(TopControl);
                        }
                        else
                        {
                            // Reached when the last recorded result is negative. The error image
                            // is shown and save/undo are re-enabled.
                            Utilities.SetMessage(lblMessage, "Error while editing Voucher", MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                            imgsuccess.Visible = false;
                            UXUtilities.EnableSave_UndoTopControl(TopControl);
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // Every exception thrown above ends here, including the validation messages,
                // conversion errors and the rethrow from the DeleteVocuher catch. It is logged
                // through ErrorLogger, only ex.Message is shown, and save/undo are re-enabled.
                // This handler starts no transaction of its own, so it does not reverse writes
                // completed before the exception.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }



        }
        #endregion
        #endregion



    }
}
