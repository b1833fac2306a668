using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Statements of the GL enquiries and reports over the voucher lines (GL_VCHRDETAIL). The
    /// conditions the pages build name columns and placeholders @0..@n; "X.StartsWith(@n)" and
    /// "X.Contains(@n)" become LIKE comparisons. Each method rethrows what it catches.
    /// </summary>
    public static class VoucherEnquiryDL
    {
        #region Conditions

        /// <summary>
        /// A page's condition as SQL ("" when empty), "X.StartsWith(@n)" as a prefix match and
        /// "X.Contains(@n)" as a substring match.
        /// </summary>
        public static string ToSql(string condition)
        {
            if (string.IsNullOrWhiteSpace(condition))
            {
                return "";
            }
            string sql = Regex.Replace(condition, @"(\w+)\.StartsWith\((@\d+)\)", "$1 LIKE CONCAT($2, '%')");
            sql = Regex.Replace(sql, @"(\w+)\.Contains\((@\d+)\)", "$1 LIKE CONCAT('%', $2, '%')");
            return sql;
        }

        /// <summary>
        /// The page's condition joined with AND to a statement's own ("" when empty).
        /// </summary>
        public static string And(string condition)
        {
            string sql = ToSql(condition);
            if (sql == "")
            {
                return "";
            }
            return sql.TrimStart().StartsWith("and", StringComparison.OrdinalIgnoreCase) ? " " + sql : " AND (" + sql + ")";
        }

        /// <summary>
        /// The page's values followed by the statement's own; the first of these is @values.Length.
        /// </summary>
        public static object[] With(object[] values, params object[] more)
        {
            List<object> all = new List<object>(values ?? new object[0]);
            all.AddRange(more);
            return all.ToArray();
        }

        #endregion

        #region Enquiries

        /// <summary>
        /// Debit, credit and running balance of the lines meeting the condition in each period of
        /// a year (CL_PER, CL_TITLE, DEBIT, CREDIT, BALANCE), one page of them.
        /// </summary>
        public static DataSet GetAccountSummary(string condition, object[] values, string companyCode, string siteCode, string year, int pageSize, int pageIndex)
        {
            try
            {
                int n = values.Length;
                DataSet ds = MasterTableDL.Select("SELECT C.CL_PER, C.CL_TITLE, IFNULL(SUM(D.VD_DR_AMT), 0) AS DEBIT, IFNULL(SUM(D.VD_CR_AMT), 0) AS CREDIT, " +
                    "CAST(0 AS DECIMAL(18,4)) AS BALANCE FROM GL_CALENDAR C LEFT JOIN GL_VCHRDETAIL D ON D.VD_CO_CODE = C.CL_CO_CODE AND D.VD_YEAR = C.CL_YEAR " +
                    "AND D.VD_VCHR_PER = C.CL_PER AND D.VD_SITE_CODE = @" + (n + 1) + And(condition) +
                    " WHERE C.CL_CO_CODE = @" + n + " AND C.CL_YEAR = @" + (n + 2) + " GROUP BY C.CL_PER, C.CL_TITLE ORDER BY C.CL_PER",
                    With(values, companyCode, siteCode, year));
                decimal balance = 0;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    balance += Convert.ToDecimal(row["DEBIT"]) - Convert.ToDecimal(row["CREDIT"]);
                    row["BALANCE"] = balance;
                }
                return Page(ds, pageSize, pageIndex);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Debit, credit and balance of each account with lines meeting the condition
        /// (VD_ACC_CODE, CA_TITLE, DEBIT, CREDIT, BALANCE), one page of them; total is the number
        /// of accounts.
        /// </summary>
        public static DataSet GetBalanceSummary(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex, out int total)
        {
            try
            {
                int n = values.Length;
                string from = "FROM GL_VCHRDETAIL D LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "WHERE D.VD_CO_CODE = @" + n + " AND D.VD_SITE_CODE = @" + (n + 1) + And(condition);
                object[] all = With(values, companyCode, siteCode);
                total = MasterTableDL.Count("SELECT COUNT(DISTINCT D.VD_ACC_CODE) " + from, all);
                return MasterTableDL.Select("SELECT D.VD_ACC_CODE, MAX(A.CA_TITLE) AS CA_TITLE, IFNULL(SUM(D.VD_DR_AMT), 0) AS DEBIT, IFNULL(SUM(D.VD_CR_AMT), 0) AS CREDIT, " +
                    "IFNULL(SUM(D.VD_DR_AMT), 0) - IFNULL(SUM(D.VD_CR_AMT), 0) AS BALANCE " + from +
                    " GROUP BY D.VD_ACC_CODE ORDER BY D.VD_ACC_CODE LIMIT @" + (n + 2) + " OFFSET @" + (n + 3),
                    With(all, pageSize, Math.Max(pageIndex, 0) * pageSize));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher lines meeting the condition with their account titles, one page of them;
        /// total is the number of all of them.
        /// </summary>
        public static DataSet GetVoucherDetail(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex, out int total)
        {
            try
            {
                int n = values.Length;
                string from = "FROM GL_VCHRDETAIL D LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                    "WHERE D.VD_CO_CODE = @" + n + " AND D.VD_SITE_CODE = @" + (n + 1) + And(condition);
                object[] all = With(values, companyCode, siteCode);
                total = MasterTableDL.Count("SELECT COUNT(*) " + from, all);
                return MasterTableDL.Select("SELECT D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_DT, D.VD_ACC_CODE, A.CA_TITLE, D.VD_COSTCNTR_CODE, D.VD_DESC, " +
                    "D.VD_DR_AMT, D.VD_CR_AMT, D.VD_VERIFIED, D.VD_PST_TAG " + from +
                    " ORDER BY D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_TRANS_NO LIMIT @" + (n + 2) + " OFFSET @" + (n + 3),
                    With(all, pageSize, Math.Max(pageIndex, 0) * pageSize));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The accounts meeting the condition (CA_ACC_CODE, CA_TITLE), in code order, or in
        /// reverse code order when descending; the first of them is the one asked for.
        /// </summary>
        public static DataSet GetAccounts(string condition, object[] values, string companyCode, bool descending)
        {
            try
            {
                int n = values.Length;
                return MasterTableDL.Select("SELECT CA_ACC_CODE, CA_TITLE FROM GL_CHARTOFACC WHERE CA_CO_CODE = @" + n + And(condition) +
                    " ORDER BY CA_ACC_CODE" + (descending ? " DESC" : ""), With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher numbers of a year of a company meeting the condition (over VM_VCHR_TYPE,
        /// VM_PER, VM_NO and VM_DELETED): the saved vouchers with VM_DELETED as stored (0 when
        /// empty) and the deleted ones (GL_DELVCHRMST) with 1, in number order.
        /// </summary>
        public static DataSet GetVoucherNumbers(string condition, object[] values, string companyCode, string year)
        {
            try
            {
                int n = values.Length;
                return MasterTableDL.Select("SELECT VM_VCHR_TYPE, VM_PER, VM_NO, VM_DELETED FROM (" +
                    "SELECT VM_CO_CODE, VM_YEAR, VM_VCHR_TYPE, VM_PER, VM_NO, IFNULL(NULLIF(VM_DELETED, ''), '0') AS VM_DELETED FROM GL_VCHRMASTER UNION ALL " +
                    "SELECT DVM_CO_CODE, DVM_YEAR, DVM_VCHR_TYPE, DVM_PER, DVM_NO, '1' FROM GL_DELVCHRMST) V " +
                    "WHERE VM_CO_CODE = @" + n + " AND VM_YEAR = @" + (n + 1) + And(condition) + " ORDER BY LENGTH(VM_NO), VM_NO", With(values, companyCode, year));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Pages

        /// <summary>
        /// The rows of one page of a table (all of them when pageSize is 0).
        /// </summary>
        public static DataSet Page(DataSet ds, int pageSize, int pageIndex)
        {
            if (pageSize <= 0)
            {
                return ds;
            }
            DataTable table = ds.Tables[0];
            int start = Math.Max(pageIndex, 0) * pageSize;
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                if (i < start || i >= start + pageSize)
                {
                    table.Rows.RemoveAt(i);
                }
            }
            return ds;
        }

        #endregion
    }
}
