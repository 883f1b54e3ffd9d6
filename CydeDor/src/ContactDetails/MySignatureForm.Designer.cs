namespace CydeDor.ContactDetails
{
    partial class MySignatureForm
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
            this.btnHelp = new System.Windows.Forms.Button();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.pictureBoxContactPicture = new System.Windows.Forms.PictureBox();
            this.labelNoImage = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelFullName = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContactPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(8, 232);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(80, 24);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerReportsProgress = true;
            this.bwLoad.WorkerSupportsCancellation = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // pictureBoxContactPicture
            // 
            this.pictureBoxContactPicture.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pictureBoxContactPicture.Image = global::CydeDor.Properties.Resources.loading;
            this.pictureBoxContactPicture.Location = new System.Drawing.Point(8, 28);
            this.pictureBoxContactPicture.Name = "pictureBoxContactPicture";
            this.pictureBoxContactPicture.Size = new System.Drawing.Size(705, 198);
            this.pictureBoxContactPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxContactPicture.TabIndex = 5;
            this.pictureBoxContactPicture.TabStop = false;
            // 
            // labelNoImage
            // 
            this.labelNoImage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelNoImage.Location = new System.Drawing.Point(165, 104);
            this.labelNoImage.Name = "labelNoImage";
            this.labelNoImage.Size = new System.Drawing.Size(391, 24);
            this.labelNoImage.TabIndex = 6;
            this.labelNoImage.Text = "No Image Available";
            this.labelNoImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNoImage.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Image = global::CydeDor.Properties.Resources.CloseAlt16;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(638, 232);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 24);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.Text = "  Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelFullName
            // 
            this.labelFullName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelFullName.AutoSize = true;
            this.labelFullName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F,
                System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.labelFullName.Location = new System.Drawing.Point(309, 5);
            this.labelFullName.Name = "labelFullName";
            this.labelFullName.Size = new System.Drawing.Size(89, 20);
            this.labelFullName.TabIndex = 8;
            this.labelFullName.Text = "Full Name";
            // 
            // btnClear
            // 
            this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClear.Location = new System.Drawing.Point(300, 232);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(113, 24);
            this.btnClear.TabIndex = 7;
            this.btnClear.Text = "Clear Signature";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // MySignatureForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(725, 262);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.labelFullName);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelNoImage);
            this.Controls.Add(this.pictureBoxContactPicture);
            this.Controls.Add(this.btnHelp);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(350, 200);
            this.Name = "MySignatureForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contact Signature Info";
            this.Load += new System.EventHandler(this.MySignatureForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MySignatureForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContactPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnHelp;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private System.Windows.Forms.PictureBox pictureBoxContactPicture;
        private System.Windows.Forms.Label labelNoImage;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelFullName;
        private System.Windows.Forms.Button btnClear;
    }
}
