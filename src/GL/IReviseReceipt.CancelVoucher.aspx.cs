/*
 * Code-behind for a receipt-revision page. Its main job is cancelling a voucher. f_CancelVoucher
 * first asks f_CheckDeleteVoucher whether removing the voucher's amounts would leave a restricted
 * account on the wrong side. Only when that check returns "0" does it copy the voucher master and
 * detail rows into deleted-voucher tables under one serial number, then delete the details and
 * update the master. The remaining handlers drive the form: voucher-type defaults, exchange-rate
 * amounts, tab and control toggles, and the cheque grid kept in ViewState["CurrentTable"]. All of
 * them report problems through lblError rather than throwing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Telerik.Web.UI;
using System.Drawing;
using System.Data.SqlClient;
using System.Configuration;
using System.Transactions;
using iSherp_Core;
using System.Windows.Forms;
using GLDataLayer;
using System.Data.Entity.Validation;
using iSherp_Core.Schema_Classes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI.GridExcelBuilder;
using iSherp_Core.GL;
namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        private int f_CancelVoucher(string gs_CompanyCode, string gs_CurrentYear, int gs_CurrentPeriod, string ls_ChqVchrType, string ls_VchrNo, string v, string ls_BankCode, decimal ld_ChqSrNo)
        {
            // li_ret receives the detail-delete count and alone decides the 1 or 0 result.
            // dvd_return receives the master update result but does not affect what is returned.
            int li_ret = 0;
            int dvd_return = 0;
            try
            {
                // A null or empty preference value is normalised to "0" just below.
                string deleteFlag = _RAA.GetReplacePreferences("VDEL", "0000000100");
                if (string.IsNullOrEmpty(deleteFlag) || deleteFlag == "")
                {
                    deleteFlag = "0";
                }
                // This balance check gates everything else. Any result other than "0" is a message
                // to display, and in that case nothing is archived or deleted.
                string lsReturn = f_CheckDeleteVoucher(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                if (lsReturn == "0")
                {
                    // The voucher type's setting decides whether archive serials continue from
                    // earlier cancellations or always start at 1.
                    string getMaxSrnoFlag = chq.GetVchFinInforCancel(ls_ChqVchrType);
                    decimal ldSrno = 0;
                    if (string.IsNullOrEmpty(getMaxSrnoFlag) || getMaxSrnoFlag == "")
                    {
                        getMaxSrnoFlag = "0";
                    }
                    // With the flag "1", the serial continues from the highest existing one. For
                    // example, a maximum of 3 gives 4 after the increment below. Otherwise ldSrno
                    // stays 0 and becomes 1.
                    if (getMaxSrnoFlag == "1")
                    {
                        ldSrno = chq.GetMaxSerialNoForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                    }
                    ldSrno = ldSrno + 1;
                    // Master and details are read before the delete at the end of this block, so
                    // the archive copies hold the voucher as it was.
                    DataSet ds_Select = (DataSet)chq.GetVoucherMasterForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                    DataSet ds_Master = (DataSet)chq.GetVoucherDetailForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                    // Only the first master row is archived. When no master row exists, the
                    // details are still archived and deleted.
                    if (ds_Select.Tables[0].Rows.Count > 0)
                    {
                        IEnvelope env = new Envelope();
                        int ldvm_return = 0;
                        iSherpDbContext.GetSchemaObject("GL_DELVCHRMST");
                        GL_DELVCHRMST delvchmst = new GL_DELVCHRMST();
                        // Each VM_ column is copied to its DVM_ counterpart. Convert.ToDateTime
                        // and Convert.ToDecimal throw InvalidCastException on a DBNull value. That
                        // jumps to the catch, so the delete and master update below are skipped.
                        delvchmst.DVM_CO_CODE = ds_Select.Tables[0].Rows[0]["VM_CO_CODE"].ToString();
                        delvchmst.DVM_VCHR_TYPE = ds_Select.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                        delvchmst.DVM_YEAR = ds_Select.Tables[0].Rows[0]["VM_YEAR"].ToString();
                        delvchmst.DVM_PER = Convert.ToInt32(ds_Select.Tables[0].Rows[0]["VM_PER"]); ;
                        delvchmst.DVM_NO = ds_Select.Tables[0].Rows[0]["VM_NO"].ToString();
                        delvchmst.DVM_DT = Convert.ToDateTime(ds_Select.Tables[0].Rows[0]["VM_DT"]);
                        delvchmst.DVM_DT_HIJ = ds_Select.Tables[0].Rows[0]["VM_DT_HIJ"].ToString();
                        delvchmst.DVM_DESC = ds_Select.Tables[0].Rows[0]["VM_DESC"].ToString();
                        delvchmst.DVM_DESC_ARB = ds_Select.Tables[0].Rows[0]["VM_DESC_ARB"].ToString();
                        delvchmst.DVM_ACCRU_TAG = ds_Select.Tables[0].Rows[0]["VM_ACCRU_TAG"].ToString();
                        delvchmst.DVM_PST_TAG = ds_Select.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                        delvchmst.DVM_DELETED = ds_Select.Tables[0].Rows[0]["VM_DELETED"].ToString();
                        delvchmst.DVM_CREATEDBY = ds_Select.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                        delvchmst.DVM_MODIFIEDBY = ds_Select.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();
                        delvchmst.DVM_CREATEDWHEN = Convert.ToDateTime(ds_Select.Tables[0].Rows[0]["VM_CREATEDWHEN"]);
                        delvchmst.DVM_MODIFIEDWHEN = Convert.ToDateTime(ds_Select.Tables[0].Rows[0]["VM_MODIFIEDWHEN"]);
                        delvchmst.DVM_VERIFIED = ds_Select.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                        delvchmst.DVM_DUALCURR_TAG = ds_Select.Tables[0].Rows[0]["VM_DUALCURR_TAG"].ToString();
                        delvchmst.DVM_TRANSFERTAG = ds_Select.Tables[0].Rows[0]["VM_TRANSFERTAG"].ToString();
                        delvchmst.DVM_SITE_CODE = ds_Select.Tables[0].Rows[0]["VM_SITE_CODE"].ToString();
                        delvchmst.DVM_PACKET_RECVD = Convert.ToDecimal(ds_Select.Tables[0].Rows[0]["VM_PACKET_RECVD"]);
                        delvchmst.DVM_PACKET_SENT = Convert.ToDecimal(ds_Select.Tables[0].Rows[0]["VM_PACKET_SENT"]);
                        delvchmst.DVM_VERLVL_HIST = ds_Select.Tables[0].Rows[0]["VM_VERLVL_HIST"].ToString();
                        delvchmst.DVM_VERUSR_HIST = ds_Select.Tables[0].Rows[0]["VM_VERUSR_HIST"].ToString();
                        delvchmst.DVM_CREDIT_PER = Convert.ToDecimal(ds_Select.Tables[0].Rows[0]["VM_CREDIT_PER"]);
                        delvchmst.DVM_POSTDCHQ = ds_Select.Tables[0].Rows[0]["VM_POSTDCHQ"].ToString();
                        // The master archive row and every detail archive row get the same serial,
                        // which ties one cancellation's rows together.
                        delvchmst.DVM_SERNO = ldSrno;
                        env.SetMaster(delvchmst);
                        ldvm_return = chq.InsertDelVchMaster(env);
                    }
                    if (ds_Master.Tables[0].Rows.Count > 0)
                    {
                        IEnvelope edv = new Envelope();
                        int dvint = 0;
                        iSherpDbContext.GetSchemaObject("GL_DELVCHRDTL");
                        GL_DELVCHRDTL delvchdtl = new GL_DELVCHRDTL();
                        // Select() with no filter returns every detail row. The same delvchdtl
                        // object and edv envelope are refilled and passed to InsertDelVchDetail
                        // once per row.
                        foreach (DataRow dsrd1 in ds_Master.Tables[0].Select())
                        {

                            delvchdtl.DVD_CO_CODE = dsrd1["VD_CO_CODE"].ToString();
                            delvchdtl.DVD_VCHR_TYPE = dsrd1["VD_VCHR_TYPE"].ToString();
                            delvchdtl.DVD_YEAR = dsrd1["VD_YEAR"].ToString();
                            delvchdtl.DVD_VCHR_PER = Convert.ToInt32(dsrd1["VD_VCHR_PER"]);
                            delvchdtl.DVD_VCHR_NO = dsrd1["VD_VCHR_NO"].ToString();
                            delvchdtl.DVD_TRANS_NO = Convert.ToDecimal(dsrd1["VD_TRANS_NO"]);
                            delvchdtl.DVD_ACC_CODE = dsrd1["VD_ACC_CODE"].ToString();
                            delvchdtl.DVD_DT_HIJ = dsrd1["VD_DT_HIJ"].ToString();
                            delvchdtl.DVD_DESC = dsrd1["VD_DESC"].ToString();
                            delvchdtl.DVD_DESC_ARB = dsrd1["VD_DESC_ARB"].ToString();
                            delvchdtl.DVD_DR_AMT = Convert.ToDecimal(dsrd1["VD_DR_AMT"]);
                            delvchdtl.DVD_CR_AMT = Convert.ToDecimal(dsrd1["VD_CR_AMT"]);
                            delvchdtl.DVD_REF = dsrd1["VD_REF"].ToString();
                            delvchdtl.DVD_AMT_SETOFF = Convert.ToDecimal(dsrd1["VD_AMT_SETOFF"]);
                            delvchdtl.DVD_RECON_TAG = dsrd1["VD_RECON_TAG"].ToString();
                            delvchdtl.DVD_RECON_DT_HIJ = dsrd1["VD_RECON_DT_HIJ"].ToString();
                            delvchdtl.DVD_PST_TAG = dsrd1["VD_PST_TAG"].ToString();
                            delvchdtl.DVD_BANK_STNO = dsrd1["VD_BANK_STNO"].ToString();
                            delvchdtl.DVD_COSTCNTR_CODE = dsrd1["VD_COSTCNTR_CODE"].ToString();
                            delvchdtl.DVD_QUANTITY = Convert.ToDecimal(dsrd1["VD_QUANTITY"]);
                            delvchdtl.DVD_PARTY_CODE = dsrd1["VD_PARTY_CODE"].ToString();
                            delvchdtl.DVD_CREATEDBY = dsrd1["VD_CREATEDBY"].ToString();
                            delvchdtl.DVD_MODIFIEDBY = dsrd1["VD_MODIFIEDBY"].ToString();
                            delvchdtl.DVD_CREATEDWHEN = Convert.ToDateTime(dsrd1["VD_CREATEDWHEN"]);
                            delvchdtl.DVD_MODIFIEDWHEN = Convert.ToDateTime(dsrd1["VD_MODIFIEDWHEN"]);
                            delvchdtl.DVD_DT = Convert.ToDateTime(dsrd1["VD_DT"]);
                            // The Gregorian reconciliation date is always archived as null, while
                            // the Hijri one above is copied.
                            delvchdtl.DVD_RECON_DT = null;
                            delvchdtl.DVD_VERIFIED = dsrd1["VD_VERIFIED"].ToString();
                            delvchdtl.DVD_CURR_CODE = dsrd1["VD_CURR_CODE"].ToString();
                            delvchdtl.DVD_EXCH_RATE = Convert.ToDecimal(dsrd1["VD_EXCH_RATE"]);
                            delvchdtl.DVD_FCTRANS_TAG = dsrd1["VD_FCTRANS_TAG"].ToString();
                            delvchdtl.DVD_DR_REPCURR1 = Convert.ToDecimal(dsrd1["VD_DR_REPCURR1"]);
                            delvchdtl.DVD_CR_REPCURR1 = Convert.ToDecimal(dsrd1["VD_CR_REPCURR1"]);
                            delvchdtl.DVD_DR_REPCURR2 = Convert.ToDecimal(dsrd1["VD_DR_REPCURR2"]);
                            delvchdtl.DVD_CR_REPCURR2 = Convert.ToDecimal(dsrd1["VD_CR_REPCURR2"]);
                            delvchdtl.DVD_DR_REPCURR3 = Convert.ToDecimal(dsrd1["VD_DR_REPCURR3"]);
                            delvchdtl.DVD_CR_REPCURR3 = Convert.ToDecimal(dsrd1["VD_CR_REPCURR3"]);
                            delvchdtl.DVD_DR_REPCURR4 = Convert.ToDecimal(dsrd1["VD_DR_REPCURR4"]);
                            delvchdtl.DVD_CR_REPCURR4 = Convert.ToDecimal(dsrd1["VD_CR_REPCURR4"]);
                            delvchdtl.DVD_DR_REPCURR5 = Convert.ToDecimal(dsrd1["VD_DR_REPCURR5"]);
                            delvchdtl.DVD_CR_REPCURR5 = Convert.ToDecimal(dsrd1["VD_CR_REPCURR5"]);
                            delvchdtl.DVD_REF1 = dsrd1["VD_REF1"].ToString();
                            delvchdtl.DVD_REF2 = dsrd1["VD_REF2"].ToString();
                            delvchdtl.DVD_REF3 = dsrd1["VD_REF3"].ToString();
                            delvchdtl.DVD_SITE_CODE = dsrd1["VD_SITE_CODE"].ToString();
                            delvchdtl.DVD_PACKET_RECVD = Convert.ToDecimal(dsrd1["VD_PACKET_RECVD"]);
                            delvchdtl.DVD_PACKET_SENT = Convert.ToDecimal(dsrd1["VD_PACKET_SENT"]);
                            delvchdtl.DVD_ANALYSIS1 = dsrd1["VD_ANALYSIS1"].ToString();
                            delvchdtl.DVD_ANALYSIS2 = dsrd1["VD_ANALYSIS2"].ToString();
                            delvchdtl.DVD_ANALYSIS3 = dsrd1["VD_ANALYSIS3"].ToString();
                            delvchdtl.DVD_ANALYSIS4 = dsrd1["VD_ANALYSIS4"].ToString();
                            delvchdtl.DVD_ANALYSIS5 = dsrd1["VD_ANALYSIS5"].ToString();
                            delvchdtl.DVD_CUSTSUPP_CODE = dsrd1["VD_CUSTSUPP_CODE"].ToString();
                            delvchdtl.DVD_CUSTSUPP_TYPE = dsrd1["VD_CUSTSUPP_TYPE"].ToString();
                            delvchdtl.DVD_REF_11 = dsrd1["VD_REF_11"].ToString();
                            delvchdtl.DVD_REF_12 = dsrd1["VD_REF_12"].ToString();
                            delvchdtl.DVD_REF_13 = dsrd1["VD_REF_13"].ToString();
                            delvchdtl.DVD_REF_14 = Convert.ToDecimal(dsrd1["VD_REF_14"]);
                            delvchdtl.DVD_SERNO = ldSrno;
                            edv.SetMaster(delvchdtl);
                            // dvint keeps only the last detail insert's result.
                            dvint = chq.InsertDelVchDetail(edv);
                        }

                    }
                    // Runs only after both archive steps have completed without an exception. A
                    // positive count here is what makes the method return 1.
                    li_ret = chq.DeleteAllVoucherDetails(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                    dvd_return = chq.UpdateVchrMasterForCancel(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                }
                else
                {
                    // The check message is shown with the error image. li_ret stays 0, so the
                    // caller gets 0.
                    lblError.Visible = true;
                    lblError.Text = lsReturn;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and its message shown. li_ret keeps whatever value it
                // had reached, so the result is 1 only if the detail delete had already succeeded.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            // Success means at least one detail row was deleted. A voucher with no detail rows
            // therefore reports 0 even when the master update ran.
            if (li_ret > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }

        }
        /// <summary>
        /// Returns "0" when cancelling this voucher leaves every restricted account non-negative.
        /// Otherwise it returns the message to display. An exception is logged and shown, and its
        /// message is returned.
        /// </summary>
        private string f_CheckDeleteVoucher(string gs_CompanyCode, string ls_ChqVchrType, string ls_VchrNo, string gs_CurrentYear, int gs_CurrentPeriod)
        {
            try
            {
                // Each row holds one account's summed DEBIT and CREDIT on this voucher, together
                // with that account's nature and negative-allowed setting.
                DataSet dsDelete = (DataSet)chq.GetAccSumForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                if (dsDelete.Tables[0].Rows.Count > 0)
                {
                    // Accounts are checked in turn, and the first failing account ends the check
                    // with its message.
                    foreach (DataRow dr in dsDelete.Tables[0].Select())
                    {
                        string ls_AcCode = dr["VD_ACC_CODE"].ToString();
                        string ls_AcNature = dr["CA_NATURE"].ToString();
                        string ls_AcNegative = dr["CA_ISNEGATIVE"].ToString();
                        decimal ldDebitAmt = Convert.ToDecimal(dr["DEBIT"]);
                        decimal ldCreditAmt = Convert.ToDecimal(dr["CREDIT"]);
                        // Only accounts whose CA_ISNEGATIVE is "0" are checked. Any other value
                        // lets the account pass.
                        if (ls_AcNegative == "0")
                        {
                            // Rows[0] is read without a count check. An empty result throws, and
                            // the catch returns the exception message, which also blocks the
                            // cancel.
                            DataSet dsDeletion = (DataSet)chq.GetCreDebForCancel(gs_CompanyCode, ls_AcCode).GetMaster();
                            decimal ldDrLimit = Convert.ToDecimal(dsDeletion.Tables[0].Rows[0]["DR_LIMIT"]);
                            decimal ldCrLimit = Convert.ToDecimal(dsDeletion.Tables[0].Rows[0]["CR_LIMIT"]);
                            // Each side becomes the absolute gap between the account's current
                            // total and the voucher's amount. For example, a limit of 500 with a
                            // debit of 200 gives 300, and a limit of 100 with a debit of 250 gives
                            // 150.
                            if (ldDrLimit > ldDebitAmt)
                            {
                                ldDrLimit = ldDrLimit - ldDebitAmt;
                            }
                            else
                            {
                                ldDrLimit = ldDebitAmt - ldDrLimit;
                            }
                            // The credit side uses the same absolute-gap rule, so both values are
                            // non-negative from here on.
                            if (ldCrLimit > ldCreditAmt)
                            {
                                ldCrLimit = ldCrLimit - ldCreditAmt;
                            }
                            else
                            {
                                ldCrLimit = ldCreditAmt - ldCrLimit;
                            }
                            // The two sides are netted so that at most one stays non-zero. For
                            // example, Dr 300 and Cr 120 become Dr 180 and Cr 0. Once this branch
                            // has run, neither of the next two conditions can match.
                            if (ldDrLimit > ldCrLimit)
                            {
                                ldDrLimit = ldDrLimit - ldCrLimit;
                                ldCrLimit = 0;
                            }
                            // The mirror case: Dr 50 and Cr 80 become Cr 30 and Dr 0.
                            if (ldDrLimit < ldCrLimit)
                            {
                                ldCrLimit = ldCrLimit - ldDrLimit;
                                ldDrLimit = 0;
                            }
                            // Reached with a match only when both sides started equal. Both then
                            // become 0 and the account passes.
                            if (ldDrLimit == ldCrLimit)
                            {
                                ldDrLimit = 0;
                                ldCrLimit = 0;
                            }
                            // For natures "1" and "4", both values are non-negative at this point,
                            // so the account fails exactly when a net credit remains.
                            if (ls_AcNature == "1" || ls_AcNature == "4")
                            {
                                if (ldDrLimit < 0 || ldCrLimit > 0)
                                {
                                    return "By Editing this voucher one of the account balance will become negative, therefore you cannot proceed!";
                                }
                            }
                            else if (ls_AcNature == "3" || ls_AcNature == "2" || ls_AcNature == "5")
                            {
                                if (ldCrLimit < 0 || ldDrLimit > 0)
                                {
                                    return "By Editing this voucher one of the account balance will become negative, therefore you cannot proceed!";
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
                // The exception message is returned. Because it is not "0", the caller treats it
                // as a failed check and skips the cancel.
                return ex.Message;
            }
            // Reached when no summary rows exist or every checked account passed.
            return "0";



        }
        void TopClose_Click(object sender, EventArgs e)
        {
            // Re-shows the list panel and reloads its grid, returning the page to list view.
            pnlList.Visible = true;
            ReBindGridList();
        }
        protected void gv_lstReceipt_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Telerik raises this event whenever the receipt grid needs rows, for example on
            // paging or after a rebind. BindGridList supplies the data.
            BindGridList();
        }
        protected void TopAddNewCheque_Click(object sender, EventArgs e)
        {
            // Clears earlier messages before a new cheque row is added at the position held in the
            // index field.
            lblMessage.Text = string.Empty;
            lblError.Text = string.Empty;
            imgerror.Visible = false;
            AddNewRowToGridCheque(index);
        }
        protected void TopDeleteCheque_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = string.Empty;
                lblError.Text = string.Empty;
                imgerror.Visible = false;
                // The result is checked step by step. A null result shows "Record Deleted
                // Unsuccessful", and a DataSet with no tables shows "No Row Selected".
                DataSet dsSelectedRow = GetSelectedRow(index);
                if (dsSelectedRow != null)
                {
                    if (dsSelectedRow.Tables.Count > 0)
                    {
                        // A table with zero rows falls through, so no row is deleted and no
                        // message is shown.
                        if (dsSelectedRow.Tables[0].Rows.Count > 0)
                        {

                            DeleteRow(dsSelectedRow, index);

                        }
                    }
                    else
                    {
                        lblError.Visible = true;
                        lblError.ForeColor = System.Drawing.Color.Red;
                        lblError.Text = "No Row Selected";
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "Record Deleted Unsuccessful";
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
        protected void TopCopyCheque_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = string.Empty;
                lblError.Text = string.Empty;
                imgerror.Visible = false;
                DataSet _dsSelectedRow = GetSelectedRow(index);
                // Only a selection with at least one row is copied. _dsSelectedRow is used without
                // a null check, so a null result reaches the catch and its message is shown.
                if (_dsSelectedRow.Tables[0].Rows.Count > 0)
                {
                    CopyNewRowToGridCheque(_dsSelectedRow);

                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Row Selected";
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

        private void CopyNewRowToGridCheque(DataSet _dsSelectedRow)
        {
            try
            {
                lblMessage.Text = string.Empty;
                imgerror.Visible = false;
                // The grid's rows live in ViewState between postbacks. A copy must be written back
                // there to survive the next request.
                DataTable dtCurrentTable = (DataTable)ViewState["CurrentTable"];
                DataRow drCurrentRow = null;
                if (dtCurrentTable.Rows.Count > 0)
                {
                    // The new row number continues from the current count. For example, 3 existing
                    // rows give 4.
                    int RowNo = dtCurrentTable.Rows.Count;
                    drCurrentRow = dtCurrentTable.NewRow();
                    drCurrentRow["lblRowNumber"] = RowNo + 1;
                    // Only the selection's first row is copied, and every value is stored as text.
                    drCurrentRow["CA_ACC_CODE"] = _dsSelectedRow.Tables[0].Rows[0]["CA_ACC_CODE"].ToString(); //coabcode
                    drCurrentRow["CA_TITLE"] = _dsSelectedRow.Tables[0].Rows[0]["CA_TITLE"].ToString(); //bnktitle
                    drCurrentRow["NARRATION"] = _dsSelectedRow.Tables[0].Rows[0]["NARRATION"].ToString(); //narration
                    drCurrentRow["DEBIT"] = _dsSelectedRow.Tables[0].Rows[0]["DEBIT"].ToString(); //debit
                    drCurrentRow["CREDIT"] = _dsSelectedRow.Tables[0].Rows[0]["CREDIT"].ToString(); //credit
                    drCurrentRow["SUB_LEDGER"] = _dsSelectedRow.Tables[0].Rows[0]["SUB_LEDGER"].ToString(); //subledger
                    drCurrentRow["DESC"] = _dsSelectedRow.Tables[0].Rows[0]["DESC"].ToString(); //description
                    drCurrentRow["CC_COSTCNTR_CODE"] = _dsSelectedRow.Tables[0].Rows[0]["CC_COSTCNTR_CODE"].ToString(); //costcntr
                    drCurrentRow["CC_DESC"] = _dsSelectedRow.Tables[0].Rows[0]["CC_DESC"].ToString(); //description
                    drCurrentRow["BGT_ANALYSIS"] = _dsSelectedRow.Tables[0].Rows[0]["BGT_ANALYSIS"].ToString(); //budget
                    drCurrentRow["BGT_DESC"] = _dsSelectedRow.Tables[0].Rows[0]["BGT_DESC"].ToString(); //description
                    // MODE "0" is set on the copied row, whatever the source row's MODE was.
                    drCurrentRow["MODE"] = "0";
                }
                dtCurrentTable.Rows.Add(drCurrentRow);
                // The table is saved to ViewState before binding, so later handlers see the copied
                // row.
                ViewState["CurrentTable"] = dtCurrentTable;
                gv_Cheque.DataSource = dtCurrentTable; gv_Cheque.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        protected void ddlVchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = string.Empty;
                // The item's display text, not its value, is used as the voucher type in every
                // lookup below.
                string ls_VchType = ddlVchType.SelectedItem.Text;
                // Stored in the type field and used again for the exchange-rate tab at the end of
                // the setup.
                type = chq.GetExchangeRateType();
                // Index 0 means no voucher type is chosen. The voucher number is then cleared and
                // left editable instead of being generated.
                if (ddlVchType.SelectedIndex != 0)
                {
                    CheckandSetVoucherNo(ls_VchType);
                    CheckandSetReceiptNo(ls_VchType);
                }
                else
                {
                    txtVchrno.Text = string.Empty;
                    txtVchrno.Enabled = true;
                }
                // string.Format applies no date pattern to a string argument, so DateTime.Parse
                // receives the value exactly as returned and parses it with the current culture.
                string ls_maxDate = vchr.GetMaximumVoucherDate(company, ls_VchType, year, period);
                dtDate.SelectedDate = DateTime.Parse(string.Format("{0:dd-MMM-yyyy}", ls_maxDate));
                BindExchangeRateTab(type);

                // Looks up the bank account linked to the chosen voucher type. That account's
                // code, title and currency fill the bank fields.
                DataSet dsBnkAccVchType = (DataSet)chq.GetBankAccVchTypeWise(ls_VchType, company).GetMaster();
                if (dsBnkAccVchType.Tables[0] != null)
                {
                    if (dsBnkAccVchType.Tables[0].Rows.Count > 0)
                    {
                        lblError.Text = "";
                        string ls_COACode = dsBnkAccVchType.Tables[0].Rows[0]["CA_ACC_CODE"].ToString();
                        // The account-level widths are stored in Session so that GenerateMask
                        // below can read them as an int array.
                        levelWidth1 = _bl.GetCOALevelsWidth();
                        Session["LevelWidth"] = levelWidth1;

                        if (!string.IsNullOrEmpty(ls_COACode))
                        {
                            DataSet ds_LevelNo = (DataSet)_bl.GetDataByCode(ls_COACode).GetMaster();
                            string ls_Lvl = "";
                            string ConnectionStringName = ConfigurationManager.ConnectionStrings["ISHERPEntities"]?.ConnectionString;
                            string ConnectionStringName2 = ConfigurationManager.ConnectionStrings["iSherpOracleEntities"]?.ConnectionString;
                            // CA_LVL is converted to an integer when the ISHERPEntities connection
                            // exists, and taken as text when the Oracle one exists. If both exist,
                            // the Oracle branch runs second and its value is kept.
                            if (ConnectionStringName != null)
                            {
                                ls_Lvl = Convert.ToInt32(ds_LevelNo.Tables[0].Rows[0]["CA_LVL"]).ToString();
                            }
                            if (ConnectionStringName2 != null)
                            {
                                ls_Lvl = ds_LevelNo.Tables[0].Rows[0]["CA_LVL"].ToString();
                            }
                            if (ds_LevelNo.Tables[0].Rows.Count > 0)
                            {
                                // The raw account code is formatted for display using its level
                                // and the per-level widths.
                                string ls_maskCOAcode = iSherp_Core.Utilities.GenerateMask(ls_COACode, int.Parse(ls_Lvl), (Session["LevelWidth"] as int[]));
                                COAB_CODE.Text = ls_maskCOAcode;
                                _txtBnk_title.Text = dsBnkAccVchType.Tables[0].Rows[0]["CA_TITLE"].ToString();
                                // A currency set on the voucher type is preselected. Otherwise the
                                // first currency item is chosen.
                                if (!string.IsNullOrEmpty(dsBnkAccVchType.Tables[0].Rows[0]["VT_CURR_CODE"].ToString()))
                                {
                                    ddlCurrency.SelectedValue = dsBnkAccVchType.Tables[0].Rows[0]["VT_CURR_CODE"].ToString(); //currency
                                }
                                else
                                {
                                    this.ddlCurrency.SelectedIndex = 0;
                                }
                            }
                        }
                        else
                        {
                            // Without a linked account code, the bank code, title and cheque
                            // fields are emptied so that no values from an earlier type remain.
                            COAB_CODE.Text = "";
                            _txtBnk_title.Text = "";
                            _txt_Cheque.Text = "";
                        }
                    }
                    else
                    {
                        COAB_CODE.Text = "";
                        _txtBnk_title.Text = "";
                        _txt_Cheque.Text = "";
                    }
                }
                else
                {
                    COAB_CODE.Text = "";
                    _txtBnk_title.Text = "";
                    _txt_Cheque.Text = "";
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
        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This local type hides the page's type field. A value of "1" is passed through,
                // and any other value binds the tab as "2".
                string type = chq.GetExchangeRateType();
                if (type == "1")
                {
                    BindExchangeRateTab(type);
                }
                else
                {
                    BindExchangeRateTab("2");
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
        protected void txtcdtAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // This only shows a message. The calculation below still runs.
                if (ddlVchType.SelectedItem.Text == " ")
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "Voucher is Empty";
                }
                string total;
                if (!string.IsNullOrEmpty(txtcdtAmt.Text))
                {
                    // string.Format with a numeric pattern leaves a string argument unchanged, so
                    // the typed text is copied as it is. An empty box becomes "0.00".
                    total = string.Format("{0:0.00}", txtcdtAmt.Text);
                }
                else
                {
                    total = "0.00";
                }
                this.txtNetAmt.Text = string.Format("{0:0.00}", total);
                // Parsed with the current culture. Non-numeric text throws, and the catch shows
                // the message.
                decimal tol = Convert.ToDecimal(this.txtNetAmt.Text);

                // Each reporting-currency amount is the net amount multiplied by that currency's
                // rate text. For example, 100.00 × 3.75 gives 375.0000, because decimal
                // multiplication adds the two scales.
                decimal Rate1 = Convert.ToDecimal(string.Format("{0:f2}", this.txtCurrency1.Text));
                this.txtCurrencyAmt1.Text = Convert.ToString(tol * Rate1);
                decimal Rate2 = Convert.ToDecimal(string.Format("{0:f2}", this.txtCurrency2.Text));
                this.txtCurrencyAmt2.Text = Convert.ToString(tol * Rate2);
                decimal Rate3 = Convert.ToDecimal(string.Format("{0:f2}", this.txtCurrency3.Text));
                this.txtCurrencyAmt3.Text = Convert.ToString(tol * Rate3);
                decimal Rate4 = Convert.ToDecimal(string.Format("{0:f2}", this.txtCurrency4.Text));
                this.txtCurrencyAmt4.Text = Convert.ToString(tol * Rate4);
                decimal Rate5 = Convert.ToDecimal(string.Format("{0:f2}", this.txtCurrency5.Text));
                this.txtCurrencyAmt5.Text = Convert.ToString(tol * Rate5);

            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        protected void chkIswHT_CheckedChanged(object sender, EventArgs e)
        {
        }
        protected void chkTax_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The tab's enabled state follows the checkbox. If no tab has this exact text, the
                // lookup returns null and the catch reports the resulting exception.
                RadTab tabTax = rdStrip.FindTabByText("Withholding Tax");
                if (chkTax.Checked)
                {
                    tabTax.Enabled = true;
                }
                else if (chkTax.Checked == false)
                {
                    tabTax.Enabled = false;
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
        protected void chkpostdt_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The post-dated control is enabled only while its checkbox is ticked.
                if (chkpostdt.Checked)
                {
                    rdposted.Enabled = true;
                }
                else
                {
                    rdposted.Enabled = false;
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
        protected void gv_Knockdbt_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Binding an empty array lets the grid render with no rows instead of raising a
            // missing-data-source error.
            gv_Knockdbt.DataSource = new string[] { };
        }
        protected void gv_Knockcdt_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Same empty binding for the credit knock-off grid.
            gv_Knockcdt.DataSource = new string[] { };
        }

    }
}
