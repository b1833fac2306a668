using System;
using System.Data;
using System.Text.RegularExpressions;

namespace GLDataLayer.GL
{
    /// <summary>
    /// Data access for the list of cancelled cheques. Each method rethrows what it catches, so
    /// the business layer is where errors get logged.
    /// </summary>
    public partial class CancelledChequesDL
    {
        #region Methods

        /// <summary>
        /// The cheques of a company meeting the list's condition (values @0..@n): bank, voucher,
        /// bank cheque number, date, payee and amount, with the date the cheque was cancelled.
        /// CD_VCHR_TYPE is the cheque's voucher type; a condition "X =@n" whose value is null
        /// leaves X free (any voucher type).
        /// </summary>
        public static DataSet GetCancelledCheques(string companyCode, string condition, object[] values)
        {
            try
            {
                string sql = condition ?? "";
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] == null)
                        sql = Regex.Replace(sql, @"(\w+)\s*=\s*@" + i + @"\b", "(@" + i + " IS NULL OR $1 = @" + i + ")");
                }
                object[] all = new object[values.Length + 1];
                values.CopyTo(all, 0);
                all[values.Length] = companyCode;
                return MasterTableDL.Select("SELECT * FROM (SELECT C.CHQ_CO_CODE, C.CHQ_GL_BANK_CODE, B.CA_TITLE AS BANK_TITLE, C.CHQ_VCHR_TYPE, C.CHQ_VCHR_NO, C.CHQ_BANKCHQUENO, " +
                    "C.CHQ_DT, C.CHQ_PAID_TO, P.CA_TITLE, C.CHQ_PAYEE, C.CHQ_TOTAL_COST, C.CHQ_STATUS, C.CHQ_MODIFIEDWHEN AS CHQ_CANCELLED_ON, C.CHQ_VCHR_TYPE AS CD_VCHR_TYPE " +
                    "FROM GL_CHEQUES C LEFT JOIN GL_CHARTOFACC B ON B.CA_CO_CODE = C.CHQ_CO_CODE AND B.CA_ACC_CODE = C.CHQ_GL_BANK_CODE " +
                    "LEFT JOIN GL_CHARTOFACC P ON P.CA_CO_CODE = C.CHQ_CO_CODE AND P.CA_ACC_CODE = C.CHQ_PAID_TO) X " +
                    "WHERE CHQ_CO_CODE = @" + values.Length + (sql.Trim() == "" ? "" : " AND (" + sql + ")") + " ORDER BY CHQ_GL_BANK_CODE, CHQ_DT, CHQ_BANKCHQUENO", all);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
