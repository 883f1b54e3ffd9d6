/*
 * A user control that lets a payroll user tick contacts in a checked list and keep named, saved
 * groups of those contacts on the server. On load it reads the user's rights and starts a
 * background worker, which fetches the saved lists and the contacts; the worker's completion
 * handler binds them to the combo box and the checked list on the UI thread. Picking a list asks
 * the server for its members and ticks the matching contacts. New, Rename, Save and Delete switch
 * between browse mode and add/edit mode through the IsAdd and IsEdit flags, and HandleControls
 * rebuilds each button's state from those flags, IsBusy and the rights. Public methods expose the
 * ticked contacts as a comma-separated id string, as a count and as a validation check.
 */
namespace CydeDor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using CydeDor;
    using GlobalLibrary;
    using HelperLibrary;

    public partial class ContactSelectionUC : UserControl
    {
        /// <summary>
        /// Saved lists, bound to cbEmployeeList, whose table 0 has OrganizationEmployeeListSys and
        /// ListName columns; it stays null for users without admin or create rights, because DoWork
        /// assigns it only for them.
        /// </summary>
        DataSet dsEmployeesList;
        /// <summary>
        /// Contacts bound to chklbContacts; DoWork adds the computed OrderedFirstLastName column to
        /// it before binding.
        /// </summary>
        DataSet dsContactList;
        /// <summary>
        /// Members of the currently selected list, fetched again on each selection change.
        /// </summary>
        DataSet dsContactsys;
        /// <summary>
        /// Result of inserting a new list header; the first cell of its first row is read as the
        /// new list id.
        /// </summary>
        private DataSet InsertedEmployeeList;
        /// <summary>
        /// While IsAdd or IsEdit is set, the name text box replaces the combo box and the Delete
        /// button acts as Cancel.
        /// </summary>
        bool IsAdd;
        bool IsEdit;
        bool IsAdmin;
        bool CanReviewTimeCards;
        bool CanCreateTimeCards;
        /// <summary>
        /// While set, HandleControls disables the whole control and shows the wait cursor.
        /// </summary>
        bool IsBusy;
        /// <summary>
        /// Comma-joined ContactSys values of the ticked contacts; null means stale, and
        /// chklbContacts_ItemCheck resets it to null.
        /// </summary>
        private string cacheContacts = null;
        /// <summary>
        /// Rights are read here rather than in the constructor, so the constructor's HandleControls
        /// call sees every right as false and disables the list buttons until this runs.
        /// </summary>
        private void ContactSelectionUC_Load(object sender, EventArgs e)
        {
            try
            {
                if (DesignMode || EIOBoardData.DASettings == null) return;

                IsAdmin = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.PayrollUserSetup);
                CanCreateTimeCards = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.PayrollTimeCard);
                // Create rights imply review rights.
                CanReviewTimeCards = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.PayrollTimeCardReview) || CanCreateTimeCards;
                // Without any of the three rights the list panel is hidden and only the checklist
                // remains.
                pnlList.Visible = IsAdmin || CanCreateTimeCards || CanReviewTimeCards;

                // Must come after the rights are set, because DoWork reads IsAdmin and
                // CanCreateTimeCards to choose which data to fetch.
                ucPayrolltype_PrepareData();
            }
            catch (Exception cc)
            {
                AdvMessageBoxExt.Show(cc);
            }
        }

        public ContactSelectionUC()
        {
            InitializeComponent();
            if (DesignMode || EIOBoardData.DASettings == null) return;

            this.btnDeleteList.Image = CydeDor.Properties.ResourcesEx.DocDel16;
            this.btnNewList.Image = CydeDor.Properties.ResourcesEx.DocAdd16;

            IsAdd = false;
            IsEdit = false;
            // Starts in browse mode; the rights are all still false here.
            HandleControls();

            // The handler tests whether the sender is a TextBox, so it is expected to be called
            // for the child controls passed here.
            EIOBoardData.SubscribeEvent(Controls, ContactSelectionUC_KeyUp, true);
        }

        /// <summary>
        /// IsBusy is set before the worker starts and is cleared in bgwContacts_RunWorkerCompleted;
        /// a BackgroundWorker throws if RunWorkerAsync is called again while it is still running.
        /// </summary>
        private void ucPayrolltype_PrepareData()
        {
            IsBusy = true;
            HandleControls();
            this.bgwContacts.RunWorkerAsync();
        }

        /// <summary>
        /// Enters add mode with an empty name and no ticks, so the new list starts from nothing.
        /// </summary>
        private void btnNewList_Click(object sender, EventArgs e)
        {
            IsAdd = true;
            HandleControls();
            this.tbEmployeeList.Text = "";
            for (int i = 0; i < chklbContacts.Items.Count; ++i)
            {
                this.chklbContacts.SetItemChecked(i, false);
            }
        }

        /// <summary>
        /// Later blocks overwrite earlier ones: btnSave is first set from IsBusy and then forced
        /// off without rights, and EditDeleteMode runs last, so its decision on btnDeleteList and
        /// btnEditList replaces the one made by the rights block.
        /// </summary>
        private void HandleControls()
        {
            if (IsBusy)
            {
                this.Enabled = false;
                this.UseWaitCursor = true;
                this.btnSave.Enabled = false;
            }
            else
            {
                this.Enabled = true;
                this.cbEmployeeList.Focus();
                this.UseWaitCursor = false;
                this.btnSave.Enabled = true;
            }

            if (IsAdd || IsEdit)
            {
                this.cbEmployeeList.Visible = false;
                this.tbEmployeeList.Visible = true;
                this.btnNewList.Visible = false;
                this.btnEditList.Visible = false;

                // DeleteList checks IsAdd and IsEdit to decide whether this button cancels or
                // deletes.
                this.btnDeleteList.Text = "    &Cancel";
                this.btnDeleteList.Image = CydeDor.Properties.ResourcesEx.Close16;
            }
            else
            {
                this.cbEmployeeList.Visible = true;
                this.tbEmployeeList.Visible = false;
                this.btnNewList.Visible = true;
                this.btnEditList.Visible = true;

                this.btnDeleteList.Text = "&Delete";
                this.btnDeleteList.Image = CydeDor.Properties.ResourcesEx.DocDel16;
            }

            if (!(IsAdmin || CanCreateTimeCards))
            {
                btnDeleteList.Enabled = false;
                btnEditList.Enabled = false;
                btnNewList.Enabled = false;
                btnSave.Enabled = false;
            }
            else
            {
                btnDeleteList.Enabled = true;
                btnEditList.Enabled = true;
                btnNewList.Enabled = true;
            }
            this.EditDeleteMode();
        }

        /// <summary>
        /// The finally block clears IsBusy whether DeleteList deletes, cancels, returns early or
        /// throws.
        /// </summary>
        private void btnDeleteList_Click(object sender, EventArgs e)
        {
            try
            {
                IsBusy = true;
                HandleControls();

                DeleteList();
            }
            catch (Exception caught)
            {
                AdvMessageBoxExt.Show(caught);
            }
            finally
            {
                IsBusy = false;
                HandleControls();
            }
        }

        /// <summary>
        /// Either cancels a pending add or edit, or deletes the selected list on the server and
        /// from the bound table after confirmation.
        /// </summary>
        private void DeleteList()
        {
            if (IsAdd || IsEdit)
            {
                IsAdd = false;
                IsEdit = false;
                HandleControls();
                // Re-running the selection handler restores the saved name and the saved ticks,
                // discarding unsaved changes.
                this.cbEmployeeList_SelectedIndexChanged(null, null);
                return;
            }

            if (this.cbEmployeeList.SelectedIndex == -1)
            {
                return;
            }

            try
            {
                if (MessageBox.Show("Are you sure you want to delete this list?", "Confirm Delete", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    var param = new ArrayList<Item>();
                    param = new ArrayList<Item>();
                    param.Add(new Item("OrganizationEmployeeListSys", cbEmployeeList.SelectedValue));
                    // The member rows are deleted before the list row itself.
                    EIOBoardData.DABoard.DeleteOrganizationEmployeeListDetails(param);
                    param = new ArrayList<Item>();
                    param.Add(new Item("OrganizationEmployeeListSys", cbEmployeeList.SelectedValue));
                    EIOBoardData.DABoard.DeleteOrganizationEmployeeList(param);

                    int index = cbEmployeeList.SelectedIndex;
                    // Rows.Find needs a primary key, so a unique constraint named PrimaryKey is
                    // marked as primary key on the id column the first time a delete happens.
                    if (!dsEmployeesList.Tables[0].Constraints.Contains("PrimaryKey"))
                    {
                        dsEmployeesList.Tables[0].Constraints.Add(new UniqueConstraint("PrimaryKey", dsEmployeesList.Tables[0].Columns["OrganizationEmployeeListSys"], true));
                    }
                    DataRow dr = dsEmployeesList.Tables[0].Rows.Find(cbEmployeeList.SelectedValue);
                    dsEmployeesList.Tables[0].Rows.Remove(dr);

                    if (cbEmployeeList.Items.Count > 0)
                    {
                        // Selects the item before the removed one: removing index 3 selects index
                        // 2, and removing index 0 selects the new first item.
                        cbEmployeeList.SelectedIndex = (index == 0) ? 0 : index - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(new Exception("Error in deleting employee list.", ex));
            }
        }

        /// <summary>
        /// Rename needs a selected list; edit mode then shows its name in the text box for
        /// changing.
        /// </summary>
        private void btnEditList_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.cbEmployeeList.SelectedIndex == -1)
                {
                    return;
                }

                IsEdit = true;
                HandleControls();
            }
            catch (Exception caught)
            {
                AdvMessageBoxExt.Show(caught);
            }
        }

        /// <summary>
        /// Copies the list name into the text box, fetches the list's members and ticks each
        /// contact whose ContactSys appears among them.
        /// </summary>
        private void cbEmployeeList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IsBusy = true;
                HandleControls();

                tbEmployeeList.Text = cbEmployeeList.Text;

                if (cbEmployeeList.Items.Count > 0)
                {
                    var param = new ArrayList<Item>();
                    param.Add(new Item("OrganizationEmployeeListSys", cbEmployeeList.SelectedValue));
                    dsContactsys = EIOBoardData.DABoard.GetOrganizationEmployeeListDetails(param);

                    // Unticking everything first keeps ticks from the previous list from carrying
                    // over; if no members come back, every contact stays unticked.
                    for (int i = 0; i < chklbContacts.Items.Count; ++i)
                    {
                        this.chklbContacts.SetItemChecked(i, false);
                    }
                    if (dsContactsys != null)
                    {
                        var dt = dsContactsys.Tables[0];
                        for (int i = 0; i < chklbContacts.Items.Count; ++i)
                        {
                            // Example: contacts with ContactSys 5, 7 and 9 and member rows 7 and 9
                            // leave items 1 and 2 ticked.
                            int empl_ContactSys = Convert.ToInt32((((DataRowView)chklbContacts.Items[i])["ContactSys"]));
                            foreach (DataRow dr in dt.Rows)
                            {
                                int ContactSys = Convert.ToInt32(dr["ContactSys"]);
                                if (empl_ContactSys == ContactSys)
                                {
                                    this.chklbContacts.SetItemChecked(i, true);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception caught)
            {
                AdvMessageBoxExt.Show(caught);
            }
            finally
            {
                IsBusy = false;
                HandleControls();
            }
        }

        /// <summary>
        /// Requires at least one tick and a non-blank trimmed name, inserts the list header, then
        /// inserts one member row per ticked contact under the returned id.
        /// </summary>
        private void SaveNewList()
        {
            try
            {
                if (chklbContacts.CheckedItems.Count == 0)
                {
                    AdvMessageBoxExt.Show("\nYou must select some contacts in order to save timecard list.", "Workplace Error", AdvMessageBoxIcon.Warning);
                    IsBusy = false;
                    HandleControls();
                    return;
                }
                var param = new ArrayList<Item>();
                param.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                var ListName = this.tbEmployeeList.Text.Trim();
                if (ListName.Length > 0)
                {
                    param.Add(new Item("ListName", ListName));
                    InsertedEmployeeList = EIOBoardData.DABoard.InsertUpdateOrganizationEmployeeLists(param);
                }
                else
                {
                    AdvMessageBoxExt.Show("List name is required.");
                    IsBusy = false;
                    HandleControls();
                    return;
                }

                int newSys = Convert.ToInt32(InsertedEmployeeList.Tables[0].Rows[0][0]);
                for (int i = 0; i < chklbContacts.Items.Count; ++i)
                {
                    if (this.chklbContacts.GetItemChecked(i))
                    {
                        param = new ArrayList<Item>();
                        param.Add(new Item("OrganizationEmployeeListSys", newSys));
                        int ContactSys = Convert.ToInt32((((DataRowView)chklbContacts.Items[i])["ContactSys"]));
                        param.Add(new Item("ContactSys", ContactSys));
                        EIOBoardData.DABoard.InsertOrganizationEmployeeListDetails(param);
                    }
                }

                // With no lists table (no admin or create rights) the new list is saved but not
                // added to the combo box.
                if (dsEmployeesList != null)
                {
                    var newdr = dsEmployeesList.Tables[0].NewRow();
                    newdr["OrganizationEmployeeListSys"] = newSys;
                    newdr["ListName"] = ListName;
                    dsEmployeesList.Tables[0].Rows.Add(newdr);
                    // Sorting by ListName puts the new row in alphabetical place in the combo box.
                    dsEmployeesList.Tables[0].DefaultView.Sort = "ListName";
                }
                // The handler is called directly so the ticks are reloaded from the server for the
                // new id; it also clears IsBusy.
                this.cbEmployeeList.SelectedValue = newSys;
                this.cbEmployeeList_SelectedIndexChanged(null, null);

                IsAdd = false;
                HandleControls();
            }
            catch (PException)
            {
                AdvMessageBoxExt.Show(new Exception("Error in adding employee list, the list name is already exist"));
                IsBusy = false;
                HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(new Exception("Error in Adding employee list.", ex));
                IsBusy = false;
                HandleControls();
            }

        }

        /// <summary>
        /// Updates the header's name, then replaces the members by deleting them all and inserting
        /// one row per ticked contact.
        /// </summary>
        private void UpdateList()
        {
            DataRow dr = null;
            try
            {
                if (cbEmployeeList.SelectedIndex != -1)
                {
                    if (chklbContacts.CheckedItems.Count == 0)
                    {
                        AdvMessageBoxExt.Show("\nYou must select some contacts in order to save timecard list.", "Workplace Error", AdvMessageBoxIcon.Warning);
                        IsBusy = false;
                        HandleControls();
                        return;
                    }
                    var param = new ArrayList<Item>();
                    param.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                    int sysId = Convert.ToInt32(cbEmployeeList.SelectedValue);
                    param.Add(new Item("OrganizationEmployeeListSys", sysId));
                    var ListName = this.tbEmployeeList.Text.Trim();
                    if (ListName.Length > 0)
                    {
                        param.Add(new Item("ListName", ListName));

                        EIOBoardData.DABoard.InsertUpdateOrganizationEmployeeLists(param);

                    }
                    else
                    {
                        AdvMessageBoxExt.Show("List name is required.");
                        IsBusy = false;
                        HandleControls();
                        return;
                    }


                    // Deleting all members before inserting the ticked ones means contacts that
                    // were unticked are dropped from the list.
                    param = new ArrayList<Item>();
                    param.Add(new Item("OrganizationEmployeeListSys", sysId));
                    EIOBoardData.DABoard.DeleteOrganizationEmployeeListDetails(param);

                    for (int i = 0; i < chklbContacts.Items.Count; ++i)
                    {
                        if (this.chklbContacts.GetItemChecked(i))
                        {
                            param = new ArrayList<Item>();
                            param.Add(new Item("OrganizationEmployeeListSys", sysId));
                            int ContactSys = Convert.ToInt32((((DataRowView)chklbContacts.Items[i])["ContactSys"]));
                            param.Add(new Item("ContactSys", ContactSys));
                            EIOBoardData.DABoard.InsertOrganizationEmployeeListDetails(param);
                        }
                    }

                    // Writing to the bound row updates the combo box text without a reload;
                    // AcceptChanges marks the row unchanged.
                    dr = ((DataRowView)cbEmployeeList.SelectedItem).Row;
                    dr["OrganizationEmployeeListSys"] = sysId;
                    dr["ListName"] = ListName;
                    dr.AcceptChanges();

                    IsEdit = false;
                    IsBusy = false;
                    HandleControls();
                }

            }
            catch (PException)
            {
                AdvMessageBoxExt.Show(new Exception("Error in adding employee list, the list name is already exist"));
                IsBusy = false;
                HandleControls();
            }
            catch (Exception ex)
            {
                // dr is set only once the server calls have finished, so CancelEdit runs only for
                // failures raised after that point.
                dr?.CancelEdit();
                AdvMessageBoxExt.Show(new Exception("Error in Adding employee list.", ex));
                IsBusy = false;
                HandleControls();
            }
        }

        /// <summary>
        /// Returns the cached string while it is valid; otherwise joins the ticked ids, e.g. ticks
        /// on 12 and 40 give "12,40" and no ticks give an empty string.
        /// </summary>
        public String UpdateSelectedContacts()
        {
            if (this.cacheContacts != null)
            {
                return this.cacheContacts;
            }

            var contacts = new List<string>();

            for (int i = 0; i < chklbContacts.Items.Count; ++i)
            {
                if (chklbContacts.GetItemChecked(i))
                {
                    contacts.Add(((DataRowView)chklbContacts.Items[i]).Row["ContactSys"].ToString());
                }
            }

            this.cacheContacts = string.Join(",", contacts.ToArray());
            return this.cacheContacts;
        }

        /// <summary>
        /// Fails when nothing is ticked, then when an add or edit is still pending; the first
        /// failing check alone is reported.
        /// </summary>
        public Boolean ValidateUserControl()
        {
            if (this.UpdateSelectedContacts().Length == 0)
            {
                AdvMessageBoxExt.Show("\nPlease select a contact.", "Workplace Error", AdvMessageBoxIcon.Warning);
                return false;
            }

            if (IsAdd || IsEdit)
            {
                AdvMessageBoxExt.Show("\nPlease save or cancel pending operation.", "Workplace Error", AdvMessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs on the worker thread; users with admin or create rights get all lists and a null
        /// contact filter, others are filtered by their own ContactSys and get no lists.
        /// </summary>
        private void bgwContacts_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!(EIOBoardData.IsLoggedIn() || EIOBoardData.SessionStatus == ApplicationSessionStatus.ConnectionLost))
            {
                AdvMessageBoxExt.Show("You must log on first.");
                return;
            }
            EIOBoardData.ManagerThread.StatusMessage = "Downloading Contacts ...";
            var lists = EIOBoardData.DABoard.GetAllAtOnceOrganizationEmployeeLists_ContactList(EIOBoardData.DABoard.CurrentUser.OrganizationSys, (IsAdmin || CanCreateTimeCards) ? null : (int?)EIOBoardData.DABoard.CurrentUser.ContactSys);
            if (IsAdmin || CanCreateTimeCards)
            {
                dsEmployeesList = lists[0];
            }
            dsContactList = lists[1];

            if (dsContactList != null)
            {
                // An expression column built from the company sort order, e.g. FirstName "Ann" and
                // LastName "Smith" give "Smith, Ann" or "Ann Smith"; it must exist before the
                // completion handler sorts and displays by it.
                if (CydeDor.DataAccess.DACompanySettings.Settings.SortOrder == NameOrder.LastName)
                {
                    dsContactList.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "LastName+', '+FirstName"));
                }
                else
                {
                    dsContactList.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "FirstName+' '+LastName"));
                }
            }

        }

        /// <summary>
        /// Skips work when the run was cancelled or the control has no handle or is disposed, and
        /// re-posts itself to the UI thread through BeginInvoke if called from another thread.
        /// </summary>
        private void bgwContacts_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || !IsHandleCreated || IsDisposed) return;
            try
            {
                if (InvokeRequired)
                {
                    BeginInvoke((MethodInvoker)delegate ()
                    {
                        this.bgwContacts_RunWorkerCompleted(sender, e);
                    });
                    return;
                }

                // This return is inside the try block, so the finally block still clears IsBusy
                // and ends the updates.
                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                    return;
                }
                SuspendLayout();

                chklbContacts.BeginUpdate();
                chklbContacts.SuspendLayout();
                cbEmployeeList.BeginUpdate();

                cbEmployeeList.ResumeLayout();
                this.cbEmployeeList.Focus();

                // The list binds to the table's default view, so the sort set here decides the
                // order shown.
                chklbContacts.ValueMember = "ContactSys";
                dsContactList.Tables[0].DefaultView.Sort = "OrderedFirstLastName ASC";
                chklbContacts.DataSource = dsContactList.Tables[0];
                chklbContacts.DisplayMember = "OrderedFirstLastName";

                // A lone contact is ticked in advance.
                if (chklbContacts.Items.Count == 1)
                {
                    chklbContacts.SetItemChecked(0, true);
                }

                if (dsEmployeesList != null)
                {
                    cbEmployeeList.DataSource = dsEmployeesList.Tables[0];
                    // Leaves no list chosen so the ticks are not replaced by a list's members
                    // until the user picks one.
                    cbEmployeeList.SelectedIndex = -1;
                }
            }
            catch (Exception caught)
            {
                AdvMessageBoxExt.Show(caught);
            }
            finally
            {
                IsBusy = false;
                HandleControls();

                chklbContacts.EndUpdate();
                chklbContacts.ResumeLayout();
                cbEmployeeList.EndUpdate();
                cbEmployeeList.ResumeLayout();
                ResumeLayout();
            }
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, which is harmless because the cache is
        /// only rebuilt on the next read.
        /// </summary>
        private void chklbContacts_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            cacheContacts = null;
        }

        /// <summary>
        /// Counts the live ticks and does not use cacheContacts.
        /// </summary>
        public int UpdateContactCount() { return this.chklbContacts.CheckedItems.Count; }

        /// <summary>
        /// Delete and Rename stay enabled while lists exist or during add/edit, where Delete acts
        /// as Cancel.
        /// </summary>
        private void EditDeleteMode()
        {
            if (cbEmployeeList.Items.Count > 0 || IsAdd || IsEdit)
            {
                btnDeleteList.Enabled = true;
                btnEditList.Enabled = true;
            }
            else
            {
                btnDeleteList.Enabled = false;
                btnEditList.Enabled = false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // IsBusy is cleared inside SaveNewList and UpdateList, not here.
                if (IsAdd)
                {
                    IsBusy = true;
                    HandleControls();

                    SaveNewList();
                }
                else
                {
                    if (cbEmployeeList.SelectedIndex == -1)
                    {
                        return;
                    }

                    IsBusy = true;
                    HandleControls();
                    UpdateList();
                }
            }
            catch (Exception caught)
            {
                AdvMessageBoxExt.Show(caught);
                IsBusy = false;
                HandleControls();
            }
        }

        /// <summary>
        /// Each SetItemChecked call raises ItemCheck, which clears the cached id string.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < chklbContacts.Items.Count; ++i)
                {
                    chklbContacts.SetItemChecked(i, true);
                }
            }
            catch (Exception caught)
            {
                AdvMessageBoxExt.Show(caught);
            }
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < chklbContacts.Items.Count; ++i)
                {
                    chklbContacts.SetItemChecked(i, false);
                }
            }
            catch (Exception caught)
            {
                AdvMessageBoxExt.Show(caught);
            }
        }

        /// <summary>
        /// Insert starts a new list and Delete deletes the selected one, only in browse mode and
        /// when the matching button is enabled and visible; keys from the text box are ignored so
        /// typing a name never deletes a list, and Handled is set only when an action ran.
        /// </summary>
        private void ContactSelectionUC_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled || sender is TextBox) return;
                if (e.KeyCode == Keys.Insert && this.btnNewList.Enabled && this.btnNewList.Visible && !IsAdd && !IsEdit)
                {
                    this.btnNewList_Click(sender, e);
                }
                else if (e.KeyCode == Keys.Delete && this.btnDeleteList.Enabled && this.btnDeleteList.Visible && !IsAdd && !IsEdit)
                {
                    this.btnDeleteList_Click(sender, e);
                }
                else
                {
                    return;
                }
                e.Handled = true;
            }
            catch (Exception caught)
            {
                AdvMessageBoxExt.Show(caught);
            }
        }
    }
}
