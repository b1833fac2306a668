using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Printed list of the designations.
    /// </summary>
    public partial interface RptIBLDesignations
    {
        IEnvelope rptGetAll();
    }
}
