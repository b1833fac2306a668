using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access for the supplier post-dated cheques (AP_POSTDTCHQ) of a company, each listed
    /// with the name of its bank. Each method rethrows what it catches.
    /// </summary>
    public class PstDtdChqDL
    {
        private const string Select = "SELECT p.*, b.BNK_NAME, s.CST_TITLE FROM AP_POSTDTCHQ p" +
            " LEFT JOIN AP_BANK b ON b.BNK_CO_CODE = p.PDC_COCODE AND b.BNK_CODE = p.PDC_BANK" +
            " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = p.PDC_COCODE AND s.CST_TYPE = p.PDC_CST_TYPE AND s.CST_CODE = p.PDC_CST_CODE" +
            " WHERE p.PDC_COCODE = @0 AND p.PDC_CST_TYPE = '2'";

        #region Methods

        /// <summary>
        /// Every post-dated cheque of the company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            try
            {
                return SchemaSql.Select(Select + " ORDER BY p.PDC_CHQ_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The post-dated cheque with the code.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return SchemaSql.Select(Select + " AND p.PDC_CHQ_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the cheques whose code and bank name contain the filters (first table) and
        /// the number of matching cheques (second table).
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string codeFilter, string nameFilter)
        {
            try
            {
                string where = " AND p.PDC_CHQ_CODE LIKE @1 AND IFNULL(b.BNK_NAME, '') LIKE @2";
                return SchemaSql.Select(Select + where + " ORDER BY p.PDC_CHQ_CODE LIMIT @3, @4; SELECT COUNT(*) FROM (" + Select + where + ") c",
                    companyCode, "%" + codeFilter + "%", "%" + nameFilter + "%", pageIndex * pageSize, pageSize);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the post-dated cheque; returns the rows deleted.
        /// </summary>
        public int Delete(string companyCode, string code)
        {
            try
            {
                return SchemaSql.Execute("DELETE FROM AP_POSTDTCHQ WHERE PDC_COCODE = @0 AND PDC_CHQ_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
