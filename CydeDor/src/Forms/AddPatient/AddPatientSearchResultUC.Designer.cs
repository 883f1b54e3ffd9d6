using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace CydeDor.Forms.AddPatient
{
    partial class AddPatientSearchResultUC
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
            this.gridListView = new DevExpress.XtraGrid.GridControl();
            this.gridViewUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnLastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDOB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUserSys = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnExt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCell = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBestMatch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnNewPatient = new System.Windows.Forms.Button();
            this.lblCurrentPatient = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHelpTitle
            // 
            this.lblHelpTitle.TabIndex = 2;
            this.lblHelpTitle.Text = "SELECT EXISTING PATIENT";
            // 
            // tbHelpMessage
            // 
            this.tbHelpMessage.TabIndex = 3;
            this.tbHelpMessage.Text = "Choose the patient from the list or select “IT IS NONE OF THESE, CREATE A NEW PAT" +
    "IENT”";
            // 
            // btnBack
            // 
            this.btnBack.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnBack.FlatAppearance.BorderSize = 0;
            this.btnBack.Location = new System.Drawing.Point(683, 482);
            this.btnBack.TabIndex = 5;
            // 
            // btnNext
            // 
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.Location = new System.Drawing.Point(769, 482);
            this.btnNext.TabIndex = 6;
            // 
            // gridListView
            // 
            this.gridListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridListView.Location = new System.Drawing.Point(15, 58);
            this.gridListView.MainView = this.gridViewUsers;
            this.gridListView.Name = "gridListView";
            this.gridListView.Size = new System.Drawing.Size(595, 371);
            this.gridListView.TabIndex = 1;
            this.gridListView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUsers});
            // 
            // gridViewUsers
            // 
            this.gridViewUsers.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridViewUsers.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridViewUsers.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewUsers.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewUsers.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlDark;
            this.gridViewUsers.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewUsers.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.gridViewUsers.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridViewUsers.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewUsers.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnLastName,
            this.gridColumnFirstName,
            this.gridColumnDOB,
            this.gridColumnUserSys,
            this.gridColumnExt,
            this.gridColumnPhone,
            this.gridColumnCell,
            this.gridColumnBestMatch});
            this.gridViewUsers.GridControl = this.gridListView;
            this.gridViewUsers.GroupCount = 1;
            this.gridViewUsers.GroupFormat = "{1} {2}";
            this.gridViewUsers.Name = "gridViewUsers";
            this.gridViewUsers.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewUsers.OptionsBehavior.Editable = false;
            this.gridViewUsers.OptionsBehavior.ReadOnly = true;
            this.gridViewUsers.OptionsMenu.EnableColumnMenu = false;
            this.gridViewUsers.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewUsers.OptionsPrint.ExpandAllDetails = true;
            this.gridViewUsers.OptionsPrint.PrintDetails = true;
            this.gridViewUsers.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewUsers.OptionsView.ShowGroupPanel = false;
            this.gridViewUsers.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnBestMatch, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnLastName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewUsers.ViewCaption = "Users List";
            this.gridViewUsers.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewUsers_CustomDrawCell);
            this.gridViewUsers.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewUsers_FocusedRowChanged);
            this.gridViewUsers.DoubleClick += new System.EventHandler(this.gridViewUsers_DoubleClick);
            // 
            // gridColumnLastName
            // 
            this.gridColumnLastName.Caption = "Last Name";
            this.gridColumnLastName.FieldName = "LastName";
            this.gridColumnLastName.Name = "gridColumnLastName";
            this.gridColumnLastName.OptionsColumn.AllowEdit = false;
            this.gridColumnLastName.OptionsColumn.AllowShowHide = false;
            this.gridColumnLastName.OptionsColumn.ReadOnly = true;
            this.gridColumnLastName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnLastName.Visible = true;
            this.gridColumnLastName.VisibleIndex = 0;
            this.gridColumnLastName.Width = 119;
            // 
            // gridColumnFirstName
            // 
            this.gridColumnFirstName.Caption = "First Name";
            this.gridColumnFirstName.FieldName = "FirstName";
            this.gridColumnFirstName.MinWidth = 100;
            this.gridColumnFirstName.Name = "gridColumnFirstName";
            this.gridColumnFirstName.OptionsColumn.AllowEdit = false;
            this.gridColumnFirstName.OptionsColumn.AllowShowHide = false;
            this.gridColumnFirstName.OptionsColumn.ReadOnly = true;
            this.gridColumnFirstName.Visible = true;
            this.gridColumnFirstName.VisibleIndex = 1;
            this.gridColumnFirstName.Width = 121;
            // 
            // gridColumnDOB
            // 
            this.gridColumnDOB.Caption = "DOB";
            this.gridColumnDOB.DisplayFormat.FormatString = "d";
            this.gridColumnDOB.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnDOB.FieldName = "DOB";
            this.gridColumnDOB.GroupFormat.FormatString = "d";
            this.gridColumnDOB.GroupFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnDOB.MinWidth = 110;
            this.gridColumnDOB.Name = "gridColumnDOB";
            this.gridColumnDOB.OptionsColumn.AllowEdit = false;
            this.gridColumnDOB.OptionsColumn.AllowShowHide = false;
            this.gridColumnDOB.OptionsColumn.ReadOnly = true;
            this.gridColumnDOB.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gridColumnDOB.Visible = true;
            this.gridColumnDOB.VisibleIndex = 2;
            this.gridColumnDOB.Width = 142;
            // 
            // gridColumnUserSys
            // 
            this.gridColumnUserSys.Caption = "ID";
            this.gridColumnUserSys.FieldName = "MedicalRecordNumber";
            this.gridColumnUserSys.MinWidth = 100;
            this.gridColumnUserSys.Name = "gridColumnUserSys";
            this.gridColumnUserSys.OptionsColumn.AllowEdit = false;
            this.gridColumnUserSys.OptionsColumn.AllowShowHide = false;
            this.gridColumnUserSys.OptionsColumn.ReadOnly = true;
            this.gridColumnUserSys.Visible = true;
            this.gridColumnUserSys.VisibleIndex = 3;
            this.gridColumnUserSys.Width = 111;
            // 
            // gridColumnExt
            // 
            this.gridColumnExt.Caption = "Ext";
            this.gridColumnExt.FieldName = "Ext";
            this.gridColumnExt.Name = "gridColumnExt";
            this.gridColumnExt.OptionsColumn.AllowEdit = false;
            this.gridColumnExt.OptionsColumn.AllowShowHide = false;
            this.gridColumnExt.OptionsColumn.ReadOnly = true;
            this.gridColumnExt.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // gridColumnPhone
            // 
            this.gridColumnPhone.Caption = "Phone";
            this.gridColumnPhone.FieldName = "PhoneFormatted";
            this.gridColumnPhone.Name = "gridColumnPhone";
            this.gridColumnPhone.OptionsColumn.AllowEdit = false;
            this.gridColumnPhone.OptionsColumn.AllowShowHide = false;
            this.gridColumnPhone.OptionsColumn.ReadOnly = true;
            this.gridColumnPhone.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnPhone.Width = 111;
            // 
            // gridColumnCell
            // 
            this.gridColumnCell.Caption = "Cell";
            this.gridColumnCell.FieldName = "CellFormatted";
            this.gridColumnCell.Name = "gridColumnCell";
            this.gridColumnCell.OptionsColumn.AllowEdit = false;
            this.gridColumnCell.OptionsColumn.AllowShowHide = false;
            this.gridColumnCell.OptionsColumn.ReadOnly = true;
            this.gridColumnCell.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.gridColumnCell.Width = 105;
            // 
            // gridColumnBestMatch
            // 
            this.gridColumnBestMatch.FieldName = "BestMatchStr";
            this.gridColumnBestMatch.Name = "gridColumnBestMatch";
            this.gridColumnBestMatch.OptionsColumn.AllowEdit = false;
            this.gridColumnBestMatch.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumnBestMatch.OptionsColumn.AllowShowHide = false;
            this.gridColumnBestMatch.OptionsColumn.ReadOnly = true;
            this.gridColumnBestMatch.Width = 100;
            // 
            // btnNewPatient
            // 
            this.btnNewPatient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewPatient.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNewPatient.Location = new System.Drawing.Point(15, 474);
            this.btnNewPatient.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNewPatient.Name = "btnNewPatient";
            this.btnNewPatient.Size = new System.Drawing.Size(595, 52);
            this.btnNewPatient.TabIndex = 4;
            this.btnNewPatient.Text = "IT IS NONE OF THESE, CREATE A N&EW PATIENT";
            this.btnNewPatient.Click += new System.EventHandler(this.btnNewPatient_Click);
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
            // AddPatientSearchResultUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCurrentPatient);
            this.Controls.Add(this.btnNewPatient);
            this.Controls.Add(this.gridListView);
            this.Name = "AddPatientSearchResultUC";
            this.Controls.SetChildIndex(this.btnBack, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.lblHelpTitle, 0);
            this.Controls.SetChildIndex(this.tbHelpMessage, 0);
            this.Controls.SetChildIndex(this.gridListView, 0);
            this.Controls.SetChildIndex(this.btnNewPatient, 0);
            this.Controls.SetChildIndex(this.lblCurrentPatient, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUsers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraGrid.GridControl gridListView;
        private GridView gridViewUsers;
        private GridColumn gridColumnFirstName;
        private GridColumn gridColumnLastName;
        private GridColumn gridColumnExt;
        private GridColumn gridColumnPhone;
        private GridColumn gridColumnCell;
        private GridColumn gridColumnDOB;
        protected System.Windows.Forms.Button btnNewPatient;
        private System.Windows.Forms.Label lblCurrentPatient;
        private GridColumn gridColumnUserSys;
        private GridColumn gridColumnBestMatch;
    }
}
