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
        string GetMaximumVoucherNoByPeriod(string company, string voucherType, string year, int period);
        string GetMaximumVoucherNoByYear(string company, string voucherType, string year);
        string GetMaximumVoucherNoByDate(string company, string voucherType, string year, int period, DateTime? date);
    }
}
