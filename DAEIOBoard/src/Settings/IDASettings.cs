using System;
using System.Collections.Generic;
using System.Drawing;
using CydeDor.BasicData;
using GlobalLibrary;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The current user's settings as typed properties (EIOBoardData.DASettings). Each property
    /// reads and writes one <see cref="SettingTypes"/> entry of <see cref="SettingsManager"/>;
    /// SettingsManager.SaveUserSettings stores the changes.
    /// </summary>
    public interface IDASettings
    {
        /// <summary>The program's version.</summary>
        string Version { get; }

        /// <summary>Log telephony events.</summary>
        bool TAPILogEnabled { get; set; }

        /// <summary>Selected view.</summary>
        int SelectedView { get; set; }

        /// <summary>Override the organization's telephony provider.</summary>
        bool OverrideProviderByUser { get; set; }

        /// <summary>Board alternate row color.</summary>
        Color AlternateRowColor { get; set; }

        /// <summary>Calendar synchronization interface.</summary>
        SynchronizationInterface SynchronizationInterface { get; set; }

        /// <summary>Telephony provider used instead of the organization's.</summary>
        string OverriddenProviderName { get; set; }

        /// <summary>Selected location.</summary>
        int SelectedLocation { get; set; }

        /// <summary>Enable chat.</summary>
        bool EnableChat { get; set; }

        /// <summary>Use the dialer.</summary>
        bool EnableDialerSetting { get; set; }

        /// <summary>Windows authentication.</summary>
        bool WindowsAuthentication { get; set; }

        /// <summary>Change status when a call starts.</summary>
        bool IsDefOnCallStatus { get; set; }

        /// <summary>Show the status pane.</summary>
        bool ShowPane { get; set; }

        /// <summary>Azure AD authentication.</summary>
        bool AzureADAuthentication { get; set; }

        /// <summary>Status on return from idle.</summary>
        int DefReturnFromIdleStatus { get; set; }

        /// <summary>User name.</summary>
        string UserName { get; set; }

        /// <summary>Log in automatically.</summary>
        bool AutoLogin { get; set; }

        /// <summary>Call history direction.</summary>
        CallHistoryDirectionOptions CallHistoryDirection { get; set; }

        /// <summary>Status on logout.</summary>
        int DefLogoutStatus { get; set; }

        /// <summary>Change status when idle.</summary>
        bool IsDefIdleStatus { get; set; }

        /// <summary>Password.</summary>
        string Password { get; set; }

        /// <summary>Prompt to change status when returning from idle.</summary>
        bool PromptToChangeStatusWhenReturningFromIdle { get; set; }

        /// <summary>Board refresh interval (seconds).</summary>
        int RefreshInterval { get; set; }

        /// <summary>Selected group.</summary>
        int SelectedGroup { get; set; }

        /// <summary>Synchronize every (minutes).</summary>
        int SyncInterval { get; set; }

        /// <summary>Synchronize the calendar automatically.</summary>
        bool AutoSync { get; set; }

        /// <summary>Idle after (minutes).</summary>
        int DefIdlePeriod { get; set; }

        /// <summary>Status when idle.</summary>
        int DefIdleStatus { get; set; }

        /// <summary>Schedule view.</summary>
        ScheduleViewTypes SelectedScheduleViewType { get; set; }

        /// <summary>Server address.</summary>
        string WebAddress { get; set; }

        /// <summary>Add future statuses to the calendar.</summary>
        bool AddFutureStatusToCalendarSync { get; set; }

        /// <summary>Status on resume.</summary>
        int DefResumeStatus { get; set; }

        /// <summary>Status on unlock.</summary>
        int DefUnlockStatus { get; set; }

        /// <summary>E b addin ext_ load behavior.</summary>
        int EBAddinExt_LoadBehavior { get; set; }

        /// <summary>E b addin_ load behavior.</summary>
        int EBAddin_LoadBehavior { get; set; }

        /// <summary>Monitored extension.</summary>
        string ExtensionMonitored { get; set; }

        /// <summary>Change status on logout.</summary>
        bool IsDefLogoutStatus { get; set; }

        /// <summary>Left mouse click.</summary>
        LeftMouseClickFunctions LeftClickActAs { get; set; }

        /// <summary>Mini view columns.</summary>
        int MiniColumnsNumber { get; set; }

        /// <summary>Mini view background color.</summary>
        MiniViewBackgroundColorOptions MiniViewBackgroundColor { get; set; }

        /// <summary>Monitor the default extension.</summary>
        bool MonitorDefaultExtension { get; set; }

        /// <summary>Synchronize days ahead.</summary>
        int NextSyncDateDay { get; set; }

        /// <summary>Prompt for synchronization on startup.</summary>
        bool PromptForSynchronizationOnStartup { get; set; }

        /// <summary>Prompt after idle (minutes).</summary>
        int PromptToChangeStatusIdlePeriod { get; set; }

        /// <summary>Comment for confidential events.</summary>
        bool SetCommentForConfidentialEvents { get; set; }

        /// <summary>Comment for personal events.</summary>
        bool SetCommentForPersonalEvents { get; set; }

        /// <summary>Show the dialer on a call.</summary>
        bool ShowDialerOnEvent { get; set; }

        /// <summary>Show the other party's name on a call.</summary>
        bool ShowOtherPartyNameOnCall { get; set; }

        /// <summary>Show the appointment location in the comment.</summary>
        bool ShowOutlookLocationInStatusComment { get; set; }

        /// <summary>Show the update status dialog on login.</summary>
        bool ShowUpdateStatusInLogin { get; set; }

        /// <summary>Show the update status dialog on logout.</summary>
        bool ShowUpdateStatusInLogout { get; set; }

        /// <summary>Show the update status dialog on return from idle.</summary>
        bool ShowUpdateStatusInRetFromIdle { get; set; }

        /// <summary>Show the update status dialog on a call.</summary>
        bool ShowUpdateStatusOnCall { get; set; }

        /// <summary>Show the update status dialog at the end of a call.</summary>
        bool ShowUpdateStatusOnFinishCall { get; set; }

        /// <summary>Show the update status dialog on resume.</summary>
        bool ShowUpdateStatusOnResume { get; set; }

        /// <summary>Show the update status dialog on unlock.</summary>
        bool ShowUpdateStatusOnUnlock { get; set; }

        /// <summary>Busy: return to a status.</summary>
        bool AutoBusyReturn { get; set; }

        /// <summary>Busy: return status.</summary>
        int AutoBusyReturnStatus { get; set; }

        /// <summary>Busy: synchronize.</summary>
        bool AutoBusySync { get; set; }

        /// <summary>Busy: status.</summary>
        int AutoBusySyncStatus { get; set; }

        /// <summary>Free: return to a status.</summary>
        bool AutoFreeReturn { get; set; }

        /// <summary>Free: return status.</summary>
        int AutoFreeReturnStatus { get; set; }

        /// <summary>Free: synchronize.</summary>
        bool AutoFreeSync { get; set; }

        /// <summary>Free: status.</summary>
        int AutoFreeSyncStatus { get; set; }

        /// <summary>Out of office: return to a status.</summary>
        bool AutoOutOfOfficeReturn { get; set; }

        /// <summary>Out of office: return status.</summary>
        int AutoOutOfOfficeReturnStatus { get; set; }

        /// <summary>Out of office: synchronize.</summary>
        bool AutoOutOfOfficeSync { get; set; }

        /// <summary>Out of office: status.</summary>
        int AutoOutOfOfficeSyncStatus { get; set; }

        /// <summary>Tentative: return to a status.</summary>
        bool AutoTentativeReturn { get; set; }

        /// <summary>Tentative: return status.</summary>
        int AutoTentativeReturnStatus { get; set; }

        /// <summary>Tentative: synchronize.</summary>
        bool AutoTentativeSync { get; set; }

        /// <summary>Tentative: status.</summary>
        int AutoTentativeSyncStatus { get; set; }

        /// <summary>Other: return to a status.</summary>
        bool AutoDefaultReturn { get; set; }

        /// <summary>Other: synchronize.</summary>
        bool AutoDefaultSync { get; set; }

        /// <summary>Board font size.</summary>
        float BoardFontSize { get; set; }

        /// <summary>Board text color.</summary>
        Color BoardForecolor { get; set; }

        /// <summary>Board split x.</summary>
        int BoardSplitX { get; set; }

        /// <summary>Board split y.</summary>
        int BoardSplitY { get; set; }

        /// <summary>Call history from.</summary>
        DateTime CallHistoryFrom { get; set; }

        /// <summary>Call history to.</summary>
        DateTime CallHistoryTo { get; set; }

        /// <summary>Call history up to now.</summary>
        bool CallHistoryUpToNow { get; set; }

        /// <summary>Chat font.</summary>
        Font ChatFont { get; set; }

        /// <summary>Open chat minimized.</summary>
        bool ChatOpenMinimized { get; set; }

        /// <summary>Status at the end of a call.</summary>
        int DefFinishCallStatus { get; set; }

        /// <summary>Status on lock.</summary>
        int DefLockStatus { get; set; }

        /// <summary>Status on a call.</summary>
        int DefOnCallStatus { get; set; }

        /// <summary>Status on suspend.</summary>
        int DefSuspendStatus { get; set; }

        /// <summary>Do not prompt for optional upgrades.</summary>
        bool DoNotPromptforUpgradesonStartup { get; set; }

        /// <summary>Do not remind me until next version.</summary>
        bool DoNotRemindMeUntilNextVersion { get; set; }

        /// <summary>Cache data.</summary>
        bool EnableCache { get; set; }

        /// <summary>Write a session log.</summary>
        bool EnableLog { get; set; }

        /// <summary>Change status at the end of a call.</summary>
        bool IsDefFinishCallStatus { get; set; }

        /// <summary>Change status on login.</summary>
        bool IsDefLoginStatus { get; set; }

        /// <summary>Change status on resume.</summary>
        bool IsDefResumeStatus { get; set; }

        /// <summary>Change status on return from idle.</summary>
        bool IsDefReturnFromIdleStatus { get; set; }

        /// <summary>Change status on unlock.</summary>
        bool IsDefUnlockStatus { get; set; }

        /// <summary>Last timecard path.</summary>
        string LastTimecardPath { get; set; }

        /// <summary>Synchronize with a chosen calendar folder.</summary>
        bool PromptForCalendarFolder { get; set; }

        /// <summary>Selected calendar.</summary>
        int SelectedCalendar { get; set; }

        /// <summary>Selected organization.</summary>
        int SelectedOrganization { get; set; }

        /// <summary>Selected schedule time scale.</summary>
        TimeSpan SelectedScheduleTimeScale { get; set; }

        /// <summary>Selected user type.</summary>
        int SelectedUserType { get; set; }

        /// <summary>Comment for private events.</summary>
        bool SetCommentForPrivateEvents { get; set; }

        /// <summary>Status color behind the name.</summary>
        bool ShowStatusColorAsBackColorForTheName { get; set; }

        /// <summary>Status color behind the status.</summary>
        bool ShowStatusColorAsBackColorForTheStatus { get; set; }

        /// <summary>Accept new status change.</summary>
        bool AcceptNewStatusChange { get; set; }

        /// <summary>Appointment days.</summary>
        int AppointmentSyncDays { get; set; }

        /// <summary>Size mini view columns automatically.</summary>
        bool AutoSizeMiniViewColumns { get; set; }

        /// <summary>Play a sound on a new chat.</summary>
        bool ChatFirstPlay { get; set; }

        /// <summary>Play a sound on each chat message.</summary>
        bool ChatPlayEachTime { get; set; }

        /// <summary>Chat sound file.</summary>
        string ChatSound { get; set; }

        /// <summary>Click to call.</summary>
        bool ClickToCall { get; set; }

        /// <summary>D a l r e t r o key.</summary>
        string DALRETROKey { get; set; }

        /// <summary>Change only if my status is In.</summary>
        bool DefIdleChangeIfMyStatusIsIn { get; set; }

        /// <summary>Idle comment.</summary>
        string DefIdleComment { get; set; }

        /// <summary>Status on login.</summary>
        int DefLoginStatus { get; set; }

        /// <summary>Show date and time in chat.</summary>
        bool DisplayDataTimeStamp { get; set; }

        /// <summary>Do not synchronize past appointments.</summary>
        bool DontSyncOldAppoint { get; set; }

        /// <summary>Use the meeting service.</summary>
        bool EnableDALRETRO { get; set; }

        /// <summary>Accept the change after a timeout.</summary>
        bool EnableTimeoutToAcceptNewStatusChange { get; set; }

        /// <summary>Exit button.</summary>
        ExitButtonOptions ExitButtonShouldShutdown { get; set; }

        /// <summary>First run.</summary>
        bool FirstRun { get; set; }

        /// <summary>Grid column sort history.</summary>
        string GridColumnSortHistory { get; set; }

        /// <summary>Guest sign-in popup for.</summary>
        GuestPopupNotificationMode GuestPopupNotificationSelectedMode { get; set; }

        /// <summary>Import from v b6 d b.</summary>
        bool ImportFromVB6DB { get; set; }

        /// <summary>Change status on lock.</summary>
        bool IsDefLockStatus { get; set; }

        /// <summary>Change status on suspend.</summary>
        bool IsDefSuspendStatus { get; set; }

        /// <summary>Last timecard enforce working hours.</summary>
        bool LastTimecardEnforceWorkingHours { get; set; }

        /// <summary>Last timecard export all.</summary>
        bool LastTimecardExportAll { get; set; }

        /// <summary>Last timecard working hours end time.</summary>
        string LastTimecardWorkingHoursEndTime { get; set; }

        /// <summary>Last timecard working hours start time.</summary>
        string LastTimecardWorkingHoursStartTime { get; set; }

        /// <summary>Mini view column width.</summary>
        int MiniViewColumnWidth { get; set; }

        /// <summary>Mini view tooltips.</summary>
        bool MiniViewShowTooltip { get; set; }

        /// <summary>Popup on a new chat.</summary>
        bool PopupNewChat { get; set; }

        /// <summary>Round the return time to the next half hour.</summary>
        bool RoundReturnTimeToNextHalfHour { get; set; }

        /// <summary>Round time.</summary>
        int RoundTime { get; set; }

        /// <summary>Round timecard time.</summary>
        bool RoundTimecardTime { get; set; }

        /// <summary>Round timecard time always down.</summary>
        bool RoundTimecardTimeAlwaysDown { get; set; }

        /// <summary>Round timecard time always up.</summary>
        bool RoundTimecardTimeAlwaysUp { get; set; }

        /// <summary>Selected filter.</summary>
        int SelectedFilter { get; set; }

        /// <summary>Selected schedule start date.</summary>
        DateTime SelectedScheduleStartDate { get; set; }

        /// <summary>Selected status.</summary>
        int SelectedStatusSys { get; set; }

        /// <summary>Selected status type.</summary>
        int SelectedStatusTypeSys { get; set; }

        /// <summary>Leave the comment blank.</summary>
        bool SetCommentBlank { get; set; }

        /// <summary>Grid lines.</summary>
        bool ShowGridLinesInTheStandardAndMiniView { get; set; }

        /// <summary>Large buttons.</summary>
        bool ShowLargeButtons { get; set; }

        /// <summary>Tray icon.</summary>
        bool ShowNotifyIcon { get; set; }

        /// <summary>Standard view tooltips.</summary>
        bool StandardViewShowTooltip { get; set; }

        /// <summary>Start minimized.</summary>
        bool StartApplicationMinimized { get; set; }

        /// <summary>Timeout (seconds).</summary>
        int TimeoutToAcceptNewStatusChange { get; set; }

        /// <summary>Action list.</summary>
        string ActionList { get; set; }

        /// <summary>Open the status pane automatically.</summary>
        bool AutoOpenStatusPane { get; set; }

        /// <summary>Start with Windows.</summary>
        bool AutoStartEBApplication { get; set; }

        /// <summary>Blink the tray icon on unread notes.</summary>
        bool BlinkTrayIconOnUnreadNoteOrAlert { get; set; }

        /// <summary>Button 1 amount.</summary>
        int Button1Amount { get; set; }

        /// <summary>Button 1 skips weekends.</summary>
        bool Button1SkipWeekends { get; set; }

        /// <summary>Button 1 time.</summary>
        DateTime Button1Time { get; set; }

        /// <summary>Button 1 type.</summary>
        int Button1Type { get; set; }

        /// <summary>Button 2 amount.</summary>
        int Button2Amount { get; set; }

        /// <summary>Button 2 skips weekends.</summary>
        bool Button2SkipWeekends { get; set; }

        /// <summary>Button 2 time.</summary>
        DateTime Button2Time { get; set; }

        /// <summary>Button 2 type.</summary>
        int Button2Type { get; set; }

        /// <summary>Button 3 amount.</summary>
        int Button3Amount { get; set; }

        /// <summary>Button 3 skips weekends.</summary>
        bool Button3SkipWeekends { get; set; }

        /// <summary>Button 3 time.</summary>
        DateTime Button3Time { get; set; }

        /// <summary>Button 3 type.</summary>
        int Button3Type { get; set; }

        /// <summary>Button 4 amount.</summary>
        int Button4Amount { get; set; }

        /// <summary>Button 4 skips weekends.</summary>
        bool Button4SkipWeekends { get; set; }

        /// <summary>Button 4 time.</summary>
        DateTime Button4Time { get; set; }

        /// <summary>Button 4 type.</summary>
        int Button4Type { get; set; }

        /// <summary>Chat font color.</summary>
        Color ChatFontColor { get; set; }

        /// <summary>Chat font size.</summary>
        int ChatFontSize { get; set; }

        /// <summary>E b board target dir.</summary>
        string EBBoardTargetDir { get; set; }

        /// <summary>Appointment ribbon.</summary>
        bool EnableAppointmentRibbon { get; set; }

        /// <summary>Chat history.</summary>
        bool EnableChatHistory { get; set; }

        /// <summary>Chat nudge animation.</summary>
        bool EnableChatNudgeAnimation { get; set; }

        /// <summary>Full screen.</summary>
        bool EnableFullScreen { get; set; }

        /// <summary>Guest alert sound.</summary>
        string GuestAlertSound { get; set; }

        /// <summary>Hide the splash screen.</summary>
        bool HideSplashScreen { get; set; }

        /// <summary>Ignored version.</summary>
        string IgnoredVersion { get; set; }

        /// <summary>New patient selected status sys.</summary>
        int NewPatientSelectedStatusSys { get; set; }

        /// <summary>Note alert sound.</summary>
        string NoteAlertSound { get; set; }

        /// <summary>Notes: send e-mail.</summary>
        bool NotesDefaultSendEmail { get; set; }

        /// <summary>Notes: send text message.</summary>
        bool NotesDefaultSendTextMessage { get; set; }

        /// <summary>Popup when a guest signs in.</summary>
        bool PopupGuestSignIn { get; set; }

        /// <summary>Popup on a new note.</summary>
        bool PopupNewNote { get; set; }

        /// <summary>Status alert: send e-mail.</summary>
        bool PopupsDefaultSendEmail { get; set; }

        /// <summary>Chat alert: send e-mail.</summary>
        bool PopupsDefaultSendEmailOnChatAlert { get; set; }

        /// <summary>Guest alert: send e-mail.</summary>
        bool PopupsDefaultSendEmailOnGuestSignInAlert { get; set; }

        /// <summary>Note alert: send e-mail.</summary>
        bool PopupsDefaultSendEmailOnNoteAlert { get; set; }

        /// <summary>Status alert: send text message.</summary>
        bool PopupsDefaultSendTextMessage { get; set; }

        /// <summary>Chat alert: send text message.</summary>
        bool PopupsDefaultSendTextMessageOnChatAlert { get; set; }

        /// <summary>Guest alert: send text message.</summary>
        bool PopupsDefaultSendTextMessageOnGuestSignInAlert { get; set; }

        /// <summary>Note alert: send text message.</summary>
        bool PopupsDefaultSendTextMessageOnNoteAlert { get; set; }

        /// <summary>Guest alert: play sound.</summary>
        bool PopupsPlaySoundOnGuestAlert { get; set; }

        /// <summary>Note alert: play sound.</summary>
        bool PopupsPlaySoundOnNoteAlert { get; set; }

        /// <summary>Status alert: play sound.</summary>
        bool PopupsPlaySoundOnStatusAlert { get; set; }

        /// <summary>Resource wizard skip.</summary>
        bool ResourceWizardSkip { get; set; }

        /// <summary>Selected schedule end date.</summary>
        DateTime SelectedScheduleEndDate { get; set; }

        /// <summary>Status alert sound.</summary>
        string StatusAlertSound { get; set; }

        /// <summary>Suppress connection errors.</summary>
        bool SuppressConnectionErrors { get; set; }

        /// <summary>Suppress messages.</summary>
        bool SuppressMessages { get; set; }

        /// <summary>Whether the organisation locked the setting SelectedViewFilter.</summary>
        bool SelectedFilterLocked { get; }

        /// <summary>Whether the organisation locked the setting SelectedViewLocation.</summary>
        bool SelectedLocationLocked { get; }

        /// <summary>Whether the organisation locked the setting SelectedUserType.</summary>
        bool SelectedUserTypeLocked { get; }

        /// <summary>Whether the column is shown on the standard view.</summary>
        bool GetStandardColumnsVisible(BDCustomColumns column);

        void SetStandardColumnsVisible(BDCustomColumns column, bool visible);

        /// <summary>The column's width on the standard view; 0 when none was stored.</summary>
        int GetStandardColumnsSize(BDCustomColumns column);

        void SetStandardColumnsSize(BDCustomColumns column, int size);

        /// <summary>The column's place on the standard view; -1 when none was stored.</summary>
        int GetStandardColumnsDisplayIndex(BDCustomColumns column);

        void SetStandardColumnsDisplayIndex(MapItem<BDCustomColumns, int>[] displayIndexes);

        /// <summary>The stored visibility of a tool bar item; null when none was stored.</summary>
        bool? GetToolStripItemVisible(ToolStripItemType type);

        void SetToolStripItemVisible(ToolStripItemType type, bool visible);

        /// <summary>Whether the item's button is shown at all; null when the organisation stored nothing.</summary>
        bool? GetToolStripItemCompletelyVisible(ToolStripItemType type);

        void SetToolStripItemCompletelyVisible(ToolStripItemType type, bool visible);

        List<int> GetSelectedCalendarResources();

        void SetSelectedCalendarResources(List<int> resources);

        /// <summary>Program, machine and user facts for an error report.</summary>
        string GetMainInfo();

        /// <summary>Opens a page of the help that comes with the program.</summary>
        void OpenHelp(string page);
    }
}
