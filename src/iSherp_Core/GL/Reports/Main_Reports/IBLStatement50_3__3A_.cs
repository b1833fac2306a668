using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of statement 50(3) and (3A).
    /// </summary>
    public partial interface IBLStatement50_3__3A_
    {
        IEnvelope GetStatement(string whereCondition, object[] values);
    }
}
