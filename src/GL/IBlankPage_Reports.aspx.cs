/*
 * On every load, shows the master page's contentcolumn element and requests menus (0, 5, -1) and
 * groups (0) from UXUtilities; an exception from those calls is reported by writing its stack
 * trace into lblmsg.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using iSherp_Core;

namespace alroRex.GL
{
    public partial class IBlankPage_Reports : System.Web.UI.Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            try
            {
                UXUtilities.ShowMenus(Master, 0, 5, -1);
                UXUtilities.ShowGroups(Master, 0);
            }
            catch (Exception ex)
            {
                lblmsg.InnerText = ex.StackTrace;
                lblmsg.Visible = true;
            }
        }
    }
}
