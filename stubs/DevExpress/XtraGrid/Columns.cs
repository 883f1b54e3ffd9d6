// Stand-in for DevExpress.XtraGrid.Columns (DevExpress WinForms grid): a grid view's columns,
// their options and sort settings. The GridView stand-in shows each visible column as a
// DataGridView column.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// What the user may do with a column.
    /// </summary>
    public class OptionsColumn
    {
        internal GridColumn Owner;
        private bool allowEdit = true;
        private bool readOnly;

        /// <summary>Whether the column's cells can be edited.</summary>
        public bool AllowEdit
        {
            get { return allowEdit; }
            set { if (allowEdit != value) { allowEdit = value; Owner?.Changed(); } }
        }

        /// <summary>Whether the column's cells are read-only.</summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { if (readOnly != value) { readOnly = value; Owner?.Changed(); } }
        }

        /// <summary>Whether the user may hide the column.</summary>
        public bool AllowShowHide { get; set; } = true;

        /// <summary>Whether the user may group by the column.</summary>
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;

        /// <summary>Whether the user may sort by the column.</summary>
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;

        /// <summary>Whether the column keeps its width when the grid resizes.</summary>
        public bool FixedWidth { get; set; }
    }

    /// <summary>
    /// Filtering options of a column.
    /// </summary>
    public class OptionsColumnFilter
    {
        /// <summary>Whether the user may filter by the column.</summary>
        public bool AllowFilter { get; set; } = true;

        /// <summary>Whether the column has an auto-filter cell.</summary>
        public bool AllowAutoFilter { get; set; } = true;
    }

    /// <summary>
    /// A column of a grid view: which field it shows, how and where.
    /// </summary>
    public class GridColumn : Component
    {
        private string caption = "";
        private string fieldName = "";
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private int minWidth = 20;
        private int maxWidth;

        /// <summary>
        /// A hidden column with no field.
        /// </summary>
        public GridColumn()
        {
            OptionsColumn = new OptionsColumn { Owner = this };
        }

        /// <summary>The view the column belongs to.</summary>
        public GridView View { get; internal set; }

        /// <summary>Name of the column.</summary>
        public string Name { get; set; } = "";

        /// <summary>Header text.</summary>
        public string Caption
        {
            get { return caption; }
            set { if (caption != (value ?? "")) { caption = value ?? ""; Changed(); } }
        }

        /// <summary>Name of the data field shown.</summary>
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? ""; Changed(); }
        }

        /// <summary>Whether the column shows. Showing a column with no place puts it last.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                if (value && visibleIndex < 0)
                    visibleIndex = int.MaxValue;
                else if (!value)
                    visibleIndex = -1;
                Changed();
            }
        }

        /// <summary>Position among the shown columns, or -1 when hidden.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                Changed();
            }
        }

        /// <summary>Width in pixels.</summary>
        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        /// <summary>Least width in pixels.</summary>
        public int MinWidth
        {
            get { return minWidth; }
            set { minWidth = value; Changed(); }
        }

        /// <summary>Greatest width in pixels, 0 for no limit.</summary>
        public int MaxWidth
        {
            get { return maxWidth; }
            set { maxWidth = value; Changed(); }
        }

        /// <summary>Header tool tip.</summary>
        public string ToolTip { get; set; } = "";

        /// <summary>Type of the values when they are not read from the data source.</summary>
        public UnboundColumnType UnboundType { get; set; }

        /// <summary>Format of the values shown.</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        /// <summary>Format of the group rows of this column.</summary>
        public FormatInfo GroupFormat { get; } = new FormatInfo();

        /// <summary>What the user may do with the column.</summary>
        public OptionsColumn OptionsColumn { get; }

        /// <summary>Filtering options.</summary>
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        /// <summary>Appearance of the column's cells.</summary>
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        /// <summary>Whether the cells can't be edited (read-only or editing not allowed).</summary>
        public bool ReadOnly
        {
            get { return OptionsColumn.ReadOnly || !OptionsColumn.AllowEdit; }
        }

        /// <summary>
        /// Position of the column among the view's sort columns that do not group, or -1 when it
        /// does not sort. Setting it moves the column in the order (ascending) or takes it out.
        /// </summary>
        public int SortIndex
        {
            get
            {
                if (View == null)
                    return -1;
                int index = View.SortInfo.FindIndex(s => s.Column == this);
                return index < 0 ? -1 : index - Math.Min(View.GroupCount, index);
            }
            set
            {
                if (View == null)
                    return;
                GridColumnSortInfo current = View.SortInfo.Find(s => s.Column == this);
                ColumnSortOrder order = current != null && current.SortOrder != ColumnSortOrder.None ? current.SortOrder : ColumnSortOrder.Ascending;
                View.SortInfo.RemoveAll(s => s.Column == this);
                if (value >= 0)
                {
                    int groups = Math.Min(Math.Max(0, View.GroupCount), View.SortInfo.Count);
                    View.SortInfo.Insert(Math.Min(groups + value, View.SortInfo.Count), new GridColumnSortInfo(this, order));
                }
                View.ApplySort();
            }
        }

        /// <summary>
        /// Tells the view that the column's settings changed.
        /// </summary>
        internal void Changed()
        {
            View?.ColumnChanged(this);
        }
    }

    /// <summary>
    /// The columns of a grid view.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        /// <summary>
        /// The columns of <paramref name="view"/>.
        /// </summary>
        public GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        /// <summary>The column showing the field <paramref name="fieldName"/>, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get
            {
                foreach (GridColumn column in this)
                {
                    if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                        return column;
                }
                return null;
            }
        }

        /// <summary>
        /// Adds <paramref name="columns"/>.
        /// </summary>
        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
                Add(column);
        }

        /// <inheritdoc/>
        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view?.ColumnChanged(item);
        }

        /// <inheritdoc/>
        protected override void RemoveItem(int index)
        {
            GridColumn item = this[index];
            base.RemoveItem(index);
            item.View = null;
            view?.ColumnChanged(item);
        }
    }

    /// <summary>
    /// A column and the direction the view sorts it in.
    /// </summary>
    public class GridColumnSortInfo
    {
        /// <summary>
        /// Sorting by <paramref name="column"/> in <paramref name="sortOrder"/>.
        /// </summary>
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        /// <summary>The column.</summary>
        public GridColumn Column { get; }

        /// <summary>The direction.</summary>
        public ColumnSortOrder SortOrder { get; }
    }

    /// <summary>
    /// The sort order of a view, first column first.
    /// </summary>
    public class GridColumnSortInfoCollection : System.Collections.Generic.List<GridColumnSortInfo>
    {
        private readonly GridView view;

        /// <summary>
        /// The sort order of <paramref name="view"/>.
        /// </summary>
        public GridColumnSortInfoCollection(GridView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Appends <paramref name="sortInfos"/> to the order and sorts the view.
        /// </summary>
        public void AddRange(GridColumnSortInfo[] sortInfos)
        {
            base.AddRange(sortInfos);
            view?.ApplySort();
        }

        /// <summary>
        /// Replaces the order with <paramref name="sortInfos"/> and sorts the view.
        /// </summary>
        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos)
        {
            Clear();
            AddRange(sortInfos);
        }
    }
}
