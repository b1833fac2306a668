/*
 * Handles the top Save click for a customer note: it checks the date, the amounts and the document
 * number, then posts one general-ledger voucher and the matching AR note records. The voucher gets
 * a master row, a credit line to the customer's linked account for the header amount, and, for
 * each grid row with a gross amount, a debit for that amount, plus extra debits when the row's
 * STAX or SED rate is above 0. An AR note master, its detail rows and a GL_VCHRTRACK row that ties
 * the document number to the voucher number follow. In edit mode the old voucher is deleted and
 * rebuilt under its previous number, and detail rows are removed, inserted or updated by a
 * RowState column. Most writes fill a schema object on GLDataLayer.iSherpDbContext and pass it in
 * the shared evn envelope, while ViewState keys carry numbers and grid data between steps.
 */
using GLDataLayer;
using iSherp_Core;
using iSherp_Core.GL;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.SessionState;
using System.Net.Mail;
using System.Data.Entity;
using System.Runtime.CompilerServices;
using System.Web.UI;
using Telerik.Web.UI;
using System.Web.Mail;
using System.Web.UI.WebControls;
using alroRex.App_Start;
using GLSetup;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace alroRex.AR
{
    public partial class CVoucherCustomer : System.Web.UI.Page
    {
        /// <summary>
        /// Runs as a single pass with no return value. The checks at the top throw on bad input,
        /// then either the "N" branch or the "E" branch writes to the database, and each branch
        /// ends by showing a success message and rebinding grd_Vchrs. Any exception from any step,
        /// including those the checks raise on purpose, ends in the single catch at the bottom.
        /// Apart from the browser alert for a failed delete in edit mode, that catch is the only
        /// way an error reaches the user.
        /// </summary>
        private void TopSave_Click(object sender, System.EventArgs e)
        {
            // Nothing in this method undoes calls that finished before a throw. If, for example,
            // the AR master insert throws after the voucher lines were created, those lines stay,
            // and the catch below only logs the error, reports it and re-enables the toolbar.
            try
            {
                // Curr_Year is parsed with Convert.ToInt32 and Curr_Per is used as the month. A
                // non-numeric year, or a period outside 1 to 12, makes this constructor throw
                // before any other check, and the catch shows the framework's message.
                System.DateTime BeginDate = new System.DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, 1);
                // DaysInMonth gives the last day of the period's month, so EndDate falls on the
                // final day of the same month as BeginDate. For period 2 that day is 28 or 29,
                // depending on the year.
                System.DateTime EndDate = new System.DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, System.DateTime.DaysInMonth(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per));
                System.DateTime Vchr_Date;
                Vchr_Date = default(System.DateTime);
                // SelectedDate is nullable, and .Value throws InvalidOperationException when no
                // date is picked. An empty date picker therefore stops the save here with that
                // framework message, and later lines that read the picker again can rely on it
                // holding a date.
                Vchr_Date = rdpAddDate.SelectedDate.Value;
                // Both operands of | are evaluated. The voucher's year is compared with
                // ActiveMonthStartDate and its month with ActiveMonthEndDate, and a mismatch in
                // either throws. A date in the right month of another year fails on the year test
                // alone.
                if (UXUtilities.ActiveMonthStartDate.Year != Vchr_Date.Year | UXUtilities.ActiveMonthEndDate.Month != Vchr_Date.Month)
                {
                    throw new Exception("Date must be in current period ");
                }

                // The two amount boxes are compared as text, not as numbers, so both must hold the
                // same characters. The credit line later posts AMOUNT_TXT as the voucher total,
                // and this check is what ties that total to txtQtyCr.
                if (txtQtyCr.Text != AMOUNT_TXT.Text)
                    throw new Exception("Debit Voucher (Customer)', 'You have specified different amount in debit and credit");

                long _prefixLen = 0;
                long _docLen = 0;
                // Numbering runs only when action is "N". Autogenerate ("1") asks Gen_no_D for a
                // number, and manual ("0") validates NO_TXT. In edit mode neither branch runs, so
                // _vchrno is not set here and the edit path takes its numbers from NO_TXT and
                // PRE_VCHR_NO instead. A missing DSD_AUTOGEN or action entry throws
                // NullReferenceException on ToString.
                if (ViewState["DSD_AUTOGEN"].ToString() == "1" && ViewState["action"].ToString() == "N")
                {
                    // The prefix length counts only when a prefix is configured; an empty
                    // DSD_PREFIX leaves _prefixLen at 0.
                    if (!string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString()))
                        _prefixLen = ViewState["DSD_PREFIX"].ToString().Length;
                    // Only the mask's length matters here, not its content: a mask of five
                    // characters gives 5, the same figure Gen_no_D receives as its last argument.
                    _docLen = ViewState["DSD_MASK"].ToString().Length;
                    if (ViewState["DSD_INITLZONPER"].ToString() == "1")
                    {
                        // Gen_no_D receives the document type chosen in doc_type, the prefix (or
                        // "" when none is set), the DSD_INITLZONPER flag text and the mask length.
                        // Its result becomes _vchrno, which the AR master, the AR detail rows and
                        // the track row use as the document number.
                        ViewState["_vchrno"] = _voucher.Gen_no_D(doc_type.SelectedValue.ToString(), !string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString()) ? ViewState["DSD_PREFIX"].ToString() : "", ViewState["DSD_INITLZONPER"].ToString(), ViewState["DSD_MASK"].ToString().Length);
                    }
                    else 
                    {
                        // Makes the same call with the same four arguments as the "1" case, so the
                        // flag value itself still reaches Gen_no_D.
                        ViewState["_vchrno"] = _voucher.Gen_no_D(doc_type.SelectedValue.ToString(), !string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString()) ? ViewState["DSD_PREFIX"].ToString() : "", ViewState["DSD_INITLZONPER"].ToString(), ViewState["DSD_MASK"].ToString().Length);
                    }
                }
                else if (ViewState["DSD_AUTOGEN"].ToString() == "0" && ViewState["action"].ToString() == "N")
                {
                    // A manually typed number is checked by Gen_no_Validation_D against the
                    // DSD_INITLZONPER flag. Any non-empty string it returns is treated as the
                    // error text and thrown, so an empty or null result means the number passed.
                    string errors = _voucher.Gen_no_Validation_D(ViewState["DSD_INITLZONPER"].ToString(), NO_TXT.Text);
                    if (!string.IsNullOrEmpty(errors))
                        throw new Exception(errors);
                    // The typed number is used exactly as entered; no prefix or mask is applied to
                    // it by this code.
                    ViewState["_vchrno"] = NO_TXT.Text;
                }

                #region Checking Acm Code 
                // Nothing below is written unless chekcing() returns true. When it returns false,
                // the handler ends without a message from this method, after the date, amount and
                // numbering steps above have already run.
                if (chekcing())
                {
                    // "N" marks a new note. The "E" branch further down handles edits, and any
                    // other action value skips both branches.
                    if (ViewState["action"].ToString() == "N")
                    {
                        // datacollection is the DataSet kept in ViewState for the grid. Its rows
                        // are read through DefaultView, so any RowFilter or sort set on that view
                        // elsewhere decides which rows are checked, posted and stored, and in what
                        // order they receive transaction numbers.
                        _dsData = (System.Data.DataSet)ViewState["datacollection"];

                        // checking Acm code map on the customer 
                        System.Data.DataSet _ds = new System.Data.DataSet();

                        // evn is shared by the customer lookup and by every insert below. Its ID
                        // is set to "1", the customers, before the customer list is fetched.
                        evn.ID = "1";

                        // With evn.ID at "1", GetAll returns an envelope whose master is cast to a
                        // DataSet; the cast throws InvalidCastException if it holds anything else.
                        // The first table of that DataSet is searched for the chosen customer.
                        _ds = (System.Data.DataSet)CstSup_BL.GetAll(evn).GetMaster();
                        // Clearing any earlier filter first means the next filter is applied to
                        // the full customer table.
                        _ds.Tables[0].DefaultView.RowFilter = "";

                        // The code from SupplierCheckList is reduced by GetRawCode, and a null
                        // result becomes "". Each single quote is doubled for the filter
                        // expression, so a code O'B becomes CST_CODE ='O''B' and the quote stays
                        // inside the literal.
                        _ds.Tables[0].DefaultView.RowFilter = "CST_CODE ='" + (Utilities.GetRawCode(SupplierCheckList.Text) ?? "").Replace("'", "''") + "'";

                        // Row 0 of the filtered view is the first matching customer. When nothing
                        // matches, this indexer throws IndexOutOfRangeException and the save stops
                        // with that message. When several customers match, only the first one's
                        // CST_LNKCODE is used.
                        string _Vgl_code = _ds.Tables[0].DefaultView[0]["CST_LNKCODE"].ToString();

                        // An empty link code stops the save before any insert, because the credit
                        // line below has no other source for its account.
                        if (string.IsNullOrEmpty(_Vgl_code))
                            throw new Exception("Chart of account is not map on selected supplier");


                        // Checking GL Code on the details row
                        for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                        {
                            // checking acount field
                            if (!string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                            {
                                // Each grid row with a gross amount above 0 needs
                                // DND_DCN_GL_ACC_CODE. An empty gross skips the test, and
                                // non-numeric text throws FormatException from Convert.ToDecimal.
                                // The reported index is zero-based, so a missing account on the
                                // third row gives the message with '2'.
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }

                            // checking STAX acount field
                            if (!string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
                            {
                                // A STAX rate above 0 needs DND_STAX_ACC, while a rate of 0 or an
                                // empty rate needs no account. This matches the STAX posting
                                // below, which also keys on a rate above 0.
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }

                            // checking SED acount field
                            if (!string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
                            {
                                // The SED test works the same way: only a rate above 0 demands
                                // DND_SED_ACC, and the same zero-based row index appears in the
                                // message.
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }

                        }



                        // end checking 

                        // Inserting  records on voucher master table 

                        GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");

                        // The GL voucher number is kept apart from the document number. Vchrno
                        // goes on the voucher master and on every voucher line, while _vchrno from
                        // the numbering step goes on the AR note tables; the track row below
                        // stores both.
                        ViewState["Vchrno"] = CreateVoucherNumber();

                        iSherp_Core.GL.IDBVoucherEntry _MasterEntry;
                        iSherp_Core.IEnvelope _MasterEnvelope;

                        // A fresh VoucherEntry is used only for the master row. Every voucher line
                        // below goes through the _VoucherEntry member, and the AR records go
                        // through _voucher.
                        _MasterEntry = new VoucherEntry();

                        _MasterEnvelope = new iSherp_Core.Envelope();

                        // The envelope receives the master object first, its fields are filled
                        // next, and Create runs after the last assignment. A field set after that
                        // call is not part of it.
                        _MasterEnvelope.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRMASTER);

                        // Company, year, period and site come from UXUtilities session values, not
                        // from the grid. The voucher lines below take company, year and period
                        // from each grid row instead.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        // VCHR_DROP's value is the voucher type here and on every line, and the
                        // edit path deletes the old voucher by the same selection.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
                        // Curr_Per is turned into text and back into a decimal, so a period of 3
                        // is stored as 3.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
                        // The number just produced by CreateVoucherNumber, read back from
                        // ViewState.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_NO = ViewState["Vchrno"].ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
                        // The narration text is reused as the description of the master, of every
                        // voucher line and of the AR master.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC = NARATION_TXT.InnerText;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
                        // The current user ID fills the created-by, modified-by and posted-by
                        // fields alike.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = DateTime.Now;
                        // VM_DT is the same picker date that was checked against the current
                        // period at the top.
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
                        // The payee is the customer title followed by the raw code in brackets:
                        // title T with code C01 gives "T(C01)".
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = SUPTITLE_TXT.Text + "(" + Utilities.GetRawCode(SupplierCheckList.Text) + ")";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = DateTime.Now;
                        // VM_ACCRU_TAG is set only on this path; the edit path's master does not
                        // assign it.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_ACCRU_TAG = "0";

                        // The value returned by Create is stored, then replaced by the receivable
                        // line's result at the next CreateVoucher. Only that later result gates
                        // the grid lines.
                        int _Results = _MasterEntry.Create(_MasterEnvelope);


                        // Inserting  receivable entry     

                        GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

                        // Transaction numbers follow posting order, starting at 1 for the credit
                        // line. With two grid rows, the first having a gross amount and a STAX
                        // rate above 0 and the second a gross amount only, the lines are numbered
                        // 1 credit, 2 first-row gross, 3 first-row STAX and 4 second-row gross.
                        int iTrans_No = 1;

                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
                        // The credit line's period comes from the first grid row's DND_PERIOD, not
                        // from Curr_Per. With no rows in the view, DefaultView[0] throws and
                        // nothing is posted after the master.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_PERIOD"]);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                        // This line always gets 1, since iTrans_No was set to 1 just above.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = iTrans_No;
                        // The credit goes to the account linked to the customer, as found by the
                        // lookup above.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = _Vgl_code;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                        // The credit is the header amount, which equals txtQtyCr by the text check
                        // at the top. This code does not add up the debits: a header of 1180
                        // against one row with gross 1000 and STAX amount 180 gives 1180 on each
                        // side only because the entered header matches that sum.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(AMOUNT_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                        // The header-level cost centre comes from CostOfCenterCheckList, and an
                        // empty box stores null. Grid lines use each row's DND_CC_CODE instead.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(CostOfCenterCheckList.Text) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                        // The picker is known to hold a date here, because .Value at the top would
                        // already have thrown otherwise. For a null box, Convert.ToDateTime would
                        // give DateTime.MinValue.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                        // The customer code is stored after GetRawCode, and an empty box stores
                        // null.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(SupplierCheckList.Text) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
                        // A missing CST_TYPE entry stores "0" here; the new-note AR master below
                        // reads the same entry without this null test.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = ViewState["CST_TYPE"] != null ? ViewState["CST_TYPE"].ToString() : "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        // Each reporting-currency amount is the line amount times the rate typed
                        // in CURR1_TXT to CURR5_TXT. For this credit line of 1000 with CURR1_TXT
                        // at 0.5, VD_CR_REPCURR1 is 500 and VD_DR_REPCURR1 is 0. An empty rate box
                        // throws FormatException here, although the AR master later stores an
                        // empty box as 0.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        // Analysis codes for the credit line come from the five header boxes
                        // through GetRawCode, and empty boxes store null.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(AnayalistCheckList.Text) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(Anayalist2CheckList.Text) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(Anayalist3CheckList.Text) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(Anayalist4CheckList.Text) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(Anayalist5CheckList.Text) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                        // evn still carries ID "1" from the customer lookup when it is passed to
                        // CreateVoucher.
                        evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);

                        // Only a result of exactly 1 lets the grid lines below be posted. Any
                        // other value skips them, but the AR records are still written.
                        _Results = _VoucherEntry.CreateVoucher(evn);

                        #region Inserting values on voucher details table for details section 

                        if (_Results == 1)
                        {

                            // The loop walks the same DefaultView as the account checks above, so
                            // each row posted here has already passed those tests.
                            for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {
                                // A row gets a gross debit line whenever DND_GROSSAMT is
                                // non-empty. A gross of "0" still posts a line with a 0 debit, and
                                // its account code then comes from whatever DND_DCN_GL_ACC_CODE
                                // holds.
                                if (!string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                                {

                                    // The counter rises before each posted line, so transaction
                                    // numbers within one save have no gaps.
                                    iTrans_No = iTrans_No + 1;

                                    // The company code comes from the grid row, unlike the credit
                                    // line, which uses UXUtilities.CompanyCode.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    // Year and period come from the row, so a row carrying another
                                    // period puts its line in that period while the master keeps
                                    // Curr_Per.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = iTrans_No;
                                    // The grid's account code goes through GetRawCode before
                                    // posting, while the customer's link code on the credit line is
                                    // used as stored.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString());
                                    // A DBNull cell gives "" from ToString and is skipped by the
                                    // test above, so this conversion only sees filled cells;
                                    // non-numeric text would already have thrown in the checks.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"]);
                                    // The debit amount is the row's gross amount.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    // Each row's own cost centre is used, reduced by GetRawCode,
                                    // or null when the cell is empty.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    // The party code is stored exactly as in the grid, without
                                    // GetRawCode. Only grid lines set VD_PARTY_CODE; the credit
                                    // line does not assign it.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    // The customer code per row goes through GetRawCode, while the
                                    // customer type is copied as plain text.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    // The same five rate boxes as the credit line are used. The
                                    // debit side carries the amount, and the credit side comes out
                                    // 0 because VD_CR_AMT was set to 0 just above.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    // Analysis codes go onto voucher lines exactly as stored in
                                    // the grid, while the AR detail rows written later pass the
                                    // same cells through GetRawCode first.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                                    // The row's line is handed to evn and inserted. Its result
                                    // overwrites _Results, which nothing inside the loop tests.
                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);

                                    _Results = _VoucherEntry.CreateVoucher(evn);
                                }


                                // inserting records on the submission code 

                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"]) > 0)
                                {
                                    // A DND_STAX_RATE above 0 adds a line debiting its amount and
                                    // takes the next transaction number. The check near the top
                                    // demands an account only when the rate is above 0.
                                    iTrans_No = iTrans_No + 1;

                                    // The STAX line copies the row's company, year and period, so
                                    // it lands in the same period as the row's gross line.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = iTrans_No;
                                    // The STAX account cell goes through GetRawCode, as the gross
                                    // line's account does.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString());
                                    // The debit is DND_STAX_AMT, not the rate: a row with rate 18
                                    // and amount 180 debits 180. Convert.ToDecimal on the cell
                                    // throws InvalidCastException if the amount is DBNull, and the
                                    // rate test above throws the same way for a DBNull rate,
                                    // unlike the top check, which skipped empty rates.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    // The rate multiplication uses the STAX amount just set, so
                                    // with amount 180 and CURR1_TXT at 0.5, VD_DR_REPCURR1 is 90.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);
                                    // Each STAX insert also replaces _Results.
                                    _Results = _VoucherEntry.CreateVoucher(evn);
                                }


                                // inserting records on the submission code 

                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"]) > 0)
                                {
                                    // A DND_SED_RATE above 0 adds a line debiting its amount and
                                    // takes the next transaction number. An account is demanded
                                    // near the top only for a rate above 0.
                                    iTrans_No = iTrans_No + 1;

                                    // The SED line copies the row's company, year and period, like
                                    // the STAX line.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = iTrans_No;
                                    // The SED account cell goes through GetRawCode before posting.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString());
                                    // The SED amount cell is debited as it stands. With gross
                                    // 1000, STAX amount 180 and SED amount 20, this row yields
                                    // three debits totalling 1200.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    // The reporting amounts are computed from the SED amount by
                                    // the same five rates.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);


                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);

                                    // After the last row's three checks, the loop ends, and the AR
                                    // note records below are written whatever the line inserts
                                    // returned.
                                    _Results = _VoucherEntry.CreateVoucher(evn);
                                }
                            }
                        }
                        #endregion

                        // Inserting  records on voucher detail table for the master section

                        #region Inserting values on the master table 

                        GLDataLayer.iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_MST"); // AR DR CR NOTE MASTER

                        // The AR master is written after all voucher lines, with the session
                        // company, year and site.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_YEAR = UXUtilities.Curr_Year;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_TAG = "0";
                        // The note stores the same voucher type that the voucher rows received.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_VCHR_TYPE = VCHR_DROP.SelectedValue.ToString();
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SITE_CODE = UXUtilities.SiteCode;
                        // Header analysis codes go through GetRawCode, matching the credit line.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS1 = !string.IsNullOrEmpty(AnayalistCheckList.Text) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS2 = !string.IsNullOrEmpty(Anayalist2CheckList.Text) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS3 = !string.IsNullOrEmpty(Anayalist3CheckList.Text) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS4 = !string.IsNullOrEmpty(Anayalist4CheckList.Text) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS5 = !string.IsNullOrEmpty(Anayalist5CheckList.Text) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CC_CODE = !string.IsNullOrEmpty(CostOfCenterCheckList.Text) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        // An empty amount box stores 0 here, although the credit line above would
                        // already have thrown on one.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_AMOUNT = !string.IsNullOrEmpty(AMOUNT_TXT.Text) ? Convert.ToDecimal(AMOUNT_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CREATEDBY = UXUtilities.User_ID;
                        // Created and modified dates keep only the day part via .Date, unlike the
                        // voucher rows, which store DateTime.Now with its time.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CREATEDWHEN = DateTime.Now.Date;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CURR_CODE = CURR_DROP.SelectedValue.ToString();
                        // DNM_CUST_CODE gets GetRawCode's result with no empty test.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CUST_CODE = Utilities.GetRawCode(SupplierCheckList.Text);
                        // ViewState["CST_TYPE"].ToString() throws NullReferenceException when the
                        // entry is missing, and an empty type is stored as "".
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CUST_TYPE = !string.IsNullOrEmpty(ViewState["CST_TYPE"].ToString()) ? ViewState["CST_TYPE"].ToString() : ""; ;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_DESC = NARATION_TXT.InnerText.ToString();
                        // The document type is the same doc_type value that Gen_no_D was given.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_DOCTYPE = doc_type.SelectedValue.ToString();
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_DT = rdpAddDate.SelectedDate.Value;
                        // Each rate box is stored as the rate itself, with an empty box giving 0.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 = !string.IsNullOrEmpty(CURR1_TXT.Text) ? Convert.ToDecimal(CURR1_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 = !string.IsNullOrEmpty(CURR2_TXT.Text) ? Convert.ToDecimal(CURR2_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 = !string.IsNullOrEmpty(CURR3_TXT.Text) ? Convert.ToDecimal(CURR3_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 = !string.IsNullOrEmpty(CURR4_TXT.Text) ? Convert.ToDecimal(CURR4_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 = !string.IsNullOrEmpty(CURR5_TXT.Text) ? Convert.ToDecimal(CURR5_TXT.Text) : 0;
                        // A new note leaves DNM_MODIFIEDBY empty; the edit path fills it from
                        // Utilities.User.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_MODIFIEDBY = "";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_MODIFIEDWHEN = DateTime.Now.Date;
                        // This is the document number from the numbering step, not the GL voucher
                        // number.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_NO = ViewState["_vchrno"].ToString();
                        // The note's period is the session period, while its voucher lines took
                        // their periods from the grid rows.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_PERIOD = Convert.ToDecimal(UXUtilities.Curr_Per);
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_REF = REF_TXT.Text;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SALMAN_CODE = "";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SETOFF_AMT = 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SETOFF_TAG = 0;
                        // A new note is written with DNM_TRANS_TAG "1", while the edit path writes
                        // "0".
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_TRANS_TAG = "1";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_TYPE = "2"; // 3 For supplier 2 for customer 
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_USR_HIST = "";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_LVL_HIST = "";
                        // DNM_SALMAN_CODE is assigned twice, and the later null is the value
                        // passed to Insert.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SALMAN_CODE = null;

                        evn.SetMaster(GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST);


                        // sucess is a member, not a local. Insert's result decides whether detail
                        // rows are written, and it is then replaced by each detail insert and
                        // finally by the track insert.
                        sucess = _voucher.Insert(evn);

                        // If there is a errore in voucher master so stop the process 

                        if (sucess == 1)
                        {
                            // One AR_DRCRNOTE_DTL schema object is filled again for each detail
                            // row.
                            GLDataLayer.iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_DTL");

                            // Every view row is stored, including rows with an empty gross amount
                            // that got no voucher line.
                            for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {
                                // Analysis, cost-centre, customer and account codes pass through
                                // GetRawCode before storage, and empty cells become null.
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
                                // Numeric cells follow one rule: an empty cell stores 0, otherwise
                                // the text is converted, and non-numeric text throws
                                // FormatException.
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_GROSSAMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_NET_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
                                // Each detail row carries _vchrno, the same number as the AR
                                // master.
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = ViewState["_vchrno"].ToString();
                                // The party code is copied without GetRawCode, as on the voucher
                                // lines.
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
                                // Text columns such as the set-off tag and site are copied as
                                // text, and DBNull becomes "".
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_SETOFF = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TAXABLE_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
                                // DND_TRANSNO has no empty test, so an empty cell throws
                                // FormatException and stops the loop after the earlier rows were
                                // already stored.
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString());
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
                                GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();

                                evn.SetMaster(GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL);

                                // Each row's result replaces sucess, and the track insert below
                                // runs regardless of it.
                                sucess = _voucher.Create_details(evn);

                            }
                        }


                        // The track row is written even when the AR master insert returned
                        // something other than 1.
                        GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRTRACK");

                        // Company, site, year and period come from the session, matching the
                        // voucher master.
                        GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_COCODE = UXUtilities.CompanyCode;

                        GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_SITECODE = UXUtilities.SiteCode;

                        GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_YEAR = UXUtilities.Curr_Year;

                        GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_PERIOD = Convert.ToDecimal(UXUtilities.Curr_Per);

                        // VT_DS_DOCNO is written as the fixed value 203 for every note saved here.
                        GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_DS_DOCNO = 203;

                        // VT_DOC_NO and VT_VCHR_NO store the two numbers side by side. This is the
                        // only record written in this method that links the AR document number to
                        // its GL voucher number.
                        GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_DOC_NO = ViewState["_vchrno"].ToString();

                        // Unlike every other voucher-type field, this one takes
                        // SelectedItem.ToString() rather than SelectedValue, so it stores whatever
                        // the item's ToString returns.
                        GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_VCHR_TYPE = VCHR_DROP.SelectedItem.ToString();

                        GLDataLayer.iSherpDbContext.GL_VCHRTRACK.VT_VCHR_NO = ViewState["Vchrno"].ToString();

                        evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRTRACK);

                        // The track insert's result alone decides whether success is shown;
                        // earlier results are not checked at this point.
                        sucess = _voucher.Create_vchrtrack(evn);

                        // When the result is not 1, no message is set and the panels keep their
                        // current state.
                        if (sucess == 1)
                        {
                            // The message text is shown through lblMessage with the success style.
                            Utilities.SetMessage(lblMessage, "Vocuher Save successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                            // The panels switch: fnt_pnl is shown, back_pnl is hidden, the success
                            // image is turned on and the error image off.
                            imgsuccess.Visible = true;
                            fnt_pnl.Visible = true;
                            back_pnl.Visible = false;

                            DataSet _dsList = new System.Data.DataSet();

                            // The listing is fetched for the current doc type with "2", the same
                            // value DNM_TYPE carries above, and the returned DataSet is held in
                            // _dsList.
                            _dsList = (System.Data.DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue, "2").GetMaster();

                            // Rebind makes grd_Vchrs request its data again, so the new note can
                            // appear in the list.
                            grd_Vchrs.Rebind();
                            // datacollection is read again from ViewState before two tables are
                            // removed from it.
                            _dsData = (System.Data.DataSet)ViewState["datacollection"];
                            // DataTableCollection.Remove(string) throws ArgumentException when the
                            // named table is absent, and a new voucher has neither table stored yet.
                            if (_dsData.Tables.Contains("AR_DRCRNOTE_MST")) _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                            if (_dsData.Tables.Contains("GL_VCHRTRACK")) _dsData.Tables.Remove("GL_VCHRTRACK");
                        }

                    }

                    #endregion

                    // Modify mode code start here
                    if (ViewState["action"].ToString() == "E")
                    {
                        // The edit path starts from the same grid DataSet in ViewState as the
                        // new-note path.
                        _dsData = (System.Data.DataSet)ViewState["datacollection"];

                        // These counters are local to the edit path; the new-note path declared
                        // its own _Results.
                        int _Results = 0;
                        int _DelResults = 0;

                        // delete old voucher 

                        try
                        {
                            // ID "2" is set for the delete call, and evn is set back to "1" before
                            // the customer lookup below.
                            evn.ID = "2";
                            // The delete envelope carries company, year and period from the
                            // session; the voucher number and type go in as arguments.
                            evn.SetMaster(new iSherp_Core.Schema_Classes.GL_DELVCHRMST { DVM_CO_CODE = UXUtilities.CompanyCode, DVM_YEAR = UXUtilities.Curr_Year, DVM_PER = UXUtilities.Curr_Per });

                            // PRE_VCHR_NO is the voucher number kept from when the note was
                            // loaded, while the type is whatever is currently selected in
                            // VCHR_DROP.
                            _DelResults = _VoucherEntry.DeleteVocuher(ViewState["PRE_VCHR_NO"].ToString(), VCHR_DROP.SelectedValue, evn);
                        }
                        catch (Exception ex)
                        {
                            // A failed delete only raises a browser alert with the full exception
                            // text; the method then goes on to rebuild the voucher.
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + ex.ToString() + "');</script>", false);
                        }

                        // checking Acm code map on the customer 
                        DataSet _ds = new System.Data.DataSet();

                        // The delete left ID at "2", so it is set back to "1" before the customer
                        // list is fetched, and evn keeps this value for every insert below.
                        evn.ID = "1";

                        // This is the same lookup as in the new branch, with the same quote
                        // doubling and first-match rule.
                        _ds = (System.Data.DataSet)CstSup_BL.GetAll(evn).GetMaster();
                        _ds.Tables[0].DefaultView.RowFilter = "";

                        _ds.Tables[0].DefaultView.RowFilter = "CST_CODE ='" + (Utilities.GetRawCode(SupplierCheckList.Text) ?? "").Replace("'", "''") + "'";

                        string _Vgl_code = _ds.Tables[0].DefaultView[0]["CST_LNKCODE"].ToString();

                        // An empty link code stops the edit here, after the delete call above has
                        // already been made.
                        if (string.IsNullOrEmpty(_Vgl_code))
                            throw new Exception("Chart of account is not map on selected supplier");

                        // Checking GL Code on the details row
                        for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                        {
                            // checking acount field
                            if (!string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                            {
                                // The row checks run after the delete call, so a row that fails
                                // here throws with the old voucher's delete already issued.
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }

                            // checking STAX acount field
                            if (!string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }

                            // checking SED acount field
                            if (!string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()))
                                    {
                                        throw new Exception("ACCOUTN CODE IS MISSING ON '" + i + "'  ROW");
                                    }
                                }
                            }

                        }



                        // end checking 


                        GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");

                        // As in the new branch, a fresh VoucherEntry creates only the master row,
                        // while the lines go through _VoucherEntry.
                        iSherp_Core.GL.IDBVoucherEntry _MasterEntry = new VoucherEntry();

                        IEnvelope _MasterEnvelope = new iSherp_Core.Envelope();

                        _MasterEnvelope.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRMASTER);

                        // Header fields are filled as for a new voucher, except for the number.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
                        // The rebuilt master reuses the previous voucher number instead of calling
                        // CreateVoucherNumber, so the voucher keeps its old number.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_NO = ViewState["PRE_VCHR_NO"].ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC = NARATION_TXT.InnerText;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                        // The created fields are set to the current time and user again, as for a
                        // new voucher.
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = DateTime.Now;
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
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = SUPTITLE_TXT.Text + "(" + Utilities.GetRawCode(SupplierCheckList.Text) + ")";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = DateTime.Now;

                        evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRMASTER);

                        // The master deleted with the old voucher above is created again, with
                        // its values from _MasterEnvelope.
                        _Results = _MasterEntry.Create(_MasterEnvelope);


                        // Inserting  receivable entry     

                        GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

                        // Numbering restarts at 1 for the rebuilt lines, in the same order as the
                        // new-note path.
                        int iTrans_No = 1;

                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
                        // As in the new branch, the credit line's period comes from grid row 0,
                        // and an empty grid throws here.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_PERIOD"]);
                        // Every rebuilt line carries PRE_VCHR_NO, the same number as the rebuilt
                        // master.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = iTrans_No;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = _Vgl_code;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                        // The credit is the header amount, matched to txtQtyCr by the text check
                        // at the top.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(AMOUNT_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(CostOfCenterCheckList.Text) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(SupplierCheckList.Text) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
                        // A missing CST_TYPE entry stores "0" for the rebuilt credit line.
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = ViewState["CST_TYPE"] != null ? ViewState["CST_TYPE"].ToString() : "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(AnayalistCheckList.Text) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(Anayalist2CheckList.Text) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(Anayalist3CheckList.Text) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(Anayalist4CheckList.Text) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(Anayalist5CheckList.Text) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                        GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                        evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);

                        // The rebuilt grid lines are posted only when this result is exactly 1.
                        _Results = _VoucherEntry.CreateVoucher(evn);

                        #region Inserting values on voucher details table for details section 

                        if (_Results == 1)
                        {

                            // The loop walks the grid view in the same order as the new-note loop,
                            // so transaction numbers come out the same for the same rows.
                            for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {
                                // As in the new branch, a non-empty gross posts a line, and a
                                // gross of 0 posts a 0 debit.
                                if (!string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                                {

                                    iTrans_No = iTrans_No + 1;

                                    // Company, year and period again come from each grid row.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    // Each rebuilt grid line carries the previous voucher number.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = iTrans_No;
                                    // The row's account code goes through GetRawCode before
                                    // posting.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString());
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"]);
                                    // The debit amount is the row's gross amount, posted to the
                                    // row's account code.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    // These rebuilt lines set the timestamps but not VD_CREATEDBY
                                    // or VD_MODIFIEDBY, which the credit line above did set.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    // Analysis codes are copied as stored in the grid, without
                                    // GetRawCode.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);

                                    // The result replaces _Results, and the loop goes on to the
                                    // row's STAX and SED tests.
                                    _Results = _VoucherEntry.CreateVoucher(evn);


                                }


                                // inserting records on the submission code 

                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"]) > 0)
                                {
                                    // A STAX rate above 0 again adds one debit line and takes the
                                    // next transaction number.
                                    iTrans_No = iTrans_No + 1;

                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = iTrans_No;
                                    // The STAX line posts DND_STAX_AMT to the row's DND_STAX_ACC
                                    // after GetRawCode.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString());
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    // Like the rebuilt gross line, the STAX line sets timestamps
                                    // but not the created-by or modified-by user.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);

                                    // The STAX insert's result replaces _Results.
                                    _Results = _VoucherEntry.CreateVoucher(evn);


                                }


                                // inserting records on the submission code 

                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"]) > 0)
                                {
                                    // A SED rate above 0 adds its own debit line numbered after
                                    // the STAX line.
                                    iTrans_No = iTrans_No + 1;

                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = iTrans_No;
                                    // The SED line posts DND_SED_AMT to the row's DND_SED_ACC
                                    // after GetRawCode.
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString());
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"]);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    GLDataLayer.iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;

                                    evn.SetMaster(GLDataLayer.iSherpDbContext.GL_VCHRDETAIL);

                                    // After the last row, the loop ends and the AR master is
                                    // updated below whatever these inserts returned.
                                    _Results = _VoucherEntry.CreateVoucher(evn);


                                }
                            }
                        }
                        #endregion

                        // Inserting  records on voucher detail table for the master section

                        GLDataLayer.iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_MST"); // AR DR CR NOTE MASTER

                        // The edit fills the AR master with the same session company, year and
                        // site as a new note.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_YEAR = UXUtilities.Curr_Year;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_TAG = "0";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_VCHR_TYPE = VCHR_DROP.SelectedValue.ToString();
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SITE_CODE = UXUtilities.SiteCode;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS1 = !string.IsNullOrEmpty(AnayalistCheckList.Text) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS2 = !string.IsNullOrEmpty(Anayalist2CheckList.Text) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS3 = !string.IsNullOrEmpty(Anayalist3CheckList.Text) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS4 = !string.IsNullOrEmpty(Anayalist4CheckList.Text) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS5 = !string.IsNullOrEmpty(Anayalist5CheckList.Text) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CC_CODE = !string.IsNullOrEmpty(CostOfCenterCheckList.Text) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_AMOUNT = !string.IsNullOrEmpty(AMOUNT_TXT.Text) ? Convert.ToDecimal(AMOUNT_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CREATEDBY = UXUtilities.User_ID;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CREATEDWHEN = DateTime.Now.Date;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CURR_CODE = CURR_DROP.SelectedValue.ToString();
                        // Unlike the new branch, an empty raw customer code stores null.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CUST_CODE = !string.IsNullOrEmpty(Utilities.GetRawCode(SupplierCheckList.Text)) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
                        // Unlike the new branch, a missing CST_TYPE entry stores "0" here instead
                        // of throwing.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_CUST_TYPE = ViewState["CST_TYPE"] != null ? ViewState["CST_TYPE"].ToString() : "0";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_DESC = NARATION_TXT.InnerText.ToString();
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_DOCTYPE = doc_type.SelectedValue.ToString();
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_DT = rdpAddDate.SelectedDate.Value;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 = !string.IsNullOrEmpty(CURR1_TXT.Text) ? Convert.ToDecimal(CURR1_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 = !string.IsNullOrEmpty(CURR2_TXT.Text) ? Convert.ToDecimal(CURR2_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 = !string.IsNullOrEmpty(CURR3_TXT.Text) ? Convert.ToDecimal(CURR3_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 = !string.IsNullOrEmpty(CURR4_TXT.Text) ? Convert.ToDecimal(CURR4_TXT.Text) : 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 = !string.IsNullOrEmpty(CURR5_TXT.Text) ? Convert.ToDecimal(CURR5_TXT.Text) : 0;
                        // The modifying user comes from Utilities.User, while the created-by field
                        // is set from UXUtilities.User_ID again.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_MODIFIEDBY = Utilities.User;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_MODIFIEDWHEN = DateTime.Now.Date;
                        // The note number is taken from NO_TXT, since _vchrno is not set in edit
                        // mode.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_NO = NO_TXT.Text;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_PERIOD = Convert.ToDecimal(UXUtilities.Curr_Per);
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_PST_TAG = "0";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_REF = REF_TXT.Text;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SALMAN_CODE = "";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SETOFF_AMT = 0;
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SETOFF_TAG = 0;
                        // An edited note is written with DNM_TRANS_TAG "0".
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_TRANS_TAG = "0";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_TYPE = "2"; // 3 For supplier 2 for customer 
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_USR_HIST = "";
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_LVL_HIST = "";
                        // As in the new branch, the later null is the DNM_SALMAN_CODE value passed
                        // to Edit.
                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST.DNM_SALMAN_CODE = null;

                        evn.SetMaster(GLDataLayer.iSherpDbContext.AR_DRCRNOTE_MST);

                        // Edit's result goes into sucess. The delete block below runs regardless,
                        // and detail inserts and updates run when this result is 0 or more.
                        sucess = _voucher.Edit(evn);

                        // Deleting details row

                        if (_dsData.Tables.Contains("tblDelete"))
                        {
                            // Removal runs only when tblDelete exists in datacollection and holds
                            // rows.
                            if (_dsData.Tables["tblDelete"].Rows.Count > 0)
                            {
                                GLDataLayer.iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_DTL");

                                // Each row of tblDelete is looked at once, in table order.
                                for (int i = 0; i < _dsData.Tables["tblDelete"].Rows.Count; i++)
                                {
                                    // In tblDelete, RowState "0" marks a row to remove, while in
                                    // AR_DRCRNOTE_DTL below the same value marks a row to insert.
                                    if (_dsData.Tables["tblDelete"].Rows[i]["RowState"].ToString() == "0")
                                    {
                                        // The row to remove is identified by company, site, year,
                                        // period, number and transaction number, all read from the
                                        // deleted row itself rather than from the form.
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["tblDelete"].Rows[i]["DND_CO_CODE"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["tblDelete"].Rows[i]["DND_SITE_CODE"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["tblDelete"].Rows[i]["DND_YEAR"].ToString();
                                        // Convert.ToDecimal on a DBNull period or transaction
                                        // number throws InvalidCastException and stops the edit
                                        // here.
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i]["DND_PERIOD"]);
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = _dsData.Tables["tblDelete"].Rows[i]["DND_NO"].ToString();
                                        GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i]["DND_TRANSNO"]);
                                        evn.SetMaster(GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL);

                                        // Remove's result is kept in a local that nothing below
                                        // reads.
                                        int _deleted = _voucher.Remove(evn);
                                    }
                                }

                            }

                        }

                        // This test is >= 0, unlike the == 1 test in the new branch, so only a
                        // negative result from Edit skips the detail changes.
                        if (sucess >= 0)
                        {
                            // One AR_DRCRNOTE_DTL schema object is filled again for each row,
                            // whether it is inserted or updated.
                            GLDataLayer.iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_DTL");

                            // Every view row is written, either as an insert or as an update.
                            for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {
                                // RowState "0" sends the row to Create_details as a new row; any
                                // other value sends it to UpdateVchrDetail.
                                if (_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["RowState"].ToString() == "0")
                                {

                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_GROSSAMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_NET_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
                                    // Each detail row carries the number from NO_TXT, the same as
                                    // the edited master.
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = NO_TXT.Text;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_SETOFF = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TAXABLE_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
                                    // Convert.ToInt32 on the text needs a whole number: "3"
                                    // parses, while "3.00" throws FormatException.
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToInt32(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString());
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();

                                    evn.SetMaster(GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL);

                                    // Each insert's result replaces sucess, which the final
                                    // message test reads.
                                    sucess = _voucher.Create_details(evn);
                                }
                                else
                                {
                                    // Existing rows get the same field mapping as new ones; only
                                    // the transaction-number conversion differs.
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_GROSSAMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_NET_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
                                    // The row number again comes from NO_TXT.
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = NO_TXT.Text;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_SETOFF = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TAXABLE_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
                                    // For existing rows, the transaction number is first passed
                                    // through Conversion_DecimaltoString and only then through
                                    // Convert.ToInt32.
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString()));
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
                                    GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();

                                    evn.SetMaster(GLDataLayer.iSherpDbContext.AR_DRCRNOTE_DTL);

                                    // The update's result replaces sucess, so after the loop
                                    // sucess holds the last row's result.
                                    sucess = _voucher.UpdateVchrDetail(evn);
                                }
                            }
                        }

                        // The success panel appears when the last value stored in sucess is 0 or
                        // more; depending on the path, that is Edit's result or the last detail
                        // call's result.
                        if (sucess >= 0)
                        {

                            // The edit message uses the same label and success style as the
                            // new-note message.
                            Utilities.SetMessage(lblMessage, "Vocuher Edit successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                            imgsuccess.Visible = true;
                            fnt_pnl.Visible = true;
                            back_pnl.Visible = false;

                            DataSet _dsList = new System.Data.DataSet();

                            // The listing is fetched for the current doc type with "2", as in the
                            // new branch.
                            _dsList = (System.Data.DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue, "2").GetMaster();

                            // Rebind makes grd_Vchrs request its data again, so the edited note
                            // shows its new values.
                            grd_Vchrs.Rebind();
                            _dsData = (System.Data.DataSet)ViewState["datacollection"];
                            // These removes are not guarded by Contains as in the new branch, so
                            // both tables must already be in datacollection. Otherwise Remove
                            // throws, and the catch shows an error after the edit was written.
                            _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                            _dsData.Tables.Remove("GL_VCHRTRACK");

                        }
                    }


                }

                #endregion

            }
            catch (Exception ex)
            {
                // ErrorLogger.AddError records the exception before the user sees its message.
                ErrorLogger.AddError(ex);
                // Only ex.Message is shown, so the checks' own texts, such as the period and
                // account messages, reach the user unchanged.
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                // The error image replaces the success image for this message.
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // EnableSave_UndoTopControl on TopControl runs only on failure, so the user can
                // correct the input and save again.
                UXUtilities.EnableSave_UndoTopControl(TopControl);
            }
        }
    }
}
