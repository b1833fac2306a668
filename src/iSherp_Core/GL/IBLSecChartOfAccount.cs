using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the secondary charts of accounts: masters (GL_SECMASTER) and their
    /// account codes (GL_SECDETAIL).
    /// </summary>
    public partial interface IBLSecChartOfAccount
    {
        IEnvelope GetAll();
        IEnvelope GetByCode(string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterTitle);
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteByCode(string code);
        IEnvelope GetSecDtl(string code);
        IEnvelope GetDtlByCode(string code, string accountCode);
        IEnvelope GridPopulationResultSCOA(string code, string filterCode, string filterTitle);
        bool CheckParentExist(string accountCode);
        string GetNewCode(int level, string parentCode, string accountCode, string code);
        int CreateSecCOA_dtl(IEnvelope envelope);
        int EditDtl(IEnvelope envelope);
        int DeleteDtlByCode(string code);
        int DeleteDtlSecCOA(string code, string accountCode);

        // The account codes of a secondary chart as the data-access ranges pick them.
        IEnvelope GridPopulationResultDetail(int pageIndex, int pageSize, string filterCode, string filterTitle, string code);
        IEnvelope GetAllSecDtlAccounts(string code);

        IEnvelope GetallSiteCode();

        // The relations report: related codes, accounts without a relation, secondary codes without one.
        IEnvelope GetSecDetail(string filters, object[] filterValues);
        IEnvelope NoRelSecCOA(string filters, object[] filterValues, string companyCode);
        IEnvelope NoRelCOA(string filters, object[] filterValues);
    
    }
}
