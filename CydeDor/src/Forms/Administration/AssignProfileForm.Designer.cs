namespace CydeDor.Forms.Administration
{
	partial class AssignProfileForm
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
			this.btnDone = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.lblProfileName = new System.Windows.Forms.Label();
			this.cbProfileType = new System.Windows.Forms.ComboBox();
			this.cbProfileMap = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// btnDone
			// 
			this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Image = global::CydeDor.Properties.Resources.Right16;
			this.btnDone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDone.Location = new System.Drawing.Point(158, 433);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(98, 24);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "   &Close";
			this.btnDone.UseVisualStyleBackColor = true;
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(213, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Select the type of Item to bind this profile to:";
			// 
			// lblProfileName
			// 
			this.lblProfileName.AutoSize = true;
			this.lblProfileName.Location = new System.Drawing.Point(12, 27);
			this.lblProfileName.Name = "lblProfileName";
			this.lblProfileName.Size = new System.Drawing.Size(67, 13);
			this.lblProfileName.TabIndex = 1;
			this.lblProfileName.Text = "Profile Name";
			// 
			// cbProfileType
			// 
			this.cbProfileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProfileType.Enabled = false;
			this.cbProfileType.FormattingEnabled = true;
			this.cbProfileType.Items.AddRange(new object[] {
			"Users",
			"Groups",
			"Locations",
			"Security Groups"});
			this.cbProfileType.Location = new System.Drawing.Point(12, 47);
			this.cbProfileType.Name = "cbProfileType";
			this.cbProfileType.Size = new System.Drawing.Size(213, 21);
			this.cbProfileType.TabIndex = 2;
			this.cbProfileType.SelectedIndexChanged += new System.EventHandler(this.cbProfileType_SelectedIndexChanged);
			// 
			// cbProfileMap
			// 
			this.cbProfileMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.cbProfileMap.CheckOnClick = true;
			this.cbProfileMap.Enabled = false;
			this.cbProfileMap.FormattingEnabled = true;
			this.cbProfileMap.Location = new System.Drawing.Point(12, 75);
			this.cbProfileMap.Name = "cbProfileMap";
			this.cbProfileMap.Size = new System.Drawing.Size(244, 349);
			this.cbProfileMap.TabIndex = 3;
			this.cbProfileMap.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.cbProfileMap_ItemCheck);
			// 
			// AssignProfileForm
			// 
			this.AcceptButton = this.btnDone;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnDone;
			this.ClientSize = new System.Drawing.Size(268, 468);
			this.Controls.Add(this.cbProfileMap);
			this.Controls.Add(this.cbProfileType);
			this.Controls.Add(this.lblProfileName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnDone);
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(271, 387);
			this.Name = "AssignProfileForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Assign Profile";
			this.Load += new System.EventHandler(this.AssignProfileForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button btnDone;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblProfileName;
		private System.Windows.Forms.ComboBox cbProfileType;
		private System.Windows.Forms.CheckedListBox cbProfileMap;
	}
}
