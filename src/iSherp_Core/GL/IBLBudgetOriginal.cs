using System;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the original budget (GL_BUDGET).
    /// </summary>
    public partial interface IBLBudgetOriginal
    {
        IEnvelope GetFullYear();
    }
}
