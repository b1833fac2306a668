/*
 * Declares a read of vouchers to reconcile, filtered by bank, company, year, voucher type, status,
 * site and cost centre ranges, a date range and a period. It also declares a forward and a reverse
 * reconciliation write and a currency read.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the bank reconciliation.
    /// </summary>
    public partial interface IBLBankReconciliation
    {
        IEnvelope GetVouchersForReconciliation(string bankCode, string companyCode, string year, string voucherType, string reconStatus, string siteFrom, string siteTo,
            string costCentreFrom, string costCentreTo, DateTime dateFrom, DateTime dateTo, int period);
        /// <summary>
        /// BankRecociliationReverse takes the same thirteen parameters in the same order, so one
        /// argument list serves both calls.
        /// </summary>
        int BankRecociliation(string issued, string reconciled, string companyCode, string year, int period, string accountCode, string voucherType, string voucherNo,
            string reconStatus, DateTime reconDate, string issuedStatus, DateTime issuedDate, string issuedBy);
        int BankRecociliationReverse(string issued, string reconciled, string companyCode, string year, int period, string accountCode, string voucherType, string voucherNo,
            string reconStatus, DateTime reconDate, string issuedStatus, DateTime issuedDate, string issuedBy);

        IEnvelope GetCurrency();
    
    }
}
