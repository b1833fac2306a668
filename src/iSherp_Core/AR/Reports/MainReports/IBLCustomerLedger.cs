using System;

namespace iSherp_Core.AR.Reports.MainReports
{
    /// <summary>
    /// Business layer of the customer ledger print.
    /// </summary>
    public interface IBLCustomerLedger
    {
        IEnvelope ARCustomerLedger(string strWhere, object[] arWhere, string strWhere1, object[] arWhere1);
    }
}
