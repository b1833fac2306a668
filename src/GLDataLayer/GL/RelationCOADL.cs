/*
 * Reads, adds and removes the links between an account and the detail codes of secondary charts in
 * GL_COARELATIONS, each scoped to one company. Every call builds one parameterised command through
 * SqlHelper and returns either the rows or the count of rows changed. No state is held between
 * calls.
 */
using System;
using System.Data;
using System.Data.Common;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the secondary account codes related to accounts (GL_COARELATIONS). Each
    /// method rethrows what it catches.
    /// </summary>
    public class RelationCOADL
    {
        /// <summary>
        /// The relations of an account with the title of each secondary chart, as the relation
        /// screen's table GL_COARELATIONS (COA_CODE, SEC_CODE, SEC_TITLE, SECDTL_CODE).
        /// </summary>
        public DataSet GetByAccount(string companyCode, string accountCode)
        {
            try
            {
                // The LEFT JOIN keeps a relation even when its chart has no GL_SECMASTER row, and
                // SEC_TITLE is then null. Rows come ordered by chart, then by detail code.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT r.COA_CODE, r.SEC_CODE, m.SM_TITLE AS SEC_TITLE, r.SECDTL_CODE FROM GL_COARELATIONS r " +
                    "LEFT JOIN GL_SECMASTER m ON m.SM_CO_CODE = r.CO_CODE AND m.SM_SECCOA_CODE = r.SEC_CODE WHERE r.CO_CODE = @0 AND r.COA_CODE = @1 ORDER BY r.SEC_CODE, r.SECDTL_CODE");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", accountCode);
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                ds.Tables[0].TableName = "GL_COARELATIONS";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Insert(string companyCode, string accountCode, string secondaryCode, string secondaryAccountCode)
        {
            try
            {
                // INSERT IGNORE is MySQL syntax. A row that would break a unique key is skipped
                // instead of raising an error, and the count returned is then 0.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("INSERT IGNORE INTO GL_COARELATIONS (CO_CODE, COA_CODE, SEC_CODE, SECDTL_CODE) VALUES (@0, @1, @2, @3)");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", accountCode);
                SqlHelper.AddInParameter(dbCmd, "@2", secondaryCode);
                SqlHelper.AddInParameter(dbCmd, "@3", secondaryAccountCode);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Delete(string companyCode, string accountCode, string secondaryAccountCode)
        {
            try
            {
                // The match is on the detail code alone, not on SEC_CODE. Every relation of the
                // account with that detail code is removed, whatever chart it belongs to.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("DELETE FROM GL_COARELATIONS WHERE CO_CODE = @0 AND COA_CODE = @1 AND SECDTL_CODE = @2");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                SqlHelper.AddInParameter(dbCmd, "@1", accountCode);
                SqlHelper.AddInParameter(dbCmd, "@2", secondaryAccountCode);
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
