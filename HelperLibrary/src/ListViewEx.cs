/*
 * Keeps the sort state in two fields, which the properties and header clicks change. Every change
 * goes through ApplySort, which installs an ItemComparer as the sorter and also moves the items
 * into order itself. UseStylishHeader turns on owner drawing, so the item and subitem handlers
 * hand rows back to default drawing while the header handler paints a gradient and puts an arrow
 * on the sorted column. ItemComparer reads one subitem's text and picks a number, date or text
 * comparison for each pair.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HelperLibrary
{
    /// <summary>
    /// A details list view that sorts by a column (SortColumn; clicking a header sorts by it, a second
    /// click reverses the order) and can draw its headers with a gradient.
    /// </summary>
    public class ListViewEx : ListView
    {
        private int sortColumn = -1;
        private SortOrder sortOrder = SortOrder.Ascending;
        private bool useStylishHeader;

        public ListViewEx()
        {
            View = View.Details;
            FullRowSelect = true;
        }

        /// <summary>The column the items are sorted by; -1 for none.</summary>
        public int SortColumn
        {
            get { return sortColumn; }
            set
            {
                sortColumn = value;
                ApplySort();
            }
        }

        public SortOrder SortDirection
        {
            get { return sortOrder; }
            set { sortOrder = value; ApplySort(); }
        }

        /// <summary>True to draw the column headers with a gradient.</summary>
        public bool UseStylishHeader
        {
            get { return useStylishHeader; }
            set
            {
                useStylishHeader = value;
                OwnerDraw = value;
                Invalidate();
            }
        }

        private void ApplySort()
        {
            // Dropping the sorter leaves the items in whatever order they have now; nothing
            // restores the order they were added in.
            if (sortColumn < 0 || sortOrder == SortOrder.None)
            {
                ListViewItemSorter = null;
                return;
            }
            ItemComparer comparer = new ItemComparer(sortColumn, sortOrder);
            ListViewItemSorter = comparer;
            // The items are also put in order here, as not every ListView sorts on Sort().
            ListViewItem[] items = new ListViewItem[Items.Count];
            Items.CopyTo(items, 0);
            // Array.Sort is not stable, so items that compare equal may change their relative
            // order each time the list is sorted.
            Array.Sort(items, comparer.Compare);
            BeginUpdate();
            try
            {
                // Walks the positions in order and moves the item that belongs at i there when it
                // is not already in place. Earlier positions are already settled, so each move
                // only disturbs later ones. Example: C, A, B sorted to A, B, C. At 0, A is moved
                // to the front, giving A, C, B. At 1, B is moved, giving A, B, C. Position 2
                // already matches.
                for (int i = 0; i < items.Length; i++)
                {
                    if (Items[i] != items[i])
                    {
                        Items.Remove(items[i]);
                        Items.Insert(i, items[i]);
                    }
                }
            }
            finally
            {
                // Sits in finally so that the control resumes painting even if a move throws.
                EndUpdate();
            }
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            if (e.Column == sortColumn)
            {
                // The fields are set directly so that ApplySort runs only once, not once for each
                // property setter.
                sortOrder = sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            }
            else
            {
                sortColumn = e.Column;
                sortOrder = SortOrder.Ascending;
            }
            ApplySort();
            // The base call raises ColumnClick, and it comes after sorting, so handlers already
            // see the new SortColumn and SortDirection.
            base.OnColumnClick(e);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            if (!useStylishHeader)
            {
                e.DrawDefault = true;
                base.OnDrawColumnHeader(e);
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(e.Bounds, SystemColors.ControlLightLight, SystemColors.ControlDark, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, e.Bounds.Right - 1, e.Bounds.Top, e.Bounds.Right - 1, e.Bounds.Bottom);
            string text = e.Header.Text + (e.ColumnIndex == sortColumn ? (sortOrder == SortOrder.Ascending ? " \u25B2" : " \u25BC") : string.Empty);
            // The bounds are narrowed by 3 pixels on each side so that the text clears the
            // separator line.
            TextRenderer.DrawText(e.Graphics, text, Font, Rectangle.Inflate(e.Bounds, -3, 0), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // OwnerDraw applies to rows as well as headers, so rows are handed back to default
            // drawing here and in OnDrawSubItem.
            e.DrawDefault = true;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawSubItem(e);
        }

        /// <summary>Orders items by a column's text: as numbers or dates when both read as such.</summary>
        public class ItemComparer : IComparer
        {
            private readonly int column;
            private readonly SortOrder order;

            public ItemComparer(int column, SortOrder order)
            {
                this.column = column;
                this.order = order;
            }

            public int Compare(object x, object y)
            {
                string a = TextOf(x as ListViewItem);
                string b = TextOf(y as ListViewItem);
                int result;
                if (double.TryParse(a, out double da) && double.TryParse(b, out double db))
                {
                    // This runs only when both texts parse, in the current culture. For example, 9
                    // and 10 order as numbers, 9 before 10, whereas as text 10 would come first.
                    result = da.CompareTo(db);
                }
                else if (DateTime.TryParse(a, out DateTime ta) && DateTime.TryParse(b, out DateTime tb))
                {
                    result = ta.CompareTo(tb);
                }
                else
                {
                    result = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
                }
                return order == SortOrder.Descending ? -result : result;
            }

            private string TextOf(ListViewItem item)
            {
                // A missing item, or a column past the item's last subitem, reads as empty text
                // and so falls to the text comparison.
                if (item == null || column >= item.SubItems.Count)
                {
                    return string.Empty;
                }
                return item.SubItems[column].Text ?? string.Empty;
            }
        }
    }
}
