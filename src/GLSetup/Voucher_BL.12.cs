using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class Voucher_BL
    {
        #region Enquiries

        /// <summary>
        /// Debit, credit and running balance of the lines meeting the condition in each period of
        /// the year (CL_PER, CL_TITLE, DEBIT, CREDIT, BALANCE).
        /// </summary>
        public IEnvelope GetAccountSummary(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex, string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(VoucherEnquiryDL.GetAccountSummary(condition, values, companyCode, siteCode, year, pageSize, pageIndex));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The first account of the chart of accounts (CA_ACC_CODE, CA_TITLE).
        /// </summary>
        public IEnvelope TopChartOfAccount()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(VoucherEnquiryDL.GetAccounts("", new object[0], Utilities.CompanyCode, false));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The accounts meeting the condition, the next one first.
        /// </summary>
        public IEnvelope CodeIncrement(string condition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(VoucherEnquiryDL.GetAccounts(condition, values, Utilities.CompanyCode, false));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The accounts meeting the condition, the previous one first.
        /// </summary>
        public IEnvelope CodeDecrement(string condition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(VoucherEnquiryDL.GetAccounts(condition, values, Utilities.CompanyCode, true));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the balances of the accounts with lines meeting the condition; the detail
        /// is the number of all of them.
        /// </summary>
        public IEnvelope GetBalanceSummary(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(VoucherEnquiryDL.GetBalanceSummary(condition, values, companyCode, siteCode, pageSize, pageIndex, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// One page of the voucher lines meeting the condition; the detail is the number of all
        /// of them.
        /// </summary>
        public IEnvelope GetVoucherDetail(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(VoucherEnquiryDL.GetVoucherDetail(condition, values, companyCode, siteCode, pageSize, pageIndex, out total));
                _response.SetDetail(total);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
                _response.SetDetail(0);
            }
            return _response;
        }

        /// <summary>
        /// The numbers of the vouchers of the current year meeting the condition (over VM_VCHR_TYPE
        /// and VM_PER), saved ones with VM_DELETED 0 and deleted ones (GL_DELVCHRMST) with 1.
        /// </summary>
        public IEnvelope rptListOfUnusedVchrs(string condition, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(VoucherEnquiryDL.GetVoucherNumbers(condition, values, Utilities.CompanyCode, Utilities.Curr_Year));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The saved vouchers of a type in a period of the current year, in number order.
        /// </summary>
        public IEnvelope GetVchrs(string voucherType, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(VoucherEnquiryDL.GetVoucherNumbers("(VM_VCHR_TYPE = @0) and (VM_PER = @1) and (VM_DELETED = @2)", new object[] { voucherType, period, "0" },
                    Utilities.CompanyCode, Utilities.Curr_Year));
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
