/*
 * Declares the period-end steps. These are counts and checks of processes and vouchers for a year,
 * period and company, preference reads and updates, and deletion of voucher detail, track-process
 * and master rows. It also covers cancelling a period and a period-end status report. Counts and
 * writes return int; row sets return IEnvelope.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the period end: status and closing of the periods.
    /// </summary>
    public partial interface IBLPeriodEnd
    {
        IEnvelope CheckProcess(string year, int period, string siteCode, string companyCode);

        int CompInfoCount();
        string PrefDetail(string appCode, string programCode, string propertyCode);
        int PrefUpdate(string year, int period);
        int PrefCount(string year);
        IEnvelope Permanent(string year, int period, string siteCode, string companyCode);
        IEnvelope CheckCancelPer(string year, int period, string siteCode, string companyCode);
        int CheckVM(string year, int period, string companyCode);
        int DeleteTP(string year, int period);
        int CheckDeletionTP(string year, int period, string companyCode);
        int CountSecondFunction(string year, int period, string companyCode);
        int UpdateSecondFunctionb(string year, int period, string userId, string companyCode);
        int RetrieveCount(string year, int period, string companyCode);
        IEnvelope RetrieveData(string year, int period, string companyCode);
        /// <summary>
        /// The three deletes share one key order (company, year, period, type, number, site),
        /// unlike CheckProcess, which takes year, period, site and then company.
        /// </summary>
        int DeleteVchrDetail(string companyCode, string year, int period, string voucherType, string voucherNo, string siteCode);
        int DeleteTrackProcess(string companyCode, string year, int period, string voucherType, string voucherNo, string siteCode);
        int DeleteVchrMaster(string companyCode, string year, int period, string voucherType, string voucherNo, string siteCode);
        int CancelUpdate(string year, int period, string userId, string companyCode);
    

        IEnvelope RptPeriodEnd(string user, string footer, string year);
    
    }
}
