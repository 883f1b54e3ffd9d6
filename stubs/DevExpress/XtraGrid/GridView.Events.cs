// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress WinForms grid), part two: the
// view's events, raised from the DataGridView's (focus, clicks, menus, styling, drawing), the
// drawing of group rows, and cell editing through the repository items (typed in the cell, or
// chosen from a drop-down list, check list or popup control).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView
    {
        private const int ButtonWidth = 18;
        private const int GroupIndent = 16;
        private bool clickBeginsEdit;
        private Form openPopup;

        /// <summary>Raised when another row gets the focus.</summary>
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        /// <summary>Raised when the user clicks a data cell.</summary>
        public event RowCellClickEventHandler RowCellClick;

        /// <summary>Raised for each data cell shown, to style it.</summary>
        public event RowCellStyleEventHandler RowCellStyle;

        /// <summary>Raised before a data cell is drawn.</summary>
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        /// <summary>Raised before a group row is drawn; a handler may change its text.</summary>
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;

        /// <summary>Raised for each data cell to choose its editor.</summary>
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

        #region Focus, clicks, keys and menus

        private void RaiseFocusedRowChanged()
        {
            int handle = FocusedRowHandle;
            if (handle == lastFocusedRowHandle)
                return;
            int previous = lastFocusedRowHandle;
            lastFocusedRowHandle = handle;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, handle));
        }

        private void OnCellValueChanged(int rowHandle, GridColumn column, object value)
        {
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (SortInfo.Any(s => s.Column == column))
                QueueRebind();
        }

        private GridColumn ColumnAt(int columnIndex)
        {
            GridControl grid = Grid;
            return grid != null && columnIndex >= 0 && columnIndex < grid.Columns.Count ? grid.Columns[columnIndex].Tag as GridColumn : null;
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

        /// <summary>
        /// Expands (Right, +) or collapses (Left, -) a focused group row; true when it did.
        /// </summary>
        internal bool OnGridKeyDown(Keys keys)
        {
            RowEntry entry = FocusedEntry;
            if (entry == null || !entry.IsGroup)
                return false;
            if (keys == Keys.Right || keys == Keys.Add || keys == Keys.Oemplus)
                SetExpanded(entry, true, false);
            else if (keys == Keys.Left || keys == Keys.Subtract || keys == Keys.OemMinus)
                SetExpanded(entry, false, false);
            else
                return false;
            return true;
        }

        internal void OnGridMouseDown(MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = Grid.HitTest(e.X, e.Y);
            DataGridViewCell current = Grid.CurrentCell;
            // A check editor flips on the click that makes its cell current, as DevExpress's does.
            clickBeginsEdit = (current != null && current.RowIndex == hit.RowIndex && current.ColumnIndex == hit.ColumnIndex)
                || GetCellEditor(EntryAt(hit.RowIndex), ColumnAt(hit.ColumnIndex)) is RepositoryItemCheckEdit;
        }

        internal void OnGridCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            GridControl grid = Grid;
            RowEntry entry = EntryAt(e.RowIndex);
            if (entry == null || e.ColumnIndex < 0)
                return;
            Rectangle bounds = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            if (entry.IsGroup)
            {
                int glyph = bounds.X + e.X - GroupTextLeft(entry);
                if (e.Button == MouseButtons.Left && glyph >= -GroupIndent && glyph < 4)
                    SetExpanded(entry, !entry.Expanded, false);
                return;
            }
            GridColumn column = ColumnAt(e.ColumnIndex);
            MouseEventArgs mouse = new MouseEventArgs(e.Button, 1, bounds.X + e.X, bounds.Y + e.Y, 0);
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(mouse, entry.Handle, column, GetItemValue(entry.Item, column)));
            if (e.Button == MouseButtons.Left && !ClickEditorButton(e, entry, column) && clickBeginsEdit && !grid.IsCurrentCellInEditMode && !grid.Columns[e.ColumnIndex].ReadOnly)
                grid.BeginEdit(true);
        }

        internal void OnGridCellMouseDoubleClick(DataGridViewCellMouseEventArgs e)
        {
            RowEntry entry = EntryAt(e.RowIndex);
            if (entry == null || e.ColumnIndex < 0)
                return;
            if (entry.IsGroup)
            {
                SetExpanded(entry, !entry.Expanded, false);
                return;
            }
            GridColumn column = ColumnAt(e.ColumnIndex);
            Rectangle bounds = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            MouseEventArgs mouse = new MouseEventArgs(e.Button, 2, bounds.X + e.X, bounds.Y + e.Y, 0);
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(mouse, entry.Handle, column, GetItemValue(entry.Item, column)));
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
            // Each click only flips one column between ascending and descending and replaces the
            // sort after the group columns. In DevExpress, Shift+click adds the column to a
            // multi-column sort and Ctrl+click clears its sorting; this stub ignores both keys.
            SortBy(column, order);
        }

        /// <summary>
        /// Sorts by <paramref name="column"/> alone after the group columns, or (None) takes the
        /// column out of the sort order.
        /// </summary>
        private void SortBy(GridColumn column, ColumnSortOrder order)
        {
            int groups = Math.Min(Math.Max(0, GroupCount), SortInfo.Count);
            if (order == ColumnSortOrder.None)
            {
                foreach (GridColumnSortInfo sort in SortInfo.Skip(groups).Where(s => s.Column == column).ToList())
                    SortInfo.Remove(sort);
            }
            else
            {
                List<GridColumnSortInfo> kept = SortInfo.Take(groups).ToList();
                if (!kept.Any(s => s.Column == column))
                    kept.Add(new GridColumnSortInfo(column, order));
                else
                    kept = kept.Select(s => s.Column == column ? new GridColumnSortInfo(column, order) : s).ToList();
                SortInfo.Clear();
                SortInfo.AddRange(kept.ToArray());
                return;
            }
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

        /// <summary>
        /// The DevExpress column menu also has items for grouping by the column, the column chooser
        /// and the filter editor; this stub builds only the six items below.
        /// </summary>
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

        #region Values, styling and drawing

        internal void OnGridCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            RowEntry entry = EntryAt(e.RowIndex);
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (entry != null && !entry.IsGroup && column != null)
                e.Value = GetItemValue(entry.Item, column);
            // A flag stored as a number (0 or 1) shows in its check box unticked or ticked.
            if (Grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && (e.Value is long || e.Value is int))
                e.Value = Convert.ToInt64(e.Value) != 0;
        }

        internal void OnGridCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            RowEntry entry = EntryAt(e.RowIndex);
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (entry == null || entry.IsGroup || column == null)
                return;
            object old = GetItemValue(entry.Item, column);
            object value = ParseEditorValue(GetCellEditor(entry, column), e.Value);
            if (Equals(Convert.ToString(old), Convert.ToString(value)) || !SetItemValue(entry.Item, column, value))
                return;
            OnCellValueChanged(entry.Handle, column, GetItemValue(entry.Item, column));
        }

        /// <summary>
        /// The typed text of a data cell as its editor reads it (see ParseEditorValue).
        /// </summary>
        internal object ParseCellText(int rowIndex, int columnIndex, object text)
        {
            return ParseEditorValue(GetCellEditor(EntryAt(rowIndex), ColumnAt(columnIndex)), text);
        }

        /// <summary>
        /// The typed text <paramref name="value"/> as the value its editor gives: a number within its
        /// limits for spin editors (also one the cell has read already, as an int setting's), a date
        /// and time for date and time editors; other values as they are.
        /// </summary>
        private static object ParseEditorValue(RepositoryItem editor, object value)
        {
            string text = value as string;
            decimal number;
            DateTime date;
            if (editor is RepositoryItemSpinEdit spin && decimal.TryParse(Convert.ToString(value), out number))
            {
                if (spin.MinValue != 0 || spin.MaxValue != 0)
                    number = Math.Min(Math.Max(number, spin.MinValue), spin.MaxValue);
                return spin.IsFloatValue ? number : Math.Round(number);
            }
            if (text == null || editor == null)
                return value;
            if ((editor is RepositoryItemDateEdit || editor is RepositoryItemTimeEdit) && DateTime.TryParse(text, out date))
                return date;
            return value;
        }

        /// <summary>
        /// The editor of a data cell, as CustomRowCellEdit chooses it.
        /// </summary>
        private RepositoryItem GetCellEditor(RowEntry entry, GridColumn column)
        {
            // The editor comes only from CustomRowCellEdit, which starts from null, so a cell has
            // no editor when no handler is attached. In DevExpress, e.RepositoryItem starts as the
            // column's ColumnEdit or a default editor, and a cell has an editor with or without
            // the event.
            if (CustomRowCellEdit == null || column == null || entry == null || entry.IsGroup)
                return null;
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(entry.Handle, column, null);
            CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        internal void OnGridCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            RowEntry entry = EntryAt(e.RowIndex);
            if (entry == null || entry.IsGroup || e.ColumnIndex < 0)
                return;
            GridColumn column = ColumnAt(e.ColumnIndex);
            RepositoryItem editor = GetCellEditor(entry, column);
            if (editor != null && !(editor is RepositoryItemCheckEdit) && Grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
            {
                e.Value = editor.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
            if (RowCellStyle != null)
            {
                AppearanceObject appearance = new AppearanceObject();
                RowCellStyle(this, new RowCellStyleEventArgs(entry.Handle, column, appearance));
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

        private int GroupTextLeft(RowEntry entry)
        {
            GridControl grid = Grid;
            return (grid.RowHeadersVisible ? grid.RowHeadersWidth : 0) - grid.HorizontalScrollingOffset + entry.Level * GroupIndent + GroupIndent + 4;
        }

        internal void OnGridCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            RowEntry entry = EntryAt(e.RowIndex);
            if (entry == null || e.ColumnIndex < 0)
                return;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            if (entry.IsGroup)
            {
                using (Brush back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : SystemColors.Control))
                    e.Graphics.FillRectangle(back, e.CellBounds);
                using (Pen line = new Pen(Grid.GridColor))
                    e.Graphics.DrawLine(line, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
                e.Handled = true;
                return;
            }
            GridColumn column = ColumnAt(e.ColumnIndex);
            RepositoryItemButtonEdit buttons = GetCellEditor(entry, column) as RepositoryItemButtonEdit;
            bool drawButtons = buttons != null && IsButtonEditor(buttons);
            if (CustomDrawCell == null && !drawButtons)
                return;
            if (CustomDrawCell != null)
            {
                GridCellInfo info = new GridCellInfo { Bounds = e.CellBounds, RowHandle = entry.Handle, Column = column };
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
                    using (Brush back = new SolidBrush(info.Appearance.BackColor))
                        e.Graphics.FillRectangle(back, e.CellBounds);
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

        /// <summary>
        /// Draws a group row's expand box and text across the row, after CustomDrawGroupRow.
        /// </summary>
        internal void OnGridRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            RowEntry entry = EntryAt(e.RowIndex);
            if (entry == null || !entry.IsGroup)
                return;
            GridControl grid = Grid;
            Rectangle bounds = e.RowBounds;
            GridGroupRowInfo info = new GridGroupRowInfo { GroupText = entry.GroupText, RowHandle = entry.Handle };
            RowObjectCustomDrawEventArgs args = new RowObjectCustomDrawEventArgs(e.Graphics, info, bounds);
            CustomDrawGroupRow?.Invoke(this, args);
            if (args.Handled)
                return;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            Color fore = selected ? grid.DefaultCellStyle.SelectionForeColor : grid.DefaultCellStyle.ForeColor;
            int left = GroupTextLeft(entry);
            Rectangle box = new Rectangle(left - GroupIndent, bounds.Top + (bounds.Height - 9) / 2, 9, 9);
            using (Pen pen = new Pen(fore))
            {
                e.Graphics.DrawRectangle(pen, box);
                e.Graphics.DrawLine(pen, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
                if (!entry.Expanded)
                    e.Graphics.DrawLine(pen, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
            }
            Font font = new Font(grid.Font, FontStyle.Bold);
            TextRenderer.DrawText(e.Graphics, info.GroupText, font, new Rectangle(left, bounds.Top, Math.Max(0, bounds.Right - left), bounds.Height), fore,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            font.Dispose();
        }

        /// <summary>
        /// Buttons are drawn as plain push buttons showing one text character per kind, whereas
        /// DevExpress draws each predefined kind as a skinned glyph image.
        /// </summary>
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
        private bool ClickEditorButton(DataGridViewCellMouseEventArgs e, RowEntry entry, GridColumn column)
        {
            RepositoryItem editor = GetCellEditor(entry, column);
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
                if (editor is RepositoryItemHyperLinkEdit link && (Control.ModifierKeys & Keys.Control) != 0)
                    link.RaiseOpenLink(Grid, GetItemValue(entry.Item, column));
            }
            return false;
        }

        #endregion

        #region Editing

        internal void OnGridCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            GridControl grid = Grid;
            RowEntry entry = EntryAt(e.RowIndex);
            // Mono's mouse-down on the current cell begins this edit: the click does not begin it again.
            clickBeginsEdit = false;
            if (entry == null || entry.IsGroup)
            {
                e.Cancel = true;
                return;
            }
            CancelEventArgs showing = new CancelEventArgs();
            ShowingEditor?.Invoke(this, showing);
            if (showing.Cancel)
            {
                e.Cancel = true;
                return;
            }
            GridColumn column = ColumnAt(e.ColumnIndex);
            RepositoryItem editor = GetCellEditor(entry, column);
            if (editor == null)
                return;
            bool checkCell = grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn;
            if (editor.ReadOnly || openPopup != null)
            {
                e.Cancel = true;
            }
            else if (!IsTextEditor(editor) && !(editor is RepositoryItemCheckEdit && checkCell))
            {
                e.Cancel = true;
                grid.BeginInvoke(new Action(() => EditInPopup(entry, column, editor)));
            }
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
        private void EditInPopup(RowEntry entry, GridColumn column, RepositoryItem editor)
        {
            if (Grid == null || !entries.Contains(entry) || openPopup != null)
                return;
            switch (editor)
            {
                case RepositoryItemPopupContainerEdit popup:
                    if (popup.PopupControl != null && popup.RaiseQueryPopUp(Grid))
                        ShowPopupContainer(entry, column, popup);
                    return;
                case RepositoryItemCheckedComboBoxEdit checkedCombo:
                    if (checkedCombo.RaiseQueryPopUp(Grid))
                        ShowCheckedList(entry, column, checkedCombo);
                    return;
                case RepositoryItemCheckEdit _:
                    object current = GetItemValue(entry.Item, column);
                    bool value = current is bool b ? b : string.Equals(Convert.ToString(current), "true", StringComparison.OrdinalIgnoreCase);
                    SetRowCellValue(entry.Handle, column, !value);
                    editor.RaiseEditValueChanged(Grid);
                    return;
            }
            IList items = ListItems(editor);
            if (items != null && (!(editor is RepositoryItemPopupBase popupBase) || popupBase.RaiseQueryPopUp(Grid)))
                ShowChoiceList(entry, column, editor, items);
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
                // Here a radio group and a lookup both drop down a plain one-column list of texts.
                // In DevExpress, a radio group shows its buttons in the cell itself, and a
                // lookup's drop-down shows its columns.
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
        /// Runs an action on a mouse button pressed outside a window.
        /// </summary>
        private sealed class OutsideClickFilter : IMessageFilter
        {
            private readonly Form window;
            private readonly Action outside;

            public OutsideClickFilter(Form window, Action outside)
            {
                this.window = window;
                this.outside = outside;
            }

            public bool PreFilterMessage(ref Message m)
            {
                // WM_LBUTTONDOWN, WM_RBUTTONDOWN, WM_MBUTTONDOWN, WM_NCLBUTTONDOWN
                if (m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207 || m.Msg == 0xA1)
                {
                    Control target = Control.FromChildHandle(m.HWnd);
                    if (target == null || (target != window && !window.Contains(target)))
                        outside();
                }
                return false;
            }
        }

        /// <summary>
        /// One choice of a list editor.
        /// </summary>
        private sealed class ListChoice
        {
            public ListChoice(object value, string text)
            {
                Value = value;
                Text = text;
            }

            public object Value { get; }

            public string Text { get; }

            public override string ToString()
            {
                return Text;
            }
        }

        internal void OnGridCurrentCellDirtyStateChanged()
        {
            GridControl grid = Grid;
            if (!grid.IsCurrentCellDirty || suppressEvents > 0)
                return;
            DataGridViewCell cell = grid.CurrentCell;
            if (cell is DataGridViewCheckBoxCell)
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            GetCellEditor(EntryAt(cell.RowIndex), ColumnAt(cell.ColumnIndex))?.RaiseEditValueChanged((object)grid.EditingControl ?? grid);
        }

        /// <summary>
        /// Drops <paramref name="content"/> down below the cell in a borderless window, which closes
        /// when it loses the focus or on Escape; <paramref name="closed"/> runs when it has closed.
        /// </summary>
        private Form ShowDropDown(RowEntry entry, GridColumn column, Control content, Action closed)
        {
            GridControl grid = Grid;
            DataGridViewColumn gridColumn = FindGridColumn(column);
            Rectangle bounds = gridColumn == null ? grid.GetRowDisplayRectangle(entry.RowIndex, false) : grid.GetCellDisplayRectangle(gridColumn.Index, entry.RowIndex, false);
            Control parent = content.Parent;
            bool wasVisible = content.Visible;
            DockStyle dock = content.Dock;
            Point location = content.Location;
            Form popup = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                ClientSize = content.Size,
                Location = grid.PointToScreen(new Point(bounds.Left, bounds.Bottom)),
                KeyPreview = true
            };
            content.Visible = true;
            content.Dock = DockStyle.Fill;
            popup.Controls.Add(content);
            bool closing = false;
            Action close = () =>
            {
                if (!closing)
                {
                    closing = true;
                    popup.Close();
                }
            };
            // Without a window manager (Xvfb) no Deactivate comes: a click elsewhere closes it too.
            OutsideClickFilter filter = new OutsideClickFilter(popup, close);
            Application.AddMessageFilter(filter);
            popup.Deactivate += (s, e) => close();
            // On the key's release, so that the Escape does not reach the grid's own key handlers.
            popup.KeyUp += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                    popup.Close();
            };
            popup.FormClosed += (s, e) =>
            {
                closing = true;
                Application.RemoveMessageFilter(filter);
                openPopup = null;
                closed();
                popup.Controls.Remove(content);
                content.Dock = dock;
                if (parent != null)
                {
                    parent.Controls.Add(content);
                    content.Location = location;
                    content.Visible = wasVisible;
                }
                grid.Invalidate();
                grid.Focus();
            };
            openPopup = popup;
            popup.Show(grid.FindForm());
            return popup;
        }

        private void ShowChoiceList(RowEntry entry, GridColumn column, RepositoryItem editor, IList items)
        {
            object current = GetItemValue(entry.Item, column);
            ListBox list = new ListBox { BorderStyle = BorderStyle.None, IntegralHeight = false, Font = Grid.Font };
            foreach (object choice in items)
                list.Items.Add(choice);
            list.SelectedIndex = items.Cast<ListChoice>().ToList().FindIndex(c => Equals(c.Value, current) || Convert.ToString(c.Value) == Convert.ToString(current));
            DataGridViewColumn gridColumn = FindGridColumn(column);
            list.Size = new Size(Math.Max(120, gridColumn?.Width ?? 120), Math.Min(300, Math.Max(1, items.Count) * list.ItemHeight + 6));
            bool chosen = false;
            Form popup = null;
            Action choose = () =>
            {
                chosen = list.SelectedItem != null;
                if (popup != null)
                {
                    popup.Hide();
                    Grid?.BeginInvoke(new Action(popup.Close));
                }
            };
            list.Click += (s, e) => choose();
            list.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    choose();
            };
            popup = ShowDropDown(entry, column, list, () =>
            {
                if (!chosen || !entries.Contains(entry))
                    return;
                object value = ((ListChoice)list.SelectedItem).Value;
                if (!Equals(value, GetItemValue(entry.Item, column)))
                {
                    SetRowCellValue(entry.Handle, column, value);
                    editor.RaiseEditValueChanged(Grid);
                }
            });
            list.Focus();
        }

        private void ShowPopupContainer(RowEntry entry, GridColumn column, RepositoryItemPopupContainerEdit editor)
        {
            ShowDropDown(entry, column, editor.PopupControl, () =>
            {
                if (!entries.Contains(entry))
                    return;
                object value = editor.RaiseQueryResultValue(Grid, GetItemValue(entry.Item, column));
                SetRowCellValue(entry.Handle, column, value);
                editor.RaiseEditValueChanged(Grid);
            });
        }

        private void ShowCheckedList(RowEntry entry, GridColumn column, RepositoryItemCheckedComboBoxEdit editor)
        {
            string separator = editor.SeparatorChar.ToString();
            List<string> checkedValues = editor.CheckedValues(GetItemValue(entry.Item, column)).ToList();
            CheckedListBox list = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None, IntegralHeight = false, Font = Grid.Font };
            foreach (CheckedListBoxItem choice in editor.Items)
                list.Items.Add(choice, checkedValues.Any(v => RepositoryItemCheckedComboBoxEdit.IsValue(choice, v)));
            list.ItemCheck += (s, e) =>
            {
                if (!((CheckedListBoxItem)list.Items[e.Index]).Enabled)
                    e.NewValue = e.CurrentValue;
            };
            DataGridViewColumn gridColumn = FindGridColumn(column);
            list.Size = new Size(Math.Max(150, gridColumn?.Width ?? 150), Math.Min(300, Math.Max(1, editor.Items.Count) * list.ItemHeight + 6));
            ShowDropDown(entry, column, list, () =>
            {
                if (!entries.Contains(entry))
                    return;
                string value = string.Join(separator + " ", list.CheckedItems.Cast<CheckedListBoxItem>().Select(c => Convert.ToString(c.Value)));
                if (value != Convert.ToString(GetItemValue(entry.Item, column)))
                {
                    SetRowCellValue(entry.Handle, column, value);
                    editor.RaiseEditValueChanged(Grid);
                }
            });
        }

        #endregion
    }
}
