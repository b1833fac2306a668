using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Enquiries over the voucher lines (account summary, balance summary and transactions) and
    /// the voucher numbers of the list of unused vouchers.
    /// </summary>
    public partial interface IBLVoucher
    {
        IEnvelope GetAccountSummary(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex, string year);
        IEnvelope TopChartOfAccount();
        IEnvelope CodeIncrement(string condition, object[] values);
        IEnvelope CodeDecrement(string condition, object[] values);
        IEnvelope GetBalanceSummary(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex);
        IEnvelope GetVoucherDetail(string condition, object[] values, string companyCode, string siteCode, int pageSize, int pageIndex);
        IEnvelope rptListOfUnusedVchrs(string condition, object[] values);
        IEnvelope GetVchrs(string voucherType, int period);
    }
}
