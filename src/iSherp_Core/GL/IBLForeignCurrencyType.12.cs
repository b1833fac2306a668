using System;

namespace iSherp_Core.GL
{
    public partial interface IBLForeignCurrencyType
    {
        IEnvelope GetGLRptConfigureCurrencies();
    }
}
