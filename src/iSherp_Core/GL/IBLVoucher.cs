/*
 * Declares the vouchers and recurring entries business layer contract: lookups of voucher type,
 * year, period and level, voucher lists bounded by a from-site and to-site, copy operations,
 * explorer and summary reports, and master and detail reads. Filtered reports take a condition
 * string with an object array of its values. The empty namespaces after the interface declare no
 * types.
 */
using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the vouchers (GL_VCHRMASTER) and the recurring entries
    /// (GL_RECURRINGENT).
    /// </summary>
    public partial interface IBLVoucher
    {
        IEnvelope GetAllVoucherType(string userId, string companyCode);
        /// <summary>
        /// GetVouchers and GetNotDltdVouchers take identical arguments: voucher type, company,
        /// year, period, and a from-site and to-site.
        /// </summary>
        IEnvelope GetVouchers(string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo);
        IEnvelope RecurringData(string voucherType, string companyCode);
        IEnvelope RecDataExist(string voucherType, string companyCode, string year, string voucherNo);
        int ReInsert(IEnvelope entity);
        IEnvelope YearBind();
        IEnvelope PeriodBind();
        IEnvelope PeriodName(int period);
        IEnvelope GetPeriod(string year);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string code, string title, string userId, string companyCode);
        IEnvelope CALevelBind();
        IEnvelope GetNotDltdVouchers(string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo);
        IEnvelope GetAllCompanies();
        IEnvelope GetVoucherType(string userId, string companyCode, string voucherType);
        /// <summary>
        /// The copy members come in master and detail pairs with matching arguments. This existence
        /// check takes the same keys without the posted and verified strings.
        /// </summary>
        bool CheckIfVoucherExist(string fromType, string toType, string voucherNo, string companyCode, string year, int period, string siteCode);
        int CopyVouchers(string fromType, string toType, string voucherNo, string companyCode, string year, int period, string siteCode, string posted, string verified);
        int CopyVouchersDetail(string fromType, string toType, string voucherNo, string companyCode, string year, int period, string siteCode, string posted, string verified);
        /// <summary>
        /// The single-voucher pair adds a target number, a target period and a date, so a copy can
        /// be written under a different number and period than its source.
        /// </summary>
        int CopySingleVoucher(string fromType, string toType, string voucherNo, string toNo, string companyCode, string year, int period, int toPeriod, DateTime date, string siteCode, string posted, string verified);
        int CopySingleVoucherDetail(string fromType, string toType, string voucherNo, string toNo, string companyCode, string year, int period, int toPeriod, DateTime date, string siteCode, string posted, string verified);
        /// <summary>
        /// Two bools select debit entries and group level. Level, year, period and voucher type
        /// come before the condition and its values.
        /// </summary>
        IEnvelope RptVoucherExplorerData(bool debitEntries, bool groupLevel, string level, string year, int period, string voucherType, string where, object[] values);

        /// <summary>
        /// These paged reports take pageSize before pageIndex, the reverse of GridPopulationResult.
        /// Of the three, only GetAccountSummary also takes a year.
        /// </summary>
        IEnvelope GetAccountSummary(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex, string year);
        IEnvelope TopChartOfAccount();
        IEnvelope CodeIncrement(string condition, object[] values);
        IEnvelope CodeDecrement(string condition, object[] values);
        IEnvelope GetBalanceSummary(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex);
        IEnvelope GetVoucherDetail(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex);
        IEnvelope rptListOfUnusedVchrs(string condition, object[] values);
        IEnvelope GetVchrs(string voucherType, int period);
    

        IEnvelope GetVerifyLvl(string voucherType);
        /// <summary>
        /// GetVoucherMaster is overloaded. This form filters by a condition and a site range, while
        /// the next reads one voucher by type, number, year and period. GetVoucherMasterDetail
        /// takes those same four keys.
        /// </summary>
        IEnvelope GetVoucherMaster(string where, object[] values, string voucherType, string companyCode, string year, int period, string siteFrom, string siteTo);
        IEnvelope GetVoucherMaster(string voucherType, string voucherNo, string year, int period);
        IEnvelope GetVoucherMasterDetail(string voucherType, string voucherNo, string year, int period);
    
    }
}

namespace Datalayer
{
}

namespace syveVia.DataAccessLayer
{
}

namespace syveVia.Enums
{
}
