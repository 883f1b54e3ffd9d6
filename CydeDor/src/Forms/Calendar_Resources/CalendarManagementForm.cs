/*
 * A dialog that loads the user's calendar headers on a BackgroundWorker, lists them, and shows the
 * selected calendar's name, global flag and member contacts for viewing, adding, editing, saving
 * or deleting. Load reads the admin right and starts the worker. DoWork fetches the headers once
 * and then the members of the selected header. RunWorkerCompleted calls OnLoadingDataFinished,
 * which rebuilds or reselects list rows and ends in OnSelectCalendarHeader to fill the detail
 * controls. The shared fields formMode, selectedCalendarHeader and isChanged tie the handlers
 * together, and every FormMode change must be followed by HandleControls to bring the buttons into
 * line. Saves and deletes call EIOBoardData.DABoard directly and then redraw the list on the UI
 * thread without the worker.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HelperLibrary;
using CydeDor;
using System.Collections.Generic;
using CydeDor.UserControls;
using CydeDor.Properties;

namespace CydeDor.Forms.Calendar_Resources
{
    /// <summary>
    /// Dialog that lists calendar headers and edits one at a time. FormMode drives which controls
    /// are enabled: None is browsing, New and Edit lock the list until the edit is saved or
    /// cancelled.
    /// </summary>
    public class CalendarManagementForm : Form
    {
        /// <summary>
        /// Read only by OnLoadingDataFinished to decide whether list rows are rebuilt. The worker
        /// picks what to fetch from its own state: calendarHeaders being null, and the current
        /// selection.
        /// </summary>
        public enum LoaderMode
        {
            Header,
            Details,
            Both
        }

        /// <summary>
        /// Read directly by HandleControls and the key handler. Writes should go through FormMode
        /// so that the New/Edit transition check and the IsChanged reset apply.
        /// </summary>
        private CalendarManagementFormMode formMode;
        /// <summary>
        /// Null until the first worker run, which DoWork uses as its signal to fetch headers. After
        /// that it holds at least an empty list. Save appends newly created headers and Delete
        /// removes the deleted one, so later redraws need no reload.
        /// </summary>
        private ArrayList<CalendarHeaderItem> calendarHeaders;
        /// <summary>
        /// Null means either nothing is selected or a new calendar is being added. btnSave_Click
        /// treats null as "create" and a non-null value as "update this key".
        /// </summary>
        private CalendarHeaderItem selectedCalendarHeader;
        /// <summary>
        /// Set once in CalendarManagementForm_Load and used by HandleControls and btnEdit_Click to
        /// gate actions on global calendars.
        /// </summary>
        private bool isAdmin;
        /// <summary>
        /// Raised by the name, global and picker change handlers only in New or Edit mode. Read by
        /// the cancel path to decide whether to offer a save.
        /// </summary>
        private bool isChanged;
        /// <summary>
        /// Set to true after each successful save or delete and not reset anywhere in this form.
        /// </summary>
        private bool isGlobalChanged;
        private IContainer components;
        private Button btnAdd;
        private Button btnSave;
        private Button btnDeleteCancel;
        private CheckBox chkGlobalCalendar;
        private ListViewEx lvCalendars;
        private ColumnHeader chCalendarName;
        private ColumnHeader chGlobal;
        private Label label1;
        private Label lblCalendarName;
        private Label label3;
        private TextBox tbCalendarName;
        private MultipleUsersUC multipleUsersUC;
        private BackgroundWorker bWorker;
        private Button btnEdit;
        private Button btnHelp;
        /// <summary>
        /// Lets the code that opened the dialog learn, after it closes, whether any calendar was
        /// saved or deleted. Only the form itself can set it.
        /// </summary>
        public bool IsGlobalChanged
        {
            get { return isGlobalChanged; }
            protected set { isGlobalChanged = value; }
        }
        /// <summary>
        /// The setter only stores the value. No event is raised, so nothing reacts when the flag
        /// changes.
        /// </summary>
        protected bool IsChanged
        {
            get { return isChanged; }
            set
            {
                if (isChanged != value)
                {
                    isChanged = value;
                }
            }
        }
        /// <summary>
        /// Setting this does not update any control. Callers follow it with OnSelectCalendarHeader
        /// and HandleControls when the UI must reflect the new selection.
        /// </summary>
        public CalendarHeaderItem SelectedCalendarHeader
        {
            get
            {
                return selectedCalendarHeader;
            }
            set
            {
                if (this.selectedCalendarHeader != value)
                {
                    this.selectedCalendarHeader = value;
                }
            }
        }
        /// <summary>
        /// Copies the selected header into the name box, global check box and contact picker, or
        /// clears all three when nothing is selected. It reads Users as it stands, so a header
        /// whose details are not yet loaded shows no members.
        /// </summary>
        private void OnSelectCalendarHeader()
        {
            if (this.SelectedCalendarHeader != null)
            {
                this.tbCalendarName.Text = this.SelectedCalendarHeader.CalendarName;
                this.chkGlobalCalendar.Checked = this.SelectedCalendarHeader.IsGlobalCalendar;

                // The picker is keyed by UserSys, falling back to ContactSys for contacts with no
                // user account (UserSys of 0). BinaryAdd keeps the keys sorted for lookup.
                this.multipleUsersUC.SelectedUsers = new MapArrayList<int, UserInfo>();
                if (this.SelectedCalendarHeader.Users != null)
                {
                    foreach (UserInfo u in this.SelectedCalendarHeader.Users)
                    {
                        // A user and a contact that share the same numeric key land in the same
                        // map slot.
                        this.multipleUsersUC.SelectedUsers.BinaryAdd(new MapItem<int, UserInfo>(u.UserSys == 0 ? u.ContactSys : u.UserSys, u));
                    }

                    // The picker is refreshed only when Users is loaded. While details are still
                    // loading it shows an empty selection until the worker finishes.
                    this.multipleUsersUC.RefreshSelectedUsers();
                }
            }
            else
            {
                // Clearing the text and the check box raises their change handlers. In New mode,
                // with no selection, those handlers set IsChanged.
                this.tbCalendarName.Text = string.Empty;
                this.chkGlobalCalendar.Checked = false;
                this.multipleUsersUC.SelectedUsers = new MapArrayList<int, UserInfo>();
                // This reset comes after the clearing above so that the changes just made by the
                // handlers are discarded. Because of that, entering New mode starts with no
                // unsaved changes.
                this.IsChanged = false;
            }
        }
        /// <summary>
        /// The setter does not redraw controls, so every caller runs HandleControls after it.
        /// </summary>
        public CalendarManagementFormMode FormMode
        {
            get { return this.formMode; }
            set
            {
                if (this.formMode != value)
                {
                    // Switching directly between New and Edit is refused, so callers must return
                    // to None first. Moving to None also clears the unsaved-changes flag.
                    if ((this.formMode == CalendarManagementFormMode.Edit && value == CalendarManagementFormMode.New)
                        || (this.formMode == CalendarManagementFormMode.New && value == CalendarManagementFormMode.Edit))
                    {
                        throw new InvalidOperationException("Invalid Form Mode.");
                    }

                    if (value == CalendarManagementFormMode.None)
                    {
                        this.IsChanged = false;
                    }

                    this.formMode = value;
                }
            }
        }
        /// <summary>
        /// Hides the base property so that changing it also sets the form cursor and the title
        /// suffix.
        /// </summary>
        public new bool UseWaitCursor
        {
            get { return base.UseWaitCursor; }
            set
            {
                // Because of this guard, repeated sets to the same value leave the cursor and
                // title alone. As a result, the " [Loading]" suffix is added at most once.
                if (base.UseWaitCursor != value)
                {
                    base.UseWaitCursor = value;
                    
                    if (value)
                    {
                        this.Cursor = Cursors.WaitCursor;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                    }

                    this.OnWaitCursorChanged();
                }
            }
        }
        /// <summary>
        /// Appends " [Loading]" to the title while the wait cursor is on and strips it when the
        /// cursor goes off.
        /// </summary>
        protected virtual void OnWaitCursorChanged()
        {
            // The " [Loading]" suffix is found by its '[', so a title that already contains '['
            // would be trimmed at that point.
            int index = this.Text.IndexOf('[');
            if (index > -1 && !this.UseWaitCursor)
            {
                // For example, "Calendar Management [Loading]" is cut at the '[' to "Calendar
                // Management " and the Trim drops the trailing space.
                this.Text = this.Text.Remove(index).Trim();
            }
            else if (index < 0 && this.UseWaitCursor)
            {
                this.Text = this.Text + " [Loading]";
            }
        }

        /// <summary>
        /// Assigned just before each worker start and each direct OnLoadingDataFinished call, so
        /// that method always sees the mode that matches the data it is about to show.
        /// </summary>
        private LoaderMode loaderMode = LoaderMode.Both;
        /// <summary>
        /// Set when a selection needs details while the worker is busy. RunWorkerCompleted clears
        /// it and starts one more Details run if the header still has no Users.
        /// </summary>
        private bool detailsPending;

        /// <summary>
        /// The picker's selection event is subscribed here; InitializeComponent does not wire it.
        /// </summary>
        public CalendarManagementForm()
        {
            this.InitializeComponent();
            this.Icon = ResourcesEx.CalendarTable;
            this.btnAdd.Image = ResourcesEx.CalendarTableAdd16;
            btnDeleteCancel.Image = ResourcesEx.CalendarTableX16;
            this.multipleUsersUC.EventUserSelectionChanged += new EventHandler<EventArgs<UserInfo, bool>>(multipleUsersUC_EventUserSelectionChanged);
        }
        /// <summary>
        /// Derives every button's enabled state and the Delete/Cancel label from formMode, isAdmin
        /// and the current selection. Chained assignments such as a = b = true set every control in
        /// the chain to the same value.
        /// </summary>
        private void HandleControls()
        {
            switch (this.formMode)
            {
                case CalendarManagementFormMode.None:
                    // In None mode the list and Add are usable, while the name box, global flag,
                    // picker and Save are locked, so browsing cannot alter the shown calendar.
                    this.btnAdd.Enabled = this.lvCalendars.Enabled = true;
                    this.multipleUsersUC.AllowCheckBoxEdit = this.lblCalendarName.Enabled = this.tbCalendarName.Enabled = this.btnSave.Enabled = false;
                    this.chkGlobalCalendar.Enabled = false;
                    // Non-admins may edit or delete only non-global calendars; admins may act on
                    // any calendar.
                    if (this.SelectedCalendarHeader != null && (this.isAdmin || !this.SelectedCalendarHeader.IsGlobalCalendar))
                    {
                        this.btnDeleteCancel.Enabled = this.btnEdit.Enabled = true;
                    }
                    else
                    {
                        this.btnDeleteCancel.Enabled = this.btnEdit.Enabled = false;
                    }
                    this.btnDeleteCancel.Text = "  &Delete";
                    break;
                case CalendarManagementFormMode.New:
                    this.btnAdd.Enabled = this.lvCalendars.Enabled = false;
                    this.multipleUsersUC.AllowCheckBoxEdit = this.lblCalendarName.Enabled = this.tbCalendarName.Enabled = this.btnSave.Enabled = true;
                    // Only administrators can toggle the shared flag, in both New and Edit.
                    this.chkGlobalCalendar.Enabled = isAdmin;

                    this.btnDeleteCancel.Enabled = true;
                    this.btnEdit.Enabled = false;
                    // The same button acts as Cancel while editing and as Delete otherwise. Its
                    // handler switches on FormMode, so the label and the behaviour must stay in
                    // step.
                    this.btnDeleteCancel.Text = "  &Cancel";
                    break;
                // Apart from the padding in the Cancel label, Edit enables exactly the same
                // controls as New.
                case CalendarManagementFormMode.Edit:
                    this.btnAdd.Enabled = this.lvCalendars.Enabled = false;

                    this.multipleUsersUC.AllowCheckBoxEdit = this.lblCalendarName.Enabled = this.tbCalendarName.Enabled = this.btnSave.Enabled = true; 
                    this.chkGlobalCalendar.Enabled = isAdmin;

                    this.btnDeleteCancel.Enabled = true;
                    this.btnEdit.Enabled = false;
                    this.btnDeleteCancel.Text = "    &Cancel";
                    break;
            }
        }
        /// <summary>
        /// HandleControls runs before any data arrives, so Edit and Delete start disabled because
        /// nothing is selected yet.
        /// </summary>
        private void CalendarManagementForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Admin rights are read once per form load and are not refreshed while the dialog
                // stays open.
                this.isAdmin = EIOBoardData.DABoard.CheckSecurityObject(GlobalLibrary.SecurityObject.CalendarAdministration, null, null);
                this.HandleControls();

                // Starts the worker in Both mode only when it is idle. A worker that is already
                // running will redraw the list itself when it finishes.
                if (!this.bWorker.IsBusy)
                {
                    this.loaderMode = LoaderMode.Both;
                    this.UseWaitCursor = true;
                    this.bWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Marks the form changed when the global flag is toggled in New or Edit mode.
        /// </summary>
        private void chkGlobalCalendar_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FormMode != CalendarManagementFormMode.None)
                {
                    // A new calendar counts as changed on any toggle. An existing one counts as
                    // changed only when the box differs from its stored flag.
                    if (this.SelectedCalendarHeader == null || this.chkGlobalCalendar.Checked != this.SelectedCalendarHeader.IsGlobalCalendar)
                    {
                        this.IsChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Enters New mode. FormMode is set before the selection is cleared so that handlers raised
        /// by the clearing already see New.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                this.FormMode = CalendarManagementFormMode.New;
                // When a row was selected, clearing it raises SelectedIndexChanged. That nulls
                // SelectedCalendarHeader and empties the detail controls, so Save will create a
                // header rather than update one.
                this.lvCalendars.SelectedItems.Clear();
                this.HandleControls();
                this.tbCalendarName.Focus();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Also wired to the list's DoubleClick. It therefore repeats the permission test from
        /// HandleControls, since a double-click does not pass through the disabled Edit button.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.SelectedCalendarHeader != null && (this.isAdmin || !this.SelectedCalendarHeader.IsGlobalCalendar))
                {
                    this.FormMode = CalendarManagementFormMode.Edit;
                    this.HandleControls();
                    this.tbCalendarName.Focus();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Validates the name, checks it against every loaded header, inserts or updates the
        /// header, then writes the member contacts and redraws the list. In None mode the switch
        /// does nothing, so a stray Enter or click only redraws the buttons.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet ds;
                ArrayList<int> contactSys = new ArrayList<int>();
                string calendarName;
                switch (this.FormMode)
                {
                    case CalendarManagementFormMode.New:  // Add
                    case CalendarManagementFormMode.Edit:
                        // Leading and trailing blanks are dropped, so "  Team " is saved and
                        // compared as "Team". A name of only spaces is refused and the edit stays
                        // open.
                        calendarName = this.tbCalendarName.Text.Trim();
                        if (calendarName.Length == 0)
                        {
                            this.tbCalendarName.Focus();
                            AdvMessageBoxExt.Show("Invalid value.");
                            return;
                        }

                        foreach (CalendarHeaderItem chi in this.calendarHeaders)
                        {
                            // Names are compared case-insensitively, so "Team" and "team" clash. A
                            // match on the header being edited is allowed, so saving an unchanged
                            // name succeeds.
                            if (calendarName.ToLower().CompareTo(chi.CalendarName.ToLower()) == 0)
                            {
                                if (this.SelectedCalendarHeader == null || this.SelectedCalendarHeader.CalendarHeaderSys != chi.CalendarHeaderSys)
                                {
                                    AdvMessageBoxExt.Show("Sorry, that Calendar Name already exists for you or is a global calendar for your organization.");
                                    return;
                                }
                            }
                        }

                        // Passing null as the header key creates a new header; an existing key
                        // updates that header. The trailing 1 keeps the header, while the delete
                        // path passes 0 for the same call.
                        ds = EIOBoardData.DABoard.InsertUpdateCalendarHeaders(this.SelectedCalendarHeader == null ? default(int?) : this.SelectedCalendarHeader.CalendarHeaderSys, calendarName, this.chkGlobalCalendar.Checked, 1);

                        // A new header takes its key from the first row of the returned DataSet.
                        // If ds is null for a new header, control falls to the else branch with
                        // SelectedCalendarHeader still null.
                        if (this.SelectedCalendarHeader == null && ds != null)
                        {
                            // The new item is added to calendarHeaders so that the redraw below
                            // shows it without fetching headers again.
                            this.SelectedCalendarHeader = new CalendarHeaderItem(Convert.ToInt32(ds.Tables[0].Rows[0]["CalendarHeaderSys"]), calendarName, this.chkGlobalCalendar.Checked);
                            this.calendarHeaders.Add(this.SelectedCalendarHeader);
                        }
                        else
                        {
                            // This branch writes the old member list back before the list is
                            // rebuilt from the picker below, so the details call runs twice on an
                            // edit, once with the old contacts and once with the new.
                            this.SelectedCalendarHeader.CalendarName = calendarName;
                            this.SelectedCalendarHeader.IsGlobalCalendar = this.chkGlobalCalendar.Checked;
                            contactSys.Clear();
                            foreach (UserInfo user in this.SelectedCalendarHeader.Users)
                            {
                                contactSys.Add(user.ContactSys);
                            }
                            EIOBoardData.DABoard.InsertUpdateCalendarDetails(this.SelectedCalendarHeader.CalendarHeaderSys, contactSys);
                        }

                        // Members are rebuilt only from the picker's current selection, so
                        // contacts the user unticked drop out of the saved list.
                        this.SelectedCalendarHeader.Users = new ArrayList<UserInfo>();
                        foreach (MapItem<int, UserInfo> user in this.multipleUsersUC.SelectedUsers)
                        {
                            // Only the UserInfo is kept; the picker's key is dropped. The saved
                            // member list is built from each user's ContactSys, even for entries
                            // that were keyed by UserSys.
                            this.SelectedCalendarHeader.Users.Add(user.Value);
                        }
                        if (this.SelectedCalendarHeader != null)
                        {
                            contactSys.Clear();
                            foreach (UserInfo user in this.SelectedCalendarHeader.Users)
                            {
                                contactSys.Add(user.ContactSys);
                            }
                            EIOBoardData.DABoard.InsertUpdateCalendarDetails(this.SelectedCalendarHeader.CalendarHeaderSys, contactSys);
                        }
                        
                        // Rebuilds the list on the UI thread without the worker; the new or
                        // renamed header stays selected because selection is matched by
                        // CalendarHeaderSys.
                        this.loaderMode = LoaderMode.Both;
                        this.OnLoadingDataFinished();
                        // Set after every successful save, whether or not the calendar is global.
                        this.IsGlobalChanged = true;
                        // Returning to None also clears IsChanged. HandleControls below then
                        // unlocks the list and Add again.
                        this.FormMode = CalendarManagementFormMode.None;
                        break;
                }

                this.HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// One button serves two roles: in None mode it deletes the selected calendar, and in New
        /// or Edit it cancels the edit, offering to save first if anything changed.
        /// </summary>
        private void btnDeleteCancel_Click(object sender, EventArgs e)
        {
            try
            {
                switch (this.FormMode)
                {
                    case CalendarManagementFormMode.None:   // Delete
                        if (this.SelectedCalendarHeader != null)
                        {
                            if (DialogResult.No == MessageBox.Show(string.Format("Are you sure you want to delete {0}?", this.SelectedCalendarHeader.CalendarName), "Confirm deletion", MessageBoxButtons.YesNo))
                            {
                                return;
                            }
                            // The same header call with a final 0 removes the header. The stored
                            // name and global flag are passed as they are.
                            EIOBoardData.DABoard.InsertUpdateCalendarHeaders(this.SelectedCalendarHeader.CalendarHeaderSys, this.SelectedCalendarHeader.CalendarName, this.SelectedCalendarHeader.IsGlobalCalendar, 0);
                            // BinarySearch needs a sorted list, so the sort must come first; the
                            // header is removed only if the search finds it.
                            this.calendarHeaders.Sort();
                            int index = this.calendarHeaders.BinarySearch(this.SelectedCalendarHeader);
                            if (index >= 0)
                            {
                                this.calendarHeaders.RemoveAt(index);
                            }
                            // With the selection cleared, the redraw below falls back to selecting
                            // the first row. That selection raises SelectedIndexChanged, which may
                            // start a lazy detail load.
                            this.SelectedCalendarHeader = null;
                            this.loaderMode = LoaderMode.Both;
                            this.OnLoadingDataFinished();
                            this.IsGlobalChanged = true;
                        }
                        break;
                    case CalendarManagementFormMode.New:    // Cancel
                    case CalendarManagementFormMode.Edit:
                        // Choosing Yes saves. If the save fails validation, FormMode stays New or
                        // Edit and the edit stays open; choosing No discards and returns to None.
                        if (this.IsChanged && DialogResult.Yes == MessageBox.Show("Changes have been made. Would you like to save before continuing?", "Save Changes", MessageBoxButtons.YesNo))
                        {
                            this.btnSave_Click(sender, e);
                        }
                        else
                        {
                            // Discarding does not touch the stored header, because edits live only
                            // in the controls until saved.
                            this.FormMode = CalendarManagementFormMode.None;
                        }
                        break;
                }

                // After a delete or cancel, the first row is selected if nothing is, so the detail
                // pane always shows some calendar when the list is not empty.
                if (this.lvCalendars.SelectedIndices.Count == 0 && this.lvCalendars.Items.Count > 0)
                {
                    this.lvCalendars.Items[0].Selected = this.lvCalendars.Items[0].Focused = true;
                }
                // Reloads the controls from the stored header, so discarded edits vanish. For
                // example, renaming "Team" to "Team2" and choosing No shows "Team" again.
                this.OnSelectCalendarHeader();
                this.HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Runs off the UI thread. Headers load only once, while calendarHeaders is null. Details
        /// load for the current selection whenever Users must be filled.
        /// </summary>
        private void bWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Loading is skipped when not logged in, unless the session is only marked
            // ConnectionLost.
            if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
            {
                return;
            }
            DataSet ds;

            if (this.calendarHeaders == null)
            {
                ds = EIOBoardData.DABoard.GetCalendarHeaders();
                if (ds != null)
                {
                    this.calendarHeaders = CalendarHeaderItem.Create(ds);
                    if (this.calendarHeaders != null && this.calendarHeaders.Count > 0)
                    {
                        // Sets only the field through the property, which updates no control, so
                        // it is safe to do on the worker thread. The list row is selected later in
                        // OnLoadingDataFinished.
                        this.SelectedCalendarHeader = this.calendarHeaders[0];
                    }
                }
            }
            // An empty list is substituted when the load fails, so later code never has to
            // null-check calendarHeaders after the first run.
            if (this.calendarHeaders == null)
            {
                this.calendarHeaders = new ArrayList<CalendarHeaderItem>();
            }

            // Cancellation is checked between the header and detail queries, so a cancelled run
            // leaves headers loaded but details unset.
            if (this.bWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // A local copy ensures Users is stored on the header that was actually queried, even
            // if the selection changes while the query runs.
            CalendarHeaderItem header = this.SelectedCalendarHeader;
            if (header != null)
            {
                ds = EIOBoardData.DABoard.GetCalendarDetails(header.CalendarHeaderSys);
                ArrayList<UserInfo> users = new ArrayList<UserInfo>();
                if (ds != null)
                {
                    // When the query returns nothing, an empty list is still stored. A non-null
                    // Users marks the details as loaded, so they are not fetched again.
                    users.AddRange(UserInfo.UserInfoFactory(ds.Tables[0]));
                }
                header.Users = users;
            }

            if (this.bWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// Runs when a worker pass ends. It clears the wait cursor, then either reports the error
        /// or redraws, and finally replays any detail request that arrived while the worker was
        /// busy.
        /// </summary>
        private void bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The worker raises this on the creating thread only when that thread has a
                // message loop, so this marshals the call back to the UI just in case.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => bWorker_RunWorkerCompleted(sender, e)));
                    return;
                }
                // The form may already be disposed after closing, and touching its controls then
                // would throw.
                if (e.Cancelled || this.IsDisposed)
                {
                    return;
                }

                // The cursor is cleared before an error is shown, so the title loses its "
                // [Loading]" suffix even when loading failed.
                this.UseWaitCursor = false;

                if (e.Error != null)
                {
                    AdvMessageBoxExt.Show(e.Error);
                }
                else
                {
                    this.OnLoadingDataFinished();
                    if (this.detailsPending)
                    {
                        this.detailsPending = false;
                        // The request is replayed only if the header still lacks Users and the
                        // worker is idle. A selection that has since gained details, or been
                        // cleared, starts nothing.
                        if (this.SelectedCalendarHeader != null && this.SelectedCalendarHeader.Users == null && !this.bWorker.IsBusy)
                        {
                            this.loaderMode = LoaderMode.Details;
                            this.UseWaitCursor = true;
                            this.bWorker.RunWorkerAsync();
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
        /// In Details mode the list rows are kept and only the selection and detail pane refresh;
        /// Header and Both rebuild every row.
        /// </summary>
        private void OnLoadingDataFinished()
        {
            if (this.loaderMode != LoaderMode.Details)
            {
                // Layout is suspended while rows are cleared and re-added, so the list is not laid
                // out once per row.
                this.lvCalendars.SuspendLayout();
                this.lvCalendars.Items.Clear();
                if (this.calendarHeaders != null)
                {
                    foreach (CalendarHeaderItem chi in this.calendarHeaders)
                    {
                        ListViewItem lvi = new ListViewItem(new string[] { chi.CalendarName, chi.Global });
                        lvi.Tag = chi;
                        // Rows are matched by key rather than reference, so a header replaced by a
                        // reload is still found.
                        if (this.SelectedCalendarHeader != null && this.SelectedCalendarHeader.CalendarHeaderSys == chi.CalendarHeaderSys)
                        {
                            lvi.Selected = true;
                        }
                        this.lvCalendars.Items.Add(lvi);
                    }
                }
                this.lvCalendars.ResumeLayout();
            }
            // A second pass is needed because Details mode skips the rebuild above. Selecting a
            // row raises SelectedIndexChanged, which updates the selection and may queue a detail
            // load.
            if (this.SelectedCalendarHeader != null)
            {
                foreach (ListViewItem lvi in this.lvCalendars.Items)
                {
                    if (((CalendarHeaderItem)lvi.Tag).CalendarHeaderSys == this.SelectedCalendarHeader.CalendarHeaderSys)
                    {
                        if (lvi.Selected)
                        {
                            break;
                        }
                        lvi.Selected = true;
                        break;
                    }
                }
            }
            // With no matching row, the first row is chosen. For example, after a delete the list
            // lands on its top calendar instead of showing an empty pane.
            if (this.lvCalendars.SelectedItems.Count == 0 && this.lvCalendars.Items.Count > 0)
            {
                this.lvCalendars.Items[0].Selected = true;
            }
            this.OnSelectCalendarHeader();
        }

        /// <summary>
        /// Keeps SelectedCalendarHeader in step with the list. MultiSelect is off, so
        /// SelectedItems[0] is the only selected row.
        /// </summary>
        private void lvCalendars_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.lvCalendars.SelectedItems.Count == 0)
                {
                    this.SelectedCalendarHeader = null;
                }
                else
                {
                    this.SelectedCalendarHeader = (CalendarHeaderItem)this.lvCalendars.SelectedItems[0].Tag;
                }
                // Details are fetched lazily the first time a calendar is selected. If the worker
                // is already busy the request is retried once the worker finishes.
                if (this.SelectedCalendarHeader != null && this.SelectedCalendarHeader.Users == null)
                {
                    if (!this.bWorker.IsBusy)
                    {
                        this.loaderMode = LoaderMode.Details;
                        this.UseWaitCursor = true;
                        this.bWorker.RunWorkerAsync();
                    }
                    else
                    {
                        this.detailsPending = true;
                    }
                }
                this.OnSelectCalendarHeader();
                this.HandleControls();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control. Escape cancels an
        /// edit or closes the dialog, Enter saves, Delete and Insert act only when their buttons
        /// are enabled in None mode, and F1 opens help.
        /// </summary>
        private void CalendarManagementForm_KeyUp(object sender, KeyEventArgs e)
        {
            
            try
            {
                if (e.Handled)
                {
                    return;
                }

                if (e.KeyCode == Keys.Escape)
                {
                    if (this.FormMode != CalendarManagementFormMode.None)
                    {
                        this.btnDeleteCancel_Click(sender, EventArgs.Empty);
                    }
                    else
                    {
                        this.Close();
                    }
                }
                else if (e.KeyCode == Keys.Enter && this.formMode != CalendarManagementFormMode.None)
                {
                    this.btnSave_Click(sender, e);
                }
                else if (e.KeyCode == Keys.Delete && this.btnDeleteCancel.Enabled && this.formMode == CalendarManagementFormMode.None && this.SelectedCalendarHeader != null)
                {
                    this.btnDeleteCancel_Click(sender, e);
                }
                else if (e.KeyCode == Keys.Insert && this.btnAdd.Enabled && this.formMode == CalendarManagementFormMode.None) // Insert
                {
                    this.btnAdd_Click(sender, e);
                }
                else if (e.KeyCode == Keys.F1)
                {
                    this.btnHelp_Click(sender, e);
                }
                else
                {
                    return;
                }
                // Only keys that were acted on are marked handled; any other key returns early
                // above.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Runs the edit's cancel or save prompt before the dialog may close.
        /// </summary>
        private void CalendarManagementForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing during an edit runs the same cancel/save prompt. If the edit is still
                // open afterwards, closing is blocked unless the application or Windows is
                // shutting down.
                if (this.FormMode != CalendarManagementFormMode.None)
                {
                    this.btnDeleteCancel_Click(sender, EventArgs.Empty);
                }

                if (this.FormMode != CalendarManagementFormMode.None && e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.WindowsShutDown)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Disposing here also cancels no work; a worker still running finds IsDisposed set in
        /// RunWorkerCompleted and returns early.
        /// </summary>
        private void CalendarManagementForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The dialog disposes itself on close, so callers must not reuse the instance
                // after it closes.
                this.Dispose();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Marks the form changed when the name box differs from the stored name. The raw text is
        /// compared before trimming, so adding a trailing space to "Team" counts as a change even
        /// though it would save as "Team".
        /// </summary>
        private void tbCalendarName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FormMode != CalendarManagementFormMode.None)
                {
                    if (this.SelectedCalendarHeader == null || this.tbCalendarName.Text != this.SelectedCalendarHeader.CalendarName)
                    {
                        this.IsChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        /// <summary>
        /// Reacts to each tick or untick in the picker while editing. Without a stored member list
        /// to compare against, any change counts.
        /// </summary>
        private void multipleUsersUC_EventUserSelectionChanged(object sender, EventArgs<UserInfo, bool> e)
        {
            try
            {
                if (this.FormMode != CalendarManagementFormMode.None)
                {
                    if (this.SelectedCalendarHeader == null || this.SelectedCalendarHeader.Users == null)
                    {
                        this.IsChanged = true;
                    }
                    else
                    {
                        // e.Tag is true for a tick and false for an untick. Membership is compared
                        // by ContactSys, and a change counts only when the tick disagrees with
                        // stored membership.
                        int searchIndex = this.SelectedCalendarHeader.Users.Search(e.Data, new UserInfoCompareByContactSys());
                        if (e.Tag && searchIndex < 0  // Add
                            || !e.Tag && searchIndex >= 0)   // Remove
                        {
                            this.IsChanged = true;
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
        /// Opens the help topic for this dialog; F1 in the key handler routes here as well.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenHelp("Calendar.htm#CalendarManagement");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Releases designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. It wires the list's DoubleClick to btnEdit_Click and
        /// turns on KeyPreview so that CalendarManagementForm_KeyUp receives keys first. The list
        /// sorts ascending on its name column, so the row order need not match calendarHeaders.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDeleteCancel = new System.Windows.Forms.Button();
            this.chkGlobalCalendar = new System.Windows.Forms.CheckBox();
            this.lvCalendars = new HelperLibrary.ListViewEx();
            this.chCalendarName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.chGlobal = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label1 = new System.Windows.Forms.Label();
            this.lblCalendarName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCalendarName = new System.Windows.Forms.TextBox();
            this.bWorker = new System.ComponentModel.BackgroundWorker();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.multipleUsersUC = new CydeDor.UserControls.MultipleUsersUC();
            this.SuspendLayout();
            //
            // btnAdd
            //
            this.btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAdd.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new System.Drawing.Point(93, 465);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 24);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // btnSave
            //
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSave.Image = Properties.Resources.FloppyDisk16;
            this.btnSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(255, 465);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 24);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            // btnDeleteCancel
            //
            this.btnDeleteCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDeleteCancel.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnDeleteCancel.Location = new System.Drawing.Point(336, 465);
            this.btnDeleteCancel.Name = "btnDeleteCancel";
            this.btnDeleteCancel.Size = new System.Drawing.Size(75, 24);
            this.btnDeleteCancel.TabIndex = 9;
            this.btnDeleteCancel.Text = "  &Delete";
            this.btnDeleteCancel.UseVisualStyleBackColor = true;
            this.btnDeleteCancel.Click += new System.EventHandler(this.btnDeleteCancel_Click);
            //
            // chkGlobalCalendar
            //
            this.chkGlobalCalendar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkGlobalCalendar.AutoSize = true;
            this.chkGlobalCalendar.Location = new System.Drawing.Point(13, 442);
            this.chkGlobalCalendar.Name = "chkGlobalCalendar";
            this.chkGlobalCalendar.Size = new System.Drawing.Size(101, 17);
            this.chkGlobalCalendar.TabIndex = 4;
            this.chkGlobalCalendar.Text = "&Global Calendar";
            this.chkGlobalCalendar.UseVisualStyleBackColor = true;
            this.chkGlobalCalendar.CheckedChanged += new System.EventHandler(this.chkGlobalCalendar_CheckedChanged);
            //
            // lvCalendars
            //
            this.lvCalendars.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lvCalendars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCalendarName,
            this.chGlobal});
            this.lvCalendars.FullRowSelect = true;
            this.lvCalendars.HideSelection = false;
            this.lvCalendars.Location = new System.Drawing.Point(13, 26);
            this.lvCalendars.MultiSelect = false;
            this.lvCalendars.Name = "lvCalendars";
            this.lvCalendars.OwnerDraw = true;
            this.lvCalendars.Size = new System.Drawing.Size(396, 371);
            this.lvCalendars.SortColumn = 0;
            this.lvCalendars.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvCalendars.TabIndex = 1;
            this.lvCalendars.UseCompatibleStateImageBehavior = false;
            this.lvCalendars.UseStylishHeader = true;
            this.lvCalendars.View = System.Windows.Forms.View.Details;
            this.lvCalendars.SelectedIndexChanged += new System.EventHandler(this.lvCalendars_SelectedIndexChanged);
            this.lvCalendars.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            //
            // chCalendarName
            //
            this.chCalendarName.Text = "Calendar Name";
            this.chCalendarName.Width = 241;
            //
            // chGlobal
            //
            this.chGlobal.Text = "Global";
            this.chGlobal.Width = 70;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Available Calendars";
            //
            // lblCalendarName
            //
            this.lblCalendarName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblCalendarName.AutoSize = true;
            this.lblCalendarName.Location = new System.Drawing.Point(10, 400);
            this.lblCalendarName.Name = "lblCalendarName";
            this.lblCalendarName.Size = new System.Drawing.Size(80, 13);
            this.lblCalendarName.TabIndex = 2;
            this.lblCalendarName.Text = "Calendar Name";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(412, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Available Contacts";
            //
            // tbCalendarName
            //
            this.tbCalendarName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.tbCalendarName.Location = new System.Drawing.Point(12, 416);
            this.tbCalendarName.Name = "tbCalendarName";
            this.tbCalendarName.Size = new System.Drawing.Size(397, 20);
            this.tbCalendarName.TabIndex = 3;
            this.tbCalendarName.TextChanged += new System.EventHandler(this.tbCalendarName_TextChanged);
            //
            // bWorker
            //
            this.bWorker.WorkerSupportsCancellation = true;
            this.bWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWorker_DoWork);
            this.bWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWorker_RunWorkerCompleted);
            //
            // btnEdit
            //
            this.btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnEdit.Image = Properties.Resources.CalendarTable16;
            this.btnEdit.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnEdit.Location = new System.Drawing.Point(174, 465);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 24);
            this.btnEdit.TabIndex = 7;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            // btnHelp
            //
            this.btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnHelp.Image = Properties.Resources.Help16;
            this.btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(12, 465);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 24);
            this.btnHelp.TabIndex = 5;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            //
            // multipleUsersUC
            //
            this.multipleUsersUC.AllowCheckBoxEdit = true;
            this.multipleUsersUC.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
                        | AnchorStyles.Left
                        | AnchorStyles.Right;
            this.multipleUsersUC.Location = new System.Drawing.Point(415, 26);
            this.multipleUsersUC.MinimumSize = new System.Drawing.Size(400, 450);
            this.multipleUsersUC.Mode = CydeDor.UserControls.MultipleUsersFormMode.None;
            this.multipleUsersUC.Name = "multipleUsersUC";
            this.multipleUsersUC.ShowMyself = true;
            this.multipleUsersUC.Size = new System.Drawing.Size(400, 462);
            this.multipleUsersUC.TabIndex = 11;
            //
            // CalendarManagementForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(823, 496);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.tbCalendarName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblCalendarName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvCalendars);
            this.Controls.Add(this.chkGlobalCalendar);
            this.Controls.Add(this.btnDeleteCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.multipleUsersUC);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(839, 532);
            this.Name = "CalendarManagementForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calendar Management";
            this.Load += new System.EventHandler(this.CalendarManagementForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CalendarManagementForm_FormClosed);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CalendarManagementForm_KeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalendarManagementForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
