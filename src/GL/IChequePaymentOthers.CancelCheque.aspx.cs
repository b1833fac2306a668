/*
 * Cancels an issued cheque payment and resets the payment entry form. TopCancel_Click is the entry
 * point: it requires an open period, loads the cheque's records through GetChequedetails and
 * passes them to ValidateOnCancel. ValidateOnCancel returns "0" when cancelling is allowed and a
 * user message when it is not. CancelCheque then deletes the cheque's dependent rows, reverses
 * supplier withholding tax, marks the cheque cancelled and cancels its voucher.
 * CheckNegativeBalance separately tests whether a debit/credit posting would take an account past
 * the balance it may hold. All of these methods work through the shared vchr object and report
 * through lblMessage, lblError and the success/error images.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using alroRex.UserControls.CheckLists;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Processes;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using iSherp_Core.Administration;
using iSherp_Core.Procurement;
using iSherp_Core.Inventory;
using System.Drawing;

namespace alroRex.GL
{
    /// <summary>
    /// Description: IChequePaymentOthers Page to make payment to others.
    /// </summary>
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        #region Calculate voucher

        /// <summary>
        /// Returns "0" when the posting is acceptable and otherwise a message naming the limit it
        /// breaks. It nets the account's current debit and credit limits, less the entry's old
        /// amounts, into one side, then nets the new amounts the same way. It compares the two
        /// according to the account nature. The check runs only when the account does not allow a
        /// negative balance.
        /// </summary>
        private string CheckNegativeBalance(string company, string acc, decimal ad_dr, decimal ad_cr, decimal ad_old_dr, decimal ad_old_cr)
        {
            string result = "0";
            try
            {
                decimal ld_dr, ld_cr;
                // These defaults apply when IsAllowNegative returns no row, so such an account is
                // checked as nature "1" with negative balances not allowed.
                string ls_nature = "1";
                string ls_isneg = "0";
                DataSet _dsdr_cr = (DataSet)vchr.IsAllowNegative(company, acc).GetMaster();
                if (_dsdr_cr.Tables[0].Rows.Count > 0)
                {
                    ls_isneg = _dsdr_cr.Tables[0].Rows[0]["CA_ISNEGATIVE"].ToString();
                    ls_nature = _dsdr_cr.Tables[0].Rows[0]["CA_NATURE"].ToString();
                }
                // A flag that is present but empty counts as "1" (negatives allowed), so every
                // check below is skipped and "0" is returned.
                if (string.IsNullOrEmpty(ls_isneg))
                    ls_isneg = "1";

                if (ls_isneg == "0")
                {
                    // When no limit row exists, both limits are zero and only the old and new
                    // amounts decide the result.
                    DataSet _dsdrcr = (DataSet)vchr.GetCreDebForCancel(company, acc).GetMaster();
                    if (_dsdrcr.Tables[0].Rows.Count > 0)
                    {
                        ld_dr = Convert.ToDecimal(_dsdrcr.Tables[0].Rows[0]["DR_LIMIT"]);
                        ld_cr = Convert.ToDecimal(_dsdrcr.Tables[0].Rows[0]["CR_LIMIT"]);
                    }
                    else
                    {
                        ld_dr = 0;
                        ld_cr = 0;
                    }
                    // Removes the entry's old amounts as an absolute difference, so the result is
                    // never negative: a limit of 500 with old debit 200 gives 300, and a limit of
                    // 100 with old debit 300 gives 200.
                    if (ld_dr > ad_old_dr)
                        ld_dr = ld_dr - ad_old_dr;
                    else
                        ld_dr = ad_old_dr - ld_dr;

                    if (ld_cr > ad_old_cr)
                        ld_cr = ld_cr - ad_old_cr;
                    else
                        ld_cr = ad_old_cr - ld_cr;

                    // Nets the available amounts so that at most one side stays non-zero. For
                    // example, debit 300 and credit 100 become debit 200 and credit 0, and equal
                    // sides both become 0.
                    if (ld_dr > ld_cr)
                    {
                        ld_dr = ld_dr - ld_cr;
                        ld_cr = 0;
                    }
                    if (ld_dr < ld_cr)
                    {
                        ld_cr = ld_cr - ld_dr;
                        ld_dr = 0;
                    }
                    if (ld_cr == ld_dr)
                    {
                        ld_cr = 0;
                        ld_dr = 0;
                    }

                    // Nets the new posting the same way. Credit 50 and debit 20 become credit 30
                    // and debit 0.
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

                    // Natures "1" and "4" are checked as debit-balance accounts, so a net credit
                    // may not exceed the available debit. With ld_dr 200 and ad_cr 250, the result
                    // is "Credit amount more than 200".
                    if (ls_nature == "1" || ls_nature == "4")
                    {
                        if (ld_dr < ad_cr)
                            return "Credit amount more than " + ld_dr.ToString();
                        if (ld_cr > 0 && ad_cr > 0)
                            return "Credit amount more than 0.00";
                        if (ld_cr > 0 && ld_cr > ad_dr)
                            return "Debit amount less than " + ld_cr.ToString();
                    }
                    else if (ls_nature == "3" || ls_nature == "2" || ls_nature == "5")
                    {
                        // Natures "2", "3" and "5" are checked as credit-balance accounts, so a
                        // net debit may not exceed the available credit. With ld_cr 0, any net
                        // debit fails here.
                        if (ad_dr > ld_cr)
                            return "Debit amount more than " + ld_cr.ToString();
                        if (ld_dr > 0 && (ad_dr > 0 || ad_dr >= ld_dr))
                            return "Debit amount more than 0.00";
                        if (ld_dr > 0 && ld_dr > ad_cr)
                            return "Credit amount less than " + ld_dr.ToString();
                    }
                }            
            }
            catch (Exception ex)
            {
                // The exception is logged and shown, but result still holds "0", so the caller
                // receives the same value as a passed check.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

            return result;
        }

        #endregion
        /// <summary>
        /// Returns every field to its empty state: bank, payee, credit-side and sales-tax sections
        /// along with their analysis codes. It also resets the date to now and clears the messages.
        /// The ViewState tables behind the grids are dropped so the next postback starts without
        /// earlier rows.
        /// </summary>
        private void ClearControls()
        {
            ddlCurrency.SelectedIndex = 0;
            ddlVchType.SelectedIndex = 0;
            ddlVchType.Enabled = true;
            txtNTN.Text = string.Empty;
            txtNTN.Enabled = true;
            txtBnkNarr.Text = string.Empty;
            txtcrNarr.Text = string.Empty;
            txtNarrst.Text = string.Empty;
            txtPayeeNarr.Text = string.Empty;
            txtVchrNarr.Text = string.Empty;

            COAB_CODE.Text = string.Empty;
            _txtBnk_title.Text = string.Empty;
            TxtBB.Text = string.Empty;
            _txt_Cheque.Text = string.Empty;
            txtNetAmt.Text = string.Empty;
            SLB_CODE.Text = string.Empty;
            txtSubDesc.Text = string.Empty;
            CCB_Code.Text = string.Empty;
            txtDesCC.Text = string.Empty;

            COAP_CODE.Text = string.Empty;
            txtDebDesc.Text = string.Empty;
            txtPB.Text = string.Empty;
            txtPayee.Text = string.Empty;
            txtDbtAmt.Text = string.Empty;
            SLP_CODE.Text = string.Empty;
            txtSubPDesc.Text = string.Empty;
            CCP_CODE.Text = string.Empty;
            txtDesCCPayee.Text = string.Empty;
            chkIswHT.Checked = false;
            txtVchrno.Text = string.Empty;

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

            COAST_CODE.Text = string.Empty;
            txt_acctitlest.Text = string.Empty;
            SLst_CODE.Text = string.Empty;
            txt_SLtitlest.Text = string.Empty;
            CCst_CODE.Text = string.Empty;
            txt_cctitlest.Text = string.Empty;
            // Unlike chkIswHT, this checkbox is restored to checked rather than cleared.
            chk_roundst.Checked = true;
            ANAst_CODE.Text = string.Empty;
            txt_Anatitlest.Text = string.Empty;

            ANAst_CODE2.Text = string.Empty;
            txt_Anatitlest2.Text = string.Empty;
            ANAst_CODE3.Text = string.Empty;
            txt_Anatitlest3.Text = string.Empty;
            ANAst_CODE4.Text = string.Empty;
            txt_Anatitlest4.Text = string.Empty;
            ANAst_CODE5.Text = string.Empty;
            txt_Anatitlest5.Text = string.Empty;

            // Rebuilds the exchange-rate section from the page's type and _RptCurr fields.
            BindExchangeRateTab(type, _RptCurr);

            dtDate.SelectedDate = DateTime.Now;

            lblError.Text = string.Empty;
            imgerror.Visible = false;
            lblMessage.Text = string.Empty;
            imgsuccess.Visible = false;

            // These ViewState entries hold the grid tables between postbacks. Setting them to null
            // stops earlier rows from reappearing when the grids are rebuilt.
            ViewState["CurrentTable"] = null;
            ViewState["WHTTable"] = null;
            ViewState["ReferenceTable"] = null;
            ViewState["STSPTable"] = null;
            ViewState["KnockCdtTable"] = null;
            ViewState["KnockDbtTable"] = null;
            // Binding an empty string array empties the grid.
            gv_Cheque.DataSource = new string[] { };
            gv_Cheque.DataBind();
            // The reference and WHT grids get a starting row from their helpers rather than an
            // empty array, so entry rows show again.
            SetInitalRowToGridReference();
            SetInitalRowToGridWHT();
            gv_STSP.DataSource = new string[] { };
            gv_STSP.DataBind();
            gv_Knockcdt.DataSource = new string[] { };
            gv_Knockcdt.DataBind();
            gv_Knockdbt.DataSource = new string[] { };
            gv_Knockdbt.DataBind();
            // _dsSelectedCdt is reset together with the debit and credit totals.
            _dsSelectedCdt = null;
            DebitAmt.Text = string.Empty;
            CreditAmt.Text = string.Empty;

           
        }

        /// <summary>
        /// Cancellation proceeds only when the period is open, the cheque details contain at least
        /// one row and ValidateOnCancel returns "0". Each failure path shows its own message and
        /// leaves the data unchanged.
        /// </summary>
        protected void TopCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // "0" is the only value that allows cancelling. Any other value shows the
                // closed-period message.
                string _strServerDate = UXUtilities.TagStatusCalendar;
                if (_strServerDate == "0")
                {
                    // The flag is set before the details are loaded and is not cleared in this
                    // method, even when validation fails.
                    ViewState["isCancel"] = true;
                    DataSet _dsGetRecordsForCancel = GetChequedetails();
                    // When the details come back with no tables, nothing is shown at all, not even
                    // "No Record Found!".
                    if (_dsGetRecordsForCancel.Tables.Count > 0)
                    {
                        if (_dsGetRecordsForCancel.Tables[0].Rows.Count > 0)
                        {
                            string _msgError = ValidateOnCancel(_dsGetRecordsForCancel);
                            if (_msgError == "0")
                            {
                                lblMessage.Text = string.Empty;
                                lblError.Text = string.Empty;
                                imgerror.Visible = false;
                                imgsuccess.Visible = false;
                                CancelCheque(_dsGetRecordsForCancel);
                            }
                            else
                            {
                                lblMessage.Text = "";
                                lblMessage.Text = _msgError;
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
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Black;
                    lblError.Text = "Payments cannot be cancelled in closed period";                
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Runs its checks in a fixed order and returns the first failing message, or "0" when all
        /// pass. The order is: period open, cheque not already cancelled, user allowed to revise
        /// this voucher type, no later cheque in the same WHT series, cheque date not closed, no
        /// reconciled entries, and no change in knock-off. Every value comes from the first
        /// GL_CHEQUES row. On an exception it returns the exception text, which the caller treats
        /// as a failure.
        /// </summary>
        private string ValidateOnCancel(DataSet _dsGetRecordsForCancel)
        {
            try
            {
                string _chequeStatus = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                decimal _chkno = Convert.ToDecimal(_dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string _bankcode = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string _vchtype = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string _vchno = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string _chqType = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string _compCode = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string _year = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                int _vchPer = Convert.ToInt32(_dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                DateTime _chkdt = Convert.ToDateTime(_dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);
                string _whtType = _dsGetRecordsForCancel.Tables["GL_CHEQUES"].Rows[0]["CHQ_WHT_TYPE"].ToString();


                string _chqYear = "", gl_bank_code = "", gl_chq_vchr_Type = "", _srcYear = "", _srcVchType = "",
                     _srcVchNo = "", _srcChqType = "";
                decimal getvocstatus;
                getvocstatus = 0;
                int _srcPeriodNo = 0;
                // Reads the knock-off tracking row for this cheque. When none exists, the tracking
                // fields stay empty or zero and are still passed to the knock-off comparison
                // below.
                DataSet _Dschqobj = (DataSet)vchr.GetEditTrackKnockoff(_compCode, _year, _bankcode, _vchtype, _chkno, "1").GetMaster();
                if (_Dschqobj.Tables[0].Rows.Count > 0)
                {
                    _chqYear = _Dschqobj.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                    gl_bank_code = _Dschqobj.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                    gl_chq_vchr_Type = _Dschqobj.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                    getvocstatus = Convert.ToDecimal(_Dschqobj.Tables[0].Rows[0]["TK_CHQ_NO"]);
                    _srcYear = _Dschqobj.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                    _srcPeriodNo = Convert.ToInt32(_Dschqobj.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                    _srcVchType = _Dschqobj.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                    _srcVchNo = _Dschqobj.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                    _srcChqType = _Dschqobj.Tables[0].Rows[0]["TK_TYPE"].ToString();
                }
                // The period is checked again here even though TopCancel_Click already checked it.
                string ls_period = UXUtilities.TagStatusCalendar;
                if (ls_period != "0")
                {
                    return "Payment cannot be cancelled on closed period";
                }
                if (_chequeStatus == "Cancelled")
                {
                    return "This cheque has been cancelled and cannot be revised.";
                }
                string _userNameCheck = vchr.CheckifUserEditAuthorize(_vchtype, User);
                if (_userNameCheck == "0")
                {
                    return "You are not authorize to revise this cheque.";
                }


                // This check applies only to cheques with a WHT type. A negative last number means
                // corrupt data, and a last number above this cheque's blocks the cancel. For
                // example, cheque 1005 with last 1007 is rejected.
                if (!string.IsNullOrEmpty(_whtType))
                {
                    decimal _lastNo = vchr.ValidateLastCheque(_compCode, _year, _bankcode, _vchtype, _vchPer, _whtType);
                    if (_lastNo < 0)
                        return "Database has been corrupted";
                    if (_lastNo > _chkno)
                        return "You can not revise this cheque beacuse you have created cheque(s) after this.";
                }

                // Any positive result from CheckClosedDate means the cheque's date falls in a
                // closed range.
                int _chkdtClose = vchr.CheckClosedDate(_chkdt, "00");
                if (_chkdtClose > 0)
                    return "Cheque date" + _chkdt.ToString() + "has been closed";

                DataRow[] _drUpdReconcile;
                string _reconcileFlag;
                // The reconcile check is switched on by this preference row. The [0] access
                // assumes the row exists; if it does not, the exception path returns its message.
                _drUpdReconcile = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000700'");
                _reconcileFlag = _drUpdReconcile[0]["PD_USERVALUE"].ToString();

                if (_reconcileFlag == "1")
                {
                    // A negative count is treated as a lookup error, and any positive count blocks
                    // the cancel.
                    int getReconcile = vchr.GetReconciledEntriesCount(_compCode, _vchtype, _year, _vchPer, _vchno);
                    if (getReconcile < 0)
                        return "Unexpected error encountered while getting reconcile information from voucher detail.";
                    if (getReconcile > 0)
                        return "Voucher has reconciled entries";
                }
                // Applies only to cheque type "0". The set-off amount recorded on the voucher is
                // compared with the current knock-off amount from the tracking row. A difference
                // means the voucher has been knocked off, and an old amount of zero skips the
                // comparison.
                if (_chqType == "0")
                {
                    decimal _SetOffamtOld = vchr.GetSetOffAmountonEdit(_compCode, _vchtype, _year, _vchPer, _vchno);
                    if (_SetOffamtOld < 0)
                        return "Data has been corrupted";
                    if (_SetOffamtOld > 0)
                    {
                        decimal _SetOffamtCur = vchr.GetKnockoffAmountonEdit(_compCode,
                                                                         _chqYear
                                                                         , gl_bank_code
                                                                        , gl_chq_vchr_Type
                                                                        , getvocstatus
                                                                        , _srcChqType
                                                                        , _srcYear
                                                                        , _srcPeriodNo
                                                                        , _srcVchType
                                                                        , _srcVchNo);
                        if (_SetOffamtCur != _SetOffamtOld)
                            return "Voucher has been knocked off.";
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
                return ex.Message;
            }
            return "0";
        }

        /// <summary>
        /// Removes the cheque's dependent data in this order: advice references, supplier WHT
        /// reversal, WHT details, sales-tax rows, then the cheque status and finally the voucher.
        /// It is called only after ValidateOnCancel has returned "0". Success is judged only by
        /// f_CancelVoucher returning 1.
        /// </summary>
        private void CancelCheque(DataSet _dsRecords)
        {
            try
            {
                string _chequeStatus = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                decimal _chkno = Convert.ToDecimal(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string _bankcode = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string _vchtype = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string _vchno = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string _chqType = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string _compCode = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string _year = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                int _vchPer = Convert.ToInt32(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                DateTime _chkdt = Convert.ToDateTime(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);
                string _vendorCode = _dsRecords.Tables[0].Rows[0]["CHQ_PAID_TO"].ToString();

                decimal _whtAmt = 0;
                string _whtType = "";
                // The amounts of all WHT detail rows are added to _whtAmt; the first row
                // supplies the type.
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    // Two rows of 120.50 and 79.50 give a _whtAmt of 200.00, which is passed with
                    // the first row's type.
                    foreach (DataRow _whtRow in _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows)
                        _whtAmt += Convert.ToDecimal(_whtRow["CWD_WHT_AMT"]);
                    _whtType = _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows[0]["CWD_WHT_TYPE"].ToString();
                }

                int n;
                // Each delete runs only when the loaded dataset holds rows for that table. The
                // counts returned into n are not inspected.
                if (_dsRecords.Tables["GL_CHQADVICE"].Rows.Count > 0)
                {
                    n = vchr.DeleteReferenceForCancel(_compCode, _year, _bankcode, _vchtype, _chkno);
                }
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    // The supplier WHT reversal uses the totals read above, before the WHT detail
                    // rows are deleted in the next step. Its result is not checked.
                    int nRemSuppWHT = vchr.RemoveSuppWHT(_whtAmt, _compCode, _whtType, _vendorCode, _year);
                }
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    n = vchr.DeleteWhtDetailForCancel(_compCode, _year, _bankcode, _vchtype, _chkno);
                }
                if (_dsRecords.Tables["GL_CHQSTSP"].Rows.Count > 0)
                {
                    n = vchr.DeleteSTSPForCancel(_compCode, _year, _bankcode, _vchtype, _chkno);
                }
                if (_dsRecords.Tables["GL_CHEQUES"].Rows.Count > 0)
                {
                    // The cheque row is updated, not deleted, so the record stays and its status
                    // marks it cancelled.
                    n = vchr.UpdateChequeStatusForCancel(_compCode, _year, _bankcode, _vchtype, _chkno);
                }

                // The voucher is cancelled last, with "0" as the flag. The deletes and status
                // update above are not undone here if this call does not return 1.
                int _cancelVchr = f_CancelVoucher(_compCode, _year, _vchPer, _vchtype, _vchno, "0", _bankcode, _chkno);

                string _deleteVchr = _RAA.GetReplacePreferences("VDEL", "0000000100");
                if (_cancelVchr == 1)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Chq No. " + _chkno + " has been cancelled.!";
                    imgsuccess.Visible = true;
                    // After a success, the list is rebound so it shows the cheque's new status.
                    ReBindGridList();
                }
                else
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Chq No. " + _chkno + " cannot be cancelled due to some error.!";
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining steps, but any steps already run stay applied.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
