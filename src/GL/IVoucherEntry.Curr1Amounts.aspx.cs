/*
 * Keeps the voucher detail grid and its backing DataSet in step when a user edits a
 * reporting-currency amount box, here the currency-5 credit, currency-1 debit and currency-1
 * credit boxes. Each handler reloads the DataSet from ViewState, turns a blank box into 0.00, and
 * zeroes and disables the opposite-side box in the same row when the new amount is positive. It
 * then filters the GL_VCHRDETAIL view to the row's transaction number and asks
 * VoucherEntry.GetProtecAccounts whether that account is protected for the voucher type, which may
 * show an alert or a confirm dialog and reset the amount. Next it writes the amount into the
 * matching VD_*_REPCURRn column and recomputes the row's exchange rate according to
 * ViewState["baseRate"]. Finally it clears the filter and sums the whole column into the debit,
 * credit and difference totals. The handlers share the _dsData, _envelope and _InitialisationValue
 * fields and depend on the grid's lblno label matching VD_TRANS_NO.
 */
#region Namespaces

using iSherp_Core;
using iSherp_Core.GL;
using alroRex.UserControls.CustomDrivedControls;
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using GLSetup;
#endregion

namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        #region TextChanged Events

        /// <summary>
        /// updates the data source when there is change in control value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void TXT_VD_CR_AMT5_TextChanged(object sender, EventArgs e)
        {

            // The DataSet object taken from ViewState is edited in place, so the changes below are
            // the ones ViewState saves later in this request.
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            // AccCrTWOTotal keeps the amount as typed even if the protection check later resets
            // the box, so the debit side is still cleared further down.
            var AccCrTWOTotal = default(decimal);
            var DR_total = default(decimal);
            var CR_total = default(decimal);
            //Get a reference to the RadText Box (CR Amt) that raised the event

            var txt = (RadNumericTextBox)sender;

            // A blank box becomes "0.00" so the Convert.ToDecimal below gets a parseable value,
            // for example "" becomes 0.00, the amount is 0 and the debit box stays enabled.
            if (string.IsNullOrWhiteSpace(txt.Text))
            {
                txt.Text = "0.00";
            }

            //get the grid view row object that containes the text box where the row command
            //event was raised
            var gvr1 = (GridViewRow)txt.NamingContainer;
            // A control inside a GridView row template has its GridViewRow as NamingContainer, so
            // FindControl on gvr finds the sibling controls of the edited row only.
            var gvr = (GridViewRow)txt.NamingContainer;
           
            //label may find and used for getting row no (may help for update and insert record)
            var lblRNo = (Label)gvr1.FindControl("lblno");

            // The conversion uses the current culture's number format on the box text.
            AccCrTWOTotal = Convert.ToDecimal(txt.Text);

            // Only a positive credit forces the debit side to zero; a zero or negative entry
            // leaves the row's debit box as it was.
            if (AccCrTWOTotal > 0)
            {
                for (int i = 0, nRowCount = glVchDetail.Rows.Count; i < nRowCount; ++i)
                {
                    // The lookup always runs against gvr, the row that raised the event, so each
                    // pass reaches the same currency-5 debit box and the net effect is that box
                    // disabled and set to 0.00.
                    var dr_id1 = (RadNumericTextBox)gvr.FindControl(string.Format("TXT_VD_DR_AMT{0}", 5));
                    dr_id1.Enabled = false;
                    dr_id1.Text = "0.00";
                }
            }

            // The lblno label holds the row's transaction number, which links the grid row to its
            // GL_VCHRDETAIL data row.
            var lblTransNoRow = (Label)gvr.FindControl("lblno");
            var sTransNoRow = lblTransNoRow.Text;
            //Filer by row No
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // After this filter DefaultView[0] is this row's data row, for example a label text of
            // 3 gives the filter VD_TRANS_NO = '3'.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + sTransNoRow + "'";

            // When no data row matches, the protection check and the data update are skipped, but
            // the totals at the end are still recomputed.
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                // gl is used for the single protection lookup and is dropped in the finally block.
                IDBVoucherEntry gl = new VoucherEntry();

                try
                {
                    // Anything that is not a word character is stripped before the lookup, so an
                    // account code of 1100-200.01 is queried as 110020001.
                    String strReplaceVal = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");


                    // The cleaned code is passed for both code parameters, together with the
                    // company code and the voucher type typed in Txt_VouchType.
                    _envelope = gl.GetProtecAccounts(
                        UXUtilities.CompanyCode, strReplaceVal,
                        strReplaceVal, Txt_VouchType.Text.ToString());

                    // The returned master DataSet is kept in the shared _InitialisationValue field
                    // only until the finally block clears it.
                    _InitialisationValue = (DataSet)_envelope.GetMaster();

                    //Is there are any accounts protected ?
                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        // Only the first GL_PROTECACC row decides the outcome.
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            // A null pa_protec_on means no side is flagged, so the typed amount is
                            // kept with no message.
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != System.DBNull.Value)
                            {

                                // pa_protec_on values handled here are 2 (credit) and 3 (both). Any
                                // other non-null value skips every message and keeps the typed
                                // amount.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 2) //Credit Protected
                                {
                                    // The message shows the account code as stored, separators
                                    // included, not the cleaned lookup value.
                                    string sInfo = "Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for credit entry.";
                                    // Level 1 blocks the entry with an alert and a reset to zero;
                                    // any other level only raises a confirm dialog and keeps the
                                    // amount.
                                    if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1) //Global
                                    {
                                        // With addScriptTags false the script tags are written
                                        // into the string itself; a second registration with the
                                        // same type and key in one request is ignored.
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + sInfo + "');</script>", false);
                                        // The reset happens before the amount is copied into the
                                        // data row, so the data row also receives 0.
                                        txt.Text = "0";
                                    }
                                    else
                                    {
                                        // Here ScriptManager adds the script tags itself, and the
                                        // typed amount stays in the box and in the data row.
                                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "OpenConfirmDialog('" + sInfo + "');", true);

                                        if (AccProtected2.Text == "1")
                                        {

                                        }
                                    }
                                }
                                else if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3) //Both Protected
                                {
                                    // For an account protected on both sides, level 2 only asks
                                    // for confirmation, and any other level alerts and resets.
                                    string strProtectedMSg = "Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.";
                                    if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2) //User
                                    {
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + strProtectedMSg + "');</script>", false);
                                    }
                                    else
                                    {
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + strProtectedMSg + "');</script>", false);
                                        // Cell 11 of the row is blanked to "0" together with the
                                        // box, so this path relies on the grid's column order.
                                        gvr.Cells[11].Text = "0";
                                        txt.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                }

                finally
                {
                    // The finally block releases both references even when GetProtecAccounts
                    // throws; the exception still propagates and the data row stays unchanged.
                    gl = null;
                    _InitialisationValue = null;
                }


                //Assign the same Amt value to the datatable as well (For calculation)
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR5"] = (!string.IsNullOrWhiteSpace(txt.Text) ? txt.Text.ToString() : "0"); ;
                // A positive credit also zeroes the currency-5 debit in the data, which matches
                // the box cleared above.
                if (AccCrTWOTotal > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR5"] = "0";
                // baseRate picks the rate rule, and any value other than 1 or 2 leaves
                // exchrate_curr5 and its box untouched.
                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    // The rate is recomputed only when a rate already exists and the base credit
                    // is positive, which also avoids division by zero, for example 250 in
                    // VD_CR_REPCURR5 over 200 in VD_CR_AMT gives 1.25.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR5"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]);


                    // The rate box is refreshed from the data row, so it shows the old rate when
                    // the guard above fails.
                    var ddl_Xchgrate5 = (RadNumericTextBox)gvr.FindControl("TXT_exchrate_curr5");
                    ddl_Xchgrate5.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"].ToString();
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    // Same formula as base rate 1, but any non-zero base credit passes, so a
                    // VD_CR_AMT of -200 with 250 reported gives -1.25.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) != 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR5"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]);


                    // As in the base rate 1 branch, the rate box shows whatever the data row holds
                    // after the guard.
                    var ddl_Xchgrate5 = (RadNumericTextBox)gvr.FindControl("TXT_exchrate_curr5");
                    ddl_Xchgrate5.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"].ToString();
                }
            }

            //Accept all changes
            _dsData.AcceptChanges();

           // Clearing the filter restores the full view for later readers of DefaultView; Compute
           // works on the table and ignores the view filter.
           _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            
            // SUM returns DBNull when the column has no non-null values, and that case is mapped
            // to 0.
            object drSum5 = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR5)", string.Empty);
            DR_total = drSum5 == DBNull.Value ? 0 : Convert.ToDecimal(drSum5);
            // The credit sum is converted directly.
            CR_total = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR5)", string.Empty));

            //Write back data to labels
            txtQtyDr.Text = DR_total.ToString();
            // The labels receive the totals over every detail row, not only the edited one.
            txtQtyCr.Text = CR_total.ToString();
            // Difference is debit minus credit, for example 500 and 350 give 150, and 0 means the
            // voucher balances in this currency.
            txtQtyDiff.Text = (Convert.ToDecimal(DR_total) - Convert.ToDecimal(CR_total)).ToString(); 

        }


        /// <summary>
        /// updates the data source when there is change in control value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void TXT_VD_DR_AMT1_TextChanged(object sender, EventArgs e)
        {

            //Retrive the Data source
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            // AccDrOneTotal is the typed debit amount; it decides the clearing of the credit side
            // even if the box is reset later.
            var AccDrOneTotal = default(decimal);
            var DR_total = default(decimal);
            var CR_total = default(decimal);
            //Get a reference to the RadText Box (DR Amt) that raised the event

            var txt = (RadNumericTextBox)sender;

            // As in the credit handlers, blank input becomes "0.00" before conversion.
            if (string.IsNullOrWhiteSpace(txt.Text))
            {
                txt.Text = "0.00";
            }
          

            //get the grid view row object that containes the text box where the row command
            //event was raised
            var gvr1 = (GridViewRow)txt.NamingContainer;
            // gvr is the edited row, and both the lookups and the cell reset below use it.
            var gvr = (GridViewRow)txt.NamingContainer;

             //label may find and used for getting row no (may help for update and insert record)
            var lblRNo = (Label)gvr1.FindControl("lblno");



            // The culture-dependent conversion of the box text gives the debit amount.
            AccDrOneTotal = Convert.ToDecimal(txt.Text);

            // A positive debit forces the currency-1 credit side of this row to zero.
            if (AccDrOneTotal > 0)
            {
                for (int i = 0, nRowCount = glVchDetail.Rows.Count; i < nRowCount; ++i)
                {
                    // The expression i == 0 ? 1 : 1 always yields 1, so every pass disables and
                    // clears the same TXT_VD_CR_AMT1 box in the edited row.
                    var dr_id1 = (RadNumericTextBox)gvr.FindControl(string.Format("TXT_VD_CR_AMT{0}", i == 0 ? 1 : 1));
                    dr_id1.Enabled = false;
                    dr_id1.Text = "0.00";
                }
            }

            // The lblno text is the key used to find the matching data row.
            var lblTransNoRow = (Label)gvr.FindControl("lblno");
            var sTransNoRow = lblTransNoRow.Text;

            // The filter is reset first and then narrowed to the edited transaction number.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            //Filer by row No
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + sTransNoRow + "'";



            // With no matching data row, only the totals are recomputed.
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                IDBVoucherEntry gl = new VoucherEntry();
                try
                {
                    // Separators are stripped from the account code before the protection lookup,
                    // the same as in the credit handlers.
                    String strReplaceVal = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");


                    // The lookup arguments are the same as in the credit handlers: company, the
                    // cleaned code twice, and the voucher type.
                    _envelope = gl.GetProtecAccounts(
                        UXUtilities.CompanyCode, strReplaceVal,
                        strReplaceVal, Txt_VouchType.Text.ToString());




                    // The master DataSet is only held until the finally block.
                    _InitialisationValue = (DataSet)_envelope.GetMaster();


                    //Is there are any accounts protected ?
                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        // An empty GL_PROTECACC table means the account is not protected, so the
                        // amount is kept.
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            // A null pa_protec_on skips every message.
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != System.DBNull.Value)
                            {

                                // 1 is debit only and 3 is both; the credit handlers check 2
                                // (credit only) in place of 1.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 1) //Debit Protected
                                {
                                    // The message uses the stored account code with its
                                    // separators.
                                    string sInfo = "Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.";
                                    // Global protection is a hard stop, while other levels only
                                    // warn.
                                    if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1) //Global
                                    {
                                        // The alert is registered under the "Error" key with the
                                        // script tags inline.
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + sInfo + "');</script>", false);
                                        // Resetting the box here also makes the data row receive 0
                                        // below.
                                        txt.Text = "0";
                                    }
                                    else
                                    {
                                        // The confirm dialog leaves the typed debit in place.
                                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "OpenConfirmDialog('" + sInfo + "');", true);

                                        if (AccProtected2.Text == "1")
                                        {

                                        }
                                    }
                                }
                                else if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3) //Both Protected
                                {
                                    // Both-side protection is also applied to debit entries.
                                    string strProtectedMSg = "Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.";
                                    // A user-level protection asks for confirmation and keeps the
                                    // amount.
                                    if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2) //User
                                    {
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + strProtectedMSg + "');</script>", false);
                                    }
                                    else
                                    {
                                        // Any other level alerts and then resets both the box and
                                        // cell 11 of the row.
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + strProtectedMSg + "');</script>", false);
                                        // Cell 11 is tied to the grid's column layout.
                                        gvr.Cells[11].Text = "0";
                                        txt.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // References are released whether or not the lookup succeeded.
                    gl = null;
                    _InitialisationValue = null;
                }
                //Assign the same Amt value to the datatable as well (For calculation)
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"] = (!string.IsNullOrWhiteSpace(txt.Text) ? txt.Text.ToString() : "0"); ;
                // A positive debit zeroes the currency-1 credit in the data row, so only one side
                // carries a value.
                if (AccDrOneTotal > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR1"] = "0";
                // This handler updates only the data row's rate; it does not refresh a rate box in
                // the grid.
                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    // With base rate 1 the rate is reporting debit over base debit, for example
                    // 300 over 240 gives 1.25, and it is skipped when either the existing rate or
                    // the base debit is not positive.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]);
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    // With base rate 2 a negative base debit also passes, and the rate keeps the
                    // sign of the division.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) != 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]);
                }
            }

            // The edit is summed as a pending change, because this handler does not call
            // AcceptChanges.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // Both sums cover every detail row in the currency-1 columns.
            DR_total = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR1)", string.Empty));
            CR_total = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR1)", string.Empty));

            //Write back data to labels
            txtQtyDr.Text = DR_total.ToString();
            txtQtyCr.Text = CR_total.ToString();
            // A positive difference means debits exceed credits in currency 1.
            txtQtyDiff.Text = (Convert.ToDecimal(DR_total) - Convert.ToDecimal(CR_total)).ToString(); 

        }

        /// <summary>
        /// updates the data source when there is change in control value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void TXT_VD_CR_AMT1_TextChanged(object sender, EventArgs e)
        {

            //Variable declaration
            var AccTotal = default(decimal);
            // The totals are filled from column sums at the end, not accumulated row by row.
            var DR_total = default(decimal);
            var CR_total = default(decimal);

            //Get the DataSource
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
       

            //Get Reference to the RadText Box that raised the event
            var txt = (RadNumericTextBox)sender;


            // Blank input becomes "0.00" so the conversion below succeeds.
            if (string.IsNullOrWhiteSpace(txt.Text))
            {
                txt.Text = "0.00";
            }

            //Get the Grid view row object that containes text box where the row command event was raised
            var gvr1 = (GridViewRow)txt.NamingContainer;
            // gvr is the edited grid row, and every FindControl and cell reset below works on it.
            var gvr = (GridViewRow)txt.NamingContainer;
           
            //Label activity               
            var lblRNo = (Label)gvr1.FindControl("lblno");

            // AccTotal keeps the typed credit, which still drives the clearing of the debit side
            // after any reset.
            AccTotal = Convert.ToDecimal(txt.Text);

            // Only a positive credit clears the debit side.
            if (AccTotal > 0)
            {
                for (int i = 0, nRowCount = glVchDetail.Rows.Count; i < nRowCount; ++i)
                {
                    // The format argument is fixed at 1, so each pass finds the same currency-1
                    // debit box in the edited row and disables and clears it.
                    var dr_id = (RadNumericTextBox)gvr.FindControl(string.Format("TXT_VD_DR_AMT{0}", 1));
                    dr_id.Enabled = false;
                    dr_id.Text = "0.00";
                }
            }

            // The row's lblno text selects the data row to update.
            var lblTransNoRow = (Label)gvr.FindControl("lblno");
            var sTransNoRow = lblTransNoRow.Text;

            // The filter is cleared and then set to the edited transaction number, so
            // DefaultView[0] is the edited row.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            //Row number filter
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + sTransNoRow + "'";
            //check account is protexted

            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
            {
                // The VoucherEntry instance serves the protection lookup only.
                IDBVoucherEntry gl = new VoucherEntry();
                try
                {
                    // Non-word characters are removed, so 1100-200.01 is looked up as 110020001.
                    String acctCode = Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");


                    // The cleaned code fills both code parameters.
                    _envelope = gl.GetProtecAccounts(
                        UXUtilities.CompanyCode, acctCode,
                        acctCode, Txt_VouchType.Text.ToString());




                    // The result is held in the shared field until the finally block.
                    _InitialisationValue = (DataSet)_envelope.GetMaster();


                    //Is cthere any accounts protected
                    if (_InitialisationValue.Tables.Count > 0)
                    {
                        // Only the first protection row is read.
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                        {
                            // A null protection side keeps the typed credit with no message.
                            if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != System.DBNull.Value)
                            {

                                // Code 2 means credit only, and code 3 is handled in the branch
                                // below.
                                if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 2) //Credit Protected
                                {
                                    // The message keeps the account code exactly as stored.
                                    string sInfo = "Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for credit entry.";
                                    // Level 1 blocks the entry, and other levels warn through a
                                    // confirm dialog.
                                    if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1) //Global
                                    {
                                        // The alert script carries its own script tags because
                                        // addScriptTags is false.
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + sInfo + "');</script>", false);
                                        // The reset value reaches VD_CR_REPCURR1 through the
                                        // assignment below.
                                        txt.Text = "0";
                                    }
                                    else
                                    {
                                        // The typed credit stays in place under the confirm
                                        // dialog.
                                        ScriptManager.RegisterStartupScript(this, this.GetType(), "Warning", "OpenConfirmDialog('" + sInfo + "');", true);

                                        if (AccProtected2.Text == "1")
                                        {

                                        }
                                    }
                                }
                                else if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3) //Both Protected
                                {
                                    // This is the both-sides case, handled the same way as in the
                                    // other handlers.
                                    string strProtectedMSg = "Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.";
                                    // Level 2 only asks for confirmation.
                                    if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2) //User
                                    {
                                        // The script key "Warning" with typeof(Page) is registered
                                        // once per request.
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + strProtectedMSg + "');</script>", false);
                                    }
                                    else
                                    {
                                        // Other levels alert and reset.
                                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + strProtectedMSg + "');</script>", false);
                                        // Cell 11 is zeroed alongside the box.
                                        gvr.Cells[11].Text = "0";
                                        // This zero is what gets stored in the data row.
                                        txt.Text = "0";
                                    }
                                }
                            }
                        }
                    }
                }

                finally
                {
                    // The references are cleared even when the lookup throws.
                    gl = null;
                    _InitialisationValue = null;
                }


                //Assign the same Amt value to the datatable as well (For calculation)
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR1"] = (!string.IsNullOrWhiteSpace(txt.Text) ? txt.Text.ToString() : "0"); ;
                // A positive credit zeroes the currency-1 debit in the data row.
                if (AccTotal > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"] = "0";
                // Base rate 1 and 2 both recompute exchrate_curr1, and any other value leaves it
                // alone.
                if (Convert.ToInt32(ViewState["baseRate"]) == 1)
                {
                    // The new rate is reporting credit over base credit, for example 180 over 150
                    // gives 1.2, and both the existing rate and the base credit must be positive.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR1"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]);


                    // The grid's rate box is updated from the data row.
                    var ddl_Xchgrate1 = (RadNumericTextBox)gvr.FindControl("TXT_exchrate_curr1");
                    ddl_Xchgrate1.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"].ToString();
                }
                else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
                {
                    // Any non-zero base credit passes here, including a negative one.
                    if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) != 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR1"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]);


                    // The box again shows the data row's rate, recomputed or not.
                    var ddl_Xchgrate1 = (RadNumericTextBox)gvr.FindControl("TXT_exchrate_curr1");
                    ddl_Xchgrate1.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"].ToString();
                }
            }

            //Accept all changes
            _dsData.AcceptChanges();

            // Clearing the filter before summing leaves DefaultView showing every row again.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
            // Both sums cover all detail rows in the currency-1 columns.
            DR_total = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR1)", string.Empty));
            CR_total = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR1)", string.Empty));

            //Write back data to labels
            txtQtyDr.Text = DR_total.ToString();
            // The totals are written back as plain decimal strings.
            txtQtyCr.Text = CR_total.ToString();
            // A zero difference means currency 1 balances.
            txtQtyDiff.Text = (Convert.ToDecimal(DR_total) - Convert.ToDecimal(CR_total)).ToString(); 

        }
        #endregion

        #region Check Vlaue for Append
        /// <summary>
        /// The Method used for Checking the Char value.
        /// Result will be return as boolean,
        /// If it is a digit will return as True otherwise returns False.
        /// </summary>
        /// <param name="input_char"></param>
        /// <returns></returns>
        private bool checkingValue(char input_char)
        {
            // Letters return false, and digits 0 to 9 return true; every other character, such as
            // '-' or a space, also returns false, so the result is true only for an ASCII digit,
            // for example '7' gives true and 'k' gives false.
            if ((input_char >= 'A' && input_char <= 'Z') || (input_char >= 'a' && input_char <= 'z'))
                return false;
            else
                if ((input_char >= '0' && input_char <= '9'))
                return true;
            else
                    return false;
        }
        #endregion
    }
}
