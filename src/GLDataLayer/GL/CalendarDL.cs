using System;
using System.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the fiscal calendar (GL_CALENDAR) of a company. Each method rethrows what
    /// it catches.
    /// </summary>
    public class CalendarDL
    {
        /// <summary>
        /// The periods of a year in date order, without the opening row (period 0).
        /// </summary>
        public DataSet GetDataByCode(string companyCode, string year)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER > 0 ORDER BY CL_ST_DT");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", year);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One period of a year.
        /// </summary>
        public DataSet GetByYearAndPeriod(string companyCode, string year, int period)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER = @2");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", year);
                SqlHelper.AddInParameter(dbCmd, "@2", period);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
