/*
 * Lists the logged-in user's pending notifications in one shared window and loads them off the UI
 * thread. ShowForm keeps a single window in a static field, and OnLoad, the Show read box and
 * Refresh all go through LoadAlerts, which passes the checkbox state to bgwLoad. The worker
 * queries every other user in the user list for chat and other alerts and returns the rows newest
 * first. The completion handler fills the list and keeps each DataRow in its item's Tag, so Open
 * and Mark Read can write the read flag back and update the row and font without reloading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.DataAccess;

namespace CydeDor.Forms.Notifications
{
    /// <summary>
    /// The logged-in user's incoming alerts (the pending notifications of chats and notes others
    /// sent): unread ones, or all with "Show read". Open goes to the chat or the notes, Mark Read
    /// marks the chosen alerts read.
    /// </summary>
    public class IncomingAlertsForm : Form
    {
        /// <summary>
        /// The single window; ShowForm reuses it unless it is null or disposed.
        /// </summary>
        private static IncomingAlertsForm current;

        private ListView lvAlerts;
        private CheckBox chkShowRead;
        private Button btnOpen;
        private Button btnMarkRead;
        private Button btnRefresh;
        private BackgroundWorker bgwLoad;

        public IncomingAlertsForm()
        {
            this.InitializeComponent();
            this.Icon = Properties.Resources.Bell;
        }

        /// <summary>
        /// Opens (or brings forward) the alerts window.
        /// </summary>
        public static void ShowForm()
        {
            // PreOpeningForm runs before the null check, so on the first call it receives null,
            // and later it may receive a disposed window.
            EIOBoardData.PreOpeningForm(current);
            if (current == null || current.IsDisposed)
            {
                current = new IncomingAlertsForm();
                current.Show();
            }
            else
            {
                current.Activate();
            }
            EIOBoardData.PostOpeningForm(current);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.LoadAlerts();
        }

        private void LoadAlerts()
        {
            // A load that is already running is not restarted, so a Refresh or checkbox change
            // made meanwhile is dropped, and the list keeps the Show read value the running load
            // started with.
            if (this.DesignMode || this.bgwLoad.IsBusy || !EIOBoardData.IsLoggedIn())
                return;
            this.UseWaitCursor = true;
            // Refresh stays disabled until the completion handler enables it again.
            this.btnRefresh.Enabled = false;
            this.bgwLoad.RunWorkerAsync(this.chkShowRead.Checked);
        }

        /// <summary>
        /// Reads the alerts from each person: chats and other alerts, unread (and read ones when
        /// asked).
        /// </summary>
        private void bgwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            bool showRead = (bool)e.Argument;
            int me = EIOBoardData.DABoard.CurrentUser.ContactSys;
            List<DataRow> rows = new List<DataRow>();
            // The loop runs over a copy, so changes to the shared user list during the load do not
            // break the enumeration.
            foreach (UserInfo from in new List<UserInfo>(DAUser.CurrentObject.List))
            {
                if (from.ContactSys == me)
                    continue;
                foreach (bool isChat in new bool[] { true, false })
                {
                    // This gives two queries per other user with Show read off (chat and non-chat,
                    // unread only) and four with it on; with 10 other users that is 20 or 40
                    // queries.
                    foreach (bool isRead in showRead ? new bool[] { false, true } : new bool[] { false })
                    {
                        // Cancellation is checked before each query, so closing the window stops
                        // the load at most one query later.
                        if (this.bgwLoad.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        DataSet ds = EIOBoardData.DABoard.SearchPendingNotifications(null, me, from.ContactSys, null, null, null, isChat, isRead, null, null, null, null);
                        if (ds != null && ds.Tables.Count > 0)
                            foreach (DataRow row in ds.Tables[0].Rows)
                                rows.Add(row);
                    }
                }
            }
            // Comparing b to a sorts in descending order, so the newest alert comes first.
            rows.Sort((a, b) => Convert.ToDateTime(b["DateCreated"]).CompareTo(Convert.ToDateTime(a["DateCreated"])));
            e.Result = rows;
        }

        private void bgwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.UseWaitCursor = false;
            this.btnRefresh.Enabled = true;
            // A cancelled load, which happens when the window closes, leaves the list as it was.
            if (this.IsDisposed || e.Cancelled)
                return;
            if (e.Error != null)
            {
                AdvMessageBoxExt.Show(e.Error, "Incoming Alerts");
                return;
            }
            this.lvAlerts.BeginUpdate();
            this.lvAlerts.Items.Clear();
            foreach (DataRow row in (List<DataRow>)e.Result)
            {
                // The sender column is empty when the contact is no longer in the user list.
                UserInfo from = DAUser.CurrentObject.FindByContactSys(Convert.ToInt32(row["FromContactSys"]));
                bool isRead = Convert.ToBoolean(row["IsRead"]);
                ListViewItem item = new ListViewItem(new string[] {
                    Convert.ToDateTime(row["DateCreated"]).ToString("g"), from != null ? from.GetFullName() : string.Empty,
                    Kind(row), Convert.ToString(row["Message"]) });
                item.Tag = row;
                // Unread items are bold; Mark Read and Open reset them to the list's normal font.
                if (!isRead)
                    item.Font = new Font(this.lvAlerts.Font, FontStyle.Bold);
                this.lvAlerts.Items.Add(item);
            }
            this.lvAlerts.EndUpdate();
            // The count in the title includes read items when Show read is on.
            this.Text = string.Format("Incoming Alerts ({0})", this.lvAlerts.Items.Count);
        }

        /// <summary>
        /// What an alert is about: a chat, a note, a status or a call.
        /// </summary>
        public static string Kind(DataRow row)
        {
            // The order of the checks decides the kind: a chat row is "Chat" even if it also
            // carries a note, call or status id.
            if (Convert.ToBoolean(row["IsChatMessage"]))
                return "Chat";
            if (row["NoteSys"] != DBNull.Value)
                return "Note";
            if (row["CallHistorySys"] != DBNull.Value)
                return "Call";
            if (row["StatusSys"] != DBNull.Value || row["FutureStatusSys"] != DBNull.Value)
                return "Status";
            return "Alert";
        }

        private void MarkRead(DataRow row)
        {
            // Rows that are already read skip the server call, so marking the same item twice
            // writes only once.
            if (Convert.ToBoolean(row["IsRead"]))
                return;
            EIOBoardData.DABoard.InsertUpdatePendingNotificationsNormal(Convert.ToInt32(row["PendingNotificationSys"]), EIOBoardData.DABoard.CurrentUser.ContactSys,
                Convert.ToInt32(row["FromContactSys"]), null, null, null, Convert.ToBoolean(row["IsChatMessage"]), true, DateTime.Now, null, null, null);
            // The in-memory row is updated too, so a later Open or Mark Read on this item does not
            // write again.
            row["IsRead"] = true;
        }

        private void btnMarkRead_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception stops the loop, and the items before it stay marked and shown in
                // the normal font.
                foreach (ListViewItem item in this.lvAlerts.SelectedItems)
                {
                    this.MarkRead((DataRow)item.Tag);
                    item.Font = this.lvAlerts.Font;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Incoming Alerts");
            }
        }

        /// <summary>
        /// Opens what the chosen alert is about (the chat with its sender, or the notes) and marks
        /// it read.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // A double-click also comes here, and any selection other than exactly one item does
            // nothing.
            if (this.lvAlerts.SelectedItems.Count != 1)
                return;
            try
            {
                ListViewItem item = this.lvAlerts.SelectedItems[0];
                DataRow row = (DataRow)item.Tag;
                UserInfo from = DAUser.CurrentObject.FindByContactSys(Convert.ToInt32(row["FromContactSys"]));
                if (Convert.ToBoolean(row["IsChatMessage"]))
                {
                    if (from != null && EIOBoardData.ChatClass != null)
                        EIOBoardData.ChatClass.OpenChatForm(from);
                }
                else if (row["NoteSys"] != DBNull.Value)
                {
                    CydeDor.Notes.ReadNotesForm.ShowForm();
                }
                else if (from != null)
                {
                    EIOBoardData.OpenChatHistory(from.ContactSys);
                }
                // The alert is marked read even when nothing could be opened, for example when the
                // sender is unknown or ChatClass is null.
                this.MarkRead(row);
                item.Font = this.lvAlerts.Font;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Incoming Alerts");
            }
        }

        /// <summary>
        /// Closing the window calls CancelAsync, so the worker sets e.Cancel and the completion
        /// handler returns without touching the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvAlerts = new ListView
            {
                Location = new Point(8, 8), Size = new Size(584, 320), View = View.Details, FullRowSelect = true, HideSelection = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            this.lvAlerts.Columns.Add("Date", 120);
            this.lvAlerts.Columns.Add("From", 140);
            this.lvAlerts.Columns.Add("Kind", 60);
            this.lvAlerts.Columns.Add("Message", 250);
            this.lvAlerts.DoubleClick += this.btnOpen_Click;
            this.chkShowRead = new CheckBox { Text = "Show &read alerts", AutoSize = true, Location = new Point(8, 340), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            this.chkShowRead.CheckedChanged += (s, e) => this.LoadAlerts();
            this.btnOpen = new Button { Text = "&Open", Location = new Point(355, 336), Size = new Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnOpen.Click += this.btnOpen_Click;
            this.btnMarkRead = new Button { Text = "&Mark Read", Location = new Point(436, 336), Size = new Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnMarkRead.Click += this.btnMarkRead_Click;
            this.btnRefresh = new Button { Text = "Re&fresh", Location = new Point(517, 336), Size = new Size(75, 24), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            this.btnRefresh.Click += (s, e) => this.LoadAlerts();
            this.bgwLoad = new BackgroundWorker { WorkerSupportsCancellation = true };
            this.bgwLoad.DoWork += this.bgwLoad_DoWork;
            this.bgwLoad.RunWorkerCompleted += this.bgwLoad_RunWorkerCompleted;
            this.FormClosing += (s, e) => { if (this.bgwLoad.IsBusy) this.bgwLoad.CancelAsync(); };
            this.ClientSize = new Size(600, 368);
            this.Controls.AddRange(new Control[] { this.lvAlerts, this.chkShowRead, this.btnOpen, this.btnMarkRead, this.btnRefresh });
            this.MinimumSize = new Size(480, 260);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Incoming Alerts";
        }
    }
}
