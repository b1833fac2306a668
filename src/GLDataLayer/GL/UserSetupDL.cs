/*
 * Reads and writes the user setup tables through SqlHelper. Each method builds a SQL string
 * command, binds its values as parameters named @0, @1, ... by position, and runs it as a dataset,
 * scalar or non-query. The paged reads share one WHERE clause between two commands: a COUNT(*)
 * that fills totalCount, then the page itself with LIMIT and OFFSET. Period numbers read from
 * GL_CALENDAR and SI_ALLOW_PERIOD_USER are cast to DECIMAL(5,2) in the same way, so rows from both
 * tables compare alike. The class keeps no fields, so calls share no state and need no order.
 */
using System;
using System.Data;
using System.Data.Common;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the user setup: users (GI_USERS), the lists a user is given from (user
    /// groups, departments, designations, employees, calendar) and the periods a user may not
    /// post in (SI_ALLOW_PERIOD_USER). Each method rethrows what it catches.
    /// </summary>
    public class UserSetupDL
    {
        #region Users

        public DataSet GetUsers()
        {
            try
            {
                // SELECT * returns every column of GI_USERS, ordered by id so the list is stable
                // between calls.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GI_USERS ORDER BY USR_ID");
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                // The table is renamed so callers can find it as "GI_USERS" and not by the name
                // ExecuteDataset gave it. This is the only method here that renames its table.
                ds.Tables[0].TableName = "GI_USERS";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetUser(string userId)
        {
            try
            {
                // An unknown id gives a dataset whose table has no rows, not an exception.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GI_USERS WHERE USR_ID = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", userId);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A page of the users whose id and name contain the filters; totalCount is the count of
        /// all matches.
        /// </summary>
        public DataSet GetUsersPage(int pageIndex, int pageSize, string userIdFilter, string userNameFilter, out int totalCount)
        {
            try
            {
                // Both filters become substring patterns, so a null or empty filter gives '%%' and
                // matches every value. COALESCE lets a user with a NULL name pass the name test,
                // while USR_ID has no such guard. A % or _ typed into a filter acts as a LIKE
                // wildcard because it is bound inside the pattern.
                const string where = " FROM GI_USERS WHERE USR_ID LIKE CONCAT('%', @0, '%') AND COALESCE(USR_NAME, '') LIKE CONCAT('%', @1, '%')";
                DbCommand countCmd = SqlHelper.GetSqlStringCommand("SELECT COUNT(*)" + where);
                // Null filters are bound as "" so the pattern stays '%%' and does not get a null
                // argument.
                SqlHelper.AddInParameter(countCmd, "@0", userIdFilter ?? "");
                SqlHelper.AddInParameter(countCmd, "@1", userNameFilter ?? "");
                // The count runs as its own statement before the page, so totalCount covers all
                // matches and not only the rows returned.
                totalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(countCmd));

                // Each DbCommand has its own parameter collection, so @0 and @1 are bound again
                // here with the same values as the count.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT *" + where + " ORDER BY USR_ID LIMIT @2 OFFSET @3");
                SqlHelper.AddInParameter(dbCmd, "@0", userIdFilter ?? "");
                SqlHelper.AddInParameter(dbCmd, "@1", userNameFilter ?? "");
                SqlHelper.AddInParameter(dbCmd, "@2", pageSize);
                // pageIndex is zero-based. For example, pageIndex 2 with pageSize 20 gives OFFSET
                // 40, which is rows 41 to 60. Neither value is bounded here.
                SqlHelper.AddInParameter(dbCmd, "@3", pageIndex * pageSize);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The users other than the given one linked to a Windows id.
        /// </summary>
        public DataSet GetWindowUsers(string windowId, string exceptUserId)
        {
            try
            {
                // Returns the users other than exceptUserId that share windowId. A null
                // exceptUserId is bound as "", so only a user with an empty id is left out.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT USR_ID, USR_NAME, USR_WIN_ID FROM GI_USERS WHERE USR_WIN_ID = @0 AND USR_ID <> @1");
                SqlHelper.AddInParameter(dbCmd, "@0", windowId);
                SqlHelper.AddInParameter(dbCmd, "@1", exceptUserId ?? "");
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Saves what the user setup edits; the id, the creator and the current company stay.
        /// </summary>
        public int Update(GI_USERS user)
        {
            try
            {
                // Forty columns are set from @1 to @40, and @0 is used only in the WHERE clause to
                // pick the row by USR_ID.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(
                    "UPDATE GI_USERS SET USR_NAME = @1, USR_WIN_ID = @2, USR_EMAIL = @3, USR_MOBLE_NO = @4, USR_DOCNO_PREFIX = @5, USR_REPORT_ID = @6, " +
                    "USR_LOCKOUTTIME = @7, USR_HR_BACKDATE = @8, USR_SYS_ALERT = @9, USR_ACTIVE_TAG = @10, USR_ALLOW_GL_IMP = @11, USR_WIN_ID_TAG = @12, " +
                    "USR_ALLOW_ITEM_GL = @13, USR_OVERWRITE_AUTO = @14, USR_ALLOW_DTR = @15, USR_OVERWRITE_AUTO_CUST = @16, USR_OVERWRITE_AUTO_SUP = @17, " +
                    "USR_SITE_ADMIN = @18, USR_PSTDT_CHQ = @19, USR_CONNDB_TAG = @20, USR_TMPCLOSPER_TAG = @21, USR_BYPASS_AUTOCLOSEDAY = @22, " +
                    "USR_OPB_UNALWD_YRS = @23, URS_ALLOW_MAX_RATE = @24, USR_POSTDATE_CHQ = @25, USR_CROSS_CHQ = @26, USR_SCMBILL_PAYTYPE = @27, " +
                    "USR_ACPBILL_PAYTYPE = @28, USR_VENDOR_PAYTYPE = @29, USR_OTHER_PAYTYPE = @30, USR_CRNT_YEAR = @31, USR_CRNT_PER = @32, " +
                    "USR_DEPTCODE = @33, USR_GRP = @34, USR_DESIGCODE = @35, USR_EMP_CODE = @36, USR_REPORT_ID_GL = @37, USR_ALLOW_RECON_TAG = @38, " +
                    "USR_LANGUAGE = @39, USR_MODIFIEDWHEN = @40 WHERE USR_ID = @0");
                // The array position is the parameter number: values[0] is USR_ID for @0,
                // values[1] is USR_NAME for @1, and so on up to values[40], USR_MODIFIEDWHEN for
                // @40. Adding a field anywhere but the end shifts every later binding, so the
                // array and the SET list must change together.
                object[] values =
                {
                    user.USR_ID, user.USR_NAME, user.USR_WIN_ID, user.USR_EMAIL, user.USR_MOBLE_NO, user.USR_DOCNO_PREFIX, user.USR_REPORT_ID,
                    user.USR_LOCKOUTTIME, user.USR_HR_BACKDATE, user.USR_SYS_ALERT, user.USR_ACTIVE_TAG, user.USR_ALLOW_GL_IMP, user.USR_WIN_ID_TAG,
                    user.USR_ALLOW_ITEM_GL, user.USR_OVERWRITE_AUTO, user.USR_ALLOW_DTR, user.USR_OVERWRITE_AUTO_CUST, user.USR_OVERWRITE_AUTO_SUP,
                    user.USR_SITE_ADMIN, user.USR_PSTDT_CHQ, user.USR_CONNDB_TAG, user.USR_TMPCLOSPER_TAG, user.USR_BYPASS_AUTOCLOSEDAY,
                    user.USR_OPB_UNALWD_YRS, user.URS_ALLOW_MAX_RATE, user.USR_POSTDATE_CHQ, user.USR_CROSS_CHQ, user.USR_SCMBILL_PAYTYPE,
                    user.USR_ACPBILL_PAYTYPE, user.USR_VENDOR_PAYTYPE, user.USR_OTHER_PAYTYPE, user.USR_CRNT_YEAR, user.USR_CRNT_PER,
                    user.USR_DEPTCODE, user.USR_GRP, user.USR_DESIGCODE, user.USR_EMP_CODE, user.USR_REPORT_ID_GL, user.USR_ALLOW_RECON_TAG,
                    user.USR_LANGUAGE, user.USR_MODIFIEDWHEN
                };
                // Binds all 41 values as "@" plus the index, in the order the statement expects.
                for (int i = 0; i < values.Length; i++)
                {
                    SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                }
                // Returns the number of rows changed, which is 0 when no user has that id.
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Lists

        public DataSet GetUserGroups()
        {
            try
            {
                // Unlike the lists below, user groups are not filtered by company.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT UG_CODE, UG_DESC FROM GI_USERGROUP ORDER BY UG_CODE");
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetDepartments(string companyCode)
        {
            try
            {
                // Departments come in description order, not code order, and only those of the
                // given company.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT DEP_CODE, DEP_DESC FROM PKG_DEPARTMENT WHERE DEP_CO_CODE = @0 ORDER BY DEP_DESC");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetDesignations(string companyCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT DG_CODE, DG_DESC FROM PR_DESIGNATION WHERE DG_CO_CODE = @0 ORDER BY DG_DESC");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetEmployees(string companyCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT PR_CODE, PR_DESC FROM PR_EMPLOYEE WHERE PR_CO_CODE = @0 ORDER BY PR_DESC");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Periods

        public DataSet GetYears(string companyCode)
        {
            try
            {
                // The calendar has one row per period, so DISTINCT cuts the result to one row per
                // year.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT DISTINCT CL_YEAR FROM GL_CALENDAR WHERE CL_CO_CODE = @0 ORDER BY CL_YEAR");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetPeriods(string companyCode, string year)
        {
            try
            {
                // Lists the periods of one year of the company, in period-number order.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT CL_PER, CL_TITLE FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 ORDER BY CL_PER");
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
        /// All periods of a company. The period number comes as a decimal, the form the page
        /// matches disallowed periods by.
        /// </summary>
        public DataSet GetAllPeriods(string companyCode)
        {
            try
            {
                // CL_PER is cast to DECIMAL(5,2), so a period stored as 3 comes back as 3.00. This
                // matches the casts in GetPeriodsPage and GetDisallowedPeriods, so rows from both
                // tables compare as equal numbers.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT CL_YEAR, CAST(CL_PER AS DECIMAL(5,2)) AS CL_PER, CL_TITLE FROM GL_CALENDAR WHERE CL_CO_CODE = @0 ORDER BY CL_YEAR, CL_PER");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A page of the periods of a company whose year and title contain the filters.
        /// </summary>
        public DataSet GetPeriodsPage(string companyCode, int pageIndex, int pageSize, string yearFilter, string titleFilter, out int totalCount)
        {
            try
            {
                // The year filter is a substring match on CL_YEAR, so a filter of "1" matches
                // every year containing that digit. Unlike the title, CL_YEAR has no COALESCE, so
                // a NULL year never matches.
                const string where = " FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR LIKE CONCAT('%', @1, '%') AND COALESCE(CL_TITLE, '') LIKE CONCAT('%', @2, '%')";
                DbCommand countCmd = SqlHelper.GetSqlStringCommand("SELECT COUNT(*)" + where);
                SqlHelper.AddInParameter(countCmd, "@0", companyCode);
                SqlHelper.AddInParameter(countCmd, "@1", yearFilter ?? "");
                SqlHelper.AddInParameter(countCmd, "@2", titleFilter ?? "");
                // Counts the matches of the same company and filters before the page is read.
                totalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(countCmd));

                // Allowed is the constant '0' on every row. The query does not read
                // SI_ALLOW_PERIOD_USER, so this column does not show a user's stored disallowed
                // periods.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT CL_YEAR, CAST(CL_PER AS DECIMAL(5,2)) AS CL_PER, CL_TITLE, '0' AS Allowed" + where + " ORDER BY CL_YEAR, CL_PER LIMIT @3 OFFSET @4");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", yearFilter ?? "");
                SqlHelper.AddInParameter(dbCmd, "@2", titleFilter ?? "");
                SqlHelper.AddInParameter(dbCmd, "@3", pageSize);
                // The offset is pageIndex times pageSize, as in GetUsersPage. For example,
                // pageIndex 1 with pageSize 12 gives OFFSET 12.
                SqlHelper.AddInParameter(dbCmd, "@4", pageIndex * pageSize);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetDisallowedPeriods(string userId, string companyCode)
        {
            try
            {
                // Returns every disallowed period of the user in the company, across all years and
                // sites, with CL_PER cast like the calendar reads.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT USR_ID, CL_YEAR, CAST(CL_PER AS DECIMAL(5,2)) AS CL_PER FROM SI_ALLOW_PERIOD_USER WHERE USR_ID = @0 AND CL_CO_CODE = @1");
                SqlHelper.AddInParameter(dbCmd, "@0", userId);
                SqlHelper.AddInParameter(dbCmd, "@1", companyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int DeleteDisallowedPeriods(string userId, string companyCode)
        {
            try
            {
                // Removes every disallowed period of the user in the company at once, whatever the
                // year or site. It returns how many rows went, which is 0 when there were none.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("DELETE FROM SI_ALLOW_PERIOD_USER WHERE USR_ID = @0 AND CL_CO_CODE = @1");
                SqlHelper.AddInParameter(dbCmd, "@0", userId);
                SqlHelper.AddInParameter(dbCmd, "@1", companyCode);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores a disallowed period; the company and site default to the current ones.
        /// </summary>
        public int InsertDisallowedPeriod(SI_ALLOW_PERIOD_USER period, string companyCode, string siteCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("INSERT INTO SI_ALLOW_PERIOD_USER (USR_ID, CL_CO_CODE, CL_SITE_CODE, CL_YEAR, CL_PER, DTR_PACKETNO, DTR_TAG) VALUES (@0, @1, @2, @3, @4, @5, @6)");
                SqlHelper.AddInParameter(dbCmd, "@0", period.USR_ID);
                // ?? falls back only on null. A period with a CL_CO_CODE of null takes
                // companyCode, but an empty string is kept as it is. The site code on the next
                // line works the same way.
                SqlHelper.AddInParameter(dbCmd, "@1", period.CL_CO_CODE ?? companyCode);
                SqlHelper.AddInParameter(dbCmd, "@2", period.CL_SITE_CODE ?? siteCode);
                SqlHelper.AddInParameter(dbCmd, "@3", period.CL_YEAR);
                SqlHelper.AddInParameter(dbCmd, "@4", period.CL_PER);
                SqlHelper.AddInParameter(dbCmd, "@5", period.DTR_PACKETNO);
                // DTR_PACKETNO and DTR_TAG are stored as the period object holds them, with no
                // default applied.
                SqlHelper.AddInParameter(dbCmd, "@6", period.DTR_TAG);
                // Returns the count of inserted rows, which is 1 for each call that succeeds.
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
