/*
 * Reacts to settings, status, idle-activity, shutdown, unhandled-exception and TAPI events for the
 * static EIOBoardData class. Settings changes reconfigure the two activity monitors, logging and
 * the sync interval. Idle and status notifications are queued through ManagerThread.EnqueueEvent,
 * and the queued handlers then apply a configured idle, return-from-idle or logout status through
 * SetStatusOrShowForm or a StatusForm. Each dial, transfer, call action, call-state query and TAPI
 * start picks either the user's overridden provider or the company TSP provider. The code shares
 * tapiObj, statusForm and the isIdleStatusDone and related flags with the rest of the class.
 */
using System;
using System.IO;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using GlobalTAPI;
using Winsocks;
using CydeDor;
using HelperLibrary;
using EBLP;

namespace CydeDor
{
    public static partial class EIOBoardData
    {
        /// <summary>
        /// Brings the two activity monitors in line with the user settings. A monitor is started or
        /// stopped only when its running state disagrees with its enable flag, so a repeated call
        /// with unchanged settings changes nothing. Any exception is traced rather than shown.
        /// </summary>
        private static void UserSettingsChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The setting is in minutes and IdleTime is in milliseconds, so a DefIdlePeriod of
                // 5 gives 5 * 60 * 1000 = 300000. The period is assigned before the start/stop
                // check, so a monitor started just below already uses the new value.
                ManagerThread.MouseAndKbdActivity.IdleTime = EIOBoardData.DASettings.DefIdlePeriod * 60 * 1000;
                if (ManagerThread.MouseAndKbdActivity.State == State.Stopped &&
                    EIOBoardData.DASettings.IsDefIdleStatus)
                    ManagerThread.MouseAndKbdActivity.Start();
                else if (ManagerThread.MouseAndKbdActivity.State == State.Running &&
                         !EIOBoardData.DASettings.IsDefIdleStatus)
                    ManagerThread.MouseAndKbdActivity.Stop();

                // Uses the same minutes-to-milliseconds conversion for the monitor behind the
                // return-from-idle prompt. For example, 10 becomes 600000.
                ManagerThread.PromptToChangeStatusActivity.IdleTime =
                    EIOBoardData.DASettings.PromptToChangeStatusIdlePeriod * 60 * 1000;
                if (ManagerThread.PromptToChangeStatusActivity.State == State.Stopped &&
                    EIOBoardData.DASettings.PromptToChangeStatusWhenReturningFromIdle)
                    ManagerThread.PromptToChangeStatusActivity.Start();
                else if (ManagerThread.PromptToChangeStatusActivity.State == State.Running &&
                         !EIOBoardData.DASettings.PromptToChangeStatusWhenReturningFromIdle)
                    ManagerThread.PromptToChangeStatusActivity.Stop();

                // Logging follows the EnableLog setting directly. The toolbar refresh is queued
                // through ManagerThread rather than run inline.
                EIOBoardData.TraceListener.Enabled = EIOBoardData.DASettings.EnableLog;
                ManagerThread.EnqueueEvent(Actions.RefreshToolBar, e);
                // SyncInterval is multiplied by 60, so a setting of 15 becomes 900.
                ManagerThread.AutomaticSyncronizationTime = EIOBoardData.DASettings.SyncInterval * 60;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// When company settings change, TAPI is restarted only in a 32-bit process. The finally
        /// block records the current provider name and TAPI flag whether or not the restart throws,
        /// so the stored copies track the latest company settings.
        /// </summary>
        private static void DACompanySettings_DataChanged(Type type)
        {
            try
            {
                if (EIOBoardData.Is32Bit)
                {
                    EIOBoardData.RestartTAPI();
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
            finally
            {
                EIOBoardData.currentTSPProviderName =
                    CydeDor.DataAccess.DACompanySettings.Settings.TSPProviderName;
                EIOBoardData.currentEnableTAPI = CydeDor.DataAccess.DACompanySettings.Settings.EnableTAPI;
            }
        }

        /// <summary>
        /// This data-layer overload does no work itself. It queues the (Object, EventArgs) overload
        /// below, which overload resolution picks for the method group, so Actions.QuickStatus runs
        /// from the ManagerThread queue and not in the caller.
        /// </summary>
        private static void DAStatus_DataChanged(Type type)
        {
            ManagerThread.EnqueueEvent(DAStatus_DataChanged, System.EventArgs.Empty);
        }

        private static void DAStatus_DataChanged(System.Object sender, System.EventArgs e)
        {
            Actions.QuickStatus();
        }

        #region Application and Domain events
        /// <summary>
        /// Shutdown handling is split by host. Under Outlook, ApplicationClosing runs from
        /// Application.ApplicationExit; for every other host, ProcessExit and DomainUnload below
        /// make the call. The IsClosing check skips the call once closing is under way. A failure
        /// while tracing is swallowed, so the exit handler itself never throws.
        /// </summary>
        private static void Application_ApplicationExit(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!EIOBoardData.IsClosing && Actions.ApplicationType == CydeDor.EIOBoardApplicationType.Outlook)
                    EIOBoardData.ApplicationClosing();
            }
            catch (Exception ex)
            {
                try
                {
                    System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// This is the non-Outlook counterpart of Application_ApplicationExit. DomainUnload below
        /// applies the same test, so whichever of the two events arrives while IsClosing is false
        /// calls ApplicationClosing.
        /// </summary>
        private static void CurrentDomain_ProcessExit(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!EIOBoardData.IsClosing && Actions.ApplicationType != CydeDor.EIOBoardApplicationType.Outlook)
                    EIOBoardData.ApplicationClosing();
            }
            catch (Exception ex)
            {
                try
                {
                    System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                }
                catch
                {
                    // ignored
                }
            }
        }

        private static void CurrentDomain_DomainUnload(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!EIOBoardData.IsClosing && Actions.ApplicationType != CydeDor.EIOBoardApplicationType.Outlook)
                    EIOBoardData.ApplicationClosing();
            }
            catch (Exception ex)
            {
                try
                {
                    System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Last-chance handler for exceptions nobody caught. The message text depends on
        /// IsTerminating. A non-terminating Exception is shown as it is, while a terminating one is
        /// wrapped with the closing notice and shown as "Fatal Error". An ExceptionObject that is
        /// not an Exception is converted to text with Convert.ToString and always reported as
        /// fatal.
        /// </summary>
        private static void CurrentDomain_UnhandledException(System.Object sender,
            UnhandledExceptionEventArgs e)
        {
            // Declared outside the try so that the catch block can still trace the original
            // exception if building or showing the message fails.
            Exception exception = null;
            try
            {
                String reason = String.Empty;
                if (e.IsTerminating)
                    reason =
                        "Sorry for the inconvenience. Save your work because the application is closing.\r\nPlease contact your administrator about this problem.";
                else
                    reason = "Sorry for the inconvenience. Please contact your administrator about this problem.";

                // The "as" cast gives null for an object that is not an Exception, and that null
                // sends control to the else branch.
                exception = e.ExceptionObject as Exception;
                if (exception != null)
                {
                    System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(new PException(reason,
                        exception)));
                    if (!e.IsTerminating)
                        AdvMessageBoxExt.Show(exception);
                    else
                        AdvMessageBoxExt.Show(new PException(reason, exception), "Fatal Error", true);
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(new PException(reason,
                        new PException(Convert.ToString(e.ExceptionObject)))));
                    AdvMessageBoxExt.Show(new PException(reason, new PException(Convert.ToString(e.ExceptionObject))),
                        "Fatal Error", true);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // If reporting itself threw, the catch traces both the original exception,
                    // wrapped with the closing notice, and the reporting failure. Anything thrown
                    // here is swallowed.
                    if (exception != null)
                        System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(new PException(
                            "Sorry for the inconvenience. Save your work because the application is closing.\r\nPlease contact your administrator about this problem.",
                            exception)));

                    System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Handles WinForms UI-thread exceptions. Every such exception is traced, but a message box
        /// appears only while a user is logged in. The catch traces the original error again, so it
        /// is still recorded when the first trace or the message box failed.
        /// </summary>
        private static void Application_ThreadException(System.Object sender,
            System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(new PException(
                    "Sorry for the inconvenience. Please contact your administrator about this problem.", e.Exception)));
                if (EIOBoardData.IsLoggedIn())
                    // Show a message only if logged in.
                    AdvMessageBoxExt.Show(e.Exception);
            }
            catch (Exception ex)
            {
                try
                {
                    System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(new PException(
                        "Sorry for the inconvenience. Please contact your administrator about this problem.",
                        e.Exception)));
                    System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                }
                catch
                {
                    // ignored
                }
            }
        }

        #endregion

        /// <summary>
        /// Adds 3 to the size when the host is not Outlook and Actions.CompareOutlookVersion(12)
        /// returns zero or more; in all other cases the size is returned unchanged. For example,
        /// 8.25 becomes 11.25 in the first case.
        /// </summary>
        public static float CorrectFontSize(float fontSize)
        {
            return fontSize + (Actions.ApplicationType != CydeDor.EIOBoardApplicationType.Outlook &&
                               Actions.CompareOutlookVersion(12) >= 0
                ? 3
                : 0);
        }

        /// <summary>
        /// Applies the default logout status. It acts only when settings and board exist,
        /// IsDefLogoutStatus is on, DefLogoutStatus is not -1 and the user is not already logged
        /// out. An open status form is closed first. Then either a Logout StatusForm is shown
        /// modally, or DefLogoutStatus is applied directly.
        /// </summary>
        private static void FinalStatus(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (EIOBoardData.DASettings != null && EIOBoardData.DASettings.IsDefLogoutStatus &&
                    EIOBoardData.DASettings.DefLogoutStatus != -1 && EIOBoardData.DABoard != null &&
                    !EIOBoardData.IsLoggedOut())
                {
                    // A form that was visible ends up disposed, so the branch below opens a fresh
                    // Logout form for it. A form that is hidden but not disposed is activated
                    // again instead.
                    if (statusForm != null && !statusForm.IsDisposed && statusForm.Visible)
                    {
                        statusForm.Close();
                        if (!statusForm.IsDisposed)
                            statusForm.Dispose();
                    }

                    if (DASettings.ShowUpdateStatusInLogout)
                    {
                        System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Changing status on log out and show Update Status.");
                        PreOpeningForm(statusForm);
                        if (statusForm != null && !statusForm.IsDisposed)
                        {
                            statusForm.Activate();
                            if (statusForm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                                HelperLibrary.User32.ShowWindow(statusForm.Handle, HelperLibrary.User32.ShowWindowFlags.Restore);
                        }
                        else
                        {
                            // ShowDialog blocks until the form closes, and the form is disposed
                            // right after. statusForm still points at that disposed instance,
                            // which the IsDisposed checks in this class test for.
                            statusForm = new StatusForm { StatusType = SelectedStatusType.Logout };
                            statusForm.ShowDialog();
                            statusForm.Dispose();
                        }
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Changing status on log out.");
                        // The configured status is applied only if DAStatus knows that status
                        // number; otherwise only a trace line is written. ShowUpdateStatusInLogout
                        // is false in this branch, so showUpdateStatusForm is false here.
                        if (CydeDor.DataAccess.DAStatus.CurrentObject.ItemBySys(DASettings.DefLogoutStatus) != null)
                            SetStatusOrShowForm(
                                passCounter: true, 
                                value: DASettings.DefLogoutStatus,
                                freezeStatusHistoryItems: true, 
                                showUpdateStatusForm: DASettings.ShowUpdateStatusInLogout
                            );
                        else
                            System.Diagnostics.Trace.WriteLine($"Invalid StatusSys '{DASettings.DefLogoutStatus}' changing back to Out");
                    }
                }
            }
            catch (InvalidOperationException ioe)
            {
                // An InvalidOperationException is only traced. Any other exception is shown to the
                // user under "Workplace Error".
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ioe));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Callback from the activity monitors. The event args are queued unchanged through
        /// ManagerThread.EnqueueEvent, and idle_ActivityChangedSafe casts them back, so every
        /// status change runs from that queue.
        /// </summary>
        private static void idle_ActivityChanged(System.Object sender, EventArgs<ActivityMode> e)
        {
            ManagerThread.EnqueueEvent(idle_ActivityChangedSafe, e);
        }

        private static void idle_ActivityChangedSafe(System.Object sender, System.EventArgs ea)
        {
            // This cast sits outside the try, so queuing any other EventArgs type here throws
            // InvalidCastException before the handler's catch applies.
            EventArgs<ActivityMode> e = (EventArgs<ActivityMode>) ea;
            try
            {
                // Activity means the user is back; any other mode is treated as going idle. The
                // isIdleStatusDone flag links the two paths. Going idle sets the flag only when
                // the idle status is accepted with OK, and returning from idle goes ahead only
                // while the flag is set.
                if (e.Tag == ActivityMode.Activity)
                {
                    if (EIOBoardData.IsLoggedIn() && EIOBoardData.DASettings.IsDefReturnFromIdleStatus &&
                        EIOBoardData.DABoard.Session != null)
                    {
                        System.Diagnostics.Trace.WriteLine("[MouseAndKbdHook]: Activity = " + e.Tag.ToString());
                        if (!EIOBoardData.isIdleStatusDone)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Return from Idle status is canceled, because it did not go to Idle");
                            return;
                        }

                        if (!EIOBoardData.DABoard.IsChangingStatusAllowed)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Return from Idle status is canceled, because only allow status updates from Kiosk");
                            return;
                        }

                        // The flag is cleared before the status is resolved, so even when
                        // resolution below finds nothing and returns, a second Activity event will
                        // not return from idle again for the same idle period.
                        EIOBoardData.isIdleStatusDone = false;

                        // DefReturnFromIdleStatus is resolved as follows. A positive value is a
                        // status number and is used as it is. -1 asks for the previous status and
                        // -2 for the current one, each taken from DABoard's cached value when
                        // present and otherwise fetched through DABoard. For example, -1 with
                        // PrevStatusSys null fetches history and takes its second entry.
                        Int32 value = -1;
                        if (EIOBoardData.DASettings.DefReturnFromIdleStatus > 0)
                            value = EIOBoardData.DASettings.DefReturnFromIdleStatus;
                        else
                        {
                            if (EIOBoardData.DASettings.DefReturnFromIdleStatus == -1 &&
                                EIOBoardData.DABoard.PrevStatusSys != null)
                                value = EIOBoardData.DABoard.PrevStatusSys.Value;
                            else if (EIOBoardData.DASettings.DefReturnFromIdleStatus == -2 &&
                                     EIOBoardData.DABoard.StatusSys != null)
                                value = EIOBoardData.DABoard.StatusSys.Value;
                            else
                            {
                                CydeDor.Items.LoginCheckItem user = EIOBoardData.DABoard.CurrentUser;
                                if (user != null)
                                {
                                    if (EIOBoardData.DASettings.DefReturnFromIdleStatus == -1)
                                    {
                                        // GetStatusHistory is called with arguments 1 and 2, and
                                        // the entry at index 1 is used. If fewer than two entries
                                        // come back, value stays -1.
                                        UserInfo[] u = UserInfo.UserInfoFactory(
                                            EIOBoardData.DABoard.GetStatusHistory(user.ContactSys, null, 1, 2));
                                        if (EIOBoardData.DASettings.DefReturnFromIdleStatus == -1 && u.Length >= 2)
                                            value = u[1].StatusSys;
                                    }
                                    else if (EIOBoardData.DASettings.DefReturnFromIdleStatus == -2)
                                    {
                                        // The -2 fallback asks for the user's statuses filtered by
                                        // this ContactSys and takes the first row. If no row comes
                                        // back, value stays -1.
                                        ArrayList<Item> p = new ArrayList<Item>();
                                        p.Add(new Item("ContactSys", user.ContactSys));
                                        UserInfo[] u =
                                            UserInfo.UserInfoFactory(EIOBoardData.DABoard.GetUserStatuses(p));
                                        if (u.Length > 0)
                                            value = u[0].StatusSys;
                                    }
                                }
                            }
                        }

                        // A value of 0 or less means no status was found. This also covers a
                        // DefReturnFromIdleStatus of 0 or below -2, so no status is set in those
                        // cases.
                        if (value <= 0)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Return from Idle status is canceled, because there is no valid StatusSys.");
                            return;
                        }

                        // With ShowUpdateStatusInRetFromIdle on, the resolved value goes unused:
                        // OnRetFromIdle opens or activates a ReturnFromIdle form instead.
                        // Otherwise the value is applied directly, and showUpdateStatusForm is
                        // false in that branch.
                        if (EIOBoardData.DASettings.ShowUpdateStatusInRetFromIdle)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Return from Idle and show update status.");
                            OnRetFromIdle(null, e);
                        }
                        else
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Return from Idle");
                            SetStatusOrShowForm(
                                passCounter: true, 
                                value: value, 
                                showUpdateStatusForm: EIOBoardData.DASettings.ShowUpdateStatusInRetFromIdle
                            );
                        }
                    }
                }
                else
                {
                    // Going idle needs a logged-in session, idle status enabled and a
                    // DefIdleStatus other than -1. Each guard below that cancels also clears
                    // isIdleStatusDone, so the next Activity event will not try to return from
                    // idle.
                    if (EIOBoardData.IsLoggedIn() && EIOBoardData.DASettings.IsDefIdleStatus &&
                        EIOBoardData.DASettings.DefIdleStatus != -1 && EIOBoardData.DABoard.Session != null)
                    {
                        System.Diagnostics.Trace.WriteLine("[MouseAndKbdHook]: Activity = " + e.Tag.ToString());
                        // With DefIdleChangeIfMyStatusIsIn on, only a status whose type is In is
                        // replaced by the idle status.
                        if (EIOBoardData.DASettings.DefIdleChangeIfMyStatusIsIn &&
                            EIOBoardData.DABoard.StatusTypeSys != (int) CydeDor.BasicData.BDStatus.Types.In)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going to Idle status is canceled, because your status is not of type In");
                            EIOBoardData.isIdleStatusDone = false;
                            return;
                        }

                        if (EIOBoardData.isSuspendedStatusDone)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going to Idle status is canceled, because Suspend Status was done");
                            EIOBoardData.isIdleStatusDone = false;
                            return;
                        }

                        if (EIOBoardData.isLockStatusDone)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going to Idle status is canceled, because Lock Status was done");
                            EIOBoardData.isIdleStatusDone = false;
                            return;
                        }

                        if (EIOBoardData.isReturnFromIdleStatusDone)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going to Idle status is canceled, because RETURN from Idle Status was done");
                            EIOBoardData.isIdleStatusDone = false;
                            return;
                        }

                        if (!EIOBoardData.DABoard.IsChangingStatusAllowed)
                        {
                            System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going to Idle status is canceled, because only allow status updates from Kiosk");
                            EIOBoardData.isIdleStatusDone = false;
                            return;
                        }

                        if (EIOBoardData.statusForm != null && !EIOBoardData.statusForm.IsDisposed &&
                            EIOBoardData.statusForm.Visible)
                            EIOBoardData.statusForm.Close();

                        // A DefIdleStatus of 0 or less (-1 is excluded above) is replaced by
                        // DABoard.UnavailableStatusSys. The value is written back into the
                        // settings object, so later idle events use it too.
                        if (EIOBoardData.DASettings.DefIdleStatus <= 0)
                            EIOBoardData.DASettings.DefIdleStatus = EIOBoardData.DABoard.UnavailableStatusSys;
                        System.Diagnostics.Trace.WriteLine("[DefaultStatus]: Going Idle");
                        // Only a DialogResult.OK marks the idle status as done. Any other result
                        // leaves isIdleStatusDone as it was, which is false after the guards
                        // above, so the next Activity event will not return from idle.
                        if (SetStatusOrShowForm(null, false, true, EIOBoardData.DASettings.DefIdleStatus, null,
                                EIOBoardData.DASettings.DefIdleComment, null, false, true, null, null, null, null, true
                        ) == DialogResult.OK)
                            EIOBoardData.isIdleStatusDone = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(new Exception("Error when loading or saving data.  Click 'Details' for more information.", ex), "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the return-from-idle status form when that option is on and the user is logged in.
        /// An existing undisposed form, whatever its StatusType, is brought forward and restored
        /// from minimized instead of opening a second one. Otherwise a new ReturnFromIdle form is
        /// opened modelessly with Show, unlike the modal logout form.
        /// </summary>
        private static void OnRetFromIdle(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (EIOBoardData.DASettings != null && EIOBoardData.DASettings.IsDefReturnFromIdleStatus &&
                    EIOBoardData.DASettings.ShowUpdateStatusInRetFromIdle && EIOBoardData.DABoard != null &&
                    EIOBoardData.IsLoggedIn()
                )
                {
                    if (EIOBoardData.statusForm != null && !EIOBoardData.statusForm.IsDisposed)
                    {
                        EIOBoardData.statusForm.Activate();
                        if (EIOBoardData.statusForm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                            HelperLibrary.User32.ShowWindow(EIOBoardData.statusForm.Handle, HelperLibrary.User32.ShowWindowFlags.Restore);
                    }
                    else
                    {
                        EIOBoardData.statusForm = new StatusForm
                        {
                            StatusType = SelectedStatusType.ReturnFromIdle
                        };
                        EIOBoardData.statusForm.Show();
                    }
                }
            }
            catch (InvalidOperationException ioe)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ioe));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// A null status text becomes an empty string. DABoard itself must not be null here.
        /// </summary>
        public static String GetCurrentStatusText()
        {
            return EIOBoardData.DABoard.Status ?? string.Empty;
        }

        public static String GetCurrentStatusSys()
        {
            // Returns the status number as text, or an empty string when no status is set.
            return EIOBoardData.DABoard.StatusSys == null ? string.Empty : EIOBoardData.DABoard.StatusSys.ToString();
        }

        /// <summary>
        /// Copies DABoard's status, counter and return date into ManagerThread.StatusInfo. Nothing
        /// is copied when no status number is set, or while StatusInfo.Status reads "Updating...".
        /// Errors are only traced.
        /// </summary>
        public static void OnStatusChanged()
        {
            try
            {
                Int32 statusSys = -1;
                String status;
                if (EIOBoardData.DABoard.StatusSys != null && EIOBoardData.ManagerThread.StatusInfo.Status != "Updating...")
                {
                    status = EIOBoardData.DABoard.Status;
                    statusSys = EIOBoardData.DABoard.StatusSys.Value;
                    EIOBoardData.ManagerThread.StatusInfo.Change(statusSys, status, EIOBoardData.DABoard.UseCounter,
                        EIOBoardData.DABoard.DateReturning);
                }
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Does the same copy as OnStatusChanged, but without the "Updating..." check and without a
        /// try block. An exception from Change therefore reaches whoever raised the event.
        /// </summary>
        private static void DACurrentStatus_CurrentUserStatusChanged(System.Object sender, System.EventArgs e)
        {
            if (EIOBoardData.DABoard.StatusSys != null)
            {
                String status = EIOBoardData.DABoard.Status;
                Int32 statusSys = (Int32) EIOBoardData.DABoard.StatusSys;
                EIOBoardData.ManagerThread.StatusInfo.Change(statusSys, status, EIOBoardData.DABoard.UseCounter,
                    EIOBoardData.DABoard.DateReturning);
            }
        }

        /// <summary>
        /// Acts only in a 32-bit process. The local TAPI object is shut down and rebuilt only if a
        /// user is logged in. The chat and TAPI connection is re-evaluated either way, because
        /// StartTAPIObj returns before doing so when not logged in.
        /// </summary>
        public static void RestartTAPI()
        {
            if (EIOBoardData.Is32Bit)
            {
                EIOBoardData.ShutDownTAPIObj();
                if (EIOBoardData.IsLoggedIn())
                    EIOBoardData.StartTAPIObj();

                EIOBoardData.OnChatOrTapiSettingChanged();
            }
        }

        /// <summary>
        /// Chat is refused while closing, when no one is logged in, or for an intranet user whose
        /// chat server name contains a particular hosted host name. Because &amp;&amp; binds
        /// tighter than ||, that host test applies only to intranet users. Otherwise chat needs
        /// company chat enabled, the chat add-on licensed and the user's EnableChat on.
        /// </summary>
        public static bool CanConnectForChat
        {
            get
            {
                if (EIOBoardData.IsClosing || !EIOBoardData.IsLoggedIn() || EIOBoardData.DABoard.CurrentUser.Intranet &&
                    CydeDor.DataAccess.DACompanySettings.Settings.ChatServer.ToLower().Contains("hostedchat.example"))
                    return false;
                else
                    return !CydeDor.DataAccess.DACompanySettings.Settings.ChatDisabled
                           && EIOBoardData.IsAddonLicensed(EBApplicationAddons.EIOBoardChat)
                           && EIOBoardData.DASettings.EnableChat;
            }
        }

        /// <summary>
        /// Uses the same early refusals as CanConnectForChat. The last clause, (!CanOverrideTAPI ||
        /// CanOverrideTAPI &amp;&amp; !OverrideProviderByUser), reduces to "the user has not
        /// overridden the provider". So server-mode TAPI over the chat connection is used only for
        /// intranet users on the company provider, and StartTAPIObj covers the overridden case
        /// locally.
        /// </summary>
        public static bool CanConnectForTapi
        {
            get
            {
                if (EIOBoardData.IsClosing || !EIOBoardData.IsLoggedIn() || EIOBoardData.DABoard.CurrentUser.Intranet &&
                    CydeDor.DataAccess.DACompanySettings.Settings.ChatServer.ToLower().Contains("hostedchat.example"))
                    return false;
                else
                    return CydeDor.DataAccess.DACompanySettings.Settings.EnableTAPI
                           && EIOBoardData.IsAddonLicensed(EBApplicationAddons.TapiIntegration)
                           && EIOBoardData.DABoard.CurrentUser.Intranet
                           && CydeDor.DataAccess.DACompanySettings.Settings.IsTAPIServerMode &&
                           (!CydeDor.DataAccess.DACompanySettings.Settings.CanOverrideTAPI ||
                            CydeDor.DataAccess.DACompanySettings.Settings.CanOverrideTAPI &&
                            !EIOBoardData.DASettings.OverrideProviderByUser);
            }
        }

        /// <summary>
        /// One ChatClass connection serves both chat and TAPI server mode. It is started when
        /// closed and either use is allowed, stopped when connected or connecting and neither is
        /// allowed, and left alone in any other socket state. The chat status and the dialer title
        /// are refreshed in every case.
        /// </summary>
        public static void OnChatOrTapiSettingChanged()
        {
            if (EIOBoardData.ChatClass != null)
            {
                if (EIOBoardData.CanConnectForChat || EIOBoardData.CanConnectForTapi)
                {
                    if (EIOBoardData.ChatClass.Client.State == WinsockStates.Closed)
                        EIOBoardData.ChatClass.Start();
                }
                else if (EIOBoardData.ChatClass.Client.State == WinsockStates.Connected ||
                         EIOBoardData.ChatClass.Client.State == WinsockStates.Connecting)
                    EIOBoardData.ChatClass.Stop();

                EIOBoardData.ChatClass.RefreshChatStatus();
            }

            if (EIOBoardData.DialerForm != null && !EIOBoardData.DialerForm.IsDisposed)
                EIOBoardData.DialerForm.RefreshTitle();
        }

        /// <summary>
        /// Removes spaces, hyphens and parentheses and keeps every other character, so "(555)
        /// 123-4567" becomes "5551234567". The buffer is sized to the input, its maximum possible
        /// length, and only the first len characters form the result. A null address throws at
        /// ToCharArray.
        /// </summary>
        private static string PhoneFormat(string address)
        {
            var charArrayTemp = address.ToCharArray();
            var charArray = new char[charArrayTemp.Length];

            int len = 0;
            for (int i = 0; i < charArrayTemp.Length; i++)
            {
                if (charArrayTemp[i] != ' ' && charArrayTemp[i] != '-' && charArrayTemp[i] != '(' &&
                    charArrayTemp[i] != ')')
                    charArray[len++] = charArrayTemp[i];
            }

            return new string(charArray, 0, len);
        }

        public static bool IsTAPISupported
        {
            get
            {
                // Returns false when no one is logged in. Otherwise it returns true if TAPI server
                // mode is on or the process is 32-bit. For example, a 64-bit process in server
                // mode is supported, and a 64-bit process without server mode is not.
                if (!EIOBoardData.IsLoggedIn() ||
                    !CydeDor.DataAccess.DACompanySettings.Settings.IsTAPIServerMode &&
                    !EIOBoardData.Is32Bit)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// The address is normalized before the comparison, so "(123)" matches extension "123". The
        /// checks run in order: own number, then login, then support. The first one that fails
        /// shows a message and stops the dial.
        /// </summary>
        internal static void MakeDial(string address)
        {
            try
            {
                address = EIOBoardData.PhoneFormat(address);

                string ext = EIOBoardData.TapiExt;

                if (ext == address)
                {
                    AdvMessageBoxExt.Show("You cannot dial your own phone number!");
                    return;
                }

                if (!EIOBoardData.IsLoggedIn())
                {
                    AdvMessageBoxExt.Show("You must log on first.");
                    return;
                }

                if (!EIOBoardData.IsTAPISupported)
                {
                    AdvMessageBoxExt.Show("You cannot dial a number because you are running a 64 bit application.");
                    return;
                }

                // Creates the local TAPI object on demand in a 32-bit process. StartTAPIObj can
                // still leave tapiObj null, for example in server mode without an override or
                // without the add-on license, and then no dial is made here.
                if (EIOBoardData.tapiObj == null && EIOBoardData.Is32Bit)
                    EIOBoardData.StartTAPIObj();

                if (EIOBoardData.tapiObj != null)
                {
                    // The provider follows the same rule in each TAPI call here. The user's
                    // OverriddenProviderName is used when both CanOverrideTAPI and
                    // OverrideProviderByUser are set; otherwise the company TSPProviderName is
                    // used.
                    if (CydeDor.DataAccess.DACompanySettings.Settings.CanOverrideTAPI &&
                        EIOBoardData.DASettings.OverrideProviderByUser)
                        EIOBoardData.tapiObj.Dial(EIOBoardData.DASettings.OverriddenProviderName, ext, address);
                    else
                        EIOBoardData.tapiObj.Dial(
                            CydeDor.DataAccess.DACompanySettings.Settings.TSPProviderName,
                            ext, address);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Both numbers are normalized, but only the transfer target is checked against the user's
        /// own extension. tapiObj is used as it is, without the on-demand start that MakeDial
        /// performs.
        /// </summary>
        internal static void TAPITransfer(string address1, string address2)
        {
            try
            {
                address1 = EIOBoardData.PhoneFormat(address1);
                address2 = EIOBoardData.PhoneFormat(address2);

                string ext = EIOBoardData.TapiExt;

                if (ext == address2)
                {
                    AdvMessageBoxExt.Show("You cannot dial your own phone number!");
                    return;
                }

                if (CydeDor.DataAccess.DACompanySettings.Settings.CanOverrideTAPI &&
                    EIOBoardData.DASettings.OverrideProviderByUser)
                    EIOBoardData.tapiObj.TransferCall(
                        EIOBoardData.DASettings.OverriddenProviderName,
                        ext, address1, address2);
                else
                    EIOBoardData.tapiObj.TransferCall(
                        CydeDor.DataAccess.DACompanySettings.Settings.TSPProviderName,
                        ext, address1, address2);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        internal static void TAPIAction(string address, TAPIActions action)
        {
            try
            {
                address = EIOBoardData.PhoneFormat(address);

                string provider;
                string ext = EIOBoardData.TapiExt;

                if (CydeDor.DataAccess.DACompanySettings.Settings.CanOverrideTAPI &&
                    EIOBoardData.DASettings.OverrideProviderByUser)
                    provider = EIOBoardData.DASettings.OverriddenProviderName;
                else
                    provider = CydeDor.DataAccess.DACompanySettings.Settings.TSPProviderName;

                // Maps each listed TAPIActions value to the matching tapiObj call, using the
                // resolved provider and extension. A value not listed matches no case, so nothing
                // is done for it.
                switch (action)
                {
                    case TAPIActions.TAPIDrop:
                        EIOBoardData.tapiObj.DropCall(provider, ext, address);
                        break;
                    case TAPIActions.TAPIHold:
                        EIOBoardData.tapiObj.HoldCall(provider, ext, address);
                        break;
                    case TAPIActions.TAPIUnhold:
                        EIOBoardData.tapiObj.UnholdCall(provider, ext, address);
                        break;
                    case TAPIActions.TAPIAccept:
                        EIOBoardData.tapiObj.AcceptCall(provider, ext, address);
                        break;
                    case TAPIActions.TAPIAnswer:
                        EIOBoardData.tapiObj.AnswerCall(provider, ext, address);
                        break;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Returns null in a 64-bit process, when no local TAPI object exists, or after showing an
        /// exception. Callers must handle null.
        /// </summary>
        internal static GlobalTAPICommon.NewCallEventArgsClass TAPIGetCallState(int callId)
        {
            try
            {
                if (!EIOBoardData.Is32Bit)
                    return null;
                if (EIOBoardData.tapiObj == null)
                    return null;
                if (CydeDor.DataAccess.DACompanySettings.Settings.CanOverrideTAPI &&
                    EIOBoardData.DASettings.OverrideProviderByUser)
                    return EIOBoardData.tapiObj.GetCallState(EIOBoardData.DASettings.OverriddenProviderName,
                        EIOBoardData.TapiExt, callId);
                else
                    return EIOBoardData.tapiObj.GetCallState(
                        CydeDor.DataAccess.DACompanySettings.Settings.TSPProviderName,
                        EIOBoardData.TapiExt,
                        callId);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns an empty string when no one is logged in or settings are missing.
        /// MonitorDefaultExtension selects the logged-in user's own extension; otherwise the
        /// configured ExtensionMonitored is used. A null result becomes empty, so the comparisons
        /// in MakeDial and TAPITransfer need no null checks.
        /// </summary>
        public static String TapiExt
        {
            get
            {
                if (!EIOBoardData.IsLoggedIn() || EIOBoardData.DASettings == null)
                    return string.Empty;

                string ext =
                    EIOBoardData.DASettings.MonitorDefaultExtension
                        ? EIOBoardData.DABoard.CurrentUser.Ext
                        : EIOBoardData.DASettings.ExtensionMonitored;

                if (ext == null)
                    ext = string.Empty;

                return ext;
            }
        }

        internal static void StartTAPIObj()
        {
            // Local TAPI runs only in a logged-in 32-bit process with the TAPI add-on licensed. If
            // any of these is missing, the method returns before re-evaluating the chat
            // connection.
            if (!EIOBoardData.Is32Bit || !EIOBoardData.IsLoggedIn() || !EIOBoardData.IsAddonLicensed(EBApplicationAddons.TapiIntegration))
                return;

            // This condition reduces to "not in server mode, or the user may override and has
            // overridden the provider". That is the complement of the server-mode path in
            // CanConnectForTapi. EnableTAPI must also be set before a local TAPI object is
            // created.
            if (!CydeDor.DataAccess.DACompanySettings.Settings.IsTAPIServerMode ||
                CydeDor.DataAccess.DACompanySettings.Settings.CanOverrideTAPI &&
                (!CydeDor.DataAccess.DACompanySettings.Settings.CanOverrideTAPI ||
                 EIOBoardData.DASettings.OverrideProviderByUser))
            {
                if (CydeDor.DataAccess.DACompanySettings.Settings.EnableTAPI)
                {
                    EIOBoardData.tapiObj = new TAPI(600);
                    // Holds the count returned by RegisterTAPI. The count is only traced and
                    // logged below; no decision depends on it.
                    int numOfTapiOpenedLines;
                    if (CydeDor.DataAccess.DACompanySettings.Settings.CanOverrideTAPI &&
                        EIOBoardData.DASettings.OverrideProviderByUser)
                        numOfTapiOpenedLines = EIOBoardData.tapiObj.RegisterTAPI(
                            EIOBoardData.DASettings.OverriddenProviderName,
                            EIOBoardData.TapiExt);
                    else
                        numOfTapiOpenedLines = EIOBoardData.tapiObj.RegisterTAPI(
                            CydeDor.DataAccess.DACompanySettings.Settings.TSPProviderName
                            , EIOBoardData.TapiExt);

                    EIOBoardData.tapiObj.AddressStatusChanged +=
                        new EventHandler<GlobalTAPICommon.AddressStatusChangedEventArgs>(tapiObj_AddressStatusChanged);
                    EIOBoardData.tapiObj.CallStateChanged +=
                        new EventHandler<GlobalTAPICommon.CallStateChangedEventArgsClass>(tapiObj_CallStateChanged);
                    EIOBoardData.tapiObj.NewCall +=
                        new EventHandler<GlobalTAPICommon.NewCallEventArgsClass>(tapiObj_NewCall);
                    EIOBoardData.tapiObj.TAPIError += new EventHandler<GlobalTAPICommon.ErrorEventArgs>(tapiObj_TAPIError);
                    System.Diagnostics.Trace.WriteLine(string.Format("[TAPI]: Tapi is started and number Of Tapi opened lines is: {0}",
                        numOfTapiOpenedLines.ToString()));

                    // The start is written to the SQLite log only when TAPI logging is on and the
                    // log store exists. The mode is recorded as Server or Client according to
                    // IsTAPIInServerMode.
                    if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                        EIOBoardData.DASQLite.InsertLogLine("TAPI Start",
                            EIOBoardData.IsTAPIInServerMode
                                ? SQLiteLibrary.LogTAPIModes.Server
                                : SQLiteLibrary.LogTAPIModes.Client, SQLiteLibrary.LogTAPITypes.TapiDetails,
                            string.Format("TAPI Start: Number Of TAPI Opened Lines is: {0}",
                                numOfTapiOpenedLines.ToString()));
                }
            }
            // Runs whether or not a TAPI object was created, so every start attempt that passes
            // the first guard re-evaluates the chat connection.
            EIOBoardData.OnChatOrTapiSettingChanged();
        }

        #region TAPI

        /// <summary>
        /// Error events without an exception object are ignored. Every other error is traced, and
        /// also logged to SQLite as TapiError when TAPI logging is enabled. The catch traces any
        /// exception, so none propagates from this handler back to the caller.
        /// </summary>
        private static void tapiObj_TAPIError(object sender, GlobalTAPICommon.ErrorEventArgs e)
        {
            try
            {
                if (e == null || e.Error == null)
                    return;

                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(e.Error));
                
                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    EIOBoardData.DASQLite.InsertLogLine(e.Error.Message,
                        EIOBoardData.IsTAPIInServerMode
                            ? SQLiteLibrary.LogTAPIModes.Server
                            : SQLiteLibrary.LogTAPIModes.Client, SQLiteLibrary.LogTAPITypes.TapiError,
                        string.Format("ActionType: {0} -> {1}", e.ActionType.ToString(), e.Error));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Works like the error handler, but logs the event's Message and Details as TapiDetails.
        /// Null args are ignored and exceptions are only traced.
        /// </summary>
        private static void tapiObj_TAPILog(object sender, GlobalTAPICommon.LogEventArgs e)
        {
            try
            {
                if (e == null)
                    return;

                System.Diagnostics.Trace.WriteLine(e.ToString());
                if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
                    EIOBoardData.DASQLite.InsertLogLine(e.Message,
                        EIOBoardData.IsTAPIInServerMode
                            ? SQLiteLibrary.LogTAPIModes.Server
                            : SQLiteLibrary.LogTAPIModes.Client, SQLiteLibrary.LogTAPITypes.TapiDetails,
                        string.Format("ActionType: {0} -> {1}", e.ActionType.ToString(), e.Details));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// New calls are queued through ManagerThread to ChatClass.NewTAPICall instead of being
        /// handled in the TAPI event's caller. A null ChatClass causes an exception here, which is
        /// caught and traced.
        /// </summary>
        private static void tapiObj_NewCall(object sender, GlobalTAPICommon.NewCallEventArgsClass e)
        {
            try
            {
                if (e == null)
                    return;


                EIOBoardData.ManagerThread.EnqueueEventGeneric<GlobalTAPICommon.NewCallEventArgsClass>(
                    EIOBoardData.ChatClass.NewTAPICall, e);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }
        #endregion
    }
}
