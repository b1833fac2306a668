/*
 * Code-behind for the analysis 4 ledger page, which hosts an Analysis_Ledger control. Every
 * request sets LedgerTypeAnalysisWise to 4 in both UXUtilities and iSherp_Core.Utilities. Only the
 * first load also sets the master page title, shows the content column, selects the menus and
 * clears the message area and status images.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace alroRex.GL
{
    public class Analysis4_Ledger : System.Web.UI.Page
    {
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected alroRex.UserControls.ReportControl.Analysis_Ledger Analysis_Ledger;

        protected void Page_Load(object sender, EventArgs e)
        {
            UXUtilities.LedgerTypeAnalysisWise = 4;
            iSherp_Core.Utilities.LedgerTypeAnalysisWise = 4;

            // Both settings are made before this return, so postbacks still set this page's type.
            if (this.Page.IsPostBack) return;

            HtmlGenericControl spn = (HtmlGenericControl)Master.FindControl("contenttitle");
            spn.InnerText = "Analysis 4 Wise-Ledger";

            HtmlGenericControl div = (HtmlGenericControl)Master.FindControl("contentcolumn");
            div.Visible = true;

            UXUtilities.ShowMenus(Master, 0, 5, 44);
            UXUtilities.ShowGroups(Master, 0);
            iSherp_Core.Utilities.SetMessage(lblMessage, "", iSherp_Core.MessageType.Normal);
            imgsuccess.Visible = false;
            imgerror.Visible = false;
        }
    }
}
