using System;
using System.Data;
using GLDataLayer.GL;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the sales-tax prints: the sales tax of the suppliers' bills (AP_BILLMST/
    /// AP_BILLDTL) and of the cheque payments (GL_CHEQUES/GL_CHQSTSP), one row per document,
    /// under the names the pages' conditions use (PAY_/BM_ for the document, CST_ for the
    /// supplier, BD_STSP_AMT and PAYDTL_STSP_AMT for the sales tax withheld). Each method
    /// rethrows what it catches.
    /// </summary>
    public static class SalesTaxDL
    {
        /// <summary>
        /// The documents: company, site, year, type, number, date (without its time), supplier,
        /// invoice and its date, value excluding sales tax, sales tax, sales tax withheld and its
        /// rate, created by.
        /// </summary>
        private const string Documents = "SELECT M.BM_CO_CODE AS DOC_CO, M.BM_SITE_CODE AS DOC_SITE, M.BM_YEAR AS DOC_YEAR, 'Bill' AS DOC_TYPE, M.BM_NO AS DOC_NO, " +
            "CAST(M.BM_DT AS DATE) AS DOC_DT, M.BM_SUPP_CODE AS DOC_SUPP, M.BM_SUPP_INV AS INVC_NO, CAST(COALESCE(CAST(NULLIF(M.BM_STAX_INVC_DT, '') AS DATETIME), M.BM_SUPPINVC_DT, M.BM_DT) AS DATE) AS INVC_DT, " +
            "SUM(D.BD_GROSS_AMT) AS VALUE_EX_TAX, SUM(D.BD_SALESTAX_AMT) AS SALESTAX_AMT, SUM(D.BD_STSP_AMT) AS STSP_AMT, MAX(D.BD_STSP_RATE) AS STSP_RATE, " +
            "M.BM_CREATEDBY AS USR_ID FROM AP_BILLMST M JOIN AP_BILLDTL D ON D.BD_CO_CODE = M.BM_CO_CODE AND D.BD_YEAR = M.BM_YEAR AND D.BD_NO = M.BM_NO " +
            "GROUP BY M.BM_CO_CODE, M.BM_SITE_CODE, M.BM_YEAR, M.BM_NO, M.BM_DT, M.BM_SUPP_CODE, M.BM_SUPP_INV, M.BM_STAX_INVC_DT, M.BM_SUPPINVC_DT, M.BM_CREATEDBY " +
            "UNION ALL SELECT C.CHQ_CO_CODE, C.CHQ_SITECODE, C.CHQ_YEAR, 'Cheque', CAST(CAST(C.CHQ_NO AS UNSIGNED) AS CHAR), CAST(C.CHQ_DT AS DATE), C.CHQ_PAID_TO, C.CHQ_BANKCHQUENO, CAST(C.CHQ_DT AS DATE), " +
            "SUM(T.CST_SALESTAX_AMT) * 100 / NULLIF(MAX(G.SUP_STAX_STSP), 0), SUM(T.CST_SALESTAX_AMT), SUM(T.CST_STSP_AMT), MAX(T.CST_STSP_RATE), C.CHQ_CREATEDBY FROM GL_CHEQUES C " +
            "JOIN GL_CHQSTSP T ON T.CST_CHQ_CO_CODE = C.CHQ_CO_CODE AND T.CST_CHQ_YEAR = C.CHQ_YEAR AND T.CST_CHQ_BANK_ACC = C.CHQ_GL_BANK_CODE AND T.CST_VCHR_TYPE = C.CHQ_VCHR_TYPE " +
            "AND T.CST_CHQ_NO = C.CHQ_NO LEFT JOIN GL_SUPPLIER G ON G.SUP_CO_CODE = C.CHQ_CO_CODE AND G.SUP_CODE = C.CHQ_PAID_TO " +
            "GROUP BY C.CHQ_CO_CODE, C.CHQ_SITECODE, C.CHQ_YEAR, C.CHQ_VCHR_TYPE, C.CHQ_NO, C.CHQ_DT, C.CHQ_PAID_TO, C.CHQ_BANKCHQUENO, C.CHQ_CREATEDBY";

        /// <summary>
        /// The documents with their supplier's title, mask and NTN, under the pages' names.
        /// </summary>
        private const string Rows = "SELECT * FROM (SELECT R.*, R.DOC_CO AS PAY_COCODE, R.DOC_CO AS BM_CO_CODE, R.DOC_SITE AS PAY_SITECODE, R.DOC_SITE AS BM_SITE_CODE, " +
            "R.DOC_YEAR AS PAY_YEAR, R.DOC_NO AS PAY_NO, R.DOC_NO AS BM_NO, R.DOC_DT AS PAY_DT, R.DOC_DT AS BM_DT, R.INVC_DT AS BM_STAX_INVC_DT, R.DOC_SUPP AS PAY_SUPPCODE, " +
            "R.DOC_SUPP AS CST_CODE, R.STSP_AMT AS BD_STSP_AMT, R.STSP_AMT AS PAYDTL_STSP_AMT, COALESCE(S.CST_CODE_MASK, A.CA_ACC_CODE_MASK) AS CST_CODE_MASK, " +
            "COALESCE(S.CST_TITLE, A.CA_TITLE) AS CST_TITLE, COALESCE(S.CST_NTN, G.SUP_NTN) AS CST_NTN, G.SUP_SALESTAXREGNO FROM (" + Documents + ") R " +
            "LEFT JOIN AP_CUSTSUPPLIER S ON S.CST_CO_CODE = R.DOC_CO AND S.CST_CODE = R.DOC_SUPP AND S.CST_TYPE = '2' " +
            "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = R.DOC_CO AND A.CA_ACC_CODE = R.DOC_SUPP " +
            "LEFT JOIN GL_SUPPLIER G ON G.SUP_CO_CODE = R.DOC_CO AND G.SUP_CODE = R.DOC_SUPP) X";

        #region Prints

        /// <summary>
        /// The documents of a company meeting the condition (@0..@n), by supplier and date.
        /// </summary>
        public static DataSet GetDocuments(string companyCode, string condition, object[] values)
        {
            try
            {
                return MasterTableDL.Select(Rows + " WHERE X.DOC_CO = @" + values.Length + VoucherEnquiryDL.And(condition) + " ORDER BY X.DOC_SUPP, X.DOC_DT, X.DOC_NO",
                    VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A total of a company's documents of a date range, of a supplier range when the option
        /// is "1": kind "1" the value excluding sales tax, "2" the sales tax, "3" the sales tax
        /// withheld.
        /// </summary>
        public static decimal GetTotal(string companyCode, string supplierOption, string kind, DateTime fromDate, DateTime toDate, string fromSupplier, string toSupplier)
        {
            try
            {
                string column = kind == "1" ? "VALUE_EX_TAX" : kind == "2" ? "SALESTAX_AMT" : "STSP_AMT";
                DataSet ds = MasterTableDL.Select("SELECT IFNULL(SUM(X." + column + "), 0) FROM (" + Documents + ") X WHERE X.DOC_CO = @0 AND X.DOC_DT >= @1 AND X.DOC_DT < DATE_ADD(@2, INTERVAL 1 DAY) " +
                    "AND (@3 <> '1' OR (X.DOC_SUPP >= @4 AND X.DOC_SUPP <= @5))", companyCode, fromDate.Date, toDate.Date, supplierOption, fromSupplier, toSupplier);
                return Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
