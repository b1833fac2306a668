/*
 * Master page for signed-in screens. A request without a UserLogin session value goes back to
 * Login.aspx; otherwise the page loads UXUtilities values and fills the header labels with month,
 * year, user, company and the close status of the current period. PopulateDetail then rewrites the
 * active-month label from the calendar's start and end dates and the year-format parameter. Any
 * other load failure also redirects to the login page. Sign-out clears UXUtilities and the session
 * and sets no-cache headers before returning to the login page.
 */
using System;
using System.Data;
using System.Web;
using iSherp_Core;
using iSherp_Core.GL;
using iSherp_Core.GL.Reports.Main_Reports;
using GLSetup;
using GLSetup.Reports.Main_Reports;

namespace alroRex
{
public partial class MainPage : System.Web.UI.MasterPage
{
    #region~~~~For C Library & R&D Use
    IBLCalendar cl_bl = new Calendar();
    IBLChangeYear chng_yr = new ChangeYear();
    #endregion

    #region~~~~~Events

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (HttpContext.Current.Session["UserLogin"] == null)
            {
                Response.Redirect("Login.aspx", true);
            }
            else
            {
                UXUtilities.SetinitialValues();
                lblActiveMonth.Text = UXUtilities.Curr_MonthTitle.ToString() + "-" + UXUtilities.Curr_Year.ToString();
                lblUser.Text = UXUtilities.User_ID.ToString();
                Label1.Text = UXUtilities.Company_Name;


                ////Initialize BL class
                iSherp_Core.GL.Reports.Main_Reports.IBLPeriodEnd periodEnd_BL = new GLSetup.Reports.Main_Reports.PeriodEnd();

                //Check process: CL_CLOSED value 2 = Permanently closed,1 = Temporary closed, 0 = Open
                DataSet dS_CF = (DataSet)periodEnd_BL.CheckProcess(UXUtilities.Curr_Year, UXUtilities.Curr_Per, UXUtilities.SiteCode, UXUtilities.CompanyCode).GetMaster();

                // With no rows, lblstatus keeps its text; any value other than 2 or 1 shows
                // "Open".
                if (dS_CF.Tables[0].Rows.Count > 0)
                {
                    string CL_CLOSED = dS_CF.Tables[0].Rows[0]["CL_CLOSED"].ToString();

                    if (CL_CLOSED == "2")
                    {
                        lblstatus.Text = "Permanently closed";
                    }
                    else if (CL_CLOSED == "1")
                    {
                        lblstatus.Text = "Temporary closed";
                    }
                    else if (CL_CLOSED == "0")
                    {
                        lblstatus.Text = "Open";
                    }
                    else
                    {
                        lblstatus.Text = "Open";
                    }

                }
                // PopulateDetail reads rows 0 and 11, so the year needs at least twelve calendar
                // rows. Fewer rows throw inside PopulateDetail, which logs the error and leaves
                // the label set earlier in Page_Load.
                DataSet dsTitles = (DataSet)cl_bl.GetDataByCode(UXUtilities.Curr_Year).GetMaster();
                if (dsTitles.Tables[0].Rows.Count > 0)
                {
                    PopulateDetail(dsTitles);
                }
            }
        }
        catch (System.Threading.ThreadAbortException) { throw; }
        catch (Exception)
        {
            // Redirect aborts are rethrown above, so only other failures reach this redirect.
            Response.Redirect("~/Login.aspx", true);
        }
    }

    protected void PopulateDetail(DataSet _dsData)
    {
        try
        {
            //If there is no row in Financial Period definition this formatting will be invalid
            DateTime dtstartyear = Convert.ToDateTime(_dsData.Tables[0].Rows[0]["CL_ST_DT"].ToString());
            DateTime dtendyear = Convert.ToDateTime(_dsData.Tables[0].Rows[11]["CL_END_DT"].ToString());

            UXUtilities.GLParameters();
            string yearformat = iSherp_Core.Parameters.PAR_YEARFORMAT;
            // A format longer than four characters shows the start year, a hyphen and the last two
            // digits of the end year; otherwise only the start year is shown.
            if (yearformat.Length > 4)
            {
                string strYearFormat = dtstartyear.Year.ToString() + "-" + dtendyear.ToString("yy");
                lblActiveMonth.Text = UXUtilities.Curr_MonthTitle.ToString() + "-" + strYearFormat;
            }
            else
            {
                string strYearFormat = dtstartyear.Year.ToString();
                lblActiveMonth.Text = UXUtilities.Curr_MonthTitle.ToString() + "-" + strYearFormat;
            }
        }
        catch (Exception ex)
        {
            ErrorLogger.AddError(ex);
            return;
        }
    }
    #endregion

    #region~~~~Sign Out
    protected void lnkSignOut_Click(object sender, EventArgs e)
    {
        UXUtilities.LogOut();
        Session.Abandon();
        // No caching, an expiry one hour in the past and no browser history mean Back does not
        // redisplay signed-in pages.
        Response.Cache.SetCacheability(HttpCacheability.NoCache); // Stop Forward or Backwards once session is kill even though user was connected
        Response.Cache.SetExpires(DateTime.Now - new TimeSpan(1, 0, 0));
        Response.Cache.SetLastModified(DateTime.Now);
        Response.Cache.SetAllowResponseInBrowserHistory(false);
        // Abandon takes effect at the end of the request, so these keys are still cleared for the
        // rest of it.
        Session["LoginUserData"] = null;
        Session["LoginUserTitles"] = null;
        Response.Redirect("Login.aspx");
    }
    #endregion



    protected void lnkChangePassword_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/ChangePassword.aspx");
    }
}
}
