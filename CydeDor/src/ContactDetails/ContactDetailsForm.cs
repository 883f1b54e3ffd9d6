/*
 * Shows one non-modal contact details window per user, kept in a shared static map keyed by user
 * number. ShowForm(int) brings an existing visible window to the front; otherwise it loads the
 * user on a thread-pool thread in TrdLoadUser. That result is passed through the manager thread
 * queue to OnLoadUser, and then to ShowForm(UserInfo), which builds and registers the window. One
 * static status-change handler refreshes every registered window; it is subscribed when a window
 * is first created and removed when the last one closes, and firstTime records which state
 * applies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Threading;
using System.Collections;
using System.Drawing;
using GlobalLibrary;
using HelperLibrary;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor.ContactDetails
{
    public partial class ContactDetailsForm : Form
    {
        // This list holds all shown forms.
        // This form must have method:   TrdLoadUser(object userSys)
        private static bool firstTime = true;
        /// <summary>
        /// Kept sorted by user number so BinarySearch can find a window. Entries are not removed on
        /// close; a disposed form stays in the map until ShowForm replaces it.
        /// </summary>
        private static MapArrayList<int, ContactDetailsForm> openedForms = new MapArrayList<int, ContactDetailsForm>();
        /// <summary>
        /// Whether the current user may edit this contact; it drives the edit button, the toolbar
        /// and the future statuses tab.
        /// </summary>
        private bool isEnabled = false;
        private UserInfo selectedUser;
        private int statusSys;

        /// <summary>
        /// Returns at once when settings are not loaded. A registered window is reused only when it
        /// is non-null, not disposed and visible; otherwise the user lookup runs on a pool thread
        /// so the database call does not block the caller.
        /// </summary>
        public static void ShowForm(int userSys)
        {
            if (EIOBoardData.DASettings == null)
                return;

            int foundIndex = openedForms.BinarySearch(userSys);
            if (foundIndex >= 0 && openedForms[foundIndex].Value != null &&
                !openedForms[foundIndex].Value.IsDisposed && openedForms[foundIndex].Value.Visible)
            {
                openedForms[foundIndex].Value.Activate();
                EIOBoardData.PostOpeningForm(openedForms[foundIndex].Value);
            }
            else
                ThreadPool.QueueUserWorkItem(new WaitCallback(TrdLoadUser), userSys);
        }

        protected static void ShowForm(UserInfo user)
        {
            try
            {
                if (EIOBoardData.DASettings == null)
                    return;

                // A non-negative index means an entry exists for this user, though it may be
                // stale; a negative one means there is none, and BinaryAdd then inserts a new
                // entry.
                int foundIndex = openedForms.BinarySearch(user.UserSys);
                if (foundIndex >= 0 && openedForms[foundIndex].Value != null &&
                    !openedForms[foundIndex].Value.IsDisposed && openedForms[foundIndex].Value.Visible)
                {
                    openedForms[foundIndex].Value.Activate();
                    EIOBoardData.PostOpeningForm(openedForms[foundIndex].Value);
                }
                else
                {
                    // Subscribes the shared handler once for all windows; FormClosed sets
                    // firstTime back to true after removing the handler, so a later window
                    // subscribes again.
                    if (firstTime == true)
                    {
                        DACurrentStatus.CurrentObject.DataChanged += new DelegateBDChanged(CurrentObject_DataChanged);
                        firstTime = false;
                    }

                    ContactDetailsForm newForm = new ContactDetailsForm();
                    newForm.selectedUser = user;
                    newForm.Text = "Contact Details - " + newForm.selectedUser.GetFullName();
                    newForm.isEnabled = EIOBoardData.CanEditUser(newForm.selectedUser);
                    newForm.myInfoUC.SelectedUser = newForm.selectedUser;

                    // Reusing the found slot replaces a stale disposed or hidden window, so the
                    // map keeps one entry per user.
                    if (foundIndex < 0)
                        openedForms.BinaryAdd(user.UserSys, newForm);
                    else
                        openedForms[foundIndex].Value = newForm;

                    // Runs the refresh over every registered window, the new one included, so its
                    // status, picture location and edit controls are set before it appears.
                    CurrentObject_DataChanged(null);
                    newForm.Show();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private static void TrdLoadUser(object userSys)
        {
            try
            {
                // Sends ContactSys as -1 and looks the contact up by UserSys; only the first user
                // built from the first table is used.
                ArrayList<Item> items = new ArrayList<Item>();
                items.Add(new Item("ContactSys", -1));
                items.Add(new Item("UserSys", Convert.ToInt32(userSys)));
                DataSet wholeDataSet = EIOBoardData.DABoard.GetContactInformation(items);

                if (wholeDataSet == null || wholeDataSet.Tables.Count == 0)
                    return;

                UserInfo selectedUser = UserInfo.UserInfoFactory(wholeDataSet.Tables[0])[0];
                // UI Thread must be used: Show form
                EIOBoardData.ManagerThread.EnqueueEvent(new EventHandler(OnLoadUser),
                    new EventArgs<UserInfo>(selectedUser));
            }
            catch (Exception ex)
            {
                // Errors here are only written to the trace output, not shown in a message box.
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        private static void OnLoadUser(object sender, System.EventArgs e)
        {
            try
            {
                // Any other argument type is ignored and no window opens.
                EventArgs<UserInfo> user = e as EventArgs<UserInfo>;
                if (user != null)
                    ShowForm(user.Tag);
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// The type argument is only passed through. If a window needs its UI thread, the whole
        /// method is re-run there through Invoke and this call returns, so the loop starts over on
        /// that thread. For each live window it stores the status and copies the picture location
        /// when the user list has the contact. It shows the toolbar only when editing is allowed
        /// and the status is not -1; for example, isEnabled true with status -1 keeps the edit
        /// button but hides the toolbar.
        /// </summary>
        private static void CurrentObject_DataChanged(Type type)
        {
            foreach (MapItem<int, ContactDetailsForm> mapItem in openedForms)
            {
                ContactDetailsForm contactForm = mapItem.Value;
                if (contactForm != null && !contactForm.IsDisposed)
                {
                    if (contactForm.InvokeRequired == true)
                    {
                        contactForm.Invoke(new System.Windows.Forms.MethodInvoker(
                                            delegate { CurrentObject_DataChanged(type); }));
                        return;
                    }
                    int userStatusSys = EIOBoardData.GetUserStatusSys(contactForm.selectedUser.ContactSys);

                    contactForm.statusSys = userStatusSys;
                    UserInfo dasUser = DAUser.CurrentObject.FindByContactSys(contactForm.selectedUser.ContactSys);
                    if (dasUser != null)
                        contactForm.selectedUser.ContactPictureLocation = dasUser.ContactPictureLocation;

                    contactForm.selectedUser.StatusSys = userStatusSys;

                    contactForm.myInfoUC.SelectedUser.StatusSys = userStatusSys;
                    contactForm.myInfoUC.buttonEditInfo.Visible = contactForm.isEnabled;
                    contactForm.myInfoUC.toolStrip.Visible = contactForm.isEnabled && userStatusSys != -1;
                }
            }
        }

        public ContactDetailsForm()
        {
            InitializeComponent();

            this.Icon = Properties.ResourcesEx.ContactInfo;

            foreach (TabPage tabPage in this.tabControl.TabPages)
                tabPage.BackColor = System.Drawing.SystemColors.ControlLightLight;
        }

        /// <summary>
        /// Every tab is loaded before the visibility checks run, so a tab removed afterwards has
        /// still been loaded.
        /// </summary>
        private void ContactDetailsForm_Load(object sender, EventArgs e)
        {
            try
            {
                readNotesUC.LoadNotes(selectedUser);
                statusHistoryUC.LoadStatusHistory(selectedUser.ContactSys, EIOBoardData.DABoard.CurrentUser.OrganizationSys, selectedUser.UserType);
                locationHistoryUC.LoadLocationHistory(selectedUser.ContactSys, CydeDor.Location.TagTypeItem.User);
                futureStatusesUC.LoadFutureStatuses(selectedUser, isEnabled);

                if (ShowStatusHistory() == false)
                    tabControl.TabPages.Remove(tabPageStatusHistory);
                if (ShowFutureStatuses() == false)
                    tabControl.TabPages.Remove(tabPageFutureStatus);
            }
            catch (Exception exp)
            {
                AdvMessageBoxExt.Show(exp);
            }
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // Hide status history. Show status history if user is Manager or Board Admin.
        private bool ShowStatusHistory()
        {
            // Worked cases: with HideStatusHistory set and HideStatusHistoryForOtherUsers clear, a
            // non-manager gets false. When both are set, the second check overrides the first, so
            // a non-manager viewing their own record gets true.
            bool showStatusHistory = true;
            bool managerOrAdmin = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.EIOBoard_Management, null, null);

            if (DACompanySettings.Settings.HideStatusHistory == true)
                showStatusHistory = managerOrAdmin;
            if (DACompanySettings.Settings.HideStatusHistoryForOtherUsers == true)
                showStatusHistory = managerOrAdmin || EIOBoardData.DABoard.CurrentUser.ContactSys == selectedUser.ContactSys;

            return showStatusHistory;
        }

        // Hide future statuses when they are disabled in the company settings.
        private bool ShowFutureStatuses()
        {
            return DACompanySettings.Settings.FutureStatusDisabled ? false : true;
        }

        /// <summary>
        /// The location history tab has no anchor of its own and falls through to the general page.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabControl.SelectedTab == tabPageContactDetails)
                    EIOBoardData.OpenHelp("Contact_Details.htm");
                else if (tabControl.SelectedTab == tabPageFutureStatus)
                    EIOBoardData.OpenHelp("Contact_Details.htm#FutureStatus");
                else if (tabControl.SelectedTab == tabPageNotes)
                    EIOBoardData.OpenHelp("Contact_Details.htm#Notes");
                else if (tabControl.SelectedTab == tabPageStatusHistory)
                    EIOBoardData.OpenHelp("Contact_Details.htm#StatusHistory");
                else
                    EIOBoardData.OpenHelp("Contact_Details.htm");
            }
            catch (Exception exc)
            {
                AdvMessageBoxExt.Show(exc);
            }
        }

        private void ContactDetailsForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is set in the designer, so the form sees key events before the
                // focused control does, and a key already handled elsewhere is skipped. F1 opens
                // help for the current tab and marks the key handled; any other key is left alone.
                if (e.Handled == true)
                    return;

                if (e.KeyCode == Keys.F1)
                    btnHelp_Click(sender, e);
                else
                    return;

                e.Handled = true;
            }
            catch (Exception exc)
            {
                AdvMessageBoxExt.Show(exc);
            }
        }

        private void ContactDetailsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Closing the last open window removes the shared static handler, and firstTime is
                // reset so the next ShowForm subscribes again.
                bool otherOpen = false;
                foreach (MapItem<int, ContactDetailsForm> mapItem in openedForms)
                    if (mapItem.Value != null && mapItem.Value != this && !mapItem.Value.IsDisposed)
                        otherOpen = true;
                if (!otherOpen)
                {
                    DACurrentStatus.CurrentObject.DataChanged -= new DelegateBDChanged(CurrentObject_DataChanged);
                    firstTime = true;
                }
                // Disposing leaves the entry in openedForms, where IsDisposed marks it as stale
                // for the next ShowForm call for this user.
                this.Dispose();
            }
            catch (Exception exc)
            {
                AdvMessageBoxExt.Show(exc);
            }
        }
    }
}
