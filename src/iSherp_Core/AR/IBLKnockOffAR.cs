using System;

namespace iSherp_Core.AR
{
    /// <summary>
    /// Business layer of the knock-off of receivables: a customer's receipts and credit vouchers
    /// against its invoices and debit vouchers, on the members of the payables knock-off.
    /// </summary>
    public interface IBLKnockOffAR : iSherp_Core.AP.IBLKnockoff
    {
        IEnvelope DebitSideData(string currency, string accCode, string cstType);
        IEnvelope CreditSideData(string currency, string accCode, string cstType);
        IEnvelope TimeAndDateValidation(decimal period, string year);
        IEnvelope Getvchrinfo(string companyCode, string siteCode, string year, int period, string documentNo, string voucherNo, string docTypeCode, string docType);
        bool CheckIfVoucherExist(string accCode);
    }
}
