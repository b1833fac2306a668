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
    }
}
