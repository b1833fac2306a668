using alroRex.AuthService;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex
{
    /// <summary>
    /// Changes a user's password through the sign-in service and shows the service's answer.
    /// Reached from the login page and from the shell's Change Password link.
    /// </summary>
    public partial class ChangePassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && Session["UserLogin"] != null)
            {
                txtLogin.Text = DravoliaSecurity.CurrentUserID;
            }
        }

        protected void btnChange_Click(object sender, EventArgs e)
        {
            try
            {
                UserServiceSoapClient objUserClient = new UserServiceSoapClient();
                lblMessage.Text = objUserClient.ChangePassword(txtLogin.Text, txtNewPassword.Value, txtOldPassword.Value);
            }
            catch (Exception ex)
            {
                lblMessage.Text = "An erro occured while processing..";
                iSherp_Core.ErrorLogger.AddError(ex);
            }
        }
    }
}
