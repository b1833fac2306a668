using System;
using System.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the current year and period of the users (GI_USERS) and the calendar
    /// (GL_CALENDAR) they choose from. Each method rethrows what it catches.
    /// </summary>
    public class ChangeYearDL
    {
        /// <summary>
        /// The calendar years of all companies, or of one when a company code is given.
        /// </summary>
        public DataSet GetCalendarYears(string companyCode = null)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT DISTINCT CL_YEAR FROM GL_CALENDAR WHERE @0 IS NULL OR CL_CO_CODE = @0 ORDER BY CL_YEAR");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetCompanyPeriods(string companyCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_CALENDAR WHERE CL_CO_CODE = @0 ORDER BY CL_YEAR, CL_PER");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the periods of a year from the first company that has them to a company
        /// without them.
        /// </summary>
        public int CopyPeriods(string year, string companyCode, string userId)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(
                    "INSERT INTO GL_CALENDAR (CL_CO_CODE, CL_SITE_CODE, CL_TITLE, CL_YEAR, CL_PER, CL_ST_DT, CL_END_DT, CL_CLOSED, CL_DISPLAY_YEAR, CL_CREATEDBY, CL_CREATEDWHEN) " +
                    "SELECT @0, CL_SITE_CODE, CL_TITLE, CL_YEAR, CL_PER, CL_ST_DT, CL_END_DT, '0', CL_DISPLAY_YEAR, @2, NOW() FROM GL_CALENDAR " +
                    "WHERE CL_YEAR = @1 AND CL_CO_CODE = (SELECT MIN(CL_CO_CODE) FROM GL_CALENDAR WHERE CL_YEAR = @1) " +
                    "AND NOT EXISTS (SELECT 1 FROM GL_CALENDAR C WHERE C.CL_CO_CODE = @0 AND C.CL_YEAR = @1)");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", year);
                SqlHelper.AddInParameter(dbCmd, "@2", userId);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The user's current year and period, and the title of that period in the user's
        /// current company.
        /// </summary>
        public DataSet GetCalPerByUsrID(string userId)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(
                    "SELECT U.USR_ID, U.USR_CRNT_CO_CODE, U.USR_CRNT_YEAR, U.USR_CRNT_PER, C.CL_TITLE FROM GI_USERS U " +
                    "LEFT JOIN GL_CALENDAR C ON C.CL_CO_CODE = U.USR_CRNT_CO_CODE AND C.CL_YEAR = U.USR_CRNT_YEAR AND C.CL_PER = U.USR_CRNT_PER " +
                    "WHERE U.USR_ID = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", userId);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetUsers()
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT USR_ID, USR_NAME FROM GI_USERS ORDER BY USR_ID");
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int UpdateYearAndPeriod(string userId, string year, int period)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("UPDATE GI_USERS SET USR_CRNT_YEAR = @0, USR_CRNT_PER = @1, USR_MODIFIEDWHEN = NOW() WHERE USR_ID = @2");
                SqlHelper.AddInParameter(dbCmd, "@0", year);
                SqlHelper.AddInParameter(dbCmd, "@1", period);
                SqlHelper.AddInParameter(dbCmd, "@2", userId);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
