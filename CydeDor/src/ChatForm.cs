/*
 * Runs one conversation in a window. Send builds a ChatMessage with this window's id and the chat
 * names of Users, hands it to ChatClass.SendData, and then shows it through chat_displayMessage,
 * the same method that shows incoming messages. That method adds new participants to Users, draws
 * the line with AppendLine and adds the message to the transcript through Keep. HandleControls
 * switches the enabled flag that Send checks. When the window closes, the transcript, window id
 * and participant ContactSys values are stored together as one history record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CydeDor.DataAccess;
using CydeDor.UserControls;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// A chat window: one-to-one with one user in Users, a group chat with several. Messages go
    /// through EIOBoardData.ChatClass; those of this window carry its WindowID, so the other ends
    /// route their answers here. With chat history on, the conversation is stored when the window
    /// closes.
    /// </summary>
    public class ChatForm : Form, IComparable
    {
        private Label lblUsers;
        private RichTextBox rtbConversation;
        private TextBox txtMessage;
        private Button btnSend;
        private Button btnAddUsers;
        private Button btnHistory;
        private Label lblState;

        /// <summary>
        /// The live list behind Users, not a copy. Code that adds people to it must call
        /// OnAddingUsersToChat to refresh the header and title.
        /// </summary>
        private readonly List<UserInfo> users = new List<UserInfo>();
        /// <summary>
        /// Concatenation of Generate output for every kept message, own ones included. It is
        /// non-empty only if at least one text message was shown, and that decides whether anything
        /// is stored at close.
        /// </summary>
        private readonly StringBuilder transcript = new StringBuilder();
        /// <summary>
        /// Empty until the first Send or the first received message that carries a window id. After
        /// that, incoming messages never overwrite it.
        /// </summary>
        private Guid windowID = Guid.Empty;
        /// <summary>
        /// Mirrors the last HandleControls call. Send checks it as well as the disabled controls.
        /// </summary>
        private bool enabled = true;

        public ChatForm()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.Chat;
            this.Activated += this.ChatForm_Activated;
            this.FormClosed += this.ChatForm_FormClosed;
        }

        /// <summary>
        /// The people this window chats with (the logged-in user is not one of them).
        /// </summary>
        public List<UserInfo> Users
        {
            get { return this.users; }
        }

        /// <summary>
        /// The conversation's id, sent with every message of this window.
        /// </summary>
        public Guid WindowID
        {
            get { return this.windowID; }
            set { this.windowID = value; }
        }

        /// <summary>
        /// The pending notification of the message that opened this window (0 for none); it is
        /// marked read when the window is first activated.
        /// </summary>
        public int PendingNotificationSys { get; set; }

        /// <summary>
        /// Windows are ordered by WindowID.
        /// </summary>
        public int CompareTo(object obj)
        {
            ChatForm other = obj as ChatForm;
            // A null or non-ChatForm argument sorts before this window (the method returns 1). Two
            // windows that both still have Guid.Empty compare as equal (0).
            return other == null ? 1 : this.windowID.CompareTo(other.windowID);
        }

        /// <summary>
        /// Whether a person is already in this chat (by ContactSys).
        /// </summary>
        public bool ContainsUser(UserInfo user)
        {
            // Matching is by ContactSys only, so a placeholder made by AddParticipant counts as
            // the same person as a full record with that ContactSys.
            return user != null && this.users.Exists(u => u.ContactSys == user.ContactSys);
        }

        /// <summary>
        /// Enables typing and sending while the chat connection is up, and disables them while it
        /// is down (the conversation stays readable).
        /// </summary>
        public void HandleControls(bool enable)
        {
            // A disposed window is skipped, because BeginInvoke on a disposed control throws.
            if (this.IsDisposed)
                return;
            // Called from another thread, the change is queued to the UI thread and this call
            // returns before it is applied.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(this.HandleControls), enable);
                return;
            }
            this.enabled = enable;
            // History stays usable while offline because btnHistory is left as it is.
            this.txtMessage.Enabled = this.btnSend.Enabled = this.btnAddUsers.Enabled = enable;
            this.lblState.Text = enable ? string.Empty : "Chat is offline; messages cannot be sent.";
        }

        /// <summary>
        /// Shows who is in the chat after people were added to Users.
        /// </summary>
        public void OnAddingUsersToChat()
        {
            // Names follow the order of Users. With users A and B the title becomes "Group chat
            // with A, B". With none it reads "Group chat with " and nothing else.
            List<string> names = new List<string>();
            foreach (UserInfo user in this.users)
                names.Add(user.GetFullName());
            this.lblUsers.Text = "To: " + string.Join(", ", names.ToArray());
            this.Text = (this.users.Count == 1 ? "Chat with " : "Group chat with ") + string.Join(", ", names.ToArray());
        }

        /// <summary>
        /// Shows a message of this conversation (ChatEventHandler). Received messages bring their
        /// sender and the other recipients into Users.
        /// </summary>
        public void chat_displayMessage(object sender, ChatEventArgs e)
        {
            if (e == null || e.Message == null || this.IsDisposed)
                return;
            ChatMessage message = e.Message;
            // Server notices appear in gray without a name. They do not change participants and
            // are not kept in the transcript.
            if (message.ChatMessageType == ChatMessageType.Server)
            {
                this.AppendLine(null, message.Message, Color.Gray, message.TimeStamp);
                return;
            }
            // Each offline recipient gets its own gray line. Processing stops there for a
            // RecipientOffline action or an empty text. Otherwise the text is shown after the
            // notices.
            if (message.ChatMessageAction == ChatMessageAction.RecipientOffline || message.OfflineUser.Count > 0)
            {
                foreach (UserInfo offline in message.OfflineUser)
                    this.AppendLine(null, string.Format("{0} is offline; the message was not delivered.", offline.GetFullName()), Color.Gray, message.TimeStamp);
                if (string.IsNullOrEmpty(message.Message) || message.ChatMessageAction == ChatMessageAction.RecipientOffline)
                    return;
            }
            if (string.IsNullOrEmpty(message.Message))
                return;

            // With no one logged in, MyContactSys is 0, so any message with a non-zero sender
            // counts as received.
            bool received = message.FromContactSys != MyContactSys;
            if (received)
            {
                // Adopting the sender's window id lets a window opened by an incoming message
                // answer into the same conversation.
                if (this.windowID == Guid.Empty && message.WindowID != Guid.Empty)
                    this.windowID = message.WindowID;
                bool added = this.AddParticipant(message.FromContactSys, message.FromFullName, message.FromUserName);
                // The other recipients are found by chat name in the DAUser list. Unknown names,
                // the logged-in user and people already present are skipped.
                foreach (string to in message.ToUserName)
                {
                    UserInfo user = FindByChatName(to);
                    if (user != null && user.ContactSys != MyContactSys && !this.ContainsUser(user))
                    {
                        this.users.Add(user);
                        added = true;
                    }
                }
                if (added)
                    this.OnAddingUsersToChat();
            }
            // When the event carries no color, received names are drawn in DarkRed and own names
            // in DarkBlue.
            Color nameColor = e.UserNameColor.IsEmpty ? (received ? Color.DarkRed : Color.DarkBlue) : e.UserNameColor;
            this.AppendLine(message.FromFullName + ": ", message.Message, nameColor, message.TimeStamp);
            this.Keep(message);
            // Only received messages flash a minimized window.
            if (received && this.WindowState == FormWindowState.Minimized)
                User32.FlashWindow(this.Handle, 1L);
        }

        /// <summary>
        /// Tells that a message sent from this window was not acknowledged in time.
        /// </summary>
        public void DisplayExpiredMessage(ChatMessage message)
        {
            if (message == null || this.IsDisposed)
                return;
            // Failure notices are shown in red but not kept, so they never reach the stored
            // history.
            this.AppendLine(null, string.Format("Not delivered: \"{0}\"", message.Message), Color.Red, message.TimeStamp);
        }

        private static int MyContactSys
        {
            // 0 when there is no board or no logged-in user.
            get { return EIOBoardData.DABoard != null && EIOBoardData.DABoard.CurrentUser != null ? EIOBoardData.DABoard.CurrentUser.ContactSys : 0; }
        }

        /// <summary>
        /// The name a user has in a message's recipient list: the user name followed by UserSys.
        /// </summary>
        public static string ChatName(UserInfo user)
        {
            // A set UserNameSys wins. Otherwise UserName "jdoe" with UserSys 42 gives "jdoe42",
            // and with UserSys 0 gives "jdoe".
            if (!string.IsNullOrEmpty(user.UserNameSys))
                return user.UserNameSys;
            return string.Format("{0}{1}", user.UserName, user.UserSys == 0 ? string.Empty : user.UserSys.ToString());
        }

        private static UserInfo FindByChatName(string chatName)
        {
            // Matching ignores case and the first match wins. Null is returned for an empty name,
            // an unloaded list or no match.
            if (string.IsNullOrEmpty(chatName) || DAUser.CurrentObject.List == null)
                return null;
            foreach (UserInfo user in DAUser.CurrentObject.List)
                if (string.Equals(ChatName(user), chatName, StringComparison.OrdinalIgnoreCase))
                    return user;
            return null;
        }

        private bool AddParticipant(int contactSys, string fullName, string chatName)
        {
            // A sender with ContactSys 0 or one already in Users adds nobody and returns false.
            if (contactSys == 0 || this.users.Exists(u => u.ContactSys == contactSys))
                return false;
            UserInfo user = DAUser.CurrentObject.FindByContactSys(contactSys);
            if (user == null)
            {
                // Someone missing from the local user list becomes a placeholder. Its UserNameSys
                // holds the sender's chat name, so ChatName returns exactly that name and replies
                // reach them.
                user = new UserInfo();
                user.ContactSys = contactSys;
                user.FirstName = fullName;
                user.UserNameSys = chatName;
            }
            this.users.Add(user);
            return true;
        }

        private void AppendLine(string name, string text, Color nameColor, DateTime time)
        {
            // The caret is moved to the end first, so the selection color and font apply to the
            // text appended next.
            this.rtbConversation.SelectionStart = this.rtbConversation.TextLength;
            this.rtbConversation.SelectionColor = Color.Gray;
            // The time uses the short time pattern. DateTime.MinValue, meaning no timestamp, is
            // replaced by the current time.
            this.rtbConversation.AppendText(string.Format("[{0:t}] ", time == DateTime.MinValue ? DateTime.Now : time));
            if (name != null)
            {
                this.rtbConversation.SelectionColor = nameColor;
                this.rtbConversation.SelectionFont = new Font(this.rtbConversation.Font, FontStyle.Bold);
                this.rtbConversation.AppendText(name);
                this.rtbConversation.SelectionFont = this.rtbConversation.Font;
                this.rtbConversation.SelectionColor = this.rtbConversation.ForeColor;
            }
            else
            {
                // Lines without a name (notices and errors) draw their whole text in nameColor.
                this.rtbConversation.SelectionColor = nameColor;
            }
            this.rtbConversation.AppendText(text + Environment.NewLine);
            this.rtbConversation.SelectionColor = this.rtbConversation.ForeColor;
            // Keeps the newest line visible.
            this.rtbConversation.ScrollToCaret();
        }

        /// <summary>
        /// Keeps a message for the stored history, in the form ChatMessage.Extract reads back.
        /// </summary>
        private void Keep(ChatMessage message)
        {
            try
            {
                // The copy is marked unencrypted, which leaves the message being shown untouched.
                // A failure is only traced, so the message stays on screen but is missing from the
                // stored history.
                ChatMessage copy = message.Clone2Msg();
                copy.IsEncrypted = false;
                this.transcript.Append(copy.Generate());
            }
            catch (Exception exc)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
        }

        private void Send()
        {
            string text = this.txtMessage.Text.Trim();
            // Whitespace-only text is ignored, and so is any send while offline.
            if (text.Length == 0 || !this.enabled)
                return;
            if (this.users.Count == 0)
            {
                AdvMessageBoxExt.Show("Add at least one person to chat with.", "Chat");
                return;
            }
            // The first send of a new window creates the conversation id, which later messages and
            // replies then share.
            if (this.windowID == Guid.Empty)
                this.windowID = Guid.NewGuid();

            ChatMessage message = new ChatMessage();
            message.MessageID = Guid.NewGuid();
            message.ChatMessageType = ChatMessageType.Message;
            message.FillWithMyUserInfo();
            message.WindowID = this.windowID;
            // ToUserName is cleared so that it holds exactly the chat names of Users, in the same
            // order.
            message.ToUserName.Clear();
            foreach (UserInfo user in this.users)
                message.ToUserName.Add(ChatName(user));
            message.Message = text;
            message.TimeStamp = DateTime.Now;
            message.ContentType = ContectType.Text;
            message.Offset = DABoard.CurrentObject.ClientTimeZoneOffset;

            // SendData reports failure by returning the exception rather than throwing. On failure
            // the text stays in the box to be sent again and is neither shown nor kept.
            Exception error = EIOBoardData.ChatClass.SendData(message);
            if (error != null)
            {
                this.AppendLine(null, "The message could not be sent: " + error.Message, Color.Red, DateTime.Now);
                return;
            }
            // Sending through chat_displayMessage formats the own message and keeps it in the
            // transcript the same way as incoming ones.
            this.chat_displayMessage(this, new ChatEventArgs(message, Color.DarkBlue, Color.Black, false));
            this.txtMessage.Clear();
            this.txtMessage.Focus();
        }

        private void btnAddUsers_Click(object sender, EventArgs e)
        {
            try
            {
                // The picker is modeless and owned by this window. Init runs after Show.
                MultipleUsersForm form = new MultipleUsersForm();
                form.Mode = MultipleUsersFormMode.Chat;
                form.ChatForm = this;
                form.Show(this);
                form.Init();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void ChatForm_Activated(object sender, EventArgs e)
        {
            // With no participants yet, the pending notification is kept for a later activation.
            if (this.PendingNotificationSys <= 0 || this.users.Count == 0)
                return;
            int pending = this.PendingNotificationSys;
            // Cleared before the call, so the notification is marked only once even if the call
            // fails.
            this.PendingNotificationSys = 0;
            try
            {
                // users[0] stands for the other party of the notification.
                EIOBoardData.DABoard.InsertUpdatePendingNotificationsNormal(pending, MyContactSys, this.users[0].ContactSys, null, null,
                    null, true, true, DateTime.Now, null, null, null);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// Stores the conversation (chat history on) and leaves ChatClass's list of windows.
        /// </summary>
        private void ChatForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Taken off ChatClass's list later on the UI queue, as ChatClass may be going through
                // the list right now (closing its windows); a closed window left on it would swallow
                // the next message of its conversation.
                if (EIOBoardData.ChatClass != null && EIOBoardData.ManagerThread != null)
                    EIOBoardData.ManagerThread.EnqueueEvent(new EventHandler(delegate { EIOBoardData.ChatClass.ChatForms.Remove(this); }), EventArgs.Empty);
                // Stored only when something was kept, chat history is enabled and a user is still
                // logged in.
                if (this.transcript.Length > 0 && EIOBoardData.DASettings != null && EIOBoardData.DASettings.EnableChatHistory &&
                    EIOBoardData.IsLoggedIn())
                {
                    // The record lists every participant's ContactSys, joined with commas. The
                    // window id ties it to its conversation.
                    List<int> contacts = new List<int>();
                    foreach (UserInfo user in this.users)
                        contacts.Add(user.ContactSys);
                    ArrayList<Item> items = new ArrayList<Item>();
                    items.Add(new Item("ContactSys", MyContactSys));
                    items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                    items.Add(new Item("WindowID", this.windowID.ToString()));
                    items.Add(new Item("RawMessage", this.transcript.ToString()));
                    items.Add(new Item("ContactSysList", DABoard.List2String(contacts, ",")));
                    EIOBoardData.DABoard.InsertChatHistory(items);
                }
            }
            catch (Exception exc)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
        }

        private void txtMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends, Shift+Enter starts a new line.
            if (e.KeyCode == Keys.Enter && !e.Shift)
            {
                // Suppressing the key stops the multiline box from also inserting a newline.
                e.SuppressKeyPress = true;
                this.Send();
            }
        }

        /// <summary>
        /// History opens filtered to the partner when exactly one person is in the chat, and
        /// unfiltered otherwise. txtMessage has TabIndex 0 so typing can start at once.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUsers = new Label();
            this.rtbConversation = new RichTextBox();
            this.txtMessage = new TextBox();
            this.btnSend = new Button();
            this.btnAddUsers = new Button();
            this.btnHistory = new Button();
            this.lblState = new Label();
            this.SuspendLayout();
            this.lblUsers.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblUsers.AutoEllipsis = true;
            this.lblUsers.Location = new Point(8, 8);
            this.lblUsers.Size = new Size(300, 16);
            this.lblUsers.Text = "To:";
            this.btnAddUsers.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAddUsers.Location = new Point(312, 4);
            this.btnAddUsers.Size = new Size(80, 23);
            this.btnAddUsers.Text = "&Add People";
            this.btnAddUsers.Click += this.btnAddUsers_Click;
            this.btnHistory.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnHistory.Location = new Point(396, 4);
            this.btnHistory.Size = new Size(60, 23);
            this.btnHistory.Text = "&History";
            this.btnHistory.Click += (s, e) => EIOBoardData.OpenChatHistory(this.users.Count == 1 ? (int?)this.users[0].ContactSys : null);
            this.rtbConversation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtbConversation.BackColor = SystemColors.Window;
            this.rtbConversation.Location = new Point(8, 32);
            this.rtbConversation.ReadOnly = true;
            this.rtbConversation.Size = new Size(448, 230);
            this.rtbConversation.TabStop = false;
            this.lblState.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblState.ForeColor = Color.Red;
            this.lblState.Location = new Point(8, 266);
            this.lblState.Size = new Size(448, 14);
            this.txtMessage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMessage.Location = new Point(8, 284);
            this.txtMessage.Multiline = true;
            this.txtMessage.Size = new Size(370, 50);
            this.txtMessage.TabIndex = 0;
            this.txtMessage.KeyDown += this.txtMessage_KeyDown;
            this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSend.Location = new Point(384, 284);
            this.btnSend.Size = new Size(72, 50);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "&Send";
            this.btnSend.Click += (s, e) => this.Send();
            this.ClientSize = new Size(464, 342);
            this.Controls.AddRange(new Control[] { this.lblUsers, this.btnAddUsers, this.btnHistory, this.rtbConversation, this.lblState, this.txtMessage, this.btnSend });
            this.MinimumSize = new Size(360, 260);
            this.Name = "ChatForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Chat";
            this.ResumeLayout(false);
        }
    }
}
