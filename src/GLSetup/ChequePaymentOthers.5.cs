using System;
using System.Data;
using iSherp_Core;
using GLDataLayer.AP;

namespace GLSetup
{
    public partial class ChequePaymentOthers
    {
        #region Preferences

        /// <summary>
        /// The user value of the preference property of the program in the current company and
        /// site; empty when it is not set.
        /// </summary>
        public string GetPrefPerm(string appCode, string prgCode, string propertyCode)
        {
            string result = "";
            try
            {
                DataSet ds = SchemaSql.Select("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_APPCODE = @2 AND PD_PRGCODE = @3 AND PD_PROPERTYCODE = @4",
                    Utilities.CompanyCode, Utilities.SiteCode, appCode, prgCode, propertyCode);
                if (ds.Tables[0].Rows.Count > 0)
                    result = Convert.ToString(ds.Tables[0].Rows[0][0]);
            }
            catch (Exception exc)
            {
                ErrorLogger.AddError(exc);
            }
            return result;
        }

        #endregion
    }
}
