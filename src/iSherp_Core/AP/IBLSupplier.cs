/*
 * Declares two groups of operations: the supplier types, and the supplier opening bills and debit
 * notes, each with master and detail writes and a voucher track row. Reads return an IEnvelope,
 * writes take one and return an int, and bill and note deletes are keyed by number and year.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the supplier types (AP_SUPPLIER_TYPE) and the supplier opening bills.
    /// </summary>
    public partial interface IBLSupplier
    {
        IEnvelope SelectSupplierType(string code, int pageIndex, int pageSize);
        IEnvelope SearchbyCode(string code);
        IEnvelope CustSuppCheck(string code);
        IEnvelope RptSupplierType();
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteByCode(string code);

        IEnvelope GetVoucherType(string userId, string companyCode);
        IEnvelope GetDocType(string companyCode);
        IEnvelope GetAllCurr(string companyCode);
        /// <summary>
        /// Opening bills and debit notes are read by company, site, year and period; GetDebitData
        /// adds an opening tag.
        /// </summary>
        IEnvelope GetSupplier(string companyCode, string siteCode, string year, int period);
        IEnvelope GetDebitData(string companyCode, string siteCode, string year, int period, string openingTag);
        IEnvelope SearchbyCode();
        IEnvelope GetBillData(string where, object[] values);
        IEnvelope GetDebitRpt(string where, object[] values);
        int InsertVchrTrack(IEnvelope envelope);
        int InsertSupplierMaster(IEnvelope envelope);
        int InsertSupplierDetail(IEnvelope envelope);
        int UpdateSupplierMaster(IEnvelope envelope);
        int UpdateSupplierDetail(IEnvelope envelope);
        int InsertDebitMaster(IEnvelope envelope);
        int InsertDebitDetail(IEnvelope envelope);
        int UpdateDebitMaster(IEnvelope envelope);
        int UpdateDebitDetail(IEnvelope envelope);
        /// <summary>
        /// Bills and notes each have separate detail and master deletes, so removing one whole
        /// takes both calls.
        /// </summary>
        int DelDebitVchrTrack(string docNo, string year);
        int DelSuppDetail(string billNo, string year);
        int DelSuppMaster(string billNo, string year);
        int DelDebitDetail(string noteNo, string year);
        int DelDebitMaster(string noteNo, string year);
    
    }
}
