using System;
using System.Collections.Generic;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access of the account replacement in the voucher lines (GL_VCHRDETAIL) and receipts
    /// (GL_RECEIPTS). The WHERE fragments the screen builds carry their values as @0..@n. Each
    /// method rethrows what it catches.
    /// </summary>
    public class Replace_Activity_AccountsDL
    {
        #region Preferences

        /// <summary>
        /// The user value of a preference property of a program for a company, or null when it is
        /// not set.
        /// </summary>
        public object GetPreference(string companyCode, string programCode, string propertyCode)
        {
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_PRGCODE = @1 AND PD_PROPERTYCODE = @2",
                    companyCode, programCode, propertyCode);
                return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The voucher types of a company, all of them or only the active ones.
        /// </summary>
        public DataSet GetVoucherTypes(string companyCode, bool activeOnly)
        {
            try
            {
                return MasterTableDL.Select("SELECT VT_CODE, VT_TITLE FROM GL_VCHRTYPE WHERE VT_CO_CODE = @0" +
                    (activeOnly ? " AND IFNULL(VT_ACTIVE, '1') = '1'" : "") + " ORDER BY VT_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Voucher lines

        /// <summary>
        /// The number of voucher lines a WHERE fragment picks.
        /// </summary>
        public int CountLines(string where, List<object> values)
        {
            try
            {
                return MasterTableDL.Count("SELECT COUNT(*) FROM GL_VCHRDETAIL WHERE " + where, values.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the account of the voucher lines a WHERE fragment picks: the lines changed.
        /// </summary>
        public int SetLineAccount(string where, List<object> values, string newAccount)
        {
            try
            {
                List<object> all = new List<object>(values);
                all.Add(newAccount);
                return MasterTableDL.Execute("UPDATE GL_VCHRDETAIL SET VD_ACC_CODE = @" + values.Count + " WHERE " + where, all.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the cost centre of the voucher lines a WHERE fragment picks: the lines changed.
        /// </summary>
        public int SetLineCostCentre(string where, List<object> values, string newCostCentre)
        {
            try
            {
                List<object> all = new List<object>(values);
                all.Add(newCostCentre);
                return MasterTableDL.Execute("UPDATE GL_VCHRDETAIL SET VD_COSTCNTR_CODE = @" + values.Count + " WHERE " + where, all.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The WHERE fragment, with its values, of the unsettled lines of an account in a date range
        /// and in any of the voucher types of a company.
        /// </summary>
        public string TypesWhere(string prefix, string accountColumn, string oldAccount, DateTime fromDate, DateTime toDate, List<string> voucherTypes, string companyCode, List<object> values)
        {
            values.Add(oldAccount);
            values.Add(fromDate);
            values.Add(toDate);
            values.Add(companyCode);
            string where = "(" + accountColumn + " = @0) AND (" + prefix + "_DT >= @1 AND " + prefix + "_DT <= @2) AND (" + prefix + "_CO_CODE = @3)";
            List<string> marks = new List<string>();
            foreach (string type in voucherTypes)
            {
                marks.Add("@" + values.Count);
                values.Add(type);
            }
            if (marks.Count > 0)
            {
                where += " AND (" + prefix + "_VCHR_TYPE IN (" + string.Join(", ", marks) + "))";
            }
            return where;
        }

        #endregion

        #region Receipts

        /// <summary>
        /// Sets the received-from account of the receipts a WHERE fragment picks: the receipts
        /// changed.
        /// </summary>
        public int SetReceiptAccount(string where, List<object> values, string newAccount)
        {
            try
            {
                List<object> all = new List<object>(values);
                all.Add(newAccount);
                return MasterTableDL.Execute("UPDATE GL_RECEIPTS SET RE_RECEIVED_FROM = @" + values.Count + " WHERE " + where, all.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
