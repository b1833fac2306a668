using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the bank details of the bank accounts (GL_BANKACC).
    /// </summary>
    public partial interface IBLBankAccounts
    {
        IEnvelope GetallBanks(string companyCode);
        IEnvelope BanSelectAll(string code);
        int UpdateBankAccount(IEnvelope entity);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);

        IEnvelope GetPeriodUser();
        IEnvelope GetSpecificBank(string companyCode, string code);
    
    }
}
