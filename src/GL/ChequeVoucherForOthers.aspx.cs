/*
 * Writes the ledger detail lines of a cheque payment voucher and settles selected open credit
 * entries against it. Payee debit lines come either from the page's single payee fields or from
 * each row of a cheque table. Bank credit lines come from that table, net of withholding and sales
 * tax picked from the tax tables by row position. Every voucher detail insert takes its
 * transaction number from the shared TransNo counter and then advances it, so the order in which a
 * caller runs these methods decides the numbering. Knock-off settlement first updates each credit
 * entry in _dsSelectedCdt and then writes a tracking row linking the cheque line to each credit.
 * Failures are logged and shown on lblMessage; the insert methods return 0, while the two
 * knock-off methods rethrow.
 */
using System;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using iSherp_Core;
using iSherp_Core.UserClass;
using iSherp_Core.Schema_Classes;
using iSHERP_Reports;
using iSherp_Core.ScreenClass;
using GLDataLayer.DBHandler;
using System.Transactions;
using GLDataLayer;
using iSherp_Core.BusinessClasses;
using Telerik.Web.UI;


namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {       
        #region "Insert Methods"


        /// <summary>
        /// Posts the single payee debit line for the cheque and, when knock-off applies, settles
        /// the selected credit entries against it. Returns the result of the insert call, or 0 if
        /// an exception is raised, including one from settling the credit entries. Exceptions are
        /// logged and shown on the page instead of being thrown.
        /// </summary>
        private int InsertPayeeDebitDetail(string voucher_no, DataTable dtCheque, decimal chq)
        {
            IEnvelope oSenderSetter = new Envelope();
            GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

            GL_VCHRDETAIL oGL_VCHRDETAIL = new GL_VCHRDETAIL();

            // k stays 0 unless the insert runs, and the catch resets it to 0, so a caller cannot
            // tell a failed payee insert from a failed knock-off by the return value alone.
            int k = 0;

            try
            {
               
                // Each blank analysis code is stored as null rather than as an empty string; the
                // same rule is applied to all five ANAP fields below.
                string ana1;
                if (ANAP_CODE.Text == "")
                {
                    ana1 = null;
                }
                else
                {
                    ana1 = ANAP_CODE.Text;
                }
                string ana2;
                if (ANAP2_CODE.Text == "")
                {
                    ana2 = null;
                }
                else
                {
                    ana2 = ANAP2_CODE.Text;
                }
                string ana3;
                if (ANAP3_CODE.Text == "")
                {
                    ana3 = null;
                }
                else
                {
                    ana3 = ANAP3_CODE.Text;
                }
                string ana4;
                if (ANAP4_CODE.Text == "")
                {
                    ana4 = null;
                }
                else
                {
                    ana4 = ANAP4_CODE.Text;
                }

                string ana5;
                if (ANAP5_CODE.Text == "")
                {
                    ana5 = null;
                }
                else
                {
                    ana5 = ANAP5_CODE.Text;
                }

                // An empty CreditAmt means nothing is set off here, and further down it also means
                // the knock-off step is skipped. Text that is not a number makes Convert.ToDecimal
                // throw a FormatException before anything is inserted, so the method returns 0
                // with no line written.
                decimal AmtSetOff;

                if (String.IsNullOrEmpty(CreditAmt.Text))
                {
                    AmtSetOff = 0;
                }
                else
                {

                    AmtSetOff = Convert.ToDecimal(CreditAmt.Text);

                }

                string CostCenter;

                // Dashes are stripped before the blank test, so a code made only of dashes, such
                // as "---", becomes null, and "10-200" is stored as "10200".
                if (Regex.Replace(CCP_CODE.Text, "[-]", string.Empty) == "")
                {
                    CostCenter = null;
                }
                else
                {
                    CostCenter = Regex.Replace(CCP_CODE.Text, "[-]", string.Empty);
                }

                string subLedger;

                // A blank sub-ledger is stored as null; otherwise the code goes to VD_PARTY_CODE
                // as typed, with no dash stripping.
                if (SLP_CODE.Text == "")
                {
                    subLedger = null;
                }
                else
                {
                    subLedger = SLP_CODE.Text;
                }

                // The line is keyed by company, voucher type text, year, period, voucher number
                // and the current TransNo. The page-level company, year, period, site and User
                // values must already be set when this runs.
                oGL_VCHRDETAIL.VD_CO_CODE = company;
                oGL_VCHRDETAIL.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                oGL_VCHRDETAIL.VD_YEAR = year;
                oGL_VCHRDETAIL.VD_VCHR_PER = period;
                oGL_VCHRDETAIL.VD_VCHR_NO = voucher_no;
                oGL_VCHRDETAIL.VD_TRANS_NO = TransNo;
                // The account code is stored without dashes, so "1-01-005" becomes "101005". The
                // same stripping is applied wherever an account code is written in these methods.
                oGL_VCHRDETAIL.VD_ACC_CODE = Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                oGL_VCHRDETAIL.VD_DT_HIJ = null;
                oGL_VCHRDETAIL.VD_DESC = txtPayeeNarr.Text;
                oGL_VCHRDETAIL.VD_DESC_ARB = null;
                // The payee line carries the whole amount from txtDbtAmt as a debit and no credit.
                // The bank side is posted as separate credit lines by InsertBankCreditMultiDetail.
                oGL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                oGL_VCHRDETAIL.VD_CR_AMT = 0;
                oGL_VCHRDETAIL.VD_REF = _txt_Cheque.Text;
                // The amount set off against credit entries is recorded on this debit line itself,
                // taken from CreditAmt above.
                oGL_VCHRDETAIL.VD_AMT_SETOFF = AmtSetOff;
                oGL_VCHRDETAIL.VD_RECON_TAG = "0";
                oGL_VCHRDETAIL.VD_RECON_DT_HIJ = null;
                oGL_VCHRDETAIL.VD_PST_TAG = "0";
                oGL_VCHRDETAIL.VD_BANK_STNO = null;
                oGL_VCHRDETAIL.VD_COSTCNTR_CODE = CostCenter;
                oGL_VCHRDETAIL.VD_QUANTITY = 0;
                oGL_VCHRDETAIL.VD_PARTY_CODE = subLedger;
                oGL_VCHRDETAIL.VD_CREATEDBY = User;
                oGL_VCHRDETAIL.VD_MODIFIEDBY = null;
                oGL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                oGL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.MinValue;
                oGL_VCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                oGL_VCHRDETAIL.VD_VERIFIED = "0";
                oGL_VCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                oGL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                // Each reporting-currency amount is the rate typed in txtCurrency1 to txtCurrency5
                // times the debit; a rate of 3.75 and a debit of 200.00 give 750.00. A blank or
                // non-numeric rate throws, and the method returns 0 without inserting anything.
                oGL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text)  * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                oGL_VCHRDETAIL.VD_CR_REPCURR1 = 0;
                oGL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                oGL_VCHRDETAIL.VD_CR_REPCURR2 = 0;
                oGL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                oGL_VCHRDETAIL.VD_CR_REPCURR3 = 0;
                oGL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                oGL_VCHRDETAIL.VD_CR_REPCURR4 = 0;
                oGL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(String.Format("{0:0.00}", txtDbtAmt.Text));
                oGL_VCHRDETAIL.VD_CR_REPCURR5 = 0;
                oGL_VCHRDETAIL.VD_REF1 = null;
                oGL_VCHRDETAIL.VD_REF2 = null;
                oGL_VCHRDETAIL.VD_REF3 = null;
                oGL_VCHRDETAIL.VD_SITE_CODE = site;
                oGL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                oGL_VCHRDETAIL.VD_PACKET_SENT = 0;
                oGL_VCHRDETAIL.VD_ANALYSIS1 = ana1;
                oGL_VCHRDETAIL.VD_ANALYSIS2 = ana2;
                oGL_VCHRDETAIL.VD_ANALYSIS3 = ana3;
                oGL_VCHRDETAIL.VD_ANALYSIS4 = ana4;
                oGL_VCHRDETAIL.VD_ANALYSIS5 = ana5;
                oGL_VCHRDETAIL.VD_CUSTSUPP_CODE = null;
                oGL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                oGL_VCHRDETAIL.VD_REF_11 = null;
                oGL_VCHRDETAIL.VD_REF_12 = null;
                oGL_VCHRDETAIL.VD_REF_13 = null;
                oGL_VCHRDETAIL.VD_YEAREND_TAG = "0";
                oGL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                oGL_VCHRDETAIL.VD_ISSUED = "";
                oGL_VCHRDETAIL.VD_ISSUED_BY = "";

                // SetMaster puts the filled detail object into the envelope that the data-layer
                // insert call reads.
                oSenderSetter.SetMaster(oGL_VCHRDETAIL);
                k = vchr.InsertPayeeVchrDetail(oSenderSetter);
                // The payee line is written, so its number is taken even if the knock-off fails.
                TransNo++;

                // Knock-off runs only when the Knockoff tab is both visible and enabled and a
                // credit amount was entered.
                RadTab Knockoff = rdStrip.FindTabByText("Knockoff");

                if (Knockoff.Visible)
                    {
                    if (Knockoff.Enabled && !string.IsNullOrEmpty(CreditAmt.Text))
                    {
                        // The tracking rows point at the transaction number just given to this
                        // payee line.
                        UpdateCreditKnockOffSetOffAmt(voucher_no,TransNo - 1,chq);                   
                    }
                }
            }

            catch (Exception ex)
            {
                // Nothing in this method undoes the payee insert when the exception came from the
                // knock-off step; only the return value of 0 shows the failure.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                k = 0;
            }
            return k;
        }
        /// <summary>
        /// Lowers the open amount of each selected credit entry by its knock-off value, then
        /// records the knock-offs for tracking. If any row fails, the exception stops the loop, so
        /// the rows already updated stay updated and no tracking rows are written. The exception
        /// is logged, shown and passed on to the caller.
        /// </summary>
        private void UpdateCreditKnockOffSetOffAmt(string chqvoucherno,int TransN,decimal chq)
        {
            try
            {
                int i;
                // Only the first table of _dsSelectedCdt is used. A null data set or an empty
                // table leaves this method with nothing to update and writes no tracking rows.
                DataSet dt = _dsSelectedCdt;


                decimal knockoff;
                decimal amtsetoff;
                decimal transno;
                string cocode;
                // This local site holds each credit row's VD_ST_CODEFR and hides the page's site
                // member inside this method.
                string site;
                string acccode;
                string crcode;
                string vcrno;
                string vtype;
                string vcryear;
                string voucherPeriod = string.Empty;

                if (dt != null)
                {
                    if (dt.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dw in dt.Tables[0].Rows)
                        {
                            string sSqlConnectionString;

                            string sOracleConnectionString;

                            //read the connection string
                            sSqlConnectionString = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;

                            //read the connection string
                            sOracleConnectionString = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                            // The columns are read again for every row. A DBNull in KNOCK_OFF,
                            // VD_AMT_SETOFF or VD_TRANS_NO makes Convert.ToDecimal throw, which
                            // stops the loop at that row.
                            knockoff = Convert.ToDecimal(dw["KNOCK_OFF"]);
                            acccode = dw["VD_ACC_CODE"].ToString();
                            cocode = dw["VD_CO_CODE"].ToString();
                            site = dw["VD_ST_CODEFR"].ToString();
                            crcode = dw["VD_CR_CODE"].ToString();

                            amtsetoff = Convert.ToDecimal(dw["VD_AMT_SETOFF"]);
                            transno = Convert.ToDecimal(dw["VD_TRANS_NO"]);
                            vtype = dw["VD_VCHR_TYPE"].ToString();
                            vcrno = dw["VD_VCHR_NO"].ToString();
                            vcryear = dw["VD_YEAR"].ToString();

                            // When the ISHERPEntities connection string exists, the period is read
                            // as a decimal and truncated, so a value such as 3.00 becomes "3" and
                            // can pass Convert.ToInt32 below. When only iSherpOracleEntities
                            // exists, the column text is used as it is. If both exist, the first
                            // branch wins.
                            if (sSqlConnectionString != null)
                            {
                                voucherPeriod = Convert.ToDecimal(Math.Truncate(Convert.ToDecimal((dw["VD_VCHR_PER"])))).ToString();
                            }
                            else if (sOracleConnectionString != null)
                            {
                                voucherPeriod = dw["VD_VCHR_PER"].ToString();
                            }

                            // Each credit entry is found by its year, period, company, site,
                            // voucher type, voucher number and transaction number, and is passed
                            // both its knock-off amount and its current set-off amount.
                            i = vchr.UpdateCreditSetOff(vcryear, Convert.ToInt32(voucherPeriod), cocode, site, vtype, vcrno, transno, crcode, knockoff, amtsetoff);
                        }

                        // Tracking rows are written only after every credit row has been updated,
                        // and they are built from the same _dsSelectedCdt rows.
                        InsertTrackKnockOff(chqvoucherno,TransN,chq);

                    }
                }
            }
            catch (Exception ex)
            {
                // The message is shown here and the exception rethrown, so the caller's own
                // handler in InsertPayeeDebitDetail also logs and shows it before returning 0.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                throw;
            }
        }
        /// <summary>
        /// Writes one tracking row for each selected credit entry. The cheque voucher line
        /// (chqvoucherno with transno) is the source, the credit entry is the target, and the
        /// knock-off amount is recorded. In this document it is called only from
        /// UpdateCreditKnockOffSetOffAmt, after that method's null and row-count checks, and it
        /// relies on them because _dsSelectedCdt is used here without a null test. Exceptions are
        /// logged, shown and rethrown.
        /// </summary>
        private void InsertTrackKnockOff(string chqvoucherno,int transno,decimal chq)
        {
            try
            {
                IEnvelope oSenderSetter = new Envelope();
                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_TRACKKNOCKOFF");

                // One tracking object is reused for every row, and each pass assigns all of its
                // fields again before SetMaster.
                GL_TRACKKNOCKOFF oGL_TRACKKNOCKOFF = new GL_TRACKKNOCKOFF();

                int k = 0;

                decimal maxserialno;
                DataSet dt = _dsSelectedCdt;

                string sSqlConnectionString;
                sSqlConnectionString = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;

                //read the connection string
                string sOracleConnectionString;
                sOracleConnectionString = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;

                string voucherPeriod = string.Empty;
                if (dt.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dw in dt.Tables[0].Select())
                    {
                        // This uses the same period rule as UpdateCreditKnockOffSetOffAmt, so the
                        // target period written here matches the one used to update the credit
                        // entry.
                        if (sSqlConnectionString != null)
                        {
                            voucherPeriod = Convert.ToDecimal(Math.Truncate(Convert.ToDecimal((dw["VD_VCHR_PER"])))).ToString();
                        }
                        else if (sOracleConnectionString != null)
                        {
                            voucherPeriod = dw["VD_VCHR_PER"].ToString();
                        }
                        // The highest serial number is looked up for this source line and target
                        // entry, and the new row takes the next one; if the current maximum is 2,
                        // the row gets 3.
                        maxserialno = vchr.GetMaxSerialNo(company, year, period, ddlVchType.SelectedItem.Text, chqvoucherno, transno
                                                                 , dw["VD_YEAR"].ToString(), Convert.ToInt32(voucherPeriod), dw["VD_VCHR_TYPE"].ToString()
                                                                 , dw["VD_VCHR_NO"].ToString(), Convert.ToDecimal(dw["VD_TRANS_NO"]));

                        // The source fields describe the cheque voucher line on this page:
                        // company, year, period, voucher type, number and the payee line's
                        // transaction number.
                        oGL_TRACKKNOCKOFF.TK_CO_CODE = company;
                        oGL_TRACKKNOCKOFF.TK_YEAR_SRC = year;
                        oGL_TRACKKNOCKOFF.TK_PERIOD_SRC = period;
                        oGL_TRACKKNOCKOFF.TK_VCHRTYPE_SRC = ddlVchType.SelectedItem.Text;
                        oGL_TRACKKNOCKOFF.TK_VCHRNO_SRC = chqvoucherno;
                        oGL_TRACKKNOCKOFF.TK_TRANSNO_SRC = transno;
                        // The target fields come from the credit entry row, with its period
                        // converted as above.
                        oGL_TRACKKNOCKOFF.TK_YEAR_TGT = dw["VD_YEAR"].ToString();

                        oGL_TRACKKNOCKOFF.TK_PERIOD_TGT = Convert.ToInt32(voucherPeriod);
                        oGL_TRACKKNOCKOFF.TK_VCHRTYPE_TGT = dw["VD_VCHR_TYPE"].ToString();
                        oGL_TRACKKNOCKOFF.TK_VCHRNO_TGT = dw["VD_VCHR_NO"].ToString();
                        oGL_TRACKKNOCKOFF.TK_TRANSNO_TGT = Convert.ToDecimal(dw["VD_TRANS_NO"]);

                        // The tracked amount is the row's KNOCK_OFF, the same value that was
                        // passed to UpdateCreditSetOff for this entry.
                        oGL_TRACKKNOCKOFF.TK_AMOUNT = Convert.ToDecimal(dw["KNOCK_OFF"]);
                        oGL_TRACKKNOCKOFF.TK_ACC_CODE = Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                        oGL_TRACKKNOCKOFF.TK_CREATEDBY = User;
                        oGL_TRACKKNOCKOFF.TK_MODIFIEDBY = null;
                        oGL_TRACKKNOCKOFF.TK_CREATEDWHEN = System.DateTime.Now;
                        oGL_TRACKKNOCKOFF.TK_MODIFIEDWHEN = System.DateTime.MinValue;
                        oGL_TRACKKNOCKOFF.TK_CHQ_YEAR = year;
                        // The bank account code, the year and the chq value passed in identify the
                        // cheque itself. Dashes are stripped from the bank code as for account
                        // codes.
                        oGL_TRACKKNOCKOFF.TK_BANK_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                        oGL_TRACKKNOCKOFF.TK_CHQ_NO = chq;
                        oGL_TRACKKNOCKOFF.TK_TYPE = "1";
                        // The target site is the credit row's VD_ST_CODEFR and the source site is
                        // the page's site.
                        oGL_TRACKKNOCKOFF.TK_SITECODE_TGT = dw["VD_ST_CODEFR"].ToString();
                        oGL_TRACKKNOCKOFF.TK_SITECODE_SRC = site;
                        oGL_TRACKKNOCKOFF.TK_SER_NO = maxserialno + 1;
                        oGL_TRACKKNOCKOFF.TK_PST_TAG = "0";
                        oGL_TRACKKNOCKOFF.TK_CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        oGL_TRACKKNOCKOFF.TK_KNOPEN_TAG_SRC = "0";
                        oGL_TRACKKNOCKOFF.TK_KNOPEN_TAG_TGT = "0";

                        oSenderSetter.SetMaster(oGL_TRACKKNOCKOFF);
                        // Each row is inserted as soon as it is built, so a failure stops the loop
                        // and rethrows, leaving the earlier tracking rows in place.
                        k = vchr.InsertTrackKnockOff(oSenderSetter);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                throw;
            }
        }

        /// <summary>
        /// Posts one bank credit line for each cheque row. Each credit is the row's debit minus the
        /// withholding tax and sales tax taken from the rows at the same position in the tax
        /// tables. Returns the result of the last insert, or 0 if any row fails.
        /// </summary>
        private int InsertBankCreditMultiDetail(string voucher_no, DataTable dtCheque, DataTable dtWht,DataTable dtSTSP)
        {
            IEnvelope oSenderSetter = new Envelope();

            GL_VCHRDETAIL oGL_VCHRDETAIL = new GL_VCHRDETAIL();
            GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

            // WhtAmt and STSPAmt are reassigned on every pass, so no tax amount from one cheque
            // row carries over to the next.
            int k = 0;
            decimal WhtAmt=0;
            decimal STSPAmt=0;           

            try
            {
                // A null cheque table posts nothing, and the method returns 0.
                if (dtCheque != null)
                {
                    // The bank-side analysis codes come from the ANAB fields, not from the payee
                    // ANAP fields; blank codes become null.
                    string ana1;
                    if (ANAB_CODE.Text == "")
                    {
                        ana1 = null;
                    }
                    else
                    {
                        ana1 = ANAB_CODE.Text;
                    }
                    string ana2;
                    if (ANAB2_CODE.Text == "")
                    {
                        ana2 = null;
                    }
                    else
                    {
                        ana2 = ANAB2_CODE.Text;
                    }
                    string ana3;
                    if (ANAB3_CODE.Text == "")
                    {
                        ana3 = null;
                    }
                    else
                    {
                        ana3 = ANAB3_CODE.Text;
                    }
                    string ana4;
                    if (ANAB4_CODE.Text == "")
                    {
                        ana4 = null;
                    }
                    else
                    {
                        ana4 = ANAB4_CODE.Text;
                    }

                    string ana5;
                    if (ANAB5_CODE.Text == "")
                    {
                        ana5 = null;
                    }
                    else
                    {
                        ana5 = ANAB5_CODE.Text;
                    }

                    string CostCenter;

                    // The cost centre comes from CCB_Code; dashes are removed, and a code made
                    // only of dashes becomes null.
                    if (Regex.Replace(CCB_Code.Text, "[-]", string.Empty) == "")
                    {
                        CostCenter = null;
                    }
                    else
                    {
                        CostCenter = Regex.Replace(CCB_Code.Text, "[-]", string.Empty);
                    }
                    
                    string subLedger;

                    // A blank bank sub-ledger is stored as null in VD_PARTY_CODE.
                    if (SLB_CODE.Text == "")
                    {
                        subLedger = null;
                    }
                    else
                    {
                        subLedger = SLB_CODE.Text;
                    }


                    // Each cheque row produces one bank credit line, so several rows give several
                    // credit lines under the same voucher number, each with its own TransNo.
                    foreach (DataRow row in dtCheque.Select())
                    {
                        // The position in Rows is what pairs a cheque row with its withholding and
                        // STSP rows, so the three tables must be in the same order.
                        int rowindex = dtCheque.Rows.IndexOf(row);

                        // Tabs are looked up by their display text, and a disabled tab makes that
                        // tax count as zero for every row.
                        RadTab WHT = rdStrip.FindTabByText("Withholding Tax");
                        RadTab STSP = rdStrip.FindTabByText("STSP");

                        if (WHT.Enabled)
                        {
                            // A cheque row beyond the withholding table counts as no WHT.
                            if (rowindex < dtWht.Rows.Count)
                            {
                                WhtAmt = Convert.ToDecimal(dtWht.Rows[rowindex]["WHT_AMT"]);
                            }
                            else
                            {
                                WhtAmt = 0;
                            }
                            
                        }
                        else
                        {
                            WhtAmt = 0;
                        }
                        // An STSP table that is null or empty, or a cheque row beyond its end, all
                        // count as no sales tax for that row.
                        if (STSP.Enabled)
                        {
                            if (dtSTSP != null)
                            {
                                if (dtSTSP.Rows.Count > 0)
                                {
                                    if (rowindex < dtSTSP.Rows.Count)
                                    {
                                        STSPAmt = Convert.ToDecimal(dtSTSP.Rows[rowindex]["CST_STSP_AMT"]);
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
                        

                        // The same detail object is reused on every pass, and each field is
                        // assigned again before the insert.
                        oGL_VCHRDETAIL.VD_CO_CODE = company;
                        oGL_VCHRDETAIL.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        oGL_VCHRDETAIL.VD_YEAR = year;
                        oGL_VCHRDETAIL.VD_VCHR_PER = period;
                        oGL_VCHRDETAIL.VD_VCHR_NO = voucher_no;
                        
                        oGL_VCHRDETAIL.VD_TRANS_NO = TransNo;
                        // Every credit line goes to the one bank account in COAB_CODE, with dashes
                        // removed.
                        oGL_VCHRDETAIL.VD_ACC_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                        oGL_VCHRDETAIL.VD_DT_HIJ = null;
                        oGL_VCHRDETAIL.VD_DESC = txtBnkNarr.Text;
                        oGL_VCHRDETAIL.VD_DESC_ARB = null;
                        oGL_VCHRDETAIL.VD_DR_AMT = 0;
                        // The net credit is DEBIT minus WHT minus STSP. A row with DEBIT 1000,
                        // WHT_AMT 50 and CST_STSP_AMT 20 is credited 930 to the bank account.
                        oGL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(row["DEBIT"].ToString()) - WhtAmt - STSPAmt;
                        oGL_VCHRDETAIL.VD_REF = _txt_Cheque.Text;
                        oGL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        oGL_VCHRDETAIL.VD_RECON_TAG = "0";
                        oGL_VCHRDETAIL.VD_RECON_DT_HIJ = null;
                        oGL_VCHRDETAIL.VD_PST_TAG = "0";
                        oGL_VCHRDETAIL.VD_BANK_STNO = null;
                        oGL_VCHRDETAIL.VD_COSTCNTR_CODE = CostCenter;
                        oGL_VCHRDETAIL.VD_QUANTITY = 0;
                        oGL_VCHRDETAIL.VD_PARTY_CODE = subLedger;
                        oGL_VCHRDETAIL.VD_CREATEDBY = User;
                        oGL_VCHRDETAIL.VD_MODIFIEDBY = null;
                        oGL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                        oGL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.MinValue;
                        oGL_VCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                        oGL_VCHRDETAIL.VD_VERIFIED = "0";
                        oGL_VCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                        oGL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        oGL_VCHRDETAIL.VD_DR_REPCURR1 = 0;
                        // The reporting amounts use the same net value, so a rate of 0.5 in
                        // txtCurrency1 turns the 930 above into 465.
                        oGL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * (Convert.ToDecimal(row["DEBIT"].ToString()) - WhtAmt - STSPAmt);
                        oGL_VCHRDETAIL.VD_DR_REPCURR2 = 0;
                        oGL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * (Convert.ToDecimal(row["DEBIT"].ToString()) - WhtAmt - STSPAmt);
                        oGL_VCHRDETAIL.VD_DR_REPCURR3 = 0;
                        oGL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * (Convert.ToDecimal(row["DEBIT"].ToString()) - WhtAmt - STSPAmt);
                        oGL_VCHRDETAIL.VD_DR_REPCURR4 = 0;
                        oGL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * (Convert.ToDecimal(row["DEBIT"].ToString()) - WhtAmt - STSPAmt);
                        oGL_VCHRDETAIL.VD_DR_REPCURR5 = 0;
                        oGL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * (Convert.ToDecimal(row["DEBIT"].ToString()) - WhtAmt - STSPAmt);
                        oGL_VCHRDETAIL.VD_REF1 = null;
                        oGL_VCHRDETAIL.VD_REF2 = null;
                        oGL_VCHRDETAIL.VD_REF3 = null;
                        oGL_VCHRDETAIL.VD_SITE_CODE = site;
                        oGL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                        oGL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        oGL_VCHRDETAIL.VD_ANALYSIS1 = ana1;
                        oGL_VCHRDETAIL.VD_ANALYSIS2 = ana2;
                        oGL_VCHRDETAIL.VD_ANALYSIS3 = ana3;
                        oGL_VCHRDETAIL.VD_ANALYSIS4 = ana4;
                        oGL_VCHRDETAIL.VD_ANALYSIS5 = ana5;
                        oGL_VCHRDETAIL.VD_CUSTSUPP_CODE = null;
                        oGL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                        oGL_VCHRDETAIL.VD_REF_11 = null;
                        oGL_VCHRDETAIL.VD_REF_12 = null;
                        oGL_VCHRDETAIL.VD_REF_13 = null;
                        oGL_VCHRDETAIL.VD_YEAREND_TAG = "0";
                        oGL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        oGL_VCHRDETAIL.VD_ISSUED = "";
                        oGL_VCHRDETAIL.VD_ISSUED_BY = "";

                        oSenderSetter.SetMaster(oGL_VCHRDETAIL);
                        k = vchr.InsertBankVchrDetail(oSenderSetter);

                        // TransNo advances after each line, so a failure partway leaves the lines
                        // already inserted in place and the counter past their numbers.
                        TransNo++;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the loop. The lines already inserted stay, and the method
                // returns 0.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                k = 0;
            }
            return k;
        }


        /// <summary>
        /// Posts one payee debit line for each cheque row, using the account, title, cost centre,
        /// sub-ledger and budget analysis stored on that row. It does not settle credit entries.
        /// Returns the result of the last insert, or 0 if any row fails.
        /// </summary>
        private int InsertPayeeDebitMultiDetail(string voucher_no, DataTable dtCheque)
        {
            IEnvelope oSenderSetter = new Envelope();
            GL_VCHRDETAIL oGL_VCHRDETAIL = new GL_VCHRDETAIL();
            GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

            int k = 0;

            try
            {
                // A null cheque table posts nothing, and the method returns 0.
                if (dtCheque != null)
                {
                  
                    // The account, narration, debit, cost centre, sub-ledger and first analysis
                    // code come from each row. The cheque reference, date, currency, rates, site
                    // and user still come from the page.
                    foreach (DataRow row in dtCheque.Select())
                    {
                        string ana1;

                        // Only BGT_ANALYSIS is taken from each row, and it goes to the first
                        // analysis slot; the other four slots are set to null on every line.
                        if (row["BGT_ANALYSIS"].ToString() == "")
                        {
                            ana1 = null;
                        }
                        else
                        {
                            ana1 = row["BGT_ANALYSIS"].ToString();
                        }

                        string CostCenter;

                        // Dashes are stripped from the row's cost centre, and a code left empty
                        // becomes null.
                        if (Regex.Replace(row["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty) == "")
                        {
                            CostCenter = null;
                        }
                        else
                        {
                            CostCenter = Regex.Replace(row["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty);
                        }

                        string AccGroup;

                        // SUB_LEDGER fills VD_PARTY_CODE, as SLP_CODE does for the single payee
                        // line.
                        if (row["SUB_LEDGER"].ToString() == "")
                        {
                            AccGroup = null;
                        }
                        else
                        {
                            AccGroup = row["SUB_LEDGER"].ToString();
                        }

                        oGL_VCHRDETAIL.VD_CO_CODE = company;
                        oGL_VCHRDETAIL.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        oGL_VCHRDETAIL.VD_YEAR = year;
                        oGL_VCHRDETAIL.VD_VCHR_PER = period;
                        oGL_VCHRDETAIL.VD_VCHR_NO = voucher_no;
                        oGL_VCHRDETAIL.VD_TRANS_NO = TransNo;
                        // The row's account code is stored without dashes, as in the other
                        // methods.
                        oGL_VCHRDETAIL.VD_ACC_CODE = Regex.Replace(row["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
                        oGL_VCHRDETAIL.VD_DT_HIJ = null;
                        oGL_VCHRDETAIL.VD_DESC = row["CA_TITLE"].ToString();
                        oGL_VCHRDETAIL.VD_DESC_ARB = null;
                        // A DBNull DEBIT makes Convert.ToDecimal throw, which stops the loop with
                        // the earlier rows already inserted.
                        oGL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(row["DEBIT"]);
                        oGL_VCHRDETAIL.VD_CR_AMT = 0;
                        oGL_VCHRDETAIL.VD_REF = _txt_Cheque.Text;
                        // These lines record no set-off, unlike the single payee line, which
                        // stores CreditAmt.
                        oGL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        oGL_VCHRDETAIL.VD_RECON_TAG = "0";
                        oGL_VCHRDETAIL.VD_RECON_DT_HIJ = null;
                        oGL_VCHRDETAIL.VD_PST_TAG = "0";
                        oGL_VCHRDETAIL.VD_BANK_STNO = null;
                        oGL_VCHRDETAIL.VD_COSTCNTR_CODE = CostCenter;
                        oGL_VCHRDETAIL.VD_QUANTITY = 0;
                        oGL_VCHRDETAIL.VD_PARTY_CODE = AccGroup;
                        oGL_VCHRDETAIL.VD_CREATEDBY = User;
                        oGL_VCHRDETAIL.VD_MODIFIEDBY = null;
                        oGL_VCHRDETAIL.VD_CREATEDWHEN = System.DateTime.Now;
                        oGL_VCHRDETAIL.VD_MODIFIEDWHEN = System.DateTime.MinValue;
                        oGL_VCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                        oGL_VCHRDETAIL.VD_VERIFIED = "0";
                        oGL_VCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                        oGL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        // Each reporting amount is the page rate times the row's debit; a rate of
                        // 2 and a debit of 150 give 300.
                        oGL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(row["DEBIT"]);
                        oGL_VCHRDETAIL.VD_CR_REPCURR1 = 0;
                        oGL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(row["DEBIT"]);
                        oGL_VCHRDETAIL.VD_CR_REPCURR2 = 0;
                        oGL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(row["DEBIT"]);
                        oGL_VCHRDETAIL.VD_CR_REPCURR3 = 0;
                        oGL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(row["DEBIT"]);
                        oGL_VCHRDETAIL.VD_CR_REPCURR4 = 0;
                        oGL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(row["DEBIT"]);
                        oGL_VCHRDETAIL.VD_CR_REPCURR5 = 0;
                        oGL_VCHRDETAIL.VD_REF1 = null;
                        oGL_VCHRDETAIL.VD_REF2 = null;
                        oGL_VCHRDETAIL.VD_REF3 = null;
                        oGL_VCHRDETAIL.VD_SITE_CODE = site;
                        oGL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                        oGL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        oGL_VCHRDETAIL.VD_ANALYSIS1 = ana1;
                        oGL_VCHRDETAIL.VD_ANALYSIS2 = null;
                        oGL_VCHRDETAIL.VD_ANALYSIS3 = null;
                        oGL_VCHRDETAIL.VD_ANALYSIS4 = null;
                        oGL_VCHRDETAIL.VD_ANALYSIS5 = null;
                        oGL_VCHRDETAIL.VD_CUSTSUPP_CODE = null;
                        oGL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                        oGL_VCHRDETAIL.VD_REF_11 = null;
                        oGL_VCHRDETAIL.VD_REF_12 = null;
                        oGL_VCHRDETAIL.VD_REF_13 = null;
                        oGL_VCHRDETAIL.VD_YEAREND_TAG = "0";
                        oGL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        oGL_VCHRDETAIL.VD_ISSUED = "";
                        oGL_VCHRDETAIL.VD_ISSUED_BY = "";

                        oSenderSetter.SetMaster(oGL_VCHRDETAIL);
                        // Payee lines here go through the same data-layer call as the single payee
                        // line.
                        k = vchr.InsertPayeeVchrDetail(oSenderSetter);
                        // If this runs before InsertBankCreditMultiDetail, the payee lines take
                        // the lower transaction numbers and the bank lines follow them.
                        TransNo++;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failing row stops the loop. Lines already inserted stay, and the method
                // returns 0.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                k = 0;
            }
            return k;
        }

      
        #endregion
    }
}
