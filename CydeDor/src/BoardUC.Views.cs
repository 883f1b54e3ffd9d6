/*
 * Drives the board control's views and its background loading of user statuses. Tab switches go
 * through ShowTabPage, and RefreshSearchPanels picks which search panel is shown.
 * LoadUsersStatusOnline starts bwRefreshGrid, whose DoWork resolves the organization and its
 * custom columns, fetches statuses, and stores them in localData. RunWorkerCompleted then moves
 * back to the UI thread and hands off to RefreshGrid. Fields such as lastSelectedOrganizationSys,
 * lastSelectedGroup, customColumns and localData are shared by these steps. Load subscribes to
 * session status events and Disposed removes these and the data-change subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using GlobalLibrary;
using GlobalTAPI;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using H = HelperLibrary;
using CydeDor.Properties;
using CydeDor.UserControls;
using System.Data;
using GlobalDALRETRO;

namespace CydeDor {
   public partial class BoardUC : AsyncLoadDataUControl {
      #region Properties
      /// <summary>
      /// Every grid keeps exactly two alternating row colors: the board's first color, then the
      /// alternate color from settings. A grid's collection is rebuilt only when its count or
      /// either color differs, and it is repainted only when refreshPaint is true.
      /// </summary>
      private void SetGridColors(bool refreshPaint) {
         if (dgvUserStatuses.RowsColorsCollection.Count != 2 || dgvUserStatuses.RowsColorsCollection[0] != Global.BoardGridFirstColor || dgvUserStatuses.RowsColorsCollection[1] != EIOBoardData.DASettings.AlternateRowColor) {
            dgvUserStatuses.RowsColorsCollection.Clear();
            dgvUserStatuses.RowsColorsCollection.Add(Global.BoardGridFirstColor);
            dgvUserStatuses.RowsColorsCollection.Add(EIOBoardData.DASettings.AlternateRowColor);
            if (refreshPaint) {
               dgvUserStatuses.Refresh();
            }
         }

         if (dataGridViewCustomers.RowsColorsCollection.Count != 2 || dataGridViewCustomers.RowsColorsCollection[0] != Global.BoardGridFirstColor || dataGridViewCustomers.RowsColorsCollection[1] != EIOBoardData.DASettings.AlternateRowColor) {
            dataGridViewCustomers.RowsColorsCollection.Clear();
            dataGridViewCustomers.RowsColorsCollection.Add(Global.BoardGridFirstColor);
            dataGridViewCustomers.RowsColorsCollection.Add(EIOBoardData.DASettings.AlternateRowColor);
            if (refreshPaint) {
               dataGridViewCustomers.Refresh();
            }
         }

         if (datagridViewWorkLists.RowsColorsCollection.Count != 2 || datagridViewWorkLists.RowsColorsCollection[0] != Global.BoardGridFirstColor || datagridViewWorkLists.RowsColorsCollection[1] != EIOBoardData.DASettings.AlternateRowColor) {
            datagridViewWorkLists.RowsColorsCollection.Clear();
            datagridViewWorkLists.RowsColorsCollection.Add(Global.BoardGridFirstColor);
            datagridViewWorkLists.RowsColorsCollection.Add(EIOBoardData.DASettings.AlternateRowColor);
            if (refreshPaint) {
               datagridViewWorkLists.Refresh();
            }
         }
         if (dataGridViewGuests.RowsColorsCollection.Count != 2 || dataGridViewGuests.RowsColorsCollection[0] != Global.BoardGridFirstColor || dataGridViewGuests.RowsColorsCollection[1] != EIOBoardData.DASettings.AlternateRowColor) {
            dataGridViewGuests.RowsColorsCollection.Clear();
            dataGridViewGuests.RowsColorsCollection.Add(Global.BoardGridFirstColor);
            dataGridViewGuests.RowsColorsCollection.Add(EIOBoardData.DASettings.AlternateRowColor);
            if (refreshPaint) {
               dataGridViewGuests.Refresh();
            }
         }

         // An immediate repaint also marks the search panel for redraw, but only while that panel
         // is expanded.
         if (refreshPaint && !splitContainer.Panel1Collapsed) {
            this.drawingMode |= DrawingModes.SearchPanel;
         }

         //adjust location;
         if (Convert.ToString(cbLocation.SelectedItemTag) != EIOBoardData.DASettings.SelectedLocation.ToString()) {
            // The location setting is compared as a string with the combo's selected tag. For the
            // setting "-2", the combo takes the current user's own location when that location is
            // positive. Otherwise the setting's value is copied into the combo as it stands.
            if (EIOBoardData.DASettings.SelectedLocation.ToString() == "-2") {
               if (EIOBoardData.DABoard.CurrentUser != null && EIOBoardData.DABoard.CurrentUser.OrganizationLocationSys > 0) {
                  if (Convert.ToString(cbLocation.SelectedItemTag) != EIOBoardData.DABoard.CurrentUser.OrganizationLocationSys.ToString()) {
                     cbLocation.SelectedItemTag = EIOBoardData.DABoard.CurrentUser.OrganizationLocationSys.ToString();
                     // Nothing follows this return, so it only ends the method once the combo has
                     // been set.
                     return;
                  }
               }
            } else {
               cbLocation.SelectedItemTag = EIOBoardData.DASettings.SelectedLocation.ToString();
            }
         }

      }

      #endregion
      #region Methods

      public void ShowStandardView() {
         this.ShowTabPage(tabPageStandard);
      }

      public void ShowMiniView() {
         this.ShowTabPage(tabPageMini);
      }

      public void ShowCustomersView() {
         this.ShowTabPage(tabPageCustomers);
      }

      public void ShowResourcesView() {
         this.ShowTabPage(tabPageResources);
      }

      public void ShowGuestsView() {
         this.ShowTabPage(tabPageGuestLog);
      }

      public void ShowWorkListView() {
         this.ShowTabPage(tabPageWorkLists);
      }

      /// <summary>
      /// Selecting the page that is already shown does nothing. Otherwise the selection-changed
      /// handler is called directly after the change, so the view's follow-up work runs for each
      /// call that switches pages.
      /// </summary>
      protected void ShowTabPage(TabPage tab) {
         if (tcView.SelectedTab == tab) {
            return;
         }
         tcView.SelectedTab = tab;
         tcView_SelectedIndexChanged(this, EventArgs.Empty);
      }

      /// <summary>
      /// Walks up the parent chain and returns the nearest ancestor that implements IFullScreen, or
      /// null when none does.
      /// </summary>
      public IFullScreen GetIFullScreen() {
         IFullScreen fullScreen = null;
         for (Control parent = this.Parent; parent != null; parent = parent.Parent) {
            fullScreen = parent as IFullScreen;
            if (fullScreen != null) {
               return fullScreen;
            }
         }
         return fullScreen;
      }

      /// <summary>
      /// A marquee height of 0 collapses its panel. For any other height, the splitter is placed
      /// that many pixels above the bottom, less a margin. Errors are only traced, so a layout
      /// failure never interrupts the user.
      /// </summary>
      private void marqueeUC_EventMarqueeHeightChanged(object sender, H.EventArgs<int> e) {

         try {
            if (e.Tag == 0) {
               this.splitContainerMarquee.Panel2Collapsed = true;
            } else {
               this.splitContainerMarquee.Panel2Collapsed = false;
               // The margin is 5 when the application is not the web admin and
               // CompareOutlookVersion(12) is not negative, and BoardUC.cmsDelay otherwise.
               // Example: container height 400, marquee 40, margin 5 gives a distance of 355.
               int newDistance = this.splitContainerMarquee.Height - e.Tag - (EIOBoardData.Actions.ApplicationType != EIOBoardApplicationType.EIOBoardWebAdmin && EIOBoardData.Actions.CompareOutlookVersion(12) >= 0 ? 5 : BoardUC.cmsDelay);
               // A negative distance is skipped, because WinForms rejects a negative
               // SplitterDistance.
               if (newDistance >= 0) {
                  this.splitContainerMarquee.SplitterDistance = newDistance;
               }
            }

            // The search panel is flagged for redraw in both branches, because the marquee size
            // changed either way.
            drawingMode |= DrawingModes.SearchPanel;
         } catch (Exception ex) {
            Trace.WriteLine(H.AdvMessageBox.PrintExceptionRec(ex));
         }
      }

      /// <summary>
      /// True only when the first custom column mapped to the work phone exists and is visible. The
      /// three properties below follow the same rule for their own mapped column.
      /// </summary>
      public bool DisplayPhone {
         get {
            BDCustomColumns item = customColumns.Where(x => x.MappedColumn == CustomColumnMappedColumn.WorkPhone).FirstOrDefault();
            return item != null && item.IsVisible;
         }
      }

      public bool DisplayCell {
         get {
            BDCustomColumns item = customColumns.Where(x => x.MappedColumn == CustomColumnMappedColumn.MobilePhone).FirstOrDefault();
            return item != null && item.IsVisible;
         }
      }

      public bool DisplayPager {
         get {
            BDCustomColumns item = customColumns.Where(x => x.MappedColumn == CustomColumnMappedColumn.Pager).FirstOrDefault();
            return item != null && item.IsVisible;
         }
      }

      public bool DisplayHomePhone {
         get {
            BDCustomColumns item = customColumns.Where(x => x.MappedColumn == CustomColumnMappedColumn.HomePhone).FirstOrDefault();
            return item != null && item.IsVisible;
         }
      }

      /// <summary>
      /// Polls until isDBCacheRefreshed turns true, the timeout runs out, the application starts
      /// closing, or the session is no longer logged in. The budget counts passes: each pass takes
      /// 10 ms off it, whatever the sleep length, so the default 30 seconds allows at most 3000
      /// passes.
      /// </summary>
      private void WaitUntilDBCacheIsRefreshed(int waitTimeInSeconds = 30) {
         TimeSpan timeout = TimeSpan.FromSeconds(waitTimeInSeconds);

         while (!isDBCacheRefreshed && timeout.TotalMilliseconds > 0 && !EIOBoardData.IsClosing && EIOBoardData.IsLoggedIn()) {
            Thread.Sleep(BoardUC.cmsDelay);
            timeout = timeout.Subtract(TimeSpan.FromMilliseconds(10));
         }
      }

      /// <summary>
      /// The flag is cleared before the asynchronous refresh starts, so a true value from an
      /// earlier refresh cannot end the wait at once. The method blocks its calling thread for up
      /// to the wait's timeout.
      /// </summary>
      internal void RefreshDBCacheSync() {
         isDBCacheRefreshed = false;
         EIOBoardData.DABoard.RefreshCacheAsync();
         WaitUntilDBCacheIsRefreshed();
      }

      /// <summary>
      /// Runs on the background worker's thread. Cancellation is checked between the slow steps,
      /// and e.Cancel is set on each early exit, so the completed handler sees a cancelled run and
      /// ignores it.
      /// </summary>
      private void bwRefreshGrid_DoWork(object sender, DoWorkEventArgs e) {
         if (!EIOBoardData.IsLoggedIn()) {
            return;
         }
         GC.Collect();

         UserInfo[] users = null;
         List<BDContactColumnValues> ccvs = null;

         if (bwRefreshGrid.CancellationPending) {
            e.Cancel = true;
            return;
         }

         this.marqueeUC.CurrentObject_DataChanged(typeof(BoardUC));
         if (bwRefreshGrid.CancellationPending) {
            e.Cancel = true;
            return;
         }

         EIOBoardData.ManagerThread.RefreshStatusTime = 30;
         EIOBoardData.ManagerThread.StatusMessage = "Downloading board data ...";

         // When no organization has been chosen yet (-1) and cross-organization search does not
         // apply to this user, the user's own organization is used. It is also written back to the
         // settings.
         if (!DACompanySettings.Settings.SearchAllOrganizations || (!EIOBoardData.DABoard.CurrentUser.Intranet && EIOBoardData.DABoard.CurrentUser.OrganizationSys != 1012)) {
            if (lastSelectedOrganizationSys == -1) {
               EIOBoardData.DASettings.SelectedOrganization = lastSelectedOrganizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
            }
         }

         // For the user's own organization, or for no positive organization, the current column
         // lists are reused. Any other organization has its lists fetched in one call as three
         // data sets, which are read in order as categories, custom columns, then column options.
         if (lastSelectedOrganizationSys == EIOBoardData.DABoard.CurrentUser.OrganizationSys || lastSelectedOrganizationSys <= 0) {
            customColumns = DACustomColumns.FilterList(UserTypeBitLegendModes.OrganizationCustomColumns);
            customColumnOptions = DACustomColumnOptions.CurrentObject.List;
            columnCategories = DAColumnCategories.CurrentObject.List;
         } else {
            DataSet[] dss = EIOBoardData.DABoard.GetAllAtOnceColumnCategories_CustomColumns_ColumnOptions(lastSelectedOrganizationSys);
            columnCategories = DAColumnCategories.StaticListFromDataSet(dss[0]);
            customColumns = DACustomColumns.StaticListFromDataSet(dss[1]);
            customColumnOptions = DACustomColumnOptions.StaticListFromDataSet(dss[2]);
         }

         // Only columns found beneath the Standard or the StatusesWorklist category tree are kept,
         // and Union drops items that appear in both results.
         customColumns = DACustomColumns.GetColumnsRecursiveBeneathCategory(columnCategories, customColumns, ColumnCategorySystems.Standard).Union(DACustomColumns.GetColumnsRecursiveBeneathCategory(columnCategories, customColumns, ColumnCategorySystems.StatusesWorklist)).ToList();


         if (bwRefreshGrid.CancellationPending) {
            e.Cancel = true;
            return;
         }

         // The group flag is true only when lastSelectedGroup is -2. Status, status type, location
         // and user type filters come from the saved settings.
         EIOBoardData.DABoard.GetUserStatuses(
            lastSelectedOrganizationSys,
            lastSelectedGroup,
            lastSelectedGroup == -2,
            EIOBoardData.DASettings.SelectedStatusSys,
             EIOBoardData.DASettings.SelectedStatusTypeSys,
              EIOBoardData.DASettings.SelectedLocation,
               EIOBoardData.DASettings.SelectedUserType,
               out users,
             out ccvs);

         this.BuildContactSysCcValues(ccvs);
         if (bwRefreshGrid.CancellationPending) {
            e.Cancel = true;
            return;
         }
         OnLoadCustomColumns(users);

         EIOBoardData.ManagerThread.StatusMessage = "View Refreshed";
         // Results are stored only after the column formats are applied. localData still holds the
         // previous data while OnLoadCustomColumns updates both arrays.
         localData = users;

      }

      /// <summary>
      /// The worker may report completion on a thread other than the UI thread. In that case the
      /// call is reposted with BeginInvoke and the rest runs only on the UI thread.
      /// </summary>
      private void bwRefreshGrid_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
         try {
            if (this.InvokeRequired) {
               this.BeginInvoke(new System.ComponentModel.RunWorkerCompletedEventHandler(bwRefreshGrid_RunWorkerCompleted), sender, e);
               return;
            }

            // Nothing is touched after the control is disposed or while the application is
            // closing.
            if (this.IsDisposed || EIOBoardData.IsClosing) {
               return;
            }

            ToolStripItemClass.RefreshList(false);

            // A refresh requested while the worker was busy sets reRunRefreshGrid. That request
            // starts a new run here, and the results of this run are not used.
            if (reRunRefreshGrid) {
               reRunRefreshGrid = false;
               RefreshGrid(true);
               return;
            }

            if (e.Cancelled) {
               return;
            } else if (e.Error != null) {
               // A NullReferenceException is shown inside a general loading-error message with the
               // original attached as details. Any other error is shown as it is.
               if (e.Error is NullReferenceException) {
                  AdvMessageBoxExt.Show(new H.PException("Error when loading or saving data.  Click 'Details' for more information.", e.Error));
               } else {
                  AdvMessageBoxExt.Show(e.Error);
               }
            } else {
               RefreshGrid(false);
            }
         } catch (Exception ex) {
            AdvMessageBoxExt.Show(ex);
         }
      }

      /// <summary>
      /// Applies the data-type format of the ToolTip column to each user's returning date/time, and
      /// that of the LastUpdated column to each user's last-updated value. Both the old localData
      /// and the newly loaded users are updated, so rows still on screen format the same way. If
      /// several columns map to the same target, the last one in the list wins.
      /// </summary>
      private void OnLoadCustomColumns(UserInfo[] users) {
         if (customColumns != null) {
            foreach (BDCustomColumns column in customColumns) {
               // The format is looked up for every column but used only for the two mapped cases
               // below.
               BDDataTypeFormats dtf = DADataTypeFormats.CurrentObject.ItemBySys(column.DataTypeFormatSys);
               switch (column.MappedColumn) {
                  case CustomColumnMappedColumn.ToolTip:
                     if (localData != null)
                        foreach (UserInfo u in localData)
                           u.dtfReturningDateTime = dtf;

                     if (users != null)
                        foreach (UserInfo u in users)
                           u.dtfReturningDateTime = dtf;
                     break;

                  case CustomColumnMappedColumn.LastUpdated:
                     if (localData != null)
                        foreach (UserInfo u in localData)
                           u.dtfLastUpdated = dtf;

                     if (users != null)
                        foreach (UserInfo u in users)
                           u.dtfLastUpdated = dtf;
                     break;
               }
            }
         }
      }

      /// <summary>
      /// No load starts while the control is still preparing its data, or while a previous run is
      /// busy. Only the Standard and Mini tabs show user statuses, so only they start the worker.
      /// </summary>
      private void LoadUsersStatusOnline() {
         if (this.DataStatus == AsyncLoadDataStatus.Preparing) {
            return;
         }

         if (bwRefreshGrid.IsBusy) {
            return;
         }

         var selectedTabPage = tcView.SelectedTab;
         if (selectedTabPage == tabPageStandard || selectedTabPage == tabPageMini) {
            bwRefreshGrid.RunWorkerAsync();
         }
      }

      /// <summary>
      /// Each tab shows at most one search control: the filter panel for Standard and Mini, its own
      /// search control for Customers, Guest Log and Work Lists, and none for Resources.
      /// </summary>
      private void RefreshSearchPanels() {
         pnlHeader.Visible = true;

         if (tcView.SelectedTab == tabPageStandard || tcView.SelectedTab == tabPageMini) {
            this.customerSearchUC.Visible = false;
            this.guestSearchUC.Visible = false;
            this.workListSearchUC.Visible = false;
            pnlSearch.Visible = true;
         } else if (tcView.SelectedTab == tabPageCustomers) {
            this.customerSearchUC.Visible = true;
            this.guestSearchUC.Visible = false;
            pnlSearch.Visible = false;
            this.workListSearchUC.Visible = false;
         } else if (tcView.SelectedTab == tabPageGuestLog) {
            this.customerSearchUC.Visible = false;
            this.guestSearchUC.Visible = true;
            pnlSearch.Visible = false;
            this.workListSearchUC.Visible = false;
         } else if (tcView.SelectedTab == tabPageResources) {
            this.customerSearchUC.Visible = false;
            this.guestSearchUC.Visible = false;
            pnlSearch.Visible = false;
            this.workListSearchUC.Visible = false;
         } else if (TCView.SelectedTab == tabPageWorkLists) {
            this.customerSearchUC.Visible = false;
            this.guestSearchUC.Visible = false;
            pnlSearch.Visible = false;
            this.workListSearchUC.Visible = true;
            // The work-list search control is asked to update its controls each time its tab
            // becomes current.
            workListSearchUC.HandleControls();
         }

         ToolStripItemClass.RefreshList(false);
         // Makes the search pane match the Filter menu item's checked state in the Standard and
         // Mini views, where the tick follows the pane. The pane is toggled only when the two
         // disagree. The other views show or hide the pane themselves (ShowSearchPane), keeping
         // the user's choice for when Standard or Mini is shown again.
         if (tcView.SelectedTab != tabPageStandard && tcView.SelectedTab != tabPageMini) {
            return;
         }
         if (ToolStripItemClass.GetItem(ToolStripItemType.mFilter).Checked && !EIOBoardData.DASettings.ShowPane) {
            this.ShowSearchPane(true);
         } else if (!ToolStripItemClass.GetItem(ToolStripItemType.mFilter).Checked && EIOBoardData.DASettings.ShowPane) {
            this.ShowSearchPane(true);
         }
      }

      /// <summary>
      /// The label, image and menu state are assigned only when they differ, which avoids needless
      /// repaints on repeated state reports.
      /// </summary>
      public void ChatStateChanged(string text, Winsocks.WinsockStates state) {

         if (this.tsChat.Text != text)
            this.tsChat.Text = text;

         //Set Image
         System.Drawing.Image image;
         // Connected shows a green person and Closed or Closing a gray one. Every other state,
         // such as connecting, shows the loading image.
         switch (state) {
            case Winsocks.WinsockStates.Connected:
               image = CydeDor.Properties.ResourcesEx.GreenPerson16;
               break;
            case Winsocks.WinsockStates.Closed:
            case Winsocks.WinsockStates.Closing:
               image = CydeDor.Properties.ResourcesEx.GrayPerson16;
               break;
            default:
               image = CydeDor.Properties.ResourcesEx.loading;
               break;
         }

         if (this.tsUserName.Image != image)
            this.tsUserName.Image = image;

         // The chat menu item is enabled exactly while the chat connection is live.
         if (EIOBoardData.BoardUC.ChatToolStripMenuItem.Enabled != EIOBoardData.ChatClass.IsLive)
            EIOBoardData.BoardUC.ChatToolStripMenuItem.Enabled = EIOBoardData.ChatClass.IsLive;

      }
      #endregion
      #region Local events

      /// <summary>
      /// Non-positive image keys mean no picture. File names are cached per image key in
      /// userImageNames, so the database is asked for each key only until a name is found. A key
      /// with no image record is never cached and is queried again on the next call.
      /// </summary>
      private System.Drawing.Image LoadUserPicture(int imageSys) {
         if (imageSys <= 0) {
            return null;
         }

         string fileName = null;
         // The lookup runs without the lock, while the add is made under it and rechecked with
         // ContainsKey. Two threads that both miss for the same key therefore cannot add a
         // duplicate and throw.
         if (!userImageNames.TryGetValue(imageSys, out fileName)) {
            BDImages image = H.DataSetEx.ToList<BDImages>(EIOBoardData.DABoard.GetImages(imageSys, true, false)).FirstOrDefault();
            if (image != null) {
               fileName = image.FileName;
               lock (userImageNamesLock) {
                  if (!userImageNames.ContainsKey(imageSys)) {
                     userImageNames.Add(imageSys, fileName);
                  }
               }
            }
         }

         return LoadUserPicture(fileName);
      }

      /// <summary>
      /// Blank names return null. When caching is enabled, the local cache is tried first. Only on
      /// a miss is the picture downloaded at 24 by 24 pixels, and then saved to the cache.
      /// </summary>
      private System.Drawing.Image LoadUserPicture(string fileName) {
         if (String.IsNullOrWhiteSpace(fileName)) {
            return null;
         }
         System.Drawing.Image picture = null;
         if (EIOBoardData.DASettings.EnableCache) {
            picture = DAUser.CurrentObject.GetCachePicture(fileName);
         }

         if (picture == null) {
            picture = EIOBoardData.DABoard.DownloadPicture(fileName, 24, 24);

            if (EIOBoardData.DASettings.EnableCache) {
               DAUser.CurrentObject.SavePictureToCache(fileName, picture);
            }
         }
         return picture;
      }

      public void BoardUC_Leave(object sender, EventArgs e) {
         try {
            /// We need to manually close cms * because when app is
            /// closed with a opened cms then app is restarted later,
            /// the cms is grabbed on focus and it's troublesome if
            /// the cms is opened because user filter isn't display.
            if (cmsGridHeader != null)
               cmsGridHeader.Close();

            if (cmsRow != null)
               cmsRow.Close();
         } catch (Exception ex) {
            AdvMessageBoxExt.Show(ex, "Workplace Error");
         }
      }

      /// <summary>
      /// In the designer, or before settings exist, nothing is done. Otherwise the search panel
      /// starts collapsed. Exceptions from BoardLoading subscribers are only traced so that loading
      /// still finishes.
      /// </summary>
      private void BoardUC_Load(object sender, EventArgs e) {
         try {
            if (this.DesignMode || EIOBoardData.DASettings == null)
               return;

            this.splitContainer.Panel1Collapsed = true;

            try {
               if (this.BoardLoading != null)
                  this.BoardLoading(sender, e);
            } catch (Exception ex) {
               Trace.WriteLine(H.AdvMessageBox.PrintExceptionRec(ex));
            }

            // From here on, the control follows session changes until BoardUC_Disposed removes
            // this handler.
            EIOBoardData.SessionStatusChanged += EIOBoardData_SessionStatusChanged;
            // The saved view and group are copied so the first grid load filters by the user's
            // last choices.
            lastSelectView = EIOBoardData.DASettings.SelectedView;
            lastSelectedGroup = EIOBoardData.DASettings.SelectedGroup;

            this.SetGridColors();
         } catch (Exception ex) {
            AdvMessageBoxExt.Show(ex, "Workplace Error");
         }
      }

      /// <summary>
      /// The event is not handled here. It is queued on the manager thread, and the real work is
      /// done in the Safe handler.
      /// </summary>
      private void EIOBoardData_SessionStatusChanged(object sender, ApplicationSessionStatusEventArgs e) {
         try {
            EIOBoardData.ManagerThread.EnqueueEvent(new EventHandler(EIOBoardData_SessionStatusChangedSafe), e);
         } catch (Exception ex) {
            AdvMessageBoxExt.Show(ex);
         }
      }

      private void EIOBoardData_SessionStatusChangedSafe(object sender, EventArgs e) {
         try {
            // A queued event can arrive after the control is disposed or before its window exists,
            // and in either case it is dropped.
            if (this.IsDisposed || !this.IsHandleCreated) {
               return;
            }

            // Check if we need handle this event.
            // We don't need handle the event when we are not logged-in.
            ApplicationSessionStatusEventArgs ee = (ApplicationSessionStatusEventArgs)e;
            // A status value of 0 is treated like logged out. The grid is emptied so no data from
            // the ended session stays on screen, and the next log-in chooses its organization
            // again.
            if (ee.NewValue == ApplicationSessionStatus.LoggedOut || ee.NewValue == 0 || ee.NewValue == ApplicationSessionStatus.Disconnecting) {

               dgvUserStatuses.ClearRows();
               dgvUserStatuses.ClearColumns();
               lastSelectedOrganizationSys = -1;
            }
         } catch (Exception ex) {
            AdvMessageBoxExt.Show(ex);
         }
      }

      /// <summary>
      /// Removes the subscriptions to shared data objects, settings events and the session event.
      /// Otherwise those long-lived publishers would keep this disposed control alive and keep
      /// calling it. The control's own Disposed handler is detached as well.
      /// </summary>
      private void BoardUC_Disposed(object sender, EventArgs e) {
         BDBoard.DBCacheRefreshed -= BDBoard_DBCacheRefreshed;
         DACompanySettings.CurrentObject.DataChanged -= BasicData_DataChanged;
         DAWorkItemStatus.CurrentObject.DataChanged -= WorkItemStatus_DataChanged;
         DALocation.CurrentObject.DataChanged -= BasicData_DataChanged;
         DAGroup.CurrentObject.DataChanged -= BasicData_DataChanged;
         DAStatus.CurrentObject.DataChanged -= BasicData_DataChanged;
         DAStatusType.CurrentObject.DataChanged -= BasicData_DataChanged;
         DAOrganizationFilter.CurrentObject.DataChanged -= BasicData_DataChanged;
         DAOrganizationFilterDetail.CurrentObject.DataChanged -= BasicData_DataChanged;
         DACurrentStatus.CurrentObject.DataChanged -= DACurrentStatus_DataChanged;
         DAOrganization.CurrentObject.DataChanged -= DAOrganization_DataChanged;
         DACustomColumns.CurrentObject.DataChanged -= DACustomColumns_DataChanged;
         DACustomColumnOptions.CurrentObject.DataChanged -= DACustomColumnOptions_DataChanged;
         DAContactColumnValues.CurrentObject.DataChanged -= DAContactColumnValues_DataChanged;
         SettingsManager.DACompanyUserSettingsChanged -= UserSettingsChanged;
         SettingsManager.UserSettingsSaved -= UserSettingsChanged;
         SettingsManager.UserSettingValueChanged -= SettingsManager_UserSettingValueChanged;

         this.Disposed -= BoardUC_Disposed;
         EIOBoardData.SessionStatusChanged -= EIOBoardData_SessionStatusChanged;

         // Removes the key-up handler from the child controls, which the last argument presumably
         // extends to nested ones.
         EIOBoardData.UnsubscribeEvent(this.Controls, BoardUC_KeyUp, true);
      }


      /// <summary>
      /// Sets DataStatus to Prepared on success and to PreparingFailed when not logged in, on a
      /// thread abort, or on any other error. LoadUsersStatusOnline will not start while the status
      /// is still Preparing.
      /// </summary>
      private void BoardUC_PrepareData() {
         if (this.DesignMode) {
            return;
         }

         try {
            try {

               EIOBoardData.ManagerThread.StatusMessage = "Downloading basic data ...";

               if (!EIOBoardData.IsLoggedIn()) {
                  // No way to proceed until logged-in.
                  this.DataStatus = AsyncLoadDataStatus.PreparingFailed;
                  return;
               }

               lastSelectView = EIOBoardData.DASettings.SelectedView;
               lastSelectedGroup = EIOBoardData.DASettings.SelectedGroup;

               this.DataStatus = AsyncLoadDataStatus.Prepared;

               EIOBoardData.ManagerThread.StatusMessage = "Download basic data finished";
            } catch (System.Threading.ThreadAbortException) {
               this.DataStatus = AsyncLoadDataStatus.PreparingFailed;
            } catch (Exception ex) {
               AdvMessageBoxExt.Show(new Exception("Error when loading or saving data.  Click 'Details' for more information.", ex), "Workplace Error");
               this.DataStatus = AsyncLoadDataStatus.PreparingFailed;
            }
         } catch (Exception ex) {
            AdvMessageBoxExt.Show(new Exception("Error when loading or saving data.  Click 'Details' for more information.", ex), "Workplace Error");
         }
      }
      #endregion
   }
}
