using System;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor.Forms.Call.CallUC
{
    /// <summary>
    /// One call of the dialer's recent calls: direction, name and time. A click anywhere on it
    /// raises UCClick (the list shows the call's details), a double click raises DoubleClick (the
    /// list dials the number). Index is the call's CallHistorySys.
    /// </summary>
    public class CallHistoryRecordUC : UserControl
    {
        private Label lblDirection;
        private Label lblName;
        private Label lblTime;
        private CallDirection direction;
        private DateTime dateTime;

        /// <summary>Raised when the record is clicked.</summary>
        public event EventHandler UCClick;

        public CallHistoryRecordUC()
        {
            this.lblDirection = new Label { Location = new Point(2, 2), Size = new Size(18, 30), Font = new Font(SystemFonts.DefaultFont.FontFamily, 12f, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter };
            this.lblName = new Label { Location = new Point(22, 2), Size = new Size(160, 15), AutoEllipsis = true, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.lblTime = new Label { Location = new Point(22, 17), Size = new Size(160, 15), ForeColor = Color.DimGray,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            this.Controls.AddRange(new Control[] { this.lblDirection, this.lblName, this.lblTime });
            foreach (Control child in this.Controls)
            {
                child.Click += (s, e) => this.OnClick(e);
                child.DoubleClick += (s, e) => this.OnDoubleClick(e);
            }
            this.Cursor = Cursors.Hand;
            this.Margin = new Padding(1);
            this.Size = new Size(190, 34);
            this.Direction = CallDirection.In;
        }

        /// <summary>The call's CallHistorySys.</summary>
        public int Index { get; set; }

        /// <summary>The other party's name (or number).</summary>
        public string StrName
        {
            get { return this.lblName.Text; }
            set { this.lblName.Text = value; }
        }

        /// <summary>When the call began.</summary>
        public DateTime DateTime
        {
            get { return this.dateTime; }
            set
            {
                this.dateTime = value;
                this.lblTime.Text = value.Date == System.DateTime.Today ? value.ToString("t") : value.ToString("g");
            }
        }

        /// <summary>Incoming or outgoing; shown as an arrow (green in, blue out).</summary>
        public CallDirection Direction
        {
            get { return this.direction; }
            set
            {
                this.direction = value;
                this.lblDirection.Text = value == CallDirection.In ? "\u2199" : "\u2197";
                this.lblDirection.ForeColor = value == CallDirection.In ? Color.Green : Color.RoyalBlue;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this.UCClick != null)
                this.UCClick(this, e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.BackColor = SystemColors.GradientInactiveCaption;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!this.ClientRectangle.Contains(this.PointToClient(Cursor.Position)))
                this.BackColor = SystemColors.Control;
        }
    }
}
