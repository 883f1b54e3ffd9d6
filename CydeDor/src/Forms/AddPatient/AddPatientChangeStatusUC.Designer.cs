namespace CydeDor.Forms.AddPatient
{
    partial class AddPatientChangeStatusUC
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCurrentPatient = new System.Windows.Forms.Label();
            this.tlpStatus = new System.Windows.Forms.TableLayoutPanel();
            this.cbFilter = new HelperLibrary.AdvComboBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.cbLocation = new HelperLibrary.AdvComboBox();
            this.cbGroup = new HelperLibrary.AdvComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.customColumnsUC = new CydeDor.UserControls.Administration.CustomColumnsUC();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.TabIndex = 13;
            // 
            // btnNext
            // 
            this.btnNext.TabIndex = 14;
            this.btnNext.Text = "FI&NISH";
            // 
            // lblHelpTitle
            // 
            this.lblHelpTitle.TabIndex = 11;
            this.lblHelpTitle.Text = "ENTER VISIT INFORMATION";
            // 
            // tbHelpMessage
            // 
            this.tbHelpMessage.TabIndex = 12;
            this.tbHelpMessage.Text = "Please specify details for the patient on this visit.";
            // 
            // lblCurrentPatient
            // 
            this.lblCurrentPatient.AutoSize = true;
            this.lblCurrentPatient.Location = new System.Drawing.Point(15, 28);
            this.lblCurrentPatient.Name = "lblCurrentPatient";
            this.lblCurrentPatient.Size = new System.Drawing.Size(170, 16);
            this.lblCurrentPatient.TabIndex = 0;
            this.lblCurrentPatient.Text = "Last Name, First Name, DOB";
            // 
            // tlpStatus
            // 
            this.tlpStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpStatus.AutoScroll = true;
            this.tlpStatus.ColumnCount = 1;
            this.tlpStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpStatus.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.tlpStatus.Location = new System.Drawing.Point(18, 58);
            this.tlpStatus.Name = "tlpStatus";
            this.tlpStatus.RowCount = 8;
            this.tlpStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpStatus.Size = new System.Drawing.Size(590, 222);
            this.tlpStatus.TabIndex = 3;
            // 
            // cbFilter
            // 
            this.cbFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbFilter.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilter.FormattingEnabled = true;
            this.cbFilter.Location = new System.Drawing.Point(428, 25);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.SelectedItemName = null;
            this.cbFilter.SelectedItemTag = null;
            this.cbFilter.Size = new System.Drawing.Size(181, 24);
            this.cbFilter.TabIndex = 2;
            this.cbFilter.SelectedIndexChanged += new System.EventHandler(this.cbFilter_SelectedIndexChanged);
            // 
            // lblFilter
            // 
            this.lblFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(365, 28);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(42, 16);
            this.lblFilter.TabIndex = 1;
            this.lblFilter.Text = "&Filter:";
            this.lblFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbLocation
            // 
            this.cbLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLocation.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocation.FormattingEnabled = true;
            this.cbLocation.Location = new System.Drawing.Point(96, 286);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.SelectedItemName = null;
            this.cbLocation.SelectedItemTag = null;
            this.cbLocation.Size = new System.Drawing.Size(512, 24);
            this.cbLocation.TabIndex = 5;
            this.cbLocation.SelectedIndexChanged += new System.EventHandler(this.cbLocation_SelectedIndexChanged);
            // 
            // cbGroup
            // 
            this.cbGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbGroup.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup.FormattingEnabled = true;
            this.cbGroup.Location = new System.Drawing.Point(96, 316);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.SelectedItemName = null;
            this.cbGroup.SelectedItemTag = null;
            this.cbGroup.Size = new System.Drawing.Size(512, 24);
            this.cbGroup.TabIndex = 7;
            this.cbGroup.SelectedIndexChanged += new System.EventHandler(this.cbGroup_SelectedIndexChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new System.Drawing.Point(14, 289);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(60, 16);
            this.lblLocation.TabIndex = 4;
            this.lblLocation.Text = "&Location:";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Location = new System.Drawing.Point(15, 319);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(47, 16);
            this.lblCustomer.TabIndex = 6;
            this.lblCustomer.Text = "&Group:";
            this.lblCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 350);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "&Comment:";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComment.Location = new System.Drawing.Point(96, 347);
            this.txtComment.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(512, 24);
            this.txtComment.TabIndex = 9;
            this.txtComment.TextChanged += new System.EventHandler(this.txtComment_TextChanged);
            // 
            // customColumnsUC
            // 
            this.customColumnsUC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.customColumnsUC.CustomTitle = null;
            this.customColumnsUC.FilterSys = default(int?);
            this.customColumnsUC.Location = new System.Drawing.Point(18, 377);
            this.customColumnsUC.Name = "customColumnsUC";
            this.customColumnsUC.OrganizationSys = -1;
            this.customColumnsUC.Size = new System.Drawing.Size(591, 149);
            this.customColumnsUC.TabIndex = 10;
            // 
            // AddPatientChangeStatusUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.customColumnsUC);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.cbFilter);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.cbLocation);
            this.Controls.Add(this.cbGroup);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.tlpStatus);
            this.Controls.Add(this.lblCurrentPatient);
            this.Name = "AddPatientChangeStatusUC";
            this.Controls.SetChildIndex(this.btnBack, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.lblHelpTitle, 0);
            this.Controls.SetChildIndex(this.tbHelpMessage, 0);
            this.Controls.SetChildIndex(this.lblCurrentPatient, 0);
            this.Controls.SetChildIndex(this.tlpStatus, 0);
            this.Controls.SetChildIndex(this.lblCustomer, 0);
            this.Controls.SetChildIndex(this.lblLocation, 0);
            this.Controls.SetChildIndex(this.cbGroup, 0);
            this.Controls.SetChildIndex(this.cbLocation, 0);
            this.Controls.SetChildIndex(this.lblFilter, 0);
            this.Controls.SetChildIndex(this.cbFilter, 0);
            this.Controls.SetChildIndex(this.txtComment, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.customColumnsUC, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCurrentPatient;
        private System.Windows.Forms.TableLayoutPanel tlpStatus;
        private HelperLibrary.AdvComboBox cbFilter;
        private System.Windows.Forms.Label lblFilter;
        private HelperLibrary.AdvComboBox cbLocation;
        private HelperLibrary.AdvComboBox cbGroup;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtComment;
        private UserControls.Administration.CustomColumnsUC customColumnsUC;
    }
}
