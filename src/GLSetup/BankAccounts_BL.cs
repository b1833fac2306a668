using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the bank details of the bank accounts.
    /// </summary>
    public partial class BankAccounts_BL : IBLBankAccounts
    {
        #region Methods

        /// <summary>
        /// The bank accounts of a company with their bank details.
        /// </summary>
        public IEnvelope GetallBanks(string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BankAccountsDL().GetAll(companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One bank account of the current company with its bank details.
        /// </summary>
        public IEnvelope BanSelectAll(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BankAccountsDL().GetByCode(Utilities.CompanyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page for a grid with custom paging: the page in the master, the count of all rows in
        /// the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new BankAccountsDL().GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Saves the bank details of an account: 1 when saved.
        /// </summary>
        public int UpdateBankAccount(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_BANKACC row = (GL_BANKACC)entity.GetMaster();
                result = new BankAccountsDL().Save(row, row.BA_CO_CODE, row.BA_GL_BANK_CODE);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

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

    /// <summary>
    /// Printed list of the bank accounts.
    /// </summary>
    public partial class RptBankAccounts_BL : RptIBLBankAccounts
    {
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BankAccountsDL().GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}
