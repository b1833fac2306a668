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
    public partial class ChangeCompany_BL : IBLChangeCompany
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

        #endregion
    }
}
