/*
 * Clears the cash payment form and cancels a saved cheque along with its voucher. A cancel starts
 * in TopCancel_Click, which loads the cheque records and passes them to ValidateOnCancel. That
 * method returns the string "0" to allow the cancel, or a message to stop it. CancelCheque then
 * removes the cheque-side rows and calls f_CancelVoucher, which copies the voucher master and
 * detail rows into the deleted-voucher tables before deleting the details and updating the master.
 * f_CheckDeleteVoucher runs twice, once before the cheque-side deletes and again inside
 * f_CancelVoucher, and "0" means success in every validator.
 */
using System;
using System.Data;
using System.Windows;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.GL.Processes;


namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        /// <summary>
        /// Only resets the form through ClearControls; nothing is saved, cancelled or deleted in
        /// the database.
        /// </summary>
        private void TopClear_Click(object sender, System.EventArgs e)
        {
            ClearControls();
        }
        /// <summary>
        /// Returns the entry form to a blank state. It covers the first-entry selections in both
        /// lists, empty code and description text boxes, a rebuilt exchange-rate tab, the current
        /// date, hidden status messages, null ViewState tables and empty grids.
        /// </summary>
        private void ClearControls()
        {
            // Both lists go back to their first entry rather than to no selection, so the cleared
            // form still carries a currency and a type.
            ddlCurrency.SelectedIndex = 0;
            ddlType.SelectedIndex = 0;
            txtPayee.Text = string.Empty;
            txtVchrNarr.Text = string.Empty;
            COAB_CODEBANK.Text = string.Empty;
            COAB_CODECASH.Text = string.Empty;
            _txtBnk_title.Text = string.Empty;
            SLB_CODE.Text = string.Empty;
            txtSubDesc.Text = string.Empty;
            CCB_Code.Text = string.Empty;
            txtDesCC.Text = string.Empty;
            txtPayee.Text = string.Empty;
            SLP_CODE.Text = string.Empty;
            txtSubPDesc.Text = string.Empty;
            CCP_CODE.Text = string.Empty;
            txtDesCCPayee.Text = string.Empty;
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
            // The exchange-rate tab is rebuilt from the rate type that vchr reports, not just
            // emptied, so the cleared form gets the tab the current rate type calls for.
            string _exchangeRate = vchr.GetExchangeRateType();
            BindExchangeRateTab(_exchangeRate);
            // DateTime.Now includes the time of day, so the picker gets the current server date
            // and time, not a midnight value.
            dtDate.SelectedDate = DateTime.Now;
            // Both the error and the success message pairs are cleared and their images hidden, so
            // no result from the previous action stays on screen.
            lblError.Text = string.Empty;
            imgerror.Visible = false;
            lblMessage.Text = string.Empty;
            imgsuccess.Visible = false;
            // Setting these ViewState keys to null discards the tables held between postbacks. Any
            // later code reading them must treat null as "no rows", not as an empty table.
            ViewState["Cash"] = null;
            ViewState["Voucher"] = null;
            ViewState["VoucherDetail"] = null;
            ViewState["Reference"] = null;
            ViewState["CurrentTable"] = null;
            // Binding an empty string array still runs DataBind, so each grid renders with no rows
            // instead of keeping the rows from its last binding.
            gv_Cash.DataSource = new string[] { };
            gv_Cash.DataBind();
            gv_Vch.DataSource = new string[] { };
            gv_Vch.DataBind();
            GrdVchrDtl.DataSource = new string[] { };
            GrdVchrDtl.DataBind();
            gv_Ref.DataSource = new string[] { };
            gv_Ref.DataBind();
        }
        /// <summary>
        /// Starts the cancel of the cheque returned by GetChequedetails. It stops with "No Record
        /// Found!" when the first table is empty. Otherwise it runs ValidateOnCancel and cancels
        /// only when that returns "0"; any other string is shown as the reason. Exceptions from
        /// either step are logged and their message shown in red on lblError.
        /// </summary>
        protected void TopCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The isCancel flag is set before the lookup and stays true even when no row is
                // found or validation fails; nothing here resets it.
                ViewState["isCancel"] = true;
                var _dsGetRecordsForCancel = GetChequedetails();
                // Only Tables[0] is checked here, while the validators read GL_CHEQUES by name.
                // Both see the same cheque row only when GL_CHEQUES is the first table in the
                // DataSet.
                if (_dsGetRecordsForCancel.Tables[0].Rows.Count > 0)
                {
                    var validate = ValidateOnCancel(_dsGetRecordsForCancel);
                    // The literal "0" means every check passed. Any other value, including an
                    // exception message returned from the validator's catch, blocks the cancel.
                    if (validate == "0")
                    {
                        CancelCheque(_dsGetRecordsForCancel);
                    }
                    else
                    {
                        // A failed validation is shown on lblMessage with the error image, not on
                        // lblError as in the no-record and exception paths.
                        lblMessage.Text = validate;
                        imgsuccess.Visible = false;
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found!";
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Runs the cancel checks against row 0 of GL_CHEQUES and returns the first failing
        /// message, or "0" when all pass. The order is: last cheque number, cancelled status,
        /// closed date and user edit rights. Then come the reconciled entries when the preference
        /// is "1", and for cheque type "0" the set-off amount against the knock-off total. Each
        /// check can return, so later checks run only when earlier ones pass.
        /// </summary>
        private string ValidateOnCancel(DataSet _dsGetRecordsForCancel)
        {
            try
            {
                // All fields come from row 0. Convert.ToDecimal, ToInt32 and ToDateTime throw on
                // DBNull, which lands in the catch and is returned as the reason.
                string _LastStatus = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                Decimal _ChqSrNo = Convert.ToDecimal(_dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string _ChqBankCode = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string _ChqVchrType = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string _ChqVchrNo = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string _ChqType = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string _gs_CompanyCode = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string _gs_CurrentYear = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                Int32 _gs_CurrentPeriod = Convert.ToInt32(_dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                System.DateTime ldt_ChqDt = Convert.ToDateTime(_dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);
                // These defaults stay in place when no knock-off tracking row exists. They are
                // only passed on later, to GetKnockoffAmountonEdit, when the set-off amount is
                // positive.
                string _chqYear = "";
                string _bankcode = "";
                string _chqVchrType = "";
                Decimal _chqNo = new decimal();
                string _fstype = "";
                int _per = 0;
                string _vchrType = "";
                string _vchrNo = "";
                string _type = "";
                // Looks up the knock-off tracking row for this cheque by company, year, bank,
                // voucher type and cheque number. Only its first row is used, even if more are
                // returned.
                DataSet _dschequeknock = (DataSet)vchr.GetEditTrackKnockoff(_gs_CompanyCode, _gs_CurrentYear, _ChqBankCode, _ChqVchrType, _ChqSrNo, "1").GetMaster();
                if (_dschequeknock.Tables[0].Rows.Count > 0)
                {
                    _chqYear = _dschequeknock.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                    _bankcode = _dschequeknock.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                    _chqVchrType = _dschequeknock.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                    _chqNo = Convert.ToDecimal(_dschequeknock.Tables[0].Rows[0]["TK_CHQ_NO"]);
                    _fstype = _dschequeknock.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                    _per = Convert.ToInt32(_dschequeknock.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                    _vchrType = _dschequeknock.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                    _vchrNo = _dschequeknock.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                    _type = _dschequeknock.Tables[0].Rows[0]["TK_TYPE"].ToString();
                }
                // Trace for cheque number 105: a result of -1 returns the corruption message; 107
                // is above 105 and blocks the cancel because later cheques exist; 105 or lower
                // lets the checks continue.
                Decimal _lastChqNo = vchr.ValidateLastCheque(_gs_CompanyCode, _gs_CurrentYear, _ChqBankCode, _ChqVchrType, _gs_CurrentPeriod, _ChqVchrNo);
                if (_lastChqNo < 0)
                {
                    return "Database has been corrupted";
                }
                else if (_lastChqNo > _ChqSrNo)
                {
                    return "You can not revise this cheque beacuse you have created cheque(s) after this.";
                }
                else if (_LastStatus == "Cancelled")
                {
                    return "This cheque has been cancelled and cannot be revised.";
                }
                else
                {
                    // A positive result means the cheque date falls in a closed period and the
                    // cancel stops; zero or a negative value lets it pass.
                    int _isclosed = vchr.CheckClosedDate(ldt_ChqDt, "00");
                    if (_isclosed > 0)
                    {
                        return "Cheque date" + ldt_ChqDt.ToString() + "has been closed";
                    }
                    // CheckifUserEditAuthorize is given the page's User. The string "0" means no
                    // edit rights for this voucher type, and any other value passes.
                    string _userEditAuthorize = vchr.CheckifUserEditAuthorize(_ChqVchrType, User);
                    if (_userEditAuthorize == "0")
                    {
                        return "You are not authorize to revise this cheque.";
                    }
                    // Reads the preference row whose PD_PROPERTYCODE is 0000000700 from
                    // _dsPreference, which must already be loaded. If no row matches, indexing [0]
                    // throws and the exception text becomes the returned reason.
                    DataRow[] _drPre = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000700'");
                    String rbvalue = _drPre[0]["PD_USERVALUE"].ToString();
                    // The reconciled-entry count is checked only when the preference value is
                    // exactly "1". A negative count is reported as a lookup failure, and any
                    // positive count blocks the cancel.
                    if (rbvalue == "1")
                    {
                        Int32 _count = vchr.GetReconciledEntriesCount(_gs_CompanyCode, _ChqVchrType, _gs_CurrentYear, _gs_CurrentPeriod, _ChqVchrNo);
                        if (_count < 0)
                        {
                            return "Unexpected error encountered while getting reconcile information from voucher detail.";
                        }
                        if (_count > 0)
                        {
                            return "Voucher has reconciled entries";
                        }
                    }
                    // Only cheque type "0" gets the knock-off check. When the voucher's set-off
                    // amount is positive, the total from GetKnockoffAmountonEdit, keyed by the
                    // tracking row values read above, must match it exactly. Example: set-off 500
                    // with a knock-off total of 500 passes; 500 against 300 returns the
                    // knocked-off message. A zero set-off skips the comparison.
                    if (_ChqType == "0")
                    {
                        Decimal _setOfAmt = vchr.GetSetOffAmountonEdit(_gs_CompanyCode, _ChqVchrType, _gs_CurrentYear, _gs_CurrentPeriod, _ChqVchrNo);
                        if (_setOfAmt < 0)
                        {
                            return "Data has been corrupted";
                        }
                        if (_setOfAmt > 0)
                        {
                            var _resKnockoffTot = vchr.GetKnockoffAmountonEdit(_gs_CompanyCode, _chqYear, _bankcode, _chqVchrType, _chqNo, _type, _fstype, _per, _vchrType, _vchrNo);
                            if (_resKnockoffTot != _setOfAmt)
                            {
                                return "Voucher has been knocked off.";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown on lblMessage, logged, and returned in place of
                // "0", so the caller displays it as the reason and does not go on to CancelCheque.
                string _error = ex.Message;
                if (_error != null)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = _error;
                    imgerror.Visible = true;
                    ErrorLogger.AddError(ex);
                }
                return _error;
            }
            return "0";
        }
        /// <summary>
        /// Once the voucher passes its balance check, removes the cheque-side records (advice
        /// references, supplier WHT, WHT detail, STSP, the cheque rows, then the status update),
        /// and then cancels the voucher. The results of the individual cheque-side calls are not
        /// checked. Only the result of f_CancelVoucher chooses the message shown.
        /// </summary>
        private void CancelCheque(DataSet _dsRecords)
        {
            try
            {
                // Reads the same row-0 cheque fields as ValidateOnCancel from the same DataSet, so
                // both methods act on one cheque.
                string _LastStatus = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                Decimal _ChqSrNo = Convert.ToDecimal(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string _ChqBankCode = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string _ChqVchrType = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string _ChqVchrNo = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string _ChqType = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string _gs_CompanyCode = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string _gs_CurrentYear = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                Int32 _gs_CurrentPeriod = Convert.ToInt32(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                System.DateTime ldt_ChqDt = Convert.ToDateTime(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);
                // The payee code comes from Tables[0] and is passed to RemoveSuppWHT as the
                // supplier whose withholding total is reduced.
                string _suppCode = _dsRecords.Tables[0].Rows[0]["CHQ_PAID_TO"].ToString();
                Decimal _ldc_WhtAmt = 0;
                string _ls_Whttype = "";
                // The amounts of all WHT detail rows are reversed from the supplier; the first
                // row supplies the type.
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    // Example: detail rows of 150 and 50 give a withholding amount of 200 for the
                    // supplier reversal below.
                    foreach (DataRow _whtRow in _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows)
                        _ldc_WhtAmt += Convert.ToDecimal(_whtRow["CWD_WHT_AMT"]);
                    _ls_Whttype = _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows[0]["CWD_WHT_TYPE"].ToString();
                }
                // The balance check runs before any deletion, so an account that fails it leaves
                // every cheque-side row in place; the message goes to lblError and the method
                // returns.
                var _checkDelVch = f_CheckDeleteVoucher(_gs_CompanyCode, _ChqVchrType, _ChqVchrNo, _gs_CurrentYear, _gs_CurrentPeriod);
                if (_checkDelVch != "0")
                {
                    lblError.Visible = true;
                    lblError.Text = _checkDelVch;
                    imgerror.Visible = true;
                    return;
                }
                // The DataSet must hold the GL_CHQADVICE, GL_CHQWHTDETAIL, GL_CHQSTSP and
                // GL_CHEQUES tables. Tables[name] gives null for a missing one, and the resulting
                // exception ends the method with some deletes already done.
                if (_dsRecords.Tables["GL_CHQADVICE"].Rows.Count > 0)
                {
                    var _res = vchr.DeleteReferenceForCancel(_gs_CompanyCode, _gs_CurrentYear, _ChqBankCode, _ChqVchrType, _ChqSrNo);
                }
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    // The supplier withholding reversal uses the total and type computed above
                    // from the in-memory rows, and it runs before the detail rows themselves are
                    // deleted on the next step.
                    var _res = vchr.RemoveSuppWHT(_ldc_WhtAmt, _gs_CompanyCode, _ls_Whttype, _suppCode, _gs_CurrentYear);
                }
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    var _res = vchr.DeleteWhtDetailForCancel(_gs_CompanyCode, _gs_CurrentYear, _ChqBankCode, _ChqVchrType, _ChqSrNo);
                }
                if (_dsRecords.Tables["GL_CHQSTSP"].Rows.Count > 0)
                {
                    var _res = vchr.DeleteSTSPForCancel(_gs_CompanyCode, _gs_CurrentYear, _ChqBankCode, _ChqVchrType, _ChqSrNo);
                }
                // The cheque rows are deleted and then the status update runs, both with the same
                // company, year, bank, voucher type and cheque number keys.
                if (_dsRecords.Tables["GL_CHEQUES"].Rows.Count > 0)
                {
                    var _res = vchr.DeleteChequeDetailForCancel(_gs_CompanyCode, _gs_CurrentYear, _ChqBankCode, _ChqVchrType, _ChqSrNo);
                }
                if (_dsRecords.Tables["GL_CHEQUES"].Rows.Count > 0)
                {
                    var _res = vchr.UpdateChequeStatusForCancel(_gs_CompanyCode, _gs_CurrentYear, _ChqBankCode, _ChqVchrType, _ChqSrNo);
                }
                // The result is 1 only when the voucher detail delete removed at least one row.
                // That one value decides both the master delete and which message is shown.
                var _returnValue = f_CancelVoucher(_gs_CompanyCode, _gs_CurrentYear, _gs_CurrentPeriod, _ChqVchrType, _ChqVchrNo, "0", _ChqBankCode, _ChqSrNo);
                // The same VDEL preference is read here as in f_CancelVoucher. When it is "1" and the
                // voucher was cancelled, the voucher master is deleted outright. This must come after f_CancelVoucher, which
                // reads the master to archive it.
                var _CheckPref = _RAA.GetReplacePreferences("VDEL", "0000000100");
                // A null or empty preference counts as "0", so the master is kept unless the value
                // is exactly "1".
                if (string.IsNullOrEmpty(_CheckPref) || _CheckPref == "")
                {
                    _CheckPref = "0";
                }
                if (_CheckPref == "1" && _returnValue == 1)
                {
                    var _res = vchr.DeleteVoucherMaster(_gs_CompanyCode, _gs_CurrentYear, _gs_CurrentPeriod, _ChqVchrType, _ChqVchrNo);
                }
                // On success the list grid is rebound from the database. On failure only the
                // message and images change, and the grids keep what they showed.
                if (_returnValue == 1)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Chq No. " + _ChqSrNo + " has been cancelled.!";
                    imgsuccess.Visible = true;
                    ReBindGridList();
                }
                else
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Chq No. " + _ChqSrNo + " cannot be cancelled due to some error.!";
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Copies a voucher into the deleted-voucher tables and then cancels it. After
        /// f_CheckDeleteVoucher passes, it copies the first master row into GL_DELVCHRMST and every
        /// detail row into GL_DELVCHRDTL under one delete serial. It then deletes all voucher
        /// details and updates the master. It returns 1 when the detail delete reports more than
        /// zero rows, and 0 otherwise, also after a failed check or an exception.
        /// </summary>
        private int f_CancelVoucher(string gs_CompanyCode, string gs_CurrentYear, int gs_CurrentPeriod, string ls_ChqVchrType, string ls_VchrNo, string v, string ls_BankCode, Decimal ld_ChqSrNo)
        {
            int rows1 = 0, rows4 = 0;
            try
            {
                var _CheckPref = _RAA.GetReplacePreferences("VDEL", "0000000100");
                if (string.IsNullOrEmpty(_CheckPref) || _CheckPref == "")
                {
                    _CheckPref = "0";
                }
                var _checkDelVch = f_CheckDeleteVoucher(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                // A result other than "0" is shown on lblError and nothing is copied or deleted;
                // rows1 stays 0, so the method returns 0.
                if (_checkDelVch == "0")
                {
                    // When the voucher type's flag is "1", the delete serial continues from the
                    // highest serial already stored for this voucher; otherwise it starts from
                    // zero. Example: a stored maximum of 2 gives serial 3, and any other flag
                    // gives serial 1.
                    var _finInfo = vchr.GetVchFinInforCancel(ls_ChqVchrType);
                    Decimal _deleteSerial = new decimal();
                    if (string.IsNullOrEmpty(_finInfo) || _finInfo == "")
                    {
                        _finInfo = "0";
                    }
                    if (_finInfo == "1")
                    {
                        _deleteSerial = vchr.GetMaxSerialNoForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                    }
                    _deleteSerial = _deleteSerial + 1;
                    // Master and detail are read with the same five keys. The master copy uses
                    // only the first master row, while the detail loop copies every row.
                    DataSet dsMaster = (DataSet)vchr.GetVoucherMasterForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                    DataSet dsDetail = (DataSet)vchr.GetVoucherDetailForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                    if (dsMaster.Tables[0].Rows.Count > 0)
                    {
                        iSherp_Core.IEnvelope voucherMaster = new iSherp_Core.Envelope();
                        int r = 0;
                        GLDataLayer.iSherpDbContext.GetSchemaObject("GL_DELVCHRMST");
                        iSherp_Core.Schema_Classes.GL_DELVCHRMST vch = new iSherp_Core.Schema_Classes.GL_DELVCHRMST();
                        vch.DVM_CO_CODE = dsMaster.Tables[0].Rows[0]["VM_CO_CODE"].ToString();
                        vch.DVM_VCHR_TYPE = dsMaster.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                        vch.DVM_YEAR = dsMaster.Tables[0].Rows[0]["VM_YEAR"].ToString();
                        vch.DVM_PER = Convert.ToInt32(dsMaster.Tables[0].Rows[0]["VM_PER"]);
                        vch.DVM_NO = dsMaster.Tables[0].Rows[0]["VM_NO"].ToString();
                        // Convert.ToDateTime and Convert.ToDecimal throw on DBNull, so the master
                        // row needs values in every date and numeric column copied here. A throw
                        // ends the method before any voucher row is deleted, and it returns 0.
                        vch.DVM_DT = Convert.ToDateTime(dsMaster.Tables[0].Rows[0]["VM_DT"]);
                        vch.DVM_DT_HIJ = dsMaster.Tables[0].Rows[0]["VM_DT_HIJ"].ToString();
                        vch.DVM_DESC = dsMaster.Tables[0].Rows[0]["VM_DESC"].ToString();
                        vch.DVM_DESC_ARB = dsMaster.Tables[0].Rows[0]["VM_DESC_ARB"].ToString();
                        vch.DVM_ACCRU_TAG = dsMaster.Tables[0].Rows[0]["VM_ACCRU_TAG"].ToString();
                        vch.DVM_PST_TAG = dsMaster.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                        vch.DVM_DELETED = dsMaster.Tables[0].Rows[0]["VM_DELETED"].ToString();
                        vch.DVM_CREATEDBY = dsMaster.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                        vch.DVM_MODIFIEDBY = dsMaster.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();
                        vch.DVM_CREATEDWHEN = Convert.ToDateTime(dsMaster.Tables[0].Rows[0]["VM_CREATEDWHEN"]);
                        vch.DVM_MODIFIEDWHEN = Convert.ToDateTime(dsMaster.Tables[0].Rows[0]["VM_MODIFIEDWHEN"]);
                        vch.DVM_VERIFIED = dsMaster.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                        vch.DVM_DUALCURR_TAG = dsMaster.Tables[0].Rows[0]["VM_DUALCURR_TAG"].ToString();
                        vch.DVM_TRANSFERTAG = dsMaster.Tables[0].Rows[0]["VM_TRANSFERTAG"].ToString();
                        vch.DVM_SITE_CODE = dsMaster.Tables[0].Rows[0]["VM_SITE_CODE"].ToString();
                        vch.DVM_PACKET_RECVD = Convert.ToDecimal(dsMaster.Tables[0].Rows[0]["VM_PACKET_RECVD"]);
                        vch.DVM_PACKET_SENT = Convert.ToDecimal(dsMaster.Tables[0].Rows[0]["VM_PACKET_SENT"]);
                        vch.DVM_VERLVL_HIST = dsMaster.Tables[0].Rows[0]["VM_VERLVL_HIST"].ToString();
                        vch.DVM_VERUSR_HIST = dsMaster.Tables[0].Rows[0]["VM_VERUSR_HIST"].ToString();
                        vch.DVM_CREDIT_PER = Convert.ToDecimal(dsMaster.Tables[0].Rows[0]["VM_CREDIT_PER"]);
                        vch.DVM_POSTDCHQ = dsMaster.Tables[0].Rows[0]["VM_POSTDCHQ"].ToString();
                        // The same serial is written on the master copy and on every detail copy
                        // below, which links them as one deleted voucher.
                        vch.DVM_SERNO = _deleteSerial;
                        voucherMaster.SetMaster(vch);
                        r = vchr.InsertDelVchMaster(voucherMaster);
                    }
                    if (dsDetail.Tables[0].Rows.Count > 0)
                    {
                        iSherp_Core.IEnvelope voucherMasterdet = new iSherp_Core.Envelope();
                        int rd = 0;
                        GLDataLayer.iSherpDbContext.GetSchemaObject("GL_DELVCHRDTL");
                        // One detail object and one envelope are reused for all rows. Each pass
                        // overwrites every field and inserts before the next row is read, so no
                        // value carries over between rows.
                        iSherp_Core.Schema_Classes.GL_DELVCHRDTL Dvch = new iSherp_Core.Schema_Classes.GL_DELVCHRDTL();
                        foreach (System.Data.DataRow rowdet in dsDetail.Tables[0].Select())
                        {
                            Dvch.DVD_CO_CODE = rowdet["VD_CO_CODE"].ToString();
                            Dvch.DVD_VCHR_TYPE = rowdet["VD_VCHR_TYPE"].ToString();
                            Dvch.DVD_YEAR = rowdet["VD_YEAR"].ToString();
                            Dvch.DVD_VCHR_PER = Convert.ToInt32(rowdet["VD_VCHR_PER"]);
                            Dvch.DVD_VCHR_NO = rowdet["VD_VCHR_NO"].ToString();
                            Dvch.DVD_TRANS_NO = Convert.ToDecimal(rowdet["VD_TRANS_NO"]);
                            Dvch.DVD_ACC_CODE = rowdet["VD_ACC_CODE"].ToString();
                            Dvch.DVD_DT_HIJ = rowdet["VD_DT_HIJ"].ToString();
                            Dvch.DVD_DESC = rowdet["VD_DESC"].ToString();
                            Dvch.DVD_DESC_ARB = rowdet["VD_DESC_ARB"].ToString();
                            Dvch.DVD_DR_AMT = Convert.ToDecimal(rowdet["VD_DR_AMT"]);
                            Dvch.DVD_CR_AMT = Convert.ToDecimal(rowdet["VD_CR_AMT"]);
                            Dvch.DVD_REF = rowdet["VD_REF"].ToString();
                            Dvch.DVD_AMT_SETOFF = Convert.ToDecimal(rowdet["VD_AMT_SETOFF"]);
                            Dvch.DVD_RECON_TAG = rowdet["VD_RECON_TAG"].ToString();
                            Dvch.DVD_RECON_DT_HIJ = rowdet["VD_RECON_DT_HIJ"].ToString();
                            Dvch.DVD_PST_TAG = rowdet["VD_PST_TAG"].ToString();
                            Dvch.DVD_BANK_STNO = rowdet["VD_BANK_STNO"].ToString();
                            Dvch.DVD_COSTCNTR_CODE = rowdet["VD_COSTCNTR_CODE"].ToString();
                            Dvch.DVD_QUANTITY = Convert.ToDecimal(rowdet["VD_QUANTITY"]);
                            Dvch.DVD_PARTY_CODE = rowdet["VD_PARTY_CODE"].ToString();
                            Dvch.DVD_CREATEDBY = rowdet["VD_CREATEDBY"].ToString();
                            Dvch.DVD_MODIFIEDBY = rowdet["VD_MODIFIEDBY"].ToString();
                            Dvch.DVD_CREATEDWHEN = Convert.ToDateTime(rowdet["VD_CREATEDWHEN"]);
                            Dvch.DVD_MODIFIEDWHEN = Convert.ToDateTime(rowdet["VD_MODIFIEDWHEN"]);
                            Dvch.DVD_DT = Convert.ToDateTime(rowdet["VD_DT"]);
                            // VD_RECON_DT is the only column here checked for DBNull and maps it
                            // to a null date; the other date and decimal columns throw on DBNull
                            // and end the method before the deletes.
                            Dvch.DVD_RECON_DT = rowdet["VD_RECON_DT"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(rowdet["VD_RECON_DT"]);
                            Dvch.DVD_VERIFIED = rowdet["VD_VERIFIED"].ToString();
                            Dvch.DVD_CURR_CODE = rowdet["VD_CURR_CODE"].ToString();
                            Dvch.DVD_EXCH_RATE = Convert.ToDecimal(rowdet["VD_EXCH_RATE"]);
                            Dvch.DVD_FCTRANS_TAG = rowdet["VD_FCTRANS_TAG"].ToString();
                            Dvch.DVD_DR_REPCURR1 = Convert.ToDecimal(rowdet["VD_DR_REPCURR1"]);
                            Dvch.DVD_CR_REPCURR1 = Convert.ToDecimal(rowdet["VD_CR_REPCURR1"]);
                            Dvch.DVD_DR_REPCURR2 = Convert.ToDecimal(rowdet["VD_DR_REPCURR2"]);
                            Dvch.DVD_CR_REPCURR2 = Convert.ToDecimal(rowdet["VD_CR_REPCURR2"]);
                            Dvch.DVD_DR_REPCURR3 = Convert.ToDecimal(rowdet["VD_DR_REPCURR3"]);
                            Dvch.DVD_CR_REPCURR3 = Convert.ToDecimal(rowdet["VD_CR_REPCURR3"]);
                            Dvch.DVD_DR_REPCURR4 = Convert.ToDecimal(rowdet["VD_DR_REPCURR4"]);
                            Dvch.DVD_CR_REPCURR4 = Convert.ToDecimal(rowdet["VD_CR_REPCURR4"]);
                            Dvch.DVD_DR_REPCURR5 = Convert.ToDecimal(rowdet["VD_DR_REPCURR5"]);
                            Dvch.DVD_CR_REPCURR5 = Convert.ToDecimal(rowdet["VD_CR_REPCURR5"]);
                            Dvch.DVD_REF1 = rowdet["VD_REF1"].ToString();
                            Dvch.DVD_REF2 = rowdet["VD_REF2"].ToString();
                            Dvch.DVD_REF3 = rowdet["VD_REF3"].ToString();
                            Dvch.DVD_SITE_CODE = rowdet["VD_SITE_CODE"].ToString();
                            Dvch.DVD_PACKET_RECVD = Convert.ToDecimal(rowdet["VD_PACKET_RECVD"]);
                            Dvch.DVD_PACKET_SENT = Convert.ToDecimal(rowdet["VD_PACKET_SENT"]);
                            Dvch.DVD_ANALYSIS1 = rowdet["VD_ANALYSIS1"].ToString();
                            Dvch.DVD_ANALYSIS2 = rowdet["VD_ANALYSIS2"].ToString();
                            Dvch.DVD_ANALYSIS3 = rowdet["VD_ANALYSIS3"].ToString();
                            Dvch.DVD_ANALYSIS4 = rowdet["VD_ANALYSIS4"].ToString();
                            Dvch.DVD_ANALYSIS5 = rowdet["VD_ANALYSIS5"].ToString();
                            Dvch.DVD_CUSTSUPP_CODE = rowdet["VD_CUSTSUPP_CODE"].ToString();
                            Dvch.DVD_CUSTSUPP_TYPE = rowdet["VD_CUSTSUPP_TYPE"].ToString();
                            Dvch.DVD_REF_11 = rowdet["VD_REF_11"].ToString();
                            Dvch.DVD_REF_12 = rowdet["VD_REF_12"].ToString();
                            Dvch.DVD_REF_13 = rowdet["VD_REF_13"].ToString();
                            Dvch.DVD_REF_14 = Convert.ToDecimal(rowdet["VD_REF_14"]);
                            Dvch.DVD_SERNO = _deleteSerial;
                            voucherMasterdet.SetMaster(Dvch);
                            rd = vchr.InsertDelVchDetail(voucherMasterdet);
                        }
                    }
                    // The deletes come after all copy inserts, so an exception while copying stops
                    // the method before any voucher detail is removed or the master is updated.
                    rows1 = vchr.DeleteAllVoucherDetails(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                    rows4 = vchr.UpdateVchrMasterForCancel(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                }
                else
                {
                    lblError.Visible = true;
                    lblError.Text = _checkDelVch;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            // Only the detail delete count decides the result. Example: three detail rows deleted
            // gives 1; none deleted gives 0, and CancelCheque then shows the failure message.
            if ((rows1) > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Checks each account posted on the voucher before the voucher is removed. For every
        /// account with CA_ISNEGATIVE "0", it compares the account's DR_LIMIT and CR_LIMIT with the
        /// voucher's debit and credit, nets the two sides, and tests the remainder against the
        /// account's nature. It returns "0" when every account passes, the fixed message for the
        /// first failing account, or an exception message.
        /// </summary>
        private string f_CheckDeleteVoucher(string gs_CompanyCode, string ls_ChqVchrType, string ls_VchrNo, string gs_CurrentYear, int gs_CurrentPeriod)
        {
            try
            {
                DataSet _dsAccode = (DataSet)vchr.GetAccSumForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                if (_dsAccode.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow _row in _dsAccode.Tables[0].Select())
                    {
                        var _accode = _row["VD_ACC_CODE"].ToString();
                        var _fnature = _row["CA_NATURE"].ToString();
                        var _neg = _row["CA_ISNEGATIVE"].ToString();
                        Decimal _drAmt = Convert.ToDecimal(_row["DEBIT"]);
                        Decimal _crAmt = Convert.ToDecimal(_row["CREDIT"]);
                        // Accounts whose CA_ISNEGATIVE is anything other than "0" skip the check
                        // and never block the cancel.
                        if (_neg == "0")
                        {
                            // Only the first row of the limits lookup is read. An empty result
                            // throws, and the catch returns the exception text, which blocks the
                            // cancel.
                            DataSet _dsCrDb = (DataSet)vchr.GetCreDebForCancel(gs_CompanyCode, _accode).GetMaster();
                            Decimal _bdrAmt = Convert.ToDecimal(_dsCrDb.Tables[0].Rows[0]["DR_LIMIT"]);
                            Decimal _bcrAmt = Convert.ToDecimal(_dsCrDb.Tables[0].Rows[0]["CR_LIMIT"]);
                            // Each side becomes the absolute difference between the account figure
                            // and the voucher amount. Example: DR_LIMIT 1000 against a voucher
                            // debit of 400 gives 600; DR_LIMIT 300 against 400 gives 100.
                            if (_bdrAmt > _drAmt)
                            {
                                _bdrAmt = _bdrAmt - _drAmt;
                            }
                            else
                            {
                                _bdrAmt = _drAmt - _bdrAmt;
                            }
                            if (_bcrAmt > _crAmt)
                            {
                                _bcrAmt = _bcrAmt - _crAmt;
                            }
                            else
                            {
                                _bcrAmt = _crAmt - _bcrAmt;
                            }
                            // The sides are netted so at most one stays non-zero. Example: debit
                            // 600 and credit 250 give debit 350 and credit 0. The second test sees
                            // the updated values and does not fire after the first, and equal
                            // sides both become 0.
                            if (_bdrAmt > _bcrAmt)
                            {
                                _bdrAmt = _bdrAmt - _bcrAmt;
                                _bcrAmt = 0;
                            }
                            if (_bdrAmt < _bcrAmt)
                            {
                                _bcrAmt = _bcrAmt - _bdrAmt;
                                _bdrAmt = 0;
                            }
                            if (_bdrAmt == _bcrAmt)
                            {
                                _bdrAmt = 0;
                                _bcrAmt = 0;
                            }
                            // Natures "1" and "4" fail when any credit remains, and natures "2",
                            // "3" and "5" when any debit remains; other natures pass. Example:
                            // nature "1" with 350 credit left returns the message and stops the
                            // loop.
                            if (_fnature == "1" || _fnature == "4")
                            {
                                if (_bdrAmt < 0 || _bcrAmt > 0)
                                {
                                    return "By deleting this voucher one of the account balance will become negative, therefore you cannot proceed!";
                                }
                            }
                            else if (_fnature == "3" || _fnature == "2" || _fnature == "5")
                            {
                                if (_bcrAmt < 0 || _bdrAmt > 0)
                                {
                                    return "By deleting this voucher one of the account balance will become negative, therefore you cannot proceed!";
                                }
                            }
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
                return ex.Message;
            }
            return "0";
        }
        /// <summary>
        /// Hides the entry panel, shows the list panel, and rebinds the list so it shows the
        /// current records.
        /// </summary>
        private void TopClose_Click(object sender, System.EventArgs e)
        {
            pnlNew.Visible = false;
            pnlList.Visible = true;
            ReBindGridList();
        }
        protected void rdStrip_TabClick(object sender, RadTabStripEventArgs e)
        {
        }
    }
}
