using System;
using System.Windows.Forms;

namespace CydeDor
{
    /// <summary>
    /// Members of the state class that its parts call under the spellings of another version and
    /// that no part declares: the two short forms of SetStatusOrShowForm used when the logon, the
    /// logoff and the return from idle set the user's default status.
    /// </summary>
    public static partial class EIOBoardData
    {
        /// <summary>
        /// Sets the current user's status to value (the logoff and return-from-idle defaults), or
        /// opens the status form first when showUpdateStatusForm asks to confirm it. The status
        /// fields are filled in as for any automatic change. passCounter and
        /// freezeStatusHistoryItems are taken for what the full form already does: the change
        /// counts as the user's, and the status history is written by the status change itself.
        /// </summary>
        public static DialogResult SetStatusOrShowForm(bool passCounter, int value, bool showUpdateStatusForm, bool freezeStatusHistoryItems = false)
        {
            return SetStatusOrShowForm(null, showUpdateStatusForm, true, value, null, null, null, false, false, null, null, null, null, true);
        }

        /// <summary>
        /// Sets the current user's status to statusID with comment (the logon default), or opens
        /// the status form when showStatusPopup asks to confirm it. calStatusID is the status to
        /// return to (null: none), fromTime the return time (null: none); isCurrentState fills the
        /// other status fields in from the current state. assignToGroup has no counterpart: the
        /// status is the user's own.
        /// </summary>
        public static DialogResult SetStatusOrShowForm(int? calStatusID, bool showStatusPopup, bool assignToGroup, int statusID, string comment, DateTime? fromTime, bool isCurrentState)
        {
            return SetStatusOrShowForm(null, showStatusPopup, true, statusID, calStatusID, comment, fromTime, fromTime.HasValue, false, null, null, null, null, isCurrentState);
        }
    }
}
