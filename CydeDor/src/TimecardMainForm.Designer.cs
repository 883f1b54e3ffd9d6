namespace CydeDor
{
    partial class TimecardMainForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.btnReviewTimeRecord = new System.Windows.Forms.Button();
            this.btnReviewTimecards = new System.Windows.Forms.Button();
            this.btnCreateTimecards = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Location = new System.Drawing.Point(83, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 42);
            this.label1.TabIndex = 0;
            this.label1.Text = "Timesheets";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReviewTimeRecord
            // 
            this.btnReviewTimeRecord.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnReviewTimeRecord.Image = global::CydeDor.Properties.Resources.CalendarClock32;
            this.btnReviewTimeRecord.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReviewTimeRecord.Location = new System.Drawing.Point(55, 72);
            this.btnReviewTimeRecord.Name = "btnReviewTimeRecord";
            this.btnReviewTimeRecord.Size = new System.Drawing.Size(234, 60);
            this.btnReviewTimeRecord.TabIndex = 1;
            this.btnReviewTimeRecord.Text = "Review Time";
            this.btnReviewTimeRecord.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReviewTimeRecord.UseVisualStyleBackColor = true;
            this.btnReviewTimeRecord.Click += new System.EventHandler(this.btnReviewTimeRecord_Click);
            // 
            // btnReviewTimecards
            // 
            this.btnReviewTimecards.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnReviewTimecards.Image = global::CydeDor.Properties.Resources.timecard32alt;
            this.btnReviewTimecards.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReviewTimecards.Location = new System.Drawing.Point(55, 162);
            this.btnReviewTimecards.Name = "btnReviewTimecards";
            this.btnReviewTimecards.Size = new System.Drawing.Size(234, 60);
            this.btnReviewTimecards.TabIndex = 2;
            this.btnReviewTimecards.Text = "Review Timecards";
            this.btnReviewTimecards.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReviewTimecards.UseVisualStyleBackColor = true;
            this.btnReviewTimecards.Click += new System.EventHandler(this.btnReviewTimecards_Click);
            // 
            // btnCreateTimecards
            // 
            this.btnCreateTimecards.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnCreateTimecards.Image = global::CydeDor.Properties.Resources.GroupInfo32;
            this.btnCreateTimecards.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCreateTimecards.Location = new System.Drawing.Point(55, 252);
            this.btnCreateTimecards.Name = "btnCreateTimecards";
            this.btnCreateTimecards.Size = new System.Drawing.Size(234, 60);
            this.btnCreateTimecards.TabIndex = 3;
            this.btnCreateTimecards.Text = "Create Timecards";
            this.btnCreateTimecards.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCreateTimecards.UseVisualStyleBackColor = true;
            this.btnCreateTimecards.Click += new System.EventHandler(this.btnCreateTimecards_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::CydeDor.Properties.Resources.Close16;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(135, 331);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "    Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(2, 352);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 24);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // TimecardMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 378);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreateTimecards);
            this.Controls.Add(this.btnReviewTimecards);
            this.Controls.Add(this.btnReviewTimeRecord);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(350, 404);
            this.Name = "TimecardMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Timesheets";
            this.Load += new System.EventHandler(this.TimecardSelectionForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TimecardMainForm_KeyUp);
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnReviewTimeRecord;
		private System.Windows.Forms.Button btnReviewTimecards;
		private System.Windows.Forms.Button btnCreateTimecards;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
	}
}
