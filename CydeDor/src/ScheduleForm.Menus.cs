/*
 * Drives the schedule form's right-click menus, permission checks and assorted toolbar, tab, date
 * and scheduler event handlers for its two modes: future statuses (Calendar) and resource
 * check-in/out (Resource). The scheduler's built-in popup menu is relabelled, enabled through
 * CheckSecurity and extended with a Contacts submenu. The list grid uses its own bar popup, which
 * gridView_PopupMenuShowing prepares by putting the grid's event args on the Tag of the three bar
 * buttons, and popupMenuListView_BeforePopup reads them back. CheckSecurity is the shared gate for
 * add, edit and delete. The closing handler saves dates, view, time scale and resource selection
 * to settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using HelperLibrary;
using CydeDor;
using CydeDor.UserControls.Administration;
using DevExpress.XtraScheduler;
using GlobalLibrary;
using CydeDor.ContactDetails;
using EBLP;
using CydeDor.Properties;

namespace CydeDor
{
    public partial class ScheduleForm : Form
    {
        // custom popupcontextMenu handler that inserts following items 

        private void schedulerControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Any exception while building the menu is shown to the user rather than thrown, so
            // the menu still opens with whatever changes were made before the failure.
            try
            {
                String key;
                SchedulerPopupMenu viewMenu = null;
                Boolean subjectOpenItemFound = false;
                // Null means no caller-supplied answer, so CheckSecurity falls back to its own
                // checks. It only gets a value for a Calendar-mode appointment menu.
                bool? hasStatusEditPermissions = null;

                // if we are looking at future status, this is an appointment cell right click menu, not a navigation control menu
                if (ScheduleMode == ScheduleMode.Calendar && e.Menu.Id == SchedulerMenuItemId.AppointmentMenu)
                {
                    SchedulerControl sc = sender as SchedulerControl;
                    // Works out the status edit permission once for the whole selection, so each
                    // menu item below can reuse it without checking again.
                    hasStatusEditPermissions = getStatusEditPermissions(sc.SelectedAppointments);
                }
                
                foreach (DevExpress.Utils.Menu.DXMenuItem dxUnsureItem in e.Menu.Items)
                {
                    // Items are matched on a lower-cased substring of their caption, so the order
                    // of the checks matters: any caption containing "open" is handled by the first
                    // branch even if it also contains another key.
                    key = dxUnsureItem.Caption.ToLower();
                    if (key.Contains("open"))
                    {
                        // Relabels the scheduler's generic appointment item for the current mode
                        // and enables it only if an edit passes the security check. The check runs
                        // silently (showErrorMessage false), because it is only deciding what to
                        // enable.
                        dxUnsureItem.Caption = string.Format("&Open {0}", ScheduleMode == ScheduleMode.Calendar ? "Future Status" : "Event");
                        dxUnsureItem.Image = ScheduleMode == ScheduleMode.Calendar ? (Image)ResourcesEx.Status16 : (Image)ResourcesEx.Schedule16;
                        dxUnsureItem.Enabled = CheckSecurity(ActionType.Edit, null, false, hasStatusEditPermissions);
                        // Records that an appointment's open item was present. The Contacts
                        // submenu below is only added when this is true, which in practice means
                        // the menu was opened on an appointment.
                        subjectOpenItemFound = true;
                    }
                    else if (key.Contains("delete"))
                    {
                        dxUnsureItem.Caption = string.Format("&Delete {0}", ScheduleMode == ScheduleMode.Calendar ? "Future Status" : "Event");
                        dxUnsureItem.Enabled = CheckSecurity(ActionType.Delete, null, false, hasStatusEditPermissions);
                    }
                    else if (key.Contains("new app&ointment"))
                    {
                        // The key keeps the ampersand because the built-in caption includes the
                        // mnemonic marker, so "New App&ointment" lower-cases to "new
                        // app&ointment".
                        dxUnsureItem.Caption = string.Format("&New {0}", ScheduleMode == ScheduleMode.Calendar ? "Future Status" : "Event");
                        dxUnsureItem.Image = ScheduleMode == ScheduleMode.Calendar ? (Image)Properties.ResourcesEx.Status16 : (Image)Properties.ResourcesEx.Schedule16;
                        dxUnsureItem.Enabled = CheckSecurity(ActionType.Add, null, false, hasStatusEditPermissions);
                    }
                    else if (key.Contains("change view"))
                    {
                        // Kept so a List View entry can be added to the change-view submenu once
                        // the loop is done.
                        viewMenu = dxUnsureItem as SchedulerPopupMenu;
                    }
                    else
                    {
                        // Every item that matched none of the keys above is hidden, except the "go
                        // to" items.
                        if (key.Contains("go to"))
                        {
                            // allow the goto menu item
                            dxUnsureItem.Visible = true;
                        }
                        else
                        {
                            // hide this item 
                            dxUnsureItem.Visible = false;
                        }

                        // continue looping to the next item
                        continue;
                    }

                    // if we haven't hit a continue statement, show the item by default
                    dxUnsureItem.Visible = true;
                }

                // add list view to change views list
                if (viewMenu != null)
                    viewMenu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(
                       "List View",
                       new EventHandler(barButtonItemList_Click), Properties.ResourcesEx.Default16));

                // -------starting of userDXMenuItem code
                if ((ScheduleMode == ScheduleMode.Resource) && 
                    (schedulerControl.SelectedAppointments.Count == 1) &&
                    subjectOpenItemFound)
                {
                    // this is the multiple user contact code
                    Appointment app = schedulerControl.SelectedAppointments[0];
                    // Maps the selected scheduler appointment back to its future-status record.
                    // The Contacts submenu is built only if that record has a contact-name string.
                    FutureStatusItem fsItem = FindFutureStatusItem(app);
                    if (fsItem != null && !string.IsNullOrEmpty(fsItem.ContactNameString))
                    {
                        // Looks up the users named in the contact string, keyed by integer. They
                        // are then re-keyed by "last name, first name" so the submenu lists them
                        // in name order.
                        MapArrayList<int, UserInfo> users = GetUserInfosSys(fsItem.ContactNameString);
                        MapArrayList<string, UserInfo> convertedUsers = new MapArrayList<string, UserInfo>();
                        if (users != null && users.Count > 0)
                        {
                            // organize the contacts by last name
                            foreach (MapItem<int, UserInfo> item in users)
                            {
                                // BinaryAdd inserts each user under its display name, so
                                // convertedUsers is built in key order rather than in the order of
                                // the source list.
                                convertedUsers.BinaryAdd(item.Value.GetLastNameFirstName(), item.Value);
                            }

                            // The parent submenu is added to the menu before its children are
                            // filled in. Each child is a plain item whose Tag carries the UserInfo
                            // that userSubitem_Click reads.
                            SchedulerPopupMenu parentUserMenu = new SchedulerPopupMenu();
                            parentUserMenu.Caption = "&Contacts";
                            parentUserMenu.Image = (Image)ResourcesEx.ContactInfo16;

                            // create the child sub menus and add the submenus to the parent user contact menu list
                            e.Menu.Items.Add(parentUserMenu);
                            foreach (MapItem<string, UserInfo> item in convertedUsers)
                            {
                                // The caption is the sorted name key, so what the user sees is the
                                // last-name-first form of the name.
                                DevExpress.Utils.Menu.DXMenuItem userDXMenuItem = new DevExpress.Utils.Menu.DXMenuItem(item.Key);
                                userDXMenuItem.Tag = item.Value;
                                userDXMenuItem.Click += new EventHandler(userSubitem_Click);

                                parentUserMenu.Items.Add(userDXMenuItem);
                            }
                            // -------ending of userDXMenuItem code
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Handles clicks on the Contacts children of the scheduler menu. It relies on the Tag set
        /// when the menu was built being a UserInfo, and opens that user's contact details by
        /// UserSys.
        /// </summary>
        private void userSubitem_Click(object sender, EventArgs e)
        {
            try
            {
                DevExpress.Utils.Menu.DXMenuItem item = sender as DevExpress.Utils.Menu.DXMenuItem;
                if (item != null)
                    ContactDetailsForm.ShowForm(((UserInfo)item.Tag).UserSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Runs just before the list-view popup opens and rebuilds its state. It reads the grid hit
        /// info that gridView_PopupMenuShowing stored on barButtonItemEdit.Tag; if no args were
        /// stored, Edit and Delete are disabled.
        /// </summary>
        private void popupMenuListView_BeforePopup(object sender, CancelEventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs args = barButtonItemEdit.Tag as DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs;
                Boolean subjectOpenItemFound = false;

                // The captions and glyphs are set again each time the menu opens, because the same
                // bar items serve both Calendar and Resource modes.
                barButtonItemNew.Caption = (ScheduleMode == ScheduleMode.Calendar) ? "&New Future Status" : "&New Event";
                barButtonItemEdit.Caption = (ScheduleMode == ScheduleMode.Calendar) ? "&Open Future Status" : "&Open Event";
                barButtonItemDelete.Caption = (ScheduleMode == ScheduleMode.Calendar) ? "&Delete Future Status" : "&Delete Event";
                barButtonItemNew.Glyph = (ScheduleMode == ScheduleMode.Calendar) ? (Image)ResourcesEx.StatusAdd16 : (Image)ResourcesEx.ScheduleAdd16;
                barButtonItemEdit.Glyph = (ScheduleMode == ScheduleMode.Calendar) ? (Image)ResourcesEx.Status16 : (Image)ResourcesEx.Schedule16;
                barButtonItemDelete.Glyph = (ScheduleMode == ScheduleMode.Calendar) ? (Image)ResourcesEx.StatusX16 : (Image)ResourcesEx.ScheduleX16;
                barButtonItemNew.Enabled = CheckSecurity(ActionType.Add, null, false);
                if (args != null)
                {
                    // Edit and Delete need a click on a real data row (not the empty area below
                    // the rows, and a row handle of 0 or more) as well as permission. A group row
                    // or an empty-row click leaves them disabled.
                    barButtonItemEdit.Enabled = args.HitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow && args.HitInfo.RowHandle >= 0 && CheckSecurity(ActionType.Edit, null, false);
                    barButtonItemDelete.Enabled = args.HitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow && args.HitInfo.RowHandle >= 0 && CheckSecurity(ActionType.Delete, null, false);
                }
                else
                {
                    barButtonItemEdit.Enabled = barButtonItemDelete.Enabled = false;
                }

                // determine if we should show the contacts menu item
                DevExpress.XtraBars.LinkPersistInfo contactLinkInfo = null;
                // Finds the link that places barSubItemContacts in this popup, so its visibility
                // can be switched below. If the link is missing, the contacts logic is skipped
                // entirely.
                foreach (DevExpress.XtraBars.LinkPersistInfo item in popupMenuListView.LinksPersistInfo)
                {
                    if (item.Item == barSubItemContacts)
                    {
                        contactLinkInfo = item;
                        barSubItemContacts.Glyph = (Image)ResourcesEx.ContactInfo16;
                        break;
                    }
                }

                // Contacts are listed only in Resource mode, on a real row, and when Edit is
                // enabled. Because that needs Edit enabled, users who cannot edit the row never
                // see contacts.
                if (contactLinkInfo != null && ScheduleMode == ScheduleMode.Resource && barButtonItemEdit.Enabled && args != null && args.HitInfo.RowHandle >= 0)
                {
                    // this is the multiple user contact code
                    while (barSubItemContacts.ItemLinks.Count > 0)
                    {
                        // Removes and disposes the links from the previous popup before adding new
                        // ones. Without this, each time the menu opened the list would grow with
                        // duplicate contact items.
                        DevExpress.XtraBars.BarItemLink link = barSubItemContacts.ItemLinks[0];
                        barSubItemContacts.ItemLinks.RemoveAt(0);
                        link.Dispose();
                    }

                    // Reads the clicked row's data object from the grid. Rows that are not
                    // FutureStatusItem give null and add no contacts.
                    FutureStatusItem fsItem = gridListView.MainView.GetRow(args.HitInfo.RowHandle) as FutureStatusItem;
                    if (fsItem != null && !string.IsNullOrEmpty(fsItem.ContactNameString))
                    {
                        MapArrayList<int, UserInfo> users = GetUserInfosSys(fsItem.ContactNameString);
                        MapArrayList<string, UserInfo> convertedUsers = new MapArrayList<string, UserInfo>();
                        if (users != null && users.Count > 0)
                        {
                            // organize the contacts by last name
                            foreach (MapItem<int, UserInfo> item in users)
                            {
                                convertedUsers.BinaryAdd(item.Value.GetLastNameFirstName(), item.Value);
                            }

                            foreach (MapItem<string, UserInfo> item in convertedUsers)
                            {
                                // Each contact becomes a new bar button registered with
                                // barManager. Its Tag holds the UserInfo that
                                // userSubitem_ItemClick reads, and the caption is the
                                // last-name-first key.
                                DevExpress.XtraBars.BarButtonItem contactItem = new DevExpress.XtraBars.BarButtonItem(barManager, item.Key);
                                contactItem.Tag = item.Value;
                                contactItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(userSubitem_ItemClick);
                                barSubItemContacts.ItemLinks.Add(contactItem);
                                // Set only once at least one contact has been added. With an empty
                                // user list, the Contacts link stays hidden even in Resource mode.
                                subjectOpenItemFound = true;
                            }
                        }
                    }
                }

                // show our "Contact" menu item if it exists
                if (contactLinkInfo != null)
                    contactLinkInfo.Link.Visible = subjectOpenItemFound;

            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Handles the bar-menu version of a contact click. It uses a safe cast, so an item without
        /// a UserInfo tag does nothing.
        /// </summary>
        private void userSubitem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                UserInfo userInfo = e.Item.Tag as UserInfo;
                if (userInfo != null)
                    ContactDetailsForm.ShowForm(userInfo.UserSys);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Saves the navigator selection, active view and day-view time scale so the form can
        /// restore them later. Errors are shown and do not cancel the close.
        /// </summary>
        private void ScheduleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                EIOBoardData.DASettings.SelectedScheduleStartDate = this.dateNavigator.SelectionStart;
                EIOBoardData.DASettings.SelectedScheduleEndDate = this.dateNavigator.SelectionEnd;
                EIOBoardData.DASettings.SelectedScheduleViewType = this.ActiveViewType;
                // Only the DayView time scale is saved. AdjustTimeScale keeps the work-week scale
                // in step with it.
                EIOBoardData.DASettings.SelectedScheduleTimeScale = schedulerControl.DayView.TimeScale;

                // save ids, if all or none are selected we store something special in the settings
                if (this.SelectedResourceList.Count == 0)
                    EIOBoardData.DASettings.SetSelectedCalendarResources(new List<int> { -1 });
                else if (this.SelectedResourceList.Count == this.resourcesFilterUC.AllResourceList.Count)
                    EIOBoardData.DASettings.SetSelectedCalendarResources(new List<int>());
                else
                    EIOBoardData.DASettings.SetSelectedCalendarResources(this.SelectedResourceList);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Convenience overload: no specific item, and error messages shown.
        /// </summary>
        private bool CheckSecurity(ActionType action)
        {
            return CheckSecurity(action, null);
        }

        /// <summary>
        /// Overload for one item that shows error messages to the user on denial.
        /// </summary>
        private bool CheckSecurity(ActionType action, FutureStatusItem item)
        {
            return CheckSecurity(action, item, true);
        }

        /// <summary>
        /// Returns whether the action is allowed in the current ScheduleMode, showing the reason
        /// only when showErrorMessage is true. Calendar mode applies the company settings, then the
        /// permissions, then per-action rules. Resource mode needs check-in/out rights. Any other
        /// mode returns true.
        /// </summary>
        private bool CheckSecurity(ActionType action, FutureStatusItem item, bool showErrorMessage, bool? hasStatusEditPermissions = null)
        {
            switch (ScheduleMode)
            {
                case CydeDor.ScheduleMode.Calendar:
                    // When future status is disabled company-wide, Add and Delete are refused but
                    // Edit is still allowed.
                    if (action != ActionType.Edit && 
                        CydeDor.DataAccess.DACompanySettings.Settings.FutureStatusDisabled)
                    {
                        if (showErrorMessage)
                            AdvMessageBoxExt.Show("Action is canceled because the Future Status is Disabled.");
                        return false;
                    }
                    // A supplied hasStatusEditPermissions replaces the item-level owner check:
                    // false denies, true skips straight to the per-action rules.
                    if (hasStatusEditPermissions.HasValue)
                    {
                        if (!hasStatusEditPermissions.Value)
                        {
                            if (showErrorMessage)
                                AdvMessageBoxExt.Show("Action is canceled because you do not have permission.");
                            return false;
                        }
                    }
                    else if (item != null && item.ContactSys != EIOBoardData.DABoard.CurrentUser.ContactSys &&
                        !EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.IsAdministrator) &&
                        (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.IsAdministrativeAssistant) ||
                        !EIOBoardData.CheckSameGroup(item.ContactSys))
                        )
                    {
                        if (showErrorMessage)
                            AdvMessageBoxExt.Show("Action is canceled because you do not have permission.");
                        return false;
                    }

                    // Per-action rules run after the general checks above and can only deny
                    // further; they never grant what was already refused.
                    switch (action)
                    {
                        case ActionType.Add:
                            // Add is checked against SelectedUser, the person whose calendar the
                            // status would go on, not against an item, because no item exists yet.
                            if (SelectedUser.ContactSys != EIOBoardData.DABoard.CurrentUser.ContactSys &&
                                !EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.IsAdministrator) &&
                                (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.IsAdministrativeAssistant)
                                || !EIOBoardData.CheckSameGroup(SelectedUser.ContactSys))
                                )
                            {
                                if (showErrorMessage)
                                    AdvMessageBoxExt.Show("Sorry, you don't have access to add, edit, or delete future statuses for this user.");
                                return false;
                            }
                            break;
                        case ActionType.Edit:
                            if (item != null &&
                                item.ContactSys != EIOBoardData.DABoard.CurrentUser.ContactSys &&
                                !EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.IsAdministrator) &&
                                (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.IsAdministrativeAssistant)
                                || !EIOBoardData.CheckSameGroup(item.ContactSys))
                                )
                            {
                                if (showErrorMessage)
                                    AdvMessageBoxExt.Show("Sorry, you don't have access to add, edit, or delete future statuses for this user.");
                                return false;
                            }
                            // Editing a synchronized item on someone else's calendar asks for
                            // confirmation. The dialog appears even when showErrorMessage is
                            // false, and answering No denies the action.
                            if (SelectedUser.ContactSys != EIOBoardData.DABoard.CurrentUser.ContactSys &&
                                item != null && !string.IsNullOrEmpty(item.OutlookEntryID))
                            {
                                if (System.Windows.Forms.MessageBox.Show(
                                    "This appointment was synchronized with Outlook or GroupWise, when this appointment is synchronized again, " +
                                    "it will be set back to that calendar's appointment time and comments. Are you sure you want to continue?",
                                    "Confirm Update", System.Windows.Forms.MessageBoxButtons.YesNo,
                                    System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                                    return false;
                            }
                            break;
                        case ActionType.Delete:
                            // Delete repeats the owner, administrator and assistant rule for the
                            // item. A null item passes this step and the two below.
                            if (item != null && item.ContactSys != EIOBoardData.DABoard.CurrentUser.ContactSys &&
                                !EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.IsAdministrator) &&
                                (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.IsAdministrativeAssistant)
                                || !EIOBoardData.CheckSameGroup(item.ContactSys))
                                )
                            {
                                if (showErrorMessage)
                                    AdvMessageBoxExt.Show("Sorry, you don't have access to add, edit, or delete future statuses for this user.");
                                return false;
                            }

                            // With the company setting on, processed items can be deleted only by
                            // users holding AdministratorEnabled.
                            if (CydeDor.DataAccess.DACompanySettings.Settings.DisableEditDeleteFutureStatus &&
                                item != null && item.Processed &&
                                !EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.AdministratorEnabled))
                            {
                                if (showErrorMessage)
                                    AdvMessageBoxExt.Show("Action is canceled because you do not have permission.");
                                return false;
                            }
                            // Asks for the same confirmation as Edit before deleting a
                            // synchronized item on another user's calendar.
                            if (SelectedUser.ContactSys != EIOBoardData.DABoard.CurrentUser.ContactSys &&
                                item != null && !string.IsNullOrEmpty(item.OutlookEntryID))
                            {
                                if (System.Windows.Forms.MessageBox.Show(
                                    "This appointment was synchronized with Outlook or GroupWise, when this appointment is synchronized again, " +
                                    "it will be set back to that calendar's appointment time and comments. Are you sure you want to continue?",
                                    "Confirm Update", System.Windows.Forms.MessageBoxButtons.YesNo,
                                    System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                                    return false;
                            }
                            break;
                    }
                    break;
                case ScheduleMode.Resource:
                    // Resource mode has one rule for every action: the user must be allowed to
                    // check resources in and out.
                    if (!EIOBoardData.CanCheckInOutResources())
                    {
                        if (showErrorMessage)
                            AdvMessageBoxExt.Show("Sorry, you do not have permission to check in/out resources.");
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Opens the administration form on its resources tab. Afterwards, in Resource mode only,
        /// it rebuilds the filter checkboxes from the current SelectedResourceList and reloads the
        /// resources, so edits made in the admin form show up.
        /// </summary>
        private void btnManageResources_Click(object sender, EventArgs e)
        {
            // show the administration form
            try
            {
                EIOBoardData.OpenAdministrationForm(AdminTabTypes.Resources, true);

                if (ScheduleMode != ScheduleMode.Resource)
                    return;

                resourcesFilterUC.LoadCheckboxes(SelectedResourceList);
                RefreshResources();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        
        private void resourcesFilter_SelectedResourcesChanged(object sender, EventArgs e)
        {
        }

        private void btnFilterResources_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles filtering mode. Resources are reloaded only when filtering is switched
                // off.
                IsFilteringResources = !IsFilteringResources;
                if (!IsFilteringResources)
                    RefreshResources();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnSelectAllResources_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks every resource in the filter control. Any reload is left to the filter
                // control and its handlers.
                resourcesFilterUC.CheckAll();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void btnUnselectAllResources_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears every resource check in the filter control. This is the "none selected"
                // state that the closing handler saves as {-1}.
                resourcesFilterUC.UncheckAll();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Adds one status icon per appointment that maps to a FutureStatusItem; other appointments
        /// get no image. Errors go only to the trace output, not to a message box, so a bad item
        /// does not raise a dialog during drawing.
        /// </summary>
        private void schedulerControl_InitAppointmentImages(object sender, AppointmentImagesEventArgs e)
        {
            try
            {
                Appointment app = e.Appointment;

                // blank subjects do not draw the type 1 appointment image requiring a default
                if (app.Subject == string.Empty)
                    app.Subject = " ";

                // The placeholder space set above is trimmed away again by
                // schedulerControl_InplaceEditorShowing when the subject is edited in place.
                DevExpress.XtraScheduler.Drawing.AppointmentImageInfo imgInfo;
                FutureStatusItem fsItem = FindFutureStatusItem(app);
                if (fsItem != null)
                {
                    imgInfo = new DevExpress.XtraScheduler.Drawing.AppointmentImageInfo();
                    // Icons are chosen in this order: items with an event, or any item in Resource
                    // mode, get the recurrence or schedule icon. Synchronized items get the
                    // GroupWise or Outlook icon for the configured interface, in its broken form
                    // when HasHigherPrecedence is set. Everything else gets the calendar icon.
                    if (fsItem.EventSys > 0 || ScheduleMode == ScheduleMode.Resource)
                        imgInfo.Image = fsItem.Recurrence ? (Image)ResourcesEx.RecurrenceWizard16 : (Image)Properties.ResourcesEx.Schedule16;
                    else if (!string.IsNullOrEmpty(fsItem.OutlookEntryID))
                    {
                        if (EIOBoardData.DASettings.SynchronizationInterface == SynchronizationInterface.GroupWise)
                            imgInfo.Image = fsItem.HasHigherPrecedence ? (Image)Properties.ResourcesEx.BrokenGroupwise16 : (Image)Properties.ResourcesEx.Groupwise16;
                        else
                            imgInfo.Image = fsItem.HasHigherPrecedence ? (Image)Properties.ResourcesEx.BrokenOutlook16 : (Image)Properties.ResourcesEx.Outlook16;
                    }
                    else
                        imgInfo.Image = (Image)Properties.ResourcesEx.Calendar16;
                    e.ImageInfoList.Add(imgInfo);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToStringRecursive());
            }
        }

        private void dateNavigator_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Blocks switching tabs while the form shows a wait cursor, or when the target tab's
        /// add-on is not licensed. The calendar tab needs the FutureStatus add-on and any other
        /// page needs CheckInOut.
        /// </summary>
        private void tcSchedule_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            try
            {
                if (this.UseWaitCursor || 
                    !EIOBoardData.IsAddonLicensed(
                        e.Page == tpCalendar ? EBApplicationAddons.FutureStatus : EBApplicationAddons.CheckInOut, true, false))
                    e.Cancel = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Marks that an in-place edit has started by setting the isInplaceEditor field, and trims
        /// the subject. Trimming removes the single-space placeholder that InitAppointmentImages
        /// puts on blank subjects.
        /// </summary>
        private void schedulerControl_InplaceEditorShowing(object sender, InplaceEditorEventArgs e)
        {
            try
            {
                isInplaceEditor = true;
                if (e.Appointment.Subject != null)
                    e.Appointment.Subject = e.Appointment.Subject.Trim();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Queued with BeginInvoke so AdjustTimeScale reads the scale after the zoom has been
        /// applied, rather than the value from before the zoom.
        /// </summary>
        private void viewNavigatorZoomInItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.BeginInvoke(new MethodInvoker(AdjustTimeScale));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void viewNavigatorZoomOutItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.BeginInvoke(new MethodInvoker(AdjustTimeScale));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Copies the time scale of the active view, Day or WorkWeek, to the other one, so zooming
        /// in one view carries over when switching. Other views are left alone.
        /// </summary>
        private void AdjustTimeScale()
        {
            try
            {
                if (schedulerControl.ActiveViewType == DevExpress.XtraScheduler.SchedulerViewType.Day)
                    schedulerControl.WorkWeekView.TimeScale = schedulerControl.DayView.TimeScale;
                else if (schedulerControl.ActiveViewType == DevExpress.XtraScheduler.SchedulerViewType.WorkWeek)
                    schedulerControl.DayView.TimeScale = schedulerControl.WorkWeekView.TimeScale;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void barButtonItemRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // A refresh is ignored while the background worker for the current mode is still
                // busy, which prevents two loads from running at once.
                if (ScheduleMode == CydeDor.ScheduleMode.Calendar && !bwCalendar.IsBusy)
                    RefreshCalendar();
                else if (ScheduleMode == CydeDor.ScheduleMode.Resource && !bwResources.IsBusy)
                    RefreshResources();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void toolTipControllerCustom_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
            try
            {
                // Only tooltips over an appointment are customised: the appointment's subject
                // becomes the title and its description the body. Any other tooltip is left as the
                // controller built it.
                DevExpress.XtraScheduler.Drawing.AppointmentViewInfo vi = (sender as DevExpress.Utils.ToolTipController).ActiveObject as DevExpress.XtraScheduler.Drawing.AppointmentViewInfo;
                if (vi == null)
                    return;

                e.Title = vi.Appointment.Subject;
                e.ToolTip = vi.Appointment.Description;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void barButtonItemList_Click(object sender, EventArgs e)
        {
            try
            {
                // The List View item added to the scheduler's change-view menu forwards here, so
                // both entry points run barButtonItemList's own click logic.
                barButtonItemList.PerformClick();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void dateEditListViewFrom_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Each date edit bounds the other: From sets the minimum of To, and To sets the
                // maximum of From, so the list range cannot be inverted. For example, choosing a
                // From date of the 10th stops To going below the 10th.
                dateEditListViewTo.Properties.MinValue = dateEditListViewFrom.DateTime;
                // The navigator update is queued with BeginInvoke so it runs after this edit's
                // value change has finished.
                this.BeginInvoke(new EventHandler(dateNavigator_EditValueChanged), sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void dateEditListViewTo_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                dateEditListViewFrom.Properties.MaxValue = dateEditListViewTo.DateTime;
                this.BeginInvoke(new EventHandler(dateNavigator_EditValueChanged), sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void gridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
                // The list popup is shown only for clicks on a row, a row cell or the empty area.
                // The same event args go on all three bar buttons' Tag so
                // popupMenuListView_BeforePopup can read the hit info.
                if (e.HitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow || e.HitInfo.InRow || e.HitInfo.InRowCell)
                {
                    barButtonItemEdit.Tag = barButtonItemNew.Tag = barButtonItemDelete.Tag = e;
                    popupMenuListView.ShowPopup(Cursor.Position);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void schedulerControl_ActiveViewChanged(object sender, EventArgs e)
        {
            try
            {
                // A view change re-runs HandleControls so the form's controls match the newly
                // active scheduler view.
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void barButtonItemNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Passing null asks AddEditFutureStatus to create a new entry rather than open an
                // existing one.
                AddEditFutureStatus(null);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
