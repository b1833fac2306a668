/*
 * Master page that shows the active month-year and current user on each load, falling back to the
 * login page if that setup throws, and signs users out by ending the session and blocking cached
 * copies.
 */
using GLDataLayer;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace alroRex
{
    public partial class ISherp02 : System.Web.UI.MasterPage
    {
        #region ---- Control Events ---
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                #region ----- Change master page content ----
                UXUtilities.SetinitialValues();
                // The month title and year are joined with a hyphen, as in "March-2024".
                lblActiveMonth.Text = UXUtilities.Curr_MonthTitle.ToString() + "-" + UXUtilities.Curr_Year.ToString();
                lblUser.Text = UXUtilities.User.ToString();

                #endregion ----- Change master page content ----

            }
            catch (Exception)
            {
                // Any exception raised by the setup above sends the visitor to the login page.
                Response.Redirect("Login.aspx");
            }

        }

        protected void lnkSignOut_Click(object sender, EventArgs e)
        {
            UXUtilities.LogOut();
            Session.Abandon();
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // An expiry one hour in the past marks the response as already stale.
            Response.Cache.SetExpires(DateTime.Now - new TimeSpan(1, 0, 0));
            Response.Cache.SetLastModified(DateTime.Now);
            Response.Cache.SetAllowResponseInBrowserHistory(false);
            Session["LoginUserData"] = null;
            Session["LoginUserTitles"] = null;
            // The app-root path reaches the login page from any folder.
            Response.Redirect("~/Login.aspx");
        }
        #endregion


    }
}
