/*
 * Telerik numeric box that at Init applies a pale yellow focus colour, Arial 8pt font and a text
 * alignment from view state that defaults to right. MaxLength and MaxValue fall back to 12 and
 * 999999999999 when the base holds 0, AllowBlank false adds a validate attribute, and percent
 * boxes get four decimal digits.
 */
using System.ComponentModel;
using System;
using Telerik.Web.UI;
using System.Web.UI.WebControls;
namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomNumericTxtBox : Telerik.Web.UI.RadNumericTextBox
    {
        private bool _blankAllowed = true;
        private string _friendlyName = "";
        private string _errorMessage = null;

        public string ErrorMessage
        {
            get { return this._errorMessage; }
            set { this._errorMessage = value; }
        }


        [
        Browsable(true),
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

        public TextAlign Align
        {
            get
            {
                // The key includes the control ID, so each box keeps its own alignment; when
                // nothing is stored the value is Right.
                if (this.ViewState["RadNumericTextBox_Align_" + this.ID] == null)
                    return TextAlign.Right;
                else
                    return (TextAlign)this.ViewState["RadNumericTextBox_Align_" + this.ID];
            }
            set
            {
                this.ViewState["RadNumericTextBox_Align_" + this.ID] = value;
            }
        }

        public override int MaxLength
        {
            get
            {
                // Zero is treated as unset, so an explicit 0 reads back as 12, while a MaxLength
                // of 5 reads back as 5.
                if (base.MaxLength == 0)
                    return 12;
                else
                    return base.MaxLength;
            }
            set
            {
                base.MaxLength = value;
            }
        }

        public override double MaxValue
        {
            get
            {
                // As with MaxLength, 0 means unset: the getter then returns 999999999999, twelve
                // nines, matching the 12-character default length.
                if (base.MaxValue == 0)
                    return 999999999999d;
                else
                    return base.MaxValue;
            }
            set
            {
                base.MaxValue = value;
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            this.FocusedStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFCC");
            this.Font.Name = "Arial";
            this.Font.Size = System.Web.UI.WebControls.FontUnit.Parse("8pt");
            // The Align enum name goes into the style, so the default renders as text-align:
            // Right.
            this.Style.Add(System.Web.UI.HtmlTextWriterStyle.TextAlign, Align.ToString());
            if (!AllowBlank) this.Attributes.Add("validate", "true");
            // Type, AllowBlank and Align are all read in this method, so they only take effect
            // when set before Init, as in markup.
            if (Type == NumericType.Percent) this.NumberFormat.DecimalDigits = 4;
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
