using System;
using System.Data;
using GLDataLayer.AP;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer.AR
{
    /// <summary>
    /// Data access for the sales invoices (ACR_INVMST, ACR_INVDTL), the voucher each makes
    /// (GL_VCHRTRACK, GL_VCHRMASTER, GL_VCHRDETAIL), their numbering (PKG_DOCSETUP,
    /// PKG_DOCSETUP_DTL) and the customer and product rows the invoice reads. The WHERE clauses
    /// come with their values as @0..@n. Each method rethrows what it catches.
    /// </summary>
    public class InvoiceDL
    {
        #region Variables

        /// <summary>
        /// The document number the voucher track keeps for a sales invoice.
        /// </summary>
        private const int InvoiceDocNo = 206;

        private static readonly string[] MasterKeys = { "IM_CO_CODE", "IM_YEAR", "IM_NO" };
        private static readonly string[] DetailKeys = { "ID_CO_CODE", "ID_YEAR", "ID_NO", "ID_TRANSNO" };

        private const string InvoiceKey = " WHERE IM_CO_CODE = @0 AND IM_SITE_CODE = @1 AND IM_YEAR = @2 AND IM_PERIOD = @3 AND IM_NO = @4";
        private const string TrackKey = " WHERE t.VT_COCODE = @0 AND t.VT_SITECODE = @1 AND t.VT_YEAR = @2 AND t.VT_PERIOD = @3 AND t.VT_DOC_NO = @4 AND t.VT_DS_DOCNO = 206";

        #endregion

        #region Lists

        /// <summary>
        /// The invoices (not the opening ones) the clause selects, with their customer's title.
        /// </summary>
        public DataSet GetInvoices(string where, object[] values)
        {
            try
            {
                return Named("ARInvoices", "SELECT m.IM_NO, m.IM_DT, m.IM_CUST_CODE, c.CST_TITLE, m.IM_VCHR_TYPE, m.IM_NARR, m.IM_TOTAL_AMT, IFNULL(m.IM_VER_TAG, '0') AS IM_VER_TAG, " +
                    "IFNULL(m.IM_PST_TAG, '0') AS IM_PST_TAG FROM (SELECT * FROM ACR_INVMST WHERE " + where + ") m" +
                    " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = m.IM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = m.IM_CUST_CODE" +
                    " WHERE IFNULL(m.IM_OPENBAL_TAG, 0) <> 1 ORDER BY m.IM_NO", values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The invoice header the clause selects, with the titles of its customer, cost centre and
        /// party and the customer's account.
        /// </summary>
        public DataSet GetInvoiceMaster(string where, object[] values)
        {
            try
            {
                return Named("ARInvoicesMaster", "SELECT m.*, c.CST_TITLE AS COMP_CUST_DESC, c.CST_LNKCODE AS CUST_LINKCODE, cc.CC_DESC AS COMP_COSTCNTR_DESC, p.PS_PARTY_DESC AS COMP_PARTY_DESC" +
                    " FROM (SELECT * FROM ACR_INVMST WHERE " + where + ") m" +
                    " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = m.IM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = m.IM_CUST_CODE" +
                    " LEFT JOIN GL_COSTCNTR cc ON cc.CC_CO_CODE = m.IM_CO_CODE AND cc.CC_COSTCNTR_CODE = m.IM_COSTCNTR_CODE" +
                    " LEFT JOIN GL_PARTYSTP p ON p.PS_CO_CODE = m.IM_CO_CODE AND p.PS_PARTY_CODE = m.IM_PARTY_CODE", values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The invoice lines the clause selects, in line order, with the titles of their product,
        /// cost centre, party and STSP account.
        /// </summary>
        public DataSet GetInvoiceDetail(string where, object[] values)
        {
            try
            {
                return Named("ARInvoicesDetail", "SELECT d.*, pr.PROD_DESC AS PRD_DESC, d.ID_NETAMT AS COMP_NETAMT, cc.CC_DESC AS COSTCNTR_DESC, p.PS_PARTY_DESC AS PARTY_DESC, a.CA_TITLE AS STSP_ACC_DESC" +
                    " FROM (SELECT * FROM ACR_INVDTL WHERE " + where + ") d" +
                    " LEFT JOIN AP_PRODUCT pr ON pr.PROD_CO_CODE = d.ID_CO_CODE AND pr.PROD_CODE = d.ID_PRD_CODE" +
                    " LEFT JOIN GL_COSTCNTR cc ON cc.CC_CO_CODE = d.ID_CO_CODE AND cc.CC_COSTCNTR_CODE = d.ID_COSTCNTR_CODE" +
                    " LEFT JOIN GL_PARTYSTP p ON p.PS_CO_CODE = d.ID_CO_CODE AND p.PS_PARTY_CODE = d.ID_PARTY_CODE" +
                    " LEFT JOIN GL_CHARTOFACC a ON a.CA_CO_CODE = d.ID_CO_CODE AND a.CA_ACC_CODE = d.ID_STSP_ACC ORDER BY d.ID_TRANSNO", values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher header of the invoices the clause (on GL_VCHRTRACK) selects, with its type's
        /// title.
        /// </summary>
        public DataSet GetVouchersMaster(string where, object[] values)
        {
            try
            {
                return Named("ARVoucherMaster", "SELECT v.VM_VCHR_TYPE, v.VM_NO, v.VM_DESC, v.VM_DT, v.VM_PST_TAG, v.VM_VERIFIED, " +
                    "(SELECT y.VT_TITLE FROM GL_VCHRTYPE y WHERE y.VT_CO_CODE = v.VM_CO_CODE AND y.VT_CODE = v.VM_VCHR_TYPE LIMIT 1) AS VT_TITLE" +
                    " FROM (SELECT * FROM GL_VCHRTRACK WHERE " + where + " AND VT_DS_DOCNO = " + InvoiceDocNo + ") t" +
                    " INNER JOIN GL_VCHRMASTER v ON v.VM_CO_CODE = t.VT_COCODE AND v.VM_YEAR = t.VT_YEAR AND v.VM_PER = t.VT_PERIOD AND v.VM_VCHR_TYPE = t.VT_VCHR_TYPE AND v.VM_NO = t.VT_VCHR_NO", values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher lines of the invoices the clause (on GL_VCHRTRACK) selects, in line order,
        /// with their account's title.
        /// </summary>
        public DataSet GetVouchersDetail(string where, object[] values)
        {
            try
            {
                return Named("ARVouchersDetail", "SELECT d.VD_TRANS_NO, d.VD_ACC_CODE, a.CA_TITLE, d.VD_DESC, d.VD_DR_AMT, d.VD_CR_AMT" +
                    " FROM (SELECT * FROM GL_VCHRTRACK WHERE " + where + " AND VT_DS_DOCNO = " + InvoiceDocNo + ") t" +
                    " INNER JOIN GL_VCHRDETAIL d ON d.VD_CO_CODE = t.VT_COCODE AND d.VD_YEAR = t.VT_YEAR AND d.VD_VCHR_PER = t.VT_PERIOD AND d.VD_VCHR_TYPE = t.VT_VCHR_TYPE AND d.VD_VCHR_NO = t.VT_VCHR_NO" +
                    " LEFT JOIN GL_CHARTOFACC a ON a.CA_CO_CODE = d.VD_CO_CODE AND a.CA_ACC_CODE = d.VD_ACC_CODE ORDER BY d.VD_TRANS_NO", values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The number of invoice lines the clause selects.
        /// </summary>
        public int CountDetails(string where, object[] values)
        {
            try
            {
                return Convert.ToInt32(SchemaSql.Select("SELECT COUNT(*) FROM ACR_INVDTL WHERE " + where, values).Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The highest number the invoices the clause selects end in (0 when there are none).
        /// </summary>
        public int GetMaxNo(string where, object[] values)
        {
            try
            {
                return Convert.ToInt32(SchemaSql.Select("SELECT IFNULL(MAX(CAST(REGEXP_SUBSTR(IM_NO, '[0-9]+$') AS UNSIGNED)), 0) FROM ACR_INVMST WHERE " + where, values).Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The numbering (prefix, mask, automatic or not) of the company's document types the
        /// clause selects.
        /// </summary>
        public DataSet GetMaskingDetail(string companyCode, string where, object[] values)
        {
            try
            {
                object[] all = new object[values.Length + 1];
                values.CopyTo(all, 0);
                all[values.Length] = companyCode;
                return Named("MaskingDetail", "SELECT * FROM PKG_DOCSETUP INNER JOIN PKG_DOCSETUP_DTL ON DSD_CO_CODE = DS_CO_CODE AND DSD_DOCID = DS_DOCNO WHERE " + where +
                    " AND DS_CO_CODE = @" + values.Length, all);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The customers the clause selects, with their tax settings.
        /// </summary>
        public DataSet GetCustomers(string where, object[] values)
        {
            try
            {
                return SchemaSql.Select("SELECT * FROM AP_CUSTSUPPLIER WHERE " + where, values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The product with its GL accounts.
        /// </summary>
        public DataSet GetProduct(string companyCode, string productCode)
        {
            try
            {
                return SchemaSql.Select("SELECT * FROM AP_PRODUCT WHERE PROD_CO_CODE = @0 AND PROD_CODE = @1", companyCode, productCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region One invoice

        /// <summary>
        /// The invoice header of the company, site, year, period and number (no row when none).
        /// </summary>
        public DataSet GetMaster(string companyCode, string siteCode, string year, int period, string invoiceNo)
        {
            try
            {
                return SchemaSql.Select("SELECT * FROM ACR_INVMST" + InvoiceKey, companyCode, siteCode, year, period, invoiceNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An invoice of the company and year with the number, in any period.
        /// </summary>
        public DataSet GetByNo(string companyCode, string year, string invoiceNo)
        {
            try
            {
                return SchemaSql.Select("SELECT IM_NO FROM ACR_INVMST WHERE IM_CO_CODE = @0 AND IM_YEAR = @1 AND IM_NO = @2", companyCode, year, invoiceNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The line of the invoice with the line number (no row when none).
        /// </summary>
        public DataSet GetDetail(string companyCode, string siteCode, string year, int period, string invoiceNo, decimal transNo)
        {
            try
            {
                return SchemaSql.Select("SELECT ID_NO FROM ACR_INVDTL WHERE ID_CO_CODE = @0 AND ID_SITE_CODE = @1 AND ID_YEAR = @2 AND ID_PERIOD = @3 AND ID_NO = @4 AND ID_TRANSNO = @5",
                    companyCode, siteCode, year, period, invoiceNo, transNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The amount of the invoice's lines already set off against receipts.
        /// </summary>
        public decimal GetSetOffAmount(string companyCode, string siteCode, string year, int period, string invoiceNo)
        {
            try
            {
                return Convert.ToDecimal(SchemaSql.Select("SELECT IFNULL(SUM(ID_SETOFF_AMT), 0) FROM ACR_INVDTL WHERE ID_CO_CODE = @0 AND ID_SITE_CODE = @1 AND ID_YEAR = @2 AND ID_PERIOD = @3 AND ID_NO = @4",
                    companyCode, siteCode, year, period, invoiceNo).Tables[0].Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher the invoice made, with its posted tag (no row when none).
        /// </summary>
        public DataSet GetVoucher(string companyCode, string siteCode, string year, int period, string invoiceNo)
        {
            try
            {
                return SchemaSql.Select("SELECT t.VT_VCHR_NO, t.VT_VCHR_TYPE, v.VM_PST_TAG FROM GL_VCHRTRACK t LEFT JOIN GL_VCHRMASTER v ON v.VM_CO_CODE = t.VT_COCODE AND v.VM_YEAR = t.VT_YEAR" +
                    " AND v.VM_PER = t.VT_PERIOD AND v.VM_VCHR_TYPE = t.VT_VCHR_TYPE AND v.VM_NO = t.VT_VCHR_NO" + TrackKey, companyCode, siteCode, year, period, invoiceNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Changes

        /// <summary>
        /// Inserts the invoice header; returns the rows inserted.
        /// </summary>
        public int InsertMaster(ACR_INVMST row)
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
        /// Writes the invoice header found by company, year and number; returns the rows matched.
        /// </summary>
        public int UpdateMaster(ACR_INVMST row)
        {
            try
            {
                return SchemaSql.Update(row, MasterKeys);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the invoice line; returns the rows inserted.
        /// </summary>
        public int InsertDetail(ACR_INVDTL row)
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
        /// Writes the invoice line found by company, year, number and line number; returns the
        /// rows matched.
        /// </summary>
        public int UpdateDetail(ACR_INVDTL row)
        {
            try
            {
                return SchemaSql.Update(row, DetailKeys);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts the voucher track row linking an invoice to its voucher; returns the rows
        /// inserted.
        /// </summary>
        public int InsertTrack(GL_VCHRTRACK row)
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
        /// Deletes the invoice header; returns the rows deleted.
        /// </summary>
        public int DeleteMaster(string companyCode, string siteCode, string year, int period, string invoiceNo)
        {
            try
            {
                return SchemaSql.Execute("DELETE FROM ACR_INVMST" + InvoiceKey, companyCode, siteCode, year, period, invoiceNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes the invoice's lines, or only the one with the line number when it is given;
        /// returns the rows deleted.
        /// </summary>
        public int DeleteDetail(string companyCode, string siteCode, string year, int period, string invoiceNo, decimal? transNo)
        {
            try
            {
                return SchemaSql.Execute("DELETE FROM ACR_INVDTL WHERE ID_CO_CODE = @0 AND ID_SITE_CODE = @1 AND ID_YEAR = @2 AND ID_PERIOD = @3 AND ID_NO = @4 AND (@5 IS NULL OR ID_TRANSNO = @5)",
                    companyCode, siteCode, year, period, invoiceNo, transNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the invoice's verified or posted tag; returns the rows matched.
        /// </summary>
        public int SetTag(string column, string value, string companyCode, string siteCode, string year, int period, string invoiceNo)
        {
            try
            {
                return SchemaSql.Execute("UPDATE ACR_INVMST SET " + (column == "IM_PST_TAG" ? "IM_PST_TAG" : "IM_VER_TAG") + " = @5" + InvoiceKey,
                    companyCode, siteCode, year, period, invoiceNo, value);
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
        private static DataSet Named(string tableName, string sql, object[] values)
        {
            DataSet ds = SchemaSql.Select(sql, values);
            ds.Tables[0].TableName = tableName;
            return ds;
        }

        #endregion
    }
}
