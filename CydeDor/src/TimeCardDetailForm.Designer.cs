namespace CydeDor
{
  partial class TimeCardDetailForm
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      FarPoint.Win.Spread.CellType.TextCellType textCellType1 = new FarPoint.Win.Spread.CellType.TextCellType();
      FarPoint.Win.Spread.CellType.TextCellType textCellType2 = new FarPoint.Win.Spread.CellType.TextCellType();
      FarPoint.Win.Spread.CellType.TextCellType textCellType3 = new FarPoint.Win.Spread.CellType.TextCellType();
      FarPoint.Win.Spread.CellType.NumberCellType numberCellType1 = new FarPoint.Win.Spread.CellType.NumberCellType();
      FarPoint.Win.Spread.GroupInfo groupInfo1 = new FarPoint.Win.Spread.GroupInfo();
      FarPoint.Win.LineBorder lineBorder1 = new FarPoint.Win.LineBorder(System.Drawing.Color.SteelBlue, 2, false, false, false, true);
      this.fpsTimeCardDetail = new FarPoint.Win.Spread.FpSpread();
      this.contextMenuStripStatusHistory = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.statusHistoryReviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.fpsTimeCardDetail_Sheet1 = new FarPoint.Win.Spread.SheetView();
      this.lblTimeCardDetails = new System.Windows.Forms.Label();
      this.bgwLoadTimeCardDetail = new System.ComponentModel.BackgroundWorker();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnPrint = new System.Windows.Forms.Button();
      this.lblDescription = new System.Windows.Forms.Label();
      this.btnHelp = new System.Windows.Forms.Button();
      this.radioButtonDefaultView = new System.Windows.Forms.RadioButton();
      this.radioButtonTemplateView = new System.Windows.Forms.RadioButton();
      this.buttonEdit = new System.Windows.Forms.Button();
      this.buttonSave = new System.Windows.Forms.Button();
      this.backgroundWorkerSaveTimecard = new System.ComponentModel.BackgroundWorker();
      this.timeCardViewsUC = new CydeDor.UserControls.TimeCard.TimeCardViewsUC();
      ((System.ComponentModel.ISupportInitialize)(this.fpsTimeCardDetail)).BeginInit();
      this.contextMenuStripStatusHistory.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.fpsTimeCardDetail_Sheet1)).BeginInit();
      this.SuspendLayout();
      // 
      // fpsTimeCardDetail
      // 
      this.fpsTimeCardDetail.AccessibleDescription = "fpsTimeCardDetail, Sheet1, Row 0, Column 0, ";
      this.fpsTimeCardDetail.AllowUserZoom = false;
      this.fpsTimeCardDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.fpsTimeCardDetail.BackColor = System.Drawing.SystemColors.Control;
      this.fpsTimeCardDetail.ColumnSplitBoxAlignment = FarPoint.Win.Spread.SplitBoxAlignment.Leading;
      this.fpsTimeCardDetail.ColumnSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
      this.fpsTimeCardDetail.ContextMenuStrip = this.contextMenuStripStatusHistory;
      this.fpsTimeCardDetail.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
      this.fpsTimeCardDetail.Location = new System.Drawing.Point(12, 59);
      this.fpsTimeCardDetail.Name = "fpsTimeCardDetail";
      this.fpsTimeCardDetail.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.fpsTimeCardDetail.RowSplitBoxPolicy = FarPoint.Win.Spread.SplitBoxPolicy.Never;
      this.fpsTimeCardDetail.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.fpsTimeCardDetail_Sheet1});
      this.fpsTimeCardDetail.Size = new System.Drawing.Size(703, 392);
      this.fpsTimeCardDetail.TabIndex = 3;
      this.fpsTimeCardDetail.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
      this.fpsTimeCardDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fpsTimeCardDetail_MouseDown);
      this.fpsTimeCardDetail.SubEditorOpening += new FarPoint.Win.Spread.SubEditorOpeningEventHandler(this.fpsTimeCardDetail_SubEditorOpening);
      this.fpsTimeCardDetail.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fpsTimeCardDetail_CellDoubleClick);
      // 
      // contextMenuStripStatusHistory
      // 
      this.contextMenuStripStatusHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusHistoryReviewToolStripMenuItem,
            this.cancelToolStripMenuItem});
      this.contextMenuStripStatusHistory.Name = "contextMenuStrip1";
      this.contextMenuStripStatusHistory.Size = new System.Drawing.Size(188, 48);
      this.contextMenuStripStatusHistory.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripStatusHistory_Opening);
      // 
      // statusHistoryReviewToolStripMenuItem
      // 
      this.statusHistoryReviewToolStripMenuItem.Image = global::CydeDor.Properties.Resources.Status16;
      this.statusHistoryReviewToolStripMenuItem.Name = "statusHistoryReviewToolStripMenuItem";
      this.statusHistoryReviewToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
      this.statusHistoryReviewToolStripMenuItem.Text = "Status History Review";
      this.statusHistoryReviewToolStripMenuItem.Click += new System.EventHandler(this.statusHistoryReviewToolStripMenuItem_Click);
      // 
      // cancelToolStripMenuItem
      // 
      this.cancelToolStripMenuItem.Image = global::CydeDor.Properties.Resources.Close16;
      this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
      this.cancelToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
      this.cancelToolStripMenuItem.Text = "Cancel";
      // 
      // fpsTimeCardDetail_Sheet1
      // 
      this.fpsTimeCardDetail_Sheet1.Reset();
      this.fpsTimeCardDetail_Sheet1.SheetName = "Sheet1";
      // Formulas and custom names must be loaded with R1C1 reference style
      this.fpsTimeCardDetail_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
      this.fpsTimeCardDetail_Sheet1.ColumnCount = 4;
      this.fpsTimeCardDetail_Sheet1.RowCount = 0;
      this.fpsTimeCardDetail_Sheet1.AutoGenerateColumns = false;
      this.fpsTimeCardDetail_Sheet1.ColumnHeader.AutoText = FarPoint.Win.Spread.HeaderAutoText.Blank;
      this.fpsTimeCardDetail_Sheet1.ColumnHeader.Cells.Get(0, 0).Value = "Date";
      this.fpsTimeCardDetail_Sheet1.ColumnHeader.Cells.Get(0, 1).Value = "Full Name";
      this.fpsTimeCardDetail_Sheet1.ColumnHeader.Cells.Get(0, 2).Value = "Payroll Type";
      this.fpsTimeCardDetail_Sheet1.ColumnHeader.Cells.Get(0, 3).Value = "Hours";
      this.fpsTimeCardDetail_Sheet1.Columns.Default.TabStop = true;
      this.fpsTimeCardDetail_Sheet1.Columns.Default.Width = 120F;
      textCellType1.ReadOnly = true;
      this.fpsTimeCardDetail_Sheet1.Columns.Get(0).CellType = textCellType1;
      this.fpsTimeCardDetail_Sheet1.Columns.Get(0).Label = "Date";
      this.fpsTimeCardDetail_Sheet1.Columns.Get(0).Locked = true;
      textCellType2.ReadOnly = true;
      this.fpsTimeCardDetail_Sheet1.Columns.Get(1).CellType = textCellType2;
      this.fpsTimeCardDetail_Sheet1.Columns.Get(1).HorizontalAlignment = FarPoint.Win.Spread.CellHorizontalAlignment.Left;
      this.fpsTimeCardDetail_Sheet1.Columns.Get(1).Label = "Full Name";
      this.fpsTimeCardDetail_Sheet1.Columns.Get(1).Locked = true;
      textCellType3.ReadOnly = true;
      this.fpsTimeCardDetail_Sheet1.Columns.Get(2).CellType = textCellType3;
      this.fpsTimeCardDetail_Sheet1.Columns.Get(2).Label = "Payroll Type";
      this.fpsTimeCardDetail_Sheet1.Columns.Get(2).Locked = true;
      numberCellType1.DecimalPlaces = 2;
      numberCellType1.MinimumValue = 0D;
      this.fpsTimeCardDetail_Sheet1.Columns.Get(3).CellType = numberCellType1;
      this.fpsTimeCardDetail_Sheet1.Columns.Get(3).Label = "Hours";
      this.fpsTimeCardDetail_Sheet1.DefaultStyle.Locked = false;
      this.fpsTimeCardDetail_Sheet1.DefaultStyle.Parent = "DataAreaDefault";
      groupInfo1.Border = lineBorder1;
      this.fpsTimeCardDetail_Sheet1.GroupInfos.AddRange(new FarPoint.Win.Spread.GroupInfo[] {
            groupInfo1});
      this.fpsTimeCardDetail_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.SingleSelect;
      this.fpsTimeCardDetail_Sheet1.PrintInfo.AbortMessage = "Do you want to cancel printing?";
      this.fpsTimeCardDetail_Sheet1.PrintInfo.PdfFileName = "0";
      this.fpsTimeCardDetail_Sheet1.PrintInfo.ShowPrintDialog = true;
      this.fpsTimeCardDetail_Sheet1.RowHeader.Columns.Default.Resizable = false;
      this.fpsTimeCardDetail_Sheet1.RowHeader.Visible = false;
      this.fpsTimeCardDetail_Sheet1.Rows.Default.TabStop = true;
      this.fpsTimeCardDetail_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
      this.fpsTimeCardDetail.SetActiveViewport(0, 1, 0);
      // 
      // lblTimeCardDetails
      // 
      this.lblTimeCardDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblTimeCardDetails.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTimeCardDetails.Location = new System.Drawing.Point(219, 8);
      this.lblTimeCardDetails.Name = "lblTimeCardDetails";
      this.lblTimeCardDetails.Size = new System.Drawing.Size(288, 33);
      this.lblTimeCardDetails.TabIndex = 0;
      this.lblTimeCardDetails.Text = "Timecard Details";
      this.lblTimeCardDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // bgwLoadTimeCardDetail
      // 
      this.bgwLoadTimeCardDetail.WorkerSupportsCancellation = true;
      this.bgwLoadTimeCardDetail.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadTimeCardDetail_DoWork);
      this.bgwLoadTimeCardDetail.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadTimeCardDetail_RunWorkerCompleted);
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Image = global::CydeDor.Properties.Resources.CloseAlt16;
      this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnClose.Location = new System.Drawing.Point(644, 468);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(75, 24);
      this.btnClose.TabIndex = 9;
      this.btnClose.Text = "&Close";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnPrint
      // 
      this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnPrint.Image = global::CydeDor.Properties.Resources.Printer16;
      this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnPrint.Location = new System.Drawing.Point(566, 468);
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.Size = new System.Drawing.Size(75, 24);
      this.btnPrint.TabIndex = 8;
      this.btnPrint.Text = "&Print";
      this.btnPrint.UseVisualStyleBackColor = true;
      this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
      // 
      // lblDescription
      // 
      this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblDescription.AutoSize = true;
      this.lblDescription.Location = new System.Drawing.Point(90, 468);
      this.lblDescription.Name = "lblDescription";
      this.lblDescription.Size = new System.Drawing.Size(271, 26);
      this.lblDescription.TabIndex = 5;
      this.lblDescription.Text = "To view the status history for the selected record \r\nright click the record and choose Status History Review";
      // 
      // btnHelp
      // 
      this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
      this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnHelp.Location = new System.Drawing.Point(12, 468);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(75, 24);
      this.btnHelp.TabIndex = 4;
      this.btnHelp.Text = "&Help";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // radioButtonDefaultView
      // 
      this.radioButtonDefaultView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radioButtonDefaultView.AutoSize = true;
      this.radioButtonDefaultView.Location = new System.Drawing.Point(630, 36);
      this.radioButtonDefaultView.Name = "radioButtonDefaultView";
      this.radioButtonDefaultView.Size = new System.Drawing.Size(85, 17);
      this.radioButtonDefaultView.TabIndex = 2;
      this.radioButtonDefaultView.Text = "Default View";
      this.radioButtonDefaultView.UseVisualStyleBackColor = true;
      // 
      // radioButtonTemplateView
      // 
      this.radioButtonTemplateView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.radioButtonTemplateView.AutoSize = true;
      this.radioButtonTemplateView.Checked = true;
      this.radioButtonTemplateView.Location = new System.Drawing.Point(519, 35);
      this.radioButtonTemplateView.Name = "radioButtonTemplateView";
      this.radioButtonTemplateView.Size = new System.Drawing.Size(82, 17);
      this.radioButtonTemplateView.TabIndex = 1;
      this.radioButtonTemplateView.TabStop = true;
      this.radioButtonTemplateView.Text = "Export View";
      this.radioButtonTemplateView.UseVisualStyleBackColor = true;
      this.radioButtonTemplateView.CheckedChanged += new System.EventHandler(this.radioButtonTemplateView_CheckedChanged);
      // 
      // buttonEdit
      // 
      this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonEdit.Image = global::CydeDor.Properties.Resources.Edit16;
      this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonEdit.Location = new System.Drawing.Point(485, 468);
      this.buttonEdit.Name = "buttonEdit";
      this.buttonEdit.Size = new System.Drawing.Size(75, 24);
      this.buttonEdit.TabIndex = 7;
      this.buttonEdit.Text = "&Edit";
      this.buttonEdit.UseVisualStyleBackColor = true;
      this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
      // 
      // buttonSave
      // 
      this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonSave.Image = global::CydeDor.Properties.Resources.FloppyDisk16;
      this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonSave.Location = new System.Drawing.Point(404, 468);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size(75, 24);
      this.buttonSave.TabIndex = 6;
      this.buttonSave.Text = "&Save";
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
      // 
      // backgroundWorkerSaveTimecard
      // 
      this.backgroundWorkerSaveTimecard.WorkerSupportsCancellation = true;
      this.backgroundWorkerSaveTimecard.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSaveTimecard_DoWork);
      this.backgroundWorkerSaveTimecard.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSaveTimecard_RunWorkerCompleted);
      // 
      // timeCardViewsUC
      // 
      this.timeCardViewsUC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.timeCardViewsUC.Location = new System.Drawing.Point(12, 59);
      this.timeCardViewsUC.Name = "timeCardViewsUC";
      this.timeCardViewsUC.Size = new System.Drawing.Size(711, 392);
      this.timeCardViewsUC.TabIndex = 3;
      this.timeCardViewsUC.TemplatePayrollTypes = null;
      this.timeCardViewsUC.TemplateRow = null;
      this.timeCardViewsUC.TimeCard = null;
      // 
      // TimeCardDetailForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(735, 510);
      this.Controls.Add(this.radioButtonDefaultView);
      this.Controls.Add(this.buttonSave);
      this.Controls.Add(this.buttonEdit);
      this.Controls.Add(this.radioButtonTemplateView);
      this.Controls.Add(this.timeCardViewsUC);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.lblTimeCardDetails);
      this.Controls.Add(this.btnPrint);
      this.Controls.Add(this.fpsTimeCardDetail);
      this.Controls.Add(this.lblDescription);
      this.KeyPreview = true;
      this.MinimumSize = new System.Drawing.Size(714, 546);
      this.Name = "TimeCardDetailForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Timecard Details";
      this.Load += new System.EventHandler(this.TimeCardDetail_Load);
      this.VisibleChanged += new System.EventHandler(this.TimeCardDetailForm_VisibleChanged);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TimeCardDetailForm_KeyUp);
      ((System.ComponentModel.ISupportInitialize)(this.fpsTimeCardDetail)).EndInit();
      this.contextMenuStripStatusHistory.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.fpsTimeCardDetail_Sheet1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private FarPoint.Win.Spread.FpSpread fpsTimeCardDetail;
    private FarPoint.Win.Spread.SheetView fpsTimeCardDetail_Sheet1;
    private System.Windows.Forms.Label lblTimeCardDetails;
    private System.ComponentModel.BackgroundWorker bgwLoadTimeCardDetail;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnPrint;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripStatusHistory;
    private System.Windows.Forms.ToolStripMenuItem statusHistoryReviewToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem cancelToolStripMenuItem;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.RadioButton radioButtonDefaultView;
    private System.Windows.Forms.RadioButton radioButtonTemplateView;
    private System.Windows.Forms.Button buttonEdit;
    private System.Windows.Forms.Button buttonSave;
    private System.ComponentModel.BackgroundWorker backgroundWorkerSaveTimecard;
    private CydeDor.UserControls.TimeCard.TimeCardViewsUC timeCardViewsUC;
  }
}
