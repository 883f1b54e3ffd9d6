// Stand-in for the DevExpress.XtraGrid view-info and event types (DevExpress WinForms grid):
// hit information, cell and group-row information, the event args and handlers of a grid view,
// and the grid view's menus and options.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// The part of a grid view a point is over.
    /// </summary>
    public enum GridHitTest
    {
        None,
        EmptyRow,
        Row,
        RowCell,
        RowIndicator,
        Column,
        ColumnEdge,
        RowEdge,
        VScrollBar,
        HScrollBar
    }

    /// <summary>
    /// What is at a point of a grid view (Row: a group row).
    /// </summary>
    public class GridHitInfo
    {
        /// <summary>The kind of place.</summary>
        public GridHitTest HitTest { get; set; }

        /// <summary>Handle of the row there, or GridControl.InvalidRowHandle.</summary>
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;

        /// <summary>The column there, or null.</summary>
        public GridColumn Column { get; set; }

        /// <summary>Whether the point is over a row.</summary>
        public bool InRow
        {
            get { return RowHandle != GridControl.InvalidRowHandle; }
        }

        /// <summary>Whether the point is over a data cell.</summary>
        public bool InRowCell
        {
            get { return HitTest == GridHitTest.RowCell; }
        }

        /// <summary>Whether the point is over a column header.</summary>
        public bool InColumn
        {
            get { return HitTest == GridHitTest.Column; }
        }
    }

    /// <summary>
    /// A cell being drawn: its place, value and appearance.
    /// </summary>
    public class GridCellInfo
    {
        /// <summary>Appearance the cell is drawn with; handlers may change it.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Bounds of the cell.</summary>
        public Rectangle Bounds { get; set; }

        /// <summary>Bounds of the cell's button (group expand button), empty for none.</summary>
        public Rectangle CellButtonRect { get; set; }

        /// <summary>Handle of the cell's row.</summary>
        public int RowHandle { get; set; }

        /// <summary>The cell's column.</summary>
        public GridColumn Column { get; set; }
    }

    /// <summary>
    /// A group row being drawn.
    /// </summary>
    public class GridGroupRowInfo
    {
        /// <summary>Text of the group row.</summary>
        public string GroupText { get; set; } = "";

        /// <summary>Handle of the group row.</summary>
        public int RowHandle { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// The focused row moved.
    /// </summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The move from <paramref name="prevFocusedRowHandle"/> to <paramref name="focusedRowHandle"/>.
        /// </summary>
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        /// <summary>Row focused before.</summary>
        public int PrevFocusedRowHandle { get; }

        /// <summary>Row focused now.</summary>
        public int FocusedRowHandle { get; }
    }

    /// <summary>Handler of FocusedRowChanged.</summary>
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>
    /// A cell's value changed.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The cell of <paramref name="rowHandle"/> and <paramref name="column"/> now holds <paramref name="value"/>.
        /// </summary>
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        /// <summary>The cell's row.</summary>
        public int RowHandle { get; }

        /// <summary>The cell's column.</summary>
        public GridColumn Column { get; }

        /// <summary>The new value.</summary>
        public object Value { get; }
    }

    /// <summary>Handler of CellValueChanged.</summary>
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>
    /// A cell is about to be drawn; a handler may change its appearance or draw it itself.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        /// <summary>
        /// Drawing the cell <paramref name="cell"/> on <paramref name="graphics"/>.
        /// </summary>
        public RowCellCustomDrawEventArgs(Graphics graphics, GridCellInfo cell, object cellValue, string displayText)
        {
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
            Cell = cell;
            CellValue = cellValue;
            DisplayText = displayText;
        }

        /// <summary>Information on the cell.</summary>
        public object Cell { get; }

        /// <summary>The cell's column.</summary>
        public GridColumn Column
        {
            get { return ((GridCellInfo)Cell).Column; }
        }

        /// <summary>The cell's row.</summary>
        public int RowHandle
        {
            get { return ((GridCellInfo)Cell).RowHandle; }
        }

        /// <summary>Bounds of the cell.</summary>
        public Rectangle Bounds
        {
            get { return ((GridCellInfo)Cell).Bounds; }
        }

        /// <summary>Appearance the cell is drawn with.</summary>
        public AppearanceObject Appearance
        {
            get { return ((GridCellInfo)Cell).Appearance; }
        }

        /// <summary>The cell's value.</summary>
        public object CellValue { get; }

        /// <summary>Text drawn; a handler may change it.</summary>
        public string DisplayText { get; set; }

        /// <summary>Where to draw.</summary>
        public Graphics Graphics { get; }

        /// <summary>Where to draw, as DevExpress drawing code takes it.</summary>
        public GraphicsCache Cache { get; }

        /// <summary>Set by a handler that has drawn the cell itself.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>Handler of CustomDrawCell.</summary>
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>
    /// A row-wide element (a group row) is about to be drawn.
    /// </summary>
    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        /// <summary>
        /// Drawing the element <paramref name="info"/> in <paramref name="bounds"/>.
        /// </summary>
        public RowObjectCustomDrawEventArgs(Graphics graphics, object info, Rectangle bounds)
        {
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
            Info = info;
            Bounds = bounds;
        }

        /// <summary>Information on the element (a GridGroupRowInfo for group rows).</summary>
        public object Info { get; }

        /// <summary>Bounds of the element.</summary>
        public Rectangle Bounds { get; }

        /// <summary>Appearance the element is drawn with.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Where to draw.</summary>
        public Graphics Graphics { get; }

        /// <summary>Where to draw, as DevExpress drawing code takes it.</summary>
        public GraphicsCache Cache { get; }

        /// <summary>Set by a handler that has drawn the element itself.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>Handler of CustomDrawGroupRow.</summary>
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    /// <summary>
    /// A cell a tool tip is about.
    /// </summary>
    public class CellToolTipInfo
    {
        /// <summary>
        /// The cell of <paramref name="rowHandle"/> and <paramref name="column"/>, holding <paramref name="value"/>.
        /// </summary>
        public CellToolTipInfo(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        /// <summary>The cell's row.</summary>
        public int RowHandle { get; }

        /// <summary>The cell's column.</summary>
        public GridColumn Column { get; }

        /// <summary>The cell's value.</summary>
        public object Value { get; }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return obj is CellToolTipInfo other && other.RowHandle == RowHandle && other.Column == Column;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return RowHandle ^ (Column?.GetHashCode() ?? 0);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Kind of context menu of a grid view.
    /// </summary>
    public enum GridMenuType
    {
        User,
        Summary,
        Column,
        Group,
        Row
    }

    /// <summary>
    /// A grid view's context menu.
    /// </summary>
    public class GridViewMenu : DXPopupMenu
    {
        /// <summary>
        /// An empty menu of <paramref name="view"/>.
        /// </summary>
        public GridViewMenu(GridView view)
        {
            View = view;
        }

        /// <summary>The view the menu belongs to.</summary>
        public GridView View { get; }
    }

    /// <summary>
    /// A context menu is about to show; a handler may change its items or stop it.
    /// </summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        /// <summary>
        /// The menu <paramref name="menu"/> of the kind <paramref name="menuType"/> at <paramref name="hitInfo"/>.
        /// </summary>
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point)
        {
            MenuType = menuType;
            Menu = menu;
            HitInfo = hitInfo;
            Point = point;
        }

        /// <summary>Kind of menu.</summary>
        public GridMenuType MenuType { get; }

        /// <summary>The menu, or null where the grid has none; a handler may set it.</summary>
        public GridViewMenu Menu { get; set; }

        /// <summary>What was clicked.</summary>
        public GridHitInfo HitInfo { get; }

        /// <summary>The point clicked, in the grid's coordinates.</summary>
        public Point Point { get; }

        /// <summary>Whether the menu shows; a handler may clear it.</summary>
        public bool Allow { get; set; } = true;
    }

    /// <summary>Handler of PopupMenuShowing.</summary>
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// The user chose an item of a grid's built-in menu.
    /// </summary>
    public class GridMenuItemClickEventArgs : EventArgs
    {
        /// <summary>
        /// The choice of <paramref name="item"/> in the menu of the kind <paramref name="menuType"/> for <paramref name="column"/>.
        /// </summary>
        public GridMenuItemClickEventArgs(GridMenuType menuType, GridColumn column, DXMenuItem item)
        {
            MenuType = menuType;
            Column = column;
            DXMenuItem = item;
        }

        /// <summary>Kind of menu.</summary>
        public GridMenuType MenuType { get; }

        /// <summary>The column the menu is for.</summary>
        public GridColumn Column { get; }

        /// <summary>The item chosen.</summary>
        public DXMenuItem DXMenuItem { get; }

        /// <summary>Set by a handler that did the item's work itself.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>Handler of GridMenuItemClick.</summary>
    public delegate void GridMenuItemClickEventHandler(object sender, GridMenuItemClickEventArgs e);

    /// <summary>
    /// The user clicked a data cell.
    /// </summary>
    public class RowCellClickEventArgs : MouseEventArgs
    {
        /// <summary>
        /// The click <paramref name="e"/> on the cell of <paramref name="rowHandle"/> and <paramref name="column"/>.
        /// </summary>
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
        }

        /// <summary>The cell's row.</summary>
        public int RowHandle { get; }

        /// <summary>The cell's column.</summary>
        public GridColumn Column { get; }

        /// <summary>The cell's value.</summary>
        public object CellValue { get; }

        /// <summary>Set by a handler that has dealt with the click.</summary>
        public bool Handled { get; set; }
    }

    /// <summary>Handler of RowCellClick.</summary>
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>
    /// A cell is about to be styled; a handler may change its appearance.
    /// </summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        /// <summary>
        /// Styling the cell of <paramref name="rowHandle"/> and <paramref name="column"/>.
        /// </summary>
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        /// <summary>The cell's row.</summary>
        public int RowHandle { get; }

        /// <summary>The cell's column.</summary>
        public GridColumn Column { get; }

        /// <summary>The cell's appearance.</summary>
        public AppearanceObject Appearance { get; }
    }

    /// <summary>Handler of RowCellStyle.</summary>
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>
    /// Asks a handler which editor a cell uses.
    /// </summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        /// <summary>
        /// The question for the cell of <paramref name="rowHandle"/> and <paramref name="column"/>.
        /// </summary>
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = item;
        }

        /// <summary>The cell's row.</summary>
        public int RowHandle { get; }

        /// <summary>The cell's column.</summary>
        public GridColumn Column { get; }

        /// <summary>The editor; a handler sets it.</summary>
        public RepositoryItem RepositoryItem { get; set; }
    }

    /// <summary>Handler of CustomRowCellEdit.</summary>
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>
    /// Display options of a grid view.
    /// </summary>
    public class GridOptionsView
    {
        /// <summary>Whether the group-by panel shows above the grid.</summary>
        public bool ShowGroupPanel { get; set; } = true;

        /// <summary>Whether the columns share the grid's width.</summary>
        public bool ColumnAutoWidth { get; set; } = true;

        /// <summary>Whether even rows take the even-row appearance.</summary>
        public bool EnableAppearanceEvenRow { get; set; }
    }

    /// <summary>
    /// Behaviour options of a grid view.
    /// </summary>
    public class GridOptionsBehavior
    {
        /// <summary>Whether cells can be edited.</summary>
        public bool Editable { get; set; } = true;

        /// <summary>Whether the data is read-only.</summary>
        public bool ReadOnly { get; set; }

        /// <summary>Whether a view with no columns makes one per data field.</summary>
        public bool AutoPopulateColumns { get; set; } = true;
    }

    /// <summary>
    /// Menu options of a grid view.
    /// </summary>
    public class GridOptionsMenu
    {
        /// <summary>Whether column headers have a context menu.</summary>
        public bool EnableColumnMenu { get; set; } = true;
    }

    /// <summary>
    /// Print options of a grid view.
    /// </summary>
    public class GridOptionsPrint
    {
        /// <summary>Whether even rows print with the even-row appearance.</summary>
        public bool EnableAppearanceEvenRow { get; set; }

        /// <summary>Whether detail views print expanded.</summary>
        public bool ExpandAllDetails { get; set; }

        /// <summary>Whether detail views print.</summary>
        public bool PrintDetails { get; set; }
    }

    /// <summary>
    /// Appearances of a grid view's rows.
    /// </summary>
    public class GridViewAppearances
    {
        /// <summary>The focused row.</summary>
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        /// <summary>Selected rows.</summary>
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();

        /// <summary>The focused row while the grid has no focus.</summary>
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

        /// <summary>Even rows.</summary>
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
    }
}
