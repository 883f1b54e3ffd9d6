namespace CydeDor.Forms.Administration
{
    partial class CustomColumnFileManagerForm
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
            btnDownload = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            btnHelp = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            btnDeleteFile = new System.Windows.Forms.Button();
            txtCurrentFileName = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            btnUpload = new System.Windows.Forms.Button();
            bwLoadData = new System.ComponentModel.BackgroundWorker();
            ofdUpload = new System.Windows.Forms.OpenFileDialog();
            sfdDownload = new System.Windows.Forms.SaveFileDialog();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btnDownload
            // 
            btnDownload.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnDownload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnDownload.Location = new System.Drawing.Point(116, 45);
            btnDownload.Name = "btnDownload";
            btnDownload.Size = new System.Drawing.Size(80, 24);
            btnDownload.TabIndex = 2;
            btnDownload.Text = "    D&ownload";
            btnDownload.UseVisualStyleBackColor = true;
            btnDownload.Click += btnDownload_Click;
            // 
            // btnClose
            // 
            btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnClose.Image = Properties.Resources.CloseAlt16;
            btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClose.Location = new System.Drawing.Point(417, 117);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(80, 24);
            btnClose.TabIndex = 2;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // btnHelp
            // 
            btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnHelp.Image = Properties.Resources.Help16;
            btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnHelp.Location = new System.Drawing.Point(12, 117);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new System.Drawing.Size(80, 24);
            btnHelp.TabIndex = 1;
            btnHelp.Text = "&Help";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            groupBox1.Controls.Add(btnDeleteFile);
            groupBox1.Controls.Add(txtCurrentFileName);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(btnUpload);
            groupBox1.Controls.Add(btnDownload);
            groupBox1.Location = new System.Drawing.Point(12, 13);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(485, 83);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Manage Field's File";
            // 
            // btnDeleteFile
            // 
            btnDeleteFile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnDeleteFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnDeleteFile.Location = new System.Drawing.Point(288, 45);
            btnDeleteFile.Name = "btnDeleteFile";
            btnDeleteFile.Size = new System.Drawing.Size(80, 24);
            btnDeleteFile.TabIndex = 4;
            btnDeleteFile.Text = "     &Delete File";
            btnDeleteFile.UseVisualStyleBackColor = true;
            btnDeleteFile.Click += btnDeleteFile_Click;
            // 
            // txtCurrentFileName
            // 
            txtCurrentFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            txtCurrentFileName.Location = new System.Drawing.Point(78, 19);
            txtCurrentFileName.Name = "txtCurrentFileName";
            txtCurrentFileName.ReadOnly = true;
            txtCurrentFileName.Size = new System.Drawing.Size(401, 20);
            txtCurrentFileName.TabIndex = 1;
            txtCurrentFileName.KeyDown += CustomColumnFileManagerForm_KeyDown;
            txtCurrentFileName.KeyUp += CustomColumnFileManagerForm_KeyUp;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(19, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 13);
            label1.TabIndex = 0;
            label1.Text = "File Name";
            // 
            // btnUpload
            // 
            btnUpload.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnUpload.Location = new System.Drawing.Point(202, 45);
            btnUpload.Name = "btnUpload";
            btnUpload.Size = new System.Drawing.Size(80, 24);
            btnUpload.TabIndex = 3;
            btnUpload.Text = "  &Upload";
            btnUpload.UseVisualStyleBackColor = true;
            btnUpload.Click += btnUpload_Click;
            // 
            // bwLoadData
            // 
            bwLoadData.WorkerReportsProgress = true;
            bwLoadData.WorkerSupportsCancellation = true;
            bwLoadData.DoWork += bwLoadData_DoWork;
            bwLoadData.RunWorkerCompleted += bwLoadData_RunWorkerCompleted;
            // 
            // CustomColumnFileManagerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(499, 137);
            Controls.Add(groupBox1);
            Controls.Add(btnHelp);
            Controls.Add(btnClose);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimumSize = new System.Drawing.Size(515, 176);
            Name = "CustomColumnFileManagerForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "File Manager";
            FormClosing += CustomColumnFileManagerForm_FormClosing;
            FormClosed += CustomColumnFileManagerForm_FormClosed;
            Load += CustomColumnFileManagerForm_Load;
            KeyDown += CustomColumnFileManagerForm_KeyDown;
            KeyUp += CustomColumnFileManagerForm_KeyUp;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCurrentFileName;
        private System.ComponentModel.BackgroundWorker bwLoadData;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.OpenFileDialog ofdUpload;
        private System.Windows.Forms.SaveFileDialog sfdDownload;
        private System.Windows.Forms.Button btnDeleteFile;
    }
}
