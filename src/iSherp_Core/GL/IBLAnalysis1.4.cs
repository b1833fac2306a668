using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLAnalysis1
    {
        IEnvelope GetAnaly1ByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteAnalysis1(string code);
        IEnvelope GetParameters();
        IEnvelope GetRptData(string companyCode);
    }
}
