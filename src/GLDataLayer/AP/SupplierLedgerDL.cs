using System;
using System.Collections.Generic;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the supplier ledger: the bills and credit vouchers (credits), the payments
    /// (with the tax withheld) and debit vouchers (debits) of each supplier as ledger lines.
    /// </summary>
    public class SupplierLedgerDL
    {
        /// <summary>
        /// The ledger lines of the company: supplier, document type, number, date, reference,
        /// cost centre (a document without one stands under the lowest code), currency, value
        /// excluding tax, sales tax, discount, debit, credit and narration. The company is the
        /// parameter after the filter's own.
        /// </summary>
        private static string Lines(int company)
        {
            return "SELECT m.BM_SUPP_CODE AS SUP_CODE, s.CST_TITLE AS SUP_TITLE, 'Bill' AS DOC_TYPE, m.BM_NO AS DOC_NO, CAST(m.BM_DT AS DATE) AS DOC_DATE, m.BM_SUPP_INV AS REF_NO," +
                " COALESCE(NULLIF(m.BM_COSTCNTR_CODE, ''), '0000000000') AS COSTCENTER_CODE, m.BM_CURR_CODE AS CURR_CODE, SUM(d.BD_GROSS_AMT) AS VALUE_EX_TAX," +
                " SUM(d.BD_SALESTAX_AMT) AS SALES_TAX, SUM(d.BD_DISC_AMT) AS DISCOUNT, CAST(0 AS DECIMAL(18,4)) AS DEBIT, SUM(d.BD_NET_AMT) AS CREDIT, m.BM_NARR AS NARRATION" +
                " FROM AP_BILLMST m JOIN AP_BILLDTL d ON d.BD_CO_CODE = m.BM_CO_CODE AND d.BD_SITE_CODE = m.BM_SITE_CODE AND d.BD_YEAR = m.BM_YEAR AND d.BD_NO = m.BM_NO" +
                " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = m.BM_CO_CODE AND s.CST_CODE = m.BM_SUPP_CODE AND s.CST_TYPE = '2'" +
                " WHERE m.BM_CO_CODE = @" + company +
                " GROUP BY m.BM_SUPP_CODE, s.CST_TITLE, m.BM_NO, m.BM_DT, m.BM_SUPP_INV, m.BM_COSTCNTR_CODE, m.BM_CURR_CODE, m.BM_NARR" +
                " UNION ALL SELECT p.PAY_SUPPCODE, s.CST_TITLE, 'Payment', p.PAY_NO, CAST(p.PAY_DT AS DATE), p.PAY_CHQNO, '0000000000', p.PAY_CURRENCY, COALESCE(t.AMT, p.PAY_CHEQUEAMT), 0, 0," +
                " COALESCE(t.AMT, p.PAY_CHEQUEAMT), CAST(0 AS DECIMAL(18,4)), p.PAY_NARRATION FROM AP_PAYMENTMST p" +
                " LEFT JOIN (SELECT PAYDTL_CO_CODE, PAYDTL_YEAR, PAYDTL_NO, SUM(PAYDTL_CHQAMT) AS AMT FROM AP_PAYMENTDTL GROUP BY PAYDTL_CO_CODE, PAYDTL_YEAR, PAYDTL_NO) t" +
                " ON t.PAYDTL_CO_CODE = p.PAY_COCODE AND t.PAYDTL_YEAR = p.PAY_YEAR AND t.PAYDTL_NO = p.PAY_NO" +
                " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = p.PAY_COCODE AND s.CST_CODE = p.PAY_SUPPCODE AND s.CST_TYPE = '2'" +
                " WHERE p.PAY_COCODE = @" + company +
                " UNION ALL SELECT n.DNM_CUST_CODE, s.CST_TITLE, CASE WHEN n.DNM_TYPE = '1' THEN 'Debit Voucher' ELSE 'Credit Voucher' END, n.DNM_NO, CAST(n.DNM_DT AS DATE), n.DNM_REF," +
                " COALESCE(NULLIF(n.DNM_CC_CODE, ''), '0000000000'), n.DNM_CURR_CODE, n.DNM_AMOUNT, 0, 0, CASE WHEN n.DNM_TYPE = '1' THEN n.DNM_AMOUNT ELSE 0 END," +
                " CASE WHEN n.DNM_TYPE = '1' THEN 0 ELSE n.DNM_AMOUNT END, n.DNM_DESC FROM AP_DRCRNOTE_MST n" +
                " JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = n.DNM_CO_CODE AND s.CST_CODE = n.DNM_CUST_CODE AND s.CST_TYPE = '2'" +
                " WHERE n.DNM_CO_CODE = @" + company;
        }

        /// <summary>
        /// The ledger lines the first filter selects (table 0), and each supplier's opening
        /// balance, credits less debits, of the lines the second filter selects (table
        /// "OpeningBalance").
        /// </summary>
        public DataSet GetLedger(string companyCode, string strWhere, object[] arWhere, string strWhere1, object[] arWhere1)
        {
            try
            {
                List<object> args = new List<object>(arWhere);
                args.Add(companyCode);
                DataSet ds = SchemaSql.Select("SELECT * FROM (" + Lines(arWhere.Length) + ") l WHERE " + strWhere + " ORDER BY SUP_CODE, DOC_DATE, DOC_NO", args.ToArray());
                List<object> args1 = new List<object>(arWhere1);
                args1.Add(companyCode);
                DataSet opening = SchemaSql.Select("SELECT SUP_CODE, SUP_TITLE, SUM(CREDIT) - SUM(DEBIT) AS OPENING FROM (" + Lines(arWhere1.Length) + ") l WHERE " + strWhere1 +
                    " GROUP BY SUP_CODE, SUP_TITLE ORDER BY SUP_CODE", args1.ToArray());
                DataTable table = opening.Tables[0].Copy();
                table.TableName = "OpeningBalance";
                ds.Tables.Add(table);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
