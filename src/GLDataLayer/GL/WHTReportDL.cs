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

        #region Tax statements

        /// <summary>
        /// The tax rows of the cheques (GL_CHQWHTDETAIL) with their cheque, payee, supplier and
        /// company, under the names the pages' conditions use (ST_CODE is the row's tax type).
        /// </summary>
        private const string ChequeTaxRows = "SELECT W.CWD_CHQ_CO_CODE AS CO_CODE, W.CWD_CHQ_YEAR, W.CWD_CHQ_VCHR_TYPE, W.CWD_CHQ_NO, W.CWD_WHT_TYPE, W.CWD_WHT_TYPE AS ST_CODE, " +
            "T.ST_DESC, T.ST_SECTION, P.PSC_NAME, W.CWD_WHT_RATE, W.CWD_TAXABLE_AMT, W.CWD_WHT_AMT, W.CWD_NET_AMT, W.CWD_CHALANNO, C.CHQ_VCHR_NO, C.CHQ_BANKCHQUENO, " +
            "C.CHQ_DT, C.CHQ_DUEDATE, C.CHQ_PAID_TO, C.CHQ_PAYEE, C.CHQ_CURR_CODE, A.CA_ACC_CODE_MASK, A.CA_TITLE, S.SUP_NTN, S.SUP_CNIC, S.SUP_ADD, I.CI_NAME, I.CI_NTN, I.CI_ADD " +
            "FROM GL_CHQWHTDETAIL W JOIN GL_CHEQUES C ON C.CHQ_CO_CODE = W.CWD_CHQ_CO_CODE AND C.CHQ_YEAR = W.CWD_CHQ_YEAR AND C.CHQ_GL_BANK_CODE = W.CWD_CHQ_BANK_ACC " +
            "AND C.CHQ_VCHR_TYPE = W.CWD_CHQ_VCHR_TYPE AND C.CHQ_NO = W.CWD_CHQ_NO " +
            "LEFT JOIN GL_SUPPLIER S ON S.SUP_CO_CODE = C.CHQ_CO_CODE AND S.SUP_CODE = C.CHQ_PAID_TO " +
            "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = C.CHQ_CO_CODE AND A.CA_ACC_CODE = C.CHQ_PAID_TO " +
            "LEFT JOIN GL_SUPPTYPE T ON T.ST_CO_CODE = W.CWD_CHQ_CO_CODE AND T.ST_CODE = W.CWD_WHT_TYPE " +
            "LEFT JOIN GL_PAYSECTION P ON P.PSC_CO_CODE = T.ST_CO_CODE AND P.PSC_CODE = T.ST_SECTION " +
            "LEFT JOIN GL_COINFO I ON I.CI_CODE = W.CWD_CHQ_CO_CODE";

        /// <summary>
        /// The tax rows of the supplier payments (AP_PAYMENTMST, AP_PAYMENTDTL) that withheld tax,
        /// under their own names and those of the cheque rows (CHQ_PAID_TO is the supplier's
        /// account, CHQ_DT the payment date).
        /// </summary>
        private const string PaymentTaxRows = "SELECT M.PAY_COCODE AS CO_CODE, M.PAY_COCODE, M.PAY_SITECODE, M.PAY_YEAR, M.PAY_NO, M.PAY_STATUS, M.PAY_DT, M.PAY_DT AS CHQ_DT, " +
            "M.PAY_SUPPCODE, M.PAY_SUPPCODE AS CST_CODE, M.PAY_SUPPACC AS CHQ_PAID_TO, M.PAY_PAYEE AS CHQ_PAYEE, M.PAY_CHQNO AS CHQ_BANKCHQUENO, M.PAY_VCHRNO AS CHQ_VCHR_NO, " +
            "M.PAY_CURRENCY, M.PAY_CURRENCY AS CHQ_CURR_CODE, M.PAY_CHALLANDUEDT, M.PAY_CHALLANDUEDT AS CHQ_DUEDATE, D.PAYDTL_WHTTYPE, D.PAYDTL_WHTTYPE AS CWD_WHT_TYPE, " +
            "T.ST_DESC, T.ST_SECTION, P.PSC_NAME, D.PAYDTL_WHTRATE AS CWD_WHT_RATE, D.PAYDTL_TXABLEAMT AS CWD_TAXABLE_AMT, D.PAYDTL_WHTAMT AS CWD_WHT_AMT, " +
            "D.PAYDTL_CHALANNO AS CWD_CHALANNO, D.PAYDTL_EXEMPREASON, S.CST_TITLE AS CA_TITLE, S.CST_NTN AS SUP_NTN, S.CST_CNIC AS SUP_CNIC, S.CST_ADDRESS AS SUP_ADD, " +
            "I.CI_NAME, I.CI_NTN, I.CI_ADD FROM AP_PAYMENTMST M " +
            "JOIN AP_PAYMENTDTL D ON D.PAYDTL_CO_CODE = M.PAY_COCODE AND D.PAYDTL_YEAR = M.PAY_YEAR AND D.PAYDTL_NO = M.PAY_NO " +
            "LEFT JOIN AP_CUSTSUPPLIER S ON S.CST_CO_CODE = M.PAY_COCODE AND S.CST_CODE = M.PAY_SUPPCODE " +
            "LEFT JOIN GL_SUPPTYPE T ON T.ST_CO_CODE = M.PAY_COCODE AND T.ST_CODE = D.PAYDTL_WHTTYPE " +
            "LEFT JOIN GL_PAYSECTION P ON P.PSC_CO_CODE = T.ST_CO_CODE AND P.PSC_CODE = T.ST_SECTION " +
            "LEFT JOIN GL_COINFO I ON I.CI_CODE = M.PAY_COCODE WHERE IFNULL(D.PAYDTL_WHTAMT, 0) <> 0";

        /// <summary>
        /// The descriptive columns of a supplier and tax type in a grouped statement.
        /// </summary>
        private const string Party = "CHQ_PAID_TO, MAX(CA_TITLE) AS CA_TITLE, MAX(CHQ_PAYEE) AS CHQ_PAYEE, MAX(SUP_NTN) AS SUP_NTN, MAX(SUP_CNIC) AS SUP_CNIC, " +
            "MAX(SUP_ADD) AS SUP_ADD, MAX(CI_NAME) AS CI_NAME, MAX(CI_NTN) AS CI_NTN, MAX(CI_ADD) AS CI_ADD";
        private const string Section = "CWD_WHT_TYPE, MAX(ST_DESC) AS ST_DESC, MAX(ST_SECTION) AS ST_SECTION, MAX(PSC_NAME) AS PSC_NAME, MAX(CWD_WHT_RATE) AS CWD_WHT_RATE";
        private const string Sums = "SUM(CWD_TAXABLE_AMT) AS TAXABLE_AMT, SUM(CWD_WHT_AMT) AS WHT_AMT, COUNT(*) AS PAYMENTS";

        /// <summary>
        /// A condition "X =@n" whose value is null as "X is null or empty".
        /// </summary>
        private static string NullIsEmpty(string condition, object[] values)
        {
            return Regex.Replace(condition ?? "", @"(\w+)\s*=\s*@(\d+)\b", m => values[int.Parse(m.Groups[2].Value)] == null ? "IFNULL(" + m.Groups[1].Value + ", '') = ''" : m.Value);
        }

        /// <summary>
        /// The tax of a company's supplier payments meeting the condition that no challan has
        /// been deposited for yet, by supplier and challan due date.
        /// </summary>
        public static DataSet GetPaymentChallansDue(string companyCode, string condition, object[] values)
        {
            try
            {
                int n = values.Length;
                return MasterTableDL.Select("SELECT * FROM (" + PaymentTaxRows + ") X WHERE CO_CODE = @" + n + " AND IFNULL(CWD_CHALANNO, '') = ''" +
                    VoucherEnquiryDL.And(NullIsEmpty(condition, values)) + " ORDER BY PAY_SUPPCODE, PAY_CHALLANDUEDT, PAY_NO", VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The tax withheld in each month on the cheques (or, with payments, the supplier payments)
        /// meeting the condition, by supplier and tax type.
        /// </summary>
        public static DataSet GetMonthlyStatement(string companyCode, string condition, object[] values, bool payments)
        {
            try
            {
                int n = values.Length;
                return MasterTableDL.Select("SELECT YEAR(CHQ_DT) AS RPT_YEAR, MONTH(CHQ_DT) AS RPT_MONTH, " + Party + ", " + Section + ", " + Sums +
                    " FROM (" + (payments ? PaymentTaxRows : ChequeTaxRows) + ") X WHERE CO_CODE = @" + n + VoucherEnquiryDL.And(condition) +
                    " GROUP BY YEAR(CHQ_DT), MONTH(CHQ_DT), CHQ_PAID_TO, CWD_WHT_TYPE ORDER BY RPT_YEAR, RPT_MONTH, CHQ_PAID_TO, CWD_WHT_TYPE", VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The tax withheld in each year on the cheques meeting the condition, by supplier and tax
        /// type.
        /// </summary>
        public static DataSet GetAnnualStatement(string companyCode, string condition, object[] values)
        {
            try
            {
                int n = values.Length;
                return MasterTableDL.Select("SELECT YEAR(CHQ_DT) AS RPT_YEAR, " + Party + ", " + Section + ", " + Sums +
                    " FROM (" + ChequeTaxRows + ") X WHERE CO_CODE = @" + n + VoucherEnquiryDL.And(condition) +
                    " GROUP BY YEAR(CHQ_DT), CHQ_PAID_TO, CWD_WHT_TYPE ORDER BY RPT_YEAR, CHQ_PAID_TO, CWD_WHT_TYPE", VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each supplier paid on the cheques of the first condition, with all it was paid
        /// (TOTAL_PAID) and, by tax type, the tax withheld on the cheques of the second; without
        /// includeZero the suppliers with no tax of the second are left out.
        /// </summary>
        public static DataSet GetStatement(string companyCode, string condition1, object[] values1, string condition2, object[] values2, bool includeZero)
        {
            try
            {
                int n1 = values1.Length, n2 = values2.Length;
                string second = Regex.Replace(VoucherEnquiryDL.And(condition2), @"@(\d+)\b", m => "@" + (int.Parse(m.Groups[1].Value) + n1 + 1));
                List<object> all = new List<object>(VoucherEnquiryDL.With(values1, companyCode));
                all.AddRange(VoucherEnquiryDL.With(values2, companyCode, includeZero ? 1 : 0));
                return MasterTableDL.Select("SELECT P.*, D.CWD_WHT_TYPE, D.ST_DESC, D.ST_SECTION, D.PSC_NAME, D.CWD_WHT_RATE, IFNULL(D.TAXABLE_AMT, 0) AS TAXABLE_AMT, " +
                    "IFNULL(D.WHT_AMT, 0) AS WHT_AMT FROM (SELECT " + Party + ", SUM(CWD_TAXABLE_AMT) AS TOTAL_PAID FROM (" + ChequeTaxRows + ") X WHERE CO_CODE = @" + n1 +
                    VoucherEnquiryDL.And(condition1) + " GROUP BY CHQ_PAID_TO) P LEFT JOIN (SELECT CHQ_PAID_TO, " + Section + ", " + Sums + " FROM (" + ChequeTaxRows +
                    ") Y WHERE CO_CODE = @" + (n1 + 1 + n2) + second + " GROUP BY CHQ_PAID_TO, CWD_WHT_TYPE) D ON D.CHQ_PAID_TO = P.CHQ_PAID_TO " +
                    "WHERE @" + (n1 + n2 + 2) + " = 1 OR IFNULL(D.WHT_AMT, 0) <> 0 ORDER BY P.CHQ_PAID_TO, D.CWD_WHT_TYPE", all.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each tax row of the cheques (or, with payments, the supplier payments) meeting the
        /// condition, by supplier and date: the detail of a tax certificate.
        /// </summary>
        public static DataSet GetCertificateRows(string companyCode, string condition, object[] values, bool payments)
        {
            try
            {
                int n = values.Length;
                return MasterTableDL.Select("SELECT * FROM (" + (payments ? PaymentTaxRows : ChequeTaxRows) + ") X WHERE CO_CODE = @" + n + VoucherEnquiryDL.And(condition) +
                    " ORDER BY CHQ_PAID_TO, CHQ_DT", VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The tax withheld on the cheques (or supplier payments) meeting the condition, by
        /// supplier and tax type, followed by the certificate texts (GL_TAXCERTTEXT).
        /// </summary>
        public static DataSet GetCertificate(string companyCode, string condition, object[] values, bool payments)
        {
            try
            {
                int n = values.Length;
                DataSet ds = MasterTableDL.Select("SELECT " + Party + ", " + Section + ", " + Sums + ", MIN(CHQ_DT) AS FIRST_DT, MAX(CHQ_DT) AS LAST_DT FROM (" +
                    (payments ? PaymentTaxRows : ChequeTaxRows) + ") X WHERE CO_CODE = @" + n + VoucherEnquiryDL.And(condition) +
                    " GROUP BY CHQ_PAID_TO, CWD_WHT_TYPE ORDER BY CHQ_PAID_TO, CWD_WHT_TYPE", VoucherEnquiryDL.With(values, companyCode));
                DataTable texts = MasterTableDL.Select("SELECT * FROM GL_TAXCERTTEXT ORDER BY DO_SER_NO").Tables[0].Copy();
                texts.TableName = "CertificateText";
                ds.Tables.Add(texts);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The company's payment sections, each as "code - name" (GL_PAYSECTION), by code.
        /// </summary>
        public static DataSet GetPaymentSections(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT CONCAT(PSC_CODE, ' - ', IFNULL(PSC_NAME, '')) AS GL_PAYSECTION, PSC_CODE, PSC_NAME FROM GL_PAYSECTION WHERE PSC_CO_CODE = @0 ORDER BY PSC_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The company's withholding-tax types of a payment section, by code.
        /// </summary>
        public static DataSet GetSectionTypes(string companyCode, string section)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 AND ST_SECTION = @1 ORDER BY ST_CODE", companyCode, section);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
