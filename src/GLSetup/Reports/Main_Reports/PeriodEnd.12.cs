using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    public partial class PeriodEnd
    {
        #region Reports

        /// <summary>
        /// The periods of a year of the current company with their dates and status
        /// (CL_CLOSED 0 = Open, 1 = Temporarily Closed, 2 = Permanently Closed), for the period
        /// end status report.
        /// </summary>
        public IEnvelope RptPeriodEnd(string user, string footer, string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(MainReportsDL.GetPeriodStatus(Utilities.CompanyCode, year));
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
