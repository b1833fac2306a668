/*
 * Declares the general-ledger and secondary-ledger report calls, which share one signature.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the general ledger report.
    /// </summary>
    public partial interface RptIBLLedger
    {
        /// <summary>
        /// openingBalance and periodChecked are flags, and the opening condition pairs with
        /// openingValues, separate from the main pair.
        /// </summary>
        IEnvelope GetLedger(string whereCondition, object[] values, bool openingBalance, bool periodChecked, string year, string openingCondition, object[] openingValues);
        IEnvelope GetSecLedger(string whereCondition, object[] values, bool openingBalance, bool periodChecked, string year, string openingCondition, object[] openingValues);
    }
}
