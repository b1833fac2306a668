using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the cost centres.
    /// </summary>
    public partial class CostCenters : IBLCostOfCenters
    {
        #region Methods

        public IEnvelope GetAll()
        {
            throw new NotImplementedException();
        }

        public IEnvelope GetAll(IEnvelope envelope)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
