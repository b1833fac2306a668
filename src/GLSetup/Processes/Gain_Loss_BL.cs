using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Processes;
using GLDataLayer.GL;

namespace GLSetup.Processes
{
    /// <summary>
    /// Business layer of the foreign-currency gain/loss vouchers.
    /// </summary>
    public partial class Gain_Loss_BL : IBLGain_Loss
    {
        #region Methods

        /// <summary>
        /// The lines of the gain/loss voucher: for each account and cost centre the screen's range
        /// picks, its balance in the currency revalued at the currency's rate on the date, less its
        /// reporting-currency balance, as SUM (negative for a gain, which is debited), with the
        /// booked rate (VD_EXCH_RATE); then the line of the company's gain or loss account that
        /// takes their total (no rate). Accounts whose revaluation is nil are left out.
        /// </summary>
        public IEnvelope SelectAll_Selected(string where, object[] values, DateTime toDate, DateTime fromDate, string currencyCode, string voucherType, int posted)
        {
            IEnvelope _response = new Envelope();
            try
            {
                Gain_LossDL dl = new Gain_LossDL();
                DataSet ds = dl.GetBalances(Utilities.CompanyCode, where, values, fromDate, toDate, currencyCode, posted == 1);
                DataTable lines = ds.Tables[0];
                foreach (string column in new string[] { "VD_EXCH_RATE", "SUM", "SUM_VD_DR_REPCURR1", "SUM_VD_DR_REPCURR2", "SUM_VD_DR_REPCURR3", "SUM_VD_DR_REPCURR4", "SUM_VD_DR_REPCURR5" })
                {
                    lines.Columns.Add(column, column == "VD_EXCH_RATE" ? typeof(string) : typeof(decimal));
                }
                object rate = dl.GetDateRate(Utilities.CompanyCode, currencyCode, toDate);
                decimal total = 0;
                foreach (DataRow dr in lines.Select())
                {
                    decimal balance = Convert.ToDecimal(dr["VD_DR_AMT"]) - Convert.ToDecimal(dr["VD_CR_AMT"]);
                    decimal booked = Convert.ToDecimal(dr["BASE_BALANCE"]);
                    decimal revalued = rate == null || rate == DBNull.Value ? booked : Math.Round(balance * Convert.ToDecimal(rate), 4);
                    if (revalued == booked)
                    {
                        lines.Rows.Remove(dr);
                        continue;
                    }
                    dr["VD_EXCH_RATE"] = balance == 0 ? "0" : Convert.ToString(Math.Round(booked / balance, 6));
                    dr["SUM"] = booked - revalued;
                    dr["SUM_VD_DR_REPCURR1"] = booked - revalued;
                    dr["SUM_VD_DR_REPCURR2"] = 0;
                    dr["SUM_VD_DR_REPCURR3"] = 0;
                    dr["SUM_VD_DR_REPCURR4"] = 0;
                    dr["SUM_VD_DR_REPCURR5"] = 0;
                    total += booked - revalued;
                }
                if (lines.Rows.Count > 0)
                {
                    DataSet accounts = dl.GetGainLossAccounts(Utilities.CompanyCode, currencyCode);
                    string number = accounts.Tables[0].Rows.Count > 0 ? Convert.ToString(accounts.Tables[0].Rows[0]["CR_REP_CURRNO"]) : "1";
                    DataRow closing = lines.NewRow();
                    closing["VD_ACC_CODE"] = accounts.Tables[0].Rows.Count > 0 ? Convert.ToString(accounts.Tables[0].Rows[0][total < 0 ? "CI_GAINLOSS_CR" + number : "CI_GAINLOSS_DR" + number]) : "";
                    closing["VD_COSTCNTR_CODE"] = "";
                    closing["VD_DR_AMT"] = 0;
                    closing["VD_CR_AMT"] = 0;
                    closing["SUM"] = -total;
                    closing["SUM_VD_DR_REPCURR1"] = -total;
                    closing["SUM_VD_DR_REPCURR2"] = 0;
                    closing["SUM_VD_DR_REPCURR3"] = 0;
                    closing["SUM_VD_DR_REPCURR4"] = 0;
                    closing["SUM_VD_DR_REPCURR5"] = 0;
                    lines.Rows.Add(closing);
                }
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The gain/loss vouchers of the current period.
        /// </summary>
        public IEnvelope GetByID(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new Gain_LossDL().GetVouchers(Utilities.CompanyCode, Utilities.Curr_Year, Utilities.Curr_Per));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Removes the gain/loss voucher of the current period whose type is the envelope's ID and
        /// whose number is its Message: 1 when removed.
        /// </summary>
        public int Remove(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = new Gain_LossDL().DeleteVoucher(Utilities.CompanyCode, Utilities.Curr_Year, Utilities.Curr_Per, entity.ID, entity.Message) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }
}
