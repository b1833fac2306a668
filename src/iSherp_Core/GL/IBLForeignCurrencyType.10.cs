using System;

namespace iSherp_Core.GL
{
    public partial interface IBLForeignCurrencyType
    {
        IEnvelope GetGLRptConfigureCurrencies();
    }

    public partial interface IBLDateWise
    {
        IEnvelope GetFcRateDateWise(string currencyCode, DateTime? date, string companyCode);
    }
}
