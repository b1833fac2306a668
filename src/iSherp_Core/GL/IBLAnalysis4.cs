using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 4 (GL_ANALYSIS4).
    /// </summary>
    public partial interface IBLAnalysis4
    {
        IEnvelope GetallAnalysis4();
    }
}
