// Stands in for the Telerik UI for ASP.NET AJAX RadTabStrip, RadMultiPage and RadPageView,
// written from the calls in this program.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadTab : ControlItem
    {
        public RadTab() { }

        public RadTab(string text) : this(text, "") { }

        public RadTab(string text, string value)
        {
            Text = text ?? "";
            Value = value ?? "";
        }

        internal RadTabStrip Owner { get; set; }

        /// <summary>ID of the page view this tab shows; empty means the page view with the tab's index.</summary>
        public string PageViewID { get; set; }

        public string NavigateUrl { get; set; }

        public int Index
        {
            get { return Owner == null ? -1 : Owner.Tabs.IndexOf(this); }
        }

        public override bool Selected
        {
            get { return base.Selected; }
            set
            {
                if (value && Owner != null) Owner.SelectedIndex = Index;
                else base.Selected = value;
            }
        }

        internal void SetSelected(bool value)
        {
            base.Selected = value;
        }
    }

    public class RadTabCollection : Collection<RadTab>
    {
        private readonly RadTabStrip _owner;

        internal RadTabCollection(RadTabStrip owner)
        {
            _owner = owner;
        }

        public RadTab FindTabByText(string text)
        {
            foreach (RadTab tab in this)
                if (tab.Text == text) return tab;
            return null;
        }

        public RadTab FindTabByValue(string value)
        {
            foreach (RadTab tab in this)
                if (tab.Value == value) return tab;
            return null;
        }

        protected override void InsertItem(int index, RadTab item)
        {
            item.Owner = _owner;
            base.InsertItem(index, item);
            if (item.Selected || _owner.RequestedIndex == IndexOf(item)) _owner.SelectedIndex = IndexOf(item);
        }
    }

    public class RadTabStripEventArgs : EventArgs
    {
        public RadTabStripEventArgs(RadTab tab)
        {
            Tab = tab;
        }

        public RadTab Tab { get; private set; }
    }

    public delegate void RadTabStripEventHandler(object sender, RadTabStripEventArgs e);

    /// <summary>
    /// A row of tabs linked to a RadMultiPage. A click switches the page view in the browser and
    /// posts the chosen index back in a hidden field, or posts back at once when AutoPostBack is on
    /// or TabClick has handlers.
    /// </summary>
    [ParseChildren(true), PersistChildren(false), DefaultEvent("TabClick")]
    public class RadTabStrip : RadWebControl, IPostBackDataHandler, IPostBackEventHandler
    {
        private readonly RadTabCollection _tabs;
        private bool _selectionChanged;

        public event RadTabStripEventHandler TabClick;

        public RadTabStrip() : base(HtmlTextWriterTag.Div)
        {
            _tabs = new RadTabCollection(this);
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadTabCollection Tabs
        {
            get { return _tabs; }
        }

        public string MultiPageID
        {
            get { return (string)ViewState["MultiPageID"] ?? ""; }
            set { ViewState["MultiPageID"] = value; }
        }

        public bool AutoPostBack
        {
            get { return (bool?)ViewState["AutoPostBack"] ?? false; }
            set { ViewState["AutoPostBack"] = value; }
        }

        public bool CausesValidation
        {
            get { return (bool?)ViewState["CausesValidation"] ?? false; }
            set { ViewState["CausesValidation"] = value; }
        }

        public string OnClientTabSelected
        {
            get { return (string)ViewState["OnClientTabSelected"] ?? ""; }
            set { ViewState["OnClientTabSelected"] = value; }
        }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < _tabs.Count; i++)
                    if (_tabs[i].Selected) return i;
                return -1;
            }
            set
            {
                for (int i = 0; i < _tabs.Count; i++) _tabs[i].SetSelected(i == value);
                RequestedIndex = value;
                _selectionChanged = true;
            }
        }

        /// <summary>The index last asked for, kept so that markup can set it before the tabs are added.</summary>
        internal int RequestedIndex { get; private set; } = -1;

        public RadTab SelectedTab
        {
            get
            {
                int i = SelectedIndex;
                return i < 0 ? null : _tabs[i];
            }
        }

        public RadTab FindTabByText(string text)
        {
            return _tabs.FindTabByText(text);
        }

        public RadTab FindTabByValue(string value)
        {
            return _tabs.FindTabByValue(value);
        }

        /// <summary>The RadMultiPage named by MultiPageID.</summary>
        public RadMultiPage MultiPage
        {
            get
            {
                if (MultiPageID.Length == 0) return null;
                for (Control c = NamingContainer; c != null; c = c.NamingContainer)
                {
                    RadMultiPage mp = c.FindControl(MultiPageID) as RadMultiPage;
                    if (mp != null) return mp;
                }
                return null;
            }
        }

        private int PageViewIndexOf(RadTab tab, RadMultiPage mp)
        {
            if (!string.IsNullOrEmpty(tab.PageViewID))
            {
                List<RadPageView> views = mp.PageViews;
                for (int i = 0; i < views.Count; i++)
                    if (views[i].ID == tab.PageViewID) return i;
            }
            return tab.Index;
        }

        private void SyncMultiPage()
        {
            RadMultiPage mp = MultiPage;
            RadTab tab = SelectedTab;
            if (mp != null && tab != null) mp.SelectedIndex = PageViewIndexOf(tab, mp);
        }

        #region State and postback

        protected override object SaveViewState()
        {
            object[] tabs = new object[_tabs.Count];
            for (int i = 0; i < tabs.Length; i++)
            {
                RadTab t = _tabs[i];
                tabs[i] = new object[] { t.Text, t.Value, t.Enabled, t.Visible, t.Selected, t.PageViewID, t.NavigateUrl };
            }
            return new object[] { base.SaveViewState(), tabs };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = savedState as object[];
            if (state == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(state[0]);
            _tabs.Clear();
            foreach (object[] t in (object[])state[1])
            {
                RadTab tab = new RadTab((string)t[0], (string)t[1]);
                tab.Enabled = (bool)t[2];
                tab.Visible = (bool)t[3];
                tab.PageViewID = (string)t[5];
                tab.NavigateUrl = (string)t[6];
                _tabs.Add(tab);
                tab.SetSelected((bool)t[4]);
            }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int index;
            if (!int.TryParse(postCollection[postDataKey], NumberStyles.Integer, CultureInfo.InvariantCulture, out index)) return false;
            if (index == SelectedIndex || index < 0 || index >= _tabs.Count) return false;
            SelectedIndex = index;
            SyncMultiPage();
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        public void RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (!int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || index < 0 || index >= _tabs.Count) return;
            if (CausesValidation && Page != null) Page.Validate();
            SelectedIndex = index;
            SyncMultiPage();
            OnTabClick(new RadTabStripEventArgs(_tabs[index]));
        }

        protected virtual void OnTabClick(RadTabStripEventArgs e)
        {
            TabClick?.Invoke(this, e);
        }

        #endregion

        #region Rendering

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (_selectionChanged) SyncMultiPage();
            if (Page != null && !Page.ClientScript.IsClientScriptBlockRegistered(typeof(RadTabStrip), "select"))
                Page.ClientScript.RegisterClientScriptBlock(typeof(RadTabStrip), "select",
                    "function RadTabStrip_Select(a,hid,idx,views,view){document.getElementById(hid).value=idx;" +
                    "var l=document.getElementById(hid).parentNode.getElementsByTagName('a');" +
                    "for(var i=0;i<l.length;i++){l[i].className=l[i].className.replace(' rtsSelected','');}a.className+=' rtsSelected';" +
                    "if(views){var v=views.split(',');for(var j=0;j<v.length;j++){var el=document.getElementById(v[j]);if(el)el.style.display=(v[j]==view?'':'none');}}return false;}", true);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (CssClass.Length == 0) writer.AddAttribute(HtmlTextWriterAttribute.Class, "RadTabStrip");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            string hiddenId = ClientID + "_index";
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, hiddenId);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedIndex.ToString(CultureInfo.InvariantCulture));
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            RadMultiPage mp = MultiPage;
            string views = "";
            if (mp != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (RadPageView pv in mp.PageViews) sb.Append(sb.Length > 0 ? "," : "").Append(pv.ClientID);
                views = sb.ToString();
            }
            bool postBack = AutoPostBack || TabClick != null;

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rtsUL");
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            for (int i = 0; i < _tabs.Count; i++)
            {
                RadTab tab = _tabs[i];
                if (!tab.Visible) continue;
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rtsLI");
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                bool enabled = tab.Enabled && IsEnabled;
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rtsLink" + (tab.Selected ? " rtsSelected" : "") + (enabled ? "" : " rtsDisabled"));
                if (!string.IsNullOrEmpty(tab.NavigateUrl))
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveClientUrl(tab.NavigateUrl));
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                    if (enabled)
                    {
                        string onclick;
                        if (postBack && Page != null)
                            onclick = Page.ClientScript.GetPostBackEventReference(this, i.ToString(CultureInfo.InvariantCulture)) + ";return false;";
                        else
                        {
                            string view = mp != null && mp.PageViews.Count > 0 ? mp.PageViews[Math.Min(PageViewIndexOf(tab, mp), mp.PageViews.Count - 1)].ClientID : "";
                            onclick = "return RadTabStrip_Select(this,'" + hiddenId + "'," + i.ToString(CultureInfo.InvariantCulture) + ",'" + views + "','" + view + "');";
                        }
                        writer.AddAttribute(HtmlTextWriterAttribute.Onclick, onclick);
                    }
                    else
                        writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "return false;");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rtsTxt");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                HttpUtility.HtmlEncode(tab.Text, writer);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        #endregion
    }

    /// <summary>Holds the RadPageView controls and shows the selected one.</summary>
    [ParseChildren(false), PersistChildren(true)]
    public class RadMultiPage : WebControl
    {
        public RadMultiPage() : base(HtmlTextWriterTag.Div) { }

        public int SelectedIndex
        {
            get { return (int?)ViewState["SelectedIndex"] ?? 0; }
            set { ViewState["SelectedIndex"] = value; }
        }

        /// <summary>
        /// Builds a new list from the RadPageView children on each call, so adding a page view to
        /// this list does not add it to the multi-page; Telerik's PageViews is the multi-page's own
        /// collection, and adding to it adds the page view.
        /// </summary>
        public List<RadPageView> PageViews
        {
            get
            {
                List<RadPageView> views = new List<RadPageView>();
                foreach (Control c in Controls)
                    if (c is RadPageView) views.Add((RadPageView)c);
                return views;
            }
        }

        public RadPageView SelectedPageView
        {
            get
            {
                List<RadPageView> views = PageViews;
                int i = SelectedIndex;
                return i >= 0 && i < views.Count ? views[i] : null;
            }
        }

        public RadPageView FindPageViewByID(string id)
        {
            foreach (RadPageView pv in PageViews)
                if (pv.ID == id) return pv;
            return null;
        }
    }

    /// <summary>One page of a RadMultiPage: a div, hidden unless selected.</summary>
    [ParseChildren(false), PersistChildren(true)]
    public class RadPageView : WebControl
    {
        public RadPageView() : base(HtmlTextWriterTag.Div) { }

        public RadMultiPage MultiPage
        {
            get { return Parent as RadMultiPage; }
        }

        public int Index
        {
            get { return MultiPage == null ? -1 : MultiPage.PageViews.IndexOf(this); }
        }

        public bool Selected
        {
            get { return MultiPage == null || MultiPage.SelectedIndex == Index; }
            set { if (value && MultiPage != null) MultiPage.SelectedIndex = Index; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (!Selected) writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
        }
    }
}
