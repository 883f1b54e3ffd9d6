using System;
using System.Windows.Forms;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor
{
    /// <summary>
    /// Sends a message to the pagers of Users through the chosen paging system's e-mail gateway
    /// (pager number @ the system's e-mail domain).
    /// </summary>
    public class SendMessageToPagerForm : UserMessageForm
    {
        /// <summary>The length of one pager message.</summary>
        public const int PagerMessageLength = 240;

        private ComboBox cmbPagers;

        public SendMessageToPagerForm()
        {
            this.Text = "Send Message to Pager";
            this.Icon = Properties.Resources.Pager;
            this.txtMessage.MaxLength = PagerMessageLength;

            Label label = new Label { Text = "Paging system:", AutoSize = true, Location = new System.Drawing.Point(0, 4) };
            this.cmbPagers = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(90, 0), Width = 200 };
            this.cmbPagers.DisplayMember = "PagerName";
            this.cmbPagers.SelectedIndexChanged += (s, e) => this.ShowRecipients();
            this.pnlOptions.Height = 26;
            this.pnlOptions.Controls.Add(label);
            this.pnlOptions.Controls.Add(this.cmbPagers);
            this.txtMessage.Top += 28;
            this.txtMessage.Height -= 28;
            foreach (BDPager pager in DAPagers.CurrentObject.List)
                this.cmbPagers.Items.Add(pager);
            if (this.cmbPagers.Items.Count > 0)
                this.cmbPagers.SelectedIndex = 0;
        }

        protected override int MaxLength
        {
            get { return PagerMessageLength; }
        }

        protected override string NumberOf(UserInfo user)
        {
            return user.Pager;
        }

        /// <summary>
        /// The pager number's digits at the chosen system's e-mail domain; null without a number or
        /// a system with a domain.
        /// </summary>
        protected override string AddressOf(UserInfo user)
        {
            BDPager pager = this.cmbPagers == null ? null : this.cmbPagers.SelectedItem as BDPager;
            string digits = SendTextMessageForm.Digits(user.Pager);
            if (pager == null || string.IsNullOrEmpty(pager.EmailDomain) || digits.Length == 0)
                return null;
            return digits + "@" + pager.EmailDomain.Trim().TrimStart('@');
        }
    }
}
