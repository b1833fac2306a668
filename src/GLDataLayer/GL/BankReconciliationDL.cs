using System;
using System.Data;
using System.Collections.Generic;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the bank reconciliation: the voucher lines (GL_VCHRDETAIL) of a bank
    /// account with their issued and reconciled marks. Each method rethrows what it catches.
    /// </summary>
    public class BankReconciliationDL
    {
        /// <summary>
        /// The lines of the bank account; reconStatus "0" gives the lines not reconciled, "1" the
        /// reconciled ones whose reconciliation date falls in the range. "***" as the year or the
        /// first cost centre takes every year or cost centre; period 0 takes every period.
        /// </summary>
        public DataSet GetVouchers(string bankCode, string companyCode, string year, string voucherType, string reconStatus, string siteFrom, string siteTo,
            string costCentreFrom, string costCentreTo, DateTime dateFrom, DateTime dateTo, int period)
        {
            try
            {
                List<object> values = new List<object> { bankCode, companyCode, siteFrom, siteTo };
                string sql = "SELECT D.VD_CO_CODE, D.VD_SITE_CODE, D.VD_YEAR, D.VD_VCHR_PER, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_TRANS_NO, D.VD_DT, D.VD_ACC_CODE, " +
                    "D.VD_COSTCNTR_CODE, D.VD_DESC, D.VD_BANK_STNO, M.VM_PAYEE, IFNULL(D.VD_DR_AMT, 0) AS VD_DR_AMT, IFNULL(D.VD_CR_AMT, 0) AS VD_CR_AMT, " +
                    "IFNULL(D.VD_DR_AMT, 0) - IFNULL(D.VD_CR_AMT, 0) AS VD_AMOUNT, IFNULL(D.VD_ISSUED, '0') AS VD_ISSUED, IFNULL(D.VD_ISSUED_BY, '') AS VD_ISSUED_BY, " +
                    "D.VD_ISSUED_DATE, IFNULL(D.VD_RECON_TAG, '0') AS VD_RECON_TAG, D.VD_RECON_DT " +
                    "FROM GL_VCHRDETAIL D LEFT JOIN GL_VCHRMASTER M ON M.VM_CO_CODE = D.VD_CO_CODE AND M.VM_SITE_CODE = D.VD_SITE_CODE AND M.VM_YEAR = D.VD_YEAR " +
                    "AND M.VM_PER = D.VD_VCHR_PER AND M.VM_VCHR_TYPE = D.VD_VCHR_TYPE AND M.VM_NO = D.VD_VCHR_NO " +
                    "WHERE D.VD_ACC_CODE = @0 AND D.VD_CO_CODE = @1 AND D.VD_SITE_CODE BETWEEN @2 AND @3";
                if (year != "***")
                {
                    values.Add(year);
                    sql += " AND D.VD_YEAR = @" + (values.Count - 1);
                }
                if (period != 0)
                {
                    values.Add(period);
                    sql += " AND D.VD_VCHR_PER = @" + (values.Count - 1);
                }
                if (!string.IsNullOrEmpty(voucherType))
                {
                    values.Add(voucherType);
                    sql += " AND D.VD_VCHR_TYPE = @" + (values.Count - 1);
                }
                if (costCentreFrom != "***")
                {
                    values.Add(costCentreFrom);
                    values.Add(costCentreTo);
                    sql += " AND D.VD_COSTCNTR_CODE BETWEEN @" + (values.Count - 2) + " AND @" + (values.Count - 1);
                }
                if (reconStatus == "1")
                {
                    values.Add(dateFrom.Date);
                    values.Add(dateTo.Date);
                    sql += " AND D.VD_RECON_TAG = '1' AND DATE(D.VD_RECON_DT) BETWEEN @" + (values.Count - 2) + " AND @" + (values.Count - 1);
                }
                else
                {
                    sql += " AND IFNULL(D.VD_RECON_TAG, '0') <> '1'";
                }
                sql += " ORDER BY D.VD_DT, D.VD_VCHR_TYPE, D.VD_VCHR_NO, D.VD_TRANS_NO";
                return MasterTableDL.Select(sql, values.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the issued and reconciled marks of the bank account's lines of one voucher; a
        /// null date is stored as empty. Returns the number of lines written.
        /// </summary>
        public int Update(string companyCode, string year, int period, string accountCode, string voucherType, string voucherNo,
            string reconStatus, DateTime? reconDate, string issuedStatus, DateTime? issuedDate, string issuedBy)
        {
            try
            {
                return MasterTableDL.Execute("UPDATE GL_VCHRDETAIL SET VD_RECON_TAG = @0, VD_RECON_DT = @1, VD_ISSUED = @2, VD_ISSUED_DATE = @3, VD_ISSUED_BY = @4 " +
                    "WHERE VD_CO_CODE = @5 AND VD_YEAR = @6 AND VD_VCHR_PER = @7 AND VD_ACC_CODE = @8 AND VD_VCHR_TYPE = @9 AND VD_VCHR_NO = @10",
                    reconStatus, reconDate, issuedStatus, issuedDate, issuedBy, companyCode, year, period, accountCode, voucherType, voucherNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
