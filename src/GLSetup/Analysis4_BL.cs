using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of analysis code 4.
    /// </summary>
    public partial class Analysis4_BL : IBLAnalysis4
    {
        #region Methods

        /// <summary>
        /// All analysis-4 codes of the current company.
        /// </summary>
        public IEnvelope GetallAnalysis4()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new AnalysisDL(4).GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One analysis-4 code.
        /// </summary>
        public IEnvelope GetAnaly4ByCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new AnalysisDL(4).GetByCode(Utilities.CompanyCode, code));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of codes for a grid with custom paging: the page in the master, the count of all rows in the detail.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new AnalysisDL(4).GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Adds a code: 1 when added, 0 when the code already exists.
        /// </summary>
        public int Insert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_ANALYSIS4 row = (GL_ANALYSIS4)entity.GetMaster();
                AnalysisDL dl = new AnalysisDL(4);
                if (dl.GetByCode(row.AN4_CO_CODE, row.AN4_CODE).Tables[0].Rows.Count > 0)
                {
                    return 0;
                }
                result = dl.Insert(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Saves the title and active flag of a code: 1 when saved.
        /// </summary>
        public int Edit(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_ANALYSIS4 row = (GL_ANALYSIS4)entity.GetMaster();
                row.AN4_CO_CODE = Utilities.CompanyCode;
                row.AN4_CREATEDBY = null;
                row.AN4_CREATEDWHEN = null;
                result = new AnalysisDL(4).Update(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Deletes a code: 1 when deleted, 3 when vouchers use it or it can not be deleted.
        /// </summary>
        public int DeleteAnalysis4(string code)
        {
            int result = 0;
            try
            {
                AnalysisDL dl = new AnalysisDL(4);
                if (dl.InUse(Utilities.CompanyCode, code))
                {
                    return 3;
                }
                result = dl.Delete(Utilities.CompanyCode, code) == 1 ? 1 : 3;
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
