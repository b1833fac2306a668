using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for a setup table keyed by company and code: list, one row, one page of a
    /// filtered grid, insert, update and delete. Each method rethrows what it catches.
    /// </summary>
    public class SetupTableDL
    {
        /// <summary>The table.</summary>
        protected readonly string Table;

        /// <summary>The company column.</summary>
        protected readonly string CompanyColumn;

        /// <summary>The code column.</summary>
        protected readonly string CodeColumn;

        /// <summary>The description column the grid filters on.</summary>
        protected readonly string DescColumn;

        public SetupTableDL(string table, string companyColumn, string codeColumn, string descColumn)
        {
            Table = table;
            CompanyColumn = companyColumn;
            CodeColumn = codeColumn;
            DescColumn = descColumn;
        }

        /// <summary>
        /// All rows of the company, in code order.
        /// </summary>
        public virtual DataSet GetAll(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM " + Table + " WHERE " + CompanyColumn + " = @0 ORDER BY " + CodeColumn, companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One row.
        /// </summary>
        public virtual DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Select("SELECT * FROM " + Table + " WHERE " + CompanyColumn + " = @0 AND " + CodeColumn + " = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of rows filtered on code and description; total is the count of all pages.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterDesc, out int total)
        {
            try
            {
                return MasterTableDL.Page("*", "FROM " + Table + " WHERE " + CompanyColumn + " = @0 AND " + CodeColumn + " LIKE @1 AND IFNULL(" + DescColumn + ", '') LIKE @2",
                    CodeColumn, pageIndex, pageSize, out total, companyCode, MasterTableDL.Like(filterCode), MasterTableDL.Like(filterDesc));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Whether the code exists for the company.
        /// </summary>
        public bool Exists(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM " + Table + " WHERE " + CompanyColumn + " = @0 AND " + CodeColumn + " = @1", companyCode, code) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The next free number code: the largest numeric code plus one.
        /// </summary>
        public int NextNumber(string companyCode)
        {
            try
            {
                return MasterTableDL.Count("SELECT IFNULL(MAX(CAST(" + CodeColumn + " AS UNSIGNED)), 0) + 1 FROM " + Table + " WHERE " + CompanyColumn + " = @0", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Insert(object row)
        {
            try
            {
                return MasterTableDL.Insert(Table, row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Update(object row)
        {
            try
            {
                return MasterTableDL.Update(Table, row, CompanyColumn, CodeColumn);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Delete(string companyCode, string code)
        {
            try
            {
                return MasterTableDL.Execute("DELETE FROM " + Table + " WHERE " + CompanyColumn + " = @0 AND " + CodeColumn + " = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
