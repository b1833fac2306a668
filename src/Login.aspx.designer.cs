namespace alroRex
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtLogin;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPassword;
        protected global::System.Web.UI.WebControls.LinkButton btnSignIn;
        protected global::System.Web.UI.WebControls.LinkButton btncreate;
        protected global::System.Web.UI.WebControls.LinkButton linkbtn_forgotPass;
        protected global::System.Web.UI.WebControls.LinkButton linkbtn_changePass;
    }
}
