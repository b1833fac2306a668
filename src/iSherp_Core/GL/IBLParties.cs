using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the parties / sub-ledgers (GL_PARTYSTP).
    /// </summary>
    public partial interface IBLParties
    {
        IEnvelope getpicklist();
    }
}
