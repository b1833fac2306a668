using System;
using System.Data;

namespace GLDataLayer
{
    public partial class ChartOfAccount
    {
        #region Methods

        /// <summary>
        /// One page of the accounts whose code and title contain the filters; the second table
        /// holds the number of matching rows.
        /// </summary>
        public DataSet GetPage(string companyCode, int pageIndex, int pageSize, string filterCode, string filterTitle)
        {
            try
            {
                const string where = " FROM GL_CHARTOFACC WHERE CA_CO_CODE = @0 AND CA_ACC_CODE LIKE CONCAT('%', @1, '%') AND COALESCE(CA_TITLE, '') LIKE CONCAT('%', @2, '%')";
                return Query("SELECT *" + where + " ORDER BY CA_ACC_CODE LIMIT @3, @4; SELECT COUNT(*)" + where,
                    companyCode, filterCode ?? "", filterTitle ?? "", pageIndex * pageSize, pageSize);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
