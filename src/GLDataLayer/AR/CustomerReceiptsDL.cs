using System;
using System.Collections.Generic;
using System.Data;

namespace GLDataLayer.AR
{
    /// <summary>
    /// Data access of the receipts reports: the customer receipts (AR_RECEIPTMST) with their
    /// customer and the tax deducted on their lines (AR_RECEIPTDTL).
    /// </summary>
    public class CustomerReceiptsDL
    {
        /// <summary>
        /// The receipts with the user asking as USR_ID, the parameter after the filter's own.
        /// </summary>
        private static string Receipts(int user)
        {
            return "SELECT r.RM_CO_CODE, r.RM_SITE_CODE, r.RM_YEAR, r.RM_NO, r.RM_DT, r.RM_CUST_CODE, c.CST_TITLE, r.RM_CURR_CODE, r.RM_VCHR_TYPE, r.RM_NARR, r.RM_TOTAL_AMT," +
                " (SELECT IFNULL(SUM(t.RD_TAX_AMT), 0) FROM AR_RECEIPTDTL t WHERE t.RD_CO_CODE = r.RM_CO_CODE AND t.RD_YEAR = r.RM_YEAR AND t.RD_NO = r.RM_NO) AS RD_TAX_AMT," +
                " @" + user + " AS USR_ID FROM AR_RECEIPTMST r LEFT JOIN AP_CUSTSUPPLIER c ON c.CST_CO_CODE = r.RM_CO_CODE AND c.CST_TYPE = '1' AND c.CST_CODE = r.RM_CUST_CODE";
        }

        /// <summary>
        /// The receipts the filter selects, in the order given.
        /// </summary>
        public DataSet GetReceipts(string user, string strWhere, object[] arWhere, string order)
        {
            try
            {
                List<object> args = new List<object>(arWhere);
                args.Add(user);
                return GLDataLayer.AP.SchemaSql.Select("SELECT * FROM (" + Receipts(arWhere.Length) + ") r WHERE " + strWhere + " ORDER BY " + order, args.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each customer's receipts the filter selects: their number, amount and tax deducted.
        /// </summary>
        public DataSet GetSummary(string user, string strWhere, object[] arWhere)
        {
            try
            {
                List<object> args = new List<object>(arWhere);
                args.Add(user);
                return GLDataLayer.AP.SchemaSql.Select("SELECT RM_CUST_CODE, CST_TITLE, RM_CURR_CODE, COUNT(*) AS RECEIPTS, SUM(RM_TOTAL_AMT) AS RM_TOTAL_AMT, SUM(RD_TAX_AMT) AS RD_TAX_AMT" +
                    " FROM (" + Receipts(arWhere.Length) + ") r WHERE " + strWhere + " GROUP BY RM_CUST_CODE, CST_TITLE, RM_CURR_CODE ORDER BY RM_CUST_CODE", args.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
