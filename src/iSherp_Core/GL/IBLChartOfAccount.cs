/*
 * Declares chart-of-accounts reads by raw WHERE and ORDER BY strings and paged grids over all
 * accounts and bank accounts. It also declares level widths and mask strings, new-code generation,
 * child and voucher checks, and envelope insert and edit plus delete by code.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the chart of accounts (GL_CHARTOFACC).
    /// </summary>
    public partial interface IBLChartOfAccount
    {
        IEnvelope GetAll(string whereCondition, string orderBy);
        IEnvelope GetallRecords_Expression(string whereCondition, string orderBy);

        IEnvelope GetGridPopulationResult_Bank(int pageIndex, int pageSize, string filterCode, string filterTitle);
        IEnvelope GetallBankRecords();
        IEnvelope GetResultBank();
    

        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterTitle);
    

        /// <summary>
        /// Both width reads return an int array, the type GetMaskedString takes; its second
        /// overload also takes an int level.
        /// </summary>
        int[] GetSUPLevelsWidth();
    

        int[] GetCOALevelsWidth();
        string GetMaskedString(int[] levelWidth);
        string GetMaskedString(int[] levelWidth, int level);
        IEnvelope GetDataByCode(string code);
        IEnvelope GetByCode(string code);
        IEnvelope GetCostOfCntr();
        IEnvelope GetCurrate();
        string GetNewCode(int level, string code);
        bool ChildExist(string code);
        bool ChildExistForCopyCOA(string code);
        bool CheckVoucher(string code);
        int Insert(IEnvelope envelope);
        int Edit(IEnvelope envelope);
        int DeleteByCode(string code);
        /// <summary>
        /// Takes the source and target codes, the target nature and a source and target mask as
        /// strings, and returns an int.
        /// </summary>
        int GetSubLevelsAccounts(string sourceCode, string targetCode, string targetNature, string sourceMask, string targetMask);
    

        bool checking_type(string code);
    
    }
}
