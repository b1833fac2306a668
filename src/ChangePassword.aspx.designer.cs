namespace alroRex
{
    public partial class ChangePassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtLogin;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtOldPassword;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtNewPassword;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Button btnChange;
    }
}
