/*
 * Drives the application's session life cycle. SetSessionStatus moves the shared sessionStatus
 * field between None, Connecting, LoggedIn, Disconnecting, ConnectionLost and LoggedOut, raising a
 * cancellable SessionStatusChanging event before each change and SessionStatusChanged after it.
 * OnSessionStatusChanged routes each new value to a per-status handler, which does some work
 * directly and hands the rest to managerThread through EnqueueEvent as a matching ...Safe method.
 * Logon and LogonCore run a login on a separate STA thread and wait for it while pumping UI
 * messages; a logon for another account ends the current session first. AutomaticSynchronization
 * computes a calendar window and starts an appointment sync, and AzureAdPublicClientApp lazily
 * builds and caches the Azure AD client.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;
using System.IO;
using System.IO.IsolatedStorage;


using System.Reflection.Emit;

using Microsoft.Win32;

using HelperLibrary;
using SQLiteLibrary;
using GlobalLibrary;
using GlobalDALRETRO;

using EvtaRioData = CydeDor.EIOBoardData;
using EvtaRioApplicationType = CydeDor.EIOBoardApplicationType;

using ICSharpCode.SharpZipLib.Zip;


using CydeDor.Notifications;

using CydeDor.Sync;

using System.Globalization;

using System.ServiceModel;

using Winsocks;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using EBLP;
using CydeDor.Forms;
using DevExpress.XtraBars;
using System.Security.Principal;
using System.ComponentModel.Design.Serialization;
using Microsoft.Office.Interop;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Mask;
using System.Web;
using Microsoft.Identity.Client;

namespace CydeDor
{
    public static partial class EIOBoardData
    {
        /// <summary>
        /// Raised by SetSessionStatus before sessionStatus changes. A subscriber that sets Cancel
        /// on the args stops the change and makes SetSessionStatus return false; exceptions thrown
        /// by subscribers are traced, not propagated.
        /// </summary>
        public static event EventHandler<CancelApplicationSessionStatusEventArgs> SessionStatusChanging;
        /// <summary>
        /// Raised after sessionStatus has been assigned and after the per-status handler for the
        /// new value has run; exceptions thrown by subscribers are traced and swallowed.
        /// </summary>
        public static event EventHandler<ApplicationSessionStatusEventArgs> SessionStatusChanged;

        /// <summary>
        /// [Get Only]: Gets the current session status.
        /// </summary>
        public static ApplicationSessionStatus SessionStatus { get { return EvtaRioData.sessionStatus; } }

        /// <summary>
        /// Built on first access and cached in azureAdClientApp, so every later caller shares one
        /// client and its token cache; AzureAdClientId is read only at that first access, and a
        /// later change to it does not reach the cached client.
        /// </summary>
        public static IPublicClientApplication AzureAdPublicClientApp
        {
            get
            {
                if (EvtaRioData.azureAdClientApp == null)
                {
                    // The client targets the organizations authority with authority validation on
                    // (the true argument), and its HTTP traffic goes through
                    // AzureAdHttpClientFactory.
                    EvtaRioData.azureAdClientApp = PublicClientApplicationBuilder.Create(EvtaRioData.AzureAdClientId)
                        .WithRedirectUri("http://localhost")
                        .WithAuthority("https://login.microsoftonline.com/organizations/", true)
                        .WithHttpClientFactory(new AzureAdHttpClientFactory())
                        .Build();
                    // Token cache serialization is hooked up once, right after building, so the
                    // cache goes through TokenCacheHelper for the whole life of the client.
                    TokenCacheHelper.EnableSerialization(EvtaRioData.azureAdClientApp.UserTokenCache);
                }

                return EvtaRioData.azureAdClientApp;
            }
        }

        #region AutomaticSynchronization

        /// <summary>
        /// Entry point for a scheduled background calendar sync. It returns without syncing when
        /// company settings disable calendar sync or future status, when AutoSync is off, or when
        /// CheckSyncInterface(false) reports false. Every exception ends in the trace log instead
        /// of reaching the caller.
        /// </summary>
        public static void AutomaticSynchronization()
        {
            try
            {
                try
                {
                    if (CydeDor.DataAccess.DACompanySettings.Settings.DisableCalendarSync || CydeDor.DataAccess.DACompanySettings.Settings.FutureStatusDisabled
                        || !DASettings.AutoSync) return;

                    if (!CheckSyncInterface(false)) return;


                    // Marks whichever thread runs this method as a background thread, so that
                    // thread does not keep the process alive at shutdown.
                    Thread.CurrentThread.IsBackground = true;
                    DateTime start, end;

                    // Example with NextSyncDateDay = 7: when old appointments are skipped the
                    // window runs from today 00:00 to 23:59:59 seven days ahead; otherwise it runs
                    // from 00:00 seven days ago to 23:59:59 today. Both spans cover
                    // NextSyncDateDay + 1 whole days.
                    if (DASettings.DontSyncOldAppoint)
                    {
                        start = DateTime.Today;
                        // AddSeconds(-1) ends the window at 23:59:59 instead of at midnight of the
                        // following day.
                        end = start.AddDays(DASettings.NextSyncDateDay + 1).AddSeconds(-1);
                    }
                    else
                    {
                        start = DateTime.Today.AddDays(-DASettings.NextSyncDateDay);
                        end = start.AddDays(DASettings.NextSyncDateDay + 1).AddSeconds(-1);
                    }

                    // The computed window goes to SyncAppointments in automatic mode, and
                    // RunWorkerAsync starts it in LoadAndSync mode.
                    SyncAppointments sa = new SyncAppointments(SyncEngineMode.AutomaticSync, start, end);
                    sa.RunWorkerAsync(SyncEngineWorkerMode.LoadAndSync);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Only these two COM error codes are traced and ignored. Any other COM error
                    // is wrapped in PException and rethrown, and the outer catch below then traces
                    // it.
                    if (Convert.ToString(ex.ErrorCode) == "-2147467260" || Convert.ToString(ex.ErrorCode) == "-2146827864")//Outlook is closed while syncing
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
                    else
                        throw new PException(ex.Message, ex);
                }
            }
            catch (ThreadAbortException ex)
            {
                Trace.WriteLine("[Handled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        #endregion

        #region SessionStatus
        /// <summary>
        /// Returns true when the status already equals newValue (no events fire) or when the change
        /// is applied, and false only when a SessionStatusChanging subscriber cancels. This method
        /// does not call ValidateSessionStateBeforeChanging; any transition check is left to
        /// subscribers. Calls nest: a change to Disconnecting leads, inside the same call, to a
        /// further change to LoggedOut.
        /// </summary>
        public static bool SetSessionStatus(ApplicationSessionStatus newValue, ApplicationSessionReasons reason = ApplicationSessionReasons.Unknown)
        {
            var currentValue = SessionStatus;
            if (currentValue == newValue)
            {
                Trace.WriteLine(string.Format("[SessionStatus]: SetSessionStatus is skipped because the SessionStatus equals new value {0}.", newValue));
                return true;
            }
            // The false argument is the starting Cancel value, so the change goes ahead unless a
            // subscriber sets it.
            CancelApplicationSessionStatusEventArgs e = new CancelApplicationSessionStatusEventArgs(currentValue, newValue, false, reason);

            try
            {
                // Subscriber exceptions are already caught inside OnSessionStatusChanging; this
                // catch keeps any other failure from skipping the Cancel check below.
                OnSessionStatusChanging(null, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }

            // A canceled change leaves sessionStatus untouched and raises no Changed event.
            if (e.Cancel)
            {
                Trace.WriteLine(string.Format("[SessionStatus]: Warning: SetSessionStatus is canceled. Current Value: {0}, New Canceled Value: {1}", currentValue, newValue));
                return false;
            }

            // The field is assigned before OnSessionStatusChanged runs, so handlers and
            // subscribers that read SessionStatus already see the new value.
            sessionStatus = newValue;
            Trace.WriteLine(string.Format("[SessionStatus]: SetSessionStatus is changed. Old Value: {0}, Current Value: {1}", currentValue, newValue));
            try
            {
                // Per-status handlers and the Changed event run from here. A failure is traced,
                // and the method still returns true because the status has already changed.
                OnSessionStatusChanged(null, new ApplicationSessionStatusEventArgs(currentValue, newValue, reason));
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
            return true;
        }

        /// <summary>
        /// Invokes SessionStatusChanging only when it has subscribers. If one subscriber throws,
        /// the exception is traced and the remaining targets of the multicast delegate are not
        /// invoked; any Cancel value already set stays in ce.
        /// </summary>
        private static void OnSessionStatusChanging(object sender, CancelApplicationSessionStatusEventArgs ce)
        {
            if (EvtaRioData.SessionStatusChanging != null)
            {
                try
                {
                    EvtaRioData.SessionStatusChanging(sender, ce);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }
            }
        }
        /// <summary>
        /// Runs the handler for the new status first and then raises the public
        /// SessionStatusChanged event, so subscribers are notified after the handler's direct work.
        /// </summary>
        private static void OnSessionStatusChanged(object sender, ApplicationSessionStatusEventArgs valueEventArgs)
        {
            switch (valueEventArgs.NewValue)
            {
                case ApplicationSessionStatus.LoggedIn:
                    EvtaRioData.OnSessionStatusChangedToLoggedIn(sender, valueEventArgs);
                    break;
                // None and LoggedOut share one handler, so a change to None stops BDBoard, logs
                // out and stops notifications exactly as a logout does.
                case ApplicationSessionStatus.None:
                case ApplicationSessionStatus.LoggedOut:
                    EvtaRioData.OnSessionStatusChangedToLoggedOut(sender, valueEventArgs);
                    break;
                case ApplicationSessionStatus.Connecting:
                    EvtaRioData.OnSessionStatusChangedToConnecting(sender, valueEventArgs);
                    break;
                case ApplicationSessionStatus.Disconnecting:
                    EvtaRioData.OnSessionStatusChangedToDisconnecting(sender, valueEventArgs);
                    break;
                case ApplicationSessionStatus.ConnectionLost:
                    EvtaRioData.OnSessionStatusChangedToConnectionLost(sender, valueEventArgs);
                    break;
            }

            if (EvtaRioData.SessionStatusChanged != null)
            {
                try
                {
                    EvtaRioData.SessionStatusChanged(sender, valueEventArgs);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }
            }

            // A logoff always moves on to LoggedOut, once subscribers have received the
            // Disconnecting change.
            if (valueEventArgs.NewValue == ApplicationSessionStatus.Disconnecting)
                SetSessionStatus(ApplicationSessionStatus.LoggedOut, valueEventArgs.Reason);
        }

        /// <summary>
        /// Starts BDBoard when it is not already Started, then queues
        /// OnSessionStatusChangedToLoggedInSafe with the same event args through managerThread. A
        /// failure here is shown to the user in a message box.
        /// </summary>
        private static void OnSessionStatusChangedToLoggedIn(object sender, ApplicationSessionStatusEventArgs valueEventArgs)
        {
            try
            {
                if (BDBoard.State != ThreadTimerState.Started)
                    BDBoard.Start();

                EvtaRioData.managerThread.EnqueueEvent(new EventHandler(OnSessionStatusChangedToLoggedInSafe), valueEventArgs);
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Completes logon setup: status text, user name, idle monitors, chat connection, board
        /// visibility, version check, default status and sync setup. When CheckForUpdate is called,
        /// everything in the later !checkUpgrade block (settings check, sync timer, login form
        /// disposal, default status, sync interface, TAPI and user pictures) is skipped for this
        /// logon.
        /// </summary>
        private static void OnSessionStatusChangedToLoggedInSafe(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // ae is null when e is not ApplicationSessionStatusEventArgs; it is used only
                    // later, in a null-checked test of the logon reason.
                    ApplicationSessionStatusEventArgs ae = e as ApplicationSessionStatusEventArgs;

                    EvtaRioData.ManagerThread.StatusInfo.Change(null, "Logged On", null, null, null);
                    EvtaRioData.ManagerThread.StatusMessage = "Logged On";
                    DACurrentStatus_CurrentUserStatusChanged(sender, e);

                    // The user name label is written only while the board control exists and is
                    // not disposed.
                    if (EvtaRioData.BoardUC != null && !EvtaRioData.BoardUC.IsDisposed)
                    {
                        EvtaRioData.BoardUC.tsUserName.Text = DABoard.CurrentUser.FirstName + " " + DABoard.CurrentUser.LastName;
                    }

                    // A DefIdleStatus of -1 turns idle tracking off. Otherwise the idle time is
                    // DefIdlePeriod minutes in milliseconds, for example 10 gives 10 * 60 * 1000 =
                    // 600000; zero or a negative period falls back to the fixed value below.
                    if (DASettings.DefIdleStatus != -1)
                    {
                        if (DASettings.DefIdlePeriod > 0)
                            EvtaRioData.ManagerThread.MouseAndKbdActivity.IdleTime = DASettings.DefIdlePeriod * 60 * 1000;
                        else
                            EvtaRioData.ManagerThread.MouseAndKbdActivity.IdleTime = 30 * 60 * 1000 /*30 min*/ / 4 /* convert in 7.5 min*/;

                        // The monitor is started only from Stopped and only when IsDefIdleStatus
                        // is set, so a repeated logon does not restart a monitor that is already
                        // running.
                        if (EvtaRioData.ManagerThread.MouseAndKbdActivity.State == State.Stopped && DASettings.IsDefIdleStatus)
                            EvtaRioData.ManagerThread.MouseAndKbdActivity.Start();
                    }

                    // Same minutes-to-milliseconds rule as above for the prompt-on-return monitor,
                    // e.g. a period of 5 gives 300000 ms.
                    if (DASettings.PromptToChangeStatusWhenReturningFromIdle)
                    {
                        if (DASettings.PromptToChangeStatusIdlePeriod > 0)
                            EvtaRioData.ManagerThread.PromptToChangeStatusActivity.IdleTime = DASettings.PromptToChangeStatusIdlePeriod * 60 * 1000;
                        else
                            EvtaRioData.ManagerThread.PromptToChangeStatusActivity.IdleTime = 30 * 60 * 1000 /*30 min*/ / 4 /* convert in 7.5 min*/;

                        if (EvtaRioData.ManagerThread.PromptToChangeStatusActivity.State == State.Stopped && DASettings.PromptToChangeStatusWhenReturningFromIdle)
                            EvtaRioData.ManagerThread.PromptToChangeStatusActivity.Start();
                    }

                    // Any one of the three security objects is enough to allow multi-user state
                    // changes.
                    IsMultiUserStateChangedAllowed = DABoard.CheckSecurityObject(SecurityObject.MultiUserStateChanged) ||
                        DABoard.CheckSecurityObject(SecurityObject.TelephoneIntegration) || DABoard.CheckSecurityObject(SecurityObject.ISDN);

                    // The chat client is opened, and only from Closed, when chat or TAPI may
                    // connect. Otherwise a connected or connecting client is stopped, and any
                    // other state just refreshes the chat status.
                    if (CanConnectForChat || CanConnectForTapi)
                    {
                        if (ChatClass.Client.State == Winsocks.WinsockStates.Closed)
                            ChatClass.Start();
                    }
                    else
                    {
                        if (ChatClass.Client.State == Winsocks.WinsockStates.Connected ||
                            ChatClass.Client.State == Winsocks.WinsockStates.Connecting)
                            ChatClass.Stop();
                        else
                            ChatClass.RefreshChatStatus();
                    }

                    EvtaRioData.Actions.QuickStatus();

                    // The main form opens when the status pane should open automatically outside
                    // Quickview, when Quickview is not set to start minimized, or when the board
                    // is already visible, and in each case only while the user is still logged in.
                    if ((EvtaRioData.Actions.ApplicationType != EvtaRioApplicationType.Quickview && EvtaRioData.DASettings.AutoOpenStatusPane) ||
                        (EvtaRioData.Actions.ApplicationType == EvtaRioApplicationType.Quickview && !EvtaRioData.DASettings.StartApplicationMinimized) ||
                        EvtaRioData.Actions.IsBoardVisible)
                    {
                        if (EvtaRioData.IsLoggedIn())
                        {
                            if (BoardUC != null && !BoardUC.IsDisposed)
                                BoardUC.Init();
                            EvtaRioData.OpenMainForm(true);
                        }
                    }

                    EvtaRioData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.Grid);
                    bool checkUpgrade = true;

                    // The ignored version is raised to at least the installed one, so an ignored
                    // version older than the installed one never counts. Example: installed 5.2,
                    // ignored 5.0 becomes 5.2, and a recommended 5.3 then counts as newer than the
                    // ignored version.
                    PVersion cVersion = new PVersion(DASettings.Version);
                    PVersion rVersion = DABoard.RecommendedVersion;
                    PVersion iVersion = new PVersion(DASettings.IgnoredVersion);
                    if (iVersion < cVersion)
                        iVersion = cVersion;
                    // The check runs when the checkVersion flag is set or the installed version is
                    // below the required one. The flag is cleared here, so a later logon repeats
                    // the check only if the flag is set again or the version is still below
                    // required.
                    if (checkVersion || cVersion < DABoard.RequiredVersion)
                    {
                        checkVersion = false;
                        bool isOnlyRequired = false;
                        isOnlyRequired = CydeDor.DataAccess.DACompanySettings.Settings.OnlyPromptForRequiredUpgrade;
                        // A required upgrade always calls CheckForUpdate. A recommended one does
                        // so only when company settings do not limit prompts to required upgrades,
                        // startup prompts are on, and either reminders are on or the recommended
                        // version is newer than the ignored one.
                        if ((cVersion < DABoard.RequiredVersion || (cVersion < rVersion && !isOnlyRequired && !DASettings.DoNotPromptforUpgradesonStartup &&
                            (!DASettings.DoNotRemindMeUntilNextVersion || (DASettings.DoNotRemindMeUntilNextVersion && rVersion > iVersion)))))
                            EvtaRioData.CheckForUpdate();
                        else
                            checkUpgrade = false;
                    }
                    else
                        checkUpgrade = false;

                    if (!checkUpgrade)
                    {
                        CheckAppVB6DBSettings();

                        // The value is SyncInterval times 60, for example 15 gives 900.
                        EvtaRioData.ManagerThread.AutomaticSyncronizationTime = DASettings.SyncInterval * 60;

                        // The login form is disposed only once the user is logged in and the form
                        // still exists undisposed.
                        if (EvtaRioData.IsLoggedIn() && EvtaRioData.loginForm != null && !EvtaRioData.loginForm.IsDisposed)
                        {
                            EvtaRioData.LoginForm.Dispose();
                        }

                        // The default login status is applied only when logged in, when it is
                        // enabled and not -1, and when DABoard.Session exists.
                        if (EvtaRioData.IsLoggedIn() && DASettings.IsDefLoginStatus && DASettings.DefLoginStatus != -1 && DABoard.Session != null)
                        {
                            try
                            {
                                // Cases in order: after a reconnect (reason ConnectionWasLost) the
                                // current status is kept; an already visible status form is
                                // brought forward and restored if minimized;
                                // ShowUpdateStatusInLogin opens a new status form in Login mode or
                                // reuses the existing one; otherwise the default status is set
                                // through SetStatusOrShowForm.
                                if (ae != null && ae.Reason == ApplicationSessionReasons.ConnectionWasLost)
                                {
                                    Trace.WriteLine(string.Format("[DefaultStatus]: Changing status on log on is canceled, because the connection was lost and it is back again"));
                                }
                                else if (statusForm != null && !statusForm.IsDisposed && statusForm.Visible)
                                {
                                    Trace.WriteLine(string.Format("[DefaultStatus]: Changing status on log on is canceled, because Update Status form is already opened"));
                                    statusForm.Activate();
                                    if (statusForm.WindowState == FormWindowState.Minimized)
                                        User32.ShowWindow(statusForm.Handle, User32.ShowWindowFlags.SW_RESTORE);
                                }
                                else if (DASettings.ShowUpdateStatusInLogin)
                                {
                                    Trace.WriteLine(string.Format("[DefaultStatus]: Changing status on log on and show Update Status."));
                                    PreOpeningForm(statusForm);
                                    if (statusForm == null || statusForm.IsDisposed)
                                    {
                                        statusForm = new StatusForm();
                                        statusForm.StatusType = SelectedStatusType.Login;
                                        statusForm.Show();
                                    }
                                    else
                                    {
                                        statusForm.Activate();
                                        if (statusForm.WindowState == FormWindowState.Minimized)
                                            User32.ShowWindow(statusForm.Handle, User32.ShowWindowFlags.SW_RESTORE);
                                    }
                                }
                                else
                                {
                                    Trace.WriteLine(string.Format("[DefaultStatus]: Changing status on log on."));

                                    // This branch is reached only when ShowUpdateStatusInLogin is
                                    // false, so showStatusPopup is always false here.
                                    EvtaRioData.SetStatusOrShowForm(
                                        calStatusID: null,
                                        showStatusPopup: DASettings.ShowUpdateStatusInLogin,
                                        assignToGroup: false,
                                        statusID: DASettings.DefLoginStatus,
                                        comment: null,
                                        fromTime: null,
                                        isCurrentState: true);
                                }

                            }
                            catch (Exception ex)
                            {
                                AdvMessageBoxExt.Show(ex);
                            }
                        }

                        // Outside Quickview a SynchronizationInterface.Groupwise setting is always
                        // replaced. In Quickview the setting changes only when
                        // CheckSyncInterface(false, false) fails: auto sync and the startup sync
                        // prompt are turned off and the interface flips to the other value, with
                        // the folder-prompt and status-comment options cleared when it flips to
                        // Groupwise.
                        if (Actions.ApplicationType != EvtaRioApplicationType.Quickview)
                        {
                            if (DASettings.SynchronizationInterface == SynchronizationInterface.Groupwise)
                            {
                                DASettings.SynchronizationInterface = SynchronizationInterface.Outlook;
                            }
                        }
                        else
                        {
                            if (!EvtaRioData.CheckSyncInterface(false, false))
                            {
                                DASettings.AutoSync = DASettings.PromptForSynchronizationOnStartup = false;
                                if (DASettings.SynchronizationInterface == SynchronizationInterface.Groupwise)
                                {
                                    DASettings.SynchronizationInterface = SynchronizationInterface.Outlook;
                                }
                                else if (Sync.SyncGroupWise.IsGWInstalled)
                                {
                                    DASettings.SynchronizationInterface = SynchronizationInterface.Groupwise;
                                    DASettings.PromptForCalendarFolder =
                                        DASettings.ShowOutlookLocationInStatusComment = DASettings.SetCommentForPersonalEvents = DASettings.SetCommentForConfidentialEvents = false;
                                }
                            }
                        }

                        // Automatic sync is registered with ManagerThread through AddItemChanged,
                        // and the sync form opened, only when company settings allow both calendar
                        // sync and future status.
                        if (!CydeDor.DataAccess.DACompanySettings.Settings.FutureStatusDisabled && !CydeDor.DataAccess.DACompanySettings.Settings.DisableCalendarSync)
                        {
                            if (EvtaRioData.DASettings.AutoSync)
                            {
                                EvtaRioData.ManagerThread.AddItemChanged(ThreadManagerItemChanged.AutomaticSyncronization);
                            }
                            if (EvtaRioData.DASettings.PromptForSynchronizationOnStartup)
                            {
                                OpenSyncForm(SyncFormMode.Calendar);
                            }
                        }
                        // TAPI starts only in a 32-bit process. User pictures load on a
                        // thread-pool thread, so this handler does not wait for them.
                        if (Is32Bit)
                            StartTAPIObj();
                        ThreadPool.QueueUserWorkItem(new WaitCallback(LoadUsersPictures));
                    }

                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // The same two COM codes are only traced; other COM errors are rethrown as
                    // PException and shown by the outer catch. InvalidOperationException is traced
                    // without a message box.
                    if (Convert.ToString(ex.ErrorCode) == "-2147467260" || Convert.ToString(ex.ErrorCode) == "-2146827864")//Outlook is closed while syncing
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
                    else
                        throw new PException(ex.Message, ex);
                }
                catch (System.InvalidOperationException ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }

            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Queues only the Connecting status text through managerThread; nothing is stopped or
        /// started on this change.
        /// </summary>
        private static void OnSessionStatusChangedToConnecting(object sender, ApplicationSessionStatusEventArgs valueEventArgs)
        {
            try
            {
                EvtaRioData.managerThread.EnqueueEvent(new EventHandler(OnSessionStatusChangedToConnectingSafe), valueEventArgs);
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Sets the status info and status message to "Connecting".
        /// </summary>
        private static void OnSessionStatusChangedToConnectingSafe(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    EvtaRioData.ManagerThread.StatusInfo.Change(null, "Connecting", null, null, null);
                    EvtaRioData.ManagerThread.StatusMessage = "Connecting";
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    if (Convert.ToString(ex.ErrorCode) == "-2147467260" || Convert.ToString(ex.ErrorCode) == "-2146827864")//Outlook is closed while syncing
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
                    else
                        throw new PException(ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Stops BDBoard, notifications and a started keyboard and mouse idle monitor directly,
        /// then queues the UI cleanup. Unlike the disconnecting and logout handlers, it does not
        /// call DABoard.Logout.
        /// </summary>
        private static void OnSessionStatusChangedToConnectionLost(object sender, ApplicationSessionStatusEventArgs valueEventArgs)
        {
            try
            {
                BDBoard.Stop(false);

                NotificationFactory.Stop();
                
                if (EvtaRioData.ManagerThread.MouseAndKbdActivity.State == State.Started)
                    EvtaRioData.ManagerThread.MouseAndKbdActivity.Stop();

                EvtaRioData.managerThread.EnqueueEvent(new EventHandler(OnSessionStatusChangedToConnectionLostSafe), valueEventArgs);
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }

        }

        /// <summary>
        /// Shuts TAPI down in a 32-bit process, stops or refreshes the chat client, then updates
        /// chat controls and the toolbar. RefreshList sits outside the inner try, so it still runs
        /// after a swallowed COM error but not after any other exception.
        /// </summary>
        private static void OnSessionStatusChangedToConnectionLostSafe(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    EvtaRioData.ManagerThread.StatusInfo.Change(null, "Connection Lost", null, null, null);
                    EvtaRioData.ManagerThread.StatusMessage = "Connection Lost";

                    if (Is32Bit)
                        ShutDownTAPIObj();

                    if (ChatClass != null)
                    {
                        if (ChatClass.Client.State == Winsocks.WinsockStates.Connected ||
                           ChatClass.Client.State == Winsocks.WinsockStates.Connecting)
                            ChatClass.Stop();
                        else
                            ChatClass.RefreshChatStatus();
                        ChatClass.HandleControlsChatForms();
                    }

                    Actions.RefreshToolBar(sender, e);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    if (Convert.ToString(ex.ErrorCode) == "-2147467260" || Convert.ToString(ex.ErrorCode) == "-2146827864")//Outlook is closed while syncing
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
                    else
                        throw new PException(ex.Message, ex);
                }
                ToolStripItemClass.RefreshList();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// The UI cleanup is queued before DABoard.Logout runs, and a failing logout is only traced
        /// so the status chain still completes. OnSessionStatusChanged then moves on to LoggedOut,
        /// whose handler calls DABoard.Logout once more.
        /// </summary>
        private static void OnSessionStatusChangedToDisconnecting(object sender, ApplicationSessionStatusEventArgs valueEventArgs)
        {
            try
            {
                BDBoard.Stop(false);

                NotificationFactory.Stop();

                if (EvtaRioData.ManagerThread.MouseAndKbdActivity.State == State.Started)
                    EvtaRioData.ManagerThread.MouseAndKbdActivity.Stop();

                EvtaRioData.managerThread.EnqueueEvent(new EventHandler(OnSessionStatusChangedToDisconnectingSafe), valueEventArgs);

                try
                {
                    DABoard.Logout();
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Runs FinalStatus before the board and forms are closed, closes chat forms before
        /// stopping the chat client, then closes the other open forms and refreshes the toolbar. As
        /// in the other handlers, RefreshList still runs after a swallowed COM error.
        /// </summary>
        private static void OnSessionStatusChangedToDisconnectingSafe(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    ManagerThread.StatusInfo.Change(null, "Logging off", null, null, null);
                    ManagerThread.StatusMessage = "Logging off";
                    FinalStatus(sender, e);
                    // The board button click is raised only when the board is visible outside
                    // Quickview; IsBoardVisible is then cleared whenever a board pane exists.
                    if (IsBoardVisible && Actions.ApplicationType != EvtaRioApplicationType.Quickview)
                        Actions.OnEIOBoardButtonClicked(false);
                    if (Actions.BoardPane != null) Actions.IsBoardVisible = false;
                    

                    if (Is32Bit)
                        ShutDownTAPIObj();

                    if (ChatClass != null)
                    {
                        ChatClass.CloseChatForms();
                        if (ChatClass.Client.State == Winsocks.WinsockStates.Connected ||
                            ChatClass.Client.State == Winsocks.WinsockStates.Connecting)
                            ChatClass.Stop();
                        else
                            ChatClass.RefreshChatStatus();
                        ChatClass.HandleControlsChatForms();
                    }
                    CloseOpenedForms();
                    Actions.RefreshToolBar(sender, e);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    if (Convert.ToString(ex.ErrorCode) == "-2147467260" || Convert.ToString(ex.ErrorCode) == "-2146827864")//Outlook is closed while syncing
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
                    else
                        throw new PException(ex.Message, ex);
                }
                ToolStripItemClass.RefreshList();

            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// BDBoard is stopped with true here, whereas the connection-lost and disconnecting
        /// handlers pass false. A failing DABoard.Logout is traced, and notifications and the idle
        /// monitor are still stopped afterwards.
        /// </summary>
        private static void OnSessionStatusChangedToLoggedOut(object sender, ApplicationSessionStatusEventArgs valueEventArgs)
        {
            try
            {
                BDBoard.Stop(true);

                try
                {
                    DABoard.Logout();
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }

                NotificationFactory.Stop();

                if (EvtaRioData.ManagerThread.MouseAndKbdActivity.State == State.Started)
                    EvtaRioData.ManagerThread.MouseAndKbdActivity.Stop();

                EvtaRioData.managerThread.EnqueueEvent(new EventHandler(OnSessionStatusChangedToLoggedOutSafe), valueEventArgs);
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// QuickStatus is called both before the cleanup and again at the end, after RefreshList.
        /// The chat client is stopped when connected or connecting and refreshed otherwise, and
        /// open forms are closed.
        /// </summary>
        private static void OnSessionStatusChangedToLoggedOutSafe(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    EvtaRioData.ManagerThread.StatusInfo.Change(null, "Logged off", null, null, null);
                    EvtaRioData.ManagerThread.StatusMessage = "Logged off";
                    if (EvtaRioData.Actions.BoardPane != null) EvtaRioData.Actions.IsBoardVisible = false;
                    EvtaRioData.Actions.QuickStatus();
                    
                    if (Is32Bit)
                        ShutDownTAPIObj();

                    if (ChatClass != null)
                    {
                        if (ChatClass.Client.State == Winsocks.WinsockStates.Connected ||
                            ChatClass.Client.State == Winsocks.WinsockStates.Connecting)
                            ChatClass.Stop();
                        else
                            ChatClass.RefreshChatStatus();
                        ChatClass.HandleControlsChatForms();
                    }
                    CloseOpenedForms();
                    Actions.RefreshToolBar(sender, e);
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    if (Convert.ToString(ex.ErrorCode) == "-2147467260" || Convert.ToString(ex.ErrorCode) == "-2146827864")//Outlook is closed while syncing
                        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
                    else
                        throw new PException(ex.Message, ex);
                }

                ToolStripItemClass.RefreshList();
                EvtaRioData.Actions.QuickStatus();

            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Transition table: returns true only for the listed pairs and false otherwise, including
        /// a status going to itself and any unlisted enum value. Examples: LoggedIn to
        /// Disconnecting is allowed but LoggedIn to LoggedOut is not, and ConnectionLost may go
        /// straight back to LoggedIn.
        /// </summary>
        public static bool ValidateSessionStateBeforeChanging(ApplicationSessionStatus currentValue, ApplicationSessionStatus newValue)
        {
            switch (currentValue)
            {
                case ApplicationSessionStatus.None:
                    if (newValue == ApplicationSessionStatus.Connecting || newValue == ApplicationSessionStatus.LoggedOut)
                        return true;
                    break;
                case ApplicationSessionStatus.LoggedIn:
                    if (newValue == ApplicationSessionStatus.Disconnecting || newValue == ApplicationSessionStatus.ConnectionLost)
                        return true;
                    break;
                case ApplicationSessionStatus.LoggedOut:
                    if (newValue == ApplicationSessionStatus.Connecting || newValue == ApplicationSessionStatus.None)
                        return true;
                    break;
                case ApplicationSessionStatus.Connecting:
                    // Connecting also allows Disconnecting, the move LogonCore makes when another
                    // account logs on during a logon in progress.
                    if (newValue == ApplicationSessionStatus.LoggedIn || newValue == ApplicationSessionStatus.ConnectionLost || newValue == ApplicationSessionStatus.Disconnecting)
                        return true;
                    break;
                case ApplicationSessionStatus.Disconnecting:
                    if (newValue == ApplicationSessionStatus.LoggedOut)
                        return true;
                    break;
                case ApplicationSessionStatus.ConnectionLost:
                    if (newValue == ApplicationSessionStatus.Connecting || newValue == ApplicationSessionStatus.LoggedIn || newValue == ApplicationSessionStatus.Disconnecting || newValue == ApplicationSessionStatus.LoggedOut)
                        return true;
                    break;
            }
            return false;
        }

        #endregion

        #region Logon

        /// <summary>
        /// Shows the login form when neither auto login nor Windows authentication is set and the
        /// update form is not showing. Otherwise it logs on with the stored settings and traces a
        /// CanceledException instead of showing it; other exceptions from LogonCore reach the
        /// caller. ManagerThread.DoEvents runs in both cases.
        /// </summary>
        public static void Logon()
        {
            if (!EvtaRioData.DASettings.AutoLogin && !EvtaRioData.DASettings.WindowsAuthentication &&
                (EbUpdateForm == null || !EbUpdateForm.Visible))
                OpenLoginForm(true);
            else
                try
                {
                    EvtaRioData.LogonCore();
                }
                catch (CanceledException ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }
            EvtaRioData.ManagerThread.DoEvents();
        }

        /// <summary>
        /// Uses the stored user name, password and both authentication flags from DASettings.
        /// </summary>
        public static DataSet LogonCore()
        {
            return LogonCore(DASettings.UserName, DASettings.Password, DASettings.WindowsAuthentication, DASettings.AzureADAuthentication);
        }

        /// <summary>
        /// Runs the login on a new STA thread and blocks until that thread stops, the application
        /// is closing or the thread reports an exception, pumping UI messages every 20 ms
        /// meanwhile. Returns the shared threadDataSet.
        /// </summary>
        public static DataSet LogonCore(string userName, string password, bool windowsAuthentication, bool aadAuthentication)
        {
            // A login for another account (another Windows or Azure AD mode, or another user name)
            // ends the current session. The same account is refused, or retried after a lost
            // connection, whatever password was stored.
            bool otherLogin = windowsAuthentication != threadWindowsAuthentication || aadAuthentication != threadAADAuthentication
                || (!windowsAuthentication && !aadAuthentication && userName != threadUsername);
            // Example: LoggedIn as user A with both authentication flags off. A call for user B
            // ends the session (Disconnecting, which runs on to LoggedOut) and then logs on; a
            // call for A throws CanceledException. From ConnectionLost the same account goes
            // straight to a new login attempt.
            switch (SessionStatus)
            {
                case ApplicationSessionStatus.Connecting:
                    if (otherLogin)
                        SetSessionStatus(ApplicationSessionStatus.Disconnecting);
                    else
                        throw new CanceledException("Please wait while finish logging on");
                    // goto default carries on into the login code once the previous session has
                    // been ended.
                    goto default;
                case ApplicationSessionStatus.LoggedIn:
                    if (otherLogin)
                        SetSessionStatus(ApplicationSessionStatus.Disconnecting);
                    else
                        throw new CanceledException("You are already logged on.");
                    goto default;


                case ApplicationSessionStatus.ConnectionLost:
                    if (otherLogin)
                        SetSessionStatus(ApplicationSessionStatus.Disconnecting);
                    goto default;
                case ApplicationSessionStatus.Disconnecting:
                    throw new CanceledException("Please wait while disconnecting and ending previous session.");
                case ApplicationSessionStatus.None:
                default:
                    // Waits at most 1 ms for logonLock; when another logon holds it, this call
                    // returns the current threadDataSet at once without starting a second thread.
                    if (!Monitor.TryEnter(EvtaRioData.logonLock, 1))
                        return EvtaRioData.threadDataSet;

                    try
                    {
                        // The login parameters are kept in shared static fields; the otherLogin
                        // comparison at the next call also reads them.
                        EvtaRioData.threadUsername = userName;
                        EvtaRioData.threadPassword = password;
                        EvtaRioData.threadWindowsAuthentication = windowsAuthentication;
                        EvtaRioData.threadAADAuthentication = aadAuthentication;

                        Thread thread = new Thread(new ThreadStart(EvtaRioData.ThreadedLogonCore));
                        thread.Name = "Login Thread";
                        // threadException is cleared before the thread starts, so an error left
                        // from an earlier attempt cannot end the wait loop below.
                        EvtaRioData.threadException = null;
                        // The apartment state has to be set before Start; STA is what COM and
                        // WinForms components created on the login thread need.
                        thread.SetApartmentState(ApartmentState.STA);

                        thread.Start();
                        // Application.DoEvents keeps the UI responsive during the wait. The loop
                        // also ends as soon as the login thread sets threadException, even while
                        // that thread is still running.
                        while ((thread.ThreadState & System.Threading.ThreadState.Stopped) != System.Threading.ThreadState.Stopped && !IsClosing)
                        {
                            Thread.Sleep(20);
                            Application.DoEvents();

                            if (EvtaRioData.threadException != null)
                                break;
                        }

                        // A login error is rethrown unless it is an ExpiredException or
                        // BDBoard.CancelLoad is set; in those cases, and when there is no error,
                        // it is only traced.
                        if ((EvtaRioData.threadException != null) && !(EvtaRioData.threadException is ExpiredException) && !CydeDor.BDBoard.CancelLoad)
                        {
                            throw EvtaRioData.threadException;
                        }
                        else
                            Trace.WriteLine(AdvMessageBox.PrintExceptionRec(EvtaRioData.threadException));
                    }
                    finally
                    {
                        // Released in finally so a rethrown login error cannot leave logonLock
                        // held and turn every later logon into an immediate return.
                        Monitor.Exit(logonLock);
                    }

                    return EvtaRioData.threadDataSet;

            }

        }

        #endregion
    }
}
