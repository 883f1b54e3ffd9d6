// Stand-in for DevExpress XtraScheduler's bar items and bars (DevExpress.XtraScheduler.UI):
// bar buttons that run a scheduler command on their SchedulerControl (step back or forward, go
// to today, zoom, new appointment, group by) before raising ItemClick, the navigator and arrange
// bars, and the controller that ties the items to one scheduler.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraBars;

namespace DevExpress.XtraScheduler.UI
{
    /// <summary>
    /// A bar button that runs a command on its scheduler when clicked.
    /// </summary>
    public abstract class SchedulerCommandBarButtonItem : BarButtonItem
    {
        protected SchedulerCommandBarButtonItem(string caption)
        {
            Caption = caption;
        }

        /// <summary>
        /// The scheduler the command acts on; with none the click only raises ItemClick.
        /// </summary>
        public SchedulerControl SchedulerControl { get; set; }

        protected override void OnClick(BarItemLink link)
        {
            if (SchedulerControl != null && Enabled)
            {
                Execute(SchedulerControl);
            }
            base.OnClick(link);
        }

        /// <summary>
        /// Runs the item's command.
        /// </summary>
        protected abstract void Execute(SchedulerControl control);
    }

    /// <summary>
    /// Shows the previous days of the active view.
    /// </summary>
    public class NavigateViewBackwardItem : SchedulerCommandBarButtonItem
    {
        public NavigateViewBackwardItem() : base("&Backward")
        {
        }

        protected override void Execute(SchedulerControl control)
        {
            control.Navigate(-1);
        }
    }

    /// <summary>
    /// Shows the next days of the active view.
    /// </summary>
    public class NavigateViewForwardItem : SchedulerCommandBarButtonItem
    {
        public NavigateViewForwardItem() : base("&Forward")
        {
        }

        protected override void Execute(SchedulerControl control)
        {
            control.Navigate(1);
        }
    }

    /// <summary>
    /// Shows today in the active view.
    /// </summary>
    public class GotoTodayItem : SchedulerCommandBarButtonItem
    {
        public GotoTodayItem() : base("&Today")
        {
        }

        protected override void Execute(SchedulerControl control)
        {
            control.GoToDate(DateTime.Today);
        }
    }

    /// <summary>
    /// Makes the time slots of the active day view shorter.
    /// </summary>
    public class ViewZoomInItem : SchedulerCommandBarButtonItem
    {
        public ViewZoomInItem() : base("Zoom &In")
        {
        }

        protected override void Execute(SchedulerControl control)
        {
            control.Zoom(true);
        }
    }

    /// <summary>
    /// Makes the time slots of the active day view longer.
    /// </summary>
    public class ViewZoomOutItem : SchedulerCommandBarButtonItem
    {
        public ViewZoomOutItem() : base("Zoom &Out")
        {
        }

        protected override void Execute(SchedulerControl control)
        {
            control.Zoom(false);
        }
    }

    public class ViewNavigatorBackwardItem : NavigateViewBackwardItem
    {
    }

    public class ViewNavigatorForwardItem : NavigateViewForwardItem
    {
    }

    public class ViewNavigatorTodayItem : GotoTodayItem
    {
    }

    public class ViewNavigatorZoomInItem : ViewZoomInItem
    {
    }

    public class ViewNavigatorZoomOutItem : ViewZoomOutItem
    {
    }

    /// <summary>
    /// Makes a new appointment and opens it.
    /// </summary>
    public class NewAppointmentItem : SchedulerCommandBarButtonItem
    {
        public NewAppointmentItem() : base("&New Appointment")
        {
        }

        protected override void Execute(SchedulerControl control)
        {
            control.NewAppointment();
        }
    }

    /// <summary>
    /// Makes a new appointment and opens it (this scheduler keeps no recurrence rules).
    /// </summary>
    public class NewRecurringAppointmentItem : NewAppointmentItem
    {
        public NewRecurringAppointmentItem()
        {
            Caption = "New Recurring &Appointment";
        }
    }

    /// <summary>
    /// Sets how the scheduler groups its appointments.
    /// </summary>
    public abstract class GroupByItem : SchedulerCommandBarButtonItem
    {
        private readonly SchedulerGroupType groupType;

        protected GroupByItem(string caption, SchedulerGroupType groupType) : base(caption)
        {
            this.groupType = groupType;
            ButtonStyle = BarButtonStyle.Check;
        }

        protected override void Execute(SchedulerControl control)
        {
            control.GroupType = groupType;
        }

        protected override void OnClick(BarItemLink link)
        {
            base.OnClick(link);
            Down = SchedulerControl == null || SchedulerControl.GroupType == groupType;
        }
    }

    public class GroupByNoneItem : GroupByItem
    {
        public GroupByNoneItem() : base("&Group by None", SchedulerGroupType.None)
        {
        }
    }

    public class GroupByDateItem : GroupByItem
    {
        public GroupByDateItem() : base("Group by &Date", SchedulerGroupType.Date)
        {
        }
    }

    public class GroupByResourceItem : GroupByItem
    {
        public GroupByResourceItem() : base("Group by &Resource", SchedulerGroupType.Resource)
        {
        }
    }

    /// <summary>
    /// The bar of the navigation items.
    /// </summary>
    public class NavigatorBar : Bar
    {
        public NavigatorBar()
        {
            Text = "Navigator";
        }

        public SchedulerControl Control { get; set; }
    }

    /// <summary>
    /// The bar of the view and grouping items.
    /// </summary>
    public class ArrangeBar : Bar
    {
        public ArrangeBar()
        {
            Text = "Arrange";
        }

        public SchedulerControl Control { get; set; }

        /// <summary>
        /// Where the bar stands when it floats; the bars here are always docked.
        /// </summary>
        public Point FloatLocation { get; set; }
    }

    /// <summary>
    /// Ties scheduler bar items to one scheduler.
    /// </summary>
    public class SchedulerBarController : Component, ISupportInitialize
    {
        private SchedulerControl control;

        public List<SchedulerCommandBarButtonItem> BarItems { get; } = new List<SchedulerCommandBarButtonItem>();

        /// <summary>
        /// The scheduler; setting it points every item at it.
        /// </summary>
        public SchedulerControl Control
        {
            get { return control; }
            set
            {
                control = value;
                foreach (SchedulerCommandBarButtonItem item in BarItems)
                {
                    item.SchedulerControl = value;
                }
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            Control = control;
        }
    }
}
