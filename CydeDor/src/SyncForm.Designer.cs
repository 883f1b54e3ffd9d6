namespace CydeDor
{
	partial class SyncForm
	{
		private System.ComponentModel.IContainer components;  //required by Windows Form Designer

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
			HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass copyDataGridViewCellClass1 = new HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass();
			HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass copyDataGridViewCellClass2 = new HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.tcSync = new System.Windows.Forms.TabControl();
			this.tpCalendar = new System.Windows.Forms.TabPage();
			this.dgvCalendar = new HelperLibrary.AdvDataGridView();
			this.tpContacts = new System.Windows.Forms.TabPage();
			this.dgvContacts = new HelperLibrary.AdvDataGridView();
			this.ILSync = new System.Windows.Forms.ImageList(this.components);
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.btnDeselectAll = new System.Windows.Forms.Button();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.cmsRow = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.syncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cancelRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btnHelp = new System.Windows.Forms.Button();
			this.tcSync.SuspendLayout();
			this.tpCalendar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvCalendar)).BeginInit();
			this.tpContacts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvContacts)).BeginInit();
			this.cmsRow.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Image = ((System.Drawing.Image)(global::CydeDor.Properties.Resources.Close16));
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(319, 411);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "   &Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnOk.Image = ((System.Drawing.Image)(global::CydeDor.Properties.Resources.Transfers16));
			this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOk.Location = new System.Drawing.Point(238, 411);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 24);
			this.btnOk.TabIndex = 9;
			this.btnOk.Text = "  &OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			// 
			// tcSync
			// 
			this.tcSync.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tcSync.Controls.Add(this.tpCalendar);
			this.tcSync.Controls.Add(this.tpContacts);
			this.tcSync.ImageList = this.ILSync;
			this.tcSync.Location = new System.Drawing.Point(12, 12);
			this.tcSync.Name = "tcSync";
			this.tcSync.SelectedIndex = 0;
			this.tcSync.Size = new System.Drawing.Size(607, 334);
			this.tcSync.TabIndex = 0;
			this.tcSync.Resize += new System.EventHandler(this.tcSync_Resize);
			this.tcSync.SelectedIndexChanged += new System.EventHandler(this.tcSync_SelectedIndexChanged);
			this.tcSync.SizeChanged += new System.EventHandler(this.tcSync_Resize);
			this.tcSync.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			// 
			// tpCalendar
			// 
			this.tpCalendar.Controls.Add(this.dgvCalendar);
			this.tpCalendar.ImageIndex = 0;
			this.tpCalendar.Location = new System.Drawing.Point(4, 24);
			this.tpCalendar.Name = "tpCalendar";
			this.tpCalendar.Padding = new System.Windows.Forms.Padding(3);
			this.tpCalendar.Size = new System.Drawing.Size(599, 307);
			this.tpCalendar.TabIndex = 1;
			this.tpCalendar.Text = "Calendar";
			this.tpCalendar.UseVisualStyleBackColor = true;
			// 
			// dgvCalendar
			// 
			this.dgvCalendar.AllowUserToAddRows = false;
			this.dgvCalendar.AllowUserToDeleteRows = false;
			this.dgvCalendar.AllowUserToResizeRows = false;
			this.dgvCalendar.ColumnHeadersHeight = 18;
			this.dgvCalendar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvCalendar.ColumnIDCaption = null;
			this.dgvCalendar.CopyDataGridViewCell = copyDataGridViewCellClass1;
			this.dgvCalendar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvCalendar.FitToPageWidth = false;
			this.dgvCalendar.IsPrintFooter = true;
			this.dgvCalendar.Location = new System.Drawing.Point(3, 3);
			this.dgvCalendar.Name = "dgvCalendar";
			this.dgvCalendar.PageOrientation = HelperLibrary.PrintPageOrientation.Portrait;
			this.dgvCalendar.PrintAllRows = true;
			this.dgvCalendar.PrintTitle = "";
			this.dgvCalendar.PrintWithDisplayedRowHeight = false;
			this.dgvCalendar.RowHeadersVisible = false;
			this.dgvCalendar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvCalendar.Size = new System.Drawing.Size(593, 301);
			this.dgvCalendar.TabIndex = 0;
			// 
			// tpContacts
			// 
			this.tpContacts.Controls.Add(this.dgvContacts);
			this.tpContacts.ImageIndex = 1;
			this.tpContacts.Location = new System.Drawing.Point(4, 24);
			this.tpContacts.Name = "tpContacts";
			this.tpContacts.Padding = new System.Windows.Forms.Padding(3);
			this.tpContacts.Size = new System.Drawing.Size(599, 307);
			this.tpContacts.TabIndex = 0;
			this.tpContacts.Text = "Contacts";
			this.tpContacts.UseVisualStyleBackColor = true;
			// 
			// dgvContacts
			// 
			this.dgvContacts.AllowUserToAddRows = false;
			this.dgvContacts.AllowUserToDeleteRows = false;
			this.dgvContacts.ColumnHeadersHeight = 18;
			this.dgvContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvContacts.ColumnIDCaption = null;
			this.dgvContacts.CopyDataGridViewCell = copyDataGridViewCellClass2;
			this.dgvContacts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvContacts.FitToPageWidth = false;
			this.dgvContacts.IsPrintFooter = true;
			this.dgvContacts.Location = new System.Drawing.Point(3, 3);
			this.dgvContacts.Name = "dgvContacts";
			this.dgvContacts.PageOrientation = HelperLibrary.PrintPageOrientation.Portrait;
			this.dgvContacts.PrintAllRows = true;
			this.dgvContacts.PrintTitle = "";
			this.dgvContacts.PrintWithDisplayedRowHeight = false;
			this.dgvContacts.RowHeadersVisible = false;
			this.dgvContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvContacts.Size = new System.Drawing.Size(593, 301);
			this.dgvContacts.TabIndex = 0;
			// 
			// ILSync
			// 
			this.ILSync.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ILSync.ImageSize = new System.Drawing.Size(16, 16);
			this.ILSync.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSelectAll.Image = ((System.Drawing.Image)(global::CydeDor.Properties.Resources.SelectAll16));
			this.btnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelectAll.Location = new System.Drawing.Point(12, 352);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(85, 24);
			this.btnSelectAll.TabIndex = 1;
			this.btnSelectAll.Text = "    &Select All";
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			this.btnSelectAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			// 
			// btnDeselectAll
			// 
			this.btnDeselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDeselectAll.Image = ((System.Drawing.Image)(global::CydeDor.Properties.Resources.DeselectAll16));
			this.btnDeselectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDeselectAll.Location = new System.Drawing.Point(12, 375);
			this.btnDeselectAll.Name = "btnDeselectAll";
			this.btnDeselectAll.Size = new System.Drawing.Size(85, 24);
			this.btnDeselectAll.TabIndex = 2;
			this.btnDeselectAll.Text = "&Deselect All";
			this.btnDeselectAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDeselectAll.UseVisualStyleBackColor = true;
			this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
			this.btnDeselectAll.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			// 
			// dtStartDate
			// 
			this.dtStartDate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.dtStartDate.CustomFormat = GlobalLibrary.Global.DateEBFormat;
			this.dtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtStartDate.Location = new System.Drawing.Point(293, 348);
			this.dtStartDate.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
			this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(103, 20);
			this.dtStartDate.TabIndex = 4;
			this.dtStartDate.ValueChanged += new System.EventHandler(this.dtStartDate_ValueChanged);
			this.dtStartDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			// 
			// dtEndDate
			// 
			this.dtEndDate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.dtEndDate.CustomFormat = GlobalLibrary.Global.DateEBFormat;
			this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtEndDate.Location = new System.Drawing.Point(293, 374);
			this.dtEndDate.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
			this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(103, 20);
			this.dtEndDate.TabIndex = 6;
			this.dtEndDate.ValueChanged += new System.EventHandler(this.dtEndDate_ValueChanged);
			this.dtEndDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Image = ((System.Drawing.Image)(global::CydeDor.Properties.Resources.RefreshAlt16));
			this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefresh.Location = new System.Drawing.Point(538, 352);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(81, 24);
			this.btnRefresh.TabIndex = 7;
			this.btnRefresh.Text = "   &Refresh";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			this.btnRefresh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			// 
			// lblStartDate
			// 
			this.lblStartDate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblStartDate.AutoSize = true;
			this.lblStartDate.Location = new System.Drawing.Point(231, 352);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new System.Drawing.Size(57, 13);
			this.lblStartDate.TabIndex = 3;
			this.lblStartDate.Text = "Start Date";
			// 
			// lblEndDate
			// 
			this.lblEndDate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.lblEndDate.AutoSize = true;
			this.lblEndDate.Location = new System.Drawing.Point(231, 378);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(51, 13);
			this.lblEndDate.TabIndex = 5;
			this.lblEndDate.Text = "End Date";
			// 
			// cmsRow
			// 
			this.cmsRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.syncToolStripMenuItem,
			this.toolStripSeparator2,
			this.cancelRowToolStripMenuItem});
			this.cmsRow.Name = "cmsRow";
			this.cmsRow.Size = new System.Drawing.Size(145, 54);
			// 
			// syncToolStripMenuItem
			// 
			this.syncToolStripMenuItem.Image = ((System.Drawing.Image)(global::CydeDor.Properties.Resources.ContactInfo16));
			this.syncToolStripMenuItem.Name = "syncToolStripMenuItem";
			this.syncToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.syncToolStripMenuItem.Text = "Contact Sync";
			this.syncToolStripMenuItem.Click += new System.EventHandler(this.syncToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(141, 6);
			// 
			// cancelRowToolStripMenuItem
			// 
			this.cancelRowToolStripMenuItem.Image = ((System.Drawing.Image)(global::CydeDor.Properties.Resources.Close16));
			this.cancelRowToolStripMenuItem.Name = "cancelRowToolStripMenuItem";
			this.cancelRowToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
			this.cancelRowToolStripMenuItem.Text = "Cancel";
			this.cancelRowToolStripMenuItem.Click += new System.EventHandler(this.cancelRowToolStripMenuItem_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.btnHelp.Image = ((System.Drawing.Image)(global::CydeDor.Properties.Resources.Help16));
			this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnHelp.Location = new System.Drawing.Point(12, 411);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(85, 24);
			this.btnHelp.TabIndex = 8;
			this.btnHelp.Text = "&Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			this.btnHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			// 
			// SyncForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.lblEndDate);
			this.Controls.Add(this.lblStartDate);
			this.Controls.Add(this.dtEndDate);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.dtStartDate);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.btnDeselectAll);
			this.Controls.Add(this.tcSync);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(648, 482);
			this.Name = "SyncForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Synchronize";
			this.Load += new System.EventHandler(this.SyncForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncForm_KeyDown);
			this.tcSync.ResumeLayout(false);
			this.tpCalendar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvCalendar)).EndInit();
			this.tpContacts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvContacts)).EndInit();
			this.cmsRow.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.TabControl tcSync;
		private System.Windows.Forms.TabPage tpContacts;
		private System.Windows.Forms.TabPage tpCalendar;
		public HelperLibrary.AdvDataGridView dgvContacts;
		public HelperLibrary.AdvDataGridView dgvCalendar;
		private System.Windows.Forms.Button btnSelectAll;
		private System.Windows.Forms.Button btnDeselectAll;
		private System.Windows.Forms.DateTimePicker dtStartDate;
		private System.Windows.Forms.DateTimePicker dtEndDate;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Label lblStartDate;
		private System.Windows.Forms.Label lblEndDate;
		private System.Windows.Forms.ContextMenuStrip cmsRow;
		private System.Windows.Forms.ToolStripMenuItem syncToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem cancelRowToolStripMenuItem;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.ImageList ILSync;
	}
}
