/*
 * Shows a list of people with the address each short message goes to, counts the typed characters
 * and, on Send, mails the trimmed text to each address in turn. A subclass supplies MaxLength,
 * AddressOf and NumberOf. Callers fill Users before the form is shown, because OnShown builds the
 * list from it. AddressOf is called again on Send, so the list and the sending agree on who cannot
 * be reached. A failure for one person is collected and does not stop the sends to the others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The common part of SendTextMessageForm and SendMessageToPagerForm: the people a short
    /// message goes to (Users), each with the address it is sent to, the text with its length,
    /// and Send, which mails the text to each address through the host (IEIOBoardActions.SendEmail).
    /// </summary>
    public abstract class UserMessageForm : Form
    {
        protected ListView lvRecipients;
        protected TextBox txtMessage;
        protected Label lblCount;
        protected Button btnSend;
        protected Button btnCancel;
        protected Panel pnlOptions;

        /// <summary>
        /// Created once and never replaced, so callers add people through Users rather than
        /// assigning a list.
        /// </summary>
        private readonly List<UserInfo> users = new List<UserInfo>();

        protected UserMessageForm()
        {
            this.InitializeComponent();
        }

        /// <summary>The people the message goes to.</summary>
        public List<UserInfo> Users
        {
            get { return this.users; }
        }

        /// <summary>The longest text allowed.</summary>
        protected abstract int MaxLength { get; }

        /// <summary>The address a person's message is mailed to, or null when it cannot be sent.</summary>
        protected abstract string AddressOf(UserInfo user);

        /// <summary>The number the message goes to, as shown in the list.</summary>
        protected abstract string NumberOf(UserInfo user);

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The list is built here and not in the constructor, so people added to Users after
            // construction still appear.
            this.ShowRecipients();
            this.txtMessage.Focus();
        }

        /// <summary>
        /// Lists the people with their numbers and addresses.
        /// </summary>
        protected void ShowRecipients()
        {
            this.lvRecipients.BeginUpdate();
            this.lvRecipients.Items.Clear();
            foreach (UserInfo user in this.users)
            {
                string address = this.AddressOf(user);
                // A null address shows as the placeholder text on a gray row, and Send reports
                // that person as not sent.
                ListViewItem item = new ListViewItem(new string[] { user.GetFullName(), this.NumberOf(user), address ?? "(cannot be reached)" });
                item.Tag = user;
                if (address == null)
                    item.ForeColor = Color.Gray;
                this.lvRecipients.Items.Add(item);
            }
            this.lvRecipients.EndUpdate();
        }

        private void txtMessage_TextChanged(object sender, EventArgs e)
        {
            // Counts the untrimmed text, so leading and trailing spaces are counted even though
            // Send strips them.
            this.lblCount.Text = string.Format("{0} / {1}", this.txtMessage.TextLength, this.MaxLength);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string text = this.txtMessage.Text.Trim();
            if (text.Length == 0)
            {
                AdvMessageBoxExt.Show("Please type a message.", "Send Message", AdvMessageBoxIcon.Warning);
                return;
            }
            // The sender name is the current user's first and last name with the outer spaces
            // trimmed, or empty when nobody is logged in.
            string from = EIOBoardData.DABoard.CurrentUser != null
                ? (EIOBoardData.DABoard.CurrentUser.FirstName + " " + EIOBoardData.DABoard.CurrentUser.LastName).Trim() : string.Empty;
            List<string> failed = new List<string>();
            int sent = 0;
            foreach (UserInfo user in this.users)
            {
                string address = this.AddressOf(user);
                if (address == null)
                {
                    failed.Add(user.GetFullName());
                    continue;
                }
                try
                {
                    EIOBoardData.Actions.SendEmail(address, from, text, null);
                    sent++;
                }
                catch (Exception ex)
                {
                    failed.Add(user.GetFullName() + " (" + ex.Message + ")");
                }
            }
            // Example: three people, one with no address and one whose send throws, give "Sent to
            // 1 of 3" with both named. The form then closes because one message went out; it stays
            // open when none did.
            if (failed.Count > 0)
                AdvMessageBoxExt.Show(string.Format("Sent to {0} of {1}. Not sent to: {2}", sent, this.users.Count, string.Join(", ", failed.ToArray())),
                    "Send Message", AdvMessageBoxIcon.Warning);
            if (sent > 0)
                this.Close();
        }

        private void InitializeComponent()
        {
            this.lvRecipients = new ListView();
            this.txtMessage = new TextBox();
            this.lblCount = new Label();
            this.btnSend = new Button();
            this.btnCancel = new Button();
            this.pnlOptions = new Panel();
            this.SuspendLayout();
            this.lvRecipients.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lvRecipients.Columns.Add("Name", 140);
            this.lvRecipients.Columns.Add("Number", 100);
            this.lvRecipients.Columns.Add("Sent to", 160);
            this.lvRecipients.FullRowSelect = true;
            this.lvRecipients.Location = new Point(8, 8);
            this.lvRecipients.Size = new Size(408, 110);
            this.lvRecipients.View = View.Details;
            this.pnlOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlOptions.Location = new Point(8, 122);
            this.pnlOptions.Size = new Size(408, 0);
            this.txtMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtMessage.Location = new Point(8, 126);
            this.txtMessage.Multiline = true;
            this.txtMessage.ScrollBars = ScrollBars.Vertical;
            this.txtMessage.Size = new Size(408, 90);
            this.txtMessage.TabIndex = 0;
            this.txtMessage.TextChanged += this.txtMessage_TextChanged;
            this.lblCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new Point(8, 226);
            this.btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSend.Location = new Point(260, 222);
            this.btnSend.Size = new Size(75, 24);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "&Send";
            this.btnSend.Click += this.btnSend_Click;
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(341, 222);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += (s, e) => this.Close();
            this.AcceptButton = null;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(424, 254);
            this.Controls.AddRange(new Control[] { this.lvRecipients, this.pnlOptions, this.txtMessage, this.lblCount, this.btnSend, this.btnCancel });
            this.MinimumSize = new Size(360, 260);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
