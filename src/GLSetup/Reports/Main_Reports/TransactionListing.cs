using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the cost-centre history and the comparative cost-centre-wise statement.
    /// </summary>
    public partial class TransactionListing : IBLTransactionListing
    {
        #region Methods

        /// <summary>
        /// The cost-centre history: the debits, credits and balance of the lines meeting the
        /// condition for each cost centre, account and period of the range.
        /// </summary>
        public IEnvelope RptCostCentreHistorySelection(string whereCondition, object[] values, string fromPeriod, string toPeriod)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetCostCentreHistory(Utilities.CompanyCode, whereCondition, values, true));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The comparative cost-centre-wise statement: the debits, credits and balance of the lines
        /// meeting the condition for each cost centre and account over the periods of the range.
        /// </summary>
        public IEnvelope RptComparativeCostCentreHistoryWise(string whereCondition, object[] values, string fromPeriod, string toPeriod)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetCostCentreHistory(Utilities.CompanyCode, whereCondition, values, false));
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
