using System;

namespace CydeDor
{
    /// <summary>
    /// Raised after the application session status changed (EIOBoardData.SessionStatusChanged).
    /// </summary>
    public class ApplicationSessionStatusEventArgs : EventArgs
    {
        public ApplicationSessionStatusEventArgs(ApplicationSessionStatus oldValue, ApplicationSessionStatus newValue, ApplicationSessionReasons reason)
        {
            OldValue = oldValue;
            NewValue = newValue;
            Reason = reason;
        }

        public ApplicationSessionStatus OldValue { get; private set; }
        public ApplicationSessionStatus NewValue { get; private set; }
        public ApplicationSessionReasons Reason { get; private set; }
    }

    /// <summary>
    /// Raised before the application session status changes; a handler sets Cancel to keep the
    /// current status (EIOBoardData.SessionStatusChanging).
    /// </summary>
    public class CancelApplicationSessionStatusEventArgs : ApplicationSessionStatusEventArgs
    {
        public CancelApplicationSessionStatusEventArgs(ApplicationSessionStatus oldValue, ApplicationSessionStatus newValue, bool cancel, ApplicationSessionReasons reason)
            : base(oldValue, newValue, reason)
        {
            Cancel = cancel;
        }

        public bool Cancel { get; set; }
    }
}
