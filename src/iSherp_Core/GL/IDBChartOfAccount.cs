using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Data layer of the chart of accounts.
    /// </summary>
    public partial interface IDBChartOfAccount
    {
        int GetMaxLevelWidth();
    }
}
