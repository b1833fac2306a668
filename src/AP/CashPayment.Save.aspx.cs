/*
 * Saves a cash payment from the page. It first adds the entered taxable amounts to the supplier's
 * yearly withholding total and works out the tax due once that total reaches the type's limit. It
 * then writes a voucher master, a payment master and one payment detail row per line of the cash
 * table. The ViewState flag "isNew" picks the path: one path checks that the voucher number is
 * unused and inserts everything; the other updates the voucher and payment master and also writes
 * cheque advice rows from the reference table. Each data-layer call returns an int, and the page
 * reports success only when the four results it checks are all 1.
 */
using GLDataLayer;
using GLSetup;
using iSherp_Core;
using Telerik.Web.UI;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Entity;
using iSherp_Core.Schema_Classes;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using alroRex.UserControls;
using alroRex.UserControls.CustomDrivedControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Reads ViewState keys "isNew", "Cash", "_dsSupplier", "_dsCash", "_dsBank" and
        /// "ReferenceTable", along with the page members company, site, year, period,
        /// screenparameter and User, so an earlier postback must have filled them. If "isNew" is
        /// missing, the unboxing cast throws NullReferenceException. That exception has no inner
        /// exception, so the catch block shows the general failure message.
        /// </summary>
        public void Save()
        {
            try
            {
                // _oEnvelope is reused: it carries the AP_SUPP_WHT entity to the withholding calls
                // and later the AP_PAYMENTMST entity to the master insert or update. SetMaster is
                // called on it again before each of those calls.
                IEnvelope _oEnvelope = new Envelope();
                // _oEnvelope1 carries each payment detail row, _oEnvelope3 the voucher master and
                // _oEnvelope4 each cheque advice row.
                IEnvelope _oEnvelope1 = new Envelope();
                IEnvelope _oEnvelope2 = new Envelope();
                IEnvelope _oEnvelope3 = new Envelope();
                IEnvelope _oEnvelope4 = new Envelope();
                // Hides an error left from an earlier postback. Below, the label is shown again
                // for a duplicate voucher number or an exception.
                lblError.Visible = false;
                // The direct cast needs the key to hold a bool. It decides which of the two blocks
                // below runs; neither block changes it.
                bool _isNew = (bool)ViewState["isNew"];
                // Holds the payment lines as rows with lblRowNumber, PAYDTL_* amount, type and
                // analysis columns, REG_CODE and CNT_CODE. Both paths index its first row, so it
                // must hold at least one row when a save is attempted.
                DataTable _dsCash = (DataTable)ViewState["Cash"];
                DataTable dtSupplier = (DataTable)ViewState["_dsSupplier"];
                // Each of these ints receives the return of one data-layer call. The success
                // checks compare the ones they read with 1, so starting at 0 means "not done".
                int _ddlyear = 0;
                int _ddlVouyear = 0;
                int _paymentmst = 0;
                int _chqadv = 0;
                int _paymentmstupdt = 0;
                int _ddlVouyear1 = 0;
                int _vchrmstr = 0;
                int _iApply1 = 0;
                int _iApply11 = 0;
                int _ival11and = 0;
                int _supwhtupd = 0;
                // Each table name is passed to GetSchemaObject before its entity class is created.
                // The call's return value is discarded.
                GLDataLayer.iSherpDbContext.GetSchemaObject("AP_PAYMENTMST");
                iSherp_Core.Schema_Classes.AP_PAYMENTMST _CashMst = new iSherp_Core.Schema_Classes.AP_PAYMENTMST();
                GLDataLayer.iSherpDbContext.GetSchemaObject("AP_PAYMENTDTL");
                // A single detail entity serves every row. The detail loop sets each of its
                // properties again before each insert.
                iSherp_Core.Schema_Classes.AP_PAYMENTDTL _CashDtl = new iSherp_Core.Schema_Classes.AP_PAYMENTDTL();
                GLDataLayer.iSherpDbContext.GetSchemaObject("GL_VCHRMASTER");
                iSherp_Core.Schema_Classes.GL_VCHRMASTER _VchMst = new iSherp_Core.Schema_Classes.GL_VCHRMASTER();
                GLDataLayer.iSherpDbContext.GetSchemaObject("AP_SUPP_WHT");
                // On the update branch only ASW_WHT_AMT is set on this entity. Company, supplier,
                // type and year travel separately in a key table built beside it.
                iSherp_Core.Schema_Classes.AP_SUPP_WHT _SuppWht = new iSherp_Core.Schema_Classes.AP_SUPP_WHT();
                GLDataLayer.iSherpDbContext.GetSchemaObject("AP_PAYADVICE");
                iSherp_Core.Schema_Classes.AP_PAYADVICE _ChqAdvice = new iSherp_Core.Schema_Classes.AP_PAYADVICE();

                // Insert path: check the voucher number, update or create the supplier's
                // withholding total, insert the voucher master, the payment master and the detail
                // rows, then refresh the totals and report.
                if (_isNew)
                {
                    int i = 0;
                    string s = "";
                    // This number is used for the existence check, VM_NO, PAY_VCHRNO and the
                    // success alert.
                    string vchrnumber = CreateVoucherNumber();
                    ViewState["Vchrno"] = CreateVoucherNumber();
                    string _vchrtype = ddlVoucher.SelectedItem.Text.Equals(DBNull.Value) ? "" : ddlVoucher.SelectedItem.Text;
                    // suppwhtamt is the total read from AP_SUPP_WHT. suppwhtamt1 is a copy taken
                    // when that total is above zero. suppwhatamt is the running total after adding
                    // grid amounts. tot_required_amt is the withholding tax due on this payment.
                    decimal suppwhtamt = 0;
                    decimal suppwhtamt1 = 0;
                    decimal suppwhatamt = 0;
                    decimal tot_required_amt = 0;
                    // When a voucher with this company, site, year, period, type and number
                    // already exists, nothing is written, and the else branch at the end of this
                    // block shows a duplicate-number message.
                    bool _blnCheckVoucher = vchr.CheckIfVoucherExist(company, site, year, period, _vchrtype, vchrnumber);

                    if (!_blnCheckVoucher)
                    {
                        // irownumber is i + 1 with i set to 0, so the filter below selects the
                        // rows whose lblRowNumber is 1.
                        int irownumber = i + 1;
                        var supp = COA_AccCheckList1.Text;
                        // Dashes are removed from the supplier account text. The result is the
                        // supplier code used to read, update and insert the AP_SUPP_WHT total.
                        var SuppCode = supp.Replace("-", string.Empty);
                        var COcode = UXUtilities.CompanyCode;
                        // DataTable.Select evaluates the filter text "lblRowNumber=1". Inside the
                        // loop, the withholding type, taxable amount and rate are read from the
                        // table's first row.
                        foreach (DataRow dr in _dsCash.Select("lblRowNumber=" + irownumber))
                        {
                            var wtype = string.Empty;
                            wtype = _dsCash.Rows[0]["PAYDTL_WHTTYPE"].ToString();
                            // A line with no withholding tax type adds nothing to the supplier's
                            // yearly total.
                            if (wtype == string.Empty) { _iApply1 = 1; continue; }
                            var whtAmt = _dsCash.Rows[0]["PAYDTL_WHTAMT"].ToString();
                            var whtTxAmt = _dsCash.Rows[0]["PAYDTL_TXABLEAMT"].ToString();
                            var whtRate = _dsCash.Rows[0]["PAYDTL_WHTRATE"].ToString();
                            // GetSupplierWhtRateLimit returns the set-up row for the withholding
                            // type. ST_CODE is the type code written to AP_SUPP_WHT, and
                            // ST_WHT_LIMIT is the yearly threshold compared with the running
                            // total. A type with no set-up row makes Rows[0] throw, and the catch
                            // block handles it.
                            DataSet wht_ds = (DataSet)vchr.GetSupplierWhtRateLimit(wtype).GetMaster();
                            var wht_st_code = string.Empty;
                            wht_st_code = wht_ds.Tables[0].Rows[0]["ST_CODE"].ToString();
                            var wht_amt = string.Empty;
                            wht_amt = wht_ds.Tables[0].Rows[0]["ST_WHT_LIMIT"].ToString();
                            // Reads the supplier's stored total for this type code, year and
                            // company. No rows means no total exists yet, so the first grid item
                            // inserts one.
                            DataSet ds_stspmstr1 = (DataSet)vchr.GetSupplierWithHolding(wht_st_code, year, SuppCode, COcode).GetMaster();

                            // The running total and the write calls are driven by the grid items,
                            // each read through its txttxamt box. Every item makes one update or
                            // insert call, and the tax test that follows runs once per item.
                            foreach (GridDataItem item in gv_Cash.Items)
                            {
                                if (ds_stspmstr1.Tables[0].Rows.Count != 0)
                                {
                                    var asw_type = ds_stspmstr1.Tables["AP_SUPP_WHT"].Rows[0]["ASW_WHT_TYPE"].ToString();
                                    // The amount comes from the first returned row. The dataset is
                                    // not read again after an update, so on every item this stays
                                    // the total stored before this save.
                                    suppwhtamt = Convert.ToDecimal(ds_stspmstr1.Tables["AP_SUPP_WHT"].Rows[0]["ASW_WHT_AMT"]);
                                    var txttxamt = (CustomNumericTxtBox)item.FindControl("txttxamt");
                                    // An empty box counts as "0", because Convert.ToDecimal throws
                                    // FormatException on an empty string.
                                    var _iTxtTXAmt = !string.IsNullOrEmpty(txttxamt.Text) ? txttxamt.Text : "0";

                                    // The new total is the stored total plus the taxable amounts
                                    // of this and earlier lines. Example: a stored 180,000 plus 30,000 entered gives
                                    // 210,000. suppwhtamt1 keeps the stored figure for the limit
                                    // test further down.
                                    if (suppwhtamt > 0)
                                    {
                                        suppwhtamt1 = suppwhtamt;
                                        // Math.Max lets a second item build on the running total
                                        // rather than on the stored one. Example: stored 180,000
                                        // and a first item of 30,000 give 210,000. A second item
                                        // of 20,000 then gives 20,000 + max(210,000, 180,000) =
                                        // 230,000.
                                        suppwhatamt = Convert.ToDecimal(_iTxtTXAmt) + Math.Max(suppwhatamt, suppwhtamt);
                                    }
                                    else
                                    {
                                        // With a stored total of zero or less, the running total
                                        // becomes this item's amount alone.
                                        suppwhatamt = Convert.ToDecimal(_iTxtTXAmt);
                                    }
                                    _SuppWht.ASW_WHT_AMT = suppwhatamt;
                                    // The key table has one row of four string columns: company,
                                    // supplier code, withholding type code and year. UpdateSuppWHT
                                    // receives it in its own envelope beside the entity that holds
                                    // only the new amount.
                                    DataTable dtupdate1 = new DataTable();
                                    IEnvelope _WhtEnv = new Envelope();
                                    DataRow dr1 = null;
                                    dtupdate1.Columns.Add(new DataColumn("CompanyCode", typeof(string)));
                                    dtupdate1.Columns.Add(new DataColumn("SupplierCode", typeof(string)));
                                    dtupdate1.Columns.Add(new DataColumn("WHTType", typeof(string)));
                                    dtupdate1.Columns.Add(new DataColumn("Year", typeof(string)));
                                    dr1 = dtupdate1.NewRow();
                                    dr1[0] = company;
                                    dr1[1] = SuppCode;
                                    dr1[2] = wht_st_code;
                                    dr1[3] = year;
                                    dtupdate1.Rows.Add(dr1);
                                    _WhtEnv.SetMaster(dtupdate1);
                                    _oEnvelope.SetMaster(_SuppWht);
                                    // _iApply1 keeps the result of the latest withholding write,
                                    // and the success check needs it to be 1.
                                    _iApply1 = _cp.UpdateSuppWHT(_oEnvelope, _WhtEnv);
                                }
                                else
                                {
                                    var txttxamt = (CustomNumericTxtBox)item.FindControl("txttxamt");
                                    var _iTxtTXAmt = !string.IsNullOrEmpty(txttxamt.Text) ? txttxamt.Text : "0";
                                    // A new AP_SUPP_WHT row starts the supplier's yearly total at
                                    // this item's taxable amount, with the type code from the
                                    // set-up lookup and the current year.
                                    _SuppWht.ASW_CO_CODE = company;
                                    _SuppWht.ASW_CUST_CODE = SuppCode;
                                    _SuppWht.ASW_CUST_TYPE = "2";
                                    _SuppWht.ASW_WHT_TYPE = wht_st_code;
                                    // The chained assignment also sets suppwhatamt, so the limit
                                    // test below compares this item's amount alone against the
                                    // limit.
                                    _SuppWht.ASW_WHT_AMT = suppwhatamt = Convert.ToDecimal(_iTxtTXAmt);
                                    _SuppWht.ASW_CREATEDBY = null;
                                    _SuppWht.ASW_CREATEDWHEN = System.DateTime.Now;
                                    _SuppWht.ASW_MODIFIEDBY = null;
                                    _SuppWht.ASW_MODIFIEDWHEN = System.DateTime.Now;
                                    _SuppWht.ASW_TRANSFERTAG = null;
                                    _SuppWht.ASW_YEAR = year;
                                    _oEnvelope.SetMaster(_SuppWht);
                                    _iApply1 = _cp.InsertSuppWHT(_oEnvelope);
                                    // The stored row is read again after the insert. The next grid
                                    // item then takes the update branch and adds to the total just
                                    // written.
                                    ds_stspmstr1 = (DataSet)vchr.GetSupplierWithHolding(wht_st_code, year, SuppCode, COcode).GetMaster();
                                }
                                // withholding calculation
                                if (suppwhatamt < Convert.ToDecimal(wht_amt))
                                {
                                    // If the new total is below the yearly limit, no tax is
                                    // deducted. Any amount already gathered for earlier grid items
                                    // is also reset to zero.
                                    tot_required_amt = 0;
                                }
                                else if (suppwhatamt >= Convert.ToDecimal(wht_amt))
                                {
                                    // Once the limit is reached, tax is charged on the whole
                                    // running total, not only on this payment, unless the stored
                                    // total was already above the limit. Example: a total of
                                    // 210,000 at a rate of 5 adds 210,000 / 100 × 5 = 10,500.
                                    if (suppwhtamt1 <= Convert.ToDecimal(wht_amt))
                                    { tot_required_amt += (Convert.ToDecimal(suppwhatamt / 100) * Convert.ToDecimal(whtRate)); }

                                    // ScriptManager registers a startup script only once per type
                                    // and key. With the key "Error", several grid items over the
                                    // limit still produce one alert in the response.
                                    System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", @"<script>alert('Information: Withholding tax limit has been exceeded.Tax will be deducted in any case even if cheque is revised.');</script>", false);
                                }
                                // If the stored total was already above the limit, only this
                                // payment's taxable amount is taxed. Example: a taxable 30,000
                                // at a rate of 5 adds 1,500.
                                if (suppwhtamt1 > Convert.ToDecimal(wht_amt))
                                {
                                    tot_required_amt = tot_required_amt + (Convert.ToDecimal(whtTxAmt) / 100 * Convert.ToDecimal(whtRate));

                                }

                            }

                        }
                        // A narration longer than 80 characters is cut to its first 79; for
                        // example, 100 characters become 79. The result is used as the voucher
                        // description and payee and in the payment master's narration fields.
                        s = txtVchrNarr.Text;
                        if (s.Length > 80) { s = s.Substring(0, 79); }
                        // Update VM_VCHR_TYPE  to selected VM_VCHR_TYPE (2 Cash Payment)
                        _VchMst.VM_CO_CODE = company;
                        _VchMst.VM_VCHR_TYPE = ddlVoucher.SelectedItem.Text;
                        _VchMst.VM_YEAR = year;
                        _VchMst.VM_PER = period;
                        _VchMst.VM_NO = vchrnumber;
                        _VchMst.VM_DT_HIJ = null;
                        _VchMst.VM_DESC = s;
                        _VchMst.VM_DESC_ARB = null;
                        _VchMst.VM_ACCRU_TAG = "0";
                        _VchMst.VM_PST_TAG = "0";
                        _VchMst.VM_DELETED = "0";
                        _VchMst.VM_CREATEDBY = User;
                        _VchMst.VM_MODIFIEDBY = null;
                        _VchMst.VM_CREATEDWHEN = DateTime.Now;
                        // Convert.ToDateTime parses this text with the current culture. Because
                        // day and month are both 01, it gives 1 January 1753 whether the culture
                        // reads month or day first, and that is the smallest value a SQL Server
                        // datetime column accepts.
                        _VchMst.VM_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                        // SelectedDate is nullable. Convert.ToDateTime on a null value returns
                        // DateTime.MinValue, so an empty picker does not throw here.
                        _VchMst.VM_DT = Convert.ToDateTime(VchrDate.SelectedDate);
                        _VchMst.VM_VERIFIED = "0";
                        _VchMst.VM_DUALCURR_TAG = "0";
                        _VchMst.VM_TRANSFERTAG = null;
                        _VchMst.VM_SITE_CODE = site;
                        _VchMst.VM_PACKET_RECVD = 0.0M;
                        _VchMst.VM_PACKET_SENT = 0.0M;
                        _VchMst.VM_VERLVL_HIST = null;
                        _VchMst.VM_VERUSR_HIST = null;
                        _VchMst.VM_CREDIT_PER = 0.0M;
                        _VchMst.VM_POSTDCHQ = "0";
                        _VchMst.VM_PAYEE = s;
                        _VchMst.VM_FIN_EFFECT = "1";
                        _VchMst.VM_PERMNT_CREATD = "0";
                        _VchMst.VM_POSTEDBY = null;
                        _oEnvelope3.SetMaster(_VchMst);
                        // _ddlVouyear1 holds the voucher insert result, one of the four values the
                        // success check needs to be 1. The voucher is written before the payment
                        // master and the detail rows.
                        _ddlVouyear1 = vchr.InsertVchrMaster(_oEnvelope3);

                        // Each analysis, cost centre and party box becomes null when empty, so the
                        // column gets null instead of an empty string. The cost centre boxes have
                        // dashes removed first, so a box holding only dashes also becomes null.
                        var anab = string.Empty;
                        if (ANAB_CODE.Text == "") { anab = null; }
                        else { anab = ANAB_CODE.Text; }
                        var anab2 = string.Empty;
                        if (ANAB2_CODE.Text == "") { anab2 = null; }
                        else { anab2 = ANAB2_CODE.Text; }
                        var anab3 = string.Empty;
                        if (ANAB3_CODE.Text == "") { anab3 = null; }
                        else { anab3 = ANAB3_CODE.Text; }
                        var anab4 = string.Empty;
                        if (ANAB4_CODE.Text == "") { anab4 = null; }
                        else { anab4 = ANAB4_CODE.Text; }
                        var anab5 = string.Empty;
                        if (ANAB5_CODE.Text == "") { anab5 = null; }
                        else { anab5 = ANAB5_CODE.Text; }
                        var bnkcstcntr = string.Empty;
                        // Example: a cost centre typed as "01-002" is stored as "01002".
                        if (Regex.Replace(CCB_Code.Text, "[-]", string.Empty) == "") { bnkcstcntr = null; }
                        else { bnkcstcntr = Regex.Replace(CCB_Code.Text, "[-]", string.Empty); }
                        var bnkparty = string.Empty;
                        if (SLB_CODE.Text == "") { bnkparty = null; }
                        else { bnkparty = SLB_CODE.Text; }
                        var suppanab = string.Empty;
                        if (ANAP_CODE.Text == "") { suppanab = null; }
                        else { suppanab = ANAP_CODE.Text; }
                        var suppanab2 = string.Empty;
                        if (ANAP2_CODE.Text == "") { suppanab2 = null; }
                        else { suppanab2 = ANAP2_CODE.Text; }
                        var suppanab3 = string.Empty;
                        if (ANAP3_CODE.Text == "") { suppanab3 = null; }
                        else { suppanab3 = ANAP3_CODE.Text; }
                        var supppanab4 = string.Empty;
                        if (ANAP4_CODE.Text == "") { supppanab4 = null; }
                        else { supppanab4 = ANAP4_CODE.Text; }
                        var supppanab5 = string.Empty;
                        if (ANAP5_CODE.Text == "") { supppanab5 = null; }
                        else { supppanab5 = ANAP5_CODE.Text; }
                        var suppcstcntr = string.Empty;
                        if (Regex.Replace(CCP_CODE.Text, "[-]", string.Empty) == "") { suppcstcntr = null; }
                        else { suppcstcntr = Regex.Replace(CCP_CODE.Text, "[-]", string.Empty); }
                        var supppartycode = string.Empty;
                        if (SLP_CODE.Text == "") { supppartycode = null; }
                        else { supppartycode = SLP_CODE.Text; }
                        //insert into cashmstr table
                        _CashMst.PAY_COCODE = company;
                        _CashMst.PAY_SITECODE = site;
                        _CashMst.PAY_YEAR = year;
                        _CashMst.PAY_PERIOD = period;
                        // The payment number from txtbm_no is also written to every detail row and
                        // shown in the success message.
                        _CashMst.PAY_NO = txtbm_no.Text;
                        // The master's cheque type is the literal "2" here, while the detail rows
                        // take "1" or "2" from screenparameter.
                        _CashMst.PAY_CHQTYPE = "2";
                        _CashMst.PAY_DT = dtDate.SelectedDate;
                        _CashMst.PAY_TYPE = ddlType.SelectedValue;
                        _CashMst.PAY_VCHRGEN = "1";
                        _CashMst.PAY_VCHRTYPE = ddlVoucher.SelectedItem.Text;
                        _CashMst.PAY_VCHRNO = vchrnumber;
                        _CashMst.PAY_NARRATION = s;
                        // screenparameter "0" takes the bank account box and "1" takes the cash
                        // account box, each with dashes removed. Any other value leaves
                        // PAY_BNKCODE unset.
                        if (screenparameter == "0")
                        { _CashMst.PAY_BNKCODE = Regex.Replace(COAB_CODEBANK.Text, "[-]", string.Empty); }
                        if (screenparameter == "1")
                        { _CashMst.PAY_BNKCODE = Regex.Replace(COAB_CODECASH.Text, "[-]", string.Empty); }
                        DataTable dtCash = (DataTable)ViewState["_dsCash"];
                        DataTable dtNar = (DataTable)ViewState["_dsBank"];
                        DataTable dsSupplier = (DataTable)ViewState["_dsSupplier"];
                        // The first row of "_dsSupplier" gives SupCode, stored as PAY_SUPPACC, and
                        // CstLnkCode, stored as PAY_DR_ACC_CODE. An empty table throws here, after
                        // the voucher and withholding writes.
                        var supcode = dsSupplier.Rows[0]["SupCode"].ToString();
                        var cstlnkcode = dsSupplier.Rows[0]["CstLnkCode"].ToString();
                        _CashMst.PAY_BNKCSTCNTR = bnkcstcntr;
                        _CashMst.PAY_BNKPARTY = bnkparty;
                        if (screenparameter == "1")
                        {
                            var typee = string.Empty;
                            typee = dtCash.Rows[0]["CashType"].ToString();
                        }
                        // due amount
                        decimal _iStspAmt = 0;
                        decimal iTaxAmt = 0;
                        decimal _iChqAmt = 0;
                        // The tax total is tot_required_amt, taken once whatever the number of
                        // cash rows.
                        if (_dsCash.Rows.Count > 0)
                        {
                            foreach (DataRow d in _dsCash.Rows)
                            {
                                iTaxAmt = tot_required_amt;
                            }
                        }
                        else
                        {
                            iTaxAmt = 0;
                        }
                        if (_dsCash != null)
                        {
                            if (_dsCash.Rows.Count > 0)
                            {
                                foreach (DataRow d in _dsCash.Rows)
                                {
                                    // Convert.ToDecimal throws InvalidCastException on a DBNull
                                    // cell, so every row needs a PAYDTL_STSP_AMT value, and later
                                    // a PAYDTL_CHQAMT value.
                                    _iStspAmt = _iStspAmt + Convert.ToDecimal(d["PAYDTL_STSP_AMT"]);
                                }
                            }
                            else
                            {
                                _iStspAmt = 0;
                            }
                        }
                        else
                        {
                            _iStspAmt = 0;
                        }
                        if (_dsCash != null)
                        {
                            if (_dsCash.Rows.Count > 0)
                            {
                                foreach (DataRow d in _dsCash.Rows)
                                {
                                    _iChqAmt = _iChqAmt + Convert.ToDecimal(d["PAYDTL_CHQAMT"]);
                                }
                            }
                            else
                            {
                                _iChqAmt = 0;
                            }
                        }
                        else
                        {
                            _iChqAmt = 0;
                        }
                        // The net amount is the lines' PAYDTL_CHQAMT total less withholding and
                        // the PAYDTL_STSP_AMT total. Example: lines of 60,000 and 40,000,
                        // withholding of 5,000 and PAYDTL_STSP_AMT totalling 2,000 give 100,000 −
                        // 5,000 − 2,000 = 93,000.
                        decimal ichqamt = _iChqAmt - iTaxAmt - _iStspAmt;
                        // The cash account comes from the first row of "_dsCash", the bank account
                        // from that of "_dsBank"; the table must have at least one row.
                        var setacc = screenparameter == "1" ? dtCash.Rows[0]["CashAcCode"].ToString() : dtNar.Rows[0]["AccCode"].ToString();
                        _CashMst.PAY_BNKACC = setacc;
                        _CashMst.PAY_BNKNARRATION = s;
                        _CashMst.PAY_CHQNO = "";
                        // The payment's voucher date comes from rdvchrdt, while VM_DT on the
                        // voucher master comes from VchrDate.
                        _CashMst.PAY_VCHRDT = rdvchrdt.SelectedDate;
                        _CashMst.PAY_SUPPCODE = Regex.Replace(COA_AccCheckList1.Text, "[-]", string.Empty);
                        _CashMst.PAY_SUPPTYPE = "2";
                        _CashMst.PAY_SUPPCSTCNTR = suppcstcntr;
                        _CashMst.PAY_SUPPPARTY = supppartycode;
                        _CashMst.PAY_SUPPACC = supcode;
                        _CashMst.PAY_DRNARRATION = s;
                        _CashMst.PAY_PAYEE = txtPayee.Text;
                        _CashMst.PAY_WHTACC = null;
                        _CashMst.PAY_WHTCSTCNTR = null;
                        _CashMst.PAY_WHTPARTY = null;
                        _CashMst.PAY_WHTNARRATION = "";
                        _CashMst.PAY_WHTROUND = "1";
                        _CashMst.PAY_CURRENCY = ddlCurrency.SelectedValue;
                        _CashMst.PAY_CHQPRN = "";
                        // Posted and verified flags start at "0"; this method does not set them to
                        // anything else.
                        _CashMst.PAY_POSTED = "0";
                        _CashMst.PAY_VERIFIED = "0";
                        _CashMst.PAY_TRANSFERRED = "";
                        _CashMst.PAY_PACKETSENT = 0.0M;
                        _CashMst.PAY_PACKETREC = 0.0M;
                        _CashMst.PAY_CHALLANDUEDT = DateTime.Now;
                        _CashMst.PAY_CHALLANNO = "";
                        _CashMst.PAY_CHALLANPRN = "";
                        _CashMst.PAY_CHALLAN_BANK = "";
                        _CashMst.PAY_CHALLANCHQ = 0.0M;
                        _CashMst.PAY_CHALLANDT = DateTime.Now;
                        _CashMst.PAY_VERIHISTORY = "";
                        _CashMst.PAY_USERHISTORY = "";
                        _CashMst.PAY_STATUS = "";
                        _CashMst.PAY_EXEMPREASON = "";
                        _CashMst.PAY_DOCTYPE = "";
                        _CashMst.PAY_CROSSCHQ = "";
                        _CashMst.PAY_BNKANALYSIS1 = anab;
                        _CashMst.PAY_BNKANALYSIS2 = anab2;
                        _CashMst.PAY_BNKANALYSIS3 = anab3;
                        _CashMst.PAY_BNKANALYSIS4 = anab4;
                        _CashMst.PAY_BNKANALYSIS5 = anab5;
                        _CashMst.PAY_SUPPANALYSIS1 = suppanab;
                        _CashMst.PAY_SUPPANALYSIS2 = suppanab2;
                        _CashMst.PAY_SUPPANALYSIS3 = suppanab3;
                        _CashMst.PAY_SUPPANALYSIS4 = supppanab4;
                        _CashMst.PAY_SUPPANALYSIS5 = supppanab5;
                        _CashMst.PAY_ACCNO = null;
                        _CashMst.PAY_BNKDETAIL = null;
                        _CashMst.PAY_DR_ACC_CODE = cstlnkcode;
                        _CashMst.PAY_REFNO = "";
                        _CashMst.PAY_SIGN1 = "";
                        _CashMst.PAY_SIGN2 = "";
                        _CashMst.PAY_DESIGSIGN1 = null;
                        _CashMst.PAY_DESIGSIGN2 = null;
                        _CashMst.PAY_BNKBRANCH = null;
                        _CashMst.PAY_CREATEDBY = User;
                        _CashMst.PAY_CREATEDWHEN = DateTime.Now;
                        _CashMst.PAY_MODIFIEDBY = User;
                        _CashMst.PAY_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                        _CashMst.PAY_CHQBOOKNO = 0.0M;
                        _CashMst.PAY_POSTDATED_TAG = "";
                        _CashMst.PAY_POSTDATED_DATE = DateTime.Now;
                        _CashMst.PAY_CRO_NUM = "";
                        _CashMst.PAY_KNOCKOFF_FROM = 0.0M;
                        // This is the net amount worked out above. Each detail row written below
                        // repeats it in PAYDTL_CHEQUEAMT.
                        _CashMst.PAY_CHEQUEAMT = ichqamt;
                        _CashMst.PAY_FORM_NO = "";
                        _CashMst.RGSTRTON_NO = txtRegNo.Text;
                        _CashMst.PAY_OPPSTN_NO = txtOppNo.Text;
                        _CashMst.PAY_ACKNWLDG_NO = txtAckNo.Text;
                        // An empty currency box counts as 0. A non-numeric box
                        // throws a FormatException, which sends the save to the catch block after
                        // the voucher and withholding rows are already written.
                        _CashMst.PAY_CURRENCY1 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency1.Text) ? txtCurrency1.Text : "0");
                        _CashMst.PAY_CURRENCY2 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency2.Text) ? txtCurrency2.Text : "0");
                        _CashMst.PAY_CURRENCY3 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency3.Text) ? txtCurrency3.Text : "0");
                        _CashMst.PAY_CURRENCY4 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency4.Text) ? txtCurrency4.Text : "0");
                        _CashMst.PAY_CURRENCY5 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency5.Text) ? txtCurrency5.Text : "0");
                        _oEnvelope.SetMaster(_CashMst);
                        // _ddlyear holds the master insert result, which the success check needs
                        // to be 1.
                        _ddlyear = _cp.InsertCashMaster(_oEnvelope);
                        //end cashmstr entry
                        var supname = string.Empty;
                        // The withholding type code for all detail rows is looked up once from the
                        // first line's type. If the lookup returns no row, st_code stays empty
                        // instead of throwing.
                        supname = _dsCash.Rows[0]["PAYDTL_WHTTYPE"].ToString();
                        DataSet st_ds = (DataSet)vchr.GetSupplierWhtRateLimit(supname).GetMaster();
                        var st_code = string.Empty;
                        st_code = st_ds.Tables[0].Rows.Count > 0 ? st_ds.Tables[0].Rows[0]["ST_CODE"].ToString() : string.Empty;
                        if (_dsCash != null)
                        {
                            // One detail row is inserted for each table row, whatever its
                            // lblRowNumber.
                            foreach (DataRow dr in _dsCash.Select())
                            {
                                var _paydtl_whtanlys1 = string.Empty;
                                if (dr["PAYDTL_WHTANLYS1"].ToString() == "") { _paydtl_whtanlys1 = null; }
                                else { _paydtl_whtanlys1 = dr["PAYDTL_WHTANLYS1"].ToString(); }

                                var _paydtl_whtanlys2 = string.Empty;
                                if (dr["PAYDTL_WHTANLYS2"].ToString() == "") { _paydtl_whtanlys2 = null; }
                                else { _paydtl_whtanlys2 = dr["PAYDTL_WHTANLYS2"].ToString(); }

                                var _paydtl_whtanlys3 = string.Empty;
                                if (dr["PAYDTL_WHTANLYS3"].ToString() == "") { _paydtl_whtanlys3 = null; }
                                else { _paydtl_whtanlys3 = dr["PAYDTL_WHTANLYS3"].ToString(); }

                                var _paydtl_whtanlys4 = string.Empty;
                                if (dr["PAYDTL_WHTANLYS4"].ToString() == "") { _paydtl_whtanlys4 = null; }
                                else { _paydtl_whtanlys4 = dr["PAYDTL_WHTANLYS4"].ToString(); }

                                var _paydtl_whtanlys5 = string.Empty;
                                if (dr["PAYDTL_WHTANLYS5"].ToString() == "") { _paydtl_whtanlys5 = null; }
                                else { _paydtl_whtanlys5 = dr["PAYDTL_WHTANLYS5"].ToString(); }

                                var _paydtl_whtcstcntr = string.Empty;
                                if (Regex.Replace(dr["PAYDTL_WHTCSTCNTR"].ToString(), "[-]", string.Empty) == "") { _paydtl_whtcstcntr = null; }
                                else { _paydtl_whtcstcntr = Regex.Replace(dr["PAYDTL_WHTCSTCNTR"].ToString(), "[-]", string.Empty); }

                                var _paydtl_suppPartyCode = string.Empty;
                                if (dr["PAYDTL_PARTY_CODE"].ToString() == "") { _paydtl_suppPartyCode = null; }
                                else { _paydtl_suppPartyCode = dr["PAYDTL_PARTY_CODE"].ToString(); }

                                var _paydtl_reg_code = string.Empty;
                                if (dr["REG_CODE"].ToString() == "") { _paydtl_reg_code = null; }
                                else { _paydtl_reg_code = dr["REG_CODE"].ToString(); }

                                var _paydtl_cnt_code = string.Empty;
                                if (dr["CNT_CODE"].ToString() == "") { _paydtl_cnt_code = null; }
                                else { _paydtl_cnt_code = dr["CNT_CODE"].ToString(); }

                                var _paydtli_stsp_type = string.Empty;
                                if (dr["PAYDTL_STSP_TYPE"].ToString() == "[None]")
                                { _paydtli_stsp_type = "0"; }

                                _CashDtl.PAYDTL_CO_CODE = company;
                                _CashDtl.PAYDTL_SITE_CODE = site;
                                _CashDtl.PAYDTL_YEAR = year;
                                _CashDtl.PAYDTL_CD_PERIOD = period;
                                _CashDtl.PAYDTL_NO = txtbm_no.Text;
                                // The detail cheque type follows screenparameter: "0" gives "1"
                                // and "1" gives "2". For any other value the property is not set
                                // here.
                                if (screenparameter == "0")
                                { _CashDtl.PAYDTL_CHQTYPE = "1"; }
                                if (screenparameter == "1")
                                { _CashDtl.PAYDTL_CHQTYPE = "2"; }
                                // The line's row number is used both as PAYDTL_TRANNO and as
                                // PAYDTL_PD_TRANSNO.
                                _CashDtl.PAYDTL_TRANNO = Convert.ToDecimal(dr["lblRowNumber"]);
                                _CashDtl.PAYDTL_NARRATION = dr["PAYDTL_NARRATION"].ToString();
                                _CashDtl.PAYDTL_CHQAMT = Convert.ToDecimal(dr["PAYDTL_CHQAMT"]);
                                _CashDtl.PAYDTL_TXABLEAMT = Convert.ToDecimal(dr["PAYDTL_TXABLEAMT"]);
                                // Every row gets the single type code found above, not the type
                                // stored in its own PAYDTL_WHTTYPE cell.
                                _CashDtl.PAYDTL_WHTTYPE = st_code;
                                _CashDtl.PAYDTL_WHTRATE = Convert.ToDecimal(dr["PAYDTL_WHTRATE"]);
                                // Each detail row stores the payment's total withholding. With two
                                // rows and 10,500 due, both rows hold 10,500.
                                _CashDtl.PAYDTL_WHTAMT = tot_required_amt;
                                _CashDtl.PAYDTL_CONTNO = dr["PAYDTL_CONTNO"].ToString();
                                _CashDtl.PAYDTL_WHTACC = dr["PAYDTL_WHTACC"].ToString();
                                _CashDtl.PAYDTL_WHTCSTCNTR = _paydtl_whtcstcntr;
                                _CashDtl.PAYDTL_PDC_CHQ = "";
                                _CashDtl.PAYDTL_WHTANLYS1 = _paydtl_whtanlys1;
                                _CashDtl.PAYDTL_WHTANLYS2 = _paydtl_whtanlys2;
                                _CashDtl.PAYDTL_WHTANLYS3 = _paydtl_whtanlys3;
                                _CashDtl.PAYDTL_WHTANLYS4 = _paydtl_whtanlys4;
                                _CashDtl.PAYDTL_WHTANLYS5 = _paydtl_whtanlys5;
                                _CashDtl.PAYDTL_EXEMPREASON = dr["PAYDTL_EXEMPREASON"].ToString();
                                _CashDtl.PAYDTL_PD_SITE_CODE = site;
                                _CashDtl.PAYDTL_PD_YEAR = year;
                                _CashDtl.PAYDTL_PD_PERIOD = period;
                                _CashDtl.PAYDTL_PD_NO = "";
                                _CashDtl.PAYDTL_PD_TRANSNO = Convert.ToDecimal(dr["lblRowNumber"]);
                                _CashDtl.PAYDTL_CHALANNO = dr["PAYDTL_CHALANNO"].ToString();
                                _CashDtl.PAYDTL_BANKTAX = "";
                                _CashDtl.PAYDTL_BANKBRANCH = "";
                                _CashDtl.PAYDTL_CHEQUETAX = "";
                                _CashDtl.PAYDTL_DATETAX = DateTime.Now;
                                _CashDtl.PAYDTL_CHQ_PRINTED = "";
                                _CashDtl.PAYDTL_CRPMNO = "";
                                _CashDtl.PAYDTL_PD_CO_CODE = "";
                                _CashDtl.PAYDTL_PD_BR_CODE = "";
                                _CashDtl.PAYDTL_PD_DOCCODE = "";
                                _CashDtl.PAYDTL_PD_DOCTYPE = "";
                                _CashDtl.PAYDTL_PD_SEQNO = "";
                                _CashDtl.PAYDTL_SCM_CHRG_TYPE = "";
                                _CashDtl.PAYDTL_STSP_TYPE = dr["PAYDTL_STSP_TYPE"].ToString();
                                _CashDtl.PAYDTL_STSP_RATE = Convert.ToDecimal(dr["PAYDTL_STSP_RATE"]);
                                _CashDtl.PAYDTL_STSP_AMT = Convert.ToDecimal(dr["PAYDTL_STSP_AMT"]);
                                _CashDtl.PAYDTL_STAX_AMT = Convert.ToDecimal(dr["PAYDTL_STAX_AMT"]);
                                _CashDtl.PAYDTL_STSP_ACC = dr["PAYDTL_STSP_ACC"].ToString();
                                _CashDtl.PAYDTL_SETOFFAMT = 0.0M;
                                _CashDtl.PAYDTL_PARTY_CODE = _paydtl_suppPartyCode;
                                _CashDtl.REG_CODE = _paydtl_reg_code;
                                _CashDtl.PAYDTL_CHEQUEAMT = ichqamt;
                                _CashDtl.CNT_CODE = _paydtl_cnt_code;
                                _CashDtl.PAYDTL_EXEMPNO = dr["PAYDTL_EXEMPNO"].ToString();
                                // Convert.ToDateTime throws InvalidCastException on a DBNull cell,
                                // so every row needs an exemption date. Text cells are parsed with
                                // the current culture.
                                _CashDtl.PAYDTL_EXEMPDATE = Convert.ToDateTime(dr["PAYDTL_EXEMPDATE"]);
                                _CashDtl.PAYDTL_EXEMPISSUEAUTH = dr["PAYDTL_EXEMPISSUEAUTH"].ToString();
                                _CashDtl.PAYDTL_GAINLOSS = Convert.ToDecimal(dr["PAYDTL_GAINLOSS"]);
                                _CashDtl.PAYDTL_PD_STSP_AMT = 0.0M;
                                _CashDtl.PAYDTL_PRT_STSP_PERC = 0.0M;
                                _CashDtl.PAYDTL_STAXAPPLY = "";
                                _CashDtl.PAYDTL_PRT_TYPE = "";
                                _CashDtl.PAYDTL_PRT_STAX_AMT = 0.0M;
                                _oEnvelope1.SetMaster(_CashDtl);
                                // _ddlVouyear is overwritten on each row. The success check
                                // therefore sees only the result of the last detail insert.
                                _ddlVouyear = _cp.InsertCashDetail(_oEnvelope1);
                            }
                        }
                        else
                        {
                            lblError.Text = "Please select detail entries";
                        }
                        // due amount
                        decimal _iStspAmt1 = 0;
                        // The three totals are worked out again for the on-screen boxes. _dsCash
                        // and tot_required_amt are unchanged since the first pass, so they match
                        // the figures behind PAY_CHEQUEAMT.
                        decimal iTaxAmt1 = 0;
                        decimal _iChqAmt1 = 0;
                        if (_dsCash.Rows.Count > 0)
                        {
                            foreach (DataRow d in _dsCash.Rows)
                            {
                                iTaxAmt1 = tot_required_amt;
                            }
                        }
                        else
                        {
                            iTaxAmt1 = 0;
                        }
                        if (_dsCash != null)
                        {
                            if (_dsCash.Rows.Count > 0)
                            {
                                foreach (DataRow d in _dsCash.Rows)
                                {
                                    _iStspAmt1 = _iStspAmt1 + Convert.ToDecimal(d["PAYDTL_STSP_AMT"]);
                                }
                            }
                            else
                            {
                                _iStspAmt1 = 0;
                            }
                        }
                        else
                        {
                            _iStspAmt1 = 0;
                        }
                        if (_dsCash != null)
                        {
                            if (_dsCash.Rows.Count > 0)
                            {
                                foreach (DataRow d in _dsCash.Rows)
                                {
                                    _iChqAmt1 = _iChqAmt1 + Convert.ToDecimal(d["PAYDTL_CHQAMT"]);
                                }
                            }
                            else
                            {
                                _iChqAmt1 = 0;
                            }
                        }
                        else
                        {
                            _iChqAmt1 = 0;
                        }
                        // The total box shows two decimals; for example, 93000 becomes "93000.00".
                        // The withholding and deduction boxes use decimal's default ToString,
                        // which keeps the scale the values already carry.
                        txtTotalAmt.Text = string.Format("{0:0.00}", (_iChqAmt1 - iTaxAmt1 - _iStspAmt1));
                        txtWhtAmt.Text = iTaxAmt1.ToString();
                        txtStspAmt.Text = _iStspAmt1.ToString();

                        // _iApply1 is also 1 when the first line has no withholding type, because
                        // the loop sets it before skipping the line.
                        if (_ddlyear == 1 && _iApply1 == 1 && _ddlVouyear1 == 1 && _ddlVouyear == 1)
                        {
                            // showAlert1, showAlert and showmodal are called by name in the
                            // browser when the response loads. The labels they display are filled
                            // first.
                            lblAlert1.Text = "New number " + txtbm_no.Text + " created.";
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showAlert1", "showAlert1();", true);

                            lblAlert.Text = "Voucher number " + vchrnumber + " created.";
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showAlert", "showAlert();", true);
                            System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showmodal", "showmodal();", true);
                            Utilities.SetMessage(lblMessage, "Record Saved Successfully", iSherp_Core.MessageType.Attention);
                            lblMessage.Visible = true;
                            imgsuccess.Visible = true;
                            // The form is cleared only after a fully successful save; on failure
                            // the entries stay on the page.
                            ClearControls();


                        }
                        else
                        {
                            // No write is reversed here. Any call that returned 1 before the
                            // failing one has already taken effect.
                            Utilities.SetMessage(lblMessage, "Record Saved UnSuccessfull, One more entries may cause error on save", iSherp_Core.MessageType.Error);
                            lblMessage.Visible = true;
                            imgerror.Visible = true;
                        }

                    }
                    else
                    {
                        // The duplicate-number message is shown before any write, since this
                        // branch is reached only when the existence check finds the voucher.
                        lblError.Visible = true;
                        lblError.ForeColor = System.Drawing.Color.Red;
                        lblError.Text = "Voucher No. Already Exist, Select Unique Voucher No.";
                        imgerror.Visible = true;
                    }
                }

                // Runs when "isNew" is false. It repeats the withholding accumulation, then
                // updates the voucher master, sends the payment master to UpdateCashDetail,
                // inserts the detail rows and writes cheque advice rows from ReferenceTable.
                if (!_isNew)
                {
                    int i = 0;
                    string a = "";
                    // The generated number here appears only in the success message. The voucher
                    // and payment rows use the number shown in lblGenVouchno.
                    string _vchrnumber = CreateVoucherNumber();
                    ViewState["Vchrno"] = CreateVoucherNumber();
                    string _vchrtype = ddlVoucher.SelectedItem.Text.Equals(DBNull.Value) ? "" : ddlVoucher.SelectedItem.Text;
                    decimal suppwhtamt = 0;
                    decimal suppwhtamt1 = 0;
                    decimal suppwhatamt = 0;
                    decimal tot_required_amt = 0;
                    DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                    DataTable dtWHT = (DataTable)ViewState["WHTTable"];
                    // ReferenceTable supplies the cheque advice rows written near the end of this
                    // path. It must be present with at least one row.
                    DataTable dtRef = (DataTable)ViewState["ReferenceTable"];
                    DataTable dtStsp = (DataTable)ViewState["STSPTable"];
                    DateTime? dt = CalDueDate(dtDate.SelectedDate);
                    decimal dueamt = 0;
                    int irownumber = i + 1;
                    var supp = COA_AccCheckList1.Text;
                    var SuppCode = supp.Replace("-", string.Empty);
                    var COcode = UXUtilities.CompanyCode;
                    // Same accumulation as the insert path. Only rows numbered 1 are selected,
                    // their values come from the table's first row, and each grid item updates or
                    // inserts the supplier's yearly total and adds to the tax due.
                    foreach (DataRow dr in _dsCash.Select("lblRowNumber=" + irownumber))
                    {
                        var wtype = string.Empty;
                        wtype = _dsCash.Rows[0]["PAYDTL_WHTTYPE"].ToString();
                        if (wtype == string.Empty) { _iApply1 = 1; continue; }
                        var whtAmt = _dsCash.Rows[0]["PAYDTL_WHTAMT"].ToString();
                        var whtTxAmt = _dsCash.Rows[0]["PAYDTL_TXABLEAMT"].ToString();
                        var whtRate = _dsCash.Rows[0]["PAYDTL_WHTRATE"].ToString();
                        DataSet wht_ds = (DataSet)vchr.GetSupplierWhtRateLimit(wtype).GetMaster();
                        var wht_st_code = string.Empty;
                        wht_st_code = wht_ds.Tables[0].Rows[0]["ST_CODE"].ToString();
                        var wht_amt = string.Empty;
                        wht_amt = wht_ds.Tables[0].Rows[0]["ST_WHT_LIMIT"].ToString();
                        DataSet ds_stspmstr1 = (DataSet)vchr.GetSupplierWithHolding(wht_st_code, year, SuppCode, COcode).GetMaster();
                        foreach (GridDataItem item in gv_Cash.Items)
                        {
                            if (ds_stspmstr1.Tables[0].Rows.Count != 0)
                            {
                                var asw_type = ds_stspmstr1.Tables["AP_SUPP_WHT"].Rows[0]["ASW_WHT_TYPE"].ToString();
                                suppwhtamt = Convert.ToDecimal(ds_stspmstr1.Tables["AP_SUPP_WHT"].Rows[0]["ASW_WHT_AMT"]);
                                var txttxamt = (CustomNumericTxtBox)item.FindControl("txttxamt");
                                var _iTxtTXAmt = !string.IsNullOrEmpty(txttxamt.Text) ? txttxamt.Text : "0";

                                if (suppwhtamt > 0)
                                {
                                    suppwhtamt1 = suppwhtamt;
                                    suppwhatamt = Convert.ToDecimal(_iTxtTXAmt) + Math.Max(suppwhatamt, suppwhtamt);
                                }
                                else
                                {
                                    suppwhatamt = Convert.ToDecimal(_iTxtTXAmt);
                                }
                                _SuppWht.ASW_WHT_AMT = suppwhatamt;
                                DataTable dtupdate1 = new DataTable();
                                IEnvelope _WhtEnv = new Envelope();
                                DataRow dr1 = null;
                                dtupdate1.Columns.Add(new DataColumn("CompanyCode", typeof(string)));
                                dtupdate1.Columns.Add(new DataColumn("SupplierCode", typeof(string)));
                                dtupdate1.Columns.Add(new DataColumn("WHTType", typeof(string)));
                                dtupdate1.Columns.Add(new DataColumn("Year", typeof(string)));
                                dr1 = dtupdate1.NewRow();
                                dr1[0] = company;
                                dr1[1] = SuppCode;
                                dr1[2] = wht_st_code;
                                dr1[3] = year;
                                dtupdate1.Rows.Add(dr1);
                                _WhtEnv.SetMaster(dtupdate1);
                                _oEnvelope.SetMaster(_SuppWht);
                                _iApply1 = _cp.UpdateSuppWHT(_oEnvelope, _WhtEnv);
                            }
                            else
                            {
                                var txttxamt = (CustomNumericTxtBox)item.FindControl("txttxamt");
                                var _iTxtTXAmt = !string.IsNullOrEmpty(txttxamt.Text) ? txttxamt.Text : "0";
                                _SuppWht.ASW_CO_CODE = company;
                                _SuppWht.ASW_CUST_CODE = SuppCode;
                                _SuppWht.ASW_CUST_TYPE = "2";
                                _SuppWht.ASW_WHT_TYPE = wht_st_code;
                                _SuppWht.ASW_WHT_AMT = suppwhatamt = Convert.ToDecimal(_iTxtTXAmt);
                                _SuppWht.ASW_CREATEDBY = null;
                                _SuppWht.ASW_CREATEDWHEN = System.DateTime.Now;
                                _SuppWht.ASW_MODIFIEDBY = null;
                                _SuppWht.ASW_MODIFIEDWHEN = System.DateTime.Now;
                                _SuppWht.ASW_TRANSFERTAG = null;
                                _SuppWht.ASW_YEAR = year;
                                _oEnvelope.SetMaster(_SuppWht);
                                _iApply1 = _cp.InsertSuppWHT(_oEnvelope);
                                ds_stspmstr1 = (DataSet)vchr.GetSupplierWithHolding(wht_st_code, year, SuppCode, COcode).GetMaster();
                            }
                            // withholding calculation
                            if (suppwhatamt < Convert.ToDecimal(wht_amt))
                            {
                                tot_required_amt = 0;
                            }
                            else if (suppwhatamt >= Convert.ToDecimal(wht_amt))
                            {
                                if (suppwhtamt1 <= Convert.ToDecimal(wht_amt))
                                { tot_required_amt += (Convert.ToDecimal(suppwhatamt / 100) * Convert.ToDecimal(whtRate)); }

                                System.Web.UI.ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", @"<script>alert('Information: Withholding tax limit has been exceeded.Tax will be deducted in any case even if cheque is revised.');</script>", false);
                            }
                            if (suppwhtamt1 > Convert.ToDecimal(wht_amt))
                            {
                                // Example: a stored total of 250,000 over a 200,000 limit, with a
                                // first-row taxable amount of 40,000 at rate 4, adds 40,000 / 100
                                // × 4 = 1,600.
                                tot_required_amt = tot_required_amt + (Convert.ToDecimal(whtTxAmt) / 100 * Convert.ToDecimal(whtRate));

                            }

                        }

                    }
                    // vchrNarr and a each hold the narration, cut to 79 characters when it exceeds
                    // 80. vchrNarr goes to the voucher master and a to the payment master.
                    var vchrNarr = txtVchrNarr.Text;
                    if (vchrNarr.Length > 80) { vchrNarr = vchrNarr.Substring(0, 79); }
                    a = txtVchrNarr.Text;
                    if (a.Length > 80) { a = a.Substring(0, 79); }
                    // Update VM_VCHR_TYPE  to selected VM_VCHR_TYPE (2 Cash Payment)
                    _VchMst.VM_CO_CODE = company;
                    _VchMst.VM_VCHR_TYPE = ddlVoucher.SelectedItem.Text;
                    _VchMst.VM_YEAR = year;
                    _VchMst.VM_PER = period;
                    // The voucher keeps the number shown in lblGenVouchno, not a newly generated
                    // one.
                    _VchMst.VM_NO = lblGenVouchno.Text;
                    _VchMst.VM_DT_HIJ = null;
                    _VchMst.VM_DESC = vchrNarr;
                    _VchMst.VM_DESC_ARB = null;
                    _VchMst.VM_ACCRU_TAG = "0";
                    _VchMst.VM_PST_TAG = "0";
                    _VchMst.VM_DELETED = "0";
                    _VchMst.VM_CREATEDBY = User;
                    _VchMst.VM_MODIFIEDBY = null;
                    _VchMst.VM_CREATEDWHEN = DateTime.Now;
                    _VchMst.VM_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                    _VchMst.VM_DT = Convert.ToDateTime(VchrDate.SelectedDate);
                    _VchMst.VM_VERIFIED = "0";
                    _VchMst.VM_DUALCURR_TAG = "0";
                    _VchMst.VM_TRANSFERTAG = null;
                    _VchMst.VM_SITE_CODE = site;
                    _VchMst.VM_PACKET_RECVD = 0.0M;
                    _VchMst.VM_PACKET_SENT = 0.0M;
                    _VchMst.VM_VERLVL_HIST = null;
                    _VchMst.VM_VERUSR_HIST = null;
                    _VchMst.VM_CREDIT_PER = 0.0M;
                    _VchMst.VM_POSTDCHQ = "0";
                    _VchMst.VM_PAYEE = vchrNarr;
                    _VchMst.VM_FIN_EFFECT = "1";
                    _VchMst.VM_PERMNT_CREATD = "0";
                    _VchMst.VM_POSTEDBY = null;
                    _oEnvelope3.SetMaster(_VchMst);
                    // The voucher update result is kept in _vchrmstr, which the success check
                    // reads.
                    _vchrmstr = vchr.UpdateVchrMaster(_oEnvelope3);
                    //insert into cashmstr table
                    var anab = string.Empty;
                    if (ANAB_CODE.Text == "") { anab = null; }
                    else { anab = ANAB_CODE.Text; }
                    var anab2 = string.Empty;
                    if (ANAB2_CODE.Text == "") { anab2 = null; }
                    else { anab2 = ANAB2_CODE.Text; }
                    var anab3 = string.Empty;
                    if (ANAB3_CODE.Text == "") { anab3 = null; }
                    else { anab3 = ANAB3_CODE.Text; }
                    var anab4 = string.Empty;
                    if (ANAB4_CODE.Text == "") { anab4 = null; }
                    else { anab4 = ANAB4_CODE.Text; }
                    var anab5 = string.Empty;
                    if (ANAB5_CODE.Text == "") { anab5 = null; }
                    else { anab5 = ANAB5_CODE.Text; }
                    // Same empty-to-null mapping as the insert path, with dashes removed from the
                    // cost centre first.
                    var bnkcstcntr = string.Empty;
                    if (Regex.Replace(CCB_Code.Text, "[-]", string.Empty) == "") { bnkcstcntr = null; }
                    else { bnkcstcntr = Regex.Replace(CCB_Code.Text, "[-]", string.Empty); }
                    var bnkparty = string.Empty;
                    if (SLB_CODE.Text == "") { bnkparty = null; }
                    else { bnkparty = SLB_CODE.Text; }
                    var suppanab = string.Empty;
                    if (ANAP_CODE.Text == "") { suppanab = null; }
                    else { suppanab = ANAP_CODE.Text; }
                    var suppanab2 = string.Empty;
                    if (ANAP2_CODE.Text == "") { suppanab2 = null; }
                    else { suppanab2 = ANAP2_CODE.Text; }
                    var suppanab3 = string.Empty;
                    if (ANAP3_CODE.Text == "") { suppanab3 = null; }
                    else { suppanab3 = ANAP3_CODE.Text; }
                    var supppanab4 = string.Empty;
                    if (ANAP4_CODE.Text == "") { supppanab4 = null; }
                    else { supppanab4 = ANAP4_CODE.Text; }
                    var supppanab5 = string.Empty;
                    if (ANAP5_CODE.Text == "") { supppanab5 = null; }
                    else { supppanab5 = ANAP5_CODE.Text; }
                    var suppcstcntr = string.Empty;
                    if (Regex.Replace(CCP_CODE.Text, "[-]", string.Empty) == "") { suppcstcntr = null; }
                    else { suppcstcntr = Regex.Replace(CCP_CODE.Text, "[-]", string.Empty); }
                    var supppartycode = string.Empty;
                    if (SLP_CODE.Text == "") { supppartycode = null; }
                    else { supppartycode = SLP_CODE.Text; }
                    _CashMst.PAY_COCODE = company;
                    _CashMst.PAY_SITECODE = site;
                    _CashMst.PAY_YEAR = year;
                    _CashMst.PAY_PERIOD = period;
                    _CashMst.PAY_NO = txtbm_no.Text;
                    _CashMst.PAY_CHQTYPE = "2";
                    _CashMst.PAY_DT = dtDate.SelectedDate;
                    _CashMst.PAY_TYPE = ddlType.SelectedValue;
                    _CashMst.PAY_VCHRGEN = "1";
                    _CashMst.PAY_VCHRTYPE = ddlVoucher.SelectedItem.Text;
                    _CashMst.PAY_VCHRNO = lblGenVouchno.Text;
                    _CashMst.PAY_NARRATION = a;
                    if (screenparameter == "0")
                    { _CashMst.PAY_BNKCODE = Regex.Replace(COAB_CODEBANK.Text, "[-]", string.Empty); }
                    if (screenparameter == "1")
                    { _CashMst.PAY_BNKCODE = Regex.Replace(COAB_CODECASH.Text, "[-]", string.Empty); }

                    _CashMst.PAY_BNKCSTCNTR = bnkcstcntr;
                    _CashMst.PAY_BNKPARTY = bnkparty;
                    // On this path the bank account, supplier type, supplier account, debit
                    // account, withholding rounding and cheque amount are set to null, empty or
                    // zero, not taken from the page or the totals.
                    _CashMst.PAY_BNKACC = null;
                    _CashMst.PAY_BNKNARRATION = a;
                    _CashMst.PAY_CHQNO = "";
                    _CashMst.PAY_VCHRDT = rdvchrdt.SelectedDate;
                    _CashMst.PAY_SUPPCODE = Regex.Replace(COA_AccCheckList1.Text, "[-]", string.Empty);
                    _CashMst.PAY_SUPPTYPE = null;
                    _CashMst.PAY_SUPPCSTCNTR = suppcstcntr;
                    _CashMst.PAY_SUPPPARTY = supppartycode;
                    _CashMst.PAY_SUPPACC = "";
                    _CashMst.PAY_DRNARRATION = a;
                    _CashMst.PAY_PAYEE = txtPayee.Text;
                    _CashMst.PAY_WHTACC = null;
                    _CashMst.PAY_WHTCSTCNTR = null;
                    _CashMst.PAY_WHTPARTY = null;
                    _CashMst.PAY_WHTNARRATION = "";
                    _CashMst.PAY_WHTROUND = "";
                    _CashMst.PAY_CURRENCY = ddlCurrency.SelectedValue;
                    _CashMst.PAY_CHQPRN = "";
                    _CashMst.PAY_POSTED = "0";
                    _CashMst.PAY_VERIFIED = "0";
                    _CashMst.PAY_TRANSFERRED = "";
                    _CashMst.PAY_PACKETSENT = 0.0M;
                    _CashMst.PAY_PACKETREC = 0.0M;
                    _CashMst.PAY_CHALLANDUEDT = DateTime.Now;
                    _CashMst.PAY_CHALLANNO = "";
                    _CashMst.PAY_CHALLANPRN = "";
                    _CashMst.PAY_CHALLAN_BANK = "";
                    _CashMst.PAY_CHALLANCHQ = 0.0M;
                    _CashMst.PAY_CHALLANDT = DateTime.Now;
                    _CashMst.PAY_VERIHISTORY = "";
                    _CashMst.PAY_USERHISTORY = "";
                    _CashMst.PAY_STATUS = "";
                    _CashMst.PAY_EXEMPREASON = "";
                    _CashMst.PAY_DOCTYPE = "";
                    _CashMst.PAY_CROSSCHQ = "";
                    _CashMst.PAY_BNKANALYSIS1 = anab;
                    _CashMst.PAY_BNKANALYSIS2 = anab2;
                    _CashMst.PAY_BNKANALYSIS3 = anab3;
                    _CashMst.PAY_BNKANALYSIS4 = anab4;
                    _CashMst.PAY_BNKANALYSIS5 = anab5;
                    _CashMst.PAY_SUPPANALYSIS1 = suppanab;
                    _CashMst.PAY_SUPPANALYSIS2 = suppanab2;
                    _CashMst.PAY_SUPPANALYSIS3 = suppanab3;
                    _CashMst.PAY_SUPPANALYSIS4 = supppanab4;
                    _CashMst.PAY_SUPPANALYSIS5 = supppanab5;
                    _CashMst.PAY_ACCNO = null;
                    _CashMst.PAY_BNKDETAIL = null;
                    _CashMst.PAY_DR_ACC_CODE = null;
                    _CashMst.PAY_REFNO = "";
                    _CashMst.PAY_SIGN1 = "";
                    _CashMst.PAY_SIGN2 = "";
                    _CashMst.PAY_DESIGSIGN1 = null;
                    _CashMst.PAY_DESIGSIGN2 = null;
                    _CashMst.PAY_BNKBRANCH = null;
                    _CashMst.PAY_CREATEDBY = User;
                    _CashMst.PAY_CREATEDWHEN = DateTime.Now;
                    _CashMst.PAY_MODIFIEDBY = "";
                    _CashMst.PAY_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                    _CashMst.PAY_CHQBOOKNO = 0.0M;
                    _CashMst.PAY_POSTDATED_TAG = "";
                    _CashMst.PAY_POSTDATED_DATE = DateTime.Now;
                    _CashMst.PAY_CRO_NUM = "";
                    _CashMst.PAY_KNOCKOFF_FROM = 0.0M;
                    _CashMst.PAY_CHEQUEAMT = 0.0M;
                    _CashMst.PAY_FORM_NO = "";
                    _CashMst.RGSTRTON_NO = txtRegNo.Text;
                    _CashMst.PAY_OPPSTN_NO = txtOppNo.Text;
                    _CashMst.PAY_ACKNWLDG_NO = txtAckNo.Text;
                    _CashMst.PAY_CURRENCY1 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency1.Text) ? txtCurrency1.Text : "0");
                    _CashMst.PAY_CURRENCY2 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency2.Text) ? txtCurrency2.Text : "0");
                    _CashMst.PAY_CURRENCY3 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency3.Text) ? txtCurrency3.Text : "0");
                    _CashMst.PAY_CURRENCY4 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency4.Text) ? txtCurrency4.Text : "0");
                    _CashMst.PAY_CURRENCY5 = Convert.ToDecimal(!string.IsNullOrEmpty(txtCurrency5.Text) ? txtCurrency5.Text : "0");
                    _oEnvelope.SetMaster(_CashMst);
                    // The payment master goes to UpdateCashDetail. Its result in _ddlyear counts
                    // toward success.
                    _ddlyear = _cp.UpdateCashDetail(_oEnvelope);
                    //end cashmstr entry
                    var supname = string.Empty;
                    supname = _dsCash.Rows[0]["PAYDTL_WHTTYPE"].ToString();
                    DataSet st_ds = (DataSet)vchr.GetSupplierWhtRateLimit(supname).GetMaster();
                    var st_code = string.Empty;
                    st_code = st_ds.Tables[0].Rows.Count > 0 ? st_ds.Tables[0].Rows[0]["ST_CODE"].ToString() : string.Empty;
                    if (_dsCash != null)
                    {
                        // Detail rows go through InsertCashDetail here as well, one call per table
                        // row, with the same field mapping as the insert path except where noted.
                        foreach (DataRow dr in _dsCash.Select())
                        {
                            var _paydtl_whtanlys1 = string.Empty;
                            if (dr["PAYDTL_WHTANLYS1"].ToString() == "") { _paydtl_whtanlys1 = null; }
                            else { _paydtl_whtanlys1 = dr["PAYDTL_WHTANLYS1"].ToString(); }

                            var _paydtl_whtanlys2 = string.Empty;
                            if (dr["PAYDTL_WHTANLYS2"].ToString() == "") { _paydtl_whtanlys2 = null; }
                            else { _paydtl_whtanlys2 = dr["PAYDTL_WHTANLYS2"].ToString(); }

                            var _paydtl_whtanlys3 = string.Empty;
                            if (dr["PAYDTL_WHTANLYS3"].ToString() == "") { _paydtl_whtanlys3 = null; }
                            else { _paydtl_whtanlys3 = dr["PAYDTL_WHTANLYS3"].ToString(); }

                            var _paydtl_whtanlys4 = string.Empty;
                            if (dr["PAYDTL_WHTANLYS4"].ToString() == "") { _paydtl_whtanlys4 = null; }
                            else { _paydtl_whtanlys4 = dr["PAYDTL_WHTANLYS4"].ToString(); }

                            var _paydtl_whtanlys5 = string.Empty;
                            if (dr["PAYDTL_WHTANLYS5"].ToString() == "") { _paydtl_whtanlys5 = null; }
                            else { _paydtl_whtanlys5 = dr["PAYDTL_WHTANLYS5"].ToString(); }

                            var _paydtl_whtcstcntr = string.Empty;
                            if (Regex.Replace(dr["PAYDTL_WHTCSTCNTR"].ToString(), "[-]", string.Empty) == "") { _paydtl_whtcstcntr = null; }
                            else { _paydtl_whtcstcntr = Regex.Replace(dr["PAYDTL_WHTCSTCNTR"].ToString(), "[-]", string.Empty); }

                            var _paydtl_suppPartyCode = string.Empty;
                            if (dr["PAYDTL_PARTY_CODE"].ToString() == "") { _paydtl_suppPartyCode = null; }
                            else { _paydtl_suppPartyCode = dr["PAYDTL_PARTY_CODE"].ToString(); }

                            var _paydtl_reg_code = string.Empty;
                            if (dr["REG_CODE"].ToString() == "") { _paydtl_reg_code = null; }
                            else { _paydtl_reg_code = dr["REG_CODE"].ToString(); }

                            var _paydtl_cnt_code = string.Empty;
                            if (dr["CNT_CODE"].ToString() == "") { _paydtl_cnt_code = null; }
                            else { _paydtl_cnt_code = dr["CNT_CODE"].ToString(); }

                            var _paydtli_stsp_type = string.Empty;
                            if (dr["PAYDTL_STSP_TYPE"].ToString() == "[None]")
                            { _paydtli_stsp_type = "0"; }
                            _CashDtl.PAYDTL_CO_CODE = company;
                            _CashDtl.PAYDTL_SITE_CODE = site;
                            _CashDtl.PAYDTL_YEAR = year;
                            _CashDtl.PAYDTL_CD_PERIOD = period;
                            _CashDtl.PAYDTL_NO = txtbm_no.Text;
                            // The detail cheque type is the literal "2" here, whatever
                            // screenparameter holds.
                            _CashDtl.PAYDTL_CHQTYPE = "2";
                            _CashDtl.PAYDTL_TRANNO = Convert.ToDecimal(dr["lblRowNumber"]);
                            _CashDtl.PAYDTL_NARRATION = dr["PAYDTL_NARRATION"].ToString();
                            _CashDtl.PAYDTL_CHQAMT = Convert.ToDecimal(dr["PAYDTL_CHQAMT"]);
                            _CashDtl.PAYDTL_TXABLEAMT = Convert.ToDecimal(dr["PAYDTL_TXABLEAMT"]);
                            _CashDtl.PAYDTL_WHTTYPE = st_code;
                            _CashDtl.PAYDTL_WHTRATE = Convert.ToDecimal(dr["PAYDTL_WHTRATE"]);
                            _CashDtl.PAYDTL_WHTAMT = tot_required_amt;
                            _CashDtl.PAYDTL_CONTNO = dr["PAYDTL_CONTNO"].ToString();
                            _CashDtl.PAYDTL_WHTACC = dr["PAYDTL_WHTACC"].ToString();
                            _CashDtl.PAYDTL_WHTCSTCNTR = _paydtl_whtcstcntr;
                            _CashDtl.PAYDTL_PDC_CHQ = "";
                            _CashDtl.PAYDTL_WHTANLYS1 = _paydtl_whtanlys1;
                            _CashDtl.PAYDTL_WHTANLYS2 = _paydtl_whtanlys2;
                            _CashDtl.PAYDTL_WHTANLYS3 = _paydtl_whtanlys3;
                            _CashDtl.PAYDTL_WHTANLYS4 = _paydtl_whtanlys4;
                            _CashDtl.PAYDTL_WHTANLYS5 = _paydtl_whtanlys5;
                            _CashDtl.PAYDTL_EXEMPREASON = dr["PAYDTL_EXEMPREASON"].ToString();
                            _CashDtl.PAYDTL_PD_SITE_CODE = site;
                            _CashDtl.PAYDTL_PD_YEAR = year;
                            _CashDtl.PAYDTL_PD_PERIOD = period;
                            _CashDtl.PAYDTL_PD_NO = "";
                            _CashDtl.PAYDTL_PD_TRANSNO = Convert.ToDecimal(dr["lblRowNumber"]);
                            _CashDtl.PAYDTL_CHALANNO = dr["PAYDTL_CHALANNO"].ToString();
                            _CashDtl.PAYDTL_BANKTAX = "";
                            _CashDtl.PAYDTL_BANKBRANCH = "";
                            _CashDtl.PAYDTL_CHEQUETAX = "";
                            _CashDtl.PAYDTL_DATETAX = DateTime.Now;
                            _CashDtl.PAYDTL_CHQ_PRINTED = "";
                            _CashDtl.PAYDTL_CRPMNO = "";
                            _CashDtl.PAYDTL_PD_CO_CODE = "";
                            _CashDtl.PAYDTL_PD_BR_CODE = "";
                            _CashDtl.PAYDTL_PD_DOCCODE = "";
                            _CashDtl.PAYDTL_PD_DOCTYPE = "";
                            _CashDtl.PAYDTL_PD_SEQNO = "";
                            _CashDtl.PAYDTL_SCM_CHRG_TYPE = "";
                            _CashDtl.PAYDTL_STSP_TYPE = dr["PAYDTL_STSP_TYPE"].ToString();
                            _CashDtl.PAYDTL_STSP_RATE = Convert.ToDecimal(dr["PAYDTL_STSP_RATE"]);
                            _CashDtl.PAYDTL_STSP_AMT = Convert.ToDecimal(dr["PAYDTL_STSP_AMT"]);
                            _CashDtl.PAYDTL_STAX_AMT = Convert.ToDecimal(dr["PAYDTL_STAX_AMT"]);
                            _CashDtl.PAYDTL_STSP_ACC = dr["PAYDTL_STSP_ACC"].ToString();
                            _CashDtl.PAYDTL_SETOFFAMT = 0.0M;
                            _CashDtl.PAYDTL_PARTY_CODE = _paydtl_suppPartyCode;
                            _CashDtl.REG_CODE = _paydtl_reg_code;
                            // PAYDTL_CHEQUEAMT comes from each row's own column here. The table
                            // must have that column, or the DataRow indexer throws
                            // ArgumentException.
                            _CashDtl.PAYDTL_CHEQUEAMT = Convert.ToDecimal(dr["PAYDTL_CHEQUEAMT"]);
                            _CashDtl.CNT_CODE = _paydtl_cnt_code;
                            _CashDtl.PAYDTL_EXEMPNO = dr["PAYDTL_EXEMPNO"].ToString();
                            _CashDtl.PAYDTL_EXEMPDATE = Convert.ToDateTime(dr["PAYDTL_EXEMPDATE"]);
                            _CashDtl.PAYDTL_EXEMPISSUEAUTH = dr["PAYDTL_EXEMPISSUEAUTH"].ToString();
                            _CashDtl.PAYDTL_GAINLOSS = Convert.ToDecimal(dr["PAYDTL_GAINLOSS"]);
                            _CashDtl.PAYDTL_PD_STSP_AMT = 0.0M;
                            _CashDtl.PAYDTL_PRT_STSP_PERC = 0.0M;
                            _CashDtl.PAYDTL_STAXAPPLY = "";
                            _CashDtl.PAYDTL_PRT_TYPE = "";
                            _CashDtl.PAYDTL_PRT_STAX_AMT = 0.0M;
                            _oEnvelope1.SetMaster(_CashDtl);
                            // As on the insert path, only the last detail insert's result reaches
                            // the success check.
                            _ddlVouyear = _cp.InsertCashDetail(_oEnvelope1);

                        }
                    }
                    else
                    { lblError.Text = "Please select detail entries"; }

                    // Advice rows are written only when the first reference row has an invoice
                    // number. If the table is missing or empty, this line throws.
                    var ref_no1 = dtRef.Rows[0]["CAD_INVOICE_NO"].ToString();
                    if (!string.IsNullOrEmpty(ref_no1))
                    {
                        foreach (DataRow dr in dtRef.Select())
                        {
                            _ChqAdvice.PAD_INV_NO = dr["CAD_INVOICE_NO"].ToString();
                            // DateTime.Parse reads the invoice date text with the current culture,
                            // so a value it cannot parse throws FormatException.
                            _ChqAdvice.PAD_INV_DT = DateTime.Parse(dr["CAD_INVOICE_DT"].ToString());
                            _ChqAdvice.PAD_GRN_NO = dr["CAD_GRNREF"].ToString();
                            _ChqAdvice.PAD_CONTRACT_REF = dr["CAD_CONTRACTREF"].ToString();
                            _ChqAdvice.PAD_CO_CODE = company;
                            _ChqAdvice.PAD_YEAR = year;
                            // screenparameter "1" puts the cash account code in PAD_PO_NO. Any
                            // other value uses the bank account code.
                            if (screenparameter == "1")
                            { _ChqAdvice.PAD_PO_NO = Regex.Replace(COAB_CODECASH.Text, "[-]", string.Empty); }
                            else { _ChqAdvice.PAD_PO_NO = Regex.Replace(COAB_CODEBANK.Text, "[-]", string.Empty); }
                            _ChqAdvice.PAD_NO = txtbm_no.Text;
                            _ChqAdvice.PAD_CHQ_TYPE = "1";
                            _oEnvelope4.SetMaster(_ChqAdvice);
                            // MODE "1" updates the advice and "0" inserts it. Any other value
                            // skips the row and leaves _iApply1 as it was. Each call overwrites
                            // _iApply1, so the success check sees the last advice result, not the
                            // withholding result.
                            if (dr["MODE"].ToString() == "1")
                            {
                                _iApply1 = _cp.UpdateChequeAdvice(_oEnvelope4);
                            }
                            else if (dr["MODE"].ToString() == "0")
                            { _iApply1 = _cp.InsertChequeAdvice(_oEnvelope4); }
                        }
                    }
                    // due amount
                    decimal _iStspAmt2 = 0;
                    // The display totals are recomputed from the same table and tax figure as
                    // before.
                    decimal iTaxAmt2 = 0;
                    decimal _iChqAmt2 = 0;
                    if (_dsCash.Rows.Count > 0)
                    {
                        foreach (DataRow d in _dsCash.Rows)
                        {
                            iTaxAmt2 = tot_required_amt;
                        }
                    }
                    else
                    {
                        iTaxAmt2 = 0;
                    }
                    if (_dsCash != null)
                    {
                        if (_dsCash.Rows.Count > 0)
                        {
                            foreach (DataRow d in _dsCash.Rows)
                            {
                                _iStspAmt2 = _iStspAmt2 + Convert.ToDecimal(d["PAYDTL_STSP_AMT"]);
                            }
                        }
                        else
                        {
                            _iStspAmt2 = 0;
                        }
                    }
                    else
                    {
                        _iStspAmt2 = 0;
                    }
                    if (_dsCash != null)
                    {
                        if (_dsCash.Rows.Count > 0)
                        {
                            foreach (DataRow d in _dsCash.Rows)
                            {
                                _iChqAmt2 = _iChqAmt2 + Convert.ToDecimal(d["PAYDTL_CHQAMT"]);
                            }
                        }
                        else
                        {
                            _iChqAmt2 = 0;
                        }
                    }
                    else
                    {
                        _iChqAmt2 = 0;
                    }
                    // Same display format as the insert path: the net total with two decimals,
                    // then the withholding and deduction amounts.
                    txtTotalAmt.Text = string.Format("{0:0.00}", (_iChqAmt2 - iTaxAmt2 - _iStspAmt2));
                    txtWhtAmt.Text = iTaxAmt2.ToString();
                    txtStspAmt.Text = _iStspAmt2.ToString();

                    // The same four-way success check as the new path, using the voucher update
                    // result.
                    if (_ddlyear == 1 && _iApply1 == 1 && _vchrmstr == 1 && _ddlVouyear == 1)
                    {
                        lblAlert1.Text = "New number " + txtbm_no.Text + " created.";
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showAlert1", "showAlert1();", true);

                        // The alert shows _vchrnumber, generated at the start of this path, not
                        // the lblGenVouchno number the rows were saved under.
                        lblAlert.Text = "Voucher number " + _vchrnumber.ToString() + " created.";
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showAlert", "showAlert();", true);
                        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.GetType(), "showmodal", "showmodal();", true);
                        Utilities.SetMessage(lblMessage, "Record Saved Successfully", iSherp_Core.MessageType.Attention);
                        lblMessage.Visible = true;
                        imgsuccess.Visible = true;
                        ClearControls();

                    }
                    else
                    {
                        Utilities.SetMessage(lblMessage, "Record Saved UnSuccessfull, One more entries may cause error on save", iSherp_Core.MessageType.Error);
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The label turns red in both branches below, and both branches log the exception.
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                // An exception with two levels of inner exception is reported as a duplicate
                // record, which is the shape a database key violation takes through Entity
                // Framework. Every other exception is logged and a general failure message is shown.
                if (ex.InnerException != null && ex.InnerException.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.InnerException.ToString()))
                {
                    lblError.Text = "Can not enter duplicate records";
                    ErrorLogger.AddError(ex);
                }
                else
                {
                    lblError.Text = "Record Saved UnSuccessfull, One more entries may cause error on save";
                    ErrorLogger.AddError(ex);
                }
            }
        }
    }
}
