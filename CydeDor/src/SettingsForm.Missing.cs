/*
 * Finishes building the settings dialog and turns its controls into saved user settings. Nearly
 * every setting control is wired to Control_ValueChanged, which does nothing until
 * isSettingFormLoaded is set; after that it enables Apply, refreshes dependent controls through
 * HandleControls and raises NeedRestart for login fields or NeedBoardRefresh for anything else. On
 * Load, FillStatusLists runs before SettingsForm_Load. OK and Apply both go through SaveSettings,
 * which copies every control into EIOBoardData.DASettings and persists it with
 * SettingsManager.SaveUserSettings. Cancel clears the two flags the caller reads. The other
 * handlers open dialogs, run the connection test, open help pages or reset single values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using GlobalLibrary;
using HelperLibrary;
using CydeDor.BasicData;
using CydeDor.DataAccess;

namespace CydeDor
{
    /// <summary>
    /// The parts of the settings form that its other parts call and no part declared: the end of the
    /// second piece of InitializeComponent and the last two pieces (the tab pages of the general,
    /// views and toolbar settings, then calendar sync, alerts, notes, telephone and integration, the
    /// tab control and the form itself), the handlers the designer wires, and saving the settings
    /// back (OK and Apply).
    /// </summary>
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Lays out the General, Views and Toolbar pages.
        /// </summary>
        private void InitializeComponentPart3()
        {
            // The end of InitializeComponentPart2, which stops inside cbOnCallUpdateStatus.
            this.cbOnCallUpdateStatus.Text = "Prompt when I start a call";
            this.cbOnCallUpdateStatus.UseVisualStyleBackColor = true;
            this.cbOnCallUpdateStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(250, 28);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(95, 13);
            this.label23.TabIndex = 2;
            this.label23.Text = "when I start a call";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(250, 107);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(111, 13);
            this.label17.TabIndex = 7;
            this.label17.Text = "when I finish the call";
            // 
            // chkTimeoutToAcceptNewStatusChange
            // 
            this.chkTimeoutToAcceptNewStatusChange.AutoSize = true;
            this.chkTimeoutToAcceptNewStatusChange.Location = new System.Drawing.Point(7, 11);
            this.chkTimeoutToAcceptNewStatusChange.Name = "chkTimeoutToAcceptNewStatusChange";
            this.chkTimeoutToAcceptNewStatusChange.Size = new System.Drawing.Size(273, 17);
            this.chkTimeoutToAcceptNewStatusChange.TabIndex = 0;
            this.chkTimeoutToAcceptNewStatusChange.Text = "Time out the update status screen after (seconds)";
            this.chkTimeoutToAcceptNewStatusChange.UseVisualStyleBackColor = true;
            this.chkTimeoutToAcceptNewStatusChange.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Text = "Login";
            this.label1.Name = "label1";
            this.label1.Text = "Web address:";
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 23);
            this.groupBox6.Controls.Add(this.label1);
            this.tbWebAddress.Name = "tbWebAddress";
            this.tbWebAddress.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbWebAddress.Location = new Point(170, 20);
            this.tbWebAddress.Size = new Size(200, 21);
            this.groupBox6.Controls.Add(this.tbWebAddress);
            this.label4.Name = "label4";
            this.label4.Text = "User name:";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 49);
            this.groupBox6.Controls.Add(this.label4);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbUserName.Location = new Point(170, 46);
            this.tbUserName.Size = new Size(200, 21);
            this.groupBox6.Controls.Add(this.tbUserName);
            this.label5.Name = "label5";
            this.label5.Text = "Password:";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(8, 75);
            this.groupBox6.Controls.Add(this.label5);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbPassword.Location = new Point(170, 72);
            this.tbPassword.Size = new Size(200, 21);
            this.groupBox6.Controls.Add(this.tbPassword);
            this.chkWindowsAuthentication.Name = "chkWindowsAuthentication";
            this.chkWindowsAuthentication.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkWindowsAuthentication.Text = "Windows authentication";
            this.chkWindowsAuthentication.AutoSize = true;
            this.chkWindowsAuthentication.Location = new Point(8, 98);
            this.groupBox6.Controls.Add(this.chkWindowsAuthentication);
            this.chkAzureAdAuthentication.Name = "chkAzureAdAuthentication";
            this.chkAzureAdAuthentication.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkAzureAdAuthentication.Text = "Azure AD authentication";
            this.chkAzureAdAuthentication.AutoSize = true;
            this.chkAzureAdAuthentication.Location = new Point(168, 98);
            this.groupBox6.Controls.Add(this.chkAzureAdAuthentication);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkAutoLogin.Text = "Log in automatically";
            this.chkAutoLogin.AutoSize = true;
            this.chkAutoLogin.Location = new Point(8, 124);
            this.groupBox6.Controls.Add(this.chkAutoLogin);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Text = "Test connection";
            this.btnTestConnection.Location = new Point(156, 124);
            this.btnTestConnection.Size = new Size(110, 24);
            this.btnTestConnection.Click += new EventHandler(this.btnTestConnection_Click);
            this.groupBox6.Controls.Add(this.btnTestConnection);
            this.btnTestAuthentication.Name = "btnTestAuthentication";
            this.btnTestAuthentication.Text = "Test authentication";
            this.btnTestAuthentication.Location = new Point(272, 124);
            this.btnTestAuthentication.Size = new Size(130, 24);
            this.btnTestAuthentication.Click += new EventHandler(this.btnTestConnection_Click);
            this.groupBox6.Controls.Add(this.btnTestAuthentication);
            this.groupBox6.Location = new Point(8, 8);
            this.groupBox6.Size = new Size(454, 158);
            this.groupBox6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpGeneral.Controls.Add(this.groupBox6);
            this.chkAutoOpenStatusPane.Name = "chkAutoOpenStatusPane";
            this.chkAutoOpenStatusPane.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkAutoOpenStatusPane.Text = "Open the status pane on start";
            this.chkAutoOpenStatusPane.AutoSize = true;
            this.chkAutoOpenStatusPane.Location = new Point(8, 172);
            this.tpGeneral.Controls.Add(this.chkAutoOpenStatusPane);
            this.chkSuppressMessages.Name = "chkSuppressMessages";
            this.chkSuppressMessages.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkSuppressMessages.Text = "Suppress messages";
            this.chkSuppressMessages.AutoSize = true;
            this.chkSuppressMessages.Location = new Point(290, 172);
            this.tpGeneral.Controls.Add(this.chkSuppressMessages);
            this.chkSuppressConnectionErrors.Name = "chkSuppressConnectionErrors";
            this.chkSuppressConnectionErrors.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkSuppressConnectionErrors.Text = "Suppress connection errors";
            this.chkSuppressConnectionErrors.AutoSize = true;
            this.chkSuppressConnectionErrors.Location = new Point(8, 198);
            this.tpGeneral.Controls.Add(this.chkSuppressConnectionErrors);
            this.ChkAutoStartAppOnStartup.Name = "ChkAutoStartAppOnStartup";
            this.ChkAutoStartAppOnStartup.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.ChkAutoStartAppOnStartup.Text = "Start with Windows";
            this.ChkAutoStartAppOnStartup.AutoSize = true;
            this.ChkAutoStartAppOnStartup.Location = new Point(193, 198);
            this.tpGeneral.Controls.Add(this.ChkAutoStartAppOnStartup);
            this.chkHideSplashScreen.Name = "chkHideSplashScreen";
            this.chkHideSplashScreen.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkHideSplashScreen.Text = "Hide the splash screen";
            this.chkHideSplashScreen.AutoSize = true;
            this.chkHideSplashScreen.Location = new Point(8, 224);
            this.tpGeneral.Controls.Add(this.chkHideSplashScreen);
            this.chkEnableFullScreen.Name = "chkEnableFullScreen";
            this.chkEnableFullScreen.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkEnableFullScreen.Text = "Enable full screen";
            this.chkEnableFullScreen.AutoSize = true;
            this.chkEnableFullScreen.Location = new Point(168, 224);
            this.tpGeneral.Controls.Add(this.chkEnableFullScreen);
            this.chkEnableLog.Name = "chkEnableLog";
            this.chkEnableLog.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkEnableLog.Text = "Enable log";
            this.chkEnableLog.AutoSize = true;
            this.chkEnableLog.Location = new Point(8, 250);
            this.tpGeneral.Controls.Add(this.chkEnableLog);
            this.chkEnableCache.Name = "chkEnableCache";
            this.chkEnableCache.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkEnableCache.Text = "Enable data cache";
            this.chkEnableCache.AutoSize = true;
            this.chkEnableCache.Location = new Point(94, 250);
            this.tpGeneral.Controls.Add(this.chkEnableCache);
            this.btnDeleteCache.Name = "btnDeleteCache";
            this.btnDeleteCache.Text = "Delete cache";
            this.btnDeleteCache.Location = new Point(223, 250);
            this.btnDeleteCache.Size = new Size(90, 24);
            this.btnDeleteCache.Click += new EventHandler(this.btnDeleteCache_Click);
            this.tpGeneral.Controls.Add(this.btnDeleteCache);
            this.label8.Name = "label8";
            this.label8.Text = "My location:";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(8, 279);
            this.tpGeneral.Controls.Add(this.label8);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.SelectedIndexChanged += new EventHandler(this.Control_ValueChanged);
            this.cbLocation.Location = new Point(170, 276);
            this.cbLocation.Size = new Size(200, 21);
            this.tpGeneral.Controls.Add(this.cbLocation);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "Tray";
            this.chkShowNotifyIcon.Name = "chkShowNotifyIcon";
            this.chkShowNotifyIcon.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkShowNotifyIcon.Text = "Show the tray icon";
            this.chkShowNotifyIcon.AutoSize = true;
            this.chkShowNotifyIcon.Location = new Point(8, 20);
            this.groupBox4.Controls.Add(this.chkShowNotifyIcon);
            this.groupBox4.Location = new Point(8, 302);
            this.groupBox4.Size = new Size(454, 54);
            this.groupBox4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpGeneral.Controls.Add(this.groupBox4);
            this.gpUpdate.Name = "gpUpdate";
            this.gpUpdate.Text = "Updates";
            this.btnCheckForUpdate.Name = "btnCheckForUpdate";
            this.btnCheckForUpdate.Text = "Check for update";
            this.btnCheckForUpdate.Location = new Point(8, 20);
            this.btnCheckForUpdate.Size = new Size(120, 24);
            this.btnCheckForUpdate.Click += new EventHandler(this.btnCheckForUpdate_Click);
            this.gpUpdate.Controls.Add(this.btnCheckForUpdate);
            this.chkDoNotPromptForUpgrade.Name = "chkDoNotPromptForUpgrade";
            this.chkDoNotPromptForUpgrade.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkDoNotPromptForUpgrade.Text = "Do not prompt for optional upgrades";
            this.chkDoNotPromptForUpgrade.AutoSize = true;
            this.chkDoNotPromptForUpgrade.Location = new Point(8, 46);
            this.gpUpdate.Controls.Add(this.chkDoNotPromptForUpgrade);
            this.chkDoNotRemind.Name = "chkDoNotRemind";
            this.chkDoNotRemind.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkDoNotRemind.Text = "Do not remind me until the next version";
            this.chkDoNotRemind.AutoSize = true;
            this.chkDoNotRemind.Location = new Point(8, 72);
            this.gpUpdate.Controls.Add(this.chkDoNotRemind);
            this.gpUpdate.Location = new Point(8, 362);
            this.gpUpdate.Size = new Size(454, 106);
            this.gpUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpGeneral.Controls.Add(this.gpUpdate);
            this.gbSelectedView.Name = "gbSelectedView";
            this.gbSelectedView.Text = "Default view";
            this.rbStandard.Name = "rbStandard";
            this.rbStandard.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbStandard.Text = "Standard";
            this.rbStandard.AutoSize = true;
            this.rbStandard.Location = new Point(8, 20);
            this.gbSelectedView.Controls.Add(this.rbStandard);
            this.rbMini.Name = "rbMini";
            this.rbMini.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbMini.Text = "Mini";
            this.rbMini.AutoSize = true;
            this.rbMini.Location = new Point(112, 20);
            this.gbSelectedView.Controls.Add(this.rbMini);
            this.gbSelectedView.Location = new Point(8, 8);
            this.gbSelectedView.Size = new Size(454, 54);
            this.gbSelectedView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewGeneral.Controls.Add(this.gbSelectedView);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Refresh";
            this.label6.Name = "label6";
            this.label6.Text = "Refresh interval (seconds):";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(8, 23);
            this.groupBox1.Controls.Add(this.label6);
            this.tbRefreshInterval.Name = "tbRefreshInterval";
            this.tbRefreshInterval.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbRefreshInterval.Location = new Point(183, 20);
            this.tbRefreshInterval.Size = new Size(70, 20);
            this.groupBox1.Controls.Add(this.tbRefreshInterval);
            this.btnRefreshInterval.Name = "btnRefreshInterval";
            this.btnRefreshInterval.Text = "Default";
            this.btnRefreshInterval.Location = new Point(259, 20);
            this.btnRefreshInterval.Size = new Size(90, 24);
            this.btnRefreshInterval.Click += new EventHandler(this.btnRefreshInterval_Click);
            this.groupBox1.Controls.Add(this.btnRefreshInterval);
            this.label9.Name = "label9";
            this.label9.Text = "Filter:";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(8, 49);
            this.groupBox1.Controls.Add(this.label9);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.SelectedIndexChanged += new EventHandler(this.Control_ValueChanged);
            this.cbFilter.Location = new Point(170, 46);
            this.cbFilter.Size = new Size(200, 21);
            this.groupBox1.Controls.Add(this.cbFilter);
            this.groupBox1.Location = new Point(8, 68);
            this.groupBox1.Size = new Size(454, 80);
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewGeneral.Controls.Add(this.groupBox1);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Text = "Board";
            this.label24.Name = "label24";
            this.label24.Text = "Fore color:";
            this.label24.AutoSize = true;
            this.label24.Location = new Point(8, 23);
            this.groupBox12.Controls.Add(this.label24);
            this.tbBoardForecolor.Name = "tbBoardForecolor";
            this.tbBoardForecolor.Location = new Point(170, 20);
            this.tbBoardForecolor.Size = new Size(200, 21);
            this.groupBox12.Controls.Add(this.tbBoardForecolor);
            this.label25.Name = "label25";
            this.label25.Text = "Font size:";
            this.label25.AutoSize = true;
            this.label25.Location = new Point(8, 49);
            this.groupBox12.Controls.Add(this.label25);
            this.tbBoardFontSize.Name = "tbBoardFontSize";
            this.tbBoardFontSize.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbBoardFontSize.Location = new Point(170, 46);
            this.tbBoardFontSize.Size = new Size(70, 20);
            this.groupBox12.Controls.Add(this.tbBoardFontSize);
            this.chkShowGridLinesInTheStandardAndMiniView.Name = "chkShowGridLinesInTheStandardAndMiniView";
            this.chkShowGridLinesInTheStandardAndMiniView.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkShowGridLinesInTheStandardAndMiniView.Text = "Show grid lines in the standard and mini view";
            this.chkShowGridLinesInTheStandardAndMiniView.AutoSize = true;
            this.chkShowGridLinesInTheStandardAndMiniView.Location = new Point(8, 72);
            this.groupBox12.Controls.Add(this.chkShowGridLinesInTheStandardAndMiniView);
            this.chkShowStatusColorAsBackColorForTheStatus.Name = "chkShowStatusColorAsBackColorForTheStatus";
            this.chkShowStatusColorAsBackColorForTheStatus.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkShowStatusColorAsBackColorForTheStatus.Text = "Show the status colour as back colour of the status";
            this.chkShowStatusColorAsBackColorForTheStatus.AutoSize = true;
            this.chkShowStatusColorAsBackColorForTheStatus.Location = new Point(8, 98);
            this.groupBox12.Controls.Add(this.chkShowStatusColorAsBackColorForTheStatus);
            this.chkShowStatusColorAsBackColorForTheName.Name = "chkShowStatusColorAsBackColorForTheName";
            this.chkShowStatusColorAsBackColorForTheName.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkShowStatusColorAsBackColorForTheName.Text = "Show the status colour as back colour of the name";
            this.chkShowStatusColorAsBackColorForTheName.AutoSize = true;
            this.chkShowStatusColorAsBackColorForTheName.Location = new Point(8, 124);
            this.groupBox12.Controls.Add(this.chkShowStatusColorAsBackColorForTheName);
            this.groupBox12.Location = new Point(8, 154);
            this.groupBox12.Size = new Size(454, 158);
            this.groupBox12.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewGeneral.Controls.Add(this.groupBox12);
            this.gbLeftMouseClickFunction.Name = "gbLeftMouseClickFunction";
            this.gbLeftMouseClickFunction.Text = "Left mouse click";
            this.rdoOpenUpdateStatus.Name = "rdoOpenUpdateStatus";
            this.rdoOpenUpdateStatus.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rdoOpenUpdateStatus.Text = "Opens the update status panel";
            this.rdoOpenUpdateStatus.AutoSize = true;
            this.rdoOpenUpdateStatus.Location = new Point(8, 20);
            this.gbLeftMouseClickFunction.Controls.Add(this.rdoOpenUpdateStatus);
            this.rdoRightclick.Name = "rdoRightclick";
            this.rdoRightclick.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rdoRightclick.Text = "Acts as a right click";
            this.rdoRightclick.AutoSize = true;
            this.rdoRightclick.Location = new Point(211, 20);
            this.gbLeftMouseClickFunction.Controls.Add(this.rdoRightclick);
            this.gbLeftMouseClickFunction.Location = new Point(8, 318);
            this.gbLeftMouseClickFunction.Size = new Size(454, 54);
            this.gbLeftMouseClickFunction.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewGeneral.Controls.Add(this.gbLeftMouseClickFunction);
            this.gbExitButton.Name = "gbExitButton";
            this.gbExitButton.Text = "Exit button";
            this.rbExitApplication.Name = "rbExitApplication";
            this.rbExitApplication.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbExitApplication.Text = "Exits the application";
            this.rbExitApplication.AutoSize = true;
            this.rbExitApplication.Location = new Point(8, 20);
            this.gbExitButton.Controls.Add(this.rbExitApplication);
            this.rbMinimizeToTray.Name = "rbMinimizeToTray";
            this.rbMinimizeToTray.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbMinimizeToTray.Text = "Minimizes to the tray";
            this.rbMinimizeToTray.AutoSize = true;
            this.rbMinimizeToTray.Location = new Point(162, 20);
            this.gbExitButton.Controls.Add(this.rbMinimizeToTray);
            this.gbExitButton.Location = new Point(8, 378);
            this.gbExitButton.Size = new Size(454, 54);
            this.gbExitButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewGeneral.Controls.Add(this.gbExitButton);
            this.gbWindowState.Name = "gbWindowState";
            this.gbWindowState.Text = "Window position";
            this.buttonWindowStateDefault.Name = "buttonWindowStateDefault";
            this.buttonWindowStateDefault.Text = "Default";
            this.buttonWindowStateDefault.Location = new Point(8, 20);
            this.buttonWindowStateDefault.Size = new Size(90, 24);
            this.gbWindowState.Controls.Add(this.buttonWindowStateDefault);
            this.buttonWindowStateSave.Name = "buttonWindowStateSave";
            this.buttonWindowStateSave.Text = "Save current";
            this.buttonWindowStateSave.Location = new Point(104, 20);
            this.buttonWindowStateSave.Size = new Size(90, 24);
            this.gbWindowState.Controls.Add(this.buttonWindowStateSave);
            this.gbWindowState.Location = new Point(8, 438);
            this.gbWindowState.Size = new Size(454, 54);
            this.gbWindowState.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewGeneral.Controls.Add(this.gbWindowState);
            this.gbStandardViewColumns.Name = "gbStandardViewColumns";
            this.gbStandardViewColumns.Text = "Columns";
            this.tableLayoutPanelStandardColumns.Name = "tableLayoutPanelStandardColumns";
            this.tableLayoutPanelStandardColumns.AutoScroll = true;
            this.tableLayoutPanelStandardColumns.ColumnCount = 2;
            this.tableLayoutPanelStandardColumns.Location = new Point(8, 20);
            this.tableLayoutPanelStandardColumns.Size = new Size(438, 200);
            this.tableLayoutPanelStandardColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbStandardViewColumns.Controls.Add(this.tableLayoutPanelStandardColumns);
            this.gbStandardViewColumns.Location = new Point(8, 8);
            this.gbStandardViewColumns.Size = new Size(454, 234);
            this.gbStandardViewColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewStandard.Controls.Add(this.gbStandardViewColumns);
            this.chkStandardViewShowTooltip.Name = "chkStandardViewShowTooltip";
            this.chkStandardViewShowTooltip.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkStandardViewShowTooltip.Text = "Show tooltips";
            this.chkStandardViewShowTooltip.AutoSize = true;
            this.chkStandardViewShowTooltip.Location = new Point(8, 248);
            this.tabPageViewStandard.Controls.Add(this.chkStandardViewShowTooltip);
            this.groupBoxAltRow.Name = "groupBoxAltRow";
            this.groupBoxAltRow.Text = "Alternate rows";
            this.lblColor.Name = "lblColor";
            this.lblColor.Text = "Alternate row colour:";
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new Point(8, 23);
            this.groupBoxAltRow.Controls.Add(this.lblColor);
            this.tbAltRowColor.Name = "tbAltRowColor";
            this.tbAltRowColor.Location = new Point(170, 20);
            this.tbAltRowColor.Size = new Size(200, 21);
            this.groupBoxAltRow.Controls.Add(this.tbAltRowColor);
            this.groupBoxAltRow.Location = new Point(8, 274);
            this.groupBoxAltRow.Size = new Size(454, 54);
            this.groupBoxAltRow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewStandard.Controls.Add(this.groupBoxAltRow);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Text = "Mini view";
            this.label7.Name = "label7";
            this.label7.Text = "Mini view columns:";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(8, 23);
            this.groupBox7.Controls.Add(this.label7);
            this.tbMiniColumnNumber.Name = "tbMiniColumnNumber";
            this.tbMiniColumnNumber.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbMiniColumnNumber.Location = new Point(170, 20);
            this.tbMiniColumnNumber.Size = new Size(70, 20);
            this.groupBox7.Controls.Add(this.tbMiniColumnNumber);
            this.btnMiniColumnNumber.Name = "btnMiniColumnNumber";
            this.btnMiniColumnNumber.Text = "Default";
            this.btnMiniColumnNumber.Location = new Point(246, 20);
            this.btnMiniColumnNumber.Size = new Size(90, 24);
            this.btnMiniColumnNumber.Click += new EventHandler(this.btnMiniColumnNumber_Click);
            this.groupBox7.Controls.Add(this.btnMiniColumnNumber);
            this.chkAutoSizeMiniViewColumns.Name = "chkAutoSizeMiniViewColumns";
            this.chkAutoSizeMiniViewColumns.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkAutoSizeMiniViewColumns.Text = "Size the columns automatically";
            this.chkAutoSizeMiniViewColumns.AutoSize = true;
            this.chkAutoSizeMiniViewColumns.Location = new Point(8, 46);
            this.groupBox7.Controls.Add(this.chkAutoSizeMiniViewColumns);
            this.lblMiniViewColumnWidth.Name = "lblMiniViewColumnWidth";
            this.lblMiniViewColumnWidth.Text = "Column width:";
            this.lblMiniViewColumnWidth.AutoSize = true;
            this.lblMiniViewColumnWidth.Location = new Point(8, 75);
            this.groupBox7.Controls.Add(this.lblMiniViewColumnWidth);
            this.tbMiniViewColumnWidth.Name = "tbMiniViewColumnWidth";
            this.tbMiniViewColumnWidth.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbMiniViewColumnWidth.Location = new Point(170, 72);
            this.tbMiniViewColumnWidth.Size = new Size(70, 20);
            this.groupBox7.Controls.Add(this.tbMiniViewColumnWidth);
            this.chkMiniViewShowTooltip.Name = "chkMiniViewShowTooltip";
            this.chkMiniViewShowTooltip.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkMiniViewShowTooltip.Text = "Show tooltips";
            this.chkMiniViewShowTooltip.AutoSize = true;
            this.chkMiniViewShowTooltip.Location = new Point(8, 98);
            this.groupBox7.Controls.Add(this.chkMiniViewShowTooltip);
            this.groupBox7.Location = new Point(8, 8);
            this.groupBox7.Size = new Size(454, 132);
            this.groupBox7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewMini.Controls.Add(this.groupBox7);
            this.gbMiniViewBackgroundColor.Name = "gbMiniViewBackgroundColor";
            this.gbMiniViewBackgroundColor.Text = "Mini view background colour";
            this.rbMiniViewBackgroundColorStatus.Name = "rbMiniViewBackgroundColorStatus";
            this.rbMiniViewBackgroundColorStatus.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbMiniViewBackgroundColorStatus.Text = "Status colour";
            this.rbMiniViewBackgroundColorStatus.AutoSize = true;
            this.rbMiniViewBackgroundColorStatus.Location = new Point(8, 20);
            this.gbMiniViewBackgroundColor.Controls.Add(this.rbMiniViewBackgroundColorStatus);
            this.rbrbMiniViewBackgroundColorRollCallStatus.Name = "rbrbMiniViewBackgroundColorRollCallStatus";
            this.rbrbMiniViewBackgroundColorRollCallStatus.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbrbMiniViewBackgroundColorRollCallStatus.Text = "Roll call status colour";
            this.rbrbMiniViewBackgroundColorRollCallStatus.AutoSize = true;
            this.rbrbMiniViewBackgroundColorRollCallStatus.Location = new Point(112, 20);
            this.gbMiniViewBackgroundColor.Controls.Add(this.rbrbMiniViewBackgroundColorRollCallStatus);
            this.gbMiniViewBackgroundColor.Location = new Point(8, 146);
            this.gbMiniViewBackgroundColor.Size = new Size(454, 54);
            this.gbMiniViewBackgroundColor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPageViewMini.Controls.Add(this.gbMiniViewBackgroundColor);
            this.tabControlViews.Name = "tabControlViews";
            this.tpViews.Controls.Add(this.tabControlViews);
            this.chkLargeButtons.Name = "chkLargeButtons";
            this.chkLargeButtons.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkLargeButtons.Text = "Large buttons";
            this.chkLargeButtons.AutoSize = true;
            this.chkLargeButtons.Location = new Point(8, 8);
            this.tpButtons.Controls.Add(this.chkLargeButtons);
            this.labelLargeButtonsTmp.Name = "labelLargeButtonsTmp";
            this.labelLargeButtonsTmp.Text = "";
            this.labelLargeButtonsTmp.AutoSize = true;
            this.labelLargeButtonsTmp.Location = new Point(112, 11);
            this.tpButtons.Controls.Add(this.labelLargeButtonsTmp);
            this.tableLayoutPanelToolBar.Name = "tableLayoutPanelToolBar";
            this.tableLayoutPanelToolBar.AutoSize = true;
            this.tableLayoutPanelToolBar.ColumnCount = 2;
            this.tableLayoutPanelToolBar.Location = new Point(8, 34);
            this.tableLayoutPanelToolBar.Size = new Size(454, 200);
            this.tableLayoutPanelToolBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpButtons.Controls.Add(this.tableLayoutPanelToolBar);
            this.tabPageViewGeneral.Name = "tabPageViewGeneral";
            this.tabPageViewGeneral.Text = "General";
            this.tabPageViewGeneral.Padding = new Padding(3);
            this.tabPageViewGeneral.UseVisualStyleBackColor = true;
            this.tabPageViewGeneral.AutoScroll = true;
            this.tabControlViews.Controls.Add(this.tabPageViewGeneral);
            this.tabPageViewStandard.Name = "tabPageViewStandard";
            this.tabPageViewStandard.Text = "Standard View";
            this.tabPageViewStandard.Padding = new Padding(3);
            this.tabPageViewStandard.UseVisualStyleBackColor = true;
            this.tabPageViewStandard.AutoScroll = true;
            this.tabControlViews.Controls.Add(this.tabPageViewStandard);
            this.tabPageViewMini.Name = "tabPageViewMini";
            this.tabPageViewMini.Text = "Mini View";
            this.tabPageViewMini.Padding = new Padding(3);
            this.tabPageViewMini.UseVisualStyleBackColor = true;
            this.tabPageViewMini.AutoScroll = true;
            this.tabControlViews.Controls.Add(this.tabPageViewMini);
            this.tabControlViews.Dock = DockStyle.Fill;
            this.tbPassword.PasswordChar = '*';
            this.tbAltRowColor.ReadOnly = true;
            this.tbBoardForecolor.ReadOnly = true;
            this.tbRefreshInterval.Maximum = 86400;
            this.tbMiniColumnNumber.Minimum = 1;
            this.tbMiniViewColumnWidth.Maximum = 2000;
            this.tbBoardFontSize.DecimalPlaces = 2;
            this.tbBoardFontSize.Minimum = 6;
            this.tbBoardFontSize.Maximum = 72;
            this.tbAltRowColor.Click += new EventHandler(this.Color_Click);
            this.tbBoardForecolor.Click += new EventHandler(this.Color_Click);
        }

        /// <summary>
        /// Lays out the Calendar Sync, Alerts, Notes, Telephone and Integration pages, the tab
        /// control, the buttons and the form, fills the status lists and ends the layout.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Text = "Calendar";
            this.rbMicrosoftOutlook.Name = "rbMicrosoftOutlook";
            this.rbMicrosoftOutlook.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbMicrosoftOutlook.Text = "Microsoft Outlook";
            this.rbMicrosoftOutlook.AutoSize = true;
            this.rbMicrosoftOutlook.Location = new Point(8, 20);
            this.groupBox10.Controls.Add(this.rbMicrosoftOutlook);
            this.rbNovellGroupWise.Name = "rbNovellGroupWise";
            this.rbNovellGroupWise.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbNovellGroupWise.Text = "Novell GroupWise";
            this.rbNovellGroupWise.AutoSize = true;
            this.rbNovellGroupWise.Location = new Point(137, 20);
            this.groupBox10.Controls.Add(this.rbNovellGroupWise);
            this.groupBox10.Location = new Point(8, 8);
            this.groupBox10.Size = new Size(454, 54);
            this.groupBox10.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpCalendarSync.Controls.Add(this.groupBox10);
            this.label26.Name = "label26";
            this.label26.Text = "Calendar:";
            this.label26.AutoSize = true;
            this.label26.Location = new Point(8, 71);
            this.tpCalendarSync.Controls.Add(this.label26);
            this.cbCalendar.Name = "cbCalendar";
            this.cbCalendar.SelectedIndexChanged += new EventHandler(this.Control_ValueChanged);
            this.cbCalendar.Location = new Point(170, 68);
            this.cbCalendar.Size = new Size(200, 21);
            this.tpCalendarSync.Controls.Add(this.cbCalendar);
            this.chkPromptForCalendarFolder.Name = "chkPromptForCalendarFolder";
            this.chkPromptForCalendarFolder.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPromptForCalendarFolder.Text = "Prompt for the calendar folder";
            this.chkPromptForCalendarFolder.AutoSize = true;
            this.chkPromptForCalendarFolder.Location = new Point(8, 94);
            this.tpCalendarSync.Controls.Add(this.chkPromptForCalendarFolder);
            this.chkPromptForSynchronizationOnStartup.Name = "chkPromptForSynchronizationOnStartup";
            this.chkPromptForSynchronizationOnStartup.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPromptForSynchronizationOnStartup.Text = "Prompt for synchronization on start";
            this.chkPromptForSynchronizationOnStartup.AutoSize = true;
            this.chkPromptForSynchronizationOnStartup.Location = new Point(8, 120);
            this.tpCalendarSync.Controls.Add(this.chkPromptForSynchronizationOnStartup);
            this.chkAddEIOBoardFutureStatusToCalendarSync.Name = "chkAddEIOBoardFutureStatusToCalendarSync";
            this.chkAddEIOBoardFutureStatusToCalendarSync.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkAddEIOBoardFutureStatusToCalendarSync.Text = "Add future statuses to the calendar sync";
            this.chkAddEIOBoardFutureStatusToCalendarSync.AutoSize = true;
            this.chkAddEIOBoardFutureStatusToCalendarSync.Location = new Point(8, 146);
            this.tpCalendarSync.Controls.Add(this.chkAddEIOBoardFutureStatusToCalendarSync);
            this.chkShowOutlookLocationInStatusComment.Name = "chkShowOutlookLocationInStatusComment";
            this.chkShowOutlookLocationInStatusComment.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkShowOutlookLocationInStatusComment.Text = "Show the appointment location in the status comment";
            this.chkShowOutlookLocationInStatusComment.AutoSize = true;
            this.chkShowOutlookLocationInStatusComment.Location = new Point(8, 172);
            this.tpCalendarSync.Controls.Add(this.chkShowOutlookLocationInStatusComment);
            this.chkSetCommentForPrivateEvents.Name = "chkSetCommentForPrivateEvents";
            this.chkSetCommentForPrivateEvents.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkSetCommentForPrivateEvents.Text = "Set a comment for private events";
            this.chkSetCommentForPrivateEvents.AutoSize = true;
            this.chkSetCommentForPrivateEvents.Location = new Point(8, 198);
            this.tpCalendarSync.Controls.Add(this.chkSetCommentForPrivateEvents);
            this.chkSetCommentForPersonalEvents.Name = "chkSetCommentForPersonalEvents";
            this.chkSetCommentForPersonalEvents.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkSetCommentForPersonalEvents.Text = "Set a comment for personal events";
            this.chkSetCommentForPersonalEvents.AutoSize = true;
            this.chkSetCommentForPersonalEvents.Location = new Point(8, 224);
            this.tpCalendarSync.Controls.Add(this.chkSetCommentForPersonalEvents);
            this.chkSetCommentForConfidentialEvents.Name = "chkSetCommentForConfidentialEvents";
            this.chkSetCommentForConfidentialEvents.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkSetCommentForConfidentialEvents.Text = "Set a comment for confidential events";
            this.chkSetCommentForConfidentialEvents.AutoSize = true;
            this.chkSetCommentForConfidentialEvents.Location = new Point(8, 250);
            this.tpCalendarSync.Controls.Add(this.chkSetCommentForConfidentialEvents);
            this.chkSetCommentBlank.Name = "chkSetCommentBlank";
            this.chkSetCommentBlank.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkSetCommentBlank.Text = "Leave the comment blank";
            this.chkSetCommentBlank.AutoSize = true;
            this.chkSetCommentBlank.Location = new Point(8, 276);
            this.tpCalendarSync.Controls.Add(this.chkSetCommentBlank);
            this.chkPopupNewNote.Name = "chkPopupNewNote";
            this.chkPopupNewNote.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupNewNote.Text = "Pop up on a new note";
            this.chkPopupNewNote.AutoSize = true;
            this.chkPopupNewNote.Location = new Point(8, 8);
            this.tpAlerts.Controls.Add(this.chkPopupNewNote);
            this.chkPopupNewChat.Name = "chkPopupNewChat";
            this.chkPopupNewChat.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupNewChat.Text = "Pop up on a new chat";
            this.chkPopupNewChat.AutoSize = true;
            this.chkPopupNewChat.Location = new Point(156, 8);
            this.tpAlerts.Controls.Add(this.chkPopupNewChat);
            this.chkPopupGuestSignIn.Name = "chkPopupGuestSignIn";
            this.chkPopupGuestSignIn.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupGuestSignIn.Text = "Pop up when a guest signs in";
            this.chkPopupGuestSignIn.AutoSize = true;
            this.chkPopupGuestSignIn.Location = new Point(8, 34);
            this.tpAlerts.Controls.Add(this.chkPopupGuestSignIn);
            this.chkBlinkTrayIconOnUnreadNoteOrAlert.Name = "chkBlinkTrayIconOnUnreadNoteOrAlert";
            this.chkBlinkTrayIconOnUnreadNoteOrAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkBlinkTrayIconOnUnreadNoteOrAlert.Text = "Blink the tray icon on an unread note or alert";
            this.chkBlinkTrayIconOnUnreadNoteOrAlert.AutoSize = true;
            this.chkBlinkTrayIconOnUnreadNoteOrAlert.Location = new Point(205, 34);
            this.tpAlerts.Controls.Add(this.chkBlinkTrayIconOnUnreadNoteOrAlert);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Text = "Guests";
            this.rbAllGuests.Name = "rbAllGuests";
            this.rbAllGuests.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbAllGuests.Text = "All guests";
            this.rbAllGuests.AutoSize = true;
            this.rbAllGuests.Location = new Point(8, 20);
            this.groupBox3.Controls.Add(this.rbAllGuests);
            this.rbOnlyGuestsWhoAskToSeeMe.Name = "rbOnlyGuestsWhoAskToSeeMe";
            this.rbOnlyGuestsWhoAskToSeeMe.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbOnlyGuestsWhoAskToSeeMe.Text = "Only guests who ask to see me";
            this.rbOnlyGuestsWhoAskToSeeMe.AutoSize = true;
            this.rbOnlyGuestsWhoAskToSeeMe.Location = new Point(112, 20);
            this.groupBox3.Controls.Add(this.rbOnlyGuestsWhoAskToSeeMe);
            this.rbOnlyIfGroupManager.Name = "rbOnlyIfGroupManager";
            this.rbOnlyIfGroupManager.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbOnlyIfGroupManager.Text = "Only if I am the group manager";
            this.rbOnlyIfGroupManager.AutoSize = true;
            this.rbOnlyIfGroupManager.Location = new Point(8, 44);
            this.groupBox3.Controls.Add(this.rbOnlyIfGroupManager);
            this.groupBox3.Location = new Point(8, 60);
            this.groupBox3.Size = new Size(454, 78);
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpAlerts.Controls.Add(this.groupBox3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Status alerts";
            this.chkPopupsDefaultSendEmailOnStatusAlert.Name = "chkPopupsDefaultSendEmailOnStatusAlert";
            this.chkPopupsDefaultSendEmailOnStatusAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsDefaultSendEmailOnStatusAlert.Text = "Send e-mail";
            this.chkPopupsDefaultSendEmailOnStatusAlert.AutoSize = true;
            this.chkPopupsDefaultSendEmailOnStatusAlert.Location = new Point(8, 20);
            this.groupBox2.Controls.Add(this.chkPopupsDefaultSendEmailOnStatusAlert);
            this.chkPopupsDefaultSendTextMessageOnStatusAlert.Name = "chkPopupsDefaultSendTextMessageOnStatusAlert";
            this.chkPopupsDefaultSendTextMessageOnStatusAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsDefaultSendTextMessageOnStatusAlert.Text = "Send text message";
            this.chkPopupsDefaultSendTextMessageOnStatusAlert.AutoSize = true;
            this.chkPopupsDefaultSendTextMessageOnStatusAlert.Location = new Point(100, 20);
            this.groupBox2.Controls.Add(this.chkPopupsDefaultSendTextMessageOnStatusAlert);
            this.chkPopupsPlaySoundOnStatusAlert.Name = "chkPopupsPlaySoundOnStatusAlert";
            this.chkPopupsPlaySoundOnStatusAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsPlaySoundOnStatusAlert.Text = "Play sound";
            this.chkPopupsPlaySoundOnStatusAlert.AutoSize = true;
            this.chkPopupsPlaySoundOnStatusAlert.Location = new Point(240, 20);
            this.groupBox2.Controls.Add(this.chkPopupsPlaySoundOnStatusAlert);
            this.panel3.Name = "panel3";
            this.label29.Name = "label29";
            this.label29.Text = "Sound:";
            this.label29.AutoSize = true;
            this.label29.Location = new Point(8, 11);
            this.panel3.Controls.Add(this.label29);
            this.tbStatusAlertSound.Name = "tbStatusAlertSound";
            this.tbStatusAlertSound.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbStatusAlertSound.Location = new Point(170, 8);
            this.tbStatusAlertSound.Size = new Size(220, 21);
            this.panel3.Controls.Add(this.tbStatusAlertSound);
            this.btnBrowseStatusAlertSound.Name = "btnBrowseStatusAlertSound";
            this.btnBrowseStatusAlertSound.Text = "...";
            this.btnBrowseStatusAlertSound.Location = new Point(396, 8);
            this.btnBrowseStatusAlertSound.Size = new Size(30, 24);
            this.btnBrowseStatusAlertSound.Click += new EventHandler(this.btnBrowseChatSound_Click);
            this.panel3.Controls.Add(this.btnBrowseStatusAlertSound);
            this.panel3.Location = new Point(8, 46);
            this.panel3.Size = new Size(438, 42);
            this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.panel3);
            this.groupBox2.Location = new Point(8, 144);
            this.groupBox2.Size = new Size(454, 102);
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpAlerts.Controls.Add(this.groupBox2);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Text = "Guest alerts";
            this.chkPopupsDefaultSendEmailOnGuestAlert.Name = "chkPopupsDefaultSendEmailOnGuestAlert";
            this.chkPopupsDefaultSendEmailOnGuestAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsDefaultSendEmailOnGuestAlert.Text = "Send e-mail";
            this.chkPopupsDefaultSendEmailOnGuestAlert.AutoSize = true;
            this.chkPopupsDefaultSendEmailOnGuestAlert.Location = new Point(8, 20);
            this.groupBox5.Controls.Add(this.chkPopupsDefaultSendEmailOnGuestAlert);
            this.chkPopupsDefaultSendTextMessageOnGuestAlert.Name = "chkPopupsDefaultSendTextMessageOnGuestAlert";
            this.chkPopupsDefaultSendTextMessageOnGuestAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsDefaultSendTextMessageOnGuestAlert.Text = "Send text message";
            this.chkPopupsDefaultSendTextMessageOnGuestAlert.AutoSize = true;
            this.chkPopupsDefaultSendTextMessageOnGuestAlert.Location = new Point(100, 20);
            this.groupBox5.Controls.Add(this.chkPopupsDefaultSendTextMessageOnGuestAlert);
            this.chkPopupsPlaySoundOnGuestAlert.Name = "chkPopupsPlaySoundOnGuestAlert";
            this.chkPopupsPlaySoundOnGuestAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsPlaySoundOnGuestAlert.Text = "Play sound";
            this.chkPopupsPlaySoundOnGuestAlert.AutoSize = true;
            this.chkPopupsPlaySoundOnGuestAlert.Location = new Point(240, 20);
            this.groupBox5.Controls.Add(this.chkPopupsPlaySoundOnGuestAlert);
            this.label28.Name = "label28";
            this.label28.Text = "Sound:";
            this.label28.AutoSize = true;
            this.label28.Location = new Point(8, 49);
            this.groupBox5.Controls.Add(this.label28);
            this.tbGuestAlertSound.Name = "tbGuestAlertSound";
            this.tbGuestAlertSound.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbGuestAlertSound.Location = new Point(170, 46);
            this.tbGuestAlertSound.Size = new Size(220, 21);
            this.groupBox5.Controls.Add(this.tbGuestAlertSound);
            this.btnBrowseGuestAlertSound.Name = "btnBrowseGuestAlertSound";
            this.btnBrowseGuestAlertSound.Text = "...";
            this.btnBrowseGuestAlertSound.Location = new Point(396, 46);
            this.btnBrowseGuestAlertSound.Size = new Size(30, 24);
            this.btnBrowseGuestAlertSound.Click += new EventHandler(this.btnBrowseChatSound_Click);
            this.groupBox5.Controls.Add(this.btnBrowseGuestAlertSound);
            this.groupBox5.Location = new Point(8, 252);
            this.groupBox5.Size = new Size(454, 80);
            this.groupBox5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpAlerts.Controls.Add(this.groupBox5);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Text = "Note alerts";
            this.chkPopupsDefaultSendEmailOnNoteAlert.Name = "chkPopupsDefaultSendEmailOnNoteAlert";
            this.chkPopupsDefaultSendEmailOnNoteAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsDefaultSendEmailOnNoteAlert.Text = "Send e-mail";
            this.chkPopupsDefaultSendEmailOnNoteAlert.AutoSize = true;
            this.chkPopupsDefaultSendEmailOnNoteAlert.Location = new Point(8, 20);
            this.groupBox11.Controls.Add(this.chkPopupsDefaultSendEmailOnNoteAlert);
            this.chkPopupsDefaultSendTextMessageOnNoteAlert.Name = "chkPopupsDefaultSendTextMessageOnNoteAlert";
            this.chkPopupsDefaultSendTextMessageOnNoteAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsDefaultSendTextMessageOnNoteAlert.Text = "Send text message";
            this.chkPopupsDefaultSendTextMessageOnNoteAlert.AutoSize = true;
            this.chkPopupsDefaultSendTextMessageOnNoteAlert.Location = new Point(100, 20);
            this.groupBox11.Controls.Add(this.chkPopupsDefaultSendTextMessageOnNoteAlert);
            this.chkPopupsPlaySoundOnNoteAlert.Name = "chkPopupsPlaySoundOnNoteAlert";
            this.chkPopupsPlaySoundOnNoteAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsPlaySoundOnNoteAlert.Text = "Play sound";
            this.chkPopupsPlaySoundOnNoteAlert.AutoSize = true;
            this.chkPopupsPlaySoundOnNoteAlert.Location = new Point(240, 20);
            this.groupBox11.Controls.Add(this.chkPopupsPlaySoundOnNoteAlert);
            this.label27.Name = "label27";
            this.label27.Text = "Sound:";
            this.label27.AutoSize = true;
            this.label27.Location = new Point(8, 49);
            this.groupBox11.Controls.Add(this.label27);
            this.tbNoteAlertSound.Name = "tbNoteAlertSound";
            this.tbNoteAlertSound.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.tbNoteAlertSound.Location = new Point(170, 46);
            this.tbNoteAlertSound.Size = new Size(220, 21);
            this.groupBox11.Controls.Add(this.tbNoteAlertSound);
            this.btnBrowseNoteAlertSound.Name = "btnBrowseNoteAlertSound";
            this.btnBrowseNoteAlertSound.Text = "...";
            this.btnBrowseNoteAlertSound.Location = new Point(396, 46);
            this.btnBrowseNoteAlertSound.Size = new Size(30, 24);
            this.btnBrowseNoteAlertSound.Click += new EventHandler(this.btnBrowseChatSound_Click);
            this.groupBox11.Controls.Add(this.btnBrowseNoteAlertSound);
            this.groupBox11.Location = new Point(8, 338);
            this.groupBox11.Size = new Size(454, 80);
            this.groupBox11.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpAlerts.Controls.Add(this.groupBox11);
            this.chkPopupsDefaultSendEmailOnChatAlert.Name = "chkPopupsDefaultSendEmailOnChatAlert";
            this.chkPopupsDefaultSendEmailOnChatAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsDefaultSendEmailOnChatAlert.Text = "Send e-mail on chat alert";
            this.chkPopupsDefaultSendEmailOnChatAlert.AutoSize = true;
            this.chkPopupsDefaultSendEmailOnChatAlert.Location = new Point(8, 424);
            this.tpAlerts.Controls.Add(this.chkPopupsDefaultSendEmailOnChatAlert);
            this.chkPopupsDefaultSendTextMessageOnChatAlert.Name = "chkPopupsDefaultSendTextMessageOnChatAlert";
            this.chkPopupsDefaultSendTextMessageOnChatAlert.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkPopupsDefaultSendTextMessageOnChatAlert.Text = "Send text message on chat alert";
            this.chkPopupsDefaultSendTextMessageOnChatAlert.AutoSize = true;
            this.chkPopupsDefaultSendTextMessageOnChatAlert.Location = new Point(187, 424);
            this.tpAlerts.Controls.Add(this.chkPopupsDefaultSendTextMessageOnChatAlert);
            this.notificationManagementUC.Name = "notificationManagementUC";
            this.notificationManagementUC.Location = new Point(8, 450);
            this.notificationManagementUC.Size = new Size(454, 180);
            this.notificationManagementUC.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tpAlerts.Controls.Add(this.notificationManagementUC);
            this.chkNotesDefaultSendEmail.Name = "chkNotesDefaultSendEmail";
            this.chkNotesDefaultSendEmail.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkNotesDefaultSendEmail.Text = "Send e-mail by default";
            this.chkNotesDefaultSendEmail.AutoSize = true;
            this.chkNotesDefaultSendEmail.Location = new Point(8, 8);
            this.tpNotes.Controls.Add(this.chkNotesDefaultSendEmail);
            this.chkNotesDefaultSendTextMessage.Name = "chkNotesDefaultSendTextMessage";
            this.chkNotesDefaultSendTextMessage.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkNotesDefaultSendTextMessage.Text = "Send text message by default";
            this.chkNotesDefaultSendTextMessage.AutoSize = true;
            this.chkNotesDefaultSendTextMessage.Location = new Point(8, 34);
            this.tpNotes.Controls.Add(this.chkNotesDefaultSendTextMessage);
            this.gpTAPI.Name = "gpTAPI";
            this.gpTAPI.Text = "Telephony (TAPI)";
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.WrapContents = false;
            this.flowLayoutPanel1.AutoScroll = true;
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "";
            this.lblUserName.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.lblUserName);
            this.chkOverrideProvider.Name = "chkOverrideProvider";
            this.chkOverrideProvider.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkOverrideProvider.Text = "Override the provider";
            this.chkOverrideProvider.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.chkOverrideProvider);
            this.lblProvider.Name = "lblProvider";
            this.lblProvider.Text = "Provider:";
            this.lblProvider.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.lblProvider);
            this.cbTSPProvider.Name = "cbTSPProvider";
            this.cbTSPProvider.SelectedIndexChanged += new EventHandler(this.Control_ValueChanged);
            this.cbTSPProvider.Size = new Size(200, 24);
            this.flowLayoutPanel1.Controls.Add(this.cbTSPProvider);
            this.btnTAPIConfig.Name = "btnTAPIConfig";
            this.btnTAPIConfig.Text = "Configure...";
            this.btnTAPIConfig.Size = new Size(90, 24);
            this.flowLayoutPanel1.Controls.Add(this.btnTAPIConfig);
            this.lblWarningProviderDisabled.Name = "lblWarningProviderDisabled";
            this.lblWarningProviderDisabled.Text = "";
            this.lblWarningProviderDisabled.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.lblWarningProviderDisabled);
            this.label30.Name = "label30";
            this.label30.Text = "Provider settings:";
            this.label30.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.label30);
            this.propertyGridTAPIProvider.Name = "propertyGridTAPIProvider";
            this.propertyGridTAPIProvider.Size = new Size(414, 120);
            this.propertyGridTAPIProvider.HelpVisible = false;
            this.propertyGridTAPIProvider.ToolbarVisible = false;
            this.flowLayoutPanel1.Controls.Add(this.propertyGridTAPIProvider);
            this.chkClickToCall.Name = "chkClickToCall";
            this.chkClickToCall.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkClickToCall.Text = "Click to call";
            this.chkClickToCall.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.chkClickToCall);
            this.chkEnableDialer.Name = "chkEnableDialer";
            this.chkEnableDialer.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkEnableDialer.Text = "Enable the dialer";
            this.chkEnableDialer.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.chkEnableDialer);
            this.chkShowDialerOnEvent.Name = "chkShowDialerOnEvent";
            this.chkShowDialerOnEvent.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkShowDialerOnEvent.Text = "Show the dialer on a call";
            this.chkShowDialerOnEvent.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.chkShowDialerOnEvent);
            this.lblDialerStatus.Name = "lblDialerStatus";
            this.lblDialerStatus.Text = "";
            this.lblDialerStatus.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.lblDialerStatus);
            this.chkTAPILog.Name = "chkTAPILog";
            this.chkTAPILog.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.chkTAPILog.Text = "Log TAPI events";
            this.chkTAPILog.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.chkTAPILog);
            this.btnTAPILog.Name = "btnTAPILog";
            this.btnTAPILog.Text = "View log";
            this.btnTAPILog.Size = new Size(90, 24);
            this.flowLayoutPanel1.Controls.Add(this.btnTAPILog);
            this.flowLayoutPanel1.Location = new Point(8, 20);
            this.flowLayoutPanel1.Size = new Size(438, 330);
            this.flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gpTAPI.Controls.Add(this.flowLayoutPanel1);
            this.gpTAPI.Location = new Point(8, 8);
            this.gpTAPI.Size = new Size(454, 364);
            this.gpTAPI.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbTAPI.Controls.Add(this.gpTAPI);
            this.groupBoxMonitor.Name = "groupBoxMonitor";
            this.groupBoxMonitor.Text = "Monitor";
            this.rbMonitorDefault.Name = "rbMonitorDefault";
            this.rbMonitorDefault.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbMonitorDefault.Text = "The default extension";
            this.rbMonitorDefault.AutoSize = true;
            this.rbMonitorDefault.Location = new Point(8, 20);
            this.groupBoxMonitor.Controls.Add(this.rbMonitorDefault);
            this.rbMonitorExtension.Name = "rbMonitorExtension";
            this.rbMonitorExtension.CheckedChanged += new EventHandler(this.Control_ValueChanged);
            this.rbMonitorExtension.Text = "This extension:";
            this.rbMonitorExtension.AutoSize = true;
            this.rbMonitorExtension.Location = new Point(8, 46);
            this.groupBoxMonitor.Controls.Add(this.rbMonitorExtension);
            this.lblExt.Name = "lblExt";
            this.lblExt.Text = "Ext:";
            this.lblExt.AutoSize = true;
            this.lblExt.Location = new Point(125, 49);
            this.groupBoxMonitor.Controls.Add(this.lblExt);
            this.txtExt.Name = "txtExt";
            this.txtExt.TextChanged += new EventHandler(this.Control_ValueChanged);
            this.txtExt.Location = new Point(165, 46);
            this.txtExt.Size = new Size(200, 21);
            this.groupBoxMonitor.Controls.Add(this.txtExt);
            this.groupBoxMonitor.Location = new Point(8, 378);
            this.groupBoxMonitor.Size = new Size(454, 80);
            this.groupBoxMonitor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbTAPI.Controls.Add(this.groupBoxMonitor);
            this.groupBoxDALRETRO.Name = "groupBoxDALRETRO";
            this.groupBoxDALRETRO.Text = "Meetings";
            this.chkEnableDALRETRO.Name = "chkEnableDALRETRO";
            this.chkEnableDALRETRO.CheckedChanged += new EventHandler(this.chkEnableDALRETRO_CheckedChanged);
            this.chkEnableDALRETRO.Text = "Enable meetings";
            this.chkEnableDALRETRO.AutoSize = true;
            this.chkEnableDALRETRO.Location = new Point(8, 20);
            this.groupBoxDALRETRO.Controls.Add(this.chkEnableDALRETRO);
            this.btnActivateDALRETRO.Name = "btnActivateDALRETRO";
            this.btnActivateDALRETRO.Text = "Activate...";
            this.btnActivateDALRETRO.Click += new EventHandler(this.btnActivateDALRETRO_Click);
            this.btnActivateDALRETRO.Location = new Point(125, 20);
            this.btnActivateDALRETRO.Size = new Size(90, 24);
            this.groupBoxDALRETRO.Controls.Add(this.btnActivateDALRETRO);
            this.lblDALRETROActivation.Name = "lblDALRETROActivation";
            this.lblDALRETROActivation.Text = "";
            this.lblDALRETROActivation.AutoSize = true;
            this.lblDALRETROActivation.Location = new Point(8, 49);
            this.groupBoxDALRETRO.Controls.Add(this.lblDALRETROActivation);
            this.lblDALRETROInfo.Name = "lblDALRETROInfo";
            this.lblDALRETROInfo.Text = "";
            this.lblDALRETROInfo.AutoSize = true;
            this.lblDALRETROInfo.Location = new Point(8, 75);
            this.groupBoxDALRETRO.Controls.Add(this.lblDALRETROInfo);
            this.groupBoxDALRETRO.Location = new Point(8, 8);
            this.groupBoxDALRETRO.Size = new Size(454, 106);
            this.groupBoxDALRETRO.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbIntegration.Controls.Add(this.groupBoxDALRETRO);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Text = "General";
            this.tpGeneral.Padding = new Padding(3);
            this.tpGeneral.UseVisualStyleBackColor = true;
            this.tpGeneral.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tpGeneral);
            this.tpViews.Name = "tpViews";
            this.tpViews.Text = "Views";
            this.tpViews.Padding = new Padding(3);
            this.tpViews.UseVisualStyleBackColor = true;
            this.tabControl1.Controls.Add(this.tpViews);
            this.tpButtons.Name = "tpButtons";
            this.tpButtons.Text = "Toolbar";
            this.tpButtons.Padding = new Padding(3);
            this.tpButtons.UseVisualStyleBackColor = true;
            this.tpButtons.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tpButtons);
            this.tpDefaultStatuses.Name = "tpDefaultStatuses";
            this.tpDefaultStatuses.Text = "Default Statuses";
            this.tpDefaultStatuses.Padding = new Padding(3);
            this.tpDefaultStatuses.UseVisualStyleBackColor = true;
            this.tpDefaultStatuses.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tpDefaultStatuses);
            this.tpUpdatestatusButton.Name = "tpUpdatestatusButton";
            this.tpUpdatestatusButton.Text = "Update Status Buttons";
            this.tpUpdatestatusButton.Padding = new Padding(3);
            this.tpUpdatestatusButton.UseVisualStyleBackColor = true;
            this.tpUpdatestatusButton.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tpUpdatestatusButton);
            this.tpAutoSync.Name = "tpAutoSync";
            this.tpAutoSync.Text = "Auto Sync";
            this.tpAutoSync.Padding = new Padding(3);
            this.tpAutoSync.UseVisualStyleBackColor = true;
            this.tpAutoSync.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tpAutoSync);
            this.tpCalendarSync.Name = "tpCalendarSync";
            this.tpCalendarSync.Text = "Calendar Sync";
            this.tpCalendarSync.Padding = new Padding(3);
            this.tpCalendarSync.UseVisualStyleBackColor = true;
            this.tpCalendarSync.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tpCalendarSync);
            this.tpChat.Name = "tpChat";
            this.tpChat.Text = "Chat";
            this.tpChat.Padding = new Padding(3);
            this.tpChat.UseVisualStyleBackColor = true;
            this.tpChat.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tpChat);
            this.tpAlerts.Name = "tpAlerts";
            this.tpAlerts.Text = "Alerts";
            this.tpAlerts.Padding = new Padding(3);
            this.tpAlerts.UseVisualStyleBackColor = true;
            this.tpAlerts.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tpAlerts);
            this.tpNotes.Name = "tpNotes";
            this.tpNotes.Text = "Notes";
            this.tpNotes.Padding = new Padding(3);
            this.tpNotes.UseVisualStyleBackColor = true;
            this.tpNotes.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tpNotes);
            this.tbTAPI.Name = "tbTAPI";
            this.tbTAPI.Text = "Telephone";
            this.tbTAPI.Padding = new Padding(3);
            this.tbTAPI.UseVisualStyleBackColor = true;
            this.tbTAPI.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tbTAPI);
            this.tbIntegration.Name = "tbIntegration";
            this.tbIntegration.Text = "Integration";
            this.tbIntegration.Padding = new Padding(3);
            this.tbIntegration.UseVisualStyleBackColor = true;
            this.tbIntegration.AutoScroll = true;
            this.tabControl1.Controls.Add(this.tbIntegration);
            this.tabControl1.Name = "tabControl1";
            this.txtExt.KeyPress += new KeyPressEventHandler(this.Digit_KeyPress);
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl1.Location = new Point(3, 3);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(508, 590);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnHelp.Location = new Point(8, 599);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(75, 24);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "&Help";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            //
            // SettingsForm
            //
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(514, 630);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Settings";
            // The status lists are filled before SettingsForm_Load selects the saved statuses.
            this.Load += new EventHandler(this.FillStatusLists);
            this.Load += new EventHandler(this.SettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbAppointmentSyncDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSyncDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbutton4num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbutton3num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbutton2num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtbutton1num)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTimeoutToAcceptNewStatusChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPromptToChangeStatusPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInactiveInteval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBoardFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbRefreshInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMiniColumnNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMiniViewColumnWidth)).EndInit();
            this.groupBoxMonitor.ResumeLayout(false);
            this.gpTAPI.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tbTAPI.ResumeLayout(false);
            this.groupBoxDALRETRO.ResumeLayout(false);
            this.tbIntegration.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tpAlerts.ResumeLayout(false);
            this.tpNotes.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.tpCalendarSync.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.gpUpdate.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.gbMiniViewBackgroundColor.ResumeLayout(false);
            this.tabPageViewMini.ResumeLayout(false);
            this.groupBoxAltRow.ResumeLayout(false);
            this.gbStandardViewColumns.ResumeLayout(false);
            this.tabPageViewStandard.ResumeLayout(false);
            this.gbSelectedView.ResumeLayout(false);
            this.gbWindowState.ResumeLayout(false);
            this.gbLeftMouseClickFunction.ResumeLayout(false);
            this.gbExitButton.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.tabPageViewGeneral.ResumeLayout(false);
            this.tabControlViews.ResumeLayout(false);
            this.tpViews.ResumeLayout(false);
            this.tableLayoutPanelToolBar.ResumeLayout(false);
            this.tpButtons.ResumeLayout(false);
            this.gbTelephoneIntegration.ResumeLayout(false);
            this.gbSystemEvents.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.gbDefaultStatus.ResumeLayout(false);
            this.tpDefaultStatuses.ResumeLayout(false);
            this.tpUpdatestatusButton.ResumeLayout(false);
            this.gbChatFont.ResumeLayout(false);
            this.tpChat.ResumeLayout(false);
            this.groupOutOfOffice.ResumeLayout(false);
            this.groupBusy.ResumeLayout(false);
            this.groupTentative.ResumeLayout(false);
            this.groupFree.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupDefault.ResumeLayout(false);
            this.pnlRibbon.ResumeLayout(false);
            this.flowLayoutPanelAutoSync.ResumeLayout(false);
            this.tpAutoSync.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Handlers the designer wires
        /// <summary>
        /// Activates the meeting service for the user; the token it returns is saved with the settings.
        /// </summary>
        private void btnActivateDALRETRO_Click(object sender, EventArgs e)
        {
            // The activation dialog gets the "DALRETRODeveloperKey" entry from the application's
            // configuration, and the using block disposes it on every path.
            using (DALRETROActivationFormExt form = new DALRETROActivationFormExt(System.Configuration.ConfigurationManager.AppSettings["DALRETRODeveloperKey"]))
            {
                // A cancelled dialog changes nothing: Apply stays as it was and no key is stored.
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The key is kept in the label's Tag rather than its text, and SaveSettings
                    // later copies that Tag into DASettings.DALRETROKey. Until the settings are
                    // saved, the activation exists only in this form.
                    lblDALRETROActivation.Tag = form.AuthenticationKey;
                    // The sender is the Activate button rather than a login field, so this marks
                    // NeedBoardRefresh and not NeedRestart. Like any other change, it does nothing
                    // before the form has loaded.
                    Control_ValueChanged(sender, e);
                    // Dependent controls, such as the activation labels, are refreshed to reflect
                    // the new key.
                    HandleControls();
                }
            }
        }

        /// <summary>
        /// Any change of a setting control: Apply becomes available once the form has loaded.
        /// </summary>
        private void Control_ValueChanged(object sender, EventArgs e)
        {
            // While the form loads, controls are filled through code and each fill fires this
            // handler. The flag makes sure those fills neither enable Apply nor set the restart or
            // refresh flags.
            if (!isSettingFormLoaded)
                return;
            // btnOk_Click relies on this: OK saves only when Apply is enabled, so a change that
            // skipped this line would be lost on OK.
            btnApply.Enabled = true;
            // The controls that depend on the one changed follow it (a ticked box enables its list).
            HandleControls();
            // A change of the connection makes the program log on again after saving.
            if (sender == tbWebAddress || sender == tbUserName || sender == tbPassword || sender == chkWindowsAuthentication || sender == chkAzureAdAuthentication)
                NeedRestart = true;
            else
                NeedBoardRefresh = true;
        }

        /// <summary>
        /// A status list changed: the dependent controls follow, and the change counts as any other.
        /// </summary>
        private void combStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same load guard as Control_ValueChanged, so that selecting the saved status
            // during FillStatusLists counts as no change.
            if (!isSettingFormLoaded)
                return;
            // HandleControls runs here and again inside Control_ValueChanged; both calls happen
            // only after load.
            HandleControls();
            Control_ValueChanged(sender, e);
        }

        /// <summary>
        /// Number fields take digits and editing keys only.
        /// </summary>
        private void Digit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through, so editing keys still work. Any
            // other non-digit key, for example '-' or '.', is marked handled and never reaches the
            // box.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// The idle interval's text change is treated the same as any other setting change.
        /// </summary>
        private void txtInactiveInteval_TextChanged(object sender, EventArgs e)
        {
            Control_ValueChanged(sender, e);
        }

        /// <summary>
        /// Switching tabs (or clicking into the idle interval) refreshes which controls are enabled.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // HandleControls runs on every tab switch once the form is loaded. Switches that
            // happen while the tabs are being built are ignored.
            if (isSettingFormLoaded)
                HandleControls();
        }

        /// <summary>
        /// When chat is ticked or unticked, the chat controls enable or disable before the change
        /// is counted.
        /// </summary>
        private void chkEnableChat_CheckedChanged(object sender, EventArgs e)
        {
            // The same load guard as the other handlers: the saved chat setting applied at load is
            // not a user change.
            if (!isSettingFormLoaded)
                return;
            HandleControls();
            Control_ValueChanged(sender, e);
        }

        /// <summary>Activate follows "Enable meetings".</summary>
        private void chkEnableDALRETRO_CheckedChanged(object sender, EventArgs e)
        {
            // The same pattern as the chat box: the load guard, then dependent controls, then the
            // change is counted.
            if (!isSettingFormLoaded)
                return;
            HandleControls();
            Control_ValueChanged(sender, e);
        }

        private void btnChatFont_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens on the font currently shown in the sample, so pressing OK
                // without changing anything keeps the same font.
                fontDialogChat.Font = lblChatSample.Font;
                // Cancel leaves the sample, and so the font that SaveSettings will write,
                // untouched.
                if (fontDialogChat.ShowDialog(this) != DialogResult.OK)
                    return;
                lblChatSample.Font = fontDialogChat.Font;
                // The sample's text is rebuilt to describe the new font, for example "Arial, 12
                // pt, bold".
                lblChatSample.Text = GenerateChatSampleText(lblChatSample.Font);
                // SaveSettings reads the chat font straight from lblChatSample.Font, so the sample
                // label is the only place the chosen font is kept.
                Control_ValueChanged(sender, e);
            }
            catch (Exception ex)
            {
                // Any failure in the dialog is shown to the user, and the handler returns without
                // counting a change.
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void btnChatColor_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts from the sample's colour, which SaveSettings later writes as
                // ChatFontColor.
                colorDialogChat.Color = lblChatSample.ForeColor;
                if (colorDialogChat.ShowDialog(this) != DialogResult.OK)
                    return;
                // The chosen colour is kept only on the sample label until the settings are saved.
                lblChatSample.ForeColor = colorDialogChat.Color;
                Control_ValueChanged(sender, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// The chat tab's Browse and the "..." beside each alert's Sound box pick a sound file into their box.
        /// </summary>
        private void btnBrowseChatSound_Click(object sender, EventArgs e)
        {
            try
            {
                // One handler serves four buttons, and the sender picks the box. The three alert
                // "..." buttons map to their own Sound boxes, and any other sender, meaning the
                // chat tab's Browse, falls through to tbChatSound.
                TextBox box = sender == btnBrowseStatusAlertSound ? tbStatusAlertSound : sender == btnBrowseGuestAlertSound ? tbGuestAlertSound : sender == btnBrowseNoteAlertSound ? tbNoteAlertSound : tbChatSound;
                // The filter shows .wav files first and offers All files as a second choice.
                openFileDialogSoundBrowser.Filter = "Sound files (*.wav)|*.wav|All files (*.*)|*.*";
                // The dialog opens on the path already in the box, so browsing starts from the
                // current sound.
                openFileDialogSoundBrowser.FileName = box.Text;
                // Writing the box's Text fires its TextChanged. The alert sound boxes are wired to
                // Control_ValueChanged, so picking a file enables Apply.
                if (openFileDialogSoundBrowser.ShowDialog(this) == DialogResult.OK)
                    box.Text = openFileDialogSoundBrowser.FileName;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// The license notice links to the sales contact page.
        /// </summary>
        private void linkLabelChatLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start opens the Global.ContactUs target with the shell's default
                // handler. If that fails, the catch below shows the error instead of letting it
                // escape.
                Process.Start(Global.ContactUs);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        /// <summary>
        /// The colour swatches (alternate rows, board fore colour) open the colour dialog.
        /// </summary>
        private void Color_Click(object sender, EventArgs e)
        {
            // Only TextBox swatches are wired here, so the cast holds. The swatch's BackColor is
            // the value itself; SaveSettings reads AlternateRowColor and BoardForecolor from it.
            TextBox swatch = (TextBox)sender;
            // The alternate-row swatch has its own dialog. The board fore colour borrows the chat
            // colour dialog.
            ColorDialog dialog = swatch == tbAltRowColor ? colorDialogAltRowColor : colorDialogChat;
            // The borrowed dialog's colour is kept so it can be put back afterwards.
            Color old = dialog.Color;
            // The dialog opens on the swatch's current colour.
            dialog.Color = swatch.BackColor;
            // Only a colour that actually differs counts as a change. Choosing the same colour, or
            // cancelling, leaves Apply as it was.
            if (dialog.ShowDialog(this) == DialogResult.OK && swatch.BackColor != dialog.Color)
            {
                swatch.BackColor = dialog.Color;
                Control_ValueChanged(sender, e);
            }
            // This puts the chat dialog's colour back after it was borrowed for the board fore
            // colour. Without it, the chat colour dialog would carry over the board colour.
            if (dialog == colorDialogChat)
                dialog.Color = old;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // The general settings page is the fallback for any tab without a branch below, such
            // as the Telephone tab (tbTAPI).
            string page = Global.HelpPage.Settings;
            TabPage tab = tabControl1.SelectedTab;
            if (tab == tpGeneral) page = Global.HelpPage.SettingsGeneralTab;
            else if (tab == tpViews) page = Global.HelpPage.SettingsViewsTab;
            else if (tab == tpButtons) page = Global.HelpPage.SettingsToolbarTab;
            else if (tab == tpDefaultStatuses) page = Global.HelpPage.SettingsDefaultStatusTab;
            else if (tab == tpUpdatestatusButton) page = Global.HelpPage.SettingsUpdateStatusTab;
            else if (tab == tpChat) page = Global.HelpPage.SettingsChatTab;
            else if (tab == tpCalendarSync) page = Global.HelpPage.SettingsCalendarSyncTab;
            else if (tab == tpAutoSync) page = Global.HelpPage.SettingsAutoSyncTab;
            else if (tab == tpNotes) page = Global.HelpPage.SettingsNotesTab;
            else if (tab == tpAlerts) page = Global.HelpPage.SettingsAlertsTab;
            else if (tab == tbIntegration) page = Global.HelpPage.SettingsIntegrationTab;
            // The chosen page name is passed to EIOBoardData.OpenHelp.
            EIOBoardData.OpenHelp(page);
        }

        /// <summary>
        /// The Default buttons put the organisation's value of the setting (else the product's
        /// default) in the box beside them.
        /// </summary>
        private void btnRefreshInterval_Click(object sender, EventArgs e)
        {
            // The organisation's value is converted to decimal and placed in the box. A value
            // outside the box's range of 0 to 86400 would make NumericUpDown.Value throw here.
            tbRefreshInterval.Value = Convert.ToDecimal(SettingsManager.GetUserSettingItem(SettingTypes.BoardRefreshInterval).OrganizationUserSettingValueEx);
        }

        private void btnMiniColumnNumber_Click(object sender, EventArgs e)
        {
            // The same as the refresh interval, for the mini view column count. This box's Minimum
            // is 1.
            tbMiniColumnNumber.Value = Convert.ToDecimal(SettingsManager.GetUserSettingItem(SettingTypes.ReduceColNumInMiniView).OrganizationUserSettingValueEx);
        }

        /// <summary>
        /// Test connection: the server at the typed web address answers. Test authentication: it
        /// also accepts the typed user name and password (or the Windows account, or the Azure AD
        /// sign-in, as ticked). Both run on a thread of their own and leave the session as it is.
        /// </summary>
        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            // The same handler serves both test buttons, and the sender decides whether
            // credentials are sent.
            bool authentication = sender == btnTestAuthentication;
            // The control values are read here, on the UI thread, because the worker thread below
            // must not touch the controls.
            string webAddress = tbWebAddress.Text, userName = tbUserName.Text, password = tbPassword.Text;
            bool windows = chkWindowsAuthentication.Checked, azureAd = chkAzureAdAuthentication.Checked;
            // The worker thread stores any exception here. It is read only after the thread has
            // ended, so there is no race on it.
            Exception failure = null;
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                try
                {
                    // The typed address is set inside the worker, so the test uses it and not
                    // necessarily the address already saved.
                    DABoard.ThreadWebAddress = webAddress;
                    // For a plain connection test this stays null, and TestLoginCheck is called
                    // without credentials.
                    ArrayList<Item> credentials = null;
                    if (authentication)
                    {
                        // As the login sends them.
                        if (windows)
                        {
                            // With Windows authentication, the typed name and password are
                            // replaced by the signed-in Windows user name and an empty password.
                            userName = SystemInformation.UserName;
                            password = "";
                        }
                        else if (azureAd)
                        {
                            // The Azure AD sign-in is awaited with .Result. This blocks only the
                            // worker thread; the UI keeps running through the loop below.
                            var result = EIOBoardData.LoginWithAAD().Result;
                            // The sign-in's UniqueId is sent as the password and is also used to
                            // look up the user name on the server.
                            password = result.UniqueId;
                            string azureAdUserName = EIOBoardData.DABoard.GetAzureAdUsername(password);
                            // When the server returns a blank name, the account's user name from
                            // the sign-in result is used instead.
                            userName = string.IsNullOrWhiteSpace(azureAdUserName) ? result.Account.Username : azureAdUserName;
                        }
                        // The credential list carries the machine's IPs, a version flag, the Azure
                        // AD flag when that option is ticked, the user name, the password, the
                        // Windows flag and the interface.
                        credentials = new ArrayList<Item>();
                        credentials.Add(new Item("IPv4Address", DABoard.GetMachineIPs()));
                        credentials.Add(new Item("V10_3OrGreater", true));
                        if (azureAd)
                            credentials.Add(new Item("AzureAdLogin", true));
                        credentials.Add(new Item("UserName", userName));
                        credentials.Add(new Item("Password", password));
                        credentials.Add(new Item("WindowsAuthentication", windows));
                        credentials.Add(new Item("InterfaceSys", EIOBoardData.Actions.InterfaceSys));
                    }
                    // Success means this call returns. Any exception it throws ends up in failure.
                    EIOBoardData.DABoard.TestLoginCheck(credentials);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            }) { Name = Global.ThreadTestConnection };
            // The thread is given a fixed name from Global before it starts.
            thread.Start();
            UseWaitCursor = true;
            // This polls every 20 ms and pumps messages, so the form repaints and shows the wait
            // cursor while the test runs. The method itself does not return until the thread has
            // finished.
            while (thread.IsAlive)
            {
                System.Threading.Thread.Sleep(20);
                Application.DoEvents();
            }
            UseWaitCursor = false;
            // The message matches the button pressed. A failure appends the exception's message on
            // a new line after the failed text.
            if (failure == null)
                AdvMessageBoxExt.Show(authentication ? Global.MsgAuthenticationSucceeded : Global.MsgConnectionSucceeded, true);
            else
                AdvMessageBoxExt.Show((authentication ? Global.ErrAuthenticationFailed : Global.ErrConnectionFailed) + Environment.NewLine + failure.Message,
                    "Workplace Error", AdvMessageBoxIcon.Error, true);
        }

        /// <summary>
        /// Compares this build's version with the server's (logging on first if needed): offers the
        /// update, or says the version is the latest.
        /// </summary>
        private void btnCheckForUpdate_Click(object sender, EventArgs e)
        {
            // Everything is done in EIOBoardData.CheckForUpdate; the form only starts it.
            EIOBoardData.CheckForUpdate();
        }

        /// <summary>
        /// Empties the pictures kept and reads the cached lists and the board's statuses again.
        /// </summary>
        private void btnDeleteCache_Click(object sender, EventArgs e)
        {
            // Pictures are cleared synchronously, and then the cache refresh is started without
            // waiting for it.
            DAUser.CurrentObject.ClearPictures();
            EIOBoardData.DABoard.RefreshCacheAsync();
        }

        /// <summary>
        /// OK saves only when Apply is enabled, meaning there is an unsaved change. A failed save
        /// returns early and leaves the dialog open with the user's values.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing to save when nothing changed.
            if (btnApply.Enabled && !SaveSettings())
                return;
            // Setting DialogResult before Close lets the caller of ShowDialog see OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // After a failed save, Apply stays enabled so the user can correct a value and try
            // again.
            if (SaveSettings())
                btnApply.Enabled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Both flags are cleared so that the caller does not log on again or refresh the board
            // after Cancel.
            NeedRestart = false;
            NeedBoardRefresh = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        /// <summary>
        /// The text of the chat font sample: the font's name, size and style written in that font.
        /// </summary>
        private string GenerateChatSampleText(Font font)
        {
            // With no font there is no sample text, and an empty string is returned.
            if (font == null)
                return string.Empty;
            // The size is rounded to one decimal place, so a 12-point Arial gives "Arial, 12 pt".
            string text = string.Format("{0}, {1} pt", font.Name, Math.Round(font.SizeInPoints, 1));
            // A bold italic font's Style text "Bold, Italic" becomes "bold italic", which gives
            // "Arial, 12 pt, bold italic".
            if (font.Style != FontStyle.Regular)
                text += ", " + font.Style.ToString().Replace(", ", " ").ToLowerInvariant();
            return text;
        }

        #region Status lists
        /// <summary>
        /// Each status list with the setting it shows and sets.
        /// </summary>
        private List<KeyValuePair<AdvComboBox, Action<int>>> StatusListSetters()
        {
            // Each setter captures the settings object that was current when this list was built.
            IDASettings s = EIOBoardData.DASettings;
            // Every list is paired with the setter of the setting it stands for. SaveSettings
            // walks these pairs and calls each setter with the selected item's tag.
            return new List<KeyValuePair<AdvComboBox, Action<int>>>
            {
                new KeyValuePair<AdvComboBox, Action<int>>(combLogin, v => s.DefLoginStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(combLogout, v => s.DefLogoutStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(combIdle, v => s.DefIdleStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(combRetFromIdle, v => s.DefReturnFromIdleStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(combSuspendStatus, v => s.DefSuspendStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(combResumeStatus, v => s.DefResumeStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(combLockStatus, v => s.DefLockStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(combUnlockStatus, v => s.DefUnlockStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(combOnCall, v => s.DefOnCallStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(combFinishCall, v => s.DefFinishCallStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(cbFreeAutoSyncto, v => s.AutoFreeSyncStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(cbFreeAutoReturnTo, v => s.AutoFreeReturnStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(cbBusyAutoSyncTo, v => s.AutoBusySyncStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(cbBusyAutoReturn, v => s.AutoBusyReturnStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(cbTentativeAutoSyncTo, v => s.AutoTentativeSyncStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(cbTentativeAutoReturn, v => s.AutoTentativeReturnStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(cbOutOfOfficeAutoSyncTo, v => s.AutoOutOfOfficeSyncStatus = v),
                new KeyValuePair<AdvComboBox, Action<int>>(cbOutOfOfficeAutoReturnTo, v => s.AutoOutOfOfficeReturnStatus = v),
            };
        }

        /// <summary>
        /// The saved status of each list, by list.
        /// </summary>
        private Dictionary<AdvComboBox, int?> StatusListValues()
        {
            // Values are read fresh on each call, so FillStatusLists always selects what
            // DASettings holds at that moment.
            IDASettings s = EIOBoardData.DASettings;
            // Values are nullable. A setting that is null leaves its list with no selection, and
            // SaveSettings then skips that list because its tag is null.
            return new Dictionary<AdvComboBox, int?>
            {
                { combLogin, s.DefLoginStatus }, { combLogout, s.DefLogoutStatus }, { combIdle, s.DefIdleStatus },
                { combRetFromIdle, s.DefReturnFromIdleStatus }, { combSuspendStatus, s.DefSuspendStatus }, { combResumeStatus, s.DefResumeStatus },
                { combLockStatus, s.DefLockStatus }, { combUnlockStatus, s.DefUnlockStatus }, { combOnCall, s.DefOnCallStatus },
                { combFinishCall, s.DefFinishCallStatus }, { cbFreeAutoSyncto, s.AutoFreeSyncStatus }, { cbFreeAutoReturnTo, s.AutoFreeReturnStatus },
                { cbBusyAutoSyncTo, s.AutoBusySyncStatus }, { cbBusyAutoReturn, s.AutoBusyReturnStatus }, { cbTentativeAutoSyncTo, s.AutoTentativeSyncStatus },
                { cbTentativeAutoReturn, s.AutoTentativeReturnStatus }, { cbOutOfOfficeAutoSyncTo, s.AutoOutOfOfficeSyncStatus }, { cbOutOfOfficeAutoReturnTo, s.AutoOutOfOfficeReturnStatus },
            };
        }

        /// <summary>
        /// Fills every status list with the organisation's statuses (and "[Previous Status]" where
        /// the setting takes it) and selects the saved one.
        /// </summary>
        private void FillStatusLists(object sender, EventArgs e)
        {
            try
            {
                // Without settings or a logged-in session, the lists are left as they are and no
                // status is fetched.
                if (EIOBoardData.DASettings == null || !EIOBoardData.IsLoggedIn())
                    return;
                // The status list is fetched once and shared by all the lists.
                List<BDStatus> statuses = DAStatus.FilterList();
                // The saved values are fetched once before the loop, so each list's lookup below
                // is a simple dictionary read.
                Dictionary<AdvComboBox, int?> values = StatusListValues();
                foreach (AdvComboBox list in new AdvComboBox[] { combLogin, combLogout, combIdle, combRetFromIdle, combSuspendStatus, combResumeStatus, combLockStatus, combUnlockStatus, combOnCall, combFinishCall,
                    cbFreeAutoSyncto, cbFreeAutoReturnTo, cbBusyAutoSyncTo, cbBusyAutoReturn, cbTentativeAutoSyncTo, cbTentativeAutoReturn, cbOutOfOfficeAutoSyncTo, cbOutOfOfficeAutoReturnTo, cbDefaultAutoSyncTo, cbDefaultAutoReturn })
                {
                    // BeginUpdate holds off repainting during the refill. The finally below makes
                    // sure EndUpdate runs even if an add throws.
                    list.BeginUpdate();
                    try
                    {
                        // Clearing first means that filling the lists again does not duplicate
                        // their items.
                        list.Items.Clear();
                        // The settings of value type StatusWithPrev take -1, the status before.
                        if (list == combLogin || list == combRetFromIdle || list == combResumeStatus || list == combUnlockStatus || list == combFinishCall)
                            list.Items.Add(new Item(Global.PreviousStatusStr, -1));
                        // When the fetch returns null, only the "[Previous Status]" entry, where a
                        // list has one, is left in the list.
                        if (statuses != null)
                            foreach (BDStatus status in statuses)
                                list.Items.Add(new Item(status.Status, status.StatusSys));
                        // A list without a saved value, or whose saved value is null, keeps no
                        // selection.
                        int? value;
                        if (values.TryGetValue(list, out value) && value.HasValue)
                            list.SelectedItemTag = value.Value;
                    }
                    finally
                    {
                        list.EndUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        #endregion

        /// <summary>
        /// The number in the box's text, kept within the box's range as the box's own check keeps
        /// it (under Mono a number typed with one key after a load through Text is not checked).
        /// </summary>
        private static decimal TypedValue(NumericUpDown box)
        {
            // The box's text is converted with Convert.ToDecimal and clamped to its Minimum and
            // Maximum. For example, 90000 typed into the refresh interval (maximum 86400) gives
            // 86400, and 0 in the mini column count (minimum 1) gives 1. Empty or non-numeric text
            // throws, and SaveSettings catches that and shows it.
            return Math.Max(box.Minimum, Math.Min(box.Maximum, Convert.ToDecimal(box.Text)));
        }

        /// <summary>
        /// Writes every setting the form shows back to the settings and saves them. Returns false
        /// (and tells the user) when a value can't be saved.
        /// </summary>
        private bool SaveSettings()
        {
            try
            {
                // This comparison must run before the address and user name are overwritten below.
                // The password is not compared here; Control_ValueChanged already raises
                // NeedRestart for it.
                bool connectionChanged = EIOBoardData.DASettings.WebAddress != tbWebAddress.Text || EIOBoardData.DASettings.UserName != tbUserName.Text;
                // The start-with-Windows setting is written only when the application type is
                // EIOAdministrator; for any other type the stored value is kept.
                if (EIOBoardData.Actions.ApplicationType == CydeDor.EIOBoardApplicationType.EIOAdministrator)
                    EIOBoardData.DASettings.AutoStartEBApplication = ChkAutoStartAppOnStartup.Checked;
                EIOBoardData.DASettings.StartApplicationMinimized = chkAutoOpenStatusPane.Checked;
                EIOBoardData.DASettings.AutoOpenStatusPane = chkAutoOpenStatusPane.Checked;
                EIOBoardData.DASettings.WebAddress = tbWebAddress.Text;
                EIOBoardData.DASettings.EnableLog = chkEnableLog.Checked;
                EIOBoardData.DASettings.EnableCache = chkEnableCache.Checked;
                EIOBoardData.DASettings.UserName = tbUserName.Text;
                EIOBoardData.DASettings.Password = tbPassword.Text;
                EIOBoardData.DASettings.AutoLogin = chkAutoLogin.Checked;
                EIOBoardData.DASettings.WindowsAuthentication = chkWindowsAuthentication.Checked;
                EIOBoardData.DASettings.AzureADAuthentication = chkAzureAdAuthentication.Checked;
                EIOBoardData.DASettings.SuppressMessages = chkSuppressMessages.Checked;
                EIOBoardData.DASettings.SuppressConnectionErrors = chkSuppressConnectionErrors.Checked;
                EIOBoardData.DASettings.HideSplashScreen = chkHideSplashScreen.Checked;
                EIOBoardData.DASettings.EnableFullScreen = chkEnableFullScreen.Checked;
                EIOBoardData.DASettings.DoNotPromptforUpgradesonStartup = chkDoNotPromptForUpgrade.Checked;
                EIOBoardData.DASettings.DoNotRemindMeUntilNextVersion = chkDoNotRemind.Checked;
                EIOBoardData.DASettings.ShowLargeButtons = chkLargeButtons.Checked;
                // All numeric boxes go through TypedValue and then Convert.ToInt32. A box with
                // unreadable text stops the save here, with the catch below reporting it.
                EIOBoardData.DASettings.RefreshInterval = Convert.ToInt32(TypedValue(tbRefreshInterval));
                EIOBoardData.DASettings.MiniColumnsNumber = Convert.ToInt32(TypedValue(tbMiniColumnNumber));
                EIOBoardData.DASettings.MiniViewColumnWidth = Convert.ToInt32(TypedValue(tbMiniViewColumnWidth));
                EIOBoardData.DASettings.AutoSizeMiniViewColumns = chkAutoSizeMiniViewColumns.Checked;
                EIOBoardData.DASettings.ShowStatusColorAsBackColorForTheName = chkShowStatusColorAsBackColorForTheName.Checked;
                EIOBoardData.DASettings.ShowStatusColorAsBackColorForTheStatus = chkShowStatusColorAsBackColorForTheStatus.Checked;
                EIOBoardData.DASettings.ShowGridLinesInTheStandardAndMiniView = chkShowGridLinesInTheStandardAndMiniView.Checked;
                EIOBoardData.DASettings.StandardViewShowTooltip = chkStandardViewShowTooltip.Checked;
                EIOBoardData.DASettings.MiniViewShowTooltip = chkMiniViewShowTooltip.Checked;
                EIOBoardData.DASettings.ShowNotifyIcon = chkShowNotifyIcon.Checked;
                EIOBoardData.DASettings.Button4Time = dtpbutton4.Value;
                EIOBoardData.DASettings.Button3Time = dtpbutton3.Value;
                EIOBoardData.DASettings.Button2Time = dtpbutton2.Value;
                EIOBoardData.DASettings.Button1Time = dtpbutton1.Value;
                EIOBoardData.DASettings.Button1SkipWeekends = chkButton1SkipWeekends.Checked;
                EIOBoardData.DASettings.Button2SkipWeekends = chkButton2SkipWeekends.Checked;
                EIOBoardData.DASettings.Button3SkipWeekends = chkButton3SkipWeekends.Checked;
                EIOBoardData.DASettings.Button4SkipWeekends = chkButton4SkipWeekends.Checked;
                EIOBoardData.DASettings.IsDefIdleStatus = cbDefIdleStatus.Checked;
                EIOBoardData.DASettings.IsDefLoginStatus = cbDefLginStatus.Checked;
                EIOBoardData.DASettings.IsDefLogoutStatus = cbDefLogoutStatus.Checked;
                EIOBoardData.DASettings.IsDefReturnFromIdleStatus = cbDefRetFromIdleStatus.Checked;
                EIOBoardData.DASettings.IsDefLockStatus = cbLockStatus.Checked;
                EIOBoardData.DASettings.IsDefUnlockStatus = cbUnlockStatus.Checked;
                EIOBoardData.DASettings.ShowUpdateStatusOnUnlock = cbShowUpdateStatusOnUnlock.Checked;
                EIOBoardData.DASettings.IsDefSuspendStatus = cbSuspendStatus.Checked;
                EIOBoardData.DASettings.IsDefResumeStatus = cbResumeStatus.Checked;
                EIOBoardData.DASettings.ShowUpdateStatusOnResume = cbShowUpdateStatusOnResume.Checked;
                EIOBoardData.DASettings.IsDefOnCallStatus = cbDefOnCall.Checked;
                EIOBoardData.DASettings.IsDefFinishCallStatus = cbDefFinishCall.Checked;
                EIOBoardData.DASettings.ShowOtherPartyNameOnCall = cbShowOtherPartyName.Checked;
                EIOBoardData.DASettings.ShowUpdateStatusOnCall = cbOnCallUpdateStatus.Checked;
                EIOBoardData.DASettings.ShowUpdateStatusOnFinishCall = cbFinishCallUpdateStatus.Checked;
                EIOBoardData.DASettings.EnableTimeoutToAcceptNewStatusChange = chkTimeoutToAcceptNewStatusChange.Checked;
                // If this throws, the values already assigned above stay in DASettings, but
                // SaveUserSettings is not reached, so nothing is persisted.
                EIOBoardData.DASettings.TimeoutToAcceptNewStatusChange = Convert.ToInt32(TypedValue(tbTimeoutToAcceptNewStatusChange));
                EIOBoardData.DASettings.AcceptNewStatusChange = chkAcceptNewStatusChange.Checked;
                EIOBoardData.DASettings.RoundReturnTimeToNextHalfHour = chkRoundReturnTimeToNextHalfHour.Checked;
                EIOBoardData.DASettings.ShowUpdateStatusInLogin = cbLoginUpdateStatus.Checked;
                EIOBoardData.DASettings.ShowUpdateStatusInLogout = cbLogoutUpdateStatus.Checked;
                EIOBoardData.DASettings.DefIdleComment = txtInactiveComment.Text;
                EIOBoardData.DASettings.DefIdlePeriod = Convert.ToInt32(TypedValue(txtInactiveInteval));
                EIOBoardData.DASettings.PromptToChangeStatusWhenReturningFromIdle = chkPromptToChangeStatusWhenReturningFromIdle.Checked;
                EIOBoardData.DASettings.PromptToChangeStatusIdlePeriod = Convert.ToInt32(TypedValue(txtPromptToChangeStatusPeriod));
                EIOBoardData.DASettings.DefIdleChangeIfMyStatusIsIn = chkDefIdleChangeIfMyStatusIsIn.Checked;
                EIOBoardData.DASettings.ShowUpdateStatusInRetFromIdle = cbRetFromIdleUpdateStatus.Checked;
                // The font size keeps its two decimal places and is stored as a float.
                EIOBoardData.DASettings.BoardFontSize = (float)TypedValue(tbBoardFontSize);
                EIOBoardData.DASettings.ChatFirstPlay = cbChatFirstPlay.Checked;
                EIOBoardData.DASettings.ChatPlayEachTime = cbChatPlayEachTime.Checked;
                EIOBoardData.DASettings.ChatSound = tbChatSound.Text;
                EIOBoardData.DASettings.ChatOpenMinimized = cbAlwaysOpenMinimized.Checked;
                EIOBoardData.DASettings.DisplayDataTimeStamp = cbDisplayDateTimeStamp.Checked;
                EIOBoardData.DASettings.EnableChat = chkEnableChat.Checked;
                EIOBoardData.DASettings.EnableChatHistory = cbEnableChatHistory.Checked;
                EIOBoardData.DASettings.EnableChatNudgeAnimation = chkEnableChatNudgeAnimation.Checked;
                EIOBoardData.DASettings.NotesDefaultSendEmail = chkNotesDefaultSendEmail.Checked;
                EIOBoardData.DASettings.NotesDefaultSendTextMessage = chkNotesDefaultSendTextMessage.Checked;
                EIOBoardData.DASettings.PopupNewChat = chkPopupNewChat.Checked;
                EIOBoardData.DASettings.PopupNewNote = chkPopupNewNote.Checked;
                EIOBoardData.DASettings.PopupGuestSignIn = chkPopupGuestSignIn.Checked;
                EIOBoardData.DASettings.PopupsDefaultSendEmail = chkPopupsDefaultSendEmailOnStatusAlert.Checked;
                EIOBoardData.DASettings.PopupsDefaultSendTextMessage = chkPopupsDefaultSendTextMessageOnStatusAlert.Checked;
                EIOBoardData.DASettings.PopupsPlaySoundOnStatusAlert = chkPopupsPlaySoundOnStatusAlert.Checked;
                EIOBoardData.DASettings.StatusAlertSound = tbStatusAlertSound.Text;
                EIOBoardData.DASettings.PopupsDefaultSendEmailOnNoteAlert = chkPopupsDefaultSendEmailOnNoteAlert.Checked;
                EIOBoardData.DASettings.PopupsDefaultSendTextMessageOnNoteAlert = chkPopupsDefaultSendTextMessageOnNoteAlert.Checked;
                EIOBoardData.DASettings.PopupsPlaySoundOnNoteAlert = chkPopupsPlaySoundOnNoteAlert.Checked;
                EIOBoardData.DASettings.NoteAlertSound = tbNoteAlertSound.Text;
                EIOBoardData.DASettings.PopupsDefaultSendEmailOnChatAlert = chkPopupsDefaultSendEmailOnChatAlert.Checked;
                EIOBoardData.DASettings.PopupsDefaultSendTextMessageOnChatAlert = chkPopupsDefaultSendTextMessageOnChatAlert.Checked;
                EIOBoardData.DASettings.PopupsDefaultSendEmailOnGuestSignInAlert = chkPopupsDefaultSendEmailOnGuestAlert.Checked;
                EIOBoardData.DASettings.PopupsPlaySoundOnGuestAlert = chkPopupsPlaySoundOnGuestAlert.Checked;
                EIOBoardData.DASettings.GuestAlertSound = tbGuestAlertSound.Text;
                EIOBoardData.DASettings.PopupsDefaultSendTextMessageOnGuestSignInAlert = chkPopupsDefaultSendTextMessageOnGuestAlert.Checked;
                EIOBoardData.DASettings.BlinkTrayIconOnUnreadNoteOrAlert = chkBlinkTrayIconOnUnreadNoteOrAlert.Checked;
                EIOBoardData.DASettings.AutoSync = chkAutoaticSyncEvery.Checked;
                EIOBoardData.DASettings.SyncInterval = Convert.ToInt32(TypedValue(txtSyncInterval));
                EIOBoardData.DASettings.NextSyncDateDay = Convert.ToInt32(TypedValue(txtSyncDays));
                EIOBoardData.DASettings.AppointmentSyncDays = Convert.ToInt32(TypedValue(tbAppointmentSyncDays));
                EIOBoardData.DASettings.DontSyncOldAppoint = chkDontSyncOldAppoint.Checked;
                EIOBoardData.DASettings.AutoFreeSync = chkFreeAutoSyncTo.Checked;
                EIOBoardData.DASettings.AutoFreeReturn = chkFreeAutoReturnTo.Checked;
                EIOBoardData.DASettings.AutoTentativeSync = chkTentativeAutoSyncTo.Checked;
                EIOBoardData.DASettings.AutoTentativeReturn = chkTentativeAutoReturnTo.Checked;
                EIOBoardData.DASettings.AutoBusySync = chkBusyAutoSyncTo.Checked;
                EIOBoardData.DASettings.AutoBusyReturn = chkBusyAutoReturnTo.Checked;
                EIOBoardData.DASettings.AutoOutOfOfficeSync = chkOutOfOfficeAutoSyncTo.Checked;
                EIOBoardData.DASettings.AutoOutOfOfficeReturn = chkOutOfOfficeAutoReturnTo.Checked;
                EIOBoardData.DASettings.AutoDefaultSync = chkDefaultAutoSyncTo.Checked;
                EIOBoardData.DASettings.AutoDefaultReturn = chkDefaultAutoReturnTo.Checked;
                EIOBoardData.DASettings.EnableAppointmentRibbon = chkEnableAppointmentRibbon.Checked;
                EIOBoardData.DASettings.AddFutureStatusToCalendarSync = chkAddEIOBoardFutureStatusToCalendarSync.Checked;
                EIOBoardData.DASettings.PromptForSynchronizationOnStartup = chkPromptForSynchronizationOnStartup.Checked;
                EIOBoardData.DASettings.SetCommentBlank = chkSetCommentBlank.Checked;
                EIOBoardData.DASettings.PromptForCalendarFolder = chkPromptForCalendarFolder.Checked;
                EIOBoardData.DASettings.SetCommentForConfidentialEvents = chkSetCommentForConfidentialEvents.Checked;
                EIOBoardData.DASettings.SetCommentForPersonalEvents = chkSetCommentForPersonalEvents.Checked;
                EIOBoardData.DASettings.SetCommentForPrivateEvents = chkSetCommentForPrivateEvents.Checked;
                EIOBoardData.DASettings.ShowOutlookLocationInStatusComment = chkShowOutlookLocationInStatusComment.Checked;
                EIOBoardData.DASettings.EnableDALRETRO = chkEnableDALRETRO.Checked;
                // The key comes from the Tag set by btnActivateDALRETRO_Click, or from whatever
                // SettingsForm_Load put there.
                EIOBoardData.DASettings.DALRETROKey = Convert.ToString(lblDALRETROActivation.Tag);
                EIOBoardData.DASettings.MonitorDefaultExtension = rbMonitorDefault.Checked;
                EIOBoardData.DASettings.ExtensionMonitored = txtExt.Text;
                EIOBoardData.DASettings.TAPILogEnabled = chkTAPILog.Checked;
                EIOBoardData.DASettings.ClickToCall = chkClickToCall.Checked;
                EIOBoardData.DASettings.EnableDialerSetting = chkEnableDialer.Checked;
                EIOBoardData.DASettings.ShowDialerOnEvent = chkShowDialerOnEvent.Checked;
                EIOBoardData.DASettings.OverrideProviderByUser = chkOverrideProvider.Checked;
                EIOBoardData.DASettings.Button1Amount = Convert.ToInt32(TypedValue(txtbutton1num));
                EIOBoardData.DASettings.Button2Amount = Convert.ToInt32(TypedValue(txtbutton2num));
                EIOBoardData.DASettings.Button3Amount = Convert.ToInt32(TypedValue(txtbutton3num));
                // The button amounts are clamped like the other numbers. When a button type list
                // has no selection, it falls back to a fixed value.
                EIOBoardData.DASettings.Button4Amount = Convert.ToInt32(TypedValue(txtbutton4num));				EIOBoardData.DASettings.Button1Type = Convert.ToInt32(cmbButton1Type.SelectedItemTag ?? 2);
                EIOBoardData.DASettings.Button2Type = Convert.ToInt32(cmbButton2Type.SelectedItemTag ?? 2);
                EIOBoardData.DASettings.Button3Type = Convert.ToInt32(cmbButton3Type.SelectedItemTag ?? 2);
                EIOBoardData.DASettings.Button4Type = Convert.ToInt32(cmbButton4Type.SelectedItemTag ?? 3);
                // When neither view radio button is checked, the stored view is left unchanged.
                if (rbStandard.Checked)
                    EIOBoardData.DASettings.SelectedView = (int)SelectedAppView.StandardView;
                else if (rbMini.Checked)
                    EIOBoardData.DASettings.SelectedView = (int)SelectedAppView.MiniView;
                // The filter, location and calendar are written only when a list has a selection.
                // An empty list keeps the stored value.
                if (cbFilter.SelectedItemTag != null)
                    EIOBoardData.DASettings.SelectedFilter = Convert.ToInt32(cbFilter.SelectedItemTag);
                if (cbLocation.SelectedItemTag != null)
                    EIOBoardData.DASettings.SelectedLocation = Convert.ToInt32(cbLocation.SelectedItemTag);
                if (cbCalendar.SelectedItemTag != null)
                    EIOBoardData.DASettings.SelectedCalendar = Convert.ToInt32(cbCalendar.SelectedItemTag);
                // The colours are the swatches' back colours set by Color_Click, not text.
                EIOBoardData.DASettings.AlternateRowColor = tbAltRowColor.BackColor;
                EIOBoardData.DASettings.BoardForecolor = tbBoardForecolor.BackColor;
                EIOBoardData.DASettings.ExitButtonShouldShutdown = rbExitApplication.Checked ? ExitButtonOptions.ExitApplication : ExitButtonOptions.MinimizeToTray;
                EIOBoardData.DASettings.MiniViewBackgroundColor = rbMiniViewBackgroundColorStatus.Checked ? MiniViewBackgroundColorOptions.Status : MiniViewBackgroundColorOptions.Roll_Call_Status_Color;
                EIOBoardData.DASettings.LeftClickActAs = rdoRightclick.Checked ? LeftMouseClickFunctions.RightClick : LeftMouseClickFunctions.OpenSetStatusPanel;
                // The chat font is assigned only when it differs, so saving an unchanged font does
                // not write it again.
                if (!lblChatSample.Font.Equals(EIOBoardData.DASettings.ChatFont))
                    EIOBoardData.DASettings.ChatFont = lblChatSample.Font;
                EIOBoardData.DASettings.ChatFontColor = lblChatSample.ForeColor;
                // Only-guests-who-ask-to-see-me is the fallback: it is chosen both when its radio
                // is checked and when none is.
                if (rbAllGuests.Checked)
                    EIOBoardData.DASettings.GuestPopupNotificationSelectedMode = GuestPopupNotificationMode.AllGuests;
                else if (rbOnlyIfGroupManager.Checked)
                    EIOBoardData.DASettings.GuestPopupNotificationSelectedMode = GuestPopupNotificationMode.OnlyIfGroupManage;
                else
                    EIOBoardData.DASettings.GuestPopupNotificationSelectedMode = GuestPopupNotificationMode.OnlyGuestsWhoAskToSeeMe;
                // GroupWise is used only when its radio is checked; any other state selects
                // Outlook.
                EIOBoardData.DASettings.SynchronizationInterface = rbNovellGroupWise.Checked ? SynchronizationInterface.GroupWise : SynchronizationInterface.Outlook;
                EIOBoardData.DASettings.DALRETROKey = lblDALRETROActivation.Tag as string;
                // The provider name is written only when override is ticked and a provider is
                // selected. Unticking override does not clear the stored name.
                if (chkOverrideProvider.Checked && cbTSPProvider.SelectedItemName != null)
                    EIOBoardData.DASettings.OverriddenProviderName = Convert.ToString(cbTSPProvider.SelectedItemName);
                // Each status list writes through its setter from StatusListSetters. A list with
                // no selection leaves its setting unchanged.
                foreach (KeyValuePair<AdvComboBox, Action<int>> list in StatusListSetters())
                {
                    // The tag can be -1 (previous status) for the lists that offer it, and it is
                    // passed through unchanged.
                    if (list.Key.SelectedItemTag != null)
                        list.Value(Convert.ToInt32(list.Key.SelectedItemTag));
                }
                // The column boxes carry a BDCustomColumns in their Tag. Only a box whose state
                // differs from the stored visibility is written, and other controls in the panel
                // are skipped.
                foreach (Control control in tableLayoutPanelStandardColumns.Controls)
                {
                    CheckBox column = control as CheckBox;
                    if (column != null && column.Tag is BDCustomColumns && column.Checked != EIOBoardData.DASettings.GetStandardColumnsVisible((BDCustomColumns)column.Tag))
                        EIOBoardData.DASettings.SetStandardColumnsVisible((BDCustomColumns)column.Tag, column.Checked);
                }
                // The toolbar tab holds a pair of boxes per item: "Show ... button" and "in Toolbar"
                // (kept as it is while the form holds it disabled and cleared). Only a change becomes
                // the user's own value, so that what the organisation deploys still reaches the rest.
                foreach (Control control in tableLayoutPanelToolBar.Controls)
                {
                    // Controls that are not check boxes, or that carry no ToolStripItemClass, are
                    // skipped.
                    CheckBox box = control as CheckBox;
                    ToolStripItemClass item = box != null ? box.Tag as ToolStripItemClass : null;
                    if (item == null)
                        continue;
                    // The two boxes of a pair are told apart by their text, so changing the "in
                    // Toolbar" caption would send those boxes down the other branch.
                    if (box.Text == "in Toolbar")
                    {
                        // A disabled "in Toolbar" box leaves the item's visibility untouched.
                        if (box.Enabled)
                            item.Visible = box.Checked;
                    }
                    else if (box.Checked != (EIOBoardData.DASettings.GetToolStripItemCompletelyVisible(item.Type) ?? false))
                        EIOBoardData.DASettings.SetToolStripItemCompletelyVisible(item.Type, box.Checked);
                }

                // Everything assigned above is persisted in a single call at this point.
                SettingsManager.SaveUserSettings();
                // The |= keeps a restart already requested by Control_ValueChanged, such as after
                // a password change, even when the address and user name stayed the same.
                NeedRestart |= connectionChanged;
                // A board refresh is requested after every successful save, whatever changed.
                NeedBoardRefresh = true;
                // The status message confirms the save to the user.
                EIOBoardData.ManagerThread.StatusMessage = "Settings saved";
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a number box's unreadable text, is shown to the user.
                // Returning false keeps OK from closing the form and keeps Apply enabled.
                AdvMessageBoxExt.Show(ex, "Workplace Error");
                return false;
            }
        }
    }
}
