using System;
using System.Web.UI;

namespace TORSADEX.HR.HRIS.UX
{
    /// <summary>
    /// Base page of the database screens reached from the login page before anyone signs in:
    /// the page never caches, so a script run always shows the current state.
    /// </summary>
    public class DBLoginBaseClass : Page
    {
        protected override void OnInit(EventArgs e)
        {
            Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            base.OnInit(e);
        }
    }
}
