/*
 * Declares the year-end operations. These are reads of preferences, parameters, track-process rows
 * and company information, each either as a full list or narrowed by company and site. It also
 * covers reading and updating year-end rows, creating a voucher master and its lines, summing the
 * year's vouchers and removing a master. Reads return IEnvelope and writes return int.
 */
using System;

namespace iSherp_Core.GL.Processes
{
    /// <summary>
    /// Business layer of the year end: the settings it reads, the year-end rows (GL_YEAREND) and
    /// the year-end vouchers closing income and expense.
    /// </summary>
    public partial interface IBLTemporaryYearEnd
    {
        IEnvelope GetAllPreference();
        IEnvelope GetAllParameters();
        IEnvelope GetAllTrackProcess();
        IEnvelope GetAllCoInfo();
        IEnvelope GetAllCoInfo(string companyCode);
        IEnvelope GetPreference(string programCode, string propertyCode, string companyCode, string siteCode);
        IEnvelope GetParameters(string companyCode, string siteCode);
        IEnvelope GetTrackProcess(string companyCode, string siteCode, string voucherType, string year, string period);
        IEnvelope GetYearEnd();
        int YearEndUpdate(IEnvelope entity);
        int CreateVoucherMaster(IEnvelope entity);
        int CreateVoucher(IEnvelope entity);
        /// <summary>
        /// Year, period keys and both nature codes are strings, and two natures go in one call.
        /// </summary>
        IEnvelope YearlyVoucherSumReturn(string companyCode, string siteCode, string yearEndTag, string nature1, string nature2, string year, string currencyCode);
        IEnvelope GetYearEndStatus(string user, string footer, string filters, object[] filterValues);
        /// <summary>
        /// The period is a string here, unlike the int period of the voucher-entry lookups.
        /// </summary>
        int RemoveMaster(string voucherNo, string companyCode, string year, string voucherType, string period, string siteCode);
    }
}
