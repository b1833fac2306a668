/*
 * Wraps the Telerik combo box so every instance has first-match marking on, reports the Office2007
 * skin with embedded skins off, and, when AllowUnSelect is false, writes DDLvalidate and
 * firstItemText attributes onto the rendered control.
 */
#region "Includes"

using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
#endregion

namespace alroRex.UserControls.CustomDrivedControls
{
    public class CustomAspDropDownList : RadComboBox
    {

        protected override void OnInit(System.EventArgs e)
        {
            base.MarkFirstMatch = true;
            // AllowUnSelect is read here, so it must be set before Init, as in markup; a value set
            // later in the page cycle adds no DDLvalidate attribute.
            if (!_allowUnSelect) this.Attributes.Add("DDLvalidate", "true");
            base.OnInit(e);
        }
        private bool _allowUnSelect = true;
        /// <summary>
        /// The getter always reports false and Skin always reports Office2007, whatever was
        /// assigned; the setters still pass the value to the base.
        /// </summary>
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
        [
       Browsable(true),
       DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
       ]
        public bool AllowUnSelect
        {
            get { return _allowUnSelect; }
            set { _allowUnSelect = value; }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            if (!_allowUnSelect)
                if (Items != null && Items.Count > 1)
                    this.Attributes.Add("firstItemText", Items[1].Text);

            base.OnPreRender(e);
            base.OnUnload(e);
        }
    }
}
