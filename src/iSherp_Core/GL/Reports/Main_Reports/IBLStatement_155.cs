/*
 * Declares statement 155's single call, taking two condition/values pairs and an includeZero flag.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of statement 155.
    /// </summary>
    public partial interface IBLStatement_155
    {
        IEnvelope GetStatement_155(string whereCondition1, object[] values1, string whereCondition2, object[] values2, bool includeZero);
    }
}
