/*
 * Builds and inserts the voucher detail lines of a cheque payment voucher from page controls and
 * three data tables. It writes one debit line per positive debit row in the cheque table, one
 * credit line per positive withholding-tax row and one per positive stamp-duty row, then a single
 * bank credit line for the net amount. Every line shares the same header values: company, voucher
 * type, year, period, voucher number, cheque reference, date, currency and site. Each line's five
 * reporting-currency amounts are its amount times the rates typed in txtCurrency1 to txtCurrency5.
 * Line numbers come from two page fields: TransNo, advanced by the payee and bank methods, and
 * NewTransNo, advanced by the tax and stamp-duty methods, so numbering depends on their values
 * before each call. Each method returns the result of its last insert call, or 0 if it inserted
 * nothing, and on an exception it logs it, shows the message and returns without itself undoing
 * lines already inserted.
 */
using System;
using System.Web.UI;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using GLDataLayer;
using alroRex.UserControls.CheckLists;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        private int UpdatePayee_DebitDetails(string voucher_no, DataTable dtCheque)
        {
            // One envelope and one GL_VCHRDETAIL object serve all rows; each field set below is
            // assigned again on every pass before SetMaster, so no value from an earlier row
            // carries into a later line.
            IEnvelope objEnv = new iSherp_Core.Envelope();
            GL_VCHRDETAIL objIntent = new GL_VCHRDETAIL();
            iSherpTable gl_vchrdetail = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            // Holds the value returned by the most recent insert call; it stays 0 when no row
            // qualifies, and keeps the last result if a later row throws.
            int i = 0;
            try
            {
                string Analysis;
                #region "5th Dec 2012"
                // Select() with no filter expression returns the table's current rows as an array.
                foreach (DataRow row in dtCheque.Select())
                {
                    // A DBNull or non-numeric DEBIT makes Convert.ToDecimal throw, which stops the
                    // loop at this row and leaves earlier rows already inserted.
                    if (Convert.ToDecimal(row["DEBIT"]) > 0)
                    {
                        // Empty text is turned into null so the line stores no budget analysis
                        // code rather than an empty string; the cost-centre and sub-ledger values
                        // below follow the same pattern.
                        if (row["BGT_ANALYSIS"].ToString() == "")
                            Analysis = null;
                        else
                            Analysis = row["BGT_ANALYSIS"].ToString();

                        string Cost;
                        // Every hyphen is stripped from the cost-centre code before use, e.g.
                        // "10-200-3" becomes "102003"; a value made only of hyphens, such as "--",
                        // strips to empty and is stored as null.
                        if (System.Text.RegularExpressions.Regex.Replace(row["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty) == "")
                            Cost = null;
                        else
                            Cost = System.Text.RegularExpressions.Regex.Replace(row["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty);

                        string Party;
                        if (row["SUB_LEDGER"].ToString() == "")
                            Party = null;
                        else
                            Party = row["SUB_LEDGER"].ToString();

                        // Header values are the same for every line of the voucher and come from
                        // page fields and controls; if the voucher-type list has no selected item,
                        // SelectedItem is null and the access below throws into the catch.
                        objIntent.VD_CO_CODE = company;
                        objIntent.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        objIntent.VD_YEAR = year;
                        objIntent.VD_VCHR_PER = period;
                        objIntent.VD_VCHR_NO = voucher_no;
                        // TransNo is a page-level counter shared with InsertBankCreditDetail; it
                        // is read here and only advanced after the insert call returns, so a
                        // throwing insert leaves it unchanged.
                        objIntent.VD_TRANS_NO = TransNo;
                        // The account code is stored with all hyphens removed, the same
                        // normalisation used for cost-centre codes.
                        objIntent.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(row["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
                        objIntent.VD_DT_HIJ = null;
                        objIntent.VD_DESC = row["CA_TITLE"].ToString();
                        objIntent.VD_DESC_ARB = null;
                        // The row's DEBIT becomes the line's debit and the credit side is set to
                        // zero, making this a pure debit line.
                        objIntent.VD_DR_AMT = Convert.ToDecimal(row["DEBIT"]);
                        objIntent.VD_CR_AMT = 0;
                        // Every line of the voucher carries the cheque number text as its
                        // reference.
                        objIntent.VD_REF = _txt_Cheque.Text;
                        objIntent.VD_AMT_SETOFF = 0;
                        objIntent.VD_RECON_TAG = "0";
                        objIntent.VD_RECON_DT_HIJ = null;
                        objIntent.VD_PST_TAG = "0";
                        objIntent.VD_BANK_STNO = null;
                        objIntent.VD_COSTCNTR_CODE = Cost;
                        objIntent.VD_QUANTITY = 0;
                        objIntent.VD_PARTY_CODE = Party;
                        // Payee lines set modified-by and modified-when to the creator and the
                        // current time at insert, unlike the bank line further down.
                        objIntent.VD_CREATEDBY = User;
                        objIntent.VD_MODIFIEDBY = User;
                        objIntent.VD_CREATEDWHEN = DateTime.Now;
                        objIntent.VD_MODIFIEDWHEN = DateTime.Now;
                        // The voucher date from the date picker is used for every line;
                        // DateTime.Now above is the separate creation timestamp.
                        objIntent.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                        objIntent.VD_VERIFIED = "0";
                        objIntent.VD_CURR_CODE = ddlCurrency.SelectedValue;
                        objIntent.VD_FCTRANS_TAG = "0";
                        // Each reporting-currency amount is the rate typed in the matching
                        // txtCurrency box times the row's debit, e.g. rate 0.25 on a debit of 400
                        // gives 100. The rate text is parsed on every pass, and an empty or
                        // non-numeric rate box throws and ends the loop in the catch.
                        objIntent.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(row["DEBIT"]);
                        objIntent.VD_CR_REPCURR1 = 0;
                        objIntent.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(row["DEBIT"]);
                        objIntent.VD_CR_REPCURR2 = 0;
                        objIntent.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(row["DEBIT"]);
                        objIntent.VD_CR_REPCURR3 = 0;
                        objIntent.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(row["DEBIT"]);
                        objIntent.VD_CR_REPCURR4 = 0;
                        objIntent.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(row["DEBIT"]);
                        objIntent.VD_CR_REPCURR5 = 0;
                        objIntent.VD_REF1 = null;
                        objIntent.VD_REF2 = null;
                        objIntent.VD_REF3 = null;
                        objIntent.VD_SITE_CODE = site;
                        objIntent.VD_PACKET_RECVD = 0;
                        objIntent.VD_PACKET_SENT = 0;
                        // Only the first analysis slot is filled, from BGT_ANALYSIS; the tax,
                        // stamp-duty and bank lines instead fill all five slots from page
                        // controls.
                        objIntent.VD_ANALYSIS1 = Analysis;
                        objIntent.VD_ANALYSIS2 = null;
                        objIntent.VD_ANALYSIS3 = null;
                        objIntent.VD_ANALYSIS4 = null;
                        objIntent.VD_ANALYSIS5 = null;
                        objIntent.VD_CUSTSUPP_CODE = null;
                        objIntent.VD_CUSTSUPP_TYPE = null;
                        objIntent.VD_REF_11 = null;
                        objIntent.VD_REF_12 = null;
                        objIntent.VD_REF_13 = null;
                        objIntent.VD_YEAREND_TAG = "0";
                        objIntent.VD_FIN_EFFECT = "1";
                        objIntent.VD_ISSUED = "";
                        objIntent.VD_ISSUED_BY = "";
                        objEnv.SetMaster(objIntent);
                        // vchr.InsertPayeeVchrDetail performs the insert from the envelope, and
                        // its return value replaces i.
                        i = vchr.InsertPayeeVchrDetail(objEnv);
                        // The counter advances only for rows that reached this point, keeping line
                        // numbers consecutive across inserted rows.
                        TransNo = TransNo + 1;
                    }
                }
                #endregion


            }
            catch (Exception ex)
            {
                // Any failure, including a bad input conversion, is logged and shown in
                // lblMessage, with the error image replacing the success image; nothing is
                // rethrown, so callers see only the returned i.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // The value returned is the last insert result, not a count of inserted lines.
            return i;
        }
        /// <summary>
        /// Inserts one credit line per dtWht row with WHT_AMT above zero, all to the account in
        /// COACR_CODE. Each line takes its narration from txtcrNarr and its analysis, cost-centre
        /// and sub-ledger codes from the ANACR, CCCR and SLCR controls. Lines are numbered from the
        /// page field NewTransNo, which is shared with UpdateSTSPDetail and advanced by one per
        /// inserted line.
        /// </summary>
        private int UpdateWHTDetail(string voucher_no, string chequee, DataTable dtCheque, DataTable dtWht, DataTable dtSTSP)
        {
            decimal WHTAmt; WHTAmt = 0;
            decimal STSPAmt; STSPAmt = 0;
            int i = 0;
            try
            {
                IEnvelope objEnv = new iSherp_Core.Envelope();
                iSherpTable gl_vchrdetail = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                GL_VCHRDETAIL objIntent = new GL_VCHRDETAIL();
                #region "Wht Detail Amt"
                // Sums WHT_AMT over all rows, e.g. rows 30, 20 and -5 total 45; a null or empty
                // table leaves the total at 0.
                if (dtWht != null)
                {
                    if (dtWht.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtWht.Rows)
                        {
                            WHTAmt = WHTAmt + Convert.ToDecimal(row["WHT_AMT"]);
                        }
                    }
                    else
                    {
                        WHTAmt = 0;
                    }
                }
                else
                {
                    WHTAmt = 0;
                }
                #endregion
                #region "STSP Detail"
                // The stamp-duty total is gathered the same way from CST_STSP_AMT, with the same
                // null and empty handling.
                if (dtSTSP != null)
                {
                    if (dtSTSP.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtSTSP.Rows)
                        {
                            STSPAmt = STSPAmt + Convert.ToDecimal(row["CST_STSP_AMT"]);
                        }
                    }
                    else
                    {
                        STSPAmt = 0;
                    }
                }
                else
                {
                    STSPAmt = 0;
                }
                #endregion
                //Insert WHT Amt 
                if (WHTAmt > 0)
                {
                    #region "17th Oct 2012"
                    // Runs only when the summed WHT is positive, which also means dtWht is
                    // non-null here. If positive and negative rows cancel, e.g. 30 and -30, the
                    // total is 0 and no WHT line is written even for the positive row.
                    foreach (DataRow row in dtWht.Select())
                    {
                        // Each row is checked again, so zero and negative rows get no line even
                        // when the total is positive.
                        if (Convert.ToDecimal(row["WHT_AMT"]) > 0)
                        {
                            string yanal1Credit;
                            // The five credit analysis codes, the cost centre and the sub-ledger
                            // are read from page controls on every pass, so all WHT lines carry
                            // the same values; empty text becomes null.
                            if (ANACR_CODE.Text == "")
                                yanal1Credit = null;
                            else
                                yanal1Credit = ANACR_CODE.Text;

                            string yanal2Credit;
                            if (ANACR2_CODE.Text == "")
                                yanal2Credit = null;
                            else
                                yanal2Credit = ANACR2_CODE.Text;

                            string yanal3Credit;
                            if (ANACR3_CODE.Text == "")
                                yanal3Credit = null;
                            else
                                yanal3Credit = ANACR3_CODE.Text;

                            string yanal4Credit;
                            if (ANACR4_CODE.Text == "")
                                yanal4Credit = null;
                            else
                                yanal4Credit = ANACR4_CODE.Text;

                            string yanal5Credit;
                            if (ANACR5_CODE.Text == "")
                                yanal5Credit = null;
                            else
                                yanal5Credit = ANACR5_CODE.Text;

                            string ccCredit;
                            // Hyphens are stripped from the cost-centre text, e.g. "5-01" becomes
                            // "501", and an empty or all-hyphen value is stored as null.
                            if (System.Text.RegularExpressions.Regex.Replace(CCCR_CODE.Text, "[-]", string.Empty) == "")
                                ccCredit = null;
                            else
                                ccCredit = System.Text.RegularExpressions.Regex.Replace(CCCR_CODE.Text, "[-]", string.Empty);

                            string slCredit;
                            if (SLCR_CODE.Text == "")
                                slCredit = null;
                            else
                                slCredit = SLCR_CODE.Text;

                            objIntent.VD_CO_CODE = company;
                            objIntent.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            objIntent.VD_YEAR = year;
                            objIntent.VD_VCHR_PER = period;
                            objIntent.VD_VCHR_NO = voucher_no;
                            // NewTransNo is a separate page-level counter from TransNo; it is read
                            // here and advanced only after the insert returns, and
                            // UpdateSTSPDetail continues from whatever value this loop leaves.
                            objIntent.VD_TRANS_NO = NewTransNo;
                            // All WHT lines go to the single account typed in COACR_CODE, with
                            // hyphens removed.
                            objIntent.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);
                            objIntent.VD_DT_HIJ = null;
                            objIntent.VD_DESC = txtcrNarr.Text;
                            objIntent.VD_DESC_ARB = null;
                            objIntent.VD_DR_AMT = 0;
                            // The row's WHT_AMT is posted on the credit side with a zero debit, so
                            // the withholding amount is credited here while the bank line has the
                            // WHT total subtracted.
                            objIntent.VD_CR_AMT = Convert.ToDecimal(row["WHT_AMT"]);
                            objIntent.VD_REF = _txt_Cheque.Text;
                            objIntent.VD_AMT_SETOFF = 0;
                            objIntent.VD_RECON_TAG = "0";
                            objIntent.VD_RECON_DT_HIJ = null;
                            objIntent.VD_PST_TAG = "0";
                            objIntent.VD_BANK_STNO = null;
                            objIntent.VD_COSTCNTR_CODE = ccCredit;
                            objIntent.VD_QUANTITY = 0;
                            objIntent.VD_PARTY_CODE = slCredit;
                            objIntent.VD_CREATEDBY = User;
                            objIntent.VD_MODIFIEDBY = User;
                            objIntent.VD_CREATEDWHEN = DateTime.Now;
                            objIntent.VD_MODIFIEDWHEN = DateTime.Now;
                            objIntent.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            objIntent.VD_VERIFIED = "0";
                            objIntent.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            objIntent.VD_FCTRANS_TAG = "0";
                            objIntent.VD_DR_REPCURR1 = 0;
                            // Reporting-currency credits are the rate in each txtCurrency box
                            // times this row's WHT_AMT, e.g. rate 3 on 12.50 gives 37.50; the
                            // debit sides are zero.
                            objIntent.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(row["WHT_AMT"]);
                            objIntent.VD_DR_REPCURR2 = 0;
                            objIntent.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(row["WHT_AMT"]);
                            objIntent.VD_DR_REPCURR3 = 0;
                            objIntent.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(row["WHT_AMT"]);
                            objIntent.VD_DR_REPCURR4 = 0;
                            objIntent.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(row["WHT_AMT"]);
                            objIntent.VD_DR_REPCURR5 = 0;
                            objIntent.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(row["WHT_AMT"]);
                            objIntent.VD_REF1 = null;
                            objIntent.VD_REF2 = null;
                            objIntent.VD_REF3 = null;
                            objIntent.VD_SITE_CODE = site;
                            objIntent.VD_PACKET_RECVD = 0;
                            objIntent.VD_PACKET_SENT = 0;
                            objIntent.VD_ANALYSIS1 = yanal1Credit;
                            objIntent.VD_ANALYSIS2 = yanal2Credit;
                            objIntent.VD_ANALYSIS3 = yanal3Credit;
                            objIntent.VD_ANALYSIS4 = yanal4Credit;
                            objIntent.VD_ANALYSIS5 = yanal5Credit;
                            objIntent.VD_CUSTSUPP_CODE = null;
                            objIntent.VD_CUSTSUPP_TYPE = null;
                            objIntent.VD_REF_11 = null;
                            objIntent.VD_REF_12 = null;
                            objIntent.VD_REF_13 = null;
                            objIntent.VD_YEAREND_TAG = "0";
                            objIntent.VD_FIN_EFFECT = "1";
                            objIntent.VD_ISSUED = "";
                            objIntent.VD_ISSUED_BY = "";
                            objEnv.SetMaster(objIntent);
                            // vchr.InsertWHTVchrDetail performs the insert, and its result
                            // replaces i.
                            i = vchr.InsertWHTVchrDetail(objEnv);
                            NewTransNo = NewTransNo + 1;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return i;
        }
        /// <summary>
        /// Inserts one credit line per dtSTSP row with CST_STSP_AMT above zero, all to the account
        /// in COAST_CODE. Each line takes its narration from txtNarrst and its codes from the
        /// ANAst, CCst and SLst controls. Numbering continues from NewTransNo, the counter also
        /// used by UpdateWHTDetail, and the page field newstsp_transno is set to each line's number
        /// as it is built.
        /// </summary>
        private int UpdateSTSPDetail(string voucher_no, string chequee, DataTable dtCheque, DataTable dtWht, DataTable dtSTSP)

        {
            decimal WHTAmt; WHTAmt = 0;
            decimal STSPAmt; STSPAmt = 0;
            IEnvelope objEnv = new iSherp_Core.Envelope();
            iSherpTable gl_vchrdetail = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            GL_VCHRDETAIL objIntent = new GL_VCHRDETAIL();
            int i = 0;
            try
            {
                #region "WHT Detail Amount"
                // In this method STSPAmt receives the WHT sum and WHTAmt receives the stamp-duty
                // sum, so the gate below, which tests WHTAmt, is driven by the stamp-duty total.
                if (dtWht != null)
                {
                    if (dtWht.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtWht.Rows)
                        {
                            STSPAmt = STSPAmt + Convert.ToDecimal(row["WHT_AMT"]);
                        }
                    }
                    else
                    {
                        STSPAmt = 0;
                    }
                }
                else
                {
                    STSPAmt = 0;
                }
                #endregion
                #region "Stamp Duty Amount"
                // Sums CST_STSP_AMT into WHTAmt; a null or empty dtSTSP leaves it at 0, which
                // skips every insert below.
                if (dtSTSP != null)
                {
                    if (dtSTSP.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtSTSP.Rows)
                        {
                            WHTAmt = WHTAmt + Convert.ToDecimal(row["CST_STSP_AMT"]);
                        }
                    }
                    else
                    {
                        WHTAmt = 0;
                    }
                }
                else
                {
                    WHTAmt = 0;
                }
                #endregion

                // Runs only when the stamp-duty total is positive, which also ensures dtSTSP is
                // non-null for the loop; offsetting rows such as 15 and -15 give 0 and no line.
                if (WHTAmt > 0)
                {
                    #region "_12thNov2012"
                    // The analysis, cost-centre and sub-ledger codes are read once before the loop
                    // and reused for every stamp-duty line. Empty text becomes null, and hyphens
                    // are stripped from the cost centre.
                    string yanal1Credit;
                    if (ANAst_CODE.Text == "")
                        yanal1Credit = null;
                    else
                        yanal1Credit = ANAst_CODE.Text;

                    string yanal2Credit;
                    if (ANAst_CODE2.Text == "")
                        yanal2Credit = null;
                    else
                        yanal2Credit = ANAst_CODE2.Text;

                    string yanal3Credit;
                    if (ANAst_CODE3.Text == "")
                        yanal3Credit = null;
                    else
                        yanal3Credit = ANAst_CODE3.Text;

                    string yanal4Credit;
                    if (ANAst_CODE4.Text == "")
                        yanal4Credit = null;
                    else
                        yanal4Credit = ANAst_CODE4.Text;

                    string yanal5Credit;
                    if (ANAst_CODE5.Text == "")
                        yanal5Credit = null;
                    else
                        yanal5Credit = ANAst_CODE5.Text;

                    string ccCredit;
                    if (System.Text.RegularExpressions.Regex.Replace(CCst_CODE.Text, "[-]", string.Empty) == "")
                        ccCredit = null;
                    else
                        ccCredit = System.Text.RegularExpressions.Regex.Replace(CCst_CODE.Text, "[-]", string.Empty);

                    string slCredit;
                    if (SLst_CODE.Text == "")
                        slCredit = null;
                    else
                        slCredit = SLst_CODE.Text;
                    #endregion

                    foreach (DataRow row in dtSTSP.Select())
                    {
                        // Rows with zero or negative stamp duty are skipped even when the total is
                        // positive.
                        if (Convert.ToDecimal(row["CST_STSP_AMT"]) > 0)
                        {
                            objIntent.VD_CO_CODE = company;
                            objIntent.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            objIntent.VD_YEAR = year;
                            objIntent.VD_VCHR_PER = period;
                            objIntent.VD_VCHR_NO = voucher_no;
                            objIntent.VD_TRANS_NO = NewTransNo;
                            // The number is recorded before the insert, so after the loop this
                            // field holds the number of the last line attempted, including one
                            // whose insert threw.
                            newstsp_transno = (decimal)objIntent.VD_TRANS_NO;
                            objIntent.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COAST_CODE.Text, "[-]", string.Empty);
                            objIntent.VD_DT_HIJ = null;
                            objIntent.VD_DESC = txtNarrst.Text;
                            objIntent.VD_DESC_ARB = null;
                            objIntent.VD_DR_AMT = 0;
                            // The stamp-duty amount is credited with a zero debit; the
                            // reporting-currency credits below are rate times this amount, e.g.
                            // rate 1.5 on 20 gives 30.
                            objIntent.VD_CR_AMT = Convert.ToDecimal(row["CST_STSP_AMT"]);
                            objIntent.VD_REF = _txt_Cheque.Text;
                            objIntent.VD_AMT_SETOFF = 0;
                            objIntent.VD_RECON_TAG = "0";
                            objIntent.VD_RECON_DT_HIJ = null;
                            objIntent.VD_PST_TAG = "0";
                            objIntent.VD_BANK_STNO = null;
                            objIntent.VD_COSTCNTR_CODE = ccCredit;
                            objIntent.VD_QUANTITY = 0;
                            objIntent.VD_PARTY_CODE = slCredit;
                            objIntent.VD_CREATEDBY = User;
                            objIntent.VD_MODIFIEDBY = User;
                            objIntent.VD_CREATEDWHEN = DateTime.Now;
                            objIntent.VD_MODIFIEDWHEN = DateTime.Now;
                            objIntent.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            objIntent.VD_VERIFIED = "0";
                            objIntent.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            objIntent.VD_FCTRANS_TAG = "0";
                            objIntent.VD_DR_REPCURR1 = 0;
                            objIntent.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(row["CST_STSP_AMT"]);
                            objIntent.VD_DR_REPCURR2 = 0;
                            objIntent.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(row["CST_STSP_AMT"]);
                            objIntent.VD_DR_REPCURR3 = 0;
                            objIntent.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(row["CST_STSP_AMT"]);
                            objIntent.VD_DR_REPCURR4 = 0;
                            objIntent.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(row["CST_STSP_AMT"]);
                            objIntent.VD_DR_REPCURR5 = 0;
                            objIntent.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(row["CST_STSP_AMT"]);
                            objIntent.VD_REF1 = null;
                            objIntent.VD_REF2 = null;
                            objIntent.VD_REF3 = null;
                            objIntent.VD_SITE_CODE = site;
                            objIntent.VD_PACKET_RECVD = 0;
                            objIntent.VD_PACKET_SENT = 0;
                            objIntent.VD_ANALYSIS1 = yanal1Credit;
                            objIntent.VD_ANALYSIS2 = yanal2Credit;
                            objIntent.VD_ANALYSIS3 = yanal3Credit;
                            objIntent.VD_ANALYSIS4 = yanal4Credit;
                            objIntent.VD_ANALYSIS5 = yanal5Credit;
                            objIntent.VD_CUSTSUPP_CODE = null;
                            objIntent.VD_CUSTSUPP_TYPE = null;
                            objIntent.VD_REF_11 = null;
                            objIntent.VD_REF_12 = null;
                            objIntent.VD_REF_13 = null;
                            objIntent.VD_YEAREND_TAG = "0";
                            objIntent.VD_FIN_EFFECT = "1";
                            objIntent.VD_ISSUED = "";
                            objIntent.VD_ISSUED_BY = "";
                            objEnv.SetMaster(objIntent);
                            // vchr.InsertSTSPVchrDetail performs the insert and replaces i with
                            // its result.
                            i = vchr.InsertSTSPVchrDetail(objEnv);
                            // Advanced after each insert, so any later use of NewTransNo starts
                            // after the last stamp-duty line.
                            NewTransNo = NewTransNo + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // Returns 0 if the stamp-duty total was not positive or no row qualified.
            return i;
        }
        /// <summary>
        /// Inserts the single bank credit line of the voucher, posted to the account in COAB_CODE.
        /// It takes its narration from txtBnkNarr and its codes from the ANAB, CCB and SLB
        /// controls. Its amount is the net payment: all cheque-table debits plus the header amount
        /// in txtDbtAmt, less all cheque-table credits, the WHT total and the stamp-duty total. It
        /// takes its number from TransNo and advances it by one, the counter shared with
        /// UpdatePayee_DebitDetails.
        /// </summary>
        private int InsertBankCreditDetail(string voucher_no, DataTable dtCheque, DataTable dtWht, DataTable dtSTSP)
        {
            Envelope objEnv = new iSherp_Core.Envelope();
            GL_VCHRDETAIL objIntent = new GL_VCHRDETAIL();
            iSherpTable gl_vchrdetail = iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int i = 0;
            decimal WHTAmt; WHTAmt = 0;
            decimal STSPAmt; STSPAmt = 0;
            decimal DebitAmt; DebitAmt = 0;
            decimal CreditAmt; CreditAmt = 0;
            try
            {
                #region "WHT Detail Amount"
                // Null or empty tax and stamp-duty tables contribute 0 to the deductions.
                if (dtWht != null)
                {
                    if (dtWht.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtWht.Rows)
                        {
                            WHTAmt = WHTAmt + Convert.ToDecimal(row["WHT_AMT"]);
                        }
                    }
                    else
                    {
                        WHTAmt = 0;
                    }
                }
                else
                {
                    WHTAmt = 0;
                }
                #endregion
                #region "Stamp Duty Amount"
                if (dtSTSP != null)
                {
                    if (dtSTSP.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtSTSP.Rows)
                        {
                            STSPAmt = STSPAmt + Convert.ToDecimal(row["CST_STSP_AMT"]);
                        }
                    }
                    else
                    {
                        STSPAmt = 0;
                    }
                }
                else
                {
                    STSPAmt = 0;
                }
                #endregion

                #region "Debit or Credit for Payee Detail"
                // Sums DEBIT and CREDIT over every row, including zero and negative values; a
                // DBNull in either column throws into the catch.
                if (dtCheque != null)
                {
                    if (dtCheque.Rows.Count > 0)
                    {
                        foreach (DataRow row in dtCheque.Rows)
                        {
                            DebitAmt = DebitAmt + Convert.ToDecimal(row["DEBIT"]);
                            CreditAmt = CreditAmt + Convert.ToDecimal(row["CREDIT"]);
                        }
                    }
                    else
                    {
                        DebitAmt = 0;
                        CreditAmt = 0;
                    }
                }
                else
                {
                    DebitAmt = 0;
                    CreditAmt = 0;
                }
                #endregion
                // Empty analysis-code text is stored as null rather than as an empty string.
                string yanal1;
                if (ANAB_CODE.Text == "")
                    yanal1 = null;
                else
                    yanal1 = ANAB_CODE.Text;

                string yanal2;
                if (ANAB2_CODE.Text == "")
                    yanal2 = null;
                else
                    yanal2 = ANAB2_CODE.Text;

                string yanal3;
                if (ANAB3_CODE.Text == "")
                    yanal3 = null;
                else
                    yanal3 = ANAB3_CODE.Text;

                string yanal4;
                if (ANAB4_CODE.Text == "")
                    yanal4 = null;
                else
                    yanal4 = ANAB4_CODE.Text;

                string yanal5;
                if (ANAB5_CODE.Text == "")
                    yanal5 = null;
                else
                    yanal5 = ANAB5_CODE.Text;

                string cc;
                // The bank cost centre is stored with hyphens removed, and an empty or all-hyphen
                // value is stored as null.
                if (System.Text.RegularExpressions.Regex.Replace(CCB_Code.Text, "[-]", string.Empty) == "")
                    cc = null;
                else
                    cc = System.Text.RegularExpressions.Regex.Replace(CCB_Code.Text, "[-]", string.Empty);

                string sl;
                if (SLB_CODE.Text == "")
                    sl = null;
                else
                    sl = SLB_CODE.Text;

                decimal TotalDebit;
                // Net bank credit: e.g. debits 500 and 80, credits 60, header amount 100, WHT 45
                // and stamp duty 25 give 580 + 100 - 60 - 45 - 25 = 550. The format call returns
                // string text unchanged, so txtDbtAmt is parsed as typed, and an empty box throws.
                // Nothing here stops a zero or negative result; e.g. header 10 with WHT 20 and no
                // cheque rows gives -10.
                TotalDebit = DebitAmt + Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text)) - CreditAmt - WHTAmt - STSPAmt;
                string BankCode = System.Text.RegularExpressions.Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                objIntent.VD_CO_CODE = company;
                objIntent.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                objIntent.VD_YEAR = year;
                objIntent.VD_VCHR_PER = period;
                objIntent.VD_VCHR_NO = voucher_no;
                // Takes TransNo as it stands after any payee lines already inserted, and advances
                // it only after this insert.
                objIntent.VD_TRANS_NO = TransNo;
                objIntent.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                objIntent.VD_DT_HIJ = null;
                objIntent.VD_DESC = txtBnkNarr.Text;
                objIntent.VD_DESC_ARB = null;
                objIntent.VD_DR_AMT = 0;
                // Recomputes the same expression as TotalDebit; the two must stay in step, since
                // the reporting-currency amounts below use TotalDebit while this amount uses the
                // recomputed value.
                objIntent.VD_CR_AMT = DebitAmt + Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text)) - CreditAmt - WHTAmt - STSPAmt;
                objIntent.VD_REF = _txt_Cheque.Text;
                objIntent.VD_AMT_SETOFF = 0;
                objIntent.VD_RECON_TAG = "0";
                objIntent.VD_RECON_DT_HIJ = null;
                objIntent.VD_PST_TAG = "0";
                objIntent.VD_BANK_STNO = null;
                objIntent.VD_COSTCNTR_CODE = cc;
                objIntent.VD_QUANTITY = 0;
                objIntent.VD_PARTY_CODE = sl;
                objIntent.VD_CREATEDBY = User;
                // The bank line leaves modified-by null and modified-when at DateTime.MinValue,
                // while the other line types set both at creation.
                objIntent.VD_MODIFIEDBY = null;
                objIntent.VD_CREATEDWHEN = DateTime.Now;
                objIntent.VD_MODIFIEDWHEN = DateTime.MinValue;
                objIntent.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                objIntent.VD_VERIFIED = "0";
                objIntent.VD_CURR_CODE = ddlCurrency.SelectedValue;
                objIntent.VD_FCTRANS_TAG = "0";
                objIntent.VD_DR_REPCURR1 = 0;
                // Reporting-currency amounts here are rate times the same net total as
                // VD_CR_AMT, including the grid debit and credit totals. With no grid rows,
                // header 200.00, WHT 30.00, stamp duty 20.00 and rate 2, this gives 300.00.
                objIntent.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * TotalDebit;
                objIntent.VD_DR_REPCURR2 = 0;
                objIntent.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * TotalDebit;
                objIntent.VD_DR_REPCURR3 = 0;
                objIntent.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * TotalDebit;
                objIntent.VD_DR_REPCURR4 = 0;
                objIntent.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * TotalDebit;
                objIntent.VD_DR_REPCURR5 = 0;
                objIntent.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * TotalDebit;
                objIntent.VD_REF1 = null;
                objIntent.VD_REF2 = null;
                objIntent.VD_REF3 = null;
                objIntent.VD_SITE_CODE = site;
                objIntent.VD_PACKET_RECVD = 0;
                objIntent.VD_PACKET_SENT = 0;
                objIntent.VD_ANALYSIS1 = yanal1;
                objIntent.VD_ANALYSIS2 = yanal2;
                objIntent.VD_ANALYSIS3 = yanal3;
                objIntent.VD_ANALYSIS4 = yanal4;
                objIntent.VD_ANALYSIS5 = yanal5;
                objIntent.VD_CUSTSUPP_CODE = null;
                objIntent.VD_CUSTSUPP_TYPE = null;
                objIntent.VD_REF_11 = null;
                objIntent.VD_REF_12 = null;
                objIntent.VD_REF_13 = null;
                objIntent.VD_YEAREND_TAG = "0";
                objIntent.VD_FIN_EFFECT = "1";
                objIntent.VD_ISSUED = "";
                objIntent.VD_ISSUED_BY = "";
                objEnv.SetMaster(objIntent);
                // vchr.InsertBankVchrDetail performs the insert; its result is what the method
                // returns.
                i = vchr.InsertBankVchrDetail(objEnv);
                // Leaves TransNo one past the bank line's number.
                TransNo = TransNo + 1;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Failure);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // Returns 0 when an exception occurs before the insert call.
            return i;
        }
    }
}
