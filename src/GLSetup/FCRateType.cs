using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the foreign-currency rate types (GL_FC_RATE_TYPE).
    /// </summary>
    public partial class FCRateType : IBLFCRateType
    {
        private readonly SetupTableDL _dl = new SetupTableDL("GL_FC_RATE_TYPE", "FCT_CO_CODE", "FCT_CODE", "FCT_DESC");

        #region Methods

        /// <summary>
        /// All rate types of the current company.
        /// </summary>
        public IEnvelope GetAllFcRateType()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// All rate types of the current company (for the export).
        /// </summary>
        public IEnvelope GetAll(IEnvelope entity)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One rate type.
        /// </summary>
        public IEnvelope GetFcRateTypeById(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(_dl.GetByCode(Utilities.CompanyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One rate type, with the number of rows found in the detail.
        /// </summary>
        public IEnvelope FC_Code(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DataSet ds = _dl.GetByCode(Utilities.CompanyCode, code);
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
        /// One page for a grid with custom paging: the page in the master, the count of all rows in the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(_dl.GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The number of date-wise exchange rates of a rate type.
        /// </summary>
        public int FC_ChildRecord(string code)
        {
            int result = 0;
            try
            {
                result = MasterTableDL.Count("SELECT COUNT(*) FROM GL_CURRDATEWISE WHERE CD_CO_CODE = @0 AND CD_FC_RATE_TYPE = @1", Utilities.CompanyCode, code);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Adds a rate type: 1 when added, 0 when the code already exists.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_FC_RATE_TYPE row = (GL_FC_RATE_TYPE)entity.GetMaster();
                if (_dl.Exists(row.FCT_CO_CODE, row.FCT_CODE))
                {
                    return 0;
                }
                result = _dl.Insert(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves a rate type: 1 when saved.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_FC_RATE_TYPE row = (GL_FC_RATE_TYPE)entity.GetMaster();
                row.FCT_CO_CODE = row.FCT_CO_CODE ?? Utilities.CompanyCode;
                row.FCT_CREATEDBY = null;
                row.FCT_CREATEDWHEN = null;
                result = _dl.Update(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a rate type: 1 when deleted.
        /// </summary>
        public int DeleteByCode(string code)
        {
            int result = 0;
            try
            {
                result = _dl.Delete(Utilities.CompanyCode, code);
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
