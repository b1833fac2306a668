using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLDataLayer
{
    /// <summary>
    /// Data layer of the cost centres.
    /// </summary>
    public partial class CostCenters : IDBCostOfCenters
    {
        #region Methods

        public int GetMaxLevelWidthCC()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
