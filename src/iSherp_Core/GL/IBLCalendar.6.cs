using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the fiscal calendar: entering a year's periods.
    /// </summary>
    public partial interface IBLCalendar
    {
        int Insert(IEnvelope envelope);
        string GetYearFormat();
    }
}
