using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the installation parameters and of the company, site and base currency
    /// rows a new installation starts with. Each method returns 1 on success and 0 on failure.
    /// </summary>
    public partial class Parameters_BL : IBLParameter
    {
        #region Methods

        /// <summary>
        /// Stores the GL_PARAMETERS object in the envelope's master part as the current site's row.
        /// </summary>
        public int Update(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_PARAMETERS _parameters = (GL_PARAMETERS)envelope.GetMaster();
                _parameters.PAR_SITECODE = Utilities.SiteCode;
                ParametersDL objParametersDl = new ParametersDL();
                _result = objParametersDl.Save(_parameters);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Makes sure the current company has its GL_COINFO row.
        /// </summary>
        public int CoinTableInsert(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_COINFO _company = (GL_COINFO)envelope.GetMaster();
                _company.CI_CODE = Utilities.CompanyCode;
                ParametersDL objParametersDl = new ParametersDL();
                _result = objParametersDl.InsertCompany(_company);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Deletes the sites of the current company.
        /// </summary>
        public int DeleteSiteRecord(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                ParametersDL objParametersDl = new ParametersDL();
                _result = objParametersDl.DeleteSites(Utilities.CompanyCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Adds the GL_SITES object in the envelope's master part as the current site.
        /// </summary>
        public int SiteTableInsert(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_SITES _site = (GL_SITES)envelope.GetMaster();
                _site.SI_CO_CODE = Utilities.CompanyCode;
                _site.SI_CODE = Utilities.SiteCode;
                _site.SI_SITE_CODE = Utilities.SiteCode;
                _site.SI_ACTIVE = "1";
                SitesDL objSitesDl = new SitesDL();
                _result = objSitesDl.Insert(_site);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Makes sure the current company has the base currency of the GL_CURRRATE object in the
        /// envelope's master part.
        /// </summary>
        public int CurrRateInsert(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                GL_CURRRATE _currency = (GL_CURRRATE)envelope.GetMaster();
                _currency.CR_CO_CODE = Utilities.CompanyCode;
                _currency.CR_SITE_CODE = Utilities.SiteCode;
                ParametersDL objParametersDl = new ParametersDL();
                _result = objParametersDl.InsertCurrency(_currency);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        #endregion
    }
}
