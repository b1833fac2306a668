/*
 * Checks a receipt on the revise-receipt page before it is saved, reading page controls,
 * ViewState, page fields and lookups made through chq and vchr. Validates runs a fixed sequence:
 * period and date checks, amount checks, account and subledger lookups, currency defaulting,
 * withholding-tax checks, cost-centre checks, and last the balance checks through
 * CheckNegativeBalance. The WHT checkbox and the enabled state of the Knockoff and Withholding Tax
 * tabs decide which of these blocks run. The method can also change the currency dropdown and the
 * page-level currency code, so calling it has side effects on the page.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Telerik.Web.UI;

using iSherp_Core;

using iSherp_Core.GL;

using System.Data.Sql;
using System.Web.Services;
using System.Windows.Forms;
using GLDataLayer;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using CrystalDecisions.CrystalReports.Engine;
using System.Security.Cryptography;
using GLSetup.PersistenceLayer.DTO;
using alroRex.UserControls.CheckLists;

using System.Linq.Expressions;




namespace alroRex.GL
{
    public partial class IReviseReceipt : System.Web.UI.Page
    {
        #region [Validates]

        /// <summary>
        /// Returns "0" when every check passes, otherwise the message of the first failed check.
        /// Checks run in a fixed order and stop at the first failure, so moving a block changes
        /// which message the user sees. Any exception is logged and shown in lblError, and the
        /// method then returns the error text instead of "0".
        /// </summary>
        public string Validates()
        {
            // Starts as "0", the success value; only the catch block replaces it, because every
            // failed check returns its own message directly.
            string function_return_value;
            function_return_value = "0";
            // Grid rows kept in ViewState between postbacks; only the WHT branches below read
            // them, for the cost centre and for per-row balance checks.
            System.Data.DataTable dtTab = (System.Data.DataTable)(ViewState["CurrentTable"]);

            // Tabs are looked up by their display text, so renaming either tab in the markup
            // changes whether these lookups find it; their Enabled flags switch the knockoff and
            // WHT blocks on or off.
            RadTab WHTType = rdStrip.FindTabByText("Withholding Tax");
            RadTab Knockoff = rdStrip.FindTabByText("Knockoff");

            // Read before the try block, so ViewState must already hold a boolean under "isNew" or
            // the unboxing cast throws past the error handler.
            bool isNew = (Boolean)(ViewState["isNew"]);

            try
            {
                bool isWHT = chkIswHT.Checked;
                // A blank credit amount counts as 0 here; this value is only compared against the
                // knockoff difference further down.
                decimal amount = string.IsNullOrEmpty(txtcdtAmt.Text) ? 0 : Convert.ToDecimal(txtcdtAmt.Text);

                //General Template Validation

                string closedPeriodMonth = vchr.CheckClosedPeriod(period, year, company);
                // CheckClosedPeriod returns "0" for an open period; any other value blocks the
                // receipt.
                if (closedPeriodMonth != "0")
                {
                    return "Receipts cannot be made in the closed period.";
                }

                string recType = ddlVchType.SelectedItem.Text;
                if (string.IsNullOrEmpty(recType))
                {
                    return "You have not specified voucher type.";
                }

                //Check Voucher No is auto ot manual input.If it is manual voucher number must be entered.
                DataSet ds = (DataSet)chq.GetVoucherTypeByCode(ddlVchType.SelectedValue).GetMaster();
                // Reads the first row of the voucher type's master data; a VT_AUTO_NO of "0" means
                // numbering is manual, so the user must type the voucher number.
                string autoVchr = ds.Tables[0].Rows[0]["VT_AUTO_NO"].ToString();

                if (autoVchr == "0")
                {
                    if (string.IsNullOrEmpty(txtVchrno.Text))
                    {
                        return "You have not specified voucher number.";
                    }
                }

                //Validate date for receipt 
                DateTime vdate = new DateTime();
                if (!dtDate.SelectedDate.HasValue)
                {
                    return "Error: Receipt Date Cannot be Empty";
                }
                vdate = Convert.ToDateTime(dtDate.SelectedDate.ToString());
                // The date must fall inside the active month: the year is checked against the
                // active month's start date and the month against its end date. A date in the
                // active month but in another year fails on the year test.
                if ((UXUtilities.ActiveMonthStartDate.Year != vdate.Year)
                    || (UXUtilities.ActiveMonthEndDate.Month != vdate.Month))
                {
                    return "You have specified an invalid date.";
                }

                // Uses the "00" code; any positive result means the date is already closed.
                int closedDate = chq.CheckClosedDate(vdate, "00");
                if (closedDate > 0)
                {
                    return "Receipt date" + vdate.ToString() + "has been closed";
                }

                if (string.IsNullOrEmpty(dtDate.SelectedDate.ToString()))
                {
                    return "Error: Receipt Date Cannot be Empty";
                }

                // The post-dated checks come in two steps, so the second can read
                // SelectedDate.Value only after the first has ensured a value exists.
                if (chkpostdt.Checked == true)
                {
                    if (!rdposted.SelectedDate.HasValue)
                    {
                        return "Please enter a valid post dated date.";
                    }
                }

                if (chkpostdt.Checked == true)
                {
                    // Compares with a nullable cheque date; if no cheque date is set, the lifted
                    // comparison is false and the check passes. Equal dates are rejected, so the
                    // post-dated date must be strictly later.
                    if (rdposted.SelectedDate.Value <= rdchqdate.SelectedDate)
                    {
                        return "Post Dated Cheque Date cannot be less than or equal to cheque date.";
                    }
                }

                //Check for empty or negative amount which is not a WHT Transaction
                if (isWHT == false)
                {
                    //if amount has a negative
                    if ((txtcdtAmt.Text == "" || txtcdtAmt.Text == null || txtcdtAmt.Text == "0") || (Convert.ToDecimal(txtcdtAmt.Text) < 0))
                    {
                        return "You have specified an invalid amount.";
                    }
                }

                decimal lcWHTAmt, lcCreditAmt;

                if (!string.IsNullOrEmpty(txtTaxAmt.Text))
                {
                    lcWHTAmt = Convert.ToDecimal(txtTaxAmt.Text);
                }
                else
                {
                    lcWHTAmt = 0;
                }

                if (!string.IsNullOrEmpty(txtcdtAmt.Text))
                {
                    lcCreditAmt = Convert.ToDecimal(txtcdtAmt.Text);
                }
                else
                {
                    lcCreditAmt = 0;
                }

                // The bank amount is the credit less the tax. For example, a credit of 1000 with
                // tax of 150 gives 850 and passes, while a credit of 100 with tax of 100 gives 0
                // and fails. This check runs for WHT receipts too.
                decimal dlcBankAmt = lcCreditAmt - lcWHTAmt;
                if (dlcBankAmt <= 0)
                {
                    return "Receipt amount must be greater than zero.";
                }

                //Check if Knockoff tab enabled
                if (Knockoff.Enabled == true)
                {
                    decimal ldBalance;
                    decimal ldAllocatedAmt;
                    decimal ldDifAmount;

                    if (string.IsNullOrEmpty(DebitAmt.Text))
                    {
                        ldBalance = 0;

                    }
                    else
                    {
                        ldBalance = Convert.ToDecimal(DebitAmt.Text);
                    }

                    if (string.IsNullOrEmpty(CreditAmt.Text))
                    {
                        ldAllocatedAmt = 0; 
                    }
                    else
                    {
                        ldAllocatedAmt = Convert.ToDecimal(CreditAmt.Text);
                    }

                    ldDifAmount = ldBalance - ldAllocatedAmt;
                    if (ldDifAmount > 0)
                    {
                        if (ldDifAmount != amount)
                        {
                            return "The entered amount is different for sum selected vouchers";
                        }
                    }
                }

                //Check for Account with delete marks. First Debit a/c

                string ls_debit_code, ls_credit_code;
                // Hyphens are stripped before every account lookup, so "12-34" is checked as
                // "1234".
                ls_debit_code = System.Text.RegularExpressions.Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                ls_credit_code = System.Text.RegularExpressions.Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);

                // The credit account must be a detail account and active. The empty-code test
                // comes after both lookups, so an empty code gets whichever lookup message fails
                // first.
                bool reldetailCode = chq.ChkDetailCode(company, ls_credit_code); //Check for detail Account
                if (reldetailCode==false)
                {
                    return "You have specified an invalid tax credit A/c.";
                }
                string retSt = chq.ValidateInactiveAccCode(company, ls_credit_code);
                if (retSt == "0")
                {
                    return "You have specified an invalid tax credit A/c code.";
                }
                if (string.IsNullOrEmpty(ls_credit_code))
                {
                    return "You have specified an invalid tax credit A/c code.";
                }

                //Debit Account
                reldetailCode = chq.ChkDetailCode(company, ls_debit_code); //Check for detail Account
                if (reldetailCode == false)
                {
                    return "You have specified an invalid tax credit A/c.";
                }
                string retSt1 = chq.ValidateInactiveAccCode(company, ls_debit_code);
                if (retSt1 == "0")
                {
                    return "You have specified an invalid tax credit A/c code."; //DEBIT ACC is inactive
                }
                if (string.IsNullOrEmpty(ls_debit_code))
                {
                    return "You have specified an invalid tax debit A/c code.";
                }

                // Compared after stripping hyphens, so two codes that differ only in hyphens count
                // as the same account.
                if (ls_debit_code == ls_credit_code)
                {
                    return "Debit and credit code can not be same.";
                }

                //Validations For header 1

                //Cheque no should not be empty
                string autoSysChq = ds.Tables[0].Rows[0]["VT_AUTO_SYSNO"].ToString();
                // A VT_AUTO_SYSNO of "0" on the same voucher-type row means the system does not
                // assign the number, so the cheque field must be filled.
                if (autoSysChq == "0")
                {
                    if (string.IsNullOrEmpty(_txt_Cheque.Text))
                    {
                        return "You have specified an invalid receipt no.";
                    }
                }

                //Debit Account- SL Code Validation
                if (!string.IsNullOrEmpty(SLB_CODE.Text))
                {
                    string val = vchr.f_ValidateParty(SLB_CODE.Text, company);
                    if (val == "0")
                    {
                        return "You have specified an invalid " + SLB_CODE.Text + " for debit a/c.";
                    }
                }

                //Payer A/C- SL Code Validation
                if (!string.IsNullOrEmpty(SLP_CODE.Text))
                {
                    string val = vchr.f_ValidateParty(SLP_CODE.Text, company);
                    if (val == "0")
                    {
                        return "You have specified an invalid " + SLP_CODE.Text + " for Payer";
                    }
                }

                //WHT A/C- SL Code Validation
                if (!string.IsNullOrEmpty(SLCR_CODE.Text))
                {
                    string val = vchr.f_ValidateParty(SLCR_CODE.Text, company);
                    if (val == "0")
                    {
                        return "You have specified an invalid " + SLCR_CODE.Text + " for WHT";
                    }
                }

                // ls_CurrCode is not declared in this method, so this assignment sets page-level
                // state that later code can read.
                ls_CurrCode = ddlCurrency.SelectedItem.Text;
                string IsMultiCurrAllow = vchr.IsMultiCurrAllow();

                // Falls back to the base currency when none is chosen or when multiple currencies
                // are not allowed, and writes that value back into the dropdown.
                if (string.IsNullOrEmpty(ls_CurrCode) || ls_CurrCode == "0" || IsMultiCurrAllow == "0")
                {
                    ls_CurrCode = vchr.GetBaseCurrncy();
                    ddlCurrency.SelectedValue = ls_CurrCode; 
                }


                //Credit Account Last 3 Analysis Code
                string ls_CR_Anal3 = System.Text.RegularExpressions.Regex.Replace(ANAB_CODE.Text, "[-]", string.Empty);
                string ls_CR_Anal4 = System.Text.RegularExpressions.Regex.Replace(ANAB_CODE.Text, "[-]", string.Empty);
                string ls_CR_Anal5 = System.Text.RegularExpressions.Regex.Replace(ANAB_CODE.Text, "[-]", string.Empty);

                string ls_CR_Anal3_Code = System.Text.RegularExpressions.Regex.Replace(ANAB_CODE.Text, "[-]", string.Empty);
                string ls_CR_Anal4_Code = System.Text.RegularExpressions.Regex.Replace(ANAB_CODE.Text, "[-]", string.Empty);

                // Payer last 3 Analysis Code
                string ls_PAY_Anal3 = System.Text.RegularExpressions.Regex.Replace(ANAP_CODE.Text, "[-]", string.Empty);
                string ls_PAY_Anal4 = System.Text.RegularExpressions.Regex.Replace(ANAP_CODE.Text, "[-]", string.Empty);
                string ls_PAY_Anal5 = System.Text.RegularExpressions.Regex.Replace(ANAP_CODE.Text, "[-]", string.Empty);
                string ls_PAYAnal3_Code = System.Text.RegularExpressions.Regex.Replace(ANAP_CODE.Text, "[-]", string.Empty);
                string ls_PAY_Anal4_Code = System.Text.RegularExpressions.Regex.Replace(ANAP_CODE.Text, "[-]", string.Empty);

                // WHT last 3 Analysis Code
                string ls_PAY_Anal3_CR = System.Text.RegularExpressions.Regex.Replace(ANACR_CODE.Text, "[-]", string.Empty);
                string ls_PAY_Anal4_CR = System.Text.RegularExpressions.Regex.Replace(ANACR_CODE.Text, "[-]", string.Empty);
                string ls_PAY_Anal5_CR = System.Text.RegularExpressions.Regex.Replace(ANACR_CODE.Text, "[-]", string.Empty);
                string ls_PAYAnal3_Code_CR = System.Text.RegularExpressions.Regex.Replace(ANACR_CODE.Text, "[-]", string.Empty);
                string ls_PAY_Anal4_Code_CR = System.Text.RegularExpressions.Regex.Replace(ANACR_CODE.Text, "[-]", string.Empty);



                //Withholding tab Validations
                if (WHTType.Enabled == true) //Only for activated tab.Otherwise need to skip these validations
                {

                    //Withholding Tax Type
                    string val_a9 = ddl_WHTType.SelectedItem.Text;
                    if (string.IsNullOrEmpty(val_a9))
                    {
                        return "You have not specified WHT type.";
                    }

                    //WHT Credit Account Validations
                    string ls_credit_code5 = System.Text.RegularExpressions.Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);

                    // The WHT account from COACR_CODE must be a detail account and active, with
                    // the same lookups as the main accounts.
                    bool relwhtdetailCode = chq.ChkDetailCode(company, ls_credit_code5); //Check for detail Account
                    if (relwhtdetailCode == false)
                    {
                        return "You have specified an invalid tax debit A/c.";
                    }

                    //Debit code of withholding CR

                    string wht_Debitcode1 = chq.ValidateInactiveAccCode(company, ls_credit_code5);
                    if (wht_Debitcode1 == "0")
                    {
                        return "You have specified an inactive tax debit account code."; //DEBIT WHT ACC is inactive
                    }
 
                    string val_a11;
                    decimal lcTAmount;

                    val_a11 = txtContract.Text;

                    lcTAmount = string.IsNullOrEmpty(txtTaxAmt.Text) ? 0 : Convert.ToDecimal(txtTaxAmt.Text);
                    // A blank, zero or negative tax amount is rejected, so a later WHT amount of 0
                    // can only occur when this tab is disabled.
                    if ((string.IsNullOrEmpty(txtTaxAmt.Text) || (lcTAmount == 0)) || (lcTAmount < 0))
                    {
                        return "You have not specified valid tax amount.";
                    }

                }// End of WHT tab validations

                string ls_payer = System.Text.RegularExpressions.Regex.Replace(CCP_CODE.Text, "[-]", string.Empty);
                string ls_pay_CC_Code = ls_payer;
                string ls_debit_code1 = System.Text.RegularExpressions.Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);

                // For WHT receipts with grid rows, the payer cost centre is taken from the first
                // grid row instead of the CCP_CODE field.
                if (isWHT)
                {
                    if (dtTab.Rows.Count > 0)
                    {
                        string cost_centre = dtTab.Rows[0]["CC_COSTCNTR_CODE"].ToString();
                        ls_payer = cost_centre;
                    }
                }

                // The payer cost centre is validated only for non-WHT receipts; "0" from
                // f_ValidateCostCentre means invalid.
                if (!isWHT)
                {
                    string ls_valid_data = vchr.f_ValidateCostCentre(company, ls_payer, "2", "2");
                    if (ls_valid_data == "0")
                    {
                        //Check Cost Centre Code
                        return "You have defined an invalid " + txtDesCCPayee.Text + " for payer.";
                    }
                }
                //debit
                string ls_debit = System.Text.RegularExpressions.Regex.Replace(CCB_Code.Text, "[-]", string.Empty);

                // The bank-side cost centre from CCB_Code is checked for every receipt, using the
                // same type arguments as the payer check.
                string ls_credit_code3 = vchr.f_ValidateCostCentre(company, ls_debit, "2", "2");
                if (ls_credit_code3 == "0")
                {
                    //Check Cost Centre Code
                    return "You have defined an invalid " + txtDesCC.Text + " for payer.";
                }



                //Amount according actual pv same if wtax tab not activated

                if (isWHT == true)
                {
                    decimal ln_cr_amount;
                    ln_cr_amount = 0;

                    //**************** dgv1  *************************//

                    if (dtTab != null) //For dgv1 table- Debit - only for WHT transactions
                    {
                        // For each grid row, the bank account is checked against that row's DEBIT
                        // less the tax amount when the WHT tab is enabled. For example, a row
                        // debit of 1000 with tax of 150 checks a debit of 850. Debit amounts go in
                        // the second and fourth amount arguments of CheckNegativeBalance.
                        foreach (System.Data.DataRow dr in dtTab.Select())
                        {
                            //if wht validations are made- skip the wht amount adding
                            if (WHTType.Enabled == true)
                            {
                                if (!string.IsNullOrEmpty(txtTaxAmt.Text))
                                {
                                    ln_cr_amount = Convert.ToDecimal(txtTaxAmt.Text);
                                }
                                else
                                {
                                    ln_cr_amount = 0;
                                }
                            }
                            else
                            {
                                ln_cr_amount = 0;
                            }

                            string strCodeValCR = System.Text.RegularExpressions.Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                            decimal debitAmt = Convert.ToDecimal(dr["DEBIT"].ToString()) - ln_cr_amount;


                            // CheckNegativeBalance returns "0" when the posting is allowed; any
                            // other value is text that is placed into the returned message.
                            string chkNeg = CheckNegativeBalance(company,strCodeValCR, 0, debitAmt, 0, debitAmt);
                            if (chkNeg != "0")
                            {
                                return "You are not allowed to enter " + chkNeg + " for A/c " + strCodeValCR;
                            }
                        } //For dgv1 table- debit
                    }

                    if (dtTab != null) //For dgv1 table- Credit - only for WHT transactions
                    {
                        // Each grid row's CREDIT is checked against that row's own CA_ACC_CODE.
                        // Credit amounts go in the first and third amount arguments.
                        foreach (System.Data.DataRow dr in dtTab.Select())
                        {
                            decimal crAmt = Convert.ToDecimal(dr["CREDIT"]);
                            string ls_credit_code_row = System.Text.RegularExpressions.Regex.Replace(dr["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
                            string chkNeg = CheckNegativeBalance(company,ls_credit_code_row, crAmt, 0, crAmt, 0);

                            if (chkNeg != "0")
                            {
                                return "You are not allowed to enter " + chkNeg + " for A/c " + ls_credit_code_row;
                            }
                        }
                    }//For dgv1 table- credit
                }   
                else
                {
                    decimal ln_cr_amount;  //Non WHT transactions
                    ln_cr_amount = 0;

                    // Non-WHT receipts are checked against the header fields rather than the grid.
                    // The tax is subtracted only while the WHT tab is enabled.
                    if (WHTType.Enabled == true)
                    {
                        if (!string.IsNullOrEmpty(txtTaxAmt.Text))
                        {
                            ln_cr_amount = Convert.ToDecimal(txtTaxAmt.Text);
                        }
                        else
                        {
                            ln_cr_amount = 0;
                        }
                    }
                    else
                    {
                        ln_cr_amount = 0;
                    }

                    // The bank account is checked for a debit of the credit amount less the tax.
                    // For example, 1000 with tax of 150 gives 850, or 1000 when the tab is
                    // disabled.
                    decimal wTAmount = Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text)) - ln_cr_amount;
                    string ls_debit_code2 = System.Text.RegularExpressions.Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                    string chkNeg2 = CheckNegativeBalance(company, ls_debit_code2, 0, wTAmount, 0, wTAmount);
                    if (chkNeg2 != "0")
                    {
                        return "You are not allowed to enter " + chkNeg2 + " for A/c " + ls_debit_code2;
                    }

                    string ls_credit_code4 = System.Text.RegularExpressions.Regex.Replace(COAP_CODE.Text, "[-]", string.Empty);
                    // The payer account is checked for a credit of the full amount, with no tax
                    // taken off.
                    decimal crAmt1 = Convert.ToDecimal(string.Format("{0:0.00}", txtcdtAmt.Text));
                    string chkNeg1 = CheckNegativeBalance(company, ls_credit_code4, crAmt1, 0, crAmt1, 0);
                    if (chkNeg1 != "0")
                    {
                        return "You are not allowed to enter " + chkNeg1 + " for A/c " + ls_credit_code4;
                    }
                }

                //Validations when WHT is activated 

                //Debit
                if (WHTType.Enabled == true)
                {
                    decimal WHTAmt;
                    WHTAmt = 0;
                    if (WHTType.Enabled == true)
                    {
                        if (!string.IsNullOrEmpty(txtTaxAmt.Text))
                        {
                            WHTAmt = Convert.ToDecimal(txtTaxAmt.Text);
                        }
                        else
                        {
                            WHTAmt = 0;
                        }
                    }
                    else
                    {
                        WHTAmt = 0;
                    }

                    // The WHT account is checked for a debit equal to the tax only when the tax is
                    // positive and the page-level field negative holds "0".
                    if (WHTAmt > 0)
                    {
                        string ls_credit_code_vr = System.Text.RegularExpressions.Regex.Replace(COACR_CODE.Text, "[-]", string.Empty);

                         if (negative == "0")
                        {
                            decimal debitAmt = WHTAmt;
                            string chkNeg = CheckNegativeBalance(company, ls_credit_code_vr, 0, debitAmt, 0, debitAmt);
                            if (chkNeg != "0")
                            {
                                return "You are not allowed to enter " + chkNeg + " for A/c " + ls_credit_code_vr;
                            }
                        }
                    }
                }




            }
            catch (Exception ex)
            {
                // Any exception from a lookup, conversion or missing control value ends up here.
                // The message is logged and shown in red, and it is returned with an "Error: "
                // prefix, so callers comparing against "0" treat it as a failure.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
                function_return_value = "Error: " + ex.Message;
            }

            return function_return_value;
        }

        #endregion

    }
}
