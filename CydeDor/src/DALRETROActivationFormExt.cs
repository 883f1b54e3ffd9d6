using GlobalDALRETRO;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CydeDor
{
    /// <summary>
    /// Activation window that runs every base-form step unchanged but routes any exception from
    /// them into the application's message box, so a failure leaves the window open instead of
    /// ending the process.
    /// </summary>
    public class DALRETROActivationFormExt : DALRETROActivationForm
    {
        #region Constructor And Finalizer
        /// <summary>
        /// The Constructor
        /// </summary>
        /// <param name="developerKey">API key value from DALRETRO Application</param>
        public DALRETROActivationFormExt(string developerKey) : base(developerKey) { }

        #endregion // Constructor And Finalizer

        #region Overriden Events

        /// <summary>
        /// Change the form load events of this class with extended error handling instead
        /// of the parent class
        /// ARGS:
        ///     sender - *.
        ///     e - *.
        /// </summary>
        protected override void DALRETROActivationForm_Load(object sender, EventArgs e)
        {
            // The try wraps only the base call, so whatever the base load finished before throwing
            // stays done and nothing is rolled back.
            try
            {
                base.DALRETROActivationForm_Load(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Change the navigated event of this class with extended error handling instead
        /// of the parent class
        ///
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        /// </summary>
        protected override void wbDALRETROActivation_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // An exception thrown inside a navigation event handler would otherwise propagate out
            // of the UI event; catching it here keeps the message loop alive.
            try
            {
                base.wbDALRETROActivation_Navigated(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Change the Check developer Key run worker completed events of this class with extended error handling instead
        /// of the parent class
        ///
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        /// </summary>
        protected override void bwCheckDeveloperKey_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted runs on the UI thread, so an exception from the base handler
            // would surface as an unhandled UI exception without this catch.
            try
            {
                base.bwCheckDeveloperKey_RunWorkerCompleted(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Change the Activate DALRETRO run worker completed events of this class with extended error handling instead
        /// of the parent class
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="e">The event arguments</param>
        protected override void bwActivateDALRETRO_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only exceptions thrown by the completion handler itself are caught here; an error
            // raised inside the worker arrives through e.Error and is left to the base handler.
            try
            {
                base.bwActivateDALRETRO_RunWorkerCompleted(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion // Overriden Events

    }
}
