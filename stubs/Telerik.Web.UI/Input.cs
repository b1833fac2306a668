// Stands in for the Telerik UI for ASP.NET AJAX input controls (RadTextBox, RadNumericTextBox,
// RadMaskedTextBox, RadButton), written from the calls in this program.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum InputMode { SingleLine, MultiLine, Password }

    public enum NumericType { Number, Currency, Percent }

    /// <summary>
    /// Base of the skinned controls: keeps the skin settings the pages set.
    /// </summary>
    public abstract class RadWebControl : WebControl
    {
        protected RadWebControl() { }

        protected RadWebControl(HtmlTextWriterTag tag) : base(tag) { }

        /// <summary>
        /// Skin and EnableEmbeddedSkins are only stored in view state here, and no skin stylesheet
        /// is registered. The library loads the chosen embedded skin's styles for the control.
        /// </summary>
        public virtual string Skin
        {
            get { return (string)ViewState["Skin"] ?? ""; }
            set { ViewState["Skin"] = value; }
        }

        public virtual bool EnableEmbeddedSkins
        {
            get { return (bool?)ViewState["EnableEmbeddedSkins"] ?? true; }
            set { ViewState["EnableEmbeddedSkins"] = value; }
        }
    }

    /// <summary>
    /// A text input that renders an input element named by its UniqueID and reads it back on postback.
    /// </summary>
    [ParseChildren(true), PersistChildren(false), ValidationProperty("Text"), DefaultProperty("Text")]
    public abstract class RadInputControl : RadWebControl, IPostBackDataHandler, IEditableTextControl
    {
        private Style _focusedStyle;

        public event EventHandler TextChanged;

        public virtual string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        public virtual bool ReadOnly
        {
            get { return (bool?)ViewState["ReadOnly"] ?? false; }
            set { ViewState["ReadOnly"] = value; }
        }

        public virtual int MaxLength
        {
            get { return (int?)ViewState["MaxLength"] ?? 0; }
            set { ViewState["MaxLength"] = value; }
        }

        public virtual bool AutoPostBack
        {
            get { return (bool?)ViewState["AutoPostBack"] ?? false; }
            set { ViewState["AutoPostBack"] = value; }
        }

        public virtual bool CausesValidation
        {
            get { return (bool?)ViewState["CausesValidation"] ?? false; }
            set { ViewState["CausesValidation"] = value; }
        }

        public string ValidationGroup
        {
            get { return (string)ViewState["ValidationGroup"] ?? ""; }
            set { ViewState["ValidationGroup"] = value; }
        }

        public string EmptyMessage
        {
            get { return (string)ViewState["EmptyMessage"] ?? ""; }
            set { ViewState["EmptyMessage"] = value; }
        }

        public AutoCompleteType AutoCompleteType
        {
            get { return (AutoCompleteType?)ViewState["AutoCompleteType"] ?? AutoCompleteType.None; }
            set { ViewState["AutoCompleteType"] = value; }
        }

        /// <summary>Style applied while the input has the focus (only its BackColor is used).</summary>
        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Style FocusedStyle
        {
            get { return _focusedStyle ?? (_focusedStyle = new Style()); }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Input; }
        }

        /// <summary>The text written into the input element.</summary>
        protected virtual string DisplayText
        {
            get { return Text; }
        }

        /// <summary>Takes the posted text; returns true when the value changed.</summary>
        protected virtual bool LoadPostedText(string posted)
        {
            if (posted == DisplayText) return false;
            Text = posted;
            return true;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (TagKey == HtmlTextWriterTag.Input)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
                if (InputType != "password")
                    writer.AddAttribute(HtmlTextWriterAttribute.Value, DisplayText);
            }
            if (ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            if (RenderMaxLength && MaxLength > 0) writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, MaxLength.ToString(CultureInfo.InvariantCulture));
            if (EmptyMessage.Length > 0) writer.AddAttribute("placeholder", EmptyMessage);
            if (AutoCompleteType == AutoCompleteType.Disabled) writer.AddAttribute("autocomplete", "off");
            if (_focusedStyle != null && !_focusedStyle.BackColor.IsEmpty)
            {
                writer.AddAttribute("onfocus", "this.style.backgroundColor='" + System.Drawing.ColorTranslator.ToHtml(_focusedStyle.BackColor) + "';");
                writer.AddAttribute("onblur", "this.style.backgroundColor='';");
            }
            if (AutoPostBack && Page != null)
            {
                PostBackOptions options = new PostBackOptions(this, "");
                options.PerformValidation = CausesValidation;
                options.ValidationGroup = ValidationGroup;
                writer.AddAttribute(HtmlTextWriterAttribute.Onchange, Page.ClientScript.GetPostBackEventReference(options, true));
            }
            base.AddAttributesToRender(writer);
        }

        protected virtual string InputType
        {
            get { return "text"; }
        }

        protected virtual bool RenderMaxLength
        {
            get { return true; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (TagKey == HtmlTextWriterTag.Textarea)
                HttpUtility.HtmlEncode(DisplayText, writer);
        }

        public virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || ReadOnly) return false;
            return LoadPostedText(posted);
        }

        public virtual void RaisePostDataChangedEvent()
        {
            if (AutoPostBack && CausesValidation && Page != null) Page.Validate(ValidationGroup);
            OnTextChanged(EventArgs.Empty);
        }

        protected virtual void OnTextChanged(EventArgs e)
        {
            TextChanged?.Invoke(this, e);
        }
    }

    /// <summary>Single line, multi line or password text box.</summary>
    public class RadTextBox : RadInputControl
    {
        public virtual InputMode TextMode
        {
            get { return (InputMode?)ViewState["TextMode"] ?? InputMode.SingleLine; }
            set { ViewState["TextMode"] = value; }
        }

        public int Rows
        {
            get { return (int?)ViewState["Rows"] ?? 0; }
            set { ViewState["Rows"] = value; }
        }

        public int Columns
        {
            get { return (int?)ViewState["Columns"] ?? 0; }
            set { ViewState["Columns"] = value; }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return TextMode == InputMode.MultiLine ? HtmlTextWriterTag.Textarea : HtmlTextWriterTag.Input; }
        }

        protected override string InputType
        {
            get { return TextMode == InputMode.Password ? "password" : "text"; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (Rows > 0 && TextMode == InputMode.MultiLine) writer.AddAttribute(HtmlTextWriterAttribute.Rows, Rows.ToString(CultureInfo.InvariantCulture));
            if (Columns > 0) writer.AddAttribute(TextMode == InputMode.MultiLine ? HtmlTextWriterAttribute.Cols : HtmlTextWriterAttribute.Size, Columns.ToString(CultureInfo.InvariantCulture));
            base.AddAttributesToRender(writer);
        }
    }

    /// <summary>Number format of a RadNumericTextBox.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class NumberFormat
    {
        public NumberFormat()
        {
            DecimalDigits = 2;
            GroupSeparator = ",";
            DecimalSeparator = ".";
            AllowRounding = true;
        }

        public int DecimalDigits { get; set; }
        public string GroupSeparator { get; set; }
        public string DecimalSeparator { get; set; }
        public bool AllowRounding { get; set; }
        public bool KeepNotRoundedValue { get; set; }
    }

    /// <summary>Numeric input: Value as double?, Text as the value's string.</summary>
    public class RadNumericTextBox : RadInputControl
    {
        private readonly NumberFormat _numberFormat = new NumberFormat();

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NumberFormat NumberFormat
        {
            get { return _numberFormat; }
        }

        public NumericType Type
        {
            get { return (NumericType?)ViewState["Type"] ?? NumericType.Number; }
            set { ViewState["Type"] = value; }
        }

        public virtual double MaxValue
        {
            get { return (double?)ViewState["MaxValue"] ?? 70368744177664d; }
            set { ViewState["MaxValue"] = value; }
        }

        public virtual double MinValue
        {
            get { return (double?)ViewState["MinValue"] ?? -70368744177664d; }
            set { ViewState["MinValue"] = value; }
        }

        public virtual double? Value
        {
            get { return (double?)ViewState["Value"]; }
            set { ViewState["Value"] = value; }
        }

        public override string Text
        {
            get { return Value.HasValue ? Value.Value.ToString("0.##########", CultureInfo.CurrentCulture) : ""; }
            set { Value = Parse(value); }
        }

        protected override string DisplayText
        {
            get
            {
                if (!Value.HasValue) return "";
                return Value.Value.ToString("F" + Math.Max(0, NumberFormat.DecimalDigits).ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
            }
        }

        protected override bool RenderMaxLength
        {
            get { return false; }
        }

        protected override bool LoadPostedText(string posted)
        {
            double? old = Value;
            Value = Parse(posted);
            return old != Value;
        }

        private static double? Parse(string text)
        {
            if (text == null) return null;
            text = text.Trim().Replace("%", "");
            if (text.Length == 0) return null;
            double d;
            if (double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) return d;
            if (double.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out d)) return d;
            return null;
        }
    }

    /// <summary>Text input with a mask; Text holds the entered characters, TextWithLiterals adds the mask's literals.</summary>
    public class RadMaskedTextBox : RadInputControl
    {
        /// <summary>The entered characters; a value given with the mask's literals is kept without them.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = StripLiterals(value ?? ""); }
        }

        public string Mask
        {
            get { return (string)ViewState["Mask"] ?? ""; }
            set { ViewState["Mask"] = value; }
        }

        public string PromptChar
        {
            get { return (string)ViewState["PromptChar"] ?? "_"; }
            set { ViewState["PromptChar"] = value; }
        }

        public string TextWithLiterals
        {
            get
            {
                string mask = Mask, text = Text;
                if (mask.Length == 0) return text;
                StringBuilder sb = new StringBuilder();
                int t = 0;
                // Literals are written up to the first place the entered text does not fill, so a
                // mask made only of literals gives the literals themselves.
                for (int m = 0; m < mask.Length; m++)
                {
                    if (mask[m] == '\\' && m + 1 < mask.Length) { sb.Append(mask[++m]); continue; }
                    if (!IsPlaceholder(mask[m])) sb.Append(mask[m]);
                    else if (t < text.Length) sb.Append(text[t++]);
                    else break;
                }
                return sb.ToString();
            }
            set { Text = StripLiterals(value ?? ""); }
        }

        protected override string DisplayText
        {
            get { return TextWithLiterals; }
        }

        protected override bool LoadPostedText(string posted)
        {
            string text = StripLiterals(posted);
            if (text == Text) return false;
            Text = text;
            return true;
        }

        private static bool IsPlaceholder(char c)
        {
            return c == '#' || c == '9' || c == '0' || c == 'L' || c == 'l' || c == '?' || c == 'a' || c == 'A' || c == '&' || c == 'C';
        }

        /// <summary>Removes the mask's literal characters (and prompt characters) from a text.</summary>
        private string StripLiterals(string value)
        {
            string mask = Mask;
            string prompt = PromptChar;
            if (mask.Length == 0) return value;
            StringBuilder sb = new StringBuilder();
            int v = 0;
            for (int m = 0; m < mask.Length && v < value.Length; m++)
            {
                if (mask[m] == '\\' && m + 1 < mask.Length)
                {
                    m++;
                    if (value[v] == mask[m]) v++;
                    continue;
                }
                if (IsPlaceholder(mask[m]))
                {
                    if (prompt.Length == 0 || value[v] != prompt[0]) sb.Append(value[v]);
                    v++;
                }
                else if (value[v] == mask[m]) v++;
            }
            return sb.ToString();
        }
    }

    /// <summary>A push button that posts back and raises Click and Command (bubbled to a grid item).</summary>
    [ParseChildren(true), PersistChildren(false), DefaultEvent("Click")]
    public class RadButton : RadWebControl, IPostBackEventHandler, IButtonControl
    {
        public event EventHandler Click;
        public event CommandEventHandler Command;

        public RadButton() : base(HtmlTextWriterTag.Input) { }

        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        public string CommandName
        {
            get { return (string)ViewState["CommandName"] ?? ""; }
            set { ViewState["CommandName"] = value; }
        }

        public string CommandArgument
        {
            get { return (string)ViewState["CommandArgument"] ?? ""; }
            set { ViewState["CommandArgument"] = value; }
        }

        public bool CausesValidation
        {
            get { return (bool?)ViewState["CausesValidation"] ?? true; }
            set { ViewState["CausesValidation"] = value; }
        }

        public string ValidationGroup
        {
            get { return (string)ViewState["ValidationGroup"] ?? ""; }
            set { ViewState["ValidationGroup"] = value; }
        }

        public string PostBackUrl
        {
            get { return (string)ViewState["PostBackUrl"] ?? ""; }
            set { ViewState["PostBackUrl"] = value; }
        }

        public bool AutoPostBack
        {
            get { return (bool?)ViewState["AutoPostBack"] ?? true; }
            set { ViewState["AutoPostBack"] = value; }
        }

        /// <summary>Name of a client function called before the postback; returning false cancels it.</summary>
        public string OnClientClicked
        {
            get { return (string)ViewState["OnClientClicked"] ?? ""; }
            set { ViewState["OnClientClicked"] = value; }
        }

        public string OnClientClick
        {
            get { return (string)ViewState["OnClientClick"] ?? ""; }
            set { ViewState["OnClientClick"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, AutoPostBack ? "submit" : "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            StringBuilder click = new StringBuilder();
            if (OnClientClicked.Length > 0)
            {
                string fn = OnClientClicked;
                click.Append("if(typeof(" + fn + ")=='function'){var a={_c:false,set_cancel:function(v){this._c=v;},get_cancel:function(){return this._c;}};if(" + fn + "(this,a)===false||a._c)return false;}");
            }
            if (OnClientClick.Length > 0) click.Append(OnClientClick).Append(';');
            if (click.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Onclick, click.ToString());
            base.AddAttributesToRender(writer);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (CausesValidation && Page != null) Page.Validate(ValidationGroup);
            OnClick(EventArgs.Empty);
            OnCommand(new CommandEventArgs(CommandName, CommandArgument));
        }

        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        protected virtual void OnCommand(CommandEventArgs e)
        {
            Command?.Invoke(this, e);
            RaiseBubbleEvent(this, e);
        }
    }
}
