using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLChartOfAccount
    {
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterTitle);
    }
}
