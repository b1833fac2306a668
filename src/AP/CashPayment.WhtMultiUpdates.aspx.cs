/*
 * Computes supplier withholding tax on payments and writes the general-ledger detail lines of a
 * payment voucher for the CashPayment page. The two WHT methods read a supplier's running yearly
 * amount for a WHT type through vchr, and create a zero row when none exists. They then work out
 * the tax for the current amount against a limit and add the amount to the running total. The
 * three posting methods fill one GL_VCHRDETAIL object from a DataTable of cheque rows and the
 * page's controls, then insert it through vchr. They share the NewTransNo counter, so each
 * inserted line takes the next transaction number. Each method wraps its main work in a try block
 * that logs the exception and shows its message in lblError instead of rethrowing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using alroRex.Reports;
using System.Text.RegularExpressions;

using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.BF;

using syveViaDataSql = GLDataLayer.syveViaDataSql;
using GLDataLayer;
using iSherp_Core.Codes;
using Telerik.Web.UI;

using System.Web.UI.HtmlControls;
using iSherp_Core.Schema_Classes;

namespace alroRex.AP
{
	public partial class CashPayment : System.Web.UI.Page
	{
		#region Global_Decleration

		/// <summary>
		/// Returns the withholding tax due on ld_TransAmt and, as a side effect, adds ld_TransAmt
		/// to the supplier's stored running amount for company, code, ls_Year and ls_WhtType. With
		/// ls_Rent "1" the tax comes from the WHT range table; otherwise it is a flat ld_WhtRate
		/// percent, applied once the running amount passes ls_Limit. Results are rounded to
		/// gi_NoOfDecimals places.
		/// </summary>
		decimal f_CalculateWHT(string code, string company, string ls_WhtType, decimal ls_Limit, decimal ld_WhtRate, decimal ld_TaxableAmt, decimal ld_TransAmt, string ls_Year, bool lb_IsNew, string ls_Rent, int gi_NoOfDecimals)
		{
			decimal ld_WhtAmt = 0;
			decimal ld_Temp2 = 0;
			decimal ld_Temp3 = 0;
			decimal ld_Temp5 = 0;
			decimal ld_Temp6 = 0;
			decimal ld_Temp = 0;
			decimal ld_Temp4 = 0;
			decimal ld_Temp7 = 0;
			string ls_Status = "0";
			string ls_Type = "0";
			string ls_Flag = "0";
			int ret = 0;
			int iCount = 0;
			decimal ld_PrevAmt = 0;
            try
            {
                // SW_WHT_AMT holds the running amount already paid this year for this type, not
                // tax. The threshold checks below compare against it, and a DBNull value counts as
                // 0.
                System.Data.DataSet Whtds = (System.Data.DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                if (Whtds.Tables[0].Rows.Count > 0)
                {
                    ld_PrevAmt = Whtds.Tables[0].Rows[0]["SW_WHT_AMT"].Equals(DBNull.Value)?0:Convert.ToDecimal(Whtds.Tables[0].Rows[0]["SW_WHT_AMT"]);
                }
                else
                {
                    ld_PrevAmt = 0;
                }

                // Seeds a zero row when none exists, so the later re-read of SW_WHT_AMT and
                // UpdateSuppWHT find a row to work on.
                if (!(Whtds.Tables[0].Rows.Count > 0))
                {
                    iSherpDbContext.GetSchemaObject("GL_SUPP_WHT");
                    GL_SUPP_WHT objWht = new GL_SUPP_WHT();
                    IEnvelope dr = new Envelope();
                    objWht.SW_CO_CODE = company;
                    objWht.SW_GL_CODE = code;
                    objWht.SW_YEAR = ls_Year;
                    objWht.SW_WHT_TYPE = ls_WhtType;
                    objWht.SW_WHT_AMT = 0;
                    dr.SetMaster(objWht);

                    iCount = vchr.InsertSupplierWht(dr);
                }

                // A zero rate blocks the flat-rate path: the page shows an alert and 0 is returned
                // before the running amount is updated. The rent path does not use ld_WhtRate, so
                // it is exempt.
                if ((ld_WhtRate.Equals(null) || ld_WhtRate == 0) && ls_Rent != "1")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script>alert('You have not specifed the WHT rate for the given WHT type.!');</script>", false);
                    return 0;

                }
                if (ls_Rent == "1")
                {
                    // The supplier's SUP_CO_STATUS decides which range rows apply and overrides
                    // the passed ls_Limit. Status "1" or "3" gets a limit of 150001, and any other
                    // status gets 0, so any positive running amount is taxed.
                    System.Data.DataSet issp = (System.Data.DataSet)vchr.IsSTSP(company, code).GetMaster();

                    ls_Status = issp.Tables[0].Rows[0]["SUP_CO_STATUS"].ToString();
                    if (ls_Status == "1" || ls_Status == "3")
                    {
                        ls_Type = "I";
                        ls_Limit = 150001;
                    }
                    else
                    {
                        ls_Type = "C";
                        ls_Limit = 0;
                    }
                    if (ls_Limit.Equals(null))
                    {
                        ls_Limit = 0;
                    }

                    // Three cases: already over the limit; crossing it with this payment, which
                    // also alerts the user; or still under it, which gives no tax. The first two
                    // set ls_Flag so the range calculation below replaces the interim ld_WhtAmt.
                    if (ld_PrevAmt > ls_Limit)
                    {
                        ld_WhtAmt = ld_TransAmt;
                        ls_Flag = "1";
                    }
                    else if (ld_PrevAmt + ld_TransAmt > ls_Limit)
                    {
                        ld_WhtAmt = ld_PrevAmt + ld_TransAmt;
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script>alert('Information: Withholding tax limit has been exceeded.Tax will be deducted in any case even if cheque is revised.');</script>", false);
                        ls_Flag = "1";
                    }
                    else
                    {
                        ld_WhtAmt = 0;
                    }
                    //////Condition forul Calculate the tax amount based on wht range
                    if (ls_Flag == "1")
                    {
                        // The first lookup finds the range row for the amount paid so far. Tax on
                        // that amount is (ld_PrevAmt − (WHR_RANGE − 1)) × WHR_PERCENTAGE / 100,
                        // rounded. It is kept in ld_Temp6 so the tax already charged can be
                        // subtracted later.
                        System.Data.DataSet rng = (System.Data.DataSet)vchr.GetWHTRange(ld_PrevAmt, ls_Status).GetMaster();
                        ld_Temp3 = Convert.ToDecimal(rng.Tables[0].Rows[0]["WHR_PERCENTAGE"]);
                        ld_Temp2 = Convert.ToDecimal(rng.Tables[0].Rows[0]["WHR_RANGE"]);
                        if (ld_Temp3 > 0)
                        {
                            if (ld_Temp2 > 0)
                            {
                                ld_Temp2 = ld_Temp2 - 1;
                            }
                            else
                            {
                                ld_Temp2 = 0;
                            }
                            ld_Temp7 = ld_PrevAmt - ld_Temp2;
                            //////Apply Rate on Applicable Amount and Round of and add lump sum amount
                            ld_Temp6 = Math.Round((ld_Temp7 * ld_Temp3 / 100), gi_NoOfDecimals);
                            // ld_Temp5 is added here and to the final tax, so any value it holds
                            // shifts both totals by the same amount.
                            ld_Temp6 = ld_Temp6 + ld_Temp5;
                        }
                        else
                        {
                            ld_Temp6 = 0;
                        }

                        ////Add last Amount and Transaction Amt to get the new balance
                        ld_Temp4 = ld_PrevAmt + ld_TransAmt;
                        // The second lookup uses the new running total. The tax returned is the
                        // tax on that total minus the tax on the previous amount. Example: if both
                        // lookups return WHR_RANGE 150001 at 10%, then prev 200000 gives 5000,
                        // prev+trans 250000 gives 10000, and 5000 is returned.
                        System.Data.DataSet rng1 = (System.Data.DataSet)vchr.GetWHTRange(ld_Temp4, ls_Status).GetMaster();
                        ld_Temp3 = Convert.ToDecimal(rng1.Tables[0].Rows[0]["WHR_PERCENTAGE"]);
                        ld_Temp2 = Convert.ToDecimal(rng1.Tables[0].Rows[0]["WHR_RANGE"]);

                        //////Calculate the Amount- reduce the amount as per the whr_range and check the percentage
                        if (ld_Temp3 > 0)
                        {
                            if (ld_Temp2 > 0)
                            {
                                ld_Temp2 = ld_Temp2 - 1;
                            }
                            else
                            {
                                ld_Temp2 = 0;
                            }

                            ld_Temp = ld_TransAmt;
                            ld_Temp = ld_PrevAmt + ld_Temp - ld_Temp2;
                            ld_WhtAmt = Math.Round((ld_Temp * ld_Temp3 / 100), gi_NoOfDecimals);
                            ld_WhtAmt = ld_WhtAmt + ld_Temp5;
                            ld_WhtAmt = ld_WhtAmt - ld_Temp6;
                        }
                        else
                        {
                            ld_WhtAmt = 0;
                        }
                    }
                        //Update Supplier WHT
                        System.Data.DataSet prd_whtamnt = (System.Data.DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                        // The row is re-read rather than reusing ld_PrevAmt. The stored amount
                        // grows by the full transaction amount even when no tax was due, so later
                        // payments see the correct cumulative figure.
                        decimal dWhtAmt = Convert.ToDecimal(prd_whtamnt.Tables[0].Rows[0]["SW_WHT_AMT"]);
                        decimal ld_UpdAmt = dWhtAmt + ld_TransAmt;

                        ret = vchr.UpdateSuppWHT(ld_UpdAmt, company, code, ls_Year, ls_WhtType);

                }
                else
                {
                    // Flat-rate path. Once over the limit, only this payment is taxed. When this
                    // payment crosses the limit, the whole running total is taxed. Example: limit
                    // 100, prev 80, trans 50, rate 10 gives (80+50)×10/100 = 13.
                    if (ld_PrevAmt > ls_Limit)
                    {
                        ld_WhtAmt = ld_TransAmt;
                        ld_WhtAmt = Math.Round((ld_WhtAmt * ld_WhtRate / 100), gi_NoOfDecimals);
                    }
                    else if (ld_PrevAmt + ld_TransAmt > ls_Limit)
                    {
                        ld_WhtAmt = ld_PrevAmt + ld_TransAmt;
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script>alert('Information: Withholding tax limit has been exceeded.Tax will be deducted in any case even if cheque is revised.');</script>", false);
                        ld_WhtAmt = Math.Round((ld_WhtAmt * ld_WhtRate / 100), gi_NoOfDecimals);
                    }
                    else
                    {
                        ld_WhtAmt = 0;
                    }
                    //Update Supplier WHT
                    System.Data.DataSet prd_whtamnt = (System.Data.DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                    decimal dWhtAmt = Convert.ToDecimal(prd_whtamnt.Tables[0].Rows[0]["SW_WHT_AMT"]);
                    decimal ld_UpdAmt = dWhtAmt + ld_TransAmt;

                    // As in the rent path, the running amount grows by ld_TransAmt regardless of
                    // whether tax resulted.
                    ret = vchr.UpdateSuppWHT(ld_UpdAmt, company, code, ls_Year, ls_WhtType);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown, so the caller cannot tell a failure from a real
                // zero tax except through lblError.
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
            // After a caught exception this returns whatever ld_WhtAmt held at that point: the 0
            // default or an interim value from the branches above.
            return ld_WhtAmt;
        }

		/// <summary>
		/// Lump-sum variant. It applies the same limit checks and running-amount update as
		/// f_CalculateWHT, but the tax figure comes from ld_LumpSumAmt rather than from a rate. The
		/// running amount grows by ld_TaxableAmt.
		/// </summary>
		decimal f_CalcLumpsumWHT(string code, string company, string ls_WhtType, decimal ld_LumpSumAmt, decimal ls_Limit,
			decimal ld_TaxableAmt, string ls_Year, bool lb_IsNew, string ls_Rent, int noOfDecimal)
		{
			decimal ld_Wht_Amt = 0;
			decimal ld_Prev_Amt = 0;
			int iCount = 0;
			int ret = 0;
			try
			{
                System.Data.DataSet prd_whtamnt = (System.Data.DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                // A missing row counts as 0 paid so far, and the row is created just below.
                ld_Prev_Amt = prd_whtamnt.Tables[0].Rows.Count > 0 ? Convert.ToDecimal(prd_whtamnt.Tables[0].Rows[0]["SW_WHT_AMT"]) : 0;

                if (!(prd_whtamnt.Tables[0].Rows.Count > 0))
                {
                    // Builds the seed row on the shared iSherpDbContext.GL_SUPP_WHT object rather
                    // than a new instance, and inserts it with amount 0.
                    IEnvelope dr = new Envelope();
                    iSherpDbContext.GetSchemaObject("GL_SUPP_WHT");
                    iSherpDbContext.GL_SUPP_WHT.SW_CO_CODE = company;
                    iSherpDbContext.GL_SUPP_WHT.SW_GL_CODE = code;
                    iSherpDbContext.GL_SUPP_WHT.SW_YEAR = ls_Year;
                    iSherpDbContext.GL_SUPP_WHT.SW_WHT_TYPE = ls_WhtType;
                    iSherpDbContext.GL_SUPP_WHT.SW_WHT_AMT = 0;
                    dr.SetMaster(iSherpDbContext.GL_SUPP_WHT);

                    iCount = vchr.InsertSupplierWht(dr);
                }

				// This branch is taken only for an existing voucher whose running amount is still
				// below the limit. Every other case goes to the else branch.
				if (lb_IsNew == false && ld_Prev_Amt < ls_Limit)
				{
					// Temp and the reassignment cancel out: prev 80 and taxable 30 give Temp 50,
					// and taxable becomes 80 − 50 = 30 again, so ld_TaxableAmt keeps its passed
					// value.
					decimal Temp = ld_Prev_Amt - ld_TaxableAmt;
					ld_TaxableAmt = ld_Prev_Amt - Temp;
					if (ld_TaxableAmt < ls_Limit)
					{
						ld_Wht_Amt = 0;
					}
					else
					{
						ld_Wht_Amt = ld_TaxableAmt;
					}
					// Whatever the lines above chose, the returned tax on this path is the lump
					// sum. The running amount still grows by the taxable amount.
					ld_Wht_Amt = ld_LumpSumAmt;
                    System.Data.DataSet prv_whtamnt = (System.Data.DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                    decimal dWhtAmt = Convert.ToDecimal(prv_whtamnt.Tables[0].Rows[0]["SW_WHT_AMT"]);
                    decimal ld_UpdAmt = dWhtAmt + ld_TaxableAmt;

                    ret = vchr.UpdateSuppWHT(ld_UpdAmt, company, code, ls_Year, ls_WhtType);
                }
                else
                {
                    // These cases mirror the flat-rate checks in f_CalculateWHT. Crossing the
                    // limit with this payment raises the same alert.
                    if (ld_Prev_Amt > ls_Limit)
                    {
                        ld_Wht_Amt = ld_LumpSumAmt;
                    }
                    else if (ld_Prev_Amt + ld_TaxableAmt > ls_Limit)
                    {
                        ld_Wht_Amt = ld_Prev_Amt + ld_LumpSumAmt;
                        ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "<script>alert('Information: Withholding tax limit has been exceeded.Tax will be deducted in any case even if cheque is revised.');</script>", false);
                    }
                    else
                    {
                        ld_Wht_Amt = 0;
                    }
                    // The result is set to the lump sum after the case checks, so the checks here
                    // affect only whether the alert is shown. The return is ld_LumpSumAmt unless
                    // the earlier lookup or insert throws, in which case it is 0.
                    ld_Wht_Amt = ld_LumpSumAmt;
                    System.Data.DataSet prevwhtamnt = (System.Data.DataSet)vchr.GetPreviousWhtAmount(company, code, ls_Year, ls_WhtType).GetMaster();
                    decimal dWhtAmt = Convert.ToDecimal(prevwhtamnt.Tables[0].Rows[0]["SW_WHT_AMT"]);
                    decimal ld_UpdAmt = dWhtAmt + ld_TaxableAmt;

                    ret = vchr.UpdateSuppWHT(ld_UpdAmt, company, code, ls_Year, ls_WhtType);
                }
			}
			catch (Exception ex)
			{
				ErrorLogger.AddError(ex);
				lblError.Visible = true;
				lblError.ForeColor = System.Drawing.Color.Red;
				lblError.Text = ex.Message;
			}
			return ld_Wht_Amt;
			
		}

		#region Update Payee Debit Multi Detail
		/// <summary>
		/// Inserts one debit line per row of dtCheque, using the row's account, title, cost centre
		/// and sub-ledger. Voucher header values (company, year, period, type, date, currency,
		/// site, user) come from page fields and controls. Each row consumes one NewTransNo.
		/// Returns the result of the last insert, or 0 if there were no rows or the first insert
		/// failed.
		/// </summary>
		private int UpdatePayeeDebitMultiDetail(string voucher_no, string chequee, DataTable dtCheque)
		{
			iSherp_Core.IEnvelope dbo = new Envelope();
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
			GL_VCHRDETAIL objVcDetail = new GL_VCHRDETAIL();
			int ret1=0;

			try
			{
				// One GL_VCHRDETAIL and one envelope are reused for every row. Every field is
				// reassigned before each insert, so values from the previous row do not carry
				// over.
				foreach (DataRow dr1 in dtCheque.Select())
				{
							string ANALYSIS;
							// The row's BGT_ANALYSIS value acts only as a switch. When it is
							// non-empty, the analysis code stored is the page's ANAP_CODE text,
							// not the row's own value.
							if (dr1["BGT_ANALYSIS"].ToString() == "")
							{
								ANALYSIS = null;
							}
							else
							{
								ANALYSIS = ANAP_CODE.Text;
							}
							string CostCenter;
							// Dashes are stripped from cost-centre and account codes before
							// storing, and a code that is empty after stripping is stored as null.
							if (System.Text.RegularExpressions.Regex.Replace(dr1["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty) == "")
							{
								CostCenter = null;
							}
							else
							{
								CostCenter = System.Text.RegularExpressions.Regex.Replace(dr1["CC_COSTCNTR_CODE"].ToString(), "[-]", string.Empty);
							}
							string SL;
							if (dr1["SUB_LEDGER"].ToString() == "")
							{
								SL = null;

							}
							else
							{
								SL = dr1["SUB_LEDGER"].ToString();
							}
							objVcDetail.VD_CO_CODE = company;
							objVcDetail.VD_VCHR_TYPE = ddlType.SelectedItem.Text;
							objVcDetail.VD_YEAR = year;
							objVcDetail.VD_VCHR_PER = period;
							objVcDetail.VD_VCHR_NO = voucher_no;
							// NewTransNo is page state shared with the bank-credit methods. The
							// increment after each insert keeps transaction numbers consecutive
							// within the voucher.
							objVcDetail.VD_TRANS_NO = NewTransNo;
							objVcDetail.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(dr1["CA_ACC_CODE"].ToString(), "[-]", string.Empty);
							objVcDetail.VD_DT_HIJ = null;
							objVcDetail.VD_DESC = dr1["CA_TITLE"].ToString();
							objVcDetail.VD_DESC_ARB = null;
							objVcDetail.VD_DR_AMT = Convert.ToDecimal(dr1["DEBIT"]);
							objVcDetail.VD_CR_AMT = 0;
							objVcDetail.VD_REF = string.Empty;
							objVcDetail.VD_AMT_SETOFF = 0;
							objVcDetail.VD_RECON_TAG = "0";
							objVcDetail.VD_RECON_DT_HIJ = null;
							objVcDetail.VD_PST_TAG = "0";
							objVcDetail.VD_BANK_STNO = null;
							objVcDetail.VD_COSTCNTR_CODE = CostCenter;
							objVcDetail.VD_QUANTITY = 0;
							objVcDetail.VD_PARTY_CODE = SL;
							objVcDetail.VD_CREATEDBY = User;
							objVcDetail.VD_MODIFIEDBY = User;
							objVcDetail.VD_CREATEDWHEN = DateTime.Now;
							objVcDetail.VD_MODIFIEDWHEN = DateTime.Now;
							objVcDetail.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
							objVcDetail.VD_RECON_DT = DateTime.MinValue;
							objVcDetail.VD_VERIFIED = "0";
							objVcDetail.VD_CURR_CODE = ddlCurrency.SelectedValue;
							objVcDetail.VD_FCTRANS_TAG = "0";
							// Each reporting-currency amount is the rate typed into txtCurrency1–5
							// times the debit. Empty or non-numeric rate text throws and stops the
							// loop at this row.
							objVcDetail.VD_DR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * Convert.ToDecimal(dr1["DEBIT"]);
							objVcDetail.VD_CR_REPCURR1 = 0;
							objVcDetail.VD_DR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * Convert.ToDecimal(dr1["DEBIT"]);
							objVcDetail.VD_CR_REPCURR2 = 0;
							objVcDetail.VD_DR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * Convert.ToDecimal(dr1["DEBIT"]);
							objVcDetail.VD_CR_REPCURR3 = 0;
							objVcDetail.VD_DR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * Convert.ToDecimal(dr1["DEBIT"]);
							objVcDetail.VD_CR_REPCURR4 = 0;
							objVcDetail.VD_DR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * Convert.ToDecimal(dr1["DEBIT"]);
							objVcDetail.VD_CR_REPCURR5 = 0;
							objVcDetail.VD_REF1 = null;
							objVcDetail.VD_REF2 = null;
							objVcDetail.VD_REF3 = null;
							objVcDetail.VD_SITE_CODE = site;
							objVcDetail.VD_PACKET_RECVD = 0;
							objVcDetail.VD_PACKET_SENT = 0;
							objVcDetail.VD_ANALYSIS1 = ANALYSIS;
							objVcDetail.VD_ANALYSIS2 = null;
							objVcDetail.VD_ANALYSIS3 = null;
							objVcDetail.VD_ANALYSIS4 = null;
							objVcDetail.VD_ANALYSIS5 = null;
							objVcDetail.VD_CUSTSUPP_CODE = null;
							objVcDetail.VD_CUSTSUPP_TYPE = null;
							objVcDetail.VD_REF_11 = null;
							objVcDetail.VD_REF_12 = null;
							objVcDetail.VD_REF_13 = null;
							objVcDetail.VD_YEAREND_TAG = "0";
							objVcDetail.VD_FIN_EFFECT = "1";
							objVcDetail.VD_ISSUED = "";
							objVcDetail.VD_ISSUED_BY = "";

							dbo.SetMaster(objVcDetail);
							ret1 = vchr.InsertPayeeVchrDetail(dbo);
							NewTransNo = NewTransNo + 1;

				}
			}
			catch (Exception ex)
			{
				ErrorLogger.AddError(ex);
				lblError.Visible = true;
				lblError.ForeColor = System.Drawing.Color.Red;
				lblError.Text = ex.Message;
			}


			// A failure part-way through leaves earlier rows inserted and returns the last
			// successful insert's result.
			return ret1;
		}
		#endregion

		#region Update Bank or Cash Credit Balance
		/// <summary>
		/// Inserts one bank or cash credit line for each cheque row, each netted of that row's
		/// withholding tax. The credit side then matches the debits from
		/// UpdatePayeeDebitMultiDetail minus the tax withheld.
		/// </summary>
		private int UpdateBankCreditMultiDetail(string voucher_no, string chequee, DataTable dtCheque, DataTable dtWht)
		{
            iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
			GL_VCHRDETAIL objVcDetail = new GL_VCHRDETAIL();
			IEnvelope dbo = new iSherp_Core.Envelope();
			int ret1 = 0;
			decimal balance = 0;


			try
			{
				////Get Analysis Codes
				string ANALYSIS;
				string ANALYSIS2;
				string ANALYSIS3;
				string ANALYSIS4;
				string ANALYSIS5;
				string CostCenter;
				string SLB;
				// The analysis, cost-centre and sub-ledger codes come from the bank-side controls
				// and are the same for every line. Empty text is stored as null.
				if (ANAB_CODE.Text == "")
				{
					ANALYSIS = null;
				}
				else
				{
					ANALYSIS = ANAB_CODE.Text;
				}

				if (ANAB2_CODE.Text == "")
				{
					ANALYSIS2 = null;
				}
				else
				{
					ANALYSIS2 = ANAB2_CODE.Text;
				}

				if (ANAB3_CODE.Text == "")
				{
					ANALYSIS3 = null;
				}
				else
				{
					ANALYSIS3 = ANAB3_CODE.Text;
				}

				if (ANAB4_CODE.Text == "")
				{
					ANALYSIS4 = null;
				}
				else
				{
					ANALYSIS4 = ANAB4_CODE.Text;
				}

				if (ANAB5_CODE.Text == "")
				{
					ANALYSIS5 = null;
				}
				else
				{
					ANALYSIS5 = ANAB5_CODE.Text;
				}
				if (System.Text.RegularExpressions.Regex.Replace(CCB_Code.Text, "[-]", string.Empty) == "")
				{
					CostCenter = null;
				}
				else
				{
					CostCenter = System.Text.RegularExpressions.Regex.Replace(CCB_Code.Text, "[-]", string.Empty);
				}
				if (SLB_CODE.Text == "")
				{
					SLB = null;
				}
				else
				{
					SLB = SLB_CODE.Text;
				}

				foreach (DataRow dr1 in dtCheque.Select())
				{
					// The row's position in dtCheque is used to pick the matching dtWht row, so
					// the two tables must list rows in the same order. A shorter, non-empty dtWht
					// throws when the index runs past its end.
					int i = dtCheque.Rows.IndexOf(dr1);

					// Withholding is subtracted only while the Withholding Tax tab is enabled.
					// Otherwise, or when dtWht is empty, the full debit is credited.
					if (Convert.ToBoolean(rdStrip.FindTabByText("Withholding Tax").Enabled))
					{
						if (dtWht.Rows.Count > 0)
						{
							balance = Convert.ToDecimal(dtWht.Rows[i]["WHT_AMT"]);
						}
						else
						{
							balance = 0;
						}

					}
					else
					{
						balance = 0;
					}

					objVcDetail.VD_CO_CODE = company;
					objVcDetail.VD_VCHR_TYPE = ddlType.SelectedItem.Text;
					objVcDetail.VD_YEAR = year;
					objVcDetail.VD_VCHR_PER = period;
					objVcDetail.VD_VCHR_NO = voucher_no;
					objVcDetail.VD_TRANS_NO = NewTransNo;
					// screenparameter "0" credits the bank account and "1" credits the cash
					// account. Any other value leaves VD_ACC_CODE as it was on the reused object.
					if (screenparameter == "0")
					{
						objVcDetail.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COAB_CODEBANK.Text, "[-]", string.Empty);
					}
					if (screenparameter == "1")
					{
						objVcDetail.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COAB_CODECASH.Text, "[-]", string.Empty);
					}
					objVcDetail.VD_DT_HIJ = null;
					objVcDetail.VD_DESC = string.Empty;
					objVcDetail.VD_DESC_ARB = null;
					objVcDetail.VD_DR_AMT = 0;
					// Example: DEBIT 1000 with WHT_AMT 50 credits 950. With a rate of 3.75 in
					// txtCurrency1, the first reporting-currency credit is 3562.5.
					objVcDetail.VD_CR_AMT = Convert.ToDecimal(dr1["DEBIT"].ToString()) - balance;
					objVcDetail.VD_REF = string.Empty;
					objVcDetail.VD_AMT_SETOFF = 0;
					objVcDetail.VD_RECON_TAG = "0";
					objVcDetail.VD_RECON_DT_HIJ = null;
					objVcDetail.VD_PST_TAG = "0";
					objVcDetail.VD_BANK_STNO = null;
					objVcDetail.VD_COSTCNTR_CODE = CostCenter;
					objVcDetail.VD_QUANTITY = 0;
					objVcDetail.VD_PARTY_CODE = SLB;
					objVcDetail.VD_CREATEDBY = User;
					objVcDetail.VD_MODIFIEDBY = User;
					objVcDetail.VD_CREATEDWHEN = DateTime.Now;
					objVcDetail.VD_MODIFIEDWHEN = DateTime.Now;
					objVcDetail.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
					objVcDetail.VD_RECON_DT = DateTime.MinValue;
					objVcDetail.VD_VERIFIED = "0";
					objVcDetail.VD_CURR_CODE = ddlCurrency.SelectedValue;
					objVcDetail.VD_FCTRANS_TAG = "0";
					objVcDetail.VD_DR_REPCURR1 = 0;
					objVcDetail.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * (Convert.ToDecimal(dr1["DEBIT"].ToString()) - balance);
					objVcDetail.VD_DR_REPCURR2 = 0;
					objVcDetail.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * (Convert.ToDecimal(dr1["DEBIT"].ToString()) - balance);
					objVcDetail.VD_DR_REPCURR3 = 0;
					objVcDetail.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * (Convert.ToDecimal(dr1["DEBIT"].ToString()) - balance);
					objVcDetail.VD_DR_REPCURR4 = 0;
					objVcDetail.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * (Convert.ToDecimal(dr1["DEBIT"].ToString()) - balance);
					objVcDetail.VD_DR_REPCURR5 = 0;
					objVcDetail.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * (Convert.ToDecimal(dr1["DEBIT"].ToString()) - balance);
					objVcDetail.VD_REF1 = null;
					objVcDetail.VD_REF2 = null;
					objVcDetail.VD_REF3 = null;
					objVcDetail.VD_SITE_CODE = site;
					objVcDetail.VD_PACKET_RECVD = 0;
					objVcDetail.VD_PACKET_SENT = 0;
					objVcDetail.VD_ANALYSIS1 = ANALYSIS;
					objVcDetail.VD_ANALYSIS2 = ANALYSIS2;
					objVcDetail.VD_ANALYSIS3 = ANALYSIS3;
					objVcDetail.VD_ANALYSIS4 = ANALYSIS4;
					objVcDetail.VD_ANALYSIS5 = ANALYSIS5;
					objVcDetail.VD_CUSTSUPP_CODE = null;
					objVcDetail.VD_CUSTSUPP_TYPE = null;
					objVcDetail.VD_REF_11 = null;
					objVcDetail.VD_REF_12 = null;
					objVcDetail.VD_REF_13 = null;
					objVcDetail.VD_YEAREND_TAG = "0";
					objVcDetail.VD_FIN_EFFECT = "1";
					objVcDetail.VD_ISSUED = "";
					objVcDetail.VD_ISSUED_BY = "";

					dbo.SetMaster(objVcDetail);
					ret1 = vchr.InsertBankVchrDetail(dbo);
					// Advances the shared counter per line so the next credit or debit takes the
					// following transaction number.
					NewTransNo = NewTransNo + 1;
				}
			}
			catch (Exception ex)
			{
				ErrorLogger.AddError(ex);
				lblError.Visible = true;
				lblError.ForeColor = System.Drawing.Color.Red;
				lblError.Text = ex.Message;
			}


			return ret1;
		}

		/// <summary>
		/// Inserts a single bank or cash credit line for the whole voucher. The amount is the sum
		/// of all cheque debits minus the sum of all withholding amounts in dtWht. Unlike the
		/// per-row method, it does not check whether the Withholding Tax tab is enabled.
		/// </summary>
		private int UpdateBankCreditDetail(string voucher_no, string chequee, DataTable dtCheque, DataTable dtWht)
		{
			Envelope dbo = new Envelope();
			iSherpDbContext.GetSchemaObject("GL_VCHRDETAIL");
			GL_VCHRDETAIL objVcDetail = new GL_VCHRDETAIL();
			int ret1 = 0;
			decimal balance = 0;

			try
			{
				////Total withholding tax of all rows
				if (dtWht.Rows.Count > 0)
				{
					// Totals every WHT_AMT. Example: 50 and 25 give a balance of 75.
					foreach (DataRow drWht in dtWht.Rows)
					{
						balance = balance + Convert.ToDecimal(drWht["WHT_AMT"]);
					}
				}
				else
				{
					balance = 0;
				}

				////Get Analysis Codes
				string ANALYSIS = ANAB_CODE.Text == "" ? null : ANAB_CODE.Text;
				string ANALYSIS2 = ANAB2_CODE.Text == "" ? null : ANAB2_CODE.Text;
				string ANALYSIS3 = ANAB3_CODE.Text == "" ? null : ANAB3_CODE.Text;
				string ANALYSIS4 = ANAB4_CODE.Text == "" ? null : ANAB4_CODE.Text;
				string ANALYSIS5 = ANAB5_CODE.Text == "" ? null : ANAB5_CODE.Text;
				// Dashes are stripped from the cost centre, and an empty result becomes null.
				string CostCenter = System.Text.RegularExpressions.Regex.Replace(CCB_Code.Text, "[-]", string.Empty);
				if (CostCenter == "")
				{
					CostCenter = null;
				}
				string SLB = SLB_CODE.Text == "" ? null : SLB_CODE.Text;

				////Credit is the total debit of all cheque rows less the total withholding tax
				decimal creditAmt = Convert.ToDecimal(string.Format("{0:0.00}", dtCheque.Select().Sum(r => Convert.ToDecimal(r["DEBIT"])))) - balance;

				// creditAmt above formats the summed debits to two decimals and parses them back,
				// rounding before withholding is subtracted. Example: debits 1000.004 and 500 give
				// 1500.00, and with 75 withheld the credit is 1425. An empty dtCheque still
				// produces one line, crediting minus the total withholding.
				objVcDetail.VD_CO_CODE = company;
				objVcDetail.VD_VCHR_TYPE = ddlType.SelectedItem.Text;
				objVcDetail.VD_YEAR = year;
				objVcDetail.VD_VCHR_PER = period;
				objVcDetail.VD_VCHR_NO = voucher_no;
				objVcDetail.VD_TRANS_NO = NewTransNo;
				if (screenparameter == "0")
				{
					objVcDetail.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COAB_CODEBANK.Text, "[-]", string.Empty);
				}
				if (screenparameter == "1")
				{
					objVcDetail.VD_ACC_CODE = System.Text.RegularExpressions.Regex.Replace(COAB_CODECASH.Text, "[-]", string.Empty);
				}
				objVcDetail.VD_DT_HIJ = null;
				objVcDetail.VD_DESC = string.Empty;
				objVcDetail.VD_DESC_ARB = null;
				objVcDetail.VD_DR_AMT = 0;
				objVcDetail.VD_CR_AMT = creditAmt;
				objVcDetail.VD_REF = string.Empty;
				objVcDetail.VD_AMT_SETOFF = 0;
				objVcDetail.VD_RECON_TAG = "0";
				objVcDetail.VD_RECON_DT_HIJ = null;
				objVcDetail.VD_PST_TAG = "0";
				objVcDetail.VD_BANK_STNO = null;
				objVcDetail.VD_COSTCNTR_CODE = CostCenter;
				objVcDetail.VD_QUANTITY = 0;
				objVcDetail.VD_PARTY_CODE = SLB;
				objVcDetail.VD_CREATEDBY = User;
				// The line is recorded as newly created: no modifier, with DateTime.MinValue as
				// its modified time.
				objVcDetail.VD_MODIFIEDBY = null;
				objVcDetail.VD_CREATEDWHEN = DateTime.Now;
				objVcDetail.VD_MODIFIEDWHEN = DateTime.MinValue;
				objVcDetail.VD_DT = Convert.ToDateTime(dtDate.SelectedDate);
				objVcDetail.VD_VERIFIED = "0";
				objVcDetail.VD_CURR_CODE = ddlCurrency.SelectedValue;
				objVcDetail.VD_FCTRANS_TAG = "0";
				objVcDetail.VD_DR_REPCURR1 = 0;
				objVcDetail.VD_CR_REPCURR1 = Convert.ToDecimal(txtCurrency1.Text) * creditAmt;
				objVcDetail.VD_DR_REPCURR2 = 0;
				objVcDetail.VD_CR_REPCURR2 = Convert.ToDecimal(txtCurrency2.Text) * creditAmt;
				objVcDetail.VD_DR_REPCURR3 = 0;
				objVcDetail.VD_CR_REPCURR3 = Convert.ToDecimal(txtCurrency3.Text) * creditAmt;
				objVcDetail.VD_DR_REPCURR4 = 0;
				objVcDetail.VD_CR_REPCURR4 = Convert.ToDecimal(txtCurrency4.Text) * creditAmt;
				objVcDetail.VD_DR_REPCURR5 = 0;
				objVcDetail.VD_CR_REPCURR5 = Convert.ToDecimal(txtCurrency5.Text) * creditAmt;
				objVcDetail.VD_REF1 = null;
				objVcDetail.VD_REF2 = null;
				objVcDetail.VD_REF3 = null;
				objVcDetail.VD_SITE_CODE = site;
				objVcDetail.VD_PACKET_RECVD = 0;
				objVcDetail.VD_PACKET_SENT = 0;
				objVcDetail.VD_ANALYSIS1 = ANALYSIS;
				objVcDetail.VD_ANALYSIS2 = ANALYSIS2;
				objVcDetail.VD_ANALYSIS3 = ANALYSIS3;
				objVcDetail.VD_ANALYSIS4 = ANALYSIS4;
				objVcDetail.VD_ANALYSIS5 = ANALYSIS5;
				objVcDetail.VD_CUSTSUPP_CODE = null;
				objVcDetail.VD_CUSTSUPP_TYPE = null;
				objVcDetail.VD_REF_11 = null;
				objVcDetail.VD_REF_12 = null;
				objVcDetail.VD_REF_13 = null;
				objVcDetail.VD_YEAREND_TAG = "0";
				objVcDetail.VD_FIN_EFFECT = "1";
				objVcDetail.VD_ISSUED = "";
				objVcDetail.VD_ISSUED_BY = "";

				dbo.SetMaster(objVcDetail);
				ret1 = vchr.InsertBankVchrDetail(dbo);
				// One line consumes one transaction number, regardless of how many cheque rows
				// were summed.
				NewTransNo = NewTransNo + 1;
			}
			catch (Exception ex)
			{
				ErrorLogger.AddError(ex);
				lblError.Visible = true;
				lblError.ForeColor = System.Drawing.Color.Red;
				lblError.Text = ex.Message;
			}

			return ret1;
		}
		#endregion
		#endregion
    }
}
