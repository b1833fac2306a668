using System;

using iSherp_Core;

namespace iSherp_Core.GL
{
    /// <summary>
    /// Business layer of the companies (GL_COINFO). List, read, insert, edit and remove go through
    /// IBLOperations.
    /// </summary>
    public partial interface IBLCompany
    {
        IEnvelope Lic();
        IEnvelope GetGLConfigureCurrencies(string companyCode, string siteCode);
        IEnvelope Cities(string companyCode, string siteCode);
        IEnvelope VoucherType(string companyCode, string siteCode);
        string GetPref(string prgCode, string propertyCode, string companyCode, string siteCode);
        void CreatePrefrences(string companyCode, string siteCode);
        bool CHECK_CHART_ACCOUNT(string accountCode, string companyCode);
        decimal Co_Code(string companyCode);
        decimal Co_Name(string companyName);
    }
}
