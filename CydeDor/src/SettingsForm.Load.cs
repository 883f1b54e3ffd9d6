/*
 * Fills the settings form from the stored per-user settings in EIOBoardData.DASettings and the
 * company-wide settings in DACompanySettings.Settings when the form loads. The constructor hooks
 * the notification control into Control_ValueChanged. The Load handler then rebuilds the toolbar
 * checkbox list and shows or hides controls by application type. It copies each stored value into
 * its control, fills the filter, button-type and TAPI provider lists, and sets isSettingFormLoaded
 * at the end. The smaller helpers fill a Minute/Hour/Day combo, show the day-only controls when
 * Day is picked, and show a TAPI provider's line capabilities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CydeDor;
using DevExpress.XtraGrid.Columns;
using Microsoft.Win32;
using HelperLibrary;
using GlobalTAPI;
using GlobalLibrary;
using CydeDor.DataAccess;
using CydeDor.BasicData;
using System.Linq;

namespace CydeDor {
    public partial class SettingsForm : System.Windows.Forms.Form {
        #region Methods


        #region TAPI Capabilities

        /// <summary>
        /// Shows the tapi line capabilities.
        /// </summary>
        private void ShowTAPILineCapabilities() {
            // Line capabilities are only looked up in a 32-bit process, which matches the Load
            // handler filling the full provider list only when Is32Bit is true.
            if (EIOBoardData.Is32Bit) {
                // Starting from null means a blank or whitespace provider name clears the property
                // grid instead of showing the last provider's data.
                PropertyExpander propTAPIProvider = null;
                if (!string.IsNullOrWhiteSpace(cbTSPProvider.Text)) {
                    propTAPIProvider = TAPI.GetPropertyExpanderOfTAPILineCapabilities(cbTSPProvider.Text);
                }
                propertyGridTAPIProvider.SelectedObject = propTAPIProvider;
            }
        }

        /// <summary>
        /// Hides the show update status controls.
        /// </summary>
        /// <param name="cmbButtonType">Type of the CMB button.</param>
        /// <param name="dtpButton">The DTP button.</param>
        /// <param name="chkSkipWeekends">The CHK skip weekends.</param>
        private void hideShowUpdateStatusControls(ComboBox cmbButtonType, DateTimePicker dtpButton, CheckBox chkSkipWeekends) {
            // If nothing is selected there is no Tag to read, so the controls keep their current
            // visibility.
            if (cmbButtonType.SelectedItem == null) {
                return;
            }
            // The tags come from FillButtonType: Minute is 1, Hour is 2 and Day is 3. Choosing
            // "Day" gives tag 3, so true is passed to SetControlVisible with the time picker and
            // the skip-weekends box; "Hour" gives 2 and passes false.
            SetControlVisible(Convert.ToInt32(((Item<object, object>)cmbButtonType.SelectedItem).Tag) == 3, dtpButton, chkSkipWeekends);
        }

        #endregion


        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsForm"/> class.
        /// </summary>
        public SettingsForm() {
            // The designer controls must exist before the handler below is attached to
            // notificationManagementUC.
            InitializeComponent();
            // Changes in the notification control go through the same Control_ValueChanged handler
            // as the toolbar checkboxes built in the Load handler.
            notificationManagementUC.EventChanged += Control_ValueChanged;
            btnDeleteCache.Image = Properties.ResourcesEx.DocDel16;
        }

        /// <summary>
        /// Selects the chat page when asked for, and the first page for any other SettingsTabs
        /// value.
        /// </summary>
        public void SelectTab(SettingsTabs tab) {
            if (tab == SettingsTabs.Chat) {
                // The chat page may not be in the tab control's page collection, so it is only
                // selected when it is there. Otherwise the current selection stays.
                if (tabControl1.TabPages.Contains(tpChat)) {
                    tabControl1.SelectedTab = tpChat;
                }
            } else {
                // The count check keeps SelectedIndex = 0 from running on a tab control with no
                // pages.
                if (tabControl1.TabPages.Count > 0) {
                    tabControl1.SelectedIndex = 0;
                }
            }
        }



        #endregion


        /// <summary>
        /// Fills a button-type combo with three fixed entries and preselects one by its tag. The
        /// Load handler calls this first and then sets the saved type.
        /// </summary>
        public void FillButtonType(AdvComboBox buttonName, int defaultselect) {
            // BeginUpdate and SuspendLayout stop the combo from redrawing for each added item. The
            // finally block makes sure drawing and layout resume even if adding or selecting
            // throws.
            try {
                buttonName.BeginUpdate();
                buttonName.SuspendLayout();
                // Clearing first means a second call on the same combo rebuilds the list instead
                // of adding the three entries again.
                buttonName.Items.Clear();

                // The tag numbers 1, 2 and 3 are the values stored as Button1Type to Button4Type,
                // and the value hideShowUpdateStatusControls compares against 3.
                buttonName.Items.Add(new Item("Minute", 1));
                buttonName.Items.Add(new Item("Hour", 2));
                buttonName.Items.Add(new Item("Day", 3));

                // defaultselect is matched against the entry tags. For example, 2 selects "Hour".
                buttonName.SelectedValue = defaultselect;
            } finally {
                buttonName.EndUpdate();
                buttonName.ResumeLayout();
            }
        }

        /// <summary>
        /// Function for adding tooltip at status checkboxes
        /// "Prompt with the update status screen to allow me to confirm my status change when
        /// I log off."; "Prompt with the update status screen to allow me to confirm my
        /// status change when I log on."; "Prompt with the update status screen to allow me to confirm my 
        /// status change when I return from idle."; "Prompt with the update status screen to allow me to confirm 
        /// my status change when I start a call."; "Prompt with the update status screen to allow me to confirm 
        /// my status change when I finish the call." etc
        /// </summary>
        private void AddToolTips() {
            // A new ToolTip is created on each call and attached to the five update-status
            // checkboxes, so the texts appear when the pointer rests on those boxes.
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(
                cbLoginUpdateStatus,
                "Prompt with the update status screen to allow me to confirm my status change when I log off.");
            toolTip1.SetToolTip(
                cbLogoutUpdateStatus,
                "Prompt with the update status screen to allow me to confirm my status change when I log on.");
            toolTip1.SetToolTip(
                cbRetFromIdleUpdateStatus,
                "Prompt with the update status screen to allow me to confirm my status change when I return from idle.");
            toolTip1.SetToolTip(
                cbOnCallUpdateStatus,
                "Prompt with the update status screen to allow me to confirm my status change when I start a call.");
            toolTip1.SetToolTip(
                cbFinishCallUpdateStatus,
                "Prompt with the update status screen to allow me to confirm my status change when I finish the call.");
        }

        #region Events Handlers


        /// <summary>
        /// Loads all settings into the controls. Any exception stops the remaining steps, is shown
        /// in a message box, and still lets the finally block mark the form as loaded.
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e) {
            try {
                // The form icon is set here at load time, apart from the constructor's image
                // assignment.
                this.Icon = Properties.ResourcesEx.ConfigTools;

                AddToolTips();

                try {
                    // Layout is suspended while the panel is cleared and refilled, and resumed in
                    // the finally block even if building a checkbox throws.
                    tableLayoutPanelToolBar.SuspendLayout();
                    List<ToolStripItemClass> items = ToolStripItemClass.Items;
                    // Clearing the controls and row styles removes anything left from the
                    // designer. The two fixed controls are then added back first, so they come
                    // before the generated checkboxes.
                    tableLayoutPanelToolBar.Controls.Clear();
                    tableLayoutPanelToolBar.RowStyles.Clear();
                    tableLayoutPanelToolBar.Controls.Add(this.chkLargeButtons);
                    tableLayoutPanelToolBar.Controls.Add(this.labelLargeButtonsTmp);
                    // Only items that are both ShowInToolBar and Available get controls. Each such
                    // item gets a pair of checkboxes: one for showing the button at all and one
                    // for showing it in the toolbar.
                    foreach (ToolStripItemClass itemClass in items) {
                        if (itemClass.ShowInToolBar && itemClass.Available) {
                            CheckBox chkComplete = new CheckBox();
                            chkComplete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            chkComplete.Image = itemClass.Image16;
                            chkComplete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
                            // A TableLayoutPanel places its children by cell, so the shared (3, 3)
                            // location does not stack the checkboxes on top of each other.
                            chkComplete.Location = new System.Drawing.Point(3, 3);
                            chkComplete.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
                            chkComplete.Size = new System.Drawing.Size(260, 27);
                            chkComplete.Text = "Show " + itemClass.Text + " button";
                            chkComplete.UseVisualStyleBackColor = true;
                            // GetToolStripItemCompletelyVisible returns a nullable flag. When no
                            // value is stored, the box starts unchecked.
                            chkComplete.Checked = EIOBoardData.DASettings.GetToolStripItemCompletelyVisible(itemClass.Type) ?? false;
                            // The handler is attached after Checked is set, so giving the box its
                            // stored value does not raise Control_ValueChanged.
                            chkComplete.CheckedChanged += new EventHandler(Control_ValueChanged);
                            // The item object is kept in Tag so code handling the checkbox can
                            // tell which toolbar item it belongs to.
                            chkComplete.Tag = itemClass;
                            tableLayoutPanelToolBar.Controls.Add(chkComplete);
                            CheckBox chkToolBar = new CheckBox();
                            chkToolBar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                            chkToolBar.Location = new System.Drawing.Point(3, 3);
                            chkToolBar.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
                            chkToolBar.Size = new System.Drawing.Size(120, 27);
                            chkToolBar.Text = "in Toolbar";
                            chkToolBar.UseVisualStyleBackColor = true;
                            // This box reflects the item's current Visible flag, not a separately
                            // stored setting.
                            chkToolBar.Checked = itemClass.Visible;
                            chkToolBar.CheckedChanged += new EventHandler(Control_ValueChanged);
                            chkToolBar.Tag = itemClass;
                            tableLayoutPanelToolBar.Controls.Add(chkToolBar);
                        }
                    }
                } finally {
                    tableLayoutPanelToolBar.ResumeLayout();
                }
                // Both license links get the same text in one assignment.
                linkLabelChatLicense.Text = linkLabelTapiLicense.Text = "Sorry, this feature is not licensed, please contact sales.";
                // In the administrator application the status-pane checkbox is relabelled and
                // bound to StartApplicationMinimized. In the other applications, below, it is
                // bound to AutoOpenStatusPane. The same control therefore stands for a different
                // setting depending on ApplicationType.
                if (EIOBoardData.Actions.ApplicationType == CydeDor.EIOBoardApplicationType.EIOAdministrator) {
                    chkShowNotifyIcon.Visible = false;
                    pnlRibbon.Visible = false;
                    ChkAutoStartAppOnStartup.Visible = true;
                    ChkAutoStartAppOnStartup.Checked = EIOBoardData.DASettings.AutoStartEBApplication;
                    chkAutoOpenStatusPane.Text = "&Start Application Minimized";
                    chkAutoOpenStatusPane.Checked = EIOBoardData.DASettings.StartApplicationMinimized;
                }

                // This is the complement of the check above, so exactly one of the two blocks runs
                // on each load.
                if (EIOBoardData.Actions.ApplicationType != CydeDor.EIOBoardApplicationType.EIOAdministrator) {
                    // The notify-icon option is shown only while a user is logged in.
                    chkShowNotifyIcon.Visible = EIOBoardData.IsLoggedIn();
                    // The large-buttons checkbox and its label were re-added to the toolbar panel
                    // above but are hidden here outside the administrator application.
                    chkLargeButtons.Visible = labelLargeButtonsTmp.Visible = false;
                    ChkAutoStartAppOnStartup.Visible = false;
                    gbExitButton.Visible = false;
                    gbWindowState.Visible = false;
                    chkHideSplashScreen.Visible = false;
                    chkEnableFullScreen.Visible = false;
                    chkAutoOpenStatusPane.Text = "Automatically open &Status Pane after Login";
                    chkAutoOpenStatusPane.Checked = EIOBoardData.DASettings.AutoOpenStatusPane;
                }
                // All four button time pickers use the same custom time format from Global.
                dtpbutton1.CustomFormat = Global.TimeEBFormat;
                dtpbutton2.CustomFormat = Global.TimeEBFormat;
                dtpbutton3.CustomFormat = Global.TimeEBFormat;
                dtpbutton4.CustomFormat = Global.TimeEBFormat;
                // The ManagerThread status message brackets the load with "Loading Settings ..."
                // here and "Settings loaded" near the end. The second message is only set if no
                // exception is thrown first.
                EIOBoardData.ManagerThread.StatusMessage = "Loading Settings ...";
                // Both flags are reset on every load, so each time the form opens they start as
                // false.
                NeedRestart = false;
                NeedBoardRefresh = false;
                tbWebAddress.Text = EIOBoardData.DASettings.WebAddress;
                chkEnableLog.Checked = EIOBoardData.DASettings.EnableLog;
                chkEnableCache.Checked = EIOBoardData.DASettings.EnableCache;
                tbUserName.Text = EIOBoardData.DASettings.UserName;
                tbPassword.Text = EIOBoardData.DASettings.Password;
                chkAutoLogin.Checked = EIOBoardData.DASettings.AutoLogin;
                chkWindowsAuthentication.Checked = EIOBoardData.DASettings.WindowsAuthentication;
                // Azure
                chkAzureAdAuthentication.Checked = EIOBoardData.DASettings.AzureADAuthentication;
                chkSuppressMessages.Checked = EIOBoardData.DASettings.SuppressMessages;
                chkSuppressConnectionErrors.Checked = EIOBoardData.DASettings.SuppressConnectionErrors;
                chkHideSplashScreen.Checked = EIOBoardData.DASettings.HideSplashScreen;
                chkEnableFullScreen.Checked = EIOBoardData.DASettings.EnableFullScreen;
                // The box shows as checked when either the user setting or the company's
                // OnlyPromptForRequiredUpgrade setting is true. For example, user false and
                // company true gives checked.
                chkDoNotPromptForUpgrade.Checked = EIOBoardData.DASettings.DoNotPromptforUpgradesonStartup ||
                    DACompanySettings.Settings.OnlyPromptForRequiredUpgrade;
                chkDoNotRemind.Checked = EIOBoardData.DASettings.DoNotRemindMeUntilNextVersion;
                chkLargeButtons.Checked = EIOBoardData.DASettings.ShowLargeButtons;
                tbRefreshInterval.Text = EIOBoardData.DASettings.RefreshInterval.ToString();
                tbMiniColumnNumber.Text = EIOBoardData.DASettings.MiniColumnsNumber.ToString();
                tbMiniViewColumnWidth.Text = EIOBoardData.DASettings.MiniViewColumnWidth.ToString();
                chkAutoSizeMiniViewColumns.Checked = EIOBoardData.DASettings.AutoSizeMiniViewColumns;
                chkShowStatusColorAsBackColorForTheName.Checked = EIOBoardData.DASettings.ShowStatusColorAsBackColorForTheName;
                chkShowStatusColorAsBackColorForTheStatus.Checked = EIOBoardData.DASettings.ShowStatusColorAsBackColorForTheStatus;
                chkShowGridLinesInTheStandardAndMiniView.Checked = EIOBoardData.DASettings.ShowGridLinesInTheStandardAndMiniView;
                chkStandardViewShowTooltip.Checked = EIOBoardData.DASettings.StandardViewShowTooltip;
                chkMiniViewShowTooltip.Checked = EIOBoardData.DASettings.MiniViewShowTooltip;
                chkShowNotifyIcon.Checked = EIOBoardData.DASettings.ShowNotifyIcon;
                // SelectedView is stored as an int and compared with the enum's numeric values. A
                // value matching neither view leaves both radio buttons as the designer set them.
                if (EIOBoardData.DASettings.SelectedView == (int)SelectedAppView.StandardView) {
                    rbStandard.Checked = true;
                } else if (EIOBoardData.DASettings.SelectedView == (int)SelectedAppView.MiniView) {
                    rbMini.Checked = true;
                }

                //load organization filter items
                cbFilter.SuspendLayout();
                cbFilter.BeginUpdate();
                try {
                    cbFilter.Items.Clear();
                    // The "<None>" entry carries the tag "-1". Every tag in this list is a string,
                    // so the saved filter number is turned into a string before it is matched.
                    cbFilter.Items.Add(new Item("<None>", (-1).ToString()));
                    // Each organization filter adds an entry whose tag is its
                    // OrganizationFilterSys number as text.
                    foreach (BDOrganizationFilter orgfl in DAOrganizationFilter.CurrentObject.List) {
                        cbFilter.Items.Add(new Item(orgfl.OrganizationFilterName, orgfl.OrganizationFilterSys.ToString()));
                    }
                    // If the saved filter matches no tag, for example a filter that no longer
                    // exists, SelectedIndex stays below zero and the next check falls back to
                    // index 0, which is "<None>".
                    cbFilter.SelectedItemTag = EIOBoardData.DASettings.SelectedFilter.ToString();
                    if (cbFilter.SelectedIndex < 0 && cbFilter.Items.Count > 0) {
                        cbFilter.SelectedIndex = 0;
                    }
                } finally {
                    cbFilter.EndUpdate();
                    cbFilter.ResumeLayout();
                }
                LoadCustomColumns(false);
                LoadLocations();
                LoadCalendars();
                // The first three button combos default to Hour (2) and the fourth to Day (3)
                // before the saved types are applied below.
                FillButtonType(cmbButton1Type, 2);
                FillButtonType(cmbButton2Type, 2);
                FillButtonType(cmbButton3Type, 2);
                FillButtonType(cmbButton4Type, 3);
                // The amounts are shown as text. Convert.ToString turns a null into an empty
                // string.
                txtbutton1num.Text = Convert.ToString(EIOBoardData.DASettings.Button1Amount);
                txtbutton2num.Text = Convert.ToString(EIOBoardData.DASettings.Button2Amount);
                txtbutton3num.Text = Convert.ToString(EIOBoardData.DASettings.Button3Amount);
                txtbutton4num.Text = Convert.ToString(EIOBoardData.DASettings.Button4Amount);
                // The saved type, a number, selects the entry whose Tag it is.
                cmbButton1Type.SelectedValue = Convert.ToInt32(EIOBoardData.DASettings.Button1Type);
                cmbButton2Type.SelectedValue = Convert.ToInt32(EIOBoardData.DASettings.Button2Type);
                cmbButton3Type.SelectedValue = Convert.ToInt32(EIOBoardData.DASettings.Button3Type);
                cmbButton4Type.SelectedValue = Convert.ToInt32(EIOBoardData.DASettings.Button4Type);
                // DateTimePicker.Value throws if the date lies outside the picker's MinDate to
                // MaxDate range. Such an error would land in the catch block and skip the rest of
                // the loading.
                dtpbutton4.Value = EIOBoardData.DASettings.Button4Time;
                dtpbutton3.Value = EIOBoardData.DASettings.Button3Time;
                dtpbutton2.Value = EIOBoardData.DASettings.Button2Time;
                dtpbutton1.Value = EIOBoardData.DASettings.Button1Time;
                chkButton1SkipWeekends.Checked = EIOBoardData.DASettings.Button1SkipWeekends;
                chkButton2SkipWeekends.Checked = EIOBoardData.DASettings.Button2SkipWeekends;
                chkButton3SkipWeekends.Checked = EIOBoardData.DASettings.Button3SkipWeekends;
                chkButton4SkipWeekends.Checked = EIOBoardData.DASettings.Button4SkipWeekends;
                cbDefIdleStatus.Checked = EIOBoardData.DASettings.IsDefIdleStatus;
                cbDefLginStatus.Checked = EIOBoardData.DASettings.IsDefLoginStatus;
                cbDefLogoutStatus.Checked = EIOBoardData.DASettings.IsDefLogoutStatus;
                cbDefRetFromIdleStatus.Checked = EIOBoardData.DASettings.IsDefReturnFromIdleStatus;
                // The lock and unlock defaults are only loaded when the running Windows version,
                // by major and minor number, is greater than Global.OSWin2000. Otherwise both
                // boxes keep their designer state.
                if (new PVersion(Environment.OSVersion.Version.Major, Environment.OSVersion.Version.Minor) > new PVersion(Global.OSWin2000)) {
                    cbLockStatus.Checked = EIOBoardData.DASettings.IsDefLockStatus;
                    cbUnlockStatus.Checked = EIOBoardData.DASettings.IsDefUnlockStatus;

                }
                cbShowUpdateStatusOnUnlock.Checked = EIOBoardData.DASettings.ShowUpdateStatusOnUnlock;
                cbSuspendStatus.Checked = EIOBoardData.DASettings.IsDefSuspendStatus;
                cbResumeStatus.Checked = EIOBoardData.DASettings.IsDefResumeStatus;
                cbShowUpdateStatusOnResume.Checked = EIOBoardData.DASettings.ShowUpdateStatusOnResume;
                cbDefOnCall.Checked = EIOBoardData.DASettings.IsDefOnCallStatus;
                cbDefFinishCall.Checked = EIOBoardData.DASettings.IsDefFinishCallStatus;
                cbShowOtherPartyName.Checked = EIOBoardData.DASettings.ShowOtherPartyNameOnCall;
                cbOnCallUpdateStatus.Checked = EIOBoardData.DASettings.ShowUpdateStatusOnCall;
                cbFinishCallUpdateStatus.Checked = EIOBoardData.DASettings.ShowUpdateStatusOnFinishCall;
                chkTimeoutToAcceptNewStatusChange.Checked = EIOBoardData.DASettings.EnableTimeoutToAcceptNewStatusChange;
                tbTimeoutToAcceptNewStatusChange.Text = EIOBoardData.DASettings.TimeoutToAcceptNewStatusChange.ToString();
                chkAcceptNewStatusChange.Checked = EIOBoardData.DASettings.AcceptNewStatusChange;
                // As with the upgrade prompt, the company RoundReturnTime setting forces this box
                // on whatever the user setting is.
                chkRoundReturnTimeToNextHalfHour.Checked = EIOBoardData.DASettings.RoundReturnTimeToNextHalfHour || DACompanySettings.Settings.RoundReturnTime;
                //ADDED UPDATE STATUS SETTINGS
                cbLoginUpdateStatus.Checked = EIOBoardData.DASettings.ShowUpdateStatusInLogin;
                cbLogoutUpdateStatus.Checked = EIOBoardData.DASettings.ShowUpdateStatusInLogout;
                txtInactiveComment.Text = EIOBoardData.DASettings.DefIdleComment;
                // The idle period is shown as text and is not checked for range here.
                txtInactiveInteval.Text = EIOBoardData.DASettings.DefIdlePeriod.ToString();
                //-----------------------------
                // PROMPT TO RETURN FROM IDLE
                chkPromptToChangeStatusWhenReturningFromIdle.Checked = EIOBoardData.DASettings.PromptToChangeStatusWhenReturningFromIdle;
                txtPromptToChangeStatusPeriod.Text = EIOBoardData.DASettings.PromptToChangeStatusIdlePeriod.ToString();
                chkDefIdleChangeIfMyStatusIsIn.Checked = EIOBoardData.DASettings.DefIdleChangeIfMyStatusIsIn;
                cbRetFromIdleUpdateStatus.Checked = EIOBoardData.DASettings.ShowUpdateStatusInRetFromIdle;
                //-----------------------------
                // Alt Row Color
                tbAltRowColor.BackColor = colorDialogAltRowColor.Color = EIOBoardData.DASettings.AlternateRowColor;
                tbBoardForecolor.BackColor = EIOBoardData.DASettings.BoardForecolor;
                tbBoardFontSize.Text = EIOBoardData.DASettings.BoardFontSize.ToString();
                // Only ExitApplication selects the exit radio button. Any other stored value
                // selects minimize-to-tray, so one of the pair is always checked.
                if (EIOBoardData.DASettings.ExitButtonShouldShutdown == ExitButtonOptions.ExitApplication) {
                    rbExitApplication.Checked = true;
                } else {
                    rbMinimizeToTray.Checked = true;
                }
                // Any value other than Status selects the roll-call option.
                if (EIOBoardData.DASettings.MiniViewBackgroundColor == MiniViewBackgroundColorOptions.Status) {
                    rbMiniViewBackgroundColorStatus.Checked = true;
                } else {
                    rbrbMiniViewBackgroundColorRollCallStatus.Checked = true;
                }

                // Any value other than RightClick selects opening the update-status screen.
                if (EIOBoardData.DASettings.LeftClickActAs == LeftMouseClickFunctions.RightClick) {
                    rdoRightclick.Checked = true;
                } else {
                    rdoOpenUpdateStatus.Checked = true;
                }

                // chat
                lblChatSample.ForeColor = colorDialogChat.Color = EIOBoardData.DASettings.ChatFontColor;
                lblChatSample.Font = EIOBoardData.DASettings.ChatFont;
                lblChatSample.Text = GenerateChatSampleText(lblChatSample.Font);
                cbChatFirstPlay.Checked = EIOBoardData.DASettings.ChatFirstPlay;
                cbChatPlayEachTime.Checked = EIOBoardData.DASettings.ChatPlayEachTime;
                tbChatSound.Text = EIOBoardData.DASettings.ChatSound;
                cbAlwaysOpenMinimized.Checked = EIOBoardData.DASettings.ChatOpenMinimized;
                cbDisplayDateTimeStamp.Checked = EIOBoardData.DASettings.DisplayDataTimeStamp;
                chkEnableChat.Checked = EIOBoardData.DASettings.EnableChat;
                cbEnableChatHistory.Checked = EIOBoardData.DASettings.EnableChatHistory;
                chkEnableChatNudgeAnimation.Checked = EIOBoardData.DASettings.EnableChatNudgeAnimation;
                chkNotesDefaultSendEmail.Checked = EIOBoardData.DASettings.NotesDefaultSendEmail;
                chkNotesDefaultSendTextMessage.Checked = EIOBoardData.DASettings.NotesDefaultSendTextMessage;

                chkPopupNewChat.Checked = EIOBoardData.DASettings.PopupNewChat;
                chkPopupNewNote.Checked = EIOBoardData.DASettings.PopupNewNote;
                chkPopupGuestSignIn.Checked = EIOBoardData.DASettings.PopupGuestSignIn;
                // Any mode other than AllGuests and OnlyIfGroupManage, including one added later,
                // selects the "only guests who ask to see me" option.
                if (EIOBoardData.DASettings.GuestPopupNotificationSelectedMode == GuestPopupNotificationMode.AllGuests)
                    rbAllGuests.Checked = true;
                else if (EIOBoardData.DASettings.GuestPopupNotificationSelectedMode == GuestPopupNotificationMode.OnlyIfGroupManage)
                    rbOnlyIfGroupManager.Checked = true;
                else
                    rbOnlyGuestsWhoAskToSeeMe.Checked = true;

                chkPopupsDefaultSendEmailOnStatusAlert.Checked = EIOBoardData.DASettings.PopupsDefaultSendEmail;
                chkPopupsDefaultSendTextMessageOnStatusAlert.Checked = EIOBoardData.DASettings.PopupsDefaultSendTextMessage;
                chkPopupsPlaySoundOnStatusAlert.Checked = EIOBoardData.DASettings.PopupsPlaySoundOnStatusAlert;
                tbStatusAlertSound.Text = EIOBoardData.DASettings.StatusAlertSound;
                chkPopupsDefaultSendEmailOnNoteAlert.Checked = EIOBoardData.DASettings.PopupsDefaultSendEmailOnNoteAlert;
                chkPopupsDefaultSendTextMessageOnNoteAlert.Checked = EIOBoardData.DASettings.PopupsDefaultSendTextMessageOnNoteAlert;
                chkPopupsPlaySoundOnNoteAlert.Checked = EIOBoardData.DASettings.PopupsPlaySoundOnNoteAlert;
                tbNoteAlertSound.Text = EIOBoardData.DASettings.NoteAlertSound;
                chkPopupsDefaultSendEmailOnChatAlert.Checked = EIOBoardData.DASettings.PopupsDefaultSendEmailOnChatAlert;
                chkPopupsDefaultSendTextMessageOnChatAlert.Checked = EIOBoardData.DASettings.PopupsDefaultSendTextMessageOnChatAlert;
                chkPopupsDefaultSendEmailOnGuestAlert.Checked = EIOBoardData.DASettings.PopupsDefaultSendEmailOnGuestSignInAlert;
                chkPopupsPlaySoundOnGuestAlert.Checked = EIOBoardData.DASettings.PopupsPlaySoundOnGuestAlert;
                tbGuestAlertSound.Text = EIOBoardData.DASettings.GuestAlertSound;
                chkPopupsDefaultSendTextMessageOnGuestAlert.Checked = EIOBoardData.DASettings.PopupsDefaultSendTextMessageOnGuestSignInAlert;
                chkBlinkTrayIconOnUnreadNoteOrAlert.Checked = EIOBoardData.DASettings.BlinkTrayIconOnUnreadNoteOrAlert;

                // The sync interval and day counts are shown as plain text, and the
                // free/tentative/busy/out-of-office/default pairs each map one stored flag to one
                // checkbox.
                chkAutoaticSyncEvery.Checked = EIOBoardData.DASettings.AutoSync;
                txtSyncInterval.Text = EIOBoardData.DASettings.SyncInterval.ToString();
                txtSyncDays.Text = EIOBoardData.DASettings.NextSyncDateDay.ToString();
                tbAppointmentSyncDays.Text = EIOBoardData.DASettings.AppointmentSyncDays.ToString();
                chkDontSyncOldAppoint.Checked = EIOBoardData.DASettings.DontSyncOldAppoint;
                chkFreeAutoSyncTo.Checked = EIOBoardData.DASettings.AutoFreeSync;
                chkFreeAutoReturnTo.Checked = EIOBoardData.DASettings.AutoFreeReturn;
                chkTentativeAutoSyncTo.Checked = EIOBoardData.DASettings.AutoTentativeSync;
                chkTentativeAutoReturnTo.Checked = EIOBoardData.DASettings.AutoTentativeReturn;
                chkBusyAutoSyncTo.Checked = EIOBoardData.DASettings.AutoBusySync;
                chkBusyAutoReturnTo.Checked = EIOBoardData.DASettings.AutoBusyReturn;
                chkOutOfOfficeAutoSyncTo.Checked = EIOBoardData.DASettings.AutoOutOfOfficeSync;
                chkOutOfOfficeAutoReturnTo.Checked = EIOBoardData.DASettings.AutoOutOfOfficeReturn;
                chkDefaultAutoSyncTo.Checked = EIOBoardData.DASettings.AutoDefaultSync;
                chkDefaultAutoReturnTo.Checked = EIOBoardData.DASettings.AutoDefaultReturn;
                chkEnableAppointmentRibbon.Checked = EIOBoardData.DASettings.EnableAppointmentRibbon;
                // Outlook is selected whenever the application is not the administrator, whatever
                // interface is stored. GroupWise can only be selected in the administrator
                // application with a non-Outlook setting.
                if (EIOBoardData.DASettings.SynchronizationInterface == SynchronizationInterface.MicrosoftOutlook || EIOBoardData.Actions.ApplicationType != CydeDor.EIOBoardApplicationType.EIOAdministrator) {
                    this.rbMicrosoftOutlook.Checked = true;
                } else {
                    this.rbNovellGroupWise.Checked = true;
                }
                chkAddEIOBoardFutureStatusToCalendarSync.Checked = EIOBoardData.DASettings.AddFutureStatusToCalendarSync;
                chkPromptForSynchronizationOnStartup.Checked = EIOBoardData.DASettings.PromptForSynchronizationOnStartup;
                chkSetCommentBlank.Checked = EIOBoardData.DASettings.SetCommentBlank;
                chkPromptForCalendarFolder.Checked = EIOBoardData.DASettings.PromptForCalendarFolder;
                chkSetCommentForConfidentialEvents.Checked = EIOBoardData.DASettings.SetCommentForConfidentialEvents;
                chkSetCommentForPersonalEvents.Checked = EIOBoardData.DASettings.SetCommentForPersonalEvents;
                chkSetCommentForPrivateEvents.Checked = EIOBoardData.DASettings.SetCommentForPrivateEvents;
                chkShowOutlookLocationInStatusComment.Checked = EIOBoardData.DASettings.ShowOutlookLocationInStatusComment;
                chkEnableDALRETRO.Checked = EIOBoardData.DASettings.EnableDALRETRO;
                // The activation key is kept in the label's Tag and is not shown as text.
                lblDALRETROActivation.Tag = EIOBoardData.DASettings.DALRETROKey;

                // The two radio buttons are set as opposites. A stored false selects the
                // specific-extension option, whose number is loaded into txtExt.
                rbMonitorDefault.Checked = EIOBoardData.DASettings.MonitorDefaultExtension;
                rbMonitorExtension.Checked = !rbMonitorDefault.Checked;
                txtExt.Text = EIOBoardData.DASettings.ExtensionMonitored;

                chkTAPILog.Checked = EIOBoardData.DASettings.TAPILogEnabled;
                chkClickToCall.Checked = EIOBoardData.DASettings.ClickToCall;
                chkEnableDialer.Checked = EIOBoardData.DASettings.EnableDialerSetting;
                chkShowDialerOnEvent.Checked = EIOBoardData.DASettings.ShowDialerOnEvent;
                chkOverrideProvider.Checked = EIOBoardData.DASettings.OverrideProviderByUser;
                // The stored provider name is selected against whatever the list holds now. If
                // TAPI is enabled the list is rebuilt below, and the name is only selected again
                // when a user is logged in.
                cbTSPProvider.SelectedItemName = EIOBoardData.DASettings.OverriddenProviderName;
                // Provider lists and the provider combo's enabled state are only changed here when
                // the company has TAPI enabled.
                if (DACompanySettings.Settings.EnableTAPI) {
                    if (EIOBoardData.Is32Bit) {
                        // In a 32-bit process the list is rebuilt from the names of the installed
                        // TAPI providers. Otherwise the stored provider name is the only entry,
                        // and it is added only when it is not empty.
                        ArrayList providers = EIOBoardData.GetTAPIProvidersNames();
                        cbTSPProvider.Items.Clear();
                        foreach (string provider in providers) {
                            cbTSPProvider.Items.Add(new Item(provider, provider));
                        }
                    } else {
                        if (!String.IsNullOrEmpty(EIOBoardData.DASettings.OverriddenProviderName))
                            cbTSPProvider.Items.Add(new Item(EIOBoardData.DASettings.OverriddenProviderName, EIOBoardData.DASettings.OverriddenProviderName));
                    }
                    if (EIOBoardData.IsLoggedIn()) {
                        cbTSPProvider.SelectedItemName = EIOBoardData.DASettings.OverriddenProviderName;
                    }

                    // The provider combo is editable only when the company allows overriding and
                    // the user has ticked the override box. For example, company true and box
                    // unticked gives a disabled combo.
                    cbTSPProvider.Enabled = DACompanySettings.Settings.CanOverrideTAPI && chkOverrideProvider.Checked;
                }
                // This check runs whether or not TAPI is enabled, so a company that forbids
                // overriding always gets both the checkbox and the combo disabled.
                if (!DACompanySettings.Settings.CanOverrideTAPI) {
                    chkOverrideProvider.Enabled = false;
                    cbTSPProvider.Enabled = false;
                }

                // The label reports the company dialer setting, which is separate from the user's
                // own chkEnableDialer value loaded above.
                if (DACompanySettings.Settings.EnableDialer) {
                    lblDialerStatus.Text = "The dialer is enabled by the administrator.";
                    lblDialerStatus.ForeColor = Color.Green;
                } else {
                    lblDialerStatus.Text = "The dialer is disabled by the administrator.";
                    lblDialerStatus.ForeColor = Color.Red;
                }

                EIOBoardData.ManagerThread.StatusMessage = "Settings loaded";
                HandleControls();
                // Apply is enabled only when no user is logged in.
                btnApply.Enabled = !EIOBoardData.IsLoggedIn();

            } catch (Exception exc) {
                // Any failure while loading is shown to the user in a message box instead of
                // closing the form.
                AdvMessageBoxExt.Show(exc, "Workplace Error");
            } finally {
                // The flag is set in finally, so it becomes true even when loading stopped partway
                // through because of an exception.
                isSettingFormLoaded = true;
            }
        }
        #endregion

    }
}
