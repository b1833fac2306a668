/*
 * On every load, asks UXUtilities to show menus (0, 0, -1) and groups (0) on the master page; if
 * either call throws, lblmsg shows the exception's stack trace.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace alroRex.GL
{
    public partial class IBlankPage : System.Web.UI.Page
    {
        
        
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                UXUtilities.ShowMenus(Master, 0, 0, -1);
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
