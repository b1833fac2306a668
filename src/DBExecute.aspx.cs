/*
 * A web page that drives numbered database upgrade scripts through DBConfig and shows the progress
 * in labels. Page_Load shows the shared static script counter; the upgrade and skip buttons pass
 * the page's text box and labels to DBConfig.GetControl, run DBConfig.RunScript, and rebuild views
 * when a completion message comes back. The skip button first moves that shared counter forward by
 * one. The message text then picks the label colour: green for up-to-date, blue for max script
 * reached, red for anything else. The private RunScript(int) steps through scripts one at a time
 * from a given number, with optional auto skip of "already" errors.
 */
using GLDataLayer;
using TORSADEX.HR.HRIS.UX;
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex
{
    public partial class DBExecute : DBLoginBaseClass
    {
        /// <summary>
        /// Being static, these values are shared by every request and user of the application;
        /// RunScript passes i_sDBType to DBConfig.ExecuteCurrentScript.
        /// </summary>
        public static string i_sdtSTRING;
        public static string i_sdtDATE;
        public static string i_sdtDATETIME;
        public static string i_sdtNUMBER;
        public static string i_sdtINTEGER;
        public static string i_sdtLong;

        public static string i_sCurrentDbUser;
        public static string i_sDbUser;
        public static string i_sPassWd;

        public static string i_sALTERCLAUSE;
        public static string i_sSmallint;

        public static string i_sDelete;
        public static string i_sBlob;
        public static string i_sDBType;
        public static string i_sAlterClause;
        public static string i_sNoNullinAlterClause;
        public static string i_sdtHugeSTRING;
        public static string i_sdtBigSTRING;
        public static string i_sdtNull;
        public static TextBox oTextBox;
        public static Label olblLastScriptNo, olblSuccessUpto, olblErrorScriptNo;
        protected void Page_Load(object sender, EventArgs e)

        {
            
                // Page_Load runs before any click handler, postbacks included, so the label holds
                // the counter as it stood at the start of the request; RunScript later reads this
                // label as its upper bound.
                lblLastScriptNo.Text = UXUtilities.runedScriptNumberFromDatabase.ToString();
            
        }
        protected void lnkbtnUpgradeDB_Click(object sender, EventArgs e)
        {
            try
            {
                iSherp_Core.Login.IBLLogin ibl = new GLSetup.Login_BL();

                // Cleared first, so the emptiness test after GetControl does not see text posted
                // back from the browser.
                txtScript.Text = "";

                DBConfig.GetControl(txtScript, lblLastScriptNo, lblSuccessUpto, lblErrorScriptNo);
                if (txtScript.Text == "")
                {
                    string strResult = string.Empty;
                    // The auto skip choice is put in session state just before RunScript, so the
                    // value for this request is in place while scripts run.
                    Session["ChkValue"] = chkAutoSkip.Checked;
                    string[] result = DBConfig.RunScript();

                    lblMessage.Text = result[0];

                    // Both completion messages are matched exactly; views are dropped before being
                    // recreated, and only after that is the counter stored through
                    // UpdateScriptCount.
                    if (result[0].ToString() == "Executed script is equal to max script" || result[0].ToString() == "Database is up-to-date.")
                    {

                        DBConfig.DropViews();
                        DBConfig.CreateViews();
                        ibl.UpdateScriptCount(UXUtilities.runedScriptNumberFromDatabase.ToString());
                    }

                    
                }
                else {
                    // Text was present after GetControl, so no script is run and the max-script
                    // message is shown instead.
                    lblMessage.Text = "Executed script is equal to max script";
                }
                // Colour is chosen from the final message text with Contains, so a script's own
                // error text falls through to red.
                if (lblMessage.Text.Contains("Database is up-to-date."))
                {
                    lblMessage.ForeColor = System.Drawing.Color.Green;
                }
                else
                    if (lblMessage.Text.Contains("Executed script is equal to max script"))
                {
                    lblMessage.ForeColor = System.Drawing.Color.Blue;
                }
                else
                {
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                // Only the text is set here; the colour is left unchanged.
                lblMessage.Text = ex.Message;
            }
        }

        protected void lnkbtnPks_Click(object sender, EventArgs e)
        {

        }

        protected void lnkbtnFks_Click(object sender, EventArgs e)
        {

        }

        protected void lnkbtnViews_Click(object sender, EventArgs e)
        {

        }

        protected void lnkbtnIndexes_Click(object sender, EventArgs e)
        {

        }

        protected void lnkbtnSystemTable_Click(object sender, EventArgs e)
        {

        }

        protected void lnkbtnSkip_Click(object sender, EventArgs e)
        {
            try
            {
                txtScript.Text = string.Empty;
                lblSkipScriptNo.Text = string.Empty;
                string sSkipedSQL = string.Empty;
                string sError = string.Empty;
                int iError = 0;
                DBConfig.GetControl(txtScript, lblLastScriptNo, lblSuccessUpto, lblErrorScriptNo);
                // Scripts are skipped only while CheckDBUptodate reports false; otherwise the blue
                // max-script message is shown.
                if (!DBConfig.CheckDBUptodate())
                {
                    iSherp_Core.Login.IBLLogin ibl = new GLSetup.Login_BL();
                    // The shared script counter is moved forward by 1 before RunScript; if it is
                    // 40, script 41 is skipped and running continues from 42. This changes the
                    // static value for every user.
                    UXUtilities.runedScriptNumberFromDatabase += 1;

                    string strResult = string.Empty;
                    Session["ChkValue"] = chkAutoSkip.Checked;
                    string[] result = DBConfig.RunScript();

                    lblMessage.Text = result[0];

                    if (result[0].ToString() == "Executed script is equal to max script" || result[0].ToString() == "Database is up-to-date.")
                    {

                        DBConfig.DropViews();
                        DBConfig.CreateViews();
                        ibl.UpdateScriptCount(UXUtilities.runedScriptNumberFromDatabase.ToString());
                    }
                }
                else
                {
                    lblMessage.Text = "Executed script is equal to max script";
                }

                if (lblMessage.Text.Contains("Database is up-to-date."))
                {
                    lblMessage.ForeColor = System.Drawing.Color.Green;
                }
                else
                     if (lblMessage.Text.Contains("Executed script is equal to max script"))
                {
                    lblMessage.ForeColor = System.Drawing.Color.Blue;
                }
                else
                {
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }


        public static void InsertErrorInTable(int _SucessScriptNo, int _errScriptNo, string _errMsg)
        {
        }

        /// <summary>
        /// Sets LastScriptNo in the given Configuration's appSettings; the change stays in that
        /// object until the caller saves it.
        /// </summary>
        private void UpdateLastExecutedScriptNo(Configuration webConfiguration, string _lastScriptNo)
        {
            AppSettingsSection appSettingsSection = webConfiguration.AppSettings;

            appSettingsSection.Settings["LastScriptNo"].Value = _lastScriptNo;
        }

        /// <summary>
        /// Same colour rules as the button handlers, but runs the private RunScript from an
        /// explicit script number rather than DBConfig.RunScript.
        /// </summary>
        private void RunScriptAfterSkip(int _scriptNo)
        {
            if (!DBConfig.CheckDBUptodate())
            {
                string[] result = RunScript(_scriptNo);

                lblMessage.Text = result[0];
            }
            else
            {
                lblMessage.Text = "Executed script is equal to max script";
            }

            if (lblMessage.Text.Contains("Database is up-to-date."))
            {
                lblMessage.ForeColor = System.Drawing.Color.Green;
            }
            else
                 if (lblMessage.Text.Contains("Executed script is equal to max script"))
            {
                lblMessage.ForeColor = System.Drawing.Color.Blue;
            }
            else
            {
                lblMessage.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Example with lblLastScriptNo at 40, starting at 38: scripts 38, 39 and 40 return "1", so
        /// lblSuccessUpto ends at 40; script 41 is still executed, and only then does 41 &gt; 40
        /// return the max-script message with result[1] = "40".
        /// </summary>
        private string[] RunScript(int _scriptNo)
        {
            bool bDBIsUptodate = false;
            // int.Parse throws if the setting is absent or not a whole number, so the call ends
            // before any script runs.
            int iLastScriptNo = int.Parse(ConfigurationManager.AppSettings["LastScriptNo"]);
            // The upper bound comes from the label set in Page_Load; an empty or non-numeric label
            // makes Convert.ToInt32 throw.
            int iOriLastScriptNo = Convert.ToInt32(lblLastScriptNo.Text);

            string[] result = new string[2];
            while (!bDBIsUptodate)
            {
                // Any result other than "1" is treated as a failure message.
                string strResult = DBConfig.ExecuteCurrentScript(_scriptNo, i_sDBType);
                if (_scriptNo > iOriLastScriptNo)
                {
                    int iSucceedScriptNo = _scriptNo - 1;
                    int iErrorScriptNo = _scriptNo;
                    lblSuccessUpto.Text = iSucceedScriptNo.ToString();
                    lblErrorScriptNo.Text = iSucceedScriptNo.ToString();
                    result[0] = "Executed script is equal to max script";
                    result[1] = iSucceedScriptNo.ToString();
                    return result;
                }
                if (strResult != "1")
                {
                    // Example: script 45 fails with text lacking "already"; success label 44,
                    // error label 45, and _scriptNo drops to 44 and is returned in result[1].
                    int iSucessScriptNo = _scriptNo - 1;
                    int iErrorScriptNo = _scriptNo;
                    //Auto Skip is checked and table already exists error then skip and continue the script run
                    if (chkAutoSkip.Checked && strResult.Contains("already"))
                    {
                        InsertErrorInTable(iSucessScriptNo, iErrorScriptNo, strResult);
                        // The labels are left as they were, and the loop goes straight on to the
                        // next script.
                        _scriptNo++;
                    }
                    else
                    {
                        lblSuccessUpto.Text = iSucessScriptNo.ToString();
                        lblErrorScriptNo.Text = iErrorScriptNo.ToString();
                        _scriptNo--;
                        result[0] = strResult;
                        result[1] = _scriptNo.ToString();
                        return result;
                    }
                }
                else
                {
                    if (strResult == "1")
                    {
                        // A success clears the error label and any earlier message before the
                        // counter moves on.
                        lblErrorScriptNo.Text = string.Empty;
                        lblMessage.Text = string.Empty;
                        lblSuccessUpto.Text = _scriptNo.ToString();
                        _scriptNo++;
                    }
                    else
                        if (_scriptNo == iOriLastScriptNo)
                    {
                        bDBIsUptodate = true;
                        lblSuccessUpto.Text = _scriptNo.ToString();
                        lblErrorScriptNo.Text = string.Empty;
                        result[0] = "Database is up-to-date.";
                        result[1] = _scriptNo.ToString();
                        return result;
                    }
                }
            }

            return result;
        }
    }
}
