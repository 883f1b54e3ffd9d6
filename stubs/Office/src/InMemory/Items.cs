// Stands in for Outlook's items (the Outlook PIA's AppointmentItem and ContactItem) kept in memory:
// Save raises Write, then files the item (ItemAdd) or reports the change (ItemChange); Delete moves
// it to Deleted Items (ItemRemove), as Outlook does.
using System;
using System.Threading;
using Microsoft.Office.Interop.Outlook;

namespace InMemoryOutlook
{
    public abstract class OutlookItem : ItemEvents_10_Event
    {
        private static long lastId;
        private readonly OutlookNameSpace session;

        protected OutlookItem(OutlookNameSpace session)
        {
            this.session = session;
        }

        /// <summary>A 48-digit hexadecimal id like Outlook's.</summary>
        internal static string NewEntryID()
        {
            return "00000000" + Interlocked.Increment(ref lastId).ToString("X8") + Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        public event ItemEvents_10_WriteEventHandler Write;

        /// <summary>Null until the item is first saved.</summary>
        public string EntryID { get; private set; }
        /// <summary>The folder that holds the item (null until saved).</summary>
        public object Parent { get; private set; }
        public string Subject { get; set; }
        public DateTime CreationTime { get; private set; }
        public DateTime LastModificationTime { get; private set; }

        public Inspector GetInspector
        {
            get { return session.Application.Inspectors.Add(this); }
        }

        /// <summary>Opens the item's window.</summary>
        public void Display(object Modal = null)
        {
            // Modal is ignored in this stub, so Display never blocks, unlike Outlook, which shows
            // a modal window when Modal is true.
            session.Application.Inspectors.Add(this);
        }

        public void Save()
        {
            bool cancel = false;
            if (Write != null)
                Write(ref cancel);
            if (cancel)
                return;
            LastModificationTime = DateTime.Now;
            OutlookFolder folder = (OutlookFolder)Parent;
            if (folder == null)
            {
                EntryID = NewEntryID();
                CreationTime = LastModificationTime;
                MoveTo(session.DefaultFolderFor(this));
            }
            else
                folder.ItemsOf.Changed(this);
        }

        /// <summary>Moves a saved item to Deleted Items; deleting it there removes it for good.</summary>
        public void Delete()
        {
            OutlookFolder folder = (OutlookFolder)Parent;
            if (folder == null)
                return;
            folder.ItemsOf.Removed(this);
            Parent = null;
            if (folder != session.DeletedItems)
                MoveTo(session.DeletedItems);
        }

        private void MoveTo(OutlookFolder folder)
        {
            Parent = folder;
            folder.ItemsOf.Added(this);
        }
    }

    public class OutlookAppointmentItem : OutlookItem, AppointmentItem
    {
        public OutlookAppointmentItem(OutlookNameSpace session) : base(session)
        {
            Start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            End = Start.AddMinutes(30);
            BusyStatus = OlBusyStatus.olBusy;
        }

        public string Location { get; set; }
        public string BillingInformation { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public OlBusyStatus BusyStatus { get; set; }
        public OlSensitivity Sensitivity { get; set; }
        /// <summary>Single appointments only: no recurrence pattern is kept.</summary>
        public bool IsRecurring { get { return false; } }
        public OlRecurrenceState RecurrenceState { get { return OlRecurrenceState.olApptNotRecurring; } }

        public int Duration
        {
            get { return (int)(End - Start).TotalMinutes; }
            set { End = Start.AddMinutes(value); }
        }
    }

    public class OutlookContactItem : OutlookItem, ContactItem
    {
        private string subject;

        public OutlookContactItem(OutlookNameSpace session) : base(session)
        {
        }

        /// <summary>The full name unless set otherwise.</summary>
        public new string Subject
        {
            get { return subject ?? FullName; }
            set { subject = value; }
        }

        /// <summary>
        /// FullName is read-only here and built from FirstName and LastName alone, while Outlook's
        /// can be set and also takes in the title, middle name and suffix.
        /// </summary>
        public string FullName { get { return ((FirstName ?? "") + " " + (LastName ?? "")).Trim(); } }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string Department { get; set; }
        public string JobTitle { get; set; }
        public string Companies { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string PagerNumber { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
    }
}
