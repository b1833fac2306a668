using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 2 (GL_ANALYSIS2).
    /// </summary>
    public partial interface IBLAnalysis2
    {
        IEnvelope GetallAnalysis2();
    }
}
