namespace alroRex
{
    public partial class Newlogin
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

        protected global::Telerik.Web.UI.RadAjaxPanel RadAjaxPanel1;

        protected global::System.Web.UI.WebControls.Label lblUser;

        protected global::System.Web.UI.WebControls.Label LnkAnnouncement;

        protected global::System.Web.UI.WebControls.LinkButton lnkChangePassword;

        protected global::System.Web.UI.WebControls.Label lblActiveMonth;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor homelink;

        protected global::System.Web.UI.WebControls.Image Image1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mnuWorkFlow;

        protected global::System.Web.UI.HtmlControls.HtmlAnchor workflowLink;

        protected global::System.Web.UI.WebControls.Image Image8;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divfooter;
    }
}
