/*
 * A panel for the recent-calls filter: call direction and a date range, or from a date up to now.
 * Every time it becomes visible, it reloads the values stored in EIOBoardData.DASettings, so edits
 * that were never applied are dropped. Apply checks the range, stores the values in the user
 * settings, hides the panel, then empties the list and reads it again through the two delegates
 * the host supplies. Cancel only hides the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GlobalLibrary;

namespace CydeDor.Forms.Call.CallUC
{
    /// <summary>
    /// The recent calls' settings: which calls (direction) of which period (from, to or up to
    /// now). Apply stores them in the user's settings, clears the list and has it read again;
    /// Cancel hides the panel.
    /// </summary>
    public class CallHistorySettingUC : UserControl
    {
        private ComboBox cmbDirection;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private CheckBox chkUpToNow;
        private Button btnApply;
        private Button btnCancel;

        public CallHistorySettingUC()
        {
            Label lblDirection = new Label { Text = "Calls:", Location = new Point(4, 8), AutoSize = true };
            this.cmbDirection = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 4), Width = 140 };
            // The choices are every value of CallHistoryDirectionOptions, in enum order.
            foreach (CallHistoryDirectionOptions option in Enum.GetValues(typeof(CallHistoryDirectionOptions)))
                this.cmbDirection.Items.Add(option);
            Label lblFrom = new Label { Text = "From:", Location = new Point(4, 36), AutoSize = true };
            this.dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(60, 32), Width = 140 };
            Label lblTo = new Label { Text = "To:", Location = new Point(4, 64), AutoSize = true };
            this.dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(60, 60), Width = 140 };
            this.chkUpToNow = new CheckBox { Text = "Up to now", Location = new Point(60, 86), AutoSize = true };
            // With "Up to now" ticked the end date is ignored, so its picker is disabled.
            this.chkUpToNow.CheckedChanged += (s, e) => this.dtpTo.Enabled = !this.chkUpToNow.Checked;
            this.btnApply = new Button { Text = "Apply", Location = new Point(48, 120), Size = new Size(75, 24) };
            this.btnApply.Click += this.btnApply_Click;
            this.btnCancel = new Button { Text = "Cancel", Location = new Point(128, 120), Size = new Size(75, 24) };
            this.btnCancel.Click += (s, e) => this.Visible = false;
            this.Controls.AddRange(new Control[] { lblDirection, this.cmbDirection, lblFrom, this.dtpFrom, lblTo, this.dtpTo, this.chkUpToNow, this.btnApply, this.btnCancel });
            this.Size = new Size(212, 191);
        }

        /// <summary>Empties the recent calls list.</summary>
        public ClearHistoryListDlg ClearHistoryList { get; set; }

        /// <summary>Reads the recent calls again.</summary>
        public RefreshHistoryListDlg RefreshHistoryList { get; set; }

        /// <summary>
        /// Shows the stored settings each time the panel is shown.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Nothing is loaded when the panel is hidden, in the designer, or before the settings
            // exist.
            if (!this.Visible || this.DesignMode || EIOBoardData.DASettings == null)
                return;
            this.cmbDirection.SelectedItem = EIOBoardData.DASettings.CallHistoryDirection;
            // If the stored dates are outside the picker's range, the defaults are used: a week
            // ago for From and today for To.
            this.dtpFrom.Value = Clamp(EIOBoardData.DASettings.CallHistoryFrom, DateTime.Today.AddDays(-7));
            this.dtpTo.Value = Clamp(EIOBoardData.DASettings.CallHistoryTo, DateTime.Today);
            this.chkUpToNow.Checked = EIOBoardData.DASettings.CallHistoryUpToNow;
            // Set directly, because CheckedChanged does not fire when the stored value equals the
            // current check state.
            this.dtpTo.Enabled = !this.chkUpToNow.Checked;
        }

        /// <summary>
        /// Returns the fallback for any value outside the picker range, for example
        /// DateTime.MinValue, which a DateTimePicker refuses as a Value. Neither picker changes its
        /// range, so dtpFrom's limits also serve for dtpTo.
        /// </summary>
        private DateTime Clamp(DateTime value, DateTime fallback)
        {
            return value < this.dtpFrom.MinDate || value > this.dtpFrom.MaxDate ? fallback : value;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Compares whole days only. The check is skipped when "Up to now" is ticked.
            if (!this.chkUpToNow.Checked && this.dtpTo.Value.Date < this.dtpFrom.Value.Date)
            {
                AdvMessageBoxExt.Show("The end date must not be before the start date.", "Call History");
                return;
            }
            try
            {
                // With no direction selected, the stored direction is kept.
                if (this.cmbDirection.SelectedItem != null)
                    EIOBoardData.DASettings.CallHistoryDirection = (CallHistoryDirectionOptions)this.cmbDirection.SelectedItem;
                // Only the dates are stored, without the time of day.
                EIOBoardData.DASettings.CallHistoryFrom = this.dtpFrom.Value.Date;
                EIOBoardData.DASettings.CallHistoryTo = this.dtpTo.Value.Date;
                EIOBoardData.DASettings.CallHistoryUpToNow = this.chkUpToNow.Checked;
                SettingsManager.SaveUserSettings();
                // The panel is hidden only after the settings are saved. If saving throws, it
                // stays open and shows the error.
                this.Visible = false;
                // The list is emptied before it is read again, so the new period's calls are not
                // added on top of the old ones.
                if (this.ClearHistoryList != null)
                    this.ClearHistoryList();
                if (this.RefreshHistoryList != null)
                    this.RefreshHistoryList();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
    }
}
