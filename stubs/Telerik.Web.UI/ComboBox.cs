// Stands in for the Telerik UI for ASP.NET AJAX RadComboBox, written from the calls in this program.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>Base of the list items of the controls (combo items, tabs, tree nodes).</summary>
    public class ControlItem
    {
        public ControlItem()
        {
            Text = "";
            Value = "";
            Enabled = true;
            Visible = true;
        }

        public virtual string Text { get; set; }
        public virtual string Value { get; set; }
        public virtual bool Enabled { get; set; }
        public virtual bool Visible { get; set; }
        public virtual bool Selected { get; set; }
        public string ToolTip { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class RadComboBoxItem : ControlItem
    {
        public RadComboBoxItem() { }

        public RadComboBoxItem(string text) : this(text, text) { }

        public RadComboBoxItem(string text, string value)
        {
            Text = text ?? "";
            Value = value ?? "";
        }

        internal RadComboBox Owner { get; set; }

        public object DataItem { get; set; }

        public int Index
        {
            get { return Owner == null ? -1 : Owner.Items.IndexOf(this); }
        }

        public override bool Selected
        {
            get { return base.Selected; }
            set
            {
                if (value && Owner != null)
                    foreach (RadComboBoxItem other in Owner.Items) other.SetSelected(false);
                base.Selected = value;
            }
        }

        internal void SetSelected(bool value)
        {
            base.Selected = value;
        }
    }

    public class RadComboBoxItemCollection : Collection<RadComboBoxItem>
    {
        private readonly RadComboBox _owner;

        internal RadComboBoxItemCollection(RadComboBox owner)
        {
            _owner = owner;
        }

        public RadComboBoxItem FindItemByText(string text)
        {
            return FindItemByText(text, false);
        }

        public RadComboBoxItem FindItemByText(string text, bool ignoreCase)
        {
            foreach (RadComboBoxItem item in this)
                if (string.Equals(item.Text, text, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)) return item;
            return null;
        }

        public RadComboBoxItem FindItemByValue(string value)
        {
            return FindItemByValue(value, false);
        }

        public RadComboBoxItem FindItemByValue(string value, bool ignoreCase)
        {
            foreach (RadComboBoxItem item in this)
                if (string.Equals(item.Value, value, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)) return item;
            return null;
        }

        protected override void InsertItem(int index, RadComboBoxItem item)
        {
            item.Owner = _owner;
            if (item.Selected)
                foreach (RadComboBoxItem other in this) other.SetSelected(false);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, RadComboBoxItem item)
        {
            item.Owner = _owner;
            base.SetItem(index, item);
        }
    }

    public class RadComboBoxItemEventArgs : EventArgs
    {
        public RadComboBoxItemEventArgs(RadComboBoxItem item)
        {
            Item = item;
        }

        public RadComboBoxItem Item { get; private set; }
    }

    public delegate void RadComboBoxItemEventHandler(object sender, RadComboBoxItemEventArgs e);

    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        public RadComboBoxSelectedIndexChangedEventArgs(string text, string oldText, string value, string oldValue)
        {
            Text = text;
            OldText = oldText;
            Value = value;
            OldValue = oldValue;
        }

        public string Text { get; private set; }
        public string OldText { get; private set; }
        public string Value { get; private set; }
        public string OldValue { get; private set; }
    }

    public delegate void RadComboBoxSelectedIndexChangedEventHandler(object sender, RadComboBoxSelectedIndexChangedEventArgs e);

    /// <summary>
    /// Drop-down list rendered as a select element. Items and selection are kept in view state;
    /// the posted option value selects the item.
    /// </summary>
    [ParseChildren(true), PersistChildren(false), ValidationProperty("Text"), DefaultEvent("SelectedIndexChanged")]
    public class RadComboBox : RadWebControl, IPostBackDataHandler
    {
        private readonly RadComboBoxItemCollection _items;
        private object _dataSource;
        private string _pendingValue;
        private RadComboBoxItem _oldItem;

        public event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;
        public event RadComboBoxItemEventHandler ItemDataBound;

        /// <summary>
        /// Renders one HTML select element in this stub, whereas Telerik's RadComboBox renders a
        /// div holding a text input and a separate drop-down list of items, so client script and
        /// styles written for that markup find nothing here.
        /// </summary>
        public RadComboBox() : base(HtmlTextWriterTag.Select)
        {
            _items = new RadComboBoxItemCollection(this);
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadComboBoxItemCollection Items
        {
            get { return _items; }
        }

        /// <summary>The item with the given value, or null.</summary>
        public RadComboBoxItem FindItemByValue(string value)
        {
            return _items.FindItemByValue(value);
        }

        /// <summary>The selected item; with no empty message and no custom text the first item stands selected.</summary>
        public RadComboBoxItem SelectedItem
        {
            get
            {
                foreach (RadComboBoxItem item in _items)
                    if (item.Selected) return item;
                return _items.Count > 0 && EmptyMessage.Length == 0 && !AllowCustomText ? _items[0] : null;
            }
        }

        public int SelectedIndex
        {
            get
            {
                RadComboBoxItem item = SelectedItem;
                return item == null ? -1 : _items.IndexOf(item);
            }
            set
            {
                foreach (RadComboBoxItem item in _items) item.SetSelected(false);
                if (value >= 0 && value < _items.Count) _items[value].SetSelected(true);
            }
        }

        public string SelectedValue
        {
            get
            {
                RadComboBoxItem item = SelectedItem;
                return item == null ? "" : item.Value;
            }
            set
            {
                RadComboBoxItem item = _items.FindItemByValue(value ?? "");
                if (item != null)
                {
                    item.Selected = true;
                    _pendingValue = null;
                }
                else
                    _pendingValue = value;
            }
        }

        public string Text
        {
            get
            {
                RadComboBoxItem item = SelectedItem;
                // Text set to no item's text beside a selection stands while that selection does.
                if (item != null && ViewState["CustomText"] != null && (int)ViewState["CustomTextIndex"] == _items.IndexOf(item)) return (string)ViewState["CustomText"];
                return item != null ? item.Text : (string)ViewState["Text"] ?? "";
            }
            set
            {
                RadComboBoxItem item = _items.FindItemByText(value ?? "");
                ViewState["CustomText"] = null;
                if (item != null) item.Selected = true;
                else if (!string.IsNullOrEmpty(value) && SelectedIndex >= 0)
                {
                    ViewState["CustomText"] = value;
                    ViewState["CustomTextIndex"] = SelectedIndex;
                }
                else
                {
                    SelectedIndex = -1;
                    ViewState["Text"] = value;
                }
            }
        }

        [Bindable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        public string DataTextField
        {
            get { return (string)ViewState["DataTextField"] ?? ""; }
            set { ViewState["DataTextField"] = value; }
        }

        public string DataValueField
        {
            get { return (string)ViewState["DataValueField"] ?? ""; }
            set { ViewState["DataValueField"] = value; }
        }

        public string DataTextFormatString
        {
            get { return (string)ViewState["DataTextFormatString"] ?? ""; }
            set { ViewState["DataTextFormatString"] = value; }
        }

        public bool AppendDataBoundItems
        {
            get { return (bool?)ViewState["AppendDataBoundItems"] ?? false; }
            set { ViewState["AppendDataBoundItems"] = value; }
        }

        public bool AutoPostBack
        {
            get { return (bool?)ViewState["AutoPostBack"] ?? false; }
            set { ViewState["AutoPostBack"] = value; }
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

        public string EmptyMessage
        {
            get { return (string)ViewState["EmptyMessage"] ?? ""; }
            set { ViewState["EmptyMessage"] = value; }
        }

        /// <summary>
        /// Kept in view state but read nowhere in this stub, whereas in Telerik it makes the client
        /// highlight and complete the first item that matches typed text.
        /// </summary>
        public bool MarkFirstMatch
        {
            get { return (bool?)ViewState["MarkFirstMatch"] ?? false; }
            set { ViewState["MarkFirstMatch"] = value; }
        }

        /// <summary>
        /// In this stub it only decides whether SelectedItem falls back to the first item, since a
        /// select element takes no typed text; in Telerik it lets the user type text that matches
        /// no item, and that text posts back as Text.
        /// </summary>
        public bool AllowCustomText
        {
            get { return (bool?)ViewState["AllowCustomText"] ?? false; }
            set { ViewState["AllowCustomText"] = value; }
        }

        public string OnClientSelectedIndexChanged
        {
            get { return (string)ViewState["OnClientSelectedIndexChanged"] ?? ""; }
            set { ViewState["OnClientSelectedIndexChanged"] = value; }
        }

        #region Data binding

        public override void DataBind()
        {
            OnDataBinding(EventArgs.Empty);
            if (_dataSource == null) return;
            if (!AppendDataBoundItems) _items.Clear();
            foreach (object row in Enumerate(_dataSource))
            {
                string text = DataTextField.Length > 0 ? Convert.ToString(DataBinder.GetPropertyValue(row, DataTextField)) : Convert.ToString(row);
                string value = DataValueField.Length > 0 ? Convert.ToString(DataBinder.GetPropertyValue(row, DataValueField)) : text;
                if (DataTextFormatString.Length > 0) text = string.Format(DataTextFormatString, text);
                RadComboBoxItem item = new RadComboBoxItem(text, value);
                item.DataItem = row;
                _items.Add(item);
                OnItemDataBound(new RadComboBoxItemEventArgs(item));
            }
            if (_pendingValue != null) SelectedValue = _pendingValue;
        }

        /// <summary>The rows of a data source: a DataSet's first table (through a view of its own, as a
        /// DataSet binds, so the table's DefaultView filter does not apply), a DataTable's rows, or any list.</summary>
        internal static IEnumerable Enumerate(object source)
        {
            DataSet ds = source as DataSet;
            if (ds != null) source = ds.Tables.Count > 0 ? ds.DefaultViewManager.CreateDataView(ds.Tables[0]) : null;
            IListSource listSource = source as IListSource;
            if (listSource != null) source = listSource.GetList();
            return source as IEnumerable ?? new object[0];
        }

        protected virtual void OnItemDataBound(RadComboBoxItemEventArgs e)
        {
            ItemDataBound?.Invoke(this, e);
        }

        #endregion

        #region State and postback

        protected override object SaveViewState()
        {
            object[] items = new object[_items.Count];
            for (int i = 0; i < items.Length; i++)
            {
                RadComboBoxItem it = _items[i];
                items[i] = new object[] { it.Text, it.Value, it.Enabled, it.Selected };
            }
            return new object[] { base.SaveViewState(), items };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = savedState as object[];
            if (state == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(state[0]);
            _items.Clear();
            foreach (object[] it in (object[])state[1])
            {
                RadComboBoxItem item = new RadComboBoxItem((string)it[0], (string)it[1]);
                item.Enabled = (bool)it[2];
                _items.Add(item);
                item.SetSelected((bool)it[3]);
            }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null) return false;
            _oldItem = SelectedItem;
            RadComboBoxItem item = _items.FindItemByValue(posted);
            if (item == _oldItem) return false;
            if (item != null) item.Selected = true;
            else SelectedIndex = -1;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            if (AutoPostBack && CausesValidation && Page != null) Page.Validate(ValidationGroup);
            RadComboBoxItem item = SelectedItem;
            OnSelectedIndexChanged(new RadComboBoxSelectedIndexChangedEventArgs(
                item == null ? "" : item.Text, _oldItem == null ? "" : _oldItem.Text,
                item == null ? "" : item.Value, _oldItem == null ? "" : _oldItem.Value));
        }

        protected virtual void OnSelectedIndexChanged(RadComboBoxSelectedIndexChangedEventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
        }

        #endregion

        #region Rendering

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            string change = "";
            // The client handler gets the select element and an empty object here, whereas Telerik
            // passes its client-side combo object and event arguments with methods such as
            // get_item, so handlers that call those fail in this stub.
            if (OnClientSelectedIndexChanged.Length > 0)
                change = "if(typeof(" + OnClientSelectedIndexChanged + ")=='function')" + OnClientSelectedIndexChanged + "(this,{});";
            if (AutoPostBack && Page != null)
            {
                PostBackOptions options = new PostBackOptions(this, "");
                options.PerformValidation = CausesValidation;
                options.ValidationGroup = ValidationGroup;
                change += Page.ClientScript.GetPostBackEventReference(options, true);
            }
            if (change.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, change);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int selected = SelectedIndex;
            if (selected < 0)
                RenderOption(writer, "", EmptyMessage.Length > 0 ? EmptyMessage : Text, true, true);
            for (int i = 0; i < _items.Count; i++)
            {
                RadComboBoxItem item = _items[i];
                if (item.Visible) RenderOption(writer, item.Value, item.Text, i == selected, item.Enabled);
            }
        }

        private static void RenderOption(HtmlTextWriter writer, string value, string text, bool selected, bool enabled)
        {
            writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"" + (selected ? " selected=\"selected\"" : "")
                + (enabled ? "" : " disabled=\"disabled\"") + ">" + HttpUtility.HtmlEncode(text) + "</option>");
        }

        #endregion
    }
}
