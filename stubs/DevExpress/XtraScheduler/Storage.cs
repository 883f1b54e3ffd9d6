// Stand-in for the data side of DevExpress XtraScheduler (DevExpress.XtraScheduler: Appointment,
// Resource, their collections and storages, SchedulerStorage): appointments and resources kept
// in memory, with the Inserting/Changing/Deleting events that let the owner refuse a change, and
// FetchAppointments, which lets the owner load an interval's appointments when they are asked for.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// The kind of an appointment; only plain appointments are made here.
    /// </summary>
    public enum AppointmentType
    {
        Normal
    }

    /// <summary>
    /// A span of time: a start and a duration.
    /// </summary>
    public class TimeInterval
    {
        public TimeInterval()
        {
        }

        public TimeInterval(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; set; }

        public TimeSpan Duration { get; set; }

        public DateTime End
        {
            get { return Start.Ticks + Duration.Ticks >= DateTime.MaxValue.Ticks ? DateTime.MaxValue : Start + Duration; }
            set { Duration = value - Start; }
        }

        /// <summary>
        /// Whether the interval and [start, end) share some time.
        /// </summary>
        public bool IntersectsWith(DateTime start, DateTime end)
        {
            return Start < end && start < End;
        }
    }

    /// <summary>
    /// One appointment: when, what, and the resources it belongs to.
    /// </summary>
    public class Appointment : IDisposable
    {
        private DateTime start;
        private DateTime end;
        private string subject;
        private string description;
        private bool changing;

        internal Appointment(AppointmentType type)
        {
            Type = type;
            ResourceIds = new AppointmentResourceIdCollection(this);
        }

        public AppointmentType Type { get; }

        public DateTime Start
        {
            get { return start; }
            set { Change(() => start = value); }
        }

        public DateTime End
        {
            get { return end; }
            set { Change(() => end = value); }
        }

        public string Subject
        {
            get { return subject; }
            set { Change(() => subject = value); }
        }

        public string Description
        {
            get { return description; }
            set { Change(() => description = value); }
        }

        /// <summary>
        /// The ids (or Resource objects) of the resources the appointment belongs to.
        /// </summary>
        public AppointmentResourceIdCollection ResourceIds { get; }

        /// <summary>
        /// The first resource id, or null; setting it makes it the only one.
        /// </summary>
        public object ResourceId
        {
            get { return ResourceIds.Count > 0 ? ResourceIds[0] : null; }
            set
            {
                ResourceIds.Clear();
                if (value != null)
                {
                    ResourceIds.Add(value);
                }
            }
        }

        /// <summary>
        /// The storage the appointment is in, or null before it is added.
        /// </summary>
        internal AppointmentStorage Storage { get; set; }

        public bool IsDisposed { get; private set; }

        /// <summary>
        /// A new appointment with the same times, texts and resources, in no storage.
        /// </summary>
        public Appointment Copy()
        {
            Appointment copy = new Appointment(Type) { start = start, end = end, subject = subject, description = description };
            copy.ResourceIds.AddRange(ResourceIds);
            return copy;
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        /// <summary>
        /// Gives the appointment a new start and end in one change, as a drag or resize does.
        /// </summary>
        internal void SetTimes(DateTime newStart, DateTime newEnd)
        {
            Change(() => { start = newStart; end = newEnd; });
        }

        /// <summary>
        /// Applies a change. An appointment in a storage asks the storage first (its
        /// AppointmentChanging handlers may refuse) and tells it afterwards; changes made by those
        /// handlers themselves are applied without asking again.
        /// </summary>
        internal void Change(Action change)
        {
            if (Storage == null || changing)
            {
                change();
                return;
            }
            Appointment before = Copy();
            change();
            bool accepted;
            changing = true;
            try
            {
                accepted = Storage.Owner.RaiseChanging(this);
            }
            finally
            {
                changing = false;
            }
            if (!accepted)
            {
                start = before.start;
                end = before.end;
                subject = before.subject;
                description = before.description;
                ResourceIds.Restore(before.ResourceIds);
                return;
            }
            Storage.Owner.RaiseChanged();
        }
    }

    /// <summary>
    /// The resource ids of an appointment.
    /// </summary>
    public class AppointmentResourceIdCollection : List<object>
    {
        private readonly Appointment owner;

        internal AppointmentResourceIdCollection(Appointment owner)
        {
            this.owner = owner;
        }

        public new void Add(object id)
        {
            owner.Change(() => base.Add(id));
        }

        public new void Clear()
        {
            if (Count > 0)
            {
                owner.Change(() => base.Clear());
            }
        }

        internal void Restore(IEnumerable<object> ids)
        {
            base.Clear();
            base.AddRange(ids);
        }
    }

    /// <summary>
    /// A resource (a status, a room, a person) that appointments are grouped by.
    /// </summary>
    public class Resource
    {
        private Color color = Color.Empty;
        private Image image;

        internal Resource(object id, string caption)
        {
            Id = id;
            Caption = caption;
        }

        public object Id { get; }

        public string Caption { get; set; }

        public Color GetColor()
        {
            return color;
        }

        public void SetColor(Color value)
        {
            color = value;
        }

        public Image GetImage()
        {
            return image;
        }

        public void SetImage(Image value)
        {
            image = value;
        }
    }

    /// <summary>
    /// A list of appointments.
    /// </summary>
    public class AppointmentBaseCollection : List<Appointment>
    {
    }

    /// <summary>
    /// The appointments of a storage.
    /// </summary>
    public class AppointmentCollection : AppointmentBaseCollection
    {
    }

    /// <summary>
    /// The resources of a storage.
    /// </summary>
    public class ResourceCollection : List<Resource>
    {
        /// <summary>
        /// The resource whose id equals id, or null.
        /// </summary>
        public Resource GetResourceById(object id)
        {
            return Find(resource => Equals(resource.Id, id));
        }
    }

    /// <summary>
    /// A storage of appointments or resources.
    /// </summary>
    public abstract class PersistentObjectStorage<T>
    {
        internal PersistentObjectStorage(SchedulerStorage owner)
        {
            Owner = owner;
        }

        internal SchedulerStorage Owner { get; }

        public abstract int Count { get; }

        /// <summary>
        /// Takes every object out of the storage, without asking.
        /// </summary>
        public abstract void Clear();
    }

    /// <summary>
    /// The appointments of a SchedulerStorage.
    /// </summary>
    public class AppointmentStorage : PersistentObjectStorage<Appointment>
    {
        internal AppointmentStorage(SchedulerStorage owner) : base(owner)
        {
        }

        public AppointmentCollection Items { get; } = new AppointmentCollection();

        public override int Count => Items.Count;

        /// <summary>
        /// Adds an appointment unless an AppointmentInserting handler refuses it. Gives the
        /// position it was added at, or -1.
        /// </summary>
        public int Add(Appointment appointment)
        {
            if (!Owner.RaiseCancelable(Owner.AppointmentInsertingHandler, appointment))
            {
                return -1;
            }
            appointment.Storage = this;
            Items.Add(appointment);
            Owner.RaiseChanged();
            return Items.Count - 1;
        }

        /// <summary>
        /// Takes an appointment out unless an AppointmentDeleting handler refuses.
        /// </summary>
        public bool Remove(Appointment appointment)
        {
            if (!Items.Contains(appointment) || !Owner.RaiseCancelable(Owner.AppointmentDeletingHandler, appointment))
            {
                return false;
            }
            Items.Remove(appointment);
            appointment.Storage = null;
            Owner.RaiseChanged();
            return true;
        }

        public override void Clear()
        {
            foreach (Appointment appointment in Items)
            {
                appointment.Storage = null;
            }
            Items.Clear();
            Owner.RaiseChanged();
        }
    }

    /// <summary>
    /// The resources of a SchedulerStorage.
    /// </summary>
    public class ResourceStorage : PersistentObjectStorage<Resource>
    {
        internal ResourceStorage(SchedulerStorage owner) : base(owner)
        {
        }

        public ResourceCollection Items { get; } = new ResourceCollection();

        public override int Count => Items.Count;

        public void Add(Resource resource)
        {
            Items.Add(resource);
            Owner.RaiseChanged();
        }

        public override void Clear()
        {
            Items.Clear();
            Owner.RaiseChanged();
        }
    }

    /// <summary>
    /// An appointment or resource that is about to be added, changed or deleted; Cancel refuses it.
    /// </summary>
    public class PersistentObjectCancelEventArgs : CancelEventArgs
    {
        public PersistentObjectCancelEventArgs(object obj)
        {
            Object = obj;
        }

        public object Object { get; }
    }

    public delegate void PersistentObjectCancelEventHandler(object sender, PersistentObjectCancelEventArgs e);

    /// <summary>
    /// The interval whose appointments are asked for.
    /// </summary>
    public class FetchAppointmentsEventArgs : EventArgs
    {
        public FetchAppointmentsEventArgs(TimeInterval interval)
        {
            Interval = interval;
        }

        public TimeInterval Interval { get; }
    }

    public delegate void FetchAppointmentsEventHandler(object sender, FetchAppointmentsEventArgs e);

    /// <summary>
    /// Holds a scheduler's appointments and resources.
    /// </summary>
    public class SchedulerStorage : Component, ISupportInitialize
    {
        public SchedulerStorage()
        {
            Appointments = new AppointmentStorage(this);
            Resources = new ResourceStorage(this);
        }

        public SchedulerStorage(IContainer container) : this()
        {
            container?.Add(this);
        }

        public AppointmentStorage Appointments { get; }

        public ResourceStorage Resources { get; }

        /// <summary>
        /// Raised before an appointment is added; Cancel keeps it out.
        /// </summary>
        public event PersistentObjectCancelEventHandler AppointmentInserting;

        /// <summary>
        /// Raised after an appointment in the storage was changed; Cancel undoes the change.
        /// </summary>
        public event PersistentObjectCancelEventHandler AppointmentChanging;

        /// <summary>
        /// Raised before an appointment is deleted; Cancel keeps it.
        /// </summary>
        public event PersistentObjectCancelEventHandler AppointmentDeleting;

        /// <summary>
        /// Raised after appointments or resources were added, changed or taken away.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// Raised when the appointments of an interval are asked for (GetAppointments), so that the
        /// owner can put them in the storage first.
        /// </summary>
        public event FetchAppointmentsEventHandler FetchAppointments;

        internal PersistentObjectCancelEventHandler AppointmentInsertingHandler => AppointmentInserting;

        internal PersistentObjectCancelEventHandler AppointmentDeletingHandler => AppointmentDeleting;

        /// <summary>
        /// A new appointment of the type, not yet in the storage.
        /// </summary>
        public Appointment CreateAppointment(AppointmentType type)
        {
            return new Appointment(type);
        }

        /// <summary>
        /// The appointments that share time with the interval, after FetchAppointments.
        /// </summary>
        public AppointmentBaseCollection GetAppointments(TimeInterval interval)
        {
            FetchAppointments?.Invoke(this, new FetchAppointmentsEventArgs(interval));
            AppointmentBaseCollection appointments = new AppointmentBaseCollection();
            appointments.AddRange(Appointments.Items.FindAll(a => a.Start < interval.End && a.End >= interval.Start));
            return appointments;
        }

        /// <summary>
        /// A new resource with the id and caption, not yet in the storage.
        /// </summary>
        public Resource CreateResource(object resourceId, string caption)
        {
            return new Resource(resourceId, caption);
        }

        /// <summary>
        /// The caption of a resource id (an id in Resources, or a Resource itself).
        /// </summary>
        internal string GetResourceCaption(object id)
        {
            if (id is Resource resource)
            {
                return resource.Caption;
            }
            return Resources.Items.GetResourceById(id)?.Caption ?? Convert.ToString(id);
        }

        internal bool RaiseChanging(Appointment appointment)
        {
            return RaiseCancelable(AppointmentChanging, appointment);
        }

        internal bool RaiseCancelable(PersistentObjectCancelEventHandler handler, object obj)
        {
            if (handler == null)
            {
                return true;
            }
            PersistentObjectCancelEventArgs e = new PersistentObjectCancelEventArgs(obj);
            handler(this, e);
            return !e.Cancel;
        }

        internal void RaiseChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
