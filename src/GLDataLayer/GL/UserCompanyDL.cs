using System;
using System.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the user's current company: the companies to choose from (GL_COINFO) and
    /// the choice kept on the user (GI_USERS). Each method rethrows what it catches.
    /// </summary>
    public class UserCompanyDL
    {
        /// <summary>
        /// All companies in code order.
        /// </summary>
        public DataSet GetAllCompanies()
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_COINFO ORDER BY CI_CODE");
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                ds.Tables[0].TableName = "GL_COINFO";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int UpdateCurrentCompany(string userId, string companyCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("UPDATE GI_USERS SET USR_CRNT_CO_CODE = @0, USR_MODIFIEDWHEN = NOW() WHERE USR_ID = @1");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", userId);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
