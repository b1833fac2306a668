/*
 * Posts and reverses the receipt-side accounting for a receipt revision page: it writes bank debit
 * detail lines, marks selected credit entries as set off, records knock-off tracking rows, resets
 * the form and cancels a receipt. Cancelling starts in TopCancel_Click, which checks that the
 * period is open and loads the receipt. It then runs ValidateOnCancel, which returns "0" or a
 * refusal message. Only after that does it call ReverseKnockoffEffect and CancelCheque, in that
 * order. The knock-off methods share the page field _dsSelecteddbt, which ClearControls sets to
 * null. InsertBankDebitMultiDetail advances the shared TransNo field once per inserted line.
 */
#region usings
using Microsoft.Practices.EnterpriseLibrary.Data;
using alroRex.GL.BaseClasses;
using System;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using alroRex.BaseClasses;
using Telerik.Web.UI;
#endregion

namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        /// <summary>
        /// Writes one debit-only detail line per row of dtCheque against the bank account in
        /// COAB_CODE, for the net of the row's DEBIT less any withholding tax. Returns whatever the
        /// last InsertBankVchrDetail call returned. It returns 0 if dtCheque has no rows or if an
        /// exception occurs before the first insert.
        /// </summary>
        private int InsertBankDebitMultiDetail(string voucher_no, System.Data.DataTable dtCheque, string refno, string ls_Reference)
        {
            // One envelope and one detail object serve every row. Each iteration reassigns the
            // fields and calls SetMaster before inserting.
            iSherp_Core.IEnvelope obEnvelope=new iSherp_Core.Envelope();
            iSherp_Core.Schema_Classes.GL_VCHRDETAIL obj_GL_VCHRDETAIL = new iSherp_Core.Schema_Classes.GL_VCHRDETAIL();
            GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
           
            int li_lineno = 0;
            decimal _WTaxAmt = 0;
            // The tax amount is read only while the "Withholding Tax" tab is enabled. An empty box
            // counts as zero. Text that is not a number throws here, so the catch runs and no line
            // is written.
            try // WHT TAGGING
            {
                RadTab radWTax = rdStrip.FindTabByText("Withholding Tax");
                if(radWTax.Enabled)
                {
                    if (!string.IsNullOrEmpty(txtTaxAmt.Text))
                        _WTaxAmt = Convert.ToDecimal(txtTaxAmt.Text);
                    else
                        _WTaxAmt = 0;
                }
                else
                {
                    _WTaxAmt = 0;
                }

                // Blank analysis codes are stored as null rather than as empty strings.
                string analaysis1 = ANAB_CODE.Text == "" ? null : ANAB_CODE.Text;
                string analaysis2 = ANAB2_CODE.Text == "" ? null : ANAB2_CODE.Text;
                string analaysis3 = ANAB3_CODE.Text == "" ? null : ANAB3_CODE.Text;
                string analaysis4 = ANAB4_CODE.Text == "" ? null : ANAB4_CODE.Text;
                string analaysis5 = ANAB5_CODE.Text == "" ? null : ANAB5_CODE.Text;
                // Hyphens are removed from the cost centre code, so "12-345" becomes "12345". If
                // nothing is left, because the box was empty or held only hyphens, null is stored.
                string costcntrcode = Regex.Replace(CCB_Code.Text, "[-]", string.Empty) == "" ? null : Regex.Replace(CCB_Code.Text, "[-]", string.Empty);
                string partycode = SLB_CODE.Text == "" ? null : SLB_CODE.Text;
                // Select() with no filter returns every row of the table, in table order. That
                // order decides which row absorbs the tax and which TransNo each line receives.
                foreach (DataRow _dr in dtCheque.Select())
                {
                    int index = dtCheque.Rows.IndexOf(_dr);

                    obj_GL_VCHRDETAIL.VD_CO_CODE = company;
                    // The voucher type is taken from the selected item's display text, not its
                    // value.
                    obj_GL_VCHRDETAIL.VD_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                    obj_GL_VCHRDETAIL.VD_YEAR = year;
                    obj_GL_VCHRDETAIL.VD_VCHR_PER = period;
                    obj_GL_VCHRDETAIL.VD_VCHR_NO = voucher_no;
                    // TransNo is a page field that goes up by one after each insert. With a
                    // starting value of 5 and three rows, the lines get 5, 6 and 7, and the field
                    // is left at 8 for the caller.
                    obj_GL_VCHRDETAIL.VD_TRANS_NO = TransNo;
                    // The bank account code is stored with its hyphens removed, in the same way as
                    // the cost centre code.
                    obj_GL_VCHRDETAIL.VD_ACC_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                    obj_GL_VCHRDETAIL.VD_DT_HIJ = null;
                    obj_GL_VCHRDETAIL.VD_DESC = txtBnkNarr.Text;
                    obj_GL_VCHRDETAIL.VD_DESC_ARB = null;
                    // These lines are debits only, so every credit column, including the
                    // reporting-currency credits below, is zero.
                    obj_GL_VCHRDETAIL.VD_CR_AMT = 0;
                    // The withholding amount is taken off the first cheque row only. With two
                    // rows of 1000 and 600 and a tax of 50, the debits are 950 and 600.
                    obj_GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dr["DEBIT"].ToString()) - _WTaxAmt;

                    obj_GL_VCHRDETAIL.VD_REF = refno;
                    obj_GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                    obj_GL_VCHRDETAIL.VD_RECON_TAG = "0";
                    obj_GL_VCHRDETAIL.VD_RECON_DT_HIJ = null;
                    obj_GL_VCHRDETAIL.VD_PST_TAG = "0";
                    obj_GL_VCHRDETAIL.VD_BANK_STNO = null;
                    obj_GL_VCHRDETAIL.VD_COSTCNTR_CODE = costcntrcode;
                    obj_GL_VCHRDETAIL.VD_QUANTITY = 0;
                    obj_GL_VCHRDETAIL.VD_PARTY_CODE = partycode;
                    obj_GL_VCHRDETAIL.VD_CREATEDBY = User;
                    obj_GL_VCHRDETAIL.VD_MODIFIEDBY = null;
                    obj_GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                    // DateTime.MinValue fills the modified-when column for a line that has not
                    // been modified.
                    obj_GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.MinValue;
                    obj_GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                    obj_GL_VCHRDETAIL.VD_VERIFIED = "0";
                    obj_GL_VCHRDETAIL.VD_CURR_CODE = ls_CurrCode;
                    obj_GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                    obj_GL_VCHRDETAIL.VD_CR_REPCURR1 = 0;
                    // Each reporting-currency debit is the rate box times the net debit. With a
                    // rate of 3.75, a DEBIT of 1000 and a tax of 50, the amount is 3.75 × 950 =
                    // 3562.5. A non-numeric rate box throws, which stops the loop, and lines
                    // already inserted stay written.
                    obj_GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * (Convert.ToDecimal(_dr["DEBIT"].ToString()) - _WTaxAmt);
                    obj_GL_VCHRDETAIL.VD_CR_REPCURR2 = 0;
                    obj_GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text)* (Convert.ToDecimal(_dr["DEBIT"].ToString()) - _WTaxAmt);
                    obj_GL_VCHRDETAIL.VD_CR_REPCURR3 = 0;
                    obj_GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * (Convert.ToDecimal(_dr["DEBIT"].ToString())- _WTaxAmt);
                    obj_GL_VCHRDETAIL.VD_CR_REPCURR4 = 0;
                    obj_GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * (Convert.ToDecimal(_dr["DEBIT"].ToString())- _WTaxAmt);
                    obj_GL_VCHRDETAIL.VD_CR_REPCURR5 = 0;
                    obj_GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * (Convert.ToDecimal(_dr["DEBIT"].ToString()) - _WTaxAmt);
                    obj_GL_VCHRDETAIL.VD_REF1 = null;
                    obj_GL_VCHRDETAIL.VD_REF2 = null;
                    obj_GL_VCHRDETAIL.VD_REF3 = null;
                    obj_GL_VCHRDETAIL.VD_SITE_CODE = site;
                    obj_GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                    obj_GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                    obj_GL_VCHRDETAIL.VD_ANALYSIS1 = analaysis1;
                    obj_GL_VCHRDETAIL.VD_ANALYSIS2 = analaysis2;
                    obj_GL_VCHRDETAIL.VD_ANALYSIS3 = analaysis3;
                    obj_GL_VCHRDETAIL.VD_ANALYSIS4 = analaysis4;
                    obj_GL_VCHRDETAIL.VD_ANALYSIS5 = analaysis5;
                    obj_GL_VCHRDETAIL.VD_CUSTSUPP_CODE = null;
                    obj_GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = null;
                    obj_GL_VCHRDETAIL.VD_REF_11 = null;
                    obj_GL_VCHRDETAIL.VD_REF_12 = null;
                    obj_GL_VCHRDETAIL.VD_REF_13 = null;
                    obj_GL_VCHRDETAIL.VD_YEAREND_TAG = "0";
                    obj_GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                    obj_GL_VCHRDETAIL.VD_ISSUED = "";
                    obj_GL_VCHRDETAIL.VD_ISSUED_BY = "";
                    // li_lineno is overwritten on each pass, so only the last insert's result is
                    // returned.
                    obEnvelope.SetMaster(obj_GL_VCHRDETAIL);
                    li_lineno = chq.InsertBankVchrDetail(obEnvelope);
                    TransNo = TransNo + 1;
                    _WTaxAmt = 0;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
            return li_lineno;
        }
        /// <summary>
        /// For each selected debit row in _dsSelecteddbt, it calls UpdateCreditSetOff with the
        /// row's voucher keys, its KNOCK_OFF amount and its current VD_AMT_SETOFF. After the loop
        /// it calls InsertTrackKnockOff once for the whole selection. Nothing happens when the
        /// dataset is null or its first table has no rows.
        /// </summary>
        private void UpdateCreditKnockOffSetOffAmt(string chqvoucherno, int TransN, decimal refno)
        {
            try
            {
                int li_count;
                DataSet _dsKnockOffDebits = _dsSelecteddbt;
                if (_dsKnockOffDebits != null)
                {
                    if (_dsKnockOffDebits.Tables[0].Rows.Count > 0)
                    {
                        decimal knockoffamt;
                        decimal setoffupt;
                        decimal transno;
                        string accode, costcentercode, sitecode, creditvchrtype, crvchrno, year, tt;
                        int period;
                        foreach (DataRow _item in _dsKnockOffDebits.Tables[0].Rows)
                        {
                            // KNOCK_OFF holds the amount applied now, and VD_AMT_SETOFF holds the
                            // amount already set off on that entry. Both go to the data layer
                            // together.
                            knockoffamt = Convert.ToDecimal(_item["KNOCK_OFF"]);
                            accode = _item["VD_ACC_CODE"].ToString();
                            costcentercode = _item["VD_CO_CODE"].ToString();
                            sitecode = _item["VD_ST_CODEFR"].ToString();
                            tt = _item["VD_DR_CODE"].ToString();
                            setoffupt = Convert.ToDecimal(_item["VD_AMT_SETOFF"]);
                            transno = Convert.ToDecimal(_item["VD_TRANS_NO"]);
                            creditvchrtype = _item["VD_VCHR_TYPE"].ToString();
                            crvchrno = _item["VD_VCHR_NO"].ToString();
                            year = _item["VD_YEAR"].ToString();
                            period = Convert.ToInt32(_item["VD_VCHR_PER"]);
                            li_count = chq.UpdateCreditSetOff(year, period, costcentercode, sitecode, creditvchrtype, crvchrno, transno, tt, knockoffamt, setoffupt);
                        }
                        //---- insert in GL_TRCAKKNOCKOFF
                        InsertTrackKnockOff(chqvoucherno, TransN, refno);
                    }
                }

            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }

        }
        /// <summary>
        /// Writes one GL_TRACKKNOCKOFF row per selected debit row. The source is the cheque
        /// voucher, using the page's company, year and period, the selected voucher type,
        /// chqvoucherno and transno. The target is the row's own year, period, type, number and
        /// transaction. The caller has already checked that _dsSelecteddbt is non-null and has
        /// rows.
        /// </summary>
        private void InsertTrackKnockOff(string chqvoucherno, int transno, decimal refno)
        {
            try
            {
                iSherp_Core.IEnvelope obEnvelope = new iSherp_Core.Envelope();
                iSherp_Core.Schema_Classes.GL_TRACKKNOCKOFF obj_GL_TRACKKNOCKOFF = new iSherp_Core.Schema_Classes.GL_TRACKKNOCKOFF();
                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_TRACKKNOCKOFF");
                int li_lineno = 0;
                DataSet _dsKnockOffDebits = _dsSelecteddbt;
                decimal cheqno;
                // The value stored in TK_CHQ_NO is chosen as follows. With chkIswHT checked it is
                // 0. Otherwise it is 2 when txtTaxAmt reads exactly "0", and 3 for any other text,
                // including "0.00" or an empty box.
                if (chkIswHT.Checked)
                {
                    cheqno = 0;
                }
                else
                {
                    if (txtTaxAmt.Text == "0")
                        cheqno = 2;
                    else
                        cheqno = 3;
                }
                if (_dsKnockOffDebits.Tables[0].Rows.Count > 0)
                {
                    decimal ou;
                    foreach (DataRow _item in _dsKnockOffDebits.Tables[0].Select())
                    {
                        // The highest serial number already recorded for this source and target
                        // pair is fetched before each insert. The new row gets that value plus
                        // one, so a maximum of 4 gives serial 5, and a repeat knock-off of the
                        // same pair gets the next number.
                        ou = chq.GetMaxSerialNo(company, year, period, ddlVchType.SelectedItem.Text, chqvoucherno, transno, _item["VD_YEAR"].ToString(), Convert.ToInt32(_item["VD_VCHR_PER"])
                            , _item["VD_VCHR_TYPE"].ToString(), _item["VD_VCHR_NO"].ToString(), Convert.ToDecimal(_item["VD_TRANS_NO"]));
                        obj_GL_TRACKKNOCKOFF.TK_CO_CODE = company;
                        obj_GL_TRACKKNOCKOFF.TK_YEAR_SRC = year;
                        obj_GL_TRACKKNOCKOFF.TK_PERIOD_SRC = period;
                        obj_GL_TRACKKNOCKOFF.TK_VCHRTYPE_SRC = ddlVchType.SelectedItem.Text;
                        obj_GL_TRACKKNOCKOFF.TK_VCHRNO_SRC = chqvoucherno;
                        obj_GL_TRACKKNOCKOFF.TK_TRANSNO_SRC = transno;
                        obj_GL_TRACKKNOCKOFF.TK_YEAR_TGT = _item["VD_YEAR"].ToString();
                        obj_GL_TRACKKNOCKOFF.TK_PERIOD_TGT = Convert.ToInt32(_item["VD_VCHR_PER"]);
                        obj_GL_TRACKKNOCKOFF.TK_VCHRTYPE_TGT = _item["VD_VCHR_TYPE"].ToString();
                        obj_GL_TRACKKNOCKOFF.TK_VCHRNO_TGT = _item["VD_VCHR_NO"].ToString();
                        obj_GL_TRACKKNOCKOFF.TK_TRANSNO_TGT = Convert.ToDecimal(_item["VD_TRANS_NO"]);
                        // The tracked amount is the row's KNOCK_OFF value, the same amount passed
                        // to UpdateCreditSetOff.
                        obj_GL_TRACKKNOCKOFF.TK_AMOUNT = Convert.ToDecimal(_item["KNOCK_OFF"]);
                        // The account code comes from COAP_CODE and the bank code from COAB_CODE,
                        // both with hyphens removed.
                        obj_GL_TRACKKNOCKOFF.TK_ACC_CODE = Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                        obj_GL_TRACKKNOCKOFF.TK_CREATEDBY = User;
                        obj_GL_TRACKKNOCKOFF.TK_MODIFIEDBY = null;
                        obj_GL_TRACKKNOCKOFF.TK_CREATEDWHEN = DateTime.Now;
                        obj_GL_TRACKKNOCKOFF.TK_MODIFIEDWHEN = DateTime.MinValue;
                        obj_GL_TRACKKNOCKOFF.TK_CHQ_YEAR = year;
                        obj_GL_TRACKKNOCKOFF.TK_BANK_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                        obj_GL_TRACKKNOCKOFF.TK_CHQ_NO = cheqno;
                        // Rows written here always carry TK_TYPE "2" and pending posting and
                        // knock-off-open tags of "0".
                        obj_GL_TRACKKNOCKOFF.TK_TYPE = "2";
                        obj_GL_TRACKKNOCKOFF.TK_SITECODE_TGT = _item["VD_ST_CODEFR"].ToString();
                        obj_GL_TRACKKNOCKOFF.TK_SITECODE_SRC = site;
                        obj_GL_TRACKKNOCKOFF.TK_SER_NO = ou + 1;
                        obj_GL_TRACKKNOCKOFF.TK_PST_TAG = "0";
                        obj_GL_TRACKKNOCKOFF.TK_CHQ_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        obj_GL_TRACKKNOCKOFF.TK_KNOPEN_TAG_SRC = "0";
                        obj_GL_TRACKKNOCKOFF.TK_KNOPEN_TAG_TGT = "0";
                        obEnvelope.SetMaster(obj_GL_TRACKKNOCKOFF);
                        li_lineno = chq.InsertTrackKnockOff(obEnvelope);
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// The toolbar Clear button resets the whole form through ClearControls.
        /// </summary>
        private void TopClear_Click(object sender, System.EventArgs e)
        {
            ClearControls();
        }
        /// <summary>
        /// Resets every entry box, code and description back to empty. It also restores the
        /// defaults for the dropdowns and dates, rebinds the exchange-rate tab, drops the grid
        /// tables kept in ViewState, empties both knock-off grids and forgets the selected debits.
        /// An exception part way through is logged and shown, and it leaves the later controls as
        /// they were.
        /// </summary>
        private void ClearControls()
        {
            try
            {
                ddlCurrency.SelectedIndex = 0;
                ddlVchType.SelectedIndex = 0;
                txtNTN.Text = string.Empty;
                txtNTN.Enabled = true;
                txtcdtAmt.Enabled = true;
                txtBnkNarr.Text = string.Empty;
                txtcrNarr.Text = string.Empty;
                txtPayeeNarr.Text = string.Empty;
                txtVchrNarr.Text = string.Empty;
                txtReference.Text = string.Empty;
                txtAccof.Text = string.Empty;
                ddlMode.SelectedIndex = 0;
                rdchqdate.SelectedDate = DateTime.Now;
                txtNo.Text = string.Empty;
                txtdrawn.Text = string.Empty;
                COAB_CODE.Text = string.Empty;
                _txtBnk_title.Text = string.Empty;
                _txt_Cheque.Text = string.Empty;
                txtNetAmt.Text = string.Empty;
                SLB_CODE.Text = string.Empty;
                txtSubDesc.Text = string.Empty;
                CCB_Code.Text = string.Empty;
                txtDesCC.Text = string.Empty;
                COAP_CODE.Text = string.Empty;
                txtcredDesc.Text = string.Empty;
                txtPB.Text = string.Empty;
                txtPayee.Text = string.Empty;
                txtcdtAmt.Text = string.Empty;
                SLP_CODE.Text = string.Empty;
                txtSubPDesc.Text = string.Empty;
                CCP_CODE.Text = string.Empty;
                txtDesCCPayee.Text = string.Empty;
                chkIswHT.Checked = false;
                txtVchrno.Text = string.Empty;
                // *** Bank Analysis
                ANAB_CODE.Text = string.Empty;
                txt1AD.Text = string.Empty;
                ANAB2_CODE.Text = string.Empty;
                txt2AD.Text = string.Empty;
                ANAB3_CODE.Text = string.Empty;
                txt3AD.Text = string.Empty;
                ANAB4_CODE.Text = string.Empty;
                txt4AD.Text = string.Empty;
                ANAB5_CODE.Text = string.Empty;
                txt5AD.Text = string.Empty;
                //***Payee Analysis
                ANAP_CODE.Text = string.Empty;
                txt1APD.Text = string.Empty;
                ANAP2_CODE.Text = string.Empty;
                txt2APD.Text = string.Empty;
                ANAP3_CODE.Text = string.Empty;
                txt3APD.Text = string.Empty;
                ANAP4_CODE.Text = string.Empty;
                txt4APD.Text = string.Empty;
                ANAP5_CODE.Text = string.Empty;
                txt5APD.Text = string.Empty;
                //************** Credit Leg Tagging
                COACR_CODE.Text = string.Empty;
                txtcrDesc.Text = string.Empty;
                SLCR_CODE.Text = string.Empty;
                txtcrSubDesc.Text = string.Empty;
                CCCR_CODE.Text = string.Empty;
                txtcrCCDesc.Text = string.Empty;
                chkRoundWht.Text = string.Empty;
                ANACR_CODE.Text = string.Empty;
                txtcrAnaDesc1.Text = string.Empty;
                ANACR2_CODE.Text = string.Empty;
                txtcrAnaDesc2.Text = string.Empty;
                ANACR3_CODE.Text = string.Empty;
                txtcrAnaDesc3.Text = string.Empty;
                ANACR4_CODE.Text = string.Empty;
                txtcrAnaDesc4.Text = string.Empty;
                ANACR5_CODE.Text = string.Empty;
                txtcrAnaDesc5.Text = string.Empty;
                // rebind the exchange rates so that the editable rates are cleared too
                string _rateType = chq.GetExchangeRateType();
                BindExchangeRateTab(_rateType);
                dtDate.SelectedDate = DateTime.Now;
                this.lblError.Text = string.Empty;
                this.imgerror.Visible = false;
                this.lblMessage.Text = string.Empty;
                this.imgsuccess.Visible = false;
                // The three ViewState tables are dropped before SetInitalRowToGridCheque rebuilds
                // the cheque grid.
                ViewState["CurrentTable"] = null;
                ViewState["KnockCdtTable"] = null;
                ViewState["KnockDbtTable"] = null;
                SetInitalRowToGridCheque();
                // Binding an empty string array empties the knock-off grids without needing a
                // table schema.
                gv_Knockcdt.DataSource = new string[] { };
                gv_Knockcdt.DataBind();
                gv_Knockdbt.DataSource = new string[] { };
                gv_Knockdbt.DataBind();
                // With this set to null, UpdateCreditKnockOffSetOffAmt does nothing until a new
                // selection is made.
                _dsSelecteddbt = null;
                // The amount boxes are set to "0" last. This overrides the empty text given to
                // txtcdtAmt and txtPB above, so the form ends with zeros in them.
                DebitAmt.Text = "0";
                CreditAmt.Text = "0";
                txtcdtAmt.Text = "0";
                txtPB.Text = "0";
                txtNetAmt.Text = "0";
                txtTaxAmt.Text = "0";
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
        private void TopCancelConfirm_Click(object sender, System.EventArgs e)
        {



        }
        /// <summary>
        /// Runs the cancel sequence for the receipt on the page. The steps are an open-period check
        /// on the page's year and period, loading the receipt, ValidateOnCancel, reversing the
        /// knock-offs, and then CancelCheque. Exceptions reaching this method's catch are only
        /// logged, so the user sees no message for them.
        /// </summary>
        protected void TopCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                string isclseperiod;
                isclseperiod = vchr.CheckClosedPeriod(period, year, company);
                if (isclseperiod == "0")
                {
                    // The isCancel flag is set before the receipt is loaded and before validation.
                    // It stays set even when the cancel is refused.
                    ViewState["isCancel"] = true;
                    DataSet _dsGetRecordsForCancel = GetReceiptdetails();
                    if (_dsGetRecordsForCancel.Tables[0].Rows.Count > 0)
                    {
                        //**********TO Validate Before Cancel***************

                        string validationmessage = ValidateOnCancel(_dsGetRecordsForCancel);
                        if (validationmessage == "0")
                        {
                            // The party code comes from the first row of the "Table1" table of the
                            // loaded receipt. If that table is empty, this throws into the outer
                            // catch, which shows nothing to the user.
                            string pernament_acc = _dsGetRecordsForCancel.Tables["Table1"].Rows[0]["RECEIVEDFROM_CODE"].ToString();
                            //-----reverse_entries of the knockedoff
                            ReverseKnockoffEffect(pernament_acc);
                            CancelCheque(_dsGetRecordsForCancel);
                        }
                        else
                        {
                            // Refusal messages go to lblMessage with the error image, not to
                            // lblError.
                            this.lblMessage.Text = validationmessage; ;
                            this.imgsuccess.Visible = false;
                            this.lblMessage.Visible = true;
                            this.imgerror.Visible = true;
                        }
                    }
                    else
                    {
                        this.lblError.Visible = true;
                        this.lblError.ForeColor = System.Drawing.Color.Red;
                        this.lblError.Text = "No Record Found!";
                    }
                }
                else
                {
                    this.lblError.Visible = true;
                    this.lblError.ForeColor = System.Drawing.Color.Black;
                    this.lblError.Text = "Receipts cannot be cancelled in closed period";
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
            }
        }
        /// <summary>
        /// Returns "0" when the receipt may be cancelled, and otherwise the first failing check's
        /// message. The checks run in order: already cancelled, period closed, receipt date closed,
        /// and user not authorised. Next comes reconciled entries, which is checked only when
        /// preference 0000001700 is "1". Last, the set-off amount on the voucher must equal the
        /// amount recorded in knock-off tracking.
        /// </summary>
        private string ValidateOnCancel(DataSet _dsGetRecordsForCancel)
        {
            try
            {
                string receiptstatus = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_STATUS"].ToString();
                string serno = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_SER_NO"].ToString();
                decimal vchr_no = Convert.ToDecimal(_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIPT_NO"]);
                string CodeDR = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_GL_DEBIT_CODE"].ToString();
                string vchrType = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_TYPE"].ToString();
                string vchrNo = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_NO"].ToString();
                string codeFR = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIVED_FROM"].ToString();
                string coCode = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_CO_CODE"].ToString();
                string year = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_YEAR"].ToString();
                int period = Convert.ToInt32(_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_PERIOD"]);
                DateTime receiptdate = Convert.ToDateTime(_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_DT"]);

                string tchqyear = "";
                string tbankcode = "";
                string tchqtype = "";
                decimal tchqno = 0;
                string tyear = "";
                int tperiod = 0;
                string ttype = "";
                string tvchrno = "";
                string updatetype = "";

                // Only the first tracking row found is read. When there is none, the t-prefixed
                // values keep their blanks and zeros and are still used in the knock-off
                // comparison below.
                DataSet _dtKnockcheqInfo = (DataSet)(chq.GetEditTrackKnockoff(coCode, year, CodeDR, vchrType, vchr_no, "1").GetMaster());
                if (_dtKnockcheqInfo.Tables[0].Rows.Count > 0)
                {
                    tchqyear = _dtKnockcheqInfo.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                    tbankcode = _dtKnockcheqInfo.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                    tchqtype = _dtKnockcheqInfo.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                    tchqno = Convert.ToDecimal(_dtKnockcheqInfo.Tables[0].Rows[0]["TK_CHQ_NO"]);

                    tyear = _dtKnockcheqInfo.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                    tperiod = Convert.ToInt32(_dtKnockcheqInfo.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                    ttype = _dtKnockcheqInfo.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                    tvchrno = _dtKnockcheqInfo.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                    updatetype = _dtKnockcheqInfo.Tables[0].Rows[0]["TK_TYPE"].ToString();
                }
                // The status comparison is exact, so a status that differs only in case does not
                // count as cancelled.
                if (receiptstatus == "Cancelled")
                {
                    return "This receipt is already cancelled";
                }
                else
                {
                    // This repeats the open-period check on the page's year and period, not the
                    // receipt's RE_YEAR and RE_PERIOD.
                    string Clperiod = vchr.CheckClosedPeriod(this.period, this.year, company);
                    if (Clperiod != "0")
                    {
                        return "Receipts cannot be cancelled in closed period";
                    }
                    // Any result above zero from CheckClosedDate for the receipt date refuses the
                    // cancel.
                    var receiovaldate = chq.CheckClosedDate(receiptdate, "00");
                    if (receiovaldate > 0)
                    {
                        return "Receipt date" + receiptdate.ToString() + "has been closed";
                    }
                    else
                    {
                        string userlocation = chq.CheckifUserEditAuthorize(vchrType, User);
                        if (userlocation == "0")
                        {
                            return "You are not authorize to revise this cheque.";
                        }
                        else
                        {
                            //---chq reversal entry
                            DataRow[] foundRows;
                            // If no preference row has this property code, foundRows[0] throws.
                            // The catch then returns the exception message, so the cancel is
                            // refused.
                            foundRows = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000001700'");
                            var Cstatus = foundRows[0]["PD_USERVALUE"].ToString();
                            if (Cstatus == "1")
                            {
                                // A negative count means the lookup failed, a positive count means
                                // reconciled lines exist, and zero lets validation continue.
                                var CReconDetails = chq.GetReconciledEntriesCount(coCode, vchrType, year, period, vchrNo);
                                if (CReconDetails < 0)
                                {
                                    return "Unexpected error encountered while getting reconcile information from voucher detail.";
                                }
                                else if (CReconDetails > 0)
                                {
                                    return "Voucher has reconciled entries";
                                }
                            }
                            //---------setoff validation
                            decimal setoffmount = chq.GetSetOffAmountonEdit(coCode, vchrType, year, period, vchrNo);

                            if (setoffmount < 0)
                            {
                                return "Data has been corrupted";
                            }
                            else
                            {
                                if (setoffmount > 0)
                                {
                                    var knockcheck = chq.GetKnockoffAmountonEdit(coCode, tchqyear, tbankcode, tchqtype, tchqno, updatetype, tyear, tperiod, ttype, tvchrno);

                                    if (knockcheck != setoffmount)
                                    {
                                        return "Voucher has been knocked off.";
                                    }
                                }
                            }

                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // The exception message is shown and returned. Because it is not "0",
                // TopCancel_Click treats it as a refusal.
                iSherp_Core.ErrorLogger.AddError(ex);
                var msg = ex.Message;
                if (msg != null)
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = msg;
                    this.imgerror.Visible = true;
                }
                return msg ?? "Unexpected error encountered while validating the receipt.";
            }
            return "0";
        }
        /// <summary>
        /// Cancels the loaded receipt. It marks the receipt row cancelled, keyed by company, year,
        /// debit code, voucher type and serial number, and then cancels its voucher through
        /// f_CancelVoucher. Only a return of 1 from f_CancelVoucher counts as success, which
        /// rebinds the receipt list. Failures are reported on the page, not thrown.
        /// </summary>
        private void CancelCheque(DataSet _dsGetRecordsForCancel)
        {
            try
            {
                string receiptstatus = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_STATUS"].ToString();
                decimal serno = Convert.ToDecimal(_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_SER_NO"]);
                decimal vchr_no = Convert.ToDecimal(_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIPT_NO"]);
                string CodeDR = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_GL_DEBIT_CODE"].ToString();
                string vchrType = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_TYPE"].ToString();
                string vchrNo = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_NO"].ToString();
                string codeFR = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIVED_FROM"].ToString();
                string coCode = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_CO_CODE"].ToString();
                string year = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_YEAR"].ToString();
                int period = Convert.ToInt32(_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_PERIOD"]);
                DateTime receiptdate = Convert.ToDateTime(_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_DT"]);
                int vchrper = Convert.ToInt32(_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_PER"]);
                string WHTtype = _dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_WHT_TYPE"].ToString();
                decimal whtAmt = Convert.ToDecimal(_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows[0]["RE_TAX_AMT"]);
                int li_lineno;

                // The receipt status is changed before the voucher is cancelled. If
                // f_CancelVoucher does not return 1, the status change is not undone here.
                if (_dsGetRecordsForCancel.Tables["GL_RECEIPTS"].Rows.Count > 0)     // MAIN TABLE UPDATION STATEMENTS
                {
                    int li_count = vchr.UpdateReceiptStatusForCancel(coCode, year, CodeDR, vchrType, serno);
                }
                //----------------------------------
                //  VOUCHER CANCEL & GL VOUCHER CANCEL
                //-------------------------------------
                li_lineno = f_CancelVoucher(coCode, year, period, vchrType, vchrNo, "0", CodeDR, vchr_no);

                //-------delete
                string deletevoucher = _RAA.GetReplacePreferences("VDEL", "'0000000100'");  // Fetch Preferences  ChequeAutoDelMaster
                deletevoucher = "0";
                if (deletevoucher == "1")
                {
                    int li_vmster = chq.DeleteVoucherMaster(coCode, year, period, vchrType, vchrNo);
                }
                // On success the list is rebound so the cancelled receipt shows its new state, and
                // the receipt number is echoed in the message.
                if (li_lineno == 1)
                {
                    ReBindGridList();
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = "Information, Receipt No. " + vchr_no + " has been cancelled.!";
                    this.imgsuccess.Visible = true;
                }
                else
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = "Information, Receipt No. " + vchr_no + " cannot be cancelled due to some error.!";
                    this.imgsuccess.Visible = false;
                    this.imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                this.lblError.Visible = true;
                this.lblError.ForeColor = System.Drawing.Color.Red;
                this.lblError.Text = ex.Message;
            }
        }
    }
}
