using System;
using System.Windows.Forms;
using HelperLibrary;

namespace CydeDor
{

	/// <summary>
	/// Shows the results of a time card file export.
	/// </summary>
	public class ExportFileInfoUC : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblExportedTo;
		private System.Windows.Forms.Label lblResults;
		public System.Windows.Forms.LinkLabel lblFilePath;
		private System.Windows.Forms.Label lblcount;
		private System.Windows.Forms.Label lblContactCount;
		private System.Windows.Forms.Panel panel1;

		public ExportFileInfoUC()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region properties
       
		public string FilePath
		{
			set{lblFilePath.Text = value;}
		}
		#endregion

		#region component methods
      
		private void lblFilePath_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (lblFilePath.Text.Length == 0) {return;}
				System.Diagnostics.Process.Start(System.IO.Path.GetDirectoryName(lblFilePath.Text));
			}
			catch (Exception Exep)
			{
				AdvMessageBoxExt.Show(Exep);
			}
		}     
     
		public void FillContactCount(int count)
		{
			lblContactCount.Text = Convert.ToString(count) + " Contact(s)";
		}
		#endregion
		#region Windows Form Designer generated code
     
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportFileInfoUC));
			this.lblInfo = new System.Windows.Forms.Label();
			this.lblExportedTo = new System.Windows.Forms.Label();
			this.lblResults = new System.Windows.Forms.Label();
			this.lblFilePath = new System.Windows.Forms.LinkLabel();
			this.lblcount = new System.Windows.Forms.Label();
			this.lblContactCount = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblInfo.AutoSize = true;
			this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.Location = new System.Drawing.Point(10, 300);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(673, 72);
			this.lblInfo.TabIndex = 3;
			this.lblInfo.Text = "If the details above look accurate, go ahead and file your time card. We recommen" +
    "d saving your timecard with the other attachments.  This will allow you to refe" +
    "r to it later during an audit.";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblExportedTo
			// 
			this.lblExportedTo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblExportedTo.AutoSize = true;
			this.lblExportedTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExportedTo.Location = new System.Drawing.Point(282, 152);
			this.lblExportedTo.Name = "lblExportedTo";
			this.lblExportedTo.Size = new System.Drawing.Size(120, 18);
			this.lblExportedTo.TabIndex = 1;
			this.lblExportedTo.Text = "File Exported To:";
			// 
			// lblResults
			// 
			this.lblResults.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblResults.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblResults.Location = new System.Drawing.Point(13, 12);
			this.lblResults.Name = "lblResults";
			this.lblResults.Size = new System.Drawing.Size(670, 34);
			this.lblResults.TabIndex = 0;
			this.lblResults.Text = "File Creation Results";
			this.lblResults.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblFilePath
			// 
			this.lblFilePath.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
			this.lblFilePath.Location = new System.Drawing.Point(3, 184);
			this.lblFilePath.Name = "lblFilePath";
			this.lblFilePath.Size = new System.Drawing.Size(686, 39);
			this.lblFilePath.TabIndex = 4;
			this.lblFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblFilePath.Click += new System.EventHandler(this.lblFilePath_Click);
			// 
			// lblcount
			// 
			this.lblcount.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblcount.AutoSize = true;
			this.lblcount.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.lblcount.Location = new System.Drawing.Point(204, 97);
			this.lblcount.Name = "lblcount";
			this.lblcount.Size = new System.Drawing.Size(165, 18);
			this.lblcount.TabIndex = 5;
			this.lblcount.Text = "Time card exported for:";
			// 
			// lblContactCount
			// 
			this.lblContactCount.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.lblContactCount.AutoSize = true;
			this.lblContactCount.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.lblContactCount.Location = new System.Drawing.Point(375, 97);
			this.lblContactCount.Name = "lblContactCount";
			this.lblContactCount.Size = new System.Drawing.Size(30, 18);
			this.lblContactCount.TabIndex = 6;
			this.lblContactCount.Text = "{0}";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblContactCount);
			this.panel1.Controls.Add(this.lblResults);
			this.panel1.Controls.Add(this.lblcount);
			this.panel1.Controls.Add(this.lblExportedTo);
			this.panel1.Controls.Add(this.lblFilePath);
			this.panel1.Controls.Add(this.lblInfo);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(3);
			this.panel1.Size = new System.Drawing.Size(692, 420);
			this.panel1.TabIndex = 7;
			// 
			// ExportFileInfoUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "ExportFileInfoUC";
			this.Size = new System.Drawing.Size(692, 420);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
