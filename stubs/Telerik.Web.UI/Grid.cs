// Stands in for the Telerik UI for ASP.NET AJAX RadGrid (grid, table view, items, settings and
// event arguments), written from the calls in this program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    #region Enums, event arguments and delegates

    public enum GridItemType
    {
        Item, AlternatingItem, Header, Footer, Pager, SelectedItem, EditItem, EditFormItem,
        FilteringItem, CommandItem, NoRecordsItem, GroupHeader, GroupFooter, NestedView, Unknown
    }

    public enum GridRebindReason { InitialLoad, PostBackEvent, ExplicitRebind, PostbackViewStateNotPersisted }

    public class GridNeedDataSourceEventArgs : EventArgs
    {
        public GridNeedDataSourceEventArgs(GridRebindReason rebindReason)
        {
            RebindReason = rebindReason;
        }

        public GridRebindReason RebindReason { get; private set; }
    }

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item)
        {
            Item = item;
        }

        public GridItem Item { get; private set; }
        public bool Canceled { get; set; }
    }

    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, object commandSource, CommandEventArgs originalArgs) : base(originalArgs)
        {
            Item = item;
            CommandSource = commandSource;
        }

        public GridItem Item { get; private set; }
        public object CommandSource { get; private set; }
        public bool Canceled { get; set; }
    }

    public class GridPageChangedEventArgs : GridCommandEventArgs
    {
        public GridPageChangedEventArgs(GridItem item, object commandSource, int newPageIndex)
            : base(item, commandSource, new CommandEventArgs("Page", newPageIndex.ToString(CultureInfo.InvariantCulture)))
        {
            NewPageIndex = newPageIndex;
        }

        public int NewPageIndex { get; private set; }
    }

    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);
    public delegate void GridPageChangedEventHandler(object sender, GridPageChangedEventArgs e);

    #endregion

    #region Items

    /// <summary>
    /// A row of a grid table view. Cells[0] and Cells[1] are the (unrendered) expand and row
    /// indicator cells; the cell of the n-th column is Cells[n + 2], or item["UniqueName"].
    /// </summary>
    public abstract class GridItem : TableRow, INamingContainer, IDataItemContainer
    {
        internal GridItem(GridTableView owner, int itemIndex, int dataSetIndex)
        {
            OwnerTableView = owner;
            ItemIndex = itemIndex;
            DataSetIndex = dataSetIndex;
        }

        public GridTableView OwnerTableView { get; private set; }
        public int ItemIndex { get; private set; }
        public int DataSetIndex { get; private set; }
        public object DataItem { get; set; }

        public abstract GridItemType ItemType { get; }

        /// <summary>
        /// A data item's row counts two rows for each item up to it (the item and its edit form),
        /// as the pages key a row by RowIndex / 2 == ItemIndex + 1; other items, their place.
        /// </summary>
        public int RowIndex
        {
            get { return this is GridDataItem ? 2 * (ItemIndex + 1) : Parent == null ? -1 : Parent.Controls.IndexOf(this); }
        }

        public string ItemIndexHierarchical
        {
            get { return ItemIndex.ToString(CultureInfo.InvariantCulture); }
        }

        public virtual bool Selected
        {
            get { return false; }
            set { }
        }

        public virtual bool Edit
        {
            get { return false; }
            set { }
        }

        public bool IsInEditMode
        {
            get { return Edit; }
        }

        public TableCell this[string columnUniqueName]
        {
            get
            {
                int i = OwnerTableView.IndexOfColumn(columnUniqueName);
                if (i < 0) throw new GridException("Cannot find a cell bound to column name '" + columnUniqueName + "'");
                return Cells[i + 2];
            }
        }

        public TableCell this[GridColumn column]
        {
            get { return this[column.UniqueName]; }
        }

        int IDataItemContainer.DataItemIndex
        {
            get { return DataSetIndex; }
        }

        int IDataItemContainer.DisplayIndex
        {
            get { return ItemIndex; }
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs ce = args as CommandEventArgs;
            if (ce == null || args is GridCommandEventArgs) return false;
            RaiseBubbleEvent(this, new GridCommandEventArgs(this, source, ce));
            return true;
        }

        /// <summary>Css classes and attributes the row adds to its tr.</summary>
        internal virtual string RowCssClass
        {
            get { return ""; }
        }

        internal virtual void AddRowAttributes(HtmlTextWriter writer) { }

        protected override void Render(HtmlTextWriter writer)
        {
            string saved = CssClass;
            CssClass = (saved + " " + RowCssClass).Trim();
            AddAttributesToRender(writer);
            CssClass = saved;
            AddRowAttributes(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            GridColumn[] columns = OwnerTableView.RenderColumns;
            for (int i = 2; i < Cells.Count && i - 2 < columns.Length; i++)
            {
                GridColumn column = columns[i - 2];
                if (!column.Visible) continue;
                TableCell cell = Cells[i];
                if (this is GridHeaderItem && !(column is GridTemplateColumn && ((GridTemplateColumn)column).HeaderTemplate != null))
                    cell.Text = column.HeaderText.Length > 0 ? HttpUtility.HtmlEncode(column.HeaderText) : "&nbsp;";
                column.ApplyStyle(this, cell);
                if (!column.Display) cell.Style[HtmlTextWriterStyle.Display] = "none";
                cell.RenderControl(writer);
            }
            writer.RenderEndTag();
        }
    }

    public class GridEditableItem : GridItem
    {
        internal GridEditableItem(GridTableView owner, int itemIndex, int dataSetIndex) : base(owner, itemIndex, dataSetIndex) { }

        public override GridItemType ItemType
        {
            get { return ItemIndex % 2 == 0 ? GridItemType.Item : GridItemType.AlternatingItem; }
        }

        public object GetDataKeyValue(string keyName)
        {
            return OwnerTableView.DataKeyValues[ItemIndex][keyName];
        }

        public override bool Selected
        {
            get { return OwnerTableView.OwnerGrid.SelectedIndexes.Contains(ItemIndexHierarchical); }
            set { OwnerTableView.OwnerGrid.SetSelected(ItemIndex, value); }
        }

        /// <summary>
        /// Edit only adds or removes the item's index in EditIndexes, and CreateItems never makes
        /// an edit form or editors from it. In Telerik's grid, an item in edit mode shows an edit
        /// form or in-place editors.
        /// </summary>
        public override bool Edit
        {
            get { return OwnerTableView.OwnerGrid.EditIndexes.Contains(ItemIndexHierarchical); }
            set
            {
                GridIndexCollection edit = OwnerTableView.OwnerGrid.EditIndexes;
                if (value && !edit.Contains(ItemIndexHierarchical)) edit.Add(ItemIndexHierarchical);
                if (!value) edit.Remove(ItemIndexHierarchical);
            }
        }

        internal override string RowCssClass
        {
            get
            {
                string css = ItemIndex % 2 == 0 ? "rgRow" : "rgAltRow";
                if (Selected)
                {
                    css += " rgSelectedRow";
                    TableItemStyle selectedStyle = OwnerTableView.OwnerGrid.SelectedItemStyleIfSet;
                    if (selectedStyle != null && selectedStyle.CssClass.Length > 0) css += " " + selectedStyle.CssClass;
                }
                return css;
            }
        }

        internal override void AddRowAttributes(HtmlTextWriter writer)
        {
            RadGrid grid = OwnerTableView.OwnerGrid;
            string index = ItemIndex.ToString(CultureInfo.InvariantCulture);
            writer.AddAttribute("data-index", index);
            GridClientSettings settings = grid.ClientSettings;
            bool select = settings.Selecting.AllowRowSelect;
            string onRowClick = settings.ClientEvents.OnRowClick;
            bool postBack = settings.EnablePostBackOnRowClick;
            if (select || postBack || onRowClick.Length > 0)
            {
                string pb = postBack && Page != null ? "function(){" + Page.ClientScript.GetPostBackEventReference(grid, "RowClick:" + index) + "}" : "null";
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick,
                    "RadGrid_RowClick(event,this,'" + grid.SelectionFieldId + "'," + index + "," + (select ? "true" : "false") + "," +
                    (grid.AllowMultiRowSelection ? "true" : "false") + ",'" + onRowClick + "'," + pb + ");");
            }
            string onDblClick = settings.ClientEvents.OnRowDblClick;
            if (onDblClick.Length > 0)
                writer.AddAttribute("ondblclick", "RadGrid_RowEvent(event,this,'" + onDblClick + "'," + index + ");");
        }
    }

    public class GridDataItem : GridEditableItem
    {
        internal GridDataItem(GridTableView owner, int itemIndex, int dataSetIndex) : base(owner, itemIndex, dataSetIndex) { }
    }

    public class GridHeaderItem : GridItem
    {
        internal GridHeaderItem(GridTableView owner) : base(owner, -1, -1) { }

        public override GridItemType ItemType
        {
            get { return GridItemType.Header; }
        }

        internal override string RowCssClass
        {
            get { return "rgHeader"; }
        }
    }

    public class GridFooterItem : GridItem
    {
        internal GridFooterItem(GridTableView owner) : base(owner, -1, -1) { }

        public override GridItemType ItemType
        {
            get { return GridItemType.Footer; }
        }

        internal override string RowCssClass
        {
            get { return "rgFooter"; }
        }
    }

    /// <summary>The filter row: a filter text box (Controls[0] of the cell) per filterable column.</summary>
    public class GridFilteringItem : GridItem
    {
        internal GridFilteringItem(GridTableView owner) : base(owner, -1, -1) { }

        public override GridItemType ItemType
        {
            get { return GridItemType.FilteringItem; }
        }

        internal override string RowCssClass
        {
            get { return "rgFilterRow"; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            GridColumn[] columns = OwnerTableView.RenderColumns;
            for (int i = 2; i < Cells.Count && i - 2 < columns.Length; i++)
            {
                TextBox box = Cells[i].Controls.Count > 0 ? Cells[i].Controls[0] as TextBox : null;
                if (box != null) box.Text = columns[i - 2].CurrentFilterValue;
            }
            base.Render(writer);
        }
    }

    public class GridException : Exception
    {
        public GridException(string message) : base(message) { }
    }

    public class GridItemCollection : ReadOnlyCollection<GridItem>
    {
        public GridItemCollection(IList<GridItem> items) : base(items) { }
    }

    public class GridDataItemCollection : ReadOnlyCollection<GridDataItem>
    {
        public GridDataItemCollection(IList<GridDataItem> items) : base(items) { }
    }

    /// <summary>Hierarchical item indexes ("0", "3", ...) of selected or edited items.</summary>
    public class GridIndexCollection : Collection<string>
    {
        public void Add(int index)
        {
            Add(index.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>The data key values of one item, by key name.</summary>
    public class GridDataKey : Dictionary<string, object>
    {
        public GridDataKey() : base(StringComparer.OrdinalIgnoreCase) { }

        public new object this[string key]
        {
            get { object v; return TryGetValue(key, out v) ? v : null; }
            set { base[key] = value; }
        }
    }

    public class GridDataKeyArray : ReadOnlyCollection<GridDataKey>
    {
        public GridDataKeyArray(IList<GridDataKey> keys) : base(keys) { }
    }

    public class GridSortExpressionCollection : Collection<string> { }

    public class GridGroupByExpressionCollection : Collection<string> { }

    #endregion

    #region Settings

    /// <summary>Settings kept in the grid's view state under a name prefix.</summary>
    public abstract class GridStateSettings
    {
        private readonly StateBag _state;
        private readonly string _prefix;

        internal GridStateSettings(StateBag state, string prefix)
        {
            _state = state;
            _prefix = prefix;
        }

        protected T Get<T>(string name, T defaultValue)
        {
            object v = _state[_prefix + name];
            return v == null ? defaultValue : (T)v;
        }

        protected void Set(string name, object value)
        {
            _state[_prefix + name] = value;
        }
    }

    public class GridSelectingSettings : GridStateSettings
    {
        internal GridSelectingSettings(StateBag state) : base(state, "Selecting.") { }

        public bool AllowRowSelect
        {
            get { return Get("AllowRowSelect", false); }
            set { Set("AllowRowSelect", value); }
        }
    }

    public class GridClientEvents : GridStateSettings
    {
        internal GridClientEvents(StateBag state) : base(state, "ClientEvents.") { }

        public string OnRowClick
        {
            get { return Get("OnRowClick", ""); }
            set { Set("OnRowClick", value); }
        }

        public string OnRowDblClick
        {
            get { return Get("OnRowDblClick", ""); }
            set { Set("OnRowDblClick", value); }
        }

        public string OnRowSelected
        {
            get { return Get("OnRowSelected", ""); }
            set { Set("OnRowSelected", value); }
        }
    }

    public class GridResizing : GridStateSettings
    {
        internal GridResizing(StateBag state) : base(state, "Resizing.") { }

        public bool AllowColumnResize
        {
            get { return Get("AllowColumnResize", false); }
            set { Set("AllowColumnResize", value); }
        }
    }

    public class GridScrolling : GridStateSettings
    {
        internal GridScrolling(StateBag state) : base(state, "Scrolling.") { }

        public bool AllowScroll
        {
            get { return Get("AllowScroll", false); }
            set { Set("AllowScroll", value); }
        }

        public bool UseStaticHeaders
        {
            get { return Get("UseStaticHeaders", false); }
            set { Set("UseStaticHeaders", value); }
        }

        public Unit ScrollHeight
        {
            get { return Get("ScrollHeight", Unit.Pixel(300)); }
            set { Set("ScrollHeight", value); }
        }
    }

    public class GridClientSettings : GridStateSettings
    {
        private readonly GridSelectingSettings _selecting;
        private readonly GridClientEvents _clientEvents;
        private readonly GridResizing _resizing;
        private readonly GridScrolling _scrolling;

        internal GridClientSettings(StateBag state) : base(state, "ClientSettings.")
        {
            _selecting = new GridSelectingSettings(state);
            _clientEvents = new GridClientEvents(state);
            _resizing = new GridResizing(state);
            _scrolling = new GridScrolling(state);
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridSelectingSettings Selecting
        {
            get { return _selecting; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridClientEvents ClientEvents
        {
            get { return _clientEvents; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridResizing Resizing
        {
            get { return _resizing; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridScrolling Scrolling
        {
            get { return _scrolling; }
        }

        public bool AllowKeyboardNavigation
        {
            get { return Get("AllowKeyboardNavigation", false); }
            set { Set("AllowKeyboardNavigation", value); }
        }

        public bool EnablePostBackOnRowClick
        {
            get { return Get("EnablePostBackOnRowClick", false); }
            set { Set("EnablePostBackOnRowClick", value); }
        }

    }

    public class GridPdfSettings
    {
        public Unit PageWidth { get; set; }
        public Unit PageHeight { get; set; }
        public Unit PageLeftMargin { get; set; }
        public Unit PageRightMargin { get; set; }
        public bool AllowAdd { get; set; }
        public bool AllowModify { get; set; }
        public bool AllowPrinting { get; set; }
    }

    public class GridExportSettings
    {
        private readonly GridPdfSettings _pdf = new GridPdfSettings();

        public string FileName { get; set; }
        public bool ExportOnlyData { get; set; }
        public bool OpenInNewWindow { get; set; }
        public bool IgnorePaging { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridPdfSettings Pdf
        {
            get { return _pdf; }
        }
    }

    #endregion

    #region GridTableView

    /// <summary>
    /// The table of a grid: its columns, paging state, data keys and items. After a bind the
    /// item count and data keys are kept in view state, so on postback the items (and the
    /// controls of template cells) are made again and receive their posted values.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public partial class GridTableView : WebControl, INamingContainer
    {
        private readonly GridColumnCollection _columns = new GridColumnCollection();
        private readonly List<GridColumn> _autoColumns = new List<GridColumn>();
        private readonly GridSortExpressionCollection _sortExpressions = new GridSortExpressionCollection();
        private readonly GridGroupByExpressionCollection _groupByExpressions = new GridGroupByExpressionCollection();

        public GridTableView() : base(HtmlTextWriterTag.Table)
        {
            _columns.Owner = this;
        }

        internal GridTableView(RadGrid owner) : this()
        {
            OwnerGrid = owner;
        }

        public RadGrid OwnerGrid { get; internal set; }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridColumnCollection Columns
        {
            get { return _columns; }
        }

        /// <summary>The declared columns followed by the generated ones.</summary>
        public GridColumn[] RenderColumns
        {
            // Telerik's RenderColumns also lists the expand and row indicator columns first. Here
            // it holds only the declared and generated columns, so the n-th of them sits at
            // Cells[n + 2].
            get { return _columns.Concat(_autoColumns).ToArray(); }
        }

        public GridColumn GetColumn(string uniqueName)
        {
            GridColumn c = GetColumnSafe(uniqueName);
            if (c == null) throw new GridException("Cannot find a column with UniqueName '" + uniqueName + "'");
            return c;
        }

        public GridColumn GetColumnSafe(string uniqueName)
        {
            int i = IndexOfColumn(uniqueName);
            return i < 0 ? null : RenderColumns[i];
        }

        internal int IndexOfColumn(string uniqueName)
        {
            GridColumn[] columns = RenderColumns;
            for (int i = 0; i < columns.Length; i++)
                if (string.Equals(columns[i].UniqueName, uniqueName, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        #region Settings

        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames
        {
            get { return (string[])ViewState["DataKeyNames"] ?? new string[0]; }
            set { ViewState["DataKeyNames"] = value; }
        }

        public int PageSize
        {
            get { return (int?)ViewState["PageSize"] ?? 10; }
            set { ViewState["PageSize"] = value; }
        }

        public bool AllowPaging
        {
            get { return (bool?)ViewState["AllowPaging"] ?? false; }
            set { ViewState["AllowPaging"] = value; }
        }

        public bool AllowCustomPaging
        {
            get { return (bool?)ViewState["AllowCustomPaging"] ?? false; }
            set { ViewState["AllowCustomPaging"] = value; }
        }

        public int VirtualItemCount
        {
            get { return (int?)ViewState["VirtualItemCount"] ?? 0; }
            set { ViewState["VirtualItemCount"] = value; }
        }

        public int CurrentPageIndex
        {
            get { return (int?)ViewState["CurrentPageIndex"] ?? 0; }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public bool AutoGenerateColumns
        {
            get { return (bool?)ViewState["AutoGenerateColumns"] ?? true; }
            set { ViewState["AutoGenerateColumns"] = value; }
        }

        public bool ShowHeader
        {
            get { return (bool?)ViewState["ShowHeader"] ?? true; }
            set { ViewState["ShowHeader"] = value; }
        }

        public bool ShowFooter
        {
            get { return (bool?)ViewState["ShowFooter"] ?? false; }
            set { ViewState["ShowFooter"] = value; }
        }

        public string NoMasterRecordsText
        {
            get { return (string)ViewState["NoMasterRecordsText"] ?? "No records to display."; }
            set { ViewState["NoMasterRecordsText"] = value; }
        }

        public bool AllowMultiColumnSorting
        {
            get { return (bool?)ViewState["AllowMultiColumnSorting"] ?? false; }
            set { ViewState["AllowMultiColumnSorting"] = value; }
        }

        /// <summary>
        /// The filter expression is only stored: MatchesFilters reads the columns' current filter
        /// values and never this text. Telerik's grid builds FilterExpression itself from the
        /// column filters.
        /// </summary>
        public string FilterExpression
        {
            get { return (string)ViewState["FilterExpression"] ?? ""; }
            set { ViewState["FilterExpression"] = value; }
        }

        /// <summary>
        /// Setting this only stores the flag: CreateItems makes no insert item from it. In
        /// Telerik's grid, IsItemInserted set to true shows the insert form on the next bind.
        /// </summary>
        public bool IsItemInserted
        {
            get { return (bool?)ViewState["IsItemInserted"] ?? false; }
            set { ViewState["IsItemInserted"] = value; }
        }

        public GridSortExpressionCollection SortExpressions
        {
            get { return _sortExpressions; }
        }

        /// <summary>
        /// Group-by expressions here are plain strings that are only held, and BindData never
        /// groups rows by them. Telerik's RadGrid groups the rows by its GroupByExpressions.
        /// </summary>
        public GridGroupByExpressionCollection GroupByExpressions
        {
            get { return _groupByExpressions; }
        }

        /// <summary>True once the table has been bound (its items are then kept in view state).</summary>
        internal bool HasItemState
        {
            get { return ViewState["ItemCount"] != null; }
        }

        /// <summary>Rows of all pages (custom paging: VirtualItemCount) at the last bind.</summary>
        internal int TotalItemCount
        {
            get { return (int?)ViewState["TotalItemCount"] ?? 0; }
        }

        public int PageCount
        {
            get { return PageSize <= 0 ? 1 : Math.Max(1, (TotalItemCount + PageSize - 1) / PageSize); }
        }

        #endregion

        #region Items

        public GridDataItemCollection Items
        {
            get
            {
                EnsureChildControls();
                return new GridDataItemCollection(Controls.OfType<GridDataItem>().ToList());
            }
        }

        public GridItem[] GetItems(GridItemType itemType)
        {
            EnsureChildControls();
            return Controls.OfType<GridItem>().Where(i => i.ItemType == itemType).ToArray();
        }

        public GridDataItem[] GetSelectedItems()
        {
            return Items.Where(i => i.Selected).ToArray();
        }

        public GridDataKeyArray DataKeyValues
        {
            get
            {
                List<GridDataKey> keys = new List<GridDataKey>();
                object[] saved = (object[])ViewState["DataKeyValues"];
                string[] names = (string[])ViewState["BoundDataKeyNames"] ?? new string[0];
                if (saved != null)
                    foreach (object[] row in saved)
                    {
                        GridDataKey key = new GridDataKey();
                        for (int k = 0; k < names.Length && k < row.Length; k++) key[names[k]] = row[k];
                        keys.Add(key);
                    }
                return new GridDataKeyArray(keys);
            }
        }

        public GridDataItem FindItemByKeyValue(string keyName, object keyValue)
        {
            GridDataKeyArray keys = DataKeyValues;
            foreach (GridDataItem item in Items)
            {
                if (item.ItemIndex >= keys.Count) continue;
                object v = keys[item.ItemIndex][keyName];
                if (Equals(v, keyValue) || (v != null && keyValue != null && v.ToString() == keyValue.ToString())) return item;
            }
            return null;
        }

        public void Rebind()
        {
            OwnerGrid.Rebind();
        }

        public void ExportToExcel()
        {
            Export(".xls", "application/vnd.ms-excel", false);
        }

        /// <summary>
        /// Telerik's ExportToPdf sends a PDF document. This stub passes Export an .htm extension
        /// and a text/html type instead, and nothing here reads the GridPdfSettings values.
        /// </summary>
        public void ExportToPdf()
        {
            Export(".htm", "text/html", false);
        }

        public void ExportToCSV()
        {
            Export(".csv", "text/csv", true);
        }

        #endregion

        #region Binding and remaking the items

        internal void BindData(object dataSource)
        {
            List<object> rows = RadComboBox.Enumerate(dataSource).Cast<object>().ToList();
            GenerateColumns(dataSource);
            if (!AllowCustomPaging) rows = rows.Where(MatchesFilters).ToList();
            int total = AllowCustomPaging ? VirtualItemCount : rows.Count;
            int start = 0;
            if (AllowPaging && PageSize > 0)
            {
                int pageCount = Math.Max(1, (total + PageSize - 1) / PageSize);
                if (CurrentPageIndex >= pageCount) CurrentPageIndex = pageCount - 1;
                if (CurrentPageIndex < 0) CurrentPageIndex = 0;
                start = CurrentPageIndex * PageSize;
                if (!AllowCustomPaging) rows = rows.Skip(start).Take(PageSize).ToList();
            }

            string[] keyNames = DataKeyNames;
            object[] keys = new object[rows.Count];
            for (int i = 0; i < rows.Count; i++)
                keys[i] = keyNames.Select(k => DataBinder.GetPropertyValue(rows[i], k)).ToArray();

            Controls.Clear();
            ClearChildViewState();
            ViewState["ItemCount"] = rows.Count;
            ViewState["FirstDataSetIndex"] = start;
            ViewState["TotalItemCount"] = total;
            ViewState["BoundDataKeyNames"] = keyNames;
            ViewState["DataKeyValues"] = keys;
            ChildControlsCreated = true;
            CreateItems(rows, rows.Count, start);
        }

        protected override void CreateChildControls()
        {
            Controls.Clear();
            object count = ViewState["ItemCount"];
            if (count != null)
                CreateItems(null, (int)count, (int?)ViewState["FirstDataSetIndex"] ?? 0);
        }

        private void CreateItems(IList<object> rows, int count, int start)
        {
            AddItem(new GridHeaderItem(this) { ID = "Header" }, null, rows != null);
            if (OwnerGrid.AllowFilteringByColumn) AddItem(new GridFilteringItem(this) { ID = "Filter" }, null, rows != null);
            for (int i = 0; i < count; i++)
                AddItem(new GridDataItem(this, i, start + i) { ID = "r" + i.ToString(CultureInfo.InvariantCulture) }, rows == null ? null : rows[i], rows != null);
            AddItem(new GridFooterItem(this) { ID = "Footer" }, null, rows != null);
        }

        private void AddItem(GridItem item, object dataItem, bool binding)
        {
            Controls.Add(item);
            bool header = item is GridHeaderItem;
            item.Cells.Add(new TableCell());
            item.Cells.Add(new TableCell());
            GridColumn[] columns = RenderColumns;
            for (int c = 0; c < columns.Length; c++)
            {
                TableCell cell = header ? new TableHeaderCell() : new TableCell();
                item.Cells.Add(cell);
                columns[c].InitializeCell(cell, c, item);
            }
            OwnerGrid.RaiseItemCreated(new GridItemEventArgs(item));
            if (!binding) return;
            item.DataItem = dataItem;
            if (dataItem != null)
                for (int c = 0; c < columns.Length; c++) columns[c].BindCell(item.Cells[c + 2], item);
            item.DataBind();
            OwnerGrid.RaiseItemDataBound(new GridItemEventArgs(item));
        }

        /// <summary>Whether a row passes the columns' current filters (the grid filters only data it pages itself).</summary>
        private bool MatchesFilters(object row)
        {
            foreach (GridColumn column in RenderColumns)
            {
                string filter = column.CurrentFilterValue;
                if (filter.Length == 0 || column.CurrentFilterFunction == GridKnownFunction.NoFilter || column.FilterField.Length == 0) continue;
                string value = Convert.ToString(DataBinder.GetPropertyValue(row, column.FilterField)) ?? "";
                bool match;
                switch (column.CurrentFilterFunction)
                {
                    case GridKnownFunction.StartsWith: match = value.StartsWith(filter, StringComparison.OrdinalIgnoreCase); break;
                    case GridKnownFunction.EndsWith: match = value.EndsWith(filter, StringComparison.OrdinalIgnoreCase); break;
                    case GridKnownFunction.EqualTo: match = string.Equals(value, filter, StringComparison.OrdinalIgnoreCase); break;
                    case GridKnownFunction.NotEqualTo: match = !string.Equals(value, filter, StringComparison.OrdinalIgnoreCase); break;
                    case GridKnownFunction.DoesNotContain: match = value.IndexOf(filter, StringComparison.OrdinalIgnoreCase) < 0; break;
                    default: match = value.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0; break;
                }
                if (!match) return false;
            }
            return true;
        }

        /// <summary>Adds a bound column for each field of the data when AutoGenerateColumns is on.</summary>
        private void GenerateColumns(object dataSource)
        {
            if (!AutoGenerateColumns) return;
            System.Data.DataSet ds = dataSource as System.Data.DataSet;
            System.Data.DataTable table = ds != null ? (ds.Tables.Count > 0 ? ds.Tables[0] : null)
                : dataSource as System.Data.DataTable ?? (dataSource is System.Data.DataView ? ((System.Data.DataView)dataSource).Table : null);
            // Only a DataSet (its first table), a DataTable or a DataView yields generated columns
            // here; any other source gets none. Telerik also generates columns from the public
            // properties of the data objects.
            if (table == null) return;
            List<string> names = new List<string>();
            foreach (System.Data.DataColumn dc in table.Columns)
                if (_columns.FindByUniqueName(dc.ColumnName) == null) names.Add(dc.ColumnName);
            SetAutoColumns(names.ToArray());
            ViewState["AutoColumns"] = names.ToArray();
        }

        private void SetAutoColumns(string[] names)
        {
            _autoColumns.Clear();
            foreach (string name in names)
            {
                GridBoundColumn column = new GridBoundColumn { DataField = name, HeaderText = name };
                column.OwnerTableView = this;
                if (IsTrackingViewState) ((IStateManager)column).TrackViewState();
                _autoColumns.Add(column);
            }
        }

        #endregion

        #region View state

        protected override void TrackViewState()
        {
            base.TrackViewState();
            foreach (IStateManager column in RenderColumns) column.TrackViewState();
        }

        protected override object SaveViewState()
        {
            GridColumn[] columns = RenderColumns;
            object[] columnStates = new object[columns.Length];
            bool any = false;
            for (int i = 0; i < columns.Length; i++)
            {
                columnStates[i] = ((IStateManager)columns[i]).SaveViewState();
                any |= columnStates[i] != null;
            }
            object baseState = base.SaveViewState();
            return baseState == null && !any ? null : new object[] { baseState, columnStates };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = (object[])savedState;
            if (state == null) return;
            base.LoadViewState(state[0]);
            string[] auto = (string[])ViewState["AutoColumns"];
            if (auto != null) SetAutoColumns(auto);
            GridColumn[] columns = RenderColumns;
            object[] columnStates = (object[])state[1];
            for (int i = 0; i < columns.Length && i < columnStates.Length; i++)
                ((IStateManager)columns[i]).LoadViewState(columnStates[i]);
        }

        #endregion

        #region Rendering

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (CssClass.Length == 0) writer.AddAttribute(HtmlTextWriterAttribute.Class, "rgMasterTable");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            if (Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            EnsureChildControls();
            int visibleColumns = Math.Max(1, RenderColumns.Count(c => c.Visible));
            List<GridItem> items = Controls.OfType<GridItem>().ToList();
            foreach (GridItem item in items)
            {
                if (item is GridHeaderItem && !ShowHeader) continue;
                if (item is GridFooterItem && !ShowFooter) continue;
                if (item is GridFooterItem && !items.OfType<GridDataItem>().Any()) RenderNoRecords(writer, visibleColumns);
                item.RenderControl(writer);
            }
            if (items.Count == 0) RenderNoRecords(writer, visibleColumns);
            if (AllowPaging) RenderPager(writer, visibleColumns);
        }

        private void RenderNoRecords(HtmlTextWriter writer, int columns)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rgNoRecords");
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, columns.ToString(CultureInfo.InvariantCulture));
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            HttpUtility.HtmlEncode(NoMasterRecordsText, writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private void RenderPager(HtmlTextWriter writer, int columns)
        {
            int pageCount = PageCount, current = CurrentPageIndex;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "rgPager");
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, columns.ToString(CultureInfo.InvariantCulture));
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            RenderPageLink(writer, "&lt;", current - 1, current > 0);
            int first = Math.Max(0, Math.Min(current - 4, pageCount - 10));
            for (int p = first; p < pageCount && p < first + 10; p++)
                RenderPageLink(writer, (p + 1).ToString(CultureInfo.InvariantCulture), p, p != current);
            RenderPageLink(writer, "&gt;", current + 1, current < pageCount - 1);
            writer.Write(" Page " + (current + 1).ToString(CultureInfo.InvariantCulture) + " of " + pageCount.ToString(CultureInfo.InvariantCulture)
                + ", items " + TotalItemCount.ToString(CultureInfo.InvariantCulture));
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        private void RenderPageLink(HtmlTextWriter writer, string text, int page, bool enabled)
        {
            if (enabled && Page != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(OwnerGrid, "Page:" + page.ToString(CultureInfo.InvariantCulture)));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "rgCurrentPage");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            }
            writer.Write(text);
            writer.RenderEndTag();
            writer.Write(" ");
        }

        #endregion
    }

    #endregion

    #region RadGrid

    /// <summary>
    /// Data grid: binds its MasterTableView to DataSource (asking NeedDataSource when none is
    /// given), raises ItemCreated, ItemDataBound and ItemCommand, pages and keeps the selection.
    /// Postback arguments: "Page:n", "RowClick:i", "FireCommand:Name:Argument" (the argument,
    /// when it is an item index, names the item).
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : RadWebControl, INamingContainer, IPostBackEventHandler, IPostBackDataHandler
    {
        private readonly GridTableView _master;
        private readonly GridIndexCollection _selectedIndexes = new GridIndexCollection();
        private readonly GridIndexCollection _editIndexes = new GridIndexCollection();
        private readonly GridExportSettings _exportSettings = new GridExportSettings();
        private GridClientSettings _clientSettings;
        private TableItemStyle _selectedItemStyle;
        private object _dataSource;
        private bool _bound;

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated;
        public event GridItemEventHandler ItemDataBound;
        public event GridCommandEventHandler ItemCommand;
        public event GridCommandEventHandler UpdateCommand;
        public event GridCommandEventHandler InsertCommand;
        public event GridCommandEventHandler DeleteCommand;
        public event GridCommandEventHandler EditCommand;
        public event GridCommandEventHandler CancelCommand;
        public event GridPageChangedEventHandler PageIndexChanged;
        public event EventHandler SelectedIndexChanged;

        public RadGrid() : base(HtmlTextWriterTag.Div)
        {
            _master = new GridTableView(this) { ID = "ctl00" };
            Controls.Add(_master);
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridTableView MasterTableView
        {
            get { return _master; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridClientSettings ClientSettings
        {
            get { return _clientSettings ?? (_clientSettings = new GridClientSettings(ViewState)); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GridExportSettings ExportSettings
        {
            get { return _exportSettings; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TableItemStyle SelectedItemStyle
        {
            get
            {
                if (_selectedItemStyle == null)
                {
                    _selectedItemStyle = new TableItemStyle();
                    if (IsTrackingViewState) ((IStateManager)_selectedItemStyle).TrackViewState();
                }
                return _selectedItemStyle;
            }
        }

        internal TableItemStyle SelectedItemStyleIfSet
        {
            get { return _selectedItemStyle; }
        }

        #region Settings passed to the MasterTableView

        public virtual int PageSize
        {
            get { return _master.PageSize; }
            set { _master.PageSize = value; }
        }

        public bool AllowPaging
        {
            get { return _master.AllowPaging; }
            set { _master.AllowPaging = value; }
        }

        public bool AllowCustomPaging
        {
            get { return _master.AllowCustomPaging; }
            set { _master.AllowCustomPaging = value; }
        }

        public int VirtualItemCount
        {
            get { return _master.VirtualItemCount; }
            set { _master.VirtualItemCount = value; }
        }

        public int CurrentPageIndex
        {
            get { return _master.CurrentPageIndex; }
            set { _master.CurrentPageIndex = value; }
        }

        public bool AutoGenerateColumns
        {
            get { return _master.AutoGenerateColumns; }
            set { _master.AutoGenerateColumns = value; }
        }

        public bool ShowFooter
        {
            get { return _master.ShowFooter; }
            set { _master.ShowFooter = value; }
        }

        public bool ShowHeader
        {
            get { return _master.ShowHeader; }
            set { _master.ShowHeader = value; }
        }

        public GridColumnCollection Columns
        {
            get { return _master.Columns; }
        }

        public GridDataItemCollection Items
        {
            get { return _master.Items; }
        }

        public int PageCount
        {
            get { return _master.PageCount; }
        }

        #endregion

        /// <summary>
        /// AllowSorting is only stored, and BindData does not order rows by SortExpressions.
        /// Telerik's grid sorts when a header is clicked and binds rows in the order of its
        /// SortExpressions.
        /// </summary>
        public bool AllowSorting
        {
            get { return (bool?)ViewState["AllowSorting"] ?? false; }
            set { ViewState["AllowSorting"] = value; }
        }

        public bool AllowMultiRowSelection
        {
            get { return (bool?)ViewState["AllowMultiRowSelection"] ?? false; }
            set { ViewState["AllowMultiRowSelection"] = value; }
        }

        public bool AllowFilteringByColumn
        {
            get { return (bool?)ViewState["AllowFilteringByColumn"] ?? false; }
            set { ViewState["AllowFilteringByColumn"] = value; }
        }

        public GridLines GridLines
        {
            get { return (GridLines?)ViewState["GridLines"] ?? GridLines.None; }
            set { ViewState["GridLines"] = value; }
        }

        public GridIndexCollection SelectedIndexes
        {
            get { return _selectedIndexes; }
        }

        public GridIndexCollection EditIndexes
        {
            get { return _editIndexes; }
        }

        public GridItemCollection SelectedItems
        {
            get { return new GridItemCollection(_master.GetSelectedItems().Cast<GridItem>().ToList()); }
        }

        /// <summary>The first data key value of the first selected item.</summary>
        public object SelectedValue
        {
            get
            {
                GridDataItem[] selected = _master.GetSelectedItems();
                string[] names = _master.DataKeyNames;
                return selected.Length == 0 || names.Length == 0 ? null : selected[0].GetDataKeyValue(names[0]);
            }
        }

        /// <summary>The data key values of the first selected item, by key name.</summary>
        public IDictionary SelectedValues
        {
            get
            {
                Hashtable values = new Hashtable(StringComparer.OrdinalIgnoreCase);
                GridDataItem[] selected = _master.GetSelectedItems();
                if (selected.Length > 0)
                    foreach (string name in _master.DataKeyNames) values[name] = selected[0].GetDataKeyValue(name);
                return values;
            }
        }

        internal void SetSelected(int itemIndex, bool value)
        {
            string key = itemIndex.ToString(CultureInfo.InvariantCulture);
            if (value && !AllowMultiRowSelection) _selectedIndexes.Clear();
            if (value && !_selectedIndexes.Contains(key)) _selectedIndexes.Add(key);
            if (!value) _selectedIndexes.Remove(key);
        }

        internal string SelectionFieldId
        {
            get { return ClientID + "_sel"; }
        }

        #region Data binding

        [Bindable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        /// <summary>Binds to DataSource; when it is not set, NeedDataSource is asked for it first.</summary>
        public override void DataBind()
        {
            if (_dataSource == null) OnNeedDataSource(new GridNeedDataSourceEventArgs(_bound ? GridRebindReason.ExplicitRebind : GridRebindReason.InitialLoad));
            OnDataBinding(EventArgs.Empty);
            _bound = true;
            _master.BindData(_dataSource);
        }

        /// <summary>Asks NeedDataSource for the data again and binds it.</summary>
        public void Rebind()
        {
            _dataSource = null;
            DataBind();
        }

        protected virtual void OnNeedDataSource(GridNeedDataSourceEventArgs e)
        {
            NeedDataSource?.Invoke(this, e);
        }

        internal void RaiseItemCreated(GridItemEventArgs e)
        {
            OnItemCreated(e);
        }

        internal void RaiseItemDataBound(GridItemEventArgs e)
        {
            OnItemDataBound(e);
        }

        protected virtual void OnItemCreated(GridItemEventArgs e)
        {
            ItemCreated?.Invoke(this, e);
        }

        protected virtual void OnItemDataBound(GridItemEventArgs e)
        {
            ItemDataBound?.Invoke(this, e);
        }

        /// <summary>The first request binds through NeedDataSource when the page has not bound the grid.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!_bound && !_master.HasItemState && NeedDataSource != null) Rebind();
        }

        #endregion

        #region Commands and postback

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            GridCommandEventArgs e = args as GridCommandEventArgs;
            if (e == null) return false;
            RaiseCommand(e);
            return true;
        }

        private void RaiseCommand(GridCommandEventArgs e)
        {
            OnItemCommand(e);
            if (e.Canceled) return;
            // Update and PerformInsert only raise their events here: the item stays in EditIndexes
            // and the grid is not rebound. Telerik's RadGrid, unless the command is canceled,
            // closes the edit or insert form and rebinds. Any other command, such as Sort or
            // InitInsert, reaches only ItemCommand here, while Telerik's grid also sorts for Sort
            // and opens the insert form for InitInsert.
            switch (e.CommandName)
            {
                case "Select":
                    if (e.Item != null) e.Item.Selected = true;
                    OnSelectedIndexChanged(EventArgs.Empty);
                    break;
                case "Deselect":
                    if (e.Item != null) e.Item.Selected = false;
                    OnSelectedIndexChanged(EventArgs.Empty);
                    break;
                case "Edit":
                    EditCommand?.Invoke(this, e);
                    if (!e.Canceled && e.Item != null) { e.Item.Edit = true; RebindIfNeeded(); }
                    break;
                case "Cancel":
                    CancelCommand?.Invoke(this, e);
                    if (!e.Canceled) { _editIndexes.Clear(); RebindIfNeeded(); }
                    break;
                case "Update":
                    UpdateCommand?.Invoke(this, e);
                    break;
                case "PerformInsert":
                    InsertCommand?.Invoke(this, e);
                    break;
                case "Delete":
                    DeleteCommand?.Invoke(this, e);
                    if (!e.Canceled) RebindIfNeeded();
                    break;
                case "Filter":
                    CurrentPageIndex = 0;
                    _selectedIndexes.Clear();
                    RebindIfNeeded();
                    break;
            }
        }

        /// <summary>Raises the Filter command for a filter box that posted back.</summary>
        internal void ApplyFilter(GridItem filterItem, Control box)
        {
            RaiseCommand(new GridCommandEventArgs(filterItem, box, new CommandEventArgs("Filter", box.ID)));
        }

        private void RebindIfNeeded()
        {
            if (NeedDataSource != null) Rebind();
        }

        protected virtual void OnItemCommand(GridCommandEventArgs e)
        {
            ItemCommand?.Invoke(this, e);
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, e);
        }

        protected virtual void OnPageIndexChanged(GridPageChangedEventArgs e)
        {
            PageIndexChanged?.Invoke(this, e);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (string.IsNullOrEmpty(eventArgument)) return;
            string[] parts = eventArgument.Split(new[] { ':' }, 3);
            int index;
            switch (parts[0])
            {
                case "Page":
                    if (!int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out index)) return;
                    GridPageChangedEventArgs pe = new GridPageChangedEventArgs(null, this, index);
                    OnPageIndexChanged(pe);
                    if (pe.Canceled) return;
                    CurrentPageIndex = index;
                    _selectedIndexes.Clear();
                    RebindIfNeeded();
                    break;
                case "RowClick":
                    if (!int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out index)) return;
                    GridDataItemCollection items = Items;
                    if (index < 0 || index >= items.Count) return;
                    items[index].Selected = true;
                    OnItemCommand(new GridCommandEventArgs(items[index], this, new CommandEventArgs("RowClick", parts[1])));
                    OnSelectedIndexChanged(EventArgs.Empty);
                    break;
                case "FireCommand":
                    string argument = parts.Length > 2 ? parts[2] : "";
                    GridItem item = null;
                    if (int.TryParse(argument, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && index >= 0 && index < Items.Count)
                        item = Items[index];
                    RaiseCommand(new GridCommandEventArgs(item, this, new CommandEventArgs(parts.Length > 1 ? parts[1] : "", argument)));
                    break;
            }
        }

        /// <summary>Reads the selected item indexes the browser posts in the selection field.</summary>
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null) return false;
            _selectedIndexes.Clear();
            foreach (string s in posted.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                _selectedIndexes.Add(s.Trim());
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        #endregion

        #region View state

        protected override void TrackViewState()
        {
            base.TrackViewState();
            if (_selectedItemStyle != null) ((IStateManager)_selectedItemStyle).TrackViewState();
        }

        protected override object SaveViewState()
        {
            return new object[]
            {
                base.SaveViewState(),
                _selectedIndexes.ToArray(),
                _editIndexes.ToArray(),
                _selectedItemStyle == null ? null : ((IStateManager)_selectedItemStyle).SaveViewState()
            };
        }

        protected override void LoadViewState(object savedState)
        {
            object[] state = savedState as object[];
            if (state == null) { base.LoadViewState(savedState); return; }
            base.LoadViewState(state[0]);
            _selectedIndexes.Clear();
            foreach (string s in (string[])state[1]) _selectedIndexes.Add(s);
            _editIndexes.Clear();
            foreach (string s in (string[])state[2]) _editIndexes.Add(s);
            if (state[3] != null) ((IStateManager)SelectedItemStyle).LoadViewState(state[3]);
        }

        #endregion

        #region Rendering

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page == null || Page.ClientScript.IsClientScriptBlockRegistered(typeof(RadGrid), "rows")) return;
            Page.ClientScript.RegisterClientScriptBlock(typeof(RadGrid), "rows",
                "function RadGrid_RowEvent(e,row,fn,idx){if(fn&&typeof(window[fn])=='function')window[fn](row,{get_itemIndexHierarchical:function(){return ''+idx;},get_domEvent:function(){return e;}});}\n" +
                "function RadGrid_RowClick(e,row,hid,idx,select,multi,fn,pb){var h=document.getElementById(hid);" +
                "if(select&&h){var s=h.value?h.value.split(','):[];var k=s.indexOf(''+idx);" +
                "if(multi&&e.ctrlKey){if(k<0)s.push(''+idx);else s.splice(k,1);}else s=[''+idx];h.value=s.join(',');" +
                "var rows=row.parentNode.rows;for(var i=0;i<rows.length;i++){var r=rows[i],ri=r.getAttribute('data-index');" +
                "if(ri!==null){r.className=r.className.replace(/ ?rgSelectedRow/g,'')+(s.indexOf(ri)>=0?' rgSelectedRow':'');}}}" +
                "RadGrid_RowEvent(e,row,fn,idx);if(pb)pb();}", true);
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (CssClass.Length == 0) writer.AddAttribute(HtmlTextWriterAttribute.Class, "RadGrid RadGrid_" + Skin);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The grid's render code here uses only row selection, the row click settings and the
            // scroll height. Telerik's grid also acts on AllowColumnResize, UseStaticHeaders,
            // AllowKeyboardNavigation and the OnRowSelected client event.
            if (ClientSettings.Selecting.AllowRowSelect)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
                writer.AddAttribute(HtmlTextWriterAttribute.Id, SelectionFieldId);
                writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Join(",", _selectedIndexes));
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
            bool scroll = ClientSettings.Scrolling.AllowScroll;
            if (scroll)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.IsEmpty ? ClientSettings.Scrolling.ScrollHeight.ToString() : Height.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
            }
            _master.RenderControl(writer);
            if (scroll) writer.RenderEndTag();
        }

        #endregion
    }

    #endregion
}
