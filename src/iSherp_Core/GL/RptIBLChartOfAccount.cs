using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the chart-of-accounts report.
    /// </summary>
    public partial interface RptIBLChartOfAccount
    {
        IEnvelope rptChartOfAccount(string whereCondition, object[] values);
    }
}
