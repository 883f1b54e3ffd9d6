/*
 * Runs the Winsock chat transport over the loopback address, with every socket in the same
 * process. A listening Winsock passes each connection request to a second Winsock through Accept,
 * so the listener stays free. Each side's events run on the transport's threads. They hand their
 * results to blocking collections or reset events, and the test thread waits on these for a
 * limited time. The three tests cover a text exchange in legacy mode, the default mode that
 * delivers each send whole, and a connect to a port where nothing listens.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;
using Winsocks;
using Xunit;

namespace CydeDor.Tests.Chat
{
    /// <summary>
    /// The chat transport on localhost.
    /// </summary>
    public class WinsockTests
    {
        /// <summary>
        /// Limit on every wait in this class: if a message or event never comes, the assertion
        /// fails after ten seconds and the test does not hang.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        [Fact]
        public void TwoWinsocks_ListenAcceptAndExchangeText()
        {
            // LegacySupport is set on all three ends, so the sender, the accepting side and the
            // client use the same mode for the exchange.
            using (Winsock server = new Winsock { LegacySupport = true })
            using (Winsock accepted = new Winsock { LegacySupport = true })
            using (Winsock client = new Winsock { LegacySupport = true })
            {
                // The handlers add to these collections from the transport's threads, and the test
                // thread takes from them with a timeout, so they must be safe to use across
                // threads.
                BlockingCollection<string> atServer = new BlockingCollection<string>();
                BlockingCollection<string> atClient = new BlockingCollection<string>();
                ManualResetEventSlim disconnected = new ManualResetEventSlim();
                // The request is accepted on a separate Winsock, so the listening one keeps its
                // Listening state and keeps handling requests.
                server.ConnectionRequest += (s, e) => accepted.Accept(e.Client);
                accepted.DataArrival += (s, e) => atServer.Add(accepted.Get<string>());
                accepted.Disconnected += (s, e) => disconnected.Set();
                client.DataArrival += (s, e) => atClient.Add(client.Get<string>());
                // Port 0 lets the operating system choose a free port; the client reads the chosen
                // port back through LocalPort.
                server.Listen(0);
                Assert.Equal(WinsockStates.Listening, server.State);

                ManualResetEventSlim connected = new ManualResetEventSlim();
                client.Connected += (s, e) => connected.Set();
                client.Connect("localhost", server.LocalPort);
                // Connect returns before the connection is made; the Connected event marks
                // success, and only after it is the client's state checked.
                Assert.True(connected.Wait(Wait));
                Assert.Equal(WinsockStates.Connected, client.State);

                // The accented character checks that text that is not ASCII arrives unchanged
                // after being encoded and decoded.
                client.Send("<MSG_STRING>héllo</MSG_STRING>");
                Assert.True(atServer.TryTake(out string received, Wait));
                Assert.Equal("<MSG_STRING>héllo</MSG_STRING>", received);
                accepted.Send("back");
                Assert.True(atClient.TryTake(out received, Wait));
                Assert.Equal("back", received);

                // When the client closes, the accepted end must raise Disconnected and then report
                // Closed.
                client.Close();
                Assert.True(disconnected.Wait(Wait));
                Assert.Equal(WinsockStates.Closed, accepted.State);
            }
        }

        [Fact]
        public void PacketMode_DeliversEachSendWhole()
        {
            // Default construction (no LegacySupport) is the packet mode whose framing this test
            // checks.
            using (Winsock server = new Winsock())
            using (Winsock accepted = new Winsock())
            using (Winsock client = new Winsock())
            {
                BlockingCollection<string> packets = new BlockingCollection<string>();
                server.ConnectionRequest += (s, e) => accepted.Accept(e.Client);
                accepted.DataArrival += (s, e) =>
                {
                    // One DataArrival may carry more than one packet, so Get is called until it
                    // returns an empty string. Each non-empty result must be exactly one Send.
                    for (string packet = accepted.Get<string>(); packet.Length > 0; packet = accepted.Get<string>())
                        packets.Add(packet);
                };
                ManualResetEventSlim connected = new ManualResetEventSlim();
                client.Connected += (s, e) => connected.Set();
                server.Listen(0);
                client.Connect("127.0.0.1", server.LocalPort);
                Assert.True(connected.Wait(Wait));

                client.Send("one");
                // A 20000-character send must come out as one string of that length and not be
                // split into pieces.
                client.Send(new string('x', 20000));

                Assert.True(packets.TryTake(out string first, Wait));
                Assert.True(packets.TryTake(out string second, Wait));
                Assert.Equal("one", first);
                Assert.Equal(20000, second.Length);
            }
        }

        [Fact]
        public void ConnectToNoListener_ReportsTheErrorAndCloses()
        {
            // Binding a listener to port 0 and stopping it right away gives a port that was just
            // free and now has nothing listening on it.
            int freePort;
            TcpListener probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            freePort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (Winsock client = new Winsock())
            {
                BlockingCollection<WinsockErrorReceivedEventArgs> errors = new BlockingCollection<WinsockErrorReceivedEventArgs>();
                client.ErrorReceived += (s, e) => errors.Add(e);
                client.Connect("127.0.0.1", freePort);

                // A refused connect is reported through ErrorReceived with ConnectionRefused. The
                // Winsock is then Closed, and Send on it throws InvalidOperationException.
                Assert.True(errors.TryTake(out WinsockErrorReceivedEventArgs error, Wait));
                Assert.Equal(SocketError.ConnectionRefused, error.ErrorCode);
                Assert.Equal(WinsockStates.Closed, client.State);
                Assert.Throws<InvalidOperationException>(() => client.Send("lost"));
            }
        }
    }
}
