using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the preferences of the current company and site.
    /// </summary>
    public partial class Preferences : IBLPreference
    {
        #region Methods

        /// <summary>
        /// The preference programs (GL_PREFMASTER).
        /// </summary>
        public IEnvelope GetPrefMaster()
        {
            IEnvelope _response = new Envelope();
            try
            {
                PreferencesDL objPreferencesDl = new PreferencesDL();
                _response.SetMaster(objPreferencesDl.GetPrefMaster(Utilities.CompanyCode, Utilities.SiteCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The properties of a program.
        /// </summary>
        public IEnvelope GetprefDetail(string prgCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                PreferencesDL objPreferencesDl = new PreferencesDL();
                _response.SetMaster(objPreferencesDl.GetPrefDetail(Utilities.CompanyCode, Utilities.SiteCode, prgCode, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One property of a program: its type, description and value.
        /// </summary>
        public IEnvelope GetDetailById(string propertyCode, string prgCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                PreferencesDL objPreferencesDl = new PreferencesDL();
                _response.SetMaster(objPreferencesDl.GetPrefDetail(Utilities.CompanyCode, Utilities.SiteCode, prgCode, propertyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Stores the value of a property. Returns 1 when saved.
        /// </summary>
        public int Save(string value, string propertyCode, string prgCode)
        {
            int result = 0;
            try
            {
                PreferencesDL objPreferencesDl = new PreferencesDL();
                result = objPreferencesDl.Save(Utilities.CompanyCode, Utilities.SiteCode, prgCode, propertyCode, value);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }
}
