// Stand-in for DevExpress.Utils.Menu (DevExpress WinForms menus): menu items that the grid and
// scheduler stand-ins show as a WinForms ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// One menu command.
    /// </summary>
    public class DXMenuItem
    {
        /// <summary>
        /// An item with no caption.
        /// </summary>
        public DXMenuItem()
            : this("")
        {
        }

        /// <summary>
        /// An item showing <paramref name="caption"/>.
        /// </summary>
        public DXMenuItem(string caption)
        {
            Caption = caption;
        }

        /// <summary>
        /// An item showing <paramref name="caption"/> and <paramref name="image"/> that runs
        /// <paramref name="click"/> when chosen.
        /// </summary>
        public DXMenuItem(string caption, EventHandler click, Image image)
            : this(caption)
        {
            Image = image;
            if (click != null)
                Click += click;
        }

        /// <summary>Text of the item ("&amp;" marks the access key).</summary>
        public string Caption { get; set; }

        /// <summary>Whether the item shows.</summary>
        public bool Visible { get; set; } = true;

        /// <summary>Whether the item can be chosen.</summary>
        public bool Enabled { get; set; } = true;

        /// <summary>Image beside the caption.</summary>
        public Image Image { get; set; }

        /// <summary>Caller's data.</summary>
        public object Tag { get; set; }

        /// <summary>Raised when the user chooses the item.</summary>
        public event EventHandler Click;

        /// <summary>
        /// Raises <see cref="Click"/>.
        /// </summary>
        public void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The WinForms menu item showing this item.
        /// </summary>
        public virtual ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image);
            item.Enabled = Enabled;
            item.Tag = this;
            item.Click += (s, e) => OnClick();
            return item;
        }
    }

    /// <summary>
    /// The items of a menu or sub-menu.
    /// </summary>
    public class DXMenuItemCollection : List<DXMenuItem>
    {
    }

    /// <summary>
    /// A menu item that opens a sub-menu of items.
    /// </summary>
    public class DXSubMenuItem : DXMenuItem
    {
        /// <summary>
        /// An empty sub-menu with no caption.
        /// </summary>
        public DXSubMenuItem()
        {
        }

        /// <summary>
        /// An empty sub-menu showing <paramref name="caption"/>.
        /// </summary>
        public DXSubMenuItem(string caption)
            : base(caption)
        {
        }

        /// <summary>The sub-menu's items.</summary>
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        /// <inheritdoc/>
        public override ToolStripItem CreateToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image);
            item.Enabled = Enabled;
            item.Tag = this;
            foreach (DXMenuItem child in Items)
            {
                if (child.Visible)
                    item.DropDownItems.Add(child.CreateToolStripItem());
            }
            return item;
        }
    }

    /// <summary>
    /// A context menu: its visible items are shown in a WinForms ContextMenuStrip.
    /// </summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>
        /// Shows the menu over <paramref name="control"/> at <paramref name="position"/> (client
        /// coordinates). Returns false when no item is visible.
        /// </summary>
        public bool ShowPopup(Control control, Point position)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                if (item.Visible)
                    strip.Items.Add(item.CreateToolStripItem());
            }
            if (strip.Items.Count == 0)
            {
                strip.Dispose();
                return false;
            }
            strip.Show(control, position);
            return true;
        }
    }
}
