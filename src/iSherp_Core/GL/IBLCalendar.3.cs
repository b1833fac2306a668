using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    public partial interface IBLCalendar
    {
        IEnvelope GetByID(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int CreatePeriod(string year, string companyCode);
    }
}
