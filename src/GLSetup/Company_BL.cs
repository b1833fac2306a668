using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the companies: the company rows, the licence that limits them and the
    /// lists and preferences of the company form.
    /// </summary>
    public partial class Company_BL : IBLCompany, IBLOperations
    {
        #region Queries

        /// <summary>
        /// The licence rows (ENT_LIC) in their order.
        /// </summary>
        public IEnvelope Lic()
        {
            IEnvelope _response = new Envelope();
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _response.SetMaster(objCompanyDl.GetLicence());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The companies (table GL_COINFO) with the first site of each in SI_CODE.
        /// </summary>
        public IEnvelope GetAll(IEnvelope item)
        {
            IEnvelope _response = new Envelope();
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _response.SetMaster(objCompanyDl.GetAll());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The company whose code is in the envelope's ID; without an ID, the company numbered
        /// by _ID (1 is "0001").
        /// </summary>
        public IEnvelope GetByID(IEnvelope item)
        {
            IEnvelope _response = new Envelope();
            try
            {
                string _code = string.IsNullOrEmpty(item.ID) ? item._ID.ToString("0000") : item.ID;
                CompanyDL objCompanyDl = new CompanyDL();
                _response.SetMaster(objCompanyDl.GetByCode(_code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The reporting currencies of a company (table GL_CURRRATE).
        /// </summary>
        public IEnvelope GetGLConfigureCurrencies(string companyCode, string siteCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _response.SetMaster(objCompanyDl.GetReportingCurrencies(companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope Cities(string companyCode, string siteCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _response.SetMaster(objCompanyDl.GetCities(companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        public IEnvelope VoucherType(string companyCode, string siteCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _response.SetMaster(objCompanyDl.GetVoucherTypes(companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The value of a preference property of a program, or an empty string.
        /// </summary>
        public string GetPref(string prgCode, string propertyCode, string companyCode, string siteCode)
        {
            string _value = "";
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _value = objCompanyDl.GetPreference(companyCode, siteCode, prgCode, propertyCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _value;
        }

        /// <summary>
        /// Whether the account exists in the company's chart of accounts.
        /// </summary>
        public bool CHECK_CHART_ACCOUNT(string accountCode, string companyCode)
        {
            bool _exists = false;
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _exists = objCompanyDl.CountAccount(accountCode, companyCode) > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _exists;
        }

        /// <summary>
        /// The number of companies with the code.
        /// </summary>
        public decimal Co_Code(string companyCode)
        {
            decimal _count = 0;
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _count = objCompanyDl.CountCode(companyCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _count;
        }

        /// <summary>
        /// The number of companies with the name.
        /// </summary>
        public decimal Co_Name(string companyName)
        {
            decimal _count = 0;
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _count = objCompanyDl.CountName(companyName);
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
        /// Inserts the GL_COINFO object in the envelope's master part.
        /// </summary>
        public int Insert(IEnvelope item)
        {
            int _rows = 0;
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _rows = objCompanyDl.Insert((GL_COINFO)item.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _rows;
        }

        /// <summary>
        /// Updates the company of the GL_COINFO object in the envelope's master part.
        /// </summary>
        public int Edit(IEnvelope item)
        {
            int _rows = 0;
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                _rows = objCompanyDl.Update((GL_COINFO)item.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _rows;
        }

        /// <summary>
        /// Deletes the company whose code is in the envelope's ID, with its sites and preferences;
        /// a company that has accounts, vouchers or users is kept and 0 returned.
        /// </summary>
        public int Remove(IEnvelope item)
        {
            int _rows = 0;
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                if (objCompanyDl.UsageCount(item.ID) == 0)
                    _rows = objCompanyDl.Delete(item.ID);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _rows;
        }

        /// <summary>
        /// Gives a new company the preferences of the current company and site.
        /// </summary>
        public void CreatePrefrences(string companyCode, string siteCode)
        {
            try
            {
                CompanyDL objCompanyDl = new CompanyDL();
                objCompanyDl.CopyPreferences(Utilities.CompanyCode, Utilities.SiteCode, companyCode, siteCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
        }

        #endregion
    }
}
