/*
 * Keeps one socket connection to a chat server that carries both chat traffic and TAPI phone
 * events, and routes what arrives to chat windows, the dialer and the user's board status.
 * Incoming text flows from client_DataArrival through AdjustTruncatedReceivedData and
 * ChatMessage.Extract into a switch by message type, and most resulting work is queued on
 * EIOBoardData.ManagerThread instead of running inline. Outgoing messages go through SendData and
 * SendDataInternal; ack-enabled ones are recorded in trackMessages when sending starts, cleared
 * when a message with the same ID comes back, and reported as expired after about 25 seconds.
 * Three timers drive reconnection, silence detection and expiry, while settings-change handlers
 * and callers use Start, Stop and Reconnect to open and close the same socket instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Threading;
using CydeDor;
using System.Windows.Forms;
using HelperLibrary;
using Winsocks;
using CydeDor;
using CydeDor.DataAccess;
using CydeDor.BasicData;
using GlobalTAPICommon.Enums;
using GlobalLibrary;
using SQLiteLibrary;

namespace CydeDor
{
    public class ChatClass : IDisposable
    {
        /// <summary>
        /// The single socket used for the whole lifetime of this object; the constructor wires
        /// every event handler once, and Reconnect closes and reconnects this same instance rather
        /// than creating a new one, so those handlers stay attached.
        /// </summary>
        private Winsock client;
        /// <summary>
        /// Open chat windows. OpenChatForm adds to this list, and Stop and HandleControlsChatForms
        /// dispose and remove entries when the session is no longer logged in or the connection is
        /// gone for good.
        /// </summary>
        private ArrayList<ChatForm> chatForms;
        /// <summary>
        /// Set true by Stop and false by Start. The reconnect timer handler and the disconnect and
        /// error handlers read it so that a deliberate stop does not re-arm automatic reconnection.
        /// </summary>
        private bool isclosing = false;
        /// <summary>
        /// Becomes true only when the server answers with a Server message whose action is
        /// Accepted; client_Connected and client_Disconnected reset it to false, so each new
        /// connection must be accepted again.
        /// </summary>
        private bool isConnectionAcceptReceived = false;

        /// <summary>
        /// TAPI status state that must survive between the call-start and call-end events of
        /// NewTAPIMessagedReceived. The previous* fields hold the board status from before the call
        /// so the end-of-call logic can restore it; all six are cleared once no calls remain.
        /// </summary>
        private int? tapiStatusSys;
        private int? previousTapiStatusSys;
        private string previousTapiStatusComment;
        private String tapiStatusComment;
        private DateTime? previousTapiStatusReturnDate;
        private DateTime? tapiStatusReturnDate;

        /// <summary>
        /// Reconnect timer (5 s first, then 30 s between attempts), silence watchdog (30 s tick)
        /// and delivery-expiry checker (5 s tick). All are created disabled and are switched on by
        /// connection state changes.
        /// </summary>
        private System.Timers.Timer tmrReconnect;
        private System.Timers.Timer tmrLastReceivedMessage;
        private System.Timers.Timer tmrTrackMessages;

        /// <summary>
        /// Text left after the last complete closing tag of the previous read.
        /// AdjustTruncatedReceivedData prepends it to the next chunk, and Reconnect clears it so
        /// fragments from an old connection never join data from a new one.
        /// </summary>
        private string truncatedReceivedData = null;
        /// <summary>
        /// Time of the last non-empty read or of the last successful connect;
        /// tmrLastReceivedMessage_Elapsed compares against it to detect a connection that is open
        /// but silent.
        /// </summary>
        private DateTime LastReceivedMessage = DateTime.Now;
        /// <summary>
        /// Pending ack-enabled outgoing messages, kept sorted by MessageID through BinaryAdd so
        /// BinarySearch can find replies. Every access outside the timer goes through lock on
        /// SyncRoot; the timer uses Monitor.TryEnter on the same object.
        /// </summary>
        private MapArrayList<Guid, ChatMessage> trackMessages = new MapArrayList<Guid, ChatMessage>();
        /// <summary>
        /// Cached count so the TrackMessagesCount setter can raise TrackedMessageCountChanged only
        /// when the number actually changes.
        /// </summary>
        private int trackMessagesCount = 0;
        /// <summary>
        /// Guards the reconnect timer handler. System.Timers.Timer raises Elapsed on pool threads
        /// and ticks can overlap, so only the tick that gets this lock within one second runs
        /// Reconnect.
        /// </summary>
        private object reconnectLock = new object();
        /// <summary>
        /// Starts at 1.0 and is raised only when the server accepts the connection.
        /// SendDataInternal caps outgoing message versions to this value, so before acceptance any
        /// message other than ConnectionRequest with a major version of 2 goes out as 1.0.
        /// </summary>
        private Version chatServerVersion = new Version(1, 0);
        private string chatApplicationServerName = string.Empty;

        /// <summary>
        /// Activity hook started when the socket reaches Connected and stopped on Closed or in
        /// Stop; IdleTime is set to 1000 ms in the constructor.
        /// </summary>
        private MouseAndKbdHook mouseAndKbdActivity;
        public event EventHandler ChatStatus;

        public event EventHandler<EventArgs<Int32>> TrackedMessageCountChanged;
        public static event EventHandler<TrafficEventArgs> TrafficChatChanged;

        // For logging call history purposes
        public Dictionary<int, int> CallHistoryDictionary = new Dictionary<int, int>();
        /// <summary>
        /// Raised from NewTAPIMessagedReceived at call start and at call end when KeepCallHistory
        /// is on. CallHistoryDictionary, above, maps a TAPI CallId to the history record key
        /// returned at call start so the end event can update that same record.
        /// </summary>
        public static event CallHistoryChangedEventHandler CallHistoryChanged;

        public HelperLibrary.MouseAndKbdHook MouseAndKbdActivity
        {
            get { return mouseAndKbdActivity; }
            set { mouseAndKbdActivity = value; }
        }
        /// <summary>
        /// Number of outgoing messages still awaiting a reply; it is fed from
        /// trackMessages_CountChanged and its private setter notifies listeners only on an actual
        /// change.
        /// </summary>
        public Int32 TrackMessagesCount
        {
            get
            {
                return trackMessagesCount;
            }
            private set
            {
                if (this.TrackMessagesCount != value)
                {
                    this.trackMessagesCount = value;
                    // Queued on the manager thread so TrackedMessageCountChanged subscribers run
                    // there and not on the socket or timer thread that changed the list.
                    EIOBoardData.ManagerThread.EnqueueEvent(this.OnTrackedMessageChanged, EventArgs.Empty);
                }
            }
        }
        protected virtual void OnTrackedMessageChanged(object sender, EventArgs e)
        {
            if (TrackedMessageCountChanged != null)
            {
                TrackedMessageCountChanged(this, new EventArgs<Int32>(this.TrackMessagesCount));
            }
        }

        public string ChatApplicationServerName
        {
            get { return this.chatApplicationServerName; }
            protected set { this.chatApplicationServerName = value; }
        }

        public Version ChatServerVersion
        {
            get { return this.chatServerVersion; }
            protected set { this.chatServerVersion = value; }
        }

        public bool Isclosing
        {
            get { return isclosing; }
        }

        /// <summary>
        /// Setting a new value flags the grid for refresh. When it turns true the reconnect timer
        /// is stopped and its interval restored to 5 s, so the next outage again starts with a
        /// short first delay instead of the 30 s retry interval.
        /// </summary>
        public bool IsConnectionAcceptReceived
        {
            get { return this.isConnectionAcceptReceived; }
            set
            {
                if (this.isConnectionAcceptReceived != value)
                {
                    this.isConnectionAcceptReceived = value;
                    EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.Grid);

                    if (this.isConnectionAcceptReceived)
                    {
                        this.tmrReconnect.Enabled = false;
                        this.tmrReconnect.Interval = 1000 * 5;
                    }
                }
            }
        }

        /// <summary>
        /// Seconds of the current reconnect interval while the reconnect timer runs, otherwise
        /// null. Right after an outage it reads 5; once tmrReconnect_Elapsed has made one attempt
        /// the interval is 30000 ms, so it reads 30.
        /// </summary>
        public int? ReconnectCounter
        {
            get
            {
                if (this.tmrReconnect != null && this.tmrReconnect.Enabled)
                {
                    return (int)(this.tmrReconnect.Interval / 1000);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// True only when the socket exists and reports Connected; any exception while reading the
        /// state is treated as not live so callers can poll it without a try block.
        /// </summary>
        public bool IsLive
        {
            get
            {
                try
                {
                    if (this.client != null &&
                        this.client.State == WinsockStates.Connected)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
        }

        public ArrayList<ChatForm> ChatForms
        {
            get { return this.chatForms; }
            protected set { this.chatForms = value; }
        }

        public Winsock Client
        {
            get { return client; }
            protected set { client = value; }
        }

        /// <summary>
        /// Builds the window list and socket, attaches all socket events, and creates the three
        /// timers disabled. Nothing connects here: a connection starts only when Start is called or
        /// a settings-change event reaches UserSettingsChanged.
        /// </summary>
        public ChatClass()
        {
            chatForms = new ArrayList<ChatForm>();

            client = new Winsock();
            client.LegacySupport = true;

            client.DataArrival += client_DataArrival;
            client.Disconnected += new IWinsock.DisconnectedEventHandler(client_Disconnected);
            client.ErrorReceived += new IWinsock.ErrorReceivedEventHandler(client_ErrorReceived);
            client.Connected += new IWinsock.ConnectedEventHandler(client_Connected);
            client.StateChanged += new IWinsock.StateChangedEventHandler(client_StateChanged);
            client.SendMessageResult += new System.EventHandler<EventArgs<object, Exception>>(client_SendMessageResult);
            client.SendMessageStarted += new System.EventHandler<EventArgs<object>>(client_SendMessageStarted);

            //Reconnect Timer
            tmrReconnect = new System.Timers.Timer(1000 * 5);
            tmrReconnect.Enabled = false;
            tmrReconnect.Elapsed += new System.Timers.ElapsedEventHandler(tmrReconnect_Elapsed);
            //Last Message Timer:
            tmrLastReceivedMessage = new System.Timers.Timer(1000 * 30);
            tmrLastReceivedMessage.Enabled = false;
            tmrLastReceivedMessage.Elapsed += new System.Timers.ElapsedEventHandler(tmrLastReceivedMessage_Elapsed);
            //Confirmed Track Message
            tmrTrackMessages = new System.Timers.Timer(1000 * 5);
            tmrTrackMessages.Enabled = false;
            tmrTrackMessages.Elapsed += new System.Timers.ElapsedEventHandler(tmrTrackMessages_Elapsed);

            this.trackMessages.CountChanged += new EventHandler(trackMessages_CountChanged);

            // The hook is only created here; client_StateChanged starts it when the socket becomes
            // Connected.
            mouseAndKbdActivity = new MouseAndKbdHook("ThreadTimer - Chat MouseAndKbdHook");
            mouseAndKbdActivity.IdleTime = 1000; // time is in ms

            // Track change in user setting
            SettingsManager.DACompanyUserSettingsChanged += UserSettingsChanged;
            SettingsManager.UserSettingsSaved += UserSettingsChanged;
            DACompanySettings.CurrentObject.DataChanged += this.CurrentObject_DataChanged;
        }

        /// <summary>
        /// Mirrors the tracked list's count into TrackMessagesCount, whose setter decides whether
        /// listeners must be told.
        /// </summary>
        void trackMessages_CountChanged(object sender, EventArgs e)
        {
            this.TrackMessagesCount = this.trackMessages.Count;
        }

        /// <summary>
        /// Adapts the DataChanged(Type) signature of company settings to the common
        /// UserSettingsChanged handler, passing the type as sender.
        /// </summary>
        private void CurrentObject_DataChanged(Type type)
        {
            UserSettingsChanged(type, EventArgs.Empty);
        }
        /// <summary>
        /// Reacts to any settings change. When logged in and chat or TAPI may connect, it starts a
        /// closed connection or reconnects if the configured host or port differs from the socket's
        /// current endpoint, refreshes chat windows, and if live announces the user to others. If
        /// connecting is not allowed or the user logged out it stops the connection. The status
        /// text is refreshed at the end unless the application is closing or an exception occurred.
        /// </summary>
        private void UserSettingsChanged(Object sender, EventArgs e)
        {
            try
            {
                if (EIOBoardData.IsClosing)
                {
                    return;
                }
                if (EIOBoardData.IsLoggedIn())
                {
                    if (EIOBoardData.CanConnectForChat || EIOBoardData.CanConnectForTapi)
                    {
                        // Start only opens a connection when the socket is not already resolving,
                        // connecting or connected, so repeated settings events do not stack
                        // connection attempts.
                        if (!IsLive)
                        {
                            Start();
                        }
                        else if (this.Client.RemoteHost != CydeDor.DataAccess.DACompanySettings.Settings.ChatServer ||
                            this.Client.RemotePort != CydeDor.DataAccess.DACompanySettings.Settings.ChatServerPort)
                        {
                            // The endpoint changed under a live connection, so the socket is
                            // closed and reconnected to the new host and port.
                            Reconnect();
                        }

                        EIOBoardData.ManagerThread.EnqueueEvent(RefreshChatForms, e);

                        if (EIOBoardData.ChatClass.IsLive)
                        {
                            /////inform everyone that user has logged in!!!
                            ChatMessage m = new ChatMessage();
                            // A fresh MessageID and an empty recipient list make this a general
                            // ConnectionRequestInfo announcement carrying the current user's
                            // details, chat version 2.2 and the client time zone offset.
                            m.MessageID = Guid.NewGuid();
                            m.ToUserName.Clear();
                            m.ChatMessageType = ChatMessageType.ConnectionRequestInfo;
                            m.FillWithMyUserInfo();
                            m.ChatVersionString = "2.2";
                            m.TimeStamp = DateTime.Now;
                            m.ContentType = ContectType.Text;
                            m.Offset = DABoard.CurrentObject.ClientTimeZoneOffset;
                            EIOBoardData.ChatClass.SendData(m);
                        }
                    }
                    else
                    {
                        Stop();
                    }
                }
                else if (EIOBoardData.IsLoggedOut())
                {
                    Stop();
                }
                this.RefreshChatStatus();
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exc));
            }
        }
        /// <summary>
        /// Runs on the manager thread. When logged in every window gets its controls enabled;
        /// otherwise each window not yet disposed is closed.
        /// </summary>
        private void RefreshChatForms(Object sender, EventArgs e)
        {
            if (EIOBoardData.ChatClass.ChatForms.Count > 0)
            {
                foreach (ChatForm cf in EIOBoardData.ChatClass.ChatForms)
                {
                    if (EIOBoardData.IsLoggedIn())
                    {
                        cf.HandleControls(true);
                    }
                    else if (!cf.IsDisposed)
                    {
                        cf.Close();
                    }
                }
            }
        }
        // WARNING: Accessing Winsocks internals as well as Data Access, do not put any locks in this thread
        //  or the client_DataArrival function that is the one that locks the application.
        private void tmrTrackMessages_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Runs every 5 s while connected, and after a disconnect until the list empties.
            // Messages pending longer than 25 s are moved out of trackMessages into a list sorted
            // by WindowID and handed to ChatMessagesExpired on the manager thread. A message
            // stamped 3 s before a tick is 23 s old at that tick and 28 s old at the next, so it
            // is reported then; expiry therefore surfaces 25 to 30 s after sending.
            try
            {
                if (EIOBoardData.IsClosing ||
                    this.trackMessages.Count == 0)
                {
                    return;
                }

                MapArrayList<Guid, ChatMessage> messages = new MapArrayList<Guid, ChatMessage>();
                // If the list stays locked for a full second this tick does nothing and the next
                // tick retries; nothing is lost because messages stay in trackMessages.
                if (Monitor.TryEnter(this.trackMessages.SyncRoot, 1000))
                {
                    try
                    {
                        // Walks backward so RemoveAt only shifts entries that have already been
                        // visited.
                        for (int i = this.trackMessages.Count - 1; i >= 0; i--)
                        {
                            TimeSpan value = DateTime.Now.Subtract(this.trackMessages[i].Value.TimeStamp);
                            if (value.TotalSeconds > 25)
                            {
                                // Re-keyed by WindowID so the expiry handler can pull every
                                // expired message for one chat window with BinarySearch.
                                messages.BinaryAdd(new MapItem<Guid, ChatMessage>(this.trackMessages[i].Value.WindowID, this.trackMessages[i].Value));
                                this.trackMessages.RemoveAt(i);
                                continue;
                            }
                        }
                    }
                    finally
                    {
                        Monitor.Exit(this.trackMessages.SyncRoot);
                    }
                }
                if (messages.Count > 0)
                {
                    EIOBoardData.ManagerThread.EnqueueEvent(ChatMessagesExpired, new EventArgs<MapArrayList<Guid, ChatMessage>>(messages));
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }
        /// <summary>
        /// For every open, non-disposed window with a WindowID, takes all expired messages carrying
        /// that WindowID out of the batch and shows them on that window in timestamp order. Expired
        /// messages whose window is not open stay in the batch and are not displayed.
        /// </summary>
        private void ChatMessagesExpired(object sender, EventArgs e)
        {
            try
            {
                EventArgs<MapArrayList<Guid, ChatMessage>> args = e as EventArgs<MapArrayList<Guid, ChatMessage>>;

                MapArrayList<DateTime, ChatMessage> windowMessages = new MapArrayList<DateTime, ChatMessage>();
                if (args != null)
                {
                    foreach (var frm in this.ChatForms)
                    {
                        if (frm.WindowID != Guid.Empty &&
                            !frm.IsDisposed)
                        {
                            windowMessages.Clear();
                            int index;
                            // BinarySearch finds one matching entry, not necessarily the first, so
                            // the loop removes it and searches again until nothing matches; three
                            // expired messages for one window take three passes and a fourth
                            // search that returns a negative index.
                            do
                            {
                                index = args.Tag.BinarySearch(frm.WindowID);
                                if (index < 0)
                                {
                                    break;
                                }
                                // Keyed by TimeStamp so iterating windowMessages shows the expired
                                // messages in the order they were sent.
                                windowMessages.BinaryAdd(new MapItem<DateTime, ChatMessage>(args.Tag[index].Value.TimeStamp, args.Tag[index].Value));
                                args.Tag.RemoveAt(index);
                            }
                            while (index >= 0);

                            foreach (var message in windowMessages)
                            {
                                frm.DisplayExpiredMessage(message.Value);
                            }
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Silence watchdog, ticking every 30 s while connected. If the socket still reports
        /// Connected but nothing has been read for more than 120 s, the reconnect timer is armed;
        /// for example, with the last read 130 s ago a reconnect is scheduled, with 90 s nothing
        /// happens.
        /// </summary>
        private void tmrLastReceivedMessage_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (!this.IsLive ||
                    this.Isclosing)
                {
                    return;
                }

                TimeSpan value = DateTime.Now.Subtract(LastReceivedMessage);
                if (value.TotalSeconds > 120)
                {
                    this.tmrReconnect.Enabled = true;
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Each tick of the reconnect timer closes and reopens the socket while the timer stays
        /// enabled. The early return covers a deliberate Stop and the case where neither chat nor
        /// server-side TAPI needs the connection while the application is closing.
        /// </summary>
        private void tmrReconnect_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (this.isclosing ||
                    ((!EIOBoardData.DASettings.EnableChat || DACompanySettings.Settings.ChatDisabled) &&
                    (!EIOBoardData.DASettings.IsDefOnCallStatus || !EIOBoardData.DABoard.CurrentUser.Intranet ||
                    !DACompanySettings.Settings.EnableTAPIFromServer || EIOBoardData.DABoard.UpdateTAPIFromServer) &&
                    EIOBoardData.IsClosing))
                {
                    return;
                }

                // Only one tick at a time may reconnect; a tick that cannot get the lock within
                // one second gives up and leaves the attempt to the running tick.
                if (Monitor.TryEnter(this.reconnectLock, 1000))
                {
                    try
                    {
                        // Checked again inside the lock because a successful acceptance or a
                        // concurrent tick may have disabled the timer while this tick waited.
                        if (this.tmrReconnect.Enabled)
                        {
                            // The interval is raised to 30 s before the attempt, so if this
                            // attempt fails further attempts come every 30 s instead of every 5 s.
                            this.tmrReconnect.Interval = 1000 * 30;
                            Reconnect();
                            // When the socket already reports Connected, the timer is stopped and
                            // the short 5 s first delay restored; otherwise
                            // IsConnectionAcceptReceived disables it later when the server
                            // accepts.
                            if (this.IsLive)
                            {
                                this.tmrReconnect.Enabled = false;
                                this.tmrReconnect.Interval = 1000 * 5;
                            }
                        }
                    }
                    finally
                    {
                        Monitor.Exit(this.reconnectLock);
                    }
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Parses the outgoing payload back into messages and records those that expect a reply:
        /// chat version 2 or later, a non-empty MessageID, ack enabled, and not Ping, Pong or Null.
        /// The timestamp is overwritten with the current time so the 25 s expiry counts from when
        /// sending began.
        /// </summary>
        private void client_SendMessageStarted(Object sender, EventArgs<Object> e)
        {
            try
            {
                if (e.Tag != null)
                {
                    ArrayList<ChatMessage> messages = ChatMessage.Extract(e.Tag.ToString());
                    foreach (ChatMessage message in messages)
                    {
                        if (message.ChatVersion.Major >= 2 &&
                            message.MessageID != Guid.Empty &&
                            message.IsAckEnabled &&
                            message.ChatMessageType != ChatMessageType.Pong &&
                            message.ChatMessageType != ChatMessageType.Ping &&
                            message.ChatMessageType != ChatMessageType.Null)
                        {
#pragma warning disable HAA0706
                            lock (this.trackMessages.SyncRoot)
                            {
                                message.TimeStamp = DateTime.Now;
                                this.trackMessages.BinaryAdd(new MapItem<Guid, ChatMessage>(message.MessageID, message));
                            }
#pragma warning restore
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Only logs: Tag holds the send exception and Data the message, and nothing is written
        /// when Tag is null.
        /// </summary>
        private void client_SendMessageResult(Object sender, EventArgs<Object, Exception> e)
        {
            try
            {
                if (e.Tag != null)
                {
                    Trace.WriteLine(string.Format("[SendMessageResult]: message='{0}'{1}{2}",
                        e.Data,
                        Environment.NewLine,
                        AdvMessageBoxExt.PrintExceptionRec(e.Tag)));
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Keeps timers and the activity hook in step with the socket. On Closed the watchdog
        /// stops, and the expiry timer stops only when nothing is pending, so messages sent just
        /// before a drop can still be reported as expired. On Connected all three activities start.
        /// </summary>
        private void client_StateChanged(object sender, WinsockStateChangedEventArgs e)
        {
            try
            {
                this.RefreshChatStatus();

                switch (e.New_State)
                {
                    case WinsockStates.Closed:
                        this.tmrLastReceivedMessage.Enabled = false;
                        if (this.trackMessages.Count == 0)
                        {
                            this.tmrTrackMessages.Enabled = false;
                        }
                        if (this.mouseAndKbdActivity.State == HelperLibrary.State.Started)
                        {
                            this.mouseAndKbdActivity.Stop();
                        }
                        break;

                    case WinsockStates.Connected:
                        // Reset before enabling the watchdog so a timestamp from an earlier
                        // connection cannot trigger an immediate reconnect.
                        this.LastReceivedMessage = DateTime.Now;
                        this.tmrLastReceivedMessage.Enabled = true;
                        this.tmrTrackMessages.Enabled = true;
                        if (this.mouseAndKbdActivity.State == HelperLibrary.State.Stopped)
                        {
                            this.mouseAndKbdActivity.Start();
                        }
                        break;

                    case WinsockStates.Closing:
                        break;
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// First step of the handshake: clears the accept flag and sends a ConnectionRequest with
        /// the user's details and version 2.2. SendDataInternal never caps the version of a
        /// ConnectionRequest, so the server sees 2.2 even though ChatServerVersion is still 1.0 at
        /// this point.
        /// </summary>
        private void client_Connected(object sender, WinsockConnectedEventArgs e)
        {
            try
            {
                this.IsConnectionAcceptReceived = false;
                Trace.WriteLine("[Chat Event]: Connected");

                ChatMessage m = new ChatMessage();
                m.ChatMessageType = ChatMessageType.ConnectionRequest;
                m.FillWithMyUserInfo();
                m.ChatVersionString = "2.2";
                m.TimeStamp = DateTime.Now;
                this.SendDataInternal(m);
                this.RefreshChatStatus();
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Logs the socket error and refreshes the status text, then arms the reconnect timer
        /// unless the error is harmless, this instance was stopped deliberately, or the connection
        /// is not needed.
        /// </summary>
        private void client_ErrorReceived(Object sender, WinsockErrorReceivedEventArgs e)
        {
            try
            {
                string errorMsg = e.PrintExceptionRec();
                Trace.WriteLine(string.Format("[Chat Event]: {0}", errorMsg));
                this.RefreshChatStatus();
                // Two cases are ignored: a Success code while still connected, and ConnectionReset
                // raised while the socket is still in the Connecting state.
                if ((this.IsLive && e.ErrorCode == System.Net.Sockets.SocketError.Success)
                    || (e.ErrorCode == System.Net.Sockets.SocketError.ConnectionReset && ((Winsock)sender).State == WinsockStates.Connecting))
                {
                    // Ignore ConnectionReset error that may happens on Host error if the winsock tries to connect to a lost
                    // connection will return a ConnectionReset error
                    return;
                }
                // Reconnection is allowed unless Stop was called, or chat is turned off and the
                // server-side TAPI path is inactive; that path counts as active only when on-call
                // status is enabled, the user is an Intranet user, EnableTAPIFromServer is on and
                // UpdateTAPIFromServer is off.
                if (!(this.isclosing ||
                     ((!EIOBoardData.DASettings.EnableChat || DACompanySettings.Settings.ChatDisabled) &&
                     (!EIOBoardData.DASettings.IsDefOnCallStatus || !EIOBoardData.DABoard.CurrentUser.Intranet ||
                      !DACompanySettings.Settings.EnableTAPIFromServer || EIOBoardData.DABoard.UpdateTAPIFromServer))))
                {
                    this.tmrReconnect.Enabled = true;
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Clears the accept flag, refreshes the status text and, under the same rule as
        /// client_ErrorReceived, arms the reconnect timer so a dropped connection is retried after
        /// 5 s.
        /// </summary>
        private void client_Disconnected(object sender, EventArgs e)
        {
            try
            {
                this.IsConnectionAcceptReceived = false;
                Trace.WriteLine("[Chat Event]: Disconnected");
                this.RefreshChatStatus();

                if (!(this.isclosing ||
                     ((!EIOBoardData.DASettings.EnableChat || DACompanySettings.Settings.ChatDisabled) &&
                     (!EIOBoardData.DASettings.IsDefOnCallStatus || !EIOBoardData.DABoard.CurrentUser.Intranet ||
                      !DACompanySettings.Settings.EnableTAPIFromServer || EIOBoardData.DABoard.UpdateTAPIFromServer))))
                {
                    if (!this.Isclosing)
                    {
                        this.tmrReconnect.Enabled = true;
                    }
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Entry point for everything the server sends. The chunk is read as a string, counted as
        /// received traffic, stamped for the watchdog, joined with any earlier partial text and
        /// split into messages. Each message is answered or acknowledged as its type requires,
        /// forwarded to the manager thread for display or TAPI handling, used to clear a pending
        /// tracked message, and checked for a server error.
        /// </summary>
        private void client_DataArrival(object sender, WinsockDataArrivalEventArgs e)
        {
            try
            {
                Trace.WriteLine("[Chat Event]: DataArrival");

                this.RefreshChatStatus();

                var received = client.Get<string>();

                if (string.IsNullOrEmpty(received))
                {
                    return;
                }

                Trace.WriteLine("[Raw Chat Message Received]: " + received);
                if (TrafficChatChanged != null)
                {
                    // Traffic is measured as the ASCII byte count of the received text and
                    // reported in the second, received, argument.
                    TrafficChatChanged(this, new TrafficEventArgs(0, Encoding.ASCII.GetByteCount(received)));
                }

                LastReceivedMessage = DateTime.Now;
                // Only complete messages are passed on; a trailing partial message is held until
                // the next read, and if nothing is complete an empty string is returned.
                received = AdjustTruncatedReceivedData(received);

                ArrayList<ChatMessage> messages = ChatMessage.Extract(received);
                foreach (ChatMessage message in messages)
                {
                    // The raw chunk was already logged above, so individual messages are logged
                    // only when the chunk held more than one.
                    if (messages.Count > 1)
                    {
                        Trace.WriteLine("[Received Chat Message]: " + message.RawMessage);
                    }
                    switch (message.ChatMessageType)
                    {
                        case ChatMessageType.Server:
                            // A refusal closes the socket, which leads to client_Disconnected and,
                            // unless stopped, a reconnect attempt.
                            if (message.ChatMessageAction == ChatMessageAction.Refused)
                            {
                                this.client.Close();
                            }
                            if (message.ChatMessageAction == ChatMessageAction.Accepted)
                            {
                                this.IsConnectionAcceptReceived = true;
                                this.RefreshChatStatus();

                                // Version 2 servers get a ConnectionRequestInfo reply marked
                                // Delivered that echoes the server message's IDs back to its
                                // sender; older servers just get a Pong.
                                if (message.ChatVersion.Major >= 2)
                                {
                                    // Example: a server reporting application 7.0 and chat 2.2 is
                                    // treated as chat 2.0, and that becomes ChatServerVersion, so
                                    // later outgoing messages are capped to 2.0 by
                                    // SendDataInternal.
                                    if (message.ApplicationVersion < new Version(7, 1) && message.ChatVersion > new Version(2, 0))
                                    {
                                        // The server may accepts the connection but does not replay for all commands
                                        // until the next version so we will downgrade to the only command that the server understands
                                        message.ChatVersion = new Version(2, 0);
                                    }
                                    this.ChatServerVersion = message.ChatVersion;
                                    this.ChatApplicationServerName = string.Format("{0} v{1}", message.ApplicationName, message.ApplicationVersionString).Trim();
                                    Trace.WriteLine(string.Format("[ServerInformation]: AppName= {0}, AppVer= {1}, ChatVer= {2}",
                                        message.ApplicationName,
                                        message.ApplicationVersionString,
                                        message.ChatVersionString));

                                    ChatMessage m = new ChatMessage();
                                    m.WindowID = message.WindowID;
                                    m.MessageID = message.MessageID;
                                    m.IsAckEnabled = true;
                                    m.ChatMessageAction = ChatMessageAction.Delivered;
                                    m.TimeStamp = DateTime.Now;
                                    m.ChatMessageType = ChatMessageType.ConnectionRequestInfo;
                                    m.FillWithMyUserInfo();

                                    m.ToUserName.Add(message.FromUserName);
                                    this.SendDataInternal(m);
                                }
                                else
                                {
                                    this.SendDataInternal(ChatMessage.Create(ChatMessageType.Pong));
                                }
                            }
                            else if (message.ChatMessageAction == ChatMessageAction.Broadcasting)
                            {
                                // Broadcasts are confirmed when the sender asked for
                                // acknowledgement, otherwise answered with Pong, and then queued
                                // for display with red text.
                                if (message.ChatVersion.Major >= 2 && message.IsAckEnabled)
                                {
                                    this.SendConfirmationMessage(message);
                                }
                                else
                                {
                                    this.SendDataInternal(ChatMessage.Create(ChatMessageType.Pong));
                                }

                                ChatEventArgs c = new ChatEventArgs(message, Color.Gray, Color.Red, true);
                                EIOBoardData.ManagerThread.EnqueueEvent(this.NewMessageRecieved, c);
                            }
                            break;

                        case ChatMessageType.Message:
                            // Ordinary chat messages get a delivery confirmation or a Pong, then
                            // are queued to NewMessageRecieved with black text.
                            if (message.ChatVersion.Major >= 2 && message.IsAckEnabled)
                            {
                                this.SendConfirmationMessage(message);
                            }
                            else
                            {
                                this.SendDataInternal(ChatMessage.Create(ChatMessageType.Pong));
                            }

                            ChatEventArgs b = new ChatEventArgs(message, Color.Gray, Color.Black, true);
                            EIOBoardData.ManagerThread.EnqueueEvent(this.NewMessageRecieved, b);
                            break;

                        // A Ping is answered directly to its sender with a Pong carrying the same
                        // WindowID and MessageID, so the pinging side can clear its tracked entry;
                        // ack is off so the Pong expects no reply.
                        case ChatMessageType.Ping:
                            ChatMessage pong = new ChatMessage();
                            pong.WindowID = message.WindowID;
                            pong.MessageID = message.MessageID;
                            pong.IsAckEnabled = false;
                            pong.ChatMessageAction = ChatMessageAction.Delivered;
                            pong.TimeStamp = DateTime.Now;
                            pong.ChatMessageType = ChatMessageType.Pong;

                            pong.ToUserName.Add(message.FromUserName);
                            pong.FillWithMyUserInfo();
                            this.SendDataInternal(pong);
                            break;

                        // Each TAPI event is forwarded only when this instance is not closing,
                        // TAPI runs in server mode, the user has not overridden the provider,
                        // EnableTAPIFromServer is on and UpdateTAPIFromServer is off. Confirmation
                        // is sent whether or not it is forwarded, except for CallStateChanged,
                        // which sends none.
                        case ChatMessageType.TAPI:
                            switch (message.TapiResponseType)
                            {
                                case TAPIResponseType.None:
                                case TAPIResponseType.AddressStatusChanged:
                                    if (!isclosing && DACompanySettings.Settings.IsTAPIServerMode)
                                    {
                                        if (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !EIOBoardData.DASettings.OverrideProviderByUser))
                                        {
                                            if (DACompanySettings.Settings.EnableTAPIFromServer && !EIOBoardData.DABoard.UpdateTAPIFromServer)
                                            {
                                                GlobalTAPICommon.AddressStatusChangedEventArgs statusChangeInfo = message.GetTAPIMessages();
                                                if (statusChangeInfo != null)
                                                {
                                                    EIOBoardData.ManagerThread.EnqueueEvent(NewTAPIMessagedReceived, statusChangeInfo);
                                                }
                                            }

                                        }
                                    }

                                    this.SendConfirmationMessage(message);
                                    break;

                                case TAPIResponseType.NewCall:
                                    if (!isclosing && DACompanySettings.Settings.IsTAPIServerMode)
                                    {
                                        if (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !EIOBoardData.DASettings.OverrideProviderByUser))
                                        {
                                            if (DACompanySettings.Settings.EnableTAPIFromServer && !EIOBoardData.DABoard.UpdateTAPIFromServer)
                                            {
                                                var newCall = message.TapiNewCall;
                                                if (newCall != null)
                                                {
                                                    EIOBoardData.ManagerThread.EnqueueEventGeneric<GlobalTAPICommon.NewCallEventArgsClass>(NewTAPICall, newCall);
                                                }
                                            }
                                        }
                                    }

                                    this.SendConfirmationMessage(message);
                                    break;

                                case TAPIResponseType.CallStateChanged:
                                    if (!isclosing && DACompanySettings.Settings.IsTAPIServerMode)
                                    {
                                        if (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !EIOBoardData.DASettings.OverrideProviderByUser))
                                        {
                                            if (DACompanySettings.Settings.EnableTAPIFromServer && !EIOBoardData.DABoard.UpdateTAPIFromServer)
                                            {
                                                var callState = message.TapiCallState;
                                                if (callState != null)
                                                {
                                                    EIOBoardData.ManagerThread.EnqueueEventGeneric<GlobalTAPICommon.CallStateChangedEventArgsClass>(NewTAPICallStateChanged, callState);
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case TAPIResponseType.CallState:
                                    if (!isclosing && DACompanySettings.Settings.IsTAPIServerMode)
                                    {
                                        if (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !EIOBoardData.DASettings.OverrideProviderByUser))
                                        {
                                            if (DACompanySettings.Settings.EnableTAPIFromServer && !EIOBoardData.DABoard.UpdateTAPIFromServer)
                                            {
                                                var callStatus = message.TapiNewCall;
                                                if (callStatus != null)
                                                {
                                                    EIOBoardData.ManagerThread.EnqueueEventGeneric<GlobalTAPICommon.NewCallEventArgsClass>(GetServerCallStatus, callStatus);
                                                }
                                            }
                                        }
                                    }

                                    this.SendConfirmationMessage(message);
                                    break;

                                default:
                                    break;
                            }
                            break;

                        // MetaData, which includes delivery confirmations from other clients, is
                        // itself confirmed when requested and passed on for display in dark gray.
                        case ChatMessageType.MetaData:
                            this.SendConfirmationMessage(message);
                            ChatEventArgs metaDataArgs = new ChatEventArgs(message, Color.Gray, Color.DarkGray, true);
                            EIOBoardData.ManagerThread.EnqueueEvent(this.NewMessageRecieved, metaDataArgs);
                            break;

                        case ChatMessageType.Pong:
                            break;
                        default:
                            Trace.WriteLine("[Warning]: Unknown chat message type, raw message= " + message.RawMessage);
                            break;
                    }

                    // Any incoming message that carries the MessageID of a pending outgoing
                    // message clears it, whether it is a confirmation or another reply; only Ping,
                    // Pong, Null and empty IDs are ignored.
                    this.HandleTrackingMessages(message);

                    // A server error is shown on the manager thread after the message has been
                    // handled.
                    if (!string.IsNullOrEmpty(message.ErrorMessage))
                    {
                        EIOBoardData.ManagerThread.EnqueueEventGeneric<EventArgs<ChatMessage>>(ShowServerError,
                            new EventArgs<ChatMessage>(message));
                    }
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Shows a server error dialog; when details are present they become the inner exception of
        /// the displayed ServerException.
        /// </summary>
        private void ShowServerError(object sender, EventArgs<ChatMessage> e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }
                if (!string.IsNullOrEmpty(e.Tag.ErrorMessage))
                {
                    if (!string.IsNullOrEmpty(e.Tag.ErrorDetails))
                    {
                        AdvMessageBoxExt.Show(new System.Runtime.Remoting.ServerException(e.Tag.ErrorMessage, new System.Runtime.Remoting.ServerException(e.Tag.ErrorDetails)), "Server Error");
                    }
                    else
                    {
                        AdvMessageBoxExt.Show(new System.Runtime.Remoting.ServerException(e.Tag.ErrorMessage), "Server Error");
                    }
                }
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Confirms a version 2 or later message that asked for acknowledgement by sending a
        /// Delivered MetaData message back to its sender with the same WindowID and MessageID. The
        /// confirmation has ack turned off, so a peer running this same handling does not confirm
        /// it back.
        /// </summary>
        private void SendConfirmationMessage(ChatMessage receivedMsg)
        {
            if (receivedMsg.ChatVersion.Major >= 2 && receivedMsg.IsAckEnabled)
            {
                ChatMessage m = new ChatMessage();
                m.WindowID = receivedMsg.WindowID;
                m.MessageID = receivedMsg.MessageID;
                m.IsAckEnabled = false;
                m.ChatMessageAction = ChatMessageAction.Delivered;
                m.TimeStamp = DateTime.Now;
                m.ChatMessageType = ChatMessageType.MetaData;
                m.FillWithMyUserInfo();

                m.ToUserName.Add(receivedMsg.FromUserName);
                this.SendDataInternal(m);
            }
        }

        /// <summary>
        /// Splits a raw read into the part made of complete messages and a remainder kept for the
        /// next call. Example: with nothing held,
        /// "&lt;MSG_STRING&gt;a&lt;/MSG_STRING&gt;&lt;MSG_STR" returns the text up to the first
        /// closing tag and keeps "&lt;MSG_STR"; the next read "ING&gt;b&lt;/MSG_STRING&gt;" is
        /// appended to it, ends exactly at a closing tag, so the whole joined string is returned
        /// and the remainder cleared.
        /// </summary>
        public string AdjustTruncatedReceivedData(string rawMsgs)
        {
            if (string.IsNullOrEmpty(rawMsgs))
            {
                return rawMsgs;
            }

            // A null remainder formats as empty text, so the first read of a connection needs no
            // special case.
            string remainingMsgs = string.Format("{0}{1}", this.truncatedReceivedData, rawMsgs);

            int endOfLastMsgPos = remainingMsgs.LastIndexOf("</MSG_STRING>");
            // No closing tag anywhere: everything is held and an empty string returned, which
            // Extract receives as input.
            if (endOfLastMsgPos < 0)
            {
                this.truncatedReceivedData = remainingMsgs;
                return string.Empty;
            }

            endOfLastMsgPos += "</MSG_STRING>".Length;
            if (endOfLastMsgPos >= remainingMsgs.Length)
            {
                this.truncatedReceivedData = null;
                return remainingMsgs;
            }

            this.truncatedReceivedData = remainingMsgs.Substring(endOfLastMsgPos);
            return remainingMsgs.Substring(0, endOfLastMsgPos);
        }

        #region TAPI Events
        //Line Change
        public void NewTAPIChanged(Object sender, GlobalTAPICommon.ChangeEventArg e)
        {
            // Logs a TAPI line change to the local SQLite log when TAPI logging is on; a null
            // argument is ignored.
            if (e == null)
            {
                return;
            }
            if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
            {
                EIOBoardData.DASQLite.InsertLogLine(String.Format("Line Changed. Change: {0}", e.Change), LogTAPIModes.Undefined, LogTAPITypes.LineChanged, String.Format("[TAPI Changed]: {0}", e.Change));
            }
        }

        /// <summary>
        /// Logs a TAPI call-info change to the local SQLite log when TAPI logging is on; a null
        /// argument is ignored.
        /// </summary>
        public void NewTAPICallInfoChanged(Object sender, GlobalTAPICommon.ChangeEventArg e)
        {
            if (e == null)
            {
                return;
            }
            if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
            {
                EIOBoardData.DASQLite.InsertLogLine(String.Format("Call Info Changed. Change: {0}", e.Change), LogTAPIModes.Undefined, LogTAPITypes.CallInfoChanged, String.Format("[TAPI Call Info Changed]: {0}", e.Change));
            }
        }

        //Call Status Changed
        public void GetServerCallStatus(object sender, GlobalTAPICommon.NewCallEventArgsClass e)
        {
            // Handles a server CallState reply: opens the dialer when dialer settings ask for it
            // on events, then passes the call to the dialer if one exists. Errors are shown to the
            // user.
            try
            {
                if (e == null)
                {
                    return;
                }
                if (DACompanySettings.Settings.EnableDialer && EIOBoardData.DASettings.EnableDialerSetting &&
                    EIOBoardData.DASettings.ShowDialerOnEvent)
                {
                    EIOBoardData.OpenDialerForm();
                }
                if (EIOBoardData.DialerForm != null)
                {
                    EIOBoardData.DialerForm.UpdateCalls(e);
                }
            }
            catch (Exception exc)
            {
                AdvMessageBoxExt.Show(exc);
            }
        }

        /// <summary>
        /// Handles a new call from the server: opens the dialer in normal state when configured,
        /// adds the call, and logs it with a Server or Client mode tag. On failure it tries to log
        /// the same line typed as Error, then shows the exception.
        /// </summary>
        public void NewTAPICall(Object sender, GlobalTAPICommon.NewCallEventArgsClass e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }
                if (DACompanySettings.Settings.EnableDialer && EIOBoardData.DASettings.EnableDialerSetting &&
                    EIOBoardData.DASettings.ShowDialerOnEvent)
                {
                    EIOBoardData.OpenDialerForm(FormWindowState.Normal, true);
                }
                if (EIOBoardData.DialerForm != null)
                {
                    EIOBoardData.DialerForm.AddCall(e);
                }

                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                {
                    EIOBoardData.DASQLite.InsertLogLine(String.Format("New Call. Call Id: {0}", e.CallId),
                        EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.NewCall,
                        GetLogString(e));
                }
            }
            catch (Exception exc)
            {
                try
                {
                    if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    {
                        EIOBoardData.DASQLite.InsertLogLine(String.Format("New Call. Call Id: {0}", e.CallId),
                            EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.Error,
                            GetLogString(e));
                    }
                }
                catch (Exception exc2)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exc2));
                }
                AdvMessageBoxExt.Show(exc);
            }
        }

        public void NewTAPICallStateChanged(Object sender, GlobalTAPICommon.CallStateChangedEventArgsClass e)
        {
            try
            {
                // Events for call id 0 are traced and skipped before any dialer or log work.
                if (e != null && e.CallId == 0)
                {
                    Trace.WriteLine(
                        "NewTAPICallStateChanged bypassed the event because a call of Id=0 is received.");
                    return;
                }
                if (e == null)
                {
                    return;
                }
                if (DACompanySettings.Settings.EnableDialer && EIOBoardData.DASettings.EnableDialerSetting &&
                    EIOBoardData.DASettings.ShowDialerOnEvent)
                {
                    EIOBoardData.OpenDialerForm();
                }
                if (EIOBoardData.DialerForm != null)
                {
                    EIOBoardData.DialerForm.AddCall(e);
                }
                if (e == null)
                {
                    return;
                }
                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                {
                    EIOBoardData.DASQLite.InsertLogLine(
                        String.Format("Call State Changed to {0}. Call Id: {1}", e.CallState.ToString(), e.CallId),
                        EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.CallStateChanged,
                        GetLogString(e));
                }
            }
            catch (Exception exc)
            {
                try
                {
                    if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    {
                        EIOBoardData.DASQLite.InsertLogLine(
                            String.Format("Call State Changed to {0}. Call Id: {1}", e.CallState.ToString(), e.CallId),
                            EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.Error,
                            GetLogString(e));
                    }
                }
                catch (Exception exc2)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exc2));
                }
                AdvMessageBoxExt.Show(exc);
            }
        }

        //Ringing
        public void NewTAPIRinging(Object sender, EventArgs e)
        {
            // Only sets the manager thread's status text; no call data is used.
            EIOBoardData.ManagerThread.StatusMessage = "Ringing...";
        }

        // Address Status Changed
        public void NewTAPIMessagedReceived(Object sender, EventArgs e)
        {
            try
            {
                GlobalTAPICommon.AddressStatusChangedEventArgs eventArgs = e as GlobalTAPICommon.AddressStatusChangedEventArgs;
                int index = -1;
                int? callingHistoryCurrentSys = null;

                if (eventArgs != null)
                {
                    String comment = string.Empty,
                        startCallComment = string.Empty;
                    int? logStatusType = null;
                    // Address status changed
                    if (eventArgs.ChangeType == AddressStatusChangeType.AddressStatus)
                    {
                        // The phone counts as busy while this address is active or any other call
                        // is still counted.
                        if (eventArgs != null && EIOBoardData.DABoard.CurrentUser != null)
                        {
                            // Change the user phone status
                            EIOBoardData.DABoard.UpdatePhoneStatus(EIOBoardData.DABoard.CurrentUser.ContactSys,
                                eventArgs.IsActive || eventArgs.CallCount > 0);
                            EIOBoardData.RefreshBoard();
                        }
                        // Call started
                        if (eventArgs.IsActive)
                        {
                            // A history record is inserted only once per CallId. The comment
                            // records why the status was or was not changed: the feature is off,
                            // or another call is already in progress.
                            if (eventArgs.Extension != "-1" && DACompanySettings.Settings.KeepCallHistory && !CallHistoryDictionary.ContainsKey(eventArgs.CallId))
                            {
                                comment = "The user's status is updated on call start event.";
                                logStatusType = (int)LogStatusType.Succeeded;
                                if (!EIOBoardData.DASettings.IsDefOnCallStatus)
                                {
                                    comment = "Updating a user's status on call start event is turned off.";
                                    logStatusType = (int)LogStatusType.Succeeded;
                                }
                                else if (eventArgs.CallCount > 1)
                                {
                                    comment = "The user's status cannot be set on start call because of other ongoing call already started.";
                                    logStatusType = (int)LogStatusType.Succeeded;
                                }
                                // A null first argument creates a new record; the returned key is
                                // stored against the CallId so the end event can update the same
                                // record.
                                callingHistoryCurrentSys = EIOBoardData.DABoard.InsertCallHistory(null,
                                    DABoard.CurrentObject.CurrentUser.ContactSys,
                                    eventArgs.CallOrigin.ToString() == "Internal" ? true : false,
                                    eventArgs.CallerId, eventArgs.CallerName, !eventArgs.IsCaller, eventArgs.IsActive,
                                    eventArgs.CalledName, eventArgs.CalledId, eventArgs.CallId,
                                    (int)eventArgs.CallState,
                                    (int)eventArgs.CallOrigin, (int)eventArgs.CallReason,
                                    EIOBoardData.IsTAPIInServerMode, true,
                                    logStatusType, comment);
                                if (callingHistoryCurrentSys.HasValue)
                                {
                                    CallHistoryDictionary.Add(eventArgs.CallId, callingHistoryCurrentSys.Value);
                                }
                            }

                            // Raised even when no record was inserted, in which case the key is
                            // null; the last argument tells listeners whether the event came with
                            // Extension "-1".
                            if (DACompanySettings.Settings.KeepCallHistory && CallHistoryChanged != null)
                            {
                                CallHistoryChanged(this, new CallHistoryChangedEventArgs(callingHistoryCurrentSys, false, eventArgs.Extension == "-1"));
                            }

                            if (EIOBoardData.DASettings.IsDefOnCallStatus)
                            {
                                if (eventArgs.Extension == "-1" && !EIOBoardData.DASettings.ShowUpdateStatusOnCall)
                                {
                                    if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                                    {
                                        EIOBoardData.DASQLite.InsertLogLine(
                                            String.Format("Address Status Changed. Call Id: {0}", eventArgs.CallId),
                                            EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.AddressChanged,
                                            "Start Call-> " + GetLogString(e));
                                    }
                                }
                                else
                                {
                                    if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                                    {
                                        EIOBoardData.DASQLite.InsertLogLine(
                                            String.Format("Address Status Changed. Call Id: {0}", eventArgs.CallId),
                                            EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.AddressChanged,
                                            "Start Call-> " + GetLogString(e));
                                    }

                                    // Only the first concurrent call saves the current status and
                                    // applies the on-call status; a second call arriving while one
                                    // is active leaves the saved pre-call status untouched.
                                    // Pending Next*ForTAPI values win over the board's current
                                    // values when saving.
                                    if (eventArgs.CallCount <= 1)
                                    {
                                        previousTapiStatusSys = EIOBoardData.DABoard.NextStatusSysForTAPI ?? EIOBoardData.DABoard.StatusSys;
                                        previousTapiStatusComment = EIOBoardData.DABoard.NextCommentForTAPI ?? EIOBoardData.DABoard.Comment;
                                        previousTapiStatusReturnDate = EIOBoardData.DABoard.NextDateReturningForTAPI ?? EIOBoardData.DABoard.DateReturning;

                                        // Without the dialog the on-call status is queued directly
                                        // as the next TAPI status, with the other party's name as
                                        // comment when that option is on.
                                        if (!EIOBoardData.DASettings.ShowUpdateStatusOnCall)
                                        {
                                            EIOBoardData.DABoard.NextStatusSysForTAPI = EIOBoardData.DASettings.DefOnCallStatus;
                                            EIOBoardData.DABoard.NextCommentForTAPI = EIOBoardData.DASettings.ShowOtherPartyNameOnCall ? eventArgs.RemotePartyName : string.Empty;
                                            EIOBoardData.DABoard.NextDateReturningForTAPI = null;
                                        }

                                        // Builds the status comment. Example: an outgoing call
                                        // with RemotePartyName "Front Desk" and CalledId "100"
                                        // gives "Outgoing call to Front Desk 100" when
                                        // UnformatPhoneNumber gives different results for the two;
                                        // FormatPhoneNumber returns the number unchanged.
                                        if (EIOBoardData.DASettings.ShowOtherPartyNameOnCall)
                                        {
                                            if (eventArgs.IsCaller)
                                            {
                                                startCallComment = "Outgoing call to";
                                                if (!string.IsNullOrEmpty(eventArgs.RemotePartyName))
                                                {
                                                    startCallComment += " " + eventArgs.RemotePartyName;
                                                }
                                                else if (!string.IsNullOrEmpty(eventArgs.CalledName))
                                                {
                                                    startCallComment += " " + eventArgs.CalledName;
                                                }
                                                if (!string.IsNullOrEmpty(eventArgs.CalledId) &&
                                                    DACustomColumns.UnformatPhoneNumber(eventArgs.RemotePartyName) != DACustomColumns.UnformatPhoneNumber(eventArgs.CalledId))
                                                {
                                                    startCallComment += " " + this.FormatPhoneNumber(eventArgs.CalledId);
                                                }

                                                if (string.IsNullOrEmpty(eventArgs.RemotePartyName) &&
                                                    string.IsNullOrEmpty(eventArgs.CalledName) &&
                                                    string.IsNullOrEmpty(eventArgs.CalledId))
                                                {
                                                    // Marks calls where no name or number for the other
                                                    // side was provided.
                                                    startCallComment += " UNKNOWN";
                                                }
                                            }
                                            else
                                            {
                                                startCallComment = "Incoming call from";
                                                if (!string.IsNullOrEmpty(eventArgs.RemotePartyName))
                                                {
                                                    startCallComment += " " + eventArgs.RemotePartyName;
                                                }
                                                else if (!string.IsNullOrEmpty(eventArgs.CallerName))
                                                {
                                                    startCallComment += " " + eventArgs.CallerName;
                                                }
                                                if (!string.IsNullOrEmpty(eventArgs.CallerId) &&
                                                     DACustomColumns.UnformatPhoneNumber(eventArgs.RemotePartyName) != DACustomColumns.UnformatPhoneNumber(eventArgs.CallerId))
                                                {
                                                    startCallComment += " " + this.FormatPhoneNumber(eventArgs.CallerId);
                                                }

                                                if (string.IsNullOrEmpty(eventArgs.RemotePartyName) &&
                                                    string.IsNullOrEmpty(eventArgs.CalledName) &&
                                                    string.IsNullOrEmpty(eventArgs.CalledId))
                                                {
                                                    startCallComment += " UNKNOWN";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            startCallComment = string.Empty;
                                        }

                                        // Either sets the on-call status silently or shows the
                                        // status form, depending on ShowUpdateStatusOnCall; the
                                        // user's call history key is passed only when Extension is
                                        // not "-1".
                                        DialogResult result = EIOBoardData.SetStatusOrShowForm(null, EIOBoardData.DASettings.ShowUpdateStatusOnCall,
                                            true, EIOBoardData.DASettings.DefOnCallStatus, null,
                                            startCallComment, null,
                                            false, false, null, null, eventArgs.IsActive
                                                , (eventArgs.Extension != "-1" ? DABoard.CurrentObject.CurrentUser.CallHistorySys : null)
                                                , true);
                                        // If the user cancels the form, the history record created
                                        // above gets a comment saying the start-of-call update was
                                        // canceled.
                                        if (result == DialogResult.Cancel &&
                                            DACompanySettings.Settings.KeepCallHistory && callingHistoryCurrentSys != null && callingHistoryCurrentSys.Value > 0)
                                        {
                                            comment = "The user canceled update status screen on start call event.";
                                            logStatusType = (int)LogStatusType.Succeeded;
                                            EIOBoardData.DABoard.UpdateCallHistory(callingHistoryCurrentSys.Value, DABoard.CurrentObject.CurrentUser.ContactSys, logStatusType.Value, comment);
                                        }

                                        tapiStatusSys = EIOBoardData.DASettings.DefOnCallStatus;
                                    }
                                }
                            }
                        }
                        // Call Finished
                        else
                        {
                            // if this call started and set the user status on call start event then set the user manually should cancel both on start call and end call events
                            bool isUserStatusChanged = false; 
                            // The latest status history row decides whether the user changed
                            // status during the call: when its PhoneStatus column is false, the
                            // end-of-call status change is skipped.
                            DataSet dsTopUserStatus = EIOBoardData.DABoard.GetTopStatusHistory(EIOBoardData.DABoard.CurrentUser.ContactSys);
                            if (dsTopUserStatus != null && dsTopUserStatus.Tables.Count > 0 && dsTopUserStatus.Tables[0].Rows.Count > 0 &&
                                dsTopUserStatus.Tables[0].Columns.Contains("PhoneStatus") && !AdvConvert.ToBoolean(dsTopUserStatus.Tables[0].Rows[0]["PhoneStatus"]))
                            {
                                isUserStatusChanged = true;
                            }
                            // Same comment scheme as the call start: feature off, other calls
                            // still active, or status changed by the user since the call started.
                            if (eventArgs.Extension != "-1" && DACompanySettings.Settings.KeepCallHistory)
                            {
                                comment = "The user's status is updated on call end event.";
                                logStatusType = (int)LogStatusType.Succeeded;
                                if (!EIOBoardData.DASettings.IsDefFinishCallStatus)
                                {
                                    comment = "Updating a user's status on call end event is turned off.";
                                }
                                else if (eventArgs.CallCount >= 1)
                                {
                                    comment = "The user's status cannot be set on end call because of other ongoing call not ended yet.";
                                }
                                else if (isUserStatusChanged)
                                {
                                    comment = "The End call update status is canceled because the user's status is changed after the call start event or call started status was canceled.";
                                }

                                // Passing the stored key updates the record created at call start;
                                // the entry is then removed so a repeated end event for that
                                // CallId does nothing here.
                                if (CallHistoryDictionary.ContainsKey(eventArgs.CallId))
                                {
                                    callingHistoryCurrentSys = DABoard.CurrentObject.InsertCallHistory(CallHistoryDictionary[eventArgs.CallId],
                                        DABoard.CurrentObject.CurrentUser.ContactSys,
                                        eventArgs.CallOrigin.ToString() == "Internal" ? true : false,
                                        eventArgs.CallerId, eventArgs.CallerName, !eventArgs.IsCaller, eventArgs.IsActive,
                                        eventArgs.CalledName, eventArgs.CalledId, eventArgs.CallId,
                                        (int)eventArgs.CallState,
                                        (int)eventArgs.CallOrigin, (int)eventArgs.CallReason,
                                        EIOBoardData.IsTAPIInServerMode, true, logStatusType, comment);
                                    CallHistoryDictionary.Remove(eventArgs.CallId);
                                }
                            }

                            if (DACompanySettings.Settings.KeepCallHistory && CallHistoryChanged != null)
                            {
                                CallHistoryChanged(this, new CallHistoryChangedEventArgs(callingHistoryCurrentSys, true, eventArgs.Extension == "-1"));
                            }

                            // The end-of-call status is applied only when enabled and the latest
                            // status row was set by the phone logic.
                            if (EIOBoardData.DASettings.IsDefFinishCallStatus && !isUserStatusChanged)
                            {
                                if (eventArgs.Extension == "-1" && !EIOBoardData.DASettings.ShowUpdateStatusOnFinishCall)
                                {
                                    if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                                    {
                                        EIOBoardData.DASQLite.InsertLogLine(
                                            String.Format("Address Status Changed. Call Id: {0}", eventArgs.CallId),
                                            EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.AddressChanged,
                                            "End Call-> " + GetLogString(e));
                                    }
                                }
                                else
                                {
                                    if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                                    {
                                        EIOBoardData.DASQLite.InsertLogLine(
                                            String.Format("Address Status Changed. Call Id: {0}", eventArgs.CallId),
                                            EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.AddressChanged,
                                            "End Call-> " + GetLogString(e));
                                    }

                                    // For Extension "-1" the status to restore is read from row 1
                                    // of the status history, the row before the latest one; DBNull
                                    // columns keep whatever was saved at call start.
                                    if (eventArgs.Extension == "-1" && dsTopUserStatus != null && dsTopUserStatus.Tables.Count > 0 && dsTopUserStatus.Tables[0].Rows.Count >= 2)
                                    {
                                        if (!(dsTopUserStatus.Tables[0].Rows[1]["StatusSys"] is DBNull))
                                        {
                                            previousTapiStatusSys =
                                                int.Parse(dsTopUserStatus.Tables[0].Rows[1]["StatusSys"].ToString());
                                        }
                                        if (!(dsTopUserStatus.Tables[0].Rows[1]["Comment"] is DBNull))
                                        {
                                            previousTapiStatusComment =
                                                dsTopUserStatus.Tables[0].Rows[1]["Comment"].ToString();
                                        }
                                        if (!(dsTopUserStatus.Tables[0].Rows[1]["DateReturning"] is DBNull))
                                        {
                                            previousTapiStatusReturnDate =
                                                DateTime.Parse(dsTopUserStatus.Tables[0].Rows[1]["DateReturning"].ToString());
                                        }
                                    }
                                    // Only when no calls remain is a final status chosen.
                                    // DefFinishCallStatus -1 restores the saved pre-call status,
                                    // -2 keeps the board's current status, comment and return
                                    // date, and any other value is used as the status with an
                                    // empty comment and no return date. When the chosen status is
                                    // null the handler returns at once.
                                    if (eventArgs.CallCount < 1)
                                    {
                                        if (EIOBoardData.DASettings.DefFinishCallStatus == -1)
                                        {
                                            if (previousTapiStatusSys == null)
                                            {
                                                return;
                                            }
                                            index = previousTapiStatusSys.Value;
                                            tapiStatusComment = previousTapiStatusComment;
                                            tapiStatusReturnDate = previousTapiStatusReturnDate;
                                        }
                                        else if (EIOBoardData.DASettings.DefFinishCallStatus == -2)
                                        {
                                            if (EIOBoardData.DABoard.StatusSys == null)
                                            {
                                                return;
                                            }
                                            index = EIOBoardData.DABoard.StatusSys.Value;
                                            tapiStatusComment = EIOBoardData.DABoard.Comment;
                                            tapiStatusReturnDate = EIOBoardData.DABoard.DateReturning;
                                        }
                                        else
                                        {
                                            index = EIOBoardData.DASettings.DefFinishCallStatus;
                                            tapiStatusComment = string.Empty;
                                            tapiStatusReturnDate = null;
                                        }

                                        // Without the dialog the chosen status is queued as the
                                        // next TAPI status before SetStatusOrShowForm runs.
                                        if (!EIOBoardData.DASettings.ShowUpdateStatusOnFinishCall)
                                        {
                                            EIOBoardData.DABoard.NextStatusSysForTAPI = index;
                                            EIOBoardData.DABoard.NextCommentForTAPI = tapiStatusComment;
                                            EIOBoardData.DABoard.NextDateReturningForTAPI = tapiStatusReturnDate;
                                        }
                                        DialogResult result = EIOBoardData.SetStatusOrShowForm(null, EIOBoardData.DASettings.ShowUpdateStatusOnFinishCall,
                                            true, index, null, tapiStatusComment, tapiStatusReturnDate, false, false, null, null, eventArgs.IsActive
                                                , (eventArgs.Extension != "-1" ? EIOBoardData.DABoard.CurrentUser.CallHistorySys : null)
                                                , true);

                                        if (result == DialogResult.Cancel &&
                                            DACompanySettings.Settings.KeepCallHistory && callingHistoryCurrentSys != null && callingHistoryCurrentSys.Value > 0)
                                        {
                                            comment = "The user canceled update status screen on end call event.";
                                            logStatusType = (int)LogStatusType.Succeeded;
                                            EIOBoardData.DABoard.UpdateCallHistory(callingHistoryCurrentSys.Value, DABoard.CurrentObject.CurrentUser.ContactSys, logStatusType.Value, comment);
                                        }
                                    }
                                }
                            }
                            // Once the last call has ended all saved status values are cleared, so
                            // the next call starts from the then-current board status.
                            if (eventArgs.CallCount < 1)
                            {
                                previousTapiStatusSys = null;
                                previousTapiStatusComment = null;
                                previousTapiStatusReturnDate = null;
                                tapiStatusSys = null;
                                tapiStatusComment = string.Empty;
                                tapiStatusReturnDate = null;
                            }
                        }
                        // Refreshes the board after either the start or the end path has changed
                        // status.
                        EIOBoardData.RefreshBoard();
                    }
                    // Other party name changed
                    else if (eventArgs.ChangeType == AddressStatusChangeType.RemotePartyName)
                    {
                        if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                        {
                            EIOBoardData.DASQLite.InsertLogLine(
                                    String.Format("Address Status Changed. Call Id: {0}", eventArgs.CallId),
                                    EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.AddressChanged,
                                    "Remote Party Changed-> " + GetLogString(e));
                        }
                        // The remote party name becomes the user's comment only when on-call
                        // status and showing the other party's name are both enabled and a name
                        // was actually received.
                        ArrayList<Item> listComment = new ArrayList<Item>();
                        if (!EIOBoardData.DASettings.ShowOtherPartyNameOnCall ||
                            !EIOBoardData.DASettings.IsDefOnCallStatus ||
                             string.IsNullOrEmpty(eventArgs.RemotePartyName))
                        {
                            return;
                        }
                        listComment.Add(new Item("ContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
                        listComment.Add(new Item("Comment", eventArgs.RemotePartyName));
                        TimeSpan delay = new TimeSpan(0, 1, 0);
                        // Polls while a queued next TAPI status is still pending. Each 10 ms sleep
                        // deducts 10 seconds from a one-minute budget, so the loop ends after at
                        // most seven passes, about 70 ms, and the comment is then written anyway.
                        while (EIOBoardData.DABoard.NextStatusSysForTAPI != null)
                        {
                            System.Threading.Thread.Sleep(10);
                            delay = delay.Subtract(new TimeSpan(0, 0, 10));
                            if (delay.Seconds < 0)
                            {
                                break;
                            }
                        }

                        EIOBoardData.DABoard.SetUserCommentForTAPI(listComment);
                        EIOBoardData.RefreshBoard();
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure is logged to the TAPI log as Error when possible, then shown to the
                // user.
                try
                {
                    if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    {
                        EIOBoardData.DASQLite.InsertLogLine(
                            String.Format("Address Status Changed error. {0}", exc.Message),
                            EIOBoardData.IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.Error,
                            exc.StackTrace);
                    }
                }
                catch (Exception exc2)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exc2));
                }
                AdvMessageBoxExt.Show(exc);
            }
        }

        /// <summary>
        /// Returns the number unchanged; the call-start comment builder calls it for every number
        /// it appends.
        /// </summary>
        private string FormatPhoneNumber(string numStr)
        {
            return numStr;
        }
        #endregion

        /// <summary>
        /// Does nothing when the socket is already resolving, resolved, connecting or connected.
        /// Otherwise it clears the closing flag so automatic reconnection is allowed again, calls
        /// Reconnect and refreshes the status text.
        /// </summary>
        public void Start()
        {
            try
            {
                if (client.State == WinsockStates.Resolving_Host
                    || client.State == WinsockStates.Resolved
                    || client.State == WinsockStates.Connecting
                    || client.State == WinsockStates.Connected)
                {
                    Trace.WriteLine(string.Format("[Chat]: Chat could not start, current socket state = {0}", this.State.ToString()));
                    return;
                }
                isclosing = false;
                Reconnect();
                RefreshChatStatus();
                Trace.WriteLine("[Chat Class]: Chat connection started.");
            }
            catch (System.Threading.ThreadAbortException exc)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Marks this instance as closing, which stops automatic reconnection, clears the on-call
        /// status and stops the activity hook. If the socket is not already closing or closed it is
        /// closed; windows are kept but disabled while the session is logged in or has lost its
        /// connection, and disposed and removed otherwise. Decrementing i after RemoveAt keeps the
        /// loop on the entry that moved into the freed slot.
        /// </summary>
        public void Stop()
        {
            try
            {
                isclosing = true;
                tapiStatusSys = null;

                if (this.mouseAndKbdActivity.State == HelperLibrary.State.Started)
                {
                    this.mouseAndKbdActivity.Stop();
                }

                if (this.State == WinsockStates.Closing || this.State == WinsockStates.Closed)
                {
                    return;
                }

                client.Close();
                for (int i = 0; i < ChatForms.Count; i++)
                {
                    ChatForm cf = ChatForms[i];
                    if (EIOBoardData.SessionStatus == ApplicationSessionStatus.LoggedIn ||
                        EIOBoardData.SessionStatus == ApplicationSessionStatus.ConnectionLost)
                    {
                        cf.HandleControls(false);
                    }
                    else
                    {
                        cf.Dispose();
                        ChatForms.RemoveAt(i);
                        i--;
                    }
                }
                this.RefreshChatStatus();
                Trace.WriteLine("[Chat Class]: Chat connection closed.");
                if (EIOBoardData.SessionStatus != ApplicationSessionStatus.LoggedIn &&
                    EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                {
                    chatForms.Clear();
                }
            }
            catch (System.Threading.ThreadAbortException exc)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Sends a message on behalf of callers and returns the exception instead of throwing; null
        /// means the message was handed to SendDataInternal. A closed connection is started first,
        /// and for version 1 chat messages a Ping is sent ahead. A missing acceptance is only
        /// logged, the message is still sent.
        /// </summary>
        public Exception SendData(ChatMessage message)
        {
            try
            {
                Trace.WriteLine(string.Format("[Before Send Chat Message]: Message= '{0}'", message.Message));
                if (client == null)
                {
                    throw new PException("The chat connection is not opened.");
                }

                try
                {
                    if (!this.IsLive)
                    {
                        Start();
                    }
                    if (message.ChatVersion.Major < 2 && message.ChatMessageType == ChatMessageType.Message && this.IsLive)
                    {
                        SendDataInternal(ChatMessage.Create(ChatMessageType.Ping));
                    }
                }
                catch (Exception exc)
                {
                    Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
                }

                // Checked again because the first attempt inside the inner try may have failed and
                // been swallowed there.
                if (!this.IsLive)
                {
                    Start();
                }

                if (message.ChatMessageType == ChatMessageType.Message &&
                    !IsConnectionAcceptReceived)
                {
                    Trace.WriteLine("[Warning]: Application did not receive connection accept from the server.");
                }

                this.SendDataInternal(message);
            }
            catch (Exception exc)
            {
                Trace.WriteLine("[Handled Exception]: "  + AdvMessageBox.PrintExceptionRec(exc));
                RefreshChatStatus();
                return exc;
            }

            return null;
        }

        /// <summary>
        /// Final step for every outgoing message. Encryption follows the company setting, and the
        /// chat version is capped to the server's: with ChatServerVersion 2.0 a 2.2 message is left
        /// alone since majors match, while with the initial 1.0 a 2.x message becomes 1.0.
        /// ConnectionRequest is exempt so the handshake can announce its real version. An empty
        /// generated string cancels the send.
        /// </summary>
        protected void SendDataInternal(ChatMessage message)
        {
            message.IsEncrypted = DACompanySettings.Settings.EncryptChat;

            if (message.ChatMessageType != ChatMessageType.ConnectionRequest
                && this.ChatServerVersion.Major < message.ChatVersion.Major)
            {
                message.ChatVersion = EIOBoardData.ChatClass.ChatServerVersion;
            }

            string messageStr = message.Generate();
            if (string.IsNullOrEmpty(messageStr))
            {
                Trace.WriteLine("[Send Chat Message]: Canceled, " + message.Message);
                return;
            }

            Trace.WriteLine("[Send Chat Message]: " + messageStr);

            this.client.Send(messageStr);
            if (TrafficChatChanged != null)
            {
                // Sent traffic is reported in the first argument as the ASCII byte count of the
                // generated text.
                TrafficChatChanged(this, new TrafficEventArgs(Encoding.ASCII.GetByteCount(messageStr), 0));
            }
        }

        /// <summary>
        /// Removes the pending outgoing message whose MessageID matches the received one. Ping,
        /// Pong, Null and empty IDs never clear an entry, so only real replies and confirmations
        /// do.
        /// </summary>
        private void HandleTrackingMessages(ChatMessage msg)
        {
            if (msg == null || msg.MessageID == Guid.Empty ||
                    msg.ChatMessageType == ChatMessageType.Pong ||
                    msg.ChatMessageType == ChatMessageType.Ping ||
                    msg.ChatMessageType == ChatMessageType.Null)
            {
                return;
            }

#pragma warning disable HAA0706
            lock (this.trackMessages.SyncRoot)
            {
                int index = this.trackMessages.BinarySearch(msg.MessageID);
                if (index >= 0)
                {
                    this.trackMessages.RemoveAt(index);
                }
            }
#pragma warning restore
        }

        /// <summary>
        /// Manager-thread handler for queued chat messages: flags chat messages as changed and
        /// routes the event to OpenChatForm. An argument that is not ChatEventArgs fails the cast
        /// and is only traced.
        /// </summary>
        public void NewMessageRecieved(Object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.ChatMessage);
                ChatEventArgs chatArgs = (ChatEventArgs)e;

                OpenChatForm(chatArgs);
            }
            catch (InvalidOperationException exc)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exc));
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Finds the window for an incoming Message, Server or MetaData message. A window with the
        /// same non-empty WindowID is preferred; next a one-user window with the sender, when the
        /// message has at most one recipient and non-empty text; otherwise a new window is created
        /// only for messages with text, no offline users and no RecipientOffline action. Other
        /// message types are ignored.
        /// </summary>
        public void OpenChatForm(ChatEventArgs ce)
        {
            try
            {
                if (ce.Message.ChatMessageType != ChatMessageType.Message &&
                    ce.Message.ChatMessageType != ChatMessageType.Server &&
                    ce.Message.ChatMessageType != ChatMessageType.MetaData)
                {
                    return;
                }

                this.chatForms.Sort();

                foreach (ChatForm frmC in this.chatForms)
                {
                    if (ce.Message.WindowID != Guid.Empty && frmC.WindowID == ce.Message.WindowID)
                    {
                        // BeginInvoke hands display to the form's UI thread without waiting for
                        // it.
                        frmC.BeginInvoke(new ChatEventHandler(frmC.chat_displayMessage), this, ce);
                        return;
                    }
                }

                foreach (ChatForm frm in this.chatForms)
                {
                    if (frm.Users.Count == 1 &&
                    frm.Users[0].ContactSys == ce.Message.FromContactSys &&
                    ce.Message.ToUserName.Count < 2)
                    {
                        if (!string.IsNullOrEmpty(ce.Message.Message))
                        {
                            frm.BeginInvoke(new ChatEventHandler(frm.chat_displayMessage), this, ce);
                            return;
                        }
                    }
                }

                if (ce.Message.OfflineUser.Count == 0 &&
                    !string.IsNullOrEmpty(ce.Message.Message) &&
                    ce.Message.ChatMessageAction != ChatMessageAction.RecipientOffline)
                {
                    // A message without a WindowID gets a new one, so later messages of that
                    // conversation can be matched by WindowID.
                    ChatForm frmChat = new ChatForm();
                    if (ce.Message.WindowID == Guid.Empty)
                    {
                        frmChat.WindowID = Guid.NewGuid();
                    }
                    else
                    {
                        frmChat.WindowID = ce.Message.WindowID;
                    }
                    if (EIOBoardData.DASettings.ChatOpenMinimized)
                    {
                        frmChat.WindowState = FormWindowState.Minimized;
                    }

                    this.chatForms.Add(frmChat);
                    frmChat.Show();
                    // Invoke waits until the first message is displayed before the cache refresh
                    // and notification below.
                    frmChat.Invoke(new ChatEventHandler(frmChat.chat_displayMessage), this, ce);

                    //// make sure to update the cache when new chat form is opened
                    EIOBoardData.DABoard.RefreshCacheAsync();
                    Int32 pendingNotificationSys = 0;
                    // With pop-ups enabled a pending notification is recorded, unless incoming
                    // alert tracking is disabled. Live messages insert a new row and use its key;
                    // offline messages look up existing rows and use the key of the last row
                    // returned. A database failure leaves the key at 0 and the notification is
                    // still raised.
                    if (EIOBoardData.DASettings.PopupNewChat)
                    {
                        // All clear, create a new entry in the database's PendingNotifications table to store this new incoming chat
                        try
                        {
                            if (!DACompanySettings.Settings.DisableIncomingAlertTracking)
                            {
                                if (!ce.Message.IsOfflineMessage)
                                {
                                    DataSet idAndReadStatus = EIOBoardData.DABoard.InsertUpdatePendingNotificationsNormal(null,
                                        EIOBoardData.DABoard.CurrentUser.ContactSys, ce.Message.FromContactSys,
                                        null, (DateTime?)null,
                                        null, true, false, (DateTime?)null,
                                        null, null, ce.Message.Message);

                                    if (idAndReadStatus != null)
                                    {
                                        // get the new pending notification sys sent back by the database
                                        pendingNotificationSys = (Convert.ToInt32(idAndReadStatus.Tables[0].Rows[0]["PendingNotificationSys"]));
                                    }
                                }
                                else
                                {
                                    DataSet idAndReadStatus = EIOBoardData.DABoard.SearchPendingNotifications(null,
                                        EIOBoardData.DABoard.CurrentUser.ContactSys, ce.Message.FromContactSys,
                                        null, (DateTime?)null,
                                        null, true, false, (DateTime?)null,
                                        null, null, ce.Message.Message);

                                    if (idAndReadStatus != null)
                                    {
                                        // get the new pending notification sys sent back by the database
                                        DataRow lastRow = idAndReadStatus.Tables[0].Rows[idAndReadStatus.Tables[0].Rows.Count - 1];
                                        pendingNotificationSys = (Convert.ToInt32(lastRow["PendingNotificationSys"]));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                        }
                        frmChat.PendingNotificationSys = pendingNotificationSys;

                        UserInfo ui = DAUser.CurrentObject.FindByContactSys(ce.Message.FromContactSys);

                        CydeDor.Notifications.NotificationFactory.NewChat(frmChat, ce.Message.FromFullName, ce.Message.Message,
                                pendingNotificationSys, ui != null ? ui.EmailAddress : string.Empty);
                    }
                }
            }
            catch (InvalidOperationException exc)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exc));
            }
            catch (System.Exception exc)
            {
                Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Opens a chat with one user. A non-disposed window already chatting only with that
        /// contact is made visible and activated; otherwise a new window gets a new WindowID and a
        /// copy of the user's identity fields, and is shown before the user is added and
        /// OnAddingUsersToChat runs.
        /// </summary>
        public ChatForm OpenChatForm(UserInfo selectedUser)
        {
            ChatForm frmChat = null;
            foreach (ChatForm chatFrm in EIOBoardData.ChatClass.chatForms)
            {
                if (!chatFrm.IsDisposed &&
                    chatFrm.Users.Count == 1 &&
                    chatFrm.Users[0].ContactSys == selectedUser.ContactSys)
                {
                    chatFrm.Visible = true;
                    chatFrm.Activate();
                    frmChat = chatFrm;
                    EIOBoardData.PostOpeningForm(frmChat);
                    break;
                }
            }
            if (frmChat == null)
            {
                frmChat = new ChatForm();
                frmChat.WindowID = Guid.NewGuid();
                UserInfo ui = new UserInfo();
                ui.UserSys = selectedUser.UserSys;
                ui.ContactSys = selectedUser.ContactSys;
                ui.FirstName = selectedUser.FirstName;
                ui.LastName = selectedUser.LastName;
                ui.UserName = selectedUser.UserName;
                ui.UserNameSys = selectedUser.UserNameSys;
                EIOBoardData.ChatClass.chatForms.Add(frmChat);
                frmChat.Show();
                frmChat.Users.Add(ui);
                frmChat.OnAddingUsersToChat();
                EIOBoardData.PostOpeningForm(frmChat);
            }
            return frmChat;
        }

        /// <summary>
        /// Closes the socket if it is not already closed and, when logged in, connects again to the
        /// configured chat server and port if chat or TAPI may connect. For Intranet users on a
        /// specific hosted chat server, chat and on-call status are switched off and the connection
        /// is stopped instead. Exceptions are logged after the status text is refreshed.
        /// </summary>
        public void Reconnect()
        {
            try
            {
                try
                {
                    if (client.State != WinsockStates.Closed)
                    {
                        client.Close();
                    }
                }
                catch (System.Exception closeException)
                {
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(closeException));
                }

                if (EIOBoardData.IsLoggedIn())
                {
                    if (EIOBoardData.DABoard.CurrentUser.Intranet &&
                        DACompanySettings.Settings.ChatServer.ToLower().Contains("hosted-board.example"))
                    {
                        EIOBoardData.DASettings.EnableChat = false;
                        EIOBoardData.DASettings.IsDefOnCallStatus = false;
                        this.Stop();
                        Trace.WriteLine("[Chat]: Warning: Chat disabled for Intranet users on 'hosted-board.example'");
                        EIOBoardData.ManagerThread.StatusMessage = "Chat disabled for Intranet users on 'hosted-board.example'";
                    }
                    else
                    {
                        if (EIOBoardData.CanConnectForChat || EIOBoardData.CanConnectForTapi)
                        {
                            Trace.WriteLine(string.Format("[Chat]: connect to {0}, port: {1}",
                                DACompanySettings.Settings.ChatServer,
                                DACompanySettings.Settings.ChatServerPort));
                            // Partial text from the previous connection is dropped before
                            // connecting so it cannot prefix the new connection's first message.
                            truncatedReceivedData = null;
                            client.Connect(DACompanySettings.Settings.ChatServer, DACompanySettings.Settings.ChatServerPort);
                            Trace.WriteLine(string.Format("[Chat]: Attemp to connect state= {0}", State));
                        }
                        else
                        {
                            Trace.WriteLine(string.Format("[Chat]: Skip reconnect, isclosing = {0}",
                                isclosing.ToString()));
                        }
                    }
                }
                else
                {
                    Trace.WriteLine("[Chat]: Skip reconnect; you must login first");
                }
            }
            catch (System.Exception exc)
            {
                RefreshChatStatus();
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Socket state, reported as Closed when no socket exists.
        /// </summary>
        public WinsockStates State
        {
            get
            {
                if (client != null)
                {
                    return client.State;
                }
                else
                {
                    return WinsockStates.Closed;
                }
            }
        }

        /// <summary>
        /// Publishes a status text built from the socket state and which features use the
        /// connection. Example: with both chat and TAPI enabled and a connected, accepted socket
        /// the text is "Chat\TAPI Server: Online"; connected but not yet accepted reads "Waiting
        /// for Connection Accept". ChatStatus listeners are notified after the text is set.
        /// </summary>
        public void RefreshChatStatus()
        {
            string state;
            const String chatLabel = "Chat";
            switch (client.State)
            {
                case WinsockStates.Closed: state = "Offline"; break;
                case WinsockStates.Closing: state = "Disconnecting"; break;
                case WinsockStates.Connected:
                    if (this.IsConnectionAcceptReceived)
                    {
                        state = "Online";
                    }
                    else
                    {
                        state = "Waiting for Connection Accept";
                    }
                    break;
                case WinsockStates.Connecting: state = "Connecting"; break;
                case WinsockStates.Resolved: state = "Host Resolved"; break;
                case WinsockStates.Listening: state = "Listening"; break;
                case WinsockStates.Resolving_Host: state = "Resolving Host"; break;
                default: state = string.Empty; break;
            }
            if (EIOBoardData.CanConnectForChat && EIOBoardData.CanConnectForTapi)
            {
                EIOBoardData.ManagerThread.ChatStatus = string.Format("{0}\\TAPI Server: {1}", chatLabel, state);
            }
            else if (EIOBoardData.CanConnectForChat)
            {
                EIOBoardData.ManagerThread.ChatStatus = string.Format("{0} Server: {1}", chatLabel, state);
            }
            else if (EIOBoardData.CanConnectForTapi)
            {
                EIOBoardData.ManagerThread.ChatStatus = string.Format("TAPI Server: {0}", state);
            }
            else
            {
                EIOBoardData.ManagerThread.ChatStatus = string.Format("{0} Server: {1}", chatLabel, state);
            }

            if (ChatStatus != null)
            {
                ChatStatus(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Brings the board and all chat windows in line with the connection: windows are enabled
        /// while live and connecting or logged in, disabled while the connection is lost or a
        /// reconnect is pending, and disposed and removed otherwise. Two specific COM error codes
        /// are only logged; any other COM error is rethrown.
        /// </summary>
        public void HandleControlsChatForms()
        {
            try
            {
                if (EIOBoardData.Actions.IsBoardVisible && EIOBoardData.BoardUC != null)
                {
                    EIOBoardData.BoardUC.ChatStateChanged(EIOBoardData.ManagerThread.ChatStatus, EIOBoardData.ChatClass.State);
                }
                EIOBoardData.Actions.EnableChattingButtons(true);
                if (this.ChatForms.Count > 0)
                {
                    ChatForm frm;
                    for (int i = 0; i < this.ChatForms.Count; i++)
                    {
                        frm = this.ChatForms[i];
                        if (!EIOBoardData.IsClosing && this.IsLive &&
                            (EIOBoardData.SessionStatus == ApplicationSessionStatus.Connecting ||
                            EIOBoardData.SessionStatus == ApplicationSessionStatus.LoggedIn))
                        {
                            frm.HandleControls(true);
                        }
                        else if (!EIOBoardData.IsClosing &&
                            (EIOBoardData.SessionStatus == ApplicationSessionStatus.ConnectionLost ||
                            (this.tmrReconnect != null && this.tmrReconnect.Enabled)))
                        {
                            frm.HandleControls(false);
                        }
                        else
                        {
                            frm.Dispose();
                            this.ChatForms.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException ie)
            {
                if (Convert.ToString(ie.ErrorCode) == "-2147467260" ||
                    Convert.ToString(ie.ErrorCode) == "-2146827864")
                {
                    Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ie));
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Closes every window not yet disposed, walking from the last entry to the first.
        /// </summary>
        public void CloseChatForms()
        {
            for (int i = this.ChatForms.Count - 1; i >= 0; i--)
            {
                if (!this.ChatForms[i].IsDisposed)
                {
                    this.ChatForms[i].Close();
                }
            }
        }

        /// <summary>
        /// Formats TAPI event arguments for the log's detail column; each of the three known types
        /// lists its call fields and any other object gives an empty string.
        /// </summary>
        private string GetLogString(object obj)
        {
            if (obj is GlobalTAPICommon.AddressStatusChangedEventArgs)
            {
                GlobalTAPICommon.AddressStatusChangedEventArgs eventArgs = obj as GlobalTAPICommon.AddressStatusChangedEventArgs;
                return "CallId: " + eventArgs.CallId + ", Extension: " + eventArgs.Extension + ", CallerId: " + eventArgs.CallerId +
                    ", CallerName: " + eventArgs.CallerName + ", CalledId: " + eventArgs.CalledId + ", CalledName: " + eventArgs.CalledName +
                    ", CallOrigin: " + eventArgs.CallOrigin + ", CallReason: " + eventArgs.CallReason + ", CallState: " + eventArgs.CallState +
                    ", ChangeType: " + eventArgs.ChangeType + ", IsActive: " + eventArgs.IsActive + ", IsCaller: " + eventArgs.IsCaller +
                    ", RemotePartyName: " + eventArgs.RemotePartyName;
            }
            else if (obj is GlobalTAPICommon.CallStateChangedEventArgsClass)
            {
                GlobalTAPICommon.CallStateChangedEventArgsClass eventArgs = obj as GlobalTAPICommon.CallStateChangedEventArgsClass;
                return "CallId: " + eventArgs.CallId + ", CallerId: " + eventArgs.CallerId +
                    ", CallerName: " + eventArgs.CallerName + ", CalledId: " + eventArgs.CalledId + ", CalledName: " + eventArgs.CalledName +
                    ", CallOrigin: " + eventArgs.CallOrigin + ", CallReason: " +
                    eventArgs.CallReason + ", CallState: " + eventArgs.CallState;
            }
            else if (obj is GlobalTAPICommon.NewCallEventArgsClass)
            {
                GlobalTAPICommon.NewCallEventArgsClass eventArgs = obj as GlobalTAPICommon.NewCallEventArgsClass;
                return "CallId: " + eventArgs.CallId + ", CallerId: " + eventArgs.CallerId +
                    ", CallerName: " + eventArgs.CallerName + ", CalledId: " + eventArgs.CalledId + ", CalledName: " + eventArgs.CalledName +
                    ", CallOrigin: " + eventArgs.CallOrigin + ", CallReason: " +
                    eventArgs.CallReason + ", CallState: " + eventArgs.CallState;
            }
            return string.Empty;
        }
        #region dispose
        /// <summary>
        /// Stops the connection and windows through Stop, then disposes the activity hook.
        /// </summary>
        public void Dispose()
        {
            this.Stop();

            this.mouseAndKbdActivity.Dispose();
        }
        #endregion
    }
}
