namespace CydeDor
{
    partial class PayrollOptionsUC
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
            this.gbChooseOptions = new System.Windows.Forms.GroupBox();
            this.chkExportAll = new System.Windows.Forms.CheckBox();
            this.chkRoundDown = new System.Windows.Forms.CheckBox();
            this.chkRoundUp = new System.Windows.Forms.CheckBox();
            this.checkBoxEnforceTime = new System.Windows.Forms.CheckBox();
            this.panelContactDetails = new System.Windows.Forms.Panel();
            this.dateTimePickerEndTime = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.tbExportLocation = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblExport = new System.Windows.Forms.Label();
            this.btnAddEditPayrollType = new System.Windows.Forms.Button();
            this.cbChooseTemplate = new System.Windows.Forms.ComboBox();
            this.lblChooseTemplate = new System.Windows.Forms.Label();
            this.btnAddEditTemplate = new System.Windows.Forms.Button();
            this.lblminutes = new System.Windows.Forms.Label();
            this.tbRoundtime = new System.Windows.Forms.TextBox();
            this.chkRoundtime = new System.Windows.Forms.CheckBox();
            this.lblPayrollOptions = new System.Windows.Forms.Label();
            this.folderBrowserExportLocation = new System.Windows.Forms.FolderBrowserDialog();
            this.bgwPayrollOptions = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbChooseOptions.SuspendLayout();
            this.panelContactDetails.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbChooseOptions
            // 
            this.gbChooseOptions.Controls.Add(this.chkExportAll);
            this.gbChooseOptions.Controls.Add(this.chkRoundDown);
            this.gbChooseOptions.Controls.Add(this.chkRoundUp);
            this.gbChooseOptions.Controls.Add(this.checkBoxEnforceTime);
            this.gbChooseOptions.Controls.Add(this.panelContactDetails);
            this.gbChooseOptions.Controls.Add(this.tbExportLocation);
            this.gbChooseOptions.Controls.Add(this.btnBrowse);
            this.gbChooseOptions.Controls.Add(this.lblExport);
            this.gbChooseOptions.Controls.Add(this.btnAddEditPayrollType);
            this.gbChooseOptions.Controls.Add(this.cbChooseTemplate);
            this.gbChooseOptions.Controls.Add(this.lblChooseTemplate);
            this.gbChooseOptions.Controls.Add(this.btnAddEditTemplate);
            this.gbChooseOptions.Controls.Add(this.lblminutes);
            this.gbChooseOptions.Controls.Add(this.tbRoundtime);
            this.gbChooseOptions.Controls.Add(this.chkRoundtime);
            this.gbChooseOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbChooseOptions.Location = new System.Drawing.Point(6, 40);
            this.gbChooseOptions.Name = "gbChooseOptions";
            this.gbChooseOptions.Size = new System.Drawing.Size(680, 377);
            this.gbChooseOptions.TabIndex = 1;
            this.gbChooseOptions.TabStop = false;
            this.gbChooseOptions.Text = "Choose Options:";
            // 
            // chkRoundDown
            // 
            this.chkRoundDown.AutoSize = true;
            this.chkRoundDown.Enabled = false;
            this.chkRoundDown.Location = new System.Drawing.Point(147, 47);
            this.chkRoundDown.Name = "chkRoundDown";
            this.chkRoundDown.Size = new System.Drawing.Size(125, 17);
            this.chkRoundDown.TabIndex = 15;
            this.chkRoundDown.Text = "Always Round Down";
            this.chkRoundDown.UseVisualStyleBackColor = true;
            this.chkRoundDown.CheckedChanged += new System.EventHandler(this.chkRoundDown_CheckedChanged);
            // 
            // chkRoundUp
            // 
            this.chkRoundUp.AutoSize = true;
            this.chkRoundUp.Enabled = false;
            this.chkRoundUp.Location = new System.Drawing.Point(30, 47);
            this.chkRoundUp.Name = "chkRoundUp";
            this.chkRoundUp.Size = new System.Drawing.Size(111, 17);
            this.chkRoundUp.TabIndex = 14;
            this.chkRoundUp.Text = "Always Round Up";
            this.chkRoundUp.UseVisualStyleBackColor = true;
            this.chkRoundUp.CheckedChanged += new System.EventHandler(this.chkRoundUp_CheckedChanged);
            // 
            // checkBoxEnforceTime
            // 
            this.checkBoxEnforceTime.AutoSize = true;
            this.checkBoxEnforceTime.Location = new System.Drawing.Point(17, 150);
            this.checkBoxEnforceTime.Margin = new System.Windows.Forms.Padding(2);
            this.checkBoxEnforceTime.Name = "checkBoxEnforceTime";
            this.checkBoxEnforceTime.Size = new System.Drawing.Size(224, 17);
            this.checkBoxEnforceTime.TabIndex = 10;
            this.checkBoxEnforceTime.Text = "Enforce working hours start and end times";
            this.checkBoxEnforceTime.UseVisualStyleBackColor = true;
            this.checkBoxEnforceTime.CheckedChanged += new System.EventHandler(this.checkBoxEnforceTime_CheckedChanged);
            // 
            // panelContactDetails
            // 
            this.panelContactDetails.Controls.Add(this.dateTimePickerEndTime);
            this.panelContactDetails.Controls.Add(this.label3);
            this.panelContactDetails.Controls.Add(this.label2);
            this.panelContactDetails.Controls.Add(this.label1);
            this.panelContactDetails.Controls.Add(this.dateTimePickerStartTime);
            this.panelContactDetails.Enabled = false;
            this.panelContactDetails.Location = new System.Drawing.Point(17, 171);
            this.panelContactDetails.Margin = new System.Windows.Forms.Padding(2);
            this.panelContactDetails.Name = "panelContactDetails";
            this.panelContactDetails.Size = new System.Drawing.Size(561, 101);
            this.panelContactDetails.TabIndex = 11;
            // 
            // dateTimePickerEndTime
            // 
            this.dateTimePickerEndTime.CustomFormat = "hh:mm tt";
            this.dateTimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndTime.Location = new System.Drawing.Point(151, 59);
            this.dateTimePickerEndTime.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
            this.dateTimePickerEndTime.ShowUpDown = true;
            this.dateTimePickerEndTime.Size = new System.Drawing.Size(99, 20);
            this.dateTimePickerEndTime.TabIndex = 4;
            this.dateTimePickerEndTime.Value = new System.DateTime(2014, 10, 3, 17, 0, 0, 0);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 62);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Working Hours End Time";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 42);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Working Hours Start Time";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(238, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "Start and end specified in a user\'s contact details\r\nwill override these times f" +
                "or this particular user.";
            // 
            // dateTimePickerStartTime
            // 
            this.dateTimePickerStartTime.CustomFormat = "hh:mm tt";
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartTime.Location = new System.Drawing.Point(151, 38);
            this.dateTimePickerStartTime.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.ShowUpDown = true;
            this.dateTimePickerStartTime.Size = new System.Drawing.Size(99, 20);
            this.dateTimePickerStartTime.TabIndex = 2;
            this.dateTimePickerStartTime.Value = new System.DateTime(2014, 10, 3, 9, 0, 0, 0);
            // 
            // tbExportLocation
            // 
            this.tbExportLocation.Location = new System.Drawing.Point(116, 119);
            this.tbExportLocation.Name = "tbExportLocation";
            this.tbExportLocation.Size = new System.Drawing.Size(271, 20);
            this.tbExportLocation.TabIndex = 8;
            this.tbExportLocation.TextChanged += new System.EventHandler(this.tbExportLocation_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Image = global::CydeDor.Properties.Resources.Folder16;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(393, 117);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(81, 24);
            this.btnBrowse.TabIndex = 9;
            this.btnBrowse.Text = "  &Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblExport
            // 
            this.lblExport.AutoSize = true;
            this.lblExport.Location = new System.Drawing.Point(15, 122);
            this.lblExport.Name = "lblExport";
            this.lblExport.Size = new System.Drawing.Size(84, 13);
            this.lblExport.TabIndex = 7;
            this.lblExport.Text = "Export Location:";
            // 
            // btnAddEditPayrollType
            // 
            this.btnAddEditPayrollType.Image = global::CydeDor.Properties.Resources.UserEdit16;
            this.btnAddEditPayrollType.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddEditPayrollType.Location = new System.Drawing.Point(328, 19);
            this.btnAddEditPayrollType.Name = "btnAddEditPayrollType";
            this.btnAddEditPayrollType.Size = new System.Drawing.Size(146, 25);
            this.btnAddEditPayrollType.TabIndex = 3;
            this.btnAddEditPayrollType.Text = "      Manage &Payroll Types";
            this.btnAddEditPayrollType.UseVisualStyleBackColor = true;
            this.btnAddEditPayrollType.Click += new System.EventHandler(this.btnAddEditPayrollType_Click);
            // 
            // cbChooseTemplate
            // 
            this.cbChooseTemplate.DisplayMember = "TimeCardTemplateName";
            this.cbChooseTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChooseTemplate.FormattingEnabled = true;
            this.cbChooseTemplate.Location = new System.Drawing.Point(150, 89);
            this.cbChooseTemplate.Name = "cbChooseTemplate";
            this.cbChooseTemplate.Size = new System.Drawing.Size(121, 21);
            this.cbChooseTemplate.TabIndex = 5;
            this.cbChooseTemplate.ValueMember = "TimeCardTemplateSys";
            // 
            // lblChooseTemplate
            // 
            this.lblChooseTemplate.AutoSize = true;
            this.lblChooseTemplate.Location = new System.Drawing.Point(15, 92);
            this.lblChooseTemplate.Name = "lblChooseTemplate";
            this.lblChooseTemplate.Size = new System.Drawing.Size(126, 13);
            this.lblChooseTemplate.TabIndex = 4;
            this.lblChooseTemplate.Text = "Choose Export Template:";
            // 
            // btnAddEditTemplate
            // 
            this.btnAddEditTemplate.Image = global::CydeDor.Properties.Resources.UserEdit16;
            this.btnAddEditTemplate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddEditTemplate.Location = new System.Drawing.Point(328, 50);
            this.btnAddEditTemplate.Name = "btnAddEditTemplate";
            this.btnAddEditTemplate.Size = new System.Drawing.Size(146, 25);
            this.btnAddEditTemplate.TabIndex = 6;
            this.btnAddEditTemplate.Text = "Manage &Templates";
            this.btnAddEditTemplate.UseVisualStyleBackColor = true;
            this.btnAddEditTemplate.Click += new System.EventHandler(this.btnAddEditTemplate_Click);
            // 
            // lblminutes
            // 
            this.lblminutes.AutoSize = true;
            this.lblminutes.Location = new System.Drawing.Point(197, 25);
            this.lblminutes.Name = "lblminutes";
            this.lblminutes.Size = new System.Drawing.Size(43, 13);
            this.lblminutes.TabIndex = 2;
            this.lblminutes.Text = "minutes";
            // 
            // tbRoundtime
            // 
            this.tbRoundtime.Enabled = false;
            this.tbRoundtime.Location = new System.Drawing.Point(155, 22);
            this.tbRoundtime.MaxLength = 2;
            this.tbRoundtime.Name = "tbRoundtime";
            this.tbRoundtime.Size = new System.Drawing.Size(36, 20);
            this.tbRoundtime.TabIndex = 1;
            // 
            // chkRoundtime
            // 
            this.chkRoundtime.AutoSize = true;
            this.chkRoundtime.Location = new System.Drawing.Point(15, 24);
            this.chkRoundtime.Name = "chkRoundtime";
            this.chkRoundtime.Size = new System.Drawing.Size(130, 17);
            this.chkRoundtime.TabIndex = 0;
            this.chkRoundtime.Text = "Round time to nearest";
            this.chkRoundtime.UseVisualStyleBackColor = true;
            this.chkRoundtime.CheckedChanged += new System.EventHandler(this.chkRoundtime_CheckedChanged);
            // 
            // lblPayrollOptions
            // 
            this.lblPayrollOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPayrollOptions.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPayrollOptions.Location = new System.Drawing.Point(6, 3);
            this.lblPayrollOptions.Name = "lblPayrollOptions";
            this.lblPayrollOptions.Size = new System.Drawing.Size(680, 34);
            this.lblPayrollOptions.TabIndex = 0;
            this.lblPayrollOptions.Text = "Payroll Options";
            this.lblPayrollOptions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // folderBrowserExportLocation
            // 
            this.folderBrowserExportLocation.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // bgwPayrollOptions
            // 
            this.bgwPayrollOptions.WorkerSupportsCancellation = true;
            this.bgwPayrollOptions.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwPayrollOptions_DoWork);
            this.bgwPayrollOptions.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwPayrollOptions_RunWorkerCompleted);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gbChooseOptions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPayrollOptions, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(692, 420);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // chkExportAll
            // 
            this.chkExportAll.AutoSize = true;
            this.chkExportAll.Location = new System.Drawing.Point(15, 277);
            this.chkExportAll.Name = "chkExportAll";
            this.chkExportAll.Size = new System.Drawing.Size(124, 17);
            this.chkExportAll.TabIndex = 16;
            this.chkExportAll.Text = "Export All Employees";
            this.chkExportAll.UseVisualStyleBackColor = true;
            // 
            // PayrollOptionsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PayrollOptionsUC";
            this.Size = new System.Drawing.Size(692, 420);
            this.Load += new System.EventHandler(this.PayrollOptionsUC_Load);
            this.gbChooseOptions.ResumeLayout(false);
            this.gbChooseOptions.PerformLayout();
            this.panelContactDetails.ResumeLayout(false);
            this.panelContactDetails.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbChooseOptions;
        private System.Windows.Forms.Button btnAddEditPayrollType;
        private System.Windows.Forms.ComboBox cbChooseTemplate;
        private System.Windows.Forms.Label lblChooseTemplate;
        private System.Windows.Forms.Button btnAddEditTemplate;
        private System.Windows.Forms.Label lblminutes;
        private System.Windows.Forms.TextBox tbRoundtime;
        private System.Windows.Forms.CheckBox chkRoundtime;
        private System.Windows.Forms.Label lblPayrollOptions;
        private System.Windows.Forms.Label lblExport;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserExportLocation;
        private System.Windows.Forms.TextBox tbExportLocation;
        private System.ComponentModel.BackgroundWorker bgwPayrollOptions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox checkBoxEnforceTime;
        private System.Windows.Forms.Panel panelContactDetails;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartTime;
        private System.Windows.Forms.CheckBox chkRoundDown;
        private System.Windows.Forms.CheckBox chkRoundUp;
        private System.Windows.Forms.CheckBox chkExportAll;


    }
}
