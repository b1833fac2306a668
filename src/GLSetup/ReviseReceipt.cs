using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the receipt voucher: its receipts (GL_RECEIPTS) and the voucher each
    /// receipt makes.
    /// </summary>
    public partial class ReviseReceipt : IBLReviseReceipt
    {
        #region Settings

        /// <summary>
        /// The receipt voucher's preferences (program GLRV) of the current company and site.
        /// </summary>
        public IEnvelope GetReceiptPreferences()
        {
            return Select("SELECT PD_PROPERTYCODE, PD_PROPERTYDESC, PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_PRGCODE = @2",
                Utilities.CompanyCode, Utilities.SiteCode, "GLRV");
        }

        /// <summary>
        /// The voucher types the user may enter vouchers of (all types for a user with no list of
        /// his own).
        /// </summary>
        public IEnvelope GetVoucherTypeUserWise(string user, string company)
        {
            return Select("SELECT T.* FROM GL_VCHRTYPE T WHERE T.VT_CO_CODE = @0 AND (T.VT_CODE IN (SELECT VTU_CODE FROM GL_VCHRTYPEUSER WHERE VTU_CO_CODE = @0 AND VTU_USRID = @1) " +
                "OR NOT EXISTS (SELECT 1 FROM GL_VCHRTYPEUSER WHERE VTU_CO_CODE = @0 AND VTU_USRID = @1)) ORDER BY T.VT_CODE", company, user);
        }

        /// <summary>
        /// "0" when the period of the year is open, "1" when it is closed.
        /// </summary>
        public string CheckClosedPeriod(int period, string year, string company)
        {
            return Number("SELECT COUNT(*) FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER = @2 AND IFNULL(CL_CLOSED, '0') = '1'", company, year, period) > 0 ? "1" : "0";
        }

        /// <summary>
        /// The base currency of the installation.
        /// </summary>
        public string GetBaseCurrncy()
        {
            return Text("SELECT PAR_BASE_CURR_CODE FROM GL_PARAMETERS WHERE PAR_SITECODE = @0", Utilities.SiteCode);
        }

        /// <summary>
        /// "1" when vouchers may be in other currencies than the base one.
        /// </summary>
        public string IsMultiCurrAllow()
        {
            return Text("SELECT IFNULL(PAR_MULTI_CURR_TAG, '0') FROM GL_PARAMETERS WHERE PAR_SITECODE = @0", Utilities.SiteCode);
        }

        /// <summary>
        /// "1" for a party (sub-ledger code) of the company, "0" for an unknown one.
        /// </summary>
        public string f_ValidateParty(string partyCode, string company)
        {
            return Number("SELECT COUNT(*) FROM GL_PARTYSTP WHERE PS_CO_CODE = @0 AND PS_PARTY_CODE = @1", company, partyCode) > 0 ? "1" : "0";
        }

        /// <summary>
        /// "1" for no cost centre or an active cost centre of the company at the type given
        /// ("2" a detail one), "0" otherwise.
        /// </summary>
        public string f_ValidateCostCentre(string company, string costCentre, string type, string level)
        {
            if (string.IsNullOrEmpty(costCentre))
                return "1";
            return Number("SELECT COUNT(*) FROM GL_COSTCNTR WHERE CC_CO_CODE = @0 AND CC_COSTCNTR_CODE = @1 AND CC_TYPE = @2 AND IFNULL(CC_ACTIVE_TAG, '1') <> '0'",
                company, costCentre, type) > 0 ? "1" : "0";
        }

        #endregion

        #region Numbers and dates

        /// <summary>
        /// The last receipt serial of the bank account and voucher type in the period, empty when
        /// it has none.
        /// </summary>
        public string GetMaximumReceipt(string company, string year, int period, string voucherType, string bankCode)
        {
            return Text("SELECT MAX(RE_SER_NO) FROM GL_RECEIPTS WHERE RE_CO_CODE = @0 AND RE_YEAR = @1 AND RE_PERIOD = @2 AND RE_VCHR_TYPE = @3 AND RE_GL_DEBIT_CODE = @4",
                company, year, period, voucherType, bankCode);
        }

        /// <summary>
        /// The type's last voucher number in the period ("0" when it has none).
        /// </summary>
        public string GetMaximumReceiptByPeriod(string company, string year, int period, string voucherType)
        {
            return new ChequePaymentOthers().GetMaximumVoucherNoByPeriod(company, voucherType, year, period);
        }

        /// <summary>
        /// The type's last voucher number in the year ("0" when it has none).
        /// </summary>
        public string GetMaximumReceiptByYear(string company, string year, string voucherType)
        {
            return new ChequePaymentOthers().GetMaximumVoucherNoByYear(company, voucherType, year);
        }

        /// <summary>
        /// The date of the type's last voucher of the period, or the period's first day when it
        /// has none.
        /// </summary>
        public string GetMaximumVoucherDate(string company, string voucherType, string year, int period)
        {
            return Text("SELECT DATE_FORMAT(IFNULL((SELECT MAX(VM_DT) FROM GL_VCHRMASTER WHERE VM_CO_CODE = @0 AND VM_VCHR_TYPE = @1 AND VM_YEAR = @2 AND VM_PER = @3), " +
                "(SELECT CL_ST_DT FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @2 AND CL_PER = @3)), '%d/%m/%Y')", company, voucherType, year, period);
        }

        /// <summary>
        /// The date of a receipt of the period.
        /// </summary>
        public string GetReceiptDate(string company, string year, int period, decimal serialNo)
        {
            return Text("SELECT DATE_FORMAT(MAX(RE_DT), '%d/%m/%Y') FROM GL_RECEIPTS WHERE RE_CO_CODE = @0 AND RE_YEAR = @1 AND RE_PERIOD = @2 AND RE_SER_NO = @3",
                company, year, period, serialNo);
        }

        /// <summary>
        /// The date of the period's last receipt, or the period's first day when it has none.
        /// </summary>
        public string GetReceiptLastDate(string company, string year, int period)
        {
            return Text("SELECT DATE_FORMAT(IFNULL((SELECT MAX(RE_DT) FROM GL_RECEIPTS WHERE RE_CO_CODE = @0 AND RE_YEAR = @1 AND RE_PERIOD = @2), " +
                "(SELECT CL_ST_DT FROM GL_CALENDAR WHERE CL_CO_CODE = @0 AND CL_YEAR = @1 AND CL_PER = @2)), '%d/%m/%Y')", company, year, period);
        }

        /// <summary>
        /// The highest receipt serial of the company's year (0 when it has none).
        /// </summary>
        public decimal GetMaximumSerial(string year, string company)
        {
            return Amount("SELECT IFNULL(MAX(RE_SER_NO), 0) FROM GL_RECEIPTS WHERE RE_CO_CODE = @0 AND RE_YEAR = @1", company, year);
        }

        /// <summary>
        /// True when the receipt number is already used in the period.
        /// </summary>
        public bool CheckIfReceiptExist(string company, string site, string year, int period, string receiptNo)
        {
            return Number("SELECT COUNT(*) FROM GL_RECEIPTS WHERE RE_CO_CODE = @0 AND RE_SITECODE = @1 AND RE_YEAR = @2 AND RE_PERIOD = @3 AND RE_RECEIPT_NO = @4",
                company, site, year, period, receiptNo) > 0;
        }

        /// <summary>
        /// The account's balance (debits less credits) in the currency up to the date.
        /// </summary>
        public decimal GetTotalCreditAmt(string accountCode, string company, DateTime? date, string currency)
        {
            return new ChequePaymentOthers().GetTotalDebitAmt(accountCode, company, date, currency);
        }

        /// <summary>
        /// The payer account's balance in the currency, leaving out the voucher being revised.
        /// </summary>
        public decimal GetTotalCreditAmtPayee(string company, string accountCode, int period, string year, string voucherType, string voucherNo, string currency)
        {
            return new ChequePaymentOthers().GetTotalDebitAmtPayee(company, accountCode, period, year, voucherType, voucherNo, currency);
        }

        #endregion

        #region The list of receipts and a receipt to revise

        /// <summary>
        /// The receipts of the year filtered on the list's columns, with the titles of the bank
        /// account and of the account received from; the detail holds how many there are.
        /// </summary>
        public IEnvelope GetReviseDetails(string debitTitle, string receiptNo, string receiptDate, string receivedFrom, string amount, string voucherType, string voucherPeriod,
            string voucherNo, string siteCode, string status, string whtType, string company, string year, int period, string user, string siteFrom, string siteTo, string showBankBalance)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = MasterTableDL.Select("SELECT R.*, A.CA_TITLE AS BA_TITLE, P.CA_TITLE AS CA_TITLE, R.RE_RECEIVED_FROM AS RECEIVEDFROM_CODE FROM GL_RECEIPTS R " +
                    "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = R.RE_CO_CODE AND A.CA_ACC_CODE = R.RE_GL_DEBIT_CODE " +
                    "LEFT JOIN GL_CHARTOFACC P ON P.CA_CO_CODE = R.RE_CO_CODE AND P.CA_ACC_CODE = R.RE_RECEIVED_FROM " +
                    "WHERE R.RE_CO_CODE = @0 AND R.RE_YEAR = @1 AND R.RE_SITECODE BETWEEN @2 AND @3 AND IFNULL(A.CA_TITLE, '') LIKE @4 AND IFNULL(R.RE_RECEIPT_NO, '') LIKE @5 " +
                    "AND IFNULL(DATE_FORMAT(R.RE_DT, '%d/%m/%Y'), '') LIKE @6 AND IFNULL(R.RE_RECEIVED_FROM, '') LIKE @7 AND IFNULL(R.RE_AMOUNT, '') LIKE @8 AND IFNULL(R.RE_VCHR_TYPE, '') LIKE @9 " +
                    "AND IFNULL(R.RE_VCHR_PER, '') LIKE @10 AND IFNULL(R.RE_VCHR_NO, '') LIKE @11 AND IFNULL(R.RE_SITECODE, '') LIKE @12 AND IFNULL(R.RE_STATUS, '') LIKE @13 " +
                    "AND IFNULL(R.RE_WHT_TYPE, '') LIKE @14 ORDER BY R.RE_DT DESC, R.RE_SER_NO DESC",
                    company, year, siteFrom, siteTo, MasterTableDL.Like(debitTitle), MasterTableDL.Like(receiptNo), MasterTableDL.Like(receiptDate), MasterTableDL.Like(receivedFrom),
                    MasterTableDL.Like(amount), MasterTableDL.Like(voucherType), MasterTableDL.Like(voucherPeriod), MasterTableDL.Like(voucherNo), MasterTableDL.Like(siteCode),
                    MasterTableDL.Like(status), MasterTableDL.Like(whtType));
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetEditReceiptDetails(string company, string year, decimal period, string bankCode, string serialNo, string voucherType)
        {
            return Named(Select("SELECT * FROM GL_RECEIPTS WHERE RE_CO_CODE = @0 AND RE_YEAR = @1 AND RE_PERIOD = @2 AND RE_GL_DEBIT_CODE = @3 AND RE_SER_NO = @4 AND RE_VCHR_TYPE = @5",
                company, year, period, bankCode, serialNo, voucherType), "GL_RECEIPTS");
        }

        /// <summary>
        /// The receipt voucher's payer (credit) lines with their titles.
        /// </summary>
        public IEnvelope GetEditPayeeCOA_CC_SUB_ANADetails(string company, string year, decimal period, string voucherNo, string voucherType)
        {
            return VoucherLines("GL_CCSUP", "R.RE_RECEIVED_FROM", company, year, period, voucherNo, voucherType);
        }

        /// <summary>
        /// The receipt voucher's bank (debit) lines with their titles.
        /// </summary>
        public IEnvelope GetEditBankCOA_CC_SUB_ANADetails(string company, string year, decimal period, string voucherNo, string voucherType)
        {
            return VoucherLines("GL_CCSUB", "R.RE_GL_DEBIT_CODE", company, year, period, voucherNo, voucherType);
        }

        /// <summary>
        /// The receipt voucher's tax deducted lines with their titles.
        /// </summary>
        public IEnvelope GetEditWHTCOA_CC_SUB_ANADetails(string company, string year, decimal period, string voucherNo, string voucherType)
        {
            return VoucherLines("GL_CCWHT", "R.RE_WHT_ACC_CODE", company, year, period, voucherNo, voucherType);
        }

        #endregion

        #region Writing, cancelling and deleting a receipt

        public int InsertReceipt(IEnvelope entity)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Insert("GL_RECEIPTS", entity.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes a receipt, found by its receipt number as the page hands it over.
        /// </summary>
        public int DeleteReceipt(string company, string year, string bankCode, string voucherType, decimal receiptNo)
        {
            return Run("DELETE FROM GL_RECEIPTS WHERE RE_CO_CODE = @0 AND RE_YEAR = @1 AND RE_GL_DEBIT_CODE = @2 AND RE_VCHR_TYPE = @3 AND RE_RECEIPT_NO = @4",
                company, year, bankCode, voucherType, receiptNo);
        }

        /// <summary>
        /// Marks the receipt cancelled as of today.
        /// </summary>
        public int UpdateReceiptStatusForCancel(string company, string year, string bankCode, string voucherType, decimal serialNo)
        {
            return Run("UPDATE GL_RECEIPTS SET RE_STATUS = 'Cancelled', RE_CANCEL_DATE = NOW() WHERE RE_CO_CODE = @0 AND RE_YEAR = @1 AND RE_GL_DEBIT_CODE = @2 AND RE_VCHR_TYPE = @3 AND RE_SER_NO = @4",
                company, year, bankCode, voucherType, serialNo);
        }

        #endregion

        #region Statements

        /// <summary>
        /// The receipt voucher's lines on the account the receipt names in the column given, with
        /// the voucher's narration and the account, cost centre, party and analysis titles, as a
        /// table of the name given.
        /// </summary>
        private IEnvelope VoucherLines(string tableName, string accountColumn, string company, string year, decimal period, string voucherNo, string voucherType)
        {
            IEnvelope _response = Select("SELECT DISTINCT D.*, M.VM_NO, M.VM_DESC, A.CA_ACC_CODE_MASK, A.CA_TITLE, A.CA_LVL, CC.CC_COSTCNTR_CODE_MASK, CC.CC_DESC, PS.PS_PARTY_DESC, " +
                "N1.AN1_DESC, N2.AN2_DESC, N3.AN3_DESC, N4.AN4_DESC, N5.AN5_DESC FROM GL_RECEIPTS R " +
                "JOIN GL_VCHRDETAIL D ON D.VD_CO_CODE = R.RE_CO_CODE AND D.VD_YEAR = R.RE_YEAR AND D.VD_VCHR_PER = R.RE_VCHR_PER AND D.VD_VCHR_TYPE = R.RE_VCHR_TYPE " +
                "AND D.VD_VCHR_NO = R.RE_VCHR_NO AND D.VD_ACC_CODE = " + accountColumn + " " +
                "JOIN GL_VCHRMASTER M ON M.VM_CO_CODE = D.VD_CO_CODE AND M.VM_YEAR = D.VD_YEAR AND M.VM_PER = D.VD_VCHR_PER AND M.VM_VCHR_TYPE = D.VD_VCHR_TYPE AND M.VM_NO = D.VD_VCHR_NO " +
                "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.VD_CO_CODE AND A.CA_ACC_CODE = D.VD_ACC_CODE " +
                "LEFT JOIN GL_COSTCNTR CC ON CC.CC_CO_CODE = D.VD_CO_CODE AND CC.CC_COSTCNTR_CODE = D.VD_COSTCNTR_CODE " +
                "LEFT JOIN GL_PARTYSTP PS ON PS.PS_CO_CODE = D.VD_CO_CODE AND PS.PS_PARTY_CODE = D.VD_PARTY_CODE " +
                "LEFT JOIN GL_ANALYSIS1 N1 ON N1.AN1_CO_CODE = D.VD_CO_CODE AND N1.AN1_CODE = D.VD_ANALYSIS1 " +
                "LEFT JOIN GL_ANALYSIS2 N2 ON N2.AN2_CO_CODE = D.VD_CO_CODE AND N2.AN2_CODE = D.VD_ANALYSIS2 " +
                "LEFT JOIN GL_ANALYSIS3 N3 ON N3.AN3_CO_CODE = D.VD_CO_CODE AND N3.AN3_CODE = D.VD_ANALYSIS3 " +
                "LEFT JOIN GL_ANALYSIS4 N4 ON N4.AN4_CO_CODE = D.VD_CO_CODE AND N4.AN4_CODE = D.VD_ANALYSIS4 " +
                "LEFT JOIN GL_ANALYSIS5 N5 ON N5.AN5_CO_CODE = D.VD_CO_CODE AND N5.AN5_CODE = D.VD_ANALYSIS5 " +
                "WHERE R.RE_CO_CODE = @0 AND R.RE_YEAR = @1 AND R.RE_PERIOD = @2 AND R.RE_VCHR_NO = @3 AND R.RE_VCHR_TYPE = @4 ORDER BY D.VD_TRANS_NO",
                company, year, period, voucherNo, voucherType);
            return Named(_response, tableName);
        }

        /// <summary>
        /// Names the statement's table as the page looks it up.
        /// </summary>
        private IEnvelope Named(IEnvelope response, string tableName)
        {
            DataSet ds = response.GetMaster() as DataSet;
            if (ds != null && ds.Tables.Count > 0)
                ds.Tables[0].TableName = tableName;
            return response;
        }

        private IEnvelope Select(string sql, params object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select(sql, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        private int Run(string sql, params object[] values)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Execute(sql, values);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private int Number(string sql, params object[] values)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Count(sql, values);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private decimal Amount(string sql, params object[] values)
        {
            decimal result = 0;
            try
            {
                DataSet ds = MasterTableDL.Select(sql, values);
                if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
                    result = Convert.ToDecimal(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private string Text(string sql, params object[] values)
        {
            string result = "";
            try
            {
                DataSet ds = MasterTableDL.Select(sql, values);
                if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
                    result = Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }
}
