/*
 * Holds state shared by every part of the static EIOBoardData class, along with helpers that other
 * code calls. The helpers copy user settings from a fixed registry key into DASettings, preload
 * missing user pictures in the background, find spell checker files, check add-on licences, query
 * TAPI providers and start or bring forward the Kiosk program. The registry copy runs only while
 * DASettings.ImportFromVB6DB is true, and it clears that flag in a finally block. The picture
 * preload reports back through a ManagerThread queue instead of raising its event directly. Beside
 * the class sit three types: an MSAL token cache kept in a DPAPI-encrypted file, an MSAL HTTP
 * client that can move sign-in requests to a configured host, and a toolstrip renderer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using CydeDor.Sync;
using CydeDor;
using HelperLibrary;
using System.IO;
using Microsoft.Win32;
using CydeDor.Forms.Calendar_Resources;
using System.Windows.Forms;
using System.Diagnostics;
using CydeDor.ContactDetails;
using CydeDor.Forms;
using System.Collections;
using SQLiteLibrary;
using System.Timers;
using System.Reflection.Emit;
using CydeDor.DataAccess;
using System.Security.Policy;
using System.Security.Cryptography;
using CydeDor.Forms.Administration;
using DevExpress.XtraScheduler.Drawing;
using System.Windows.Forms.VisualStyles;
using CydeDor.Forms.CompanyNotes;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json.Linq;
using CydeDor.Forms.AddPatient;
using GlobalLibrary;
using Newtonsoft.Json;
using Microsoft.Identity.Client;
using System.Runtime.InteropServices.ComTypes;

namespace CydeDor
{
    #region Public Enum
    #endregion

    public static partial class EIOBoardData
    {

        #region Properties
        /// <summary>
        /// Form references shared by all parts of this partial class. Each one starts as null.
        /// </summary>
        private static AboutForm aboutForm = null;
        private static MultipleUsersForm mForm = null;
        private static MultipleUsersForm multiChatForm = null;
        private static MultipleUsersForm sendEmailForm = null;
        private static SupportForm supportForm = null;
        private static LoginForm loginForm = null;


        public static CydeDor.AdministrationForm adminForm = null;
        private static CydeDor.Forms.Administration.SelectMultipleUsersForm selectMultipleUsersForm = null;
        private static TimecardMainForm timecardmain = null;
        private static BoardUC boardUC = null;
        private static EBUpdateForm ebUpdateForm = null;
        private static GettingStartedForm gettingStartedForm = null;
        public static SyncForm syncForm = null;
        public static StatusForm statusForm = null;
        public static SettingsForm settingsForm = null;
        private static OrgLicenseForm orgLicenseForm = null;
        private static MyInfoForm administerUserForm = null;
        private static AddPatientForm addPatientForm = null;
        private static Forms.CompanyNotes.CompanyNotesForm companyNotesForm = null;
        private static StartMeetingFormExt startMeetingForm = null;
        private static ResourceStatusHistoryForm resourceStatusHistoryForm = null;

        private static ManagerThread managerThread = null;

        static object logonLock = new object();
        /// <summary>
        /// The session state starts as None until other code sets it.
        /// </summary>
        static ApplicationSessionStatus sessionStatus = ApplicationSessionStatus.None;


        static Exception threadException = null;
        static bool checkVersion = true;
        static bool isClosing = false;
        /// <summary>
        /// Unlike the form fields, this error reporter is created when the type is first
        /// initialised.
        /// </summary>
        private static HelperLibrary.ReportError reportError = new HelperLibrary.ReportError();

        #region Other

        private static DABoard daBoard = null;

        static ChatClass chatClass = null;

        private static DASQLite daSqlite = null;
        #endregion

        #endregion

        /// <summary>
        /// Each of these status flags starts false.
        /// </summary>
        private static bool isIdleStatusDone = false;
        private static bool isSuspendedStatusDone = false;
        private static bool isLockStatusDone = false;
        private static bool isReturnFromIdleStatusDone = false;

        private static object sqlTrafficLck = new object();
        private static object chatTrafficLck = new object();
        private static object picTrafficLck = new object();
        private static int systemSuspendCount = 0;

        #region Method
        /// <summary>
        /// Copies values from a fixed per-user registry key into DASettings and then saves them.
        /// Each value is read with a default of null, so a missing value leaves its setting
        /// unchanged. Font sizes, intervals, column counts and most status numbers are applied only
        /// when they are above zero. An exception thrown outside the three inner try blocks ends
        /// the import: later values are skipped and SaveUserSettings is not reached, but values
        /// already assigned stay in DASettings for this session.
        /// </summary>
        private static void CheckAppVB6DBSettings()
        {
            if (DASettings.ImportFromVB6DB)
            {
                try
                {
                    object val;
                    // Registry.GetValue returns null for every name when this key does not exist,
                    // so the whole import then changes nothing and only saves.
                    string keyName = @"HKEY_CURRENT_USER\Software\Sytaria\Eioboard";

                    val = Registry.GetValue(keyName, "AutoDetectActivity", null);
                    if (val != null)
                    {
                        DASettings.IsDefIdleStatus = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoStatusIn", null);
                    if (val != null)
                    {
                        // One registry flag sets both the login default and the logout default.
                        DASettings.IsDefLoginStatus = DASettings.IsDefLogoutStatus = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoStatusTimeout", null);
                    if (val != null)
                    {
                        DASettings.EnableTimeoutToAcceptNewStatusChange = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoStatusTimeoutDuration", null);
                    if (val != null)
                    {
                        // Convert.ToInt32 throws on a non-numeric value, which jumps to the outer
                        // catch and skips every later key. Unlike the size values below, zero is
                        // accepted here.
                        DASettings.TimeoutToAcceptNewStatusChange = Convert.ToInt32(val);
                    }
                    val = Registry.GetValue(keyName, "AutoStatusTimeoutAccept", null);
                    if (val != null)
                    {
                        DASettings.AcceptNewStatusChange = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "ChatDisplayDateTimeStamp", null);
                    if (val != null)
                    {
                        DASettings.DisplayDataTimeStamp = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "ChatFontSize", null);
                    if (val != null)
                    {
                        int chatFontSize = Convert.ToInt32(val);
                        // Example: a value of 0 keeps the current chat font size, while 12 sets it
                        // to 12.
                        if (chatFontSize > 0)
                        {
                            DASettings.ChatFontSize = chatFontSize;
                        }
                    }
                    val = Registry.GetValue(keyName, "ChatOpenMinimized", null);
                    if (val != null)
                    {
                        DASettings.ChatOpenMinimized = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "ChatPlaySoundAlways", null);
                    if (val != null)
                    {
                        DASettings.ChatPlayEachTime = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "ChatPlaySoundFirst", null);
                    if (val != null)
                    {
                        DASettings.ChatFirstPlay = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "ChatSoundFile", null);
                    if (val != null)
                    {
                        DASettings.ChatSound = Convert.ToString(val);
                    }
                    val = Registry.GetValue(keyName, "EnableChat", null);
                    if (val != null)
                    {
                        DASettings.EnableChat = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "ExitShutdown", null);
                    if (val != null)
                    {
                        // A true value maps to CloseApplication and a false value to
                        // MinimizeToTray.
                        DASettings.ExitButtonShouldShutdown = AdvConvert.ToBoolean(val) ? ExitButtonOptions.CloseApplication : ExitButtonOptions.MinimizeToTray;
                    }
                    val = Registry.GetValue(keyName, "GroupWiseSync", null);
                    if (val != null)
                    {
                        // This has its own try block, so a failed installation check or a failed
                        // conversion skips only this setting and not the rest of the import.
                        try
                        {
                            // For VB6 and .Net it is different
                            if (SyncGroupWise.IsGWInstalled && Convert.ToInt32(val) == 1)
                            {
                                DASettings.SynchronizationInterface = SynchronizationInterface.GroupWise;
                            }
                            else
                            {
                                DASettings.SynchronizationInterface = SynchronizationInterface.Outlook;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                        }
                    }
                    // OutlookSync is read after GroupWiseSync and writes the same setting, so when
                    // both values exist OutlookSync decides. Trace: GroupWiseSync=1 with GroupWise
                    // installed gives GroupWise, then OutlookSync=1 changes it to Outlook.
                    // OutlookSync=0 gives GroupWise only if GroupWise is installed, and otherwise
                    // Outlook.
                    val = Registry.GetValue(keyName, "OutlookSync", null);
                    if (val != null)
                    {
                        try
                        {
                            // For VB6 and .Net it is different
                            if (Convert.ToInt32(val) == 0 && SyncGroupWise.IsGWInstalled)
                            {
                                DASettings.SynchronizationInterface = SynchronizationInterface.GroupWise;
                            }
                            else
                            {
                                DASettings.SynchronizationInterface = SynchronizationInterface.Outlook;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                        }
                    }
                    val = Registry.GetValue(keyName, "IdleTime", null);
                    if (val != null)
                    {
                        int idleTime = Convert.ToInt32(val);
                        if (idleTime > 0)
                        {
                            DASettings.DefIdlePeriod = idleTime;
                        }
                    }
                    val = Registry.GetValue(keyName, "LeftClickShowMenu", null);
                    if (val != null)
                    {
                        // A true value makes a left click show the menu; a false value makes it
                        // open Outlook.
                        DASettings.LeftClickActAs = AdvConvert.ToBoolean(val) ? LeftMouseClickFunctions.MENU : LeftMouseClickFunctions.OpenOutlook;
                    }
                    val = Registry.GetValue(keyName, "MaskConfidentialEvents", null);
                    if (val != null)
                    {
                        DASettings.SetCommentForConfidentialEvents = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "MaskPersonalEvents", null);
                    if (val != null)
                    {
                        DASettings.SetCommentForPersonalEvents = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "MaskPrivateEvents", null);
                    if (val != null)
                    {
                        DASettings.SetCommentForPrivateEvents = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "MaxColumns", null);
                    if (val != null)
                    {
                        int maxColumns = Convert.ToInt32(val);
                        if (maxColumns > 0)
                        {
                            DASettings.MiniColumnsNumber = maxColumns;
                        }
                    }
                    val = Registry.GetValue(keyName, "OnlyPromptForRequiredUpgrade", null);
                    if (val != null)
                    {
                        DASettings.DoNotPromptforUpgradesonStartup = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "OrganizationLocationSys", null);
                    if (val != null)
                    {
                        int orgLocSys = Convert.ToInt32(val);
                        if (orgLocSys > 0)
                        {
                            DASettings.SelectedLocation = orgLocSys;
                        }
                    }
                    val = Registry.GetValue(keyName, "PromptBeforeAutoStatus", null);
                    if (val != null)
                    {
                        // One flag sets both the login prompt and the logout prompt.
                        DASettings.ShowUpdateStatusInLogin = DASettings.ShowUpdateStatusInLogout = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "PromptForCalendarFolder", null);
                    if (val != null)
                    {
                        DASettings.PromptForCalendarFolder = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "PromptForSyncStartup", null);
                    if (val != null)
                    {
                        try
                        {
                            // Set to true only when the registry flag is true and
                            // CheckSyncInterface(false, false) also returns true. Otherwise it is
                            // set to false, even if it was true before.
                            if (AdvConvert.ToBoolean(val) && CheckSyncInterface(false, false))
                            {
                                DASettings.PromptForSynchronizationOnStartup = true;
                            }
                            else
                            {
                                DASettings.PromptForSynchronizationOnStartup = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                        }
                    }
                    val = Registry.GetValue(keyName, "RefreshInterval", null);
                    if (val != null)
                    {
                        int refreshInterval = Convert.ToInt32(val);
                        if (refreshInterval > 0)
                        {
                            DASettings.RefreshInterval = refreshInterval;
                        }
                    }
                    val = Registry.GetValue(keyName, "RoundReturnTime", null);
                    if (val != null)
                    {
                        DASettings.RoundReturnTimeToNextHalfHour = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "ShowOutlookLocationInComment", null);
                    if (val != null)
                    {
                        DASettings.ShowOutlookLocationInStatusComment = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "SyncToMailClient", null);
                    if (val != null)
                    {
                        try
                        {
                            // Uses the same rule as the startup prompt: the registry flag and
                            // CheckSyncInterface(false, false) must both be true.
                            if (AdvConvert.ToBoolean(val) && CheckSyncInterface(false, false))
                            {
                                DASettings.AddFutureStatusToCalendarSync = true;
                            }
                            else
                            {
                                DASettings.AddFutureStatusToCalendarSync = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                        }
                    }
                    val = Registry.GetValue(keyName, "ViewChoice", null);
                    if (val != null)
                    {
                        // The mapping is inverted: 1 becomes view 0, and any other number, such as
                        // 0 or 2, becomes view 1.
                        DASettings.SelectedView = Convert.ToInt32(val) == 1 ? 0 : 1;
                    }
                    val = Registry.GetValue(keyName, "ViewFontSize", null);
                    if (val != null)
                    {
                        int fontSize = Convert.ToInt32(val);
                        if (fontSize > 0)
                        {
                            DASettings.BoardFontSize = fontSize;
                        }
                    }
                    val = Registry.GetValue(keyName, "StartMinimized", null);
                    if (val != null)
                    {
                        DASettings.StartApplicationMinimized = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "ResourceSkipWelcome", null);
                    if (val != null)
                    {
                        DASettings.ResourceWizardSkip = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoSyncCalendar", null);
                    if (val != null)
                    {
                        try
                        {
                            // Automatic sync is turned on only if the flag is true and
                            // CheckSyncInterface(false, false) passes; otherwise it is set to
                            // false.
                            if (AdvConvert.ToBoolean(val) && CheckSyncInterface(false, false))
                            {
                                DASettings.AutoSync = true;
                            }
                            else
                            {
                                DASettings.AutoSync = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                        }
                    }
                    val = Registry.GetValue(keyName, "AutoSyncCalendarFrequency", null);
                    if (val != null)
                    {
                        int syncInterval = Convert.ToInt32(val);
                        if (syncInterval > 0)
                        {
                            DASettings.SyncInterval = syncInterval;
                        }
                    }
                    val = Registry.GetValue(keyName, "AutoSyncFree", null);
                    if (val != null)
                    {
                        DASettings.AutoFreeSync = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoSyncFreeStatusSys", null);
                    if (val != null)
                    {
                        DASettings.AutoFreeSyncStatus = Convert.ToInt32(val);
                    }
                    val = Registry.GetValue(keyName, "AutoSyncFreeReturn", null);
                    if (val != null)
                    {
                        DASettings.AutoFreeReturn = AdvConvert.ToBoolean(val);
                    }
                    // The free, tentative, busy and out-of-office groups share one pattern: a sync
                    // flag, a status number, a return flag and a return status number. Return
                    // status numbers are applied only when they are positive.
                    val = Registry.GetValue(keyName, "AutoSyncFreeReturnStatusSys", null);
                    if (val != null)
                    {
                        int statusSys = Convert.ToInt32(val);
                        if (statusSys > 0)
                        {
                            DASettings.AutoFreeReturnStatus = statusSys;
                        }
                    }
                    val = Registry.GetValue(keyName, "AutoSyncTentative", null);
                    if (val != null)
                    {
                        DASettings.AutoTentativeSync = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoSyncTentativeStatusSys", null);
                    if (val != null)
                    {
                        int statusSys = Convert.ToInt32(val);
                        if (statusSys > 0)
                        {
                            DASettings.AutoTentativeSyncStatus = statusSys;
                        }
                    }
                    val = Registry.GetValue(keyName, "AutoSyncTentativeReturn", null);
                    if (val != null)
                    {
                        DASettings.AutoTentativeReturn = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoSyncTentativeReturnStatusSys", null);
                    if (val != null)
                    {
                        int statusSys = Convert.ToInt32(val);
                        if (statusSys > 0)
                        {
                            DASettings.AutoTentativeReturnStatus = statusSys;
                        }
                    }
                    val = Registry.GetValue(keyName, "AutoSyncBusy", null);
                    if (val != null)
                    {
                        DASettings.AutoBusySync = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoSyncBusyStatusSys", null);
                    if (val != null)
                    {
                        int statusSys = Convert.ToInt32(val);
                        if (statusSys > 0)
                        {
                            DASettings.AutoBusySyncStatus = statusSys;
                        }
                    }
                    val = Registry.GetValue(keyName, "AutoSyncBusyReturn", null);
                    if (val != null)
                    {
                        DASettings.AutoBusyReturn = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoSyncBusyReturnStatusSys", null);
                    if (val != null)
                    {
                        int statusSys = Convert.ToInt32(val);
                        if (statusSys > 0)
                        {
                            DASettings.AutoBusyReturnStatus = statusSys;
                        }
                    }
                    val = Registry.GetValue(keyName, "AutoSyncOutOfOffice", null);
                    if (val != null)
                    {
                        DASettings.AutoOutOfOfficeSync = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoSyncOutOfOfficeStatusSys", null);
                    if (val != null)
                    {
                        int statusSys = Convert.ToInt32(val);
                        if (statusSys > 0)
                        {
                            DASettings.AutoOutOfOfficeSyncStatus = statusSys;
                        }
                    }
                    val = Registry.GetValue(keyName, "AutoSyncOutOfOfficeReturn", null);
                    if (val != null)
                    {
                        DASettings.AutoOutOfOfficeReturn = AdvConvert.ToBoolean(val);
                    }
                    val = Registry.GetValue(keyName, "AutoSyncOutOfOfficeReturnStatusSys", null);
                    if (val != null)
                    {
                        int statusSys = Convert.ToInt32(val);
                        if (statusSys > 0)
                        {
                            DASettings.AutoOutOfOfficeReturnStatus = statusSys;
                        }
                    }

                    // Persists all the assignments above. It runs only if no value threw outside
                    // an inner try block.
                    SettingsManager.SaveUserSettings();

                }
                catch (Exception ex)
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                }
                finally
                {
                    // The flag is cleared on success and on failure alike, so a bad registry value
                    // is not read again on the next call.
                    DASettings.ImportFromVB6DB = false;
                }
            }
        }
        #endregion

        public static bool Is32Bit
        {
            // Tests the size of a pointer in this process. A 32-bit process on 64-bit Windows also
            // reports true.
            get {  return IntPtr.Size == 4; }
        }

        /// <summary>
        /// Its (object state) signature matches a thread-pool or timer callback, and the state
        /// argument is ignored. It collects every user whose Image is null, downloads those
        /// pictures in one batch, and then queues OnUserPicturesLoaded on ManagerThread.
        /// </summary>
        private static void LoadUsersPictures(object state)
        {
            try
            {
                if (IsClosing || IsLoggedOut())
                {
                    return;
                }

                // The loop indexes this list directly, so the list should not change while the
                // loop runs.
                List<UserInfo> allUsers = DAUser.CurrentObject.List;

                List<UserInfo> usersWithoutImages = new List<UserInfo>();
                for (int i = 0; i < allUsers.Count; i++)
                {
                    // Checked again for each user, so closing or logging out during a long list
                    // stops the work early. Returning here also skips the completion event.
                    if (IsClosing || IsLoggedOut())
                    {
                        return;
                    }

                    if (allUsers[i].Image == null)
                    {
                        usersWithoutImages.Add(allUsers[i]);
                    }
                }

                // Try to download the pictures now, even no one requested them.
                if (usersWithoutImages.Count > 0)
                {
                    // One call fetches all the missing pictures, instead of one call per user.
                    DABoard.DownloadPicture(usersWithoutImages);
                }

                // Queued even when no user needed a picture, so listeners hear about every pass
                // that completes. The handler runs from the manager's queue, not on this
                // callback's thread.
                ManagerThread.EnqueueEvent(OnUserPicturesLoaded, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Failures are only traced. No completion event is queued in that case.
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Raises UsersPicturesLoaded with a null sender, then marks the grid as changed so the
        /// manager thread treats it as needing an update.
        /// </summary>
        private static void OnUserPicturesLoaded(object sender, EventArgs e)
        {
            if (UsersPicturesLoaded != null)
            {
                UsersPicturesLoaded(null, e);
            }

            ManagerThread.AddItemChanged(ThreadManagerItemChanged.Grid);
        }

        /// <summary>
        /// A hidden, throwaway Form exists only to get a Graphics object. The using blocks dispose
        /// both, which releases the window handle. The result is the DPI of that window's device
        /// context.
        /// </summary>
        public static void GetDPI(out float dpiX, out float dpiY)
        {
            // Unfortunately this method is not reliable.
            // In a multi monitor system this method returns the DPI of the first monitor because the windows are created on the first monitor and
            // Create Graphics returns the DPI of the window.
            // After the window is created and you move it to another monitor this method will not be updated.
            // In addition there is a built in converter in .NET that converts the things that are drawn inside controls using the new DPI.

            using (Form f = new Form())
            {
                using (Graphics g = f.CreateGraphics())
                {
                    dpiX = g.DpiX;
                    dpiY = g.DpiY;
                }
            }
        }

        #region GetSpellCheckerRelativePath
        /// <summary>
        /// Tries three base folders in order and returns the first path that exists: the
        /// application startup folder, then the current directory, then
        /// DASettings.EBBoardTargetDir. Example: for a file name x, the first candidate is
        /// StartupPath\SpellChecker\x.
        /// </summary>
        public static string GetSpellCheckerRelativePath(string fileName)
        {
            string strPath;

            //For the compiled application pointing
            string spellCheckerDir = "SpellChecker";
            strPath = Path.Combine(Path.Combine(Application.StartupPath, spellCheckerDir), fileName);
            if (File.Exists(strPath))
            {
                return strPath;
            }

            //For the designer pointing
            strPath = Path.Combine(Path.Combine(Environment.CurrentDirectory, spellCheckerDir), fileName);
            if (File.Exists(strPath))
            {
                return strPath;
            }

            strPath = Path.Combine(Path.Combine(DASettings.EBBoardTargetDir, spellCheckerDir), fileName);
            if (File.Exists(strPath))
            {
                return strPath;
            }
            else
            {
                // This fallback is a relative path, returned without checking that it exists. It
                // resolves against whatever the current directory is when it is opened, so callers
                // must cope with the file being absent.
                return Path.Combine(spellCheckerDir, fileName);
            }
        }
        #endregion

        /// <summary>
        /// The short form shows no message and never throws; it only returns the result.
        /// </summary>
        public static bool IsAddonLicensed(EBLP.EBApplicationAddons addon)
        {
            return IsAddonLicensed(addon, false, false);
        }

        /// <summary>
        /// Returns true whenever the check cannot run, meaning DABoard or its AppSec is null or no
        /// user is logged in. It returns false only when AppSec actively reports the add-on as
        /// unlicensed.
        /// </summary>
        public static bool IsAddonLicensed(EBLP.EBApplicationAddons addon, bool showErrorMessage, bool throwException)
        {
            if (DABoard != null && DABoard.AppSec != null && IsLoggedIn())
            {
                // Licensing is evaluated against DABoard.ServerDateTime, not the local clock.
                if (!DABoard.AppSec.IsAddonLicensed(addon, DABoard.ServerDateTime))
                {
                    string fetureNotLicensedMessage = "Sorry, this feature is not licensed, please contact sales.\r\nhttps://www.board-vendor.example/contact/";
                    // Inserts the add-on's display text after the word "feature". Example: for an
                    // add-on whose GetText result is X, the message reads "this feature 'X' is not
                    // licensed".
                    fetureNotLicensedMessage = fetureNotLicensedMessage.Replace("feature ", string.Format("feature '{0}' ", ToolStripItemClass.GetText(addon.ToString())));

                    if (showErrorMessage)
                    {
                        AdvMessageBoxExt.Show(new NonEmailedException(fetureNotLicensedMessage),true);
                    }

                    // When both flags are set, the dialog is shown first and then the exception is
                    // thrown, so the return false below is never reached.
                    if (throwException)
                    {
                        throw new NonEmailedException(fetureNotLicensedMessage);
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Seven value types get fixed labels. Any other value falls back to EnumEx.GetText on the
        /// enum member's name.
        /// </summary>
        public static string GetSettingValueTypeText(SettingValueTypes vType)
        {
            switch (vType)
            {
                case SettingValueTypes.YesNo:
                    return "[Yes/No]";
                case SettingValueTypes.String:
                    return "Text";
                case SettingValueTypes.Integer:
                    return "Number";
                case SettingValueTypes.Decimal:
                    return "Decimal";
                case SettingValueTypes.Option:
                    return "Custom Options";
                case SettingValueTypes.RFCode:
                    return "RFCode Tags";
                case SettingValueTypes.Agreement:
                    return "Agreement";

                default:
                    return EnumEx.GetText(vType.ToString());
            }
        }

        /// <summary>
        /// True only when all three hold: a user is logged in, that user has the
        /// AlarmNotificationAccess security object, and the user is either an Intranet user or has
        /// OrganizationSys equal to 1012.
        /// </summary>
        public static bool UsersCanPurgeCallHistory
        {
            get
            {
                if (IsLoggedIn())
                {
                    if (DABoard.CheckSecurityObject(SecurityObject.AlarmNotificationAccess))
                    {
                        return DABoard.CurrentUser.Intranet || DABoard.CurrentUser.OrganizationSys == 1012;
                    }
                }

                return false;
            }
        }

        public static bool IsTAPIInServerMode
        {
            get
            {
                // This reduces to: server mode is on, and it is not the case that overriding is
                // allowed and the user has overridden the provider. Trace: server mode on,
                // override allowed, user overrode gives false; server mode on, override not
                // allowed gives true whatever the user setting is.
                return DACompanySettings.Settings.IsTAPIServerMode && (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !DASettings.OverrideProviderByUser));
            }
        }

        /// <summary>
        /// Returns null in a 64-bit process, not an empty list, so callers must check for null. In
        /// a 32-bit process it returns whatever the TAPI object lists.
        /// </summary>
        public static ArrayList GetTAPIProvidersNames()
        {
            if (!Is32Bit)
            {
                return null;
            }

            GlobalTAPI.TAPI tapi = null;
            ArrayList retValue = null;

            try
            {
                tapi = new GlobalTAPI.TAPI();
                retValue = tapi.GetTAPIProvidersNames();

            }
            finally
            {
                // The finally block shuts TAPI down even when listing the providers throws. The
                // exception still reaches the caller.
                if (tapi != null)
                {
                    tapi.Shutdown();
                    tapi = null;
                }
            }

            return retValue;
        }

        public static void ClearRollCallStatus()
        {
            // Nothing changes unless the user answers Yes.
            if (MessageBox.Show("Are you sure you want to clear the roll call status for all users?", "Clear Roll Call Status", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Called with all three arguments null, after asking the user about clearing the
                // roll call status of all users.
                DABoard.AdminSetRollCallStatus(null, null, null);
                // The cache refresh is started asynchronously, so the cleared status reaches the
                // board without waiting here.
                DABoard.RefreshCacheAsync();
            }
        }

        #region Kiosk

        /// <summary>
        /// If the first attempt fails because a service endpoint is not found, it retries once
        /// without the .vshost lookup. Any other error, or a failure on the retry, is shown to the
        /// user.
        /// </summary>
        public static void OpenKiosk()
        {
            try
            {
                InternalOpenKiosk();
            }
            catch (System.ServiceModel.EndpointNotFoundException ex1)
            {
                Trace.WriteLine(ex1);

                try
                {
                    InternalOpenKiosk(false);
                }
                catch (Exception ex2)
                {
                    AdvMessageBox.Show(ex2);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Looks for a running Kiosk process. If none is running, it starts the Kiosk executable if
        /// the file exists and asks it to activate later. If one is running, it asks that process
        /// to come forward.
        /// </summary>
        private static void InternalOpenKiosk(bool vsHostEnabled = true)
        {
            string pName = "EIOBoardKioskPC";
            Process[] processArr = Process.GetProcessesByName(pName);

            // When the project compiles in debug mode, there are 2 Kiosk processes, one is [Kiosk].vshost.exe and one is just [Kiosk].
            // The vshots is what we are trying to find in this scenario, otherwise is really compiled in release mode and
            // we are trying to find just [Kiosk].
            if (vsHostEnabled && processArr.Length == 0)
            {
                // The found process might have a .vhost name, lets check.
                processArr = Process.GetProcessesByName(pName + ".vshost");
            }

            if (processArr.Length == 0)
            {
                // Worked path: for an executable at C:\A\B\app.exe, adding ..\..\ resolves to
                // C:\A\, so the Kiosk is expected at C:\A\EIOBoard Kiosk\EIOBoardKioskPC.exe, in a
                // folder beside the application's folder.
                string pPath = Path.Combine(Path.GetFullPath(Path.Combine(Path.GetFullPath(Path.Combine(Application.ExecutablePath, @"..\..\")), @"EIOBoard Kiosk\")), pName + ".exe");
                Trace.WriteLine("Opening Kiosk: looking in location: " + pPath);
                if (File.Exists(pPath))
                {
                    Process.Start(pPath);

                    // The activation call is deferred through ManagerThread's timer queue instead
                    // of being made right after Process.Start. Its failures are only traced.
                    ManagerThread.EnqueueEventUsingTimer((EventHandler)delegate (object s, EventArgs e)
                    {
                        try
                        {
                            if (!AppUtilityServiceHostManager.RaiseActivateAppCallback("Kiosk"))
                            {
                                Trace.WriteLine("[Warning]: The AppUtilityServiceHostManager RaiseActivateAppCallback returned false.");
                            }
                        }
                        catch (Exception ex2)
                        {
                            Trace.WriteLine(ex2.ToStringRecursive());
                        }
                    }, EventArgs.Empty);
                }
                else
                {
                    Trace.WriteLine("[Warning]: Could not find Kiosk file '" + pPath + "'");
                }
                // Returns after the launch attempt, or after a missing file, without the direct
                // activation call below.
                return;
            }

            // An existing process is found, so the code asks it to activate instead of starting a
            // second one.
            if (!AppUtilityServiceHostManager.RaiseActivateAppCallback("Kiosk"))
            {
                if (vsHostEnabled)
                {
                    // Retries once with the .vshost lookup off. If only a .vshost process was
                    // found before, that second pass finds nothing and starts a new Kiosk
                    // executable.
                    InternalOpenKiosk(false);
                }
                else
                {
                    Trace.WriteLine("[Warning]: The AppUtilityServiceHostManager RaiseActivateAppCallback returned false.");
                }
            }
        }

        #endregion

        // The board's client id at the Azure AD sign-in service: the setting AzureAdClientId (the program's .config).
        public static string AzureAdClientId = System.Configuration.ConfigurationManager.AppSettings["AzureAdClientId"] ?? "<azure-ad-client-id>";
        /// <summary>
        /// A fixed value. Unlike the client id, it is not read from the configuration.
        /// </summary>
        public static string AzureAdTenent = "<azure-ad-tenant>";

    }

    #region BoardClasses

    /// <summary>
    /// Persists the MSAL user token cache in a file under the roaming application data folder. The
    /// file is encrypted with DPAPI for the current Windows user. MSAL calls the two hooks around
    /// each cache access once EnableSerialization has registered them.
    /// </summary>
    internal static class TokenCacheHelper
    {
        /// <summary>
        /// A subfolder of the roaming application data folder, built by string concatenation with a
        /// backslash.
        /// </summary>
        private static readonly string CacheFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Sytaria";
        public static readonly string CacheFilePath = CacheFolder + "\\eioboard.msalcache.bin3";
        /// <summary>
        /// This lock serialises file access only among threads of this process.
        /// </summary>
        private static readonly object FileLock = new object();

        /// <summary>
        /// Called by MSAL before it reads the cache. It loads the decrypted file into memory, or
        /// loads nothing if the file does not exist.
        /// </summary>
        public static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                byte[] data = File.Exists(CacheFilePath)
                    ? ProtectedData.Unprotect(File.ReadAllBytes(CacheFilePath), null, DataProtectionScope.CurrentUser)
                    : null;
                // Null data loads no entries. The false argument keeps the entries already in
                // memory instead of clearing them first.
                args.TokenCache.DeserializeMsalV3(data, false);
            }
        }

        public static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // Writes only when MSAL reports that the cache changed, which avoids rewriting the
            // file after a plain read.
            if (args.HasStateChanged)
            {
                lock (FileLock)
                {
                    if (!Directory.Exists(CacheFolder))
                    {
                        Directory.CreateDirectory(CacheFolder);
                    }

                    // Overwrites the whole file with a DPAPI blob bound to the current Windows
                    // user. A file written by another user cannot be unprotected in
                    // BeforeAccessNotification, and Unprotect throws there.
                    File.WriteAllBytes(CacheFilePath, ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser));
                }
            }
        }

        /// <summary>
        /// Must be called on the client application's user token cache before any token request.
        /// Otherwise the cache lives only in memory.
        /// </summary>
        internal static void EnableSerialization(ITokenCache tokenCache)
        {
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }
    }

    /// <summary>
    /// MSAL's HTTP client and browser: the setting AzureAdServiceAddress (the program's .config)
    /// replaces the host of the sign-in service's addresses, as DALRETROServiceAddress does for the
    /// meeting service. The sign-in page opens in the system browser (Mono does not hand a link on
    /// to the desktop's opener: xdg-open does).
    /// </summary>
    internal class AzureAdHttpClientFactory : System.Net.Http.HttpClientHandler, IMsalHttpClientFactory
    {
        /// <summary>
        /// The sign-in link goes through ServiceAddress before it is opened. On Unix it is passed
        /// to xdg-open as a quoted argument; elsewhere Process.Start is given the link itself.
        /// Task.Run makes the returned task finish once the launch call ends, not when sign-in
        /// completes.
        /// </summary>
        public static readonly SystemWebViewOptions Browser = new SystemWebViewOptions
        {
            OpenBrowserAsync = uri => System.Threading.Tasks.Task.Run(() => Environment.OSVersion.Platform == PlatformID.Unix
                ? Process.Start("xdg-open", "\"" + ServiceAddress(uri).AbsoluteUri + "\"") : Process.Start(ServiceAddress(uri).AbsoluteUri))
        };
        /// <summary>
        /// A single client, built on this handler, is returned for every MSAL request.
        /// </summary>
        private readonly System.Net.Http.HttpClient client;

        public AzureAdHttpClientFactory()
        {
            // Passing this handler to HttpClient sends every request through the SendAsync
            // override below.
            client = new System.Net.Http.HttpClient(this);
        }

        public System.Net.Http.HttpClient GetHttpClient()
        {
            return client;
        }

        /// <summary>
        /// Rewrites each outgoing request's address before the base handler sends it.
        /// </summary>
        protected override System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage> SendAsync(System.Net.Http.HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
        {
            request.RequestUri = ServiceAddress(request.RequestUri);
            return base.SendAsync(request, cancellationToken);
        }

        /// <summary>
        /// Reads the setting on each call. If the setting is empty, the address is unchanged.
        /// Otherwise the setting replaces the scheme, host and port, and the original path and
        /// query are appended; any fragment is dropped. Example: a setting of H/ with the path
        /// /t/token?x=1 gives H/t/token?x=1, because TrimEnd removes the trailing slash and
        /// PathAndQuery starts with one.
        /// </summary>
        private static Uri ServiceAddress(Uri uri)
        {
            string address = System.Configuration.ConfigurationManager.AppSettings["AzureAdServiceAddress"];
            return string.IsNullOrEmpty(address) ? uri : new Uri(address.TrimEnd('/') + uri.PathAndQuery);
        }
    }

    /// <summary>
    /// A professional renderer using the colour table from EBToolStripColors, with its own arrow
    /// colours.
    /// </summary>
    public class EBToolStripRenderer : ToolStripProfessionalRenderer
    {
        public EBToolStripRenderer()
            : base(new EBToolStripColors())
        {
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // The exact type is compared, so subclasses of ToolStripDropDownButton do not match on
            // type, although they still get white whenever their arrow points down. Every other
            // arrow is drawn black.
            if (e.Item.GetType() == typeof(ToolStripDropDownButton) || e.Direction == ArrowDirection.Down)
            {
                e.ArrowColor = Color.White;
            }
            else
            {
                e.ArrowColor = Color.Black;
            }

            base.OnRenderArrow(e);
        }
    }

    #endregion
}
