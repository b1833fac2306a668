/*
 * A page that asks the SOAP user service to reset a password. One handler sends the current
 * UXUtilities.User_ID; the other sends the login typed into txtLogin and, if the call returns,
 * reports that the new password was emailed. Both hide the message label first, and on any
 * exception show a general error and log it through ErrorLogger.
 */
using alroRex.AuthService;
using alroRex;
using TORSADEX.HR.HRIS.UX;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core.Login;
using GLSetup;

namespace alroRex
{
    public partial class ForgotPassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSignIn_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage.Visible = false;
            try
            {
                UserServiceSoapClient objUserClient = new UserServiceSoapClient();
                // No message is shown on success; the label stays hidden.
                objUserClient.ForgetPassword(UXUtilities.User_ID);
            }
            catch (Exception ex)
            {
                lblMessage.Text = "An erro occured while processing..";
                lblMessage.Visible = true;
                iSherp_Core.ErrorLogger.AddError(ex);
            }
        }

        protected void btnClick_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage.Visible = false;
            try
            {
                UserServiceSoapClient objUserClient = new UserServiceSoapClient();
                objUserClient.ForgetPassword(txtLogin.Text);
                // Reached only when ForgetPassword returns without throwing.
                lblMessage.Text = "Passowrd reset and sent to provided email address.";
                lblMessage.Visible = true;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "An erro occured while processing..";
                lblMessage.Visible = true;
                iSherp_Core.ErrorLogger.AddError(ex);
            }
        }
    }
}
