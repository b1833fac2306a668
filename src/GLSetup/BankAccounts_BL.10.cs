using System;
using System.Data;
using iSherp_Core;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class BankAccounts_BL
    {
        #region Bank reconciliation

        /// <summary>
        /// One row holding the bank reconciliation's data range preference (0 all data, 1 the
        /// default period, 2 a period range), empty when it is not set.
        /// </summary>
        public IEnvelope GetPeriodUser()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select("SELECT IFNULL((SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_PRGCODE = @2 AND PD_PROPERTYCODE = @3), '') AS PD_USERVALUE",
                    Utilities.CompanyCode, Utilities.SiteCode, "BNRC", "0000000100"));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One bank account of the company with its bank details (BA_GL_BANK_CODE, BA_LAST_CHQ_NO).
        /// </summary>
        public IEnvelope GetSpecificBank(string companyCode, string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BankAccountsDL().GetByCode(companyCode, code));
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
