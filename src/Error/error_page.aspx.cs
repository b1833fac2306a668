/*
 * Page whose two link buttons register a startup script that sends the parent window to the main
 * GL page or to the login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.Error
{
    public partial class errorpage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // Setting window.parent moves the outer page, not only a frame that holds this page.
            ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../ISHerp_GL.aspx';", true);
        }
        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            ScriptManager.RegisterStartupScript(this, this.GetType(), "redirect", "window.parent.location.href = '../Login.aspx';", true);
        }
    }
}
