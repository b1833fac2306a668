using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLDataLayer
{
    /// <summary>
    /// Data layer of the chart of accounts.
    /// </summary>
    public partial class ChartOfAccount : IDBChartOfAccount
    {
        #region Methods

        public int GetMaxLevelWidth()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
