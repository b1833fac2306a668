/*
 * Deletes a cheque payment voucher after copying it into archive tables, and validates a cheque
 * payment form before it is saved. f_DeleteVoucher asks f_CheckDeleteVoucher whether to archive.
 * It then copies the voucher header and each detail row into GL_DELVCHRMST and GL_DELVCHRDTL
 * records that share one serial number. After that it deletes the details, updates the master and
 * deletes the cheque through the vchr object. TopSave_Click calls Save only when Validates returns
 * "0". Validates works from the grid, withholding-tax and STSP tables held in ViewState and from
 * the _dsPreference rows, and returns the first rule that fails as a message string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using alroRex.UserControls.CheckLists;
using alroRex.UserControls.CustomDrivedControls;
using System.Data;
using System.Text.RegularExpressions;
using Telerik.Web.UI;
using alroRex.UserControls;
using iSherp_Core.GL;
using System.Data.SqlClient;
using GLDataLayer;
using iSherp_Core.Schema_Classes;
using iSherp_Core.MasterClasses;
using iSherp_Core;
using System.Drawing;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {
        /// <summary>
        /// Method to Delete Voucher
        /// </summary>
        private int f_DeleteVoucher(string gs_CompanyCode, string gs_CurrentYear, int gs_CurrentPeriod, string ls_ChqVchrType, string ls_VchrNo, string vchrDate, string ls_BankCode, decimal ld_ChqSrNo)
        {
            // result holds the detail-delete count and result2 the cheque-delete count, and the
            // two decide the 1 or 0 returned at the end. Each starts at 0, so a call that never
            // ran counts as failed.
            int result = 0, result1 = 0, result2 = 0;
            try
            {

                // f_CheckDeleteVoucher returns "0" when the archive copy should be made. Any other
                // text skips the whole copy block, but the delete and update calls after it still
                // run.
                string ls_Checkforvalidvoucher = "0";
                ls_Checkforvalidvoucher = f_CheckDeleteVoucher(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                if (ls_Checkforvalidvoucher == "0")
                {
                    string ls_transfertag; decimal ld_serialno = 0;
                    // The voucher type's cancel setting is read as text, and a null or empty value
                    // is treated as "0".
                    ls_transfertag = vchr.GetVchFinInforCancel(ls_ChqVchrType);
                    if (string.IsNullOrEmpty(ls_transfertag) || ls_transfertag == "") ls_transfertag = "0";
                    // The highest archived serial for this voucher is looked up only when the
                    // setting is "1". Otherwise ld_serialno stays 0.
                    if (ls_transfertag == "1")
                    {
                        ld_serialno = vchr.GetMaxSerialNoForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                    }
                    // The archive serial is one past the last one. With a setting of "1" and a
                    // stored maximum of 3, the copy gets serial 4; with any other setting it gets
                    // serial 1. The header and all detail rows carry this same value, which ties
                    // them together.
                    ld_serialno = ld_serialno + 1;

                    // Both queries use the same company, type, number, year and period, so the
                    // header and detail copies come from one voucher. The rows are read from the
                    // first table of each DataSet.
                    DataSet dsHeader = (DataSet)vchr.GetVoucherMasterForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                    DataSet dsHeader1 = (DataSet)vchr.GetVoucherDetailForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();

                    // With no header row the header archive is skipped, but the detail archive
                    // below is still tried on its own.
                    if (dsHeader.Tables[0].Rows.Count > 0)
                    {
                        iSherp_Core.IEnvelope objEnvelope = new iSherp_Core.Envelope();
                        int result11 = 0;
                        iSherpDbContext.GetSchemaObject("GL_DELVCHRMST");

                        GL_DELVCHRMST objGLDELVCHRMST = new GL_DELVCHRMST();
                        // Each archive field is copied from the matching VM_ column of the first
                        // header row. Convert.ToInt32, Convert.ToDateTime and Convert.ToDecimal
                        // throw on DBNull, so a null in any converted column sends control to the
                        // catch block before this header is inserted.
                        objGLDELVCHRMST.DVM_CO_CODE = dsHeader.Tables[0].Rows[0]["VM_CO_CODE"].ToString();
                        objGLDELVCHRMST.DVM_VCHR_TYPE = dsHeader.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                        objGLDELVCHRMST.DVM_YEAR = dsHeader.Tables[0].Rows[0]["VM_YEAR"].ToString();
                        objGLDELVCHRMST.DVM_PER = Convert.ToInt32(dsHeader.Tables[0].Rows[0]["VM_PER"]);
                        objGLDELVCHRMST.DVM_NO = dsHeader.Tables[0].Rows[0]["VM_NO"].ToString();
                        objGLDELVCHRMST.DVM_DT = Convert.ToDateTime(dsHeader.Tables[0].Rows[0]["VM_DT"]);
                        objGLDELVCHRMST.DVM_DT_HIJ = dsHeader.Tables[0].Rows[0]["VM_DT_HIJ"].ToString();
                        objGLDELVCHRMST.DVM_DESC = dsHeader.Tables[0].Rows[0]["VM_DESC"].ToString();
                        objGLDELVCHRMST.DVM_DESC_ARB = dsHeader.Tables[0].Rows[0]["VM_DESC_ARB"].ToString();
                        objGLDELVCHRMST.DVM_ACCRU_TAG = dsHeader.Tables[0].Rows[0]["VM_ACCRU_TAG"].ToString();
                        objGLDELVCHRMST.DVM_PST_TAG = dsHeader.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                        objGLDELVCHRMST.DVM_DELETED = dsHeader.Tables[0].Rows[0]["VM_DELETED"].ToString();
                        objGLDELVCHRMST.DVM_CREATEDBY = dsHeader.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                        objGLDELVCHRMST.DVM_MODIFIEDBY = dsHeader.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();
                        objGLDELVCHRMST.DVM_CREATEDWHEN = Convert.ToDateTime(dsHeader.Tables[0].Rows[0]["VM_CREATEDWHEN"]);
                        // DBNull turns into an empty string through ToString, so this test catches
                        // a database null. Such a value is archived as the fixed value written
                        // below. Its day and month are both 01, so it parses the same in day-first
                        // and month-first cultures.
                        if (string.IsNullOrEmpty(dsHeader.Tables[0].Rows[0]["VM_MODIFIEDWHEN"].ToString()))
                        {
                            objGLDELVCHRMST.DVM_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                        }
                        else
                        {
                            objGLDELVCHRMST.DVM_MODIFIEDWHEN = Convert.ToDateTime(dsHeader.Tables[0].Rows[0]["VM_MODIFIEDWHEN"]);
                        }
                        objGLDELVCHRMST.DVM_VERIFIED = dsHeader.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                        objGLDELVCHRMST.DVM_DUALCURR_TAG = dsHeader.Tables[0].Rows[0]["VM_DUALCURR_TAG"].ToString();
                        objGLDELVCHRMST.DVM_TRANSFERTAG = dsHeader.Tables[0].Rows[0]["VM_TRANSFERTAG"].ToString();
                        objGLDELVCHRMST.DVM_SITE_CODE = dsHeader.Tables[0].Rows[0]["VM_SITE_CODE"].ToString();
                        // The packet counts and credit period are converted to decimal, so these
                        // columns must also hold values for the copy to go ahead.
                        objGLDELVCHRMST.DVM_PACKET_RECVD = Convert.ToDecimal(dsHeader.Tables[0].Rows[0]["VM_PACKET_RECVD"]);
                        objGLDELVCHRMST.DVM_PACKET_SENT = Convert.ToDecimal(dsHeader.Tables[0].Rows[0]["VM_PACKET_SENT"]);
                        objGLDELVCHRMST.DVM_VERLVL_HIST = dsHeader.Tables[0].Rows[0]["VM_VERLVL_HIST"].ToString();
                        objGLDELVCHRMST.DVM_VERUSR_HIST = dsHeader.Tables[0].Rows[0]["VM_VERUSR_HIST"].ToString();
                        objGLDELVCHRMST.DVM_CREDIT_PER = Convert.ToDecimal(dsHeader.Tables[0].Rows[0]["VM_CREDIT_PER"]);
                        objGLDELVCHRMST.DVM_POSTDCHQ = dsHeader.Tables[0].Rows[0]["VM_POSTDCHQ"].ToString();
                        // DVM_SERNO takes the serial computed above rather than a column of the
                        // source row.
                        objGLDELVCHRMST.DVM_SERNO = ld_serialno;
                        objEnvelope.SetMaster(objGLDELVCHRMST);

                        // The header is inserted before any detail row is built. A failure later
                        // in the detail loop therefore leaves a header copy with only the details
                        // inserted before the failure.
                        result11 = vchr.InsertDelVchMaster(objEnvelope);
                    }
                    if (dsHeader1.Tables[0].Rows.Count > 0)
                    {

                        // One envelope and one detail record are created once and reused for every
                        // row. Each field set in the loop is overwritten on every pass, and
                        // SetMaster and InsertDelVchDetail run once per row.
                        iSherp_Core.IEnvelope objEnvelope1 = new iSherp_Core.Envelope();
                        int result12 = 0;
                        iSherpDbContext.GetSchemaObject("GL_DELVCHRDTL");

                        GL_DELVCHRDTL objGLDELVCHRDTL = new GL_DELVCHRDTL();
                        // Select() with no filter returns every row of the detail table, so each
                        // source line becomes one archive insert.
                        foreach (DataRow dr in dsHeader1.Tables[0].Select())
                        {
                            objGLDELVCHRDTL.DVD_CO_CODE = dr["VD_CO_CODE"].ToString();
                            objGLDELVCHRDTL.DVD_VCHR_TYPE = dr["VD_VCHR_TYPE"].ToString();
                            objGLDELVCHRDTL.DVD_YEAR = dr["VD_YEAR"].ToString();
                            objGLDELVCHRDTL.DVD_VCHR_PER = Convert.ToInt32(dr["VD_VCHR_PER"]);
                            objGLDELVCHRDTL.DVD_VCHR_NO = dr["VD_VCHR_NO"].ToString();
                            // The transaction number and the amount columns below go through
                            // Convert.ToDecimal, so a null in any of them throws into the catch
                            // block. Rows already inserted stay archived.
                            objGLDELVCHRDTL.DVD_TRANS_NO = Convert.ToDecimal(dr["VD_TRANS_NO"]);
                            objGLDELVCHRDTL.DVD_ACC_CODE = dr["VD_ACC_CODE"].ToString();
                            objGLDELVCHRDTL.DVD_DT_HIJ = dr["VD_DT_HIJ"].ToString();
                            objGLDELVCHRDTL.DVD_DESC = dr["VD_DESC"].ToString();
                            objGLDELVCHRDTL.DVD_DESC_ARB = dr["VD_DESC_ARB"].ToString();
                            objGLDELVCHRDTL.DVD_DR_AMT = Convert.ToDecimal(dr["VD_DR_AMT"]);
                            objGLDELVCHRDTL.DVD_CR_AMT = Convert.ToDecimal(dr["VD_CR_AMT"]);
                            objGLDELVCHRDTL.DVD_REF = dr["VD_REF"].ToString();
                            objGLDELVCHRDTL.DVD_AMT_SETOFF = Convert.ToDecimal(dr["VD_AMT_SETOFF"]);
                            objGLDELVCHRDTL.DVD_RECON_TAG = dr["VD_RECON_TAG"].ToString();
                            objGLDELVCHRDTL.DVD_RECON_DT_HIJ = dr["VD_RECON_DT_HIJ"].ToString();
                            objGLDELVCHRDTL.DVD_PST_TAG = dr["VD_PST_TAG"].ToString();
                            objGLDELVCHRDTL.DVD_BANK_STNO = dr["VD_BANK_STNO"].ToString();
                            objGLDELVCHRDTL.DVD_COSTCNTR_CODE = dr["VD_COSTCNTR_CODE"].ToString();
                            objGLDELVCHRDTL.DVD_QUANTITY = Convert.ToDecimal(dr["VD_QUANTITY"]);
                            objGLDELVCHRDTL.DVD_PARTY_CODE = dr["VD_PARTY_CODE"].ToString();
                            objGLDELVCHRDTL.DVD_CREATEDBY = dr["VD_CREATEDBY"].ToString();
                            objGLDELVCHRDTL.DVD_MODIFIEDBY = dr["VD_MODIFIEDBY"].ToString();
                            objGLDELVCHRDTL.DVD_CREATEDWHEN = Convert.ToDateTime(dr["VD_CREATEDWHEN"]);
                            // Detail rows follow the same rule as the header: an empty
                            // modified-when value gets the fixed value instead of a conversion.
                            if (string.IsNullOrEmpty(dr["VD_MODIFIEDWHEN"].ToString()))
                            {
                                objGLDELVCHRDTL.DVD_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            }
                            else
                            {
                                objGLDELVCHRDTL.DVD_MODIFIEDWHEN = Convert.ToDateTime(dr["VD_MODIFIEDWHEN"]);
                            }

                            objGLDELVCHRDTL.DVD_DT = Convert.ToDateTime(dr["VD_DT"]);
                            // A null reconciliation date is archived as null.
                            objGLDELVCHRDTL.DVD_RECON_DT = dr["VD_RECON_DT"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["VD_RECON_DT"]);
                            objGLDELVCHRDTL.DVD_VERIFIED = dr["VD_VERIFIED"].ToString();
                            objGLDELVCHRDTL.DVD_CURR_CODE = dr["VD_CURR_CODE"].ToString();
                            // An empty exchange rate, including a database null, is archived as 0
                            // instead of being converted. VD_REF_14 follows the same rule.
                            objGLDELVCHRDTL.DVD_EXCH_RATE = string.IsNullOrEmpty(dr["VD_EXCH_RATE"].ToString()) ? 0 : Convert.ToDecimal(dr["VD_EXCH_RATE"]);
                            objGLDELVCHRDTL.DVD_FCTRANS_TAG = dr["VD_FCTRANS_TAG"].ToString();
                            objGLDELVCHRDTL.DVD_DR_REPCURR1 = Convert.ToDecimal(dr["VD_DR_REPCURR1"]);
                            objGLDELVCHRDTL.DVD_CR_REPCURR1 = Convert.ToDecimal(dr["VD_CR_REPCURR1"]);
                            objGLDELVCHRDTL.DVD_DR_REPCURR2 = Convert.ToDecimal(dr["VD_DR_REPCURR2"]);
                            objGLDELVCHRDTL.DVD_CR_REPCURR2 = Convert.ToDecimal(dr["VD_CR_REPCURR2"]);
                            objGLDELVCHRDTL.DVD_DR_REPCURR3 = Convert.ToDecimal(dr["VD_DR_REPCURR3"]);
                            objGLDELVCHRDTL.DVD_CR_REPCURR3 = Convert.ToDecimal(dr["VD_CR_REPCURR3"]);
                            objGLDELVCHRDTL.DVD_DR_REPCURR4 = Convert.ToDecimal(dr["VD_DR_REPCURR4"]);
                            objGLDELVCHRDTL.DVD_CR_REPCURR4 = Convert.ToDecimal(dr["VD_CR_REPCURR4"]);
                            objGLDELVCHRDTL.DVD_DR_REPCURR5 = Convert.ToDecimal(dr["VD_DR_REPCURR5"]);
                            objGLDELVCHRDTL.DVD_CR_REPCURR5 = Convert.ToDecimal(dr["VD_CR_REPCURR5"]);
                            objGLDELVCHRDTL.DVD_REF1 = dr["VD_REF1"].ToString();
                            objGLDELVCHRDTL.DVD_REF2 = dr["VD_REF2"].ToString();
                            objGLDELVCHRDTL.DVD_REF3 = dr["VD_REF3"].ToString();
                            objGLDELVCHRDTL.DVD_SITE_CODE = dr["VD_SITE_CODE"].ToString();
                            objGLDELVCHRDTL.DVD_PACKET_RECVD = Convert.ToDecimal(dr["VD_PACKET_RECVD"]);
                            objGLDELVCHRDTL.DVD_PACKET_SENT = Convert.ToDecimal(dr["VD_PACKET_SENT"]);
                            objGLDELVCHRDTL.DVD_ANALYSIS1 = dr["VD_ANALYSIS1"].ToString();
                            objGLDELVCHRDTL.DVD_ANALYSIS2 = dr["VD_ANALYSIS2"].ToString();
                            objGLDELVCHRDTL.DVD_ANALYSIS3 = dr["VD_ANALYSIS3"].ToString();
                            objGLDELVCHRDTL.DVD_ANALYSIS4 = dr["VD_ANALYSIS4"].ToString();
                            objGLDELVCHRDTL.DVD_ANALYSIS5 = dr["VD_ANALYSIS5"].ToString();
                            objGLDELVCHRDTL.DVD_CUSTSUPP_CODE = dr["VD_CUSTSUPP_CODE"].ToString();
                            objGLDELVCHRDTL.DVD_CUSTSUPP_TYPE = dr["VD_CUSTSUPP_TYPE"].ToString();
                            objGLDELVCHRDTL.DVD_REF_11 = dr["VD_REF_11"].ToString();
                            objGLDELVCHRDTL.DVD_REF_12 = dr["VD_REF_12"].ToString();
                            objGLDELVCHRDTL.DVD_REF_13 = dr["VD_REF_13"].ToString();
                            objGLDELVCHRDTL.DVD_REF_14 = string.IsNullOrEmpty(dr["VD_REF_14"].ToString()) ? 0 : Convert.ToDecimal(dr["VD_REF_14"]);
                            // Every detail row of this voucher gets the same serial as its header.
                            objGLDELVCHRDTL.DVD_SERNO = ld_serialno;
                            objEnvelope1.SetMaster(objGLDELVCHRDTL);

                            result12 = vchr.InsertDelVchDetail(objEnvelope1);
                        }
                    }
                }

                // These three calls run whether or not the archive step ran. The details are
                // deleted, the master row is updated rather than removed, and the cheque is
                // deleted by bank, voucher type and cheque serial number.
                result = vchr.DeleteAllVoucherDetails(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                result1 = vchr.UpdateVchrMasterForDelete(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                result2 = vchr.DeleteCheque(gs_CompanyCode, gs_CurrentYear, ls_BankCode, ls_ChqVchrType, ld_ChqSrNo);

            }
            catch(Exception ex)
            {
                // The cheque delete is the last call that can throw, so any exception leaves
                // result2 at 0 and the method returns 0. The error is logged and shown on the
                // page.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }

            // Success needs a positive count from both the detail delete and the cheque delete.
            // The master update count in result1 plays no part. For example, counts of 3 and 1
            // return 1, while 3 and 0 return 0.
            if (result > 0 && result2 > 0)
            {
                return 1;
            }

            else
            {
                return 0;
            }
        }

        /// <summary>
        /// The message label, error label and status icons are cleared before Save runs, so a
        /// message from an earlier failed attempt does not stay on screen after a good save.
        /// </summary>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                string ls_Validate = Validates();
                if (ls_Validate == "0")
                {
                    lblMessage.Text = string.Empty;
                    lblError.Text = string.Empty;
                    imgerror.Visible = false;
                    imgsuccess.Visible = false;
                    Save();
                }

                else
                {
                    // After an exception Validates returns null, having already written the error
                    // into lblMessage. The ?? keeps that text instead of blanking the label.
                    lblMessage.Text = ls_Validate ?? lblMessage.Text;
                    imgsuccess.Visible = false;
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }

            }
            catch(Exception ex)
            {
                // This catches exceptions that escape Validates, such as those from the ViewState
                // reads placed before its try block, as well as any thrown by Save.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Validation for Save
        /// </summary>
        public string Validates()
        {
            // Returns "0" when every rule passes, the message of the first failed rule otherwise,
            // or null after an exception. The rules run in a fixed order and the first failure
            // ends the method, so later rules are not reached.
            string vret = "0";
            // The tables and the new-record flag are read before the try block. A missing isNew
            // entry makes the bool unboxing throw, and that goes to the caller's handler rather
            // than the catch below.
            var _withHoldTable = (DataTable)ViewState["WHTTable"];
            var _STSPTable = (DataTable)ViewState["STSPTable"];
            var _currentTable = (DataTable)ViewState["CurrentTable"];
            var isnewCheck = ((bool)ViewState["isNew"]);
            try
            {
                // The duplicate-cheque test runs only for a new record, only when the preference
                // row with this code exists, and only when its user value is "0". With no such row
                // the test is skipped.
                var IsUnichkData = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000400'");
                if (isnewCheck)
                {
                    if (IsUnichkData.Count() > 0)
                    {
                        var getData = IsUnichkData[0]["PD_USERVALUE"].ToString();
                        if (getData == "0")
                        {
                            // Hyphens are removed from the bank code before the lookup, so
                            // "1001-20" is checked as "100120". Every account code passed on below
                            // is stripped the same way.
                            bool UnichkData = vchr.CheckifDuplcateCheque(company, Regex.Replace(COAB_CODE.Text, "[-]", string.Empty), _txt_Cheque.Text);
                            if (UnichkData)
                            {
                                vret = "Error: Duplicate Cheque Not Allowed, Select Unique Cheque no.";
                                return vret;
                            }
                        }
                    }
                }

                // The voucher type is found by the drop-down's displayed text. With no matching
                // row, Rows[0] throws and the method returns null. When VT_AUTO_NO is "0", the
                // user supplies the number, which must be present and not the text "0".
                DataSet ds = (DataSet)vchr.GetVoucherTypeByCode(ddlVchType.SelectedItem.Text).GetMaster();
                string ls_AccNoType = ds.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();
                if (ls_AccNoType == "0")
                {
                    if (string.IsNullOrEmpty(txtVchrno.Text))
                    {
                        vret = "Voucher Number cannot be empty";
                        return vret;
                    }
                    if (txtVchrno.Text == "0")
                    {
                        vret = "Voucher Number should be greater than 0";
                        return vret;
                    }

                    string voucherNo = txtVchrno.Text;
                    if (isnewCheck)
                    {
                        // Only a new record is checked for an existing voucher with this number in
                        // the same company, site, year and period.
                        bool VResult = vchr.CheckIfVoucherExist(company, site, year, period, ddlVchType.SelectedItem.Text, voucherNo);
                        if (VResult)
                        {
                            vret = "Voucher No. Already Exist, Select Unique Voucher No.";
                            return vret;
                        }
                    }
                }

                // Any calendar status other than "0" blocks the payment as a closed period.
                var statusTagCalendar = UXUtilities.TagStatusCalendar;
                if (statusTagCalendar != "0")
                {
                    vret = "Payment cannot be created on closed period";
                    return vret;
                }

                // The picked date is tested through its string form, and only an empty string
                // counts as missing.
                if (string.IsNullOrEmpty(dtDate.SelectedDate.ToString()))
                {
                    vret = "Error: Cheque Date Cannot be Empty";
                    return vret;
                }

                // When the preference row with this code holds "1", the cheque number must parse
                // as an int. "00123" passes and "12A" fails. An all-digit number above
                // int.MaxValue, such as "3000000000", also fails.
                var IsCheqNoNumeric = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002210'");
                if (IsCheqNoNumeric.Count() > 0)
                {
                    var getData1 = IsCheqNoNumeric[0]["PD_USERVALUE"].ToString();
                    if (getData1 == "1")
                    {
                        int chkCheqNo;
                        if (!int.TryParse(_txt_Cheque.Text, out chkCheqNo))
                        {
                            vret = "Error: Cheque Number Must Be Numeric";
                            return vret;
                        }
                    }
                }

                // GetSpecificBank must return at least one row for this company and the stripped
                // bank code. Zero rows reject the code.
                DataSet ds1 = (DataSet)bnk.GetSpecificBank(company, Regex.Replace(COAB_CODE.Text, "[-]", string.Empty)).GetMaster();
                if (ds1.Tables[0].Rows.Count == 0)
                {
                    vret = "Error: Invalid Bank Account Code";
                    return vret;
                }

                // Only this rule also shows lblError in red. The message itself still goes back
                // through the return value.
                if (string.IsNullOrEmpty(_txt_Cheque.Text))
                {
                    lblError.Visible = true;
                    lblError.ForeColor = Color.Red;
                    vret = "Error: Cheque Number Cannot Be Empty";
                    return vret;
                }

                DateTime ld = new DateTime();
                ld = Convert.ToDateTime(dtDate.SelectedDate.ToString());
                // The year is compared with the active month's start date and the month with its
                // end date. A cheque in the right month of another year fails, and so does one in
                // the right year but another month.
                if (UXUtilities.ActiveMonthStartDate.Year != ld.Year || UXUtilities.ActiveMonthEndDate.Month != ld.Month)
                {
                    vret = "Error: Voucher Date Must Be Between Current Year & Period";
                    return vret;
                }


                // A positive result from CheckClosedDate means the date is closed. The "00"
                // argument is passed exactly as given.
                int closedResult = vchr.CheckClosedDate(ld, "00");
                if (closedResult > 0)
                {
                    vret = "Cheque date " + ld.ToShortDateString() + " has been closed";
                    return vret;
                }

                if (ddlVchType.SelectedItem.Text == "")
                {
                    vret = "Error: Voucher Type Cannot be Empty";
                    return vret;
                }

                // The debit text may not be empty, exactly "0" or negative. The || checks
                // short-circuit, so Convert.ToDecimal runs only on other text. Non-numeric text
                // makes it throw, which ends in the catch block with a null return.
                if (txtDbtAmt.Text == "" || txtDbtAmt.Text == null || txtDbtAmt.Text == "0" || Convert.ToDecimal(txtDbtAmt.Text) < 0)
                {
                    vret = "Error: Debit Amount Cannot be Zero or Empty or Negative";
                    return vret;
                }
                // Tabs are found by caption. If no tab has this text, PaymentTab is null, reading
                // Enabled throws, and the method returns null from the catch block.
                RadTab PaymentTab = rdStrip.FindTabByText("Withholding Tax");
                if (PaymentTab.Enabled)
                {
                    if (string.IsNullOrEmpty(COACR_CODE.Text))
                    {
                        vret = "Error: WHT Tax Credit A/c cannot be Empty";
                        return vret;
                    }
                }
                if (PaymentTab.Enabled)
                {
                    if (_withHoldTable.Rows.Count > 0)
                    {
                        DataTable resultchkTable = null;
                        int _retrunValue = 0;
                        // A WHT row fails when the string form of its rate is exactly "0". The
                        // match is on text, so only values that render as "0" are caught.
                        var result = _withHoldTable.AsEnumerable().Where(a => a["ST_WHT_RATE"].ToString() == "0");
                        if (result.Any())
                        {
                            resultchkTable = result.CopyToDataTable();
                            _retrunValue = resultchkTable.Rows.Count;
                        }
                        if (_retrunValue > 0)
                        {
                            vret = "Error: WHT Rate Cannot Be Zero";
                            return vret;
                        }
                    }
                }
                // The STSP tab gets the same rules. Its account is required, and its rows are then
                // checked in two passes, one for a type of "0" and one for a rate of "0".
                RadTab PaymentTab1 = rdStrip.FindTabByText("STSP");
                if (PaymentTab1.Enabled)
                {
                    if (string.IsNullOrEmpty(COAST_CODE.Text))
                    {
                        vret = "Error: STSP A/c cannot be Empty";
                        return vret;
                    }
                }

                if (PaymentTab1.Enabled)
                {
                    if (_STSPTable != null)
                    {
                        if (_STSPTable.Rows.Count > 0)
                        {
                            DataTable resultchkTable = null;
                            int _retrunValue = 0;
                            var result =
                                _STSPTable.AsEnumerable().Where(a => a["CST_STSP_TYPE"].ToString() == "0");
                            if (result.Any())
                            {
                                resultchkTable = result.CopyToDataTable();
                                _retrunValue = resultchkTable.Rows.Count;
                            }
                            if (_retrunValue > 0)
                            {
                                vret = "Error: STSP Type Cannot Be Empty";
                                return vret;
                            }
                        }
                    }
                }

                if (PaymentTab1.Enabled)
                {
                    if (_STSPTable != null)
                    {
                        if (_STSPTable.Rows.Count > 0)
                        {
                            DataTable resultchkTable = null;
                            int _retrunValue = 0;
                            var result =
                                _STSPTable.AsEnumerable().Where(a => a["CST_STSP_RATE"].ToString() == "0");
                            if (result.Any())
                            {
                                resultchkTable = result.CopyToDataTable();
                                _retrunValue = resultchkTable.Rows.Count;
                            }
                            if (_retrunValue > 0)
                            {
                                vret = "Error: STSP Rate Cannot Be Zero";
                                return vret;
                            }
                        }
                    }
                }
                // With the withholding box checked, balances are tested line by line. Otherwise
                // the else branch tests them on totals.
                if (chkIswHT.Checked)
                {
                    decimal totalWHTAmt;
                    totalWHTAmt = 0;
                    decimal totalSTSPAmt;
                    totalSTSPAmt = 0;

                    if (_currentTable != null)
                    {
                        foreach (DataRow dr in _currentTable.Select())
                        {
                            // rindex is the grid row's position, and it pairs the row with the
                            // same position in each tax table.
                            int rindex = _currentTable.Rows.IndexOf(dr);
                            if (PaymentTab.Enabled)
                            {
                                if (_withHoldTable.Rows.Count > 0)
                                {
                                    // This reads the WHT row by the grid row's index. Like the
                                    // STSP lookup below, a grid row beyond the WHT table counts
                                    // as no WHT.
                                    if (rindex < _withHoldTable.Rows.Count)
                                        totalWHTAmt = Convert.ToDecimal(_withHoldTable.Rows[rindex]["WHT_AMT"]);
                                    else
                                        totalWHTAmt = 0;
                                }
                                else
                                {
                                    totalWHTAmt = 0;
                                }

                            }
                            else
                            {
                                totalWHTAmt = 0;
                            }

                            if (_STSPTable != null)
                            {
                                if (_STSPTable.Rows.Count > 0)
                                {
                                    if (rindex < _STSPTable.Rows.Count)
                                        totalSTSPAmt = Convert.ToDecimal(_STSPTable.Rows[rindex]["CST_STSP_AMT"]);
                                    else
                                        totalSTSPAmt = 0;
                                }
                                else
                                {
                                    totalSTSPAmt = 0;
                                }
                            }
                            else
                            {
                                totalSTSPAmt = 0;
                            }
                            string ls_BankAcode = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                            // Each line's bank amount is its DEBIT less that line's WHT and STSP.
                            // A DEBIT of 1000 with WHT 50 and STSP 20 checks 930 against the bank
                            // account.
                            decimal ldecTotAmt = Convert.ToDecimal(dr["DEBIT"].ToString()) - totalWHTAmt - totalSTSPAmt;
                            // CheckNegativeBalance returns "0" when the entry is allowed, or
                            // otherwise text that is placed into the user message. Bank and
                            // tax-account checks pass the amount in the 4th and 6th positions, and
                            // grid-debit checks pass it in the 3rd and 5th.
                            string ls_return = CheckNegativeBalance(company, ls_BankAcode, 0, ldecTotAmt, 0, ldecTotAmt);
                            if (ls_return != "0")
                            {
                                vret = "You are not allowed to enter " + ls_return + " for A/c " + ls_BankAcode;
                                return vret;
                            }
                        }
                    }
                    // A second pass checks each grid line's DEBIT against that line's own account.
                    // It runs only after every line's bank check has passed.
                    if (_currentTable != null)
                    {
                        foreach (DataRow dr1 in _currentTable.Select())
                        {
                            decimal ldecDR = Convert.ToDecimal(dr1["DEBIT"]);
                            string ls_AccCode = Regex.Replace(dr1["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
                            string ls_ReturnValue = CheckNegativeBalance(company, ls_AccCode, ldecDR, 0, ldecDR, 0);
                            if (ls_ReturnValue != "0")
                            {
                                vret = "You are not allowed to enter " + ls_ReturnValue + " for A/c " + ls_AccCode;
                                return vret;
                            }
                        }
                    }
                }
                else
                {
                    // Without the withholding box, all WHT rows, all STSP rows and all grid debits
                    // and credits are summed first, and each account is then checked once against
                    // its total.
                    decimal totalWHTAmt;
                    totalWHTAmt = 0;
                    decimal totalSTSPAmt;
                    totalSTSPAmt = 0;
                    decimal tDR, tCR;
                    tDR = 0;
                    tCR = 0;
                    if (_withHoldTable.Rows.Count > 0)
                    {
                        foreach (DataRow dr in _withHoldTable.Rows)
                        {
                            totalWHTAmt = totalWHTAmt + Convert.ToDecimal(dr["WHT_AMT"]);
                        }
                    }
                    else
                    {
                        totalWHTAmt = 0;
                    }

                    if (_STSPTable != null)
                    {
                        if (_STSPTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr1 in _STSPTable.Rows)
                            {
                                totalSTSPAmt = totalSTSPAmt + Convert.ToDecimal(dr1["CST_STSP_AMT"]);
                            }
                        }
                        else
                        {
                            totalSTSPAmt = 0;
                        }
                    }
                    else
                    {
                        totalSTSPAmt = 0;
                    }

                    if (_currentTable != null)
                    {
                        if (_currentTable.Rows.Count > 0)
                        {
                            foreach (DataRow dr2 in _currentTable.Rows)
                            {
                                tDR = tDR + Convert.ToDecimal(dr2["DEBIT"]);
                                tCR = tCR + Convert.ToDecimal(dr2["CREDIT"]);
                            }
                        }
                        else
                        {
                            tDR = 0;
                            tCR = 0;
                        }
                    }
                    else
                    {
                        tDR = 0;
                        tCR = 0;
                    }
                    // The bank total is the grid debits plus the header debit, less the grid
                    // credits and both tax totals. Grid DEBIT 200, CREDIT 50, header 1000, WHT 30
                    // and STSP 20 give 1100. string.Format with a numeric format leaves a string
                    // argument unchanged, so the header text is parsed as typed.
                    decimal _totalBal = (tDR + Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text))) - tCR - totalWHTAmt - totalSTSPAmt;
                    string ls_BankAcode = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                    string ls_return = CheckNegativeBalance(company, ls_BankAcode, 0, _totalBal, 0, _totalBal);
                    if (ls_return != "0")
                    {
                        vret = "You are not allowed to enter " + ls_return + " for A/c " + ls_BankAcode;
                        return vret;
                    }
                    // The party account is checked with the header debit amount in the same
                    // positions as the grid-debit checks.
                    string lsPartyAcCode = Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                    decimal ldecPTotAmt = Convert.ToDecimal(string.Format("{0:0.00}", txtDbtAmt.Text));
                    string ls_returnPAcc = CheckNegativeBalance(company, lsPartyAcCode, ldecPTotAmt, 0, ldecPTotAmt, 0);
                    if (ls_returnPAcc != "0")
                    {
                        vret = "You are not allowed to enter " + ls_returnPAcc + " for A/c " + lsPartyAcCode;
                        return vret;
                    }
                    // Grid lines are then checked account by account, credits in one pass and
                    // debits in the next. A line with both amounts is checked twice, and zero
                    // amounts are skipped.
                    if (_currentTable != null)
                    {
                        foreach (DataRow dr1 in _currentTable.Select())
                        {
                            if (Convert.ToDecimal(dr1["CREDIT"].ToString()) > 0)
                            {
                                decimal _amt = Convert.ToDecimal(dr1["CREDIT"].ToString());
                                string _acc = Regex.Replace(dr1["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
                                string ls_ReturnValue = CheckNegativeBalance(company, _acc, 0, _amt, 0, _amt);
                                if (ls_ReturnValue != "0")
                                {
                                    vret = "You are not allowed to enter " + ls_ReturnValue + " for A/c " + _acc;
                                    return vret;
                                }
                            }
                        }
                    }
                    if (_currentTable != null)
                    {
                        foreach (DataRow dr1 in _currentTable.Select())
                        {
                            if (Convert.ToDecimal(dr1["DEBIT"].ToString()) > 0)
                            {
                                decimal _amt = Convert.ToDecimal(dr1["DEBIT"].ToString());
                                string _acc = Regex.Replace(dr1["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
                                string ls_ReturnValue = CheckNegativeBalance(company, _acc, _amt, 0, _amt, 0);
                                if (ls_ReturnValue != "0")
                                {
                                    vret = "You are not allowed to enter " + ls_ReturnValue + " for A/c " + _acc;
                                    return vret;
                                }
                            }
                        }
                    }
                }

                // These tax-account checks run after either branch. The WHT total only decides
                // whether the loop runs. Each positive WHT row is then checked on its own against
                // the WHT credit account, so two rows of 40 make two checks of 40, not one of 80.
                decimal totalWHTAmt1;
                totalWHTAmt1 = 0;
                if (_withHoldTable != null)
                {
                    if (_withHoldTable.Rows.Count > 0)
                    {
                        foreach (DataRow dr in _withHoldTable.Rows)
                        {
                            totalWHTAmt1 = totalWHTAmt1 + Convert.ToDecimal(dr["WHT_AMT"]);
                        }
                    }
                    else
                    {
                        totalWHTAmt1 = 0;
                    }
                    if (totalWHTAmt1 > 0)
                    {
                        foreach (DataRow dr2 in _withHoldTable.Select())
                        {
                            if (Convert.ToDecimal(dr2["WHT_AMT"]) > 0)
                            {
                                string _tx = Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);
                                decimal _amt = Convert.ToDecimal(dr2["WHT_AMT"]);
                                string ls_ReturnValue = CheckNegativeBalance(company, _tx, 0, _amt, 0, _amt);
                                if (ls_ReturnValue != "0")
                                {
                                    vret = "You are not allowed to enter " + ls_ReturnValue + " for A/c " + _tx;
                                    return vret;
                                }
                            }
                        }
                    }
                }
                // STSP rows follow the same rule against the STSP account. A missing table leaves
                // the total at 0, so the Select on the table below runs only when the table
                // exists.
                decimal totalSTSPAmt1;
                totalSTSPAmt1 = 0;
                if (_STSPTable != null)
                {
                    if (_STSPTable.Rows.Count > 0)
                    {
                        foreach (DataRow dr in _STSPTable.Rows)
                        {
                            totalSTSPAmt1 = totalSTSPAmt1 + Convert.ToDecimal(dr["CST_STSP_AMT"]);
                        }
                    }
                    else
                    {
                        totalSTSPAmt1 = 0;
                    }
                }
                else
                {
                    totalSTSPAmt1 = 0;
                }

                if (totalSTSPAmt1 > 0)
                {
                    foreach (DataRow dr2 in _STSPTable.Select())
                    {
                        if (Convert.ToDecimal(dr2["CST_STSP_AMT"]) > 0)
                        {
                            string _tx = Regex.Replace(COAST_CODE.Text, "[-]", string.Empty);
                            decimal _amt = Convert.ToDecimal(dr2["CST_STSP_AMT"]);
                            string ls_ReturnValue = CheckNegativeBalance(company, _tx, 0, _amt, 0, _amt);
                            if (ls_ReturnValue != "0")
                            {
                                vret = "You are not allowed to enter " + ls_ReturnValue + " for A/c " + _tx;
                                return vret;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Null tells TopSave_Click that the error text is already on lblMessage, and its
                // ?? test keeps that text.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                vret = null;
            }
            return vret;
        }
    }
}
