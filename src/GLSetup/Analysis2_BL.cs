using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of analysis code 2.
    /// </summary>
    public partial class Analysis2_BL : IBLAnalysis2
    {
        #region Methods

        /// <summary>
        /// All analysis-2 codes of the current company.
        /// </summary>
        public IEnvelope GetallAnalysis2()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new AnalysisDL(2).GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One analysis-2 code.
        /// </summary>
        public IEnvelope GetAnaly2ByCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new AnalysisDL(2).GetByCode(Utilities.CompanyCode, code));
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
                _response.SetMaster(new AnalysisDL(2).GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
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
                GL_ANALYSIS2 row = (GL_ANALYSIS2)entity.GetMaster();
                AnalysisDL dl = new AnalysisDL(2);
                if (dl.GetByCode(row.AN2_CO_CODE, row.AN2_CODE).Tables[0].Rows.Count > 0)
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
                GL_ANALYSIS2 row = (GL_ANALYSIS2)entity.GetMaster();
                row.AN2_CO_CODE = Utilities.CompanyCode;
                row.AN2_CREATEDBY = null;
                row.AN2_CREATEDWHEN = null;
                result = new AnalysisDL(2).Update(row);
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
        public int DeleteAnalysis2(string code)
        {
            int result = 0;
            try
            {
                AnalysisDL dl = new AnalysisDL(2);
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
