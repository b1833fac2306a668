// Stands in for the Telerik UI for ASP.NET AJAX RadGrid columns (GridColumn, GridBoundColumn,
// GridTemplateColumn, GridButtonColumn), written from the calls in this program.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public enum GridKnownFunction
    {
        NoFilter, Contains, DoesNotContain, StartsWith, EndsWith, EqualTo, NotEqualTo, GreaterThan, LessThan,
        GreaterThanOrEqualTo, LessThanOrEqualTo, Between, NotBetween, IsEmpty, NotIsEmpty, IsNull, NotIsNull, Custom
    }

    public enum GridButtonColumnType { LinkButton, PushButton, ImageButton }

    /// <summary>
    /// A column of a GridTableView. Its settings live in a state bag that the table view keeps in
    /// view state, so values set in code survive postbacks.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public abstract class GridColumn : IStateManager
    {
        private readonly StateBag _state = new StateBag();
        private TableItemStyle _headerStyle, _itemStyle, _footerStyle;

        internal StateBag ViewState
        {
            get { return _state; }
        }

        public GridTableView OwnerTableView { get; internal set; }

        public virtual string UniqueName
        {
            get { return (string)_state["UniqueName"] ?? ""; }
            set { _state["UniqueName"] = value; }
        }

        public string HeaderText
        {
            get { return (string)_state["HeaderText"] ?? ""; }
            set { _state["HeaderText"] = value; }
        }

        public string FooterText
        {
            get { return (string)_state["FooterText"] ?? ""; }
            set { _state["FooterText"] = value; }
        }

        public bool Visible
        {
            get { return (bool?)_state["Visible"] ?? true; }
            set { _state["Visible"] = value; }
        }

        /// <summary>When false the column is rendered hidden (display:none) but its cells are sent.</summary>
        public bool Display
        {
            get { return (bool?)_state["Display"] ?? true; }
            set { _state["Display"] = value; }
        }

        public string SortExpression
        {
            get { return (string)_state["SortExpression"] ?? ""; }
            set { _state["SortExpression"] = value; }
        }

        public string CurrentFilterValue
        {
            get { return (string)_state["CurrentFilterValue"] ?? ""; }
            set { _state["CurrentFilterValue"] = value; }
        }

        public GridKnownFunction CurrentFilterFunction
        {
            get { return (GridKnownFunction?)_state["CurrentFilterFunction"] ?? GridKnownFunction.NoFilter; }
            set { _state["CurrentFilterFunction"] = value; }
        }

        public string AndCurrentFilterValue
        {
            get { return (string)_state["AndCurrentFilterValue"] ?? ""; }
            set { _state["AndCurrentFilterValue"] = value; }
        }

        public GridKnownFunction AndCurrentFilterFunction
        {
            get { return (GridKnownFunction?)_state["AndCurrentFilterFunction"] ?? GridKnownFunction.NoFilter; }
            set { _state["AndCurrentFilterFunction"] = value; }
        }

        public bool AllowFiltering
        {
            get { return (bool?)_state["AllowFiltering"] ?? true; }
            set { _state["AllowFiltering"] = value; }
        }

        public bool AutoPostBackOnFilter
        {
            get { return (bool?)_state["AutoPostBackOnFilter"] ?? false; }
            set { _state["AutoPostBackOnFilter"] = value; }
        }

        public Unit FilterControlWidth
        {
            get { return (Unit?)_state["FilterControlWidth"] ?? Unit.Empty; }
            set { _state["FilterControlWidth"] = value; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle HeaderStyle
        {
            get { return _headerStyle ?? (_headerStyle = new TableItemStyle()); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle ItemStyle
        {
            get { return _itemStyle ?? (_itemStyle = new TableItemStyle()); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle FooterStyle
        {
            get { return _footerStyle ?? (_footerStyle = new TableItemStyle()); }
        }

        internal void ApplyStyle(GridItem item, TableCell cell)
        {
            TableItemStyle style = item is GridHeaderItem ? _headerStyle : item is GridFooterItem ? _footerStyle : _itemStyle;
            if (style != null) cell.MergeStyle(style);
        }

        /// <summary>Builds the content of a cell (controls only); called when items are made and remade.</summary>
        public virtual void InitializeCell(TableCell cell, int columnIndex, GridItem inItem)
        {
            if (inItem is GridFilteringItem) InitializeFilterCell(cell, inItem);
            else if (inItem is GridHeaderItem) cell.Text = HeaderText.Length > 0 ? HeaderText : "&nbsp;";
            else if (inItem is GridFooterItem) cell.Text = FooterText.Length > 0 ? FooterText : "&nbsp;";
        }

        /// <summary>Whether the filter row offers a filter box for this column.</summary>
        protected virtual bool SupportsFiltering
        {
            get { return false; }
        }

        /// <summary>Field the grid filters on when it filters the data itself.</summary>
        internal virtual string FilterField
        {
            get { return ""; }
        }

        /// <summary>
        /// Puts a filter text box (Controls[0]) and a filter button in the filter row's cell. A changed
        /// box sets CurrentFilterValue; the button, or the box itself posting back, filters the grid.
        /// </summary>
        private void InitializeFilterCell(TableCell cell, GridItem inItem)
        {
            if (!SupportsFiltering || !AllowFiltering) { cell.Text = "&nbsp;"; return; }
            TextBox box = new TextBox { ID = "FilterTextBox_" + UniqueName, AutoPostBack = AutoPostBackOnFilter };
            if (!FilterControlWidth.IsEmpty) box.Width = FilterControlWidth;
            box.TextChanged += delegate
            {
                CurrentFilterValue = box.Text;
                // A non-empty box always gives Contains and an empty one gives NoFilter. RadGrid's
                // filter row also offers a menu for picking the filter function, and this stub
                // renders no such menu.
                CurrentFilterFunction = box.Text.Length == 0 ? GridKnownFunction.NoFilter : GridKnownFunction.Contains;
                if (box.Page != null && box.Page.Request.Form["__EVENTTARGET"] == box.UniqueID)
                    inItem.OwnerTableView.OwnerGrid.ApplyFilter(inItem, box);
            };
            cell.Controls.Add(box);
            cell.Controls.Add(new Button { ID = "Filter_" + UniqueName, Text = "Filter", CommandName = "Filter", CommandArgument = UniqueName, CausesValidation = false, CssClass = "rgFilter" });
        }

        /// <summary>Fills a data cell from the item's data.</summary>
        public virtual void BindCell(TableCell cell, GridItem inItem) { }

        #region IStateManager

        bool IStateManager.IsTrackingViewState
        {
            get { return ((IStateManager)_state).IsTrackingViewState; }
        }

        void IStateManager.LoadViewState(object state)
        {
            if (state != null) ((IStateManager)_state).LoadViewState(state);
        }

        object IStateManager.SaveViewState()
        {
            return ((IStateManager)_state).SaveViewState();
        }

        void IStateManager.TrackViewState()
        {
            ((IStateManager)_state).TrackViewState();
        }

        #endregion
    }

    /// <summary>Shows one field of the data item as HTML-encoded text ("&amp;nbsp;" when empty).</summary>
    public class GridBoundColumn : GridColumn
    {
        public string DataField
        {
            get { return (string)ViewState["DataField"] ?? ""; }
            set { ViewState["DataField"] = value; }
        }

        public string DataFormatString
        {
            get { return (string)ViewState["DataFormatString"] ?? ""; }
            set { ViewState["DataFormatString"] = value; }
        }

        public bool HtmlEncode
        {
            get { return (bool?)ViewState["HtmlEncode"] ?? true; }
            set { ViewState["HtmlEncode"] = value; }
        }

        public bool ReadOnly
        {
            get { return (bool?)ViewState["ReadOnly"] ?? false; }
            set { ViewState["ReadOnly"] = value; }
        }

        public string EmptyDataText
        {
            get { return (string)ViewState["EmptyDataText"] ?? "&nbsp;"; }
            set { ViewState["EmptyDataText"] = value; }
        }

        public override string UniqueName
        {
            get { string u = base.UniqueName; return u.Length > 0 ? u : DataField; }
            set { base.UniqueName = value; }
        }

        protected override bool SupportsFiltering
        {
            get { return true; }
        }

        internal override string FilterField
        {
            get { return DataField; }
        }

        public override void BindCell(TableCell cell, GridItem inItem)
        {
            if (DataField.Length == 0 || inItem.DataItem == null) return;
            object value = DataBinder.GetPropertyValue(inItem.DataItem, DataField);
            string text = value == null || value is DBNull ? "" :
                DataFormatString.Length > 0 ? string.Format(DataFormatString, value) : Convert.ToString(value);
            if (HtmlEncode) text = HttpUtility.HtmlEncode(text);
            cell.Text = text.Trim().Length == 0 ? EmptyDataText : text;
        }
    }

    /// <summary>Instantiates its templates in each cell; controls in them are found with FindControl on the item.</summary>
    public class GridTemplateColumn : GridColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem)), Browsable(false)]
        public ITemplate ItemTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem)), Browsable(false)]
        public ITemplate EditItemTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem)), Browsable(false)]
        public ITemplate HeaderTemplate { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(GridItem)), Browsable(false)]
        public ITemplate FooterTemplate { get; set; }

        public string DataField
        {
            get { return (string)ViewState["DataField"] ?? ""; }
            set { ViewState["DataField"] = value; }
        }

        protected override bool SupportsFiltering
        {
            get { return DataField.Length > 0; }
        }

        internal override string FilterField
        {
            get { return DataField; }
        }

        public override void InitializeCell(TableCell cell, int columnIndex, GridItem inItem)
        {
            if (inItem is GridFilteringItem) { base.InitializeCell(cell, columnIndex, inItem); return; }
            ITemplate template = inItem is GridHeaderItem ? HeaderTemplate : inItem is GridFooterItem ? FooterTemplate : ItemTemplate;
            if (inItem is GridDataItem && inItem.Edit && EditItemTemplate != null) template = EditItemTemplate;
            if (template != null) template.InstantiateIn(cell);
            else if (inItem is GridDataItem) cell.Text = "&nbsp;";
            else base.InitializeCell(cell, columnIndex, inItem);
        }
    }

    /// <summary>A link or push button in each cell; a click raises the grid's ItemCommand for the row.</summary>
    public class GridButtonColumn : GridColumn
    {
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

        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        public string DataTextField
        {
            get { return (string)ViewState["DataTextField"] ?? ""; }
            set { ViewState["DataTextField"] = value; }
        }

        public string DataTextFormatString
        {
            get { return (string)ViewState["DataTextFormatString"] ?? ""; }
            set { ViewState["DataTextFormatString"] = value; }
        }

        public string ImageUrl
        {
            get { return (string)ViewState["ImageUrl"] ?? ""; }
            set { ViewState["ImageUrl"] = value; }
        }

        public string ConfirmText
        {
            get { return (string)ViewState["ConfirmText"] ?? ""; }
            set { ViewState["ConfirmText"] = value; }
        }

        public GridButtonColumnType ButtonType
        {
            get { return (GridButtonColumnType?)ViewState["ButtonType"] ?? GridButtonColumnType.LinkButton; }
            set { ViewState["ButtonType"] = value; }
        }

        public override string UniqueName
        {
            get { string u = base.UniqueName; return u.Length > 0 ? u : CommandName; }
            set { base.UniqueName = value; }
        }

        public override void InitializeCell(TableCell cell, int columnIndex, GridItem inItem)
        {
            if (!(inItem is GridDataItem)) { base.InitializeCell(cell, columnIndex, inItem); return; }
            IButtonControl button;
            switch (ButtonType)
            {
                case GridButtonColumnType.PushButton:
                    button = new Button { UseSubmitBehavior = false };
                    break;
                case GridButtonColumnType.ImageButton:
                    button = new ImageButton { ImageUrl = ImageUrl };
                    break;
                default:
                    button = new LinkButton();
                    break;
            }
            button.CommandName = CommandName;
            button.CommandArgument = CommandArgument;
            button.Text = Text;
            button.CausesValidation = false;
            if (ConfirmText.Length > 0)
                ((WebControl)button).Attributes["onclick"] = "if(!confirm('" + ConfirmText.Replace("'", "\\'") + "'))return false;";
            cell.Controls.Add((Control)button);
        }

        public override void BindCell(TableCell cell, GridItem inItem)
        {
            if (DataTextField.Length == 0 || inItem.DataItem == null || cell.Controls.Count == 0) return;
            object value = DataBinder.GetPropertyValue(inItem.DataItem, DataTextField);
            string text = DataTextFormatString.Length > 0 ? string.Format(DataTextFormatString, value) : Convert.ToString(value);
            ((IButtonControl)cell.Controls[0]).Text = text;
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        internal GridTableView Owner { get; set; }

        public GridColumn FindByUniqueName(string uniqueName)
        {
            // A name that matches no column gives null in this stub. RadGrid's FindByUniqueName
            // throws instead, and its FindByUniqueNameSafe is the call that returns null.
            foreach (GridColumn column in this)
                if (string.Equals(column.UniqueName, uniqueName, StringComparison.OrdinalIgnoreCase)) return column;
            return null;
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            item.OwnerTableView = Owner;
            base.InsertItem(index, item);
        }
    }
}
