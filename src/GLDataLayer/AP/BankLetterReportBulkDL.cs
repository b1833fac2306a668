using System;
using System.Data;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the bank letters printed in bulk. Each method rethrows what it catches, so
    /// the business layer is where errors get logged.
    /// </summary>
    public class BankLetterReportBulkDL
    {
        /// <summary>
        /// The supplier payments meeting the condition (values @0..@n), each with the name,
        /// title, account number and address of the bank it is paid from and the supplier's
        /// title and bank account, by bank, date and number.
        /// </summary>
        public DataSet GetBankLetters(string strCondition, object[] values)
        {
            try
            {
                return SchemaSql.Select("SELECT * FROM (SELECT p.PAY_COCODE, p.PAY_SITECODE, p.PAY_YEAR, p.PAY_NO, p.PAY_DT, p.PAY_BNKCODE, b.BNK_NAME, b.BNK_TITLE," +
                    " b.BNK_BANK_ACC_NO, b.BNK_ADDRESS, p.PAY_CHQNO, p.PAY_SUPPCODE, s.CST_TITLE AS SUPP_TITLE, s.CST_BANKACCCODE, s.CST_BANKACCDESC, p.PAY_PAYEE," +
                    " p.PAY_CHEQUEAMT, p.PAY_CURRENCY, p.PAY_NARRATION FROM AP_PAYMENTMST p" +
                    " LEFT JOIN AP_BANK b ON b.BNK_CO_CODE = p.PAY_COCODE AND b.BNK_CODE = p.PAY_BNKCODE" +
                    " LEFT JOIN AP_CUSTSUPPLIER s ON s.CST_CO_CODE = p.PAY_COCODE AND s.CST_CODE = p.PAY_SUPPCODE AND s.CST_TYPE = '2') x" +
                    " WHERE " + strCondition + " ORDER BY PAY_BNKCODE, PAY_DT, PAY_NO", values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
