using System;
using System.Collections.Generic;
using System.Linq;
using GlobalTAPI;
using GlobalTAPICommon;
using GlobalTAPICommon.Enums;
using Telephony;
using Xunit;

namespace CydeDor.Tests.Telephony
{
    /// <summary>
    /// GlobalTAPI on the stand-in line: what the program's call handlers are told while calls
    /// are placed, rung, answered, held, transferred and ended.
    /// </summary>
    [Collection(TelephoneLine.Name)]
    public class TelephoneLineTests : IDisposable
    {
        private const string Provider = Exchange.ProviderName;
        private readonly List<TAPI> opened = new List<TAPI>();

        public TelephoneLineTests()
        {
            Exchange.AnswerDelay = TimeSpan.Zero;
        }

        [Fact]
        public void OutgoingCall_DialsConnectsAndGoesIdleOnDrop()
        {
            Recorder line = Open("2101");

            line.Tapi.Dial(Provider, "2101", "5550101");
            line.Tapi.DropCall(Provider, "2101", "(555) 0101");

            Assert.Equal("Dialing Ringback Connected Idle", line.StateNames);
            NewCallEventArgsClass call = line.NewCalls.Single();
            Assert.Equal("2101", call.CallerId);
            Assert.Equal("5550101", call.CalledId);
            Assert.Equal(CallOrigin.Outbound, call.CallOrigin);
            Assert.Equal(new[] { true, false }, line.Address.Select(a => a.IsActive));
            Assert.Equal(new[] { 1, 0 }, line.Address.Select(a => a.CallCount));
            Assert.All(line.Address, a => Assert.True(a.IsCaller));
            Assert.Null(line.Tapi.GetCallState(Provider, "2101", call.CallId));
        }

        [Fact]
        public void RungCall_IsAnsweredHeldAndEndsWhenTheCallerHangsUp()
        {
            Recorder line = Open("2102");

            Call ringing = Exchange.Ring("2102", "5550102", "Ann Caller");
            Assert.Equal(CallState.Offering, line.NewCalls.Single().CallState);
            Assert.False(line.Address.Single().IsCaller);
            Assert.Equal("Ann Caller", line.Address.Single().RemotePartyName);

            line.Tapi.AnswerCall(Provider, "2102", "5550102");
            line.Tapi.HoldCall(Provider, "2102", "5550102");
            Assert.True(line.Tapi.GetCallState(Provider, "2102", ringing.Id).CallFeatures.CanUnhold);
            line.Tapi.UnholdCall(Provider, "2102", "5550102");
            ringing.HangUpFarEnd();

            Assert.Equal("Offering Connected OnHold Connected Disconnected Idle", line.StateNames);
            Assert.False(line.Address.Last().IsActive);
        }

        [Fact]
        public void CallBetweenTwoExtensions_RingsTheOtherAndTransferReachesAThird()
        {
            Recorder caller = Open("2103");
            Recorder callee = Open("2104");
            Recorder third = Open("2105");

            caller.Tapi.Dial(Provider, "2103", "2104");
            Assert.Equal(CallState.Ringback, caller.States.Last());
            Assert.Equal(CallOrigin.Internal, callee.NewCalls.Single().CallOrigin);
            callee.Tapi.AnswerCall(Provider, "2104", "2103");
            Assert.Equal(CallState.Connected, caller.States.Last());

            callee.Tapi.TransferCall(Provider, "2104", "2103", "2105");

            Assert.Equal(CallState.Idle, callee.States.Last());
            NewCallEventArgsClass transferred = third.NewCalls.Single();
            Assert.Equal(CallReasons.Transfer, transferred.CallReason);
            Assert.Equal("2103", transferred.CallerId);
            third.Tapi.DropCall(Provider, "2105", "2103");
            Assert.Equal(CallState.Idle, caller.States.Last());
        }

        [Fact]
        public void Requests_TheLineCannotServe_Fail()
        {
            TAPI tapi = new TAPI(600);
            opened.Add(tapi);
            List<GlobalTAPICommon.ErrorEventArgs> errors = new List<GlobalTAPICommon.ErrorEventArgs>();
            tapi.TAPIError += (s, e) => errors.Add(e);

            Assert.Equal(0, tapi.RegisterTAPI("No Such Provider", "2106"));
            Assert.Equal(TAPIActionType.Register, errors.Single().ActionType);
            Assert.Throws<InvalidOperationException>(() => tapi.Dial(Provider, "2106", "5550106"));

            Recorder line = Open("2107");
            Assert.Throws<InvalidOperationException>(() => line.Tapi.HoldCall(Provider, "2107", "5550107"));
            Exchange.Ring("2107", "5550107", null);
            Assert.Throws<InvalidOperationException>(() => line.Tapi.HoldCall(Provider, "2107", "5550107"));
            Assert.Contains(Provider, tapi.GetTAPIProvidersNames().Cast<string>());
        }

        public void Dispose()
        {
            foreach (TAPI tapi in opened)
                tapi.Shutdown();
        }

        private Recorder Open(string extension)
        {
            Recorder recorder = new Recorder(new TAPI(600));
            Assert.Equal(1, recorder.Tapi.RegisterTAPI(Provider, extension));
            opened.Add(recorder.Tapi);
            return recorder;
        }

        /// <summary>What one TAPI reports, in order.</summary>
        private class Recorder
        {
            public Recorder(TAPI tapi)
            {
                Tapi = tapi;
                tapi.NewCall += (s, e) => { NewCalls.Add(e); States.Add(e.CallState); };
                tapi.CallStateChanged += (s, e) => States.Add(e.CallState);
                tapi.AddressStatusChanged += (s, e) => Address.Add(e);
            }

            public TAPI Tapi { get; private set; }
            public List<NewCallEventArgsClass> NewCalls { get; } = new List<NewCallEventArgsClass>();
            public List<CallState> States { get; } = new List<CallState>();
            public string StateNames => string.Join(" ", States);
            public List<AddressStatusChangedEventArgs> Address { get; } = new List<AddressStatusChangedEventArgs>();
        }
    }

    /// <summary>Tests that use the stand-in exchange (shared and static) run one at a time.</summary>
    [CollectionDefinition(Name)]
    public class TelephoneLine
    {
        public const string Name = "Telephone line";
    }
}
