using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class Calendar : IBLCalendar
    {
        #region Methods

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

        #endregion
    }
}
