/*
 * Builds the shared userSettings table of every program setting, with one Define call per setting
 * giving its key, value type, default text and store. Define picks the item kind from the store:
 * registry items for Registry and OutlookAddin, database items for Database, and a plain
 * SettingItem for anything else. It then sets the default, the encryption flag and a cleared
 * change flag, and inserts the entry or replaces it by key. Two defaults are worked out while the
 * table is built: WebAddressDefault checks the machine registry and then the configuration file,
 * and TargetDirDefault takes the folder of the running program. Because entries are looked up by
 * key, running DefineAll again replaces each one instead of adding a duplicate.
 */
using System;
using System.IO;
using System.Reflection;
using GlobalLibrary;
using HelperLibrary;
using Microsoft.Win32;

namespace CydeDor
{
    public static partial class SettingsManager
    {
        /// <summary>
        /// The program's settings: key, value type, default and where each is kept. The database
        /// settings' descriptions, groups and positions come from the SettingType table once a
        /// user is logged in.
        /// </summary>
        private static void DefineAll()
        {
            // Defaults are passed as strings whatever the value type, for example "False" for
            // BOOL, "30" for INT and "255,255,255" for ColorRGB. Define copies the text to
            // DefaultValue without checking it, so a new default should be written in the same
            // form as the existing settings of its type.
            Define(SettingTypes.TAPILogEnabled, SettingValueTypes.BOOL, "False", SettingStore.Database, "Log telephony events");
            Define(SettingTypes.SelectedView, SettingValueTypes.DefaultView_ID, "0", SettingStore.Database, "Selected view");
            Define(SettingTypes.OverrideTAPIProvider, SettingValueTypes.BOOL, "False", SettingStore.Database, "Override the organization's telephony provider");
            Define(SettingTypes.BoardAltRowColor, SettingValueTypes.ColorRGB, "255,255,255", SettingStore.Database, "Board alternate row color");
            Define(SettingTypes.SynchronizationInterface, SettingValueTypes.CalendarSyncInterface_ID, "0", SettingStore.Database, "Calendar synchronization interface");
            // A null default is allowed and is stored unchanged, so this setting starts with no
            // default text. The same holds below for the user name, password, extension, sound
            // files, date ranges and custom column data.
            Define(SettingTypes.TapiClientServerTSPProvider, SettingValueTypes.TAPIProvider_ID, null, SettingStore.Database, "Telephony provider used instead of the organization's");
            // The value types with All, Prev or AllAndMyLocation in their names default to "-1"
            // here and below, while plain ID types such as DefaultView_ID default to "0". A new
            // setting of one of these types should follow its existing siblings.
            Define(SettingTypes.SelectedViewLocation, SettingValueTypes.LocationWithAllAndMyLocation_ID, "-1", SettingStore.Database, "Selected location");
            Define(SettingTypes.ChatEnable, SettingValueTypes.BOOL, "True", SettingStore.Database, "Enable chat");
            Define(SettingTypes.UseDialerOnSomeEvent, SettingValueTypes.BOOL, "True", SettingStore.Database, "Use the dialer");
            // Registry-store entries become SettingItemRegistry objects kept under
            // RootRegistryKey, in a value named after the enum member, rather than in the database
            // table.
            Define(SettingTypes.WindowsAuthentication, SettingValueTypes.BOOL, "False", SettingStore.Registry, "Windows authentication");
            Define(SettingTypes.OnCall, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status when a call starts");
            Define(SettingTypes.EnableLimitedAppStatusPane, SettingValueTypes.BOOL, "True", SettingStore.Database, "Show the status pane");
            Define(SettingTypes.AzureADAuthentication, SettingValueTypes.BOOL, "False", SettingStore.Registry, "Azure AD authentication");
            Define(SettingTypes.ReturnFromIdleSetStatus, SettingValueTypes.StatusWithPrev_ID, "-1", SettingStore.Database, "Status on return from idle");
            // LastUserName, LastPassword and AutoLogin are the only keys for which Define sets
            // ReadEachTime, by comparing the type directly. Renaming or adding a log-on setting
            // means changing that comparison too.
            Define(SettingTypes.LastUserName, SettingValueTypes.String, null, SettingStore.Registry, "User name");
            Define(SettingTypes.AutoLogin, SettingValueTypes.BOOL, "False", SettingStore.Registry, "Log in automatically");
            Define(SettingTypes.CallHistoryDirection, SettingValueTypes.INT, "0", SettingStore.Database, "Call history direction");
            Define(SettingTypes.DefLogoutStatus, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Status on logout");
            Define(SettingTypes.DefIdle, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status when idle");
            // StringEncrypted makes Define set Encrypted to true for this item. DALRETROKey below
            // gets the same flag even though it is kept in the database.
            Define(SettingTypes.LastPassword, SettingValueTypes.StringEncrypted, null, SettingStore.Registry, "Password");
            Define(SettingTypes.PromptToChangeStatusWhenReturningFromIdle, SettingValueTypes.BOOL, "False", SettingStore.Database, "Prompt to change status when returning from idle");
            Define(SettingTypes.BoardRefreshInterval, SettingValueTypes.INT, "30", SettingStore.Database, "Board refresh interval (seconds)");
            Define(SettingTypes.SelectedGroup, SettingValueTypes.GroupWithAllAndMyFriends_ID, "-1", SettingStore.Database, "Selected group");
            Define(SettingTypes.SynchronizeEvery, SettingValueTypes.INT, "15", SettingStore.Database, "Synchronize every (minutes)");
            Define(SettingTypes.AutoSyncEvery, SettingValueTypes.BOOL, "False", SettingStore.Database, "Synchronize the calendar automatically");
            Define(SettingTypes.InactivityInterval, SettingValueTypes.INT, "15", SettingStore.Database, "Idle after (minutes)");
            Define(SettingTypes.DefIdleStat, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Status when idle");
            Define(SettingTypes.SelectedScheduleViewType, SettingValueTypes.ScheduleViewType_ID, "0", SettingStore.Database, "Schedule view");
            // WebAddressDefault runs here, once per DefineAll call. The default therefore reflects
            // the machine registry and the configuration file as they are at that moment, and
            // later changes to either are seen only when the table is built again.
            Define(SettingTypes.WebServiceAddress, SettingValueTypes.Url, WebAddressDefault(), SettingStore.Registry, "Server address");
            Define(SettingTypes.SynchronizeStatus, SettingValueTypes.BOOL, "False", SettingStore.Database, "Add future statuses to the calendar");
            Define(SettingTypes.OnResumdeSetStatus, SettingValueTypes.StatusWithPrev_ID, "-1", SettingStore.Database, "Status on resume");
            Define(SettingTypes.UnlockWorkstationStatus, SettingValueTypes.StatusWithPrev_ID, "-1", SettingStore.Database, "Status on unlock");
            // The two OutlookAddin entries are not stored under RootRegistryKey. Define derives a
            // separate add-ins key from the enum name, reads its LoadBehavior value each time, and
            // keeps "3" as the text default.
            Define(SettingTypes.EBAddinExt_LoadBehavior, SettingValueTypes.INT, "3", SettingStore.OutlookAddin, null);
            Define(SettingTypes.EBAddin_LoadBehavior, SettingValueTypes.INT, "3", SettingStore.OutlookAddin, null);
            Define(SettingTypes.ExtensionMonitored, SettingValueTypes.String, null, SettingStore.Database, "Monitored extension");
            Define(SettingTypes.DefLogout, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status on logout");
            Define(SettingTypes.LeftMouseClickFunction, SettingValueTypes.LeftClickMouseFunction_ID, "0", SettingStore.Database, "Left mouse click");
            Define(SettingTypes.ReduceColNumInMiniView, SettingValueTypes.INT, "3", SettingStore.Database, "Mini view columns");
            Define(SettingTypes.MiniViewBackgroundColor, SettingValueTypes.MiniViewBackgroundColorOptions_ID, "0", SettingStore.Database, "Mini view background color");
            Define(SettingTypes.MonitorDefaultExtension, SettingValueTypes.BOOL, "True", SettingStore.Database, "Monitor the default extension");
            Define(SettingTypes.SynchronizeToNow, SettingValueTypes.INT, "7", SettingStore.Database, "Synchronize days ahead");
            Define(SettingTypes.SynchronizePromptOnLoad, SettingValueTypes.BOOL, "False", SettingStore.Database, "Prompt for synchronization on startup");
            Define(SettingTypes.PromptToChangeStatusWhenReturningFromIdleInterval, SettingValueTypes.INT, "15", SettingStore.Database, "Prompt after idle (minutes)");
            Define(SettingTypes.SynchronizeConfidentialEvents, SettingValueTypes.BOOL, "False", SettingStore.Database, "Comment for confidential events");
            Define(SettingTypes.SynchronizePersonalEvents, SettingValueTypes.BOOL, "False", SettingStore.Database, "Comment for personal events");
            Define(SettingTypes.ShowDialerOnSomeEvent, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the dialer on a call");
            Define(SettingTypes.ShowOtherPartyNameFromComment, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the other party's name on a call");
            Define(SettingTypes.SynchronizeOutlookLocation, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the appointment location in the comment");
            Define(SettingTypes.DefLogonUpdateStatus, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the update status dialog on login");
            Define(SettingTypes.DefLogoutUpdateStatus, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the update status dialog on logout");
            Define(SettingTypes.ReturnFromIdleUpdateStatusNow, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the update status dialog on return from idle");
            Define(SettingTypes.OnCallUpdateStatusNow, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the update status dialog on a call");
            Define(SettingTypes.OnEndCallUpdateStatusNow, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the update status dialog at the end of a call");
            Define(SettingTypes.OnResumeShowUpdateStatusDialog, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the update status dialog on resume");
            Define(SettingTypes.UnlockWorkstationShowUpdateStatusDialog, SettingValueTypes.BOOL, "False", SettingStore.Database, "Show the update status dialog on unlock");
            // Busy, Free, Out of office and Tentative each have the same four settings: whether to
            // synchronize, the status to set, whether to return to a status, and which status to
            // return to. Adding a state means defining all four keys in the same pattern.
            Define(SettingTypes.BusyAutoSyncToStatusDefaultReturnTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Busy: return to a status");
            Define(SettingTypes.BusyAutoSyncToDefaultStatusReturnTo, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Busy: return status");
            Define(SettingTypes.BusyAutoSyncTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Busy: synchronize");
            Define(SettingTypes.BusyAutoSyncToStatus, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Busy: status");
            Define(SettingTypes.FreeAutoSyncToStatusDefaultReturnTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Free: return to a status");
            Define(SettingTypes.FreeAutoSyncToDefaultStatusReturnTo, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Free: return status");
            Define(SettingTypes.FreeAutoSyncTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Free: synchronize");
            Define(SettingTypes.FreeAutoSyncToStatus, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Free: status");
            Define(SettingTypes.OutOfOfficeAutoSyncToStatusDefaultReturnTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Out of office: return to a status");
            Define(SettingTypes.OutOfOfficeAutoSyncToDefaultStatusReturnTo, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Out of office: return status");
            Define(SettingTypes.OutOfOfficeAutoSyncTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Out of office: synchronize");
            Define(SettingTypes.OutOfOfficeAutoSyncToStatus, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Out of office: status");
            Define(SettingTypes.TentativeAutoSyncToStatusDefaultReturnTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Tentative: return to a status");
            Define(SettingTypes.TentativeAutoSyncToDefaultStatusReturnTo, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Tentative: return status");
            Define(SettingTypes.TentativeAutoSyncTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Tentative: synchronize");
            Define(SettingTypes.TentativeAutoSyncToStatus, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Tentative: status");
            Define(SettingTypes.DefaultAutoSyncToStatusDefaultReturnTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Other: return to a status");
            Define(SettingTypes.DefaultAutoSyncTo, SettingValueTypes.BOOL, "False", SettingStore.Database, "Other: synchronize");
            Define(SettingTypes.BoardFontSizeOnSelecteView, SettingValueTypes.FontSize, "8.25", SettingStore.Database, "Board font size");
            Define(SettingTypes.BoardForecolor, SettingValueTypes.ColorRGB, "0,0,0", SettingStore.Database, "Board text color");
            // A null description, as for these splitter positions, makes Define pass false as the
            // last SettingItemDB argument. Every described database setting passes true.
            Define(SettingTypes.BoardSplitX, SettingValueTypes.INT, "0", SettingStore.Database, null);
            Define(SettingTypes.BoardSplitY, SettingValueTypes.INT, "0", SettingStore.Database, null);
            // DateTimeYMD settings such as the call history range and schedule dates start with a
            // null default, so they have no date until one is stored.
            Define(SettingTypes.CallHistoryFrom, SettingValueTypes.DateTimeYMD, null, SettingStore.Database, null);
            Define(SettingTypes.CallHistoryTo, SettingValueTypes.DateTimeYMD, null, SettingStore.Database, null);
            Define(SettingTypes.CallHistoryUpToNow, SettingValueTypes.BOOL, "True", SettingStore.Database, null);
            Define(SettingTypes.ChatFont, SettingValueTypes.FontFamily, "Microsoft Sans Serif", SettingStore.Database, "Chat font");
            Define(SettingTypes.ChatAlwaysOpenMinimized, SettingValueTypes.BOOL, "False", SettingStore.Database, "Open chat minimized");
            Define(SettingTypes.OnEndCallSetStatus, SettingValueTypes.StatusWithPrev_ID, "-1", SettingStore.Database, "Status at the end of a call");
            Define(SettingTypes.LockWorkstationStatus, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Status on lock");
            Define(SettingTypes.OnCallSetStatus, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Status on a call");
            Define(SettingTypes.OnSuspendSetStatus, SettingValueTypes.BDStatus_ID, "0", SettingStore.Database, "Status on suspend");
            Define(SettingTypes.DoNotPromptForOptionalUpgrades, SettingValueTypes.BOOL, "False", SettingStore.Database, "Do not prompt for optional upgrades");
            Define(SettingTypes.DoNotRemindMeADayAgo, SettingValueTypes.BOOL, "False", SettingStore.Database, null);
            // These registry entries get a SettingItemRegistry whether or not they have a
            // description. The description is passed to the item, but the true/false flag that
            // database items receive has no counterpart in the registry branch.
            Define(SettingTypes.DataCachingEnabled, SettingValueTypes.BOOL, "True", SettingStore.Registry, "Cache data");
            Define(SettingTypes.DataLoggingEnabled, SettingValueTypes.BOOL, "False", SettingStore.Registry, "Write a session log");
            Define(SettingTypes.OnEndCall, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status at the end of a call");
            Define(SettingTypes.DefLogin, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status on login");
            Define(SettingTypes.OnSuspendUpdateStatusNow, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status on resume");
            Define(SettingTypes.ReturnFromIdle, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status on return from idle");
            Define(SettingTypes.LockWorkstationUpdateStatusNow, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status on unlock");
            Define(SettingTypes.LastTimecardPath, SettingValueTypes.String, null, SettingStore.Database, null);
            Define(SettingTypes.SynchWithSpecificCalendar, SettingValueTypes.BOOL, "False", SettingStore.Database, "Synchronize with a chosen calendar folder");
            Define(SettingTypes.SelectedViewCalendar, SettingValueTypes.Calendar_ID, "-1", SettingStore.Database, "Selected calendar");
            Define(SettingTypes.SelectedOrganization, SettingValueTypes.INT, "-1", SettingStore.Database, null);
            Define(SettingTypes.SelectedScheduleTimeScale, SettingValueTypes.TimeHMins, "00:30:00", SettingStore.Database, null);
            Define(SettingTypes.SelectedUserType, SettingValueTypes.UserType_ID, "-1", SettingStore.Database, "Selected user type");
            Define(SettingTypes.SynchronizePrivateEvents, SettingValueTypes.BOOL, "False", SettingStore.Database, "Comment for private events");
            Define(SettingTypes.ShowStatusColorAsBackColorForTheName, SettingValueTypes.BOOL, "False", SettingStore.Database, "Status color behind the name");
            Define(SettingTypes.ShowStatusColorAsBackColorForTheStatus, SettingValueTypes.BOOL, "False", SettingStore.Database, "Status color behind the status");
            Define(SettingTypes.ReturnFromIdle_AcceptChangeAfterTimeout, SettingValueTypes.BOOL, "True", SettingStore.Database, null);
            Define(SettingTypes.AppointmentRingDaysRange, SettingValueTypes.INT, "7", SettingStore.Database, "Appointment days");
            Define(SettingTypes.AutoSizeMiniViewColumns, SettingValueTypes.BOOL, "True", SettingStore.Database, "Size mini view columns automatically");
            Define(SettingTypes.ChatPlaySound, SettingValueTypes.BOOL, "True", SettingStore.Database, "Play a sound on a new chat");
            Define(SettingTypes.ChatPlaySoundEachTime, SettingValueTypes.BOOL, "False", SettingStore.Database, "Play a sound on each chat message");
            Define(SettingTypes.ChatFileSound, SettingValueTypes.PushSound, null, SettingStore.Database, "Chat sound file");
            Define(SettingTypes.ClickToCall, SettingValueTypes.BOOL, "False", SettingStore.Database, "Click to call");
            // This database setting uses StringEncrypted, so Define sets Encrypted for it just as
            // for the registry password.
            Define(SettingTypes.DALRETROKey, SettingValueTypes.StringEncrypted, null, SettingStore.Database, null);
            Define(SettingTypes.ChangeIfMyStatusIsInIdle, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change only if my status is In");
            Define(SettingTypes.BlankStatusForIdle, SettingValueTypes.String, null, SettingStore.Database, "Idle comment");
            Define(SettingTypes.DefLogonStat, SettingValueTypes.StatusWithPrev_ID, "-1", SettingStore.Database, "Status on login");
            Define(SettingTypes.ChatDisplayDateAndTime, SettingValueTypes.BOOL, "True", SettingStore.Database, "Show date and time in chat");
            Define(SettingTypes.DontSyncAppointmentsOlderTodayDiff, SettingValueTypes.BOOL, "True", SettingStore.Database, "Do not synchronize past appointments");
            Define(SettingTypes.DALRETROUseDALRETROService, SettingValueTypes.BOOL, "False", SettingStore.Database, "Use the meeting service");
            Define(SettingTypes.ReturnFromIdle_ShowUpdateStatusDialog, SettingValueTypes.BOOL, "False", SettingStore.Database, "Accept the change after a timeout");
            Define(SettingTypes.ExitButtonShouldShutdown, SettingValueTypes.ExitButtonMode_ID, "0", SettingStore.Database, "Exit button");
            Define(SettingTypes.FirstRun, SettingValueTypes.BOOL, "True", SettingStore.Registry, null);
            Define(SettingTypes.GridColumnSortHistory, SettingValueTypes.String, null, SettingStore.Database, null);
            Define(SettingTypes.PopupOnNoteGuestSignsInWho, SettingValueTypes.GuestPopupNotificationMode, "0", SettingStore.Database, "Guest sign-in popup for");
            Define(SettingTypes.ImportFromVB6DB, SettingValueTypes.BOOL, "False", SettingStore.Registry, null);
            Define(SettingTypes.LockWorkstation, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status on lock");
            Define(SettingTypes.Suspend, SettingValueTypes.BOOL, "False", SettingStore.Database, "Change status on suspend");
            Define(SettingTypes.LastTimecardEnforceWorkingHours, SettingValueTypes.BOOL, "False", SettingStore.Database, null);
            Define(SettingTypes.LastTimecardExportAll, SettingValueTypes.BOOL, "False", SettingStore.Database, null);
            Define(SettingTypes.LastTimecardWorkingHoursEndTime, SettingValueTypes.String, "17:00", SettingStore.Database, null);
            Define(SettingTypes.LastTimecardWorkingHoursStartTime, SettingValueTypes.String, "08:00", SettingStore.Database, null);
            Define(SettingTypes.MiniViewColumnWidth, SettingValueTypes.INT, "150", SettingStore.Database, "Mini view column width");
            Define(SettingTypes.MiniViewShowComplexTooltip, SettingValueTypes.BOOL, "True", SettingStore.Database, "Mini view tooltips");
            Define(SettingTypes.PopupOnNewChat, SettingValueTypes.BOOL, "True", SettingStore.Database, "Popup on a new chat");
            Define(SettingTypes.ReturnFromIdle_RoundReturnTimeToNextHalfHour, SettingValueTypes.BOOL, "False", SettingStore.Database, "Round the return time to the next half hour");
            Define(SettingTypes.RoundReturnTimeIncrement, SettingValueTypes.INT, "15", SettingStore.Database, null);
            Define(SettingTypes.RoundReturnTime, SettingValueTypes.BOOL, "False", SettingStore.Database, null);
            Define(SettingTypes.RoundTimecardTimeAlwaysDown, SettingValueTypes.BOOL, "False", SettingStore.Database, null);
            Define(SettingTypes.RoundTimecardTimeAlwaysUp, SettingValueTypes.BOOL, "False", SettingStore.Database, null);
            Define(SettingTypes.SelectedViewFilter, SettingValueTypes.Filter_ID, "-1", SettingStore.Database, "Selected filter");
            Define(SettingTypes.SelectedScheduleStartDate, SettingValueTypes.DateTimeYMD, null, SettingStore.Database, null);
            Define(SettingTypes.SelectedStatusSys, SettingValueTypes.StatusWithAll_ID, "-1", SettingStore.Database, "Selected status");
            Define(SettingTypes.SelectedStatusTypeSys, SettingValueTypes.StatusTypesWithAll_ID, "-1", SettingStore.Database, "Selected status type");
            Define(SettingTypes.SynchronizeNoComments, SettingValueTypes.BOOL, "False", SettingStore.Database, "Leave the comment blank");
            Define(SettingTypes.ShowGridLinesInTheStandardAndMiniView, SettingValueTypes.BOOL, "True", SettingStore.Database, "Grid lines");
            Define(SettingTypes.LargeButtons, SettingValueTypes.BOOL, "False", SettingStore.Database, "Large buttons");
            Define(SettingTypes.UseTrayIcon, SettingValueTypes.BOOL, "True", SettingStore.Database, "Tray icon");
            Define(SettingTypes.StandardViewShowComplexTooltip, SettingValueTypes.BOOL, "True", SettingStore.Database, "Standard view tooltips");
            Define(SettingTypes.LimitedAppStartState, SettingValueTypes.BOOL, "False", SettingStore.Database, "Start minimized");
            Define(SettingTypes.ReturnFromIdle_ShowUpdateStatusDialogTimeout, SettingValueTypes.INT, "30", SettingStore.Database, "Timeout (seconds)");
            Define(SettingTypes.ActionList, SettingValueTypes.String, null, SettingStore.Database, null);
            Define(SettingTypes.AutoOpenStatusPane, SettingValueTypes.BOOL, "False", SettingStore.Database, "Open the status pane automatically");
            Define(SettingTypes.AutoStartAppOnStartupLimited, SettingValueTypes.BOOL, "True", SettingStore.Database, "Start with Windows");
            Define(SettingTypes.AlertTrayIcon, SettingValueTypes.BOOL, "True", SettingStore.Database, "Blink the tray icon on unread notes");
            // The four buttons each have an amount, a weekend flag, a time and a
            // ButtonFormatType_ID type. Their defaults are 15/"08:00"/1, 30/"12:00"/1, 1/"13:00"/2
            // and 1/"17:00"/3, and a further button needs all four keys defined the same way.
            Define(SettingTypes.Button1UpdateAfter, SettingValueTypes.INT, "15", SettingStore.Database, "Button 1 amount");
            Define(SettingTypes.Button1SkipTimersOnWeekends, SettingValueTypes.BOOL, "False", SettingStore.Database, "Button 1 skips weekends");
            Define(SettingTypes.Button1UpdateTimeAt, SettingValueTypes.TimeHMins, "08:00", SettingStore.Database, "Button 1 time");
            Define(SettingTypes.Button1UpdateType, SettingValueTypes.ButtonFormatType_ID, "1", SettingStore.Database, "Button 1 type");
            Define(SettingTypes.Button2UpdateAfter, SettingValueTypes.INT, "30", SettingStore.Database, "Button 2 amount");
            Define(SettingTypes.Button2SkipTimersOnWeekends, SettingValueTypes.BOOL, "False", SettingStore.Database, "Button 2 skips weekends");
            Define(SettingTypes.Button2UpdateTimeAt, SettingValueTypes.TimeHMins, "12:00", SettingStore.Database, "Button 2 time");
            Define(SettingTypes.Button2UpdateType, SettingValueTypes.ButtonFormatType_ID, "1", SettingStore.Database, "Button 2 type");
            Define(SettingTypes.Button3UpdateAfter, SettingValueTypes.INT, "1", SettingStore.Database, "Button 3 amount");
            Define(SettingTypes.Button3SkipTimersOnWeekends, SettingValueTypes.BOOL, "False", SettingStore.Database, "Button 3 skips weekends");
            Define(SettingTypes.Button3UpdateTimeAt, SettingValueTypes.TimeHMins, "13:00", SettingStore.Database, "Button 3 time");
            Define(SettingTypes.Button3UpdateType, SettingValueTypes.ButtonFormatType_ID, "2", SettingStore.Database, "Button 3 type");
            Define(SettingTypes.Button4UpdateAfter, SettingValueTypes.INT, "1", SettingStore.Database, "Button 4 amount");
            Define(SettingTypes.Button4SkipTimersOnWeekends, SettingValueTypes.BOOL, "False", SettingStore.Database, "Button 4 skips weekends");
            Define(SettingTypes.Button4UpdateTimeAt, SettingValueTypes.TimeHMins, "17:00", SettingStore.Database, "Button 4 time");
            Define(SettingTypes.Button4UpdateType, SettingValueTypes.ButtonFormatType_ID, "3", SettingStore.Database, "Button 4 type");
            Define(SettingTypes.ChatColor, SettingValueTypes.ColorRGB, "0,0,0", SettingStore.Database, "Chat font color");
            Define(SettingTypes.ChatFontSize, SettingValueTypes.FontSize, "8.25", SettingStore.Database, null);
            // EBBoardTargetDir is the only SettingStore.None entry, so Define gives it a plain
            // SettingItem. Its default is computed by TargetDirDefault at this point, from the
            // location of the running program.
            Define(SettingTypes.EBBoardTargetDir, SettingValueTypes.String, TargetDirDefault(), SettingStore.None, null);
            Define(SettingTypes.AppointmentRingEnabled, SettingValueTypes.BOOL, "True", SettingStore.Database, "Appointment ribbon");
            Define(SettingTypes.ChatEnableHistory, SettingValueTypes.BOOL, "True", SettingStore.Database, "Chat history");
            Define(SettingTypes.ChatEnableNudgeAnimation, SettingValueTypes.BOOL, "True", SettingStore.Database, "Chat nudge animation");
            Define(SettingTypes.EnableLimitedAppFullScreen, SettingValueTypes.BOOL, "False", SettingStore.Database, "Full screen");
            Define(SettingTypes.GuestAlertSoundFile, SettingValueTypes.PushSound, null, SettingStore.Database, "Guest alert sound");
            Define(SettingTypes.HideSplashScreen, SettingValueTypes.BOOL, "False", SettingStore.Registry, "Hide the splash screen");
            Define(SettingTypes.IgnoredVersion, SettingValueTypes.String, "0.0.0.0", SettingStore.Database, null);
            Define(SettingTypes.NewPatientSelectedStatusSys, SettingValueTypes.BDStatus_ID, "-1", SettingStore.Database, null);
            Define(SettingTypes.NoteAlertSoundFile, SettingValueTypes.PushSound, null, SettingStore.Database, "Note alert sound");
            Define(SettingTypes.NotesDefaultSendEmail, SettingValueTypes.BOOL, "False", SettingStore.Database, "Notes: send e-mail");
            Define(SettingTypes.NotesDefaultSendTextMessage, SettingValueTypes.BOOL, "False", SettingStore.Database, "Notes: send text message");
            Define(SettingTypes.PopupOnNoteGuestSignsIn, SettingValueTypes.BOOL, "True", SettingStore.Database, "Popup when a guest signs in");
            Define(SettingTypes.PopupOnNewNote, SettingValueTypes.BOOL, "True", SettingStore.Database, "Popup on a new note");
            Define(SettingTypes.Alert, SettingValueTypes.BOOL, "False", SettingStore.Database, "Status alert: send e-mail");
            Define(SettingTypes.ChatAlertSendDefaultHTMLMail, SettingValueTypes.BOOL, "False", SettingStore.Database, "Chat alert: send e-mail");
            Define(SettingTypes.GuestAlertSendDefaultHTMLMail, SettingValueTypes.BOOL, "False", SettingStore.Database, "Guest alert: send e-mail");
            Define(SettingTypes.NoteAlertSendDefaultHTMLMail, SettingValueTypes.BOOL, "False", SettingStore.Database, "Note alert: send e-mail");
            Define(SettingTypes.AlertSendDefaultTextMessage, SettingValueTypes.BOOL, "False", SettingStore.Database, "Status alert: send text message");
            Define(SettingTypes.ChatAlertSendDefaultTextMessage, SettingValueTypes.BOOL, "False", SettingStore.Database, "Chat alert: send text message");
            Define(SettingTypes.GuestAlertSendDefaultTextMessage, SettingValueTypes.BOOL, "False", SettingStore.Database, "Guest alert: send text message");
            Define(SettingTypes.NoteAlertSendDefaultTextMessage, SettingValueTypes.BOOL, "False", SettingStore.Database, "Note alert: send text message");
            Define(SettingTypes.GuestAlertPlaySound, SettingValueTypes.BOOL, "True", SettingStore.Database, "Guest alert: play sound");
            Define(SettingTypes.NoteAlertPlaySound, SettingValueTypes.BOOL, "True", SettingStore.Database, "Note alert: play sound");
            Define(SettingTypes.AlertPlaySound, SettingValueTypes.BOOL, "True", SettingStore.Database, "Status alert: play sound");
            Define(SettingTypes.ResourceWizardSkip, SettingValueTypes.BOOL, "False", SettingStore.Database, null);
            Define(SettingTypes.SelectedScheduleEndDate, SettingValueTypes.DateTimeYMD, null, SettingStore.Database, null);
            Define(SettingTypes.AlertFileSound, SettingValueTypes.PushSound, null, SettingStore.Database, "Status alert sound");
            Define(SettingTypes.SuppressConnectionErrors, SettingValueTypes.BOOL, "False", SettingStore.Database, "Suppress connection errors");
            Define(SettingTypes.SuppressMessageBox, SettingValueTypes.BOOL, "False", SettingStore.Database, "Suppress messages");

            // The column, toolbar and calendar-resource settings use composite value types such as
            // CustomOptions, CustomData, ToolbarButtons and DelimitedParametersString. All of them
            // start from a null default, so an empty table means nothing has been stored yet.
            Define(SettingTypes.StandardColumnsVisible, SettingValueTypes.CustomOptions, null, SettingStore.Database, null);
            Define(SettingTypes.StandardColumnsSize, SettingValueTypes.CustomData, null, SettingStore.Database, null);
            Define(SettingTypes.StandardColumnsDisplayIndex, SettingValueTypes.CustomData, null, SettingStore.Database, null);
            Define(SettingTypes.ToolbarButtonsVisible, SettingValueTypes.ToolbarButtons, null, SettingStore.Database, "Toolbar buttons in the toolbar");
            Define(SettingTypes.ToolbarButtonsCompletelyVisible, SettingValueTypes.ToolbarShowHideButtons, null, SettingStore.Database, "Toolbar buttons shown");
            Define(SettingTypes.SelectedCalendarResources, SettingValueTypes.DelimitedParametersString, null, SettingStore.Database, null);
        }

        /// <summary>Adds one setting kept in the given store.</summary>
        private static void Define(SettingTypes type, SettingValueTypes valueType, string defaultValue, SettingStore store, string description)
        {
            // Every branch of the switch below, including default, assigns item, so it is always
            // set before the shared steps that follow.
            SettingItem item;
            switch (store)
            {
                case SettingStore.Registry:
                    // The registry value name is the enum member's name, for example "AutoLogin"
                    // for SettingTypes.AutoLogin. Renaming an enum member therefore changes where
                    // this setting is read and written.
                    item = new SettingItemRegistry(type, valueType, description, RootRegistryKey, type.ToString())
                    {
                        // The saved log-on is shared with the Outlook add-ins of the same user, which
                        // change it while this program runs.
                        ReadEachTime = type == SettingTypes.LastUserName || type == SettingTypes.LastPassword || type == SettingTypes.AutoLogin
                    };
                    break;
                case SettingStore.OutlookAddin:
                    // Worked example: EBAddinExt_LoadBehavior loses "_LoadBehavior", leaving
                    // "EBAddinExt", which the first renaming turns into "EIOBoardOutlookAddinExt".
                    // EBAddin_LoadBehavior becomes "EBAddin", is untouched by the first renaming,
                    // and becomes "EIOBoardOutlookAddin" in the second. Each result is appended to
                    // the add-ins path, and the value read there is always named LoadBehavior.
                    item = new SettingItemRegistry(type, valueType, description,
                        "Software\\Microsoft\\Office\\Outlook\\Addins\\" + type.ToString().Replace("_LoadBehavior", string.Empty)
                            .Replace("EBAddinExt", "EIOBoardOutlookAddinExt").Replace("EBAddin", "EIOBoardOutlookAddin"), "LoadBehavior")
                        {
                            // Outlook turns an add-in off by changing this value while it runs.
                            ReadEachTime = true
                        };
                    break;
                case SettingStore.Database:
                    // The last argument is true exactly when a description is given. Undescribed
                    // database settings, such as splitter positions, call history range and
                    // timecard values, get false.
                    item = new SettingItemDB(type, valueType, description, description != null);
                    break;
                default:
                    // This branch handles SettingStore.None and any store value not matched above.
                    // It passes false and, within Define, ties the item to neither the registry
                    // nor the database.
                    item = new SettingItem(type, valueType, description, false);
                    break;
            }
            // These shared steps run after construction for every store, so all item kinds carry
            // the default text exactly as passed, including null.
            item.DefaultValue = defaultValue;
            // Encrypted depends only on the value type: StringEncrypted or Password gives true
            // whatever the store. The registry LastPassword and the database DALRETROKey are both
            // flagged this way.
            item.Encrypted = valueType == SettingValueTypes.StringEncrypted || valueType == SettingValueTypes.Password;
            // Cleared so that a freshly defined item does not count as a user change. A repeated
            // DefineAll also resets every redefined item to false.
            item.UserValueChanged = false;
            // userSettings is searched by SettingTypes key. A non-negative index means the key
            // already exists, and its item is replaced, so defining a type twice leaves one entry
            // holding the later definition. Otherwise BinaryAdd inserts the new pair.
            int index = userSettings.BinarySearch(type);
            if (index >= 0)
                userSettings[index].Value = item;
            else
                userSettings.BinaryAdd(type, item);
        }

        /// <summary>
        /// The server address of a fresh install: the installation's value in the machine registry,
        /// else the WebAddress of the program's configuration file, else the maker's cloud server.
        /// </summary>
        private static string WebAddressDefault()
        {
            // Any exception while opening or reading the machine key, such as denied access, is
            // caught, and the configuration file is used instead.
            try
            {
                // OpenSubKey opens the key read-only and returns null when it does not exist,
                // which the next line handles. The using block closes the handle on every path,
                // including the early return.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RootMachineRegistryKey))
                {
                    // GetValue returns null for a missing value, and "as string" also turns a
                    // value of another registry kind, such as a DWORD, into null. Both cases fall
                    // through to the configuration file, as an empty string does.
                    string value = key != null ? key.GetValue(SettingTypes.WebServiceAddress.ToString()) as string : null;
                    if (!string.IsNullOrEmpty(value))
                        return value;
                }
            }
            catch (Exception)
            {
                // No readable machine key: the configuration file decides.
            }
            // AppSettings returns null when WebAddress is absent. Null and empty both fall back to
            // Global.DefaultServerName, so a configured address is used only when it has text.
            string configured = System.Configuration.ConfigurationManager.AppSettings["WebAddress"];
            return string.IsNullOrEmpty(configured) ? Global.DefaultServerName : configured;
        }

        /// <summary>The folder the program is installed in.</summary>
        private static string TargetDirDefault()
        {
            // GetEntryAssembly can return null when the process was not started from a managed
            // executable. In that case the assembly holding SettingsManager is used instead.
            Assembly entry = Assembly.GetEntryAssembly() ?? typeof(SettingsManager).Assembly;
            // GetDirectoryName drops the file name, so a Location of "C:\Board\Board.exe" gives
            // "C:\Board".
            return Path.GetDirectoryName(entry.Location);
        }
    }
}
