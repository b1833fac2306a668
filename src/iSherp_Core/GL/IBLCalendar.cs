using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the fiscal calendar (GL_CALENDAR).
    /// </summary>
    public partial interface IBLCalendar
    {
        IEnvelope GetDataByCode(string year);
        IEnvelope GetCalenderInfoYearAndPerWise(string year, int period);
    }
}
