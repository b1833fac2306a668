using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the installation parameters (GL_PARAMETERS) and the company, site and base
    /// currency rows of a new installation. Each method rethrows what it catches.
    /// </summary>
    public class ParametersDL
    {
        #region Parameters

        /// <summary>
        /// Stores the parameters row of a site: every column the object has a value for is
        /// inserted, or updated when the site already has a row.
        /// </summary>
        public int Save(GL_PARAMETERS parameters)
        {
            try
            {
                DbCommand schemaCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_PARAMETERS LIMIT 0");
                DataColumnCollection columns = SqlHelper.ExecuteDataset(schemaCmd).Tables[0].Columns;
                List<string> names = new List<string>();
                List<object> values = new List<object>();
                foreach (PropertyInfo property in typeof(GL_PARAMETERS).GetProperties())
                {
                    object value = property.GetValue(parameters, null);
                    if (value != null && columns.Contains(property.Name))
                    {
                        names.Add(property.Name);
                        values.Add(value);
                    }
                }
                string[] holders = new string[names.Count];
                string[] updates = new string[names.Count];
                for (int i = 0; i < names.Count; i++)
                {
                    holders[i] = "@" + i;
                    updates[i] = names[i] + " = VALUES(" + names[i] + ")";
                }
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("INSERT INTO GL_PARAMETERS (" + string.Join(", ", names) + ") VALUES (" +
                    string.Join(", ", holders) + ") ON DUPLICATE KEY UPDATE " + string.Join(", ", updates));
                for (int i = 0; i < values.Count; i++)
                    SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                return SqlHelper.ExecuteNonQuery(dbCmd) > 0 ? 1 : 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Company, site and currency

        /// <summary>
        /// Adds the company row unless the company already has one; 1 when the company exists
        /// afterwards.
        /// </summary>
        public int InsertCompany(GL_COINFO company)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("INSERT IGNORE INTO GL_COINFO (CI_CODE, CI_NAME, CI_INACTIVE, CI_CREATEDWHEN) VALUES (@0, @1, @2, @3)");
                SqlHelper.AddInParameter(dbCmd, "@0", company.CI_CODE);
                SqlHelper.AddInParameter(dbCmd, "@1", company.CI_NAME);
                SqlHelper.AddInParameter(dbCmd, "@2", company.CI_INACTIVE);
                SqlHelper.AddInParameter(dbCmd, "@3", DateTime.Now);
                SqlHelper.ExecuteNonQuery(dbCmd);
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the sites of a company; 1 when the statement ran.
        /// </summary>
        public int DeleteSites(string companyCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("DELETE FROM GL_SITES WHERE SI_CO_CODE = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.ExecuteNonQuery(dbCmd);
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the currency row unless the company already has the currency; 1 when the currency
        /// exists afterwards.
        /// </summary>
        public int InsertCurrency(GL_CURRRATE currency)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(
                    "INSERT IGNORE INTO GL_CURRRATE (CR_CO_CODE, CR_SITE_CODE, CR_CODE, CR_TITLE, CR_FRAC_NAME, CR_REP_CURRNO, CR_EXCH_RATE, CR_RATE_CHG_ON, CR_CREATEDWHEN)" +
                    " VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8)");
                SqlHelper.AddInParameter(dbCmd, "@0", currency.CR_CO_CODE);
                SqlHelper.AddInParameter(dbCmd, "@1", currency.CR_SITE_CODE);
                SqlHelper.AddInParameter(dbCmd, "@2", currency.CR_CODE);
                SqlHelper.AddInParameter(dbCmd, "@3", currency.CR_TITLE);
                SqlHelper.AddInParameter(dbCmd, "@4", currency.CR_FRAC_NAME);
                SqlHelper.AddInParameter(dbCmd, "@5", currency.CR_REP_CURRNO ?? 1);
                SqlHelper.AddInParameter(dbCmd, "@6", currency.CR_EXCH_RATE);
                SqlHelper.AddInParameter(dbCmd, "@7", currency.CR_RATE_CHG_ON);
                SqlHelper.AddInParameter(dbCmd, "@8", DateTime.Now);
                SqlHelper.ExecuteNonQuery(dbCmd);
                return 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
