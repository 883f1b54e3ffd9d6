/*
 * Holds a set of flags, two integer statuses, a start time and an Outlook recurrence state, and
 * records in IsChanged whether any tracked value was edited. Each tracked setter compares before
 * storing and sets IsChanged only on a real difference, so a caller can read IsChanged to decide
 * whether anything needs handling.
 */
using CydeDor;
using System;

namespace CydeDor
{
    public class EbRibbonData
    {
        private bool sync;
        private bool autoReturn;
        private bool isChanged;
        private bool isEventAdd;
        private bool preregGuests;
        private int statusSys;
        private int returnStatusSys;
        private Microsoft.Office.Interop.Outlook.OlRecurrenceState recState;
        /// <summary>
        /// MinValue marks a start that has not been set yet; the Start setter uses it to tell a
        /// first assignment from an edit.
        /// </summary>
        private DateTime start = DateTime.MinValue;

        /// <summary>
        /// Plain storage: changing IsEventAdd or RecState never sets IsChanged.
        /// </summary>
        public bool IsEventAdd
        {
            get => isEventAdd;
            set { isEventAdd = value; }
        }
        public Microsoft.Office.Interop.Outlook.OlRecurrenceState RecState
        {
            get => recState;
            set { recState = value; }
        }

        public DateTime Start
        {
            get { return start; }
            set
            {
                if (start != value)
                {
                    // The first assignment away from MinValue only stores the value; e.g. MinValue
                    // to 9:00 leaves IsChanged as it was, while 9:00 to 10:00 sets it.
                    if (start != DateTime.MinValue)
                    {
                        IsChanged = true;
                    }
                    start = value;
                }
            }
        }

        public Int32 Status
        {
            get { return statusSys; }
            set
            {
                // Assigning the value already held does nothing, so it never marks the object
                // changed; ReturnStatus and the bool flags below follow the same pattern.
                if (statusSys != value)
                {
                    statusSys = value;
                    IsChanged = true;
                }
            }
        }

        public int ReturnStatus
        {
            get { return returnStatusSys; }
            set
            {
                if (returnStatusSys != value)
                {
                    returnStatusSys = value;
                    IsChanged = true;
                }
            }
        }

        public bool IsSync
        {
            get { return sync; }
            set
            {
                if (sync != value)
                {
                    sync = value;
                    IsChanged = true;
                }
            }
        }
        public bool IsPreregGuests
        {
            get { return preregGuests; }
            set
            {
                if (preregGuests != value)
                {
                    preregGuests = value;
                    IsChanged = true;
                }
            }
        }
        public bool IsAutoReturn
        {
            get { return autoReturn; }
            set
            {
                if (autoReturn != value)
                {
                    autoReturn = value;
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// The setters here only ever set this to true; clearing it is left to the caller, which
        /// can assign false.
        /// </summary>
        public bool IsChanged
        {
            get => isChanged;
            set { isChanged = value; }
        }
    }
}
