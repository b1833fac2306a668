/*
 * Reads the cost-centre level settings from the installation parameters and reads and writes the
 * cost-centre rows of one company, always keyed by company code. Listing methods go through Query,
 * which runs parameterised SQL and names the first result table GL_COSTCNTR; the level, children
 * and max-code lookups and the insert, edit and delete calls run as single commands. Codes form a
 * tree by prefix: a code's children are the longer codes that start with it. Paging returns two
 * tables, the page rows and then the filtered count.
 */
using System;
using System.Data;
using System.Data.Common;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer
{
    /// <summary>
    /// Data layer of the cost centres (GL_COSTCNTR) of a company. Each method rethrows what it
    /// catches.
    /// </summary>
    public partial class CostCenters : IDBCostOfCenters
    {
        #region Helpers


        /// <summary>
        /// Only the first table is renamed, so GetPage's count table keeps the default name the
        /// data set gives it.
        /// </summary>
        private static DataSet Query(string sql, params object[] values)
        {
            DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetSqlStringCommand(sql, values));
            ds.Tables[0].TableName = "GL_COSTCNTR";
            return ds;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Number of cost-centre code levels in the installation parameters.
        /// </summary>
        public int GetMaxLevelWidthCC()
        {
            try
            {
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT PAR_CC_NOOFLVLS FROM GL_PARAMETERS LIMIT 1"));
                // A missing parameters row or a null column both give 0 levels rather than an
                // error.
                return result == null || result == DBNull.Value ? 0 : Convert.ToInt32(result);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The widths of the cost-centre code levels, indexed by level (index 0 is not used).
        /// </summary>
        public int[] GetLevelsWidthCC()
        {
            try
            {
                // Only indexes 1 to 10 are filled below, so index 0 and indexes 11 to 19 stay 0.
                int[] levelWidth = new int[20];
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetSqlStringCommand("SELECT * FROM GL_PARAMETERS LIMIT 1"));
                // With no parameters row, every width stays 0.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow row = ds.Tables[0].Rows[0];
                    for (int i = 1; i <= 10; i++)
                    {
                        // For level 3 this reads the column PAR_CC_LVL3SIZE, with no underscore
                        // before SIZE.
                        object width = row["PAR_CC_LVL" + i + "SIZE"];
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
        /// Every cost centre of the company, in code order.
        /// </summary>
        public DataSet GetAll(string companyCode)
        {
            try
            {
                return Query("SELECT * FROM GL_COSTCNTR WHERE CC_CO_CODE = @0 ORDER BY CC_COSTCNTR_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the cost centres whose code and description contain the filters; the second
        /// table holds the number of matching rows.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterDescription)
        {
            try
            {
                const string where = " FROM GL_COSTCNTR WHERE CC_CO_CODE = @0 AND CC_COSTCNTR_CODE LIKE CONCAT('%', @1, '%') AND COALESCE(CC_DESC, '') LIKE CONCAT('%', @2, '%')";
                // The LIMIT offset is pageIndex * pageSize, so pages count from 0; for example,
                // pageIndex 2 with pageSize 25 skips 50 rows and returns rows 51 to 75. A null
                // filter becomes an empty string, and '%%' matches every row. COALESCE lets rows
                // with a null description still match an empty filter. The count statement reuses
                // the same clause without LIMIT, so it counts every match, not just the page.
                DataSet ds = Query("SELECT *" + where + " ORDER BY CC_COSTCNTR_CODE LIMIT @3, @4; SELECT COUNT(*)" + where,
                    companyCode, filterCode ?? "", filterDescription ?? "", pageIndex * pageSize, pageSize);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The cost centres matching a condition whose values are @1, @2, ... (values[1], ...);
        /// the company is added as the last value.
        /// </summary>
        public DataSet GetList(string companyCode, string whereCondition, object[] values, bool byDescription)
        {
            try
            {
                // Each values[k] stays parameter @k and the company takes the next slot. With
                // values {a, b}, the company is @2. With null values, slot 0 is left null and the
                // company is @1.
                object[] all = new object[(values == null ? 1 : values.Length) + 1];
                if (values != null) values.CopyTo(all, 0);
                int company = all.Length - 1;
                all[company] = companyCode;
                // The caller's condition is wrapped in parentheses, so an OR inside it cannot
                // bypass the company test. A blank or whitespace condition adds nothing.
                string sql = "SELECT * FROM GL_COSTCNTR WHERE CC_CO_CODE = @" + company +
                    (string.IsNullOrWhiteSpace(whereCondition) ? "" : " AND (" + whereCondition + ")") +
                    (byDescription ? " ORDER BY CC_DESC" : " ORDER BY CC_COSTCNTR_CODE");
                return Query(sql, all);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One cost centre by its exact code (no row when none).
        /// </summary>
        public DataSet GetByCode(string companyCode, string code)
        {
            try
            {
                return Query("SELECT * FROM GL_COSTCNTR WHERE CC_CO_CODE = @0 AND CC_COSTCNTR_CODE = @1", companyCode, code);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of cost centres below a code (longer codes starting with it).
        /// </summary>
        public int CountChildren(string companyCode, string code)
        {
            try
            {
                // The length test leaves the code itself out. For code 01, the rows 0101 and
                // 010102 count but 01 does not.
                return Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT COUNT(*) FROM GL_COSTCNTR WHERE CC_CO_CODE = @0 AND CC_COSTCNTR_CODE LIKE CONCAT(@1, '%') AND LENGTH(CC_COSTCNTR_CODE) > LENGTH(@1)", companyCode, code)));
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
                // Because every candidate has the same length, MAX on the strings picks the
                // highest digit code. For prefix 01 and length 4, the codes 0101 and 0109 give
                // 0109. With no match, MAX yields NULL, which becomes null.
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT MAX(CC_COSTCNTR_CODE) FROM GL_COSTCNTR WHERE CC_CO_CODE = @0 AND CC_COSTCNTR_CODE LIKE CONCAT(@1, '%') AND LENGTH(CC_COSTCNTR_CODE) = @2", companyCode, prefix, length));
                return result == null || result == DBNull.Value ? null : result.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// True when a voucher line carries the cost centre or one below it.
        /// </summary>
        public bool VoucherExists(string companyCode, string code)
        {
            try
            {
                // Unlike CountChildren, there is no length test here, so lines on the code itself
                // also count. Code 01 matches lines on 01 and on 0105.
                object result = SqlHelper.ExecuteScalar(SqlHelper.GetSqlStringCommand("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE VD_CO_CODE = @0 AND VD_COSTCNTR_CODE LIKE CONCAT(@1, '%')", companyCode, code));
                return Convert.ToInt32(result) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public int Insert(GL_COSTCNTR costCenter)
        {
            try
            {
                // The values are bound in the same order as the column list, @0 to @14, so any
                // added column must go into both lists at the same position. The method returns
                // what ExecuteNonQuery reports.
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(
                    "INSERT INTO GL_COSTCNTR (CC_CO_CODE, CC_SITE_CODE, CC_COSTCNTR_CODE, CC_COSTCNTR_CODE_MASK, CC_DESC, CC_DESC_ARB, CC_LVL, CC_TYPE, CC_ACTIVE_TAG, " +
                    "CC_CRM_PPAFUNIT, CC_TRANSFERTAG, CC_CREATEDBY, CC_CREATEDWHEN, CC_MODIFIEDBY, CC_MODIFIEDWHEN) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14)",
                    costCenter.CC_CO_CODE, costCenter.CC_SITE_CODE, costCenter.CC_COSTCNTR_CODE, costCenter.CC_COSTCNTR_CODE_MASK, costCenter.CC_DESC,
                    costCenter.CC_DESC_ARB, costCenter.CC_LVL, costCenter.CC_TYPE, costCenter.CC_ACTIVE_TAG, costCenter.CC_CRM_PPAFUNIT,
                    costCenter.CC_TRANSFERTAG, costCenter.CC_CREATEDBY, costCenter.CC_CREATEDWHEN, costCenter.CC_MODIFIEDBY, costCenter.CC_MODIFIEDWHEN));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the description, type and active tag; the code and level stay as they are.
        /// </summary>
        public int Edit(GL_COSTCNTR costCenter)
        {
            try
            {
                // @0 and @1 (company and code) only locate the row; the statement changes only the
                // description, type, active tag and the modified fields.
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(
                    "UPDATE GL_COSTCNTR SET CC_DESC = @2, CC_TYPE = @3, CC_ACTIVE_TAG = @4, CC_MODIFIEDBY = @5, CC_MODIFIEDWHEN = @6 WHERE CC_CO_CODE = @0 AND CC_COSTCNTR_CODE = @1",
                    costCenter.CC_CO_CODE, costCenter.CC_COSTCNTR_CODE, costCenter.CC_DESC, costCenter.CC_TYPE, costCenter.CC_ACTIVE_TAG,
                    costCenter.CC_MODIFIEDBY, costCenter.CC_MODIFIEDWHEN));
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
                // Removes only the row with this exact code; rows below it and voucher lines that
                // carry it are left as they are.
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand("DELETE FROM GL_COSTCNTR WHERE CC_CO_CODE = @0 AND CC_COSTCNTR_CODE = @1", companyCode, code));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
