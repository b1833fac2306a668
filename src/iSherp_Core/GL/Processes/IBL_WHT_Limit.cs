using System;

namespace iSherp_Core.GL.Processes
{
    /// <summary>
    /// Business layer of the suppliers' withholding-tax totals of a year (GL_SUPP_WHT).
    /// </summary>
    public partial interface IBL_WHT_Limit
    {
        int Edit(IEnvelope entity);
    }
}
