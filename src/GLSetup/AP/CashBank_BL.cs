using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the AP cash and bank accounts of the current company.
    /// </summary>
    public partial class CashBank_BL : IBLCashBank
    {
        #region Methods

        /// <summary>
        /// Every cash and bank account of the company, in code order.
        /// </summary>
        public IEnvelope GetallBanks(string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CashBankDL().GetAll(companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The cash or bank account of the company with the code.
        /// </summary>
        public IEnvelope GetSpecificBank(string companyCode, string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CashBankDL().GetByCode(companyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the grid; the detail holds the number of matching accounts.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string codeFilter, string nameFilter)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new CashBankDL().GetPage(Utilities.CompanyCode, pageIndex, pageSize, codeFilter, nameFilter);
                _response.SetDetail(Convert.ToInt32(ds.Tables[1].Rows[0][0]));
                ds.Tables.RemoveAt(1);
                _response.SetMaster(ds);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// How many accounts have the code in the envelope's ID (0 or 1), as the master.
        /// </summary>
        public IEnvelope GetByID(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            _response.SetMaster(0);
            try
            {
                _response.SetMaster(new CashBankDL().GetByCode(Utilities.CompanyCode, envelope.ID).Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Inserts the account (AP_BANK) the envelope holds; returns the rows inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_BANK)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the account the envelope holds; who created it and when stay as they were.
        /// Returns the rows updated.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AP_BANK)envelope.GetMaster(), new[] { "BNK_CO_CODE", "BNK_CODE" }, "BNK_CREATEDBY", "BNK_CREATEDWHEN", "BNK_SITE_CODE");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the account: 1 when deleted, 3 when it could not be.
        /// </summary>
        public int DeleteCshBnk(string code)
        {
            int result = 3;
            try
            {
                result = new CashBankDL().Delete(Utilities.CompanyCode, code) == 1 ? 1 : 3;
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
