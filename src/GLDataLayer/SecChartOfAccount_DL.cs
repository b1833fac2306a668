using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer
{
    /// <summary>
    /// Data layer of the secondary charts of accounts of a company: masters (GL_SECMASTER) and
    /// their account codes (GL_SECDETAIL). Each method rethrows what it catches.
    /// </summary>
    public partial class SecChartOfAccount_DL : IDBSecChartOfAccount
    {
        #region Helpers


        private static DataSet Query(string tableName, string sql, params object[] values)
        {
            DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetSqlStringCommand(sql, values));
            ds.Tables[0].TableName = tableName;
            return ds;
        }

        private static int Count(string sql, params object[] values)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand(sql, values)));
        }

        /// <summary>
        /// Detail columns in the order the detail grid reads them by position: master code,
        /// account code, title, level, type.
        /// </summary>
        private const string DetailColumns = "SD_SECCOA_CODE, SD_SECACC_CODE, SD_TITLE, SD_LVL, SD_TYPE, SD_CO_CODE, SD_SITE_CODE, SD_CREATEDBY, SD_CREATEDWHEN, SD_MODIFIEDBY, SD_MODIFIEDWHEN";

        #endregion

        #region Levels

        /// <summary>
        /// Number of code levels: secondary account codes follow the chart of accounts' levels.
        /// </summary>
        public int GetMaxLevelWidth()
        {
            try
            {
                return new ChartOfAccount().GetMaxLevelWidth();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Width of one code level.
        /// </summary>
        public int GetCurrentLevelWidthGroup(int level)
        {
            try
            {
                int[] levelWidth = new ChartOfAccount().GetLevelsWidth();
                return level > 0 && level < levelWidth.Length ? levelWidth[level] : 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Masters

        public DataSet GetAll(string companyCode)
        {
            try
            {
                return Query("GL_SECMASTER", "SELECT * FROM GL_SECMASTER WHERE SM_CO_CODE = @0 ORDER BY SM_SECCOA_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return Query("GL_SECMASTER", "SELECT * FROM GL_SECMASTER WHERE SM_CO_CODE = @0 AND SM_SECCOA_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the masters whose code and title contain the filters; the second table
        /// holds the number of matching rows.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            try
            {
                const string where = " FROM GL_SECMASTER WHERE SM_CO_CODE = @0 AND SM_SECCOA_CODE LIKE CONCAT('%', @1, '%') AND COALESCE(SM_TITLE, '') LIKE CONCAT('%', @2, '%')";
                return Query("GL_SECMASTER", "SELECT *" + where + " ORDER BY SM_SECCOA_CODE LIMIT @3, @4; SELECT COUNT(*)" + where,
                    companyCode, filterCode ?? "", filterTitle ?? "", pageIndex * pageSize, pageSize);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Insert(GL_SECMASTER master)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(
                    "INSERT INTO GL_SECMASTER (SM_CO_CODE, SM_SITE_CODE, SM_SECCOA_CODE, SM_TITLE, SM_RPTTITLE, SM_CREATEDBY, SM_CREATEDWHEN, SM_MODIFIEDBY, SM_MODIFIEDWHEN) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8)",
                    master.SM_CO_CODE, master.SM_SITE_CODE, master.SM_SECCOA_CODE, master.SM_TITLE, master.SM_RPTTITLE,
                    master.SM_CREATEDBY, master.SM_CREATEDWHEN, master.SM_MODIFIEDBY, master.SM_MODIFIEDWHEN));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Edit(GL_SECMASTER master)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(
                    "UPDATE GL_SECMASTER SET SM_TITLE = @2, SM_RPTTITLE = @3, SM_MODIFIEDBY = @4, SM_MODIFIEDWHEN = @5 WHERE SM_CO_CODE = @0 AND SM_SECCOA_CODE = @1",
                    master.SM_CO_CODE, master.SM_SECCOA_CODE, master.SM_TITLE, master.SM_RPTTITLE, master.SM_MODIFIEDBY, master.SM_MODIFIEDWHEN));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Delete(string companyCode, string code)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand("DELETE FROM GL_SECMASTER WHERE SM_CO_CODE = @0 AND SM_SECCOA_CODE = @1", companyCode, code));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of relations to accounts of a master's codes (an empty master code counts
        /// those of the account code in any master).
        /// </summary>
        public int CountRelations(string companyCode, string code, string accountCode)
        {
            try
            {
                return Count("SELECT COUNT(*) FROM GL_COARELATIONS WHERE CO_CODE = @0 AND (@1 = '' OR SEC_CODE = @1) AND (@2 = '' OR SECDTL_CODE = @2)",
                    companyCode, code ?? "", accountCode ?? "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Details

        /// <summary>
        /// The account codes of a master (an empty master code: of every master), in code order.
        /// </summary>
        public DataSet GetDetails(string companyCode, string code, string accountCode, string filterCode, string filterTitle)
        {
            try
            {
                return Query("GL_SECDETAIL", "SELECT " + DetailColumns + " FROM GL_SECDETAIL WHERE SD_CO_CODE = @0 AND (@1 = '' OR SD_SECCOA_CODE = @1) AND (@2 = '' OR SD_SECACC_CODE = @2)" +
                    " AND SD_SECACC_CODE LIKE CONCAT('%', @3, '%') AND COALESCE(SD_TITLE, '') LIKE CONCAT('%', @4, '%') ORDER BY SD_SECCOA_CODE, SD_SECACC_CODE",
                    companyCode, code ?? "", accountCode ?? "", filterCode ?? "", filterTitle ?? "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of account codes below an account code in a master (any master when empty).
        /// </summary>
        public int CountDetailChildren(string companyCode, string code, string accountCode)
        {
            try
            {
                return Count("SELECT COUNT(*) FROM GL_SECDETAIL WHERE SD_CO_CODE = @0 AND (@1 = '' OR SD_SECCOA_CODE = @1) AND SD_SECACC_CODE LIKE CONCAT(@2, '%') AND LENGTH(SD_SECACC_CODE) > LENGTH(@2)",
                    companyCode, code ?? "", accountCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The highest account code of the given length starting with the prefix in a master, or null.
        /// </summary>
        public string GetMaxDetailCode(string companyCode, string code, string prefix, int length)
        {
            try
            {
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT MAX(SD_SECACC_CODE) FROM GL_SECDETAIL WHERE SD_CO_CODE = @0 AND (@1 = '' OR SD_SECCOA_CODE = @1) AND SD_SECACC_CODE LIKE CONCAT(@2, '%') AND LENGTH(SD_SECACC_CODE) = @3",
                    companyCode, code ?? "", prefix, length));
                return result == null || result == DBNull.Value ? null : result.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int InsertDetail(GL_SECDETAIL detail)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(
                    "INSERT INTO GL_SECDETAIL (SD_CO_CODE, SD_SITE_CODE, SD_SECCOA_CODE, SD_SECACC_CODE, SD_TITLE, SD_LVL, SD_TYPE, SD_CREATEDBY, SD_CREATEDWHEN, SD_MODIFIEDBY, SD_MODIFIEDWHEN) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)",
                    detail.SD_CO_CODE, detail.SD_SITE_CODE, detail.SD_SECCOA_CODE, detail.SD_SECACC_CODE, detail.SD_TITLE, detail.SD_LVL, detail.SD_TYPE,
                    detail.SD_CREATEDBY, detail.SD_CREATEDWHEN, detail.SD_MODIFIEDBY, detail.SD_MODIFIEDWHEN));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int EditDetail(GL_SECDETAIL detail)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(
                    "UPDATE GL_SECDETAIL SET SD_TITLE = @3, SD_TYPE = @4, SD_MODIFIEDBY = @5, SD_MODIFIEDWHEN = @6 WHERE SD_CO_CODE = @0 AND SD_SECCOA_CODE = @1 AND SD_SECACC_CODE = @2",
                    detail.SD_CO_CODE, detail.SD_SECCOA_CODE, detail.SD_SECACC_CODE, detail.SD_TITLE, detail.SD_TYPE, detail.SD_MODIFIEDBY, detail.SD_MODIFIEDWHEN));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes an account code of a master (any master when empty), or every code of the
        /// master when the account code is empty.
        /// </summary>
        public int DeleteDetail(string companyCode, string code, string accountCode)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand("DELETE FROM GL_SECDETAIL WHERE SD_CO_CODE = @0 AND (@1 = '' OR SD_SECCOA_CODE = @1) AND (@2 = '' OR SD_SECACC_CODE = @2)",
                    companyCode, code ?? "", accountCode ?? ""));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        #region Relations report

        /// <summary>
        /// Adds the company code after the filter's values @0..@n-1 and a WHERE on it (@n) with the
        /// filter, if any.
        /// </summary>
        private static string Where(string column, string filters, object[] values, string companyCode, out object[] all)
        {
            List<object> list = new List<object>(values);
            list.Add(companyCode);
            all = list.ToArray();
            return " WHERE " + column + " = @" + values.Length + (string.IsNullOrEmpty(filters) ? "" : " AND " + filters);
        }

        /// <summary>
        /// The secondary account codes related to accounts (CR_ACC_CODE, CA_TITLE, SD_SECCOA_CODE,
        /// SM_TITLE, SD_SECACC_CODE, SD_TITLE, SD_LVL, SD_TYPE) a filter on CR_ACC_CODE and
        /// SD_SECACC_CODE with values @0..@n picks.
        /// </summary>
        public DataSet GetRelations(string companyCode, string filters, object[] values)
        {
            try
            {
                object[] all;
                string where = Where("CO_CODE", filters, values, companyCode, out all);
                return Query("GL_COARELATIONS", "SELECT * FROM (SELECT r.CO_CODE, r.COA_CODE AS CR_ACC_CODE, c.CA_TITLE, s.SD_SECCOA_CODE, m.SM_TITLE, s.SD_SECACC_CODE, s.SD_TITLE, s.SD_LVL, s.SD_TYPE " +
                    "FROM GL_COARELATIONS r JOIN GL_SECDETAIL s ON s.SD_CO_CODE = r.CO_CODE AND s.SD_SECCOA_CODE = r.SEC_CODE AND s.SD_SECACC_CODE = r.SECDTL_CODE " +
                    "LEFT JOIN GL_SECMASTER m ON m.SM_CO_CODE = r.CO_CODE AND m.SM_SECCOA_CODE = r.SEC_CODE " +
                    "LEFT JOIN GL_CHARTOFACC c ON c.CA_CO_CODE = r.CO_CODE AND c.CA_ACC_CODE = r.COA_CODE) t" + where + " ORDER BY CR_ACC_CODE, SD_SECCOA_CODE, SD_SECACC_CODE", all);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The accounts (CA_ACC_CODE, CA_TITLE, CA_LVL) no secondary account code is related to,
        /// a filter on CA_ACC_CODE with values @0..@n picks.
        /// </summary>
        public DataSet GetAccountsWithoutRelation(string companyCode, string filters, object[] values)
        {
            try
            {
                object[] all;
                string where = Where("CA_CO_CODE", filters, values, companyCode, out all);
                return Query("GL_CHARTOFACC", "SELECT CA_ACC_CODE, CA_TITLE, CA_LVL FROM GL_CHARTOFACC" + where +
                    " AND NOT EXISTS (SELECT 1 FROM GL_COARELATIONS r WHERE r.CO_CODE = CA_CO_CODE AND r.COA_CODE = CA_ACC_CODE) ORDER BY CA_ACC_CODE", all);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The secondary account codes (SD_SECCOA_CODE, SD_SECACC_CODE, SD_TITLE, SD_LVL, SD_TYPE)
        /// related to no account, a filter on SD_SECACC_CODE with values @0..@n picks.
        /// </summary>
        public DataSet GetSecAccountsWithoutRelation(string companyCode, string filters, object[] values)
        {
            try
            {
                object[] all;
                string where = Where("SD_CO_CODE", filters, values, companyCode, out all);
                return Query("GL_SECDETAIL", "SELECT SD_SECCOA_CODE, SD_SECACC_CODE, SD_TITLE, SD_LVL, SD_TYPE FROM GL_SECDETAIL" + where +
                    " AND NOT EXISTS (SELECT 1 FROM GL_COARELATIONS r WHERE r.CO_CODE = SD_CO_CODE AND r.SEC_CODE = SD_SECCOA_CODE AND r.SECDTL_CODE = SD_SECACC_CODE) ORDER BY SD_SECCOA_CODE, SD_SECACC_CODE", all);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
