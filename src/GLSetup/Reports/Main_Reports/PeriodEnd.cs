using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Reports.Main_Reports;
using GLDataLayer.GL;

namespace GLSetup.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the period end.
    /// </summary>
    public partial class PeriodEnd : IBLPeriodEnd
    {
        #region Methods

        /// <summary>
        /// The status of a period: CL_CLOSED 0 = open, 1 = temporarily closed, 2 = permanently
        /// closed.
        /// </summary>
        public IEnvelope CheckProcess(string year, int period, string siteCode, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                CalendarDL objCalendarDl = new CalendarDL();
                _response.SetMaster(objCalendarDl.GetByYearAndPeriod(companyCode, year, period));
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
