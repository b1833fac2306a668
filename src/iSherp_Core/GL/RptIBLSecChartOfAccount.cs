using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the secondary chart of accounts report.
    /// </summary>
    public partial interface RptIBLSecChartOfAccount
    {
        IEnvelope rptGetAll();
        IEnvelope rptGetDetail(string code);
    }
}
