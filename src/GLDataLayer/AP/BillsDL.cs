using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the bill numbering: the document setup of a document and the highest bill
    /// numbers already used.
    /// </summary>
    public class BillsDL
    {
        /// <summary>
        /// The numbering settings (PKG_DOCSETUP with its PKG_DOCSETUP_DTL types) of the document.
        /// </summary>
        public DataSet GetAutoGen(string docNo, string companyCode)
        {
            try
            {
                return SchemaSql.Select("SELECT h.DS_AUTOGEN, h.DS_INITLZONPER, d.DSD_MASK, d.DSD_PREFIX, d.DSD_TYPE_CODE, d.DSD_DOCNAME FROM PKG_DOCSETUP h" +
                    " INNER JOIN PKG_DOCSETUP_DTL d ON d.DSD_CO_CODE = h.DS_CO_CODE AND d.DSD_DOCID = h.DS_DOCNO" +
                    " WHERE h.DS_CO_CODE = @0 AND h.DS_DOCNO = @1 ORDER BY d.DSD_TYPE_CODE", companyCode, docNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The highest number after the prefix among the bills and debit notes, supplier and
        /// customer, of the year (and of the period when one is given) whose number starts with
        /// the prefix; empty when none.
        /// </summary>
        public string GetMaximumNo(string companyCode, string siteCode, string year, int? period, string prefix)
        {
            try
            {
                string periodBill = period.HasValue ? " AND BM_PERIOD = @4" : "";
                string periodNote = period.HasValue ? " AND DNM_PERIOD = @4" : "";
                DataSet ds = SchemaSql.Select("SELECT MAX(CAST(SUBSTRING(NO, CHAR_LENGTH(@3) + 1) AS DECIMAL(20,0))) FROM (" +
                    "SELECT BM_NO AS NO FROM AP_BILLMST WHERE BM_CO_CODE = @0 AND BM_SITE_CODE = @1 AND BM_YEAR = @2" + periodBill + " AND BM_NO LIKE CONCAT(@3, '%')" +
                    " UNION ALL SELECT DNM_NO FROM AP_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_SITE_CODE = @1 AND DNM_YEAR = @2" + periodNote + " AND DNM_NO LIKE CONCAT(@3, '%')" +
                    " UNION ALL SELECT IM_NO FROM ACR_INVMST WHERE IM_CO_CODE = @0 AND IM_SITE_CODE = @1 AND IM_YEAR = @2" + periodBill.Replace("BM_", "IM_") + " AND IM_NO LIKE CONCAT(@3, '%')" +
                    " UNION ALL SELECT DNM_NO FROM AR_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_SITE_CODE = @1 AND DNM_YEAR = @2" + periodNote + " AND DNM_NO LIKE CONCAT(@3, '%')) n",
                    companyCode, siteCode, year, prefix ?? "", period ?? 0);
                return ds.Tables[0].Rows[0][0] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// How many bills of the year (and of the period when one is given) carry the number.
        /// </summary>
        public int CountBills(string companyCode, string siteCode, string year, int? period, string billNo)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT COUNT(*) FROM AP_BILLMST WHERE BM_CO_CODE = @0 AND BM_SITE_CODE = @1 AND BM_YEAR = @2 AND BM_NO = @3" +
                    (period.HasValue ? " AND BM_PERIOD = @4" : ""), companyCode, siteCode, year, billNo, period ?? 0);
                return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    

        /// <summary>
        /// The bills (table "Bill") of the year whose verified and posted tags fall in the ranges
        /// and whose date falls in the dates given: the bill's net amount, the cheque amount its
        /// payments settled (PAYDTL_CHQAMT), the date of its last payment (the bill's own date
        /// while none is made) and its open balance (DIFF).
        /// </summary>
        public DataSet GetBillList(string companyCode, string siteCode, string year, string frVerified, string toVerified, string frPosted, string toPosted, DateTime? dateFrom, DateTime? dateTo)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT m.BM_CO_CODE, m.BM_SITE_CODE, m.BM_YEAR, m.BM_PERIOD, m.BM_NO, m.BM_DT, m.BM_SUPP_CODE, s.CST_TITLE, m.BM_SUPP_INV," +
                    " m.BM_VER_TAG, m.BM_PST_TAG, COALESCE(d.NET, 0) AS BM_AMOUNT, COALESCE(p.PAID, 0) AS PAYDTL_CHQAMT, COALESCE(p.PAID_DT, m.BM_DT) AS PAY_DT," +
                    " CAST(COALESCE(d.NET, 0) - COALESCE(p.PAID, 0) AS DECIMAL(18,4)) AS DIFF FROM AP_BILLMST m" +
                    " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = m.BM_CO_CODE AND s.CST_CODE = m.BM_SUPP_CODE AND s.CST_TYPE = '2'" +
                    " LEFT JOIN (SELECT BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_NO, SUM(BD_NET_AMT) AS NET FROM AP_BILLDTL GROUP BY BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_NO) d" +
                    " ON d.BD_CO_CODE = m.BM_CO_CODE AND d.BD_SITE_CODE = m.BM_SITE_CODE AND d.BD_YEAR = m.BM_YEAR AND d.BD_NO = m.BM_NO" +
                    " LEFT JOIN (SELECT PAYDTL_PD_CO_CODE, PAYDTL_PD_SITE_CODE, PAYDTL_PD_YEAR, PAYDTL_PD_NO, SUM(PAYDTL_SETOFFAMT) AS PAID, MAX(PAY_DT) AS PAID_DT" +
                    " FROM AP_PAYMENTDTL JOIN AP_PAYMENTMST ON PAY_COCODE = PAYDTL_CO_CODE AND PAY_SITECODE = PAYDTL_SITE_CODE AND PAY_YEAR = PAYDTL_YEAR AND PAY_NO = PAYDTL_NO" +
                    " GROUP BY PAYDTL_PD_CO_CODE, PAYDTL_PD_SITE_CODE, PAYDTL_PD_YEAR, PAYDTL_PD_NO) p" +
                    " ON p.PAYDTL_PD_CO_CODE = m.BM_CO_CODE AND p.PAYDTL_PD_SITE_CODE = m.BM_SITE_CODE AND p.PAYDTL_PD_YEAR = m.BM_YEAR AND p.PAYDTL_PD_NO = m.BM_NO" +
                    " WHERE m.BM_CO_CODE = @0 AND m.BM_SITE_CODE = @1 AND m.BM_YEAR = @2" +
                    " AND CAST(COALESCE(m.BM_VER_TAG, '0') AS UNSIGNED) BETWEEN @3 AND @4 AND CAST(COALESCE(m.BM_PST_TAG, '0') AS UNSIGNED) BETWEEN @5 AND @6" +
                    (dateFrom.HasValue ? " AND m.BM_DT >= @7" : "") + (dateTo.HasValue ? " AND m.BM_DT < @8" : "") + " ORDER BY m.BM_DT, m.BM_NO",
                    companyCode, siteCode, year, Convert.ToInt32(frVerified), Convert.ToInt32(toVerified), Convert.ToInt32(frPosted), Convert.ToInt32(toPosted),
                    dateFrom.HasValue ? dateFrom.Value.Date : DateTime.MinValue, dateTo.HasValue ? dateTo.Value.Date.AddDays(1) : DateTime.MinValue);
                ds.Tables[0].TableName = "Bill";
                foreach (DataColumn column in ds.Tables[0].Columns) column.ReadOnly = false;
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The bill's net amount less what payments have settled of it.
        /// </summary>
        public decimal GetOpenBalance(string companyCode, string siteCode, string year, int period, string billNo)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT COALESCE((SELECT SUM(BD_NET_AMT) FROM AP_BILLDTL WHERE BD_CO_CODE = @0 AND BD_SITE_CODE = @1 AND BD_YEAR = @2 AND BD_NO = @4), 0)" +
                    " - COALESCE((SELECT SUM(PAYDTL_SETOFFAMT) FROM AP_PAYMENTDTL WHERE PAYDTL_PD_CO_CODE = @0 AND PAYDTL_PD_SITE_CODE = @1 AND PAYDTL_PD_YEAR = @2" +
                    " AND PAYDTL_PD_PERIOD = @3 AND PAYDTL_PD_NO = @4), 0)", companyCode, siteCode, year, period, billNo);
                return Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The distinct verification levels of the program in the document setup of the company.
        /// </summary>
        public DataSet GetVerifyLevels(string companyCode, int programId)
        {
            try
            {
                return SchemaSql.Select("SELECT DISTINCT DSV_VERLVL FROM PKG_DOCSETUP_VER WHERE DSV_CO_CODE = @0 AND DSV_PRGID = @1 ORDER BY DSV_VERLVL", companyCode, programId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
