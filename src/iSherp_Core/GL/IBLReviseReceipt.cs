/*
 * Declares the receipt voucher business layer contract: preference, voucher-type and base-currency
 * lookups, string-returning validations, maximum-number and date queries, credit totals, revise
 * and edit detail reads, and insert, delete and cancel. Year is a string in every member. Period
 * is an int except in the edit reads, where it is decimal.
 */
using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the receipt voucher: its receipts (GL_RECEIPTS) and the voucher each
    /// receipt makes.
    /// </summary>
    public partial interface IBLReviseReceipt
    {
        IEnvelope GetReceiptPreferences();
        IEnvelope GetVoucherTypeUserWise(string user, string company);
        string CheckClosedPeriod(int period, string year, string company);
        string GetBaseCurrncy();
        string IsMultiCurrAllow();
        string f_ValidateParty(string partyCode, string company);
        string f_ValidateCostCentre(string company, string costCentre, string type, string level);
        /// <summary>
        /// The three maximum-receipt queries narrow step by step. This one uses period and bank
        /// code, the next drops the bank code, and the last drops the period too. All three keep
        /// company, year and voucher type.
        /// </summary>
        string GetMaximumReceipt(string company, string year, int period, string voucherType, string bankCode);
        string GetMaximumReceiptByPeriod(string company, string year, int period, string voucherType);
        string GetMaximumReceiptByYear(string company, string year, string voucherType);
        string GetMaximumVoucherDate(string company, string voucherType, string year, int period);
        string GetReceiptDate(string company, string year, int period, decimal serialNo);
        string GetReceiptLastDate(string company, string year, int period);
        decimal GetMaximumSerial(string year, string company);
        bool CheckIfReceiptExist(string company, string site, string year, int period, string receiptNo);
        /// <summary>
        /// This total takes a nullable date, while the payee variant below keys on period, year and
        /// a single voucher type and number instead.
        /// </summary>
        decimal GetTotalCreditAmt(string accountCode, string company, DateTime? date, string currency);
        decimal GetTotalCreditAmtPayee(string company, string accountCode, int period, string year, string voucherType, string voucherNo, string currency);
        /// <summary>
        /// Every filter and display choice is passed as a string, including amount and
        /// showBankBalance. Only period is typed, as an int.
        /// </summary>
        IEnvelope GetReviseDetails(string debitTitle, string receiptNo, string receiptDate, string receivedFrom, string amount, string voucherType, string voucherPeriod,
            string voucherNo, string siteCode, string status, string whtType, string company, string year, int period, string user, string siteFrom, string siteTo, string showBankBalance);
        /// <summary>
        /// serialNo is a string here, while GetReceiptDate, DeleteReceipt and
        /// UpdateReceiptStatusForCancel take it as a decimal.
        /// </summary>
        IEnvelope GetEditReceiptDetails(string company, string year, decimal period, string bankCode, string serialNo, string voucherType);
        IEnvelope GetEditPayeeCOA_CC_SUB_ANADetails(string company, string year, decimal period, string voucherNo, string voucherType);
        IEnvelope GetEditBankCOA_CC_SUB_ANADetails(string company, string year, decimal period, string voucherNo, string voucherType);
        IEnvelope GetEditWHTCOA_CC_SUB_ANADetails(string company, string year, decimal period, string voucherNo, string voucherType);
        int InsertReceipt(IEnvelope entity);
        int DeleteReceipt(string company, string year, string bankCode, string voucherType, decimal serialNo);
        int UpdateReceiptStatusForCancel(string company, string year, string bankCode, string voucherType, decimal serialNo);
    }
}
