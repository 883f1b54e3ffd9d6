/*
 * Shows a list of reports and opens the screen of whichever row the user picks. Each row stores,
 * in its Tag, the action that opens its screen. Double-clicking a row, pressing Enter or clicking
 * Open runs that action through OpenSelected, which shows any exception in a message box so it
 * does not escape the event handler. ShowForm keeps a single instance in a static field. It builds
 * a new form only when none exists or the last one was disposed; otherwise it restores and
 * activates the open one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CydeDor.Forms
{
    /// <summary>
    /// The Reports menu: the reports of the board, each opening its screen (status history, time
    /// records, timecards, call and chat history, the resource calendar and its printout).
    /// </summary>
    public class ReportsForm : Form
    {
        /// <summary>
        /// Never cleared when the form closes; ShowForm checks IsDisposed to tell whether a new
        /// instance is needed.
        /// </summary>
        private static ReportsForm openForm;
        private readonly ListView lvReports;
        private readonly Button btnOpen;
        private readonly Button btnClose;

        public ReportsForm()
        {
            this.Text = "Reports";
            this.Size = new Size(520, 340);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MinimizeBox = false;

            // MultiSelect off means OpenSelected sees at most one selected item. HideSelection off
            // keeps the chosen row highlighted while focus is on the buttons.
            this.lvReports = new ListView { Name = "lvReports", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            this.lvReports.Columns.Add("Report", 170);
            this.lvReports.Columns.Add("Shows", 320);
            // Status History builds a new screen on every open; the other rows hand over to
            // EIOBoardData.
            this.AddReport("Status History", "Each status change of a person in a period", () => new StatusHistoryReviewForm().Show());
            this.AddReport("Time Records", "Worked time taken from the status history", EIOBoardData.OpenReviewTimeRecordForm);
            this.AddReport("Timecards", "Created timecards, to review, print or export", EIOBoardData.OpenReviewTimeCardForm);
            this.AddReport("Call History", "Calls made and taken", EIOBoardData.OpenCallHistoryViewer);
            this.AddReport("Chat History", "Chat messages sent and received", EIOBoardData.OpenChatHistory);
            this.AddReport("Resource Calendar", "Events and bookings of the resources (printable)", () => EIOBoardData.OpenScheduleForm(ScheduleMode.Resource));
            this.AddReport("My Calendar", "My future statuses (printable)", () => EIOBoardData.OpenScheduleForm(ScheduleMode.Calendar));
            // Preselecting the first row lets Enter (AcceptButton) open a report straight away.
            // This needs at least one AddReport call above, or Items[0] throws.
            this.lvReports.Items[0].Selected = true;
            // ItemActivate is raised by a double-click or by Enter on a selected row.
            this.lvReports.ItemActivate += (s, e) => this.OpenSelected();

            this.btnOpen = new Button { Name = "btnOpen", Text = "&Open", Width = 80 };
            this.btnClose = new Button { Name = "btnClose", Text = "Close", Width = 80, DialogResult = DialogResult.Cancel };
            this.btnOpen.Click += (s, e) => this.OpenSelected();
            this.btnClose.Click += (s, e) => this.Close();
            // With right-to-left flow the first control added sits at the right edge, so Close
            // ends up rightmost and Open to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(this.btnClose);
            buttons.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lvReports);
            this.Controls.Add(buttons);
            this.AcceptButton = this.btnOpen;
            this.CancelButton = this.btnClose;
        }

        /// <summary>
        /// Shows the reports list, or brings the open one to the front.
        /// </summary>
        public static void ShowForm()
        {
            if (openForm == null || openForm.IsDisposed)
            {
                openForm = new ReportsForm();
                openForm.Show();
            }
            else
            {
                // Activate alone does not restore a minimized window, so the state is reset first.
                if (openForm.WindowState == FormWindowState.Minimized)
                    openForm.WindowState = FormWindowState.Normal;
                openForm.Activate();
            }
        }

        private void AddReport(string name, string description, Action open)
        {
            // OpenSelected casts Tag back to Action, so every row must be added through this
            // method.
            ListViewItem item = new ListViewItem(new[] { name, description }) { Tag = open };
            this.lvReports.Items.Add(item);
        }

        private void OpenSelected()
        {
            try
            {
                // A ListView can lose its selection after a click on empty space; nothing is
                // opened then.
                if (this.lvReports.SelectedItems.Count == 0)
                    return;
                ((Action)this.lvReports.SelectedItems[0].Tag)();
            }
            catch (Exception ex)
            {
                // Shows failures raised while the chosen screen is built or opened.
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
