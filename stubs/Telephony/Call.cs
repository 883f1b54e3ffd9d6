// Stand-in for a call on the telephone system behind TAPI (see Exchange.cs).
using System;
using System.Collections.Generic;
using System.Threading;

namespace Telephony
{
    /// <summary>
    /// A call on a line. Between two lines of the exchange each side has its own call (Peer);
    /// an outside party has none.
    /// </summary>
    public class Call
    {
        private Timer farEndAnswer;

        internal Call(Line line, bool isOutgoing, string callerId, string callerName, string calledId, string calledName,
            List<CallEventArgs> notices)
        {
            Id = Exchange.NextCallId();
            Line = line;
            IsOutgoing = isOutgoing;
            CallerId = callerId;
            CallerName = callerName;
            CalledId = calledId;
            CalledName = calledName;
            State = isOutgoing ? LineCallState.Dialing : LineCallState.Offering;
            line.calls.Add(this);
            notices.Add(new CallEventArgs(this, LineCallState.Idle, true));
        }

        public int Id { get; private set; }
        public Line Line { get; private set; }
        public bool IsOutgoing { get; private set; }
        public string CallerId { get; private set; }
        public string CallerName { get; private set; }
        public string CalledId { get; private set; }
        public string CalledName { get; private set; }
        public LineCallState State { get; private set; }

        /// <summary>True while the other side is another line of the exchange.</summary>
        public bool IsInternal
        {
            get { return Peer != null; }
        }

        /// <summary>True for a call that reached the line by a transfer.</summary>
        public bool IsTransferred { get; private set; }

        /// <summary>The other party's number.</summary>
        public string OtherPartyId
        {
            get { return IsOutgoing ? CalledId : CallerId; }
        }

        internal Call Peer { get; set; }

        /// <summary>Takes an offered call, so it rings here; it is then answered or dropped.</summary>
        public void Accept()
        {
            Exchange.Change(n => Move(n, "accepted", LineCallState.Accepted, LineCallState.Offering));
        }

        /// <summary>Answers an offered call; the caller's side connects too.</summary>
        public void Answer()
        {
            Exchange.Change(n =>
            {
                Move(n, "answered", LineCallState.Connected, LineCallState.Offering, LineCallState.Accepted);
                if (Peer != null)
                    Peer.SetState(LineCallState.Connected, n);
                return true;
            });
        }

        public void Hold()
        {
            Exchange.Change(n => Move(n, "held", LineCallState.OnHold, LineCallState.Connected));
        }

        public void Unhold()
        {
            Exchange.Change(n => Move(n, "taken off hold", LineCallState.Connected, LineCallState.OnHold));
        }

        /// <summary>
        /// Hangs up: the call goes idle and leaves the line; the other line's side is disconnected.
        /// Dropping an idle call does nothing.
        /// </summary>
        public void Drop()
        {
            Exchange.Change(n =>
            {
                if (State == LineCallState.Idle)
                    return false;
                if (Peer != null)
                {
                    Peer.SetState(LineCallState.Disconnected, n);
                    Peer.Peer = null;
                    Peer = null;
                }
                SetState(LineCallState.Idle, n);
                return true;
            });
        }

        /// <summary>
        /// Blind transfer: the other party goes on with the number given and this call ends. A line
        /// of the exchange at that number is offered the call.
        /// </summary>
        public void BlindTransfer(string number)
        {
            if (string.IsNullOrEmpty(number))
                throw new ArgumentException("There is no number to transfer to.");
            Line target = Exchange.FindLine(number);
            Exchange.Change(n =>
            {
                Move(n, "transferred", State, LineCallState.Connected, LineCallState.OnHold);
                Call other = Peer;
                Peer = null;
                if (other != null)
                    other.Peer = null;
                if (target != null && target != Line)
                {
                    Call transferred = new Call(target, false, OtherPartyId, IsOutgoing ? CalledName : CallerName, number, null, n);
                    transferred.IsTransferred = true;
                    if (other != null)
                    {
                        transferred.Peer = other;
                        other.Peer = transferred;
                    }
                }
                SetState(LineCallState.Idle, n);
                return true;
            });
        }

        /// <summary>The outside party answers a call placed to it.</summary>
        public void AnswerFarEnd()
        {
            Exchange.Change(n =>
            {
                if (Peer == null && (State == LineCallState.Dialing || State == LineCallState.Ringback))
                    SetState(LineCallState.Connected, n);
                return true;
            });
        }

        /// <summary>The outside party hangs up; the call is disconnected until it is dropped here.</summary>
        public void HangUpFarEnd()
        {
            Exchange.Change(n =>
            {
                if (Peer == null && State != LineCallState.Idle && State != LineCallState.Disconnected)
                    SetState(LineCallState.Disconnected, n);
                return true;
            });
        }

        internal void ScheduleFarEndAnswer()
        {
            if (Exchange.AnswerDelay <= TimeSpan.Zero)
                AnswerFarEnd();
            else
                farEndAnswer = new Timer(_ => AnswerFarEnd(), null, Exchange.AnswerDelay, Timeout.InfiniteTimeSpan);
        }

        internal void SetState(LineCallState state, List<CallEventArgs> notices)
        {
            if (State == state)
                return;
            LineCallState old = State;
            State = state;
            if (state == LineCallState.Idle)
            {
                Line.calls.Remove(this);
                if (farEndAnswer != null)
                    farEndAnswer.Dispose();
            }
            notices.Add(new CallEventArgs(this, old, false));
        }

        private bool Move(List<CallEventArgs> notices, string action, LineCallState state, params LineCallState[] from)
        {
            if (Array.IndexOf(from, State) < 0)
                throw new InvalidOperationException(string.Format("Call {0} is {1}; it cannot be {2}.", Id, State, action));
            SetState(state, notices);
            return true;
        }
    }
}
