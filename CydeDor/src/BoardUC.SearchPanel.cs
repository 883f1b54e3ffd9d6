/*
 * Partial code of the board control that reacts to the search panel, keyboard shortcuts and
 * resizing, and fills the grid's custom-column cells and context menus. Combo and text changes
 * store the chosen location, user type or filter in the user settings and then call RefreshGrid.
 * Resize handlers only set flags in drawingMode, and timerDrawing_Tick later does the repaint and
 * clears the flags. Customers and guests are loaded on background workers that repeat while their
 * re-run flag is set, then hand the results to LoadCustomers or LoadGuests on the UI thread.
 * Custom-column values come from contactSysCcValues, looked up by contact key, and the group menus
 * reuse their items each time they open.
 */
using DevExpress.XtraPrinting;
using EBLP;
using HelperLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraScheduler.Reporting;
using EvtaRioData = CydeDor.EIOBoardData;
using DevExpress.XtraReports.UI;
using CydeDor.DataAccess;
using CydeDor.BasicData;
using EvtaRioApplicationType = CydeDor.EIOBoardApplicationType;
using GlobalLibrary;


namespace CydeDor
{
    public partial class BoardUC : AsyncLoadDataUControl
    {
        /// <summary>
        /// Each keystroke in the extension box refreshes the grid without reloading rows from the
        /// server. When the search is not limited to the selected group, the first tab is selected
        /// first, so the search covers what that tab shows.
        /// </summary>
        private void tbExt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!checkBoxWithinSelectedGroup.Checked)
                {
                    tcBoard.SelectedIndex = 0;
                }

                RefreshGrid(false);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// A status, status type, location, user type or filter chosen in the search panel filters
        /// the grid at once. The location, user type and filter are kept as the selected ones, which
        /// each refresh puts back; the server gives the rows of the selected location and user type,
        /// so these load the rows again. A filter also narrows the locations, statuses, groups and
        /// columns shown.
        /// </summary>
        private void cbSearch_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // A null tag stores nothing, but the grid below still reloads, because the reload
                // flag depends only on which combo sent the event.
                if (sender == cbLocation && cbLocation.SelectedItemTag != null)
                    EIOBoardData.DASettings.SelectedLocation = Convert.ToInt32(cbLocation.SelectedItemTag);
                else if (sender == cbUserType && cbUserType.SelectedItemTag != null)
                    EIOBoardData.DASettings.SelectedUserType = Convert.ToInt32(cbUserType.SelectedItemTag);
                else if (sender == cbFilter && cbFilter.SelectedItemTag != null)
                {
                    // The filter is stored before the loaders run, so the locations, statuses,
                    // groups and columns they fill already use the new filter.
                    EIOBoardData.DASettings.SelectedFilter = Convert.ToInt32(cbFilter.SelectedItemTag);
                    LoadLocations();
                    LoadStatuses();
                    LoadGroups();
                    DACustomColumns_DataChanged(typeof(DAOrganizationFilter));
                }

                RefreshGrid(sender == cbLocation || sender == cbUserType || sender == cbFilter);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        public void RefreshSearchPanelBackColor()
        {
            try
            {
                // Called from any thread. A disposed control is left alone, and a call from
                // another thread is posted back to the UI thread before touching the panel.
                if (IsDisposed) return;

                if (InvokeRequired)
                {
                    BeginInvoke(new MethodInvoker(RefreshSearchPanelBackColor));
                    return;
                }

                // Invalidating queues a repaint of the whole search panel, so its background is
                // drawn again, for example after a scroll.
                splitContainer.Panel1.Invalidate();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void SearchPanel_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                RefreshSearchPanelBackColor();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #region Resizing events methods
        private void dgvUserStatuses_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // The column width is fixed at once. The tab view is only flagged here, and
                // timerDrawing_Tick repaints it on its next tick.
                AdjustLastColumnWidth();
                drawingMode = drawingMode | DrawingModes.SizeChangedLite;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void splitContainer_Panel1_Resize(object sender, EventArgs e)
        {
        }

        private void BoardUC_VisibleChanged(object sender, EventArgs e)
        {
        }
        #endregion

        private void dgvUserStatuses_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // A key already handled by another handler is ignored, so the same key-up is not
                // acted on twice.
                if (e.Handled) return;

                // Space without Ctrl or Shift only counts in the standard view, when a "My" column
                // exists and the current cell carries a UserInfo tag.
                if (e.KeyCode == Keys.Space && !e.Control && !e.Shift 
                    && TCView_SelectedView == (int)SelectedAppView.StandardView && dgvUserStatuses.Columns.Contains("My")
                    && dgvUserStatuses.CurrentCell != null
                    && dgvUserStatuses.CurrentCell.Tag is UserInfo)
                {
                    int myColIndex = dgvUserStatuses.Columns["My"].Index;
                    UserInfo dialUserInfo = dgvUserStatuses.CurrentCell.Tag as UserInfo;

                    // The cell value is set to the user's MyFriend value only when the cursor is
                    // in the "My" column. In any other column the key is still marked handled,
                    // because the outer test passed.
                    if (dgvUserStatuses.CurrentCell.ColumnIndex == myColIndex)
                    {
                        dgvUserStatuses.CurrentCell.Value = dialUserInfo.MyFriend;
                    }
                }
                else
                    return;
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void BoardUC_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+P prints only while the print menu item is enabled, Ctrl+Shift+T opens the
                // traffic form, and F5 (with any modifiers) clicks the Refresh Now tool item when
                // it exists. Any other key returns before e.Handled is set.
                if (e.Handled) return;

                if (e.KeyCode == Keys.P && e.Control && printToolStripMenuItem.Enabled)
                {
                    printToolStripMenuItem_Click(sender, e);
                }
                else if (e.KeyCode == Keys.T && e.Control && e.Shift)
                {
                    EvtaRioData.OpenTrafficForm();
                }
                else if (e.KeyCode == Keys.F5)
                {
                    ToolStripItemClass item = ToolStripItemClass.GetItem(ToolStripItemType.REFRESH_NOW);

                    if (item != null)
                        item.PerformClick(true);
                }
                else
                    return;
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void splitContainerMarquee_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // No flag is set for the ORGANIZER application type, or when comparing the Outlook
                // version against 12 gives a negative result. In those cases a marquee resize
                // never repaints through the timer.
                if (EvtaRioData.Actions.ApplicationType == EvtaRioApplicationType.ORGANIZER || EvtaRioData.Actions.CompareOutlookVersion(12) < 0)
                    return;

                this.drawingMode = this.drawingMode | DrawingModes.SizeChanged;
            }
            catch (Exception ex)
            {
                // Errors here are only traced, not shown, because this handler can fire often
                // during resizing.
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        private void timerDrawing_Tick(object sender, EventArgs e)
        {
            try
            {
                // Work is done only while the board is visible, the user is logged in and at least
                // one drawing flag is set; otherwise the tick returns at once.
                if (!EvtaRioData.IsBoardVisible || !EvtaRioData.IsLoggedIn() || drawingMode == DrawingModes.None)
                    return;

                try
                {
                    if ((drawingMode & BoardUC.DrawingModes.SizeChanged) == BoardUC.DrawingModes.SizeChanged)
                    {
                        // -Just trigger resizing the splitter windows
                        splitContainer.Dock = splitContainer.Dock;

                        //Just re-draw the search panel inside marqueeView
                        if (!splitContainer.Panel1Collapsed)
                            splitContainer.Panel1.Refresh();

                        // A SizeChanged pass clears every flag, so a SearchPanel or
                        // SizeChangedLite flag set in the same interval is not acted on in this
                        // tick.
                        drawingMode = DrawingModes.None;
                    }
                    if ((drawingMode & BoardUC.DrawingModes.SearchPanel) == BoardUC.DrawingModes.SearchPanel)
                    {
                        // -Just re-draw the search panel inside marqueeView
                        if (!splitContainer.Panel1Collapsed)
                            splitContainer.Panel1.Refresh();
                    }
                    if ((drawingMode & BoardUC.DrawingModes.SizeChangedLite) == BoardUC.DrawingModes.SizeChangedLite)
                    {
                        // -Just re-draw the tab view (weekview, monthview, agendaview)
                        tcView.Refresh();
                    }
                }
                finally
                {
                    // Flags are cleared even when a refresh throws, so a failing repaint is not
                    // retried on every tick.
                    drawingMode = DrawingModes.None;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Builds the multi-line text shown when the chat status item is double-clicked: licence,
        /// company and user settings for chat, then the same for TAPI. Each flag becomes
        /// "Enabled"/"Disabled" or "Licensed"/"not Licensed".
        /// </summary>
        private string GenerateChatTapiToolTip()
        {
            StringBuilder str = new StringBuilder();

            str.AppendLine(string.Format("Chat is {0}Licensed", (!EvtaRioData.IsAddonLicensed(EBApplicationAddons.CHAT_ADDON) ? "not " : String.Empty)));
            str.AppendLine(tsChat.Text);
            str.AppendLine(string.Format("Organization Chat: {0}", (!DACompanySettings.Settings.ChatDisabled ? "Enabled" : "Disabled")));
            str.AppendLine(string.Format("User Chat: {0}", (EvtaRioData.DASettings.EnableChat ? "Enabled" : "Disabled")));
            str.AppendLine(string.Format("Server Address: {0}", DACompanySettings.Settings.ChatServer));
            str.AppendLine(string.Format("Server Port: {0}", DACompanySettings.Settings.ChatServerPort));

            // Server name and version are added only while a chat object exists, reports itself
            // live and has a server major version of 2 or more.
            if (EvtaRioData.ChatClass != null && EvtaRioData.ChatClass.IsLive && EvtaRioData.ChatClass.ChatServerVersion.Major >= 2)
            {
                str.AppendLine(string.Format("Server Name: {0}", EvtaRioData.ChatClass.ChatApplicationServerName));
                str.AppendLine(string.Format("Server Chat: v{0}", EvtaRioData.ChatClass.ChatServerVersion));
            }

            // The server address is lowercased before the substring test, so the match ignores
            // case.
            if (EvtaRioData.DABoard.CurrentUser.Intranet && DACompanySettings.Settings.ChatServer.ToLower().Contains("chathost.example"))
                str.AppendLine("Chat disabled for Intranet users on 'chathost.example'");

            str.AppendLine(string.Format("TAPI is {0}Licensed", (!EvtaRioData.IsAddonLicensed(EBApplicationAddons.TAPI_CLIENT) ? "not " : String.Empty)));
            str.AppendLine(string.Format("Organization TAPI Mode: {0}", DACompanySettings.Settings.IsTAPIServerMode ? "Server" : "Client"));

            // In server mode only the server-side TAPI switch is reported. In client mode the
            // client switch and the TSP provider name are reported instead.
            if (DACompanySettings.Settings.IsTAPIServerMode)
                str.AppendLine(string.Format("Organization TAPI: {0}", (DACompanySettings.Settings.EnableTAPIFromServer ? "Enabled" : "Disabled")));
            else
            {
                str.AppendLine(string.Format("Organization TAPI: {0}", (DACompanySettings.Settings.EnableTAPI ? "Enabled" : "Disabled")));
                str.AppendLine(string.Format("Organization TSP Name: {0}", DACompanySettings.Settings.TSPProviderName));
            }

            str.AppendLine(string.Format("User TAPI: {0}", (EvtaRioData.DASettings.IsDefOnCallStatus ? "Enabled" : "Disabled")));
            str.AppendLine(string.Format("Ext: {0}", EvtaRioData.TapiExt));

            return str.ToString();
        }

        private void tsChat_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string tooltip = GenerateChatTapiToolTip();

                if (!string.IsNullOrEmpty(tooltip))
                    AdvMessageBoxExt.Show(tooltip);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Builds the countdown text for the status bar. A busy grid worker or a board countdown of
        /// 0 shows "Refreshing Board..."; a countdown of 1 gives "in 1 second" and 5 gives "in 5
        /// seconds". The cache and auto-sync lines use the same plural rule.
        /// </summary>
        private string GenerateRefreshingToolTip()
        {
            StringBuilder str = new StringBuilder();

            if (bwRefreshGrid.IsBusy || RefreshCounterDown == 0)
                str.AppendLine("Refreshing Board...");
            else
                str.AppendLine(string.Format("Refreshing Board in {0} second{1}", RefreshCounterDown, RefreshCounterDown > 1 ? "s" : string.Empty));

            if (BDBoard.CacheCounter <= 0)
                str.AppendLine("Refreshing DB Cache...");
            else
                str.AppendLine(string.Format("Refreshing DB Cache in {0} second{1}", BDBoard.CacheCounter, BDBoard.CacheCounter > 1 ? "s" : string.Empty));

            // The auto-sync line appears only when calendar sync and future statuses are both
            // allowed for the company, the user has AutoSync on and CheckSyncInterface(false,
            // false) returns true.
            if (!DACompanySettings.Settings.DisableCalendarSync && !DACompanySettings.Settings.FutureStatusDisabled &&
                EvtaRioData.DASettings.AutoSync && EvtaRioData.CheckSyncInterface(false, false))
            {
                if (EvtaRioData.ManagerThread.AutomaticSyncronizationTime <= 0)
                    str.AppendLine("Auto Syncing...");
                else
                    str.AppendLine(string.Format("Auto Sync in {0} second{1}", EvtaRioData.ManagerThread.AutomaticSyncronizationTime, EvtaRioData.ManagerThread.AutomaticSyncronizationTime > 1 ? "s" : string.Empty));
            }

            return str.ToString();
        }

        private void tsCounterDown_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string tooltip = GenerateRefreshingToolTip();

                if (!string.IsNullOrEmpty(tooltip))
                    AdvMessageBoxExt.Show(tooltip);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. The re-run flag is cleared at the start of each pass, so a
        /// request that sets it again during a query makes the loop run once more with fresh search
        /// values.
        /// </summary>
        private void bwLoadCustomers_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {
                reRunBWLoadCustomers = false;

                // When the user is not logged in the worker stops and customers keeps its previous
                // contents.
                if (!EvtaRioData.IsLoggedIn()) return;

                RefreshDBCacheSync();
                // The three search values are read by property name through reflection. A property
                // whose value is not a string gives null through the as cast.
                string customerName = this.customerSearchUC.GetType().InvokeMember("CustomerName", System.Reflection.BindingFlags.GetProperty, null, this.customerSearchUC, null) as string;
                string contactName = this.customerSearchUC.GetType().InvokeMember("ContactName", System.Reflection.BindingFlags.GetProperty, null, this.customerSearchUC, null) as string;
                string ext = this.customerSearchUC.GetType().InvokeMember("Ext", System.Reflection.BindingFlags.GetProperty, null, this.customerSearchUC, null) as string;

                customers = EvtaRioData.DABoard.GetCustomerRepresentatives(customerName, contactName, ext).ToArray();
                
                // Cancellation is checked only after the query has finished, so a cancel request
                // waits for the current call to return.
                if (bwLoadCustomers.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }
            while (reRunBWLoadCustomers);
        }

        private void bwLoadCustomers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancelled run or a disposed control ends here. The cross-thread check comes
                // next, so the handler re-posts itself to the UI thread with the same arguments.
                if (e.Cancelled || this.IsDisposed) return;

                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new RunWorkerCompletedEventHandler(bwLoadCustomers_RunWorkerCompleted), new object[] { sender, e });
                    return;
                }

                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }
                // If a new request set the flag after DoWork finished, the worker is started again
                // instead of showing results that are already stale.
                if (reRunBWLoadCustomers && !bwLoadCustomers.IsBusy)
                {
                    bwLoadCustomers.RunWorkerAsync();
                    return;
                }

                LoadCustomers(false);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Guest search on the worker thread, with the same re-run loop as the customer worker. Its
        /// results go into dsGuests, dsGuestQuestions and dsGuestQuestionAnswers for LoadGuests.
        /// </summary>
        private void bwLoadGuests_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {
                reRunBWLoadGuests = false;

                if (!EvtaRioData.IsLoggedIn()) return;

                string guestName = null;
                // Fallback range for today, from 00:00:00.000 to 23:59:59.999. The Invoke below
                // overwrites these defaults with the search control's values.
                DateTime? startDate = DateTime.Today;
                DateTime? endDate = DateTime.Today.AddDays(1).AddMilliseconds(-1);
                int filter = 1;
                int preRegisteredFilter = 0;
                int? questionProfileSys = null;
                RefreshDBCacheSync();

                // Invoke blocks the worker until the UI thread has copied the search control's
                // values, so the query below sees a consistent set.
                Invoke(new MethodInvoker(delegate ()
                {
                    guestName = guestSearchUC.GuestName;
                    startDate = guestSearchUC.StartDate;
                    endDate = guestSearchUC.EndDate;
                    filter = guestSearchUC.Filter;
                    preRegisteredFilter = guestSearchUC.PreRegisteredFilter;
                    questionProfileSys = guestSearchUC.QuestionProfileSys;
                }));

                // Question profiles are fetched once and then reused. A null or empty list is
                // fetched again on every pass.
                if (questionProfiles == null || questionProfiles.Count == 0)
                {
                    questionProfiles = DataSetEx.ToList<BDQuestionProfile>(EvtaRioData.DABoard.GetQuestionProfiles(EvtaRioData.DABoard.CurrentUser.OrganizationSys));
                }

                // Guests are searched only when both dates are set. Otherwise dsGuests keeps
                // whatever the previous pass loaded.
                if (startDate.HasValue && endDate.HasValue)
                {
                    dsGuests = EvtaRioData.DABoard.SearchGuests(guestName, startDate, endDate, filter, false, true, this.IsWaitTimeColumnVisibleInGuestView, null, preRegisteredFilter);
                }

                dsGuestQuestions = EvtaRioData.DABoard.GetQuestions(null, true, true, null, EvtaRioData.DABoard.CurrentUser.OrganizationSys, null, null, null, null, true, questionProfileSys);

                if (dsGuestQuestions != null && dsGuestQuestions.Tables.Count > 0 && dsGuestQuestions.Tables[0].Rows.Count > 0)
                {
                    // A filter of 3 is sent to the answers query as 1, and every other filter
                    // value is sent unchanged.
                    dsGuestQuestionAnswers = EvtaRioData.DABoard.GetFlattenQuestionAnswers(EvtaRioData.DABoard.CurrentUser.OrganizationSys, guestName, startDate, endDate, (filter == 3) ? 1 : filter, null, null, null, true, false, null);
                    if (dsGuests != null && dsGuests.Tables.Count > 0 && dsGuestQuestionAnswers != null && dsGuestQuestionAnswers.Tables.Count > 0)
                    {
                        // Every answer column except the key becomes a column of the guest table,
                        // created when missing. Each non-null answer is copied into the guest row
                        // with the same GuestLogSys; for example an answer row with GuestLogSys 7
                        // fills that column on guest row 7. The nested loops cost columns × answer
                        // rows × guest rows.
                        foreach (DataColumn column in dsGuestQuestionAnswers.Tables[0].Columns)
                        {
                            if (column.ColumnName != "GuestLogSys")
                            {
                                DataColumn column2 = null;
                                if (dsGuests.Tables[0].Columns.Contains(column.ColumnName))
                                {
                                    column2 = dsGuests.Tables[0].Columns[column.ColumnName];
                                }
                                else
                                {
                                    column2 = dsGuests.Tables[0].Columns.Add(column.ColumnName);
                                }
                                foreach (DataRow row in dsGuestQuestionAnswers.Tables[0].Rows)
                                {
                                    foreach (DataRow row2 in dsGuests.Tables[0].Rows)
                                    {
                                        if (Convert.ToInt32(row2["GuestLogSys"]) == Convert.ToInt32(row["GuestLogSys"]) && row[column] != null && row[column] != DBNull.Value)
                                        {
                                            row2[column2] = row[column];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                if (bwLoadGuests.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                
            }
            while (reRunBWLoadGuests);
        }

        private void bwLoadGuests_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled || this.IsDisposed) return;

                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new RunWorkerCompletedEventHandler(bwLoadGuests_RunWorkerCompleted), new object[] { sender, e });
                    return;
                }

                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }
                // Same re-run check as the customer worker. Otherwise the cached question profiles
                // are loaded into the guest search control before the grid is filled.
                if (reRunBWLoadGuests && !bwLoadGuests.IsBusy)
                {
                    bwLoadGuests.RunWorkerAsync();
                    return;
                }

                guestSearchUC.LoadQuestionProfiles(questionProfiles);

                LoadGuests(false);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Gives the header text for a standard column. The first custom column mapped to that
        /// standard column wins; otherwise NAME, RET_DATE_TIME and PIC have fixed texts, and any
        /// other column uses the tool-strip text keyed by the enum name.
        /// </summary>
        private string GetStandardColumnText(StandardColumns col)
        {
            if (customColumns != null)
            {
                foreach (BDCustomColumns customColumn in customColumns)
                {
                    if (customColumn.StandardColumn.HasValue)
                    {

                        if (customColumn.StandardColumn.Value == col)
                            return customColumn.ColumnName;
                    }
                }
            }

            switch (col)
            {
                case StandardColumns.NAME:
                    return "Last Name, First Name";
                case StandardColumns.RET_DATE_TIME:
                     return "Returning Date/Time";
                case StandardColumns.PIC:
                    return "Pic";

                default:
                    return ToolStripItemClass.GetText(col.ToString());
            }
        }

        /// <summary>
        /// Gives the display text of one custom column for one contact. Both "no entry for the
        /// contact" and "no value for this column" give the default: "False" (from String.Format of
        /// false) for boolean columns, otherwise DefaultText or "".
        /// </summary>
        private string GetCustomColumnValue(BDCustomColumns customCol, int contactSys, bool formatted = true)
        {
            int index;
            string defaultValue;
            if (customCol.SettingValueType == SettingValueTypes.NUM_BOOLEAN)
                defaultValue = String.Format("{0}", false);
            else
                defaultValue = customCol.DefaultText ?? string.Empty;

            // Binary search, so contactSysCcValues must stay ordered by contact key. A negative
            // index means the contact has no stored values.
            index = contactSysCcValues.BinarySearch(contactSys);

            if (index < 0)
                return defaultValue;

            List<BDContactColumnValues> list = contactSysCcValues[index].Value;

            if (list == null)
                return defaultValue;

            foreach (BDContactColumnValues ccContact in list)
            {
                if (ccContact.CustomColumnSys == customCol.CustomColumnSys)
                {// Encontramos la custom column de la contact especificada
                    int id;
                    string tmp;

                    // Numeric values are translated by column type: a selection id becomes its
                    // option name; for the coffee type "0" gives "No" and "3" gives "Yes"; for
                    // take-orders any positive id gives "Accepted". Text that does not parse as a
                    // number goes to the general formatter, or is returned raw when formatted is
                    // false.
                    if (customCol.SettingValueType == SettingValueTypes.NUM_SELECTIONS && int.TryParse(ccContact.ColumnValue ?? string.Empty, out id))
                        tmp = GetCustomColumnOptionName(customCol.CustomColumnSys, id);
                    else if (customCol.SettingValueType == SettingValueTypes.NUM_GOTCOFFEE && int.TryParse(ccContact.ColumnValue ?? string.Empty, out id))
                        tmp = id > 0 ? "Yes" : "No";
                    else if (customCol.SettingValueType == SettingValueTypes.NUM_TAKE_ORDERS && int.TryParse(ccContact.ColumnValue ?? string.Empty, out id))
                        tmp = id > 0 ? "Accepted" : "";
                    else
                        tmp = formatted ? DACustomColumns.GetColumnValueFormatted(customCol, ccContact.ColumnValue) : ccContact.ColumnValue;

                    // An empty result falls back to the default, so a take-orders value of "0"
                    // shows the column's default text.
                    if (string.IsNullOrEmpty(tmp))
                        tmp = defaultValue;

                    return tmp;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Uses the same lookup as GetCustomColumnValue, but returns an image. Only picture and
        /// coffee columns whose stored value parses as an integer load a picture through
        /// LoadUserPicture; every other case gives null.
        /// </summary>
        private Image GetCustomColumnValueImage(BDCustomColumns customCol, int contactSys)
        {
            var index = contactSysCcValues.BinarySearch(contactSys);

            if (index < 0)
            {
                // This should return null when no value can be found to avoid null reference error when using custom column representatives
                return null;
            }

            var list = contactSysCcValues[index].Value;

            if (list == null)
            {
                // This should return null when no value can be found to avoid null reference error when using custom column representatives
                return null;
            }

            foreach (var ccContact in list)
            {
                if (ccContact.CustomColumnSys == customCol.CustomColumnSys)
                {// Encontramos la custom column de la contact especificada
                    //Load picture
                    if (customCol.SettingValueType == SettingValueTypes.NUM_PICTURE || customCol.SettingValueType == SettingValueTypes.NUM_GOTCOFFEE)
                    {
                        int id;
                        if (int.TryParse(ccContact.ColumnValue ?? string.Empty, out id))
                        {
                            return LoadUserPicture(id);
                        }
                    }

                    return null;
                }
            }

            // This should return null when no value can be found to avoid null reference error when using custom column representatives
            return null;
        }

        /// <summary>
        /// Formats a value supplied by the caller rather than one looked up by contact. An empty
        /// formatted result is replaced by the column's DefaultText, or "" when that is null.
        /// </summary>
        private string GetCustomColumnValueFormatted(BDCustomColumns customCol, object value)
        {
            var defaultValue = customCol.DefaultText ?? string.Empty;
            var valueText = DACustomColumns.GetColumnValueFormatted(customCol, value);

            if (string.IsNullOrEmpty(valueText))
                valueText = defaultValue;

            return valueText;
        }

        /// <summary>
        /// Linear scan for the option with both keys matching. A null option list or no match gives
        /// an empty string.
        /// </summary>
        private string GetCustomColumnOptionName(int customColumnSys, int customColumnOptionSys)
        {
            if (customColumnOptions != null)
            {
                foreach (BDCustomColumnOptions opt in customColumnOptions)
                {
                    if (opt.CustomColumnSys == customColumnSys && opt.CustomColumnOptionSys == customColumnOptionSys)
                        return opt.OptionName;
                }
            }
            return string.Empty;
        }

        private void administerUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The user is loaded only when CanEditUser returns exactly true.
                if (EvtaRioData.CanEditUser(this.selectedUser) == true)
                {
                    // The contact query runs on a thread-pool thread so the menu click returns at
                    // once. TrdLoadUser hands the result back through the manager thread's event
                    // queue to OnLoadUser.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(this.TrdLoadUser), this.selectedUser);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void TrdLoadUser(Object selectedUser)
        {
            try
            {
                ArrayList<Item> toSearch = new ArrayList<Item>();
                toSearch.Add(new Item("ContactSys", ((UserInfo)selectedUser).ContactSys));
                toSearch.Add(new Item("UserSys", ((UserInfo)selectedUser).UserSys));

                // The contact is queried by both ContactSys and UserSys. A null result or one with
                // no tables ends the work silently.
                DataSet ds = EvtaRioData.DABoard.GetContactInformation(toSearch);

                if (ds == null || ds.Tables.Count == 0)
                    return;

                // Only the first user built from the first table is used. Any error on this thread
                // is traced rather than shown.
                UserInfo loadedUser = UserInfo.UserInfoFactory(ds.Tables[0])[0];
                EvtaRioData.ManagerThread.EnqueueEvent(new EventHandler(OnLoadUser), new EventArgs<UserInfo>(loadedUser));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        private void OnLoadUser(Object sender, EventArgs e)
        {
            try
            {
                // Only events carrying a UserInfo open the administer-user dialog; any other event
                // args are ignored.
                if (e is EventArgs<UserInfo>)
                {
                    EvtaRioData.OpenAdministerUser(((EventArgs<UserInfo>)e).Tag);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Rebuilds the move-to-group drop-down each time it opens, from the groups allowed by the
        /// current filter. Existing items are reused, one item with its click handler is added per
        /// missing slot, and surplus items are hidden rather than removed. For example, 5 items and
        /// 3 groups leave items 3 and 4 hidden.
        /// </summary>
        private void moveToGroupToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                BDGroup group;
                ToolStripMenuItem menu;
                int i = 0;
                int? filterGroupSys = null;

                if (this.cbFilter.SelectedItemTag != null)
                    filterGroupSys = Convert.ToInt32(cbFilter.SelectedItemTag);

                foreach (BDGroup group1 in DAGroup.FilterList(filterGroupSys))
                {
                    group = group1;

                    if (this.moveToGroupToolStripMenuItem.DropDownItems.Count <= i)
                    {// No Hemos agregado la cantidad de items necesarios
                        menu = new ToolStripMenuItem();
                        this.moveToGroupToolStripMenuItem.DropDownItems.Add(menu);
                        menu.Click += new EventHandler(tsMoveToGroupItem_Click);
                    }

                    menu = (ToolStripMenuItem)this.moveToGroupToolStripMenuItem.DropDownItems[i];

                    // Text and visibility are assigned only when they change, which avoids
                    // needless relayout of the menu.
                    if (menu.Text != group.Name)
                        menu.Text = group.Name;
                    if (!menu.Visible)
                        menu.Visible = true;
                    menu.Tag = group;
                    // An item is checked when the selected user's group list contains the group;
                    // no selected user leaves every item unchecked.
                    menu.Checked = this.selectedUser != null && this.selectedUser.GroupSysList.Search(group.GroupSys) >= 0;
                    ++i;
                }

                // Si tenemos tsMenu sobrantes, los ocultamos
                while (i < this.moveToGroupToolStripMenuItem.DropDownItems.Count)
                {
                    ((ToolStripMenuItem)this.moveToGroupToolStripMenuItem.DropDownItems[i]).Visible = false;
                    ++i;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            } 
        }

        /// <summary>
        /// Same reuse scheme as the move-to-group menu, but for the set-groups drop-down, whose new
        /// items are wired to tsSetGroupsItem_Click.
        /// </summary>
        private void setGroupstoolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                BDGroup group;
                ToolStripMenuItem menu;
                int i = 0;
                int? filterGroupSys = null;

                if (this.cbFilter.SelectedItemTag != null)
                    filterGroupSys = Convert.ToInt32(cbFilter.SelectedItemTag);

                foreach (BDGroup group1 in DAGroup.FilterList(filterGroupSys))
                {
                    group = group1;

                    if (this.setGroupstoolStripMenuItem.DropDownItems.Count <= i)
                    {// No Hemos agregado la cantidad de items necesarios
                        menu = new ToolStripMenuItem();
                        this.setGroupstoolStripMenuItem.DropDownItems.Add(menu);
                        menu.Click += new EventHandler(tsSetGroupsItem_Click);
                    }

                    menu = (ToolStripMenuItem)this.setGroupstoolStripMenuItem.DropDownItems[i];

                    if (menu.Text != group.Name)
                        menu.Text = group.Name;
                    if (!menu.Visible)
                        menu.Visible = true;
                    menu.Tag = group;
                    menu.Checked = this.selectedUser != null && this.selectedUser.GroupSysList.Search(group.GroupSys) >= 0;
                    ++i;
                }

                // Si tenemos tsMenu sobrantes, los ocultamos
                while (i < this.setGroupstoolStripMenuItem.DropDownItems.Count)
                {
                    ((ToolStripMenuItem)this.setGroupstoolStripMenuItem.DropDownItems[i]).Visible = false;
                    ++i;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            } 
        }

        /// <summary>
        /// The check mark is toggled locally before the server call. The contact is then moved to
        /// the item's group, both company-user settings version counters are raised by 2, and the
        /// data cache is refreshed asynchronously.
        /// </summary>
        private void tsMoveToGroupItem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem tsItem = sender as ToolStripMenuItem;

                if (this.selectedUser == null || tsItem == null)
                    return;

                tsItem.Checked = !tsItem.Checked;
                EvtaRioData.DABoard.AdminMoveContactToGroup(this.selectedUser, ((BDGroup)tsItem.Tag).GroupSys);
                DACompanyUserSettings.CurrentObject.updateMajorVersion += 2;
                DACompanyUserSettings.CurrentObject.updateVersion += 2;
                EvtaRioData.DABoard.RefreshCacheAsync();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
