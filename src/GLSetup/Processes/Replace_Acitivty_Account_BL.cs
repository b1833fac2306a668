using System;
using System.Data;
using iSherp_Core;
using iSherp_Core.GL.Processes;
using GLDataLayer.AP;

namespace GLSetup.Processes
{
    /// <summary>
    /// Business layer of the replacing of activity accounts.
    /// </summary>
    public partial class Replace_Acitivty_Account_BL : IBLReplace_Activity_Accounts
    {
        #region Methods

        /// <summary>
        /// The user value of the preference property of the program in the current company and
        /// site; empty when it is not set.
        /// </summary>
        public string GetReplacePreferences(string prgCode, string propertyCode)
        {
            string result = "";
            try
            {
                DataSet ds = SchemaSql.Select("SELECT PD_USERVALUE FROM GL_PREFDETAIL WHERE PD_CO_CODE = @0 AND PD_SITE_CODE = @1 AND PD_PRGCODE = @2 AND PD_PROPERTYCODE = @3",
                    Utilities.CompanyCode, Utilities.SiteCode, prgCode, propertyCode.Trim('\''));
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
