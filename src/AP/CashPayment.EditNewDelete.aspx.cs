/*
 * Posts and removes cash payment vouchers from a web page: it writes general-ledger detail lines
 * for a voucher, finds the next voucher number, works out a due date, and handles the Edit, New
 * and Delete toolbar buttons. The two insert methods write debit lines from the payee table and
 * credit lines from the withholding-tax table, and both number their lines from the shared page
 * field TransNo. Both also read the same page state: company, year, period, site, User, the date
 * picker, the type and currency drop-downs and the five rate text boxes. Deletion runs in a fixed
 * order: TopDelete_Click loads the cheque data, ValidateOnDelete returns "0" or a message, and
 * DeleteCheque removes the related rows inside a TransactionScope that commits only when
 * f_DeleteVoucher returns 1. Most methods catch their own exceptions, log them through ErrorLogger
 * and show the message in lblError instead of passing the error on.
 */
using System;
using System.Data;
using System.Transactions;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using Telerik.Web.UI;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using iSherp_Core.GL;
using iSherp_Core.GL.Processes;
using GLDataLayer;

namespace alroRex.AP
{
    public partial class CashPayment : System.Web.UI.Page
    {
        #region Methods

        /// <summary>
        /// Writes one debit detail line for each payee row whose DEBIT is above zero. Rows with a
        /// zero or negative debit are skipped and use no line number. The method returns the result
        /// of the last InsertPayeeVchrDetail call, or 0 when dtCheque is null or no row qualifies.
        /// </summary>
        private int InsertPayee_DebitDetails(string voucher_no, DataTable dtCheque)
        {
            // A single envelope is reused as well. SetMaster is called on each pass with the same
            // detail object, so each insert sees the values just assigned.
            IEnvelope env = new Envelope();
            // One detail object is reused for every row, so every field is assigned again on each
            // pass and nothing carries over from the previous row.
            GL_VCHRDETAIL vchdetail = new GL_VCHRDETAIL();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            int result = 0;
            // There is no transaction in this method. If a row fails, lines already inserted stay,
            // the error is shown, and the result of the last successful insert is returned.
            try
            {
                // A null table posts nothing, and the method returns 0.
                if (dtCheque != null)
                {
                    // Select() with no filter returns all rows of the table as an array.
                    foreach (DataRow dr in dtCheque.Select())
                    {
                        //**** payee debit entry ******//
                        if (Convert.ToDecimal(dr["DEBIT"]) > 0)
                        {
                            string BudgetAnalysis;
                            // Empty text becomes null so the budget analysis, cost centre and
                            // party columns get no value rather than an empty string.
                            if (dr["BGT_ANALYSIS"].ToString() == "") BudgetAnalysis = null;
                            else BudgetAnalysis = dr["BGT_ANALYSIS"].ToString();

                            string CostCentre;
                            // Dashes are stripped from the displayed cost-centre and account
                            // codes, because the stored codes have none. A code made only of
                            // dashes is treated as empty.
                            if ((Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty)) == "")
                                CostCentre = null;
                            else CostCentre = Regex.Replace(dr["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty);

                            string SubLedger;
                            if (dr["SUB_LEDGER"].ToString() == "") SubLedger = null;
                            else SubLedger = dr["SUB_LEDGER"].ToString();

                            // The voucher type is the displayed text of ddlType, not its value.
                            // Company, year and period come from page fields, so every line of the
                            // voucher shares the same header.
                            vchdetail.VD_CO_CODE = company;
                            vchdetail.VD_VCHR_TYPE = ddlType.SelectedItem.Text;
                            vchdetail.VD_YEAR = year;
                            vchdetail.VD_VCHR_PER = period;
                            // Every line carries the voucher number passed in by the caller.
                            vchdetail.VD_VCHR_NO = voucher_no;
                            // TransNo is read before it is incremented below, so the first line
                            // takes whatever value TransNo holds on entry.
                            vchdetail.VD_TRANS_NO = TransNo;
                            // For example, an account shown as "1100-01" is stored as "110001".
                            // The account title from the row becomes the line description.
                            vchdetail.VD_ACC_CODE = Regex.Replace(dr["CA_ACC_CODE"].ToString(), "[-]", string.Empty); ;
                            vchdetail.VD_DT_HIJ = null;
                            vchdetail.VD_DESC = dr["CA_TITLE"].ToString(); ;
                            vchdetail.VD_DESC_ARB = null;
                            // Each payee line is a pure debit. The credit amount and every credit
                            // reporting-currency amount are zero.
                            vchdetail.VD_DR_AMT = Convert.ToDecimal(dr["DEBIT"]);
                            vchdetail.VD_CR_AMT = 0;
                            vchdetail.VD_REF = string.Empty;
                            vchdetail.VD_AMT_SETOFF = 0;
                            // The reconciliation, posting and verification tags are written as the
                            // text "0", not as numbers.
                            vchdetail.VD_RECON_TAG = "0";
                            vchdetail.VD_RECON_DT_HIJ = null;
                            vchdetail.VD_PST_TAG = "0";
                            vchdetail.VD_BANK_STNO = null;
                            vchdetail.VD_COSTCNTR_CODE = CostCentre;
                            vchdetail.VD_QUANTITY = 0;
                            vchdetail.VD_PARTY_CODE = SubLedger;
                            // The creator is the page's User value, and the creation time is the
                            // server clock. The modified date is set to DateTime.MinValue on
                            // insert.
                            vchdetail.VD_CREATEDBY = this.User;
                            vchdetail.VD_MODIFIEDBY = null;
                            vchdetail.VD_CREATEDWHEN = DateTime.Now;
                            vchdetail.VD_MODIFIEDWHEN = DateTime.MinValue;
                            // SelectedDate is nullable, and Convert.ToDateTime of a null value
                            // gives DateTime.MinValue, so a missing date is not caught here.
                            vchdetail.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            vchdetail.VD_VERIFIED = "0";
                            // The currency code is the value of ddlCurrency, unlike the voucher
                            // type, which uses the displayed text.
                            vchdetail.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            vchdetail.VD_FCTRANS_TAG = "0";
                            // Each reporting-currency amount is the line amount times the rate in
                            // its text box. For example, a debit of 100 at a rate of 3.75 gives
                            // 375. Rate text that is blank or not numeric throws and stops posting
                            // at this row.
                            vchdetail.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            vchdetail.VD_CR_REPCURR1 = 0;
                            vchdetail.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            vchdetail.VD_CR_REPCURR2 = 0;
                            vchdetail.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            vchdetail.VD_CR_REPCURR3 = 0;
                            vchdetail.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            vchdetail.VD_CR_REPCURR4 = 0;
                            vchdetail.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["DEBIT"]);
                            vchdetail.VD_CR_REPCURR5 = 0;
                            vchdetail.VD_REF1 = null;
                            vchdetail.VD_REF2 = null;
                            vchdetail.VD_REF3 = null;
                            // The site code comes from the page, as in the credit lines.
                            vchdetail.VD_SITE_CODE = this.site;
                            vchdetail.VD_PACKET_RECVD = 0;
                            vchdetail.VD_PACKET_SENT = 0;
                            // Only the first analysis column carries row data. Columns two to five
                            // are empty strings, not null.
                            vchdetail.VD_ANALYSIS1 = BudgetAnalysis;
                            vchdetail.VD_ANALYSIS2 = string.Empty;
                            vchdetail.VD_ANALYSIS3 = string.Empty;
                            vchdetail.VD_ANALYSIS4 = string.Empty;
                            vchdetail.VD_ANALYSIS5 = string.Empty;
                            vchdetail.VD_CUSTSUPP_CODE = null;
                            vchdetail.VD_CUSTSUPP_TYPE = null;
                            vchdetail.VD_REF_11 = null;
                            vchdetail.VD_REF_12 = null;
                            vchdetail.VD_REF_13 = null;
                            vchdetail.VD_YEAREND_TAG = "0";
                            // Both payee and withholding-tax lines are written with the
                            // financial-effect flag "1".
                            vchdetail.VD_FIN_EFFECT = "1";
                            vchdetail.VD_ISSUED = "";
                            vchdetail.VD_ISSUED_BY = "";

                            env.SetMaster(vchdetail);
                            // The result is overwritten on every inserted row, so only the last
                            // insert's value reaches the caller.
                            result = vchr.InsertPayeeVchrDetail(env);
                            // TransNo is a page field shared with InsertWHTDetail. Lines are
                            // numbered in the order these methods run, so calling them in a
                            // different order changes the line sequence.
                            TransNo++;
                        }
                        //**** end payee debit entry ******//
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the foreach, so later rows are not posted. The message is
                // shown in red on lblError.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Writes one credit detail line for each withholding-tax row whose WHT_AMT is above zero.
        /// It first sums all amounts to decide whether to post at all. It returns the result of the
        /// last InsertWHTVchrDetail call, or 0 when nothing is posted.
        /// </summary>
        private int InsertWHTDetail(string voucher_no, DataTable dtCheque, DataTable dtWht)
        {
            // This is a running sum over all rows, negatives included.
            decimal totalWhtshare;
            totalWhtshare = 0;
            int result = 0;
            try
            {
                IEnvelope env = new Envelope();
                GL_VCHRDETAIL vchdetail = new GL_VCHRDETAIL();
                iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");

                // The total is used only to decide whether any credit lines are written. If the
                // table holds only zero or negative amounts, nothing is posted.
                if (dtWht.Rows.Count > 0)
                {
                    // For example, amounts 50, -10 and 0 give a total of 40. Posting goes ahead,
                    // but only the row of 50 gets a credit line.
                    foreach (DataRow dr in dtWht.Rows)
                    {
                        totalWhtshare += Convert.ToDecimal(dr["WHT_AMT"]);
                    }
                }
                else
                {
                    totalWhtshare = 0;
                }
                //*****credit entry of supplier ******//
                if (totalWhtshare > 0)
                {
                    // These analysis, supplier and cost-centre values stay empty strings for every
                    // credit line, unlike the payee lines, which use null.
                    string analysis1 = "";
                    string analysis2 = "";
                    string analysis3 = "";
                    string analysis4 = "";
                    string analysis5 = "";
                    string supplier = "";
                    string set_off_cust = "";

                    // Each row is tested again on its own, so a positive total does not post zero
                    // or negative rows.
                    foreach (DataRow dr in dtWht.Select())
                    {
                        if (Convert.ToDecimal(dr["WHT_AMT"]) > 0)
                        {
                            vchdetail.VD_CO_CODE = company;
                            vchdetail.VD_VCHR_TYPE = ddlType.SelectedItem.Text;
                            vchdetail.VD_YEAR = year;
                            vchdetail.VD_VCHR_PER = period;
                            vchdetail.VD_VCHR_NO = voucher_no;
                            // This continues the numbering used by the payee lines whenever
                            // InsertPayee_DebitDetails runs first, so one voucher has one unbroken
                            // sequence.
                            vchdetail.VD_TRANS_NO = TransNo;
                            // Credit lines are written with an empty account code and description.
                            vchdetail.VD_ACC_CODE = string.Empty; ;
                            vchdetail.VD_DT_HIJ = null;
                            vchdetail.VD_DESC = string.Empty;
                            vchdetail.VD_DESC_ARB = null;
                            vchdetail.VD_DR_AMT = 0;
                            // Each withholding-tax line is a pure credit. The debit amount and
                            // every debit reporting-currency amount are zero.
                            vchdetail.VD_CR_AMT = Convert.ToDecimal(dr["WHT_AMT"]);
                            vchdetail.VD_REF = string.Empty;
                            vchdetail.VD_AMT_SETOFF = 0;
                            vchdetail.VD_RECON_TAG = "0";
                            vchdetail.VD_RECON_DT_HIJ = null;
                            vchdetail.VD_PST_TAG = "0";
                            vchdetail.VD_BANK_STNO = null;
                            // The cost-centre column receives set_off_cust, and the party column
                            // receives supplier. Both are empty strings declared above.
                            vchdetail.VD_COSTCNTR_CODE = set_off_cust;
                            vchdetail.VD_QUANTITY = 0;
                            vchdetail.VD_PARTY_CODE = supplier;
                            vchdetail.VD_CREATEDBY = User;
                            vchdetail.VD_MODIFIEDBY = null;
                            vchdetail.VD_CREATEDWHEN = DateTime.Now;
                            vchdetail.VD_MODIFIEDWHEN = DateTime.MinValue;
                            vchdetail.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                            vchdetail.VD_VERIFIED = "0";
                            vchdetail.VD_CURR_CODE = ddlCurrency.SelectedValue;
                            vchdetail.VD_FCTRANS_TAG = "0";
                            vchdetail.VD_DR_REPCURR1 = 0;
                            // The same rate boxes as the payee lines are used, on the credit side.
                            // For example, 40 at a rate of 3.75 gives a credit of 150.
                            vchdetail.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            vchdetail.VD_DR_REPCURR2 = 0;
                            vchdetail.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            vchdetail.VD_DR_REPCURR3 = 0;
                            vchdetail.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            vchdetail.VD_DR_REPCURR4 = 0;
                            vchdetail.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            vchdetail.VD_DR_REPCURR5 = 0;
                            vchdetail.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr["WHT_AMT"]);
                            vchdetail.VD_REF1 = null;
                            vchdetail.VD_REF2 = null;
                            vchdetail.VD_REF3 = null;
                            vchdetail.VD_SITE_CODE = this.site;
                            vchdetail.VD_PACKET_RECVD = 0;
                            vchdetail.VD_PACKET_SENT = 0;
                            vchdetail.VD_ANALYSIS1 = analysis1;
                            vchdetail.VD_ANALYSIS2 = analysis2;
                            vchdetail.VD_ANALYSIS3 = analysis3;
                            vchdetail.VD_ANALYSIS4 = analysis4;
                            vchdetail.VD_ANALYSIS5 = analysis5;
                            vchdetail.VD_CUSTSUPP_CODE = null;
                            vchdetail.VD_CUSTSUPP_TYPE = null;
                            vchdetail.VD_REF_11 = null;
                            vchdetail.VD_REF_12 = null;
                            vchdetail.VD_REF_13 = null;
                            vchdetail.VD_YEAREND_TAG = "0";
                            vchdetail.VD_FIN_EFFECT = "1";
                            vchdetail.VD_ISSUED = "";
                            vchdetail.VD_ISSUED_BY = "";

                            env.SetMaster(vchdetail);
                            // The result is overwritten on every inserted row and returned after
                            // the loop.
                            result = vchr.InsertWHTVchrDetail(env);

                            // The line number moves on only after an insert, so skipped rows leave
                            // no gaps.
                            TransNo++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops posting at the failing row. Earlier lines stay written,
                // because there is no transaction here.
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Finds the voucher number for the selected voucher type from that type's settings. With
        /// automatic numbering it takes the current maximum in the chosen scope and adds one. With
        /// manual numbering it checks the typed number. It returns null when no number can be
        /// produced or an exception is caught.
        /// </summary>
        private string CreateVoucherNumber()
        {
            string MaxNo = "0";
            string result = null;
            try
            {
                // The voucher type code used for every lookup below is the displayed text of
                // ddlVoucher.
                string _vtNo = ddlVoucher.SelectedItem.Text.Equals(DBNull.Value)
                    ? "" : ddlVoucher.SelectedItem.Text;
                // Only the first row of the voucher-type result is read. If there is no row,
                // Rows[0] throws, the catch shows the error, and the method returns null.
                DataSet dsVoucher = (DataSet)vchr.GetVoucherTypeByCode(_vtNo).GetMaster();
                string _isAutoNoAllow = dsVoucher.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();

                // VT_AUTO_NO "1" means automatic numbering and "0" means the number is typed by
                // the user. Any other value matches neither branch and leaves the result null.
                if (_isAutoNoAllow == "1")
                {
                    // VT_INIT_AT_PER_END sets the numbering scope: "1" restarts per period, "0"
                    // restarts per year, and "3" takes the maximum by voucher date. Other codes
                    // leave the result null.
                    string _vouhcerNoResetCode = dsVoucher.Tables[0].Rows[0]["VT_INIT_AT_PER_END"].ToString();

                    if (_vouhcerNoResetCode == "1")
                    {
                        // For example, a period maximum of "120" becomes "121" through
                        // ValidateVoucher.
                        MaxNo = vchr.GetMaximumVoucherNoByPeriod(company, _vtNo, year, period);
                        result = ValidateVoucher(MaxNo);
                    }
                    else if (_vouhcerNoResetCode == "0")
                    {
                        // The yearly maximum ignores the period, so numbers keep rising across the
                        // periods of one year.
                        MaxNo = vchr.GetMaximumVoucherNoByYear(company, _vtNo, year);
                        result = ValidateVoucher(MaxNo);
                    }
                    else if (_vouhcerNoResetCode == "3")
                    {
                        // With no selected date the current time is used, so numbering by date
                        // falls back to today.
                        DateTime? _date = dtDate.SelectedDate.Equals(DBNull.Value)
                            ? DateTime.Now : dtDate.SelectedDate;

                        // The date-based lookup also receives year and period with the selected
                        // date.
                        MaxNo = vchr.GetMaximumVoucherNoByDate(company, _vtNo, year, period, _date);
                        result = ValidateVoucher(MaxNo);
                    }
                }

                // Manual numbering: the number typed in txtVchrno is checked for existence, not
                // generated.
                if (_isAutoNoAllow == "0")
                {
                    string _newVoucherno = txtVchrno.Text;
                    bool exist;
                    // The existence check includes the site, which the maximum lookups above do
                    // not take.
                    exist = vchr.CheckIfVoucherExist(company, site, year, period, _vtNo, _newVoucherno);

                    // When the typed number already exists, it is returned unchanged and only the
                    // error label is shown, so the caller gets a non-null value in this case too.
                    if (exist == true)
                    {
                        result = _newVoucherno;
                        lblError.Visible = true;
                        lblError.ForeColor = System.Drawing.Color.Red;
                        lblError.Text = "Voucher No. Already Exist, Select Unique Voucher No.";
                    }
                    else if (exist == false)
                    {
                        // A typed number that is free is checked by ValidateVoucher and used as
                        // typed.
                        MaxNo = _newVoucherno;
                        // The incremented value from ValidateVoucher is discarded. Only a null
                        // result matters here, and it blocks the typed number. For example, a free
                        // typed "500" is returned as "500".
                        result = ValidateVoucher(MaxNo) == null ? null : _newVoucherno;
                    }
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns the number that follows voucherno, as text. For example, "120" gives "121". A
        /// number above 9999999999 gives null and a limit message that names the voucher type from
        /// ddlType.
        /// </summary>
        private string ValidateVoucher(string voucherno)
        {
            string result = "0";
            try
            {
                if (String.IsNullOrEmpty(voucherno))
                {
                    result = null;
                }

                // The limit is ten nines. Anything above it stops numbering for this voucher type
                // and shows the message instead of a number.
                if (Convert.ToDouble(voucherno) > 9999999999)
                {
                    result = null;
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "You have reached maximum voucher no. limit of " + ddlType.SelectedItem.Text + " which is '9999999999'. Unable to genarate any more voucher.";
                }
                else
                {
                    // The text is parsed as a 64-bit integer, because ten-digit numbers do not fit
                    // in an int.
                    result = Convert.ToString((Convert.ToInt64(voucherno) + 1));
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Computes a payment due date from li_date using a preference read through GetPrefPerm.
        /// "0" applies a fixed-day rule, "1" adds a configured number of days, and any other value
        /// leaves the result null. Errors are shown on lblError, and the result stays null.
        /// </summary>
        private DateTime? CalDueDate(DateTime? li_date)
        {
            DateTime? due_date = null;
            // This conversion runs before the try, so it is not covered by the catch. A null
            // li_date becomes DateTime.MinValue.
            DateTime MyDateTime = Convert.ToDateTime(li_date);
            int thisDayDate = MyDateTime.Day;

            try
            {
                int result;
                string _pref = vchr.GetPrefPerm("00", "GLCP", "0000001300");

                if (_pref == "0")
                {
                    // On or before the 15th the date moves to the 22nd of the same month. For
                    // example, the 10th plus (22 - 10) = 12 days gives the 22nd.
                    if (thisDayDate <= 15)
                    {
                        result = 22 - thisDayDate;
                        due_date = MyDateTime.AddDays(result);
                    }
                    else if (thisDayDate > 15)
                    {
                        // After the 15th, the result always lands on the 7th of the following
                        // month. For example, 20 March plus 25 days is 14 April, and 7 - 14 = -7
                        // moves it back to 7 April. Likewise 16 January gives 10 February, then 7
                        // February.
                        result = 25;
                        due_date = MyDateTime.AddDays(result);
                        // The day is read again after adding 25 days because month lengths differ,
                        // so only the new day says how far the date is from the 7th.
                        result = Convert.ToDateTime(due_date).Day;
                        result = 7 - result;
                        due_date = Convert.ToDateTime(due_date).AddDays(result);
                    }
                }

                else if (_pref == "1")
                {
                    // The number of days is stored as text in a second preference and read only in
                    // this branch.
                    string _days = vchr.GetPrefNoOfDays("00", "GLCP", "0000001400");
                    // A non-numeric preference throws here and is caught below, which leaves the
                    // due date null.
                    int value = Convert.ToInt32(_days);
                    // Zero or a negative number of days means no due date, not the voucher date
                    // itself.
                    if (value > 0)
                        due_date = MyDateTime.AddDays(value);
                    else
                        due_date = null;

                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return due_date;
        }


        /// <summary>
        /// Returns the marked withholding-tax rate data for the given supplier, cast to a DataSet.
        /// There is no catch here, so any exception goes to the caller.
        /// </summary>
        private DataSet GetWhtRateAndType(string supplier)
        {
            return (DataSet)vchr.GetMarkedWhtRate(supplier).GetMaster();
        }
        private void SetWhtRateAndType(DataSet _dsWht)
        {
            try
            {
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Returns the next cheque number, one more than CreateMaxChq for the page's company and
        /// year. For example, 1045 gives 1046. There is no catch here.
        /// </summary>
        private decimal GetMaxCheque()
        {
            return vchr.CreateMaxChq(company, year) + 1;
        }
        #endregion

        #region Button_Events

        /// <summary>
        /// Opens an existing cheque for editing. It marks the page as not new in ViewState, loads
        /// the cheque data, and requires at least one row in Tables[0]. It then shows the entry
        /// panel only when ValidateonEdit returns "0", and otherwise shows that method's reply as
        /// the error message.
        /// </summary>
        private void TopEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The voucher page view is made visible before any checks, so it is shown even
                // when validation then fails.
                RadPageViewVoucher.Visible = true;
                this.ViewState["isNew"] = false;
                DataSet _dsedit = GetChequedetails();

                if (_dsedit.Tables[0].Rows.Count > 0)
                {
                    string result = ValidateonEdit(_dsedit);
                    if (result == "0")
                    {
                        // The controls are loaded before PopulateDetails fills them from the
                        // loaded data.
                        LoadControls();
                        PopulateDetails(_dsedit);
                        pnlList.Visible = false;
                        pnlNew.Visible = true;     
                        TopControl.TopNewEnabled = false;
                        TopControl.TopEditEnabled = true;  
                    }
                    else
                    {
                        // A failed validation is shown in lblMessage with the error image, not in
                        // lblError, which is used only for the no-row case and for exceptions.
                        lblMessage.Text = result;
                        imgsuccess.Visible = false;
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        return;
                    }
                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found!";
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Opens a blank entry panel when ValidateonNew returns "0". It sets isNew to true in
        /// ViewState and enables Save. Any other reply is shown as an error message. This handler
        /// has no try, so it relies on ValidateonNew catching its own errors.
        /// </summary>
        private void TopNew_Click(object sender, System.EventArgs e)
        {
            string result = ValidateonNew();

            if (result == "0")
            {
                pnlList.Visible = false;
                LoadControls();
                pnlNew.Visible = true;
                ViewState["isNew"] = true;
                TopControl.TopSaveEnabled = true; 
                lblError.Text = "";
            }
            else
            {
                lblMessage.Text = result;
                imgsuccess.Visible = false;
                lblMessage.Visible = true;
                imgerror.Visible = true;
                return;
            }
        }
        /// <summary>
        /// Returns "0" when GetAllVoucherType gives at least one voucher type for the current user
        /// and company. A null data set or an empty first table gives the message that no voucher
        /// is allowed.
        /// </summary>
        private string ValidateonNew()
        {
            string result = "0";
            try
            {
                DataSet _ds = new DataSet();
                _ds = (DataSet)_getvch.GetAllVoucherType(User, company).GetMaster();

                if (_ds == null)
                {
                    return "No voucher allowed on this user";
                }
                else
                {
                    if (_ds.Tables[0].Rows.Count <= 0)
                        return "No voucher allowed on this user";
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Deletes the loaded cheque after ValidateOnDelete returns "0". isDelete is set in
        /// ViewState before GetChequedetails is called. Validation failures appear in lblMessage,
        /// and a missing record or an exception appears in lblError.
        /// </summary>
        private void TopDelete_Click(object sender, System.EventArgs e)
        {
            try
            {

                // The delete path checks Tables[1] for rows, while edit checks Tables[0].
                this.ViewState["isDelete"] = true;
                DataSet _ds = GetChequedetails();

                if (_ds.Tables[1].Rows.Count > 0)
                {
                    // The same data set is passed to both validation and deletion, so both work on
                    // one loaded copy.
                    string result = ValidateOnDelete(_ds);
                    if (result == "0")
                    {
                        DeleteCheque(_ds);
                    }
                    else
                    {
                        lblMessage.Text = result;
                        imgsuccess.Visible = false;
                        lblMessage.Visible = true;
                        imgerror.Visible = true;
                        return;
                    }

                }
                else
                {
                    lblError.Visible = true;
                    lblError.ForeColor = System.Drawing.Color.Red;
                    lblError.Text = "No Record Found!";
                }
            }
            catch (Exception ex)
            {
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Runs the delete checks in a fixed order and returns the first failing message, or "0"
        /// when all pass. The order is: later cheques, cancelled status, verified voucher, closed
        /// date, user authorization, reconciliation (when enabled), then knock-off for cheque type
        /// "0". All cheque values are read from the first row of the GL_CHEQUES table and the first
        /// row of Table1.
        /// </summary>
        private string ValidateOnDelete(DataSet _dsGetRecordsForDelete)
        {
            try
            {
                string chequestatus = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                string verify = _dsGetRecordsForDelete.Tables["Table1"].Rows[0]["ACTUAL_VM_VERIFIED"].ToString();
                decimal chequeno = Convert.ToDecimal(_dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string bankcode = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string vouchertype = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string voucherno = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string chequetype = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string company_code = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string year = _dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                int period = Convert.ToInt32(_dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                DateTime chequedate = Convert.ToDateTime(_dsGetRecordsForDelete.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);

                //code below are use to check if cheque is knocked off .
                string tkycode = "";
                string tkbcode = "";
                string tkchqvch = "";
                decimal tkchqno;
                tkchqno = 0;
                string tkytype = "";
                string tkymcode = "";
                string tkymtype = "";
                int tkperiopic = 0;
                string tkptypic = "";
                string tkvchsrc = "";

                // The tracking lookup uses the cheque's own company, year, bank, voucher type and
                // number, with the flag "1".
                DataSet _ds = (DataSet)vchr.GetEditTrackKnockoff(company_code, year, bankcode, vouchertype, chequeno, "1").GetMaster();
                // The knock-off fields stay at their defaults when no tracking row exists, and
                // these defaults are what the knock-off lookup receives.
                if (_ds.Tables[0].Rows.Count > 0)
                {
                    tkycode = _ds.Tables[0].Rows[0]["TK_CHQ_YEAR"].ToString();
                    tkbcode = _ds.Tables[0].Rows[0]["TK_BANK_CODE"].ToString();
                    tkchqvch = _ds.Tables[0].Rows[0]["TK_CHQ_VCHR_TYPE"].ToString();
                    tkchqno = Convert.ToDecimal(_ds.Tables[0].Rows[0]["TK_CHQ_NO"]);
                    tkymcode = _ds.Tables[0].Rows[0]["TK_YEAR_SRC"].ToString();
                    tkperiopic = Convert.ToInt32(_ds.Tables[0].Rows[0]["TK_PERIOD_SRC"]);
                    tkptypic = _ds.Tables[0].Rows[0]["TK_VCHRTYPE_SRC"].ToString();
                    tkvchsrc = _ds.Tables[0].Rows[0]["TK_VCHRNO_SRC"].ToString();
                    tkytype = _ds.Tables[0].Rows[0]["TK_TYPE"].ToString();
                }

                //*****This step was added to check wether there sre cheque considered after this..
                decimal maxvchrno = vchr.ValidateLastCheque(company_code, year, bankcode, vouchertype, period, voucherno);
                // A negative result from this lookup is read as a data error, not as a cheque
                // number.
                if (maxvchrno < 0)
                    return "Database has been corrupted";
                // Only the most recent cheque can be changed. Any higher cheque number on the same
                // bank and voucher type blocks it.
                if (maxvchrno > chequeno)
                    return "You can not revise this cheque beacuse you have created cheque(s) after this.";

                // The status must equal "Cancelled" exactly, case included, for this block to
                // apply.
                if (chequestatus == "Cancelled")
                    return "This cheque has been cancelled and cannot be revised.";

                // Any value other than "0", including an empty one, counts as verified.
                if (verify != "0")
                {
                    return "The voucher of this cheque is verified therefore it can not be deleted.";
                }

                // A positive count means the cheque date falls in a closed period.
                int cancelChk = vchr.CheckClosedDate(chequedate, "00");
                if (cancelChk > 0)
                    return "Cheque date" + chequedate.ToString() + "has been closed";


                // A reply of "0" blocks the user. Any other reply lets the checks go on.
                string _userauthorize = vchr.CheckifUserEditAuthorize(vouchertype, User);
                if (_userauthorize == "0")
                {
                    return "You are not authorize to revise this cheque.";
                }

                // Preference 0000000700 turns on the reconciliation check. If the row is missing,
                // dr[0] throws and the catch returns the exception message.
                DataRow[] dr = _dsPreference.Tables[0].Select("PD_PROPERTYCODE = '0000000700'");
                string update = dr[0]["PD_USERVALUE"].ToString();
                // check for reconcile
                if (update == "1")
                {
                    // The count covers the voucher's detail lines for this company, type, year,
                    // period and number.
                    int _count = vchr.GetReconciledEntriesCount(company_code, vouchertype, year, period, voucherno);

                    if (_count < 0)
                        return "Unexpected error encountered while getting reconcile information from voucher detail.";

                    if (_count > 0)
                        return "Voucher has reconciled entries";
                }

                // The knock-off check applies only to cheque type "0". The voucher is treated as
                // knocked off when its set-off amount differs from the tracked knock-off amount.
                if (chequetype == "0")
                {
                    // A set-off amount of zero skips the knock-off comparison. For example, a
                    // set-off of 500 against a tracked 500 passes, while 500 against 300 blocks
                    // the delete.
                    decimal setoffamt = vchr.GetSetOffAmountonEdit(company_code, vouchertype, year, period, voucherno);
                    if (setoffamt < 0)
                    {
                        return "Data has been corrupted";
                    }
                    if (setoffamt > 0)
                    {
                        decimal knockoffamt = vchr.GetKnockoffAmountonEdit(company_code, tkycode, tkbcode, tkchqvch, tkchqno, tkytype, tkymcode, tkperiopic, tkptypic, tkvchsrc);
                        if (knockoffamt != setoffamt)
                        {
                            return "Voucher has been knocked off.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown in lblMessage with the error image through
                // Utilities.SetMessage, then logged.
                string reply = ex.Message;
                if (reply != null)
                {
                    lblMessage.Visible = true;
                    Utilities.SetMessage(lblMessage, reply, MessageType.Error);
                    imgerror.Visible = true;
                    iSherp_Core.ErrorLogger.AddError(ex);                  
                }
                // ex.Message is never null, so the exception text is what the caller sees.
                return reply ?? "Unexpected error encountered while validating this cheque.";
            }
            // "0" is the only value the button handler treats as passing.
            return "0";
        }

        /// <summary>
        /// Removes a cheque and its voucher. It reads the cheque values from the first GL_CHEQUES
        /// row and totals the withholding tax. After a voucher pre-check it opens a
        /// TransactionScope and removes advice references, the supplier WHT total, WHT detail, STSP
        /// rows, cheque rows, the voucher and, when enabled, the voucher master. The scope commits
        /// only when f_DeleteVoucher returns 1.
        /// </summary>
        private void DeleteCheque(DataSet _dsRecords)
        {
            TransactionScope scope = null;
            try
            {
                string chequestatus = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_STATUS"].ToString();
                decimal chequeno = Convert.ToDecimal(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_NO"]);
                string bankcode = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_GL_BANK_CODE"].ToString();
                string vouchertype = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_TYPE"].ToString();
                string voucherno = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_NO"].ToString();
                string chequetype = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_TYPE"].ToString();
                string company_code = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_CO_CODE"].ToString();
                string year = _dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_YEAR"].ToString();
                int period = Convert.ToInt32(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_VCHR_PER"]);
                DateTime chequedate = Convert.ToDateTime(_dsRecords.Tables["GL_CHEQUES"].Rows[0]["CHQ_DT"]);
                // The paid-to value is read from the first table by index, while every other value
                // is read by table name.
                string paidto = _dsRecords.Tables[0].Rows[0]["CHQ_PAID_TO"].ToString();
                decimal vwhtamt;
                vwhtamt = 0;
                string wht_type = "";

                // The amounts of all WHT detail rows are reversed from the supplier; the first
                // row supplies the type.
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    // For example, WHT rows of 40 and 10 give 50, which is removed from the
                    // supplier's total below.
                    foreach (DataRow whtRow in _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows)
                        vwhtamt = vwhtamt + Convert.ToDecimal(whtRow["CWD_WHT_AMT"]);
                    wht_type = _dsRecords.Tables["GL_CHQWHTDETAIL"].Rows[0]["CWD_WHT_TYPE"].ToString();
                }
                // This pre-check runs before the scope is opened. Any reply other than "0" is
                // shown, and nothing is deleted.
                string checkdelvch = f_CheckDeleteVoucher(company_code, vouchertype, voucherno, year, period);
                if (checkdelvch != "0")
                {
                    lblError.Visible = true;
                    lblError.Text = checkdelvch;
                    imgerror.Visible = true;
                    return;
                }

                // Enlisting database work done from here on is rolled back on Dispose unless
                // Complete is called first.
                scope = new TransactionScope();
                if (_dsRecords.Tables["GL_CHQADVICE"].Rows.Count > 0)
                {
                    // Advice references are removed only when the loaded data has advice rows.
                    vchr.DeleteReferenceForCancel(company_code, year, bankcode, vouchertype, chequeno);
                }
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(wht_type))
                    {
                        DataSet _dsrent = (DataSet)vchr.GetSupplierRent(wht_type).GetMaster();
                        string data;
                        // With no rent row for the WHT type, the value counts as "1", so the
                        // supplier WHT total is left unchanged.
                        if (_dsrent.Tables[0].Rows.Count > 0)
                        {
                            data = _dsrent.Tables[0].Rows[0]["ST_RENT"].ToString();
                        }
                        else
                        {
                            data = "1";
                        }

                        if (data != "1")
                        {
                            // The supplier's withholding total is reduced by the summed amount for
                            // this WHT type, with the paid-to value as the supplier and the
                            // cheque's year.
                            int resultSupp = vchr.RemoveSuppWHT(vwhtamt, company_code, wht_type, paidto, year);
                        }

                    }
                }
                if (_dsRecords.Tables["GL_CHQWHTDETAIL"].Rows.Count > 0)
                {
                    int res = vchr.DeleteWhtDetailForCancel(company_code, year,
                                                            bankcode, vouchertype,
                                                            chequeno);
                }

                if (_dsRecords.Tables["GL_CHQSTSP"].Rows.Count > 0)
                {
                    int res = vchr.DeleteSTSPForCancel(company_code,
                                                        year, bankcode,
                                                        vouchertype, chequeno);
                }

                if (_dsRecords.Tables["GL_CHEQUES"].Rows.Count > 0)
                {
                    int res = vchr.DeleteChequeDetailForCancel(company_code,
                                                           year, bankcode,
                                                           vouchertype, chequeno);
                }
                // Each delete above, the voucher delete and the optional master delete use the
                // same company, year, type and number taken from the cheque row.
                int r = f_DeleteVoucher(company_code, year, period, vouchertype, voucherno, "0", bankcode, chequeno);
                // The VDEL preference decides whether the voucher master row is also deleted.
                string test = _RAA.GetReplacePreferences("VDEL", "0000000100");
                // A missing VDEL preference counts as "0", which keeps the voucher master row.
                if (string.IsNullOrEmpty(test) || test == "")
                {
                    test = "0";
                }
                // The master row is deleted only when the preference is "1" and the voucher delete
                // succeeded.
                if (test == "1" && r == 1)
                {
                    int delvchmaster = vchr.DeleteVoucherMaster(company_code, year,
                                                            period, vouchertype,
                                                            voucherno);
                }
                // The deletes above are kept only when the voucher itself has been deleted.
                if (r == 1) scope.Complete();
                // Dispose without a prior Complete rolls back every delete made inside the scope.
                scope.Dispose();

                // Success is judged only by f_DeleteVoucher returning 1.
                if (r == 1)
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Chq No. " + chequeno + " has been deleted.!";
                    imgsuccess.Visible = true;
                    // The list grid is bound again only after a committed delete.
                    ReBindGridList();
                    return;
                }
                else
                {
                    lblMessage.Visible = true;
                    lblMessage.Text = "Information, Chq No. " + chequeno + " cannot be deleted due to some error.!";
                    imgsuccess.Visible = false;
                    imgerror.Visible = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                // The scope is disposed when an exception occurs, so an uncompleted transaction is
                // rolled back before the error is shown.
                if (scope != null) scope.Dispose();
                iSherp_Core.ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }
        #endregion
    }
}
