using System;

namespace iSherp_Core.GL.Processes
{
    /// <summary>
    /// Business layer of the recurring entry process (GL_RECURRINGENT); its rows are read and
    /// kept through IBLOperations.
    /// </summary>
    public partial interface IBL_Recurring_Entry
    {
    }
}
