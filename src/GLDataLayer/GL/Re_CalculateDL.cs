using System;
using System.Collections.Generic;
using System.Data;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access of the re-calculation of the vouchers' reporting-currency amounts. Each method
    /// rethrows what it catches.
    /// </summary>
    public class Re_CalculateDL
    {
        /// <summary>
        /// The installation parameters of a site.
        /// </summary>
        public DataSet GetParameters(string siteCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM GL_PARAMETERS WHERE PAR_SITECODE = @0", siteCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher lines of a company's year in a currency, in the column order the screen
        /// reads them by: company, type, year, period, number, credit, debit, currency (0 to 7),
        /// account, date, the reporting amounts (10 to 19) and the line number (20). An empty type,
        /// a period 0 and an empty voucher number leave that filter out; posted "1" takes the
        /// posted lines, "0" the unposted ones, anything else both.
        /// </summary>
        public DataTable GetLines(string companyCode, string year, string voucherType, int periodFrom, int periodTo, string currencyCode, string voucherNoFrom, string voucherNoTo, string posted)
        {
            try
            {
                List<object> values = new List<object> { companyCode, year, currencyCode };
                string sql = "SELECT VD_CO_CODE, VD_VCHR_TYPE, VD_YEAR, VD_VCHR_PER, VD_VCHR_NO, IFNULL(VD_CR_AMT, 0) AS VD_CR_AMT, IFNULL(VD_DR_AMT, 0) AS VD_DR_AMT, " +
                    "VD_CURR_CODE, VD_ACC_CODE, VD_DT, VD_DR_REPCURR1, VD_DR_REPCURR2, VD_DR_REPCURR3, VD_DR_REPCURR4, VD_DR_REPCURR5, " +
                    "VD_CR_REPCURR1, VD_CR_REPCURR2, VD_CR_REPCURR3, VD_CR_REPCURR4, VD_CR_REPCURR5, VD_TRANS_NO " +
                    "FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_YEAR = @1 AND VD_CURR_CODE = @2";
                if (!string.IsNullOrEmpty(voucherType))
                {
                    sql += " AND VD_VCHR_TYPE = @" + values.Count;
                    values.Add(voucherType);
                }
                if (periodFrom > 0 && periodTo > 0)
                {
                    sql += " AND VD_VCHR_PER BETWEEN @" + values.Count + " AND @" + (values.Count + 1);
                    values.Add(periodFrom);
                    values.Add(periodTo);
                }
                if (!string.IsNullOrEmpty(voucherNoFrom) && !string.IsNullOrEmpty(voucherNoTo))
                {
                    sql += " AND CAST(VD_VCHR_NO AS UNSIGNED) BETWEEN @" + values.Count + " AND @" + (values.Count + 1);
                    values.Add(Convert.ToInt64(Convert.ToDecimal(voucherNoFrom)));
                    values.Add(Convert.ToInt64(Convert.ToDecimal(voucherNoTo)));
                }
                if (posted == "1" || posted == "0")
                {
                    sql += posted == "1" ? " AND VD_PST_TAG = '1'" : " AND IFNULL(VD_PST_TAG, '0') <> '1'";
                }
                DataSet ds = MasterTableDL.Select(sql + " ORDER BY VD_VCHR_TYPE, VD_VCHR_PER, VD_VCHR_NO, VD_TRANS_NO", values.ToArray());
                DataTable lines = ds.Tables[0];
                ds.Tables.Remove(lines);
                return lines;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the reporting amounts a voucher line holds (those set) to the line its keys name:
        /// the lines changed.
        /// </summary>
        public int SetReportingAmounts(GL_VCHRDETAIL line)
        {
            try
            {
                List<string> sets = new List<string>();
                List<object> values = new List<object>();
                foreach (string column in new string[] { "VD_DR_REPCURR1", "VD_DR_REPCURR2", "VD_DR_REPCURR3", "VD_DR_REPCURR4", "VD_DR_REPCURR5",
                    "VD_CR_REPCURR1", "VD_CR_REPCURR2", "VD_CR_REPCURR3", "VD_CR_REPCURR4", "VD_CR_REPCURR5" })
                {
                    object value = typeof(GL_VCHRDETAIL).GetProperty(column).GetValue(line, null);
                    if (value != null)
                    {
                        sets.Add(column + " = @" + values.Count);
                        values.Add(value);
                    }
                }
                if (sets.Count == 0)
                {
                    return 0;
                }
                int n = values.Count;
                values.AddRange(new object[] { line.VD_CO_CODE, line.VD_VCHR_TYPE, line.VD_YEAR, line.VD_VCHR_PER, line.VD_VCHR_NO, line.VD_TRANS_NO, line.VD_CURR_CODE });
                return MasterTableDL.Execute("UPDATE GL_VCHRDETAIL SET " + string.Join(", ", sets) + " WHERE VD_CO_CODE = @" + n + " AND VD_VCHR_TYPE = @" + (n + 1) +
                    " AND VD_YEAR = @" + (n + 2) + " AND VD_VCHR_PER = @" + (n + 3) + " AND VD_VCHR_NO = @" + (n + 4) + " AND VD_TRANS_NO = @" + (n + 5) +
                    " AND VD_CURR_CODE = @" + (n + 6), values.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
