namespace CydeDor
{
    partial class ReviewTimeRecordForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            FarPoint.Win.Spread.CellType.TextCellType textCellType1 = new FarPoint.Win.Spread.CellType.TextCellType();
            FarPoint.Win.Spread.CellType.GeneralCellType generalCellType1 = new FarPoint.Win.Spread.CellType.GeneralCellType();
            FarPoint.Win.Spread.CellType.NumberCellType numberCellType1 = new FarPoint.Win.Spread.CellType.NumberCellType();
            this.gbChooseOptions = new System.Windows.Forms.GroupBox();
            this.dtToDateRange = new System.Windows.Forms.DateTimePicker();
            this.dtFromDateRange = new System.Windows.Forms.DateTimePicker();
            this.cbContactName = new System.Windows.Forms.ComboBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnTwoWeek = new System.Windows.Forms.Button();
            this.btnOneWeek = new System.Windows.Forms.Button();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblDateRange = new System.Windows.Forms.Label();
            this.lblContactName = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.bgwTimeRecord = new System.ComponentModel.BackgroundWorker();
            this.fpsReviewTimeRecord = new FarPoint.Win.Spread.FpSpread();
            this.cmsStatusHistoryReview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.statusHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.fpsReviewTimeRecord_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.bgGetTimeCardRecords = new System.ComponentModel.BackgroundWorker();
            this.grpLengend = new System.Windows.Forms.GroupBox();
            this.tbModifiedColor = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.gbChooseOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpsReviewTimeRecord)).BeginInit();
            this.cmsStatusHistoryReview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpsReviewTimeRecord_Sheet1)).BeginInit();
            this.grpLengend.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbChooseOptions
            // 
            this.gbChooseOptions.Controls.Add(this.dtToDateRange);
            this.gbChooseOptions.Controls.Add(this.dtFromDateRange);
            this.gbChooseOptions.Controls.Add(this.cbContactName);
            this.gbChooseOptions.Controls.Add(this.btnShow);
            this.gbChooseOptions.Controls.Add(this.btnTwoWeek);
            this.gbChooseOptions.Controls.Add(this.btnOneWeek);
            this.gbChooseOptions.Controls.Add(this.lblTo);
            this.gbChooseOptions.Controls.Add(this.lblDateRange);
            this.gbChooseOptions.Controls.Add(this.lblContactName);
            this.gbChooseOptions.Location = new System.Drawing.Point(12, 10);
            this.gbChooseOptions.Name = "gbChooseOptions";
            this.gbChooseOptions.Size = new System.Drawing.Size(371, 110);
            this.gbChooseOptions.TabIndex = 0;
            this.gbChooseOptions.TabStop = false;
            this.gbChooseOptions.Text = "Choose Options";
            // 
            // dtToDateRange
            // 
            this.dtToDateRange.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtToDateRange.Location = new System.Drawing.Point(240, 50);
            this.dtToDateRange.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtToDateRange.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtToDateRange.Name = "dtToDateRange";
            this.dtToDateRange.Size = new System.Drawing.Size(106, 20);
            this.dtToDateRange.TabIndex = 5;
            // 
            // dtFromDateRange
            // 
            this.dtFromDateRange.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFromDateRange.Location = new System.Drawing.Point(93, 50);
            this.dtFromDateRange.MaxDate = new System.DateTime(2078, 12, 31, 0, 0, 0, 0);
            this.dtFromDateRange.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtFromDateRange.Name = "dtFromDateRange";
            this.dtFromDateRange.Size = new System.Drawing.Size(106, 20);
            this.dtFromDateRange.TabIndex = 3;
            // 
            // cbContactName
            // 
            this.cbContactName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContactName.FormattingEnabled = true;
            this.cbContactName.Location = new System.Drawing.Point(93, 19);
            this.cbContactName.Name = "cbContactName";
            this.cbContactName.Size = new System.Drawing.Size(253, 21);
            this.cbContactName.TabIndex = 1;
            // 
            // btnShow
            // 
            this.btnShow.Image = global::CydeDor.Properties.Resources.RefreshAlt16;
            this.btnShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShow.Location = new System.Drawing.Point(230, 80);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(75, 24);
            this.btnShow.TabIndex = 8;
            this.btnShow.Text = "Show";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // btnTwoWeek
            // 
            this.btnTwoWeek.Location = new System.Drawing.Point(148, 80);
            this.btnTwoWeek.Name = "btnTwoWeek";
            this.btnTwoWeek.Size = new System.Drawing.Size(75, 24);
            this.btnTwoWeek.TabIndex = 7;
            this.btnTwoWeek.Text = "Two Weeks";
            this.btnTwoWeek.UseVisualStyleBackColor = true;
            this.btnTwoWeek.Click += new System.EventHandler(this.btnTwoWeek_Click);
            // 
            // btnOneWeek
            // 
            this.btnOneWeek.Location = new System.Drawing.Point(66, 80);
            this.btnOneWeek.Name = "btnOneWeek";
            this.btnOneWeek.Size = new System.Drawing.Size(75, 24);
            this.btnOneWeek.TabIndex = 6;
            this.btnOneWeek.Text = "One Week";
            this.btnOneWeek.UseVisualStyleBackColor = true;
            this.btnOneWeek.Click += new System.EventHandler(this.btnOneWeek_Click);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(205, 54);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(23, 13);
            this.lblTo.TabIndex = 4;
            this.lblTo.Text = "To:";
            // 
            // lblDateRange
            // 
            this.lblDateRange.AutoSize = true;
            this.lblDateRange.Location = new System.Drawing.Point(12, 54);
            this.lblDateRange.Name = "lblDateRange";
            this.lblDateRange.Size = new System.Drawing.Size(68, 13);
            this.lblDateRange.TabIndex = 2;
            this.lblDateRange.Text = "Date Range:";
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.Location = new System.Drawing.Point(12, 24);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(79, 13);
            this.lblContactName.TabIndex = 0;
            this.lblContactName.Text = "Contact Name:";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Image = global::CydeDor.Properties.Resources.CloseAlt16;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(310, 525);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bgwTimeRecord
            // 
            this.bgwTimeRecord.WorkerSupportsCancellation = true;
            this.bgwTimeRecord.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwTimeRecord_DoWork);
            this.bgwTimeRecord.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwTimeRecord_RunWorkerCompleted);
            // 
            // fpsReviewTimeRecord
            // 
            this.fpsReviewTimeRecord.AccessibleDescription = "fpsReviewTimeRecord, fpsReviewTimeRecord, Row 0, Column 0, ";
            this.fpsReviewTimeRecord.AllowUserZoom = false;
            this.fpsReviewTimeRecord.ColumnSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
            this.fpsReviewTimeRecord.ContextMenuStrip = this.cmsStatusHistoryReview;
            this.fpsReviewTimeRecord.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsReviewTimeRecord.Location = new System.Drawing.Point(12, 128);
            this.fpsReviewTimeRecord.Name = "fpsReviewTimeRecord";
            this.fpsReviewTimeRecord.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
            this.fpsReviewTimeRecord.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsReviewTimeRecord_Sheet1});
            this.fpsReviewTimeRecord.Size = new System.Drawing.Size(373, 339);
            this.fpsReviewTimeRecord.TabIndex = 1;
            this.fpsReviewTimeRecord.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.fpsReviewTimeRecord.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fpsReviewTimeRecord_CellDoubleClick);
            this.fpsReviewTimeRecord.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fpsReviewTimeRecord_MouseDown);
            // 
            // cmsStatusHistoryReview
            // 
            this.cmsStatusHistoryReview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusHistoryToolStripMenuItem,
            this.toolStripMenuItemClose});
            this.cmsStatusHistoryReview.Name = "cmsStatusHistoryReview";
            this.cmsStatusHistoryReview.Size = new System.Drawing.Size(188, 48);
            this.cmsStatusHistoryReview.Opening += new System.ComponentModel.CancelEventHandler(this.cmsStatusHistoryReview_Opening);
            // 
            // statusHistoryToolStripMenuItem
            // 
            this.statusHistoryToolStripMenuItem.Image = global::CydeDor.Properties.Resources.Status16;
            this.statusHistoryToolStripMenuItem.Name = "statusHistoryToolStripMenuItem";
            this.statusHistoryToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.statusHistoryToolStripMenuItem.Text = "Status History Review";
            this.statusHistoryToolStripMenuItem.Click += new System.EventHandler(this.statusHistoryToolStripMenuItem_Click);
            // 
            // toolStripMenuItemClose
            // 
            this.toolStripMenuItemClose.Image = global::CydeDor.Properties.Resources.Close16;
            this.toolStripMenuItemClose.Name = "toolStripMenuItemClose";
            this.toolStripMenuItemClose.Size = new System.Drawing.Size(187, 22);
            this.toolStripMenuItemClose.Text = "Cancel";
            // 
            // fpsReviewTimeRecord_Sheet1
            // 
            this.fpsReviewTimeRecord_Sheet1.Reset();
            this.fpsReviewTimeRecord_Sheet1.SheetName = "fpsReviewTimeRecord";
            this.fpsReviewTimeRecord_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.fpsReviewTimeRecord_Sheet1.ColumnCount = 3;
            this.fpsReviewTimeRecord_Sheet1.RowCount = 0;
            this.fpsReviewTimeRecord_Sheet1.AutoGenerateColumns = false;
            this.fpsReviewTimeRecord_Sheet1.ColumnHeader.AutoText = FarPoint.Win.Spread.HeaderAutoText.Blank;
            this.fpsReviewTimeRecord_Sheet1.ColumnHeader.Cells.Get(0, 0).Value = "Day";
            this.fpsReviewTimeRecord_Sheet1.ColumnHeader.Cells.Get(0, 1).Value = "Date";
            this.fpsReviewTimeRecord_Sheet1.ColumnHeader.Cells.Get(0, 2).Value = "Time";
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(0).CellType = textCellType1;
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(0).Label = "Day";
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(0).Width = 125F;
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(1).CellType = generalCellType1;
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(1).Label = "Date";
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(1).Width = 98F;
            numberCellType1.DecimalPlaces = 2;
            numberCellType1.LeadingZero = FarPoint.Win.Spread.CellType.LeadingZero.Yes;
            numberCellType1.MinimumValue = 0D;
            numberCellType1.ReadOnly = true;
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(2).CellType = numberCellType1;
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(2).Label = "Time";
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(2).Tag = "C";
            this.fpsReviewTimeRecord_Sheet1.Columns.Get(2).Width = 118F;
            this.fpsReviewTimeRecord_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.ReadOnly;
            this.fpsReviewTimeRecord_Sheet1.RowHeader.Visible = false;
            this.fpsReviewTimeRecord_Sheet1.SelectionUnit = FarPoint.Win.Spread.Model.SelectionUnit.Row;
            this.fpsReviewTimeRecord_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            this.fpsReviewTimeRecord.SetActiveViewport(0, 1, 0);
            // 
            // bgGetTimeCardRecords
            // 
            this.bgGetTimeCardRecords.WorkerSupportsCancellation = true;
            this.bgGetTimeCardRecords.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgGetTimeCardRecords_DoWork);
            this.bgGetTimeCardRecords.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgGetTimeCardRecords_RunWorkerCompleted);
            // 
            // grpLengend
            // 
            this.grpLengend.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.grpLengend.Controls.Add(this.tbModifiedColor);
            this.grpLengend.Controls.Add(this.label1);
            this.grpLengend.Location = new System.Drawing.Point(118, 504);
            this.grpLengend.Name = "grpLengend";
            this.grpLengend.Size = new System.Drawing.Size(160, 50);
            this.grpLengend.TabIndex = 3;
            this.grpLengend.TabStop = false;
            this.grpLengend.Text = "Legend";
            // 
            // tbModifiedColor
            // 
            this.tbModifiedColor.BackColor = System.Drawing.Color.Yellow;
            this.tbModifiedColor.Enabled = false;
            this.tbModifiedColor.Location = new System.Drawing.Point(65, 19);
            this.tbModifiedColor.Name = "tbModifiedColor";
            this.tbModifiedColor.Size = new System.Drawing.Size(76, 20);
            this.tbModifiedColor.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Modified:";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 475);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(271, 26);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "To view the status history for the selected record \r\nright click the record and choose Status History Review";
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(12, 525);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 24);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // ReviewTimeRecordForm
            // 
            this.AcceptButton = this.btnShow;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(397, 560);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grpLengend);
            this.Controls.Add(this.fpsReviewTimeRecord);
            this.Controls.Add(this.gbChooseOptions);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(403, 586);
            this.Name = "ReviewTimeRecordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Review Time";
            this.Load += new System.EventHandler(this.ReviewTimeRecordForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ReviewTimeRecordForm_KeyUp);
            this.gbChooseOptions.ResumeLayout(false);
            this.gbChooseOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fpsReviewTimeRecord)).EndInit();
            this.cmsStatusHistoryReview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fpsReviewTimeRecord_Sheet1)).EndInit();
            this.grpLengend.ResumeLayout(false);
            this.grpLengend.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbChooseOptions;
        private System.Windows.Forms.ComboBox cbContactName;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnTwoWeek;
        private System.Windows.Forms.Button btnOneWeek;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblDateRange;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DateTimePicker dtToDateRange;
        private System.Windows.Forms.DateTimePicker dtFromDateRange;
        private System.ComponentModel.BackgroundWorker bgwTimeRecord;
        private FarPoint.Win.Spread.FpSpread fpsReviewTimeRecord;
        private FarPoint.Win.Spread.SheetView fpsReviewTimeRecord_Sheet1;
        private System.Windows.Forms.ContextMenuStrip cmsStatusHistoryReview;
        private System.Windows.Forms.ToolStripMenuItem statusHistoryToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bgGetTimeCardRecords;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClose;
        private System.Windows.Forms.GroupBox grpLengend;
        private System.Windows.Forms.TextBox tbModifiedColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Button btnHelp;
    }
}
