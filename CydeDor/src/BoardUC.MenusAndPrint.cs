/*
 * Builds and reacts to the board control's context menus for a selected person and prints the grid
 * of the current view. The row menu's Opening handler runs each time the menu opens. It takes the
 * selected user from the right-clicked cell, then sets each item's visibility, enablement, text
 * and image from organization, status, company settings, telephony and security checks. The click
 * handlers act on the shared selectedUser field, which that handler may replace. Every event
 * handler wraps its work in a try block and shows any exception in a message box. Scrolling the
 * grid or clicking the search panel closes open menus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.DataAccess;
using EBLP;
using GlobalLibrary;
using HelperLibrary;
using BDStatus = CydeDor.BasicData.BDStatus;
using DataGridView = System.Windows.Forms.DataGridView;
using UserInfo = CydeDor.UserInfo;

namespace CydeDor
{
    public partial class BoardUC : AsyncLoadDataUControl
    {
        /// <summary>
        /// Adds the selected user to the current user's status alerts watch by sending a list of
        /// named parameters: action ADD, the watcher's ContactSys, the watched user's ContactSys
        /// and IgnoreIdle "0". The confirmation box appears only if InsertUpdateNotifications
        /// returns without throwing. Any failure, including a null selectedUser, is shown through
        /// the catch instead.
        /// </summary>
        private void addToNotificationsWatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ArrayList<Item> parameter = new ArrayList<Item>();
                parameter.Add(new Item("Action", "ADD"));
                parameter.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                parameter.Add(new Item("WatchedContactSys", selectedUser.ContactSys));
                parameter.Add(new Item("IgnoreIdle", "0"));
                EIOBoardData.DABoard.InsertUpdateNotifications(parameter);
                AdvMessageBoxExt.Show($"\"{selectedUser.GetLastNameFirstName()}\" has been added to your status alerts watch."
                                , "User Added To Status Alerts Watch");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Sends the same parameters as the permanent watch handler, plus a OneTime item set to the
        /// integer 1. This extra item is the only difference between the two requests, and the
        /// confirmation text is identical.
        /// </summary>
        private void toolStripMenuItemAddToNotificationOneTIme_Click(object sender, EventArgs e)
        {
            try
            {
                ArrayList<Item> parameter = new ArrayList<Item>();
                parameter.Add(new Item("Action", "ADD"));
                parameter.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                parameter.Add(new Item("WatchedContactSys", selectedUser.ContactSys));
                parameter.Add(new Item("IgnoreIdle", "0"));
                // OneTime is passed as an int here, while IgnoreIdle above is passed as the string
                // "0".
                parameter.Add(new Item("OneTime", 1));
                EIOBoardData.DABoard.InsertUpdateNotifications(parameter);
                AdvMessageBoxExt.Show($"\"{selectedUser.GetLastNameFirstName()}\" has been added to your status alerts watch."
                                , "User Added To Status Alerts Watch");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void toolStripMenuItemContactDetails_Click(object sender, EventArgs e)
        {
            try
            {
                // The details form is keyed by UserSys, not by the ContactSys used for
                // notifications.
                ContactDetails.ContactDetailsForm.ShowForm(selectedUser.UserSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void toolStripMenuItemSendNote_Click(object sender, EventArgs e)
        {
            try
            {
                // The note form receives the whole user object rather than a key.
                Notes.SendNoteForm.ShowForm(selectedUser);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Chooses a grid and a title word from the selected view, then prints that grid in
        /// landscape. For example, StandardView gives the title "Workplace - Current Standard
        /// Status View". Mini and Standard views share dgvUserStatuses and differ only in the
        /// title.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                string tcViewName;
                AdvDataGridView grid;
                if (TCView_SelectedView == (int)SelectedAppView.MiniView)
                {
                    tcViewName = "Mini Status";
                    grid = dgvUserStatuses;
                }
                else if (TCView_SelectedView == (int)SelectedAppView.StandardView)
                {
                    tcViewName = "Standard Status";
                    grid = dgvUserStatuses;
                }
                else if (TCView_SelectedView == (int)SelectedAppView.MyCustomersView)
                {
                    tcViewName = "Customer";
                    grid = dataGridViewCustomers;
                }
                else if (TCView_SelectedView == (int)SelectedAppView.PhisicalResourcesView)
                {
                    // The physical resources view has no grid here, so printing is handed to the
                    // resource control and the shared Print call below is skipped.
                    resourceAvailabilityUC.Print();
                    return;
                }
                else if (TCView_SelectedView == (int)SelectedAppView.ManageWorkListView)
                {
                    tcViewName = "Work Items";
                    grid = datagridViewWorkLists;
                }
                else
                {
                    // Any view value not matched above falls through to the guest log grid.
                    tcViewName = "Guest Log";
                    grid = dataGridViewGuests;
                }

                grid.Print(false, PrintPageOrientation.Landscape, $"Workplace - Current {tcViewName} View", false, true, true, false);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void calendarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a selected user the click does nothing, so no schedule form opens.
                if (selectedUser != null)
                {
                    EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar, selectedUser);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void SearchPanel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes whichever context menus exist before moving focus, so a click on the
                // panel dismisses an open menu.
                if (cmsGridHeader != null)
                {
                    cmsGridHeader.Close();
                }
                if (cmsRow != null)
                {
                    cmsRow.Close();
                }
                cbLocation.Focus();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Runs before the row menu is shown and can veto it through e.Cancel. Every setting below
        /// is recomputed on each opening, because earlier openings left items in the state of the
        /// previous user.
        /// </summary>
        private void cmsRow_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Runs before any early return, so the refresh delay is requested even when the
                // menu is then cancelled.
                EIOBoardData.ManagerThread.DelayRefresh(cmsDelay);

                if (selectedUser == null)
                {
                    e.Cancel = true;
                    return;
                }

                BDStatus status;

                DataGridView.HitTestInfo hitTest = null;
                bool active = false;

                // In the status views the hit test uses the current mouse position, converted to
                // grid coordinates, to find what was right-clicked.
                if (TCView_SelectedView == (int)SelectedAppView.StandardView || TCView_SelectedView == (int)SelectedAppView.MiniView)
                {
                    hitTest = dgvUserStatuses.HitTest(dgvUserStatuses.PointToClient(Control.MousePosition).X, dgvUserStatuses.PointToClient(Control.MousePosition).Y);
                    if (hitTest == null)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (TCView_SelectedView == (int)SelectedAppView.MyCustomersView)
                {
                    // In the customers view, a click on no part of the grid cancels the menu.
                    hitTest = dataGridViewCustomers.HitTest(dataGridViewCustomers.PointToClient(Control.MousePosition).X, dataGridViewCustomers.PointToClient(Control.MousePosition).Y);
                    if (hitTest == null || hitTest.Type == DataGridViewHitTestType.None)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Only a cell hit updates the stored row and column indexes. Header or other hits
                // keep the previous selection.
                if (hitTest.Type == DataGridViewHitTestType.Cell)
                {
                    selectedRowIndex = hitTest.RowIndex;
                    selectedColumnIndex = hitTest.ColumnIndex;

                    // In the status views the clicked cell is selected, and its Tag replaces
                    // selectedUser. The menu therefore acts on the cell under the mouse rather
                    // than on an earlier selection. The customers view keeps its existing
                    // selectedUser.
                    if (TCView_SelectedView == (int)SelectedAppView.StandardView || TCView_SelectedView == (int)SelectedAppView.MiniView)
                    {
                        dgvUserStatuses[hitTest.ColumnIndex, hitTest.RowIndex].Selected = true;
                        selectedUser = (dgvUserStatuses[hitTest.ColumnIndex, hitTest.RowIndex]).Tag as UserInfo;
                    }

                    // Cancels when the cell's Tag is not a UserInfo, for example an empty cell.
                    if (selectedUser == null)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // For a user from another organization, status changes and personal actions are
                // disabled or hidden. The sync item is not touched in this branch, so it keeps the
                // state set at its last same-organization opening.
                if (selectedUser.OrganizationSys != EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                {
                    InStatusToolStripMenuItem1.Enabled = false;
                    OutStatusToolStripMenuItem1.Enabled = false;
                    UnavailableStatusToolStripMenuItem1.Enabled = false;
                    OtherStatusToolStripMenuItem1.Enabled = false;
                    receptionistCommentToolStripMenuItem.Visible = false;
                    calendarToolStripMenuItem.Enabled = false;
                    toolStripMenuItemContactDetails.Enabled = false;
                    administerUserToolStripMenuItem.Visible = false;
                    // One chained assignment hides the group membership item and disables both
                    // group submenus together.
                    groupMembershipToolStripMenuItem.Visible = moveToGroupToolStripMenuItem.Enabled = setGroupstoolStripMenuItem.Enabled = false;
                    presentStatusToolStripMenuItem.Visible = false;
                    toolStripMenuItemSendNote.Enabled = toolStripMenuItemAddToNotificationOneTIme.Enabled = addToNotificationsWatchToolStripMenuItem.Enabled = false;
                    dialToolStripMenuItem.Visible = false;
                }
                else
                {
                    syncToolStripMenuItem.Enabled = EIOBoardData.CheckSyncInterface(false, false);

                    toolStripMenuItemContactDetails.Enabled = true;
                    toolStripMenuItemSendNote.Enabled = toolStripMenuItemAddToNotificationOneTIme.Enabled = addToNotificationsWatchToolStripMenuItem.Enabled = true;
                    var hasAdministratorAccess = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppAdministrator);
                    // The result of this delegated-control check is not stored or used.
                    EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppDelegatedControl);

                    // Show the In Status only if it is an enabled status
                    active = false;
                    foreach (Item status1 in cbStatus.Items)
                    {
                        if (Convert.ToInt32(status1.Tag) == EIOBoardData.DABoard.InStatusSys)
                        {
                            active = true;
                            break;
                        }
                    }

                    InStatusToolStripMenuItem1.Visible = active;

                    // Example: if the selected user is already In, the In item is disabled even
                    // when CanChangeUserStatus would allow it.
                    if (selectedUser.StatusSys == EIOBoardData.DABoard.InStatusSys || !EIOBoardData.DABoard.IsChangingStatusAllowed)
                    {
                        InStatusToolStripMenuItem1.Enabled = false;
                    }
                    else if (EIOBoardData.CanChangeUserStatus(selectedUser))
                    {
                        InStatusToolStripMenuItem1.Enabled = true;
                    }
                    else
                    {
                        InStatusToolStripMenuItem1.Enabled = false;
                    }

                    status = DAStatus.CurrentObject.ItemBySys(EIOBoardData.DABoard.InStatusSys);
                    if (status != null)
                    {
                        // The image and text are set after Enabled, because GetImage receives the
                        // disabled state (true when the item is disabled).
                        InStatusToolStripMenuItem1.Image = status.GetImage(!InStatusToolStripMenuItem1.Enabled);
                        InStatusToolStripMenuItem1.Text = status.Status;
                    }


                    // Show the Out Status only if it is an enabled status
                    active = false;
                    foreach (Item status1 in cbStatus.Items)
                    {
                        if (Convert.ToInt32(status1.Tag) == EIOBoardData.DABoard.OutStatusSys)
                        {
                            active = true;
                            break;
                        }
                    }

                    OutStatusToolStripMenuItem1.Visible = active;

                    if (selectedUser.StatusSys == EIOBoardData.DABoard.OutStatusSys || !EIOBoardData.DABoard.IsChangingStatusAllowed)
                    {
                        OutStatusToolStripMenuItem1.Enabled = false;
                    }
                    else if (EIOBoardData.CanChangeUserStatus(selectedUser))
                    {
                        OutStatusToolStripMenuItem1.Enabled = true;
                    }
                    else
                    {
                        OutStatusToolStripMenuItem1.Enabled = false;
                    }

                    status = DAStatus.CurrentObject.ItemBySys(EIOBoardData.DABoard.OutStatusSys);
                    if (status != null)
                    {
                        OutStatusToolStripMenuItem1.Image = status.GetImage(!OutStatusToolStripMenuItem1.Enabled);
                        OutStatusToolStripMenuItem1.Text = status.Status;
                    }


                    // The result of this search is not used, because the Unavailable item is shown
                    // whatever the combo holds.
                    active = false;
                    foreach (Item status1 in cbStatus.Items)
                    {
                        if (Convert.ToInt32(status1.Tag) == EIOBoardData.DABoard.UnavailableStatusSys)
                        {
                            active = true;
                            break;
                        }
                    }

                    // The Unavailable Status is always visible
                    UnavailableStatusToolStripMenuItem1.Visible = true;

                    if (selectedUser.StatusSys == EIOBoardData.DABoard.UnavailableStatusSys || !EIOBoardData.DABoard.IsChangingStatusAllowed)
                    {
                        UnavailableStatusToolStripMenuItem1.Enabled = false;
                    }
                    else if (EIOBoardData.CanChangeUserStatus(selectedUser))
                    {
                        UnavailableStatusToolStripMenuItem1.Enabled = true;
                    }
                    else
                    {
                        UnavailableStatusToolStripMenuItem1.Enabled = false;
                    }

                    status = DAStatus.CurrentObject.ItemBySys(EIOBoardData.DABoard.UnavailableStatusSys);
                    if (status != null)
                    {
                        UnavailableStatusToolStripMenuItem1.Image = status.GetImage(!UnavailableStatusToolStripMenuItem1.Enabled);
                        UnavailableStatusToolStripMenuItem1.Text = status.Status;
                    }


                    // Unlike the three fixed statuses, Other is enabled from CanChangeUserStatus
                    // alone, without the IsChangingStatusAllowed check.
                    if (EIOBoardData.CanChangeUserStatus(selectedUser))
                    {
                        OtherStatusToolStripMenuItem1.Enabled = true;
                    }
                    else
                    {
                        OtherStatusToolStripMenuItem1.Enabled = false;
                    }

                    receptionistCommentToolStripMenuItem.Visible = EIOBoardData.CanEditReceptionistComment(selectedUser);
                    calendarToolStripMenuItem.Enabled = true;
                    administerUserToolStripMenuItem.Visible = EIOBoardData.CanEditUser(selectedUser);
                    // Both group submenus are enabled, and the parent item shown, only when the
                    // company setting allows group changes from the menu and the current user may
                    // change groups and locations.
                    groupMembershipToolStripMenuItem.Visible = moveToGroupToolStripMenuItem.Enabled = setGroupstoolStripMenuItem.Enabled = DACompanySettings.Settings.AllowGroupChangesfromMenu && EIOBoardData.CanChangeUserGroupsLocations();
                    // If a submenu is enabled but still empty, its DropDownOpening handler is
                    // called directly to fill it, passing this event's sender and arguments, so
                    // the submenu does not open empty.
                    if (moveToGroupToolStripMenuItem.Enabled && moveToGroupToolStripMenuItem.DropDownItems.Count == 0)
                        moveToGroupToolStripMenuItem_DropDownOpening(sender, e);
                    if (setGroupstoolStripMenuItem.Enabled && setGroupstoolStripMenuItem.DropDownItems.Count == 0)
                        setGroupstoolStripMenuItem_DropDownOpening(sender, e);
                    presentStatusToolStripMenuItem.Visible = hasAdministratorAccess && !string.IsNullOrEmpty(selectedUser.RollCallDetailSys);
                }

                // The ampersand marks the mnemonic access letter in the menu text. Any user type
                // other than Outpatient gets the visitor wording.
                dischargePatientOrSignOutVisitorToolStripMenuItem.Text = selectedUser.UserType == UserTypes.Outpatient
                    ? "D&ischarge Patient" : "S&ign Out Visitor";

                // Visible only for an outpatient when the current user may discharge patients, or
                // for a visitor when the current user may sign out visitors. Other user types hide
                // it.
                dischargePatientOrSignOutVisitorToolStripMenuItem.Visible =
                    selectedUser != null && (
                       (selectedUser.UserType == UserTypes.Outpatient && EIOBoardData.CanDischargePatient()) ||
                       (selectedUser.UserType == UserTypes.Visitor && EIOBoardData.CanSignOutVisitor()));

                addToNotificationsWatchToolStripMenuItem.Visible = toolStripMenuItemAddToNotificationOneTIme.Visible = !DACompanySettings.Settings.NotificationsDisabled;

                #region Chat

                // Chat is disabled unless the selected user is online for chat, chat is enabled in
                // settings and the chat connection is live.
                if (!selectedUser.ChatOnline || !EIOBoardData.DASettings.EnableChat || !EIOBoardData.ChatClass.IsLive)
                {
                    ChatToolStripMenuItem.Enabled = false;
                }
                else if (EIOBoardData.DABoard.CurrentUser.Intranet || !EIOBoardData.DABoard.CurrentUser.Intranet && EIOBoardData.DABoard.CurrentUser.OrganizationSys == 1012 || selectedUser.OrganizationSys == EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                {
                    ChatToolStripMenuItem.Enabled = true;
                }
                else
                {
                    ChatToolStripMenuItem.Enabled = false;
                }

                #endregion

                #region Paging

                // Paging needs the company setting on, at least one pager in the pager list, and a
                // pager value on the selected user.
                PageToolStripMenuItem.Visible = DACompanySettings.Settings.EnablePagingSystems && DAPagers.CurrentObject.List.Count > 0 && !string.IsNullOrEmpty(selectedUser.Pager);

                #endregion

                #region GotoMeeting

                // The meeting item is shown only when the company integration flag is set, a key
                // is present and the local setting is enabled.
                goToMeetingToolStripMenuItem.Visible = DACompanySettings.Settings.DALRETROIntegration && !string.IsNullOrEmpty(EIOBoardData.DASettings.DALRETROKey) && EIOBoardData.DASettings.EnableDALRETRO;

                #endregion

                #region My Friend

                addMyFriendToolStripMenuItem.Visible = DACompanySettings.Settings.ShowMyFriends;
                addMyFriendToolStripMenuItem.Enabled = true;
                // The text and icon toggle with the user's MyFriend flag. For example, a friend
                // shows "Remove My Friend" with the remove icon.
                addMyFriendToolStripMenuItem.Text = $"{(selectedUser.MyFriend ? "Remove" : "Add")} My Friend";
                addMyFriendToolStripMenuItem.Image = selectedUser.MyFriend
                    ? Properties.Resources.RemoveFriend16
                    : Properties.Resources.AddFriend16;

                #endregion

                #region Send Text Message

                // Since && binds before ||, this reads as (direct texting enabled and a cell
                // number) or (a carrier key above 0 and a cell number). Either way a non-empty
                // cell number is required.
                if (DACompanySettings.Settings.SendTextDirect && !string.IsNullOrEmpty(selectedUser.Cell) ||
                    selectedUser.MobileCarrierSys > 0 && !string.IsNullOrEmpty(selectedUser.Cell))
                {
                    sendTextMessageToolStripMenuItem.Visible = true;
                }
                else if (selectedUser.OrganizationSys != EIOBoardData.DABoard.CurrentUser.OrganizationSys)
                {
                    sendTextMessageToolStripMenuItem.Visible = EIOBoardData.DABoard.CurrentUser.Intranet;
                }
                else
                {
                    sendTextMessageToolStripMenuItem.Visible = false;
                }

                #endregion

                // When not logged in, the dial item's visibility is left as the last opening set
                // it.
                if (EIOBoardData.IsLoggedIn())
                {
                    // This reads as (TAPI enabled and not in server mode) or (server TAPI enabled,
                    // in server mode and TAPI enabled). TAPI must therefore be enabled in both
                    // cases.
                    if (DACompanySettings.Settings.EnableTAPI &&
                        !DACompanySettings.Settings.IsTAPIServerMode ||
                        DACompanySettings.Settings.EnableTAPIFromServer &&
                        DACompanySettings.Settings.IsTAPIServerMode &&
                        DACompanySettings.Settings.EnableTAPI)
                    {
                        // Dialing additionally needs the company dialer setting, the local dialer
                        // setting and a licensed TAPI client add-on.
                        if (DACompanySettings.Settings.EnableDialer && EIOBoardData.DASettings.EnableDialerSetting && EIOBoardData.IsAddonLicensed(EBApplicationAddons.EIOTAPIClient))
                        {
                            dialToolStripMenuItem.Visible = true;

                            // The item reads Transfer when an open dialer form reports that it can
                            // transfer, and Dial otherwise, including when no dialer form exists.
                            if (EIOBoardData.DialerForm != null && EIOBoardData.DialerForm.CanTransfer())
                            {
                                dialToolStripMenuItem.Text = "Transfer";
                            }
                            else
                            {
                                dialToolStripMenuItem.Text = "Dial";
                            }

                            // Each number sub-item is shown only when the value is non-blank after
                            // trimming. Except for the extension, it also needs its matching
                            // Display flag. The label includes the number, for example "Ext: 204".
                            if (selectedUser.Ext.Trim() != string.Empty)
                            {
                                extToolStripMenuItem.Text = $"Ext: {selectedUser.Ext}";
                                extToolStripMenuItem.Visible = true;
                            }
                            else
                            {
                                extToolStripMenuItem.Visible = false;
                            }

                            if (selectedUser.Phone.Trim() != string.Empty && DisplayPhone)
                            {
                                phoneToolStripMenuItem.Text = $"Phone: {selectedUser.Phone}";
                                phoneToolStripMenuItem.Visible = true;
                            }
                            else
                            {
                                phoneToolStripMenuItem.Visible = false;
                            }

                            if (selectedUser.HomePhone.Trim() != string.Empty && DisplayHomePhone)
                            {
                                homeToolStripMenuItem.Text = $"Home: {selectedUser.HomePhone}";
                                homeToolStripMenuItem.Visible = true;
                            }
                            else
                            {
                                homeToolStripMenuItem.Visible = false;
                            }

                            if (selectedUser.Pager.Trim() != string.Empty && DisplayPager)
                            {
                                pagerToolStripMenuItem.Text = $"Pager: {selectedUser.Pager}";
                                pagerToolStripMenuItem.Visible = true;
                            }
                            else
                            {
                                pagerToolStripMenuItem.Visible = false;
                            }

                            if (selectedUser.Cell.Trim() != string.Empty && DisplayCell)
                            {
                                cellToolStripMenuItem.Text = $"Cell: {selectedUser.Cell}";
                                cellToolStripMenuItem.Visible = true;
                            }
                            else
                            {
                                cellToolStripMenuItem.Visible = false;
                            }
                        }
                        else
                        {
                            dialToolStripMenuItem.Visible = false;
                        }
                    }
                    else
                    {
                        dialToolStripMenuItem.Visible = false;
                    }
                }

                // The number sub-items are enabled from IsTAPISupported on every opening, apart
                // from the login and TAPI checks that decide their visibility.
                pagerToolStripMenuItem.Enabled = cellToolStripMenuItem.Enabled = homeToolStripMenuItem.Enabled = extToolStripMenuItem.Enabled = phoneToolStripMenuItem.Enabled = EIOBoardData.IsTAPISupported;

                // Each history and location item below is visible for administrators, for holders
                // of the matching security right, or when the selected user is the current user
                // (same ContactSys).
                callHistoryToolStripMenuItem.Visible = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppAdministrator) || selectedUser.ContactSys == EIOBoardData.DABoard.CurrentUser.ContactSys;
                gpsHistoryToolStripMenuItem.Visible = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppAdministrator) || EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppDeviceGPS) || selectedUser.ContactSys == EIOBoardData.DABoard.CurrentUser.ContactSys;
                toolStripMenuItemViewUserStatusHistory.Visible = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppAdministrator) || EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppUserStatusHistory) || EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppDelegatedViewerHistory) || selectedUser.ContactSys == EIOBoardData.DABoard.CurrentUser.ContactSys;
                // The tag and location items are also shown to holders of the user-groups right,
                // but only for a user in the same group.
                assignTagToolStripMenuItem.Visible = locationToolStripMenuItem.Visible = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppAdministrator) || EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppLocationGroups) || selectedUser.ContactSys == EIOBoardData.DABoard.CurrentUser.ContactSys || (EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppUserGroups) && EIOBoardData.CheckSameGroup(selectedUser));

                // The badge design item and its separator are shown and hidden together.
                toolStripMenuItemDesignBadge.Visible = toolStripSepPrintBadge.Visible = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppAdministrator) || EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.SOEIOAppBadgePrinting);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Closes the row menu when the status grid scrolls, so the menu does not stay open over a
        /// row that has moved.
        /// </summary>
        private void dgvUserStatuses_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                if (cmsRow != null)
                {
                    cmsRow.Close();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// This parameterless public form forwards true to the one-argument overload.
        /// </summary>
        public void SetGridColors()
        {
            SetGridColors(true);
        }
    }
}
