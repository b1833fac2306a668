using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using GLDataLayer.GL;

namespace GLSetup
{
    public partial class Voucher_BL
    {
        #region Voucher list

        /// <summary>
        /// The periods of a year of the company (CL_PER, CL_TITLE, CL_ST_DT, CL_END_DT).
        /// </summary>
        public IEnvelope GetPeriod(string year)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetPeriods(Utilities.CompanyCode, year));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One page of the active voucher types of a company, filtered on code and title; the
        /// detail is the number of all of them.
        /// </summary>
        public IEnvelope GridPopulationResult(int pageIndex, int pageSize, string code, string title, string userId, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                int total;
                _response.SetMaster(new VoucherEntryDL().GetVoucherTypePage(companyCode, pageIndex, pageSize, code, title, out total));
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
        /// The levels of the chart of accounts (CA_LVL).
        /// </summary>
        public IEnvelope CALevelBind()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetAccountLevels(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of the vouchers of a type in a year and period (0: every period) that meet
        /// the further condition, for the voucher explorer's report.
        /// </summary>
        public IEnvelope RptVoucherExplorerData(bool debitEntries, bool groupLevel, string level, string year, int period, string voucherType, string where, object[] values)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherLines(Utilities.CompanyCode, year, period, voucherType, debitEntries, where, values));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

        #region Voucher copy

        /// <summary>
        /// The vouchers of a type in a period that are not deleted, with VERIFIED and POSTED flags.
        /// </summary>
        public IEnvelope GetNotDltdVouchers(string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetVouchers(voucherType, companyCode, year, period, siteFrom, siteTo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The companies (CI_CODE, CI_NAME).
        /// </summary>
        public IEnvelope GetAllCompanies()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetCompanies());
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One voucher type of a company (GL_VCHRTYPE).
        /// </summary>
        public IEnvelope GetVoucherType(string userId, string companyCode, string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherType(companyCode, voucherType));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// True when voucher voucherNo of the type copied to is already in the period.
        /// </summary>
        public bool CheckIfVoucherExist(string fromType, string toType, string voucherNo, string companyCode, string year, int period, string siteCode)
        {
            bool result = false;
            try
            {
                result = new VoucherEntryDL().GetMaster(companyCode, toType, year, period, voucherNo).Tables[0].Rows.Count > 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Copies a voucher to another type under the same number in the same period: 1 when copied.
        /// </summary>
        public int CopyVouchers(string fromType, string toType, string voucherNo, string companyCode, string year, int period, string siteCode, string posted, string verified)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().CopyMaster(companyCode, year, period, fromType, voucherNo, toType, voucherNo, period, null, posted, verified, Utilities.User) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Copies the lines of a voucher as CopyVouchers copies its header: 1 when copied.
        /// </summary>
        public int CopyVouchersDetail(string fromType, string toType, string voucherNo, string companyCode, string year, int period, string siteCode, string posted, string verified)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().CopyLines(companyCode, year, period, fromType, voucherNo, toType, voucherNo, period, null, posted, verified, Utilities.User) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Copies a voucher as number toNo of a type in period toPeriod, dated date: 1 when copied.
        /// </summary>
        public int CopySingleVoucher(string fromType, string toType, string voucherNo, string toNo, string companyCode, string year, int period, int toPeriod, DateTime date, string siteCode, string posted, string verified)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().CopyMaster(companyCode, year, period, fromType, voucherNo, toType, toNo, toPeriod, date, posted, verified, Utilities.User) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// Copies the lines of a voucher as CopySingleVoucher copies its header: 1 when copied.
        /// </summary>
        public int CopySingleVoucherDetail(string fromType, string toType, string voucherNo, string toNo, string companyCode, string year, int period, int toPeriod, DateTime date, string siteCode, string posted, string verified)
        {
            int result = 0;
            try
            {
                result = new VoucherEntryDL().CopyLines(companyCode, year, period, fromType, voucherNo, toType, toNo, toPeriod, date, posted, verified, Utilities.User) > 0 ? 1 : 0;
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }
}
