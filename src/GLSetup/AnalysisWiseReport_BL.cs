using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the analysis-wise reports.
    /// </summary>
    public partial class AnalysisWiseReport_BL : IBLAnalysisWiseReport
    {
        #region Methods

        /// <summary>
        /// The analysis-wise report of the analysis the page shows (Utilities.ReportTypeAnalysisWise):
        /// for each code and account, the debits, credits and closing balance of the lines of the
        /// condition (first table) and the balance of the lines of the opening condition (second
        /// table, same row order). Each condition has its own values @0..@n.
        /// </summary>
        public IEnvelope GetAnalysisWise_report(string whereCondition, object[] values, string openingCondition, object[] openingValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetAnalysisWise(Utilities.CompanyCode, Utilities.ReportTypeAnalysisWise, whereCondition, values, openingCondition, openingValues));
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
