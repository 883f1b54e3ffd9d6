// Stand-in for a line of the telephone system behind TAPI (see Exchange.cs).
using System;
using System.Collections.Generic;

namespace Telephony
{
    /// <summary>
    /// One extension's line and the calls on it.
    /// </summary>
    public class Line
    {
        internal readonly List<Call> calls = new List<Call>();

        internal Line(string extension)
        {
            Extension = extension;
        }

        public string Extension { get; private set; }

        /// <summary>A call appeared on the line or changed state.</summary>
        public event EventHandler<CallEventArgs> CallChanged;

        /// <summary>The calls on the line that are not idle.</summary>
        public Call[] Calls
        {
            get
            {
                lock (Exchange.Sync)
                    return calls.ToArray();
            }
        }

        /// <summary>
        /// Places a call: it goes Dialing, then Ringback while the other side rings. Another line of
        /// the exchange is offered the call and connects when it answers; any other number is an
        /// outside party that answers after Exchange.AnswerDelay.
        /// </summary>
        public Call Dial(string number)
        {
            if (string.IsNullOrEmpty(number))
                throw new ArgumentException("There is no number to dial.");
            Line callee = Exchange.FindLine(number);
            if (callee == this)
                callee = null;
            Call call = Exchange.Change(n =>
            {
                Call outgoing = new Call(this, true, Extension, Extension, number, null, n);
                if (callee != null)
                {
                    outgoing.Peer = new Call(callee, false, Extension, Extension, number, null, n);
                    outgoing.Peer.Peer = outgoing;
                }
                outgoing.SetState(LineCallState.Ringback, n);
                return outgoing;
            });
            if (callee == null)
                call.ScheduleFarEndAnswer();
            return call;
        }

        internal void Raise(CallEventArgs e)
        {
            EventHandler<CallEventArgs> handler = CallChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
