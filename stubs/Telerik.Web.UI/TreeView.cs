// Stands in for the Telerik UI for ASP.NET AJAX RadTreeView, written from the calls in this program.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum TreeNodeExpandMode { ClientSide, ServerSide, ServerSideCallBack, WebService }

    public class RadTreeNode : ControlItem
    {
        private readonly RadTreeNodeCollection _nodes;

        public RadTreeNode()
        {
            _nodes = new RadTreeNodeCollection(this, null);
        }

        public RadTreeNode(string text) : this(text, "") { }

        public RadTreeNode(string text, string value) : this()
        {
            Text = text ?? "";
            Value = value ?? "";
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadTreeNodeCollection Nodes
        {
            get { return _nodes; }
        }

        public RadTreeNode ParentNode { get; internal set; }
        public RadTreeView TreeView { get; internal set; }
        public bool Checked { get; set; }
        public bool Expanded { get; set; }
        public TreeNodeExpandMode ExpandMode { get; set; }

        public int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }

        public int Index
        {
            get
            {
                IList<RadTreeNode> siblings = ParentNode != null ? (IList<RadTreeNode>)ParentNode.Nodes : TreeView != null ? TreeView.Nodes : null;
                return siblings == null ? -1 : siblings.IndexOf(this);
            }
        }

        /// <summary>Index path from the root, e.g. "0:2".</summary>
        internal string Path
        {
            get { return ParentNode == null ? Index.ToString(CultureInfo.InvariantCulture) : ParentNode.Path + ":" + Index.ToString(CultureInfo.InvariantCulture); }
        }

        public override bool Selected
        {
            get { return base.Selected; }
            set
            {
                if (value && TreeView != null)
                    foreach (RadTreeNode n in TreeView.GetAllNodes()) n.SetSelected(false);
                base.Selected = value;
            }
        }

        internal void SetSelected(bool value)
        {
            base.Selected = value;
        }

        internal void SetTreeView(RadTreeView tree)
        {
            TreeView = tree;
            foreach (RadTreeNode child in _nodes) child.SetTreeView(tree);
        }
    }

    public class RadTreeNodeCollection : Collection<RadTreeNode>
    {
        private readonly RadTreeNode _parent;
        private readonly RadTreeView _tree;

        internal RadTreeNodeCollection(RadTreeNode parent, RadTreeView tree)
        {
            _parent = parent;
            _tree = tree;
        }

        public RadTreeNode FindNodeByValue(string value)
        {
            return this.FirstOrDefault(n => n.Value == value);
        }

        public RadTreeNode FindNodeByText(string text)
        {
            return this.FirstOrDefault(n => n.Text == text);
        }

        protected override void InsertItem(int index, RadTreeNode item)
        {
            item.ParentNode = _parent;
            item.SetTreeView(_parent != null ? _parent.TreeView : _tree);
            base.InsertItem(index, item);
        }
    }

    public class RadTreeNodeEventArgs : EventArgs
    {
        public RadTreeNodeEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }

    public delegate void RadTreeNodeEventHandler(object sender, RadTreeNodeEventArgs e);

    /// <summary>
    /// Tree of nodes rendered as nested lists. Clicking a node's text posts back NodeClick and
    /// selects it; the +/- toggle posts back NodeExpand/NodeCollapse. Node checkboxes post their paths.
    /// </summary>
    [ParseChildren(true), PersistChildren(false), DefaultEvent("NodeClick")]
    public class RadTreeView : RadWebControl, IPostBackEventHandler, IPostBackDataHandler
    {
        private readonly RadTreeNodeCollection _nodes;

        public event RadTreeNodeEventHandler NodeClick;
        public event RadTreeNodeEventHandler NodeExpand;
        public event RadTreeNodeEventHandler NodeCollapse;

        public RadTreeView() : base(HtmlTextWriterTag.Div)
        {
            _nodes = new RadTreeNodeCollection(null, this);
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadTreeNodeCollection Nodes
        {
            get { return _nodes; }
        }

        public bool CheckBoxes
        {
            get { return (bool?)ViewState["CheckBoxes"] ?? false; }
            set { ViewState["CheckBoxes"] = value; }
        }

        public RadTreeNode SelectedNode
        {
            get { return GetAllNodes().FirstOrDefault(n => n.Selected); }
        }

        public IList<RadTreeNode> GetAllNodes()
        {
            List<RadTreeNode> all = new List<RadTreeNode>();
            AddAll(_nodes, all);
            return all;
        }

        private static void AddAll(IEnumerable<RadTreeNode> nodes, List<RadTreeNode> all)
        {
            foreach (RadTreeNode n in nodes)
            {
                all.Add(n);
                AddAll(n.Nodes, all);
            }
        }

        public RadTreeNode FindNodeByValue(string value)
        {
            return GetAllNodes().FirstOrDefault(n => n.Value == value);
        }

        private RadTreeNode FindByPath(string path)
        {
            RadTreeNode node = null;
            IList<RadTreeNode> level = _nodes;
            foreach (string part in path.Split(':'))
            {
                int i;
                if (!int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) || i < 0 || i >= level.Count) return null;
                node = level[i];
                level = node.Nodes;
            }
            return node;
        }

        #region State and postback

        protected override object SaveViewState()
        {
            return new object[] { base.SaveViewState(), SaveNodes(_nodes) };
        }

        private static object[] SaveNodes(IList<RadTreeNode> nodes)
        {
            return nodes.Select(n => (object)new object[]
            {
                n.Text, n.Value, n.Enabled, n.Checked, n.Expanded, (int)n.ExpandMode, n.Selected, SaveNodes(n.Nodes)
            }).ToArray();
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = savedState as object[];
            if (state == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(state[0]);
            _nodes.Clear();
            LoadNodes(_nodes, (object[])state[1]);
        }

        private static void LoadNodes(RadTreeNodeCollection nodes, object[] saved)
        {
            foreach (object[] s in saved)
            {
                RadTreeNode n = new RadTreeNode((string)s[0], (string)s[1]);
                n.Enabled = (bool)s[2];
                n.Checked = (bool)s[3];
                n.Expanded = (bool)s[4];
                n.ExpandMode = (TreeNodeExpandMode)(int)s[5];
                nodes.Add(n);
                n.SetSelected((bool)s[6]);
                LoadNodes(n.Nodes, (object[])s[7]);
            }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (!CheckBoxes) return false;
            string[] values = postCollection.GetValues(postDataKey) ?? new string[0];
            HashSet<string> checkedPaths = new HashSet<string>(values.SelectMany(v => v.Split(',')).Where(v => v.Length > 0));
            foreach (RadTreeNode n in GetAllNodes()) n.Checked = checkedPaths.Contains(n.Path);
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        public void RaisePostBackEvent(string eventArgument)
        {
            string[] parts = (eventArgument ?? "").Split(new[] { '|' }, 2);
            if (parts.Length < 2) return;
            RadTreeNode node = FindByPath(parts[1]);
            if (node == null) return;
            switch (parts[0])
            {
                case "Click":
                    node.Selected = true;
                    NodeClick?.Invoke(this, new RadTreeNodeEventArgs(node));
                    break;
                case "Expand":
                    node.Expanded = true;
                    NodeExpand?.Invoke(this, new RadTreeNodeEventArgs(node));
                    break;
                case "Collapse":
                    node.Expanded = false;
                    NodeCollapse?.Invoke(this, new RadTreeNodeEventArgs(node));
                    break;
            }
        }

        #endregion

        #region Rendering

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (CssClass.Length == 0) writer.AddAttribute(HtmlTextWriterAttribute.Class, "RadTreeView");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (CheckBoxes)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
                writer.AddAttribute(HtmlTextWriterAttribute.Value, "");
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
            RenderNodes(writer, _nodes);
        }

        private void RenderNodes(HtmlTextWriter writer, IList<RadTreeNode> nodes)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rtUL");
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            bool enabled = IsEnabled;
            foreach (RadTreeNode node in nodes)
            {
                if (!node.Visible) continue;
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rtLI");
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                bool expandable = node.Nodes.Count > 0 || node.ExpandMode == TreeNodeExpandMode.ServerSide;
                // Every expand or collapse toggle here posts back, even for nodes left in
                // ClientSide mode, whereas Telerik expands and collapses ClientSide nodes in the
                // browser without a postback.
                if (expandable)
                    RenderLink(writer, enabled, (node.Expanded ? "Collapse|" : "Expand|") + node.Path, node.Expanded ? "-" : "+", "rtPlus");
                if (CheckBoxes)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                    writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
                    writer.AddAttribute(HtmlTextWriterAttribute.Value, node.Path);
                    if (node.Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                    if (!enabled || !node.Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
                    writer.RenderBeginTag(HtmlTextWriterTag.Input);
                    writer.RenderEndTag();
                }
                RenderLink(writer, enabled && node.Enabled, "Click|" + node.Path, HttpUtility.HtmlEncode(node.Text), node.Selected ? "rtIn rtSelected" : "rtIn");
                if (node.Nodes.Count > 0 && node.Expanded)
                    RenderNodes(writer, node.Nodes);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private void RenderLink(HtmlTextWriter writer, bool enabled, string argument, string html, string css)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
            if (enabled && Page != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, argument));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            else
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write(html);
            writer.RenderEndTag();
            writer.Write(" ");
        }

        #endregion
    }
}
