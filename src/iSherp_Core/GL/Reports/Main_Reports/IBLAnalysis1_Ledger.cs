using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the analysis-wise ledgers.
    /// </summary>
    public partial interface IBLAnalysis1_Ledger
    {
        IEnvelope GetAnalysis1_Ledger(string whereCondition, object[] values, bool openingBalance, bool byPeriod, string openingCondition, object[] openingValues);
    }
}
