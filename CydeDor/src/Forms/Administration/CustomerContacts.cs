/*
 * A modal window that lists one account's customer contacts and lets the user add, edit or delete
 * them through an edit control that overlays the list. One mode field, UCState, decides which
 * buttons are enabled, what they are captioned and what each click, key press or edit-control
 * event does. Contacts are fetched on a BackgroundWorker; on completion the list view is refilled,
 * the previous selection is restored and the buttons are refreshed. ShowForm opens the list, while
 * ShowFormAddContact opens straight into an add-only mode prefilled with a name and returns the
 * new contact's key or -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CydeDor;
using CydeDor.UserControls.Administration;
using HelperLibrary;

namespace CydeDor.Forms.Administration
{
    public partial class CustomerContacts : Form
    {
        #region Members

        /// <summary>
        /// Current mode. ShowFormAddContact sets it before the dialog appears, while ShowForm
        /// leaves it at the enum's default value.
        /// </summary>
        private CustomerContactsState UCState;

        /// <summary>
        /// Created in the constructor, docked to fill the group box and brought to the front, so
        /// showing it covers the contact list.
        /// </summary>
        UserEditUC userEditUC;
        /// <summary>
        /// Sent as AccountSys when loading and deleting contacts, and passed with organizationSys
        /// to the edit control.
        /// </summary>
        private int accountSys;
        private int organizationSys;

        /// <summary>
        /// Set when a reload is asked for while the worker is busy. DoWork loops while it is true,
        /// so a request made during a fetch causes one more fetch instead of being lost.
        /// </summary>
        private bool reloadData = false;

        #endregion

        #region Static

        /// <summary>
        /// The keys are set after construction but before ShowDialog, so the Load handler that
        /// starts the fetch already sees them.
        /// </summary>
        public static void ShowForm(int accountSys, int organizationSys)
        {
            CustomerContacts form = new CustomerContacts();
            form.accountSys = accountSys;
            form.organizationSys = organizationSys;

            form.ShowDialog();
        }

        /// <summary>
        /// Puts the form in add-only mode and primes the edit control with no existing contact,
        /// cleared and then filled with the given names, all before the dialog shows.
        /// RefreshButtonState is called here because Load's own refresh only happens once the
        /// contact fetch finishes.
        /// </summary>
        public static int ShowFormAddContact(string firstName, string lastName, int accountSys, int organizationSys)
        {
            CustomerContacts form = new CustomerContacts();
            form.accountSys = accountSys;
            form.organizationSys = organizationSys;
            form.UCState = CustomerContactsState.JustNewUser;
            form.userEditUC.InitializeOptions(organizationSys, accountSys, null);
            form.userEditUC.ClearData();
            form.userEditUC.InitData(firstName, lastName);

            form.RefreshButtonState();
            form.ShowDialog();

            // Only a successful insert in buttonNew_Click sets OK; Close, Cancel and Escape leave
            // another result, so the caller gets -1.
            if (form.DialogResult != DialogResult.OK)
            {
                return -1;
            }

            return form.addedContactSys;
        }

        /// <summary>
        /// Key of the contact created in add-only mode; it stays -1 until an insert returns a key.
        /// </summary>
        private int addedContactSys = -1;
        /// <summary>
        /// Key of the last selected contact. LoadContacts uses it to select the same row again
        /// after a reload.
        /// </summary>
        private int selectedContactSys = -1;
        #endregion

        #region Constructor

        /// <summary>
        /// Private, so forms are only made through the two static methods. A failure while building
        /// the edit control or image list is shown in a message box and not thrown, so the form is
        /// still returned.
        /// </summary>
        private CustomerContacts()
        {
            InitializeComponent();
            this.Icon = CydeDor.Properties.ResourcesEx.Person;

            this.buttonNew.Image = CydeDor.Properties.ResourcesEx.PersonAltPlus16;
            this.buttonDelete.Image = CydeDor.Properties.ResourcesEx.PersonAltX16;

            try
            {
                InitializeUserEditUC();
                InitializeImageList();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// The control starts hidden; RefreshButtonState shows it in the edit modes.
        /// </summary>
        private void InitializeUserEditUC()
        {
            #region User Edit UC

            userEditUC = new UserEditUC(UserEditType.CustomerContacts);
            userEditUC.Visible = false;

            this.groupBox.Controls.Add(userEditUC);

            userEditUC.Dock = System.Windows.Forms.DockStyle.Fill;
            userEditUC.BringToFront();

            userEditUC.EventCancel += new EventHandler(userEditUC_EventCancel);
            userEditUC.EventSave += new EventHandler(userEditUC_EventSave);

            #endregion
        }
        /// <summary>
        /// In NewUser or EditUser this acts like the Cancel-captioned Delete button and returns to
        /// the list without saving. In add-only mode it closes the dialog without OK, so
        /// ShowFormAddContact returns -1. In list mode it does nothing.
        /// </summary>
        private void userEditUC_EventCancel(object sender, EventArgs e)
        {
            if (UCState == CustomerContactsState.NewUser ||
                UCState == CustomerContactsState.EditUser)
            {
                buttonDelete_Click(sender, e);
            }
            else if (UCState == CustomerContactsState.JustNewUser)
            {
                Close();
            }
        }
        /// <summary>
        /// Routes Save to the click handler for the current mode, but only when that button is
        /// enabled, so it behaves exactly like pressing Add or Update.
        /// </summary>
        private void userEditUC_EventSave(object sender, EventArgs e)
        {
            if (this.buttonNew.Enabled && UCState == CustomerContactsState.NewUser)
            {
                buttonNew_Click(sender, e);
            }
            else if (this.buttonEdit.Enabled && UCState == CustomerContactsState.EditUser)
            {
                buttonEdit_Click(sender, e);
            }
            else if (this.buttonNew.Enabled && UCState == CustomerContactsState.JustNewUser)
            {
                buttonNew_Click(sender, e);
            }
        }

        /// <summary>
        /// The order matters: LoadContacts uses image index 0 for contacts whose CurrentValue is
        /// true and index 1 for the rest.
        /// </summary>
        private void InitializeImageList()
        {
            this.imageListUserStatus.Images.Add(CydeDor.Properties.ResourcesEx.PersonAlt16);
            this.imageListUserStatus.Images.Add(CydeDor.Properties.ResourcesEx.PersonAltDisabled16);
        }

        #endregion

        #region Form Events

        /// <summary>
        /// Columns are built before the load starts so that LoadContacts can size each one.
        /// </summary>
        private void CustomerContacts_Load(object sender, EventArgs e)
        {
            try
            {
                PrepareUserListColumns();

                RunBwLoadData();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion

        #region Private Local Methods

        /// <summary>
        /// In list mode, Edit and Delete are enabled only while a row is selected. NewUser and
        /// JustNewUser share one layout, with New captioned Add and Delete captioned Cancel.
        /// EditUser disables New and captions Edit as Update. Errors are shown, not thrown.
        /// </summary>
        private void RefreshButtonState()
        {
            try
            {
                switch (UCState)
                {
                    case CustomerContactsState.ShowUsers:
                        this.groupBox.Text = "Customer Contact List";
                        userEditUC.Hide();

                        buttonNew.Enabled = true;
                        if (listViewUserList.SelectedIndices.Count > 0)
                        {
                            buttonEdit.Enabled = true;
                            buttonDelete.Enabled = true;
                        }
                        else
                        {
                            buttonEdit.Enabled = false;
                            buttonDelete.Enabled = false;
                        }

                        buttonNew.Text = "New";
                        buttonNew.Image = CydeDor.Properties.ResourcesEx.PersonAltPlus16;

                        buttonEdit.Text = "Edit";
                        buttonEdit.Image = CydeDor.Properties.ResourcesEx.PersonAlt16;

                        buttonDelete.Text = "Delete";
                        buttonDelete.Image = CydeDor.Properties.ResourcesEx.PersonAltX16;

                        break;
                    case CustomerContactsState.NewUser:
                    case CustomerContactsState.JustNewUser:
                        userEditUC.Visible = true;
                        this.groupBox.Text = "New Customer Contact";

                        buttonNew.Enabled = true;
                        buttonEdit.Enabled = false;
                        buttonDelete.Enabled = true;

                        buttonNew.Text = "Add";
                        buttonNew.Image = CydeDor.Properties.ResourcesEx.PersonAltPlus16;

                        buttonEdit.Text = "Edit";
                        buttonEdit.Image = CydeDor.Properties.ResourcesEx.PersonAlt16;

                        buttonDelete.Text = "Cancel";
                        buttonDelete.Image = CydeDor.Properties.ResourcesEx.Close16;

                        break;
                    case CustomerContactsState.EditUser:
                        this.groupBox.Text = "Edit Customer Contact";
                        userEditUC.Show();

                        buttonNew.Enabled = false;
                        buttonEdit.Enabled = true;
                        buttonDelete.Enabled = true;

                        buttonNew.Text = "New";
                        buttonNew.Image = CydeDor.Properties.ResourcesEx.PersonAltPlus16;

                        buttonEdit.Text = "Update";
                        buttonEdit.Image = CydeDor.Properties.ResourcesEx.PersonAlt16;

                        buttonDelete.Text = "Cancel";
                        buttonDelete.Image = CydeDor.Properties.ResourcesEx.Close16;

                        break;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// The column order must match the order of the string array built in LoadContacts; both
        /// hold 19 entries, and Position fills the Title column.
        /// </summary>
        private void PrepareUserListColumns()
        {
            listViewUserList.Columns.Clear();

            listViewUserList.Columns.Add("Last Name");
            listViewUserList.Columns.Add("First Name");
            listViewUserList.Columns.Add("Phone");
            listViewUserList.Columns.Add("Ext");
            listViewUserList.Columns.Add("Fax");
            listViewUserList.Columns.Add("Cell");
            listViewUserList.Columns.Add("Email Address");
            listViewUserList.Columns.Add("Title");
            listViewUserList.Columns.Add("Pager");
            listViewUserList.Columns.Add("MSN Name");
            listViewUserList.Columns.Add("AIM Name");
            listViewUserList.Columns.Add("Home Address");
            listViewUserList.Columns.Add("Home City");
            listViewUserList.Columns.Add("Home State");
            listViewUserList.Columns.Add("Home Zip");
            listViewUserList.Columns.Add("Home Phone");
            listViewUserList.Columns.Add("Home Fax");
            listViewUserList.Columns.Add("Home Email");
            listViewUserList.Columns.Add("Static Comment");
        }
        /// <summary>
        /// A null DataSet or one with no tables gives an empty list labelled "0 Users". Otherwise
        /// only the first table is turned into UserInfo objects.
        /// </summary>
        private void LoadContacts(DataSet dsTemp)
        {
            UserInfo[] arrUsers = null;

            if (dsTemp == null || dsTemp.Tables.Count < 1)
            {
                arrUsers = new UserInfo[0];
            }
            else
            {
                arrUsers = UserInfo.UserInfoFactory(dsTemp.Tables[0]);
            }

            this.listViewUserList.Items.Clear();
            listViewUserList.SuspendLayout();
            foreach (UserInfo user in arrUsers)
            {
                // The Tag keeps the UserInfo so that edit, delete and reselection can read the
                // contact back from the row.
                ListViewItem newItem = listViewUserList.Items.Add(new ListViewItem(new string[] {
                                                user.LastName, user.FirstName, user.Phone, user.Ext, user.Fax, user.Cell, 
                                                user.EmailAddress, user.Position, user.Pager, user.MSNAccountName, user.AIMAccountName, 
                                                user.HomeAddress, user.HomeCity, user.HomeState, user.HomeZip, user.HomePhone, user.HomeFax,
                                                user.HomeEMail, user.StaticComment}, user.CurrentValue ? 0 : 1));
                newItem.Tag = user;
            }

            // Each column is fitted to its content but kept at least 100 pixels wide. For example,
            // content 60 pixels wide gives 100, while 150 stays 150.
            for (int i = 0; i < listViewUserList.Columns.Count; i++)
            {
                listViewUserList.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                if (listViewUserList.Columns[i].Width < 100) listViewUserList.Columns[i].Width = 100;
            }

            this.labelUserCount.Text = arrUsers.Length + " Users";

            // Clearing the items drops any selection, so after a refill this is normally true. The
            // remembered key is posted for reselection, with the first row as the fallback.
            if (listViewUserList.SelectedIndices.Count == 0 &&
                            listViewUserList.Items.Count > 0)
            {
                SelectUser(selectedContactSys);
            }

            // This is where the buttons and the edit control's visibility catch up after a save or
            // delete changes the mode and starts a reload.
            RefreshButtonState();

            listViewUserList.ResumeLayout();
        }
        #endregion

        #region bwLoadData
        /// <summary>
        /// If a fetch is already running, the request is only flagged for the running worker to
        /// pick up. The wait cursor is cleared again in the completion handler.
        /// </summary>
        private void RunBwLoadData()
        {
            if (bwLoadData.IsBusy)
            {
                reloadData = true;
                return;
            }

            UseWaitCursor = true;
            bwLoadData.RunWorkerAsync();
        }
        /// <summary>
        /// When the user is not logged in and the session was not lost, it returns without a
        /// result. The completion handler then gets a null DataSet, and the list is shown empty.
        /// </summary>
        private void bwLoadData_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
            { return; }

            // Each pass clears the flag before fetching. A request that arrives mid-fetch sets it
            // again, so another pass runs and its result replaces the older one in e.Result.
            do
            {
                reloadData = false;

                ArrayList<Item> paramList = new ArrayList<Item>();

                paramList.Add(new Item("AccountSys", accountSys));

                e.Result = EIOBoardData.DABoard.GetAccountContacts(paramList);
            } while (reloadData);
        }
        /// <summary>
        /// Returns at once if cancelled or if the form is already disposed. Otherwise it makes sure
        /// it runs on the UI thread, then shows the error or fills the list; a result that is not a
        /// DataSet becomes null and gives an empty list.
        /// </summary>
        private void bwLoadData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled || IsDisposed) return;

                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)delegate { bwLoadData_RunWorkerCompleted(sender, e); });
                    return;
                }
                this.UseWaitCursor = false;

                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                }
                else
                {
                    DataSet ds = e.Result as DataSet;

                    LoadContacts(ds);
                }

            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion

        #region Contact Operations
        /// <summary>
        /// Three stages driven by UCState. From list mode it opens an empty editor. In NewUser it
        /// validates and inserts, and in add-only mode it inserts and then closes the dialog with
        /// the new key.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (UCState == CustomerContactsState.ShowUsers)
                {
                    userEditUC.InitializeOptions(organizationSys, accountSys, null);
                    userEditUC.ClearData();
                    UCState = CustomerContactsState.NewUser;
                    RefreshButtonState();
                }
                else if (UCState == CustomerContactsState.NewUser)
                {
                    if (userEditUC.ValidateData())
                    {
                        DataSet myDS = userEditUC.InsertData(true);

                        int lngSelectedUserSys;
                        // The new key comes from ContactSys in the first row of the first returned
                        // table. A missing result gives -1, and the editor then stays open with no
                        // message.
                        if (myDS == null || myDS.Tables.Count == 0 || myDS.Tables[0].Rows.Count == 0)
                        {
                            lngSelectedUserSys = -1;
                        }
                        else
                        {
                            lngSelectedUserSys = Convert.ToInt32(myDS.Tables[0].Rows[0]["ContactSys"]);
                        }

                        if (lngSelectedUserSys != -1)
                        {
                            AdvMessageBoxExt.Show("Contact added successfully!", "Successfully Added Contact");
                            // The mode changes here, but the buttons and editor only switch back
                            // when the reload completes and LoadContacts calls RefreshButtonState.
                            // Storing the key lets that refill select the new row.
                            UCState = CustomerContactsState.ShowUsers;
                            RunBwLoadData();
                            selectedContactSys = lngSelectedUserSys;
                            SelectUser(lngSelectedUserSys);
                        }
                    }
                }
                else if (UCState == CustomerContactsState.JustNewUser)
                {
                    if (userEditUC.ValidateData())
                    {
                        DataSet myDS = userEditUC.InsertData(true);

                        if (myDS == null || myDS.Tables.Count == 0 || myDS.Tables[0].Rows.Count == 0)
                        {
                            addedContactSys = -1;
                        }
                        else
                        {
                            addedContactSys = Convert.ToInt32(myDS.Tables[0].Rows[0]["ContactSys"]);
                        }

                        // A key of zero or more counts as success. DialogResult OK is what makes
                        // ShowFormAddContact return addedContactSys instead of -1.
                        if (addedContactSys >= 0)
                        {
                            AdvMessageBoxExt.Show("Contact added successfully!", "Successfully Added Contact");
                            DialogResult = DialogResult.OK;
                            Close();
                            Dispose();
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
        /// From list mode it opens the selected contact for editing; Edit is enabled there only
        /// when a row is selected. A double-click on the list also comes here. In EditUser a
        /// successful validate and update returns to the list through a reload.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (UCState == CustomerContactsState.ShowUsers)
                {
                    UserInfo selectedContactInfo = listViewUserList.SelectedItems[0].Tag as UserInfo;

                    userEditUC.InitializeOptions(organizationSys, accountSys, selectedContactInfo);
                    UCState = CustomerContactsState.EditUser;
                    RefreshButtonState();
                }
                else if (UCState == CustomerContactsState.EditUser)
                {
                    if (userEditUC.ValidateData())
                    {
                        if (userEditUC.UpdateData(true))
                        {
                            AdvMessageBoxExt.Show("Contact updated successfully!", "Successfully Updated Contact");
                            UCState = CustomerContactsState.ShowUsers;
                            RunBwLoadData();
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
        /// BeginInvoke posts the selection to run after the current message has been handled, for
        /// example after the list has been refilled. Nothing is posted once the form is disposed.
        /// </summary>
        private void SelectUser(int contactSys)
        {
            if (!IsDisposed)
            {
                BeginInvoke(new EventHandler<EventArgs<int>>(InternalSelectUser), new object[] { this, new EventArgs<int>(contactSys) });
            }
        }

        /// <summary>
        /// A positive key is searched for among the rows' UserInfo tags; for example, key 42
        /// selects and focuses the row whose ContactSys is 42, then returns. A key of -1 or 0, or
        /// one not found, falls through to selecting the first row if nothing is selected yet.
        /// </summary>
        private void InternalSelectUser(object sender, EventArgs<int> e)
        {
            try
            {
                if (e.Tag > 0)
                {
                    foreach (ListViewItem item in listViewUserList.Items)
                    {
                        UserInfo userInfo = item.Tag as UserInfo;
                        if (userInfo != null &&
                            userInfo.ContactSys == e.Tag)
                        {
                            item.Focused = item.Selected = true;
                            listViewUserList.SelectedIndices.Add(item.Index);
                            listViewUserList.Focus();
                            return;
                        }
                    }
                }
                if (listViewUserList.SelectedIndices.Count == 0 && listViewUserList.Items.Count > 0)
                {
                    listViewUserList.SelectedIndices.Add(0);
                    listViewUserList.SelectedItems[0].Selected = listViewUserList.SelectedItems[0].Focused = true;
                    listViewUserList.Focus();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// This button has three roles. In NewUser or EditUser it is Cancel and returns to the list
        /// without saving. In add-only mode it closes the dialog without OK. In list mode it
        /// deletes the selected contact after a confirmation.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (UCState == CustomerContactsState.EditUser || UCState == CustomerContactsState.NewUser)
                {
                    UCState = CustomerContactsState.ShowUsers;
                    RefreshButtonState();
                }
                else if (UCState == CustomerContactsState.JustNewUser)
                {
                    Close();
                    Dispose();
                }
                else
                {
                    if (MessageBox.Show("Are you sure you want to delete this contact?", "Confirm Delete",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        // The Action value and parameter names are passed on to the data layer as
                        // they are. The contact key is read from the selected row's Tag.
                        ArrayList<Item> paramList = new ArrayList<Item>();

                        paramList.Add(new Item("Action", 2));
                        paramList.Add(new Item("AccountSys", accountSys));
                        paramList.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                        paramList.Add(new Item("strOrganizationSys", organizationSys));
                        paramList.Add(new Item("lngContactSys", ((UserInfo)listViewUserList.SelectedItems[0].Tag).ContactSys));

                        EIOBoardData.DABoard.InsertUpdateAccountContacts(paramList);

                        // selectedContactSys still holds the deleted contact's key, so after the
                        // reload the search finds nothing and the first row is selected.
                        RunBwLoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Records the selected contact's key for later reselection; clearing the selection keeps
        /// the last key. The buttons are refreshed on every change so that Edit and Delete follow
        /// the selection.
        /// </summary>
        private void listViewUserList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewUserList.SelectedIndices.Count > 0)
            {
                selectedContactSys = ((UserInfo)listViewUserList.SelectedItems[0].Tag).ContactSys;
            }
            RefreshButtonState();
        }

        /// <summary>
        /// Used by the Close button; the form is disposed right after closing.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }
        

        /// <summary>
        /// KeyPreview is on, so the form sees keys before its controls do. Escape closes the form
        /// only in list or add-only mode and does nothing in the other edit modes. Return runs Add
        /// only in add-only mode and Update only in EditUser; in NewUser, Return is not handled
        /// here.
        /// </summary>
        private void CustomerContacts_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Handled && e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                if (UCState == CustomerContactsState.ShowUsers || UCState == CustomerContactsState.JustNewUser)
                {
                    Close();
                    return;
                }
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (this.buttonNew.Enabled && UCState == CustomerContactsState.JustNewUser)
                {
                    buttonNew_Click(sender, e);
                }
                else if (this.buttonEdit.Enabled && UCState == CustomerContactsState.EditUser)
                {
                    buttonEdit_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Errors while opening help are shown in a message box rather than thrown.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenHelp("My_Customers.htm#Contacts");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// F1 opens help in every mode. Insert and Delete act only in list mode and only while the
        /// matching button is enabled, so the Delete key still asks for confirmation. A handled key
        /// is marked so it is not processed again.
        /// </summary>
        private void CustomerContacts_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled) return;
                if (e.KeyCode == System.Windows.Forms.Keys.F1)
                {
                    btnHelp_Click(sender, e);
                    e.Handled = true;
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Insert)
                {
                    if (this.buttonNew.Enabled && UCState == CustomerContactsState.ShowUsers)
                    {
                        buttonNew_Click(sender, e);
                        e.Handled = true;
                    }
                }
                else if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                {
                    if (this.buttonDelete.Enabled && UCState == CustomerContactsState.ShowUsers)
                    {
                        buttonDelete_Click(sender, e);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #endregion

    }
}
