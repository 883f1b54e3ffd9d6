// Stand-in for the telephone system that TAPI drives: the telephony service provider (TSP) and
// the lines of the exchange behind it, kept in this process. A line exists for every extension
// that is opened or rung. Calls between two of its lines ring the other line; any other number
// is an outside party that answers after AnswerDelay. A test or the README's example rings a
// line with Ring (an outside caller) and ends an outside party's side with HangUpFarEnd.
using System;
using System.Collections.Generic;

namespace Telephony
{
    /// <summary>
    /// States a call goes through on a line.
    /// </summary>
    public enum LineCallState
    {
        Idle,
        Offering,
        Accepted,
        Dialing,
        Ringback,
        Connected,
        OnHold,
        Disconnected
    }

    /// <summary>
    /// What the stand-in provider's lines can do; shown in the settings' property grid.
    /// </summary>
    public class LineCapabilities
    {
        public string ProviderName { get { return Exchange.ProviderName; } }
        public bool CanAccept { get { return true; } }
        public bool CanHold { get { return true; } }
        public bool CanBlindTransfer { get { return true; } }
        public double OutsideAnswerDelaySeconds { get { return Exchange.AnswerDelay.TotalSeconds; } }
    }

    /// <summary>
    /// A call that appeared on a line (IsNew) or changed state.
    /// </summary>
    public class CallEventArgs : EventArgs
    {
        internal CallEventArgs(Call call, LineCallState oldState, bool isNew)
        {
            Call = call;
            OldState = oldState;
            State = call.State;
            IsNew = isNew;
        }

        public Call Call { get; private set; }
        public LineCallState OldState { get; private set; }

        /// <summary>The call's state at this change (it may have moved on since).</summary>
        public LineCallState State { get; private set; }
        public bool IsNew { get; private set; }
    }

    /// <summary>
    /// The exchange: its provider and lines.
    /// </summary>
    public static class Exchange
    {
        public const string ProviderName = "Stand-in Line Provider";

        internal static readonly object Sync = new object();
        private static readonly Dictionary<string, Line> lines = new Dictionary<string, Line>();
        private static int lastCallId;

        static Exchange()
        {
            AnswerDelay = TimeSpan.FromSeconds(2);
        }

        /// <summary>The providers installed on this machine.</summary>
        public static string[] ProviderNames
        {
            get { return new[] { ProviderName }; }
        }

        /// <summary>How long an outside party takes to answer; zero answers at once.</summary>
        public static TimeSpan AnswerDelay { get; set; }

        /// <summary>The provider's line capabilities, or null for a provider that is not installed.</summary>
        public static LineCapabilities GetCapabilities(string providerName)
        {
            return providerName == ProviderName ? new LineCapabilities() : null;
        }

        /// <summary>
        /// The provider's line of an extension, created on first use.
        /// </summary>
        public static Line OpenLine(string providerName, string extension)
        {
            if (providerName != ProviderName)
                throw new ArgumentException(string.Format("The telephony provider '{0}' is not installed.", providerName));
            if (string.IsNullOrEmpty(extension))
                throw new ArgumentException("A line needs an extension.");
            lock (Sync)
            {
                Line line;
                if (!lines.TryGetValue(extension, out line))
                    lines.Add(extension, line = new Line(extension));
                return line;
            }
        }

        /// <summary>
        /// An outside caller rings the extension's line; the call is offered there.
        /// </summary>
        public static Call Ring(string extension, string callerId, string callerName)
        {
            Line line = OpenLine(ProviderName, extension);
            return Change(n => new Call(line, false, callerId, callerName, extension, null, n));
        }

        internal static Line FindLine(string number)
        {
            Line line;
            lock (Sync)
                return number != null && lines.TryGetValue(number, out line) ? line : null;
        }

        internal static int NextCallId()
        {
            return System.Threading.Interlocked.Increment(ref lastCallId);
        }

        /// <summary>
        /// Runs a change under the exchange's lock and then, outside it, tells the lines' listeners
        /// of every call it created or moved, in order.
        /// </summary>
        internal static T Change<T>(Func<List<CallEventArgs>, T> change)
        {
            List<CallEventArgs> notices = new List<CallEventArgs>();
            T result;
            lock (Sync)
                result = change(notices);
            foreach (CallEventArgs notice in notices)
                notice.Call.Line.Raise(notice);
            return result;
        }
    }
}
