using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Printed lists of the rate types, currencies and exchange rates.
    /// </summary>
    public partial interface RptIBLFCRate
    {
        IEnvelope rptGetAll();
        IEnvelope rptGetForeignCurrencyList(string where, object[] values);
        IEnvelope rptGetPeriodWiseCurrency(string where, object[] values);
        IEnvelope rptGetDateWiseCurrency(string where, object[] values);
    }
}
