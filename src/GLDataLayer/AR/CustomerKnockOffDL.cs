using System;
using System.Data;
using GLDataLayer.AP;

namespace GLDataLayer.AR
{
    /// <summary>
    /// Data access of the knock-off of receivables: the open invoices and debit vouchers of a
    /// customer (debits), its open receipts and credit vouchers (credits), the amount knocked off
    /// each document, the GL voucher each made and the status of the period. The knock-offs are
    /// kept in PKG_DOC_KNOCKOFF, and the documents listed, by the methods of the payables one
    /// (KnockoffDL), and a document's AMTSETOFF
    /// is, as there, what the knock-off under way has set off of it (none when listed). Each
    /// method rethrows what it catches.
    /// </summary>
    public class CustomerKnockOffDL : KnockoffDL
    {
        #region Variables

        // A customer's invoices, each with its net amount and what is left open after what is
        // knocked off it (kept on its first line, the line of TRANS_NO).
        private const string Invoices = "SELECT m.IM_CUST_CODE AS ACC_CODE, 0 AS AMTSETOFF, m.IM_DT AS `DATE`, d.NET AS CR_AMT, IFNULL(m.IM_VCHR_TYPE, '') AS VCHR_TYPE," +
            " m.IM_NO AS VCHR_NO, CAST(IFNULL(m.IM_PERIOD, 0) AS SIGNED) AS VCHR_PER, m.IM_CO_CODE AS CO_CODE, m.IM_YEAR AS `YEAR`, m.IM_SITE_CODE AS SITE_CODE," +
            " d.NET - d.SETOFF AS KNOCKOFF_AMT, IFNULL(m.IM_COSTCNTR_CODE, '') AS CC_CODE, IFNULL(m.IM_NARR, '') AS `DESC`, 'Invoice' AS DOCTYPE, IFNULL(m.IM_VER_TAG, '0') AS VERIFIED," +
            " IFNULL(m.IM_PST_TAG, '0') AS POST_TAG, d.TRANS_NO, IFNULL(m.IM_DOCTYPE, '') AS DOCTYPE_CODE, '0' AS TAX_CHALLAN_REC, d.EXCL AS EXCL_TAX_AMT, d.STAX AS SALES_TAX_AMT," +
            " IFNULL(m.IM_CUSTORD_REF, '') AS SUPP_INV, m.IM_NO AS SUP_DOCNO, COALESCE(NULLIF(m.IM_CURR_CODE, ''), @1) AS CURR FROM ACR_INVMST m" +
            " JOIN (SELECT ID_CO_CODE, ID_YEAR, ID_NO, SUM(IFNULL(ID_NETAMT, 0)) AS NET, SUM(IFNULL(ID_SETOFF_AMT, 0)) AS SETOFF, CAST(MIN(ID_TRANSNO) AS SIGNED) AS TRANS_NO," +
            " SUM(IFNULL(ID_VAL_EXCLUD_STAX, 0)) AS EXCL, SUM(IFNULL(ID_SALESTAX_AMT, 0)) AS STAX FROM ACR_INVDTL GROUP BY ID_CO_CODE, ID_YEAR, ID_NO) d" +
            " ON d.ID_CO_CODE = m.IM_CO_CODE AND d.ID_YEAR = m.IM_YEAR AND d.ID_NO = m.IM_NO WHERE m.IM_CO_CODE = @0 AND m.IM_SITE_CODE = @2 AND m.IM_CUST_CODE = @3";

        // A customer's receipts, each with its amount (the sum of its lines, the tax deducted
        // included; its total when it has none) and what is left open after what is knocked off it.
        private const string Receipts = "SELECT r.RM_CUST_CODE AS ACC_CODE, 0 AS AMTSETOFF, r.RM_DT AS `DATE`, r.AMT AS CR_AMT," +
            " IFNULL(r.RM_VCHR_TYPE, '') AS VCHR_TYPE, r.RM_NO AS VCHR_NO, CAST(IFNULL(r.RM_PERIOD, 0) AS SIGNED) AS VCHR_PER, r.RM_CO_CODE AS CO_CODE, r.RM_YEAR AS `YEAR`," +
            " r.RM_SITE_CODE AS SITE_CODE, r.AMT - IFNULL(r.RM_SETOFF_AMT, 0) AS KNOCKOFF_AMT, IFNULL(r.RM_COSTCNTR_CODE, '') AS CC_CODE, IFNULL(r.RM_NARR, '') AS `DESC`," +
            " 'Receipt' AS DOCTYPE, IFNULL(r.RM_VER_TAG, '0') AS VERIFIED, IFNULL(r.RM_PST_TAG, '0') AS POST_TAG, 1 AS TRANS_NO, IFNULL(r.RM_DOCTYPE, '') AS DOCTYPE_CODE," +
            " '0' AS TAX_CHALLAN_REC, 0 AS EXCL_TAX_AMT, 0 AS SALES_TAX_AMT, '' AS SUPP_INV, r.RM_NO AS SUP_DOCNO, COALESCE(NULLIF(r.RM_CURR_CODE, ''), @1) AS CURR" +
            " FROM (SELECT x.*, COALESCE((SELECT SUM(y.RD_AMT) FROM AR_RECEIPTDTL y WHERE y.RD_CO_CODE = x.RM_CO_CODE AND y.RD_YEAR = x.RM_YEAR AND y.RD_NO = x.RM_NO)," +
            " x.RM_TOTAL_AMT, 0) AS AMT FROM AR_RECEIPTMST x WHERE x.RM_CO_CODE = @0 AND x.RM_SITE_CODE = @2 AND x.RM_CUST_CODE = @3) r";

        // A customer's debit ("1") or credit ("2") vouchers, each with its amount (the sum of its
        // lines when the voucher keeps none) and what is left open after what is knocked off it.
        private const string Notes = "SELECT n.DNM_CUST_CODE, 0, n.DNM_DT, n.AMT, IFNULL(n.DNM_VCHR_TYPE, ''), n.DNM_NO, CAST(IFNULL(n.DNM_PERIOD, 0) AS SIGNED)," +
            " n.DNM_CO_CODE, n.DNM_YEAR, n.DNM_SITE_CODE, n.AMT - IFNULL(n.DNM_SETOFF_AMT, 0), IFNULL(n.DNM_CC_CODE, ''), IFNULL(n.DNM_DESC, ''), {1}, IFNULL(n.DNM_VER_TAG, '0')," +
            " IFNULL(n.DNM_PST_TAG, '0'), 1, IFNULL(n.DNM_DOCTYPE, ''), '0', 0, 0, IFNULL(n.DNM_REF, ''), n.DNM_NO, COALESCE(NULLIF(n.DNM_CURR_CODE, ''), @1)" +
            " FROM (SELECT x.*, COALESCE(x.DNM_AMOUNT, (SELECT SUM(COALESCE(y.DND_NET_AMT, y.DND_GROSSAMT)) FROM AR_DRCRNOTE_DTL y WHERE y.DND_CO_CODE = x.DNM_CO_CODE" +
            " AND y.DND_YEAR = x.DNM_YEAR AND y.DND_NO = x.DNM_NO), 0) AS AMT FROM AR_DRCRNOTE_MST x WHERE x.DNM_CO_CODE = @0 AND x.DNM_SITE_CODE = @2 AND x.DNM_CUST_CODE = @3" +
            " AND x.DNM_TYPE = {0}) n";

        #endregion

        #region Methods

        /// <summary>
        /// Adds the amount to what is knocked off the document (an invoice, on its line transNo; a
        /// receipt; a debit or credit voucher); returns the rows updated.
        /// </summary>
        public int SetOff(string docType, string companyCode, string siteCode, string year, string documentNo, int transNo, decimal amountSetOff)
        {
            try
            {
                string sql;
                if (docType == "Invoice")
                    sql = "UPDATE ACR_INVDTL SET ID_SETOFF_AMT = IFNULL(ID_SETOFF_AMT, 0) + @0 WHERE ID_CO_CODE = @1 AND ID_YEAR = @3 AND ID_NO = @4 AND ID_TRANSNO = @5";
                else if (docType == "Receipt")
                    sql = "UPDATE AR_RECEIPTMST SET RM_SETOFF_AMT = IFNULL(RM_SETOFF_AMT, 0) + @0 WHERE RM_CO_CODE = @1 AND RM_SITE_CODE = @2 AND RM_YEAR = @3 AND RM_NO = @4";
                else
                    sql = "UPDATE AR_DRCRNOTE_MST SET DNM_SETOFF_AMT = IFNULL(DNM_SETOFF_AMT, 0) + @0 WHERE DNM_CO_CODE = @1 AND DNM_SITE_CODE = @2 AND DNM_YEAR = @3 AND DNM_NO = @4 AND DNM_TYPE = @6";
                return SchemaSql.Execute(sql, amountSetOff, companyCode, siteCode, year, documentNo, transNo, docType == "Debit Voucher" ? "1" : "2");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the amount of the unposted knock-off off what is knocked off its source document
        /// (source true) or its target document. The keys are those of KnockoffDL followed by the
        /// line numbers of the source and target and the match's amount. Returns the documents
        /// updated.
        /// </summary>
        public int RestoreSetOff(object[] keys, bool source)
        {
            try
            {
                string amount = "@9";
                string doc = source ? "@1" : "@4", no = source ? "@2" : "@5", year = source ? "@3" : "@6", line = source ? "@7" : "@8";
                int result = SchemaSql.Execute("UPDATE ACR_INVDTL SET ID_SETOFF_AMT = IFNULL(ID_SETOFF_AMT, 0) - " + amount + " WHERE " + doc + " = 'Invoice' AND ID_CO_CODE = @0" +
                    " AND ID_NO = " + no + " AND ID_YEAR = " + year + " AND ID_TRANSNO = " + line, keys);
                result += SchemaSql.Execute("UPDATE AR_RECEIPTMST SET RM_SETOFF_AMT = IFNULL(RM_SETOFF_AMT, 0) - " + amount + " WHERE " + doc + " = 'Receipt' AND RM_CO_CODE = @0" +
                    " AND RM_NO = " + no + " AND RM_YEAR = " + year, keys);
                result += SchemaSql.Execute("UPDATE AR_DRCRNOTE_MST SET DNM_SETOFF_AMT = IFNULL(DNM_SETOFF_AMT, 0) - " + amount + " WHERE " + doc + " IN ('Debit Voucher', 'Credit Voucher')" +
                    " AND DNM_TYPE = IF(" + doc + " = 'Debit Voucher', '1', '2') AND DNM_CO_CODE = @0 AND DNM_NO = " + no + " AND DNM_YEAR = " + year, keys);
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes one unposted knock-off of the documents, lines and amount of the match (the keys
        /// of RestoreSetOff); returns the rows deleted.
        /// </summary>
        public int DeleteMatch(object[] keys)
        {
            try
            {
                return Delete(keys);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The GL voucher (VT_VCHR_TYPE, VT_VCHR_NO) the document of that type and number made, as
        /// its voucher track row keeps it under the document's setup number; no row when none.
        /// </summary>
        public DataSet GetVoucher(string companyCode, string year, string documentNo, string docType)
        {
            try
            {
                int setup = docType == "Invoice" ? 206 : docType == "Receipt" ? 181 : docType == "Debit Voucher" ? 202 : 203;
                return SchemaSql.Select("SELECT VT_VCHR_TYPE, VT_VCHR_NO FROM GL_VCHRTRACK WHERE VT_COCODE = @0 AND VT_YEAR = @1 AND VT_DOC_NO = @2 AND VT_DS_DOCNO = @3",
                    companyCode, year, documentNo, setup);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The status of the period of the calendar (ls_PeriodStatus): "0" open, "1" temporarily
        /// closed, "2" permanently closed; "0" when the calendar has no such period.
        /// </summary>
        public DataSet GetPeriodStatus(string companyCode, string siteCode, string year, decimal period)
        {
            try
            {
                return SchemaSql.Select("SELECT COALESCE(MAX(CL_CLOSED), '0') AS ls_PeriodStatus FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_SITE_CODE = @1 AND CL_YEAR = @2 AND CL_PER = @3",
                    companyCode, siteCode, year, period);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of invoices, receipts and debit and credit vouchers of the customer in the
        /// company.
        /// </summary>
        public int CountDocuments(string companyCode, string accCode)
        {
            try
            {
                return Convert.ToInt32(SchemaSql.Select("SELECT (SELECT COUNT(*) FROM ACR_INVMST WHERE IM_CO_CODE = @0 AND IM_CUST_CODE = @1)" +
                    " + (SELECT COUNT(*) FROM AR_RECEIPTMST WHERE RM_CO_CODE = @0 AND RM_CUST_CODE = @1)" +
                    " + (SELECT COUNT(*) FROM AR_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND DNM_CUST_CODE = @1)", companyCode, accCode).Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// The query of the customer's debits (debit true: invoices and debit vouchers) or credits
        /// (receipts and credit vouchers) that GetDocuments lists, in place of the supplier's.
        /// </summary>
        protected override string Documents(bool debit)
        {
            return debit ? Invoices + " UNION ALL " + string.Format(Notes, "'1'", "'Debit Voucher'")
                : Receipts + " UNION ALL " + string.Format(Notes, "'2'", "'Credit Voucher'");
        }

        #endregion
    }
}
