/*
 * Declares the trial-balance and secondary trial-balance calls, which share one signature.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the trial balance.
    /// </summary>
    public partial interface RptIBLTrialBalance
    {
        /// <summary>
        /// Besides the main and opening condition/values pairs and the year, trialBalance and
        /// periodChoice are strings and currentPeriod is an int.
        /// </summary>
        IEnvelope rptTrialBalance(string whereCondition, object[] values, string trialBalance, string periodChoice, string openingCondition, object[] openingValues, int currentPeriod, string year);
        IEnvelope rptSecTrialBalance(string whereCondition, object[] values, string trialBalance, string periodChoice, string openingCondition, object[] openingValues, int currentPeriod, string year);
    }
}
