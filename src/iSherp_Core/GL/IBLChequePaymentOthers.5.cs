using System;

namespace iSherp_Core.GL
{
    public partial interface IBLChequePaymentOthers
    {
        string GetPrefPerm(string appCode, string prgCode, string propertyCode);
    }
}
