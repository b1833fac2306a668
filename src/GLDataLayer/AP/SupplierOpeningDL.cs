using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the supplier opening bills (AP_BILLMST, AP_BILLDTL), the opening debit notes
    /// (AP_DRCRNOTE_MST, AP_DRCRNOTE_DTL) and their voucher track (GL_VCHRTRACK).
    /// </summary>
    public class SupplierOpeningDL
    {
        #region Variables

        private const string BillSelect =
            "SELECT m.*, d.*, c.CST_TITLE, c.CST_LEVEL, cc.CC_DESC FROM AP_BILLMST m" +
            " INNER JOIN AP_BILLDTL d ON d.BD_CO_CODE = m.BM_CO_CODE AND d.BD_YEAR = m.BM_YEAR AND d.BD_NO = m.BM_NO" +
            " LEFT JOIN (SELECT CST_CO_CODE, CST_CODE, MAX(CST_TITLE) AS CST_TITLE, MAX(CST_LEVEL) AS CST_LEVEL FROM AP_CUSTSUPPLIER GROUP BY CST_CO_CODE, CST_CODE) c ON c.CST_CO_CODE = m.BM_CO_CODE AND c.CST_CODE = m.BM_SUPP_CODE" +
            " LEFT JOIN GL_COSTCNTR cc ON cc.CC_CO_CODE = m.BM_CO_CODE AND cc.CC_COSTCNTR_CODE = m.BM_COSTCNTR_CODE";

        private const string DebitSelect =
            "SELECT m.*, d.*, c.CST_TITLE, c.CST_LEVEL, cc.CC_DESC FROM AP_DRCRNOTE_MST m" +
            " INNER JOIN AP_DRCRNOTE_DTL d ON d.DND_CO_CODE = m.DNM_CO_CODE AND d.DND_YEAR = m.DNM_YEAR AND d.DND_NO = m.DNM_NO" +
            " LEFT JOIN (SELECT CST_CO_CODE, CST_CODE, MAX(CST_TITLE) AS CST_TITLE, MAX(CST_LEVEL) AS CST_LEVEL FROM AP_CUSTSUPPLIER GROUP BY CST_CO_CODE, CST_CODE) c ON c.CST_CO_CODE = m.DNM_CO_CODE AND c.CST_CODE = d.DND_CUST_CODE" +
            " LEFT JOIN GL_COSTCNTR cc ON cc.CC_CO_CODE = m.DNM_CO_CODE AND cc.CC_COSTCNTR_CODE = d.DND_CC_CODE";

        #endregion

        #region Lists

        /// <summary>
        /// The opening bills of the company and site for the year and period, with the supplier
        /// title and the cost centre description.
        /// </summary>
        public DataSet GetOpeningBills(string companyCode, string siteCode, string year, int period)
        {
            try
            {
                return SchemaSql.Select(BillSelect + " WHERE m.BM_OPNBAL_TAG = 1 AND m.BM_CO_CODE = @0 AND m.BM_SITE_CODE = @1 AND m.BM_YEAR = @2 AND m.BM_PERIOD = @3 ORDER BY m.BM_NO, d.BD_TRANSNO",
                    companyCode, siteCode, year, period);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The debit notes of the company and site for the year and period whose opening tag is
        /// the one given.
        /// </summary>
        public DataSet GetOpeningDebitNotes(string companyCode, string siteCode, string year, int period, string openingTag)
        {
            try
            {
                return SchemaSql.Select(DebitSelect + " WHERE m.DNM_OPNBAL_TAG = @4 AND m.DNM_CO_CODE = @0 AND m.DNM_SITE_CODE = @1 AND m.DNM_YEAR = @2 AND m.DNM_PERIOD = @3 ORDER BY m.DNM_NO, d.DND_TRANSNO",
                    companyCode, siteCode, year, period, openingTag);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The opening bills matching the filter (@0..@n, values by position), for the print.
        /// </summary>
        public DataSet GetBillReport(string where, object[] values)
        {
            try
            {
                return SchemaSql.Select(BillSelect + " WHERE " + where + " ORDER BY m.BM_SUPP_CODE, m.BM_NO", values ?? new object[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The debit notes matching the filter (@0..@n, values by position), for the print.
        /// </summary>
        public DataSet GetDebitReport(string where, object[] values)
        {
            try
            {
                return SchemaSql.Select(DebitSelect + " WHERE " + where + " ORDER BY d.DND_CUST_CODE, m.DNM_NO", values ?? new object[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Deletes the rows of the table whose number and year columns hold the values; returns
        /// the rows deleted.
        /// </summary>
        public int Delete(string table, string noColumn, string yearColumn, string companyColumn, string companyCode, string no, string year)
        {
            try
            {
                return SchemaSql.Execute("DELETE FROM " + table + " WHERE " + companyColumn + " = @0 AND " + noColumn + " = @1 AND " + yearColumn + " = @2",
                    companyCode, no, year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
