/*
 * Telerik tab strip that always reports embedded skins off and the Office2007 skin, whatever was
 * assigned, while the setters still pass values to the base; OnInit adds nothing.
 */
using System;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomAspTab : RadTabStrip
    {

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
        }
        public override bool EnableEmbeddedSkins
        {
            get
            {
                return false;
            }
            set
            {
                base.EnableEmbeddedSkins = value;
            }
        }
        public override string Skin
        {
            get
            {
                return "Office2007";
            }
            set
            {
                base.Skin = value;
            }
        }
    }
}
