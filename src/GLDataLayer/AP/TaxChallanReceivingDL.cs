using System;
using System.Data;
using GLDataLayer.GL;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the tax challans' receiving status of the bills (AP_BILLMST). Each method
    /// rethrows what it catches.
    /// </summary>
    public static class TaxChallanReceivingDL
    {
        #region Methods

        /// <summary>
        /// One page of a company's bills whose number and supplier code hold the filters: number,
        /// date, supplier and its title, invoice, sales tax, sales tax withheld and the receiving
        /// status (BM_TAX_CHLN_RECVD, "1" when received), by number; total is the count of all.
        /// </summary>
        public static DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterBillNo, string filterSupplier, out int total)
        {
            try
            {
                return MasterTableDL.Page("M.BM_CO_CODE, M.BM_SITE_CODE, M.BM_YEAR, M.BM_PERIOD, M.BM_NO, M.BM_DT, M.BM_SUPP_CODE, S.CST_TITLE, M.BM_SUPP_INV, " +
                    "(SELECT SUM(D.BD_SALESTAX_AMT) FROM AP_BILLDTL D WHERE D.BD_CO_CODE = M.BM_CO_CODE AND D.BD_YEAR = M.BM_YEAR AND D.BD_NO = M.BM_NO) AS BD_SALESTAX_AMT, " +
                    "(SELECT SUM(D.BD_STSP_AMT) FROM AP_BILLDTL D WHERE D.BD_CO_CODE = M.BM_CO_CODE AND D.BD_YEAR = M.BM_YEAR AND D.BD_NO = M.BM_NO) AS BD_STSP_AMT, " +
                    "CASE WHEN M.BM_TAX_CHLN_RECVD = '1' THEN '1' ELSE '0' END AS BM_TAX_CHLN_RECVD",
                    "FROM AP_BILLMST M LEFT JOIN AP_CUSTSUPPLIER S ON S.CST_CO_CODE = M.BM_CO_CODE AND S.CST_CODE = M.BM_SUPP_CODE AND S.CST_TYPE = '2' " +
                    "WHERE M.BM_CO_CODE = @0 AND M.BM_NO LIKE @1 AND M.BM_SUPP_CODE LIKE @2", "M.BM_NO", pageIndex, pageSize, out total,
                    companyCode, MasterTableDL.Like(filterBillNo), MasterTableDL.Like(filterSupplier));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes a bill's receiving status, found by company, site, year, period, number, date
        /// and supplier; an unset status takes the mark off. The rows written.
        /// </summary>
        public static int SetReceived(iSherp_Core.Schema_Classes.AP_BILLMST bill)
        {
            try
            {
                return MasterTableDL.Execute("UPDATE AP_BILLMST SET BM_TAX_CHLN_RECVD = @0 WHERE BM_CO_CODE = @1 AND IFNULL(BM_SITE_CODE, '') = @2 AND BM_YEAR = @3 " +
                    "AND BM_PERIOD = @4 AND BM_NO = @5 AND BM_DT = @6 AND BM_SUPP_CODE = @7",
                    bill.BM_TAX_CHLN_RECVD == null ? null : Convert.ToString(bill.BM_TAX_CHLN_RECVD), bill.BM_CO_CODE, bill.BM_SITE_CODE ?? "", bill.BM_YEAR,
                    bill.BM_PERIOD, bill.BM_NO, bill.BM_DT, bill.BM_SUPP_CODE);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
