/*
 * Declares the currencies business layer contract: lookups, insert, edit and delete by code, a
 * rate grid keyed on rate type, currency, company, site and year, and checks on a
 * reporting-currency number.
 */
using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the currencies and their rates (GL_CURRRATE).
    /// </summary>
    public partial interface IBLForeignCurrencyType
    {
        IEnvelope GetAllFcRateType();
        IEnvelope GetFcRateTypeById(string code);
        string GetTitleWiseCode(string title);
        int Insert(IEnvelope entity);
        int Edit(IEnvelope entity);
        int DeleteByCode(string code);
        /// <summary>
        /// DeleteThenInsert is keyed on currency, company, rate type and year, all passed as
        /// strings.
        /// </summary>
        int DeleteThenInsert(string currencyCode, string companyCode, string rateType, string year);
        int checkRepCurr(decimal repCurrNo);
        /// <summary>
        /// Unlike checkRepCurr, which takes only the number, this edit-mode form also takes the
        /// code of the currency being edited.
        /// </summary>
        int checkRepCurrEditMode(decimal repCurrNo, string code);
        IEnvelope GridPopulationResult(int pageIndex, int pageSize, string filterCode, string filterDesc);
        IEnvelope GetGridCURRDATEWISE(string rateType, string currencyCode, string companyCode, string siteCode, string year);

        IEnvelope GetGLRptConfigureCurrencies();
    
    }
}
