using System;
using System.Data;

namespace GLDataLayer.AR
{
    /// <summary>
    /// Data access of the customer ledger: the invoices and debit vouchers (debits), the credit
    /// vouchers and receipts (credits) of each customer as ledger lines.
    /// </summary>
    public class CustomerLedgerDL
    {
        /// <summary>
        /// The ledger lines of every company under the names the pages filter by: company, site,
        /// customer with its title and active tag, cost centre, currency, document type, voucher
        /// type, number and date, value excluding tax, sales tax, discount, further tax, tax
        /// withheld, net amount, debit, credit and narration.
        /// </summary>
        public const string Lines =
            "SELECT m.IM_CO_CODE, m.IM_SITE_CODE, m.IM_CUST_CODE, c.CST_TITLE, c.CST_ACTIVE AS Cst_active, m.IM_COSTCNTR_CODE, m.IM_CURR_CODE, 'Invoice' AS DOC_TYPE," +
            " m.IM_VCHR_TYPE AS VCHR_TYPE, m.IM_NO AS DOC_NO, CAST(m.IM_DT AS DATE) AS IM_DT, SUM(d.ID_GROSSAMT) AS VALUE_EX_TAX, SUM(d.ID_SALESTAX_AMT) AS SALES_TAX," +
            " SUM(d.ID_DISC_AMT) AS DISCOUNT, SUM(IFNULL(d.ID_FURTHERTAX_AMT, 0)) AS FURTHER_TAX, SUM(IFNULL(d.ID_WHTAMT, 0)) AS WHT, SUM(d.ID_NETAMT) AS ID_NETAMT," +
            " SUM(d.ID_NETAMT) AS DEBIT, CAST(0 AS DECIMAL(18,4)) AS CREDIT, MAX(COALESCE(m.IM_NARR, d.ID_NARR)) AS NARRATION" +
            " FROM ACR_INVMST m JOIN ACR_INVDTL d ON d.ID_CO_CODE = m.IM_CO_CODE AND d.ID_YEAR = m.IM_YEAR AND d.ID_NO = m.IM_NO" +
            " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = m.IM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = m.IM_CUST_CODE" +
            " GROUP BY m.IM_CO_CODE, m.IM_SITE_CODE, m.IM_CUST_CODE, c.CST_TITLE, c.CST_ACTIVE, m.IM_COSTCNTR_CODE, m.IM_CURR_CODE, m.IM_VCHR_TYPE, m.IM_NO, m.IM_DT" +
            " UNION ALL SELECT n.DNM_CO_CODE, n.DNM_SITE_CODE, n.DNM_CUST_CODE, c.CST_TITLE, c.CST_ACTIVE, n.DNM_CC_CODE, n.DNM_CURR_CODE," +
            " CASE WHEN n.DNM_TYPE = '1' THEN 'Debit Voucher' ELSE 'Credit Voucher' END, n.DNM_VCHR_TYPE, n.DNM_NO, CAST(n.DNM_DT AS DATE), n.AMT, 0, 0, 0, 0, n.AMT," +
            " CASE WHEN n.DNM_TYPE = '1' THEN n.AMT ELSE 0 END, CASE WHEN n.DNM_TYPE = '1' THEN 0 ELSE n.AMT END, n.DNM_DESC" +
            " FROM (SELECT x.*, COALESCE(x.DNM_AMOUNT, (SELECT SUM(COALESCE(y.DND_NET_AMT, y.DND_GROSSAMT)) FROM AR_DRCRNOTE_DTL y WHERE y.DND_CO_CODE = x.DNM_CO_CODE" +
            " AND y.DND_YEAR = x.DNM_YEAR AND y.DND_NO = x.DNM_NO)) AS AMT FROM AR_DRCRNOTE_MST x) n" +
            " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = n.DNM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = n.DNM_CUST_CODE" +
            " UNION ALL SELECT r.RM_CO_CODE, r.RM_SITE_CODE, r.RM_CUST_CODE, c.CST_TITLE, c.CST_ACTIVE, r.RM_COSTCNTR_CODE, r.RM_CURR_CODE, 'Receipt', r.RM_VCHR_TYPE, r.RM_NO," +
            " CAST(r.RM_DT AS DATE), r.RM_TOTAL_AMT, 0, 0, 0, (SELECT IFNULL(SUM(t.RD_TAX_AMT), 0) FROM AR_RECEIPTDTL t WHERE t.RD_CO_CODE = r.RM_CO_CODE AND t.RD_YEAR = r.RM_YEAR" +
            " AND t.RD_NO = r.RM_NO), r.RM_TOTAL_AMT, 0, r.RM_TOTAL_AMT, r.RM_NARR FROM AR_RECEIPTMST r" +
            " LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = r.RM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = r.RM_CUST_CODE";

        /// <summary>
        /// The ledger lines the first filter selects (table 0), each with its customer's opening
        /// balance and the balance after the line; the opening balance of a customer is its debits
        /// less credits of the lines the second filter selects (table "OpeningBalance").
        /// </summary>
        public DataSet GetLedger(string strWhere, object[] arWhere, string strWhere1, object[] arWhere1)
        {
            try
            {
                DataSet ds = GLDataLayer.AP.SchemaSql.Select("SELECT * FROM (" + Lines + ") l WHERE " + strWhere + " ORDER BY IM_CUST_CODE, IM_DT, DOC_NO", arWhere);
                DataSet opening = GLDataLayer.AP.SchemaSql.Select("SELECT IM_CUST_CODE, CST_TITLE, SUM(DEBIT) - SUM(CREDIT) AS OPENING FROM (" + Lines + ") l WHERE " + strWhere1 +
                    " GROUP BY IM_CUST_CODE, CST_TITLE ORDER BY IM_CUST_CODE", arWhere1);
                DataTable lines = ds.Tables[0];
                lines.Columns.Add("OPENING", typeof(decimal));
                lines.Columns.Add("BALANCE", typeof(decimal));
                string customer = null;
                decimal balance = 0;
                foreach (DataRow row in lines.Rows)
                {
                    if (row["IM_CUST_CODE"].ToString() != customer)
                    {
                        customer = row["IM_CUST_CODE"].ToString();
                        DataRow[] found = opening.Tables[0].Select("IM_CUST_CODE = '" + customer.Replace("'", "''") + "'");
                        balance = found.Length > 0 && found[0]["OPENING"] != DBNull.Value ? Convert.ToDecimal(found[0]["OPENING"]) : 0;
                    }
                    row["OPENING"] = balance;
                    balance += Convert.ToDecimal(row["DEBIT"]) - Convert.ToDecimal(row["CREDIT"]);
                    row["BALANCE"] = balance;
                }
                DataTable table = opening.Tables[0].Copy();
                table.TableName = "OpeningBalance";
                ds.Tables.Add(table);
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
