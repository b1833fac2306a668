/*
 * A Telerik RadNumericTextBox for rates that applies its look and number format in OnInit: Arial
 * 8pt, a pale yellow focus background, decimal places from Parameters.PAR_NO_OF_DEC_RATE_FA, an
 * inline text-align taken from Align, and a validate="true" attribute when AllowBlank is false.
 * Overridden getters fill in fallbacks when nothing was set, reporting MaxLength 12, MaxValue
 * 999999999999 and the Office2007 skin. OnInit reads Align and AllowBlank only once, so values
 * assigned after initialization do not reach the rendered style or attribute.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.ComponentModel;
using iSherp_Core;
using Telerik.Web.UI;

namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomNumericRateFATxtBox : RadNumericTextBox
    {
        #region Properties

        private string _errorMessage;

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
            }
        }
        // This property lets people specify some limited validation.  If you want 
        // a control to be required include this property in the tag and set it to false.

        private bool _blankAllowed = true;

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool AllowBlank
        {
            get
            {
                return _blankAllowed;
            }
            set
            {
                _blankAllowed = value;
            }
        }

        private string _friendlyName = "";

        public string FriendlyName
        {
            get
            {
                return _friendlyName;
            }
            set
            {
                _friendlyName = value;
            }
        }
        public TextAlign Align
        {
            set
            {
                // The key joins a fixed prefix with this control's ID, so changing the ID later
                // loses the stored alignment.
                ViewState["RadNumericTextBox_Align_" + this.ID] = value;
            }
            get
            {
                // When nothing was stored the box is right-aligned by default.
                if (ViewState["RadNumericTextBox_Align_" + this.ID] == null)
                    return TextAlign.Right;
                else
                    return (TextAlign)ViewState["RadNumericTextBox_Align_" + this.ID];
            }
        }

        public override int MaxLength
        {
            get
            {
                // Zero means no MaxLength was given and is reported as 12; MaxLength="6" reads 6.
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
        // Set a default value for the range so if it isn't specified we are ok.
        public override double MaxValue
        {
            get
            {
                // A MaxValue of 0.0 is treated the same way and reads as 999999999999.0, twelve
                // digits to match the default length.
                if (base.MaxValue == 0.0)
                    return 999999999999.0;
                else
                    return base.MaxValue;
            }

            set
            {
                base.MaxValue = value;
            }
        }

        /// <summary>
        /// Initialized from Parameters.PAR_NO_OF_DEC_RATE_FA at construction; RoundingRateFA can
        /// overwrite it.
        /// </summary>
        private decimal roundingRateFA = Parameters.PAR_NO_OF_DEC_RATE_FA;

        #endregion

        protected override void OnInit(EventArgs e)
        {
            // We can set things now, since we're a derived class we can access the base class too.
            FocusedStyle.BackColor = ColorTranslator.FromHtml("#FFFFCC");
            this.Font.Name = "Arial";
            this.Font.Size = FontUnit.Parse("8pt");
            this.NumberFormat.DecimalDigits = Convert.ToInt32(Parameters.PAR_NO_OF_DEC_RATE_FA);
            this.Style.Add(HtmlTextWriterStyle.TextAlign, Align.ToString());
            if (!this.AllowBlank)
                this.Attributes.Add("validate", "true");

            // Because this follows the parameter-based setting, a Percent box always gets 4
            // decimal digits.
            if (this.Type == NumericType.Percent)
                NumberFormat.DecimalDigits = 4;

            base.OnInit(e);
        }
        public override bool EnableEmbeddedSkins
        {
            get
            {
                // The setter still forwards to the base, but reads here always return false, as
                // Skin reads always return Office2007.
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
                return "Office2007"; //set default skin
            }
            set
            {
                base.Skin = value;
            }
        }
        public decimal RoundingRateFA
        {
            get
            {
                return roundingRateFA;
            }
            set
            {
                roundingRateFA = value;
            }
        }

    }
}
