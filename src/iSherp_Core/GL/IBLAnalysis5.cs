using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 5 (GL_ANALYSIS5).
    /// </summary>
    public partial interface IBLAnalysis5
    {
        IEnvelope GetallAnalysis5();
    }
}
