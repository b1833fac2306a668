using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of annual statement 143.
    /// </summary>
    public partial interface IBLAnnualStatement_143
    {
        IEnvelope GetAnnualStatement_143(string whereCondition, object[] values);
    }
}
