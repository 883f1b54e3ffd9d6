using System;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor
{
    /// <summary>
    /// Sends a text message to the cell phones of Users, through each person's mobile carrier's
    /// e-mail gateway (cell number @ carrier's e-mail domain).
    /// </summary>
    public class SendTextMessageForm : UserMessageForm
    {
        /// <summary>The length of one text message.</summary>
        public const int TextMessageLength = 160;

        public SendTextMessageForm()
        {
            this.Text = "Send Text Message";
            this.Icon = Properties.Resources.Mobile;
            this.txtMessage.MaxLength = TextMessageLength;
        }

        protected override int MaxLength
        {
            get { return TextMessageLength; }
        }

        protected override string NumberOf(UserInfo user)
        {
            return user.Cell;
        }

        /// <summary>
        /// The cell number's digits at the carrier's e-mail domain; null without a number or a
        /// carrier with a domain.
        /// </summary>
        protected override string AddressOf(UserInfo user)
        {
            string digits = Digits(user.Cell);
            if (digits.Length == 0 || !(user.MobileCarrierSys > 0))
                return null;
            BDMobileCarrier carrier = DAMobileCarrier.CurrentObject.ItemBySys(Convert.ToInt32(user.MobileCarrierSys));
            if (carrier == null || string.IsNullOrEmpty(carrier.EmailDomain))
                return null;
            return digits + "@" + carrier.EmailDomain.Trim().TrimStart('@');
        }

        /// <summary>
        /// The digits of a phone number ("(555) 010-2000" gives "5550102000").
        /// </summary>
        public static string Digits(string number)
        {
            if (string.IsNullOrEmpty(number))
                return string.Empty;
            System.Text.StringBuilder digits = new System.Text.StringBuilder();
            foreach (char c in number)
                if (char.IsDigit(c))
                    digits.Append(c);
            return digits.ToString();
        }
    }
}
