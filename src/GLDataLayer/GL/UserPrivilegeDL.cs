/*
 * Manages the data-access ranges of user groups. It pages the groups, lists the secondary charts,
 * and reads the range rows of the six privilege tables, each joined twice to its code table for
 * the titles of the lower and upper ends. Saving goes through SaveRange, one row per call. The
 * first row that reaches a table in a web request deletes the group's earlier rows for the
 * company, and later rows are only inserted. That once-per-request mark is kept in
 * HttpContext.Current.Items, so saving must run inside an ASP.NET request. The screen's row order
 * decides which call clears the table.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the data-access ranges of the user groups (GI_USERGROUP): accounts,
    /// secondary accounts, cost centres and analysis codes, each range with the titles of its
    /// two ends. Each method rethrows what it catches.
    /// </summary>
    public class UserPrivilegeDL
    {
        #region User groups

        /// <summary>
        /// A page of the user groups filtered by code and description, with the count of all matches.
        /// </summary>
        public DataSet GetUserGroupsPage(int pageIndex, int pageSize, string codeFilter, string descFilter, out int totalCount)
        {
            try
            {
                // Both the count query and the page query reuse this one fragment, so the total
                // and the page always apply the same filter. CONCAT wraps each filter in %, and a
                // null filter is sent as "", which matches every group.
                const string where = " FROM GI_USERGROUP WHERE UG_CODE LIKE CONCAT('%', @0, '%') AND COALESCE(UG_DESC, '') LIKE CONCAT('%', @1, '%')";
                DbCommand countCmd = SqlHelper.GetSqlStringCommand("SELECT COUNT(*)" + where);
                SqlHelper.AddInParameter(countCmd, "@0", codeFilter ?? "");
                SqlHelper.AddInParameter(countCmd, "@1", descFilter ?? "");
                // The count runs first, on its own command with its own parameters, because a
                // command's parameters are not shared with the page query.
                totalCount = Convert.ToInt32(SqlHelper.ExecuteScalar(countCmd));

                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT UG_CODE, UG_DESC" + where + " ORDER BY UG_CODE LIMIT @2 OFFSET @3");
                SqlHelper.AddInParameter(dbCmd, "@0", codeFilter ?? "");
                SqlHelper.AddInParameter(dbCmd, "@1", descFilter ?? "");
                SqlHelper.AddInParameter(dbCmd, "@2", pageSize);
                // pageIndex counts from zero. For example, pageIndex 1 with pageSize 10 gives
                // OFFSET 10, which returns groups 11 to 20 in code order.
                SqlHelper.AddInParameter(dbCmd, "@3", pageIndex * pageSize);
                return SqlHelper.ExecuteDataset(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The secondary charts of a company, after an empty entry for a range with no chart.
        /// </summary>
        public DataSet GetSecMasters(string companyCode)
        {
            try
            {
                // UNION ALL adds one row with an empty code and an empty title to the company's
                // charts. A company with no charts therefore still returns one row, and that row
                // stands for a range with no chart.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("SELECT '' AS SM_SECCOA_CODE, '' AS SM_TITLE UNION ALL SELECT SM_SECCOA_CODE, SM_TITLE FROM GL_SECMASTER WHERE SM_CO_CODE = @0");
                SqlHelper.AddInParameter(dbCmd, "@0", companyCode);
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                ds.Tables[0].TableName = "GL_SECMASTER";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Ranges of a group

        public DataSet GetSecCOARanges(string groupCode, string companyCode)
        {
            // Detail titles are joined twice, once for each end of the range. Each join matches on
            // company, chart and code. An end with no detail row gets an empty title through
            // COALESCE. Rows are ordered by chart, then by lower end.
            return Select("GL_SECCOAPRIVILEGE", "SELECT P.*, COALESCE(F.SD_TITLE, '') AS title_from, COALESCE(T.SD_TITLE, '') AS title_to FROM GL_SECCOAPRIVILEGE P" +
                " LEFT JOIN GL_SECDETAIL F ON F.SD_CO_CODE = P.SCP_CO_CODE AND F.SD_SECCOA_CODE = P.SCP_MST_ACC_CODE AND F.SD_SECACC_CODE = P.SCP_ACC_CODE_FR" +
                " LEFT JOIN GL_SECDETAIL T ON T.SD_CO_CODE = P.SCP_CO_CODE AND T.SD_SECCOA_CODE = P.SCP_MST_ACC_CODE AND T.SD_SECACC_CODE = P.SCP_ACC_CODE_TO" +
                " WHERE P.SCP_UG_CODE = @0 AND P.SCP_CO_CODE = @1 ORDER BY P.SCP_MST_ACC_CODE, P.SCP_ACC_CODE_FR", groupCode, companyCode);
        }

        /// <summary>
        /// The account ranges of a group; CA_LVL is the level of the lower end, which masks both ends.
        /// </summary>
        public DataSet GetCOARanges(string groupCode, string companyCode)
        {
            // When the lower end is not in the chart of accounts, CA_LVL falls back to 0. The
            // upper end's level is not read.
            return Select("GL_COAPRIVILEGE", "SELECT P.*, COALESCE(F.CA_TITLE, '') AS title_from, COALESCE(T.CA_TITLE, '') AS title_to, COALESCE(F.CA_LVL, 0) AS CA_LVL FROM GL_COAPRIVILEGE P" +
                " LEFT JOIN GL_CHARTOFACC F ON F.CA_CO_CODE = P.CP_CO_CODE AND F.CA_ACC_CODE = P.CP_ACC_CODE_FR" +
                " LEFT JOIN GL_CHARTOFACC T ON T.CA_CO_CODE = P.CP_CO_CODE AND T.CA_ACC_CODE = P.CP_ACC_CODE_TO" +
                " WHERE P.CP_UG_CODE = @0 AND P.CP_CO_CODE = @1 ORDER BY P.CP_ACC_CODE_FR", groupCode, companyCode);
        }

        /// <summary>
        /// The cost centre ranges of a group; their ends are shown unmasked (CC_LVL 0).
        /// </summary>
        public DataSet GetCCRanges(string groupCode, string companyCode)
        {
            // CC_LVL is the constant 0, so every row carries it whatever the cost centres are.
            return Select("GL_CCPRIVILEGE", "SELECT P.*, COALESCE(F.CC_DESC, '') AS title_from, COALESCE(T.CC_DESC, '') AS title_to, 0 AS CC_LVL FROM GL_CCPRIVILEGE P" +
                " LEFT JOIN GL_COSTCNTR F ON F.CC_CO_CODE = P.CCP_CO_CODE AND F.CC_COSTCNTR_CODE = P.CCP_CC_CODE_FR" +
                " LEFT JOIN GL_COSTCNTR T ON T.CC_CO_CODE = P.CCP_CO_CODE AND T.CC_COSTCNTR_CODE = P.CCP_CC_CODE_TO" +
                " WHERE P.CCP_UG_CODE = @0 AND P.CCP_CO_CODE = @1 ORDER BY P.CCP_CC_CODE_FR", groupCode, companyCode);
        }

        /// <summary>
        /// The ranges of a group over the codes of one analysis (1 to 5).
        /// </summary>
        public DataSet GetAnalysisRanges(int analysis, string groupCode, string companyCode)
        {
            // The analysis number is spliced into the table and column names. For example, 3 gives
            // privilege table GL_ANA3PRIVILEGE with prefix AN3P, and code table GL_ANALYSIS3 with
            // columns AN3_CODE and AN3_DESC.
            string p = "AN" + analysis + "P", a = "AN" + analysis, t = "GL_ANALYSIS" + analysis;
            return Select("GL_ANA" + analysis + "PRIVILEGE", "SELECT P.*, COALESCE(F." + a + "_DESC, '') AS title_from, COALESCE(T." + a + "_DESC, '') AS title_to FROM GL_ANA" + analysis + "PRIVILEGE P" +
                " LEFT JOIN " + t + " F ON F." + a + "_CO_CODE = P." + p + "_CO_CODE AND F." + a + "_CODE = P." + p + "_AN_CODE_FR" +
                " LEFT JOIN " + t + " T ON T." + a + "_CO_CODE = P." + p + "_CO_CODE AND T." + a + "_CODE = P." + p + "_AN_CODE_TO" +
                " WHERE P." + p + "_UG_CODE = @0 AND P." + p + "_CO_CODE = @1 ORDER BY P." + p + "_AN_CODE_FR", groupCode, companyCode);
        }

        private DataSet Select(string tableName, string sql, string groupCode, string companyCode)
        {
            try
            {
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand(sql);
                SqlHelper.AddInParameter(dbCmd, "@0", groupCode);
                SqlHelper.AddInParameter(dbCmd, "@1", companyCode);
                DataSet ds = SqlHelper.ExecuteDataset(dbCmd);
                ds.Tables[0].TableName = tableName;
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Saving a range

        public int SaveCOARange(GL_COAPRIVILEGE r, bool first)
        {
            // The twelve values must follow the column order SaveRange builds: group, company,
            // from, to, the four flags, created by and when, modified by and when. Their positions
            // decide the @0 to @11 numbers.
            return SaveRange("GL_COAPRIVILEGE", "CP", "ACC_CODE", "MODIFIEDWHEN", first, r.CP_UG_CODE, r.CP_CO_CODE, r.CP_ACC_CODE_FR, r.CP_ACC_CODE_TO,
                r.CP_CREATION, r.CP_DATAENTRY, r.CP_REPORT, r.CP_WORKINGSITE, r.CP_CREATEDBY, r.CP_CREATEDWHEN, r.CP_MODIFIEDBY, r.CP_MODIFIEDWHEN);
        }

        public int SaveCCRange(GL_CCPRIVILEGE r, bool first)
        {
            return SaveRange("GL_CCPRIVILEGE", "CCP", "CC_CODE", "MODIFIEDWHEN", first, r.CCP_UG_CODE, r.CCP_CO_CODE, r.CCP_CC_CODE_FR, r.CCP_CC_CODE_TO,
                r.CCP_CREATION, r.CCP_DATAENTRY, r.CCP_REPORT, r.CCP_WORKINGSITE, r.CCP_CREATEDBY, r.CCP_CREATEDWHEN, r.CCP_MODIFIEDBY, r.CCP_MODIFIEDWHEN);
        }

        public int SaveAna1Range(GL_ANA1PRIVILEGE r, bool first)
        {
            // The analysis tables name their modified-when column MODIFIEDWHN, not MODIFIEDWHEN,
            // so that suffix is passed as modifiedWhen.
            return SaveRange("GL_ANA1PRIVILEGE", "AN1P", "AN_CODE", "MODIFIEDWHN", first, r.AN1P_UG_CODE, r.AN1P_CO_CODE, r.AN1P_AN_CODE_FR, r.AN1P_AN_CODE_TO,
                r.AN1P_CREATION, r.AN1P_DATAENTRY, r.AN1P_REPORT, r.AN1P_WORKINGSITE, r.AN1P_CREATEDBY, r.AN1P_CREATEDWHEN, r.AN1P_MODIFIEDBY, r.AN1P_MODIFIEDWHN);
        }

        public int SaveAna2Range(GL_ANA2PRIVILEGE r, bool first)
        {
            return SaveRange("GL_ANA2PRIVILEGE", "AN2P", "AN_CODE", "MODIFIEDWHN", first, r.AN2P_UG_CODE, r.AN2P_CO_CODE, r.AN2P_AN_CODE_FR, r.AN2P_AN_CODE_TO,
                r.AN2P_CREATION, r.AN2P_DATAENTRY, r.AN2P_REPORT, r.AN2P_WORKINGSITE, r.AN2P_CREATEDBY, r.AN2P_CREATEDWHEN, r.AN2P_MODIFIEDBY, r.AN2P_MODIFIEDWHN);
        }

        public int SaveAna3Range(GL_ANA3PRIVILEGE r, bool first)
        {
            return SaveRange("GL_ANA3PRIVILEGE", "AN3P", "AN_CODE", "MODIFIEDWHN", first, r.AN3P_UG_CODE, r.AN3P_CO_CODE, r.AN3P_AN_CODE_FR, r.AN3P_AN_CODE_TO,
                r.AN3P_CREATION, r.AN3P_DATAENTRY, r.AN3P_REPORT, r.AN3P_WORKINGSITE, r.AN3P_CREATEDBY, r.AN3P_CREATEDWHEN, r.AN3P_MODIFIEDBY, r.AN3P_MODIFIEDWHN);
        }

        public int SaveAna4Range(GL_ANA4PRIVILEGE r, bool first)
        {
            return SaveRange("GL_ANA4PRIVILEGE", "AN4P", "AN_CODE", "MODIFIEDWHN", first, r.AN4P_UG_CODE, r.AN4P_CO_CODE, r.AN4P_AN_CODE_FR, r.AN4P_AN_CODE_TO,
                r.AN4P_CREATION, r.AN4P_DATAENTRY, r.AN4P_REPORT, r.AN4P_WORKINGSITE, r.AN4P_CREATEDBY, r.AN4P_CREATEDWHEN, r.AN4P_MODIFIEDBY, r.AN4P_MODIFIEDWHN);
        }

        public int SaveAna5Range(GL_ANA5PRIVILEGE r, bool first)
        {
            return SaveRange("GL_ANA5PRIVILEGE", "AN5P", "AN_CODE", "MODIFIEDWHN", first, r.AN5P_UG_CODE, r.AN5P_CO_CODE, r.AN5P_AN_CODE_FR, r.AN5P_AN_CODE_TO,
                r.AN5P_CREATION, r.AN5P_DATAENTRY, r.AN5P_REPORT, r.AN5P_WORKINGSITE, r.AN5P_CREATEDBY, r.AN5P_CREATEDWHEN, r.AN5P_MODIFIEDBY, r.AN5P_MODIFIEDWHN);
        }

        /// <summary>
        /// Stores one range row of a group. The first row of a save that reaches the table clears
        /// the group's earlier rows in it (row 0, or a later row when the screen refused row 0),
        /// so the table ends up holding the rows the screen showed. A row with both ends empty is
        /// not stored. Returns the rows inserted.
        /// </summary>
        private int SaveRange(string table, string p, string code, string modifiedWhen, bool first, params object[] values)
        {
            try
            {
                // The key is built from the table, group and company. For example, "GL_CCPRIVILEGE
                // cleared for G1/01" marks the cost-centre rows of group G1 in company 01.
                string cleared = table + " cleared for " + values[0] + "/" + values[1];
                // When first is true, the group's rows are deleted every time. Otherwise they are
                // deleted only if this request has not yet cleared them for the same table, group
                // and company. A later row can therefore do the clearing when row 0 never arrived.
                // Each call with first set deletes again, including what earlier calls in the same
                // request inserted.
                if (first || HttpContext.Current.Items[cleared] == null)
                {
                    // The mark is set before the delete and lasts only for the current request's
                    // Items.
                    HttpContext.Current.Items[cleared] = true;
                    DbCommand delCmd = SqlHelper.GetSqlStringCommand("DELETE FROM " + table + " WHERE " + p + "_UG_CODE = @0 AND " + p + "_CO_CODE = @1");
                    SqlHelper.AddInParameter(delCmd, "@0", values[0]);
                    SqlHelper.AddInParameter(delCmd, "@1", values[1]);
                    SqlHelper.ExecuteNonQuery(delCmd);
                }
                // values[2] and values[3] are the two ends of the range. A value that is not a
                // string counts as empty. This check comes after the clearing step, so a save
                // whose only row is empty still removes the group's earlier rows and inserts
                // nothing.
                if (string.IsNullOrEmpty(values[2] as string) && string.IsNullOrEmpty(values[3] as string))
                {
                    return 0;
                }
                // The column list is built from the prefix, so it lines up with the twelve values
                // in the order the Save methods pass them.
                DbCommand dbCmd = SqlHelper.GetSqlStringCommand("INSERT INTO " + table + " (" + p + "_UG_CODE, " + p + "_CO_CODE, " + p + "_" + code + "_FR, " + p + "_" + code + "_TO, " +
                    p + "_CREATION, " + p + "_DATAENTRY, " + p + "_REPORT, " + p + "_WORKINGSITE, " + p + "_CREATEDBY, " + p + "_CREATEDWHEN, " + p + "_MODIFIEDBY, " + p + "_" + modifiedWhen +
                    ") VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)");
                // Each value is bound to the placeholder with its index, so @i takes values[i].
                for (int i = 0; i < values.Length; i++)
                {
                    SqlHelper.AddInParameter(dbCmd, "@" + i, values[i]);
                }
                return SqlHelper.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
