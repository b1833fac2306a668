/*
 * A CheckBox that fixes its font to 9pt Verdana in OnInit and then lets the base initialization
 * run.
 */
using System;
using System.Web.UI.WebControls;
using System.Drawing;
using iSherp_Core;


namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomAspCheckBox : CheckBox
    {
        protected override void OnInit(EventArgs e)
        {
            this.Font.Name = "Verdana";
            this.Font.Size = FontUnit.Parse("9pt");

            base.OnInit(e);
        }
    }
}
