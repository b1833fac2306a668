/*
 * Telerik button given the Office2007 skin and the btn-top-controller class at Init, replacing any
 * values set in markup.
 */
using System;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomButton : RadButton
    {

        protected override void OnInit(System.EventArgs e)
        {
            this.Skin = "Office2007";
            this.CssClass = "btn-top-controller";
            base.OnInit(e);

        }
    }

}//namespace
