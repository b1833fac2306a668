/*
 * Telerik time picker that, at Init, assigns the Office2007 skin with embedded skins off to
 * itself, its calendar and its date input, points images at ~/Skins/Calendar and lowers the
 * minimum date to 1 January 1111.
 */
using System.ComponentModel;
using System;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomAspTimeTxtBox : RadTimePicker
    {
        private bool _blankAllowed = true;
        private string _friendlyName = "";
        private string _errorMessage = null;

        public string ErrorMessage
        {
            get { return this._errorMessage; }
            set { this._errorMessage = value; }
        }

        [Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowBlank
        {
            get { return _blankAllowed; }
            set { _blankAllowed = value; }
        }
        public string FriendlyName
        {
            get { return _friendlyName; }
            set { _friendlyName = value; }
        }

        protected override void OnInit(System.EventArgs e)
        {
            // These are plain assignments, so a Skin given in markup is overwritten here before
            // the base Init runs.
            this.Skin = "Office2007";
            this.EnableEmbeddedSkins = false;
            this.Calendar.Skin = "Office2007";
            this.Calendar.EnableEmbeddedSkins = false;
            this.ImagesPath = "~/Skins/Calendar";
            this.DateInput.Skin = "Office2007";
            this.DateInput.EnableEmbeddedSkins = false;
            this.MinDate = DateTime.Parse("1/1/1111");
            // The validate attribute goes on the inner date input rather than the picker, and only
            // when AllowBlank was false by Init.
            if (!AllowBlank) this.DateInput.Attributes.Add("validate", "true");
            base.OnInit(e);
        }
    }
}
