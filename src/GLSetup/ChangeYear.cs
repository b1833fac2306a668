using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the current year and period switch.
    /// </summary>
    public class ChangeYear : IBLChangeYear
    {
        #region Methods

        /// <summary>
        /// The calendar years of the current company (CL_YEAR).
        /// </summary>
        public IEnvelope GetCalendarYear()
        {
            IEnvelope _response = new Envelope();
            try
            {
                ChangeYearDL objChangeYearDl = new ChangeYearDL();
                _response.SetMaster(objChangeYearDl.GetCalendarYears(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The user's current year and period, with the period's title (CL_TITLE).
        /// </summary>
        public IEnvelope GetCalPerByUsrID(string userId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                ChangeYearDL objChangeYearDl = new ChangeYearDL();
                _response.SetMaster(objChangeYearDl.GetCalPerByUsrID(userId));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The users (USR_ID, USR_NAME) in id order.
        /// </summary>
        public IEnvelope GetUsers()
        {
            IEnvelope _response = new Envelope();
            try
            {
                ChangeYearDL objChangeYearDl = new ChangeYearDL();
                _response.SetMaster(objChangeYearDl.GetUsers());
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
