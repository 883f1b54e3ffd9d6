/*
 * Handles view and group tab switching, the search pane layout, grid column settings and the
 * grid's context-menu actions for the board control. When tcView or tcBoard changes tab, one
 * shared grid, dgvUserStatuses, is moved into the newly selected page (or the group tab control
 * moves with it), emptied and rebuilt with RefreshGrid(true). ShowSearchPane works out pane
 * visibility from the stored setting and the current view, then sets the orientation and a clamped
 * splitter distance through CorrectSplitterDistance before refreshing the grid. Column width,
 * order and visibility edits are written to EIOBoardData.DASettings, but only while the standard
 * view is selected. Resize and splitter events mostly OR flags into the drawingMode field instead
 * of redrawing directly, and row-menu actions work on the selectedUser field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CydeDor;
using EBLP;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    public partial class BoardUC : AsyncLoadDataUControl
    {
        /// <summary>
        /// Bit flags that handlers here combine into the drawingMode field with bitwise OR to mark
        /// which parts of the board need redrawing; single parts use distinct powers of two so they
        /// can be combined freely.
        /// </summary>
        [Flags]
        public enum DrawingModes
        {
            None = 0,
            Grid = 1,
            WorkplaceButtonControl = 2,
            SearchPanel = 4,
            GroupTabControl = 8,
            TabColors = 16,
            OtherLogo = 32,
            OtherStatusText = 64,
            EditBoxControl = 128,
            CompactCalendar = 256,
            GridVisibility = 512,
            MiniGrid = 1024,
            RightMenu = 2048,
            /// <summary>
            /// A full size change of the marquee splitter: re-lays out the splitter panes.
            /// </summary>
            SizeChanged = 4096,
            /// <summary>
            /// SizeChangedLite adds up to 3070 (2+4+8+16+32+64+128+256+512+2048) and leaves out
            /// Grid, MiniGrid and SizeChanged.
            /// </summary>
            SizeChangedLite = (WorkplaceButtonControl | EditBoxControl | CompactCalendar | GridVisibility | SearchPanel | RightMenu | GroupTabControl | TabColors | OtherLogo | OtherStatusText),
            /// <summary>
            /// SizeChangedHeavy is SizeChangedLite plus MiniGrid, 4094 in total; it still leaves
            /// out Grid and SizeChanged.
            /// </summary>
            SizeChangedHeavy = (WorkplaceButtonControl | EditBoxControl | CompactCalendar | GridVisibility | SearchPanel | MiniGrid | RightMenu | GroupTabControl | TabColors | OtherLogo | OtherStatusText),
            /// <summary>
            /// 65535 sets all sixteen low bits, so Full contains every flag defined above as well
            /// as the unused bits beyond 4096.
            /// </summary>
            Full = 65535
        }

        /// <summary>
        /// Works only in the standard view: it finds the visible column that is rightmost by
        /// DisplayIndex (display order, not collection order), stretches it over the leftover grid
        /// width and then fixes that width.
        /// </summary>
        public void AdjustLastColumnWidth()
        {
            int sumWidth = 0;
            // Any visible column has a DisplayIndex of at least 0, which beats the starting -1, so
            // lastIndex is set whenever a visible column exists.
            int lastIndex = -1;
            int maxColIndex = -1;

            if (TCView_SelectedView == (int)SelectedAppView.StandardView)
            {
                for (int i = 0; i < dgvUserStatuses.Columns.Count; i++)
                {
                    if (dgvUserStatuses.Columns[i].Visible)
                    {
                        sumWidth += dgvUserStatuses.Columns[i].Width;

                        if (dgvUserStatuses.Columns[i].DisplayIndex > maxColIndex)
                        {
                            maxColIndex = dgvUserStatuses.Columns[i].DisplayIndex;
                            lastIndex = i;
                        }
                    }
                }

                // sumWidth stays 0 when there are no columns or all are hidden, so the early
                // return also keeps lastIndex from being used while it is still -1.
                if (sumWidth == 0) // Here is for holding back the softwares startup for not going to the infinite loop.
                {
                    return;
                }

                // Fill makes the grid stretch this column across the remaining client width;
                // switching straight back to None keeps the resulting width as a plain fixed value
                // that the user can resize.
                dgvUserStatuses.Columns[lastIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvUserStatuses.Columns[lastIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                // If filling left the column at only its minimum width (no spare room), it is
                // sized to fit its header text instead, which requires headers to be shown.
                if (dgvUserStatuses.Columns[lastIndex].Width == dgvUserStatuses.Columns[lastIndex].MinimumWidth &&
                    dgvUserStatuses.Columns[lastIndex].Visible && dgvUserStatuses.ColumnHeadersVisible)
                {
                    dgvUserStatuses.AutoResizeColumn(lastIndex, DataGridViewAutoSizeColumnMode.ColumnHeader);
                }
            }
        }

        #region IsSearchVisible, FocusSearch, ShowSearchPane

        /// <summary>
        /// Returns 'true' if SearchPanel is visible otherwise returns 'false'.
        /// </summary>
        public bool IsSearchVisible
        {
            get
            {
                // Panel1 of splitContainer holds the search pane, and ShowSearchPane collapses or
                // expands exactly that panel.
                return !this.splitContainer.Panel1Collapsed;
            }
        }

        /// <summary>
        /// Focus on Search Panel
        /// </summary>
        public void FocusSearch()
        {
            // If the stored setting says the pane is hidden, ShowSearchPane(true, …) flips it to
            // shown before tbName is focused; in the physical resources view the flag still flips
            // but the pane stays collapsed.
            this.Focus();

            if (!EIOBoardData.DASettings.ShowPane)
            {
                ShowSearchPane(true, null);
            }

            this.tbName.Focus();
        }

        /// <summary>
        /// Show Search Pane.
        /// </summary>
        /// <param name="Convert">'true' inverts value of DASettings.ShowPane, If 'false' then Visibility is kept.</param>
        /// <param name="orientation">Vertical of horizontal</param>
        public void ShowSearchPane(bool Convert, Orientation? orientation)
        {
            // In the designer no runtime settings or layout are touched.
            if (DesignMode) {
                return;
            }
            // Only Convert = true changes the persisted ShowPane flag; false simply reapplies the
            // current flag to the layout.
            if (Convert) {
                EIOBoardData.DASettings.ShowPane = !EIOBoardData.DASettings.ShowPane;
            }
            bool visibility = EIOBoardData.DASettings.ShowPane;

            // These view overrides change only the local visibility value; the stored ShowPane
            // flag is left alone, so leaving such a view brings back the user's own choice.
            if (EIOBoardData.DASettings.SelectedView == (int) SelectedAppView.PhisicalResourcesView) {
                // in Physical Resources the search pane is not available.
                visibility = false;
            } else if (EIOBoardData.DASettings.SelectedView == (int) SelectedAppView.MyCustomersView
                       || EIOBoardData.DASettings.SelectedView == (int) SelectedAppView.UsersView
                       || EIOBoardData.DASettings.SelectedView == (int) SelectedAppView.ManageWorkListView) {
                // In Customers, Users and Work Lists the SearchPane is permanently open
                visibility = true;
            }
            
            // A shown pane marks SearchPanel for redrawing, while a hidden pane is instead
            // reported to ManagerThread as a SearchPane change.
            if (visibility)
            {
                splitContainer.Panel1Collapsed = false;
                drawingMode = drawingMode | DrawingModes.SearchPanel;
            }
            else
            {
                splitContainer.Panel1Collapsed = true;
                EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.SearchPane);
            }

            // With no orientation passed in, the current one is kept, so from here on the layout
            // code below runs with a value.
            if (!orientation.HasValue)
            {
                orientation = this.splitContainer.Orientation;
            }
            if (orientation.HasValue)
            {
                int split;
                if (orientation.Value == Orientation.Vertical)
                {
                    // Uses the saved split if it is positive, otherwise 25% of the width; for
                    // example, width 800 with no saved value gives 200, raised to Panel1MinSize if
                    // that is larger.
                    split = (EIOBoardData.DASettings.BoardSplitX > 0) ? EIOBoardData.DASettings.BoardSplitX : (int)(splitContainer.Width * 0.25); // default 25% of container width

                    if (split < splitContainer.Panel1MinSize) split = splitContainer.Panel1MinSize;
                }
                else
                {
                    // Uses the saved split if it is positive, otherwise 30% of the height; for
                    // example, height 500 gives 150, raised to Panel1MinSize if needed.
                    split = (EIOBoardData.DASettings.BoardSplitY > 0) ? EIOBoardData.DASettings.BoardSplitY : (int)(splitContainer.Height * 0.3); // default 30% of container height

                    if (split < splitContainer.Panel1MinSize) split = splitContainer.Panel1MinSize;
                }

                try
                {
                    // The orientation must be set before clamping, because CorrectSplitterDistance
                    // reads splitContainer.Orientation to choose between width and height.
                    if (splitContainer.Orientation != orientation.Value)
                    {
                        splitContainer.Orientation = orientation.Value;
                    }

                    split = CorrectSplitterDistance(split);

                    // Assigns only a changed value, so repeated calls with the same layout leave
                    // the splitter untouched.
                    if (splitContainer.SplitterDistance != split)
                    {
                        splitContainer.SplitterDistance = split;
                    }
                }
                catch (InvalidOperationException) { } // Nothing to do at this time.
                catch (Exception e)
                {
                    // An InvalidOperationException is ignored silently and other exceptions are
                    // only traced; either way execution goes on to the grid refresh below.
                    System.Diagnostics.Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(e));
                }

                // The pane change alters the grid's available width, so the grid is refreshed and
                // the last column is stretched again.
                RefreshGrid(false);
                AdjustLastColumnWidth();

                if (visibility)
                {
                    // The panel gets focus before tbName so that the text box inside the newly
                    // shown pane ends up with keyboard focus.
                    pnlSearch.Focus();
                    tbName.Focus();
                }

                // Runs last, after pane visibility and splitter layout are final.
                ToolStripItemClass.RefreshList(false);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns/Sets whether tabs appear in the TabControl.
        /// The alignment of the tabs. Default is TabAlignment.Top.
        /// </summary>
        public TabAlignment Alignment
        {
            // Forwards straight to tcView, the view tab control, not to tcBoard.
            get => tcView.Alignment;
            set => tcView.Alignment = value;
        }

        /// <summary>
        /// Gets a reference to a TabControl object that contains a collection of TabPage objects.
        /// </summary>
        public TabControl TCView => tcView;

        /// <summary>
        /// Gets a reference to a TabControl object that contains a collection of TabPage objects.
        /// </summary>
        public TabControl TCBoard => tcBoard;

        #endregion

        /// <summary>
        /// Clamps a requested splitter distance so Panel1 keeps Panel1MinSize and Panel2 keeps
        /// Panel2MinSize plus the splitter bar. For example, width 800, Panel2MinSize 25,
        /// SplitterWidth 4 and a request of 790 give 790 + 4 &gt; 775, so the result is 771. When
        /// both limits cannot be met, the Panel2 limit is applied last and wins; a negative result
        /// falls back to the current SplitterDistance.
        /// </summary>
        protected int CorrectSplitterDistance(int value)
        {
            int splitterWidth = 0;
            bool collapseCheck = true;

            // collapseCheck ends false only when neither panel is collapsed, and only then is the
            // splitter bar width counted.
            if (!splitContainer.Panel1Collapsed) collapseCheck = splitContainer.Panel2Collapsed;
            if (!collapseCheck) splitterWidth = splitContainer.SplitterWidth;
            if (splitContainer.Orientation == Orientation.Vertical)
            {
                if (value < splitContainer.Panel1MinSize) value = splitContainer.Panel1MinSize;
                if (value + splitterWidth > splitContainer.Width - splitContainer.Panel2MinSize) value = splitContainer.Width - splitContainer.Panel2MinSize - splitterWidth;
                // The value goes negative only when the container is narrower than Panel2MinSize
                // plus the splitter, and in that case the existing distance is kept.
                if (value < 0) return splitContainer.SplitterDistance;
            }
            else
            {
                if (value < splitContainer.Panel1MinSize) value = splitContainer.Panel1MinSize;
                if (value + splitterWidth > splitContainer.Height - splitContainer.Panel2MinSize) value = splitContainer.Height - splitContainer.Panel2MinSize - splitterWidth;
                if (value < 0) return splitContainer.SplitterDistance;
            }

            return value;
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Handles a change of group tab. It closes open context menus, saves the group unless data
        /// is still loading, moves the shared grid into the new tab page, clears it and rebuilds
        /// it.
        /// </summary>
        private void tcBoard_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmsGridHeader != null) cmsGridHeader.Close();
                if (cmsRow != null) cmsRow.Close();

                // With no tab selected, the first tab is forced; setting SelectedIndex can raise
                // this event again.
                if(tcBoard.SelectedIndex < 0)
                {
                    tcBoard.SelectedIndex = 0; // (All)
                }
                TabPage tabPage = tcBoard.TabPages[tcBoard.SelectedIndex];

                // Programmatic tab changes during a load do not overwrite the user's saved group.
                if (DataStatus != AsyncLoadDataStatus.Loading)
                {
                    // Each group tab's Tag holds its group id as a value that converts to int.
                    lastSelectedGroup = Convert.ToInt32(tcBoard.SelectedTab.Tag);
                    EIOBoardData.DASettings.SelectedGroup = this.lastSelectedGroup;
                }

                // The reorder handler is detached while the grid is moved and its columns are
                // cleared, so the index changes caused by clearing are not saved as a user column
                // order.
                dgvUserStatuses.ColumnDisplayIndexChanged -= dgvUserStatuses_ColumnDisplayIndexChanged;
                // There is one grid instance shared by all group tabs; it is taken from its
                // current parent and added to the selected page.
                dgvUserStatuses.Parent.Controls.Remove(dgvUserStatuses);
                tabPage.Controls.Add(dgvUserStatuses);
                dgvUserStatuses.ClearRows();
                dgvUserStatuses.ClearColumns();
                dgvUserStatuses.DataSource = null;
                dgvUserStatuses.ColumnDisplayIndexChanged += dgvUserStatuses_ColumnDisplayIndexChanged;

                RefreshGrid(true);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Maps the selected view tab to an int code that is stored in DASettings.SelectedView and
        /// compared against SelectedAppView members; a null or unknown tab gives 0. Note that
        /// resources is 3 and customers is 2.
        /// </summary>
        private int TCView_SelectedView
        {
            get
            {
                if (tcView.SelectedTab == null || ReferenceEquals(tcView.SelectedTab, tabPageStandard)) return 0; // standard view
                if (ReferenceEquals(tcView.SelectedTab, tabPageMini)) return 1; // mini view
                if (ReferenceEquals(tcView.SelectedTab, tabPageResources)) return 3; // physical resources view
                if (ReferenceEquals(tcView.SelectedTab, tabPageCustomers)) return 2; // customers view
                if (ReferenceEquals(tcView.SelectedTab, tabPageGuestLog)) return 4; // user/guest log
                if (ReferenceEquals(tcView.SelectedTab, tabPageWorkLists)) return 5; // worklist view
                return 0; // standard
            }
            set
            {
                // A code selects its tab only when that page is currently in tcView.TabPages;
                // otherwise the selection stays as it was.
                if (value == 1 && this.tcView.TabPages.Contains(this.tabPageMini)) this.tcView.SelectedTab = this.tabPageMini;
                else if (value == 3 && this.tcView.TabPages.Contains(this.tabPageResources)) this.tcView.SelectedTab = this.tabPageResources;
                else if (value == 2 && this.tcView.TabPages.Contains(this.tabPageCustomers)) this.tcView.SelectedTab = this.tabPageCustomers;
                else if (value == 4 && this.tcView.TabPages.Contains(this.tabPageGuestLog)) this.tcView.SelectedTab = this.tabPageGuestLog;
                else if (value == 5 && this.tcView.TabPages.Contains(this.tabPageWorkLists)) this.tcView.SelectedTab = this.tabPageWorkLists;
                else if (value == 0 && this.tcView.TabPages.Contains(this.tabPageStandard)) this.tcView.SelectedTab = this.tabPageStandard;
            }
        }

        /// <summary>
        /// Handles a change of view tab. It saves the view, refreshes the search panels and, for
        /// the standard and mini views, moves tcBoard (which hosts the grid) into the selected
        /// page, so both views share the group tabs and the grid.
        /// </summary>
        private void tcView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmsGridHeader != null) cmsGridHeader.Close();
                if (cmsRow != null) cmsRow.Close();

                EIOBoardData.DASettings.SelectedView = this.TCView_SelectedView;
                lastSelectView = this.TCView_SelectedView;
                RefreshSearchPanels();
                TabPage comp = tcView.SelectedTab;

                if (comp == this.tabPageStandard || comp == this.tabPageMini)
                {
                    dgvUserStatuses.ColumnDisplayIndexChanged -= dgvUserStatuses_ColumnDisplayIndexChanged;
                    if (tcBoard.Parent != null) tcBoard.Parent.Controls.Remove(tcBoard);
                    if (comp != null) comp.Controls.Add(tcBoard);
                    dgvUserStatuses.ClearRows();
                    dgvUserStatuses.ClearColumns();
                    dgvUserStatuses.DataSource = null;
                    dgvUserStatuses.ColumnDisplayIndexChanged += dgvUserStatuses_ColumnDisplayIndexChanged;
                }

                // Passing false reapplies visibility for the new view without toggling the stored
                // flag; for example, switching to the customers view forces the pane open.
                ShowSearchPane(false, null);
                RefreshGrid(true);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        #region dgvUserStatuses
        /// <summary>
        /// Saves a column's width, keyed by the BDCustomColumns object in its Tag, only in the
        /// standard view; untagged columns are ignored. Widths set by AdjustLastColumnWidth also
        /// arrive here and are saved.
        /// </summary>
        private void dgvUserStatuses_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                if (TCView_SelectedView != (int)SelectedAppView.StandardView) return;
                if (e.Column.Tag is BasicData.BDCustomColumns column)
                {
                    EIOBoardData.DASettings.SetStandardColumnsSize(column, e.Column.Width);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        #endregion

        /// <summary>
        /// Shows the status text on double-click; a non-null Tag is cast to Exception and shown as
        /// an error, otherwise the text is shown as info. Empty text does nothing.
        /// </summary>
        private void tsStatus_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (this.tsStatus.Text.Length > 0)
                {
                    if (this.tsStatus.Tag != null) AdvMessageBoxExt.Show((Exception)this.tsStatus.Tag);
                    else AdvMessageBoxExt.Show(tsStatus.Text, "Workplace Info");
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        #region cmsGrid
        /// <summary>
        /// Prepares the column-header menu each time it opens. Column items are built on first use,
        /// then each item's check mark is synced from the settings and it is enabled or shown
        /// according to permissions and licensing.
        /// </summary>
        private void cmsGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                bool visibleApply = true;
                // Customising is disabled only when the user lacks the MngDisplayingOptions
                // security object and the BMProhibitCustomize setting is also locked; either
                // condition alone leaves the items enabled.
                if (!EIOBoardData.DABoard.CheckSecurityObject((SecurityObject)SecurityObjects.MngDisplayingOptions))
                {
                    if (SettingsManager.GetUserSettingValueLocked(SettingTypes.BMProhibitCustomize))
                    {
                        visibleApply = false;
                    }
                }

                bool exists = false;
                // The column items are built only when no menu item carries a BDCustomColumns tag,
                // which happens on the first opening.
                foreach (ToolStripItem cmsItem in cmsGridHeader.Items)
                {
                    if (cmsItem.Tag is BasicData.BDCustomColumns)
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists) BuildColumnsRightClickMenu();

                foreach (ToolStripItem item in this.cmsGridHeader.Items)
                {
                    if (item.Tag is BasicData.BDCustomColumns)
                    {
                        BasicData.BDCustomColumns tag = (BasicData.BDCustomColumns)item.Tag;
                        ToolStripMenuItem toItem = (ToolStripMenuItem)item;

                        toItem.Checked = EIOBoardData.DASettings.GetStandardColumnsVisible(tag);
                        toItem.Enabled = visibleApply;
                        if (tag.StandardColumn.HasValue)
                        {
                            // The count column item follows ShowCounterColumn, and the
                            // manage-company item is shown only when that add-on is licensed;
                            // other columns keep their current Visible state.
                            if (tag.StandardColumn.Value == StandardColumns.Count)
                            {
                                toItem.Visible = EIOBoardData.ShowCounterColumn;
                            }
                            else if (tag.StandardColumn.Value == StandardColumns.ManageCompany)
                            {
                                toItem.Visible = EIOBoardData.IsAddonLicensed(EBApplicationAddons.CVManageCompanies);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Toggles one column's visibility from the header menu. The click first flips the check
        /// mark, then counts the checked column items to enforce that at least one column stays
        /// visible.
        /// </summary>
        private void AnyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                int count = 0;
                ToolStripMenuItem toItem = (ToolStripMenuItem)sender;
                toItem.Checked = !toItem.Checked;

                foreach (ToolStripItem item in cmsGridHeader.Items)
                {
                    if (item.Tag is BasicData.BDCustomColumns)
                    {
                        if (((ToolStripMenuItem)item).Checked) count++;
                    }
                }

                // For example, unchecking the only checked column gives count 0; the change is
                // refused and not saved, and the next Opening event resyncs the check mark from
                // the settings.
                if (count == 0)
                {
                    AdvMessageBoxExt.Show("You must at least select one column.", "Workplace Error");
                    return;
                }

                // The new visibility is saved first, then AdjustColumns and RefreshGrid apply it
                // to the grid.
                EIOBoardData.DASettings.SetStandardColumnsVisible((BasicData.BDCustomColumns)toItem.Tag, toItem.Checked);

                AdjustColumns();
                RefreshGrid(false);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Saves the full column order as (column, DisplayIndex) pairs for every tagged column,
        /// only in the standard view and only while the grid is attached to a parent.
        /// </summary>
        private void dgvUserStatuses_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                if (TCView_SelectedView != (int)SelectedAppView.StandardView || dgvUserStatuses.Parent == null) return;

                var orderList = new List<MapItem<BasicData.BDCustomColumns, int>>();
                foreach (DataGridViewColumn column in dgvUserStatuses.Columns)
                {
                    if (column.Tag is BasicData.BDCustomColumns)
                    {
                        orderList.Add(new MapItem<BasicData.BDCustomColumns, int>(
                            (BasicData.BDCustomColumns)column.Tag, column.DisplayIndex));
                    }
                }

                EIOBoardData.DASettings.SetStandardColumnsDisplayIndex(orderList.ToArray());
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the single reusable sync form, creating it if it is missing or disposed, or
        /// activating and restoring it otherwise. It then passes in the contact from the last
        /// selected cell (standard view) or selectedUser (mini view); other views open the form
        /// without a contact.
        /// </summary>
        private void syncToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!EIOBoardData.CheckSyncInterface(true)) return;

                // SyncContacts is reset to a new empty list on every open.
                SyncContacts = new ArrayList<int>();
                if (this.syncContactForm == null || this.syncContactForm.IsDisposed)
                {
                    syncContactForm = new SyncContactForm();
                    syncContactForm.Show();
                }
                else
                {
                    syncContactForm.Activate();
                    if (this.syncContactForm.WindowState == FormWindowState.Minimized)
                    {
                        User32.ShowWindow(this.syncContactForm.Handle, User32.ShowWindowFlags.SW_RESTORE);
                    }
                }

                if (TCView_SelectedView == (int)SelectedAppView.StandardView)
                {
                    // lastSelectedRow is set by dgvUserStatuses_SelectionChanged; while it is
                    // still negative, no contact is passed on.
                    if (this.lastSelectedRow >= 0)
                    {
                        syncContactForm.Contact = (UserInfo)(dgvUserStatuses[lastSelectedCol, lastSelectedRow].Tag);
                        // BeginInvoke queues Init on the form's message loop, so it runs after
                        // this handler returns rather than inside it.
                        syncContactForm.BeginInvoke((MethodInvoker)syncContactForm.Init);
                    }
                }
                else if (TCView_SelectedView == (int)SelectedAppView.MiniView)
                {
                    syncContactForm.Contact = selectedUser;
                    syncContactForm.BeginInvoke((MethodInvoker)syncContactForm.Init);
                }
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException is only traced; other exceptions are shown to the
                // user.
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void cancelRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes the row menu with CloseCalled as the close reason.
                this.cmsRow.Close(ToolStripDropDownCloseReason.CloseCalled);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void cancelHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes the header menu with CloseCalled as the close reason.
                this.cmsGridHeader.Close(ToolStripDropDownCloseReason.CloseCalled);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        #endregion

        #region splitContainer
        /// <summary>
        /// Clamps the finished split to stay at least 200 px (vertical) or 150 px (horizontal) from
        /// either edge and records it. For example, with width 1000 and SplitX 900, 1000 − 200 &lt;
        /// 900, so the split becomes 800. When the split is already in range, lastSplitX and
        /// lastSplitY keep the values recorded by SplitterMoving.
        /// </summary>
        private void splitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                int minimumSplit;
                if (splitContainer.Orientation == Orientation.Vertical)
                {
                    minimumSplit = 200; // px
                    if (e.SplitX < minimumSplit)
                    {
                        this.lastSplitX = e.SplitX = minimumSplit;
                    }
                    else if (this.splitContainer.Width - minimumSplit < e.SplitX)
                    {
                        this.lastSplitX = e.SplitX = this.splitContainer.Width - minimumSplit;
                    }
                }
                else
                {
                    minimumSplit = 150; // px
                    if (e.SplitY < minimumSplit)
                    {
                        this.lastSplitY = e.SplitY = minimumSplit;
                    }
                    else if (this.splitContainer.Height - minimumSplit < e.SplitY)
                    {
                        this.lastSplitY = e.SplitY = this.splitContainer.Height - minimumSplit;
                    }
                }

                // ShowSearchPane can assign SplitterDistance again; the busy flag makes any nested
                // call stop here after clamping, and finally clears the flag even on failure.
                if (isSplitterMovedBusy) return;
                try
                {
                    isSplitterMovedBusy = true;

                    // Only positive values are saved, so a zero never overwrites a stored split;
                    // ShowSearchPane then reapplies the saved split for the current orientation.
                    if (this.lastSplitX > 0) EIOBoardData.DASettings.BoardSplitX = this.lastSplitX;
                    if (this.lastSplitY > 0) EIOBoardData.DASettings.BoardSplitY = this.lastSplitY;

                    ShowSearchPane(false, this.splitContainer.Orientation);
                    drawingMode = drawingMode | DrawingModes.SearchPanel;
                    AdjustLastColumnWidth();
                }
                finally
                {
                    isSplitterMovedBusy = false;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void splitContainer_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            try
            {
                // Both coordinates are recorded whatever the orientation; SplitterMoved later uses
                // only the one that matches.
                this.lastSplitX = e.SplitX;
                this.lastSplitY = e.SplitY;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        #endregion

        /// <summary>
        /// Records the last selected row and cell, then clears the whole selection so the grid
        /// shows no highlight. A selected cell is read after the rows, so its row and column
        /// override the row-only values.
        /// </summary>
        private void dgvUserStatuses_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvUserStatuses.SelectedRows.Count > 0)
                {
                    this.lastSelectedRow = dgvUserStatuses.SelectedRows[0].Index;
                    this.lastSelectedCol = 0;
                }
                // Index 0 is deselected over and over because each deselection removes it from
                // SelectedRows until the collection is empty.
                while (dgvUserStatuses.SelectedRows.Count > 0)
                {
                    dgvUserStatuses.SelectedRows[0].Selected = false;
                }
                if (dgvUserStatuses.SelectedCells.Count > 0)
                {
                    this.lastSelectedRow = dgvUserStatuses.SelectedCells[0].RowIndex;
                    this.lastSelectedCol = dgvUserStatuses.SelectedCells[0].ColumnIndex;
                }
                while (dgvUserStatuses.SelectedCells.Count > 0)
                {
                    dgvUserStatuses.SelectedCells[0].Selected = false;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing performs a click on the WorkplaceButtonControl toolstrip item, so it
                // behaves exactly like that button.
                ToolStripItemClass.GetItem(ToolStripItemType.WorkplaceButtonControl).PerformClick();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void tcBoard_Resize(object sender, EventArgs e)
        {
            try
            {
                // A resize only marks the SizeChangedLite parts for redrawing; Grid, MiniGrid and
                // SizeChanged are left out.
                drawingMode = drawingMode | DrawingModes.SizeChangedLite;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void tcView_Resize(object sender, EventArgs e)
        {
            try
            {
                // Same as tcBoard_Resize: marks the SizeChangedLite parts for redrawing.
                drawingMode = drawingMode | DrawingModes.SizeChangedLite;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Runs in two passes. With a Control as sender, it captures the sort history and re-posts
        /// itself with a null sender. The second pass restores the sort history and, for the "My"
        /// checkbox column in the standard view, syncs the user's favourite flag with the cell
        /// value.
        /// </summary>
        private void dgvUserStatuses_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (sender is Control)
                {
                    dgvUserStatuses.ColumnSortingList = GridSortManager.GetSortHistory(dgvUserStatuses.ColumnSortingList);
                    // The null sender sends the queued call into the else branch, which runs after
                    // the current click handling has returned.
                    BeginInvoke(new DataGridViewCellEventHandler(dgvUserStatuses_CellClick), new object[] { null, e });
                }
                else
                {
                    GridSortManager.SetSortHistory(dgvUserStatuses.ColumnSortingList);

                    if (TCView_SelectedView == (int)SelectedAppView.StandardView
                        && dgvUserStatuses.Columns["My"].Index == e.ColumnIndex
                        && e.RowIndex >= 0
                        && e.ColumnIndex >= 0
                        && e.RowIndex < dgvUserStatuses.Rows.Count
                        && e.ColumnIndex < dgvUserStatuses.Columns.Count
                        )
                    {
                        // Commits a pending checkbox edit so that Value holds the clicked state
                        // before it is read.
                        dgvUserStatuses.EndEdit(DataGridViewDataErrorContexts.Commit);
                        UserInfo user = dgvUserStatuses[e.ColumnIndex, e.RowIndex].Tag as UserInfo;
                        object value = dgvUserStatuses[e.ColumnIndex, e.RowIndex].Value;

                        if (user == null) return;
                        // A null or DBNull cell counts as unchecked and is written back as false.
                        if (value == null || value == System.DBNull.Value)
                        {
                            value = dgvUserStatuses[e.ColumnIndex, e.RowIndex].Value = false;
                        }

                        // Only a mismatch between cell and user triggers a server call; both paths
                        // set enforceLoadGridOnline.
                        if (Convert.ToBoolean(value) != user.MyFriend)
                        {
                            if (Convert.ToBoolean(value))
                            {
                                EIOBoardData.DABoard.MyFriendsAddAsync(user.ContactSys);
                                // The favourite flag is set on the row's user.
                                user.MyFriend = true;
                                this.enforceLoadGridOnline = true;
                            }
                            else
                            {
                                EIOBoardData.DABoard.MyFriendsRemoveAsync(user.ContactSys);
                                user.MyFriend = false;
                                this.enforceLoadGridOnline = true;

                                // Unticking a user while the MyFriends group tab is shown removes
                                // that row at once.
                                if (Convert.ToInt32(tcBoard.SelectedTab.Tag) == (int)SelectedGroup.MyFriends)
                                {
                                    dgvUserStatuses.RemoveRow(e.RowIndex);
                                }
                            }
                        }
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        #region cmsRows
        /// <summary>
        /// Opens the receptionist comment form for selectedUser. A form that still exists but is
        /// hidden is disposed, so a new one is built with the current user's data; a visible form
        /// is only activated and keeps the user it already has. Either way a minimized form is
        /// restored.
        /// </summary>
        private void receptionistCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.cmsRow.Close();
                if (this.recForm != null && !this.recForm.IsDisposed && !this.recForm.Visible) this.recForm.Dispose();
                if (this.recForm == null || this.recForm.IsDisposed)
                {
                    this.recForm = new ReceptionistCommentForm();
                    this.recForm.ContactSys = this.selectedUser.ContactSys;
                    this.recForm.UserSys = this.selectedUser.UserSys;
                    this.recForm.UserName = this.selectedUser.GetFullName();
                    this.recForm.Comment = this.selectedUser.StaticComment;
                    this.recForm.Show();
                }
                else
                {
                    this.recForm.Activate();
                }
                if (this.recForm.WindowState == FormWindowState.Minimized)
                {
                    User32.ShowWindow(this.recForm.Handle, User32.ShowWindowFlags.SW_RESTORE);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Shared by the fixed-status menu items: closes the row menu, sets statusSys for the user
        /// through SetStatusOrShowForm and refreshes the board grid through EIOBoardData.BoardUC
        /// when the board is visible.
        /// </summary>
        private void DefaultStatus(UserInfo user, int statusSys)
        {
            if (this.cmsRow != null) this.cmsRow.Close();

            EIOBoardData.SetStatusOrShowForm(user.ContactSys, false, false, statusSys, null, null, null, false, false, null, null, null, null, true);

            if (EIOBoardData.Actions.IsBoardVisible) EIOBoardData.BoardUC.RefreshGrid(false);
        }

        private void InStatusToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the board's In status id.
                DefaultStatus(selectedUser, EIOBoardData.DABoard.InStatusSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void OutStatusToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the board's Out status id.
                DefaultStatus(selectedUser, EIOBoardData.DABoard.OutStatusSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void UnavailableStatusToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the board's Unavailable status id.
                DefaultStatus(selectedUser, EIOBoardData.DABoard.UnavailableStatusSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void OtherStatusToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Passes the selected user to EIOBoardData.OtherStatus instead of applying a fixed
            // status id.
            EIOBoardData.OtherStatus(selectedUser);
        }

        /// <summary>
        /// Toggles selectedUser as a favourite from the row menu. On the MyFriends group tab only
        /// removal happens: the standard view drops the row at selectedRowIndex, and other views
        /// queue a full RefreshGrid(true). On other tabs the flag is toggled and, in the standard
        /// view, the "My" cell is updated to match.
        /// </summary>
        private void addMyFriendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToInt32(this.tcBoard.SelectedTab.Tag) == (int)SelectedGroup.MyFriends)
                {
                    // On the MyFriends tab, a user who is not already a favourite is left
                    // unchanged.
                    if (this.selectedUser.MyFriend)
                    {
                        EIOBoardData.DABoard.MyFriendsRemoveAsync(this.selectedUser.ContactSys);
                        this.selectedUser.MyFriend = false;
                        this.enforceLoadGridOnline = true;

                        if (this.TCView_SelectedView == (int)SelectedAppView.StandardView)
                        {
                            dgvUserStatuses.RemoveRow(this.selectedRowIndex);
                        }
                        else
                        {
                            this.BeginInvoke((MethodInvoker)(() => this.RefreshGrid(true)));
                        }
                    }
                }
                else
                {
                    if (this.selectedUser.MyFriend)
                    {
                        EIOBoardData.DABoard.MyFriendsRemoveAsync(this.selectedUser.ContactSys);
                        this.selectedUser.MyFriend = false;
                        this.enforceLoadGridOnline = true;
                        // The cell is updated only when the "My" column exists, so the checkbox
                        // matches user.MyFriend without a reload.
                        if (this.TCView_SelectedView == (int)SelectedAppView.StandardView && dgvUserStatuses.Columns.Contains("My"))
                        {
                            dgvUserStatuses.Rows[this.selectedRowIndex].Cells["My"].Value = false;
                        }
                    }
                    else
                    {
                        EIOBoardData.DABoard.MyFriendsAddAsync(this.selectedUser.ContactSys);
                        this.selectedUser.MyFriend = true;
                        this.enforceLoadGridOnline = true;
                        if (this.TCView_SelectedView == (int)SelectedAppView.StandardView && dgvUserStatuses.Columns.Contains("My"))
                        {
                            dgvUserStatuses.Rows[this.selectedRowIndex].Cells["My"].Value = true;
                        }
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                // Unexpected errors are wrapped in a new exception with a general load/save
                // message before being shown.
                AdvMessageBoxExt.Show(new Exception("Error when loading or saving data.  Click 'Details' for more information.", ex));
            }
        }

        private void ChatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // ChatClass opens the chat window for the selected user.
                EIOBoardData.ChatClass.OpenChatForm(this.selectedUser);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void sendTextMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // A new form is created on every click with selectedUser as its only recipient,
                // unlike the sync and receptionist forms, which are reused.
                var tmForm = new SendTextMessageForm { Users = { this.selectedUser } };
                tmForm.Show();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        #endregion
    }
}
