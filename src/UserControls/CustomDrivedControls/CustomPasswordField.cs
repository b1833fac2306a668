using System;
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    /// <summary>
    /// Plain text box rendered as a 200-pixel password input.
    /// </summary>
    public class CustomPasswordField : TextBox
    {

        protected override void OnInit(System.EventArgs e)
        {
            // The text mode is set to password, so the browser masks what is typed.
            this.TextMode = TextBoxMode.Password;
            this.Width = Unit.Pixel(200);
            base.OnInit(e);
        }
    }

}//namespace
