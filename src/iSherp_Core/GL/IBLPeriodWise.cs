using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the period-wise exchange rates (GL_CURRPERIODWISE).
    /// </summary>
    public partial interface IBLPeriodWise
    {
        IEnvelope GetFcRatePeriodWiseById(string currencyCode);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        IEnvelope GetFcRatePeriodandYearWise(string currencyCode, string year, int period, string companyCode);
    }
}
