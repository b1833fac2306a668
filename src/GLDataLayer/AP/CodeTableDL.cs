using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access for a setup table of codes and descriptions kept per company (natures,
    /// supplier types, debit/credit note types): the table and the names of its company, code and
    /// description columns are given when it is made. Each method rethrows what it catches.
    /// </summary>
    public class CodeTableDL
    {
        #region Variables

        private readonly string _table;
        private readonly string _coColumn;
        private readonly string _codeColumn;
        private readonly string _descColumn;

        #endregion

        public CodeTableDL(string table, string coColumn, string codeColumn, string descColumn)
        {
            _table = table;
            _coColumn = coColumn;
            _codeColumn = codeColumn;
            _descColumn = descColumn;
        }

        #region Methods

        /// <summary>
        /// The record with the code.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            return SchemaSql.Select("SELECT * FROM " + _table + " WHERE " + _coColumn + " = @0 AND " + _codeColumn + " = @1", companyCode, code);
        }

        /// <summary>
        /// Every record of the company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            return SchemaSql.Select("SELECT * FROM " + _table + " WHERE " + _coColumn + " = @0 ORDER BY " + _codeColumn, companyCode);
        }

        /// <summary>
        /// One page of the records whose code and description contain the filters (first table)
        /// and the number of matching records (second table).
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string codeFilter, string descFilter)
        {
            string where = " FROM " + _table + " WHERE " + _coColumn + " = @0 AND " + _codeColumn + " LIKE @1 AND IFNULL(" + _descColumn + ", '') LIKE @2";
            return SchemaSql.Select("SELECT *" + where + " ORDER BY " + _codeColumn + " LIMIT @3, @4; SELECT COUNT(*)" + where,
                companyCode, "%" + codeFilter + "%", "%" + descFilter + "%", pageIndex * pageSize, pageSize);
        }

        /// <summary>
        /// Deletes the record unless the column of another table (inUseTable.inUseColumn, kept per
        /// company in inUseCoColumn) holds its code; returns the rows deleted.
        /// </summary>
        public int Delete(string companyCode, string code, string inUseTable, string inUseCoColumn, string inUseColumn)
        {
            string sql = "DELETE FROM " + _table + " WHERE " + _coColumn + " = @0 AND " + _codeColumn + " = @1";
            if (inUseTable != null)
            {
                sql += " AND NOT EXISTS (SELECT 1 FROM " + inUseTable + " WHERE " + inUseCoColumn + " = @0 AND " + inUseColumn + " = @1)";
            }
            return SchemaSql.Execute(sql, companyCode, code);
        }

        #endregion
    }
}
