using System;
using System.Collections.Generic;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access of the foreign-currency gain/loss: the balances of the accounts in a currency,
    /// the rate they are revalued at and the gain/loss vouchers. Each method rethrows what it
    /// catches.
    /// </summary>
    public class Gain_LossDL
    {
        public const string Description = "Gain And Loss";

        /// <summary>
        /// The balances in a currency, per account and cost centre, of a company's lines in a date
        /// range that a WHERE fragment with values @0..@n picks (gain/loss and year-end lines
        /// aside): the currency amounts (VD_DR_AMT, VD_CR_AMT), the reporting-currency-1 balance
        /// (BASE_BALANCE) and the account's nature (CA_NATURE).
        /// </summary>
        public DataSet GetBalances(string companyCode, string where, object[] values, DateTime fromDate, DateTime toDate, string currencyCode, bool postedOnly)
        {
            try
            {
                List<object> all = new List<object>(values);
                int n = all.Count;
                all.AddRange(new object[] { companyCode, fromDate.Date, toDate.Date, currencyCode });
                return MasterTableDL.Select("SELECT d.VD_ACC_CODE, IFNULL(d.VD_COSTCNTR_CODE, '') AS VD_COSTCNTR_CODE, a.CA_NATURE, " +
                    "SUM(IFNULL(d.VD_DR_AMT, 0)) AS VD_DR_AMT, SUM(IFNULL(d.VD_CR_AMT, 0)) AS VD_CR_AMT, " +
                    "SUM(IFNULL(d.VD_DR_REPCURR1, 0) - IFNULL(d.VD_CR_REPCURR1, 0)) AS BASE_BALANCE, MAX(d.VD_FCTRANS_TAG) AS VD_FCTRANS_TAG " +
                    "FROM GL_VCHRDETAIL d JOIN GL_CHARTOFACC a ON a.CA_CO_CODE = d.VD_CO_CODE AND a.CA_ACC_CODE = d.VD_ACC_CODE " +
                    "WHERE (" + where + ") AND d.VD_CO_CODE = @" + n + " AND d.VD_DT >= @" + (n + 1) + " AND d.VD_DT < DATE_ADD(@" + (n + 2) + ", INTERVAL 1 DAY) " +
                    "AND d.VD_CURR_CODE = @" + (n + 3) + " AND IFNULL(d.VD_YEAREND_TAG, '0') <> '1'" + (postedOnly ? " AND d.VD_PST_TAG = '1'" : "") +
                    " GROUP BY d.VD_ACC_CODE, IFNULL(d.VD_COSTCNTR_CODE, ''), a.CA_NATURE ORDER BY d.VD_ACC_CODE", all.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The rate of a currency against reporting currency 1 on a date, or null when none is kept.
        /// </summary>
        public object GetDateRate(string companyCode, string currencyCode, DateTime date)
        {
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT CD_EXCH_RATEREP1 FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 AND CD_CURR_CODE = @1 AND DATE(CD_DATE) = @2",
                    companyCode, currencyCode, date.Date);
                return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The company's gain (CI_GAINLOSS_CRn) and loss (CI_GAINLOSS_DRn) accounts of the
        /// currency's reporting number n, with that number (CR_REP_CURRNO).
        /// </summary>
        public DataSet GetGainLossAccounts(string companyCode, string currencyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT r.CR_REP_CURRNO, c.* FROM GL_CURRRATE r JOIN GL_COINFO c ON c.CI_CODE = r.CR_CO_CODE WHERE r.CR_CO_CODE = @0 AND r.CR_CODE = @1",
                    companyCode, currencyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The gain/loss vouchers of a company's period.
        /// </summary>
        public DataSet GetVouchers(string companyCode, string year, int period)
        {
            try
            {
                return MasterTableDL.Select("SELECT VM_VCHR_TYPE, VM_NO, VM_SITE_CODE, VM_DESC, VM_DT FROM GL_VCHRMASTER " +
                    "WHERE VM_CO_CODE = @0 AND VM_YEAR = @1 AND VM_PER = @2 AND VM_DESC = @3 ORDER BY VM_VCHR_TYPE, CAST(VM_NO AS UNSIGNED)",
                    companyCode, year, period, Description);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Removes a gain/loss voucher of a company's period, its lines first: the headers removed.
        /// </summary>
        public int DeleteVoucher(string companyCode, string year, int period, string voucherType, string voucherNo)
        {
            try
            {
                MasterTableDL.Execute("DELETE FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_YEAR = @1 AND VD_VCHR_PER = @2 AND VD_VCHR_TYPE = @3 AND VD_VCHR_NO = @4",
                    companyCode, year, period, voucherType, voucherNo);
                return MasterTableDL.Execute("DELETE FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_YEAR = @1 AND VM_PER = @2 AND VM_VCHR_TYPE = @3 AND VM_NO = @4 AND VM_DESC = @5",
                    companyCode, year, period, voucherType, voucherNo, Description);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
