using System;
using System.Data;
using iSherp_Core;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class SecChartOfAccount_BL
    {
        #region Companies

        /// <summary>
        /// Every company (CI_CODE, CI_NAME).
        /// </summary>
        public IEnvelope GetallSiteCode()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PeriodEndDL().GetCompanies());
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
