using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of annual statement 141.
    /// </summary>
    public partial interface IBLAnnualStatement_141
    {
        IEnvelope GetAnnualStatement_141(string whereCondition, object[] values);
    }
}
