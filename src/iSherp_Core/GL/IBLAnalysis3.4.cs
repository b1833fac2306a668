using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLAnalysis3
    {
        IEnvelope GetAnaly3ByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteAnalysis3(string code);
    }
}
