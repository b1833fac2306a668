using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.Schema_Classes;
using GLDataLayer.GL;

namespace GLSetup
{
    /// <summary>
    /// Business layer of the vouchers and the recurring entries of the current company.
    /// </summary>
    public partial class Voucher_BL : IBLVoucher
    {
        #region Methods

        /// <summary>
        /// The voucher types of a company.
        /// </summary>
        public IEnvelope GetAllVoucherType(string userId, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherTypeDL().GetAllByCompany(companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The vouchers of a type in a period, with VERIFIED and POSTED flags ("1" or "0").
        /// </summary>
        public IEnvelope GetVouchers(string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo)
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
        /// The recurring entries of a voucher type.
        /// </summary>
        public IEnvelope RecurringData(string voucherType, string companyCode)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetRecurring(voucherType, companyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The stored recurring entry of one voucher of a year (no row when it is not stored).
        /// </summary>
        public IEnvelope RecDataExist(string voucherType, string companyCode, string year, string voucherNo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetRecurring(voucherType, companyCode, year, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// Stores the recurring entry (GL_RECURRINGENT in the master) in place of the one kept
        /// for the same voucher: 1 when stored.
        /// </summary>
        public int ReInsert(IEnvelope entity)
        {
            int result = 0;
            try
            {
                GL_RECURRINGENT row = (GL_RECURRINGENT)entity.GetMaster();
                VoucherDL dl = new VoucherDL();
                dl.DeleteRecurring(row.REC_VCHR_TYPE, row.REC_CO_CODE, row.REC_YEAR, row.REC_VCHRNO);
                result = dl.InsertRecurring(row);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        /// <summary>
        /// The years of the calendar (CL_YEAR).
        /// </summary>
        public IEnvelope YearBind()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetYears(Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The periods of the current year (CL_PER, CL_TITLE).
        /// </summary>
        public IEnvelope PeriodBind()
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetPeriods(Utilities.CompanyCode, Utilities.Curr_Year, null));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// One period of the current year (CL_PER, CL_TITLE).
        /// </summary>
        public IEnvelope PeriodName(int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetPeriods(Utilities.CompanyCode, Utilities.Curr_Year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion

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
    

        #region Voucher explorer

        /// <summary>
        /// The verification levels of a voucher type (VTU_VERLVL, VTU_VERLVL_DESC).
        /// </summary>
        public IEnvelope GetVerifyLvl(string voucherType)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetVerifyLevels(voucherType, Utilities.CompanyCode));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The vouchers of a type in a period, for the sites from siteFrom to siteTo, that meet
        /// the further condition (its values are @0, @1, ...), with VERIFIED and POSTED flags.
        /// </summary>
        public IEnvelope GetVoucherMaster(string where, object[] values, string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherDL().GetVouchers(where, values, voucherType, companyCode, year, period, siteFrom, siteTo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The header of one voucher of the company.
        /// </summary>
        public IEnvelope GetVoucherMaster(string voucherType, string voucherNo, string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetMaster(Utilities.CompanyCode, voucherType, year, period, voucherNo));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        /// <summary>
        /// The lines of one voucher of the company, with their account titles.
        /// </summary>
        public IEnvelope GetVoucherMasterDetail(string voucherType, string voucherNo, string year, int period)
        {
            IEnvelope _response = new Envelope();
            try
            {
                _response.SetMaster(new VoucherEntryDL().GetVoucherLines(Utilities.CompanyCode, voucherType, voucherNo, year, period));
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return _response;
        }

        #endregion
    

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
                _response.SetMaster(new VoucherEntryDL().GetVoucherTypePage(companyCode, pageIndex, pageSize, code, title, userId, out total));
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
