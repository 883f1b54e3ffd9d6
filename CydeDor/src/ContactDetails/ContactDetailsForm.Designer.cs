namespace CydeDor.ContactDetails
{
    partial class ContactDetailsForm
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageContactDetails = new System.Windows.Forms.TabPage();
            this.myInfoUC = new MyInfoUC();
            this.tabPageStatusHistory = new System.Windows.Forms.TabPage();
            this.statusHistoryUC = new StatusHistoryUC();
            this.tabPageFutureStatus = new System.Windows.Forms.TabPage();
            this.futureStatusesUC = new FutureStatusesUC();
            this.tabPageNotes = new System.Windows.Forms.TabPage();
            this.readNotesUC = new ReadNotesUC();
            this.buttonClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tabPageLocationHistory = new System.Windows.Forms.TabPage();
            this.locationHistoryUC = new LocationHistoryUC();
            this.tabControl.SuspendLayout();
            this.tabPageContactDetails.SuspendLayout();
            this.tabPageStatusHistory.SuspendLayout();
            this.tabPageFutureStatus.SuspendLayout();
            this.tabPageNotes.SuspendLayout();
            this.tabPageLocationHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControl.Controls.Add(this.tabPageContactDetails);
            this.tabControl.Controls.Add(this.tabPageStatusHistory);
            this.tabControl.Controls.Add(this.tabPageLocationHistory);
            this.tabControl.Controls.Add(this.tabPageFutureStatus);
            this.tabControl.Controls.Add(this.tabPageNotes);
            this.tabControl.Location = new System.Drawing.Point(3, 3);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(811, 567);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageContactDetails
            // 
            this.tabPageContactDetails.Controls.Add(this.myInfoUC);
            this.tabPageContactDetails.Location = new System.Drawing.Point(4, 22);
            this.tabPageContactDetails.Name = "tabPageContactDetails";
            this.tabPageContactDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageContactDetails.Size = new System.Drawing.Size(803, 541);
            this.tabPageContactDetails.TabIndex = 0;
            this.tabPageContactDetails.Text = "Contact Details";
            this.tabPageContactDetails.UseVisualStyleBackColor = true;
            // 
            // myInfoUC
            // 
            this.myInfoUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myInfoUC.Location = new System.Drawing.Point(3, 3);
            this.myInfoUC.Name = "myInfoUC";
            this.myInfoUC.SelectedUser = null;
            this.myInfoUC.Size = new System.Drawing.Size(797, 535);
            this.myInfoUC.TabIndex = 0;
            // 
            // tabPageStatusHistory
            // 
            this.tabPageStatusHistory.Controls.Add(this.statusHistoryUC);
            this.tabPageStatusHistory.Location = new System.Drawing.Point(4, 22);
            this.tabPageStatusHistory.Name = "tabPageStatusHistory";
            this.tabPageStatusHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStatusHistory.Size = new System.Drawing.Size(803, 541);
            this.tabPageStatusHistory.TabIndex = 1;
            this.tabPageStatusHistory.Text = "Status History";
            this.tabPageStatusHistory.UseVisualStyleBackColor = true;
            // 
            // statusHistoryUC
            // 
            this.statusHistoryUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusHistoryUC.Location = new System.Drawing.Point(3, 3);
            this.statusHistoryUC.Name = "statusHistoryUC";
            this.statusHistoryUC.Size = new System.Drawing.Size(797, 535);
            this.statusHistoryUC.TabIndex = 0;
            // 
            // tabPageFutureStatus
            // 
            this.tabPageFutureStatus.Controls.Add(this.futureStatusesUC);
            this.tabPageFutureStatus.Location = new System.Drawing.Point(4, 22);
            this.tabPageFutureStatus.Name = "tabPageFutureStatus";
            this.tabPageFutureStatus.Size = new System.Drawing.Size(803, 541);
            this.tabPageFutureStatus.TabIndex = 2;
            this.tabPageFutureStatus.Text = "Future Statuses";
            this.tabPageFutureStatus.UseVisualStyleBackColor = true;
            // 
            // futureStatusesUC
            // 
            this.futureStatusesUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.futureStatusesUC.Location = new System.Drawing.Point(0, 0);
            this.futureStatusesUC.Name = "futureStatusesUC";
            this.futureStatusesUC.Size = new System.Drawing.Size(803, 541);
            this.futureStatusesUC.TabIndex = 0;
            // 
            // tabPageNotes
            // 
            this.tabPageNotes.Controls.Add(this.readNotesUC);
            this.tabPageNotes.Location = new System.Drawing.Point(4, 22);
            this.tabPageNotes.Name = "tabPageNotes";
            this.tabPageNotes.Size = new System.Drawing.Size(803, 541);
            this.tabPageNotes.TabIndex = 3;
            this.tabPageNotes.Text = "Notes";
            this.tabPageNotes.UseVisualStyleBackColor = true;
            // 
            // readNotesUC
            // 
            this.readNotesUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readNotesUC.Location = new System.Drawing.Point(0, 0);
            this.readNotesUC.Name = "readNotesUC";
            this.readNotesUC.Size = new System.Drawing.Size(803, 541);
            this.readNotesUC.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Image = global::CydeDor.Properties.Resources.CloseAlt16;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(739, 576);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 24);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "  Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(3, 576);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 24);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tabPageLocationHistory
            // 
            this.tabPageLocationHistory.Controls.Add(this.locationHistoryUC);
            this.tabPageLocationHistory.Location = new System.Drawing.Point(4, 22);
            this.tabPageLocationHistory.Name = "tabPageLocationHistory";
            this.tabPageLocationHistory.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLocationHistory.Size = new System.Drawing.Size(803, 541);
            this.tabPageLocationHistory.TabIndex = 4;
            this.tabPageLocationHistory.Text = "Real-Time Location History";
            this.tabPageLocationHistory.UseVisualStyleBackColor = true;
            // 
            // locationHistoryUC
            // 
            this.locationHistoryUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationHistoryUC.Location = new System.Drawing.Point(3, 3);
            this.locationHistoryUC.Name = "locationHistoryUC";
            this.locationHistoryUC.Size = new System.Drawing.Size(797, 535);
            this.locationHistoryUC.TabIndex = 2;
            // 
            // ContactDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(818, 611);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.tabControl);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(618, 649);
            this.Name = "ContactDetailsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contact Detail";
            this.Load += new System.EventHandler(this.ContactDetailsForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ContactDetailsForm_FormClosed);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContactDetailsForm_KeyUp);
            this.tabControl.ResumeLayout(false);
            this.tabPageContactDetails.ResumeLayout(false);
            this.tabPageStatusHistory.ResumeLayout(false);
            this.tabPageFutureStatus.ResumeLayout(false);
            this.tabPageNotes.ResumeLayout(false);
            this.tabPageLocationHistory.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private MyInfoUC myInfoUC;
        private StatusHistoryUC statusHistoryUC;
        private FutureStatusesUC futureStatusesUC;
        private ReadNotesUC readNotesUC;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageContactDetails;
        private System.Windows.Forms.TabPage tabPageStatusHistory;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TabPage tabPageFutureStatus;
        private System.Windows.Forms.TabPage tabPageNotes;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TabPage tabPageLocationHistory;
        private LocationHistoryUC locationHistoryUC;
    }
}
