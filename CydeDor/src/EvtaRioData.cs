/*
 * Static hub for the desktop client's shared UI state: it holds one reference per tool window,
 * resolves the current credentials, builds sign-in links for the web application, checks the
 * installed version against the server, and either sets a status directly or opens the status
 * dialog. The EvtaRioData alias names EIOBoardData itself, so EvtaRioData.x and a bare x are the
 * same static member. Most Open* methods follow one pattern. PreOpeningForm discards a hidden
 * leftover window. A new window is created and shown when the field is null or disposed; otherwise
 * the existing window is activated. PostOpeningForm then restores a minimized window. In most of
 * them an InvalidOperationException is only traced, and other exceptions are shown to the user.
 */
using EvtaRioData = CydeDor.EIOBoardData;
using CydeDor.BasicData;
using EvtaRioApplicationType = CydeDor.EIOBoardApplicationType;
using CydeDor.DataAccess;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using EBLP;
using CydeDor.Forms;
using CydeDor.Forms.Administration;
using CydeDor.Forms.Calendar_Resources;
using CydeDor.Forms.Call;
using CydeDor.Forms.Chat;
using CydeDor.Forms.Log;
using CydeDor.UserControls;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using GlobalDALRETRO;
using GlobalLibrary;
using GlobalTAPI;
using GlobalTAPICommon;
using HelperLibrary;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using SQLiteLibrary;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml;
using Application = System.Windows.Forms.Application;
using ArrayList = System.Collections.ArrayList;
using Dir = System.IO.Directory;
using File = System.IO.File;
using Path = System.IO.Path;

#pragma warning disable CA1416

namespace CydeDor
{
    public static partial class EIOBoardData
    {
        /// <summary>
        /// One field per window type, so each of these windows has at most one live instance that
        /// the Open* methods reuse. reviewTimeCardForm and createTimeCardForm share a class but are
        /// separate fields, so the review and create windows can be open at the same time.
        /// </summary>
        private static CreateReviewTimeCardForm reviewTimeCardForm;
        private static CreateReviewTimeCardForm createTimeCardForm;
        private static ReviewTimeRecordForm reviewTimeRecordForm;
        private static Form mainForm;
        private static CydeDor.Forms.Calendar_Resources.CalendarManagementForm calendarManagementForm;
        private static ScheduleForm scheduleForm;
        private static LogViewerFormEx logViewerForm;
        private static TrafficForm trafficForm;
        private static CydeDor.Forms.Call.CallHistoryForm callHistoryForm;
        private static CydeDor.Forms.Log.FormTAPILogViewer FormTAPILogView;
        /// <summary>
        /// Unlike the other window fields, the dialer reference is public, so other code can read
        /// or replace it directly.
        /// </summary>
        public static CydeDor.Forms.Call.Dialer DialerForm;
        private static CydeDor.Forms.Chat.ChatHistoryForm chatHistoryForm;

        /// <summary>
        /// Holds the type's default char until the SystemPasswordChar getter first runs and stores
        /// what a TextBox reports.
        /// </summary>
        private static char systemPasswordChar = new char();
        /// <summary>
        /// Reads the masking character Windows Forms uses when UseSystemPasswordChar is on, using a
        /// throwaway TextBox. The box is disposed, but the tbTemp field keeps its reference. That
        /// non-null reference is what tells later calls the value is already cached, so the lookup
        /// runs once.
        /// </summary>
        public static char SystemPasswordChar
        {
            get
            {
                if (tbTemp == null)
                {
                    tbTemp = new TextBox();
                    tbTemp.UseSystemPasswordChar = true;
                    systemPasswordChar = tbTemp.PasswordChar;
                    tbTemp.Dispose();
                }

                return systemPasswordChar;
            }
        }

        /// <summary>
        /// Serves only as the "already computed" marker for SystemPasswordChar. It points to a
        /// disposed control and must not be used as a TextBox.
        /// </summary>
        private static TextBox tbTemp;

        public static Form MainForm { get => mainForm; set => mainForm = value; }
        public static LoginForm LoginForm { get => loginForm; set => loginForm = value; }
        /// <summary>
        /// Assigning the same control again returns early, so repeated assignments of the current
        /// board are no-ops.
        /// </summary>
        public static BoardUC BoardUC
        {
            get => boardUC; set
            {
                if (boardUC == value)
                    return;

                boardUC = value;
            }
        }
        public static bool IsBoardVisible { get => Actions.IsBoardVisible; }
        /// <summary>
        /// The &amp;&amp; short-circuits, so BoardUC is dereferenced only while the board is
        /// reported visible; otherwise this is false even when BoardUC is null.
        /// </summary>
        public static bool IsSearchVisible { get => IsBoardVisible && BoardUC.IsSearchVisible; }


        /// <summary>
        /// OpenLoginForm reads this property to refuse a login while the update dialog is visible,
        /// and CheckForUpdate creates and clears the field behind it.
        /// </summary>
        public static EBUpdateForm EbUpdateForm
        {
            get
            {
                return ebUpdateForm;
            }

            set
            {
                ebUpdateForm = value;
            }
        }

        private static Process currentOutlookRunningProcess;
        private static Process currentGroupWiseRunningProcess;
        private static IPublicClientApplication azureAdClientApp;

        private static string threadUsername;
        private static string threadPassword;
        private static bool threadWindowsAuthentication;
        private static bool threadAADAuthentication;

        private static DataSet threadDataSet;

        private static bool firstLogin;
        private static bool currentEnableTAPI;
        private static string currentTSPProviderName;
        private static TAPI tapiObj;

        private static bool shouldChatReconnectOnPowerResume;
        private static IEIOBoardActions actions;
        private static HelperLibrary.TextLogWriterTraceListener traceListener;
        private static bool isMultiUserStateChangedAllowed;

        private static long sqlBytesSent;
        private static long sqlBytesReceived;
        private static long chatBytesSent;
        private static long chatBytesReceived;
        private static long picBytesSent;
        private static long picBytesReceived;

        /// <summary>
        /// Logs on first if needed, then compares the local version from settings with the server's
        /// recommended and required versions. Nothing happens when the recommended version is null,
        /// and in that case the required version is not checked either. Example: local 5.2 with
        /// required 5.3 opens the update dialog even if the recommended version is lower.
        /// </summary>
        public static void CheckForUpdate()
        {
            if (!IsLoggedIn())
                Logon();

            PVersion myVersion = new PVersion(EvtaRioData.DASettings.Version);
            PVersion recommendVersion = EvtaRioData.DABoard.RecommendedVersion;

            if (recommendVersion != null)
            {
                if (myVersion < recommendVersion || myVersion < EvtaRioData.DABoard.RequiredVersion)
                {
                    // A major version of 0 is treated as a corrupted install: the user is logged
                    // out and shown an error. Unless the WPF installer is the host, which exits
                    // instead, execution then continues into the update dialog below.
                    if (myVersion.Major == 0)
                    {
                        LogOut(LoggedOutMode.User);

                        AdvMessageBoxExt.Show("Your installation has been corrupted, please reinstall", "Workplace Error",
                            AdvMessageBoxIcon.Error, true);

                        if (EvtaRioData.Actions.ApplicationType != EvtaRioApplicationType.WPFInstaller)
                            LogOut(LoggedOutMode.User);
                        else
                            Application.Exit();
                    }

                    // The update dialog is reused while alive and recreated after disposal, which
                    // matches the Dispose and null at the end of this branch.
                    if (EvtaRioData.ebUpdateForm == null || EvtaRioData.ebUpdateForm.IsDisposed)
                        EvtaRioData.ebUpdateForm = new EBUpdateForm();

                    // If the dialog is already on screen, nothing more happens. Otherwise it opens
                    // modally, owned by the first open form when there is one, and blocks until
                    // the user closes it.
                    if (!EvtaRioData.ebUpdateForm.Visible)
                    {
                        if (Application.OpenForms.Count > 0)
                            EvtaRioData.ebUpdateForm.ShowDialog(Application.OpenForms[0]);
                        else
                            EvtaRioData.ebUpdateForm.ShowDialog();
                        EvtaRioData.ebUpdateForm.Dispose();
                        EvtaRioData.ebUpdateForm = null;
                        return;
                    }
                }
                else
                {
                    // In the format string, {0} is the line break and {1} through {4} are the
                    // local, required, recommended and database versions.
                    AdvMessageBoxExt.Show(string.Format("You are currently running the latest version {1}." +
                        "{0}Required Version: {2}" +
                        "{0}Recommended Version: {3}" +
                        "{0}Database Version: {4}"
                        , Environment.NewLine, myVersion, EvtaRioData.DABoard.RequiredVersion, EvtaRioData.DABoard.RecommendedVersion, EvtaRioData.DABoard.DBVersion)
                        , true);
                }
            }
        }

        /// <summary>
        /// BeginInvoke queues the grid refresh on the board's UI thread, so this can be called from
        /// background threads without blocking them. Errors from posting the call are traced rather
        /// than shown; an InvalidOperationException here typically means the control has no window
        /// handle yet.
        /// </summary>
        public static void RefreshBoard()
        {
            if (EvtaRioData.BoardUC != null && !EvtaRioData.BoardUC.IsDisposed)
            {
                try
                {
                    EvtaRioData.BoardUC.BeginInvoke(new MethodInvoker(() => EvtaRioData.BoardUC.RefreshGrid(true)));
                }
                catch (InvalidOperationException ex)
                {
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBoxExt.PrintExceptionRec(ex));
                }
            }
        }

        /// <summary>
        /// Clears the extension and name text boxes, runs the board's Leave handler, and selects
        /// the first entry of each combo box that has items. BoardUC is dereferenced without a null
        /// check, so callers must make sure the board exists.
        /// </summary>
        public static void ClearFiltersBoardUC()
        {
            EvtaRioData.BoardUC.tbExt.Text = String.Empty;
            EvtaRioData.BoardUC.tbName.Text = String.Empty;
            EvtaRioData.BoardUC.BoardUC_Leave(null, EventArgs.Empty);

            if (EvtaRioData.BoardUC.cbLocation.Items.Count > 0)
            {
                EvtaRioData.BoardUC.cbLocation.SelectedItem = EvtaRioData.BoardUC.cbLocation.Items[0];
            }

            if (EvtaRioData.BoardUC.cbStatus.Items.Count > 0)
            {
                EvtaRioData.BoardUC.cbStatus.SelectedItem = EvtaRioData.BoardUC.cbStatus.Items[0];
            }

            if (EvtaRioData.BoardUC.cbStatusType.Items.Count > 0)
            {
                EvtaRioData.BoardUC.cbStatusType.SelectedItem = EvtaRioData.BoardUC.cbStatusType.Items[0];
            }
        }

        /// <summary>
        /// The username comes from, in order of priority: the Windows account under Windows
        /// authentication, the logged-in user, or the name saved in settings.
        /// </summary>
        public static string GetUserName()
        {
            string userName = null;

            if (DASettings.WindowsAuthentication)
                userName = Environment.UserName;
            else if (IsLoggedIn())
                userName = DABoard.CurrentUser.UserName;
            else
                userName = DASettings.UserName;

            return userName;
        }

        /// <summary>
        /// Returns null under Windows authentication; otherwise it returns the logged-in user's
        /// password, falling back to the one saved in settings.
        /// </summary>
        public static string GetPassword()
        {
            string password = null;

            if (!DASettings.WindowsAuthentication)
            {
                if (IsLoggedIn())
                    password = DABoard.CurrentUser.Password;
                else
                    password = DASettings.Password;
            }

            return password;
        }

        public static string GetAPIPublicID()
        {
            return DABoard.GetAPIPublicID();
        }

        /// <summary>
        /// Builds a sign-in link to the web application's Login.aspx page that opens the location
        /// history of one contact. It uses the same credential rules as GetWebApplicationPage, so a
        /// change to credential handling must be made in both methods.
        /// </summary>
        public static string GetWebApplicationGPSHistoryPage(int contactSys)
        {
            string WebApplicationPage = null;
            string username = null;
            string password = null;

            if (DASettings.WindowsAuthentication)
            {
                username = Environment.UserName;
            }
            else if (DASettings.AzureADAuthentication)
            {
                // Blocks on the silent Azure AD sign-in task. The account's unique ID is sent as
                // the password, and the account name is replaced when the server maps that ID to a
                // stored username.
                AuthenticationResult result = LoginWithAAD(silent: true).Result;
                username = result.Account.Username;

                string uniqueId = result.UniqueId;
                password = uniqueId;

                string azureAdUserName = DABoard.GetAzureAdUsername(uniqueId);

                if (!String.IsNullOrWhiteSpace(azureAdUserName))
                    username = azureAdUserName;
            }
            else if (IsLoggedIn())
            {
                username = DABoard.CurrentUser.UserName;
                password = DABoard.CurrentUser.Password;
            }
            else
            {
                username = DASettings.UserName;
                password = DASettings.Password;
            }

            WebApplicationPage = DASettings.WebAddress;
            WebApplicationPage += "/Login.aspx";

            // Without a username the method returns the bare Login.aspx address with no query
            // string. Otherwise values are URL-encoded. For contactSys 42 under password login,
            // the link ends with "?UserName=...&Password=...&History=1&ContactSys=42".
            if (!String.IsNullOrEmpty(username))
            {
                if (DASettings.WindowsAuthentication)
                    WebApplicationPage += string.Format("?WindowsAuthentication={0}", URLEncode(username));
                else
                    WebApplicationPage += string.Format("?UserName={0}&Password={1}"
                        , URLEncode(username), URLEncode(password));

                if (DASettings.AzureADAuthentication)
                    WebApplicationPage += "&AzureAdAuth=1";

                WebApplicationPage += "&History=1&ContactSys=" +
                        contactSys.ToString();
            }

            return WebApplicationPage;
        }

        /// <summary>
        /// Builds the same Login.aspx sign-in link as the GPS history method. The difference is
        /// that openReports appends "&amp;Reports=1" instead of the history parameters.
        /// </summary>
        public static string GetWebApplicationPage(bool openReports)
        {
            string WebApplicationPage = null;
            string username = null;
            string password = null;

            if (DASettings.WindowsAuthentication)
            {
                username = Environment.UserName;
            }
            else if (DASettings.AzureADAuthentication)
            {
                AuthenticationResult result = LoginWithAAD(silent: true).Result;
                string uniqueId = result.UniqueId;
                password = uniqueId;
                username = result.Account.Username;

                string azureAdUserName = DABoard.GetAzureAdUsername(uniqueId);

                if (!String.IsNullOrWhiteSpace(azureAdUserName))
                    username = azureAdUserName;
            }
            else if (IsLoggedIn())
            {
                username = DABoard.CurrentUser.UserName;
                password = DABoard.CurrentUser.Password;
            }
            else
            {
                username = DASettings.UserName;
                password = DASettings.Password;
            }

            WebApplicationPage = DASettings.WebAddress;
            WebApplicationPage += "/Login.aspx";

            if (!String.IsNullOrEmpty(username))
            {
                if (DASettings.WindowsAuthentication)
                    WebApplicationPage += string.Format("?WindowsAuthentication={0}", URLEncode(username));
                else
                    WebApplicationPage += string.Format("?UserName={0}&Password={1}"
                        , URLEncode(username), URLEncode(password));

                if (DASettings.AzureADAuthentication)
                    WebApplicationPage += "&AzureAdAuth=1";

                if (openReports)
                    WebApplicationPage += "&Reports=1";
            }

            return WebApplicationPage;
        }

        /// <summary>
        /// Opens the web application link through the shell. A Win32Exception, which Process.Start
        /// raises when the shell cannot open the link, is only traced; any other error is shown in
        /// a message box.
        /// </summary>
        public static void LaunchWebApplication()
        {
            try
            {
                Process.Start(GetWebApplicationPage(openReports: false));
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Sets a user's status directly when nothing more is needed; otherwise it opens the status
        /// dialog to collect the missing input. The result is the dialog's result for a modal
        /// dialog, OK for a direct set, and None when the dialog is modeless or an existing dialog
        /// is only brought forward. An unknown statusSys throws before anything else happens. A
        /// null contactSys means the current user.
        /// </summary>
        public static DialogResult SetStatusOrShowForm(int? contactSys, bool enforceShowForm, bool useShowDialog, int statusSys, int? returnStatusSys = null, string comment = null, DateTime? returnDate = null, bool useExactReturnDate = false, bool isIdle = false,
            UserTypes? userType = null, int? organizationSys = null, bool? phoneStatus = null, int? callHistorySys = null, bool? autoDetectStatusFields = null)
        {
            var result = DialogResult.None;
            BDStatus status = DAStatus.CurrentObject.ItemBySys(statusSys);
            DateTime? currentTime = null;

            List<BDCustomColumns> statusColumns = DACustomColumns.GetStatusColumns(EvtaRioData.DASettings.SelectedFilter, UserTypeBitLegendModes.CurrentUser);

            if (status == null)
                throw new PException(string.Format("Invalid StatusSys '{0}'", statusSys));

            if (contactSys == null)
                contactSys = DABoard.CurrentUser.ContactSys;

            if (comment != null)
                comment = comment.Trim();

            // When the caller gives no return date and doesn't require an exact one, the status's
            // default return time is applied. The base is the current time for statuses flagged
            // DefaultReturnTime; otherwise GetDefaultReturnTime receives null.
            if (!useExactReturnDate && returnDate == null)
            {
                if (status.DefaultReturnTime)
                    currentTime = DateTime.Now;
                else if (status.RequireReturnTime)
                    currentTime = null;

                returnDate = status.GetDefaultReturnTime(currentTime);
            }

            // The In status never carries a return date, even when the caller or the default
            // supplied one.
            if (statusSys == DABoard.InStatusSys && returnDate != null)
                returnDate = null;

            //check if we have any required custom columns
            bool hasRequiredCustomColumns = false;
            // Any required custom column that isn't a system column forces the dialog, because
            // those values can only be entered there.
            if (statusColumns != null)
            {
                foreach (BDCustomColumns column in statusColumns)
                {
                    if (column.Required && !column.IsSystem)
                    {
                        hasRequiredCustomColumns = true;
                        break;
                    }
                }
            }

            // The dialog opens when the caller forces it, when the status requires a comment and
            // none was given, when a return time is required but missing (never for In), or when
            // required custom columns exist.
            if (enforceShowForm || status.RequireComment && string.IsNullOrEmpty(comment) || (status.RequireReturnTime && statusSys != DABoard.InStatusSys && returnDate == null) || hasRequiredCustomColumns)
            {
                // Before opening the dialog, a still-missing return date is prefilled from the
                // time produced by the first quick-pick button settings.
                if (!useExactReturnDate && returnDate == null && statusSys != DABoard.InStatusSys)
                {
                    currentTime = StatusForm.GetShiftedDate(DateTime.Now, EvtaRioData.DASettings.Button1Amount, EvtaRioData.DASettings.Button1Type, EvtaRioData.DASettings.Button1Time, EvtaRioData.DASettings.Button1SkipWeekends);
                    returnDate = status.GetDefaultReturnTime(currentTime);
                }

                EvtaRioData.PreOpeningForm(EvtaRioData.statusForm);

                // Only a newly created dialog receives the values passed here. If a status dialog
                // is already open, it is just activated and restored, and this call's status,
                // comment and date are not applied to it.
                if (statusForm == null || statusForm.IsDisposed)
                {
                    EvtaRioData.statusForm = new CydeDor.StatusForm();

                    // For someone other than the current user, the user comes from the local
                    // cache. If the cache misses and both userType and organizationSys are given,
                    // the user is loaded from the server. A guest that can't be found raises a
                    // guest-specific error, and any other miss throws.
                    if (contactSys != DABoard.CurrentUser.ContactSys)
                    {
                        CydeDor.UserInfo user = DAUser.CurrentObject.FindByContactSys(contactSys.Value);

                        if (user == null)
                        {
                            if (userType != null && organizationSys != null)
                            {
                                DataSet dsUsers = EvtaRioData.DABoard.GetUserStatuses(CydeDor.DABoard.GetParameters(
                                    "OrganizationSys", organizationSys,
                                    "ContactSys", contactSys,
                                    "blnShowGuests", userType == UserTypes.Guest));

                                if (dsUsers != null && dsUsers.Tables.Count > 0 && dsUsers.Tables[0].Rows.Count > 0)
                                    user = UserInfo.UserInfoFactory(dsUsers)[0];

                                if (user == null && userType == UserTypes.Guest)
                                {
                                    throw new PException("The Guest is not found or is not signed in.", new PException(string.Format("Cannot find user with contactSys '{0}'", contactSys)));
                                }
                            }

                            if (user == null)
                            {
                                throw new PException(string.Format("Cannot find user with contactSys '{0}'", contactSys));
                            }
                        }

                        EvtaRioData.statusForm.Users.Add(user);
                    }

                    EvtaRioData.statusForm.SetNewValues(statusSys, comment, null, returnDate, returnStatusSys, phoneStatus: phoneStatus, callHistorySys: callHistorySys);

                    if (useShowDialog)
                        result = EvtaRioData.statusForm.ShowDialog();
                    else
                        EvtaRioData.statusForm.Show();
                }
                else
                {
                    EvtaRioData.statusForm.Activate();

                    if (EvtaRioData.statusForm.WindowState == FormWindowState.Minimized)
                        HelperLibrary.User32.ShowWindow(EvtaRioData.statusForm.Handle, HelperLibrary.User32.ShowWindowFlags.SW_RESTORE);
                }

                EvtaRioData.PostOpeningForm(EvtaRioData.statusForm);
            }
            else
            {
                // Direct path: all fields are copied into a BoardStatus and sent. Location is
                // attached only when the company shows locations with statuses and the status has
                // a positive LocationSys. AutoDetectStatusFields is set only when explicitly true.
                BoardStatus boardStatus = new BoardStatus();
                boardStatus.StatusSys = statusSys;
                boardStatus.Status = status.Name;
                boardStatus.Counter = status.Counter;
                boardStatus.ContactSys = contactSys;
                boardStatus.UserSys = DABoard.CurrentUser.UserSys;
                boardStatus.IsIdle = isIdle;
                boardStatus.Comment = comment;
                boardStatus.ReturningDate = returnDate;

                if (DACompanySettings.Settings.ShowLocationWithStatus && status.LocationSys > 0)
                    boardStatus.LocationSys = status.LocationSys;

                boardStatus.CallHistorySys = callHistorySys;
                boardStatus.PhoneStatus = phoneStatus;

                if (autoDetectStatusFields == true)
                    boardStatus.AutoDetectStatusFields = autoDetectStatusFields;

                // OK is returned right after SetStatusAsync is called. Its outcome is not checked
                // here.
                boardStatus.SetStatusAsync();
                result = DialogResult.OK;
            }

            return result;
        }

        /// <summary>
        /// Disposes a window that still exists but is hidden, so the caller's next null-or-disposed
        /// check creates a fresh instance instead of reusing a stale one. A full garbage collection
        /// runs on every call, even when form is null.
        /// </summary>
        public static void PreOpeningForm(Form form)
        {
            if (form != null && !form.IsDisposed && !form.Visible)
                form.Dispose();

            GC.Collect();
        }

        /// <summary>
        /// Brings a visible but minimized window back to its normal size with the Win32 restore
        /// command, because Activate alone leaves it minimized.
        /// </summary>
        public static void PostOpeningForm(Form form)
        {
            if (form != null && form.Visible && form.WindowState == FormWindowState.Minimized)
                HelperLibrary.User32.ShowWindow(form.Handle, HelperLibrary.User32.ShowWindowFlags.SW_RESTORE);
        }

        /// <summary>
        /// Any failure, including InvalidOperationException, is shown to the user rather than only
        /// traced.
        /// </summary>
        public static void OpenAboutForm()
        {
            try
            {
                PreOpeningForm(aboutForm);

                if (aboutForm == null || aboutForm.IsDisposed)
                {
                    aboutForm = new AboutForm();
                    aboutForm.Show();
                }
                else
                    aboutForm.Activate();

                PostOpeningForm(aboutForm);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Unlike the other windows, the login form is never reused: any live instance is disposed
        /// and a new one is created with auto-login turned off. A visible update dialog blocks the
        /// login. That error, like any other here, is shown and reported as Abort. Modeless mode
        /// returns OK as soon as the form is shown.
        /// </summary>
        public static DialogResult OpenLoginForm(bool isModal)
        {
            try
            {
                if (EvtaRioData.EbUpdateForm != null && EvtaRioData.EbUpdateForm.Visible)
                    throw new Exception("Please dismiss the update dialog first to be able to login.");

                if (EvtaRioData.LoginForm != null && !EvtaRioData.LoginForm.IsDisposed)
                    loginForm.Dispose();

                EvtaRioData.LoginForm = new CydeDor.Forms.LoginForm();
                EvtaRioData.loginForm.IgnoreAutoLogin = true;

                if (!isModal)
                {
                    EvtaRioData.LoginForm.Show();
                    return DialogResult.OK;
                }
                else
                    return EvtaRioData.LoginForm.ShowDialog();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
                return DialogResult.Abort;
            }
        }

        /// <summary>
        /// Opens the administration window on its default tab, modeless.
        /// </summary>
        public static void OpenAdministrationForm()
        {
            OpenAdministrationForm(AdminTabTypes.DefaultTab);
        }

        public static void OpenAdministrationForm(AdminTabTypes tabType)
        {
            OpenAdministrationForm(tabType, false);
        }

        /// <summary>
        /// The tab is selected before the window is shown. With showDialog the call blocks until
        /// the window closes. If the window is already open, it is only activated, and the
        /// requested tab is not selected.
        /// </summary>
        public static void OpenAdministrationForm(AdminTabTypes tabType, bool showDialog)
        {
            try
            {
                PreOpeningForm(adminForm);

                if (adminForm == null || adminForm.IsDisposed)
                {
                    adminForm = new CydeDor.AdministrationForm();
                    adminForm.ShowTab(tabType);

                    if (showDialog)
                        adminForm.ShowDialog();
                    else
                        adminForm.Show();
                }
                else
                    adminForm.Activate();

                PostOpeningForm(adminForm);
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        public static void OpenStartMeetingForm(GlobalDALRETRO.StartMeetingEventHandler callback, string authenticationKey, string joinURL)
        {
            // The join URL is reduced to a meeting ID by the DALRETRO factory.
            OpenStartMeetingForm(callback, authenticationKey, DALRETROFactory.GetMeetingIDFromJoinURL(joinURL));
        }

        /// <summary>
        /// Delegates to the long overload with a meeting ID of 0.
        /// </summary>
        public static void OpenStartMeetingForm(GlobalDALRETRO.StartMeetingEventHandler callback, string authenticationKey)
        {
            OpenStartMeetingForm(callback, authenticationKey, 0);
        }

        /// <summary>
        /// The callback, key and meeting ID are used only when a new window is created; an already
        /// open window is just activated and keeps its original arguments.
        /// </summary>
        public static void OpenStartMeetingForm(GlobalDALRETRO.StartMeetingEventHandler callback, string authenticationKey, long meetingID)
        {
            try
            {
                PreOpeningForm(startMeetingForm);

                if (startMeetingForm == null || startMeetingForm.IsDisposed)
                {
                    startMeetingForm = new StartMeetingFormExt(callback, authenticationKey, meetingID);
                    startMeetingForm.Icon = Properties.ResourcesEx.Icon;
                    startMeetingForm.Show();
                }
                else
                    startMeetingForm.Activate();

                PostOpeningForm(startMeetingForm);
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// As with the other windows, resourceSys and resourceName reach only a newly created
        /// window. If one is already open, it keeps showing the resource it was opened for.
        /// </summary>
        public static void OpenResourceStatusHistoryForm(int resourceSys, string resourceName)
        {
            try
            {
                PreOpeningForm(resourceStatusHistoryForm);

                if (resourceStatusHistoryForm == null || resourceStatusHistoryForm.IsDisposed)
                {
                    resourceStatusHistoryForm = new CydeDor.Forms.Calendar_Resources.ResourceStatusHistoryForm();
                    resourceStatusHistoryForm.ResourceSys = resourceSys;
                    resourceStatusHistoryForm.ResourceName = resourceName;

                    resourceStatusHistoryForm.Show();
                }
                else
                    resourceStatusHistoryForm.Activate();

                PostOpeningForm(resourceStatusHistoryForm);
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Returns the shared user-picker instance without showing it, creating it only when
        /// missing or disposed. OpenSelectMultipleUsersForm uses the same field, so selections made
        /// through either path live on one object.
        /// </summary>
        public static CydeDor.Forms.Administration.SelectMultipleUsersForm GetSelectMultipleUsersForm()
        {
            if (EvtaRioData.selectMultipleUsersForm == null || EvtaRioData.selectMultipleUsersForm.IsDisposed)
                EvtaRioData.selectMultipleUsersForm = new CydeDor.Forms.Administration.SelectMultipleUsersForm();

            return EvtaRioData.selectMultipleUsersForm;
        }

        /// <summary>
        /// PreOpeningForm is not called here, so a hidden picker left by an earlier modal session
        /// is shown again with its previous state. A window closed after ShowDialog is hidden
        /// rather than disposed. When the picker is already visible it is only activated.
        /// </summary>
        public static void OpenSelectMultipleUsersForm()
        {
            try
            {
                if (EvtaRioData.selectMultipleUsersForm == null || EvtaRioData.selectMultipleUsersForm.IsDisposed)
                    EvtaRioData.selectMultipleUsersForm = new CydeDor.Forms.Administration.SelectMultipleUsersForm();

                if (EvtaRioData.selectMultipleUsersForm.Visible)
                    EvtaRioData.selectMultipleUsersForm.Activate();
                else
                    EvtaRioData.selectMultipleUsersForm.ShowDialog();

                PostOpeningForm(EvtaRioData.selectMultipleUsersForm);
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Unlike most of the windows that follow, the timecard window opens without checking for a
        /// login.
        /// </summary>
        public static void OpenTimecardForm()
        {
            try
            {
                PreOpeningForm(timecardmain);

                if (timecardmain != null && !timecardmain.IsDisposed)
                {
                    EvtaRioData.timecardmain.Activate();
                }
                else
                {
                    EvtaRioData.timecardmain = new CydeDor.TimecardMainForm();
                    EvtaRioData.timecardmain.Show();
                }

                PostOpeningForm(timecardmain);
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Tries to log on when needed and shows any failure. The second IsLoggedIn check stops
        /// here when the logon returned without error but did not sign the user in. After that,
        /// showing the board is handed to the actions object.
        /// </summary>
        public static void OpenMainForm(bool enforceShow)
        {
            try
            {
                if (!IsLoggedIn())
                    Logon();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
                return;
            }

            if (!IsLoggedIn())
                return;

            EvtaRioData.Actions.OnEIOBoardButtonClicked(enforceShow);
        }

        /// <summary>
        /// Login state is captured before OpenMainForm, which may log the user on. Example: a user
        /// who was logged out, with ShowPane saved as true, gets the search pane forced open after
        /// this first login.
        /// </summary>
        public static void OpenMainFormSearch(bool enforceShow)
        {
            bool lastIsLoggedInStatus = IsLoggedIn();

            if (!EvtaRioData.IsBoardVisible)
                OpenMainForm(enforceShow);
            else
                Actions.ActivateMainForm();

            if (!IsLoggedIn())
                return;

            OnSearchButtonClick(enforceShow || ((!lastIsLoggedInStatus) && EvtaRioData.DASettings.ShowPane));
        }

        /// <summary>
        /// Does nothing unless the user is logged in and the board is visible. Forcing also stores
        /// ShowPane = true in settings, so the preference persists, and passes false as
        /// ShowSearchPane's first argument; the non-forced path passes true.
        /// </summary>
        public static void OnSearchButtonClick(bool enforceShow)
        {
            bool isVisible = IsBoardVisible;

            if (!IsLoggedIn() || !isVisible)
                return;

            if (enforceShow)
            {
                DASettings.ShowPane = true;
                EvtaRioData.BoardUC.ShowSearchPane(false, null);
            }
            else
            {
                EvtaRioData.BoardUC.ShowSearchPane(true, null);
            }
        }

        /// <summary>
        /// Opens the introduction help page; errors from the help overload are shown to the user.
        /// </summary>
        public static void OpenHelp()
        {
            try
            {
                OpenHelp("Introduction.htm");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// PreOpeningForm runs before the login check, so a hidden support window is disposed even
        /// when the user is logged out. While logged out, nothing else happens.
        /// </summary>
        public static void OpenSupport()
        {
            try
            {
                PreOpeningForm(supportForm);

                if (IsLoggedIn())
                {
                    if (supportForm == null || supportForm.IsDisposed)
                    {
                        supportForm = new CydeDor.Forms.SupportForm();
                        supportForm.Show();
                    }
                    else
                        supportForm.Activate();

                    PostOpeningForm(supportForm);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// The status mode is set before Show. Init is queued with BeginInvoke, so it runs after
        /// Show returns and the window has a handle.
        /// </summary>
        public static void OpenChangeMultipleUserStatus()
        {
            try
            {
                if (IsLoggedIn())
                {
                    PreOpeningForm(mForm);

                    if (EvtaRioData.mForm != null && !EvtaRioData.mForm.IsDisposed)
                        EvtaRioData.mForm.Activate();
                    else
                    {
                        EvtaRioData.mForm = new CydeDor.MultipleUsersForm();
                        EvtaRioData.mForm.Mode = CydeDor.UserControls.MultipleUsersFormMode.Status;
                        EvtaRioData.mForm.Show();
                        EvtaRioData.mForm.BeginInvoke(new MethodInvoker(EvtaRioData.mForm.Init));
                    }

                    PostOpeningForm(mForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Opens the sync window with no preferred mode, so the mode rules in the overload choose
        /// the tab.
        /// </summary>
        public static void OpenSyncForm()
        {
            OpenSyncForm(SyncFormMode.None);
        }

        /// <summary>
        /// Mode rules: when calendar sync or future statuses are disabled, All and None become
        /// Contacts and Calendar is refused with a message. Otherwise None becomes Calendar.
        /// Example: DisableCalendarSync on and mode None opens the Contacts tab.
        /// </summary>
        public static void OpenSyncForm(SyncFormMode mode)
        {
            try
            {
                if (IsLoggedIn())
                {
                    if (DACompanySettings.Settings.DisableCalendarSync || DACompanySettings.Settings.FutureStatusDisabled)
                    {
                        if (mode == SyncFormMode.All || mode == SyncFormMode.None)
                            mode = SyncFormMode.Contacts;
                        else if (mode == SyncFormMode.Calendar)
                        {
                            AdvMessageBoxExt.Show("Sorry, calendar sync. is currently disabled for your organization.");
                            return;
                        }
                    }
                    else if (mode == SyncFormMode.None)
                    {
                        mode = SyncFormMode.Calendar;
                    }

                    PreOpeningForm(syncForm);

                    if (EvtaRioData.syncForm == null || EvtaRioData.syncForm.IsDisposed)
                    {
                        // The sync interface check runs only before a new window is created; an
                        // open window is reused without it.
                        if (!CheckSyncInterface(true, true))
                            return;

                        EvtaRioData.syncForm = new SyncForm();

                        // The board's contact list is passed only in Contacts mode and when both
                        // exist; any other case clears it.
                        if (BoardUC != null && BoardUC.SyncContacts != null && mode == SyncFormMode.Contacts)
                            EvtaRioData.syncForm.SyncContacts = BoardUC.SyncContacts;
                        else
                            EvtaRioData.syncForm.SyncContacts = null;

                        EvtaRioData.syncForm.Show();

                        // FormMode is set after Show but before Init is queued, so Init sees the
                        // resolved mode. An already open window switches tabs with SelectTab
                        // instead.
                        EvtaRioData.syncForm.FormMode = mode;
                        EvtaRioData.syncForm.BeginInvoke(new MethodInvoker(EvtaRioData.syncForm.Init));
                    }
                    else
                    {
                        EvtaRioData.syncForm.Activate();
                        syncForm.SelectTab(mode);
                    }

                    PostOpeningForm(syncForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Review mode and its title are set before the window is shown. The create window below
        /// uses the same class in create mode, with its own field.
        /// </summary>
        public static void OpenReviewTimeCardForm()
        {
            try
            {
                if (IsLoggedIn())
                {
                    PreOpeningForm(reviewTimeCardForm);

                    if (reviewTimeCardForm != null && !reviewTimeCardForm.IsDisposed)
                    {
                        reviewTimeCardForm.Activate();
                    }
                    else
                    {
                        reviewTimeCardForm = new CydeDor.CreateReviewTimeCardForm();
                        reviewTimeCardForm.FormMode = CreateReviewMode.Review;
                        reviewTimeCardForm.Text = "Review Timecards";
                        reviewTimeCardForm.Show();
                    }


                    PostOpeningForm(reviewTimeCardForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Create mode and its title are set before showing, on an instance separate from the
        /// review window.
        /// </summary>
        public static void OpenCreateTimeCardForm()
        {
            try
            {
                if (IsLoggedIn())
                {
                    PreOpeningForm(createTimeCardForm);

                    if (createTimeCardForm != null && !createTimeCardForm.IsDisposed)
                    {
                        createTimeCardForm.Activate();
                    }
                    else
                    {
                        createTimeCardForm = new CydeDor.CreateReviewTimeCardForm();
                        createTimeCardForm.FormMode = CreateReviewMode.Create;
                        createTimeCardForm.Text = "Create Timecard";
                        createTimeCardForm.Show();
                    }


                    PostOpeningForm(createTimeCardForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        /// <summary>
        /// Requires a login. The single review-record window is reused while alive, with the usual
        /// pre/post handling.
        /// </summary>
        public static void OpenReviewTimeRecordForm()
        {
            try
            {
                if (IsLoggedIn())
                {
                    PreOpeningForm(reviewTimeRecordForm);

                    if (reviewTimeRecordForm != null && !reviewTimeRecordForm.IsDisposed)
                    {
                        reviewTimeRecordForm.Activate();
                    }
                    else
                    {
                        reviewTimeRecordForm = new CydeDor.ReviewTimeRecordForm();
                        reviewTimeRecordForm.Show();
                    }


                    PostOpeningForm(reviewTimeRecordForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// Requires a login and a QuickChat add-on license. When the license check fails, the
        /// method returns without opening a window. As with the status variant, Init is queued
        /// after Show.
        /// </summary>
        public static void OpenMultipleChatForm()
        {
            try
            {
                if (IsLoggedIn())
                {
                    if (!IsAddonLicensed(EBApplicationAddons.QuickChat, true, false))
                        return;

                    PreOpeningForm(multiChatForm);

                    if (EvtaRioData.multiChatForm != null && !EvtaRioData.multiChatForm.IsDisposed)
                        EvtaRioData.multiChatForm.Activate();
                    else
                    {
                        EvtaRioData.multiChatForm = new CydeDor.MultipleUsersForm();
                        EvtaRioData.multiChatForm.Mode = CydeDor.UserControls.MultipleUsersFormMode.Chat;
                        EvtaRioData.multiChatForm.Show();
                        EvtaRioData.multiChatForm.BeginInvoke(new MethodInvoker(EvtaRioData.multiChatForm.Init));
                    }

                    PostOpeningForm(multiChatForm);
                }
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
    }
}

#pragma warning restore CA1416 // Validate platform compatibility
