using System;

namespace iSherp_Core.GL
{
    public partial interface IBLChequePaymentOthers
    {
        IEnvelope GetVoucherType();
        int CheckClosedDate(DateTime date, string appCode);
        bool ChkDetailCode(string companyCode, string accountCode);
        string ValidateInactiveAccCode(string companyCode, string accountCode);
    }
}
