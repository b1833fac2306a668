using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Statements of the withholding-tax reports, over the tax rows of the cheques
    /// (GL_CHQWHTDETAIL). The conditions the pages build go through VoucherEnquiryDL.And over
    /// their values @0..@n; the statement's own values follow them. Each method rethrows what it
    /// catches.
    /// </summary>
    public static class WHTReportDL
    {
        #region Withholding tax

        /// <summary>
        /// The tax rows of a company's cheques meeting the condition, with the cheque, its payee
        /// (GL_SUPPLIER, GL_CHARTOFACC) and the tax type's description, by supplier and date.
        /// </summary>
        public static DataSet GetWHT(string companyCode, string condition, object[] values)
        {
            try
            {
                int n = values.Length;
                return MasterTableDL.Select("SELECT W.CWD_CHQ_YEAR, W.CWD_CHQ_VCHR_TYPE, W.CWD_CHQ_NO, W.CWD_SER_NO, W.CWD_WHT_TYPE, T.ST_DESC, W.CWD_WHT_RATE, " +
                    "W.CWD_TAXABLE_AMT, W.CWD_WHT_AMT, W.CWD_NET_AMT, W.CWD_WHT_ACC, W.CWD_CHALANNO, C.CHQ_VCHR_NO, C.CHQ_BANKCHQUENO, C.CHQ_DT, C.CHQ_DUEDATE, " +
                    "C.CHQ_GL_BANK_CODE, C.CHQ_PAID_TO, C.CHQ_PAYEE, C.CHQ_CURR_CODE, S.SUP_BANKACCCODE, A.CA_ACC_CODE_MASK, A.CA_TITLE FROM GL_CHQWHTDETAIL W " +
                    "JOIN GL_CHEQUES C ON C.CHQ_CO_CODE = W.CWD_CHQ_CO_CODE AND C.CHQ_YEAR = W.CWD_CHQ_YEAR AND C.CHQ_GL_BANK_CODE = W.CWD_CHQ_BANK_ACC " +
                    "AND C.CHQ_VCHR_TYPE = W.CWD_CHQ_VCHR_TYPE AND C.CHQ_NO = W.CWD_CHQ_NO " +
                    "LEFT JOIN GL_SUPPLIER S ON S.SUP_CO_CODE = C.CHQ_CO_CODE AND S.SUP_CODE = C.CHQ_PAID_TO " +
                    "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = C.CHQ_CO_CODE AND A.CA_ACC_CODE = C.CHQ_PAID_TO " +
                    "LEFT JOIN GL_SUPPTYPE T ON T.ST_CO_CODE = W.CWD_CHQ_CO_CODE AND T.ST_CODE = W.CWD_WHT_TYPE " +
                    "WHERE W.CWD_CHQ_CO_CODE = @" + n + VoucherEnquiryDL.And(condition) + " ORDER BY C.CHQ_PAID_TO, C.CHQ_DT, W.CWD_CHQ_NO",
                    VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The tax rows of a company's cheques meeting the condition that carry no challan number
        /// yet, with the cheque and its payee, by payee and due date. A condition "X =@n" whose
        /// value is null matches the rows where X is null or empty.
        /// </summary>
        public static DataSet GetChallansDue(string companyCode, string condition, object[] values)
        {
            try
            {
                int n = values.Length;
                condition = Regex.Replace(condition ?? "", @"(\w+)\s*=\s*@(\d+)\b", m => values[int.Parse(m.Groups[2].Value)] == null ? "IFNULL(" + m.Groups[1].Value + ", '') = ''" : m.Value);
                return MasterTableDL.Select("SELECT W.CWD_CHQ_YEAR, W.CWD_CHQ_VCHR_TYPE, W.CWD_CHQ_NO, W.CWD_WHT_TYPE, T.ST_DESC, W.CWD_WHT_RATE, W.CWD_TAXABLE_AMT, " +
                    "W.CWD_WHT_AMT, W.CWD_WHT_ACC, C.CHQ_VCHR_NO, C.CHQ_BANKCHQUENO, C.CHQ_DT, C.CHQ_DUEDATE, C.CHQ_PAID_TO, C.CHQ_PAYEE, A.CA_TITLE FROM GL_CHQWHTDETAIL W " +
                    "JOIN GL_CHEQUES C ON C.CHQ_CO_CODE = W.CWD_CHQ_CO_CODE AND C.CHQ_YEAR = W.CWD_CHQ_YEAR AND C.CHQ_GL_BANK_CODE = W.CWD_CHQ_BANK_ACC " +
                    "AND C.CHQ_VCHR_TYPE = W.CWD_CHQ_VCHR_TYPE AND C.CHQ_NO = W.CWD_CHQ_NO " +
                    "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = C.CHQ_CO_CODE AND A.CA_ACC_CODE = C.CHQ_PAID_TO " +
                    "LEFT JOIN GL_SUPPTYPE T ON T.ST_CO_CODE = W.CWD_CHQ_CO_CODE AND T.ST_CODE = W.CWD_WHT_TYPE " +
                    "WHERE W.CWD_CHQ_CO_CODE = @" + n + " AND IFNULL(W.CWD_CHALANNO, '') = ''" + VoucherEnquiryDL.And(condition) + " ORDER BY C.CHQ_PAID_TO, C.CHQ_DUEDATE, W.CWD_CHQ_NO",
                    VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
