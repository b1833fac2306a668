/*
 * Label whose CssClass is cleared at Init, discarding any class given in markup; the ForeColor and
 * Font overrides only forward to the base, with Grey as designer default.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web.UI.WebControls;

namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomAspLabel : Label
    {

        protected override void OnInit(System.EventArgs e)
        {
            this.CssClass = "";
            base.OnInit(e);
        }

        [DefaultValue("Grey")]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        public override FontInfo Font
        {
            get { return base.Font; }
        }

    }
}
