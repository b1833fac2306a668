using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 1 (GL_ANALYSIS1).
    /// </summary>
    public partial interface IBLAnalysis1
    {
        IEnvelope GetallAnalysis1();
    }
}
