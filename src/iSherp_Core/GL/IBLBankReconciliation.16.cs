using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the bank reconciliation.
    /// </summary>
    public partial interface IBLBankReconciliation
    {
        IEnvelope GetCurrency();
    }
}
