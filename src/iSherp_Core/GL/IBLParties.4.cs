using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLParties
    {
        IEnvelope GetAll(IEnvelope entity);
        IEnvelope GetByID(IEnvelope entity);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int Remove(IEnvelope entity);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
    }
}
