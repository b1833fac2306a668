using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the supplier payment: the payment (AP_PAYMENTMST), the bills it settles
    /// (AP_PAYMENTDTL), the supplier's withholding tax of the year and the cheque advice.
    /// </summary>
    public partial interface IBLCashPayment
    {
        int InsertCashMaster(IEnvelope envelope);
        int InsertCashDetail(IEnvelope envelope);
        int UpdateCashDetail(IEnvelope envelope);
        int InsertSuppWHT(IEnvelope envelope);
        int UpdateSuppWHT(IEnvelope envelope, IEnvelope whtEnvelope);
        int InsertChequeAdvice(IEnvelope envelope);
        int UpdateChequeAdvice(IEnvelope envelope);
        IEnvelope GetDetails(string payNo, string companyCode, string siteCode, string year, int period);
        IEnvelope GetEditPayMst(string companyCode, string year, decimal period, string payNo, string voucherType, string voucherNo);
    }
}
