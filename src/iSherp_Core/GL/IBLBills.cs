/*
 * Declares the supplier bill members for numbering, duplicate and link checks, master and detail
 * writes, voucher tracking and verification tags. A separate region holds the customer receipt
 * members over the receipt master, detail and other-transaction tables. Most keyed members take
 * company, site, year and period, but period is an int in some (GetMaximumDoc, getbillinfo, the
 * receipt members) and a decimal in others (DeleteBillDetails, GetVchrTrack, the verify tags).
 * Several members also order the key fields differently.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the supplier bills: document numbering of AP_BILLMST.
    /// </summary>
    public partial interface IBLBills
    {
        IEnvelope GetBillAutoGen(string docNo, string companyCode);
        /// <summary>
        /// Takes a prefix and an int period; the overload below drops the period and keeps the
        /// other arguments in the same order.
        /// </summary>
        string GetMaximumDoc(string companyCode, string siteCode, string year, int period, string docType, string prefix);
        string GetMaximumDoc(string companyCode, string siteCode, string year, string docType, string prefix);
        /// <summary>
        /// Same key as GetMaximumDoc but without a prefix; again one overload takes a period and
        /// one does not.
        /// </summary>
        string GetMaximumDocNoPrefix(string companyCode, string siteCode, string year, int period, string docType);
        string GetMaximumDocNoPrefix(string companyCode, string siteCode, string year, string docType);
        /// <summary>
        /// Period-level and year-level checks on a bill number, each returning a bool; the year
        /// form has no period argument.
        /// </summary>
        bool CountMasterBillPeriod(string companyCode, string siteCode, string year, int period, string billNo);
        bool CountMasterBillYear(string companyCode, string siteCode, string year, string billNo);

        IEnvelope GetAll(IEnvelope envelope);
        decimal getbillinfo(string companyCode, string siteCode, string year, int period, string billNo);
        /// <summary>
        /// Takes every bound as a string, and dateTo comes before dateFrom.
        /// </summary>
        IEnvelope GetSelectRecord(string frVerified, string toVerified, string frPosted, string toPosted, string dateTo, string dateFrom);
    

        /// <summary>
        /// Takes the program id as an int, while GetGLInteg, GetVerificationLvl, GetDocType and
        /// GetCategoryWiseDocument take it as a decimal.
        /// </summary>
        IEnvelope GetBillLvl(int programId);

        string GetGLInteg(decimal programId);
        string GetVerificationLvl(decimal programId, string user);
        IEnvelope GetDocType(decimal programId, string level, string companyCode);
        string GetCategoryWiseDocument(decimal programId, string docName, string companyCode);
        IEnvelope GetVoucherDocWise(string docType, string companyCode);
        IEnvelope GetRevenueType();
        IEnvelope GetDataBySupplier(string supplier);
        IEnvelope GetDataByCodeSL(string partyCode);
        string ValidateInactiveAccCode(string companyCode, string supplier);
        /// <summary>
        /// One duplicate check takes the invoice number alone, the other the invoice number
        /// together with a supplier.
        /// </summary>
        bool CheckifDuplcateInvoiceByNumber(string invoice);
        bool CheckifDuplcateInvoiceBySupplier(string invoice, string supplier);
        int InsertBillMaster(IEnvelope envelope);
        int UpdateBillMaster(IEnvelope envelope);
        int InsertBillDetail(IEnvelope envelope);
        /// <summary>
        /// Both deletes put the bill number last, while GetDetails and GetDetailsDocWise put it
        /// first.
        /// </summary>
        int DeleteBillDetails(string companyCode, string siteCode, string year, decimal period, string billNo);
        int DeleteBillMaster(string companyCode, string siteCode, string year, decimal period, string billNo);
        IEnvelope GetDetails(string billNo, string companyCode, string siteCode, string year, decimal period);
        IEnvelope GetDetailsDocWise(string billNo, string companyCode, string siteCode, string year, decimal period, string docType);
        IEnvelope GetEditBillDetails(string companyCode, string siteCode, string year, decimal period, string billNo);
        IEnvelope GetEditVchrDetails(string companyCode, string siteCode, string year, decimal period, string voucherNo, string voucherType);
        /// <summary>
        /// Read and delete of track rows take the identical key, with a decimal trackType after the
        /// document number.
        /// </summary>
        IEnvelope GetVchrTrack(string companyCode, string siteCode, string year, decimal period, string docNo, decimal trackType);
        int DeleteVchrTrack(string companyCode, string siteCode, string year, decimal period, string docNo, decimal trackType);
        bool CheckifKnockoff(string companyCode, string siteCode, string year, decimal period, string billNo);
        bool CheckifPurchase(string companyCode, string siteCode, string year, decimal period, string billNo);
        /// <summary>
        /// Unlike the other checks here, GetTagCount takes year and period before siteCode.
        /// </summary>
        bool GetTagCount(string companyCode, string year, decimal period, string siteCode, string billNo);
        bool TrackKnockOff(string companyCode, string year, decimal period, string voucherNo, string voucherType);
        IEnvelope isVoucherPosted(string companyCode, string siteCode, string year, decimal period, string voucherNo, string voucherType);
        /// <summary>
        /// Dates are passed as strings: the master update takes a verified date and number, the
        /// detail update a posted date.
        /// </summary>
        int UpdateMasterVerifyTag(string companyCode, string siteCode, string year, decimal period, string voucherType, string billNo, string verifiedDate, string verifiedNo, string user);
        int UpdateDetailVerifyTag(string companyCode, string siteCode, string year, decimal period, string voucherType, string billNo, string postedDate, string user);

        #region Customer receipts
        IEnvelope GetPickListData(string customerCode);
        IEnvelope GetBankPickListData(string bankCode);
        /// <summary>
        /// GetInvoiceGrid1 takes customer, invoice, company, currency, year and period with no
        /// site; GetInvoiceGrid2 takes invoice, site, company, year and period.
        /// </summary>
        IEnvelope GetInvoiceGrid1(string customerCode, string invoiceNo, string companyCode, string currency, string year, int period);
        IEnvelope GetInvoiceGrid2(string invoiceNo, string siteCode, string companyCode, string year, int period);
        int InsertReceiptMstr(IEnvelope envelope);
        int UpdateReceiptMstr(IEnvelope envelope);
        int InsertReceiptDtl(IEnvelope envelope);
        int UpdateReceiptDtl(IEnvelope envelope);
        int InsertAR_RECPOTHERTR(IEnvelope envelope);
        int UpdateAR_RECPOTHERTR(IEnvelope envelope);
        int InsertVchrTrack(IEnvelope envelope);
        /// <summary>
        /// The three receipt deletes share one key: company, site, year, int period, receipt number
        /// and receipt type.
        /// </summary>
        int DeleteAR_RECEIPTMST(string companyCode, string siteCode, string year, int period, string receiptNo, string receiptType);
        int DeleteAR_RECEIPTDTL(string companyCode, string siteCode, string year, int period, string receiptNo, string receiptType);
        int DeleteAR_RECPOTHERTR(string companyCode, string siteCode, string year, int period, string receiptNo, string receiptType);
        IEnvelope GetReceiptDetails(string companyCode, string siteCode, string year, int period, string receiptNo);
        /// <summary>
        /// Puts receiptNo and receiptType first, while GetReceiptDetails takes the receipt number
        /// last and no type.
        /// </summary>
        IEnvelope GetReceiptDetailsQuery(string receiptNo, string receiptType, string companyCode, string siteCode, string year, int period);
        /// <summary>
        /// Starts with the int period and site, then company and year, the same order the two
        /// voucher queries below use.
        /// </summary>
        IEnvelope GetTransaction(int period, string siteCode, string companyCode, string year, string receiptNo, string receiptType);
        /// <summary>
        /// The master and detail voucher queries take identical arguments: the period-first key,
        /// then a decimal docId and a docNo.
        /// </summary>
        IEnvelope GetVchrMstrQuery(int period, string siteCode, string companyCode, string year, decimal docId, string docNo);
        IEnvelope GetVchrDetailQuery(int period, string siteCode, string companyCode, string year, decimal docId, string docNo);
        #endregion
    }
}
