using System;

namespace iSherp_Core.GL
{
    public partial interface IBLCostOfCenters
    {
        IEnvelope GridPopulationResultPaging(int pageIndex, int pageSize, string filterCode, string filterDescription, string status);
    }
}
