/*
 * Cancels a cheque payment voucher and handles several edits on the same page. f_CancelVoucher
 * first asks f_CheckDeleteVoucher whether the balance check blocks the cancel. Only when the
 * answer is "0" does it copy the master and detail rows into the deleted-voucher tables, clear the
 * details and mark the master cancelled. The event handlers refill the bank, date and currency
 * fields when the voucher type changes, and recompute the net and reporting-currency amounts from
 * the debit amount. They also keep the withholding tax table held in ViewState in step with the
 * grid and its footer totals. Each method with a try block logs failures through ErrorLogger and
 * shows them through the shared lblMessage, imgerror and imgsuccess controls.
 */
using GLDataLayer;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Processes;
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using iSherp_Core.Schema_Classes;
using alroRex.UserControls.CustomDrivedControls;
using Telerik.Web.UI;
using alroRex.CurrencyService;

namespace alroRex.GL
{
    public partial class IChequePaymentOthers : Page
    {
        /// <summary>
        /// Copies the voucher master and detail rows into GL_DELVCHRMST and GL_DELVCHRDTL, then
        /// clears the details and marks the master cancelled. The caller gets 1 only when
        /// DeleteAllVoucherDetails reports more than zero rows. A blocked balance check, or an
        /// archive insert that returns zero, stops the cancel before anything is cleared. The
        /// master update result does not affect the return value.
        /// </summary>
        private int f_CancelVoucher(string gs_CompanyCode, string gs_CurrentYear, int gs_CurrentPeriod, string ls_ChqVchrType, string ls_VchrNo, string v, string ls_BankCode, decimal ld_ChqSrNo)
        {
            // li_ret holds the DeleteAllVoucherDetails result and alone decides the return value.
            // li_ret1 holds the archive master insert result, and li_ret2 holds the master update
            // result.
            int li_ret = 0, li_ret1 = 0, li_ret2 = 0;

            try
            {
                string vdel = _RAA.GetReplacePreferences("VDEL", "0000000100");

                if (string.IsNullOrEmpty(vdel) || vdel == "")
                {
                    vdel = "0";
                }

                // The archive and clear steps depend on this check. Any result other than "0"
                // means nothing is archived or cleared.
                string cancelret = f_CheckDeleteVoucher(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);

                if (cancelret == "0")
                {
                    // This block sets the serial number for the archive rows. When
                    // GetVchFinInforCancel returns "1", the serial is GetMaxSerialNoForCancel plus
                    // 1; otherwise it is 0 plus 1. For example, a maximum of 3 gives 4, while any
                    // other setting, including an empty one, gives 1.
                    string changeser = vchr.GetVchFinInforCancel(ls_ChqVchrType);

                    decimal li_sno1 = 0;

                    if (String.IsNullOrEmpty(changeser) || changeser == "")
                    {
                        changeser = "0";
                    }
                    if (changeser == "1")
                    {
                        li_sno1 = vchr.GetMaxSerialNoForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                    }
                    li_sno1 = li_sno1 + 1;

                    // Master and detail are read with the same five keys that the later clear and
                    // master update calls receive.
                    DataSet li_MasterGet = (DataSet)(vchr.GetVoucherMasterForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster());

                    DataSet li_DetailGet = (DataSet)(vchr.GetVoucherDetailForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster());

                    // Only the first master row is archived. When no master row is found, the
                    // master archive is skipped, yet the detail archive and the clear still run.
                    if (li_MasterGet.Tables[0].Rows.Count > 0)
                    {
                        IEnvelope li_Env = new Envelope();

                        GL_DELVCHRMST li_sch = new GL_DELVCHRMST();

                        iSherpDbContext.GetSchemaObject("GL_DELVCHRMST");

                        // Each column is read by name, so a missing column throws.
                        // Convert.ToInt32, ToDateTime or ToDecimal on a DBNull value throws
                        // InvalidCastException. Either case lands in the catch, and the method
                        // returns 0.
                        li_sch.DVM_CO_CODE = li_MasterGet.Tables[0].Rows[0]["VM_CO_CODE"].ToString();


                        li_sch.DVM_VCHR_TYPE = li_MasterGet.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                        li_sch.DVM_YEAR = li_MasterGet.Tables[0].Rows[0]["VM_YEAR"].ToString();

                        li_sch.DVM_PER = Convert.ToInt32(li_MasterGet.Tables[0].Rows[0]["VM_PER"]);

                        li_sch.DVM_NO = li_MasterGet.Tables[0].Rows[0]["VM_NO"].ToString();

                        li_sch.DVM_DT = Convert.ToDateTime(li_MasterGet.Tables[0].Rows[0]["VM_DT"]);

                        li_sch.DVM_DT_HIJ = li_MasterGet.Tables[0].Rows[0]["VM_DT_HIJ"].ToString();
                        li_sch.DVM_DESC = li_MasterGet.Tables[0].Rows[0]["VM_DESC"].ToString();
                        li_sch.DVM_DESC_ARB = li_MasterGet.Tables[0].Rows[0]["VM_DESC_ARB"].ToString();
                        li_sch.DVM_ACCRU_TAG = li_MasterGet.Tables[0].Rows[0]["VM_ACCRU_TAG"].ToString();
                        li_sch.DVM_PST_TAG = li_MasterGet.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                        li_sch.DVM_DELETED = li_MasterGet.Tables[0].Rows[0]["VM_DELETED"].ToString();

                        li_sch.DVM_CREATEDBY = li_MasterGet.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                        li_sch.DVM_MODIFIEDBY = li_MasterGet.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();

                        li_sch.DVM_CREATEDWHEN = Convert.ToDateTime(li_MasterGet.Tables[0].Rows[0]["VM_CREATEDWHEN"]);

                        // VM_MODIFIEDWHEN can be empty, so it is tested before converting. An
                        // empty value is stored as the fixed date 01/01/1753 rather than failing
                        // the conversion. Day and month are both 01, so the culture's date order
                        // does not change the parse.
                        DateTime whennullDVM_CREATEDWHEN;

                        if (String.IsNullOrEmpty(li_MasterGet.Tables[0].Rows[0]["VM_MODIFIEDWHEN"].ToString()))
                        {
                            whennullDVM_CREATEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                        }
                        else
                        {
                            whennullDVM_CREATEDWHEN = Convert.ToDateTime(li_MasterGet.Tables[0].Rows[0]["VM_MODIFIEDWHEN"]);
                        }

                        li_sch.DVM_MODIFIEDWHEN = whennullDVM_CREATEDWHEN;

                        li_sch.DVM_VERIFIED = li_MasterGet.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                        li_sch.DVM_DUALCURR_TAG = li_MasterGet.Tables[0].Rows[0]["VM_DUALCURR_TAG"].ToString();
                        li_sch.DVM_TRANSFERTAG = li_MasterGet.Tables[0].Rows[0]["VM_TRANSFERTAG"].ToString();

                        li_sch.DVM_SITE_CODE = li_MasterGet.Tables[0].Rows[0]["VM_SITE_CODE"].ToString();

                        li_sch.DVM_PACKET_RECVD = Convert.ToDecimal(li_MasterGet.Tables[0].Rows[0]["VM_PACKET_RECVD"]);
                        li_sch.DVM_PACKET_SENT = Convert.ToDecimal(li_MasterGet.Tables[0].Rows[0]["VM_PACKET_SENT"]);


                        li_sch.DVM_VERLVL_HIST = li_MasterGet.Tables[0].Rows[0]["VM_VERLVL_HIST"].ToString();
                        li_sch.DVM_VERUSR_HIST = li_MasterGet.Tables[0].Rows[0]["VM_VERUSR_HIST"].ToString();

                        li_sch.DVM_CREDIT_PER = Convert.ToDecimal(li_MasterGet.Tables[0].Rows[0]["VM_CREDIT_PER"]);
                        li_sch.DVM_POSTDCHQ = li_MasterGet.Tables[0].Rows[0]["VM_POSTDCHQ"].ToString();

                        // The serial computed above is set on the archive master and on every
                        // archived detail row, so all copies from one cancel share one value.
                        li_sch.DVM_SERNO = li_sno1;

                        li_Env.SetMaster(li_sch);

                        li_ret1 = vchr.InsertDelVchMaster(li_Env);
                        // A zero or negative insert result returns 0 at once. The clear and the
                        // master update have not run yet at this point.
                        if (li_ret1 <= 0)
                        {
                            return 0;
                        }



                    }


                    if (li_DetailGet.Tables[0].Rows.Count > 0)
                    {

                        // One envelope and one GL_DELVCHRDTL object serve every detail row. Each
                        // iteration reassigns all the fields it uses before SetMaster and the
                        // insert.
                        IEnvelope li_Env = new Envelope();

                        int ll_retDet = 0;
                        GL_DELVCHRDTL li_sch = new GL_DELVCHRDTL();


                        iSherpDbContext.GetSchemaObject("GL_DELVCHRDTL");


                        // Select() with no filter expression returns every row of the detail
                        // table.
                        foreach (DataRow dr in li_DetailGet.Tables[0].Select())
                        {

                            li_sch.DVD_CO_CODE = dr["VD_CO_CODE"].ToString();
                            li_sch.DVD_VCHR_TYPE = dr["VD_VCHR_TYPE"].ToString();
                            li_sch.DVD_YEAR = dr["VD_YEAR"].ToString();
                            li_sch.DVD_VCHR_PER = Convert.ToInt32(dr["VD_VCHR_PER"]);
                            li_sch.DVD_VCHR_NO = dr["VD_VCHR_NO"].ToString();
                            li_sch.DVD_TRANS_NO = Convert.ToDecimal(dr["VD_TRANS_NO"]);

                            li_sch.DVD_ACC_CODE = dr["VD_ACC_CODE"].ToString();
                            li_sch.DVD_DT_HIJ = dr["VD_DT_HIJ"].ToString();
                            li_sch.DVD_DESC = dr["VD_DESC"].ToString();
                            li_sch.DVD_DESC_ARB = dr["VD_DESC_ARB"].ToString();

                            li_sch.DVD_DR_AMT = Convert.ToDecimal(dr["VD_DR_AMT"]);
                            li_sch.DVD_CR_AMT = Convert.ToDecimal(dr["VD_CR_AMT"]);
                            li_sch.DVD_REF = dr["VD_REF"].ToString();

                            li_sch.DVD_AMT_SETOFF = Convert.ToDecimal(dr["VD_AMT_SETOFF"]);
                            li_sch.DVD_RECON_TAG = dr["VD_RECON_TAG"].ToString();
                            li_sch.DVD_RECON_DT_HIJ = dr["VD_RECON_DT_HIJ"].ToString();

                            li_sch.DVD_PST_TAG = dr["VD_PST_TAG"].ToString();
                            li_sch.DVD_BANK_STNO = dr["VD_BANK_STNO"].ToString();

                            li_sch.DVD_COSTCNTR_CODE = dr["VD_COSTCNTR_CODE"].ToString();
                            li_sch.DVD_QUANTITY = Convert.ToDecimal(dr["VD_QUANTITY"]);

                            li_sch.DVD_PARTY_CODE = dr["VD_PARTY_CODE"].ToString();
                            li_sch.DVD_CREATEDBY = dr["VD_CREATEDBY"].ToString();
                            li_sch.DVD_MODIFIEDBY = dr["VD_MODIFIEDBY"].ToString();
                            li_sch.DVD_CREATEDWHEN = Convert.ToDateTime(dr["VD_CREATEDWHEN"]);


                            DateTime whennullDVD_MODIFIEDWHEN;

                            // This uses the same empty-date rule as the master: an empty
                            // VD_MODIFIEDWHEN is stored as 01/01/1753.
                            if (String.IsNullOrEmpty(dr["VD_MODIFIEDWHEN"].ToString()))
                            {
                                whennullDVD_MODIFIEDWHEN = Convert.ToDateTime("01/01/1753 12:00:00 AM");
                            }
                            else
                            {
                                whennullDVD_MODIFIEDWHEN = Convert.ToDateTime(dr["VD_MODIFIEDWHEN"]);
                            }
                            li_sch.DVD_MODIFIEDWHEN = whennullDVD_MODIFIEDWHEN;

                            li_sch.DVD_DT = Convert.ToDateTime(dr["VD_DT"]);
                            // The reconciliation date is not taken from the source row; the
                            // archive copy gets null here. VD_RECON_DT_HIJ above is copied as
                            // text.
                            li_sch.DVD_RECON_DT = null;
                            li_sch.DVD_VERIFIED = dr["VD_VERIFIED"].ToString();

                            li_sch.DVD_CURR_CODE = dr["VD_CURR_CODE"].ToString();

                            decimal exchangrate;
                            // An empty exchange rate is archived as 0 instead of being converted.
                            // The reporting-currency amounts below are converted directly, so a
                            // DBNull there throws and the method returns 0.
                            if (String.IsNullOrEmpty(dr["VD_EXCH_RATE"].ToString()))
                            {
                                exchangrate = 0;
                            }
                            else
                            {
                                exchangrate = Convert.ToDecimal(dr["VD_EXCH_RATE"]);
                            }

                            li_sch.DVD_EXCH_RATE = exchangrate;

                            li_sch.DVD_FCTRANS_TAG = dr["VD_FCTRANS_TAG"].ToString();


                            li_sch.DVD_DR_REPCURR1 = Convert.ToDecimal(dr["VD_DR_REPCURR1"]);

                            li_sch.DVD_CR_REPCURR1 = Convert.ToDecimal(dr["VD_CR_REPCURR1"]);

                            li_sch.DVD_DR_REPCURR2 = Convert.ToDecimal(dr["VD_DR_REPCURR2"]);

                            li_sch.DVD_CR_REPCURR2 = Convert.ToDecimal(dr["VD_CR_REPCURR2"]);

                            li_sch.DVD_DR_REPCURR3 = Convert.ToDecimal(dr["VD_DR_REPCURR3"]);

                            li_sch.DVD_CR_REPCURR3 = Convert.ToDecimal(dr["VD_CR_REPCURR3"]);

                            li_sch.DVD_DR_REPCURR4 = Convert.ToDecimal(dr["VD_DR_REPCURR4"]);

                            li_sch.DVD_CR_REPCURR4 = Convert.ToDecimal(dr["VD_CR_REPCURR4"]);

                            li_sch.DVD_DR_REPCURR5 = Convert.ToDecimal(dr["VD_DR_REPCURR5"]);

                            li_sch.DVD_CR_REPCURR5 = Convert.ToDecimal(dr["VD_CR_REPCURR5"]);

                            li_sch.DVD_REF1 = dr["VD_REF1"].ToString();
                            li_sch.DVD_REF2 = dr["VD_REF2"].ToString();
                            li_sch.DVD_REF3 = dr["VD_REF3"].ToString();

                            li_sch.DVD_SITE_CODE = dr["VD_SITE_CODE"].ToString();

                            li_sch.DVD_PACKET_RECVD = Convert.ToDecimal(dr["VD_PACKET_RECVD"]);
                            li_sch.DVD_PACKET_SENT = Convert.ToDecimal(dr["VD_PACKET_SENT"]);


                            li_sch.DVD_ANALYSIS1 = dr["VD_ANALYSIS1"].ToString();
                            li_sch.DVD_ANALYSIS2 = dr["VD_ANALYSIS2"].ToString();
                            li_sch.DVD_ANALYSIS3 = dr["VD_ANALYSIS3"].ToString();
                            li_sch.DVD_ANALYSIS4 = dr["VD_ANALYSIS4"].ToString();
                            li_sch.DVD_ANALYSIS5 = dr["VD_ANALYSIS5"].ToString();

                            li_sch.DVD_CUSTSUPP_CODE = dr["VD_CUSTSUPP_CODE"].ToString();
                            li_sch.DVD_CUSTSUPP_TYPE = dr["VD_CUSTSUPP_TYPE"].ToString();

                            li_sch.DVD_REF_11 = dr["VD_REF_11"].ToString();
                            li_sch.DVD_REF_12 = dr["VD_REF_12"].ToString();
                            li_sch.DVD_REF_13 = dr["VD_REF_13"].ToString();

                            decimal VD_REF_14;
                            // VD_REF_14 follows the same empty-to-0 rule as the exchange rate.
                            if (String.IsNullOrEmpty(dr["VD_REF_14"].ToString()))
                            {
                                VD_REF_14 = 0;
                            }
                            else
                            {
                                VD_REF_14 = Convert.ToDecimal(dr["VD_REF_14"]);
                            }

                            li_sch.DVD_REF_14 = VD_REF_14;

                            li_sch.DVD_SERNO = li_sno1;
                            li_Env.SetMaster(li_sch);
                            ll_retDet = vchr.InsertDelVchDetail(li_Env);
                            // A failed detail insert returns 0 before the clear below runs. Rows
                            // already inserted for earlier details are not removed by this method.
                            if (ll_retDet <= 0)
                            {
                                return 0;
                            }

                        }

                    }






                }

                // These two calls run only when f_CheckDeleteVoucher returned "0". An exception
                // thrown earlier in the try block also stops them.
                if (cancelret != "0")
                {
                    return 0;
                }
                // The clear runs before the master update, and only its count decides the result.
                // If the master update throws after a positive clear, the catch shows the error,
                // but the method still returns 1.
                li_ret = vchr.DeleteAllVoucherDetails(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                li_ret2 = vchr.UpdateVchrMasterForCancel(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
            }
            catch (Exception Ex)
            {
                // Errors are logged and shown on the page rather than rethrown, so the caller
                // receives 0 or 1 instead of an exception.
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;

            }

            // For example, a clear reporting 3 gives 1. A clear reporting 0, or a clear that never
            // ran, gives 0.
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
        /// Returns "0" when cancelling may go ahead, or a message naming the block. If an error is
        /// caught, it is logged and shown, and its message is returned so the cancel stops.
        /// </summary>
        private string f_CheckDeleteVoucher(string gs_CompanyCode, string ls_ChqVchrType, string ls_VchrNo, string gs_CurrentYear, int gs_CurrentPeriod)
        {



            try
            {


                // Each row read here carries an account code, its CA_NATURE and CA_ISNEGATIVE
                // values, and the DEBIT and CREDIT amounts. An empty result skips the loop, and
                // the method returns "0".
                DataSet li_accords = (DataSet)(vchr.GetAccSumForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster());

                if (li_accords.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow dr in li_accords.Tables[0].Select())
                    {
                        string ls_AccCode = dr["VD_ACC_CODE"].ToString();

                        string ls_AccNature = dr["CA_NATURE"].ToString();

                        string ls_IsNegative = dr["CA_ISNEGATIVE"].ToString();

                        decimal ld_DR = Convert.ToDecimal(dr["DEBIT"]);
                        decimal ld_CR = Convert.ToDecimal(dr["CREDIT"]);
                        // Only accounts whose CA_ISNEGATIVE is "0" are checked. Any other value,
                        // including an empty one, lets that account pass without a lookup.
                        if (ls_IsNegative == "0")
                        {


                            DataSet li_DRCR = (DataSet)vchr.GetCreDebForCancel(gs_CompanyCode, ls_AccCode).GetMaster();

                            // Assumes GetCreDebForCancel always returns a row for the account. An
                            // empty result throws, which goes to the catch, and the method then
                            // returns the error message.
                            decimal ld_LimitDr = Convert.ToDecimal(li_DRCR.Tables[0].Rows[0]["DR_LIMIT"]);

                            decimal ld_LimitCr = Convert.ToDecimal(li_DRCR.Tables[0].Rows[0]["CR_LIMIT"]);



                            // Each side becomes the absolute gap between the account's limit and
                            // the voucher amount, so both values are zero or positive from here
                            // on. For example, DR_LIMIT 500 with DEBIT 200 gives 300, and CR_LIMIT
                            // 100 with CREDIT 150 gives 50.
                            if (ld_LimitDr > ld_DR)
                            {
                                ld_LimitDr = ld_LimitDr - ld_DR;
                            }
                            else
                            {
                                ld_LimitDr = ld_DR - ld_LimitDr;
                            }
                            if (ld_LimitCr > ld_CR)
                            {
                                ld_LimitCr = ld_LimitCr - ld_CR;
                            }
                            else
                            {
                                ld_LimitCr = ld_CR - ld_LimitCr;
                            }


                            // The three tests net the two gaps onto one side and zero the other,
                            // so 300 and 50 become 250 and 0. Once the first or second test fires,
                            // the later tests are false. Equal gaps both become 0.
                            if (ld_LimitDr > ld_LimitCr)
                            {
                                ld_LimitDr = ld_LimitDr - ld_LimitCr;
                                ld_LimitCr = 0;
                            }
                            if (ld_LimitDr < ld_LimitCr)
                            {
                                ld_LimitCr = ld_LimitCr - ld_LimitDr;
                                ld_LimitDr = 0;
                            }
                            if (ld_LimitDr == ld_LimitCr)
                            {
                                ld_LimitDr = 0;
                                ld_LimitCr = 0;
                            }

                            // Both values are non-negative after netting. So nature "1" or "4"
                            // blocks only when the credit side remains, and nature "2", "3" or "5"
                            // blocks only when the debit side remains. With 250 and 0, nature "1"
                            // passes and nature "2" blocks. Other nature values are not checked.
                            if (ls_AccNature == "1" || ls_AccNature == "4")
                            {

                                if (ld_LimitDr < 0 || ld_LimitCr > 0)
                                {
                                    // The first blocking account ends the scan, so later accounts
                                    // are not examined.
                                    return "By deleting this voucher one of the account balance will become negative, therefore you cannot proceed!";

                                }
                            }

                            else if (ls_AccNature == "3" || ls_AccNature == "2" || ls_AccNature == "5")
                            {
                                if (ld_LimitCr < 0 || ld_LimitDr > 0)
                                {
                                    return "By deleting this voucher one of the account balance will become negative, therefore you cannot proceed!";

                                }
                            }
                        }

                    }
                }

            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // Returning the exception text instead of "0" makes f_CancelVoucher skip the
                // archive and the clear.
                return Ex.Message;
            }

            return "0";
        }






        /// <summary>
        /// Clears both message labels and icons, hides the entry panel, shows the list panel and
        /// rebinds it through ReBindGridList.
        /// </summary>
        private void TopClose_Click(object sender, EventArgs e)
        {

            lblMessage.Text = string.Empty;
            lblError.Text = string.Empty;
            imgerror.Visible = false;
            imgsuccess.Visible = false;
            pnlNew.Visible = false;
            pnlList.Visible = true;
            ReBindGridList();
        }
        protected void rdStrip_TabClick(object sender, RadTabStripEventArgs e)
        {

        }

        protected void ddlVchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = string.Empty;
                // The selected item's text, not its value, is used as the voucher type code for
                // the lookups in this handler.
                string ls_vchrtype = ddlVchType.SelectedItem.Text;


                DataSet li_Get = (DataSet)vchr.GetVoucherTypeByCode(ddlVchType.SelectedItem.Text.Equals(DBNull.Value) ? "" : ddlVchType.SelectedItem.Text).GetMaster();

                // A VT_AUTO_NO of "0" leaves the voucher number editable, and any other value
                // disables it. Both paths reset the number to "0". An empty type lookup throws on
                // Rows[0] and falls to the catch.
                if (li_Get.Tables[0].Rows[0]["VT_AUTO_NO"].ToString() == "0")
                {
                    txtVchrno.Text = "0";
                    txtVchrno.Enabled = true;
                }
                else
                {
                    txtVchrno.Text = "0";
                    txtVchrno.Enabled = false;
                }
                // The date defaults to the latest voucher date for this type, company, year and
                // period. If none is returned, it defaults to the active month start.
                string voucherdate = vchr.GetMaximumVoucherDate(company, ls_vchrtype, year, period);

                if (String.IsNullOrEmpty(voucherdate))
                {
                    voucherdate = UXUtilities.ActiveMonthStartDate.ToString();
                }

                // The argument is a string, so the dd-MMM-yyyy format has no effect.
                // DateTime.Parse reads voucherdate as written, using the current culture.
                dtDate.SelectedDate = DateTime.Parse(string.Format("{0:dd-MMM-yyyy}", voucherdate));

                BindExchangeRateTab(type, _RptCurr);

                DataSet li_banknodeEDit = (DataSet)vchr.GetBankAccVchTypeWise(ls_vchrtype, company).GetMaster();
                if (li_banknodeEDit.Tables[0] != null && li_banknodeEDit.Tables[0].Rows.Count > 0)
                {

                    lblError.Text = "";
                    string bc = li_banknodeEDit.Tables[0].Rows[0]["CA_ACC_CODE"].ToString();

                    // The level widths are stored in Session["LevelWidth"] and read back as int[]
                    // for GenerateMask below.
                    levelWidth1 = _bl.GetCOALevelsWidth();
                    Session["LevelWidth"] = levelWidth1;
                    if (!string.IsNullOrEmpty(bc))
                    {
                        DataSet li_DS = (DataSet)_bl.GetDataByCode(bc).GetMaster();
                        string dd = "";

                        string connectionString = ConfigurationManager.ConnectionStrings["SYVEVIAEntities"]?.ConnectionString;
                        string connectionStringoracle = ConfigurationManager.ConnectionStrings["syveViaOracleEntities"]?.ConnectionString;

                        // CA_LVL is read according to which connection string is configured. The
                        // SYVEVIAEntities path goes through Convert.ToInt32, and the Oracle path
                        // takes the text as is. If both are configured, the Oracle value, set
                        // last, wins. If neither is configured, dd stays empty and int.Parse
                        // throws.
                        if (connectionString != null)
                        {

                            dd = Convert.ToInt32(li_DS.Tables[0].Rows[0]["CA_LVL"]).ToString();

                        }
                        if (connectionStringoracle != null)
                        {

                            dd = li_DS.Tables[0].Rows[0]["CA_LVL"].ToString();

                        }

                        if (li_DS.Tables[0].Rows.Count > 0)
                        {
                            // GenerateMask builds the displayed bank code from bc, its level and
                            // the session level widths. The result goes into COAB_CODE, and the
                            // bank title comes from the same bank row.
                            string mask = Utilities.GenerateMask(bc, int.Parse(dd), Session["LevelWidth"] as int[]);
                            COAB_CODE.Text = mask;
                            _txtBnk_title.Text = li_banknodeEDit.Tables[0].Rows[0]["CA_TITLE"].ToString();

                            // An empty VT_CURR_CODE selects the first currency in the list.
                            if (!String.IsNullOrEmpty(li_banknodeEDit.Tables[0].Rows[0]["VT_CURR_CODE"].ToString()))
                            {
                                ddlCurrency.SelectedValue = li_banknodeEDit.Tables[0].Rows[0]["VT_CURR_CODE"].ToString();
                            }
                            else
                            {
                                ddlCurrency.SelectedIndex = 0;
                            }

                            GetBankBalance(bc);
                        }


                        // The preference row with property code 0000002200 decides the cheque
                        // number. A user value of "0" clears it and "1" calls
                        // GetMaximumBankCheque. Any other value leaves the field unchanged. A
                        // missing row also calls GetMaximumBankCheque.
                        DataRow[] result = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000002200'");

                        if (result.Count() > 0)
                        {

                            string ls_checkno = result[0]["PD_USERVALUE"].ToString();
                            if (ls_checkno == "0")
                            {
                                _txt_Cheque.Text = string.Empty;
                            }
                            if (ls_checkno == "1")
                            {
                                GetMaximumBankCheque(bc);
                            }
                        }
                        else
                        {

                            GetMaximumBankCheque(bc);
                        }
                    }
                    else
                    {
                        // An empty bank code on the bank row and a missing bank row both clear the
                        // same four fields.
                        COAB_CODE.Text = "";
                        _txtBnk_title.Text = "";
                        _txt_Cheque.Text = "";
                        TxtBB.Text = "";
                    }
                }
                else
                {
                    COAB_CODE.Text = "";
                    _txtBnk_title.Text = "";
                    _txt_Cheque.Text = "";
                    TxtBB.Text = "";
                }
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
        protected void txtDbtAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
               // These lookups depend on the tab captions matching exactly. A missing tab makes
               // the later Visible check fail, and the catch shows the error.
               RadTab rt = (RadTab)rdStrip.FindTabByText("Withholding Tax");
                RadTab rt1 = (RadTab)rdStrip.FindTabByText("STSP");

                // A blank voucher type shows a warning but does not stop the handler, so the
                // amounts below are still computed.
                if (ddlVchType.SelectedItem.Text == " ")
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "Voucher is Empty";
                }

                string ld_debtamt;
                if (!string.IsNullOrEmpty(txtDbtAmt.Text))
                {
                    // The format has no effect on a string argument, so txtNetAmt receives the
                    // debit text as typed, or "0.00" when it is empty. CheckDebitLimit runs only
                    // for a non-empty amount.
                    ld_debtamt = string.Format("{0:0.00}", txtDbtAmt.Text);
                    CheckDebitLimit();
                }
                else
                {
                    ld_debtamt = "0.00";
                }
                txtNetAmt.Text = string.Format("{0:0.00}", ld_debtamt);

                // Non-numeric text makes this conversion throw. That skips the tab updates and the
                // currency amounts and shows the error instead.
                decimal ld_Rate1 = Convert.ToDecimal(txtNetAmt.Text);

                // The withholding tax and STSP grids are recalculated from the net amount only
                // when their tab is both visible and enabled.
                if (rt.Visible)
                {
                    if (rt.Enabled)
                    {
                        SetUpdateGridWht(ld_Rate1);
                    }
                }

                if (rt1.Visible)
                {
                    if (rt1.Enabled)
                    {
                        SetUpdateGridSTSP(ld_Rate1);
                    }
                }

                //Currency1             
                decimal ld_Currency1Rt = Convert.ToDecimal(string.Format("{0:f2}", txtCurrency1.Text));
                // Each reporting amount is the net amount times the rate text, with no rounding.
                // For example, a net of 100.50 and a rate of 3.75 give 376.8750. The f2 format
                // leaves the rate string unchanged, so an empty rate box throws here and the later
                // currencies are not filled.
                decimal ld_Currenc1tAmt = (ld_Rate1 * ld_Currency1Rt);
                txtCurrencyAmt1.Text = Convert.ToString(ld_Currenc1tAmt);

                //Currency2      
                decimal ld_Currency2Rt = Convert.ToDecimal(string.Format("{0:f2}", txtCurrency2.Text));
                decimal ld_Currenc2tAmt = (ld_Rate1 * ld_Currency2Rt);
                txtCurrencyAmt2.Text = Convert.ToString(ld_Currenc2tAmt);

                //Currency3           
                decimal ld_Currency3Rt = Convert.ToDecimal(string.Format("{0:f2}", txtCurrency3.Text));
                decimal ld_Currenc3tAmt = (ld_Rate1 * ld_Currency3Rt);
                txtCurrencyAmt3.Text = Convert.ToString(ld_Currenc3tAmt);

                //Currency4             
                decimal ld_Currency4Rt = Convert.ToDecimal(string.Format("{0:f2}", txtCurrency4.Text));
                decimal ld_Currenc4tAmt = (ld_Rate1 * ld_Currency4Rt);
                txtCurrencyAmt4.Text = Convert.ToString(ld_Currenc4tAmt);

                //Currency5              
                decimal ld_Currency5Rt = Convert.ToDecimal(string.Format("{0:f2}", txtCurrency5.Text));
                decimal ld_Currenc5tAmt = (ld_Rate1 * ld_Currency5Rt);
                txtCurrencyAmt5.Text = Convert.ToString(ld_Currenc5tAmt);

            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Writes each grid row's tax amount into its own WHTTable row, then totals WHT_TAXAMT
        /// into the footer.
        /// </summary>
        protected void txtTaxAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // WHTTable is kept in ViewState between postbacks. It is read here, edited in
                // place and stored back after each row change.
                DataTable WHTTable = (DataTable)ViewState["WHTTable"];
                decimal ldtaxamt_tot;
                ldtaxamt_tot = 0;
                foreach (GridDataItem _item in gv_WHT.MasterTableView.Items)
                {
                    CustomNumericAmountTxtBox txtConvRate = (CustomNumericAmountTxtBox)_item.FindControl("txtTaxAmt");


                    // RowNum is 1-based.
                    foreach (DataRow dr in WHTTable.Select("RowNum=" + (_item.ItemIndex + 1)))
                    {

                        // The text is written as entered. AcceptChanges then marks every row
                        // Unchanged, and SetModified marks this one. After the loop, only the last
                        // edited row is flagged Modified.
                        dr["WHT_TAXAMT"] = txtConvRate.Text;

                        WHTTable.AcceptChanges();
                        dr.SetModified();
                        ViewState["WHTTable"] = WHTTable;
                    }
                }
                // The total covers every row in WHTTable, not only the grid's items. An empty or
                // DBNull WHT_TAXAMT makes Convert.ToDecimal throw, and the footer is then not
                // updated.
                foreach (DataRow row in WHTTable.Select())
                {
                    ldtaxamt_tot += Convert.ToDecimal(row["WHT_TAXAMT"]);
                }

                GridFooterItem ldFooter;
                // The total label sits in the first footer item of the master table. A grid with
                // no footer item makes this index throw.
                ldFooter = (GridFooterItem)gv_WHT.MasterTableView.GetItems(GridItemType.Footer)[0];
                Label lbtaxamt_tot = (Label)ldFooter.FindControl("lblTaxAmt_tot");
                lbtaxamt_tot.Text = Convert.ToString(ldtaxamt_tot);
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }

        /// <summary>
        /// Follows the same flow as txtTaxAmt_TextChanged, but for the transaction amount. Each
        /// grid item's txtTaxTrxAmt text goes into WHT_TAXTRAMT of the row whose RowNum is the item
        /// index plus 1. The column total over the whole table goes to lblTrxAmt_tot.
        /// </summary>
        protected void txtTaxTrxAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable WHTTable = (DataTable)ViewState["WHTTable"];
                decimal ldtaxamt_tot;
                ldtaxamt_tot = 0;
                foreach (GridDataItem _item in gv_WHT.MasterTableView.Items)
                {

                    foreach (DataRow dr in WHTTable.Select("RowNum=" + (_item.ItemIndex + 1)))
                    {
                        // The control is looked up inside the row loop, so a grid item with no
                        // matching RowNum skips both the lookup and the write.
                        CustomNumericAmountTxtBox txtTaxTrxAmt = (CustomNumericAmountTxtBox)_item.FindControl("txtTaxTrxAmt");
                        dr["WHT_TAXTRAMT"] = txtTaxTrxAmt.Text;
                        // As in the tax amount handler, only the last edited row is left in the
                        // Modified state.
                        WHTTable.AcceptChanges();
                        dr.SetModified();
                        ViewState["WHTTable"] = WHTTable;
                    }
                }
                foreach (DataRow row in WHTTable.Select())
                {
                    // An empty or DBNull WHT_TAXTRAMT throws here, so the footer keeps its old
                    // total.
                    ldtaxamt_tot += Convert.ToDecimal(row["WHT_TAXTRAMT"]);
                }

                GridFooterItem ldFooter;
                ldFooter = (GridFooterItem)gv_WHT.MasterTableView.GetItems(GridItemType.Footer)[0];
                Label lbtaxamt_tot = (Label)ldFooter.FindControl("lblTrxAmt_tot");
                lbtaxamt_tot.Text = Convert.ToString(ldtaxamt_tot);
            }
            catch (Exception Ex)
            {
                ErrorLogger.AddError(Ex);
                Utilities.SetMessage(lblMessage, Ex.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
            }
        }
    }
}
