using System;
using System.Data;
using GLDataLayer.GL;

namespace GLDataLayer.AP
{
    /// <summary>
    /// Data access of the tax payment receipt challans: the tax withheld on the supplier payments
    /// (AP_PAYMENTMST/AP_PAYMENTDTL) and on the cheque payments (GL_CHEQUES/GL_CHQWHTDETAIL), one
    /// row per tax line under the payment's column names, and the challan saved against a line.
    /// Each method rethrows what it catches.
    /// </summary>
    public static class TaxPaymentReceiptChallanDL
    {
        /// <summary>
        /// The tax lines with their challan, tax type and section, supplier and bank titles.
        /// </summary>
        private const string TaxRows = "SELECT P.*, T.ST_DESC, T.ST_SECTION, PS.PSC_NAME, COALESCE(U.CST_TITLE, A.CA_TITLE) AS SUPP_TITLE, B.CA_TITLE AS BNK_TITLE FROM (" +
            "SELECT M.PAY_COCODE, M.PAY_SITECODE, M.PAY_YEAR, M.PAY_PERIOD, M.PAY_CHQTYPE, M.PAY_NO, M.PAY_DT, M.PAY_SUPPCODE, M.PAY_PAYEE, M.PAY_BNKCODE, M.PAY_BNKBRANCH, " +
            "M.PAY_CHQNO, M.PAY_CURRENCY, M.PAY_CHALLANDUEDT, COALESCE(NULLIF(M.PAY_CHALLANPRN, ''), '0') AS PAY_CHALLANPRN, D.PAYDTL_CO_CODE, D.PAYDTL_SITE_CODE, D.PAYDTL_YEAR, " +
            "D.PAYDTL_CD_PERIOD, D.PAYDTL_NO, D.PAYDTL_CHQTYPE, D.PAYDTL_TRANNO, D.PAYDTL_WHTTYPE, D.PAYDTL_WHTRATE, D.PAYDTL_TXABLEAMT, D.PAYDTL_WHTAMT, D.PAYDTL_CHALANNO, " +
            "D.PAYDTL_CRPMNO, D.PAYDTL_BANKTAX, D.PAYDTL_BANKBRANCH, D.PAYDTL_CHEQUETAX, D.PAYDTL_DATETAX FROM AP_PAYMENTMST M " +
            "JOIN AP_PAYMENTDTL D ON D.PAYDTL_CO_CODE = M.PAY_COCODE AND D.PAYDTL_YEAR = M.PAY_YEAR AND D.PAYDTL_NO = M.PAY_NO " +
            "WHERE D.PAYDTL_WHTAMT > 0 UNION ALL " +
            "SELECT C.CHQ_CO_CODE, C.CHQ_SITECODE, C.CHQ_YEAR, C.CHQ_VCHR_PER, C.CHQ_VCHR_TYPE, CAST(CAST(C.CHQ_NO AS UNSIGNED) AS CHAR), C.CHQ_DT, C.CHQ_PAID_TO, C.CHQ_PAYEE, " +
            "C.CHQ_GL_BANK_CODE, NULL, C.CHQ_BANKCHQUENO, C.CHQ_CURR_CODE, C.CHQ_DUEDATE, COALESCE(NULLIF(W.CWD_CHQ_PRINTED, ''), '0'), W.CWD_CHQ_CO_CODE, C.CHQ_SITECODE, W.CWD_CHQ_YEAR, " +
            "C.CHQ_VCHR_PER, CAST(CAST(W.CWD_CHQ_NO AS UNSIGNED) AS CHAR), W.CWD_CHQ_VCHR_TYPE, W.CWD_SER_NO, W.CWD_WHT_TYPE, W.CWD_WHT_RATE, W.CWD_TAXABLE_AMT, W.CWD_WHT_AMT, " +
            "W.CWD_CHALANNO, W.CWD_CRPMNO, W.CWD_BANKTAX, W.CWD_BANKBRANCH, W.CWD_CHEQUETAX, W.CWD_DATETAX FROM GL_CHEQUES C " +
            "JOIN GL_CHQWHTDETAIL W ON W.CWD_CHQ_CO_CODE = C.CHQ_CO_CODE AND W.CWD_CHQ_YEAR = C.CHQ_YEAR AND W.CWD_CHQ_BANK_ACC = C.CHQ_GL_BANK_CODE " +
            "AND W.CWD_CHQ_VCHR_TYPE = C.CHQ_VCHR_TYPE AND W.CWD_CHQ_NO = C.CHQ_NO WHERE W.CWD_WHT_AMT > 0) P " +
            "LEFT JOIN GL_SUPPTYPE T ON T.ST_CO_CODE = P.PAY_COCODE AND T.ST_CODE = P.PAYDTL_WHTTYPE " +
            "LEFT JOIN GL_PAYSECTION PS ON PS.PSC_CO_CODE = P.PAY_COCODE AND PS.PSC_CODE = T.ST_SECTION " +
            "LEFT JOIN AP_CUSTSUPPLIER U ON U.CST_CO_CODE = P.PAY_COCODE AND U.CST_CODE = P.PAY_SUPPCODE AND U.CST_TYPE = '2' " +
            "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = P.PAY_COCODE AND A.CA_ACC_CODE = P.PAY_SUPPCODE " +
            "LEFT JOIN GL_CHARTOFACC B ON B.CA_CO_CODE = P.PAY_COCODE AND B.CA_ACC_CODE = P.PAY_BNKCODE";

        #region Lists

        /// <summary>
        /// The withholding-tax types of a company (ST_CODE, ST_DESC), by code.
        /// </summary>
        public static DataSet GetTaxTypes(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT ST_CODE, ST_DESC, ST_SECTION FROM GL_SUPPTYPE WHERE ST_CO_CODE = @0 ORDER BY ST_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The payment sections of a company, each as "code - name" (GL_PAYSECTION), by code.
        /// </summary>
        public static DataSet GetSections(string companyCode)
        {
            try
            {
                return MasterTableDL.Select("SELECT CONCAT(PSC_CODE, ' - ', IFNULL(PSC_NAME, '')) AS GL_PAYSECTION, PSC_CODE, PSC_NAME FROM GL_PAYSECTION WHERE PSC_CO_CODE = @0 ORDER BY PSC_CODE", companyCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Challans

        /// <summary>
        /// The tax lines of a company's year, of a section and a tax type (null for all), due by a
        /// date (null for any), only those whose challan is not printed yet when asked; with the
        /// total tax of the lines (TOTAL_AMT), by supplier and payment.
        /// </summary>
        public static DataSet GetTaxRows(string companyCode, string year, string section, string taxType, DateTime? dueBy, bool notPrinted)
        {
            try
            {
                return MasterTableDL.Select("SELECT X.*, SUM(X.PAYDTL_WHTAMT) OVER () AS TOTAL_AMT FROM (" + TaxRows + ") X WHERE X.PAY_COCODE = @0 AND X.PAY_YEAR = @1 " +
                    "AND (@2 IS NULL OR X.ST_SECTION = @2) AND (@3 IS NULL OR X.PAYDTL_WHTTYPE = @3) AND (@4 IS NULL OR X.PAY_CHALLANDUEDT <= @4) AND (@5 = 0 OR X.PAY_CHALLANPRN = '0') " +
                    "ORDER BY X.PAY_SUPPCODE, X.PAY_DT, X.PAY_NO, X.PAYDTL_TRANNO", companyCode, year, section, taxType, dueBy, notPrinted ? 1 : 0);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the challan due date of a payment and marks its challan printed; a cheque
        /// payment keeps it as its due date. The rows written.
        /// </summary>
        public static int SaveChallanDueDate(iSherp_Core.Schema_Classes.AP_PAYMENTMST row)
        {
            try
            {
                object[] values = { row.PAY_CHALLANDUEDT, row.PAY_MODIFIEDWHEN, row.PAY_COCODE, row.PAY_SITECODE, row.PAY_YEAR, row.PAY_PERIOD, row.PAY_CHQTYPE, row.PAY_NO };
                int result = MasterTableDL.Execute("UPDATE AP_PAYMENTMST SET PAY_CHALLANDUEDT = @0, PAY_CHALLANPRN = '1', PAY_MODIFIEDWHEN = @1 WHERE PAY_COCODE = @2 " +
                    "AND IFNULL(PAY_SITECODE, '') = @3 AND PAY_YEAR = @4 AND PAY_PERIOD = @5 AND PAY_CHQTYPE = @6 AND PAY_NO = @7", values);
                if (result == 0)
                {
                    result = MasterTableDL.Execute("UPDATE GL_CHEQUES SET CHQ_DUEDATE = @0, CHQ_MODIFIEDWHEN = @1 WHERE CHQ_CO_CODE = @2 AND IFNULL(CHQ_SITECODE, '') = @3 " +
                        "AND CHQ_YEAR = @4 AND CHQ_VCHR_PER = @5 AND CHQ_VCHR_TYPE = @6 AND CHQ_NO = @7", values);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the challan (number, CPR, bank, branch, cheque, and the date of deposit when
        /// given) against a tax line; a cheque's tax line is marked printed. The rows written.
        /// </summary>
        public static int SaveChallan(iSherp_Core.Schema_Classes.AP_PAYMENTDTL row)
        {
            try
            {
                object[] values = { row.PAYDTL_CHALANNO, row.PAYDTL_CRPMNO, row.PAYDTL_BANKTAX, row.PAYDTL_BANKBRANCH, row.PAYDTL_CHEQUETAX, row.PAYDTL_DATETAX,
                    row.PAYDTL_CO_CODE, row.PAYDTL_YEAR, row.PAYDTL_CHQTYPE, row.PAYDTL_NO, row.PAYDTL_TRANNO };
                int result = MasterTableDL.Execute("UPDATE AP_PAYMENTDTL SET PAYDTL_CHALANNO = @0, PAYDTL_CRPMNO = @1, PAYDTL_BANKTAX = @2, PAYDTL_BANKBRANCH = @3, " +
                    "PAYDTL_CHEQUETAX = @4, PAYDTL_DATETAX = IFNULL(@5, PAYDTL_DATETAX) WHERE PAYDTL_CO_CODE = @6 AND PAYDTL_YEAR = @7 AND PAYDTL_CHQTYPE = @8 AND PAYDTL_NO = @9 " +
                    "AND PAYDTL_TRANNO = @10", values);
                if (result == 0)
                {
                    result = MasterTableDL.Execute("UPDATE GL_CHQWHTDETAIL SET CWD_CHALANNO = @0, CWD_CRPMNO = @1, CWD_BANKTAX = @2, CWD_BANKBRANCH = @3, CWD_CHEQUETAX = @4, " +
                        "CWD_DATETAX = IFNULL(@5, CWD_DATETAX), CWD_CHQ_PRINTED = '1' WHERE CWD_CHQ_CO_CODE = @6 AND CWD_CHQ_YEAR = @7 AND CWD_CHQ_VCHR_TYPE = @8 " +
                        "AND CWD_CHQ_NO = @9 AND CWD_SER_NO = @10", values);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Prints

        /// <summary>
        /// The tax lines meeting the condition (@0..@n) with their challan, by section, supplier
        /// and payment.
        /// </summary>
        public static DataSet GetChallanRows(string condition, object[] values)
        {
            try
            {
                return MasterTableDL.Select("SELECT X.* FROM (" + TaxRows + ") X" + (string.IsNullOrWhiteSpace(condition) ? "" : " WHERE " + condition) +
                    " ORDER BY X.ST_SECTION, X.PAY_SUPPCODE, X.PAY_NO, X.PAYDTL_TRANNO", values);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
