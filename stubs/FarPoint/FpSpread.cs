// Stand-in for FarPoint Spread for Windows Forms (FarPoint.Win.Spread.FpSpread and its events):
// a DataGridView in virtual mode that shows the active SheetView, lets Normal-mode sheets be
// edited, raises the spread's events from the grid's own, and prints through PrintDocument.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
    public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public delegate void SubEditorOpeningEventHandler(object sender, SubEditorOpeningEventArgs e);

    /// <summary>
    /// A click on a cell: where, and with which mouse button.
    /// </summary>
    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(SheetView view, int row, int column, int x, int y, MouseButtons button, bool columnHeader, bool rowHeader)
        {
            View = view;
            Row = row;
            Column = column;
            X = x;
            Y = y;
            Button = button;
            ColumnHeader = columnHeader;
            RowHeader = rowHeader;
        }

        public SheetView View { get; }
        public int Row { get; }
        public int Column { get; }
        public int X { get; }
        public int Y { get; }
        public MouseButtons Button { get; }
        public bool ColumnHeader { get; }
        public bool RowHeader { get; }
    }

    /// <summary>
    /// The selection of a sheet changed.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(SheetView view, CellRange range)
        {
            View = view;
            Range = range;
        }

        public SheetView View { get; }
        public CellRange Range { get; }
    }

    /// <summary>
    /// A cell's pop-up editor is about to open; Cancel keeps it shut.
    /// </summary>
    public class SubEditorOpeningEventArgs : EventArgs
    {
        public SubEditorOpeningEventArgs(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; }
        public int Column { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// The spreadsheet control. It shows its active sheet (the first, unless set otherwise).
    /// </summary>
    public class FpSpread : DataGridView
    {
        private bool syncPending;
        private bool syncing;
        private int activeSheetIndex;

        public FpSpread()
        {
            Sheets = new SheetViewCollection(this);
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            BackgroundColor = SystemColors.Window;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            HorizontalScrollBar.Scroll += OnHorizontalScroll;
        }

        public SheetViewCollection Sheets { get; }

        /// <summary>
        /// The sheet shown, or null when there are no sheets.
        /// </summary>
        public SheetView ActiveSheet
        {
            get { return activeSheetIndex < Sheets.Count ? Sheets[activeSheetIndex] : null; }
            set
            {
                activeSheetIndex = Math.Max(0, Sheets.IndexOf(value));
                SheetChanged(value);
            }
        }

        /// <summary>
        /// AllowUserZoom is only stored in this stub and nothing reads it, whereas in FarPoint
        /// Spread it decides whether the user may zoom the sheet.
        /// </summary>
        public bool AllowUserZoom { get; set; }

        public bool AllowColumnMove
        {
            get { return AllowUserToOrderColumns; }
            set { AllowUserToOrderColumns = value; }
        }

        /// <summary>
        /// AllowRowMove is only stored here and rows can never be dragged, whereas FarPoint Spread
        /// lets the user move rows when it is true.
        /// </summary>
        public bool AllowRowMove { get; set; }

        /// <summary>
        /// The split box policies and alignment are only stored: this grid never shows split boxes,
        /// while FarPoint Spread shows or hides them according to these values.
        /// </summary>
        public SplitBoxPolicy ColumnSplitBoxPolicy { get; set; }

        public SplitBoxPolicy RowSplitBoxPolicy { get; set; }

        public SplitBoxAlignment ColumnSplitBoxAlignment { get; set; }

        /// <summary>
        /// The scroll bar policies are only stored and the grid keeps its own scroll bar behaviour,
        /// whereas FarPoint Spread shows or hides its scroll bars as these policies say.
        /// </summary>
        public ScrollBarPolicy HorizontalScrollBarPolicy { get; set; }

        public ScrollBarPolicy VerticalScrollBarPolicy { get; set; }

        /// <summary>
        /// Raised when a cell is double-clicked.
        /// </summary>
        public new event CellClickEventHandler CellDoubleClick;

        /// <summary>
        /// Raised when the user changes the selection.
        /// </summary>
        public new event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Raised when the user asks for a cell's pop-up editor (F4). This grid has no pop-up
        /// editors: unless cancelled, the request opens the cell's text editor instead.
        /// </summary>
        public event SubEditorOpeningEventHandler SubEditorOpening;

        /// <summary>
        /// Chooses the viewport to scroll; the grid has one viewport, so there is nothing to choose.
        /// </summary>
        public void SetActiveViewport(int sheetIndex, int rowViewportIndex, int columnViewportIndex)
        {
        }

        /// <summary>
        /// The cell under a point of the control, or null when the point is not on a cell.
        /// </summary>
        public CellRange GetCellFromPixel(int rowViewportIndex, int columnViewportIndex, int x, int y)
        {
            EnsureSynced();
            HitTestInfo hit = HitTest(x, y);
            if (hit.Type != DataGridViewHitTestType.Cell || hit.RowIndex < 0 || hit.ColumnIndex < 0)
            {
                return null;
            }
            return new CellRange(hit.RowIndex, hit.ColumnIndex, 1, 1);
        }

        /// <summary>
        /// Prints a sheet of a spread (every sheet when sheetIndex is below zero) on the UI thread,
        /// with the print dialog first when the sheet's PrintInfo asks for it.
        /// </summary>
        public void SafePrint(FpSpread spread, int sheetIndex = -1)
        {
            if (spread.InvokeRequired)
            {
                spread.Invoke(new Action(() => SafePrint(spread, sheetIndex)));
                return;
            }
            for (int i = 0; i < spread.Sheets.Count; i++)
            {
                if (sheetIndex < 0 || i == sheetIndex)
                {
                    SheetPrinter.Print(spread, spread.Sheets[i]);
                }
            }
        }

        internal void SheetChanged(SheetView sheet)
        {
            if (sheet != ActiveSheet)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SheetChanged(sheet)));
                return;
            }
            if (syncPending || !IsHandleCreated)
            {
                return;
            }
            syncPending = true;
            BeginInvoke(new Action(EnsureSynced));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            syncPending = true;
            EnsureSynced();
        }

        /// <summary>
        /// Brings rows, columns, headers and modes of the grid in line with the active sheet.
        /// </summary>
        internal void EnsureSynced()
        {
            if (!syncPending || !IsHandleCreated)
            {
                return;
            }
            syncPending = false;
            SheetView sheet = ActiveSheet;
            syncing = true;
            try
            {
                int columnCount = sheet?.ColumnCount ?? 0;
                while (ColumnCount > columnCount)
                {
                    Columns.RemoveAt(ColumnCount - 1);
                }
                for (int i = 0; i < columnCount; i++)
                {
                    Column column = sheet.Columns[i];
                    bool check = column.CellType is CheckBoxCellType;
                    if (i >= ColumnCount || (Columns[i] is DataGridViewCheckBoxColumn) != check)
                    {
                        DataGridViewColumn gridColumn = check ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                        gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                        if (i < ColumnCount)
                        {
                            Columns.RemoveAt(i);
                        }
                        Columns.Insert(i, gridColumn);
                    }
                    DataGridViewColumn shown = Columns[i];
                    shown.HeaderText = column.Label ?? (sheet.ColumnHeader.AutoText == HeaderAutoText.Blank ? string.Empty : SheetView.ColumnLetters(i));
                    shown.Width = Math.Max(2, (int)column.Width);
                    shown.Visible = column.Visible;
                    shown.Resizable = column.Resizable ? DataGridViewTriState.True : DataGridViewTriState.False;
                    shown.DefaultCellStyle.Alignment = column.HorizontalAlignment == CellHorizontalAlignment.Center
                        ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                    shown.DefaultCellStyle.WrapMode = column.CellType is TextCellType text && text.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.NotSet;
                }
                if (sheet == null)
                {
                    return;
                }
                RowHeadersVisible = sheet.RowHeader.Visible;
                bool rowSelect = sheet.SelectionUnit == SelectionUnit.Row || sheet.OperationMode == OperationMode.RowMode || sheet.OperationMode == OperationMode.SingleSelect;
                SelectionMode = rowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
                MultiSelect = sheet.SelectionPolicy != SelectionPolicy.Single && sheet.OperationMode != OperationMode.SingleSelect;
                ReadOnly = sheet.OperationMode != OperationMode.Normal;
                if (RowCount != sheet.RowCount)
                {
                    RowCount = sheet.RowCount;
                }
                for (int i = 0; i < sheet.RowCount; i++)
                {
                    float height = sheet.Rows[i].Height;
                    int wanted = height > 0 ? (int)height : RowTemplate.Height;
                    if (Rows.SharedRow(i).Height != wanted)
                    {
                        Rows[i].Height = Math.Max(2, wanted);
                    }
                }
                ShowActiveCell(sheet, false);
                Invalidate();
            }
            finally
            {
                syncing = false;
            }
        }

        internal void ShowActiveCell(SheetView sheet, bool clearSelection)
        {
            if (sheet != ActiveSheet || !IsHandleCreated)
            {
                return;
            }
            EnsureSynced();
            int row = sheet.ActiveRowIndex;
            int column = sheet.ActiveColumnIndex;
            if (row < 0 || row >= RowCount || column < 0 || column >= ColumnCount || !Columns[column].Visible)
            {
                return;
            }
            bool wasSyncing = syncing;
            syncing = true;
            try
            {
                if (clearSelection)
                {
                    ClearSelection();
                }
                if (CurrentCell == null || CurrentCell.RowIndex != row || CurrentCell.ColumnIndex != column)
                {
                    CurrentCell = this[column, row];
                }
            }
            finally
            {
                syncing = wasSyncing;
            }
        }

        internal void Select(SheetView sheet, CellRange range)
        {
            if (sheet != ActiveSheet || !IsHandleCreated)
            {
                return;
            }
            EnsureSynced();
            for (int r = range.Row; r < range.Row + range.RowCount && r < RowCount; r++)
            {
                if (SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                {
                    Rows[r].Selected = true;
                    continue;
                }
                for (int c = range.Column; c < range.Column + range.ColumnCount && c < ColumnCount; c++)
                {
                    this[c, r].Selected = true;
                }
            }
        }

        /// <summary>
        /// Mono's grid scrolls by whole columns, as far as its scroll bar's pixels reach: the bar
        /// ends before a first column wider than the columns' overflow is passed. At the bar's end
        /// the last column is made the current one, which scrolls it into view.
        /// </summary>
        private void OnHorizontalScroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue >= HorizontalScrollBar.Maximum - HorizontalScrollBar.LargeChange + 1 && CurrentCell != null && Columns[ColumnCount - 1].Visible)
            {
                CurrentCell = this[ColumnCount - 1, CurrentCell.RowIndex];
            }
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            SheetView sheet = ActiveSheet;
            if (sheet != null && CurrentCell != null && !syncing)
            {
                sheet.ActiveRowIndex = CurrentCell.RowIndex;
                sheet.ActiveColumnIndex = CurrentCell.ColumnIndex;
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            SheetView sheet = ActiveSheet;
            if (syncing || sheet == null)
            {
                return;
            }
            CellRange range = CurrentCell == null ? null : new CellRange(CurrentCell.RowIndex, CurrentCell.ColumnIndex, 1, 1);
            // The range given is always the current cell alone, or null when there is none.
            // FarPoint Spread instead reports the selected range, which can span many cells.
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(sheet, range));
        }

        protected override void OnCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseDoubleClick(e);
            SheetView sheet = ActiveSheet;
            if (sheet == null)
            {
                return;
            }
            Point point = PointToClient(Cursor.Position);
            CellDoubleClick?.Invoke(this, new CellClickEventArgs(sheet, e.RowIndex, e.ColumnIndex, point.X, point.Y, e.Button, e.RowIndex < 0, e.ColumnIndex < 0));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 && CurrentCell != null && ActiveSheet != null)
            {
                e.Handled = true;
                SubEditorOpeningEventArgs args = new SubEditorOpeningEventArgs(CurrentCell.RowIndex, CurrentCell.ColumnIndex);
                SubEditorOpening?.Invoke(this, args);
                if (!args.Cancel && ActiveSheet.IsEditable(CurrentCell.RowIndex, CurrentCell.ColumnIndex))
                {
                    BeginEdit(true);
                }
                return;
            }
            base.OnKeyDown(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            base.OnCellBeginEdit(e);
            SheetView sheet = ActiveSheet;
            if (sheet == null || !sheet.IsEditable(e.RowIndex, e.ColumnIndex))
            {
                e.Cancel = true;
            }
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            SheetView sheet = ActiveSheet;
            if (sheet == null || e.RowIndex >= sheet.RowCount || e.ColumnIndex >= sheet.ColumnCount)
            {
                return;
            }
            Cell cell = sheet.rowList[e.RowIndex].FindCell(e.ColumnIndex);
            if (Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                e.Value = CheckBoxCellType.ToBoolean(cell?.Value);
                return;
            }
            e.Value = cell == null || SpanOwner(sheet, e.RowIndex, e.ColumnIndex) != null ? string.Empty : cell.Text;
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValuePushed(e);
            SheetView sheet = ActiveSheet;
            if (sheet == null || e.RowIndex >= sheet.RowCount || e.ColumnIndex >= sheet.ColumnCount)
            {
                return;
            }
            Cell cell = sheet.Cells[e.RowIndex, e.ColumnIndex];
            if (e.Value is bool check)
            {
                cell.Value = check;
            }
            else
            {
                cell.Text = Convert.ToString(e.Value, CultureInfo.CurrentCulture);
            }
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            SheetView sheet = ActiveSheet;
            if (sheet == null || e.RowIndex < 0 || e.RowIndex >= sheet.RowCount || e.ColumnIndex >= sheet.ColumnCount)
            {
                return;
            }
            Row row = sheet.Rows[e.RowIndex];
            Cell cell = sheet.rowList[e.RowIndex].FindCell(e.ColumnIndex) ?? SpanOwner(sheet, e.RowIndex, e.ColumnIndex);
            Color back = cell != null && !cell.BackColor.IsEmpty ? cell.BackColor : row.BackColor;
            if (!back.IsEmpty)
            {
                e.CellStyle.BackColor = back;
            }
            if (row.Font != null)
            {
                e.CellStyle.Font = row.Font;
            }
        }

        /// <summary>
        /// Draws a cell covered by an earlier cell's column span: the earlier cell's colour, and the
        /// part of its text that falls on this cell.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            SheetView sheet = ActiveSheet;
            if (e.Handled || sheet == null || e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= sheet.RowCount || e.ColumnIndex >= sheet.ColumnCount)
            {
                return;
            }
            Cell owner = sheet.rowList[e.RowIndex].FindCell(e.ColumnIndex);
            int start = e.ColumnIndex;
            if (owner == null || owner.ColumnSpan <= 1)
            {
                owner = SpanOwner(sheet, e.RowIndex, e.ColumnIndex);
                if (owner == null)
                {
                    return;
                }
                start = owner.ColumnIndex;
            }
            int left = e.CellBounds.Left;
            for (int c = start; c < e.ColumnIndex; c++)
            {
                left -= Columns[c].Visible ? Columns[c].Width : 0;
            }
            int width = 0;
            for (int c = start; c < start + owner.ColumnSpan && c < ColumnCount; c++)
            {
                width += Columns[c].Visible ? Columns[c].Width : 0;
            }
            e.PaintBackground(e.CellBounds, (e.State & DataGridViewElementStates.Selected) != 0);
            Rectangle textBounds = new Rectangle(left + 2, e.CellBounds.Top, width - 4, e.CellBounds.Height);
            Region clip = e.Graphics.Clip;
            e.Graphics.SetClip(e.CellBounds);
            Color fore = (e.State & DataGridViewElementStates.Selected) != 0 ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
            TextRenderer.DrawText(e.Graphics, owner.Text, e.CellStyle.Font, textBounds, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            e.Graphics.Clip = clip;
            e.Handled = true;
        }

        /// <summary>
        /// The cell to the left whose column span covers this one, if any.
        /// </summary>
        private static Cell SpanOwner(SheetView sheet, int row, int column)
        {
            for (int c = column - 1; c >= 0; c--)
            {
                Cell cell = sheet.rowList[row].FindCell(c);
                if (cell != null && cell.ColumnSpan > 1)
                {
                    return c + cell.ColumnSpan > column ? cell : null;
                }
            }
            return null;
        }
    }
}
