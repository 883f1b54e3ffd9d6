using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GlobalTAPICommon;

namespace CydeDor.Forms.Call.CallUC
{
    /// <summary>
    /// The ringing calls of the dialer, one card each (line, caller's name and number) with
    /// Answer and Reject; it shows itself while a call rings and hides when none is left.
    /// </summary>
    public class ReceivedCallUC : UserControl
    {
        private FlowLayoutPanel flpCalls;
        private readonly Dictionary<int, Control> cards = new Dictionary<int, Control>();

        public ReceivedCallUC()
        {
            this.flpCalls = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true,
                RightToLeft = RightToLeft.No };
            Label title = new Label { Dock = DockStyle.Top, Height = 20, Text = "Incoming calls", Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleLeft, RightToLeft = RightToLeft.No };
            this.Controls.Add(this.flpCalls);
            this.Controls.Add(title);
            this.Size = new Size(214, 331);
        }

        /// <summary>The number of ringing calls shown.</summary>
        public int Count
        {
            get { return this.cards.Count; }
        }

        /// <summary>
        /// Shows a ringing call (a call already shown is replaced).
        /// </summary>
        public void Add(CallStateChangedEventArgsClass call, string name, string number, string line)
        {
            if (call == null)
                return;
            this.RemoveCard(call.CallId);
            // The other party's address, as the dialer passes it for actions on a call.
            string address = call.CalledId == EIOBoardData.TapiExt ? call.CallerId : call.CalledId;

            Panel card = new Panel { Width = this.flpCalls.ClientSize.Width - 6, Height = 86, BorderStyle = BorderStyle.FixedSingle, Margin = new Padding(2) };
            Label lblLine = new Label { Text = "Line " + line, Location = new Point(4, 2), AutoSize = true, ForeColor = Color.DarkGreen };
            Label lblName = new Label { Text = name, Location = new Point(4, 18), Size = new Size(card.Width - 10, 30), AutoEllipsis = true,
                Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
            Label lblNumber = new Label { Text = number, Location = new Point(4, 48), AutoSize = true };
            Button btnAnswer = new Button { Text = "Answer", Location = new Point(card.Width - 140, 56), Size = new Size(64, 24), BackColor = Color.LightGreen };
            Button btnReject = new Button { Text = "Reject", Location = new Point(card.Width - 72, 56), Size = new Size(64, 24), BackColor = Color.LightPink };
            btnAnswer.Click += (s, e) => this.Act(address, TAPIActions.TAPIAnswer);
            btnReject.Click += (s, e) =>
            {
                this.Act(address, TAPIActions.TAPIDrop);
                this.RemoveCard(call.CallId);
            };
            card.Controls.AddRange(new Control[] { lblLine, lblName, lblNumber, btnAnswer, btnReject });
            this.cards[call.CallId] = card;
            this.flpCalls.Controls.Add(card);
            this.Visible = true;
        }

        /// <summary>
        /// Takes a call off when it stopped ringing (connected, disconnected or idle).
        /// </summary>
        public void Remove(int callId, string callState, string name, string number, string line)
        {
            this.RemoveCard(callId);
        }

        private void RemoveCard(int callId)
        {
            Control card;
            if (this.cards.TryGetValue(callId, out card))
            {
                this.cards.Remove(callId);
                this.flpCalls.Controls.Remove(card);
                card.Dispose();
            }
            if (this.cards.Count == 0)
                this.Visible = false;
        }

        private void Act(string address, TAPIActions action)
        {
            try
            {
                TAPIController.Action(address, action);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
