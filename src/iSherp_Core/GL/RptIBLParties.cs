using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Printed list of the parties.
    /// </summary>
    public partial interface RptIBLParties
    {
        IEnvelope rptGetAll();
    }
}
