using System;
using iSherp_Core;
using iSherp_Core.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the bank reconciliation.
    /// </summary>
    public partial class BankReconciliation_BL : IBLBankReconciliation
    {
        #region Methods

        /// <summary>
        /// The currencies of the current company (CR_CODE, CR_TITLE).
        /// </summary>
        public IEnvelope GetCurrency()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new GLDataLayer.ChartOfAccount().GetCurrencies(Utilities.CompanyCode));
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
