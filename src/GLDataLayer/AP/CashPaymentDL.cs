using System;
using System.Data;
using iSherp_Core.Schema_Classes;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the supplier payments: the payment (AP_PAYMENTMST), its lines
    /// (AP_PAYMENTDTL), the supplier's withholding-tax totals (AP_SUPP_WHT) and the invoice
    /// references of the payment (AP_PAYADVICE).
    /// </summary>
    public class CashPaymentDL
    {
        /// <summary>
        /// Inserts the row (a payment, payment line, withholding total or invoice reference).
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
        /// Writes the payment found by company, site, year, period and number.
        /// </summary>
        public int UpdateMaster(AP_PAYMENTMST row)
        {
            try
            {
                return SchemaSql.Update(row, new string[] { "PAY_COCODE", "PAY_SITECODE", "PAY_YEAR", "PAY_PERIOD", "PAY_NO" }, "PAY_CREATEDBY", "PAY_CREATEDWHEN");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the supplier's withholding-tax total of the year for the tax type.
        /// </summary>
        public int UpdateSupplierWht(decimal? amount, string companyCode, string supplier, string whtType, string year)
        {
            try
            {
                return Execute("UPDATE AP_SUPP_WHT SET ASW_WHT_AMT = @0, ASW_MODIFIEDWHEN = @1 WHERE ASW_CO_CODE = @2 AND ASW_CUST_CODE = @3 AND ASW_WHT_TYPE = @4 AND ASW_YEAR = @5",
                    amount, DateTime.Now, companyCode, supplier, whtType, year);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the invoice reference of the payment found by company, year, number and invoice.
        /// </summary>
        public int UpdateAdvice(AP_PAYADVICE row)
        {
            try
            {
                return SchemaSql.Update(row, new string[] { "PAD_CO_CODE", "PAD_YEAR", "PAD_NO", "PAD_INV_NO" });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The payments of the period whose number starts with the filter (all when it is
        /// empty), each with its bank or cash account's name and its lines' amounts, taxable, withholding and
        /// sales tax amounts, numbered in RowNumber.
        /// </summary>
        public DataSet GetPayments(string payNo, string companyCode, string siteCode, string year, int period)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT m.PAY_VERIFIED, m.PAY_POSTED, m.PAY_NO, m.PAY_DT, m.PAY_SUPPCODE, s.CST_TITLE AS PAY_SUPPTITLE, m.PAY_CHEQUEAMT," +
                    " COALESCE(d.WHT, 0) AS PAYDTL_WHTAMT, COALESCE(d.TXABLE, 0) AS PAYDTL_TXABLEAMT, COALESCE(d.STSP, 0) AS PAYDTL_STSP_AMT, COALESCE(d.CHQ, 0) AS PAYDTL_CHQAMT, b.BNK_NAME, m.PAY_NARRATION, m.PAY_COCODE, m.PAY_SITECODE, m.PAY_YEAR, m.PAY_PERIOD," +
                    " m.PAY_CHQTYPE, m.PAY_TYPE, m.PAY_VCHRTYPE, m.PAY_VCHRNO, m.PAY_CHQNO, m.PAY_STATUS, m.PAY_DOCTYPE FROM AP_PAYMENTMST m" +
                    " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = m.PAY_COCODE AND s.CST_CODE = m.PAY_SUPPCODE AND s.CST_TYPE = '2'" +
                    " LEFT JOIN AP_BANK b ON b.BNK_CO_CODE = m.PAY_COCODE AND b.BNK_CODE = m.PAY_BNKCODE" +
                    " LEFT JOIN (SELECT PAYDTL_CO_CODE, PAYDTL_SITE_CODE, PAYDTL_YEAR, PAYDTL_NO, SUM(PAYDTL_WHTAMT) AS WHT, SUM(PAYDTL_TXABLEAMT) AS TXABLE, SUM(PAYDTL_STSP_AMT) AS STSP, SUM(PAYDTL_CHQAMT) AS CHQ FROM AP_PAYMENTDTL" +
                    " GROUP BY PAYDTL_CO_CODE, PAYDTL_SITE_CODE, PAYDTL_YEAR, PAYDTL_NO) d" +
                    " ON d.PAYDTL_CO_CODE = m.PAY_COCODE AND d.PAYDTL_SITE_CODE = m.PAY_SITECODE AND d.PAYDTL_YEAR = m.PAY_YEAR AND d.PAYDTL_NO = m.PAY_NO" +
                    " WHERE m.PAY_COCODE = @0 AND m.PAY_SITECODE = @1 AND m.PAY_YEAR = @2 AND m.PAY_PERIOD = @3 AND m.PAY_NO LIKE CONCAT(@4, '%') ORDER BY m.PAY_NO",
                    companyCode, siteCode, year, period, payNo ?? "");
                ds.Tables[0].TableName = "AP_PAYMENTMST";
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
        /// The payment with its voucher (table "AP_PAYMENTMST").
        /// </summary>
        public DataSet GetPayment(string companyCode, string year, decimal period, string payNo, string voucherType, string voucherNo)
        {
            try
            {
                DataSet ds = SchemaSql.Select("SELECT * FROM AP_PAYMENTMST WHERE PAY_COCODE = @0 AND PAY_YEAR = @1 AND PAY_PERIOD = @2 AND PAY_NO = @3 AND PAY_VCHRTYPE = @4 AND PAY_VCHRNO = @5",
                    companyCode, year, period, payNo, voucherType, voucherNo);
                ds.Tables[0].TableName = "AP_PAYMENTMST";
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private int Execute(string sql, params object[] values)
        {
            return SqlHelper.ExecuteNonQuery(SqlHelper.GetSqlStringCommand(sql, values));
        }
    }
}
