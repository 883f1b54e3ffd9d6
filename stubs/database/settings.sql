-- Stands in for the maker's SQL Server database: the settings tables and the eb_* settings
-- procedures (a user's settings with the organisation's values and locks, the organisation's
-- settings per profile, the settings groups). Safe to load again.

CREATE TABLE IF NOT EXISTS SettingGroup (
	SettingGroupSys INT NOT NULL PRIMARY KEY,
	ParentSettingGroupSys INT NULL,
	SettingGroupName VARCHAR(200) NOT NULL,
	SettingGroupType INT NOT NULL DEFAULT 0,
	Position INT NOT NULL DEFAULT 0,
	Visible TINYINT(1) NOT NULL DEFAULT 1
	);

-- One row per setting kept in the database; SettingType is the number of CydeDor.SettingTypes.
CREATE TABLE IF NOT EXISTS SettingType (
	SettingType INT NOT NULL PRIMARY KEY,
	SettingName VARCHAR(100) NOT NULL,
	SettingValueTypeSys INT NOT NULL,
	SettingGroupSys INT NULL,
	Position INT NOT NULL DEFAULT 0,
	Visible TINYINT(1) NOT NULL DEFAULT 1,
	Encrypted TINYINT(1) NOT NULL DEFAULT 0,
	Description VARCHAR(500) NULL,
	DefaultValue VARCHAR(4000) NULL
	);

-- A user's own values.
CREATE TABLE IF NOT EXISTS UserSetting (
	ContactSys INT NOT NULL,
	SettingType INT NOT NULL,
	SettingValue TEXT NULL,
	PRIMARY KEY (ContactSys, SettingType)
	);

-- An organisation's values for its users: OrgUserSettingsProfileSys 0 for the whole organisation,
-- else the settings profile (OrgUserSettingsProfile) the value belongs to.
CREATE TABLE IF NOT EXISTS OrganizationUserSetting (
	OrganizationSys INT NOT NULL,
	OrgUserSettingsProfileSys INT NOT NULL DEFAULT 0,
	SettingType INT NOT NULL,
	SettingValue TEXT NULL,
	Locked TINYINT(1) NOT NULL DEFAULT 0,
	PRIMARY KEY (OrganizationSys, OrgUserSettingsProfileSys, SettingType)
	);

-- The definitions belong to this file: loading it again replaces them.
DELETE FROM SettingGroup;
DELETE FROM SettingType;

INSERT INTO SettingGroup (SettingGroupSys, ParentSettingGroupSys, SettingGroupName, SettingGroupType, Position) VALUES
	(1, NULL, 'Login', 1, 10),
	(2, NULL, 'General', 0, 20),
	(3, NULL, 'Views', 0, 30),
	(4, NULL, 'Default Statuses', 0, 40),
	(5, NULL, 'Update Status Buttons', 0, 50),
	(6, NULL, 'Chat', 0, 60),
	(7, NULL, 'Notes and Alerts', 2, 70),
	(8, NULL, 'Popup Notifications', 5, 80),
	(9, NULL, 'Calendar Synchronization', 3, 90),
	(10, 9, 'Automatic Synchronization', 0, 10),
	(11, NULL, 'Telephony', 0, 100),
	(12, NULL, 'Server Settings', 6, 110)
ON DUPLICATE KEY UPDATE ParentSettingGroupSys = VALUES(ParentSettingGroupSys), SettingGroupName = VALUES(SettingGroupName),
	SettingGroupType = VALUES(SettingGroupType), Position = VALUES(Position);

INSERT INTO SettingType (SettingType, SettingName, SettingValueTypeSys, SettingGroupSys, Position, Visible, Encrypted, Description, DefaultValue) VALUES
	(326, 'TAPILogEnabled', 13, 11, 10, 1, 0, 'Log telephony events', 'False'),
	(259, 'SelectedView', 48, 3, 10, 1, 0, 'Selected view', '0'),
	(220, 'OverrideTAPIProvider', 13, 11, 20, 1, 0, 'Override the organization''s telephony provider', 'False'),
	(20, 'BoardAltRowColor', 28, 3, 20, 1, 0, 'Board alternate row color', '255,255,255'),
	(286, 'SynchronizationInterface', 24, 9, 10, 1, 0, 'Calendar synchronization interface', '0'),
	(304, 'TapiClientServerTSPProvider', 125, 11, 30, 1, 0, 'Telephony provider used instead of the organization''s', NULL),
	(262, 'SelectedViewLocation', 83, 3, 30, 1, 0, 'Selected location', '-1'),
	(60, 'ChatEnable', 13, 6, 10, 1, 0, 'Enable chat', 'True'),
	(319, 'UseDialerOnSomeEvent', 13, 11, 40, 1, 0, 'Use the dialer', 'True'),
	(206, 'OnCall', 13, 11, 50, 1, 0, 'Change status when a call starts', 'False'),
	(156, 'EnableLimitedAppStatusPane', 13, 2, 10, 1, 0, 'Show the status pane', 'True'),
	(249, 'ReturnFromIdleSetStatus', 121, 4, 10, 1, 0, 'Status on return from idle', '-1'),
	(327, 'CallHistoryDirection', 74, 2, 20, 1, 0, 'Call history direction', '0'),
	(91, 'DefLogoutStatus', 11, 4, 20, 1, 0, 'Status on logout', '0'),
	(85, 'DefIdle', 13, 4, 30, 1, 0, 'Change status when idle', 'False'),
	(240, 'PromptToChangeStatusWhenReturningFromIdle', 13, 4, 40, 1, 0, 'Prompt to change status when returning from idle', 'False'),
	(23, 'BoardRefreshInterval', 74, 3, 40, 1, 0, 'Board refresh interval (seconds)', '30'),
	(328, 'SelectedGroup', 71, 3, 50, 1, 0, 'Selected group', '-1'),
	(288, 'SynchronizeEvery', 74, 9, 20, 1, 0, 'Synchronize every (minutes)', '15'),
	(15, 'AutoSyncEvery', 13, 9, 30, 1, 0, 'Synchronize the calendar automatically', 'False'),
	(180, 'InactivityInterval', 74, 2, 30, 1, 0, 'Idle after (minutes)', '15'),
	(86, 'DefIdleStat', 11, 4, 50, 1, 0, 'Status when idle', '0'),
	(329, 'SelectedScheduleViewType', 116, 3, 60, 1, 0, 'Schedule view', '0'),
	(294, 'SynchronizeStatus', 13, 9, 40, 1, 0, 'Add future statuses to the calendar', 'False'),
	(212, 'OnResumdeSetStatus', 121, 4, 60, 1, 0, 'Status on resume', '-1'),
	(317, 'UnlockWorkstationStatus', 121, 4, 70, 1, 0, 'Status on unlock', '-1'),
	(332, 'ExtensionMonitored', 123, 11, 60, 1, 0, 'Monitored extension', NULL),
	(90, 'DefLogout', 13, 4, 80, 1, 0, 'Change status on logout', 'False'),
	(187, 'LeftMouseClickFunction', 80, 2, 40, 1, 0, 'Left mouse click', '0'),
	(244, 'ReduceColNumInMiniView', 74, 3, 70, 1, 0, 'Mini view columns', '3'),
	(193, 'MiniViewBackgroundColor', 89, 3, 80, 1, 0, 'Mini view background color', '0'),
	(333, 'MonitorDefaultExtension', 13, 11, 70, 1, 0, 'Monitor the default extension', 'True'),
	(295, 'SynchronizeToNow', 74, 9, 50, 1, 0, 'Synchronize days ahead', '7'),
	(293, 'SynchronizePromptOnLoad', 13, 9, 60, 1, 0, 'Prompt for synchronization on startup', 'False'),
	(241, 'PromptToChangeStatusWhenReturningFromIdleInterval', 74, 4, 90, 1, 0, 'Prompt after idle (minutes)', '15'),
	(287, 'SynchronizeConfidentialEvents', 13, 9, 70, 1, 0, 'Comment for confidential events', 'False'),
	(291, 'SynchronizePersonalEvents', 13, 9, 80, 1, 0, 'Comment for personal events', 'False'),
	(266, 'ShowDialerOnSomeEvent', 13, 11, 80, 1, 0, 'Show the dialer on a call', 'False'),
	(271, 'ShowOtherPartyNameFromComment', 13, 11, 90, 1, 0, 'Show the other party''s name on a call', 'False'),
	(290, 'SynchronizeOutlookLocation', 13, 9, 90, 1, 0, 'Show the appointment location in the comment', 'False'),
	(89, 'DefLogonUpdateStatus', 13, 4, 100, 1, 0, 'Show the update status dialog on login', 'False'),
	(92, 'DefLogoutUpdateStatus', 13, 4, 110, 1, 0, 'Show the update status dialog on logout', 'False'),
	(250, 'ReturnFromIdleUpdateStatusNow', 13, 4, 120, 1, 0, 'Show the update status dialog on return from idle', 'False'),
	(208, 'OnCallUpdateStatusNow', 13, 11, 100, 1, 0, 'Show the update status dialog on a call', 'False'),
	(211, 'OnEndCallUpdateStatusNow', 13, 11, 110, 1, 0, 'Show the update status dialog at the end of a call', 'False'),
	(213, 'OnResumeShowUpdateStatusDialog', 13, 4, 130, 1, 0, 'Show the update status dialog on resume', 'False'),
	(316, 'UnlockWorkstationShowUpdateStatusDialog', 13, 4, 140, 1, 0, 'Show the update status dialog on unlock', 'False'),
	(28, 'BusyAutoSyncToStatusDefaultReturnTo', 13, 10, 10, 1, 0, 'Busy: return to a status', 'False'),
	(26, 'BusyAutoSyncToDefaultStatusReturnTo', 11, 10, 20, 1, 0, 'Busy: return status', '0'),
	(25, 'BusyAutoSyncTo', 13, 10, 30, 1, 0, 'Busy: synchronize', 'False'),
	(27, 'BusyAutoSyncToStatus', 11, 10, 40, 1, 0, 'Busy: status', '0'),
	(171, 'FreeAutoSyncToStatusDefaultReturnTo', 13, 10, 50, 1, 0, 'Free: return to a status', 'False'),
	(169, 'FreeAutoSyncToDefaultStatusReturnTo', 11, 10, 60, 1, 0, 'Free: return status', '0'),
	(168, 'FreeAutoSyncTo', 13, 10, 70, 1, 0, 'Free: synchronize', 'False'),
	(170, 'FreeAutoSyncToStatus', 11, 10, 80, 1, 0, 'Free: status', '0'),
	(219, 'OutOfOfficeAutoSyncToStatusDefaultReturnTo', 13, 10, 90, 1, 0, 'Out of office: return to a status', 'False'),
	(217, 'OutOfOfficeAutoSyncToDefaultStatusReturnTo', 11, 10, 100, 1, 0, 'Out of office: return status', '0'),
	(216, 'OutOfOfficeAutoSyncTo', 13, 10, 110, 1, 0, 'Out of office: synchronize', 'False'),
	(218, 'OutOfOfficeAutoSyncToStatus', 11, 10, 120, 1, 0, 'Out of office: status', '0'),
	(308, 'TentativeAutoSyncToStatusDefaultReturnTo', 13, 10, 130, 1, 0, 'Tentative: return to a status', 'False'),
	(306, 'TentativeAutoSyncToDefaultStatusReturnTo', 11, 10, 140, 1, 0, 'Tentative: return status', '0'),
	(305, 'TentativeAutoSyncTo', 13, 10, 150, 1, 0, 'Tentative: synchronize', 'False'),
	(307, 'TentativeAutoSyncToStatus', 11, 10, 160, 1, 0, 'Tentative: status', '0'),
	(97, 'DefaultAutoSyncToStatusDefaultReturnTo', 13, 10, 170, 1, 0, 'Other: return to a status', 'False'),
	(94, 'DefaultAutoSyncTo', 13, 10, 180, 1, 0, 'Other: synchronize', 'False'),
	(21, 'BoardFontSizeOnSelecteView', 66, 3, 90, 1, 0, 'Board font size', '8.25'),
	(22, 'BoardForecolor', 28, 3, 100, 1, 0, 'Board text color', '0,0,0'),
	(334, 'BoardSplitX', 74, 3, 110, 0, 0, NULL, '0'),
	(335, 'BoardSplitY', 74, 3, 120, 0, 0, NULL, '0'),
	(336, 'CallHistoryFrom', 45, 2, 50, 0, 0, NULL, NULL),
	(337, 'CallHistoryTo', 45, 2, 60, 0, 0, NULL, NULL),
	(338, 'CallHistoryUpToNow', 13, 2, 70, 0, 0, NULL, 'True'),
	(67, 'ChatFont', 65, 6, 20, 1, 0, 'Chat font', 'Microsoft Sans Serif'),
	(57, 'ChatAlwaysOpenMinimized', 13, 6, 30, 1, 0, 'Open chat minimized', 'False'),
	(210, 'OnEndCallSetStatus', 121, 11, 120, 1, 0, 'Status at the end of a call', '-1'),
	(190, 'LockWorkstationStatus', 11, 4, 150, 1, 0, 'Status on lock', '0'),
	(207, 'OnCallSetStatus', 11, 11, 130, 1, 0, 'Status on a call', '0'),
	(214, 'OnSuspendSetStatus', 11, 4, 160, 1, 0, 'Status on suspend', '0'),
	(115, 'DoNotPromptForOptionalUpgrades', 13, 2, 80, 1, 0, 'Do not prompt for optional upgrades', 'False'),
	(116, 'DoNotRemindMeADayAgo', 13, 2, 90, 0, 0, NULL, 'False'),
	(209, 'OnEndCall', 13, 11, 140, 1, 0, 'Change status at the end of a call', 'False'),
	(87, 'DefLogin', 13, 4, 170, 1, 0, 'Change status on login', 'False'),
	(215, 'OnSuspendUpdateStatusNow', 13, 4, 180, 1, 0, 'Change status on resume', 'False'),
	(248, 'ReturnFromIdle', 13, 4, 190, 1, 0, 'Change status on return from idle', 'False'),
	(191, 'LockWorkstationUpdateStatusNow', 13, 4, 200, 1, 0, 'Change status on unlock', 'False'),
	(339, 'LastTimecardPath', 123, 2, 100, 0, 0, NULL, NULL),
	(285, 'SynchWithSpecificCalendar', 13, 9, 100, 1, 0, 'Synchronize with a chosen calendar folder', 'False'),
	(260, 'SelectedViewCalendar', 25, 3, 130, 1, 0, 'Selected calendar', '-1'),
	(340, 'SelectedOrganization', 74, 3, 140, 0, 0, NULL, '-1'),
	(341, 'SelectedScheduleTimeScale', 129, 3, 150, 0, 0, NULL, '00:30:00'),
	(342, 'SelectedUserType', 138, 3, 160, 1, 0, 'Selected user type', '-1'),
	(292, 'SynchronizePrivateEvents', 13, 9, 110, 1, 0, 'Comment for private events', 'False'),
	(272, 'ShowStatusColorAsBackColorForTheName', 13, 3, 170, 1, 0, 'Status color behind the name', 'False'),
	(273, 'ShowStatusColorAsBackColorForTheStatus', 13, 3, 180, 1, 0, 'Status color behind the status', 'False'),
	(251, 'ReturnFromIdle_AcceptChangeAfterTimeout', 13, 4, 210, 0, 0, NULL, 'True'),
	(8, 'AppointmentRingDaysRange', 74, 9, 120, 1, 0, 'Appointment days', '7'),
	(13, 'AutoSizeMiniViewColumns', 13, 3, 190, 1, 0, 'Size mini view columns automatically', 'True'),
	(68, 'ChatPlaySound', 13, 6, 40, 1, 0, 'Play a sound on a new chat', 'True'),
	(69, 'ChatPlaySoundEachTime', 13, 6, 50, 1, 0, 'Play a sound on each chat message', 'False'),
	(66, 'ChatFileSound', 111, 6, 60, 1, 0, 'Chat sound file', NULL),
	(343, 'ClickToCall', 13, 2, 110, 1, 0, 'Click to call', 'False'),
	(344, 'DALRETROKey', 124, 12, 10, 0, 1, NULL, NULL),
	(54, 'ChangeIfMyStatusIsInIdle', 13, 4, 220, 1, 0, 'Change only if my status is In', 'False'),
	(19, 'BlankStatusForIdle', 123, 4, 230, 1, 0, 'Idle comment', NULL),
	(88, 'DefLogonStat', 121, 4, 240, 1, 0, 'Status on login', '-1'),
	(59, 'ChatDisplayDateAndTime', 13, 6, 70, 1, 0, 'Show date and time in chat', 'True'),
	(117, 'DontSyncAppointmentsOlderTodayDiff', 13, 9, 130, 1, 0, 'Do not synchronize past appointments', 'True'),
	(75, 'DALRETROUseDALRETROService', 13, 12, 20, 1, 0, 'Use the meeting service', 'False'),
	(253, 'ReturnFromIdle_ShowUpdateStatusDialog', 13, 4, 250, 1, 0, 'Accept the change after a timeout', 'False'),
	(345, 'ExitButtonShouldShutdown', 60, 2, 120, 1, 0, 'Exit button', '0'),
	(347, 'GridColumnSortHistory', 123, 3, 200, 0, 0, NULL, NULL),
	(239, 'PopupOnNoteGuestSignsInWho', 72, 8, 10, 1, 0, 'Guest sign-in popup for', '0'),
	(189, 'LockWorkstation', 13, 4, 260, 1, 0, 'Change status on lock', 'False'),
	(280, 'Suspend', 13, 4, 270, 1, 0, 'Change status on suspend', 'False'),
	(349, 'LastTimecardEnforceWorkingHours', 13, 2, 130, 0, 0, NULL, 'False'),
	(350, 'LastTimecardExportAll', 13, 2, 140, 0, 0, NULL, 'False'),
	(351, 'LastTimecardWorkingHoursEndTime', 123, 2, 150, 0, 0, NULL, '17:00'),
	(352, 'LastTimecardWorkingHoursStartTime', 123, 2, 160, 0, 0, NULL, '08:00'),
	(194, 'MiniViewColumnWidth', 74, 3, 210, 1, 0, 'Mini view column width', '150'),
	(195, 'MiniViewShowComplexTooltip', 13, 3, 220, 1, 0, 'Mini view tooltips', 'True'),
	(236, 'PopupOnNewChat', 13, 6, 80, 1, 0, 'Popup on a new chat', 'True'),
	(252, 'ReturnFromIdle_RoundReturnTimeToNextHalfHour', 13, 4, 280, 1, 0, 'Round the return time to the next half hour', 'False'),
	(257, 'RoundReturnTimeIncrement', 74, 2, 170, 0, 0, NULL, '15'),
	(255, 'RoundReturnTime', 13, 2, 180, 0, 0, NULL, 'False'),
	(353, 'RoundTimecardTimeAlwaysDown', 13, 2, 190, 0, 0, NULL, 'False'),
	(354, 'RoundTimecardTimeAlwaysUp', 13, 2, 200, 0, 0, NULL, 'False'),
	(261, 'SelectedViewFilter', 64, 3, 230, 1, 0, 'Selected filter', '-1'),
	(355, 'SelectedScheduleStartDate', 45, 3, 240, 0, 0, NULL, NULL),
	(356, 'SelectedStatusSys', 119, 3, 250, 1, 0, 'Selected status', '-1'),
	(357, 'SelectedStatusTypeSys', 118, 3, 260, 1, 0, 'Selected status type', '-1'),
	(289, 'SynchronizeNoComments', 13, 9, 140, 1, 0, 'Leave the comment blank', 'False'),
	(269, 'ShowGridLinesInTheStandardAndMiniView', 13, 3, 270, 1, 0, 'Grid lines', 'True'),
	(184, 'LargeButtons', 13, 3, 280, 1, 0, 'Large buttons', 'False'),
	(320, 'UseTrayIcon', 13, 2, 210, 1, 0, 'Tray icon', 'True'),
	(274, 'StandardViewShowComplexTooltip', 13, 3, 290, 1, 0, 'Standard view tooltips', 'True'),
	(188, 'LimitedAppStartState', 13, 2, 220, 1, 0, 'Start minimized', 'False'),
	(254, 'ReturnFromIdle_ShowUpdateStatusDialogTimeout', 74, 4, 290, 1, 0, 'Timeout (seconds)', '30'),
	(358, 'ActionList', 123, 2, 230, 0, 0, NULL, NULL),
	(12, 'AutoOpenStatusPane', 13, 2, 240, 1, 0, 'Open the status pane automatically', 'False'),
	(14, 'AutoStartAppOnStartupLimited', 13, 2, 250, 1, 0, 'Start with Windows', 'True'),
	(7, 'AlertTrayIcon', 13, 7, 10, 1, 0, 'Blink the tray icon on unread notes', 'True'),
	(30, 'Button1UpdateAfter', 74, 5, 10, 1, 0, 'Button 1 amount', '15'),
	(29, 'Button1SkipTimersOnWeekends', 13, 5, 20, 1, 0, 'Button 1 skips weekends', 'False'),
	(31, 'Button1UpdateTimeAt', 129, 5, 30, 1, 0, 'Button 1 time', '08:00'),
	(32, 'Button1UpdateType', 21, 5, 40, 1, 0, 'Button 1 type', '1'),
	(35, 'Button2UpdateAfter', 74, 5, 50, 1, 0, 'Button 2 amount', '30'),
	(34, 'Button2SkipTimersOnWeekends', 13, 5, 60, 1, 0, 'Button 2 skips weekends', 'False'),
	(36, 'Button2UpdateTimeAt', 129, 5, 70, 1, 0, 'Button 2 time', '12:00'),
	(37, 'Button2UpdateType', 21, 5, 80, 1, 0, 'Button 2 type', '1'),
	(39, 'Button3UpdateAfter', 74, 5, 90, 1, 0, 'Button 3 amount', '1'),
	(38, 'Button3SkipTimersOnWeekends', 13, 5, 100, 1, 0, 'Button 3 skips weekends', 'False'),
	(40, 'Button3UpdateTimeAt', 129, 5, 110, 1, 0, 'Button 3 time', '13:00'),
	(41, 'Button3UpdateType', 21, 5, 120, 1, 0, 'Button 3 type', '2'),
	(43, 'Button4UpdateAfter', 74, 5, 130, 1, 0, 'Button 4 amount', '1'),
	(42, 'Button4SkipTimersOnWeekends', 13, 5, 140, 1, 0, 'Button 4 skips weekends', 'False'),
	(44, 'Button4UpdateTimeAt', 129, 5, 150, 1, 0, 'Button 4 time', '17:00'),
	(45, 'Button4UpdateType', 21, 5, 160, 1, 0, 'Button 4 type', '3'),
	(58, 'ChatColor', 28, 6, 90, 1, 0, 'Chat font color', '0,0,0'),
	(359, 'ChatFontSize', 66, 6, 100, 0, 0, NULL, '8.25'),
	(9, 'AppointmentRingEnabled', 13, 9, 150, 1, 0, 'Appointment ribbon', 'True'),
	(64, 'ChatEnableHistory', 13, 6, 110, 1, 0, 'Chat history', 'True'),
	(65, 'ChatEnableNudgeAnimation', 13, 6, 120, 1, 0, 'Chat nudge animation', 'True'),
	(155, 'EnableLimitedAppFullScreen', 13, 2, 260, 1, 0, 'Full screen', 'False'),
	(177, 'GuestAlertSoundFile', 111, 7, 20, 1, 0, 'Guest alert sound', NULL),
	(361, 'IgnoredVersion', 123, 2, 270, 0, 0, NULL, '0.0.0.0'),
	(362, 'NewPatientSelectedStatusSys', 11, 3, 300, 0, 0, NULL, '-1'),
	(201, 'NoteAlertSoundFile', 111, 7, 30, 1, 0, 'Note alert sound', NULL),
	(204, 'NotesDefaultSendEmail', 13, 7, 40, 1, 0, 'Notes: send e-mail', 'False'),
	(205, 'NotesDefaultSendTextMessage', 13, 7, 50, 1, 0, 'Notes: send text message', 'False'),
	(238, 'PopupOnNoteGuestSignsIn', 13, 8, 20, 1, 0, 'Popup when a guest signs in', 'True'),
	(237, 'PopupOnNewNote', 13, 8, 30, 1, 0, 'Popup on a new note', 'True'),
	(3, 'Alert', 13, 7, 60, 1, 0, 'Status alert: send e-mail', 'False'),
	(55, 'ChatAlertSendDefaultHTMLMail', 13, 6, 130, 1, 0, 'Chat alert: send e-mail', 'False'),
	(174, 'GuestAlertSendDefaultHTMLMail', 13, 7, 70, 1, 0, 'Guest alert: send e-mail', 'False'),
	(198, 'NoteAlertSendDefaultHTMLMail', 13, 7, 80, 1, 0, 'Note alert: send e-mail', 'False'),
	(6, 'AlertSendDefaultTextMessage', 13, 7, 90, 1, 0, 'Status alert: send text message', 'False'),
	(56, 'ChatAlertSendDefaultTextMessage', 13, 6, 140, 1, 0, 'Chat alert: send text message', 'False'),
	(175, 'GuestAlertSendDefaultTextMessage', 13, 7, 100, 1, 0, 'Guest alert: send text message', 'False'),
	(199, 'NoteAlertSendDefaultTextMessage', 13, 7, 110, 1, 0, 'Note alert: send text message', 'False'),
	(173, 'GuestAlertPlaySound', 13, 7, 120, 1, 0, 'Guest alert: play sound', 'True'),
	(197, 'NoteAlertPlaySound', 13, 7, 130, 1, 0, 'Note alert: play sound', 'True'),
	(5, 'AlertPlaySound', 13, 7, 140, 1, 0, 'Status alert: play sound', 'True'),
	(363, 'ResourceWizardSkip', 13, 2, 280, 0, 0, NULL, 'False'),
	(364, 'SelectedScheduleEndDate', 45, 3, 310, 0, 0, NULL, NULL),
	(4, 'AlertFileSound', 111, 7, 150, 1, 0, 'Status alert sound', NULL),
	(278, 'SuppressConnectionErrors', 13, 2, 290, 1, 0, 'Suppress connection errors', 'False'),
	(279, 'SuppressMessageBox', 13, 2, 300, 1, 0, 'Suppress messages', 'False'),
	(365, 'StandardColumnsVisible', 35, 3, 320, 0, 0, NULL, NULL),
	(366, 'StandardColumnsSize', 33, 3, 330, 0, 0, NULL, NULL),
	(367, 'StandardColumnsDisplayIndex', 33, 3, 340, 0, 0, NULL, NULL),
	(368, 'ToolbarButtonsVisible', 132, 3, 350, 1, 0, 'Toolbar buttons in the toolbar', NULL),
	(369, 'ToolbarButtonsCompletelyVisible', 133, 3, 360, 1, 0, 'Toolbar buttons shown', NULL),
	(370, 'SelectedCalendarResources', 49, 3, 370, 0, 0, NULL, NULL),
	(33, 'ACCOUNT_DIASABLE_COUNTER_SWITCHING', 13, 2, 310, 1, 0, 'Account diasable counter switching', 'False'),
	(1, 'ACCOUNT_POPUP_NOTIFICATION_LIST_DEFAULT', 13, 2, 320, 1, 0, 'Account popup notification list default', 'False'),
	(166, 'AUTO_DETECTED_AUDIBLE_SEVERITY_LEVEL', 74, 2, 330, 1, 0, 'Auto detected audible severity level', '0'),
	(16, 'AvayaServerUrl', 135, 12, 30, 1, 0, 'Avaya server url', NULL),
	(63, 'BACKGROUND_OPACITY', 74, 2, 340, 1, 0, 'Background opacity', '0'),
	(18, 'BMProhibitCustomize', 13, 2, 350, 1, 0, 'Bmprohibit customize', 'False'),
	(24, 'BoardUCCloseButtonVisible', 13, 3, 380, 1, 0, 'Board ucclose button visible', 'False'),
	(46, 'CHAT_SOUND_PATH', 123, 2, 360, 1, 0, 'Chat sound path', NULL),
	(47, 'COLUMNS_HIDDEN_GRID', 73, 2, 370, 1, 0, 'Columns hidden grid', NULL),
	(48, 'COLUMNS_HIDDEN_GRID_ALERT_PATIENT', 73, 2, 380, 1, 0, 'Columns hidden grid alert patient', NULL),
	(49, 'COLUMNS_HIDDEN_GRID_INACTIVE_PATIENT', 73, 2, 390, 1, 0, 'Columns hidden grid inactive patient', NULL),
	(50, 'COLUMNS_HIDDEN_GRID_LIST_PATIENT', 73, 2, 400, 1, 0, 'Columns hidden grid list patient', NULL),
	(51, 'COLUMNS_HIDDEN_GRID_PATIENT', 73, 2, 410, 1, 0, 'Columns hidden grid patient', NULL),
	(52, 'COLUMNS_HIDDEN_GRID_QUESTION_PATIENT', 73, 2, 420, 1, 0, 'Columns hidden grid question patient', NULL),
	(53, 'CalendarBannersOnlyOnAndroid', 13, 2, 430, 1, 0, 'Calendar banners only on android', 'False'),
	(70, 'ChatSound', 123, 6, 150, 1, 0, 'Chat sound', NULL),
	(71, 'ChatUserCanChangeGlobalFontSettings', 13, 6, 160, 1, 0, 'Chat user can change global font settings', 'False'),
	(72, 'ChatUserCanChangePersonalFontSettings', 13, 6, 170, 1, 0, 'Chat user can change personal font settings', 'False'),
	(73, 'ChimeTimeZone', 74, 2, 440, 1, 0, 'Chime time zone', '0'),
	(74, 'ChimeTimeZonePercentChange', 74, 2, 450, 1, 0, 'Chime time zone percent change', '0'),
	(76, 'DASHBOARD_COUNTER_GRID_COLUMNS', 30, 2, 460, 1, 0, 'Dashboard counter grid columns', NULL),
	(77, 'DASHBOARD_INACTIVE_LIST_GRID_COLUMNS', 30, 2, 470, 1, 0, 'Dashboard inactive list grid columns', NULL),
	(164, 'DASHBOARD_INDIVIDUAL_COUNTER_MODULE_PATIENTS_LIMITED_TO_1000', 13, 2, 480, 1, 0, 'Dashboard individual counter module patients limited to 1000', 'False'),
	(78, 'DASHBOARD_LIST_GRID_COLUMNS', 30, 2, 490, 1, 0, 'Dashboard list grid columns', NULL),
	(79, 'DailyDefaultHoursEnabled', 13, 2, 500, 1, 0, 'Daily default hours enabled', 'False'),
	(80, 'DailyDefaultHoursHours', 13, 2, 510, 1, 0, 'Daily default hours hours', 'False'),
	(83, 'DayScheduleBackColor', 28, 3, 390, 1, 0, 'Day schedule back color', NULL),
	(84, 'DayScheduleColorHeaderByBackColor', 28, 3, 400, 1, 0, 'Day schedule color header by back color', NULL),
	(95, 'DefaultAutoSyncToDefaultStatusReturnTo', 13, 10, 190, 1, 0, 'Default auto sync to default status return to', 'False'),
	(96, 'DefaultAutoSyncToStatus', 13, 10, 200, 1, 0, 'Default auto sync to status', 'False'),
	(98, 'DisplayNotificationsOnTopForOnScreenCountdownTimer', 13, 2, 520, 1, 0, 'Display notifications on top for on screen countdown timer', 'False'),
	(99, 'DisplayReportOnPDAViewFull', 13, 3, 410, 1, 0, 'Display report on pdaview full', 'False'),
	(100, 'DisplayReportOnPDAViewFullCopy', 13, 3, 420, 1, 0, 'Display report on pdaview full copy', 'False'),
	(101, 'DisplayReportOnPDAViewFullCopyDepartmentTeam', 13, 3, 430, 1, 0, 'Display report on pdaview full copy department team', 'False'),
	(102, 'DisplayReportOnPDAViewFullCopyDepartmentTeamFilename', 123, 3, 440, 1, 0, 'Display report on pdaview full copy department team filename', NULL),
	(103, 'DisplayReportOnPDAViewFullCopyFilename', 123, 3, 450, 1, 0, 'Display report on pdaview full copy filename', NULL),
	(104, 'DisplayReportOnPDAViewFullCopyLocation', 13, 3, 460, 1, 0, 'Display report on pdaview full copy location', 'False'),
	(105, 'DisplayReportOnPDAViewFullCopyLocationFilename', 123, 3, 470, 1, 0, 'Display report on pdaview full copy location filename', NULL),
	(106, 'DisplayReportOnPDAViewFullCopyTask', 13, 3, 480, 1, 0, 'Display report on pdaview full copy task', 'False'),
	(107, 'DisplayReportOnPDAViewFullCopyTaskFilename', 123, 3, 490, 1, 0, 'Display report on pdaview full copy task filename', NULL),
	(108, 'DisplayReportOnPDAViewFullDepartmentTeam', 13, 3, 500, 1, 0, 'Display report on pdaview full department team', 'False'),
	(109, 'DisplayReportOnPDAViewFullDwnldDepartmentTeamFilename', 123, 3, 510, 1, 0, 'Display report on pdaview full dwnld department team filename', NULL),
	(110, 'DisplayReportOnPDAViewFullDwnldFilename', 123, 3, 520, 1, 0, 'Display report on pdaview full dwnld filename', NULL),
	(111, 'DisplayReportOnPDAViewFullDwnldLocationFilename', 123, 3, 530, 1, 0, 'Display report on pdaview full dwnld location filename', NULL),
	(112, 'DisplayReportOnPDAViewFullDwnldTaskFilename', 123, 3, 540, 1, 0, 'Display report on pdaview full dwnld task filename', NULL),
	(113, 'DisplayReportOnPDAViewFullLocation', 13, 3, 550, 1, 0, 'Display report on pdaview full location', 'False'),
	(114, 'DisplayReportOnPDAViewFullTask', 13, 3, 560, 1, 0, 'Display report on pdaview full task', 'False'),
	(165, 'ENABLE_USER_SETTINGS_SYNCHRONIZATION', 13, 2, 530, 1, 0, 'Enable user settings synchronization', 'False'),
	(118, 'EmailGuestArrivalActionsSendEmail', 74, 2, 540, 1, 0, 'Email guest arrival actions send email', '0'),
	(119, 'EmailGuestArrivalActionsSendToAll', 74, 2, 550, 1, 0, 'Email guest arrival actions send to all', '0'),
	(120, 'EmailGuestArrivalActionsSendToIndicatedPersonnelOnly', 74, 2, 560, 1, 0, 'Email guest arrival actions send to indicated personnel only', '0'),
	(121, 'EmailGuestArrivalActionsSendToPersonalEmailAddress', 74, 2, 570, 1, 0, 'Email guest arrival actions send to personal email address', '0'),
	(122, 'EmailGuestArrivalActionsSendToPrimaryAssociatedUser', 74, 2, 580, 1, 0, 'Email guest arrival actions send to primary associated user', '0'),
	(123, 'EmailNotesActionsIncludeNoteText', 74, 7, 160, 1, 0, 'Email notes actions include note text', '0'),
	(124, 'EmailNotesActionsSendEmail', 74, 7, 170, 1, 0, 'Email notes actions send email', '0'),
	(125, 'EmailNotesActionsSendToAll', 74, 7, 180, 1, 0, 'Email notes actions send to all', '0'),
	(126, 'EmailNotesActionsSendToIndicatedPersonnelOnly', 74, 7, 190, 1, 0, 'Email notes actions send to indicated personnel only', '0'),
	(127, 'EmailNotesActionsSendToPersonalEmailAddress', 74, 7, 200, 1, 0, 'Email notes actions send to personal email address', '0'),
	(128, 'EmailNotesActionsSendToPrimaryAssociatedUser', 74, 7, 210, 1, 0, 'Email notes actions send to primary associated user', '0'),
	(129, 'EmailNotesActionsSendToSchedulePersonnel', 74, 7, 220, 1, 0, 'Email notes actions send to schedule personnel', '0'),
	(130, 'EmailStatusActionsSendEmail', 74, 2, 590, 1, 0, 'Email status actions send email', '0'),
	(131, 'EmailStatusActionsSendToAll', 74, 2, 600, 1, 0, 'Email status actions send to all', '0'),
	(132, 'EmailStatusActionsSendToIndicatedPersonnelOnly', 74, 2, 610, 1, 0, 'Email status actions send to indicated personnel only', '0'),
	(133, 'EmailStatusActionsSendToPersonalEmailAddress', 74, 2, 620, 1, 0, 'Email status actions send to personal email address', '0'),
	(134, 'EmailStatusActionsSendToPrimaryAssociatedUser', 74, 2, 630, 1, 0, 'Email status actions send to primary associated user', '0'),
	(135, 'EmployeeSelectorAllowCopyCentreToLocal', 13, 2, 640, 1, 0, 'Employee selector allow copy centre to local', 'False'),
	(136, 'EmployeeSelectorAllowCopyLocalToCentreal', 13, 2, 650, 1, 0, 'Employee selector allow copy local to centreal', 'False'),
	(137, 'EmployeeSelectorAllowDwnldCentreToLocal', 13, 2, 660, 1, 0, 'Employee selector allow dwnld centre to local', 'False'),
	(138, 'EmployeeSelectorAllowDwnldLocalToCentreal', 13, 2, 670, 1, 0, 'Employee selector allow dwnld local to centreal', 'False'),
	(139, 'EmployeeSelectorDefaultAllowSynchronize', 13, 9, 160, 1, 0, 'Employee selector default allow synchronize', 'False'),
	(140, 'EmployeeSelectorDeployDataPriorToScheduleClose', 13, 2, 680, 1, 0, 'Employee selector deploy data prior to schedule close', 'False'),
	(141, 'EmployeeSelectorDoNotSendSchedulePriorTo', 13, 2, 690, 1, 0, 'Employee selector do not send schedule prior to', 'False'),
	(142, 'EmployeeSelectorDoNotSendSchedulePriorToVal', 74, 2, 700, 1, 0, 'Employee selector do not send schedule prior to val', '0'),
	(143, 'EmployeeSelectorDwnldCentreToLocalOverwrite', 13, 2, 710, 1, 0, 'Employee selector dwnld centre to local overwrite', 'False'),
	(144, 'EmployeeSelectorDwnldCentreToLocalPrompt', 13, 2, 720, 1, 0, 'Employee selector dwnld centre to local prompt', 'False'),
	(145, 'EmployeeSelectorEnableTileFlow', 13, 2, 730, 1, 0, 'Employee selector enable tile flow', 'False'),
	(146, 'EmployeeSelectorOrientation', 74, 2, 740, 1, 0, 'Employee selector orientation', '0'),
	(147, 'EmployeeSelectorTileView', 74, 3, 570, 1, 0, 'Employee selector tile view', '0'),
	(148, 'EmployeeSelectorView', 74, 3, 580, 1, 0, 'Employee selector view', '0'),
	(149, 'EmployeeSelectorVisible', 13, 2, 750, 1, 0, 'Employee selector visible', 'False'),
	(150, 'EnableAlertMessageReminder', 13, 7, 230, 1, 0, 'Enable alert message reminder', 'False'),
	(151, 'EnableCalendarReminder', 13, 2, 760, 1, 0, 'Enable calendar reminder', 'False'),
	(152, 'EnableEIOBoard24HourClock', 13, 3, 590, 1, 0, 'Enable eioboard24 hour clock', 'False'),
	(153, 'EnableGeneralMessageReminder', 13, 2, 770, 1, 0, 'Enable general message reminder', 'False'),
	(154, 'EnableInfoMessageReminder', 13, 2, 780, 1, 0, 'Enable info message reminder', 'False'),
	(157, 'EnableMyNotePadReminder', 13, 7, 240, 1, 0, 'Enable my note pad reminder', 'False'),
	(158, 'EnableOnScreenCountdownTimer', 13, 2, 790, 1, 0, 'Enable on screen countdown timer', 'False'),
	(159, 'EnableTaskListReminder', 13, 2, 800, 1, 0, 'Enable task list reminder', 'False'),
	(160, 'EnableWorkListReminder', 13, 2, 810, 1, 0, 'Enable work list reminder', 'False'),
	(163, 'FUTURE_SCHEDULING_DEFAULT_AUTO_COMPLETE_ON', 13, 2, 820, 1, 0, 'Future scheduling default auto complete on', 'False'),
	(176, 'GuestAlertSound', 123, 7, 250, 1, 0, 'Guest alert sound', NULL),
	(179, 'HlpSelectedFilter', 74, 3, 600, 1, 0, 'Hlp selected filter', '0'),
	(162, 'INVERT_LOGIN_VERIFICATION_CODE', 13, 2, 830, 1, 0, 'Invert login verification code', 'False'),
	(181, 'IsShowDisabledToolbarItemsAllowed', 13, 3, 610, 1, 0, 'Is show disabled toolbar items allowed', 'False'),
	(182, 'IsShowVisibleToolbarItemsLocked', 13, 4, 300, 1, 0, 'Is show visible toolbar items locked', 'False'),
	(183, 'K2ServerUrl', 135, 12, 40, 1, 0, 'K2 server url', NULL),
	(192, 'MY_EIOBOARD_PASSWORD', 13, 2, 840, 1, 0, 'My eioboard password', 'False'),
	(196, 'MitelServerUrl', 135, 12, 50, 1, 0, 'Mitel server url', NULL),
	(61, 'NOTIFY_OPERATOR_ABOUT_REJECTED_ATTACHMENT', 13, 2, 850, 1, 0, 'Notify operator about rejected attachment', 'False'),
	(200, 'NoteAlertSound', 123, 7, 260, 1, 0, 'Note alert sound', NULL),
	(202, 'NoteTimeZone', 74, 7, 270, 1, 0, 'Note time zone', '0'),
	(203, 'NoteTimeZonePercentChange', 74, 7, 280, 1, 0, 'Note time zone percent change', '0'),
	(221, 'PATIENT_VIEW_TYPE', 74, 2, 860, 1, 0, 'Patient view type', '0'),
	(222, 'POPUP_CHAT_CUSTOM_SORT_BY_COLUMN_INVERTED', 13, 2, 870, 1, 0, 'Popup chat custom sort by column inverted', 'False'),
	(223, 'POPUP_CUSTOM_SORT_BY_COLUMN_INVERTED', 13, 2, 880, 1, 0, 'Popup custom sort by column inverted', 'False'),
	(224, 'POPUP_NOTIFICATION_CUSTOM_SORT_BY_COLUMN_INVERTED', 13, 2, 890, 1, 0, 'Popup notification custom sort by column inverted', 'False'),
	(225, 'POPUP_NOTIFICATION_SORT_BY_COLUMN_INVERTED', 13, 2, 900, 1, 0, 'Popup notification sort by column inverted', 'False'),
	(226, 'POPUP_OPERATOR_CUSTOM_SORT_BY_COLUMN_INVERTED', 13, 2, 910, 1, 0, 'Popup operator custom sort by column inverted', 'False'),
	(227, 'POPUP_OPERATOR_SORT_BY_COLUMN_INVERTED', 13, 2, 920, 1, 0, 'Popup operator sort by column inverted', 'False'),
	(228, 'POPUP_SORT_BY_COLUMN_INVERTED', 13, 2, 930, 1, 0, 'Popup sort by column inverted', 'False'),
	(229, 'PlaySoundWhenAlertMessageReminderIsShown', 123, 7, 290, 1, 0, 'Play sound when alert message reminder is shown', NULL),
	(230, 'PlaySoundWhenCalendarReminderIsShown', 123, 2, 940, 1, 0, 'Play sound when calendar reminder is shown', NULL),
	(231, 'PlaySoundWhenGeneralMessageReminderIsShown', 123, 2, 950, 1, 0, 'Play sound when general message reminder is shown', NULL),
	(232, 'PlaySoundWhenInfoMessageReminderIsShown', 123, 2, 960, 1, 0, 'Play sound when info message reminder is shown', NULL),
	(233, 'PlaySoundWhenMyNotePadReminderIsShown', 123, 7, 300, 1, 0, 'Play sound when my note pad reminder is shown', NULL),
	(234, 'PlaySoundWhenTaskListReminderIsShown', 123, 2, 970, 1, 0, 'Play sound when task list reminder is shown', NULL),
	(235, 'PlaySoundWhenWorkListReminderIsShown', 123, 2, 980, 1, 0, 'Play sound when work list reminder is shown', NULL),
	(242, 'QuickShiftTimeZone', 74, 2, 990, 1, 0, 'Quick shift time zone', '0'),
	(243, 'QuickShiftTimeZonePercentChange', 74, 2, 1000, 1, 0, 'Quick shift time zone percent change', '0'),
	(245, 'RemarkTimeZone', 74, 2, 1010, 1, 0, 'Remark time zone', '0'),
	(246, 'RemarkTimeZonePercentChange', 74, 2, 1020, 1, 0, 'Remark time zone percent change', '0'),
	(247, 'RequiredUpgradeMessageIntervalAMPM', 74, 2, 1030, 1, 0, 'Required upgrade message interval ampm', '0'),
	(256, 'RoundReturnTimeBreakIsPaid', 13, 2, 1040, 1, 0, 'Round return time break is paid', 'False'),
	(258, 'RoundReturnTimeOverride', 13, 2, 1050, 1, 0, 'Round return time override', 'False'),
	(263, 'SessionTimeout', 74, 2, 1060, 1, 0, 'Session timeout', '0'),
	(264, 'SessionTimeoutAction', 74, 2, 1070, 1, 0, 'Session timeout action', '0'),
	(265, 'ShoreTelServerUrl', 135, 12, 60, 1, 0, 'Shore tel server url', NULL),
	(267, 'ShowEIOBoard1stTimeDigitOption', 13, 3, 620, 1, 0, 'Show eioboard1st time digit option', 'False'),
	(268, 'ShowEIOBoard24HourClock', 13, 3, 630, 1, 0, 'Show eioboard24 hour clock', 'False'),
	(270, 'ShowLimitedAppFramePane', 13, 2, 1080, 1, 0, 'Show limited app frame pane', 'False'),
	(275, 'StatusAlertSound', 123, 7, 310, 1, 0, 'Status alert sound', NULL),
	(276, 'StatusChangeTimeZone', 74, 2, 1090, 1, 0, 'Status change time zone', '0'),
	(277, 'StatusChangeTimeZonePercentChange', 74, 2, 1100, 1, 0, 'Status change time zone percent change', '0'),
	(281, 'SynchFieldCaption', 123, 9, 170, 1, 0, 'Synch field caption', NULL),
	(282, 'SynchK2Caption', 123, 9, 180, 1, 0, 'Synch k2 caption', NULL),
	(283, 'SynchUseAuthentication', 13, 9, 190, 1, 0, 'Synch use authentication', 'False'),
	(284, 'SynchUseAuthenticationCallback', 13, 9, 200, 1, 0, 'Synch use authentication callback', 'False'),
	(296, 'SynchronizeWithOutlook', 13, 9, 210, 1, 0, 'Synchronize with outlook', 'False'),
	(297, 'TabletTimeClockButton1', 13, 2, 1110, 1, 0, 'Tablet time clock button1', 'False'),
	(298, 'TabletTimeClockButton1Colors', 28, 3, 640, 1, 0, 'Tablet time clock button1 colors', NULL),
	(299, 'TabletTimeClockButton1FormatType', 74, 2, 1120, 1, 0, 'Tablet time clock button1 format type', '0'),
	(300, 'TabletTimeClockButton2', 13, 2, 1130, 1, 0, 'Tablet time clock button2', 'False'),
	(301, 'TabletTimeClockButton2Colors', 28, 3, 650, 1, 0, 'Tablet time clock button2 colors', NULL),
	(302, 'TabletTimeClockButton2FormatType', 74, 2, 1140, 1, 0, 'Tablet time clock button2 format type', '0'),
	(303, 'TabletTimeClockShowExtraButtons', 13, 3, 660, 1, 0, 'Tablet time clock show extra buttons', 'False'),
	(309, 'TimeClockButton1Colors', 28, 3, 670, 1, 0, 'Time clock button1 colors', NULL),
	(310, 'TimeClockButton1FormatType', 74, 2, 1150, 1, 0, 'Time clock button1 format type', '0'),
	(311, 'TimeClockButton1Visible', 13, 2, 1160, 1, 0, 'Time clock button1 visible', 'False'),
	(312, 'TimeClockButton2Colors', 28, 3, 680, 1, 0, 'Time clock button2 colors', NULL),
	(313, 'TimeClockButton2FormatType', 74, 2, 1170, 1, 0, 'Time clock button2 format type', '0'),
	(314, 'TimeClockButton2Visible', 13, 2, 1180, 1, 0, 'Time clock button2 visible', 'False'),
	(315, 'TimeClockShowExtraButtons', 13, 3, 690, 1, 0, 'Time clock show extra buttons', 'False'),
	(62, 'USE_PHYSICAL_PHONE_BOOK', 13, 2, 1190, 1, 0, 'Use physical phone book', 'False'),
	(161, 'USE_SOUND_CARD', 123, 2, 1200, 1, 0, 'Use sound card', NULL),
	(318, 'UpgradeCheckIntervalMinutes', 74, 2, 1210, 1, 0, 'Upgrade check interval minutes', '0'),
	(322, 'VIEW_GRID_ENABLE_GROUPING', 35, 2, 1220, 0, 0, 'View grid enable grouping', NULL),
	(323, 'VisibleFieldsToBeDisplayedOnStandardViewBoard', 74, 3, 700, 1, 0, 'Visible fields to be displayed on standard view board', '0')
ON DUPLICATE KEY UPDATE SettingName = VALUES(SettingName), SettingValueTypeSys = VALUES(SettingValueTypeSys),
	SettingGroupSys = VALUES(SettingGroupSys), Position = VALUES(Position), Visible = VALUES(Visible), Encrypted = VALUES(Encrypted),
	Description = VALUES(Description), DefaultValue = VALUES(DefaultValue);

DELIMITER //

-- The user's settings: every setting of SettingType with the user's own value and the value and
-- lock the organisation gives the user. The organisation's value comes from the settings profile of
-- highest precedence mapped to the user (LookupTypeSys 1 user, 2 group, 3 location, 4 security
-- group) that has one, else from the organisation's own (profile 0).
DROP PROCEDURE IF EXISTS eb_GetAllUserSettings //
CREATE PROCEDURE eb_GetAllUserSettings(IN ContactSys INT, IN OrganizationSys INT)
BEGIN
	DECLARE vContactSys INT DEFAULT ContactSys;
	DECLARE vOrganizationSys INT DEFAULT OrganizationSys;
	IF vOrganizationSys IS NULL THEN
		SELECT c.OrganizationSys INTO vOrganizationSys FROM Contact c WHERE c.ContactSys = vContactSys;
	END IF;

	DROP TEMPORARY TABLE IF EXISTS tmpUserProfiles;
	CREATE TEMPORARY TABLE tmpUserProfiles (OrgUserSettingsProfileSys INT NOT NULL PRIMARY KEY, Precedence INT NOT NULL);
	INSERT IGNORE INTO tmpUserProfiles (OrgUserSettingsProfileSys, Precedence)
	SELECT p.OrgUserSettingsProfileSys, p.Precedence
	FROM OrgUserSettingsProfile p
	JOIN OrgUserSettingsProfileMap m ON m.OrgUserSettingsProfileSys = p.OrgUserSettingsProfileSys
	WHERE p.OrganizationSys = vOrganizationSys AND p.CurrentValue = 1
		AND ((m.LookupTypeSys = 1 AND m.LookupSys IN (SELECT us.UserSys FROM Users us WHERE us.ContactSys = vContactSys))
			OR (m.LookupTypeSys = 2 AND m.LookupSys IN (SELECT g.GroupSys FROM ContactGroup g WHERE g.ContactSys = vContactSys))
			OR (m.LookupTypeSys = 3 AND m.LookupSys IN (SELECT c.OrganizationLocationSys FROM Contact c WHERE c.ContactSys = vContactSys))
			OR (m.LookupTypeSys = 4 AND m.LookupSys IN (SELECT sg.SecurityGroupSys FROM UserSecurityGroup sg
				JOIN Users us ON us.UserSys = sg.UserSys WHERE us.ContactSys = vContactSys)));
	INSERT IGNORE INTO tmpUserProfiles (OrgUserSettingsProfileSys, Precedence) VALUES (0, -2147483648);

	SELECT t.SettingType, t.SettingValueTypeSys, t.SettingGroupSys, t.Position, t.Visible, t.Encrypted, t.Description,
		t.DefaultValue, u.SettingValue AS UserSettingValue, o.SettingValue, IFNULL(o.Locked, 0) AS Locked
	FROM SettingType t
	LEFT JOIN UserSetting u ON u.ContactSys = vContactSys AND u.SettingType = t.SettingType
	LEFT JOIN OrganizationUserSetting o ON o.OrganizationSys = vOrganizationSys AND o.SettingType = t.SettingType
		AND o.OrgUserSettingsProfileSys = (
			SELECT o2.OrgUserSettingsProfileSys
			FROM OrganizationUserSetting o2
			JOIN tmpUserProfiles up ON up.OrgUserSettingsProfileSys = o2.OrgUserSettingsProfileSys
			WHERE o2.OrganizationSys = vOrganizationSys AND o2.SettingType = t.SettingType
			ORDER BY up.Precedence DESC
			LIMIT 1)
	ORDER BY t.SettingType;

	DROP TEMPORARY TABLE IF EXISTS tmpUserProfiles;
END //

-- Stores the user's own value of one setting; a NULL value removes it, so the organisation's
-- value or the default applies again.
DROP PROCEDURE IF EXISTS eb_UpdateUserSettings //
CREATE PROCEDURE eb_UpdateUserSettings(IN ContactSys INT, IN SettingType INT, IN SettingValue TEXT)
BEGIN
	IF SettingValue IS NULL THEN
		DELETE u FROM UserSetting u WHERE u.ContactSys = ContactSys AND u.SettingType = SettingType;
	ELSE
		INSERT INTO UserSetting (ContactSys, SettingType, SettingValue) VALUES (ContactSys, SettingType, SettingValue)
		ON DUPLICATE KEY UPDATE SettingValue = VALUES(SettingValue);
	END IF;
END //

-- Every setting with the organisation's value and lock for one settings profile (NULL or 0: the
-- organisation's own values); SettingValue is NULL where the organisation gives none.
DROP PROCEDURE IF EXISTS eb_GetOrganizationUserSettings //
CREATE PROCEDURE eb_GetOrganizationUserSettings(IN OrganizationSys INT, IN OrgUserSettingsProfileSys INT)
BEGIN
	SELECT t.SettingType, t.SettingValueTypeSys, t.SettingGroupSys, t.Position, t.Visible, t.Encrypted, t.Description,
		t.DefaultValue, o.SettingValue, IFNULL(o.Locked, 0) AS Locked
	FROM SettingType t
	LEFT JOIN OrganizationUserSetting o ON o.OrganizationSys = OrganizationSys AND o.SettingType = t.SettingType
		AND o.OrgUserSettingsProfileSys = IFNULL(OrgUserSettingsProfileSys, 0)
	ORDER BY t.SettingType;
END //

-- Gives (or changes) the organisation's value and lock of one setting for a settings profile.
DROP PROCEDURE IF EXISTS eb_InsertUpdateOrganizationUserSetting //
CREATE PROCEDURE eb_InsertUpdateOrganizationUserSetting(IN OrganizationSys INT, IN OrgUserSettingsProfileSys INT, IN SettingType INT,
	IN SettingValue TEXT, IN Locked TINYINT(1))
BEGIN
	INSERT INTO OrganizationUserSetting (OrganizationSys, OrgUserSettingsProfileSys, SettingType, SettingValue, Locked)
	VALUES (OrganizationSys, IFNULL(OrgUserSettingsProfileSys, 0), SettingType, SettingValue, IFNULL(Locked, 0))
	ON DUPLICATE KEY UPDATE SettingValue = VALUES(SettingValue), Locked = VALUES(Locked);
END //

-- Removes the organisation's value of one setting for a settings profile.
DROP PROCEDURE IF EXISTS eb_DeleteOrganizationUserSetting //
CREATE PROCEDURE eb_DeleteOrganizationUserSetting(IN OrganizationSys INT, IN OrgUserSettingsProfileSys INT, IN SettingType INT)
BEGIN
	DELETE o FROM OrganizationUserSetting o
	WHERE o.OrganizationSys = OrganizationSys AND o.OrgUserSettingsProfileSys = IFNULL(OrgUserSettingsProfileSys, 0)
		AND o.SettingType = SettingType;
END //

-- The groups of the settings tree.
DROP PROCEDURE IF EXISTS eb_GetSettingGroups //
CREATE PROCEDURE eb_GetSettingGroups()
BEGIN
	SELECT g.SettingGroupSys, g.ParentSettingGroupSys, g.SettingGroupName, g.SettingGroupType, g.Position, g.Visible
	FROM SettingGroup g
	ORDER BY g.SettingGroupSys;
END //

DELIMITER ;
