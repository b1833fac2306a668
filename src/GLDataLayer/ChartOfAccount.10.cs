using System;
using System.Data;

namespace GLDataLayer
{
    public partial class ChartOfAccount
    {
        #region Bank accounts

        private const string Banks = " FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACCOUNT_TYPE = '3'";

        /// <summary>
        /// One page of the bank accounts whose code and title contain the filters; the second
        /// table holds the number of matching rows.
        /// </summary>
        public DataSet GetBankPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            try
            {
                const string where = Banks + " AND CA_ACC_CODE LIKE CONCAT('%', @1, '%') AND COALESCE(CA_TITLE, '') LIKE CONCAT('%', @2, '%')";
                return Query("SELECT *, CA_ACC_CODE_MASK AS CA_ACC_CODE_MASKED" + where + " ORDER BY CA_ACC_CODE LIMIT @3, @4; SELECT COUNT(*)" + where,
                    companyCode, (filterCode ?? "").Replace("-", ""), filterTitle ?? "", pageIndex * pageSize, pageSize);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every bank account of a company, in code order.
        /// </summary>
        public DataSet GetAllBanks(string companyCode)
        {
            try
            {
                return Query("SELECT *, CA_ACC_CODE_MASK AS CA_ACC_CODE_MASKED" + Banks + " ORDER BY CA_ACC_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
