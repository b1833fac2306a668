/*
 * Reads the preference programs of a company and site and the property rows under them, and writes
 * back one property's user value. GetPrefMaster, GetPrefDetail and Save build their commands
 * through SqlHelper. The page and report queries go through MasterTableDL.Select with positional @
 * parameters. Results of the program rows have their first table renamed to GL_PREFMASTER. No
 * method keeps state between calls, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the preferences (GL_PREFMASTER, GL_PREFDETAIL) of a company and site.
    /// Each method rethrows what it catches.
    /// </summary>
    public class PreferencesDL
    {
        /// <summary>
        /// The rows come ordered by application code and then program code.
        /// </summary>
        public DataSet GetPrefMaster(string companyCode, string siteCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_PREFMASTER WHERE PF_CO_CODE = @0 AND PF_SITE_CODE = @1 ORDER BY PF_APPCODE, PF_PRGCODE");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", siteCode);
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                // The table is renamed so that callers can find it by the name GL_PREFMASTER
                // instead of the default name.
                ds.Tables[0].TableName = "GL_PREFMASTER";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The properties of a program, or the one property given.
        /// </summary>
        public DataSet GetPrefDetail(string companyCode, string siteCode, string prgCode, string propertyCode)
        {
            try
            {
                // A null propertyCode makes "@3 IS NULL" true for every row, so all properties of
                // the program come back; a given code narrows the result to that one property.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_PRGCODE = @2 AND (@3 IS NULL OR PD_PROPERTYCODE = @3) ORDER BY PD_PROPERTYCODE");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", siteCode);
                SqlHelper.AddInParameter(dbCmd, "@2", prgCode);
                SqlHelper.AddInParameter(dbCmd, "@3", propertyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Save(string companyCode, string siteCode, string prgCode, string propertyCode, string value)
        {
            try
            {
                // This only changes a property row that already exists. When no row matches the
                // four keys, nothing is inserted and the result is 0; otherwise it returns the
                // rows changed.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("UPDATE GL_PREFDETAIL SET PD_USERVALUE = @0, PD_MODIFIEDWHEN = NOW() WHERE PD_CO_CODE = @1 AND PD_SITE_CODE = @2 AND PD_PRGCODE = @3 AND PD_PROPERTYCODE = @4");
                SqlHelper.AddInParameter(dbCmd, "@0", value);
                SqlHelper.AddInParameter(dbCmd, "@1", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@2", siteCode);
                SqlHelper.AddInParameter(dbCmd, "@3", prgCode);
                SqlHelper.AddInParameter(dbCmd, "@4", propertyCode);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the programs whose description and code contain the filters; the second
        /// table holds the number of matching rows.
        /// </summary>
        public DataSet GetPrefPage(string companyCode, string siteCode, int pageIndex, int pageSize, string filterDesc, string filterCode)
        {
            try
            {
                // Null filters are passed as empty text, so each LIKE becomes '%%' and matches
                // every row. COALESCE lets programs with a null description match as well.
                const string where = " FROM GL_PREFMASTER WHERE PF_CO_CODE = @0 AND PF_SITE_CODE = @1 AND COALESCE(PF_PRGDESC, '') LIKE CONCAT('%', @2, '%') AND PF_PRGCODE LIKE CONCAT('%', @3, '%')";
                // The offset is pageIndex * pageSize, so pageIndex counts from 0: pageIndex 2 with
                // a page size of 20 skips 40 rows and returns rows 41 to 60. The count statement
                // reuses the same WHERE, so it counts all matches, not just the page.
                DataSet ds = MasterTableDL.Select("SELECT *" + where + " ORDER BY PF_APPCODE, PF_PRGCODE LIMIT @4, @5; SELECT COUNT(*)" + where,
                    companyCode, siteCode, filterDesc ?? "", filterCode ?? "", pageIndex * pageSize, pageSize);
                ds.Tables[0].TableName = "GL_PREFMASTER";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The properties of a company and site a filter on PD_ columns with values @0..@n picks,
        /// each with its program's description.
        /// </summary>
        public DataSet GetPrefReport(string companyCode, string siteCode, string filters, object[] values)
        {
            try
            {
                // The caller's values take @0 to @(n-1), so company and site are appended after
                // them as @n and @n+1; with two filter values, the company is @2 and the site @3.
                int n = values.Length;
                List<object> all = new List<object>(values);
                all.Add(companyCode); all.Add(siteCode);
                // The LEFT JOIN keeps properties whose program has no master row; their PF_PRGDESC
                // comes back null.
                return MasterTableDL.Select("SELECT d.PD_APPCODE, d.PD_PRGCODE, m.PF_PRGDESC, d.PD_PROPERTYCODE, d.PD_PROPERTYDESC, d.PD_TYPE, d.PD_USERVALUE, d.PD_MODIFIEDWHEN " +
                    "FROM GL_PREFDETAIL d LEFT JOIN GL_PREFMASTER m ON m.PF_CO_CODE = d.PD_CO_CODE AND m.PF_SITE_CODE = d.PD_SITE_CODE AND m.PF_APPCODE = d.PD_APPCODE AND m.PF_PRGCODE = d.PD_PRGCODE " +
                    "WHERE d.PD_CO_CODE = @" + n + " AND d.PD_SITE_CODE = @" + (n + 1) + (string.IsNullOrEmpty(filters) ? "" : " AND " + filters) +
                    " ORDER BY d.PD_APPCODE, d.PD_PRGCODE, d.PD_PROPERTYCODE", all.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
