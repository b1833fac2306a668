using System;
using System.Data;
using System.Data.Common;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer
{
    /// <summary>
    /// Data layer of the chart of accounts (GL_CHARTOFACC) of a company. Each method rethrows what
    /// it catches.
    /// </summary>
    public partial class ChartOfAccount : IDBChartOfAccount
    {
        #region Helpers


        private static DataSet Query(string sql, params object[] values)
        {
            DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetSqlStringCommand(sql, values));
            ds.Tables[0].TableName = "GL_CHARTOFACC";
            return ds;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Number of account-code levels in the installation parameters.
        /// </summary>
        public int GetMaxLevelWidth()
        {
            try
            {
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT PAR_NO_OF_LVL FROM GL_PARAMETERS LIMIT 1"));
                return result == null || result == DBNull.Value ? 0 : Convert.ToInt32(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The widths of the account-code levels, indexed by level (index 0 is not used).
        /// </summary>
        public int[] GetLevelsWidth()
        {
            try
            {
                int[] levelWidth = new int[31];
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetSqlStringCommand("SELECT * FROM GL_PARAMETERS LIMIT 1"));
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow row = ds.Tables[0].Rows[0];
                    for (int i = 1; i <= 20; i++)
                    {
                        object width = row["PAR_LVL" + i + "_SIZE"];
                        levelWidth[i] = width == DBNull.Value ? 0 : Convert.ToInt32(width);
                    }
                }
                return levelWidth;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every account of a company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            try
            {
                return Query("SELECT * FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 ORDER BY CA_ACC_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One account by its raw code (no row when it does not exist).
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return Query("SELECT * FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The accounts below a code (longer codes starting with it), in code order.
        /// </summary>
        public DataSet GetChildren(string companyCode, string code)
        {
            try
            {
                return Query("SELECT * FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE LIKE CONCAT(@1, '%') AND LENGTH(CA_ACC_CODE) > LENGTH(@1) ORDER BY CA_ACC_CODE", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The highest code of the given length starting with the prefix, or null.
        /// </summary>
        public string GetMaxCode(string companyCode, string prefix, int length)
        {
            try
            {
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT MAX(CA_ACC_CODE) FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE LIKE CONCAT(@1, '%') AND LENGTH(CA_ACC_CODE) = @2", companyCode, prefix, length));
                return result == null || result == DBNull.Value ? null : result.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True when a voucher line is posted to the account or to an account below it.
        /// </summary>
        public bool VoucherExists(string companyCode, string code)
        {
            try
            {
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_ACC_CODE LIKE CONCAT(@1, '%')", companyCode, code));
                return Convert.ToInt32(result) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Insert(GL_CHARTOFACC account)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(
                    "INSERT INTO GL_CHARTOFACC (CA_CO_CODE, CA_SITE_CODE, CA_ACC_CODE, CA_ACC_CODE_MASK, CA_TITLE, CA_TITLE_ARB, CA_TYPE, CA_LVL, CA_NATURE, CA_ACCOUNT_TYPE, " +
                    "CA_ACTIVE_TAG, CA_BGT_ENTRY_LVL, CA_COSTCNTR, CA_CREATE_DT, CA_CREDIT_PER, CA_FC_GL_TAG, CA_FC_RATE_TYPE, CA_ISNEGATIVE, CA_ISQUANTITY, CA_LINKEDSPI, " +
                    "CA_LS_TRANS_DT, CA_OPENITEM, CA_SEC_ACC_CODE, CA_CREATEDWHEN, CA_MODIFIEDBY, CA_MODIFIEDWHEN) " +
                    "VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25)",
                    account.CA_CO_CODE, account.CA_SITE_CODE, account.CA_ACC_CODE, account.CA_ACC_CODE_MASK, account.CA_TITLE, account.CA_TITLE_ARB,
                    account.CA_TYPE, account.CA_LVL, account.CA_NATURE, account.CA_ACCOUNT_TYPE, account.CA_ACTIVE_TAG, account.CA_BGT_ENTRY_LVL,
                    account.CA_COSTCNTR, account.CA_CREATE_DT, account.CA_CREDIT_PER, account.CA_FC_GL_TAG, account.CA_FC_RATE_TYPE, account.CA_ISNEGATIVE,
                    account.CA_ISQUANTITY, account.CA_LINKEDSPI, account.CA_LS_TRANS_DT, account.CA_OPENITEM, account.CA_SEC_ACC_CODE,
                    account.CA_CREATEDWHEN, account.CA_MODIFIEDBY, account.CA_MODIFIEDWHEN));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the fields the account screen edits; the code and level stay as they are.
        /// </summary>
        public int Edit(GL_CHARTOFACC account)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(
                    "UPDATE GL_CHARTOFACC SET CA_TITLE = @2, CA_TYPE = @3, CA_NATURE = @4, CA_ACCOUNT_TYPE = @5, CA_ACTIVE_TAG = @6, CA_OPENITEM = @7, " +
                    "CA_ISNEGATIVE = @8, CA_MODIFIEDBY = @9, CA_MODIFIEDWHEN = @10, CA_CREDIT_PER = @11, CA_FC_GL_TAG = @12 WHERE CA_CO_CODE = @0 AND CA_ACC_CODE = @1",
                    account.CA_CO_CODE, account.CA_ACC_CODE, account.CA_TITLE, account.CA_TYPE, account.CA_NATURE, account.CA_ACCOUNT_TYPE,
                    account.CA_ACTIVE_TAG, account.CA_OPENITEM, account.CA_ISNEGATIVE, account.CA_MODIFIEDBY, account.CA_MODIFIEDWHEN,
                    account.CA_CREDIT_PER, account.CA_FC_GL_TAG));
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
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand("DELETE FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE = @1", companyCode, code));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The cost centres of a company (for the account screen's list).
        /// </summary>
        public DataSet GetCostCenters(string companyCode)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetSqlStringCommand("SELECT * FROM GL_COSTCNTR WHERE CC_CO_CODE = @0 ORDER BY CC_COSTCNTR_CODE", companyCode));
                ds.Tables[0].TableName = "GL_COSTCNTR";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The currencies of a company (for the account screen's rate list).
        /// </summary>
        public DataSet GetCurrencies(string companyCode)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetSqlStringCommand("SELECT * FROM GL_CURRRATE WHERE CR_CO_CODE = @0 ORDER BY CR_CODE", companyCode));
                ds.Tables[0].TableName = "GL_CURRRATE";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Bank accounts

        private const string Banks = " FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACCOUNT_TYPE = '3'";

        /// <summary>
        /// One page of the bank accounts whose code and title contain the filters; the second
        /// table holds the number of matching rows.
        /// </summary>
        public DataSet GetBankPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            try
            {
                const string where = Banks + " AND CA_ACC_CODE LIKE CONCAT('%', @1, '%') AND COALESCE(CA_TITLE, '') LIKE CONCAT('%', @2, '%')";
                return Query("SELECT *, CA_ACC_CODE_MASK AS CA_ACC_CODE_MASKED" + where + " ORDER BY CA_ACC_CODE LIMIT @3, @4; SELECT COUNT(*)" + where,
                    companyCode, (filterCode ?? "").Replace("-", ""), filterTitle ?? "", pageIndex * pageSize, pageSize);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every bank account of a company, in code order.
        /// </summary>
        public DataSet GetAllBanks(string companyCode)
        {
            try
            {
                return Query("SELECT *, CA_ACC_CODE_MASK AS CA_ACC_CODE_MASKED" + Banks + " ORDER BY CA_ACC_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    

        #region Methods

        /// <summary>
        /// One page of the accounts whose code and title contain the filters; the second table
        /// holds the number of matching rows.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            try
            {
                const string where = " FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE LIKE CONCAT('%', @1, '%') AND COALESCE(CA_TITLE, '') LIKE CONCAT('%', @2, '%')";
                return Query("SELECT *" + where + " ORDER BY CA_ACC_CODE LIMIT @3, @4; SELECT COUNT(*)" + where,
                    companyCode, filterCode ?? "", filterTitle ?? "", pageIndex * pageSize, pageSize);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    
    }
}
