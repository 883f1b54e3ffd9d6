// Stand-in for DevExpress XtraTreeList's TreeList (DevExpress.XtraTreeList) with its options,
// hit info, drag-and-drop helpers and event arguments: a TreeView that shows the visible nodes
// of its model, draws one cell per visible column side by side (raising CustomDrawNodeCell for
// each), edits the focused cell in place with the editor CustomNodeCellEdit chooses, and moves
// dragged nodes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum DragNodesMode
    {
        None,
        Single
    }

    /// <summary>
    /// Where a dragged node goes relative to the node under the pointer: into it (None), before
    /// it or after it.
    /// </summary>
    public enum DragInsertPosition
    {
        None,
        Before,
        After
    }

    /// <summary>
    /// What a point is on: a node's cell, a column header (this tree list shows none), or nothing.
    /// </summary>
    public enum HitInfoType
    {
        None,
        Cell,
        Column,
        Empty
    }

    public class TreeListOptionsBehavior
    {
        /// <summary>
        /// Whether cells may be edited in place.
        /// </summary>
        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsDragAndDrop
    {
        public DragNodesMode DragNodesMode { get; set; }
    }

    public class TreeListOptionsNavigation
    {
        /// <summary>
        /// Whether Tab moves between cells instead of leaving the tree.
        /// </summary>
        public bool UseTabKey { get; set; }
    }

    /// <summary>
    /// What is under a point of a tree list.
    /// </summary>
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node, TreeListColumn column)
        {
            Node = node;
            Column = column;
            HitInfoType = node == null ? HitInfoType.Empty : HitInfoType.Cell;
        }

        public TreeListNode Node { get; }

        public TreeListColumn Column { get; }

        public HitInfoType HitInfoType { get; }
    }

    /// <summary>
    /// The tree list's view of a drag event: where the dragged node would go.
    /// </summary>
    public class DXDragEventArgs
    {
        internal DXDragEventArgs(DragInsertPosition position)
        {
            DragInsertPosition = position;
        }

        public DragInsertPosition DragInsertPosition { get; }
    }

    public static class DXDragEventArgsExtension
    {
        /// <summary>
        /// Works out where a drag over the tree list would put the node: before the node under the
        /// pointer (its top quarter), after it (its bottom quarter) or into it.
        /// </summary>
        public static DXDragEventArgs GetDXDragEventArgs(this TreeList treeList, DragEventArgs e)
        {
            return new DXDragEventArgs(treeList.InsertPositionAt(treeList.PointToClient(new Point(e.X, e.Y))));
        }
    }

    public class AfterDragNodeEventArgs : EventArgs
    {
        public AfterDragNodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    public delegate void AfterDragNodeEventHandler(object sender, AfterDragNodeEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value)
        {
            Node = node;
            Column = column;
            Value = value;
        }

        public TreeListNode Node { get; }

        public TreeListColumn Column { get; }

        public object Value { get; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>
    /// Asks which editor edits a cell; RepositoryItem may be replaced.
    /// </summary>
    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem repositoryItem)
        {
            Node = node;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public TreeListNode Node { get; }

        public TreeListColumn Column { get; }

        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    /// <summary>
    /// A cell is about to be drawn; Handled means the handler drew it.
    /// </summary>
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, string text)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
            Node = node;
            Column = column;
            CellText = text;
        }

        public GraphicsCache Cache { get; }

        public Graphics Graphics => Cache.Graphics;

        public Rectangle Bounds { get; }

        public AppearanceObject Appearance { get; }

        public TreeListNode Node { get; }

        public TreeListColumn Column { get; }

        public string CellText { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    /// <summary>
    /// A tree of nodes with a value per column.
    /// </summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private int updateCount;
        private bool refreshPending;
        private TreeListNode focusedNode;
        private TreeListColumn focusedColumn;
        private Control editor;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            HideSelection = false;
            FullRowSelect = true;
            // The last column follows the tree list's width (see CellBounds).
            ResizeRedraw = true;
        }

        public TreeListColumnCollection Columns { get; }

        public new TreeListNodes Nodes { get; }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();

        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;

        public event CellValueChangedEventHandler CellValueChanged;

        public event AfterDragNodeEventHandler AfterDragNode;

        /// <summary>
        /// The focused node; setting it selects the node shown for it.
        /// </summary>
        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set
            {
                focusedNode = value;
                if (value?.View != null && value.View.TreeView == this)
                {
                    SelectedNode = value.View;
                }
            }
        }

        public TreeListColumn FocusedColumn
        {
            get { return focusedColumn ?? VisibleColumns.FirstOrDefault(); }
            set { focusedColumn = value; Invalidate(); }
        }

        /// <summary>
        /// Every node, shown or not.
        /// </summary>
        public int AllNodesCount => AllNodes(Nodes).Count();

        /// <summary>
        /// The nodes shown (within expanded parents).
        /// </summary>
        public int VisibleNodesCount => ShownNodes().Count;

        /// <summary>
        /// The position of the first node in view, counting the shown nodes.
        /// </summary>
        public int TopVisibleNodeIndex
        {
            get
            {
                List<TreeNode> shown = ShownNodes();
                return TopNode == null ? 0 : Math.Max(0, shown.IndexOf(TopNode));
            }
            set
            {
                List<TreeNode> shown = ShownNodes();
                if (value >= 0 && value < shown.Count)
                {
                    TopNode = shown[value];
                }
            }
        }

        /// <summary>
        /// How many columns sort the nodes.
        /// </summary>
        public int SortedColumnCount => Columns.Count(c => c.SortOrder != SortOrder.None);

        /// <summary>
        /// Adds a node with the values (one per column) under parent, or at the top for null.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode(this, parentNode, nodeData as object[]);
            (parentNode?.Nodes ?? Nodes).Add(node);
            return node;
        }

        public new void BeginUpdate()
        {
            updateCount++;
            base.BeginUpdate();
        }

        public new void EndUpdate()
        {
            updateCount = Math.Max(0, updateCount - 1);
            base.EndUpdate();
            if (updateCount == 0)
            {
                RefreshNodes();
            }
        }

        public new void ExpandAll()
        {
            foreach (TreeListNode node in AllNodes(Nodes))
            {
                node.SetExpandedState(true);
            }
            RefreshNodes();
            Rebuild();
        }

        public void ClearSorting()
        {
            foreach (TreeListColumn column in Columns)
            {
                column.SortOrder = SortOrder.None;
            }
        }

        /// <summary>
        /// Widens each visible column to its widest text.
        /// </summary>
        public void BestFitColumns()
        {
            foreach (TreeListColumn column in VisibleColumns)
            {
                int width = TextRenderer.MeasureText(column.Caption ?? string.Empty, Font).Width + 8;
                bool first = column == VisibleColumns.First();
                foreach (TreeListNode node in AllNodes(Nodes))
                {
                    // The first column's cells begin after the node's indent (see CellBounds).
                    int indent = 0;
                    for (TreeListNode level = node; first && level != null; level = level.ParentNode)
                        indent += Indent;
                    width = Math.Max(width, TextRenderer.MeasureText(node.GetDisplayText(column), Font).Width + 8 + indent);
                }
                column.Width = Math.Min(width, 400);
            }
            Invalidate();
        }

        /// <summary>
        /// Scrolls the node into view, expanding its parents.
        /// </summary>
        public void MakeNodeVisible(TreeListNode node)
        {
            Rebuild();
            node?.View?.EnsureVisible();
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            Rebuild();
            TreeNode view = GetNodeAt(point);
            TreeListNode node = view?.Tag as TreeListNode;
            return new TreeListHitInfo(node, node == null ? null : ColumnAt(view, point.X));
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        internal IEnumerable<TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible);

        /// <summary>
        /// Shows the nodes again once the current batch of changes is done.
        /// </summary>
        internal void RefreshNodes()
        {
            if (updateCount > 0)
            {
                refreshPending = true;
                return;
            }
            refreshPending = true;
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(Rebuild));
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            refreshPending = true;
            Rebuild();
        }

        /// <summary>
        /// Builds the shown nodes from the visible nodes of the model, keeping which nodes were
        /// expanded and which is focused.
        /// </summary>
        internal void Rebuild()
        {
            if (!refreshPending || updateCount > 0)
            {
                return;
            }
            refreshPending = false;
            base.BeginUpdate();
            try
            {
                base.Nodes.Clear();
                AddViews(Nodes, base.Nodes);
            }
            finally
            {
                base.EndUpdate();
            }
            if (focusedNode?.View != null)
            {
                SelectedNode = focusedNode.View;
            }
        }

        private void AddViews(TreeListNodes nodes, TreeNodeCollection views)
        {
            IEnumerable<TreeListNode> ordered = nodes;
            TreeListColumn sortColumn = Columns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            if (sortColumn != null)
            {
                ordered = sortColumn.SortOrder == SortOrder.Ascending
                    ? nodes.OrderBy(n => n.GetValue(sortColumn), Comparer<object>.Create(CompareValues))
                    : nodes.OrderByDescending(n => n.GetValue(sortColumn), Comparer<object>.Create(CompareValues));
            }
            foreach (TreeListNode node in ordered)
            {
                node.View = null;
                if (!node.Visible)
                {
                    continue;
                }
                TreeNode view = new TreeNode(node.GetDisplayText(VisibleColumns.FirstOrDefault()), node.ImageIndex, node.SelectImageIndex < 0 ? node.ImageIndex : node.SelectImageIndex) { Tag = node };
                node.View = view;
                views.Add(view);
                AddViews(node.Nodes, view.Nodes);
                if (node.Expanded)
                {
                    view.Expand();
                }
            }
        }

        private static int CompareValues(object a, object b)
        {
            if (a is IComparable ca && b != null && a.GetType() == b.GetType())
            {
                return ca.CompareTo(b);
            }
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
        }

        private static IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (TreeListNode child in AllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        private List<TreeNode> ShownNodes()
        {
            List<TreeNode> shown = new List<TreeNode>();
            for (TreeNode node = base.Nodes.Count > 0 ? base.Nodes[0] : null; node != null; node = node.NextVisibleNode)
            {
                shown.Add(node);
            }
            return shown;
        }

        /// <summary>
        /// The cells of a shown node: the first visible column from the node's text position to
        /// its width, the others side by side after it; the last one fills the rest of the tree list's
        /// width, as DevExpress's AutoWidth (on by default) makes the columns fill it.
        /// </summary>
        private IEnumerable<KeyValuePair<TreeListColumn, Rectangle>> CellBounds(TreeNode view, Rectangle textBounds)
        {
            int x = textBounds.X;
            bool first = true;
            TreeListColumn last = VisibleColumns.LastOrDefault();
            foreach (TreeListColumn column in VisibleColumns)
            {
                int width = first ? Math.Max(column.Width - textBounds.X, 40) : column.Width;
                if (column == last)
                {
                    width = Math.Max(width, ClientSize.Width - x);
                }
                yield return new KeyValuePair<TreeListColumn, Rectangle>(column, new Rectangle(x, textBounds.Y, width, textBounds.Height));
                x += width;
                first = false;
            }
        }

        private TreeListColumn ColumnAt(TreeNode view, int x)
        {
            foreach (KeyValuePair<TreeListColumn, Rectangle> cell in CellBounds(view, view.Bounds))
            {
                if (x < cell.Value.Right)
                {
                    return cell.Key;
                }
            }
            return VisibleColumns.LastOrDefault();
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeListNode node = e.Node.Tag as TreeListNode;
            if (node == null || e.Bounds.IsEmpty)
            {
                e.DrawDefault = true;
                base.OnDrawNode(e);
                return;
            }
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            GraphicsCache cache = new GraphicsCache(e.Graphics);
            foreach (KeyValuePair<TreeListColumn, Rectangle> cell in CellBounds(e.Node, e.Bounds))
            {
                AppearanceObject appearance = new AppearanceObject
                {
                    BackColor = selected ? SystemColors.Highlight : BackColor,
                    ForeColor = selected ? SystemColors.HighlightText : ForeColor,
                    Font = Font
                };
                string text = CellDisplayText(node, cell.Key);
                CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(cache, cell.Value, appearance, node, cell.Key, text);
                CustomDrawNodeCell?.Invoke(this, args);
                if (args.Handled)
                {
                    continue;
                }
                appearance.DrawBackground(cache, cell.Value);
                if (selected && cell.Key == FocusedColumn)
                {
                    ControlPaint.DrawFocusRectangle(e.Graphics, cell.Value);
                }
                TextRenderer.DrawText(e.Graphics, args.CellText, appearance.Font ?? Font, cell.Value, appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
        }

        /// <summary>
        /// The editor of a cell: the one CustomNodeCellEdit chooses, else the column's.
        /// </summary>
        private RepositoryItem CellEditor(TreeListNode node, TreeListColumn column)
        {
            GetCustomNodeCellEditEventArgs args = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, args);
            return args.RepositoryItem;
        }

        /// <summary>
        /// A cell's value as its editor shows it (a list's description, a password's mask), or as
        /// the column's format shows it where the editor has no format of its own.
        /// </summary>
        private string CellDisplayText(TreeListNode node, TreeListColumn column)
        {
            RepositoryItem item = CellEditor(node, column);
            object value = node.GetValue(column);
            if (item == null || value == null || value is DBNull
                || (string.IsNullOrEmpty(item.DisplayFormat.FormatString) && !string.IsNullOrEmpty(column.Format.FormatString)))
                return node.GetDisplayText(column);
            return item.GetDisplayText(value);
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            (e.Node?.Tag as TreeListNode)?.SetExpandedState(true);
            base.OnAfterExpand(e);
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            (e.Node?.Tag as TreeListNode)?.SetExpandedState(false);
            base.OnAfterCollapse(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            focusedNode = e.Node?.Tag as TreeListNode;
            base.OnAfterSelect(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            CloseEditor(true);
            TreeNode view = GetNodeAt(e.Location);
            if (view != null)
            {
                SelectedNode = view;
                focusedColumn = ColumnAt(view, e.X);
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (GetNodeAt(e.Location) != null)
            {
                ShowEditor();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            if (e.KeyCode == Keys.F2 || (e.KeyCode == Keys.Enter && OptionsBehavior.Editable))
            {
                ShowEditor();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Tab && OptionsNavigation.UseTabKey)
            {
                List<TreeListColumn> columns = VisibleColumns.ToList();
                int index = columns.IndexOf(FocusedColumn) + (e.Shift ? -1 : 1);
                if (index >= 0 && index < columns.Count)
                {
                    FocusedColumn = columns[index];
                    e.Handled = true;
                }
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return ((keyData & Keys.KeyCode) == Keys.Tab && OptionsNavigation.UseTabKey) || base.IsInputKey(keyData);
        }

        /// <summary>
        /// Edits the focused cell of the focused node in place, when editing is allowed: a check
        /// editor flips the value, list editors offer their items, a date editor a date picker,
        /// any other a text box.
        /// </summary>
        private void ShowEditor()
        {
            TreeListNode node = FocusedNode;
            TreeListColumn column = FocusedColumn;
            if (!OptionsBehavior.Editable || node?.View == null || column == null)
            {
                return;
            }
            RepositoryItem item = CellEditor(node, column);
            if (item != null && item.ReadOnly)
            {
                return;
            }
            if (item is RepositoryItemCheckEdit)
            {
                object value = node.GetValue(column);
                SetCellValue(node, column, !(value is bool b && b));
                return;
            }
            Rectangle bounds = CellBounds(node.View, node.View.Bounds).FirstOrDefault(c => c.Key == column).Value;
            object current = node.GetValue(column);
            if (item is RepositoryItemImageComboBox images)
            {
                ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Description", ValueMember = "Value" };
                box.Items.AddRange(images.Items.ToArray());
                box.SelectedItem = images.Items.GetItem(current);
                editor = box;
            }
            else if (item is RepositoryItemLookUpEdit lookUp)
            {
                ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DataSource = lookUp.DataSource, DisplayMember = lookUp.DisplayMember, ValueMember = lookUp.ValueMember };
                editor = box;
            }
            else if (item is RepositoryItemComboBox combo)
            {
                ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
                box.Items.AddRange(combo.Items.ToArray());
                box.Text = node.GetDisplayText(column);
                editor = box;
            }
            else if (item is RepositoryItemDateEdit)
            {
                editor = new DateTimePicker { Value = current is DateTime date && date >= DateTimePicker.MinimumDateTime ? date : DateTime.Today };
            }
            else
            {
                editor = new TextBox { Text = node.GetDisplayText(column), PasswordChar = (item as RepositoryItemTextEdit)?.PasswordChar ?? '\0' };
            }
            editor.Bounds = bounds;
            editor.Tag = new KeyValuePair<TreeListNode, TreeListColumn>(node, column);
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    CloseEditor(e.KeyCode == Keys.Enter);
                    e.Handled = true;
                }
            };
            // The value is taken as the focus leaves (a button's click that moves the focus first
            // reads it), the editor closed once the focus has moved.
            editor.LostFocus += (s, e) =>
            {
                if (editor == s)
                {
                    CommitEditor(editor);
                }
                BeginInvoke(new Action(() => CloseEditor(true)));
            };
            Controls.Add(editor);
            if (editor is ComboBox bound && bound.DataSource != null && current != null)
            {
                bound.SelectedValue = current;
            }
            editor.Focus();
        }

        private void CloseEditor(bool accept)
        {
            Control open = editor;
            if (open == null)
            {
                return;
            }
            editor = null;
            if (accept)
            {
                CommitEditor(open);
            }
            Controls.Remove(open);
            open.Dispose();
            Focus();
        }

        private void CommitEditor(Control open)
        {
            KeyValuePair<TreeListNode, TreeListColumn> cell = (KeyValuePair<TreeListNode, TreeListColumn>)open.Tag;
            // Lists give the chosen item's value, the date editor its date, others their text.
            object value = open.Text;
            if (open is ComboBox box && box.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                value = box.SelectedItem is ImageComboBoxItem image ? image.Value : box.SelectedValue ?? box.SelectedItem;
            }
            else if (open is DateTimePicker picker)
            {
                value = picker.Value;
            }
            if (!Equals(value, cell.Key.GetValue(cell.Value)) && !(value is string text && text == cell.Key.GetDisplayText(cell.Value)))
            {
                SetCellValue(cell.Key, cell.Value, value);
            }
        }

        private void SetCellValue(TreeListNode node, TreeListColumn column, object value)
        {
            node.SetValue(column, value);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, value));
            Invalidate();
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (OptionsDragAndDrop.DragNodesMode != DragNodesMode.None && (e.Item as TreeNode)?.Tag is TreeListNode node)
            {
                AllowDrop = true;
                DoDragDrop(new DataObject(typeof(TreeListNode).FullName, node), DragDropEffects.Move);
            }
        }

        internal DragInsertPosition InsertPositionAt(Point point)
        {
            TreeNode view = GetNodeAt(point);
            if (view == null)
            {
                return DragInsertPosition.None;
            }
            int offset = point.Y - view.Bounds.Top;
            int quarter = Math.Max(1, view.Bounds.Height / 4);
            return offset < quarter ? DragInsertPosition.Before : offset >= view.Bounds.Height - quarter ? DragInsertPosition.After : DragInsertPosition.None;
        }

        /// <summary>
        /// Moves a dropped node (when the drag-over handlers allowed the move) into, before or
        /// after the node under the pointer, then raises AfterDragNode.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            TreeListNode node = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            if (node == null || e.Effect == DragDropEffects.None)
            {
                return;
            }
            Point point = PointToClient(new Point(e.X, e.Y));
            TreeListNode target = GetNodeAt(point)?.Tag as TreeListNode;
            DragInsertPosition position = InsertPositionAt(point);
            if (target == node)
            {
                return;
            }
            (node.ParentNode?.Nodes ?? Nodes).Remove(node);
            if (target == null)
            {
                Nodes.Add(node);
            }
            else if (position == DragInsertPosition.None)
            {
                target.Nodes.Add(node);
            }
            else
            {
                TreeListNodes siblings = target.ParentNode?.Nodes ?? Nodes;
                siblings.Insert(siblings.IndexOf(target) + (position == DragInsertPosition.After ? 1 : 0), node);
            }
            focusedNode = node;
            AfterDragNode?.Invoke(this, new AfterDragNodeEventArgs(node));
        }
    }
}
