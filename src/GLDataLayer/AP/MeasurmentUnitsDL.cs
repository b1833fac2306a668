using System;
using System.Data;

using iSherp_Core.Schema_Classes;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access for the units of measure (PKG_MEASUNIT) of a company. Each method rethrows
    /// what it catches.
    /// </summary>
    public class MeasurmentUnitsDL
    {
        /// <summary>
        /// The unit with the code.
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            return SchemaSql.Select("SELECT * FROM PKG_MEASUNIT WHERE MU_CO_CODE = @0 AND MU_CODE = @1", companyCode, code);
        }

        /// <summary>
        /// Every unit of the company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            return SchemaSql.Select("SELECT * FROM PKG_MEASUNIT WHERE MU_CO_CODE = @0 ORDER BY MU_CODE", companyCode);
        }

        /// <summary>
        /// One page of the units whose code and description contain the filters, and the number
        /// of matching units in the second table.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string codeFilter, string descFilter)
        {
            const string where = " FROM PKG_MEASUNIT WHERE MU_CO_CODE = @0 AND MU_CODE LIKE @1 AND MU_DESC LIKE @2";
            return SchemaSql.Select("SELECT *" + where + " ORDER BY MU_CODE LIMIT @3, @4; SELECT COUNT(*)" + where,
                companyCode, "%" + codeFilter + "%", "%" + descFilter + "%", pageIndex * pageSize, pageSize);
        }

        /// <summary>
        /// Inserts the unit; returns the rows inserted.
        /// </summary>
        public int Insert(PKG_MEASUNIT unit)
        {
            return SchemaSql.Insert(unit);
        }

        /// <summary>
        /// Writes the description of the unit; who created it and when stay as they were.
        /// </summary>
        public int Update(PKG_MEASUNIT unit)
        {
            return SchemaSql.Execute("UPDATE PKG_MEASUNIT SET MU_DESC = @0, MU_MODIFIEDWHEN = @1 WHERE MU_CO_CODE = @2 AND MU_CODE = @3",
                unit.MU_DESC, DateTime.Now, unit.MU_CO_CODE, unit.MU_CODE);
        }

        /// <summary>
        /// Deletes the unit unless a product uses it; returns the rows deleted.
        /// </summary>
        public int Delete(string companyCode, string code)
        {
            return SchemaSql.Execute("DELETE FROM PKG_MEASUNIT WHERE MU_CO_CODE = @0 AND MU_CODE = @1 AND NOT EXISTS (SELECT 1 FROM AP_PRODUCT WHERE PROD_CO_CODE = @0 AND PROD_BUY_UNIT_CODE = @1)", companyCode, code);
        }
    }
}
