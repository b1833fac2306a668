/*
 * Declares the knock-off operations: reads and a paged grid, fetching the debit and credit items
 * of an account, setting an amount off against a voucher line, and inserting, removing and posting
 * through an IEnvelope.
 */
using System;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the knock-off of payables: payments and debit vouchers against bills.
    /// </summary>
    public interface IBLKnockoff
    {
        IEnvelope GetAll(IEnvelope envelope);
        IEnvelope GetByID(IEnvelope envelope);
        IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string codeFilter, string titleFilter, string type);
        /// <summary>
        /// The debit and credit fetches take the same filters: account, currency, a cost-centre
        /// range, company, site, a date range as strings, and the cst type.
        /// </summary>
        IEnvelope FetchDataForDebit(string accCode, string currency, string costCentreFrom, string costCentreTo, string companyCode, string siteCode, string dateFrom, string dateTo, string cstType);
        IEnvelope FetchDataForCridit(string accCode, string currency, string costCentreFrom, string costCentreTo, string companyCode, string siteCode, string dateFrom, string dateTo, string cstType);
        int UpdateVchrDetail(string companyCode, string year, int period, string documentNo, int transNo, string docType, decimal amount, string docTypeCode, string supplierInvoice, string siteCode, decimal amountSetOff);
        int Insert(IEnvelope envelope);
        int Remove(IEnvelope envelope);
        int Posting(IEnvelope envelope);
    }
}
