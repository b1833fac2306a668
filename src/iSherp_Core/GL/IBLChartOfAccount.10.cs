using System;

namespace iSherp_Core.GL
{
    public partial interface IBLChartOfAccount
    {
        IEnvelope GetGridPopulationResult_Bank(int pageIndex, int pageSize, string filterCode, string filterTitle);
        IEnvelope GetallBankRecords();
    }
}
