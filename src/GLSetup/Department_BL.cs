using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the departments (PKG_DEPARTMENT), each linked to an account and a cost
    /// centre.
    /// </summary>
    public partial class Department_BL : IBLDepartment
    {
        private readonly SetupTableDL _dl = new SetupTableDL("PKG_DEPARTMENT", "DEP_CO_CODE", "DEP_CODE", "DEP_DESC");

        /// <summary>
        /// A department with the masked codes of its account and cost centre.
        /// </summary>
        private const string WithMasks = "SELECT D.*, A.CA_ACC_CODE_MASK, A.CA_TITLE, C.CC_COSTCNTR_CODE_MASK, C.CC_DESC FROM PKG_DEPARTMENT D " +
            "LEFT JOIN GL_CHARTOFACC A ON A.CA_CO_CODE = D.DEP_CO_CODE AND A.CA_ACC_CODE = D.DEP_ACC_CODE " +
            "LEFT JOIN GL_COSTCNTR C ON C.CC_CO_CODE = D.DEP_CO_CODE AND C.CC_COSTCNTR_CODE = D.DEP_COSTCNTR_CODE WHERE D.DEP_CO_CODE = @0";

        #region Methods

        /// <summary>
        /// All departments of the current company (for the export).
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
        /// One department with the masked codes of its account and cost centre.
        /// </summary>
        public IEnvelope GetDeptByCode(string companyCode, string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select(WithMasks + " AND D.DEP_CODE = @1", companyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The departments of a company for the printed list.
        /// </summary>
        public IEnvelope GetDeptRptData(string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MasterTableDL.Select(WithMasks + " ORDER BY D.DEP_CODE", companyCode));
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
        /// The code of the next department: the largest number plus one, four digits.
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
        /// Adds a department: 1 when added, 0 when the code already exists.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                PKG_DEPARTMENT row = (PKG_DEPARTMENT)entity.GetMaster();
                if (string.IsNullOrWhiteSpace(row.DEP_CODE))
                {
                    row.DEP_CODE = GetMaxCode();
                }
                if (_dl.Exists(row.DEP_CO_CODE, row.DEP_CODE))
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
        /// Saves a department: 1 when saved.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                PKG_DEPARTMENT row = (PKG_DEPARTMENT)entity.GetMaster();
                row.DEP_CO_CODE = row.DEP_CO_CODE ?? Utilities.CompanyCode;
                result = _dl.Update(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a department: 1 when deleted.
        /// </summary>
        public int DeleteDepartment(string companyCode, string code)
        {
            int result = 0;
            try
            {
                result = _dl.Delete(companyCode, code);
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
