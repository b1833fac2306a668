/*
 * Resets supplier withholding-tax limits for the current year. Page_Load sets the master page
 * title, content column and menus on every request, postbacks included. ok_btn_Click sends a
 * single GL_SUPP_WHT record, with amount 0 and the current year, through the WHT limit business
 * object's Edit, then shows an alert saying whether it worked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using iSherp_Core;
using GLSetup.Processes;
using iSherp_Core.GL.Processes;

namespace alroRex.Process
{
    public class WHT_Limit : System.Web.UI.Page
    {
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected Button ok_btn;

        protected void Page_Load(object sender, EventArgs e)
        {

            HtmlGenericControl spn = (HtmlGenericControl)Master.FindControl("contenttitle");
            spn.InnerText = "Initialize Supplier Limits";

            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("contentcolumn");
            div.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 3, 8);
            UXUtilities.ShowGroups(Master, 0);

            if (!IsPostBack)
            {
            }
        }
        protected void Unnamed_Click(object sender, EventArgs e)
        { }
        protected void ok_btn_Click(object sender, EventArgs e)
        {
            IBL_WHT_Limit bl = new WHT_Limit_BL();
            iSherp_Core.Schema_Classes.GL_SUPP_WHT sch = new iSherp_Core.Schema_Classes.GL_SUPP_WHT();

            // Only a zero amount and the current year are set; Edit receives them wrapped in an
            // Envelope as the master record.
            sch.SW_WHT_AMT = 0;
            sch.SW_YEAR=UXUtilities.Curr_Year;

            IEnvelope env = new Envelope();
            env.SetMaster(sch);

            int iRes = bl.Edit(env);

            // An Edit result of 0 or 1 counts as success; any other value shows the failure alert.
            if ((iRes == 1 || iRes == 0))
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Supplier WHT limits for current year have been initialized');</script>", false);
            }
            else
            {
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", "<script>alert('Process failed');</script>", false);
            }
        }
    }
}
