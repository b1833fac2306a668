/*
 * Builds and writes the general-ledger detail lines for a cash or bank payment voucher, and
 * records which selected credit entries the payment knocks off. Each insert method fills a
 * GL_VCHRDETAIL object from page controls, or from rows of a cheque DataTable, and passes it to
 * `vchr` through an envelope. Payee methods post debits and bank methods post credits. Every
 * method shares the page-level `TransNo` counter and raises it by one after each insert, so the
 * order in which callers run these methods sets the transaction numbers on the voucher. The
 * knock-off path reads the page's `_dsSelectedCdt` dataset. It first updates the set-off amount on
 * each target credit line, then writes one tracking row per target that links it back to this
 * voucher. Every method catches its own exceptions, logs them, and shows the message in `lblError`
 * rather than rethrowing.
 */
using System;
using System.Data;
using iSherp_Core;
using System.Linq;
using GLDataLayer;
using GLDataLayer.Classes;
using System.Transactions;
using System.Data.SqlClient;
using iSherp_Core.Classes;
using GLSetup;
using System.Web.Services;
using System.Web.UI.WebControls;
using alroRex;
using iSherp_Core.Schema_Classes;
using CrystalDecisions.Shared;
using System.Web.UI;
using Telerik.Web.UI;
using System.Text.RegularExpressions;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        #region "PAYEE"
        /// <summary>
        /// Writes a single payee detail line whose description is the payee text and whose account
        /// and amounts are all empty or zero. The line takes the analysis, cost-center and
        /// sub-ledger codes from the payee-side (ANAP/CCP/SLP) controls. It returns what
        /// `vchr.InsertPayeeVchrDetail` returned. It returns 0 if anything throws before or during
        /// the insert.
        /// </summary>
        private int InsertPayeeDebitDetail(String voucher_no, System.Data.DataTable dtCheque, decimal chq)//Payee
        {
            IEnvelope IGlDetailEnvelope = new Envelope();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            iSherp_Core.Schema_Classes.GL_VCHRDETAIL GlDetailObj = new iSherp_Core.Schema_Classes.GL_VCHRDETAIL();
            // Stays 0 unless the insert call completes, so a caller can tell a failed or skipped
            // insert from a result the data layer returned.
            int intResult = 0;
            try
            {
                // Each blank optional code is turned into null rather than an empty string, so the
                // detail column is stored as null when the user left the field empty.
                string analysis1;
                if (ANAP_CODE.Text == "")

                    analysis1 = null;

                else

                    analysis1 = ANAP_CODE.Text;


                string analysis2;

                if (ANAP2_CODE.Text == "")

                    analysis2 = null;

                else
                    analysis2 = ANAP2_CODE.Text;



                string analysis3;

                if (ANAP3_CODE.Text == "")

                    analysis3 = null;

                else
                    analysis3 = ANAP3_CODE.Text;




                string analysis4;

                if (ANAP4_CODE.Text == "")

                    analysis4 = null;

                else

                    analysis4 = ANAP4_CODE.Text;


                string analysis5;

                if (ANAP5_CODE.Text == "")

                    analysis5 = null;

                else

                    analysis5 = ANAP5_CODE.Text;



                string costcenter;

                // Hyphens are stripped from the cost-center code before the blank test. A code
                // made only of hyphens, such as "--", therefore counts as blank and becomes null,
                // and "10-20" is stored as "1020".
                if (Regex.Replace(CCP_CODE.Text, @"[-]", string.Empty) == "")

                    costcenter = null;

                else

                    costcenter = Regex.Replace(CCP_CODE.Text, @"[-]", string.Empty);



                string subleadger;

                if (SLP_CODE.Text == "")

                    subleadger = null;

                else

                    subleadger = SLP_CODE.Text;


                {
                    // Company, year, period and site come from page-level state, and the voucher
                    // type is the text of the selected type item. This keeps the payee line under
                    // the same voucher key as the bank lines written by the other methods.
                    GlDetailObj.VD_CO_CODE = company;
                    GlDetailObj.VD_VCHR_TYPE = ((ControlItem)ddlType.SelectedItem).Text;
                    GlDetailObj.VD_YEAR = year;
                    GlDetailObj.VD_VCHR_PER = period;
                    GlDetailObj.VD_VCHR_NO = voucher_no;
                    GlDetailObj.VD_TRANS_NO = TransNo;
                    GlDetailObj.VD_ACC_CODE = string.Empty;
                    GlDetailObj.VD_DT_HIJ = null;
                    GlDetailObj.VD_DESC = txtPayee.Text;  // CHEQUE PAYEE
                    GlDetailObj.VD_DESC_ARB = null;
                    GlDetailObj.VD_DR_AMT = 0;
                    GlDetailObj.VD_CR_AMT = 0;
                    GlDetailObj.VD_REF = string.Empty;
                    GlDetailObj.VD_AMT_SETOFF = 0;
                    GlDetailObj.VD_RECON_TAG = "0";
                    GlDetailObj.VD_RECON_DT_HIJ = null;
                    GlDetailObj.VD_PST_TAG = "0";
                    GlDetailObj.VD_BANK_STNO = null;
                    GlDetailObj.VD_COSTCNTR_CODE = costcenter;
                    GlDetailObj.VD_QUANTITY = 0;
                    GlDetailObj.VD_PARTY_CODE = subleadger;
                    GlDetailObj.VD_CREATEDBY = this.User;
                    GlDetailObj.VD_MODIFIEDBY = null;
                    GlDetailObj.VD_CREATEDWHEN = DateTime.Now;
                    // DateTime.MinValue and "0" tags act as the "not yet modified / not posted /
                    // not reconciled / not verified" defaults. Every insert method in this file
                    // uses the same defaults.
                    GlDetailObj.VD_MODIFIEDWHEN = DateTime.MinValue;
                    GlDetailObj.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                    GlDetailObj.VD_VERIFIED = "0";
                    GlDetailObj.VD_CURR_CODE = ddlCurrency.SelectedValue;
                    GlDetailObj.VD_FCTRANS_TAG = "0";
                    // The multiplier formats 0 as "0.00" and parses it back to 0, so each
                    // reporting-currency debit comes out as 0 whatever the rate is. Each rate text
                    // box is still parsed, however. A non-numeric rate throws a FormatException,
                    // which the catch block below reports, and then no line is inserted.
                    GlDetailObj.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(string.Format("{0:0.00}", 0));
                    GlDetailObj.VD_CR_REPCURR1 = 0;
                    GlDetailObj.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(string.Format("{0:0.00}", 0));
                    GlDetailObj.VD_CR_REPCURR2 = 0;
                    GlDetailObj.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(string.Format("{0:0.00}", 0));
                    GlDetailObj.VD_CR_REPCURR3 = 0;
                    GlDetailObj.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(string.Format("{0:0.00}", 0));
                    GlDetailObj.VD_CR_REPCURR4 = 0;
                    GlDetailObj.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(string.Format("{0:0.00}", 0));
                    GlDetailObj.VD_CR_REPCURR5 = 0;
                    GlDetailObj.VD_REF1 = null;
                    GlDetailObj.VD_REF2 = null;
                    GlDetailObj.VD_REF3 = null;
                    GlDetailObj.VD_SITE_CODE = site;
                    GlDetailObj.VD_PACKET_RECVD = 0;
                    GlDetailObj.VD_PACKET_SENT = 0;
                    GlDetailObj.VD_ANALYSIS1 = analysis1;
                    GlDetailObj.VD_ANALYSIS2 = analysis2;
                    GlDetailObj.VD_ANALYSIS3 = analysis3;
                    GlDetailObj.VD_ANALYSIS4 = analysis4;
                    GlDetailObj.VD_ANALYSIS5 = analysis5;
                    GlDetailObj.VD_CUSTSUPP_CODE = null;
                    GlDetailObj.VD_CUSTSUPP_TYPE = null;
                    GlDetailObj.VD_REF_11 = null;
                    GlDetailObj.VD_REF_12 = null;
                    GlDetailObj.VD_REF_13 = null;
                    GlDetailObj.VD_YEAREND_TAG = "0";
                    GlDetailObj.VD_FIN_EFFECT = "1";
                    GlDetailObj.VD_ISSUED = "";
                    GlDetailObj.VD_ISSUED_BY = "";

                    // The object is handed over only after every field is set. TransNo goes up
                    // only after the insert call returns, so an insert that throws leaves the
                    // counter unchanged.
                    IGlDetailEnvelope.SetMaster(GlDetailObj);
                    intResult = vchr.InsertPayeeVchrDetail(IGlDetailEnvelope);
                    TransNo++;
                }


            }
            catch (Exception ex)
            {
                // Errors are logged and shown on the page rather than rethrown. The caller gets 0
                // back and must check it if it has to stop a multi-step save.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return intResult;
        }

        /// <summary>
        /// For each credit line the user selected for knock-off, this sends the knock-off amount
        /// and the line's current set-off amount to `vchr.UpdateCreditSetOff`. It then calls
        /// InsertTrackKnockOff once to record the links. `chqvoucherno`, `TransN` and `chq` are
        /// passed through unchanged to the tracking insert. Nothing happens when the dataset is
        /// null or its first table is empty.
        /// </summary>
        private void UpdateCreditKnockOffSetOffAmt(string chqvoucherno, int TransN, decimal chq)
        {
            try
            {
                int intResult = 0;

                // This null and empty check also guards InsertTrackKnockOff, which reads the same
                // dataset without checking for null.
                if (this._dsSelectedCdt != null)
                {
                    if (this._dsSelectedCdt.Tables[0].Rows.Count > 0)
                    {
                        decimal knockOffAmt, trans_no, creditSetoffAmt;
                        string account_code, companyfrom, deptfrom, credit_code, vchr_type, vchr_no, year;
                        int period;

                        // The first table of `_dsSelectedCdt` must have columns KNOCK_OFF,
                        // VD_ACC_CODE, VD_CO_CODE, VD_ST_CODEFR, VD_CR_CODE, VD_AMT_SETOFF,
                        // VD_TRANS_NO, VD_VCHR_TYPE, VD_VCHR_NO, VD_YEAR and VD_VCHR_PER. A
                        // missing column or a DBNull in a converted numeric column throws, and the
                        // catch ends the loop at that row.
                        foreach (DataRow dr in this._dsSelectedCdt.Tables[0].Rows)
                        {
                            knockOffAmt = Convert.ToDecimal(dr["KNOCK_OFF"]);
                            account_code = dr["VD_ACC_CODE"].ToString();
                            companyfrom = dr["VD_CO_CODE"].ToString();
                            deptfrom = dr["VD_ST_CODEFR"].ToString();
                            credit_code = dr["VD_CR_CODE"].ToString();
                            // The existing set-off and the new knock-off amount are passed
                            // separately. The data layer receives both and works out the new
                            // set-off for the target line identified by year, period, company,
                            // site, type, number and transaction number.
                            creditSetoffAmt = Convert.ToDecimal(dr["VD_AMT_SETOFF"]);
                            trans_no = System.Convert.ToDecimal(dr["VD_TRANS_NO"]);
                            vchr_type = dr["VD_VCHR_TYPE"].ToString();
                            vchr_no = dr["VD_VCHR_NO"].ToString();
                            year = dr["VD_YEAR"].ToString();
                            period = System.Convert.ToInt32(dr["VD_VCHR_PER"]);

                            // Only the result of the last update is kept in intResult, and it is
                            // not checked, so a failed update does not stop the loop.
                            intResult = vchr.UpdateCreditSetOff(year, period, companyfrom, deptfrom, vchr_type, vchr_no, trans_no, credit_code, knockOffAmt, creditSetoffAmt);
                        }
                        // This runs after all set-off updates and only when at least one row
                        // exists. An exception in any update skips it, so no tracking rows are
                        // written for that save.
                        InsertTrackKnockOff(chqvoucherno, TransN, chq);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Writes one GL_TRACKKNOCKOFF row for each selected credit line. Each row links the
        /// source, which is this cheque voucher and transaction in the current company, year and
        /// period, to the target credit line, and records the knocked-off amount and the cheque
        /// number. It expects `_dsSelectedCdt` to be non-null. The caller shown above checks this
        /// first.
        /// </summary>
        private void InsertTrackKnockOff(string chqvoucherno, int transno, decimal chq)
        {
            try
            {
                IEnvelope IGlDetailEnvelope = new Envelope();
                iSherpDbContext.GetSchemaObject("GL_TRACKKNOCKOFF");
                GL_TRACKKNOCKOFF GlDetailObj = new GL_TRACKKNOCKOFF();
                int intResult = 0;

                // This reads the page-level selection directly, so it must hold the same rows that
                // UpdateCreditKnockOffSetOffAmt has just processed.
                DataSet _ds = this._dsSelectedCdt;
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    decimal maxSerNo;
                    DataRow[] foundRow;
                    // Select() with no filter returns every row in table order, so one tracking
                    // row is written per selected credit line.
                    foundRow = _ds.Tables[0].Select();
                    foreach (DataRow dr in foundRow)
                    {
                        // The next serial number is looked up for each row from the source voucher
                        // key together with that row's target key. The serial therefore counts
                        // links between this particular source and target pair.
                        maxSerNo = vchr.GetMaxSerialNo(company, year, period, ((ControlItem)ddlType.SelectedItem).Text, chqvoucherno, transno,
                              dr["VD_YEAR"].ToString(), Convert.ToInt32(dr["VD_VCHR_PER"]),
                              dr["VD_VCHR_TYPE"].ToString(), dr["VD_VCHR_NO"].ToString(), Convert.ToDecimal(dr["VD_TRANS_NO"]));

                        // The same GL_TRACKKNOCKOFF object is refilled on every pass, and each
                        // field is set again for the current row.
                        GlDetailObj.TK_CO_CODE = company;
                        GlDetailObj.TK_YEAR_SRC = year;
                        GlDetailObj.TK_PERIOD_SRC = period;
                        GlDetailObj.TK_VCHRTYPE_SRC = ((ControlItem)ddlType.SelectedItem).Text;
                        GlDetailObj.TK_VCHRNO_SRC = chqvoucherno;
                        GlDetailObj.TK_TRANSNO_SRC = transno;

                        // The target fields copy the credit line's own year, period, type, number
                        // and transaction number, the same key used for its set-off update.
                        GlDetailObj.TK_YEAR_TGT = dr["VD_YEAR"].ToString();
                        GlDetailObj.TK_PERIOD_TGT = Convert.ToInt32(dr["VD_VCHR_PER"]);
                        GlDetailObj.TK_VCHRTYPE_TGT = dr["VD_VCHR_TYPE"].ToString();
                        GlDetailObj.TK_VCHRNO_TGT = dr["VD_VCHR_NO"].ToString();
                        GlDetailObj.TK_TRANSNO_TGT = Convert.ToDecimal(dr["VD_TRANS_NO"]);

                        // The tracked amount is the KNOCK_OFF value for this row, the same amount
                        // sent to UpdateCreditSetOff.
                        GlDetailObj.TK_AMOUNT = Convert.ToDecimal(dr["KNOCK_OFF"]);
                        GlDetailObj.TK_ACC_CODE = string.Empty;
                        GlDetailObj.TK_CREATEDBY = this.User;
                        GlDetailObj.TK_MODIFIEDBY = null;
                        GlDetailObj.TK_CREATEDWHEN = DateTime.Now;
                        GlDetailObj.TK_MODIFIEDWHEN = DateTime.MinValue;
                        GlDetailObj.TK_CHQ_YEAR = year;

                        // The bank code comes from the bank account control when `screenparameter`
                        // is "0" and from the cash account control when it is "1", with hyphens
                        // removed. For any other value TK_BANK_CODE is not assigned here.
                        if (screenparameter == "0")
                        {
                            GlDetailObj.TK_BANK_CODE = Regex.Replace(COAB_CODEBANK.Text, @"[-]", string.Empty);
                        }
                        else if (screenparameter == "1")
                        {
                            GlDetailObj.TK_BANK_CODE = Regex.Replace(COAB_CODECASH.Text, @"[-]", string.Empty);
                        }

                        // TK_CHQ_YEAR and TK_CHQ_VCHR_TYPE repeat the source year and voucher
                        // type, so the cheque is identified by year, type, bank code and this
                        // number.
                        GlDetailObj.TK_CHQ_NO = chq;
                        GlDetailObj.TK_TYPE = "1";
                        GlDetailObj.TK_SITECODE_TGT = dr["VD_ST_CODEFR"].ToString();
                        GlDetailObj.TK_SITECODE_SRC = site;
                        // For example, if GetMaxSerialNo returns 2 for this source and target
                        // pair, the new row gets serial 3.
                        GlDetailObj.TK_SER_NO = (maxSerNo + 1);
                        GlDetailObj.TK_PST_TAG = "0";
                        GlDetailObj.TK_CHQ_VCHR_TYPE = ((ControlItem)ddlType.SelectedItem).Text;
                        GlDetailObj.TK_KNOPEN_TAG_SRC = "0";
                        GlDetailObj.TK_KNOPEN_TAG_TGT = "0";
                        IGlDetailEnvelope.SetMaster(GlDetailObj);
                        // The insert result is not checked. A failure that raises an exception
                        // stops the remaining rows through the catch, while a failure reported
                        // only by the return value does not.
                        intResult = vchr.InsertTrackKnockOff(IGlDetailEnvelope);
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are reported the same way as in the other methods in this file.
                // Tracking rows already inserted for earlier rows are not removed here.
                ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }

        }

        #endregion


        #region "BANK"
        /// <summary>
        /// Writes one credit line to the bank or cash account for each row of `dtCheque`. The
        /// amount is the row's DEBIT value less that row's withholding tax. It returns the result
        /// of the last insert, or 0 when `dtCheque` is null, empty, or an exception occurred before
        /// any insert finished.
        /// </summary>
        private int InsertBankCreditMultiDetail(string voucher_no, System.Data.DataTable dtCheque, System.Data.DataTable dtWht)//Bank
        {
            IEnvelope IGlDetailEnvelope = new Envelope();
            iSherp_Core.Schema_Classes.GL_VCHRDETAIL GlDetailObj = new iSherp_Core.Schema_Classes.GL_VCHRDETAIL();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int intResult = 0;
            // This is declared outside the loop but set on every pass, so a row never inherits the
            // previous row's tax amount.
            decimal whtAmount = 0;

            try
            {
                if (dtCheque != null)
                {
                    // The bank-side analysis, cost-center and sub-ledger codes are read once
                    // before the loop, so every credit line in this call gets the same values.
                    string analysis1;

                    if (ANAB_CODE.Text == "")

                        analysis1 = null;

                    else

                        analysis1 = ANAB_CODE.Text;


                    string analysis2;

                    if (ANAB2_CODE.Text == "")

                        analysis2 = null;

                    else

                        analysis2 = ANAB2_CODE.Text;


                    string analysis3;

                    if (ANAB3_CODE.Text == "")

                        analysis3 = null;

                    else

                        analysis3 = ANAB3_CODE.Text;


                    string analysis4;

                    if (ANAB4_CODE.Text == "")

                        analysis4 = null;

                    else

                        analysis4 = ANAB4_CODE.Text;


                    string analysis5;

                    if (ANAB5_CODE.Text == "")

                        analysis5 = null;

                    else

                        analysis5 = ANAB5_CODE.Text;



                    string costcenter;

                    if (Regex.Replace(CCB_Code.Text, @"[-]", string.Empty) == "")

                        costcenter = null;

                    else

                        costcenter = Regex.Replace(CCB_Code.Text, @"[-]", string.Empty);



                    string subleadger;

                    if (SLB_CODE.Text == "")

                        subleadger = null;

                    else

                        subleadger = SLB_CODE.Text;



                    // Rows are visited in table order. Each insert takes the current TransNo, so
                    // the lines are numbered consecutively in this order.
                    foreach (DataRow dr in dtCheque.Select())
                    {
                        // The row's position in `dtCheque` is used to pick the withholding-tax row
                        // at the same position in `dtWht`. The two tables must be in the same row
                        // order.
                        int rownum = dtCheque.Rows.IndexOf(dr);

                        RadTab whtButton = rdStrip.FindTabByText("Withholding Tax");
                        RadTab stspButton = rdStrip.FindTabByText("STSP");
                        // Withholding tax is subtracted only when the "Withholding Tax" tab is
                        // enabled and `dtWht` has rows. In all other cases the full DEBIT amount
                        // is credited.
                        if (whtButton.Enabled == true)
                        {
                            //PART FOR SC
                            if (dtWht.Rows.Count > 0)
                            {
                                // This assumes `dtWht` has at least as many rows as `dtCheque`.
                                // With fewer rows the indexer throws, and the catch stops the loop
                                // after the lines already inserted.
                                whtAmount = Convert.ToDecimal(dtWht.Rows[rownum]["WHT_AMT"]);
                            }
                            else
                            {
                                whtAmount = 0;
                            }
                        }
                        else
                        {
                            whtAmount = 0;
                        }

                        GlDetailObj.VD_CO_CODE = company;
                        GlDetailObj.VD_VCHR_TYPE = ((ControlItem)ddlType.SelectedItem).Text;
                        GlDetailObj.VD_YEAR = year;
                        GlDetailObj.VD_VCHR_PER = period;
                        GlDetailObj.VD_VCHR_NO = voucher_no;
                        GlDetailObj.VD_TRANS_NO = TransNo;
                        // The credited account is the bank account when `screenparameter` is "0"
                        // and the cash account when it is "1", with hyphens stripped. For other
                        // values VD_ACC_CODE is not set here, so it keeps whatever the reused
                        // object last held.
                        if (screenparameter == "0")
                        {
                            GlDetailObj.VD_ACC_CODE = Regex.Replace(COAB_CODEBANK.Text, @"[-]", string.Empty);
                        }
                        else if (screenparameter == "1")
                        {
                            GlDetailObj.VD_ACC_CODE = Regex.Replace(COAB_CODECASH.Text, @"[-]", string.Empty);
                        }
                        GlDetailObj.VD_DT_HIJ = null;
                        GlDetailObj.VD_DESC = string.Empty;
                        GlDetailObj.VD_DESC_ARB = null;
                        GlDetailObj.VD_DR_AMT = 0;
                        // The cheque row's DEBIT, which is the payee side, becomes the bank credit
                        // net of tax. For example, DEBIT 1000 with WHT_AMT 50 gives VD_CR_AMT 950.
                        GlDetailObj.VD_CR_AMT = Convert.ToDecimal(dr["DEBIT"].ToString()) - whtAmount;
                        GlDetailObj.VD_REF = string.Empty;
                        GlDetailObj.VD_AMT_SETOFF = 0;
                        GlDetailObj.VD_RECON_TAG = "0";
                        GlDetailObj.VD_RECON_DT_HIJ = null;
                        GlDetailObj.VD_PST_TAG = "0";
                        GlDetailObj.VD_BANK_STNO = null;
                        GlDetailObj.VD_COSTCNTR_CODE = costcenter;
                        GlDetailObj.VD_QUANTITY = 0;
                        GlDetailObj.VD_PARTY_CODE = subleadger;
                        GlDetailObj.VD_CREATEDBY = User;
                        GlDetailObj.VD_MODIFIEDBY = null;
                        GlDetailObj.VD_CREATEDWHEN = DateTime.Now;
                        GlDetailObj.VD_MODIFIEDWHEN = DateTime.MinValue;
                        GlDetailObj.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                        GlDetailObj.VD_VERIFIED = "0";
                        GlDetailObj.VD_CURR_CODE = ddlCurrency.SelectedValue;
                        GlDetailObj.VD_FCTRANS_TAG = "0";
                        GlDetailObj.VD_DR_REPCURR1 = 0;
                        // Each reporting-currency credit is the rate in its text box times the
                        // same net amount. For example, a rate of 0.25 and a net amount of 950
                        // give 237.5.
                        GlDetailObj.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * (Convert.ToDecimal(dr["DEBIT"].ToString()) - whtAmount);
                        GlDetailObj.VD_DR_REPCURR2 = 0;
                        GlDetailObj.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * (Convert.ToDecimal(dr["DEBIT"].ToString()) - whtAmount);
                        GlDetailObj.VD_DR_REPCURR3 = 0;
                        GlDetailObj.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * (Convert.ToDecimal(dr["DEBIT"].ToString()) - whtAmount);
                        GlDetailObj.VD_DR_REPCURR4 = 0;
                        GlDetailObj.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * (Convert.ToDecimal(dr["DEBIT"].ToString()) - whtAmount);
                        GlDetailObj.VD_DR_REPCURR5 = 0;
                        GlDetailObj.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * (Convert.ToDecimal(dr["DEBIT"].ToString()) - whtAmount);
                        GlDetailObj.VD_REF1 = null;
                        GlDetailObj.VD_REF2 = null;
                        GlDetailObj.VD_REF3 = null;
                        GlDetailObj.VD_SITE_CODE = site;
                        GlDetailObj.VD_PACKET_RECVD = 0;
                        GlDetailObj.VD_PACKET_SENT = 0;
                        GlDetailObj.VD_ANALYSIS1 = analysis1;
                        GlDetailObj.VD_ANALYSIS2 = analysis2;
                        GlDetailObj.VD_ANALYSIS3 = analysis3;
                        GlDetailObj.VD_ANALYSIS4 = analysis4;
                        GlDetailObj.VD_ANALYSIS5 = analysis5;
                        GlDetailObj.VD_CUSTSUPP_CODE = null;
                        GlDetailObj.VD_CUSTSUPP_TYPE = null;
                        GlDetailObj.VD_REF_11 = null;
                        GlDetailObj.VD_REF_12 = null;
                        GlDetailObj.VD_REF_13 = null;
                        GlDetailObj.VD_YEAREND_TAG = "0";
                        GlDetailObj.VD_FIN_EFFECT = "1";
                        GlDetailObj.VD_ISSUED = "";
                        GlDetailObj.VD_ISSUED_BY = "";

                        // The envelope and GlDetailObj are created once and reused for every row.
                        // SetMaster is called again on each pass with the refilled object.
                        IGlDetailEnvelope.SetMaster(GlDetailObj);
                        intResult = vchr.InsertBankVchrDetail(IGlDetailEnvelope);
                        // The counter is raised only after a successful return, so rows skipped by
                        // an exception do not use up transaction numbers.
                        TransNo++;
                    }
                }

            }
            catch (Exception ex)
            {
                // A failure part-way through leaves the earlier rows inserted and TransNo advanced
                // past them. Only the message is shown to the user.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            // Only the result of the last inserted row is returned. Earlier results are
            // overwritten.
            return intResult;
        }

        /// <summary>
        /// Writes one payee debit line for each row of `dtCheque`, taking the account, title,
        /// amount, cost center, sub-ledger and first analysis code from the row itself rather than
        /// from page controls. It returns the result of the last insert, or 0 when the table is
        /// null or empty or an insert throws before any succeeds.
        /// </summary>
        private int InsertPayeeDebitMultiDetail(string voucher_no, System.Data.DataTable dtCheque)//Payee
        {
            IEnvelope IGlDetailEnvelope = new Envelope();
            iSherp_Core.Schema_Classes.GL_VCHRDETAIL GlDetailObj = new iSherp_Core.Schema_Classes.GL_VCHRDETAIL();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int intResult = 0;
            try
            {
                if (dtCheque != null)
                {
                    {
                        // Every row is posted, including rows whose DEBIT is 0. There is no amount
                        // filter here, unlike InsertBank_CreditDetails.
                        foreach (DataRow dr in dtCheque.Select())
                        {
                            string analysis1;

                            // The first analysis field takes the row's own BGT_ANALYSIS value. A
                            // blank value is stored as null.
                            if (dr["BGT_ANALYSIS"].ToString() == "")

                                analysis1 = null;

                            else

                                analysis1 = dr["BGT_ANALYSIS"].ToString();





                            string costcenter;

                            // As with the page-level cost center, hyphens are removed first, so a
                            // row value of "--" or an empty string is stored as null.
                            if (Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), @"[-]", string.Empty) == "")

                                costcenter = null;

                            else

                                costcenter = Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), @"[-]", string.Empty);



                            string subleadger;

                            if (dr["SUB_LEDGER"].ToString() == "")

                                subleadger = null;

                            else

                                subleadger = dr["SUB_LEDGER"].ToString();

                            GlDetailObj.VD_CO_CODE = company;
                            GlDetailObj.VD_VCHR_TYPE = ((ControlItem)ddlType.SelectedItem).Text;
                            GlDetailObj.VD_YEAR = year;
                            GlDetailObj.VD_VCHR_PER = period;
                            GlDetailObj.VD_VCHR_NO = voucher_no;
                            GlDetailObj.VD_TRANS_NO = TransNo;
                            // Account codes are stored without hyphens. For example, "1-01-002" is
                            // written as "101002".
                            GlDetailObj.VD_ACC_CODE = Regex.Replace(dr["CA_ACC_CODE"].ToString(), @"[-]", string.Empty);
                            GlDetailObj.VD_DT_HIJ = null;
                            GlDetailObj.VD_DESC = dr["CA_TITLE"].ToString();
                            GlDetailObj.VD_DESC_ARB = null;
                            // Convert.ToDecimal on the raw cell throws for DBNull or non-numeric
                            // text. The catch then stops the loop at that row.
                            GlDetailObj.VD_DR_AMT = Convert.ToDecimal(dr["DEBIT"]);
                            GlDetailObj.VD_CR_AMT = 0;
                            GlDetailObj.VD_REF = string.Empty;
                            GlDetailObj.VD_AMT_SETOFF = 0;
                            GlDetailObj.VD_RECON_TAG = "0";
                            GlDetailObj.VD_RECON_DT_HIJ = null;
                            GlDetailObj.VD_PST_TAG = "0";
                            GlDetailObj.VD_BANK_STNO = null;
                            GlDetailObj.VD_COSTCNTR_CODE = costcenter;
                            GlDetailObj.VD_QUANTITY = 0;
                            GlDetailObj.VD_PARTY_CODE = subleadger;
                            GlDetailObj.VD_CREATEDBY = User;
                            GlDetailObj.VD_MODIFIEDBY = null;
                            GlDetailObj.VD_CREATEDWHEN = DateTime.Now;
                            GlDetailObj.VD_MODIFIEDWHEN = DateTime.MinValue;
                            GlDetailObj.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            GlDetailObj.VD_VERIFIED = "0";
                            GlDetailObj.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            GlDetailObj.VD_FCTRANS_TAG = "0";
                            // Each reporting-currency debit is the rate in its text box times the
                            // row's DEBIT. For example, a rate of 2 and a DEBIT of 150 give 300,
                            // and the matching credit is 0.
                            GlDetailObj.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            GlDetailObj.VD_CR_REPCURR1 = 0;
                            GlDetailObj.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            GlDetailObj.VD_CR_REPCURR2 = 0;
                            GlDetailObj.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            GlDetailObj.VD_CR_REPCURR3 = 0;
                            GlDetailObj.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            GlDetailObj.VD_CR_REPCURR4 = 0;
                            GlDetailObj.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            GlDetailObj.VD_CR_REPCURR5 = 0;
                            GlDetailObj.VD_REF1 = null;
                            GlDetailObj.VD_REF2 = null;
                            GlDetailObj.VD_REF3 = null;
                            GlDetailObj.VD_SITE_CODE = site;
                            GlDetailObj.VD_PACKET_RECVD = 0;
                            GlDetailObj.VD_PACKET_SENT = 0;
                            GlDetailObj.VD_ANALYSIS1 = analysis1;
                            // Only the first analysis code is taken from the row. Codes 2 to 5 are
                            // stored as null on these lines.
                            GlDetailObj.VD_ANALYSIS2 = null;
                            GlDetailObj.VD_ANALYSIS3 = null;
                            GlDetailObj.VD_ANALYSIS4 = null;
                            GlDetailObj.VD_ANALYSIS5 = null;
                            GlDetailObj.VD_CUSTSUPP_CODE = null;
                            GlDetailObj.VD_CUSTSUPP_TYPE = null;
                            GlDetailObj.VD_REF_11 = null;
                            GlDetailObj.VD_REF_12 = null;
                            GlDetailObj.VD_REF_13 = null;
                            GlDetailObj.VD_YEAREND_TAG = "0";
                            GlDetailObj.VD_FIN_EFFECT = "1";
                            GlDetailObj.VD_ISSUED = "";
                            GlDetailObj.VD_ISSUED_BY = "";

                            IGlDetailEnvelope.SetMaster(GlDetailObj);
                            intResult = vchr.InsertPayeeVchrDetail(IGlDetailEnvelope);
                            // Each posted row consumes one transaction number, in the order
                            // Select() returns the rows.
                            TransNo++;
                        }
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
            return intResult;
        }

        /// <summary>
        /// Writes a credit line for each `dtCheque` row whose CREDIT is above zero, using the row's
        /// own account, title, cost center, sub-ledger and first analysis code. It returns the
        /// result of the last insert, or 0 when no row qualifies, the table is null, or an
        /// exception occurs first.
        /// </summary>
        private int InsertBank_CreditDetails(string voucher_no, System.Data.DataTable dtCheque)//Bank
        {
            IEnvelope IGlDetailEnvelope = new Envelope();
            iSherp_Core.Schema_Classes.GL_VCHRDETAIL GlDetailObj = new iSherp_Core.Schema_Classes.GL_VCHRDETAIL();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int intResult = 0;
            try
            {
                if (dtCheque != null)
                {
                    foreach (DataRow dr in dtCheque.Select())
                    {
                        // Rows with a CREDIT of zero or less are skipped entirely. They get no
                        // detail line and do not advance TransNo. A CREDIT value that cannot be
                        // parsed throws, and the catch ends the loop.
                        if (Convert.ToDecimal(dr["CREDIT"].ToString()) > 0)
                        {
                            string analysis1;

                            // As in the payee method, the first analysis field here takes the
                            // row's own BGT_ANALYSIS value.
                            if (dr["BGT_ANALYSIS"].ToString() == "")

                                analysis1 = null;

                            else
                                analysis1 = dr["BGT_ANALYSIS"].ToString();



                            string costcenter;

                            if (Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), @"[-]", string.Empty) == "")

                                costcenter = null;

                            else

                                costcenter = Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), @"[-]", string.Empty);



                            string subleadger;

                            if (dr["SUB_LEDGER"].ToString() == "")

                                subleadger = null;

                            else

                                subleadger = dr["SUB_LEDGER"].ToString();


                            GlDetailObj.VD_CO_CODE = company;
                            GlDetailObj.VD_VCHR_TYPE = ((ControlItem)ddlType.SelectedItem).Text;
                            GlDetailObj.VD_YEAR = year;
                            GlDetailObj.VD_VCHR_PER = period;
                            GlDetailObj.VD_VCHR_NO = voucher_no;
                            GlDetailObj.VD_TRANS_NO = TransNo;
                            // As in the payee multi-line method, hyphens are removed from the
                            // row's account code before it is stored.
                            GlDetailObj.VD_ACC_CODE = Regex.Replace(dr["CA_ACC_CODE"].ToString(), @"[-]", string.Empty);
                            GlDetailObj.VD_DT_HIJ = null;
                            GlDetailObj.VD_DESC = dr["CA_TITLE"].ToString();
                            GlDetailObj.VD_DESC_ARB = null;
                            GlDetailObj.VD_DR_AMT = 0;
                            // The amount comes straight from the CREDIT column. Withholding tax is
                            // not subtracted here, unlike InsertBankCreditMultiDetail.
                            GlDetailObj.VD_CR_AMT = Convert.ToDecimal(dr["CREDIT"].ToString());
                            GlDetailObj.VD_REF = string.Empty;
                            GlDetailObj.VD_AMT_SETOFF = 0;
                            GlDetailObj.VD_RECON_TAG = "0";
                            GlDetailObj.VD_RECON_DT_HIJ = null;
                            GlDetailObj.VD_PST_TAG = "0";
                            GlDetailObj.VD_BANK_STNO = null;
                            GlDetailObj.VD_COSTCNTR_CODE = costcenter;
                            GlDetailObj.VD_QUANTITY = 0;
                            GlDetailObj.VD_PARTY_CODE = subleadger;
                            GlDetailObj.VD_CREATEDBY = User;
                            GlDetailObj.VD_MODIFIEDBY = null;
                            GlDetailObj.VD_CREATEDWHEN = DateTime.Now;
                            GlDetailObj.VD_MODIFIEDWHEN = DateTime.MinValue;
                            GlDetailObj.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            GlDetailObj.VD_VERIFIED = "0";
                            GlDetailObj.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            GlDetailObj.VD_FCTRANS_TAG = "0";
                            GlDetailObj.VD_DR_REPCURR1 = 0;
                            // Each reporting-currency credit is the rate times the row's CREDIT.
                            // For example, a rate of 0.5 and a CREDIT of 80 give 40.
                            GlDetailObj.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                            GlDetailObj.VD_DR_REPCURR2 = 0;
                            GlDetailObj.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                            GlDetailObj.VD_DR_REPCURR3 = 0;
                            GlDetailObj.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                            GlDetailObj.VD_DR_REPCURR4 = 0;
                            GlDetailObj.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                            GlDetailObj.VD_DR_REPCURR5 = 0;
                            GlDetailObj.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["CREDIT"].ToString());
                            GlDetailObj.VD_REF1 = null;
                            GlDetailObj.VD_REF2 = null;
                            GlDetailObj.VD_REF3 = null;
                            GlDetailObj.VD_SITE_CODE = site;
                            GlDetailObj.VD_PACKET_RECVD = 0;
                            GlDetailObj.VD_PACKET_SENT = 0;
                            GlDetailObj.VD_ANALYSIS1 = analysis1;
                            // Analysis codes 2 to 5 are stored as empty strings on these bank
                            // lines, whereas InsertPayeeDebitMultiDetail stores null for the same
                            // fields.
                            GlDetailObj.VD_ANALYSIS2 = string.Empty;
                            GlDetailObj.VD_ANALYSIS3 = string.Empty;
                            GlDetailObj.VD_ANALYSIS4 = string.Empty;
                            GlDetailObj.VD_ANALYSIS5 = string.Empty;
                            GlDetailObj.VD_CUSTSUPP_CODE = null;
                            GlDetailObj.VD_CUSTSUPP_TYPE = null;
                            GlDetailObj.VD_REF_11 = null;
                            GlDetailObj.VD_REF_12 = null;
                            GlDetailObj.VD_REF_13 = null;
                            GlDetailObj.VD_YEAREND_TAG = "0";
                            GlDetailObj.VD_FIN_EFFECT = "1";
                            GlDetailObj.VD_ISSUED = "";
                            GlDetailObj.VD_ISSUED_BY = "";

                            IGlDetailEnvelope.SetMaster(GlDetailObj);
                            intResult = vchr.InsertBankVchrDetail(IGlDetailEnvelope);
                            // TransNo is shared with the other insert methods, so lines from this
                            // method continue the numbering left by whichever method ran before
                            // it.
                            TransNo++;
                        }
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

            // A return of 0 can mean that no row had a positive CREDIT, that the table was null,
            // or that an error was already shown in lblError.
            return intResult;
        }
        #endregion
    }

}
