using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HelperLibrary.TreeList
{
    /// <summary>How a node's check box changed: by the user or by code.</summary>
    public enum TreeListViewAction
    {
        Unknown,
        ByMouse,
        ByKeyboard,
        ByCode,
    }

    /// <summary>How a node's check box is drawn.</summary>
    public enum CheckBoxStyles
    {
        None,
        ToggleBox,
    }

    /// <summary>Two-state boxes, or three-state boxes whose parent shows whether all, none or some children are checked.</summary>
    public enum CheckBoxTypes
    {
        TwoState,
        TripleState,
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(Node node, TreeListViewAction action)
        {
            Node = node;
            Action = action;
        }

        public Node Node { get; private set; }

        public TreeListViewAction Action { get; private set; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    /// <summary>The text of one column of a node.</summary>
    public class Cell
    {
        public Cell() : this(string.Empty) { }

        public Cell(string text)
        {
            Text = text ?? string.Empty;
        }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>Colours of a node's row.</summary>
    public class TextFormatting
    {
        public Color BackColor { get; set; } = Color.Empty;

        public Color ForeColor { get; set; } = Color.Empty;
    }

    /// <summary>Row settings of the tree.</summary>
    public class RowOptions
    {
        private readonly TreeListView owner;

        internal RowOptions(TreeListView owner)
        {
            this.owner = owner;
        }

        public int ItemHeight
        {
            get { return owner.ItemHeight; }
            set { owner.ItemHeight = value; }
        }
    }

    /// <summary>A column of the tree: its caption and widths.</summary>
    public class TreeListColumn
    {
        public TreeListColumn(string fieldName)
        {
            FieldName = fieldName;
            Caption = fieldName;
            Width = 100;
        }

        public string FieldName { get; private set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public int MinWidth { get; set; }

        /// <summary>Share of the free width the column takes when the columns are fitted to the tree.</summary>
        public float AutoSizeRatio { get; set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
    }

    /// <summary>
    /// A node of the tree: a cell per column, a check box that can have three states (a parent
    /// shows checked, unchecked or indeterminate from its children) and an id.
    /// </summary>
    public class Node : TreeNode
    {
        private Cell[] cells = new Cell[0];
        private CheckState checkState = CheckState.Unchecked;

        public int Id { get; set; }

        public TextFormatting RowFormat { get; set; }

        public CheckBoxStyles CheckBoxStyle { get; set; } = CheckBoxStyles.ToggleBox;

        public CheckBoxTypes CheckBoxType { get; set; } = CheckBoxTypes.TwoState;

        /// <summary>The image of the node in the tree's Images.</summary>
        public int ImageId
        {
            get { return ImageIndex; }
            set { ImageIndex = value; SelectedImageIndex = value; }
        }

        public IList<Cell> Cells { get { return cells; } }

        /// <summary>Sets the node's cells, one per column; the first is its text in the tree.</summary>
        public void SetData(params Cell[] data)
        {
            cells = data ?? new Cell[0];
            Text = cells.Length > 0 ? cells[0].Text : string.Empty;
        }

        public CheckState CheckState
        {
            get { return checkState; }
        }

        /// <summary>
        /// Sets the check state and passes it on: down to every child (checked or unchecked), and
        /// up to the parents, which become indeterminate when their children differ. The tree raises
        /// NodeCheckStateChanged.
        /// </summary>
        public void ChangeCheckBoxToNext(TreeListViewAction action, CheckState state)
        {
            SetState(state);
            if (state != CheckState.Indeterminate)
            {
                SetChildren(this, state);
            }
            for (Node parent = Parent as Node; parent != null; parent = parent.Parent as Node)
            {
                parent.SetState(parent.StateFromChildren());
            }
            (TreeView as TreeListView)?.RaiseNodeCheckStateChanged(this, action);
        }

        /// <summary>Moves the box to its next state, as a click does: checked to unchecked, else checked.</summary>
        public void ChangeCheckBoxToNext(TreeListViewAction action)
        {
            ChangeCheckBoxToNext(action, checkState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
        }

        private static void SetChildren(TreeNode node, CheckState state)
        {
            foreach (TreeNode child in node.Nodes)
            {
                if (child is Node childNode)
                {
                    childNode.SetState(state);
                }
                SetChildren(child, state);
            }
        }

        private CheckState StateFromChildren()
        {
            if (CheckBoxType != CheckBoxTypes.TripleState || Nodes.Count == 0)
            {
                return checkState;
            }
            bool anyChecked = false;
            bool anyUnchecked = false;
            foreach (TreeNode child in Nodes)
            {
                CheckState childState = child is Node childNode ? childNode.checkState : (child.Checked ? CheckState.Checked : CheckState.Unchecked);
                anyChecked |= childState != CheckState.Unchecked;
                anyUnchecked |= childState != CheckState.Checked;
            }
            return anyChecked && anyUnchecked ? CheckState.Indeterminate : (anyChecked ? CheckState.Checked : CheckState.Unchecked);
        }

        internal void SetState(CheckState state)
        {
            checkState = state;
            TreeListView tree = TreeView as TreeListView;
            if (tree != null)
            {
                tree.SettingCheck = true;
            }
            try
            {
                Checked = state == CheckState.Checked;
            }
            finally
            {
                if (tree != null)
                {
                    tree.SettingCheck = false;
                }
            }
            if (tree != null && !tree.IsDisposed)
            {
                tree.Invalidate(Bounds);
            }
        }
    }

    /// <summary>
    /// A tree with check boxes and columns: each node shows its cells in the columns; the user may
    /// change the boxes only while AllowCheckBoxEdit is true.
    /// </summary>
    public class TreeListView : TreeView, ISupportInitialize
    {
        private readonly TreeListColumnCollection columns = new TreeListColumnCollection();
        private readonly RowOptions rowOptions;

        public TreeListView()
        {
            CheckBoxes = true;
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            FullRowSelect = false;
            HideSelection = false;
            rowOptions = new RowOptions(this);
        }

        /// <summary>Raised after a node's check state changed (by the user or by ChangeCheckBoxToNext).</summary>
        public event NodeEventHandler NodeCheckStateChanged;

        public TreeListColumnCollection Columns { get { return columns; } }

        public RowOptions RowOptions { get { return rowOptions; } }

        public ImageList Images
        {
            get { return ImageList; }
            set { ImageList = value; }
        }

        /// <summary>False keeps the user from changing the check boxes.</summary>
        public bool AllowCheckBoxEdit { get; set; } = true;

        public bool AllowColumnReorder { get; set; }

        public bool MultiSelect { get; set; }

        internal bool SettingCheck { get; set; }

        public void BeginInit() { BeginUpdate(); }

        public void EndInit() { EndUpdate(); }

        public void ExpandNodes()
        {
            ExpandAll();
        }

        /// <summary>
        /// Widens each column to its widest text (not below MinWidth); with fillWidth, free width
        /// left over is shared out by AutoSizeRatio.
        /// </summary>
        public void ResizeColumnToBestWidth(bool fillWidth)
        {
            if (columns.Count == 0)
            {
                return;
            }
            int[] widths = new int[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                widths[i] = Math.Max(columns[i].MinWidth, TextRenderer.MeasureText(columns[i].Caption ?? string.Empty, Font).Width + 8);
            }
            MeasureNodes(Nodes, widths, 0);
            int used = 0;
            for (int i = 0; i < widths.Length; i++)
            {
                used += widths[i];
            }
            float ratios = 0;
            columns.ForEach(c => ratios += c.AutoSizeRatio);
            int free = ClientSize.Width - used;
            for (int i = 0; i < columns.Count; i++)
            {
                int extra = fillWidth && free > 0 && ratios > 0 ? (int)(free * columns[i].AutoSizeRatio / ratios) : 0;
                columns[i].Width = widths[i] + extra;
            }
            Invalidate();
        }

        private void MeasureNodes(TreeNodeCollection nodes, int[] widths, int depth)
        {
            foreach (TreeNode node in nodes)
            {
                if (node is Node listNode)
                {
                    for (int i = 0; i < widths.Length && i < listNode.Cells.Count; i++)
                    {
                        int width = TextRenderer.MeasureText(listNode.Cells[i].Text, Font).Width + 8 + (i == 0 ? (depth + 1) * Indent + 40 : 0);
                        widths[i] = Math.Max(widths[i], width);
                    }
                }
                MeasureNodes(node.Nodes, widths, depth + 1);
            }
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            if (!SettingCheck && !AllowCheckBoxEdit)
            {
                e.Cancel = true;
            }
            base.OnBeforeCheck(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!SettingCheck && e.Node is Node node)
            {
                TreeListViewAction action = e.Action == TreeViewAction.ByKeyboard ? TreeListViewAction.ByKeyboard :
                    e.Action == TreeViewAction.ByMouse ? TreeListViewAction.ByMouse : TreeListViewAction.ByCode;
                node.ChangeCheckBoxToNext(action, e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
            }
        }

        internal void RaiseNodeCheckStateChanged(Node node, TreeListViewAction action)
        {
            NodeCheckStateChanged?.Invoke(this, new NodeEventArgs(node, action));
        }

        /// <summary>Draws the node's first cell at its place in the tree and the other cells in their columns.</summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            Node node = e.Node as Node;
            if (node == null || columns.Count == 0 || e.Bounds.IsEmpty)
            {
                e.DrawDefault = true;
                base.OnDrawNode(e);
                return;
            }
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            Color back = selected ? SystemColors.Highlight : (node.RowFormat != null && !node.RowFormat.BackColor.IsEmpty ? node.RowFormat.BackColor : BackColor);
            Color fore = selected ? SystemColors.HighlightText : (node.RowFormat != null && !node.RowFormat.ForeColor.IsEmpty ? node.RowFormat.ForeColor : ForeColor);
            int firstRight = Math.Max(e.Bounds.Right, columns[0].Width);
            Rectangle first = new Rectangle(e.Bounds.X, e.Bounds.Y, firstRight - e.Bounds.X, e.Bounds.Height);
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, first);
            }
            if (node.CheckState == CheckState.Indeterminate)
            {
                e.Graphics.DrawString("\u25A0", Font, SystemBrushes.GrayText, e.Bounds.X - 2, e.Bounds.Y);
            }
            TextRenderer.DrawText(e.Graphics, node.Cells.Count > 0 ? node.Cells[0].Text : node.Text, Font, first, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            int x = firstRight;
            for (int i = 1; i < columns.Count; i++)
            {
                Rectangle cell = new Rectangle(x, e.Bounds.Y, columns[i].Width, e.Bounds.Height);
                string text = i < node.Cells.Count ? node.Cells[i].Text : string.Empty;
                TextRenderer.DrawText(e.Graphics, text, Font, cell, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                x += columns[i].Width;
            }
        }
    }
}
