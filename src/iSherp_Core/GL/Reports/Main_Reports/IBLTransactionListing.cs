using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the cost-centre history and the comparative cost-centre-wise statement.
    /// </summary>
    public partial interface IBLTransactionListing
    {
        IEnvelope RptCostCentreHistorySelection(string whereCondition, object[] values, string fromPeriod, string toPeriod);
        IEnvelope RptComparativeCostCentreHistoryWise(string whereCondition, object[] values, string fromPeriod, string toPeriod);
    }
}
