/*
 * Shows one recent call: the other party's name, number, direction, start time and length, plus
 * the contact's phone numbers as links. Clicking a number dials it through TAPIController. The
 * host sets the properties and calls SetPhones, and "Back" hides the control again. SetPhones
 * hides the empty numbers and stacks the rest with no gaps, moving Back up under them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor.Forms.Call.CallUC
{
    /// <summary>
    /// The details of a call of the recent calls: name, number, direction, start and length, and
    /// the contact's numbers (home, extension, work, cell), each of which dials when clicked.
    /// "Back" hides it.
    /// </summary>
    public class CallHistoryDetailsUC : UserControl
    {
        private Label lblName;
        private Label lblNumber;
        private Label lblDirection;
        private Label lblStart;
        private Label lblDuration;
        private LinkLabel llHome;
        private LinkLabel llExt;
        private LinkLabel llPhone;
        private LinkLabel llCell;
        private LinkLabel llBack;
        /// <summary>
        /// These backing fields keep the raw values, while the labels show them with their
        /// captions.
        /// </summary>
        private CallDirection direction;
        private DateTime startDate;
        private string number;
        private string duration;

        public CallHistoryDetailsUC()
        {
            this.lblName = new Label { Location = new Point(4, 4), Size = new Size(200, 18), AutoEllipsis = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.lblNumber = this.InfoLabel(24);
            this.lblDirection = this.InfoLabel(42);
            this.lblStart = this.InfoLabel(60);
            this.lblDuration = this.InfoLabel(78);
            this.llHome = this.PhoneLink(100);
            this.llExt = this.PhoneLink(118);
            this.llPhone = this.PhoneLink(136);
            this.llCell = this.PhoneLink(154);
            this.llBack = new LinkLabel { Text = "Back", Location = new Point(4, 172), AutoSize = true };
            this.llBack.LinkClicked += (s, e) => this.Visible = false;
            this.Controls.AddRange(new Control[] { this.lblName, this.lblNumber, this.lblDirection, this.lblStart, this.lblDuration,
                this.llHome, this.llExt, this.llPhone, this.llCell, this.llBack });
            this.Size = new Size(212, 191);
        }

        /// <summary>The other party's name.</summary>
        public string StrName
        {
            get { return this.lblName.Text; }
            set { this.lblName.Text = value; }
        }

        /// <summary>The other party's number.</summary>
        public string Number
        {
            get { return this.number; }
            set
            {
                this.number = value;
                this.lblNumber.Text = "Number: " + value;
            }
        }

        /// <summary>Incoming or outgoing.</summary>
        public CallDirection Direction
        {
            get { return this.direction; }
            set
            {
                this.direction = value;
                this.lblDirection.Text = value == CallDirection.In ? "Incoming call" : "Outgoing call";
            }
        }

        /// <summary>When the call began.</summary>
        public DateTime StartDate
        {
            get { return this.startDate; }
            set
            {
                this.startDate = value;
                // A DateTime with zero ticks (the default value) shows the caption without a date.
                // Other values use the short "g" format.
                this.lblStart.Text = value.Ticks == 0 ? "Started:" : "Started: " + value.ToString("g");
            }
        }

        /// <summary>How long the call lasted ("00:03:15").</summary>
        public string Duration
        {
            get { return this.duration; }
            set
            {
                this.duration = value;
                this.lblDuration.Text = "Length: " + value;
            }
        }

        /// <summary>
        /// Shows the contact's numbers; a null or empty number is not shown.
        /// </summary>
        public void SetPhones(string homePhone, string ext, string phone, string cell)
        {
            // SetLink stores each trimmed number in the link's Tag. The stacking below and the
            // dial on click both read it from there.
            SetLink(this.llHome, "Home", homePhone);
            SetLink(this.llExt, "Ext", ext);
            SetLink(this.llPhone, "Phone", phone);
            SetLink(this.llCell, "Cell", cell);
            // The numbers shown are stacked without gaps, with Back under them.
            int top = 100;
            foreach (LinkLabel link in new LinkLabel[] { this.llHome, this.llExt, this.llPhone, this.llCell })
            {
                if (string.IsNullOrEmpty((string)link.Tag))
                    continue;
                link.Top = top;
                top += 18;
            }
            this.llBack.Top = top;
        }

        private static void SetLink(LinkLabel link, string label, string value)
        {
            // Null becomes empty, and surrounding spaces are dropped before the number is shown
            // and dialled.
            value = value == null ? string.Empty : value.Trim();
            link.Visible = value.Length > 0;
            link.Tag = value;
            link.Text = label + ": " + value;
            // Only the number is clickable. The link area starts after the caption and ": ". For
            // example, "Home: 5551234" starts at 4 + 2 = 6 and is 7 characters long. An empty
            // number gives a zero-length area, but the link is hidden anyway.
            link.LinkArea = new LinkArea(label.Length + 2, value.Length);
        }

        private Label InfoLabel(int top)
        {
            return new Label { Location = new Point(4, top), Size = new Size(200, 16), AutoEllipsis = true, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
        }

        private LinkLabel PhoneLink(int top)
        {
            // Phone links start hidden and appear only after SetPhones gives them a number.
            LinkLabel link = new LinkLabel { Location = new Point(4, top), AutoSize = true, Visible = false };
            link.LinkClicked += (s, e) =>
            {
                try
                {
                    // Dials the number stored in Tag. A failed dial is shown as a message instead
                    // of being raised.
                    TAPIController.Dial((string)link.Tag);
                }
                catch (Exception ex)
                {
                    AdvMessageBoxExt.Show(ex);
                }
            };
            return link;
        }
    }
}
