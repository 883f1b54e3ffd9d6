// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress WinForms grid): the tabular
// view of a GridControl. It shows its visible columns as the DataGridView's columns, binds the
// (sorted) data source, maps row handles to DataGridView rows, edits cells through the
// repository items, and raises its events from the DataGridView's. Grouping is shown flat: the
// rows are sorted by the group columns, which show as ordinary columns.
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
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	/// <summary>
	/// A view showing the data as rows and columns.
	/// </summary>
	public class GridView : BaseView
	{
		private const int ButtonWidth = 18;
		private int lastFocusedRowHandle = GridControl.InvalidRowHandle;
		private int suppressEvents;
		private bool clickedCurrentCell;
		private bool editing;
		private object editStartValue;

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

		/// <summary>The sort order, first column first.</summary>
		public GridColumnSortInfoCollection SortInfo { get; }

		/// <summary>Number of leading sort columns the rows are grouped by (shown flat).</summary>
		public int GroupCount { get; set; }

		/// <summary>Format of group row text.</summary>
		public string GroupFormat { get; set; } = "";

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

		/// <summary>Raised when another row gets the focus.</summary>
		public event FocusedRowChangedEventHandler FocusedRowChanged;

		/// <summary>Raised when the user clicks a data cell.</summary>
		public event RowCellClickEventHandler RowCellClick;

		/// <summary>Raised for each cell shown, to style it.</summary>
		public event RowCellStyleEventHandler RowCellStyle;

		/// <summary>Raised before a cell is drawn.</summary>
		public event RowCellCustomDrawEventHandler CustomDrawCell;

		/// <summary>Raised before a group row is drawn (never, as rows are shown flat).</summary>
		public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;

		/// <summary>Raised for each cell to choose its editor.</summary>
		public event CustomRowCellEditEventHandler CustomRowCellEdit;

		/// <summary>Raised before a context menu shows.</summary>
		public event PopupMenuShowingEventHandler PopupMenuShowing;

		/// <summary>Raised when the user chooses an item of a built-in menu.</summary>
		public event GridMenuItemClickEventHandler GridMenuItemClick;

		/// <summary>Raised before a cell editor opens; a handler may cancel it.</summary>
		public event CancelEventHandler ShowingEditor;

		/// <summary>Raised when a cell's value changed.</summary>
		public event CellValueChangedEventHandler CellValueChanged;

		/// <summary>Raised on a double click in the view (with DXMouseEventArgs).</summary>
		public event EventHandler DoubleClick;

		/// <summary>Raised when a key is released in the view.</summary>
		public event KeyEventHandler KeyUp;

		private GridControl Grid
		{
			get { return IsActive ? GridControl : null; }
		}

		/// <summary>Number of rows shown.</summary>
		public int RowCount
		{
			get { return Grid?.Rows.Count ?? 0; }
		}

		/// <summary>Handle of the focused row, or GridControl.InvalidRowHandle.</summary>
		public int FocusedRowHandle
		{
			get
			{
				GridControl grid = Grid;
				return grid?.CurrentCell != null ? grid.CurrentCell.RowIndex : GridControl.InvalidRowHandle;
			}
			set
			{
				GridControl grid = Grid;
				if (grid == null || value < 0 || value >= grid.Rows.Count)
					return;
				int column = grid.CurrentCell?.ColumnIndex ?? FirstVisibleColumnIndex(grid);
				if (column >= 0)
					grid.CurrentCell = grid.Rows[value].Cells[column];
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
			GridControl grid = Grid;
			if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
				return null;
			return grid.Rows[rowHandle].DataBoundItem;
		}

		/// <summary>
		/// The value of the field of <paramref name="column"/> in the row <paramref name="rowHandle"/>.
		/// </summary>
		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			if (column == null)
				return null;
			object row = GetRow(rowHandle);
			if (row == null)
				return null;
			PropertyDescriptor property = FindProperty(row, column.FieldName);
			if (property != null)
				return property.GetValue(row);
			DataGridViewColumn gridColumn = FindGridColumn(column);
			return gridColumn != null ? Grid.Rows[rowHandle].Cells[gridColumn.Index].Value : null;
		}

		/// <summary>
		/// The value of the field <paramref name="fieldName"/> in the row <paramref name="rowHandle"/>.
		/// </summary>
		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			GridColumn column = Columns[fieldName] ?? new GridColumn { FieldName = fieldName };
			return GetRowCellValue(rowHandle, column);
		}

		/// <summary>
		/// Stores <paramref name="value"/> in the field of <paramref name="column"/> of the row
		/// <paramref name="rowHandle"/> and raises CellValueChanged.
		/// </summary>
		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			object row = GetRow(rowHandle);
			if (row == null || column == null)
				return;
			PropertyDescriptor property = FindProperty(row, column.FieldName);
			if (property != null && !property.IsReadOnly)
			{
				property.SetValue(row, ConvertValue(value, property.PropertyType));
			}
			else
			{
				DataGridViewColumn gridColumn = FindGridColumn(column);
				if (gridColumn == null)
					return;
				suppressEvents++;
				Grid.Rows[rowHandle].Cells[gridColumn.Index].Value = value;
				suppressEvents--;
			}
			Grid.InvalidateRow(rowHandle);
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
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
			GridControl grid = Grid;
			IList list = grid == null ? null : ListBindingHelper.GetList(grid.DataSource) as IList;
			if (list == null || dataSourceIndex < 0 || dataSourceIndex >= list.Count)
				return GridControl.InvalidRowHandle;
			object item = list[dataSourceIndex];
			object key = item is DataRowView view ? view.Row : item is DataRow ? item : item;
			for (int i = 0; i < grid.Rows.Count; i++)
			{
				object bound = grid.Rows[i].DataBoundItem;
				if (ReferenceEquals(bound, item) || (bound is DataRowView v && ReferenceEquals(v.Row, key)))
					return i;
			}
			return GridControl.InvalidRowHandle;
		}

		/// <summary>Whether <paramref name="rowHandle"/> is a group row (never: rows are shown flat).</summary>
		public bool IsGroupRow(int rowHandle)
		{
			return false;
		}

		/// <summary>Nesting level of a row: data rows sit below the group levels.</summary>
		public int GetRowLevel(int rowHandle)
		{
			return rowHandle >= 0 ? GroupCount : -1;
		}

		/// <summary>The group row holding <paramref name="rowHandle"/> (none: rows are shown flat).</summary>
		public int GetParentRowHandle(int rowHandle)
		{
			return GridControl.InvalidRowHandle;
		}

		/// <summary>Whether a group row is expanded (data rows are not group rows).</summary>
		public bool GetRowExpanded(int rowHandle)
		{
			return false;
		}

		/// <summary>Expands a group row (rows are shown flat, so every row already shows).</summary>
		public void ExpandGroupRow(int rowHandle)
		{
		}

		/// <summary>Collapses a group row (rows are shown flat).</summary>
		public void CollapseGroupRow(int rowHandle)
		{
		}

		/// <summary>Expands every group (rows are shown flat).</summary>
		public void ExpandAllGroups()
		{
		}

		/// <summary>Collapses every group (rows are shown flat).</summary>
		public void CollapseAllGroups()
		{
		}

		/// <summary>
		/// Scrolls the row <paramref name="rowHandle"/> into view.
		/// </summary>
		public void MakeRowVisible(int rowHandle, bool invalidate)
		{
			GridControl grid = Grid;
			if (grid == null || rowHandle < 0 || rowHandle >= grid.Rows.Count)
				return;
			if (!grid.Rows[rowHandle].Displayed)
				grid.FirstDisplayedScrollingRowIndex = rowHandle;
			if (invalidate)
				grid.InvalidateRow(rowHandle);
		}

		/// <summary>
		/// Deletes the row <paramref name="rowHandle"/> from the data source.
		/// </summary>
		public void DeleteRow(int rowHandle)
		{
			object row = GetRow(rowHandle);
			if (row == null)
				return;
			if (row is DataRowView view)
				view.Row.Delete();
			else
				(ListBindingHelper.GetList(Grid.DataSource) as IList)?.Remove(row);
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
		/// Ends the editing of the focused row and stores its values.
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
			switch (hit.Type)
			{
				case DataGridViewHitTestType.Cell:
					info.HitTest = GridHitTest.RowCell;
					info.RowHandle = hit.RowIndex;
					info.Column = column;
					break;
				case DataGridViewHitTestType.RowHeader:
					info.HitTest = GridHitTest.RowIndicator;
					info.RowHandle = hit.RowIndex;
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

		#region Binding and columns

		/// <inheritdoc/>
		internal protected override void Activate()
		{
			if (!IsInitializing)
				Bind();
		}

		/// <summary>
		/// Shows the grid's data source, sorted by <see cref="SortInfo"/>, in the visible columns,
		/// keeping the focused row where it can.
		/// </summary>
		internal void Bind()
		{
			GridControl grid = Grid;
			if (grid == null || IsInitializing)
				return;
			object focused = GetRow(FocusedRowHandle);
			suppressEvents++;
			try
			{
				if (grid.IsCurrentCellInEditMode)
					grid.CancelEdit();
				if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns)
					PopulateColumns(grid.DataSource);
				BuildGridColumns();
				grid.BoundSource = SortedSource(grid.DataSource);
				ApplyAppearance();
				int handle = FindRowHandle(focused);
				if (handle >= 0)
					FocusedRowHandle = handle;
			}
			finally
			{
				suppressEvents--;
			}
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
				BuildGridColumns();
			}
			finally
			{
				suppressEvents--;
			}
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
				bool isBool = column.UnboundType == UnboundColumnType.Boolean || property?.PropertyType == typeof(bool) || property?.PropertyType == typeof(bool?);
				DataGridViewColumn gridColumn = isBool ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
				gridColumn.Name = string.IsNullOrEmpty(column.Name) ? column.FieldName : column.Name;
				gridColumn.HeaderText = column.Caption;
				gridColumn.DataPropertyName = column.FieldName;
				gridColumn.MinimumWidth = Math.Max(2, column.MinWidth);
				gridColumn.Width = Math.Max(gridColumn.MinimumWidth, column.MaxWidth > 0 ? Math.Min(column.Width, column.MaxWidth) : column.Width);
				gridColumn.ReadOnly = column.ReadOnly || !editable;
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

		private object SortedSource(object source)
		{
			if (source == null)
				return null;
			List<GridColumnSortInfo> sorts = SortInfo.Where(s => s.Column != null && s.SortOrder != ColumnSortOrder.None).ToList();
			DataTable table = source as DataTable ?? (source as DataView)?.Table;
			if (table != null)
			{
				DataView view = new DataView(table, (source as DataView)?.RowFilter ?? "", "", DataViewRowState.CurrentRows);
				view.Sort = string.Join(", ", sorts.Where(s => table.Columns.Contains(s.Column.FieldName))
					.Select(s => "[" + s.Column.FieldName + "]" + (s.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")));
				return view;
			}
			IList list = ListBindingHelper.GetList(source) as IList;
			if (list == null || sorts.Count == 0)
			{
				if (list != null && Grid?.BindingContext != null && ReferenceEquals(Grid.BoundSource, source))
					((CurrencyManager)Grid.BindingContext[source]).Refresh();
				return source;
			}
			IEnumerable<object> items = list.Cast<object>();
			IOrderedEnumerable<object> ordered = null;
			foreach (GridColumnSortInfo sort in sorts)
			{
				string field = sort.Column.FieldName;
				Func<object, object> key = item => FindProperty(item, field)?.GetValue(item);
				bool descending = sort.SortOrder == ColumnSortOrder.Descending;
				if (ordered == null)
					ordered = descending ? items.OrderByDescending(key, ValueComparer.Instance) : items.OrderBy(key, ValueComparer.Instance);
				else
					ordered = descending ? ordered.ThenByDescending(key, ValueComparer.Instance) : ordered.ThenBy(key, ValueComparer.Instance);
			}
			Type itemType = ListBindingHelper.GetListItemType(source) ?? typeof(object);
			IList sorted = (IList)Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(itemType));
			foreach (object item in ordered)
				sorted.Add(item);
			return sorted;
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

		private int FindRowHandle(object row)
		{
			GridControl grid = Grid;
			if (row == null || grid == null)
				return GridControl.InvalidRowHandle;
			object key = (row as DataRowView)?.Row ?? row;
			for (int i = 0; i < grid.Rows.Count; i++)
			{
				object bound = grid.Rows[i].DataBoundItem;
				if (ReferenceEquals(bound, row) || ReferenceEquals((bound as DataRowView)?.Row, key))
					return i;
			}
			return GridControl.InvalidRowHandle;
		}

		private static int FirstVisibleColumnIndex(GridControl grid)
		{
			DataGridViewColumn column = grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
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
			if (value == null || value == DBNull.Value)
				return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			Type target = Nullable.GetUnderlyingType(type) ?? type;
			if (target.IsInstanceOfType(value))
				return value;
			if (target.IsEnum)
				return value is string s ? Enum.Parse(target, s) : Enum.ToObject(target, value);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
				return Convert.ChangeType(value, target);
			return value;
		}

		#endregion

		#region Events from the grid

		private void RaiseFocusedRowChanged()
		{
			int handle = FocusedRowHandle;
			if (handle == lastFocusedRowHandle)
				return;
			int previous = lastFocusedRowHandle;
			lastFocusedRowHandle = handle;
			FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
		}

		internal void OnGridCurrentCellChanged()
		{
			if (suppressEvents == 0)
				RaiseFocusedRowChanged();
		}

		internal void OnGridDoubleClick(DXMouseEventArgs e)
		{
			DoubleClick?.Invoke(this, e);
		}

		internal void OnGridKeyUp(KeyEventArgs e)
		{
			KeyUp?.Invoke(this, e);
		}

		private GridColumn ColumnAt(int columnIndex)
		{
			return columnIndex >= 0 && columnIndex < Grid.Columns.Count ? Grid.Columns[columnIndex].Tag as GridColumn : null;
		}

		internal void OnGridCellMouseClick(DataGridViewCellMouseEventArgs e)
		{
			GridControl grid = Grid;
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				GridColumn column = ColumnAt(e.ColumnIndex);
				MouseEventArgs mouse = new MouseEventArgs(e.Button, 1, e.X + grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X, e.Y + grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y, 0);
				RowCellClick?.Invoke(this, new RowCellClickEventArgs(mouse, e.RowIndex, column, GetRowCellValue(e.RowIndex, column)));
				if (e.Button == MouseButtons.Left && !ClickEditorButton(e, column) && clickedCurrentCell && !grid.IsCurrentCellInEditMode && !grid.Columns[e.ColumnIndex].ReadOnly)
					grid.BeginEdit(true);
			}
		}

		internal void OnGridMouseDown(MouseEventArgs e)
		{
			DataGridView.HitTestInfo hit = Grid.HitTest(e.X, e.Y);
			DataGridViewCell current = Grid.CurrentCell;
			clickedCurrentCell = current != null && current.RowIndex == hit.RowIndex && current.ColumnIndex == hit.ColumnIndex;
		}

		internal void OnGridCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			GridColumn column = ColumnAt(e.ColumnIndex);
			Rectangle bounds = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
			MouseEventArgs mouse = new MouseEventArgs(e.Button, 2, bounds.X + e.X, bounds.Y + e.Y, 0);
			RowCellClick?.Invoke(this, new RowCellClickEventArgs(mouse, e.RowIndex, column, GetRowCellValue(e.RowIndex, column)));
		}

		internal void OnGridMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				ShowMenu(e.Location);
		}

		internal void OnGridColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
		{
			GridColumn column = ColumnAt(e.ColumnIndex);
			if (e.Button != MouseButtons.Left || column == null || column.OptionsColumn.AllowSort == DefaultBoolean.False)
				return;
			GridColumnSortInfo current = SortInfo.Find(s => s.Column == column);
			ColumnSortOrder order = current != null && current.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			SortBy(column, order);
		}

		private void SortBy(GridColumn column, ColumnSortOrder order)
		{
			List<GridColumnSortInfo> groups = SortInfo.Take(GroupCount).Where(s => s.Column != column).ToList();
			SortInfo.Clear();
			SortInfo.AddRange(groups);
			if (order != ColumnSortOrder.None)
				SortInfo.Add(new GridColumnSortInfo(column, order));
			ApplySort();
		}

		private void ShowMenu(Point point)
		{
			GridHitInfo hit = CalcHitInfo(point);
			GridMenuType type;
			GridViewMenu menu = new GridViewMenu(this);
			if (hit.HitTest == GridHitTest.Column)
			{
				if (!OptionsMenu.EnableColumnMenu || hit.Column == null)
					return;
				type = GridMenuType.Column;
				AddColumnMenuItems(menu, hit.Column);
			}
			else if (hit.InRow)
			{
				type = GridMenuType.Row;
				FocusedRowHandle = hit.RowHandle;
			}
			else
			{
				type = GridMenuType.User;
				menu = null;
			}
			PopupMenuShowingEventArgs e = new PopupMenuShowingEventArgs(type, menu, hit, point);
			PopupMenuShowing?.Invoke(this, e);
			if (e.Allow && e.Menu != null)
				e.Menu.ShowPopup(Grid, point);
		}

		private void AddColumnMenuItems(GridViewMenu menu, GridColumn column)
		{
			bool sortable = column.OptionsColumn.AllowSort != DefaultBoolean.False;
			AddColumnMenuItem(menu, column, "Sort Ascending", sortable, () => SortBy(column, ColumnSortOrder.Ascending));
			AddColumnMenuItem(menu, column, "Sort Descending", sortable, () => SortBy(column, ColumnSortOrder.Descending));
			AddColumnMenuItem(menu, column, "Clear Sorting", sortable, () => SortBy(column, ColumnSortOrder.None));
			AddColumnMenuItem(menu, column, "Hide This Column", column.OptionsColumn.AllowShowHide, () => column.Visible = false);
			AddColumnMenuItem(menu, column, "Best Fit", true, () =>
			{
				DataGridViewColumn gridColumn = FindGridColumn(column);
				if (gridColumn != null)
					Grid.AutoResizeColumn(gridColumn.Index, DataGridViewAutoSizeColumnMode.DisplayedCells);
			});
			AddColumnMenuItem(menu, column, "Best Fit (all columns)", true, BestFitColumns);
		}

		private void AddColumnMenuItem(GridViewMenu menu, GridColumn column, string caption, bool enabled, Action action)
		{
			DXMenuItem item = new DXMenuItem(caption) { Enabled = enabled };
			item.Click += (s, e) =>
			{
				GridMenuItemClickEventArgs args = new GridMenuItemClickEventArgs(GridMenuType.Column, column, item);
				GridMenuItemClick?.Invoke(this, args);
				if (!args.Handled)
					action();
			};
			menu.Items.Add(item);
		}

		#endregion

		#region Styling and drawing

		/// <summary>
		/// The editor of the cell of <paramref name="rowHandle"/> and <paramref name="column"/>, as
		/// CustomRowCellEdit chooses it.
		/// </summary>
		private RepositoryItem GetCellEditor(int rowHandle, GridColumn column)
		{
			if (CustomRowCellEdit == null || column == null || rowHandle < 0)
				return null;
			CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, null);
			CustomRowCellEdit(this, e);
			return e.RepositoryItem;
		}

		internal void OnGridCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			GridColumn column = ColumnAt(e.ColumnIndex);
			RepositoryItem editor = GetCellEditor(e.RowIndex, column);
			DataGridViewCell cell = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			if (editor != null && !(editor is RepositoryItemCheckEdit) && cell is DataGridViewTextBoxCell)
			{
				e.Value = editor.GetDisplayText(e.Value);
				e.FormattingApplied = true;
			}
			if (RowCellStyle != null)
			{
				AppearanceObject appearance = new AppearanceObject();
				RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
				if (appearance.Options.UseBackColor && appearance.BackColor.A == 255)
				{
					e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = appearance.BackColor;
					e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
				}
				if (appearance.Options.UseForeColor && appearance.ForeColor.A == 255)
					e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = appearance.ForeColor;
				if (appearance.Options.UseFont)
					e.CellStyle.Font = appearance.Font;
			}
		}

		internal void OnGridCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			GridColumn column = ColumnAt(e.ColumnIndex);
			RepositoryItemButtonEdit buttons = GetCellEditor(e.RowIndex, column) as RepositoryItemButtonEdit;
			bool drawButtons = buttons != null && IsButtonEditor(buttons) && Grid.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewTextBoxCell;
			if (CustomDrawCell == null && !drawButtons)
				return;
			bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
			if (CustomDrawCell != null)
			{
				GridCellInfo info = new GridCellInfo { Bounds = e.CellBounds, RowHandle = e.RowIndex, Column = column };
				info.Appearance.BackColor = selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
				info.Appearance.ForeColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
				info.Appearance.Font = e.CellStyle.Font;
				string text = Convert.ToString(e.FormattedValue);
				RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(e.Graphics, info, e.Value, text);
				CustomDrawCell(this, args);
				if (args.Handled)
				{
					e.Handled = true;
					return;
				}
				e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = info.Appearance.BackColor;
				e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = info.Appearance.ForeColor;
				e.CellStyle.Font = info.Appearance.Font;
				if (args.DisplayText != text)
				{
					e.PaintBackground(e.ClipBounds, selected);
					TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor,
						TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
					e.Handled = true;
					return;
				}
			}
			e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
			if (drawButtons)
			{
				int right = e.CellBounds.Right - 1;
				foreach (EditorButton button in buttons.Buttons.Where(b => b.Visible).Reverse())
				{
					Rectangle rect = new Rectangle(right - ButtonWidth, e.CellBounds.Top + 1, ButtonWidth, e.CellBounds.Height - 3);
					ButtonRenderer.DrawButton(e.Graphics, rect, ButtonText(button), e.CellStyle.Font, false, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
					right -= ButtonWidth;
				}
			}
			e.Handled = true;
		}

		private static string ButtonText(EditorButton button)
		{
			if (!string.IsNullOrEmpty(button.Caption))
				return button.Caption;
			switch (button.Kind)
			{
				case ButtonPredefines.Combo:
				case ButtonPredefines.DropDown:
				case ButtonPredefines.Down:
					return "\u25BE";
				case ButtonPredefines.Close:
				case ButtonPredefines.Delete:
					return "\u00D7";
				case ButtonPredefines.Right:
					return "\u25B8";
				case ButtonPredefines.Glyph:
					return "\u25A1";
				default:
					return "\u2026";
			}
		}

		/// <summary>
		/// Whether the editor's buttons are pressed as buttons (text, sound path, picture and link
		/// editors) rather than opening a list or a popup.
		/// </summary>
		private static bool IsButtonEditor(RepositoryItemButtonEdit editor)
		{
			return editor.GetType() == typeof(RepositoryItemButtonEdit) || editor is RepositoryItemHyperLinkEdit;
		}

		/// <summary>
		/// Presses the editor button under a click in a cell, or opens a link on Ctrl+click;
		/// returns true when it pressed a button.
		/// </summary>
		private bool ClickEditorButton(DataGridViewCellMouseEventArgs e, GridColumn column)
		{
			RepositoryItem editor = GetCellEditor(e.RowIndex, column);
			Rectangle bounds = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
			if (editor is RepositoryItemButtonEdit buttons && IsButtonEditor(buttons))
			{
				List<EditorButton> visible = buttons.Buttons.Where(b => b.Visible).ToList();
				int fromRight = bounds.Width - e.X;
				int index = visible.Count - 1 - fromRight / ButtonWidth;
				if (fromRight < visible.Count * ButtonWidth && index >= 0)
				{
					if (Grid.IsCurrentCellInEditMode)
						Grid.EndEdit();
					buttons.PerformClick(Grid, visible[index]);
					Grid.InvalidateRow(e.RowIndex);
					return true;
				}
				if (editor is RepositoryItemHyperLinkEdit link && e.Clicks == 1 && (Control.ModifierKeys & Keys.Control) != 0)
					link.RaiseOpenLink(Grid, GetRowCellValue(e.RowIndex, column));
			}
			return false;
		}

		#endregion

		#region Editing

		internal void OnGridCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			GridControl grid = Grid;
			DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			CancelEventArgs showing = new CancelEventArgs();
			ShowingEditor?.Invoke(this, showing);
			if (showing.Cancel)
			{
				e.Cancel = true;
				return;
			}
			GridColumn column = ColumnAt(e.ColumnIndex);
			RepositoryItem editor = GetCellEditor(e.RowIndex, column);
			if (editor != null)
			{
				e.Cancel = true;
				if (!editor.ReadOnly)
					grid.BeginInvoke(new Action(() => EditInPopup(e.RowIndex, column, editor, cell)));
				if (!(editor is RepositoryItemCheckEdit && cell is DataGridViewCheckBoxCell) && !IsTextEditor(editor))
					return;
				e.Cancel = editor.ReadOnly;
			}
			editing = !e.Cancel;
			editStartValue = cell.Value;
		}

		/// <summary>
		/// Whether the editor types text in the cell itself.
		/// </summary>
		private static bool IsTextEditor(RepositoryItem editor)
		{
			return editor.GetType() == typeof(RepositoryItemTextEdit) || editor is RepositoryItemSpinEdit || editor is RepositoryItemTimeEdit
				|| editor is RepositoryItemMemoEdit || editor is RepositoryItemDateEdit || editor is RepositoryItemHyperLinkEdit
				|| (editor.GetType() == typeof(RepositoryItemButtonEdit) && ((RepositoryItemButtonEdit)editor).TextEditStyle == TextEditStyles.Standard);
		}

		/// <summary>
		/// Edits a cell whose editor is not typed in: a list, check box or popup editor.
		/// </summary>
		private void EditInPopup(int row, GridColumn column, RepositoryItem editor, DataGridViewCell cell)
		{
			if (Grid == null || row >= Grid.Rows.Count)
				return;
			switch (editor)
			{
				case RepositoryItemPopupContainerEdit popup:
					if (popup.PopupControl != null && popup.RaiseQueryPopUp(Grid))
						ShowPopupContainer(row, column, popup);
					return;
				case RepositoryItemCheckedComboBoxEdit checkedCombo:
					if (checkedCombo.RaiseQueryPopUp(Grid))
						ShowCheckedList(row, column, checkedCombo);
					return;
				case RepositoryItemCheckEdit _:
					if (!(cell is DataGridViewCheckBoxCell))
					{
						object current = GetRowCellValue(row, column);
						bool value = current is bool b ? b : string.Equals(Convert.ToString(current), "true", StringComparison.OrdinalIgnoreCase);
						SetRowCellValue(row, column, !value);
						editor.RaiseEditValueChanged(Grid);
					}
					return;
			}
			IList items = ListItems(editor);
			if (items != null && (!(editor is RepositoryItemPopupBase popupBase) || popupBase.RaiseQueryPopUp(Grid)))
				ShowChoiceList(row, column, editor, items);
		}

		private void ShowChoiceList(int row, GridColumn column, RepositoryItem editor, IList items)
		{
			object item = GetRow(row);
			object current = GetRowCellValue(row, column);
			ListBox list = new ListBox { BorderStyle = BorderStyle.None, IntegralHeight = false, DisplayMember = "Text", Font = Grid.Font };
			foreach (object choice in items)
				list.Items.Add(choice);
			list.SelectedIndex = items.Cast<ListChoice>().ToList().FindIndex(c => Equals(c.Value, current) || Convert.ToString(c.Value) == Convert.ToString(current));
			DataGridViewColumn gridColumn = FindGridColumn(column);
			list.Size = new Size(Math.Max(120, gridColumn?.Width ?? 120), Math.Min(300, Math.Max(1, items.Count) * list.ItemHeight + 6));
			bool chosen = false;
			Action choose = () =>
			{
				chosen = list.SelectedItem != null;
				(list.Parent as ToolStripDropDown ?? list.Parent?.Parent as ToolStripDropDown)?.Close();
			};
			list.Click += (s, e) => choose();
			list.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
					choose();
			};
			ShowDropDown(row, column, list, () =>
			{
				int handle = FindRowHandle(item);
				if (!chosen || handle < 0)
					return;
				object value = ((ListChoice)list.SelectedItem).Value;
				if (!Equals(value, GetRowCellValue(handle, column)))
				{
					SetRowCellValue(handle, column, value);
					editor.RaiseEditValueChanged(Grid);
				}
			});
			list.Focus();
		}

		/// <summary>
		/// The choices of a list editor as (Value, Text) pairs, or null for other editors.
		/// </summary>
		private static IList ListItems(RepositoryItem editor)
		{
			switch (editor)
			{
				case RepositoryItemImageComboBox image:
					return image.Items.Select(i => new ListChoice(i.Value, i.Description)).ToList();
				case RepositoryItemComboBox combo:
					return combo.Items.Select(i => new ListChoice(i, Convert.ToString(i))).ToList();
				case RepositoryItemRadioGroup radio:
					return radio.Items.Select(i => new ListChoice(i.Value, i.Description)).ToList();
				case RepositoryItemLookUpEdit lookUp when lookUp.DataSource != null:
					string display = string.IsNullOrEmpty(lookUp.DisplayMember) ? lookUp.Columns.Select(c => c.FieldName).FirstOrDefault() : lookUp.DisplayMember;
					string value = string.IsNullOrEmpty(lookUp.ValueMember) ? display : lookUp.ValueMember;
					IList rows = ListBindingHelper.GetList(lookUp.DataSource) as IList;
					return rows?.Cast<object>().Select(r => new ListChoice(FindProperty(r, value)?.GetValue(r) ?? r, Convert.ToString(FindProperty(r, display)?.GetValue(r) ?? r))).ToList();
			}
			return null;
		}

		/// <summary>
		/// One choice of a list editor.
		/// </summary>
		public class ListChoice
		{
			/// <summary>
			/// The choice of <paramref name="value"/>, shown as <paramref name="text"/>.
			/// </summary>
			public ListChoice(object value, string text)
			{
				Value = value;
				Text = text;
			}

			/// <summary>Value stored.</summary>
			public object Value { get; }

			/// <summary>Text shown.</summary>
			public string Text { get; }
		}

		internal void OnGridCellEndEdit(DataGridViewCellEventArgs e)
		{
			editing = false;
		}

		internal void OnGridCurrentCellDirtyStateChanged()
		{
			GridControl grid = Grid;
			if (!grid.IsCurrentCellDirty || suppressEvents > 0)
				return;
			DataGridViewCell cell = grid.CurrentCell;
			if (cell is DataGridViewComboBoxCell || cell is DataGridViewCheckBoxCell)
				grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			GetCellEditor(cell.RowIndex, ColumnAt(cell.ColumnIndex))?.RaiseEditValueChanged((object)grid.EditingControl ?? grid);
		}

		internal void OnGridCellValueChanged(DataGridViewCellEventArgs e)
		{
			if (suppressEvents > 0 || e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			GridColumn column = ColumnAt(e.ColumnIndex);
			object value = GetRowCellValue(e.RowIndex, column);
			if (editing && Equals(Convert.ToString(value), Convert.ToString(editStartValue)))
				return;
			editStartValue = value;
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, column, value));
		}

		private void ShowDropDown(int row, GridColumn column, Control content, Action closed)
		{
			GridControl grid = Grid;
			DataGridViewColumn gridColumn = FindGridColumn(column);
			Rectangle bounds = gridColumn == null ? grid.GetRowDisplayRectangle(row, false) : grid.GetCellDisplayRectangle(gridColumn.Index, row, false);
			Control parent = content.Parent;
			bool wasVisible = content.Visible;
			content.Visible = true;
			ToolStripControlHost host = new ToolStripControlHost(content) { AutoSize = false, Size = content.Size, Margin = Padding.Empty, Padding = Padding.Empty };
			ToolStripDropDown dropDown = new ToolStripDropDown { Padding = Padding.Empty };
			dropDown.Items.Add(host);
			dropDown.Closed += (s, e) =>
			{
				closed();
				dropDown.Items.Remove(host);
				if (parent != null)
				{
					parent.Controls.Add(content);
					content.Visible = wasVisible;
				}
				grid.Invalidate();
				grid.BeginInvoke(new Action(dropDown.Dispose));
			};
			dropDown.Show(grid, new Point(bounds.Left, bounds.Bottom));
		}

		private void ShowPopupContainer(int row, GridColumn column, RepositoryItemPopupContainerEdit editor)
		{
			object item = GetRow(row);
			ShowDropDown(row, column, editor.PopupControl, () =>
			{
				int handle = FindRowHandle(item);
				if (handle < 0)
					return;
				object value = editor.RaiseQueryResultValue(Grid, GetRowCellValue(handle, column));
				SetRowCellValue(handle, column, value);
				editor.RaiseEditValueChanged(Grid);
			});
		}

		private void ShowCheckedList(int row, GridColumn column, RepositoryItemCheckedComboBoxEdit editor)
		{
			object item = GetRow(row);
			string separator = editor.SeparatorChar.ToString();
			HashSet<string> checkedValues = new HashSet<string>(Convert.ToString(GetRowCellValue(row, column))
				.Split(editor.SeparatorChar).Select(s => s.Trim()).Where(s => s.Length > 0));
			CheckedListBox list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None, IntegralHeight = false, Font = Grid.Font };
			foreach (CheckedListBoxItem choice in editor.Items)
				list.Items.Add(choice, checkedValues.Contains(Convert.ToString(choice.Value)));
			list.ItemCheck += (s, e) =>
			{
				if (!((CheckedListBoxItem)list.Items[e.Index]).Enabled)
					e.NewValue = e.CurrentValue;
			};
			DataGridViewColumn gridColumn = FindGridColumn(column);
			list.Size = new Size(Math.Max(150, gridColumn?.Width ?? 150), Math.Min(300, Math.Max(1, editor.Items.Count) * list.ItemHeight + 6));
			ShowDropDown(row, column, list, () =>
			{
				int handle = FindRowHandle(item);
				if (handle < 0)
					return;
				string value = string.Join(separator + " ", list.CheckedItems.Cast<CheckedListBoxItem>().Select(c => Convert.ToString(c.Value)));
				if (value != Convert.ToString(GetRowCellValue(handle, column)))
				{
					SetRowCellValue(handle, column, value);
					editor.RaiseEditValueChanged(Grid);
				}
			});
		}

		#endregion
	}
}
