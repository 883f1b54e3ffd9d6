using System;

namespace CydeDor
{
    /// <summary>
    /// A call history record was added or changed (ChatClass.CallHistoryChanged).
    /// </summary>
    public class CallHistoryChangedEventArgs : EventArgs
    {
        /// <param name="callHistorySys">The record, or null when unknown.</param>
        /// <param name="update">True when an existing record was updated, false when it was inserted.</param>
        /// <param name="isServerMode">True when the call came through the TAPI server rather than the local line.</param>
        public CallHistoryChangedEventArgs(int? callHistorySys, bool update, bool isServerMode)
        {
            CallHistorySys = callHistorySys;
            Update = update;
            IsServerMode = isServerMode;
        }

        public int? CallHistorySys { get; private set; }
        public bool Update { get; private set; }
        public bool IsServerMode { get; private set; }
    }

    /// <summary>
    /// A wizard page asks to move on (IsNext) or back.
    /// </summary>
    public class ShowPageEventArgs : EventArgs
    {
        public ShowPageEventArgs(bool isNext)
        {
            IsNext = isNext;
        }

        public bool IsNext { get; private set; }
    }
}
