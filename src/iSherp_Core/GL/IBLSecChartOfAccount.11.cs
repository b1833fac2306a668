using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// The companies the period end chooses from.
    /// </summary>
    public partial interface IBLSecChartOfAccount
    {
        IEnvelope GetallSiteCode();
    }
}
