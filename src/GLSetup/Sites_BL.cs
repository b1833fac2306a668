using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the sites of the current company.
    /// </summary>
    public partial class Sites_BL : IBLSites, IBLOperations
    {
        #region Queries

        /// <summary>
        /// One page of the sites in the master part and the count of all matching sites in the
        /// detail part.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string code, string description)
        {
            IEnvelope _response = new Envelope();
            try
            {
                SitesDL objSitesDl = new SitesDL();
                _response.SetMaster(objSitesDl.GridPopulation(Utilities.CompanyCode, pageIndex, pageSize, code, description));
                _response.SetDetail(objSitesDl.GridCount(Utilities.CompanyCode, code, description));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetSiteByCode(string siteCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                SitesDL objSitesDl = new SitesDL();
                _response.SetMaster(objSitesDl.GetByCode(Utilities.CompanyCode, siteCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetallSites()
        {
            IEnvelope _response = new Envelope();
            try
            {
                SitesDL objSitesDl = new SitesDL();
                _response.SetMaster(objSitesDl.GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope GetAll(IEnvelope item)
        {
            return GetallSites();
        }

        /// <summary>
        /// The site whose code is in the envelope's ID.
        /// </summary>
        public IEnvelope GetByID(IEnvelope item)
        {
            return GetSiteByCode(item.ID);
        }

        /// <summary>
        /// The number of sites the installation allows, in the first cell.
        /// </summary>
        public IEnvelope GlParameter()
        {
            IEnvelope _response = new Envelope();
            try
            {
                SitesDL objSitesDl = new SitesDL();
                _response.SetMaster(objSitesDl.GetParameter(Utilities.SiteCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public string GetMaxCode()
        {
            string _code = "";
            try
            {
                SitesDL objSitesDl = new SitesDL();
                _code = objSitesDl.GetMaxCode(Utilities.CompanyCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _code;
        }

        /// <summary>
        /// The number of sites the company has.
        /// </summary>
        public int rptGetAllCount()
        {
            int _count = 0;
            try
            {
                SitesDL objSitesDl = new SitesDL();
                _count = objSitesDl.GridCount(Utilities.CompanyCode, "", "");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _count;
        }

        #endregion

        #region Changes

        /// <summary>
        /// Inserts the GL_SITES object in the envelope's master part; a site without a site code
        /// takes its own code. Errors go back to the page.
        /// </summary>
        public int Insert(IEnvelope item)
        {
            GL_SITES _site = (GL_SITES)item.GetMaster();
            if (string.IsNullOrEmpty(_site.SI_SITE_CODE))
                _site.SI_SITE_CODE = _site.SI_CODE;
            try
            {
                SitesDL objSitesDl = new SitesDL();
                return objSitesDl.Insert(_site);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                throw;
            }
        }

        public int Edit(IEnvelope item)
        {
            int _rows = 0;
            try
            {
                SitesDL objSitesDl = new SitesDL();
                _rows = objSitesDl.Update((GL_SITES)item.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _rows;
        }

        /// <summary>
        /// Deletes a site: 1 when deleted, 3 when the site is still in use, 0 otherwise.
        /// </summary>
        public int DeleteSite(string siteCode)
        {
            int _result = 0;
            try
            {
                SitesDL objSitesDl = new SitesDL();
                if (objSitesDl.UsageCount(Utilities.CompanyCode, siteCode) > 0)
                    return 3;
                _result = objSitesDl.Delete(Utilities.CompanyCode, siteCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// Deletes the site whose code is in the envelope's ID.
        /// </summary>
        public int Remove(IEnvelope item)
        {
            return DeleteSite(item.ID);
        }

        #endregion
    }

    /// <summary>
    /// Data of the printed list of sites.
    /// </summary>
    public partial class RptSites : RptIBLSites
    {
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                SitesDL objSitesDl = new SitesDL();
                _response.SetMaster(objSitesDl.GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}
