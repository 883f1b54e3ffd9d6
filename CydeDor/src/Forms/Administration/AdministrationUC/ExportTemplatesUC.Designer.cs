namespace CydeDor.Forms.Administration.AdministrationUC
{
    partial class ExportTemplatesUC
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
            this.lbTemplates = new System.Windows.Forms.ListBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblExtension = new System.Windows.Forms.Label();
            this.txtExtension = new System.Windows.Forms.TextBox();
            this.rbComma = new System.Windows.Forms.RadioButton();
            this.rbTab = new System.Windows.Forms.RadioButton();
            this.chkVertical = new System.Windows.Forms.CheckBox();
            this.chkQuickBooks = new System.Windows.Forms.CheckBox();
            this.lblPayrollTypes = new System.Windows.Forms.Label();
            this.clbPayrollTypes = new System.Windows.Forms.CheckedListBox();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.gbColumns = new System.Windows.Forms.GroupBox();
            this.lbColumns = new System.Windows.Forms.ListBox();
            this.cboColumnType = new System.Windows.Forms.ComboBox();
            this.cboColumnTarget = new System.Windows.Forms.ComboBox();
            this.txtColumnName = new System.Windows.Forms.TextBox();
            this.btnAddColumn = new System.Windows.Forms.Button();
            this.btnRemoveColumn = new System.Windows.Forms.Button();
            this.gbColumns.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTemplates
            // 
            this.lbTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbTemplates.DisplayMember = "TimeCardTemplateName";
            this.lbTemplates.FormattingEnabled = true;
            this.lbTemplates.IntegralHeight = false;
            this.lbTemplates.Location = new System.Drawing.Point(6, 6);
            this.lbTemplates.Name = "lbTemplates";
            this.lbTemplates.Size = new System.Drawing.Size(200, 386);
            this.lbTemplates.TabIndex = 0;
            this.lbTemplates.SelectedIndexChanged += new System.EventHandler(this.lbTemplates_SelectedIndexChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(216, 9);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(216, 26);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(170, 20);
            this.txtName.TabIndex = 2;
            this.txtName.TextChanged += new System.EventHandler(this.Changed);
            // 
            // lblExtension
            // 
            this.lblExtension.AutoSize = true;
            this.lblExtension.Location = new System.Drawing.Point(396, 9);
            this.lblExtension.Name = "lblExtension";
            this.lblExtension.TabIndex = 3;
            this.lblExtension.Text = "File extension:";
            // 
            // txtExtension
            // 
            this.txtExtension.Location = new System.Drawing.Point(396, 26);
            this.txtExtension.Name = "txtExtension";
            this.txtExtension.Size = new System.Drawing.Size(80, 20);
            this.txtExtension.TabIndex = 4;
            this.txtExtension.TextChanged += new System.EventHandler(this.Changed);
            // 
            // rbComma
            // 
            this.rbComma.Location = new System.Drawing.Point(216, 52);
            this.rbComma.Name = "rbComma";
            this.rbComma.Size = new System.Drawing.Size(80, 20);
            this.rbComma.TabIndex = 5;
            this.rbComma.Text = "Comma";
            this.rbComma.UseVisualStyleBackColor = true;
            this.rbComma.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // rbTab
            // 
            this.rbTab.Location = new System.Drawing.Point(300, 52);
            this.rbTab.Name = "rbTab";
            this.rbTab.Size = new System.Drawing.Size(60, 20);
            this.rbTab.TabIndex = 6;
            this.rbTab.Text = "Tab";
            this.rbTab.UseVisualStyleBackColor = true;
            this.rbTab.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // chkVertical
            // 
            this.chkVertical.Location = new System.Drawing.Point(364, 52);
            this.chkVertical.Name = "chkVertical";
            this.chkVertical.Size = new System.Drawing.Size(80, 20);
            this.chkVertical.TabIndex = 7;
            this.chkVertical.Text = "Vertical";
            this.chkVertical.UseVisualStyleBackColor = true;
            this.chkVertical.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // chkQuickBooks
            // 
            this.chkQuickBooks.Location = new System.Drawing.Point(448, 52);
            this.chkQuickBooks.Name = "chkQuickBooks";
            this.chkQuickBooks.Size = new System.Drawing.Size(100, 20);
            this.chkQuickBooks.TabIndex = 8;
            this.chkQuickBooks.Text = "QuickBooks";
            this.chkQuickBooks.UseVisualStyleBackColor = true;
            this.chkQuickBooks.CheckedChanged += new System.EventHandler(this.Changed);
            // 
            // lblPayrollTypes
            // 
            this.lblPayrollTypes.AutoSize = true;
            this.lblPayrollTypes.Location = new System.Drawing.Point(216, 78);
            this.lblPayrollTypes.Name = "lblPayrollTypes";
            this.lblPayrollTypes.TabIndex = 9;
            this.lblPayrollTypes.Text = "Payroll types:";
            // 
            // clbPayrollTypes
            // 
            this.clbPayrollTypes.CheckOnClick = true;
            this.clbPayrollTypes.FormattingEnabled = true;
            this.clbPayrollTypes.IntegralHeight = false;
            this.clbPayrollTypes.Location = new System.Drawing.Point(216, 95);
            this.clbPayrollTypes.Name = "clbPayrollTypes";
            this.clbPayrollTypes.Size = new System.Drawing.Size(370, 100);
            this.clbPayrollTypes.TabIndex = 10;
            this.clbPayrollTypes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbPayrollTypes_ItemCheck);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(216, 202);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(88, 24);
            this.btnNew.TabIndex = 11;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(312, 202);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 24);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(408, 202);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(88, 24);
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // gbColumns
            // 
            this.gbColumns.Controls.Add(this.lbColumns);
            this.gbColumns.Controls.Add(this.cboColumnType);
            this.gbColumns.Controls.Add(this.cboColumnTarget);
            this.gbColumns.Controls.Add(this.txtColumnName);
            this.gbColumns.Controls.Add(this.btnAddColumn);
            this.gbColumns.Controls.Add(this.btnRemoveColumn);
            this.gbColumns.Location = new System.Drawing.Point(216, 234);
            this.gbColumns.Name = "gbColumns";
            this.gbColumns.Size = new System.Drawing.Size(370, 158);
            this.gbColumns.TabIndex = 14;
            this.gbColumns.TabStop = false;
            this.gbColumns.Text = "Export columns";
            // 
            // lbColumns
            // 
            this.lbColumns.FormattingEnabled = true;
            this.lbColumns.IntegralHeight = false;
            this.lbColumns.Location = new System.Drawing.Point(8, 18);
            this.lbColumns.Name = "lbColumns";
            this.lbColumns.Size = new System.Drawing.Size(160, 130);
            this.lbColumns.TabIndex = 15;
            // 
            // cboColumnType
            // 
            this.cboColumnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumnType.Location = new System.Drawing.Point(176, 18);
            this.cboColumnType.Name = "cboColumnType";
            this.cboColumnType.Size = new System.Drawing.Size(186, 21);
            this.cboColumnType.TabIndex = 16;
            this.cboColumnType.SelectedIndexChanged += new System.EventHandler(this.cboColumnType_SelectedIndexChanged);
            // 
            // cboColumnTarget
            // 
            this.cboColumnTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboColumnTarget.Location = new System.Drawing.Point(176, 45);
            this.cboColumnTarget.Name = "cboColumnTarget";
            this.cboColumnTarget.Size = new System.Drawing.Size(186, 21);
            this.cboColumnTarget.TabIndex = 17;
            this.cboColumnTarget.SelectedIndexChanged += new System.EventHandler(this.cboColumnTarget_SelectedIndexChanged);
            // 
            // txtColumnName
            // 
            this.txtColumnName.Location = new System.Drawing.Point(176, 72);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.Size = new System.Drawing.Size(186, 20);
            this.txtColumnName.TabIndex = 18;
            // 
            // btnAddColumn
            // 
            this.btnAddColumn.Location = new System.Drawing.Point(176, 98);
            this.btnAddColumn.Name = "btnAddColumn";
            this.btnAddColumn.Size = new System.Drawing.Size(88, 24);
            this.btnAddColumn.TabIndex = 19;
            this.btnAddColumn.Text = "&Add column";
            this.btnAddColumn.UseVisualStyleBackColor = true;
            this.btnAddColumn.Click += new System.EventHandler(this.btnAddColumn_Click);
            // 
            // btnRemoveColumn
            // 
            this.btnRemoveColumn.Location = new System.Drawing.Point(274, 98);
            this.btnRemoveColumn.Name = "btnRemoveColumn";
            this.btnRemoveColumn.Size = new System.Drawing.Size(88, 24);
            this.btnRemoveColumn.TabIndex = 20;
            this.btnRemoveColumn.Text = "&Remove";
            this.btnRemoveColumn.UseVisualStyleBackColor = true;
            this.btnRemoveColumn.Click += new System.EventHandler(this.btnRemoveColumn_Click);
            // 
            // ExportTemplatesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbTemplates);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblExtension);
            this.Controls.Add(this.txtExtension);
            this.Controls.Add(this.rbComma);
            this.Controls.Add(this.rbTab);
            this.Controls.Add(this.chkVertical);
            this.Controls.Add(this.chkQuickBooks);
            this.Controls.Add(this.lblPayrollTypes);
            this.Controls.Add(this.clbPayrollTypes);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.gbColumns);
            this.Name = "ExportTemplatesUC";
            this.Size = new System.Drawing.Size(600, 400);
            this.gbColumns.ResumeLayout(false);
            this.gbColumns.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox lbTemplates;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblExtension;
        private System.Windows.Forms.TextBox txtExtension;
        private System.Windows.Forms.RadioButton rbComma;
        private System.Windows.Forms.RadioButton rbTab;
        private System.Windows.Forms.CheckBox chkVertical;
        private System.Windows.Forms.CheckBox chkQuickBooks;
        private System.Windows.Forms.Label lblPayrollTypes;
        private System.Windows.Forms.CheckedListBox clbPayrollTypes;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox gbColumns;
        private System.Windows.Forms.ListBox lbColumns;
        private System.Windows.Forms.ComboBox cboColumnType;
        private System.Windows.Forms.ComboBox cboColumnTarget;
        private System.Windows.Forms.TextBox txtColumnName;
        private System.Windows.Forms.Button btnAddColumn;
        private System.Windows.Forms.Button btnRemoveColumn;
    }
}
