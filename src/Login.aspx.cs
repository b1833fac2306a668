/*
 * On first load, writes the rows of the login master table to a temporary ini file, encrypts it
 * and compares the hex of the result with the stored LicKey row. A mismatch marks
 * UXUtilities.isDateExpired and shows the expiry popup, and an expiry within 15 days shows a
 * warning popup. Page_Load also hides sign-in when the database script count differs from the
 * expected one. Sign-in reads the flag that Page_Load set, authenticates through AuthService,
 * loads the authorized menus, the user's company, site, year and period into session and static
 * holders, and then redirects to ISHerp_GL.aspx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;

namespace alroRex
{
public partial class Login : System.Web.UI.Page
{
    /// <summary>
    /// Hex text of the encrypted ini file, with bytes separated by spaces; spaces are stripped
    /// before the comparison with LicKey.
    /// </summary>
    string strResult = "";
    /// <summary>
    /// Passed as the password to CryptoStuff.EncryptFile when the ciphertext that must match LicKey
    /// is produced.
    /// </summary>
    string strPassword = "LICENSE_ENCRYPTION_PASSWORD";//added password for encription&  decryption
    /// <summary>
    /// Kept as a field so the catch in btnSignIn_Click can show the eighth element of the
    /// Authenticate result as the error text.
    /// </summary>
    object[] currentUser = null;
    /// <summary>
    /// Starts as default(DateTime) and changes only when an ExpiryDate row is read; with no such
    /// row it stays earlier than dtSystem.
    /// </summary>
    private DateTime dtExpiry;
    private DateTime dtSystem;
    /// <summary>
    /// Days from now to expiry, negative once the date has passed.
    /// </summary>
    private double edays;
    public GLSetup.ChartOfAccount COA_BL { get; private set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // A session that is already signed in skips the login page; Redirect with true ends
            // the response here.
            if (Session["UserLogin"] != null) Response.Redirect("ISHerp_GL.aspx", true);




            dtSystem = DateTime.Now;
            dtExpiry = new DateTime();
            iSherp_Core.Login.IBLLogin lblLogin = new GLSetup.Login_BL();
            // Table 0 is read as name/value pairs, with column 0 as the name and column 1 as the
            // value.
            var ds = (System.Data.DataSet)lblLogin.GetAll().GetMaster();
            btnSignIn.Visible = true;
            btncreate.Visible = false;
            if (ds.Tables.Count > 0)
            {
                // Combining with an empty string returns the temp path itself, and both branches
                // below build the same two file paths.
                string directoryPath = Path.Combine(Path.GetTempPath(), "");
                string strSourcePath = RemoveIllegalChars(directoryPath);
                string LicKey = "";
                string path = "";
                string path1 = "";

                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(strSourcePath);

                    path = Path.Combine(Path.GetTempPath(), "ent_lic.ini");
                    path1 = Path.Combine(Path.GetTempPath(), "ciphertext.dat");
                }
                else
                {
                    path = Path.Combine(Path.GetTempPath(), "ent_lic.ini");
                    path1 = Path.Combine(Path.GetTempPath(), "ciphertext.dat");
                }
                FileInfo fi = new FileInfo(path);
                // CreateText overwrites any existing ent_lic.ini, so each load starts from an
                // empty file.
                StreamWriter sw = fi.CreateText();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // The LicKey row is held back for the comparison and is not written, so the
                    // file holds every other row.
                    if (ds.Tables[0].Rows[i][0].ToString() == "LicKey")
                    {
                        LicKey = ds.Tables[0].Rows[i][1].ToString();
                    }
                    else
                    {
                        // A non-LicKey first row writes only its column 0, with no '=' and no
                        // value.
                        if (i == 0)
                            sw.Write(ds.Tables[0].Rows[i][0].ToString() + Environment.NewLine);
                        else
                        {
                            if (ds.Tables[0].Rows[i][0].ToString() == "ExpiryDate")
                            {
                                // The hi-IN date format puts the day before the month, so the
                                // stored text is parsed day-first.
                                var culture = System.Globalization.CultureInfo.GetCultureInfo("hi-IN");
                                dtExpiry = Convert.ToDateTime(ds.Tables[0].Rows[i][1].ToString(), culture.DateTimeFormat);
                            }
                            // A past expiry date is written in the form dd-MM-yyyy from the parsed
                            // value, while a current one is written as its raw stored text, so the
                            // encrypted bytes depend on whether expiry has passed.
                            if (dtExpiry < dtSystem && ds.Tables[0].Rows[i][0].ToString() == "ExpiryDate")
                            {
                                sw.Write(ds.Tables[0].Rows[i][0].ToString() + "=" + dtExpiry.ToString("dd-MM-yyyy") + Environment.NewLine);//write expiry date on ini file
                            }
                            else
                            {
                                string strValue = ds.Tables[0].Rows[i][1].ToString();
                                sw.Write(ds.Tables[0].Rows[i][0].ToString() + "=" + strValue + Environment.NewLine);//write value on ini file
                            }
                        }
                    }

                }
                // Closing flushes the writer's buffer, so EncryptFile reads the complete file.
                sw.Close();
                iSherp_Core.CryptoStuff.EncryptFile(strPassword, path, path1);
                // Spaces and case are removed from both strings on the next lines, so only the hex
                // digits are compared.
                strResult = (System.IO.File.ReadAllBytes(path1)).ToHex(' ');
                string tempLicKey = LicKey.Replace(" ", "").Trim().ToUpper();
                string Encrypt = strResult.Replace(" ", "").Trim().ToUpper();
                // These static values are reset before each check so that a result from an earlier
                // request does not carry over.
                UXUtilities.isDateExpired = false;
                UXUtilities.edays = 0.0;
                // Runs before the key comparison, so the near-expiry popup is registered even when
                // the key does not match.
                checkExpiry(dtExpiry, dtSystem);
                    // On a mismatch, edays is the signed day count; for example, an expiry 10 days
                    // ahead gives about 10.0. The return leaves both temp files in place and skips
                    // the script-count check.
                    if (tempLicKey != Encrypt)
                    {
                    UXUtilities.isDateExpired = true;
                    edays = (Convert.ToDateTime(dtExpiry) - Convert.ToDateTime(dtSystem)).TotalDays;
                    UXUtilities.edays = edays;
                    ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "xpireypopup", "xpireypopup('" + edays + "');", true);

                    return;
                }
                UXUtilities.isDateExpired = false;
                UXUtilities.edays = 0.0;
                checkExpiry(dtExpiry, dtSystem);
                // The temp files are removed only when the key matched.
                File.Delete(path1);
                File.Delete(path);
            }
            // Also runs when the master table has no tables. A differing count swaps sign-in for
            // the button that leads to DBExecute.aspx.
            UXUtilities.runedScriptNumberFromDatabase = lblLogin.GetScriptCount();

            if (UXUtilities.readyToUpdatedScriptNumber != UXUtilities.runedScriptNumberFromDatabase)
            {
                btnSignIn.Visible = false;
                btncreate.Visible = true;
                string msg = "Script(s) are not up to date";
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('" + msg + "');</script>", false);
            }

        }
    }

    protected void btnSignIn_Click(object sender, EventArgs e)
    {
        // Disabled while the request runs; the expiry path and the error path re-enable it, and
        // success leaves by redirect.
        btnSignIn.Enabled = false;
        try
        {

            if (UXUtilities.isDateExpired)
            {
                // Removing '-' shows the absolute day count, so -3.5 becomes "3.5".
                ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "xpireypopup", "xpireypopup('" + UXUtilities.edays.ToString().Replace("-", "") + "');", true);
                btnSignIn.Enabled = true;
                return;
            }
            AuthenticateUser();
        }
        catch (System.Threading.ThreadAbortException)
        {
            // The redirect after sign-in ends the response; passed on so the page resets the abort.
            throw;
        }
        catch (Exception ex)
        {
            btnSignIn.Enabled = true;
            // The service returns "Key,Value" strings, so element 7 is shown without its
            // "Message," prefix. This needs at least eight elements.
            lblMessage.Text = currentUser != null ? currentUser[7].ToString().Replace("Message,", "") : "Unable to sign in. Please try again.";
        }
    }

    private void AuthenticateUser()
    {
        string userId = txtLogin.Text;
        string pass = txtPassword.Value.ToString();
        AuthService.UserServiceSoapClient ws = new AuthService.UserServiceSoapClient();
        if (userId == txtLogin.Text && pass == txtPassword.Value.ToString())
        {
                iSherp_Core.Login.IBLLogin login_BL = new GLSetup.Login_BL();
                // The parameter set goes into session before the credentials are checked.
                DataSet DS_Parameter = (DataSet)login_BL.GetParameters().GetMaster();
                Session["Parameter_BL"] = DS_Parameter;

                // A null result means authentication failed and leads to the "Invalid Login ID or
                // Password." message.
                currentUser = ws.Authenticate(DravoliaSecurity.ApplicationCode, userId, pass, Request.UserHostAddress, "", "", 0);
        }
        if (currentUser != null)
        {
            // Indexing a key the service did not return throws KeyNotFoundException, which the
            // catch in btnSignIn_Click turns into a message.
            var user = GetCurrentUser(currentUser);

            //Now Authentication Passed
            //Authorization will be performed
            DravoliaSecurity.CurrentUserName = user["UserId"];
            DravoliaSecurity.Token = user["Token"];
            // CurrentUserID is the typed login text, while CurrentUserName is the service's UserId
            // value.
            DravoliaSecurity.CurrentUserID = txtLogin.Text;
            DravoliaSecurity.CurrentUserTypeId = user["UserTypeId"];
            
                
            // The menus are requested with the token just received. If the result is null or has
            // no tables, the method ends with no redirect and no message.
            DataSet dsMenu = ws.GetAuthorizedMenus(DravoliaSecurity.ApplicationCode, DravoliaSecurity.Token, Request.UserHostAddress, string.Empty, 0);
            if (dsMenu != null)
                if (dsMenu.Tables.Count > 0)
                {
                    Session["MenusItem"] = dsMenu;
                    
                    iSherp_Core.Login.IBLLogin cl_BL = new GLSetup.Login_BL();
                    iSherp_Core.GL.IBLCalendar cl_BLCalendar = new GLSetup.Calendar();
                    DataSet dslogindata = new DataSet();
                    dslogindata = (DataSet)cl_BL.GetDataByCode(txtLogin.Text).GetMaster();
                    if (dslogindata.Tables[0].Rows.Count > 0)
                    {
                        Session["LoginUserData"] = dslogindata;
                        UXLoginSessionManager.User_Name = dslogindata.Tables[0].Rows[0]["USR_NAME"].ToString();
                        // A blank company or site code falls back to "0001". The same values are
                        // copied into iSherp_Core.Utilities below.
                        UXLoginSessionManager.User_CO_CODE = dslogindata.Tables[0].Rows[0]["USR_CRNT_CO_CODE"].ToString() != "" ? dslogindata.Tables[0].Rows[0]["USR_CRNT_CO_CODE"].ToString() : "0001";
                        UXLoginSessionManager.User_SITE_CODE = dslogindata.Tables[0].Rows[0]["USR_DBSITE"].ToString() != "" ? dslogindata.Tables[0].Rows[0]["USR_DBSITE"].ToString() : "0001";
                        UXLoginSessionManager.User_Current_Year = dslogindata.Tables[0].Rows[0]["USR_CRNT_YEAR"].ToString();
                        // Converting through int drops leading zeros, so a stored "03" becomes
                        // "3". A DBNull value throws here.
                        UXLoginSessionManager.User_CurrPer = Convert.ToInt32(dslogindata.Tables[0].Rows[0]["USR_CRNT_PER"]).ToString();

                        iSherp_Core.Utilities.CompanyCode = dslogindata.Tables[0].Rows[0]["USR_CRNT_CO_CODE"].ToString() != "" ? dslogindata.Tables[0].Rows[0]["USR_CRNT_CO_CODE"].ToString() : "0001";
                        iSherp_Core.Utilities.SiteCode = dslogindata.Tables[0].Rows[0]["USR_DBSITE"].ToString() != "" ? dslogindata.Tables[0].Rows[0]["USR_DBSITE"].ToString() : "0001";

                        if ((UXLoginSessionManager.User_Current_Year != null) && (UXLoginSessionManager.User_CurrPer != null))
                        {
                            int intCurr_Acct_Per = Convert.ToInt32(UXLoginSessionManager.User_CurrPer);
                            DataSet dsTitles = new DataSet();
                            dsTitles = (DataSet)cl_BLCalendar.GetCalenderInfoYearAndPerWise(UXLoginSessionManager.User_Current_Year, intCurr_Acct_Per).GetMaster();
                            if (dsTitles.Tables[0].Rows.Count > 0)
                            {
                                // With no calendar start date, the month end is derived from the
                                // period number used as a month: for example, period 4 gives the
                                // 1st of month 4, plus one month, minus one day, which is the
                                // 30th. A period outside 1 to 12 throws.
                                if (string.IsNullOrEmpty(dsTitles.Tables[0].Rows[0]["CL_ST_DT"].ToString()))
                                {
                                    int yr = Convert.ToInt32(UXLoginSessionManager.User_Current_Year);
                                    DateTime dt = new DateTime(yr, intCurr_Acct_Per, 1);
                                    DateTime first = dt.Date;
                                    dt = Convert.ToDateTime(first);
                                    dt = dt.Date;
                                    dt = dt.AddMonths(1);
                                    DateTime dLast = dt.AddDays(-1);
                                    UXUtilities.ActiveMonthEndDate = dLast;
                                }
                                Session["LoginUserTitles"] = dsTitles;
                            }
                            else
                            {
                            }
                        }

                    }
                    // The same menu DataSet is stored under both MenusItem and AuthorizedItems.
                    Session["AuthorizedItems"] = dsMenu;
                    var ReturnUrl = "ISHerp_GL.aspx";
                    // The token from the Authorize table's first row replaces
                    // DravoliaSecurity.Token. A non-null UserLogin is what both this page's
                    // Page_Load and MainPage test to treat the session as signed in.
                    Session["UserLogin"] = DravoliaSecurity.Token = dsMenu.Tables["Authorize"].Rows[0]["Token"].ToString();
                    // Redirect with true throws ThreadAbortException, which btnSignIn_Click
                    // rethrows.
                    Response.Redirect(ReturnUrl, true);
                    Context.ApplicationInstance.CompleteRequest();
                }
        }
        else
            lblMessage.Text = "Invalid Login ID or Password.";
    }

    private void CheckSession()
    {

    }

    private Dictionary<string, string> GetCurrentUser(object[] user)
    {
        if (user == null) return null;
        var userInfo = new Dictionary<string, string>();
        var infoString = new string[2];
        foreach (var info in user)
        {
            // Elements that are not strings are skipped.
            if (info is string) 
            {
                //parse string into a two string key and value and add value into dictionary
                infoString = info.ToString().Split(new[] { ',' });
                // "UserId,abc" gives the key UserId and the value abc. A value containing a comma
                // is cut at that comma, a string with no comma throws IndexOutOfRangeException,
                // and a repeated key throws ArgumentException.
                userInfo.Add(infoString[0], infoString[1]);
            }
        }
        return userInfo;
    }

    /// <summary>
    /// Invalid path characters are removed from the whole string, and invalid file-name characters
    /// only from its last segment. A path ending in a separator, such as the temp path, comes back
    /// without that trailing separator.
    /// </summary>
    public static string RemoveIllegalChars(string path)
    {
        if (string.IsNullOrEmpty(path))
            return path;
        // Remove directory illegal chars
        Path.GetInvalidPathChars().ToList().ForEach(c =>
        {
            path = path.Replace(c.ToString(), "");
        }
            );
        // Return combination of directory path and file name with illegal chars removed
        return Path.Combine(
            Path.GetDirectoryName(path),
            // Remove file illegal name chars with action to operate on each invalid
            // character found which just removes the bugger and uses remainder of string
            Path.GetInvalidFileNameChars().Aggregate(
                Path.GetFileName(path),
                (fileName, invalidChar) => fileName.Replace(invalidChar.ToString(), "")
                )
            );
    }

    /// <summary>
    /// The parameters hide the fields of the same names, and the local edays does not change the
    /// field. Exactly 15.0 days or fewer, including negative values, registers the warning popup;
    /// 15.2 does not. Exceptions are logged and swallowed.
    /// </summary>
    public void checkExpiry(DateTime dtExpiry, DateTime dtSystem)
    {
        double edays = 0;
        try
        {
            edays = (Convert.ToDateTime(dtExpiry) - Convert.ToDateTime(dtSystem)).TotalDays;
            if(edays <= 15.0)
            {
                ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "xpopup", "xpopup('" + edays + "');", true);
            }
        }
        catch (Exception exp)
        {
            iSherp_Core.ErrorLogger.AddError(exp);
        }

    }

    protected void linkbtn_forgotPass_Click(object sender, EventArgs e)
    {
        Response.Redirect("ForgotPassword.aspx");
    }

    protected void linkbtn_changePass_Click(object sender, EventArgs e)
    {
        Response.Redirect("ChangePassword.aspx");
    }
    /// <summary>
    /// This button is visible only when the script counts differ.
    /// </summary>
    protected void btncreate_Click(object sender, EventArgs e)
    {
        Response.Redirect("DBExecute.aspx");
    }
}
}
