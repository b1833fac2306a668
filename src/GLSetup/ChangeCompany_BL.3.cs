using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class ChangeCompany_BL : IBLChangeCompany
    {
        #region Methods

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

        #endregion
    }
}
