using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the list of supplier post-dated cheques. Each method rethrows what it
    /// catches, so the business layer is where errors get logged.
    /// </summary>
    public class ListOfPostDatedChequesDL
    {
        /// <summary>
        /// The post-dated cheques meeting the condition (values @0..@n): the supplier payments
        /// and the cheques of the post-dated cheques screen, the latter in the year of the
        /// calendar holding their date, not posted or verified and in the site's base currency.
        /// Each carries its bank and title, number, date, cheque number, supplier and title,
        /// amount, currency and status; USR_ID is each user working in the cheque's company.
        /// </summary>
        public DataSet GetPostDatedCheques(string strCondition, object[] values)
        {
            try
            {
                return SchemaSql.Select("SELECT * FROM (SELECT c.*, b.BNK_NAME, s.CST_TITLE AS SUPP_TITLE, u.USR_ID FROM (" +
                    "SELECT PAY_COCODE, PAY_SITECODE, PAY_YEAR, PAY_NO, PAY_DT, PAY_BNKCODE AS BNK_CODE, PAY_CHQNO, PAY_SUPPCODE, PAY_CHEQUEAMT, PAY_CURRENCY," +
                    " PAY_STATUS, PAY_POSTED, PAY_VERIFIED, PAY_POSTDATED_TAG FROM AP_PAYMENTMST" +
                    " UNION ALL SELECT p.PDC_COCODE, p.PDC_SITE_CODE, l.CL_YEAR, p.PDC_CHQ_CODE, p.PDC_DATE, p.PDC_BANK, p.PDC_CHQ_NO, p.PDC_CST_CODE, p.PDC_AMT," +
                    " (SELECT PAR_BASE_CURR_CODE FROM GL_PARAMETERS WHERE PAR_SITECODE = p.PDC_SITE_CODE), '0', '0', '0', '1' FROM AP_POSTDTCHQ p" +
                    " LEFT JOIN GL_CALENDAR l ON l.CL_CO_CODE = p.PDC_COCODE AND l.CL_SITE_CODE = p.PDC_SITE_CODE AND p.PDC_DATE BETWEEN l.CL_ST_DT AND l.CL_END_DT" +
                    " WHERE p.PDC_CST_TYPE = '2') c" +
                    " JOIN GI_USERS u ON u.USR_CRNT_CO_CODE = c.PAY_COCODE" +
                    " LEFT JOIN AP_BANK b ON b.BNK_CO_CODE = c.PAY_COCODE AND b.BNK_CODE = c.BNK_CODE" +
                    " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = c.PAY_COCODE AND s.CST_CODE = c.PAY_SUPPCODE AND s.CST_TYPE = '2') x" +
                    (string.IsNullOrEmpty(strCondition) ? "" : " WHERE " + strCondition) + " ORDER BY BNK_CODE, PAY_DT, PAY_NO", values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
