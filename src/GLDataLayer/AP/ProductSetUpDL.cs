using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access for the products (AP_PRODUCT) of a company. Each method rethrows what it
    /// catches.
    /// </summary>
    public class ProductSetUpDL
    {
        private readonly CodeTableDL _dl = new CodeTableDL("AP_PRODUCT", "PROD_CO_CODE", "PROD_CODE", "PROD_DESC");

        /// <summary>
        /// Every product of the company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            return _dl.GetAll(companyCode);
        }

        /// <summary>
        /// One page of the products whose code and description contain the filters (first
        /// table) and the number of matching products (second table).
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string codeFilter, string descFilter)
        {
            return _dl.GetPage(companyCode, pageIndex, pageSize, codeFilter, descFilter);
        }

        /// <summary>
        /// Deletes the product unless products below it (longer codes starting with it) exist;
        /// returns the rows deleted.
        /// </summary>
        public int Delete(string companyCode, string code)
        {
            return SchemaSql.Execute("DELETE FROM AP_PRODUCT WHERE PROD_CO_CODE = @0 AND PROD_CODE = @1 AND NOT EXISTS (SELECT 1 FROM (SELECT PROD_CODE FROM AP_PRODUCT WHERE PROD_CO_CODE = @0 AND PROD_CODE LIKE CONCAT(@1, '_%')) AS CHILDREN)",
                companyCode, code);
        }

        /// <summary>
        /// The highest product code with the length that starts with the prefix, or null.
        /// </summary>
        public string GetMaxCode(string companyCode, string prefix, int length)
        {
            DataSet ds = SchemaSql.Select("SELECT MAX(PROD_CODE) FROM AP_PRODUCT WHERE PROD_CO_CODE = @0 AND PROD_CODE LIKE CONCAT(@1, '%') AND LENGTH(PROD_CODE) = @2", companyCode, prefix, length);
            return ds.Tables[0].Rows[0][0] == DBNull.Value ? null : ds.Tables[0].Rows[0][0].ToString();
        }
    }
}
