using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLAnalysis5
    {
        IEnvelope GetAnaly5ByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
    }
}
