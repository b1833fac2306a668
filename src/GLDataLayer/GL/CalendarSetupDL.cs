/*
 * Writes one fiscal calendar period into GL_CALENDAR and reads a site's year format from
 * GL_PARAMETERS. Both methods build a positional-parameter command through SqlHelper and run it at
 * once. They share no state and need no call order.
 */
using System;
using System.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for entering the fiscal calendar (GL_CALENDAR). Each method rethrows what it
    /// catches.
    /// </summary>
    public class CalendarSetupDL
    {
        public int Insert(iSherp_Core.Schema_Classes.GL_CALENDAR period)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(
                    "INSERT INTO GL_CALENDAR (CL_CO_CODE, CL_SITE_CODE, CL_TITLE, CL_YEAR, CL_PER, CL_ST_DT, CL_END_DT, CL_CLOSED, CL_CLOSED_PF, CL_CLOSED_PKG," +
                    " CL_DISPLAY_YEAR, CL_CREATEDBY, CL_CREATEDWHEN, CL_MODIFIEDBY, CL_MODIFIEDWHEN) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14)");
                SqlHelper.AddInParameter(dbCmd, "@0", period.CL_CO_CODE);
                SqlHelper.AddInParameter(dbCmd, "@1", period.CL_SITE_CODE);
                SqlHelper.AddInParameter(dbCmd, "@2", period.CL_TITLE);
                SqlHelper.AddInParameter(dbCmd, "@3", period.CL_YEAR);
                SqlHelper.AddInParameter(dbCmd, "@4", period.CL_PER);
                SqlHelper.AddInParameter(dbCmd, "@5", period.CL_ST_DT);
                SqlHelper.AddInParameter(dbCmd, "@6", period.CL_END_DT);
                // A period with no closed flag is stored as "0". The other flags and audit fields
                // go in as given, nulls included.
                SqlHelper.AddInParameter(dbCmd, "@7", period.CL_CLOSED ?? "0");
                SqlHelper.AddInParameter(dbCmd, "@8", period.CL_CLOSED_PF);
                SqlHelper.AddInParameter(dbCmd, "@9", period.CL_CLOSED_PKG);
                SqlHelper.AddInParameter(dbCmd, "@10", period.CL_DISPLAY_YEAR);
                SqlHelper.AddInParameter(dbCmd, "@11", period.CL_CREATEDBY);
                SqlHelper.AddInParameter(dbCmd, "@12", period.CL_CREATEDWHEN);
                SqlHelper.AddInParameter(dbCmd, "@13", period.CL_MODIFIEDBY);
                SqlHelper.AddInParameter(dbCmd, "@14", period.CL_MODIFIEDWHEN);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GetYearFormat(string siteCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT PAR_YEARFORMAT FROM GL_PARAMETERS WHERE PAR_SITECODE = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", siteCode);
                // Convert.ToString turns a missing row (null scalar) into an empty string rather
                // than null, so callers test for empty.
                return Convert.ToString(SqlHelper.ExecuteScalar(dbCmd));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
