/*
 * Handles edits to the currency-4 and currency-5 amount boxes in the voucher detail grid and keeps
 * the GL_VCHRDETAIL table of the view-state DataSet in step with them. Each handler reloads that
 * DataSet. When the amount is positive it blanks and disables the opposite-side box, then finds
 * the matching data row by filtering on the grid row's lblno transaction number. It asks the
 * voucher-entry core service whether the row's account is protected, and the answer can reset the
 * entry to 0 or raise a browser alert or confirm dialog. The remaining amount is stored, the row's
 * rate is re-derived by the baseRate view-state mode, and debit, credit and difference totals for
 * that currency are recomputed over every row.
 */
using iSherp_Core;
using iSherp_Core.CustomMasters;
using iSherp_Core.GL;
using iSherp_Core.Logs;
using iSherp_Core.Security;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        #region Events
        /// <summary>
        /// Runs when a currency-4 debit box in a grid row changes. The steps must stay in this
        /// order: the protection check can rewrite txt.Text, and only the value left after it is
        /// stored and used for the rate and the totals.
        /// </summary>
        protected void TXT_VD_DR_AMT4_TextChanged(object sender, EventArgs e)
        {
            // The voucher lines are held in view state, and this handler reads and edits that
            // DataSet rather than the grid's cell values.
            _dsData = (DataSet)(ViewState["CurrentFormDataStore"]);
            decimal firstValue = 0;
            decimal QtyDr;
            decimal QtyCr;
            RadNumericTextBox txt = (RadNumericTextBox)(sender);
            // A cleared box counts as zero, so the Convert.ToDecimal below does not throw on an
            // empty string.
            if (string.IsNullOrWhiteSpace(txt.Text))
            {
                txt.Text = "0.00";
            }
            // The sender's naming container is the GridViewRow it sits in. gvrowct and row are
            // that same row, and its lblno label holds the transaction number that links the grid
            // row to its data row.
            GridViewRow gvrowct = (GridViewRow)txt.NamingContainer;
            GridViewRow row = (GridViewRow)txt.NamingContainer;
            Label lblno = (Label)gvrowct.FindControl("lblno");
            // firstValue keeps the amount as typed, before any protection reset. A positive entry
            // therefore still clears the credit side below, even if protection later sets the box
            // to 0.
            firstValue = Convert.ToDecimal(txt.Text);

            // A positive debit rules out a credit on the same line, so the credit-4 box is
            // disabled and set to 0.00. Each pass of the loop looks up the box in the sender's own
            // row. Nothing here re-enables the box when the debit is zero or negative.
            if (firstValue > 0)
            {
                for (int i = 0; i < glVchDetail.Rows.Count; i++)
                {
                    RadNumericTextBox txt1 = (RadNumericTextBox)row.FindControl("TXT_VD_CR_AMT4");
                    txt1.Enabled = false;
                    txt1.Text = "0.00";
                }
            }
            var trnscode = ((Label)row.FindControl("lblno")).Text;
            // The filter is cleared and then set to VD_TRANS_NO, which narrows DefaultView to this
            // line's data row, so DefaultView[0] below is that row. If no row matches, Count is 0
            // and the protection, storage and rate steps are skipped, but the totals are still
            // refreshed.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + trnscode + "'";
            #region "To check Account Protection"
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                IDBVoucherEntry syveViaCoreInstance = new GLSetup.VoucherEntry();
                try
                {
                    // The regex removes every character that is not a letter, digit or underscore.
                    // The cleaned code is passed twice, together with the company code and the
                    // voucher type text.
                    string accountcode = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");
                    _envelope = syveViaCoreInstance.GetProtecAccounts(UXUtilities.CompanyCode, accountcode, accountcode, Txt_VouchType.Text.ToString());
                    _InitialisationValue = (DataSet)_envelope.GetMaster();

                    // Only the first GL_PROTECACC row is read. Here pa_protec_on 1 is debit
                    // protection and 3 is handled too. Any other value, including 2 or null,
                    // leaves the entry as typed.
                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 1)
                            {
                                string msg = "Account code " + HttpUtility.JavaScriptStringEncode(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString()) + " is protected for debit entry.";
                                // At level 1 the debit is refused: an alert is shown and the box
                                // is reset to 0, which is the value stored below. Any other level
                                // only opens the confirm dialog and keeps the typed amount.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1)
                                {
                                    // The account code is JavaScript-encoded because it is placed
                                    // inside a quoted script string. The script tags are written
                                    // by hand here, so addScriptTags is false, while the confirm
                                    // call below lets ScriptManager add them.
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + msg + "');</script>", false);
                                    txt.Text = "0";
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Warning", "OpenConfirmDialog('" + msg + "');", true);
                                    if (AccProtected2.Text == "1")
                                    { }
                                }
                            }
                            else if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3)
                            {
                                string msg = "Account code " + HttpUtility.JavaScriptStringEncode(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString()) + " is protected for debit entry.";
                                // For mode 3, level 2 only prompts through the confirm dialog.
                                // Every other level alerts and zeroes both the box and the text of
                                // cell 11 in this grid row.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + msg + "');</script>", false);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + msg + "');</script>", false);
                                    row.Cells[11].Text = "0";
                                    txt.Text = "0";
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The service object and the lookup result are released whether or not the
                    // lookup throws. _envelope keeps the last result.
                    syveViaCoreInstance = null;
                    _InitialisationValue = null;
                }

                #endregion

                // The amount reaches the data row only now, so a protection reset to 0 is what
                // gets stored. A positive typed amount also forces VD_CR_REPCURR4 to 0, matching
                // the disabled credit box.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR4"] = ((!string.IsNullOrWhiteSpace(txt.Text)) ? (txt.Text.ToString()) : "0");
                if (firstValue > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR4"] = "0";

                // In mode 1 the currency-4 rate becomes VD_DR_REPCURR4 divided by VD_DR_AMT, but
                // only when the existing rate and VD_DR_AMT are both positive. For example,
                // VD_DR_AMT 200 and VD_DR_REPCURR4 50 give 0.25. A rate of 0 is never replaced,
                // and a zero VD_DR_AMT never reaches the division.
                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]) > 0)
                    {
                        if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) > 0)
                        {
                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"] = (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR4"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]));
                        }
                    }

                    // The row's rate box is refreshed from the data row whether or not the rate
                    // was recalculated. A baseRate other than 1 or 2 leaves both the rate and the
                    // box unchanged.
                    RadNumericTextBox txt1 = (RadNumericTextBox)row.FindControl("TXT_exchrate_curr4");

                    txt1.Text = (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"].ToString());
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    // Mode 2 does not require a positive VD_DR_AMT, but a zero debit amount keeps
                    // the old rate.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) != 0)
                    {
                        // For example, VD_DR_AMT -100 with VD_DR_REPCURR4 30 and a positive prior
                        // rate stores -0.3.
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"] = (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR4"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]));
                    }

                    RadNumericTextBox txt1 = (RadNumericTextBox)row.FindControl("TXT_exchrate_curr4");

                    txt1.Text = (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"].ToString());
                }
            }

            // AcceptChanges marks every row of the DataSet as unchanged, so RowState no longer
            // shows this edit as modified.
            _dsData.AcceptChanges();
            // The filter is cleared so the sums cover every voucher line, not just the edited one.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // Compute returns DBNull when the table has no rows or every value is null, and that
            // is read as 0.
            object sumDr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR4)", string.Empty);
            object sumCr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR4)", string.Empty);
            QtyDr = sumDr == DBNull.Value ? 0 : Convert.ToDecimal(sumDr);
            QtyCr = sumCr == DBNull.Value ? 0 : Convert.ToDecimal(sumCr);
            txtQtyDr.Text = QtyDr.ToString();
            txtQtyCr.Text = QtyCr.ToString();
            // The difference is the debit total minus the credit total: 150 debited and 100
            // credited shows 50.
            txtQtyDiff.Text = (Convert.ToDecimal(QtyDr) - Convert.ToDecimal(QtyCr)).ToString();
        }
        /// <summary>
        /// This mirrors the currency-4 debit handler for a credit entry. It blanks the row's debit
        /// and derives the rate from VD_CR_AMT.
        /// </summary>
        protected void TXT_VD_CR_AMT4_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)(ViewState["CurrentFormDataStore"]);
            decimal firstValue = 0;
            decimal QtyDr;
            decimal QtyCr;
            RadNumericTextBox txt = (RadNumericTextBox)(sender);
            if (string.IsNullOrWhiteSpace(txt.Text))
            {
                txt.Text = "0.00";
            }
            GridViewRow gvrowct = (GridViewRow)txt.NamingContainer;
            GridViewRow row = (GridViewRow)txt.NamingContainer;
            Label lblno = (Label)gvrowct.FindControl("lblno");
            firstValue = Convert.ToDecimal(txt.Text);

            // A positive credit disables the row's debit-4 box and sets it to 0.00, as the debit
            // handler does for the credit box.
            if (firstValue > 0)
            {
                for (int i = 0; i < glVchDetail.Rows.Count; i++)
                {
                    RadNumericTextBox txt1 = (RadNumericTextBox)row.FindControl("TXT_VD_DR_AMT4");
                    txt1.Enabled = false;
                    txt1.Text = "0.00";
                }
            }
            var trnsCode = ((Label)row.FindControl("lblno")).Text;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // DefaultView is narrowed to this line's data row. With no match, the protection,
            // storage and rate steps are skipped and only the totals run.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + trnsCode + "'";

            #region "To check Account Protection"
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                IDBVoucherEntry syveViaCoreInstance = new GLSetup.VoucherEntry();
                try
                {
                    string accountcode = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");
                    _envelope = syveViaCoreInstance.GetProtecAccounts(UXUtilities.CompanyCode, accountcode, accountcode, Txt_VouchType.Text.ToString());
                    _InitialisationValue = (DataSet)_envelope.GetMaster();

                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            // The protection rules mirror the debit handler, with mode 2 (credit)
                            // in place of mode 1. Mode 2 at level 1, and mode 3 at any level other
                            // than 2, reset the credit to 0. Mode 3 also zeroes grid cell 11.
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 2)
                            {
                                string msg = "Account code " + HttpUtility.JavaScriptStringEncode(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString()) + " is protected for credit entry.";

                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + msg + "');</script>", false);
                                    txt.Text = "0";
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Warning", "OpenConfirmDialog('" + msg + "');", true);
                                    if (AccProtected2.Text == "1")
                                    { }
                                }
                            }
                            else if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3)
                            {
                                string msg = "Account code " + HttpUtility.JavaScriptStringEncode(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString()) + " is protected for debit entry.";

                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + msg + "');</script>", false);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + msg + "');</script>", false);
                                    row.Cells[11].Text = "0";
                                    txt.Text = "0";
                                }
                            }
                        }
                    }
                }
                finally
                {
                    syveViaCoreInstance = null;
                    _InitialisationValue = null;
                }

                #endregion

                // The credit left after the protection check goes into VD_CR_REPCURR4. A positive
                // typed credit clears VD_DR_REPCURR4 even if protection reset the credit to 0.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR4"] = ((!string.IsNullOrWhiteSpace(txt.Text)) ? (txt.Text.ToString()) : "0");
                if (firstValue > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR4"] = "0";

                // Mode 1 divides by VD_CR_AMT only when it and the current rate are both positive.
                // For example, VD_CR_AMT 80 with VD_CR_REPCURR4 20 gives 0.25.
                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]) > 0)
                    {
                        if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) > 0)
                        {
                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"] = (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR4"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]));
                        }
                    }

                    // The rate box shows the data row's rate whether or not it was recalculated.
                    RadNumericTextBox txt1 = (RadNumericTextBox)row.FindControl("TXT_exchrate_curr4");

                    txt1.Text = (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"].ToString());
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    // In mode 2 VD_CR_AMT need not be positive, but a zero credit amount keeps the old rate.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) != 0)
                    {
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"] = (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR4"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]));
                    }

                    RadNumericTextBox txt1 = (RadNumericTextBox)row.FindControl("TXT_exchrate_curr4");

                    txt1.Text = (_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"].ToString());
                }
            }

            // The edit is accepted and the filter is cleared so the currency-4 totals below cover
            // all rows.
            _dsData.AcceptChanges();
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            object sumDr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR4)", string.Empty);
            object sumCr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR4)", string.Empty);
            QtyDr = sumDr == DBNull.Value ? 0 : Convert.ToDecimal(sumDr);
            QtyCr = sumCr == DBNull.Value ? 0 : Convert.ToDecimal(sumCr);
            txtQtyDr.Text = QtyDr.ToString();
            txtQtyCr.Text = QtyCr.ToString();
            txtQtyDiff.Text = (Convert.ToDecimal(QtyDr) - Convert.ToDecimal(QtyCr)).ToString();
        }
        /// <summary>
        /// Follows the currency-4 debit flow but works on the currency-5 columns and the
        /// TXT_VD_CR_AMT5 box. The protection check uses the same account and voucher type, so its
        /// messages and resets match the debit-4 handler.
        /// </summary>
        protected void TXT_VD_DR_AMT5_TextChanged(object sender, EventArgs e)
        {
            _dsData = (DataSet)(ViewState["CurrentFormDataStore"]);
            decimal firstValue = 0;
            decimal QtyDr;
            decimal QtyCr;
            RadNumericTextBox txt = (RadNumericTextBox)(sender);
            if (string.IsNullOrWhiteSpace(txt.Text))
            {
                txt.Text = "0.00";
            }
            GridViewRow gvrowct = (GridViewRow)txt.NamingContainer;
            GridViewRow row = (GridViewRow)txt.NamingContainer;
            Label lblno = (Label)gvrowct.FindControl("lblno");
            firstValue = Convert.ToDecimal(txt.Text);

            // A positive currency-5 debit disables the row's credit-5 box and sets it to 0.00.
            // Each loop pass targets the sender's own row.
            if (firstValue > 0)
            {
                for (int i = 0; i < glVchDetail.Rows.Count; i++)
                {
                    RadNumericTextBox txt1 = (RadNumericTextBox)row.FindControl("TXT_VD_CR_AMT5");
                    txt1.Enabled = false;
                    txt1.Text = "0.00";
                }
            }
            var trnsCode = ((Label)row.FindControl("lblno")).Text;
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // DefaultView is narrowed to this line's data row. If no row matches, only the totals
            // below are recomputed.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + trnsCode + "'";

            #region "To check Account Protection"
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                IDBVoucherEntry syveViaCoreInstance = new GLSetup.VoucherEntry();
                try
                {
                    string accountcode = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");
                    _envelope = syveViaCoreInstance.GetProtecAccounts(UXUtilities.CompanyCode, accountcode, accountcode, Txt_VouchType.Text.ToString());
                    _InitialisationValue = (DataSet)_envelope.GetMaster();

                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 1)
                            {
                                string msg = "Account code " + HttpUtility.JavaScriptStringEncode(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString()) + " is protected for debit entry.";

                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + msg + "');</script>", false);
                                    txt.Text = "0";
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, GetType(), "Warning", "OpenConfirmDialog('" + msg + "');", true);
                                    if (AccProtected2.Text == "1")
                                    { }
                                }
                            }
                            else if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3)
                            {
                                string msg = "Account code " + HttpUtility.JavaScriptStringEncode(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString()) + " is protected for debit entry.";

                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + msg + "');</script>", false);
                                }
                                else
                                {
                                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + msg + "');</script>", false);
                                    row.Cells[11].Text = "0";
                                    txt.Text = "0";
                                }
                            }
                        }
                    }
                }
                finally
                {
                    syveViaCoreInstance = null;
                    _InitialisationValue = null;
                }

                #endregion

                // The value left after the protection check is stored. A positive typed amount
                // forces VD_CR_REPCURR5 to 0.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR5"] = ((!string.IsNullOrWhiteSpace(txt.Text)) ? (txt.Text.ToString()) : "0");
                if (firstValue > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR5"] = "0";

                // Unlike the currency-4 handlers, this one writes the currency-5 rate only to the
                // data row; no rate box is refreshed. For example, VD_DR_AMT 400 with
                // VD_DR_REPCURR5 100 and a positive prior rate stores 0.25.
                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]) > 0)
                    {
                        if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) > 0)
                        {
                            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"] = (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR5"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]));
                        }
                    }
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    // Mode 2 accepts a negative VD_DR_AMT but keeps the old rate when that amount
                    // is zero or the rate is not positive.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) != 0)
                    {
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"] = (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR5"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]));
                    }
                }
            }

            // These currency-5 totals go into the same txtQtyDr, txtQtyCr and txtQtyDiff boxes the
            // currency-4 handlers fill, so the boxes show the currency of whichever box was edited
            // last.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            object sumDr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR5)", string.Empty);
            object sumCr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR5)", string.Empty);
            QtyDr = sumDr == DBNull.Value ? 0 : Convert.ToDecimal(sumDr);
            QtyCr = sumCr == DBNull.Value ? 0 : Convert.ToDecimal(sumCr);
            txtQtyDr.Text = QtyDr.ToString();
            txtQtyCr.Text = QtyCr.ToString();
            txtQtyDiff.Text = (Convert.ToDecimal(QtyDr) - Convert.ToDecimal(QtyCr)).ToString();
        }
        #endregion

    }
}
