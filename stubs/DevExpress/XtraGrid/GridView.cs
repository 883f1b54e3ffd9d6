// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress WinForms grid): the tabular
// view of a GridControl. It shows its visible columns as the DataGridView's columns and fills the
// rows itself (DataGridView virtual mode) from the sorted data source, with a group row for each
// value of the first GroupCount sort columns; row handles are numbered as DevExpress numbers them
// (data rows 0, 1, … in shown order, group rows -1, -2, …). Its events are raised from the
// DataGridView's (see GridView.Events.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// A view showing the data as rows and columns, grouped by its first GroupCount sort columns.
    /// </summary>
    public partial class GridView : BaseView
    {
        private readonly List<RowEntry> entries = new List<RowEntry>();
        private readonly List<RowEntry> shownEntries = new List<RowEntry>();
        private readonly Dictionary<int, RowEntry> byHandle = new Dictionary<int, RowEntry>();
        private readonly Dictionary<string, bool> expandedGroups = new Dictionary<string, bool>();
        private readonly Dictionary<Tuple<object, GridColumn>, object> unboundValues = new Dictionary<Tuple<object, GridColumn>, object>();
        private IList sourceList;
        private IBindingList watchedList;
        private bool rebindQueued;
        private int lastFocusedRowHandle = GridControl.InvalidRowHandle;
        private int suppressEvents;

        /// <summary>
        /// One shown row: a data row or a group row.
        /// </summary>
        private sealed class RowEntry
        {
            public int Handle;
            /// <summary>The grid's row showing the entry; -1 in a collapsed group.</summary>
            public int RowIndex;
            public object Item;
            public bool IsGroup;
            public int Level;
            public RowEntry Parent;
            public bool Expanded;
            public GridColumn GroupColumn;
            public object GroupValue;
            public string GroupText;
            public string Path;
        }

        /// <summary>
        /// A view with no columns.
        /// </summary>
        public GridView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        /// <summary>The columns.</summary>
        public GridColumnCollection Columns { get; }

        /// <summary>The sort order, first column first; the first GroupCount columns group the rows.</summary>
        public GridColumnSortInfoCollection SortInfo { get; }

        /// <summary>Number of leading sort columns the rows are grouped by.</summary>
        public int GroupCount { get; set; }

        /// <summary>Format of group row text: {0} the column caption, {1} the value, {2} the summary.</summary>
        public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";

        /// <summary>Display options.</summary>
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>Behaviour options.</summary>
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        /// <summary>Menu options.</summary>
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        /// <summary>Print options.</summary>
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();

        /// <summary>Row appearances.</summary>
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        private GridControl Grid
        {
            get { return IsActive ? GridControl : null; }
        }

        /// <summary>Number of rows shown (data rows and group rows of expanded groups).</summary>
        public int RowCount
        {
            get
            {
                GridControl grid = Grid;
                return grid == null ? 0 : shownEntries.Count;
            }
        }

        /// <summary>Handle of the focused row, or GridControl.InvalidRowHandle.</summary>
        public int FocusedRowHandle
        {
            get { return FocusedEntry?.Handle ?? GridControl.InvalidRowHandle; }
            set
            {
                GridControl grid = Grid;
                RowEntry entry = Entry(value);
                if (grid == null || entry == null)
                    return;
                if (ExpandParents(entry))
                    UpdateRowVisibility();
                int column = grid.CurrentCell?.ColumnIndex ?? FirstVisibleColumnIndex(grid);
                if (column >= 0)
                    grid.CurrentCell = grid.Rows[entry.RowIndex].Cells[column];
            }
        }

        /// <summary>The column of the focused cell, or null.</summary>
        public GridColumn FocusedColumn
        {
            get { return Grid?.CurrentCell?.OwningColumn?.Tag as GridColumn; }
            set
            {
                GridControl grid = Grid;
                DataGridViewColumn column = FindGridColumn(value);
                if (grid?.CurrentCell != null && column != null)
                    grid.CurrentCell = grid.Rows[grid.CurrentCell.RowIndex].Cells[column.Index];
            }
        }

        /// <inheritdoc/>
        public override object GetRow(int rowHandle)
        {
            RowEntry entry = Entry(rowHandle);
            return entry == null || entry.IsGroup ? null : entry.Item;
        }

        /// <summary>
        /// The value of the field of <paramref name="column"/> in the row <paramref name="rowHandle"/>
        /// (for a group row: its value, in its own column).
        /// </summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            RowEntry entry = Entry(rowHandle);
            if (entry == null || column == null)
                return null;
            if (entry.IsGroup)
                return entry.GroupColumn == column ? entry.GroupValue : null;
            return GetItemValue(entry.Item, column);
        }

        /// <summary>
        /// The value of the field <paramref name="fieldName"/> in the row <paramref name="rowHandle"/>.
        /// </summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            GridColumn column = Columns[fieldName];
            if (column != null)
                return GetRowCellValue(rowHandle, column);
            object row = GetRow(rowHandle);
            return FindProperty(row, fieldName)?.GetValue(row);
        }

        /// <summary>
        /// Stores <paramref name="value"/> in the field of <paramref name="column"/> of the data row
        /// <paramref name="rowHandle"/> and raises CellValueChanged.
        /// </summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            RowEntry entry = Entry(rowHandle);
            if (entry == null || entry.IsGroup || column == null)
                return;
            if (!SetItemValue(entry.Item, column, value))
                return;
            if (entry.RowIndex >= 0)
                Grid?.InvalidateRow(entry.RowIndex);
            OnCellValueChanged(rowHandle, column, value);
        }

        /// <summary>
        /// Stores <paramref name="value"/> in the focused row's field of <paramref name="column"/>.
        /// </summary>
        public void SetFocusedRowCellValue(GridColumn column, object value)
        {
            SetRowCellValue(FocusedRowHandle, column, value);
        }

        /// <summary>
        /// The row handle of the data source's row <paramref name="dataSourceIndex"/>, or
        /// GridControl.InvalidRowHandle.
        /// </summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            if (sourceList == null || dataSourceIndex < 0 || dataSourceIndex >= sourceList.Count)
                return GridControl.InvalidRowHandle;
            return FindDataEntry(sourceList[dataSourceIndex])?.Handle ?? GridControl.InvalidRowHandle;
        }

        /// <summary>Whether <paramref name="rowHandle"/> is a group row.</summary>
        public bool IsGroupRow(int rowHandle)
        {
            return Entry(rowHandle)?.IsGroup == true;
        }

        /// <summary>Nesting level of a row: 0 for top groups, GroupCount for data rows, -1 for none.</summary>
        public int GetRowLevel(int rowHandle)
        {
            return Entry(rowHandle)?.Level ?? -1;
        }

        /// <summary>The group row holding <paramref name="rowHandle"/>, or GridControl.InvalidRowHandle.</summary>
        public int GetParentRowHandle(int rowHandle)
        {
            return Entry(rowHandle)?.Parent?.Handle ?? GridControl.InvalidRowHandle;
        }

        /// <summary>Whether a group row is expanded (false for data rows).</summary>
        public bool GetRowExpanded(int rowHandle)
        {
            RowEntry entry = Entry(rowHandle);
            return entry != null && entry.IsGroup && entry.Expanded;
        }

        /// <summary>Expands the group row <paramref name="rowHandle"/>.</summary>
        public void ExpandGroupRow(int rowHandle)
        {
            ExpandGroupRow(rowHandle, false);
        }

        /// <summary>Expands the group row <paramref name="rowHandle"/>, and its child groups when <paramref name="recursive"/>.</summary>
        public void ExpandGroupRow(int rowHandle, bool recursive)
        {
            SetExpanded(Entry(rowHandle), true, recursive);
        }

        /// <summary>Collapses the group row <paramref name="rowHandle"/>.</summary>
        public void CollapseGroupRow(int rowHandle)
        {
            CollapseGroupRow(rowHandle, false);
        }

        /// <summary>Collapses the group row <paramref name="rowHandle"/>, and its child groups when <paramref name="recursive"/>.</summary>
        public void CollapseGroupRow(int rowHandle, bool recursive)
        {
            SetExpanded(Entry(rowHandle), false, recursive);
        }

        /// <summary>Expands every group.</summary>
        public void ExpandAllGroups()
        {
            Grid?.BindPending();
            foreach (RowEntry entry in entries.Where(e => e.IsGroup))
                SetGroupState(entry, true);
            UpdateRowVisibility();
        }

        /// <summary>Collapses every group.</summary>
        public void CollapseAllGroups()
        {
            foreach (RowEntry entry in entries.Where(e => e.IsGroup))
                SetGroupState(entry, false);
            UpdateRowVisibility();
        }

        /// <summary>
        /// Expands the groups holding the row <paramref name="rowHandle"/> and scrolls it into view.
        /// </summary>
        public void MakeRowVisible(int rowHandle, bool invalidate)
        {
            GridControl grid = Grid;
            RowEntry entry = Entry(rowHandle);
            if (grid == null || entry == null)
                return;
            if (ExpandParents(entry))
                UpdateRowVisibility();
            if (!grid.Rows[entry.RowIndex].Displayed && grid.Rows[entry.RowIndex].Visible)
                grid.FirstDisplayedScrollingRowIndex = entry.RowIndex;
            if (invalidate)
                grid.InvalidateRow(entry.RowIndex);
        }

        /// <summary>
        /// Deletes the data row <paramref name="rowHandle"/> from the data source.
        /// </summary>
        public void DeleteRow(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null)
                return;
            if (row is DataRowView view)
                view.Row.Delete();
            else if (sourceList != null && !sourceList.IsReadOnly && !sourceList.IsFixedSize)
                sourceList.Remove(row);
            Bind();
        }

        /// <summary>
        /// Unselects every row.
        /// </summary>
        public void ClearSelection()
        {
            Grid?.ClearSelection();
        }

        /// <summary>
        /// Sizes the columns to their content.
        /// </summary>
        public void BestFitColumns()
        {
            Grid?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        /// <summary>
        /// Ends the editing of the focused row, stores its values and repaints it.
        /// </summary>
        public void UpdateCurrentRow()
        {
            GridControl grid = Grid;
            if (grid == null)
                return;
            if (grid.IsCurrentCellInEditMode)
                grid.EndEdit();
            grid.Invalidate();
        }

        /// <summary>
        /// Reads the data again and repaints.
        /// </summary>
        public void RefreshData()
        {
            Bind();
        }

        /// <summary>
        /// What is at <paramref name="point"/> (grid coordinates).
        /// </summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            return CalcHitInfo(point.X, point.Y);
        }

        /// <summary>
        /// What is at (<paramref name="x"/>, <paramref name="y"/>) (grid coordinates).
        /// </summary>
        public GridHitInfo CalcHitInfo(int x, int y)
        {
            GridHitInfo info = new GridHitInfo();
            GridControl grid = Grid;
            if (grid == null)
                return info;
            DataGridView.HitTestInfo hit = grid.HitTest(x, y);
            GridColumn column = hit.ColumnIndex >= 0 ? grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            RowEntry entry = EntryAt(hit.RowIndex);
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.RowHandle = entry?.Handle ?? GridControl.InvalidRowHandle;
                    info.HitTest = entry != null && entry.IsGroup ? GridHitTest.Row : GridHitTest.RowCell;
                    info.Column = entry != null && entry.IsGroup ? null : column;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = GridHitTest.RowIndicator;
                    info.RowHandle = entry?.Handle ?? GridControl.InvalidRowHandle;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    info.Column = column;
                    break;
                case DataGridViewHitTestType.HorizontalScrollBar:
                    info.HitTest = GridHitTest.HScrollBar;
                    break;
                case DataGridViewHitTestType.VerticalScrollBar:
                    info.HitTest = GridHitTest.VScrollBar;
                    break;
                default:
                    info.HitTest = grid.ClientRectangle.Contains(x, y) ? GridHitTest.EmptyRow : GridHitTest.None;
                    break;
            }
            return info;
        }

        #region Rows

        private RowEntry Entry(int rowHandle)
        {
            RowEntry entry;
            return byHandle.TryGetValue(rowHandle, out entry) ? entry : null;
        }

        private RowEntry EntryAt(int rowIndex)
        {
            return rowIndex >= 0 && rowIndex < shownEntries.Count ? shownEntries[rowIndex] : null;
        }

        private RowEntry FocusedEntry
        {
            get { return EntryAt(Grid?.CurrentCell?.RowIndex ?? -1); }
        }

        private RowEntry FindDataEntry(object item)
        {
            if (item == null)
                return null;
            object key = (item as DataRowView)?.Row ?? item;
            return entries.FirstOrDefault(e => !e.IsGroup && (ReferenceEquals(e.Item, item) || ReferenceEquals((e.Item as DataRowView)?.Row, key)));
        }

        private void SetExpanded(RowEntry entry, bool expanded, bool recursive)
        {
            if (entry == null || !entry.IsGroup)
                return;
            SetGroupState(entry, expanded);
            if (recursive)
            {
                foreach (RowEntry child in entries.Where(e => e.IsGroup && IsDescendant(e, entry)))
                    SetGroupState(child, expanded);
            }
            UpdateRowVisibility();
        }

        private void SetGroupState(RowEntry entry, bool expanded)
        {
            entry.Expanded = expanded;
            expandedGroups[entry.Path] = expanded;
        }

        private static bool IsDescendant(RowEntry entry, RowEntry ancestor)
        {
            for (RowEntry parent = entry.Parent; parent != null; parent = parent.Parent)
            {
                if (parent == ancestor)
                    return true;
            }
            return false;
        }

        private static bool ExpandParents(RowEntry entry)
        {
            bool changed = false;
            for (RowEntry parent = entry.Parent; parent != null; parent = parent.Parent)
            {
                changed |= !parent.Expanded;
                parent.Expanded = true;
            }
            return changed;
        }

        private static bool IsShown(RowEntry entry)
        {
            for (RowEntry parent = entry.Parent; parent != null; parent = parent.Parent)
            {
                if (!parent.Expanded)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the rows of expanded groups and leaves out the others; a focused row left out
        /// hands the focus to its shown group row.
        /// </summary>
        private void UpdateRowVisibility()
        {
            GridControl grid = Grid;
            if (grid == null || grid.Rows.Count != shownEntries.Count)
                return;
            suppressEvents++;
            try
            {
                RowEntry focused = FocusedEntry;
                while (focused != null && !IsShown(focused))
                    focused = focused.Parent;
                RowEntry first = EntryAt(grid.HitTest(1, (grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0) + 1).RowIndex);
                while (first != null && !IsShown(first))
                    first = first.Parent;
                int column = grid.CurrentCell?.ColumnIndex ?? -1;
                if (grid.IsCurrentCellInEditMode)
                    grid.EndEdit();
                ShowRows();
                // The row at the top stays there: Mono scrolls a current row below the rows shown
                // up to the last row shown.
                if (first != null && column >= 0)
                    grid.CurrentCell = grid.Rows[Math.Min(grid.Rows.Count - 1, first.RowIndex + grid.DisplayedRowCount(false) - 1)].Cells[column];
                if (focused != null && column >= 0)
                    grid.CurrentCell = grid.Rows[focused.RowIndex].Cells[column];
            }
            finally
            {
                suppressEvents--;
            }
            grid.Invalidate();
            RaiseFocusedRowChanged();
        }

        /// <summary>
        /// Fills the grid's rows with the shown entries, from its top. The rows of collapsed groups
        /// are left out rather than hidden: Mono's DataGridView scrolls to the current row by row
        /// index and height, counting hidden rows, so that a row reached by Enter scrolled the
        /// rows above out of reach, and it keeps its scroll offset when the rows come to fit.
        /// </summary>
        private void ShowRows()
        {
            GridControl grid = Grid;
            shownEntries.Clear();
            foreach (RowEntry entry in entries)
            {
                entry.RowIndex = IsShown(entry) ? shownEntries.Count : -1;
                if (entry.RowIndex >= 0)
                    shownEntries.Add(entry);
            }
            grid.Rows.Clear();
            grid.ScrollToTop();
            grid.RowCount = shownEntries.Count;
            foreach (RowEntry entry in shownEntries.Where(e => e.IsGroup))
                grid.Rows[entry.RowIndex].ReadOnly = true;
        }

        #endregion

        #region Binding and columns

        /// <inheritdoc/>
        internal protected override void Activate()
        {
            if (!IsInitializing)
                Bind();
        }

        /// <summary>
        /// Fills the grid from its data source: sorted by <see cref="SortInfo"/>, grouped by the
        /// first GroupCount sort columns, in the visible columns; the focused row stays focused.
        /// </summary>
        internal void Bind()
        {
            rebindQueued = false;
            GridControl grid = Grid;
            if (grid == null || IsInitializing)
                return;
            RowEntry focused = FocusedEntry;
            object focusedItem = focused?.Item;
            string focusedPath = focused != null && focused.IsGroup ? focused.Path : null;
            suppressEvents++;
            try
            {
                if (grid.IsCurrentCellInEditMode)
                    grid.CancelEdit();
                WatchSource(grid.DataSource);
                if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
                    PopulateColumns(grid.DataSource);
                BuildGridColumns();
                BuildEntries();
                ShowRows();
                ApplyAppearance();
                RowEntry restore = focusedPath != null ? entries.FirstOrDefault(e => e.Path == focusedPath) : FindDataEntry(focusedItem);
                restore = restore ?? entries.FirstOrDefault(IsShown);
                if (restore != null && IsShown(restore) && FirstVisibleColumnIndex(grid) >= 0)
                    grid.CurrentCell = grid.Rows[restore.RowIndex].Cells[FirstVisibleColumnIndex(grid)];
            }
            finally
            {
                suppressEvents--;
            }
            grid.Invalidate();
            RaiseFocusedRowChanged();
        }

        /// <summary>
        /// Sorts the view again after <see cref="SortInfo"/> changed.
        /// </summary>
        internal void ApplySort()
        {
            Bind();
        }

        /// <summary>
        /// Shows a column's changed settings.
        /// </summary>
        internal void ColumnChanged(GridColumn column)
        {
            GridControl grid = Grid;
            if (grid == null || IsInitializing)
                return;
            suppressEvents++;
            try
            {
                int row = grid.CurrentCell?.RowIndex ?? -1;
                BuildGridColumns();
                int columnIndex = FirstVisibleColumnIndex(grid);
                if (row >= 0 && row < grid.Rows.Count && columnIndex >= 0 && grid.Rows[row].Visible)
                    grid.CurrentCell = grid.Rows[row].Cells[columnIndex];
            }
            finally
            {
                suppressEvents--;
            }
        }

        private void WatchSource(object source)
        {
            if (source is DataTable table)
                source = table.DefaultView;
            IList list = source == null ? null : ListBindingHelper.GetList(source) as IList;
            if (!ReferenceEquals(list, sourceList))
                unboundValues.Clear();
            sourceList = list;
            IBindingList binding = list as IBindingList;
            if (ReferenceEquals(binding, watchedList))
                return;
            if (watchedList != null)
                watchedList.ListChanged -= OnSourceListChanged;
            watchedList = binding;
            if (watchedList != null)
                watchedList.ListChanged += OnSourceListChanged;
        }

        private void OnSourceListChanged(object sender, ListChangedEventArgs e)
        {
            GridControl grid = Grid;
            if (grid == null)
                return;
            if (e.ListChangedType == ListChangedType.ItemChanged || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
            {
                grid.Invalidate();
                return;
            }
            QueueRebind();
        }

        /// <summary>
        /// Fills the grid again once the current event is over (at once if it has no window yet).
        /// </summary>
        private void QueueRebind()
        {
            GridControl grid = Grid;
            if (grid == null || rebindQueued)
                return;
            rebindQueued = true;
            if (grid.IsHandleCreated)
                grid.BeginInvoke(new Action(Bind));
            else
                Bind();
        }

        private void PopulateColumns(object source)
        {
            if (source == null)
                return;
            int index = 0;
            foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(source))
            {
                if (property.PropertyType == typeof(object) || typeof(IList).IsAssignableFrom(property.PropertyType))
                    continue;
                Columns.Add(new GridColumn { Caption = property.DisplayName, FieldName = property.Name, Name = "col" + property.Name, VisibleIndex = index++ });
            }
        }

        private void BuildGridColumns()
        {
            GridControl grid = Grid;
            grid.Columns.Clear();
            PropertyDescriptorCollection properties = grid.DataSource == null ? null : ListBindingHelper.GetListItemProperties(grid.DataSource);
            bool editable = OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
            bool autoWidth = OptionsView.ColumnAutoWidth;
            foreach (GridColumn column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList())
            {
                PropertyDescriptor property = properties?.Find(column.FieldName, true);
                Type type = property == null ? null : Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                bool isBool = column.UnboundType == UnboundColumnType.Boolean || type == typeof(bool);
                DataGridViewColumn gridColumn = isBool ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn { CellTemplate = new GridControl.EditorTextCell() };
                gridColumn.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
                gridColumn.HeaderText = column.Caption;
                gridColumn.ValueType = type ?? typeof(object);
                gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
                gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.MaxWidth > 0 ? Math.Min(column.Width, column.MaxWidth) : column.Width);
                gridColumn.ReadOnly = column.ReadOnly || !editable || (property != null && property.IsReadOnly);
                gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                gridColumn.ToolTipText = column.ToolTip;
                gridColumn.Tag = column;
                if (column.DisplayFormat.FormatType != FormatType.None)
                    gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                column.AppearanceCell.ApplyTo(gridColumn.DefaultCellStyle);
                if (autoWidth && !column.OptionsColumn.FixedWidth)
                {
                    gridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gridColumn.FillWeight = Math.Max(1, column.Width);
                }
                GridColumnSortInfo sort = SortInfo.Find(s => s.Column == column);
                if (sort != null)
                    gridColumn.HeaderCell.SortGlyphDirection = sort.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending;
                grid.Columns.Add(gridColumn);
            }
        }

        private void ApplyAppearance()
        {
            GridControl grid = Grid;
            AppearanceObject focused = Appearance.FocusedRow.Options.UseBackColor ? Appearance.FocusedRow : Appearance.SelectedRow;
            if (focused.Options.UseBackColor)
                grid.DefaultCellStyle.SelectionBackColor = focused.BackColor;
            if (focused.Options.UseForeColor)
                grid.DefaultCellStyle.SelectionForeColor = focused.ForeColor;
            if (OptionsView.EnableAppearanceEvenRow)
                grid.AlternatingRowsDefaultCellStyle.BackColor = Appearance.EvenRow.Options.UseBackColor ? Appearance.EvenRow.BackColor : Color.FromArgb(242, 246, 252);
        }

        /// <summary>
        /// Builds the shown rows: the data sorted by SortInfo, with a group row before each run of
        /// equal values of a group column.
        /// </summary>
        private void BuildEntries()
        {
            entries.Clear();
            byHandle.Clear();
            if (sourceList == null)
                return;
            List<GridColumnSortInfo> sorts = SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).ToList();
            List<GridColumn> groupColumns = sorts.Take(Math.Max(0, GroupCount)).Select(s => s.Column).ToList();
            IEnumerable<object> items = sourceList.Cast<object>();
            IOrderedEnumerable<object> ordered = null;
            foreach (GridColumnSortInfo sort in sorts)
            {
                GridColumn column = sort.Column;
                Func<object, object> key = item => GetItemValue(item, column);
                bool descending = sort.SortOrder == ColumnSortOrder.Descending;
                if (ordered == null)
                    ordered = descending ? items.OrderByDescending(key, ValueComparer.Instance) : items.OrderBy(key, ValueComparer.Instance);
                else
                    ordered = descending ? ordered.ThenByDescending(key, ValueComparer.Instance) : ordered.ThenBy(key, ValueComparer.Instance);
            }
            RowEntry[] open = new RowEntry[groupColumns.Count];
            int groupHandle = -1;
            int dataHandle = 0;
            foreach (object item in ordered ?? items)
            {
                for (int level = 0; level < groupColumns.Count; level++)
                {
                    object value = GetItemValue(item, groupColumns[level]);
                    if (open[level] != null && ValueComparer.Instance.Compare(open[level].GroupValue, value) == 0)
                        continue;
                    RowEntry parent = level > 0 ? open[level - 1] : null;
                    RowEntry group = new RowEntry
                    {
                        Handle = groupHandle--,
                        IsGroup = true,
                        Level = level,
                        Parent = parent,
                        GroupColumn = groupColumns[level],
                        GroupValue = value,
                        GroupText = GroupRowText(groupColumns[level], value),
                        Path = (parent?.Path ?? "") + "\u0001" + Convert.ToString(value)
                    };
                    bool expanded;
                    group.Expanded = expandedGroups.TryGetValue(group.Path, out expanded) && expanded;
                    Add(group);
                    open[level] = group;
                    for (int deeper = level + 1; deeper < open.Length; deeper++)
                        open[deeper] = null;
                }
                Add(new RowEntry { Handle = dataHandle++, Item = item, Level = groupColumns.Count, Parent = groupColumns.Count > 0 ? open[groupColumns.Count - 1] : null });
            }
        }

        private void Add(RowEntry entry)
        {
            entries.Add(entry);
            byHandle[entry.Handle] = entry;
        }

        private string GroupRowText(GridColumn column, object value)
        {
            FormatInfo format = column.GroupFormat.FormatType != FormatType.None ? column.GroupFormat : column.DisplayFormat;
            string text = format.GetDisplayText(value);
            string pattern = (GroupFormat ?? "").Replace("[#image]", "");
            try
            {
                return string.Format(pattern, column.Caption, text, "").Trim();
            }
            catch (FormatException)
            {
                return text;
            }
        }

        private sealed class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object x, object y)
            {
                if (x == null || x == DBNull.Value)
                    return y == null || y == DBNull.Value ? 0 : -1;
                if (y == null || y == DBNull.Value)
                    return 1;
                if (x.GetType() == y.GetType() && x is IComparable comparable)
                    return comparable.CompareTo(y);
                return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// The value of <paramref name="column"/>'s field in the data object <paramref name="item"/>
        /// (a value stored in the view for fields the object lacks).
        /// </summary>
        private object GetItemValue(object item, GridColumn column)
        {
            PropertyDescriptor property = FindProperty(item, column.FieldName);
            if (property != null)
                return property.GetValue(item);
            object value;
            return unboundValues.TryGetValue(Tuple.Create(item, column), out value) ? value : null;
        }

        /// <summary>
        /// Stores <paramref name="value"/> in <paramref name="column"/>'s field of
        /// <paramref name="item"/>; false when the value does not fit the field.
        /// </summary>
        private bool SetItemValue(object item, GridColumn column, object value)
        {
            PropertyDescriptor property = FindProperty(item, column.FieldName);
            if (property == null)
            {
                unboundValues[Tuple.Create(item, column)] = value;
                return true;
            }
            if (property.IsReadOnly)
                return false;
            try
            {
                property.SetValue(item, ConvertValue(value, property.PropertyType));
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                return false;
            }
            (item as IEditableObject)?.EndEdit();
            return true;
        }

        private static int FirstVisibleColumnIndex(GridControl grid)
        {
            // Mono's GetFirstColumn finds none: the first visible column in display order.
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            return column?.Index ?? -1;
        }

        private DataGridViewColumn FindGridColumn(GridColumn column)
        {
            GridControl grid = Grid;
            if (grid == null || column == null)
                return null;
            foreach (DataGridViewColumn gridColumn in grid.Columns)
            {
                if (gridColumn.Tag == column)
                    return gridColumn;
            }
            return null;
        }

        private static PropertyDescriptor FindProperty(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return null;
            return TypeDescriptor.GetProperties(row).Find(fieldName, true);
        }

        private static object ConvertValue(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value == DBNull.Value || (value is string empty && empty.Length == 0 && target != typeof(string) && target != typeof(object)))
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target.IsInstanceOfType(value))
                return value;
            if (target.IsEnum)
                return value is string s ? Enum.Parse(target, s) : Enum.ToObject(target, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return Convert.ChangeType(value, target);
            return value;
        }

        #endregion
    }
}
