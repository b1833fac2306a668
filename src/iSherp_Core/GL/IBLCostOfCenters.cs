using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the cost centres (GL_COSTCNTR).
    /// </summary>
    public partial interface IBLCostOfCenters
    {
        IEnvelope GetAll();
        IEnvelope GetAll(IEnvelope envelope);
    }
}
