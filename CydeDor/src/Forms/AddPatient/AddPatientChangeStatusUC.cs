/*
 * A step of the add-patient wizard that lets the user pick a status, location, group, comment and
 * custom column values for the selected patient, and saves them when the Finish button is pressed.
 * When the page is entered going forward, OnShowUserControl copies the parent form's selected
 * patient into LastSelectedPatient, whose setter seeds the remembered last* fields. It then
 * rebuilds the filter, location and group lists and the status radio buttons, restoring selections
 * from those fields. Change handlers on each control write back into the same fields, and a filter
 * change reloads the dependent lists. btnNext_Click runs SetUserStatus, which validates, builds
 * name/value Items for the board's SetStatus call, and lets the wizard advance only if that
 * succeeds.
 */
using HelperLibrary;
using System;
using System.Collections.Generic;
using CydeDor.BasicData;
using CydeDor;
using System.Text;
using System.Windows.Forms;
using CydeDor.UserControls.Administration;

namespace CydeDor.Forms.AddPatient
{
    public partial class AddPatientChangeStatusUC : AddPatientBaseUC
    {
        // NOTE: CustomColumnsUC-related data
        //
        // CustomColumnsUC (svn. r4717) implements its own data-related logic and related data fields.
        // It is used in two places (ContactForm and AddPatientChangeStatusUC) and should support both of
        // them. However, when using DataManipulator in ContactForm, and using HybridDataAccess in
        // AddPatientChangeStatusUC, synchronization of the same values set in two different places cannot
        // be easily achieved.
        // It is safer to use separate versions of CustomColumnsUC, so that development of each UC
        // can be done independently.

        private bool isInsideOnShowUserControl = false;

        /// <summary>
        /// Points at the status radio button last checked; it is updated both when the buttons are
        /// rebuilt and when the user checks one.
        /// </summary>
        private AdvRadioButton rbStatus;

        /// <summary>
        /// These remembered selections outlive a single showing of the page. The patient setter
        /// seeds them, the change handlers update them, and the Load methods and
        /// FillStatusRadioButtons use them to restore selection after the lists are rebuilt.
        /// </summary>
        private int lastSelectedStatusSys;
        private int lastSelectedGroupSys;
        private int lastSelectedLocationSys;
        private int lastSelectedFilter;
        /// <summary>
        /// Text restored into txtComment on each forward showing, taken from ParseFormatedComment
        /// for the patient's original comment and kept in step with edits by
        /// txtComment_TextChanged.
        /// </summary>
        private string lastComment = null;

        private UserInfo lastSelectedPatient = null;
        /// <summary>
        /// Status, group, location and comment are reseeded only when a different, non-null patient
        /// is assigned. Reassigning the same patient leaves them as the user left them, and
        /// assigning null keeps the previous values.
        /// </summary>
        public UserInfo LastSelectedPatient
        {
            get { return lastSelectedPatient; }
            set 
            {
                if (lastSelectedPatient != value)
                {
                    lastSelectedPatient = value;
                    if (lastSelectedPatient != null)
                    {
                        string trash1;
                        string trash2;
                        string trash3;

                        // Both sides are null-coalesced: a null original comment is parsed as
                        // empty and a null result becomes empty, so lastComment is a non-null
                        // string after a patient is set. The three out values are discarded.
                        lastComment = BDStatus.ParseFormatedComment(lastSelectedPatient.OriginalComment ?? String.Empty, out trash1, out trash2, out trash3) ?? String.Empty;

                        // Group and location come from stored settings, not from the patient; any
                        // stored value of zero or below becomes 0, e.g. a SelectedGroup of -1 is
                        // kept as 0.
                        lastSelectedGroupSys = (EIOBoardData.DASettings.SelectedGroup > 0 ? EIOBoardData.DASettings.SelectedGroup : 0);
                        lastSelectedStatusSys = lastSelectedPatient.StatusSys;
                        lastSelectedLocationSys = (EIOBoardData.DASettings.SelectedLocation > 0 ? EIOBoardData.DASettings.SelectedLocation : 0);
                    }
                }

                // NOTE: this should not be merged with above
                if (ParentFormAddPatient != null)
                {
                    // Runs on every assignment, including the same patient or null, so the filter
                    // always follows the parent form; a null SelectedFilter becomes 0.
                    lastSelectedFilter = ParentFormAddPatient.SelectedFilter.GetValueOrDefault();
                }
            }
        }

        public AddPatientChangeStatusUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The flag makes cbFilter_SelectedIndexChanged ignore the selection changes caused while
        /// the lists are reloaded here; the finally block clears it even when an error is shown.
        /// </summary>
        public override void OnShowUserControl(object sender, ShowPageEventArgs e)
        {
            isInsideOnShowUserControl = true;

            try
            {
                // Only forward navigation rebuilds the page; arriving by Back keeps the controls
                // as they were, while the patient label and base handling still run.
                if (e.IsNext)
                {
                    if (ParentFormAddPatient != null && ParentFormAddPatient.SelectedPatient != null)
                    {
                        LastSelectedPatient = ParentFormAddPatient.SelectedPatient;
                    }
                    else
                    {
                        LastSelectedPatient = null;
                    }

                    // LoadFilters must run first, because the other loaders and
                    // FillStatusRadioButtons read cbFilter's selected tag to choose what to list.
                    LoadFilters();
                    LoadLocations();
                    LoadGroups();

                    FillStatusRadioButtons();

                    txtComment.Text = lastComment ?? String.Empty;

                    // Custom columns are reloaded only when they show someone other than the
                    // current patient; with no patient they are loaded for the current user's
                    // organization.
                    if (customColumnsUC.UserInfo != LastSelectedPatient)
                    {
                        if (LastSelectedPatient != null)
                        {
                            customColumnsUC.ShowValuesCurrentStatusMode(LastSelectedPatient, true);
                        }
                        else
                        {
                            customColumnsUC.ShowValuesCurrentStatusMode(EIOBoardData.DABoard.CurrentUser.OrganizationSys, true);
                        }
                    }

                    if (customColumnsUC.FilterSys != lastSelectedFilter)
                    {
                        customColumnsUC.FilterSys = lastSelectedFilter;
                    }
                }

                ShowingSelectedUser();
                base.OnShowUserControl(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
            finally
            {
                isInsideOnShowUserControl = false;
            }
        }

        /// <summary>
        /// Rebuilds the filter list with a leading "&lt;None&gt;" item tagged "-1", then one item
        /// per organization filter tagged with its sys as a string. The remembered filter is
        /// reselected, and if nothing matches the first item is chosen. EndUpdate and ResumeLayout
        /// sit in finally so the combo box is not left suspended if loading throws.
        /// </summary>
        private void LoadFilters()
        {
            cbFilter.SuspendLayout();
            cbFilter.BeginUpdate();

            try
            {
                cbFilter.Items.Clear();

                cbFilter.Items.Add(new Item("<None>", ((int)-1).ToString()));

                foreach (BDOrganizationFilter filter in CydeDor.DataAccess.DAOrganizationFilter.CurrentObject.List)
                {
                    cbFilter.Items.Add(new Item(filter.OrganizationFilterName, filter.OrganizationFilterSys.ToString()));
                }

                cbFilter.SelectedItemTag = lastSelectedFilter;
                if (cbFilter.SelectedIndex < 0 && cbFilter.Items.Count > 0)
                {
                    cbFilter.SelectedIndex = 0;
                }
            }
            finally
            {
                cbFilter.EndUpdate();
                cbFilter.ResumeLayout();
            }
        }

        /// <summary>
        /// With "&lt;None&gt;" selected the tag "-1" converts to -1, so FilterList receives -1; it
        /// receives null only when cbFilter has no selected tag. The list starts with a blank item
        /// tagged -1, and if the remembered group is not present and the selection stays negative,
        /// that blank item is chosen.
        /// </summary>
        private void LoadGroups()
        {
            int? filterSys = null;
            if (cbFilter.SelectedItemTag != null)
            {
                filterSys = Convert.ToInt32(cbFilter.SelectedItemTag);
            }
            List<BDGroup> list = CydeDor.DataAccess.DAGroup.FilterList(filterSys);

            cbGroup.SuspendLayout();
            cbGroup.BeginUpdate();

            try
            {
                cbGroup.Items.Clear();
                cbGroup.Items.Add(new Item("", -1));

                foreach (BDGroup group in list)
                {
                    cbGroup.Items.Add(new Item(group.Name, group.Sys));
                }

                cbGroup.SelectedItemTag = lastSelectedGroupSys;
                if (cbGroup.Items.Count > 0 && cbGroup.SelectedIndex < 0)
                {
                    cbGroup.SelectedIndex = 0;
                }
            }
            finally
            {
                cbGroup.EndUpdate();
                cbGroup.ResumeLayout();
            }
        }

        /// <summary>
        /// Same pattern as LoadGroups: locations for the current filter, a blank item tagged -1
        /// first, the remembered location reselected, else the first item.
        /// </summary>
        private void LoadLocations()
        {
            int? filterSys = null;
            if (cbFilter.SelectedItemTag != null)
            {
                filterSys = Convert.ToInt32(cbFilter.SelectedItemTag);
            }
            List<BDLocation> list = CydeDor.DataAccess.DALocation.FilterList(filterSys);

            cbLocation.SuspendLayout();
            cbLocation.BeginUpdate();

            try
            {
                cbLocation.Items.Clear();
                cbLocation.Items.Add(new Item("", -1));

                foreach (BDLocation group in list)
                {
                    cbLocation.Items.Add(new Item(group.Name, group.Sys));
                }

                cbLocation.SelectedItemTag = lastSelectedLocationSys;
                if (cbLocation.Items.Count > 0 && cbLocation.SelectedIndex < 0)
                {
                    cbLocation.SelectedIndex = 0;
                }
            }
            finally
            {
                cbLocation.EndUpdate();
                cbLocation.ResumeLayout();
            }
        }

        /// <summary>
        /// Builds the patient caption. With no selected patient it joins the trimmed last name,
        /// trimmed first name and short DOB typed on the parent form, skipping blank parts and
        /// separating the rest with ", " (last name "A " and blank first name give "A, " plus the
        /// date). With a selected patient it uses that patient's name and, if set, DOB.
        /// </summary>
        private void ShowingSelectedUser()
        {
            StringBuilder sb = new StringBuilder();

            if (ParentFormAddPatient != null && ParentFormAddPatient.SelectedPatient == null)
            {
                if (ParentFormAddPatient.LastName != null && ParentFormAddPatient.LastName.Trim().Length > 0)
                {
                    sb.Append(ParentFormAddPatient.LastName.Trim());
                }

                if (ParentFormAddPatient.FirstName != null && ParentFormAddPatient.FirstName.Trim().Length > 0)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(ParentFormAddPatient.FirstName.Trim());
                }

                if (ParentFormAddPatient.DOB != null)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }

                    sb.Append(ParentFormAddPatient.DOB.Value.ToShortDateString());
                }
            }
            else if (ParentFormAddPatient.SelectedPatient != null)
            {
                sb.Append(ParentFormAddPatient.SelectedPatient.GetLastNameFirstName());

                if (ParentFormAddPatient.SelectedPatient.DOB != null)
                {
                    sb.Append(", " + ParentFormAddPatient.SelectedPatient.DOB.Value.ToShortDateString());
                }
            }

            lblCurrentPatient.Text = sb.ToString();
        }

        /// <summary>
        /// Rebuilds the buttons and rechecks the remembered status.
        /// </summary>
        public void FillStatusRadioButtons()
        {
            FillStatusRadioButtons(lastSelectedStatusSys);
        }

        /// <summary>
        /// Radio buttons are reused: the pool only grows, and buttons beyond the filtered list are
        /// hidden. For example, with five buttons and three filtered statuses, buttons 3 and 4 are
        /// hidden and the first three are relabeled. Checking a button raises
        /// rbStatus_CheckedChanged, which updates lastSelectedStatusSys.
        /// </summary>
        public void FillStatusRadioButtons(int selectedStatus)
        {
            bool checkedStatusFilled = false;

            int? filterSys = null;
            if (cbFilter.SelectedItemTag != null)
            {
                filterSys = Convert.ToInt32(cbFilter.SelectedItemTag);
            }

            tlpStatus.SuspendLayout();

            // first attempt to keep lastSelectedStatusSys filtered too
            List<BDStatus> list = CydeDor.DataAccess.DAStatus.FilterList(filterSys, null, null);

            // Add new RadioButtons
            while (tlpStatus.Controls.Count < list.Count)
            {
                AdvRadioButton rd = new AdvRadioButton();
                rd.CheckedChanged += rbStatus_CheckedChanged;
                rd.AutoSize = true;
                rd.AutoEllipsis = false;

                tlpStatus.Controls.Add(rd);
            }

            // Hide the unused RadioButtons
            for (int i = list.Count; i < tlpStatus.Controls.Count; i++)
            {
                // Buttons beyond the list are hidden rather than removed, so they can be reused
                // when a later filter yields more statuses.
                tlpStatus.Controls[i].Visible = false;
            }

            int index = 0;
            foreach (BDStatus status in list)
            {
                AdvRadioButton rd = (AdvRadioButton)tlpStatus.Controls[index];

                // Each property is assigned only when it differs, so unchanged buttons are left as
                // they are.
                if (rd.Text != status.Status)
                {
                    rd.Text = status.Status;
                }

                if (rd.Tag != status)
                {
                    rd.Tag = status;
                }

                if (rd.ExtraColor != status.ColorCode)
                {
                    rd.ExtraColor = status.ColorCode;
                }

                if (!rd.Visible)
                {
                    rd.Visible = true;
                }

                if (status.StatusSys == selectedStatus)
                {
                    rd.Checked = true;
                    checkedStatusFilled = true;

                    rbStatus = rd;
                }

                index++;
            }

            // When the requested status is not in the filtered list, the button in column 0, row 0
            // is checked instead, and through the handler lastSelectedStatusSys moves to that
            // status.
            if (!checkedStatusFilled && list.Count > 0)
            {
                rbStatus = (AdvRadioButton)tlpStatus.GetControlFromPosition(0, 0);
                rbStatus.Checked = true;
            }


            tlpStatus.ResumeLayout();
        }

        /// <summary>
        /// Skipped during OnShowUserControl and after disposal. Otherwise the new filter is stored
        /// locally and on the parent form, then groups, locations and statuses are reloaded for it;
        /// the remembered status may fall back to the first button if the new filter excludes it.
        /// </summary>
        private void cbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (IsDisposed || isInsideOnShowUserControl)
                {
                    return;
                }

                int? filterSys = null;
                if (cbFilter.SelectedItemTag != null)
                {
                    filterSys = lastSelectedFilter = Convert.ToInt32(cbFilter.SelectedItemTag);
                }

                if (ParentFormAddPatient != null)
                {
                    ParentFormAddPatient.SelectedFilter = Convert.ToInt32(cbFilter.SelectedItemTag);
                }

                LoadGroups();
                LoadLocations();
                FillStatusRadioButtons();

                customColumnsUC.FilterSys = filterSys;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Sets status of selected contact.
        /// </summary>
        /// <returns>Returns true if status was properly set. False otherwise.</returns>
        private bool SetUserStatus()
        {
            try
            {
                // Check if logged in
                if (!EIOBoardData.IsLoggedIn() && !EIOBoardData.IsLoggingOut())
                {
                    AdvMessageBoxExt.Show("You must log on first.");
                    return false;
                }

                ArrayList<Item> arrayList = new ArrayList<Item>();

                // Writing the trimmed text back raises TextChanged, which also updates
                // lastComment.
                txtComment.Text = txtComment.Text.Trim();
                string comment = txtComment.Text;
                // The location is folded into the saved comment only when the company setting
                // ShowLocation is on and a real location (tag other than -1) is chosen.
                if (CydeDor.DataAccess.DACompanySettings.Settings.ShowLocation &&
                    cbLocation.SelectedIndex != -1 && Convert.ToInt32(((Item)cbLocation.SelectedItem).Tag) != -1)
                {
                    comment = BDStatus.GetFormatedComment(cbLocation.SelectedItem.ToString(), comment);
                }

                if (lastSelectedStatusSys <= 0)
                {
                    AdvMessageBoxExt.Show("You must select status first.", "Workplace Error", AdvMessageBoxIcon.Exclamation);
                    return false;
                }

                // This test uses the trimmed text box value, not the location-prefixed comment, so
                // a chosen location alone does not satisfy a required comment.
                if (String.IsNullOrEmpty(txtComment.Text) && CydeDor.DataAccess.DAStatus.CurrentObject.ItemBySys(lastSelectedStatusSys).RequireComment)
                {
                    txtComment.Focus();
                    AdvMessageBoxExt.Show("Sorry, you must enter a comment before continuing.", "Workplace Info", AdvMessageBoxIcon.Exclamation);
                    return false;
                }

                if (ParentFormAddPatient == null || ParentFormAddPatient.SelectedPatient == null)
                {
                    AdvMessageBoxExt.Show("Please select a patient first.", "Workplace Error", AdvMessageBoxIcon.Exclamation);
                    return false;
                }

                try
                {
                    customColumnsUC.ValidateNodeValues(CustomColumnValues.CurrentStatus);
                }
                catch (Exception ex)
                {
                    AdvMessageBoxExt.Show(ex);
                    return false;
                }

                // A returning date is sent only when the status defines a default return time;
                // ReturningTime is derived from the same value.
                DateTime? returningDate = null;

                BDStatus status = CydeDor.DataAccess.DAStatus.CurrentObject.ItemBySys(lastSelectedStatusSys);
                if (status.DefaultReturnTime)
                {
                    returningDate = status.GetDefaultReturnTime();
                }

                arrayList.Add(new Item("ContactSys", ParentFormAddPatient.SelectedPatient.ContactSys));
                arrayList.Add(new Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));
                arrayList.Add(new Item("StatusSys", lastSelectedStatusSys));
                if (returningDate != null)
                    arrayList.Add(new Item("ReturningDate", returningDate.Value));
                else
                    arrayList.Add(new Item("ReturningDate", null));
                arrayList.Add(new Item("ReturningTime", (returningDate != null) ? new EBTime(returningDate.Value) : null));
                arrayList.Add(new Item("Comment", comment));
                // SessionSys is read from the first row of the session's first table when that
                // column exists, otherwise sent as null.
                arrayList.Add(new Item("SessionSys", EIOBoardData.DABoard.Session.Tables[0].Columns.IndexOf("SessionSys") >= 0 ? EIOBoardData.DABoard.Session.Tables[0].Rows[0]["SessionSys"] : null));

                // LocationSys is sent whenever the location box is visible and has a selection, so
                // the blank item sends its -1 tag.
                if (cbLocation.Visible && cbLocation.SelectedIndex != -1)
                {
                    arrayList.Add(new Item("LocationSys", ((Item)cbLocation.SelectedItem).Tag));
                }
                else
                {
                    arrayList.Add(new Item("LocationSys", null));
                }

                arrayList.Add(new Item("NotificationsWatch", 1));
                arrayList.Add(new Item("DeleteCustomColumnValuesFirst", 0));

                if (status.Counter)
                {
                    arrayList.Add(new Item("Counter", true));
                }

                // The patient is moved when the chosen group differs from its GroupSys or it is
                // not in exactly one group. For example, a patient in two groups whose GroupSys
                // matches the choice is still moved, leaving it in that one group.
                if (cbGroup.SelectedItemTag != null)
                {
                    if ((ParentFormAddPatient.SelectedPatient.GroupSys != Convert.ToInt32(cbGroup.SelectedItemTag)) ||
                        (ParentFormAddPatient.SelectedPatient.GroupSysList == null) ||
                        (ParentFormAddPatient.SelectedPatient.GroupSysList.Count != 1))
                    {
                        EIOBoardData.DABoard.AdminMoveContactToGroup(ParentFormAddPatient.SelectedPatient, cbGroup.SelectedItemTag != null ? Convert.ToInt32(cbGroup.SelectedItemTag) : 0);
                    }
                }

                // Group moves and custom column values are written before SetStatus is called.
                customColumnsUC.SaveCurrentStatusColumnValues(ParentFormAddPatient.SelectedPatient, true);

                // New patients record the chosen status in the settings.
                if (ParentFormAddPatient.IsNewPatient)
                {
                    EIOBoardData.DASettings.NewPatientSelectedStatusSys = lastSelectedStatusSys;
                }

                EIOBoardData.DABoard.SetStatus(arrayList);
                CydeDor.DataAccess.DAStatus.CurrentObject.updateMajorVersion++;
                CydeDor.DataAccess.DAStatus.CurrentObject.updateVersion++;

                EIOBoardData.DABoard.RefreshCacheAsync();
            }
            catch (Exception ex)
            {
                // ChangingStatusException errors are shown as they are; anything else is wrapped
                // in a generic message. Returning false keeps the wizard on this page.
                if (PException.GetFirstOccurenceOfException<ChangingStatusException>(ex) != null)
                {
                    AdvMessageBoxExt.Show(ex);
                }
                else
                {
                    AdvMessageBoxExt.Show(new Exception("Error when setting status.", ex), "Workplace Error");
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Acts only when a button becomes checked, since the previously checked button also raises
        /// CheckedChanged as it clears. The Tag holds the BDStatus assigned in
        /// FillStatusRadioButtons.
        /// </summary>
        private void rbStatus_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (((AdvRadioButton)sender).Checked)
                {
                    BDStatus associatedStatus = (BDStatus)((AdvRadioButton)sender).Tag;
                    lastSelectedStatusSys = associatedStatus.StatusSys;

                    rbStatus = (AdvRadioButton)sender;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Moving focus to the button first lets the previously focused control finish its leave
        /// and validation events before values are read. The wizard advances only when
        /// SetUserStatus returns true.
        /// </summary>
        public override void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                btnNext.Focus();
                if (!SetUserStatus())
                    return;

                base.btnNext_Click(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Only remembers the chosen location; nothing else is reloaded.
        /// </summary>
        private void cbLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbLocation.SelectedItemTag != null)
                {
                    lastSelectedLocationSys = Convert.ToInt32(cbLocation.SelectedItemTag);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Only remembers the chosen group for the next rebuild of the list.
        /// </summary>
        private void cbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbGroup.SelectedItemTag != null)
                {
                    lastSelectedGroupSys = Convert.ToInt32(cbGroup.SelectedItemTag);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Keeps lastComment in step with every text change, including the text set in
        /// OnShowUserControl and the trim in SetUserStatus.
        /// </summary>
        private void txtComment_TextChanged(object sender, EventArgs e)
        {
            try
            {
                lastComment = txtComment.Text;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
