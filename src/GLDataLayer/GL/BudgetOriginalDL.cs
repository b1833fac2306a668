using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the original budget (GL_BUDGET). Each method rethrows what it catches.
    /// </summary>
    public class BudgetOriginalDL
    {
        /// <summary>
        /// The budget rows of a company's year, by account, cost centre and period.
        /// </summary>
        public DataSet GetByYear(string companyCode, string year)
        {
            try
            {
                return MasterTableDL.Select("SELECT B.*, B.BGT_COSTCNTR_CODE AS CC_COSTCNTR_CODE FROM GL_BUDGET B WHERE B.BGT_CO_CODE = @0 AND B.BGT_YEAR = @1 " +
                    "ORDER BY B.BGT_ACC_CODE, B.BGT_COSTCNTR_CODE, B.BGT_PER, B.BGT_SEQNO", companyCode, year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
