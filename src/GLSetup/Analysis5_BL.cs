using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of analysis code 5.
    /// </summary>
    public partial class Analysis5_BL : IBLAnalysis5
    {
        #region Methods

        /// <summary>
        /// All analysis-5 codes of the current company.
        /// </summary>
        public IEnvelope GetallAnalysis5()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new AnalysisDL(5).GetAll(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One analysis-5 code.
        /// </summary>
        public IEnvelope GetAnaly5ByCode(string code)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new AnalysisDL(5).GetByCode(Utilities.CompanyCode, code));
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
                _response.SetMaster(new AnalysisDL(5).GetPage(Utilities.CompanyCode, pageIndex, pageSize, filterCode, filterDesc, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion
    }
}
