namespace CydeDor.Forms.Administration.AdministrationUC
{
    public partial class WorkItemStatusManagementUC
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panelStatusData;
        private System.Windows.Forms.Button buttonChangeColor;
        private System.Windows.Forms.Panel panelStatusColor;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonEdit;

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
            HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass copyDataGridViewCellClass1 = new HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.panelStatusData = new System.Windows.Forms.Panel();
            this.buttonChangeColor = new System.Windows.Forms.Button();
            this.panelStatusColor = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.dataGridViewStatuses = new HelperLibrary.AdvDataGridView();
            this.StatusName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StatusColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundWorkerLoadWorkItemColors = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            this.panelStatusData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatuses)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonDelete);
            this.groupBox1.Controls.Add(this.buttonEdit);
            this.groupBox1.Controls.Add(this.panelStatusData);
            this.groupBox1.Controls.Add(this.dataGridViewStatuses);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(835, 421);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Work Items Statuses";
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDelete.Enabled = false;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(420, 392);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(80, 24);
            this.buttonDelete.TabIndex = 10;
            this.buttonDelete.Text = "    &Cancel";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Image = global::CydeDor.Properties.Resources.Status16;
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Location = new System.Drawing.Point(334, 392);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(80, 24);
            this.buttonEdit.TabIndex = 9;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // panelStatusData
            // 
            this.panelStatusData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelStatusData.Controls.Add(this.buttonChangeColor);
            this.panelStatusData.Controls.Add(this.panelStatusColor);
            this.panelStatusData.Controls.Add(this.label4);
            this.panelStatusData.Enabled = false;
            this.panelStatusData.Location = new System.Drawing.Point(27, 350);
            this.panelStatusData.Name = "panelStatusData";
            this.panelStatusData.Size = new System.Drawing.Size(275, 65);
            this.panelStatusData.TabIndex = 3;
            // 
            // buttonChangeColor
            // 
            this.buttonChangeColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonChangeColor.Image = global::CydeDor.Properties.Resources.Color16;
            this.buttonChangeColor.Location = new System.Drawing.Point(245, 1);
            this.buttonChangeColor.Name = "buttonChangeColor";
            this.buttonChangeColor.Size = new System.Drawing.Size(22, 24);
            this.buttonChangeColor.TabIndex = 10;
            this.buttonChangeColor.UseVisualStyleBackColor = true;
            this.buttonChangeColor.Click += new System.EventHandler(this.buttonChangeColor_Click);
            // 
            // panelStatusColor
            // 
            this.panelStatusColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelStatusColor.BackColor = System.Drawing.Color.Red;
            this.panelStatusColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStatusColor.Location = new System.Drawing.Point(79, 3);
            this.panelStatusColor.Name = "panelStatusColor";
            this.panelStatusColor.Size = new System.Drawing.Size(160, 20);
            this.panelStatusColor.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Status Color:";
            // 
            // dataGridViewStatuses
            // 
            this.dataGridViewStatuses.AllowDrop = true;
            this.dataGridViewStatuses.AllowUserToAddRows = false;
            this.dataGridViewStatuses.AllowUserToDeleteRows = false;
            this.dataGridViewStatuses.AllowUserToResizeRows = false;
            this.dataGridViewStatuses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewStatuses.ColumnIDCaption = null;
            this.dataGridViewStatuses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StatusName,
            this.StatusColor});
            this.dataGridViewStatuses.CopyDataGridViewCell = copyDataGridViewCellClass1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewStatuses.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewStatuses.Location = new System.Drawing.Point(27, 19);
            this.dataGridViewStatuses.MultiSelect = false;
            this.dataGridViewStatuses.Name = "dataGridViewStatuses";
            this.dataGridViewStatuses.ReadOnly = true;
            this.dataGridViewStatuses.RowHeadersVisible = false;
            this.dataGridViewStatuses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewStatuses.Size = new System.Drawing.Size(781, 325);
            this.dataGridViewStatuses.TabIndex = 2;
            this.dataGridViewStatuses.SelectionChanged += new System.EventHandler(this.dataGridViewStatuses_SelectionChanged);
            // 
            // StatusName
            // 
            this.StatusName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StatusName.HeaderText = "Status Name";
            this.StatusName.Name = "StatusName";
            this.StatusName.ReadOnly = true;
            this.StatusName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // StatusColor
            // 
            this.StatusColor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.StatusColor.HeaderText = "Status Color";
            this.StatusColor.Name = "StatusColor";
            this.StatusColor.ReadOnly = true;
            this.StatusColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // backgroundWorkerLoadWorkItemColors
            // 
            this.backgroundWorkerLoadWorkItemColors.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLoadWorkItemColors_DoWork);
            this.backgroundWorkerLoadWorkItemColors.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLoadWorkItemColors_RunWorkerCompleted);
            // 
            // WorkItemStatusManagementUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "WorkItemStatusManagementUC";
            this.Size = new System.Drawing.Size(835, 421);
            this.Load += new System.EventHandler(this.WorkItemStatusManagementUC_Load);
            this.groupBox1.ResumeLayout(false);
            this.panelStatusData.ResumeLayout(false);
            this.panelStatusData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatuses)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private HelperLibrary.AdvDataGridView dataGridViewStatuses;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusName;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusColor;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLoadWorkItemColors;
    }
}
