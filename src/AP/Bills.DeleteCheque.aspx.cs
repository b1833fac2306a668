/*
 * Deletes an accounts-payable bill together with its linked voucher, and cancels a cheque voucher
 * together with its cheque row. Both delete paths first compute one archive serial number and copy
 * the voucher's master row and each detail row into deleted-voucher records stamped with that
 * serial. They then remove the voucher lines and either delete or flag the voucher master. The
 * bill path then removes the bill lines and bill master, and the cheque path removes the cheque
 * row. All methods share the page's vchr and bil data objects and report through lblMessage,
 * lblError, imgsuccess and imgerror; the top save handler validates before saving.
 */
using GLDataLayer;
using GLSetup;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.AP;
using Telerik.Web.UI;
using System.Drawing;
using iSherp_Core.Schema_Classes;
using iSherp_Core.Arguments_Classes;
using iSherp_Core.Web.ApPages;
using iSherp_Core.Web.ScriptCallbacks;


namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        #region DELETE CHECK
        /// <summary>
        /// Takes a data set whose GL_VOUCHERMASTER table supplies, from its first row only, both
        /// the bill keys (BD_ columns) and the linked voucher's type and number (BM_ columns). The
        /// steps run in a fixed order: remove any track rows, archive the voucher master and lines,
        /// delete the voucher lines, delete or flag the voucher master, then delete the bill lines
        /// and the bill master. The message shown at the end depends only on the two bill deletes.
        /// </summary>
        private void DeleteCheque(DataSet _dsGetRecordsForDelete)
        {
            #region VARIABLE
            // These hold return values of the data calls; only resultm and resultm1 are tested at
            // the end to choose between the success and failure messages.
            int result = 0;
            int resultd = 0;
            int resultm = 0; int resultm1 = 0;

            #endregion

            // All the work runs inside one try. The catch logs the error and shows it, but it does
            // not reverse calls that already ran. A failure midway can therefore leave the voucher
            // archived and removed while the bill is still present.
            try
            {
                #region DETAIL

                #region Voucher
                // An empty GL_VOUCHERMASTER table makes Rows[0] throw, and a missing table makes
                // the lookup return null. Both cases reach the catch before any delete has run.
                string gs_CompanyCode = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_CO_CODE"].ToString();
                string gs_SiteCode = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_SITE_CODE"].ToString();
                string gs_CurrentYear = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_YEAR"].ToString();
                Int32 gs_CurrentPeriod = Convert.ToInt32(_dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_PERIOD"]);
                // ls_Vchrno (from BD_NO) is the bill number used for the track and bill calls.
                // ls_VchrNo (from BM_VCHR_NO) is the voucher number used for every voucher call.
                // The two names differ only in letter case, so keep them apart when editing.
                string ls_Vchrno = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BD_NO"].ToString();
                string ls_ChqVchrType = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_VCHR_TYPE"].ToString();
                string ls_VchrNo = _dsGetRecordsForDelete.Tables["GL_VOUCHERMASTER"].Rows[0]["BM_VCHR_NO"].ToString();
                int result_TrackDeleteNo = 0;
                int resultvch = 0; int resultvchMst = 0;
                // This preference is read up front but used only after the voucher lines are gone,
                // where it chooses between deleting the voucher master row and updating it.
                string _DeleteVoucherSetting = vchr.GetPrefPerm("03", 
                    "APSY",
                    "0000001700");
                // A null or empty preference falls back to "1", so with no stored setting the
                // voucher master row is deleted outright.
                if (string.IsNullOrEmpty(_DeleteVoucherSetting))
                {
                    _DeleteVoucherSetting = "1";
                }
                // The archive serial starts at 0 and is raised by one below, so it is at least 1
                // whatever the cancel setting says.
                decimal _maxSerno = 0;

                // Track rows are looked up by company, site, year, period, bill number and the
                // fixed value 195. The track delete runs only when that lookup returns at least
                // one row, so a bill without track rows skips it.
                DataSet _dsGetTrackRecordsForDelete = (DataSet)bil.GetVchrTrack(gs_CompanyCode, gs_SiteCode, gs_CurrentYear, gs_CurrentPeriod, ls_Vchrno, new Decimal(195)).GetMaster();
                if (_dsGetTrackRecordsForDelete.Tables[0].Rows.Count > 0)
                {
                    result_TrackDeleteNo = bil.DeleteVchrTrack(gs_CompanyCode, gs_SiteCode, gs_CurrentYear, gs_CurrentPeriod, ls_Vchrno, new Decimal(195));
                }
                // check setting for deleting, edit and post
                string _vchInfoCancel = vchr.GetVchFinInforCancel(ls_ChqVchrType);
                // A missing cancel setting for this voucher type is treated as "0", which skips
                // the serial lookup below.
                if (string.IsNullOrEmpty(_vchInfoCancel) || _vchInfoCancel == "")
                {
                    _vchInfoCancel = "0";
                }
                if (_vchInfoCancel == "1")
                {
                    // With the cancel setting "1", the new archive serial continues from the
                    // highest serial already stored for this company, voucher type, number, year
                    // and period.
                    _maxSerno = vchr.GetMaxSerialNoForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);

                }
                // For example, a stored maximum of 3 gives archive rows serial 4. When the setting
                // is not "1" the value stays 0 and becomes 1, so in that case every archive of
                // this voucher gets serial 1.
                _maxSerno = _maxSerno + 1;

                // The master and detail reads must stay ahead of the delete calls further down,
                // because the archive rows are built only from what these reads return.
                DataSet dsBank = (DataSet)vchr.GetVoucherMasterForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();

                DataSet dsBankDetail = (DataSet)vchr.GetVoucherDetailForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();

                // When no voucher master row is found, no master archive row is written, but the
                // line and master deletes further down still run.
                if (dsBank.Tables[0].Rows.Count > 0)
                {
                    IEnvelope mastert = new Envelope();

                    iSherpDbContext.GetSchemaObject("GL_DELVCHRMST");
                    // Each VM_ column of the first master row is copied to its DVM_ field.
                    // Convert.ToDateTime and Convert.ToDecimal throw on DBNull, so a null date or
                    // amount sends control to the catch before the master archive is inserted,
                    // after any track rows were already removed.
                    GL_DELVCHRMST vItemCodet = new GL_DELVCHRMST();

                    vItemCodet.DVM_CO_CODE = dsBank.Tables[0].Rows[0]["VM_CO_CODE"].ToString();
                    vItemCodet.DVM_VCHR_TYPE = dsBank.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                    vItemCodet.DVM_YEAR = dsBank.Tables[0].Rows[0]["VM_YEAR"].ToString();
                    vItemCodet.DVM_PER = Convert.ToInt32(dsBank.Tables[0].Rows[0]["VM_PER"]);
                    vItemCodet.DVM_NO = dsBank.Tables[0].Rows[0]["VM_NO"].ToString();
                    vItemCodet.DVM_DT = Convert.ToDateTime(dsBank.Tables[0].Rows[0]["VM_DT"]);
                    vItemCodet.DVM_DT_HIJ = dsBank.Tables[0].Rows[0]["VM_DT_HIJ"].ToString();
                    vItemCodet.DVM_DESC = dsBank.Tables[0].Rows[0]["VM_DESC"].ToString();
                    vItemCodet.DVM_DESC_ARB = dsBank.Tables[0].Rows[0]["VM_DESC_ARB"].ToString();
                    vItemCodet.DVM_ACCRU_TAG = dsBank.Tables[0].Rows[0]["VM_ACCRU_TAG"].ToString();
                    vItemCodet.DVM_PST_TAG = dsBank.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                    vItemCodet.DVM_DELETED = dsBank.Tables[0].Rows[0]["VM_DELETED"].ToString();
                    vItemCodet.DVM_CREATEDBY = dsBank.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                    vItemCodet.DVM_MODIFIEDBY = dsBank.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();
                    vItemCodet.DVM_CREATEDWHEN = Convert.ToDateTime(dsBank.Tables[0].Rows[0]["VM_CREATEDWHEN"]);
                    vItemCodet.DVM_MODIFIEDWHEN = Convert.ToDateTime(dsBank.Tables[0].Rows[0]["VM_MODIFIEDWHEN"]);
                    vItemCodet.DVM_VERIFIED = dsBank.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                    vItemCodet.DVM_DUALCURR_TAG = dsBank.Tables[0].Rows[0]["VM_DUALCURR_TAG"].ToString();
                    vItemCodet.DVM_TRANSFERTAG = dsBank.Tables[0].Rows[0]["VM_TRANSFERTAG"].ToString();
                    vItemCodet.DVM_SITE_CODE = dsBank.Tables[0].Rows[0]["VM_SITE_CODE"].ToString();
                    vItemCodet.DVM_PACKET_RECVD = Convert.ToDecimal(dsBank.Tables[0].Rows[0]["VM_PACKET_RECVD"]);
                    vItemCodet.DVM_PACKET_SENT = Convert.ToDecimal(dsBank.Tables[0].Rows[0]["VM_PACKET_SENT"]);
                    vItemCodet.DVM_VERLVL_HIST = dsBank.Tables[0].Rows[0]["VM_VERLVL_HIST"].ToString();
                    vItemCodet.DVM_VERUSR_HIST = dsBank.Tables[0].Rows[0]["VM_VERUSR_HIST"].ToString();
                    vItemCodet.DVM_CREDIT_PER = Convert.ToDecimal(dsBank.Tables[0].Rows[0]["VM_CREDIT_PER"]);
                    vItemCodet.DVM_POSTDCHQ = dsBank.Tables[0].Rows[0]["VM_POSTDCHQ"].ToString();
                    // The same serial goes on the master archive row and on each detail archive
                    // row, which groups them as one delete of this voucher.
                    vItemCodet.DVM_SERNO = _maxSerno;
                    mastert.SetMaster(vItemCodet);
                    result = Convert.ToInt32(vchr.InsertDelVchMaster(mastert));
                }

                // One archive detail object is reused for all lines. Every field, including the
                // serial, is assigned again on each pass before its insert call, so no value
                // carries over from the previous line.
                if (dsBankDetail.Tables[0].Rows.Count > 0)
                {
                    IEnvelope mastertDetail = new Envelope();
                    iSherpDbContext.GetSchemaObject("GL_DELVCHRDTL");
                    GL_DELVCHRDTL vItemCodeDel = new GL_DELVCHRDTL();

                    // Select() with no filter returns every row of the detail table, so each
                    // voucher line gets its own archive insert.
                    foreach (DataRow dr in dsBankDetail.Tables[0].Select())
                    {
                        vItemCodeDel.DVD_CO_CODE = dr["VD_CO_CODE"].ToString();
                        vItemCodeDel.DVD_VCHR_TYPE = dr["VD_VCHR_TYPE"].ToString();
                        vItemCodeDel.DVD_YEAR = dr["VD_YEAR"].ToString();
                        vItemCodeDel.DVD_VCHR_PER = Convert.ToInt32(dr["VD_VCHR_PER"]);
                        vItemCodeDel.DVD_VCHR_NO = dr["VD_VCHR_NO"].ToString();
                        // These direct Convert calls throw on DBNull, unlike the guarded
                        // reconciliation date below. A null amount, quantity or date on any line
                        // stops the loop in the catch, leaving the lines before it archived and
                        // nothing deleted.
                        vItemCodeDel.DVD_TRANS_NO = Convert.ToDecimal(dr["VD_TRANS_NO"]);
                        vItemCodeDel.DVD_ACC_CODE = dr["VD_ACC_CODE"].ToString();
                        vItemCodeDel.DVD_DT_HIJ = dr["VD_DT_HIJ"].ToString();
                        vItemCodeDel.DVD_DESC = dr["VD_DESC"].ToString();
                        vItemCodeDel.DVD_DESC_ARB = dr["VD_DESC_ARB"].ToString();
                        vItemCodeDel.DVD_DR_AMT = Convert.ToDecimal(dr["VD_DR_AMT"]);
                        vItemCodeDel.DVD_CR_AMT = Convert.ToDecimal(dr["VD_CR_AMT"]);
                        vItemCodeDel.DVD_REF = dr["VD_REF"].ToString();
                        vItemCodeDel.DVD_AMT_SETOFF = Convert.ToDecimal(dr["VD_AMT_SETOFF"]);
                        vItemCodeDel.DVD_RECON_TAG = dr["VD_RECON_TAG"].ToString();
                        vItemCodeDel.DVD_RECON_DT_HIJ = dr["VD_RECON_DT_HIJ"].ToString();
                        vItemCodeDel.DVD_PST_TAG = dr["VD_PST_TAG"].ToString();
                        vItemCodeDel.DVD_BANK_STNO = dr["VD_BANK_STNO"].ToString();
                        vItemCodeDel.DVD_COSTCNTR_CODE = dr["VD_COSTCNTR_CODE"].ToString();
                        vItemCodeDel.DVD_QUANTITY = Convert.ToDecimal(dr["VD_QUANTITY"]);
                        vItemCodeDel.DVD_PARTY_CODE = dr["VD_PARTY_CODE"].ToString();
                        vItemCodeDel.DVD_CREATEDBY = dr["VD_CREATEDBY"].ToString();
                        vItemCodeDel.DVD_MODIFIEDBY = dr["VD_MODIFIEDBY"].ToString();
                        vItemCodeDel.DVD_CREATEDWHEN = Convert.ToDateTime(dr["VD_CREATEDWHEN"]);
                        vItemCodeDel.DVD_MODIFIEDWHEN = Convert.ToDateTime(dr["VD_MODIFIEDWHEN"]);
                        vItemCodeDel.DVD_DT = Convert.ToDateTime(dr["VD_DT"]);
                        // A line without a reconciliation date is archived without one.
                        vItemCodeDel.DVD_RECON_DT = dr["VD_RECON_DT"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["VD_RECON_DT"]);
                        vItemCodeDel.DVD_VERIFIED = dr["VD_VERIFIED"].ToString();
                        vItemCodeDel.DVD_CURR_CODE = dr["VD_CURR_CODE"].ToString();
                        vItemCodeDel.DVD_EXCH_RATE = Convert.ToDecimal(dr["VD_EXCH_RATE"]);
                        vItemCodeDel.DVD_FCTRANS_TAG = dr["VD_FCTRANS_TAG"].ToString();
                        vItemCodeDel.DVD_DR_REPCURR1 = Convert.ToDecimal(dr["VD_DR_REPCURR1"]);
                        vItemCodeDel.DVD_CR_REPCURR1 = Convert.ToDecimal(dr["VD_CR_REPCURR1"]);
                        vItemCodeDel.DVD_DR_REPCURR2 = Convert.ToDecimal(dr["VD_DR_REPCURR2"]);
                        vItemCodeDel.DVD_CR_REPCURR2 = Convert.ToDecimal(dr["VD_CR_REPCURR2"]);
                        vItemCodeDel.DVD_DR_REPCURR3 = Convert.ToDecimal(dr["VD_DR_REPCURR3"]);
                        vItemCodeDel.DVD_CR_REPCURR3 = Convert.ToDecimal(dr["VD_CR_REPCURR3"]);
                        vItemCodeDel.DVD_DR_REPCURR4 = Convert.ToDecimal(dr["VD_DR_REPCURR4"]);
                        vItemCodeDel.DVD_CR_REPCURR4 = Convert.ToDecimal(dr["VD_CR_REPCURR4"]);
                        vItemCodeDel.DVD_DR_REPCURR5 = Convert.ToDecimal(dr["VD_DR_REPCURR5"]);
                        vItemCodeDel.DVD_CR_REPCURR5 = Convert.ToDecimal(dr["VD_CR_REPCURR5"]);
                        vItemCodeDel.DVD_REF1 = dr["VD_REF1"].ToString();
                        vItemCodeDel.DVD_REF2 = dr["VD_REF2"].ToString();
                        vItemCodeDel.DVD_REF3 = dr["VD_REF3"].ToString();
                        vItemCodeDel.DVD_SITE_CODE = dr["VD_SITE_CODE"].ToString();
                        vItemCodeDel.DVD_PACKET_RECVD = Convert.ToDecimal(dr["VD_PACKET_RECVD"]);
                        vItemCodeDel.DVD_PACKET_SENT = Convert.ToDecimal(dr["VD_PACKET_SENT"]);
                        vItemCodeDel.DVD_ANALYSIS1 = dr["VD_ANALYSIS1"].ToString();
                        vItemCodeDel.DVD_ANALYSIS2 = dr["VD_ANALYSIS2"].ToString();
                        vItemCodeDel.DVD_ANALYSIS3 = dr["VD_ANALYSIS3"].ToString();
                        vItemCodeDel.DVD_ANALYSIS4 = dr["VD_ANALYSIS4"].ToString();
                        vItemCodeDel.DVD_ANALYSIS5 = dr["VD_ANALYSIS5"].ToString();
                        vItemCodeDel.DVD_CUSTSUPP_CODE = dr["VD_CUSTSUPP_CODE"].ToString();
                        vItemCodeDel.DVD_CUSTSUPP_TYPE = dr["VD_CUSTSUPP_TYPE"].ToString();
                        vItemCodeDel.DVD_REF_11 = dr["VD_REF_11"].ToString();
                        vItemCodeDel.DVD_REF_12 = dr["VD_REF_12"].ToString();
                        vItemCodeDel.DVD_REF_13 = dr["VD_REF_13"].ToString();
                        vItemCodeDel.DVD_REF_14 = Convert.ToDecimal(dr["VD_REF_14"]);
                        vItemCodeDel.DVD_SERNO = _maxSerno;
                        mastertDetail.SetMaster(vItemCodeDel);
                        // Each insert's return value overwrites resultd, so after the loop only
                        // the last line's result is held.
                        resultd = Convert.ToInt32(vchr.InsertDelVchDetail(mastertDetail));
                    }


                }
                // All voucher lines are removed before the master row is touched, using the
                // voucher number and type, not the bill number.
                resultvch = vchr.DeleteAllVoucherDetails(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod,
                              ls_ChqVchrType,
                              ls_VchrNo);
                // With the preference "1", or with no preference at all, the master row is
                // deleted. Any other value keeps the row and updates it instead.
                if (_DeleteVoucherSetting == "1")
                {
                    resultvchMst = vchr.DeleteVoucherMaster(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                }
                else
                {
                    resultvchMst = vchr.UpdateVchrMasterForDelete(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                }


                #endregion

                #region Bill
                // Bill lines are deleted before the bill master, both keyed by company, site,
                // year, period and the bill number.
                resultm = bil.DeleteBillDetails(gs_CompanyCode, gs_SiteCode, gs_CurrentYear, gs_CurrentPeriod, ls_Vchrno);
                resultm1 = bil.DeleteBillMaster(gs_CompanyCode, gs_SiteCode, gs_CurrentYear, gs_CurrentPeriod, ls_Vchrno);

                #endregion

                #endregion

                // Success needs both bill calls to return exactly 1. Any other value, 0 or 2
                // alike, takes the failure branch even though the track and voucher work above has
                // already run.
                if (resultm == 1 && resultm1 == 1)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Bill No. " + ls_Vchrno + " has been deleted.!";
                    imgsuccess.Visible = true;
                    // The grid is rebound only on success, so after a failed delete the list on
                    // screen is not refreshed.
                    ReBindGridList();
                }
                else
                {
                    // The failure text goes to lblMessage with the error image. The success image
                    // is hidden in case an earlier action on the page left it showing.
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Bill No. " + ls_Vchrno + " cannot be deleted due to some error.!";
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                }
            }
            catch (Exception exp)
            {
                // Exceptions are logged and their message is shown in red in lblError, which is
                // separate from the lblMessage used by the result branches. No rebind happens on
                // this path.
                ErrorLogger.AddError(exp);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = exp.Message;
            }


        }
        #endregion

        #region CHEQUE CANCEL AND DELETE
        /// <summary>
        /// Cancels a cheque voucher. After f_CheckDeleteVoucher allows it, the method archives the
        /// voucher the same way DeleteCheque does, deletes its lines, and always updates rather
        /// than deletes the master. It then deletes the cheque row identified by company, year, the
        /// passed bank code, voucher type and cheque serial. It returns 1 only when both the line
        /// delete and the cheque delete report a value above 0, and 0 otherwise.
        /// </summary>
        private int f_DeleteVoucher(string gs_CompanyCode, string gs_CurrentYear, Int32 gs_CurrentPeriod,
            string ls_ChqVchrType, string ls_VchrNo, string ls_Remarks, string ls_BankCode, decimal ld_ChqSrNo)
        {
            #region VARIABLE
            // All three start at 0, so a refused check or an exception before the deletes leads to
            // a return of 0.
            int resultm = 0; int resultd = 0; int resultc = 0;
            #endregion
            try
            {
                // The check returns "0" to allow the delete. Any other string is treated as an
                // error text and shown to the user as it is.
                string _delete = f_CheckDeleteVoucher(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                if (_delete == "0") // No Error
                {
                    #region DELETE VOUCHER
                    // Serial numbering matches DeleteCheque: the stored maximum plus one when the
                    // voucher type's cancel setting is "1", otherwise 1.
                    string _vchInfoCancel = vchr.GetVchFinInforCancel(ls_ChqVchrType);
                    decimal _maxSerno;
                    _maxSerno = 0;
                    if (string.IsNullOrEmpty(_vchInfoCancel) || _vchInfoCancel == "")
                    {
                        _vchInfoCancel = "0";
                    }
                    if (_vchInfoCancel == "1")
                    {
                        _maxSerno = vchr.GetMaxSerialNoForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);

                    }
                    _maxSerno = _maxSerno + 1;

                    // These reads must stay ahead of the delete and update calls, because the
                    // archive records copy exactly what they return.
                    DataSet dsBank = (DataSet)vchr.GetVoucherMasterForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();

                    DataSet dsBankDetail = (DataSet)vchr.GetVoucherDetailForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();

                    if (dsBank.Tables[0].Rows.Count > 0)
                    {
                        IEnvelope mastert = new Envelope();
                        // This result is local to the master block. A separate one is declared in
                        // the detail block, and neither affects the return value.
                        int result = 0;
                        iSherpDbContext.GetSchemaObject("GL_DELVCHRMST");
                        GL_DELVCHRMST vItemCodet = new GL_DELVCHRMST();

                        vItemCodet.DVM_CO_CODE = dsBank.Tables[0].Rows[0]["VM_CO_CODE"].ToString();
                        vItemCodet.DVM_VCHR_TYPE = dsBank.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                        vItemCodet.DVM_YEAR = dsBank.Tables[0].Rows[0]["VM_YEAR"].ToString();
                        vItemCodet.DVM_PER = Convert.ToInt32(dsBank.Tables[0].Rows[0]["VM_PER"]);
                        vItemCodet.DVM_NO = dsBank.Tables[0].Rows[0]["VM_NO"].ToString();
                        vItemCodet.DVM_DT = Convert.ToDateTime(dsBank.Tables[0].Rows[0]["VM_DT"]);
                        vItemCodet.DVM_DT_HIJ = dsBank.Tables[0].Rows[0]["VM_DT_HIJ"].ToString();
                        vItemCodet.DVM_DESC = dsBank.Tables[0].Rows[0]["VM_DESC"].ToString();
                        vItemCodet.DVM_DESC_ARB = dsBank.Tables[0].Rows[0]["VM_DESC_ARB"].ToString();
                        vItemCodet.DVM_ACCRU_TAG = dsBank.Tables[0].Rows[0]["VM_ACCRU_TAG"].ToString();
                        vItemCodet.DVM_PST_TAG = dsBank.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                        vItemCodet.DVM_DELETED = dsBank.Tables[0].Rows[0]["VM_DELETED"].ToString();
                        vItemCodet.DVM_CREATEDBY = dsBank.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                        vItemCodet.DVM_MODIFIEDBY = dsBank.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();
                        vItemCodet.DVM_CREATEDWHEN = Convert.ToDateTime(dsBank.Tables[0].Rows[0]["VM_CREATEDWHEN"]);
                        vItemCodet.DVM_MODIFIEDWHEN = Convert.ToDateTime(dsBank.Tables[0].Rows[0]["VM_MODIFIEDWHEN"]);
                        vItemCodet.DVM_VERIFIED = dsBank.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                        vItemCodet.DVM_DUALCURR_TAG = dsBank.Tables[0].Rows[0]["VM_DUALCURR_TAG"].ToString();
                        vItemCodet.DVM_TRANSFERTAG = dsBank.Tables[0].Rows[0]["VM_TRANSFERTAG"].ToString();
                        vItemCodet.DVM_SITE_CODE = dsBank.Tables[0].Rows[0]["VM_SITE_CODE"].ToString();
                        vItemCodet.DVM_PACKET_RECVD = Convert.ToDecimal(dsBank.Tables[0].Rows[0]["VM_PACKET_RECVD"]);
                        vItemCodet.DVM_PACKET_SENT = Convert.ToDecimal(dsBank.Tables[0].Rows[0]["VM_PACKET_SENT"]);
                        vItemCodet.DVM_VERLVL_HIST = dsBank.Tables[0].Rows[0]["VM_VERLVL_HIST"].ToString();
                        vItemCodet.DVM_VERUSR_HIST = dsBank.Tables[0].Rows[0]["VM_VERUSR_HIST"].ToString();
                        vItemCodet.DVM_CREDIT_PER = Convert.ToDecimal(dsBank.Tables[0].Rows[0]["VM_CREDIT_PER"]);
                        vItemCodet.DVM_POSTDCHQ = dsBank.Tables[0].Rows[0]["VM_POSTDCHQ"].ToString();
                        vItemCodet.DVM_SERNO = _maxSerno;
                        mastert.SetMaster(vItemCodet);
                        // A null date or amount in the master row throws before this insert. The
                        // catch then shows the error, and the method returns 0 with nothing
                        // deleted.
                        result = Convert.ToInt32(vchr.InsertDelVchMaster(mastert));
                    }

                    if (dsBankDetail.Tables[0].Rows.Count > 0)
                    {
                        IEnvelope mastertDetail = new Envelope();
                        int result = 0;
                        iSherpDbContext.GetSchemaObject("GL_DELVCHRDTL");
                        GL_DELVCHRDTL vItemCodeDel = new GL_DELVCHRDTL();

                        // Each detail row overwrites every field of the one reused archive object,
                        // including the shared serial, before it is inserted.
                        foreach (DataRow dr in dsBankDetail.Tables[0].Select())
                        {
                            vItemCodeDel.DVD_CO_CODE = dr["VD_CO_CODE"].ToString();
                            vItemCodeDel.DVD_VCHR_TYPE = dr["VD_VCHR_TYPE"].ToString();
                            vItemCodeDel.DVD_YEAR = dr["VD_YEAR"].ToString();
                            vItemCodeDel.DVD_VCHR_PER = Convert.ToInt32(dr["VD_VCHR_PER"]);
                            vItemCodeDel.DVD_VCHR_NO = dr["VD_VCHR_NO"].ToString();
                            vItemCodeDel.DVD_TRANS_NO = Convert.ToDecimal(dr["VD_TRANS_NO"]);
                            vItemCodeDel.DVD_ACC_CODE = dr["VD_ACC_CODE"].ToString();
                            vItemCodeDel.DVD_DT_HIJ = dr["VD_DT_HIJ"].ToString();
                            vItemCodeDel.DVD_DESC = dr["VD_DESC"].ToString();
                            vItemCodeDel.DVD_DESC_ARB = dr["VD_DESC_ARB"].ToString();
                            vItemCodeDel.DVD_DR_AMT = Convert.ToDecimal(dr["VD_DR_AMT"]);
                            vItemCodeDel.DVD_CR_AMT = Convert.ToDecimal(dr["VD_CR_AMT"]);
                            vItemCodeDel.DVD_REF = dr["VD_REF"].ToString();
                            vItemCodeDel.DVD_AMT_SETOFF = Convert.ToDecimal(dr["VD_AMT_SETOFF"]);
                            vItemCodeDel.DVD_RECON_TAG = dr["VD_RECON_TAG"].ToString();
                            vItemCodeDel.DVD_RECON_DT_HIJ = dr["VD_RECON_DT_HIJ"].ToString();
                            vItemCodeDel.DVD_PST_TAG = dr["VD_PST_TAG"].ToString();
                            vItemCodeDel.DVD_BANK_STNO = dr["VD_BANK_STNO"].ToString();
                            vItemCodeDel.DVD_COSTCNTR_CODE = dr["VD_COSTCNTR_CODE"].ToString();
                            vItemCodeDel.DVD_QUANTITY = Convert.ToDecimal(dr["VD_QUANTITY"]);
                            vItemCodeDel.DVD_PARTY_CODE = dr["VD_PARTY_CODE"].ToString();
                            vItemCodeDel.DVD_CREATEDBY = dr["VD_CREATEDBY"].ToString();
                            vItemCodeDel.DVD_MODIFIEDBY = dr["VD_MODIFIEDBY"].ToString();
                            vItemCodeDel.DVD_CREATEDWHEN = Convert.ToDateTime(dr["VD_CREATEDWHEN"]);
                            vItemCodeDel.DVD_MODIFIEDWHEN = Convert.ToDateTime(dr["VD_MODIFIEDWHEN"]);
                            vItemCodeDel.DVD_DT = Convert.ToDateTime(dr["VD_DT"]);
                            // A line without a reconciliation date is archived without one; the
                            // other date columns are converted directly and throw on DBNull.
                            vItemCodeDel.DVD_RECON_DT = dr["VD_RECON_DT"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["VD_RECON_DT"]);
                            vItemCodeDel.DVD_VERIFIED = dr["VD_VERIFIED"].ToString();
                            vItemCodeDel.DVD_CURR_CODE = dr["VD_CURR_CODE"].ToString();
                            vItemCodeDel.DVD_EXCH_RATE = Convert.ToDecimal(dr["VD_EXCH_RATE"]);
                            vItemCodeDel.DVD_FCTRANS_TAG = dr["VD_FCTRANS_TAG"].ToString();
                            vItemCodeDel.DVD_DR_REPCURR1 = Convert.ToDecimal(dr["VD_DR_REPCURR1"]);
                            vItemCodeDel.DVD_CR_REPCURR1 = Convert.ToDecimal(dr["VD_CR_REPCURR1"]);
                            vItemCodeDel.DVD_DR_REPCURR2 = Convert.ToDecimal(dr["VD_DR_REPCURR2"]);
                            vItemCodeDel.DVD_CR_REPCURR2 = Convert.ToDecimal(dr["VD_CR_REPCURR2"]);
                            vItemCodeDel.DVD_DR_REPCURR3 = Convert.ToDecimal(dr["VD_DR_REPCURR3"]);
                            vItemCodeDel.DVD_CR_REPCURR3 = Convert.ToDecimal(dr["VD_CR_REPCURR3"]);
                            vItemCodeDel.DVD_DR_REPCURR4 = Convert.ToDecimal(dr["VD_DR_REPCURR4"]);
                            vItemCodeDel.DVD_CR_REPCURR4 = Convert.ToDecimal(dr["VD_CR_REPCURR4"]);
                            vItemCodeDel.DVD_DR_REPCURR5 = Convert.ToDecimal(dr["VD_DR_REPCURR5"]);
                            vItemCodeDel.DVD_CR_REPCURR5 = Convert.ToDecimal(dr["VD_CR_REPCURR5"]);
                            vItemCodeDel.DVD_REF1 = dr["VD_REF1"].ToString();
                            vItemCodeDel.DVD_REF2 = dr["VD_REF2"].ToString();
                            vItemCodeDel.DVD_REF3 = dr["VD_REF3"].ToString();
                            vItemCodeDel.DVD_SITE_CODE = dr["VD_SITE_CODE"].ToString();
                            vItemCodeDel.DVD_PACKET_RECVD = Convert.ToDecimal(dr["VD_PACKET_RECVD"]);
                            vItemCodeDel.DVD_PACKET_SENT = Convert.ToDecimal(dr["VD_PACKET_SENT"]);
                            vItemCodeDel.DVD_ANALYSIS1 = dr["VD_ANALYSIS1"].ToString();
                            vItemCodeDel.DVD_ANALYSIS2 = dr["VD_ANALYSIS2"].ToString();
                            vItemCodeDel.DVD_ANALYSIS3 = dr["VD_ANALYSIS3"].ToString();
                            vItemCodeDel.DVD_ANALYSIS4 = dr["VD_ANALYSIS4"].ToString();
                            vItemCodeDel.DVD_ANALYSIS5 = dr["VD_ANALYSIS5"].ToString();
                            vItemCodeDel.DVD_CUSTSUPP_CODE = dr["VD_CUSTSUPP_CODE"].ToString();
                            vItemCodeDel.DVD_CUSTSUPP_TYPE = dr["VD_CUSTSUPP_TYPE"].ToString();
                            vItemCodeDel.DVD_REF_11 = dr["VD_REF_11"].ToString();
                            vItemCodeDel.DVD_REF_12 = dr["VD_REF_12"].ToString();
                            vItemCodeDel.DVD_REF_13 = dr["VD_REF_13"].ToString();
                            vItemCodeDel.DVD_REF_14 = Convert.ToDecimal(dr["VD_REF_14"]);
                            vItemCodeDel.DVD_SERNO = _maxSerno;
                            mastertDetail.SetMaster(vItemCodeDel);
                            result = Convert.ToInt32(vchr.InsertDelVchDetail(mastertDetail));
                        }
                    }
                    // resultm holds the return value of the line delete and is one of the two
                    // values that decide the method's return.
                    resultm = vchr.DeleteAllVoucherDetails(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod,
                                  ls_ChqVchrType,
                                  ls_VchrNo);
                    // No preference is read on this path. The master row is always updated, never
                    // deleted, and resultc does not affect the return.
                    resultc = vchr.UpdateVchrMasterForDelete(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod,
                          ls_ChqVchrType,
                          ls_VchrNo);
                    #endregion
                    #region DELETE CHEQUE
                    // The cheque delete runs last. It uses the bank code and cheque serial passed
                    // in, not values read from the voucher, so callers must pass the cheque that
                    // belongs to this voucher.
                    resultd = vchr.DeleteCheque(gs_CompanyCode, gs_CurrentYear, ls_BankCode, ls_ChqVchrType, ld_ChqSrNo);
                    #endregion
                }
                else   //user right, period,status
                {
                    // On refusal nothing is fetched, archived or deleted. The check's text is
                    // shown in lblError with the error image, and the method returns 0.
                    lblError.Visible = true;
                    lblError.Text = _delete;
                    imgerror.Visible = true;
                }

            }
            catch (Exception exp)
            {
                // An exception stops the remaining steps. The return below is still computed from
                // whatever results were set before the throw.
                ErrorLogger.AddError(exp);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = exp.Message;
            }
            // For example, resultm 3 with resultd 1 returns 1, while resultm 3 with resultd 0
            // returns 0, even though the voucher lines are already gone.
            if (resultm > 0 && resultd > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }

        }
        #endregion
        #region PAGE ACTIONS
        #region TOP ACTIONS
        /// <summary>
        /// Validates returns "0" when the form passes, and only then is Save called. Any other
        /// string is shown in lblMessage as the reason, with the error image, and nothing is saved.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                string valid = Validates();
                if (valid == "0")
                {
                    Save();
                }
                else
                {
                    lblMessage.Text = valid;
                    imgsuccess.Visible = false;
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception e1)
            {
                // Exceptions from Validates or Save are logged and shown in red in lblError. The
                // lblMessage state from earlier actions is left as it was.
                ErrorLogger.AddError(e1);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = e1.Message;
            }
        }
        #endregion
        #endregion
    }
}
