/*
 * Builds general-ledger voucher detail lines for a receipt from the page's controls and writes
 * each one through chq, one insert call per line. Every method fills a GL_VCHRDETAIL object, wraps
 * it in an Envelope with SetMaster, hands it to a chq insert method, and then advances the page's
 * TransNo so the next line gets the following transaction number. The payee credit, bank debit and
 * withholding-tax methods read single-entry text boxes, while the multi-credit method writes one
 * credit line per row of a DataTable. The bank debit is the credit amount less the withholding
 * tax, and the tax line carries that tax as its own debit. Errors are logged with ErrorLogger and
 * flagged on lblError, and each method returns the insert result or 0.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Data;
using System.Text.RegularExpressions;
using Telerik.Web.UI;
using GLDataLayer;
using GLSetup;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using iSherp_Core.GL;


namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        #region "FUNCTIONS"

        #region Other Payment Credit Entries

        /// <summary>
        /// Writes the payee credit line for txtcdtAmt using the "P" group of controls (COAP, CCP,
        /// SLP, ANAP). When the Knockoff tab is in use it also updates the set-off amounts through
        /// UpdateCreditKnockOffSetOffAmt. Returns the value from chq.InsertPayeeVchrDetail, or 0 if
        /// anything throws.
        /// </summary>
        private int InsertPayeeCreditDetail(string voucher_no, DataTable dtCheque, string refno, string ls_Reference)
        {
            iSherp_Core.IEnvelope envelopGT = new Envelope();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            iSherp_Core.Schema_Classes.GL_VCHRDETAIL data = new iSherp_Core.Schema_Classes.GL_VCHRDETAIL();
            // Starts at 0 and is only replaced by the insert's return value, so an exception
            // anywhere in the try leaves 0 as the result.
            int value = 0;
            try
            {
                #region Analaysis Fields
                // Each of the five analysis codes is stored as null rather than as an empty string
                // when its text box is blank. Non-blank text is passed through unchanged.
                string An1;
                if (this.ANAP_CODE.Text == "")
                {
                    An1 = null;
                }
                else
                {
                    An1 = this.ANAP_CODE.Text;
                }
                string An2;
                if (this.ANAP2_CODE.Text == "")
                {
                    An2 = null;
                }
                else
                {
                    An2 = this.ANAP2_CODE.Text;
                }
                string An3;
                if (this.ANAP3_CODE.Text == "")
                {
                    An3 = null;
                }
                else
                {
                    An3 = this.ANAP3_CODE.Text;
                }
                string An4;
                if (this.ANAP4_CODE.Text == "")
                {
                    An4 = null;
                }
                else
                {
                    An4 = this.ANAP4_CODE.Text;
                }
                string An5;
                if (this.ANAP5_CODE.Text == "")
                {
                    An5 = null;
                }
                else
                {
                    An5 = this.ANAP5_CODE.Text;
                }
                #endregion
                #region Costcenter and Sunledger
                string cc;
                // Hyphens are stripped before the blank test, so "10-20-3" is stored as "10203"
                // and a value made only of hyphens, such as "--", becomes null.
                if (System.Text.RegularExpressions.Regex.Replace(this.CCP_CODE.Text, "[-]", string.Empty) == "")
                {
                    cc = null;
                }
                else
                {
                    cc = System.Text.RegularExpressions.Regex.Replace(this.CCP_CODE.Text, "[-]", string.Empty);
                }
                string SUl;
                // The sub-ledger code is only tested for blank and is not stripped of hyphens,
                // unlike the cost centre and account codes.
                if (this.SLP_CODE.Text == "")
                {
                    SUl = null;
                }
                else
                {
                    SUl = this.SLP_CODE.Text;
                }
                #endregion
                // The key fields come from the page's company, year, period and voucher type
                // together with the voucher number passed in. TransNo numbers this line inside the
                // voucher.
                data.VD_CO_CODE = company;
                data.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                data.VD_YEAR = year;
                data.VD_VCHR_PER = (decimal)period;
                data.VD_VCHR_NO = voucher_no;
                // TransNo is read here and only advanced at the end of the try, after the insert
                // and the knock-off update.
                data.VD_TRANS_NO = TransNo;
                // The account code has its hyphens removed but is not turned into null when blank.
                data.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(this.COAP_CODE.Text, "[-]", string.Empty);
                data.VD_DT_HIJ = null;
                data.VD_DESC = txtPayeeNarr.Text;
                data.VD_DESC_ARB = null;
                // Because the argument is a string, the 0.00 pattern leaves it unchanged, so the
                // amount is parsed exactly as typed under the current culture. Non-numeric text
                // throws and is caught below.
                data.VD_CR_AMT = Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text));
                // This is a credit-only line. The debit side and all debit reporting amounts are
                // zero.
                data.VD_DR_AMT = 0;
                data.VD_REF = ls_Reference;
                data.VD_AMT_SETOFF = 0;
                data.VD_RECON_TAG = "0";
                data.VD_RECON_DT_HIJ = null;
                data.VD_PST_TAG = "0";
                data.VD_BANK_STNO = null;
                data.VD_COSTCNTR_CODE = cc;
                data.VD_QUANTITY = 0;
                data.VD_PARTY_CODE = SUl;
                data.VD_CREATEDBY = User;
                data.VD_MODIFIEDBY = null;
                data.VD_CREATEDWHEN = DateTime.Now;
                data.VD_MODIFIEDWHEN = DateTime.MinValue;
                data.VD_DT = Convert.ToDateTime(this.dtDate.SelectedDate);
                data.VD_VERIFIED = "0";
                data.VD_CURR_CODE = ddlCurrency.SelectedValue;
                data.VD_FCTRANS_TAG = "0";
                // Each of the five reporting-currency credits is that currency's rate box times
                // the credit amount. For example, a rate of 3.75 on a credit of 100 gives 375. An
                // empty rate box throws a FormatException.
                data.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text));
                data.VD_DR_REPCURR1 = 0;
                data.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text));
                data.VD_DR_REPCURR2 = 0;
                data.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text));
                data.VD_DR_REPCURR3 = 0;
                data.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text));
                data.VD_DR_REPCURR4 = 0;
                data.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text));
                data.VD_DR_REPCURR5 = 0;
                data.VD_REF1 = null;
                data.VD_REF2 = null;
                data.VD_REF3 = null;
                data.VD_SITE_CODE = site;
                data.VD_PACKET_RECVD = 0;
                data.VD_PACKET_SENT = 0;
                data.VD_ANALYSIS1 = An1;
                data.VD_ANALYSIS2 = An2;
                data.VD_ANALYSIS3 = An3;
                data.VD_ANALYSIS4 = An4;
                data.VD_ANALYSIS5 = An5;
                data.VD_CUSTSUPP_CODE = null;
                data.VD_CUSTSUPP_TYPE = null;
                data.VD_REF_11 = null;
                data.VD_REF_12 = null;
                data.VD_REF_13 = null;
                data.VD_YEAREND_TAG = "0";
                // The status tags and empty issue fields match the values written by the other
                // insert methods in this page.
                data.VD_FIN_EFFECT = "1";
                data.VD_ISSUED = "";
                data.VD_ISSUED_BY = "";

                // The filled row becomes the envelope's master record, which is what chq reads
                // when inserting.
                envelopGT.SetMaster(data);

                // The insert result is kept as this method's return value before the knock-off
                // step runs.
                value = chq.InsertPayeeVchrDetail(envelopGT);

                //Check KnockOff
                RadTab RdTabKnockOff = rdStrip.FindTabByText("Knockoff");

                // The knock-off update runs only when the Knockoff tab is visible and enabled and
                // DebitAmt holds text other than "0".
                if (RdTabKnockOff.Visible == true)
                {
                    if (RdTabKnockOff.Enabled == true && !string.IsNullOrEmpty(DebitAmt.Text))
                    {
                        if (DebitAmt.Text != "0")
                        {
                            // refno must parse as a decimal. If it does not, the exception comes
                            // after the row has already been inserted, and the catch then skips
                            // the TransNo increment.
                            decimal dRef = Convert.ToDecimal(refno);
                            // The current TransNo is passed before it is incremented, so the
                            // set-off is tied to the line just written.
                            UpdateCreditKnockOffSetOffAmt(voucher_no, TransNo, dRef);
                        }
                    }
                }

                // Moves on to the next transaction number for the following detail line of the
                // same voucher.
                this.TransNo = this.TransNo + 1;
            }
            catch (Exception ex)
            {
                // The error is logged and lblError is shown in red. Unlike the WHT and
                // multi-credit methods, its text is not set here.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
            }

            // Returns the insert result, or 0 when an exception was caught.
            return value;
        }

        #endregion

        #region Other Payment Debit Entries

        /// <summary>
        /// Writes the bank debit line using the "B" group of controls (COAB, CCB, SLB, ANAB). The
        /// amount is the credit amount minus any withholding tax, so the tax written by
        /// InsertWHTDetail plus this debit add up to txtcdtAmt. Returns chq.InsertBankVchrDetail's
        /// value, or 0 on a caught error.
        /// </summary>
        private int InsertBankDebitDetail(string voucher_no, DataTable dtCheque, string ls_Reference)
        {
            Envelope envelopGT = new Envelope();
            GL_VCHRDETAIL data = new GL_VCHRDETAIL();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int value = 0;

            // This tab lookup and the field preparation below sit outside the try, so anything
            // they throw reaches the caller instead of ErrorLogger.
            RadTab RdTabWTh = rdStrip.FindTabByText("Withholding Tax");

            decimal TaxAmt;
            TaxAmt = 0;
            // Tax is deducted only when the Withholding Tax tab is enabled and txtTaxAmt is
            // non-empty. Otherwise the full amount is debited.
            if (RdTabWTh.Enabled == true) 
            {
                if (!string.IsNullOrEmpty(this.txtTaxAmt.Text))
                    TaxAmt = Convert.ToDecimal(this.txtTaxAmt.Text);
                else
                    TaxAmt = 0;
            }
            else
                TaxAmt= 0;

            #region Analaysis Fields
            // The analysis codes come from the bank-side ANAB boxes. A blank box becomes null, and
            // any other text is copied as typed.
            string An1;
            if (this.ANAB_CODE.Text == "")
            {
                An1 = null;
            }
            else
            {
                An1 = this.ANAB_CODE.Text;
            }
            string An2;
            if (this.ANAB2_CODE.Text == "")
            {
                An2 = null;
            }
            else
            {
                An2 = this.ANAB2_CODE.Text;
            }
            string An3;
            if (this.ANAB3_CODE.Text == "")
            {
                An3 = null;
            }
            else
            {
                An3 = this.ANAB3_CODE.Text;
            }
            string An4;
            if (this.ANAB4_CODE.Text == "")
            {
                An4 = null;
            }
            else
            {
                An4 = this.ANAB4_CODE.Text;
            }
            string An5;
            if (this.ANAB5_CODE.Text == "")
            {
                An5 = null;
            }
            else
            {
                An5 = this.ANAB5_CODE.Text;
            }
            #endregion

            #region Costcenter and Sunledger
            string cc;
            // Hyphens are removed from the cost centre, and a result that is empty is stored as
            // null.
            if (System.Text.RegularExpressions.Regex.Replace(this.CCB_Code.Text, "[-]", string.Empty) == "")
            {
                cc = null;
            }
            else
            {
                cc = System.Text.RegularExpressions.Regex.Replace(this.CCB_Code.Text, "[-]", string.Empty);
            }
            string SUl;
            if (this.SLB_CODE.Text == "")
            {
                SUl = null;
            }
            else
            {
                SUl = this.SLB_CODE.Text;
            }
            #endregion

            // Only the row building and the insert are guarded, and a failure here leaves TransNo
            // unchanged.
            try
            {
                data.VD_CO_CODE = company;
                data.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                data.VD_YEAR = year;
                data.VD_VCHR_PER = (decimal)period;
                data.VD_VCHR_NO = voucher_no;
                data.VD_TRANS_NO = TransNo;
                data.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(this.COAB_CODE.Text, "[-]", string.Empty);
                data.VD_DT_HIJ = null;
                data.VD_DESC = txtBnkNarr.Text;
                data.VD_DESC_ARB = null;
                // Net debit: with a credit of 1000 and a tax of 50, the debit is 950. The tax
                // value goes through the 0.00 pattern first, so 12.346 is rounded to 12.35 before
                // being subtracted.
                data.VD_DR_AMT = Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text)) - Convert.ToDecimal(string.Format("{0:0.00}", TaxAmt));
                data.VD_CR_AMT = 0;
                data.VD_REF = ls_Reference;
                data.VD_AMT_SETOFF = 0;
                data.VD_RECON_TAG = "0";
                data.VD_RECON_DT_HIJ = null;
                data.VD_PST_TAG = "0";
                data.VD_BANK_STNO = null;
                data.VD_COSTCNTR_CODE = cc;
                data.VD_QUANTITY = 0;
                data.VD_PARTY_CODE = SUl;
                data.VD_CREATEDBY = User;
                data.VD_MODIFIEDBY = null;
                data.VD_CREATEDWHEN = DateTime.Now;
                data.VD_MODIFIEDWHEN = DateTime.MinValue;
                data.VD_DT = Convert.ToDateTime(this.dtDate.SelectedDate);
                data.VD_VERIFIED = "0";
                data.VD_CURR_CODE = ddlCurrency.SelectedValue;
                data.VD_FCTRANS_TAG = "0";
                data.VD_CR_REPCURR1 = 0;
                // Each reporting-currency debit is that currency's rate times the same net amount.
                // For example, a rate of 2 with a net of 950 gives 1900.
                data.VD_DR_REPCURR1 = (Convert.ToDecimal(txtCurrency1.Text) * (Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text)) - Convert.ToDecimal(string.Format("{0:0.00}", TaxAmt))));
                data.VD_CR_REPCURR2 = 0;
                data.VD_DR_REPCURR2 = (Convert.ToDecimal(txtCurrency2.Text) * (Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text)) - Convert.ToDecimal(string.Format("{0:0.00}", TaxAmt))));
                data.VD_CR_REPCURR3 = 0;
                data.VD_DR_REPCURR3 = (Convert.ToDecimal(txtCurrency3.Text) * (Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text)) - Convert.ToDecimal(string.Format("{0:0.00}", TaxAmt))));
                data.VD_CR_REPCURR4 = 0;
                data.VD_DR_REPCURR4 = (Convert.ToDecimal(txtCurrency4.Text) * (Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text)) - Convert.ToDecimal(string.Format("{0:0.00}", TaxAmt))));
                data.VD_CR_REPCURR5 = 0;
                data.VD_DR_REPCURR5 = (Convert.ToDecimal(txtCurrency5.Text) * (Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text)) - Convert.ToDecimal(string.Format("{0:0.00}", TaxAmt))));
                data.VD_REF1 = null;
                data.VD_REF2 = null;
                data.VD_REF3 = null;
                data.VD_SITE_CODE = site;
                data.VD_PACKET_RECVD = 0;
                data.VD_PACKET_SENT = 0;
                data.VD_ANALYSIS1 = An1;
                data.VD_ANALYSIS2 = An2;
                data.VD_ANALYSIS3 = An3;
                data.VD_ANALYSIS4 = An4;
                data.VD_ANALYSIS5 = An5;
                data.VD_CUSTSUPP_CODE = null;
                data.VD_CUSTSUPP_TYPE = null;
                data.VD_REF_11 = null;
                data.VD_REF_12 = null;
                data.VD_REF_13 = null;
                data.VD_YEAREND_TAG = "0";
                data.VD_FIN_EFFECT = "1";
                data.VD_ISSUED = "";
                data.VD_ISSUED_BY = "";

                envelopGT.SetMaster(data);
                // The insert goes through the bank-specific chq method rather than the payee one.
                value = chq.InsertBankVchrDetail(envelopGT);
                // Advances the transaction number only when the insert did not throw.
                this.TransNo = this.TransNo + 1;
            }
            catch (Exception ex)
            {
                // The error is logged and lblError is turned red without a message text.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
            }
            return value;
        }

        #endregion

        #region Others Payment WHT Entries

        /// <summary>
        /// Writes the withholding-tax debit line using the "CR" group of controls (COACR, CCCR,
        /// SLCR, ANACR). A row is written only when a positive tax applies. Returns
        /// chq.InsertWHTVchrDetail's value, or 0 when there is no tax or an error occurs.
        /// </summary>
        private int InsertWHTDetail(string voucher_no, DataTable dtCheque, string refno, string ls_Reference)
        {
            int value = 0;
            // Unlike the bank debit method, the tab lookup and field preparation are inside the
            // try, so their errors are logged and shown on lblError.
            try
            {
                iSherp_Core.IEnvelope envelopGT = new Envelope();
                GL_VCHRDETAIL data = new GL_VCHRDETAIL();
                iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

                RadTab RdTabWTh = rdStrip.FindTabByText("Withholding Tax");

                decimal TaxAmt;
                TaxAmt = 0;
                // The same rule as in the bank debit: tax counts only when the Withholding Tax tab
                // is enabled and txtTaxAmt is non-empty.
                if (RdTabWTh.Enabled == true)
                {
                    if (!string.IsNullOrEmpty(this.txtTaxAmt.Text))
                        TaxAmt = Convert.ToDecimal(this.txtTaxAmt.Text);
                    else
                        TaxAmt = 0;
                }
                else
                    TaxAmt = 0;


                // With zero or negative tax, nothing is inserted, TransNo is not advanced, and the
                // method returns 0.
                if (TaxAmt > 0)
                {
                    #region Analaysis Fields
                    string An1;
                    // The analysis codes come from the ANACR boxes, with blank values stored as
                    // null.
                    if (this.ANACR_CODE.Text == "")
                    {
                        An1 = null;
                    }
                    else
                    {
                        An1 = this.ANACR_CODE.Text;
                    }
                    string An2;
                    if (this.ANACR2_CODE.Text == "")
                    {
                        An2 = null;
                    }
                    else
                    {
                        An2 = this.ANACR2_CODE.Text;
                    }
                    string An3;
                    if (this.ANACR3_CODE.Text == "")
                    {
                        An3 = null;
                    }
                    else
                    {
                        An3 = this.ANACR3_CODE.Text;
                    }
                    string An4;
                    if (this.ANACR4_CODE.Text == "")
                    {
                        An4 = null;
                    }
                    else
                    {
                        An4 = this.ANACR4_CODE.Text;
                    }
                    string An5;
                    if (this.ANACR5_CODE.Text == "")
                    {
                        An5 = null;
                    }
                    else
                    {
                        An5 = this.ANACR5_CODE.Text;
                    }
                    #endregion

                    #region Costcenter and Sunledger
                    string cc;
                    // The cost centre has its hyphens stripped, and an empty result is stored as
                    // null.
                    if (System.Text.RegularExpressions.Regex.Replace(this.CCCR_CODE.Text, "[-]", string.Empty) == "")
                    {
                        cc = null;
                    }
                    else
                    {
                        cc = System.Text.RegularExpressions.Regex.Replace(this.CCCR_CODE.Text, "[-]", string.Empty);
                    }
                    string SUl;
                    if (this.SLCR_CODE.Text == "")
                    {
                        SUl = null;
                    }
                    else
                    {
                        SUl = this.SLCR_CODE.Text;
                    }
                    #endregion

                    data.VD_CO_CODE = company;
                    data.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                    data.VD_YEAR = year;
                    data.VD_VCHR_PER = (decimal)period;
                    data.VD_VCHR_NO = voucher_no;
                    data.VD_TRANS_NO = TransNo;
                    // The tax account comes from COACR_CODE with its hyphens removed.
                    data.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(this.COACR_CODE.Text, "[-]", string.Empty);
                    data.VD_DT_HIJ = null;
                    data.VD_DESC = txtcrNarr.Text;
                    data.VD_DESC_ARB = null;
                    data.VD_CR_AMT = 0;
                    // txtTaxAmt is parsed again here. Under the guard above it holds the same
                    // positive value as TaxAmt.
                    data.VD_DR_AMT = Convert.ToDecimal(this.txtTaxAmt.Text);
                    data.VD_REF = ls_Reference;
                    data.VD_AMT_SETOFF = 0;
                    data.VD_RECON_TAG = "0";
                    data.VD_RECON_DT_HIJ = null;
                    data.VD_PST_TAG = "0";
                    data.VD_BANK_STNO = null;
                    data.VD_COSTCNTR_CODE = cc;
                    data.VD_QUANTITY = 0;
                    data.VD_PARTY_CODE = SUl;
                    data.VD_CREATEDBY = User;
                    data.VD_MODIFIEDBY = null;
                    data.VD_CREATEDWHEN = DateTime.Now;
                    data.VD_MODIFIEDWHEN = DateTime.MinValue;
                    data.VD_DT = Convert.ToDateTime(this.dtDate.SelectedDate);
                    data.VD_VERIFIED = "0";
                    data.VD_CURR_CODE = ddlCurrency.SelectedValue;
                    data.VD_FCTRANS_TAG = "0";
                    data.VD_CR_REPCURR1 = 0;
                    // Each reporting-currency debit is the rate times the tax. For example, a rate
                    // of 3.75 on a tax of 40 gives 150.
                    data.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(this.txtTaxAmt.Text);
                    data.VD_CR_REPCURR2 = 0;
                    data.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(this.txtTaxAmt.Text);
                    data.VD_CR_REPCURR3 = 0;
                    data.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(this.txtTaxAmt.Text);
                    data.VD_CR_REPCURR4 = 0;
                    data.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(this.txtTaxAmt.Text);
                    data.VD_CR_REPCURR5 = 0;
                    data.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(this.txtTaxAmt.Text);
                    data.VD_REF1 = null;
                    data.VD_REF2 = null;
                    data.VD_REF3 = null;
                    data.VD_SITE_CODE = site;
                    data.VD_PACKET_RECVD = 0;
                    data.VD_PACKET_SENT = 0;
                    data.VD_ANALYSIS1 = An1;
                    data.VD_ANALYSIS2 = An2;
                    data.VD_ANALYSIS3 = An3;
                    data.VD_ANALYSIS4 = An4;
                    data.VD_ANALYSIS5 = An5;
                    data.VD_CUSTSUPP_CODE = null;
                    data.VD_CUSTSUPP_TYPE = null;
                    data.VD_REF_11 = null;
                    data.VD_REF_12 = null;
                    data.VD_REF_13 = null;
                    data.VD_YEAREND_TAG = "0";
                    data.VD_FIN_EFFECT = "1";
                    data.VD_ISSUED = "";
                    data.VD_ISSUED_BY = "";

                    envelopGT.SetMaster(data);

                    // The insert goes through the WHT-specific chq method.
                    value = chq.InsertWHTVchrDetail(envelopGT);

                    // Advances the transaction number only when a tax row was actually inserted.
                    this.TransNo = this.TransNo + 1;

                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                // This method, unlike the payee and bank ones, also puts the exception message
                // into lblError.
                lblError.Text = ex.Message;
            }
            return value;

        }

        #endregion        

        #endregion

        #region Others Payment Multi Credit Entries
        /// <summary>
        /// Writes one payee credit line per row of dtCheque, reading the account (CA_ACC_CODE),
        /// title, CREDIT, cost centre, sub-ledger and first analysis code from each row. Each row
        /// gets its own TransNo. Returns the value of the last insert, or 0 if the table is empty
        /// or the first row fails.
        /// </summary>
        private int InsertPayeeCreditMultiDetail(string voucher_no, DataTable dtCheque, string refno, string ls_Reference)
        {
            // One envelope and one GL_VCHRDETAIL object are reused for every row. Each field is
            // reassigned before every SetMaster call.
            iSherp_Core.IEnvelope envelopGT = new Envelope();
            GL_VCHRDETAIL data = new GL_VCHRDETAIL();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int value = 0;
            try
            {
                // Select() with no filter returns every row, and an empty table skips the loop
                // entirely, leaving TransNo unchanged.
                foreach (DataRow dr in dtCheque.Select())
                {
                    string An1;
                    // Only one analysis code is taken per row, and ANALYSIS2 to ANALYSIS5 are
                    // written as null. A blank value becomes null.
                    if (dr["BGT_ANALYSIS"].ToString() == "")
                    {
                        An1 = null;
                    }
                    else
                    {
                        An1 = dr["BGT_ANALYSIS"].ToString();
                    }
                    string cc;
                    // The row's cost centre has its hyphens stripped, and an empty result is
                    // stored as null.
                    if (System.Text.RegularExpressions.Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty) == "")
                    {
                        cc = null;
                    }
                    else
                    {
                        cc = System.Text.RegularExpressions.Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty);
                    }
                    string SUl;
                    // A blank SUB_LEDGER becomes null, and other values are copied without hyphen
                    // stripping.
                    if (dr["SUB_LEDGER"].ToString() == "")
                    {
                        SUl = null;
                    }
                    else
                    {
                        SUl = dr["SUB_LEDGER"].ToString();
                    }
                    data.VD_CO_CODE = company;
                    data.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                    data.VD_YEAR = year;
                    data.VD_VCHR_PER = (decimal)period;
                    data.VD_VCHR_NO = voucher_no;
                    data.VD_TRANS_NO = TransNo;
                    // The account code is taken from the row with its hyphens removed.
                    data.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(dr["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
                    data.VD_DT_HIJ = null;
                    // The row's account title is used as the line description.
                    data.VD_DESC = dr["CA_TITLE"].ToString();
                    data.VD_DESC_ARB = null;
                    // The credit is read directly from the row's CREDIT value. A DBNull or
                    // non-numeric value throws, which ends the loop.
                    data.VD_CR_AMT = Convert.ToDecimal(dr["CREDIT"]);
                    data.VD_DR_AMT = 0;
                    // The reference is the cheque text box on the page, not the ls_Reference
                    // argument, so every row carries the same reference.
                    data.VD_REF = _txt_Cheque.Text;
                    data.VD_AMT_SETOFF = 0;
                    data.VD_RECON_TAG = "0";
                    data.VD_RECON_DT_HIJ = null;
                    data.VD_PST_TAG = "0";
                    data.VD_BANK_STNO = null;
                    data.VD_COSTCNTR_CODE = cc;
                    data.VD_QUANTITY = 0;
                    data.VD_PARTY_CODE = SUl;
                    data.VD_CREATEDBY = User;
                    data.VD_MODIFIEDBY = null;
                    data.VD_CREATEDWHEN = DateTime.Now;
                    data.VD_MODIFIEDWHEN = DateTime.MinValue;
                    data.VD_DT = Convert.ToDateTime(this.dtDate.SelectedDate);
                    data.VD_VERIFIED = "0";
                    data.VD_CURR_CODE = ddlCurrency.SelectedValue;
                    data.VD_FCTRANS_TAG = "0";
                    // Each reporting-currency credit is that currency's rate box times the row's
                    // CREDIT value. For example, a rate of 0.5 on a credit of 200 gives 100.
                    data.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["CREDIT"]);
                    data.VD_DR_REPCURR1 = 0;
                    data.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["CREDIT"]);
                    data.VD_DR_REPCURR2 = 0;
                    data.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["CREDIT"]);
                    data.VD_DR_REPCURR3 = 0;
                    data.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["CREDIT"]);
                    data.VD_DR_REPCURR4 = 0;
                    data.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["CREDIT"]);
                    data.VD_DR_REPCURR5 = 0;
                    data.VD_REF1 = null;
                    data.VD_REF2 = null;
                    data.VD_REF3 = null;
                    data.VD_SITE_CODE = site;
                    data.VD_PACKET_RECVD = 0;
                    data.VD_PACKET_SENT = 0;
                    data.VD_ANALYSIS1 = An1;
                    data.VD_ANALYSIS2 = null;
                    data.VD_ANALYSIS3 = null;
                    data.VD_ANALYSIS4 = null;
                    data.VD_ANALYSIS5 = null;
                    data.VD_CUSTSUPP_CODE = null;
                    data.VD_CUSTSUPP_TYPE = null;
                    data.VD_REF_11 = null;
                    data.VD_REF_12 = null;
                    data.VD_REF_13 = null;
                    data.VD_YEAREND_TAG = "0";
                    data.VD_FIN_EFFECT = "1";
                    data.VD_ISSUED = "";
                    data.VD_ISSUED_BY = "";


                    // SetMaster is called again for each row with the refreshed object before the
                    // insert.
                    envelopGT.SetMaster(data);

                    // value is overwritten on each row, so only the last row's insert result is
                    // returned.
                    value = chq.InsertPayeeVchrDetail(envelopGT);

                    // Each inserted row takes the next transaction number, so three rows starting
                    // at TransNo 5 use 5, 6 and 7 and leave TransNo at 8.
                    this.TransNo = this.TransNo + 1;
                }
            }
            catch (Exception ex)
            {
                // An exception on any row stops the loop, so later rows are not attempted. TransNo
                // stays at the number of the row that failed.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }

            // Returns the last successful insert's value, or 0 if none succeeded.
            return value;
        }
        #endregion

    }
}
