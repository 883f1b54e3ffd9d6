using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using GlobalTAPICommon;
using GlobalTAPICommon.Enums;
using HelperLibrary;
using Telephony;

namespace GlobalTAPI
{
    /// <summary>
    /// The program's telephony: opens the line of the monitored extension on a provider, places,
    /// answers, holds, transfers and drops its calls, and reports new calls, call state changes
    /// and the address's status (a call started or ended). Events come on the line's thread.
    /// </summary>
    public class TAPI : IDisposable
    {
        private readonly int requestTimeout;
        private readonly object requestLock = new object();
        private readonly List<Line> lines = new List<Line>();
        private string providerName;

        public TAPI() : this(5000)
        {
        }

        /// <param name="requestTimeout">Milliseconds a request waits for the one before it to finish.</param>
        public TAPI(int requestTimeout)
        {
            this.requestTimeout = requestTimeout;
        }

        public event EventHandler<AddressStatusChangedEventArgs> AddressStatusChanged;
        public event EventHandler<CallStateChangedEventArgsClass> CallStateChanged;
        public event EventHandler<NewCallEventArgsClass> NewCall;
        public event EventHandler<GlobalTAPICommon.ErrorEventArgs> TAPIError;

        /// <summary>The telephony providers installed on this machine.</summary>
        public ArrayList GetTAPIProvidersNames()
        {
            return new ArrayList(Exchange.ProviderNames);
        }

        /// <summary>
        /// The line capabilities of a provider for a property grid, or null when it is not installed.
        /// </summary>
        public static PropertyExpander GetPropertyExpanderOfTAPILineCapabilities(string providerName)
        {
            LineCapabilities capabilities = Exchange.GetCapabilities(providerName);
            return capabilities == null ? null : new PropertyExpander(capabilities);
        }

        /// <summary>
        /// Opens the provider's line of the extension and returns the number of lines now open. A
        /// provider or extension that cannot be opened is reported through TAPIError and opens none.
        /// </summary>
        public int RegisterTAPI(string providerName, string extension)
        {
            return Request(TAPIActionType.Register, () =>
            {
                try
                {
                    Line line = Exchange.OpenLine(providerName, extension);
                    if (!lines.Contains(line))
                    {
                        line.CallChanged += Line_CallChanged;
                        lines.Add(line);
                    }
                    this.providerName = providerName;
                }
                catch (ArgumentException ex)
                {
                    OnError(TAPIActionType.Register, ex);
                }
                return lines.Count;
            });
        }

        public void Dial(string providerName, string extension, string address)
        {
            Request(TAPIActionType.Dial, () => GetLine(providerName, extension).Dial(address));
        }

        /// <summary>
        /// Blind transfer of the call with <paramref name="address1"/> to <paramref name="address2"/>.
        /// </summary>
        public void TransferCall(string providerName, string extension, string address1, string address2)
        {
            Request(TAPIActionType.Transfer, () => FindCall(providerName, extension, address1).BlindTransfer(address2));
        }

        public void DropCall(string providerName, string extension, string address)
        {
            Request(TAPIActionType.Drop, () => FindCall(providerName, extension, address).Drop());
        }

        public void HoldCall(string providerName, string extension, string address)
        {
            Request(TAPIActionType.Hold, () => FindCall(providerName, extension, address).Hold());
        }

        public void UnholdCall(string providerName, string extension, string address)
        {
            Request(TAPIActionType.Unhold, () => FindCall(providerName, extension, address).Unhold());
        }

        public void AcceptCall(string providerName, string extension, string address)
        {
            Request(TAPIActionType.Accept, () => FindCall(providerName, extension, address).Accept());
        }

        public void AnswerCall(string providerName, string extension, string address)
        {
            Request(TAPIActionType.Answer, () => FindCall(providerName, extension, address).Answer());
        }

        /// <summary>
        /// The present state of a call on the extension's line, or null when the call has ended.
        /// </summary>
        public NewCallEventArgsClass GetCallState(string providerName, string extension, int callId)
        {
            return Request(TAPIActionType.CallState, () =>
            {
                Line line = GetLine(providerName, extension);
                foreach (Call call in line.Calls)
                {
                    if (call.Id == callId)
                        return Describe(new NewCallEventArgsClass(), call, call.State, call.State, line);
                }
                return null;
            });
        }

        /// <summary>Stops listening to every open line.</summary>
        public void Shutdown()
        {
            lock (requestLock)
            {
                foreach (Line line in lines)
                    line.CallChanged -= Line_CallChanged;
                lines.Clear();
            }
        }

        public void Dispose()
        {
            Shutdown();
        }

        private void Line_CallChanged(object sender, CallEventArgs e)
        {
            Line line = (Line)sender;
            Call call = e.Call;
            try
            {
                if (e.IsNew)
                {
                    Raise(NewCall, Describe(new NewCallEventArgsClass(), call, e.OldState, e.State, line));
                    RaiseAddressStatus(call, e.State, true, line);
                    return;
                }
                Raise(CallStateChanged, Describe(new CallStateChangedEventArgsClass(), call, e.OldState, e.State, line));
                if (e.State == LineCallState.Idle)
                    RaiseAddressStatus(call, e.State, false, line);
                // A call the other side ended is dropped here, which frees it on the line.
                else if (e.State == LineCallState.Disconnected)
                    call.Drop();
            }
            catch (Exception ex)
            {
                OnError(TAPIActionType.Event, ex);
            }
        }

        private void RaiseAddressStatus(Call call, LineCallState state, bool isActive, Line line)
        {
            Raise(AddressStatusChanged, new AddressStatusChangedEventArgs(call.Id, line.Extension, AddressStatusChangeType.AddressStatus,
                isActive, call.IsOutgoing, RemotePartyName(call), Origin(call), Reason(call), ToCallState(state), call.CallerId,
                call.CallerName, call.CalledId, call.CalledName, line.Calls.Length));
        }

        private static T Describe<T>(T args, Call call, LineCallState oldState, LineCallState state, Line line)
            where T : CallStateChangedEventArgsClass
        {
            args.CallId = call.Id;
            args.OldState = ToCallState(oldState);
            args.CallState = ToCallState(state);
            args.CallerId = call.CallerId;
            // A name the exchange does not give is empty, never null (the call's log formats them).
            args.CallerName = call.CallerName ?? string.Empty;
            args.CalledId = call.CalledId;
            args.CalledName = call.CalledName ?? string.Empty;
            args.CallOrigin = Origin(call);
            args.CallReason = Reason(call);
            args.Address = line.Extension;
            args.CallCount = line.Calls.Length;
            args.CallFeatures = new CallFeatures
            {
                CanDial = state == LineCallState.Dialing || state == LineCallState.Ringback || state == LineCallState.Connected,
                CanDrop = state != LineCallState.Idle,
                CanHold = state == LineCallState.Connected,
                CanUnhold = state == LineCallState.OnHold,
                CanBlindTransfer = state == LineCallState.Connected || state == LineCallState.OnHold
            };
            return args;
        }

        /// <summary>
        /// The line's state by name, except that a held call is reported as Hold, the state the
        /// dialer's hold button reads.
        /// </summary>
        private static CallState ToCallState(LineCallState state)
        {
            return state == LineCallState.OnHold ? CallState.Hold : (CallState)Enum.Parse(typeof(CallState), state.ToString());
        }

        private static CallOrigin Origin(Call call)
        {
            return call.IsInternal ? CallOrigin.Internal : call.IsOutgoing ? CallOrigin.Outbound : CallOrigin.External;
        }

        private static CallReasons Reason(Call call)
        {
            return call.IsTransferred ? CallReasons.Transfer : CallReasons.Direct;
        }

        private static string RemotePartyName(Call call)
        {
            string name = call.IsOutgoing ? call.CalledName : call.CallerName;
            return string.IsNullOrEmpty(name) ? call.OtherPartyId : name;
        }

        private Line GetLine(string providerName, string extension)
        {
            foreach (Line line in lines)
            {
                if (line.Extension == extension && providerName == this.providerName)
                    return line;
            }
            throw new InvalidOperationException(string.Format("The line of extension '{0}' on '{1}' is not open.", extension, providerName));
        }

        /// <summary>
        /// The call on the line whose other party has the number, compared on its digits, '*', '#'
        /// and '+' only.
        /// </summary>
        private Call FindCall(string providerName, string extension, string address)
        {
            string wanted = Digits(address);
            foreach (Call call in GetLine(providerName, extension).Calls)
            {
                if (Digits(call.OtherPartyId) == wanted)
                    return call;
            }
            throw new InvalidOperationException(string.Format("There is no call with '{0}' on extension '{1}'.", address, extension));
        }

        private static string Digits(string number)
        {
            char[] kept = Array.FindAll((number ?? string.Empty).ToCharArray(), c => char.IsLetterOrDigit(c) || c == '*' || c == '#' || c == '+');
            return new string(kept);
        }

        /// <summary>Requests run one at a time; a request waits at most the timeout for the one before.</summary>
        private T Request<T>(TAPIActionType action, Func<T> request)
        {
            if (!Monitor.TryEnter(requestLock, requestTimeout))
                throw new TimeoutException(string.Format("The line did not take the {0} request within {1} ms.", action, requestTimeout));
            try
            {
                return request();
            }
            finally
            {
                Monitor.Exit(requestLock);
            }
        }

        private void Request(TAPIActionType action, Action request)
        {
            Request(action, () =>
            {
                request();
                return true;
            });
        }

        private void OnError(TAPIActionType action, Exception error)
        {
            Raise(TAPIError, new GlobalTAPICommon.ErrorEventArgs(action, error));
        }

        private void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (handler != null)
                handler(this, args);
        }
    }
}
