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

        /// <summary>
        /// The period statuses (CL_CLOSED) as the period end screen reads them.
        /// </summary>
        private const string Open = "0";
        private const string Temporary = "1";
        private const string Permanently = "2";

        #region Period end

        /// <summary>
        /// The number of companies.
        /// </summary>
        public int CompInfoCount()
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().CountCompanies();
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The user value of a preference of the current company; "0" when it is not set.
        /// </summary>
        public string PrefDetail(string appCode, string programCode, string propertyCode)
        {
            string result = "0";
            try
            {
                object value = new PeriodEndDL().GetPreference(Utilities.CompanyCode, appCode, programCode, propertyCode);
                result = value == null || value == DBNull.Value || Convert.ToString(value) == "" ? "0" : Convert.ToString(value);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Closes a period of the current company temporarily (CL_CLOSED "1"): 1 when closed.
        /// </summary>
        public int PrefUpdate(string year, int period)
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().SetStatus(Utilities.CompanyCode, year, period, Temporary, Utilities.User) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The number of periods the current company's calendar has for a year.
        /// </summary>
        public int PrefCount(string year)
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().CountPeriods(Utilities.CompanyCode, year);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The calendar row of a period, for its status before a permanent close.
        /// </summary>
        public IEnvelope Permanent(string year, int period, string siteCode, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CalendarDL().GetByYearAndPeriod(companyCode, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The calendar row of a period, for its status before a cancel.
        /// </summary>
        public IEnvelope CheckCancelPer(string year, int period, string siteCode, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new CalendarDL().GetByYearAndPeriod(companyCode, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The number of unposted vouchers of a period; -1 when they cannot be counted.
        /// </summary>
        public int CheckVM(string year, int period, string companyCode)
        {
            int result = -1;
            try
            {
                result = new PeriodEndDL().CountUnposted(companyCode, year, period);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes the current company's generated-voucher rows of the years before this one: 1 when done.
        /// </summary>
        public int DeleteTP(string year, int period)
        {
            int result = 0;
            try
            {
                new PeriodEndDL().DeleteTracksBefore(Utilities.CompanyCode, year);
                result = 1;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// 1 when no generated-voucher rows of the years before this one are left, else 0.
        /// </summary>
        public int CheckDeletionTP(string year, int period, string companyCode)
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().GetTracks(companyCode, year, period, true).Tables[0].Rows.Count == 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// What stands in the way of the permanent close (the second function) of a period: the period
        /// itself already permanently closed, earlier periods of the year still open and the period's
        /// unposted vouchers. 0 lets the close be confirmed.
        /// </summary>
        public int CountSecondFunction(string year, int period, string companyCode)
        {
            int result = -1;
            try
            {
                PeriodEndDL dl = new PeriodEndDL();
                result = dl.CountStatus(companyCode, year, period, Permanently) + dl.CountOpenBefore(companyCode, year, period) + dl.CountUnposted(companyCode, year, period);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Closes a period permanently (CL_CLOSED "2"): 1 when closed.
        /// </summary>
        public int UpdateSecondFunctionb(string year, int period, string userId, string companyCode)
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().SetStatus(companyCode, year, period, Permanently, userId) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The number of vouchers the processes generated for a period.
        /// </summary>
        public int RetrieveCount(string year, int period, string companyCode)
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().GetTracks(companyCode, year, period, false).Tables[0].Rows.Count;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The vouchers the processes generated for a period (GL_TRACKPROCESS rows).
        /// </summary>
        public IEnvelope RetrieveData(string year, int period, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new PeriodEndDL().GetTracks(companyCode, year, period, false));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Removes the lines of a generated voucher: 1 when removed.
        /// </summary>
        public int DeleteVchrDetail(string companyCode, string year, int period, string voucherType, string voucherNo, string siteCode)
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().DeleteVoucherRows("GL_VCHRDETAIL", companyCode, year, period, voucherType, voucherNo, siteCode) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes the generated-voucher row of a generated voucher: 1 when removed.
        /// </summary>
        public int DeleteTrackProcess(string companyCode, string year, int period, string voucherType, string voucherNo, string siteCode)
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().DeleteVoucherRows("GL_TRACKPROCESS", companyCode, year, period, voucherType, voucherNo, siteCode) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Removes the header of a generated voucher: 1 when removed.
        /// </summary>
        public int DeleteVchrMaster(string companyCode, string year, int period, string voucherType, string voucherNo, string siteCode)
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().DeleteVoucherRows("GL_VCHRMASTER", companyCode, year, period, voucherType, voucherNo, siteCode) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Opens a temporarily closed period again (CL_CLOSED "0"): 1 when opened.
        /// </summary>
        public int CancelUpdate(string year, int period, string userId, string companyCode)
        {
            int result = 0;
            try
            {
                result = new PeriodEndDL().SetStatus(companyCode, year, period, Open, userId) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    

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
