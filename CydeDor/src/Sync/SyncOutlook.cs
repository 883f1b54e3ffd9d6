/*
 * Implements ISync against Outlook's object model, with appointments in the default calendar and
 * contacts in the default contacts folder. The sync methods reach Outlook only through the
 * Application property, so each throws InvalidOperationException when the host has no Outlook;
 * IsOLInstalled lets callers check first. Appointments are keyed by entry id. When occurrences are
 * expanded, each occurrence of a recurring series is keyed "entry id|start ticks", so occurrences
 * never collide with each other or with their series. Contacts are matched by entry id first, then
 * by the ContactSys that CopyToOutlook writes. SyncContacts, CheckExistingContacts and GetContact
 * all rely on that written key.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using GlobalLibrary;
using HelperLibrary;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;

namespace CydeDor.Sync
{
    /// <summary>
    /// Outlook as the board's calendar and contact store, through Outlook's object model: the
    /// Application comes from the host (EIOBoardData.Actions.OutlookApplication), the calendar and
    /// contacts are its default folders. Board contacts carry their ContactSys in the Outlook
    /// contact's Companies field (the sync key MapContactItem reads).
    /// </summary>
    public class SyncOutlook : ISync
    {
        /// <summary>The date format of Outlook's Restrict filters.</summary>
        private const string QueryDateFormat = "MM/dd/yyyy hh:mm tt";

        /// <summary>
        /// Created once, when the class is first used; Current hands out this instance.
        /// </summary>
        private static readonly SyncOutlook current = new SyncOutlook();

        /// <summary>The one Outlook store.</summary>
        public static SyncOutlook Current
        {
            get { return current; }
        }

        #region Static members

        /// <summary>
        /// Whether Outlook can be used: Outlook is registered (HKEY_CLASSES_ROOT\Outlook.Application
        /// \CurVer), or the host hands an Outlook application. The registry is read first, so that
        /// asking does not open Outlook.
        /// </summary>
        public static bool IsOLInstalled
        {
            get
            {
                try
                {
                    // OpenSubKey gives null when the key is missing, and GetValue(null) reads the
                    // key's default value, which holds the registered version.
                    using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("Outlook.Application\\CurVer"))
                    {
                        if (key != null && !string.IsNullOrEmpty(Convert.ToString(key.GetValue(null))))
                            return true;
                    }
                    // With no registration, Outlook still counts when the host already holds an
                    // Application.
                    return EIOBoardData.Actions != null && EIOBoardData.Actions.OutlookApplication != null;
                }
                catch (System.Exception ex)
                {
                    // Any failure, such as a registry access error, is traced and reported as not
                    // installed.
                    Trace.WriteLine("[SyncOutlook]: " + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// The Restrict filter of the items that overlap start..end (begin before end and end after
        /// start), in Outlook's date format.
        /// </summary>
        public static string FormQuery(DateTime start, DateTime end)
        {
            // The test is strict on both sides, with start and end crossed. For a range of
            // 09:00–10:00, an item from 08:30 to 09:15 matches, but one ending exactly at 09:00
            // does not. InvariantCulture keeps the separators and AM/PM in the form the filter
            // expects, whatever the user's locale.
            return string.Format("[Start] < '{0}' AND [End] > '{1}'",
                end.ToString(QueryDateFormat, CultureInfo.InvariantCulture), start.ToString(QueryDateFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The entry id of an Outlook item (appointment, contact, or any item with an EntryID).
        /// </summary>
        public static string GetEntryID<TOutlookItem>(TOutlookItem item)
        {
            // Copying into object lets the type tests work on a generic parameter; a value-type
            // argument is never null here.
            object o = item;
            if (o == null)
                return null;
            if (o is AppointmentItem)
                return ((AppointmentItem)o).EntryID;
            if (o is ContactItem)
                return ((ContactItem)o).EntryID;
            // Other item types are read through a public EntryID property by reflection; without
            // one the result is null.
            PropertyInfo property = o.GetType().GetProperty("EntryID");
            return property != null ? Convert.ToString(property.GetValue(o, null)) : null;
        }

        #endregion

        #region ISync

        public SynchronizationInterface SyncType
        {
            get { return SynchronizationInterface.Outlook; }
        }

        public string Name
        {
            get { return "Outlook"; }
        }

        public Image Image16
        {
            get { return IsOLInstalled ? Properties.Resources.Outlook16 : Properties.Resources.BrokenOutlook16; }
        }

        public bool IsInstalled
        {
            get { return IsOLInstalled; }
        }

        /// <summary>
        /// status and subject both null means "remove"; otherwise the appointment is created or
        /// updated. The entry id the caller should keep is returned, or null once nothing remains.
        /// </summary>
        public string SyncAppointment(DateTime start, DateTime end, string status, string subject, string entryID)
        {
            // An occurrence of a recurring appointment (key "entry id|start ticks", see
            // GetAppointments) belongs to its series, which the board does not change.
            if (!string.IsNullOrEmpty(entryID) && entryID.IndexOf('|') >= 0)
                return status == null && subject == null ? null : entryID;

            // A stored id that no longer finds an item counts as a new appointment.
            AppointmentItem item = string.IsNullOrEmpty(entryID) ? null : this.FindAppointment(entryID);

            if (status == null && subject == null)
            {
                // Nothing to show any more: the appointment goes.
                if (item != null)
                    item.Delete();
                return null;
            }

            if (item == null)
                item = (AppointmentItem)this.Application.CreateItem(OlItemType.olAppointmentItem);
            item.Start = start;
            // An end before the start is clamped to a zero-length appointment.
            item.End = end < start ? start : end;
            // The subject falls back to the status text.
            item.Subject = string.IsNullOrEmpty(subject) ? status : subject;
            item.BusyStatus = OlBusyStatus.olBusy;
            item.Save();
            // The entry id is read after Save, so a new item returns its id for the caller's next
            // call.
            return item.EntryID;
        }

        public MapArrayList<string, MapAppointmentItem> GetAppointments(object folder, DateTime start, DateTime end, bool expandRecurrences)
        {
            // Anything that is not a MAPIFolder, including null, falls back to the default
            // calendar.
            MAPIFolder calendar = folder as MAPIFolder ?? this.NameSpace.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
            Microsoft.Office.Interop.Outlook.Items items = calendar.Items;
            // Outlook expands recurrences only when the items are sorted by Start before
            // IncludeRecurrences is set and Restrict is applied, so this order matters.
            items.Sort("[Start]", Type.Missing);
            items.IncludeRecurrences = expandRecurrences;

            MapArrayList<string, MapAppointmentItem> result = new MapArrayList<string, MapAppointmentItem>();
            foreach (object o in items.Restrict(FormQuery(start, end)))
            {
                AppointmentItem item = o as AppointmentItem;
                if (item == null)
                    continue;
                if (expandRecurrences && item.IsRecurring)
                    result.Add(item.EntryID + "|" + item.Start.Ticks, new MapAppointmentItem(item, item.Start));
                else
                    result.Add(item.EntryID, new MapAppointmentItem(item));
            }
            result.Sort();
            return result;
        }

        public MapContactItem GetContact(int contactSys, string emailAddress, string lastName, string firstName)
        {
            // One pass over all contacts collects a candidate for each of three kinds of match.
            // The else-if chain means an item is tested for email only when it is not taken as the
            // key match, and for name only when neither of the earlier matches took it.
            ContactItem byKey = null, byEmail = null, byName = null;
            // The same invariant form CopyToOutlook writes, so 1234 matches "1234" regardless of
            // locale.
            string key = contactSys.ToString(CultureInfo.InvariantCulture);
            foreach (ContactItem item in this.Contacts())
            {
                if (byKey == null && item.Companies == key)
                    byKey = item;
                else if (byEmail == null && !string.IsNullOrEmpty(emailAddress) && string.Equals(item.Email1Address, emailAddress, StringComparison.OrdinalIgnoreCase))
                    byEmail = item;
                else if (byName == null && !string.IsNullOrEmpty(lastName) && string.Equals(item.LastName, lastName, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(item.FirstName ?? string.Empty, firstName ?? string.Empty, StringComparison.OrdinalIgnoreCase))
                    byName = item;
            }
            // A key match wins over an email match, which wins over a name match. For example, if
            // one contact has the right email and another holds the key, the key holder is
            // returned.
            ContactItem found = byKey ?? byEmail ?? byName;
            return found != null ? new MapContactItem(found) : null;
        }

        public void SyncContacts(MapContactItem[] contacts)
        {
            // A null array is ignored. Entries without a user, or with Sync not yet decided
            // (null), are skipped.
            if (contacts == null)
                return;
            foreach (MapContactItem contact in contacts)
            {
                if (contact == null || contact.User == null || !contact.Sync.HasValue)
                    continue;

                ContactItem item = this.FindContact(contact);
                if (contact.Sync.Value)
                {
                    if (item == null)
                        item = (ContactItem)this.Application.CreateItem(OlItemType.olContactItem);
                    CopyToOutlook(contact, item);
                    item.Save();
                    // The new entry id and key are written back, so the next FindContact matches
                    // this contact directly by id.
                    contact.EntryID = item.EntryID;
                    contact.SyncKey = contact.User.ContactSys;
                }
                else if (item != null)
                {
                    item.Delete();
                    contact.EntryID = null;
                }
            }
        }

        /// <summary>
        /// Sync and EntryID are overwritten to reflect only whether Outlook holds the contact now.
        /// </summary>
        public void CheckExistingContacts(MapContactItem[] contacts)
        {
            if (contacts == null)
                return;
            foreach (MapContactItem contact in contacts)
            {
                if (contact == null || contact.User == null)
                    continue;
                ContactItem item = this.FindContact(contact);
                contact.Sync = item != null;
                contact.EntryID = item != null ? item.EntryID : null;
            }
        }

        #endregion

        #region Outlook access

        /// <summary>
        /// Read on every use, so a host that drops or replaces its Application is seen at once.
        /// </summary>
        private Application Application
        {
            get
            {
                Application application = EIOBoardData.Actions != null ? EIOBoardData.Actions.OutlookApplication : null;
                if (application == null)
                    throw new InvalidOperationException("Outlook is not available.");
                return application;
            }
        }

        private NameSpace NameSpace
        {
            // Every call asks Outlook for the MAPI namespace again.
            get { return this.Application.GetNamespace("MAPI"); }
        }

        /// <summary>
        /// The calendar's appointment with the entry id, or null (deleted items no longer count).
        /// </summary>
        private AppointmentItem FindAppointment(string entryID)
        {
            // A linear scan of the whole default calendar; an item moved to another folder is not
            // found and counts as missing.
            foreach (object o in this.NameSpace.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items)
            {
                AppointmentItem item = o as AppointmentItem;
                if (item != null && item.EntryID == entryID)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Yields lazily and drops the entries of the contacts folder that are not ContactItem, so
        /// callers can cast each entry to ContactItem.
        /// </summary>
        private IEnumerable Contacts()
        {
            foreach (object o in this.NameSpace.GetDefaultFolder(OlDefaultFolders.olFolderContacts).Items)
            {
                if (o is ContactItem)
                    yield return o;
            }
        }

        /// <summary>
        /// Outlook's copy of a board contact in the contacts folder: by entry id, else by sync key
        /// (its ContactSys).
        /// </summary>
        private ContactItem FindContact(MapContactItem contact)
        {
            // An entry id match ends the scan at once. A key match is only remembered, so a later
            // entry id match still wins. For example, with the stored id on the tenth item and
            // "1234" in Companies on the second, the tenth is returned.
            string key = contact.User.ContactSys.ToString(CultureInfo.InvariantCulture);
            ContactItem byKey = null;
            foreach (ContactItem item in this.Contacts())
            {
                if (!string.IsNullOrEmpty(contact.EntryID) && item.EntryID == contact.EntryID)
                    return item;
                if (byKey == null && item.Companies == key)
                    byKey = item;
            }
            return byKey;
        }

        /// <summary>
        /// The board contact's fields into the Outlook contact (the reverse of MapContactItem's
        /// constructor).
        /// </summary>
        private static void CopyToOutlook(MapContactItem contact, ContactItem item)
        {
            UserInfo user = contact.User;
            item.FirstName = user.FirstName;
            item.LastName = user.LastName;
            item.BusinessTelephoneNumber = user.Phone;
            item.BusinessFaxNumber = user.Fax;
            item.Email1Address = user.EmailAddress;
            item.JobTitle = user.Position;
            item.MobileTelephoneNumber = user.Cell;
            item.PagerNumber = user.Pager;
            item.CompanyName = user.OrganizationName;
            item.Department = user.LocationName;
            item.HomeAddressStreet = user.HomeAddress;
            item.HomeAddressCity = user.HomeCity;
            item.HomeAddressState = user.HomeState;
            item.HomeAddressPostalCode = user.HomeZip;
            item.HomeTelephoneNumber = user.HomePhone;
            item.HomeFaxNumber = user.HomeFax;
            item.Email2Address = user.HomeEMail;
            // Every field above is overwritten, even with empty values, and Companies always
            // receives the key that later lookups match on.
            item.Companies = user.ContactSys.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
