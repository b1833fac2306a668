using System;
using iSherp_Core;
using iSherp_Core.AR;
using GLDataLayer.GL;

namespace GLSetup.AR
{
    /// <summary>
    /// Business layer of the customer and supplier types as the customer screens list them.
    /// </summary>
    public partial class CustomerBL : IBLsupplierAR
    {
        #region Methods

        /// <summary>
        /// The customer and supplier types of the current company.
        /// </summary>
        public IEnvelope RptSupplierType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerDL().GetTypes(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion
    }
}
