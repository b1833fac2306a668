using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLAnalysis4
    {
        IEnvelope GetAnaly4ByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteAnalysis4(string code);
    }
}
