using System;
using GlobalTAPICommon.Enums;

namespace GlobalTAPICommon
{
    /// <summary>
    /// A call changed state. Public read/write properties and a parameterless constructor, so the
    /// TAPI server can send it inside a chat message (XML).
    /// </summary>
    public class CallStateChangedEventArgsClass : EventArgs
    {
        public CallStateChangedEventArgsClass()
        {
        }

        /// <summary>
        /// Builds the event from the states, origin and reason by name; a name the enum does not
        /// know gives Unknown.
        /// </summary>
        public CallStateChangedEventArgsClass(int callId, string oldState, string callState, string callerId, string callerName,
            string calledId, string calledName, string callOrigin, string callReason, CallFeatures callFeatures, string address, int callCount)
        {
            CallId = callId;
            OldState = Parse(oldState, CallState.Unknown);
            CallState = Parse(callState, CallState.Unknown);
            CallerId = callerId;
            CallerName = callerName;
            CalledId = calledId;
            CalledName = calledName;
            CallOrigin = Parse(callOrigin, CallOrigin.Unknown);
            CallReason = Parse(callReason, CallReasons.Unknown);
            CallFeatures = callFeatures;
            Address = address;
            CallCount = callCount;
        }

        public int CallId { get; set; }
        public CallState OldState { get; set; }
        public CallState CallState { get; set; }
        public string CallerId { get; set; }
        public string CallerName { get; set; }
        public string CalledId { get; set; }
        public string CalledName { get; set; }
        public CallOrigin CallOrigin { get; set; }
        public CallReasons CallReason { get; set; }
        public CallFeatures CallFeatures { get; set; }

        /// <summary>The monitored address (extension) the call is on.</summary>
        public string Address { get; set; }

        /// <summary>Calls on the address that are not idle.</summary>
        public int CallCount { get; set; }

        /// <summary>
        /// Two events are about the same call when they carry the same call id.
        /// </summary>
        public override bool Equals(object obj)
        {
            CallStateChangedEventArgsClass other = obj as CallStateChangedEventArgsClass;
            return other != null && other.CallId == CallId;
        }

        public override int GetHashCode()
        {
            return CallId;
        }

        private static T Parse<T>(string name, T unknown) where T : struct
        {
            T value;
            return Enum.TryParse(name, out value) ? value : unknown;
        }
    }

    /// <summary>
    /// A call appeared on the address: an incoming call offering, or an outgoing call dialing.
    /// </summary>
    public class NewCallEventArgsClass : CallStateChangedEventArgsClass
    {
    }
}
