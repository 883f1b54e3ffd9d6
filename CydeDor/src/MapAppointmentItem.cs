/*
 * Copies one Outlook appointment into a plain object whose properties share a dirty flag. Every
 * setter compares against the stored value and sets IsPropertyValueChanged only on a real change.
 * The constructors copy the Outlook fields through those setters and then reset the flag, so a
 * freshly loaded item starts unchanged. EndDate derives the end from the occurrence start plus
 * Duration, and GetSubject turns the appointment into a status comment according to DASettings.
 */
using System;
using System.Data;
using HelperLibrary;
using CydeDor;
using static CydeDor.EIOBoardData;

namespace CydeDor
{
    public class MapAppointmentItem
    {
        #region Private Variables
        private string entryID;
        private string subject;
        private string location;
        private EBSensitivity sensitivity;
        private EBBusyStatus busyStatus;
        private bool sync;
        private bool autoReturn;
        private bool isRecurring;
        private bool isPropertyValueChanged;
        private int statusSys;
        private int returnStatusSys;
        private int duration;
        private int accountSys;
        private int locationSys;
        /// <summary>
        /// New items start on the company calendar and with FutureStatusSys -1; both values stay
        /// until a setter changes them.
        /// </summary>
        private bool companyCalendar = true;
        private int futureStatusSys = -1;
        private DateTime dateCreated = DateTime.MinValue;
        private DateTime dateModified = DateTime.MinValue;

        private DataRow dataRow;
        /// <summary>
        /// Nullable, so an item can exist without a start. It stays null after the parameterless
        /// constructor or a null Outlook item, and EndDate then falls back to End.
        /// </summary>
        private DateTime? occurenceDate;
        private DateTime end;
        #endregion

        #region Non Dependent Variables
        /// <summary>
        /// No constructor here fills this value, so it stays null until assigned. Any change
        /// between null, true and false raises the dirty flag.
        /// </summary>
        private bool? fsHasHigherPrecedence;
        public bool? FSHasHigherPrecedence
        {
            get => this.fsHasHigherPrecedence;
            set
            {
                // Every setter below uses this same-value guard: assigning the current value
                // leaves the dirty flag untouched, so reloading identical data does not mark the
                // item changed.
                if (this.fsHasHigherPrecedence != value)
                {
                    this.fsHasHigherPrecedence = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        #endregion

        #region Common Properties
        public DataRow DataRow
        {
            get { return this.dataRow; }
            set
            {
                // DataRow compares by reference, so assigning a different row with equal contents
                // still counts as a change.
                if (this.dataRow != value)
                {
                    this.dataRow = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public int Duration
        {
            get { return this.duration; }
            set
            {
                if (this.duration != value)
                {
                    this.duration = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public int AccountSys
        {
            get { return this.accountSys; }
            set
            {
                if (this.accountSys != value)
                {
                    this.accountSys = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public int LocationSys
        {
            get { return this.locationSys; }
            set
            {
                if (this.locationSys != value)
                {
                    this.locationSys = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public int FutureStatusSys
        {
            get => this.futureStatusSys;
            set
            {
                if (this.futureStatusSys != value)
                {
                    this.futureStatusSys = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public int ReturnStatusSys
        {
            get { return this.returnStatusSys; }
            set
            {
                if (this.returnStatusSys != value)
                {
                    this.returnStatusSys = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public int StatusSys
        {
            get { return this.statusSys; }
            set
            {
                if (this.statusSys != value)
                {
                    this.statusSys = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public bool CompanyCalendar
        {
            get
            {
                return this.companyCalendar;
            }
            set
            {
                if (this.companyCalendar != value)
                {
                    this.companyCalendar = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public bool IsRecurring
        {
            get { return this.isRecurring; }
            set
            {
                if (this.isRecurring != value)
                {
                    this.isRecurring = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public bool AutoReturn
        {
            get { return this.autoReturn; }
            set
            {
                if (this.autoReturn != value)
                {
                    this.autoReturn = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public bool Sync
        {
            get { return this.sync; }
            set
            {
                if (this.sync != value)
                {
                    this.sync = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public EBBusyStatus BusyStatus
        {
            get { return this.busyStatus; }
            set
            {
                if (this.busyStatus != value)
                {
                    this.busyStatus = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public EBSensitivity Sensitivity
        {
            get { return this.sensitivity; }
            set
            {
                if (this.sensitivity != value)
                {
                    this.sensitivity = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public string Location
        {
            get { return this.location; }
            set
            {
                // String setters compare by value, so an equal string from a new Outlook read does
                // not mark the item changed. Changing null to an empty string does.
                if (this.location != value)
                {
                    this.location = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public string Subject
        {
            get { return this.subject; }
            set
            {
                if (this.subject != value)
                {
                    this.subject = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public string EntryID
        {
            get { return this.entryID; }
            set
            {
                if (this.entryID != value)
                {

                    this.entryID = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public DateTime DateCreated
        {
            get { return this.dateCreated; }
            set
            {
                if (this.dateCreated != value)
                {
                    this.dateCreated = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public DateTime End
        {
            get { return this.end; }
            set
            {
                if (this.end != value)
                {
                    this.end = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        public DateTime DateModified
        {
            get { return this.dateModified; }
            set
            {
                if (this.dateModified != value)
                {
                    this.dateModified = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }
        /// <summary>
        /// The setters above only ever set this flag to true. Clearing it is done by the
        /// constructors here or by callers through this setter.
        /// </summary>
        public bool IsPropertyValueChanged
        {
            get
            {
                return this.isPropertyValueChanged;
            }
            set
            {
                this.isPropertyValueChanged = value;
            }
        }

        #endregion
        #region Constructors

        public MapAppointmentItem() { }
        public MapAppointmentItem(Microsoft.Office.Interop.Outlook.AppointmentItem item)
        {
            try
            {
                // A null item leaves every field at its default, including a null start.
                if (item != null)
                {
                    // Values go through the property setters, each of which raises the dirty flag;
                    // the flag is cleared again at the end of the block.
                    this.EntryID = item.EntryID;
                    this.Subject = item.Subject;
                    this.Location = item.Location;
                    // These casts carry Outlook's numeric enum values straight over, so
                    // EBSensitivity and EBBusyStatus must keep the same underlying numbers as
                    // Outlook's sensitivity and busy status.
                    this.Sensitivity = (EBSensitivity)item.Sensitivity;
                    this.BusyStatus = (EBBusyStatus)item.BusyStatus;
                    // The start is stored in the field directly, bypassing the OccurenceDate
                    // setter.
                    occurenceDate = item.Start;
                    this.Duration = item.Duration;
                    this.End = item.End;
                    this.DateCreated = item.CreationTime;
                    this.DateModified = item.LastModificationTime;
                    this.IsRecurring = item.IsRecurring;

                    this.IsPropertyValueChanged = false;
                }
            }
            catch (System.ArgumentException ex)
            {
                // Subject and EntryID in the message hold whatever was assigned before the
                // failure, so both may be null when the first Outlook read throws.
                throw new System.ArgumentException(string.Format("{0}{1}Invalid appointment {2}, EntryID: {3}", ex.Message, Environment.NewLine, this.Subject, this.EntryID), ex);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // COM failures are rethrown as COMExtException, keeping the original error code
                // and the original exception as inner.
                throw new COMExtException(string.Format("{0}{1}Invalid Appointment: {2}, Entry ID: {3}", ex.Message, Environment.NewLine, this.Subject, this.EntryID), ex.ErrorCode, ex);
            }
        }
        public MapAppointmentItem(Microsoft.Office.Interop.Outlook.AppointmentItem item, DateTime OccurenceDate)
            : this(item)
        {
            // Replaces the start copied from item.Start with the given date. The setter raises the
            // dirty flag whenever the two dates differ, so the flag is reset a second time.
            this.OccurenceDate = OccurenceDate;
            this.IsPropertyValueChanged = false;
        }

        #endregion

        #region Common Public Methods

        public DateTime OccurenceDate
        {
            get
            {
                // Throws InvalidOperationException when no start was ever recorded, which happens
                // after the parameterless constructor or a null Outlook item.
                return this.occurenceDate.Value;
            }
            set
            {
                if (this.occurenceDate != value)
                {
                    this.occurenceDate = value;
                    this.IsPropertyValueChanged = true;
                }
            }
        }

        public DateTime EndDate
        {
            get
            {
                DateTime ed;

                // Requires EntryID. With a start known, the end is computed rather than read:
                // start 09:00 with Duration 90 gives 10:30. Without a start, the stored End is
                // used. With no EntryID the getter throws PException even if End was set.
                if (this.EntryID != null && this.occurenceDate != null)
                {
                    ed = this.occurenceDate.Value.AddMinutes(this.Duration);
                }
                else if (this.EntryID != null)
                {
                    ed = this.End;
                }
                else
                {
                    throw new PException("Invalid End Date.");
                }

                return ed;
            }
        }

        /// <summary>
        /// Returns the end date of the appointment.
        /// </summary>
        public DateTime ModifiedEndDate
        {
            get
            {
                // Same value and same PException as EndDate.
                return this.EndDate;
            }
        }
        /// <summary>
        /// This method will return the appointment subject to be used as status comment, according to the comment settings.
        /// </summary>
        public string GetSubject()
        {
            // The checks run in a fixed order: the blank-comment setting wins over everything,
            // then a sensitivity label, then subject plus location.
            if (DASettings.SetCommentBlank)
            {
                return string.Empty;
            }
            string subject = string.Empty;
            // Each label applies only when the sensitivity matches and its DASettings switch is
            // on. A private item with SetCommentForPrivateEvents off falls through to its real
            // subject.
            if (this.Sensitivity == EBSensitivity.Confidential && DASettings.SetCommentForConfidentialEvents)
            {
                return "Confidential Event";
            }
            else if (this.Sensitivity == EBSensitivity.Personal && DASettings.SetCommentForPersonalEvents)
            {
                return "Personal Event";
            }
            else if (this.Sensitivity == EBSensitivity.Private && DASettings.SetCommentForPrivateEvents)
            {
                return "Private Event";
            }

            if (!string.IsNullOrEmpty(this.Subject))
            {
                subject += this.Subject;
            }
            // The location is tested after trimming but appended as stored. Subject Review with
            // location Room 2 gives Review (Room 2). An empty subject gives (Room 2) once the
            // final Trim drops the leading space.
            if (DASettings.ShowOutlookLocationInStatusComment &&
                this.Location != null && this.Location.Trim().Length > 0)
            {
                subject = subject + " (" + this.Location + ")";
            }

            return subject.Trim();
        }

        #endregion
    }
}
