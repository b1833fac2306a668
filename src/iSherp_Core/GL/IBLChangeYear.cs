using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the current year and period switch.
    /// </summary>
    public interface IBLChangeYear
    {
        IEnvelope GetCalendarYear();
        IEnvelope GetCalPerByUsrID(string userId);
        IEnvelope GetUsers();
    }
}
