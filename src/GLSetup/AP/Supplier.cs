using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.AP;
using iSherp_Core.Schema_Classes;
using GLDataLayer.AP;

namespace GLSetup.AP
{
    /// <summary>
    /// Business layer of the supplier types of the current company.
    /// </summary>
    public partial class Supplier : IBLSupplier
    {
        #region Variables

        private readonly CodeTableDL _typeDl = new CodeTableDL("AP_SUPPLIER_TYPE", "SUP_CO_CODE", "SP_TYPE_CODE", "SP_TYPEDESC");

        #endregion

        #region Supplier types

        /// <summary>
        /// One page of the supplier types whose code contains the filter; the detail holds the
        /// number of matching types.
        /// </summary>
        public IEnvelope SelectSupplierType(string code, int pageIndex, int pageSize)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _typeDl.GetPage(Utilities.CompanyCode, pageIndex, pageSize, code, "");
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
        /// The supplier type with the code; the detail holds how many types have it (0 or 1).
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
        /// The customers and suppliers of the type; the detail holds how many there are.
        /// </summary>
        public IEnvelope CustSuppCheck(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = SchemaSql.Select("SELECT CST_CODE FROM AP_CUSTSUPPLIER WHERE CST_CO_CODE = @0 AND CS_CSTTYPE_CODE = @1", Utilities.CompanyCode, code);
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
        /// Every supplier type, for the print.
        /// </summary>
        public IEnvelope RptSupplierType()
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
        /// Inserts the supplier type (AP_SUPPLIER_TYPE) the envelope holds; returns the rows
        /// inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Insert((AP_SUPPLIER_TYPE)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the description and the active tag of the supplier type the envelope holds;
        /// returns the rows updated.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                result = SchemaSql.Update((AP_SUPPLIER_TYPE)envelope.GetMaster(), new[] { "SUP_CO_CODE", "SP_TYPE_CODE" }, "SUP_SITE_CODE");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes the supplier type; returns the rows deleted.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                result = _typeDl.Delete(Utilities.CompanyCode, code, null, null, null);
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
