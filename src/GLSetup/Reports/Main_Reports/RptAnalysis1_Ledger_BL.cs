using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the analysis-wise ledgers.
    /// </summary>
    public partial class RptAnalysis1_Ledger_BL : IBLAnalysis1_Ledger
    {
        #region Methods

        /// <summary>
        /// The ledger of the codes of the analysis the page shows (Utilities.LedgerTypeAnalysisWise):
        /// each code's lines of each account meeting the condition with the running balance and,
        /// with openingBalance, the balance brought forward from the lines of the opening
        /// condition first. Both conditions number their placeholders from one count, over one
        /// list of values.
        /// </summary>
        public IEnvelope GetAnalysis1_Ledger(string whereCondition, object[] values, bool openingBalance, bool byPeriod, string openingCondition, object[] openingValues)
        {
            IEnvelope _response = new Envelope();
            try
            {
                object[] all = openingValues != null && openingValues.Length > values.Length ? openingValues : values;
                _response.SetMaster(MainReportsDL.GetAnalysisLedger(Utilities.CompanyCode, Utilities.LedgerTypeAnalysisWise, whereCondition, openingBalance ? openingCondition : null, all));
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
