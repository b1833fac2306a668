/*
 * Declares the members behind a cheque payment voucher. They cover numbering and date lookups,
 * settings and site reads, supplier withholding tax reads and writes, and set-off and knock-off
 * amounts. Further reads load a saved cheque for editing, with inserts and updates over the
 * voucher, cheque, withholding, advice, STSP and knock-off rows, plus the reads, updates and
 * deletes used when cancelling. A saved cheque is addressed either by company, year, period,
 * voucher type and voucher number, or by company, year, bank code, voucher type and a decimal
 * cheque number. Argument order varies even inside one group.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the cheque payment (others) voucher.
    /// </summary>
    public partial interface IBLChequePaymentOthers
    {
        IEnvelope GetVoucherTypeByCode(string voucherType);
        /// <summary>
        /// Three numbering lookups: by period, by year with no period, and by period plus a
        /// nullable date.
        /// </summary>
        string GetMaximumVoucherNoByPeriod(string company, string voucherType, string year, int period);
        string GetMaximumVoucherNoByYear(string company, string voucherType, string year);
        string GetMaximumVoucherNoByDate(string company, string voucherType, string year, int period, DateTime? date);

        IEnvelope GetChequePreferences();
        IEnvelope GetCCVisParam();
        IEnvelope GetNoOfDecimals();
        string GetExchangeRateType();
        string GetPartyHeading();
        /// <summary>
        /// Returns the current date as a string, while GetCurrentDateonLoad returns a DateTime
        /// built from two start dates, company, year and period.
        /// </summary>
        string f_ls_CurrentDate();
        DateTime GetCurrentDateonLoad(string appStartDate, string paramsStartDate, string company, string year, int period);
        string GetPrefNoOfDays(string appCode, string prgCode, string propertyCode);
        bool pf_GetAllowTrans();
        /// <summary>
        /// Returns an int for a user rather than a bool, and the min and max site reads take no
        /// arguments.
        /// </summary>
        int GetIsMultiSite(string user);
        string GetMinSite();
        string GetMaxSite();
        string GetWhtTaxCheck();
        string GetSpecificAccount(string accountCode);
        IEnvelope GetBankAccVchTypeWise(string voucherType, string company);
        IEnvelope IsAllowNegative(string company, string accountCode);
        IEnvelope GetCreDebForCancel(string company, string accountCode);
        IEnvelope IsSTSP(string company, string accountCode);
        IEnvelope GetSupplierbyCode(string accountCode);
        IEnvelope GetCreditAccountWHT(string accountCode, string company);
        IEnvelope GetMarkedWhtRate(string supplier);
        IEnvelope GetSupplierWhtType();
        IEnvelope GetSupplierWhtRateLimit(string whtType);
        IEnvelope GetSupplierRent(string whtType);
        IEnvelope GetWHTRange(decimal amount, string isStsp);
        /// <summary>
        /// The withholding totals use company, account, year and withholding type, the same four
        /// fields UpdateSuppWHT and RemoveSuppWHT take.
        /// </summary>
        IEnvelope GetPreviousWhtAmount(string company, string accountCode, string year, string whtType);
        int InsertSupplierWht(IEnvelope entity);
        /// <summary>
        /// UpdateSuppWHT takes amount, company, account, year and whtType, while RemoveSuppWHT
        /// takes amount, company, whtType, account and year, so the string arguments are ordered
        /// differently in the two calls.
        /// </summary>
        int UpdateSuppWHT(decimal amount, string company, string accountCode, string year, string whtType);
        int RemoveSuppWHT(decimal amount, string company, string whtType, string accountCode, string year);
        /// <summary>
        /// The date is nullable here, while GetTotalDebitAmtPayee keys by company, account, period,
        /// year, voucher type, voucher number and currency.
        /// </summary>
        decimal GetTotalDebitAmt(string accountCode, string company, DateTime? date, string currency);
        decimal GetTotalDebitAmtPayee(string company, string accountCode, int period, string year, string voucherType, string voucherNo, string currency);
        /// <summary>
        /// GetMaximumCheque returns a string for a bank and CreateMaxChq a decimal for a company
        /// and year; cheque numbers elsewhere are decimal, except in UpdateBankAccount, which takes
        /// a string.
        /// </summary>
        string GetMaximumCheque(string company, string bankCode);
        decimal CreateMaxChq(string company, string year);
        string GetMaximumVoucherDate(string company, string voucherType, string year, int period);
        /// <summary>
        /// This existence check takes a site, while the cancel and delete members further down take
        /// none.
        /// </summary>
        bool CheckIfVoucherExist(string company, string site, string year, int period, string voucherType, string voucherNo);
        bool CheckifDuplcateCheque(string company, string bankCode, string bankChequeNo);
        string CheckifUserEditAuthorize(string voucherType, string user);
        decimal ValidateLastCheque(string company, string year, string bankCode, string voucherType, int period, string whtType);
        int GetReconciledEntriesCount(string company, string voucherType, string year, int period, string voucherNo);
        /// <summary>
        /// GetSetOffAmountonEdit uses the voucher key. GetKnockoffAmountonEdit uses the bank and
        /// decimal cheque number plus a type, then the source year, period, voucher type and
        /// number.
        /// </summary>
        decimal GetSetOffAmountonEdit(string company, string voucherType, string year, int period, string voucherNo);
        decimal GetKnockoffAmountonEdit(string company, string year, string bankCode, string voucherType, decimal chequeNo, string type, string srcYear, int srcPeriod, string srcVoucherType, string srcVoucherNo);
        /// <summary>
        /// Debit and credit knock-off reads take the same supplier, company, currency and site
        /// range.
        /// </summary>
        IEnvelope GetKnockOffDebitRecords(string supplier, string company, string currency, string siteFrom, string siteTo);
        IEnvelope GetKnockOffCreditRecords(string supplier, string company, string currency, string siteFrom, string siteTo);
        /// <summary>
        /// Every filter of the paged revise list is a string, including total cost, voucher period
        /// and showBankBalance, while the current period is an int.
        /// </summary>
        IEnvelope GetReviseDetails(int pageIndex, int pageSize, string dated, string chequeNo, string voucherType, string voucherNo, string bankChequeNo, string bankTitle, string siteCode,
            string status, string payeeTitle, string paidTo, string totalCost, string voucherPeriod, string company, string year, int period, string user, string siteFrom, string siteTo, string showBankBalance);
        /// <summary>
        /// The first four edit reads take compRights, verified, bank code, decimal cheque number
        /// and voucher number; the four COA_CC_SUB_ANA reads put a decimal voucher period where the
        /// bank code was.
        /// </summary>
        IEnvelope GetEditChequeDetails(string compRights, string verified, string bankCode, decimal chequeNo, string voucherNo);
        IEnvelope GetEditReferenceDetails(string compRights, string verified, string bankCode, decimal chequeNo, string voucherNo);
        IEnvelope GetEditWHTDetails(string compRights, string verified, string bankCode, decimal chequeNo, string voucherNo);
        IEnvelope GetEditSTSPDetails(string compRights, string verified, string bankCode, decimal chequeNo, string voucherNo);
        IEnvelope GetEditBankCOA_CC_SUB_ANADetails(string compRights, string verified, decimal voucherPeriod, decimal chequeNo, string voucherNo);
        IEnvelope GetEditPayeeCOA_CC_SUB_ANADetails(string compRights, string verified, decimal voucherPeriod, decimal chequeNo, string voucherNo);
        IEnvelope GetEditWHTCOA_CC_SUB_ANADetails(string compRights, string verified, decimal voucherPeriod, decimal chequeNo, string voucherNo);
        IEnvelope GetEditStspCOA_CC_SUB_ANADetails(string compRights, string verified, decimal voucherPeriod, decimal chequeNo, string voucherNo);
        /// <summary>
        /// Reads track knock-off rows by the cheque key plus a type, the same fields
        /// DeleteTrackKnockoffEdit takes, though that member puts year before company.
        /// </summary>
        IEnvelope GetEditTrackKnockoff(string company, string year, string bankCode, string voucherType, decimal chequeNo, string type);
        /// <summary>
        /// Voucher detail is written per kind of line (bank, payee, WHT and STSP), each from its
        /// own envelope.
        /// </summary>
        int InsertVchrMaster(IEnvelope entity);
        int UpdateVchrMaster(IEnvelope entity);
        int InsertBankVchrDetail(IEnvelope entity);
        int InsertPayeeVchrDetail(IEnvelope entity);
        int InsertWHTVchrDetail(IEnvelope entity);
        int InsertSTSPVchrDetail(IEnvelope entity);
        /// <summary>
        /// Cheque, cheque detail, withholding detail, advice and STSP rows each have an insert and
        /// an update; the track knock-off and deleted-voucher rows have only an insert.
        /// </summary>
        int InsertCheque(IEnvelope entity);
        int UpdateCheque(IEnvelope entity);
        int InsertChequeDet(IEnvelope entity);
        int UpdateChequeDet(IEnvelope entity);
        int InsertChequeWhtDetail(IEnvelope entity);
        int UpdateChequeWhtDetail(IEnvelope entity);
        int InsertChequeAdvice(IEnvelope entity);
        int UpdateChequeAdvice(IEnvelope entity);
        int InsertChequeSTSP(IEnvelope entity);
        int UpdateChequeSTSP(IEnvelope entity);
        int InsertTrackKnockOff(IEnvelope entity);
        int InsertDelVchMaster(IEnvelope entity);
        int InsertDelVchDetail(IEnvelope entity);
        int UpdateBankAccount(string company, string bankCode, string chequeNo);
        /// <summary>
        /// UpdateCreditSetOff puts year and period before company and takes a site, a transaction
        /// number, the account, knockOff and amountSetOff. The two edit updates drop the site and
        /// take a single amount.
        /// </summary>
        int UpdateCreditSetOff(string year, int period, string company, string site, string voucherType, string voucherNo, decimal transNo, string accountCode, decimal knockOff, decimal amountSetOff);
        int UpdateCreditSetOffEdit(string year, int period, string company, string voucherType, string voucherNo, decimal transNo, string accountCode, decimal amount);
        int UpdateDebitSetOffEdit(string year, int period, string company, string voucherType, string voucherNo, decimal transNo, string accountCode, decimal amount);
        /// <summary>
        /// Takes the target voucher line key, then the source year, period, voucher type, voucher
        /// number and transaction number.
        /// </summary>
        decimal GetMaxSerialNo(string company, string year, int period, string voucherType, string voucherNo, decimal transNo, string srcYear, int srcPeriod, string srcVoucherType, string srcVoucherNo, decimal srcTransNo);
        /// <summary>
        /// The cancel reads (serial number, master, detail and account sum) take company, voucher
        /// type, voucher number, year and period in that order, while the update and delete calls
        /// put year and period before voucher type.
        /// </summary>
        decimal GetMaxSerialNoForCancel(string company, string voucherType, string voucherNo, string year, int period);
        string GetVchFinInforCancel(string voucherType);
        IEnvelope GetVoucherMasterForCancel(string company, string voucherType, string voucherNo, string year, int period);
        IEnvelope GetVoucherDetailForCancel(string company, string voucherType, string voucherNo, string year, int period);
        IEnvelope GetAccSumForCancel(string company, string voucherType, string voucherNo, string year, int period);
        /// <summary>
        /// The cancel and delete master updates take the same five arguments in the same order.
        /// </summary>
        int UpdateVchrMasterForCancel(string company, string year, int period, string voucherType, string voucherNo);
        int UpdateVchrMasterForDelete(string company, string year, int period, string voucherType, string voucherNo);
        int UpdateChequeStatusForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo);
        int DeleteAllVoucherDetails(string company, string year, int period, string voucherType, string voucherNo);
        int DeleteVoucherMaster(string company, string year, int period, string voucherType, string voucherNo);
        /// <summary>
        /// Cheque-level deletes take company, year, bank code, voucher type and decimal cheque
        /// number; DeleteWhtDetail adds a whtType that DeleteWhtDetailForCancel does not take.
        /// </summary>
        int DeleteCheque(string company, string year, string bankCode, string voucherType, decimal chequeNo);
        int DeleteChequeDetailForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo);
        int DeleteReferenceForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo);
        int DeleteSTSPForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo);
        int DeleteWhtDetailForCancel(string company, string year, string bankCode, string voucherType, decimal chequeNo);
        int DeleteWhtDetail(string company, string year, string bankCode, string voucherType, decimal chequeNo, string whtType);
        /// <summary>
        /// Year comes before company here, unlike DeleteCheque and the ForCancel deletes.
        /// </summary>
        int DeleteTrackKnockoffEdit(string year, string company, string bankCode, string voucherType, decimal chequeNo, string type);
    

        IEnvelope GetVoucherType();
        /// <summary>
        /// Returns an int, not a bool, for a date and an application code.
        /// </summary>
        int CheckClosedDate(DateTime date, string appCode);
        bool ChkDetailCode(string companyCode, string accountCode);
        string ValidateInactiveAccCode(string companyCode, string accountCode);
    

        /// <summary>
        /// Takes the same three codes as GetPrefNoOfDays and likewise returns a string.
        /// </summary>
        string GetPrefPerm(string appCode, string prgCode, string propertyCode);
    

        IEnvelope GetSupplierWithHolding(string whtType, string year, string supplier, string company);
        /// <summary>
        /// Both cheque date reads take company, year and int period and return strings.
        /// </summary>
        string GetChequeLastDate(string company, string year, int period);
        string GetChequeDate(string company, string year, int period);
        IEnvelope GetVoucherTypeUserWise(string user, string company);

        #region Customer receipts
        /// <summary>
        /// Takes only a withholding type, like GetSupplierWhtRateLimit and GetSupplierRent.
        /// </summary>
        IEnvelope GetSupplierWhtRate(string whtType);
        #endregion
    }
}
