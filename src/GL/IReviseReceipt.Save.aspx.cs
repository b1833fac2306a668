/*
 * Records a GL receipt from the page's controls as a voucher master row, a receipt row, bank-debit
 * and payee-credit detail rows, and withholding-tax detail rows when that tab is enabled. Save
 * reads page state from ViewState ("isNew", "CurrentTable", "PopCheque"), gets numbers and lookups
 * from the data-layer objects chq and vchr, and makes every write inside one TransactionScope.
 * When updating, it first removes the old voucher details, knock-off links and receipt row, keyed
 * by the previously loaded receipt. It then rebuilds them through the same insert helpers used for
 * a new receipt. CheckNegativeBalance nets a debit/credit movement against an account's limits and
 * returns "0" or a message naming the limit that was passed.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using iSherp_Core;
using iSherp_Core.Schema_Classes;

using GLSetup;
using System.Drawing;
using Telerik.Web.UI;
using alroRex.UserControls.CustomDrivedControls;

namespace alroRex.GL
{
    public partial class IReviseReceipt : Page
    {
        #region Save

        /// <summary>
        /// Saves the receipt in one of two ways, chosen by ViewState "isNew". A new receipt is
        /// inserted. An existing one has its details, knock-off links and receipt row deleted and
        /// then written again. Any exception is logged and shown in lblError, and the writes made
        /// before it are rolled back.
        /// </summary>
        public void Save()
        {
            // Declared outside the try so the finally block can dispose it. It stays null only if
            // the constructor throws, which the null check in finally allows for.
            System.Transactions.TransactionScope scope = null;
            try
            {
                // The default TransactionScope becomes the ambient transaction for this thread.
                // Data-layer calls made before Complete can join it, so every delete and insert
                // below belongs to one unit of work.
                scope = new System.Transactions.TransactionScope();
                // Only vl_EnvelopeVchr and vl_EnvelopeReci are filled below, each through
                // SetMaster, before being handed to the data layer.
                IEnvelope vl_EnvelopeVchr = new Envelope();
                IEnvelope vl_EnvelopeReci = new Envelope();
                IEnvelope vl_EnvelopeDeb = new Envelope();
                IEnvelope vl_EnvelopeInvoice = new Envelope();
                IEnvelope vl_EnvelopeTrackK = new Envelope();


                // The unboxing cast throws if "isNew" was never stored in ViewState. The exception
                // then lands in the catch below, and nothing is saved.
                bool isNew = (bool)ViewState["isNew"];

                RadTab tabwht = rdStrip.FindTabByText("Withholding Tax");
                RadTab tabKnockoff = rdStrip.FindTabByText("Knockoff");

                // Each insert or update call returns a count. The success message needs
                // returnVchr, returnReci, returnDet and returnPayeeCr all to equal 1. returnWht is
                // stored but plays no part in that test.
                int returnVchr = 0;
                int returnReci = 0;
                int returnDet = 0;
                int returnPayeeCr = 0;
                int returnWht = 0;

                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_RECEIPTS");
                GL_RECEIPTS reci = new GL_RECEIPTS();
                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                GL_VCHRMASTER vchrm = new GL_VCHRMASTER();
                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                GL_VCHRDETAIL vchrd = new GL_VCHRDETAIL();


                string PropertyCode = "";
                string ld_Vchnoweb = "";

                if (isNew == true)
                {
                    // CurrentTable holds the entry rows kept across postbacks. It is passed
                    // unchanged to every detail-insert helper.
                    DataTable dt = (DataTable)ViewState["CurrentTable"];
                    // The voucher-type row supplies the VT_AUTO_SYSNO, VT_INIT_AT_PER_SYS and
                    // VT_AUTO_NO flags. Row 0 is read directly, so an unknown voucher type leaves
                    // an empty table, the row access throws, and the catch reports it.
                    DataSet ds = (DataSet)chq.GetVoucherTypeByCode(ddlVchType.SelectedItem.Text).GetMaster();
                    // A string never equals DBNull.Value, so vchrType always ends up as the
                    // selected item's text.
                    string vchrType = (ddlVchType.SelectedItem.Text.Equals(System.DBNull.Value) ? ("") : (ddlVchType.SelectedItem.Text));
                    string reference = (txtReference.Text);

                    // Looks up preference property 0000000800 in the cached preference set. If no
                    // row matches, PropertyCode stays empty and ld_Vchnoweb falls back to the
                    // receipt number below.
                    DataRow[] PropertyCode1 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000800'");

                    if (PropertyCode1.Count() > 0)
                    {
                        PropertyCode = PropertyCode1[0]["PD_USERVALUE"].ToString();
                    }

                    // The receipt serial is one past the current maximum for this year and
                    // company. For example, a maximum of 312 gives RE_SER_NO 313.
                    ll_SerNo = vchr.GetMaximumSerial(year, company);
                    ll_SerNo += 1;


                    string autoSysReceiptNo = ds.Tables[0].Rows[0]["VT_AUTO_SYSNO"].ToString();



                    // When VT_AUTO_SYSNO is "1", the typed receipt number is replaced by one past
                    // the maximum that GetMaximumReceipt returns for the VT_INIT_AT_PER_SYS
                    // setting. For example, "1045" becomes "1046". Any other value keeps what the
                    // user typed in _txt_Cheque.
                    if (autoSysReceiptNo == "1")
                    {
                        string periodInitialize = ds.Tables[0].Rows[0]["VT_INIT_AT_PER_SYS"].ToString();

                        string Max = GetMaximumReceipt(periodInitialize);

                        _txt_Cheque.Text = Convert.ToString((Convert.ToDecimal(Max) + 1));
                    }

                    // Read after the possible overwrite above, so the duplicate-receipt check uses
                    // the number that will actually be stored.
                    string ReceiptNo = _txt_Cheque.Text;

                    string autoVchrNo = ds.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();



                    // When VT_AUTO_NO is "1", the generated voucher number replaces txtVchrno.
                    // That text then feeds the duplicate check, the master row, the receipt row
                    // and every detail helper.
                    if (autoVchrNo == "1")
                    {
                        string a = CreateVoucherNumber();

                        txtVchrno.Text = a;
                    }



                    // ld_Vchnoweb is passed to every detail helper. When the preference value is
                    // "1" it is the reference text, or the receipt number if the reference is
                    // blank. Any other value makes it the receipt number.
                    if (PropertyCode == "1")
                    {
                        if (string.IsNullOrEmpty(reference))
                        {
                            ld_Vchnoweb = _txt_Cheque.Text;
                        }
                        else
                        {
                            ld_Vchnoweb = reference;
                        }
                    }
                    else
                    {
                        ld_Vchnoweb = _txt_Cheque.Text;

                    }

                    // Both checks use the current company, site, year and period. Nothing is
                    // written unless neither the voucher nor the receipt number already exists. If
                    // one does, the scope still completes, with nothing in it.
                    bool check = chq.CheckIfVoucherExist(company, site, year, period, vchrType, txtVchrno.Text);
                    bool checkReci = vchr.CheckIfReceiptExist(company, site, year, period, ReceiptNo);

                    string IsIncltransCramt;
                    // This "1"/"0" flag, taken from chkIswHT, becomes RE_INCLTRANS_CRAMT on the
                    // new receipt row.
                    if (chkIswHT.Checked)
                    {
                        IsIncltransCramt = "1";
                    }
                    else
                    {
                        IsIncltransCramt = "0";
                    }
                    if (check == false)
                    {
                        if (checkReci == false)
                        {
                            string ls_narr = txtVchrNarr.Text;
                            // Only text longer than 80 characters is cut, and it keeps its first
                            // 79. For example, 85 characters become 79, while exactly 80
                            // characters are kept whole.
                            if (ls_narr.Length > 80)
                            {
                                ls_narr = ls_narr.Substring(0, 79);
                            }
                            DateTime last4pdchq;
                            // The post-dated cheque date falls back to the current time when none
                            // is picked. VM_POSTDCHQ still records the checkbox state on its own.
                            if (rdposted.SelectedDate.HasValue)
                            {
                                last4pdchq = rdposted.SelectedDate.Value;
                            }
                            else
                            {
                                last4pdchq = DateTime.Now;
                            }
                            // Voucher Master           

                            #region schema Voucher master

                            vchrm.VM_CO_CODE = company;
                            vchrm.VM_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                            vchrm.VM_YEAR = year;
                            vchrm.VM_PER = period;
                            vchrm.VM_NO = txtVchrno.Text;
                            vchrm.VM_DT_HIJ = null;
                            vchrm.VM_DESC = ls_narr;
                            vchrm.VM_DESC_ARB = null;
                            vchrm.VM_ACCRU_TAG = "0";
                            vchrm.VM_PST_TAG = "0";
                            vchrm.VM_DELETED = "0";
                            vchrm.VM_CREATEDBY = User;
                            vchrm.VM_MODIFIEDBY = null;
                            vchrm.VM_CREATEDWHEN = System.DateTime.Now;
                            // Day and month are both 01, so this parse gives the same date under
                            // either day-first or month-first culture settings.
                            vchrm.VM_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            // Convert.ToDateTime on a null boxed date returns DateTime.MinValue,
                            // so an empty date picker does not throw here. The receipt row below
                            // reads .Value and does throw.
                            vchrm.VM_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            vchrm.VM_VERIFIED = "0";
                            vchrm.VM_DUALCURR_TAG = "0";
                            vchrm.VM_TRANSFERTAG = null;
                            vchrm.VM_SITE_CODE = site;
                            vchrm.VM_PACKET_RECVD = 0;
                            vchrm.VM_PACKET_SENT = 0;
                            vchrm.VM_VERLVL_HIST = null;
                            vchrm.VM_VERUSR_HIST = null;
                            vchrm.VM_CREDIT_PER = 0;
                            vchrm.VM_POSTDCHQ = chkpostdt.Checked ? "1" : "0";
                            vchrm.VM_POSTDCHQ_DATE = last4pdchq;
                            vchrm.VM_PAYEE = ls_narr;
                            vchrm.VM_FIN_EFFECT = "1";
                            vchrm.VM_PERMNT_CREATD = "0";
                            vchrm.VM_POSTEDBY = null;
                            vchrm.VM_POSTEDWHEN = System.DateTime.Now;

                            vl_EnvelopeVchr.SetMaster(vchrm);


                            // The master row is inserted before the receipt and details, so its
                            // return code is the first of the four checked for success.
                            returnVchr = chq.InsertVchrMaster(vl_EnvelopeVchr);
                            #endregion schema Voucher master
                            #region Schema receipt

                            reci.RE_CO_CODE = company;
                            reci.RE_YEAR = year;
                            reci.RE_PERIOD = period;
                            // Strips every hyphen from the displayed account code, so "1-02-003"
                            // is stored as "102003". The same stripping is applied to the
                            // received-from and withholding account codes.
                            reci.RE_GL_DEBIT_CODE = System.Text.RegularExpressions.Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                            reci.RE_SER_NO = ll_SerNo;
                            reci.RE_RECEIPT_NO = _txt_Cheque.Text;
                            reci.RE_DT = dtDate.SelectedDate.Value;
                            reci.RE_RECEIVED_FROM = System.Text.RegularExpressions.Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                            reci.RE_VCHR_TYPE = vchrType;
                            reci.RE_VCHR_PER = period;
                            reci.RE_VCHR_NO = txtVchrno.Text;
                            reci.RE_CONTRACT_NO = txtContract.Text;
                            reci.RE_WHT_TYPE = ddl_WHTType.SelectedValue;
                            // Convert.ToDecimal throws on empty or non-numeric text, which aborts
                            // the save through the catch.
                            reci.RE_TAX_AMT = Convert.ToDecimal(txtTaxAmt.Text);
                            reci.RE_AMOUNT = Convert.ToDecimal(txtcdtAmt.Text);
                            reci.RE_PAYER = txtPayee.Text;
                            reci.RE_CURR_CODE = ddlCurrency.SelectedValue;
                            reci.RE_EXCH_RATE = 0;
                            reci.RE_CREATEDBY = User;
                            reci.RE_MODIFIEDBY = "";
                            reci.RE_CREATEDWHEN = System.DateTime.Now;
                            reci.RE_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            reci.RE_SITECODE = site;
                            reci.RE_TRANSFERTAG = "";
                            reci.RE_REF = txtReference.Text;
                            reci.RE_ONACCOF = txtAccof.Text;
                            // Stores the zero-based position of the chosen mode as text, so the
                            // third item is saved as "2".
                            reci.RE_THROUGH = ddlMode.SelectedIndex.ToString();
                            reci.RE_REFNO = txtNo.Text;
                            reci.RE_DRAWNON = txtdrawn.Text;
                            reci.RE_INCLTRANS_CRAMT = IsIncltransCramt;
                            reci.RE_WHT_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);
                            reci.RE_CHQ_DT = Convert.ToDateTime(rdchqdate.SelectedDate);
                            reci.RE_STATUS = "";
                            reci.RE_CANCEL_DATE = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            vl_EnvelopeReci.SetMaster(reci);

                            returnReci = vchr.InsertReceipt(vl_EnvelopeReci);
                            if (chkIswHT.Checked)
                            {
                                // chkIswHT selects the multi-detail helpers, which also receive
                                // the receipt number. Otherwise the single-detail helpers are
                                // used. Both paths fill returnDet and returnPayeeCr.
                                returnDet = InsertBankDebitMultiDetail(txtVchrno.Text, dt, _txt_Cheque.Text, ld_Vchnoweb);
                                returnPayeeCr = InsertPayeeCreditMultiDetail(txtVchrno.Text, dt, _txt_Cheque.Text, ld_Vchnoweb);
                            }
                            else
                            {
                                returnDet = InsertBankDebitDetail(txtVchrno.Text, dt, ld_Vchnoweb);
                                returnPayeeCr = InsertPayeeCreditDetail(txtVchrno.Text, dt, _txt_Cheque.Text, ld_Vchnoweb);
                            }
                            // Withholding-tax detail rows are written only while the Withholding
                            // Tax tab is enabled.
                            if (tabwht.Enabled == true)
                            {
                                returnWht = InsertWHTDetail(txtVchrno.Text, dt, _txt_Cheque.Text, ld_Vchnoweb);
                            }
                            #endregion Schema receipt

                            // Echoes the saved amounts with two decimals. For example, 1234.5 is
                            // shown as "1234.50".
                            txtTotalAmt.Text = string.Format("{0:0.00}", Convert.ToDecimal(txtcdtAmt.Text));
                            txtWhtAmt.Text = string.Format("{0:0.00}", Convert.ToDecimal(txtTaxAmt.Text));
                            // returnWht is not part of this test, so a failed withholding insert
                            // alone still shows success.
                            if (returnVchr == 1 && returnReci == 1 && returnDet == 1 && returnPayeeCr == 1)
                            {
                                lblMessage.Visible = false;
                                imgerror.Visible = false;
                                lblAlert.Text = "Voucher number " + txtVchrno.Text + " created.";
                                ScriptManager.RegisterStartupScript(Page, GetType(), "showAlert", "showAlert();", true);
                                ScriptManager.RegisterStartupScript(Page, GetType(), "showmodal", "showmodal();", true);
                                Utilities.SetMessage(lblMessage, "Record Saved Successfully ", MessageType.Success);
                                lblMessage.Visible = true;
                                imgsuccess.Visible = true;
                                // Clears the form only after a successful insert. A failed insert
                                // leaves the entries in place for another try.
                                ClearControls();
                            }
                            else
                            {
                                Utilities.SetMessage(lblMessage, "Record Saved UnSuccessfull ", MessageType.Success);
                                lblMessage.Visible = true;
                                imgerror.Visible = true;
                            }
                        }
                        else
                        {
                            lblError.Visible = true;
                            lblError.ForeColor = Color.Red;
                            lblError.Text = "Receipt No. Already Exist.";
                            imgerror.Visible = true;
                        }
                    }
                    else
                    {
                        lblError.Visible = true;
                        lblError.ForeColor = Color.Red;
                        lblError.Text = "Voucher No. Already Exist.";
                        imgerror.Visible = true;

                    }
                }
                // This is a separate if, not an else, but isNew is only read above and never
                // changed, so at most one of the two branches runs.
                if (isNew == false)
                {
                    string IsIncltransCramt;
                    string IsIncltransCramtprevious;
                    DataTable dt = (DataTable)ViewState["CurrentTable"];
                    DataSet ds = (DataSet)chq.GetVoucherTypeByCode(ddlVchType.SelectedItem.Text).GetMaster();



                    // This flag comes from chkRoundWht. The receipt row on this path takes its
                    // RE_INCLTRANS_CRAMT from IsIncltransCramtprevious, which is set from chkIswHT
                    // further down.
                    if (chkRoundWht.Checked)
                    {
                        IsIncltransCramt = "1";
                    }
                    else
                    {
                        IsIncltransCramt = "0";
                    }

                    // PopCheque holds the receipt as loaded before editing. Its first row supplies
                    // the keys of the old records to delete. If the table is empty, nothing is
                    // deleted or written and the scope completes empty.
                    DataTable dtpre = (DataTable)ViewState["PopCheque"];
                    if (dtpre.Rows.Count > 0)
                    {
                        string reciStatusprevious = dtpre.Rows[0]["RE_STATUS"].ToString();
                        string dbserialnoprevious = dtpre.Rows[0]["RE_SER_NO"].ToString();
                        // The old receipt number is parsed as a decimal for the knock-off and
                        // receipt deletes, so a non-numeric stored number throws into the catch.
                        decimal vchnoprevious = Convert.ToDecimal(dtpre.Rows[0]["RE_RECEIPT_NO"]);
                        string vchrcodeprevious = dtpre.Rows[0]["RE_GL_DEBIT_CODE"].ToString();
                        string vchrtypeprevious = dtpre.Rows[0]["RE_VCHR_TYPE"].ToString();
                        string vchrnoprevious = dtpre.Rows[0]["RE_VCHR_NO"].ToString();
                        string vchraccprevious = dtpre.Rows[0]["RE_RECEIVED_FROM"].ToString();
                        string vchrcocodeprevious = dtpre.Rows[0]["RE_CO_CODE"].ToString();
                        string vchrYearprevious = dtpre.Rows[0]["RE_YEAR"].ToString();
                        int vchrperprevious = Convert.ToInt32(dtpre.Rows[0]["RE_PERIOD"]);
                        DateTime vchrdtprevious = Convert.ToDateTime(dtpre.Rows[0]["RE_DT"]);
                        string vchrSitecodeprevious = dtpre.Rows[0]["RE_SITECODE"].ToString();

                        string PermCreateTag = "";



                        // Removes all detail rows of the old voucher, using the old company, year,
                        // period, type and number, before anything new is written.
                        int returndelallDet = chq.DeleteAllVoucherDetails(vchrcocodeprevious, vchrYearprevious, vchrperprevious, vchrtypeprevious, vchrnoprevious);
                        // Fetches the knock-off links recorded against the old receipt. Each one
                        // is deleted before the receipt row, so no link outlives the row it points
                        // at.
                        DataSet dsedittrackknock = (DataSet)chq.GetEditTrackKnockoff(vchrcocodeprevious, vchrYearprevious, vchrcodeprevious, vchrtypeprevious, vchnoprevious, "1").GetMaster();

                        if (dsedittrackknock.Tables[0].Rows.Count > 0)
                        {

                            DataRow[] result = dsedittrackknock.Tables[0].Select();

                            string Ls_TKyear, LS_TKCocode, LS_TKvchType, LS_TKvchno, LS_TKacc, LS_TKvchrtype2, LS_TKvchrno2, LS_TKVchracc2, ls_year;
                            decimal ToTransNo2, TransNo2;
                            int Li_TKperTgt, Li_TKperSrc;
                            decimal ld_Cramt;


                            foreach (DataRow dr1 in result)
                            {


                                Ls_TKyear = dr1["TK_YEAR_TGT"].ToString();
                                LS_TKCocode = dr1["TK_CO_CODE"].ToString();

                                LS_TKvchType = dr1["TK_VCHRTYPE_TGT"].ToString();
                                LS_TKvchno = dr1["TK_VCHRNO_TGT"].ToString();

                                TransNo2 = Convert.ToDecimal(dr1["TK_TRANSNO_TGT"]);
                                LS_TKacc = dr1["TK_ACC_CODE"].ToString();
                                Li_TKperSrc = Convert.ToInt32(dr1["TK_PERIOD_SRC"]);
                                ld_Cramt = Convert.ToDecimal(dr1["TK_AMOUNT"]);


                                ls_year = dr1["TK_YEAR_SRC"].ToString();
                                LS_TKvchrtype2 = dr1["TK_VCHRTYPE_SRC"].ToString();
                                LS_TKvchrno2 = dr1["TK_VCHRNO_SRC"].ToString();
                                ToTransNo2 = Convert.ToDecimal(dr1["TK_TRANSNO_SRC"]);
                                LS_TKVchracc2 = dr1["TK_ACC_CODE"].ToString();
                                Li_TKperTgt = Convert.ToInt32(dr1["TK_PERIOD_SRC"]);

                                // The arguments do not depend on dr1, so every iteration issues
                                // the same delete for the old receipt's knock-off links.
                                int returndelydext = chq.DeleteTrackKnockoffEdit(vchrYearprevious, vchrcocodeprevious, vchrcodeprevious, vchrtypeprevious, vchnoprevious, "1");



                            }

                        }
                        // The payee falls back to txtDesCCPayee when txtPayee is empty.
                        string payeecode = txtPayee.Text;
                        if (string.IsNullOrEmpty(payeecode))
                        {
                            payeecode = txtDesCCPayee.Text;
                        }
                        string vchnoedit = lblVchrno.Text;
                        string reference = (txtReference.Text);

                        DataRow[] PropertyCode1 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000800'");

                        if (PropertyCode1.Count() > 0)
                        {
                            PropertyCode = PropertyCode1[0]["PD_USERVALUE"].ToString();
                        }

                        // A fresh serial is drawn, one past the current maximum, instead of
                        // reusing the old RE_SER_NO. It is computed before the old receipt row is
                        // deleted below, so the old row still counts toward the maximum.
                        ll_SerNo = vchr.GetMaximumSerial(year, company);
                        ll_SerNo += 1;

                        if (PropertyCode == "1")
                        {
                            if (string.IsNullOrEmpty(reference))
                            {
                                ld_Vchnoweb = _txt_Cheque.Text;
                            }
                            else
                            {
                                ld_Vchnoweb = reference;
                            }
                        }
                        else
                        {
                            ld_Vchnoweb = _txt_Cheque.Text;

                        }

                        // This checkbox value is the one stored as RE_INCLTRANS_CRAMT on update.
                        // It is the same checkbox the new-receipt path uses.
                        if (chkIswHT.Checked)
                        {
                            IsIncltransCramtprevious = "1";
                        }
                        else
                        {
                            IsIncltransCramtprevious = "0";
                        }


                        // The old receipt row is deleted by its old company, year, debit code,
                        // voucher type and receipt number. The receipt is then inserted again with
                        // the current page values, so changed key fields move the receipt rather
                        // than leaving a copy.
                        int returndelReci = vchr.DeleteReceipt(vchrcocodeprevious, vchrYearprevious, vchrcodeprevious, vchrtypeprevious, vchnoprevious);

                        #region schema Voucher master


                        vchrm.VM_CO_CODE = company;
                        vchrm.VM_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        vchrm.VM_YEAR = year;
                        vchrm.VM_PER = period;
                        vchrm.VM_NO = txtVchrno.Text;
                        vchrm.VM_DT_HIJ = null;
                        // Unlike the new-receipt path, the narration is stored here without the
                        // 80-character trim.
                        vchrm.VM_DESC = txtVchrNarr.Text;
                        vchrm.VM_DESC_ARB = null;
                        vchrm.VM_ACCRU_TAG = "0";
                        vchrm.VM_PST_TAG = "0";
                        vchrm.VM_DELETED = "0";
                        vchrm.VM_CREATEDBY = User;
                        vchrm.VM_MODIFIEDBY = null;
                        vchrm.VM_CREATEDWHEN = System.DateTime.Now;
                        vchrm.VM_MODIFIEDWHEN = DateTime.MinValue;
                        vchrm.VM_DT = Convert.ToDateTime(dtDate.SelectedDate);
                        vchrm.VM_VERIFIED = "0";
                        vchrm.VM_DUALCURR_TAG = "0";
                        vchrm.VM_TRANSFERTAG = null;
                        vchrm.VM_SITE_CODE = site;
                        vchrm.VM_PACKET_RECVD = 0;
                        vchrm.VM_PACKET_SENT = 0;
                        vchrm.VM_VERLVL_HIST = null;
                        vchrm.VM_VERUSR_HIST = null;
                        vchrm.VM_CREDIT_PER = 0;
                        // Stores the text form of the picked date, or an empty string when none is
                        // picked, rather than the "1"/"0" flag written for new receipts.
                        vchrm.VM_POSTDCHQ = rdposted.SelectedDate.ToString();
                        vchrm.VM_PAYEE = txtPayeeNarr.Text;
                        vchrm.VM_FIN_EFFECT = "1";
                        vchrm.VM_PERMNT_CREATD = "0";
                        vchrm.VM_POSTEDBY = null;

                        vl_EnvelopeVchr.SetMaster(vchrm);


                        // The voucher master is updated in place rather than deleted and
                        // reinserted like the receipt and details.
                        returnVchr = chq.UpdateVchrMaster(vl_EnvelopeVchr);
                        #endregion schema Voucher master
                        #region Schema receipt

                        reci.RE_CO_CODE = company;
                        reci.RE_YEAR = year;
                        reci.RE_PERIOD = period;
                        reci.RE_GL_DEBIT_CODE = System.Text.RegularExpressions.Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                        reci.RE_SER_NO = ll_SerNo;
                        reci.RE_RECEIPT_NO = _txt_Cheque.Text;
                        reci.RE_DT = dtDate.SelectedDate.Value;
                        reci.RE_RECEIVED_FROM = System.Text.RegularExpressions.Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                        reci.RE_VCHR_TYPE = ddlVchType.SelectedItem.Text;
                        reci.RE_VCHR_PER = period;
                        reci.RE_VCHR_NO = txtVchrno.Text;
                        reci.RE_CONTRACT_NO = txtContract.Text;
                        reci.RE_WHT_TYPE = ddl_WHTType.SelectedValue;
                        reci.RE_TAX_AMT = Convert.ToDecimal(txtTaxAmt.Text);
                        reci.RE_AMOUNT = Convert.ToDecimal(txtcdtAmt.Text);
                        reci.RE_PAYER = txtPayee.Text;
                        reci.RE_CURR_CODE = ddlCurrency.SelectedValue;
                        reci.RE_EXCH_RATE = 0;
                        reci.RE_CREATEDBY = User;
                        reci.RE_MODIFIEDBY = "";
                        reci.RE_CREATEDWHEN = System.DateTime.Now;
                        // The update path stores DateTime.MinValue here, where new receipts get
                        // the parsed 1753 date.
                        reci.RE_MODIFIEDWHEN = DateTime.MinValue;
                        reci.RE_SITECODE = site;
                        reci.RE_TRANSFERTAG = "";
                        reci.RE_REF = txtReference.Text;
                        reci.RE_ONACCOF = txtAccof.Text;
                        reci.RE_THROUGH = ddlMode.SelectedIndex.ToString();
                        reci.RE_REFNO = txtNo.Text;
                        reci.RE_DRAWNON = txtdrawn.Text;

                        reci.RE_INCLTRANS_CRAMT = IsIncltransCramtprevious;
                        reci.RE_WHT_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);

                        // Reading .Value throws when no cheque date is selected. The catch in Save
                        // then shows the error, and the earlier deletes are rolled back.
                        reci.RE_CHQ_DT = rdchqdate.SelectedDate.Value;
                        reci.RE_STATUS = "";
                        reci.RE_CANCEL_DATE = DateTime.MinValue;
                        vl_EnvelopeReci.SetMaster(reci);



                        // Reinserts the receipt with the current page values and the new serial.
                        // The detail helpers below then rebuild the voucher lines removed earlier.
                        returnReci = vchr.InsertReceipt(vl_EnvelopeReci);

                        if (chkIswHT.Checked)
                        {
                            returnDet = InsertBankDebitMultiDetail(txtVchrno.Text, dt, _txt_Cheque.Text, ld_Vchnoweb);
                            returnPayeeCr = InsertPayeeCreditMultiDetail(txtVchrno.Text, dt, _txt_Cheque.Text, ld_Vchnoweb);
                        }
                        else
                        {
                            returnDet = InsertBankDebitDetail(txtVchrno.Text, dt, ld_Vchnoweb);
                            returnPayeeCr = InsertPayeeCreditDetail(txtVchrno.Text, dt, _txt_Cheque.Text, ld_Vchnoweb);
                        }
                        #endregion Schema receipt

                        // As for a new receipt, withholding rows are rebuilt only while the
                        // Withholding Tax tab is enabled, and their result is not part of the
                        // success test.
                        if (tabwht.Enabled == true)
                        {
                            returnWht = InsertWHTDetail(txtVchrno.Text, dt, _txt_Cheque.Text, ld_Vchnoweb);
                        }

                        txtTotalAmt.Text = string.Format("{0:0.00}", Convert.ToDecimal(txtcdtAmt.Text));
                        txtWhtAmt.Text = string.Format("{0:0.00}", Convert.ToDecimal(txtTaxAmt.Text));
                        // Unlike the new-receipt path, the controls are not cleared after an
                        // update. The alert text uses lblGenVouchno rather than txtVchrno.
                        if (returnVchr == 1 && returnReci == 1 && returnDet == 1 && returnPayeeCr == 1)
                        {
                            lblAlert.Text = "Voucher number " + lblGenVouchno.Text + " updated.";
                            ScriptManager.RegisterStartupScript(Page, GetType(), "showAlert", "showAlert();", true);
                            ScriptManager.RegisterStartupScript(Page, GetType(), "showmodal", "showmodal();", true);
                            Utilities.SetMessage(lblMessage, "Record Updated Successfully ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                        }
                        else
                        {
                            Utilities.SetMessage(lblMessage, "Record Updated UnSuccessfull ", MessageType.Success);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }
                    }




                }
                // Reached after every branch that did not throw, including the duplicate-number
                // and empty-PopCheque cases where nothing was written. Only this call lets the
                // transaction commit.
                scope.Complete();
            }
            catch (Exception ex)
            {
                // Errors are logged and their message is shown on the page; the writes made
                // before the error are rolled back.
                ErrorLogger.AddError(ex);
                // The raw exception message is shown to the user. The success and error labels set
                // earlier in the try may still be visible alongside it.
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
                imgerror.Visible = true;
            }
            finally
            {
                // Disposing a scope whose Complete was never called aborts the ambient
                // transaction. Disposing after Complete commits it.
                if (scope != null) scope.Dispose();
            }
        }
        /// <summary>
        /// Returns "0" when the movement is allowed or not checked. Otherwise it returns a message
        /// naming the limit that was exceeded. ad_dr and ad_cr are the new amounts, and ad_old_dr
        /// and ad_old_cr the amounts already recorded, which are backed out of the stored limits
        /// first.
        /// </summary>
        private string CheckNegativeBalance(string company, string acc, decimal ad_dr, decimal ad_cr, decimal ad_old_dr, decimal ad_old_cr)
        {
            string Result = "0";

            try
            {
                decimal cr_limit, dr_limit;

                string Nature = "1";
                string isNegative = "0";

                // With no account row, isNegative stays "0" and Nature stays "1", so the limit
                // checks still run under the first nature group.
                DataSet dsIsNegative = (DataSet)chq.IsAllowNegative(company, acc).GetMaster();
                if (dsIsNegative.Tables[0].Rows.Count > 0)
                {
                    isNegative = dsIsNegative.Tables[0].Rows[0]["CA_ISNEGATIVE"].ToString();
                    Nature = dsIsNegative.Tables[0].Rows[0]["CA_NATURE"].ToString();
                }
                // An empty CA_ISNEGATIVE counts as "1", which skips every check and returns "0".
                if (string.IsNullOrEmpty(isNegative))
                    isNegative = "1";

                if (isNegative == "0")
                {
                    // Missing limit data counts as zero limits on both sides.
                    DataSet ds = (DataSet)chq.GetCreDebForCancel(company, acc).GetMaster();
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dr_limit = Convert.ToDecimal(ds.Tables[0].Rows[0]["DR_LIMIT"]);
                        cr_limit = Convert.ToDecimal(ds.Tables[0].Rows[0]["CR_LIMIT"]);
                    }
                    else
                    {
                        dr_limit = 0;
                        cr_limit = 0;
                    }

                    // Takes the absolute difference between the limit and the old amount. For
                    // example, limit 500 with old 100 gives 400, and limit 100 with old 500 also
                    // gives 400. The credit side below works the same way.
                    if (dr_limit > ad_old_dr)
                        dr_limit = dr_limit - ad_old_dr;
                    else
                        dr_limit = ad_old_dr - dr_limit;

                    if (cr_limit > ad_old_cr)
                        cr_limit = cr_limit - ad_old_cr;
                    else
                        cr_limit = ad_old_cr - cr_limit;

                    // Nets the two limits so that at most one side is non-zero. For example, dr
                    // 400 and cr 150 become dr 250 and cr 0, and equal limits become both 0.
                    if (dr_limit > cr_limit)
                    {
                        dr_limit = dr_limit - cr_limit;
                        cr_limit = 0;
                    }
                    if (dr_limit < cr_limit)
                    {
                        cr_limit = cr_limit - dr_limit;
                        dr_limit = 0;
                    }
                    if (cr_limit == dr_limit)
                    {
                        cr_limit = 0;
                        dr_limit = 0;
                    }
                    // Nets the new movement the same way. For example, credit 300 and debit 50
                    // become credit 250 and debit 0.
                    if (ad_cr > ad_dr)
                    {
                        ad_cr = ad_cr - ad_dr;
                        ad_dr = 0;
                    }
                    else if (ad_cr < ad_dr)
                    {
                        ad_dr = ad_dr - ad_cr;
                        ad_cr = 0;
                    }
                    else
                    {
                        ad_dr = 0;
                        ad_cr = 0;
                    }

                    // Natures "1" and "4" test the net credit against the debit-side limit.
                    // Continuing the example above, a dr_limit of 250 with a net credit of 300
                    // returns "Credit amount more than 250".
                    if (Nature == "1" || Nature == "4")
                    {
                        if (dr_limit < ad_cr)
                        {
                            return "Credit amount more than " + dr_limit.ToString();
                        }
                        // Any net credit is refused when a credit-side limit remains.
                        if (cr_limit > 0 && ad_cr > 0)
                        {
                            return "Credit amount more than 0.00";
                        }

                        // A remaining credit-side limit also requires the net debit to reach it.
                        // For example, a cr_limit of 100 with a net debit of 40 returns "Debit
                        // amount less than 100".
                        if (cr_limit > 0 && cr_limit > ad_dr)
                        {
                            return "Debit amount less than " + cr_limit.ToString();
                        }
                    }
                    else if (Nature == "3" || Nature == "2" || Nature == "5")
                    {
                        if (ad_dr > cr_limit)
                        {
                            return "Debit amount more than " + cr_limit.ToString();
                        }


                        // When dr_limit is positive, ad_dr >= dr_limit already implies ad_dr > 0,
                        // so this refuses any net debit while a debit-side limit remains.
                        if (dr_limit > 0 && (ad_dr > 0 || ad_dr >= dr_limit))
                        {
                            return "Debit amount more than 0.00";
                        }

                        if (dr_limit > 0 && dr_limit > ad_cr)
                        {
                            return "Credit amount less than " + dr_limit.ToString();
                        }


                    }
                    else
                        return "0";

                }

            }
            catch (Exception ex)
            {
                // On any error, the message is shown and the method still returns "0", the same
                // value it gives when the movement is allowed.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
            return Result;




        }



        #endregion Save
    }
}
