/*
 * Collects the payroll export options (time rounding, export template, export folder,
 * working-hours window and export-all) and saves them to and loads them from
 * EIOBoardData.DASettings. Load fills the controls from those settings, and ValidateUserConrol
 * writes them back only after every check passes. RefreshData or RefreshDataWithoutClear disables
 * the control and starts bgwPayrollOptions. On the worker thread, Prepare_Data stores the
 * organization's templates in getTimeCardTemplate. The completion handler then binds that DataSet
 * to the template combo on the UI thread and re-enables the control.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using HelperLibrary;
using GlobalLibrary;

namespace CydeDor
{
    public partial class PayrollOptionsUC : UserControl
    {
        /// <summary>
        /// Public fields that FromDate and ToDate wrap; this control only stores them and never
        /// reads them itself.
        /// </summary>
        public DateTime startDate;
        public DateTime endDate;
        /// <summary>
        /// Set by RefreshDataWithoutClear from the administrator security check; when false, the
        /// two manage buttons are disabled.
        /// </summary>
        bool IsAdmin;
        /// <summary>
        /// Written on the worker thread by Prepare_Data and read on the UI thread by the completion
        /// handler; when it is null, the combo is left with no DataSource.
        /// </summary>
        DataSet getTimeCardTemplate = null;
        
        /// <summary>
        /// Set to true whenever a manage-templates or manage-payroll-types button is clicked, even
        /// if nothing is edited; this class never sets it back to false.
        /// </summary>
        public bool IsChanged
        {
            get { return isChanged; }
            set { isChanged = value; }
        }
        public DateTime ToDate
        {
            get 
            {
                return this.endDate;
            }
            set
            {
                this.endDate = value;                
            }
        }

        public DateTime FromDate
        {
            get {
                return this.startDate;
            }
            set {
                this.startDate = value;
            }
        }
        public bool IsExportingAll {
            get {
                return chkExportAll.Checked;
            }
        }
        bool isChanged;
        CreateReviewMode uCCreateReviewMode;
        /// <summary>
        /// The setter shows the enforce-times checkbox and the working-hours panel only in Create
        /// mode and hides both in Review mode.
        /// </summary>
        public CreateReviewMode FormMode
        {
            get
            {
                return this.uCCreateReviewMode;
            }
            set
            {
                this.uCCreateReviewMode = value;
                this.checkBoxEnforceTime.Visible = this.panelContactDetails.Visible = value == CreateReviewMode.Create ? true : false; // only apply on create
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, showing a warning and
        /// returning false. The order is rounding minutes (only in Create mode with rounding on),
        /// then template selection, then export folder. For example, "75", "0" or "ab" fail the 1
        /// to 60 rule, while "15" passes.
        /// </summary>
        public bool ValidateUserConrol()
        {
            int time = 0;
            bool bTimeRound = int.TryParse(tbRoundtime.Text, out time);
            if (this.FormMode == CreateReviewMode.Create && chkRoundtime.Checked)
            {
                if (!(bTimeRound && (time > 0 && time <= 60)))
                {
                    AdvMessageBoxExt.Show("you must enter valid time from 1 to 60 minutes.", "Workplace Error", AdvMessageBoxIcon.Warning);
                    return false;
                }
            }

            // SelectedValue is null when no templates are bound or none is selected.
            if (cbChooseTemplate.SelectedValue == null)
            {
                AdvMessageBoxExt.Show("\nPlease select an export template.", "Workplace Error", AdvMessageBoxIcon.Warning);
                return false;
            }
            // An empty path is rejected before Directory.Exists runs; both cases show the same
            // message.
            if (this.tbExportLocation.Text.Length == 0)
            {
                AdvMessageBoxExt.Show("\nPlease select a valid folder to export to.", "Workplace Error", AdvMessageBoxIcon.Warning);
                return false;
            }
            if (!Directory.Exists(this.tbExportLocation.Text))
            {
                AdvMessageBoxExt.Show("\nPlease select a valid folder to export to.", "Workplace Error", AdvMessageBoxIcon.Warning);
                return false;
            }

            // save settings on UI
            this.SetRegistryValues();

            return true;
        }

        public PayrollOptionsUC()
        {

            this.InitializeComponent();
        }

        #region DA Specific Options

        public string ExportLocation
        {
            get { return this.tbExportLocation.Text; }
            set { this.tbExportLocation.Text = value; }
        }
        /// <summary>
        /// The getter parses the text box each time it is read; float.Parse throws a
        /// FormatException on empty or non-numeric text. In design mode it returns 0 without
        /// reading the box.
        /// </summary>
        public float Minutes
        {
            get 
            {
                if (DesignMode)
                {
                    return 0;
                }
                return float.Parse( this.tbRoundtime.Text);
            }
            // For example, 15f is written to the box as "15".
            set { this.tbRoundtime.Text = value.ToString(); }
        }
        public bool RoundTime
        {
            get { return this.chkRoundtime.Checked; }
            set { this.chkRoundtime.Checked = value; }
        }
        /// <summary>
        /// Setting this property raises chkRoundUp_CheckedChanged, which clears RoundDown if both
        /// are checked.
        /// </summary>
        public bool RoundUp
        {
            get { return this.chkRoundUp.Checked; }
            set { this.chkRoundUp.Checked = value; }
        }
        public bool RoundDown
        {
            get { return this.chkRoundDown.Checked; }
            set { this.chkRoundDown.Checked = value; }
        }
        public bool EnforceTimes
        {
            get { return this.checkBoxEnforceTime.Checked; }
            set { this.checkBoxEnforceTime.Checked = value; }
        }
        public DateTime StartWorkingTime
        {
            get { return this.dateTimePickerStartTime.Value; }
            set { this.dateTimePickerStartTime.Value= value; }
        }
        public DateTime EndWorkingTime
        {
            get { return this.dateTimePickerEndTime.Value; }
            set { this.dateTimePickerEndTime.Value = value; }
        }
        #endregion

        /// <summary>
        /// Returns early when DASettings is null, because GetRegistryValues reads every field of
        /// that object.
        /// </summary>
        private void PayrollOptionsUC_Load(object sender, EventArgs e)
        {
            // Do not read settings when connection not enabled
            if (DesignMode || EIOBoardData.DASettings == null)
            {
                return;
            }
            this.GetRegistryValues();
        }

        /// <summary>
        /// Refresh without clearing
        /// </summary>
        public void RefreshDataWithoutClear()
        {
            // The control stays disabled from HandleControls(true) until the worker's completion
            // handler calls HandleControls(false). In Review mode the rounding controls are
            // hidden. RunWorkerAsync throws if the worker is still busy, and the catch below
            // reports that.
            try
            {
                this.HandleControls(true);
                //set form mode
                if (this.FormMode == CreateReviewMode.Review)
                {
                    lblminutes.Visible = false;
                    btnAddEditPayrollType.Visible = false;
                    tbRoundtime.Visible = false;
                    chkRoundtime.Visible = false;
                    // hide rounding options
                    chkRoundUp.Visible = false;
                    chkRoundDown.Visible = false;
                }
                bgwPayrollOptions.RunWorkerAsync();
                // check securitty
                IsAdmin = EIOBoardData.DABoard.CheckSecurityObject(SecurityObject.AllowAccessAsAdministrator);
                if (this.IsAdmin == false)
                {
                    // Non-administrators can still pick a template but cannot open either
                    // administration tab.
                    btnAddEditPayrollType.Enabled = false;
                    btnAddEditTemplate.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Resets the export folder to the user's Personal folder before refreshing, which replaces
        /// any path that Load read from settings.
        /// </summary>
        public void RefreshData()
        {
            try
            {
                this.tbExportLocation.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                this.folderBrowserExportLocation.SelectedPath = tbExportLocation.Text;
                this.RefreshDataWithoutClear();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls; it only queries templates filtered to
        /// the current user's OrganizationSys.
        /// </summary>
        private void Prepare_Data()
        {
            // Get export templates
            if (DesignMode)
            {
                return;
            }
            ArrayList<Item> condition = new ArrayList<Item>();
            condition.Add(new Item("OrganizationSys",EIOBoardData.DABoard.CurrentUser.OrganizationSys));
            getTimeCardTemplate = EIOBoardData.DABoard.GetTimeCardTemplate(condition);
        }
        /// <summary>
        /// Turning rounding off disables the minutes box and both direction checkboxes but keeps
        /// their values, so they come back unchanged when rounding is turned on again.
        /// </summary>
        private void chkRoundtime_CheckedChanged(object sender, EventArgs e)
        {
            try{
            if (this.chkRoundtime.Checked == true)
            {
                this.tbRoundtime.Enabled = true;
                this.lblminutes.Enabled = true;
                this.chkRoundUp.Enabled = true;
                this.chkRoundDown.Enabled = true;
            }
            else
            {
                this.tbRoundtime.Enabled = false;
                this.lblminutes.Enabled = false;
                this.chkRoundUp.Enabled = false;
                this.chkRoundDown.Enabled = false;
            }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        
        /// <summary>
        /// Disabling the UserControl itself blocks input to every child control while the template
        /// load runs.
        /// </summary>
        private void HandleControls(bool IsBusy)
        {
            if (IsBusy)
            {
                this.UseWaitCursor = true;
                this.Enabled = false;
            }
            else
            {
                this.UseWaitCursor = false;
                this.Enabled = true;
            }
        }

        /// <summary>
        /// An administration form that is already open and visible is closed first, and then the
        /// form is opened on the export-templates tab. The templates are reloaded afterwards so the
        /// combo shows any edits.
        /// </summary>
        private void btnAddEditTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                this.isChanged = true;
                if (EIOBoardData.adminForm != null && !EIOBoardData.adminForm.IsDisposed && EIOBoardData.adminForm.Visible)
                {
                    //if another admin form is opened close it
                    EIOBoardData.adminForm.Close();
                }
                //Open templates tab
                EIOBoardData.OpenAdministrationForm(AdminTabTypes.ExportTemplates, true);
                this.RefreshDataWithoutClear();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Unlike the templates button, this does not close an administration form that is already
        /// open before opening the payroll-types tab.
        /// </summary>
        private void btnAddEditPayrollType_Click(object sender, EventArgs e)
        {
            try
            {
                this.isChanged = true;
                //Open Payroll types tab
                EIOBoardData.OpenAdministrationForm(AdminTabTypes.PayrollTypes, true);
                this.RefreshDataWithoutClear();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// The path is applied only when the dialog returns OK; cancelling leaves the current text
        /// unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.folderBrowserExportLocation.ShowDialog() == DialogResult.OK)
                {
                    this.tbExportLocation.Text = this.folderBrowserExportLocation.SelectedPath;
                    this.ExportLocation = this.folderBrowserExportLocation.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// When not logged in and the session is not ConnectionLost, the handler returns without
        /// setting Cancel. The completion handler then binds whatever getTimeCardTemplate already
        /// holds, which is null on the first run. If Prepare_Data throws, Cancel is set so the
        /// completion handler skips the binding.
        /// </summary>
        private void bgwPayrollOptions_DoWork(object sender, DoWorkEventArgs e)
        {
            if (EIOBoardData.IsLoggedIn() == false && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
            {

                return;
            }

            try
            {
                this.Prepare_Data();
            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// SelectedItem is a DataRowView because the DataSource is a DataTable, so the underlying
        /// row is returned; it is null when nothing is selected.
        /// </summary>
        public DataRow TemplateRow
        {
            get
            {
                if (this.cbChooseTemplate.SelectedValue != null)
                {
                    return ((DataRowView)cbChooseTemplate.SelectedItem).Row;
                }
                else
                {
                    return null;
                }
            }
           
        }

        /// <summary>
        /// When called off the UI thread, the handler re-posts itself with BeginInvoke and returns.
        /// The finally block then skips HandleControls, and the re-posted call re-enables the
        /// control instead.
        /// </summary>
        private void bgwPayrollOptions_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A disposed control skips the binding and also skips HandleControls(false); a
            // cancelled load skips only the binding.
            if (IsDisposed)
            {
                return;
            }

            try
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new MethodInvoker(delegate()
                    {
                        this.bgwPayrollOptions_RunWorkerCompleted(sender, e);
                    }));
                    return;
                }
                if (e.Cancelled)
                {
                    return;
                }
                if (getTimeCardTemplate != null)
                {
                    // Binds the first table that GetTimeCardTemplate returned. Display and value
                    // members are set again after the DataSource so each item shows its name and
                    // yields its Sys value.
                    this.cbChooseTemplate.DataSource = getTimeCardTemplate.Tables[0];
                    this.cbChooseTemplate.DisplayMember = "TimeCardTemplateName";
                    this.cbChooseTemplate.ValueMember = "TimeCardTemplateSys";
                }
                else
                {
                    this.cbChooseTemplate.DataSource = null;
                }

            }
            catch (System.Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
            finally
            {
                if (!InvokeRequired)
                {
                    HandleControls(false);
                }
            }
        }

        /// <summary>
        /// Set Registry Values
        /// </summary>
        public void SetRegistryValues()
        {
            EIOBoardData.DASettings.RoundTimecardTime = this.chkRoundtime.Checked;
            EIOBoardData.DASettings.RoundTime = Convert.ToInt32(this.tbRoundtime.Text);
            EIOBoardData.DASettings.RoundTimecardTimeAlwaysUp = this.chkRoundUp.Checked;
            EIOBoardData.DASettings.RoundTimecardTimeAlwaysDown = this.chkRoundDown.Checked;
            EIOBoardData.DASettings.LastTimecardPath = this.tbExportLocation.Text.Trim();
            EIOBoardData.DASettings.LastTimecardEnforceWorkingHours = this.checkBoxEnforceTime.Checked;
            EIOBoardData.DASettings.LastTimecardWorkingHoursStartTime = this.dateTimePickerStartTime.Value.ToLongTimeString();
            EIOBoardData.DASettings.LastTimecardWorkingHoursEndTime = this.dateTimePickerEndTime.Value.ToLongTimeString();
            EIOBoardData.DASettings.LastTimecardExportAll = this.chkExportAll.Checked;
        }

        /// <summary>
        /// Get Registry Values
        /// </summary>
        public void GetRegistryValues()
        {
            this.chkRoundtime.Checked = EIOBoardData.DASettings.RoundTimecardTime;
            this.chkRoundUp.Checked = EIOBoardData.DASettings.RoundTimecardTimeAlwaysUp;
            this.chkRoundDown.Checked = EIOBoardData.DASettings.RoundTimecardTimeAlwaysDown;
            this.tbRoundtime.Text = Convert.ToString(EIOBoardData.DASettings.RoundTime);
            // An empty saved path keeps whatever path is already in the text box.
            if (EIOBoardData.DASettings.LastTimecardPath.Length != 0)
            {
                this.tbExportLocation.Text = EIOBoardData.DASettings.LastTimecardPath;
            }
            this.checkBoxEnforceTime.Checked = EIOBoardData.DASettings.LastTimecardEnforceWorkingHours;
            this.dateTimePickerStartTime.Value = DateTime.Parse(EIOBoardData.DASettings.LastTimecardWorkingHoursStartTime);
            this.dateTimePickerEndTime.Value = DateTime.Parse(EIOBoardData.DASettings.LastTimecardWorkingHoursEndTime);
            this.chkExportAll.Checked = EIOBoardData.DASettings.LastTimecardExportAll;
        }

        private void tbExportLocation_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the folder dialog opening at the path currently typed or loaded.
                this.folderBrowserExportLocation.SelectedPath = this.tbExportLocation.Text;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void checkBoxEnforceTime_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The start and end pickers can be edited only while enforcement is checked.
                this.panelContactDetails.Enabled = this.checkBoxEnforceTime.Checked;
            }

            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Keeps rounding up and rounding down mutually exclusive: checking Up clears Down. The
        /// Down handler that this triggers finds Down false and does nothing, so the two handlers
        /// do not loop.
        /// </summary>
        private void chkRoundUp_CheckedChanged(object sender, EventArgs e)
        {
            if (RoundUp && RoundDown)
            {
                this.RoundDown = false;
            }
        }

        /// <summary>
        /// Mirror of the Up handler: checking Down while Up is checked clears Up.
        /// </summary>
        private void chkRoundDown_CheckedChanged(object sender, EventArgs e)
        {
            if (RoundDown && RoundUp)
            {
                this.RoundUp = false;
            }
        }
    }
}
