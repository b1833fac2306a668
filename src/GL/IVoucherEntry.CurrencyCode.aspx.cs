/*
 * Keeps a voucher's detail lines in a DataSet stored in ViewState under "CurrentFormDataStore",
 * and updates them when a row's currency or debit amount changes. Each handler first reloads
 * _dsData from that ViewState entry, so the DataSet must already be there. The currency handler
 * finds the edited line through its row's "lblno" label and copies five reporting exchange rates
 * for the chosen currency onto it. ViewState["baseRate"] picks the rate table: 1 for period-wise,
 * 2 for date-wise. It then recomputes the line's debit and credit reporting amounts, stores the
 * DataSet back and rebinds glVchDetail. The debit handler checks the line's account against
 * protected-account settings from the voucher-entry service, writes the second reporting debit and
 * its rate, and totals all lines into the summary boxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Security.Cryptography;
using System.Web.Caching;
using iSherp_Core.GL;
using Telerik.Web.UI;

namespace alroRex.GL
{
public partial class IVoucherEntry : System.Web.UI.Page
{
    /// <summary>
    /// Handles a currency choice in one grid row, then rebinds the grid. The line changes only if
    /// both the voucher detail line and a rate row for the chosen currency are found. Otherwise the
    /// selection is dropped without a rebind.
    /// </summary>
    protected void rdpVD_CURR_CODE_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reloads the DataSet so the edits below apply to the copy that is written back to
        // ViewState.
        _dsData = (DataSet)ViewState["CurrentFormDataStore"];
        string strTableName = "";
        ViewState["CurrCode"] = null;

        DropDownList rdp = (DropDownList)sender;

        // p holds the shown text and is not used below; q is the selected value, used as the
        // currency code in the rate filters.
        String p = rdp.SelectedItem.ToString();
        String q = rdp.SelectedValue.ToString();

        // The drop-down's NamingContainer is the GridViewRow it sits in, so the "lblno" label
        // found there holds the transaction number of the line being edited.
        GridViewRow dd = (GridViewRow)rdp.NamingContainer;
        Label lblnoLabel = (Label)dd.FindControl("lblno");
        String lblno = lblnoLabel.Text;


        _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
        // Filtering on VD_TRANS_NO leaves the edited line as DefaultView[0], which is how the
        // writes below reach it. If no line matches, Count is 0 and neither branch changes
        // anything.
        _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + lblno + "' ";

        // baseRate 1 takes rates from the period-wise table. Any value other than 1 or 2 runs
        // neither branch, so the choice is ignored.
        if (ViewState["baseRate"].ToString() == "1")
        {
            strTableName = "GL_CURRPERIODWISE";
            _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "";
            // Only the first matching rate row in view order is used if the currency appears more
            // than once.
            _dsData.Tables["GL_CURRPERIODWISE"].DefaultView.RowFilter = "CP_CURR_CODE = '" + q + "' ";
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0 && _dsData.Tables[strTableName].DefaultView.Count > 0)
            {
                // The currency code is written through the filtered view, so it lands on the
                // edited line.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CURR_CODE"] = q;
                // The rates are written by position, lblno minus 1, not through the view. This
                // depends on transaction number N sitting at Rows[N-1]; for lblno "3" the target
                // is Rows[2].
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr1"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0].Row["CP_EXCH_RATEREP1"];
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr2"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0].Row["CP_EXCH_RATEREP2"];
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr3"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0].Row["CP_EXCH_RATEREP3"];
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr4"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0].Row["CP_EXCH_RATEREP4"];
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr5"] = _dsData.Tables["GL_CURRPERIODWISE"].DefaultView[0].Row["CP_EXCH_RATEREP5"];


                // Commits the new rates so the rows read back as current values; the VD_TRANS_NO
                // filter stays in place for the reads below.
                _dsData.AcceptChanges();
                if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
                {
                    // A missing rate reads back as an empty string and is taken as 0, so the
                    // matching amount below is skipped.
                    decimal e1 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]);
                    decimal e2 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]);
                    decimal e3 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]);
                    decimal e4 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]);
                    decimal e5 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]);




                    // A reporting amount is recomputed only when its rate is positive, so a zero
                    // or missing rate keeps the earlier value. For example, VD_CR_AMT 100 at rate
                    // 0.25 gives VD_CR_REPCURR1 25.
                    if (e1 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]);
                    if (e2 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]);
                    if (e3 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]);
                    if (e4 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]);
                    if (e5 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]);

                    // The debit side uses the same rates on VD_DR_AMT. For example, 200 at rate
                    // 0.25 gives VD_DR_REPCURR1 50.
                    if (e1 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]);
                    if (e2 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]);
                    if (e3 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]);
                    if (e4 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]);
                    if (e5 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]);






                }



                // Commits and stores the DataSet. The filter is cleared before binding so the grid
                // shows every line again, and grid_row_count is reset to 0 before DataBind.
                _dsData.AcceptChanges();
                ViewState["CurrentFormDataStore"] = _dsData;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                grid_row_count = 0;
                glVchDetail.DataBind();



            }
        }



        // Date-wise branch: the same steps as the period-wise one, with rates taken from
        // GL_CURRDATEWISE and its CD_ columns.
        if (ViewState["baseRate"].ToString() == "2")
        {
            _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "";
            // The filter is on currency code alone, so the first date-wise row for that currency
            // supplies the rates.
            _dsData.Tables["GL_CURRDATEWISE"].DefaultView.RowFilter = "CD_CURR_CODE = '" + q + "' ";
            strTableName = "GL_CURRDATEWISE";
            // As in the period-wise branch, both the edited line and a rate row must exist or
            // nothing is applied.
            if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0 && _dsData.Tables[strTableName].DefaultView.Count > 0)
            {
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CURR_CODE"] = q;



                // Same positional write as the period-wise branch: transaction number N is taken
                // as Rows[N-1].
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr1"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0].Row["CD_EXCH_RATEREP1"];
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr2"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0].Row["CD_EXCH_RATEREP2"];
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr3"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0].Row["CD_EXCH_RATEREP3"];
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr4"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0].Row["CD_EXCH_RATEREP4"];
                _dsData.Tables["GL_VCHRDETAIL"].Rows[Convert.ToInt32(UXUtilities.Conversion_DecimaltoString(lblno)) - 1]["exchrate_curr5"] = _dsData.Tables["GL_CURRDATEWISE"].DefaultView[0].Row["CD_EXCH_RATEREP5"];

                // Commits the copied rates before they are read back through the still-filtered
                // view.
                _dsData.AcceptChanges();
                if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
                {
                    // Empty rates read as 0, which skips the matching reporting amount below.
                    decimal e1 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]);
                    decimal e2 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]);
                    decimal e3 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]);
                    decimal e4 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]);
                    decimal e5 = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"].ToString() == "" ? 0 : Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]);

                    // Credit reporting amounts are VD_CR_AMT times each positive rate; columns
                    // with no positive rate are left alone.
                    if (e1 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]);
                    if (e2 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]);
                    if (e3 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]);
                    if (e4 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]);
                    if (e5 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]);

                    // Debit reporting amounts are VD_DR_AMT times each positive rate.
                    if (e1 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"]);
                    if (e2 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]);
                    if (e3 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR3"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr3"]);
                    if (e4 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR4"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr4"]);
                    if (e5 > 0)
                        _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR5"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) * Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr5"]);

                }



                // Stores the DataSet, clears the filter and rebinds, as the period-wise branch
                // does.
                _dsData.AcceptChanges();
                ViewState["CurrentFormDataStore"] = _dsData;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                grid_row_count = 0;
                glVchDetail.DataBind();

            }
        }
    }
    /// <summary>
    /// Protected accounts check, will check for Protected account codes when Debit amount is entered
    /// </summary>
    /// <param name="sender">Debit amount text box</param>
    /// <param name="e">Event arguments</param>
    protected void TXT_VD_DR_AMT2_TextChanged(object sender, EventArgs e)
    {

        // Reloads the DataSet; the edited line is found below by its transaction number.
        _dsData = (DataSet)ViewState["CurrentFormDataStore"];

        decimal vdAmt = 0;
        decimal AmountDr = 0;
        decimal AmountCr = 0;

        RadNumericTextBox txtAmt = (RadNumericTextBox)sender;
        // A blank box becomes "0.00" so the Convert.ToDecimal call below gets a number.
        if (string.IsNullOrWhiteSpace(txtAmt.Text))
        {
            txtAmt.Text = "0.00";
        }

        GridViewRow rowsub = (GridViewRow)txtAmt.NamingContainer;

        GridViewRow rows = (GridViewRow)txtAmt.NamingContainer;
        Label  lbl_AccType = (Label)rowsub.FindControl("lblno");

        // vdAmt is read here, before any protected-account reset. Later steps that test vdAmt
        // still see the amount as typed.
        vdAmt = Convert.ToDecimal(txtAmt.Text);

        // A positive debit zeroes the credit box in the same row and disables it. A zero debit
        // leaves the credit box as it was.
        if (vdAmt > 0)
        {

            for (int i = 0; i < glVchDetail.Rows.Count; i++)
            {
                RadNumericTextBox TXT_VD_CR_AMT2 = (RadNumericTextBox)rows.FindControl("TXT_VD_CR_AMT2");
                TXT_VD_CR_AMT2.Enabled = false;
                TXT_VD_CR_AMT2.Text = "0.00";
            }

        }


        Label lbl = (Label)rows.FindControl("lblno");

        string lbl1 = lbl.Text;
        _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
        // Narrows the detail view to the edited line so DefaultView[0] below is that line; if it
        // is not found, only the totals run.
        _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + lbl1 + "'";
        if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
        {

            // The protected-account lookup goes through the IDBVoucherEntry service.
            IDBVoucherEntry userEntry = new GLSetup.VoucherEntry();
            try
            {
                // Strips every character that is neither a word character nor a digit, so
                // "100-200.01" becomes "10020001". The result is passed as both the from and to
                // account code.
                string strProtecCode = System.Text.RegularExpressions.Regex.Replace(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString(), @"[^\w\d]", "");
                _envelope = userEntry.GetProtecAccounts(UXUtilities.CompanyCode, strProtecCode, strProtecCode, Txt_VouchType.Text.ToString());
                // The service result's master DataSet is expected to contain GL_PROTECACC. The
                // first row decides what happens.
                _InitialisationValue = (DataSet)_envelope.GetMaster();
                if (_InitialisationValue.Tables.Count > 0)
                {
                    if (_InitialisationValue.Tables["GL_PROTECACC"].Rows.Count > 0)
                    {

                        // pa_protec_on 1 with pa_protec_lvl 1 shows an alert and resets the amount
                        // to 0. Any other level shows a confirm dialog and keeps the amount. A
                        // null or other pa_protec_on raises no message.
                        if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 1)
                        {
                            string message = "Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.";

                             if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 1)
                                {
                                // addScriptTags is false here, so the script string carries its
                                // own script tags. The confirm call at the next step passes true
                                // and omits them.
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script> alert('" + message + "');</script>", false);
                                // Resetting the text means the reporting debit written after this
                                // block becomes 0. vdAmt still holds the typed value.
                                txtAmt.Text = "0";
                                }
                            else
                                {
                                ScriptManager.RegisterStartupScript(this, this.GetType(),"Warning","OpenConfirmDialog('" + message + "');", true);
                                }
                        }
                        else if (_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"] != DBNull.Value && Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_on"]) == 3)
                        {
                            string message = "Account code " + _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"].ToString() + " is protected for debit entry.";
                            if (Convert.ToInt32(_InitialisationValue.Tables["GL_PROTECACC"].Rows[0]["pa_protec_lvl"]) == 2)
                            {
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> OpenConfirmDialog('" + message + "');</script>", false);

                            }
                            else
                            { 
                                ScriptManager.RegisterStartupScript(this, typeof(Page), "Warning", "<script> alert('" + message + "');</script>", false);
                                // Cell 11's text is cleared to "0" along with the amount box.
                                rows.Cells[11].Text = "0";
                                txtAmt.Text = "0";
                            }
                        }                      
                    }
                }
            }
            finally
            {
                // The references are dropped even if the service call throws; the exception still
                // leaves the handler.
                userEntry = null;
                _InitialisationValue = null;
            }



            // The box's text becomes VD_DR_REPCURR2, the second reporting-currency debit, not
            // VD_DR_AMT. Text set to "0" by a protected-account reset is stored as 0.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR2"] = (!string.IsNullOrWhiteSpace(txtAmt.Text) ? txtAmt.Text.ToString() : "0");
            // A positive typed debit zeroes the second reporting credit, matching the disabled
            // credit box.
            if (vdAmt > 0) _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR2"] = "0";
            // The rate is worked back from the typed amount as VD_DR_REPCURR2 / VD_DR_AMT, only
            // when the current rate and VD_DR_AMT are both positive. This also rules out dividing
            // by zero. For example, 50 / 200 gives 0.25, which is then shown in
            // TXT_exchrate_curr2.
            if (Convert.ToInt32(ViewState["baseRate"]) == 1)
            {
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR2"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]);

                RadNumericTextBox txt1 = (RadNumericTextBox)rows.FindControl("TXT_exchrate_curr2");
                txt1.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"].ToString();
            }
            else if (Convert.ToInt32(ViewState["baseRate"]) == 2)
            {
                // The date-wise case derives and shows the rate the same way; other baseRate
                // values leave the rate as it was.
                if (Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"]) > 0 && Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]) > 0)
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"] = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR2"]) / Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]);

                RadNumericTextBox txt1 = (RadNumericTextBox)rows.FindControl("TXT_exchrate_curr2");
                txt1.Text = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr2"].ToString();
            }



            // Convert.ToInt32 turns a missing UpdateAction into 0, so the first edit sets it to 2
            // and later edits set it to 3.
            if (Convert.ToInt32(ViewState["UpdateAction"]) == 0)
                ViewState["UpdateAction"] = 2;
            else
                ViewState["UpdateAction"] = 3;

        }


        // The filter is cleared so the sums cover every line, not just the edited one. Compute
        // returns DBNull when there are no values to sum, and that is read as 0.
        _dsData.AcceptChanges();
        _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
        // Sums cover only the second reporting-currency columns, not VD_DR_AMT or VD_CR_AMT.
        object sumDr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR2)", string.Empty);
        object sumCr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR2)", string.Empty);
        AmountDr = sumDr == DBNull.Value ? 0 : Convert.ToDecimal(sumDr);
        AmountCr = sumCr == DBNull.Value ? 0 : Convert.ToDecimal(sumCr);

        // The totals are written after every debit edit, including edits where the line was not
        // found.
        txtQtyDr.Text = AmountDr.ToString();
        txtQtyCr.Text = AmountCr.ToString();
        // The difference is debit minus credit; totals of 150 and 100 show 50.
        txtQtyDiff.Text = (Convert.ToDecimal(AmountDr) - Convert.ToDecimal(AmountCr)).ToString();


    }
}
}
