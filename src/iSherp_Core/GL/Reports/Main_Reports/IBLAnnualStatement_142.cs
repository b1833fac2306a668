using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of annual statement 142.
    /// </summary>
    public partial interface IBLAnnualStatement_142
    {
        IEnvelope GetAnnualStatement_142(string whereCondition, object[] values);
    }
}
