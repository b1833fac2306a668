using System;
using System.Collections.Generic;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the supplier age analysis: the bill lines of the suppliers with what is
    /// still open of them at a date.
    /// </summary>
    public class SupplierAgeAnalysisDL
    {
        /// <summary>
        /// The bill lines of the company, for the user asking, that the filter selects and that
        /// are still open at the date: supplier, document, its date, the date it ages from (by the
        /// line's aging tag: 1 delivery, 2 document, 3 invoice date), the days from that date to
        /// the date, and the line's net amount less what payments dated by then set off of the
        /// bill and what the knock-off process knocked off it, spread over its lines in order.
        /// </summary>
        public DataSet GetAgeAnalysis(string companyCode, string user, DateTime date, string strWhere, object[] arWhere)
        {
            try
            {
                int n = arWhere.Length;
                List<object> args = new List<object>(arWhere);
                args.Add(companyCode);
                args.Add(user);
                args.Add(date);
                string lines = "SELECT m.BM_SUPP_CODE AS SUP_CODE, s.CST_TITLE AS SUP_TITLE, s.CST_TYPE AS SUPP_TYPE, 'Bill' AS DOC_TYPE, m.BM_NO AS DOC_NO," +
                    " CAST(m.BM_DT AS DATE) AS DOC_DATE, m.BM_SUPP_INV AS REF_NO, COALESCE(m.BM_COSTCNTR_CODE, '') AS COSTCENTER_CODE," +
                    " m.BM_SUPPANALYSIS1 AS ANALYSIS1, m.BM_SUPPANALYSIS2 AS ANALYSIS2, m.BM_SUPPANALYSIS3 AS ANALYSIS3, m.BM_SUPPANALYSIS4 AS ANALYSIS4, m.BM_SUPPANALYSIS5 AS ANALYSIS5," +
                    " COALESCE((SELECT MAX(t.VT_SYSTYPE) FROM GL_VCHRTYPE t WHERE t.VT_CO_CODE = m.BM_CO_CODE AND t.VT_CODE = m.BM_VCHR_TYPE), '0') AS VCHR_SYS_TYPE," +
                    " CASE WHEN m.BM_OPNBAL_TAG = 1 THEN d.BD_AGING_TAG ELSE ELT(d.BD_AGING_TAG + 1, 2, 3, 1) END AS AGINGTAG, CAST(COALESCE(d.BD_AGING_DT, m.BM_DT) AS DATE) AS AGING_DATE, @" + (n + 1) + " AS USR_ID," +
                    " DATEDIFF(@" + (n + 2) + ", COALESCE(d.BD_AGING_DT, m.BM_DT)) AS DAYS," +
                    " d.BD_NET_AMT - LEAST(d.BD_NET_AMT, GREATEST(0, COALESCE((SELECT SUM(pd.PAYDTL_SETOFFAMT) FROM AP_PAYMENTDTL pd JOIN AP_PAYMENTMST pm ON pm.PAY_COCODE = pd.PAYDTL_CO_CODE" +
                    " AND pm.PAY_SITECODE = pd.PAYDTL_SITE_CODE AND pm.PAY_YEAR = pd.PAYDTL_YEAR AND pm.PAY_NO = pd.PAYDTL_NO WHERE pd.PAYDTL_PD_CO_CODE = m.BM_CO_CODE" +
                    " AND pd.PAYDTL_PD_SITE_CODE = m.BM_SITE_CODE AND pd.PAYDTL_PD_YEAR = m.BM_YEAR AND pd.PAYDTL_PD_NO = m.BM_NO AND pm.PAY_DT < @" + (n + 2) + " + INTERVAL 1 DAY), 0) + COALESCE(m.BM_AMT_SETOFF, 0)" +
                    " - COALESCE((SELECT SUM(e.BD_NET_AMT) FROM AP_BILLDTL e WHERE e.BD_CO_CODE = d.BD_CO_CODE AND e.BD_SITE_CODE = d.BD_SITE_CODE AND e.BD_YEAR = d.BD_YEAR" +
                    " AND e.BD_NO = d.BD_NO AND e.BD_TRANSNO < d.BD_TRANSNO), 0))) AS BALANCE" +
                    " FROM AP_BILLMST m JOIN AP_BILLDTL d ON d.BD_CO_CODE = m.BM_CO_CODE AND d.BD_SITE_CODE = m.BM_SITE_CODE AND d.BD_YEAR = m.BM_YEAR AND d.BD_NO = m.BM_NO" +
                    " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = m.BM_CO_CODE AND s.CST_CODE = m.BM_SUPP_CODE AND s.CST_TYPE = '2'" +
                    " WHERE m.BM_CO_CODE = @" + n;
                return SchemaSql.Select("SELECT * FROM (" + lines + ") l WHERE " + strWhere + " AND BALANCE <> 0 ORDER BY SUP_CODE, AGING_DATE, DOC_NO", args.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
