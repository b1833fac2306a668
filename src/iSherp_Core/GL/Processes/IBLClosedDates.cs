using System;

namespace iSherp_Core.GL.Processes
{
    /// <summary>
    /// Business layer of the closed (locked) dates (GL_CLOSEDDT).
    /// </summary>
    public partial interface IBLClosedDates
    {
        IEnvelope LockedDates();
        IEnvelope RptLockedDates(string where, object[] values);
        int Insert(IEnvelope entity);
        int Update(IEnvelope entity);
        int DeleteLockDaterecord(DateTime date);
    }
}

namespace iSherp_Core.Properties
{
}
