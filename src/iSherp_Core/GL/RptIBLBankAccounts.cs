using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Printed list of the bank accounts.
    /// </summary>
    public partial interface RptIBLBankAccounts
    {
        IEnvelope rptGetAll();
    }
}
