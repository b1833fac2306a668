using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the fiscal calendar: entering a year's periods.
    /// </summary>
    public partial class Calendar : IBLCalendar
    {
        #region Methods

        /// <summary>
        /// Inserts the GL_CALENDAR period in the envelope's master part; returns the rows inserted.
        /// </summary>
        public int Insert(IEnvelope envelope)
        {
            int _result = 0;
            try
            {
                CalendarSetupDL objCalendarDl = new CalendarSetupDL();
                _result = objCalendarDl.Insert((GL_CALENDAR)envelope.GetMaster());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _result;
        }

        /// <summary>
        /// The year format of the installation parameters ("####" or "####-##").
        /// </summary>
        public string GetYearFormat()
        {
            string _format = "";
            try
            {
                CalendarSetupDL objCalendarDl = new CalendarSetupDL();
                _format = objCalendarDl.GetYearFormat(Utilities.SiteCode);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _format;
        }

        #endregion
    }
}
