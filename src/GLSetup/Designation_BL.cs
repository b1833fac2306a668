using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the designations (PR_DESIGNATION).
    /// </summary>
    public partial class Designation_BL : IBLDesignation
    {
        private readonly SetupTableDL _dl = new SetupTableDL("PR_DESIGNATION", "DG_CO_CODE", "DG_CODE", "DG_DESC");

        #region Methods

        /// <summary>
        /// All designations of the current company.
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
        /// One designation.
        /// </summary>
        public IEnvelope GetDesgByCode(string code)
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
        /// The code of the next designation: the largest number plus one, four digits.
        /// </summary>
        public string GetMaxCode()
        {
            string result = "";
            try
            {
                result = _dl.NextNumber(Utilities.CompanyCode).ToString("0000");
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Adds a designation: 1 when added, 0 when the code already exists.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                PR_DESIGNATION row = (PR_DESIGNATION)entity.GetMaster();
                if (string.IsNullOrWhiteSpace(row.DG_CODE))
                {
                    row.DG_CODE = GetMaxCode();
                }
                if (_dl.Exists(row.DG_CO_CODE, row.DG_CODE))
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
        /// Saves a designation: 1 when saved.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                PR_DESIGNATION row = (PR_DESIGNATION)entity.GetMaster();
                row.DG_CO_CODE = row.DG_CO_CODE ?? Utilities.CompanyCode;
                row.DG_CREATEDBY = null;
                row.DG_CREATEDWHEN = null;
                result = _dl.Update(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a designation: 1 when deleted.
        /// </summary>
        public int DeleteDesgination(string code)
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

    /// <summary>
    /// Printed list of the designations.
    /// </summary>
    public partial class RptDesignations : RptIBLDesignations
    {
        public IEnvelope rptGetAll()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new SetupTableDL("PR_DESIGNATION", "DG_CO_CODE", "DG_CODE", "DG_DESC").GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }
    }
}
