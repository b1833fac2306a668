using System;

namespace iSherp_Core.GL.Reports.Main_Reports
{
    public partial interface IBLPeriodEnd
    {
        IEnvelope RptPeriodEnd(string user, string footer, string year);
    }
}
