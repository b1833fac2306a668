using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the date-wise exchange rates (GL_CURRDATEWISE).
    /// </summary>
    public partial interface IBLDateWise
    {
        IEnvelope GetAllFcRateDateWiseById(string currencyCode);
        IEnvelope GetAllFcRateDateWise();
        int Insert(IEnvelope entity);

        IEnvelope GetFcRateDateWise(string currencyCode, DateTime? date, string companyCode);
    
    }
}
