/*
 * Checks, archives and deletes a general-ledger receipt and its voucher on this page, and handles
 * the top Save button. ValidateOnDelete and DeleteCheque both take their keys from the first row
 * of the GL_RECEIPTS table in the data set they are given. ValidateOnDelete returns "0" when every
 * check passes, or else the message of the first check that fails. DeleteCheque does not call the
 * validator itself: it passes the keys to f_DeleteVoucher, which runs f_CheckDeleteVoucher, copies
 * the voucher master and detail rows into the deleted-voucher tables under one serial number, then
 * deletes the details, updates the master and deletes the receipt. Results are shown through
 * lblMessage, lblError and the status images, and exceptions are logged through ErrorLogger.
 */
using System;

using System.Data;

using GLDataLayer;

using iSherp_Core;

using iSherp_Core.GL;


using Microsoft.Practices.EnterpriseLibrary.Data;



using iSherp_Core.Schema_Classes;

using System.Linq;

namespace alroRex.GL {
    public partial class IReviseReceipt : System.Web.UI.Page {
        #region "Validate Before Delete - DS"

        /// <summary>
        /// Returns "0" when the receipt may be deleted, otherwise a user-facing message. The checks
        /// run in a fixed order: cancelled status, closed period, closed date, user rights,
        /// reconciled entries, then knock-off. The first check that fails decides the message. An
        /// exception also produces a non-"0" message, so callers that test for "0" treat it as a
        /// failure.
        /// </summary>
        private string ValidateOnDelete(DataSet _dsGetRecordsForDelete) {
            try {
                // Every key is read from row 0 of GL_RECEIPTS. An empty table or a missing column
                // throws here, and the catch block turns that into the returned message.
                string Status = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_STATUS"].ToString();
                string sno = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_SER_NO"].ToString();
                // Convert.ToDecimal throws on a DBNull receipt number, so a receipt row without a
                // number fails validation through the catch block.
                decimal BankSrNo = Convert.ToDecimal(_dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIPT_NO"]);
                string BankCode = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_GL_DEBIT_CODE"].ToString();
                string ChqVchrType = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_TYPE"].ToString();
                string VchrNo = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_NO"].ToString();
                string rec_frm = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIVED_FROM"].ToString();

                string co_code = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_CO_CODE"].ToString();
                string CurrentYear = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_YEAR"].ToString();
                int CurrentPeriod = Convert.ToInt32(_dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_PERIOD"]);

                DateTime dt = Convert.ToDateTime(_dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_DT"]);

                string chqyear = "";
                string bankcode = "";
                string vchrtype = "";
                decimal chqsrno = 0;
                string yearsource = "";
                int periodsource = 0;
                string vchrtypesource = "";
                string vchrnosource = "";
                string ktype = "";

                // Fetches the knock-off tracking row for this receipt by company, year, bank code,
                // voucher type and receipt number. Its fields are only needed by the knock-off
                // comparison further down.
                DataSet dr0 = (DataSet)chq.GetEditTrackKnockoff(co_code, CurrentYear, BankCode, ChqVchrType, BankSrNo, "1").GetMaster();
                // When no tracking row exists, the knock-off keys keep their empty-string and zero
                // defaults, and those defaults are what GetKnockoffAmountonEdit receives if a
                // set-off amount is found.
                if (dr0.Tables[0].Rows.Count > 0) {
                    chqyear = dr0.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                    bankcode = dr0.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                    vchrtype = dr0.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                    chqsrno = Convert.ToDecimal(dr0.Tables[0].Rows[0]["TK_CHQ_NO"]);
                    yearsource = dr0.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                    periodsource = Convert.ToInt32(dr0.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                    vchrtypesource = dr0.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                    vchrnosource = dr0.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                    ktype = dr0.Tables[0].Rows[0]["TK_TYPE"].ToString();
                }

                //2 - Can't Delete : Cancelled receipt
                if (Status == "Cancelled") { return "This receipt is cancelled therefore, cannot be deleted."; }

                //3-Closed Period
                string closedPeriod = vchr.CheckClosedPeriod(period, year, company);
                // Any result other than "0" from the closed-period check blocks the delete.
                if (closedPeriod != "0") { return "Receipts cannot be deleted in the closed period."; }

                //4-Closed Date
                int closedDate = chq.CheckClosedDate(dt, "00");
                // A positive count means the receipt date falls in a closed range. Zero or a
                // negative value lets validation continue.
                if (closedDate > 0) { return "Receipt date" + dt.ToString() + "has been closed"; }

                //5 - User rights not assigned
                string CheqUserExists = chq.CheckifUserEditAuthorize(ChqVchrType, User);
                // The rights check is keyed on the voucher type and the current page User. Only a
                // result of "0" counts as not authorised.
                if (CheqUserExists == "0") { return "You are not authorize to revise this cheque."; }

                // The reconciled-entries count doubles as an error code. A negative value means
                // the lookup failed, a positive value means at least one voucher line is
                // reconciled, and only exactly zero lets validation go on.
                int Banktrans1 = chq.GetReconciledEntriesCount(co_code, ChqVchrType, CurrentYear, CurrentPeriod, VchrNo);
                if (Banktrans1 < 0) { return "Unexpected error encountered while getting reconcile information from voucher detail."; }
                if (Banktrans1 > 0) { return "Voucher has reconciled entries"; }

                // A negative set-off amount is treated as corrupt data. Zero skips the knock-off
                // comparison entirely.
                decimal SetOffAmt1 = chq.GetSetOffAmountonEdit(co_code, ChqVchrType, CurrentYear, CurrentPeriod, VchrNo);
                if (SetOffAmt1 < 0) { return "Data has been corrupted"; }
                // The voucher passes only when the tracked knock-off amount equals the set-off
                // amount. For example, a set-off of 500 with a knock-off of 500 passes, while a
                // knock-off of 300 returns "Voucher has been knocked off."
                if (SetOffAmt1 > 0) {
                    decimal knockoffAmt1 = chq.GetKnockoffAmountonEdit(co_code, chqyear, bankcode, vchrtype, chqsrno, ktype, yearsource, periodsource, vchrtypesource, vchrnosource);
                    if (knockoffAmt1 != SetOffAmt1) { return "Voucher has been knocked off."; }

                }

            }
            catch (Exception ex) {
                // Besides logging, the exception text is shown on the page so the user sees the
                // failure even when the caller only checks the return value.
                ErrorLogger.AddError(ex);
                string _strError = ex.Message;
                if (_strError != null) {
                    lblMessage.Visible = true;
                    lblMessage.Text = _strError;
                    imgerror.Visible = true;
                }
                // A blank message, or one that happens to read "0", is replaced with a generic
                // message, because "0" is the success value and would otherwise let the delete go
                // ahead.
                if (string.IsNullOrEmpty(_strError) || _strError == "0") { return "Unexpected error encountered while validating the receipt."; }
                return _strError;
            }
            return "0";
        }

        #endregion "Validate Before Delete - DS"

        #region "DeleteTopButtonClick"

        /// <summary>
        /// Deletes the voucher behind the receipt in row 0 of GL_RECEIPTS and reports the outcome
        /// on the page. It does not run ValidateOnDelete, so any pre-delete checks must already
        /// have passed.
        /// </summary>
        private void DeleteCheque(DataSet _dsGetRecordsForDelete) {
            try {
                string Status = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_STATUS"].ToString();
                string sno = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_SER_NO"].ToString();
                decimal BankSrNo = Convert.ToDecimal(_dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIPT_NO"]);
                string BankCode = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_GL_DEBIT_CODE"].ToString();
                string ChqVchrType = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_TYPE"].ToString();
                string VchrNo = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_VCHR_NO"].ToString();
                string rec_frm = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_RECEIVED_FROM"].ToString();

                string co_code = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_CO_CODE"].ToString();
                string CurrentYear = _dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_YEAR"].ToString();
                int CurrentPeriod = Convert.ToInt32(_dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_PERIOD"]);

                DateTime dt = Convert.ToDateTime(_dsGetRecordsForDelete.Tables["GL_RECEIPTS"].Rows[0]["RE_DT"]);

                // The receipt's debit GL code and receipt number are passed as the bank code and
                // cheque serial that f_DeleteVoucher uses to delete the receipt row.
                int res = f_DeleteVoucher(co_code, CurrentYear, CurrentPeriod, ChqVchrType, VchrNo, "0", BankCode, BankSrNo);

                string _strDeleteMasterYN = _RAA.GetReplacePreferences("VDEL", "0000000100");
                _strDeleteMasterYN = "0";
                if (_strDeleteMasterYN == "1") {
                    int res12 = chq.DeleteVoucherMaster(co_code, CurrentYear, CurrentPeriod, ChqVchrType, VchrNo);
                }

                // Only a result of 1 counts as success. That is when both the detail delete and
                // the receipt delete reported affected rows. On success the grid is rebound so the
                // deleted receipt drops out of the list.
                if (res == 1) {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Receipt No. " + BankSrNo + " has been deleted.!";
                    imgsuccess.Visible = true;
                    ReBindGridList();
                }
                else {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Receipt No. " + BankSrNo + " cannot be deleted due to some error.!";
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex) {
                // Exceptions thrown here, for example from a missing row or column, go to lblError
                // rather than lblMessage.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        #endregion "DeleteTopButtonClick"

        #region "Delete Function"

        /// <summary>
        /// Returns 1 when the voucher details and the receipt were both deleted, otherwise 0. First
        /// f_CheckDeleteVoucher must return "0". Then the master and detail rows are archived
        /// before they are removed, because the archive is built from rows read before the deletes
        /// run. If the check fails or an exception is thrown, the message goes to lblError and the
        /// counters stay at zero, so 0 is returned.
        /// </summary>
        private int f_DeleteVoucher(string gs_CompanyCode, string gs_CurrentYear, int gs_CurrentPeriod, string ls_ChqVchrType, string ls_VchrNo, string v, string ls_BankCode, decimal ld_ChqSrNo) {
            int res = 0;
            int res4 = 0;
            int res11 = 0;
            try {
                string _strResult = f_CheckDeleteVoucher(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                if (_strResult == "0") {
                    string Vchr_Dt_Del = chq.GetVchFinInforCancel(ls_ChqVchrType);
                    decimal iUniqueSerialNumber = 0;
                    // A null or empty setting is normalised to "0". Only the value "1" reads the
                    // current maximum cancel serial number.
                    if (string.IsNullOrEmpty(Vchr_Dt_Del) || Vchr_Dt_Del == "") { Vchr_Dt_Del = "0"; }
                    if (Vchr_Dt_Del == "1") { iUniqueSerialNumber = chq.GetMaxSerialNoForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod); }

                    // The archive serial number is the current maximum plus one when that lookup
                    // ran, and 1 otherwise. For example, a stored maximum of 4 gives 5, and the
                    // setting "0" gives 1. The same number is stamped on the archived master row
                    // and on every archived detail row, which ties them together.
                    iUniqueSerialNumber += 1;
                    DataSet ds_VCHRMST = (DataSet)chq.GetVoucherMasterForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                    DataSet ds_VCHRDTL = (DataSet)chq.GetVoucherDetailForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();



                    // Only row 0 of the voucher master result is archived. When no master row is
                    // found, nothing is written to GL_DELVCHRMST, but the details are still
                    // archived and the deletes still run.
                    if (ds_VCHRMST.Tables[0].Rows.Count > 0) {
                        IEnvelope gEnvDelMST = new Envelope();
                        int res3 = 0;
                        GLDataLayer.iSherpDbContext.GetSchemaObject("GL_DELVCHRMST");
                        GL_DELVCHRMST voucherheadermastobject = new GL_DELVCHRMST();
                        voucherheadermastobject.DVM_CO_CODE = ds_VCHRMST.Tables[0].Rows[0]["VM_CO_CODE"].ToString();
                        voucherheadermastobject.DVM_VCHR_TYPE = ds_VCHRMST.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                        voucherheadermastobject.DVM_YEAR = ds_VCHRMST.Tables[0].Rows[0]["VM_YEAR"].ToString();
                        voucherheadermastobject.DVM_PER = Convert.ToInt32(ds_VCHRMST.Tables[0].Rows[0]["VM_PER"]);
                        voucherheadermastobject.DVM_NO = ds_VCHRMST.Tables[0].Rows[0]["VM_NO"].ToString();
                        voucherheadermastobject.DVM_DT = Convert.ToDateTime(ds_VCHRMST.Tables[0].Rows[0]["VM_DT"]);
                        voucherheadermastobject.DVM_DT_HIJ = ds_VCHRMST.Tables[0].Rows[0]["VM_DT_HIJ"].ToString();
                        voucherheadermastobject.DVM_DESC = ds_VCHRMST.Tables[0].Rows[0]["VM_DESC"].ToString();
                        voucherheadermastobject.DVM_DESC_ARB = ds_VCHRMST.Tables[0].Rows[0]["VM_DESC_ARB"].ToString();
                        voucherheadermastobject.DVM_ACCRU_TAG = ds_VCHRMST.Tables[0].Rows[0]["VM_ACCRU_TAG"].ToString();
                        voucherheadermastobject.DVM_PST_TAG = ds_VCHRMST.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                        voucherheadermastobject.DVM_DELETED = ds_VCHRMST.Tables[0].Rows[0]["VM_DELETED"].ToString();
                        voucherheadermastobject.DVM_CREATEDBY = ds_VCHRMST.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                        voucherheadermastobject.DVM_MODIFIEDBY = ds_VCHRMST.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();
                        voucherheadermastobject.DVM_CREATEDWHEN = Convert.ToDateTime(ds_VCHRMST.Tables[0].Rows[0]["VM_CREATEDWHEN"]);
                        // A blank modified timestamp is replaced by a fixed date instead of null,
                        // so the archived row always carries a value.
                        if (string.IsNullOrEmpty(ds_VCHRMST.Tables[0].Rows[0]["VM_MODIFIEDWHEN"].ToString())) {
                            voucherheadermastobject.DVM_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                        }
                        else {
                            voucherheadermastobject.DVM_MODIFIEDWHEN = Convert.ToDateTime(ds_VCHRMST.Tables[0].Rows[0]["VM_MODIFIEDWHEN"]);
                        }
                        voucherheadermastobject.DVM_VERIFIED = ds_VCHRMST.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                        voucherheadermastobject.DVM_DUALCURR_TAG = ds_VCHRMST.Tables[0].Rows[0]["VM_DUALCURR_TAG"].ToString();
                        voucherheadermastobject.DVM_TRANSFERTAG = ds_VCHRMST.Tables[0].Rows[0]["VM_TRANSFERTAG"].ToString();
                        voucherheadermastobject.DVM_SITE_CODE = ds_VCHRMST.Tables[0].Rows[0]["VM_SITE_CODE"].ToString();
                        // Convert.ToDecimal throws on DBNull, so a null packet count or credit
                        // period aborts the whole delete before any row is removed.
                        voucherheadermastobject.DVM_PACKET_RECVD = Convert.ToDecimal(ds_VCHRMST.Tables[0].Rows[0]["VM_PACKET_RECVD"]);
                        voucherheadermastobject.DVM_PACKET_SENT = Convert.ToDecimal(ds_VCHRMST.Tables[0].Rows[0]["VM_PACKET_SENT"]);
                        voucherheadermastobject.DVM_VERLVL_HIST = ds_VCHRMST.Tables[0].Rows[0]["VM_VERLVL_HIST"].ToString();
                        voucherheadermastobject.DVM_VERUSR_HIST = ds_VCHRMST.Tables[0].Rows[0]["VM_VERUSR_HIST"].ToString();
                        voucherheadermastobject.DVM_CREDIT_PER = Convert.ToDecimal(ds_VCHRMST.Tables[0].Rows[0]["VM_CREDIT_PER"]);
                        voucherheadermastobject.DVM_POSTDCHQ = ds_VCHRMST.Tables[0].Rows[0]["VM_POSTDCHQ"].ToString();
                        voucherheadermastobject.DVM_SERNO = iUniqueSerialNumber;
                        gEnvDelMST.SetMaster(voucherheadermastobject);
                        res3 = chq.InsertDelVchMaster(gEnvDelMST);

                    }
                    if (ds_VCHRDTL.Tables[0].Rows.Count > 0) {
                        IEnvelope gEnvDelDTL = new Envelope();
                        int res1 = 0;
                        GLDataLayer.iSherpDbContext.GetSchemaObject("GL_DELVCHRDTL");
                        GL_DELVCHRDTL voucherdetailobject = new GL_DELVCHRDTL();

                        // Select() with no filter returns every detail row. Each row is copied
                        // into the detail archive object and inserted separately.
                        foreach (System.Data.DataRow vc1_row in ds_VCHRDTL.Tables[0].Select()) {
                            voucherdetailobject.DVD_CO_CODE = vc1_row["VD_CO_CODE"].ToString();
                            voucherdetailobject.DVD_VCHR_TYPE = vc1_row["VD_VCHR_TYPE"].ToString();
                            voucherdetailobject.DVD_YEAR = vc1_row["VD_YEAR"].ToString();
                            voucherdetailobject.DVD_VCHR_PER = Convert.ToInt32(vc1_row["VD_VCHR_PER"]);
                            voucherdetailobject.DVD_VCHR_NO = vc1_row["VD_VCHR_NO"].ToString();
                            voucherdetailobject.DVD_TRANS_NO = Convert.ToDecimal(vc1_row["VD_TRANS_NO"]);
                            voucherdetailobject.DVD_ACC_CODE = vc1_row["VD_ACC_CODE"].ToString();
                            voucherdetailobject.DVD_DT_HIJ = vc1_row["VD_DT_HIJ"].ToString();
                            voucherdetailobject.DVD_DESC = vc1_row["VD_DESC"].ToString();
                            voucherdetailobject.DVD_DESC_ARB = vc1_row["VD_DESC_ARB"].ToString();
                            voucherdetailobject.DVD_DR_AMT = Convert.ToDecimal(vc1_row["VD_DR_AMT"]);
                            voucherdetailobject.DVD_CR_AMT = Convert.ToDecimal(vc1_row["VD_CR_AMT"]);
                            voucherdetailobject.DVD_REF = vc1_row["VD_REF"].ToString();
                            voucherdetailobject.DVD_AMT_SETOFF = Convert.ToDecimal(vc1_row["VD_AMT_SETOFF"]);
                            voucherdetailobject.DVD_RECON_TAG = vc1_row["VD_RECON_TAG"].ToString();
                            voucherdetailobject.DVD_RECON_DT_HIJ = vc1_row["VD_RECON_DT_HIJ"].ToString();
                            voucherdetailobject.DVD_PST_TAG = vc1_row["VD_PST_TAG"].ToString();
                            voucherdetailobject.DVD_BANK_STNO = vc1_row["VD_BANK_STNO"].ToString();
                            voucherdetailobject.DVD_COSTCNTR_CODE = vc1_row["VD_COSTCNTR_CODE"].ToString();
                            voucherdetailobject.DVD_QUANTITY = Convert.ToDecimal(vc1_row["VD_QUANTITY"]);
                            voucherdetailobject.DVD_PARTY_CODE = vc1_row["VD_PARTY_CODE"].ToString();
                            voucherdetailobject.DVD_CREATEDBY = vc1_row["VD_CREATEDBY"].ToString();
                            voucherdetailobject.DVD_MODIFIEDBY = vc1_row["VD_MODIFIEDBY"].ToString();
                            voucherdetailobject.DVD_CREATEDWHEN = Convert.ToDateTime(vc1_row["VD_CREATEDWHEN"]);
                            if (string.IsNullOrEmpty(vc1_row["VD_MODIFIEDWHEN"].ToString())) {
                                voucherdetailobject.DVD_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            }
                            else {
                                voucherdetailobject.DVD_MODIFIEDWHEN = Convert.ToDateTime(vc1_row["VD_MODIFIEDWHEN"]);
                            }
                            voucherdetailobject.DVD_DT = Convert.ToDateTime(vc1_row["VD_DT"]);
                            // The reconciliation date is not copied: archived detail rows always
                            // get a null reconciliation date.
                            voucherdetailobject.DVD_RECON_DT = null;
                            voucherdetailobject.DVD_VERIFIED = vc1_row["VD_VERIFIED"].ToString();
                            voucherdetailobject.DVD_CURR_CODE = vc1_row["VD_CURR_CODE"].ToString();
                            // A blank exchange rate is stored as 0 rather than failing the decimal
                            // conversion. VD_REF_14 is treated the same way below.
                            if (string.IsNullOrEmpty(vc1_row["VD_EXCH_RATE"].ToString())) {
                                voucherdetailobject.DVD_EXCH_RATE = 0;
                            }
                            else {
                                voucherdetailobject.DVD_EXCH_RATE = Convert.ToDecimal(vc1_row["VD_EXCH_RATE"]);
                            }
                            voucherdetailobject.DVD_FCTRANS_TAG = vc1_row["VD_FCTRANS_TAG"].ToString();
                            voucherdetailobject.DVD_DR_REPCURR1 = Convert.ToDecimal(vc1_row["VD_DR_REPCURR1"]);
                            voucherdetailobject.DVD_CR_REPCURR1 = Convert.ToDecimal(vc1_row["VD_CR_REPCURR1"]);
                            voucherdetailobject.DVD_DR_REPCURR2 = Convert.ToDecimal(vc1_row["VD_DR_REPCURR2"]);
                            voucherdetailobject.DVD_CR_REPCURR2 = Convert.ToDecimal(vc1_row["VD_CR_REPCURR2"]);
                            voucherdetailobject.DVD_DR_REPCURR3 = Convert.ToDecimal(vc1_row["VD_DR_REPCURR3"]);
                            voucherdetailobject.DVD_CR_REPCURR3 = Convert.ToDecimal(vc1_row["VD_CR_REPCURR3"]);
                            voucherdetailobject.DVD_DR_REPCURR4 = Convert.ToDecimal(vc1_row["VD_DR_REPCURR4"]);
                            voucherdetailobject.DVD_CR_REPCURR4 = Convert.ToDecimal(vc1_row["VD_CR_REPCURR4"]);
                            voucherdetailobject.DVD_DR_REPCURR5 = Convert.ToDecimal(vc1_row["VD_DR_REPCURR5"]);
                            voucherdetailobject.DVD_CR_REPCURR5 = Convert.ToDecimal(vc1_row["VD_CR_REPCURR5"]);
                            voucherdetailobject.DVD_REF1 = vc1_row["VD_REF1"].ToString();
                            voucherdetailobject.DVD_REF2 = vc1_row["VD_REF2"].ToString();
                            voucherdetailobject.DVD_REF3 = vc1_row["VD_REF3"].ToString();
                            voucherdetailobject.DVD_SITE_CODE = vc1_row["VD_SITE_CODE"].ToString();
                            voucherdetailobject.DVD_PACKET_RECVD = Convert.ToDecimal(vc1_row["VD_PACKET_RECVD"]);
                            voucherdetailobject.DVD_PACKET_SENT = Convert.ToDecimal(vc1_row["VD_PACKET_SENT"]);
                            voucherdetailobject.DVD_ANALYSIS1 = vc1_row["VD_ANALYSIS1"].ToString();
                            voucherdetailobject.DVD_ANALYSIS2 = vc1_row["VD_ANALYSIS2"].ToString();
                            voucherdetailobject.DVD_ANALYSIS3 = vc1_row["VD_ANALYSIS3"].ToString();
                            voucherdetailobject.DVD_ANALYSIS4 = vc1_row["VD_ANALYSIS4"].ToString();
                            voucherdetailobject.DVD_ANALYSIS5 = vc1_row["VD_ANALYSIS5"].ToString();
                            voucherdetailobject.DVD_CUSTSUPP_CODE = vc1_row["VD_CUSTSUPP_CODE"].ToString();
                            voucherdetailobject.DVD_CUSTSUPP_TYPE = vc1_row["VD_CUSTSUPP_TYPE"].ToString();
                            voucherdetailobject.DVD_REF_11 = vc1_row["VD_REF_11"].ToString();
                            voucherdetailobject.DVD_REF_12 = vc1_row["VD_REF_12"].ToString();
                            voucherdetailobject.DVD_REF_13 = vc1_row["VD_REF_13"].ToString();
                            if (string.IsNullOrEmpty(vc1_row["VD_REF_14"].ToString())) {
                                voucherdetailobject.DVD_REF_14 = 0;
                            }
                            else {
                                voucherdetailobject.DVD_REF_14 = Convert.ToDecimal(vc1_row["VD_REF_14"]);
                            }
                            voucherdetailobject.DVD_SERNO = iUniqueSerialNumber;
                            gEnvDelDTL.SetMaster(voucherdetailobject);
                            // Each detail insert result is overwritten by the next one and is not
                            // part of the returned success value.
                            res1 = chq.InsertDelVchDetail(gEnvDelDTL);
                        }
                    }
                    //2.Delete All VoucherDetails 
                    res4 = chq.DeleteAllVoucherDetails(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                    //3.Update Voucher MasterForDelete 
                    res = chq.UpdateVchrMasterForDelete(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                    //4.Delete Receipt 
                    res11 = vchr.DeleteReceipt(gs_CompanyCode, gs_CurrentYear, ls_BankCode, ls_ChqVchrType, ld_ChqSrNo);
                }
                else {
                    lblError.Visible = true;
                    lblError.Text = _strResult;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex) {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            // Success needs a positive count from both the detail delete and the receipt delete.
            // The master update result and the archive insert results do not affect the returned
            // value.
            if (res4 > 0 && res11 > 0) { return 1; }
            else { return 0; }

        }

        #endregion "Delete Function"

        #region "Top Button Events"

        /// <summary>
        /// Saves only when Validates() returns "0". Any other value is shown as the error message
        /// with the error image, and Save is not called.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e) {
            try {
                string _strValidate = Validates();

                if (_strValidate == "0") {
                    Save();
                }
                else {
                    string __message = _strValidate;
                    // A null validation result leaves the previous label text in place, but the
                    // error image and label are still made visible.
                    if (__message != null) lblMessage.Text = __message;
                    imgsuccess.Visible = false;
                    lblMessage.Visible = true;
                    imgerror.Visible = true;

                }
            }
            catch (Exception ex) {
                // Exceptions from validation or saving are logged and shown in red on lblError.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        #endregion "Top Button Events"
    }
}
