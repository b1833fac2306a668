using System;
using System.Data;
using GLDataLayer.AP;

namespace GLDataLayer.AR
{
    /// <summary>
    /// Data access for the customer opening invoices (ACR_INVMST, ACR_INVDTL) and opening credit
    /// vouchers (AR_DRCRNOTE_MST, AR_DRCRNOTE_DTL). Each method rethrows what it catches.
    /// </summary>
    public class CustomerOpeningDL
    {
        #region Variables

        private const string InvoiceSelect =
            "SELECT m.*, d.*, c.CST_TITLE, c.CST_LEVEL, cc.CC_DESC, 0 AS BD_STSP_AMT, 0 AS BD_TAXABLE_AMT, 0 AS BD_CHQ_SETOFF_TAG FROM ACR_INVMST m" +
            " INNER JOIN ACR_INVDTL d ON d.ID_CO_CODE = m.IM_CO_CODE AND d.ID_YEAR = m.IM_YEAR AND d.ID_NO = m.IM_NO" +
            " LEFT JOIN (SELECT CST_CO_CODE, CST_CODE, MAX(CST_TITLE) AS CST_TITLE, MAX(CST_LEVEL) AS CST_LEVEL FROM AP_CUSTSUPPLIER GROUP BY CST_CO_CODE, CST_CODE) c ON c.CST_CO_CODE = m.IM_CO_CODE AND c.CST_CODE = m.IM_CUST_CODE" +
            " LEFT JOIN GL_COSTCNTR cc ON cc.CC_CO_CODE = m.IM_CO_CODE AND cc.CC_COSTCNTR_CODE = m.IM_COSTCNTR_CODE";

        private const string VoucherSelect =
            "SELECT m.*, d.*, c.CST_TITLE, c.CST_LEVEL, cc.CC_DESC FROM AR_DRCRNOTE_MST m" +
            " INNER JOIN AR_DRCRNOTE_DTL d ON d.DND_CO_CODE = m.DNM_CO_CODE AND d.DND_YEAR = m.DNM_YEAR AND d.DND_NO = m.DNM_NO" +
            " LEFT JOIN (SELECT CST_CO_CODE, CST_CODE, MAX(CST_TITLE) AS CST_TITLE, MAX(CST_LEVEL) AS CST_LEVEL FROM AP_CUSTSUPPLIER GROUP BY CST_CO_CODE, CST_CODE) c ON c.CST_CO_CODE = m.DNM_CO_CODE AND c.CST_CODE = d.DND_CUST_CODE" +
            " LEFT JOIN GL_COSTCNTR cc ON cc.CC_CO_CODE = m.DNM_CO_CODE AND cc.CC_COSTCNTR_CODE = d.DND_CC_CODE";

        #endregion

        #region Lists

        /// <summary>
        /// The opening invoices of the company and site for the year and period, one row per line.
        /// </summary>
        public DataSet GetOpeningInvoices(string companyCode, string siteCode, string year, int period)
        {
            try
            {
                return SchemaSql.Select(InvoiceSelect + " WHERE m.IM_OPENBAL_TAG = 1 AND m.IM_CO_CODE = @0 AND m.IM_SITE_CODE = @1 AND m.IM_YEAR = @2 AND m.IM_PERIOD = @3 ORDER BY m.IM_NO, d.ID_TRANSNO",
                    companyCode, siteCode, year, period);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The opening credit vouchers of the type for the company, site, year and period.
        /// </summary>
        public DataSet GetOpeningVouchers(string companyCode, string siteCode, string year, int period, string type)
        {
            try
            {
                return SchemaSql.Select(VoucherSelect + " WHERE m.DNM_OPNBAL_TAG = 1 AND m.DNM_TYPE = @4 AND m.DNM_CO_CODE = @0 AND m.DNM_SITE_CODE = @1 AND m.DNM_YEAR = @2 AND m.DNM_PERIOD = @3 ORDER BY m.DNM_NO, d.DND_TRANSNO",
                    companyCode, siteCode, year, period, type);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The opening invoices matching the filter (@0..@n, values by position), for the print.
        /// </summary>
        public DataSet GetInvoiceReport(string where, object[] values)
        {
            try
            {
                return SchemaSql.Select(InvoiceSelect + " WHERE m.IM_OPENBAL_TAG = 1" + (string.IsNullOrWhiteSpace(where) ? "" : " AND (" + where + ")") + " ORDER BY m.IM_CUST_CODE, m.IM_NO", values ?? new object[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The opening credit vouchers matching the filter (@0..@n, values by position), for the
        /// print.
        /// </summary>
        public DataSet GetVoucherReport(string where, object[] values)
        {
            try
            {
                return SchemaSql.Select(VoucherSelect + " WHERE m.DNM_OPNBAL_TAG = 1" + (string.IsNullOrWhiteSpace(where) ? "" : " AND (" + where + ")") + " ORDER BY d.DND_CUST_CODE, m.DNM_NO", values ?? new object[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
