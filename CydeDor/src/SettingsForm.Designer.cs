using System.Windows.Forms;
using CydeDor;
using CydeDor.Notifications;
using GlobalLibrary;
using HelperLibrary;
namespace CydeDor
{
    public partial class SettingsForm : Form
    {
        public bool NeedRestart;

        public bool NeedBoardRefresh;
        private bool isSettingFormLoaded;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.ColorDialog colorDialogChat;
        private System.Windows.Forms.TabPage tpAutoSync;
        private System.Windows.Forms.TabPage tpChat;
        private System.Windows.Forms.CheckBox chkEnableChat;
        private System.Windows.Forms.GroupBox gbChatFont;
        private System.Windows.Forms.Button btnChatColor;
        private System.Windows.Forms.CheckBox cbAlwaysOpenMinimized;
        private System.Windows.Forms.CheckBox cbDisplayDateTimeStamp;
        private System.Windows.Forms.TabPage tpUpdatestatusButton;
        private AdvComboBox cmbButton1Type;
        private AdvComboBox cmbButton2Type;
        private AdvComboBox cmbButton3Type;
        private AdvComboBox cmbButton4Type;
        private DateTimePicker dtpbutton4;
        private DateTimePicker dtpbutton3;
        private DateTimePicker dtpbutton2;
        private DateTimePicker dtpbutton1;
        private NumericUpDown txtbutton4num;
        private NumericUpDown txtbutton3num;
        private NumericUpDown txtbutton2num;
        private NumericUpDown txtbutton1num;
        private Label lblButton4;
        private Label lblButton3;
        private Label lblButton2;
        private Label lblButton1;
        private TabPage tpDefaultStatuses;
        private GroupBox gbDefaultStatus;
        private TextBox txtInactiveComment;
        private AdvComboBox combRetFromIdle;
        private CheckBox cbRetFromIdleUpdateStatus;
        private Label label16;
        private CheckBox cbDefRetFromIdleStatus;
        private Label label15;
        private NumericUpDown txtInactiveInteval;
        private AdvComboBox combIdle;
        private AdvComboBox combLogout;
        private AdvComboBox combLogin;
        private Label label13;
        private CheckBox cbDefIdleStatus;
        private CheckBox cbLogoutUpdateStatus;
        private Label label11;
        private CheckBox cbDefLogoutStatus;
        private CheckBox cbLoginUpdateStatus;
        private Label lblDefLoginStatus2;
        private CheckBox cbDefLginStatus;
        private TabPage tpButtons;
        private TabPage tpViews;
        private GroupBox gbLeftMouseClickFunction;
        private RadioButton rdoOpenUpdateStatus;
        private RadioButton rdoRightclick;
        private GroupBox gbStandardViewColumns;
        private GroupBox gbSelectedView;
        private RadioButton rbMini;
        private RadioButton rbStandard;
        private GroupBox groupBox1;
        private NumericUpDown tbRefreshInterval;
        private NumericUpDown tbMiniColumnNumber;
        private Button btnRefreshInterval;
        private Button btnMiniColumnNumber;
        private Label label7;
        private Label label6;
        private TabPage tpGeneral;
        private TextBox tbPassword;
        private TextBox tbUserName;
        private TextBox tbWebAddress;
        private Label label4;
        private Label label5;
        private CheckBox chkAutoLogin;
        private CheckBox chkWindowsAuthentication;
        private CheckBox chkAutoOpenStatusPane;
        private CheckBox chkSuppressMessages;
        private Button btnTestConnection;
        private Label label1;
        private TabControl tabControl1;
        private GroupBox groupBox6;
        private Label label22;
        private Button btnHelp;
        private TableLayoutPanel tableLayoutPanelToolBar;
        private CheckBox chkLargeButtons;
        private GroupBox groupBoxAltRow;
        private TextBox tbAltRowColor;
        private Label lblColor;
        private ColorDialog colorDialogAltRowColor;
        private Panel panel2;
        private CheckBox chkDontSyncOldAppoint;
        private CheckBox chkAutoaticSyncEvery;
        private Label label21;
        private NumericUpDown txtSyncInterval;
        private Label label20;
        private NumericUpDown txtSyncDays;
        private Label label19;
        private FlowLayoutPanel flowLayoutPanelAutoSync;
        private Panel pnlRibbon;
        private CheckBox chkEnableAppointmentRibbon;
        private Label label12;
        private Label label14;
        private NumericUpDown tbAppointmentSyncDays;
        private GroupBox groupFree;
        private AdvComboBox cbFreeAutoReturnTo;
        private AdvComboBox cbFreeAutoSyncto;
        private CheckBox chkFreeAutoReturnTo;
        private CheckBox chkFreeAutoSyncTo;
        private GroupBox groupBusy;
        private AdvComboBox cbBusyAutoReturn;
        private AdvComboBox cbBusyAutoSyncTo;
        private CheckBox chkBusyAutoReturnTo;
        private CheckBox chkBusyAutoSyncTo;
        private GroupBox groupOutOfOffice;
        private AdvComboBox cbOutOfOfficeAutoReturnTo;
        private AdvComboBox cbOutOfOfficeAutoSyncTo;
        private CheckBox chkOutOfOfficeAutoReturnTo;
        private CheckBox chkOutOfOfficeAutoSyncTo;
        private GroupBox groupTentative;
        private AdvComboBox cbTentativeAutoReturn;
        private AdvComboBox cbTentativeAutoSyncTo;
        private CheckBox chkTentativeAutoReturnTo;
        private CheckBox chkTentativeAutoSyncTo;
        private GroupBox gpUpdate;
        private Button btnCheckForUpdate;
        private CheckBox chkDoNotPromptForUpgrade;
        private CheckBox chkDoNotRemind;
        private GroupBox groupDefault;
        private AdvComboBox cbDefaultAutoReturn;
        private AdvComboBox cbDefaultAutoSyncTo;
        private CheckBox chkDefaultAutoReturnTo;
        private CheckBox chkDefaultAutoSyncTo;
        private CheckBox ChkAutoStartAppOnStartup;
        private AdvComboBox combFinishCall;
        private CheckBox cbFinishCallUpdateStatus;
        private Label label23;
        private CheckBox cbDefFinishCall;
        private AdvComboBox combOnCall;
        private CheckBox cbOnCallUpdateStatus;
        private Label label17;
        private CheckBox cbDefOnCall;
        private CheckBox cbShowOtherPartyName;
        private GroupBox gbTelephoneIntegration;
        private Label lblTAPIMessage;
        private GroupBox groupBox4;
        private CheckBox chkShowNotifyIcon;
        private Panel panel1;
        private FontDialog fontDialogChat;
        private Button btnChatFont;
        private Label lblChatSample;
        private CheckBox cbChatFirstPlay;
        private Button btnBrowseChatSound;
        private TextBox tbChatSound;
        private Label label2;
        private CheckBox cbChatPlayEachTime;
        private OpenFileDialog openFileDialogSoundBrowser;
        private TabPage tpAlerts;
        private CheckBox chkPopupNewNote;
        private NotificationManagementUC notificationManagementUC;
        private CheckBox chkPopupNewChat;
        private Label label8;
        public AdvComboBox cbLocation;
        private GroupBox gbSystemEvents;
        private CheckBox cbSuspendStatus;
        private Label label10;
        private CheckBox cbResumeStatus;
        private Label label18;
        private CheckBox cbShowUpdateStatusOnResume;
        private AdvComboBox combSuspendStatus;
        private AdvComboBox combResumeStatus;
        private CheckBox cbLockStatus;
        private Label lblLock;
        private CheckBox cbUnlockStatus;
        private Label lblUnlock;
        private CheckBox cbShowUpdateStatusOnUnlock;
        private AdvComboBox combLockStatus;
        private AdvComboBox combUnlockStatus;
        private Button btnTestAuthentication;
        private CheckBox chkSuppressConnectionErrors;
        private GroupBox gbExitButton;
        private RadioButton rbExitApplication;
        private RadioButton rbMinimizeToTray;
        private TextBox tbBoardForecolor;
        private Label label24;
        private NumericUpDown tbBoardFontSize;
        private Label label25;
        private CheckBox chkHideSplashScreen;
        private CheckBox chkEnableFullScreen;
        private GroupBox groupBox8;
        private GroupBox groupBox9;
        private CheckBox chkRoundReturnTimeToNextHalfHour;
        private CheckBox chkTimeoutToAcceptNewStatusChange;
        private CheckBox chkAcceptNewStatusChange;
        private NumericUpDown tbTimeoutToAcceptNewStatusChange;
        private TabPage tpCalendarSync;
        private CheckBox chkShowOutlookLocationInStatusComment;
        private CheckBox chkSetCommentForPrivateEvents;
        private CheckBox chkSetCommentForPersonalEvents;
        private CheckBox chkSetCommentForConfidentialEvents;
        private CheckBox chkPromptForCalendarFolder;
        private CheckBox chkPromptForSynchronizationOnStartup;
        private CheckBox chkAddEIOBoardFutureStatusToCalendarSync;
        private GroupBox groupBox10;
        private RadioButton rbNovellGroupWise;
        private RadioButton rbMicrosoftOutlook;
        private TabPage tpNotes;
        private CheckBox chkNotesDefaultSendTextMessage;
        private CheckBox chkNotesDefaultSendEmail;
        private GroupBox gbWindowState;
        private Button buttonWindowStateDefault;
        private Button buttonWindowStateSave;
        private Label lblChatInfo;
        private CheckBox chkEnableLog;
        private TableLayoutPanel tableLayoutPanelStandardColumns;
        private CheckBox chkShowGridLinesInTheStandardAndMiniView;
        private CheckBox chkShowStatusColorAsBackColorForTheStatus;
        private CheckBox chkShowStatusColorAsBackColorForTheName;
        private CheckBox cbEnableChatHistory;
        private CheckBox chkSetCommentBlank;
        private CheckBox chkEnableChatNudgeAnimation;
        private CheckBox chkMiniViewShowTooltip;
        private CheckBox chkStandardViewShowTooltip;
        private CheckBox chkDefIdleChangeIfMyStatusIsIn;
        private CheckBox chkAutoSizeMiniViewColumns;
        private NumericUpDown tbMiniViewColumnWidth;
        private Label lblMiniViewColumnWidth;
        private Label labelLargeButtonsTmp;
        private Button btnDeleteCache;
        private CheckBox chkEnableCache;
        private CheckBox chkPromptToChangeStatusWhenReturningFromIdle;
        private NumericUpDown txtPromptToChangeStatusPeriod;
        private TabPage tbIntegration;
        private GroupBox groupBoxDALRETRO;
        private CheckBox chkEnableDALRETRO;
        private Label label3;
        private LinkLabel linkLabelChatLicense;
        private LinkLabel linkLabelTapiLicense;
        private CheckBox chkPopupGuestSignIn;
        private CheckBox chkPopupsDefaultSendTextMessageOnStatusAlert;
        private CheckBox chkPopupsDefaultSendEmailOnStatusAlert;
        private CheckBox chkBlinkTrayIconOnUnreadNoteOrAlert;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private RadioButton rbOnlyGuestsWhoAskToSeeMe;
        private RadioButton rbAllGuests;
        private CheckBox chkPopupsDefaultSendEmailOnGuestAlert;
        private Button btnActivateDALRETRO;
        private CheckBox chkPopupsDefaultSendTextMessageOnGuestAlert;
        private CheckBox chkPopupsDefaultSendEmailOnNoteAlert;
        private CheckBox chkPopupsDefaultSendTextMessageOnNoteAlert;
        private GroupBox groupBox11;
        private GroupBox groupBox5;
        private CheckBox chkPopupsDefaultSendEmailOnChatAlert;
        private CheckBox chkPopupsDefaultSendTextMessageOnChatAlert;
        private Label lblDALRETROInfo;
        private Label lblDALRETROActivation;
        public AdvComboBox cbFilter;
        private Label label9;
        private Label lblExt;
        public AdvComboBox cbCalendar;
        private Label label26;
        private TabPage tbTAPI;
        private GroupBox groupBoxMonitor;
        private TextBox txtExt;
        private RadioButton rbMonitorExtension;
        private RadioButton rbMonitorDefault;
        private GroupBox gpTAPI;
        private FlowLayoutPanel flowLayoutPanel1;
        private PropertyGrid propertyGridTAPIProvider;
        private Label label30;
        private Label lblUserName;
        private CheckBox chkOverrideProvider;
        private Label lblProvider;
        private AdvComboBox cbTSPProvider;
        private Button btnTAPIConfig;
        private CheckBox chkClickToCall;
        private CheckBox chkTAPILog;
        private Button btnTAPILog;
        private CheckBox chkEnableDialer;
        private CheckBox chkShowDialerOnEvent;
        private Label lblDialerStatus;
        private Label lblWarningProviderDisabled;
        private Label label27;
        private Button btnBrowseNoteAlertSound;
        private TextBox tbNoteAlertSound;
        private CheckBox chkPopupsPlaySoundOnNoteAlert;
        private Button btnBrowseGuestAlertSound;
        private TextBox tbGuestAlertSound;
        private Label label28;
        private CheckBox chkPopupsPlaySoundOnGuestAlert;
        private Panel panel3;
        private Label label29;
        private Button btnBrowseStatusAlertSound;
        private TextBox tbStatusAlertSound;
        private CheckBox chkPopupsPlaySoundOnStatusAlert;
        private TabControl tabControlViews;
        private TabPage tabPageViewGeneral;
        private TabPage tabPageViewStandard;
        private TabPage tabPageViewMini;
        private GroupBox groupBox7;
        private GroupBox groupBox12;
        private GroupBox gbMiniViewBackgroundColor;
        private RadioButton rbrbMiniViewBackgroundColorRollCallStatus;
        private RadioButton rbMiniViewBackgroundColorStatus;
        private CheckBox chkButton1SkipWeekends;
        private Label lblSkipWeekendsComment;
        private CheckBox chkButton4SkipWeekends;
        private CheckBox chkButton3SkipWeekends;
        private CheckBox chkButton2SkipWeekends;
        private CheckBox chkAzureAdAuthentication;
        private RadioButton rbOnlyIfGroupManager;

        public static void SetControlEnabled(Control ctrl)
        {
            SetControlEnabled(true, SettingTypes.Default, ctrl);
        }

        public static void SetControlEnabled(bool enabled, params Control[] ctrl)
        {
            SetControlEnabled(enabled, SettingTypes.Default, ctrl);
        }

        public static void SetControlEnabled(SettingTypes type, params Control[] ctrl)
        {
            SetControlEnabled(true, type, ctrl);
        }

        public static void SetControlEnabled(bool enabled, SettingTypes type, params Control[] ctrl)
        {
            if (ctrl == null || ctrl.Length == 0) { return; }

            ISettingItem u = CydeDor.SettingsManager.GetUserSettingItem(type);

            if (type != SettingTypes.Default && enabled)
            {
                if (!EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.ADMINISTRATOR_PROVIDER_REGISTRY_SETTINGS) || (u != null && u is ISettingItemRegistry))
                {
                    if (CydeDor.SettingsManager.GetUserSettingValueLocked(type)) enabled = false;
                }
            }

            foreach (Control ctl in ctrl)
            {
                if (ctl.Enabled != enabled)
                {
                    ctl.Enabled = enabled;
                }
            }
        }

        public static void SetControlChecked(params CheckBox[] ctrl)
        {
            SetControlChecked(true, ctrl);
        }
        public static void SetControlChecked(bool chked, params CheckBox[] ctrl)
        {
            if (ctrl == null || ctrl.Length == 0) { return; }

            foreach (CheckBox ctl in ctrl)
            {
                if (ctl.Checked != chked) { ctl.Checked = chked; }
            }
        }

        public static void SetControlChecked(params RadioButton[] ctrl)
        {
            SetControlChecked(true, ctrl);
        }

        public static void SetControlChecked(bool chked, params RadioButton[] ctrl)
        {
            if (ctrl == null || ctrl.Length == 0) { return; }

            foreach (RadioButton ctl in ctrl)
            {
                if (ctl.Checked != chked) { ctl.Checked = chked; }
            }
        }

        public static void SetControlVisible(params Control[] ctrl)
        {
            SetControlVisible(true, ctrl);
        }
        public static void SetControlVisible(bool visible, params Control[] ctrl)
        {
            if (ctrl == null || ctrl.Length == 0) { return; }

            foreach (Control ctl in ctrl)
            {
                ctl.Visible = visible;
            }
        }

    }
}
