using System;

namespace iSherp_Core.AR
{
    /// <summary>
    /// Business layer of the customer debit and credit vouchers (AR_DRCRNOTE_MST,
    /// AR_DRCRNOTE_DTL; type "1" debit, "2" credit), their numbering and the voucher track row
    /// linking each to its GL voucher.
    /// </summary>
    public partial interface IBLDVocuherCustomer
    {
        IEnvelope GET_TYPE();
        IEnvelope GET_DOC();
        IEnvelope GetVocuherForVerification();
        IEnvelope GetAll(IEnvelope envelope);
        IEnvelope SelectAll_Listing(string docType, string type);
        IEnvelope GET_DOC_MST(string docType, string voucherNo, string type, int docNo);
        IEnvelope GET_DOC_DTL(string voucherNo, string type);
        IEnvelope GetGridPopulationResult(int pageIndex, int pageSize, string codeFilter, string descFilter, string docType, string type);
        string Gen_no_D(string docType, string prefix, string initialiseOnPeriod, int maskLength);
        string Gen_no_Validation_D(string initialiseOnPeriod, string voucherNo);
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int Create_details(IEnvelope envelope);
        int UpdateVchrDetail(IEnvelope envelope);
        int Create_vchrtrack(IEnvelope envelope);
        int Remove(IEnvelope envelope);
        int Delete_MST(IEnvelope envelope);
    }
}
