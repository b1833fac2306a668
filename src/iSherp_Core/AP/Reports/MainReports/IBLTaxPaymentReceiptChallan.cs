using System;

using iSherp_Core;

namespace iSherp_Core.AP.Reports.MainReports
{
    /// <summary>
    /// Business layer of the tax payment receipt challans.
    /// </summary>
    public partial interface IBLTaxPaymentReceiptChallan
    {
        IEnvelope PaymentSection();
    }
}
