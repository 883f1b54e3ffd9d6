/*
 * Presents a dialog for choosing one or more users from an embedded user-tree control, then acts
 * on the choice according to the mode. Depending on the mode, it opens a status, chat,
 * text-message or pager form, saves a notification list, hands the users to the note form, or just
 * returns OK. The embedded control owns the mode, the selection and the data loading. The form
 * mirrors the control's mode into its title and its busy state into a " [Loading]" suffix, and it
 * closes with a message when loading finds no users. Loading starts from Load only when the form
 * has an Owner; otherwise it happens only if a caller runs Init.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using CydeDor;
using CydeDor.Notes;
using CydeDor.UserControls;
using HelperLibrary;
using EventArgs = System.EventArgs;

#endregion

namespace CydeDor
{
    /// <summary>
    /// Mode, UseWaitCursor and SelectedUsers are pass-throughs to the embedded control, so the
    /// title and the OK and Help behaviour all follow the mode stored there.
    /// </summary>
    public class MultipleUsersForm : Form
    {
        /// <summary>
        /// Messages shown by multipleUsersUC_FillTreeFinished when the tree loads no users; the one
        /// chosen depends on the mode.
        /// </summary>
        private const string STR_SorryThereAreCurrentlyNoUsersSignedIntoChat =
            "Sorry, there are currently no users signed into chat.";
        private const string STR_NoUsersForSMS =
            "Sorry, no staff have a cell phone number and carrier selected in their profile.";
        private const string STR_NoUsersForPager =
            "Sorry, no staff have a pager number in their profile.";
        private const string STR_SorryThereAreCurrentlyNoUsersExist =
            "Sorry, there are currently no users exist.";
        /// <summary>
        /// Window titles assigned per mode by multipleUsersUC_ModeChanged.
        /// </summary>
        private const string STR_ChangeUsersStatus = "Change User(s) Status";
        private const string STR_SelectUsersToChatWith = "Select User(s) to Chat with";
        private const string STR_SelectUsersToSendTextMessage = "Select User(s) to Send Text Message";
        private const string STR_SelectUsersToAddToNotificationList = "Select User(s) to Add to Notification List";
        private const string STR_SelectUsersToSendANote = "Select User(s) to Send a Note";
        private const string STR_SelectUsersToJoinTheEvent = "Select User(s) to Join the Event";
        private const string STR_YouMustSelectAtLeastOneUser = "You must select at least one user.";
        private const string STR_SelectUsersToPage = "Select User(s) to Send a Message to Pager(s).";
        /// <summary>
        /// Target for group chat. A caller may preset it so that OK adds the selection to an
        /// existing chat; otherwise btnOk_Click creates one and keeps it here.
        /// </summary>
        private ChatForm chatForm;
        private IContainer components;
        private Button btnOk;
        private Button btnClose;
        private Button btnHelp;
        private MultipleUsersUC multipleUsersUC;

        public MultipleUsersForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.Group;

            // Handlers are attached after InitializeComponent, so the designer's own Mode = None
            // assignment happens before any handler is attached and never runs
            // multipleUsersUC_ModeChanged.
            multipleUsersUC.EventUserSelectionChanged += multipleUsersUC_EventUserSelectionChanged;
            multipleUsersUC.ModeChanged += multipleUsersUC_ModeChanged;
            multipleUsersUC.UseWaitCursorChanged += multipleUsersUC_UseWaitCursorChanged;
            multipleUsersUC.FillTreeFinished += multipleUsersUC_FillTreeFinished;
        }

        /// <summary>
        /// A false Tag means the fill produced no users. A mode-specific message is shown (for
        /// example, SMS mode explains that no staff have a cell number and carrier), modes without
        /// their own text get the generic message, and the dialog then closes.
        /// </summary>
        private void multipleUsersUC_FillTreeFinished(object sender, EventArgs<bool> e)
        {
            if (!e.Tag)
            {
                switch (Mode)
                {
                    case MultipleUsersFormMode.Chat:
                        AdvMessageBoxExt.Show(STR_SorryThereAreCurrentlyNoUsersSignedIntoChat);
                        break;
                    case MultipleUsersFormMode.SMS:
                        AdvMessageBoxExt.Show(STR_NoUsersForSMS);
                        break;
                    case MultipleUsersFormMode.Pager:
                        AdvMessageBoxExt.Show(STR_NoUsersForPager);
                        break;
                    default:
                        AdvMessageBoxExt.Show(STR_SorryThereAreCurrentlyNoUsersExist);
                        break;
                }
                Close();
            }
        }

        /// <summary>
        /// Adds or removes the " [Loading]" title suffix. For example, "Select User(s) to Chat
        /// with" becomes "Select User(s) to Chat with [Loading]" when Tag is true, and is cut back
        /// at the first '[' and trimmed when Tag is false. The checks on i keep the suffix from
        /// being added twice or removed when absent.
        /// </summary>
        private void multipleUsersUC_UseWaitCursorChanged(object sender, EventArgs<bool> e)
        {
            int i = Text.IndexOf('[');
            if ((i > -1) && (!e.Tag))
            {
                Text = Text.Remove(i).Trim();
            }
            else if ((i < 0) && (e.Tag))
            {
                Text = Text + " [Loading]";
            }
        }

        /// <summary>
        /// Reads the control's Mode rather than e.Tag. None and any mode not listed leave the title
        /// unchanged. Notification also makes the window TopMost, and nothing here resets that if
        /// the mode changes again.
        /// </summary>
        private void multipleUsersUC_ModeChanged(object sender, EventArgs<MultipleUsersFormMode> e)
        {
            switch (Mode)
            {
                case MultipleUsersFormMode.Status:
                    Text = STR_ChangeUsersStatus;
                    break;
                case MultipleUsersFormMode.Chat:
                    Text = STR_SelectUsersToChatWith;
                    break;
                case MultipleUsersFormMode.SMS:
                    Text = STR_SelectUsersToSendTextMessage;
                    break;
                case MultipleUsersFormMode.Notification:
                    Text = STR_SelectUsersToAddToNotificationList;
                    TopMost = true;
                    break;
                case MultipleUsersFormMode.Note:
                    Text = STR_SelectUsersToSendANote;
                    break;
                case MultipleUsersFormMode.ResourceWizard:
                    Text = STR_SelectUsersToJoinTheEvent;
                    break;
                case MultipleUsersFormMode.Pager:
                    Text = STR_SelectUsersToPage;
                    break;
            }
        }

        /// <summary>
        ///     The Multi-Select list of Users has changed.
        /// </summary>
        private void multipleUsersUC_EventUserSelectionChanged(object sender, EventArgs<UserInfo, bool> e)
        {
        }

        public MultipleUsersFormMode Mode
        {
            get { return multipleUsersUC.Mode; }
            set { multipleUsersUC.Mode = value; }
        }

        public bool UseWaitCursor
        {
            get { return multipleUsersUC.UseWaitCursor; }
            set { multipleUsersUC.UseWaitCursor = value; }
        }

        public ChatForm ChatForm
        {
            get { return chatForm; }
            set { chatForm = value; }
        }

        /// <summary>
        /// Selection is held by the control as int-keyed items, and btnOk_Click uses only each
        /// item's Value.
        /// </summary>
        public MapArrayList<int, UserInfo> SelectedUsers
        {
            get { return multipleUsersUC.SelectedUsers; }
            set { multipleUsersUC.SelectedUsers = value; }
        }

        /// <summary>
        /// Hides Form.BeginInvoke so that posting to a disposed form, or a post that throws,
        /// returns null and only writes a trace line. Callers must therefore accept a null result.
        /// </summary>
        public new IAsyncResult BeginInvoke(Delegate method)
        {
            if (IsDisposed) return null;
            IAsyncResult returnResult = null;
            try
            {
                returnResult = base.BeginInvoke(method);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
            return returnResult;
        }

        // USED TO SUPPRESS OBJECT DISPOSED EXCEPTIONS ...
        public new IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            if (IsDisposed) return null;
            IAsyncResult returnResult = null;
            try
            {
                returnResult = base.BeginInvoke(method, args);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
            return returnResult;
        }

        /// <summary>
        /// Acts on the current selection according to Mode. Any InvalidOperationException is only
        /// traced, while other errors are shown to the user.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectedUsers.Count > 0)
                {
                    // The handler keeps running after Close. Modes that report a result set
                    // DialogResult to OK further down, after this call.
                    Close();
                    Hide();

                    if (Mode == MultipleUsersFormMode.Status)
                    {
                        // For a single user, an already visible status form showing exactly that
                        // user is brought forward instead of opening a duplicate.
                        if ((SelectedUsers.Count == 1)
                            && EIOBoardData.statusForm != null
                            && (!EIOBoardData.statusForm.IsDisposed)
                            && EIOBoardData.statusForm.Visible
                            && (EIOBoardData.statusForm.Users.Count == 1)
                            && EIOBoardData.statusForm.Users[0].UserSys == SelectedUsers[0].Value.UserSys)
                        {
                            EIOBoardData.statusForm.Activate();
                            EIOBoardData.PostOpeningForm(EIOBoardData.statusForm);
                        }
                        else if ((SelectedUsers.Count == 1)
                                 && (EIOBoardData.DABoard.CurrentUser != null)
                                 && (SelectedUsers[0].Value.UserSys == EIOBoardData.DABoard.CurrentUser.UserSys))
                        {
                            EIOBoardData.OpenMyStatus();
                        }
                        else
                        {
                            // Any other selection, such as two users or one user other than the
                            // signed-in user, opens one new StatusForm listing every selected
                            // user.
                            var statusForm = new StatusForm();
                            foreach (MapItem<int, UserInfo> item in SelectedUsers)
                            {
                                statusForm.Users.Add(item.Value);
                            }
                            statusForm.Show();
                        }
                    }
                    else if (Mode == MultipleUsersFormMode.Chat)
                    {
                        // With no preset chat and one user, ChatClass opens the chat for that
                        // user; otherwise the users go into a group chat form.
                        if ((chatForm == null) && (SelectedUsers.Count == 1))
                        {
                            EIOBoardData.ChatClass.OpenChatForm(SelectedUsers[0].Value);
                        }
                        else
                        {
                            if (chatForm == null)
                            {
                                // A new group chat gets a fresh WindowID and is registered in
                                // ChatClass.ChatForms before it is shown.
                                chatForm = new ChatForm();
                                chatForm.WindowID = Guid.NewGuid();
                                EIOBoardData.ChatClass.ChatForms.Add(chatForm);
                                chatForm.Show();
                            }

                            // OnAddingUsersToChat runs only if at least one selected user was not
                            // already in the chat. For example, reselecting two users who are both
                            // already present adds nothing and skips the call.
                            bool added = false;
                            foreach (MapItem<int, UserInfo> item in SelectedUsers)
                            {
                                if (!chatForm.ContainsUser(item.Value))
                                {
                                    chatForm.Users.Add(item.Value);
                                    added = true;
                                }
                            }

                            if (added)
                            {
                                chatForm.OnAddingUsersToChat();
                            }
                        }
                    }
                    else if (Mode == MultipleUsersFormMode.SMS)
                    {
                        // Users is cleared before it is filled, so the new form holds exactly the
                        // selection.
                        var sendTextMessageForm = new SendTextMessageForm();
                        sendTextMessageForm.Users.Clear();
                        foreach (MapItem<int, UserInfo> item in SelectedUsers)
                        {
                            sendTextMessageForm.Users.Add(item.Value);
                        }
                        sendTextMessageForm.Show();
                    }
                    else if (Mode == MultipleUsersFormMode.Notification)
                    {
                        // The ContactSys of each selected user is saved as the signed-in user's
                        // notification list, keyed by that user's own ContactSys.
                        ArrayList<int> users = new ArrayList<int>();
                        foreach (MapItem<int, UserInfo> item in SelectedUsers)
                        {
                            users.Add(item.Value.ContactSys);
                        }
                        EIOBoardData.DABoard.InsertUpdateNotifications(EIOBoardData.DABoard.CurrentUser.ContactSys,
                                                                     users);
                        DialogResult = DialogResult.OK;
                    }
                    else if (Mode == MultipleUsersFormMode.Note)
                    {
                        // Selected users reach the note form through the static
                        // SendNoteForm.UsersToSend, which is set after DialogResult is assigned.
                        var users = new System.Collections.Generic.List<UserInfo>();
                        foreach (MapItem<int, UserInfo> item in SelectedUsers)
                        {
                            users.Add(item.Value);
                        }
                        DialogResult = DialogResult.OK;
                        SendNoteForm.UsersToSend = users;
                    }
                    else if (Mode == MultipleUsersFormMode.ResourceWizard)
                    {
                        // ResourceWizard only returns OK; the caller reads SelectedUsers itself.
                        DialogResult = DialogResult.OK;
                    }
                    else if (Mode == MultipleUsersFormMode.Pager)
                    {
                        var sendMessageToPagerForm = new SendMessageToPagerForm();
                        sendMessageToPagerForm.Users.Clear();
                        foreach (MapItem<int, UserInfo> item in SelectedUsers)
                        {
                            sendMessageToPagerForm.Users.Add(item.Value);
                        }

                        sendMessageToPagerForm.Show();
                    }
                }
                else
                {
                    // With nothing selected, ResourceWizard still returns OK, so an empty
                    // selection is valid there. Every other mode shows a warning and leaves the
                    // dialog open.
                    if (Mode == MultipleUsersFormMode.ResourceWizard)
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        AdvMessageBoxExt.Show(STR_YouMustSelectAtLeastOneUser, "Workplace Error");
                    }
                }
            }
            catch (InvalidOperationException exc)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// The IsInitialized guard makes repeated calls load the control only once. Any failure is
        /// wrapped in a generic load error, with the original as the inner exception, and shown.
        /// </summary>
        public void Init()
        {
            try
            {
                if (!multipleUsersUC.IsInitialized)
                {
                    multipleUsersUC.Init();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(
                    new Exception("Error when loading or saving data.  Click 'Details' for more information.", ex),
                    "Workplace Error");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the child controls do. Escape closes, Enter
        /// acts as OK and F1 opens help. Other keys return without marking the event handled.
        /// </summary>
        private void MultipleContactStatusForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled) return;

                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
                else if (e.KeyCode == Keys.Enter)
                {
                    btnOk_Click(this, EventArgs.Empty);
                }
                else if (e.KeyCode == Keys.F1)
                {
                    btnHelp_Click(this, EventArgs.Empty);
                }
                else return;
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the help page for the mode. Pager and None have no case of their own and fall
        /// through to the navigation page.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                switch (Mode)
                {
                    case MultipleUsersFormMode.Status:
                        EIOBoardData.OpenHelp("GroupStatus.htm");
                        break;
                    case MultipleUsersFormMode.Chat:
                        EIOBoardData.OpenHelp("Chat.htm");
                        break;
                    case MultipleUsersFormMode.SMS:
                        EIOBoardData.OpenHelp("Text_Message.htm");
                        break;
                    case MultipleUsersFormMode.Notification:
                        EIOBoardData.OpenHelp("Manage_Groups___Locations.htm#Members");
                        break;
                    case MultipleUsersFormMode.Note:
                        EIOBoardData.OpenHelp("Send_Note.htm");
                        break;
                    case MultipleUsersFormMode.ResourceWizard:
                        EIOBoardData.OpenHelp("ResourcesWizard.htm");
                        break;
                    default:
                        EIOBoardData.OpenHelp("EIOBoard_Navigation.htm");
                        break;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Cancels the control's background load if it is still running when the dialog closes.
        /// </summary>
        private void MultipleContactStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (multipleUsersUC.IsBusy) multipleUsersUC.CancelAsync();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Init is posted through the overridden BeginInvoke, so it runs after Load returns rather
        /// than inside it. Without an Owner, nothing is loaded from here.
        /// </summary>
        private void MultipleContactStatusForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (Owner != null) BeginInvoke(new MethodInvoker(Init));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void MultipleUsersForm_KeyUp(object sender, KeyEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnOk = new Button();
            btnClose = new Button();
            btnHelp = new Button();
            multipleUsersUC = new MultipleUsersUC();
            SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom;
            btnOk.Image = Properties.Resources.Right16;
            btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOk.Location = new System.Drawing.Point(166, 471);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 24);
            btnOk.TabIndex = 2;
            btnOk.Text = "&OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Image = Properties.Resources.Close16;
            btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClose.Location = new System.Drawing.Point(247, 471);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 24);
            btnClose.TabIndex = 3;
            btnClose.Text = "    &Cancel";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnHelp.Image = Properties.Resources.Help16;
            btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnHelp.Location = new System.Drawing.Point(13, 471);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new System.Drawing.Size(75, 24);
            btnHelp.TabIndex = 1;
            btnHelp.Text = "Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // multipleUsersUC
            // 
            multipleUsersUC.AllowCheckBoxEdit = true;
            multipleUsersUC.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            multipleUsersUC.Location = new System.Drawing.Point(12, 12);
            multipleUsersUC.MinimumSize = new System.Drawing.Size(400, 450);
            multipleUsersUC.Mode = MultipleUsersFormMode.None;
            multipleUsersUC.Name = "multipleUsersUC";
            multipleUsersUC.ShowMyself = true;
            multipleUsersUC.Size = new System.Drawing.Size(464, 453);
            multipleUsersUC.TabIndex = 0;
            // 
            // MultipleUsersForm
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new System.Drawing.Size(488, 506);
            Controls.Add(multipleUsersUC);
            Controls.Add(btnHelp);
            Controls.Add(btnClose);
            Controls.Add(btnOk);
            KeyPreview = true;
            MinimumSize = new System.Drawing.Size(459, 542);
            Name = "MultipleUsersForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Select Multiple Users";
            Load += MultipleContactStatusForm_Load;
            KeyUp += MultipleUsersForm_KeyUp;
            FormClosing += MultipleContactStatusForm_FormClosing;
            KeyDown += MultipleContactStatusForm_KeyDown;
            ResumeLayout(false);
        }

        #endregion
    }
}
