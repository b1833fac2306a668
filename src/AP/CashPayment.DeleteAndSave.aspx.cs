/*
 * Archives and then removes a cash or bank payment voucher, and validates the payment page before
 * it saves. The delete path first asks f_CheckDeleteVoucher whether deletion is allowed. It then
 * copies the voucher header and each detail line into deleted-voucher records that share one
 * serial number. Only after that does it delete the details, update the header and delete the
 * cheque, all through the shared vchr object. The save path runs Validates, which checks the
 * cheque date, the cash or bank account code, the active period, closed dates and the voucher
 * type, and calls Save only when Validates returns "0". Both paths report problems through page
 * labels rather than letting exceptions escape.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using iSherp_Core;
using iSherp_Core.GL;
using System.Transactions;
using iSherp_Core.Schema_Classes;
using iSHERP.GL;
using iSHERP.BusinessHelper;
using GLDataLayer;


namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        /// <summary>
        ///  DELETE CASH /BANK PAYMENT VOUCHER
        /// </summary>
        /// <param name="gs_CompanyCode">CompanyCode</param>
        /// <param name="gs_CurrentYear">CurrentYear</param>
        /// <param name="gs_CurrentPeriod">CurrentPeriod</param>
        /// <param name="ls_ChqVchrType">Vchchq Type</param>
        /// <param name="ls_VchrNo">VchrNo</param>
        /// <param name="ls_ChqNo">cheque No</param>
        /// <param name="ls_BankCode">Bank Code</param>
        /// <returns></returns>
        private int f_DeleteVoucher(string gs_CompanyCode, string gs_CurrentYear, int gs_CurrentPeriod,
            string ls_ChqVchrType, string ls_VchrNo, string ls_ChqNo, string ls_BankCode, decimal ld_ChqSrNo)
        {

            // The three counts start at zero, so a refused deletion, or one that fails before a
            // step runs, leaves them at zero and makes the final test return 0.
            int mstGLVCHdeleted = 0;
            int updGLVCHdeleted = 0;
            int ChqdeletedRows = 0;

            try
            {
                //----------------------verify if month is open----------------------------
                string status = f_CheckDeleteVoucher(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);

                // A status of "0" means deletion may go ahead. Any other value is a message saying
                // why it may not, and the else branch shows that message.
                if (status == "0")
                {
                    string ls_VchrFinInforCancel = vchr.GetVchFinInforCancel(ls_ChqVchrType);
                    decimal ld_serialno = 0;
                    // A null or empty cancel setting for the voucher type is treated as "0", so no
                    // earlier serial number is looked up.
                    if (String.IsNullOrEmpty(ls_VchrFinInforCancel) || ls_VchrFinInforCancel == "")
                        ls_VchrFinInforCancel = "0";
                    if (ls_VchrFinInforCancel == "1")
                    {
                        // Only when the setting is "1" does numbering continue from the highest
                        // serial already used for this voucher. Otherwise ld_serialno stays 0
                        // here.
                        ld_serialno = vchr.GetMaxSerialNoForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                    }
                    // If the highest stored serial is 2, this deletion is stamped 3. If the
                    // setting is "0", it is stamped 1.
                    ld_serialno = ld_serialno + 1;

                    //Logic for delete
                    DataSet VoucherMasterDS = (DataSet)vchr.GetVoucherMasterForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, (int)gs_CurrentPeriod).GetMaster();
                    DataSet VoucherDetailsDS = (DataSet)vchr.GetVoucherDetailForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, (int)gs_CurrentPeriod).GetMaster();

                    // Only the first master row is archived. If there is no master row, no header
                    // copy is made, but the detail archive and the three removal steps still run.
                    if ((VoucherMasterDS.Tables[0].Rows.Count) > 0)
                    {
                        IEnvelope GLDelVchMast = new Envelope();
                        int totMst = 0;
                        iSherpDbContext.GetSchemaObject("GL_DELVCHRMST");

                        GL_DELVCHRMST GLDELVCHRMST = new GL_DELVCHRMST();

                        GLDELVCHRMST.DVM_CO_CODE = VoucherMasterDS.Tables[0].Rows[0]["VM_CO_CODE"].ToString();
                        GLDELVCHRMST.DVM_VCHR_TYPE = VoucherMasterDS.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                        GLDELVCHRMST.DVM_YEAR = VoucherMasterDS.Tables[0].Rows[0]["VM_YEAR"].ToString();
                        // Convert.ToInt32, ToDecimal and ToDateTime throw on DBNull, so these
                        // header columns must hold values. The string columns become empty strings
                        // when they are null.
                        GLDELVCHRMST.DVM_PER = Convert.ToInt32(VoucherMasterDS.Tables[0].Rows[0]["VM_PER"]);
                        GLDELVCHRMST.DVM_NO = VoucherMasterDS.Tables[0].Rows[0]["VM_NO"].ToString();
                        GLDELVCHRMST.DVM_DT = Convert.ToDateTime(VoucherMasterDS.Tables[0].Rows[0]["VM_DT"]);
                        GLDELVCHRMST.DVM_DT_HIJ = VoucherMasterDS.Tables[0].Rows[0]["VM_DT_HIJ"].ToString();
                        GLDELVCHRMST.DVM_DESC = VoucherMasterDS.Tables[0].Rows[0]["VM_DESC"].ToString();
                        GLDELVCHRMST.DVM_DESC_ARB = VoucherMasterDS.Tables[0].Rows[0]["VM_DESC_ARB"].ToString();
                        GLDELVCHRMST.DVM_ACCRU_TAG = VoucherMasterDS.Tables[0].Rows[0]["VM_ACCRU_TAG"].ToString();
                        GLDELVCHRMST.DVM_PST_TAG = VoucherMasterDS.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                        GLDELVCHRMST.DVM_DELETED = VoucherMasterDS.Tables[0].Rows[0]["VM_DELETED"].ToString();

                        GLDELVCHRMST.DVM_CREATEDBY = VoucherMasterDS.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                        GLDELVCHRMST.DVM_MODIFIEDBY = VoucherMasterDS.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();
                        GLDELVCHRMST.DVM_CREATEDWHEN = Convert.ToDateTime(VoucherMasterDS.Tables[0].Rows[0]["VM_CREATEDWHEN"]);
                        GLDELVCHRMST.DVM_MODIFIEDWHEN = Convert.ToDateTime(VoucherMasterDS.Tables[0].Rows[0]["VM_MODIFIEDWHEN"]);
                        GLDELVCHRMST.DVM_VERIFIED = VoucherMasterDS.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                        GLDELVCHRMST.DVM_DUALCURR_TAG = VoucherMasterDS.Tables[0].Rows[0]["VM_DUALCURR_TAG"].ToString();
                        GLDELVCHRMST.DVM_TRANSFERTAG = VoucherMasterDS.Tables[0].Rows[0]["VM_TRANSFERTAG"].ToString();
                        GLDELVCHRMST.DVM_SITE_CODE = VoucherMasterDS.Tables[0].Rows[0]["VM_SITE_CODE"].ToString();
                        GLDELVCHRMST.DVM_PACKET_RECVD = Convert.ToDecimal(VoucherMasterDS.Tables[0].Rows[0]["VM_PACKET_RECVD"]);
                        GLDELVCHRMST.DVM_PACKET_SENT = Convert.ToDecimal(VoucherMasterDS.Tables[0].Rows[0]["VM_PACKET_SENT"]);
                        GLDELVCHRMST.DVM_VERLVL_HIST = VoucherMasterDS.Tables[0].Rows[0]["VM_VERLVL_HIST"].ToString();
                        GLDELVCHRMST.DVM_VERUSR_HIST = VoucherMasterDS.Tables[0].Rows[0]["VM_VERUSR_HIST"].ToString();
                        GLDELVCHRMST.DVM_CREDIT_PER = Convert.ToDecimal(VoucherMasterDS.Tables[0].Rows[0]["VM_CREDIT_PER"]);
                        GLDELVCHRMST.DVM_POSTDCHQ = VoucherMasterDS.Tables[0].Rows[0]["VM_POSTDCHQ"].ToString();

                        // The header and every detail copy from this deletion carry the same
                        // ld_serialno, which ties them together as one cancellation.
                        GLDELVCHRMST.DVM_SERNO = ld_serialno;



                        GLDelVchMast.SetMaster(GLDELVCHRMST);
                        totMst = vchr.InsertDelVchMaster(GLDelVchMast);
                    }
                    if ((VoucherDetailsDS.Tables[0].Rows.Count) > 0)
                    {
                        IEnvelope GLDelVchDtl = new Envelope();
                        int totDtl = 0;

                        iSherpDbContext.GetSchemaObject("GL_DELVCHRDTL");
                        GL_DELVCHRDTL GLDELVCHRDTL = new GL_DELVCHRDTL();
                        // Select() with no filter returns every detail row. Each row is copied
                        // into the detail object and inserted with its own InsertDelVchDetail
                        // call.
                        foreach (DataRow drow in VoucherDetailsDS.Tables[0].Select())
                        {
                            GLDELVCHRDTL.DVD_CO_CODE = drow["VD_CO_CODE"].ToString();
                            GLDELVCHRDTL.DVD_VCHR_TYPE = drow["VD_VCHR_TYPE"].ToString();
                            GLDELVCHRDTL.DVD_YEAR = drow["VD_YEAR"].ToString();
                            // As with the header, numeric and date columns must be non-null here
                            // or the conversion throws. A null VD_RECON_DT is archived as null.
                            GLDELVCHRDTL.DVD_VCHR_PER = Convert.ToInt32(drow["VD_VCHR_PER"]);
                            GLDELVCHRDTL.DVD_VCHR_NO = drow["VD_VCHR_NO"].ToString();
                            GLDELVCHRDTL.DVD_TRANS_NO = Convert.ToDecimal(drow["VD_TRANS_NO"]);
                            GLDELVCHRDTL.DVD_ACC_CODE = drow["VD_ACC_CODE"].ToString();
                            GLDELVCHRDTL.DVD_DT_HIJ = drow["VD_DT_HIJ"].ToString();
                            GLDELVCHRDTL.DVD_DESC = drow["VD_DESC"].ToString();
                            GLDELVCHRDTL.DVD_DESC_ARB = drow["VD_DESC_ARB"].ToString();
                            GLDELVCHRDTL.DVD_DR_AMT = Convert.ToDecimal(drow["VD_DR_AMT"]);
                            GLDELVCHRDTL.DVD_CR_AMT = Convert.ToDecimal(drow["VD_CR_AMT"]);
                            GLDELVCHRDTL.DVD_REF = drow["VD_REF"].ToString();
                            GLDELVCHRDTL.DVD_AMT_SETOFF = Convert.ToDecimal(drow["VD_AMT_SETOFF"]);
                            GLDELVCHRDTL.DVD_RECON_TAG = drow["VD_RECON_TAG"].ToString();
                            GLDELVCHRDTL.DVD_RECON_DT_HIJ = drow["VD_RECON_DT_HIJ"].ToString();
                            GLDELVCHRDTL.DVD_PST_TAG = drow["VD_PST_TAG"].ToString();
                            GLDELVCHRDTL.DVD_BANK_STNO = drow["VD_BANK_STNO"].ToString();
                            GLDELVCHRDTL.DVD_COSTCNTR_CODE = drow["VD_COSTCNTR_CODE"].ToString();
                            GLDELVCHRDTL.DVD_QUANTITY = Convert.ToDecimal(drow["VD_QUANTITY"]);
                            GLDELVCHRDTL.DVD_PARTY_CODE = drow["VD_PARTY_CODE"].ToString();
                            GLDELVCHRDTL.DVD_CREATEDBY = drow["VD_CREATEDBY"].ToString();
                            GLDELVCHRDTL.DVD_MODIFIEDBY = drow["VD_MODIFIEDBY"].ToString();
                            GLDELVCHRDTL.DVD_CREATEDWHEN = Convert.ToDateTime(drow["VD_CREATEDWHEN"]);
                            GLDELVCHRDTL.DVD_MODIFIEDWHEN = Convert.ToDateTime(drow["VD_MODIFIEDWHEN"]);
                            GLDELVCHRDTL.DVD_DT = Convert.ToDateTime(drow["VD_DT"]);
                            GLDELVCHRDTL.DVD_RECON_DT = drow["VD_RECON_DT"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(drow["VD_RECON_DT"]);
                            GLDELVCHRDTL.DVD_VERIFIED = drow["VD_VERIFIED"].ToString();
                            GLDELVCHRDTL.DVD_CURR_CODE = drow["VD_CURR_CODE"].ToString();
                            GLDELVCHRDTL.DVD_EXCH_RATE = Convert.ToDecimal(drow["VD_EXCH_RATE"]);
                            GLDELVCHRDTL.DVD_FCTRANS_TAG = drow["VD_FCTRANS_TAG"].ToString();
                            GLDELVCHRDTL.DVD_DR_REPCURR1 = Convert.ToDecimal(drow["VD_DR_REPCURR1"]);
                            GLDELVCHRDTL.DVD_CR_REPCURR1 = Convert.ToDecimal(drow["VD_CR_REPCURR1"]);
                            GLDELVCHRDTL.DVD_DR_REPCURR2 = Convert.ToDecimal(drow["VD_DR_REPCURR2"]);
                            GLDELVCHRDTL.DVD_CR_REPCURR2 = Convert.ToDecimal(drow["VD_CR_REPCURR2"]);
                            GLDELVCHRDTL.DVD_DR_REPCURR3 = Convert.ToDecimal(drow["VD_DR_REPCURR3"]);
                            GLDELVCHRDTL.DVD_CR_REPCURR3 = Convert.ToDecimal(drow["VD_CR_REPCURR3"]);
                            GLDELVCHRDTL.DVD_DR_REPCURR4 = Convert.ToDecimal(drow["VD_DR_REPCURR4"]);
                            GLDELVCHRDTL.DVD_CR_REPCURR4 = Convert.ToDecimal(drow["VD_CR_REPCURR4"]);
                            GLDELVCHRDTL.DVD_DR_REPCURR5 = Convert.ToDecimal(drow["VD_DR_REPCURR5"]);
                            GLDELVCHRDTL.DVD_CR_REPCURR5 = Convert.ToDecimal(drow["VD_CR_REPCURR5"]);
                            GLDELVCHRDTL.DVD_REF1 = drow["VD_REF1"].ToString();
                            GLDELVCHRDTL.DVD_REF2 = drow["VD_REF2"].ToString();
                            GLDELVCHRDTL.DVD_REF3 = drow["VD_REF3"].ToString();
                            GLDELVCHRDTL.DVD_SITE_CODE = drow["VD_SITE_CODE"].ToString();
                            GLDELVCHRDTL.DVD_PACKET_RECVD = Convert.ToDecimal(drow["VD_PACKET_RECVD"]);
                            GLDELVCHRDTL.DVD_PACKET_SENT = Convert.ToDecimal(drow["VD_PACKET_SENT"]);
                            GLDELVCHRDTL.DVD_ANALYSIS1 = drow["VD_ANALYSIS1"].ToString();
                            GLDELVCHRDTL.DVD_ANALYSIS2 = drow["VD_ANALYSIS2"].ToString();
                            GLDELVCHRDTL.DVD_ANALYSIS3 = drow["VD_ANALYSIS3"].ToString();
                            GLDELVCHRDTL.DVD_ANALYSIS4 = drow["VD_ANALYSIS4"].ToString();
                            GLDELVCHRDTL.DVD_ANALYSIS5 = drow["VD_ANALYSIS5"].ToString();
                            GLDELVCHRDTL.DVD_CUSTSUPP_CODE = drow["VD_CUSTSUPP_CODE"].ToString();
                            GLDELVCHRDTL.DVD_CUSTSUPP_TYPE = drow["VD_CUSTSUPP_TYPE"].ToString();
                            GLDELVCHRDTL.DVD_REF_11 = drow["VD_REF_11"].ToString();
                            GLDELVCHRDTL.DVD_REF_12 = drow["VD_REF_12"].ToString();
                            GLDELVCHRDTL.DVD_REF_13 = drow["VD_REF_13"].ToString();
                            GLDELVCHRDTL.DVD_REF_14 = Convert.ToDecimal(drow["VD_REF_14"]);

                            // The same serial as the header copy, so each archived line can be
                            // matched back to its header.
                            GLDELVCHRDTL.DVD_SERNO = ld_serialno;

                            GLDelVchDtl.SetMaster(GLDELVCHRDTL);
                            totDtl = vchr.InsertDelVchDetail(GLDelVchDtl);
                        }
                    }

                    //Delete logic for 3 tables
                    mstGLVCHdeleted = this.vchr.DeleteAllVoucherDetails(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);

                    // The count returned by this header update is stored but plays no part in the
                    // return value.
                    updGLVCHdeleted = this.vchr.UpdateVchrMasterForDelete(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);


                    // The cheque is found by bank code, voucher type and the cheque serial
                    // ld_ChqSrNo passed in, not by voucher number. At least one row must go for
                    // the method to report success.
                    ChqdeletedRows = this.vchr.DeleteCheque(gs_CompanyCode, gs_CurrentYear, ls_BankCode, ls_ChqVchrType, ld_ChqSrNo);
                }

                else
                {
                    // The status text from f_CheckDeleteVoucher is shown as the error. No archive
                    // or removal step runs, and the method returns 0.
                    lblError.Visible = true;
                    lblError.Text = status;
                    imgerror.Visible = true;

                }
            }
            catch (Exception ex)
            {
                // If an exception stops the method partway, the steps already completed are undone
                // with the caller's transaction. The return value is worked out from whichever
                // counts had been set by then.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            // Success needs at least one detail row and at least one cheque row deleted. For
            // example, 4 detail rows and 1 cheque give 1, while 4 detail rows and no cheque give
            // 0.
            if (mstGLVCHdeleted > 0 && ChqdeletedRows > 0)
            { return 1; }
            else
            { return 0; }
        }

        /// <summary>
        /// Save to DataBase
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void TopSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Validates returns "0" when every check passes. Otherwise it returns a message,
                // which may be the text of an exception it caught itself.
                string result = Validates();
                if (result == "0")
                { Save(); }
                else
                {
                    // The validation message goes to lblMessage with the error image shown and the
                    // success image hidden, and nothing is saved.
                    lblMessage.Text = result;
                    imgsuccess.Visible = false;
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions from Save or from the label updates, logs them and shows
                // their message in the error label.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Validates All Controls
        /// </summary>
        /// <returns>string</returns>
        public string Validates()
        {
            // Stays "0" unless the catch block replaces it. Each failed check returns its own
            // message straight away instead.
            string strValidate = "0";
            // These view-state reads sit outside the try block, so an exception from them reaches
            // the caller's handler instead of becoming a returned message.
            DataTable TabWHTC = (DataTable)ViewState["WHTTable"];
            Boolean isNew = (Boolean)ViewState["isNew"];

            try
            {


                DataRow[] foundRowy = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000400'");


                //2010006800-Cheque Date Validation According Options

                DataRow[] foundRow1 = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002210'");


                // The test is made on the string form of the selected date, so it rejects only a
                // value that prints as empty.
                if (string.IsNullOrEmpty(this.dtDate.SelectedDate.ToString()))
                {
                    return "Error: Cheque Date Cannot be Empty";
                }


                // Screen parameter "1" checks the code in the cash account box, and "0" checks the
                // code in the bank box, against the AP cash and bank accounts the boxes list.
                iSherp_Core.AP.IBLCashBank cshbnk = new GLSetup.AP.CashBank_BL();
                if (screenparameter == "1")
                {
                    // Hyphens are removed before the lookup, so "1101-001" is looked up as
                    // "1101001". An empty result table means the code was not found.
                    DataSet dsbnk = (DataSet)(cshbnk.GetSpecificBank(company, Regex.Replace(COAB_CODECASH.Text, "[-]", string.Empty))).GetMaster();
                    if (dsbnk.Tables[0].Rows.Count <= 0)
                        return "Error: Invalid Bank Account Code";

                }
                // When screenparameter is neither "1" nor "0", neither account check runs.
                if (screenparameter == "0")
                {
                    DataSet dsbnk1 = (DataSet)(cshbnk.GetSpecificBank(company, Regex.Replace(COAB_CODEBANK.Text, "[-]", string.Empty))).GetMaster();
                    if (dsbnk1.Tables[0].Rows.Count <= 0)
                        return "Error: Invalid Bank Account Code";
                }
                //not part of requirement but it is there in financials as validation 
                System.DateTime invDate = new System.DateTime();

                // Parses the printed date back into a DateTime. Text that cannot be parsed throws,
                // and the catch block turns that into the returned message.
                invDate = Convert.ToDateTime(this.dtDate.SelectedDate.ToString());

                // The year is compared with the active month's start and the month with its end.
                // If the active period is March of some year, an April date in that year fails the
                // month test, and a March date in the next year fails the year test.
                if ((UXUtilities.ActiveMonthStartDate.Year != invDate.Year) || !(UXUtilities.ActiveMonthEndDate.Month == invDate.Month))
                {
                    return "Error: Voucher Date Must Be Between Current Year & Period";
                }
                // CheckClosedDate is called with the fixed "00" argument, and any count above zero
                // rejects the date. Unlike the other checks, this message has no "Error:" prefix.
                int CountClosed = vchr.CheckClosedDate(invDate, "00");
                if (CountClosed > 0)
                {
                    return "Cheque date " + invDate.ToShortDateString() + " has been closed";

                }

                // Checked last, so an empty voucher type is reported only after the date and
                // account checks pass. If no item is selected, reading SelectedItem.Text throws
                // and the catch block handles it.
                if (ddlVoucher.SelectedItem.Text == "")
                    return "Error: Voucher Type Cannot be Empty";



            }
            catch (Exception ex)
            {
                // The exception is logged and shown in the error label. Its message is returned
                // so that nothing is saved.
                ErrorLogger.AddError(ex);
                strValidate = "Error: " + ex.Message;
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            // Either "0" after every check has passed, or the exception message set in the catch
            // block.
            return strValidate;
        }
    }
}
