using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the fiscal calendar (GL_CALENDAR).
    /// </summary>
    public interface IBLCalendar
    {
        IEnvelope GetDataByCode(string year);
        IEnvelope GetCalenderInfoYearAndPerWise(string year, int period);

        IEnvelope GetByID(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int CreatePeriod(string year, string companyCode);

        // Business layer of the fiscal calendar: entering a year's periods.
        int Insert(IEnvelope envelope);
        string GetYearFormat();
    }
}
