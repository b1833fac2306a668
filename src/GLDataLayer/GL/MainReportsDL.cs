using System;
using System.Data;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Statements of the GL reports. The conditions the pages build go through
    /// VoucherEnquiryDL.And over their values @0..@n; the statement's own values follow them.
    /// Each method rethrows what it catches.
    /// </summary>
    public static class MainReportsDL
    {
        #region Chart of accounts

        /// <summary>
        /// The accounts of a company meeting the condition, with the cost centre each names
        /// (CC_COSTCNTR_CODE, CC_DESC), in code order.
        /// </summary>
        public static DataSet GetChartOfAccounts(string companyCode, string condition, object[] values)
        {
            try
            {
                int n = values.Length;
                return MasterTableDL.Select("SELECT A.CA_ACC_CODE, A.CA_ACC_CODE_MASK, A.CA_TITLE, A.CA_TYPE, A.CA_LVL, A.CA_NATURE, A.CA_ACTIVE_TAG, A.CA_CREATE_DT, " +
                    "C.CC_COSTCNTR_CODE, C.CC_DESC FROM GL_CHARTOFACC A LEFT JOIN GL_COSTCNTR C ON C.CC_CO_CODE = A.CA_CO_CODE AND C.CC_COSTCNTR_CODE = A.CA_COSTCNTR " +
                    "WHERE A.CA_CO_CODE = @" + n + VoucherEnquiryDL.And(condition) + " ORDER BY A.CA_ACC_CODE", VoucherEnquiryDL.With(values, companyCode));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
