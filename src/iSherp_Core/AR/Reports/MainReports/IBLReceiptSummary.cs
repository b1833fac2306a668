using System;

namespace iSherp_Core.AR.Reports.MainReports
{
    /// <summary>
    /// Business layer of the receipts summary print.
    /// </summary>
    public interface IBLReceiptSummary
    {
        IEnvelope ReceiptSummary(string strWhere, object[] arWhere);
    }
}
