using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access of the suppliers' withholding-tax totals of a year (GL_SUPP_WHT). Each method
    /// rethrows what it catches.
    /// </summary>
    public class WHT_LimitDL
    {
        /// <summary>
        /// Sets every supplier's withholding-tax total of a company's year: the rows changed.
        /// </summary>
        public int SetAmount(string companyCode, string year, decimal amount)
        {
            try
            {
                return MasterTableDL.Execute("UPDATE GL_SUPP_WHT SET SW_WHT_AMT = @0 WHERE SW_CO_CODE = @1 AND SW_YEAR = @2", amount, companyCode, year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
