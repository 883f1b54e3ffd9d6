namespace CydeDor.Forms.Administration.AdministrationUC
{
  partial class DoorsManagementUC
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
      this.components = new System.ComponentModel.Container();
      HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass copyDataGridViewCellClass1 = new HelperLibrary.AdvDataGridView.CopyDataGridViewCellClass();
      this.dgvDoors = new HelperLibrary.AdvDataGridView();
      this.bwLoadDoors = new System.ComponentModel.BackgroundWorker();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.lblDoorLocation = new System.Windows.Forms.Label();
      this.lblDoorStatus = new System.Windows.Forms.Label();
      this.lblDoorID = new System.Windows.Forms.Label();
      this.lblDoorName = new System.Windows.Forms.Label();
      this.cboDoorLocation = new System.Windows.Forms.ComboBox();
      this.cboDoorStatus = new System.Windows.Forms.ComboBox();
      this.txtDoorID = new System.Windows.Forms.TextBox();
      this.txtDoorName = new System.Windows.Forms.TextBox();
      this.btnDelete = new System.Windows.Forms.Button();
      this.btnEdit = new System.Windows.Forms.Button();
      this.btnNew = new System.Windows.Forms.Button();
      this.colDoorSys = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colDoorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colDoorID = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colDoorStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colDoorLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.dgvDoors)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // dgvDoors
      // 
      this.dgvDoors.AllowUserToAddRows = false;
      this.dgvDoors.AllowUserToDeleteRows = false;
      this.dgvDoors.AllowUserToResizeRows = false;
      this.dgvDoors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.dgvDoors.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dgvDoors.ColumnHeadersHeight = 21;
      this.dgvDoors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgvDoors.ColumnIDCaption = null;
      this.dgvDoors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDoorSys,
            this.colDoorName,
            this.colDoorID,
            this.colDoorStatus,
            this.colDoorLocation});
      this.dgvDoors.CopyDataGridViewCell = copyDataGridViewCellClass1;
      this.dgvDoors.Location = new System.Drawing.Point(6, 19);
      this.dgvDoors.MultiSelect = false;
      this.dgvDoors.Name = "dgvDoors";
      this.dgvDoors.RowHeadersVisible = false;
      this.dgvDoors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvDoors.Size = new System.Drawing.Size(604, 214);
      this.dgvDoors.TabIndex = 0;
      this.dgvDoors.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDoors_CellFormatting);
      this.dgvDoors.SelectionChanged += new System.EventHandler(this.dgvDoors_SelectionChanged);
      this.dgvDoors.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dgvDoors_MouseDoubleClick);
      // 
      // bwLoadDoors
      // 
      this.bwLoadDoors.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoadDoors_DoWork);
      this.bwLoadDoors.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoadDoors_RunWorkerCompleted);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.panel1);
      this.groupBox1.Controls.Add(this.btnDelete);
      this.groupBox1.Controls.Add(this.btnEdit);
      this.groupBox1.Controls.Add(this.btnNew);
      this.groupBox1.Controls.Add(this.dgvDoors);
      this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox1.Location = new System.Drawing.Point(0, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(616, 371);
      this.groupBox1.TabIndex = 1;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Manage Doors";
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.panel1.Controls.Add(this.lblDoorLocation);
      this.panel1.Controls.Add(this.lblDoorStatus);
      this.panel1.Controls.Add(this.lblDoorID);
      this.panel1.Controls.Add(this.lblDoorName);
      this.panel1.Controls.Add(this.cboDoorLocation);
      this.panel1.Controls.Add(this.cboDoorStatus);
      this.panel1.Controls.Add(this.txtDoorID);
      this.panel1.Controls.Add(this.txtDoorName);
      this.panel1.Enabled = false;
      this.panel1.Location = new System.Drawing.Point(6, 239);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(234, 126);
      this.panel1.TabIndex = 12;
      // 
      // lblDoorLocation
      // 
      this.lblDoorLocation.AutoSize = true;
      this.lblDoorLocation.Location = new System.Drawing.Point(15, 85);
      this.lblDoorLocation.Name = "lblDoorLocation";
      this.lblDoorLocation.Size = new System.Drawing.Size(51, 13);
      this.lblDoorLocation.TabIndex = 7;
      this.lblDoorLocation.Text = "Location:";
      // 
      // lblDoorStatus
      // 
      this.lblDoorStatus.AutoSize = true;
      this.lblDoorStatus.Location = new System.Drawing.Point(26, 58);
      this.lblDoorStatus.Name = "lblDoorStatus";
      this.lblDoorStatus.Size = new System.Drawing.Size(40, 13);
      this.lblDoorStatus.TabIndex = 6;
      this.lblDoorStatus.Text = "Status:";
      // 
      // lblDoorID
      // 
      this.lblDoorID.AutoSize = true;
      this.lblDoorID.Location = new System.Drawing.Point(45, 32);
      this.lblDoorID.Name = "lblDoorID";
      this.lblDoorID.Size = new System.Drawing.Size(21, 13);
      this.lblDoorID.TabIndex = 5;
      this.lblDoorID.Text = "ID:";
      // 
      // lblDoorName
      // 
      this.lblDoorName.AutoSize = true;
      this.lblDoorName.Location = new System.Drawing.Point(28, 6);
      this.lblDoorName.Name = "lblDoorName";
      this.lblDoorName.Size = new System.Drawing.Size(38, 13);
      this.lblDoorName.TabIndex = 4;
      this.lblDoorName.Text = "Name:";
      // 
      // cboDoorLocation
      // 
      this.cboDoorLocation.FormattingEnabled = true;
      this.cboDoorLocation.Location = new System.Drawing.Point(72, 82);
      this.cboDoorLocation.Name = "cboDoorLocation";
      this.cboDoorLocation.Size = new System.Drawing.Size(159, 21);
      this.cboDoorLocation.TabIndex = 3;
      // 
      // cboDoorStatus
      // 
      this.cboDoorStatus.FormattingEnabled = true;
      this.cboDoorStatus.Location = new System.Drawing.Point(72, 55);
      this.cboDoorStatus.Name = "cboDoorStatus";
      this.cboDoorStatus.Size = new System.Drawing.Size(159, 21);
      this.cboDoorStatus.TabIndex = 2;
      this.cboDoorStatus.SelectedIndexChanged += new System.EventHandler(this.cboDoorStatus_SelectedIndexChanged);
      // 
      // txtDoorID
      // 
      this.txtDoorID.Location = new System.Drawing.Point(72, 29);
      this.txtDoorID.Name = "txtDoorID";
      this.txtDoorID.Size = new System.Drawing.Size(159, 20);
      this.txtDoorID.TabIndex = 1;
      this.toolTip.SetToolTip(this.txtDoorID, "Door ID in your access control system. \r\nThis will be used to identify the door for access events.");
      // 
      // txtDoorName
      // 
      this.txtDoorName.Location = new System.Drawing.Point(72, 3);
      this.txtDoorName.Name = "txtDoorName";
      this.txtDoorName.Size = new System.Drawing.Size(159, 20);
      this.txtDoorName.TabIndex = 0;
      // 
      // btnDelete
      // 
      this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.btnDelete.Enabled = false;
      this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnDelete.Location = new System.Drawing.Point(418, 342);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(80, 24);
      this.btnDelete.TabIndex = 11;
      this.btnDelete.Text = " &Delete";
      this.btnDelete.UseVisualStyleBackColor = true;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnEdit
      // 
      this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.btnEdit.Enabled = false;
      this.btnEdit.Image = global::CydeDor.Properties.Resources.Status16;
      this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnEdit.Location = new System.Drawing.Point(332, 342);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(80, 24);
      this.btnEdit.TabIndex = 10;
      this.btnEdit.Text = "&Edit";
      this.btnEdit.UseVisualStyleBackColor = true;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // btnNew
      // 
      this.btnNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnNew.Location = new System.Drawing.Point(246, 342);
      this.btnNew.Name = "btnNew";
      this.btnNew.Size = new System.Drawing.Size(80, 24);
      this.btnNew.TabIndex = 9;
      this.btnNew.Text = "&New";
      this.btnNew.UseVisualStyleBackColor = true;
      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      // 
      // colDoorSys
      // 
      this.colDoorSys.DataPropertyName = "DoorSys";
      this.colDoorSys.HeaderText = "DoorSys";
      this.colDoorSys.Name = "colDoorSys";
      this.colDoorSys.ReadOnly = true;
      this.colDoorSys.Visible = false;
      // 
      // colDoorName
      // 
      this.colDoorName.DataPropertyName = "DoorName";
      this.colDoorName.HeaderText = "Door Name";
      this.colDoorName.Name = "colDoorName";
      this.colDoorName.ReadOnly = true;
      // 
      // colDoorID
      // 
      this.colDoorID.DataPropertyName = "DoorId";
      this.colDoorID.HeaderText = "Door Id";
      this.colDoorID.Name = "colDoorID";
      this.colDoorID.ReadOnly = true;
      // 
      // colDoorStatus
      // 
      this.colDoorStatus.DataPropertyName = "Status";
      this.colDoorStatus.HeaderText = "Door Status";
      this.colDoorStatus.Name = "colDoorStatus";
      this.colDoorStatus.ReadOnly = true;
      // 
      // colDoorLocation
      // 
      this.colDoorLocation.DataPropertyName = "Location";
      this.colDoorLocation.HeaderText = "Door Location";
      this.colDoorLocation.Name = "colDoorLocation";
      this.colDoorLocation.ReadOnly = true;
      // 
      // DoorsManagementUC
      // 
      this.Controls.Add(this.groupBox1);
      this.Name = "DoorsManagementUC";
      this.Size = new System.Drawing.Size(616, 371);
      this.Load += new System.EventHandler(this.DoorsManagementUC_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dgvDoors)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private HelperLibrary.AdvDataGridView dgvDoors;
    private System.ComponentModel.BackgroundWorker bwLoadDoors;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnEdit;
    private System.Windows.Forms.Button btnNew;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblDoorLocation;
    private System.Windows.Forms.Label lblDoorStatus;
    private System.Windows.Forms.Label lblDoorID;
    private System.Windows.Forms.Label lblDoorName;
    private System.Windows.Forms.ComboBox cboDoorLocation;
    private System.Windows.Forms.ComboBox cboDoorStatus;
    private System.Windows.Forms.TextBox txtDoorID;
    private System.Windows.Forms.TextBox txtDoorName;
    private System.Windows.Forms.DataGridViewTextBoxColumn colDoorSys;
    private System.Windows.Forms.DataGridViewTextBoxColumn colDoorName;
    private System.Windows.Forms.DataGridViewTextBoxColumn colDoorID;
    private System.Windows.Forms.DataGridViewTextBoxColumn colDoorStatus;
    private System.Windows.Forms.DataGridViewTextBoxColumn colDoorLocation;
    private System.Windows.Forms.ToolTip toolTip;
  }
}
