using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the analysis-wise reports.
    /// </summary>
    public partial interface IBLAnalysisWiseReport
    {
        IEnvelope GetAnalysisWise_report(string whereCondition, object[] values, string openingCondition, object[] openingValues);
    }
}
