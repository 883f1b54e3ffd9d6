// Stand-in for DevExpress.XtraBars (DevExpress WinForms bars and menus): the bar manager puts each
// Bar on its form as a WinForms ToolStrip; bar items (buttons and sub-menus) show as ToolStrip
// buttons or menu items wherever they are linked (bars, sub-menus, PopupMenu as a
// ContextMenuStrip) and raise ItemClick when the user clicks them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    /// <summary>Where a bar docks.</summary>
    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }

    /// <summary>What a bar item shows: image, caption or both.</summary>
    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionInMenu,
        CaptionGlyph
    }

    /// <summary>Which settings a link holds itself rather than taking from its item.</summary>
    [Flags]
    public enum BarLinkUserDefines
    {
        None = 0,
        Caption = 1,
        Glyph = 2,
        PaintStyle = 4,
        Width = 8,
        KeyTip = 16
    }

    /// <summary>Behaviour of a bar button.</summary>
    public enum BarButtonStyle
    {
        Default,
        Check,
        DropDown,
        CheckDropDown
    }

    /// <summary>When a bar item shows.</summary>
    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }

    /// <summary>
    /// A keyboard shortcut of a bar item.
    /// </summary>
    public class BarShortcut
    {
        /// <summary>
        /// The shortcut <paramref name="key"/>.
        /// </summary>
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        /// <summary>The keys.</summary>
        public Keys Key { get; }
    }

    /// <summary>
    /// A bar item was clicked.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        /// <summary>
        /// The click of <paramref name="item"/> through <paramref name="link"/>.
        /// </summary>
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        /// <summary>The item clicked.</summary>
        public BarItem Item { get; }

        /// <summary>The link clicked (null when clicked from code).</summary>
        public BarItemLink Link { get; }
    }

    /// <summary>Handler of ItemClick.</summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// A command of a bar manager, shown wherever it is linked.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        private string caption = "";
        private Image glyph;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private SuperToolTip superTip;

        /// <summary>The manager of the item.</summary>
        public BarManager Manager { get; set; }

        /// <summary>Name of the item.</summary>
        public string Name { get; set; } = "";

        /// <summary>Id of the item in its manager.</summary>
        public int Id { get; set; }

        /// <summary>Caller's data.</summary>
        public object Tag { get; set; }

        /// <summary>Text of the item ("&amp;" marks the access key).</summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Refresh(); }
        }

        /// <summary>Small image.</summary>
        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; Refresh(); }
        }

        /// <summary>Large image.</summary>
        public Image LargeGlyph { get; set; }

        /// <summary>Whether the item can be clicked.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Refresh(); }
        }

        /// <summary>When the item shows.</summary>
        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Refresh(); }
        }

        /// <summary>How the item shows where its link does not say.</summary>
        public BarItemPaintStyle PaintStyle { get; set; }

        /// <summary>Tool tip of the item.</summary>
        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; Refresh(); }
        }

        /// <summary>Raised when the user clicks the item.</summary>
        public event ItemClickEventHandler ItemClick;

        /// <summary>
        /// Clicks the item from code.
        /// </summary>
        public void PerformClick()
        {
            OnClick(null);
        }

        /// <summary>
        /// Runs a click through <paramref name="link"/>: raises ItemClick.
        /// </summary>
        protected virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>
        /// The ToolStrip item showing this item through <paramref name="link"/>, in a menu or on a bar.
        /// </summary>
        internal protected virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            item.Click += (s, e) => OnClick(link);
            return Track(item, link, inMenu);
        }

        /// <summary>
        /// Keeps <paramref name="item"/> showing this item's caption, image and state.
        /// </summary>
        protected ToolStripItem Track(ToolStripItem item, BarItemLink link, bool inMenu)
        {
            item.Tag = link;
            shown.RemoveAll(IsGone);
            shown.Add(item);
            Show(item, inMenu);
            return item;
        }

        /// <summary>
        /// Whether <paramref name="item"/> no longer shows this item: disposed, removed, or in a
        /// closed context menu (each popup builds its menu anew).
        /// </summary>
        private static bool IsGone(ToolStripItem item)
        {
            return item.IsDisposed || item.Owner == null || (item.Owner is ContextMenuStrip menu && !menu.Visible);
        }

        /// <summary>
        /// Shows the item's state in every ToolStrip item showing it.
        /// </summary>
        protected void Refresh()
        {
            shown.RemoveAll(IsGone);
            foreach (ToolStripItem item in shown)
                Show(item, item.Owner is ToolStripDropDown);
        }

        /// <summary>
        /// Shows the item's state in <paramref name="item"/>.
        /// </summary>
        protected virtual void Show(ToolStripItem item, bool inMenu)
        {
            BarItemLink link = item.Tag as BarItemLink;
            BarItemPaintStyle style = link != null && link.PaintStyle != BarItemPaintStyle.Standard ? link.PaintStyle : PaintStyle;
            item.Text = caption;
            item.Image = glyph;
            item.Enabled = enabled;
            item.Available = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing && (link == null || link.Visible);
            if (!inMenu)
                item.DisplayStyle = glyph == null || style == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text
                    : style == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            if (superTip != null)
                item.ToolTipText = string.IsNullOrEmpty(superTip.Text) ? superTip.Title : superTip.Title + Environment.NewLine + superTip.Text;
            else
                item.ToolTipText = inMenu ? "" : caption.Replace("&", "");
        }

        /// <summary>
        /// Runs a key press: clicks the item if <paramref name="keys"/> is its shortcut.
        /// </summary>
        internal virtual bool ProcessShortcut(Keys keys)
        {
            return false;
        }
    }

    /// <summary>
    /// A push (or check) button of a bar or menu.
    /// </summary>
    public class BarButtonItem : BarItem
    {
        private bool down;

        /// <summary>
        /// A button with no caption.
        /// </summary>
        public BarButtonItem()
        {
        }

        /// <summary>
        /// A button of <paramref name="manager"/> showing <paramref name="caption"/>.
        /// </summary>
        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            Manager = manager;
            manager?.Items.Add(this);
        }

        /// <summary>Push button or check button.</summary>
        public BarButtonStyle ButtonStyle { get; set; }

        /// <summary>Whether a check button is pressed.</summary>
        public bool Down
        {
            get { return down; }
            set { down = value; Refresh(); }
        }

        /// <summary>Keyboard shortcut.</summary>
        public BarShortcut ItemShortcut { get; set; }

        /// <summary>Text shown for the shortcut in menus.</summary>
        public string ShortcutKeyDisplayString { get; set; } = "";

        /// <summary>
        /// A check button toggles <see cref="Down"/> before raising ItemClick.
        /// </summary>
        protected override void OnClick(BarItemLink link)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
                Down = !Down;
            base.OnClick(link);
        }

        /// <inheritdoc/>
        protected override void Show(ToolStripItem item, bool inMenu)
        {
            base.Show(item, inMenu);
            if (item is ToolStripMenuItem menuItem)
            {
                menuItem.Checked = down;
                menuItem.ShortcutKeyDisplayString = ShortcutKeyDisplayString;
            }
            else if (item is ToolStripButton button)
            {
                button.Checked = down;
            }
        }

        internal override bool ProcessShortcut(Keys keys)
        {
            if (ItemShortcut == null || ItemShortcut.Key == Keys.None || ItemShortcut.Key != keys || !Enabled)
                return false;
            PerformClick();
            return true;
        }
    }

    /// <summary>
    /// A sub-menu: a bar item that opens a list of links.
    /// </summary>
    public class BarSubItem : BarItem
    {
        /// <summary>
        /// An empty sub-menu.
        /// </summary>
        public BarSubItem()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        /// <summary>The links of the sub-menu.</summary>
        public BarItemLinkCollection ItemLinks { get; }

        /// <summary>The links as the designer stores them (they are also in ItemLinks).</summary>
        public LinksInfo LinksPersistInfo { get; }

        /// <inheritdoc/>
        internal protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            item.DropDownItems.Add(new ToolStripSeparator());
            item.DropDownOpening += (s, e) =>
            {
                item.DropDownItems.Clear();
                ItemLinks.Fill(item.DropDownItems, true);
            };
            ItemLinks.Fill(item.DropDownItems, true);
            return Track(item, link, inMenu);
        }
    }

    /// <summary>
    /// One appearance of a bar item in a bar or menu.
    /// </summary>
    public class BarItemLink : IDisposable
    {
        /// <summary>
        /// A link to <paramref name="item"/>.
        /// </summary>
        public BarItemLink(BarItem item)
        {
            Item = item;
        }

        /// <summary>The item.</summary>
        public BarItem Item { get; }

        /// <summary>Whether the link shows.</summary>
        public bool Visible { get; set; } = true;

        /// <summary>Whether a separator comes before the link.</summary>
        public bool BeginGroup { get; set; }

        /// <summary>How the link shows the item.</summary>
        public BarItemPaintStyle PaintStyle { get; set; }

        /// <summary>
        /// Ends the link (the ToolStrip items showing it are built anew each time).
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The links of a bar, sub-menu or popup menu.
    /// </summary>
    public class BarItemLinkCollection : List<BarItemLink>
    {
        /// <summary>
        /// Links <paramref name="item"/> at the end and returns the link.
        /// </summary>
        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            Add(link);
            return link;
        }

        /// <summary>
        /// Adds ToolStrip items showing the visible links to <paramref name="items"/>.
        /// </summary>
        internal void Fill(ToolStripItemCollection items, bool inMenu)
        {
            foreach (BarItemLink link in this)
            {
                if (!link.Visible || link.Item == null || link.Item.Visibility == BarItemVisibility.Never)
                    continue;
                if (link.BeginGroup && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                items.Add(link.Item.CreateToolStripItem(link, inMenu));
            }
        }
    }

    /// <summary>
    /// A link as the designer writes it: the item, and whether it starts a group.
    /// </summary>
    public class LinkPersistInfo
    {
        /// <summary>
        /// A link to <paramref name="item"/>.
        /// </summary>
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        /// <summary>
        /// A link to <paramref name="item"/>, starting a group when <paramref name="beginGroup"/>.
        /// </summary>
        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            Link = new BarItemLink(item) { BeginGroup = beginGroup };
        }

        /// <summary>
        /// A link to <paramref name="item"/> with its own paint style.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
            : this(item, false)
        {
            Link.PaintStyle = paintStyle;
        }

        /// <summary>The item.</summary>
        public BarItem Item { get; }

        /// <summary>The link made for the item.</summary>
        public BarItemLink Link { get; }
    }

    /// <summary>
    /// The designer's links of a bar or menu; adding one also adds its link to the owner's links.
    /// </summary>
    public class LinksInfo : List<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection links;

        /// <summary>
        /// The designer's links of the owner of <paramref name="links"/>.
        /// </summary>
        public LinksInfo(BarItemLinkCollection links)
        {
            this.links = links;
        }

        /// <summary>
        /// Adds <paramref name="infos"/> and their links.
        /// </summary>
        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
            {
                Add(info);
                links.Add(info.Link);
            }
        }
    }

    /// <summary>
    /// Options of a bar.
    /// </summary>
    public class BarOptions
    {
        /// <summary>Whether the bar has a drag grip.</summary>
        public bool DrawDragBorder { get; set; } = true;
    }

    /// <summary>
    /// A tool bar of a bar manager, shown as a ToolStrip.
    /// </summary>
    public class Bar : Component
    {
        /// <summary>
        /// An empty bar.
        /// </summary>
        public Bar()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        /// <summary>Name of the bar.</summary>
        public string BarName { get; set; } = "";

        /// <summary>Title of the bar.</summary>
        public string Text { get; set; } = "";

        /// <summary>Column of the bar in its dock row.</summary>
        public int DockCol { get; set; }

        /// <summary>Dock row of the bar.</summary>
        public int DockRow { get; set; }

        /// <summary>Where the bar docks.</summary>
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;

        /// <summary>The bar's links.</summary>
        public BarItemLinkCollection ItemLinks { get; }

        /// <summary>The links as the designer stores them (they are also in ItemLinks).</summary>
        public LinksInfo LinksPersistInfo { get; }

        /// <summary>Options of the bar.</summary>
        public BarOptions OptionsBar { get; } = new BarOptions();

        /// <summary>The manager of the bar.</summary>
        public BarManager Manager { get; set; }

        /// <summary>The ToolStrip showing the bar, once its manager has placed it.</summary>
        public ToolStrip ToolStrip { get; private set; }

        /// <summary>
        /// Makes the ToolStrip showing the bar.
        /// </summary>
        internal ToolStrip CreateToolStrip()
        {
            ToolStrip = new ToolStrip { Text = Text, Name = BarName, AutoSize = true, Dock = System.Windows.Forms.DockStyle.None, CanOverflow = true };
            ToolStrip.GripStyle = OptionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
            ItemLinks.Fill(ToolStrip.Items, false);
            return ToolStrip;
        }
    }

    /// <summary>The bars of a manager.</summary>
    public class Bars : List<Bar>
    {
    }

    /// <summary>The items of a manager.</summary>
    public class BarItems : List<BarItem>
    {
    }

    /// <summary>
    /// A strip along one side of a form where a manager's bars dock.
    /// </summary>
    public class BarDockControl : Panel
    {
    }

    /// <summary>The dock strips of a manager.</summary>
    public class BarDockControls : List<BarDockControl>
    {
    }

    /// <summary>
    /// Owns a form's bars and bar items: places the bars in the form's dock strips and runs the
    /// items' keyboard shortcuts.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private bool built;
        private Control form;

        /// <summary>
        /// A manager with no bars.
        /// </summary>
        public BarManager()
        {
        }

        /// <summary>
        /// A manager owned by <paramref name="container"/>.
        /// </summary>
        public BarManager(IContainer container)
        {
            container?.Add(this);
        }

        /// <summary>The bars.</summary>
        public Bars Bars { get; } = new Bars();

        /// <summary>The items.</summary>
        public BarItems Items { get; } = new BarItems();

        /// <summary>The dock strips.</summary>
        public BarDockControls DockControls { get; } = new BarDockControls();

        /// <summary>Whether the user may customise the bars.</summary>
        public bool AllowCustomization { get; set; } = true;

        /// <summary>Whether the user may move bars.</summary>
        public bool AllowMoveBarOnToolbar { get; set; } = true;

        /// <summary>Whether bars offer the quick customisation button.</summary>
        public bool AllowQuickCustomization { get; set; } = true;

        /// <summary>Highest item id given so far.</summary>
        public int MaxItemId { get; set; }

        /// <summary>The form (or control) the bars belong to.</summary>
        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (form is Form f)
                {
                    f.KeyPreview = true;
                    f.KeyDown += (s, e) =>
                    {
                        foreach (BarItem item in Items.ToList())
                        {
                            if (item.ProcessShortcut(e.KeyData))
                            {
                                e.Handled = true;
                                break;
                            }
                        }
                    };
                }
            }
        }

        /// <inheritdoc/>
        public void BeginInit()
        {
        }

        /// <inheritdoc/>
        public void EndInit()
        {
            if (built)
                return;
            built = true;
            foreach (BarItem item in Items)
                item.Manager = this;
            foreach (Bar bar in Bars.OrderBy(b => b.DockRow).ThenBy(b => b.DockCol))
            {
                bar.Manager = this;
                DockStyle side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                    : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                BarDockControl dock = DockControls.FirstOrDefault(d => d.Dock == side);
                if (dock == null)
                    continue;
                FlowLayoutPanel row = dock.Controls.OfType<FlowLayoutPanel>().FirstOrDefault();
                if (row == null)
                {
                    row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true, Margin = Padding.Empty, Padding = Padding.Empty,
                        FlowDirection = side == DockStyle.Left || side == DockStyle.Right ? FlowDirection.TopDown : FlowDirection.LeftToRight };
                    dock.Controls.Add(row);
                }
                row.Controls.Add(bar.CreateToolStrip());
            }
        }
    }

    /// <summary>
    /// A context menu of bar item links, shown as a ContextMenuStrip.
    /// </summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        /// <summary>
        /// An empty menu.
        /// </summary>
        public PopupMenu()
        {
            ItemLinks = new BarItemLinkCollection();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        /// <summary>
        /// An empty menu owned by <paramref name="container"/>.
        /// </summary>
        public PopupMenu(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>Name of the menu.</summary>
        public string Name { get; set; } = "";

        /// <summary>The manager of the menu's items.</summary>
        public BarManager Manager { get; set; }

        /// <summary>The menu's links.</summary>
        public BarItemLinkCollection ItemLinks { get; }

        /// <summary>The links as the designer stores them (they are also in ItemLinks).</summary>
        public LinksInfo LinksPersistInfo { get; }

        /// <summary>Raised before the menu shows; a handler may cancel it.</summary>
        public event CancelEventHandler BeforePopup;

        /// <summary>
        /// Shows the menu at <paramref name="screenPoint"/> after BeforePopup.
        /// </summary>
        public void ShowPopup(Point screenPoint)
        {
            CancelEventArgs e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel)
                return;
            ContextMenuStrip strip = new ContextMenuStrip();
            ItemLinks.Fill(strip.Items, true);
            if (strip.Items.Count == 0)
            {
                strip.Dispose();
                return;
            }
            strip.Show(screenPoint);
        }

        /// <inheritdoc/>
        public void BeginInit()
        {
        }

        /// <inheritdoc/>
        public void EndInit()
        {
        }
    }
}
