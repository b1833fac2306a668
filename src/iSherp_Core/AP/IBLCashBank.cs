using System;

using iSherp_Core;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the AP cash and bank accounts (AP_BANK).
    /// </summary>
    public partial interface IBLCashBank
    {
        IEnvelope GetallBanks(string companyCode);
        IEnvelope GetSpecificBank(string companyCode, string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string codeFilter, string nameFilter);
        IEnvelope GetByID(IEnvelope envelope);
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteCshBnk(string code);
    }
}
