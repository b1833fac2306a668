using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.Login;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the login. Every method logs what fails and returns the envelope
    /// without a master set.
    /// </summary>
    public class Login_BL : IBLLogin
    {
        #region Methods

        /// <summary>
        /// The licence rows (name, value) the login page checks.
        /// </summary>
        public IEnvelope GetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                LoginDL objLoginDl = new LoginDL();
                _response.SetMaster(objLoginDl.GetAll());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The number of the last database script applied.
        /// </summary>
        public int GetScriptCount()
        {
            try
            {
                LoginDL objLoginDl = new LoginDL();
                return objLoginDl.GetScriptCount();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return -1;
        }

        public void UpdateScriptCount(string scriptNo)
        {
            try
            {
                LoginDL objLoginDl = new LoginDL();
                objLoginDl.UpdateScriptCount(scriptNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
        }

        /// <summary>
        /// The installation parameters (GL_PARAMETERS).
        /// </summary>
        public IEnvelope GetParameters()
        {
            IEnvelope _response = new Envelope();
            try
            {
                LoginDL objLoginDl = new LoginDL();
                _response.SetMaster(objLoginDl.GetParameters());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The user row (GI_USERS) of a login id.
        /// </summary>
        public IEnvelope GetDataByCode(string userId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                LoginDL objLoginDl = new LoginDL();
                _response.SetMaster(objLoginDl.GetDataByCode(userId));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The installation parameters (GL_PARAMETERS), as GetParameters gives them.
        /// </summary>
        public IEnvelope GetParaData()
        {
            return GetParameters();
        }

        #endregion
    }
}
