/*
 * Telerik text box preset at Init with a pale yellow focus colour, Arial 8pt font, browser
 * autocomplete off and a text alignment kept in view state. When AllowBlank is false it gets a
 * validate attribute, and multiline boxes are styled so they cannot be resized. Reads of the skin
 * and embedded-skin flag are fixed to Office2007 and false.
 */
using System.ComponentModel;
using System;
using System.Drawing;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomAspTextbox : RadTextBox
    {
        private bool _blankAllowed = true;
        private string _friendlyName = "";
        private string _errorMessage = null;

        public TextAlign TextAlign
        {
            get
            {
                // The view-state key includes the control ID, so each box keeps its own value;
                // with no stored value the box aligns left.
                if (this.ViewState["RadTextBox_TextAlign_" + this.ID] == null)
                    return TextAlign.Left;
                else
                    return (TextAlign)this.ViewState["RadTextBox_TextAlign_" + this.ID];
            }
            set
            {
                this.ViewState["RadTextBox_TextAlign_" + this.ID] = value;
            }
        }

        [
        Browsable(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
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
        public string ErrorMessage
        {
            get { return this._errorMessage; }
            set { this._errorMessage = value; }
        }
        protected override void OnInit(System.EventArgs e)
        {
            this.FocusedStyle.BackColor = ColorTranslator.FromHtml("#FFFFCC");

            this.AutoCompleteType = AutoCompleteType.Disabled;
            this.Font.Name = "Arial";
            this.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("8pt");
            // Properties read here must be set before Init, as in markup; a later AllowBlank,
            // TextMode or TextAlign change does not reach the attributes or style.
            if (!AllowBlank) this.Attributes.Add("validate", "true");
            if (this.TextMode == InputMode.MultiLine)
                this.Style.Add("resize", "none");
            // The enum name goes straight into the style, so TextAlign.Right renders as
            // text-align: Right.
            this.Style.Add(System.Web.UI.HtmlTextWriterStyle.TextAlign, TextAlign.ToString());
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
