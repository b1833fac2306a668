using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Data layer of the secondary charts of accounts: the code levels they share with the chart
    /// of accounts.
    /// </summary>
    public partial interface IDBSecChartOfAccount
    {
        int GetMaxLevelWidth();
        int GetCurrentLevelWidthGroup(int level);
    }
}
