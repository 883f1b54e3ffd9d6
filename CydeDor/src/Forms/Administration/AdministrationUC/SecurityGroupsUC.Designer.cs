namespace CydeDor.Forms.Administration.AdministrationUC
{
    partial class SecurityGroupsUC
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityGroupsUC));
            this.listBoxSecurityGroups = new System.Windows.Forms.ListBox();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.ilObjectImage = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxSecurityRights = new System.Windows.Forms.GroupBox();
            this.tlvSecuirtyRights = new HelperLibrary.TreeList.TreeListView();
            this.groupBoxSecurityGroups = new System.Windows.Forms.GroupBox();
            this.buttonGroupEdit = new System.Windows.Forms.Button();
            this.buttonGroupDelete = new System.Windows.Forms.Button();
            this.buttonGroupNew = new System.Windows.Forms.Button();
            this.textBoxGroupName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.bwLoadData = new System.ComponentModel.BackgroundWorker();
            this.groupBoxSecurityRights.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlvSecuirtyRights)).BeginInit();
            this.groupBoxSecurityGroups.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxSecurityGroups
            // 
            this.listBoxSecurityGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxSecurityGroups.FormattingEnabled = true;
            this.listBoxSecurityGroups.Location = new System.Drawing.Point(6, 19);
            this.listBoxSecurityGroups.Name = "listBoxSecurityGroups";
            this.listBoxSecurityGroups.Size = new System.Drawing.Size(315, 368);
            this.listBoxSecurityGroups.TabIndex = 0;
            this.listBoxSecurityGroups.SelectedIndexChanged += new System.EventHandler(this.listBoxSecurityGroups_SelectedIndexChanged);
            this.listBoxSecurityGroups.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBoxSecurityGroups_KeyUp);
            this.listBoxSecurityGroups.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxSecurityGroups_MouseDoubleClick);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.Location = new System.Drawing.Point(107, 418);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(88, 24);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "     &Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(201, 418);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 24);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "     &Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ilObjectImage
            // 
            this.ilObjectImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilObjectImage.ImageStream")));
            this.ilObjectImage.TransparentColor = System.Drawing.Color.Transparent;
            this.ilObjectImage.Images.SetKeyName(0, "Folder16.png");
            this.ilObjectImage.Images.SetKeyName(1, "key16.png");
            // 
            // groupBoxSecurityRights
            // 
            this.groupBoxSecurityRights.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSecurityRights.Controls.Add(this.tlvSecuirtyRights);
            this.groupBoxSecurityRights.Controls.Add(this.buttonCancel);
            this.groupBoxSecurityRights.Controls.Add(this.buttonEdit);
            this.groupBoxSecurityRights.Location = new System.Drawing.Point(336, 3);
            this.groupBoxSecurityRights.Name = "groupBoxSecurityRights";
            this.groupBoxSecurityRights.Size = new System.Drawing.Size(397, 447);
            this.groupBoxSecurityRights.TabIndex = 0;
            this.groupBoxSecurityRights.TabStop = false;
            this.groupBoxSecurityRights.Text = "Security Rights";
            // 
            // tlvSecuirtyRights
            // 
            this.tlvSecuirtyRights.AllowColumnReorder = false;
            this.tlvSecuirtyRights.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlvSecuirtyRights.Images = this.ilObjectImage;
            this.tlvSecuirtyRights.Location = new System.Drawing.Point(6, 18);
            this.tlvSecuirtyRights.MultiSelect = false;
            this.tlvSecuirtyRights.Name = "tlvSecuirtyRights";
            this.tlvSecuirtyRights.RowOptions.ItemHeight = 18;
            this.tlvSecuirtyRights.Size = new System.Drawing.Size(385, 394);
            this.tlvSecuirtyRights.TabIndex = 3;
            this.tlvSecuirtyRights.NodeCheckStateChanged += new HelperLibrary.TreeList.NodeEventHandler(this.tlvSecuirtyRights_NodeCheckStateChanged);
            this.tlvSecuirtyRights.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tlvSecuirtyRights_KeyUp);
            // 
            // groupBoxSecurityGroups
            // 
            this.groupBoxSecurityGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxSecurityGroups.Controls.Add(this.buttonGroupEdit);
            this.groupBoxSecurityGroups.Controls.Add(this.buttonGroupDelete);
            this.groupBoxSecurityGroups.Controls.Add(this.buttonGroupNew);
            this.groupBoxSecurityGroups.Controls.Add(this.textBoxGroupName);
            this.groupBoxSecurityGroups.Controls.Add(this.label2);
            this.groupBoxSecurityGroups.Controls.Add(this.listBoxSecurityGroups);
            this.groupBoxSecurityGroups.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSecurityGroups.Name = "groupBoxSecurityGroups";
            this.groupBoxSecurityGroups.Size = new System.Drawing.Size(327, 447);
            this.groupBoxSecurityGroups.TabIndex = 0;
            this.groupBoxSecurityGroups.TabStop = false;
            this.groupBoxSecurityGroups.Text = "Security Groups";
            // 
            // buttonGroupEdit
            // 
            this.buttonGroupEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonGroupEdit.Enabled = false;
            this.buttonGroupEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonGroupEdit.Image")));
            this.buttonGroupEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGroupEdit.Location = new System.Drawing.Point(112, 418);
            this.buttonGroupEdit.Name = "buttonGroupEdit";
            this.buttonGroupEdit.Size = new System.Drawing.Size(101, 24);
            this.buttonGroupEdit.TabIndex = 3;
            this.buttonGroupEdit.Text = "  &Edit Group";
            this.buttonGroupEdit.UseVisualStyleBackColor = true;
            this.buttonGroupEdit.Click += new System.EventHandler(this.buttonGroupEdit_Click);
            // 
            // buttonGroupDelete
            // 
            this.buttonGroupDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonGroupDelete.Enabled = false;
            this.buttonGroupDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGroupDelete.Location = new System.Drawing.Point(219, 418);
            this.buttonGroupDelete.Name = "buttonGroupDelete";
            this.buttonGroupDelete.Size = new System.Drawing.Size(101, 24);
            this.buttonGroupDelete.TabIndex = 4;
            this.buttonGroupDelete.Text = "    &Delete Group";
            this.buttonGroupDelete.UseVisualStyleBackColor = true;
            this.buttonGroupDelete.Click += new System.EventHandler(this.buttonGroupDelete_Click);
            // 
            // buttonGroupNew
            // 
            this.buttonGroupNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonGroupNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGroupNew.Location = new System.Drawing.Point(5, 418);
            this.buttonGroupNew.Name = "buttonGroupNew";
            this.buttonGroupNew.Size = new System.Drawing.Size(101, 24);
            this.buttonGroupNew.TabIndex = 2;
            this.buttonGroupNew.Text = "   &New Group";
            this.buttonGroupNew.UseVisualStyleBackColor = true;
            this.buttonGroupNew.Click += new System.EventHandler(this.buttonGroupNew_Click);
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxGroupName.Enabled = false;
            this.textBoxGroupName.Location = new System.Drawing.Point(82, 392);
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new System.Drawing.Size(131, 20);
            this.textBoxGroupName.TabIndex = 1;
            this.textBoxGroupName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxGroupName_KeyDown);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 395);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Group Name:";
            // 
            // bwLoadData
            // 
            this.bwLoadData.WorkerSupportsCancellation = true;
            this.bwLoadData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoadData_DoWork);
            this.bwLoadData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoadData_RunWorkerCompleted);
            // 
            // SecurityGroupsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSecurityGroups);
            this.Controls.Add(this.groupBoxSecurityRights);
            this.Name = "SecurityGroupsUC";
            this.Size = new System.Drawing.Size(736, 453);
            this.Load += new System.EventHandler(this.SecurityGroupsUC_Load);
            this.groupBoxSecurityRights.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlvSecuirtyRights)).EndInit();
            this.groupBoxSecurityGroups.ResumeLayout(false);
            this.groupBoxSecurityGroups.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxSecurityGroups;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxSecurityRights;
        private System.Windows.Forms.GroupBox groupBoxSecurityGroups;
        private System.Windows.Forms.Button buttonGroupEdit;
        private System.Windows.Forms.Button buttonGroupDelete;
        private System.Windows.Forms.Button buttonGroupNew;
        private System.Windows.Forms.TextBox textBoxGroupName;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.BackgroundWorker bwLoadData;
        private System.Windows.Forms.ImageList ilObjectImage;
        private HelperLibrary.TreeList.TreeListView tlvSecuirtyRights;
    }
}
