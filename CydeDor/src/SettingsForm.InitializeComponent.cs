namespace CydeDor
{
    public partial class SettingsForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.colorDialogChat = new System.Windows.Forms.ColorDialog();
            this.tpAutoSync = new System.Windows.Forms.TabPage();
            this.flowLayoutPanelAutoSync = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlRibbon = new System.Windows.Forms.Panel();
            this.tbAppointmentSyncDays = new System.Windows.Forms.NumericUpDown();
            this.chkEnableAppointmentRibbon = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupDefault = new System.Windows.Forms.GroupBox();
            this.cbDefaultAutoReturn = new HelperLibrary.AdvComboBox();
            this.cbDefaultAutoSyncTo = new HelperLibrary.AdvComboBox();
            this.chkDefaultAutoReturnTo = new System.Windows.Forms.CheckBox();
            this.chkDefaultAutoSyncTo = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtSyncInterval = new System.Windows.Forms.NumericUpDown();
            this.txtSyncDays = new System.Windows.Forms.NumericUpDown();
            this.chkDontSyncOldAppoint = new System.Windows.Forms.CheckBox();
            this.chkAutoaticSyncEvery = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupFree = new System.Windows.Forms.GroupBox();
            this.cbFreeAutoReturnTo = new HelperLibrary.AdvComboBox();
            this.cbFreeAutoSyncto = new HelperLibrary.AdvComboBox();
            this.chkFreeAutoReturnTo = new System.Windows.Forms.CheckBox();
            this.chkFreeAutoSyncTo = new System.Windows.Forms.CheckBox();
            this.groupTentative = new System.Windows.Forms.GroupBox();
            this.cbTentativeAutoReturn = new HelperLibrary.AdvComboBox();
            this.cbTentativeAutoSyncTo = new HelperLibrary.AdvComboBox();
            this.chkTentativeAutoReturnTo = new System.Windows.Forms.CheckBox();
            this.chkTentativeAutoSyncTo = new System.Windows.Forms.CheckBox();
            this.groupBusy = new System.Windows.Forms.GroupBox();
            this.cbBusyAutoReturn = new HelperLibrary.AdvComboBox();
            this.cbBusyAutoSyncTo = new HelperLibrary.AdvComboBox();
            this.chkBusyAutoReturnTo = new System.Windows.Forms.CheckBox();
            this.chkBusyAutoSyncTo = new System.Windows.Forms.CheckBox();
            this.groupOutOfOffice = new System.Windows.Forms.GroupBox();
            this.cbOutOfOfficeAutoReturnTo = new HelperLibrary.AdvComboBox();
            this.cbOutOfOfficeAutoSyncTo = new HelperLibrary.AdvComboBox();
            this.chkOutOfOfficeAutoReturnTo = new System.Windows.Forms.CheckBox();
            this.chkOutOfOfficeAutoSyncTo = new System.Windows.Forms.CheckBox();
            this.tpChat = new System.Windows.Forms.TabPage();
            this.chkEnableChatNudgeAnimation = new System.Windows.Forms.CheckBox();
            this.cbEnableChatHistory = new System.Windows.Forms.CheckBox();
            this.btnBrowseChatSound = new System.Windows.Forms.Button();
            this.tbChatSound = new System.Windows.Forms.TextBox();
            this.cbChatPlayEachTime = new System.Windows.Forms.CheckBox();
            this.cbChatFirstPlay = new System.Windows.Forms.CheckBox();
            this.chkEnableChat = new System.Windows.Forms.CheckBox();
            this.gbChatFont = new System.Windows.Forms.GroupBox();
            this.lblChatInfo = new System.Windows.Forms.Label();
            this.linkLabelChatLicense = new System.Windows.Forms.LinkLabel();
            this.lblChatSample = new System.Windows.Forms.Label();
            this.btnChatFont = new System.Windows.Forms.Button();
            this.btnChatColor = new System.Windows.Forms.Button();
            this.cbAlwaysOpenMinimized = new System.Windows.Forms.CheckBox();
            this.cbDisplayDateTimeStamp = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tpUpdatestatusButton = new System.Windows.Forms.TabPage();
            this.lblSkipWeekendsComment = new System.Windows.Forms.Label();
            this.chkButton4SkipWeekends = new System.Windows.Forms.CheckBox();
            this.chkButton3SkipWeekends = new System.Windows.Forms.CheckBox();
            this.chkButton2SkipWeekends = new System.Windows.Forms.CheckBox();
            this.chkButton1SkipWeekends = new System.Windows.Forms.CheckBox();
            this.cmbButton1Type = new HelperLibrary.AdvComboBox();
            this.cmbButton2Type = new HelperLibrary.AdvComboBox();
            this.cmbButton3Type = new HelperLibrary.AdvComboBox();
            this.cmbButton4Type = new HelperLibrary.AdvComboBox();
            this.dtpbutton4 = new System.Windows.Forms.DateTimePicker();
            this.dtpbutton3 = new System.Windows.Forms.DateTimePicker();
            this.dtpbutton2 = new System.Windows.Forms.DateTimePicker();
            this.dtpbutton1 = new System.Windows.Forms.DateTimePicker();
            this.txtbutton4num = new System.Windows.Forms.NumericUpDown();
            this.txtbutton3num = new System.Windows.Forms.NumericUpDown();
            this.txtbutton2num = new System.Windows.Forms.NumericUpDown();
            this.txtbutton1num = new System.Windows.Forms.NumericUpDown();
            this.lblButton4 = new System.Windows.Forms.Label();
            this.lblButton3 = new System.Windows.Forms.Label();
            this.lblButton2 = new System.Windows.Forms.Label();
            this.lblButton1 = new System.Windows.Forms.Label();
            this.tpDefaultStatuses = new System.Windows.Forms.TabPage();
            this.gbDefaultStatus = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkRoundReturnTimeToNextHalfHour = new System.Windows.Forms.CheckBox();
            this.chkAcceptNewStatusChange = new System.Windows.Forms.CheckBox();
            this.tbTimeoutToAcceptNewStatusChange = new System.Windows.Forms.NumericUpDown();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.cbDefLginStatus = new System.Windows.Forms.CheckBox();
            this.combLogout = new HelperLibrary.AdvComboBox();
            this.combLogin = new HelperLibrary.AdvComboBox();
            this.cbLogoutUpdateStatus = new System.Windows.Forms.CheckBox();
            this.cbLoginUpdateStatus = new System.Windows.Forms.CheckBox();
            this.cbDefLogoutStatus = new System.Windows.Forms.CheckBox();
            this.lblDefLoginStatus2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txtPromptToChangeStatusPeriod = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.chkDefIdleChangeIfMyStatusIsIn = new System.Windows.Forms.CheckBox();
            this.cbDefIdleStatus = new System.Windows.Forms.CheckBox();
            this.cbDefRetFromIdleStatus = new System.Windows.Forms.CheckBox();
            this.cbRetFromIdleUpdateStatus = new System.Windows.Forms.CheckBox();
            this.txtInactiveInteval = new System.Windows.Forms.NumericUpDown();
            this.combRetFromIdle = new HelperLibrary.AdvComboBox();
            this.combIdle = new HelperLibrary.AdvComboBox();
            this.txtInactiveComment = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.chkPromptToChangeStatusWhenReturningFromIdle = new System.Windows.Forms.CheckBox();
            this.gbSystemEvents = new System.Windows.Forms.GroupBox();
            this.cbSuspendStatus = new System.Windows.Forms.CheckBox();
            this.cbResumeStatus = new System.Windows.Forms.CheckBox();
            this.cbShowUpdateStatusOnResume = new System.Windows.Forms.CheckBox();
            this.combSuspendStatus = new HelperLibrary.AdvComboBox();
            this.combResumeStatus = new HelperLibrary.AdvComboBox();
            this.cbLockStatus = new System.Windows.Forms.CheckBox();
            this.cbUnlockStatus = new System.Windows.Forms.CheckBox();
            this.cbShowUpdateStatusOnUnlock = new System.Windows.Forms.CheckBox();
            this.combLockStatus = new HelperLibrary.AdvComboBox();
            this.combUnlockStatus = new HelperLibrary.AdvComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblLock = new System.Windows.Forms.Label();
            this.lblUnlock = new System.Windows.Forms.Label();
            this.gbTelephoneIntegration = new System.Windows.Forms.GroupBox();
            this.lblTAPIMessage = new System.Windows.Forms.Label();
            this.linkLabelTapiLicense = new System.Windows.Forms.LinkLabel();
            this.combFinishCall = new HelperLibrary.AdvComboBox();
            this.cbFinishCallUpdateStatus = new System.Windows.Forms.CheckBox();
            this.cbShowOtherPartyName = new System.Windows.Forms.CheckBox();
            this.cbDefFinishCall = new System.Windows.Forms.CheckBox();
            this.cbDefOnCall = new System.Windows.Forms.CheckBox();
            this.combOnCall = new HelperLibrary.AdvComboBox();
            this.cbOnCallUpdateStatus = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.chkTimeoutToAcceptNewStatusChange = new System.Windows.Forms.CheckBox();
            this.tpButtons = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelToolBar = new System.Windows.Forms.TableLayoutPanel();
            this.chkLargeButtons = new System.Windows.Forms.CheckBox();
            this.labelLargeButtonsTmp = new System.Windows.Forms.Label();
            this.tpViews = new System.Windows.Forms.TabPage();
            this.tabControlViews = new System.Windows.Forms.TabControl();
            this.tabPageViewGeneral = new System.Windows.Forms.TabPage();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.chkShowGridLinesInTheStandardAndMiniView = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.tbAltRowColor = new System.Windows.Forms.TextBox();
            this.tbBoardForecolor = new System.Windows.Forms.TextBox();
            this.tbBoardFontSize = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbFilter = new HelperLibrary.AdvComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbCalendar = new HelperLibrary.AdvComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cbLocation = new HelperLibrary.AdvComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbRefreshInterval = new System.Windows.Forms.NumericUpDown();
            this.btnRefreshInterval = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.gbExitButton = new System.Windows.Forms.GroupBox();
            this.rbExitApplication = new System.Windows.Forms.RadioButton();
            this.rbMinimizeToTray = new System.Windows.Forms.RadioButton();
            this.gbLeftMouseClickFunction = new System.Windows.Forms.GroupBox();
            this.rdoOpenUpdateStatus = new System.Windows.Forms.RadioButton();
            this.rdoRightclick = new System.Windows.Forms.RadioButton();
            this.gbWindowState = new System.Windows.Forms.GroupBox();
            this.buttonWindowStateDefault = new System.Windows.Forms.Button();
            this.buttonWindowStateSave = new System.Windows.Forms.Button();
            this.gbSelectedView = new System.Windows.Forms.GroupBox();
            this.rbMini = new System.Windows.Forms.RadioButton();
            this.rbStandard = new System.Windows.Forms.RadioButton();
            this.tabPageViewStandard = new System.Windows.Forms.TabPage();
            this.gbStandardViewColumns = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelStandardColumns = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxAltRow = new System.Windows.Forms.GroupBox();
            this.chkStandardViewShowTooltip = new System.Windows.Forms.CheckBox();
            this.chkShowStatusColorAsBackColorForTheStatus = new System.Windows.Forms.CheckBox();
            this.chkShowStatusColorAsBackColorForTheName = new System.Windows.Forms.CheckBox();
            this.tabPageViewMini = new System.Windows.Forms.TabPage();
            this.gbMiniViewBackgroundColor = new System.Windows.Forms.GroupBox();
            this.rbrbMiniViewBackgroundColorRollCallStatus = new System.Windows.Forms.RadioButton();
            this.rbMiniViewBackgroundColorStatus = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkMiniViewShowTooltip = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblMiniViewColumnWidth = new System.Windows.Forms.Label();
            this.btnMiniColumnNumber = new System.Windows.Forms.Button();
            this.tbMiniColumnNumber = new System.Windows.Forms.NumericUpDown();
            this.tbMiniViewColumnWidth = new System.Windows.Forms.NumericUpDown();
            this.chkAutoSizeMiniViewColumns = new System.Windows.Forms.CheckBox();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.btnDeleteCache = new System.Windows.Forms.Button();
            this.chkEnableCache = new System.Windows.Forms.CheckBox();
            this.chkEnableLog = new System.Windows.Forms.CheckBox();
            this.chkSuppressConnectionErrors = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkEnableFullScreen = new System.Windows.Forms.CheckBox();
            this.chkHideSplashScreen = new System.Windows.Forms.CheckBox();
            this.chkShowNotifyIcon = new System.Windows.Forms.CheckBox();
            this.chkAutoOpenStatusPane = new System.Windows.Forms.CheckBox();
            this.gpUpdate = new System.Windows.Forms.GroupBox();
            this.btnCheckForUpdate = new System.Windows.Forms.Button();
            this.chkDoNotPromptForUpgrade = new System.Windows.Forms.CheckBox();
            this.chkDoNotRemind = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkAzureAdAuthentication = new System.Windows.Forms.CheckBox();
            this.btnTestAuthentication = new System.Windows.Forms.Button();
            this.ChkAutoStartAppOnStartup = new System.Windows.Forms.CheckBox();
            this.chkAutoLogin = new System.Windows.Forms.CheckBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.chkWindowsAuthentication = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbWebAddress = new System.Windows.Forms.TextBox();
            this.chkSuppressMessages = new System.Windows.Forms.CheckBox();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpCalendarSync = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.chkSetCommentBlank = new System.Windows.Forms.CheckBox();
            this.rbNovellGroupWise = new System.Windows.Forms.RadioButton();
            this.rbMicrosoftOutlook = new System.Windows.Forms.RadioButton();
            this.chkAddEIOBoardFutureStatusToCalendarSync = new System.Windows.Forms.CheckBox();
            this.chkShowOutlookLocationInStatusComment = new System.Windows.Forms.CheckBox();
            this.chkPromptForSynchronizationOnStartup = new System.Windows.Forms.CheckBox();
            this.chkSetCommentForPrivateEvents = new System.Windows.Forms.CheckBox();
            this.chkPromptForCalendarFolder = new System.Windows.Forms.CheckBox();
            this.chkSetCommentForPersonalEvents = new System.Windows.Forms.CheckBox();
            this.chkSetCommentForConfidentialEvents = new System.Windows.Forms.CheckBox();
            this.tpNotes = new System.Windows.Forms.TabPage();
            this.chkNotesDefaultSendTextMessage = new System.Windows.Forms.CheckBox();
            this.chkNotesDefaultSendEmail = new System.Windows.Forms.CheckBox();
            this.tpAlerts = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkBlinkTrayIconOnUnreadNoteOrAlert = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.btnBrowseStatusAlertSound = new System.Windows.Forms.Button();
            this.tbStatusAlertSound = new System.Windows.Forms.TextBox();
            this.chkPopupsPlaySoundOnStatusAlert = new System.Windows.Forms.CheckBox();
            this.notificationManagementUC = new CydeDor.Notifications.NotificationManagementUC();
            this.chkPopupsDefaultSendEmailOnStatusAlert = new System.Windows.Forms.CheckBox();
            this.chkPopupsDefaultSendTextMessageOnStatusAlert = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbOnlyIfGroupManager = new System.Windows.Forms.RadioButton();
            this.btnBrowseGuestAlertSound = new System.Windows.Forms.Button();
            this.tbGuestAlertSound = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.chkPopupsPlaySoundOnGuestAlert = new System.Windows.Forms.CheckBox();
            this.chkPopupsDefaultSendEmailOnGuestAlert = new System.Windows.Forms.CheckBox();
            this.rbOnlyGuestsWhoAskToSeeMe = new System.Windows.Forms.RadioButton();
            this.rbAllGuests = new System.Windows.Forms.RadioButton();
            this.chkPopupsDefaultSendTextMessageOnGuestAlert = new System.Windows.Forms.CheckBox();
            this.chkPopupGuestSignIn = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkPopupsDefaultSendEmailOnChatAlert = new System.Windows.Forms.CheckBox();
            this.chkPopupsDefaultSendTextMessageOnChatAlert = new System.Windows.Forms.CheckBox();
            this.chkPopupNewChat = new System.Windows.Forms.CheckBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.btnBrowseNoteAlertSound = new System.Windows.Forms.Button();
            this.tbNoteAlertSound = new System.Windows.Forms.TextBox();
            this.chkPopupsPlaySoundOnNoteAlert = new System.Windows.Forms.CheckBox();
            this.chkPopupsDefaultSendEmailOnNoteAlert = new System.Windows.Forms.CheckBox();
            this.chkPopupNewNote = new System.Windows.Forms.CheckBox();
            this.chkPopupsDefaultSendTextMessageOnNoteAlert = new System.Windows.Forms.CheckBox();
            this.tbIntegration = new System.Windows.Forms.TabPage();
            this.groupBoxDALRETRO = new System.Windows.Forms.GroupBox();
            this.lblDALRETROActivation = new System.Windows.Forms.Label();
            this.lblDALRETROInfo = new System.Windows.Forms.Label();
            this.btnActivateDALRETRO = new System.Windows.Forms.Button();
            this.chkEnableDALRETRO = new System.Windows.Forms.CheckBox();
            this.tbTAPI = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpTAPI = new System.Windows.Forms.GroupBox();
            this.chkOverrideProvider = new System.Windows.Forms.CheckBox();
            this.lblProvider = new System.Windows.Forms.Label();
            this.cbTSPProvider = new HelperLibrary.AdvComboBox();
            this.btnTAPIConfig = new System.Windows.Forms.Button();
            this.chkClickToCall = new System.Windows.Forms.CheckBox();
            this.chkTAPILog = new System.Windows.Forms.CheckBox();
            this.btnTAPILog = new System.Windows.Forms.Button();
            this.chkEnableDialer = new System.Windows.Forms.CheckBox();
            this.chkShowDialerOnEvent = new System.Windows.Forms.CheckBox();
            this.lblWarningProviderDisabled = new System.Windows.Forms.Label();
            this.lblDialerStatus = new System.Windows.Forms.Label();
            this.groupBoxMonitor = new System.Windows.Forms.GroupBox();
            this.lblExt = new System.Windows.Forms.Label();
            this.txtExt = new System.Windows.Forms.TextBox();
            this.rbMonitorExtension = new System.Windows.Forms.RadioButton();
            this.rbMonitorDefault = new System.Windows.Forms.RadioButton();
            this.propertyGridTAPIProvider = new System.Windows.Forms.PropertyGrid();
            this.label30 = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.colorDialogAltRowColor = new System.Windows.Forms.ColorDialog();
            this.fontDialogChat = new System.Windows.Forms.FontDialog();
            this.openFileDialogSoundBrowser = new System.Windows.Forms.OpenFileDialog();
            this.tpAutoSync.SuspendLayout();
            this.flowLayoutPanelAutoSync.SuspendLayout();
            this.pnlRibbon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbAppointmentSyncDays)).BeginInit();
            this.groupDefault.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncDays)).BeginInit();
            this.groupFree.SuspendLayout();
            this.groupTentative.SuspendLayout();
            this.groupBusy.SuspendLayout();
            this.groupOutOfOffice.SuspendLayout();
            this.tpChat.SuspendLayout();
            this.gbChatFont.SuspendLayout();
            this.tpUpdatestatusButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtbutton4num)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbutton3num)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbutton2num)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbutton1num)).BeginInit();
            this.tpDefaultStatuses.SuspendLayout();
            this.gbDefaultStatus.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTimeoutToAcceptNewStatusChange)).BeginInit();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPromptToChangeStatusPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInactiveInteval)).BeginInit();
            this.gbSystemEvents.SuspendLayout();
            this.gbTelephoneIntegration.SuspendLayout();
            this.tpButtons.SuspendLayout();
            this.tableLayoutPanelToolBar.SuspendLayout();
            this.tpViews.SuspendLayout();
            this.tabControlViews.SuspendLayout();
            this.tabPageViewGeneral.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbBoardFontSize)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbRefreshInterval)).BeginInit();
            this.gbExitButton.SuspendLayout();
            this.gbLeftMouseClickFunction.SuspendLayout();
            this.gbWindowState.SuspendLayout();
            this.gbSelectedView.SuspendLayout();
            this.tabPageViewStandard.SuspendLayout();
            this.gbStandardViewColumns.SuspendLayout();
            this.groupBoxAltRow.SuspendLayout();
            this.tabPageViewMini.SuspendLayout();
            this.gbMiniViewBackgroundColor.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMiniColumnNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMiniViewColumnWidth)).BeginInit();
            this.tpGeneral.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gpUpdate.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpCalendarSync.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tpNotes.SuspendLayout();
            this.tpAlerts.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.tbIntegration.SuspendLayout();
            this.groupBoxDALRETRO.SuspendLayout();
            this.tbTAPI.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.gpTAPI.SuspendLayout();
            this.groupBoxMonitor.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::CydeDor.Properties.Resources.Close16;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(432, 599);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "    &Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Image = global::CydeDor.Properties.Resources.FloppyDisk16;
            this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new System.Drawing.Point(274, 599);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.Enabled = false;
            this.btnApply.Image = global::CydeDor.Properties.Resources.FloppyDiskAlt16;
            this.btnApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApply.Location = new System.Drawing.Point(353, 599);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 24);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "&Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // colorDialogChat
            // 
            this.colorDialogChat.AnyColor = true;
            // 
            // tpAutoSync
            // 
            this.tpAutoSync.Controls.Add(this.flowLayoutPanelAutoSync);
            this.tpAutoSync.Location = new System.Drawing.Point(4, 22);
            this.tpAutoSync.Name = "tpAutoSync";
            this.tpAutoSync.Size = new System.Drawing.Size(485, 553);
            this.tpAutoSync.TabIndex = 7;
            this.tpAutoSync.Text = "Auto Sync";
            this.tpAutoSync.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanelAutoSync
            // 
            this.flowLayoutPanelAutoSync.AutoScroll = true;
            this.flowLayoutPanelAutoSync.Controls.Add(this.pnlRibbon);
            this.flowLayoutPanelAutoSync.Controls.Add(this.panel2);
            this.flowLayoutPanelAutoSync.Controls.Add(this.groupFree);
            this.flowLayoutPanelAutoSync.Controls.Add(this.groupTentative);
            this.flowLayoutPanelAutoSync.Controls.Add(this.groupBusy);
            this.flowLayoutPanelAutoSync.Controls.Add(this.groupOutOfOffice);
            this.flowLayoutPanelAutoSync.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelAutoSync.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelAutoSync.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelAutoSync.Name = "flowLayoutPanelAutoSync";
            this.flowLayoutPanelAutoSync.Size = new System.Drawing.Size(485, 553);
            this.flowLayoutPanelAutoSync.TabIndex = 0;
            this.flowLayoutPanelAutoSync.WrapContents = false;
            // 
            // pnlRibbon
            // 
            this.pnlRibbon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRibbon.Controls.Add(this.tbAppointmentSyncDays);
            this.pnlRibbon.Controls.Add(this.chkEnableAppointmentRibbon);
            this.pnlRibbon.Controls.Add(this.label12);
            this.pnlRibbon.Controls.Add(this.label14);
            this.pnlRibbon.Controls.Add(this.groupDefault);
            this.pnlRibbon.Location = new System.Drawing.Point(3, 3);
            this.pnlRibbon.Name = "pnlRibbon";
            this.pnlRibbon.Size = new System.Drawing.Size(467, 122);
            this.pnlRibbon.TabIndex = 0;
            // 
            // tbAppointmentSyncDays
            // 
            this.tbAppointmentSyncDays.Location = new System.Drawing.Point(243, 35);
            this.tbAppointmentSyncDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.tbAppointmentSyncDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbAppointmentSyncDays.Name = "tbAppointmentSyncDays";
            this.tbAppointmentSyncDays.Size = new System.Drawing.Size(46, 20);
            this.tbAppointmentSyncDays.TabIndex = 2;
            this.tbAppointmentSyncDays.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.tbAppointmentSyncDays.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.tbAppointmentSyncDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // chkEnableAppointmentRibbon
            // 
            this.chkEnableAppointmentRibbon.AutoSize = true;
            this.chkEnableAppointmentRibbon.Checked = true;
            this.chkEnableAppointmentRibbon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableAppointmentRibbon.Location = new System.Drawing.Point(5, 15);
            this.chkEnableAppointmentRibbon.Name = "chkEnableAppointmentRibbon";
            this.chkEnableAppointmentRibbon.Size = new System.Drawing.Size(259, 17);
            this.chkEnableAppointmentRibbon.TabIndex = 0;
            this.chkEnableAppointmentRibbon.Text = "Enable Synchronization from A&ppointment Screen";
            this.chkEnableAppointmentRibbon.UseVisualStyleBackColor = true;
            this.chkEnableAppointmentRibbon.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 38);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(223, 13);
            this.label12.TabIndex = 1;
            this.label12.Text = "Sync the recurrence appointment for the next:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(294, 38);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 13);
            this.label14.TabIndex = 3;
            this.label14.Text = "days";
            // 
            // groupDefault
            // 
            this.groupDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDefault.Controls.Add(this.cbDefaultAutoReturn);
            this.groupDefault.Controls.Add(this.cbDefaultAutoSyncTo);
            this.groupDefault.Controls.Add(this.chkDefaultAutoReturnTo);
            this.groupDefault.Controls.Add(this.chkDefaultAutoSyncTo);
            this.groupDefault.Location = new System.Drawing.Point(3, 58);
            this.groupDefault.Name = "groupDefault";
            this.groupDefault.Size = new System.Drawing.Size(461, 61);
            this.groupDefault.TabIndex = 4;
            this.groupDefault.TabStop = false;
            this.groupDefault.Text = "Default Status";
            // 
            // cbDefaultAutoReturn
            // 
            this.cbDefaultAutoReturn.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbDefaultAutoReturn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDefaultAutoReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultAutoReturn.Enabled = false;
            this.cbDefaultAutoReturn.FormattingEnabled = true;
            this.cbDefaultAutoReturn.Location = new System.Drawing.Point(199, 36);
            this.cbDefaultAutoReturn.Name = "cbDefaultAutoReturn";
            this.cbDefaultAutoReturn.SelectedItemName = null;
            this.cbDefaultAutoReturn.SelectedItemTag = null;
            this.cbDefaultAutoReturn.Size = new System.Drawing.Size(175, 21);
            this.cbDefaultAutoReturn.TabIndex = 3;
            this.cbDefaultAutoReturn.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // cbDefaultAutoSyncTo
            // 
            this.cbDefaultAutoSyncTo.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbDefaultAutoSyncTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbDefaultAutoSyncTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDefaultAutoSyncTo.Enabled = false;
            this.cbDefaultAutoSyncTo.FormattingEnabled = true;
            this.cbDefaultAutoSyncTo.Location = new System.Drawing.Point(199, 12);
            this.cbDefaultAutoSyncTo.Name = "cbDefaultAutoSyncTo";
            this.cbDefaultAutoSyncTo.SelectedItemName = null;
            this.cbDefaultAutoSyncTo.SelectedItemTag = null;
            this.cbDefaultAutoSyncTo.Size = new System.Drawing.Size(175, 21);
            this.cbDefaultAutoSyncTo.TabIndex = 1;
            this.cbDefaultAutoSyncTo.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // chkDefaultAutoReturnTo
            // 
            this.chkDefaultAutoReturnTo.AutoSize = true;
            this.chkDefaultAutoReturnTo.Enabled = false;
            this.chkDefaultAutoReturnTo.Location = new System.Drawing.Point(11, 36);
            this.chkDefaultAutoReturnTo.Name = "chkDefaultAutoReturnTo";
            this.chkDefaultAutoReturnTo.Size = new System.Drawing.Size(117, 17);
            this.chkDefaultAutoReturnTo.TabIndex = 2;
            this.chkDefaultAutoReturnTo.Text = "Set Auto Return to:";
            this.chkDefaultAutoReturnTo.UseVisualStyleBackColor = true;
            this.chkDefaultAutoReturnTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkDefaultAutoSyncTo
            // 
            this.chkDefaultAutoSyncTo.AutoSize = true;
            this.chkDefaultAutoSyncTo.Location = new System.Drawing.Point(11, 16);
            this.chkDefaultAutoSyncTo.Name = "chkDefaultAutoSyncTo";
            this.chkDefaultAutoSyncTo.Size = new System.Drawing.Size(165, 17);
            this.chkDefaultAutoSyncTo.TabIndex = 0;
            this.chkDefaultAutoSyncTo.Text = "Automatically synchronize  to:";
            this.chkDefaultAutoSyncTo.UseVisualStyleBackColor = true;
            this.chkDefaultAutoSyncTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtSyncInterval);
            this.panel2.Controls.Add(this.txtSyncDays);
            this.panel2.Controls.Add(this.chkDontSyncOldAppoint);
            this.panel2.Controls.Add(this.chkAutoaticSyncEvery);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Location = new System.Drawing.Point(3, 131);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(467, 69);
            this.panel2.TabIndex = 1;
            // 
            // txtSyncInterval
            // 
            this.txtSyncInterval.Location = new System.Drawing.Point(241, 6);
            this.txtSyncInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtSyncInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtSyncInterval.Name = "txtSyncInterval";
            this.txtSyncInterval.Size = new System.Drawing.Size(46, 20);
            this.txtSyncInterval.TabIndex = 5;
            this.txtSyncInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtSyncInterval.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.txtSyncInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // txtSyncDays
            // 
            this.txtSyncDays.Location = new System.Drawing.Point(125, 27);
            this.txtSyncDays.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtSyncDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtSyncDays.Name = "txtSyncDays";
            this.txtSyncDays.Size = new System.Drawing.Size(46, 20);
            this.txtSyncDays.TabIndex = 8;
            this.txtSyncDays.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.txtSyncDays.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.txtSyncDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // chkDontSyncOldAppoint
            // 
            this.chkDontSyncOldAppoint.AutoSize = true;
            this.chkDontSyncOldAppoint.Location = new System.Drawing.Point(9, 50);
            this.chkDontSyncOldAppoint.Name = "chkDontSyncOldAppoint";
            this.chkDontSyncOldAppoint.Size = new System.Drawing.Size(201, 17);
            this.chkDontSyncOldAppoint.TabIndex = 10;
            this.chkDontSyncOldAppoint.Text = "Do not synchronize old Appointments";
            this.chkDontSyncOldAppoint.UseVisualStyleBackColor = true;
            this.chkDontSyncOldAppoint.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkAutoaticSyncEvery
            // 
            this.chkAutoaticSyncEvery.AutoSize = true;
            this.chkAutoaticSyncEvery.Checked = true;
            this.chkAutoaticSyncEvery.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoaticSyncEvery.Location = new System.Drawing.Point(9, 6);
            this.chkAutoaticSyncEvery.Name = "chkAutoaticSyncEvery";
            this.chkAutoaticSyncEvery.Size = new System.Drawing.Size(220, 17);
            this.chkAutoaticSyncEvery.TabIndex = 4;
            this.chkAutoaticSyncEvery.Text = "Automatically synchronize calendar every";
            this.chkAutoaticSyncEvery.UseVisualStyleBackColor = true;
            this.chkAutoaticSyncEvery.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(22, 30);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(93, 13);
            this.label21.TabIndex = 7;
            this.label21.Text = "Sync  for the next:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(177, 30);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(29, 13);
            this.label20.TabIndex = 9;
            this.label20.Text = "days";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(292, 8);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(43, 13);
            this.label19.TabIndex = 6;
            this.label19.Text = "minutes";
            // 
            // groupFree
            // 
            this.groupFree.Controls.Add(this.cbFreeAutoReturnTo);
            this.groupFree.Controls.Add(this.cbFreeAutoSyncto);
            this.groupFree.Controls.Add(this.chkFreeAutoReturnTo);
            this.groupFree.Controls.Add(this.chkFreeAutoSyncTo);
            this.groupFree.Location = new System.Drawing.Point(3, 206);
            this.groupFree.Name = "groupFree";
            this.groupFree.Size = new System.Drawing.Size(467, 61);
            this.groupFree.TabIndex = 2;
            this.groupFree.TabStop = false;
            this.groupFree.Text = "\"Free\" Status";
            // 
            // cbFreeAutoReturnTo
            // 
            this.cbFreeAutoReturnTo.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbFreeAutoReturnTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFreeAutoReturnTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFreeAutoReturnTo.Enabled = false;
            this.cbFreeAutoReturnTo.FormattingEnabled = true;
            this.cbFreeAutoReturnTo.Location = new System.Drawing.Point(202, 36);
            this.cbFreeAutoReturnTo.Name = "cbFreeAutoReturnTo";
            this.cbFreeAutoReturnTo.SelectedItemName = null;
            this.cbFreeAutoReturnTo.SelectedItemTag = null;
            this.cbFreeAutoReturnTo.Size = new System.Drawing.Size(175, 21);
            this.cbFreeAutoReturnTo.TabIndex = 3;
            this.cbFreeAutoReturnTo.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // cbFreeAutoSyncto
            // 
            this.cbFreeAutoSyncto.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbFreeAutoSyncto.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFreeAutoSyncto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFreeAutoSyncto.Enabled = false;
            this.cbFreeAutoSyncto.FormattingEnabled = true;
            this.cbFreeAutoSyncto.Location = new System.Drawing.Point(202, 12);
            this.cbFreeAutoSyncto.Name = "cbFreeAutoSyncto";
            this.cbFreeAutoSyncto.SelectedItemName = null;
            this.cbFreeAutoSyncto.SelectedItemTag = null;
            this.cbFreeAutoSyncto.Size = new System.Drawing.Size(175, 21);
            this.cbFreeAutoSyncto.TabIndex = 1;
            this.cbFreeAutoSyncto.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // chkFreeAutoReturnTo
            // 
            this.chkFreeAutoReturnTo.AutoSize = true;
            this.chkFreeAutoReturnTo.Enabled = false;
            this.chkFreeAutoReturnTo.Location = new System.Drawing.Point(11, 36);
            this.chkFreeAutoReturnTo.Name = "chkFreeAutoReturnTo";
            this.chkFreeAutoReturnTo.Size = new System.Drawing.Size(117, 17);
            this.chkFreeAutoReturnTo.TabIndex = 2;
            this.chkFreeAutoReturnTo.Text = "Set Auto Return to:";
            this.chkFreeAutoReturnTo.UseVisualStyleBackColor = true;
            this.chkFreeAutoReturnTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkFreeAutoSyncTo
            // 
            this.chkFreeAutoSyncTo.AutoSize = true;
            this.chkFreeAutoSyncTo.Location = new System.Drawing.Point(11, 16);
            this.chkFreeAutoSyncTo.Name = "chkFreeAutoSyncTo";
            this.chkFreeAutoSyncTo.Size = new System.Drawing.Size(165, 17);
            this.chkFreeAutoSyncTo.TabIndex = 0;
            this.chkFreeAutoSyncTo.Text = "Automatically synchronize  to:";
            this.chkFreeAutoSyncTo.UseVisualStyleBackColor = true;
            this.chkFreeAutoSyncTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // groupTentative
            // 
            this.groupTentative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupTentative.Controls.Add(this.cbTentativeAutoReturn);
            this.groupTentative.Controls.Add(this.cbTentativeAutoSyncTo);
            this.groupTentative.Controls.Add(this.chkTentativeAutoReturnTo);
            this.groupTentative.Controls.Add(this.chkTentativeAutoSyncTo);
            this.groupTentative.Location = new System.Drawing.Point(3, 273);
            this.groupTentative.Name = "groupTentative";
            this.groupTentative.Size = new System.Drawing.Size(467, 61);
            this.groupTentative.TabIndex = 3;
            this.groupTentative.TabStop = false;
            this.groupTentative.Text = "\"Tentative\" Status";
            // 
            // cbTentativeAutoReturn
            // 
            this.cbTentativeAutoReturn.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbTentativeAutoReturn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTentativeAutoReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTentativeAutoReturn.Enabled = false;
            this.cbTentativeAutoReturn.FormattingEnabled = true;
            this.cbTentativeAutoReturn.Location = new System.Drawing.Point(202, 36);
            this.cbTentativeAutoReturn.Name = "cbTentativeAutoReturn";
            this.cbTentativeAutoReturn.SelectedItemName = null;
            this.cbTentativeAutoReturn.SelectedItemTag = null;
            this.cbTentativeAutoReturn.Size = new System.Drawing.Size(175, 21);
            this.cbTentativeAutoReturn.TabIndex = 3;
            this.cbTentativeAutoReturn.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // cbTentativeAutoSyncTo
            // 
            this.cbTentativeAutoSyncTo.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbTentativeAutoSyncTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTentativeAutoSyncTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTentativeAutoSyncTo.Enabled = false;
            this.cbTentativeAutoSyncTo.FormattingEnabled = true;
            this.cbTentativeAutoSyncTo.Location = new System.Drawing.Point(202, 12);
            this.cbTentativeAutoSyncTo.Name = "cbTentativeAutoSyncTo";
            this.cbTentativeAutoSyncTo.SelectedItemName = null;
            this.cbTentativeAutoSyncTo.SelectedItemTag = null;
            this.cbTentativeAutoSyncTo.Size = new System.Drawing.Size(175, 21);
            this.cbTentativeAutoSyncTo.TabIndex = 1;
            this.cbTentativeAutoSyncTo.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // chkTentativeAutoReturnTo
            // 
            this.chkTentativeAutoReturnTo.AutoSize = true;
            this.chkTentativeAutoReturnTo.Enabled = false;
            this.chkTentativeAutoReturnTo.Location = new System.Drawing.Point(11, 36);
            this.chkTentativeAutoReturnTo.Name = "chkTentativeAutoReturnTo";
            this.chkTentativeAutoReturnTo.Size = new System.Drawing.Size(117, 17);
            this.chkTentativeAutoReturnTo.TabIndex = 2;
            this.chkTentativeAutoReturnTo.Text = "Set Auto Return to:";
            this.chkTentativeAutoReturnTo.UseVisualStyleBackColor = true;
            this.chkTentativeAutoReturnTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkTentativeAutoSyncTo
            // 
            this.chkTentativeAutoSyncTo.AutoSize = true;
            this.chkTentativeAutoSyncTo.Location = new System.Drawing.Point(11, 16);
            this.chkTentativeAutoSyncTo.Name = "chkTentativeAutoSyncTo";
            this.chkTentativeAutoSyncTo.Size = new System.Drawing.Size(165, 17);
            this.chkTentativeAutoSyncTo.TabIndex = 0;
            this.chkTentativeAutoSyncTo.Text = "Automatically synchronize  to:";
            this.chkTentativeAutoSyncTo.UseVisualStyleBackColor = true;
            this.chkTentativeAutoSyncTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // groupBusy
            // 
            this.groupBusy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBusy.Controls.Add(this.cbBusyAutoReturn);
            this.groupBusy.Controls.Add(this.cbBusyAutoSyncTo);
            this.groupBusy.Controls.Add(this.chkBusyAutoReturnTo);
            this.groupBusy.Controls.Add(this.chkBusyAutoSyncTo);
            this.groupBusy.Location = new System.Drawing.Point(3, 340);
            this.groupBusy.Name = "groupBusy";
            this.groupBusy.Size = new System.Drawing.Size(467, 61);
            this.groupBusy.TabIndex = 4;
            this.groupBusy.TabStop = false;
            this.groupBusy.Text = "\"Busy\" Status";
            // 
            // cbBusyAutoReturn
            // 
            this.cbBusyAutoReturn.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbBusyAutoReturn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBusyAutoReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBusyAutoReturn.Enabled = false;
            this.cbBusyAutoReturn.FormattingEnabled = true;
            this.cbBusyAutoReturn.Location = new System.Drawing.Point(202, 36);
            this.cbBusyAutoReturn.Name = "cbBusyAutoReturn";
            this.cbBusyAutoReturn.SelectedItemName = null;
            this.cbBusyAutoReturn.SelectedItemTag = null;
            this.cbBusyAutoReturn.Size = new System.Drawing.Size(175, 21);
            this.cbBusyAutoReturn.TabIndex = 3;
            this.cbBusyAutoReturn.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // cbBusyAutoSyncTo
            // 
            this.cbBusyAutoSyncTo.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbBusyAutoSyncTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBusyAutoSyncTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBusyAutoSyncTo.Enabled = false;
            this.cbBusyAutoSyncTo.FormattingEnabled = true;
            this.cbBusyAutoSyncTo.Location = new System.Drawing.Point(202, 12);
            this.cbBusyAutoSyncTo.Name = "cbBusyAutoSyncTo";
            this.cbBusyAutoSyncTo.SelectedItemName = null;
            this.cbBusyAutoSyncTo.SelectedItemTag = null;
            this.cbBusyAutoSyncTo.Size = new System.Drawing.Size(175, 21);
            this.cbBusyAutoSyncTo.TabIndex = 1;
            this.cbBusyAutoSyncTo.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // chkBusyAutoReturnTo
            // 
            this.chkBusyAutoReturnTo.AutoSize = true;
            this.chkBusyAutoReturnTo.Enabled = false;
            this.chkBusyAutoReturnTo.Location = new System.Drawing.Point(11, 36);
            this.chkBusyAutoReturnTo.Name = "chkBusyAutoReturnTo";
            this.chkBusyAutoReturnTo.Size = new System.Drawing.Size(117, 17);
            this.chkBusyAutoReturnTo.TabIndex = 2;
            this.chkBusyAutoReturnTo.Text = "Set Auto Return to:";
            this.chkBusyAutoReturnTo.UseVisualStyleBackColor = true;
            this.chkBusyAutoReturnTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkBusyAutoSyncTo
            // 
            this.chkBusyAutoSyncTo.AutoSize = true;
            this.chkBusyAutoSyncTo.Location = new System.Drawing.Point(11, 16);
            this.chkBusyAutoSyncTo.Name = "chkBusyAutoSyncTo";
            this.chkBusyAutoSyncTo.Size = new System.Drawing.Size(165, 17);
            this.chkBusyAutoSyncTo.TabIndex = 0;
            this.chkBusyAutoSyncTo.Text = "Automatically synchronize  to:";
            this.chkBusyAutoSyncTo.UseVisualStyleBackColor = true;
            this.chkBusyAutoSyncTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // groupOutOfOffice
            // 
            this.groupOutOfOffice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupOutOfOffice.Controls.Add(this.cbOutOfOfficeAutoReturnTo);
            this.groupOutOfOffice.Controls.Add(this.cbOutOfOfficeAutoSyncTo);
            this.groupOutOfOffice.Controls.Add(this.chkOutOfOfficeAutoReturnTo);
            this.groupOutOfOffice.Controls.Add(this.chkOutOfOfficeAutoSyncTo);
            this.groupOutOfOffice.Location = new System.Drawing.Point(3, 407);
            this.groupOutOfOffice.Name = "groupOutOfOffice";
            this.groupOutOfOffice.Size = new System.Drawing.Size(467, 61);
            this.groupOutOfOffice.TabIndex = 5;
            this.groupOutOfOffice.TabStop = false;
            this.groupOutOfOffice.Text = "\"Out of Office\" Status";
            // 
            // cbOutOfOfficeAutoReturnTo
            // 
            this.cbOutOfOfficeAutoReturnTo.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbOutOfOfficeAutoReturnTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbOutOfOfficeAutoReturnTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutOfOfficeAutoReturnTo.Enabled = false;
            this.cbOutOfOfficeAutoReturnTo.FormattingEnabled = true;
            this.cbOutOfOfficeAutoReturnTo.Location = new System.Drawing.Point(202, 36);
            this.cbOutOfOfficeAutoReturnTo.Name = "cbOutOfOfficeAutoReturnTo";
            this.cbOutOfOfficeAutoReturnTo.SelectedItemName = null;
            this.cbOutOfOfficeAutoReturnTo.SelectedItemTag = null;
            this.cbOutOfOfficeAutoReturnTo.Size = new System.Drawing.Size(175, 21);
            this.cbOutOfOfficeAutoReturnTo.TabIndex = 3;
            this.cbOutOfOfficeAutoReturnTo.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // cbOutOfOfficeAutoSyncTo
            // 
            this.cbOutOfOfficeAutoSyncTo.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbOutOfOfficeAutoSyncTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbOutOfOfficeAutoSyncTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutOfOfficeAutoSyncTo.Enabled = false;
            this.cbOutOfOfficeAutoSyncTo.FormattingEnabled = true;
            this.cbOutOfOfficeAutoSyncTo.Location = new System.Drawing.Point(202, 12);
            this.cbOutOfOfficeAutoSyncTo.Name = "cbOutOfOfficeAutoSyncTo";
            this.cbOutOfOfficeAutoSyncTo.SelectedItemName = null;
            this.cbOutOfOfficeAutoSyncTo.SelectedItemTag = null;
            this.cbOutOfOfficeAutoSyncTo.Size = new System.Drawing.Size(175, 21);
            this.cbOutOfOfficeAutoSyncTo.TabIndex = 1;
            this.cbOutOfOfficeAutoSyncTo.SelectedIndexChanged += new System.EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // chkOutOfOfficeAutoReturnTo
            // 
            this.chkOutOfOfficeAutoReturnTo.AutoSize = true;
            this.chkOutOfOfficeAutoReturnTo.Enabled = false;
            this.chkOutOfOfficeAutoReturnTo.Location = new System.Drawing.Point(11, 36);
            this.chkOutOfOfficeAutoReturnTo.Name = "chkOutOfOfficeAutoReturnTo";
            this.chkOutOfOfficeAutoReturnTo.Size = new System.Drawing.Size(117, 17);
            this.chkOutOfOfficeAutoReturnTo.TabIndex = 2;
            this.chkOutOfOfficeAutoReturnTo.Text = "Set Auto Return to:";
            this.chkOutOfOfficeAutoReturnTo.UseVisualStyleBackColor = true;
            this.chkOutOfOfficeAutoReturnTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkOutOfOfficeAutoSyncTo
            // 
            this.chkOutOfOfficeAutoSyncTo.AutoSize = true;
            this.chkOutOfOfficeAutoSyncTo.Location = new System.Drawing.Point(11, 16);
            this.chkOutOfOfficeAutoSyncTo.Name = "chkOutOfOfficeAutoSyncTo";
            this.chkOutOfOfficeAutoSyncTo.Size = new System.Drawing.Size(165, 17);
            this.chkOutOfOfficeAutoSyncTo.TabIndex = 0;
            this.chkOutOfOfficeAutoSyncTo.Text = "Automatically synchronize  to:";
            this.chkOutOfOfficeAutoSyncTo.UseVisualStyleBackColor = true;
            this.chkOutOfOfficeAutoSyncTo.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // tpChat
            // 
            this.tpChat.Controls.Add(this.chkEnableChatNudgeAnimation);
            this.tpChat.Controls.Add(this.cbEnableChatHistory);
            this.tpChat.Controls.Add(this.btnBrowseChatSound);
            this.tpChat.Controls.Add(this.tbChatSound);
            this.tpChat.Controls.Add(this.cbChatPlayEachTime);
            this.tpChat.Controls.Add(this.cbChatFirstPlay);
            this.tpChat.Controls.Add(this.chkEnableChat);
            this.tpChat.Controls.Add(this.gbChatFont);
            this.tpChat.Controls.Add(this.cbAlwaysOpenMinimized);
            this.tpChat.Controls.Add(this.cbDisplayDateTimeStamp);
            this.tpChat.Controls.Add(this.label2);
            this.tpChat.Location = new System.Drawing.Point(4, 22);
            this.tpChat.Name = "tpChat";
            this.tpChat.Size = new System.Drawing.Size(485, 553);
            this.tpChat.TabIndex = 6;
            this.tpChat.Text = "Chat";
            this.tpChat.UseVisualStyleBackColor = true;
            // 
            // chkEnableChatNudgeAnimation
            // 
            this.chkEnableChatNudgeAnimation.AutoSize = true;
            this.chkEnableChatNudgeAnimation.Location = new System.Drawing.Point(9, 103);
            this.chkEnableChatNudgeAnimation.Name = "chkEnableChatNudgeAnimation";
            this.chkEnableChatNudgeAnimation.Size = new System.Drawing.Size(223, 17);
            this.chkEnableChatNudgeAnimation.TabIndex = 4;
            this.chkEnableChatNudgeAnimation.Text = "Enable Chat Nudge Sound and Animation";
            this.chkEnableChatNudgeAnimation.UseVisualStyleBackColor = true;
            this.chkEnableChatNudgeAnimation.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbEnableChatHistory
            // 
            this.cbEnableChatHistory.AutoSize = true;
            this.cbEnableChatHistory.Location = new System.Drawing.Point(9, 34);
            this.cbEnableChatHistory.Name = "cbEnableChatHistory";
            this.cbEnableChatHistory.Size = new System.Drawing.Size(119, 17);
            this.cbEnableChatHistory.TabIndex = 1;
            this.cbEnableChatHistory.Text = "Enable Chat History";
            this.cbEnableChatHistory.UseVisualStyleBackColor = true;
            this.cbEnableChatHistory.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // btnBrowseChatSound
            // 
            this.btnBrowseChatSound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseChatSound.Image = global::CydeDor.Properties.Resources.Folder16;
            this.btnBrowseChatSound.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowseChatSound.Location = new System.Drawing.Point(401, 194);
            this.btnBrowseChatSound.Name = "btnBrowseChatSound";
            this.btnBrowseChatSound.Size = new System.Drawing.Size(75, 24);
            this.btnBrowseChatSound.TabIndex = 9;
            this.btnBrowseChatSound.Text = "   &Browse";
            this.btnBrowseChatSound.UseVisualStyleBackColor = true;
            this.btnBrowseChatSound.Click += new System.EventHandler(this.btnBrowseChatSound_Click);
            // 
            // tbChatSound
            // 
            this.tbChatSound.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbChatSound.Location = new System.Drawing.Point(9, 196);
            this.tbChatSound.Name = "tbChatSound";
            this.tbChatSound.Size = new System.Drawing.Size(386, 20);
            this.tbChatSound.TabIndex = 8;
            this.tbChatSound.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbChatPlayEachTime
            // 
            this.cbChatPlayEachTime.AutoSize = true;
            this.cbChatPlayEachTime.Location = new System.Drawing.Point(9, 149);
            this.cbChatPlayEachTime.Name = "cbChatPlayEachTime";
            this.cbChatPlayEachTime.Size = new System.Drawing.Size(238, 17);
            this.cbChatPlayEachTime.TabIndex = 6;
            this.cbChatPlayEachTime.Text = "Play Sound for each incoming Chat Message";
            this.cbChatPlayEachTime.UseVisualStyleBackColor = true;
            this.cbChatPlayEachTime.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbChatFirstPlay
            // 
            this.cbChatFirstPlay.AutoSize = true;
            this.cbChatFirstPlay.Location = new System.Drawing.Point(9, 126);
            this.cbChatFirstPlay.Name = "cbChatFirstPlay";
            this.cbChatFirstPlay.Size = new System.Drawing.Size(230, 17);
            this.cbChatFirstPlay.TabIndex = 5;
            this.cbChatFirstPlay.Text = "Play Sound for first incoming Chat Message";
            this.cbChatFirstPlay.UseVisualStyleBackColor = true;
            this.cbChatFirstPlay.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkEnableChat
            // 
            this.chkEnableChat.AutoSize = true;
            this.chkEnableChat.Location = new System.Drawing.Point(9, 11);
            this.chkEnableChat.Name = "chkEnableChat";
            this.chkEnableChat.Size = new System.Drawing.Size(84, 17);
            this.chkEnableChat.TabIndex = 0;
            this.chkEnableChat.Text = "Enable &Chat";
            this.chkEnableChat.UseVisualStyleBackColor = true;
            this.chkEnableChat.CheckedChanged += new System.EventHandler(this.chkEnableChat_CheckedChanged);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }
    }
}
