/*
 * Composes a note and posts it through the data layer, either once to everybody when no recipient
 * is chosen, or once per chosen person as a private note followed by a pending notification for
 * that person. Recipients start from ShowForm's optional person and are replaced through
 * MultipleUsersForm, which hands its choice back through the static UsersToSend. Sending closes
 * the form only when every post succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.UserControls;
using HelperLibrary;

namespace CydeDor.Notes
{
    /// <summary>
    /// Writes a note to people of the organisation. The note is posted through the data layer's
    /// AddContactNote, one private note per person (a note without recipients goes to
    /// everybody), and each person gets an incoming alert for it.
    /// </summary>
    public class SendNoteForm : Form
    {
        private Label lblTo;
        private TextBox txtTo;
        private Button btnChoose;
        private TextBox txtNote;
        private Button btnSend;
        private Button btnCancel;

        /// <summary>
        /// Owned by the form and exposed as Recipients; an empty list means the note goes to
        /// everybody.
        /// </summary>
        private readonly List<UserInfo> recipients = new List<UserInfo>();

        /// <summary>
        /// The people chosen in MultipleUsersForm's note mode; the open note form reads them.
        /// </summary>
        public static List<UserInfo> UsersToSend { get; set; }

        public SendNoteForm()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.SendNote;
        }

        /// <summary>Opens an empty note.</summary>
        public static void ShowForm()
        {
            ShowForm(null);
        }

        /// <summary>Opens a note to the given person (null for none yet).</summary>
        public static void ShowForm(UserInfo user)
        {
            // Non-modal: the form is shown and passed to EIOBoardData.PostOpeningForm, and the
            // caller returns at once.
            SendNoteForm form = new SendNoteForm();
            if (user != null)
                form.recipients.Add(user);
            form.ShowRecipients();
            form.Show();
            EIOBoardData.PostOpeningForm(form);
        }

        /// <summary>The people the note goes to.</summary>
        public List<UserInfo> Recipients
        {
            get { return this.recipients; }
        }

        private void ShowRecipients()
        {
            List<string> names = new List<string>();
            foreach (UserInfo user in this.recipients)
                names.Add(user.GetFullName());
            // With no recipients the box reads (everybody), matching what btnSend_Click then does.
            this.txtTo.Text = names.Count == 0 ? "(everybody)" : string.Join("; ", names.ToArray());
        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            using (MultipleUsersForm form = new MultipleUsersForm())
            {
                form.Mode = MultipleUsersFormMode.Note;
                // The current recipients go into the selector's map, keyed by
                // MultipleUsersUC.KeyOf, so they appear already chosen.
                MapArrayList<int, UserInfo> selected = new MapArrayList<int, UserInfo>();
                foreach (UserInfo user in this.recipients)
                    selected.BinaryAdd(MultipleUsersUC.KeyOf(user), user);
                form.SelectedUsers = selected;
                // Cleared before the dialog so a list left from an earlier note is not taken; the
                // recipients change only on OK with a list set.
                UsersToSend = null;
                if (form.ShowDialog(this) == DialogResult.OK && UsersToSend != null)
                {
                    this.recipients.Clear();
                    this.recipients.AddRange(UsersToSend);
                    this.ShowRecipients();
                }
            }
        }

        /// <summary>
        /// Posts the note: a private note per recipient with an alert for each, or one note to
        /// everybody.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            string text = this.txtNote.Text.Trim();
            // Whitespace alone counts as empty; the trimmed text is what gets posted.
            if (text.Length == 0)
            {
                AdvMessageBoxExt.Show("Please write the note.", "Send Note", AdvMessageBoxIcon.Warning);
                this.txtNote.Focus();
                return;
            }
            try
            {
                if (this.recipients.Count == 0)
                {
                    this.Post(text, null);
                }
                else
                {
                    foreach (UserInfo user in this.recipients)
                    {
                        int noteSys = this.Post(text, user);
                        // The notification carries the note's number when Post returned one above
                        // 0, and none otherwise.
                        EIOBoardData.DABoard.InsertUpdatePendingNotificationsNormal(null, user.ContactSys, EIOBoardData.DABoard.CurrentUser.ContactSys,
                            null, DateTime.Now, noteSys > 0 ? (int?)noteSys : null, false, false, null, null, null, text);
                    }
                }
                // If a post fails part way, the notes already posted stay posted, the error is
                // shown and the form stays open.
                this.Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Send Note");
            }
        }

        private int Post(string text, UserInfo to)
        {
            ArrayList<Item> items = new ArrayList<Item>();
            items.Add(new Item("NoteText", text));
            items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
            // A note to everybody is filed under the sender's own user with PrivateNote 0; a
            // personal one under the recipient with PrivateNote 1.
            items.Add(new Item("UserSys", to != null ? to.UserSys : EIOBoardData.DABoard.CurrentUser.UserSys));
            items.Add(new Item("EnteredByContactSys", EIOBoardData.DABoard.CurrentUser.ContactSys));
            items.Add(new Item("PrivateNote", to != null ? 1 : 0));
            DataSet ds = EIOBoardData.DABoard.AddContactNote(items);
            // The first cell of the first row is read as the new note's number; a missing or empty
            // result gives 0.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            return 0;
        }

        /// <summary>
        /// CancelButton makes Escape close the form just as the Cancel button does.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTo = new Label { Text = "To:", AutoSize = true, Location = new Point(8, 11) };
            this.txtTo = new TextBox { ReadOnly = true, Location = new Point(40, 8), Size = new Size(300, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.btnChoose = new Button { Text = "&Choose...", Location = new Point(346, 6), Size = new Size(78, 24), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            this.btnChoose.Click += this.btnChoose_Click;
            this.txtNote = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(8, 36), Size = new Size(416, 170),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, TabIndex = 0 };
            this.btnSend = new Button { Text = "&Send", Location = new Point(268, 214), Size = new Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnSend.Click += this.btnSend_Click;
            this.btnCancel = new Button { Text = "&Cancel", Location = new Point(349, 214), Size = new Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnCancel.Click += (s, e) => this.Close();
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(432, 246);
            this.Controls.AddRange(new Control[] { this.lblTo, this.txtTo, this.btnChoose, this.txtNote, this.btnSend, this.btnCancel });
            this.MinimumSize = new Size(360, 220);
            this.Name = "SendNoteForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Send Note";
        }
    }
}
