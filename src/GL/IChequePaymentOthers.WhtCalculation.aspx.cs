/*
 * Validates, calculates and posts withholding tax (WHT) for a cheque payment page.
 * wf_validatWHTAcc checks the WHT lines held in ViewState["WHTTable"] against the debit amount and
 * the accounts. Parent_CalculateWhtAmt picks either a rate-based or a lump-sum calculation for one
 * WHT type and can round the result. Both calculations keep a running total per company, account
 * code, limit year and WHT type through vchr: they create a zero record on first use and add the
 * current amount as they go, so the year from GetWhtLimitYear must match across calls.
 * UpdateBankCreditMultiDetail then writes one bank credit line per cheque row, net of the WHT and
 * STSP amounts at the same row index, numbering the lines from NewTransNo. Failures are logged and
 * shown in lblMessage instead of being thrown.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Text.RegularExpressions;
using iSherp_Core.Sql;
using Telerik.Web.UI;
using System.Data;
using iSherp_Core;
using iSherp_Core.Schema_Classes;
using GLDataLayer;


namespace alroRex.GL
{
    public partial class IChequePaymentOthers : System.Web.UI.Page
    {

        #region "store procedure methods"
        #region WB_ValidateWhtAccount
        /// <summary>
        /// Description :   This Function validates the WHT entered
        /// Parameters:
        /// row     :   selected WHT type row
        /// ld_AmountPaid   :   debit amount to be matched by the WHT transaction amounts
        /// creditAcc   :   Tax credit account code
        /// bankAcc  :   Bank account code
        /// selectedDate    :   passes the value of Date
        /// Returns     :   bool
        /// </summary>
        #endregion
        private bool wf_validatWHTAcc(DataRow row, decimal ld_AmountPaid, string creditAcc, string bankAcc, DateTime? selectedDate)
        {
            // The result starts true and is only ever set to false. Each failing check writes its
            // message to lblError and, except for the negative taxable amount check, returns at
            // once. When the Withholding Tax tab is disabled or ld_AmountPaid is zero or less,
            // none of the checks run and true is returned, although the lookups before them can
            // still fail and give false.
            bool wf_validatWHTAcc = true;
            int iPrevWHTRows;
            string ls_STcode;
            string ls_STname;
            decimal ld_whtrate;
            decimal ld_taxableAmt;
            decimal ld_transAmt;
            decimal ld_lumpsumamt;
            decimal ld_TotalTransAmt;
            string ls_Exre;


            ld_TotalTransAmt = 0;


            // Check WHT Header
            try
            {
                // These are the WHT lines the user has entered; their WHT_TAXTRAMT values are
                // summed below and must add up to ld_AmountPaid. A missing ViewState entry leaves
                // envelope null, which throws at the row count and ends in the catch with false.
                DataTable envelope = (DataTable)ViewState["WHTTable"];

                // ST_CODE, ST_DESC, ST_WHT_RATE and TXT_EXRE come from the selected WHT type row;
                // a DBNull rate throws and fails the validation.
                ls_STcode = row["ST_CODE"].ToString();
                ls_STname = row["ST_DESC"].ToString();
                ld_whtrate = Convert.ToDecimal(row["ST_WHT_RATE"]);
                // The taxable amount is the debit amount plus the TxtBB value, while the
                // transaction amount is the debit amount alone. For example, debit 1000 and TxtBB
                // 50 give taxable 1050 and transaction 1000. Text that is not a number throws, and
                // the method returns false.
                ld_taxableAmt = Convert.ToDecimal(string.Format("{0:0.00}", this.txtDbtAmt.Text)) + Convert.ToDecimal(TxtBB.Text);
                ld_transAmt = Convert.ToDecimal(string.Format("{0:0.00}", this.txtDbtAmt.Text));
                // The lump-sum amount is fixed at zero here, so the rate check below depends on
                // the rate alone.
                ld_lumpsumamt = 0;
                ls_Exre = row["TXT_EXRE"].ToString();

                // The rent flag is looked up by the type's ST_DESC value and read from the first
                // returned row; no row makes Rows[0] throw, and the method returns false.
                DataSet masterDS1 = (DataSet)vchr.GetSupplierWhtRateLimit(ls_STname).GetMaster();
                string ls_Rent = masterDS1.Tables[0].Rows[0]["ST_RENT"].ToString();

                iPrevWHTRows = envelope.Rows.Count;
                RadTab checkWHT = this.rdStrip.FindTabByText("Withholding Tax");

                // if WHT and Transaction amount >0 
                if (checkWHT.Enabled == true && ld_AmountPaid > 0)
                {
                    // Validation for the header
                    if (string.IsNullOrEmpty(creditAcc) == true)
                    {
                        lblError.Text = "You have not specified Tax credit A/c.";
                        wf_validatWHTAcc = false;
                        return wf_validatWHTAcc;
                    }
                    if (iPrevWHTRows == 0)
                    {
                        this.lblError.Text = "You have not specified WHT type.";
                        wf_validatWHTAcc = false;
                        return wf_validatWHTAcc;
                    }
                    if (string.IsNullOrEmpty(ls_STcode) == true)
                    {
                        this.lblError.Text = "You have not specified WHT type";
                        wf_validatWHTAcc = false;
                        return wf_validatWHTAcc;
                    }

                    #region WHT guDetail1
                    // This check sets false without returning, so the checks after it still run
                    // and may replace the message in lblError; the result stays false either way.
                    if (ld_taxableAmt < 0)
                    {
                        lblError.Text = "Taxable amount must be greater than zero";
                        wf_validatWHTAcc = false;
                    }
                    if (ld_transAmt < 0)
                    {
                        lblError.Text = "Transaction amount must be greater than zero";
                        wf_validatWHTAcc = false;
                        return wf_validatWHTAcc;
                    }
                    if (ld_lumpsumamt < 0)
                    {
                        lblError.Text = "WHT Lumpsum amount cannot be less than zero";
                        wf_validatWHTAcc = false;
                        return wf_validatWHTAcc;
                    }
                    // Reached when the debit is 0 but TxtBB is positive, for example a debit of 0
                    // with TxtBB 50.
                    if (ld_taxableAmt > 0 && ld_transAmt == 0)
                    {
                        lblError.Text = "You have not specified transaction amount";
                        wf_validatWHTAcc = false;
                        return wf_validatWHTAcc;
                    }
                    // A rate above zero is required only when TXT_EXRE is empty and the type is
                    // not a rent type ("0"). For exempt or rent types the rate is cleared instead
                    // and this check is skipped.
                    if (string.IsNullOrEmpty(ls_Exre) && ls_Rent == "0")
                    {
                        if (ld_whtrate <= 0 && ld_lumpsumamt <= 0)
                        {
                            lblError.Text = "You have specified an invalid WHT rate";
                            wf_validatWHTAcc = false;
                            return wf_validatWHTAcc;
                        }
                    }
                    else
                    {
                        ld_whtrate = 0;
                    }

                    // When pf_GetAllowTrans returns false, any positive TxtBB fails here, because
                    // the taxable amount is the transaction amount plus TxtBB: a debit of 1000
                    // with TxtBB 50 gives 1050, which is greater than 1000.
                    bool lb_AllowTrans = vchr.pf_GetAllowTrans();

                    if (lb_AllowTrans == false)
                    {
                        if (ld_taxableAmt > ld_transAmt)
                        {
                            this.lblError.Text = "Taxable amount cannot be greater then transaction amount";
                            wf_validatWHTAcc = false;
                            return wf_validatWHTAcc;
                        }
                    }
                    #endregion			

                    #region WHTDetail1

                    // The comparison below is an exact decimal match. WHT lines of 600 and 400
                    // pass for a paid amount of 1000, while 600 and 399.99 fail.
                    if (envelope.Rows.Count > 0)
                    {

                        foreach (DataRow drow1 in envelope.Rows)
                        {
                            ld_TotalTransAmt += Convert.ToDecimal(drow1["WHT_TAXTRAMT"]);
                        }
                    }
                    else
                    {
                        ld_TotalTransAmt = 0;
                    }
                    if (ld_TotalTransAmt != ld_AmountPaid)
                    {
                        lblError.Text = "Total Transaction amount must be equal to debit amount.";
                        wf_validatWHTAcc = false;
                        return wf_validatWHTAcc;
                    }
                    // This is plain string equality, so codes that differ only in case or dashes
                    // count as different accounts.
                    if (bankAcc == creditAcc)
                    {
                        lblError.Text = "Bank and tax credit A/c code cannot be same.";
                        wf_validatWHTAcc = false;
                        return wf_validatWHTAcc;
                    }
                    if (string.IsNullOrEmpty(creditAcc) == true)
                    {
                        lblError.Text = "You have specified an invalid A/c code, Please enter valid active account code";
                        wf_validatWHTAcc = false;
                        return wf_validatWHTAcc;
                    }

                    #endregion

                }

            }
            catch (Exception e)
            {
                // Any exception, including a bad number in the text boxes or a missing lookup row,
                // is logged and shown in lblMessage with the error image, and the validation
                // fails.
                ErrorLogger.AddError(e);
                Utilities.SetMessage(lblMessage, e.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                return false;
            }
            return wf_validatWHTAcc;
        }

        #region 4.4	WB_CalculateWHTAmount (Invoked from "Saving data" button pressed)
        /// <summary>
        /// Description :   This Function calculates the WHT Amount
        /// Parameters:
        /// row     :   selected WHT type row
        /// dtDate    :   passes the value of Date
        /// chkRoundWht :   rounds the WHT amount when checked
        /// Returns     :   decimal
        /// </summary>
        #endregion
        private decimal Parent_CalculateWhtAmt(DataRow row, DateTime? dtDate, CheckBox chkRoundWht)
        {
            // Returns 0 when the lookups fail. Otherwise it returns the value from f_CalculateWHT
            // or f_CalcLumpsumWHT, and each of those, when it completes, also adds to the stored
            // running total for the limit year.
            decimal parentCalAmt=0;
            bool isnew;
            bool isNewtran;
            string ls_WhtLimitYear = "";
            bool tm_Calcwht = true;
            string ls_STcode;
            string ls_STname;
            decimal ld_whtrate;
            decimal ld_taxableAmt;
            decimal ld_transAmt;
            Decimal ld_lumpsumamt;
            string ls_Exre;
            decimal wf_amtforlimitcheck;


            try
            {
                // PAR_NO_OF_DEC sets how many decimal places the WHT calculations round to.
                DataSet masterDS1 = (DataSet)vchr.GetNoOfDecimals().GetMaster();
                int gi_NoOfDecimals = Convert.ToInt32(masterDS1.Tables[0].Rows[0]["PAR_NO_OF_DEC"]);
                isnew = false;
                isNewtran = true;
                // The limit year groups amounts into July-to-June periods, so the running total
                // used for the limit is read and written per such period.
                ls_WhtLimitYear = this.GetWhtLimitYear(dtDate);
                tm_Calcwht = true;
                ls_STcode = row["ST_CODE"].ToString(); ;
                ls_STname = row["ST_DESC"].ToString();
                ld_whtrate = Convert.ToDecimal(row["ST_WHT_RATE"]);
                ld_taxableAmt = Convert.ToDecimal(string.Format("{0:0.00}", this.txtDbtAmt.Text)) + Convert.ToDecimal(TxtBB.Text);
                ld_transAmt = Convert.ToDecimal(string.Format("{0:0.00}", this.txtDbtAmt.Text));
                ld_lumpsumamt = 0;
                ls_Exre = row["TXT_EXRE"].ToString();



                // Looked up by the type description; if no row comes back, Rows[0] throws and the
                // method returns 0.
                DataSet rateLimitDS = (DataSet)vchr.GetSupplierWhtRateLimit(ls_STname).GetMaster();
                string ls_Rent = rateLimitDS.Tables[0].Rows[0]["ST_RENT"].ToString();
                // ST_WHT_LIMIT is the yearly threshold passed to both calculations; the rent path
                // in f_CalculateWHT replaces it with its own figure.
                decimal dt_limit = Convert.ToDecimal(rateLimitDS.Tables[0].Rows[0]["ST_WHT_LIMIT"]);
                // A positive rate or a rent type ("1") takes the rate and slab calculation; any
                // other type goes to the lump-sum calculation.
                if (ld_whtrate > 0 || ls_Rent == "1")
                {
                    // The supplier account code is passed with its dashes removed; together with
                    // the company, type and year it keys the running total.
                    parentCalAmt = this.f_CalculateWHT(Regex.Replace(this.COAP_CODE.Text, "[-]", string.Empty), company, ls_STcode, (dt_limit.Equals(DBNull.Value)) ? 0 : dt_limit, ld_whtrate, ld_taxableAmt, ld_transAmt, ls_WhtLimitYear, tm_Calcwht, ls_Rent, gi_NoOfDecimals);
                    // Math.Round with no mode rounds halves to even, so 12.5 becomes 12 and 13.5
                    // becomes 14.
                    if (chkRoundWht.Checked == true)
                    {
                        parentCalAmt = Math.Round(parentCalAmt, 0);
                    }

                }
                else
                {
                    wf_amtforlimitcheck = 0;
                    // tm_Calcwht is true, so f_CalcLumpsumWHT takes its branch for new
                    // transactions. wf_amtforlimitcheck, which is 0, is passed as the lump-sum
                    // amount, and that method returns it.
                    parentCalAmt = this.f_CalcLumpsumWHT(Regex.Replace(this.COAP_CODE.Text, "[-]", string.Empty), company, ls_STcode, wf_amtforlimitcheck, (dt_limit.Equals(DBNull.Value)) ? 0 : dt_limit, ld_taxableAmt, ls_WhtLimitYear, tm_Calcwht, ls_Rent, gi_NoOfDecimals);
                    if (chkRoundWht.Checked == true)
                    {
                        parentCalAmt = Math.Round(parentCalAmt, 0);
                    }
                }
            }

            catch (Exception e)
            {
                ErrorLogger.AddError(e);
                Utilities.SetMessage(lblMessage, e.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // On an exception, the amount reached so far is given back; it is 0 unless a
                // calculation had already returned.
                return parentCalAmt;
            }

            return parentCalAmt;
        }
        #endregion
        

        
        #region "UDF methods"


        #region GetWhtLimitYear
        /// <summary>
        /// Description :   This Function Gets the WHT Limit Year
        /// Parameters:
        /// dtDate     :   Takes the Date
        /// </summary>
        /// <returns></returns>
        public string GetWhtLimitYear(DateTime? dtDate)
        {
            int ll_Month;
            // Maps a date to the year its July-to-June period starts in. A date in August of year
            // Y gives Y, a date in March of year Y gives Y - 1, and June stays with the earlier
            // year. A null date converts to DateTime.MinValue, so the result is "0". The current
            // year set here is returned only if the conversion throws.
            int wf_GetWhtLimitYear = DateTime.Now.Year;

            try
            {
                ll_Month = Convert.ToDateTime(dtDate).Month;
                if (ll_Month > 6)
                {
                    wf_GetWhtLimitYear = Convert.ToDateTime(dtDate).Year;
                }
                else
                {
                    wf_GetWhtLimitYear = Convert.ToDateTime(dtDate).Year - 1;
                }
            }
            catch (Exception e)
            {
                ErrorLogger.AddError(e);
                Utilities.SetMessage(lblMessage, e.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                return wf_GetWhtLimitYear.ToString();
            }
            return wf_GetWhtLimitYear.ToString();
        }
        #endregion

        #region 4.5	WF_CalculateWHT(String code, String ls_WhtType, Decimal ld_Limit, Decimal ld_WhtRate, Decimal ld_TaxableAmt, Decimal ld_TransAmt, String ls_Year, Boolean lb_IsNew, String ls_Rent) returns Decimal
        /// <summary>
        /// Description :   This Function Calculates the WHT Amount.
        /// Parameters:
        /// code     :   Code
        /// company     :   Company code
        /// ls_WhtType     :   WHT Type     
        /// ls_Limit     :   Decimal Limit
        /// ld_WhtRate     :   Decimal WHT Rate
        /// ld_TaxableAmt     :   Decimal Taxable Amount
        /// ld_TransAmt     :   Decimal Transsaction Amount
        /// ls_Year     :   String Year
        /// lb_IsNew     :   Bool lb_IsNew
        /// ls_Rent     :   Ls_Rent
        /// gi_NoOfDecimals     :   Number of decimals
        /// Returns     :   Decimal
        /// </summary>
        private decimal f_CalculateWHT(string code, string company, string ls_WhtType, decimal ls_Limit, decimal ld_WhtRate, decimal ld_TaxableAmt, decimal ld_TransAmt, string ls_Year, bool lb_IsNew, string ls_Rent, int gi_NoOfDecimals)
        {
            // Works from the stored running total for the company, code, year and WHT type. Rent
            // types ("1") use the slab table from GetWHTRange; other types apply ld_WhtRate once
            // the running total passes ls_Limit. Either way the stored total is raised by
            // ld_TransAmt. The exception is a missing rate for a non-rent type, where 0 is
            // returned without an update.
            decimal Wf_CalculateWHT = 0;
            decimal ld_Bal = 0;
            decimal ld_slabPercentage = 0;
            decimal ld_slabRange = 0;
            decimal ld_PrevWhtAmt1 = 0;
            decimal ld_PrevWhtAmt2 = 0;
            string istsp = "0";
            string ls_rent = "0";
            string ls_sectype = "0";
            int li_recinsert = 0;
            int updSuceess = 0;
            decimal ld_cumAmount;

            try
            {
                // SW_WHT_AMT is the running total that is compared with the limit; no row means
                // nothing has been counted yet this year.
                DataSet wf_getGLSUPP_WHTPrevAmounts = (DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                if (wf_getGLSUPP_WHTPrevAmounts.Tables[0].Rows.Count > 0)
                {
                    ld_cumAmount = Convert.ToDecimal(wf_getGLSUPP_WHTPrevAmounts.Tables[0].Rows[0]["SW_WHT_AMT"]).Equals(DBNull.Value) ? 0 : Convert.ToDecimal(wf_getGLSUPP_WHTPrevAmounts.Tables[0].Rows[0]["SW_WHT_AMT"]);
                }
                else
                {
                    ld_cumAmount = 0;
                }
                //Check for existing Record
                if (wf_getGLSUPP_WHTPrevAmounts.Tables[0].Rows.Count <= 0)
                {


                    iSherpDbContext.GetSchemaObject("GL_SUPP_WHT");
                    
                    Envelope suppWht = new Envelope();



                    GL_SUPP_WHT mstSuppWHT = new GL_SUPP_WHT();
                    mstSuppWHT.SW_CO_CODE = company;
                    mstSuppWHT.SW_GL_CODE = code;
                    mstSuppWHT.SW_YEAR = ls_Year;
                    mstSuppWHT.SW_WHT_TYPE = ls_WhtType;
                    mstSuppWHT.SW_WHT_AMT = 0;
                    

                    suppWht.SetMaster(mstSuppWHT);
                   
                    li_recinsert = vchr.InsertSupplierWht(suppWht);
                }

                // This check follows the insert, so a missing rate still leaves the zero record in
                // place. The alert is registered as a startup script, and the stored total is not
                // changed.
                if ((ld_WhtRate.Equals(null) || ld_WhtRate == 0) && ls_Rent != "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script>alert('You have not specifed the WHT rate for the given WHT type.!');</script>", false);
                    return 0;
                }
                if (ls_Rent == "1")
                {
                    // A supplier status of "1" or "3" sets the fixed limit 150001 and anything
                    // else sets 0, replacing the ls_Limit argument. The status is also passed to
                    // GetWHTRange to pick the slab table.
                    DataSet masterDS1 = (DataSet)vchr.IsSTSP(company, code).GetMaster();
                    istsp = masterDS1.Tables[0].Rows[0]["SUP_CO_STATUS"].ToString();

                    if (istsp == "1" || istsp == "3")
                    {
                        ls_sectype = "I";
                        ls_Limit = 150001;
                    }
                    else {
                        ls_sectype = "C";
                        ls_Limit = 0;
                    }
                    if (ls_Limit.Equals(null)) {
                        ls_Limit = 0;
                    }
                    // In the rent path the threshold checks only decide whether the slab
                    // calculation runs (ls_rent set to "1"). The amounts assigned in the first two
                    // branches are replaced by the slab result below. Below the limit the result
                    // is 0, and the total is raised right here instead.
                    if (ld_cumAmount > ls_Limit) {
                        Wf_CalculateWHT = ld_TransAmt;
                        ls_rent = "1";
                    }
                    else if (ld_cumAmount + ld_TransAmt > ls_Limit) {
                        Wf_CalculateWHT = ld_cumAmount + ld_TransAmt;
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script>alert('Information: Withholding tax limit has been exceeded.Tax will be deducted in any case even if cheque is revised.');</script>", false);
                        ls_rent = "1";
                    }
                    else
                    {
                        Wf_CalculateWHT = 0;
                        updSuceess = vchr.UpdateSuppWHT(ld_cumAmount + ld_TransAmt, company, code, ls_Year, ls_WhtType);
                    }

                    if (ls_rent == "1")
                    {
                        // Computes the tax already due on the previous running total. The slab for
                        // ld_cumAmount gives a percentage and a start value, and the tax is (total
                        // - (start - 1)) * percentage / 100, rounded. ld_PrevWhtAmt1 stays 0
                        // throughout.
                        DataSet rentalWht = (DataSet)vchr.GetWHTRange(ld_cumAmount, istsp).GetMaster();
                        ld_slabPercentage = Convert.ToDecimal(rentalWht.Tables[0].Rows[0]["WHR_PERCENTAGE"]);
                        ld_slabRange = (Convert.ToDecimal(rentalWht.Tables[0].Rows[0]["WHR_RANGE"]));
                        if (ld_slabPercentage > 0)
                        {
                            if (ld_slabRange > 0)
                            {
                                ld_slabRange = ld_slabRange - 1;
                            }
                            else {
                                ld_slabRange = 0;
                            }
                            ld_Bal = (ld_cumAmount - ld_slabRange);
                            ld_PrevWhtAmt2 = Math.Round((ld_Bal * ld_slabPercentage) / 100,gi_NoOfDecimals);
                            ld_PrevWhtAmt2 = ld_PrevWhtAmt2 + ld_PrevWhtAmt1;
                        }
                        else {
                            ld_PrevWhtAmt2 = 0;
                        }

                        Decimal ld_cumTotalAmt = 0;
                        ld_cumTotalAmt = ld_cumAmount + ld_TransAmt;



                        // Applies the same formula to the new total and subtracts the earlier tax,
                        // so only the increase is charged. Example with a slab starting at 1 at
                        // 10% for both totals: a previous total of 100000 gives 10000, a new total
                        // of 150000 gives 15000, and the result is 5000.
                        DataSet rentalWhtBack = (DataSet)vchr.GetWHTRange(ld_cumTotalAmt, istsp).GetMaster();
                        ld_slabPercentage = Convert.ToDecimal(rentalWhtBack.Tables[0].Rows[0]["WHR_PERCENTAGE"]);
                        ld_slabRange = (Convert.ToDecimal(rentalWhtBack.Tables[0].Rows[0]["WHR_RANGE"]));
                        if (ld_slabPercentage > 0)
                        {
                            if (ld_slabRange > 0)
                            {
                                ld_slabRange = ld_slabRange - 1;
                            }
                            else {
                                ld_slabRange = 0;
                            }
                            Decimal ld_fadiVal = 0;
                            ld_fadiVal = ld_TransAmt;
                            ld_fadiVal = ld_cumAmount + ld_fadiVal - ld_slabRange;
                            Wf_CalculateWHT = (ld_fadiVal * ld_slabPercentage) / 100;
                            Wf_CalculateWHT = Math.Round(Wf_CalculateWHT, gi_NoOfDecimals);
                            Wf_CalculateWHT = Wf_CalculateWHT + ld_PrevWhtAmt1;
                            Wf_CalculateWHT = Wf_CalculateWHT - ld_PrevWhtAmt2;
                        }
                        else {
                            Wf_CalculateWHT = 0;
                        }

                        //Getting the Current Amt again for update Balance//
                        DataSet wf_getTotAmt = (DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                        Decimal ld_tempPrevCumAmount = Convert.ToDecimal(wf_getTotAmt.Tables[0].Rows[0]["SW_WHT_AMT"]);
                        Decimal ld_totAMount = ld_tempPrevCumAmount + ld_TransAmt;

                        // Update it to BS
                        updSuceess = vchr.UpdateSuppWHT(ld_totAMount, company, code, ls_Year, ls_WhtType);
                    }
                }
                else
                {
                    // Once the stored total is already over the limit, only this payment is taxed:
                    // rate 5 on 20000 gives 1000. When this payment crosses the limit, the whole
                    // new total is taxed: limit 100000, total 90000, payment 20000 and rate 5 give
                    // 110000 * 5 / 100 = 5500. A total equal to the limit counts as not over it,
                    // and below the limit nothing is withheld.
                    if (ld_cumAmount > ls_Limit)
                    {
                        Wf_CalculateWHT = ld_TransAmt;
                        Wf_CalculateWHT = Math.Round((Wf_CalculateWHT * ld_WhtRate / 100), gi_NoOfDecimals);
                    }
                    else if (ld_cumAmount + ld_TransAmt > ls_Limit)
                    {
                        Wf_CalculateWHT = ld_cumAmount + ld_TransAmt;
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script>alert('Information: Withholding tax limit has been exceeded.Tax will be deducted in any case even if cheque is revised.');</script>", false);
                        Wf_CalculateWHT = Math.Round((Wf_CalculateWHT * ld_WhtRate / 100), gi_NoOfDecimals);
                    }
                    else
                    {
                        Wf_CalculateWHT = 0;
                    }

                    //Getting the Current Amt again for update Balance//
                    DataSet masterDS11 = (DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                    Decimal ld_tempPrevCumAmount = Convert.ToDecimal(masterDS11.Tables[0].Rows[0]["SW_WHT_AMT"]);
                    Decimal ld_totAMount = ld_tempPrevCumAmount + ld_TransAmt;

                    // Update it to BS
                    updSuceess = vchr.UpdateSuppWHT(ld_totAMount, company, code, ls_Year, ls_WhtType);

                }
            }
            catch (Exception e)
            {
                ErrorLogger.AddError(e);
                Utilities.SetMessage(lblMessage, e.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // An exception returns the amount set so far. In the rent path, this can be a
                // threshold-branch value set before the slab lookup failed.
                return Wf_CalculateWHT;
            }

            return Wf_CalculateWHT;

        }
        #endregion

        #region WF_CalcLumpsumWHT

        /// <summary>
        /// Description :   This Function Calculates the WHT Lumpsum Amount.
        /// Parameters:
        /// code     :   Code
        /// company     :   Company code
        /// ls_WhtType     :   WHT Type     
        /// ld_LumpSumAmt     :   Decimal Lumpsum Amt
        /// ls_Limit     :   Decimal Limit
        /// ld_TaxableAmt     :   Decimal Taxable Amount
        /// ls_Year     :   String Year
        /// lb_IsNew     :   Bool lb_IsNew
        /// ls_Rent     :   Ls_Rent
        /// noOfDecimal     :   Number of decimals
        /// Returns     :   Decimal
        /// </summary>
        private decimal f_CalcLumpsumWHT(string code, string company, string ls_WhtType, decimal ld_LumpSumAmt, decimal ls_Limit, decimal ld_TaxableAmt, string ls_Year, bool lb_IsNew, string ls_Rent, int noOfDecimal)
        {
            // Uses the same running total as f_CalculateWHT, but raises it by ld_TaxableAmt rather
            // than by a transaction amount. In both branches the returned value ends up as
            // ld_LumpSumAmt. The limit comparisons affect only whether the limit-exceeded alert is
            // shown in the second branch.
            decimal Wf_CalcLumpsumWHT = 0;
            decimal ld_Bal = 0;
            int li_recinsert;
            int updSuceess;
            try
            {
                //Get Count to check for an existing record
                DataSet masterDS = (DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                // A missing record counts as a previous total of 0.
                Decimal ld_PrevWhtAmt = masterDS.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(masterDS.Tables[0].Rows[0]["SW_WHT_AMT"]) : 0;

                //Check for existing Record
                if (masterDS.Tables[0].Rows.Count <= 0)
                {

                    // Insert the Record
                    iSherp_Core.IEnvelope worksheetPopID = new Envelope();
                    // The zero record is built on the shared iSherpDbContext.GL_SUPP_WHT object
                    // rather than on a new instance, then inserted through vchr.
                    iSherpDbContext.GetSchemaObject("GL_SUPP_WHT");    
                    iSherpDbContext.GL_SUPP_WHT.SW_CO_CODE = company;
                    iSherpDbContext.GL_SUPP_WHT.SW_GL_CODE = code;
                    iSherpDbContext.GL_SUPP_WHT.SW_YEAR = ls_Year;
                    iSherpDbContext.GL_SUPP_WHT.SW_WHT_TYPE = ls_WhtType;
                    GLDataLayer.iSherpDataSql.GL_SUPP_WHT SuppWht = iSherpDbContext.GL_SUPP_WHT;
                    decimal wht_amt = new decimal();
                    SuppWht.SW_WHT_AMT = wht_amt;
                    
                    worksheetPopID.SetMaster(iSherpDbContext.GL_SUPP_WHT);
                    li_recinsert = vchr.InsertSupplierWht(worksheetPopID);
                }

                //Rollback previous value if not a new transaction (Continuous)
                if (lb_IsNew == false && ld_PrevWhtAmt < ls_Limit)
                {
                    // These two steps give back the same taxable amount: a previous total of 300
                    // and a taxable amount of 100 give a balance of 200, and then 300 - 200 = 100.
                    ld_Bal = ld_PrevWhtAmt - ld_TaxableAmt;
                    ld_TaxableAmt = ld_PrevWhtAmt - ld_Bal;

                    // Get Cumulative amt
                    if (ld_TaxableAmt < ls_Limit) {
                        Wf_CalcLumpsumWHT = 0;
                    }
                    else {
                        Wf_CalcLumpsumWHT = ld_TaxableAmt;
                    }

                    // The lump-sum argument replaces the value chosen above, and it is what the
                    // method returns.
                    Wf_CalcLumpsumWHT = ld_LumpSumAmt;

                    //Getting the updtaed value for bal
                    DataSet masterDSUpd = (DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                    Decimal ld_tempPrevCumAmount = Convert.ToDecimal(masterDSUpd.Tables[0].Rows[0]["SW_WHT_AMT"]);
                    Decimal ld_totAMount = ld_tempPrevCumAmount + ld_TaxableAmt;
                    // Update it to BS
                    updSuceess = vchr.UpdateSuppWHT(ld_totAMount, company, code, ls_Year, ls_WhtType);

                }
                else
                {
                    // Here the comparisons only decide whether the limit-exceeded alert is
                    // registered, which happens when this amount carries the total past the limit;
                    // a total equal to the limit is not over it.
                    if (ld_PrevWhtAmt > ls_Limit)
                    {
                        Wf_CalcLumpsumWHT = ld_LumpSumAmt;
                    }
                    else if (ld_PrevWhtAmt + ld_TaxableAmt > ls_Limit)
                    {
                        Wf_CalcLumpsumWHT = ld_PrevWhtAmt + ld_LumpSumAmt;
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script>alert('Information: Withholding tax limit has been exceeded.Tax will be deducted in any case even if cheque is revised.');</script>", false);
                    }
                    else
                    {
                        Wf_CalcLumpsumWHT = 0;
                    }

                    Wf_CalcLumpsumWHT = ld_LumpSumAmt;

                    //Getting the Current Amt again for update Balance//
                    DataSet masterDs222 = (DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                    Decimal ld_tempPrevCumAmount = Convert.ToDecimal(masterDs222.Tables[0].Rows[0]["SW_WHT_AMT"]);
                    // The taxable amount, which includes TxtBB, is added to the stored total.
                    Decimal ld_totAMount = ld_tempPrevCumAmount + ld_TaxableAmt;

                    // Update it to BS
                    updSuceess = vchr.UpdateSuppWHT(ld_totAMount, company, code, ls_Year, ls_WhtType);
                }
            }
            catch (Exception e)
            {
                ErrorLogger.AddError(e);
                Utilities.SetMessage(lblMessage, e.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // An exception returns the lump-sum amount only if it was assigned before the
                // failure; otherwise it returns 0.
                return Wf_CalcLumpsumWHT;
            }
            return Wf_CalcLumpsumWHT;
        }



        #endregion





        #endregion

        #region Update GL_VCHRDETAIL for Debit
        private int UpdateBankCreditMultiDetail(string voucher_no, string chequee, DataTable dtCheque, DataTable dtWht, DataTable dtSTSP)
        {
            // Writes one bank credit line per row of dtCheque and returns the result of the last
            // insert, or 0 when dtCheque has no rows or an error occurs. Each line uses the WHT
            // and STSP amounts from the row with the same index in dtWht and dtSTSP, so those
            // tables must be in the same order as the cheque rows. NewTransNo must hold the first
            // transaction number on entry, and it is advanced once per line.
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
            // One GL_VCHRDETAIL object and one envelope are reused for every row. Every field is
            // set again in each pass, so no value carries over from the previous row.
            GL_VCHRDETAIL VchrDetObj = new GL_VCHRDETAIL();
            Envelope VchrDetEnvObj = new Envelope();
            int li_recinsert = 0;
            decimal whtAmount = 0;
            decimal stspAmt = 0;

            try
            {
                foreach (DataRow drow in dtCheque.Select())
                {
                    int ind = dtCheque.Rows.IndexOf(drow);
                    // The tab lookups are made for every row; if a tab is disabled, the matching
                    // amount keeps its starting value of 0.
                    RadTab checkWhtAndSTSP = this.rdStrip.FindTabByText("Withholding Tax");

                    RadTab checkSTSP = this.rdStrip.FindTabByText("STSP");
                    if (checkWhtAndSTSP.Enabled == true)
                    {
                        if (dtWht != null)
                        {
                            // As with STSP below, a cheque row beyond the WHT table counts as
                            // no WHT.
                            if (ind < dtWht.Rows.Count)
                            {
                                whtAmount = Convert.ToDecimal(dtWht.Rows[ind]["WHT_AMT"]);
                            }
                            else
                            {
                                whtAmount = 0;
                            }
                        }
                        else
                        {
                            whtAmount = 0;
                        }
                    }

                    // Like WHT, STSP amounts are taken by row index; a missing, empty or shorter
                    // STSP table gives 0 for the affected rows.
                    if (checkSTSP.Enabled == true)
                    {
                        if (dtSTSP != null)
                        {
                            if (dtSTSP.Rows.Count > 0)
                            {
                                if (ind < dtSTSP.Rows.Count)
                                {
                                    stspAmt = Convert.ToDecimal(dtSTSP.Rows[ind]["CST_STSP_AMT"]);
                                }
                                else
                                {
                                    stspAmt = 0;
                                }
                            }
                            else
                            {
                                stspAmt = 0;
                            }

                        }
                        else
                        {
                            stspAmt = 0;
                        }
                    }

                    //Update the details for debit account
                    string anal1;
                    string anal2;
                    string anal3;
                    string anal4;
                    string anal5;

                    // Blank analysis, cost centre and sub-ledger codes are stored as null rather
                    // than as empty strings.
                    if (ANAB_CODE.Text == "")
                    {
                        anal1 = null;
                    }
                    else
                    {
                        anal1 = ANAB_CODE.Text;
                    }
                    if (ANAB2_CODE.Text == "")
                    {
                        anal2 = null;
                    }
                    else
                    {
                        anal2 = ANAB2_CODE.Text;
                    }
                    if (ANAB3_CODE.Text == "")
                    {
                        anal3 = null;
                    }
                    else
                    {
                        anal3 = ANAB3_CODE.Text;
                    }
                    if (ANAB4_CODE.Text == "")
                    {
                        anal4 = null;
                    }
                    else
                    {
                        anal4 = ANAB4_CODE.Text;
                    }
                    if (ANAB5_CODE.Text == "")
                    {
                        anal5 = null;
                    }
                    else
                    {
                        anal5 = ANAB5_CODE.Text;
                    }

                    string costcenter;
                    // Dashes are stripped from the cost centre code, so a code made only of dashes
                    // counts as blank.
                    if (Regex.Replace(CCB_Code.Text, "[-]", string.Empty) == "")
                    {
                        costcenter = null;
                    }
                    else
                    {
                        costcenter = Regex.Replace(CCB_Code.Text, "[-]", string.Empty);
                    }
                    string debit_sLCode;
                    if (SLB_CODE.Text == "")
                    {
                        debit_sLCode = null;
                    }
                    else
                    {
                        debit_sLCode = SLB_CODE.Text;
                    }

                    VchrDetObj.VD_CO_CODE = company;
                    VchrDetObj.VD_VCHR_TYPE = this.ddlVchType.SelectedItem.Text;
                    VchrDetObj.VD_YEAR = year;
                    VchrDetObj.VD_VCHR_PER = period;
                    VchrDetObj.VD_VCHR_NO = voucher_no;
                    VchrDetObj.VD_TRANS_NO = NewTransNo;
                    // Dashes are removed from the bank account code before it is stored.
                    VchrDetObj.VD_ACC_CODE = Regex.Replace(COAB_CODE.Text, "[-]", string.Empty);
                    VchrDetObj.VD_DT_HIJ = null;
                    VchrDetObj.VD_DESC = txtBnkNarr.Text;
                    VchrDetObj.VD_DESC_ARB = null;
                    // This is a credit line: the debit column is 0, and the credit is the cheque
                    // row's DEBIT less its WHT and STSP, for example 1000 - 50 - 20 = 930.
                    VchrDetObj.VD_DR_AMT = 0;
                    VchrDetObj.VD_CR_AMT = (Convert.ToDecimal(drow["DEBIT"].ToString()) - whtAmount - stspAmt);
                    VchrDetObj.VD_REF = _txt_Cheque.Text;
                    VchrDetObj.VD_AMT_SETOFF = 0;
                    VchrDetObj.VD_RECON_TAG = "0";
                    VchrDetObj.VD_RECON_DT_HIJ = null;
                    VchrDetObj.VD_PST_TAG = "0";
                    VchrDetObj.VD_BANK_STNO = null;
                    VchrDetObj.VD_COSTCNTR_CODE = costcenter;
                    VchrDetObj.VD_QUANTITY = 0;
                    VchrDetObj.VD_PARTY_CODE = debit_sLCode;
                    VchrDetObj.VD_CREATEDBY = User;
                    VchrDetObj.VD_MODIFIEDBY = User;
                    VchrDetObj.VD_CREATEDWHEN = (DateTime.Now);
                    VchrDetObj.VD_MODIFIEDWHEN = (DateTime.Now);
                    // A null selected date converts to DateTime.MinValue, the same value used
                    // below for the reconciliation date.
                    VchrDetObj.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
                    VchrDetObj.VD_RECON_DT = DateTime.MinValue;
                    VchrDetObj.VD_VERIFIED = "0";

                    // The transaction currency comes from the dropdown. Each of the five reporting
                    // currency credits below multiplies the net amount by its own rate text box,
                    // and a blank or non-numeric rate throws, ending in the catch with 0.
                    VchrDetObj.VD_CURR_CODE = ddlCurrency.SelectedValue;
                    VchrDetObj.VD_FCTRANS_TAG = "0";
                    VchrDetObj.VD_DR_REPCURR1 = 0;
                    // The debit less WHT and STSP is multiplied by the rate. Example: rate 2,
                    // debit 100, WHT 5 gives 190.
                    VchrDetObj.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * (Convert.ToDecimal(drow["DEBIT"].ToString()) - whtAmount - stspAmt);
                    VchrDetObj.VD_DR_REPCURR2 = 0;
                    VchrDetObj.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * (Convert.ToDecimal(drow["DEBIT"].ToString()) - whtAmount - stspAmt);
                    VchrDetObj.VD_DR_REPCURR3 = 0;
                    VchrDetObj.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * (Convert.ToDecimal(drow["DEBIT"].ToString()) - whtAmount - stspAmt);
                    VchrDetObj.VD_DR_REPCURR4 = 0;
                    VchrDetObj.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * (Convert.ToDecimal(drow["DEBIT"].ToString()) - whtAmount - stspAmt);
                    VchrDetObj.VD_DR_REPCURR5 = 0;
                    VchrDetObj.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * (Convert.ToDecimal(drow["DEBIT"].ToString()) - whtAmount - stspAmt);
                    VchrDetObj.VD_REF1 = null;
                    VchrDetObj.VD_REF2 = null;
                    VchrDetObj.VD_REF3 = null;
                    VchrDetObj.VD_SITE_CODE = site;
                    VchrDetObj.VD_PACKET_RECVD = 0;
                    VchrDetObj.VD_PACKET_SENT = 0;
                    VchrDetObj.VD_ANALYSIS1 = anal1;
                    VchrDetObj.VD_ANALYSIS2 = anal2;
                    VchrDetObj.VD_ANALYSIS3 = anal3;
                    VchrDetObj.VD_ANALYSIS4 = anal4;
                    VchrDetObj.VD_ANALYSIS5 = anal5;
                    VchrDetObj.VD_CUSTSUPP_CODE = null;
                    VchrDetObj.VD_CUSTSUPP_TYPE = null;
                    VchrDetObj.VD_REF_11 = null;
                    VchrDetObj.VD_REF_12 = null;
                    VchrDetObj.VD_REF_13 = null;
                    VchrDetObj.VD_YEAREND_TAG = "0";
                    VchrDetObj.VD_FIN_EFFECT = "1";
                    VchrDetObj.VD_ISSUED = "";
                    VchrDetObj.VD_ISSUED_BY = "";
                    VchrDetEnvObj.SetMaster(VchrDetObj);

                    li_recinsert = vchr.InsertBankVchrDetail(VchrDetEnvObj);
                    // NewTransNo is advanced after every insert, so consecutive cheque rows get
                    // consecutive transaction numbers.
                    NewTransNo++;
                }
            }

            catch (Exception e)
            {
                ErrorLogger.AddError(e);
                Utilities.SetMessage(lblMessage, e.Message, MessageType.Error);
                lblMessage.Visible = true;
                imgerror.Visible = true;
                imgsuccess.Visible = false;
                // On failure 0 is returned, and rows inserted before the error stay in place.
                return 0;
            }
            return li_recinsert;
        }
        #endregion
    }
}
