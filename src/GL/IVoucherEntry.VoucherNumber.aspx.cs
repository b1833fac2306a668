/*
 * Produces a voucher number, either by reading the highest stored number and adding one or by
 * accepting a number the user typed once a uniqueness check passes. It also keeps a grid row's
 * reporting-currency amounts and the page's debit and credit totals in step with an edited
 * exchange rate. Both number builders read the voucher type's VT_INIT_AT_PER_END setting to choose
 * the scope of the lookup or duplicate check: period, year, date within period, or none. Automatic
 * numbers pass through ValidateVoucher, which adds one and enforces the upper limit. Problems are
 * reported to the browser through startup alert scripts, so callers receive an empty string, null
 * or "0" rather than an exception.
 */
using System;
using System.ComponentModel.Design;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using alroRex.Domain.Gl;
using iSherp_Core.GL;
using alroRex.Dao.Gl;
using alroRex.Gl;
using alroRex.TaxonomyTagStore;
using alroRex.Vch;
using GLSetup;
using GLDataLayer;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Transactions;
using iSherp_Core.GL.Gl_Acc_Forms;
using iSherp_Core.GL.GL_Tran_Forms;
using iSherp_Core.GL.GL_Configuration_Forms;
using iSherp_Core.GL.Common;
using CrystalDecisions.ReportSource;

namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        /// <summary>
        /// To Create voucher Number.
        /// </summary>
        /// <returns></returns>
        private string CreateVoucherNumber()
        {
            // Returned as it stands on every path that does not assign it. The result is therefore
            // an empty string when a typed number is a duplicate, when the mode is neither "1" nor
            // "0", or when a step throws before any assignment.
            string vchno = "";
            string voucherNewNo = "0";
            try
            {
                // The voucher type code comes from the query string here, whereas
                // CreateVoucherNumber_Copy reads it from view state.
                string _tovchr = Request.QueryString["VchrType"];
                string _Qstring = autono.ToString();

                IBLChequePaymentOthers pcm = new ChequePaymentOthers();

                // Only the first row of the first table of this data set is read below; if it has
                // no rows, the indexing throws and the catch returns the empty string.
                DataSet ds_vchr_type = (DataSet)UXUtilities.GetVoucherTypeByCode(_tovchr).GetMaster();

                // "1" selects automatic numbering from the stored maximum; "0" selects a number
                // typed into txtVchrNo.
                if (_Qstring == "1")
                {
                    string per_start_stat = ds_vchr_type.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (per_start_stat == "1")
                    {
                        // Scope "1" takes the maximum within the current year and period, so
                        // numbers are counted separately per period; ValidateVoucher then adds
                        // one, e.g. a stored maximum of "41" yields "42".
                        voucherNewNo = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                        vchno = ValidateVoucher(voucherNewNo);

                    }
                    else if (per_start_stat == "0")
                    {
                        // Scope "0" takes the maximum across the whole current year.
                        voucherNewNo = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year);
                        vchno = ValidateVoucher(voucherNewNo);
                    }
                    else if (per_start_stat == "3")
                    {
                        DateTime? chqDate;
                        // Without a picked date the current server time is used, so the date
                        // prefix below reflects the day the request runs.
                        chqDate = ((rdpAddDate.SelectedDate == null) ? System.DateTime.Now : rdpAddDate.SelectedDate);

                        // The maximum is fetched through the cheque-payment business object,
                        // filtered by year, period and the chosen date.
                        voucherNewNo = pcm.GetMaximumVoucherNoByDate(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, UXUtilities.Curr_Per, chqDate);

                        vchno = ValidateVoucher(voucherNewNo);

                        string day, mon;
                        // Day and month are zero-padded to two digits so the prefix is always four
                        // characters, month first, e.g. 5 March gives "0305".
                        if (chqDate.Value.Day > 9)
                            day = chqDate.Value.Day.ToString();
                        else
                            day = "0" + chqDate.Value.Day.ToString();

                        if (chqDate.Value.Month > 9)
                            mon = chqDate.Value.Month.ToString();
                        else
                            mon = "0" + chqDate.Value.Month.ToString();

                        // A number of any other length gets the prefix plus five zeros, e.g. "7"
                        // on 5 March becomes "0305000007". A nine- or ten-character number keeps
                        // only its last six characters behind the new prefix, e.g. "0304000008" or
                        // "304000008" on 5 March both become "0305000008".
                        if (vchno.Length != 10 && vchno.Length != 9)
                        {
                            vchno = mon + day + "00000" + vchno.ToString();
                        }
                        else
                        {

                            string end_no = vchno.Substring(vchno.Length - 6);
                            vchno = mon + day + end_no;

                        }
                    }
                    else
                    {
                        // Any other scope value takes the highest number of this voucher type
                        // regardless of year or period.
                        voucherNewNo = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, _tovchr);
                        vchno = ValidateVoucher(voucherNewNo);
                    }
                }
                else if (_Qstring == "0")
                {
                    // The typed text is neither trimmed nor parsed, so it is checked and returned
                    // exactly as entered.
                    string givenvoucher = ((RadInputControl)txtVchrNo).Text;
                    // Each scope below mirrors the automatic branch, but asks whether the typed
                    // number already exists in that scope instead of fetching a maximum.
                    string per_start_stat = ds_vchr_type.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (per_start_stat == "1")
                    {
                        bool voucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, UXUtilities.Curr_Per, givenvoucher);
                        // On a duplicate an alert is queued for the browser and vchno stays empty,
                        // which is what the caller receives instead of a number.
                        if (voucherExist == true)
                        {
                            voucherNewNo = null;
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherExist == false)
                        {
                            voucherNewNo = givenvoucher;
                            vchno = voucherNewNo;
                        }


                    }
                    else if (per_start_stat == "0")
                    {
                        bool voucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, givenvoucher);
                        if (voucherExist == true)
                        {
                            voucherNewNo = null;
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherExist == false)
                        {
                            voucherNewNo = givenvoucher;
                            vchno = voucherNewNo;
                        }
                    }
                    else if (per_start_stat == "3")
                    {
                        DateTime? chqDate;
                        chqDate = ((rdpAddDate.SelectedDate == null) ? System.DateTime.Now : rdpAddDate.SelectedDate);
                        // Scope "3" passes the chosen date (or the current time) along with year
                        // and period, matching the date filter used for automatic numbering.
                        bool voucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, UXUtilities.Curr_Per, chqDate, givenvoucher);
                        if (voucherExist == true)
                        {
                            voucherNewNo = null;
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherExist == false)
                        {
                            voucherNewNo = givenvoucher;
                            vchno = voucherNewNo;
                        }
                    }
                    else
                    {
                        // No year or period is passed here, so the number must be unique across
                        // the whole voucher type.
                        bool voucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, _tovchr, givenvoucher);
                        if (voucherExist == true)
                        {
                            voucherNewNo = null;
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherExist == false)
                        {
                            voucherNewNo = givenvoucher;
                            vchno = voucherNewNo;
                        }

                    }

                }



                // The manual branch returns the typed number unchanged; only the automatic branch
                // adds one.
                return vchno;
            }
            catch (Exception)
            {
                // Any exception is swallowed and the value reached so far is returned, for example
                // an empty string when the voucher type lookup fails.
                return vchno;
            }
        }
        /// <summary>
        /// To Create voucher Number.
        /// </summary>
        /// <returns></returns>
        private string CreateVoucherNumber_Copy()
        {
            // Follows the same rules as CreateVoucherNumber, but takes the voucher type from view
            // state key "Tovchr", the mode from "autono_copy" and a typed number from vchr_id_mul.
            // If those entries are absent, the result is an empty string. Date-based numbering
            // still reads rdpAddDate.
            string vchno = "";
            string voucherNewNo = "0";
            try
            {
                string _tovchr = (string)this.ViewState["Tovchr"];
                string _Qstring = (string)this.ViewState["autono_copy"];

                IBLChequePaymentOthers pcm = new ChequePaymentOthers();

                DataSet ds_vchr_type = (DataSet)UXUtilities.GetVoucherTypeByCode(_tovchr).GetMaster();

                if (_Qstring == "1")
                {
                    // The same scope codes apply as in CreateVoucherNumber: "1" period, "0" year,
                    // "3" date within period, anything else unrestricted.
                    string per_start_stat = ds_vchr_type.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (per_start_stat == "1")
                    {
                        voucherNewNo = UXUtilities.GetMaximumVoucherNoByPeriod(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, UXUtilities.Curr_Per);
                        vchno = ValidateVoucher(voucherNewNo);

                    }
                    else if (per_start_stat == "0")
                    {
                        voucherNewNo = UXUtilities.GetMaximumVoucherNoByYear(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year);
                        vchno = ValidateVoucher(voucherNewNo);
                    }
                    else if (per_start_stat == "3")
                    {
                        DateTime? chqDate;
                        chqDate = ((rdpAddDate.SelectedDate == null) ? System.DateTime.Now : rdpAddDate.SelectedDate);

                        voucherNewNo = pcm.GetMaximumVoucherNoByDate(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, UXUtilities.Curr_Per, chqDate);

                        vchno = ValidateVoucher(voucherNewNo);

                        string day, mon;
                        if (chqDate.Value.Day > 9)
                            day = chqDate.Value.Day.ToString();
                        else
                            day = "0" + chqDate.Value.Day.ToString();

                        if (chqDate.Value.Month > 9)
                            mon = chqDate.Value.Month.ToString();
                        else
                            mon = "0" + chqDate.Value.Month.ToString();

                        // The five fixed zeros give ten characters only for a one-digit number.
                        // For 12 December and "15" the result is "1212" + "00000" + "15" =
                        // "12120000015", eleven characters.
                        if (vchno.Length != 10 && vchno.Length != 9)
                        {
                            vchno = mon + day + "00000" + vchno.ToString();
                        }
                        else
                        {

                            string end_no = vchno.Substring(vchno.Length - 6);
                            vchno = mon + day + end_no;

                        }
                    }
                    else
                    {
                        voucherNewNo = UXUtilities.GetMaximumVoucherNoAnyway(UXUtilities.CompanyCode, _tovchr);
                        vchno = ValidateVoucher(voucherNewNo);
                    }
                }
                else if (_Qstring == "0")
                {
                    // The typed number comes from vchr_id_mul rather than txtVchrNo.
                    string givenvoucher = vchr_id_mul.Text;
                    string per_start_stat = ds_vchr_type.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();
                    if (per_start_stat == "1")
                    {
                        bool voucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, UXUtilities.Curr_Per, givenvoucher);
                        if (voucherExist == true)
                        {
                            voucherNewNo = null;
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherExist == false)
                        {
                            voucherNewNo = givenvoucher;
                            vchno = voucherNewNo;
                        }


                    }
                    else if (per_start_stat == "0")
                    {
                        bool voucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, givenvoucher);
                        if (voucherExist == true)
                        {
                            voucherNewNo = null;
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherExist == false)
                        {
                            voucherNewNo = givenvoucher;
                            vchno = voucherNewNo;
                        }
                    }
                    else if (per_start_stat == "3")
                    {
                        DateTime? chqDate;
                        chqDate = ((rdpAddDate.SelectedDate == null) ? System.DateTime.Now : rdpAddDate.SelectedDate);
                        bool voucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, _tovchr, UXUtilities.Curr_Year, UXUtilities.Curr_Per, chqDate, givenvoucher);
                        if (voucherExist == true)
                        {
                            voucherNewNo = null;
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherExist == false)
                        {
                            voucherNewNo = givenvoucher;
                            vchno = voucherNewNo;
                        }
                    }
                    else
                    {
                        bool voucherExist = UXUtilities.CheckIfVoucherExist(UXUtilities.CompanyCode, _tovchr, givenvoucher);
                        if (voucherExist == true)
                        {
                            voucherNewNo = null;
                            ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Voucher No. Already Exist, Select Unique Voucher No');</script>", false);
                        }
                        else if (voucherExist == false)
                        {
                            voucherNewNo = givenvoucher;
                            vchno = voucherNewNo;
                        }

                    }

                }



                return vchno;
            }
            catch (Exception)
            {
                // As in CreateVoucherNumber, the catch returns whatever value vchno held when the
                // exception occurred.
                return vchno;
            }
        }

        /// <summary>
        /// To Increment Voucher no. by 1.
        /// </summary>
        /// <param name="voucherno"></param>
        /// <returns></returns>
        private string ValidateVoucher(string voucherno)
        {
            // Stays "0" if parsing throws, so a non-numeric input such as "A1" yields "0" after an
            // alert showing the exception message.
            string voucherRecNo = "0";
            try
            {
                if (string.IsNullOrEmpty(voucherno))
                {
                    // A null or empty maximum is treated as zero, so the result is "1".
                    voucherno = "0";
                }

                // The comparison uses decimal; a value above 9999999999 returns null after an
                // alert, while exactly 9999999999 passes and becomes "10000000000". In the
                // callers' date scope a null here reaches vchno.Length, which throws, and the
                // catch then returns null.
                if (Convert.ToDecimal(voucherno) > 9999999999)
                {
                    voucherRecNo = null;
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('You have reached maximum voucher no. limit ');</script>", false);
                }
                else
                {
                    // Convert.ToInt64 accepts only whole numbers, so "12.5" passes the decimal
                    // test but throws here, and the method returns "0".
                    voucherRecNo = Convert.ToString(Convert.ToInt64(voucherno) + 1);
                }
            }
            catch (Exception ex)
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + ex.Message.ToString() + "');</script>", false);
            }
            return voucherRecNo;
        }

        /// <summary>
        /// Handles an edit to a grid row's exchange-rate box. It converts that row's debit or
        /// credit amount at the new rate, stores the rate and converted amount in _dsData, then
        /// recomputes the page's reporting-currency totals and difference.
        /// </summary>
        protected void TXT_exchrate_curr1_TextChanged(object sender, EventArgs e)
        {
            decimal TXT_exchrate_curr1 = 0;
            decimal TXT_VD_DR_AMT1 = 0;
            decimal TXT_VD_CR_AMT1 = 0;

            RadNumericTextBox TXT = (RadNumericTextBox)sender;
            // An emptied box is reset to "0", so the row's converted amount becomes zero instead
            // of the parse below failing on empty text.
            if (string.IsNullOrEmpty(TXT.Text))
            {
                TXT.Text = "0";
            }
            TXT_exchrate_curr1 = Convert.ToDecimal(TXT.Text);


            // The grid row is reached through the text box's naming container, and its lblno label
            // supplies the VD_TRANS_NO that links it to a data row.
            GridViewRow gvr = (GridViewRow)TXT.NamingContainer;

            Label lblno = (Label)gvr.FindControl("lblno");
            string sno = lblno.Text;


            // Clearing the filter first means the view starts from the whole table, whatever
            // filter earlier code left on it.
            _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

            // A row without a transaction number is skipped entirely, so neither the row nor the
            // totals change.
            if (sno != "")
            {
                // The number is matched as a quoted string literal; only the first matching row in
                // the view is read or updated.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + sno + "'";

                // If no row matches, both amounts stay zero, neither conversion branch runs, and
                // only the totals are recomputed.
                if (_dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count > 0)
                {
                    TXT_VD_DR_AMT1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_AMT"]);
                    TXT_VD_CR_AMT1 = Convert.ToDecimal(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_AMT"]);
                }

                decimal val = 0, qtyDr = 0, QtyCr = 0;
                // Debit takes precedence: a row with both amounts positive has only its debit
                // converted. Example: debit 100 at rate 1.5 puts 150.0 in TXT_VD_DR_AMT1 and
                // VD_DR_REPCURR1.
                if (TXT_VD_DR_AMT1 > 0)
                {
                    RadNumericTextBox RCAMT = (RadNumericTextBox)gvr.FindControl("TXT_VD_DR_AMT1");
                    RCAMT.Text = (TXT_VD_DR_AMT1 * TXT_exchrate_curr1).ToString();
                    // The stored converted value is the text just put into the box, so the grid
                    // and the data row hold the same string.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"] = TXT_exchrate_curr1.ToString();
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_DR_REPCURR1"] = RCAMT.Text.ToString();
                    // AcceptChanges commits every pending change in the whole data set, leaving
                    // all rows marked unchanged, not only this one.
                    _dsData.AcceptChanges();
                }
                else if (TXT_VD_CR_AMT1 > 0)
                {
                    RadNumericTextBox RDAMT = (RadNumericTextBox)gvr.FindControl("TXT_VD_CR_AMT1");
                    RDAMT.Text = (TXT_VD_CR_AMT1 * TXT_exchrate_curr1).ToString();
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["exchrate_curr1"] = TXT_exchrate_curr1.ToString();
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_CR_REPCURR1"] = RDAMT.Text.ToString();
                    _dsData.AcceptChanges();
                }






                val = 0; qtyDr = 0; QtyCr = 0;

                // Clearing the filter again makes the sums below cover every detail row, not only
                // the edited one.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";

                // SUM over a column with no non-null values gives DBNull, which is read as 0.
                object sumDr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_DR_REPCURR1)", string.Empty);
                object sumCr = _dsData.Tables["GL_VCHRDETAIL"].Compute("SUM(VD_CR_REPCURR1)", string.Empty);
                qtyDr = sumDr == DBNull.Value ? 0 : Convert.ToDecimal(sumDr);
                QtyCr = sumCr == DBNull.Value ? 0 : Convert.ToDecimal(sumCr);

                // The difference is the debit total minus the credit total, e.g. totals of 150 and
                // 120 give 30.
                txtQtyDr.Text = qtyDr.ToString();
                txtQtyCr.Text = QtyCr.ToString();
                txtQtyDiff.Text = (Convert.ToDecimal(qtyDr) - Convert.ToDecimal(QtyCr)).ToString();

                // A value of 0, or a missing entry (which converts to 0), becomes 2; any other
                // value becomes 3.
                if (Convert.ToInt32(this.ViewState["UpdateAction"]) == 0)
                    this.ViewState["UpdateAction"] = 2;
                else
                    this.ViewState["UpdateAction"] = 3;

                ENABLE_DISABLE_CR_DR();
            }

        }
    }
}
