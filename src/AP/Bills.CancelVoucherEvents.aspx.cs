/*
 * Cancels a voucher by first checking that removing its amounts leaves no restricted account with
 * a balance on the wrong side. If the check passes, it copies the voucher's master and detail rows
 * into deleted-voucher records, deletes the details and updates the master, all inside one
 * TransactionScope so the copy and the removal commit or roll back together. The remaining
 * handlers serve the bill entry page. They keep the ViewState tables "CurrentTable" and
 * "ReferenceTable" in step with edits made in the gv_Cheque and gv_Vch grids, fill the row
 * dropdowns and attach row events as grid items are built, and copy the chosen aging date into
 * txtAging. Every failure is logged through ErrorLogger and shown in lblError rather than
 * rethrown.
 */
using GG = GLDataLayer;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using System.Transactions;
using GL.Classes;
using iSherp_Core;
using iSherp_Core.GL;
using System.Drawing;
using GL.Setup;
using GLSetup.RptSetup;
using GL.Report;
using alroRex.UserControls.CheckLists;
using iSherp_Core.GL.Reports;
using iSherp_Core.GL.Processes;
using iSherp_Core.Schema_Classes;
using System.Globalization;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        /// <summary>
        /// Returns 1 only when DeleteAllVoucherDetails reported a positive count, and 0 otherwise.
        /// That covers a blocked check, any exception, and a zero count from the detail delete. The
        /// master update result does not change the return value.
        /// </summary>
        private int f_CancelVoucher(string gs_CompanyCode, string gs_CurrentYear, int gs_CurrentPeriod, string ls_ChqVchrType,
                                                                     string ls_VchrNo, string v, string ls_BankCode, decimal ld_ChqSrNo)
        {
            // FOR VOUCHER DELETE AND CANCEL.....
            int lc_DelResult = 0, lc_DelResult1 = 0;
            // Declared outside the try so the finally block can dispose it whether the work
            // finished, threw, or never opened a transaction.
            TransactionScope lts_Scope = null;
            try
            {
                // An empty preference value is normalised to "0".
                string lc_PrefValueVdel = _RAA.GetReplacePreferences("VDEL", "0000000100");
                if (string.IsNullOrEmpty(lc_PrefValueVdel) || lc_PrefValueVdel == "")
                {
                    lc_PrefValueVdel = "0";
                }
                // The balance check runs before any transaction is opened, so a refusal touches no
                // data. Any value other than "0" is the message to show.
                string lc_Chk = f_CheckDeleteVoucher(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                if (lc_Chk == "0")
                {
                    // Opening the scope here puts every archive insert, the detail delete and the
                    // master update in one transaction. If an exception leaves the try before
                    // Complete, the dispose in finally rolls all of them back.
                    lts_Scope = new TransactionScope();
                    string lc_VchrFinInfor_Cancel = vchr.GetVchFinInforCancel(ls_ChqVchrType);
                    decimal ld_SerialCancel = 0;
                    if (string.IsNullOrEmpty(lc_VchrFinInfor_Cancel) || lc_VchrFinInfor_Cancel == "")
                    {
                        lc_VchrFinInfor_Cancel = "0";
                    }
                    // Only when the cancel-info flag is "1" is the stored maximum serial looked
                    // up. Otherwise the serial starts at 0 and becomes 1 below.
                    if (lc_VchrFinInfor_Cancel == "1")
                    {
                        ld_SerialCancel = vchr.GetMaxSerialNoForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod);
                    }
                    // For example, a maximum of 2 gives serial 3, and a flag of "0" gives serial
                    // 1. This one value is stamped on the master archive row and on every detail
                    // archive row of this cancellation.
                    ld_SerialCancel = ld_SerialCancel + 1;
                    // Master and detail are both read before anything is deleted, because they are
                    // the source for the archive rows written next.
                    DataSet lds_DelVchrMaster = (DataSet)vchr.GetVoucherMasterForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                    DataSet lds_DeVchrDetail = (DataSet)vchr.GetVoucherDetailForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                    // Only the first master row is copied. Convert.ToInt32, ToDateTime and
                    // ToDecimal throw on DBNull, while ToString turns DBNull into an empty string.
                    // A null in any converted column therefore aborts the cancel through the
                    // catch, and the transaction rolls back.
                    if (lds_DelVchrMaster.Tables[0].Rows.Count > 0)
                    {
                        IEnvelope _iEnvelope = new Envelope();
                        int ln_MasRslt = 0;
                        GG.iSherpDbContext.GetSchemaObject("GL_DELVCHRMST");
                        GL_DELVCHRMST glDSV = new GL_DELVCHRMST();
                        glDSV.DVM_CO_CODE = lds_DelVchrMaster.Tables[0].Rows[0]["VM_CO_CODE"].ToString();
                        glDSV.DVM_VCHR_TYPE = lds_DelVchrMaster.Tables[0].Rows[0]["VM_VCHR_TYPE"].ToString();
                        glDSV.DVM_YEAR = lds_DelVchrMaster.Tables[0].Rows[0]["VM_YEAR"].ToString();
                        glDSV.DVM_PER = Convert.ToInt32(lds_DelVchrMaster.Tables[0].Rows[0]["VM_PER"]);
                        glDSV.DVM_NO = lds_DelVchrMaster.Tables[0].Rows[0]["VM_NO"].ToString();
                        glDSV.DVM_DT = Convert.ToDateTime(lds_DelVchrMaster.Tables[0].Rows[0]["VM_DT"]);
                        glDSV.DVM_DT_HIJ = lds_DelVchrMaster.Tables[0].Rows[0]["VM_DT_HIJ"].ToString();
                        glDSV.DVM_DESC = lds_DelVchrMaster.Tables[0].Rows[0]["VM_DESC"].ToString();
                        glDSV.DVM_DESC_ARB = lds_DelVchrMaster.Tables[0].Rows[0]["VM_DESC_ARB"].ToString();
                        glDSV.DVM_ACCRU_TAG = lds_DelVchrMaster.Tables[0].Rows[0]["VM_ACCRU_TAG"].ToString();
                        glDSV.DVM_PST_TAG = lds_DelVchrMaster.Tables[0].Rows[0]["VM_PST_TAG"].ToString();
                        glDSV.DVM_DELETED = lds_DelVchrMaster.Tables[0].Rows[0]["VM_DELETED"].ToString();
                        glDSV.DVM_CREATEDBY = lds_DelVchrMaster.Tables[0].Rows[0]["VM_CREATEDBY"].ToString();
                        glDSV.DVM_MODIFIEDBY = lds_DelVchrMaster.Tables[0].Rows[0]["VM_MODIFIEDBY"].ToString();
                        glDSV.DVM_CREATEDWHEN = Convert.ToDateTime(lds_DelVchrMaster.Tables[0].Rows[0]["VM_CREATEDWHEN"]);
                        glDSV.DVM_MODIFIEDWHEN = Convert.ToDateTime(lds_DelVchrMaster.Tables[0].Rows[0]["VM_MODIFIEDWHEN"]);
                        glDSV.DVM_VERIFIED = lds_DelVchrMaster.Tables[0].Rows[0]["VM_VERIFIED"].ToString();
                        glDSV.DVM_DUALCURR_TAG = lds_DelVchrMaster.Tables[0].Rows[0]["VM_DUALCURR_TAG"].ToString();
                        glDSV.DVM_TRANSFERTAG = lds_DelVchrMaster.Tables[0].Rows[0]["VM_TRANSFERTAG"].ToString();
                        glDSV.DVM_SITE_CODE = lds_DelVchrMaster.Tables[0].Rows[0]["VM_SITE_CODE"].ToString();
                        glDSV.DVM_PACKET_RECVD = Convert.ToDecimal(lds_DelVchrMaster.Tables[0].Rows[0]["VM_PACKET_RECVD"]);
                        glDSV.DVM_PACKET_SENT = Convert.ToDecimal(lds_DelVchrMaster.Tables[0].Rows[0]["VM_PACKET_SENT"]);
                        glDSV.DVM_VERLVL_HIST = lds_DelVchrMaster.Tables[0].Rows[0]["VM_VERLVL_HIST"].ToString();
                        glDSV.DVM_VERUSR_HIST = lds_DelVchrMaster.Tables[0].Rows[0]["VM_VERUSR_HIST"].ToString();
                        glDSV.DVM_CREDIT_PER = Convert.ToDecimal(lds_DelVchrMaster.Tables[0].Rows[0]["VM_CREDIT_PER"]);
                        glDSV.DVM_POSTDCHQ = lds_DelVchrMaster.Tables[0].Rows[0]["VM_POSTDCHQ"].ToString();
                        glDSV.DVM_SERNO = ld_SerialCancel;
                        _iEnvelope.SetMaster(glDSV); ;
                        ln_MasRslt = vchr.InsertDelVchMaster(_iEnvelope);
                        // A non-positive insert result is turned into an exception. This skips the
                        // delete, the master update and Complete, so nothing is committed.
                        if (ln_MasRslt <= 0) throw new Exception("Deleted voucher master could not be saved.");
                    }
                    if (lds_DeVchrDetail.Tables[0].Rows.Count > 0)
                    {
                        IEnvelope _iEnvelope = new Envelope();
                        int ln_DelResult = 0;
                        GG.iSherpDbContext.GetSchemaObject("GL_DELVCHRDTL");
                        // The same entity and envelope are reused for every detail row. Each pass
                        // reassigns the fields and calls SetMaster again before inserting.
                        GL_DELVCHRDTL glDSV = new GL_DELVCHRDTL();
                        // Select() with no filter returns every row of the detail table.
                        foreach (DataRow r in lds_DeVchrDetail.Tables[0].Select())
                        {
                            glDSV.DVD_CO_CODE = r["VD_CO_CODE"].ToString();
                            glDSV.DVD_VCHR_TYPE = r["VD_VCHR_TYPE"].ToString();
                            glDSV.DVD_YEAR = r["VD_YEAR"].ToString();
                            glDSV.DVD_VCHR_PER = Convert.ToInt32(r["VD_VCHR_PER"]);
                            glDSV.DVD_VCHR_NO = r["VD_VCHR_NO"].ToString();
                            glDSV.DVD_TRANS_NO = Convert.ToDecimal(r["VD_TRANS_NO"]);
                            glDSV.DVD_ACC_CODE = r["VD_ACC_CODE"].ToString();
                            glDSV.DVD_DT_HIJ = r["VD_DT_HIJ"].ToString();
                            glDSV.DVD_DESC = r["VD_DESC"].ToString();
                            glDSV.DVD_DESC_ARB = r["VD_DESC_ARB"].ToString();
                            glDSV.DVD_DR_AMT = Convert.ToDecimal(r["VD_DR_AMT"]);
                            glDSV.DVD_CR_AMT = Convert.ToDecimal(r["VD_CR_AMT"]);
                            glDSV.DVD_REF = r["VD_REF"].ToString();
                            glDSV.DVD_AMT_SETOFF = Convert.ToDecimal(r["VD_AMT_SETOFF"]);
                            glDSV.DVD_RECON_TAG = r["VD_RECON_TAG"].ToString();
                            glDSV.DVD_RECON_DT_HIJ = r["VD_RECON_DT_HIJ"].ToString();
                            glDSV.DVD_PST_TAG = r["VD_PST_TAG"].ToString();
                            glDSV.DVD_BANK_STNO = r["VD_BANK_STNO"].ToString();
                            glDSV.DVD_COSTCNTR_CODE = r["VD_COSTCNTR_CODE"].ToString();
                            glDSV.DVD_QUANTITY = Convert.ToDecimal(r["VD_QUANTITY"]);
                            glDSV.DVD_PARTY_CODE = r["VD_PARTY_CODE"].ToString();
                            glDSV.DVD_CREATEDBY = r["VD_CREATEDBY"].ToString();
                            glDSV.DVD_MODIFIEDBY = r["VD_MODIFIEDBY"].ToString();
                            glDSV.DVD_CREATEDWHEN = Convert.ToDateTime(r["VD_CREATEDWHEN"]);
                            glDSV.DVD_MODIFIEDWHEN = Convert.ToDateTime(r["VD_MODIFIEDWHEN"]);
                            glDSV.DVD_DT = Convert.ToDateTime(r["VD_DT"]);
                            // A line without a reconciliation date is archived without one.
                            glDSV.DVD_RECON_DT = r["VD_RECON_DT"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(r["VD_RECON_DT"]);
                            glDSV.DVD_VERIFIED = r["VD_VERIFIED"].ToString();
                            glDSV.DVD_CURR_CODE = r["VD_CURR_CODE"].ToString();
                            glDSV.DVD_EXCH_RATE = Convert.ToDecimal(r["VD_EXCH_RATE"]);
                            glDSV.DVD_FCTRANS_TAG = r["VD_FCTRANS_TAG"].ToString();
                            glDSV.DVD_DR_REPCURR1 = Convert.ToDecimal(r["VD_DR_REPCURR1"]);
                            glDSV.DVD_CR_REPCURR1 = Convert.ToDecimal(r["VD_CR_REPCURR1"]);
                            glDSV.DVD_DR_REPCURR2 = Convert.ToDecimal(r["VD_DR_REPCURR2"]);
                            glDSV.DVD_CR_REPCURR2 = Convert.ToDecimal(r["VD_CR_REPCURR2"]);
                            glDSV.DVD_DR_REPCURR3 = Convert.ToDecimal(r["VD_DR_REPCURR3"]);
                            glDSV.DVD_CR_REPCURR3 = Convert.ToDecimal(r["VD_CR_REPCURR3"]);
                            glDSV.DVD_DR_REPCURR4 = Convert.ToDecimal(r["VD_DR_REPCURR4"]);
                            glDSV.DVD_CR_REPCURR4 = Convert.ToDecimal(r["VD_CR_REPCURR4"]);
                            glDSV.DVD_DR_REPCURR5 = Convert.ToDecimal(r["VD_DR_REPCURR5"]);
                            glDSV.DVD_CR_REPCURR5 = Convert.ToDecimal(r["VD_CR_REPCURR5"]);
                            glDSV.DVD_REF1 = r["VD_REF1"].ToString();
                            glDSV.DVD_REF2 = r["VD_REF2"].ToString();
                            glDSV.DVD_REF3 = r["VD_REF3"].ToString();
                            glDSV.DVD_SITE_CODE = r["VD_SITE_CODE"].ToString();
                            glDSV.DVD_PACKET_RECVD = Convert.ToDecimal(r["VD_PACKET_RECVD"]);
                            glDSV.DVD_PACKET_SENT = Convert.ToDecimal(r["VD_PACKET_SENT"]);
                            glDSV.DVD_ANALYSIS1 = r["VD_ANALYSIS1"].ToString();
                            glDSV.DVD_ANALYSIS2 = r["VD_ANALYSIS2"].ToString();
                            glDSV.DVD_ANALYSIS3 = r["VD_ANALYSIS3"].ToString();
                            glDSV.DVD_ANALYSIS4 = r["VD_ANALYSIS4"].ToString();
                            glDSV.DVD_ANALYSIS5 = r["VD_ANALYSIS5"].ToString();
                            glDSV.DVD_CUSTSUPP_CODE = r["VD_CUSTSUPP_CODE"].ToString();
                            glDSV.DVD_CUSTSUPP_TYPE = r["VD_CUSTSUPP_TYPE"].ToString();
                            glDSV.DVD_REF_11 = r["VD_REF_11"].ToString();
                            glDSV.DVD_REF_12 = r["VD_REF_12"].ToString();
                            glDSV.DVD_REF_13 = r["VD_REF_13"].ToString();
                            glDSV.DVD_REF_14 = Convert.ToDecimal(r["VD_REF_14"]);
                            glDSV.DVD_SERNO = ld_SerialCancel;
                            _iEnvelope.SetMaster(glDSV); ;
                            ln_DelResult = vchr.InsertDelVchDetail(_iEnvelope);
                            // The first detail row that fails to insert aborts the loop and,
                            // through the catch, rolls back the master archive row already
                            // inserted.
                            if (ln_DelResult <= 0) throw new Exception("Deleted voucher detail could not be saved.");
                        }
                    }
                    // Details are deleted only after all of them have been archived. This count
                    // alone decides the method's return value.
                    lc_DelResult = vchr.DeleteAllVoucherDetails(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                    lc_DelResult1 = vchr.UpdateVchrMasterForCancel(gs_CompanyCode, gs_CurrentYear, gs_CurrentPeriod, ls_ChqVchrType, ls_VchrNo);
                    // Complete marks the scope to commit, and the commit takes effect on Dispose.
                    // The finally block disposes the scope again after this.
                    lts_Scope.Complete();
                    lts_Scope.Dispose();
                }
                else
                {
                    // The check refused, so its message is shown with the error image.
                    // lc_DelResult stays 0 and the method returns 0.
                    lblError.Visible = true;
                    lblError.Text = lc_Chk;
                    imgerror.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Reached when a read, conversion or insert fails. The message is shown, the
                // result is forced to 0, and the uncompleted scope is rolled back by the dispose
                // in finally.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
                lc_DelResult = 0;
            }
            finally
            {
                if (lts_Scope != null) lts_Scope.Dispose();
            }
            if (lc_DelResult > 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns "0" to allow the cancel, or a message naming the blocking reason. Any exception
        /// is logged and shown, and its message is returned so the cancel stops.
        /// </summary>
        private string f_CheckDeleteVoucher(string gs_CompanyCode, string ls_ChqVchrType, string ls_VchrNo, string gs_CurrentYear, int gs_CurrentPeriod)
        {
            try
            {
                // Each returned row carries an account code, the account's nature, its
                // CA_ISNEGATIVE flag and the voucher's DEBIT and CREDIT amounts on that account.
                DataSet lds = (DataSet)vchr.GetAccSumForCancel(gs_CompanyCode, ls_ChqVchrType, ls_VchrNo, gs_CurrentYear, gs_CurrentPeriod).GetMaster();
                if (lds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow r in lds.Tables[0].Select())
                    {
                        string AccCode = r["VD_ACC_CODE"].ToString();
                        string ls_CAnature = r["CA_NATURE"].ToString();
                        string ls_CAIsNeg = r["CA_ISNEGATIVE"].ToString();
                        decimal ln_DRAmt = Convert.ToDecimal(r["DEBIT"]);
                        decimal ln_CrAmt = Convert.ToDecimal(r["CREDIT"]);
                        // Only accounts whose CA_ISNEGATIVE is "0" are tested. Rows with any other
                        // value pass without a limit lookup.
                        if (ls_CAIsNeg == "0")
                        {
                            // Only the first row of the limit result is read. An empty result
                            // throws, and the catch below returns that message, which blocks the
                            // cancel.
                            DataSet lds1 = (DataSet)vchr.GetCreDebForCancel(gs_CompanyCode, AccCode).GetMaster();
                            decimal DR = Convert.ToDecimal(lds1.Tables[0].Rows[0]["DR_LIMIT"]);
                            decimal CR = Convert.ToDecimal(lds1.Tables[0].Rows[0]["CR_LIMIT"]);
                            // Each limit is replaced by its absolute difference from the voucher
                            // amount, so both DR and CR are non-negative afterward. For example,
                            // DR_LIMIT 500 with a debit of 200 gives 300, and DR_LIMIT 100 with a
                            // debit of 250 gives 150.
                            if (DR > ln_DRAmt)
                            {
                                DR = DR - ln_DRAmt;
                            }
                            else
                            {
                                DR = ln_DRAmt - DR;
                            }
                            if (CR > ln_CrAmt)
                            {
                                CR = CR - ln_CrAmt;
                            }
                            else
                            {
                                CR = ln_CrAmt - CR;
                            }
                            // Nets the two values, leaving at most one side non-zero. For example,
                            // DR 300 and CR 120 become DR 180 and CR 0, and the next two tests
                            // then do nothing. Equal values such as 75 and 75 both become 0 in the
                            // third test.
                            if (DR > CR)
                            {
                                DR = DR - CR;
                                CR = 0;
                            }
                            if (DR < CR)
                            {
                                CR = CR - DR;
                                DR = 0;
                            }
                            if (DR == CR)
                            {
                                DR = 0;
                                CR = 0;
                            }
                            // For natures "1" and "4", a leftover credit blocks the cancel.
                            // Because DR and CR are non-negative here, the DR < 0 test does not
                            // fire. For example, DR 0 with CR 50 blocks, and DR 180 with CR 0
                            // passes.
                            if ((ls_CAnature == "1") || (ls_CAnature == "4"))
                            {
                                if ((DR < 0) || (CR > 0))
                                {
                                    // The first blocking account ends the loop. Later rows are not
                                    // examined.
                                    return "By deleting this voucher one of the account balance will become negative, therefore you cannot proceed!";
                                }
                            }
                            else if ((ls_CAnature == "3") || (ls_CAnature == "2") || (ls_CAnature == "5"))
                            {
                                if ((CR < 0) || (DR > 0))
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
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
                // Returning the exception message rather than "0" makes the caller treat any
                // failure here as a refusal.
                return ex.Message;
            }
            // Returns "0" when no account blocked the cancel, including when the sum query
            // returned no rows.
            return "0";
        }

        /// <summary>
        /// Returns from the entry panel to the list panel and rebinds the list grid so it shows
        /// current data.
        /// </summary>
        private void TopClose_Click(object sender, EventArgs e)
        {
            pnlNew.Visible = false;
            pnlList.Visible = true;
            ReBindGridList();
        }

        protected void rdStrip_TabClick(object sender, RadTabStripEventArgs e)
        {

        }

        /// <summary>
        /// Clears the previous error text. If no item is selected, reading SelectedItem.Text throws
        /// and the catch reports it.
        /// </summary>
        protected void ddlVchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string file_path;
            try
            {
                lblError.Text = string.Empty;
                file_path = ddlVchType.SelectedItem.Text;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        protected void txtDebitAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                decimal Dr_Total = 0; 
                // The edited box's NamingContainer is its grid row, which gives the row's
                // ItemIndex. The box is then looked up again in that same row.
                int index = ((GridDataItem)((UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)sender).NamingContainer).ItemIndex;
                UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtDebitAmt = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)gv_Cheque.Items[index].FindControl("txtDebitAmt");
                // The test depends only on the edited row's text, yet it is applied to every row.
                // A non-empty debit disables the credit box on all rows, and an empty one enables
                // them all.
                foreach (GridDataItem item in this.gv_Cheque.MasterTableView.Items)
                {
                    if (!string.IsNullOrEmpty(txtDebitAmt.Text))
                    {
                        UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtCrdit = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)item.FindControl("txtCreditAmt");
                        txtCrdit.Enabled = false;
                    }
                    else
                    {
                        UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtCrdit1 = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)item.FindControl("txtCreditAmt");
                        txtCrdit1.Enabled = true;
                    }
                }
                // Both branches yield ItemIndex + 1, the 1-based row number held in lblRowNumber.
                // For example, the third row has ItemIndex 2 and matches lblRowNumber=3.
                if (index == 0)
                {
                    index = 1;
                }
                else
                {
                    index = index + 1;
                }
                // AcceptChanges followed by SetModified leaves the edited row in the Modified
                // state. The table is written back to ViewState so the edit survives the next
                // postback.
                foreach (DataRow dr in dt.Select("lblRowNumber="+index))
                {
                    dr["DEBIT"] = txtDebitAmt.Text;
                    dt.AcceptChanges();
                    dr.SetModified();
                    ViewState["CurrentTable"] = dt;
                }
                // The footer total is recomputed from every row of the ViewState table, not from
                // the grid boxes. A DEBIT value that won't convert to decimal stops the total and
                // is reported through lblError.
                foreach (DataRow item in dt.Select())
                {
                    Dr_Total = Dr_Total + Convert.ToDecimal(item["DEBIT"]);
                }
                // Assumes the grid renders a footer. Without one, indexing the empty footer list
                // throws and the error is shown.
                GridFooterItem footerItem = gv_Cheque.MasterTableView.GetItems(GridItemType.Footer)[0] as GridFooterItem;
                Label lblDebitTot = (Label)footerItem.FindControl("lblDebit_tot");
                lblDebitTot.Text = Convert.ToString(Dr_Total);
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        protected void ddlCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the rate type "1" is passed through unchanged. Any other value, including
                // an empty one, is bound as type "2".
                string lc_ExchRate = vchr.GetExchangeRateType();
                if (lc_ExchRate == "1")
                {
                    BindExchangeRateTab(lc_ExchRate, _RptCurr);
                }
                else
                {
                    BindExchangeRateTab("2", _RptCurr);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Rebinds the document grid for the newly selected document type. No error handling is
        /// done here.
        /// </summary>
        protected void DocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lc_DocType = ddlDocType.SelectedValue;
            BindGridDocTypeWise(lc_DocType);
        }

        /// <summary>
        /// Values "0", "1" and "2" copy the date from dtDate, rdSuppDate or rdDeliveryDt into
        /// txtAging. Any other value shows a fixed placeholder. An unset picker's SelectedDate is
        /// null and yields an empty string.
        /// </summary>
        protected void ddlAging_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (ddlAging.SelectedValue == "0")
            {
                txtAging.Text = dtDate.SelectedDate.ToString();
            }
            else if (ddlAging.SelectedValue == "1")
            {
                txtAging.Text = rdSuppDate.SelectedDate.ToString();
            }
            else if (ddlAging.SelectedValue == "2")
            {
                txtAging.Text = rdDeliveryDt.SelectedDate.ToString();
            }
            else
            {
                txtAging.Text = "00-00-0000";
            }
        }

        /// <summary>
        /// This handler and the next two refresh txtAging only when their own picker is the source
        /// chosen in ddlAging, so changing an unselected date leaves the aging date alone.
        /// </summary>
        protected void dtDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            if (ddlAging.SelectedValue == "0")
            {
                txtAging.Text = dtDate.SelectedDate.ToString();
            }
        }

        protected void rdSuppDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            if (ddlAging.SelectedValue == "1")
            {
                txtAging.Text = rdSuppDate.SelectedDate.ToString();
            }
        }

        protected void rdDeliveryDt_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            if (ddlAging.SelectedValue == "2")
            {
                txtAging.Text = rdDeliveryDt.SelectedDate.ToString();
            }
        }

        /// <summary>
        /// Looks up the document for the selected level text, the fixed category id and the
        /// company. It selects that document in ddlDocType and binds the grid for it, as a manual
        /// type change would.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            var lc_doctype = ddlLevel.SelectedItem.Text;
            decimal Id_No = 195;
            var doc_name = bil.GetCategoryWiseDocument(Id_No, lc_doctype, this.company);
            ddlDocType.SelectedValue = doc_name;
            BindGridDocTypeWise(doc_name);
        }

        /// <summary>
        /// An empty array lets the grid bind with no rows whenever it asks for data. Real rows come
        /// from explicit DataSource and DataBind calls, such as those in the invoice handlers
        /// below.
        /// </summary>
        protected void gv_Vch_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_Vch.DataSource = new string[] { };
        }

        protected void gv_Cheque_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_Cheque.DataSource = new string[] { };
        }

        protected void gv_attach_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            gv_attach.DataSource = new string[] { };
        }

        /// <summary>
        /// Runs once for every item bound, so the level widths are recomputed into the fields and
        /// Session, and both lookups are queried, for each row.
        /// </summary>
        protected void gv_Cheque_ItemDataBound(object sender, GridItemEventArgs e)
        {
            try
            {
                DataTable dt = (DataTable)ViewState["CurrentTable"];
                levelWidth1 = _bl.GetCOALevelsWidth();
                Session["LevelWidth1"] = levelWidth1;
                levelWidth2 = _cst_cntr_bl.GetCOCLevelsWidthCC();
                Session["LevelWidth2"] = levelWidth2;

                if (e.Item is GridDataItem)
                {
                    GridDataItem item = (GridDataItem)e.Item;
                    CostOfCenterCheckList txtCostcentre = (CostOfCenterCheckList)item.FindControl("txtCostCentre");

                    UserControls.CheckLists.ChartOfAccountCheckList txtccc = (UserControls.CheckLists.ChartOfAccountCheckList)item.FindControl("txtAccountCode");
                    UserControls.CheckLists.AnayalistCheckList anayaCC = (UserControls.CheckLists.AnayalistCheckList)item.FindControl("txtAnalysis");
                    UserControls.CheckLists.SubLedgerCheckList txtslcc = (UserControls.CheckLists.SubLedgerCheckList)item.FindControl("txtSLedger");
                    UserControls.CustomDrivedControls.CustomNumericAmountTxtBox txtCreditcc = (UserControls.CustomDrivedControls.CustomNumericAmountTxtBox)item.FindControl("txtCreditAmt");

                    var ddlWhttypecc = item.FindControl("ddl_WHTType") as DropDownList;
                    var ddlPrttypecc = item.FindControl("ddl_PrtType") as DropDownList;

                    DataSet whtType = (DataSet)vchr.GetSupplierWhtType().GetMaster();
                    // The dropdown text is ST_DESC and the value is ST_CODE, since
                    // Columns[...].ToString() yields the column name. The row's stored BD_WHT_TYPE
                    // is selected by matching the grid ItemIndex to the ViewState row at the same
                    // position. A null table, a missing row or an unknown value throws into the
                    // catch.
                    if (whtType.Tables[0] != null && whtType.Tables[0].Rows.Count > 0)
                    {
                        ddlWhttypecc.DataSource = whtType.Tables[0];
                        ddlWhttypecc.DataTextField = whtType.Tables[0].Columns["ST_DESC"].ToString();
                        ddlWhttypecc.DataValueField = whtType.Tables[0].Columns["ST_CODE"].ToString();
                        ddlWhttypecc.DataBind();
                        if (dt.Rows.Count > 0)
                        {
                            ddlWhttypecc.SelectedValue = dt.Rows[item.ItemIndex]["BD_WHT_TYPE"].ToString();

                        }
                    }

                    DataSet lds = (DataSet)(bil.GetRevenueType().GetMaster());
                    // Here CST_CODE is the displayed text and CST_TYPE the value. The row's
                    // BD_PRT_TYPE is restored with the same position match.
                    if (lds.Tables[0] != null && lds.Tables[0].Rows.Count > 0)
                    {
                        ddlPrttypecc.DataSource = lds.Tables[0];
                        ddlPrttypecc.DataTextField = lds.Tables[0].Columns["CST_CODE"].ToString();
                        ddlPrttypecc.DataValueField = lds.Tables[0].Columns["CST_TYPE"].ToString();
                        ddlPrttypecc.DataBind();
                        if (dt.Rows.Count > 0)
                        {
                            ddlPrttypecc.SelectedValue = dt.Rows[item.ItemIndex]["BD_PRT_TYPE"].ToString();

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// ItemCreated also runs when rows are rebuilt from ViewState on postback, so attaching the
        /// setvalue handlers here keeps them wired on every request. A row missing any of these
        /// controls throws here, because this handler has no catch.
        /// </summary>
        protected void gv_Cheque_ItemCreated(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                UserControls.CheckLists.ChartOfAccountCheckList DebitAccount = e.Item.FindControl("txtDebitAccount") as UserControls.CheckLists.ChartOfAccountCheckList;
                DebitAccount.setvalue += new System.EventHandler(txtDebitAccount_TextChanged);

                UserControls.CheckLists.ChartOfAccountCheckList stsp = e.Item.FindControl("txtAccountCodestsp") as UserControls.CheckLists.ChartOfAccountCheckList;
                stsp.setvalue += new System.EventHandler(txtAccountCodestsp_TextChanged);

                UserControls.CheckLists.ChartOfAccountCheckList fac= e.Item.FindControl("txtFrthrAccountCode") as UserControls.CheckLists.ChartOfAccountCheckList;
                fac.setvalue += new System.EventHandler(txtFrthrAccountCode_TextChanged);

                UserControls.CheckLists.ChartOfAccountCheckList adac = e.Item.FindControl("txtAdvAccountCode") as UserControls.CheckLists.ChartOfAccountCheckList;
                adac.setvalue += new System.EventHandler(txtAdvAccountCode_TextChanged);

                UserControls.CheckLists.ChartOfAccountCheckList prtac = e.Item.FindControl("txtprtAccountCode") as UserControls.CheckLists.ChartOfAccountCheckList;
                prtac.setvalue += new System.EventHandler(txtprtAccountCode_TextChanged);

                UserControls.CheckLists.CostOfCenterCheckList cc = e.Item.FindControl("CC_CODE") as UserControls.CheckLists.CostOfCenterCheckList;
                cc.setvalue += new System.EventHandler(CC_CODE_TextChanged);

                UserControls.CheckLists.AnayalistCheckList aca = e.Item.FindControl("ANACR_CODE") as UserControls.CheckLists.AnayalistCheckList;
                aca.setvalue += new System.EventHandler(ANACR_CODE_TextChanged);

                UserControls.CheckLists.SubLedgerCheckList sls = e.Item.FindControl("SL_CODE") as UserControls.CheckLists.SubLedgerCheckList;
                sls.setvalue += new System.EventHandler(SL_CODE_TextChanged);

                UserControls.CheckLists.ProductCheckList pcode = e.Item.FindControl("txtProductCode") as UserControls.CheckLists.ProductCheckList;
                pcode.setvalue += new System.EventHandler(PC_TextChanged);
            }
        }

        /// <summary>
        /// Maps the edited row to ReferenceTable by RowNumber = ItemIndex + 1, stores the invoice
        /// number, saves the table to ViewState and rebinds gv_Vch from it. The class field index
        /// is also overwritten with the row's ItemIndex.
        /// </summary>
        protected void txtInvoiceno_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox txt = (TextBox)sender;
                DataTable dt = (DataTable)ViewState["ReferenceTable"];
                GridEditableItem item = (GridEditableItem)txt.NamingContainer;
                index = item.ItemIndex;
                foreach (DataRow dr in dt.Select("RowNumber=" + (index + 1)))
                {
                    dr["CAD_INVOICE_NO"] = txt.Text;
                    dt.AcceptChanges();
                    dr.SetModified();
                    ViewState["ReferenceTable"] = dt;
                    this.gv_Vch.DataSource = dt;
                    this.gv_Vch.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Same flow as the invoice-number handler, storing the picked date in CAD_INVOICE_DT. The
        /// grid is rebound inside the loop, once for each row that matches the row number.
        /// </summary>
        protected void RadInvDate_SelectedDateChanged(object sender, Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs e)
        {
            try
            {
                RadDatePicker PurchaseDate = (RadDatePicker)sender;
                DataTable dt = (DataTable)ViewState["ReferenceTable"];
                GridEditableItem item = (GridEditableItem)PurchaseDate.NamingContainer;
                index = item.ItemIndex;
                foreach (DataRow dr in dt.Select("RowNumber=" + (index + 1)))
                {
                    dr["CAD_INVOICE_DT"] = PurchaseDate.SelectedDate;
                    dt.AcceptChanges();
                    dr.SetModified();
                    ViewState["ReferenceTable"] = dt;
                    gv_Vch.DataSource = dt;
                    gv_Vch.DataBind();
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = Color.Red;
                lblError.Text = ex.Message;
            }
        }
    }
}
