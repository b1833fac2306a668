using System;
using System.Collections.Generic;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the supplier balance / knock-off print.
    /// </summary>
    public class SupplierKnockOffDL
    {
        /// <summary>
        /// The bills the filter selects, for the user asking: company, supplier, bill number and
        /// date, supplier invoice, net amount, what payments and the knock-off process knocked off
        /// of it and the balance left.
        /// </summary>
        public DataSet GetKnockOff(string user, string expression, object[] values)
        {
            try
            {
                List<object> args = new List<object>(values);
                args.Add(user);
                DataSet ds = SchemaSql.Select("SELECT * FROM (SELECT m.BM_CO_CODE AS SUPBM_COCODE, m.BM_SUPP_CODE AS SUP_CODE, s.CST_TITLE AS SUP_TITLE, m.BM_NO AS SUPBM_NO," +
                    " CAST(m.BM_DT AS DATE) AS SUPBM_VCHRDATE, m.BM_SUPP_INV AS SUPBM_SUPP_INV, COALESCE(d.NET, 0) AS SUPBM_AMOUNT, COALESCE(p.PAID, 0) + COALESCE(m.BM_AMT_SETOFF, 0) AS KNOCKOFF_AMOUNT," +
                    " COALESCE(d.NET, 0) - COALESCE(p.PAID, 0) - COALESCE(m.BM_AMT_SETOFF, 0) AS BALANCE, @" + values.Length + " AS USR_ID FROM AP_BILLMST m" +
                    " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = m.BM_CO_CODE AND s.CST_CODE = m.BM_SUPP_CODE AND s.CST_TYPE = '2'" +
                    " LEFT JOIN (SELECT BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_NO, SUM(BD_NET_AMT) AS NET FROM AP_BILLDTL GROUP BY BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_NO) d" +
                    " ON d.BD_CO_CODE = m.BM_CO_CODE AND d.BD_SITE_CODE = m.BM_SITE_CODE AND d.BD_YEAR = m.BM_YEAR AND d.BD_NO = m.BM_NO" +
                    " LEFT JOIN (SELECT PAYDTL_PD_CO_CODE, PAYDTL_PD_SITE_CODE, PAYDTL_PD_YEAR, PAYDTL_PD_NO, SUM(PAYDTL_SETOFFAMT) AS PAID FROM AP_PAYMENTDTL" +
                    " GROUP BY PAYDTL_PD_CO_CODE, PAYDTL_PD_SITE_CODE, PAYDTL_PD_YEAR, PAYDTL_PD_NO) p" +
                    " ON p.PAYDTL_PD_CO_CODE = m.BM_CO_CODE AND p.PAYDTL_PD_SITE_CODE = m.BM_SITE_CODE AND p.PAYDTL_PD_YEAR = m.BM_YEAR AND p.PAYDTL_PD_NO = m.BM_NO) k" +
                    " WHERE " + expression + " ORDER BY SUP_CODE, SUPBM_VCHRDATE, SUPBM_NO", args.ToArray());
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
