using System;
using System.Collections.Generic;
using System.Data;

namespace GLDataLayer.AR
{
    /// <summary>
    /// Data access of the customer age analysis: the debits of each customer (invoices and debit
    /// vouchers) with what is still open of them at a date.
    /// </summary>
    public class CustomerAgeAnalysisDL
    {
        /// <summary>
        /// The debits of the company that the filter selects and that are still open at the date:
        /// customer, document, its date, the days from it to the date, its amount and its balance.
        /// The customer's credits dated by then (credit vouchers and receipts) settle the oldest
        /// debits first.
        /// </summary>
        public DataSet GetAgeAnalysis(string companyCode, DateTime date, string strWhere, object[] arWhere)
        {
            try
            {
                int n = arWhere.Length;
                List<object> args = new List<object>(arWhere);
                args.Add(companyCode);
                args.Add(date);
                string debits = "SELECT m.IM_CO_CODE AS CO_CODE, m.IM_CUST_CODE AS CST_CODE, c.CST_TITLE, 'Invoice' AS DOC_TYPE, m.IM_NO AS DOC_NO, CAST(m.IM_DT AS DATE) AS DOC_DATE," +
                    " m.IM_COSTCNTR_CODE, m.IM_ANALYSIS1, m.IM_ANALYSIS2, m.IM_ANALYSIS3, m.IM_ANALYSIS4, m.IM_ANALYSIS5, IFNULL(m.IM_CREDITDAYS, 0) AS CREDIT_DAYS, SUM(d.ID_NETAMT) AS AMOUNT" +
                    " FROM ACR_INVMST m JOIN ACR_INVDTL d ON d.ID_CO_CODE = m.IM_CO_CODE AND d.ID_YEAR = m.IM_YEAR AND d.ID_NO = m.IM_NO" +
                    " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = m.IM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = m.IM_CUST_CODE" +
                    " GROUP BY m.IM_CO_CODE, m.IM_CUST_CODE, c.CST_TITLE, m.IM_NO, m.IM_DT, m.IM_COSTCNTR_CODE, m.IM_ANALYSIS1, m.IM_ANALYSIS2, m.IM_ANALYSIS3, m.IM_ANALYSIS4, m.IM_ANALYSIS5, m.IM_CREDITDAYS" +
                    " UNION ALL SELECT n.DNM_CO_CODE, n.DNM_CUST_CODE, c.CST_TITLE, 'Debit Voucher', n.DNM_NO, CAST(n.DNM_DT AS DATE), n.DNM_CC_CODE, n.DNM_ANALYSIS1, n.DNM_ANALYSIS2," +
                    " n.DNM_ANALYSIS3, n.DNM_ANALYSIS4, n.DNM_ANALYSIS5, 0, n.DNM_AMOUNT FROM AR_DRCRNOTE_MST n" +
                    " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = n.DNM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = n.DNM_CUST_CODE WHERE n.DNM_TYPE = '1'";
                string credits = "SELECT CO_CODE, CST_CODE, SUM(AMOUNT) AS CREDITS FROM (SELECT n.DNM_CO_CODE AS CO_CODE, n.DNM_CUST_CODE AS CST_CODE, n.DNM_DT AS DOC_DATE," +
                    " COALESCE(n.DNM_AMOUNT, (SELECT SUM(COALESCE(y.DND_NET_AMT, y.DND_GROSSAMT)) FROM AR_DRCRNOTE_DTL y WHERE y.DND_CO_CODE = n.DNM_CO_CODE AND y.DND_YEAR = n.DNM_YEAR" +
                    " AND y.DND_NO = n.DNM_NO)) AS AMOUNT FROM AR_DRCRNOTE_MST n WHERE n.DNM_TYPE <> '1'" +
                    " UNION ALL SELECT r.RM_CO_CODE, r.RM_CUST_CODE, r.RM_DT, r.RM_TOTAL_AMT FROM AR_RECEIPTMST r) k" +
                    " WHERE CAST(DOC_DATE AS DATE) <= @" + (n + 1) + " GROUP BY CO_CODE, CST_CODE";
                string open = "SELECT l.*, DATEDIFF(@" + (n + 1) + ", l.DOC_DATE) AS DAYS, LEAST(l.AMOUNT, GREATEST(0, SUM(l.AMOUNT) OVER (PARTITION BY l.CST_CODE ORDER BY l.DOC_DATE, l.DOC_NO" +
                    " ROWS UNBOUNDED PRECEDING) - IFNULL(k.CREDITS, 0))) AS BALANCE FROM (SELECT * FROM (" + debits + ") a WHERE " + (string.IsNullOrEmpty(strWhere) ? "1 = 1" : strWhere) +
                    " AND CO_CODE = @" + n + " AND DOC_DATE <= @" + (n + 1) + ") l LEFT JOIN (" + credits + ") k ON k.CO_CODE = l.CO_CODE AND k.CST_CODE = l.CST_CODE";
                return GLDataLayer.AP.SchemaSql.Select("SELECT * FROM (" + open + ") o WHERE BALANCE <> 0 ORDER BY CST_CODE, DOC_DATE, DOC_NO", args.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
