namespace CydeDor
{
    partial class TelephoneUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelephoneUC));
            this.chkEnableTelephoneSupport = new System.Windows.Forms.CheckBox();
            this.cbTSPProvider = new HelperLibrary.AdvComboBox();
            this.rbServerMode = new System.Windows.Forms.RadioButton();
            this.rbClientMode = new System.Windows.Forms.RadioButton();
            this.lblTSP = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblServerMode = new System.Windows.Forms.Label();
            this.lblClientMode = new System.Windows.Forms.Label();
            this.chkLogCallHistory = new System.Windows.Forms.CheckBox();
            this.chkEnableDialer = new System.Windows.Forms.CheckBox();
            this.btnTAPIConfig = new System.Windows.Forms.Button();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.chkOverride = new System.Windows.Forms.CheckBox();
            this.lblWarningEBServerTAPIisDisabled = new System.Windows.Forms.Label();
            this.lblWarningProviderDisabled = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkEnableTelephoneSupport
            // 
            this.chkEnableTelephoneSupport.AutoSize = true;
            this.chkEnableTelephoneSupport.Location = new System.Drawing.Point(3, 4);
            this.chkEnableTelephoneSupport.Name = "chkEnableTelephoneSupport";
            this.chkEnableTelephoneSupport.Size = new System.Drawing.Size(152, 17);
            this.chkEnableTelephoneSupport.TabIndex = 0;
            this.chkEnableTelephoneSupport.Text = "Enable &Telephone Support";
            this.chkEnableTelephoneSupport.UseVisualStyleBackColor = true;
            this.chkEnableTelephoneSupport.CheckedChanged += new System.EventHandler(this.chkEnableTelephoneSupport_CheckedChanged);
            // 
            // cbTSPProvider
            // 
            this.cbTSPProvider.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbTSPProvider.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbTSPProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTSPProvider.FormattingEnabled = true;
            this.cbTSPProvider.Location = new System.Drawing.Point(215, 209);
            this.cbTSPProvider.Name = "cbTSPProvider";
            this.cbTSPProvider.SelectedItemName = null;
            this.cbTSPProvider.SelectedItemTag = null;
            this.cbTSPProvider.Size = new System.Drawing.Size(189, 21);
            this.cbTSPProvider.TabIndex = 11;
            this.cbTSPProvider.SelectedIndexChanged += new System.EventHandler(this.cbTSPProvider_SelectedIndexChanged);
            // 
            // rbServerMode
            // 
            this.rbServerMode.AutoSize = true;
            this.rbServerMode.Checked = true;
            this.rbServerMode.Location = new System.Drawing.Point(26, 96);
            this.rbServerMode.Name = "rbServerMode";
            this.rbServerMode.Size = new System.Drawing.Size(207, 17);
            this.rbServerMode.TabIndex = 4;
            this.rbServerMode.TabStop = true;
            this.rbServerMode.Text = "Ser&ver Mode (Using Workplace Server)";
            this.rbServerMode.UseVisualStyleBackColor = true;
            this.rbServerMode.CheckedChanged += new System.EventHandler(this.rbServerMode_CheckedChanged);
            // 
            // rbClientMode
            // 
            this.rbClientMode.AutoSize = true;
            this.rbClientMode.Location = new System.Drawing.Point(26, 141);
            this.rbClientMode.Name = "rbClientMode";
            this.rbClientMode.Size = new System.Drawing.Size(81, 17);
            this.rbClientMode.TabIndex = 8;
            this.rbClientMode.TabStop = true;
            this.rbClientMode.Text = "Cl&ient Mode";
            this.rbClientMode.UseVisualStyleBackColor = true;
            this.rbClientMode.CheckedChanged += new System.EventHandler(this.rbServerMode_CheckedChanged);
            // 
            // lblTSP
            // 
            this.lblTSP.AutoSize = true;
            this.lblTSP.Location = new System.Drawing.Point(43, 212);
            this.lblTSP.Name = "lblTSP";
            this.lblTSP.Size = new System.Drawing.Size(166, 13);
            this.lblTSP.TabIndex = 10;
            this.lblTSP.Text = "Default Client TSP Provider Name";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSave.Enabled = false;
            this.btnSave.Image = global::CydeDor.Properties.Resources.FloppyDisk16;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(345, 408);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 24);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(275, 434);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(215, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "(Any change in this screen requires relogin)";
            // 
            // lblServerMode
            // 
            this.lblServerMode.AutoSize = true;
            this.lblServerMode.Location = new System.Drawing.Point(42, 119);
            this.lblServerMode.Name = "lblServerMode";
            this.lblServerMode.Size = new System.Drawing.Size(665, 13);
            this.lblServerMode.TabIndex = 7;
            this.lblServerMode.Text = "Select this option to have the server update your status even when your computer is not on.  All TAPI events are handled by the server.";
            // 
            // lblClientMode
            // 
            this.lblClientMode.Location = new System.Drawing.Point(43, 162);
            this.lblClientMode.Name = "lblClientMode";
            this.lblClientMode.Size = new System.Drawing.Size(692, 47);
            this.lblClientMode.TabIndex = 9;
            this.lblClientMode.Text = resources.GetString("lblClientMode.Text");
            // 
            // chkLogCallHistory
            // 
            this.chkLogCallHistory.AutoSize = true;
            this.chkLogCallHistory.Location = new System.Drawing.Point(26, 27);
            this.chkLogCallHistory.Name = "chkLogCallHistory";
            this.chkLogCallHistory.Size = new System.Drawing.Size(100, 17);
            this.chkLogCallHistory.TabIndex = 1;
            this.chkLogCallHistory.Text = "Log Call History";
            this.chkLogCallHistory.UseVisualStyleBackColor = true;
            this.chkLogCallHistory.CheckedChanged += new System.EventHandler(this.rbServerMode_CheckedChanged);
            // 
            // chkEnableDialer
            // 
            this.chkEnableDialer.AutoSize = true;
            this.chkEnableDialer.Location = new System.Drawing.Point(26, 50);
            this.chkEnableDialer.Name = "chkEnableDialer";
            this.chkEnableDialer.Size = new System.Drawing.Size(88, 17);
            this.chkEnableDialer.TabIndex = 2;
            this.chkEnableDialer.Text = "Enable Dialer";
            this.chkEnableDialer.UseVisualStyleBackColor = true;
            this.chkEnableDialer.CheckedChanged += new System.EventHandler(this.rbServerMode_CheckedChanged);
            // 
            // btnTAPIConfig
            // 
            this.btnTAPIConfig.Location = new System.Drawing.Point(607, 90);
            this.btnTAPIConfig.Name = "btnTAPIConfig";
            this.btnTAPIConfig.Size = new System.Drawing.Size(100, 24);
            this.btnTAPIConfig.TabIndex = 6;
            this.btnTAPIConfig.Text = "Con&figure";
            this.btnTAPIConfig.UseVisualStyleBackColor = true;
            this.btnTAPIConfig.Visible = false;
            this.btnTAPIConfig.Click += new System.EventHandler(this.btnTAPIConfig_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid1.CommandsDisabledLinkColor = System.Drawing.Color.Black;
            this.propertyGrid1.HelpVisible = false;
            this.propertyGrid1.Location = new System.Drawing.Point(26, 236);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid1.Size = new System.Drawing.Size(709, 166);
            this.propertyGrid1.TabIndex = 13;
            this.propertyGrid1.ToolbarVisible = false;
            // 
            // chkOverride
            // 
            this.chkOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkOverride.AutoSize = true;
            this.chkOverride.Location = new System.Drawing.Point(26, 73);
            this.chkOverride.Name = "chkOverride";
            this.chkOverride.Size = new System.Drawing.Size(191, 17);
            this.chkOverride.TabIndex = 3;
            this.chkOverride.Text = "Enable Users To Override Provider";
            this.chkOverride.UseVisualStyleBackColor = true;
            this.chkOverride.CheckedChanged += new System.EventHandler(this.rbServerMode_CheckedChanged);
            // 
            // lblWarningEBServerTAPIisDisabled
            // 
            this.lblWarningEBServerTAPIisDisabled.AutoSize = true;
            this.lblWarningEBServerTAPIisDisabled.ForeColor = System.Drawing.Color.Red;
            this.lblWarningEBServerTAPIisDisabled.Location = new System.Drawing.Point(237, 98);
            this.lblWarningEBServerTAPIisDisabled.Name = "lblWarningEBServerTAPIisDisabled";
            this.lblWarningEBServerTAPIisDisabled.Size = new System.Drawing.Size(195, 13);
            this.lblWarningEBServerTAPIisDisabled.TabIndex = 5;
            this.lblWarningEBServerTAPIisDisabled.Text = "TAPI is not enabled in Workplace Server";
            // 
            // lblWarningProviderDisabled
            // 
            this.lblWarningProviderDisabled.AutoSize = true;
            this.lblWarningProviderDisabled.ForeColor = System.Drawing.Color.Red;
            this.lblWarningProviderDisabled.Location = new System.Drawing.Point(410, 212);
            this.lblWarningProviderDisabled.Name = "lblWarningProviderDisabled";
            this.lblWarningProviderDisabled.Size = new System.Drawing.Size(309, 13);
            this.lblWarningProviderDisabled.TabIndex = 12;
            this.lblWarningProviderDisabled.Text = "TSP Provider cannot be changed because the Outlook is 64 bit.";
            // 
            // TelephoneUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblWarningProviderDisabled);
            this.Controls.Add(this.lblWarningEBServerTAPIisDisabled);
            this.Controls.Add(this.chkOverride);
            this.Controls.Add(this.btnTAPIConfig);
            this.Controls.Add(this.chkEnableDialer);
            this.Controls.Add(this.chkLogCallHistory);
            this.Controls.Add(this.lblClientMode);
            this.Controls.Add(this.lblServerMode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.rbClientMode);
            this.Controls.Add(this.rbServerMode);
            this.Controls.Add(this.cbTSPProvider);
            this.Controls.Add(this.chkEnableTelephoneSupport);
            this.Controls.Add(this.lblTSP);
            this.Controls.Add(this.propertyGrid1);
            this.Name = "TelephoneUC";
            this.Size = new System.Drawing.Size(765, 462);
            this.Load += new System.EventHandler(this.TelephoneUC_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkEnableTelephoneSupport;
        private HelperLibrary.AdvComboBox cbTSPProvider;
        private System.Windows.Forms.RadioButton rbServerMode;
        private System.Windows.Forms.RadioButton rbClientMode;
        private System.Windows.Forms.Label lblTSP;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblServerMode;
        private System.Windows.Forms.Label lblClientMode;
        private System.Windows.Forms.CheckBox chkLogCallHistory;
        private System.Windows.Forms.CheckBox chkEnableDialer;
        private System.Windows.Forms.Button btnTAPIConfig;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.CheckBox chkOverride;
        private System.Windows.Forms.Label lblWarningEBServerTAPIisDisabled;
        private System.Windows.Forms.Label lblWarningProviderDisabled;
    }
}
