/*
 * Runtime glue for the static EIOBoardData class: it reacts to TAPI, login and operating-system
 * events, starts and stops the application's services, and builds a diagnostic text report. TAPI
 * callbacks and the session-switch and power-mode system events are not handled where they arrive.
 * They are queued onto ManagerThread, and the "Safe" handlers run from there. StartRunning
 * subscribes the handlers and starts ManagerThread last. ApplicationClosing undoes this in a fixed
 * order: log out, stop services, dispose the queue, chat and SQLite objects, then unsubscribe.
 * Lock and unlock status changes share the isLockStatusDone, isIdleStatusDone,
 * isSuspendedStatusDone and isReturnFromIdleStatusDone flags with other parts of the class.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using DABoard=CydeDor.DABoard;
using CydeDor.Forms;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Threading;
using GlobalLibrary;
using Global=GlobalLibrary.Global;
using SQLiteLibrary;
using GlobalTAPICommon;


namespace CydeDor
{
    public static partial class EIOBoardData
    {
        /// <summary>
        /// Handles a TAPI call state change by passing the event args to ManagerThread's queue, so
        /// ChatClass.NewTAPICallStateChanged runs on the manager thread and not on the thread that
        /// raised the TAPI event.
        /// </summary>
        static void tapiObj_CallStateChanged(object sender, CallStateChangedEventArgsClass e)
        {
            try
            {
                // Any exception while queuing is only traced, so a queuing failure never
                // propagates back into the TAPI object's event dispatch.
                ManagerThread.EnqueueEventGeneric(ChatClass.NewTAPICallStateChanged, e);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Traces every address status change, then queues it for ChatClass.NewTAPIMessagedReceived
        /// on ManagerThread, using the non-generic EnqueueEvent unlike the call-state handler.
        /// </summary>
        static void tapiObj_AddressStatusChanged(object sender, GlobalTAPICommon.AddressStatusChangedEventArgs e)
        {
            try
            {
                Trace.WriteLine(string.Format("[TAPI Event]: Extension: {0}, ChangeType: {1}, IsActive: {2}, IsCaller: {3}, RemotePartyName: {4}", e.Extension, e.ChangeType.ToString(), e.IsActive.ToString(), e.IsCaller.ToString(), e.RemotePartyName));
                ManagerThread.EnqueueEvent(ChatClass.NewTAPIMessagedReceived, e);

            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Runs after a successful login: it writes the time-zone offsets, licensed add-ons and
        /// version numbers to the trace, then refreshes status and toolbar state.
        /// </summary>
        static void DABoard_AfterLogin(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLine(string.Format("[TimeOffset(Minutes)]: ServerTimeZoneOffset= {0}, ClientTimeZoneOffset= {1}", DABoard.ServerTimeZoneOffset.TotalMinutes.ToString(), DABoard.ClientTimeZoneOffset.TotalMinutes.ToString()));
                // An Addons value equal to Int32.MaxValue is printed as the AllAddOns name; any
                // other value is printed as the enum's own text.
                Trace.WriteLine(string.Format("[LicensedAddons]: {0}", ((int)DABoard.AppSec.Addons == System.Int32.MaxValue ? EBLP.EBApplicationAddons.AllAddOns.ToString() : DABoard.AppSec.Addons.ToString())));
                HelperLibrary.PVersion ThisVersion = new HelperLibrary.PVersion(DASettings.Version);
                Trace.WriteLine(string.Format("[Version]: Installed version {0}, Database Version: {1}, Required Version: {2}, Recommended Version: {3}", DASettings.Version, DABoard.DBVersion, DABoard.RequiredVersion, DABoard.RecommendedVersion));                

                // Status is recomputed before the toolbar reload, and both run only if none of the
                // trace lines above threw, because they share the same try block.
                OnStatusChanged();
                ToolStripItemClass.RefreshList(false);//Reload the Toolbar items.
            }
            catch (Exception ex)
            {
                Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
            }
        }
        static void DABoard_BeforeLogout(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stops the TAPI object, but only in a 32-bit process. In other processes it returns at
        /// once and does not raise OnChatOrTapiSettingChanged either.
        /// </summary>
        internal static void ShutDownTAPIObj()
        {
            if (!Is32Bit)
                return;

            if (tapiObj != null)
            {
                // The four handlers are detached before Shutdown, so no TAPI events reach this
                // class while the object is stopping or after it is released.
                tapiObj.AddressStatusChanged -= tapiObj_AddressStatusChanged;
                tapiObj.CallStateChanged -= tapiObj_CallStateChanged;
                tapiObj.NewCall -= tapiObj_NewCall;
                tapiObj.TAPIError -= tapiObj_TAPIError;

                

                // A failing Shutdown is traced and, when TAPI logging is on, written to the local
                // SQLite log. The method still goes on to drop the reference and report TAPI as
                // stopped.
                try
                {
                    tapiObj.Shutdown();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
                    // Reading DASQLite here can create the local database on first use, because
                    // its getter opens the file lazily.
                    if (DASettings.TAPILogEnabled && DASQLite != null)
                        DASQLite.InsertLogLine("TAPI Stopped", IsTAPIInServerMode ? SQLiteLibrary.LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.GeneralTapiLog, string.Format("TAPI stopping exception-> {0}", ex.Message));
                }

                // The reference is cleared even after a failed Shutdown, so a later StartTAPIObj
                // always works with a new object.
                tapiObj = null;

                Trace.WriteLine("[TAPI]: TAPI is stopped");
                if (DASettings.TAPILogEnabled && DASQLite != null)
                    DASQLite.InsertLogLine("TAPI stopped.", IsTAPIInServerMode ? LogTAPIModes.Server : LogTAPIModes.Client, LogTAPITypes.ControllerTapiLog, "TAPI stopped.");
            }


            // Subscribers are told of the change whether or not a TAPI object existed, as long as
            // the process is 32-bit.
            OnChatOrTapiSettingChanged();

        }

        /// <summary>
        /// Builds a multi-section plain-text diagnostic report: settings, login info, GDI usage,
        /// and network traffic counters. Any exception in the outer block is appended to the report
        /// and traced, so the caller always gets text back.
        /// </summary>
        public static string GetMainInfo()
        {
            StringBuilder result = new StringBuilder();
            try
            {
                result.AppendLine("Main Information");
                result.AppendLine("________________");
                result.AppendLine();
                result.AppendLine(string.Format("{2}{0} Version: {1}", Actions.ApplicationName, DASettings.Version, Environment.NewLine));
                result.AppendLine();
                result.Append("Settings >>> ");
                if (DASettings != null)
                {
                    result.AppendLine();
                    // Settings properties are read by reflection and sorted with
                    // PropertyInfoComparer, so the settings list appears in a stable order however
                    // many properties the settings type has.
                    PropertyInfo[] piArray = DASettings.GetType().GetProperties();
                    Array.Sort(piArray, new HelperLibrary.PropertyInfoComparer());

                    foreach (var item in piArray)
                    {
                        // Properties whose name contains "password" or "developerkey", in any
                        // letter case, are left out. For example, both SmtpPassword and
                        // DeveloperKey are skipped.
                        if (!(item.Name.ToLower().Contains("password") || item.Name.ToLower().Contains("developerkey")))
                            result.AppendLine(string.Format(" {0}: {1}", item.Name, item.GetValue(DASettings, null)));
                    }
                }
                else
                    result.AppendLine("Null");

                result.AppendLine();
                result.Append("LoginInfo >>> ");

                if (DABoard != null)
                {
                    result.AppendLine();
                    result.AppendLine(string.Format(" UserLogedIn: {0}", IsLoggedIn()));                    

                    // The help-desk style body below is built only for a logged-in user; otherwise
                    // the section shows just the UserLogedIn flag.
                    if (IsLoggedIn())
                    {
                         string env;
                        string body;
                        string fromName;
                        string fromEmail;
                        string emailSupportNotificationMessageSubject;

                        if (DABoard.CurrentUser.Intranet)
                        {
                            env = "Intranet: ";
                        }
                        else
                        {
                            env = "Internet: ";
                        }


                        env = env + DASettings.Version;
                        fromName = DABoard.CurrentUser.FirstName + " " + DABoard.CurrentUser.LastName;

                        // An empty user email falls back to a fixed support address, so the E-Mail
                        // Address line is never blank.
                        if (string.IsNullOrEmpty(DABoard.CurrentUser.EmailAddress))
                        {
                            fromEmail = "support@helpdesk.example";
                        }
                        else
                        {
                            fromEmail = DABoard.CurrentUser.EmailAddress;
                        }

                        if (!string.IsNullOrEmpty(CydeDor.DataAccess.DACompanySettings.Settings.SupportToEmail))
                        {
                            string toEmail = CydeDor.DataAccess.DACompanySettings.Settings.SupportToEmail;
                        }


                        emailSupportNotificationMessageSubject = "EIOBoardOutlookAddin Help Desk Notification";
                        string body1 = Environment.NewLine + Environment.NewLine;
                        body = " Name - " + fromName;
                        // A null OrgName or an empty Phone is written as an empty string, so the
                        // line label still appears with no value.
                        body += Environment.NewLine + " Company - " + ((DABoard.CurrentUser.OrgName == null) ? string.Empty : DABoard.CurrentUser.OrgName);
                        body += Environment.NewLine + " Version - " + env;
                        body += Environment.NewLine + " Interface - Outlook ";
                        body += Environment.NewLine + " E-Mail Address - " + fromEmail;
                        body += Environment.NewLine + " Phone Number - " + ((string.IsNullOrEmpty(DABoard.CurrentUser.Phone)) ? string.Empty : DABoard.CurrentUser.Phone);
                        body += Environment.NewLine;
                        body += Environment.NewLine + " Has submitted a help desk request with the following information:";
                        body += Environment.NewLine + Environment.NewLine;

                        result.AppendLine();
                        result.AppendLine(string.Format(" FromName: {0}", fromName));
                        result.AppendLine(string.Format(" UserSys: {0}", DABoard.CurrentUser.UserSys));
                        result.AppendLine(string.Format(" Body: {0}{1}", body1, body));
                    }
                }
                else
                    result.AppendLine("Null");

                result.AppendLine();
                result.AppendLine("GDI Info >>> ");
                try
                {
                    // Counts GDI objects for every process in the session. Processes that exit or
                    // deny access while being read throw; the inner catches skip those processes
                    // and leave them out of the total.
                    Process[] pList = Process.GetProcesses();
                    UInt32 number = 0;
                    UInt32 total = 0;
                    foreach (Process p in pList)
                    {
                        try
                        {
                            // number is assigned on every pass before use. When the call throws,
                            // the total keeps the earlier processes' counts and the loop moves on.
                            number = HelperLibrary.User32.GetGuiResources(p, HelperLibrary.User32.GUIResourcesMode.Count);
                            total += number;
                            // Only processes holding more than 1000 GDI objects are listed by
                            // name. The total line still includes every process that could be
                            // read.
                            if (number > 1000)
                                result.AppendLine(string.Format(" Process: {0}, GDI count: {1}", p.ProcessName, number));
                        }
                        catch (System.ComponentModel.Win32Exception exp)
                        {
                            //error code=6 -> The handle is invalid (happens for closing processes)
                            int error = exp.NativeErrorCode;
                        }
                        catch (Exception)
                        {
                        }

                    }
                    // total is UInt32, so the sum of all readable process counts is kept in an
                    // unsigned 32-bit value.
                    result.AppendLine(" Total GDI count (Windows Session): " + total.ToString());
                }
                catch (System.Exception exp)
                {
                    Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(exp));
                }

                result.AppendLine();

                result.AppendLine();
                result.AppendLine("Traffic Info >>> ");
                // Byte counters are divided by 1024.0 and formatted with "N", which gives two
                // decimals and group separators in the current culture. For example, 1536 bytes
                // prints as 1.50 KB.
                result.AppendLine(string.Format(" SQL Bytes Sent: {0} KB", (SQLBytesSent / 1024.0).ToString("N")));
                result.AppendLine(string.Format(" SQL Bytes Received: {0} KB", (SQLBytesReceived / 1024.0).ToString("N")));
                result.AppendLine(string.Format(" Picture Bytes Sent: {0} KB", (PicBytesSent / 1024.0).ToString("N")));
                result.AppendLine(string.Format(" Picture Bytes Received: {0} KB", (PicBytesReceived / 1024.0).ToString("N")));
                result.AppendLine(string.Format(" Chat Bytes Sent: {0} KB", (ChatBytesSent / 1024.0).ToString("N")));
                result.AppendLine(string.Format(" Chat Bytes Received: {0} KB", (ChatBytesReceived / 1024.0).ToString("N")));
                // The totals add the SQL, picture and chat counters before dividing. For example,
                // 1024 + 2048 + 1024 bytes prints as 4.00 KB.
                result.AppendLine(string.Format(" Total Bytes Sent: {0} KB", ((SQLBytesSent + PicBytesSent + ChatBytesSent) / 1024.0).ToString("N")));
                result.AppendLine(string.Format(" Total Bytes Received: {0} KB", ((SQLBytesReceived + PicBytesReceived + ChatBytesReceived) / 1024.0).ToString("N")));

                result.AppendLine();
            }
            catch (Exception ex)
            {
                result.AppendLine();
                result.AppendLine(string.Format("Exception: {0}", HelperLibrary.AdvMessageBox.PrintExceptionRec(ex)));
                Trace.WriteLine("[Handled Exception]: " + HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
            }



            // Trim removes the trailing blank lines left by the final AppendLine calls.
            return result.ToString().Trim();
        }

        /// <summary>
        /// Converts a DateTime to a day count with fractions, measured from a base three days
        /// before 1 January of year 1899. For example, 1900-01-01 00:00 becomes 0001-01-01 after
        /// AddYears(-1899), then 0001-01-04 after AddDays(3), giving 3.0.
        /// </summary>
        public static double ToSystemTimeValue(DateTime dt)
        {
            DateTime dtTemp = dt;

            // GWMSystemTime = 1/1/1899 at 12am
            // DateTime = 1/1/1 at 12am = 0 ticks
            if (dtTemp.Year >= 1899)
            {
                // Dates before 1899 and any 29 February date keep their full tick count, so their
                // result is days since 1 January of year 1.
                if (dtTemp.Day != 29 || dtTemp.Month != 2)
                {
                    dtTemp = dtTemp.AddYears(-1899);
                    dtTemp = dtTemp.AddDays(+3);
                }
            }
            // 24 × 60 × 60 × 10,000,000 equals 864,000,000,000, the number of 100-nanosecond ticks
            // in one day, so the result is whole days plus a fractional part. For example, noon
            // adds 0.5.
            return (double)dtTemp.Ticks / (24.0 * 60.0 * 60.0 * 10000000.0);
        }

        public static IEIOBoardActions Actions
        {
            get { return actions; }
            set { actions = value; }
        }

        /// <summary>
        /// Read-only forwarder: every read returns SettingsManager.Settings at that moment, with no
        /// local caching.
        /// </summary>
        public static CydeDor.IDASettings DASettings
        {
            get
            {
                return CydeDor.SettingsManager.Settings;
            }
        }

        public static CydeDor.DABoard DABoard
        {
            get { return daBoard; }
            set { daBoard = value; }
        }

        public static HelperLibrary.ReportError ReportError
        {
            get { return reportError; }
            set { reportError = value; }
        }


        /// <summary>
        /// Lazily creates the ChatClass on first read, so reading this property never returns null
        /// and always has the side effect of creating the instance if none exists.
        /// </summary>
        public static ChatClass ChatClass
        {
            get
            {
                if (chatClass == null)
                    chatClass = new ChatClass();
                return chatClass;
            }
        }

        /// <summary>
        /// Opens the local SQLite database, EBLocalDB.db3 under AppDataPath, on first read and
        /// keeps the instance in daSqlite.
        /// </summary>
        public static DASQLite DASQLite
        {
            get
            {
                if (daSqlite == null)
                {
                    try
                    {
                        // If construction throws, a warning box is shown and null is returned. The
                        // field stays null, so the next read tries to open the database again.
                        DASQLite = new DASQLite(GlobalLibrary.Global.AppDataPath + "\\EBLocalDB.db3");
                    }
                    catch (Exception exp)
                    {
                        AdvMessageBoxExt.Show(exp, "Workplace Warning", HelperLibrary.AdvMessageBoxIcon.Warning);
                    }
                }

                return daSqlite;
            }
            set{
                daSqlite = value;
            }
        }

        /// <summary>
        /// Overload chain: the parameterless form uses ShowMessage = true, and the one-argument
        /// form adds checkProcessPrivilage = true.
        /// </summary>
        public static bool CheckSyncInterface()
        {
            return CheckSyncInterface(true);
        }

        public static bool CheckSyncInterface(bool ShowMessage)
        {
            return CheckSyncInterface(ShowMessage, true);
        }

        /// <summary>
        /// Returns whether the configured synchronization interface can be used. It checks
        /// installation first, then, only in the GroupWise application, whether the running mail
        /// process and this process have the same elevation.
        /// </summary>
        public static bool CheckSyncInterface(bool ShowMessage, bool checkProcessPrivilage)
        {
            // Any SynchronizationInterface value other than Outlook or GroupWise returns false at
            // once, without a message.
            switch (DASettings.SynchronizationInterface)
            {
                case SynchronizationInterface.Outlook:
                    if (!Sync.SyncOutlook.IsOLInstalled)
                    {
                        if (ShowMessage)
                            AdvMessageBoxExt.Show("There was an error attempting to read the current version of Outlook installed.  Please verify that the registry key “HKEY_CLASSES_ROOT\\Outlook.Application\\CurVer” has a “(Default)” REG_SZ entry with a value such as “Outlook.Application.11”.  If this does not exist and Outlook is installed, you may need to repair the installation to fix the problem.", "Workplace Error", HelperLibrary.AdvMessageBoxIcon.Error, true);
                        return false;
                    }
                    break;
                case SynchronizationInterface.GroupWise:
                    // The GroupWise interface is accepted only when the host application type is
                    // GroupWise. In any other host it fails before the installation check runs.
                    if (Actions.ApplicationType != CydeDor.EIOBoardApplicationType.GroupWise)
                    {
                        if (ShowMessage)
                            AdvMessageBoxExt.Show("GroupWise is not allowed inside Outlook.", "Workplace Error", HelperLibrary.AdvMessageBoxIcon.Error, true);
                        else
                            Trace.WriteLine("[Warning]: GroupWise is not allowed inside Outlook.");
                        return false;
                    }

                    if (!Sync.SyncGroupWise.IsGWInstalled)
                    {
                        if (ShowMessage)
                            AdvMessageBoxExt.Show("GroupWise is not installed.", "Workplace Error", HelperLibrary.AdvMessageBoxIcon.Error, true);
                        else
                            Trace.WriteLine("[Warning]: GroupWise is not installed.");
                        return false;
                    }
                    break;
                default:
                    return false;
            }

            // In any non-GroupWise application, passing the installation checks is enough, and the
            // process-privilege check is skipped.
            if (Actions != null && Actions.ApplicationType != CydeDor.EIOBoardApplicationType.GroupWise)
                return true;

            if (checkProcessPrivilage)
            {
                try
                {
                    // Picks the running process that matches the current sync type. A null
                    // process, meaning none was found, or one whose handle equals this process's
                    // handle needs no elevation comparison and passes.
                    System.Diagnostics.Process sy = Sync.SyncController.ISync.SyncType == SynchronizationInterface.Outlook ? OutlookRunningProcess : GroupWiseRunningProcess;

                    if ((sy == null) || (sy.Handle == Process.GetCurrentProcess().Handle))
                        return true;

                    // The elevation comparison runs only on OS version 6.0 or later. A different
                    // elevation type between the two processes fails the check, with a message box
                    // or only a trace depending on ShowMessage.
                    if (Environment.OSVersion.Version >= new Version(6, 0) && (sy != null) && (HelperLibrary.ProcessPrivilege.GetProcessElevationType(sy.Handle) != HelperLibrary.ProcessPrivilege.GetProcessElevationType(Process.GetCurrentProcess().Handle)))
                    {
                        if (ShowMessage)
                            AdvMessageBoxExt.Show(string.Format("Either Workplace is running as the Administrator while {0} is running as the Current User, or Workplace is running as the Current User and {0} is running as the Administrator. Both programs need to be running as the Current User, or both programs need to be running as the Administrator.", Sync.SyncController.ISync.Name), true);
                        else
                            Trace.WriteLine(string.Format("[Warning]: Either Workplace is running as the Administrator while {0} is running as the Current User, or Workplace is running as the Current User and {0} is running as the Administrator. Both programs need to be running as the Current User, or both programs need to be running as the Administrator.", Sync.SyncController.ISync.Name));
                        return false;
                    }
                }
                catch
                {
                    // Any failure while reading the other process, such as access being denied,
                    // makes the check fail rather than pass.
                    Trace.WriteLine("CheckSyncInterface Error Cannot Access Process");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shuts the application down in order: mark closing, close chat windows, log out, stop
        /// BDBoard, close forms, stop and dispose services, hide the tray icon, and detach system
        /// event handlers.
        /// </summary>
        public static void ApplicationClosing()
        {
            try
            {
                // IsClosing is set first, so code that checks it during the logout and form
                // closing below can see that shutdown has started.
                IsClosing = true;
                Trace.WriteLine("[Events]: Application Closing");

                // Reading the ChatClass property creates an instance if none exists, so the later
                // chatClass field checks also see a non-null object.
                if (ChatClass != null)
                    ChatClass.CloseChatForms();


                // Logging out happens before BDBoard.Stop and the form and service teardown below,
                // while those services are still running.
                if (DABoard != null && IsLoggedIn())
                    LogOut(LoggedOutMode.User);

                CydeDor.BDBoard.Stop(true);

                CloseOpenedForms();

                if(chatClass != null)
                    chatClass.Stop();

                // ManagerThread is disposed before chatClass and the SQLite store, which are
                // disposed after it.
                if (ManagerThread != null)
                    ManagerThread.Dispose();
                if (chatClass != null)
                    chatClass.Dispose();
                if (daSqlite != null)
                    daSqlite.Dispose();
                NotifyIconForm.HideForm();

                // SystemEvents events are static, so handlers left attached would keep being
                // called; detaching them here mirrors the subscriptions in StartRunning.
                SystemEvents.SessionEnding -= SystemEvents_SessionEnding;
                SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;
                SystemEvents.TimeChanged -= SystemEvents_TimeChanged;

                // SessionSwitch is detached under the same OS-version test used when it was
                // attached in StartRunning, newer than OSWin2000.
                if (new HelperLibrary.PVersion(Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor) > new HelperLibrary.PVersion(GlobalLibrary.Global.OSWin2000))
                    SystemEvents.SessionSwitch -= SystemEvents_SessionSwitch;
                

                // The TAPI object is disposed without the handler removal that ShutDownTAPIObj
                // performs.
                if (tapiObj != null)
                    tapiObj.Dispose();


                Trace.WriteLine("************** Closing **************" + Environment.NewLine);
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                Trace.WriteLine("[Handled Exception]: " + HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(new Exception("Error when closing Workplace.", ex), "Workplace Error");
            }

        }

        /// <summary>
        /// Both IsLoggingOut and IsLoggedIn require a non-null CurrentUser besides the matching
        /// SessionStatus, so a status without a user reads as false.
        /// </summary>
        public static bool IsLoggingOut()
        {
            return ((SessionStatus == ApplicationSessionStatus.Disconnecting) && EIOBoardData.DABoard.CurrentUser != null);
        }
        public static bool IsLoggedIn()
        {
            return ((SessionStatus == ApplicationSessionStatus.LoggedIn) && EIOBoardData.DABoard.CurrentUser != null);
        }
        public static bool IsLoggingIn()
        {
            return (SessionStatus == ApplicationSessionStatus.Connecting);
        }
        /// <summary>
        /// The None status also counts as logged out, so the state before any login attempt is
        /// treated like an explicit logout.
        /// </summary>
        public static bool IsLoggedOut()
        {
            return (SessionStatus == ApplicationSessionStatus.LoggedOut) || (SessionStatus == ApplicationSessionStatus.None);
        }

        /// <summary>
        /// Attaches the extension-change, system, and loading-progress handlers, shows the
        /// first-run dialog if needed, and starts ManagerThread last.
        /// </summary>
        public static void StartRunning()
        {
            Trace.WriteLine("[Events]: Application Starting");
            IsClosing = false;

            CydeDor.Items.LoginCheckItem.ExtChanged += LoginCheckItem_ExtChanged;


            SystemEvents.SessionEnding += SystemEvents_SessionEnding;
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            SystemEvents.TimeChanged += SystemEvents_TimeChanged;

            CydeDor.BDBoard.LoadingProgress += BDBoard_LoadingProgress;

            if (new HelperLibrary.PVersion(Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor) > new HelperLibrary.PVersion(GlobalLibrary.Global.OSWin2000))
                SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;
            

            // FirstRun is cleared before the modal dialog opens, and ShowDialog blocks, so
            // ManagerThread starts only after the user closes the getting-started form.
            if (DASettings.FirstRun)
            {
                DASettings.FirstRun = false;
                gettingStartedForm = new GettingStartedForm();
                gettingStartedForm.ShowDialog();
            }


            ManagerThread.Start();
        }

        /// <summary>
        /// Updates the status text and progress bar only while a login is in progress; progress
        /// events at any other time are ignored.
        /// </summary>
        static void BDBoard_LoadingProgress(object sender, HelperLibrary.EventArgs<string, int> e)
        {
            if (IsLoggingIn())
            {
                // Tags 0 through 11 show a plain "Connecting..." with progress 0. Larger tags show
                // a percentage. For example, Tag 40 gives "Logging on 40%" with progress 40 and
                // the event's Data text.
                if (e.Tag >= 0 && e.Tag <= 11)
                {
                    ManagerThread.StatusInfo.Change(null, "Connecting...", "Please wait while connecting", null, null);
                    ManagerThread.StatusInfo.ChangeLoadingProgress(0, "Connecting...");
                }
                else
                {
                    // A negative tag also falls into this branch and shows "Logging on" with no
                    // percentage, while the negative value is still passed to
                    // ChangeLoadingProgress.
                    ManagerThread.StatusInfo.Change(null, "Logging on" + ((e.Tag > 0)? string.Format(" {0}%", e.Tag) : string.Empty), "Please wait while connecting", null, null);
                    ManagerThread.StatusInfo.ChangeLoadingProgress(e.Tag, e.Data);
                }
            }
        }
        /// <summary>
        /// Constructs and immediately disposes the administration, schedule and chat forms. No
        /// instance is kept, and adminForm and scheduleForm are set back to null.
        /// </summary>
        static void LoadAssemblies(object sender)
        {
            try
            {
                // Each form is built only when its field is null, so an open administration or
                // schedule form is left untouched. ChatForm is built only together with
                // ScheduleForm.
                if (adminForm == null)
                {
                    adminForm = new AdministrationForm();
                    adminForm.Dispose();
                    adminForm = null;
                }
                if (scheduleForm == null)
                {
                    scheduleForm = new ScheduleForm();
                    scheduleForm.Dispose();
                    scheduleForm = null;

                    ChatForm c = new ChatForm();
                    c.Dispose();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// When the login extension changes to a non-empty value while logged in, a 32-bit process
        /// restarts TAPI by shutting down the old object and starting a new one.
        /// </summary>
        static void LoginCheckItem_ExtChanged(object sender, HelperLibrary.EventArgs<string> e)
        {
            try
            {
                // An empty or null extension leaves TAPI as it is.
                if (string.IsNullOrEmpty(e.Tag))
                    return;

                if (IsLoggedIn())
                {
                    if (Is32Bit)
                    {
                        ShutDownTAPIObj();
                        StartTAPIObj();
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }


        #region System Events
        /// <summary>
        /// Session switch events are queued onto ManagerThread, so the status logic in
        /// SystemEvents_SessionSwitchSafe runs there and not on the thread that raises system
        /// events.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = false)]
        static void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            ManagerThread.EnqueueEvent(SystemEvents_SessionSwitchSafe, e);
        }


        /// <summary>
        /// Applies the default lock and unlock statuses. Lock, logoff and remote disconnect may set
        /// the lock status. Unlock restores a status only if this handler earlier set the lock
        /// status.
        /// </summary>
        static void SystemEvents_SessionSwitchSafe(object sender, EventArgs ea)
        {
            #region set status
            try
            {
                SessionSwitchEventArgs e = (SessionSwitchEventArgs)ea;
                Trace.WriteLine("[System Events]: SessionSwitch = " + e.Reason.ToString());

                bool connected = EIOBoardData.IsLoggedIn();
                Trace.WriteLine("[System Events]: logged In? = " + connected.ToString());
                // Nothing happens unless the user is logged in and a server session exists.
                if (connected && DABoard.Session != null)
                {
                    if (e.Reason == SessionSwitchReason.SessionLock ||
                        e.Reason == SessionSwitchReason.SessionLogoff ||
                        e.Reason == SessionSwitchReason.RemoteDisconnect)
                    {


                        // The guards below are checked in order. Each one that cancels also clears
                        // isLockStatusDone, so a later unlock will not try to restore a status.
                        if (DASettings.IsDefLockStatus)
                        {
                            if (DABoard.StatusTypeSys == CydeDor.StatusType.Out)
                            {
                                Trace.WriteLine(string.Format("[DefaultStatus]: Going to Lock status is canceled, because your status is of type Out"));
                                isLockStatusDone = false;
                                return;
                            }
                            if (isSuspendedStatusDone)
                            {
                                Trace.WriteLine(string.Format("[DefaultStatus]: Going to Lock status is canceled, because Suspend Status was done"));
                                isLockStatusDone = false;
                                return;
                            }
                            if (isIdleStatusDone)
                            {
                                Trace.WriteLine(string.Format("[DefaultStatus]: Going to Lock status is canceled, because Idle Status was done"));
                                isLockStatusDone = false;
                                return;
                            }
                            if (isReturnFromIdleStatusDone)
                            {
                                Trace.WriteLine(string.Format("[DefaultStatus]: Going to Lock status is canceled, because RETURN from Idle Status was done"));
                                isLockStatusDone = false;
                                return;
                            }
                            if (DABoard.IsChangingStatusAllowed == false)
                            {
                                Trace.WriteLine(string.Format("[DefaultStatus]: Going to Lock status is canceled, because only allow status updates from Kiosk"));
                                isLockStatusDone = false;
                                return;
                            }
                            // A visible status form is closed before the automatic status change,
                            // so it cannot also submit a status afterwards.
                            if (statusForm != null && !statusForm.IsDisposed && statusForm.Visible)
                            {
                                statusForm.Close();
                            }
                            // A non-positive DefLockStatus is replaced with the board's
                            // unavailable status and written back to the settings, so later locks
                            // use that value directly.
                            if (DASettings.DefLockStatus <= 0) DASettings.DefLockStatus = DABoard.UnavailableStatusSys;
                            Trace.WriteLine("[DefaultStatus]: Going to Lock Status.");
                            // isLockStatusDone is set only when SetStatusOrShowForm returns 1, and
                            // the unlock branch depends on this flag.
                            if ((int)SetStatusOrShowForm(null, false, true, DASettings.DefLockStatus, null, null, default(DateTime?), false, false, null, null, null, null, true) == 1) isLockStatusDone = true;
                        }

                    }
                    else if (e.Reason == SessionSwitchReason.SessionUnlock)
                    {
                        // Unlocking does nothing unless a lock status was applied by this handler,
                        // so a status the user set by hand is not replaced.
                        if (isLockStatusDone)
                        {
                            if (DASettings.IsDefUnlockStatus)
                            {
                                isLockStatusDone = false;
                                int statusTypeSys;
                                // DefUnlockStatus chooses the target: a positive value is an
                                // explicit status, -1 is the previous status, and -2 is the
                                // current status. For example, -1 with PrevStatusSys = 5 restores
                                // status 5. Any other value, or a missing previous or current
                                // status, returns with the flag already cleared.
                                if (DASettings.DefUnlockStatus > 0)
                                    statusTypeSys = DASettings.DefUnlockStatus;
                                else if (DASettings.DefUnlockStatus == -1 && DABoard.PrevStatusSys != null)
                                    statusTypeSys = (int)DABoard.PrevStatusSys;
                                else if (DASettings.DefUnlockStatus == -2 && DABoard.StatusSys != null)
                                    statusTypeSys = (int)DABoard.StatusSys;
                                else
                                    return;


                                // When ShowUpdateStatusOnUnlock is on, the status form opens with
                                // the Unlock selection instead of setting statusTypeSys directly.
                                if (DASettings.ShowUpdateStatusOnUnlock)
                                {
                                    Trace.WriteLine("[DefaultStatus]: Changing status to Unlock Status and show Update Status.");
                                    ManagerThread_OpenStatusForm(null, new HelperLibrary.EventArgs<SelectedStatusType>(SelectedStatusType.Unlock));
                                }
                                else
                                {
                                    Trace.WriteLine("[DefaultStatus]: Changing status to Unlock Status.");
                                    SetStatusOrShowForm(null, DASettings.ShowUpdateStatusOnUnlock, true, statusTypeSys, null, null, (DateTime?)null, false, false, null, null, null, null, true);

                                }
                            }


                        }
                    }
                }

            }
            catch (Exception exp)
            {
                AdvMessageBoxExt.Show(exp);
            }
            #endregion
        }

        /// <summary>
        /// Writes the new local time to the trace in DateTimeEBFormat and flushes at once, so the
        /// entry is on disk even if the process stops right after the time change.
        /// </summary>
        static void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLine("[System Events]: Time Changed= " + DateTime.Now.ToString(GlobalLibrary.Global.DateTimeEBFormat));
                Trace.Flush();
            }
            catch (Exception exp)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exp));
            }
        }
        /// <summary>
        /// Power mode changes are queued to ManagerThread like session switches. The handling
        /// itself is in SystemEvents_PowerModeChangedSafe.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = false)]
        static void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            ManagerThread.EnqueueEvent(SystemEvents_PowerModeChangedSafe, e);
        }
        
        #endregion
    }
}
