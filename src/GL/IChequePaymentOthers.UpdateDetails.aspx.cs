/*
 * Builds general-ledger voucher detail lines for a cheque payment and writes each one through the
 * page's vchr object. There are two debit builders and two credit builders. UpdatePayeeDebitDetail
 * posts one payee debit from form fields, and UpdatePayeeDebitMultiDetail posts one debit per
 * table row. UpdateBankCreditDetail posts one bank credit from form fields, net of withholding and
 * STSP amounts, and UpdateBank_CreditDetails posts one credit per table row with a positive
 * CREDIT. All four read shared page state: company, year, period, site, User, the voucher-type and
 * currency selections, and the five rate boxes. They also advance the page's NewTransNo or TransNo
 * counters, so the order in which the caller invokes them decides the line numbers.
 */
using GLSetup.ERP_DataClasses;
using iSHERP.SessionState;
using iSherp_Core;
using iSherp_Core.ERP_BLL;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using iSherp_Core.SystemSetup;
using iSHerp_DataService;
using iSherpAsp.MasterPages.Form;
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Schema_Classes = iSherp_Core.Schema_Classes;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        /// <summary>
        /// Writes one debit line per row of dtCheque, numbered from NewTransNo upward. The account,
        /// title, DEBIT, cost centre, sub-ledger and analysis code come from each row. The header
        /// values come from the page. Rows are not filtered, so a row whose DEBIT is zero still
        /// produces a line. The result is whatever the last insert returned, or 0 if the table is
        /// empty or anything throws.
        /// </summary>
        private int UpdatePayeeDebitMultiDetail(string voucher_no, string chequee, DataTable dtCheque)
        {
            // One envelope and one detail object serve every row. Each pass overwrites every field
            // it sets before handing the object over again.
            IEnvelope oEnv = new Envelope();
            GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

            Schema_Classes.GL_VCHRDETAIL obj = new Schema_Classes.GL_VCHRDETAIL();
            // Stays 0 when dtCheque has no rows, because the loop body never runs.
            int ret = 0;

            try
            {
                // Select() with no filter returns all rows in the table's current order, so lines
                // are numbered in that order.
                foreach (DataRow dr in dtCheque.Select())
                {
                    // This is null when the row's BGT_ANALYSIS is empty. Otherwise each line keeps
                    // its own row's analysis code.
                    var anap = dr["BGT_ANALYSIS"] == null || dr["BGT_ANALYSIS"].ToString() == "" ? null : dr["BGT_ANALYSIS"].ToString();
                    // Every hyphen is stripped before the empty test, so "101-002" becomes
                    // "101002" and a value of only hyphens such as "--" becomes null.
                    var ccp = Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty) == "" ? null : Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty);
                    // A DBNull cell gives "" from ToString, so it also ends up null, just like an
                    // empty string.
                    var slp = dr["SUB_LEDGER"] == null || dr["SUB_LEDGER"].ToString() == "" ? null : dr["SUB_LEDGER"].ToString();
                    obj.VD_CO_CODE = company;
                    obj.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                    obj.VD_YEAR = year;
                    obj.VD_VCHR_PER = period;
                    obj.VD_VCHR_NO = voucher_no;
                    // The counter is turned into a decimal through its string form. The line
                    // number is therefore the counter's current value, which is then advanced
                    // after the insert.
                    obj.VD_TRANS_NO = decimal.Parse(NewTransNo.ToString());
                    // The account code loses its hyphens the same way as the cost centre, so
                    // "1100-01" is stored as "110001".
                    obj.VD_ACC_CODE = Regex.Replace(dr["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
                    obj.VD_DT_HIJ = null;
                    obj.VD_DESC = dr["CA_TITLE"].ToString();
                    obj.VD_DESC_ARB = null;
                    // Convert.ToDecimal throws on DBNull. A row with no DEBIT value therefore ends
                    // the loop through the catch block.
                    obj.VD_DR_AMT = Convert.ToDecimal(dr["DEBIT"]);
                    obj.VD_CR_AMT = 0;
                    obj.VD_REF = _txt_Cheque.Text;
                    obj.VD_AMT_SETOFF = 0;
                    obj.VD_RECON_TAG = "0";
                    obj.VD_RECON_DT_HIJ = null;
                    obj.VD_PST_TAG = "0";
                    obj.VD_BANK_STNO = null;
                    obj.VD_COSTCNTR_CODE = ccp;
                    obj.VD_QUANTITY = 0;
                    obj.VD_PARTY_CODE = slp;
                    // Creator and modifier are both the current user, with both timestamps set to
                    // now.
                    obj.VD_CREATEDBY = User;
                    obj.VD_MODIFIEDBY = User;
                    obj.VD_CREATEDWHEN = DateTime.Now;
                    obj.VD_MODIFIEDWHEN = DateTime.Now;
                    obj.VD_DT = Convert.ToDateTime(this.dtDate.SelectedDate);
                    // Only this builder sets VD_RECON_DT, and it uses DateTime.MinValue.
                    obj.VD_RECON_DT = DateTime.MinValue;
                    obj.VD_VERIFIED = "0";
                    obj.VD_CURR_CODE = ddlCurrency.SelectedValue;
                    obj.VD_FCTRANS_TAG = "0";
                    // Each reporting-currency amount is the rate in the matching text box times
                    // the row's debit. For example, a rate of 3.75 and a DEBIT of 200 give 750. An
                    // empty or non-numeric rate box throws a FormatException, which goes to the
                    // catch.
                    obj.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["DEBIT"]);
                    obj.VD_CR_REPCURR1 = 0;
                    obj.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["DEBIT"]);
                    obj.VD_CR_REPCURR2 = 0;
                    obj.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["DEBIT"]);
                    obj.VD_CR_REPCURR3 = 0;
                    obj.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["DEBIT"]);
                    obj.VD_CR_REPCURR4 = 0;
                    obj.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["DEBIT"]);
                    obj.VD_CR_REPCURR5 = 0;
                    obj.VD_REF1 = null;
                    obj.VD_REF2 = null;
                    obj.VD_REF3 = null;
                    obj.VD_SITE_CODE = site;
                    obj.VD_PACKET_RECVD = 0;
                    obj.VD_PACKET_SENT = 0;
                    obj.VD_ANALYSIS1 = anap;
                    obj.VD_ANALYSIS2 = null;
                    obj.VD_ANALYSIS3 = null;
                    obj.VD_ANALYSIS4 = null;
                    obj.VD_ANALYSIS5 = null;
                    obj.VD_CUSTSUPP_CODE = null;
                    obj.VD_CUSTSUPP_TYPE = null;
                    obj.VD_REF_11 = null;
                    obj.VD_REF_12 = null;
                    obj.VD_REF_13 = null;
                    obj.VD_YEAREND_TAG = "0";
                    obj.VD_FIN_EFFECT = "1";
                    obj.VD_ISSUED = "";
                    obj.VD_ISSUED_BY = "";

                    // The freshly filled object is set as the envelope's master before each
                    // insert, so the insert sees this row's values.
                    oEnv.SetMaster(obj);
                    // ret is overwritten on every pass, so only the last row's result is returned.
                    ret = vchr.InsertPayeeVchrDetail(oEnv);

                    // Advanced after each insert so the next row gets the following line number.
                    // If an insert throws, the counter is not advanced for that row.
                    NewTransNo++;

                }
            }
            catch (Exception ex)
            {
                // Any failure stops the loop. Rows already inserted stay written, the error is
                // shown on the page, and the method returns 0.
                ret = 0;
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return ret;

        }


        /// <summary>
        /// Writes one bank credit line from the form's bank fields, numbered with NewTransNo. Its
        /// amount is the entered amount less the summed withholding (WHT_AMT) and STSP
        /// (CST_STSP_AMT) amounts. For example, an entry of 1000 with withholding rows of 30 and 20
        /// and an STSP row of 10 gives a credit of 940. Null or empty tables count as 0.
        /// </summary>
        private int UpdateBankCreditDetail(string voucher_no, string chequee, DataTable dtCheque,DataTable dtWht,DataTable dtSTSP )
        {
            IEnvelope oEnv = new Envelope();
            GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

            Schema_Classes.GL_VCHRDETAIL obj = new Schema_Classes.GL_VCHRDETAIL();
            int ret = 0;
            // Both deductions start at 0, so a null table leaves its deduction at 0.
            decimal whtAmt;
            whtAmt = 0;
            decimal StspAmt;
            StspAmt = 0;

            try
            {

                if (dtWht !=null )
                { 
                if (dtWht.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtWht.Rows)
                    {
                        // Convert.ToDecimal throws on a DBNull WHT_AMT. Then no bank line is
                        // written and the error is shown.
                        whtAmt = whtAmt + Convert.ToDecimal(dr["WHT_AMT"]);
                    }

                }

                else
                    whtAmt = 0;
                }

                if (dtSTSP != null)
                { 
                if (dtSTSP.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtSTSP.Rows)
                    {
                        // Same summing as the withholding total, over the STSP table's
                        // CST_STSP_AMT column.
                        StspAmt = StspAmt + Convert.ToDecimal(dr["CST_STSP_AMT"]);
                    }

                }

                else
                    StspAmt = 0;

                }

                // Unlike the table-driven builders, this line fills all five analysis codes from
                // the bank-side form fields. Each empty box becomes null.
                var anab = ANAB_CODE.Text == "" ? null : ANAB_CODE.Text;
                var anab2 = ANAB2_CODE.Text == "" ? null : ANAB2_CODE.Text;
                var anab3 = ANAB3_CODE.Text == "" ? null : ANAB3_CODE.Text;
                var anab4 = ANAB4_CODE.Text == "" ? null : ANAB4_CODE.Text;
                var anab5 = ANAB5_CODE.Text == "" ? null : ANAB5_CODE.Text;
                // Hyphens are removed from the bank cost centre before testing for empty, as in
                // the other builders.
                var ccb = Regex.Replace(CCB_Code.Text, "[-]", string.Empty) == "" ? null : Regex.Replace(CCB_Code.Text, "[-]", string.Empty);
                var slb = SLB_CODE.Text == "" ? null : SLB_CODE.Text;
                obj.VD_CO_CODE = company;
                obj.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                obj.VD_YEAR = year;
                obj.VD_VCHR_PER = period;
                obj.VD_VCHR_NO = voucher_no;
                obj.VD_TRANS_NO = decimal.Parse(NewTransNo.ToString());
                obj.VD_ACC_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                obj.VD_DT_HIJ = null;
                obj.VD_DESC = txtBnkNarr.Text;
                obj.VD_DESC_ARB = null;
                obj.VD_DR_AMT = 0;
                // The net amount can go negative if the deductions exceed the entered amount. No
                // check here prevents that.
                obj.VD_CR_AMT = Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text)) - whtAmt - StspAmt;  // subtracting WHT and STSP
                obj.VD_REF = _txt_Cheque.Text;
                obj.VD_AMT_SETOFF = 0;
                obj.VD_RECON_TAG = "0";
                obj.VD_RECON_DT_HIJ = null;
                obj.VD_PST_TAG = "0";
                obj.VD_BANK_STNO = null;
                obj.VD_COSTCNTR_CODE = ccb;
                obj.VD_QUANTITY = 0;
                obj.VD_PARTY_CODE = slb;
                obj.VD_CREATEDBY = User;
                // Unlike the other three builders, the bank line leaves the modifier null and, two
                // lines below, the modified time at DateTime.MinValue.
                obj.VD_MODIFIEDBY = null;

                obj.VD_CREATEDWHEN = DateTime.Now;
                obj.VD_MODIFIEDWHEN = DateTime.MinValue;    
                obj.VD_DT = Convert.ToDateTime(this.dtDate.SelectedDate);
                obj.VD_VERIFIED = "0";
                obj.VD_CURR_CODE = ddlCurrency.SelectedValue;
                obj.VD_FCTRANS_TAG = "0";
                obj.VD_DR_REPCURR1 = 0;
                // Each reporting amount applies the rate to the same net figure as the credit.
                // With a rate of 2 and the 940 example, VD_CR_REPCURR1 is 1880.
                obj.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * (Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text)) - whtAmt - StspAmt);
                obj.VD_DR_REPCURR2 = 0;
                obj.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * (Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text)) - whtAmt - StspAmt);
                obj.VD_DR_REPCURR3 = 0;
                obj.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * (Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text)) - whtAmt - StspAmt);
                obj.VD_DR_REPCURR4 = 0;
                obj.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * (Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text)) - whtAmt - StspAmt);
                obj.VD_DR_REPCURR5 = 0;
                obj.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * (Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text)) - whtAmt - StspAmt);
                obj.VD_REF1 = null;
                obj.VD_REF2 = null;
                obj.VD_REF3 = null;
                obj.VD_SITE_CODE = site;
                obj.VD_PACKET_RECVD = 0;
                obj.VD_PACKET_SENT = 0;
                obj.VD_ANALYSIS1 = anab;
                obj.VD_ANALYSIS2 = anab2;
                obj.VD_ANALYSIS3 = anab3;
                obj.VD_ANALYSIS4 = anab4;
                obj.VD_ANALYSIS5 = anab5;
                obj.VD_CUSTSUPP_CODE = null;
                obj.VD_CUSTSUPP_TYPE = null;
                obj.VD_REF_11 = null;
                obj.VD_REF_12 = null;
                obj.VD_REF_13 = null;
                obj.VD_YEAREND_TAG = "0";
                obj.VD_FIN_EFFECT = "1";
                obj.VD_ISSUED = "";
                obj.VD_ISSUED_BY = "";

                // The single line goes through InsertBankVchrDetail, the same call used by the
                // table-driven bank credits.
                oEnv.SetMaster(obj);
                ret = vchr.InsertBankVchrDetail(oEnv);
                // Advanced only after a successful insert, so the caller's next NewTransNo line
                // follows this one.
                NewTransNo++;

            }
            catch (Exception ex)
            {
                // ret is not reset here. It is 0 when the failure happens before the insert
                // returns.
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return ret;

        }


        /// <summary>
        /// Writes one payee debit line from the form's payee fields, numbered with NewTransNo. If
        /// the Knockoff tab is visible and enabled and a credit amount is entered, it then calls
        /// UpdateCreditKnockOffSetOffAmt. The debit amount is the entered amount, and VD_AMT_SETOFF
        /// holds the CreditAmt value. The method returns the insert's result, or 0 if anything in
        /// the method throws, including the knock-off step.
        /// </summary>
        private int UpdatePayeeDebitDetail(string voucher_no, DataTable dtCheque,string chq)
        {
            IEnvelope oEnv = new Envelope();
            Schema_Classes.GL_VCHRDETAIL obj = new Schema_Classes.GL_VCHRDETAIL();
            GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int ret = 0;
            try
            {
                // All five payee analysis codes come from form boxes, and each empty box becomes
                // null.
                var anap = ANAP_CODE.Text == "" ? null : ANAP_CODE.Text;
                var anap2 = ANAP2_CODE.Text == "" ? null : ANAP2_CODE.Text;
                var anap3 = ANAP3_CODE.Text == "" ? null : ANAP3_CODE.Text;
                var anap4 = ANAP4_CODE.Text == "" ? null : ANAP4_CODE.Text;
                var anap5 = ANAP5_CODE.Text == "" ? null : ANAP5_CODE.Text;
                // The payee cost centre is stripped of hyphens, so "20-5" is stored as "205". A
                // value of only hyphens becomes null.
                var ccp = Regex.Replace(CCP_CODE.Text, "[-]", string.Empty) == "" ? null : Regex.Replace(CCP_CODE.Text, "[-]", string.Empty);
                var slp = SLP_CODE.Text == "" ? null : SLP_CODE.Text;
                obj.VD_CO_CODE = company;
                obj.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                obj.VD_YEAR = year;
                obj.VD_VCHR_PER = period;
                obj.VD_VCHR_NO = voucher_no;
                obj.VD_TRANS_NO = decimal.Parse(NewTransNo.ToString());
                // The payee account comes from the COAP box with its hyphens removed.
                obj.VD_ACC_CODE = Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                obj.VD_DT_HIJ = null;
                obj.VD_DESC = txtPayeeNarr.Text;
                obj.VD_DESC_ARB = null;
                // This amount is the gross figure. The WHT and STSP deductions apply only to the
                // bank credit line.
                obj.VD_DR_AMT = Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                obj.VD_CR_AMT = 0;
                obj.VD_REF = _txt_Cheque.Text;
                // Convert.ToDecimal on an empty CreditAmt box throws a FormatException. That sends
                // control to the catch before any line is written.
                obj.VD_AMT_SETOFF = Convert.ToDecimal(CreditAmt.Text);
                obj.VD_RECON_TAG = "0";
                obj.VD_RECON_DT_HIJ = null;
                obj.VD_PST_TAG = "0";
                obj.VD_BANK_STNO = null;
                obj.VD_COSTCNTR_CODE = ccp;
                obj.VD_QUANTITY = 0;
                obj.VD_PARTY_CODE = slp;
                obj.VD_CREATEDBY = User;
                obj.VD_MODIFIEDBY = User;

                obj.VD_CREATEDWHEN = DateTime.Now;
                obj.VD_MODIFIEDWHEN = DateTime.Now;
                obj.VD_DT = Convert.ToDateTime(this.dtDate.SelectedDate);
                obj.VD_VERIFIED = "0";
                obj.VD_CURR_CODE = ddlCurrency.SelectedValue;
                obj.VD_FCTRANS_TAG = "0";
                // Each reporting amount is the rate box value times the entered debit. For
                // example, a rate of 0.5 on 400 gives 200.
                obj.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                obj.VD_CR_REPCURR1 = 0;
                obj.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                obj.VD_CR_REPCURR2 = 0;
                obj.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                obj.VD_CR_REPCURR3 = 0;
                obj.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                obj.VD_CR_REPCURR4 = 0;
                obj.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                obj.VD_CR_REPCURR5 = 0;
                obj.VD_REF1 = null;
                obj.VD_REF2 = null;
                obj.VD_REF3 = null;
                obj.VD_SITE_CODE = site;
                obj.VD_PACKET_RECVD = 0;
                obj.VD_PACKET_SENT = 0;
                obj.VD_ANALYSIS1 = anap;
                obj.VD_ANALYSIS2 = anap2;
                obj.VD_ANALYSIS3 = anap3;
                obj.VD_ANALYSIS4 = anap4;
                obj.VD_ANALYSIS5 = anap5;
                obj.VD_CUSTSUPP_CODE = null;
                obj.VD_CUSTSUPP_TYPE = null;
                obj.VD_REF_11 = null;
                obj.VD_REF_12 = null;
                obj.VD_REF_13 = null;
                obj.VD_YEAREND_TAG = "0";
                obj.VD_FIN_EFFECT = "1";
                obj.VD_ISSUED = "";
                obj.VD_ISSUED_BY = "";

                oEnv.SetMaster(obj);
                // The payee debit uses InsertPayeeVchrDetail, the same call as the multi-row debit
                // builder.
                ret = vchr.InsertPayeeVchrDetail(oEnv);
                // The debit is written, so its number is taken even if the knock-off fails.
                NewTransNo++;
                #region KnockOff Debit
                // The knock-off runs only when the tab is visible, enabled and has a credit
                // amount. All three checks must pass.
                RadTab tbKnockOff = rdStrip.FindTabByText("Knockoff");
                if (tbKnockOff.Visible)
                {
                    if (tbKnockOff.Enabled)
                    {
                        if (!string.IsNullOrEmpty(CreditAmt.Text))
                        {
                            // The call passes TransNo rather than NewTransNo, and the cheque text
                            // converted to a decimal. A non-numeric cheque text throws here, so
                            // the method returns 0 even though the debit line is already written.
                            UpdateCreditKnockOffSetOffAmt(voucher_no, TransNo,Convert.ToDecimal(chq));
                        }
                    }
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Forces a 0 result even when the debit insert succeeded and only a later step
                // failed.
                ret = 0;
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return ret;
        }


        /// <summary>
        /// Writes one credit line per row of dtCheque whose CREDIT is above zero, numbered from
        /// TransNo, which is separate from the NewTransNo counter used by the other three builders.
        /// The account, title, amount, cost centre, sub-ledger and analysis code come from the row.
        /// The return value is the last insert's result, or 0 if the table is empty, no row
        /// qualifies, or anything throws.
        /// </summary>
        private int UpdateBank_CreditDetails(string voucher_no, DataTable dtCheque)
        {
            IEnvelope oEnv = new Envelope();
            Schema_Classes.GL_VCHRDETAIL obj = new Schema_Classes.GL_VCHRDETAIL();
            GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int ret = 0;

            try
            {

                // Select() with no filter returns all rows, and the credit test below decides
                // which ones are written.
                foreach (DataRow dr in dtCheque.Select())
                {

                    // Zero and negative credits are skipped and take no line number. An empty or
                    // DBNull CREDIT gives "" and throws a FormatException, which stops the loop.
                    if (Convert.ToDecimal(dr["CREDIT"].ToString()) > 0)
                    {
                        // As in the multi-payee debit, the analysis code here is taken from the
                        // row itself.
                        var anab = dr["BGT_ANALYSIS"] == null || dr["BGT_ANALYSIS"].ToString() == "" ? null : dr["BGT_ANALYSIS"].ToString();
                        // The row's cost centre has its hyphens removed. If nothing is left, it
                        // becomes null.
                        var ccb = Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty) == "" ? null : Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty);
                        var slb = dr["SUB_LEDGER"] == null || dr["SUB_LEDGER"].ToString() == "" ? null : dr["SUB_LEDGER"].ToString();
                        obj.VD_CO_CODE = company;
                        obj.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        obj.VD_YEAR = year;
                        obj.VD_VCHR_PER = period;
                        obj.VD_VCHR_NO = voucher_no;
                        // Line numbers here come from TransNo. The caller must keep them from
                        // colliding with the NewTransNo sequence.
                        obj.VD_TRANS_NO = decimal.Parse(TransNo.ToString());
                        obj.VD_ACC_CODE = Regex.Replace(dr["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
                        obj.VD_DT_HIJ = null;
                        obj.VD_DESC = dr["CA_TITLE"].ToString();
                        obj.VD_DESC_ARB = null;
                        obj.VD_DR_AMT = 0;
                        // The credit amount is the row's CREDIT parsed again from its string form,
                        // the same value that passed the test above.
                        obj.VD_CR_AMT = Convert.ToDecimal(dr["CREDIT"].ToString());
                        obj.VD_REF = _txt_Cheque.Text;
                        obj.VD_AMT_SETOFF = 0;
                        obj.VD_RECON_TAG = "0";
                        obj.VD_RECON_DT_HIJ = null;
                        obj.VD_PST_TAG = "0";
                        obj.VD_BANK_STNO = null;
                        obj.VD_COSTCNTR_CODE = ccb;
                        obj.VD_QUANTITY = 0;
                        obj.VD_PARTY_CODE = slb;
                        obj.VD_CREATEDBY = User;
                        obj.VD_MODIFIEDBY = User;

                        obj.VD_CREATEDWHEN = DateTime.Now;
                        obj.VD_MODIFIEDWHEN = DateTime.Now;
                        obj.VD_DT = Convert.ToDateTime(this.dtDate.SelectedDate);
                        obj.VD_VERIFIED = "0";
                        obj.VD_CURR_CODE = ddlCurrency.SelectedValue;
                        obj.VD_FCTRANS_TAG = "0";
                        obj.VD_DR_REPCURR1 = 0;
                        // Each reporting amount is the rate box times the row's credit. For
                        // example, a rate of 1.5 on 80 gives 120.
                        obj.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        obj.VD_DR_REPCURR2 = 0;
                        obj.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        obj.VD_DR_REPCURR3 = 0;
                        obj.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        obj.VD_DR_REPCURR4 = 0;
                        obj.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        obj.VD_DR_REPCURR5 = 0;
                        obj.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        obj.VD_REF1 = null;
                        obj.VD_REF2 = null;
                        obj.VD_REF3 = null;
                        obj.VD_SITE_CODE = site;
                        obj.VD_PACKET_RECVD = 0;
                        obj.VD_PACKET_SENT = 0;
                        obj.VD_ANALYSIS1 = anab;
                        obj.VD_ANALYSIS2 = null;
                        obj.VD_ANALYSIS3 = null;
                        obj.VD_ANALYSIS4 = null;
                        obj.VD_ANALYSIS5 = null;
                        obj.VD_CUSTSUPP_CODE = null;
                        obj.VD_CUSTSUPP_TYPE = null;
                        obj.VD_REF_11 = null;
                        obj.VD_REF_12 = null;
                        obj.VD_REF_13 = null;
                        obj.VD_YEAREND_TAG = "0";
                        obj.VD_FIN_EFFECT = "1";
                        obj.VD_ISSUED = "";
                        obj.VD_ISSUED_BY = "";

                        oEnv.SetMaster(obj);
                        // ret keeps only the most recent insert's result.
                        ret = vchr.InsertBankVchrDetail(oEnv);
                        // Advanced only for rows that were written, so skipped rows leave no gaps
                        // in the numbering.
                        TransNo++;

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops further rows. Rows already inserted remain, and 0 is
                // returned.
                ret = 0;
                iSherp_Core.ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            // Returns 0 when no row had a positive credit, because ret is never assigned in that
            // case.
            return ret;
        }


    }
}
