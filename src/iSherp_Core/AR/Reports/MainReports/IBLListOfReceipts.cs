using System;

namespace iSherp_Core.AR.Reports.MainReports
{
    /// <summary>
    /// Business layer of the list of receipts print, customer-wise and date-wise.
    /// </summary>
    public interface IBLListOfReceipts
    {
        IEnvelope ListOfReceiptsCustWise(string strWhere, object[] arWhere);
        IEnvelope ListOfReceiptsDateWise(string strWhere, object[] arWhere);
    }
}
