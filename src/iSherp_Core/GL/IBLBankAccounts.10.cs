using System;

namespace iSherp_Core.GL
{
    public partial interface IBLBankAccounts
    {
        IEnvelope GetPeriodUser();
        IEnvelope GetSpecificBank(string companyCode, string code);
    }
}
