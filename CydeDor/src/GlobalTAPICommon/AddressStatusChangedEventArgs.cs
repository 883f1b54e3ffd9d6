using System;
using GlobalTAPICommon.Enums;

namespace GlobalTAPICommon
{
    /// <summary>
    /// The monitored address changed: a call on it started (IsActive) or ended, or the other
    /// party's name became known. CallCount is the number of calls on the address after the change.
    /// </summary>
    public class AddressStatusChangedEventArgs : EventArgs
    {
        public AddressStatusChangedEventArgs()
        {
        }

        public AddressStatusChangedEventArgs(int callId, string extension, AddressStatusChangeType changeType, bool isActive, bool isCaller,
            string remotePartyName, CallOrigin callOrigin, CallReasons callReason, CallState callState, string callerId, string callerName,
            string calledId, string calledName, int callCount)
        {
            CallId = callId;
            Extension = extension;
            ChangeType = changeType;
            IsActive = isActive;
            IsCaller = isCaller;
            RemotePartyName = remotePartyName;
            CallOrigin = callOrigin;
            CallReason = callReason;
            CallState = callState;
            CallerId = callerId;
            CallerName = callerName;
            CalledId = calledId;
            CalledName = calledName;
            CallCount = callCount;
        }

        public int CallId { get; set; }
        public string Extension { get; set; }
        public AddressStatusChangeType ChangeType { get; set; }
        public bool IsActive { get; set; }

        /// <summary>True when the monitored address placed the call.</summary>
        public bool IsCaller { get; set; }

        public string RemotePartyName { get; set; }
        public CallOrigin CallOrigin { get; set; }
        public CallReasons CallReason { get; set; }
        public CallState CallState { get; set; }
        public string CallerId { get; set; }
        public string CallerName { get; set; }
        public string CalledId { get; set; }
        public string CalledName { get; set; }
        public int CallCount { get; set; }
    }
}
