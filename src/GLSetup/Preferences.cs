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

        /// <summary>
        /// The preference programs (GL_PREFMASTER) the report can be limited to.
        /// </summary>
        public IEnvelope GetGridPref()
        {
            return GetPrefMaster();
        }

        /// <summary>
        /// One page of the programs whose description and code contain the filters. The master is
        /// the page's rows; the detail is the number of matching rows (int).
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterDesc, string filterCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new PreferencesDL().GetPrefPage(Utilities.CompanyCode, Utilities.SiteCode, pageIndex, pageSize <= 0 ? 10 : pageSize, filterDesc, filterCode);
                int count = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                ds.Tables.RemoveAt(1);
                _response.SetMaster(ds);
                _response.SetDetail(count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The properties of the current company and site the filter picks, with their program's
        /// description, for the preference report.
        /// </summary>
        public IEnvelope RptPreferenceReport(string filters, object[] filterValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PreferencesDL().GetPrefReport(Utilities.CompanyCode, Utilities.SiteCode, filters, filterValues));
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
