/*
 * Serves the sites screen over GL_SITES. It returns filtered, paged grid rows with a matching
 * count, single rows, the next four-digit code and how many other tables refer to a site, and it
 * inserts, updates and deletes sites. Paging and counting share the same filter text, so the
 * grid's page count agrees with its rows. Insert and Update share one parameter binder, which
 * numbers the fields @0 to @11 in a fixed order. Both SQL statements must keep to that order.
 */
using System;
using System.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the sites of a company (GL_SITES). Each method rethrows what it catches.
    /// </summary>
    public class SitesDL
    {
        #region Queries

        /// <summary>
        /// One page of the sites whose code and description contain the filters, in code order.
        /// </summary>
        public DataSet GridPopulation(string companyCode, int pageIndex, int pageSize, string code, string description)
        {
            try
            {
                // A null filter becomes "%%", which matches every code. IFNULL turns a null
                // description into an empty string, so sites without a description still match an
                // empty description filter.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_SITES WHERE SI_CO_CODE = @0 AND SI_CODE LIKE @1 AND IFNULL(SI_DESC, '') LIKE @2 ORDER BY SI_CODE LIMIT @3 OFFSET @4");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", "%" + (code ?? "") + "%");
                SqlHelper.AddInParameter(dbCmd, "@2", "%" + (description ?? "") + "%");
                SqlHelper.AddInParameter(dbCmd, "@3", pageSize);
                // pageIndex counts from zero. For example, pageIndex 2 with pageSize 20 gives
                // OFFSET 40, which returns rows 41 to 60.
                SqlHelper.AddInParameter(dbCmd, "@4", pageIndex * pageSize);
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                ds.Tables[0].TableName = "GL_SITES";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of sites whose code and description contain the filters.
        /// </summary>
        public int GridCount(string companyCode, string code, string description)
        {
            try
            {
                // This uses the same WHERE clause and the same filter wrapping as GridPopulation,
                // so the total matches the rows being paged. Change both queries together.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT COUNT(*) FROM GL_SITES WHERE SI_CO_CODE = @0 AND SI_CODE LIKE @1 AND IFNULL(SI_DESC, '') LIKE @2");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", "%" + (code ?? "") + "%");
                SqlHelper.AddInParameter(dbCmd, "@2", "%" + (description ?? "") + "%");
                return Convert.ToInt32(SqlHelper.ExecuteScalar(dbCmd));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetByCode(string companyCode, string siteCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_SITES WHERE SI_CO_CODE = @0 AND SI_CODE = @1");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", siteCode);
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                ds.Tables[0].TableName = "GL_SITES";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetAll(string companyCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_SITES WHERE SI_CO_CODE = @0 ORDER BY SI_CODE");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                ds.Tables[0].TableName = "GL_SITES";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of sites the installation allows (PAR_NO_OF_SITES).
        /// </summary>
        public DataSet GetParameter(string siteCode)
        {
            try
            {
                // This is looked up by site code only, with no company filter. The DataSet is
                // returned as read, and its table is not renamed.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT PAR_NO_OF_SITES FROM GL_PARAMETERS WHERE PAR_SITECODE = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", siteCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The next site code: the highest numeric code plus one, four digits wide.
        /// </summary>
        public string GetMaxCode(string companyCode)
        {
            try
            {
                // MySQL's CAST AS UNSIGNED reads the leading digits of each code, and a code that
                // starts with no digit counts as 0. For example, codes "0001", "0007" and "AB"
                // give a maximum of 7, so the result is 8. A company with no sites gives
                // IFNULL(NULL, 0) + 1 = 1.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT IFNULL(MAX(CAST(SI_CODE AS UNSIGNED)), 0) + 1 FROM GL_SITES WHERE SI_CO_CODE = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                // The "0000" format pads to at least four digits, so 8 becomes "0008". A larger
                // number keeps all its digits, so 12345 stays "12345".
                return Convert.ToInt64(SqlHelper.ExecuteScalar(dbCmd)).ToString("0000");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of places that use the site: parameters, calendar, vouchers and users.
        /// </summary>
        public int UsageCount(string companyCode, string siteCode)
        {
            try
            {
                // The result is the sum of four subqueries, and @1 is used in each of them. Only
                // the calendar count is limited to the company. The parameter, voucher and user
                // counts match the site code across all companies. For example, 1 parameter row, 0
                // calendar rows, 3 vouchers and 2 users give 5.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(
                    "SELECT (SELECT COUNT(*) FROM GL_PARAMETERS WHERE PAR_SITECODE = @1)" +
                    " + (SELECT COUNT(*) FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_SITE_CODE = @1)" +
                    " + (SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_SITE_CODE = @1)" +
                    " + (SELECT COUNT(*) FROM GI_USERS WHERE USR_DBSITE = @1)");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", siteCode);
                return Convert.ToInt32(SqlHelper.ExecuteScalar(dbCmd));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Changes

        public int Insert(iSherp_Core.Schema_Classes.GL_SITES site)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(
                    "INSERT INTO GL_SITES (SI_CO_CODE, SI_CODE, SI_DESC, SI_ACTIVE, SI_ADDRESS, SI_EMAIL, SI_FAX, SI_LEVEL, SI_PACKETRECVD, SI_PACKETSENT, SI_PHONE, SI_SITE_CODE)" +
                    " VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)");
                // The INSERT lists its twelve columns in the order AddSiteParameters binds @0 to
                // @11.
                AddSiteParameters(dbCmd, site);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Update(iSherp_Core.Schema_Classes.GL_SITES site)
        {
            try
            {
                // @0 and @1 appear only in the WHERE clause, so the company and the code of a site
                // are never changed here. When SI_SITE_CODE is null, IFNULL keeps the stored
                // value.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(
                    "UPDATE GL_SITES SET SI_DESC = @2, SI_ACTIVE = @3, SI_ADDRESS = @4, SI_EMAIL = @5, SI_FAX = @6, SI_LEVEL = @7," +
                    " SI_PACKETRECVD = @8, SI_PACKETSENT = @9, SI_PHONE = @10, SI_SITE_CODE = IFNULL(@11, SI_SITE_CODE) WHERE SI_CO_CODE = @0 AND SI_CODE = @1");
                AddSiteParameters(dbCmd, site);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Delete(string companyCode, string siteCode)
        {
            try
            {
                // This does not consult UsageCount itself. It returns the number of rows deleted,
                // which is 0 when the code does not exist.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("DELETE FROM GL_SITES WHERE SI_CO_CODE = @0 AND SI_CODE = @1");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", siteCode);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static void AddSiteParameters(DbCommand dbCmd, iSherp_Core.Schema_Classes.GL_SITES site)
        {
            SqlHelper.AddInParameter(dbCmd, "@0", site.SI_CO_CODE);
            SqlHelper.AddInParameter(dbCmd, "@1", site.SI_CODE);
            SqlHelper.AddInParameter(dbCmd, "@2", site.SI_DESC);
            SqlHelper.AddInParameter(dbCmd, "@3", site.SI_ACTIVE);
            SqlHelper.AddInParameter(dbCmd, "@4", site.SI_ADDRESS);
            SqlHelper.AddInParameter(dbCmd, "@5", site.SI_EMAIL);
            SqlHelper.AddInParameter(dbCmd, "@6", site.SI_FAX);
            SqlHelper.AddInParameter(dbCmd, "@7", site.SI_LEVEL);
            // A null packet count is stored as 0 on both insert and update. The other fields are
            // bound as they are, nulls included.
            SqlHelper.AddInParameter(dbCmd, "@8", site.SI_PACKETRECVD ?? 0);
            SqlHelper.AddInParameter(dbCmd, "@9", site.SI_PACKETSENT ?? 0);
            SqlHelper.AddInParameter(dbCmd, "@10", site.SI_PHONE);
            SqlHelper.AddInParameter(dbCmd, "@11", site.SI_SITE_CODE);
        }

        #endregion
    }
}
