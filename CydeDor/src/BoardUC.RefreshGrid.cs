/*
 * Rebuilds and repaints the board's user-status grid, or passes the refresh to the customer,
 * resource, guest or work-item loader when one of those views is selected. A call first checks
 * suspension, the window handle, the selected view and the session. A reload request then only
 * records the location filter and starts the online load. A non-reload refresh rebuilds columns
 * and rows from the cached localData, filtered by status, status type, user type, location, name
 * and extension. Mini view spreads users column by column across cells; Standard view builds one
 * row per user with colored status, name and age cells. On a non-reload pass, painting is frozen
 * with WM_SETREDRAW around the rebuild, then sorting, chat status refresh and the wait-time and
 * age counters follow.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Reporting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using CydeDor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CydeDor
{
    public partial class BoardUC : AsyncLoadDataUControl
    {
        #region Refresh
        /// <summary>
        /// Refreshes whichever board view is selected. reloadData true asks the loaders to fetch
        /// data again; false redraws from data already held. Exceptions are caught and shown in a
        /// message box instead of being propagated.
        /// </summary>
        public void RefreshGrid(bool reloadData)
        {
            // While SuspendRefreshGrid is set, every call returns at once. The refresh is dropped,
            // not deferred.
            if (SuspendRefreshGrid)
                return;

            try
            {
                if (reloadData)
                {
                    // The manager thread's status message and RefreshGridTime are reset to the
                    // configured interval only when data is reloaded. A redraw-only call leaves
                    // both untouched.
                    EIOBoardData.ManagerThread.StatusMessage = "Refreshing Board ...";
                    EIOBoardData.ManagerThread.RefreshGridTime = EIOBoardData.DASettings.RefreshInterval;
                }

                // Before the control has a window handle, the refresh stops after the reload
                // bookkeeping. The grid work below sends WM_SETREDRAW to dgvUserStatuses.Handle.
                if (!this.IsHandleCreated)
                    return;

                setBoardUI();

                // A wait cursor left on the grid from an earlier load is cleared on every pass
                // that gets this far, before the view checks can return.
                if (dgvUserStatuses.UseWaitCursor)
                    dgvUserStatuses.UseWaitCursor = false;

                if (dgvUserStatuses.Cursor == Cursors.WaitCursor)
                    dgvUserStatuses.Cursor = Cursors.Default;

                // When the view saved in settings differs from the one shown, this pass only
                // switches the view and returns without drawing. An out-of-range saved index falls
                // back to the first tab: with 3 tab pages, a stored value of 5 becomes 0.
                if (tcView.SelectedTab != null && EIOBoardData.DASettings.SelectedView != TCView_SelectedView)
                {
                    TCView_SelectedView = EIOBoardData.DASettings.SelectedView < tcView.TabPages.Count ? EIOBoardData.DASettings.SelectedView : 0;
                    return;
                }

                // Drawing goes on only while the session is logged in or has lost its connection,
                // a current user exists and no asynchronous load is running. Otherwise the call
                // returns quietly.
                if (!(EIOBoardData.SessionStatus == ApplicationSessionStatus.LoggedIn || EIOBoardData.SessionStatus == ApplicationSessionStatus.ConnectionLost) ||
                    EIOBoardData.DABoard.CurrentUser == null || this.DataStatus == AsyncLoadDataStatus.Loading)
                    return;

                // The row context menu is closed because the rows it belongs to may be cleared and
                // rebuilt below.
                if (cmsRow != null)
                    cmsRow.Close();

                // The font size is read once and used both by setBoardFont and by the comparison
                // with the grid's current font further down.
                float curFontSize = EIOBoardData.DASettings.BoardFontSize;
                setBoardFont(curFontSize);

                // Each of these four views has its own loader, which receives reloadData
                // unchanged. Every other view, Standard and Mini included, falls through to the
                // user-status grid below.
                if (TCView_SelectedView == (int)SelectedAppView.MyCustomersView)
                {
                    LoadCustomers(reloadData);
                }
                else if (TCView_SelectedView == (int)SelectedAppView.PhisicalResourcesView)
                {
                    resourceAvailabilityUC.LoadResources(reloadData);
                }
                else if (TCView_SelectedView == (int)SelectedAppView.UsersView)
                {
                    LoadGuests(reloadData);
                }
                else if (TCView_SelectedView == (int)SelectedAppView.ManageWorkListView)
                {
                    LoadWorkItems(reloadData);
                }
                else
                {
                    // Layout is suspended and WM_SETREDRAW false stops the grid painting while
                    // columns and rows change. Both are undone near the end of this branch,
                    // followed by an explicit Refresh.
                    dgvUserStatuses.SuspendLayout();

                    SendMessage(dgvUserStatuses.Handle, WM_SETREDRAW, false, 0);
           
                    // The current ScrollBars setting is saved because the Standard branch sets it
                    // to None during the column rebuild. It is put back once the columns are
                    // rebuilt.
                    System.Windows.Forms.ScrollBars scrollBarsChangedChat = dgvUserStatuses.ScrollBars;

                    // A new Font is made only when the size changed, keeping family, style, unit
                    // and GDI settings. The header height then follows the first row: a row height
                    // of 22 gives a header height of 24.
                    if (curFontSize != dgvUserStatuses.Font.Size)
                    {
                        dgvUserStatuses.Font = new System.Drawing.Font(dgvUserStatuses.Font.FontFamily.Name, curFontSize, dgvUserStatuses.Font.Style, dgvUserStatuses.Font.Unit, dgvUserStatuses.Font.GdiCharSet, dgvUserStatuses.Font.GdiVerticalFont);

                        if (dgvUserStatuses.Rows.Count > 0)
                            this.dgvUserStatuses.ColumnHeadersHeight = this.dgvUserStatuses.Rows[0].Height + 2;
                    }

                    //Show Cell tool tips in Mini view and Standard View
                    if (TCView_SelectedView == (int)SelectedAppView.MiniView) { dgvUserStatuses.ShowCellToolTips = EIOBoardData.DASettings.MiniViewShowTooltip; }
                    else if (TCView_SelectedView == (int)SelectedAppView.StandardView) { dgvUserStatuses.ShowCellToolTips = EIOBoardData.DASettings.StandardViewShowTooltip; }
                    else { dgvUserStatuses.ShowCellToolTips = true; }

                    if (EIOBoardData.DASettings.BoardForecolor != dgvUserStatuses.ForeColor)
                    {
                        dgvUserStatuses.ForeColor = EIOBoardData.DASettings.BoardForecolor;
                    }

                    // A single setting covers grid lines for both Standard and Mini view: Single
                    // borders when on, None when off.
                    dgvUserStatuses.CellBorderStyle = EIOBoardData.DASettings.ShowGridLinesInTheStandardAndMiniView ?
                                                       System.Windows.Forms.DataGridViewCellBorderStyle.Single :
                                                       System.Windows.Forms.DataGridViewCellBorderStyle.None;
                    SetGridColors(false);

                    // enforceLoadGridOnline is a one-shot flag. It is cleared here and turns this
                    // pass into a full reload even when the caller passed false.
                    if (enforceLoadGridOnline)
                    {
                        enforceLoadGridOnline = false;
                        reloadData = true;
                    }

                    // On reload, the chosen location's tag is remembered (-1 when nothing is
                    // picked) and the online load is started. The method returns here, so
                    // filtering and row building happen only on a later non-reload pass.
                    if (reloadData)
                    {
                        if (cbLocation.SelectedItem != null)
                            lastSelectedLocation = Convert.ToInt32(((HelperLibrary.Item)cbLocation.SelectedItem).Tag);
                        else
                            lastSelectedLocation = -1;

                        LoadUsersStatusOnline();
                        return;
                    }
                    else
                    {
                        // Rows are rebuilt only for the Standard and Mini tab pages. Other tabs go
                        // straight on to sorting and chat refresh.
                        if (tcView.SelectedTab == tabPageStandard || tcView.SelectedTab == tabPageMini)
                        {
                            // The Tag of the selected tcBoard tab is converted to an int and
                            // handed to TryMerge together with the filter values.
                            int selectedTag = Convert.ToInt32(tcBoard.SelectedTab.Tag);
                            int StatusSys;
                            int StatusTypeSys;
                            int userTypeSys;
                            int LocationSys;
                            // This is the default index of the column whose cells get the status
                            // color. The Standard branch replaces it with the Location column's
                            // index when that column exists.
                            int selectedColumn = 3;
                            int i;
                            // In Mini view, filtered users are collected here so they can be
                            // spread across the columns after the filter loop.
                            HelperLibrary.ArrayList<CydeDor.UserInfo> localDataMini = new HelperLibrary.ArrayList<CydeDor.UserInfo>();

                            // Each filter combo yields the int Tag of its selected item, or -1
                            // when nothing is selected. The filter below treats -1 as matching any
                            // value.
                            if (cbStatus.SelectedItem != null)
                            {
                                StatusSys = Convert.ToInt32(((HelperLibrary.Item)cbStatus.SelectedItem).Tag);
                            }
                            else {
                                StatusSys = -1;
                            }

                            if (cbStatusType.SelectedItem != null)
                            {
                                StatusTypeSys = Convert.ToInt32(((HelperLibrary.Item)cbStatusType.SelectedItem).Tag);
                            }
                            else
                            {
                                StatusTypeSys = -1;
                            }

                            if (cbUserType.SelectedItem != null)
                            {
                                userTypeSys = Convert.ToInt32(((HelperLibrary.Item)cbUserType.SelectedItem).Tag);
                            }
                            else
                            {
                                userTypeSys = -1;
                            }

                            if (cbLocation.SelectedItem != null)
                            {
                                LocationSys = Convert.ToInt32(((HelperLibrary.Item)cbLocation.SelectedItem).Tag);
                            }
                            else
                            {
                                LocationSys = -1;
                            }

                            // When TryMerge returns true, the grid is left as it is. Only on false
                            // are columns and rows cleared and rebuilt from localData.
                            if (!TryMerge(StatusSys, StatusTypeSys, LocationSys, selectedTag, userTypeSys))
                            {
                                string text;
                                if (TCView_SelectedView == (int)SelectedAppView.MiniView)
                                {
                                    // Mini view starts from an empty grid with no grid-level
                                    // context menu; each filled row gets cmsRow later.
                                    dgvUserStatuses.ClearRows();
                                    dgvUserStatuses.ClearColumns();
                                    dgvUserStatuses.ContextMenuStrip = null;

                                    if (localData != null)
                                    {
                                        // At most MiniColumnsNumber columns are made, and no more
                                        // than there are users in localData. With a setting of 4
                                        // and 2 users, only columns "0" and "1" exist.
                                        for (i = 0; i < EIOBoardData.DASettings.MiniColumnsNumber; i++)
                                        {
                                            if (i < localData.Length)
                                            {
                                                dgvUserStatuses.Columns.Add(Convert.ToString(i), Convert.ToString(i));
                                                if (EIOBoardData.DASettings.AutoSizeMiniViewColumns)
                                                    dgvUserStatuses.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                                else
                                                    dgvUserStatuses.Columns[i].Width = EIOBoardData.DASettings.MiniViewColumnWidth;
                                            }
                                        }
                                    }

                                    // Mini cells are selected one at a time and cannot be edited,
                                    // and column headers are hidden.
                                    dgvUserStatuses.ColumnHeadersVisible = false;
                                    dgvUserStatuses.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                    dgvUserStatuses.ReadOnly = true;

                                    // The grid's Tag records which tab page the current layout was
                                    // built for.
                                    dgvUserStatuses.Tag = tabPageMini;
                                }
                                else if (TCView_SelectedView == (int)SelectedAppView.StandardView)
                                {
                                    // The display-index handler is detached so that inserting
                                    // columns does not fire it. The finally block reattaches it
                                    // even if the rebuild throws.
                                    this.dgvUserStatuses.ColumnDisplayIndexChanged -= new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvUserStatuses_ColumnDisplayIndexChanged);

        try
                                    {
                                        // The grid itself is made editable so the My check box
                                        // column can stay editable. Every other column is set
                                        // read-only one by one in the loop further down.
                                        this.dgvUserStatuses.ReadOnly = false;
                                        this.dgvUserStatuses.ScrollBars = System.Windows.Forms.ScrollBars.None;

                                        if (this.dgvUserStatuses.ContextMenuStrip != this.cmsGridHeader)
                                            this.dgvUserStatuses.ContextMenuStrip = this.cmsGridHeader;

                                        // DoubleBuffered is protected on DataGridView, so it is
                                        // set through reflection. This happens only while
                                        // setBuffering is true, after which the flag is cleared,
                                        // and never in a Remote Desktop session.
                                        if (setBuffering && !SystemInformation.TerminalServerSession)
                                        {
                                            dgvUserStatuses.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dgvUserStatuses, true, null);
                                            setBuffering = false;
                                        }

                                        dgvUserStatuses.ClearRows();
                                        dgvUserStatuses.ClearColumns();

                                        if (customColumns != null)
                                        {
                                            // Visible custom columns are handled in their saved
                                            // Standard display order. Each new column's Tag holds
                                            // its BDCustomColumns entry, which the loop after this
                                            // one relies on.
                                            foreach (var bd in (customColumns.Where(x => x.IsVisibleInSettingsForm(false)).OrderBy(x => EIOBoardData.DABoard.DASettings.GetStandardColumnsDisplayIndex(x))).ToList())
                                            {
                                                if (bd.IsVisibleInSettingsForm(false))
                                                {
                                                    // Where a column goes depends on its kind. The My
                                                    // check box is inserted at index 0, image columns at
                                                    // index 1 (or 0 on an empty grid), and all others
                                                    // are appended. A saved order of My, Name, Photo
                                                    // ends up as My, Photo, Name.
                                                    if (bd.StandardColumn != null && bd.StandardColumn == GlobalLibrary.StandardColumns.MyColumn)
                                                    {
                                                        // The My check box binds to the data property "My"
                                                        // and is placed first no matter where it sits in the
                                                        // saved order.
                                                        var col = new DataGridViewCheckBoxColumn();
                                                        col.DataPropertyName = "My";
                                                        col.Name = "My";
                                                        col.Tag = bd;
                                                        dgvUserStatuses.Columns.Insert(0, col);
                                                    }
                                                    else
                                                    if (bd.SettingValueType == CydeDor.SettingValueTypes.Image)
                                                    {
                                                        var col = new DataGridViewImageColumn();
                                                        col.DataPropertyName = bd.ColumnName;
                                                        col.Name = bd.ColumnName;
                                                        col.ImageLayout = DataGridViewImageCellLayout.Zoom;
                                                        col.Tag = bd;
                                                        dgvUserStatuses.Columns.Insert(dgvUserStatuses.Columns.Count > 0 ? 1 : 0, col);
                                                    }
                                                    else
                                                    if (bd.SettingValueType == CydeDor.SettingValueTypes.Boolean &&
                                                        (!bd.StandardColumn.HasValue || (bd.StandardColumn.HasValue &&
                                                                 (bd.StandardColumn != GlobalLibrary.StandardColumns.FutureFilter &&
                                                                  bd.StandardColumn != GlobalLibrary.StandardColumns.PartnerFilter &&
                                                                  bd.StandardColumn != GlobalLibrary.StandardColumns.FlexResponse)))
                                                      )
                                                    {
                                                        // Boolean columns become check boxes, except the
                                                        // FutureFilter, PartnerFilter and FlexResponse
                                                        // standard columns, which fall through to plain text
                                                        // columns.
                                                        var col = new DataGridViewCheckBoxColumn();
                                                        col.DataPropertyName = bd.ColumnName;
                                                        col.Name = bd.ColumnName;
                                                        dgvUserStatuses.Columns.Add(col);
                                                        dgvUserStatuses.Columns[dgvUserStatuses.Columns.Count - 1].Tag = bd;
                                                    }
                                                    else
                                                    {
                                                        // All remaining kinds become text columns, using
                                                        // ColumnName as both name and header text.
                                                        dgvUserStatuses.Columns.Add(bd.ColumnName, bd.ColumnName);
                                                        dgvUserStatuses.Columns[dgvUserStatuses.Columns.Count - 1].Tag = bd;
                                                    }
                                                }
                                            }
                                        }

                                        dgvUserStatuses.ColumnHeadersVisible = true;
                                        dgvUserStatuses.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                                        // Each column's Tag is cast to BDCustomColumns, which
                                        // holds because every column added above was given one.
                                        // The My column at index 0 stays editable with a 25-pixel
                                        // minimum. The image column is addressed at index 1 with a
                                        // 25-pixel minimum. All others are read-only with a
                                        // 35-pixel minimum.
                                        for (i = 0; i < dgvUserStatuses.Columns.Count; i++)
                                        {
                                            var bd = (CydeDor.BasicData.BDCustomColumns)dgvUserStatuses.Columns[i].Tag;
                                            if (bd.StandardColumn != null && bd.StandardColumn == GlobalLibrary.StandardColumns.MyColumn)
                                            {
                                                dgvUserStatuses.Columns[0].ReadOnly = false;
                                                dgvUserStatuses.Columns[0].MinimumWidth = 25;
                                            }
                                            else if(bd.SettingValueType == CydeDor.SettingValueTypes.Image)
                                            {
                                                dgvUserStatuses.Columns[1].ReadOnly = true;
                                                dgvUserStatuses.Columns[1].MinimumWidth = 25;
                                            }
                                            else
                                            {
                                                dgvUserStatuses.Columns[i].ReadOnly = true;
                                                dgvUserStatuses.Columns[i].MinimumWidth = 35;
                                            }
                                        }

                                        AdjustColumns();

                                        //GlobalLibrary.StandardColumns.Location
                                        if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.Location)))
                                        {
                                            // When a Location column exists, its index replaces
                                            // the default 3 as the cell colored by status.
                                            selectedColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.Location)].Index;
                                        }
                                    }
                                    finally
                                    {
                                        this.dgvUserStatuses.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dgvUserStatuses_ColumnDisplayIndexChanged);
                                    }

                                    dgvUserStatuses.Tag = tabPageStandard;
                                }

                                // The ScrollBars value saved before the rebuild is restored here
                                // for both Mini and Standard view.
                                dgvUserStatuses.ScrollBars = scrollBarsChangedChat;

                                DataGridViewRow newRow;
                                if (localData != null && localData.Length > 0)
                                {
                                    // A user passes when each combo filter matches or is -1. The
                                    // name and extension text filters apply only while the filter
                                    // panel (Panel1) is shown and the box is not empty. They match
                                    // case-insensitive substrings in the current culture, so
                                    // typing 12 matches extension 3120.
                                    var filteredData = localData.Where(u => (StatusSys == -1 || u.StatusSys == StatusSys) &&
                                                                       (StatusTypeSys == -1 || u.StatusTypeSys == StatusTypeSys) &&
                                                                       (userTypeSys == -1 || u.UserTypeSys == userTypeSys) &&
                                                                       (LocationSys == -1 || u.OrganizationLocationSys == LocationSys) &&
                                                                       (splitContainer.Panel1Collapsed || tbName.Text.Length == 0 || u.GetDisplayName().ToLower(CultureInfo.CurrentCulture).Contains(tbName.Text.ToLower(CultureInfo.CurrentCulture))) &&
                                                                       (splitContainer.Panel1Collapsed || tbExt.Text.Length == 0 || u.Ext.ToLower(CultureInfo.CurrentCulture).Contains(tbExt.Text.ToLower(CultureInfo.CurrentCulture))));

                                    //GlobalLibrary.StandardColumns.FirstName
                                    int iFirstName = -1;
                                    // The indexes of the name, extension and age columns are
                                    // looked up once per pass. -1 marks a column that is not in
                                    // the grid, and its coloring is skipped for every row.
                                    if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.FirstName)))
                                    {
                                        iFirstName = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.FirstName)].Index;
                                    }

                                    //GlobalLibrary.StandardColumns.LastName
                                    int iLastName = -1;
                                    if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.LastName)))
                                    {
                                        iLastName = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.LastName)].Index;
                                    }

                                    //GlobalLibrary.StandardColumns.MiddleName
                                    int iMiddleName = -1;
                                    if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.MiddleName)))
                                    {
                                        iMiddleName = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.MiddleName)].Index;
                                    }

                                    //GlobalLibrary.StandardColumns.FullName
                                    int iFullName = -1;
                                    if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.FullName)))
                                    {
                                        iFullName = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.FullName)].Index;
                                    }

                                    int iExtensionNumber = -1;
                                    if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.ExtensionNumber)))
                                    {
                                        iExtensionNumber = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.ExtensionNumber)].Index;
                                    }

                                    //GlobalLibrary.StandardColumns.Age
                                    int iAge = -1;
                                    if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.Age)))
                                    {
                                        iAge = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.Age)].Index;
                                    }


                                    // Standard rows are collected in this list and added with one
                                    // AddRange after the loop, not inserted into the grid one by
                                    // one.
                                    var rows = new List<DataGridViewRow>();

                                    foreach (var user in filteredData)
                                    {
                                        if (TCView_SelectedView == (int)SelectedAppView.MiniView)
                                        {
                                            localDataMini.Add(user);
                                        }
                                        else if (TCView_SelectedView == (int)SelectedAppView.StandardView)
                                        {
                                            // With no columns, the rows would have no cells, so
                                            // the loop stops.
                                            if (dgvUserStatuses.Columns.Count == 0)
                                                break;

                                            HelperLibrary.ArrayList<object> forDataGridRowValues;
                                            HelperLibrary.ArrayList<object> forDataGridRowValues2;
                                            // GetRow returns the cell values in column order.
                                            // Through the out parameter it also returns a second
                                            // list, which is stored in user.Tag.
                                            forDataGridRowValues = GetRow(user, out forDataGridRowValues2);

                                            newRow = new DataGridViewRow();
                                            // CreateCells uses the grid's columns as a template,
                                            // so the row has one cell per column before SetValues
                                            // fills them.
                                            newRow.CreateCells(dgvUserStatuses);
                                            newRow.SetValues(forDataGridRowValues.ToArray());

                                            user.Tag = forDataGridRowValues2;
                                            text = user.GetToolTipText();
                                            // Every cell carries the user's tooltip text and the
                                            // user object in its Tag. Values are assigned only
                                            // when they differ.
                                            for (i = 0; i < dgvUserStatuses.Columns.Count; i++)
                                            {
                                                if (newRow.Cells[i].ToolTipText != text)
                                                    newRow.Cells[i].ToolTipText = text;

                                                if (newRow.Cells[i].Tag != user)
                                                    newRow.Cells[i].Tag = user;
                                            }

                                            // Each Standard row gets cmsRow as its context menu.
                                            if (newRow.ContextMenuStrip != this.cmsRow)
                                                newRow.ContextMenuStrip = this.cmsRow;

                                            //Update color of some cells
                                            DataGridViewCell cell;
                                            Color color;

                                            //Status column
                                            if (selectedColumn < newRow.Cells.Count)
                                            {
                                                // The status cell (the Location column, or index 3)
                                                // is colored only when that index exists in the row.
                                                // The color comes from the status-as-back-color
                                                // setting and the user's ColorCode.
                                                cell = newRow.Cells[selectedColumn]; color = GetBackColorFromSetting(EIOBoardData.DASettings.ShowStatusColorAsBackColorForTheStatus, user.ColorCode);
                                                SetCellBackAndForeColors(cell, color);
                                            }

                                            //Name columns
                                            color = GetBackColorFromSetting(EIOBoardData.DASettings.ShowStatusColorAsBackColorForTheName, user.ColorCode);
                                            // The name and extension cells share one color,
                                            // derived from the name setting and ColorCode. Each is
                                            // painted only if its column exists.
                                            if (iFirstName >= 0)
                                            {
                                                cell = newRow.Cells[iFirstName];
                                                SetCellBackAndForeColors(cell, color);
                                            }
                                            if (iLastName >= 0)
                                            {
                                                cell = newRow.Cells[iLastName];
                                                SetCellBackAndForeColors(cell, color);
                                            }
                                            if (iMiddleName >= 0)
                                            {
                                                cell = newRow.Cells[iMiddleName];
                                                SetCellBackAndForeColors(cell, color);
                                            }
                                            if (iFullName >= 0)
                                            {
                                                cell = newRow.Cells[iFullName];
                                                SetCellBackAndForeColors(cell, color);
                                            }
                                            if (iExtensionNumber >= 0)
                                            {
                                                cell = newRow.Cells[iExtensionNumber];
                                                SetCellBackAndForeColors(cell, color);
                                            }

                                            //Age
                                            if (iAge >= 0)
                                            {
                                                cell = newRow.Cells[iAge];

                                                // The Age cell takes its color from the user's
                                                // PresentStatusType through the roll-call color
                                                // lookup, whatever the status-color settings say.
                                                Color statusColor = GlobalLibrary.Global.GetRollCallStatusColor(user.PresentStatusType);
                                                SetCellBackAndForeColors(cell, statusColor);
                                            }

                                            rows.Add(newRow);
                                        }
                                    }

                                    // Mini users are placed only after filtering, because how many
                                    // go in each column depends on the total count.
                                    if (TCView_SelectedView == (int)SelectedAppView.MiniView)
                                    {
                                        // Mini view fills the grid column by column: colCount
                                        // users per column, plus one extra in each of the first
                                        // extraCount columns. With 7 users and 3 columns, colCount
                                        // is 2 and extraCount is 1. Column 0 gets users 0 to 2 in
                                        // rows 0 to 2, column 1 gets users 3 and 4, and column 2
                                        // gets users 5 and 6.
                                        var colCount = localDataMini.Count / this.dgvUserStatuses.Columns.Count;
                                        var extraCount = localDataMini.Count % this.dgvUserStatuses.Columns.Count;

                                        for (int x = 0, y = 0; x < localDataMini.Count && y < this.dgvUserStatuses.Columns.Count; y++)
                                        {
                                            for (i = 0; x < localDataMini.Count && i < colCount; i++)
                                            {
                                                // Only column 0 creates rows, with the user object
                                                // as the first cell's value. Later columns write
                                                // into rows that already exist.
                                                if (y == 0)
                                                    this.dgvUserStatuses.Rows.Add(localDataMini[x++]);
                                                else
                                                    this.dgvUserStatuses.Rows[i].Cells[y].Value = localDataMini[x++];

                                                var user = localDataMini[x - 1];
                                                // Each Mini cell gets its own user's tooltip, since
                                                // one row holds a different user in every column.
                                                this.dgvUserStatuses.Rows[i].Cells[y].ToolTipText = user.GetToolTipText();

                                                var cell = this.dgvUserStatuses.Rows[i].Cells[y];
                                                // With the Status background option, the user's
                                                // ColorCode is applied only when present; otherwise
                                                // the cell's colors stay as they were. The other
                                                // option uses RollCallStatusColor.
                                                if (EIOBoardData.DASettings.MiniViewBackgroundColor == GlobalLibrary.MiniViewBackgroundColorOptions.Status)
                                                {
                                                    if (user.ColorCode != null)
                                                        SetCellBackAndForeColors(cell, user.ColorCode.Value);
                                                }
                                                else
                                                    SetCellBackAndForeColors(cell, user.RollCallStatusColor);
                                                this.dgvUserStatuses.Rows[i].Cells[y].Tag = user;

                                                if (this.dgvUserStatuses.Rows[i].ContextMenuStrip != this.cmsRow)
                                                    this.dgvUserStatuses.Rows[i].ContextMenuStrip = this.cmsRow;
                                            }

                                            // After the inner loop, i equals colCount, so the
                                            // extra user goes one row below the regular ones. In
                                            // column 0, Rows.Add creates that row.
                                            if (extraCount > 0)
                                            {
                                                if (y == 0)
                                                    this.dgvUserStatuses.Rows.Add(localDataMini[x++]);
                                                else
                                                    this.dgvUserStatuses.Rows[i].Cells[y].Value = localDataMini[x++];

                                                var user = localDataMini[x - 1];
                                                this.dgvUserStatuses.Rows[i].Cells[y].ToolTipText = user.GetToolTipText();

                                                var cell = this.dgvUserStatuses.Rows[i].Cells[y];
                                                // Unlike the regular cells, a missing ColorCode here
                                                // falls back to the grid's default back color.
                                                Color color = (EIOBoardData.DASettings.MiniViewBackgroundColor == GlobalLibrary.MiniViewBackgroundColorOptions.Status) ?
                                                                    ((user.ColorCode != null) ? user.ColorCode.Value :
                                                                                                dgvUserStatuses.DefaultCellStyle.BackColor)
                                                                                              : user.RollCallStatusColor;
                                                SetCellBackAndForeColors(cell, color);

                                                this.dgvUserStatuses.Rows[i].Cells[y].Tag = user;

                                                if (this.dgvUserStatuses.Rows[i].ContextMenuStrip != this.cmsRow)
                                                    this.dgvUserStatuses.Rows[i].ContextMenuStrip = this.cmsRow;

                                                // Each column takes at most one extra user, until
                                                // the remainder is used up.
                                                extraCount--;
                                            }
                                        }
                                    }
                                    else if (rows?.Count > 0)
                                        dgvUserStatuses.Rows.AddRange(rows.ToArray());
                                }

                                // AdjustLastColumnWidth runs after every rebuild, whether or not
                                // localData held any users.
                                AdjustLastColumnWidth();
                            }
                        }

                        // Sorting applies only to the Standard tab with columns present. It runs
                        // on every non-reload pass, even when TryMerge left the rows in place.
                        if (tcView.SelectedTab == tabPageStandard && dgvUserStatuses.Columns.Count > 0)
                        {
                            // A visible sort column with an active order is simply reapplied.
                            // Otherwise a default column is picked from the visible name columns.
                            if (dgvUserStatuses.SortedColumn != null && dgvUserStatuses.SortOrder != System.Windows.Forms.SortOrder.None && dgvUserStatuses.SortedColumn.Visible == true)
                            {
                                this.dgvUserStatuses.RefreshSort();
                            }
                            else
                            {
                                bool fullName, firstName, lastName, extension, middleName;

                                // Each flag is true only when the column exists and is visible.
                                fullName = dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.FullName)) ? dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.FullName)].Visible : false;
                                extension = dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.ExtensionNumber)) ? dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.ExtensionNumber)].Visible : false;
                                firstName = dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.FirstName)) ? dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.FirstName)].Visible : false;
                                lastName = dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.LastName)) ? dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.LastName)].Visible : false;
                                middleName = dgvUserStatuses.Columns.Contains(GetStandardColumnText(GlobalLibrary.StandardColumns.MiddleName)) ? dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.MiddleName)].Visible : false;

                                DataGridViewColumn newColumn = dgvUserStatuses.SortedColumn;
                                // Company SortOrder 1 prefers full, last, first, then middle name.
                                // Any other value prefers first, middle, full, then last name.
                                if (CydeDor.DataAccess.DACompanySettings.Settings.SortOrder == 1)
                                {
                                    if (fullName)
                                        newColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.FullName)];
                                    else if (lastName)
                                        newColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.LastName)];
                                    else if (firstName)
                                        newColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.FirstName)];
                                    else if (middleName)
                                        newColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.MiddleName)];
                                    else
                                        newColumn = null;
                                }
                                else
                                {
                                    //Sort by First name
                                    if (firstName)
                                        newColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.FirstName)];
                                    else if (middleName)
                                        newColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.MiddleName)];
                                    else if (fullName)
                                        newColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.FullName)];
                                    else if (lastName)
                                        newColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.LastName)];
                                    else
                                        newColumn = null;
                                }

                                // When no name column is visible, a visible extension column
                                // becomes the sort key. If that is missing too, no sort is
                                // applied.
                                if (newColumn == null & extension)
                                {
                                    newColumn = dgvUserStatuses.Columns[GetStandardColumnText(GlobalLibrary.StandardColumns.ExtensionNumber)];
                                }

                                //Sort the new column
                                if (newColumn != null)
                                {
                                    // The sort history is read from GridSortManager before the
                                    // ascending sort on the chosen column and written back after
                                    // it.
                                    dgvUserStatuses.ColumnSortingList = GridSortManager.GetSortHistory(dgvUserStatuses.ColumnSortingList);
                                    dgvUserStatuses.Sort(newColumn, ListSortDirection.Ascending);
                                    GridSortManager.SetSortHistory(dgvUserStatuses.ColumnSortingList);
                                }
                            }
                            //Override the text at the header of Location to "Primary Location"
                            if (dgvUserStatuses.Columns.Contains("Location"))
                            {
                                // The column named Location is shown with the header text Primary
                                // Location.
                                dgvUserStatuses.Columns["Location"].HeaderText = "Primary Location";
                            }
                        }

                        // Chat status is refreshed only when a chat object exists.
                        if (EIOBoardData.ChatClass != null)
                        {
                            EIOBoardData.ChatClass.RefreshChatStatus();
                        }

                        dgvUserStatuses.AdjustTextForeColor();
                    }

                    // Layout and painting resume here. Re-enabling WM_SETREDRAW does not repaint
                    // by itself, so Refresh forces the grid to redraw.
                    dgvUserStatuses.ResumeLayout();
                    SendMessage(dgvUserStatuses.Handle, WM_SETREDRAW, true, 0);
                    dgvUserStatuses.Refresh();

                    // The wait-time and age counters are enabled after each completed non-reload
                    // pass over the user grid.
                    EnableWaitTimeCounter();
                    EnableAgeCounter();
                }
            }
            catch (Exception e)
            {
                // On failure, layout is resumed and the exception is wrapped with a message and
                // shown in a message box. The method does not rethrow.
                dgvUserStatuses.ResumeLayout();
                AdvMessageBoxExt.Show(new HelperLibrary.PException("Error when loading or refreshing the grid.", e));
            }

        }
        #endregion
    }
}
