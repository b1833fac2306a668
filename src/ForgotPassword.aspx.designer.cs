namespace alroRex
{
    public partial class ForgotPassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtLogin;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPassword;
        protected global::System.Web.UI.WebControls.LinkButton btnSignIn;
    }
}
