/*
 * Turns a chosen status, start, return time and comment into immediate status changes or stored
 * future statuses for one or more contacts. The caller fills Users, StatusType, StatusFormMode and
 * optionally calls SetNewValues before showing the form. Load fills the status lists and adds
 * quick-return buttons from the settings. It then shows either the given values or defaults, and
 * HandleControls keeps the controls' enabled state in step with the selected status and the Starts
 * box. OK checks comment, return time and start/return order, then calls SetStatus or
 * SaveFutureStatus for each contact. A "Then" status picked with an immediate change becomes a
 * future status starting at the return time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// Chooses a status, the time of return and a comment for one user or several (Users; none
    /// means the current user). Opened by a click on the board, My Status, the several-users
    /// window, the default status after logon, logout, return from idle, unlock or resume
    /// (StatusType), and by the calendar and the future statuses list for a status that starts
    /// later (StatusFormMode.FutureStatus). A status that starts now is set at once for each user;
    /// one that starts later is stored as a future status.
    /// </summary>
    public class StatusForm : Form
    {
        #region Fields

        /// <summary>
        /// Read-only so that callers add to this same list through Users before the form loads.
        /// </summary>
        private readonly List<UserInfo> users = new List<UserInfo>();
        private StatusFormMode statusFormMode = StatusFormMode.NormalAndFutureStatus;
        private bool enableCalendar = true;
        /// <summary>
        /// Set by SetNewValues; Load then shows the new* values instead of the defaults.
        /// </summary>
        private bool valuesSet;
        /// <summary>
        /// The new* values wait here until the controls are filled, and ShowNewValues applies them.
        /// </summary>
        private int? newStatusSys;
        private string newComment;
        private DateTime? newStartDate;
        private DateTime? newReturnDate;
        private int? newReturnStatusSys;
        /// <summary>
        /// The location, account, phone state and call are not shown on the form; they pass
        /// straight to SetStatus and SaveFutureStatus.
        /// </summary>
        private int? locationSys;
        private int? accountSys;
        private bool? phoneStatus;
        private int? callHistorySys;

        /// <summary>
        /// Created lazily when Load starts the time-out timer, so that Dispose frees the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblUsers;
        private ListBox lbStatuses;
        private CheckBox chkStartLater;
        private DateTimePicker dtpStartDate;
        private DateTimePicker dtpStartTime;
        private CheckBox chkReturning;
        private DateTimePicker dtpReturnDate;
        private DateTimePicker dtpReturnTime;
        private FlowLayoutPanel flpQuickReturn;
        private Label lblReturnStatus;
        private ComboBox cbReturnStatus;
        private Label lblComment;
        private TextBox tbComment;
        private CheckBox chkAddToCalendar;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        #region Constructor

        public StatusForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.Status;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The users whose status is set; empty for the current user.
        /// </summary>
        public List<UserInfo> Users
        {
            get { return users; }
        }

        /// <summary>
        /// The event that opened the form; its default status (settings) is chosen at first.
        /// </summary>
        public SelectedStatusType StatusType { get; set; }

        /// <summary>
        /// FutureStatus always stores a future status; otherwise a status starting now is set.
        /// </summary>
        public StatusFormMode StatusFormMode
        {
            get { return statusFormMode; }
            set { statusFormMode = value; }
        }

        /// <summary>
        /// Offers to put a future status in the desktop calendar as well (off when the calendar
        /// itself opens the form).
        /// </summary>
        public bool EnableCalendar
        {
            get { return enableCalendar; }
            set { enableCalendar = value; }
        }

        /// <summary>
        /// The future status edited (0 or less for a new one).
        /// </summary>
        public int FutureStatusSys { get; set; }

        /// <summary>
        /// The desktop calendar entry the future status is linked to.
        /// </summary>
        public string SyncEntryID { get; set; }

        /// <summary>
        /// The future status belongs to the company calendar.
        /// </summary>
        public bool CompanyCalendar { get; set; }

        /// <summary>
        /// The future status edited, when the caller has it.
        /// </summary>
        public FutureStatusItem CurrentFutureStatus { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// The form's first values: the status, its comment, when it starts (null: now), when the
        /// user returns and to which status, the location and customer account, and the phone
        /// state and call that led to it.
        /// </summary>
        public void SetNewValues(int statusSys, string comment, DateTime? startDate, DateTime? returnDate, int? returnStatusSys, int? locationSys = null, int? accountSys = null, bool? phoneStatus = null, int? callHistorySys = null)
        {
            this.valuesSet = true;
            this.newStatusSys = statusSys;
            this.newComment = comment;
            this.newStartDate = startDate;
            // A future status without a return comes as DateTime.MinValue (FutureStatusItem.DateReturning is a DateTime).
            this.newReturnDate = returnDate == DateTime.MinValue ? null : returnDate;
            this.newReturnStatusSys = returnStatusSys;
            this.locationSys = locationSys;
            this.accountSys = accountSys;
            this.phoneStatus = phoneStatus;
            this.callHistorySys = callHistorySys;
            // Before the handle exists, Load has not filled the lists yet and will apply the
            // values itself. Afterwards they are applied at once.
            if (IsHandleCreated)
            {
                ShowNewValues();
            }
        }

        /// <summary>
        /// The date a quick return button gives, counted from <paramref name="from"/>: amount
        /// minutes, hours or days (type as ButtonFormatTypes). Days end at the time of day of
        /// <paramref name="time"/>; with skipWeekends Saturdays and Sundays are not counted and no
        /// result falls on them. Null for an unknown type.
        /// </summary>
        public static DateTime? GetShiftedDate(DateTime from, int amount, int type, DateTime time, bool skipWeekends)
        {
            DateTime result;
            switch ((ButtonFormatTypes)type)
            {
                case ButtonFormatTypes.Minute:
                    result = from.AddMinutes(amount);
                    break;
                case ButtonFormatTypes.Hour:
                    result = from.AddHours(amount);
                    break;
                case ButtonFormatTypes.Day:
                    // Day counting starts at midnight of from, so the time of day comes only from
                    // time.
                    result = from.Date;
                    // Example: from a Friday with amount 1 and skipWeekends, Saturday and Sunday
                    // are passed over and the Monday counts, giving Monday at time's hour. Without
                    // skipWeekends the result is the Saturday. An amount of 0 or less leaves the
                    // loop unrun, giving today at time.
                    for (int days = 0; days < amount;)
                    {
                        result = result.AddDays(1);
                        if (!skipWeekends || !IsWeekend(result))
                        {
                            days++;
                        }
                    }
                    result = result.Add(time.TimeOfDay);
                    break;
                default:
                    return null;
            }
            // Minute and hour results that land on a weekend move day by day and keep their time.
            // Example: Friday 23:00 plus 2 hours gives Saturday 01:00, which becomes Monday 01:00.
            while (skipWeekends && IsWeekend(result))
            {
                result = result.AddDays(1);
            }
            return result;
        }

        #endregion

        #region Private Methods

        private static bool IsWeekend(DateTime date)
        {
            return date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
        }

        /// <summary>
        /// True when the mode forces a future status or the user ticked Starts.
        /// </summary>
        private bool IsFuture
        {
            get { return statusFormMode == StatusFormMode.FutureStatus || chkStartLater.Checked; }
        }

        private BDStatus SelectedStatus
        {
            get { return lbStatuses.SelectedItem as BDStatus; }
        }

        private void StatusForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Without a board connection the lists stay empty.
                if (DesignMode || EIOBoardData.DABoard == null)
                {
                    return;
                }
                // Both controls hold the same BDStatus objects. The combo's "(none)" entry is a
                // string, so it reads as no return status wherever the code casts with as
                // BDStatus.
                List<BDStatus> statuses = DAStatus.FilterList();
                if (statuses != null)
                {
                    foreach (BDStatus status in statuses)
                    {
                        lbStatuses.Items.Add(status);
                        cbReturnStatus.Items.Add(status);
                    }
                }
                cbReturnStatus.Items.Insert(0, "(none)");
                // A future status may return to the status before it (return status 0), as calendar sync offers.
                if (statusFormMode == StatusFormMode.FutureStatus)
                {
                    cbReturnStatus.Items.Insert(1, new BDStatus { Status = Global.PreviousStatusStr });
                }
                // The combo starts on "(none)", so no return status is set unless chosen.
                cbReturnStatus.SelectedIndex = 0;
                bool autoReturn = DACompanySettings.Settings.AllowAutoFutureStatusUpdate;
                // When automatic future updates are off, the combo is hidden and btnOK_Click
                // ignores it, because it checks Visible.
                lblReturnStatus.Visible = cbReturnStatus.Visible = autoReturn;

                // Up to four quick buttons. AddQuickButton drops any with an amount of 0 or less
                // or an unknown type.
                AddQuickButton(EIOBoardData.DASettings.Button1Amount, EIOBoardData.DASettings.Button1Type, EIOBoardData.DASettings.Button1Time, EIOBoardData.DASettings.Button1SkipWeekends);
                AddQuickButton(EIOBoardData.DASettings.Button2Amount, EIOBoardData.DASettings.Button2Type, EIOBoardData.DASettings.Button2Time, EIOBoardData.DASettings.Button2SkipWeekends);
                AddQuickButton(EIOBoardData.DASettings.Button3Amount, EIOBoardData.DASettings.Button3Type, EIOBoardData.DASettings.Button3Time, EIOBoardData.DASettings.Button3SkipWeekends);
                AddQuickButton(EIOBoardData.DASettings.Button4Amount, EIOBoardData.DASettings.Button4Type, EIOBoardData.DASettings.Button4Time, EIOBoardData.DASettings.Button4SkipWeekends);

                List<string> names = new List<string>();
                foreach (UserInfo user in users)
                {
                    names.Add(user.GetFullName());
                }
                lblUsers.Text = users.Count == 0 ? "My status" : "Status of " + string.Join(", ", names.ToArray());

                switch (StatusType)
                {
                    case SelectedStatusType.Login:
                        Text = "Update Status - Log on";
                        break;
                    case SelectedStatusType.Logout:
                        Text = "Update Status - Log off";
                        break;
                    case SelectedStatusType.ReturnFromIdle:
                        Text = "Update Status - Welcome back";
                        break;
                    case SelectedStatusType.Unlock:
                        Text = "Update Status - Unlock";
                        break;
                    case SelectedStatusType.Resume:
                        Text = "Update Status - Resume";
                        break;
                    default:
                        Text = statusFormMode == StatusFormMode.FutureStatus ? "Future Status" : "Update Status";
                        break;
                }

                // In FutureStatus mode Starts is forced on and locked; otherwise the user decides.
                chkStartLater.Checked = statusFormMode == StatusFormMode.FutureStatus;
                chkStartLater.Enabled = statusFormMode != StatusFormMode.FutureStatus;
                chkAddToCalendar.Checked = EIOBoardData.DASettings.AddFutureStatusToCalendarSync;
                // The pickers start at now, and ShowNewValues or ShowDefaultValues may overwrite
                // them.
                dtpStartDate.Value = dtpStartTime.Value = DateTime.Now;
                dtpReturnDate.Value = dtpReturnTime.Value = DateTime.Now;

                if (valuesSet)
                {
                    ShowNewValues();
                }
                else
                {
                    ShowDefaultValues();
                }
                // Runs after the values are set, so enabled states follow the selected status and
                // the Starts box.
                HandleControls();

                // A prompt for an automatic change (an event's status type, or a call's phone
                // state) closes by itself after the time-out: as OK when the new status is to be
                // accepted, else as Cancel.
                IDASettings settings = EIOBoardData.DASettings;
                // Only automatic prompts get the timer: those opened by an event type or carrying
                // a phone state.
                if ((StatusType != SelectedStatusType.None || phoneStatus.HasValue) && settings.EnableTimeoutToAcceptNewStatusChange && settings.TimeoutToAcceptNewStatusChange > 0)
                {
                    // Adding the timer to components lets Dispose free it; the container is made
                    // here if none exists yet.
                    Timer timer = new Timer(components = components ?? new System.ComponentModel.Container());
                    // The setting is in seconds, so a value of 30 gives 30000 ms.
                    timer.Interval = settings.TimeoutToAcceptNewStatusChange * 1000;
                    timer.Tick += delegate
                    {
                        // Stopping first makes the tick act once, even when btnOK_Click shows a
                        // message box and keeps pumping messages.
                        timer.Stop();
                        if (settings.AcceptNewStatusChange)
                        {
                            // If btnOK_Click's checks fail (for example, a required comment is
                            // missing), the form stays open with the timer stopped.
                            btnOK_Click(this, EventArgs.Empty);
                        }
                        else
                        {
                            Close();
                        }
                    };
                    // Stops the timer when the user closes the form first, so no tick acts on a
                    // closed form.
                    FormClosed += delegate { timer.Stop(); };
                    timer.Start();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void AddQuickButton(int amount, int type, DateTime time, bool skipWeekends)
        {
            // Probing with now only rejects unknown types; the real date is worked out at click
            // time.
            if (amount <= 0 || GetShiftedDate(DateTime.Now, amount, type, time, skipWeekends) == null)
            {
                return;
            }
            Button button = new Button();
            button.AutoSize = true;
            // Example: amount 2 with type Hour gives "+2 hours"; amount 1 with Day gives "+1 day".
            button.Text = string.Format("+{0} {1}", amount, ((ButtonFormatTypes)type).ToString().ToLower() + (amount > 1 ? "s" : ""));
            button.Click += delegate
            {
                // A future status counts from its start, an immediate one from the moment of the
                // click.
                DateTime from = IsFuture ? dtpStartDate.Value.Date.Add(dtpStartTime.Value.TimeOfDay) : DateTime.Now;
                DateTime? returning = GetShiftedDate(from, amount, type, time, skipWeekends);
                if (returning.HasValue)
                {
                    // Quick buttons round their result like default return times do.
                    SetReturnDate(RoundReturnTime(returning));
                }
            };
            flpQuickReturn.Controls.Add(button);
        }

        /// <summary>
        /// Without given values the status is the default one of the event that opened the form,
        /// else that of the single user shown.
        /// </summary>
        private void ShowDefaultValues()
        {
            // -1 marks an opening that has no event default.
            int defaultStatus = -1;
            IDASettings settings = EIOBoardData.DASettings;
            switch (StatusType)
            {
                case SelectedStatusType.Login:
                    defaultStatus = settings.DefLoginStatus;
                    break;
                case SelectedStatusType.Logout:
                    defaultStatus = settings.DefLogoutStatus;
                    break;
                case SelectedStatusType.ReturnFromIdle:
                    defaultStatus = settings.DefReturnFromIdleStatus;
                    break;
                case SelectedStatusType.Unlock:
                    defaultStatus = settings.DefUnlockStatus;
                    break;
                case SelectedStatusType.Resume:
                    defaultStatus = settings.DefResumeStatus;
                    break;
            }
            // If the event's default status is not in the list, the user's current status is used
            // instead.
            if (defaultStatus != -1 && SelectStatus(defaultStatus))
            {
                return;
            }

            // One user means that user, no users means the current user found by contact, and
            // several users leave the form unset.
            UserInfo user = users.Count == 1 ? users[0] : (users.Count == 0 ? DAUser.CurrentObject.FindByContactSys(EIOBoardData.DABoard.CurrentUser.ContactSys) : null);
            if (user == null)
            {
                return;
            }
            SelectStatus(user.StatusSys);
            if (!settings.SetCommentBlank)
            {
                tbComment.Text = Convert.ToString(user.GetComment());
            }
            // A user with no return date unchecks Returning.
            SetReturnDate(user.DateReturning);
        }

        private void ShowNewValues()
        {
            if (newStatusSys.HasValue)
            {
                SelectStatus(newStatusSys.Value);
            }
            tbComment.Text = newComment ?? string.Empty;
            // A start in the past is shown only in FutureStatus mode; otherwise the status is set
            // as starting now.
            if (newStartDate.HasValue && (newStartDate.Value > DateTime.Now || statusFormMode == StatusFormMode.FutureStatus))
            {
                chkStartLater.Checked = true;
                dtpStartDate.Value = dtpStartTime.Value = newStartDate.Value;
            }
            SetReturnDate(newReturnDate);
            if (newReturnStatusSys.HasValue)
            {
                foreach (object item in cbReturnStatus.Items)
                {
                    BDStatus status = item as BDStatus;
                    // 0 (the sync screen's) and -1 (Settings' sync statuses') both mean the previous status.
                    if (status != null && status.StatusSys == Math.Max(newReturnStatusSys.Value, 0))
                    {
                        cbReturnStatus.SelectedItem = item;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false and keeps the previous selection when the status is not listed. The cast
        /// holds because lbStatuses only ever holds BDStatus items.
        /// </summary>
        private bool SelectStatus(int statusSys)
        {
            foreach (object item in lbStatuses.Items)
            {
                if (((BDStatus)item).StatusSys == statusSys)
                {
                    lbStatuses.SelectedItem = item;
                    return true;
                }
            }
            return false;
        }

        private void SetReturnDate(DateTime? date)
        {
            // A null date only unchecks the box and leaves the pickers' old values in place.
            chkReturning.Checked = date.HasValue;
            if (date.HasValue)
            {
                // Both pickers take the full value; ReturnDate later takes the date from one and
                // the time of day from the other.
                dtpReturnDate.Value = date.Value;
                dtpReturnTime.Value = date.Value;
            }
        }

        /// <summary>
        /// A return time the form sets, rounded up to the next half hour when the settings ask
        /// for it (10:07 gives 10:30; 10:30 stays).
        /// </summary>
        private static DateTime? RoundReturnTime(DateTime? date)
        {
            if (!date.HasValue || !EIOBoardData.DASettings.RoundReturnTimeToNextHalfHour)
            {
                return date;
            }
            long halfHour = TimeSpan.FromMinutes(30).Ticks;
            // Adding one tick less than half an hour and then dividing rounds up to a multiple of
            // 30 minutes. Example: 10:07 gives 10:30, while exactly 10:30:00 stays. Kind is kept.
            return new DateTime((date.Value.Ticks + halfHour - 1) / halfHour * halfHour, date.Value.Kind);
        }

        private DateTime? ReturnDate
        {
            // Combines the date picker's day with the time picker's time of day; null when
            // Returning is unchecked.
            get { return chkReturning.Checked ? dtpReturnDate.Value.Date.Add(dtpReturnTime.Value.TimeOfDay) : (DateTime?)null; }
        }

        private DateTime StartDate
        {
            get { return dtpStartDate.Value.Date.Add(dtpStartTime.Value.TimeOfDay); }
        }

        private void HandleControls()
        {
            BDStatus status = SelectedStatus;
            // The In status comes from the board, so without a board nothing counts as In.
            bool isIn = status != null && EIOBoardData.DABoard != null && status.StatusSys == EIOBoardData.DABoard.InStatusSys;
            dtpStartDate.Enabled = dtpStartTime.Enabled = IsFuture;
            // "In" never keeps a return time.
            chkReturning.Enabled = !isIn;
            if (isIn)
            {
                // Unchecking raises CheckedChanged, which calls HandleControls once more; that
                // second pass changes nothing further.
                chkReturning.Checked = false;
            }
            // Quick buttons and return pickers work only while Returning is checked.
            dtpReturnDate.Enabled = dtpReturnTime.Enabled = flpQuickReturn.Enabled = chkReturning.Checked;
            chkAddToCalendar.Visible = enableCalendar && IsFuture;
            // OK needs a selected status.
            btnOK.Enabled = status != null;
        }

        /// <summary>
        /// Shared by the list and the combo; non-BDStatus items such as "(none)" keep their own
        /// text.
        /// </summary>
        private void lbStatuses_Format(object sender, ListControlConvertEventArgs e)
        {
            BDStatus status = e.ListItem as BDStatus;
            if (status != null)
            {
                e.Value = status.Status;
            }
        }

        private void lbStatuses_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An empty list can ask to draw index -1.
            if (e.Index < 0)
            {
                return;
            }
            e.DrawBackground();
            BDStatus status = (BDStatus)lbStatuses.Items[e.Index];
            using (SolidBrush brush = new SolidBrush(status.ColorCode))
            {
                // A colour strip 12 pixels wide at the left of the row, with the text starting at
                // 18 pixels.
                e.Graphics.FillRectangle(brush, e.Bounds.Left + 2, e.Bounds.Top + 2, 12, e.Bounds.Height - 4);
            }
            TextRenderer.DrawText(e.Graphics, status.Status, e.Font, new Point(e.Bounds.Left + 18, e.Bounds.Top + 1), e.ForeColor);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// A status whose return time is set by default gets that time when chosen.
        /// </summary>
        private void lbStatuses_SelectedIndexChanged(object sender, EventArgs e)
        {
            BDStatus status = SelectedStatus;
            // Only when no return time is set yet, so a given or chosen return time is never
            // overwritten.
            if (status != null && status.DefaultReturnTime && !chkReturning.Checked)
            {
                // The default return counts from the future start, or from now for an immediate
                // change.
                SetReturnDate(RoundReturnTime(status.GetDefaultReturnTime(IsFuture ? StartDate : DateTime.Now)));
            }
            HandleControls();
        }

        private void Control_Changed(object sender, EventArgs e)
        {
            HandleControls();
        }

        private void lbStatuses_DoubleClick(object sender, EventArgs e)
        {
            // A double-click follows OK's enabled state, so it does nothing with no status
            // selected.
            if (btnOK.Enabled)
            {
                btnOK.PerformClick();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                BDStatus status = SelectedStatus;
                if (status == null)
                {
                    return;
                }
                string comment = tbComment.Text.Trim();
                DateTime? returning = ReturnDate;
                // Assumes a board exists, since a selected status means Load filled the lists from
                // it.
                bool isIn = status.StatusSys == EIOBoardData.DABoard.InStatusSys;
                if (status.RequireComment && comment.Length == 0)
                {
                    AdvMessageBoxExt.Show(string.Format("The status '{0}' requires a comment.", status.Status), "Update Status", AdvMessageBoxIcon.Exclamation);
                    tbComment.Focus();
                    return;
                }
                // In never needs a return time.
                if (status.RequireReturnTime && !isIn && !returning.HasValue)
                {
                    AdvMessageBoxExt.Show(string.Format("The status '{0}' requires a return time.", status.Status), "Update Status", AdvMessageBoxIcon.Exclamation);
                    chkReturning.Focus();
                    return;
                }
                // Only future statuses check the order of start and return; an immediate change
                // passes any return time on.
                if (IsFuture && returning.HasValue && returning.Value <= StartDate)
                {
                    AdvMessageBoxExt.Show("The return time must come after the start time.", "Update Status", AdvMessageBoxIcon.Exclamation);
                    return;
                }
                // Both "(none)" and a hidden combo give null.
                BDStatus returnStatus = cbReturnStatus.Visible ? cbReturnStatus.SelectedItem as BDStatus : null;

                List<int> contacts = new List<int>();
                foreach (UserInfo user in users)
                {
                    contacts.Add(user.ContactSys);
                }
                // No users in the list means the current user's own status.
                if (contacts.Count == 0)
                {
                    contacts.Add(EIOBoardData.DABoard.CurrentUser.ContactSys);
                }

                if (IsFuture)
                {
                    foreach (int contactSys in contacts)
                    {
                        // The edited FutureStatusSys applies only to a single contact; with
                        // several, each gets a new record.
                        SaveFutureStatus(contactSys, status, comment, StartDate, returning, returnStatus, contacts.Count == 1 ? FutureStatusSys : 0);
                    }
                }
                else
                {
                    foreach (int contactSys in contacts)
                    {
                        SetStatus(contactSys, status, comment, isIn ? null : returning);
                        // The status to come back to starts when the user is due back.
                        if (returnStatus != null && returning.HasValue && !isIn)
                        {
                            // The return status is its own future status: it starts at the return
                            // time, with no return and no comment. Because returning is null, no
                            // calendar entry is made for it.
                            SaveFutureStatus(contactSys, returnStatus, string.Empty, returning.Value, null, null, 0);
                        }
                    }
                }
                // Modal callers can read OK; Close is needed because the form may be modeless.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        // A dialog button's DialogResult closes a modal form only; the board shows this one modeless.
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets the status now, the way EIOBoardData.SetStatusOrShowForm does for a direct change.
        /// </summary>
        private void SetStatus(int contactSys, BDStatus status, string comment, DateTime? returning)
        {
            // The BoardStatus carries the status's name and counter together with who set it and
            // for whom.
            BoardStatus boardStatus = new BoardStatus();
            boardStatus.StatusSys = status.StatusSys;
            boardStatus.Status = status.Name;
            boardStatus.Counter = status.Counter;
            boardStatus.ContactSys = contactSys;
            boardStatus.UserSys = EIOBoardData.DABoard.CurrentUser.UserSys;
            boardStatus.Comment = comment;
            boardStatus.ReturningDate = returning;
            boardStatus.AccountSys = accountSys;
            // A given location wins; otherwise the status's own location is used when the company
            // shows locations with statuses.
            if (locationSys.HasValue)
            {
                boardStatus.LocationSys = locationSys;
            }
            else if (DACompanySettings.Settings.ShowLocationWithStatus && status.LocationSys > 0)
            {
                boardStatus.LocationSys = status.LocationSys;
            }
            if (phoneStatus.HasValue)
            {
                boardStatus.PhoneStatus = phoneStatus;
            }
            if (callHistorySys.HasValue)
            {
                boardStatus.CallHistorySys = callHistorySys;
            }
            // At log off the status is written before the session ends; otherwise in the
            // background.
            if (StatusType == SelectedStatusType.Logout)
            {
                boardStatus.SetStatus();
            }
            else
            {
                boardStatus.SetStatusAsync();
            }
        }

        /// <summary>
        /// Stores a status that starts later (futureStatusSys above 0 changes that one), and puts
        /// it in the desktop calendar when asked for the user's own calendar.
        /// </summary>
        private void SaveFutureStatus(int contactSys, BDStatus status, string comment, DateTime start, DateTime? returning, BDStatus returnStatus, int futureStatusSys)
        {
            DABoard daBoard = EIOBoardData.DABoard;
            // The caller's entry id is passed to SyncAppointment and replaced by what it returns;
            // without a calendar entry the caller's id is stored unchanged.
            string entryID = SyncEntryID;
            // A calendar entry is made only for the current user's own status and only with a
            // return time, which gives the appointment its end.
            if (chkAddToCalendar.Visible && chkAddToCalendar.Checked && contactSys == daBoard.CurrentUser.ContactSys && returning.HasValue)
            {
                // When CheckSyncInterface returns false, no entry is made and the id stays as it
                // was.
                if (EIOBoardData.CheckSyncInterface(true))
                {
                    entryID = CydeDor.Sync.SyncController.ISync.SyncAppointment(start, returning.Value, status.Status, comment, entryID);
                }
            }

            // Named values for the future status record, passed to SetFutureStatus.
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("ContactSys", contactSys));
            items.Add(new Item("UserSys", daBoard.CurrentUser.UserSys));
            items.Add(new Item("StatusSys", status.StatusSys));
            items.Add(new Item("ReturningDate", returning));
            items.Add(new Item("ReturningTime", returning.HasValue ? new EBTime(returning.Value) : null));
            items.Add(new Item("Comment", comment));
            // SessionSys is sent only when the session table has that column; it is read from the
            // table's first row.
            items.Add(new Item("SessionSys", daBoard.Session.Tables[0].Columns.IndexOf("SessionSys") >= 0 ? daBoard.Session.Tables[0].Rows[0]["SessionSys"] : null));
            // A null or zero location or account is stored as null (null > 0 is false).
            items.Add(new Item("LocationSys", locationSys > 0 ? locationSys : null));
            items.Add(new Item("AccountSys", accountSys > 0 ? accountSys : null));
            // 0 or less stores null, which makes a new record instead of changing one.
            items.Add(new Item("FutureStatusSys", futureStatusSys > 0 ? (int?)futureStatusSys : null));
            items.Add(new Item("StartDate", start));
            items.Add(new Item("CompanyCalendar", CompanyCalendar));
            items.Add(new Item("OutlookEntryID", entryID));
            items.Add(new Item("HasHigherPrecedence", true));
            // The auto-return fields are written only when the company allows automatic updates;
            // AutoReturnStatus is false when no status is chosen.
            if (DACompanySettings.Settings.AllowAutoFutureStatusUpdate)
            {
                items.Add(new Item("AutoReturnStatus", returnStatus != null));
                if (returnStatus != null)
                {
                    items.Add(new Item("ReturnStatusSys", returnStatus.StatusSys));
                }
            }
            daBoard.SetFutureStatus(items);
            Trace.WriteLine(string.Format("[StatusForm]: Future status '{0}' stored for contact {1} from {2}", status.Status, contactSys, start));
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null when no timer was started.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblUsers = new System.Windows.Forms.Label();
            this.lbStatuses = new System.Windows.Forms.ListBox();
            this.chkStartLater = new System.Windows.Forms.CheckBox();
            this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.chkReturning = new System.Windows.Forms.CheckBox();
            this.dtpReturnDate = new System.Windows.Forms.DateTimePicker();
            this.dtpReturnTime = new System.Windows.Forms.DateTimePicker();
            this.flpQuickReturn = new System.Windows.Forms.FlowLayoutPanel();
            this.lblReturnStatus = new System.Windows.Forms.Label();
            this.cbReturnStatus = new System.Windows.Forms.ComboBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.chkAddToCalendar = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUsers
            // 
            this.lblUsers.AutoEllipsis = true;
            this.lblUsers.Location = new System.Drawing.Point(8, 8);
            this.lblUsers.Name = "lblUsers";
            this.lblUsers.Size = new System.Drawing.Size(440, 18);
            this.lblUsers.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            // 
            // lbStatuses
            // 
            this.lbStatuses.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbStatuses.FormattingEnabled = true;
            this.lbStatuses.IntegralHeight = false;
            this.lbStatuses.ItemHeight = 18;
            this.lbStatuses.Location = new System.Drawing.Point(8, 30);
            this.lbStatuses.Name = "lbStatuses";
            this.lbStatuses.Size = new System.Drawing.Size(170, 280);
            this.lbStatuses.TabIndex = 0;
            this.lbStatuses.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.lbStatuses_Format);
            this.lbStatuses.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbStatuses_DrawItem);
            this.lbStatuses.SelectedIndexChanged += new System.EventHandler(this.lbStatuses_SelectedIndexChanged);
            this.lbStatuses.DoubleClick += new System.EventHandler(this.lbStatuses_DoubleClick);
            // 
            // chkStartLater
            // 
            this.chkStartLater.AutoSize = true;
            this.chkStartLater.Location = new System.Drawing.Point(190, 32);
            this.chkStartLater.Name = "chkStartLater";
            this.chkStartLater.TabIndex = 1;
            this.chkStartLater.Text = "&Starts:";
            this.chkStartLater.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new System.Drawing.Point(270, 30);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(95, 20);
            this.dtpStartDate.TabIndex = 2;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpStartTime.Location = new System.Drawing.Point(370, 30);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new System.Drawing.Size(80, 20);
            this.dtpStartTime.TabIndex = 3;
            // 
            // chkReturning
            // 
            this.chkReturning.AutoSize = true;
            this.chkReturning.Location = new System.Drawing.Point(190, 60);
            this.chkReturning.Name = "chkReturning";
            this.chkReturning.TabIndex = 4;
            this.chkReturning.Text = "&Returning:";
            this.chkReturning.CheckedChanged += new System.EventHandler(this.Control_Changed);
            // 
            // dtpReturnDate
            // 
            this.dtpReturnDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpReturnDate.Location = new System.Drawing.Point(270, 58);
            this.dtpReturnDate.Name = "dtpReturnDate";
            this.dtpReturnDate.Size = new System.Drawing.Size(95, 20);
            this.dtpReturnDate.TabIndex = 5;
            // 
            // dtpReturnTime
            // 
            this.dtpReturnTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpReturnTime.Location = new System.Drawing.Point(370, 58);
            this.dtpReturnTime.Name = "dtpReturnTime";
            this.dtpReturnTime.ShowUpDown = true;
            this.dtpReturnTime.Size = new System.Drawing.Size(80, 20);
            this.dtpReturnTime.TabIndex = 6;
            // 
            // flpQuickReturn
            // 
            this.flpQuickReturn.Location = new System.Drawing.Point(190, 84);
            this.flpQuickReturn.Name = "flpQuickReturn";
            this.flpQuickReturn.Size = new System.Drawing.Size(260, 60);
            this.flpQuickReturn.TabIndex = 7;
            // 
            // lblReturnStatus
            // 
            this.lblReturnStatus.AutoSize = true;
            this.lblReturnStatus.Location = new System.Drawing.Point(190, 153);
            this.lblReturnStatus.Name = "lblReturnStatus";
            this.lblReturnStatus.Text = "&Then:";
            // 
            // cbReturnStatus
            // 
            this.cbReturnStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReturnStatus.FormattingEnabled = true;
            this.cbReturnStatus.Location = new System.Drawing.Point(270, 150);
            this.cbReturnStatus.Name = "cbReturnStatus";
            this.cbReturnStatus.Size = new System.Drawing.Size(180, 21);
            this.cbReturnStatus.TabIndex = 8;
            this.cbReturnStatus.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.lbStatuses_Format);
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(190, 180);
            this.lblComment.Name = "lblComment";
            this.lblComment.Text = "&Comment:";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(190, 196);
            this.tbComment.MaxLength = 255;
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(260, 90);
            this.tbComment.TabIndex = 9;
            // 
            // chkAddToCalendar
            // 
            this.chkAddToCalendar.AutoSize = true;
            this.chkAddToCalendar.Location = new System.Drawing.Point(190, 292);
            this.chkAddToCalendar.Name = "chkAddToCalendar";
            this.chkAddToCalendar.TabIndex = 10;
            this.chkAddToCalendar.Text = "Add to my &desktop calendar";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(294, 320);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(375, 320);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // StatusForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(458, 352);
            this.Controls.Add(this.lblUsers);
            this.Controls.Add(this.lbStatuses);
            this.Controls.Add(this.chkStartLater);
            this.Controls.Add(this.dtpStartDate);
            this.Controls.Add(this.dtpStartTime);
            this.Controls.Add(this.chkReturning);
            this.Controls.Add(this.dtpReturnDate);
            this.Controls.Add(this.dtpReturnTime);
            this.Controls.Add(this.flpQuickReturn);
            this.Controls.Add(this.lblReturnStatus);
            this.Controls.Add(this.cbReturnStatus);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.chkAddToCalendar);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "StatusForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Update Status";
            this.Load += new System.EventHandler(this.StatusForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
