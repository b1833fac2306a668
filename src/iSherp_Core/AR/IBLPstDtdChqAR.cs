/*
 * Declares bank lookups by company code, for all banks or one by code, and a paged grid filtered
 * by code and name. Insert and edit take an envelope, delete takes a code, and each write returns
 * an int.
 */
using System;

namespace iSherp_Core.AR
{
    /// <summary>
    /// Business layer of the customer post-dated cheques.
    /// </summary>
    public interface IBLPstDtdChqAR
    {
        IEnvelope GetallBanks(string companyCode);
        IEnvelope GetSpecificBank(string companyCode, string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string codeFilter, string nameFilter);
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeletePstDtdChq(string code);
    }
}
