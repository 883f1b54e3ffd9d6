/*
 * Periodically checks two load-behavior settings in SettingsManager.Settings and forces each back
 * to 3 whenever it holds another value. Start creates a System.Threading.Timer whose callback does
 * the check. Each correction is bracketed by a Changing event carrying the old value and a Changed
 * event carrying the new one, both keyed by the setting name. Exceptions inside a tick are not
 * thrown but reported through the Error event. The period has to be set, through the constructor
 * or the property, before Start, because it is locked once the timer exists.
 */
using System;
using System.Threading;
using CydeDor;
using HelperLibrary;

namespace EIOBoard_Outlook_Addin
{
    public class AddinsTracker : IDisposable
    {
        #region Control events invokations

        public event EventHandler<HelperLibrary.EventArgs<string, int>> Changing;
        public event EventHandler<HelperLibrary.EventArgs<string, int>> Changed;
        public event EventHandler<HelperLibrary.EventArgs<Exception>> Error;

        #endregion

        #region Thread Members

        int period;
        public int Period
        {
            get { return period; }
            // Assigning the current value does nothing, even while running. Any other value throws
            // once IsRunning is true, because the running timer was created with the old period.
            set { if (Period != value) { if (IsRunning) { throw new PException("Cannot change the period while is running."); } else { period = value; } } }
        }
        private Timer tmr;

        object syncRoot;

        #endregion

        #region Constructors

        public AddinsTracker()
        {
            syncRoot = new object();
        }

        public AddinsTracker(int period) : this()
        {
            Period = period;
        }

        protected void TmrCallback(object state)
        {
            // Timer ticks run on thread-pool threads and can overlap. A tick that cannot get the
            // lock within 10 ms is skipped, so the check never runs twice at once.
            if (!System.Threading.Monitor.TryEnter(syncRoot, 10)) { return; }
            try
            {
                // Changing reports the value before the write and Changed reports the value read
                // back after it, so handlers can compare the two.
                if (SettingsManager.Settings.EBAddin_LoadBehavior != 3)
                {
                    if (Changing != null) { Changing(this, new HelperLibrary.EventArgs<string, int>
                        ("EBAddin_LoadBehavior", SettingsManager.Settings.EBAddin_LoadBehavior)); }
                    SettingsManager.Settings.EBAddin_LoadBehavior = 3;
                    if (Changed != null) { Changed(this, new HelperLibrary.EventArgs<string, int>
                        ("EBAddin_LoadBehavior", SettingsManager.Settings.EBAddin_LoadBehavior)); }
                }
                if (SettingsManager.Settings.EBAddinExt_LoadBehavior != 3)
                {
                    if (Changing != null) { Changing(this, new HelperLibrary.EventArgs<string, int>
                        ("EBAddinExt_LoadBehavior", SettingsManager.Settings.EBAddinExt_LoadBehavior)); }
                    SettingsManager.Settings.EBAddinExt_LoadBehavior = 3;
                    if (Changed != null) { Changed(this, new HelperLibrary.EventArgs<string, int>
                        ("EBAddinExt_LoadBehavior", SettingsManager.Settings.EBAddinExt_LoadBehavior)); }
                }
            } catch (Exception ex) {
                if (Error != null) { Error(this, new HelperLibrary.EventArgs<Exception> (ex)); } }
            finally { System.Threading.Monitor.Exit(syncRoot); }
        }

        #region Thread control properties and methods

        public bool IsRunning { get { return !(tmr == null); } }
        public void Start()
        {
            if (IsRunning) return;
            // The first tick fires after Period milliseconds and then every Period milliseconds.
            // With the parameterless constructor the period stays 0, so the callback runs once,
            // immediately, and does not repeat.
            tmr = new System.Threading.Timer(TmrCallback, new object(), Period, Period);            
        }

        #endregion

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (tmr != null) { tmr.Dispose(); }
        }

        #endregion
    }
}
