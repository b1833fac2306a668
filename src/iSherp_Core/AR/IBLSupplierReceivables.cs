/*
 * Adds customer opening-balance members to the partial IBLSupplier in the AP namespace, so they
 * join the supplier members declared in its other parts. Bills and credit vouchers each get a read
 * by company, site, year and period, a report read by WHERE clause and values, and master and
 * detail insert and update from an envelope.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Customer opening invoices (ACR_INVMST, ACR_INVDTL) and opening credit vouchers
    /// (AR_DRCRNOTE_MST, AR_DRCRNOTE_DTL) as the customer opening balances keep them.
    /// </summary>
    public partial interface IBLSupplier
    {
        IEnvelope GetCustomerBill(string companyCode, string siteCode, string year, int period);
        IEnvelope GetCreditVchr(string companyCode, string siteCode, string year, int period, string type);
        IEnvelope GetCustomerBillData(string where, object[] values);
        IEnvelope GetCreditVchrRpt(string where, object[] values);
        int InsertCustomerMaster(IEnvelope envelope);
        int InsertCustomerDetail(IEnvelope envelope);
        int UpdateCustomerMaster(IEnvelope envelope);
        int UpdateCustomerDetail(IEnvelope envelope);
        int InsertCustomerVchrMaster(IEnvelope envelope);
        int InsertCustomerVchrDetail(IEnvelope envelope);
        int UpdateCustomerVchrMaster(IEnvelope envelope);
        int UpdateCustomerVchrDetail(IEnvelope envelope);
        /// <summary>
        /// The four deletes take only a document number and a year, with no company, site or
        /// period.
        /// </summary>
        int DelCustomerDetail(string invoiceNo, string year);
        int DelCustomerMaster(string invoiceNo, string year);
        int DelCustomerVchrDetail(string voucherNo, string year);
        int DelCustomerVchrMaster(string voucherNo, string year);
    }
}
