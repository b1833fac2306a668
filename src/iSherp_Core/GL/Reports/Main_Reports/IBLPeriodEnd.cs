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
    }
}
