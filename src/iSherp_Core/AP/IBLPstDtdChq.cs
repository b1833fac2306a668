/*
 * Declares the post-dated cheque operations: reads of all or one entry by company, a paged grid
 * filtered by code and name, and writes.
 */
using System;

namespace iSherp_Core.AP
{
    /// <summary>
    /// Business layer of the supplier post-dated cheques.
    /// </summary>
    public partial interface IBLPstDtdChq
    {
        IEnvelope GetallBanks(string companyCode);
        IEnvelope GetSpecificBank(string companyCode, string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string codeFilter, string nameFilter);
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeletePstDtdChq(string code);
    }
}
