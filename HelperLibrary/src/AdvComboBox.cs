using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace HelperLibrary
{
    /// <summary>
    /// A combo box of <see cref="Item"/> entries (text in Value, data in Tag) that selects by either,
    /// and draws each entry on its own BackColor with an optional border.
    /// </summary>
    public class AdvComboBox : ComboBox
    {
        private Color borderItemColor = Color.Empty;

        public AdvComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>Colour of the line drawn round each entry; Color.Empty for none.</summary>
        public Color BorderItemColor
        {
            get { return borderItemColor; }
            set { borderItemColor = value; Invalidate(); }
        }

        /// <summary>
        /// The Tag of the selected entry (null when nothing is selected); setting it selects the first
        /// entry whose Tag equals the value (compared as text when the types differ), or nothing.
        /// </summary>
        public object SelectedItemTag
        {
            get { return GetTag(SelectedItem); }
            set { SelectedIndex = FindIndex(value, true); }
        }

        /// <summary>
        /// The Value (text) of the selected entry; setting it selects the first entry with that Value,
        /// or nothing.
        /// </summary>
        public object SelectedItemName
        {
            get
            {
                object item = SelectedItem;
                return item is Item<object, object> entry ? entry.Value : item;
            }
            set { SelectedIndex = FindIndex(value, false); }
        }

        /// <summary>
        /// With a DataSource, as ComboBox.SelectedValue; with Item entries, the same as
        /// SelectedItemTag, so a default is matched by value.
        /// </summary>
        public new object SelectedValue
        {
            get { return DataSource != null ? base.SelectedValue : SelectedItemTag; }
            set
            {
                if (DataSource != null)
                {
                    base.SelectedValue = value;
                }
                else
                {
                    SelectedItemTag = value;
                }
            }
        }

        /// <summary>
        /// Adds the entries of a table after those the box has (its callers clear it first or keep
        /// their own "<All>" entry): the text from displayColumn, the Tag from valueColumn. When
        /// firstItemName is not null, an entry (firstItemName, firstItemTag) comes first, e.g. a blank
        /// or "All" choice.
        /// </summary>
        public void Fill(DataTable table, string displayColumn, string valueColumn, string firstItemName, string firstItemTag)
        {
            BeginUpdate();
            try
            {
                if (firstItemName != null)
                {
                    Items.Add(new Item(firstItemName, firstItemTag));
                }
                if (table != null)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted)
                        {
                            Items.Add(new Item(row[displayColumn] is DBNull ? string.Empty : row[displayColumn], row[valueColumn] is DBNull ? null : row[valueColumn]));
                        }
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private static object GetTag(object item)
        {
            return item is Item<object, object> entry ? entry.Tag : null;
        }

        private int FindIndex(object value, bool byTag)
        {
            if (value == null)
            {
                return -1;
            }
            for (int i = 0; i < Items.Count; i++)
            {
                object candidate = Items[i] is Item<object, object> entry ? (byTag ? entry.Tag : entry.Value) : (byTag ? null : Items[i]);
                if (AreEqual(candidate, value))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Equal objects, or equal texts when the types differ (42 and "42").</summary>
        internal static bool AreEqual(object a, object b)
        {
            if (a == null || b == null)
            {
                return a == null && b == null;
            }
            if (a.Equals(b))
            {
                return true;
            }
            return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= Items.Count)
            {
                e.DrawBackground();
                return;
            }
            object item = Items[e.Index];
            bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
            Color back = item is Item<object, object> entry && !entry.BackColor.IsEmpty && !selected ? entry.BackColor : (selected ? SystemColors.Highlight : BackColor);
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            if (!borderItemColor.IsEmpty && (e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                using (Pen pen = new Pen(borderItemColor))
                {
                    e.Graphics.DrawRectangle(pen, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
                }
            }
            Color fore = selected ? SystemColors.HighlightText : (back.GetBrightness() < 0.45f ? Color.White : ForeColor);
            TextRenderer.DrawText(e.Graphics, GetItemText(item), Font, e.Bounds, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// A radio button with a colour swatch (ExtraColor) in its left Padding, before its circle, e.g. a
    /// status colour.
    /// </summary>
    public class AdvRadioButton : RadioButton
    {
        private Color extraColor = Color.Empty;

        public Color ExtraColor
        {
            get { return extraColor; }
            set
            {
                extraColor = value;
                Padding = value.IsEmpty ? Padding.Empty : new Padding(14, 0, 0, 0);
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (!extraColor.IsEmpty)
            {
                int size = Math.Min(10, Height - 4);
                Rectangle swatch = new Rectangle(2, (Height - size) / 2, size, size);
                using (SolidBrush brush = new SolidBrush(extraColor))
                {
                    pevent.Graphics.FillRectangle(brush, swatch);
                }
                pevent.Graphics.DrawRectangle(Pens.Gray, swatch);
            }
        }
    }

    /// <summary>
    /// A combo-box cell of <see cref="Item"/> entries whose value can be read and set by Tag.
    /// </summary>
    public class AdvDataGridViewComboBoxCell : DataGridViewComboBoxCell
    {
        /// <summary>
        /// The Tag of the entry the cell holds; setting it puts the entry with that Tag in the cell,
        /// or null when there is none.
        /// </summary>
        public object SelectedItemTag
        {
            get
            {
                foreach (object item in Items)
                {
                    if (item is Item<object, object> entry && (ReferenceEquals(item, Value) || AdvComboBox.AreEqual(entry.Value, Value) || AdvComboBox.AreEqual(entry, Value)))
                    {
                        return entry.Tag;
                    }
                }
                return null;
            }
            set
            {
                object found = null;
                foreach (object item in Items)
                {
                    if (item is Item<object, object> entry && AdvComboBox.AreEqual(entry.Tag, value))
                    {
                        found = entry;
                        break;
                    }
                }
                Value = found;
            }
        }
    }

    /// <summary>
    /// A combo-box column whose cells are <see cref="AdvDataGridViewComboBoxCell"/>.
    /// </summary>
    public class AdvDataGridViewComboBoxColumn : DataGridViewComboBoxColumn
    {
        public AdvDataGridViewComboBoxColumn()
        {
            CellTemplate = new AdvDataGridViewComboBoxCell();
        }
    }
}
