namespace CydeDor.Forms.Administration.AdministrationUC
{
    partial class PayrollTypesUC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lbPayrollTypes = new System.Windows.Forms.ListBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblExportHeader = new System.Windows.Forms.Label();
            this.txtExportHeader = new System.Windows.Forms.TextBox();
            this.lblStatuses = new System.Windows.Forms.Label();
            this.clbStatuses = new System.Windows.Forms.CheckedListBox();
            this.gbWeekdays = new System.Windows.Forms.GroupBox();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.gbWeekdays.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbPayrollTypes
            // 
            this.lbPayrollTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbPayrollTypes.DisplayMember = "PayrollType";
            this.lbPayrollTypes.FormattingEnabled = true;
            this.lbPayrollTypes.IntegralHeight = false;
            this.lbPayrollTypes.Location = new System.Drawing.Point(6, 6);
            this.lbPayrollTypes.Name = "lbPayrollTypes";
            this.lbPayrollTypes.Size = new System.Drawing.Size(220, 386);
            this.lbPayrollTypes.TabIndex = 0;
            this.lbPayrollTypes.SelectedIndexChanged += new System.EventHandler(this.lbPayrollTypes_SelectedIndexChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(236, 9);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(236, 26);
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(160, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.Changed);
            // 
            // lblExportHeader
            // 
            this.lblExportHeader.AutoSize = true;
            this.lblExportHeader.Location = new System.Drawing.Point(406, 9);
            this.lblExportHeader.Name = "lblExportHeader";
            this.lblExportHeader.TabIndex = 3;
            this.lblExportHeader.Text = "Export header:";
            // 
            // txtExportHeader
            // 
            this.txtExportHeader.Location = new System.Drawing.Point(406, 26);
            this.txtExportHeader.MaxLength = 200;
            this.txtExportHeader.Name = "txtExportHeader";
            this.txtExportHeader.Size = new System.Drawing.Size(160, 20);
            this.txtExportHeader.TabIndex = 4;
            this.txtExportHeader.TextChanged += new System.EventHandler(this.Changed);
            // 
            // lblStatuses
            // 
            this.lblStatuses.AutoSize = true;
            this.lblStatuses.Location = new System.Drawing.Point(236, 56);
            this.lblStatuses.Name = "lblStatuses";
            this.lblStatuses.TabIndex = 5;
            this.lblStatuses.Text = "Statuses counted:";
            // 
            // clbStatuses
            // 
            this.clbStatuses.CheckOnClick = true;
            this.clbStatuses.DisplayMember = "Status";
            this.clbStatuses.FormattingEnabled = true;
            this.clbStatuses.IntegralHeight = false;
            this.clbStatuses.Location = new System.Drawing.Point(236, 73);
            this.clbStatuses.Name = "clbStatuses";
            this.clbStatuses.Size = new System.Drawing.Size(330, 180);
            this.clbStatuses.TabIndex = 6;
            this.clbStatuses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbStatuses_ItemCheck);
            // 
            // gbWeekdays
            // 
            this.gbWeekdays.Controls.Add(this.chkSunday);
            this.gbWeekdays.Controls.Add(this.chkMonday);
            this.gbWeekdays.Controls.Add(this.chkTuesday);
            this.gbWeekdays.Controls.Add(this.chkWednesday);
            this.gbWeekdays.Controls.Add(this.chkThursday);
            this.gbWeekdays.Controls.Add(this.chkFriday);
            this.gbWeekdays.Controls.Add(this.chkSaturday);
            this.gbWeekdays.Location = new System.Drawing.Point(236, 260);
            this.gbWeekdays.Name = "gbWeekdays";
            this.gbWeekdays.Size = new System.Drawing.Size(330, 70);
            this.gbWeekdays.TabIndex = 7;
            this.gbWeekdays.TabStop = false;
            this.gbWeekdays.Text = "Weekdays counted";
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSize = true;
            this.chkSunday.Checked = true;
            this.chkSunday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSunday.Location = new System.Drawing.Point(10, 18);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.TabIndex = 0;
            this.chkSunday.Text = "Sunday";
            this.chkSunday.UseVisualStyleBackColor = true;
            this.chkSunday.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSize = true;
            this.chkMonday.Checked = true;
            this.chkMonday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMonday.Location = new System.Drawing.Point(90, 18);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.TabIndex = 1;
            this.chkMonday.Text = "Monday";
            this.chkMonday.UseVisualStyleBackColor = true;
            this.chkMonday.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.Checked = true;
            this.chkTuesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTuesday.Location = new System.Drawing.Point(170, 18);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.TabIndex = 2;
            this.chkTuesday.Text = "Tuesday";
            this.chkTuesday.UseVisualStyleBackColor = true;
            this.chkTuesday.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSize = true;
            this.chkWednesday.Checked = true;
            this.chkWednesday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWednesday.Location = new System.Drawing.Point(250, 18);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.TabIndex = 3;
            this.chkWednesday.Text = "Wednesday";
            this.chkWednesday.UseVisualStyleBackColor = true;
            this.chkWednesday.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSize = true;
            this.chkThursday.Checked = true;
            this.chkThursday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkThursday.Location = new System.Drawing.Point(10, 42);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.TabIndex = 4;
            this.chkThursday.Text = "Thursday";
            this.chkThursday.UseVisualStyleBackColor = true;
            this.chkThursday.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSize = true;
            this.chkFriday.Checked = true;
            this.chkFriday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFriday.Location = new System.Drawing.Point(90, 42);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.TabIndex = 5;
            this.chkFriday.Text = "Friday";
            this.chkFriday.UseVisualStyleBackColor = true;
            this.chkFriday.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.Checked = true;
            this.chkSaturday.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaturday.Location = new System.Drawing.Point(170, 42);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.TabIndex = 6;
            this.chkSaturday.Text = "Saturday";
            this.chkSaturday.UseVisualStyleBackColor = true;
            this.chkSaturday.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(236, 340);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(88, 24);
            this.btnNew.TabIndex = 8;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(332, 340);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 24);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(428, 340);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(88, 24);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // PayrollTypesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbPayrollTypes);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblExportHeader);
            this.Controls.Add(this.txtExportHeader);
            this.Controls.Add(this.lblStatuses);
            this.Controls.Add(this.clbStatuses);
            this.Controls.Add(this.gbWeekdays);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Name = "PayrollTypesUC";
            this.Size = new System.Drawing.Size(600, 400);
            this.gbWeekdays.ResumeLayout(false);
            this.gbWeekdays.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox lbPayrollTypes;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblExportHeader;
        private System.Windows.Forms.TextBox txtExportHeader;
        private System.Windows.Forms.Label lblStatuses;
        private System.Windows.Forms.CheckedListBox clbStatuses;
        private System.Windows.Forms.GroupBox gbWeekdays;
        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.CheckBox chkThursday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
    }
}
