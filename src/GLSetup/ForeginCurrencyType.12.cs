using System;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class ForeginCurrencyType
    {
        #region Reports

        /// <summary>
        /// The currencies configured for the reports: the company's currencies with their
        /// reporting-currency numbers.
        /// </summary>
        public IEnvelope GetGLRptConfigureCurrencies()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetCurrencies(Utilities.CompanyCode));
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
