/*
 * Event handlers for the voucher detail grid respond when a user edits a debit or credit amount in
 * the second or third reporting-currency column of one row. Each handler reloads the form's
 * DataSet from view state. When the typed amount is positive, it zeroes and disables the
 * opposite-side box, then finds the matching GL_VCHRDETAIL row by the row's transaction number. It
 * asks the voucher engine whether that account is protected for the voucher type, which can raise
 * an alert or a confirmation dialog and may reset the amount to zero before it is stored. The
 * handler then may recompute the row's exchange rate and refreshes the debit, credit and
 * difference totals for the edited currency.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GLSetup;
using alroRex.UserControls.CustomDrivedControls;
using System.Text.RegularExpressions;
using Telerik.Web.UI;
using System.Data.SqlClient;
using System.Transactions;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using iSherp_Core;
using iSherp_Core.GL;
using UIFramework;

namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        /// <summary>
        /// Handles a change to the credit amount in the second reporting currency. The final box
        /// value is stored in VD_CR_REPCURR2, and the page totals are recalculated over every
        /// detail row of that currency.
        /// </summary>
        protected void TXT_VD_CR_AMT2_TextChanged(object sender, EventArgs e)
        {
            // The DataSet is read back from view state on each postback into _dsData, a field that
            // all three handlers here overwrite in the same way.
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            decimal txtchecker = decimal.Zero, diff = decimal.Zero, diff2 = decimal.Zero;

            RadNumericTextBox txtbxclicked = (RadNumericTextBox)sender;

            // A cleared box is treated as zero, so the Convert.ToDecimal call below does not throw
            // a FormatException on an empty string.
            if (string.IsNullOrWhiteSpace(txtbxclicked.Text))
            {
                txtbxclicked.Text = "0.00";
            }

            // Inside a GridView template the NamingContainer is the GridViewRow, so rw and grdrow
            // are the same row and every FindControl lookup below stays within the edited line.
            GridViewRow rw = (GridViewRow)txtbxclicked.NamingContainer;
            GridViewRow grdrow = (GridViewRow)txtbxclicked.NamingContainer; //for enabling & disabling
            Label lblno = (Label)rw.FindControl("lblno");

            // txtchecker keeps the amount as typed. Later resets of the box to "0" by the
            // protection checks do not change it, so a blocked positive credit still clears the
            // debit side of the row.
            txtchecker = Convert.ToDecimal(txtbxclicked.Text);
            // A positive credit makes the row credit-only by disabling and clearing the row's
            // debit box. Every pass of the loop looks up the control in grdrow, so only the edited
            // row is touched; a zero credit leaves the debit box as it was.
            if (txtchecker > 0)
            {
                for (int i = 0; i < glVchDetail.Rows.Count; i++)
                {
                    RadNumericTextBox txtDebitAmt = (RadNumericTextBox)grdrow.FindControl("TXT_VD_DR_AMT2");
                    txtDebitAmt.Enabled = false;
                    txtDebitAmt.Text = "0.00";
                }
            }

            Label lblTransNo = (Label)grdrow.FindControl("lblno");
            string str = lblTransNo.Text;
            // The filter is cleared and then narrowed to the row whose VD_TRANS_NO equals the row
            // label, so DefaultView[0] below is the edited detail row. If nothing matches, the
            // protection check, the store and the rate update are skipped and only the totals are
            // refreshed.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + str + "'";
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                IDBVoucherEntry oDBEngine = new VoucherEntry();
                try
                {
                    // Any character that is not a word character is removed before the lookup, so
                    // "10-200.5" becomes "102005". The cleaned code is passed twice, together with
                    // the company code and the voucher type taken from Txt_VouchType.
                    string AccountCode = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), "[^\\w\\d]", "");
                    _envelope = oDBEngine.GetProtecAccounts(UXUtilities.CompanyCode, AccountCode, AccountCode, Txt_VouchType.Text.ToString());
                    _InitialisationValue = (DataSet)_envelope.GetMaster();
                    // No table, or an empty GL_PROTECACC result, means no protection rule applies
                    // and the typed amount is kept.
                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            // With pa_protec_on 2 (credit), level 1 blocks the entry: an alert is
                            // shown and the box is reset to 0. Any other level only asks for
                            // confirmation and keeps the typed amount.
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != System.DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 2)
                            {
                                // JavaScriptStringEncode escapes quotes and backslashes in the
                                // account code, so the message can sit safely inside the
                                // single-quoted script argument built below.
                                string Text = HttpUtility.JavaScriptStringEncode("Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for credit entry.");

                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1)
                                {
                                    // The fourth argument is false, so the script tags must be
                                    // written into the string itself. The confirm call in the else
                                    // branch has no tags and passes true so they are added.
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + Text + "');</script>", false);
                                    // Because the box is reset here, zero rather than the typed
                                    // amount is written to VD_CR_REPCURR2 a few lines later.
                                    txtbxclicked.Text = "0";
                                }
                                else
                                {
                                    // The confirmation is only shown in the browser after this
                                    // response. The typed amount is stored in this same request
                                    // whatever the user answers.
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "OpenConfirmDialog('" + Text + "');", true);
                                    if (AccProtected2.Text == "1")
                                    {
                                    }
                                }
                            }
                            else if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != System.DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3)
                            {
                                string Text = HttpUtility.JavaScriptStringEncode("Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.");

                                // Mode 3 is also checked for this credit box. Level 2 only
                                // prompts, while any other level alerts, writes "0" into the row's
                                // twelfth cell (index 11) and resets the box.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + Text + "');</script>", false);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + Text + "');</script>", false);
                                    grdrow.Cells[11].Text = "0";
                                    txtbxclicked.Text = "0";
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // There is no catch, so a failure in the protection lookup propagates to the
                    // page once these references are dropped; _envelope keeps the last value it
                    // was given.
                    oDBEngine = null;
                    _InitialisationValue = null;
                }

                // The box text is assigned as a string and converted by the DataRow to the
                // column's type. Whatever the box holds after the protection checks, typed amount
                // or reset zero, is what gets stored.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR2"] = (!string.IsNullOrWhiteSpace(txtbxclicked.Text) ? txtbxclicked.Text.ToString() : "0");
                // Mirrors the UI rule in the data: a positive credit zeroes the row's debit in the
                // same currency, while a zero credit leaves an existing debit untouched.
                if (txtchecker > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR2"] = "0";

                // baseRate values 1 and 2 run the same recalculation. Any other value, including a
                // missing entry that converts to 0, leaves exchrate_curr2 and its box unchanged.
                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    // The rate is recomputed only when it is already positive and the base credit
                    // is positive, which also prevents a division by zero. Example: exchrate_curr2
                    // 0.5, VD_CR_AMT 200 and a typed 110 give 110 / 200 = 0.55.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]) > decimal.Zero && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) > decimal.Zero)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR2"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]);

                    // The rate box in the same row is refreshed from the data row even when the
                    // rate was not recomputed, so it always mirrors the stored value in this
                    // branch.
                    RadNumericTextBox txtDebitAmt3 = (RadNumericTextBox)grdrow.FindControl("TXT_exchrate_curr2");
                    txtDebitAmt3.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"].ToString();
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]) > decimal.Zero && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) > decimal.Zero)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR2"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]);

                    RadNumericTextBox txtDebitAmt3 = (RadNumericTextBox)grdrow.FindControl("TXT_exchrate_curr2");
                    txtDebitAmt3.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"].ToString();
                }

            }

            // AcceptChanges commits the edits. Afterwards every row reports an Unchanged RowState
            // instead of Modified or Added.
            _dsData.AcceptChanges();
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // Compute sums the whole table regardless of the view's filter, so every detail row of
            // the voucher is counted.
            object sumDr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR2)", String.Empty);
            object sumCr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR2)", String.Empty);
            // SUM over no rows or over only null values returns DBNull, which is treated as zero.
            // Example: debits 150 and credits 110 show a difference of 40. A voucher with more
            // credit than debit shows a negative difference.
            diff = sumDr == DBNull.Value ? 0 : Convert.ToDecimal(sumDr);
            diff2 = sumCr == DBNull.Value ? 0 : Convert.ToDecimal(sumCr);
            txtQtyDr.Text = diff.ToString();
            txtQtyCr.Text = diff2.ToString();
            txtQtyDiff.Text = (Convert.ToDecimal(diff) - Convert.ToDecimal(diff2)).ToString();
        }

        /// <summary>
        /// Handles a change to the debit amount in the third reporting currency. It follows the
        /// same steps as the credit handlers, but it writes VD_DR_REPCURR3 and derives the rate
        /// from VD_DR_AMT.
        /// </summary>
        protected void TXT_VD_DR_AMT3_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            decimal txtchecker = decimal.Zero, diff = decimal.Zero, diff2 = decimal.Zero;

            RadNumericTextBox txtbxclicked = (RadNumericTextBox)sender;

            if (string.IsNullOrWhiteSpace(txtbxclicked.Text))
            {
                txtbxclicked.Text = "0.00";
            }

            GridViewRow rw = (GridViewRow)txtbxclicked.NamingContainer;
            GridViewRow grdrow = (GridViewRow)txtbxclicked.NamingContainer; //for enabling & disabling
            Label lblno = (Label)rw.FindControl("lblno");

            // The typed value is captured before any protection reset, so a positive debit always
            // disables and clears the credit box of the same row.
            txtchecker = Convert.ToDecimal(txtbxclicked.Text);
            if (txtchecker > 0)
            {
                for (int i = 0; i < glVchDetail.Rows.Count; i++)
                {
                    RadNumericTextBox txtDebitAmt = (RadNumericTextBox)grdrow.FindControl("TXT_VD_CR_AMT3");
                    txtDebitAmt.Enabled = false;
                    txtDebitAmt.Text = "0.00";
                }
            }

            // The row label supplies the transaction number that selects the matching detail row.
            Label lblTransNo = (Label)grdrow.FindControl("lblno");
            string str = lblTransNo.Text;

            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + str + "'";
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                IDBVoucherEntry oDBEngine = new VoucherEntry();
                try
                {
                    // The account code is cleaned of non-word characters before the protection
                    // lookup, exactly as in the other handlers.
                    string AccountCode = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), "[^\\w\\d]", "");
                    _envelope = oDBEngine.GetProtecAccounts(UXUtilities.CompanyCode, AccountCode, AccountCode, Txt_VouchType.Text.ToString());
                    _InitialisationValue = (DataSet)_envelope.GetMaster();
                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            // For this debit box the blocking check is on pa_protec_on 1 rather
                            // than 2. Level 1 alerts and resets the amount to zero; any other
                            // level asks for confirmation and keeps the typed amount.
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != System.DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 1)
                            {
                                string Text = HttpUtility.JavaScriptStringEncode("Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.");

                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + Text + "');</script>", false);
                                    txtbxclicked.Text = "0";
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "OpenConfirmDialog('" + Text + "');", true);
                                    if (AccProtected2.Text == "1")
                                    {
                                    }
                                }
                            }
                            else if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != System.DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3)
                            {
                                string Text = HttpUtility.JavaScriptStringEncode("Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.");

                                // Mode 3 behaves as in the credit handlers: level 2 only prompts,
                                // and any other level alerts and zeroes both the box and cell 11
                                // of the row.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + Text + "');</script>", false);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + Text + "');</script>", false);
                                    grdrow.Cells[11].Text = "0";
                                    txtbxclicked.Text = "0";
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Without a catch, a lookup failure skips the store and totals below after
                    // these references are cleared.
                    oDBEngine = null;
                    _InitialisationValue = null;
                }

                // Stores the debit after any reset by the protection checks. A positive debit then
                // zeroes the credit in currency 3 for this row.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR3"] = (!string.IsNullOrWhiteSpace(txtbxclicked.Text) ? txtbxclicked.Text.ToString() : "0");
                if (txtchecker > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR3"] = "0";

                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    // Here the rate follows the debit side. Example: exchrate_curr3 1.2, VD_DR_AMT
                    // 50 and a typed 65 give 65 / 50 = 1.3. A zero rate or zero base debit leaves
                    // the rate as it was.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]) > decimal.Zero && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) > decimal.Zero)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR3"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]);

                    RadNumericTextBox txtDebitAmt3 = (RadNumericTextBox)grdrow.FindControl("TXT_exchrate_curr3");
                    txtDebitAmt3.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"].ToString();
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]) > decimal.Zero && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) > decimal.Zero)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR3"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]);

                    RadNumericTextBox txtDebitAmt3 = (RadNumericTextBox)grdrow.FindControl("TXT_exchrate_curr3");
                    txtDebitAmt3.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"].ToString();
                }
            }

            // Rows are committed so their RowState returns to Unchanged before the totals are
            // read.
            _dsData.AcceptChanges();
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // The same three total boxes are written by the currency 2 handler, so they show the
            // totals of whichever currency column these handlers processed most recently.
            object sumDr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR3)", String.Empty);
            object sumCr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR3)", String.Empty);
            diff = sumDr == DBNull.Value ? 0 : Convert.ToDecimal(sumDr);
            diff2 = sumCr == DBNull.Value ? 0 : Convert.ToDecimal(sumCr);
            txtQtyDr.Text = diff.ToString();
            txtQtyCr.Text = diff2.ToString();
            txtQtyDiff.Text = (Convert.ToDecimal(diff) - Convert.ToDecimal(diff2)).ToString();

        }

        /// <summary>
        /// Handles a change to the credit amount in the third reporting currency. Its protection
        /// rules match the currency 2 credit handler, and its stored value and totals use the
        /// REPCURR3 columns.
        /// </summary>
        protected void TXT_VD_CR_AMT3_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            decimal txtchecker = decimal.Zero, diff = decimal.Zero, diff2 = decimal.Zero;

            RadNumericTextBox txtbxclicked = (RadNumericTextBox)sender;

            if (string.IsNullOrWhiteSpace(txtbxclicked.Text))
            {
                txtbxclicked.Text = "0.00";
            }

            GridViewRow rw = (GridViewRow)txtbxclicked.NamingContainer;
            GridViewRow grdrow = (GridViewRow)txtbxclicked.NamingContainer; //for enabling & disabling
            Label lblno = (Label)rw.FindControl("lblno");

            // The amount is read once here. Later resets of the box do not change this value, so
            // the debit side is still cleared for a blocked positive credit.
            txtchecker = Convert.ToDecimal(txtbxclicked.Text);
            // A positive credit disables and clears only the debit box of this row. A zero or
            // negative value leaves that box enabled.
            if (txtchecker > 0)
            {
                for (int i = 0; i < glVchDetail.Rows.Count; i++)
                {
                    RadNumericTextBox txtDebitAmt = (RadNumericTextBox)grdrow.FindControl("TXT_VD_DR_AMT3");
                    txtDebitAmt.Enabled = false;
                    txtDebitAmt.Text = "0.00";
                }
            }

            Label lblTransNo = (Label)grdrow.FindControl("lblno");
            string str = lblTransNo.Text;
            // Narrowing the view to the row's transaction number makes DefaultView[0] the edited
            // row. With no match, only the totals are recalculated.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + str + "'";
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                IDBVoucherEntry oDBEngine = new VoucherEntry();
                try
                {
                    // Protection is looked up for the cleaned account code and the current voucher
                    // type, as in the other handlers.
                    string AccountCode = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), "[^\\w\\d]", "");
                    _envelope = oDBEngine.GetProtecAccounts(UXUtilities.CompanyCode, AccountCode, AccountCode, Txt_VouchType.Text.ToString());
                    _InitialisationValue = (DataSet)_envelope.GetMaster();
                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            // Mode 2 (credit) with level 1 blocks and resets the amount. Other
                            // levels prompt for confirmation and keep the typed value.
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != System.DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 2)
                            {
                                string Text = HttpUtility.JavaScriptStringEncode("Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for credit entry.");

                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + Text + "');</script>", false);
                                    txtbxclicked.Text = "0";
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "OpenConfirmDialog('" + Text + "');", true);
                                    if (AccProtected2.Text == "1")
                                    {
                                    }
                                }
                            }
                            else if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != System.DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3)
                            {
                                string Text = HttpUtility.JavaScriptStringEncode("Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.");

                                // Mode 3 again prompts only at level 2. Any other level blocks the
                                // entry by zeroing the box and the row's cell at index 11.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + Text + "');</script>", false);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + Text + "');</script>", false);
                                    grdrow.Cells[11].Text = "0";
                                    txtbxclicked.Text = "0";
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // References are dropped even when the lookup throws. The exception still
                    // reaches the page, and the store below is skipped.
                    oDBEngine = null;
                    _InitialisationValue = null;
                }

                // Writes the box value into VD_CR_REPCURR3. A positive credit then zeroes
                // VD_DR_REPCURR3 so the row carries only one side in this currency.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR3"] = (!string.IsNullOrWhiteSpace(txtbxclicked.Text) ? txtbxclicked.Text.ToString() : "0");
                if (txtchecker > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR3"] = "0";

                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    // The rate is recomputed from the credit side only when both the existing rate
                    // and VD_CR_AMT are positive. Example: rate 0.8, VD_CR_AMT 100 and a typed 85
                    // give 85 / 100 = 0.85.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]) > decimal.Zero && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) > decimal.Zero)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR3"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]);

                    RadNumericTextBox txtDebitAmt3 = (RadNumericTextBox)grdrow.FindControl("TXT_exchrate_curr3");
                    txtDebitAmt3.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"].ToString();
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]) > decimal.Zero && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) > decimal.Zero)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR3"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]);

                    RadNumericTextBox txtDebitAmt3 = (RadNumericTextBox)grdrow.FindControl("TXT_exchrate_curr3");
                    txtDebitAmt3.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"].ToString();
                }
            }

            // Commits the edited row and clears the filter, so the currency 3 totals below cover
            // every row of the table.
            _dsData.AcceptChanges();
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            object sumDr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR3)", String.Empty);
            object sumCr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR3)", String.Empty);
            // An empty table yields DBNull for both sums, so all three boxes show zero in that
            // case.
            diff = sumDr == DBNull.Value ? 0 : Convert.ToDecimal(sumDr);
            diff2 = sumCr == DBNull.Value ? 0 : Convert.ToDecimal(sumCr);
            txtQtyDr.Text = diff.ToString();
            txtQtyCr.Text = diff2.ToString();
            txtQtyDiff.Text = (Convert.ToDecimal(diff) - Convert.ToDecimal(diff2)).ToString();

        }

    }
}
