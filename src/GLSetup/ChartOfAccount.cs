using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the chart of accounts.
    /// </summary>
    public partial class ChartOfAccount : IBLChartOfAccount
    {
        #region Methods

        public IEnvelope GetAll(string whereCondition, string orderBy)
        {
            throw new NotImplementedException();
        }

        public IEnvelope GetallRecords_Expression(string whereCondition, string orderBy)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
