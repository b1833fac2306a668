using System;

using iSherp_Core;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    /// <summary>
    /// Business layer of the party reports: the monthly statement 44(2) Part X.
    /// </summary>
    public partial interface IBLPartywiseActivity
    {
        IEnvelope RptMonthlyStat442(string whereCondition, object[] values);
        IEnvelope AP_RptMonthlyStat442(string whereCondition, object[] values);
    }
}
