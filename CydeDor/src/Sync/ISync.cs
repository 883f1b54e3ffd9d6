using System;
using System.Drawing;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor.Sync
{
    /// <summary>
    /// A calendar and contact store the board synchronizes with (SyncController.ISync is the one
    /// the settings chose).
    /// </summary>
    public interface ISync
    {
        /// <summary>The interface this store stands for.</summary>
        SynchronizationInterface SyncType { get; }

        /// <summary>The store's name as the screens show it ("Outlook").</summary>
        string Name { get; }

        /// <summary>The store's 16x16 image for the sync buttons.</summary>
        Image Image16 { get; }

        /// <summary>Whether the store can be reached on this machine.</summary>
        bool IsInstalled { get; }

        /// <summary>
        /// Writes a board status into the calendar: with entryID, the appointment with that id is
        /// updated (or, when status and subject are both null, deleted); without one, a new
        /// appointment is made. Returns the appointment's entry id (null after a delete). An
        /// occurrence's key (see GetAppointments) leaves its recurring series as it is.
        /// </summary>
        string SyncAppointment(DateTime start, DateTime end, string status, string subject, string entryID);

        /// <summary>
        /// The calendar's appointments that overlap start..end, keyed and sorted by entry id;
        /// folder null is the default calendar. expandRecurrences lists each occurrence of a
        /// recurring appointment (key: entry id + "|" + start ticks) rather than its series once.
        /// </summary>
        MapArrayList<string, MapAppointmentItem> GetAppointments(object folder, DateTime start, DateTime end, bool expandRecurrences);

        /// <summary>
        /// The store's contact for a board contact: the one carrying its ContactSys as sync key,
        /// else the one with its e-mail address, else the one with its last and first name; null
        /// when there is none.
        /// </summary>
        MapContactItem GetContact(int contactSys, string emailAddress, string lastName, string firstName);

        /// <summary>
        /// Writes each contact whose Sync is true into the store (new or updated, keyed by its
        /// ContactSys) and removes the store's copy of each whose Sync is false.
        /// </summary>
        void SyncContacts(MapContactItem[] contacts);

        /// <summary>
        /// Sets Sync and EntryID of each contact from whether the store holds a copy of it.
        /// </summary>
        void CheckExistingContacts(MapContactItem[] contacts);
    }
}
