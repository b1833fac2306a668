/*
 * Copies the voucher being edited into a new voucher, in the target type, year and period chosen
 * on the page. The click handler first checks the page and period through the GL business layer
 * and stops with a browser alert on the first check that fails. It then picks a voucher number,
 * fills and saves one GL_VCHRMASTER record, and saves one GL_VCHRDETAIL record for each row of the
 * detail table held in ViewState. All records go through the shared iSherpDbContext objects and
 * IDBVoucherEntry envelopes. Any exception other than a thread abort sends the user back to the
 * voucher list.
 */
using System;
using System.Web.UI;
using iSherp_Core;
using Telerik.Web.UI;
using GLSetup;
using iSherp_Core.GL;
using System.Data;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Transactions;
using GLDataLayer;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Control = System.Web.UI.Control;

//VB instructions : Added CF(custom function) at prefix of custom functionality start .

namespace alroRex.GL
{
    public partial class IVoucherEntry : Page
    {
        /// <summary>
        /// Each early return below shows its reason in a startup-script alert, so the page reloads
        /// with the message and nothing is saved. The master record is always written before any
        /// detail line, and the detail lines are written only if the master save returns exactly 1.
        /// </summary>
        protected void btn_copy_vchr_Click(object sender, EventArgs e)
        {
            string saveVchr = vchr_drop.SelectedValue;
            // The target voucher type is kept in ViewState so that it survives the postback along
            // with the other copy settings.
            ViewState["Tovchr"] = saveVchr;

            string savepost = post_drop.SelectedValue;
            string saveverify = verifiy_drop.SelectedValue;
            string _VouchType = Txt_VouchType.Text;
            IBLVoucher _Blinterface = new Voucher_BL();
            try
            {
                // The detail rows copied later come from the GL_VCHRDETAIL table of this ViewState
                // DataSet, not from the grid control.
                this._dsData = (DataSet)this.ViewState["CurrentFormDataStore"];
                //CF Verification completed successfully
                if (CreateVchrsData() == true)
                {
                    //CF get the period date for selected user
                    var s = new DateTime(Convert.ToInt32(txtyearforcopy.Text), Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(period_drop.SelectedValue)), 1);
                    // s is day 1 of the selected year and period. e1 uses DaysInMonth for the same
                    // month, so period 2 in a leap year gives day 29. Both values throw if the
                    // year text or the period value is not a valid number, and that exception ends
                    // in the redirect at the bottom.
                    var e1 = new DateTime(Convert.ToInt32(txtyearforcopy.Text), Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(period_drop.SelectedValue)), System.DateTime.DaysInMonth(Convert.ToInt32(txtyearforcopy.Text), Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(period_drop.SelectedValue))));
                    DateTime closedate;
                    IDBVoucherEntry _VoucherEntry = new VoucherEntry();
                    try
                    {
                        // The finally block clears _envelope and _InitialisationValue whether this
                        // call succeeds or throws, so neither field keeps data from this lookup
                        // after this point.
                        _envelope = _VoucherEntry.GetPeriodInitialisationValue(Txt_VouchType.Text.ToString());
                        _InitialisationValue = (DataSet)_envelope.GetMaster();
                    }
                    finally
                    {
                        _envelope = null;
                        _InitialisationValue = null;
                    }
                    try
                    {
                        // The closed-date check runs only when a date is picked. A missing date is
                        // caught later by the empty-date check, so both cases are covered.
                        if (rdpAddDate.SelectedDate.HasValue && _VoucherEntry.CheckClosedDate(rdpAddDate.SelectedDate.Value) == true)
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Can not create voucher on closed Date');</script>", false);
                            UXUtilities.Enable_SaveTopControl(TopControl);
                            return;
                        }
                    }
                    finally
                    {
                        _VoucherEntry = null;
                    }
                    string vchr_id = "";
                    decimal qty_debit = 0, qty_credit = 0;
                    // In manual-number mode (munal) a blank number box stops the copy before any
                    // other check runs.
                    if (string.IsNullOrWhiteSpace(vchr_id_mul.Text) && munal)
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Enter Vocuher Number !');</script>", false);
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        return;
                    }
                    else
                    {
                        // This check compares text, so only the exact text "0" passes. A value
                        // such as "0.00" or an empty box is treated as unbalanced.
                        if ((txtQtyDiff.Text) != "0")
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Balance Voucher Amount !');</script>", false);
                            UXUtilities.Enable_SaveTopControl(TopControl);
                            return;
                        }
                        else
                        {
                            // A null SelectedDate turns into an empty string through ToString,
                            // which is how a missing date is detected here. Because of this check,
                            // the Convert.ToDateTime call on the detail date later always receives
                            // a real date.
                            if ((string.IsNullOrWhiteSpace(rdpAddDate.SelectedDate.ToString())))
                            {
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Please Select Voucher Date!');</script>", false);
                                UXUtilities.Enable_SaveTopControl(TopControl);
                                return;
                            }
                            else
                            {
                                // The grid must show at least two rows, since one line alone
                                // cannot balance.
                                if ((this.glVchDetail.Rows.Count) < 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert( 'Insert anther Row to save this Voucher! ');</script>", false);
                                    UXUtilities.Enable_SaveTopControl(TopControl);
                                    return;
                                }
                            }

                        }

                    }
                    DataTable dtChecking = new DataTable();
                    dtChecking.TableName = "GL_VCHRDETAIL";

                    IEnvelope _Envelope = new Envelope();

                    iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

                    // This one entry object and its envelope handle the period validation, the
                    // numbering and every detail-line save that follow.
                    IDBVoucherEntry _VoucherEntry1 = new VoucherEntry();
                    IEnvelope _Envelope1 = new Envelope();

                    int transactionstaus = 0;
                    // Any non-empty message from Period_Validation blocks the copy, and the text
                    // is placed directly into the alert.
                    string resp = _VoucherEntry1.Period_Validation().Message;

                    if (!string.IsNullOrEmpty(resp))
                    {
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + resp + "');</script>", false);
                        UXUtilities.Enable_SaveTopControl(TopControl);
                        return;
                    }
                    // The autonumber result is also kept in ViewState. When it is "0",
                    // CreateVoucherNumber_Copy only decides whether the copy goes ahead: an empty
                    // result stops it, and otherwise the number typed in vchr_id_mul becomes the
                    // voucher number. For any other autonumber result, the value returned by
                    // CreateVoucherNumber_Copy is stored as the number.
                    string autonumber = _VoucherEntry1.autonumber(saveVchr, UXUtilities.CompanyCode, UXUtilities.SiteCode).ID;
                    this.ViewState["autono_copy"] = autonumber;
                    if (autonumber == "0")
                    {
                        vchr_id = CreateVoucherNumber_Copy();
                        if (vchr_id == "")
                        {
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                            return;
                        }
                        else
                            this.ViewState["Vchrno_copy"] = vchr_id_mul.Text;
                    }
                    else
                    {
                        this.ViewState["Vchrno_copy"] = CreateVoucherNumber_Copy();
                    }
                    // The schema object for GL_VCHRMASTER is fetched before its properties are
                    // set. The envelope is given that same object before it is filled, and Create
                    // is called only after every field is assigned.
                    iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                    IDBVoucherEntry _Store = new VoucherEntry();
                    IEnvelope _Envelope2 = new Envelope();

                    _Envelope2.SetMaster(iSherpDbContext.GL_VCHRMASTER);

                    iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = company_drop.SelectedValue;
                    iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = saveVchr;
                    // The year and period come from the copy controls, not from the source
                    // voucher. The same values are written again on each detail line, so master
                    // and details stay consistent.
                    iSherpDbContext.GL_VCHRMASTER.VM_YEAR = txtyearforcopy.Text;
                    iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Conversion_DecimaltoString(period_drop.SelectedValue));
                    iSherpDbContext.GL_VCHRMASTER.VM_NO = ViewState["Vchrno_copy"].ToString();
                    iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = "";
                    iSherpDbContext.GL_VCHRMASTER.VM_DESC = txtNarration.Text.ToString();
                    iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = "";
                    // The checkbox is stored as the text flag "1" or "0".
                    if (ChkActive.Checked)
                        iSherpDbContext.GL_VCHRMASTER.VM_ACCRU_TAG = "1";
                    else
                        iSherpDbContext.GL_VCHRMASTER.VM_ACCRU_TAG = "0";

                    // The post and verify flags come from the dropdowns read at the start.
                    // VM_DELETED is set to "0", so the copy starts out as not deleted.
                    iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = savepost;
                    iSherpDbContext.GL_VCHRMASTER.VM_DELETED = "0";
                    iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = UXUtilities.User_ID;
                    iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = UXUtilities.User_ID;
                    iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = DateTime.Now;
                    iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = DateTime.Now;
                    // The master date is the first day of the selected period, while each detail
                    // line uses the date picked in rdpAddDate.
                    iSherpDbContext.GL_VCHRMASTER.VM_DT = s.Date;
                    iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = saveverify;
                    iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = "0";
                    iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = "0";
                    iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = UXUtilities.SiteCode;
                    iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = 0;
                    iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = 0;
                    iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = "";
                    iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = "";
                    iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = 0;
                    iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = "0";
                    iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = "0";
                    iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = DateTime.Now;
                    iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = "";
                    iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = "";
                    iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = UXUtilities.User_ID;
                    iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = DateTime.Now;

                    // Only a return value of exactly 1 leads into the detail loop. Any other value
                    // skips the loop and shows no message at all.
                    int strVoucher = _Store.Create(_Envelope2);
                    iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
                    // transactionstaus counts failed detail saves. It starts at 0 so that success
                    // can be judged once the loop ends.
                    transactionstaus = 0;
                    if (strVoucher == 1)
                    {
                        for (int j = 0; j < _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count; j++)
                        {
                            // For imported data, each view row's date, company, year, period and
                            // site are overwritten from the current session. AcceptChanges then
                            // commits the whole DataSet on every pass.
                            if (isimport == true)
                            {
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DT"] = rdpAddDate.SelectedDate;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CO_CODE"] = UXUtilities.CompanyCode;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_YEAR"] = UXUtilities.Curr_Year;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_VCHR_PER"] = UXUtilities.Curr_Per;
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_SITE_CODE"] = UXUtilities.SiteCode;
                                _dsData.AcceptChanges();
                            }
                            // All detail properties are set on the one shared GL_VCHRDETAIL object
                            // on every pass, which replaces the values left by the previous line.
                            iSherpDbContext.GL_VCHRDETAIL.VD_CO_CODE = company_drop.SelectedValue;
                            iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_TYPE = vchr_drop.SelectedValue;
                            iSherpDbContext.GL_VCHRDETAIL.VD_YEAR = txtyearforcopy.Text;
                            iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_PER = Convert.ToDecimal(UXUtilities.Conversion_DecimaltoString(period_drop.SelectedValue));
                            iSherpDbContext.GL_VCHRDETAIL.VD_VCHR_NO = ViewState["Vchrno_copy"].ToString();
                            iSherpDbContext.GL_VCHRDETAIL.VD_TRANS_NO = j + 1;

                            // The regex removes every character that is not a letter, digit or
                            // underscore. For example, "1100-200.01" becomes "110020001". The cost
                            // center code at the lower step is cleaned the same way.
                            string strCost = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");
                            iSherpDbContext.GL_VCHRDETAIL.VD_ACC_CODE = strCost;


                            iSherpDbContext.GL_VCHRDETAIL.VD_DT_HIJ = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DT_HIJ"].ToString();
                            iSherpDbContext.GL_VCHRDETAIL.VD_DESC = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DESC"].ToString();
                            iSherpDbContext.GL_VCHRDETAIL.VD_DESC_ARB = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DESC_ARB"].ToString();
                            // The debit and credit amounts are converted with no DBNull check, so
                            // a null amount in a row throws. That exception leads to the redirect
                            // in the outer catch.
                            iSherpDbContext.GL_VCHRDETAIL.VD_DR_AMT = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_AMT"]);
                            iSherpDbContext.GL_VCHRDETAIL.VD_CR_AMT = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_AMT"]);

                            iSherpDbContext.GL_VCHRDETAIL.VD_REF = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_REF"].ToString();

                            // A DBNull set-off amount is stored as 0 rather than passed on as
                            // null.
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_AMT_SETOFF"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_AMT_SETOFF"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_AMT_SETOFF = 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_RECON_TAG = "0";
                            iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT_HIJ = "0";
                            iSherpDbContext.GL_VCHRDETAIL.VD_PST_TAG = "0";
                            iSherpDbContext.GL_VCHRDETAIL.VD_BANK_STNO = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_BANK_STNO"].ToString();

                            strCost = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_COSTCNTR_CODE"].ToString(), @"[^\w\d]", "");
                            iSherpDbContext.GL_VCHRDETAIL.VD_COSTCNTR_CODE = strCost;

                            // A DBNull quantity is stored as 0.
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_QUANTITY"] == DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = 0;
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_QUANTITY = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_QUANTITY"]);
                            // An empty party code is stored as null instead of an empty string.
                            // The analysis fields further down follow the same rule.
                            if (!string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_PARTY_CODE"].ToString()))
                                iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_PARTY_CODE"].ToString();
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_PARTY_CODE = null;
                            iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDBY = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CREATEDBY"].ToString();

                            iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDBY = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_MODIFIEDBY"].ToString();
                            iSherpDbContext.GL_VCHRDETAIL.VD_CREATEDWHEN = DateTime.Now;
                            iSherpDbContext.GL_VCHRDETAIL.VD_MODIFIEDWHEN = DateTime.Now;
                            // Every detail line gets the picked voucher date, whatever date the
                            // source row had.
                            iSherpDbContext.GL_VCHRDETAIL.VD_DT = Convert.ToDateTime(rdpAddDate.SelectedDate);
                            iSherpDbContext.GL_VCHRDETAIL.VD_RECON_DT = DateTime.Now;
                            iSherpDbContext.GL_VCHRDETAIL.VD_VERIFIED = "0";
                            iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CURR_CODE"].ToString();
                            iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CUSTSUPP_CODE"].ToString();
                            // The type field is filled from the vd_custsupp_desc column, not from
                            // a column with the type's own name.
                            iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_TYPE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["vd_custsupp_desc"].ToString();
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_EXCH_RATE"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_EXCH_RATE"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_EXCH_RATE = 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_FCTRANS_TAG = "0";
                            // These DBNull checks for the reporting-currency amounts run first,
                            // but the string-based assignments further down set the same ten
                            // properties again and decide their final values.
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR1"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR1"]);
                            else
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR1"] = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR1"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR1"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR2"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR2"]);
                            else
                                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR2"] = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR2"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR2"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR3"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR3"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR3"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR3"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR4"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR4"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR4"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR4"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR5"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR5"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = 0;
                            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR5"] != System.DBNull.Value)
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR5"]);
                            else
                                iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_REF1 = "";
                            iSherpDbContext.GL_VCHRDETAIL.VD_REF2 = "";
                            iSherpDbContext.GL_VCHRDETAIL.VD_REF3 = "";
                            iSherpDbContext.GL_VCHRDETAIL.VD_SITE_CODE = UXUtilities.SiteCode;
                            iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_RECVD = 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_PACKET_SENT = 0;
                            // Each analysis code is copied as text, and an empty value becomes
                            // null.
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS1 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS1"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS1"].ToString() : (null);
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS2 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS2"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS2"].ToString() : (null);
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS3 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS3"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS3"].ToString() : (null);
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS4 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS4"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS4"].ToString() : (null);
                            iSherpDbContext.GL_VCHRDETAIL.VD_ANALYSIS5 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS5"].ToString()) ? _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_ANALYSIS5"].ToString() : (null);
                            iSherpDbContext.GL_VCHRDETAIL.VD_CUSTSUPP_CODE = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CUSTSUPP_CODE"].ToString();
                            iSherpDbContext.GL_VCHRDETAIL.VD_REF_11 = "";
                            iSherpDbContext.GL_VCHRDETAIL.VD_REF_12 = "";
                            iSherpDbContext.GL_VCHRDETAIL.VD_REF_13 = "";
                            iSherpDbContext.GL_VCHRDETAIL.VD_REF_14 = 0;

                            // The financial-effect, issued and reference fields are set to fixed
                            // values on every line. The issued date and time are the moment of the
                            // copy.
                            iSherpDbContext.GL_VCHRDETAIL.VD_FIN_EFFECT = "1";
                            iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED = "0";
                            iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_DATE = DateTime.Now;
                            iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_BY = UXUtilities.User_ID;
                            iSherpDbContext.GL_VCHRDETAIL.VD_ISSUED_WHEN = DateTime.Now;
                            iSherpDbContext.GL_VCHRDETAIL.VD_YEAREND_TAG = "";
                            iSherpDbContext.GL_VCHRDETAIL.VD_TEMP_SETOFF = 0;
                            // These lines set the final reporting-currency amounts for the line. A
                            // DBNull cell turns into an empty string through ToString and is
                            // stored as 0, while any other cell text is parsed as a decimal.
                            iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR1"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR1"].ToString()) : 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR1"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR1"].ToString()) : 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR2"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR2"].ToString()) : 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR2"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR2"].ToString()) : 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR3"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR3"].ToString()) : 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR3"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR3"].ToString()) : 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR4"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR4"].ToString()) : 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR4"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR4"].ToString()) : 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR5"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_REPCURR5"].ToString()) : 0;
                            iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = !string.IsNullOrEmpty(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR5"].ToString()) ? Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_REPCURR5"].ToString()) : 0;
                            // The last character of the currency code chooses one
                            // reporting-currency slot, and the line's debit and credit are copied
                            // into that slot. This replaces the value set just above. For example,
                            // a code ending in '2' with a debit of 150 sets VD_DR_REPCURR2 to 150.
                            // Codes ending in anything else keep the amounts from the row. An
                            // empty code makes Last() throw, which ends in the redirect in the
                            // outer catch.
                            string CurrValue = iSherpDbContext.GL_VCHRDETAIL.VD_CURR_CODE;
                            switch (CurrValue.Last())
                            {
                                case '1':
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_AMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_AMT"]);
                                    break;
                                case '2':
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_AMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR2 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_AMT"]);
                                    break;
                                case '3':
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_AMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR3 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_AMT"]);
                                    break;
                                case '4':
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_AMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR4 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_AMT"]);
                                    break;
                                case '5':
                                    iSherpDbContext.GL_VCHRDETAIL.VD_DR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_DR_AMT"]);
                                    iSherpDbContext.GL_VCHRDETAIL.VD_CR_REPCURR5 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[j]["VD_CR_AMT"]);
                                    break;
                            }

                            // The filled detail object goes into the shared envelope, which is
                            // saved through the same entry object used for numbering.
                            _Envelope1.SetMaster(iSherpDbContext.GL_VCHRDETAIL);
                            // The result is overwritten on every line, and each failed line is
                            // counted in transactionstaus.
                            strVoucher = _VoucherEntry1.CreateVoucher(_Envelope1);
                            if (strVoucher != 1)
                                transactionstaus++;
                        }

                        // strVoucher still holds the master result when there are no rows, so an
                        // empty detail table also reports success.
                        if (strVoucher == 1 && transactionstaus == 0)
                        {
                            // Success is reported only when every line's save returned 1.
                            Utilities.SetMessage(lblMessage, "Voucher Copied Successfully", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            imgerror.Visible = false;
                        }
                        else
                        {
                            // The failure branch still passes MessageType.Success. It shows the
                            // error image and hides the success image.
                            Utilities.SetMessage(lblMessage, "Voucher Copied Failed", MessageType.Success);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = false;
                            imgerror.Visible = true;
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // A thread abort is rethrown here so that the general catch below does not turn it
                // into a redirect.
                throw;
            }
            catch (Exception)
            {
                // Any other exception, from a validation step or from a save, sends the user back
                // to the voucher list. The redirect carries the menu code from the query string,
                // istrue=3 and the voucher type stored in ViewState["PVchrType"].
                Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 3 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "");
            }
        }
    }
}
