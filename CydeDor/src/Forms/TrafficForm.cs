/*
 * Shows this session's byte counters per traffic kind in a four-row list, redrawn at most once a
 * second. The traffic event only stores the last exchange and sets a dirty flag. The UI timer then
 * redraws from the EIOBoardData counters whenever that flag is set, so the list is touched only on
 * the UI thread. Dispose detaches the handler.
 */
using System;
using System.Windows.Forms;

namespace CydeDor.Forms
{
    /// <summary>
    /// The network traffic counters of this session: bytes sent and received for the database
    /// (SQL), pictures and chat, with their totals and the last exchange. It follows
    /// EIOBoardData.TrafficChanged; CloseOpenedForms leaves it open.
    /// </summary>
    public class TrafficForm : Form
    {
        private long lastSent;
        private long lastReceived;
        /// <summary>
        /// Starts true, but the constructor's first ShowCounters clears it; after that only the
        /// traffic event sets it.
        /// </summary>
        private bool changed = true;

        private System.ComponentModel.IContainer components = null;
        private ListView lvTraffic;
        private ColumnHeader chKind;
        private ColumnHeader chSent;
        private ColumnHeader chReceived;
        private Label lblLast;
        private Timer tmrRefresh;
        private Button btnClose;

        public TrafficForm()
        {
            InitializeComponent();
            Icon = Properties.ResourcesEx.Log;
            // The row order is fixed here, and ShowCounters addresses rows by index 0 to 3 in this
            // order. Each row gets two empty sub-items for the Sent and Received columns.
            foreach (string kind in new string[] { "SQL", "Pictures", "Chat", "Total" })
            {
                ListViewItem item = new ListViewItem(kind);
                item.SubItems.Add(string.Empty);
                item.SubItems.Add(string.Empty);
                lvTraffic.Items.Add(item);
            }
            EIOBoardData.TrafficChanged += EIOBoardData_TrafficChanged;
            ShowCounters();
        }

        /// <summary>
        /// Counts in kilobytes with two decimals.
        /// </summary>
        private static string Kb(long bytes)
        {
            // Divides by 1024 and formats with the current culture's grouping: 1536 bytes gives
            // "1.50 KB", and 1048576 gives "1,024.00 KB".
            return (bytes / 1024.0).ToString("N2") + " KB";
        }

        /// <summary>
        /// Raised on the thread that moved the bytes; the display follows on the timer.
        /// </summary>
        private void EIOBoardData_TrafficChanged(object sender, TrafficEventArgs e)
        {
            lastSent = e.BytesSent;
            lastReceived = e.BytesReceived;
            changed = true;
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            if (changed)
            {
                ShowCounters();
            }
        }

        private void ShowCounters()
        {
            // Cleared before reading, so a change raised during the redraw sets it again and is
            // picked up on the next tick.
            changed = false;
            SetRow(0, EIOBoardData.SQLBytesSent, EIOBoardData.SQLBytesReceived);
            SetRow(1, EIOBoardData.PicBytesSent, EIOBoardData.PicBytesReceived);
            SetRow(2, EIOBoardData.ChatBytesSent, EIOBoardData.ChatBytesReceived);
            // The Total row is summed here from the three pairs, not read from a counter of its
            // own.
            SetRow(3, EIOBoardData.SQLBytesSent + EIOBoardData.PicBytesSent + EIOBoardData.ChatBytesSent,
                EIOBoardData.SQLBytesReceived + EIOBoardData.PicBytesReceived + EIOBoardData.ChatBytesReceived);
            // The last exchange is shown in raw bytes, not through Kb.
            lblLast.Text = string.Format("Last exchange: {0} sent, {1} received", lastSent, lastReceived);
        }

        private void SetRow(int index, long sent, long received)
        {
            lvTraffic.Items[index].SubItems[1].Text = Kb(sent);
            lvTraffic.Items[index].SubItems[2].Text = Kb(received);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detached so the event no longer reaches this form once it is disposed.
                EIOBoardData.TrafficChanged -= EIOBoardData_TrafficChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvTraffic = new System.Windows.Forms.ListView();
            this.chKind = new System.Windows.Forms.ColumnHeader();
            this.chSent = new System.Windows.Forms.ColumnHeader();
            this.chReceived = new System.Windows.Forms.ColumnHeader();
            this.lblLast = new System.Windows.Forms.Label();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvTraffic
            // 
            this.lvTraffic.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chKind, this.chSent, this.chReceived });
            this.lvTraffic.FullRowSelect = true;
            this.lvTraffic.Location = new System.Drawing.Point(8, 8);
            this.lvTraffic.Name = "lvTraffic";
            this.lvTraffic.Size = new System.Drawing.Size(330, 110);
            this.lvTraffic.TabIndex = 0;
            this.lvTraffic.View = System.Windows.Forms.View.Details;
            this.chKind.Text = "Traffic";
            this.chKind.Width = 90;
            this.chSent.Text = "Sent";
            this.chSent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chSent.Width = 115;
            this.chReceived.Text = "Received";
            this.chReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chReceived.Width = 115;
            // 
            // lblLast
            // 
            this.lblLast.Location = new System.Drawing.Point(8, 124);
            this.lblLast.Name = "lblLast";
            this.lblLast.Size = new System.Drawing.Size(330, 18);
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Enabled = true;
            this.tmrRefresh.Interval = 1000;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(263, 146);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += delegate { Close(); };
            // 
            // TrafficForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(346, 176);
            this.Controls.Add(this.lvTraffic);
            this.Controls.Add(this.lblLast);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TrafficForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Network Traffic";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
