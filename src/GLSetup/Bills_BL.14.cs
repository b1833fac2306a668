using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.AP;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the supplier bills.
    /// </summary>
    public partial class Bills_BL : IBLBills
    {
        #region Enquiry

        /// <summary>
        /// The bills of the company's current year (table "Bill"), each with its amount, what its
        /// payments settled and its open balance.
        /// </summary>
        public IEnvelope GetAll(IEnvelope envelope)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BillsDL().GetBillList(Utilities.CompanyCode, Utilities.SiteCode, Utilities.Curr_Year, "0", "9", "0", "1", null, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The open balance of the bill: its net amount less what payments have settled of it.
        /// </summary>
        public decimal getbillinfo(string companyCode, string siteCode, string year, int period, string billNo)
        {
            decimal result = 0;
            try
            {
                result = new BillsDL().GetOpenBalance(companyCode, siteCode, year, period, billNo);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The bills of the current year whose verified and posted tags fall in the ranges and
        /// whose date falls in the dates given (an empty date leaves that end open).
        /// </summary>
        public IEnvelope GetSelectRecord(string frVerified, string toVerified, string frPosted, string toPosted, string dateTo, string dateFrom)
        {
            IEnvelope _response = new Envelope();
            try
            {
                DateTime? from = string.IsNullOrWhiteSpace(dateFrom) ? (DateTime?)null : Convert.ToDateTime(dateFrom);
                DateTime? to = string.IsNullOrWhiteSpace(dateTo) ? (DateTime?)null : Convert.ToDateTime(dateTo);
                _response.SetMaster(new BillsDL().GetBillList(Utilities.CompanyCode, Utilities.SiteCode, Utilities.Curr_Year, frVerified, toVerified, frPosted, toPosted, from, to));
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
