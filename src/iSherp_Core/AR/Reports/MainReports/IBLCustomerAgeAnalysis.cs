using System;

namespace iSherp_Core.AR.Reports.MainReports
{
    /// <summary>
    /// Business layer of the customer age analysis print.
    /// </summary>
    public interface IBLCustomerAgeAnalysis
    {
        IEnvelope Customer_AgeAnalysis(string strWhere, object[] arWhere, string date);
    }
}
