/*
 * On every load, shows the master page's contentcolumn element and requests menus (0, 1, -1) and
 * groups (0) from UXUtilities. When the istrue query value is exactly "3", a startup script raises
 * a browser alert saying multiple companies have not been defined. An exception from these steps
 * puts its stack trace into lblmsg.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace alroRex.GL
{
    public partial class IBlankPage_Setup : System.Web.UI.Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {
            HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
            contentcolumn.Visible = true;
            try
            {
                UXUtilities.ShowMenus(Master, 0, 1, -1);
                UXUtilities.ShowGroups(Master, 0);

                string isTrue = Request.QueryString["istrue"];
                if (isTrue == "3")
                {
                    ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Multiple companies have not been defined');</script>", false);
                    return;
                }
                    

            }
            catch (Exception ex)
            {
                lblmsg.InnerText = ex.StackTrace;
                lblmsg.Visible = true;
            }
        }
    }
}
