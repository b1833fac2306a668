using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of analysis code 1.
    /// </summary>
    public class Analysis1_BL : IBLAnalysis1
    {
        #region Methods

        /// <summary>
        /// All analysis-1 codes of the current company.
        /// </summary>
        public IEnvelope GetallAnalysis1()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new AnalysisDL(1).GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One analysis-1 code.
        /// </summary>
        public IEnvelope GetAnaly1ByCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new AnalysisDL(1).GetByCode(Utilities.CompanyCode, code));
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
                _response.SetMaster(new AnalysisDL(1).GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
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
                GL_ANALYSIS1 row = (GL_ANALYSIS1)entity.GetMaster();
                AnalysisDL dl = new AnalysisDL(1);
                if (dl.GetByCode(row.AN1_CO_CODE, row.AN1_CODE).Tables[0].Rows.Count > 0)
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
                GL_ANALYSIS1 row = (GL_ANALYSIS1)entity.GetMaster();
                row.AN1_CO_CODE = Utilities.CompanyCode;
                row.AN1_CREATEDBY = null;
                row.AN1_CREATEDWHEN = null;
                result = new AnalysisDL(1).Update(row);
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
        public int DeleteAnalysis1(string code)
        {
            int result = 0;
            try
            {
                AnalysisDL dl = new AnalysisDL(1);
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

        /// <summary>
        /// The installation parameters: names, switches and masks of the analyses.
        /// </summary>
        public IEnvelope GetParameters()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(AnalysisDL.GetParameters());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The codes of all analyses of a company for the printed list.
        /// </summary>
        public IEnvelope GetRptData(string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(AnalysisDL.GetReportData(companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The code of the next analysis-1 code of the current company: the largest number plus
        /// one, four digits.
        /// </summary>
        public string GetMaxCode()
        {
            string result = "";
            try
            {
                result = new AnalysisDL(1).NextNumber(Utilities.CompanyCode).ToString("0000");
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
