using System;
using System.Data;
using GLDataLayer.AP;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer.AR
{
    /// <summary>
    /// Data access for the customer debit and credit vouchers (AR_DRCRNOTE_MST, AR_DRCRNOTE_DTL;
    /// DNM_TYPE "1" debit, "2" credit), the voucher track row of each (GL_VCHRTRACK) and the
    /// lists their screens pick from. Each method rethrows what it catches.
    /// </summary>
    public class CustomerVoucherDL
    {
        #region Variables

        private const string MasterSelect =
            "SELECT m.*, c.CST_TITLE, c.CST_CODE_MASK, c.CST_TITLE AS DNM_TITLE, cc.CC_COSTCNTR_CODE_MASK, cc.CC_DESC, " +
            "IFNULL(m.DNM_SETOFF_AMT, 0) AS DND_SUM, " +
            "'' AS AN1_DESC, '' AS AN2_DESC, '' AS AN3_DESC, '' AS AN4_DESC, '' AS AN5_DESC FROM AR_DRCRNOTE_MST m" +
            " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = m.DNM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = m.DNM_CUST_CODE" +
            " LEFT JOIN GL_COSTCNTR cc ON cc.CC_CO_CODE = m.DNM_CO_CODE AND cc.CC_COSTCNTR_CODE = m.DNM_CC_CODE";

        private const string DetailSelect =
            "SELECT d.*, 0 AS RowState, c.CST_TITLE AS SUPPLIER_DES, a.CA_TITLE AS GL_AC_DESC, s.CA_TITLE AS STAX_DESC, e.CA_TITLE AS SED_DESC, " +
            "cc.CC_DESC AS CC_DESC, p.PS_PARTY_DESC AS PART_DESC, '' AS ANA1_DESC, '' AS ANA2_DESC, '' AS ANA3_DESC, '' AS ANA4_DESC, '' AS ANA5_DESC, " +
            // The same codes and titles under the names the vouchers' edit reads them by.
            "a.CA_ACC_CODE_MASK, cc.CC_COSTCNTR_CODE_MASK, c.CST_CODE_MASK, c.CST_TITLE, a.CA_TITLE, p.PS_PARTY_DESC, d.DND_STAX_ACC AS DND_STAX_ACC_CODE, " +
            "d.DND_SED_ACC AS DND_SED_ACC_CODE, s.CA_TITLE AS DND_STAX_ACC_TITLE, e.CA_TITLE AS DND_SED_ACC_TITLE, '' AS AN1_DESC, '' AS AN2_DESC, '' AS AN3_DESC, " +
            "'' AS AN4_DESC, '' AS AN5_DESC FROM AR_DRCRNOTE_DTL d" +
            " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = d.DND_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = d.DND_CUST_CODE" +
            " LEFT JOIN GL_CHARTOFACC a ON a.CA_CO_CODE = d.DND_CO_CODE AND a.CA_ACC_CODE = d.DND_DCN_GL_ACC_CODE" +
            " LEFT JOIN GL_CHARTOFACC s ON s.CA_CO_CODE = d.DND_CO_CODE AND s.CA_ACC_CODE = d.DND_STAX_ACC" +
            " LEFT JOIN GL_CHARTOFACC e ON e.CA_CO_CODE = d.DND_CO_CODE AND e.CA_ACC_CODE = d.DND_SED_ACC" +
            " LEFT JOIN GL_COSTCNTR cc ON cc.CC_CO_CODE = d.DND_CO_CODE AND cc.CC_COSTCNTR_CODE = d.DND_CC_CODE" +
            " LEFT JOIN GL_PARTYSTP p ON p.PS_CO_CODE = d.DND_CO_CODE AND p.PS_PARTY_CODE = d.DND_PARTY_CODE";

        private const string ListWhere =
            " WHERE m.DNM_CO_CODE = @0 AND m.DNM_SITE_CODE = @1 AND m.DNM_YEAR = @2 AND m.DNM_PERIOD = @3 AND m.DNM_DOCTYPE = @4 AND m.DNM_TYPE = @5 AND IFNULL(m.DNM_OPNBAL_TAG, 0) <> 1";

        #endregion

        #region Lists

        /// <summary>
        /// The debit and credit note types of the company.
        /// </summary>
        public DataSet GetTypes(string companyCode)
        {
            try
            {
                return Named("AP_DRCRNOTE_TYPE", "SELECT * FROM AP_DRCRNOTE_TYPE WHERE DCN_CO_CODE = @0 ORDER BY DCN_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The numbering types of every document of the company.
        /// </summary>
        public DataSet GetDocumentTypes(string companyCode)
        {
            try
            {
                return Named("PKG_DOCSETUP_DTL", "SELECT * FROM PKG_DOCSETUP_DTL WHERE DSD_CO_CODE = @0 ORDER BY DSD_DOCID, DSD_TYPE_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher types the user may enter, with their title and system type.
        /// </summary>
        public DataSet GetUserVoucherTypes(string companyCode, string userId)
        {
            try
            {
                return Named("GL_VCHRTYPEUSER", "SELECT u.*, t.VT_TITLE, t.VT_SYSTYPE FROM GL_VCHRTYPEUSER u LEFT JOIN GL_VCHRTYPE t ON t.VT_CO_CODE = u.VTU_CO_CODE AND t.VT_CODE = u.VTU_CODE" +
                    " WHERE u.VTU_CO_CODE = @0 AND u.VTU_USRID = @1 ORDER BY u.VTU_CODE", companyCode, userId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The vouchers of the type and document type in the year and period, newest number last.
        /// </summary>
        public DataSet GetList(string companyCode, string siteCode, string year, int period, string docType, string type)
        {
            try
            {
                return Named("AR_DRCRNOTE_MST", MasterSelect + ListWhere + " ORDER BY m.DNM_NO", companyCode, siteCode, year, period, docType, type);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of those vouchers whose number and customer title contain the filters (first
        /// table) and the number of them (second table).
        /// </summary>
        public DataSet GetPage(string companyCode, string siteCode, string year, int period, string docType, string type, int pageIndex, int pageSize, string codeFilter, string descFilter)
        {
            try
            {
                string filter = ListWhere + " AND m.DNM_NO LIKE @6 AND IFNULL(c.CST_TITLE, '') LIKE @7";
                DataSet ds = SchemaSql.Select(MasterSelect + filter + " ORDER BY m.DNM_NO LIMIT @8 OFFSET @9",
                    companyCode, siteCode, year, period, docType, type, "%" + codeFilter + "%", "%" + descFilter + "%", pageSize, pageIndex * pageSize);
                ds.Tables[0].TableName = "AR_DRCRNOTE_MST";
                DataSet count = SchemaSql.Select("SELECT COUNT(*) FROM AR_DRCRNOTE_MST m LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = m.DNM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = m.DNM_CUST_CODE" + filter,
                    companyCode, siteCode, year, period, docType, type, "%" + codeFilter + "%", "%" + descFilter + "%");
                ds.Tables.Add(count.Tables[0].Copy());
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher of the type with the number (table AR_DRCRNOTE_MST).
        /// </summary>
        public DataSet GetMaster(string companyCode, string year, string docType, string voucherNo, string type)
        {
            try
            {
                return Named("AR_DRCRNOTE_MST", MasterSelect + " WHERE m.DNM_CO_CODE = @0 AND m.DNM_YEAR = @1 AND m.DNM_DOCTYPE = @2 AND m.DNM_NO = @3 AND m.DNM_TYPE = @4",
                    companyCode, year, docType, voucherNo, type);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher track row of the document with the number (table GL_VCHRTRACK).
        /// </summary>
        public DataSet GetTrack(string companyCode, string year, int docNo, string voucherNo)
        {
            try
            {
                return Named("GL_VCHRTRACK", "SELECT * FROM GL_VCHRTRACK WHERE VT_COCODE = @0 AND VT_YEAR = @1 AND VT_DS_DOCNO = @2 AND VT_DOC_NO = @3",
                    companyCode, year, docNo, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The lines of the voucher of the type with the number, in line order, with the titles
        /// of their customer, accounts, cost centre and party (table AR_DRCRNOTE_DTL); with no
        /// number, no line but the columns.
        /// </summary>
        public DataSet GetDetail(string companyCode, string year, string voucherNo, string type)
        {
            try
            {
                return Named("AR_DRCRNOTE_DTL", DetailSelect + " WHERE d.DND_CO_CODE = @0 AND d.DND_YEAR = @1 AND d.DND_NO = @2 AND d.DND_TYPE = @3 ORDER BY d.DND_TRANSNO",
                    companyCode, year, voucherNo ?? "", type);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The highest number the vouchers of the document type with the prefix end in, in the
        /// year, or in its period when numbering starts again each period.
        /// </summary>
        public long GetMaxNo(string companyCode, string year, int period, bool byPeriod, string docType, string prefix)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT IFNULL(MAX(CAST(SUBSTRING(DNM_NO, @4) AS UNSIGNED)), 0) FROM AR_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_YEAR = @1" +
                    " AND (@5 = 0 OR DNM_PERIOD = @2) AND DNM_DOCTYPE = @3 AND DNM_NO LIKE CONCAT(@6, '%')", companyCode, year, period, docType, prefix.Length + 1, byPeriod ? 1 : 0, prefix);
                return Convert.ToInt64(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of vouchers of the year, or of its period, with the number.
        /// </summary>
        public int CountNo(string companyCode, string year, int period, bool byPeriod, string voucherNo)
        {
            try
            {
                return Convert.ToInt32(SchemaSql.Select("SELECT COUNT(*) FROM AR_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_YEAR = @1 AND (@3 = 0 OR DNM_PERIOD = @2) AND DNM_NO = @4",
                    companyCode, year, period, byPeriod ? 1 : 0, voucherNo).Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Changes

        /// <summary>
        /// Inserts the voucher header, line or track row; returns the rows inserted.
        /// </summary>
        public int Insert(object row)
        {
            try
            {
                return SchemaSql.Insert(row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the voucher header found by company, year and number; returns the rows matched.
        /// </summary>
        public int UpdateMaster(AR_DRCRNOTE_MST row)
        {
            try
            {
                return SchemaSql.Update(row, new[] { "DNM_CO_CODE", "DNM_YEAR", "DNM_NO" });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the voucher line found by company, year, number and line number; returns the
        /// rows matched.
        /// </summary>
        public int UpdateDetail(AR_DRCRNOTE_DTL row)
        {
            try
            {
                return SchemaSql.Update(row, new[] { "DND_CO_CODE", "DND_YEAR", "DND_NO", "DND_TRANSNO" });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the line of the voucher with the line number; returns the rows deleted.
        /// </summary>
        public int DeleteDetail(string companyCode, string year, string voucherNo, decimal transNo)
        {
            try
            {
                return SchemaSql.Execute("DELETE FROM AR_DRCRNOTE_DTL WHERE DND_CO_CODE = @0 AND DND_YEAR = @1 AND DND_NO = @2 AND DND_TRANSNO = @3", companyCode, year, voucherNo, transNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the voucher header and its track row; returns the headers deleted.
        /// </summary>
        public int DeleteMaster(string companyCode, string year, string voucherNo, int docNo)
        {
            try
            {
                SchemaSql.Execute("DELETE FROM GL_VCHRTRACK WHERE VT_COCODE = @0 AND VT_YEAR = @1 AND VT_DOC_NO = @2 AND VT_DS_DOCNO = @3", companyCode, year, voucherNo, docNo);
                return SchemaSql.Execute("DELETE FROM AR_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_YEAR = @1 AND DNM_NO = @2", companyCode, year, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Runs the statement and names its result table.
        /// </summary>
        private static DataSet Named(string tableName, string sql, params object[] values)
        {
            DataSet ds = SchemaSql.Select(sql, values);
            ds.Tables[0].TableName = tableName;
            return ds;
        }

        #endregion
    }
}
