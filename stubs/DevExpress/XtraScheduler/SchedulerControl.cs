// Stand-in for DevExpress XtraScheduler's SchedulerControl (DevExpress.XtraScheduler) and the
// event arguments and menus it raises, with DevExpress.XtraScheduler.Drawing's image and view
// infos: a UserControl listing the appointments of its storage that fall in the visible
// interval of the active view, raising the scheduler's events when the user opens, edits,
// moves (a new start or end typed in place, as a drag or resize), deletes or right-clicks
// appointments.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraScheduler.Drawing;

namespace DevExpress.XtraScheduler.Drawing
{
    /// <summary>
    /// An image shown on an appointment.
    /// </summary>
    public class AppointmentImageInfo
    {
        public Image Image { get; set; }
    }

    public class AppointmentImageInfoCollection : List<AppointmentImageInfo>
    {
    }

    /// <summary>
    /// What the mouse is over when a tip shows: an appointment.
    /// </summary>
    public class AppointmentViewInfo
    {
        public AppointmentViewInfo(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; }

        public override bool Equals(object obj)
        {
            return obj is AppointmentViewInfo other && other.Appointment == Appointment;
        }

        public override int GetHashCode()
        {
            return Appointment?.GetHashCode() ?? 0;
        }
    }
}

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// An appointment's edit form is about to open; Handled keeps the built-in form shut.
    /// </summary>
    public class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; }

        public bool Handled { get; set; }
    }

    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    /// <summary>
    /// Asks for the images to show on an appointment.
    /// </summary>
    public class AppointmentImagesEventArgs : EventArgs
    {
        public AppointmentImagesEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; }

        public AppointmentImageInfoCollection ImageInfoList { get; } = new AppointmentImageInfoCollection();
    }

    public delegate void AppointmentImagesEventHandler(object sender, AppointmentImagesEventArgs e);

    /// <summary>
    /// An appointment's subject is about to be edited in place.
    /// </summary>
    public class InplaceEditorEventArgs : EventArgs
    {
        public InplaceEditorEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; }
    }

    public delegate void InplaceEditorEventHandler(object sender, InplaceEditorEventArgs e);

    /// <summary>
    /// Which of the scheduler's menus is meant.
    /// </summary>
    public enum SchedulerMenuItemId
    {
        DefaultMenu,
        AppointmentMenu,
        SwitchViewMenu
    }

    /// <summary>
    /// A scheduler menu or sub-menu.
    /// </summary>
    public class SchedulerPopupMenu : DXPopupMenu
    {
        public SchedulerPopupMenu()
        {
        }

        public SchedulerPopupMenu(SchedulerMenuItemId id)
        {
            Id = id;
        }

        public SchedulerMenuItemId Id { get; set; }
    }

    /// <summary>
    /// The scheduler's context menu is about to show; its items may be changed.
    /// </summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(SchedulerPopupMenu menu)
        {
            Menu = menu;
        }

        public SchedulerPopupMenu Menu { get; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// The scheduler: a list of the storage's appointments in the days the active view shows,
    /// in start order (by resource first when grouped by resource). A double-click or Enter opens
    /// an appointment, F2 edits its subject, start or end in place (a new start moves it as a
    /// drag does, a new end resizes it), Delete removes it, and a right-click shows the scheduler
    /// menu.
    /// </summary>
    public class SchedulerControl : UserControl, ISupportInitialize
    {
        private readonly Label header = new Label();
        private readonly DataGridView grid = new DataGridView();
        private readonly List<Appointment> shown = new List<Appointment>();
        private SchedulerStorage storage;
        private SchedulerViewType activeViewType = SchedulerViewType.Day;
        private SchedulerGroupType groupType;
        private DateTime start = DateTime.Today;

        /// <summary>
        /// The day last asked for, which a change of view keeps showing (as the month's first week
        /// would not).
        /// </summary>
        private DateTime anchor = DateTime.Today;
        private ToolTipController toolTipController;
        private int initializing;
        private bool refreshPending;
        private DateTime shownStart;
        private DateTime shownEnd;

        public SchedulerControl()
        {
            header.Dock = DockStyle.Top;
            header.Height = 24;
            header.TextAlign = ContentAlignment.MiddleLeft;
            header.Font = new Font(Font, FontStyle.Bold);
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.BackgroundColor = SystemColors.Window;
            grid.Columns.Add(new DataGridViewImageColumn { Name = "Image", HeaderText = string.Empty, FillWeight = 8, ReadOnly = true, DefaultCellStyle = { NullValue = null } });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Start", HeaderText = "Start", FillWeight = 22 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "End", HeaderText = "End", FillWeight = 22 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Subject", HeaderText = "Subject", FillWeight = 48 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Resource", HeaderText = "Resource", FillWeight = 25, ReadOnly = true });
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { OpenAppointment(AppointmentAt(e.RowIndex)); } };
            grid.CellMouseDown += Grid_CellMouseDown;
            grid.CellBeginEdit += Grid_CellBeginEdit;
            grid.CellEndEdit += Grid_CellEndEdit;
            grid.CellMouseMove += Grid_CellMouseMove;
            grid.CellMouseLeave += (s, e) => toolTipController?.ShowHint(null, grid, Point.Empty);
            grid.KeyDown += Grid_KeyDown;
            grid.MouseUp += Grid_MouseUp;
            grid.EditMode = DataGridViewEditMode.EditOnF2;
            Controls.Add(grid);
            Controls.Add(header);
        }

        public SchedulerStorage Storage
        {
            get { return storage; }
            set
            {
                if (storage != null)
                {
                    storage.Changed -= Storage_Changed;
                }
                storage = value;
                if (storage != null)
                {
                    storage.Changed += Storage_Changed;
                }
                RefreshList();
            }
        }

        public SchedulerViewRepository Views { get; } = new SchedulerViewRepository();

        public DayView DayView => Views.DayView;

        public WorkWeekView WorkWeekView => Views.WorkWeekView;

        public SchedulerViewType ActiveViewType
        {
            get { return activeViewType; }
            set
            {
                if (activeViewType == value)
                {
                    return;
                }
                activeViewType = value;
                Views.DayView.Days = 1;
                ActiveViewChanged?.Invoke(this, EventArgs.Empty);
                SetStart(anchor);
            }
        }

        public SchedulerGroupType GroupType
        {
            get { return groupType; }
            set { groupType = value; RefreshList(); }
        }

        /// <summary>
        /// The first day shown.
        /// </summary>
        public DateTime Start
        {
            get { return start; }
            set { SetStart(value); }
        }

        /// <summary>
        /// The dates that may be shown at all.
        /// </summary>
        public TimeInterval LimitInterval { get; } = new TimeInterval(DateTime.MinValue, DateTime.MaxValue);

        /// <summary>
        /// The days shown by the active view.
        /// </summary>
        public TimeInterval VisibleInterval
        {
            get
            {
                SchedulerViewBase view = Views[activeViewType];
                return new TimeInterval(start, start.AddDays(view.DayCount(start)));
            }
        }

        /// <summary>
        /// The appointments selected in the list.
        /// </summary>
        public AppointmentBaseCollection SelectedAppointments
        {
            get
            {
                AppointmentBaseCollection selected = new AppointmentBaseCollection();
                foreach (DataGridViewRow row in grid.SelectedRows)
                {
                    Appointment appointment = AppointmentAt(row.Index);
                    if (appointment != null)
                    {
                        selected.Add(appointment);
                    }
                }
                return selected;
            }
        }

        public SchedulerOptionsBehavior OptionsBehavior { get; } = new SchedulerOptionsBehavior();

        public SchedulerOptionsView OptionsView { get; } = new SchedulerOptionsView();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>
        /// The bar manager whose look the menus follow; the menus here are plain context menus.
        /// </summary>
        public object MenuManager { get; set; }

        /// <summary>
        /// Shows an appointment's subject and description as a tip while the mouse is on it.
        /// </summary>
        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set { toolTipController = value; }
        }

        public event EventHandler ActiveViewChanged;

        /// <summary>
        /// Raised when the days shown change (another date, view or step).
        /// </summary>
        public event EventHandler VisibleIntervalChanged;

        /// <summary>
        /// Raised when an appointment is to be opened or a new one made.
        /// </summary>
        public event AppointmentFormEventHandler EditAppointmentFormShowing;

        /// <summary>
        /// Raised for each listed appointment to learn the images shown on it.
        /// </summary>
        public event AppointmentImagesEventHandler InitAppointmentImages;

        /// <summary>
        /// Raised when the user starts editing an appointment's subject in place.
        /// </summary>
        public event InplaceEditorEventHandler InplaceEditorShowing;

        /// <summary>
        /// Raised before the context menu shows.
        /// </summary>
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        /// <summary>
        /// Shows the date in the active view.
        /// </summary>
        public void GoToDate(DateTime date)
        {
            SetStart(date);
        }

        /// <summary>
        /// Shows the date in the given view.
        /// </summary>
        public void GoToDate(DateTime date, SchedulerViewType viewType)
        {
            start = anchor = date.Date;
            if (activeViewType != viewType)
            {
                ActiveViewType = viewType;
            }
            else
            {
                SetStart(date);
            }
        }

        /// <summary>
        /// Shows the days from first to last (as several days of the Day view, or in the active
        /// view when that view shows exactly those days).
        /// </summary>
        internal void ShowDays(DateTime first, DateTime last)
        {
            int days = Math.Max(1, (int)(last.Date - first.Date).TotalDays + 1);
            SchedulerViewBase view = Views[activeViewType];
            if (days > 1 && !(view.FirstDay(first) == first.Date && view.DayCount(first.Date) == days))
            {
                activeViewType = SchedulerViewType.Day;
                Views.DayView.Days = days;
                ActiveViewChanged?.Invoke(this, EventArgs.Empty);
            }
            else if (days == 1 && activeViewType == SchedulerViewType.Day)
            {
                Views.DayView.Days = 1;
            }
            SetStart(first);
        }

        /// <summary>
        /// Moves the view one step back or forward.
        /// </summary>
        internal void Navigate(int direction)
        {
            SetStart(Views[activeViewType].Step(start, direction));
        }

        /// <summary>
        /// Zooms the active day view's time scale in or out.
        /// </summary>
        internal void Zoom(bool zoomIn)
        {
            if (Views[activeViewType] is DayView view)
            {
                view.Zoom(zoomIn);
                RefreshList();
            }
        }

        /// <summary>
        /// Makes a new appointment in the first hour of work on the first day shown, and opens it.
        /// </summary>
        internal void NewAppointment()
        {
            if (storage == null)
            {
                return;
            }
            Appointment appointment = storage.CreateAppointment(AppointmentType.Normal);
            appointment.Start = start.Date + Views.DayView.WorkTime.Start;
            appointment.End = appointment.Start + Views.DayView.TimeScale;
            appointment.Subject = string.Empty;
            AppointmentFormEventArgs e = new AppointmentFormEventArgs(appointment);
            EditAppointmentFormShowing?.Invoke(this, e);
            if (!e.Handled)
            {
                storage.Appointments.Add(appointment);
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing++;
        }

        void ISupportInitialize.EndInit()
        {
            initializing--;
            RefreshList();
        }

        private void SetStart(DateTime date)
        {
            anchor = date.Date;
            DateTime first = Views[activeViewType].FirstDay(date.Date);
            if (first < LimitInterval.Start)
            {
                first = LimitInterval.Start.Date;
            }
            start = first;
            RefreshList();
            TimeInterval interval = VisibleInterval;
            if (interval.Start != shownStart || interval.End != shownEnd)
            {
                shownStart = interval.Start;
                shownEnd = interval.End;
                VisibleIntervalChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lists the appointments again once the current batch of storage changes is done.
        /// </summary>
        private void Storage_Changed(object sender, EventArgs e)
        {
            if (refreshPending || !IsHandleCreated)
            {
                return;
            }
            refreshPending = true;
            BeginInvoke(new Action(() =>
            {
                refreshPending = false;
                RefreshList();
            }));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshList();
        }

        /// <summary>
        /// Lists the appointments of the visible interval again.
        /// </summary>
        private void RefreshList()
        {
            if (initializing > 0)
            {
                return;
            }
            TimeInterval interval = VisibleInterval;
            DayView dayView = Views[activeViewType] as DayView;
            header.Text = string.Format("{0} View{1}: {2:D}{3}", activeViewType,
                dayView == null ? string.Empty : string.Format(" ({0:g} min slots)", dayView.TimeScale.TotalMinutes), interval.Start,
                interval.Duration.TotalDays > 1 ? " – " + interval.End.AddDays(-1).ToString("D") : string.Empty);
            List<Appointment> selected = SelectedAppointments.ToList();
            shown.Clear();
            if (storage != null)
            {
                IEnumerable<Appointment> inView = storage.Appointments.Items.Where(a => !a.IsDisposed && a.Start < interval.End && (a.End > interval.Start || a.Start >= interval.Start));
                if (groupType == SchedulerGroupType.Resource)
                {
                    inView = inView.OrderBy(a => ResourceCaption(a), StringComparer.CurrentCultureIgnoreCase).ThenBy(a => a.Start);
                }
                else
                {
                    inView = inView.OrderBy(a => a.Start).ThenBy(a => ResourceCaption(a), StringComparer.CurrentCultureIgnoreCase);
                }
                shown.AddRange(inView);
            }
            grid.Rows.Clear();
            foreach (Appointment appointment in shown)
            {
                AppointmentImagesEventArgs images = new AppointmentImagesEventArgs(appointment);
                InitAppointmentImages?.Invoke(this, images);
                int index = grid.Rows.Add(images.ImageInfoList.Select(i => i.Image).FirstOrDefault(i => i != null), appointment.Start.ToString("g"),
                    appointment.End.ToString("g"), appointment.Subject, ResourceCaption(appointment));
                grid.Rows[index].Selected = selected.Contains(appointment);
            }
        }

        private string ResourceCaption(Appointment appointment)
        {
            return string.Join(", ", appointment.ResourceIds.Select(id => storage?.GetResourceCaption(id) ?? Convert.ToString(id)));
        }

        private Appointment AppointmentAt(int row)
        {
            return row >= 0 && row < shown.Count ? shown[row] : null;
        }

        private void OpenAppointment(Appointment appointment)
        {
            if (appointment == null)
            {
                return;
            }
            // The entry's tip goes before its dialog opens, as the pointer's leaving is not seen meanwhile.
            toolTipController?.ShowHint(null, grid, Point.Empty);
            AppointmentFormEventArgs e = new AppointmentFormEventArgs(appointment);
            EditAppointmentFormShowing?.Invoke(this, e);
            RefreshList();
        }

        private void DeleteSelected()
        {
            foreach (Appointment appointment in SelectedAppointments)
            {
                storage?.Appointments.Remove(appointment);
            }
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && !grid.Rows[e.RowIndex].Selected)
            {
                grid.ClearSelection();
                grid.Rows[e.RowIndex].Selected = true;
            }
        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
            if (hit.RowIndex < 0)
            {
                grid.ClearSelection();
            }
            ShowMenu(e.Location);
        }

        /// <summary>
        /// Shows the appointment menu (over a selected appointment) or the default menu, after
        /// PopupMenuShowing has had its say.
        /// </summary>
        private void ShowMenu(Point location)
        {
            bool onAppointment = SelectedAppointments.Count > 0;
            SchedulerPopupMenu menu = new SchedulerPopupMenu(onAppointment ? SchedulerMenuItemId.AppointmentMenu : SchedulerMenuItemId.DefaultMenu);
            if (onAppointment)
            {
                menu.Items.Add(new DXMenuItem("&Open", (s, e) => OpenAppointment(SelectedAppointments.FirstOrDefault()), null));
                menu.Items.Add(new DXMenuItem("&Delete", (s, e) => DeleteSelected(), null));
            }
            else
            {
                menu.Items.Add(new DXMenuItem("New App&ointment", (s, e) => NewAppointment(), null));
                menu.Items.Add(new DXMenuItem("Go to &Today", (s, e) => GoToDate(DateTime.Today), null));
                SchedulerPopupMenu views = new SchedulerPopupMenu(SchedulerMenuItemId.SwitchViewMenu) { Caption = "Change View To" };
                foreach (SchedulerViewType type in new[] { SchedulerViewType.Day, SchedulerViewType.WorkWeek, SchedulerViewType.Week, SchedulerViewType.FullWeek, SchedulerViewType.Month, SchedulerViewType.Timeline, SchedulerViewType.Agenda })
                {
                    SchedulerViewType viewType = type;
                    if (Views[viewType].Enabled)
                    {
                        views.Items.Add(new DXMenuItem(viewType + " View", (s, e) => ActiveViewType = viewType, null));
                    }
                }
                menu.Items.Add(views);
            }
            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(menu));
            menu.ShowPopup(grid, location);
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && grid.CurrentRow != null && !grid.IsCurrentCellInEditMode)
            {
                OpenAppointment(AppointmentAt(grid.CurrentRow.Index));
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete && !grid.IsCurrentCellInEditMode)
            {
                DeleteSelected();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F2 && grid.CurrentRow != null && grid.CurrentCell.ReadOnly)
            {
                grid.CurrentCell = grid.CurrentRow.Cells["Subject"];
            }
        }

        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            Appointment appointment = AppointmentAt(e.RowIndex);
            if (appointment == null || grid.Columns[e.ColumnIndex].ReadOnly)
            {
                e.Cancel = true;
                return;
            }
            if (grid.Columns[e.ColumnIndex].Name == "Subject")
            {
                InplaceEditorShowing?.Invoke(this, new InplaceEditorEventArgs(appointment));
                grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = appointment.Subject;
            }
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Appointment appointment = AppointmentAt(e.RowIndex);
            if (appointment == null)
            {
                return;
            }
            string column = grid.Columns[e.ColumnIndex].Name;
            string text = Convert.ToString(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            BeginInvoke(new Action(() =>
            {
                DateTime time;
                if (column == "Subject" && text != appointment.Subject)
                {
                    appointment.Subject = text;
                }
                else if (column == "Start" && DateTime.TryParse(text, out time) && time != appointment.Start)
                {
                    appointment.SetTimes(time, time + (appointment.End - appointment.Start));
                }
                else if (column == "End" && DateTime.TryParse(text, out time) && time != appointment.End && time > appointment.Start)
                {
                    appointment.SetTimes(appointment.Start, time);
                }
                RefreshList();
            }));
        }

        private void Grid_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            Appointment appointment = AppointmentAt(e.RowIndex);
            if (toolTipController == null || appointment == null)
            {
                return;
            }
            Rectangle cell = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            toolTipController.ShowHint(new ToolTipControlInfo(new AppointmentViewInfo(appointment), appointment.Description, appointment.Subject), grid, new Point(cell.X + e.X, cell.Y + e.Y));
        }
    }
}
