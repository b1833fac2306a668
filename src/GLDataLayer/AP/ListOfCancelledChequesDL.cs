using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the list of cancelled supplier cheques. Each method rethrows what it
    /// catches, so the business layer is where errors get logged.
    /// </summary>
    public class ListOfCancelledChequesDL
    {
        /// <summary>
        /// The supplier payments meeting the condition (values @0..@n): bank account and its
        /// title, payment number and date, cheque number, supplier and its title, amount,
        /// currency, narration and status; USR_ID is each user working in the payment's company.
        /// </summary>
        public DataSet GetCancelledCheques(string strCondition, object[] values)
        {
            try
            {
                return GL.MasterTableDL.Select("SELECT * FROM (SELECT p.PAY_COCODE, p.PAY_SITECODE, p.PAY_YEAR, p.PAY_NO, p.PAY_DT, p.PAY_BNKACC, b.CA_TITLE AS BANK_TITLE, p.PAY_CHQNO," +
                    " p.PAY_SUPPCODE, s.CST_TITLE AS SUPP_TITLE, p.PAY_CHEQUEAMT, p.PAY_CURRENCY, p.PAY_NARRATION, p.PAY_STATUS, u.USR_ID FROM AP_PAYMENTMST p" +
                    " JOIN GI_USERS u ON u.USR_CRNT_CO_CODE = p.PAY_COCODE" +
                    " LEFT JOIN GL_CHARTOFACC b ON b.CA_CO_CODE = p.PAY_COCODE AND b.CA_ACC_CODE = p.PAY_BNKACC" +
                    " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = p.PAY_COCODE AND s.CST_CODE = p.PAY_SUPPCODE AND s.CST_TYPE = '2') x" +
                    (string.IsNullOrEmpty(strCondition) ? "" : " WHERE " + strCondition) + " ORDER BY PAY_BNKACC, PAY_DT, PAY_NO", values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
