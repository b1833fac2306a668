/*
 * Writes the general-ledger detail lines of a payment voucher: a payee line built from the payee
 * form fields, one debit or credit line per qualifying row of the cheque grid table, one credit
 * line per positive withholding row, and a single bank or cash credit that takes the net of the
 * others. Each method fills a GL_VCHRDETAIL from page state shared across the partial class
 * (company, year, period, site, User, the selected type, currency and date, and five rate text
 * boxes), wraps it in an Envelope and passes it to an insert method on vchr. Two counters number
 * the lines: TransNo for the grid-row and bank lines, NewTransNo for the payee and withholding
 * lines. Each counter goes up after every successful insert, so the order in which the caller runs
 * these methods decides the transaction numbers. On any exception the method logs it, shows the
 * message in red on lblError and returns the last insert result it got, or 0 if no insert
 * finished.
 */
using System;
using System.Data;
using System.Linq;
using System.Timers;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core;
using BusinessDataLayer;
using System.Web.UI;
using iSherp_Core.Schema;
using iSherp_Core.DBCommand;
using GLLib;
using Telerik.Web.UI;
using iSherp_Core.Schema_Classes;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing;
using System.Web.UI.WebControls.WebParts;
using GLDataLayer;
using System.Text.RegularExpressions; 

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
         /// <summary>
         /// Writes one payee line from the payee form fields (ANAP analysis boxes, CCP cost centre,
         /// SLP sub-ledger, txtPayee description) with NewTransNo as its transaction number; its
         /// result is whatever InsertPayeeVchrDetail returns, or 0 if anything throws first.
         /// </summary>
         private int UpdatePayeeDebitDetail(string voucher_no, DataTable dtCheque, string chq)
        {

            var envelop = new Envelope();
            GL_VCHRDETAIL objGL_VCHRDETAIL = new GL_VCHRDETAIL();
            var gl_vchrMaster = GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            // Stays 0 unless the insert call returns, so 0 is what the caller sees when any
            // earlier step throws.
            int i = 0;

            try
            {
                  // These locals carry either the trimmed-down form value or null, so a blank box
                  // reaches the detail record as null rather than as an empty string.
                  string ANAC_CODE, ANAC2_CODE, ANAC3_CODE, ANAC4_CODE, ANAC5_CODE, CC_Code, SL_CODE;

                      // Only an exactly empty string becomes null; a value made of spaces is kept
                      // as typed.
                      if (ANAP_CODE.Text == "")
                           ANAC_CODE = null;
                         else ANAC_CODE = ANAP_CODE.Text;

                      if (ANAP2_CODE.Text == "")
                            ANAC2_CODE = null;
                     else  ANAC2_CODE = ANAP2_CODE.Text;

                      if (ANAP3_CODE.Text == "")
                            ANAC3_CODE = null;
                     else  ANAC3_CODE = ANAP3_CODE.Text;

                      if (ANAP4_CODE.Text == "")
                            ANAC4_CODE = null;
                    else ANAC4_CODE = ANAP4_CODE.Text ;

                      if (ANAP5_CODE.Text == "")
                            ANAC5_CODE = null;
                        else ANAC5_CODE = ANAP5_CODE.Text;

                      // Hyphens are stripped before the emptiness test, so "12-340" becomes
                      // "12340" and a box holding only "-" or "--" gives null.
                      if (Regex.Replace(CCP_CODE.Text, "[-]", String.Empty) == "")
                           CC_Code = null;
                      else CC_Code = Regex.Replace(CCP_CODE.Text, "[-]", String.Empty);

                      if (SLP_CODE.Text == "")
                            SL_CODE = null;
                        else SL_CODE = SLP_CODE.Text;


                    objGL_VCHRDETAIL.VD_CO_CODE = company;
                    // The voucher type is the text of the selected item, not its value; if nothing
                    // is selected the cast yields null, reading Text throws, and the catch block
                    // reports it.
                    objGL_VCHRDETAIL.VD_VCHR_TYPE = ((ControlItem)(ddlType.SelectedItem)).Text;
                    objGL_VCHRDETAIL.VD_YEAR = year;
                    objGL_VCHRDETAIL.VD_VCHR_PER = period;
                    objGL_VCHRDETAIL.VD_VCHR_NO = voucher_no;
                    // Payee and withholding lines share this counter, separate from TransNo used
                    // by the grid-row and bank lines.
                    objGL_VCHRDETAIL.VD_TRANS_NO = NewTransNo;
                    objGL_VCHRDETAIL.VD_ACC_CODE =string.Empty;
                    objGL_VCHRDETAIL.VD_DT_HIJ = null;
                    // The description is the free text typed as payee name, not an account title.
                    objGL_VCHRDETAIL.VD_DESC = txtPayee .Text;
                    objGL_VCHRDETAIL.VD_DESC_ARB = null;
                    // Zero is formatted as "0.00" and parsed back, so the debit written on this
                    // line is 0.
                    objGL_VCHRDETAIL.VD_DR_AMT =  Convert.ToDecimal (String.Format("{0:0.00}", 0));
                    objGL_VCHRDETAIL.VD_CR_AMT = 0;
                    objGL_VCHRDETAIL.VD_REF = string.Empty;
                    objGL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                    objGL_VCHRDETAIL.VD_RECON_TAG = "0";
                    objGL_VCHRDETAIL.VD_RECON_DT_HIJ = null;
                    objGL_VCHRDETAIL.VD_PST_TAG = "0";
                    objGL_VCHRDETAIL.VD_BANK_STNO = null;
                    objGL_VCHRDETAIL.VD_COSTCNTR_CODE = CC_Code;
                    objGL_VCHRDETAIL.VD_QUANTITY = 0;
                    objGL_VCHRDETAIL.VD_PARTY_CODE = SL_CODE;
                    objGL_VCHRDETAIL.VD_CREATEDBY = User;
                    objGL_VCHRDETAIL.VD_MODIFIEDBY = User;
                    objGL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                    objGL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                    objGL_VCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                    objGL_VCHRDETAIL.VD_VERIFIED = "0";
                    objGL_VCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                    objGL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                    // Each reporting-currency debit is the rate box times that same zero, so it is
                    // 0, but the rate text must still parse as a decimal or a FormatException ends
                    // the method in the catch block.
                    objGL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(String.Format("{0:0.00}", 0));
                    objGL_VCHRDETAIL.VD_CR_REPCURR1 = 0;
                    objGL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(String.Format("{0:0.00}", 0));
                    objGL_VCHRDETAIL.VD_CR_REPCURR2 = 0;
                    objGL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(String.Format("{0:0.00}", 0));
                    objGL_VCHRDETAIL.VD_CR_REPCURR3 = 0;
                    objGL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(String.Format("{0:0.00}", 0));
                    objGL_VCHRDETAIL.VD_CR_REPCURR4 = 0;
                    objGL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) *  Convert.ToDecimal(String.Format("{0:0.00}", 0));
                    objGL_VCHRDETAIL.VD_CR_REPCURR5 = 0;
                    objGL_VCHRDETAIL.VD_REF1 = null;
                    objGL_VCHRDETAIL.VD_REF2 = null;
                    objGL_VCHRDETAIL.VD_REF3 = null;
                    objGL_VCHRDETAIL.VD_SITE_CODE = site;
                    objGL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                    objGL_VCHRDETAIL.VD_PACKET_SENT = 0;
                    objGL_VCHRDETAIL.VD_ANALYSIS1 =  ANAC_CODE ;
                    objGL_VCHRDETAIL.VD_ANALYSIS2 = ANAC2_CODE ;
                    objGL_VCHRDETAIL.VD_ANALYSIS3 = ANAC3_CODE ;
                    objGL_VCHRDETAIL.VD_ANALYSIS4 = ANAC4_CODE ;
                    objGL_VCHRDETAIL.VD_ANALYSIS5 = ANAC5_CODE ;
                    objGL_VCHRDETAIL.VD_CUSTSUPP_CODE = null;
                    objGL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                    objGL_VCHRDETAIL.VD_REF_11 = null;
                    objGL_VCHRDETAIL.VD_REF_12 = null;
                    objGL_VCHRDETAIL.VD_REF_13 = null;
                    objGL_VCHRDETAIL.VD_YEAREND_TAG = "0";
                    objGL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                    objGL_VCHRDETAIL.VD_ISSUED = "";
                    objGL_VCHRDETAIL.VD_ISSUED_BY = "";

                    // The envelope carries the filled record as its master object into the
                    // data-layer insert.
                    envelop.SetMaster(objGL_VCHRDETAIL);

                    // The insert's return value becomes the method result.
                    i = vchr.InsertPayeeVchrDetail(envelop);

                    // The counter moves only after the insert returns; if the insert throws, the
                    // same number is left for the next line.
                    NewTransNo++;

            }

            catch (Exception ex)
            {
                // Failures are not rethrown: the caller gets a normal return and learns of the
                // error only through the label and the returned value.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return i;
        }

        /// <summary>
        /// Writes one credit line for each row of dtCheque whose CREDIT is above zero, taking
        /// account, title, analysis, cost centre and sub-ledger from that row and numbering lines
        /// from TransNo.
        /// </summary>
        private int UpdateBank_CreditDetails(string voucher_no, DataTable dtCheque)
        {
            var envelop = new Envelope();
            GL_VCHRDETAIL objGL_VCHRDETAIL = new GL_VCHRDETAIL();
            var gl_vchrMaster = GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int i = 0;

            try
            {
                // Select() with no filter returns the table's current rows, so rows marked deleted
                // are not visited.
                foreach (DataRow dr in dtCheque.Select())
                {
                    // CREDIT goes through ToString first, so a DBNull cell becomes "" and
                    // Convert.ToDecimal throws FormatException, ending the loop in the catch
                    // block; zero and negative credits are skipped with no line written.
                    if (Convert.ToDecimal(dr["CREDIT"].ToString()) > 0)
                    {
                        // Unlike the payee line, these codes come from the grid row, and only the
                        // first analysis slot has a source column.
                        string ANAC_CODE, CC_Code, SL_CODE;

                        if (dr["BGT_ANALYSIS"].ToString() == "")
                            ANAC_CODE = null;
                        else ANAC_CODE = dr["BGT_ANALYSIS"].ToString();

                        if (Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", String.Empty) == "")
                            CC_Code = null;
                        else CC_Code = Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", String.Empty);

                        if (dr["SUB_LEDGER"].ToString() == "")
                            SL_CODE = null;
                        else SL_CODE = dr["SUB_LEDGER"].ToString();



                        // The same record object is reused for every row; every field is
                        // reassigned on each pass, so nothing from the previous row carries over,
                        // and any field added here must also be set on every pass to keep that
                        // true.
                        objGL_VCHRDETAIL.VD_CO_CODE = company;
                        objGL_VCHRDETAIL.VD_VCHR_TYPE = ((ControlItem)(ddlType.SelectedItem)).Text;
                        objGL_VCHRDETAIL.VD_YEAR = year;
                        objGL_VCHRDETAIL.VD_VCHR_PER = period;
                        objGL_VCHRDETAIL.VD_VCHR_NO = voucher_no;
                        // Rows that pass the filter get consecutive numbers: with TransNo at 5 and
                        // two credit rows, the lines are 5 and 6 and TransNo ends at 7.
                        objGL_VCHRDETAIL.VD_TRANS_NO = TransNo;
                        // The row's account code is stored with hyphens removed, matching how
                        // cost-centre codes are cleaned.
                        objGL_VCHRDETAIL.VD_ACC_CODE = Regex.Replace(dr["CA_ACC_CODE"].ToString(), "[-]", String.Empty);
                        objGL_VCHRDETAIL.VD_DT_HIJ = null;
                        objGL_VCHRDETAIL.VD_DESC = dr["CA_TITLE"].ToString();
                        objGL_VCHRDETAIL.VD_DESC_ARB = null;
                        // A credit row never carries a debit amount, and each reporting-currency
                        // debit on this line is 0 as well.
                        objGL_VCHRDETAIL.VD_DR_AMT = 0;
                        objGL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(dr["CREDIT"].ToString());
                        objGL_VCHRDETAIL.VD_REF = string.Empty;
                        objGL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        objGL_VCHRDETAIL.VD_RECON_TAG = "0";
                        objGL_VCHRDETAIL.VD_RECON_DT_HIJ = null;
                        objGL_VCHRDETAIL.VD_PST_TAG = "0";
                        objGL_VCHRDETAIL.VD_BANK_STNO = null;
                        objGL_VCHRDETAIL.VD_COSTCNTR_CODE = CC_Code;
                        objGL_VCHRDETAIL.VD_QUANTITY = 0;
                        objGL_VCHRDETAIL.VD_PARTY_CODE = SL_CODE;
                        objGL_VCHRDETAIL.VD_CREATEDBY = User;
                        objGL_VCHRDETAIL.VD_MODIFIEDBY = User;
                        objGL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                        objGL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                        objGL_VCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                        objGL_VCHRDETAIL.VD_VERIFIED = "0";
                        objGL_VCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                        objGL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        objGL_VCHRDETAIL.VD_DR_REPCURR1 = 0;
                        // Each reporting amount is rate times credit; a credit of 250 with "3.75"
                        // in txtCurrency1 gives 937.50.
                        objGL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        objGL_VCHRDETAIL.VD_DR_REPCURR2 = 0;
                        objGL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        objGL_VCHRDETAIL.VD_DR_REPCURR3 = 0;
                        objGL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        objGL_VCHRDETAIL.VD_DR_REPCURR4 = 0;
                        objGL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        // Zero formatted and parsed back, so this debit is 0 like the other four.
                        objGL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(String.Format("{0:0.00}", 0));
                        objGL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                        objGL_VCHRDETAIL.VD_REF1 = null;
                        objGL_VCHRDETAIL.VD_REF2 = null;
                        objGL_VCHRDETAIL.VD_REF3 = null;
                        objGL_VCHRDETAIL.VD_SITE_CODE = site;
                        objGL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                        objGL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        objGL_VCHRDETAIL.VD_ANALYSIS1 = ANAC_CODE;
                        objGL_VCHRDETAIL.VD_ANALYSIS2 = null;
                        objGL_VCHRDETAIL.VD_ANALYSIS3 = null;
                        objGL_VCHRDETAIL.VD_ANALYSIS4 = null;
                        objGL_VCHRDETAIL.VD_ANALYSIS5 = null;
                        objGL_VCHRDETAIL.VD_CUSTSUPP_CODE = null;
                        objGL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                        objGL_VCHRDETAIL.VD_REF_11 = null;
                        objGL_VCHRDETAIL.VD_REF_12 = null;
                        objGL_VCHRDETAIL.VD_REF_13 = null;
                        objGL_VCHRDETAIL.VD_YEAREND_TAG = "0";
                        objGL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        objGL_VCHRDETAIL.VD_ISSUED = "";
                        objGL_VCHRDETAIL.VD_ISSUED_BY = "";

                        envelop.SetMaster(objGL_VCHRDETAIL);

                        // i is overwritten on each row, so the result reflects only the last
                        // insert, and it stays 0 when no row has a positive credit.
                        i = vchr.InsertBankVchrDetail(envelop);

                        TransNo++;
                    }
                }

            }

            catch (Exception ex)
            {
                // An exception stops the loop at the failing row; lines already inserted earlier
                // in the loop are not undone by this method.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return i;
        }

        /// <summary>
        /// Mirror of the credit routine for the debit side: one line per dtCheque row with DEBIT
        /// above zero, sent through InsertPayeeVchrDetail and numbered from TransNo.
        /// </summary>
        private int UpdatePayee_DebitDetails(string voucher_no, DataTable dtCheque)
        {
            var envelop = new Envelope();
            GL_VCHRDETAIL objGL_VCHRDETAIL = new GL_VCHRDETAIL();
            var gl_vchrMaster = GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int i = 0;

            try
            {
                foreach (DataRow dr in dtCheque.Select())
                {
                    // DEBIT is converted directly from the cell object, so a DBNull here raises
                    // InvalidCastException rather than FormatException; zero or negative debits
                    // are skipped.
                    if (Convert.ToDecimal(dr["DEBIT"]) > 0)
                    {
                        string ANAC_CODE, CC_Code, SL_CODE;

                        if (dr["BGT_ANALYSIS"].ToString() == "")
                            ANAC_CODE = null;
                        else ANAC_CODE = dr["BGT_ANALYSIS"].ToString();

                        if (Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", String.Empty) == "")
                            CC_Code = null;
                        else CC_Code = Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", String.Empty);

                        if (dr["SUB_LEDGER"].ToString() == "")
                            SL_CODE = null;
                        else SL_CODE = dr["SUB_LEDGER"].ToString();



                        objGL_VCHRDETAIL.VD_CO_CODE = company;
                        objGL_VCHRDETAIL.VD_VCHR_TYPE = ((ControlItem)(ddlType.SelectedItem)).Text;
                        objGL_VCHRDETAIL.VD_YEAR = year;
                        objGL_VCHRDETAIL.VD_VCHR_PER = period;
                        objGL_VCHRDETAIL.VD_VCHR_NO = voucher_no;
                        // Shares TransNo with the credit rows and the bank line, so calling this
                        // before or after the credit routine changes which rows get the lower
                        // numbers.
                        objGL_VCHRDETAIL.VD_TRANS_NO = TransNo;
                        objGL_VCHRDETAIL.VD_ACC_CODE = Regex.Replace(dr["CA_ACC_CODE"].ToString(), "[-]", String.Empty);
                        objGL_VCHRDETAIL.VD_DT_HIJ = null;
                        objGL_VCHRDETAIL.VD_DESC = dr["CA_TITLE"].ToString();
                        objGL_VCHRDETAIL.VD_DESC_ARB = null;
                        // The debit is converted from the cell again here and below; the value is
                        // the same as the one tested in the filter.
                        objGL_VCHRDETAIL.VD_DR_AMT =  Convert.ToDecimal(dr["DEBIT"]);
                        objGL_VCHRDETAIL.VD_CR_AMT = 0;
                        objGL_VCHRDETAIL.VD_REF = string.Empty;
                        objGL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                        objGL_VCHRDETAIL.VD_RECON_TAG = "0";
                        objGL_VCHRDETAIL.VD_RECON_DT_HIJ = null;
                        objGL_VCHRDETAIL.VD_PST_TAG = "0";
                        objGL_VCHRDETAIL.VD_BANK_STNO = null;
                        objGL_VCHRDETAIL.VD_COSTCNTR_CODE = CC_Code;
                        objGL_VCHRDETAIL.VD_QUANTITY = 0;
                        objGL_VCHRDETAIL.VD_PARTY_CODE = SL_CODE;
                        objGL_VCHRDETAIL.VD_CREATEDBY = User;
                        objGL_VCHRDETAIL.VD_MODIFIEDBY = User;
                        objGL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                        objGL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                        objGL_VCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                        objGL_VCHRDETAIL.VD_VERIFIED = "0";
                        objGL_VCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                        objGL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                        // Reporting debit is rate times row debit: a debit of 1000 with rate "0.5"
                        // gives 500.
                        objGL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["DEBIT"]);
                        objGL_VCHRDETAIL.VD_CR_REPCURR1 = 0;
                        objGL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["DEBIT"]);
                        objGL_VCHRDETAIL.VD_CR_REPCURR2 = 0;
                        objGL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["DEBIT"]);
                        objGL_VCHRDETAIL.VD_CR_REPCURR3 = 0;
                        objGL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["DEBIT"]);
                        objGL_VCHRDETAIL.VD_CR_REPCURR4 = 0;
                        objGL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["DEBIT"]);
                        objGL_VCHRDETAIL.VD_CR_REPCURR5 = 0;
                        objGL_VCHRDETAIL.VD_REF1 = null;
                        objGL_VCHRDETAIL.VD_REF2 = null;
                        objGL_VCHRDETAIL.VD_REF3 = null;
                        objGL_VCHRDETAIL.VD_SITE_CODE = site;
                        objGL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                        objGL_VCHRDETAIL.VD_PACKET_SENT = 0;
                        objGL_VCHRDETAIL.VD_ANALYSIS1 = ANAC_CODE;
                        objGL_VCHRDETAIL.VD_ANALYSIS2 = null;
                        objGL_VCHRDETAIL.VD_ANALYSIS3 = null;
                        objGL_VCHRDETAIL.VD_ANALYSIS4 = null;
                        objGL_VCHRDETAIL.VD_ANALYSIS5 = null;
                        objGL_VCHRDETAIL.VD_CUSTSUPP_CODE = null;
                        objGL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                        objGL_VCHRDETAIL.VD_REF_11 = null;
                        objGL_VCHRDETAIL.VD_REF_12 = null;
                        objGL_VCHRDETAIL.VD_REF_13 = null;
                        objGL_VCHRDETAIL.VD_YEAREND_TAG = "0";
                        objGL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                        objGL_VCHRDETAIL.VD_ISSUED = "";
                        objGL_VCHRDETAIL.VD_ISSUED_BY = "";

                        envelop.SetMaster(objGL_VCHRDETAIL);

                        // Debit rows go through the payee insert, while credit rows above use the
                        // bank insert.
                        i = vchr.InsertPayeeVchrDetail(envelop);

                        // The counter only advances for rows actually written, so skipped rows
                        // leave no gaps in numbering.
                        TransNo++;
                    }
                }

            }

            catch (Exception ex)
            {
                // As with the credit routine, a failure part-way leaves earlier rows written and
                // returns the last successful insert result.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return i;
        }

        /// <summary>
        /// Writes one credit line per positive WHT_AMT row of dtWht, numbered from NewTransNo, but
        /// only when the total of all WHT_AMT values is above zero.
        /// </summary>
        private int UpdateWHTDetail(string voucher_no, string chequee, DataTable dtCheque, DataTable dtWht)
        {

            decimal whtamt, chrgamt;
            // Both totals start at zero so that an empty table leaves the gate below closed.
            whtamt = 0; chrgamt = 0;
            int i = 0;
            try
            {
                // Created inside the try block, unlike the other methods, so a failure building
                // them is also reported through the label.
                var envelop = new Envelope();
                var gl_vchrMaster = GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                GL_VCHRDETAIL objGL_VCHRDETAIL = new GL_VCHRDETAIL();

                // A null dtWht throws here and is handled by the catch block, so nothing is
                // written for withholding.
                if (dtWht.Rows.Count > 0)
                {
                    foreach (DataRow row in dtWht.Rows)
                    {

                        // A DBNull WHT_AMT makes Convert.ToDecimal throw before any line is
                        // written.
                        whtamt = whtamt + Convert.ToDecimal(row["WHT_AMT"]);
                    }
                }
                else
                { whtamt = 0; }

                chrgamt = 0;


                // The gate uses the sum, not each row: rows of 100 and -150 total -50, so no line
                // is written, even for the positive row.
                if (whtamt > 0)
                {
                    foreach (DataRow dr in dtWht.Select())
                    {
                        // Within an open gate, zero and negative rows are still skipped one by
                        // one.
                        if (Convert.ToDecimal(dr["WHT_AMT"]) > 0)
                        {
                            string ANAC_CODE, ANAC2_CODE, ANAC3_CODE, ANAC4_CODE, ANAC5_CODE, CC_Code, SL_CODE;

                            // These codes are set to empty strings, not null as in the other
                            // methods, so withholding lines carry "" in the analysis, cost-centre
                            // and party fields.
                            ANAC_CODE = "";
                            ANAC2_CODE = "";
                            ANAC3_CODE = "";
                            ANAC4_CODE = "";
                            ANAC5_CODE = "";
                            CC_Code = "";
                            SL_CODE = "";

                            objGL_VCHRDETAIL.VD_CO_CODE = company;
                            objGL_VCHRDETAIL.VD_VCHR_TYPE = ((ControlItem)(ddlType.SelectedItem)).Text;
                            objGL_VCHRDETAIL.VD_YEAR = year;
                            objGL_VCHRDETAIL.VD_VCHR_PER = period;
                            objGL_VCHRDETAIL.VD_VCHR_NO = voucher_no;
                            // Continues the numbering used by the payee line, so running the payee
                            // routine first gives the withholding lines the following numbers.
                            objGL_VCHRDETAIL.VD_TRANS_NO = NewTransNo;
                            // Account and description are blank on withholding lines; nothing from
                            // dtWht supplies them.
                            objGL_VCHRDETAIL.VD_ACC_CODE = "";
                            objGL_VCHRDETAIL.VD_DT_HIJ = null;
                            objGL_VCHRDETAIL.VD_DESC = "";
                            objGL_VCHRDETAIL.VD_DESC_ARB = null;
                            objGL_VCHRDETAIL.VD_DR_AMT = 0;
                            // The row's withholding amount is written as the credit, with
                            // rate-times-amount in each reporting column below.
                            objGL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(dr["WHT_AMT"]);
                            objGL_VCHRDETAIL.VD_REF = string.Empty;
                            objGL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                            objGL_VCHRDETAIL.VD_RECON_TAG = "0";
                            objGL_VCHRDETAIL.VD_RECON_DT_HIJ = null;
                            objGL_VCHRDETAIL.VD_PST_TAG = "0";
                            objGL_VCHRDETAIL.VD_BANK_STNO = null;
                            objGL_VCHRDETAIL.VD_COSTCNTR_CODE = CC_Code;
                            objGL_VCHRDETAIL.VD_QUANTITY = 0;
                            objGL_VCHRDETAIL.VD_PARTY_CODE = SL_CODE;
                            objGL_VCHRDETAIL.VD_CREATEDBY = User;
                            objGL_VCHRDETAIL.VD_MODIFIEDBY = User;
                            objGL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                            objGL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                            objGL_VCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            objGL_VCHRDETAIL.VD_VERIFIED = "0";
                            objGL_VCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            objGL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                            objGL_VCHRDETAIL.VD_DR_REPCURR1 = 0;
                            // With WHT_AMT 50 and rate "3.75" the first reporting credit is
                            // 187.50.
                            objGL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            objGL_VCHRDETAIL.VD_DR_REPCURR2 = 0;
                            objGL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            objGL_VCHRDETAIL.VD_DR_REPCURR3 = 0;
                            objGL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            objGL_VCHRDETAIL.VD_DR_REPCURR4 = 0;
                            objGL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            objGL_VCHRDETAIL.VD_DR_REPCURR5 = 0;
                            objGL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            objGL_VCHRDETAIL.VD_REF1 = null;
                            objGL_VCHRDETAIL.VD_REF2 = null;
                            objGL_VCHRDETAIL.VD_REF3 = null;
                            objGL_VCHRDETAIL.VD_SITE_CODE = site;
                            objGL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                            objGL_VCHRDETAIL.VD_PACKET_SENT = 0;
                            objGL_VCHRDETAIL.VD_ANALYSIS1 = ANAC_CODE;
                            objGL_VCHRDETAIL.VD_ANALYSIS2 = ANAC2_CODE;
                            objGL_VCHRDETAIL.VD_ANALYSIS3 = ANAC3_CODE;
                            objGL_VCHRDETAIL.VD_ANALYSIS4 = ANAC4_CODE;
                            objGL_VCHRDETAIL.VD_ANALYSIS5 = ANAC5_CODE;
                            objGL_VCHRDETAIL.VD_CUSTSUPP_CODE = null;
                            objGL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                            objGL_VCHRDETAIL.VD_REF_11 = null;
                            objGL_VCHRDETAIL.VD_REF_12 = null;
                            objGL_VCHRDETAIL.VD_REF_13 = null;
                            objGL_VCHRDETAIL.VD_YEAREND_TAG = "0";
                            objGL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                            objGL_VCHRDETAIL.VD_ISSUED = "";
                            objGL_VCHRDETAIL.VD_ISSUED_BY = "";

                            envelop.SetMaster(objGL_VCHRDETAIL);

                            // Withholding lines use their own insert method; the result of the
                            // last one is returned.
                            i = vchr.InsertWHTVchrDetail(envelop);

                            // Advanced only after a successful insert, as with the other counters.
                            NewTransNo++;
                        }
                    }

                }


            }
             
            catch (Exception ex)
            {
                // Any failure, including a null table or an unparsable rate, ends the method here
                // and returns the last insert result or 0.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return i;
        }

        /// <summary>
        /// Writes the single balancing credit to the bank or cash account: total debits minus total
        /// credits minus total withholding, taken over all rows of both tables.
        /// </summary>
        private int InsertBankCreditDetail(string voucher_no, DataTable dtCheque,DataTable dtWht)
        {
            Envelope envelop = new Envelope(); 
            GL_VCHRDETAIL objGL_VCHRDETAIL = new GL_VCHRDETAIL();
            
            var gl_vchrMaster = GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int i = 0;
             // These three totals drive the amount below and start at zero so empty tables add
             // nothing.
             decimal whtamt, totaldebit, totalcredit;
             whtamt = 0;
              totaldebit = 0;
              totalcredit = 0;

            try
            {
                // dtWht has no null check here, so a null table throws and no bank line is
                // written, while a null dtCheque is treated as zero totals.
                if (dtWht.Rows.Count > 0)
                {
                    foreach (DataRow row in dtWht.Rows)
                    {
                        whtamt = whtamt + Convert.ToDecimal(row["WHT_AMT"]);
                    }
                }
                else
                { whtamt = 0; }

                // All rows are summed, including zero and negative ones the per-row routines skip,
                // and Rows also holds rows marked deleted, whose fields throw when read.
                if (dtCheque != null && dtCheque.Rows.Count > 0)
                {
                    foreach (DataRow row in dtCheque.Rows)
                    {
                        totaldebit = totaldebit + Convert.ToDecimal(row["DEBIT"]);
                        totalcredit = totalcredit + Convert.ToDecimal(row["CREDIT"]);
                    }
                }
                else
                {
                    totaldebit = 0;
                    totalcredit = 0;
                }

                    // Analysis, cost-centre and sub-ledger values come from the bank-side boxes
                    // (ANAB, CCB, SLB), with the same blank-to-null and hyphen-stripping rules as
                    // the payee line.
                    string ANAC_CODE, ANAC2_CODE, ANAC3_CODE, ANAC4_CODE, ANAC5_CODE, CC_Code, SL_CODE;



                    if (ANAB_CODE.Text == "")
                        ANAC_CODE = null;
                    else ANAC_CODE = ANAB_CODE.Text;

                    if (ANAB2_CODE.Text == "")
                        ANAC2_CODE = null;
                    else ANAC2_CODE = ANAB2_CODE.Text;

                    if (ANAB3_CODE.Text == "")
                        ANAC3_CODE = null;
                    else ANAC3_CODE = ANAB3_CODE.Text;

                    if (ANAB4_CODE.Text == "")
                        ANAC4_CODE = null;
                    else ANAC4_CODE = ANAB4_CODE.Text;

                    if (ANAB5_CODE.Text == "")
                        ANAC5_CODE = null;
                    else ANAC5_CODE = ANAB5_CODE.Text;

                    if (Regex.Replace(CCB_Code.Text, "[-]", String.Empty) == "")
                        CC_Code = null;
                    else CC_Code = Regex.Replace(CCB_Code.Text, "[-]", String.Empty);

                    if (SLB_CODE.Text == "")
                        SL_CODE = null;
                    else SL_CODE = SLB_CODE.Text;


                    objGL_VCHRDETAIL.VD_CO_CODE = company;
                    objGL_VCHRDETAIL.VD_VCHR_TYPE = ((ControlItem)(ddlType.SelectedItem)).Text;
                    objGL_VCHRDETAIL.VD_YEAR = year;
                    objGL_VCHRDETAIL.VD_VCHR_PER = period;
                    objGL_VCHRDETAIL.VD_VCHR_NO = voucher_no;
                    // Takes the next TransNo after the grid-row lines, so running it after them
                    // puts the bank line last in that numbering.
                    objGL_VCHRDETAIL.VD_TRANS_NO = TransNo;

                    // screenparameter "0" picks the bank account box and "1" the cash account box;
                    // for any other value neither branch runs and the account field keeps whatever
                    // a new GL_VCHRDETAIL starts with.
                    if (screenparameter == "0")
                    { objGL_VCHRDETAIL.VD_ACC_CODE = Regex.Replace(COAB_CODEBANK.Text, "[-]", String.Empty); }

                    if (screenparameter == "1")
                    { objGL_VCHRDETAIL.VD_ACC_CODE = Regex.Replace(COAB_CODECASH.Text, "[-]", String.Empty); }

                    objGL_VCHRDETAIL.VD_DT_HIJ = null;
                    objGL_VCHRDETAIL.VD_DESC = string.Empty;
                    objGL_VCHRDETAIL.VD_DESC_ARB = null;
                    objGL_VCHRDETAIL.VD_DR_AMT = 0;
                    // The added term is zero, so the credit is debits minus credits minus
                    // withholding: debits 1000, credits 200 and withholding 50 give 750, and
                    // whatever sign the net has is written unchanged.
                    objGL_VCHRDETAIL.VD_CR_AMT = totaldebit + Convert.ToDecimal(String.Format("{0:0.00}", 0)) - totalcredit - whtamt;
                    objGL_VCHRDETAIL.VD_REF = string.Empty;
                    objGL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                    objGL_VCHRDETAIL.VD_RECON_TAG = "0";
                    objGL_VCHRDETAIL.VD_RECON_DT_HIJ = null;
                    objGL_VCHRDETAIL.VD_PST_TAG = "0";
                    objGL_VCHRDETAIL.VD_BANK_STNO = null;
                    objGL_VCHRDETAIL.VD_COSTCNTR_CODE = CC_Code;
                    objGL_VCHRDETAIL.VD_QUANTITY = 0;
                    objGL_VCHRDETAIL.VD_PARTY_CODE = SL_CODE;
                    objGL_VCHRDETAIL.VD_CREATEDBY = User;
                    // Unlike the other lines, this one leaves modified-by as null and
                    // modified-when at DateTime.MinValue, marking it as never modified.
                    objGL_VCHRDETAIL.VD_MODIFIEDBY = null;
                    objGL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                    objGL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.MinValue;
                    objGL_VCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                    objGL_VCHRDETAIL.VD_VERIFIED = "0";
                    objGL_VCHRDETAIL.VD_CURR_CODE = ddlCurrency.SelectedValue;
                    objGL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                    objGL_VCHRDETAIL.VD_DR_REPCURR1 = 0;
                    // Each reporting credit is the rate times the same net: 750 at rate "3.75"
                    // gives 2812.50.
                    objGL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * (totaldebit + Convert.ToDecimal(String.Format("{0:0.00}", 0)) - totalcredit - whtamt);
                    objGL_VCHRDETAIL.VD_DR_REPCURR2 = 0;
                    objGL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * (totaldebit + Convert.ToDecimal(String.Format("{0:0.00}", 0)) - totalcredit - whtamt);
                    objGL_VCHRDETAIL.VD_DR_REPCURR3 = 0;
                    objGL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * (totaldebit + Convert.ToDecimal(String.Format("{0:0.00}", 0)) - totalcredit - whtamt);
                    objGL_VCHRDETAIL.VD_DR_REPCURR4 = 0;
                    objGL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * (totaldebit + Convert.ToDecimal(String.Format("{0:0.00}", 0)) - totalcredit - whtamt);
                    objGL_VCHRDETAIL.VD_DR_REPCURR5 = 0;
                    objGL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * (totaldebit + Convert.ToDecimal(String.Format("{0:0.00}", 0)) - totalcredit - whtamt);
                    objGL_VCHRDETAIL.VD_REF1 = null;
                    objGL_VCHRDETAIL.VD_REF2 = null;
                    objGL_VCHRDETAIL.VD_REF3 = null;
                    objGL_VCHRDETAIL.VD_SITE_CODE = site;
                    objGL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                    objGL_VCHRDETAIL.VD_PACKET_SENT = 0;
                    objGL_VCHRDETAIL.VD_ANALYSIS1 = ANAC_CODE;
                    objGL_VCHRDETAIL.VD_ANALYSIS2 = ANAC2_CODE;
                    objGL_VCHRDETAIL.VD_ANALYSIS3 = ANAC3_CODE;
                    objGL_VCHRDETAIL.VD_ANALYSIS4 = ANAC4_CODE;
                    objGL_VCHRDETAIL.VD_ANALYSIS5 = ANAC5_CODE;
                    objGL_VCHRDETAIL.VD_CUSTSUPP_CODE = null;
                    objGL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                    objGL_VCHRDETAIL.VD_REF_11 = null;
                    objGL_VCHRDETAIL.VD_REF_12 = null;
                    objGL_VCHRDETAIL.VD_REF_13 = null;
                    objGL_VCHRDETAIL.VD_YEAREND_TAG = "0";
                    objGL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                    objGL_VCHRDETAIL.VD_ISSUED = "";
                    objGL_VCHRDETAIL.VD_ISSUED_BY = "";

                    envelop.SetMaster(objGL_VCHRDETAIL);

                    // Goes through the bank insert, like the grid credit rows.
                    i = vchr.InsertBankVchrDetail(envelop);

                    // With TransNo at 7 after two credit rows, this line takes 7 and leaves 8.
                    TransNo++;

            }
                
            catch (Exception ex)
            {
                // A failure here leaves the lines written by the other methods in place; this
                // method only reports it and returns 0.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            // The result is the insert's return value, or 0 when any step before it threw.
            return i;
        }   
    }
}
