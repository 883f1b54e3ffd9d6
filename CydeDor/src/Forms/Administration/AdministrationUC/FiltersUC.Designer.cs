namespace CydeDor.Forms.Administration.AdministrationUC
{
    partial class FiltersUC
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listBoxFilter = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCustomColumn = new System.Windows.Forms.Label();
            this.cbCustomColumn = new HelperLibrary.AdvComboBox();
            this.buttonDeselectAll = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.checkedListBoxData = new System.Windows.Forms.CheckedListBox();
            this.cbFilterDataType = new HelperLibrary.AdvComboBox();
            this.chkAllItems = new System.Windows.Forms.CheckBox();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.bwLoadFilters = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainer1);
            this.groupBox1.Controls.Add(this.buttonEdit);
            this.groupBox1.Controls.Add(this.buttonDelete);
            this.groupBox1.Controls.Add(this.buttonNew);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(920, 463);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Manage Filters";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(6, 19);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listBoxFilter);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxName);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxDescription);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1MinSize = 100;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblCustomColumn);
            this.splitContainer1.Panel2.Controls.Add(this.cbCustomColumn);
            this.splitContainer1.Panel2.Controls.Add(this.buttonDeselectAll);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSelectAll);
            this.splitContainer1.Panel2.Controls.Add(this.label9);
            this.splitContainer1.Panel2.Controls.Add(this.checkedListBoxData);
            this.splitContainer1.Panel2.Controls.Add(this.cbFilterDataType);
            this.splitContainer1.Panel2.Controls.Add(this.chkAllItems);
            this.splitContainer1.Panel2MinSize = 100;
            this.splitContainer1.Size = new System.Drawing.Size(908, 409);
            this.splitContainer1.SplitterDistance = 361;
            this.splitContainer1.TabIndex = 0;
            // 
            // listBoxFilter
            // 
            this.listBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxFilter.FormattingEnabled = true;
            this.listBoxFilter.Location = new System.Drawing.Point(3, 3);
            this.listBoxFilter.Name = "listBoxFilter";
            this.listBoxFilter.Size = new System.Drawing.Size(355, 290);
            this.listBoxFilter.Sorted = true;
            this.listBoxFilter.TabIndex = 0;
            this.listBoxFilter.SelectedIndexChanged += new System.EventHandler(this.listBoxFilter_SelectedIndexChanged);
            this.listBoxFilter.DoubleClick += new System.EventHandler(this.listBoxFilter_DoubleClick);
            this.listBoxFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.listBoxFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 310);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Filter Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.Enabled = false;
            this.textBoxName.Location = new System.Drawing.Point(76, 310);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(282, 20);
            this.textBoxName.TabIndex = 2;
            this.textBoxName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            this.textBoxName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDescription.Enabled = false;
            this.textBoxDescription.Location = new System.Drawing.Point(3, 355);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(355, 45);
            this.textBoxDescription.TabIndex = 4;
            this.textBoxDescription.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            this.textBoxDescription.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 333);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Description:";
            // 
            // lblCustomColumn
            // 
            this.lblCustomColumn.AutoSize = true;
            this.lblCustomColumn.Location = new System.Drawing.Point(209, 10);
            this.lblCustomColumn.Name = "lblCustomColumn";
            this.lblCustomColumn.Size = new System.Drawing.Size(72, 13);
            this.lblCustomColumn.TabIndex = 2;
            this.lblCustomColumn.Text = "Custom Field:";
            // 
            // cbCustomColumn
            // 
            this.cbCustomColumn.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbCustomColumn.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbCustomColumn.BackColor = System.Drawing.SystemColors.Window;
            this.cbCustomColumn.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbCustomColumn.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCustomColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCustomColumn.FormattingEnabled = true;
            this.cbCustomColumn.Location = new System.Drawing.Point(287, 7);
            this.cbCustomColumn.Name = "cbCustomColumn";
            this.cbCustomColumn.SelectedItemName = null;
            this.cbCustomColumn.SelectedItemTag = null;
            this.cbCustomColumn.Size = new System.Drawing.Size(187, 21);
            this.cbCustomColumn.Sorted = true;
            this.cbCustomColumn.TabIndex = 3;
            this.cbCustomColumn.SelectedIndexChanged += new System.EventHandler(this.cbFilterDataType_SelectedIndexChanged);
            this.cbCustomColumn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.cbCustomColumn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // buttonDeselectAll
            // 
            this.buttonDeselectAll.Image = global::CydeDor.Properties.Resources.DeselectAll16;
            this.buttonDeselectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDeselectAll.Location = new System.Drawing.Point(319, 30);
            this.buttonDeselectAll.Name = "buttonDeselectAll";
            this.buttonDeselectAll.Size = new System.Drawing.Size(101, 24);
            this.buttonDeselectAll.TabIndex = 6;
            this.buttonDeselectAll.Text = "   Dese&lect All";
            this.buttonDeselectAll.UseVisualStyleBackColor = true;
            this.buttonDeselectAll.Click += new System.EventHandler(this.buttonDeselectAll_Click);
            this.buttonDeselectAll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.buttonDeselectAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Image = global::CydeDor.Properties.Resources.SelectAll16;
            this.buttonSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSelectAll.Location = new System.Drawing.Point(212, 30);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(101, 24);
            this.buttonSelectAll.TabIndex = 5;
            this.buttonSelectAll.Text = "   Select &All";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            this.buttonSelectAll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.buttonSelectAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Type:";
            // 
            // checkedListBoxData
            // 
            this.checkedListBoxData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxData.CheckOnClick = true;
            this.checkedListBoxData.FormattingEnabled = true;
            this.checkedListBoxData.Location = new System.Drawing.Point(6, 55);
            this.checkedListBoxData.Name = "checkedListBoxData";
            this.checkedListBoxData.Size = new System.Drawing.Size(534, 349);
            this.checkedListBoxData.Sorted = true;
            this.checkedListBoxData.TabIndex = 7;
            this.checkedListBoxData.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxData_SelectedIndexChanged);
            this.checkedListBoxData.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxData_ItemCheck);
            this.checkedListBoxData.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.checkedListBoxData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // cbFilterDataType
            // 
            this.cbFilterDataType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbFilterDataType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbFilterDataType.BackColor = System.Drawing.SystemColors.Window;
            this.cbFilterDataType.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbFilterDataType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFilterDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilterDataType.FormattingEnabled = true;
            this.cbFilterDataType.Location = new System.Drawing.Point(48, 7);
            this.cbFilterDataType.Name = "cbFilterDataType";
            this.cbFilterDataType.SelectedItemName = null;
            this.cbFilterDataType.SelectedItemTag = null;
            this.cbFilterDataType.Size = new System.Drawing.Size(155, 21);
            this.cbFilterDataType.Sorted = true;
            this.cbFilterDataType.TabIndex = 1;
            this.cbFilterDataType.SelectedIndexChanged += new System.EventHandler(this.cbFilterDataType_SelectedIndexChanged);
            this.cbFilterDataType.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.cbFilterDataType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // chkAllItems
            // 
            this.chkAllItems.AutoSize = true;
            this.chkAllItems.Location = new System.Drawing.Point(9, 34);
            this.chkAllItems.Name = "chkAllItems";
            this.chkAllItems.Size = new System.Drawing.Size(196, 17);
            this.chkAllItems.TabIndex = 4;
            this.chkAllItems.Text = "Do not &filter (all items will be visible)";
            this.chkAllItems.UseVisualStyleBackColor = true;
            this.chkAllItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.chkAllItems.CheckedChanged += new System.EventHandler(this.chkAllItems_CheckedChanged);
            this.chkAllItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Image = global::CydeDor.Properties.Resources.Edit16;
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Location = new System.Drawing.Point(410, 434);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(101, 24);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "  &Edit Filter";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            this.buttonEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.buttonEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDelete.Enabled = false;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(517, 434);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(101, 24);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "    &Delete Filter";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.buttonDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(303, 434);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(101, 24);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "   &New Filter";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.buttonNew.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            // 
            // bwLoadFilters
            // 
            this.bwLoadFilters.WorkerSupportsCancellation = true;
            this.bwLoadFilters.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoadFilters_DoWork);
            this.bwLoadFilters.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoadFilters_RunWorkerCompleted);
            // 
            // FiltersUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "FiltersUC";
            this.Size = new System.Drawing.Size(920, 463);
            this.Load += new System.EventHandler(this.FiltersUC_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltersUC_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.ListBox listBoxFilter;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label label1;
        public HelperLibrary.AdvComboBox cbFilterDataType;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkAllItems;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.CheckedListBox checkedListBoxData;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Button buttonDeselectAll;
        private System.ComponentModel.BackgroundWorker bwLoadFilters;
        private System.Windows.Forms.Label lblCustomColumn;
        public HelperLibrary.AdvComboBox cbCustomColumn;
    }
}
