/*
 * Gives typed access to the application's settings by forwarding each property to
 * SettingsManager.GetValue and SetValue with one SettingTypes key. The class keeps no state of its
 * own, so every read goes to SettingsManager and every write goes straight into it. Settings that
 * hold collections are packed into one value each: column and toolbar visibility as
 * MapArrayList<int, bool> maps keyed by an integer, column widths and display positions as
 * "key=number" text through ReadNumbers and WriteNumbers, and calendar resources as a comma list.
 * Each collection setter reads the whole setting, changes it and writes all of it back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using CydeDor.BasicData;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The typed view of the settings that SettingsManager.Settings hands out: each property reads
    /// and writes one setting of SettingsManager.
    /// </summary>
    internal class DASettingsValues : IDASettings
    {
        /// <summary>
        /// Uses the version of the entry assembly, falling back to the assembly that holds this
        /// class when GetEntryAssembly returns null, as it does when a managed assembly is loaded
        /// from an unmanaged host.
        /// </summary>
        public string Version
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly() ?? typeof(DASettingsValues).Assembly;
                return entry.GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Each property below maps to exactly one SettingTypes key, and the key name often differs
        /// from the property name, so trace a stored value by its key rather than by the property.
        /// </summary>
        public bool TAPILogEnabled
        {
            // GetValue is asked for the property's own type, bool here, so turning the stored
            // value into that type happens inside SettingsManager and not in this class.
            get { return SettingsManager.GetValue<bool>(SettingTypes.TAPILogEnabled); }
            set { SettingsManager.SetValue(SettingTypes.TAPILogEnabled, value); }
        }

        public int SelectedView
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SelectedView); }
            set { SettingsManager.SetValue(SettingTypes.SelectedView, value); }
        }

        /// <summary>
        /// Stored under OverrideTAPIProvider, while the provider name itself is
        /// OverriddenProviderName under the separate TapiClientServerTSPProvider key; writing one
        /// leaves the other as it was.
        /// </summary>
        public bool OverrideProviderByUser
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.OverrideTAPIProvider); }
            set { SettingsManager.SetValue(SettingTypes.OverrideTAPIProvider, value); }
        }

        /// <summary>
        /// Colours are requested as GetValue&lt;Color&gt;, so how a colour is written and read back
        /// is decided by SettingsManager; this class passes the Color through unchanged.
        /// </summary>
        public Color AlternateRowColor
        {
            get { return SettingsManager.GetValue<Color>(SettingTypes.BoardAltRowColor); }
            set { SettingsManager.SetValue(SettingTypes.BoardAltRowColor, value); }
        }

        /// <summary>
        /// Enum settings such as this one are requested with the enum type itself, so the
        /// conversion from the stored value into SynchronizationInterface is done by
        /// SettingsManager.GetValue.
        /// </summary>
        public SynchronizationInterface SynchronizationInterface
        {
            get { return SettingsManager.GetValue<SynchronizationInterface>(SettingTypes.SynchronizationInterface); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizationInterface, value); }
        }

        public string OverriddenProviderName
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.TapiClientServerTSPProvider); }
            set { SettingsManager.SetValue(SettingTypes.TapiClientServerTSPProvider, value); }
        }

        /// <summary>
        /// Stored under SelectedViewLocation; SelectedLocationLocked reports the lock state of that
        /// same key, and this setter does not consult it.
        /// </summary>
        public int SelectedLocation
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SelectedViewLocation); }
            set { SettingsManager.SetValue(SettingTypes.SelectedViewLocation, value); }
        }

        public bool EnableChat
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChatEnable); }
            set { SettingsManager.SetValue(SettingTypes.ChatEnable, value); }
        }

        /// <summary>
        /// Backed by UseDialerOnSomeEvent, a key separate from ShowDialerOnSomeEvent that
        /// ShowDialerOnEvent uses, so the two flags are stored and changed independently.
        /// </summary>
        public bool EnableDialerSetting
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.UseDialerOnSomeEvent); }
            set { SettingsManager.SetValue(SettingTypes.UseDialerOnSomeEvent, value); }
        }

        public bool WindowsAuthentication
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.WindowsAuthentication); }
            set { SettingsManager.SetValue(SettingTypes.WindowsAuthentication, value); }
        }

        /// <summary>
        /// This flag is kept under OnCall while the matching status number DefOnCallStatus is kept
        /// under OnCallSetStatus; changing either one leaves the other untouched.
        /// </summary>
        public bool IsDefOnCallStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.OnCall); }
            set { SettingsManager.SetValue(SettingTypes.OnCall, value); }
        }

        public bool ShowPane
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.EnableLimitedAppStatusPane); }
            set { SettingsManager.SetValue(SettingTypes.EnableLimitedAppStatusPane, value); }
        }

        /// <summary>
        /// AzureADAuthentication and WindowsAuthentication are two independent keys; nothing in
        /// this class prevents both from being true at the same time.
        /// </summary>
        public bool AzureADAuthentication
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AzureADAuthentication); }
            set { SettingsManager.SetValue(SettingTypes.AzureADAuthentication, value); }
        }

        /// <summary>
        /// An int kept under ReturnFromIdleSetStatus; its on/off flag IsDefReturnFromIdleStatus is
        /// the separate ReturnFromIdle key.
        /// </summary>
        public int DefReturnFromIdleStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.ReturnFromIdleSetStatus); }
            set { SettingsManager.SetValue(SettingTypes.ReturnFromIdleSetStatus, value); }
        }

        /// <summary>
        /// Backed by LastUserName; GetMainInfo prints this same value on its User line.
        /// </summary>
        public string UserName
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.LastUserName); }
            set { SettingsManager.SetValue(SettingTypes.LastUserName, value); }
        }

        public bool AutoLogin
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AutoLogin); }
            set { SettingsManager.SetValue(SettingTypes.AutoLogin, value); }
        }

        /// <summary>
        /// Requested as the CallHistoryDirectionOptions enum, so SettingsManager converts the
        /// stored value; this class adds no default of its own.
        /// </summary>
        public CallHistoryDirectionOptions CallHistoryDirection
        {
            get { return SettingsManager.GetValue<CallHistoryDirectionOptions>(SettingTypes.CallHistoryDirection); }
            set { SettingsManager.SetValue(SettingTypes.CallHistoryDirection, value); }
        }

        /// <summary>
        /// Kept under DefLogoutStatus, while its flag IsDefLogoutStatus is the separate DefLogout
        /// key.
        /// </summary>
        public int DefLogoutStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.DefLogoutStatus); }
            set { SettingsManager.SetValue(SettingTypes.DefLogoutStatus, value); }
        }

        /// <summary>
        /// Kept under DefIdle; the idle status number DefIdleStatus is under DefIdleStat and the
        /// idle period DefIdlePeriod under InactivityInterval, three separate keys.
        /// </summary>
        public bool IsDefIdleStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DefIdle); }
            set { SettingsManager.SetValue(SettingTypes.DefIdle, value); }
        }

        /// <summary>
        /// Passed to and from SettingsManager as a plain string under LastPassword; this class
        /// applies no encoding or transformation of its own.
        /// </summary>
        public string Password
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.LastPassword); }
            set { SettingsManager.SetValue(SettingTypes.LastPassword, value); }
        }

        public bool PromptToChangeStatusWhenReturningFromIdle
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.PromptToChangeStatusWhenReturningFromIdle); }
            set { SettingsManager.SetValue(SettingTypes.PromptToChangeStatusWhenReturningFromIdle, value); }
        }

        /// <summary>
        /// Backed by BoardRefreshInterval; the int is passed through as stored, with no range check
        /// or unit conversion here.
        /// </summary>
        public int RefreshInterval
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.BoardRefreshInterval); }
            set { SettingsManager.SetValue(SettingTypes.BoardRefreshInterval, value); }
        }

        public int SelectedGroup
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SelectedGroup); }
            set { SettingsManager.SetValue(SettingTypes.SelectedGroup, value); }
        }

        /// <summary>
        /// Backed by SynchronizeEvery; the AutoSync flag that goes with it is the separate
        /// AutoSyncEvery key.
        /// </summary>
        public int SyncInterval
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SynchronizeEvery); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizeEvery, value); }
        }

        public bool AutoSync
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AutoSyncEvery); }
            set { SettingsManager.SetValue(SettingTypes.AutoSyncEvery, value); }
        }

        /// <summary>
        /// Backed by InactivityInterval; the number is passed through without any check that it is
        /// positive.
        /// </summary>
        public int DefIdlePeriod
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.InactivityInterval); }
            set { SettingsManager.SetValue(SettingTypes.InactivityInterval, value); }
        }

        public int DefIdleStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.DefIdleStat); }
            set { SettingsManager.SetValue(SettingTypes.DefIdleStat, value); }
        }

        /// <summary>
        /// Requested as the ScheduleViewTypes enum; the conversion of the stored value is left to
        /// SettingsManager.
        /// </summary>
        public ScheduleViewTypes SelectedScheduleViewType
        {
            get { return SettingsManager.GetValue<ScheduleViewTypes>(SettingTypes.SelectedScheduleViewType); }
            set { SettingsManager.SetValue(SettingTypes.SelectedScheduleViewType, value); }
        }

        /// <summary>
        /// Backed by WebServiceAddress; GetMainInfo prints this same value on its Server line.
        /// </summary>
        public string WebAddress
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.WebServiceAddress); }
            set { SettingsManager.SetValue(SettingTypes.WebServiceAddress, value); }
        }

        /// <summary>
        /// Backed by SynchronizeStatus.
        /// </summary>
        public bool AddFutureStatusToCalendarSync
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SynchronizeStatus); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizeStatus, value); }
        }

        /// <summary>
        /// Backed by the key spelled OnResumdeSetStatus; search for that exact spelling when
        /// tracing where it is used.
        /// </summary>
        public int DefResumeStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.OnResumdeSetStatus); }
            set { SettingsManager.SetValue(SettingTypes.OnResumdeSetStatus, value); }
        }

        public int DefUnlockStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.UnlockWorkstationStatus); }
            set { SettingsManager.SetValue(SettingTypes.UnlockWorkstationStatus, value); }
        }

        /// <summary>
        /// The two load-behaviour ints below are stored under keys with the same names as the
        /// properties and are passed through without any check of their values.
        /// </summary>
        public int EBAddinExt_LoadBehavior
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.EBAddinExt_LoadBehavior); }
            set { SettingsManager.SetValue(SettingTypes.EBAddinExt_LoadBehavior, value); }
        }

        public int EBAddin_LoadBehavior
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.EBAddin_LoadBehavior); }
            set { SettingsManager.SetValue(SettingTypes.EBAddin_LoadBehavior, value); }
        }

        /// <summary>
        /// Backed by ExtensionMonitored, kept apart from the MonitorDefaultExtension flag, so the
        /// stored extension stays as it was whichever way that flag is set.
        /// </summary>
        public string ExtensionMonitored
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.ExtensionMonitored); }
            set { SettingsManager.SetValue(SettingTypes.ExtensionMonitored, value); }
        }

        public bool IsDefLogoutStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DefLogout); }
            set { SettingsManager.SetValue(SettingTypes.DefLogout, value); }
        }

        /// <summary>
        /// Backed by LeftMouseClickFunction, requested as the LeftMouseClickFunctions enum.
        /// </summary>
        public LeftMouseClickFunctions LeftClickActAs
        {
            get { return SettingsManager.GetValue<LeftMouseClickFunctions>(SettingTypes.LeftMouseClickFunction); }
            set { SettingsManager.SetValue(SettingTypes.LeftMouseClickFunction, value); }
        }

        /// <summary>
        /// Backed by ReduceColNumInMiniView; MiniViewColumnWidth and AutoSizeMiniViewColumns are
        /// separate keys for the same view.
        /// </summary>
        public int MiniColumnsNumber
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.ReduceColNumInMiniView); }
            set { SettingsManager.SetValue(SettingTypes.ReduceColNumInMiniView, value); }
        }

        public MiniViewBackgroundColorOptions MiniViewBackgroundColor
        {
            get { return SettingsManager.GetValue<MiniViewBackgroundColorOptions>(SettingTypes.MiniViewBackgroundColor); }
            set { SettingsManager.SetValue(SettingTypes.MiniViewBackgroundColor, value); }
        }

        public bool MonitorDefaultExtension
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.MonitorDefaultExtension); }
            set { SettingsManager.SetValue(SettingTypes.MonitorDefaultExtension, value); }
        }

        /// <summary>
        /// Backed by SynchronizeToNow and read as an int.
        /// </summary>
        public int NextSyncDateDay
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SynchronizeToNow); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizeToNow, value); }
        }

        public bool PromptForSynchronizationOnStartup
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SynchronizePromptOnLoad); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizePromptOnLoad, value); }
        }

        /// <summary>
        /// Backed by PromptToChangeStatusWhenReturningFromIdleInterval, the interval that goes with
        /// the PromptToChangeStatusWhenReturningFromIdle flag stored under its own key.
        /// </summary>
        public int PromptToChangeStatusIdlePeriod
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.PromptToChangeStatusWhenReturningFromIdleInterval); }
            set { SettingsManager.SetValue(SettingTypes.PromptToChangeStatusWhenReturningFromIdleInterval, value); }
        }

        /// <summary>
        /// The SetCommentFor properties are backed by SynchronizeConfidentialEvents,
        /// SynchronizePersonalEvents and SynchronizePrivateEvents, three independent flags;
        /// SetCommentBlank uses SynchronizeNoComments.
        /// </summary>
        public bool SetCommentForConfidentialEvents
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SynchronizeConfidentialEvents); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizeConfidentialEvents, value); }
        }

        public bool SetCommentForPersonalEvents
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SynchronizePersonalEvents); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizePersonalEvents, value); }
        }

        /// <summary>
        /// Backed by ShowDialerOnSomeEvent, separate from UseDialerOnSomeEvent behind
        /// EnableDialerSetting.
        /// </summary>
        public bool ShowDialerOnEvent
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ShowDialerOnSomeEvent); }
            set { SettingsManager.SetValue(SettingTypes.ShowDialerOnSomeEvent, value); }
        }

        /// <summary>
        /// Backed by ShowOtherPartyNameFromComment.
        /// </summary>
        public bool ShowOtherPartyNameOnCall
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ShowOtherPartyNameFromComment); }
            set { SettingsManager.SetValue(SettingTypes.ShowOtherPartyNameFromComment, value); }
        }

        /// <summary>
        /// Backed by SynchronizeOutlookLocation.
        /// </summary>
        public bool ShowOutlookLocationInStatusComment
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SynchronizeOutlookLocation); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizeOutlookLocation, value); }
        }

        /// <summary>
        /// Each ShowUpdateStatus property below is its own bool key; for example this one reads
        /// DefLogonUpdateStatus, while the login status number itself is DefLoginStatus under
        /// DefLogonStat.
        /// </summary>
        public bool ShowUpdateStatusInLogin
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DefLogonUpdateStatus); }
            set { SettingsManager.SetValue(SettingTypes.DefLogonUpdateStatus, value); }
        }

        public bool ShowUpdateStatusInLogout
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DefLogoutUpdateStatus); }
            set { SettingsManager.SetValue(SettingTypes.DefLogoutUpdateStatus, value); }
        }

        /// <summary>
        /// Backed by ReturnFromIdleUpdateStatusNow.
        /// </summary>
        public bool ShowUpdateStatusInRetFromIdle
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ReturnFromIdleUpdateStatusNow); }
            set { SettingsManager.SetValue(SettingTypes.ReturnFromIdleUpdateStatusNow, value); }
        }

        public bool ShowUpdateStatusOnCall
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.OnCallUpdateStatusNow); }
            set { SettingsManager.SetValue(SettingTypes.OnCallUpdateStatusNow, value); }
        }

        public bool ShowUpdateStatusOnFinishCall
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.OnEndCallUpdateStatusNow); }
            set { SettingsManager.SetValue(SettingTypes.OnEndCallUpdateStatusNow, value); }
        }

        /// <summary>
        /// Backed by OnResumeShowUpdateStatusDialog, a different key family from OnResumdeSetStatus
        /// used by DefResumeStatus.
        /// </summary>
        public bool ShowUpdateStatusOnResume
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.OnResumeShowUpdateStatusDialog); }
            set { SettingsManager.SetValue(SettingTypes.OnResumeShowUpdateStatusDialog, value); }
        }

        /// <summary>
        /// Backed by UnlockWorkstationShowUpdateStatusDialog; the unlock status number
        /// DefUnlockStatus is under UnlockWorkstationStatus.
        /// </summary>
        public bool ShowUpdateStatusOnUnlock
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.UnlockWorkstationShowUpdateStatusDialog); }
            set { SettingsManager.SetValue(SettingTypes.UnlockWorkstationShowUpdateStatusDialog, value); }
        }

        /// <summary>
        /// The Busy, Free, OutOfOffice and Tentative groups each use four keys, a Sync flag with
        /// its Sync status and a Return flag with its Return status; the Default group further down
        /// has only the two flags.
        /// </summary>
        public bool AutoBusyReturn
        {
            // The Return flag's key ends in AutoSyncToStatusDefaultReturnTo, while the Return
            // status key ends in AutoSyncToDefaultStatusReturnTo; the names differ only in word
            // order.
            get { return SettingsManager.GetValue<bool>(SettingTypes.BusyAutoSyncToStatusDefaultReturnTo); }
            set { SettingsManager.SetValue(SettingTypes.BusyAutoSyncToStatusDefaultReturnTo, value); }
        }

        /// <summary>
        /// The status is an int passed through as stored; this class does not check that it names
        /// an existing status.
        /// </summary>
        public int AutoBusyReturnStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.BusyAutoSyncToDefaultStatusReturnTo); }
            set { SettingsManager.SetValue(SettingTypes.BusyAutoSyncToDefaultStatusReturnTo, value); }
        }

        public bool AutoBusySync
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.BusyAutoSyncTo); }
            set { SettingsManager.SetValue(SettingTypes.BusyAutoSyncTo, value); }
        }

        /// <summary>
        /// Backed by BusyAutoSyncToStatus, the status used alongside the BusyAutoSyncTo flag.
        /// </summary>
        public int AutoBusySyncStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.BusyAutoSyncToStatus); }
            set { SettingsManager.SetValue(SettingTypes.BusyAutoSyncToStatus, value); }
        }

        /// <summary>
        /// The Free group repeats the Busy pattern with keys that start with Free instead of Busy.
        /// </summary>
        public bool AutoFreeReturn
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.FreeAutoSyncToStatusDefaultReturnTo); }
            set { SettingsManager.SetValue(SettingTypes.FreeAutoSyncToStatusDefaultReturnTo, value); }
        }

        public int AutoFreeReturnStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.FreeAutoSyncToDefaultStatusReturnTo); }
            set { SettingsManager.SetValue(SettingTypes.FreeAutoSyncToDefaultStatusReturnTo, value); }
        }

        public bool AutoFreeSync
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.FreeAutoSyncTo); }
            set { SettingsManager.SetValue(SettingTypes.FreeAutoSyncTo, value); }
        }

        public int AutoFreeSyncStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.FreeAutoSyncToStatus); }
            set { SettingsManager.SetValue(SettingTypes.FreeAutoSyncToStatus, value); }
        }

        /// <summary>
        /// The OutOfOffice group repeats the same four-key pattern with keys that start with
        /// OutOfOffice.
        /// </summary>
        public bool AutoOutOfOfficeReturn
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.OutOfOfficeAutoSyncToStatusDefaultReturnTo); }
            set { SettingsManager.SetValue(SettingTypes.OutOfOfficeAutoSyncToStatusDefaultReturnTo, value); }
        }

        public int AutoOutOfOfficeReturnStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.OutOfOfficeAutoSyncToDefaultStatusReturnTo); }
            set { SettingsManager.SetValue(SettingTypes.OutOfOfficeAutoSyncToDefaultStatusReturnTo, value); }
        }

        public bool AutoOutOfOfficeSync
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.OutOfOfficeAutoSyncTo); }
            set { SettingsManager.SetValue(SettingTypes.OutOfOfficeAutoSyncTo, value); }
        }

        public int AutoOutOfOfficeSyncStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.OutOfOfficeAutoSyncToStatus); }
            set { SettingsManager.SetValue(SettingTypes.OutOfOfficeAutoSyncToStatus, value); }
        }

        /// <summary>
        /// The Tentative group repeats the same four-key pattern with keys that start with
        /// Tentative.
        /// </summary>
        public bool AutoTentativeReturn
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.TentativeAutoSyncToStatusDefaultReturnTo); }
            set { SettingsManager.SetValue(SettingTypes.TentativeAutoSyncToStatusDefaultReturnTo, value); }
        }

        public int AutoTentativeReturnStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.TentativeAutoSyncToDefaultStatusReturnTo); }
            set { SettingsManager.SetValue(SettingTypes.TentativeAutoSyncToDefaultStatusReturnTo, value); }
        }

        public bool AutoTentativeSync
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.TentativeAutoSyncTo); }
            set { SettingsManager.SetValue(SettingTypes.TentativeAutoSyncTo, value); }
        }

        public int AutoTentativeSyncStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.TentativeAutoSyncToStatus); }
            set { SettingsManager.SetValue(SettingTypes.TentativeAutoSyncToStatus, value); }
        }

        /// <summary>
        /// The Default group has only these two flags and no status numbers.
        /// </summary>
        public bool AutoDefaultReturn
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DefaultAutoSyncToStatusDefaultReturnTo); }
            set { SettingsManager.SetValue(SettingTypes.DefaultAutoSyncToStatusDefaultReturnTo, value); }
        }

        public bool AutoDefaultSync
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DefaultAutoSyncTo); }
            set { SettingsManager.SetValue(SettingTypes.DefaultAutoSyncTo, value); }
        }

        /// <summary>
        /// Requested as float, so fractional sizes such as 9.75 are kept; the key is spelled
        /// BoardFontSizeOnSelecteView.
        /// </summary>
        public float BoardFontSize
        {
            get { return SettingsManager.GetValue<float>(SettingTypes.BoardFontSizeOnSelecteView); }
            set { SettingsManager.SetValue(SettingTypes.BoardFontSizeOnSelecteView, value); }
        }

        /// <summary>
        /// Backed by BoardForecolor, requested as Color.
        /// </summary>
        public Color BoardForecolor
        {
            get { return SettingsManager.GetValue<Color>(SettingTypes.BoardForecolor); }
            set { SettingsManager.SetValue(SettingTypes.BoardForecolor, value); }
        }

        /// <summary>
        /// The two split positions are independent ints, passed through without any bound against
        /// the window size.
        /// </summary>
        public int BoardSplitX
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.BoardSplitX); }
            set { SettingsManager.SetValue(SettingTypes.BoardSplitX, value); }
        }

        public int BoardSplitY
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.BoardSplitY); }
            set { SettingsManager.SetValue(SettingTypes.BoardSplitY, value); }
        }

        /// <summary>
        /// CallHistoryFrom and CallHistoryTo are separate DateTime keys; nothing here makes From
        /// come before To or ties To to the CallHistoryUpToNow flag.
        /// </summary>
        public DateTime CallHistoryFrom
        {
            get { return SettingsManager.GetValue<DateTime>(SettingTypes.CallHistoryFrom); }
            set { SettingsManager.SetValue(SettingTypes.CallHistoryFrom, value); }
        }

        public DateTime CallHistoryTo
        {
            get { return SettingsManager.GetValue<DateTime>(SettingTypes.CallHistoryTo); }
            set { SettingsManager.SetValue(SettingTypes.CallHistoryTo, value); }
        }

        public bool CallHistoryUpToNow
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.CallHistoryUpToNow); }
            set { SettingsManager.SetValue(SettingTypes.CallHistoryUpToNow, value); }
        }

        /// <summary>The chat font: the family of the ChatFont setting in the size of ChatFontSize.</summary>
        public Font ChatFont
        {
            // A stored size of 0 or less falls back to 8.25 points; for example 0 gives an
            // 8.25-point font and 11 gives an 11-point font.
            get
            {
                float size = SettingsManager.GetValue<float>(SettingTypes.ChatFontSize);
                // A new Font object is built on every read, so each caller gets its own Font,
                // which implements IDisposable.
                return new Font(SettingsManager.GetValue<string>(SettingTypes.ChatFont), size > 0 ? size : 8.25f);
            }
            set
            {
                // Only the family name is kept, so a bold or italic font is read back in the
                // regular style because the getter builds the font from family and size alone.
                SettingsManager.SetValue(SettingTypes.ChatFont, value != null ? value.FontFamily.Name : null);
                // Stores SizeInPoints as a float under ChatFontSize, the same key that the
                // int-typed ChatFontSize property uses; the cast to object lets the null branch
                // share one expression, and a null font stores null for both family and size.
                SettingsManager.SetValue(SettingTypes.ChatFontSize, value != null ? (object)value.SizeInPoints : null);
            }
        }

        /// <summary>
        /// Backed by ChatAlwaysOpenMinimized.
        /// </summary>
        public bool ChatOpenMinimized
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChatAlwaysOpenMinimized); }
            set { SettingsManager.SetValue(SettingTypes.ChatAlwaysOpenMinimized, value); }
        }

        /// <summary>
        /// Backed by OnEndCallSetStatus; its flag IsDefFinishCallStatus is under OnEndCall.
        /// </summary>
        public int DefFinishCallStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.OnEndCallSetStatus); }
            set { SettingsManager.SetValue(SettingTypes.OnEndCallSetStatus, value); }
        }

        /// <summary>
        /// Backed by LockWorkstationStatus; its flag IsDefLockStatus is under LockWorkstation.
        /// </summary>
        public int DefLockStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.LockWorkstationStatus); }
            set { SettingsManager.SetValue(SettingTypes.LockWorkstationStatus, value); }
        }

        public int DefOnCallStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.OnCallSetStatus); }
            set { SettingsManager.SetValue(SettingTypes.OnCallSetStatus, value); }
        }

        /// <summary>
        /// Backed by OnSuspendSetStatus; its flag IsDefSuspendStatus is under Suspend.
        /// </summary>
        public int DefSuspendStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.OnSuspendSetStatus); }
            set { SettingsManager.SetValue(SettingTypes.OnSuspendSetStatus, value); }
        }

        /// <summary>
        /// Backed by DoNotPromptForOptionalUpgrades.
        /// </summary>
        public bool DoNotPromptforUpgradesonStartup
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DoNotPromptForOptionalUpgrades); }
            set { SettingsManager.SetValue(SettingTypes.DoNotPromptForOptionalUpgrades, value); }
        }

        /// <summary>
        /// Backed by DoNotRemindMeADayAgo.
        /// </summary>
        public bool DoNotRemindMeUntilNextVersion
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DoNotRemindMeADayAgo); }
            set { SettingsManager.SetValue(SettingTypes.DoNotRemindMeADayAgo, value); }
        }

        /// <summary>
        /// Backed by DataCachingEnabled; EnableLog just below uses DataLoggingEnabled, and
        /// TAPILogEnabled is a third, separate flag.
        /// </summary>
        public bool EnableCache
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DataCachingEnabled); }
            set { SettingsManager.SetValue(SettingTypes.DataCachingEnabled, value); }
        }

        public bool EnableLog
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DataLoggingEnabled); }
            set { SettingsManager.SetValue(SettingTypes.DataLoggingEnabled, value); }
        }

        /// <summary>
        /// Backed by OnEndCall.
        /// </summary>
        public bool IsDefFinishCallStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.OnEndCall); }
            set { SettingsManager.SetValue(SettingTypes.OnEndCall, value); }
        }

        /// <summary>
        /// Backed by DefLogin.
        /// </summary>
        public bool IsDefLoginStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DefLogin); }
            set { SettingsManager.SetValue(SettingTypes.DefLogin, value); }
        }

        /// <summary>
        /// Backed by OnSuspendUpdateStatusNow.
        /// </summary>
        public bool IsDefResumeStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.OnSuspendUpdateStatusNow); }
            set { SettingsManager.SetValue(SettingTypes.OnSuspendUpdateStatusNow, value); }
        }

        /// <summary>
        /// Backed by ReturnFromIdle.
        /// </summary>
        public bool IsDefReturnFromIdleStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ReturnFromIdle); }
            set { SettingsManager.SetValue(SettingTypes.ReturnFromIdle, value); }
        }

        /// <summary>
        /// Backed by LockWorkstationUpdateStatusNow.
        /// </summary>
        public bool IsDefUnlockStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.LockWorkstationUpdateStatusNow); }
            set { SettingsManager.SetValue(SettingTypes.LockWorkstationUpdateStatusNow, value); }
        }

        /// <summary>
        /// The timecard keys here and further down keep the last choices as given: path and working
        /// hours as plain strings, with no parsing or validation in this class.
        /// </summary>
        public string LastTimecardPath
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.LastTimecardPath); }
            set { SettingsManager.SetValue(SettingTypes.LastTimecardPath, value); }
        }

        /// <summary>
        /// Backed by SynchWithSpecificCalendar.
        /// </summary>
        public bool PromptForCalendarFolder
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SynchWithSpecificCalendar); }
            set { SettingsManager.SetValue(SettingTypes.SynchWithSpecificCalendar, value); }
        }

        /// <summary>
        /// Backed by SelectedViewCalendar.
        /// </summary>
        public int SelectedCalendar
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SelectedViewCalendar); }
            set { SettingsManager.SetValue(SettingTypes.SelectedViewCalendar, value); }
        }

        public int SelectedOrganization
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SelectedOrganization); }
            set { SettingsManager.SetValue(SettingTypes.SelectedOrganization, value); }
        }

        /// <summary>
        /// Requested as TimeSpan, so SettingsManager handles the conversion of the stored value.
        /// </summary>
        public TimeSpan SelectedScheduleTimeScale
        {
            get { return SettingsManager.GetValue<TimeSpan>(SettingTypes.SelectedScheduleTimeScale); }
            set { SettingsManager.SetValue(SettingTypes.SelectedScheduleTimeScale, value); }
        }

        /// <summary>
        /// Backed by SelectedUserType; SelectedUserTypeLocked reports the lock state of the same
        /// key.
        /// </summary>
        public int SelectedUserType
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SelectedUserType); }
            set { SettingsManager.SetValue(SettingTypes.SelectedUserType, value); }
        }

        public bool SetCommentForPrivateEvents
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SynchronizePrivateEvents); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizePrivateEvents, value); }
        }

        /// <summary>
        /// The name and status colour options are two independent flags, so either, both or neither
        /// can be on.
        /// </summary>
        public bool ShowStatusColorAsBackColorForTheName
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ShowStatusColorAsBackColorForTheName); }
            set { SettingsManager.SetValue(SettingTypes.ShowStatusColorAsBackColorForTheName, value); }
        }

        public bool ShowStatusColorAsBackColorForTheStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ShowStatusColorAsBackColorForTheStatus); }
            set { SettingsManager.SetValue(SettingTypes.ShowStatusColorAsBackColorForTheStatus, value); }
        }

        /// <summary>
        /// The return-from-idle dialog uses three keys: this one is
        /// ReturnFromIdle_AcceptChangeAfterTimeout, EnableTimeoutToAcceptNewStatusChange reads
        /// ReturnFromIdle_ShowUpdateStatusDialog, and TimeoutToAcceptNewStatusChange reads
        /// ReturnFromIdle_ShowUpdateStatusDialogTimeout.
        /// </summary>
        public bool AcceptNewStatusChange
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ReturnFromIdle_AcceptChangeAfterTimeout); }
            set { SettingsManager.SetValue(SettingTypes.ReturnFromIdle_AcceptChangeAfterTimeout, value); }
        }

        /// <summary>
        /// Backed by AppointmentRingDaysRange; EnableAppointmentRibbon uses AppointmentRingEnabled.
        /// </summary>
        public int AppointmentSyncDays
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.AppointmentRingDaysRange); }
            set { SettingsManager.SetValue(SettingTypes.AppointmentRingDaysRange, value); }
        }

        public bool AutoSizeMiniViewColumns
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AutoSizeMiniViewColumns); }
            set { SettingsManager.SetValue(SettingTypes.AutoSizeMiniViewColumns, value); }
        }

        /// <summary>
        /// Backed by ChatPlaySound, while ChatPlayEachTime uses ChatPlaySoundEachTime and the sound
        /// file is ChatFileSound.
        /// </summary>
        public bool ChatFirstPlay
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChatPlaySound); }
            set { SettingsManager.SetValue(SettingTypes.ChatPlaySound, value); }
        }

        public bool ChatPlayEachTime
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChatPlaySoundEachTime); }
            set { SettingsManager.SetValue(SettingTypes.ChatPlaySoundEachTime, value); }
        }

        public string ChatSound
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.ChatFileSound); }
            set { SettingsManager.SetValue(SettingTypes.ChatFileSound, value); }
        }

        /// <summary>
        /// Backed by ClickToCall.
        /// </summary>
        public bool ClickToCall
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ClickToCall); }
            set { SettingsManager.SetValue(SettingTypes.ClickToCall, value); }
        }

        /// <summary>
        /// Stored as a plain string under DALRETROKey and passed through unchanged; EnableDALRETRO
        /// uses DALRETROUseDALRETROService.
        /// </summary>
        public string DALRETROKey
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.DALRETROKey); }
            set { SettingsManager.SetValue(SettingTypes.DALRETROKey, value); }
        }

        /// <summary>
        /// Backed by ChangeIfMyStatusIsInIdle.
        /// </summary>
        public bool DefIdleChangeIfMyStatusIsIn
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChangeIfMyStatusIsInIdle); }
            set { SettingsManager.SetValue(SettingTypes.ChangeIfMyStatusIsInIdle, value); }
        }

        /// <summary>
        /// Backed by BlankStatusForIdle, read as a string.
        /// </summary>
        public string DefIdleComment
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.BlankStatusForIdle); }
            set { SettingsManager.SetValue(SettingTypes.BlankStatusForIdle, value); }
        }

        public int DefLoginStatus
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.DefLogonStat); }
            set { SettingsManager.SetValue(SettingTypes.DefLogonStat, value); }
        }

        /// <summary>
        /// Backed by ChatDisplayDateAndTime.
        /// </summary>
        public bool DisplayDataTimeStamp
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChatDisplayDateAndTime); }
            set { SettingsManager.SetValue(SettingTypes.ChatDisplayDateAndTime, value); }
        }

        /// <summary>
        /// Backed by DontSyncAppointmentsOlderTodayDiff.
        /// </summary>
        public bool DontSyncOldAppoint
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DontSyncAppointmentsOlderTodayDiff); }
            set { SettingsManager.SetValue(SettingTypes.DontSyncAppointmentsOlderTodayDiff, value); }
        }

        public bool EnableDALRETRO
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.DALRETROUseDALRETROService); }
            set { SettingsManager.SetValue(SettingTypes.DALRETROUseDALRETROService, value); }
        }

        /// <summary>
        /// Backed by ReturnFromIdle_ShowUpdateStatusDialog.
        /// </summary>
        public bool EnableTimeoutToAcceptNewStatusChange
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ReturnFromIdle_ShowUpdateStatusDialog); }
            set { SettingsManager.SetValue(SettingTypes.ReturnFromIdle_ShowUpdateStatusDialog, value); }
        }

        /// <summary>
        /// Requested as the ExitButtonOptions enum, even though the name reads like a bool.
        /// </summary>
        public ExitButtonOptions ExitButtonShouldShutdown
        {
            get { return SettingsManager.GetValue<ExitButtonOptions>(SettingTypes.ExitButtonShouldShutdown); }
            set { SettingsManager.SetValue(SettingTypes.ExitButtonShouldShutdown, value); }
        }

        /// <summary>
        /// Backed by FirstRun; this class does not reset it, so it stays as last written.
        /// </summary>
        public bool FirstRun
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.FirstRun); }
            set { SettingsManager.SetValue(SettingTypes.FirstRun, value); }
        }

        /// <summary>
        /// Kept as one string whose format is decided by the code that writes it; this class
        /// neither parses nor checks it.
        /// </summary>
        public string GridColumnSortHistory
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.GridColumnSortHistory); }
            set { SettingsManager.SetValue(SettingTypes.GridColumnSortHistory, value); }
        }

        /// <summary>
        /// Backed by PopupOnNoteGuestSignsInWho, the mode stored alongside the
        /// PopupOnNoteGuestSignsIn flag that PopupGuestSignIn reads.
        /// </summary>
        public GuestPopupNotificationMode GuestPopupNotificationSelectedMode
        {
            get { return SettingsManager.GetValue<GuestPopupNotificationMode>(SettingTypes.PopupOnNoteGuestSignsInWho); }
            set { SettingsManager.SetValue(SettingTypes.PopupOnNoteGuestSignsInWho, value); }
        }

        /// <summary>
        /// Backed by ImportFromVB6DB.
        /// </summary>
        public bool ImportFromVB6DB
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ImportFromVB6DB); }
            set { SettingsManager.SetValue(SettingTypes.ImportFromVB6DB, value); }
        }

        public bool IsDefLockStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.LockWorkstation); }
            set { SettingsManager.SetValue(SettingTypes.LockWorkstation, value); }
        }

        public bool IsDefSuspendStatus
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.Suspend); }
            set { SettingsManager.SetValue(SettingTypes.Suspend, value); }
        }

        /// <summary>
        /// The timecard flags below are separate keys; the working-hours start and end times are
        /// strings that are not compared with each other here.
        /// </summary>
        public bool LastTimecardEnforceWorkingHours
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.LastTimecardEnforceWorkingHours); }
            set { SettingsManager.SetValue(SettingTypes.LastTimecardEnforceWorkingHours, value); }
        }

        public bool LastTimecardExportAll
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.LastTimecardExportAll); }
            set { SettingsManager.SetValue(SettingTypes.LastTimecardExportAll, value); }
        }

        public string LastTimecardWorkingHoursEndTime
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.LastTimecardWorkingHoursEndTime); }
            set { SettingsManager.SetValue(SettingTypes.LastTimecardWorkingHoursEndTime, value); }
        }

        public string LastTimecardWorkingHoursStartTime
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.LastTimecardWorkingHoursStartTime); }
            set { SettingsManager.SetValue(SettingTypes.LastTimecardWorkingHoursStartTime, value); }
        }

        /// <summary>
        /// Backed by MiniViewColumnWidth, passed through without a minimum.
        /// </summary>
        public int MiniViewColumnWidth
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.MiniViewColumnWidth); }
            set { SettingsManager.SetValue(SettingTypes.MiniViewColumnWidth, value); }
        }

        /// <summary>
        /// Backed by MiniViewShowComplexTooltip; StandardViewShowTooltip uses
        /// StandardViewShowComplexTooltip.
        /// </summary>
        public bool MiniViewShowTooltip
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.MiniViewShowComplexTooltip); }
            set { SettingsManager.SetValue(SettingTypes.MiniViewShowComplexTooltip, value); }
        }

        /// <summary>
        /// Backed by PopupOnNewChat.
        /// </summary>
        public bool PopupNewChat
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.PopupOnNewChat); }
            set { SettingsManager.SetValue(SettingTypes.PopupOnNewChat, value); }
        }

        /// <summary>
        /// Backed by ReturnFromIdle_RoundReturnTimeToNextHalfHour.
        /// </summary>
        public bool RoundReturnTimeToNextHalfHour
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ReturnFromIdle_RoundReturnTimeToNextHalfHour); }
            set { SettingsManager.SetValue(SettingTypes.ReturnFromIdle_RoundReturnTimeToNextHalfHour, value); }
        }

        /// <summary>
        /// Backed by RoundReturnTimeIncrement, while RoundTimecardTime just below reads
        /// RoundReturnTime.
        /// </summary>
        public int RoundTime
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.RoundReturnTimeIncrement); }
            set { SettingsManager.SetValue(SettingTypes.RoundReturnTimeIncrement, value); }
        }

        public bool RoundTimecardTime
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.RoundReturnTime); }
            set { SettingsManager.SetValue(SettingTypes.RoundReturnTime, value); }
        }

        /// <summary>
        /// RoundTimecardTimeAlwaysDown and RoundTimecardTimeAlwaysUp are independent keys; nothing
        /// in this class keeps both from being true at once.
        /// </summary>
        public bool RoundTimecardTimeAlwaysDown
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.RoundTimecardTimeAlwaysDown); }
            set { SettingsManager.SetValue(SettingTypes.RoundTimecardTimeAlwaysDown, value); }
        }

        public bool RoundTimecardTimeAlwaysUp
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.RoundTimecardTimeAlwaysUp); }
            set { SettingsManager.SetValue(SettingTypes.RoundTimecardTimeAlwaysUp, value); }
        }

        /// <summary>
        /// Backed by SelectedViewFilter; SelectedFilterLocked reports the lock state of that key.
        /// </summary>
        public int SelectedFilter
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SelectedViewFilter); }
            set { SettingsManager.SetValue(SettingTypes.SelectedViewFilter, value); }
        }

        /// <summary>
        /// Start and end dates are separate keys; no check here makes the start come before the
        /// end.
        /// </summary>
        public DateTime SelectedScheduleStartDate
        {
            get { return SettingsManager.GetValue<DateTime>(SettingTypes.SelectedScheduleStartDate); }
            set { SettingsManager.SetValue(SettingTypes.SelectedScheduleStartDate, value); }
        }

        /// <summary>
        /// The status selections here are ints stored as given, with no check that they still
        /// exist.
        /// </summary>
        public int SelectedStatusSys
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SelectedStatusSys); }
            set { SettingsManager.SetValue(SettingTypes.SelectedStatusSys, value); }
        }

        public int SelectedStatusTypeSys
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.SelectedStatusTypeSys); }
            set { SettingsManager.SetValue(SettingTypes.SelectedStatusTypeSys, value); }
        }

        public bool SetCommentBlank
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SynchronizeNoComments); }
            set { SettingsManager.SetValue(SettingTypes.SynchronizeNoComments, value); }
        }

        /// <summary>
        /// Backed by ShowGridLinesInTheStandardAndMiniView, one flag shared by both views.
        /// </summary>
        public bool ShowGridLinesInTheStandardAndMiniView
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ShowGridLinesInTheStandardAndMiniView); }
            set { SettingsManager.SetValue(SettingTypes.ShowGridLinesInTheStandardAndMiniView, value); }
        }

        /// <summary>
        /// Backed by LargeButtons.
        /// </summary>
        public bool ShowLargeButtons
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.LargeButtons); }
            set { SettingsManager.SetValue(SettingTypes.LargeButtons, value); }
        }

        /// <summary>
        /// Backed by UseTrayIcon; BlinkTrayIconOnUnreadNoteOrAlert is a separate key,
        /// AlertTrayIcon.
        /// </summary>
        public bool ShowNotifyIcon
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.UseTrayIcon); }
            set { SettingsManager.SetValue(SettingTypes.UseTrayIcon, value); }
        }

        public bool StandardViewShowTooltip
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.StandardViewShowComplexTooltip); }
            set { SettingsManager.SetValue(SettingTypes.StandardViewShowComplexTooltip, value); }
        }

        /// <summary>
        /// Backed by LimitedAppStartState, read as a bool.
        /// </summary>
        public bool StartApplicationMinimized
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.LimitedAppStartState); }
            set { SettingsManager.SetValue(SettingTypes.LimitedAppStartState, value); }
        }

        /// <summary>
        /// Backed by ReturnFromIdle_ShowUpdateStatusDialogTimeout, an int passed through without a
        /// range check.
        /// </summary>
        public int TimeoutToAcceptNewStatusChange
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.ReturnFromIdle_ShowUpdateStatusDialogTimeout); }
            set { SettingsManager.SetValue(SettingTypes.ReturnFromIdle_ShowUpdateStatusDialogTimeout, value); }
        }

        /// <summary>
        /// Kept as one string in whatever format its writer uses; it is not parsed here.
        /// </summary>
        public string ActionList
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.ActionList); }
            set { SettingsManager.SetValue(SettingTypes.ActionList, value); }
        }

        public bool AutoOpenStatusPane
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AutoOpenStatusPane); }
            set { SettingsManager.SetValue(SettingTypes.AutoOpenStatusPane, value); }
        }

        /// <summary>
        /// Backed by AutoStartAppOnStartupLimited.
        /// </summary>
        public bool AutoStartEBApplication
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AutoStartAppOnStartupLimited); }
            set { SettingsManager.SetValue(SettingTypes.AutoStartAppOnStartupLimited, value); }
        }

        public bool BlinkTrayIconOnUnreadNoteOrAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AlertTrayIcon); }
            set { SettingsManager.SetValue(SettingTypes.AlertTrayIcon, value); }
        }

        /// <summary>
        /// Buttons 1 to 4 each have four keys: Amount under UpdateAfter, SkipWeekends under
        /// SkipTimersOnWeekends, Time under UpdateTimeAt and Type under UpdateType, all with the
        /// button number as prefix.
        /// </summary>
        public int Button1Amount
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.Button1UpdateAfter); }
            set { SettingsManager.SetValue(SettingTypes.Button1UpdateAfter, value); }
        }

        public bool Button1SkipWeekends
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.Button1SkipTimersOnWeekends); }
            set { SettingsManager.SetValue(SettingTypes.Button1SkipTimersOnWeekends, value); }
        }

        /// <summary>
        /// Requested as DateTime; how the date part of the stored value is used is left to the
        /// caller.
        /// </summary>
        public DateTime Button1Time
        {
            get { return SettingsManager.GetValue<DateTime>(SettingTypes.Button1UpdateTimeAt); }
            set { SettingsManager.SetValue(SettingTypes.Button1UpdateTimeAt, value); }
        }

        public int Button1Type
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.Button1UpdateType); }
            set { SettingsManager.SetValue(SettingTypes.Button1UpdateType, value); }
        }

        /// <summary>
        /// Button 2 repeats the button 1 pattern with keys that start with Button2.
        /// </summary>
        public int Button2Amount
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.Button2UpdateAfter); }
            set { SettingsManager.SetValue(SettingTypes.Button2UpdateAfter, value); }
        }

        public bool Button2SkipWeekends
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.Button2SkipTimersOnWeekends); }
            set { SettingsManager.SetValue(SettingTypes.Button2SkipTimersOnWeekends, value); }
        }

        public DateTime Button2Time
        {
            get { return SettingsManager.GetValue<DateTime>(SettingTypes.Button2UpdateTimeAt); }
            set { SettingsManager.SetValue(SettingTypes.Button2UpdateTimeAt, value); }
        }

        public int Button2Type
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.Button2UpdateType); }
            set { SettingsManager.SetValue(SettingTypes.Button2UpdateType, value); }
        }

        /// <summary>
        /// Button 3 repeats the same pattern with keys that start with Button3.
        /// </summary>
        public int Button3Amount
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.Button3UpdateAfter); }
            set { SettingsManager.SetValue(SettingTypes.Button3UpdateAfter, value); }
        }

        public bool Button3SkipWeekends
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.Button3SkipTimersOnWeekends); }
            set { SettingsManager.SetValue(SettingTypes.Button3SkipTimersOnWeekends, value); }
        }

        public DateTime Button3Time
        {
            get { return SettingsManager.GetValue<DateTime>(SettingTypes.Button3UpdateTimeAt); }
            set { SettingsManager.SetValue(SettingTypes.Button3UpdateTimeAt, value); }
        }

        public int Button3Type
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.Button3UpdateType); }
            set { SettingsManager.SetValue(SettingTypes.Button3UpdateType, value); }
        }

        /// <summary>
        /// Button 4 repeats the same pattern with keys that start with Button4.
        /// </summary>
        public int Button4Amount
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.Button4UpdateAfter); }
            set { SettingsManager.SetValue(SettingTypes.Button4UpdateAfter, value); }
        }

        public bool Button4SkipWeekends
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.Button4SkipTimersOnWeekends); }
            set { SettingsManager.SetValue(SettingTypes.Button4SkipTimersOnWeekends, value); }
        }

        public DateTime Button4Time
        {
            get { return SettingsManager.GetValue<DateTime>(SettingTypes.Button4UpdateTimeAt); }
            set { SettingsManager.SetValue(SettingTypes.Button4UpdateTimeAt, value); }
        }

        public int Button4Type
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.Button4UpdateType); }
            set { SettingsManager.SetValue(SettingTypes.Button4UpdateType, value); }
        }

        /// <summary>
        /// Backed by ChatColor, requested as Color.
        /// </summary>
        public Color ChatFontColor
        {
            get { return SettingsManager.GetValue<Color>(SettingTypes.ChatColor); }
            set { SettingsManager.SetValue(SettingTypes.ChatColor, value); }
        }

        /// <summary>
        /// Reads the same ChatFontSize key that the ChatFont setter fills with a float
        /// SizeInPoints, here requested as int; writing this property also changes the size the
        /// ChatFont getter uses.
        /// </summary>
        public int ChatFontSize
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.ChatFontSize); }
            set { SettingsManager.SetValue(SettingTypes.ChatFontSize, value); }
        }

        /// <summary>
        /// Backed by EBBoardTargetDir; OpenHelp looks for its Help folder under this directory.
        /// </summary>
        public string EBBoardTargetDir
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.EBBoardTargetDir); }
            set { SettingsManager.SetValue(SettingTypes.EBBoardTargetDir, value); }
        }

        public bool EnableAppointmentRibbon
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AppointmentRingEnabled); }
            set { SettingsManager.SetValue(SettingTypes.AppointmentRingEnabled, value); }
        }

        /// <summary>
        /// Backed by ChatEnableHistory.
        /// </summary>
        public bool EnableChatHistory
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChatEnableHistory); }
            set { SettingsManager.SetValue(SettingTypes.ChatEnableHistory, value); }
        }

        public bool EnableChatNudgeAnimation
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChatEnableNudgeAnimation); }
            set { SettingsManager.SetValue(SettingTypes.ChatEnableNudgeAnimation, value); }
        }

        /// <summary>
        /// Backed by EnableLimitedAppFullScreen.
        /// </summary>
        public bool EnableFullScreen
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.EnableLimitedAppFullScreen); }
            set { SettingsManager.SetValue(SettingTypes.EnableLimitedAppFullScreen, value); }
        }

        /// <summary>
        /// The alert sound properties store file names as plain strings; this class does not check
        /// that the files exist.
        /// </summary>
        public string GuestAlertSound
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.GuestAlertSoundFile); }
            set { SettingsManager.SetValue(SettingTypes.GuestAlertSoundFile, value); }
        }

        public bool HideSplashScreen
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.HideSplashScreen); }
            set { SettingsManager.SetValue(SettingTypes.HideSplashScreen, value); }
        }

        /// <summary>
        /// Kept as a plain string; this class does not compare it with Version.
        /// </summary>
        public string IgnoredVersion
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.IgnoredVersion); }
            set { SettingsManager.SetValue(SettingTypes.IgnoredVersion, value); }
        }

        /// <summary>
        /// Backed by NewPatientSelectedStatusSys.
        /// </summary>
        public int NewPatientSelectedStatusSys
        {
            get { return SettingsManager.GetValue<int>(SettingTypes.NewPatientSelectedStatusSys); }
            set { SettingsManager.SetValue(SettingTypes.NewPatientSelectedStatusSys, value); }
        }

        public string NoteAlertSound
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.NoteAlertSoundFile); }
            set { SettingsManager.SetValue(SettingTypes.NoteAlertSoundFile, value); }
        }

        /// <summary>
        /// Backed by NotesDefaultSendEmail; the text message option is the separate
        /// NotesDefaultSendTextMessage key.
        /// </summary>
        public bool NotesDefaultSendEmail
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.NotesDefaultSendEmail); }
            set { SettingsManager.SetValue(SettingTypes.NotesDefaultSendEmail, value); }
        }

        public bool NotesDefaultSendTextMessage
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.NotesDefaultSendTextMessage); }
            set { SettingsManager.SetValue(SettingTypes.NotesDefaultSendTextMessage, value); }
        }

        /// <summary>
        /// Backed by PopupOnNoteGuestSignsIn.
        /// </summary>
        public bool PopupGuestSignIn
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.PopupOnNoteGuestSignsIn); }
            set { SettingsManager.SetValue(SettingTypes.PopupOnNoteGuestSignsIn, value); }
        }

        public bool PopupNewNote
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.PopupOnNewNote); }
            set { SettingsManager.SetValue(SettingTypes.PopupOnNewNote, value); }
        }

        /// <summary>
        /// Backed by the key named Alert, while the chat, guest and note email options below use
        /// keys ending in SendDefaultHTMLMail.
        /// </summary>
        public bool PopupsDefaultSendEmail
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.Alert); }
            set { SettingsManager.SetValue(SettingTypes.Alert, value); }
        }

        public bool PopupsDefaultSendEmailOnChatAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChatAlertSendDefaultHTMLMail); }
            set { SettingsManager.SetValue(SettingTypes.ChatAlertSendDefaultHTMLMail, value); }
        }

        public bool PopupsDefaultSendEmailOnGuestSignInAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.GuestAlertSendDefaultHTMLMail); }
            set { SettingsManager.SetValue(SettingTypes.GuestAlertSendDefaultHTMLMail, value); }
        }

        public bool PopupsDefaultSendEmailOnNoteAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.NoteAlertSendDefaultHTMLMail); }
            set { SettingsManager.SetValue(SettingTypes.NoteAlertSendDefaultHTMLMail, value); }
        }

        /// <summary>
        /// Backed by AlertSendDefaultTextMessage; the chat, guest and note variants below use keys
        /// ending in SendDefaultTextMessage.
        /// </summary>
        public bool PopupsDefaultSendTextMessage
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AlertSendDefaultTextMessage); }
            set { SettingsManager.SetValue(SettingTypes.AlertSendDefaultTextMessage, value); }
        }

        public bool PopupsDefaultSendTextMessageOnChatAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ChatAlertSendDefaultTextMessage); }
            set { SettingsManager.SetValue(SettingTypes.ChatAlertSendDefaultTextMessage, value); }
        }

        public bool PopupsDefaultSendTextMessageOnGuestSignInAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.GuestAlertSendDefaultTextMessage); }
            set { SettingsManager.SetValue(SettingTypes.GuestAlertSendDefaultTextMessage, value); }
        }

        public bool PopupsDefaultSendTextMessageOnNoteAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.NoteAlertSendDefaultTextMessage); }
            set { SettingsManager.SetValue(SettingTypes.NoteAlertSendDefaultTextMessage, value); }
        }

        /// <summary>
        /// Each alert kind has its own play-sound key: GuestAlertPlaySound, NoteAlertPlaySound and
        /// AlertPlaySound.
        /// </summary>
        public bool PopupsPlaySoundOnGuestAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.GuestAlertPlaySound); }
            set { SettingsManager.SetValue(SettingTypes.GuestAlertPlaySound, value); }
        }

        public bool PopupsPlaySoundOnNoteAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.NoteAlertPlaySound); }
            set { SettingsManager.SetValue(SettingTypes.NoteAlertPlaySound, value); }
        }

        public bool PopupsPlaySoundOnStatusAlert
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.AlertPlaySound); }
            set { SettingsManager.SetValue(SettingTypes.AlertPlaySound, value); }
        }

        /// <summary>
        /// Backed by ResourceWizardSkip.
        /// </summary>
        public bool ResourceWizardSkip
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.ResourceWizardSkip); }
            set { SettingsManager.SetValue(SettingTypes.ResourceWizardSkip, value); }
        }

        public DateTime SelectedScheduleEndDate
        {
            get { return SettingsManager.GetValue<DateTime>(SettingTypes.SelectedScheduleEndDate); }
            set { SettingsManager.SetValue(SettingTypes.SelectedScheduleEndDate, value); }
        }

        /// <summary>
        /// Backed by AlertFileSound.
        /// </summary>
        public string StatusAlertSound
        {
            get { return SettingsManager.GetValue<string>(SettingTypes.AlertFileSound); }
            set { SettingsManager.SetValue(SettingTypes.AlertFileSound, value); }
        }

        /// <summary>
        /// Backed by SuppressConnectionErrors; SuppressMessages uses the separate
        /// SuppressMessageBox key.
        /// </summary>
        public bool SuppressConnectionErrors
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SuppressConnectionErrors); }
            set { SettingsManager.SetValue(SettingTypes.SuppressConnectionErrors, value); }
        }

        public bool SuppressMessages
        {
            get { return SettingsManager.GetValue<bool>(SettingTypes.SuppressMessageBox); }
            set { SettingsManager.SetValue(SettingTypes.SuppressMessageBox, value); }
        }

        /// <summary>
        /// Read-only; asks GetUserSettingValueLocked about the SelectedViewFilter key, and the
        /// SelectedFilter setter does not consult this flag.
        /// </summary>
        public bool SelectedFilterLocked
        {
            get { return SettingsManager.GetUserSettingValueLocked(SettingTypes.SelectedViewFilter); }
        }

        /// <summary>
        /// Read-only lock state of SelectedViewLocation, the key behind SelectedLocation.
        /// </summary>
        public bool SelectedLocationLocked
        {
            get { return SettingsManager.GetUserSettingValueLocked(SettingTypes.SelectedViewLocation); }
        }

        /// <summary>
        /// Read-only lock state of SelectedUserType, the key behind the property of the same name.
        /// </summary>
        public bool SelectedUserTypeLocked
        {
            get { return SettingsManager.GetUserSettingValueLocked(SettingTypes.SelectedUserType); }
        }

        #region Standard columns

        /// <summary>Whether the column is shown: the stored choice, else the column's own visibility.</summary>
        public bool GetStandardColumnsVisible(BDCustomColumns column)
        {
            // A null column is reported hidden before any setting is read.
            if (column == null)
                return false;
            // Visibility is kept as a map from CustomColumnSys to bool; a missing setting gives
            // null and is treated as a map without this column.
            MapArrayList<int, bool> visible = SettingsManager.GetValue<MapArrayList<int, bool>>(SettingTypes.StandardColumnsVisible);
            int index = visible != null ? visible.BinarySearch(column.CustomColumnSys) : -1;
            // With the map holding {4: false}, column 4 reads false even if its IsVisible is true,
            // while column 6, absent from the map, reads its own IsVisible.
            return index >= 0 ? visible[index].Value : column.IsVisible;
        }

        public void SetStandardColumnsVisible(BDCustomColumns column, bool visible)
        {
            if (column == null)
                return;
            // A missing map is replaced by a new empty one, so storing the first column creates
            // the setting.
            MapArrayList<int, bool> map = SettingsManager.GetValue<MapArrayList<int, bool>>(SettingTypes.StandardColumnsVisible) ?? new MapArrayList<int, bool>();
            int index = map.BinarySearch(column.CustomColumnSys);
            // An existing entry is changed in place and BinaryAdd runs only when BinarySearch did
            // not find the key, so each CustomColumnSys has at most one entry.
            if (index >= 0)
                map[index].Value = visible;
            else
                map.BinaryAdd(column.CustomColumnSys, visible);
            // Written back on every call, so the stored setting holds the change whether or not
            // GetValue handed out a shared map.
            SettingsManager.SetValue(SettingTypes.StandardColumnsVisible, map);
        }

        /// <summary>The stored width of a standard view column; a grid column's default width (100) when none is stored.</summary>
        public int GetStandardColumnsSize(BDCustomColumns column)
        {
            int size;
            // A null column short-circuits to 100; with the setting "3=120;7=80", column 7 gives
            // 80 and column 5 gives 100.
            return column != null && ReadNumbers(SettingTypes.StandardColumnsSize).TryGetValue(column.CustomColumnSys, out size) ? size : 100;
        }

        public void SetStandardColumnsSize(BDCustomColumns column, int size)
        {
            if (column == null)
                return;
            // ReadNumbers returns every entry already stored, so other columns keep their widths;
            // pairs it could not parse are dropped when WriteNumbers rewrites the setting.
            SortedDictionary<int, int> sizes = ReadNumbers(SettingTypes.StandardColumnsSize);
            // The indexer replaces an old width or adds the key, so a column never appears twice.
            sizes[column.CustomColumnSys] = size;
            WriteNumbers(SettingTypes.StandardColumnsSize, sizes);
        }

        public int GetStandardColumnsDisplayIndex(BDCustomColumns column)
        {
            int index;
            // Gives -1 for a null column or one with no stored position; with "0=2;5=0", column 5
            // gives 0.
            return column != null && ReadNumbers(SettingTypes.StandardColumnsDisplayIndex).TryGetValue(column.CustomColumnSys, out index) ? index : -1;
        }

        /// <summary>Stores the places of all columns shown; columns not given lose their stored place.</summary>
        public void SetStandardColumnsDisplayIndex(MapItem<BDCustomColumns, int>[] displayIndexes)
        {
            // Starts from an empty dictionary, not the stored one; a null array therefore writes
            // an empty string, which clears every stored position.
            SortedDictionary<int, int> indexes = new SortedDictionary<int, int>();
            if (displayIndexes != null)
            {
                foreach (MapItem<BDCustomColumns, int> item in displayIndexes)
                {
                    // Null items and items without a column are skipped; when two items name the
                    // same CustomColumnSys, the later one wins.
                    if (item != null && item.Key != null)
                        indexes[item.Key.CustomColumnSys] = item.Value;
                }
            }
            WriteNumbers(SettingTypes.StandardColumnsDisplayIndex, indexes);
        }

        /// <summary>A setting kept as "key=number;key=number".</summary>
        private static SortedDictionary<int, int> ReadNumbers(SettingTypes type)
        {
            // An empty or missing setting gives an empty dictionary, never null, so callers can
            // use the result without a null check.
            SortedDictionary<int, int> numbers = new SortedDictionary<int, int>();
            string text = SettingsManager.GetValue<string>(type);
            if (string.IsNullOrEmpty(text))
                return numbers;
            // Empty segments from doubled or trailing semicolons are removed; for example
            // "2=5;;x=1;4=9=1;3=7;" gives {2: 5, 3: 7}.
            foreach (string pair in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=');
                int key, value;
                // A pair is kept only when it splits into exactly two parts and both parse as
                // invariant-culture integers; "4=9=1" has three parts, and a number too large for
                // int fails TryParse, so both are skipped.
                if (parts.Length == 2 && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out key)
                    && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    numbers[key] = value;
            }
            // A key that occurs twice keeps the value from its later pair, because the indexer
            // overwrites the earlier one.
            return numbers;
        }

        private static void WriteNumbers(SettingTypes type, SortedDictionary<int, int> numbers)
        {
            // SortedDictionary enumerates in ascending key order, so the text is the same for the
            // same contents; {3: 7, 2: 5} is written as "2=5;3=7".
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<int, int> pair in numbers)
            {
                if (text.Length > 0)
                    text.Append(';');
                // Invariant culture keeps the digits and minus sign plain, so a value of -1 is
                // written as "-1" and ReadNumbers parses it back.
                text.Append(pair.Key.ToString(CultureInfo.InvariantCulture)).Append('=').Append(pair.Value.ToString(CultureInfo.InvariantCulture));
            }
            // An empty dictionary stores an empty string, which ReadNumbers reads back as an empty
            // dictionary.
            SettingsManager.SetValue(type, text.ToString());
        }

        #endregion

        #region Tool bar

        /// <summary>
        /// Returns null when the setting or this item is missing, so callers can tell "never
        /// stored" apart from a stored false.
        /// </summary>
        public bool? GetToolStripItemVisible(ToolStripItemType type)
        {
            return Lookup(SettingTypes.ToolbarButtonsVisible, type);
        }

        /// <summary>
        /// Writes through Store, which adds the item or changes its existing entry and then saves
        /// the whole map.
        /// </summary>
        public void SetToolStripItemVisible(ToolStripItemType type, bool visible)
        {
            Store(SettingTypes.ToolbarButtonsVisible, type, visible);
        }

        /// <summary>
        /// Uses the separate ToolbarButtonsCompletelyVisible map, so this value and the one from
        /// GetToolStripItemVisible are stored and read independently.
        /// </summary>
        public bool? GetToolStripItemCompletelyVisible(ToolStripItemType type)
        {
            return Lookup(SettingTypes.ToolbarButtonsCompletelyVisible, type);
        }

        public void SetToolStripItemCompletelyVisible(ToolStripItemType type, bool visible)
        {
            Store(SettingTypes.ToolbarButtonsCompletelyVisible, type, visible);
        }

        /// <summary>
        /// Shared by both toolbar setters; like SetStandardColumnsVisible, it starts an empty map
        /// when none exists and always writes the whole map back.
        /// </summary>
        private static void Store(SettingTypes setting, ToolStripItemType type, bool visible)
        {
            MapArrayList<int, bool> map = SettingsManager.GetValue<MapArrayList<int, bool>>(setting) ?? new MapArrayList<int, bool>();
            // The map key is the enum's integer value, so renumbering ToolStripItemType members
            // would make stored entries apply to different items.
            int index = map.BinarySearch((int)type);
            if (index >= 0)
                map[index].Value = visible;
            else
                map.BinaryAdd((int)type, visible);
            SettingsManager.SetValue(setting, map);
        }

        /// <summary>
        /// A null map and a key not found both give an index of -1, which becomes the null result.
        /// </summary>
        private static bool? Lookup(SettingTypes setting, ToolStripItemType type)
        {
            MapArrayList<int, bool> map = SettingsManager.GetValue<MapArrayList<int, bool>>(setting);
            int index = map != null ? map.BinarySearch((int)type) : -1;
            return index >= 0 ? map[index].Value : (bool?)null;
        }

        #endregion

        #region Calendar resources

        /// <summary>
        /// An empty or missing setting gives an empty list rather than null.
        /// </summary>
        public List<int> GetSelectedCalendarResources()
        {
            List<int> resources = new List<int>();
            string text = SettingsManager.GetValue<string>(SettingTypes.SelectedCalendarResources);
            if (string.IsNullOrEmpty(text))
                return resources;
            // Splits on commas, drops empty parts and trims the rest; "4, 9,,x,12" gives [4, 9,
            // 12], skipping x, and order and duplicates are kept as stored.
            foreach (string part in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int sys;
                if (int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out sys))
                    resources.Add(sys);
            }
            return resources;
        }

        public void SetSelectedCalendarResources(List<int> resources)
        {
            // A null list stores null, while an empty list stores an empty string; both read back
            // as an empty list, and [4, 9] is written as "4,9".
            SettingsManager.SetValue(SettingTypes.SelectedCalendarResources,
                resources == null ? null : string.Join(",", resources.ConvertAll(r => r.ToString(CultureInfo.InvariantCulture))));
        }

        #endregion

        /// <summary>
        /// Builds a plain-text block of diagnostic lines, each ended by Environment.NewLine, from
        /// the environment and from the Version, WebAddress and UserName properties.
        /// </summary>
        public string GetMainInfo()
        {
            StringBuilder info = new StringBuilder();
            info.AppendLine("Version: " + Version);
            info.AppendLine("Operating system: " + Environment.OSVersion);
            info.AppendLine(".NET: " + Environment.Version);
            info.AppendLine("Machine: " + Environment.MachineName);
            info.AppendLine("Windows user: " + Environment.UserName);
            // A null WebAddress or UserName simply leaves the text after the label empty, since
            // string concatenation treats null as empty.
            info.AppendLine("Server: " + WebAddress);
            info.AppendLine("User: " + UserName);
            return info.ToString();
        }

        /// <summary>Opens the page from the Help folder of the installation, else from the online help.</summary>
        public void OpenHelp(string page)
        {
            // Null directory and page become empty strings, so a null directory gives the relative
            // path Help\page, and a rooted page makes Path.Combine return the page itself.
            string local = Path.Combine(Path.Combine(EBBoardTargetDir ?? string.Empty, "Help"), page ?? string.Empty);
            // File.Exists is false for a directory, so a null or empty page always goes online;
            // otherwise the page is appended as "&page=" with Uri.EscapeDataString, for example "a
            // b.htm" becoming "a%20b.htm".
            Process.Start(File.Exists(local) ? local : Global.OnlineHelp + (string.IsNullOrEmpty(page) ? string.Empty : "&page=" + Uri.EscapeDataString(page)));
        }
    }
}
