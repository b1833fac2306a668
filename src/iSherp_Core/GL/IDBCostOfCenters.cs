using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Data layer of the cost centres.
    /// </summary>
    public partial interface IDBCostOfCenters
    {
        int GetMaxLevelWidthCC();
    }
}
