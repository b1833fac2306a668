using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the fiscal calendar of the current company.
    /// </summary>
    public class Calendar : IBLCalendar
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

        /// <summary>
        /// For the company in the envelope's ID: the calendar years to choose from in the master
        /// and the company's own periods in the detail.
        /// </summary>
        public IEnvelope GetByID(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                ChangeYearDL objChangeYearDl = new ChangeYearDL();
                _response.SetMaster(objChangeYearDl.GetCalendarYears());
                _response.SetDetail(objChangeYearDl.GetCompanyPeriods(envelope.ID));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Saves the current year and period of the user (GI_USERS) in the master. Returns the
        /// rows changed, 1 when saved.
        /// </summary>
        public int Edit(IEnvelope envelope)
        {
            int result = 0;
            try
            {
                GI_USERS user = (GI_USERS)envelope.GetMaster();
                ChangeYearDL objChangeYearDl = new ChangeYearDL();
                result = objChangeYearDl.UpdateYearAndPeriod(user.USR_ID, user.USR_CRNT_YEAR, Convert.ToInt32(user.USR_CRNT_PER));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Gives a company the periods of a calendar year, copied from a company that has them.
        /// Returns 1 when the periods exist afterwards.
        /// </summary>
        public int CreatePeriod(string year, string companyCode)
        {
            try
            {
                ChangeYearDL objChangeYearDl = new ChangeYearDL();
                objChangeYearDl.CopyPeriods(year, companyCode, Utilities.User);
                return objChangeYearDl.GetCompanyPeriods(companyCode).Tables[0].Rows.Count > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return 0;
        }

        // Business layer of the fiscal calendar: entering a year's periods.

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
