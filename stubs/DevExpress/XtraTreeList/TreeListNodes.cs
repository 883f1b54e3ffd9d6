// Stand-in for the node and column model of DevExpress XtraTreeList
// (DevExpress.XtraTreeList.Nodes: TreeListNode, TreeListNodes; DevExpress.XtraTreeList.Columns:
// TreeListColumn): nodes hold one value per column and may be hidden; the TreeList stand-in
// shows the visible ones.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>
    /// A column of a tree list: its caption, the position of its values in each node, and how
    /// the nodes are sorted by it.
    /// </summary>
    public class TreeListColumn
    {
        private bool visible = true;
        private SortOrder sortOrder;
        private int width = 100;

        internal TreeList TreeList { get; set; }

        public string Name { get; set; }

        public string Caption { get; set; }

        public string FieldName { get; set; }

        /// <summary>
        /// The position of the column's value in each node's values.
        /// </summary>
        public int AbsoluteIndex => TreeList?.Columns.IndexOf(this) ?? -1;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; TreeList?.RefreshNodes(); }
        }

        /// <summary>
        /// The place among the visible columns; below zero hides the column.
        /// </summary>
        public int VisibleIndex
        {
            get { return visible ? AbsoluteIndex : -1; }
            set { Visible = value >= 0; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; TreeList?.Invalidate(); }
        }

        /// <summary>
        /// Sorts the nodes of each level by this column's values.
        /// </summary>
        public SortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; TreeList?.RefreshNodes(); }
        }

        /// <summary>
        /// The editor of the column's cells, when the nodes do not choose their own.
        /// </summary>
        public RepositoryItem ColumnEdit { get; set; }

        public FormatInfo Format { get; } = new FormatInfo();
    }

    /// <summary>
    /// The columns of a tree list.
    /// </summary>
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList owner;

        internal TreeListColumnCollection(TreeList owner)
        {
            this.owner = owner;
        }

        public TreeListColumn this[string fieldName] => ((List<TreeListColumn>)Items).Find(c => c.FieldName == fieldName || c.Name == fieldName);

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            base.InsertItem(index, item);
            item.TreeList = owner;
            owner.RefreshNodes();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// A node of a tree list, with one value per column and its child nodes.
    /// </summary>
    public class TreeListNode
    {
        private readonly List<object> values = new List<object>();
        private bool visible = true;
        private int imageIndex = -1;
        private int selectImageIndex = -1;
        private bool expanded;

        internal TreeListNode(TreeList treeList, TreeListNode parent, object[] values)
        {
            TreeList = treeList;
            ParentNode = parent;
            if (values != null)
            {
                this.values.AddRange(values);
            }
            Nodes = new TreeListNodes(treeList, this);
        }

        internal TreeList TreeList { get; }

        /// <summary>
        /// The node shown for this one, while it is shown.
        /// </summary>
        internal TreeNode View { get; set; }

        public TreeListNode ParentNode { get; internal set; }

        public TreeListNodes Nodes { get; }

        public object Tag { get; set; }

        /// <summary>
        /// Whether the node (and so its children) is shown.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    TreeList?.RefreshNodes();
                }
            }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; TreeList?.RefreshNodes(); }
        }

        public int SelectImageIndex
        {
            get { return selectImageIndex; }
            set { selectImageIndex = value; TreeList?.RefreshNodes(); }
        }

        /// <summary>
        /// Whether the node is the focused one.
        /// </summary>
        public bool Selected
        {
            get { return TreeList != null && TreeList.FocusedNode == this; }
            set
            {
                if (TreeList != null && value)
                {
                    TreeList.FocusedNode = this;
                }
                else if (TreeList != null && TreeList.FocusedNode == this)
                {
                    TreeList.FocusedNode = null;
                }
            }
        }

        /// <summary>
        /// Whether the children are shown.
        /// </summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                if (View != null && View.IsExpanded != value)
                {
                    if (value)
                    {
                        View.Expand();
                    }
                    else
                    {
                        View.Collapse();
                    }
                }
            }
        }

        internal void SetExpandedState(bool value)
        {
            expanded = value;
        }

        private TreeListNodes Siblings => ParentNode?.Nodes ?? TreeList?.Nodes;

        /// <summary>
        /// The next node of the same parent, or null.
        /// </summary>
        public TreeListNode NextNode
        {
            get
            {
                int index = Siblings?.IndexOf(this) ?? -1;
                return index >= 0 && index + 1 < Siblings.Count ? Siblings[index + 1] : null;
            }
        }

        public TreeListNode PrevNode
        {
            get
            {
                int index = Siblings?.IndexOf(this) ?? -1;
                return index > 0 ? Siblings[index - 1] : null;
            }
        }

        /// <summary>
        /// The node shown below this one, or null.
        /// </summary>
        public TreeListNode NextVisibleNode => View?.NextVisibleNode?.Tag as TreeListNode;

        public TreeListNode PrevVisibleNode => View?.PrevVisibleNode?.Tag as TreeListNode;

        public object GetValue(object column)
        {
            int index = IndexOf(column);
            return index >= 0 && index < values.Count ? values[index] : null;
        }

        public void SetValue(object column, object value)
        {
            int index = IndexOf(column);
            if (index < 0)
            {
                return;
            }
            while (values.Count <= index)
            {
                values.Add(null);
            }
            values[index] = value;
            TreeList?.Invalidate();
        }

        /// <summary>
        /// The value of a column as it is shown.
        /// </summary>
        public string GetDisplayText(object column)
        {
            object value = GetValue(column);
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn = column as DevExpress.XtraTreeList.Columns.TreeListColumn ?? (TreeList != null && IndexOf(column) >= 0 && IndexOf(column) < TreeList.Columns.Count ? TreeList.Columns[IndexOf(column)] : null);
            if (treeListColumn != null && !string.IsNullOrEmpty(treeListColumn.Format.FormatString))
            {
                return treeListColumn.Format.GetDisplayText(value);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The position of a column's value: a column, its index, or its field name.
        /// </summary>
        private int IndexOf(object column)
        {
            switch (column)
            {
                case DevExpress.XtraTreeList.Columns.TreeListColumn c:
                    return c.AbsoluteIndex;
                case int index:
                    return index;
                case string name:
                    return TreeList?.Columns[name]?.AbsoluteIndex ?? -1;
                default:
                    return -1;
            }
        }
    }

    /// <summary>
    /// The child nodes of a node, or the top nodes of a tree list.
    /// </summary>
    public class TreeListNodes : Collection<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly TreeListNode parent;

        internal TreeListNodes(TreeList treeList, TreeListNode parent)
        {
            this.treeList = treeList;
            this.parent = parent;
        }

        internal TreeListNode Parent => parent;

        protected override void InsertItem(int index, TreeListNode item)
        {
            item.ParentNode = parent;
            base.InsertItem(index, item);
            treeList?.RefreshNodes();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            treeList?.RefreshNodes();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            treeList?.RefreshNodes();
        }
    }
}
