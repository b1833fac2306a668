using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AR;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;
using GLDataLayer.AR;

namespace GLSetup.AR
{
    /// <summary>
    /// Business layer of the customer post-dated cheques.
    /// </summary>
    public class PostedDateBL : IBLPstDtdChqAR
    {
        #region Methods

        /// <summary>
        /// Every post-dated cheque of the company with its bank's name, in code order.
        /// </summary>
        public IEnvelope GetallBanks(string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerPstDtdChqDL().GetAll(companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The post-dated cheque of the company with the code.
        /// </summary>
        public IEnvelope GetSpecificBank(string companyCode, string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CustomerPstDtdChqDL().GetByCode(companyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the grid; the detail holds the number of matching cheques.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string codeFilter, string nameFilter)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = new CustomerPstDtdChqDL().GetPage(Utilities.CompanyCode, pageIndex, pageSize, codeFilter, nameFilter);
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
        /// Inserts the post-dated cheque (AR_POSTDTCHQ) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AR_POSTDTCHQ)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the post-dated cheque the envelope holds; who created it and when stay as they
        /// were. Returns the rows updated.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AR_POSTDTCHQ)envelope.GetMaster(), new[] { "APC_COCODE", "APC_CHQ_CODE" }, "APC_CREATEDBY", "APC_CREATEDWHEN", "APC_SITE_CODE");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the post-dated cheque with the code: 1 when deleted, 3 when it cannot be.
        /// </summary>
        public int DeletePstDtdChq(string code)
        {
            int result = 3;
            try
            {
                if (new CustomerPstDtdChqDL().Delete(Utilities.CompanyCode, code) == 1) result = 1;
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
