using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Printed list of the cities.
    /// </summary>
    public partial interface RptIBLCities
    {
        IEnvelope rptGetAll();
    }
}
