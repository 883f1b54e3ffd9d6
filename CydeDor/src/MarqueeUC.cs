using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The board's news line: the organisation's newest posts (company notes) scrolling from
    /// right to left. It reads them again whenever the board refreshes (CurrentObject_DataChanged,
    /// called on the board's worker thread) and asks its host for its height through
    /// EventMarqueeHeightChanged (0 when there is nothing to show).
    /// </summary>
    public class MarqueeUC : UserControl
    {
        /// <summary>Posts shown.</summary>
        public const int PostCount = 5;
        /// <summary>The height asked for while there is something to show.</summary>
        public const int MarqueeHeight = 24;

        private readonly Timer tmrScroll;
        private string text = string.Empty;
        private float offset;
        private int askedHeight = -1;

        /// <summary>Raised with the height the marquee needs (0 hides it).</summary>
        public event EventHandler<EventArgs<int>> EventMarqueeHeightChanged;

        public MarqueeUC()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.Black;
            this.ForeColor = Color.Yellow;
            this.Font = new Font(SystemFonts.DefaultFont.FontFamily, 10f, FontStyle.Bold);
            this.tmrScroll = new Timer { Interval = 40 };
            this.tmrScroll.Tick += this.tmrScroll_Tick;
            this.Height = MarqueeHeight;
        }

        /// <summary>The text scrolling.</summary>
        public string MarqueeText
        {
            get { return this.text; }
        }

        /// <summary>
        /// Reads the newest posts again (on any thread) and shows them.
        /// </summary>
        public void CurrentObject_DataChanged(Type type)
        {
            try
            {
                if (EIOBoardData.DABoard == null || EIOBoardData.DABoard.CurrentUser == null)
                    return;
                ArrayList<Item> items = new ArrayList<Item>();
                items.Add(new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
                items.Add(new Item("StartDateTime", null));
                items.Add(new Item("EndDateTime", null));
                string newText = Compose(EIOBoardData.DABoard.GetContactNotes(items), PostCount);
                // Shown on the UI thread through the manager thread's queue, which works before the
                // marquee's handle exists (its pane starts collapsed).
                if (!this.IsDisposed && EIOBoardData.ManagerThread != null)
                    EIOBoardData.ManagerThread.EnqueueEvent(new EventHandler(delegate { if (!this.IsDisposed) this.ShowText(newText); }), EventArgs.Empty);
            }
            catch (Exception exc)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exc));
            }
        }

        /// <summary>
        /// The line shown for the newest posts (not replies): "name: text" joined by bullets.
        /// </summary>
        public static string Compose(DataSet notes, int count)
        {
            List<string> posts = new List<string>();
            if (notes != null && notes.Tables.Count > 0)
            {
                foreach (DataRow row in notes.Tables[0].Rows)
                {
                    if (row["ParentNoteSys"] != DBNull.Value)
                        continue;
                    string post = Convert.ToString(row["NoteText"]).Replace("\r", " ").Replace("\n", " ").Trim();
                    posts.Add(string.Format("{0}: {1}", row["EnteredByName"], post));
                    if (posts.Count == count)
                        break;
                }
            }
            return string.Join("   \u2022   ", posts.ToArray());
        }

        private void ShowText(string newText)
        {
            if (newText != this.text)
            {
                this.text = newText;
                this.offset = this.Width;
            }
            this.tmrScroll.Enabled = this.text.Length > 0;
            int height = this.text.Length > 0 ? MarqueeHeight : 0;
            if (height != this.askedHeight)
            {
                this.askedHeight = height;
                if (this.EventMarqueeHeightChanged != null)
                    this.EventMarqueeHeightChanged(this, new EventArgs<int>(height));
            }
            this.Invalidate();
        }

        private void tmrScroll_Tick(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;
            this.offset -= 2;
            using (Graphics g = this.CreateGraphics())
                if (this.offset < -g.MeasureString(this.text, this.Font).Width)
                    this.offset = this.Width;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.text.Length == 0)
                return;
            using (SolidBrush brush = new SolidBrush(this.ForeColor))
                e.Graphics.DrawString(this.text, this.Font, brush, this.offset, (this.Height - this.Font.Height) / 2f);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.tmrScroll.Dispose();
            base.Dispose(disposing);
        }
    }
}
