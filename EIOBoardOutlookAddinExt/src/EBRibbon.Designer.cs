namespace EIOBoard_Outlook_Addin_Ext
{
    partial class EBRibbon : Microsoft.Office.Tools.Ribbon.OfficeRibbon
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

        public void InitializeComponent()
        {
            this.TabEB = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.grpEIOBoard = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.chkSync = new Microsoft.Office.Tools.Ribbon.RibbonCheckBox();
            this.chkAutoReturn = new Microsoft.Office.Tools.Ribbon.RibbonCheckBox();
            this.lblAdjustPositions = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.ddStatus = new Microsoft.Office.Tools.Ribbon.RibbonDropDown();
            this.ddAutoReturnStatus = new Microsoft.Office.Tools.Ribbon.RibbonDropDown();
            this.TabEB.SuspendLayout();
            this.grpEIOBoard.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabEB
            // 
            this.TabEB.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.TabEB.ControlId.OfficeId = "TabAppointment";
            this.TabEB.Groups.Add(this.grpEIOBoard);
            this.TabEB.Label = "TabAppointment";
            this.TabEB.Name = "TabEB";
            // 
            // grpEIOBoard
            // 
            this.grpEIOBoard.Items.Add(this.chkSync);
            this.grpEIOBoard.Items.Add(this.chkAutoReturn);
            this.grpEIOBoard.Items.Add(this.lblAdjustPositions);
            this.grpEIOBoard.Items.Add(this.ddStatus);
            this.grpEIOBoard.Items.Add(this.ddAutoReturnStatus);
            this.grpEIOBoard.Label = "EIOBoard";
            this.grpEIOBoard.Name = "grpEIOBoard";
            // 
            // chkSync
            // 
            this.chkSync.Label = "Synchronize";
            this.chkSync.Name = "chkSync";
            this.chkSync.ScreenTip = "Sync. will override previous values in the date range";
            this.chkSync.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.chkSync_Click);
            // 
            // chkAutoReturn
            // 
            this.chkAutoReturn.Label = "Auto Return";
            this.chkAutoReturn.Name = "chkAutoReturn";
            this.chkAutoReturn.ScreenTip = "Auto Return Status";
            this.chkAutoReturn.Visible = false;
            this.chkAutoReturn.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.chkAutoReturn_Click);
            // 
            // lblAdjustPositions
            // 
            this.lblAdjustPositions.Label = "    ";
            this.lblAdjustPositions.Name = "lblAdjustPositions";
            // 
            // ddStatus
            // 
            this.ddStatus.Label = "Status     ";
            this.ddStatus.Name = "ddStatus";
            this.ddStatus.ScreenTip = "Status";
            this.ddStatus.SelectionChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.ddStatus_SelectionChanged);
            // 
            // ddAutoReturnStatus
            // 
            this.ddAutoReturnStatus.Label = "R. Status ";
            this.ddAutoReturnStatus.Name = "ddAutoReturnStatus";
            this.ddAutoReturnStatus.ScreenTip = "Auto Return Status";
            this.ddAutoReturnStatus.Visible = false;
            this.ddAutoReturnStatus.SelectionChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.ddAutoReturnStatus_SelectionChanged);
            // 
            // EBRibbon
            // 
            this.Name = "EBRibbon";
            this.RibbonType = "Microsoft.Outlook.Appointment";
            this.Tabs.Add(this.TabEB);
            this.Load += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs>(this.EBRibbon_Load);
            this.Close += new System.EventHandler(this.EBRibbon_Close);
            this.TabEB.ResumeLayout(false);
            this.TabEB.PerformLayout();
            this.grpEIOBoard.ResumeLayout(false);
            this.grpEIOBoard.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab TabEB;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpEIOBoard;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown ddStatus;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chkSync;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chkAutoReturn;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown ddAutoReturnStatus;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel lblAdjustPositions;
    }
}
