using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the knock-off of payables: the open payments and debit vouchers of a
    /// supplier (debits), its open bills (credits), the amount knocked off each document and the
    /// knock-offs kept in PKG_DOC_KNOCKOFF. A document's AMTSETOFF is what the knock-off under
    /// way has set off of it (none when listed): the page adds each match's amount to it and
    /// keeps that amount as the match's TK_AMOUNT. Each method rethrows what it catches.
    /// </summary>
    public class KnockoffDL
    {
        #region Variables

        // A supplier's payments (gross of the tax withheld, less what they settled of bills) and
        // debit vouchers, each with what is left open after what is knocked off it.
        private const string Debits = "SELECT p.PAY_SUPPCODE AS ACC_CODE, 0 AS AMTSETOFF, p.PAY_DT AS `DATE`, d.AMT AS CR_AMT," +
            " IFNULL(p.PAY_VCHRTYPE, '') AS VCHR_TYPE, p.PAY_NO AS VCHR_NO, IFNULL(p.PAY_PERIOD, 0) AS VCHR_PER, p.PAY_COCODE AS CO_CODE, p.PAY_YEAR AS `YEAR`," +
            " p.PAY_SITECODE AS SITE_CODE, d.AMT - d.SETOFF - IFNULL(p.PAY_AMT_SETOFF, 0) AS KNOCKOFF_AMT, '' AS CC_CODE, IFNULL(p.PAY_NARRATION, '') AS `DESC`," +
            " 'Payment' AS DOCTYPE, IFNULL(p.PAY_VERIFIED, '0') AS VERIFIED, IFNULL(p.PAY_POSTED, '0') AS POST_TAG, 1 AS TRANS_NO, IFNULL(p.PAY_TYPE, '') AS DOCTYPE_CODE," +
            " '0' AS TAX_CHALLAN_REC, 0 AS EXCL_TAX_AMT, 0 AS SALES_TAX_AMT, '' AS SUPP_INV, p.PAY_NO AS SUP_DOCNO, COALESCE(NULLIF(p.PAY_CURRENCY, ''), @1) AS CURR" +
            " FROM AP_PAYMENTMST p JOIN (SELECT PAYDTL_CO_CODE, PAYDTL_SITE_CODE, PAYDTL_YEAR, PAYDTL_NO, SUM(PAYDTL_CHQAMT) AS AMT, SUM(IFNULL(PAYDTL_SETOFFAMT, 0)) AS SETOFF" +
            " FROM AP_PAYMENTDTL GROUP BY PAYDTL_CO_CODE, PAYDTL_SITE_CODE, PAYDTL_YEAR, PAYDTL_NO) d" +
            " ON d.PAYDTL_CO_CODE = p.PAY_COCODE AND d.PAYDTL_SITE_CODE = p.PAY_SITECODE AND d.PAYDTL_YEAR = p.PAY_YEAR AND d.PAYDTL_NO = p.PAY_NO" +
            " WHERE p.PAY_COCODE = @0 AND p.PAY_SITECODE = @2 AND p.PAY_SUPPCODE = @3" +
            " UNION ALL SELECT n.DNM_CUST_CODE, 0, n.DNM_DT, n.DNM_AMOUNT, IFNULL(n.DNM_VCHR_TYPE, ''), n.DNM_NO, IFNULL(n.DNM_PERIOD, 0), n.DNM_CO_CODE," +
            " n.DNM_YEAR, n.DNM_SITE_CODE, n.DNM_AMOUNT - IFNULL(n.DNM_SETOFF_AMT, 0), IFNULL(n.DNM_CC_CODE, ''), IFNULL(n.DNM_DESC, ''), 'Debit Voucher', IFNULL(n.DNM_VER_TAG, '0')," +
            " IFNULL(n.DNM_PST_TAG, '0'), 1, IFNULL(n.DNM_DOCTYPE, ''), '0', 0, 0, IFNULL(n.DNM_REF, ''), n.DNM_NO, COALESCE(NULLIF(n.DNM_CURR_CODE, ''), @1)" +
            " FROM AP_DRCRNOTE_MST n WHERE n.DNM_CO_CODE = @0 AND n.DNM_SITE_CODE = @2 AND n.DNM_CUST_CODE = @3 AND n.DNM_TYPE = '1'";

        // A supplier's bills, net of what payments settled of them, each with what is left open
        // after what is knocked off it.
        private const string Credits = "SELECT m.BM_SUPP_CODE AS ACC_CODE, 0 AS AMTSETOFF, m.BM_DT AS `DATE`, d.NET AS CR_AMT," +
            " IFNULL(m.BM_VCHR_TYPE, '') AS VCHR_TYPE, m.BM_NO AS VCHR_NO, IFNULL(m.BM_PERIOD, 0) AS VCHR_PER, m.BM_CO_CODE AS CO_CODE, m.BM_YEAR AS `YEAR`," +
            " m.BM_SITE_CODE AS SITE_CODE, d.NET - IFNULL(p.PAID, 0) - IFNULL(m.BM_AMT_SETOFF, 0) AS KNOCKOFF_AMT, IFNULL(m.BM_COSTCNTR_CODE, '') AS CC_CODE," +
            " IFNULL(m.BM_NARR, '') AS `DESC`, 'Bill' AS DOCTYPE, IFNULL(m.BM_VER_TAG, '0') AS VERIFIED, IFNULL(m.BM_PST_TAG, '0') AS POST_TAG, 1 AS TRANS_NO," +
            " IFNULL(m.BM_DOCTYPE, '') AS DOCTYPE_CODE, '0' AS TAX_CHALLAN_REC, IFNULL(m.BM_EXCLSIV_TXAMT_PYBL, 0) AS EXCL_TAX_AMT, IFNULL(m.BM_SALES_TAX_PYBLE, 0) AS SALES_TAX_AMT," +
            " IFNULL(m.BM_SUPP_INV, '') AS SUPP_INV, m.BM_NO AS SUP_DOCNO, COALESCE(NULLIF(m.BM_CURR_CODE, ''), @1) AS CURR FROM AP_BILLMST m" +
            " JOIN (SELECT BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_NO, SUM(BD_NET_AMT) AS NET FROM AP_BILLDTL GROUP BY BD_CO_CODE, BD_SITE_CODE, BD_YEAR, BD_NO) d" +
            " ON d.BD_CO_CODE = m.BM_CO_CODE AND d.BD_SITE_CODE = m.BM_SITE_CODE AND d.BD_YEAR = m.BM_YEAR AND d.BD_NO = m.BM_NO" +
            " LEFT JOIN (SELECT PAYDTL_PD_CO_CODE, PAYDTL_PD_SITE_CODE, PAYDTL_PD_YEAR, PAYDTL_PD_NO, SUM(PAYDTL_SETOFFAMT) AS PAID FROM AP_PAYMENTDTL" +
            " GROUP BY PAYDTL_PD_CO_CODE, PAYDTL_PD_SITE_CODE, PAYDTL_PD_YEAR, PAYDTL_PD_NO) p" +
            " ON p.PAYDTL_PD_CO_CODE = m.BM_CO_CODE AND p.PAYDTL_PD_SITE_CODE = m.BM_SITE_CODE AND p.PAYDTL_PD_YEAR = m.BM_YEAR AND p.PAYDTL_PD_NO = m.BM_NO" +
            " WHERE m.BM_CO_CODE = @0 AND m.BM_SITE_CODE = @2 AND m.BM_SUPP_CODE = @3";

        // The keys of a knock-off: its company, source and target documents.
        protected const string Keys = " TK_CO_CODE = @0 AND TK_DOC_TYPE_SRC = @1 AND TK_DOC_NO_SRC = @2 AND TK_YEAR_SRC = @3" +
            " AND TK_DOC_TYPE_TGT = @4 AND TK_DOC_NO_TGT = @5 AND TK_YEAR_TGT = @6 AND TK_PST_TAG = '0'";

        #endregion

        #region Methods

        /// <summary>
        /// The open debits (debit true) or credits of the supplier in the company and site, in the
        /// currency (documents without one are in it), of the cost centres from costCentreFrom to
        /// costCentreTo when both are given, by date and number.
        /// </summary>
        public DataSet GetDocuments(bool debit, string companyCode, string currency, string siteCode, string accCode, string costCentreFrom, string costCentreTo)
        {
            try
            {
                bool range = !string.IsNullOrEmpty(costCentreFrom) && !string.IsNullOrEmpty(costCentreTo);
                return SchemaSql.Select("SELECT * FROM (" + Documents(debit) + ") k WHERE CURR = @1" + (range ? " AND CC_CODE BETWEEN @4 AND @5" : "") +
                    " ORDER BY `DATE`, VCHR_NO", companyCode, currency, siteCode, accCode, costCentreFrom, costCentreTo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the amount to what is knocked off the document (a bill, payment or debit voucher);
        /// returns the rows updated.
        /// </summary>
        public int SetOff(string docType, string companyCode, string siteCode, string year, string documentNo, decimal amountSetOff)
        {
            try
            {
                string sql;
                if (docType == "Bill")
                    sql = "UPDATE AP_BILLMST SET BM_AMT_SETOFF = IFNULL(BM_AMT_SETOFF, 0) + @0 WHERE BM_CO_CODE = @1 AND BM_SITE_CODE = @2 AND BM_YEAR = @3 AND BM_NO = @4";
                else if (docType == "Payment")
                    sql = "UPDATE AP_PAYMENTMST SET PAY_AMT_SETOFF = IFNULL(PAY_AMT_SETOFF, 0) + @0 WHERE PAY_COCODE = @1 AND PAY_SITECODE = @2 AND PAY_YEAR = @3 AND PAY_NO = @4";
                else
                    sql = "UPDATE AP_DRCRNOTE_MST SET DNM_SETOFF_AMT = IFNULL(DNM_SETOFF_AMT, 0) + @0 WHERE DNM_CO_CODE = @1 AND DNM_SITE_CODE = @2 AND DNM_YEAR = @3 AND DNM_NO = @4 AND DNM_TYPE = '1'";
                return SchemaSql.Execute(sql, amountSetOff, companyCode, siteCode, year, documentNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the amount of the unposted knock-off off what is knocked off its source and
        /// target documents. The keys are those of Keys followed by the line numbers of the
        /// source and target and the match's amount. Returns the documents updated.
        /// </summary>
        public int RestoreSetOff(object[] keys)
        {
            try
            {
                int result = 0;
                string amount = "@9";
                foreach (string side in new[] { "SRC", "TGT" })
                {
                    string doc = side == "SRC" ? "@1" : "@4", no = side == "SRC" ? "@2" : "@5", year = side == "SRC" ? "@3" : "@6";
                    result += SchemaSql.Execute("UPDATE AP_BILLMST SET BM_AMT_SETOFF = BM_AMT_SETOFF - IFNULL(" + amount + ", 0) WHERE " + doc + " = 'Bill' AND BM_CO_CODE = @0 AND BM_NO = " + no + " AND BM_YEAR = " + year, keys);
                    result += SchemaSql.Execute("UPDATE AP_PAYMENTMST SET PAY_AMT_SETOFF = PAY_AMT_SETOFF - IFNULL(" + amount + ", 0) WHERE " + doc + " = 'Payment' AND PAY_COCODE = @0 AND PAY_NO = " + no + " AND PAY_YEAR = " + year, keys);
                    result += SchemaSql.Execute("UPDATE AP_DRCRNOTE_MST SET DNM_SETOFF_AMT = DNM_SETOFF_AMT - IFNULL(" + amount + ", 0) WHERE " + doc + " = 'Debit Voucher' AND DNM_CO_CODE = @0 AND DNM_NO = " + no + " AND DNM_YEAR = " + year + " AND DNM_TYPE = '1'", keys);
                }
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
        public int Delete(object[] keys)
        {
            try
            {
                return SchemaSql.Execute("DELETE FROM PKG_DOC_KNOCKOFF WHERE" + Keys + " AND TK_TRANSNO_SRC = @7 AND TK_TRANSNO_TGT = @8 AND TK_AMOUNT = @9 LIMIT 1", keys);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Marks the unposted knock-off posted; returns the rows updated.
        /// </summary>
        public int Post(object[] keys)
        {
            try
            {
                return SchemaSql.Execute("UPDATE PKG_DOC_KNOCKOFF SET TK_PST_TAG = '1' WHERE" + Keys, keys);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The knock-offs of the account in the company, all of them or only those posted
        /// ("1") or not ("0"), each with the calendar period of its source document.
        /// </summary>
        public DataSet GetKnockOffs(string companyCode, string accCode, string posted)
        {
            try
            {
                return SchemaSql.Select("SELECT k.*, c.CL_ST_DT AS gl_calendar_a, c.CL_END_DT AS gl_calendar_b, c.CL_PER, c.CL_SITE_CODE, c.CL_CO_CODE, c.CL_YEAR" +
                    " FROM PKG_DOC_KNOCKOFF k LEFT JOIN GL_CALENDAR c ON c.CL_CO_CODE = k.TK_CO_CODE AND c.CL_SITE_CODE = k.TK_SITECODE_SRC" +
                    " AND c.CL_YEAR = k.TK_YEAR_SRC AND c.CL_PER = k.TK_PERIOD_SRC WHERE k.TK_CO_CODE = @0 AND k.TK_ACC_CODE = @1" +
                    (posted == null ? "" : " AND k.TK_PST_TAG = @2") + " ORDER BY k.TK_DOC_NO_TGT, k.TK_DOC_NO_SRC", companyCode, accCode, posted ?? "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One page of the company's suppliers (or, with type "1", customers) whose code and title
        /// contain the filters (first table) and the number of them (second table); pageSize 0
        /// gives them all.
        /// </summary>
        public DataSet GetSuppliers(string companyCode, int pageIndex, int pageSize, string codeFilter, string titleFilter, string type = "2")
        {
            try
            {
                string where = " FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_TYPE = @5 AND CST_GRPDTL = '2' AND CST_CODE LIKE @1 AND IFNULL(CST_TITLE, '') LIKE @2";
                return SchemaSql.Select("SELECT CST_CODE, CST_CODE_MASK, CST_TITLE, CST_TYPE" + where + " ORDER BY CST_CODE" + (pageSize > 0 ? " LIMIT @3, @4" : "") +
                    "; SELECT COUNT(*)" + where, companyCode, "%" + codeFilter + "%", "%" + titleFilter + "%", pageIndex * pageSize, pageSize, type);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The company's suppliers with a bill, payment or debit voucher in the currency of that
        /// title (documents without a currency are in every one).
        /// </summary>
        public DataSet GetActiveSuppliers(string companyCode, string currencyTitle)
        {
            try
            {
                string currency = " IN (SELECT CR_CODE FROM GL_CURRRATE WHERE CR_TITLE = @1)";
                return SchemaSql.Select("SELECT CST_CODE, CST_CODE_MASK, CST_TITLE, CST_TYPE FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CST_TYPE = '2' AND (" +
                    " CST_CODE IN (SELECT BM_SUPP_CODE FROM AP_BILLMST WHERE BM_CO_CODE = @0 AND (IFNULL(BM_CURR_CODE, '') = '' OR BM_CURR_CODE" + currency + "))" +
                    " OR CST_CODE IN (SELECT PAY_SUPPCODE FROM AP_PAYMENTMST WHERE PAY_COCODE = @0 AND (IFNULL(PAY_CURRENCY, '') = '' OR PAY_CURRENCY" + currency + "))" +
                    " OR CST_CODE IN (SELECT DNM_CUST_CODE FROM AP_DRCRNOTE_MST WHERE DNM_CO_CODE = @0 AND (IFNULL(DNM_CURR_CODE, '') = '' OR DNM_CURR_CODE" + currency + ")))" +
                    " ORDER BY CST_CODE", companyCode, currencyTitle);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// The query of the supplier's debits (debit true) or credits that GetDocuments lists.
        /// </summary>
        protected virtual string Documents(bool debit)
        {
            return debit ? Debits : Credits;
        }

        #endregion
    }
}
