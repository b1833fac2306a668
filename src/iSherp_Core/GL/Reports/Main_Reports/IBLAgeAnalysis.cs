using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the GL age analysis.
    /// </summary>
    public partial interface IBLAgeAnalysis
    {
        IEnvelope GetAgeAnalysis(string whereCondition, object[] values);
        IEnvelope AgeAnalysisMonthWise(string whereCondition, object[] values, string year, string earlierCondition, object[] earlierValues);
    }
}
