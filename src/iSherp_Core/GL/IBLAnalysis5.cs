using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of analysis code 5 (GL_ANALYSIS5).
    /// </summary>
    public interface IBLAnalysis5
    {
        IEnvelope GetallAnalysis5();

        IEnvelope GetAnaly5ByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
    }
}
