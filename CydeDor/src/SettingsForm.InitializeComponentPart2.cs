/*
 * Lays out the chat-font, update-status and default-status settings controls, routing most change
 * events to shared handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;
using EBLP;
using DevExpress.XtraGrid.Columns;

namespace CydeDor
{
    public partial class SettingsForm : Form
    {
        private void InitializeComponentPart2()
        {
            this.gbChatFont.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gbChatFont.Controls.Add(this.lblChatInfo);
            this.gbChatFont.Controls.Add(this.linkLabelChatLicense);
            this.gbChatFont.Controls.Add(this.lblChatSample);
            this.gbChatFont.Controls.Add(this.btnChatFont);
            this.gbChatFont.Controls.Add(this.btnChatColor);
            this.gbChatFont.Location = new System.Drawing.Point(3, 222);
            this.gbChatFont.Name = "gbChatFont";
            this.gbChatFont.Size = new System.Drawing.Size(479, 328);
            this.gbChatFont.TabIndex = 10;
            this.gbChatFont.TabStop = false;
            this.gbChatFont.Text = "Chat Font";
            // 
            // lblChatInfo
            // 
            this.lblChatInfo.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.lblChatInfo.AutoSize = true;
            this.lblChatInfo.Location = new System.Drawing.Point(6, 303);
            this.lblChatInfo.Name = "lblChatInfo";
            this.lblChatInfo.Size = new System.Drawing.Size(50, 13);
            this.lblChatInfo.TabIndex = 3;
            this.lblChatInfo.Text = "Chat Info";
            // 
            // linkLabelChatLicense
            // 
            this.linkLabelChatLicense.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.linkLabelChatLicense.AutoSize = true;
            this.linkLabelChatLicense.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.linkLabelChatLicense.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.linkLabelChatLicense.LinkColor = System.Drawing.Color.Maroon;
            this.linkLabelChatLicense.Location = new System.Drawing.Point(7, 303);
            this.linkLabelChatLicense.Name = "linkLabelChatLicense";
            this.linkLabelChatLicense.Size = new System.Drawing.Size(317, 13);
            this.linkLabelChatLicense.TabIndex = 4;
            this.linkLabelChatLicense.TabStop = true;
            this.linkLabelChatLicense.Text = "Sorry, this feature is not licensed, please contact sales.";
            this.linkLabelChatLicense.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelChatLicense_LinkClicked);
            // 
            // lblChatSample
            // 
            this.lblChatSample.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.lblChatSample.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblChatSample.Location = new System.Drawing.Point(7, 49);
            this.lblChatSample.Name = "lblChatSample";
            this.lblChatSample.Size = new System.Drawing.Size(466, 249);
            this.lblChatSample.TabIndex = 2;
            this.lblChatSample.Text = "Sample";
            this.lblChatSample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnChatFont
            // 
            this.btnChatFont.Image = global::CydeDor.Properties.Resources.Font16;
            this.btnChatFont.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChatFont.Location = new System.Drawing.Point(6, 19);
            this.btnChatFont.Name = "btnChatFont";
            this.btnChatFont.Size = new System.Drawing.Size(75, 24);
            this.btnChatFont.TabIndex = 0;
            this.btnChatFont.Text = "Font";
            this.btnChatFont.UseVisualStyleBackColor = true;
            this.btnChatFont.Click += new System.EventHandler(this.btnChatFont_Click);
            // 
            // btnChatColor
            // 
            this.btnChatColor.Image = global::CydeDor.Properties.Resources.Color16;
            this.btnChatColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChatColor.Location = new System.Drawing.Point(87, 19);
            this.btnChatColor.Name = "btnChatColor";
            this.btnChatColor.Size = new System.Drawing.Size(75, 24);
            this.btnChatColor.TabIndex = 1;
            this.btnChatColor.Text = "Color";
            this.btnChatColor.UseVisualStyleBackColor = true;
            this.btnChatColor.Click += new System.EventHandler(this.btnChatColor_Click);
            // 
            // cbAlwaysOpenMinimized
            // 
            this.cbAlwaysOpenMinimized.AutoSize = true;
            this.cbAlwaysOpenMinimized.Location = new System.Drawing.Point(9, 80);
            this.cbAlwaysOpenMinimized.Name = "cbAlwaysOpenMinimized";
            this.cbAlwaysOpenMinimized.Size = new System.Drawing.Size(134, 17);
            this.cbAlwaysOpenMinimized.TabIndex = 3;
            this.cbAlwaysOpenMinimized.Text = "Always open minimized";
            this.cbAlwaysOpenMinimized.UseVisualStyleBackColor = true;
            this.cbAlwaysOpenMinimized.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbDisplayDateTimeStamp
            // 
            this.cbDisplayDateTimeStamp.AutoSize = true;
            this.cbDisplayDateTimeStamp.Location = new System.Drawing.Point(9, 57);
            this.cbDisplayDateTimeStamp.Name = "cbDisplayDateTimeStamp";
            this.cbDisplayDateTimeStamp.Size = new System.Drawing.Size(145, 17);
            this.cbDisplayDateTimeStamp.TabIndex = 2;
            this.cbDisplayDateTimeStamp.Text = "Display Date/Time stamp";
            this.cbDisplayDateTimeStamp.UseVisualStyleBackColor = true;
            this.cbDisplayDateTimeStamp.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 175);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(279, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Incoming Chat Sound (Empty uses default Window beep):";
            // 
            // tpUpdatestatusButton
            // 
            this.tpUpdatestatusButton.Controls.Add(this.lblSkipWeekendsComment);
            this.tpUpdatestatusButton.Controls.Add(this.chkButton4SkipWeekends);
            this.tpUpdatestatusButton.Controls.Add(this.chkButton3SkipWeekends);
            this.tpUpdatestatusButton.Controls.Add(this.chkButton2SkipWeekends);
            this.tpUpdatestatusButton.Controls.Add(this.chkButton1SkipWeekends);
            this.tpUpdatestatusButton.Controls.Add(this.cmbButton1Type);
            this.tpUpdatestatusButton.Controls.Add(this.cmbButton2Type);
            this.tpUpdatestatusButton.Controls.Add(this.cmbButton3Type);
            this.tpUpdatestatusButton.Controls.Add(this.cmbButton4Type);
            this.tpUpdatestatusButton.Controls.Add(this.dtpbutton4);
            this.tpUpdatestatusButton.Controls.Add(this.dtpbutton3);
            this.tpUpdatestatusButton.Controls.Add(this.dtpbutton2);
            this.tpUpdatestatusButton.Controls.Add(this.dtpbutton1);
            this.tpUpdatestatusButton.Controls.Add(this.txtbutton4num);
            this.tpUpdatestatusButton.Controls.Add(this.txtbutton3num);
            this.tpUpdatestatusButton.Controls.Add(this.txtbutton2num);
            this.tpUpdatestatusButton.Controls.Add(this.txtbutton1num);
            this.tpUpdatestatusButton.Controls.Add(this.lblButton4);
            this.tpUpdatestatusButton.Controls.Add(this.lblButton3);
            this.tpUpdatestatusButton.Controls.Add(this.lblButton2);
            this.tpUpdatestatusButton.Controls.Add(this.lblButton1);
            this.tpUpdatestatusButton.Location = new System.Drawing.Point(4, 22);
            this.tpUpdatestatusButton.Name = "tpUpdatestatusButton";
            this.tpUpdatestatusButton.Padding = new System.Windows.Forms.Padding(3);
            this.tpUpdatestatusButton.Size = new System.Drawing.Size(485, 553);
            this.tpUpdatestatusButton.TabIndex = 5;
            this.tpUpdatestatusButton.Text = "Update Status";
            this.tpUpdatestatusButton.UseVisualStyleBackColor = true;
            // 
            // lblSkipWeekendsComment
            // 
            this.lblSkipWeekendsComment.AutoSize = true;
            this.lblSkipWeekendsComment.Location = new System.Drawing.Point(12, 523);
            this.lblSkipWeekendsComment.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSkipWeekendsComment.Name = "lblSkipWeekendsComment";
            this.lblSkipWeekendsComment.Size = new System.Drawing.Size(288, 13);
            this.lblSkipWeekendsComment.TabIndex = 20;
            this.lblSkipWeekendsComment.Text = "*Note: Weekends currently consist of Saturday and Sunday";
            // 
            // chkButton4SkipWeekends
            // 
            this.chkButton4SkipWeekends.AutoSize = true;
            this.chkButton4SkipWeekends.Location = new System.Drawing.Point(256, 218);
            this.chkButton4SkipWeekends.Margin = new System.Windows.Forms.Padding(2);
            this.chkButton4SkipWeekends.Name = "chkButton4SkipWeekends";
            this.chkButton4SkipWeekends.Size = new System.Drawing.Size(102, 17);
            this.chkButton4SkipWeekends.TabIndex = 19;
            this.chkButton4SkipWeekends.Text = "Skip Weekends";
            this.chkButton4SkipWeekends.UseVisualStyleBackColor = true;
            this.chkButton4SkipWeekends.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkButton3SkipWeekends
            // 
            this.chkButton3SkipWeekends.AutoSize = true;
            this.chkButton3SkipWeekends.Location = new System.Drawing.Point(256, 159);
            this.chkButton3SkipWeekends.Margin = new System.Windows.Forms.Padding(2);
            this.chkButton3SkipWeekends.Name = "chkButton3SkipWeekends";
            this.chkButton3SkipWeekends.Size = new System.Drawing.Size(102, 17);
            this.chkButton3SkipWeekends.TabIndex = 18;
            this.chkButton3SkipWeekends.Text = "Skip Weekends";
            this.chkButton3SkipWeekends.UseVisualStyleBackColor = true;
            this.chkButton3SkipWeekends.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkButton2SkipWeekends
            // 
            this.chkButton2SkipWeekends.AutoSize = true;
            this.chkButton2SkipWeekends.Location = new System.Drawing.Point(256, 102);
            this.chkButton2SkipWeekends.Margin = new System.Windows.Forms.Padding(2);
            this.chkButton2SkipWeekends.Name = "chkButton2SkipWeekends";
            this.chkButton2SkipWeekends.Size = new System.Drawing.Size(102, 17);
            this.chkButton2SkipWeekends.TabIndex = 17;
            this.chkButton2SkipWeekends.Text = "Skip Weekends";
            this.chkButton2SkipWeekends.UseVisualStyleBackColor = true;
            this.chkButton2SkipWeekends.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkButton1SkipWeekends
            // 
            this.chkButton1SkipWeekends.AutoSize = true;
            this.chkButton1SkipWeekends.Location = new System.Drawing.Point(256, 46);
            this.chkButton1SkipWeekends.Margin = new System.Windows.Forms.Padding(2);
            this.chkButton1SkipWeekends.Name = "chkButton1SkipWeekends";
            this.chkButton1SkipWeekends.Size = new System.Drawing.Size(102, 17);
            this.chkButton1SkipWeekends.TabIndex = 16;
            this.chkButton1SkipWeekends.Text = "Skip Weekends";
            this.chkButton1SkipWeekends.UseVisualStyleBackColor = true;
            this.chkButton1SkipWeekends.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cmbButton1Type
            // 
            this.cmbButton1Type.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.cmbButton1Type.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cmbButton1Type.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbButton1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbButton1Type.FormattingEnabled = true;
            this.cmbButton1Type.Location = new System.Drawing.Point(164, 20);
            this.cmbButton1Type.Name = "cmbButton1Type";
            this.cmbButton1Type.SelectedItemName = null;
            this.cmbButton1Type.SelectedItemTag = null;
            this.cmbButton1Type.Size = new System.Drawing.Size(194, 21);
            this.cmbButton1Type.TabIndex = 2;
            this.cmbButton1Type.SelectedIndexChanged += new EventHandler(this.Control_ValueChanged);
            // 
            // cmbButton2Type
            // 
            this.cmbButton2Type.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.cmbButton2Type.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cmbButton2Type.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbButton2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbButton2Type.FormattingEnabled = true;
            this.cmbButton2Type.Location = new System.Drawing.Point(164, 76);
            this.cmbButton2Type.Name = "cmbButton2Type";
            this.cmbButton2Type.SelectedItemName = null;
            this.cmbButton2Type.SelectedItemTag = null;
            this.cmbButton2Type.Size = new System.Drawing.Size(194, 21);
            this.cmbButton2Type.TabIndex = 6;
            this.cmbButton2Type.SelectedIndexChanged += new EventHandler(this.Control_ValueChanged);
            // 
            // cmbButton3Type
            // 
            this.cmbButton3Type.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.cmbButton3Type.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cmbButton3Type.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbButton3Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbButton3Type.FormattingEnabled = true;
            this.cmbButton3Type.Location = new System.Drawing.Point(164, 134);
            this.cmbButton3Type.Name = "cmbButton3Type";
            this.cmbButton3Type.SelectedItemName = null;
            this.cmbButton3Type.SelectedItemTag = null;
            this.cmbButton3Type.Size = new System.Drawing.Size(194, 21);
            this.cmbButton3Type.TabIndex = 10;
            this.cmbButton3Type.SelectedIndexChanged += new EventHandler(this.Control_ValueChanged);
            // 
            // cmbButton4Type
            // 
            this.cmbButton4Type.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.cmbButton4Type.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cmbButton4Type.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbButton4Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbButton4Type.FormattingEnabled = true;
            this.cmbButton4Type.Location = new System.Drawing.Point(164, 192);
            this.cmbButton4Type.Name = "cmbButton4Type";
            this.cmbButton4Type.SelectedItemName = null;
            this.cmbButton4Type.SelectedItemTag = null;
            this.cmbButton4Type.Size = new System.Drawing.Size(194, 21);
            this.cmbButton4Type.TabIndex = 14;
            this.cmbButton4Type.SelectedIndexChanged += new EventHandler(this.Control_ValueChanged);
            // 
            // dtpbutton4
            // 
            this.dtpbutton4.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right));
            this.dtpbutton4.CustomFormat = "hh:mm tt";
            this.dtpbutton4.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpbutton4.Location = new System.Drawing.Point(164, 217);
            this.dtpbutton4.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpbutton4.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpbutton4.Name = "dtpbutton4";
            this.dtpbutton4.ShowUpDown = true;
            this.dtpbutton4.Size = new System.Drawing.Size(83, 20);
            this.dtpbutton4.TabIndex = 15;
            this.dtpbutton4.Value = new System.DateTime(1900, 1, 1, 9, 0, 0, 0);
            this.dtpbutton4.Visible = false;
            this.dtpbutton4.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // dtpbutton3
            // 
            this.dtpbutton3.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right));
            this.dtpbutton3.CustomFormat = "hh:mm tt";
            this.dtpbutton3.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpbutton3.Location = new System.Drawing.Point(164, 159);
            this.dtpbutton3.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpbutton3.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpbutton3.Name = "dtpbutton3";
            this.dtpbutton3.ShowUpDown = true;
            this.dtpbutton3.Size = new System.Drawing.Size(83, 20);
            this.dtpbutton3.TabIndex = 11;
            this.dtpbutton3.Value = new System.DateTime(1900, 1, 1, 8, 0, 0, 0);
            this.dtpbutton3.Visible = false;
            this.dtpbutton3.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // dtpbutton2
            // 
            this.dtpbutton2.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right));
            this.dtpbutton2.CustomFormat = "hh:mm tt";
            this.dtpbutton2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpbutton2.Location = new System.Drawing.Point(164, 102);
            this.dtpbutton2.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpbutton2.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpbutton2.Name = "dtpbutton2";
            this.dtpbutton2.ShowUpDown = true;
            this.dtpbutton2.Size = new System.Drawing.Size(83, 20);
            this.dtpbutton2.TabIndex = 7;
            this.dtpbutton2.Value = new System.DateTime(1900, 1, 1, 8, 0, 0, 0);
            this.dtpbutton2.Visible = false;
            this.dtpbutton2.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // dtpbutton1
            // 
            this.dtpbutton1.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right));
            this.dtpbutton1.CustomFormat = "hh:mm tt";
            this.dtpbutton1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpbutton1.Location = new System.Drawing.Point(164, 46);
            this.dtpbutton1.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtpbutton1.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpbutton1.Name = "dtpbutton1";
            this.dtpbutton1.ShowUpDown = true;
            this.dtpbutton1.Size = new System.Drawing.Size(83, 20);
            this.dtpbutton1.TabIndex = 3;
            this.dtpbutton1.Value = new System.DateTime(1900, 1, 1, 8, 0, 0, 0);
            this.dtpbutton1.Visible = false;
            this.dtpbutton1.ValueChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // txtbutton4num
            // 
            this.txtbutton4num.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
            this.txtbutton4num.Location = new System.Drawing.Point(102, 193);
            this.txtbutton4num.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.txtbutton4num.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtbutton4num.Name = "txtbutton4num";
            this.txtbutton4num.Size = new System.Drawing.Size(47, 20);
            this.txtbutton4num.TabIndex = 13;
            this.txtbutton4num.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtbutton4num.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.txtbutton4num.KeyPress += new KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // txtbutton3num
            // 
            this.txtbutton3num.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
            this.txtbutton3num.Location = new System.Drawing.Point(102, 135);
            this.txtbutton3num.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.txtbutton3num.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtbutton3num.Name = "txtbutton3num";
            this.txtbutton3num.Size = new System.Drawing.Size(48, 20);
            this.txtbutton3num.TabIndex = 9;
            this.txtbutton3num.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.txtbutton3num.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.txtbutton3num.KeyPress += new KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // txtbutton2num
            // 
            this.txtbutton2num.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
            this.txtbutton2num.Location = new System.Drawing.Point(103, 77);
            this.txtbutton2num.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.txtbutton2num.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtbutton2num.Name = "txtbutton2num";
            this.txtbutton2num.Size = new System.Drawing.Size(47, 20);
            this.txtbutton2num.TabIndex = 5;
            this.txtbutton2num.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.txtbutton2num.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.txtbutton2num.KeyPress += new KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // txtbutton1num
            // 
            this.txtbutton1num.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left));
            this.txtbutton1num.Location = new System.Drawing.Point(103, 20);
            this.txtbutton1num.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.txtbutton1num.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtbutton1num.Name = "txtbutton1num";
            this.txtbutton1num.Size = new System.Drawing.Size(46, 20);
            this.txtbutton1num.TabIndex = 1;
            this.txtbutton1num.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtbutton1num.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.txtbutton1num.KeyPress += new KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // lblButton4
            // 
            this.lblButton4.AutoSize = true;
            this.lblButton4.Location = new System.Drawing.Point(12, 194);
            this.lblButton4.Name = "lblButton4";
            this.lblButton4.Size = new System.Drawing.Size(79, 13);
            this.lblButton4.TabIndex = 12;
            this.lblButton4.Text = "Button 4 format";
            // 
            // lblButton3
            // 
            this.lblButton3.AutoSize = true;
            this.lblButton3.Location = new System.Drawing.Point(12, 136);
            this.lblButton3.Name = "lblButton3";
            this.lblButton3.Size = new System.Drawing.Size(79, 13);
            this.lblButton3.TabIndex = 8;
            this.lblButton3.Text = "Button 3 format";
            // 
            // lblButton2
            // 
            this.lblButton2.AutoSize = true;
            this.lblButton2.Location = new System.Drawing.Point(12, 79);
            this.lblButton2.Name = "lblButton2";
            this.lblButton2.Size = new System.Drawing.Size(79, 13);
            this.lblButton2.TabIndex = 4;
            this.lblButton2.Text = "Button 2 format";
            // 
            // lblButton1
            // 
            this.lblButton1.AutoSize = true;
            this.lblButton1.Location = new System.Drawing.Point(12, 22);
            this.lblButton1.Name = "lblButton1";
            this.lblButton1.Size = new System.Drawing.Size(79, 13);
            this.lblButton1.TabIndex = 0;
            this.lblButton1.Text = "Button 1 format";
            // 
            // tpDefaultStatuses
            // 
            this.tpDefaultStatuses.AutoScroll = true;
            this.tpDefaultStatuses.Controls.Add(this.gbDefaultStatus);
            this.tpDefaultStatuses.Location = new System.Drawing.Point(4, 22);
            this.tpDefaultStatuses.Name = "tpDefaultStatuses";
            this.tpDefaultStatuses.Size = new System.Drawing.Size(485, 553);
            this.tpDefaultStatuses.TabIndex = 4;
            this.tpDefaultStatuses.Text = "Default Status";
            this.tpDefaultStatuses.UseVisualStyleBackColor = true;
            // 
            // gbDefaultStatus
            // 
            this.gbDefaultStatus.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
            this.gbDefaultStatus.Controls.Add(this.panel1);
            this.gbDefaultStatus.Enabled = false;
            this.gbDefaultStatus.Location = new System.Drawing.Point(6, 3);
            this.gbDefaultStatus.Name = "gbDefaultStatus";
            this.gbDefaultStatus.Size = new System.Drawing.Size(473, 547);
            this.gbDefaultStatus.TabIndex = 0;
            this.gbDefaultStatus.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.chkRoundReturnTimeToNextHalfHour);
            this.panel1.Controls.Add(this.chkAcceptNewStatusChange);
            this.panel1.Controls.Add(this.tbTimeoutToAcceptNewStatusChange);
            this.panel1.Controls.Add(this.groupBox9);
            this.panel1.Controls.Add(this.groupBox8);
            this.panel1.Controls.Add(this.gbSystemEvents);
            this.panel1.Controls.Add(this.gbTelephoneIntegration);
            this.panel1.Controls.Add(this.chkTimeoutToAcceptNewStatusChange);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(467, 528);
            this.panel1.TabIndex = 0;
            // 
            // chkRoundReturnTimeToNextHalfHour
            // 
            this.chkRoundReturnTimeToNextHalfHour.AutoSize = true;
            this.chkRoundReturnTimeToNextHalfHour.Location = new System.Drawing.Point(7, 57);
            this.chkRoundReturnTimeToNextHalfHour.Name = "chkRoundReturnTimeToNextHalfHour";
            this.chkRoundReturnTimeToNextHalfHour.Size = new System.Drawing.Size(218, 17);
            this.chkRoundReturnTimeToNextHalfHour.TabIndex = 3;
            this.chkRoundReturnTimeToNextHalfHour.Text = "Round Returning Time to Next Half Hour";
            this.chkRoundReturnTimeToNextHalfHour.UseVisualStyleBackColor = true;
            this.chkRoundReturnTimeToNextHalfHour.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // chkAcceptNewStatusChange
            // 
            this.chkAcceptNewStatusChange.AutoSize = true;
            this.chkAcceptNewStatusChange.Enabled = false;
            this.chkAcceptNewStatusChange.Location = new System.Drawing.Point(29, 34);
            this.chkAcceptNewStatusChange.Name = "chkAcceptNewStatusChange";
            this.chkAcceptNewStatusChange.Size = new System.Drawing.Size(225, 17);
            this.chkAcceptNewStatusChange.TabIndex = 2;
            this.chkAcceptNewStatusChange.Text = "Accept the new status after timeout period";
            this.chkAcceptNewStatusChange.UseVisualStyleBackColor = true;
            this.chkAcceptNewStatusChange.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // tbTimeoutToAcceptNewStatusChange
            // 
            this.tbTimeoutToAcceptNewStatusChange.Enabled = false;
            this.tbTimeoutToAcceptNewStatusChange.Location = new System.Drawing.Point(374, 9);
            this.tbTimeoutToAcceptNewStatusChange.Name = "tbTimeoutToAcceptNewStatusChange";
            this.tbTimeoutToAcceptNewStatusChange.Size = new System.Drawing.Size(39, 20);
            this.tbTimeoutToAcceptNewStatusChange.TabIndex = 1;
            this.tbTimeoutToAcceptNewStatusChange.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.tbTimeoutToAcceptNewStatusChange.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.tbTimeoutToAcceptNewStatusChange.KeyPress += new KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.cbDefLginStatus);
            this.groupBox9.Controls.Add(this.combLogout);
            this.groupBox9.Controls.Add(this.combLogin);
            this.groupBox9.Controls.Add(this.cbLogoutUpdateStatus);
            this.groupBox9.Controls.Add(this.cbLoginUpdateStatus);
            this.groupBox9.Controls.Add(this.cbDefLogoutStatus);
            this.groupBox9.Controls.Add(this.lblDefLoginStatus2);
            this.groupBox9.Controls.Add(this.label11);
            this.groupBox9.Location = new System.Drawing.Point(6, 80);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(429, 122);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Log on and Log off";
            // 
            // cbDefLginStatus
            // 
            this.cbDefLginStatus.AutoSize = true;
            this.cbDefLginStatus.Location = new System.Drawing.Point(9, 19);
            this.cbDefLginStatus.Name = "cbDefLginStatus";
            this.cbDefLginStatus.Size = new System.Drawing.Size(103, 17);
            this.cbDefLginStatus.TabIndex = 0;
            this.cbDefLginStatus.Text = "Set my Status to";
            this.cbDefLginStatus.UseVisualStyleBackColor = true;
            this.cbDefLginStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // combLogout
            // 
            this.combLogout.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combLogout.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combLogout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combLogout.Enabled = false;
            this.combLogout.FormattingEnabled = true;
            this.combLogout.Location = new System.Drawing.Point(123, 68);
            this.combLogout.Name = "combLogout";
            this.combLogout.SelectedItemName = null;
            this.combLogout.SelectedItemTag = null;
            this.combLogout.Size = new System.Drawing.Size(123, 21);
            this.combLogout.TabIndex = 5;
            this.combLogout.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // combLogin
            // 
            this.combLogin.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combLogin.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combLogin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combLogin.Enabled = false;
            this.combLogin.FormattingEnabled = true;
            this.combLogin.Location = new System.Drawing.Point(123, 17);
            this.combLogin.Name = "combLogin";
            this.combLogin.SelectedItemName = null;
            this.combLogin.SelectedItemTag = null;
            this.combLogin.Size = new System.Drawing.Size(123, 21);
            this.combLogin.TabIndex = 1;
            this.combLogin.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // cbLogoutUpdateStatus
            // 
            this.cbLogoutUpdateStatus.AutoSize = true;
            this.cbLogoutUpdateStatus.Enabled = false;
            this.cbLogoutUpdateStatus.Location = new System.Drawing.Point(123, 93);
            this.cbLogoutUpdateStatus.Name = "cbLogoutUpdateStatus";
            this.cbLogoutUpdateStatus.Size = new System.Drawing.Size(126, 17);
            this.cbLogoutUpdateStatus.TabIndex = 7;
            this.cbLogoutUpdateStatus.Text = "Prompt when I log off";
            this.cbLogoutUpdateStatus.UseVisualStyleBackColor = true;
            this.cbLogoutUpdateStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbLoginUpdateStatus
            // 
            this.cbLoginUpdateStatus.AutoSize = true;
            this.cbLoginUpdateStatus.Enabled = false;
            this.cbLoginUpdateStatus.Location = new System.Drawing.Point(123, 42);
            this.cbLoginUpdateStatus.Name = "cbLoginUpdateStatus";
            this.cbLoginUpdateStatus.Size = new System.Drawing.Size(126, 17);
            this.cbLoginUpdateStatus.TabIndex = 3;
            this.cbLoginUpdateStatus.Text = "Prompt when I log on";
            this.cbLoginUpdateStatus.UseVisualStyleBackColor = true;
            this.cbLoginUpdateStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbDefLogoutStatus
            // 
            this.cbDefLogoutStatus.AutoSize = true;
            this.cbDefLogoutStatus.Location = new System.Drawing.Point(9, 70);
            this.cbDefLogoutStatus.Name = "cbDefLogoutStatus";
            this.cbDefLogoutStatus.Size = new System.Drawing.Size(103, 17);
            this.cbDefLogoutStatus.TabIndex = 4;
            this.cbDefLogoutStatus.Text = "Set my Status to";
            this.cbDefLogoutStatus.UseVisualStyleBackColor = true;
            this.cbDefLogoutStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // lblDefLoginStatus2
            // 
            this.lblDefLoginStatus2.AutoSize = true;
            this.lblDefLoginStatus2.Location = new System.Drawing.Point(253, 21);
            this.lblDefLoginStatus2.Name = "lblDefLoginStatus2";
            this.lblDefLoginStatus2.Size = new System.Drawing.Size(71, 13);
            this.lblDefLoginStatus2.TabIndex = 2;
            this.lblDefLoginStatus2.Text = "when I log on";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(253, 72);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(135, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "when I log off or shut down";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.txtPromptToChangeStatusPeriod);
            this.groupBox8.Controls.Add(this.label3);
            this.groupBox8.Controls.Add(this.chkDefIdleChangeIfMyStatusIsIn);
            this.groupBox8.Controls.Add(this.cbDefIdleStatus);
            this.groupBox8.Controls.Add(this.cbDefRetFromIdleStatus);
            this.groupBox8.Controls.Add(this.cbRetFromIdleUpdateStatus);
            this.groupBox8.Controls.Add(this.txtInactiveInteval);
            this.groupBox8.Controls.Add(this.combRetFromIdle);
            this.groupBox8.Controls.Add(this.combIdle);
            this.groupBox8.Controls.Add(this.txtInactiveComment);
            this.groupBox8.Controls.Add(this.label22);
            this.groupBox8.Controls.Add(this.label16);
            this.groupBox8.Controls.Add(this.label15);
            this.groupBox8.Controls.Add(this.label13);
            this.groupBox8.Controls.Add(this.chkPromptToChangeStatusWhenReturningFromIdle);
            this.groupBox8.Location = new System.Drawing.Point(6, 208);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(429, 174);
            this.groupBox8.TabIndex = 5;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Mouse and Keyboard Activity";
            // 
            // txtPromptToChangeStatusPeriod
            // 
            this.txtPromptToChangeStatusPeriod.Enabled = false;
            this.txtPromptToChangeStatusPeriod.Location = new System.Drawing.Point(306, 144);
            this.txtPromptToChangeStatusPeriod.Name = "txtPromptToChangeStatusPeriod";
            this.txtPromptToChangeStatusPeriod.Size = new System.Drawing.Size(40, 20);
            this.txtPromptToChangeStatusPeriod.TabIndex = 13;
            this.txtPromptToChangeStatusPeriod.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.txtPromptToChangeStatusPeriod.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.txtPromptToChangeStatusPeriod.KeyPress += new KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(352, 147);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "minutes";
            // 
            // chkDefIdleChangeIfMyStatusIsIn
            // 
            this.chkDefIdleChangeIfMyStatusIsIn.AutoSize = true;
            this.chkDefIdleChangeIfMyStatusIsIn.Enabled = false;
            this.chkDefIdleChangeIfMyStatusIsIn.Location = new System.Drawing.Point(217, 48);
            this.chkDefIdleChangeIfMyStatusIsIn.Name = "chkDefIdleChangeIfMyStatusIsIn";
            this.chkDefIdleChangeIfMyStatusIsIn.Size = new System.Drawing.Size(164, 17);
            this.chkDefIdleChangeIfMyStatusIsIn.TabIndex = 5;
            this.chkDefIdleChangeIfMyStatusIsIn.Text = "Change only if my Status is In";
            this.chkDefIdleChangeIfMyStatusIsIn.UseVisualStyleBackColor = true;
            this.chkDefIdleChangeIfMyStatusIsIn.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbDefIdleStatus
            // 
            this.cbDefIdleStatus.AutoSize = true;
            this.cbDefIdleStatus.Location = new System.Drawing.Point(9, 19);
            this.cbDefIdleStatus.Name = "cbDefIdleStatus";
            this.cbDefIdleStatus.Size = new System.Drawing.Size(103, 17);
            this.cbDefIdleStatus.TabIndex = 0;
            this.cbDefIdleStatus.Text = "Set my Status to";
            this.cbDefIdleStatus.UseVisualStyleBackColor = true;
            this.cbDefIdleStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbDefRetFromIdleStatus
            // 
            this.cbDefRetFromIdleStatus.AutoSize = true;
            this.cbDefRetFromIdleStatus.Enabled = false;
            this.cbDefRetFromIdleStatus.Location = new System.Drawing.Point(9, 99);
            this.cbDefRetFromIdleStatus.Name = "cbDefRetFromIdleStatus";
            this.cbDefRetFromIdleStatus.Size = new System.Drawing.Size(103, 17);
            this.cbDefRetFromIdleStatus.TabIndex = 8;
            this.cbDefRetFromIdleStatus.Text = "Set my Status to";
            this.cbDefRetFromIdleStatus.UseVisualStyleBackColor = true;
            this.cbDefRetFromIdleStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbRetFromIdleUpdateStatus
            // 
            this.cbRetFromIdleUpdateStatus.AutoSize = true;
            this.cbRetFromIdleUpdateStatus.Enabled = false;
            this.cbRetFromIdleUpdateStatus.Location = new System.Drawing.Point(123, 123);
            this.cbRetFromIdleUpdateStatus.Name = "cbRetFromIdleUpdateStatus";
            this.cbRetFromIdleUpdateStatus.Size = new System.Drawing.Size(166, 17);
            this.cbRetFromIdleUpdateStatus.TabIndex = 11;
            this.cbRetFromIdleUpdateStatus.Text = "Prompt when I return from idle";
            this.cbRetFromIdleUpdateStatus.UseVisualStyleBackColor = true;
            this.cbRetFromIdleUpdateStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // txtInactiveInteval
            // 
            this.txtInactiveInteval.Enabled = false;
            this.txtInactiveInteval.Location = new System.Drawing.Point(123, 45);
            this.txtInactiveInteval.Name = "txtInactiveInteval";
            this.txtInactiveInteval.Size = new System.Drawing.Size(39, 20);
            this.txtInactiveInteval.TabIndex = 3;
            this.txtInactiveInteval.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.txtInactiveInteval.TextChanged += new EventHandler(this.txtInactiveInteval_TextChanged);
            this.txtInactiveInteval.Click += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.txtInactiveInteval.KeyPress += new KeyPressEventHandler(this.Digit_KeyPress);
            // 
            // combRetFromIdle
            // 
            this.combRetFromIdle.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combRetFromIdle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combRetFromIdle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combRetFromIdle.Enabled = false;
            this.combRetFromIdle.FormattingEnabled = true;
            this.combRetFromIdle.Location = new System.Drawing.Point(123, 97);
            this.combRetFromIdle.Name = "combRetFromIdle";
            this.combRetFromIdle.SelectedItemName = null;
            this.combRetFromIdle.SelectedItemTag = null;
            this.combRetFromIdle.Size = new System.Drawing.Size(123, 21);
            this.combRetFromIdle.TabIndex = 9;
            this.combRetFromIdle.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // combIdle
            // 
            this.combIdle.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combIdle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combIdle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combIdle.Enabled = false;
            this.combIdle.FormattingEnabled = true;
            this.combIdle.Location = new System.Drawing.Point(123, 17);
            this.combIdle.Name = "combIdle";
            this.combIdle.SelectedItemName = null;
            this.combIdle.SelectedItemTag = null;
            this.combIdle.Size = new System.Drawing.Size(123, 21);
            this.combIdle.TabIndex = 1;
            this.combIdle.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // txtInactiveComment
            // 
            this.txtInactiveComment.Enabled = false;
            this.txtInactiveComment.Location = new System.Drawing.Point(123, 71);
            this.txtInactiveComment.Name = "txtInactiveComment";
            this.txtInactiveComment.Size = new System.Drawing.Size(123, 20);
            this.txtInactiveComment.TabIndex = 7;
            this.txtInactiveComment.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(61, 74);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(51, 13);
            this.label22.TabIndex = 6;
            this.label22.Text = "Comment";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(253, 101);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(111, 13);
            this.label16.TabIndex = 10;
            this.label16.Text = "when I return from idle";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(168, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 13);
            this.label15.TabIndex = 4;
            this.label15.Text = "minutes";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(253, 21);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(114, 13);
            this.label13.TabIndex = 2;
            this.label13.Text = "when I am inactive for ";
            // 
            // chkPromptToChangeStatusWhenReturningFromIdle
            // 
            this.chkPromptToChangeStatusWhenReturningFromIdle.AutoSize = true;
            this.chkPromptToChangeStatusWhenReturningFromIdle.Location = new System.Drawing.Point(9, 146);
            this.chkPromptToChangeStatusWhenReturningFromIdle.Name = "chkPromptToChangeStatusWhenReturningFromIdle";
            this.chkPromptToChangeStatusWhenReturningFromIdle.Size = new System.Drawing.Size(283, 17);
            this.chkPromptToChangeStatusWhenReturningFromIdle.TabIndex = 12;
            this.chkPromptToChangeStatusWhenReturningFromIdle.Text = "Prompt to change Status when returning from Idle after";
            this.chkPromptToChangeStatusWhenReturningFromIdle.UseVisualStyleBackColor = true;
            this.chkPromptToChangeStatusWhenReturningFromIdle.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // gbSystemEvents
            // 
            this.gbSystemEvents.Controls.Add(this.cbSuspendStatus);
            this.gbSystemEvents.Controls.Add(this.cbResumeStatus);
            this.gbSystemEvents.Controls.Add(this.cbShowUpdateStatusOnResume);
            this.gbSystemEvents.Controls.Add(this.combSuspendStatus);
            this.gbSystemEvents.Controls.Add(this.combResumeStatus);
            this.gbSystemEvents.Controls.Add(this.cbLockStatus);
            this.gbSystemEvents.Controls.Add(this.cbUnlockStatus);
            this.gbSystemEvents.Controls.Add(this.cbShowUpdateStatusOnUnlock);
            this.gbSystemEvents.Controls.Add(this.combLockStatus);
            this.gbSystemEvents.Controls.Add(this.combUnlockStatus);
            this.gbSystemEvents.Controls.Add(this.label10);
            this.gbSystemEvents.Controls.Add(this.label18);
            this.gbSystemEvents.Controls.Add(this.lblLock);
            this.gbSystemEvents.Controls.Add(this.lblUnlock);
            this.gbSystemEvents.Location = new System.Drawing.Point(6, 388);
            this.gbSystemEvents.Name = "gbSystemEvents";
            this.gbSystemEvents.Size = new System.Drawing.Size(429, 174);
            this.gbSystemEvents.TabIndex = 6;
            this.gbSystemEvents.TabStop = false;
            this.gbSystemEvents.Text = "System Events";
            // 
            // cbSuspendStatus
            // 
            this.cbSuspendStatus.AutoSize = true;
            this.cbSuspendStatus.Location = new System.Drawing.Point(6, 97);
            this.cbSuspendStatus.Name = "cbSuspendStatus";
            this.cbSuspendStatus.Size = new System.Drawing.Size(103, 17);
            this.cbSuspendStatus.TabIndex = 7;
            this.cbSuspendStatus.Text = "Set my Status to";
            this.cbSuspendStatus.UseVisualStyleBackColor = true;
            this.cbSuspendStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbResumeStatus
            // 
            this.cbResumeStatus.AutoSize = true;
            this.cbResumeStatus.Location = new System.Drawing.Point(6, 124);
            this.cbResumeStatus.Name = "cbResumeStatus";
            this.cbResumeStatus.Size = new System.Drawing.Size(103, 17);
            this.cbResumeStatus.TabIndex = 10;
            this.cbResumeStatus.Text = "Set my Status to";
            this.cbResumeStatus.UseVisualStyleBackColor = true;
            this.cbResumeStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbShowUpdateStatusOnResume
            // 
            this.cbShowUpdateStatusOnResume.AutoSize = true;
            this.cbShowUpdateStatusOnResume.Enabled = false;
            this.cbShowUpdateStatusOnResume.Location = new System.Drawing.Point(121, 147);
            this.cbShowUpdateStatusOnResume.Name = "cbShowUpdateStatusOnResume";
            this.cbShowUpdateStatusOnResume.Size = new System.Drawing.Size(186, 17);
            this.cbShowUpdateStatusOnResume.TabIndex = 13;
            this.cbShowUpdateStatusOnResume.Text = "Prompt when I resume the System";
            this.cbShowUpdateStatusOnResume.UseVisualStyleBackColor = true;
            this.cbShowUpdateStatusOnResume.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // combSuspendStatus
            // 
            this.combSuspendStatus.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combSuspendStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combSuspendStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combSuspendStatus.Enabled = false;
            this.combSuspendStatus.FormattingEnabled = true;
            this.combSuspendStatus.Location = new System.Drawing.Point(121, 95);
            this.combSuspendStatus.Name = "combSuspendStatus";
            this.combSuspendStatus.SelectedItemName = null;
            this.combSuspendStatus.SelectedItemTag = null;
            this.combSuspendStatus.Size = new System.Drawing.Size(123, 21);
            this.combSuspendStatus.TabIndex = 8;
            this.combSuspendStatus.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // combResumeStatus
            // 
            this.combResumeStatus.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combResumeStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combResumeStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combResumeStatus.Enabled = false;
            this.combResumeStatus.FormattingEnabled = true;
            this.combResumeStatus.Location = new System.Drawing.Point(121, 122);
            this.combResumeStatus.Name = "combResumeStatus";
            this.combResumeStatus.SelectedItemName = null;
            this.combResumeStatus.SelectedItemTag = null;
            this.combResumeStatus.Size = new System.Drawing.Size(123, 21);
            this.combResumeStatus.TabIndex = 11;
            this.combResumeStatus.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // cbLockStatus
            // 
            this.cbLockStatus.AutoSize = true;
            this.cbLockStatus.Location = new System.Drawing.Point(6, 19);
            this.cbLockStatus.Name = "cbLockStatus";
            this.cbLockStatus.Size = new System.Drawing.Size(103, 17);
            this.cbLockStatus.TabIndex = 0;
            this.cbLockStatus.Text = "Set my Status to";
            this.cbLockStatus.UseVisualStyleBackColor = true;
            this.cbLockStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbUnlockStatus
            // 
            this.cbUnlockStatus.AutoSize = true;
            this.cbUnlockStatus.Location = new System.Drawing.Point(6, 46);
            this.cbUnlockStatus.Name = "cbUnlockStatus";
            this.cbUnlockStatus.Size = new System.Drawing.Size(103, 17);
            this.cbUnlockStatus.TabIndex = 3;
            this.cbUnlockStatus.Text = "Set my Status to";
            this.cbUnlockStatus.UseVisualStyleBackColor = true;
            this.cbUnlockStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbShowUpdateStatusOnUnlock
            // 
            this.cbShowUpdateStatusOnUnlock.AutoSize = true;
            this.cbShowUpdateStatusOnUnlock.Enabled = false;
            this.cbShowUpdateStatusOnUnlock.Location = new System.Drawing.Point(121, 69);
            this.cbShowUpdateStatusOnUnlock.Name = "cbShowUpdateStatusOnUnlock";
            this.cbShowUpdateStatusOnUnlock.Size = new System.Drawing.Size(184, 17);
            this.cbShowUpdateStatusOnUnlock.TabIndex = 6;
            this.cbShowUpdateStatusOnUnlock.Text = "Prompt when I unlock the System";
            this.cbShowUpdateStatusOnUnlock.UseVisualStyleBackColor = true;
            this.cbShowUpdateStatusOnUnlock.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // combLockStatus
            // 
            this.combLockStatus.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combLockStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combLockStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combLockStatus.Enabled = false;
            this.combLockStatus.FormattingEnabled = true;
            this.combLockStatus.Location = new System.Drawing.Point(121, 17);
            this.combLockStatus.Name = "combLockStatus";
            this.combLockStatus.SelectedItemName = null;
            this.combLockStatus.SelectedItemTag = null;
            this.combLockStatus.Size = new System.Drawing.Size(123, 21);
            this.combLockStatus.TabIndex = 1;
            this.combLockStatus.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // combUnlockStatus
            // 
            this.combUnlockStatus.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combUnlockStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combUnlockStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combUnlockStatus.Enabled = false;
            this.combUnlockStatus.FormattingEnabled = true;
            this.combUnlockStatus.Location = new System.Drawing.Point(121, 44);
            this.combUnlockStatus.Name = "combUnlockStatus";
            this.combUnlockStatus.SelectedItemName = null;
            this.combUnlockStatus.SelectedItemTag = null;
            this.combUnlockStatus.Size = new System.Drawing.Size(123, 21);
            this.combUnlockStatus.TabIndex = 4;
            this.combUnlockStatus.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(251, 99);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(137, 13);
            this.label10.TabIndex = 9;
            this.label10.Text = "when I suspend the System";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(251, 126);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(131, 13);
            this.label18.TabIndex = 12;
            this.label18.Text = "when I resume the System";
            // 
            // lblLock
            // 
            this.lblLock.AutoSize = true;
            this.lblLock.Location = new System.Drawing.Point(251, 21);
            this.lblLock.Name = "lblLock";
            this.lblLock.Size = new System.Drawing.Size(117, 13);
            this.lblLock.TabIndex = 2;
            this.lblLock.Text = "when I lock the System";
            // 
            // lblUnlock
            // 
            this.lblUnlock.AutoSize = true;
            this.lblUnlock.Location = new System.Drawing.Point(251, 48);
            this.lblUnlock.Name = "lblUnlock";
            this.lblUnlock.Size = new System.Drawing.Size(129, 13);
            this.lblUnlock.TabIndex = 5;
            this.lblUnlock.Text = "when I unlock the System";
            // 
            // gbTelephoneIntegration
            // 
            this.gbTelephoneIntegration.Controls.Add(this.lblTAPIMessage);
            this.gbTelephoneIntegration.Controls.Add(this.linkLabelTapiLicense);
            this.gbTelephoneIntegration.Controls.Add(this.combFinishCall);
            this.gbTelephoneIntegration.Controls.Add(this.cbFinishCallUpdateStatus);
            this.gbTelephoneIntegration.Controls.Add(this.cbShowOtherPartyName);
            this.gbTelephoneIntegration.Controls.Add(this.cbDefFinishCall);
            this.gbTelephoneIntegration.Controls.Add(this.cbDefOnCall);
            this.gbTelephoneIntegration.Controls.Add(this.combOnCall);
            this.gbTelephoneIntegration.Controls.Add(this.cbOnCallUpdateStatus);
            this.gbTelephoneIntegration.Controls.Add(this.label23);
            this.gbTelephoneIntegration.Controls.Add(this.label17);
            this.gbTelephoneIntegration.Location = new System.Drawing.Point(5, 568);
            this.gbTelephoneIntegration.Name = "gbTelephoneIntegration";
            this.gbTelephoneIntegration.Size = new System.Drawing.Size(430, 179);
            this.gbTelephoneIntegration.TabIndex = 7;
            this.gbTelephoneIntegration.TabStop = false;
            this.gbTelephoneIntegration.Text = "Telephone Integration";
            // 
            // lblTAPIMessage
            // 
            this.lblTAPIMessage.AutoSize = true;
            this.lblTAPIMessage.Location = new System.Drawing.Point(6, 150);
            this.lblTAPIMessage.Name = "lblTAPIMessage";
            this.lblTAPIMessage.Size = new System.Drawing.Size(145, 13);
            this.lblTAPIMessage.TabIndex = 8;
            this.lblTAPIMessage.Text = "TAPI is disabled at the server";
            // 
            // linkLabelTapiLicense
            // 
            this.linkLabelTapiLicense.AutoSize = true;
            this.linkLabelTapiLicense.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.linkLabelTapiLicense.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.linkLabelTapiLicense.LinkColor = System.Drawing.Color.Maroon;
            this.linkLabelTapiLicense.Location = new System.Drawing.Point(6, 157);
            this.linkLabelTapiLicense.Name = "linkLabelTapiLicense";
            this.linkLabelTapiLicense.Size = new System.Drawing.Size(317, 13);
            this.linkLabelTapiLicense.TabIndex = 10;
            this.linkLabelTapiLicense.TabStop = true;
            this.linkLabelTapiLicense.Text = "Sorry, this feature is not licensed, please contact sales.";
            this.linkLabelTapiLicense.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelChatLicense_LinkClicked);
            // 
            // combFinishCall
            // 
            this.combFinishCall.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combFinishCall.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combFinishCall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combFinishCall.Enabled = false;
            this.combFinishCall.FormattingEnabled = true;
            this.combFinishCall.Location = new System.Drawing.Point(121, 104);
            this.combFinishCall.Name = "combFinishCall";
            this.combFinishCall.SelectedItemName = null;
            this.combFinishCall.SelectedItemTag = null;
            this.combFinishCall.Size = new System.Drawing.Size(123, 21);
            this.combFinishCall.TabIndex = 6;
            this.combFinishCall.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // cbFinishCallUpdateStatus
            // 
            this.cbFinishCallUpdateStatus.AutoSize = true;
            this.cbFinishCallUpdateStatus.Enabled = false;
            this.cbFinishCallUpdateStatus.Location = new System.Drawing.Point(121, 130);
            this.cbFinishCallUpdateStatus.Name = "cbFinishCallUpdateStatus";
            this.cbFinishCallUpdateStatus.Size = new System.Drawing.Size(158, 17);
            this.cbFinishCallUpdateStatus.TabIndex = 9;
            this.cbFinishCallUpdateStatus.Text = "Prompt when I finish the call";
            this.cbFinishCallUpdateStatus.UseVisualStyleBackColor = true;
            this.cbFinishCallUpdateStatus.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbShowOtherPartyName
            // 
            this.cbShowOtherPartyName.AutoSize = true;
            this.cbShowOtherPartyName.Enabled = false;
            this.cbShowOtherPartyName.Location = new System.Drawing.Point(121, 52);
            this.cbShowOtherPartyName.Name = "cbShowOtherPartyName";
            this.cbShowOtherPartyName.Size = new System.Drawing.Size(200, 17);
            this.cbShowOtherPartyName.TabIndex = 3;
            this.cbShowOtherPartyName.Text = "Add Caller ID information to comment";
            this.cbShowOtherPartyName.UseVisualStyleBackColor = true;
            this.cbShowOtherPartyName.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbDefFinishCall
            // 
            this.cbDefFinishCall.AutoSize = true;
            this.cbDefFinishCall.Enabled = false;
            this.cbDefFinishCall.Location = new System.Drawing.Point(7, 106);
            this.cbDefFinishCall.Name = "cbDefFinishCall";
            this.cbDefFinishCall.Size = new System.Drawing.Size(103, 17);
            this.cbDefFinishCall.TabIndex = 5;
            this.cbDefFinishCall.Text = "Set my Status to";
            this.cbDefFinishCall.UseVisualStyleBackColor = true;
            this.cbDefFinishCall.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // cbDefOnCall
            // 
            this.cbDefOnCall.AutoSize = true;
            this.cbDefOnCall.Location = new System.Drawing.Point(7, 27);
            this.cbDefOnCall.Name = "cbDefOnCall";
            this.cbDefOnCall.Size = new System.Drawing.Size(103, 17);
            this.cbDefOnCall.TabIndex = 0;
            this.cbDefOnCall.Text = "Set my Status to";
            this.cbDefOnCall.UseVisualStyleBackColor = true;
            this.cbDefOnCall.CheckedChanged += new System.EventHandler(this.Control_ValueChanged);
            // 
            // combOnCall
            // 
            this.combOnCall.BorderItemColor = System.Drawing.SystemColors.Window;
            this.combOnCall.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.combOnCall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combOnCall.Enabled = false;
            this.combOnCall.FormattingEnabled = true;
            this.combOnCall.Location = new System.Drawing.Point(121, 25);
            this.combOnCall.Name = "combOnCall";
            this.combOnCall.SelectedItemName = null;
            this.combOnCall.SelectedItemTag = null;
            this.combOnCall.Size = new System.Drawing.Size(123, 21);
            this.combOnCall.TabIndex = 1;
            this.combOnCall.SelectedIndexChanged += new EventHandler(this.combStatus_SelectedIndexChanged);
            // 
            // cbOnCallUpdateStatus
            // 
            this.cbOnCallUpdateStatus.AutoSize = true;
            this.cbOnCallUpdateStatus.Enabled = false;
            this.cbOnCallUpdateStatus.Location = new System.Drawing.Point(121, 75);
            this.cbOnCallUpdateStatus.Name = "cbOnCallUpdateStatus";
            this.cbOnCallUpdateStatus.Size = new System.Drawing.Size(145, 17);
            this.cbOnCallUpdateStatus.TabIndex = 4;
        }
    }
}
