using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the AP suppliers and customers.
    /// </summary>
    public partial class SupplierSetup_BL : IBLSupplier_Setup
    {
        #region Methods

        public IEnvelope GetAll(IEnvelope envelope)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
