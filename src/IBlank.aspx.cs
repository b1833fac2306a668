/*
 * Sets up a mostly empty content page under the master page: it sets the title text, shows the
 * content column and calls the shared menu and group helpers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace alroRex
{
    public partial class IBlank : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            HtmlGenericControl content = null;

            // FindControl returns null when the master lacks this id, so the InnerText assignment
            // would then throw.
            content = (HtmlGenericControl)Master.FindControl("contenttitle");
            content.InnerText = "Chart Of Account";

            content = (HtmlGenericControl)Master.FindControl("contentcolumn");
            content.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 1, 0);

            UXUtilities.ShowGroups(Master, 0);
        }
    }
}
