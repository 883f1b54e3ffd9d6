/*
 * Keeps the board's user status grid in step with data changes by handling data-access change
 * events, user-setting changes and company settings, and by patching the grid in place. Each
 * data-changed handler returns early when the control has no handle, is disposed or the session is
 * logged out or unset, then re-enters itself on the UI thread before touching controls. Most
 * handlers end by queuing a RefreshGridOffline item on the manager thread rather than redrawing
 * directly. TryMerge writes fresh values into existing rows or mini-view cells and returns false
 * whenever the layout or row set no longer matches, using FilterUsers for visibility and the
 * luminance helpers to pick readable text colors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using HelperLibrary;
using GlobalLibrary;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor
{
    public partial class BoardUC : AsyncLoadDataUControl
    {

        #region Events

        #region Data Access

        /// <summary>
        /// Rebuilds the cached custom column list when the displayed organization is the current
        /// user's own, then queues an offline grid refresh in every case that passes the guards.
        /// BasicData_DataChanged also calls it for organization filter changes, passing its own
        /// type argument.
        /// </summary>
        private void DACustomColumns_DataChanged(Type type)
        {
            try
            {
                // The guard runs before InvokeRequired, so a disposed control or a control without
                // a handle never reaches Invoke and is never marshalled.
                if (!IsHandleCreated || IsDisposed || EIOBoardData.SessionStatus is ApplicationSessionStatus.LoggedOut or ApplicationSessionStatus.None)
                    return;

                if (InvokeRequired)
                {
                    // Invoke blocks the raising thread until the handler has run on the UI thread.
                    // The recursive call then finds InvokeRequired false and carries on below.
                    Invoke(new MethodInvoker(() => DACustomColumns_DataChanged(type)));
                    return;
                }

                if (lastSelectedOrganizationSys == EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                {
                    // A null filter tag passes no organization to FilterList; otherwise the tag is
                    // converted to an int. Only Default or Custom column types are requested.
                    List<BDCustomColumns> allOrgColumns = DACustomColumns.FilterList(organizationSys: cbFilter.SelectedItemTag != null ? Convert.ToInt32(cbFilter.SelectedItemTag) : null, orColumnTypeSys: UserTypeBitLegendModes.Default | UserTypeBitLegendModes.Custom);
                    // Collects the columns beneath the Used and the Standard categories. Union
                    // drops any column that appears under both, as judged by the element type's
                    // equality, so the grid does not get the same column twice.
                    customColumns = DACustomColumns.GetColumnsRecursiveBeneathCategory(columnCategories, allOrgColumns, ColumnCategorySystems.Used)
                        .Union(DACustomColumns.GetColumnsRecursiveBeneathCategory(columnCategories, allOrgColumns, ColumnCategorySystems.Standard))
                        .ToList();

                    // The new column list is applied to the cached local user data first, and the
                    // header right-click menu is rebuilt afterwards, so the menu reflects the new
                    // set.
                    OnLoadCustomColumns(localData);
                    BuildColumnsRightClickMenu();
                }

                EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.RefreshGridOffline);
            }
            catch (InvalidOperationException exception)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exception));
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        private void DAContactColumnValues_DataChanged(Type type)
        {
            try
            {
                if (!IsHandleCreated || IsDisposed || EIOBoardData.SessionStatus is ApplicationSessionStatus.LoggedOut or ApplicationSessionStatus.None)
                    return;

                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => DAContactColumnValues_DataChanged(type)));
                    return;
                }

                // Unlike the sibling handlers, this one reads the organization through
                // null-conditional access with -1 as the fallback. A missing board or user then
                // only matches when lastSelectedOrganizationSys is also -1.
                if (lastSelectedOrganizationSys == (EIOBoardData.DABoard?.CurrentUser?.OrganizationSys ?? -1))
                {
                    // Rebuilds the per-contact custom column values from the full current list
                    // held by the data-access object.
                    BuildContactSysCcValues(DAContactColumnValues.CurrentObject.List);
                }
                EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.RefreshGridOffline);
            }
            catch (InvalidOperationException exception)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exception));
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        private void DACustomColumnOptions_DataChanged(Type type)
        {
            try
            {
                if (!IsHandleCreated || IsDisposed || EIOBoardData.SessionStatus is ApplicationSessionStatus.LoggedOut or ApplicationSessionStatus.None)
                    return;

                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => DACustomColumnOptions_DataChanged(type)));
                    return;
                }

                if (lastSelectedOrganizationSys == EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                {
                    // Keeps a reference to the data-access object's current option list instead of
                    // a filtered copy, and only while viewing the user's own organization.
                    customColumnOptions = DACustomColumnOptions.CurrentObject.List;
                }
                EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.RefreshGridOffline);
            }
            catch (InvalidOperationException exception)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exception));
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        private void DAOrganization_DataChanged(Type type)
        {
            try
            {
                if (!IsHandleCreated || IsDisposed || EIOBoardData.SessionStatus is ApplicationSessionStatus.LoggedOut or ApplicationSessionStatus.None)
                    return;

                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => DAOrganization_DataChanged(type)));
                    return;
                }
                // A change to organization data reloads the organization list. No grid refresh is
                // queued here, unlike the column handlers above.
                LoadOrganizations();
            }
            catch (InvalidOperationException exception)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exception));
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        private void DACurrentStatus_DataChanged(Type type)
        {
            try
            {
                if (!IsHandleCreated || IsDisposed || EIOBoardData.SessionStatus is ApplicationSessionStatus.LoggedOut or ApplicationSessionStatus.None)
                    return;

                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => DACurrentStatus_DataChanged(type)));
                    return;
                }
                // A status change needs no local rebuild; queuing the offline refresh is enough to
                // redraw the grid from cached data.
                EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.RefreshGridOffline);
            }
            catch (InvalidOperationException exception)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exception));
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        private void WorkItemStatus_DataChanged(Type type)
        {
            try
            {
                if (!IsHandleCreated || IsDisposed || EIOBoardData.SessionStatus is ApplicationSessionStatus.LoggedOut or ApplicationSessionStatus.None)
                    return;

                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => WorkItemStatus_DataChanged(type)));
                    return;
                }
                // The false argument is passed straight to LoadWorkItems; nothing else is reloaded
                // for a work item status change.
                LoadWorkItems(false);
            }
            catch (InvalidOperationException exception)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exception));
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        #endregion Data Access

        /// <summary>
        /// Reapplies settings to the visible board. BeginInvoke queues the call on the UI thread
        /// without making the raising thread wait, unlike the Invoke used by the data handlers.
        /// </summary>
        private void UserSettingsChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed || EIOBoardData.IsClosing)
                    return;
                if (InvokeRequired)
                {
                    BeginInvoke(new EventHandler(UserSettingsChanged), new object[] { sender, e });
                    return;
                }

                // The work runs only while the board is visible. Init reapplies tabs and status,
                // then grid colors are set, the control repaints and the grid is refreshed with
                // true.
                if (EIOBoardData.IsBoardVisible)
                {
                    Init();
                    EIOBoardData.BoardUC.SetGridColors();
                    Refresh();
                    EIOBoardData.BoardUC.RefreshGrid(true);
                    // The close button shows when its visibility setting is not locked, or when
                    // the user holds the ModifyOwnAccountSettings security object, even if the
                    // setting is locked.
                    btnClose.Visible = !SettingsManager.GetUserSettingValueLocked(SettingTypes.BoardUCCloseButtonVisible) || EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.ModifyOwnAccountSettings);
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exception));
            }
        }

        /// <summary>
        /// Reacts to a single setting change, HlpSelectedFilter, by moving the filter combo to the
        /// stored filter. Every other setting type is ignored.
        /// </summary>
        private void SettingsManager_UserSettingValueChanged(object sender, EventArgs<ISettingItem> e)
        {
            try
            {
                if (IsDisposed || EIOBoardData.IsClosing)
                    return;

                if (InvokeRequired)
                {
                    BeginInvoke(new EventHandler<EventArgs<ISettingItem>>(SettingsManager_UserSettingValueChanged), new object[] { sender, e });
                    return;
                }

                if (e.Tag.SettingType == SettingTypes.HlpSelectedFilter)
                {
                    // The combo is assigned only when nothing is selected or its selected tag
                    // differs from the stored filter, so an equal value is not written back.
                    if (cbFilter.SelectedItemTag == null || Convert.ToInt32(cbFilter.SelectedItemTag) != EIOBoardData.DABoard.DASettings.SelectedFilter)
                        cbFilter.SelectedItemTag = EIOBoardData.DABoard.DASettings.SelectedFilter;
                }
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        /// <summary>
        /// Dispatches a basic-data change by the type that changed. Unlike the other handlers, it
        /// marshals to the UI thread before checking disposal and login, so those checks run on the
        /// UI thread.
        /// </summary>
        private void BasicData_DataChanged(Type type)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => BasicData_DataChanged(type)));
                    return;
                }

                if (IsDisposed || !EIOBoardData.IsLoggedIn())
                    return;

                // Company settings decide which optional tabs exist. Each Contains check keeps Add
                // and Remove from running twice, so repeated calls leave the tab set unchanged.
                if (type == typeof(DACompanySettings))
                {
                    if (DACompanySettings.Settings.ShowResourcesTab)
                    {
                        if (!tcView.TabPages.Contains(tabPageResources))
                            tcView.TabPages.Add(tabPageResources);
                    }
                    else if (tcView.TabPages.Contains(tabPageResources))
                        tcView.TabPages.Remove(tabPageResources);

                    if (DACompanySettings.Settings.ShowGuestLogTab)
                    {
                        if (!tcView.TabPages.Contains(tabPageGuestLog))
                            tcView.TabPages.Add(tabPageGuestLog);
                    }
                    else if (tcView.TabPages.Contains(tabPageGuestLog))
                        tcView.TabPages.Remove(tabPageGuestLog);

                    // The work lists tab needs both the company flag and at least one of the Task
                    // or CreateAddEdit_DeleteTasks security objects. When either is missing, the
                    // tab is removed.
                    if (DACompanySettings.Settings.ShowWorkLists &&
                        (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.Task) || EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.CreateAddEdit_DeleteTasks)))
                    {
                        if (!tcView.TabPages.Contains(tabPageWorkLists))
                            tcView.TabPages.Add(tabPageWorkLists);
                    }
                    else if (tcView.TabPages.Contains(tabPageWorkLists))
                        tcView.TabPages.Remove(tabPageWorkLists);

                    // The logic is inverted compared with the tabs above: customers are hidden
                    // when DisableMyCustomers is set or the search tab flag is off, and shown only
                    // when neither applies.
                    if (DACompanySettings.Settings.DisableMyCustomers || !DACompanySettings.Settings.ShowCustomerSearchTab)
                    {
                        if (tcView.TabPages.Contains(tabPageCustomers))
                            tcView.TabPages.Remove(tabPageCustomers);
                    }
                    else if (!tcView.TabPages.Contains(tabPageCustomers))
                        tcView.TabPages.Add(tabPageCustomers);

                    // The organization picker shows only when searching all organizations is
                    // allowed and the user is intranet or belongs to organization 1012.
                    if (DACompanySettings.Settings.SearchAllOrganizations && (EIOBoardData.DABoard.CurrentUser.Intranet || EIOBoardData.DABoard.CurrentUser.OrganizationSys == 1012))
                    {
                        labelOrganization.Visible = cbOrganization.Visible = true;
                    }
                    else
                    {
                        labelOrganization.Visible = cbOrganization.Visible = false;
                        // When the picker is hidden, its selection is reset to the user's own
                        // organization. This way a hidden combo cannot keep another organization
                        // selected.
                        if (cbOrganization.SelectedItemTag != null && Convert.ToInt32(cbOrganization.SelectedItemTag) != DABoard.CurrentObject.CurrentUser.OrganizationSys)
                            cbOrganization.SelectedItemTag = DABoard.CurrentObject.CurrentUser.OrganizationSys;
                    }

                    // After the tab and picker changes, the columns are adjusted and the user
                    // types and groups are reloaded, because company settings can affect all
                    // three.
                    AdjustColumns();
                    LoadUserTypes();
                    LoadGroups();
                }
                else if (type == typeof(DAStatusType))
                {
                    LoadStatusTypes();
                }
                else if (type == typeof(DAStatus))
                {
                    LoadStatuses();
                }
                else if (type == typeof(DALocation))
                {
                    LoadLocations();
                }
                else if (type == typeof(DAGroup))
                {
                    LoadGroups();
                }
                else if (type == typeof(DAOrganization))
                {
                    // An organization change reloads user types here, while
                    // DAOrganization_DataChanged separately reloads the organization list.
                    LoadUserTypes();
                }
                else if (type == typeof(DAOrganizationFilter))
                {
                    // Filters are reloaded before the custom columns are rebuilt, because the
                    // column rebuild reads the filter combo's selected tag.
                    LoadFilters();
                    DACustomColumns_DataChanged(type);
                }
                else if (type == typeof(DAOrganizationFilterDetail) || type == typeof(DAOrganizationFilterCustomColumn))
                {
                    DACustomColumns_DataChanged(type);
                }
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception);
            }
        }

        /// <summary>
        /// Shows the exception carried by the grid's error event; an event with a null exception is
        /// ignored.
        /// </summary>
        private void dgvUserStatuses_Error(object sender, EventArgs<Exception> e)
        {
            if (e.Tag != null)
                AdvMessageBoxExt.Show(e.Tag);
        }

        #endregion Events

        #region Constructor

        /// <summary>
        /// Resets the control for display and reapplies company settings. It is called from
        /// UserSettingsChanged as well as during setup.
        /// </summary>
        public void Init()
        {
            try
            {
                // Moves to Preparing only from None, Loaded or either failed state. Any other
                // status, such as a load already under way, is left as is.
                if (DataStatus == AsyncLoadDataStatus.None || DataStatus == AsyncLoadDataStatus.Loaded || DataStatus == AsyncLoadDataStatus.PreparingFailed || DataStatus == AsyncLoadDataStatus.LoadingFailed)
                    DataStatus = AsyncLoadDataStatus.Preparing;

                tsProgressBar.Visible = false;
                if (EIOBoardData.ChatClass != null)
                {
                    // A non-empty cached chat status is applied directly with the chat's state.
                    // Otherwise the chat client is asked to refresh its status.
                    if (EIOBoardData.ManagerThread.ChatStatus != string.Empty)
                        ChatStateChanged(EIOBoardData.ManagerThread.ChatStatus, EIOBoardData.ChatClass.State);
                    else
                        EIOBoardData.ChatClass.RefreshChatStatus();
                }

                if (EIOBoardData.IsLoggedIn())
                    tsUserName.Text = EIOBoardData.DABoard.CurrentUser.FirstName + " " + Convert.ToString(EIOBoardData.DABoard.CurrentUser.LastName);

                // Runs the company-settings branch of BasicData_DataChanged so tab visibility, the
                // organization picker, columns, user types and groups match the current settings.
                BasicData_DataChanged(typeof(DACompanySettings));
            }
            catch (Exception exception)
            {
                AdvMessageBoxExt.Show(exception, "Workplace Error");
            }
        }

        #endregion Constructor

        #region Reload

        /// <summary>
        /// Tries to update the existing grid in place from localData for the given filter values.
        /// Returning false signals that the grid could not be patched, and this happens whenever
        /// columns, rows or cell positions disagree with the data. Any exception also yields false.
        /// </summary>
        private bool TryMerge(int StatusSys, int StatusTypeSys, int LocationSys, int GroupSys, int userTypeSys)
        {
            try
            {
                int count = 0;
                if (localData == null)
                    return false;

                // Continues only when the standard tab is selected and the grid is tagged for it,
                // or when the mini tab is selected, the grid is tagged for it and its column count
                // equals MiniColumnsNumber.
                if ((tcView.SelectedTab != tabPageStandard || dgvUserStatuses.Tag != tabPageStandard) && (tcView.SelectedTab != tabPageMini ||
                    dgvUserStatuses.Tag != tabPageMini || dgvUserStatuses.Columns.Count != EIOBoardData.DASettings.MiniColumnsNumber))
                {
                    return false;
                }

                if (tcView.SelectedTab == tabPageStandard)
                {
                    // Collects the custom column sys ids found in the grid. A negative
                    // BinarySearch result later means an id has no grid column.
                    ArrayList<int> columnCustomColumnSysArray = new();
                    bool removed = false;
                    // The display-index handler is detached while columns are removed, so it does
                    // not fire once per column. The finally block reattaches it and calls it a
                    // single time with null arguments if anything was removed.
                    dgvUserStatuses.ColumnDisplayIndexChanged -= new DataGridViewColumnEventHandler(dgvUserStatuses_ColumnDisplayIndexChanged);
                    try
                    {
                        for (int i = 0; i < dgvUserStatuses.Columns.Count; i++)
                        {
                            var column = dgvUserStatuses.Columns[i];
                            if (column.Tag is BDCustomColumns customColumn)
                            {
                                bool found = false;
                                columnCustomColumnSysArray.BinaryAdd(customColumn.CustomColumnSys);
                                foreach (var customColumn2 in customColumns)
                                {
                                    if (customColumn2.CustomColumnSys == customColumn.CustomColumnSys)
                                    {
                                        found = true;
                                        // A changed value type or a changed visibility in the
                                        // settings form cannot be patched in place, so the merge
                                        // gives up.
                                        if (customColumn2.SettingValueType != customColumn.SettingValueType
                                            || customColumn2.IsVisibleInSettingsForm(false) != customColumn.IsVisibleInSettingsForm(false))
                                        {
                                            return false;
                                        }

                                        // The MyColumn standard column always gets the header
                                        // "My"; other columns take the new column name, and the
                                        // column's tag is replaced with the fresh column object.
                                        if (customColumn2.StandardColumn == StandardColumns.MyColumn)
                                            column.HeaderText = "My";
                                        else
                                            column.HeaderText = customColumn2.ColumnName;
                                        column.Tag = customColumn2;
                                        break;
                                    }
                                }
                                // A grid column whose custom column no longer exists is removed,
                                // and its id is dropped from the collected list.
                                if (!found)
                                {
                                    dgvUserStatuses.Columns.Remove(column);
                                    columnCustomColumnSysArray.Remove(customColumn.CustomColumnSys);
                                    removed = true;
                                }
                            }
                        }
                    }
                    finally
                    {
                        dgvUserStatuses.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(dgvUserStatuses_ColumnDisplayIndexChanged);
                        if (removed)
                            dgvUserStatuses_ColumnDisplayIndexChanged(this, null);
                    }

                    // A column that is visible in the settings form but has no grid column would
                    // need a new column to be added, so the merge fails.
                    foreach (var customColumn2 in customColumns)
                    {
                        if (customColumn2.IsVisibleInSettingsForm(false) && columnCustomColumnSysArray.BinarySearch(customColumn2.CustomColumnSys) < 0)
                        {
                            return false;
                        }
                    }
                }

                foreach (var user in localData)
                {
                    if (FilterUsers(user, StatusSys, StatusTypeSys, LocationSys, GroupSys, userTypeSys))
                    {
                        if (tcView.SelectedTab == tabPageStandard)
                        {
                            DataGridViewRow row = null;
                            // Rows are matched by the UserInfo stored in the first cell's tag,
                            // compared on ContactSys. A filtered user with no row makes the merge
                            // fail.
                            foreach (DataGridViewRow row2 in dgvUserStatuses.Rows)
                            {
                                if (row2.Cells[0].Tag is UserInfo && (row2.Cells[0].Tag as UserInfo).ContactSys == user.ContactSys)
                                {
                                    row = row2;
                                    break;
                                }
                            }

                            if (row == null)
                                return false;

                            count++;
                            // GetRow returns the display values in column order and the fixed
                            // values through fixedRow. The fixed values are stored on the user's
                            // Tag below.
                            ArrayList<object> columnRow = GetRow(user, out ArrayList<object> fixedRow);
                            try
                            {
                                for (int i = 0; i < columnRow.Count && i < row.Cells.Count; i++)
                                {
                                    // A cell is rewritten when either side is null, when their
                                    // string forms differ, or when the new value is an Image. For
                                    // example, "Out" replaced by "In" is written, while an equal
                                    // string is skipped.
                                    if (row.Cells[i]?.Value == null || columnRow[i] == null
                                        || columnRow[i].ToString() != row.Cells[i].Value.ToString() || columnRow[i] is Image) //compare images does not work
                                    {
                                        if (row.Cells[i].Value != columnRow[i])
                                            row.Cells[i].Value = columnRow[i];
                                    }
                                }
                            }
                            finally
                            {
                                // The temporary row list is cleared once its values have been
                                // copied into the cells.
                                if (columnRow != null)
                                {
                                    columnRow.Clear();
                                    columnRow = null;
                                }
                            }

                            user.Tag = fixedRow;
                            string tooltipText = user.GetToolTipText();

                            // Every cell gets the same tooltip and the user as its tag. The row
                            // lookup above reads the first cell's tag on the next merge.
                            for (int i = 0; i < dgvUserStatuses.Columns.Count; i++)
                            {
                                row.Cells[i].ToolTipText = tooltipText;
                                row.Cells[i].Tag = user;
                            }

                            if (row.ContextMenuStrip != cmsRow)
                                row.ContextMenuStrip = cmsRow;

                            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.Status)))
                            {
                                DataGridViewCell cell = row.Cells[GetStandardColumnText(StandardColumns.Status)];
                                // The Status cell uses the user's status color only when the
                                // matching setting is on. Otherwise it falls back to the grid's
                                // default back color.
                                Color backColor = GetBackColorFromSetting(EIOBoardData.DASettings.ShowStatusColorAsBackColorForTheStatus, user.ColorCode);
                                SetCellBackAndForeColors(cell, backColor);
                            }

                            // One back color is shared by the Name, Cell, Home, Email and
                            // Additional columns, and each is painted only if that column exists.
                            Color nameBackColor = GetBackColorFromSetting(EIOBoardData.DASettings.ShowStatusColorAsBackColorForTheName, user.ColorCode);
                            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.Name)))
                            {
                                DataGridViewCell cell = row.Cells[GetStandardColumnText(StandardColumns.Name)];
                                SetCellBackAndForeColors(cell, nameBackColor);
                            }
                            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.Cell)))
                            {
                                DataGridViewCell cell = row.Cells[GetStandardColumnText(StandardColumns.Cell)];
                                SetCellBackAndForeColors(cell, nameBackColor);
                            }
                            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.Home)))
                            {
                                DataGridViewCell cell = row.Cells[GetStandardColumnText(StandardColumns.Home)];
                                SetCellBackAndForeColors(cell, nameBackColor);
                            }
                            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.Email)))
                            {
                                DataGridViewCell cell = row.Cells[GetStandardColumnText(StandardColumns.Email)];
                                SetCellBackAndForeColors(cell, nameBackColor);
                            }
                            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.Additional)))
                            {
                                DataGridViewCell cell = row.Cells[GetStandardColumnText(StandardColumns.Additional)];
                                SetCellBackAndForeColors(cell, nameBackColor);
                            }

                            if (dgvUserStatuses.Columns.Contains(GetStandardColumnText(StandardColumns.RollCallStatus)))
                            {
                                DataGridViewCell cell = row.Cells[GetStandardColumnText(StandardColumns.RollCallStatus)];
                                // The roll-call column is colored from the user's present status
                                // type, independently of the status color settings.
                                Color presentStatusColor = Global.GetRollCallStatusColor(user.PresentStatusType);
                                SetCellBackAndForeColors(cell, presentStatusColor);
                            }
                        }
                        else if (tcView.SelectedTab == tabPageMini)
                        {
                            DataGridViewCell cell = null;

                            // Scans row by row and column by column for the cell tagged with this
                            // user. The cell == null conditions together with the break stop both
                            // loops at the first match.
                            for (int i = 0; cell == null && i < dgvUserStatuses.Rows.Count; i++)
                            {
                                for (int j = 0; cell == null && j < dgvUserStatuses.Columns.Count; j++)
                                {
                                    if (dgvUserStatuses.Rows[i].Cells[j].Tag is UserInfo && (dgvUserStatuses.Rows[i].Cells[j].Tag as UserInfo).ContactSys == user.ContactSys)
                                    {
                                        cell = dgvUserStatuses.Rows[i].Cells[j];
                                        break;
                                    }
                                }
                            }

                            if (cell == null)
                                return false;

                            count++;

                            cell.Value = user.ToString();
                            cell.Tag = user;
                            cell.ToolTipText = user.GetToolTipText();
                            // In the mini view the back color is the status color when the setting
                            // selects it, or the default back color when that color is null.
                            // Otherwise the roll-call status color is used.
                            Color backColor = EIOBoardData.DASettings.MiniViewBackgroundColor == MiniViewBackgroundColorOptions.UserStatusColor ? (user.ColorCode ?? dgvUserStatuses.DefaultCellStyle.BackColor) : user.RollCallStatusColor;
                            SetCellBackAndForeColors(cell, backColor);

                            if (cell.OwningRow != null && cell.OwningRow.ContextMenuStrip != cmsRow)
                                cell.OwningRow.ContextMenuStrip = cmsRow;
                        }
                    }
                }

                int userRowCount = 0;
                if (tcView.SelectedTab == tabPageStandard)
                {
                    userRowCount = dgvUserStatuses.Rows.Count;
                }
                else
                {
                    // Mini-view capacity counts full rows plus the user-tagged cells in the last
                    // row. For example, 4 rows of 5 columns with 2 users in the last row give 3 *
                    // 5 + 2 = 17. With no rows the index is -1, which throws and is caught as
                    // false.
                    userRowCount = (dgvUserStatuses.Rows.Count - 1) * dgvUserStatuses.Columns.Count;
                    foreach (DataGridViewCell cell in dgvUserStatuses.Rows[dgvUserStatuses.Rows.Count - 1].Cells)
                        if (cell.Tag is UserInfo)
                            userRowCount++;
                }

                // Each filtered user must have matched exactly one grid slot. Extra rows or cells
                // left over from users who no longer pass the filter make the counts differ and
                // force a failure.
                if (count != userRowCount) //Row count must be correct
                    return false;
                // Values may have changed in the sorted column, so the existing sort is reapplied
                // only when the grid is sorted.
                if (dgvUserStatuses.SortedColumn != null)
                    dgvUserStatuses.RefreshSort();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the given color only when the setting is on and a color is present. Otherwise it
        /// returns the grid's default cell back color.
        /// </summary>
        private Color GetBackColorFromSetting(bool setting, Color? color)
        {
            if (!setting || !color.HasValue)
                return dgvUserStatuses.DefaultCellStyle.BackColor;
            return color.Value;
        }

        /// <summary>
        /// Sets the back color and picks black or white text from GetContrastColor so the text
        /// stays readable on that background.
        /// </summary>
        private void SetCellBackAndForeColors(DataGridViewCell cell, Color backColor)
        {
            cell.Style.BackColor = backColor;
            cell.Style.ForeColor = GetContrastColor(backColor);
        }

        /// <summary>
        /// Picks whichever of black or white has the higher contrast ratio with the color, and
        /// white wins ties. For pure red (255,0,0), luminance is 0.2126, black gives 0.2626 / 0.05
        /// ≈ 5.25 and white gives 1.05 / 0.2626 ≈ 4.0, so the text is black.
        /// </summary>
        private Color GetContrastColor(Color color)
        {
            Color white = Color.White;
            Color black = Color.Black;

            double contrastRatioWithBlack = ContrastRatio(black, color);
            double contrastRatioWithWhite = ContrastRatio(white, color);

            return (contrastRatioWithBlack > contrastRatioWithWhite) ? black : white;
        }

        /// <summary>
        /// Adds 0.05 to both luminances and divides, then inverts any result below 1, so the order
        /// of the two colors does not matter. White against black gives 1.05 / 0.05 = 21, the
        /// maximum; identical colors give 1.
        /// </summary>
        private double ContrastRatio(Color color1, Color color2)
        {
            double l1 = 0.05 + RelativeLum(color1);
            double l2 = 0.05 + RelativeLum(color2);

            double contrastRatio = l1 / l2;
            if (contrastRatio < 1)
                contrastRatio = 1 / contrastRatio;

            return contrastRatio;
        }

        /// <summary>
        /// Weights the linearized red, green and blue channels by 0.2126, 0.7152 and 0.0722. Green
        /// dominates, and the weights sum to 1, so white gives 1 and black gives 0.
        /// </summary>
        private double RelativeLum(Color color) //0 to 1
        {
            double r = ColorTransform(color.R);
            double g = ColorTransform(color.G);
            double b = ColorTransform(color.B);

            return 0.2126 * r + 0.7152 * g + 0.0722 * b;
        }

        /// <summary>
        /// Converts a 0–255 sRGB channel to linear light. Values up to 0.03928 are scaled linearly,
        /// for example 10 / 255 ≈ 0.0392 → ≈ 0.00304. Larger values use the power curve, for
        /// example 128 / 255 ≈ 0.502 → ((0.557) / 1.055)^2.4 ≈ 0.216.
        /// </summary>
        private double ColorTransform(byte channel)
        {
            double channelValue = channel / 255.0;

            if (channelValue <= 0.03928)
                channelValue = channelValue / 12.92;
            else
                channelValue = Math.Pow((channelValue + 0.055) / 1.055, 2.4);

            return channelValue;
        }

        /// <summary>
        /// Decides whether a user is shown. The name and extension text filters count only while
        /// the search panel is visible and the box is non-empty, and they match case-insensitively
        /// as substrings under the current culture.
        /// </summary>
        private bool FilterUsers(UserInfo user, int StatusSys, int StatusTypeSys, int LocationSys, int GroupSys, int userTypeSys)
        {
            bool filter = false;
            if (splitContainer.Panel1Collapsed || tbName.Text.Length == 0 || user.GetDisplayName().ToLower(CultureInfo.CurrentCulture).Contains(tbName.Text.ToLower(CultureInfo.CurrentCulture)))
            {
                if (splitContainer.Panel1Collapsed || tbExt.Text.Length == 0 || user.Ext.ToLower(CultureInfo.CurrentCulture).Contains(tbExt.Text.ToLower(CultureInfo.CurrentCulture)))
                {
                    filter = true;
                }
            }

            // Each later check runs only while the user still passes, so the first failure decides
            // the result. A value of -1 means any status, status type, user type or location. For
            // example, LocationSys 3 against a user at location 5 returns false.
            if (filter)
            {
                if (StatusSys == -1 || StatusSys == user.StatusSys)
                    filter = true;
                else
                    filter = false;
            }

            if (filter)
            {
                if (StatusTypeSys == -1 || StatusTypeSys == user.StatusTypeSys)
                    filter = true;
                else
                    filter = false;
            }

            if (filter)
            {
                if (userTypeSys == -1 || userTypeSys == user.UserTypeSys)
                    filter = true;
                else
                    filter = false;
            }

            if (filter)
            {
                if (LocationSys == -1 || LocationSys == user.OrganizationLocationSys)
                    filter = true;
                else
                    filter = false;
            }

            return filter;
        }

        #endregion Reload
    }
}
