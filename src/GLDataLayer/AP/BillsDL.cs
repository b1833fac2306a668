using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the bill numbering: the document setup of a document and the highest bill
    /// numbers already used.
    /// </summary>
    public class BillsDL
    {
        /// <summary>
        /// The numbering settings (PKG_DOCSETUP with its PKG_DOCSETUP_DTL types) of the document.
        /// </summary>
        public DataSet GetAutoGen(string docNo, string companyCode)
        {
            try
            {
                return SchemaSql.Select("SELECT h.DS_AUTOGEN, h.DS_INITLZONPER, d.DSD_MASK, d.DSD_PREFIX, d.DSD_TYPE_CODE, d.DSD_DOCNAME FROM PKG_DOCSETUP h" +
                    " INNER JOIN PKG_DOCSETUP_DTL d ON d.DSD_CO_CODE = h.DS_CO_CODE AND d.DSD_DOCID = h.DS_DOCNO" +
                    " WHERE h.DS_CO_CODE = @0 AND h.DS_DOCNO = @1 ORDER BY d.DSD_TYPE_CODE", companyCode, docNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The highest number after the prefix among the bills and debit notes, supplier and
        /// customer, and the customers' receipts, of the year (and of the period when one is given) whose number starts with
        /// the prefix; empty when none.
        /// </summary>
        public string GetMaximumNo(string companyCode, string siteCode, string year, int? period, string prefix)
        {
            try
            {
                string periodBill = period.HasValue ? " AND BM_PERIOD = @4" : "";
                string periodNote = period.HasValue ? " AND DNM_PERIOD = @4" : "";
                DataSet ds = SchemaSql.Select("SELECT MAX(CAST(SUBSTRING(NO, CHAR_LENGTH(@3) + 1) AS DECIMAL(20,0))) FROM (" +
                    "SELECT BM_NO AS NO FROM AP_BILLMST WHERE BM_CO_CODE = @0 AND BM_SITE_CODE = @1 AND BM_YEAR = @2" + periodBill + " AND BM_NO LIKE CONCAT(@3, '%')" +
                    " UNION ALL SELECT DNM_NO FROM AP_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_SITE_CODE = @1 AND DNM_YEAR = @2" + periodNote + " AND DNM_NO LIKE CONCAT(@3, '%')" +
                    " UNION ALL SELECT IM_NO FROM ACR_INVMST WHERE IM_CO_CODE = @0 AND IM_SITE_CODE = @1 AND IM_YEAR = @2" + periodBill.Replace("BM_", "IM_") + " AND IM_NO LIKE CONCAT(@3, '%')" +
                    " UNION ALL SELECT RM_NO FROM AR_RECEIPTMST WHERE RM_CO_CODE = @0 AND RM_SITE_CODE = @1 AND RM_YEAR = @2" + periodBill.Replace("BM_", "RM_") + " AND RM_NO LIKE CONCAT(@3, '%')" +
                    " UNION ALL SELECT DNM_NO FROM AR_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_SITE_CODE = @1 AND DNM_YEAR = @2" + periodNote + " AND DNM_NO LIKE CONCAT(@3, '%')) n",
                    companyCode, siteCode, year, prefix ?? "", period ?? 0);
                return ds.Tables[0].Rows[0][0] == DBNull.Value ? "" : Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// How many bills of the year (and of the period when one is given) carry the number.
        /// </summary>
        public int CountBills(string companyCode, string siteCode, string year, int? period, string billNo)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT COUNT(*) FROM AP_BILLMST WHERE BM_CO_CODE = @0 AND BM_SITE_CODE = @1 AND BM_YEAR = @2 AND BM_NO = @3" +
                    (period.HasValue ? " AND BM_PERIOD = @4" : ""), companyCode, siteCode, year, billNo, period ?? 0);
                return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    

        /// <summary>
        /// The bills (table "Bill") of the year whose verified and posted tags fall in the ranges
        /// and whose date falls in the dates given: the bill's net amount, the cheque amount its
        /// payments settled (PAYDTL_CHQAMT), the date of its last payment (the bill's own date
        /// while none is made) and its open balance (DIFF).
        /// </summary>
        public DataSet GetBillList(string companyCode, string siteCode, string year, string frVerified, string toVerified, string frPosted, string toPosted, DateTime? dateFrom, DateTime? dateTo)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT m.BM_CO_CODE, m.BM_SITE_CODE, m.BM_YEAR, m.BM_PERIOD, m.BM_NO, m.BM_DT, m.BM_SUPP_CODE, s.CST_TITLE, m.BM_SUPP_INV," +
                    " m.BM_VER_TAG, m.BM_PST_TAG, COALESCE(d.NET, 0) AS BM_AMOUNT, COALESCE(p.PAID, 0) AS PAYDTL_CHQAMT, COALESCE(p.PAID_DT, m.BM_DT) AS PAY_DT," +
                    " CAST(COALESCE(d.NET, 0) - COALESCE(p.PAID, 0) AS DECIMAL(18,4)) AS DIFF FROM AP_BILLMST m" +
                    " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = m.BM_CO_CODE AND s.CST_CODE = m.BM_SUPP_CODE AND s.CST_TYPE = '2'" +
                    " LEFT JOIN (SELECT BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_NO, SUM(BD_NET_AMT) AS NET FROM AP_BILLDTL GROUP BY BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_NO) d" +
                    " ON d.BD_CO_CODE = m.BM_CO_CODE AND d.BD_SITE_CODE = m.BM_SITE_CODE AND d.BD_YEAR = m.BM_YEAR AND d.BD_NO = m.BM_NO" +
                    " LEFT JOIN (SELECT PAYDTL_PD_CO_CODE, PAYDTL_PD_SITE_CODE, PAYDTL_PD_YEAR, PAYDTL_PD_NO, SUM(PAYDTL_SETOFFAMT) AS PAID, MAX(PAY_DT) AS PAID_DT" +
                    " FROM AP_PAYMENTDTL JOIN AP_PAYMENTMST ON PAY_COCODE = PAYDTL_CO_CODE AND PAY_SITECODE = PAYDTL_SITE_CODE AND PAY_YEAR = PAYDTL_YEAR AND PAY_NO = PAYDTL_NO" +
                    " GROUP BY PAYDTL_PD_CO_CODE, PAYDTL_PD_SITE_CODE, PAYDTL_PD_YEAR, PAYDTL_PD_NO) p" +
                    " ON p.PAYDTL_PD_CO_CODE = m.BM_CO_CODE AND p.PAYDTL_PD_SITE_CODE = m.BM_SITE_CODE AND p.PAYDTL_PD_YEAR = m.BM_YEAR AND p.PAYDTL_PD_NO = m.BM_NO" +
                    " WHERE m.BM_CO_CODE = @0 AND m.BM_SITE_CODE = @1 AND m.BM_YEAR = @2" +
                    " AND CAST(COALESCE(m.BM_VER_TAG, '0') AS UNSIGNED) BETWEEN @3 AND @4 AND CAST(COALESCE(m.BM_PST_TAG, '0') AS UNSIGNED) BETWEEN @5 AND @6" +
                    (dateFrom.HasValue ? " AND m.BM_DT >= @7" : "") + (dateTo.HasValue ? " AND m.BM_DT < @8" : "") + " ORDER BY m.BM_DT, m.BM_NO",
                    companyCode, siteCode, year, Convert.ToInt32(frVerified), Convert.ToInt32(toVerified), Convert.ToInt32(frPosted), Convert.ToInt32(toPosted),
                    dateFrom.HasValue ? dateFrom.Value.Date : DateTime.MinValue, dateTo.HasValue ? dateTo.Value.Date.AddDays(1) : DateTime.MinValue);
                ds.Tables[0].TableName = "Bill";
                foreach (DataColumn column in ds.Tables[0].Columns) column.ReadOnly = false;
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The bill's net amount less what payments have settled of it.
        /// </summary>
        public decimal GetOpenBalance(string companyCode, string siteCode, string year, int period, string billNo)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT COALESCE((SELECT SUM(BD_NET_AMT) FROM AP_BILLDTL WHERE BD_CO_CODE = @0 AND BD_SITE_CODE = @1 AND BD_YEAR = @2 AND BD_NO = @4), 0)" +
                    " - COALESCE((SELECT SUM(PAYDTL_SETOFFAMT) FROM AP_PAYMENTDTL WHERE PAYDTL_PD_CO_CODE = @0 AND PAYDTL_PD_SITE_CODE = @1 AND PAYDTL_PD_YEAR = @2" +
                    " AND PAYDTL_PD_PERIOD = @3 AND PAYDTL_PD_NO = @4), 0)", companyCode, siteCode, year, period, billNo);
                return Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The distinct verification levels of the program in the document setup of the company.
        /// </summary>
        public DataSet GetVerifyLevels(string companyCode, int programId)
        {
            try
            {
                return SchemaSql.Select("SELECT DISTINCT DSV_VERLVL FROM PKG_DOCSETUP_VER WHERE DSV_CO_CODE = @0 AND DSV_PRGID = @1 ORDER BY DSV_VERLVL", companyCode, programId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region Bill entry

        private const string BillRows = "SELECT m.*, d.*, d.BD_SUPDELVR_DT AS BM_SUPPDELVR_DT, s.CST_TITLE, COALESCE(t.GROSS, 0) AS BD_GROSS_SUM, COALESCE(t.STAX, 0) AS BD_SALESTAX_SUM," +
            " (SELECT PROD_DESC FROM AP_PRODUCT WHERE PROD_CO_CODE = m.BM_CO_CODE AND PROD_CODE = d.BD_PRD_CODE LIMIT 1) AS PROD_DESC," +
            " (SELECT CA_TITLE FROM GL_CHARTOFACC WHERE CA_CO_CODE = m.BM_CO_CODE AND CA_ACC_CODE = d.BD_DEBIT_ACC LIMIT 1) AS BD_DEBIT_TITLE," +
            " (SELECT CA_TITLE FROM GL_CHARTOFACC WHERE CA_CO_CODE = m.BM_CO_CODE AND CA_ACC_CODE = d.BD_STSP_ACC LIMIT 1) AS BD_STSP_TITLE," +
            " (SELECT CA_TITLE FROM GL_CHARTOFACC WHERE CA_CO_CODE = m.BM_CO_CODE AND CA_ACC_CODE = d.BD_PRT_STSP_ACC LIMIT 1) AS BD_PRT_STSP_TITLE," +
            " (SELECT CC_DESC FROM GL_COSTCNTR WHERE CC_CO_CODE = m.BM_CO_CODE AND CC_COSTCNTR_CODE = d.BD_COSTCNTR_CODE LIMIT 1) AS BD_COSTCNTR_TITLE," +
            " (SELECT PS_PARTY_DESC FROM GL_PARTYSTP WHERE PS_CO_CODE = m.BM_CO_CODE AND PS_PARTY_CODE = d.BD_PARTY_CODE LIMIT 1) AS BD_PARTY_TITLE," +
            " (SELECT AN1_DESC FROM GL_ANALYSIS1 WHERE AN1_CO_CODE = m.BM_CO_CODE AND AN1_CODE = m.BM_SUPPANALYSIS1 LIMIT 1) AS AN1_DESC," +
            " (SELECT AN2_DESC FROM GL_ANALYSIS2 WHERE AN2_CO_CODE = m.BM_CO_CODE AND AN2_CODE = m.BM_SUPPANALYSIS2 LIMIT 1) AS AN2_DESC," +
            " (SELECT AN3_DESC FROM GL_ANALYSIS3 WHERE AN3_CO_CODE = m.BM_CO_CODE AND AN3_CODE = m.BM_SUPPANALYSIS3 LIMIT 1) AS AN3_DESC," +
            " (SELECT AN4_DESC FROM GL_ANALYSIS4 WHERE AN4_CO_CODE = m.BM_CO_CODE AND AN4_CODE = m.BM_SUPPANALYSIS4 LIMIT 1) AS AN4_DESC," +
            " (SELECT AN5_DESC FROM GL_ANALYSIS5 WHERE AN5_CO_CODE = m.BM_CO_CODE AND AN5_CODE = m.BM_SUPPANALYSIS5 LIMIT 1) AS AN5_DESC," +
            " NULL AS BD_PRT_TYPE, NULL AS BD_PRT_STSP_PERC FROM AP_BILLMST m" +
            " LEFT JOIN AP_BILLDTL d ON d.BD_CO_CODE = m.BM_CO_CODE AND d.BD_SITE_CODE = m.BM_SITE_CODE AND d.BD_YEAR = m.BM_YEAR AND d.BD_PERIOD = m.BM_PERIOD AND d.BD_NO = m.BM_NO" +
            " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = m.BM_CO_CODE AND s.CST_CODE = m.BM_SUPP_CODE" +
            " LEFT JOIN (SELECT BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_PERIOD, BD_NO, SUM(BD_GROSS_AMT) AS GROSS, SUM(BD_SALESTAX_AMT) AS STAX FROM AP_BILLDTL" +
            " GROUP BY BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_PERIOD, BD_NO) t" +
            " ON t.BD_CO_CODE = m.BM_CO_CODE AND t.BD_SITE_CODE = m.BM_SITE_CODE AND t.BD_YEAR = m.BM_YEAR AND t.BD_PERIOD = m.BM_PERIOD AND t.BD_NO = m.BM_NO";

        /// <summary>
        /// The bills of the period whose number starts with the filter (and of the document type
        /// when one is given), one row each with its lines' gross and sales tax totals in
        /// BD_GROSS_AMT and BD_SALESTAX_AMT, numbered in RowNumber.
        /// </summary>
        public DataSet GetBills(string billNo, string companyCode, string siteCode, string year, decimal period, string docType)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT m.*, COALESCE(t.GROSS, 0) AS BD_GROSS_AMT, COALESCE(t.STAX, 0) AS BD_SALESTAX_AMT FROM AP_BILLMST m" +
                    " LEFT JOIN (SELECT BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_PERIOD, BD_NO, SUM(BD_GROSS_AMT) AS GROSS, SUM(BD_SALESTAX_AMT) AS STAX FROM AP_BILLDTL" +
                    " GROUP BY BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_PERIOD, BD_NO) t" +
                    " ON t.BD_CO_CODE = m.BM_CO_CODE AND t.BD_SITE_CODE = m.BM_SITE_CODE AND t.BD_YEAR = m.BM_YEAR AND t.BD_PERIOD = m.BM_PERIOD AND t.BD_NO = m.BM_NO" +
                    " WHERE m.BM_CO_CODE = @0 AND m.BM_SITE_CODE = @1 AND m.BM_YEAR = @2 AND m.BM_PERIOD = @3 AND m.BM_NO LIKE CONCAT(@4, '%')" +
                    (docType != null ? " AND m.BM_DOCTYPE = @5" : "") + " ORDER BY m.BM_NO", companyCode, siteCode, year, period, billNo ?? "", docType ?? "");
                ds.Tables[0].TableName = "AP_BILLMST";
                ds.Tables[0].Columns.Add("RowNumber", typeof(int));
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++) ds.Tables[0].Rows[i]["RowNumber"] = i + 1;
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The bill with each of its lines (table "GL_VOUCHERMASTER").
        /// </summary>
        public DataSet GetBillLines(string companyCode, string siteCode, string year, decimal period, string billNo)
        {
            try
            {
                DataSet ds = SchemaSql.Select(BillRows + " WHERE m.BM_CO_CODE = @0 AND m.BM_SITE_CODE = @1 AND m.BM_YEAR = @2 AND m.BM_PERIOD = @3 AND m.BM_NO = @4 ORDER BY d.BD_TRANSNO",
                    companyCode, siteCode, year, period, billNo);
                ds.Tables[0].TableName = "GL_VOUCHERMASTER";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The lines of the GL voucher (table "GL_VOUCHER").
        /// </summary>
        public DataSet GetVoucherLines(string companyCode, string siteCode, string year, decimal period, string voucherNo, string voucherType)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT d.*, a.CA_TITLE, d.VD_VCHR_TYPE AS BM_VCHR_TYPE, d.VD_VCHR_NO AS BM_VCHR_NO," +
                    " (SELECT CC_DESC FROM GL_COSTCNTR WHERE CC_CO_CODE = d.VD_CO_CODE AND CC_COSTCNTR_CODE = d.VD_COSTCNTR_CODE LIMIT 1) AS CC_DESC," +
                    " (SELECT AN1_DESC FROM GL_ANALYSIS1 WHERE AN1_CO_CODE = d.VD_CO_CODE AND AN1_CODE = d.VD_ANALYSIS1 LIMIT 1) AS AN1_DESC," +
                    " (SELECT AN2_DESC FROM GL_ANALYSIS2 WHERE AN2_CO_CODE = d.VD_CO_CODE AND AN2_CODE = d.VD_ANALYSIS2 LIMIT 1) AS AN2_DESC," +
                    " (SELECT AN3_DESC FROM GL_ANALYSIS3 WHERE AN3_CO_CODE = d.VD_CO_CODE AND AN3_CODE = d.VD_ANALYSIS3 LIMIT 1) AS AN3_DESC," +
                    " (SELECT AN4_DESC FROM GL_ANALYSIS4 WHERE AN4_CO_CODE = d.VD_CO_CODE AND AN4_CODE = d.VD_ANALYSIS4 LIMIT 1) AS AN4_DESC," +
                    " (SELECT AN5_DESC FROM GL_ANALYSIS5 WHERE AN5_CO_CODE = d.VD_CO_CODE AND AN5_CODE = d.VD_ANALYSIS5 LIMIT 1) AS AN5_DESC," +
                    " (SELECT PS_PARTY_DESC FROM GL_PARTYSTP WHERE PS_CO_CODE = d.VD_CO_CODE AND PS_PARTY_CODE = d.VD_PARTY_CODE LIMIT 1) AS PS_PARTY_DESC" +
                    " FROM GL_VCHRDETAIL d LEFT JOIN GL_CHARTOFACC a ON a.CA_CO_CODE = d.VD_CO_CODE AND a.CA_ACC_CODE = d.VD_ACC_CODE" +
                    " WHERE d.VD_CO_CODE = @0 AND d.VD_YEAR = @1 AND d.VD_VCHR_PER = @2 AND d.VD_VCHR_NO = @3 AND d.VD_VCHR_TYPE = @4 ORDER BY d.VD_TRANS_NO",
                    companyCode, year, period, voucherNo, voucherType);
                ds.Tables[0].TableName = "GL_VOUCHER";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs a statement with its values given by position as @0, @1, ... and returns its
        /// result set (its first table named as given).
        /// </summary>
        public DataSet Select(string table, string sql, params object[] values)
        {
            try
            {
                DataSet ds = SchemaSql.Select(sql, values);
                ds.Tables[0].TableName = table;
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs a statement with its values given by position as @0, @1, ... and returns the rows
        /// it changed.
        /// </summary>
        public int Execute(string sql, params object[] values)
        {
            try
            {
                return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(sql, values));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the bill or bill line.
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
        /// Writes the bill over the stored one found by company, site, year, period and number.
        /// </summary>
        public int UpdateBill(object row)
        {
            try
            {
                return SchemaSql.Update(row, new string[] { "BM_CO_CODE", "BM_SITE_CODE", "BM_YEAR", "BM_PERIOD", "BM_NO" });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Customer receipts

        /// <summary>
        /// Writes a receipt row over the stored one found by the key columns, leaving the skipped
        /// columns as stored.
        /// </summary>
        public int Update(object row, string[] keys, params string[] skip)
        {
            try
            {
                return SchemaSql.Update(row, keys, skip);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
