// Stand-in for the CodeProject TreeListView control (System.Windows.Forms.TreeListView,
// TreeListViewItem, TreeListViewItemCollection): a ListView in Details view whose items hold
// child items. A parent's children are shown, indented, below it while it is expanded; a click
// on the [+]/[-] box, a double-click, Right/+ or Left/- expands or collapses an item.
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// The kinds of check boxes a TreeListView shows. Simple boxes check only the item clicked.
    /// </summary>
    public enum CheckBoxesTypes
    {
        None,
        Simple
    }

    /// <summary>
    /// A list view of items that have child items.
    /// </summary>
    public class TreeListView : ListView
    {
        private bool rebuilding;
        private CheckBoxesTypes checkBoxes;

        public TreeListView()
        {
            View = View.Details;
            FullRowSelect = true;
            OwnerDraw = true;
            Items = new TreeListViewItemCollection(this, null);
        }

        private const int Indent = 16;

        /// <summary>
        /// The top-level items.
        /// </summary>
        public new TreeListViewItemCollection Items { get; }

        public new CheckBoxesTypes CheckBoxes
        {
            get { return checkBoxes; }
            set
            {
                checkBoxes = value;
                base.CheckBoxes = value != CheckBoxesTypes.None;
            }
        }

        /// <summary>
        /// Orders the items of each level when Sorting is not None.
        /// </summary>
        public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer { get; set; } = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();

        public int SortColumn
        {
            get { return Comparer.Column; }
            set { Comparer.Column = value; }
        }

        /// <summary>
        /// The order of the items within each level (the list itself is never sorted flat).
        /// </summary>
        public new SortOrder Sorting
        {
            get { return Comparer.SortOrder; }
            set { Comparer.SortOrder = value; }
        }

        /// <summary>
        /// Whether the column headers are drawn in the control's own style; the headers here are
        /// the list view's.
        /// </summary>
        public bool UseStylishHeader { get; set; }

        /// <summary>
        /// Shows the rows again after items were added, removed, expanded or collapsed.
        /// </summary>
        internal void Rebuild()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Rebuild));
                return;
            }
            TreeListViewItem focused = FocusedItem as TreeListViewItem;
            rebuilding = true;
            BeginUpdate();
            try
            {
                base.Items.Clear();
                List<ListViewItem> shown = new List<ListViewItem>();
                AddShown(Items, shown);
                base.Items.AddRange(shown.ToArray());
                if (focused != null && focused.ListView == this)
                {
                    focused.Focused = true;
                }
            }
            finally
            {
                EndUpdate();
                rebuilding = false;
            }
        }

        private static void AddShown(TreeListViewItemCollection items, List<ListViewItem> shown)
        {
            foreach (TreeListViewItem item in items)
            {
                shown.Add(item);
                if (item.IsExpanded)
                {
                    AddShown(item.Items, shown);
                }
            }
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            if (!rebuilding)
            {
                base.OnItemChecked(e);
            }
        }

        protected override void OnItemCheck(ItemCheckEventArgs e)
        {
            if (!rebuilding)
            {
                base.OnItemCheck(e);
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        /// <summary>
        /// Draws the first column indented by level, after the check box, with the item's
        /// [+]/[-] box when it has children, its image and its text; other columns as usual.
        /// </summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            TreeListViewItem item = e.Item as TreeListViewItem;
            if (e.ColumnIndex != 0 || item == null)
            {
                e.DrawDefault = true;
                return;
            }
            bool selected = e.Item.Selected;
            Rectangle bounds = e.Bounds;
            using (Brush back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
            {
                e.Graphics.FillRectangle(back, bounds);
            }
            int x = bounds.X + 2;
            if (base.CheckBoxes)
            {
                CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(x, bounds.Y + (bounds.Height - 13) / 2),
                    item.Checked ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
                x += 16;
            }
            x += item.Level * Indent;
            if (item.Items.Count > 0)
            {
                Rectangle box = new Rectangle(x + 2, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
                e.Graphics.FillRectangle(SystemBrushes.Window, box);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, box);
                e.Graphics.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.X + 6, box.Y + 4);
                if (!item.IsExpanded)
                {
                    e.Graphics.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Y + 6);
                }
            }
            x += Indent;
            if (SmallImageList != null && item.ImageIndex >= 0 && item.ImageIndex < SmallImageList.Images.Count)
            {
                SmallImageList.Draw(e.Graphics, x, bounds.Y + (bounds.Height - SmallImageList.ImageSize.Height) / 2, item.ImageIndex);
                x += SmallImageList.ImageSize.Width + 2;
            }
            TextRenderer.DrawText(e.Graphics, item.Text, Font, new Rectangle(x, bounds.Y, bounds.Right - x, bounds.Height),
                selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (GetItemAt(e.X, e.Y) is TreeListViewItem item && item.Items.Count > 0)
            {
                int box = item.GetBounds(ItemBoundsPortion.Entire).X + 2 + (base.CheckBoxes ? 16 : 0) + item.Level * Indent;
                if (e.X >= box && e.X < box + Indent)
                {
                    item.IsExpanded = !item.IsExpanded;
                }
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (FocusedItem is TreeListViewItem item)
            {
                item.IsExpanded = !item.IsExpanded;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (FocusedItem is TreeListViewItem item)
            {
                if ((e.KeyCode == Keys.Right || e.KeyCode == Keys.Add) && !item.IsExpanded && item.Items.Count > 0)
                {
                    item.IsExpanded = true;
                    e.Handled = true;
                }
                else if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract) && item.IsExpanded)
                {
                    item.IsExpanded = false;
                    e.Handled = true;
                }
            }
            base.OnKeyDown(e);
        }
    }

    /// <summary>
    /// An item of a TreeListView, with its child items.
    /// </summary>
    public class TreeListViewItem : ListViewItem
    {
        private bool expanded;

        public TreeListViewItem()
        {
            Items = new TreeListViewItemCollection(null, this);
        }

        public TreeListViewItem(string text) : base(text)
        {
            Items = new TreeListViewItemCollection(null, this);
        }

        public TreeListViewItem(string text, int imageIndex) : base(text, imageIndex)
        {
            Items = new TreeListViewItemCollection(null, this);
        }

        /// <summary>
        /// The child items.
        /// </summary>
        public TreeListViewItemCollection Items { get; }

        /// <summary>
        /// The item this one is a child of, or null for a top-level item.
        /// </summary>
        public TreeListViewItem Parent { get; internal set; }

        /// <summary>
        /// 0 for a top-level item, 1 for its children, and so on.
        /// </summary>
        public int Level => Parent == null ? 0 : Parent.Level + 1;

        internal TreeListView TreeListView { get; set; }

        internal TreeListView Tree => Parent?.Tree ?? TreeListView;

        /// <summary>
        /// Whether the children are shown.
        /// </summary>
        internal bool IsExpanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                Tree?.Rebuild();
            }
        }
    }

    /// <summary>
    /// The items of a TreeListView or the children of an item.
    /// </summary>
    public class TreeListViewItemCollection : Collection<TreeListViewItem>
    {
        private readonly TreeListView tree;
        private readonly TreeListViewItem parent;

        internal TreeListViewItemCollection(TreeListView tree, TreeListViewItem parent)
        {
            this.tree = tree;
            this.parent = parent;
        }

        private TreeListView Tree => tree ?? parent?.Tree;

        protected override void InsertItem(int index, TreeListViewItem item)
        {
            TreeListViewItemCollectionComparer comparer = Tree?.Comparer;
            if (comparer != null && comparer.SortOrder != SortOrder.None)
            {
                index = 0;
                while (index < Count && comparer.Compare(this[index], item) <= 0)
                {
                    index++;
                }
            }
            item.Parent = parent;
            item.TreeListView = tree;
            base.InsertItem(index, item);
            Tree?.Rebuild();
        }

        protected override void RemoveItem(int index)
        {
            TreeListViewItem item = this[index];
            base.RemoveItem(index);
            item.Parent = null;
            item.TreeListView = null;
            Tree?.Rebuild();
        }

        protected override void ClearItems()
        {
            foreach (TreeListViewItem item in this)
            {
                item.Parent = null;
                item.TreeListView = null;
            }
            base.ClearItems();
            Tree?.Rebuild();
        }

        /// <summary>
        /// Compares two items by the text of one column, in the chosen order.
        /// </summary>
        public class TreeListViewItemCollectionComparer : IComparer
        {
            public int Column { get; set; }

            public SortOrder SortOrder { get; set; }

            public int Compare(object x, object y)
            {
                string a = Text(x as ListViewItem);
                string b = Text(y as ListViewItem);
                int result = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
                return SortOrder == SortOrder.Descending ? -result : result;
            }

            private string Text(ListViewItem item)
            {
                if (item == null)
                {
                    return string.Empty;
                }
                return Column < item.SubItems.Count ? item.SubItems[Column].Text : string.Empty;
            }
        }
    }
}
