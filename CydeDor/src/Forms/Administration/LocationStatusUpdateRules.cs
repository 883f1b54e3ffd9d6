/*
 * Maintains per-organization rules that each pair a target status with lists of current statuses,
 * current locations and new locations, reading and writing them through the session's DABoard data
 * layer. ShowForm sets the organization key and opens the dialog modally. The Load handler then
 * fills the rule list and the status and location lookups, and forces the no-selection state.
 * Selecting a rule reloads its details from the database. The isEditing and isAdding flags decide
 * whether the shared Add/Save and Delete/Cancel buttons create, save, cancel or delete. Saving
 * writes the rule row first, then deletes and reinserts the rule's info rows from the three detail
 * list boxes.
 */
using static CydeDor.EIOBoardData;
using HelperLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CydeDor.Properties;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// Modal rule editor; organizationSys must be set before Load runs, which ShowForm does through
    /// its object initializer.
    /// </summary>
    public class LocationStatusUpdateRules : Form
    {
        /// <summary>
        /// The session's data layer; its calls in this class go to EIOBoardData.DABoard, not to the DABoard type.
        /// </summary>
        private static DABoard DABoard { get { return EIOBoardData.DABoard; } }

        /// <summary>
        /// These values are compared with the stored InfoType numbers (0, 1, 2), so their order
        /// must not change.
        /// </summary>
        private enum RuleInfoTypes
        {
            CurrentStatus,
            CurrentLocation,
            NewLocation
        }

        /// <summary>
        /// Shared by loadRules and loadRuleInfo, so its contents depend on which of them ran last.
        /// </summary>
        private DataTable dtRules;
        /// <summary>
        /// Scopes every lookup and insert; it stays 0 when the form is built with the constructor
        /// instead of ShowForm.
        /// </summary>
        private int organizationSys;
        /// <summary>
        /// isEditing is written only by setEditing. isAdding is set by the add path of
        /// btnAddOrSave_Click and cleared whenever setEditing(false) runs; the close handler checks
        /// both flags.
        /// </summary>
        private bool isEditing, isAdding;
        /// <summary>
        /// Parallel name and key lists filled by getStatuses; keys are kept as strings, so items
        /// built from them in editLocationsOrStatuses carry string tags.
        /// </summary>
        List<String> statusNames = new List<string>(), statusSyses = new List<string>();
        /// <summary>
        /// Parallel name and key lists filled by getLocations and shared by both the
        /// current-location and new-location editors.
        /// </summary>
        List<String> locationNames = new List<string>(), locationSyses = new List<string>();
        /// <summary>
        /// Display texts for the "any" placeholders; editLocationsOrStatuses compares the dialog
        /// result against these exact strings, and the placeholder items carry the tag -1.
        /// </summary>
        string anyLocationText = "[Any Location]", anyStatusText = "[Any Status]";

        private IContainer components;
        private ListBox lbxCurrentLocations;
        private Label label1;
        private ListBox lbxNewLocations;
        private Label label2;
        private Label label3;
        private ComboBox cmbStatuses;
        private ListBox lbxRules;
        private TextBox txtRuleName;
        private Label label4;
        private Label label5;
        private ListBox lbxCurrentStatuses;
        private Button btnDown;
        private Button btnUp;
        private Button btnClose;
        private Button btnAddOrSave;
        private Button btnDelete;
        private Button btnEdit;
        private Button btnEditNewLocations;
        private Button btnEditCurrentLocations;
        private Button btnEditCurrentStatuses;
        private CheckBox chkAutoUpdatesOnly;

        public LocationStatusUpdateRules()
        {
            InitializeComponent();
        }

        private void RFCodeRules_Load(object sender, EventArgs e)
        {
            Icon = ResourcesEx.Person;
            btnDown.Image = ResourcesEx.DownArrow16;
            btnDelete.Image = ResourcesEx.DocDel16;

            // setEditing(false) below calls lbxRules_SelectedIndexChanged, which clears the fields
            // because nothing is selected yet, so the lookups can load afterwards.
            loadRules();
            setEditing(false);
            // The combo items loaded here are where saveRule later reads the new status key from,
            // through cmbStatuses.SelectedItem.
            getStatuses();
            getLocations();
            // This is called directly so the buttons and fields start in the no-selection state.
            // The Load handler does not run it as a selection event.
            lbxRules_SelectedIndexChanged(null, null);
            CenterToScreen();
        }

        /// <summary>
        /// Blocks until the dialog closes.
        /// </summary>
        public static void ShowForm(int organizationSys)
        {
            // organizationSys is set before ShowDialog so the Load handler queries the right
            // organization.
            LocationStatusUpdateRules form = new LocationStatusUpdateRules { organizationSys = organizationSys };
            form.ShowDialog();
        }

        /// <summary>
        /// Adds one item per rule row in the order the data layer returns, with the rule name shown
        /// and the rule key as the tag. lbxRules is not sorted, so list positions follow this order
        /// and are later sent as sequences. If the data set is null, the list stays empty and
        /// dtRules keeps its previous contents.
        /// </summary>
        private void loadRules()
        {
            lbxRules.Items.Clear();
            DataSet dsRules = DABoard.AdminGetLocationStatusUpdateRules(organizationSys);
            if (dsRules == null)
            {
                return;
            }
            dtRules = dsRules.Tables[0];
            foreach (DataRow row in dtRules.Rows)
            {
                lbxRules.Items.Add(new Item(row["LocationStatusUpdateRuleName"], row["LocationStatusUpdateRuleSys"]));
            }
        }

        /// <summary>
        /// Rule-level values are read from the first result row only, so the query must return at
        /// least one row per rule. The remaining rows are routed to the three detail lists by
        /// InfoType.
        /// </summary>
        private void loadRuleInfo()
        {
            // Loading a rule's details replaces dtRules, so dtRules holds the loaded rule's rows
            // rather than the rule list loaded by loadRules.
            int ruleSys = (int)((lbxRules.SelectedItem as Item)?.Tag);
            dtRules = DABoard.AdminGetLocationStatusUpdateRuleInfo(ruleSys).Tables[0];
            string ruleName = (lbxRules.SelectedItem as Item)?.Value.ToString();
            string newStatus = dtRules.Rows[0]["NewStatus"].ToString();
            bool anyCurrentLocation = Convert.ToBoolean(dtRules.Rows[0]["AnyCurrentLocation"]);
            bool anyCurrentStatus = Convert.ToBoolean(dtRules.Rows[0]["AnyCurrentStatus"]);
            bool autoUpdatesOnly = Convert.ToBoolean(dtRules.Rows[0]["AutomaticUpdatesOnly"]);
            
            txtRuleName.Text = ruleName;
            // The status is matched by its display text on a drop-down-list combo, which selects
            // the item with that text; saveRule then takes the key from that selected item.
            cmbStatuses.Text = newStatus;
            chkAutoUpdatesOnly.Checked = autoUpdatesOnly;

            lbxCurrentStatuses.Items.Clear();
            lbxCurrentLocations.Items.Clear();
            lbxNewLocations.Items.Clear();
            // The placeholders are added before the stored rows, but the detail lists are sorted,
            // so their shown position depends on text order rather than insertion order.
            if (anyCurrentLocation)
            {
                lbxCurrentLocations.Items.Add(new Item(anyLocationText, -1));
            }

            if (anyCurrentStatus)
            {
                lbxCurrentStatuses.Items.Add(new Item(anyStatusText, -1));
            }

            foreach (DataRow row in dtRules.Rows)
            {
                // A null info key means the row holds only rule-level columns and the rule has no
                // stored current-status, current-location or new-location entries. The loop stops
                // here, so only the "any" placeholders added above are shown.
                if (row["LocationStatusUpdateRuleInfoSys"] == DBNull.Value)
                {
                    return;
                }
                ListBox listBox = null;
                switch (Convert.ToInt32(row["InfoType"].ToString()))
                {
                    case (int)RuleInfoTypes.CurrentStatus:
                        listBox = lbxCurrentStatuses;
                        break;
                    case (int)RuleInfoTypes.CurrentLocation:
                        listBox = lbxCurrentLocations;
                        break;
                    case (int)RuleInfoTypes.NewLocation:
                        listBox = lbxNewLocations;
                        break;
                }
                // The tag is the stored info key, so saveRuleInfoFromListBox can write it back
                // unchanged.
                listBox.Items.Add(new Item(row["InfoName"], row["InfoSys"]));
            }
        }

        /// <summary>
        /// A ruleSys of -1 inserts a new rule; any other value updates that rule. The rule row is
        /// written first because the insert returns the key that the info rows need.
        /// </summary>
        private void saveRule(int ruleSys)
        {
            string ruleName = txtRuleName.Text;
            // validateRule has rejected an empty combo text, and with a drop-down-list style that
            // means an item is selected here.
            int newStatusSys = (int)((cmbStatuses.SelectedItem as Item)?.Tag);
            // The list position is stored as the sequence. When adding, the selection was cleared
            // first, so a new rule is sent with -1.
            int sequence = lbxRules.SelectedIndex;
            // The flags are passed to the data layer as 0 or 1 integers.
            int anyLocation = 0;
            int anyStatus = 0;
            int autoUpdatesOnly = 0;

            // A tag of -1 on the first item is the "any" marker. editLocationsOrStatuses leaves
            // the placeholder as the only item when "any" is chosen. Reading Items[0] relies on
            // validateRule having required at least one entry in each list.
            if (lbxCurrentLocations.Items[0] is Item location && location.Tag.ToString() == "-1")
            {
                anyLocation = 1;
            }

            if (lbxCurrentStatuses.Items[0] is Item status && status.Tag.ToString() == "-1")
            {
                anyStatus = 1;
            }

            if (chkAutoUpdatesOnly.Checked)
            {
                autoUpdatesOnly = 1;
            }

            if (ruleSys == -1)
            {
                DataSet ds = DABoard.AdminInsertLocationStatusUpdateRules(ruleName, newStatusSys, sequence, anyLocation, anyStatus, organizationSys, autoUpdatesOnly);
                // The new rule's key is taken from the first row of the insert result.
                ruleSys = (int)ds.Tables[0].Rows[0]["LocationStatusUpdateRuleSys"];
                // The new rule is appended unselected. The add path deselected the list first, so
                // the following setEditing(false) finds no selection and clears the fields.
                lbxRules.Items.Add(new Item(txtRuleName.Text, ruleSys));
            }
            else
            {
                DABoard.AdminUpdateLocationStatusUpdateRules(ruleSys, ruleName, newStatusSys, sequence, anyLocation, anyStatus, autoUpdatesOnly);
            }

            // All info rows for the rule are deleted and rewritten from the list boxes, so an edit
            // fully replaces the previous entries.
            DABoard.AdminDeleteLocationStatusUpdateRuleInfo(ruleSys);
            // When "any" is set, the list holds only the -1 placeholder, which is expressed
            // through the flag and not stored as an info row.
            if (anyStatus != 1)
            {
                saveRuleInfoFromListBox(lbxCurrentStatuses, ruleSys, (int)RuleInfoTypes.CurrentStatus);
            }
            if (anyLocation != 1)
            {
                saveRuleInfoFromListBox(lbxCurrentLocations, ruleSys, (int)RuleInfoTypes.CurrentLocation);
            }

            // New locations have no "any" choice, so their rows are always written.
            saveRuleInfoFromListBox(lbxNewLocations, ruleSys, (int)RuleInfoTypes.NewLocation);
        }

        /// <summary>
        /// Writes one info row per list item. Convert.ToInt32 accepts both string tags from
        /// editLocationsOrStatuses and column values loaded by loadRuleInfo; for example, a tag of
        /// "12" becomes 12.
        /// </summary>
        private void saveRuleInfoFromListBox(ListBox listBox, int ruleSys, int infoType)
        {
            foreach (Item row in listBox.Items)
            {
                int infoSys = Convert.ToInt32(row.Tag);
                DABoard.AdminInsertLocationStatusUpdateRuleInfo(ruleSys, infoType, infoSys);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            moveRule(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            moveRule(1);
        }

        /// <summary>
        /// A direction of -1 moves the selected rule up one place and +1 moves it down; moves past
        /// either end are ignored.
        /// </summary>
        private void moveRule(int direction)
        {
            if (lbxRules.SelectedItem == null || lbxRules.SelectedIndex < 0)
            {
                return;
            }
            int newIndex = lbxRules.SelectedIndex + direction;
            if (newIndex < 0 || newIndex >= lbxRules.Items.Count)
            {
                return;
            }
            
            object itemToMove = lbxRules.SelectedItem;
            lbxRules.Items.Remove(itemToMove);
            lbxRules.Items.Insert(newIndex, itemToMove);
            // Reselecting raises SelectedIndexChanged, which reloads the moved rule's details and
            // recomputes Up and Down for its new position.
            lbxRules.SetSelected(newIndex, true);

            int movedRuleSys = Convert.ToInt32(((Item)lbxRules.SelectedItem).Tag);
            // After the move, the rule that was displaced sits one step back against the direction
            // of travel. For example, moving index 2 up gives newIndex 1, and the displaced rule
            // is now at index 2.
            int replacedRuleSys = Convert.ToInt32(((Item)lbxRules.Items[lbxRules.SelectedIndex - direction]).Tag);
            // Only the two stored sequences are swapped. This keeps the stored order in step with
            // the list, one adjacent move at a time.
            DABoard.AdminSwitchLocationStatusUpdateSequences(movedRuleSys, replacedRuleSys);
        }

        private void lbxRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs both on real selection changes and when called directly with null
            // arguments to refresh the button and field state.
            bool active = (lbxRules.SelectedItem != null && lbxRules.SelectedIndex >= 0);
            btnEdit.Enabled = btnDelete.Enabled = active;
            if (!active)
            {
                btnUp.Enabled = btnDown.Enabled = false;
                clearFields();
                return;
            }
            // For example, with three rules and index 2 selected, Up is enabled and Down is
            // disabled.
            btnUp.Enabled = lbxRules.SelectedIndex > 0;
            btnDown.Enabled = lbxRules.SelectedIndex < lbxRules.Items.Count - 1;
            // The details are reloaded from the database on every selection change. Any unsaved
            // field contents are replaced.
            loadRuleInfo();
        }

        /// <summary>
        /// isNew true means the button will start a new rule. False means it will save the rule
        /// being edited.
        /// </summary>
        public void switchSaveOrNew(bool isNew)
        {
            if (isNew)
            {
                btnAddOrSave.Image = ResourcesEx.DocAdd16;
                btnAddOrSave.Text = "New";
            }
            else
            {
                btnAddOrSave.Image = Resources.FloppyDisk16;
                btnAddOrSave.Text = "Save";
            }
        }

        /// <summary>
        /// Fills the status combo with items holding the name and key, plus the parallel lists. The
        /// combo is left with no selection.
        /// </summary>
        public void getStatuses()
        {
            // The names and keys are kept in two parallel lists, so entries at the same index
            // belong together. editLocationsOrStatuses relies on this.
            DataTable dtRuleStatuses = DABoard.AdminGetAvailableStatuses(organizationSys).Tables[0];
            if (dtRuleStatuses != null)
            {
                cmbStatuses.Items.Clear();
                foreach (DataRow row in dtRuleStatuses.Rows)
                {
                    cmbStatuses.Items.Add(new Item(row["Status"], row["StatusSys"]));
                    statusNames.Add(row["Status"].ToString());
                    statusSyses.Add(row["StatusSys"].ToString());
                }
                cmbStatuses.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Only the parallel lists are filled; locations are picked through the selection dialog
        /// rather than a combo.
        /// </summary>
        public void getLocations()
        {
            DataTable dtLocations = DABoard.AdminGetOrganizationLocations(organizationSys).Tables[0];
            if (dtLocations != null)
            {
                foreach (DataRow row in dtLocations.Rows)
                {
                    locationNames.Add(row["LocationName"].ToString());
                    locationSyses.Add(row["OrganizationLocationSys"].ToString());
                }
            }
        }

        /// <summary>
        /// This is the single switch between browsing and editing. The rule list and Edit button
        /// are available only while not editing, and Delete becomes Cancel while editing.
        /// </summary>
        public void setEditing(bool isEditingLocal)
        {
            isEditing = isEditingLocal;
            // The detail lists, their Edit buttons, the name, status and auto-updates fields are
            // enabled together only while editing.
            lbxCurrentLocations.Enabled = lbxCurrentStatuses.Enabled = lbxNewLocations.Enabled = isEditing;
            btnEditCurrentLocations.Enabled = btnEditCurrentStatuses.Enabled = btnEditNewLocations.Enabled = isEditing;
            txtRuleName.Enabled = cmbStatuses.Enabled = chkAutoUpdatesOnly.Enabled = isEditing;
            // Locking the rule list while editing keeps the selection, and so the key that
            // saveRule updates, fixed.
            lbxRules.Enabled = btnEdit.Enabled = !isEditing;

            switchSaveOrNew(!isEditing);
            if (isEditing)
            {
                // Reordering is blocked while editing because it would change the selection
                // mid-edit.
                btnUp.Enabled = btnDown.Enabled = false;
                btnDelete.Text = "Cancel";
                btnDelete.Enabled = true;
            }
            else
            {
                // Leaving edit mode reapplies the selection state, which reloads the selected
                // rule's saved details or clears the fields.
                lbxRules_SelectedIndexChanged(null, null);
                btnDelete.Text = "Delete";
                // Clearing isAdding on every exit makes the next button click start from browse
                // mode.
                isAdding = false;
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            setEditing(true);
        }

        /// <summary>
        /// While editing this button acts as Cancel; otherwise it deletes the selected rule after a
        /// Yes confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (isEditing)
            {
                // Cancel reloads the selected rule's saved details, discarding the edits.
                lbxRules_SelectedIndexChanged(null, null);
                setEditing(false);
            }
            else
            {
                DialogResult result = MessageBox.Show("Are you sure you want to permanently delete the rule '" + (lbxRules.SelectedItem as Item)?.Value + "'? This action cannot be undone!", "Confirm Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
                if (result == DialogResult.Yes)
                {
                    // The key is read before the item is removed, because the selection is gone
                    // afterwards.
                    int ruleSys = Convert.ToInt32(((Item)lbxRules.SelectedItem).Tag);
                    // The item is removed from the list before the database delete. The resulting
                    // selection change refreshes the buttons and fields.
                    lbxRules.Items.Remove(lbxRules.SelectedItem);
                    DABoard.AdminDeleteLocationStatusUpdateRules(ruleSys);
                }
            }
        }

        /// <summary>
        /// One button serves three modes: save a new rule, save edits to the selected rule, or
        /// start adding a rule.
        /// </summary>
        private void btnAddOrSave_Click(object sender, EventArgs e)
        {
            // Validation applies only when a save is about to happen; in browse mode a click
            // starts a new rule instead.
            if ((isAdding || isEditing) && !validateRule())
            {
                return;
            }

            if (isAdding)
            {
                saveRule(-1);
                setEditing(false);
            }
            else if (isEditing)
            {
                // Edit is enabled only while a rule is selected, so edit mode always has a
                // selected item to read the key from.
                int ruleSys = (int)((lbxRules.SelectedItem as Item)?.Tag);
                // After the save, the list item's shown name is updated in place rather than
                // reloading the rule list.
                saveRule(ruleSys);
                (lbxRules.SelectedItem as Item).Value = txtRuleName.Text;
                setEditing(false);
            }
            else
            {
                if ((lbxRules.SelectedIndex > -1))
                {
                    // Deselecting raises SelectedIndexChanged, which clears the fields before the
                    // new rule is set up.
                    lbxRules.SetSelected(lbxRules.SelectedIndex, false);
                }
                isAdding = true;
                setEditing(true);
                // The "any" placeholders are added after setEditing(true) so the new rule starts
                // as matching any current location and status. Added earlier, they could be
                // cleared by the selection refresh.
                lbxCurrentLocations.Items.Add(new Item(anyLocationText, -1));
                lbxCurrentStatuses.Items.Add(new Item(anyStatusText, -1));
                // clearFields does not reset the checkbox, so a new rule clears it here.
                chkAutoUpdatesOnly.Checked = false;
            }
        }

        /// <summary>
        /// Checks the name, then the status, then the three lists, and stops at the first failure
        /// with a message.
        /// </summary>
        private bool validateRule()
        {
            if (txtRuleName.Text == "")
            {
                AdvMessageBoxExt.Show("Rule name cannot be blank!");
                return false;
            }
            if (cmbStatuses.Text == "")
            {
                AdvMessageBoxExt.Show("You must select a status before saving!");
                return false;
            }
            // An "any" placeholder counts as an entry, so a new rule with its default placeholders
            // only needs New Locations filled in.
            if (lbxCurrentLocations.Items.Count == 0 || lbxCurrentStatuses.Items.Count == 0 || lbxNewLocations.Items.Count == 0)
            {
                AdvMessageBoxExt.Show("You must enter at least one Current Location, at least one Current Status, and at least one New Location!");
                return false;
            }
            return true;
        }

        private void btnEditNewLocations_Click(object sender, EventArgs e)
        {
            editLocationsOrStatuses(lbxNewLocations, locationNames, locationSyses, "Select Locations", "New Locations List");
        }

        private void btnEditCurrentLocations_Click(object sender, EventArgs e)
        {
            editLocationsOrStatuses(lbxCurrentLocations, locationNames, locationSyses, "Select Locations", "Current Locations List", "Any Location");
        }

        private void btnEditCurrentStatuses_Click(object sender, EventArgs e)
        {
            editLocationsOrStatuses(lbxCurrentStatuses, statusNames, statusSyses, "Select Statuses", "Current Statuses List", "Any Status");
        }

        /// <summary>
        /// anyCheckBoxTitle is left empty for new locations, so that list offers no "any" choice.
        /// </summary>
        private void editLocationsOrStatuses(ListBox listBox, List<string> checkboxValues, List<string> checkboxSyses, string formTitle, string groupTitle, string anyCheckBoxTitle = "")
        {
            // The dialog returns the checked display names; they are mapped back to keys through
            // the parallel lists below.
            List<string> checkboxesChecked = SelectMultipleItemsForm.ShowForm(organizationSys, checkboxValues, listBox.Items, formTitle, groupTitle, anyCheckBoxTitle);
            
            // A null result means the selection dialog was cancelled, and the list is left
            // unchanged.
            if (checkboxesChecked == null)
            {
                return;
            }

            // The list is replaced only after a non-null result.
            listBox.Items.Clear();
            // Choosing "any" replaces every specific entry with the single -1 placeholder.
            if (checkboxesChecked.Contains(anyLocationText))
            {
                listBox.Items.Add(new Item(anyLocationText, -1));
                return;
            }
            if (checkboxesChecked.Contains(anyStatusText))
            {
                listBox.Items.Add(new Item(anyStatusText, -1));
                return;
            }
            foreach (string checkbox in checkboxesChecked)
            {
                // A name is mapped to its key through the parallel lists. With duplicate names,
                // IndexOf always returns the first match.
                string sys = checkboxSyses.ElementAt(checkboxValues.IndexOf(checkbox));
                listBox.Items.Add(new Item(checkbox, sys));
            }
        }

        /// <summary>
        /// Empties the three detail lists, the rule name and the status selection;
        /// chkAutoUpdatesOnly keeps its state.
        /// </summary>
        private void clearFields()
        {
            lbxCurrentLocations.Items.Clear();
            lbxNewLocations.Items.Clear();
            lbxCurrentStatuses.Items.Clear();
            txtRuleName.Text = "";
            cmbStatuses.Text = "";
            cmbStatuses.SelectedIndex = -1;
        }

        /// <summary>
        /// Runs for every close path, including the Close button.
        /// </summary>
        private void RFCodeRules_FormClosing(object sender, FormClosingEventArgs e)
        {
            string confirmCloseMessage = "You have not saved changes to the current rule. Are you sure you would like to close without saving?";
            // Closing is confirmed only while adding or editing. Declining keeps the form open.
            if ((isAdding || isEditing) && MessageBox.Show(confirmCloseMessage, "Confirm Close", MessageBoxButtons.YesNo, MessageBoxIcon.Stop) != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            Dispose();
        }

        /// <summary>
        /// Double-clicking a rule starts editing it, the same as the Edit button.
        /// </summary>
        private void lbxRules_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lbxRules.SelectedIndex > -1)
            {
                btnEdit_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three detail list boxes use SelectionMode.None and Sorted, so their items cannot be
        /// selected and appear in text order. lbxRules is unsorted, so its positions match the
        /// stored sequence order.
        /// </summary>
        private void InitializeComponent()
        {
            lbxCurrentLocations = new ListBox();
            label1 = new Label();
            lbxNewLocations = new ListBox();
            label2 = new Label();
            label3 = new Label();
            cmbStatuses = new ComboBox();
            lbxRules = new ListBox();
            txtRuleName = new TextBox();
            label4 = new Label();
            label5 = new Label();
            lbxCurrentStatuses = new ListBox();
            btnDown = new Button();
            btnUp = new Button();
            btnClose = new Button();
            btnAddOrSave = new Button();
            btnDelete = new Button();
            btnEdit = new Button();
            btnEditNewLocations = new Button();
            btnEditCurrentLocations = new Button();
            btnEditCurrentStatuses = new Button();
            chkAutoUpdatesOnly = new CheckBox();
            SuspendLayout();
            // 
            // lbxCurrentLocations
            // 
            lbxCurrentLocations.FormattingEnabled = true;
            lbxCurrentLocations.Location = new Point(190, 356);
            lbxCurrentLocations.Margin = new Padding(2);
            lbxCurrentLocations.Name = "lbxCurrentLocations";
            lbxCurrentLocations.SelectionMode = SelectionMode.None;
            lbxCurrentLocations.Size = new Size(139, 147);
            lbxCurrentLocations.Sorted = true;
            lbxCurrentLocations.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(187, 339);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(87, 13);
            label1.TabIndex = 1;
            label1.Text = "Current Location";
            // 
            // lbxNewLocations
            // 
            lbxNewLocations.FormattingEnabled = true;
            lbxNewLocations.Location = new Point(360, 356);
            lbxNewLocations.Margin = new Padding(2);
            lbxNewLocations.Name = "lbxNewLocations";
            lbxNewLocations.SelectionMode = SelectionMode.None;
            lbxNewLocations.Size = new Size(139, 147);
            lbxNewLocations.Sorted = true;
            lbxNewLocations.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(358, 339);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new Size(71, 13);
            label2.TabIndex = 3;
            label2.Text = "New Location";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(358, 262);
            label3.Margin = new Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new Size(106, 13);
            label3.TabIndex = 4;
            label3.Text = "Status to Change To";
            // 
            // cmbStatuses
            // 
            cmbStatuses.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStatuses.FormattingEnabled = true;
            cmbStatuses.Location = new Point(356, 288);
            cmbStatuses.Margin = new Padding(2);
            cmbStatuses.Name = "cmbStatuses";
            cmbStatuses.Size = new Size(143, 21);
            cmbStatuses.TabIndex = 6;
            // 
            // lbxRules
            // 
            lbxRules.FormattingEnabled = true;
            lbxRules.Location = new Point(20, 28);
            lbxRules.Margin = new Padding(2);
            lbxRules.Name = "lbxRules";
            lbxRules.Size = new Size(479, 186);
            lbxRules.TabIndex = 11;
            lbxRules.SelectedIndexChanged += new EventHandler(lbxRules_SelectedIndexChanged);
            lbxRules.MouseDoubleClick += new MouseEventHandler(lbxRules_MouseDoubleClick);
            // 
            // txtRuleName
            // 
            txtRuleName.Location = new Point(20, 288);
            txtRuleName.Margin = new Padding(2);
            txtRuleName.Name = "txtRuleName";
            txtRuleName.Size = new Size(203, 20);
            txtRuleName.TabIndex = 12;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(17, 262);
            label4.Margin = new Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new Size(58, 13);
            label4.TabIndex = 13;
            label4.Text = "Rule Name";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(17, 339);
            label5.Margin = new Padding(2, 0, 2, 0);
            label5.Name = "label5";
            label5.Size = new Size(78, 13);
            label5.TabIndex = 17;
            label5.Text = "Current Status";
            // 
            // lbxCurrentStatuses
            // 
            lbxCurrentStatuses.FormattingEnabled = true;
            lbxCurrentStatuses.Location = new Point(20, 356);
            lbxCurrentStatuses.Margin = new Padding(2);
            lbxCurrentStatuses.Name = "lbxCurrentStatuses";
            lbxCurrentStatuses.SelectionMode = SelectionMode.None;
            lbxCurrentStatuses.Size = new Size(139, 147);
            lbxCurrentStatuses.Sorted = true;
            lbxCurrentStatuses.TabIndex = 16;
            // 
            // btnDown
            // 
            btnDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnDown.Location = new Point(504, 92);
            btnDown.Name = "btnDown";
            btnDown.Size = new Size(26, 24);
            btnDown.TabIndex = 22;
            btnDown.UseVisualStyleBackColor = true;
            btnDown.Click += new EventHandler(btnDown_Click);
            // 
            // btnUp
            // 
            btnUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUp.Image = Resources.UpArrow16;
            btnUp.Location = new Point(504, 66);
            btnUp.Name = "btnUp";
            btnUp.Size = new Size(26, 24);
            btnUp.TabIndex = 21;
            btnUp.UseVisualStyleBackColor = true;
            btnUp.Click += new EventHandler(btnUp_Click);
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Image = Resources.CloseAlt16;
            btnClose.ImageAlign = ContentAlignment.MiddleLeft;
            btnClose.Location = new Point(443, 564);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(80, 24);
            btnClose.TabIndex = 23;
            btnClose.Text = "  &Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // btnAddOrSave
            // 
            btnAddOrSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAddOrSave.Image = Resources.FloppyDisk16;
            btnAddOrSave.ImageAlign = ContentAlignment.MiddleLeft;
            btnAddOrSave.Location = new Point(245, 217);
            btnAddOrSave.Name = "btnAddOrSave";
            btnAddOrSave.Size = new Size(80, 24);
            btnAddOrSave.TabIndex = 25;
            btnAddOrSave.Text = "Save";
            btnAddOrSave.UseVisualStyleBackColor = true;
            btnAddOrSave.Click += new EventHandler(btnAddOrSave_Click);
            // 
            // btnDelete
            // 
            btnDelete.Anchor = AnchorStyles.Bottom;
            btnDelete.ImageAlign = ContentAlignment.MiddleLeft;
            btnDelete.Location = new Point(419, 217);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(80, 24);
            btnDelete.TabIndex = 27;
            btnDelete.Text = "&Delete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new EventHandler(btnDelete_Click);
            // 
            // btnEdit
            // 
            btnEdit.Anchor = AnchorStyles.Bottom;
            btnEdit.Image = Resources.Edit16;
            btnEdit.ImageAlign = ContentAlignment.MiddleLeft;
            btnEdit.Location = new Point(332, 217);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(80, 24);
            btnEdit.TabIndex = 28;
            btnEdit.Text = "&Edit";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += new EventHandler(btnEdit_Click);
            // 
            // btnEditNewLocations
            // 
            btnEditNewLocations.Anchor = AnchorStyles.Bottom;
            btnEditNewLocations.Image = Resources.Edit16;
            btnEditNewLocations.ImageAlign = ContentAlignment.MiddleLeft;
            btnEditNewLocations.Location = new Point(419, 508);
            btnEditNewLocations.Name = "btnEditNewLocations";
            btnEditNewLocations.Size = new Size(80, 24);
            btnEditNewLocations.TabIndex = 29;
            btnEditNewLocations.Text = "&Edit";
            btnEditNewLocations.UseVisualStyleBackColor = true;
            btnEditNewLocations.Click += new EventHandler(btnEditNewLocations_Click);
            // 
            // btnEditCurrentLocations
            // 
            btnEditCurrentLocations.Anchor = AnchorStyles.Bottom;
            btnEditCurrentLocations.Image = Resources.Edit16;
            btnEditCurrentLocations.ImageAlign = ContentAlignment.MiddleLeft;
            btnEditCurrentLocations.Location = new Point(249, 508);
            btnEditCurrentLocations.Name = "btnEditCurrentLocations";
            btnEditCurrentLocations.Size = new Size(80, 24);
            btnEditCurrentLocations.TabIndex = 30;
            btnEditCurrentLocations.Text = "&Edit";
            btnEditCurrentLocations.UseVisualStyleBackColor = true;
            btnEditCurrentLocations.Click += new EventHandler(btnEditCurrentLocations_Click);
            // 
            // btnEditCurrentStatuses
            // 
            btnEditCurrentStatuses.Anchor = AnchorStyles.Bottom;
            btnEditCurrentStatuses.Image = Resources.Edit16;
            btnEditCurrentStatuses.ImageAlign = ContentAlignment.MiddleLeft;
            btnEditCurrentStatuses.Location = new Point(79, 508);
            btnEditCurrentStatuses.Name = "btnEditCurrentStatuses";
            btnEditCurrentStatuses.Size = new Size(80, 24);
            btnEditCurrentStatuses.TabIndex = 31;
            btnEditCurrentStatuses.Text = "&Edit";
            btnEditCurrentStatuses.UseVisualStyleBackColor = true;
            btnEditCurrentStatuses.Click += new EventHandler(btnEditCurrentStatuses_Click);
            // 
            // chkAutoUpdatesOnly
            // 
            chkAutoUpdatesOnly.AutoSize = true;
            chkAutoUpdatesOnly.Location = new Point(20, 551);
            chkAutoUpdatesOnly.Name = "chkAutoUpdatesOnly";
            chkAutoUpdatesOnly.Size = new Size(248, 17);
            chkAutoUpdatesOnly.TabIndex = 32;
            chkAutoUpdatesOnly.Text = "Only apply rule for automatic location changes";
            chkAutoUpdatesOnly.UseVisualStyleBackColor = true;
            // 
            // LocationStatusUpdateRules
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(535, 599);
            Controls.Add(chkAutoUpdatesOnly);
            Controls.Add(btnEditCurrentStatuses);
            Controls.Add(btnEditCurrentLocations);
            Controls.Add(btnEditNewLocations);
            Controls.Add(btnEdit);
            Controls.Add(btnDelete);
            Controls.Add(btnAddOrSave);
            Controls.Add(btnClose);
            Controls.Add(btnDown);
            Controls.Add(btnUp);
            Controls.Add(label5);
            Controls.Add(lbxCurrentStatuses);
            Controls.Add(label4);
            Controls.Add(txtRuleName);
            Controls.Add(lbxRules);
            Controls.Add(cmbStatuses);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(lbxNewLocations);
            Controls.Add(label1);
            Controls.Add(lbxCurrentLocations);
            Margin = new Padding(2);
            MaximumSize = new Size(551, 638);
            MinimumSize = new Size(551, 638);
            Name = "LocationStatusUpdateRules";
            Text = "Location Status Updates";
            TopMost = true;
            FormClosing += new FormClosingEventHandler(RFCodeRules_FormClosing);
            Load += new EventHandler(RFCodeRules_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
