using System;
using System.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the companies (GL_COINFO). Each method rethrows what it catches.
    /// </summary>
    public class ChangeCompanyDL
    {
        public DataSet GetByCode(string companyCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT * FROM GL_COINFO WHERE CI_CODE = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
