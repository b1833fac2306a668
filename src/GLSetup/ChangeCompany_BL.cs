using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the current company switch.
    /// </summary>
    public class ChangeCompany_BL : IBLChangeCompany
    {
        #region Methods

        /// <summary>
        /// The name of a company in the envelope's ID, or "1" when no such company exists.
        /// </summary>
        public IEnvelope GetCoNameByCode(string companyCode)
        {
            IEnvelope _response = new Envelope();
            _response.ID = "1";
            try
            {
                ChangeCompanyDL objCompanyDl = new ChangeCompanyDL();
                DataSet _data = objCompanyDl.GetByCode(companyCode);
                _response.SetMaster(_data);
                if (_data.Tables[0].Rows.Count > 0)
                {
                    _response.ID = _data.Tables[0].Rows[0]["CI_NAME"].ToString();
                }
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// All companies (GL_COINFO), in the master and in the detail.
        /// </summary>
        public IEnvelope GetAllData()
        {
            IEnvelope _response = new Envelope();
            try
            {
                UserCompanyDL objUserCompanyDl = new UserCompanyDL();
                DataSet _data = objUserCompanyDl.GetAllCompanies();
                _response.SetMaster(_data);
                _response.SetDetail(_data);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Makes the company in the envelope's ID the signed-in user's current company.
        /// </summary>
        public void Edit(IEnvelope envelope)
        {
            try
            {
                UserCompanyDL objUserCompanyDl = new UserCompanyDL();
                objUserCompanyDl.UpdateCurrentCompany(Utilities.User, envelope.ID);
                Utilities.CompanyCode = envelope.ID;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
        }

        /// <summary>
        /// All companies (GL_COINFO), in the master and in the detail.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            return GetAllData();
        }

        #endregion
    }
}
