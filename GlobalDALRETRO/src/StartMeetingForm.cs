/*
 * Opens a meeting in the local client after choosing which one to use. A meeting ID passed in,
 * directly or taken from a join URL, means join. Otherwise, on load a worker asks for the running
 * meeting and switches to join mode if one is found, else Start creates an immediate one-hour
 * meeting with the typed subject. The meetingID field carries that choice across the load, the
 * lookup worker and the start worker. On success the optional callback gets the meeting, the
 * client is launched by its join URL, and the form closes with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GlobalDALRETRO
{
    /// <summary>
    /// Starts a meeting now, or joins the one given or the one already running, and opens it in the
    /// local meeting client.
    /// </summary>
    public class StartMeetingForm : Form
    {
        private readonly StartMeetingEventHandler callback;
        private readonly string authenticationKey;
        /// <summary>
        /// Zero means no meeting is known and Start will create one, while any other value means
        /// Start fetches and joins that meeting.
        /// </summary>
        private long meetingID;
        protected TextBox txtSubject;
        protected Label lblSubject;
        protected Label lblStatus;
        protected Button btnStart;
        protected Button btnCancel;
        protected BackgroundWorker bwCurrentMeeting;
        protected BackgroundWorker bwStartMeeting;

        public StartMeetingForm(StartMeetingEventHandler callback, string authenticationKey, string joinURL)
            : this(callback, authenticationKey, DALRETROFactory.GetMeetingIDFromJoinURL(joinURL)) { }

        /// <summary>
        /// Chains with ID 0, so on load the form looks for a running meeting.
        /// </summary>
        public StartMeetingForm(StartMeetingEventHandler callback, string authenticationKey)
            : this(callback, authenticationKey, 0) { }

        public StartMeetingForm(StartMeetingEventHandler callback, string authenticationKey, long meetingID)
        {
            this.callback = callback;
            this.authenticationKey = authenticationKey;
            this.meetingID = meetingID;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblSubject = new Label();
            txtSubject = new TextBox();
            lblStatus = new Label();
            btnStart = new Button();
            btnCancel = new Button();
            bwCurrentMeeting = new BackgroundWorker();
            bwStartMeeting = new BackgroundWorker();
            SuspendLayout();
            lblSubject.SetBounds(12, 15, 60, 20);
            lblSubject.Text = "Subject:";
            txtSubject.SetBounds(78, 12, 290, 20);
            txtSubject.Text = "Meeting";
            lblStatus.SetBounds(12, 45, 356, 20);
            btnStart.SetBounds(212, 75, 75, 25);
            btnStart.Text = "Start";
            btnStart.Click += (s, e) => StartMeeting();
            btnCancel.SetBounds(293, 75, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            bwCurrentMeeting.DoWork += (s, e) => e.Result = DALRETROFactory.GetCurrentMeeting(authenticationKey);
            bwCurrentMeeting.RunWorkerCompleted += (s, e) => bwCurrentMeeting_RunWorkerCompleted(s, e);
            bwStartMeeting.DoWork += bwStartMeeting_DoWork;
            bwStartMeeting.RunWorkerCompleted += (s, e) => bwStartMeeting_RunWorkerCompleted(s, e);
            AcceptButton = btnStart;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 112);
            Controls.AddRange(new Control[] { lblSubject, txtSubject, lblStatus, btnStart, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "Start GoToMeeting";
            StartPosition = FormStartPosition.CenterScreen;
            Load += (s, e) => StartMeetingForm_Load(s, e);
            ResumeLayout(false);
        }

        protected virtual void StartMeetingForm_Load(object sender, EventArgs e)
        {
            // Called synchronously on the UI thread before either worker is started.
            DALRETROFactory.CheckGoToMeetingService(authenticationKey);
            if (meetingID == 0)
            {
                lblStatus.Text = "Looking for a running meeting...";
                // Start stays disabled until the lookup finishes, so a click cannot create a
                // meeting while a running one may still be found.
                btnStart.Enabled = false;
                bwCurrentMeeting.RunWorkerAsync();
            }
            else
            {
                txtSubject.Enabled = false;
                btnStart.Text = "Join";
            }
        }

        protected virtual void bwCurrentMeeting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enabled before the error check, so the button is usable again even when the
            // lookup fails.
            btnStart.Enabled = true;
            lblStatus.Text = string.Empty;
            if (e.Error != null)
            {
                throw e.Error;
            }
            // A null result means no meeting is running, and the form stays in create mode.
            DALRETROMeetingResponse current = e.Result as DALRETROMeetingResponse;
            if (current != null)
            {
                meetingID = current.MeetingID;
                txtSubject.Text = current.Subject;
                txtSubject.Enabled = false;
                btnStart.Text = "Join";
                lblStatus.Text = "A meeting is running.";
            }
        }

        private void StartMeeting()
        {
            if (!bwStartMeeting.IsBusy)
            {
                btnStart.Enabled = false;
                lblStatus.Text = meetingID == 0 ? "Starting the meeting..." : "Joining the meeting...";
                // The subject is read here on the UI thread and passed as the worker argument, so
                // the worker never touches the text box.
                bwStartMeeting.RunWorkerAsync(txtSubject.Text);
            }
        }

        private void bwStartMeeting_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reads meetingID on the worker thread, and the field is only written in the
            // constructor and in completion handlers on the UI thread.
            if (meetingID != 0)
            {
                e.Result = DALRETROFactory.GetMeeting(authenticationKey, meetingID);
                return;
            }
            DateTime now = DateTime.Now;
            // Creates a meeting that starts now and ends an hour later, for example 14:05 to
            // 15:05, in the local time zone with hybrid audio.
            e.Result = DALRETROFactory.CreateMeeting(authenticationKey, (string)e.Argument, now, now.AddHours(1), false,
                DALRETROAudioModes.Hybrid, null, TimeZoneInfo.Local.Id, DALRETROMeetingTypes.Immediate);
        }

        protected virtual void bwStartMeeting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnStart.Enabled = true;
            lblStatus.Text = string.Empty;
            if (e.Error != null)
            {
                throw e.Error;
            }
            DALRETROMeetingResponse meeting = (DALRETROMeetingResponse)e.Result;
            // A null result, such as a meeting ID that no longer resolves, ends here with an
            // exception before the callback or the client launch.
            if (meeting == null)
            {
                throw new HelperLibrary.PException("The meeting does not exist any more.");
            }
            meetingID = meeting.MeetingID;
            if (callback != null)
            {
                // The callback runs before the client is launched, so it receives the meeting even
                // if launching fails.
                callback(meeting);
            }
            DALRETROFactory.JoinMeeting(authenticationKey, meeting.JoinURL, true);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
