using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 3 (GL_ANALYSIS3).
    /// </summary>
    public partial interface IBLAnalysis3
    {
        IEnvelope GetallAnalysis3();
    }
}
