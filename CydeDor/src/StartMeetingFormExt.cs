using GlobalDALRETRO;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CydeDor
{
    /// <summary>
    /// Start-meeting window that passes each constructor overload straight to the base form and
    /// wraps its load and worker-completion handlers so errors are shown rather than thrown.
    /// </summary>
    public class StartMeetingFormExt : StartMeetingForm
    {
        #region Constructor And Finalizer
        /// <summary>
        /// The Constructor
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="authenticationKey"></param>
        /// <param name="joinURL"></param>
        public StartMeetingFormExt(StartMeetingEventHandler callback, string authenticationKey, string joinURL) : base(callback, authenticationKey, joinURL) { }
        /// <summary>
        /// The Constructor
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="authenticationKey"></param>
        public StartMeetingFormExt(StartMeetingEventHandler callback, string authenticationKey) : base(callback, authenticationKey) { }
        /// <summary>
        /// The Constructor
        /// </summary>
        /// <param name="callback"></param>
        /// <param name="authenticationKey"></param>
        /// <param name="meetingID"></param>
        public StartMeetingFormExt(StartMeetingEventHandler callback, string authenticationKey, long meetingID) : base(callback, authenticationKey, meetingID) { }

        #endregion // Constructor And Finalizer

        #region Overriden Events

        /// <summary>
        /// The Form Load event update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void StartMeetingForm_Load(object sender, EventArgs e)
        {
            // If the base load throws partway through, the form still opens in whatever state was
            // reached, with the error displayed.
            try
            {
                base.StartMeetingForm_Load(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// The Run Worker Completed event update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void bwCurrentMeeting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completion runs on the UI thread; catching here keeps a failure in processing the
            // current-meeting result from reaching the unhandled-exception path.
            try
            {
                base.bwCurrentMeeting_RunWorkerCompleted(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// The Run Worker Completed event update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void bwStartMeeting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions are caught as the general Exception type, so every kind is shown the same
            // way and none is rethrown to the caller.
            try
            {
                base.bwStartMeeting_RunWorkerCompleted(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion // Overriden Events

    }
}
