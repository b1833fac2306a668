using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the cost centres (GL_COSTCNTR).
    /// </summary>
    public partial interface IBLCostOfCenters
    {
        IEnvelope GetAll();
        IEnvelope GetAll(IEnvelope envelope);

        // Business layer of the cost centres: levels and masks, the paged list, and the cost centres.
        int[] GetCOCLevelsWidthCC();
        string GetMaskedStringCC(int[] levelWidth);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDescription);
        IEnvelope GetDataByCode(string code);
        IEnvelope GetByCode(string code);
        IEnvelope GetByID(IEnvelope envelope);
        IEnvelope GetCostOfCntr();
        IEnvelope GetCurrate();
        string GetNewCode(int level, string code);
        string GetNextCode(int level, string parentCode, string code);
        bool GetParentExist(string code);
        bool CheckIfChildExist(string code);
        bool CheckVoucher(string code);
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteByCode(string code);

        IEnvelope GridPopulationResultPaging(int pageIndex, int pageSize, string filterCode, string filterDescription, string status);
    
    }
}
