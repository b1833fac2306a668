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
        #region Numbering

        /// <summary>
        /// The numbering settings of the document: auto-numbering, period-wise start, mask,
        /// prefix and type of each of its document types.
        /// </summary>
        public IEnvelope GetBillAutoGen(string docNo, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BillsDL().GetAutoGen(docNo, companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The highest number after the prefix used in the period; empty when none.
        /// </summary>
        public string GetMaximumDoc(string companyCode, string siteCode, string year, int period, string docType, string prefix)
        {
            return MaximumNo(companyCode, siteCode, year, period, prefix);
        }

        /// <summary>
        /// The highest number after the prefix used in the year; empty when none.
        /// </summary>
        public string GetMaximumDoc(string companyCode, string siteCode, string year, string docType, string prefix)
        {
            return MaximumNo(companyCode, siteCode, year, null, prefix);
        }

        /// <summary>
        /// The highest number used in the period; empty when none.
        /// </summary>
        public string GetMaximumDocNoPrefix(string companyCode, string siteCode, string year, int period, string docType)
        {
            return MaximumNo(companyCode, siteCode, year, period, "");
        }

        /// <summary>
        /// The highest number used in the year; empty when none.
        /// </summary>
        public string GetMaximumDocNoPrefix(string companyCode, string siteCode, string year, string docType)
        {
            return MaximumNo(companyCode, siteCode, year, null, "");
        }

        /// <summary>
        /// True when a bill of the period already has the number.
        /// </summary>
        public bool CountMasterBillPeriod(string companyCode, string siteCode, string year, int period, string billNo)
        {
            bool result = false;
            try
            {
                result = new BillsDL().CountBills(companyCode, siteCode, year, period, billNo) > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// True when a bill of the year already has the number.
        /// </summary>
        public bool CountMasterBillYear(string companyCode, string siteCode, string year, string billNo)
        {
            bool result = false;
            try
            {
                result = new BillsDL().CountBills(companyCode, siteCode, year, null, billNo) > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        private string MaximumNo(string companyCode, string siteCode, string year, int? period, string prefix)
        {
            string result = "";
            try
            {
                result = new BillsDL().GetMaximumNo(companyCode, siteCode, year, period, prefix);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion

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
    

        #region Verification

        /// <summary>
        /// The verification levels (DSV_VERLVL) of the program in the document setup of the
        /// current company.
        /// </summary>
        public IEnvelope GetBillLvl(int programId)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new BillsDL().GetVerifyLevels(Utilities.CompanyCode, programId));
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
