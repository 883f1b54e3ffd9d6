namespace CydeDor.ContactDetails
{
    partial class FutureStatusesUC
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
            HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass copyDataGridViewCellClass1 = new HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.dateTimePickerToDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFromDate = new System.Windows.Forms.DateTimePicker();
            this.labelToDate = new System.Windows.Forms.Label();
            this.labelFromDate = new System.Windows.Forms.Label();
            this.dataGridViewFutureStatuses = new HelperLibrary.AdvDataGridView();
            this.ColumnProcessed = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStartDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReturn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReturnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFutureStatuses)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(260, 458);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 24);
            this.buttonDelete.TabIndex = 7;
            this.buttonDelete.Text = "  Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonEdit.Image = Properties.Resources.Status16;
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Location = new System.Drawing.Point(179, 458);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 24);
            this.buttonEdit.TabIndex = 6;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAdd.Location = new System.Drawing.Point(98, 458);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 24);
            this.buttonAdd.TabIndex = 5;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // dateTimePickerToDate
            // 
            this.dateTimePickerToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerToDate.Location = new System.Drawing.Point(256, 8);
            this.dateTimePickerToDate.Name = "dateTimePickerToDate";
            this.dateTimePickerToDate.Size = new System.Drawing.Size(101, 20);
            this.dateTimePickerToDate.TabIndex = 3;
            this.dateTimePickerToDate.ValueChanged += new System.EventHandler(this.dateTimePickerToDate_ValueChanged);
            // 
            // dateTimePickerFromDate
            // 
            this.dateTimePickerFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFromDate.Location = new System.Drawing.Point(75, 8);
            this.dateTimePickerFromDate.Name = "dateTimePickerFromDate";
            this.dateTimePickerFromDate.Size = new System.Drawing.Size(101, 20);
            this.dateTimePickerFromDate.TabIndex = 1;
            this.dateTimePickerFromDate.ValueChanged += new System.EventHandler(this.dateTimePickerFromDate_ValueChanged);
            // 
            // labelToDate
            // 
            this.labelToDate.AutoSize = true;
            this.labelToDate.Location = new System.Drawing.Point(198, 11);
            this.labelToDate.Name = "labelToDate";
            this.labelToDate.Size = new System.Drawing.Size(49, 13);
            this.labelToDate.TabIndex = 2;
            this.labelToDate.Text = "To Date:";
            // 
            // labelFromDate
            // 
            this.labelFromDate.AutoSize = true;
            this.labelFromDate.Location = new System.Drawing.Point(6, 11);
            this.labelFromDate.Name = "labelFromDate";
            this.labelFromDate.Size = new System.Drawing.Size(61, 13);
            this.labelFromDate.TabIndex = 0;
            this.labelFromDate.Text = "From Date:";
            // 
            // dataGridViewFutureStatuses
            // 
            this.dataGridViewFutureStatuses.AllowUserToAddRows = false;
            this.dataGridViewFutureStatuses.AllowUserToDeleteRows = false;
            this.dataGridViewFutureStatuses.AllowUserToResizeRows = false;
            this.dataGridViewFutureStatuses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewFutureStatuses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewFutureStatuses.ColumnIDCaption = null;
            this.dataGridViewFutureStatuses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnProcessed,
            this.ColumnTimeStamp,
            this.ColumnStartDateTime,
            this.ColumnReturn,
            this.ColumnStatus,
            this.ColumnReturnStatus,
            this.ColumnComment});
            this.dataGridViewFutureStatuses.CopyDataGridViewCell = copyDataGridViewCellClass1;
            this.dataGridViewFutureStatuses.FitToPageWidth = false;
            this.dataGridViewFutureStatuses.IsPrintFooter = true;
            this.dataGridViewFutureStatuses.Location = new System.Drawing.Point(9, 33);
            this.dataGridViewFutureStatuses.MultiSelect = false;
            this.dataGridViewFutureStatuses.Name = "dataGridViewFutureStatuses";
            this.dataGridViewFutureStatuses.PageOrientation = HelperLibrary.PrintPageOrientation.Portrait;
            this.dataGridViewFutureStatuses.PrintAllRows = true;
            this.dataGridViewFutureStatuses.PrintTitle = "";
            this.dataGridViewFutureStatuses.PrintWithDisplayedRowHeight = false;
            this.dataGridViewFutureStatuses.ReadOnly = true;
            this.dataGridViewFutureStatuses.RowHeadersVisible = false;
            this.dataGridViewFutureStatuses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFutureStatuses.Size = new System.Drawing.Size(506, 419);
            this.dataGridViewFutureStatuses.TabIndex = 4;
            this.dataGridViewFutureStatuses.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFutureStatuses_CellDoubleClick);
            this.dataGridViewFutureStatuses.SelectionChanged += new System.EventHandler(this.dataGridViewFutureStatuses_SelectionChanged);
            // 
            // ColumnProcessed
            // 
            this.ColumnProcessed.HeaderText = "Processed";
            this.ColumnProcessed.Name = "ColumnProcessed";
            this.ColumnProcessed.ReadOnly = true;
            this.ColumnProcessed.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnProcessed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnProcessed.Width = 70;
            // 
            // ColumnTimeStamp
            // 
            this.ColumnTimeStamp.HeaderText = "Time Stamp";
            this.ColumnTimeStamp.Name = "ColumnTimeStamp";
            this.ColumnTimeStamp.ReadOnly = true;
            this.ColumnTimeStamp.Width = 120;
            // 
            // ColumnStartDateTime
            // 
            this.ColumnStartDateTime.HeaderText = "Start Date/Time";
            this.ColumnStartDateTime.Name = "ColumnStartDateTime";
            this.ColumnStartDateTime.ReadOnly = true;
            this.ColumnStartDateTime.Width = 120;
            // 
            // ColumnReturn
            // 
            this.ColumnReturn.HeaderText = "Return Date/Time";
            this.ColumnReturn.Name = "ColumnReturn";
            this.ColumnReturn.ReadOnly = true;
            this.ColumnReturn.Width = 120;
            // 
            // ColumnStatus
            // 
            this.ColumnStatus.HeaderText = "Status";
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            // 
            // ColumnReturnStatus
            // 
            this.ColumnReturnStatus.HeaderText = "Auto Return";
            this.ColumnReturnStatus.Name = "ColumnReturnStatus";
            this.ColumnReturnStatus.ReadOnly = true;
            // 
            // ColumnComment
            // 
            this.ColumnComment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnComment.HeaderText = "Comment";
            this.ColumnComment.MinimumWidth = 100;
            this.ColumnComment.Name = "ColumnComment";
            this.ColumnComment.ReadOnly = true;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonPrint.Image = Properties.Resources.Printer16;
            this.buttonPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPrint.Location = new System.Drawing.Point(341, 458);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(75, 24);
            this.buttonPrint.TabIndex = 8;
            this.buttonPrint.Text = "&Print";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonPrint);
            this.panel1.Controls.Add(this.labelFromDate);
            this.panel1.Controls.Add(this.dateTimePickerToDate);
            this.panel1.Controls.Add(this.dataGridViewFutureStatuses);
            this.panel1.Controls.Add(this.dateTimePickerFromDate);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.labelToDate);
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(521, 490);
            this.panel1.TabIndex = 9;
            // 
            // bWorker
            // 
            this.bWorker.WorkerReportsProgress = true;
            this.bWorker.WorkerSupportsCancellation = true;
            this.bWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWorker_DoWork);
            this.bWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWorker_RunWorkerCompleted);
            // 
            // FutureStatusesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "FutureStatusesUC";
            this.Size = new System.Drawing.Size(521, 490);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FutureStatusesUC_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewFutureStatuses)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private HelperLibrary.AdvDataGridView dataGridViewFutureStatuses;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.DateTimePicker dateTimePickerToDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerFromDate;
        private System.Windows.Forms.Label labelToDate;
        private System.Windows.Forms.Label labelFromDate;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.DataGridViewImageColumn ColumnProcessed;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStartDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReturn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReturnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnComment;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.BackgroundWorker bWorker;
    }
}
