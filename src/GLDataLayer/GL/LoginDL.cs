using System;
using System.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the login: licence rows, GL parameters, users and the applied script
    /// number. Each method rethrows what it catches, so the business layer is where errors get
    /// logged.
    /// </summary>
    public class LoginDL
    {
        /// <summary>
        /// The licence rows as name and value, in their stored order.
        /// </summary>
        public DataSet GetAll()
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT NNAME, NKEY FROM ENT_LIC ORDER BY NSEQ");
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                ds.Tables[0].TableName = "ENT_LIC";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int GetScriptCount()
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT SCR_NO FROM GI_SCRIPTNO");
                object count = SqlHelper.ExecuteScalar(dbCmd);
                return count == null || count == DBNull.Value ? 0 : Convert.ToInt32(count);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void UpdateScriptCount(string scriptNo)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("UPDATE GI_SCRIPTNO SET SCR_NO = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", Convert.ToInt32(scriptNo));
                SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The installation parameters row (GL_PARAMETERS holds one row for the installation).
        /// </summary>
        public DataSet GetParameters()
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_PARAMETERS");
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet GetDataByCode(string userId)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GI_USERS WHERE USR_ID = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", userId);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
