using System;
using System.Data;
using GLDataLayer.AP;

namespace GLDataLayer.AR
{
    /// <summary>
    /// Data access for the customer post-dated cheques (AR_POSTDTCHQ) of a company, each listed
    /// with the name of its bank and its customer's title. Each method rethrows what it catches.
    /// </summary>
    public class CustomerPstDtdChqDL
    {
        private const string Select = "SELECT p.*, b.BNK_NAME, c.CST_TITLE FROM AR_POSTDTCHQ p" +
            " LEFT JOIN AP_BANK b ON b.BNK_CO_CODE = p.APC_COCODE AND b.BNK_CODE = p.APC_BANK" +
            " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = p.APC_COCODE AND c.CST_TYPE = '1' AND c.CST_CODE = p.APC_CST_CODE" +
            " WHERE p.APC_COCODE = @0";

        #region Methods

        /// <summary>
        /// Every post-dated cheque of the company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            try
            {
                return SchemaSql.Select(Select + " ORDER BY p.APC_CHQ_CODE", companyCode);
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
                return SchemaSql.Select(Select + " AND p.APC_CHQ_CODE = @1", companyCode, code);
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
                string where = " AND p.APC_CHQ_CODE LIKE @1 AND IFNULL(b.BNK_NAME, '') LIKE @2";
                return SchemaSql.Select(Select + where + " ORDER BY p.APC_CHQ_CODE LIMIT @3, @4; SELECT COUNT(*) FROM (" + Select + where + ") c",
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
                return SchemaSql.Execute("DELETE FROM AR_POSTDTCHQ WHERE APC_COCODE = @0 AND APC_CHQ_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
