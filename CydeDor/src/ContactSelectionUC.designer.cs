namespace CydeDor
{
    partial class ContactSelectionUC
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
            this.lblContactSelection = new System.Windows.Forms.Label();
            this.chklbContacts = new System.Windows.Forms.CheckedListBox();
            this.bgwContacts = new System.ComponentModel.BackgroundWorker();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnDeselectAll = new System.Windows.Forms.Button();
            this.pnlList = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnEditList = new System.Windows.Forms.Button();
            this.tbEmployeeList = new System.Windows.Forms.TextBox();
            this.lblDeleteDiscription = new System.Windows.Forms.Label();
            this.lblToDeleteList = new System.Windows.Forms.Label();
            this.ChangeDiscription = new System.Windows.Forms.Label();
            this.lblToMakeChangesToList = new System.Windows.Forms.Label();
            this.lblCreateNewListDescription = new System.Windows.Forms.Label();
            this.lblToCreateNewList = new System.Windows.Forms.Label();
            this.btnDeleteList = new System.Windows.Forms.Button();
            this.btnNewList = new System.Windows.Forms.Button();
            this.cbEmployeeList = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblContactSelection
            // 
            this.lblContactSelection.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblContactSelection.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactSelection.Location = new System.Drawing.Point(3, 5);
            this.lblContactSelection.Name = "lblContactSelection";
            this.lblContactSelection.Size = new System.Drawing.Size(686, 34);
            this.lblContactSelection.TabIndex = 0;
            this.lblContactSelection.Text = "Contact Selection";
            this.lblContactSelection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chklbContacts
            // 
            this.chklbContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chklbContacts.CheckOnClick = true;
            this.chklbContacts.FormattingEnabled = true;
            this.chklbContacts.Location = new System.Drawing.Point(10, 42);
            this.chklbContacts.Name = "chklbContacts";
            this.chklbContacts.Size = new System.Drawing.Size(314, 334);
            this.chklbContacts.TabIndex = 1;
            this.chklbContacts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklbContacts_ItemCheck);
            // 
            // bgwContacts
            // 
            this.bgwContacts.WorkerSupportsCancellation = true;
            this.bgwContacts.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwContacts_DoWork);
            this.bgwContacts.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwContacts_RunWorkerCompleted);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.Image = CydeDor.Properties.Resources.SelectAll16;
            this.btnSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectAll.Location = new System.Drawing.Point(10, 389);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(87, 24);
            this.btnSelectAll.TabIndex = 3;
            this.btnSelectAll.Text = "     &Select All";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeselectAll.Image = CydeDor.Properties.Resources.DeselectAll16;
            this.btnDeselectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeselectAll.Location = new System.Drawing.Point(103, 389);
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.Size = new System.Drawing.Size(87, 24);
            this.btnDeselectAll.TabIndex = 4;
            this.btnDeselectAll.Text = "    &Deselect All";
            this.btnDeselectAll.UseVisualStyleBackColor = true;
            this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
            // 
            // pnlList
            // 
            this.pnlList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlList.Controls.Add(this.btnSave);
            this.pnlList.Controls.Add(this.btnEditList);
            this.pnlList.Controls.Add(this.tbEmployeeList);
            this.pnlList.Controls.Add(this.lblDeleteDiscription);
            this.pnlList.Controls.Add(this.lblToDeleteList);
            this.pnlList.Controls.Add(this.ChangeDiscription);
            this.pnlList.Controls.Add(this.lblToMakeChangesToList);
            this.pnlList.Controls.Add(this.lblCreateNewListDescription);
            this.pnlList.Controls.Add(this.lblToCreateNewList);
            this.pnlList.Controls.Add(this.btnDeleteList);
            this.pnlList.Controls.Add(this.btnNewList);
            this.pnlList.Controls.Add(this.cbEmployeeList);
            this.pnlList.Location = new System.Drawing.Point(330, 42);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(345, 364);
            this.pnlList.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.Image = CydeDor.Properties.Resources.FloppyDisk16;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(262, 77);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(80, 24);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnEditList
            // 
            this.btnEditList.Image = CydeDor.Properties.Resources.Edit16;
            this.btnEditList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditList.Location = new System.Drawing.Point(90, 76);
            this.btnEditList.Name = "btnEditList";
            this.btnEditList.Size = new System.Drawing.Size(80, 24);
            this.btnEditList.TabIndex = 3;
            this.btnEditList.Text = "   &Rename";
            this.btnEditList.UseVisualStyleBackColor = true;
            this.btnEditList.Click += new System.EventHandler(this.btnEditList_Click);
            // 
            // tbEmployeeList
            // 
            this.tbEmployeeList.Location = new System.Drawing.Point(5, 50);
            this.tbEmployeeList.Name = "tbEmployeeList";
            this.tbEmployeeList.Size = new System.Drawing.Size(337, 20);
            this.tbEmployeeList.TabIndex = 0;
            // 
            // lblDeleteDiscription
            // 
            this.lblDeleteDiscription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDeleteDiscription.Location = new System.Drawing.Point(14, 256);
            this.lblDeleteDiscription.Name = "lblDeleteDiscription";
            this.lblDeleteDiscription.Size = new System.Drawing.Size(275, 36);
            this.lblDeleteDiscription.TabIndex = 11;
            this.lblDeleteDiscription.Text = "Select the list that you want to delete and click Delete List.";
            this.lblDeleteDiscription.UseCompatibleTextRendering = true;
            // 
            // lblToDeleteList
            // 
            this.lblToDeleteList.AutoSize = true;
            this.lblToDeleteList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblToDeleteList.Location = new System.Drawing.Point(5, 239);
            this.lblToDeleteList.Name = "lblToDeleteList";
            this.lblToDeleteList.Size = new System.Drawing.Size(97, 13);
            this.lblToDeleteList.TabIndex = 10;
            this.lblToDeleteList.Text = "To Delete a List:";
            // 
            // ChangeDiscription
            // 
            this.ChangeDiscription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ChangeDiscription.Font = new System.Drawing.Font("Tahoma", 8F);
            this.ChangeDiscription.Location = new System.Drawing.Point(14, 192);
            this.ChangeDiscription.Name = "ChangeDiscription";
            this.ChangeDiscription.Size = new System.Drawing.Size(275, 36);
            this.ChangeDiscription.TabIndex = 9;
            this.ChangeDiscription.Text = "Select the list that you want to alter, select or unselect employees, and click S" +
    "ave List.";
            this.ChangeDiscription.UseCompatibleTextRendering = true;
            // 
            // lblToMakeChangesToList
            // 
            this.lblToMakeChangesToList.AutoSize = true;
            this.lblToMakeChangesToList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblToMakeChangesToList.Location = new System.Drawing.Point(5, 175);
            this.lblToMakeChangesToList.Name = "lblToMakeChangesToList";
            this.lblToMakeChangesToList.Size = new System.Drawing.Size(157, 13);
            this.lblToMakeChangesToList.TabIndex = 8;
            this.lblToMakeChangesToList.Text = "To Make Changes to a List:";
            // 
            // lblCreateNewListDescription
            // 
            this.lblCreateNewListDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCreateNewListDescription.Location = new System.Drawing.Point(14, 134);
            this.lblCreateNewListDescription.Name = "lblCreateNewListDescription";
            this.lblCreateNewListDescription.Size = new System.Drawing.Size(275, 33);
            this.lblCreateNewListDescription.TabIndex = 7;
            this.lblCreateNewListDescription.Text = "Click New, Type the name of your list, select your employees, and click Save List" +
    ".";
            this.lblCreateNewListDescription.UseCompatibleTextRendering = true;
            // 
            // lblToCreateNewList
            // 
            this.lblToCreateNewList.AutoSize = true;
            this.lblToCreateNewList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblToCreateNewList.Location = new System.Drawing.Point(5, 118);
            this.lblToCreateNewList.Name = "lblToCreateNewList";
            this.lblToCreateNewList.Size = new System.Drawing.Size(124, 13);
            this.lblToCreateNewList.TabIndex = 6;
            this.lblToCreateNewList.Text = "To Create a New List:";
            // 
            // btnDeleteList
            // 
            this.btnDeleteList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteList.Location = new System.Drawing.Point(176, 76);
            this.btnDeleteList.Name = "btnDeleteList";
            this.btnDeleteList.Size = new System.Drawing.Size(80, 24);
            this.btnDeleteList.TabIndex = 4;
            this.btnDeleteList.Text = "&Delete";
            this.btnDeleteList.UseVisualStyleBackColor = true;
            this.btnDeleteList.Click += new System.EventHandler(this.btnDeleteList_Click);
            // 
            // btnNewList
            // 
            this.btnNewList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewList.Location = new System.Drawing.Point(4, 77);
            this.btnNewList.Name = "btnNewList";
            this.btnNewList.Size = new System.Drawing.Size(80, 24);
            this.btnNewList.TabIndex = 2;
            this.btnNewList.Text = "&New";
            this.btnNewList.UseVisualStyleBackColor = true;
            this.btnNewList.Click += new System.EventHandler(this.btnNewList_Click);
            // 
            // cbEmployeeList
            // 
            this.cbEmployeeList.DisplayMember = "ListName";
            this.cbEmployeeList.FormattingEnabled = true;
            this.cbEmployeeList.Location = new System.Drawing.Point(5, 50);
            this.cbEmployeeList.Name = "cbEmployeeList";
            this.cbEmployeeList.Size = new System.Drawing.Size(317, 21);
            this.cbEmployeeList.TabIndex = 1;
            this.cbEmployeeList.ValueMember = "OrganizationEmployeeListSys";
            this.cbEmployeeList.SelectedIndexChanged += new System.EventHandler(this.cbEmployeeList_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlList);
            this.panel1.Controls.Add(this.lblContactSelection);
            this.panel1.Controls.Add(this.btnSelectAll);
            this.panel1.Controls.Add(this.chklbContacts);
            this.panel1.Controls.Add(this.btnDeselectAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(692, 420);
            this.panel1.TabIndex = 5;
            // 
            // ContactSelectionUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "ContactSelectionUC";
            this.Size = new System.Drawing.Size(692, 420);
            this.Load += new System.EventHandler(this.ContactSelectionUC_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ContactSelectionUC_KeyUp);
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblContactSelection;
        private System.Windows.Forms.CheckedListBox chklbContacts;
        private System.ComponentModel.BackgroundWorker bgwContacts;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnDeselectAll;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnEditList;
        private System.Windows.Forms.TextBox tbEmployeeList;
        private System.Windows.Forms.Label lblDeleteDiscription;
        private System.Windows.Forms.Label lblToDeleteList;
        private System.Windows.Forms.Label ChangeDiscription;
        private System.Windows.Forms.Label lblToMakeChangesToList;
        private System.Windows.Forms.Label lblCreateNewListDescription;
        private System.Windows.Forms.Label lblToCreateNewList;
        private System.Windows.Forms.Button btnDeleteList;
        private System.Windows.Forms.Button btnNewList;
        private System.Windows.Forms.ComboBox cbEmployeeList;
        private System.Windows.Forms.Panel panel1;
    }
}
