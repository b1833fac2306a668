/*
 * Reads and changes the company rows of GL_COINFO and the tables around them through SqlHelper
 * commands, with values bound to positional placeholders @0, @1 and so on. The query methods go
 * through Select, which also names the result table, and Count, which reads a single scalar.
 * Insert and Update build their column lists at run time from the GL_COINFO properties that
 * Columns matches against the table's actual columns, so a property with no matching column is
 * never written. Delete and CopyPreferences run several statements in a fixed order, each on its
 * own command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the companies (GL_COINFO), the licence rows (ENT_LIC) and the lists the
    /// company form shows. Each method rethrows what it catches.
    /// </summary>
    public class CompanyDL
    {
        #region Queries

        /// <summary>
        /// The licence rows in their order.
        /// </summary>
        public DataSet GetLicence()
        {
            return Select("SELECT * FROM ENT_LIC ORDER BY NSEQ", "ENT_LIC");
        }

        /// <summary>
        /// The companies with the first site of each (SI_CODE), in code order.
        /// </summary>
        public DataSet GetAll()
        {
            // SI_CODE comes from MIN over the company's sites, so it is the lowest site code, and
            // null when the company has no sites.
            return Select("SELECT C.*, (SELECT MIN(S.SI_CODE) FROM GL_SITES S WHERE S.SI_CO_CODE = C.CI_CODE) AS SI_CODE FROM GL_COINFO C ORDER BY C.CI_CODE", "GL_COINFO");
        }

        public DataSet GetByCode(string companyCode)
        {
            return Select("SELECT * FROM GL_COINFO WHERE CI_CODE = @0", "GL_COINFO", companyCode);
        }

        /// <summary>
        /// The reporting currencies of a company, in reporting order.
        /// </summary>
        public DataSet GetReportingCurrencies(string companyCode)
        {
            // Rows whose CR_REP_CURRNO is null or 0 are left out, so only currencies given a
            // reporting number are listed.
            return Select("SELECT * FROM GL_CURRRATE WHERE CR_CO_CODE = @0 AND IFNULL(CR_REP_CURRNO, 0) > 0 ORDER BY CR_REP_CURRNO", "GL_CURRRATE", companyCode);
        }

        public DataSet GetCities(string companyCode)
        {
            return Select("SELECT * FROM GL_CITYCOUNTRY WHERE CC_CO_CODE = @0 ORDER BY CC_CITY", "GL_CITYCOUNTRY", companyCode);
        }

        public DataSet GetVoucherTypes(string companyCode)
        {
            return Select("SELECT * FROM GL_VCHRTYPE WHERE VT_CO_CODE = @0 ORDER BY VT_CODE", "GL_VCHRTYPE", companyCode);
        }

        /// <summary>
        /// The value of one preference property, or an empty string.
        /// </summary>
        public string GetPreference(string companyCode, string siteCode, string prgCode, string propertyCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_PRGCODE = @2 AND PD_PROPERTYCODE = @3");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", siteCode);
                SqlHelper.AddInParameter(dbCmd, "@2", prgCode);
                SqlHelper.AddInParameter(dbCmd, "@3", propertyCode);
                // Convert.ToString gives an empty string both when no row matches (a null result)
                // and when PD_USERVALUE is DBNull.
                return Convert.ToString(SqlHelper.ExecuteScalar(dbCmd));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int CountAccount(string accountCode, string companyCode)
        {
            return Count("SELECT COUNT(*) FROM GL_CHARTOFACC WHERE CA_ACC_CODE = @0 AND CA_CO_CODE = @1", accountCode, companyCode);
        }

        public int CountCode(string companyCode)
        {
            return Count("SELECT COUNT(*) FROM GL_COINFO WHERE CI_CODE = @0", companyCode);
        }

        public int CountName(string companyName)
        {
            return Count("SELECT COUNT(*) FROM GL_COINFO WHERE CI_NAME = @0", companyName);
        }

        /// <summary>
        /// The number of accounts, vouchers and users of a company.
        /// </summary>
        public int UsageCount(string companyCode)
        {
            // The one @0 value serves all three subqueries. For example, 12 accounts, 0 vouchers
            // and 1 user give 13, so any use at all gives a result above zero.
            return Count("SELECT (SELECT COUNT(*) FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0) + (SELECT COUNT(*) FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0)" +
                " + (SELECT COUNT(*) FROM GI_USERS WHERE USR_CRNT_CO_CODE = @0)", companyCode);
        }

        #endregion

        #region Changes

        /// <summary>
        /// Inserts the company with every column the object has a value for.
        /// </summary>
        public int Insert(GL_COINFO company)
        {
            try
            {
                List<string> names = new List<string>();
                List<object> values = new List<object>();
                foreach (PropertyInfo property in Columns())
                {
                    object value = property.GetValue(company, null);
                    // A null property is left out of the column list, so that column gets whatever
                    // the table supplies for an omitted column.
                    if (value == null) continue;
                    names.Add(property.Name);
                    values.Add(value);
                }
                string[] holders = new string[names.Count];
                // The placeholders follow the order of values. For example, three non-null
                // properties give "@0, @1, @2", bound in the loop below.
                for (int i = 0; i < holders.Length; i++) holders[i] = "@" + i;
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("INSERT INTO GL_COINFO (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", holders) + ")");
                for (int i = 0; i < values.Count; i++)
                    SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates every column of the company but its code and creation.
        /// </summary>
        public int Update(GL_COINFO company)
        {
            try
            {
                List<string> sets = new List<string>();
                // @0 is reserved for the code in the WHERE clause. Each SET placeholder is
                // numbered from values.Count before its value is added, so they run @1, @2 and so
                // on.
                List<object> values = new List<object> { company.CI_CODE };
                foreach (PropertyInfo property in Columns())
                {
                    // These columns are never in the SET list, so the code and creation details
                    // keep their stored values.
                    if (property.Name == "CI_CODE" || property.Name == "CI_CREATEDBY" || property.Name == "CI_CREATEDWHEN") continue;
                    sets.Add(property.Name + " = @" + values.Count);
                    // Unlike Insert, null property values are not skipped here; each one is still
                    // bound to its column.
                    values.Add(property.GetValue(company, null));
                }
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("UPDATE GL_COINFO SET " + string.Join(", ", sets) + " WHERE CI_CODE = @0");
                for (int i = 0; i < values.Count; i++)
                    SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes a company with its sites and preferences; returns the company rows deleted.
        /// </summary>
        public int Delete(string companyCode)
        {
            try
            {
                // The sites and preferences go before the company row, and preference details
                // before their masters.
                string[] statements = { "DELETE FROM GL_SITES WHERE SI_CO_CODE = @0", "DELETE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0",
                    "DELETE FROM GL_PREFMASTER WHERE PF_CO_CODE = @0", "DELETE FROM GL_COINFO WHERE CI_CODE = @0" };
                int rows = 0;
                foreach (string statement in statements)
                {
                    DbCommand dbCmd = SqlHelper.GetSqlStringCommand(statement);
                    SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                    // The count is overwritten on each pass, so the result is that of the last
                    // statement, the GL_COINFO delete. It is 0 for an unknown code even if some
                    // sites were deleted.
                    rows = SqlHelper.ExecuteNonQuery(dbCmd);
                }
                return rows;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the preferences of one company and site to another, leaving those it has.
        /// </summary>
        public int CopyPreferences(string fromCompany, string fromSite, string toCompany, string toSite)
        {
            try
            {
                // INSERT IGNORE skips any row that would duplicate a key already in the target,
                // which is how the target's existing preferences are kept. The masters are copied
                // before the details.
                string[] statements = {
                    "INSERT IGNORE INTO GL_PREFMASTER (PF_CO_CODE, PF_SITE_CODE, PF_APPCODE, PF_PRGCODE, PF_PRGDESC)" +
                    " SELECT @2, @3, PF_APPCODE, PF_PRGCODE, PF_PRGDESC FROM GL_PREFMASTER WHERE PF_CO_CODE = @0 AND PF_SITE_CODE = @1",
                    "INSERT IGNORE INTO GL_PREFDETAIL (PD_CO_CODE, PD_SITE_CODE, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE, PD_PROPERTYDESC, PD_TYPE, PD_USERVALUE)" +
                    " SELECT @2, @3, PD_APPCODE, PD_PRGCODE, PD_PROPERTYCODE, PD_PROPERTYDESC, PD_TYPE, PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1" };
                int rows = 0;
                foreach (string statement in statements)
                {
                    DbCommand dbCmd = SqlHelper.GetSqlStringCommand(statement);
                    SqlHelper.AddInParameter(dbCmd, "@0", fromCompany);
                    SqlHelper.AddInParameter(dbCmd, "@1", fromSite);
                    SqlHelper.AddInParameter(dbCmd, "@2", toCompany);
                    SqlHelper.AddInParameter(dbCmd, "@3", toSite);
                    // Unlike Delete, the counts are added up. For example, 3 master rows and 40
                    // detail rows inserted give 43.
                    rows += SqlHelper.ExecuteNonQuery(dbCmd);
                }
                return rows;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The properties of GL_COINFO that are columns of the table.
        /// </summary>
        private static List<PropertyInfo> Columns()
        {
            // LIMIT 0 returns no rows, only the column schema, so the property list always follows
            // the live table. The query runs again on every Insert and Update.
            DataColumnCollection columns = Select("SELECT * FROM GL_COINFO LIMIT 0", "GL_COINFO").Tables[0].Columns;
            List<PropertyInfo> properties = new List<PropertyInfo>();
            foreach (PropertyInfo property in typeof(GL_COINFO).GetProperties())
                if (columns.Contains(property.Name)) properties.Add(property);
            return properties;
        }

        private static DataSet Select(string sql, string tableName, params object[] values)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(sql);
                // The i-th value binds to @i, so callers must number their placeholders in the
                // order they pass the values.
                for (int i = 0; i < values.Length; i++)
                    SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                // The first result table is renamed so callers can reach it by the table name they
                // passed.
                ds.Tables[0].TableName = tableName;
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static int Count(string sql, params object[] values)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(sql);
                for (int i = 0; i < values.Length; i++)
                    SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                // COUNT(*), and the sum in UsageCount, comes back as a scalar that Convert.ToInt32
                // turns into the int result.
                return Convert.ToInt32(SqlHelper.ExecuteScalar(dbCmd));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
