using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the fiscal calendar of the current company.
    /// </summary>
    public partial class Calendar : IBLCalendar
    {
        #region Methods

        /// <summary>
        /// The periods of a year.
        /// </summary>
        public IEnvelope GetDataByCode(string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                CalendarDL objCalendarDl = new CalendarDL();
                _response.SetMaster(objCalendarDl.GetDataByCode(Utilities.CompanyCode, year));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One period of a year: its title, dates and status; the detail holds every period of the
        /// year, the opening period 0 included.
        /// </summary>
        public IEnvelope GetCalenderInfoYearAndPerWise(string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                CalendarDL objCalendarDl = new CalendarDL();
                _response.SetMaster(objCalendarDl.GetByYearAndPeriod(Utilities.CompanyCode, year, period));
                _response.SetDetail(new YearEndDL().GetCalendar(Utilities.CompanyCode, year));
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
