/*
 * Compare validator styled at Init with the labelStyle class, Verdana 7pt and red text; these
 * assignments replace the same settings given in markup.
 */
using System.Drawing;
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomCompareValidator : CompareValidator
    {

        protected override void OnInit(System.EventArgs e)
        {
            this.CssClass = "labelStyle";
            this.Font.Name = "Verdana";
            this.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("7pt");
            this.ForeColor = Color.Red;
            base.OnInit(e);
        }
    }

}//namespace
