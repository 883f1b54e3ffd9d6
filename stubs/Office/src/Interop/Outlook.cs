// Stands in for the Outlook PIA (Microsoft.Office.Interop.Outlook): the interfaces and enums that
// 004's Outlook.cs (compiled into this assembly too) does not declare, with the members the add-ins
// and the sync classes call. InMemoryOutlook implements them.
using System;
using System.Collections;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>Outlook's default folders (values of the type library).</summary>
    public enum OlDefaultFolders
    {
        /// <summary>
        /// Only some of the type library's default folders are declared here; olFolderJunk (23),
        /// for one, has no member, so code built against this stub cannot name it without casting
        /// the number.
        /// </summary>
        olFolderDeletedItems = 3,
        olFolderOutbox = 4,
        olFolderSentMail = 5,
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13,
        olFolderDrafts = 16
    }

    /// <summary>How an inspector closes.</summary>
    public enum OlInspectorClose
    {
        olSave = 0,
        olDiscard = 1,
        olPromptForSave = 2
    }

    public delegate void ItemsEvents_ItemAddEventHandler(object Item);
    public delegate void ItemsEvents_ItemChangeEventHandler(object Item);
    public delegate void ItemsEvents_ItemRemoveEventHandler();
    public delegate void ItemEvents_10_WriteEventHandler(ref bool Cancel);
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
    public delegate void InspectorEvents_10_CloseEventHandler();

    public interface ItemsEvents_Event
    {
        event ItemsEvents_ItemAddEventHandler ItemAdd;
        event ItemsEvents_ItemChangeEventHandler ItemChange;
        event ItemsEvents_ItemRemoveEventHandler ItemRemove;
    }

    /// <summary>The items of a folder (or a Restrict result).</summary>
    public interface Items : _Items, ItemsEvents_Event
    {
        int Count { get; }
        object this[object Index] { get; }
        object Add(object Type = null);
    }

    public interface NameSpace : _NameSpace
    {
        string Type { get; }
    }

    public interface Folders : IEnumerable
    {
        int Count { get; }
        MAPIFolder this[object Index] { get; }
    }

    public interface Attachment
    {
        string DisplayName { get; }
        string FileName { get; }
    }

    public interface Accounts : IEnumerable
    {
        int Count { get; }
    }

    public interface _Application
    {
        string Name { get; }
        /// <summary>"major.minor.build.revision"; the add-ins read the major number.</summary>
        string Version { get; }
        NameSpace Session { get; }
        Explorers Explorers { get; }
        Inspectors Inspectors { get; }
        Microsoft.Office.Core.COMAddIns COMAddIns { get; }
        NameSpace GetNamespace(string Type);
        object CreateItem(OlItemType ItemType);
        Explorer ActiveExplorer();
        Inspector ActiveInspector();
    }

    public interface Application : _Application
    {
    }

    public interface Explorers : IEnumerable
    {
        int Count { get; }
    }

    public interface InspectorsEvents_Event
    {
        event InspectorsEvents_NewInspectorEventHandler NewInspector;
    }

    public interface Inspectors : IEnumerable, InspectorsEvents_Event
    {
        int Count { get; }
        Inspector Add(object Item);
    }

    public interface Explorer
    {
        Microsoft.Office.Core.CommandBars CommandBars { get; }
        MAPIFolder CurrentFolder { get; }
    }

    public interface InspectorEvents_10_Event
    {
        event InspectorEvents_10_CloseEventHandler Close;
    }

    /// <summary>The window that shows one item.</summary>
    public interface Inspector : InspectorEvents_10_Event
    {
        Microsoft.Office.Core.CommandBars CommandBars { get; }
        object CurrentItem { get; }
        void Display(object Modal = null);
    }

    public interface ItemEvents_10_Event
    {
        /// <summary>Raised when the item is saved, before it is written.</summary>
        event ItemEvents_10_WriteEventHandler Write;
    }

    public interface _AppointmentItem
    {
        string EntryID { get; }
        object Parent { get; }
        string Subject { get; set; }
        string Location { get; set; }
        string BillingInformation { get; set; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        /// <summary>Minutes.</summary>
        int Duration { get; set; }
        OlBusyStatus BusyStatus { get; set; }
        OlSensitivity Sensitivity { get; set; }
        DateTime CreationTime { get; }
        DateTime LastModificationTime { get; }
        bool IsRecurring { get; }
        OlRecurrenceState RecurrenceState { get; }
        Inspector GetInspector { get; }
        void Save();
        void Delete();
        void Display(object Modal = null);
    }

    public interface AppointmentItem : _AppointmentItem, ItemEvents_10_Event
    {
    }

    public interface _ContactItem
    {
        string EntryID { get; }
        object Parent { get; }
        string Subject { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string FullName { get; }
        string CompanyName { get; set; }
        string Department { get; set; }
        string JobTitle { get; set; }
        string Companies { get; set; }
        string BusinessTelephoneNumber { get; set; }
        string BusinessFaxNumber { get; set; }
        string MobileTelephoneNumber { get; set; }
        string PagerNumber { get; set; }
        string Email1Address { get; set; }
        string Email2Address { get; set; }
        string HomeAddressStreet { get; set; }
        string HomeAddressCity { get; set; }
        string HomeAddressState { get; set; }
        string HomeAddressPostalCode { get; set; }
        string HomeTelephoneNumber { get; set; }
        string HomeFaxNumber { get; set; }
        Inspector GetInspector { get; }
        void Save();
        void Delete();
        void Display(object Modal = null);
    }

    public interface ContactItem : _ContactItem, ItemEvents_10_Event
    {
    }
}
