namespace CydeDor.ContactDetails
{
    partial class LocationHistoryUC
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
            HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass copyDataGridViewCellClass1 = new HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass();
            this.dataGridViewLocationHistory = new HelperLibrary.AdvDataGridView();
            this.labelFromDate = new System.Windows.Forms.Label();
            this.labelToDate = new System.Windows.Forms.Label();
            this.dateTimePickerFromDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerToDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnShow = new System.Windows.Forms.Button();
            this.bWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLocationHistory)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewLocationHistory
            // 
            this.dataGridViewLocationHistory.AllowUserToAddRows = false;
            this.dataGridViewLocationHistory.AllowUserToDeleteRows = false;
            this.dataGridViewLocationHistory.AllowUserToResizeRows = false;
            this.dataGridViewLocationHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewLocationHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewLocationHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewLocationHistory.ColumnIDCaption = null;
            this.dataGridViewLocationHistory.CopyDataGridViewCell = copyDataGridViewCellClass1;
            this.dataGridViewLocationHistory.FitToPageWidth = false;
            this.dataGridViewLocationHistory.IsPrintFooter = true;
            this.dataGridViewLocationHistory.Location = new System.Drawing.Point(6, 39);
            this.dataGridViewLocationHistory.Name = "dataGridViewLocationHistory";
            this.dataGridViewLocationHistory.PageOrientation = HelperLibrary.PrintPageOrientation.Portrait;
            this.dataGridViewLocationHistory.PrintAllRows = true;
            this.dataGridViewLocationHistory.PrintTitle = "";
            this.dataGridViewLocationHistory.PrintWithDisplayedRowHeight = false;
            this.dataGridViewLocationHistory.ReadOnly = true;
            this.dataGridViewLocationHistory.RowHeadersVisible = false;
            this.dataGridViewLocationHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewLocationHistory.Size = new System.Drawing.Size(509, 407);
            this.dataGridViewLocationHistory.TabIndex = 6;
            this.dataGridViewLocationHistory.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewLocationHistory_CellFormatting);
            // 
            // labelFromDate
            // 
            this.labelFromDate.AutoSize = true;
            this.labelFromDate.Location = new System.Drawing.Point(6, 14);
            this.labelFromDate.Name = "labelFromDate";
            this.labelFromDate.Size = new System.Drawing.Size(61, 13);
            this.labelFromDate.TabIndex = 0;
            this.labelFromDate.Text = "From Date:";
            // 
            // labelToDate
            // 
            this.labelToDate.AutoSize = true;
            this.labelToDate.Location = new System.Drawing.Point(196, 14);
            this.labelToDate.Name = "labelToDate";
            this.labelToDate.Size = new System.Drawing.Size(49, 13);
            this.labelToDate.TabIndex = 2;
            this.labelToDate.Text = "To Date:";
            // 
            // dateTimePickerFromDate
            // 
            this.dateTimePickerFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFromDate.Location = new System.Drawing.Point(73, 11);
            this.dateTimePickerFromDate.Name = "dateTimePickerFromDate";
            this.dateTimePickerFromDate.Size = new System.Drawing.Size(101, 20);
            this.dateTimePickerFromDate.TabIndex = 1;
            // 
            // dateTimePickerToDate
            // 
            this.dateTimePickerToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerToDate.Location = new System.Drawing.Point(252, 11);
            this.dateTimePickerToDate.Name = "dateTimePickerToDate";
            this.dateTimePickerToDate.Size = new System.Drawing.Size(101, 20);
            this.dateTimePickerToDate.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(207, 458);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Page:";
            this.label2.Visible = false;
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnShow);
            this.panel1.Controls.Add(this.dataGridViewLocationHistory);
            this.panel1.Controls.Add(this.dateTimePickerFromDate);
            this.panel1.Controls.Add(this.dateTimePickerToDate);
            this.panel1.Controls.Add(this.labelFromDate);
            this.panel1.Controls.Add(this.labelToDate);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(521, 483);
            this.panel1.TabIndex = 13;
            // 
            // btnShow
            // 
            this.btnShow.Image = global::CydeDor.Properties.Resources.RefreshAlt16;
            this.btnShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShow.Location = new System.Drawing.Point(378, 9);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(75, 24);
            this.btnShow.TabIndex = 7;
            this.btnShow.Text = "  Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // bWorker
            // 
            this.bWorker.WorkerReportsProgress = true;
            this.bWorker.WorkerSupportsCancellation = true;
            this.bWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWorker_DoWork);
            this.bWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWorker_RunWorkerCompleted);
            // 
            // LocationHistoryUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Name = "LocationHistoryUC";
            this.Size = new System.Drawing.Size(521, 483);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLocationHistory)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private HelperLibrary.AdvDataGridView dataGridViewLocationHistory;
        private System.Windows.Forms.Label labelFromDate;
        private System.Windows.Forms.Label labelToDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerFromDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerToDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.BackgroundWorker bWorker;
        private System.Windows.Forms.Button btnShow;
    }
}
