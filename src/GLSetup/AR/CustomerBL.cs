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
    /// Business layer of the customer types as the customer screens list them.
    /// </summary>
    public partial class CustomerBL : IBLsupplierAR
    {
        #region Variables

        private readonly CustomerTypeDL _typeDl = new CustomerTypeDL();

        #endregion

        #region Methods

        /// <summary>
        /// The customer types of the current company.
        /// </summary>
        public IEnvelope RptSupplierType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_typeDl.GetTypes(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the customer types whose code contains the filter; the detail holds the
        /// number of matching types.
        /// </summary>
        public IEnvelope SelectSupplierType(string code, int pageIndex, int pageSize)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _typeDl.GetPage(Utilities.CompanyCode, pageIndex, pageSize, code);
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
        /// The customer type with the code; the detail holds how many types have it (0 or 1).
        /// </summary>
        public IEnvelope SearchbyCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _typeDl.GetByCode(Utilities.CompanyCode, code);
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The customers of the type; the detail holds how many there are.
        /// </summary>
        public IEnvelope CustSuppCheck(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _typeDl.GetCustomers(Utilities.CompanyCode, code);
                _response.SetMaster(ds);
                _response.SetDetail(ds.Tables[0].Rows.Count);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Every customer type (code and description), for the export.
        /// </summary>
        public IEnvelope GetAll(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_typeDl.GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Inserts the customer type the envelope holds; returns the rows inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_CUSTOMER_TYPE)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the description and the active tag of the customer type the envelope holds;
        /// returns the rows updated.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AP_CUSTOMER_TYPE)envelope.GetMaster(), new[] { "CP_CO_CODE", "CP_TYPE_CODE" }, "CP_SITE_CODE", "CP_CREATEDWHEN");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the customer type unless a customer has it; returns the rows deleted.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                result = _typeDl.Delete(Utilities.CompanyCode, code);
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
