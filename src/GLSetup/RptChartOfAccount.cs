using System;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the chart-of-accounts report.
    /// </summary>
    public partial class RptChartOfAccount : RptIBLChartOfAccount
    {
        #region Methods

        /// <summary>
        /// The accounts of the current company meeting the condition (over @0..@n), with the
        /// cost centre each names, in code order.
        /// </summary>
        public IEnvelope rptChartOfAccount(string whereCondition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetChartOfAccounts(Utilities.CompanyCode, whereCondition, values));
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
