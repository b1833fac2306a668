/*
 * Required-field validator whose font is set to Arial 8pt at Init, replacing any font name and
 * size given in markup.
 */
using System.Drawing;
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomRequiredFieldEditor : RequiredFieldValidator
    {
        protected override void OnInit(System.EventArgs e)
        {
            this.Font.Name = "Arial";
            this.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("8pt");
            base.OnInit(e);
        }
    }

}//namespace
