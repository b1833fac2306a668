using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// The account codes of a secondary chart as the data-access ranges pick them.
    /// </summary>
    public partial interface IBLSecChartOfAccount
    {
        IEnvelope GridPopulationResultDetail(int pageIndex, int pageSize, string filterCode, string filterTitle, string code);
        IEnvelope GetAllSecDtlAccounts(string code);
    }
}
