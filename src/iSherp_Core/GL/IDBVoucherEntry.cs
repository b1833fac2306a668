/*
 * Declares the data operations of voucher entry, the voucher list and voucher verification over
 * voucher master, detail and document rows. Lookups take a company code, voucher type, year,
 * period and voucher number in varying orders and return an IEnvelope, while writes take the
 * envelope to store and return an int. Most keys are plain strings, so a call with two arguments
 * swapped still compiles; each call must follow the parameter order of the member it calls.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Voucher entry operations (GL_VCHRMASTER, GL_VCHRDETAIL).
    /// </summary>
    public partial interface IDBVoucherEntry : ICRUDOperations
    {
        string GetMaxCode();

        #region Voucher entry
        IEnvelope autonumber(string voucherType, string companyCode, string siteCode);
        IEnvelope GetGL_DfltAccVchrs(string companyCode);
        IEnvelope GetGL_DfltAccVchrs(string companyCode, string voucherType);
        IEnvelope GetDefultVOucher(string voucherType, string voucherNo);
        int CreateDefaultVoucher(IEnvelope entity);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string code, string title);
        IEnvelope GetProtecAccounts_All(string companyCode, string voucherType);
        IEnvelope GetProtecAccounts(string companyCode, string accountFrom, string accountTo, string voucherType);
        IEnvelope GetVoucherMaster();
        /// <summary>
        /// Key order here is company, type, year, period and then number, but GetDetailsAndMaster
        /// takes type and number first, then company, site, year and period.
        /// </summary>
        IEnvelope GetVoucherMaster(string companyCode, string voucherType, string year, int period, string voucherNo);
        IEnvelope GetVoucherDetail();
        IEnvelope GetVoucherDetail(string companyCode, string voucherType, string year, int period, string voucherNo);
        IEnvelope GetVoucherDetail(string companyCode, string accountCode, string nature, decimal creditAmount, decimal debitAmount, decimal oldCreditAmount, decimal oldDebitAmount);
        IEnvelope GetVoucherDoc();
        IEnvelope GetVoucherDoc(string companyCode, string voucherType, string year, int period, string voucherNo);
        IEnvelope GetVocuherForVerification();
        IEnvelope GetGLConfigureCurrencies();
        IEnvelope GetExchangeRatePerWise(int period, string year);
        IEnvelope GetExchangeRateDateWise(DateTime date, string year);
        dynamic GetLastVchrConfigure(string propertyCode, string programCode);
        IEnvelope GetPeriodInitialisationValue(string voucherType);
        /// <summary>
        /// The three max-code lookups narrow step by step: the year-wise one takes company, type
        /// and year, the period-wise one adds the period, and the date-wise one adds the date as
        /// well. Each returns object, so the caller must convert the result.
        /// </summary>
        object GetMaxVchrMasterYearWiseCode(string companyCode, string voucherType, string year);
        object GetMaxVchrMasterperiodWiseCode(string companyCode, string voucherType, string year, int period);
        object GetMaxVchrMasterDateWiseCode(string companyCode, string voucherType, string year, int period, DateTime date);
        bool CheckClosedDate(DateTime date);
        IEnvelope Period_Validation();
        IEnvelope GetMaxDate(string voucherType, string voucherNo);
        object GetMaxLog(int step, string table);
        /// <summary>
        /// Create is also declared on ICRUDOperations with the same signature, so one public Create
        /// in an implementing class serves both interfaces.
        /// </summary>
        int Create(IEnvelope entity);
        int updateVchrMaster(IEnvelope entity);
        int CreateVoucher(IEnvelope entity);
        int UpdateVchrDetail(IEnvelope entity);
        int Delete(IEnvelope entity);
        int CreateDoc(IEnvelope entity);
        int Update(IEnvelope entity);
        int Delete_Doc(IEnvelope entity);
        #endregion

        #region Voucher list
        int Posting(IEnvelope entity);
        IEnvelope Verification(IEnvelope entity);
        IEnvelope UnVerification(IEnvelope entity);
        string tag(IEnvelope entity);
        IEnvelope GetDetailsAndMaster(string voucherType, string voucherNo, string companyCode, string siteCode, string year, int period);
        /// <summary>
        /// These three take the voucher number before the voucher type, the reverse of
        /// GetDefultVOucher and GetMaxDate.
        /// </summary>
        int SaveMaster_Del(string voucherNo, string voucherType, IEnvelope entity);
        int SaveDetils_Del(string voucherNo, string voucherType, IEnvelope entity);
        int DeleteVocuher(string voucherNo, string voucherType, IEnvelope entity);
        #endregion

        #region Voucher verification
        IEnvelope GridPopulationResultMaster(int pageIndex, int pageSize, string voucherType, string description, string verifyTag);
        IEnvelope GetVoucherMasterDetail(string voucherType, string voucherNo, string year, int period);
        #endregion

        object GetParExchRateBase();
    
    }
}
