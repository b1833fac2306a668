using System;

using iSherp_Core;

namespace iSherp_Core.AP.Reports.Setup_Reports
{
    /// <summary>
    /// Printed list of the AP cash and bank accounts.
    /// </summary>
    public partial interface RptIBLCashBank
    {
        IEnvelope rptGetAll();
    }
}
