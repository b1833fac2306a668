using System;
using System.Collections.Generic;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access of the year end: the settings it reads, the year-end rows (GL_YEAREND), the
    /// calendar of a year and the balances the year-end vouchers close. Each method rethrows what
    /// it catches.
    /// </summary>
    public class YearEndDL
    {
        #region Selects

        /// <summary>
        /// The rows of a table a WHERE fragment with values @0..@n picks (all when it is empty).
        /// </summary>
        public DataSet GetRows(string table, string where, params object[] values)
        {
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT * FROM " + table + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where), values);
                ds.Tables[0].TableName = table;
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The year-end rows (GL_YEAREND) of a company a filter on YR_YEAR with values @0..@n picks
        /// (all years when it is empty), each with its status (Closed once the year end has run,
        /// else Open) and the user and footer the report prints.
        /// </summary>
        public DataSet GetYearEndStatus(string companyCode, string user, string footer, string filters, object[] values)
        {
            try
            {
                int n = values.Length;
                List<object> all = new List<object>(values);
                all.Add(companyCode); all.Add(user); all.Add(footer); all.Add("Closed"); all.Add("Open");
                return MasterTableDL.Select("SELECT YR_YEAR, YR_DESC, YR_NO_OF_PER, YR_EXECUTED, CASE IFNULL(YR_EXECUTED, '0') WHEN '1' THEN @" + (n + 3) + " ELSE @" + (n + 4) + " END AS STATUS, " +
                    "@" + (n + 1) + " AS RPT_USER, @" + (n + 2) + " AS RPT_FOOTER FROM GL_YEAREND WHERE YR_CO_CODE = @" + n +
                    (string.IsNullOrEmpty(filters) ? "" : " AND " + filters) + " ORDER BY YR_YEAR", all.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every period of a company's year, the opening period 0 included.
        /// </summary>
        public DataSet GetCalendar(string companyCode, string year)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 ORDER BY CL_PER", companyCode, year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The balance (debit less credit) of each account and cost centre of the given natures in a
        /// company's year and currency, from the lines that are not themselves year-end lines of the
        /// given tag, with the reporting-currency balances (SUM_VD_DR_REPCURR1..5).
        /// </summary>
        public DataSet GetBalances(string companyCode, string siteCode, string yearEndTag, string nature1, string nature2, string year, string currencyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT d.VD_ACC_CODE, IFNULL(d.VD_COSTCNTR_CODE, '') AS VD_COSTCNTR_CODE, " +
                    "SUM(IFNULL(d.VD_DR_AMT, 0) - IFNULL(d.VD_CR_AMT, 0)) AS `SUM`, " +
                    "SUM(IFNULL(d.VD_DR_REPCURR1, 0) - IFNULL(d.VD_CR_REPCURR1, 0)) AS SUM_VD_DR_REPCURR1, " +
                    "SUM(IFNULL(d.VD_DR_REPCURR2, 0) - IFNULL(d.VD_CR_REPCURR2, 0)) AS SUM_VD_DR_REPCURR2, " +
                    "SUM(IFNULL(d.VD_DR_REPCURR3, 0) - IFNULL(d.VD_CR_REPCURR3, 0)) AS SUM_VD_DR_REPCURR3, " +
                    "SUM(IFNULL(d.VD_DR_REPCURR4, 0) - IFNULL(d.VD_CR_REPCURR4, 0)) AS SUM_VD_DR_REPCURR4, " +
                    "SUM(IFNULL(d.VD_DR_REPCURR5, 0) - IFNULL(d.VD_CR_REPCURR5, 0)) AS SUM_VD_DR_REPCURR5 " +
                    "FROM GL_VCHRDETAIL d JOIN GL_CHARTOFACC a ON a.CA_CO_CODE = d.VD_CO_CODE AND a.CA_ACC_CODE = d.VD_ACC_CODE " +
                    "WHERE d.VD_CO_CODE = @0 AND d.VD_SITE_CODE = @1 AND IFNULL(NULLIF(d.VD_YEAREND_TAG, ''), '0') = @2 AND a.CA_NATURE IN (@3, @4) " +
                    "AND d.VD_YEAR = @5 AND IFNULL(d.VD_CURR_CODE, @6) = @6 " +
                    "GROUP BY d.VD_ACC_CODE, IFNULL(d.VD_COSTCNTR_CODE, '') " +
                    "HAVING SUM(IFNULL(d.VD_DR_AMT, 0) - IFNULL(d.VD_CR_AMT, 0)) <> 0 ORDER BY d.VD_ACC_CODE",
                    companyCode, siteCode, yearEndTag, nature1, nature2, year, currencyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Updates

        /// <summary>
        /// Sets whether a company's year end has been run (YR_EXECUTED): the rows changed.
        /// </summary>
        public int SetExecuted(string companyCode, string year, string executed, string userId)
        {
            try
            {
                return MasterTableDL.Execute("UPDATE GL_YEAREND SET YR_EXECUTED = @0, YR_MODIFIEDBY = @1, YR_MODIFIEDWHEN = NOW() WHERE YR_CO_CODE = @2 AND YR_YEAR = @3",
                    executed, userId, companyCode, year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Records a voucher a process generated for a period (GL_TRACKPROCESS).
        /// </summary>
        public int InsertTrack(string companyCode, string siteCode, string year, string period, string voucherType, string voucherNo, string process, string userId)
        {
            try
            {
                return MasterTableDL.Execute("INSERT INTO GL_TRACKPROCESS (TP_CO_CODE, TP_SITE_CODE, TP_YEAR, TP_PERIOD, TP_VCHRTYPE, TP_VCHRNO, TP_PROCESS, TP_CREATEDBY, TP_CREATEDWHEN) " +
                    "VALUES (@0, @1, @2, @3, @4, @5, @6, @7, NOW())", companyCode, siteCode, year, period, voucherType, voucherNo, process, userId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
