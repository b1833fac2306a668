using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access for the customers (CST_TYPE "1") and suppliers ("2") of a company
    /// (AP_CUSTSUPPLIER). Each method rethrows what it catches.
    /// </summary>
    public class SupplierSetupDL
    {
        /// <summary>
        /// The customers or suppliers of the company in code order; every record when type is
        /// null.
        /// </summary>
        public DataSet GetAll(string companyCode, string type)
        {
            return SchemaSql.Select("SELECT * FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND (@1 IS NULL OR CST_TYPE = @1) ORDER BY CST_CODE", companyCode, type);
        }

        /// <summary>
        /// One page of the records of the type whose code and title contain the filters (first
        /// table) and the number of matching records (second table).
        /// </summary>
        public DataSet GetPage(string companyCode, string type, int pageIndex, int pageSize, string codeFilter, string titleFilter)
        {
            const string where = " FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_TYPE = @1 AND CST_CODE LIKE @2 AND IFNULL(CST_TITLE, '') LIKE @3";
            return SchemaSql.Select("SELECT *" + where + " ORDER BY CST_CODE LIMIT @4, @5; SELECT COUNT(*)" + where,
                companyCode, type, "%" + codeFilter + "%", "%" + titleFilter + "%", pageIndex * pageSize, pageSize);
        }

        /// <summary>
        /// The highest code of the type with the length that starts with the prefix, or null.
        /// </summary>
        public string GetMaxCode(string companyCode, string type, string prefix, int length)
        {
            DataSet ds = SchemaSql.Select("SELECT MAX(CST_CODE) FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_TYPE = @1 AND CST_CODE LIKE CONCAT(@2, '%') AND LENGTH(CST_CODE) = @3",
                companyCode, type, prefix, length);
            return ds.Tables[0].Rows[0][0] == DBNull.Value ? null : ds.Tables[0].Rows[0][0].ToString();
        }

        /// <summary>
        /// Deletes the record unless a longer code of the type starts with its code; returns the
        /// rows deleted.
        /// </summary>
        public int Delete(string companyCode, string type, string code)
        {
            return SchemaSql.Execute("DELETE FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_TYPE = @1 AND CST_CODE = @2 AND NOT EXISTS (SELECT 1 FROM (SELECT CST_CODE FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_TYPE = @1 AND CST_CODE LIKE CONCAT(@2, '_%')) AS CHILDREN)",
                companyCode, type, code);
        }
    }
}
