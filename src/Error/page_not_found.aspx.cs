/*
 * Page offering two server-side redirects: the first link button opens the blank page under GL,
 * the second returns to the login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.Error
{
    public partial class pagenotfound : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            Response.Redirect("../GL/IBlankPage.aspx");
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            Response.Redirect("../Login.aspx");
        }
    }
}
