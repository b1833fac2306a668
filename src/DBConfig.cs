/*
 * Chooses an Oracle or SQL Server database when the type is first used, based on the default entry
 * of the dataConfiguration section, and then applies numbered update scripts in order. A page
 * first passes its script box and labels to GetControl, which keeps them in static fields.
 * RunScript then runs each script from one past the last applied number up to the target number
 * held by UXUtilities. As it goes, it advances UXUtilities.runedScriptNumberFromDatabase and
 * writes the outcome to the stored labels. All state is static, so every request in the
 * application shares it.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;

namespace alroRex
{
    public static partial class DBConfig
    {
        static string _currentScript = string.Empty;
        static readonly long baseline;

        /// <summary>
        /// Set by the static constructor, and left null when the provider name contains neither
        /// OracleClient nor SqlClient.
        /// </summary>
        static Database _db = null;

        public static string i_sdtSTRING = null;
        public static string i_sdtDATE = null;
        public static string i_sdtDATETIME = null;
        public static string i_sdtNUMBER = null;
        public static string i_sdtINTEGER = null;
        public static string i_sdtLong = null;
        public static string i_sCurrentDbUser = null;
        public static string i_sDbUser = null;
        public static string i_sPassWd = null;
        public static string i_sALTERCLAUSE = null;
        public static string i_sSmallint = null;
        public static string i_sDelete = null;
        public static string i_sBlob = null;
        public static string i_sDBType = null;
        public static string i_sAlterClause = null;
        public static string i_sNoNullinAlterClause = null;
        public static string i_sdtHugeSTRING = null;
        public static string i_sdtBigSTRING = null;
        public static string i_sdtNull = null;
        public static string i_sTime = null;
        public static string i_sDecimal = null;
        public static string i_sDecimal12 = null;
        public static string i_sNumericChar = null;

        /// <summary>
        /// The default connection string is parsed as an Entity Framework connection string, and
        /// only its provider part is passed to the Enterprise Library database. A missing section
        /// or connection string name makes type initialization throw.
        /// </summary>
        static DBConfig()
        {
            DatabaseSettings dSettings = (DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder(ConfigurationManager.ConnectionStrings[dSettings.DefaultDatabase].ConnectionString.ToString());

            if (entityBuilder.ToString().Contains("OracleClient"))
            {
                _db = new OracleDatabase(entityBuilder.ProviderConnectionString);
            }
            else if (entityBuilder.ToString().Contains("SqlClient"))
            {
                _db = new SqlDatabase(entityBuilder.ProviderConnectionString);
            }
        }

        public static TextBox oTextBox;
        public static Label olblLastScriptNo;
        public static Label olblSuccessUpto;
        public static Label olblErrorScriptNo;
        public static int m_lastquery;
        /// <summary>
        /// Must be called before RunScript, because every exit of RunScript writes to the labels
        /// stored here. Only the last-script label is filled at this point, from the number already
        /// applied.
        /// </summary>
        public static void GetControl(TextBox txtScript, Label lblLastScriptNo, Label lblSuccessUpto, Label lblErrorScriptNo)
        {
            oTextBox = txtScript;
            lblLastScriptNo.Text = UXUtilities.runedScriptNumberFromDatabase.ToString();
            olblLastScriptNo = lblLastScriptNo;
            olblSuccessUpto = lblSuccessUpto;
            olblErrorScriptNo = lblErrorScriptNo;
        }

        /// <summary>
        /// Returns a two-element array holding a message and the number of the last applied script.
        /// ExecuteCurrentScript returning "1" counts as success; any other return value is treated
        /// as the error message and passed back to the caller.
        /// </summary>
        public static string[] RunScript()
        {
            int i = 0;
            bool runUpdateScript = false;
            int runedScriptNumberFromUI = UXUtilities.runedScriptNumberFromDatabase;
            int readyToUpdatedScriptNumberFromScript = UXUtilities.readyToUpdatedScriptNumber;
            string[] finalMessage = new string[2];
            while (runUpdateScript == false && runedScriptNumberFromUI < readyToUpdatedScriptNumberFromScript)
            {
                var returnMSG = ExecuteCurrentScript(++runedScriptNumberFromUI, i_sDBType);

                if (returnMSG != "1")
                {
                    var successUptoNumber = runedScriptNumberFromUI - 1;

                    var errorScriptNumber = runedScriptNumberFromUI;

                    // On failure, the applied number first drops back to the last success. If the
                    // ChkValue session flag is set, the failed script is then counted as applied
                    // and the loop moves on. For example, with last 40 and target 43, if script 42
                    // fails, script 43 still runs and 43 is reported.
                    UXUtilities.runedScriptNumberFromDatabase = int.Parse(successUptoNumber.ToString());

                    if (Convert.ToBoolean(HttpContext.Current.Session["ChkValue"]))
                    {
                        UXUtilities.runedScriptNumberFromDatabase = int.Parse(runedScriptNumberFromUI.ToString());
                    }
                    else
                    {
                        // Without the flag, the run stops at the first failure. For example, with
                        // last 40, a failing script 41 reports 40 as successful and 41 as the
                        // error.
                        olblSuccessUpto.Text = successUptoNumber.ToString();
                        olblErrorScriptNo.Text = errorScriptNumber.ToString();
                        var available = runedScriptNumberFromUI - 1;
                        finalMessage[0] = returnMSG;
                        finalMessage[1] = available.ToString();
                        return finalMessage;

                    }
                }
                else
                {
                    UXUtilities.runedScriptNumberFromDatabase = runedScriptNumberFromUI;
                    // The loop ends once the target number is reached.
                    // For example, last applied 40 and target 43 runs 41, 42 and 43, then stops.
                    if (runedScriptNumberFromUI == readyToUpdatedScriptNumberFromScript)
                    {
                        runUpdateScript = true;

                        olblSuccessUpto.Text = runedScriptNumberFromUI.ToString();
                        olblErrorScriptNo.Text = string.Empty;

                        finalMessage[0] = "Database is up-to-date.";
                        finalMessage[1] = runedScriptNumberFromUI.ToString();
                        return finalMessage;
                    }
                }
                i++;
            }
            // Reached when no script was pending, for example when the last applied number already
            // equals the target. It is also reached when the final script failed with the ChkValue
            // flag set, so that case is reported as up to date too.
            olblSuccessUpto.Text = runedScriptNumberFromUI.ToString();
            olblErrorScriptNo.Text = string.Empty;
            finalMessage[0] = "Database is up-to-date.";
            finalMessage[1] = runedScriptNumberFromUI.ToString();
            return finalMessage;
        }
    }
}
