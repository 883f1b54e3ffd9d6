namespace CydeDor.Forms.Call.CallUC
{
    partial class CallHistoryViewerUC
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass copyDataGridViewCellClass1 = new HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbFilters = new System.Windows.Forms.GroupBox();
            this.gbInternal = new System.Windows.Forms.GroupBox();
            this.rbInternalNo = new System.Windows.Forms.RadioButton();
            this.rbInternalYes = new System.Windows.Forms.RadioButton();
            this.rbInternalAll = new System.Windows.Forms.RadioButton();
            this.gbInbound = new System.Windows.Forms.GroupBox();
            this.rbInboundNo = new System.Windows.Forms.RadioButton();
            this.rbInboundYes = new System.Windows.Forms.RadioButton();
            this.rbInboundAll = new System.Windows.Forms.RadioButton();
            this.txtCalledName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCalledNumber = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtCallerName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCallerNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtKeyword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbUserHistory = new HelperLibrary.AdvComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbOrganizations = new HelperLibrary.AdvComboBox();
            this.lblContactName = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dtFromDate = new System.Windows.Forms.DateTimePicker();
            this.dtToDate = new System.Windows.Forms.DateTimePicker();
            this.bwSearch = new System.ComponentModel.BackgroundWorker();
            this.bsFilteredData = new System.Windows.Forms.BindingSource(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPurgeAll = new System.Windows.Forms.Button();
            this.btnDeleteSelectedCall = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.cmsCall = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemDeleteCallHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialogCallHistory = new System.Windows.Forms.PrintDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.dgvHistory = new HelperLibrary.AdvDataGridView();
            this.ColumnCallHistorySys = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCallId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDateTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCallStartDateTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCallEndDateTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhoneNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhoneName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCalledNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCalledName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCallStartStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCallEndStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsInbound = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsInternal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIsServerMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLogStatusType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCallState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCallOrigin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCallReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDetails = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbFilters.SuspendLayout();
            this.gbInternal.SuspendLayout();
            this.gbInbound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilteredData)).BeginInit();
            this.cmsCall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // gbFilters
            // 
            this.gbFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFilters.Controls.Add(this.gbInternal);
            this.gbFilters.Controls.Add(this.gbInbound);
            this.gbFilters.Controls.Add(this.txtCalledName);
            this.gbFilters.Controls.Add(this.label5);
            this.gbFilters.Controls.Add(this.txtCalledNumber);
            this.gbFilters.Controls.Add(this.label7);
            this.gbFilters.Controls.Add(this.txtCallerName);
            this.gbFilters.Controls.Add(this.label4);
            this.gbFilters.Controls.Add(this.txtCallerNumber);
            this.gbFilters.Controls.Add(this.label1);
            this.gbFilters.Controls.Add(this.txtKeyword);
            this.gbFilters.Controls.Add(this.label2);
            this.gbFilters.Controls.Add(this.cbUserHistory);
            this.gbFilters.Controls.Add(this.label8);
            this.gbFilters.Controls.Add(this.cbOrganizations);
            this.gbFilters.Controls.Add(this.lblContactName);
            this.gbFilters.Controls.Add(this.btnSearch);
            this.gbFilters.Controls.Add(this.label3);
            this.gbFilters.Controls.Add(this.label6);
            this.gbFilters.Controls.Add(this.dtFromDate);
            this.gbFilters.Controls.Add(this.dtToDate);
            this.gbFilters.Location = new System.Drawing.Point(3, 3);
            this.gbFilters.Name = "gbFilters";
            this.gbFilters.Size = new System.Drawing.Size(794, 203);
            this.gbFilters.TabIndex = 0;
            this.gbFilters.TabStop = false;
            this.gbFilters.Text = "Filters";
            // 
            // gbInternal
            // 
            this.gbInternal.Controls.Add(this.rbInternalNo);
            this.gbInternal.Controls.Add(this.rbInternalYes);
            this.gbInternal.Controls.Add(this.rbInternalAll);
            this.gbInternal.Location = new System.Drawing.Point(293, 151);
            this.gbInternal.Name = "gbInternal";
            this.gbInternal.Size = new System.Drawing.Size(271, 41);
            this.gbInternal.TabIndex = 19;
            this.gbInternal.TabStop = false;
            this.gbInternal.Text = "Internal";
            // 
            // rbInternalNo
            // 
            this.rbInternalNo.AutoSize = true;
            this.rbInternalNo.Location = new System.Drawing.Point(200, 17);
            this.rbInternalNo.Name = "rbInternalNo";
            this.rbInternalNo.Size = new System.Drawing.Size(65, 17);
            this.rbInternalNo.TabIndex = 2;
            this.rbInternalNo.Text = "External";
            this.rbInternalNo.UseVisualStyleBackColor = true;
            // 
            // rbInternalYes
            // 
            this.rbInternalYes.AutoSize = true;
            this.rbInternalYes.Location = new System.Drawing.Point(93, 17);
            this.rbInternalYes.Name = "rbInternalYes";
            this.rbInternalYes.Size = new System.Drawing.Size(63, 17);
            this.rbInternalYes.TabIndex = 1;
            this.rbInternalYes.Text = "Internal";
            this.rbInternalYes.UseVisualStyleBackColor = true;
            // 
            // rbInternalAll
            // 
            this.rbInternalAll.AutoSize = true;
            this.rbInternalAll.Checked = true;
            this.rbInternalAll.Location = new System.Drawing.Point(18, 17);
            this.rbInternalAll.Name = "rbInternalAll";
            this.rbInternalAll.Size = new System.Drawing.Size(36, 17);
            this.rbInternalAll.TabIndex = 0;
            this.rbInternalAll.TabStop = true;
            this.rbInternalAll.Text = "All";
            this.rbInternalAll.UseVisualStyleBackColor = true;
            // 
            // gbInbound
            // 
            this.gbInbound.Controls.Add(this.rbInboundNo);
            this.gbInbound.Controls.Add(this.rbInboundYes);
            this.gbInbound.Controls.Add(this.rbInboundAll);
            this.gbInbound.Location = new System.Drawing.Point(12, 151);
            this.gbInbound.Name = "gbInbound";
            this.gbInbound.Size = new System.Drawing.Size(261, 41);
            this.gbInbound.TabIndex = 18;
            this.gbInbound.TabStop = false;
            this.gbInbound.Text = "Inbound";
            // 
            // rbInboundNo
            // 
            this.rbInboundNo.AutoSize = true;
            this.rbInboundNo.Location = new System.Drawing.Point(182, 18);
            this.rbInboundNo.Name = "rbInboundNo";
            this.rbInboundNo.Size = new System.Drawing.Size(73, 17);
            this.rbInboundNo.TabIndex = 2;
            this.rbInboundNo.Text = "Outbound";
            this.rbInboundNo.UseVisualStyleBackColor = true;
            // 
            // rbInboundYes
            // 
            this.rbInboundYes.AutoSize = true;
            this.rbInboundYes.Location = new System.Drawing.Point(83, 18);
            this.rbInboundYes.Name = "rbInboundYes";
            this.rbInboundYes.Size = new System.Drawing.Size(65, 17);
            this.rbInboundYes.TabIndex = 1;
            this.rbInboundYes.Text = "Inbound";
            this.rbInboundYes.UseVisualStyleBackColor = true;
            // 
            // rbInboundAll
            // 
            this.rbInboundAll.AutoSize = true;
            this.rbInboundAll.Checked = true;
            this.rbInboundAll.Location = new System.Drawing.Point(18, 17);
            this.rbInboundAll.Name = "rbInboundAll";
            this.rbInboundAll.Size = new System.Drawing.Size(36, 17);
            this.rbInboundAll.TabIndex = 0;
            this.rbInboundAll.TabStop = true;
            this.rbInboundAll.Text = "All";
            this.rbInboundAll.UseVisualStyleBackColor = true;
            // 
            // txtCalledName
            // 
            this.txtCalledName.Location = new System.Drawing.Point(386, 99);
            this.txtCalledName.Name = "txtCalledName";
            this.txtCalledName.Size = new System.Drawing.Size(178, 20);
            this.txtCalledName.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(290, 102);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Called Name:";
            // 
            // txtCalledNumber
            // 
            this.txtCalledNumber.Location = new System.Drawing.Point(95, 99);
            this.txtCalledNumber.Name = "txtCalledNumber";
            this.txtCalledNumber.Size = new System.Drawing.Size(178, 20);
            this.txtCalledNumber.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 102);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Called Number:";
            // 
            // txtCallerName
            // 
            this.txtCallerName.Location = new System.Drawing.Point(386, 73);
            this.txtCallerName.Name = "txtCallerName";
            this.txtCallerName.Size = new System.Drawing.Size(178, 20);
            this.txtCallerName.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(290, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Caller Name:";
            // 
            // txtCallerNumber
            // 
            this.txtCallerNumber.Location = new System.Drawing.Point(95, 73);
            this.txtCallerNumber.Name = "txtCallerNumber";
            this.txtCallerNumber.Size = new System.Drawing.Size(178, 20);
            this.txtCallerNumber.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Caller Number:";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(95, 125);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(469, 20);
            this.txtKeyword.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Keyword:";
            // 
            // cbUserHistory
            // 
            this.cbUserHistory.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbUserHistory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbUserHistory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUserHistory.FormattingEnabled = true;
            this.cbUserHistory.Location = new System.Drawing.Point(386, 20);
            this.cbUserHistory.Name = "cbUserHistory";
            this.cbUserHistory.SelectedItemName = null;
            this.cbUserHistory.SelectedItemTag = null;
            this.cbUserHistory.Size = new System.Drawing.Size(178, 21);
            this.cbUserHistory.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Organization:";
            // 
            // cbOrganizations
            // 
            this.cbOrganizations.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbOrganizations.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbOrganizations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOrganizations.FormattingEnabled = true;
            this.cbOrganizations.Location = new System.Drawing.Point(95, 20);
            this.cbOrganizations.Name = "cbOrganizations";
            this.cbOrganizations.SelectedItemName = null;
            this.cbOrganizations.SelectedItemTag = null;
            this.cbOrganizations.Size = new System.Drawing.Size(178, 21);
            this.cbOrganizations.TabIndex = 1;
            this.cbOrganizations.SelectedIndexChanged += new System.EventHandler(this.cbOrganizations_SelectedIndexChanged);
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.Location = new System.Drawing.Point(290, 24);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(79, 13);
            this.lblContactName.TabIndex = 2;
            this.lblContactName.Text = "Contact Name:";
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Image = global::CydeDor.Properties.Resources.Search16;
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearch.Location = new System.Drawing.Point(713, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 24);
            this.btnSearch.TabIndex = 20;
            this.btnSearch.Text = "&Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "From Date:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(290, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "To:";
            // 
            // dtFromDate
            // 
            this.dtFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtFromDate.Location = new System.Drawing.Point(95, 47);
            this.dtFromDate.Name = "dtFromDate";
            this.dtFromDate.Size = new System.Drawing.Size(99, 20);
            this.dtFromDate.TabIndex = 5;
            // 
            // dtToDate
            // 
            this.dtToDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtToDate.Location = new System.Drawing.Point(386, 47);
            this.dtToDate.Name = "dtToDate";
            this.dtToDate.Size = new System.Drawing.Size(100, 20);
            this.dtToDate.TabIndex = 7;
            // 
            // bwSearch
            // 
            this.bwSearch.WorkerReportsProgress = true;
            this.bwSearch.WorkerSupportsCancellation = true;
            this.bwSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSearch_DoWork);
            this.bwSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSearch_RunWorkerCompleted);
            // 
            // bsFilteredData
            // 
            this.bsFilteredData.DataSource = typeof(CydeDor.CallHistory);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(3, 516);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 24);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Image = global::CydeDor.Properties.Resources.CloseAlt16;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(721, 516);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPurgeAll
            // 
            this.btnPurgeAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPurgeAll.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPurgeAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPurgeAll.Location = new System.Drawing.Point(514, 516);
            this.btnPurgeAll.Name = "btnPurgeAll";
            this.btnPurgeAll.Size = new System.Drawing.Size(128, 24);
            this.btnPurgeAll.TabIndex = 7;
            this.btnPurgeAll.Text = "   P&urge All History";
            this.btnPurgeAll.UseVisualStyleBackColor = true;
            this.btnPurgeAll.Click += new System.EventHandler(this.btnPurgeAll_Click);
            // 
            // btnDeleteSelectedCall
            // 
            this.btnDeleteSelectedCall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteSelectedCall.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDeleteSelectedCall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteSelectedCall.Location = new System.Drawing.Point(246, 516);
            this.btnDeleteSelectedCall.Name = "btnDeleteSelectedCall";
            this.btnDeleteSelectedCall.Size = new System.Drawing.Size(128, 24);
            this.btnDeleteSelectedCall.TabIndex = 5;
            this.btnDeleteSelectedCall.Text = "&Delete Selected Call";
            this.btnDeleteSelectedCall.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeleteSelectedCall.UseVisualStyleBackColor = true;
            this.btnDeleteSelectedCall.Click += new System.EventHandler(this.btnDeleteSelectedCall_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrint.Image = global::CydeDor.Properties.Resources.Printer16;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(165, 516);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 24);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(380, 516);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(128, 24);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "   D&elete All History";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExport.Image = global::CydeDor.Properties.Resources.FloppyDisk16;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(84, 516);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 24);
            this.btnExport.TabIndex = 3;
            this.btnExport.Text = "  E&xport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // cmsCall
            // 
            this.cmsCall.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDeleteCallHistory});
            this.cmsCall.Name = "cmsSessions";
            this.cmsCall.Size = new System.Drawing.Size(178, 26);
            this.cmsCall.Opening += new System.ComponentModel.CancelEventHandler(this.cmsCall_Opening);
            // 
            // toolStripMenuItemDeleteCallHistory
            // 
            this.toolStripMenuItemDeleteCallHistory.Image = global::CydeDor.Properties.Resources.Close16;
            this.toolStripMenuItemDeleteCallHistory.Name = "toolStripMenuItemDeleteCallHistory";
            this.toolStripMenuItemDeleteCallHistory.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuItemDeleteCallHistory.Text = "&Delete Selected Call";
            this.toolStripMenuItemDeleteCallHistory.Click += new System.EventHandler(this.btnDeleteSelectedCall_Click);
            // 
            // printDialogCallHistory
            // 
            this.printDialogCallHistory.UseEXDialog = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Text File|*.csv";
            // 
            // dgvHistory
            // 
            this.dgvHistory.AllowUserToAddRows = false;
            this.dgvHistory.AllowUserToDeleteRows = false;
            this.dgvHistory.AllowUserToOrderColumns = true;
            this.dgvHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvHistory.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvHistory.ColumnHeadersHeight = 34;
            this.dgvHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHistory.ColumnIDCaption = "";
            this.dgvHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCallHistorySys,
            this.ColumnCallId,
            this.ColumnDateTimeStamp,
            this.ColumnCallStartDateTimeStamp,
            this.ColumnCallEndDateTimeStamp,
            this.ColumnDuration,
            this.ColumnPhoneNumber,
            this.ColumnPhoneName,
            this.ColumnCalledNumber,
            this.ColumnCalledName,
            this.ColumnCallStartStatus,
            this.ColumnCallEndStatus,
            this.ColumnIsInbound,
            this.ColumnIsInternal,
            this.ColumnIsServerMode,
            this.ColumnLogStatusType,
            this.ColumnCallState,
            this.ColumnCallOrigin,
            this.ColumnCallReason,
            this.ColumnDetails});
            this.dgvHistory.ContextMenuStrip = this.cmsCall;
            this.dgvHistory.CopyDataGridViewCell = copyDataGridViewCellClass1;
            this.dgvHistory.DataSource = this.bsFilteredData;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvHistory.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvHistory.FitToPageWidth = false;
            this.dgvHistory.IsPrintFooter = true;
            this.dgvHistory.Location = new System.Drawing.Point(3, 212);
            this.dgvHistory.Name = "dgvHistory";
            this.dgvHistory.PageOrientation = HelperLibrary.PrintPageOrientation.Default;
            this.dgvHistory.PrintAllRows = true;
            this.dgvHistory.PrintTitle = "";
            this.dgvHistory.PrintWithDisplayedRowHeight = false;
            this.dgvHistory.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvHistory.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvHistory.RowHeadersVisible = false;
            this.dgvHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvHistory.Size = new System.Drawing.Size(794, 298);
            this.dgvHistory.TabIndex = 1;
            this.dgvHistory.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvHistory_CellFormatting);
            this.dgvHistory.SelectionChanged += new System.EventHandler(this.dgvHistory_SelectionChanged);
            // 
            // ColumnCallHistorySys
            // 
            this.ColumnCallHistorySys.DataPropertyName = "CallHistorySys";
            this.ColumnCallHistorySys.HeaderText = "CallHistorySys";
            this.ColumnCallHistorySys.Name = "ColumnCallHistorySys";
            this.ColumnCallHistorySys.ReadOnly = true;
            this.ColumnCallHistorySys.Visible = false;
            // 
            // ColumnCallId
            // 
            this.ColumnCallId.DataPropertyName = "CallId";
            this.ColumnCallId.HeaderText = "Call Id";
            this.ColumnCallId.Name = "ColumnCallId";
            this.ColumnCallId.ReadOnly = true;
            this.ColumnCallId.Visible = false;
            // 
            // ColumnDateTimeStamp
            // 
            this.ColumnDateTimeStamp.DataPropertyName = "DateTimeStamp";
            this.ColumnDateTimeStamp.HeaderText = "TimeStamp";
            this.ColumnDateTimeStamp.Name = "ColumnDateTimeStamp";
            this.ColumnDateTimeStamp.ReadOnly = true;
            this.ColumnDateTimeStamp.Visible = false;
            this.ColumnDateTimeStamp.Width = 120;
            // 
            // ColumnCallStartDateTimeStamp
            // 
            this.ColumnCallStartDateTimeStamp.DataPropertyName = "CallStartDateTimeStamp";
            this.ColumnCallStartDateTimeStamp.HeaderText = "Call Start Date";
            this.ColumnCallStartDateTimeStamp.Name = "ColumnCallStartDateTimeStamp";
            this.ColumnCallStartDateTimeStamp.ReadOnly = true;
            this.ColumnCallStartDateTimeStamp.Width = 120;
            // 
            // ColumnCallEndDateTimeStamp
            // 
            this.ColumnCallEndDateTimeStamp.DataPropertyName = "CallEndDateTimeStamp";
            this.ColumnCallEndDateTimeStamp.HeaderText = "Call End Date";
            this.ColumnCallEndDateTimeStamp.Name = "ColumnCallEndDateTimeStamp";
            this.ColumnCallEndDateTimeStamp.ReadOnly = true;
            this.ColumnCallEndDateTimeStamp.Width = 120;
            // 
            // ColumnDuration
            // 
            this.ColumnDuration.DataPropertyName = "CallDuration";
            this.ColumnDuration.HeaderText = "Duration";
            this.ColumnDuration.Name = "ColumnDuration";
            this.ColumnDuration.ReadOnly = true;
            this.ColumnDuration.Width = 65;
            // 
            // ColumnPhoneNumber
            // 
            this.ColumnPhoneNumber.DataPropertyName = "PhoneNumber";
            this.ColumnPhoneNumber.HeaderText = "Caller Number";
            this.ColumnPhoneNumber.Name = "ColumnPhoneNumber";
            this.ColumnPhoneNumber.ReadOnly = true;
            // 
            // ColumnPhoneName
            // 
            this.ColumnPhoneName.DataPropertyName = "PhoneName";
            this.ColumnPhoneName.HeaderText = "Caller Name";
            this.ColumnPhoneName.Name = "ColumnPhoneName";
            this.ColumnPhoneName.ReadOnly = true;
            // 
            // ColumnCalledNumber
            // 
            this.ColumnCalledNumber.DataPropertyName = "CalledNumber";
            this.ColumnCalledNumber.HeaderText = "Called Number";
            this.ColumnCalledNumber.Name = "ColumnCalledNumber";
            this.ColumnCalledNumber.ReadOnly = true;
            // 
            // ColumnCalledName
            // 
            this.ColumnCalledName.DataPropertyName = "CalledName";
            this.ColumnCalledName.HeaderText = "Called Name";
            this.ColumnCalledName.Name = "ColumnCalledName";
            this.ColumnCalledName.ReadOnly = true;
            // 
            // ColumnCallStartStatus
            // 
            this.ColumnCallStartStatus.DataPropertyName = "CallStartStatus";
            this.ColumnCallStartStatus.HeaderText = "On Call Status";
            this.ColumnCallStartStatus.Name = "ColumnCallStartStatus";
            this.ColumnCallStartStatus.ReadOnly = true;
            this.ColumnCallStartStatus.Width = 110;
            // 
            // ColumnCallEndStatus
            // 
            this.ColumnCallEndStatus.DataPropertyName = "CallEndStatus";
            this.ColumnCallEndStatus.HeaderText = "End Call Status";
            this.ColumnCallEndStatus.Name = "ColumnCallEndStatus";
            this.ColumnCallEndStatus.ReadOnly = true;
            this.ColumnCallEndStatus.Width = 110;
            // 
            // ColumnIsInbound
            // 
            this.ColumnIsInbound.DataPropertyName = "IsInbound";
            this.ColumnIsInbound.HeaderText = "Inbound";
            this.ColumnIsInbound.Name = "ColumnIsInbound";
            this.ColumnIsInbound.ReadOnly = true;
            this.ColumnIsInbound.Width = 65;
            // 
            // ColumnIsInternal
            // 
            this.ColumnIsInternal.DataPropertyName = "IsInternal";
            this.ColumnIsInternal.HeaderText = "Internal";
            this.ColumnIsInternal.Name = "ColumnIsInternal";
            this.ColumnIsInternal.ReadOnly = true;
            this.ColumnIsInternal.Width = 65;
            // 
            // ColumnIsServerMode
            // 
            this.ColumnIsServerMode.DataPropertyName = "IsServerMode";
            this.ColumnIsServerMode.HeaderText = "TAPI Mode";
            this.ColumnIsServerMode.Name = "ColumnIsServerMode";
            this.ColumnIsServerMode.ReadOnly = true;
            this.ColumnIsServerMode.Width = 65;
            // 
            // ColumnLogStatusType
            // 
            this.ColumnLogStatusType.DataPropertyName = "LogStatusType";
            this.ColumnLogStatusType.HeaderText = "Log Status";
            this.ColumnLogStatusType.Name = "ColumnLogStatusType";
            this.ColumnLogStatusType.ReadOnly = true;
            // 
            // ColumnCallState
            // 
            this.ColumnCallState.DataPropertyName = "CallState";
            this.ColumnCallState.HeaderText = "Call State";
            this.ColumnCallState.Name = "ColumnCallState";
            this.ColumnCallState.ReadOnly = true;
            this.ColumnCallState.Visible = false;
            // 
            // ColumnCallOrigin
            // 
            this.ColumnCallOrigin.DataPropertyName = "CallOrigin";
            this.ColumnCallOrigin.HeaderText = "Call Origin";
            this.ColumnCallOrigin.Name = "ColumnCallOrigin";
            this.ColumnCallOrigin.ReadOnly = true;
            this.ColumnCallOrigin.Visible = false;
            // 
            // ColumnCallReason
            // 
            this.ColumnCallReason.DataPropertyName = "CallReason";
            this.ColumnCallReason.HeaderText = "Call Reason";
            this.ColumnCallReason.Name = "ColumnCallReason";
            this.ColumnCallReason.ReadOnly = true;
            this.ColumnCallReason.Width = 70;
            // 
            // ColumnDetails
            // 
            this.ColumnDetails.DataPropertyName = "Details";
            this.ColumnDetails.HeaderText = "Details";
            this.ColumnDetails.MinimumWidth = 200;
            this.ColumnDetails.Name = "ColumnDetails";
            this.ColumnDetails.ReadOnly = true;
            this.ColumnDetails.Width = 200;
            // 
            // CallHistoryViewerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPurgeAll);
            this.Controls.Add(this.btnDeleteSelectedCall);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.dgvHistory);
            this.Controls.Add(this.gbFilters);
            this.Name = "CallHistoryViewerUC";
            this.Size = new System.Drawing.Size(800, 542);
            this.Load += new System.EventHandler(this.CallHistoryViewerUC_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CallHistoryViewerUC_KeyUp);
            this.gbFilters.ResumeLayout(false);
            this.gbFilters.PerformLayout();
            this.gbInternal.ResumeLayout(false);
            this.gbInternal.PerformLayout();
            this.gbInbound.ResumeLayout(false);
            this.gbInbound.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFilteredData)).EndInit();
            this.cmsCall.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHistory)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbFilters;
        private System.Windows.Forms.Label label8;
        private HelperLibrary.AdvComboBox cbOrganizations;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dtFromDate;
        private System.Windows.Forms.DateTimePicker dtToDate;
        private HelperLibrary.AdvComboBox cbUserHistory;
        private System.ComponentModel.BackgroundWorker bwSearch;
        private HelperLibrary.AdvDataGridView dgvHistory;
        private System.Windows.Forms.BindingSource bsFilteredData;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnPurgeAll;
        private System.Windows.Forms.Button btnDeleteSelectedCall;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ContextMenuStrip cmsCall;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteCallHistory;
        private System.Windows.Forms.PrintDialog printDialogCallHistory;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.TextBox txtCallerNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCalledName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtCalledNumber;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtCallerName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox gbInbound;
        private System.Windows.Forms.RadioButton rbInboundNo;
        private System.Windows.Forms.RadioButton rbInboundYes;
        private System.Windows.Forms.RadioButton rbInboundAll;
        private System.Windows.Forms.GroupBox gbInternal;
        private System.Windows.Forms.RadioButton rbInternalNo;
        private System.Windows.Forms.RadioButton rbInternalYes;
        private System.Windows.Forms.RadioButton rbInternalAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCallHistorySys;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCallId;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDateTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCallStartDateTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCallEndDateTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDuration;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhoneNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhoneName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCalledNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCalledName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCallStartStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCallEndStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsInbound;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsInternal;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIsServerMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLogStatusType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCallState;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCallOrigin;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCallReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDetails;
    }
}
