/*
 * Recomputes which settings tabs exist and which controls on the settings form are visible,
 * enabled, checked or labelled, from login state, application type, company settings, add-on
 * licences and the current check states of other controls. The work is one method that is written
 * to be rerun: every tab change is guarded by a Contains check, and every dependent control is
 * derived from a parent checkbox's current value. Order inside it matters. A parent checkbox is
 * often forced unchecked before its children read it, so that the whole chain below a cleared
 * parent ends up disabled. Company-wide switches are applied after the login branch so they can
 * remove tabs that the branch just added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Identity.Client;
using Microsoft.VisualBasic;

using GlobalLibrary;
using EBLP;

using GlobalTAPI;

using CydeDor;
using CydeDor.DataAccess;

using HelperLibrary;


using EioboardAppUtilityService;

using GlobalDALRETRO;

using GlobalTAPICommon;

using FarPoint.Win.Spread;


using CydeDor.Sync;

namespace CydeDor
{
    partial class SettingsForm
    {
        /// <summary>
        /// Re-adding a tab with TabPages.Add appends it to the end, so after a logout and login the
        /// tabs return in the order of the Add calls below, not their designer order.
        /// </summary>
        private void HandleControls()
        {
            // Logged-in branch: shows and adds tabs; the logged-out branch mirrors it by hiding
            // and removing them. The Contains guards keep repeated calls from adding a page twice
            // or removing a page that is already absent.
            if ((EIOBoardData.DABoard != null) && (EIOBoardData.IsLoggedIn()))
            {
                // The notify-icon checkbox is shown only for non-Limited application types, and
                // only while logged in.
                if (EIOBoardData.Actions.ApplicationType != EIOBoardApplicationType.Limited)
                    SetControlVisible(chkShowNotifyIcon);

                // Data Access
                SetControlEnabled(gpUpdate);
                // The tabs that follow are all added unconditionally here. Company-setting checks
                // further down then remove the ones that should not appear.
                if (!tabControl1.TabPages.Contains(tpViews)) tabControl1.TabPages.Add(tpViews);

                if (!tabControl1.TabPages.Contains(tpButtons)) tabControl1.TabPages.Add(tpButtons);

                if (!tabControl1.TabPages.Contains(tpDefaultStatuses)) tabControl1.TabPages.Add(tpDefaultStatuses);

                if (!tabControl1.TabPages.Contains(tpUpdatestatusButton)) tabControl1.TabPages.Add(tpUpdatestatusButton);

                if (!tabControl1.TabPages.Contains(tpChat)) tabControl1.TabPages.Add(tpChat);

                if (!tabControl1.TabPages.Contains(tpCalendarSync)) tabControl1.TabPages.Add(tpCalendarSync);
                if (!tabControl1.TabPages.Contains(tpAutoSync)) tabControl1.TabPages.Add(tpAutoSync);

                if (!tabControl1.TabPages.Contains(tpAlerts)) tabControl1.TabPages.Add(tpAlerts);

                if (!tabControl1.TabPages.Contains(tpNotes)) tabControl1.TabPages.Add(tpNotes);

                if (!tabControl1.TabPages.Contains(tbIntegration)) tabControl1.TabPages.Add(tbIntegration);
                if (!tabControl1.TabPages.Contains(tbTAPI)) tabControl1.TabPages.Add(tbTAPI);
            }
            else
            {
                // The false-first overloads hide or disable explicitly; the single-argument calls
                // in the logged-in branch are their positive counterparts.
                SetControlVisible(false, chkShowNotifyIcon);

                // Data Access
                SetControlEnabled(false, gpUpdate);
                // tbIntegration is removed here, but nothing below re-adds it while logged out, so
                // it stays hidden until the next logged-in pass.
                if (tabControl1.TabPages.Contains(tpViews)) tabControl1.TabPages.Remove(tpViews);
                if (tabControl1.TabPages.Contains(tbIntegration)) tabControl1.TabPages.Remove(tbIntegration);
                if (tabControl1.TabPages.Contains(tpButtons)) tabControl1.TabPages.Remove(tpButtons);
                if (tabControl1.TabPages.Contains(tpDefaultStatuses)) tabControl1.TabPages.Remove(tpDefaultStatuses);
                if (tabControl1.TabPages.Contains(tpUpdatestatusButton)) tabControl1.TabPages.Remove(tpUpdatestatusButton);

                if (tabControl1.TabPages.Contains(tpChat)) tabControl1.TabPages.Remove(tpChat);

                if (tabControl1.TabPages.Contains(tpCalendarSync)) tabControl1.TabPages.Remove(tpCalendarSync);
                if (tabControl1.TabPages.Contains(tpAutoSync)) tabControl1.TabPages.Remove(tpAutoSync);
                if (tabControl1.TabPages.Contains(tpAlerts)) tabControl1.TabPages.Remove(tpAlerts);
                if (tabControl1.TabPages.Contains(tpNotes)) tabControl1.TabPages.Remove(tpNotes);

                if (tabControl1.TabPages.Contains(tbTAPI)) tabControl1.TabPages.Remove(tbTAPI);
            }

            // These company-level removals run after both branches, so they override the additions
            // above. For example, with chat disabled, tpChat is added and then removed again
            // within the same call.
            if (DACompanySettings.Settings.NotificationsDisabled && tabControl1.TabPages.Contains(tpAlerts)) tabControl1.TabPages.Remove(tpAlerts);

            // Both sync tabs share one gate. Either company flag, or a failing sync-interface
            // check, hides the calendar and auto-sync tabs together.
            if (DACompanySettings.Settings.DisableCalendarSync ||
                DACompanySettings.Settings.FutureStatusDisabled ||
                !EIOBoardData.CheckSyncInterface(false, false))
            {
                if (tabControl1.TabPages.Contains(tpCalendarSync)) tabControl1.TabPages.Remove(tpCalendarSync);
                if (tabControl1.TabPages.Contains(tpAutoSync)) tabControl1.TabPages.Remove(tpAutoSync);
            }
            // The default-statuses tab is dropped when the board does not allow status changes.
            if ((!EIOBoardData.DABoard.IsChangingStatusAllowed) && (tabControl1.TabPages.Contains(tpDefaultStatuses))) tabControl1.TabPages.Remove(tpDefaultStatuses);

            if (DACompanySettings.Settings.ChatDisabled && tabControl1.TabPages.Contains(tpChat)) tabControl1.TabPages.Remove(tpChat);

            // From here on most calls pass a SettingTypes key together with the control, so the
            // helper receives the setting that control edits.
            SetControlEnabled(SettingTypes.WebServiceAddress, tbWebAddress);

            SetControlEnabled(SettingTypes.DataLoggingEnabled, chkEnableLog);
            SetControlEnabled(SettingTypes.DataCachingEnabled, chkEnableCache);
            // Deleting the cache is offered only while logged in.
            SetControlEnabled(EIOBoardData.IsLoggedIn(), btnDeleteCache);
            // Limited applications bind the status-pane checkbox to a different setting key than
            // full applications. Both are also gated by login.
            if (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.Limited)
                SetControlEnabled(EIOBoardData.IsLoggedIn(), SettingTypes.EnableLimitedAppStatusPane, chkAutoOpenStatusPane);
            else
                SetControlEnabled(EIOBoardData.IsLoggedIn(), SettingTypes.AutoOpenStatusPane, chkAutoOpenStatusPane);

            // General
            SetControlEnabled(SettingTypes.SuppressMessageBox, chkSuppressMessages);
            // Suppressing all messages subsumes connection errors. The connection-error box is
            // disabled and forced checked, so it cannot contradict the broader option.
            SetControlEnabled(!chkSuppressMessages.Checked, SettingTypes.SuppressConnectionErrors, chkSuppressConnectionErrors);
            if (chkSuppressMessages.Checked)
                SetControlChecked(chkSuppressConnectionErrors);

            SetControlEnabled(SettingTypes.HideSplashScreen, chkHideSplashScreen);
            SetControlEnabled(SettingTypes.UseTrayIcon, chkShowNotifyIcon);
            if (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.Limited)
            {
                SetControlEnabled(SettingTypes.AutoStartAppOnStartupLimited, ChkAutoStartAppOnStartup);
                SetControlEnabled(SettingTypes.EnableLimitedAppFullScreen, chkEnableFullScreen);
            }

            SetControlEnabled(SettingTypes.DoNotRemindMeADayAgo, chkDoNotRemind);
            // The optional-upgrade prompt option is editable only when the company does not
            // already limit prompts to required upgrades.
            SetControlEnabled(!DACompanySettings.Settings.OnlyPromptForRequiredUpgrade, SettingTypes.DoNotPromptForOptionalUpgrades, chkDoNotPromptForUpgrade);

            // Login Settings
            SetControlEnabled(SettingTypes.AutoLogin, chkAutoLogin);

            // Exactly one login mode is made editable. With auto-login and neither Windows nor
            // Azure AD checked, the name, password and both mode checkboxes are open. If both
            // modes are somehow checked, the Windows branch below wins and Azure AD is cleared.
            if (chkAutoLogin.Checked && !chkWindowsAuthentication.Checked && !chkAzureAdAuthentication.Checked)
            {
                SetControlEnabled(SettingTypes.LastUserName, tbUserName);
                SetControlEnabled(SettingTypes.LastPassword, tbPassword);
                SetControlEnabled(SettingTypes.WindowsAuthentication, chkWindowsAuthentication);
                SetControlEnabled(SettingTypes.AzureADAuthentication, chkAzureAdAuthentication);
            }
            else if (chkAutoLogin.Checked && chkWindowsAuthentication.Checked)
            {
                // Windows and Azure AD authentication are mutually exclusive, so the other one is
                // unchecked before the credentials and its checkbox are disabled.
                chkAzureAdAuthentication.Checked = false;
                SetControlEnabled(false, tbUserName, tbPassword, chkAzureAdAuthentication);
                SetControlEnabled(SettingTypes.WindowsAuthentication, chkWindowsAuthentication);
            }
            else if (chkAutoLogin.Checked && chkAzureAdAuthentication.Checked)
            {
                // Mirror of the Windows case: Azure AD clears Windows authentication and locks the
                // name and password fields.
                chkWindowsAuthentication.Checked = false;
                SetControlEnabled(false, tbUserName, tbPassword, chkWindowsAuthentication);
                SetControlEnabled(SettingTypes.AzureADAuthentication, chkAzureAdAuthentication);
            }
            else
            {
                // Without auto-login, none of the stored-credential controls apply, so all four
                // are disabled.
                SetControlEnabled(false, tbUserName, tbPassword, chkWindowsAuthentication, chkAzureAdAuthentication);
            }

            // Other Settings
            SetControlEnabled(SettingTypes.ReduceColNumInMiniView, tbMiniColumnNumber, btnMiniColumnNumber);
            SetControlEnabled(SettingTypes.AutoSizeMiniViewColumns, chkAutoSizeMiniViewColumns);
            // A fixed column width only matters when auto-sizing is off, so the width box follows
            // the inverse of that checkbox.
            SetControlEnabled(!chkAutoSizeMiniViewColumns.Checked, SettingTypes.MiniViewColumnWidth, tbMiniViewColumnWidth);
            SetControlEnabled(SettingTypes.BoardRefreshInterval, tbRefreshInterval, btnRefreshInterval);

            // Views
            SetControlEnabled(SettingTypes.SelectedView, gbSelectedView);
            SetControlEnabled(SettingTypes.SelectedViewLocation, cbLocation);
            SetControlEnabled(SettingTypes.SelectedViewCalendar, cbCalendar);
            SetControlEnabled(SettingTypes.SelectedViewFilter, cbFilter);

            // Display
            SetControlEnabled(SettingTypes.LeftMouseClickFunction, gbLeftMouseClickFunction);
            SetControlEnabled(SettingTypes.BoardAltRowColor, tbAltRowColor);
            SetControlEnabled(SettingTypes.BoardForecolor, tbBoardForecolor);
            SetControlEnabled(SettingTypes.BoardFontSizeOnSelecteView, tbBoardFontSize);
            SetControlEnabled(SettingTypes.ShowStatusColorAsBackColorForTheName, chkShowStatusColorAsBackColorForTheName);
            SetControlEnabled(SettingTypes.ShowStatusColorAsBackColorForTheStatus, chkShowStatusColorAsBackColorForTheStatus);
            SetControlEnabled(SettingTypes.ShowGridLinesInTheStandardAndMiniView, chkShowGridLinesInTheStandardAndMiniView);
            SetControlEnabled(SettingTypes.StandardViewShowComplexTooltip, chkStandardViewShowTooltip);
            SetControlEnabled(SettingTypes.MiniViewShowComplexTooltip, chkMiniViewShowTooltip);

            SetControlEnabled(SettingTypes.VisibleFieldsToBeDisplayedOnStandardViewBoard, gbStandardViewColumns);
            SetControlEnabled(SettingTypes.MiniViewBackgroundColor, gbMiniViewBackgroundColor);

            if (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.Limited)
            {
                SetControlEnabled(SettingTypes.ShowLimitedAppFramePane, gbExitButton);

                // Because && binds tighter than ||, this reads as system rights OR (status pane
                // not locked AND frame pane not locked). A user without system rights whose
                // frame-pane setting is locked therefore gets a disabled window-state group.
                var enableWindowState = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.System) ||
                    !SettingsManager.GetUserSettingValueLocked(SettingTypes.EnableLimitedAppStatusPane) &&
                    !SettingsManager.GetUserSettingValueLocked(SettingTypes.ShowLimitedAppFramePane);
                SetControlEnabled(enableWindowState, SettingTypes.LimitedAppStartState, gbWindowState);
            }

            SetControlEnabled(SettingTypes.LargeButtons, chkLargeButtons);

            // A user with the System security object can always edit toolbar visibility. Otherwise
            // the matching user setting must be unlocked.
            var canEditToolBarVisibility = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.System) ||
                !SettingsManager.GetUserSettingValueLocked(SettingTypes.IsShowVisibleToolbarItemsLocked);

            var canEditToolBarItemVisibility = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.System) ||
                !SettingsManager.GetUserSettingValueLocked(SettingTypes.IsShowDisabledToolbarItemsAllowed);
            // prev holds the last checkbox that carried a ToolStripItemClass tag. It pairs a
            // toolbar checkbox with the checkbox that precedes it in the panel's control order.
            CheckBox prev = null;
            foreach (var checkBox in tableLayoutPanelToolBar.Controls.OfType<CheckBox>())
            {
                // Checkboxes without a ToolStripItemClass tag are skipped entirely and do not
                // become prev.
                var tag = checkBox.Tag as ToolStripItemClass;
                if (checkBox.Tag != null && tag != null)
                {
                    // The text test is case-insensitive and comes before the "show" test, so a
                    // caption containing both words is handled as a toolbar checkbox.
                    if (checkBox.Text.ToLower().Contains("toolbar"))
                    {
                        // Visibility follows the tag's Permitted flag, independent of whether
                        // editing is allowed.
                        SetControlVisible(((ToolStripItemClass)checkBox.Tag).Permitted, checkBox);
                        // Tag equality here is reference equality on the shared tag object.
                        // Example: an unchecked "Show X" box followed by an "X toolbar" box with
                        // the same tag leaves the toolbar box disabled and unchecked.
                        if (prev != null && !prev.Checked && prev.Tag == checkBox.Tag)
                        {
                            SetControlEnabled(false, checkBox);
                            SetControlChecked(false, checkBox);
                        }
                        else
                            SetControlEnabled(canEditToolBarVisibility, checkBox);
                    }
                    else if (checkBox.Text.ToLower().Contains("show"))
                    {
                        // For the listed item types the checkbox stays visible but is always
                        // disabled, whatever the lock setting says.
                        SetControlVisible(((ToolStripItemClass)checkBox.Tag).Permitted, checkBox);
                        //disable show appointmentring
                        if (tag.Type == ToolStripItemType.ShowAppointmentRing || tag.Type == ToolStripItemType.ShowSettingsButton ||
                            tag.Type == ToolStripItemType.ShowStatistics || tag.Type == ToolStripItemType.ShowMessageRing ||
                            tag.Type == ToolStripItemType.ShowViewBoardForButtonfaces || tag.Type == ToolStripItemType.ExitApplicationAllowButtonGear)
                            SetControlEnabled(false, checkBox);
                        else
                            SetControlEnabled(canEditToolBarItemVisibility, checkBox);
                    }
                    // prev advances for every tagged checkbox, including ones whose caption
                    // matched neither word.
                    prev = checkBox;
                }
            }

            // Return From Idle


            SetControlEnabled(SettingTypes.ReturnFromIdle_ShowUpdateStatusDialog, chkTimeoutToAcceptNewStatusChange);
            // The timeout and accept-after-timeout options depend on the update-status-dialog
            // checkbox just configured above.
            SetControlEnabled(chkTimeoutToAcceptNewStatusChange.Checked, SettingTypes.ReturnFromIdle_ShowUpdateStatusDialogTimeout, tbTimeoutToAcceptNewStatusChange);
            SetControlEnabled(chkTimeoutToAcceptNewStatusChange.Checked, SettingTypes.ReturnFromIdle_AcceptChangeAfterTimeout, chkAcceptNewStatusChange);
            // When the company forces rounded return times, the personal round-to-half-hour option
            // is disabled.
            SetControlEnabled(!DACompanySettings.Settings.RoundReturnTime, SettingTypes.ReturnFromIdle_RoundReturnTimeToNextHalfHour, chkRoundReturnTimeToNextHalfHour);

            //  Set enable state to 'Status For' controls
            // ------------------------------------------
            SetControlEnabled(SettingTypes.DefLogin, cbDefLginStatus);
            // The combo and update-now checkbox for login status are live only while the
            // default-login checkbox is checked. The logout, idle and other event groups below
            // follow the same parent/child pattern.
            SetControlEnabled(cbDefLginStatus.Checked, SettingTypes.DefLogonStat, combLogin);
            SetControlEnabled(cbDefLginStatus.Checked, SettingTypes.DefLogonUpdateStatus, cbLoginUpdateStatus);

            SetControlEnabled(SettingTypes.DefLogout, cbDefLogoutStatus);
            SetControlEnabled(cbDefLogoutStatus.Checked, SettingTypes.DefLogoutStatus, combLogout);
            SetControlEnabled(cbDefLogoutStatus.Checked, SettingTypes.DefLogoutUpdateStatus, cbLogoutUpdateStatus);

            SetControlEnabled(SettingTypes.DefIdle, cbDefIdleStatus);
            SetControlEnabled(cbDefIdleStatus.Checked, SettingTypes.DefIdleStat, combIdle);
            SetControlEnabled(cbDefIdleStatus.Checked, SettingTypes.InactivityInterval, txtInactiveInteval);
            SetControlEnabled(SettingTypes.PromptToChangeStatusWhenReturningFromIdle, chkPromptToChangeStatusWhenReturningFromIdle);
            // The prompt period depends on the prompt checkbox, not on the idle checkbox.
            SetControlEnabled(chkPromptToChangeStatusWhenReturningFromIdle.Checked, SettingTypes.PromptToChangeStatusWhenReturningFromIdleInterval, txtPromptToChangeStatusPeriod);
            SetControlEnabled(cbDefIdleStatus.Checked, SettingTypes.ChangeIfMyStatusIsInIdle, chkDefIdleChangeIfMyStatusIsIn);
            SetControlEnabled(cbDefIdleStatus.Checked, SettingTypes.BlankStatusForIdle, txtInactiveComment);

            // << Return From Idle >>
            SetControlEnabled(cbDefIdleStatus.Checked, SettingTypes.ReturnFromIdle, cbDefRetFromIdleStatus);
            // Clearing return-from-idle before its children are evaluated ensures that turning
            // idle off also disables the return status combo and its update checkbox.
            if (!cbDefIdleStatus.Checked)
                SetControlChecked(false, cbDefRetFromIdleStatus);

            SetControlEnabled(cbDefRetFromIdleStatus.Checked, SettingTypes.ReturnFromIdleSetStatus, combRetFromIdle);
            SetControlEnabled(cbDefRetFromIdleStatus.Checked, SettingTypes.ReturnFromIdleUpdateStatusNow, cbRetFromIdleUpdateStatus);


            // Lock / Unlock
            var isApplicableLockUnlock = new PVersion(Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor) > new PVersion(Global.OSWin2000);

            // isApplicableLockUnlock compares the OS major.minor version against Global.OSWin2000.
            // Lock and unlock handling is enabled only when the running OS is newer.
            SetControlEnabled(isApplicableLockUnlock, lblLock, lblUnlock);

            SetControlEnabled(isApplicableLockUnlock, SettingTypes.LockWorkstation, cbLockStatus);
            SetControlEnabled(isApplicableLockUnlock && cbLockStatus.Checked, SettingTypes.LockWorkstationStatus, combLockStatus);
            SetControlEnabled(isApplicableLockUnlock && cbLockStatus.Checked, SettingTypes.LockWorkstationUpdateStatusNow, cbUnlockStatus);
            // Same cascade as idle: with lock handling off, the unlock checkbox is cleared, which
            // in turn disables the unlock status and dialog controls.
            if (!cbLockStatus.Checked)
                SetControlChecked(false, cbUnlockStatus);

            // The unlock controls are gated by both the OS check and the unlock checkbox.
            SetControlEnabled(isApplicableLockUnlock && cbUnlockStatus.Checked, SettingTypes.UnlockWorkstationStatus, combUnlockStatus);
            SetControlEnabled(isApplicableLockUnlock && cbUnlockStatus.Checked, SettingTypes.UnlockWorkstationShowUpdateStatusDialog, cbShowUpdateStatusOnUnlock);


            // <<< On Suspend >>>
            SetControlEnabled(SettingTypes.Suspend, cbSuspendStatus);
            // Suspend/resume follows the idle pattern: the resume checkbox is enabled and cleared
            // based on suspend, and the resume controls then read it.
            SetControlEnabled(cbSuspendStatus.Checked, SettingTypes.OnSuspendSetStatus, combSuspendStatus);
            SetControlEnabled(cbSuspendStatus.Checked, SettingTypes.OnSuspendUpdateStatusNow, cbResumeStatus);
            if (!cbSuspendStatus.Checked)
                SetControlChecked(false, cbResumeStatus);

            // <<< On Resume >>>
            SetControlEnabled(cbResumeStatus.Checked, SettingTypes.OnResumdeSetStatus, combResumeStatus);
            // The resume controls read cbResumeStatus after the clearing above, so they are
            // disabled whenever suspend is off.
            SetControlEnabled(cbResumeStatus.Checked, SettingTypes.OnResumeShowUpdateStatusDialog, cbShowUpdateStatusOnResume);

            // <<< On Call >>>

            SetControlEnabled(SettingTypes.OnCall, cbDefOnCall);
            // Call-start options hang off cbDefOnCall. End-call options hang off cbDefFinishCall,
            // which is itself cleared when the call option is off.
            SetControlEnabled(cbDefOnCall.Checked, SettingTypes.OnCallSetStatus, combOnCall);
            SetControlEnabled(cbDefOnCall.Checked, SettingTypes.OnCallUpdateStatusNow, cbOnCallUpdateStatus);
            SetControlEnabled(cbDefOnCall.Checked, SettingTypes.ShowOtherPartyNameFromComment, cbShowOtherPartyName);

            SetControlEnabled(cbDefOnCall.Checked, SettingTypes.OnEndCall, cbDefFinishCall);
            if (!cbDefOnCall.Checked)
                SetControlChecked(false, cbDefFinishCall);

            // The finish-call combo and update checkbox are read after the clearing above, so they
            // follow the call checkbox too.
            SetControlEnabled(cbDefFinishCall.Checked, SettingTypes.OnEndCallSetStatus, combFinishCall);
            SetControlEnabled(cbDefFinishCall.Checked, SettingTypes.OnEndCallUpdateStatusNow, cbFinishCallUpdateStatus);

            // << Integration ->
            // << TAPI >>

            SetControlVisible(!EIOBoardData.IsAddonLicensed(EBApplicationAddons.TelephonySupport), linkLabelTapiLicense);
            // Exactly one of the TAPI licence link and the TAPI message label is shown: the link
            // when the telephony add-on is unlicensed, otherwise the message.
            SetControlVisible(!linkLabelTapiLicense.Visible, lblTAPIMessage);
            // Telephony is usable in three cases. Server mode with server TAPI and no override
            // works on any bitness. Server mode with the override checked needs a 32-bit process.
            // Non-server mode needs a 32-bit process.
            if (EIOBoardData.IsLoggedIn() && DACompanySettings.Settings.EnableTAPI &&
                ((DACompanySettings.Settings.IsTAPIServerMode && DACompanySettings.Settings.EnableTAPIFromServer && !chkOverrideProvider.Checked) ||
                 (DACompanySettings.Settings.IsTAPIServerMode && chkOverrideProvider.Checked && EIOBoardData.Is32Bit) ||
                 (!DACompanySettings.Settings.IsTAPIServerMode && EIOBoardData.Is32Bit)))
            {

                SetControlEnabled(gbTelephoneIntegration);
                // Label texts are assigned only when they differ, so repeated calls leave an
                // unchanged label alone.
                var lblTAPIMessageText = $@"TAPI is enabled, your extension is {EIOBoardData.TapiExt}";
                if (lblTAPIMessage.Text != lblTAPIMessageText)
                    lblTAPIMessage.Text = lblTAPIMessageText;
            }
            else
            {
                // When TAPI is unusable, the on-call option is unchecked as well as the whole
                // integration group disabled.
                SetControlChecked(false, cbDefOnCall);
                SetControlEnabled(false, gbTelephoneIntegration);
                var lblTAPIMessageText = "TAPI is disabled, contact your administrator";
                if (lblTAPIMessage.Text != lblTAPIMessageText)
                    lblTAPIMessage.Text = lblTAPIMessageText;
            }

            // << BUTTONS >>
            SetControlEnabled(SettingTypes.Button1UpdateAfter, txtbutton1num);
            SetControlEnabled(SettingTypes.Button2UpdateAfter, txtbutton2num);
            SetControlEnabled(SettingTypes.Button3UpdateAfter, txtbutton3num);
            SetControlEnabled(SettingTypes.Button4UpdateAfter, txtbutton4num);

            SetControlEnabled(SettingTypes.Button1UpdateTimeAt, dtpbutton1);
            SetControlEnabled(SettingTypes.Button2UpdateTimeAt, dtpbutton2);
            SetControlEnabled(SettingTypes.Button3UpdateTimeAt, dtpbutton3);
            SetControlEnabled(SettingTypes.Button4UpdateTimeAt, dtpbutton4);

            SetControlEnabled(SettingTypes.Button1UpdateType, cmbButton1Type);
            SetControlEnabled(SettingTypes.Button2UpdateType, cmbButton2Type);
            SetControlEnabled(SettingTypes.Button3UpdateType, cmbButton3Type);
            SetControlEnabled(SettingTypes.Button4UpdateType, cmbButton4Type);

            SetControlEnabled(SettingTypes.Button1SkipTimersOnWeekends, chkButton1SkipWeekends);
            SetControlEnabled(SettingTypes.Button2SkipTimersOnWeekends, chkButton2SkipWeekends);
            SetControlEnabled(SettingTypes.Button3SkipTimersOnWeekends, chkButton3SkipWeekends);
            SetControlEnabled(SettingTypes.Button4SkipTimersOnWeekends, chkButton4SkipWeekends);

            // Runs after the enablement calls for each button row, passing that row's type combo,
            // time picker and weekend checkbox.
            hideShowUpdateStatusControls(cmbButton1Type, dtpbutton1, chkButton1SkipWeekends);
            hideShowUpdateStatusControls(cmbButton2Type, dtpbutton2, chkButton2SkipWeekends);
            hideShowUpdateStatusControls(cmbButton3Type, dtpbutton3, chkButton3SkipWeekends);
            hideShowUpdateStatusControls(cmbButton4Type, dtpbutton4, chkButton4SkipWeekends);

            // << Integration ->
            // << Chat >>
            SetControlEnabled(SettingTypes.ChatEnable, chkEnableChat);
            SetControlEnabled(SettingTypes.ChatEnableHistory, cbEnableChatHistory);
            SetControlEnabled(SettingTypes.ChatEnableNudgeAnimation, chkEnableChatNudgeAnimation);
            SetControlEnabled(SettingTypes.ChatDisplayDateAndTime, cbDisplayDateTimeStamp);
            SetControlEnabled(SettingTypes.ChatAlwaysOpenMinimized, cbAlwaysOpenMinimized);

            SetControlEnabled(SettingTypes.ChatPlaySound, cbChatFirstPlay);
            SetControlEnabled(SettingTypes.ChatPlaySoundEachTime, cbChatPlayEachTime);
            SetControlEnabled(SettingTypes.ChatFileSound, tbChatSound, btnBrowseChatSound);

            // Same precedence as the window-state check: system rights, or both font-setting locks
            // off, enable the font button.
            var canEditChat = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.System) ||
               !SettingsManager.GetUserSettingValueLocked(SettingTypes.ChatUserCanChangePersonalFontSettings) &&
               !SettingsManager.GetUserSettingValueLocked(SettingTypes.ChatUserCanChangeGlobalFontSettings);
            SetControlEnabled(canEditChat, SettingTypes.ChatFont, btnChatFont);

            SetControlEnabled(SettingTypes.ChatColor, btnChatColor);

            // As with TAPI, the chat licence link and the info label are mutually exclusive.
            SetControlVisible(!EIOBoardData.IsAddonLicensed(EBApplicationAddons.InstantMessaging), linkLabelChatLicense);
            SetControlVisible(!linkLabelChatLicense.Visible, lblChatInfo);
            if (EIOBoardData.IsLoggedIn() && !DACompanySettings.Settings.ChatDisabled)
            {
                // Example text: server "chat1" on port 5222 yields "Chat is enabled, Server
                // Address: 'chat1' and Port: '5222'".
                var lblChatInfoText = string.Format("Chat is enabled, Server Address: '{0}' and Port: '{1}'",
                    DACompanySettings.Settings.ChatServer, DACompanySettings.Settings.ChatServerPort);
                if (lblChatInfo.Text != lblChatInfoText)
                    lblChatInfo.Text = lblChatInfoText;
            }
            else
            {
                var lblChatInfoText = "Chat is disabled, contact your administrator";
                if (lblChatInfo.Text != lblChatInfoText)
                    lblChatInfo.Text = lblChatInfoText;
            }


            // << Calendar Sync >>
            if (EIOBoardData.Actions.ApplicationType != EIOBoardApplicationType.Limited && rbNovellGroupWise.Checked)
            {
                SetControlChecked(rbMicrosoftOutlook);
                SetControlEnabled(false, rbNovellGroupWise);
            }
            else if (EIOBoardData.Actions.ApplicationType == EIOBoardApplicationType.Limited)
            {
                // Limited applications fall back to whichever client is installed. GroupWise
                // without an installation switches to Outlook. Outlook without an installation,
                // with GroupWise installed, switches to GroupWise.
                if (rbNovellGroupWise.Checked && !SyncGroupWise.IsGWInstalled)
                {
                    SetControlChecked(rbMicrosoftOutlook);
                    SetControlEnabled(false, rbNovellGroupWise);
                }
                else if (rbMicrosoftOutlook.Checked && !SyncOutlook.IsOLInstalled && SyncGroupWise.IsGWInstalled)
                {
                    SetControlChecked(rbNovellGroupWise);
                    SetControlEnabled(false, rbMicrosoftOutlook);
                }
            }

            // Only radio buttons left enabled by the fallback above are re-evaluated, so a radio
            // disabled there stays disabled for this pass.
            if (rbMicrosoftOutlook.Enabled)
                SetControlEnabled(SettingTypes.SynchronizeWithOutlook, rbMicrosoftOutlook);
            if (rbNovellGroupWise.Enabled)
                SetControlEnabled(SettingTypes.SynchronizeWithOutlook, rbNovellGroupWise);

            SetControlEnabled(SettingTypes.SynchronizeStatus, chkAddEIOBoardFutureStatusToCalendarSync);
            SetControlEnabled(SettingTypes.SynchronizePromptOnLoad, chkPromptForSynchronizationOnStartup);

            // The blank-comment checkbox passes an explicit true condition, so only its setting
            // key limits it.
            SetControlEnabled(true, SettingTypes.SynchronizeNoComments, chkSetCommentBlank);

            // Personal, confidential, calendar-folder and location options exist only for Outlook,
            // so they are cleared when GroupWise is selected.
            if (!rbMicrosoftOutlook.Checked)
                SetControlChecked(false, chkSetCommentForPersonalEvents,
                    chkSetCommentForConfidentialEvents, chkPromptForCalendarFolder,
                    chkShowOutlookLocationInStatusComment);

            // A blank comment makes every comment-content option meaningless, so those options are
            // cleared too.
            if (chkSetCommentBlank.Checked)
                SetControlChecked(false, chkSetCommentForPersonalEvents,
                    chkSetCommentForConfidentialEvents, chkSetCommentForPrivateEvents,
                    chkShowOutlookLocationInStatusComment);

            // Private events depend only on the blank-comment box. The three options below
            // additionally require Outlook.
            SetControlEnabled(!chkSetCommentBlank.Checked, SettingTypes.SynchronizePrivateEvents,
                chkSetCommentForPrivateEvents);
            SetControlEnabled(rbMicrosoftOutlook.Checked && !chkSetCommentBlank.Checked,
                SettingTypes.SynchronizePersonalEvents, chkSetCommentForPersonalEvents);
            SetControlEnabled(rbMicrosoftOutlook.Checked && !chkSetCommentBlank.Checked,
                SettingTypes.SynchronizeConfidentialEvents, chkSetCommentForConfidentialEvents);
            SetControlEnabled(rbMicrosoftOutlook.Checked && !chkSetCommentBlank.Checked,
                SettingTypes.SynchronizeOutlookLocation, chkShowOutlookLocationInStatusComment);

            SetControlEnabled(rbMicrosoftOutlook.Checked, SettingTypes.SynchWithSpecificCalendar,
                chkPromptForCalendarFolder);


            // The caption names whichever calendar client is selected: "Outlook" when that radio
            // is checked, otherwise "GroupWise".
            var futStatName = string.Format("Add Workplace Future Status to {0}",
                (rbMicrosoftOutlook.Checked) ? "Outlook" : "GroupWise");
            if (chkAddEIOBoardFutureStatusToCalendarSync.Text != futStatName)
                chkAddEIOBoardFutureStatusToCalendarSync.Text = futStatName;

            // Appointment Ring

            SetControlEnabled(SettingTypes.AppointmentRingEnabled, chkEnableAppointmentRibbon);
            // The day range for the appointment ring is editable only when the ring is enabled.
            SetControlEnabled(chkEnableAppointmentRibbon.Checked, SettingTypes.AppointmentRingDaysRange, tbAppointmentSyncDays);

            // Occurring schedulers

            SetControlEnabled(SettingTypes.AutoSyncEvery, chkAutoaticSyncEvery);
            // Sync interval and sync-to-now days apply only to periodic automatic sync.
            SetControlEnabled(chkAutoaticSyncEvery.Checked, SettingTypes.SynchronizeEvery, txtSyncInterval);
            SetControlEnabled(chkAutoaticSyncEvery.Checked, SettingTypes.SynchronizeToNow, txtSyncDays);
            SetControlEnabled(SettingTypes.DontSyncAppointmentsOlderTodayDiff, chkDontSyncOldAppoint);

            // Five free/busy categories (default, free, tentative, busy, out of office) follow one
            // chain. The category checkbox enables its status combo and return checkbox. The
            // return checkbox is cleared when the category is off. The return combo then follows
            // the return checkbox.
            SetControlEnabled(SettingTypes.DefaultAutoSyncTo, chkDefaultAutoSyncTo);
            SetControlEnabled(chkDefaultAutoSyncTo.Checked, SettingTypes.DefaultAutoSyncToStatus, cbDefaultAutoSyncTo);
            SetControlEnabled(chkDefaultAutoSyncTo.Checked, SettingTypes.DefaultAutoSyncToStatusDefaultReturnTo, chkDefaultAutoReturnTo);
            // This clear must precede the next line. Otherwise an unchecked category could leave
            // its return-status combo enabled.
            if (!chkDefaultAutoSyncTo.Checked) SetControlChecked(false, chkDefaultAutoReturnTo);
            SetControlEnabled(chkDefaultAutoReturnTo.Checked, SettingTypes.DefaultAutoSyncToDefaultStatusReturnTo, cbDefaultAutoReturn);

            SetControlEnabled(SettingTypes.FreeAutoSyncTo, chkFreeAutoSyncTo);
            SetControlEnabled(chkFreeAutoSyncTo.Checked, SettingTypes.FreeAutoSyncToStatus, cbFreeAutoSyncto);
            SetControlEnabled(chkFreeAutoSyncTo.Checked, SettingTypes.FreeAutoSyncToStatusDefaultReturnTo, chkFreeAutoReturnTo);
            if (!chkFreeAutoSyncTo.Checked) SetControlChecked(false, chkFreeAutoReturnTo);
            SetControlEnabled(chkFreeAutoReturnTo.Checked, SettingTypes.FreeAutoSyncToDefaultStatusReturnTo, cbFreeAutoReturnTo);

            SetControlEnabled(SettingTypes.TentativeAutoSyncTo, chkTentativeAutoSyncTo);
            SetControlEnabled(chkTentativeAutoSyncTo.Checked, SettingTypes.TentativeAutoSyncToStatus, cbTentativeAutoSyncTo);
            SetControlEnabled(chkTentativeAutoSyncTo.Checked, SettingTypes.TentativeAutoSyncToStatusDefaultReturnTo, chkTentativeAutoReturnTo);
            if (!chkTentativeAutoSyncTo.Checked) SetControlChecked(false, chkTentativeAutoReturnTo);
            SetControlEnabled(chkTentativeAutoReturnTo.Checked, SettingTypes.TentativeAutoSyncToDefaultStatusReturnTo, cbTentativeAutoReturn);

            SetControlEnabled(SettingTypes.BusyAutoSyncTo, chkBusyAutoSyncTo);
            SetControlEnabled(chkBusyAutoSyncTo.Checked, SettingTypes.BusyAutoSyncToStatus, cbBusyAutoSyncTo);
            SetControlEnabled(chkBusyAutoSyncTo.Checked, SettingTypes.BusyAutoSyncToStatusDefaultReturnTo, chkBusyAutoReturnTo);
            if (!chkBusyAutoSyncTo.Checked) SetControlChecked(false, chkBusyAutoReturnTo);
            SetControlEnabled(chkBusyAutoReturnTo.Checked, SettingTypes.BusyAutoSyncToDefaultStatusReturnTo, cbBusyAutoReturn);

            SetControlEnabled(SettingTypes.OutOfOfficeAutoSyncTo, chkOutOfOfficeAutoSyncTo);
            SetControlEnabled(chkOutOfOfficeAutoSyncTo.Checked, SettingTypes.OutOfOfficeAutoSyncToStatus, cbOutOfOfficeAutoSyncTo);
            SetControlEnabled(chkOutOfOfficeAutoSyncTo.Checked, SettingTypes.OutOfOfficeAutoSyncToStatusDefaultReturnTo, chkOutOfOfficeAutoReturnTo);
            if (!chkOutOfOfficeAutoSyncTo.Checked) SetControlChecked(false, chkOutOfOfficeAutoReturnTo);
            SetControlEnabled(chkOutOfOfficeAutoReturnTo.Checked, SettingTypes.OutOfOfficeAutoSyncToDefaultStatusReturnTo, cbOutOfOfficeAutoReturnTo);

            // These group-level enablements are applied only when their tab is currently selected,
            // so switching tabs does not update them until this method runs again.
            if (tabControl1.SelectedTab == tpDefaultStatuses)
            {
                SetControlEnabled(EIOBoardData.IsLoggedIn(), gbDefaultStatus);
            }
            if (tabControl1.SelectedTab == tpAutoSync)
            {
                SetControlEnabled(EIOBoardData.IsLoggedIn(), groupDefault);
                // The four availability groups additionally require automatic sync every interval;
                // the default group needs only login.
                SetControlEnabled(EIOBoardData.IsLoggedIn() && chkAutoaticSyncEvery.Checked, groupBusy, groupTentative, groupOutOfOffice, groupFree);
            }

            // Alerts
            SetControlEnabled(SettingTypes.NotesDefaultSendEmail, chkNotesDefaultSendEmail);
            SetControlEnabled(SettingTypes.NotesDefaultSendTextMessage, chkNotesDefaultSendTextMessage);

            SetControlEnabled(SettingTypes.PopupOnNewChat, chkPopupNewChat);
            SetControlEnabled(chkPopupNewChat.Checked, SettingTypes.ChatAlertSendDefaultHTMLMail, chkPopupsDefaultSendEmailOnChatAlert);
            SetControlEnabled(chkPopupNewChat.Checked, SettingTypes.ChatAlertSendDefaultTextMessage, chkPopupsDefaultSendTextMessageOnChatAlert);

            SetControlEnabled(SettingTypes.PopupOnNewNote, chkPopupNewNote);
            SetControlEnabled(chkPopupNewNote.Checked, SettingTypes.NoteAlertSendDefaultHTMLMail, chkPopupsDefaultSendEmailOnNoteAlert);
            SetControlEnabled(chkPopupNewNote.Checked, SettingTypes.NoteAlertSendDefaultTextMessage, chkPopupsDefaultSendTextMessageOnNoteAlert);
            SetControlEnabled(chkPopupNewNote.Checked, SettingTypes.NoteAlertPlaySound, chkPopupsPlaySoundOnNoteAlert);
            // The sound file path and its browse button share one setting key and enable together.
            SetControlEnabled(chkPopupNewNote.Checked, SettingTypes.NoteAlertSoundFile, tbNoteAlertSound, btnBrowseNoteAlertSound);

            SetControlEnabled(SettingTypes.PopupOnNoteGuestSignsIn, chkPopupGuestSignIn);
            // All three guest-scope radio buttons share the PopupOnNoteGuestSignsInWho key and
            // enable together.
            SetControlEnabled(chkPopupGuestSignIn.Checked, SettingTypes.PopupOnNoteGuestSignsInWho, rbAllGuests, rbOnlyGuestsWhoAskToSeeMe, rbOnlyIfGroupManager);
            SetControlEnabled(chkPopupGuestSignIn.Checked, SettingTypes.GuestAlertSendDefaultHTMLMail, chkPopupsDefaultSendEmailOnGuestAlert);
            SetControlEnabled(chkPopupGuestSignIn.Checked, SettingTypes.GuestAlertSendDefaultTextMessage, chkPopupsDefaultSendTextMessageOnGuestAlert);
            SetControlEnabled(chkPopupGuestSignIn.Checked, SettingTypes.GuestAlertPlaySound, chkPopupsPlaySoundOnGuestAlert);
            SetControlEnabled(chkPopupGuestSignIn.Checked, SettingTypes.GuestAlertSoundFile, tbGuestAlertSound, btnBrowseGuestAlertSound);

            // Status-alert mail, text and tray-icon options have no parent checkbox; only their
            // settings decide.
            SetControlEnabled(SettingTypes.Alert, chkPopupsDefaultSendEmailOnStatusAlert);
            SetControlEnabled(SettingTypes.AlertSendDefaultTextMessage, chkPopupsDefaultSendTextMessageOnStatusAlert);
            SetControlEnabled(SettingTypes.AlertTrayIcon, chkBlinkTrayIconOnUnreadNoteOrAlert);

            SetControlEnabled(chkPopupGuestSignIn.Checked, SettingTypes.AlertPlaySound, chkPopupsPlaySoundOnStatusAlert);
            SetControlEnabled(chkPopupGuestSignIn.Checked, SettingTypes.AlertFileSound, tbStatusAlertSound, btnBrowseStatusAlertSound);


            // << DALRETRO >>
            // << Show / Hide Integration Settings

            SetControlEnabled(DACompanySettings.Settings.DALRETROIntegration, groupBoxDALRETRO);

            SetControlEnabled(SettingTypes.DALRETROUseDALRETROService, chkEnableDALRETRO);
            // The activate button is enabled only while the service checkbox is checked.
            SetControlEnabled(chkEnableDALRETRO.Checked, btnActivateDALRETRO);

            // The status text is chosen in order: integration off, then activated when the label's
            // Tag converts to a non-empty string, otherwise not activated. Convert.ToString turns
            // a null Tag into an empty string.
            string lblDALRETROActivationText;
            if (!DACompanySettings.Settings.DALRETROIntegration)
                lblDALRETROActivationText = "GoToMeeting integration is not enabled in the company settings";
            else if (!string.IsNullOrEmpty(Convert.ToString(lblDALRETROActivation.Tag)))
                lblDALRETROActivationText = "Service is activated";
            else if (string.IsNullOrEmpty(Convert.ToString(lblDALRETROActivation.Tag)))
                lblDALRETROActivationText = "Service is not activated";
            else
                lblDALRETROActivationText = string.Empty;

            // The colour is updated only together with the text: green when the Tag is non-empty,
            // dark red otherwise.
            if (lblDALRETROActivation.Text != lblDALRETROActivationText)
            {
                lblDALRETROActivation.Text = lblDALRETROActivationText;

                if (!string.IsNullOrEmpty(Convert.ToString(lblDALRETROActivation.Tag)))
                    lblDALRETROActivation.ForeColor = System.Drawing.Color.ForestGreen;
                else
                    lblDALRETROActivation.ForeColor = System.Drawing.Color.DarkRed;
            }

            // << Dialer on some event >>
            SetControlEnabled(SettingTypes.UseDialerOnSomeEvent, chkEnableDialer);
            // Showing the dialer on an event requires the dialer itself to be enabled.
            SetControlEnabled(chkEnableDialer.Checked, SettingTypes.ShowDialerOnSomeEvent, chkShowDialerOnEvent);

            // << Override provider >>
            SetControlEnabled(
                EIOBoardData.IsLoggedIn() && DACompanySettings.Settings.CanOverrideTAPI,
                SettingTypes.OverrideTAPIProvider, chkOverrideProvider);
            // When logged in and the company forbids overriding, the override box is cleared as
            // well as disabled.
            if (EIOBoardData.IsLoggedIn() && !DACompanySettings.Settings.CanOverrideTAPI)
                SetControlChecked(false, chkOverrideProvider);

            // The TAPI tab is added again here for non-server mode when TAPI is enabled and
            // licensed. The test is on a non-null current user rather than on the logged-in check
            // used above.
            if (EIOBoardData.DABoard.CurrentUser != null &&
                !DACompanySettings.Settings.IsTAPIServerMode
                && DACompanySettings.Settings.EnableTAPI && EIOBoardData.IsAddonLicensed(EBApplicationAddons.TelephonySupport) &&
                !tabControl1.TabPages.Contains(tbTAPI))
                tabControl1.TabPages.Add(tbTAPI);

            // The extension box is editable only when the monitor-extension radio is both enabled
            // and selected.
            SetControlEnabled(rbMonitorExtension.Enabled && rbMonitorExtension.Checked, txtExt);
            // Choosing a TSP provider requires the override to be checked and enabled, and a
            // 32-bit process.
            SetControlEnabled(chkOverrideProvider.Checked && chkOverrideProvider.Enabled && EIOBoardData.Is32Bit,
                SettingTypes.TapiClientServerTSPProvider, cbTSPProvider);
            // The warning appears only in non-32-bit processes, when either an override is
            // requested or a logged-in user is in non-server mode.
            SetControlVisible(!EIOBoardData.Is32Bit && (chkOverrideProvider.Checked ||
                                                        (EIOBoardData.IsLoggedIn() &&
                                                         !DACompanySettings.Settings.IsTAPIServerMode)), lblWarningProviderDisabled);
            // The provider property grid appears only when the provider combo ended up enabled on
            // a 32-bit process with TAPI enabled.
            SetControlVisible(EIOBoardData.Is32Bit && DACompanySettings.Settings.EnableTAPI && cbTSPProvider.Enabled, propertyGridTAPIProvider);

            // Line capabilities are shown only for 32-bit processes. Any exception is reported in
            // a message box instead of propagating, so the remaining step below still runs.
            try
            {
                if (EIOBoardData.Is32Bit)
                    ShowTAPILineCapabilities();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }

            // While logged out, Apply is always enabled, whatever the other checks above
            // concluded.
            if (!EIOBoardData.IsLoggedIn())
            {
                SetControlEnabled(btnApply);
            }
        }
    }
}
