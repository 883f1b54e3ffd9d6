// Stand-in for DevExpress.XtraTab (DevExpress WinForms tabs): XtraTabControl and XtraTabPage over
// the WinForms TabControl and TabPage, with the page-changing and page-changed events.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// A page of an XtraTabControl.
    /// </summary>
    public class XtraTabPage : TabPage
    {
        /// <summary>
        /// An empty page.
        /// </summary>
        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
        }
    }

    /// <summary>
    /// The pages of an XtraTabControl.
    /// </summary>
    public class XtraTabPageCollection
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        /// <summary>Number of pages.</summary>
        public int Count
        {
            get { return owner.BasePages.Count; }
        }

        /// <summary>The page at <paramref name="index"/>.</summary>
        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)owner.BasePages[index]; }
        }

        /// <summary>
        /// Adds <paramref name="page"/>.
        /// </summary>
        public void Add(XtraTabPage page)
        {
            owner.BasePages.Add(page);
            owner.ApplyPendingSelection();
        }

        /// <summary>
        /// Adds <paramref name="pages"/>.
        /// </summary>
        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
                Add(page);
        }
    }

    /// <summary>
    /// The selected page changed.
    /// </summary>
    public class TabPageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The change from <paramref name="prevPage"/> to <paramref name="page"/>.
        /// </summary>
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        /// <summary>Page selected before.</summary>
        public XtraTabPage PrevPage { get; }

        /// <summary>Page selected now.</summary>
        public XtraTabPage Page { get; }
    }

    /// <summary>
    /// The selected page is about to change; a handler may refuse it.
    /// </summary>
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        /// <summary>
        /// The change from <paramref name="prevPage"/> to <paramref name="page"/>.
        /// </summary>
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
            : base(prevPage, page)
        {
        }

        /// <summary>Set by a handler to keep the current page.</summary>
        public bool Cancel { get; set; }
    }

    /// <summary>Handler of SelectedPageChanged.</summary>
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>Handler of SelectedPageChanging.</summary>
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>
    /// A tab control of XtraTabPages.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize, ISupportLookAndFeel
    {
        private XtraTabPage pendingSelection;
        private XtraTabPage selectedPage;
        private int initCount;
        private bool changingRaised;

        /// <summary>
        /// A tab control with no pages.
        /// </summary>
        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        /// <summary>The pages.</summary>
        public new XtraTabPageCollection TabPages { get; }

        internal TabPageCollection BasePages
        {
            get { return base.TabPages; }
        }

        /// <summary>The control's skin settings.</summary>
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>
        /// The selected page. Set before the page is added, it is selected once added. Selecting
        /// from code raises SelectedPageChanging too, and a handler may refuse it.
        /// </summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && !base.TabPages.Contains(value))
                {
                    pendingSelection = value;
                    return;
                }
                if (value == SelectedTab)
                    return;
                if (initCount == 0 && !RaiseChanging(value))
                    return;
                changingRaised = true;
                try
                {
                    SelectedTab = value;
                }
                finally
                {
                    changingRaised = false;
                }
            }
        }

        /// <summary>Raised before the selected page changes; a handler may cancel it.</summary>
        public event TabPageChangingEventHandler SelectedPageChanging;

        /// <summary>Raised after the selected page changed.</summary>
        public event TabPageChangedEventHandler SelectedPageChanged;

        internal void ApplyPendingSelection()
        {
            if (pendingSelection != null && base.TabPages.Contains(pendingSelection))
            {
                XtraTabPage page = pendingSelection;
                pendingSelection = null;
                SelectedTab = page;
            }
            if (selectedPage == null)
                selectedPage = SelectedTab as XtraTabPage;
        }

        private bool RaiseChanging(XtraTabPage page)
        {
            TabPageChangingEventArgs args = new TabPageChangingEventArgs(selectedPage, page);
            SelectedPageChanging?.Invoke(this, args);
            return !args.Cancel;
        }

        /// <inheritdoc/>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (e.Cancel || e.TabPage == selectedPage || changingRaised || initCount > 0)
                return;
            e.Cancel = !RaiseChanging(e.TabPage as XtraTabPage);
        }

        /// <inheritdoc/>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage previous = selectedPage;
            selectedPage = SelectedTab as XtraTabPage;
            if (previous != selectedPage && initCount == 0)
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, selectedPage));
        }

        /// <inheritdoc/>
        public void BeginInit()
        {
            initCount++;
        }

        /// <inheritdoc/>
        public void EndInit()
        {
            ApplyPendingSelection();
            if (initCount > 0)
                initCount--;
        }
    }
}
