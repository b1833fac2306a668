/*
 * Posts the detail lines of a cheque payment voucher and works out the voucher number for this
 * page class. Four insert methods each walk a DataTable, fill one reused GL_VCHRDETAIL object per
 * qualifying row and send it through the vchr data object. Bank rows become credits, payee rows
 * become debits, and withholding and STSP rows become credits against accounts typed into the
 * page. Every inserted row takes the current TransNo and then advances it, so the order in which a
 * caller runs these methods sets the sequence of transaction numbers within one voucher.
 * CreateVoucherNumber reads the voucher type's numbering settings and hands the raw number to
 * ValidateVoucher, which either keeps it or adds one. Each method catches its own exceptions, logs
 * them and shows the message on the page instead of throwing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Security;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Net.Mail;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using System.Text.RegularExpressions;
using Telerik.Web.UI;
using GLDataLayer;
using GLSetup;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        /// <summary>
        /// Writes one credit detail line for each dtCheque row whose CREDIT is above zero. It
        /// returns the value from the last InsertBankVchrDetail call. It returns 0 when dtCheque is
        /// null, when no row has a positive credit, or when an exception occurs before the first
        /// insert. Rows inserted before an exception are not undone by this method; the catch only
        /// logs the error and shows the message.
        /// </summary>
        private int InsertBank_CreditDetails(string voucher_no, DataTable dtCheque)
        {
            // One envelope and one detail object serve every row, and each loop pass assigns the
            // same full set of fields before SetMaster.
            IEnvelope oEnvelops = new Envelope();
            GL_VCHRDETAIL oGL_GLVCHRDETAIL = new GL_VCHRDETAIL();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int result = 0;
            try
            {
                if (dtCheque != null)
                {
                    // Select() with no filter returns every row as an array in table order, and
                    // that order fixes the sequence of TransNo values.
                    foreach (DataRow dr_credit in dtCheque.Select())
                    {
                        // Rows with a zero or negative credit are skipped and use up no TransNo.
                        // CREDIT goes through ToString first, so a DBNull cell becomes an empty
                        // string. Convert.ToDecimal then throws, which sends control to the catch
                        // and stops the loop.
                        if (Convert.ToDecimal((dr_credit["CREDIT"].ToString())) > 0)
                        {
                            string anl_cd2, costcenter, subledger;

                            // A blank column is stored as null rather than an empty string; the
                            // same pattern follows for cost center and sub ledger.
                            if (dr_credit["BGT_ANALYSIS"].ToString() == "")
                            {
                                anl_cd2 = null;
                            }
                            else
                            {
                                anl_cd2 = dr_credit["BGT_ANALYSIS"].ToString();
                            }
                            // Hyphens are stripped before the blank test, so a cost center made
                            // only of dashes such as "--" also becomes null, while "10-200" is
                            // stored as "10200".
                            if (Regex.Replace(dr_credit["CC_COSTCNTR_CODE"].ToString(), @"[-]", string.Empty) == "")
                            {
                                costcenter = null;
                            }
                            else
                            {
                                costcenter = Regex.Replace(dr_credit["CC_COSTCNTR_CODE"].ToString(), @"[-]", string.Empty);
                            }
                            if (dr_credit["SUB_LEDGER"].ToString() == "")
                            {
                                subledger = null;
                            }
                            else
                            {
                                subledger = dr_credit["SUB_LEDGER"].ToString();
                            }

                            // Company, year and period are the same page fields that
                            // CreateVoucherNumber passes to vchr when it picks the voucher number.
                            oGL_GLVCHRDETAIL.VD_CO_CODE = company;
                            // The voucher type is the dropdown's displayed text, not its value,
                            // which matches what CreateVoucherNumber looks up.
                            oGL_GLVCHRDETAIL.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            oGL_GLVCHRDETAIL.VD_YEAR = year;
                            oGL_GLVCHRDETAIL.VD_VCHR_PER = period;
                            oGL_GLVCHRDETAIL.VD_VCHR_NO = voucher_no;
                            // TransNo is a page field shared by all four insert methods; it is
                            // read here and advanced only after the insert call returns.
                            oGL_GLVCHRDETAIL.VD_TRANS_NO = TransNo;
                            // Account codes are stored without hyphens, the same normalisation
                            // applied to cost centers.
                            oGL_GLVCHRDETAIL.VD_ACC_CODE = Regex.Replace(dr_credit["CA_ACC_CODE"].ToString(), @"[-]", string.Empty);
                            oGL_GLVCHRDETAIL.VD_DT_HIJ = null;
                            oGL_GLVCHRDETAIL.VD_DESC = dr_credit["CA_TITLE"].ToString();
                            oGL_GLVCHRDETAIL.VD_DESC_ARB = null;
                            oGL_GLVCHRDETAIL.VD_DR_AMT = 0;
                            oGL_GLVCHRDETAIL.VD_CR_AMT = Convert.ToDecimal((dr_credit["CREDIT"].ToString()));
                            // Every detail line carries the page's cheque number as its reference.
                            oGL_GLVCHRDETAIL.VD_REF = _txt_Cheque.Text;
                            oGL_GLVCHRDETAIL.VD_AMT_SETOFF = 0;
                            oGL_GLVCHRDETAIL.VD_RECON_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_RECON_DT_HIJ = null;
                            oGL_GLVCHRDETAIL.VD_PST_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_BANK_STNO = null;
                            oGL_GLVCHRDETAIL.VD_COSTCNTR_CODE = costcenter;
                            oGL_GLVCHRDETAIL.VD_QUANTITY = 0;
                            oGL_GLVCHRDETAIL.VD_PARTY_CODE = subledger;
                            oGL_GLVCHRDETAIL.VD_CREATEDBY = User;
                            oGL_GLVCHRDETAIL.VD_MODIFIEDBY = null;
                            oGL_GLVCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                            // DateTime.MinValue stands for a line that has not been modified yet.
                            oGL_GLVCHRDETAIL.VD_MODIFIEDWHEN = DateTime.MinValue;
                            // A null SelectedDate boxes to null, and Convert.ToDateTime returns
                            // DateTime.MinValue for null.
                            oGL_GLVCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            oGL_GLVCHRDETAIL.VD_VERIFIED = "0";
                            oGL_GLVCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            oGL_GLVCHRDETAIL.VD_FCTRANS_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR1 = 0;
                            // Each reporting amount is the rate typed in its box times the row
                            // amount; for example, a rate of 3.75 and a credit of 200 gives 750.
                            // An empty or non-numeric rate box throws FormatException and ends the
                            // loop in the catch. The debit side of each pair stays 0 for a credit
                            // line.
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal((dr_credit["CREDIT"].ToString()));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR2 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal((dr_credit["CREDIT"].ToString()));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR3 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal((dr_credit["CREDIT"].ToString()));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR4 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal((dr_credit["CREDIT"].ToString()));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR5 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal((dr_credit["CREDIT"].ToString()));
                            oGL_GLVCHRDETAIL.VD_REF1 = null;
                            oGL_GLVCHRDETAIL.VD_REF2 = null;
                            oGL_GLVCHRDETAIL.VD_REF3 = null;
                            oGL_GLVCHRDETAIL.VD_SITE_CODE = site;
                            oGL_GLVCHRDETAIL.VD_PACKET_RECVD = 0;
                            oGL_GLVCHRDETAIL.VD_PACKET_SENT = 0;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS1 = anl_cd2;
                            // Only the first analysis slot comes from the row's BGT_ANALYSIS, and
                            // slots 2 to 5 are written as empty strings. The withholding and STSP
                            // lines differ: they fill all five slots from page controls.
                            oGL_GLVCHRDETAIL.VD_ANALYSIS2 = string.Empty;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS3 = string.Empty;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS4 = string.Empty;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS5 = string.Empty;
                            oGL_GLVCHRDETAIL.VD_CUSTSUPP_CODE = null;
                            oGL_GLVCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                            oGL_GLVCHRDETAIL.VD_REF_11 = null;
                            oGL_GLVCHRDETAIL.VD_REF_12 = null;
                            oGL_GLVCHRDETAIL.VD_REF_13 = null;
                            oGL_GLVCHRDETAIL.VD_YEAREND_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_FIN_EFFECT = "1";
                            oGL_GLVCHRDETAIL.VD_ISSUED = "";
                            oGL_GLVCHRDETAIL.VD_ISSUED_BY = "";
                            // The same object is set as master again on each pass before the
                            // insert call reads it.
                            oEnvelops.SetMaster(oGL_GLVCHRDETAIL);
                            // result keeps only the latest insert's return value; values from
                            // earlier rows are overwritten.
                            result = vchr.InsertBankVchrDetail(oEnvelops);
                            // The increment comes after the call, so a row whose insert throws
                            // does not advance TransNo.
                            TransNo = TransNo + 1;
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                // The catch logs the error, puts the exception text in lblMessage and switches the
                // error and success images. Nothing is rethrown, so the caller only sees the
                // returned result.
                ErrorLogger.AddError(ex);

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return result;
        }

        /// <summary>
        /// Works like InsertBank_CreditDetails but on the debit side. Each dtCheque row with DEBIT
        /// above zero becomes a line with VD_DR_AMT set and a credit of 0, sent through
        /// InsertPayeeVchrDetail. It returns the last insert's result, or 0 if no insert ran.
        /// </summary>
        private int InsertPayee_DebitDetails(string voucher_no, DataTable dtCheque)
        {
            IEnvelope oEnvelops = new Envelope();
            GL_VCHRDETAIL oGL_GLVCHRDETAIL = new GL_VCHRDETAIL();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int result = 0;
            try
            {
                if (dtCheque != null)
                {
                    foreach (DataRow dr_debit in dtCheque.Select())
                    {
                        // DEBIT is converted directly rather than through ToString. A DBNull cell
                        // therefore raises InvalidCastException rather than FormatException, and
                        // either way the catch ends the loop.
                        if (Convert.ToDecimal((dr_debit["DEBIT"])) > 0)
                        {
                            string anl_cd1, costcenter, subledger;

                            if (dr_debit["BGT_ANALYSIS"].ToString() == "")
                            {
                                anl_cd1 = null;
                            }
                            else
                            {
                                anl_cd1 = dr_debit["BGT_ANALYSIS"].ToString();
                            }
                            if (Regex.Replace(dr_debit["CC_COSTCNTR_CODE"].ToString(), @"[-]", string.Empty) == "")
                            {
                                costcenter = null;
                            }
                            else
                            {
                                costcenter = Regex.Replace(dr_debit["CC_COSTCNTR_CODE"].ToString(), @"[-]", string.Empty);
                            }
                            if (dr_debit["SUB_LEDGER"].ToString() == "")
                            {
                                subledger = null;
                            }
                            else
                            {
                                subledger = dr_debit["SUB_LEDGER"].ToString();
                            }

                            oGL_GLVCHRDETAIL.VD_CO_CODE = company;
                            oGL_GLVCHRDETAIL.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            oGL_GLVCHRDETAIL.VD_YEAR = year;
                            oGL_GLVCHRDETAIL.VD_VCHR_PER = period;
                            oGL_GLVCHRDETAIL.VD_VCHR_NO = voucher_no;
                            oGL_GLVCHRDETAIL.VD_TRANS_NO = TransNo;
                            oGL_GLVCHRDETAIL.VD_ACC_CODE = Regex.Replace(dr_debit["CA_ACC_CODE"].ToString(), @"[-]", string.Empty);
                            oGL_GLVCHRDETAIL.VD_DT_HIJ = null;
                            oGL_GLVCHRDETAIL.VD_DESC = dr_debit["CA_TITLE"].ToString();
                            oGL_GLVCHRDETAIL.VD_DESC_ARB = null;
                            oGL_GLVCHRDETAIL.VD_DR_AMT = Convert.ToDecimal((dr_debit["DEBIT"]));
                            oGL_GLVCHRDETAIL.VD_CR_AMT = 0;
                            oGL_GLVCHRDETAIL.VD_REF = _txt_Cheque.Text;
                            oGL_GLVCHRDETAIL.VD_AMT_SETOFF = 0;
                            oGL_GLVCHRDETAIL.VD_RECON_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_RECON_DT_HIJ = null;
                            oGL_GLVCHRDETAIL.VD_PST_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_BANK_STNO = null;
                            oGL_GLVCHRDETAIL.VD_COSTCNTR_CODE = costcenter;
                            oGL_GLVCHRDETAIL.VD_QUANTITY = 0;
                            oGL_GLVCHRDETAIL.VD_PARTY_CODE = subledger;
                            oGL_GLVCHRDETAIL.VD_CREATEDBY = User;
                            oGL_GLVCHRDETAIL.VD_MODIFIEDBY = null;
                            oGL_GLVCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                            oGL_GLVCHRDETAIL.VD_MODIFIEDWHEN = DateTime.MinValue;
                            oGL_GLVCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            oGL_GLVCHRDETAIL.VD_VERIFIED = "0";
                            oGL_GLVCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            oGL_GLVCHRDETAIL.VD_FCTRANS_TAG = "0";
                            // Reporting debits use the same rate-times-amount rule; for example, a
                            // rate of 2 and a debit of 50 give 100, while the credit side stays 0.
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal((dr_debit["DEBIT"]));
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR1 = 0;
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal((dr_debit["DEBIT"]));
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR2 = 0;
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal((dr_debit["DEBIT"]));
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR3 = 0;
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal((dr_debit["DEBIT"]));
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR4 = 0;
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal((dr_debit["DEBIT"]));
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR5 = 0;
                            oGL_GLVCHRDETAIL.VD_REF1 = null;
                            oGL_GLVCHRDETAIL.VD_REF2 = null;
                            oGL_GLVCHRDETAIL.VD_REF3 = null;
                            oGL_GLVCHRDETAIL.VD_SITE_CODE = site;
                            oGL_GLVCHRDETAIL.VD_PACKET_RECVD = 0;
                            oGL_GLVCHRDETAIL.VD_PACKET_SENT = 0;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS1 = anl_cd1;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS2 = string.Empty;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS3 = string.Empty;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS4 = string.Empty;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS5 = string.Empty;
                            oGL_GLVCHRDETAIL.VD_CUSTSUPP_CODE = null;
                            oGL_GLVCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                            oGL_GLVCHRDETAIL.VD_REF_11 = null;
                            oGL_GLVCHRDETAIL.VD_REF_12 = null;
                            oGL_GLVCHRDETAIL.VD_REF_13 = null;
                            oGL_GLVCHRDETAIL.VD_YEAREND_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_FIN_EFFECT = "1";
                            oGL_GLVCHRDETAIL.VD_ISSUED = "";
                            oGL_GLVCHRDETAIL.VD_ISSUED_BY = "";
                            oEnvelops.SetMaster(oGL_GLVCHRDETAIL);
                            // Apart from which side carries the amount and which insert call is
                            // used, the field mapping matches the bank credit method.
                            result = vchr.InsertPayeeVchrDetail(oEnvelops);
                            TransNo = TransNo + 1;
                        }
                    }
                }
               
            }
            catch (Exception ex)
            {
                // Same handling as the other catches: log the error, show the message, and return
                // whatever result held at that point.
                ErrorLogger.AddError(ex);

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return result;
        }

        /// <summary>
        /// Posts withholding lines as credits, one for each dtWht row whose WHT_AMT is above zero.
        /// Every line uses the single account, narration, cost center, sub ledger and five analysis
        /// codes entered in the page's CR controls. It returns the last InsertWHTVchrDetail result,
        /// or 0 if no insert ran.
        /// </summary>
        private int InsertWHTDetail(string voucher_no, DataTable dtCheque, DataTable dtWht, DataTable dtSTSP)
        {
            // Both totals start at zero, since new decimal() is 0.
            decimal credit_amt_wht0, credit_amt_stsp0;
            credit_amt_wht0 = new decimal();
            credit_amt_stsp0 = new decimal();

            int result = 0;
            try
            {
                IEnvelope oEnvelops = new Envelope();
                GL_VCHRDETAIL oGL_GLVCHRDETAIL = new GL_VCHRDETAIL();
                iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

                // The withholding total acts only as a gate: when it is not above zero, no lines
                // are written. A null dtWht leaves the total at its initial 0.
                if (dtWht != null)
                {
                    if (dtWht.Rows.Count > 0)
                    {
                        foreach (DataRow dr_wht in dtWht.Rows)
                        {
                            // A DBNull WHT_AMT throws here, before any line is written.
                            credit_amt_wht0 = credit_amt_wht0 + Convert.ToDecimal((dr_wht["WHT_AMT"]));
                        }
                    }
                    else
                    {
                        credit_amt_wht0 = 0;
                    }
                }
                // The STSP total is summed in the same way, from the CST_STSP_AMT column.
                if (dtSTSP != null)
                {
                    if (dtSTSP.Rows.Count > 0)
                    {
                        foreach (DataRow dr_stsp in dtSTSP.Rows)
                        {
                            credit_amt_stsp0 = credit_amt_stsp0 + Convert.ToDecimal((dr_stsp["CST_STSP_AMT"]));
                        }
                    }
                    else
                    {
                        credit_amt_stsp0 = 0;
                    }
                }
                else
                {
                    credit_amt_stsp0 = 0;
                }

                // Example: WHT_AMT values of 40, 0 and 60 give a total of 100, so the block runs.
                // It writes two lines, one of 40 and one of 60; the 0 row is skipped by the
                // per-row check.
                if (credit_amt_wht0 > 0)
                {
                    // These codes are read from the page once, before the loop, so every
                    // withholding line shares them; blanks become null as in the other methods.
                    string anl_cd2, anl_cd21, anl_cd22, anl_cd23, anl_cd24, costcenter, subledger;

                    if (ANACR_CODE.Text == "")
                    {
                        anl_cd2 = null;
                    }
                    else
                    {
                        anl_cd2 = ANACR_CODE.Text;
                    }
                    if (ANACR2_CODE.Text == "")
                    {
                        anl_cd21 = null;
                    }
                    else
                    {
                        anl_cd21 = ANACR2_CODE.Text;
                    }
                    if (ANACR3_CODE.Text == "")
                    {
                        anl_cd22 = null;
                    }
                    else
                    {
                        anl_cd22 = ANACR3_CODE.Text;
                    }
                    if (ANACR4_CODE.Text == "")
                    {
                        anl_cd23 = null;
                    }
                    else
                    {
                        anl_cd23 = ANACR4_CODE.Text;
                    }
                    if (ANACR5_CODE.Text == "")
                    {
                        anl_cd24 = null;
                    }
                    else
                    {
                        anl_cd24 = ANACR5_CODE.Text;
                    }
                    // Hyphens are stripped before the blank test, so "-" alone becomes null.
                    if (Regex.Replace(CCCR_CODE.Text, @"[-]", string.Empty) == "")
                    {
                        costcenter = null;
                    }
                    else
                    {
                        costcenter = Regex.Replace(CCCR_CODE.Text, @"[-]", string.Empty);
                    }
                    if (SLCR_CODE.Text == "")
                    {
                        subledger = null;
                    }
                    else
                    {
                        subledger = SLCR_CODE.Text;
                    }

                    // dtWht cannot be null here, because a null table leaves the total at 0 and
                    // this block is skipped.
                    foreach (DataRow dr_credit in dtWht.Select())
                    {
                        if (Convert.ToDecimal((dr_credit["WHT_AMT"])) > 0)
                        {
                            oGL_GLVCHRDETAIL.VD_CO_CODE = company;
                            oGL_GLVCHRDETAIL.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            oGL_GLVCHRDETAIL.VD_YEAR = year;
                            oGL_GLVCHRDETAIL.VD_VCHR_PER = period;
                            oGL_GLVCHRDETAIL.VD_VCHR_NO = voucher_no;
                            oGL_GLVCHRDETAIL.VD_TRANS_NO = TransNo;
                            // Account and narration come from page controls, not from the row, so
                            // only the amount differs between withholding lines.
                            oGL_GLVCHRDETAIL.VD_ACC_CODE = Regex.Replace(COACR_CODE.Text, @"[-]", string.Empty);
                            oGL_GLVCHRDETAIL.VD_DT_HIJ = null;
                            oGL_GLVCHRDETAIL.VD_DESC = txtcrNarr.Text;
                            oGL_GLVCHRDETAIL.VD_DESC_ARB = null;
                            oGL_GLVCHRDETAIL.VD_DR_AMT = 0;
                            oGL_GLVCHRDETAIL.VD_CR_AMT = Convert.ToDecimal((dr_credit["WHT_AMT"]));
                            oGL_GLVCHRDETAIL.VD_REF = _txt_Cheque.Text;
                            oGL_GLVCHRDETAIL.VD_AMT_SETOFF = 0;
                            oGL_GLVCHRDETAIL.VD_RECON_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_RECON_DT_HIJ = null;
                            oGL_GLVCHRDETAIL.VD_PST_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_BANK_STNO = null;
                            oGL_GLVCHRDETAIL.VD_COSTCNTR_CODE = costcenter;
                            oGL_GLVCHRDETAIL.VD_QUANTITY = 0;
                            oGL_GLVCHRDETAIL.VD_PARTY_CODE = subledger;
                            oGL_GLVCHRDETAIL.VD_CREATEDBY = User;
                            oGL_GLVCHRDETAIL.VD_MODIFIEDBY = null;
                            oGL_GLVCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                            oGL_GLVCHRDETAIL.VD_MODIFIEDWHEN = DateTime.MinValue;
                            oGL_GLVCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            oGL_GLVCHRDETAIL.VD_VERIFIED = "0";
                            oGL_GLVCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            oGL_GLVCHRDETAIL.VD_FCTRANS_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR1 = 0;
                            // Reporting credits are the rate box value times WHT_AMT; for example,
                            // a rate of 1.5 and an amount of 40 give 60.
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal((dr_credit["WHT_AMT"]));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR2 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal((dr_credit["WHT_AMT"]));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR3 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal((dr_credit["WHT_AMT"]));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR4 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal((dr_credit["WHT_AMT"]));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR5 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal((dr_credit["WHT_AMT"]));
                            oGL_GLVCHRDETAIL.VD_REF1 = null;
                            oGL_GLVCHRDETAIL.VD_REF2 = null;
                            oGL_GLVCHRDETAIL.VD_REF3 = null;
                            oGL_GLVCHRDETAIL.VD_SITE_CODE = site;
                            oGL_GLVCHRDETAIL.VD_PACKET_RECVD = 0;
                            oGL_GLVCHRDETAIL.VD_PACKET_SENT = 0;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS1 = anl_cd2;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS2 = anl_cd21;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS3 = anl_cd22;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS4 = anl_cd23;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS5 = anl_cd24;
                            oGL_GLVCHRDETAIL.VD_CUSTSUPP_CODE = null;
                            oGL_GLVCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                            oGL_GLVCHRDETAIL.VD_REF_11 = null;
                            oGL_GLVCHRDETAIL.VD_REF_12 = null;
                            oGL_GLVCHRDETAIL.VD_REF_13 = null;
                            oGL_GLVCHRDETAIL.VD_YEAREND_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_FIN_EFFECT = "1";
                            oGL_GLVCHRDETAIL.VD_ISSUED = "";
                            oGL_GLVCHRDETAIL.VD_ISSUED_BY = "";
                            oEnvelops.SetMaster(oGL_GLVCHRDETAIL);
                            result = vchr.InsertWHTVchrDetail(oEnvelops);
                            // Each withholding line takes the next TransNo after whatever the
                            // earlier insert methods used.
                            TransNo = TransNo + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown on the page; lines already written for earlier rows
                // are left as they are.
                ErrorLogger.AddError(ex);

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return result;
        }
        /// <summary>
        /// Posts STSP lines as credits, one for each dtSTSP row whose CST_STSP_AMT is above zero,
        /// through InsertSTSPVchrDetail. Every line uses the account, narration, cost center, sub
        /// ledger and analysis codes from the page's st controls. Besides advancing TransNo, it
        /// also sets the page field stsp_transno.
        /// </summary>
        private int InsertSTSPDetail(string voucher_no, DataTable dtCheque, DataTable dtWht, DataTable dtSTSP)
        {
            // In this method credit_amt_stsp collects WHT_AMT and credit_amt_wht collects
            // CST_STSP_AMT. Only credit_amt_wht, the STSP total, is tested below.
            decimal credit_amt_wht, credit_amt_stsp;
            credit_amt_wht = new decimal();
            credit_amt_stsp = new decimal();
            IEnvelope oEnvelops = new Envelope();
            GL_VCHRDETAIL oGL_GLVCHRDETAIL = new GL_VCHRDETAIL();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int result = 0;
            try
            {
                if (dtWht != null)
                {
                    if (dtWht.Rows.Count > 0)
                    {

                        foreach (DataRow dr_wht in dtWht.Rows)
                        {
                            credit_amt_stsp = credit_amt_stsp + Convert.ToDecimal((dr_wht["WHT_AMT"]));
                        }
                    }
                    else
                    {
                        credit_amt_stsp = 0;

                    }

                }
                // A null or empty dtSTSP leaves the STSP total at 0, so no lines are written. This
                // also means the later dtSTSP.Select() never runs on a null table.
                if (dtSTSP != null)
                {
                    if (dtSTSP.Rows.Count > 0)
                    {
                        foreach (DataRow dr_stsp in dtSTSP.Rows)
                        {
                            credit_amt_wht = credit_amt_wht + Convert.ToDecimal((dr_stsp["CST_STSP_AMT"]));
                        }
                    }
                    else
                    {

                        credit_amt_wht = 0;
                    }
                }
                else
                {
                    credit_amt_wht = 0;
                }

                // Example: CST_STSP_AMT values of 25 and 75 give 100, so two credit lines of 25
                // and 75 are written with consecutive TransNo values.
                if (credit_amt_wht > 0)
                {
                    // All five analysis codes, the cost center and the sub ledger are read once
                    // and shared by every STSP line; blanks become null.
                    string anl_cd1, anl_cd11, anl_cd12, anl_cd13, anl_cd14, costcenter, subledger;

                    if (ANAst_CODE.Text == "")
                    {
                        anl_cd1 = null;
                    }
                    else
                    {
                        anl_cd1 = ANAst_CODE.Text;
                    }
                    if (ANAst_CODE2.Text == "")
                    {
                        anl_cd11 = null;
                    }
                    else
                    {
                        anl_cd11 = ANAst_CODE2.Text;
                    }
                    if (ANAst_CODE3.Text == "")
                    {
                        anl_cd12 = null;
                    }
                    else
                    {
                        anl_cd12 = ANAst_CODE3.Text;
                    }
                    if (ANAst_CODE4.Text == "")
                    {
                        anl_cd13 = null;
                    }
                    else
                    {
                        anl_cd13 = ANAst_CODE4.Text;
                    }
                    if (ANAst_CODE5.Text == "")
                    {
                        anl_cd14 = null;
                    }
                    else
                    {
                        anl_cd14 = ANAst_CODE5.Text;
                    }
                    if (Regex.Replace(CCst_CODE.Text, @"[-]", string.Empty) == "")
                    {
                        costcenter = null;
                    }
                    else
                    {
                        costcenter = Regex.Replace(CCst_CODE.Text, @"[-]", string.Empty);
                    }
                    if (SLst_CODE.Text == "")
                    {
                        subledger = null;
                    }
                    else
                    {
                        subledger = SLst_CODE.Text;
                    }

                    foreach (DataRow dr_credit in dtSTSP.Select())
                    {
                        if (Convert.ToDecimal((dr_credit["CST_STSP_AMT"])) > 0)
                        {

                            oGL_GLVCHRDETAIL.VD_CO_CODE = company;
                            oGL_GLVCHRDETAIL.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            oGL_GLVCHRDETAIL.VD_YEAR = year;
                            oGL_GLVCHRDETAIL.VD_VCHR_PER = period;
                            oGL_GLVCHRDETAIL.VD_VCHR_NO = voucher_no;
                            oGL_GLVCHRDETAIL.VD_TRANS_NO = TransNo;
                            // stsp_transno is set before the insert. After the loop it holds the
                            // number given to the last qualifying row; if no row qualifies, it is
                            // left unchanged.
                            stsp_transno = (decimal)oGL_GLVCHRDETAIL.VD_TRANS_NO;
                            oGL_GLVCHRDETAIL.VD_ACC_CODE = Regex.Replace(COAST_CODE.Text, @"[-]", string.Empty);
                            oGL_GLVCHRDETAIL.VD_DT_HIJ = null;
                            oGL_GLVCHRDETAIL.VD_DESC = txtNarrst.Text;
                            oGL_GLVCHRDETAIL.VD_DESC_ARB = null;
                            oGL_GLVCHRDETAIL.VD_DR_AMT = 0;
                            // Only the amount comes from the row, and the account and narration
                            // come from the page.
                            oGL_GLVCHRDETAIL.VD_CR_AMT =  Convert.ToDecimal((dr_credit["CST_STSP_AMT"]));
                            oGL_GLVCHRDETAIL.VD_REF = _txt_Cheque.Text;
                            oGL_GLVCHRDETAIL.VD_AMT_SETOFF = 0;
                            oGL_GLVCHRDETAIL.VD_RECON_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_RECON_DT_HIJ = null;
                            oGL_GLVCHRDETAIL.VD_PST_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_BANK_STNO = null;
                            oGL_GLVCHRDETAIL.VD_COSTCNTR_CODE = costcenter;
                            oGL_GLVCHRDETAIL.VD_QUANTITY = 0;
                            oGL_GLVCHRDETAIL.VD_PARTY_CODE = subledger;
                            oGL_GLVCHRDETAIL.VD_CREATEDBY = User;
                            oGL_GLVCHRDETAIL.VD_MODIFIEDBY = null;
                            oGL_GLVCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                            oGL_GLVCHRDETAIL.VD_MODIFIEDWHEN = DateTime.MinValue;
                            oGL_GLVCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            oGL_GLVCHRDETAIL.VD_VERIFIED = "0";
                            oGL_GLVCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            oGL_GLVCHRDETAIL.VD_FCTRANS_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR1 = 0;
                            // Reporting credits follow the same rule as the other methods: rate
                            // box value times CST_STSP_AMT.
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal((dr_credit["CST_STSP_AMT"]));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR2 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal((dr_credit["CST_STSP_AMT"]));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR3 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal((dr_credit["CST_STSP_AMT"]));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR4 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal((dr_credit["CST_STSP_AMT"]));
                            oGL_GLVCHRDETAIL.VD_DR_REPCURR5 = 0;
                            oGL_GLVCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal((dr_credit["CST_STSP_AMT"]));
                            oGL_GLVCHRDETAIL.VD_REF1 = null;
                            oGL_GLVCHRDETAIL.VD_REF2 = null;
                            oGL_GLVCHRDETAIL.VD_REF3 = null;
                            oGL_GLVCHRDETAIL.VD_SITE_CODE = site;
                            oGL_GLVCHRDETAIL.VD_PACKET_RECVD = 0;
                            oGL_GLVCHRDETAIL.VD_PACKET_SENT = 0;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS1 = anl_cd1;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS2 = anl_cd11;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS3 = anl_cd12;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS4 = anl_cd13;
                            oGL_GLVCHRDETAIL.VD_ANALYSIS5 = anl_cd14;
                            oGL_GLVCHRDETAIL.VD_CUSTSUPP_CODE = null;
                            oGL_GLVCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                            oGL_GLVCHRDETAIL.VD_REF_11 = null;
                            oGL_GLVCHRDETAIL.VD_REF_12 = null;
                            oGL_GLVCHRDETAIL.VD_REF_13 = null;
                            oGL_GLVCHRDETAIL.VD_YEAREND_TAG = "0";
                            oGL_GLVCHRDETAIL.VD_FIN_EFFECT = "1";
                            oGL_GLVCHRDETAIL.VD_ISSUED = "";
                            oGL_GLVCHRDETAIL.VD_ISSUED_BY = "";
                            oEnvelops.SetMaster(oGL_GLVCHRDETAIL);
                            result = vchr.InsertSTSPVchrDetail(oEnvelops);
                            // Advances TransNo after each STSP line.
                            TransNo = TransNo + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the method returns the last insert's result or
                // 0.
                ErrorLogger.AddError(ex);

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return result;
        }
        /// <summary>
        /// Returns the voucher number to use for the selected voucher type, or null when none can
        /// be settled. When VT_AUTO_NO is "1", it asks vchr for the current maximum by period, year
        /// or date and lets ValidateVoucher add one. When it is "0", it takes the number typed in
        /// txtVchrno and checks whether that number already exists.
        /// </summary>
        private string CreateVoucherNumber()
        {
            string v_no = "0";
            string final_v_no = null;
            try
            {
                string VchType = ddlVchType.SelectedItem.Text.Equals(DBNull.Value) ? "" : ddlVchType.SelectedItem.Text;
                // If the lookup gives no row, Rows[0] throws, the catch runs, and null is
                // returned.
                DataSet ds_vch = (DataSet)vchr.GetVoucherTypeByCode(VchType).GetMaster();
                string autono = ds_vch.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();

                if ((autono == "1"))
                {
                    string vchbyperend = ds_vch.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();


                    // VT_INIT_AT_PER_END picks where the maximum is taken: "1" within the period,
                    // "0" within the year, "3" by date. Any other value leaves final_v_no null.
                    if ((vchbyperend == "1"))
                    {
                        v_no = vchr.GetMaximumVoucherNoByPeriod(company, VchType, year, period);
                        final_v_no = ValidateVoucher(v_no);
                    }
                    else if ((vchbyperend == "0"))
                    {
                        v_no = vchr.GetMaximumVoucherNoByYear(company, VchType, year);
                        final_v_no = ValidateVoucher(v_no);
                    }
                    else if ((vchbyperend == "3"))
                    {
                        // When no date is selected, the current time is used for the lookup.
                        DateTime? date = !dtDate.SelectedDate.HasValue ? DateTime.Now : dtDate.SelectedDate;
                        v_no = vchr.GetMaximumVoucherNoByDate(company, VchType, year, period, date);
                        final_v_no = ValidateVoucher(v_no);
                    }
                }
                // This is a separate test rather than an else, so a VT_AUTO_NO other than "0" or
                // "1" matches neither branch and null is returned.
                if ((autono == "0"))
                {
                    string manvchno = txtVchrno.Text;
                    // The existence check also includes the page's site field, which the automatic
                    // lookups do not pass.
                    bool vchexists = vchr.CheckIfVoucherExist(company, site, year, period, VchType, manvchno);
                    // When the typed number already exists, it is still returned as final_v_no
                    // without going through ValidateVoucher, and lblError shows the clash in red.
                    if (vchexists)
                    {
                        final_v_no = manvchno;
                        lblError.Visible = true;
                        lblError.ForeColor = System.Drawing.Color.Red;
                        lblError.Text = "Voucher No. Already Exist, Select Unique Voucher No.";
                    }
                    else if (vchexists == false)
                    {
                        v_no = manvchno;
                        // A new manual number passes through ValidateVoucher. In manual mode it
                        // comes back unchanged apart from integer formatting; for example, "007"
                        // becomes "7".
                        final_v_no = ValidateVoucher(v_no);
                    }
                }
            }
            catch (Exception ex)
            {

                // Failures are logged and shown, and final_v_no keeps whatever value it held,
                // usually null.
                ErrorLogger.AddError(ex);

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return final_v_no;
        }
        /// <summary>
        /// Turns a raw voucher number into the one to use. In manual mode (VT_AUTO_NO "0") it
        /// returns the number as an integer string; otherwise it adds one, so a maximum of "41"
        /// gives "42". It looks up the voucher type again from ddlVchType itself. It returns null
        /// when a conversion fails.
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {
            string v_no = "0";
            string VchType = ddlVchType.SelectedItem.Text.Equals(DBNull.Value) ? "" : ddlVchType.SelectedItem.Text;
            // The lookup sits outside the try, so a failure here goes to CreateVoucherNumber's
            // catch rather than this method's.
            DataSet ds_vch = (DataSet)vchr.GetVoucherTypeByCode(VchType).GetMaster();
            string autono = ds_vch.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();
            try
            {

                if (String.IsNullOrEmpty(voucherno))
                {
                    v_no = null;
                }
                // Above 9999999999 the limit message is set. The Convert.ToInt32 that follows
                // cannot hold such a value and throws OverflowException, so the catch also runs
                // and null is returned.
                if (Convert.ToDouble(voucherno) > 9999999999)
                {
                    v_no = null;
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "You have reached maximum voucher no. limit of " + ddlVchType.SelectedItem.Text + " which is '9999999999'. Unable to genarate any more voucher.";
                }
                if ((autono == "0"))
                {
                    // Convert.ToInt32 accepts values only up to 2147483647; anything larger throws
                    // and ends in the catch with null.
                    v_no = System.Convert.ToString((System.Convert.ToInt32(voucherno)));
                }
                else
                {
                    // Automatic numbering adds one to the current maximum; for example, "999"
                    // becomes "1000".
                    v_no = System.Convert.ToString((System.Convert.ToInt32(voucherno)) + 1);
                }
               
            }
            catch (Exception ex)
            {
                // The exception text goes to lblMessage, separate from any limit message already
                // placed in lblError.
                ErrorLogger.AddError(ex);

                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);

                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
            return v_no;
        }
    }
}
