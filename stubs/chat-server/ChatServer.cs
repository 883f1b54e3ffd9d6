// Stands in for the board's chat server, which is outside this repository and can't be had. It
// speaks what ChatClass expects of it over TCP (the ChatMessage wire format, encrypted with
// EBLP.ChatEncryption when the client encrypts): it answers ConnectionRequest with its chat
// version, confirms ConnectionRequestInfo, answers Ping, keeps the connection alive, tells each
// organisation who is online and relays messages (one-to-one and group chats, their metadata and
// TAPI messages) to the users they name. Users are kept in memory while connected.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using CydeDor;
using GlobalLibrary;
using Winsocks;

namespace ChatServer
{
    /// <summary>
    /// The chat server: listens on a port, takes ChatClass connections and passes their messages on.
    /// </summary>
    public partial class Server : IDisposable
    {
        /// <summary>The user name the server signs its messages with.</summary>
        public const string ServerUserName = ChatMessage.ServerAdmin;

        public const string ApplicationName = "Chat server stand-in";

        /// <summary>The chat version the server speaks: the one ChatClass sends.</summary>
        public static readonly Version ChatVersion = new Version(2, 2);

        /// <summary>
        /// ChatClass treats a server below 7.1 as answering chat 2.0 only; this one answers all of 2.2.
        /// </summary>
        public static readonly Version ApplicationVersion = new Version(7, 1);

        /// <summary>
        /// How often each client is pinged; ChatClass reconnects after 120 s without data.
        /// </summary>
        public static readonly TimeSpan PingInterval = TimeSpan.FromSeconds(60);

        private readonly object sync = new object();
        private readonly Winsock listener = new Winsock();
        private readonly List<Peer> peers = new List<Peer>();
        private readonly Timer pinger;

        public Server()
        {
            listener.ConnectionRequest += Listener_ConnectionRequest;
            pinger = new Timer(state => PingAll());
        }

        /// <summary>The port listened on.</summary>
        public int Port
        {
            get { return listener.LocalPort; }
        }

        /// <summary>Listens on the port (0: any free one, see Port).</summary>
        public void Start(int port)
        {
            listener.Listen(port);
            pinger.Change(PingInterval, PingInterval);
        }

        public void Dispose()
        {
            pinger.Dispose();
            listener.Close();
            Peer[] open;
            lock (sync)
                open = peers.ToArray();
            foreach (Peer peer in open)
                peer.Socket.Close();
            if (tapi != null)
                tapi.Dispose();
        }

        private void Listener_ConnectionRequest(object sender, WinsockConnectionRequestEventArgs e)
        {
            Peer peer = new Peer { Socket = new Winsock { LegacySupport = true } };
            peer.Socket.DataArrival += (s, a) => Receive(peer);
            peer.Socket.Disconnected += (s, a) => Leave(peer);
            lock (sync)
                peers.Add(peer);
            peer.Socket.Accept(e.Client);
        }

        /// <summary>
        /// Reads what arrived; a message cut at the end of a read waits for the rest.
        /// </summary>
        private void Receive(Peer peer)
        {
            string text = peer.Pending + peer.Socket.Get<string>();
            int end = text.LastIndexOf(ChatMessage.EndTag, StringComparison.Ordinal);
            if (end < 0)
            {
                peer.Pending = text;
                return;
            }
            end += ChatMessage.EndTag.Length;
            peer.Pending = text.Substring(end);
            try
            {
                foreach (ChatMessage message in ChatMessage.Extract(text.Substring(0, end)))
                    Handle(peer, message);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("[Chat server]: a message from '{0}' was dropped: {1}", peer.UserName, ex));
            }
        }

        private void Handle(Peer peer, ChatMessage message)
        {
            peer.Encrypted = message.IsEncrypted;
            switch (message.ChatMessageType)
            {
                case ChatMessageType.ConnectionRequest:
                    Connect(peer, message);
                    return;
                case ChatMessageType.Ping:
                    ChatMessage pong = Reply(ChatMessageType.Pong, peer);
                    pong.MessageID = message.MessageID;
                    Send(peer, pong);
                    return;
                case ChatMessageType.Pong:
                case ChatMessageType.Server:
                case ChatMessageType.None:
                    return;
            }
            if (!peer.Accepted)
            {
                ChatMessage refused = Reply(ChatMessageType.Server, peer);
                refused.MessageID = message.MessageID;
                refused.ErrorMessage = "The chat server has not accepted this connection; it needs a ConnectionRequest first.";
                Send(peer, refused);
                return;
            }
            switch (message.ChatMessageType)
            {
                case ChatMessageType.ConnectionRequestInfo:
                    Introduce(peer, message);
                    break;
                case ChatMessageType.TAPIRequest:
                    Telephone(peer, message);
                    break;
                default:
                    Relay(peer, message);
                    break;
            }
        }

        /// <summary>
        /// Accepts a logged-in user (user name and organisation given) and tells the organisation who
        /// is online; refuses anyone else.
        /// </summary>
        private void Connect(Peer peer, ChatMessage request)
        {
            peer.ChatVersion = request.ChatVersion < ChatVersion ? request.ChatVersion : ChatVersion;
            ChatMessage answer = Reply(ChatMessageType.Server, peer);
            if (string.IsNullOrEmpty(request.FromUserName) || request.OrganizationSys <= 0)
            {
                answer.ChatMessageAction = ChatMessageAction.Refused;
                answer.Message = ChatMessage.ConnectionRefused;
                Send(peer, answer);
                return;
            }
            lock (sync)
            {
                peer.UserName = request.FromUserName;
                peer.OrganizationSys = request.OrganizationSys;
                peer.Accepted = true;
            }
            Describe(peer, request);
            // The line is open before the user hears of the accept, so that a call asked for at once finds it.
            OpenLine(peer);
            answer.ToUserName.Clear();
            answer.ToUserName.Add(peer.UserName);
            answer.ChatMessageAction = ChatMessageAction.Accepted;
            answer.Message = ChatMessage.ConnectionAccepted;
            answer.ApplicationName = ApplicationName;
            answer.ApplicationVersion = ApplicationVersion;
            Send(peer, answer);
            Console.WriteLine("{0:T} {1} ({2}) connected, organisation {3}", DateTime.Now, peer.UserName, peer.FullName, peer.OrganizationSys);
            SetPresence(peer, true);
            AnnounceOnline(peer.OrganizationSys, null);
        }

        /// <summary>
        /// ConnectionRequestInfo: the client's answer to the accept (confirmed when it asks) or its
        /// news that the user logged in again (sent to no one: the organisation hears who is online).
        /// </summary>
        private void Introduce(Peer peer, ChatMessage info)
        {
            Describe(peer, info);
            Confirm(peer, info);
            if (info.ToUserName.Count == 0)
                AnnounceOnline(peer.OrganizationSys, null);
            OpenLine(peer);
        }

        /// <summary>The user's name, contact and telephone extension as the client gives them.</summary>
        private static void Describe(Peer peer, ChatMessage message)
        {
            peer.FullName = message.FromFullName;
            peer.ContactSys = message.FromContactSys;
            peer.Extension = !message.MonitorDefaultExtension && !string.IsNullOrEmpty(message.ExtensionMonitored) ? message.ExtensionMonitored : message.Ext;
        }

        /// <summary>
        /// Passes the message on as it came to every connection of each user it names in the sender's
        /// organisation; the sender hears which recipients of a chat message are offline.
        /// </summary>
        private void Relay(Peer from, ChatMessage message)
        {
            List<Peer> targets = new List<Peer>();
            List<UserInfo> offline = new List<UserInfo>();
            lock (sync)
            {
                foreach (string to in message.ToUserName.Distinct(StringComparer.OrdinalIgnoreCase))
                {
                    if (string.Equals(to, ServerUserName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    List<Peer> found = peers.FindAll(p => p.Accepted && p.OrganizationSys == from.OrganizationSys && SameUser(p.UserName, to));
                    found.Remove(from);
                    if (found.Count == 0 && !SameUser(to, from.UserName))
                        offline.Add(ChatUser(to, to, 0));
                    targets.AddRange(found);
                }
            }
            foreach (Peer target in targets)
                Send(target, message.RawMessage);
            if (offline.Count > 0 && message.ChatMessageType == ChatMessageType.Message && !string.IsNullOrEmpty(message.Message))
            {
                ChatMessage notice = Reply(ChatMessageType.Message, from);
                notice.MessageID = message.MessageID;
                notice.WindowID = message.WindowID;
                notice.FromFullName = ChatMessage.AdminMessage;
                notice.ChatMessageAction = ChatMessageAction.RecipientOffline;
                notice.OfflineUser.AddRange(offline);
                Send(from, notice);
            }
        }

        /// <summary>
        /// A connection closed: the organisation hears who is online and, when that was the user's
        /// last connection, that the user went offline.
        /// </summary>
        private void Leave(Peer peer)
        {
            bool gone;
            lock (sync)
            {
                peers.Remove(peer);
                if (!peer.Accepted)
                    return;
                gone = !peers.Exists(p => p.Accepted && p.OrganizationSys == peer.OrganizationSys && SameUser(p.UserName, peer.UserName));
            }
            Console.WriteLine("{0:T} {1} disconnected", DateTime.Now, peer.UserName);
            if (gone)
                SetPresence(peer, false);
            AnnounceOnline(peer.OrganizationSys, gone ? ChatUser(peer.UserName, peer.FullName, peer.ContactSys) : null);
        }

        /// <summary>
        /// Tells every connection of the organisation who is online (one entry per user), and who just
        /// went offline when someone did.
        /// </summary>
        private void AnnounceOnline(int organizationSys, UserInfo wentOffline)
        {
            Peer[] members;
            lock (sync)
                members = peers.Where(p => p.Accepted && p.OrganizationSys == organizationSys).ToArray();
            UserInfo[] online = members.GroupBy(p => p.UserName, StringComparer.OrdinalIgnoreCase)
                .Select(g => ChatUser(g.First().UserName, g.First().FullName, g.First().ContactSys)).ToArray();
            foreach (Peer member in members)
            {
                ChatMessage list = Reply(ChatMessageType.Message, member);
                list.OnlineUser.AddRange(online);
                if (wentOffline != null)
                    list.OfflineUser.Add(wentOffline);
                Send(member, list);
            }
        }

        /// <summary>Confirms a message that asks for it, as ChatClass confirms the messages it gets.</summary>
        private void Confirm(Peer peer, ChatMessage received)
        {
            if (received.ChatVersion.Major < 2 || !received.IsAckEnabled)
                return;
            ChatMessage delivered = Reply(ChatMessageType.MetaData, peer);
            delivered.MessageID = received.MessageID;
            delivered.WindowID = received.WindowID;
            delivered.ChatMessageAction = ChatMessageAction.Delivered;
            Send(peer, delivered);
        }

        /// <summary>Pings every accepted connection, so that ChatClass sees the link alive.</summary>
        private void PingAll()
        {
            Peer[] open;
            lock (sync)
                open = peers.Where(p => p.Accepted).ToArray();
            foreach (Peer peer in open)
                Send(peer, Reply(ChatMessageType.Ping, peer));
        }

        /// <summary>A message from the server to the connection's user, in the connection's chat version.</summary>
        private static ChatMessage Reply(ChatMessageType type, Peer to)
        {
            ChatMessage message = new ChatMessage();
            message.ChatMessageType = type;
            message.MessageID = Guid.NewGuid();
            message.ChatVersion = to.ChatVersion;
            message.TimeStamp = DateTime.Now;
            message.FromUserName = ServerUserName;
            message.FromFullName = ServerUserName;
            if (!string.IsNullOrEmpty(to.UserName))
                message.ToUserName.Add(to.UserName);
            return message;
        }

        /// <summary>A user in an online or offline list: chat users are staff users.</summary>
        private static UserInfo ChatUser(string userName, string fullName, int contactSys)
        {
            UserInfo user = UserInfo.Create(userName, fullName, contactSys);
            user.UserType = UserTypes.User;
            return user;
        }

        private static void Send(Peer peer, ChatMessage message)
        {
            message.IsEncrypted = peer.Encrypted;
            Send(peer, message.Generate());
        }

        private static void Send(Peer peer, string raw)
        {
            try
            {
                peer.Socket.Send(raw);
            }
            catch (InvalidOperationException)
            {
                // Closed meanwhile; its Disconnected handler tidies up.
            }
        }

        private static bool SameUser(string userName, string other)
        {
            return string.Equals(userName, other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>One client connection and the user it speaks for.</summary>
        private class Peer
        {
            public Winsock Socket;
            public string Pending = string.Empty;
            public bool Accepted;
            public bool Encrypted;
            public Version ChatVersion = new Version(1, 0);
            public string UserName;
            public string FullName;
            public int ContactSys;
            public int OrganizationSys;
            public string Extension;
        }
    }
}
