#region Namespaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;
using GLDataLayer;
using GLSetup;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Localization.UI;

#endregion

namespace alroRex.AR
{
    public partial class DVoucherCustomer : System.Web.UI.Page
    {
        #region Events

        #region TopSave_Click

        /// <summary>
        /// Runs the whole save in one pass and returns nothing; the outcome is shown through
        /// lblMessage and the success or error images. The writes are separate calls made in a
        /// fixed order: GL voucher header, GL voucher lines, note master, note detail rows and, for
        /// a new voucher, the track row. A throw part way through therefore reaches the catch after
        /// the earlier calls have already been made, and a maintainer who reorders these blocks
        /// changes which records exist when a later step fails.
        /// </summary>
        private void TopSave_Click(object sender, System.EventArgs e)
        {
            // Every validation step below reports failure by throwing an Exception with a readable
            // message, and the single catch at the end turns that message into the failure text in
            // lblMessage. A new check therefore only needs a throw; it does not need to set any
            // label or image itself.
            try
            {
                // First day of the current period, built from UXUtilities.Curr_Year, which is
                // converted from its stored form to an int, and Curr_Per as the month; for period
                // 2 this is day 1 of month 2 of the current year.
                DateTime calfirstdate = new DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, 1);
                // Last day of the same period, found with DateTime.DaysInMonth: period 2 gives day
                // 28, or 29 in a leap year, period 4 gives day 30 and period 12 gives day 31. A
                // Curr_Per outside 1 to 12 makes these DateTime constructors throw
                // ArgumentOutOfRangeException, which the catch reports.
                DateTime calenddate = new DateTime(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per, DateTime.DaysInMonth(Convert.ToInt32(UXUtilities.Curr_Year), UXUtilities.Curr_Per));
                DateTime date_check;
                // SelectedDate is a nullable DateTime, so the explicit cast throws
                // InvalidOperationException when no date has been picked; the catch then shows
                // that exception's message instead of the period message below.
                date_check = (DateTime)rdpAddDate.SelectedDate;
                // The date is accepted only when its year equals the year of ActiveMonthStartDate
                // and its month equals the month of ActiveMonthEndDate. For example, when both of
                // those dates fall in month 7 of one year, any day in month 7 of that year passes,
                // while a day in month 8, or in month 7 of another year, throws.
                if ((UXUtilities.ActiveMonthStartDate.Year != date_check.Year) || (UXUtilities.ActiveMonthEndDate.Month != date_check.Month))
                {
                    // This message, like every other thrown here, reaches the user through the
                    // catch at the end of the method; nothing has been numbered or written at this
                    // point.
                    throw new Exception("Date must be in current period ");
                }
                // The two totals are compared as text, not as numbers, so "1000" against "1000.00"
                // throws although the values are equal, and two empty boxes pass. The check runs
                // before numbering and before any write, so a mismatch leaves the database
                // untouched.
                if (txtQtyCr.Text != AMOUNT_TXT.Text) throw new Exception("Debit Voucher (Customer)', 'You have specified different amount in debit and credit");
                string vchrno = "";
                long vouchorlenth = 0;
                long preix = 0;
                long vchr_voucherLength = 0;
                long pre_voucherlength = 0;
                // Numbering happens only for a new voucher (action "N"): DSD_AUTOGEN "1" generates
                // the number, "0" takes the one the user typed. For action "E" neither branch runs
                // and ViewState["_vchrno"] is not set by this request. Each ViewState entry read
                // here must exist, because ToString on a missing entry throws
                // NullReferenceException.
                if (ViewState["DSD_AUTOGEN"].ToString() == "1" && ViewState["action"].ToString() == "N")
                {
                    // preix holds the prefix length, for example 3 for a three-character prefix,
                    // and stays 0 when DSD_PREFIX is empty.
                    if (!string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString())) preix = ViewState["DSD_PREFIX"].ToString().Length;
                    // Only the mask's length counts: a mask of six characters gives 6, the same
                    // value passed as the last argument to Gen_no_D below.
                    vouchorlenth = ViewState["DSD_MASK"].ToString().Length;
                    // Whether DSD_INITLZONPER is "1" or not, Gen_no_D receives the same four
                    // arguments, with the flag itself passed through as the third.
                    if ((ViewState["DSD_INITLZONPER"].ToString() == "1"))
                    {
                        // Gen_no_D is given the selected document type, the prefix or an empty
                        // string when none is set, the flag and the mask length. Its result is the
                        // note number kept in ViewState["_vchrno"], which later fills DNM_NO,
                        // every DND_NO and VT_DOC_NO for the new note.
                        ViewState["_vchrno"] = _voucher.Gen_no_D(doc_type.SelectedValue.ToString(), !string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString()) ? ViewState["DSD_PREFIX"].ToString() : "", ViewState["DSD_INITLZONPER"].ToString(), ViewState["DSD_MASK"].ToString().Length);
                    }
                    else
                    {
                        ViewState["_vchrno"] = _voucher.Gen_no_D(doc_type.SelectedValue.ToString(), !string.IsNullOrEmpty(ViewState["DSD_PREFIX"].ToString()) ? ViewState["DSD_PREFIX"].ToString() : "", ViewState["DSD_INITLZONPER"].ToString(), ViewState["DSD_MASK"].ToString().Length);
                    }
                }
                else if ((ViewState["DSD_AUTOGEN"].ToString() == "0") && (ViewState["action"].ToString() == "N"))
                {
                    string result = _voucher.Gen_no_Validation_D(ViewState["DSD_INITLZONPER"].ToString(), NO_TXT.Text);
                    if (!string.IsNullOrEmpty(result)) throw new Exception(result);
                    // The typed number is stored only after it passes, so a rejected number throws
                    // before ViewState["_vchrno"] changes and nothing is written.
                    ViewState["_vchrno"] = NO_TXT.Text;
                }
                // chekcing() is a final gate for both actions; when it returns false the rest of
                // the method is skipped, nothing is written and this method sets no message of its
                // own.
                if (chekcing())
                {
                    // The new-voucher path creates a fresh GL voucher number, while the edit path
                    // further down reuses PRE_VCHR_NO.
                    if ((ViewState["action"].ToString() == "N"))
                    {
                        // The grid rows come from the DataSet kept in ViewState["datacollection"].
                        // Every loop walks the AR_DRCRNOTE_DTL table through its DefaultView, so
                        // any RowFilter or sort on that view decides which rows are checked and
                        // posted, and in what order their GL lines are numbered.
                        _dsData = (System.Data.DataSet)ViewState["datacollection"];
                        DataSet CstSupLNKACCounts = new DataSet();
                        evn.ID = "1";
                        // evn.ID is set to "1" before the call, and the first table of the
                        // returned master DataSet is expected to hold records with CST_CODE and
                        // the linked account CST_LNKCODE used below.
                        CstSupLNKACCounts = (DataSet)CstSup_BL.GetAll(evn).GetMaster();
                        CstSupLNKACCounts.Tables[0].DefaultView.RowFilter = "";
                        // The filter is cleared and then set to the record whose CST_CODE equals
                        // the raw code of the picked supplier. Apostrophes are doubled so the code
                        // stays one quoted literal in the filter expression; a code containing one
                        // apostrophe is written with two.
                        CstSupLNKACCounts.Tables[0].DefaultView.RowFilter = "CST_CODE ='" + Utilities.GetRawCode(SupplierCheckList.Text).Replace("'", "''") + "'";
                        // DefaultView[0] expects at least one match; when no record matches,
                        // indexing the empty view throws and the catch reports it before anything
                        // has been written.
                        string cst_lnkcode = CstSupLNKACCounts.Tables[0].DefaultView[0]["CST_LNKCODE"].ToString();
                        // The linked account is required because it becomes the account of the
                        // debit line with transaction number 1; an empty value stops the save
                        // here.
                        if (string.IsNullOrEmpty(cst_lnkcode)) throw new Exception("Chart of account is not map on selected supplier");
                        // All rows are checked before the first write, so a missing account stops
                        // the save with nothing written. For each row, a gross amount above 0
                        // needs DND_DCN_GL_ACC_CODE, a sales tax rate above 0 needs DND_STAX_ACC
                        // and an SED rate above 0 needs DND_SED_ACC. An empty value skips its
                        // check, and text that is not a number makes Convert.ToDecimal throw
                        // FormatException.
                        for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                        {
                            if (!String.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()))
                                    {
                                        // The row number in the message is the zero-based view
                                        // index, so a missing account on the third row is reported
                                        // as '2'. The same text is used for the gross, tax and SED
                                        // accounts, so the message does not say which of the three
                                        // is missing.
                                        throw new System.Exception("ACCOUTN CODE IS MISSING ON '" + i + "'" + "  ROW");
                                    }
                                }
                            }
                            if (!String.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()))
                                    {
                                        throw new System.Exception("ACCOUTN CODE IS MISSING ON '" + i + "'" + "  ROW");
                                    }
                                }
                            }
                            if (!String.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()))
                                    {
                                        throw new System.Exception("ACCOUTN CODE IS MISSING ON '" + i + "'" + "  ROW");
                                    }
                                }
                            }
                        }
                        // Voucher Master 
                        iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                        // CreateVoucherNumber supplies the GL voucher number, kept in
                        // ViewState["Vchrno"]. It is separate from the note number in _vchrno and
                        // fills VM_NO, every VD_VCHR_NO and VT_VCHR_NO, which is how the track row
                        // ties the note to its voucher.
                        ViewState["Vchrno"] = CreateVoucherNumber();
                        // Two voucher objects are used: this local voucherEntry creates the
                        // header, while the page's _VoucherEntry creates each line through
                        // CreateVoucher.
                        IDBVoucherEntry voucherEntry = new VoucherEntry();
                        IEnvelope _VchrMas = new Envelope();
                        // The envelope is given GL_VCHRMASTER before the fields are filled; Create
                        // receives this envelope only after all the assignments below.
                        _VchrMas.SetMaster(iSherpDbContext.GL_VCHRMASTER);
                        iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
                        // VM_PER takes the period from UXUtilities.Curr_Per, while the GL lines
                        // take theirs from the rows' DND_PERIOD.
                        iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
                        iSherpDbContext.GL_VCHRMASTER.VM_NO = ViewState["Vchrno"].ToString();
                        iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_DESC = NARATION_TXT.InnerText;
                        iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
                        // Status flags such as VM_PST_TAG, VM_DELETED, VM_VERIFIED,
                        // VM_DUALCURR_TAG and VM_TRANSFERTAG are all written as "0" for a freshly
                        // created header.
                        iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = DateTime.Now;
                        iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = DateTime.Now;
                        // VM_DT uses the date already tested against the active month at the
                        // start, so the header date lies in the accepted month.
                        iSherpDbContext.GL_VCHRMASTER.VM_DT = (DateTime)rdpAddDate.SelectedDate;
                        iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
                        iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = 0;
                        iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = 0;
                        iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = 0;
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = "0";
                        // The payee text joins the supplier title and the raw supplier code in
                        // brackets; a title T with raw code 101 gives "T(101)".
                        iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = SUPTITLE_TXT.Text+ "(" + Utilities.GetRawCode(SupplierCheckList.Text) + ")" ;
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = DateTime.Now;
                        iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = DateTime.Now;
                        iSherpDbContext.GL_VCHRMASTER.VM_ACCRU_TAG = "0";
                        // Create writes the header. Its result goes into vchrResult, but that
                        // value is replaced by the debit line's result before it is tested, so the
                        // credit lines depend on the debit line's outcome.
                        int vchrResult = voucherEntry.Create(_VchrMas);
                        #region Create Voucher

                        // Each GL line is built by assigning the fields of GL_VCHRDETAIL and
                        // passing it through evn to CreateVoucher; the debit line here does not
                        // assign VD_PARTY_CODE.
                        iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                        // Transaction numbers start at 1 for the customer debit line; each credit
                        // line written later adds 1 before its fields are set, so the numbers
                        // follow the order in which lines are created.
                        int Trans_no = 1;
                        iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
                        iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
                        // The debit line's period comes from the first row in the view, so an
                        // empty grid makes DefaultView[0] throw here, after the header has already
                        // been created.
                        iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_PERIOD"]);
                        iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                        iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Trans_no;
                        // The debit account is the linked account as found in the lookup, without
                        // GetRawCode; the credit accounts below go through GetRawCode.
                        iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = cst_lnkcode;
                        // The single debit carries the whole AMOUNT_TXT value, the same text that
                        // was compared with txtQtyCr before numbering.
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(AMOUNT_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                        iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                        // Cost centre and the five analysis codes for the debit line come from the
                        // header controls, passed through GetRawCode; an empty control gives null
                        // rather than an empty string.
                        iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(CostOfCenterCheckList.Text) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN =DateTime.Now;
                        iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN =DateTime.Now;
                        // Convert.ToDateTime on the nullable SelectedDate gives the same date the
                        // header uses, since an empty picker would already have thrown at the
                        // period check.
                        iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                        iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                        iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                        // The debit line names the supplier picked in the header, while each
                        // credit line names the row's own DND_CUST_CODE.
                        iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(SupplierCheckList.Text) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
                        // When ViewState has no CST_TYPE entry, the type defaults to "0".
                        iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = ViewState["CST_TYPE"] !=null ? ViewState["CST_TYPE"].ToString() : "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        // Each reporting-currency amount is the line amount times the rate typed
                        // in CURR1_TXT to CURR5_TXT. For this debit line with 1000 and a rate of
                        // 0.25, VD_DR_REPCURR1 is 250 and VD_CR_REPCURR1 is 0. An empty rate box
                        // throws FormatException, because Convert.ToDecimal fails on an empty
                        // string.
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF1 ="";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                        iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD =0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(AnayalistCheckList.Text) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(Anayalist2CheckList.Text) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(Anayalist3CheckList.Text) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(Anayalist4CheckList.Text) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(Anayalist5CheckList.Text) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                        // VD_FIN_EFFECT is "1" on every GL line written here, while the header's
                        // VM_FIN_EFFECT is left empty.
                        iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                        // The issue date and time fields take the current time and the current
                        // user, the same as the created and modified fields.
                        iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE =DateTime.Now;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN =DateTime.Now;
                        iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                        // evn is a page-level envelope reused for the supplier lookup, every GL
                        // line, the note master, the note details and the track row; it is given a
                        // new master before each call.
                        evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                        // CreateVoucher returning 1 for the debit line is the condition for
                        // writing the credit lines; any other result skips them, yet the note
                        // master, details and track row below are still written because they sit
                        // outside this test.
                        vchrResult = _VoucherEntry.CreateVoucher(evn);
                        int lineNo = 0;
                        if (vchrResult == 1)
                        {
                            for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {
                                // A gross line is written whenever DND_GROSSAMT is not empty, even
                                // when it holds 0, which gives a credit line of 0; the positive
                                // test applies only in the validation pass.
                                if (!String.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                                {
                                    Trans_no++;
                                    // Company, year and period for the credit lines come from the
                                    // row's DND_CO_CODE, DND_YEAR and DND_PERIOD, not from
                                    // UXUtilities as on the debit line.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Trans_no;
                                    // The credit account is the row's DND_DCN_GL_ACC_CODE reduced
                                    // by GetRawCode.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    // Convert.ToDecimal takes the cell object itself; a DBNull
                                    // cell cannot reach this point, because its ToString is empty
                                    // and the test above skips it.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    // Row cost centre and customer code go through GetRawCode when
                                    // present and become null when empty; DND_PARTY_CODE is passed
                                    // through unchanged, without GetRawCode.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN =DateTime.Now;
                                    // Every credit line carries the header date, whatever period
                                    // the row holds.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    // The customer here is the row's DND_CUST_CODE through
                                    // GetRawCode, not the header's SupplierCheckList as on the
                                    // debit line.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    // The customer type is taken from the row as text with no
                                    // fallback; the debit line instead falls back to "0".
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    // On credit lines VD_DR_AMT is 0, so every debit reporting
                                    // amount is 0; a gross of 800 with a CURR2_TXT rate of 1.5
                                    // gives VD_CR_REPCURR2 of 1200.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    // Row analysis codes are passed as stored, without GetRawCode,
                                    // unlike the header analysis values on the debit line.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    // vchrResult now holds this line's result; the loop goes on to
                                    // the tax and SED tests for the same row regardless of it.
                                    vchrResult = _VoucherEntry.CreateVoucher(evn);
                                }
                                #region Create Child
                                // A sales tax line follows the row's gross line whenever
                                // DND_STAX_RATE is above 0. It credits its amount to
                                // DND_STAX_ACC.
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"]) > 0)
                                {
                                    // Tax numbering continues from the gross line. The rate test
                                    // above reads the cell directly, unlike the validation pass:
                                    // an empty string cell throws FormatException and a DBNull
                                    // cell throws InvalidCastException inside Convert.ToDecimal.
                                    Trans_no++;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Trans_no;
                                    // The tax account goes through GetRawCode; the validation pass
                                    // has already required it to be non-empty whenever the rate is
                                    // above 0.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    // The credited amount is the stored DND_STAX_AMT;
                                    // DND_STAX_RATE only decides whether the line exists and is
                                    // not used to compute the amount here.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    // Cost centre, party, customer and analysis values on the tax
                                    // line come from the same row as its gross line, so both lines
                                    // carry the same codes.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    vchrResult = _VoucherEntry.CreateVoucher(evn);
                                }
                                // An SED line follows in the same way when DND_SED_RATE is above 0,
                                // crediting its amount to DND_SED_ACC. It takes the next number after
                                // the tax line, or after the gross line when there is no tax line.
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"]) > 0)
                                {
                                    // The same cell-reading rule applies to DND_SED_RATE: an empty
                                    // string or DBNull cell throws inside Convert.ToDecimal before
                                    // any SED line is built.
                                    Trans_no++;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Trans_no;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    // As with tax, the credit is the stored DND_SED_AMT and
                                    // DND_SED_RATE plays no part in the amount.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    // The SED line repeats the row's cost centre, party, customer
                                    // and analysis values, as the gross and tax lines do.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    vchrResult = _VoucherEntry.CreateVoucher(evn);
                                }
                                #endregion
                            }
                        }
                        #endregion
                        #region Create Details
                        // The note master is written whether or not the GL lines were created,
                        // since this block sits outside the vchrResult test.
                        iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_MST");
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        // Year and period for the note come from UXUtilities, the current period,
                        // while each detail row keeps its own DND_YEAR and DND_PERIOD.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_YEAR = UXUtilities.Curr_Year;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_TAG = "0";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_VCHR_TYPE = VCHR_DROP.SelectedValue.ToString();
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SITE_CODE = UXUtilities.SiteCode;
                        // Header analysis codes and cost centre are stored on the note master
                        // through GetRawCode, or null when the control is empty, matching the
                        // debit line.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS1 = !string.IsNullOrEmpty(AnayalistCheckList.Text) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS2 = !string.IsNullOrEmpty(Anayalist2CheckList.Text) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS3 = !string.IsNullOrEmpty(Anayalist3CheckList.Text) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS4 = !string.IsNullOrEmpty(Anayalist4CheckList.Text) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS5 = !string.IsNullOrEmpty(Anayalist5CheckList.Text) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CC_CODE = !string.IsNullOrEmpty(CostOfCenterCheckList.Text) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        // DNM_AMOUNT is the header amount, written as 0 when the box is empty.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_AMOUNT =!string.IsNullOrEmpty(AMOUNT_TXT.Text)? Convert.ToDecimal(AMOUNT_TXT.Text):0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CREATEDBY = UXUtilities.User_ID;
                        // Created and modified times keep only the date part, unlike the GL
                        // records, which store DateTime.Now with its time.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CREATEDWHEN = DateTime.Now.Date;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CURR_CODE = CURR_DROP.SelectedValue.ToString();
                        // The customer code is the raw supplier code with no empty test, while the
                        // edit path stores null for an empty code.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CUST_CODE = Utilities.GetRawCode(SupplierCheckList.Text);
                        // ViewState["CST_TYPE"] is read here without a null test, so a missing
                        // entry throws NullReferenceException, whereas the debit line falls back
                        // to "0".
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CUST_TYPE = !string.IsNullOrEmpty(ViewState["CST_TYPE"].ToString()) ? ViewState["CST_TYPE"].ToString() : ""; ;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_DESC = NARATION_TXT.InnerText.ToString();
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_DOCTYPE = doc_type.SelectedValue.ToString();
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_DT = (DateTime)rdpAddDate.SelectedDate;
                        // Each reporting-currency rate is stored on the note master, 0 when its
                        // box is empty; these are the same rates that multiplied the GL line
                        // amounts.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 = !string.IsNullOrEmpty(CURR1_TXT.Text) ?Convert.ToDecimal(CURR1_TXT.Text):0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 = !string.IsNullOrEmpty(CURR2_TXT.Text) ? Convert.ToDecimal(CURR2_TXT.Text) : 0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 = !string.IsNullOrEmpty(CURR3_TXT.Text) ? Convert.ToDecimal(CURR3_TXT.Text) : 0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 = !string.IsNullOrEmpty(CURR4_TXT.Text) ? Convert.ToDecimal(CURR4_TXT.Text) : 0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 = !string.IsNullOrEmpty(CURR5_TXT.Text) ? Convert.ToDecimal(CURR5_TXT.Text) : 0;
                        // DNM_MODIFIEDBY is left empty on creation; the edit path fills it from
                        // iSherp_Core.Utilities.User.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_MODIFIEDBY = "";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_MODIFIEDWHEN = DateTime.Now.Date;
                        // The note number is the one from the numbering step, not the GL voucher
                        // number kept in Vchrno.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_NO =ViewState["_vchrno"].ToString() ;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_PERIOD = UXUtilities.Curr_Per;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_PST_TAG = "0";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_REF = REF_TXT.Text;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SALMAN_CODE = "";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SETOFF_AMT = 0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SETOFF_TAG = 0;
                        // DNM_TRANS_TAG is "1" when the note is created along with its GL voucher;
                        // the edit path writes "0".
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_TRANS_TAG = "1";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_TYPE = "1";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_USR_HIST = "";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_LVL_HIST = "";
                        // DNM_SALMAN_CODE is assigned twice; the null set last is the value handed
                        // to evn.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SALMAN_CODE = null;
                        evn.SetMaster(iSherpDbContext.AR_DRCRNOTE_MST);
                        // sucess is a page field shared by both paths. Insert must return exactly
                        // 1 for the detail rows to be written.
                        sucess = _voucher.Insert(evn);
                        if (sucess == 1)
                        {
                            iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_DTL");
                            int i1 = 1;
                            // Every row in the view is stored, including rows that produced no GL
                            // line, with DND_NO set to the note number so the rows belong to this
                            // master.
                            for (int k = 0; k < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; k++)
                            {
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS1"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS1"].ToString()) : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS2"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS2"].ToString()) : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS3"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS3"].ToString()) : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS4"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS4"].ToString()) : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS5"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_ANALYSIS5"].ToString()) : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_CC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_CC_CODE"].ToString()) : null;
                                // Company, site, year and party are copied from the row as stored;
                                // codes such as customer, cost centre and accounts go through
                                // GetRawCode or become null.
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_CO_CODE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_CUST_CODE"].ToString()) : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_CUST_TYPE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_DCN_GL_ACC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_DESC"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_DRCRNT_TYPE"].ToString();
                                // Numeric cells are stored as 0 when their text is empty and
                                // converted with Convert.ToDecimal otherwise; text that is not a
                                // number throws FormatException.
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_GROSSAMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_GROSSAMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_GROSSAMT"].ToString()) : 0;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_NET_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_NET_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_NET_AMT"].ToString()) : 0;
                                // The detail rows take the note number from ViewState["_vchrno"],
                                // the same value as DNM_NO above.
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = ViewState["_vchrno"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_PARTY_CODE"].ToString() : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_PERIOD"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_PERIOD"].ToString()) : 0;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SED_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SED_ACC"].ToString()) : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SED_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SED_AMT"].ToString()) : 0;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SED_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SED_RATE"].ToString()) : 0;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SED_TYPE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SETOFF_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SETOFF_AMT"].ToString()) : 0;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SETOFF_TAG"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_SITE_CODE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_STAX_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_STAX_ACC"].ToString()) : null;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_STAX_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_STAX_AMT"].ToString()) : 0;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_STAX_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_STAX_RATE"].ToString()) : 0;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_SETOFF = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_STAX_SETOFF"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_STAX_SETOFF"].ToString()) : 0;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_STAX_TYPE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_TAXABLE_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_TAXABLE_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_TAXABLE_AMT"].ToString()) : 0;
                                // DND_TRANSNO has no empty test, so every row must carry a
                                // transaction number; empty text throws FormatException in
                                // Convert.ToDecimal.
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_TRANSNO"].ToString());
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_TYPE"].ToString();
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_VAL_EXCLUD_STAX"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
                                iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[k]["DND_YEAR"].ToString();
                                evn.SetMaster(iSherpDbContext.AR_DRCRNOTE_DTL);
                                // Each Create_details result replaces the last in sucess, and the
                                // track call below replaces it again.
                                sucess = _voucher.Create_details(evn);
                            }
                        }
                        #endregion
                        #region Create Track
                        // The track row links the note number in VT_DOC_NO to the GL voucher
                        // number in VT_VCHR_NO for the current company, site, year and period.
                        iSherpDbContext.GetSchemaObject("GL_VCHRTRACK");
                        iSherpDbContext.GL_VCHRTRACK.VT_COCODE = UXUtilities.CompanyCode;
                        iSherpDbContext.GL_VCHRTRACK.VT_SITECODE = UXUtilities.SiteCode;
                        iSherpDbContext.GL_VCHRTRACK.VT_YEAR = UXUtilities.Curr_Year;
                        iSherpDbContext.GL_VCHRTRACK.VT_PERIOD = UXUtilities.Curr_Per;
                        // VT_DS_DOCNO is written as 202 here, whatever doc_type holds.
                        iSherpDbContext.GL_VCHRTRACK.VT_DS_DOCNO = 202;
                        iSherpDbContext.GL_VCHRTRACK.VT_DOC_NO = ViewState["_vchrno"].ToString();
                        // The voucher type is taken from SelectedItem.ToString(), whereas the
                        // header and lines use SelectedValue.
                        iSherpDbContext.GL_VCHRTRACK.VT_VCHR_TYPE = VCHR_DROP.SelectedItem.ToString();
                        iSherpDbContext.GL_VCHRTRACK.VT_VCHR_NO = ViewState["Vchrno"].ToString();
                        evn.SetMaster(iSherpDbContext.GL_VCHRTRACK);
                        // Create_vchrtrack runs whether or not the note master and details
                        // succeeded, and its result alone decides whether the success message
                        // appears.
                        sucess = _voucher.Create_vchrtrack(evn);
                        #endregion
                        // Only a result of exactly 1 shows the success message; any other value
                        // leaves the page without a message from this branch.
                        if (sucess == 1)
                        {
                            Utilities.SetMessage(lblMessage, "Vocuher Save successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                            imgsuccess.Visible = true;
                            // After a save the fnt_pnl panel is shown and back_pnl is hidden.
                            fnt_pnl.Visible = true;
                            back_pnl.Visible = false;
                            DataSet dsList = new DataSet();
                            // The listing for the selected document type is fetched again with "1"
                            // as the second argument, then grd_Vchrs is rebound.
                            dsList = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue, "1").GetMaster();
                            grd_Vchrs.Rebind();
                            // DataTableCollection.Remove by name throws ArgumentException when the
                            // table is absent, and a new voucher has neither table cached yet.
                            _dsData = (System.Data.DataSet)ViewState["datacollection"];
                            if (_dsData.Tables.Contains("AR_DRCRNOTE_MST")) _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                            if (_dsData.Tables.Contains("GL_VCHRTRACK")) _dsData.Tables.Remove("GL_VCHRTRACK");
                        }
                    }
                    // The new-voucher branch does not change ViewState["action"], so at most one
                    // of the two branches runs per click.
                    if ((ViewState["action"].ToString() == "E"))
                    {
                        // An edit rewrites the whole GL voucher. The old voucher is deleted, the
                        // master is created again under its existing number PRE_VCHR_NO, and every
                        // line is created again from the current rows.
                        _dsData = (System.Data.DataSet)ViewState["datacollection"];
                        #region Delete existing details
                        // In this branch tmpsucess carries the GL call results and mysucess the
                        // delete result.
                        int tmpsucess = 0;
                        int mysucess = 0;
                        // The delete has its own try: a failure is logged and shown as a browser
                        // alert, and the save still goes on to recreate the voucher.
                        try
                        {
                            evn.ID = "1";
                            // The deletion is keyed by company, year and current period in
                            // GL_DELVCHRMST, plus PRE_VCHR_NO and the selected voucher type passed
                            // directly.
                            evn.SetMaster(new iSherp_Core.Schema_Classes.GL_DELVCHRMST { DVM_CO_CODE = UXUtilities.CompanyCode, DVM_YEAR = UXUtilities.Curr_Year, DVM_PER = UXUtilities.Curr_Per });
                            mysucess = _VoucherEntry.DeleteVocuher(ViewState["PRE_VCHR_NO"].ToString(), VCHR_DROP.SelectedValue, evn);
                        }
                        catch (Exception Ex)
                        {
                            ErrorLogger.AddError(Ex);
                            // JavaScriptStringEncode escapes quotes and line breaks so the message
                            // fits inside the single-quoted alert argument; the script runs when
                            // the returned page loads.
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + HttpUtility.JavaScriptStringEncode(Ex.Message) + "');</script>", false);
                        }
                        #endregion
                        #region Voucher Master Update
                        // This is the same supplier lookup and row check as for a new voucher, but
                        // it runs after DeleteVocuher, so a throw here reaches the outer catch
                        // after the delete call has been made.
                        DataSet CstSupLNKACC = new DataSet();
                        evn.ID = "1";
                        CstSupLNKACC = (DataSet)CstSup_BL.GetAll(evn).GetMaster();
                        CstSupLNKACC.Tables[0].DefaultView.RowFilter = "";
                        CstSupLNKACC.Tables[0].DefaultView.RowFilter = "CST_CODE ='" + Utilities.GetRawCode(SupplierCheckList.Text).Replace("'", "''") + "'";
                        string cst_lnkcode = CstSupLNKACC.Tables[0].DefaultView[0]["CST_LNKCODE"].ToString();

                        // The linked account is again required, since it becomes the debit account
                        // of the recreated voucher.
                        if (string.IsNullOrEmpty(cst_lnkcode)) throw new Exception("Chart of account is not map on selected supplier");
                        // The row checks use the current grid rows, so edited amounts and accounts
                        // are validated before the voucher is rebuilt.
                        for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                        {
                            if (!String.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()))
                                    {
                                        throw new System.Exception("ACCOUTN CODE IS MISSING ON '" + i + "'" + "  ROW");
                                    }
                                }
                            }
                            if (!String.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()))
                                    {
                                        throw new System.Exception("ACCOUTN CODE IS MISSING ON '" + i + "'" + "  ROW");
                                    }
                                }
                            }
                            if (!String.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()))
                            {
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) > 0)
                                {
                                    if (string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()))
                                    {
                                        throw new System.Exception("ACCOUTN CODE IS MISSING ON '" + i + "'" + "  ROW");
                                    }
                                }
                            }
                        }


                        iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                        IDBVoucherEntry voucherEntry = new VoucherEntry();
                        IEnvelope _VchrMas = new Envelope();
                        _VchrMas.SetMaster(iSherpDbContext.GL_VCHRMASTER);
                        iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
                        iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
                        // The header is recreated under PRE_VCHR_NO, so the edited voucher keeps
                        // its number and CreateVoucherNumber is not called.
                        iSherpDbContext.GL_VCHRMASTER.VM_NO = ViewState["PRE_VCHR_NO"].ToString();
                        iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_DESC = NARATION_TXT.InnerText;
                        iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                        // VM_CREATEDBY and VM_CREATEDWHEN are set to the current user and time,
                        // the same as the modified fields.
                        iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = DateTime.Now;
                        iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = DateTime.Now ;
                        iSherpDbContext.GL_VCHRMASTER.VM_DT = (DateTime)rdpAddDate.SelectedDate;
                        iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = "0";
                        iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
                        iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = 0;
                        iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = 0;
                        iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = 0;
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = "0";
                        // The payee is rebuilt from the current supplier title and code, so
                        // changing the supplier changes the payee text.
                        iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = SUPTITLE_TXT.Text + "(" + Utilities.GetRawCode(SupplierCheckList.Text) + ")";
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE =DateTime.Now;
                        iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN =DateTime.Now;
                        // evn receives the header too, but Create is given _VchrMas; VM_ACCRU_TAG
                        // is not assigned in this branch, unlike the new-voucher header.
                        evn.SetMaster(iSherpDbContext.GL_VCHRMASTER);
                        // The header result in tmpsucess is replaced by the debit line's result
                        // before it is tested.
                        tmpsucess = voucherEntry.Create(_VchrMas);
                        #endregion
                        #region Create Voucher

                        iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                        int Trans_no = 1;
                        iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = UXUtilities.CompanyCode;
                        iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                        iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = UXUtilities.Curr_Year;
                        // As for a new voucher, the debit line's period comes from the first row,
                        // so an empty grid throws here.
                        iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[0]["DND_PERIOD"]);
                        // Every recreated line carries PRE_VCHR_NO, the number the header was
                        // recreated under.
                        iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                        iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Trans_no;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = cst_lnkcode;
                        // The debit again carries the whole AMOUNT_TXT value, now the edited
                        // amount.
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(AMOUNT_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                        iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(CostOfCenterCheckList.Text) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                        iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                        iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                        iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                        iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                        iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(SupplierCheckList.Text) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
                        // When ViewState has no CST_TYPE entry, the type defaults to "0", as for a
                        // new voucher.
                        iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = ViewState["CST_TYPE"] !=null ? ViewState["CST_TYPE"].ToString() : "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                        iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(AnayalistCheckList.Text) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(Anayalist2CheckList.Text) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(Anayalist3CheckList.Text) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(Anayalist4CheckList.Text) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(Anayalist5CheckList.Text) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                        iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                        iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE =DateTime.Now;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                        iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN =DateTime.Now;
                        iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                        iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                        evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                        tmpsucess = _VoucherEntry.CreateVoucher(evn);
                        int lineNo = 0;
                        // As for a new voucher, credit lines follow only when the debit line
                        // returned 1.
                        if (tmpsucess == 1)
                        {
                            for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {
                                if (!String.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()))
                                {
                                    // This loop assigns the same fields as the new-voucher loop
                                    // except VD_CREATEDBY and VD_MODIFIEDBY, which are not set on
                                    // the credit lines in this branch.
                                    Trans_no++;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Trans_no;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    // Credit amounts come from the current grid rows, so rows no
                                    // longer in the view produce no line and changed amounts are
                                    // posted as they now stand.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    // tmpsucess holds this line's result; the loop goes on to the
                                    // tax and SED tests for the same row regardless of it.
                                    tmpsucess = _VoucherEntry.CreateVoucher(evn);
                                }
                                #region Create Child
                                // A tax line is written whenever DND_STAX_RATE is above 0,
                                // crediting DND_STAX_ACC.
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"]) > 0)
                                {
                                    // Tax numbering and the cell-reading rule match the
                                    // new-voucher branch: an empty or DBNull DND_STAX_RATE cell
                                    // throws inside Convert.ToDecimal.
                                    Trans_no++;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Trans_no;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    // The tax credit is the row's stored DND_STAX_AMT.
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    tmpsucess = _VoucherEntry.CreateVoucher(evn);
                                }
                                // An SED line is written whenever DND_SED_RATE is above 0,
                                // crediting DND_SED_ACC.
                                if (Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"]) > 0)
                                {
                                    // The SED line takes the next number after the tax or gross
                                    // line and credits the row's stored DND_SED_AMT.
                                    Trans_no++;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = VCHR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["PRE_VCHR_NO"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = Trans_no;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString());
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DESC = NARATION_TXT.InnerText;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF = REF_TXT.Text;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = CURR_DROP.SelectedValue;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR1_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR2_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR3_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR4_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT) * Convert.ToDecimal(CURR5_TXT.Text);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString() : null; ;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN =DateTime.Now;
                                    iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                                    iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                                    evn.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                                    tmpsucess = _VoucherEntry.CreateVoucher(evn);
                                }

                                #endregion
                            }
                        }
                        #endregion
                        #region Create Details
                        // The note master goes through Edit rather than Insert; it is written
                        // whether or not the GL lines were recreated.
                        iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_MST");
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CO_CODE = UXUtilities.CompanyCode.ToString();
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_YEAR = UXUtilities.Curr_Year;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_TAG = "0";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_VCHR_TYPE = VCHR_DROP.SelectedValue.ToString();
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SITE_CODE = UXUtilities.SiteCode;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS1 = !string.IsNullOrEmpty(AnayalistCheckList.Text) ? Utilities.GetRawCode(AnayalistCheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS2 = !string.IsNullOrEmpty(Anayalist2CheckList.Text) ? Utilities.GetRawCode(Anayalist2CheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS3 = !string.IsNullOrEmpty(Anayalist3CheckList.Text) ? Utilities.GetRawCode(Anayalist3CheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS4 = !string.IsNullOrEmpty(Anayalist4CheckList.Text) ? Utilities.GetRawCode(Anayalist4CheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_ANALYSIS5 = !string.IsNullOrEmpty(Anayalist5CheckList.Text) ? Utilities.GetRawCode(Anayalist5CheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CC_CODE = !string.IsNullOrEmpty(CostOfCenterCheckList.Text) ? Utilities.GetRawCode(CostOfCenterCheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_AMOUNT =!string.IsNullOrEmpty(AMOUNT_TXT.Text)? Convert.ToDecimal(AMOUNT_TXT.Text):0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CREATEDBY = UXUtilities.User_ID;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CREATEDWHEN = DateTime.Now.Date;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CURR_CODE = CURR_DROP.SelectedValue.ToString();
                        // An empty raw supplier code becomes null here, and CST_TYPE falls back to
                        // "0" when ViewState lacks it.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CUST_CODE = !string.IsNullOrEmpty(Utilities.GetRawCode(SupplierCheckList.Text)) ? Utilities.GetRawCode(SupplierCheckList.Text) : null;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_CUST_TYPE = ViewState["CST_TYPE"] != null ? ViewState["CST_TYPE"].ToString() : "0";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_DESC = NARATION_TXT.InnerText.ToString();
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_DOCTYPE = doc_type.SelectedValue.ToString();
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_DT = (DateTime)rdpAddDate.SelectedDate;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR1 = !string.IsNullOrEmpty(CURR1_TXT.Text) ? Convert.ToDecimal(CURR1_TXT.Text) : 0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR2 = !string.IsNullOrEmpty(CURR2_TXT.Text) ? Convert.ToDecimal(CURR2_TXT.Text) : 0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR3 = !string.IsNullOrEmpty(CURR3_TXT.Text) ? Convert.ToDecimal(CURR3_TXT.Text) : 0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR4 = !string.IsNullOrEmpty(CURR4_TXT.Text) ? Convert.ToDecimal(CURR4_TXT.Text) : 0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_EXCHRT_REPCURR5 = !string.IsNullOrEmpty(CURR5_TXT.Text) ? Convert.ToDecimal(CURR5_TXT.Text) : 0;
                        // The modifier comes from iSherp_Core.Utilities.User, while the creator
                        // comes from UXUtilities.User_ID.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_MODIFIEDBY = iSherp_Core.Utilities.User;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_MODIFIEDWHEN = DateTime.Now.Date;
                        // Neither numbering branch ran for action "E", so the note keeps the
                        // number shown in NO_TXT; the detail rows below use the same text.
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_NO = NO_TXT.Text;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_PERIOD = UXUtilities.Curr_Per;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_PST_TAG = "0";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_REF = REF_TXT.Text;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SALMAN_CODE = "";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SETOFF_AMT = 0;
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SETOFF_TAG = 0;
                        // DNM_TRANS_TAG is "0" on edit, while creation writes "1".
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_TRANS_TAG = "0";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_TYPE = "1";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_USR_HIST = "";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_VER_LVL_HIST = "";
                        iSherpDbContext.AR_DRCRNOTE_MST.DNM_SALMAN_CODE = null;
                        evn.SetMaster(iSherpDbContext.AR_DRCRNOTE_MST);
                        // Edit's result is tested with >= 0 below, so 0 also lets the detail rows
                        // be written, unlike the == 1 test after Insert.
                        sucess = _voucher.Edit(evn);

                        // tblDelete may be absent from the DataSet. When present and not empty,
                        // each of its rows whose RowState column is "0" is removed from the note
                        // details by company, site, year, period, note number and transaction
                        // number; rows with any other RowState are skipped.
                        if ((_dsData.Tables.Contains("tblDelete") && _dsData.Tables["tblDelete"].Rows.Count > 0))
                        {
                            iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_DTL");
                            for (int i2 = 0; i2 < _dsData.Tables["tblDelete"].Rows.Count; i2++)
                            {
                                if (_dsData.Tables["tblDelete"].Rows[i2]["RowState"].ToString() == "0")
                                {
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["tblDelete"].Rows[i2]["DND_CO_CODE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["tblDelete"].Rows[i2]["DND_SITE_CODE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["tblDelete"].Rows[i2]["DND_YEAR"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i2]["DND_PERIOD"]);
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = _dsData.Tables["tblDelete"].Rows[i2]["DND_NO"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToDecimal(_dsData.Tables["tblDelete"].Rows[i2]["DND_TRANSNO"]);
                                    evn.SetMaster(iSherpDbContext.AR_DRCRNOTE_DTL);
                                    // _sucess is local to each removal and does not affect sucess.
                                    int _sucess = _voucher.Remove(evn);
                                }
                            }
                        }
                        // Detail rows are written only when Edit's result is not negative.
                        if (sucess >= 0)
                        {
                            iSherpDbContext.GetSchemaObject("AR_DRCRNOTE_DTL");
                            int i1 = 0;
                            for (int i = 0; i < _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView.Count; i++)
                            {
                                // The row's RowState column picks the call: "0" inserts the row
                                // through Create_details, any other value updates it through
                                // UpdateVchrDetail. Both branches fill the same fields and differ
                                // only in how DND_TRANSNO is converted.
                                if (_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["RowState"].ToString() == "0")
                                {
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_CC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_GROSSAMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_NET_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
                                    // Inserted rows take the note number from NO_TXT, matching
                                    // DNM_NO on the edited master.
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = NO_TXT.Text;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_SETOFF = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_TAXABLE_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
                                    // DND_TRANSNO is converted straight from the cell text with
                                    // Convert.ToInt32, so text such as "3.00" throws
                                    // FormatException; the update branch runs the text through
                                    // UXUtilities.Conversion_DecimaltoString first.
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToInt32(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString());
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    evn.SetMaster(iSherpDbContext.AR_DRCRNOTE_DTL);
                                    // sucess takes each row's result, so the last row decides the
                                    // message below; with no rows it keeps Edit's result.
                                    sucess = _voucher.Create_details(evn);
                                }
                                else
                                {
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS1"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS2"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS3"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS4"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_ANALYSIS5"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_CC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CC_CODE"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_CO_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CO_CODE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_CODE"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_CUST_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_CUST_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_DCN_GL_ACC_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DCN_GL_ACC_CODE"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_DESC = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DESC"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_DRCRNT_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_DRCRNT_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_GROSSAMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_GROSSAMT"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_NET_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_NET_AMT"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_NO = NO_TXT.Text;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_PARTY_CODE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString()) ? _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PARTY_CODE"].ToString() : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_PERIOD = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_PERIOD"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_ACC"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_AMT"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_RATE"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SED_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SED_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_AMT"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SETOFF_TAG = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SETOFF_TAG"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_SITE_CODE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_SITE_CODE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_ACC = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) ? Utilities.GetRawCode(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_ACC"].ToString()) : null;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_AMT"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_RATE = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_RATE"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_SETOFF = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_SETOFF"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_STAX_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_STAX_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_TAXABLE_AMT = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TAXABLE_AMT"].ToString()) : 0;
                                    // The update branch passes the transaction number text through
                                    // UXUtilities.Conversion_DecimaltoString before
                                    // Convert.ToInt32.
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_TRANSNO = Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TRANSNO"].ToString()));
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_TYPE = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_TYPE"].ToString();
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_VAL_EXCLUD_STAX = !string.IsNullOrEmpty(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) ? Convert.ToDecimal(_dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_VAL_EXCLUD_STAX"].ToString()) : 0;
                                    iSherpDbContext.AR_DRCRNOTE_DTL.DND_YEAR = _dsData.Tables["AR_DRCRNOTE_DTL"].DefaultView[i]["DND_YEAR"].ToString();
                                    evn.SetMaster(iSherpDbContext.AR_DRCRNOTE_DTL);
                                    // UpdateVchrDetail receives the row with DND_NO from NO_TXT
                                    // and its own DND_TRANSNO.
                                    sucess = _voucher.UpdateVchrDetail(evn);
                                }
                            }
                        }
                        #endregion
                        // A non-negative result shows the edit message, and the panels and grid
                        // are refreshed as after a new save.
                        if (sucess >= 0)
                        {
                            Utilities.SetMessage(lblMessage, "Vocuher Edit successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgerror.Visible = false;
                            imgsuccess.Visible = true;
                            fnt_pnl.Visible = true;
                            back_pnl.Visible = false;
                            DataSet dsSub = new DataSet();
                            dsSub = (DataSet)_voucher.SelectAll_Listing(doc_type.SelectedValue, "1").GetMaster();
                            grd_Vchrs.Rebind();
                            _dsData = (System.Data.DataSet)ViewState["datacollection"];
                            // Unlike the new-voucher branch, these removals are made without a
                            // Contains test.
                            _dsData.Tables.Remove("AR_DRCRNOTE_MST");
                            _dsData.Tables.Remove("GL_VCHRTRACK");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every throw from the checks and writes above ends here: it is logged, its
                // message is shown in lblMessage with the error image, and the save and undo
                // controls in TopControl are enabled again through UXUtilities so the form can be
                // submitted once more.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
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
