/*
 * Adds or edits one status history row for a contact in a modal dialog with a Basic tab and a More
 * tab of custom fields. On Load, the status list and custom column values are filled first. Then
 * the date pickers get their range and value, the customer and location combos are filled and
 * preselected from SelectedCustomer and SelectedLocation, and labels and formats come from mapped
 * custom columns. Update validates, builds a list of named values, sends it through
 * UpdateStatusHistory, reads back a new id for an add, and only then saves the custom column
 * values. StatusHistorySys is the switch between the add and edit paths throughout, and
 * DialogResult becomes OK only after a full save.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HelperLibrary;
using CydeDor;
using CydeDor.BasicData;
using CydeDor.DataAccess;
using CydeDor.UserControls.Administration;

namespace CydeDor
{
    /// <summary>
    /// Dialog that adds or edits one status history entry for a contact. Callers set ContactSys,
    /// ContactName, StatusSys, StatusTime, the date range, and the selected customer and location
    /// before showing it. They read StatusHistorySys afterwards, which holds the new id after an
    /// add.
    /// </summary>
    public class StatusHistoryEditForm : System.Windows.Forms.Form
    {
        #region Variables
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Only its time of day is used when saving; it shows up-down arrows rather than a
        /// calendar.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtActionTime;
        /// <summary>
        /// Supplies only the date part of the saved action time; its range comes from MinimumDate
        /// and MaximumDate on Load.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtActionDate;
        /// <summary>
        /// A comment that is empty or only whitespace is sent as null; any other text is sent
        /// untrimmed, up to the box's 201-character limit.
        /// </summary>
        public System.Windows.Forms.TextBox tbComment;
        public System.Windows.Forms.Label lblInstructions;
        public System.Windows.Forms.Label lblComment;
        public System.Windows.Forms.Label lblStatus;
        public System.Windows.Forms.Label lblActionTime;
        private System.Windows.Forms.Label lblContactName;
        /// <summary>
        /// Each item's tag is the status id as a string, and each item also carries the status
        /// colour code.
        /// </summary>
        public HelperLibrary.AdvComboBox cbStatus;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnUpdate;
        /// <summary>
        /// Tags are account ids, with -1 for the leading "&lt;None&gt;" item; the selection is sent
        /// as AccountSys only when the combo counts as shown.
        /// </summary>
        private HelperLibrary.AdvComboBox cbCustomer;
        private System.Windows.Forms.Label lblCustomer;
        /// <summary>
        /// Tags are location ids, with -1 for the leading "&lt;None&gt;" item; the selection is
        /// sent as LocationSys only when the combo counts as shown.
        /// </summary>
        private HelperLibrary.AdvComboBox cbLocation;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.Button btnHelp;
        /// <summary>
        /// Switched to its More tab when custom column validation fails, so the user sees the
        /// failing field.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlStatusHistory;
        private System.Windows.Forms.TabPage tabPageBasic;
        private System.Windows.Forms.TabPage tabPageMore;
        /// <summary>
        /// Null for an add; set to the saved id once an add succeeds and the id comes back in the
        /// result.
        /// </summary>
        private System.Nullable<int> statusHistorySys = new System.Nullable<int>();
        /// <summary>
        /// Location id set by the caller, or DBNull for none; Load passes it to Convert.ToInt32, so
        /// any other value must convert to an int.
        /// </summary>
        public object SelectedLocation;
        /// <summary>
        /// Customer id set by the caller, or DBNull for none; Load passes it to Convert.ToInt32, so
        /// any other value must convert to an int.
        /// </summary>
        public object SelectedCustomer;
        /// <summary>
        /// Sent unchanged as ContactSys in every save.
        /// </summary>
        private int contactSys = 0;
        /// <summary>
        /// 0 means no status was given; any other value preselects the status item whose tag
        /// converts to this id.
        /// </summary>
        private int statusSys = 0;
        /// <summary>
        /// When null, the pickers keep the values they had before Load.
        /// </summary>
        private System.Nullable<DateTime> statusTime = new System.Nullable<DateTime>();
        private string contactName = "";
        /// <summary>
        /// Fills the More tab. It is loaded in StatusHistoryEdit_PrepareData, validated first in
        /// btnUpdate_Click and saved last, once the entry id is known.
        /// </summary>
        private CustomColumnsUC customColumnsUC;
        /// <summary>
        /// Both become the date picker's range on Load. MaximumDate is applied first, and
        /// MinimumDate must not lie after it.
        /// </summary>
        private System.DateTime maximumDate, minimumDate;
        #endregion

        #region Form Controls
        #region StatusHistoryEditForm_Load
        /// <summary>
        /// Runs the whole setup once, when the form is first shown. An exception here ends the
        /// setup at that step and is shown in a message box, and later steps are left undone.
        /// </summary>
        private void StatusHistoryEditForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Status items must be in the combo before the add/edit block below reads
                // cbStatus.Items.Count and SelectedIndex.
                StatusHistoryEdit_PrepareData();

				// The range has to be in place before Value is set below. DateTimePicker throws
				// ArgumentOutOfRangeException for a value outside MinDate..MaxDate.
				dtActionDate.MaxDate = this.MaximumDate;
				dtActionDate.MinDate = this.MinimumDate;

				// These are the default formats. A date/time format from the mapped custom column
				// further down replaces either part when that part is non-empty.
				dtActionDate.CustomFormat = GlobalLibrary.Global.DateEBFormat;
				dtActionTime.CustomFormat = GlobalLibrary.Global.TimeEBFormat;

                // The date picker gets the date at midnight, and the time picker gets the full
                // value. For example, 14:30 on day D gives D 00:00 and D 14:30, and only 14:30 is
                // later taken from the time picker.
                if (this.statusTime.HasValue)
                {
                    dtActionDate.Value = this.statusTime.Value.Date;
                    dtActionTime.Value = this.statusTime.Value;
                }

                // A non-null StatusHistorySys means an existing entry is being edited; null means
                // a new one is being added.
                if (this.StatusHistorySys != null)
                {
                    // The leading spaces leave room for the button image, which sits at the left
                    // of the button.
                    btnUpdate.Text = "   &Update";
                    this.cbStatus.SelectedValue = this.StatusSys;
                }
                else
                {
                    btnUpdate.Text = "   &Add";
                    // A new entry with no preselected status starts on the first status, when there
                    // is one, so that Update does not fail the "must select status" check by default.
                    if (this.cbStatus.Items.Count > 0 && this.cbStatus.SelectedIndex < 0)
                        this.cbStatus.SelectedIndex = 0;
                }

                // Both lists are fetched before either combo is filled; each entry becomes one
                // item after "<None>", in list order.
                List<BDLocation> lstLocations = DALocation.FilterList();
                List<BDAccount> lstAccounts = DAAccount.FilterList();

                this.cbCustomer.Items.Clear();
                // "<None>" with tag -1 is always the first item and the starting selection, so the
                // combo never has to be empty.
                this.cbCustomer.Items.Add(new HelperLibrary.Item("<None>", -1));
                this.cbCustomer.SelectedIndex = 0;
                // Each tag is the account's Sys id, which is what the selection is matched against
                // and what is sent on save.
                foreach (BDAccount account in lstAccounts)
                {
                    this.cbCustomer.Items.Add(new HelperLibrary.Item(account.Name, account.Sys));
                }

                this.cbLocation.Items.Clear();
                this.cbLocation.Items.Add(new HelperLibrary.Item("<None>", -1));
                this.cbLocation.SelectedIndex = 0;
                foreach (BDLocation location in lstLocations)
                {
                    this.cbLocation.Items.Add(new HelperLibrary.Item(location.Name, location.Sys));
                }

                // The customer row shows only when the company setting is on and the Customer
                // add-on is licensed; the label and the combo share one visibility value.
                lblCustomer.Visible = cbCustomer.Visible = DACompanySettings.Settings.ShowCustomerLocationWithStatus && EIOBoardData.IsAddonLicensed(EBLP.EBApplicationAddons.Customer);
                if (!lblCustomer.Visible)
                {
                    // Each hidden customer or location row takes 24 pixels off the form height, so
                    // hiding both shrinks the form by 48.
                    this.Height -= 24;
                }

                // The location row depends only on the company setting, with no add-on check.
                lblLocation.Visible = cbLocation.Visible = DACompanySettings.Settings.ShowLocationWithStatus;
                if (!lblLocation.Visible)
                {
                    this.Height -= 24;
                }

                // DBNull means no customer was recorded, and the selection stays on "<None>".
                if (!(SelectedCustomer is System.DBNull))
                {
                    // Runs after the combo is filled, so the id has items to be matched against.
                    cbCustomer.SelectedItemTag = Convert.ToInt32(SelectedCustomer);
                }
                // When the tag reads back null, the selection falls back to "<None>" (-1).
                if (cbCustomer.SelectedItemTag == null)
                {
                    cbCustomer.SelectedItemTag = -1;
                }

                if (!(SelectedLocation is System.DBNull))
                {
                    // Same rule as the customer combo: DBNull keeps "<None>", and a tag that reads
                    // back null falls back to -1.
                    cbLocation.SelectedItemTag = Convert.ToInt32(SelectedLocation);
                }
                if (cbLocation.SelectedItemTag == null)
                {
                    cbLocation.SelectedItemTag = -1;
                }

                // When a custom column is mapped to one of these fields, its name replaces the
                // label text and gets a trailing colon.
                BDCustomColumns cc = DACustomColumns.CurrentObject.FindByMappedColumn(CydeDor.CustomColumnMappedColumn.StatusHistoryAccount);
                if (cc != null)
                {
                    lblCustomer.Text = cc.ColumnName + ":";
                }

                // The variable cc is reused for each lookup; a null result leaves the label text
                // set in InitializeComponent.
                cc = DACustomColumns.CurrentObject.FindByMappedColumn(CydeDor.CustomColumnMappedColumn.StatusHistoryLocation);
                if (cc != null)
                {
                    lblLocation.Text = cc.ColumnName + ":";
                }

                cc = DACustomColumns.CurrentObject.FindByMappedColumn(CydeDor.CustomColumnMappedColumn.StatusHistoryComment);
                if (cc != null)
                {
                    lblComment.Text = cc.ColumnName + ":";
                }

                cc = DACustomColumns.CurrentObject.FindByMappedColumn(CydeDor.CustomColumnMappedColumn.StatusHistoryStatus);
                if (cc != null)
                {
                    lblStatus.Text = cc.ColumnName + ":";
                }

                cc = DACustomColumns.CurrentObject.FindByMappedColumn(CydeDor.CustomColumnMappedColumn.StatusHistoryActionDate);
                // Only the action date column changes the picker formats, and only when it carries
                // a format string.
                if (cc != null && cc.DataTypeFormat != null)
                {
                    string dateFormat, timeFormat;

                    // Only the non-empty parts of the split format are applied, so a date-only
                    // format leaves the time picker on its default format.
                    if (cc.DataTypeFormat.TrySplitDateTimeFormatForDateTimeControls(true, out dateFormat, out timeFormat))
                    {
                        if (!string.IsNullOrEmpty(dateFormat))
                        {
                            dtActionDate.CustomFormat = dateFormat;
                        }
                        if (!string.IsNullOrEmpty(timeFormat))
                        {
                            dtActionTime.CustomFormat = timeFormat;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors from any step of the load end up here, but PrepareData catches its own
                // errors, so a failure there does not stop the rest of the load.
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion
        #endregion
        #region Properties
        #region StatusHistorySys
        /// <summary>
        /// Null means the dialog adds a new entry. After a successful add it holds the id returned
        /// by the save.
        /// </summary>
        public System.Nullable<int> StatusHistorySys
        {
            get { return statusHistorySys; }
            set { statusHistorySys = value; }
        }
        #endregion
        #region Comment
        /// <summary>
        /// Reads and writes the comment box directly; the save path reads tbComment itself rather
        /// than this property.
        /// </summary>
        public string Comment
        {
            get
            {
                return tbComment.Text;
            }

            set {
                tbComment.Text = value;
            }
        }
        #endregion
        #region ContactSys
        public int ContactSys
        {
            get
            {
                return contactSys;
            }
            set {
                contactSys = value;
            }
        }
        #endregion
        #region StatusSys
        public int StatusSys
        {
            get
            {
                return statusSys;
            }
            set {
                statusSys = value;
            }
        }
        #endregion
        #region StatusTime
        /// <summary>
        /// Read only during Load, so changing it after the form is shown does not move the pickers.
        /// </summary>
        public System.Nullable<DateTime> StatusTime
        {
            get
            {
                return statusTime;
            }
            set {
                statusTime = value;
            }
        }
        #endregion
        #region MinimumDate
        public System.DateTime MinimumDate
        {
            get { return minimumDate; }
            set { this.minimumDate = value; }
        }
        #endregion
        #region MaximumDate
        public System.DateTime MaximumDate
        {
            get { return maximumDate; }
            set { this.maximumDate = value; }
        }
        #endregion
        #region ContactName
        /// <summary>
        /// Copied into the contact label in PrepareData, so it must be set before the form loads.
        /// </summary>
        public string ContactName
        {
            get
            {
                return contactName;
            }
            set
            {
                contactName = value;
            }
        }
        #endregion
        #endregion
        #region Constructor
        /// <summary>
        /// Only builds the controls; all data loading waits for Load, so the caller can set the
        /// properties between construction and showing.
        /// </summary>
        public StatusHistoryEditForm()
        {
            InitializeComponent();
            this.Icon = Properties.ResourcesEx.Status;
        }
        #endregion
        #region Methods
        #region StatusHistoryEdit_PrepareData
        /// <summary>
        /// Fills the status list, selects the caller's status when it is non-zero, and loads the
        /// custom column values for the entry. An exception is reported in a message box and the
        /// load goes on.
        /// </summary>
        private void StatusHistoryEdit_PrepareData()
        {
            try
            {
                this.lblContactName.Text = this.ContactName;
                // A null or empty list leaves the combo with no items, and Update then refuses to
                // save because no status can be selected.
                List<BDStatus> lstStatus = DAStatus.FilterList();

                if (lstStatus != null)
                {
                    foreach (BDStatus status in lstStatus)
                    {
                        // The status id is stored in the tag as a string; it is converted back
                        // with Convert.ToInt32 when matching below.
                        Item statusItem = new HelperLibrary.Item(status.Status, status.StatusSys.ToString(), status.ColorCode);
                        this.cbStatus.Items.Add(statusItem);
                    }
                }

                // A StatusSys of 0 means none was given, so nothing is preselected here.
                if (this.StatusSys != 0)
                {
                    // Linear scan that stops at the first item whose converted tag equals
                    // StatusSys; no match leaves the selection as it was.
                    for (int i = 0; i < this.cbStatus.Items.Count; i++)
                    {
                        Item statusItem = ((Item)(this.cbStatus.Items[i]));
                        int statusSys = Convert.ToInt32(statusItem.Tag);
                        if (statusSys == this.StatusSys)
                        {
                            this.cbStatus.SelectedItem = statusItem;
                            break;
                        }
                    }
                }

                // 0 is passed for a new entry that has no id yet.
                customColumnsUC.ShowValuesStatusHistoryMode(EIOBoardData.DABoard.CurrentUser.OrganizationSys, true, this.StatusHistorySys.HasValue ? this.StatusHistorySys.Value : 0);
            }
			catch(System.Exception ex)
			{
				// The original exception becomes the inner one, so the details view can still show
				// it.
				AdvMessageBoxExt.Show (new System.Exception ("Error when loading or saving data.  Click 'Details' for more information.", ex), "Workplace Error");
			}
		}
        #endregion

		#region btnUpdate_Click
		/// <summary>
		/// Also called from KeyUp on Ctrl+Enter in the comment box. It checks the status, validates
		/// custom fields, commits the pending edit, builds the values, saves, reads the id back and
		/// saves custom values, in that order.
		/// </summary>
		private void btnUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				// The Update button has no DialogResult of its own (one would close the dialog
				// even when validation fails). The form stays open on every early return and on
				// the error path; the result becomes OK only at the end, after a successful save.
				this.DialogResult = System.Windows.Forms.DialogResult.None;

				// On an edit whose StatusSys matches no item this can be -1, since only the add
				// path falls back to the first item.
				if (this.cbStatus.SelectedIndex < 0)
				{
					AdvMessageBoxExt.Show("You must select status.");
					return;
				}

                try
                {
                    // Throws to report an invalid custom field; the return in the handler means
                    // nothing after this runs.
                    customColumnsUC.ValidateNodeValues();
                }
                catch (Exception ex)
                {
                    // Switches to the More tab so the failing custom field is visible before the
                    // message is shown.
                    if (tabControlStatusHistory.SelectedTab != tabPageMore)
                    {
                        tabControlStatusHistory.SelectedTab = tabPageMore;
                    }

                    AdvMessageBoxExt.Show(ex);
                    return;
                }

                // Moving focus to the button and back makes the control being edited raise its
                // Leave and Validating events. This commits any pending edit before the values are
                // read below.
                System.Windows.Forms.Control currentlyOnControl = this.ActiveControl;
                btnUpdate.Focus();
                currentlyOnControl.Focus();

                // Takes the date part from the date picker and the time of day from the time
                // picker. For example, a date picker showing day D at midnight and a time picker
                // at 14:30 give D 14:30.
                DateTime newActionDate = dtActionDate.Value.Date + dtActionTime.Value.TimeOfDay;

                // Named parameters for UpdateStatusHistory; LocationSys and AccountSys are added
                // only conditionally further down.
                HelperLibrary.ArrayList<Item> lstValues = new HelperLibrary.ArrayList<Item>();
                lstValues.Add(new HelperLibrary.Item("ContactSys", ContactSys));
                // The tag is the status id string stored in PrepareData, sent without conversion.
                lstValues.Add(new HelperLibrary.Item("StatusSys", ((Item)(this.cbStatus.SelectedItem)).Tag));
                lstValues.Add(new HelperLibrary.Item("ActionDate", newActionDate));

                //Need to handle NULLs in the comment field
                if (tbComment.Text.Trim().Length > 0)
                {
                    lstValues.Add(new HelperLibrary.Item("Comment", this.tbComment.Text));
                }
                else
                {
                    lstValues.Add(new HelperLibrary.Item("Comment", null));
                }

                // The signed-in user is recorded with every add and edit.
                lstValues.Add(new HelperLibrary.Item("UserSys", EIOBoardData.DABoard.CurrentUser.UserSys));

                if (this.StatusHistorySys != null)
                {//Modify
                    // The action code is sent as its int value, followed by the existing entry id.
                    lstValues.Add(new HelperLibrary.Item("AddEditDeleteAction", (int)EIOBoard.EIOBoard.AddEditDeleteAction.Modify));
                    lstValues.Add(new HelperLibrary.Item("StatusHistorySys", this.StatusHistorySys.Value));
                }
                else
                {//New
                    lstValues.Add(new HelperLibrary.Item("AddEditDeleteAction", (int)EIOBoard.EIOBoard.AddEditDeleteAction.New));
                    // -1 is sent as the id when the entry is new. The saved id is read back from
                    // the result below.
                    lstValues.Add(new HelperLibrary.Item("StatusHistorySys", -1));
                }

                // Visible reads false while the control's tab page is not showing, so the helper's
                // answer is checked as well. Without it, a shown field on a hidden tab would be
                // left out of the save.
                if (cbLocation.Visible || HelperLibrary.AdvControls.ControlEx.GetRealVisibleValue(cbLocation))
                {
                    if (cbLocation.SelectedItem != null)
                    {
                        // Sends -1 when "<None>" is selected.
                        lstValues.Add(new HelperLibrary.Item("LocationSys", ((Item)(cbLocation.SelectedItem)).Tag));
                    }
                }

                if (cbCustomer.Visible || HelperLibrary.AdvControls.ControlEx.GetRealVisibleValue(cbCustomer))
                {
                    if (cbCustomer.SelectedItem != null)
                    {
                        lstValues.Add(new HelperLibrary.Item("AccountSys", ((Item)(cbCustomer.SelectedItem)).Tag));
                    }
                }

                // An exception from the save jumps to the outer catch, so the dialog stays open
                // and no custom values are saved.
                System.Data.DataSet ds = EIOBoardData.DABoard.UpdateStatusHistory(lstValues);

                // For a new entry, the id comes from the first row of the first table, and only if
                // a StatusHistorySys column is there. If it is not, the id stays as it was and the
                // custom column values below are not saved.
                if (StatusHistorySys == null || StatusHistorySys.Value <= 0)
                {//New
                    if (ds != null
                        && ds.Tables.Count > 0
                        && ds.Tables[0].Rows.Count > 0
                        && ds.Tables[0].Columns.Contains("StatusHistorySys"))
                    {
                        // A DBNull in that cell would make Convert.ToInt32 throw into the outer
                        // catch, leaving StatusHistorySys unchanged.
                        StatusHistorySys = Convert.ToInt32(ds.Tables[0].Rows[0]["StatusHistorySys"]);
                    }
                }

                // Custom column values need a positive entry id, so they are saved only after the
                // entry itself has been written.
                if (StatusHistorySys != null && StatusHistorySys.Value > 0)
                {
                    customColumnsUC.SaveStatusHistoryColumnValues(StatusHistorySys.Value);
                }

                // Setting DialogResult on a modal form closes it and returns OK to the caller.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch(System.Exception ex)
			{
				// The form stays open after an error, so the user can try again or cancel.
				AdvMessageBoxExt.Show (new System.Exception("Error modifing status history.", ex));
				return;
			}
		}

		#endregion
		#region btnCancel_Click
		/// <summary>
		/// Nothing runs here. The button's Cancel DialogResult closes the dialog, and as the form's
		/// CancelButton it also answers the Esc key.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
		}
		#endregion
		#region StatusHistoryEditForm_KeyUp
		/// <summary>
		/// KeyPreview is on, so the form sees keys before its controls do.
		/// </summary>
		private void StatusHistoryEditForm_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// A key that a control has already handled is left alone.
				if (e.Handled)
				{
					return;
				}

				if (e.KeyCode == Keys.F1)
				{
					// F1 opens the same help topic as the Help button.
					btnHelp_Click(sender, e);
				}
				else if (e.KeyCode == Keys.Return && e.Control && this.tbComment.Focused)
				{
                    // Ctrl+Enter saves only while the comment box has focus. Plain Enter there
                    // adds a new line because the box accepts returns; elsewhere plain Enter goes
                    // to the form's AcceptButton.
                    btnUpdate_Click(sender, e);
                }
                else
                {
					return;
				}
				// Marked handled only when F1 or Ctrl+Enter was acted on; every other key passes
				// through.
				e.Handled = true;
				
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show (ex);
			}
		}

		#endregion
        #region btnHelp_Click
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens a help page at an anchor; a failure is shown in a message box rather than
                // passed on.
                EIOBoardData.OpenHelp("Review_Time.htm#AddEditStatus");
            }
           	catch (Exception ex)
			{
				AdvMessageBoxExt.Show (ex);
			}
		}
        #endregion
        #region dtActionDate_ValueChanged
        private void dtActionDate_ValueChanged(object sender, EventArgs e)
        {
        }

		#endregion
		#endregion

		#region Dispose
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only when it exists and disposing is true, so no null
            // reference occurs when no components were added.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.dtActionTime = new System.Windows.Forms.DateTimePicker();
            this.dtActionDate = new System.Windows.Forms.DateTimePicker();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.lblComment = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblActionTime = new System.Windows.Forms.Label();
            this.lblContactName = new System.Windows.Forms.Label();
            this.cbStatus = new HelperLibrary.AdvComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.cbCustomer = new HelperLibrary.AdvComboBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.cbLocation = new HelperLibrary.AdvComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tabControlStatusHistory = new System.Windows.Forms.TabControl();
            this.tabPageBasic = new System.Windows.Forms.TabPage();
            this.tabPageMore = new System.Windows.Forms.TabPage();
            this.customColumnsUC = new CustomColumnsUC();
            this.tabControlStatusHistory.SuspendLayout();
            this.tabPageBasic.SuspendLayout();
            this.tabPageMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtActionTime
            // 
            this.dtActionTime.CustomFormat = "";
            this.dtActionTime.DropDownAlign = System.Windows.Forms.LeftRightAlignment.Right;
            this.dtActionTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtActionTime.Location = new System.Drawing.Point(226, 35);
            this.dtActionTime.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtActionTime.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtActionTime.Name = "dtActionTime";
            this.dtActionTime.ShowUpDown = true;
            this.dtActionTime.Size = new System.Drawing.Size(89, 20);
            this.dtActionTime.TabIndex = 6;
            // 
            // dtActionDate
            // 
            this.dtActionDate.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.dtActionDate.CustomFormat = "";
            this.dtActionDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtActionDate.Location = new System.Drawing.Point(102, 35);
            this.dtActionDate.MaxDate = new System.DateTime(2079, 6, 6, 0, 0, 0, 0);
            this.dtActionDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtActionDate.Name = "dtActionDate";
            this.dtActionDate.Size = new System.Drawing.Size(111, 20);
            this.dtActionDate.TabIndex = 5;
            this.dtActionDate.ValueChanged += new System.EventHandler(this.dtActionDate_ValueChanged);
            // 
            // tbComment
            // 
            this.tbComment.AcceptsReturn = true;
            this.tbComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbComment.BackColor = System.Drawing.SystemColors.Window;
            this.tbComment.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbComment.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbComment.Location = new System.Drawing.Point(102, 61);
            this.tbComment.MaxLength = 201;
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbComment.Size = new System.Drawing.Size(341, 171);
            this.tbComment.TabIndex = 8;
            // 
            // lblInstructions
            // 
            this.lblInstructions.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
            this.lblInstructions.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblInstructions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInstructions.Location = new System.Drawing.Point(110, 9);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblInstructions.Size = new System.Drawing.Size(260, 22);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Please update the status history for";
            this.lblInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.BackColor = System.Drawing.Color.Transparent;
            this.lblComment.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblComment.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblComment.Location = new System.Drawing.Point(6, 64);
            this.lblComment.Name = "lblComment";
            this.lblComment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblComment.Size = new System.Drawing.Size(56, 13);
            this.lblComment.TabIndex = 7;
            this.lblComment.Text = "Comment:";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStatus.Location = new System.Drawing.Point(6, 9);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblStatus.Size = new System.Drawing.Size(42, 13);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Status:";
            // 
            // lblActionTime
            // 
            this.lblActionTime.AutoSize = true;
            this.lblActionTime.BackColor = System.Drawing.Color.Transparent;
            this.lblActionTime.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblActionTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblActionTime.Location = new System.Drawing.Point(3, 41);
            this.lblActionTime.Name = "lblActionTime";
            this.lblActionTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblActionTime.Size = new System.Drawing.Size(93, 13);
            this.lblActionTime.TabIndex = 4;
            this.lblActionTime.Text = "Action Date/Time:";
            // 
            // lblContactName
            // 
            this.lblContactName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblContactName.Location = new System.Drawing.Point(179, 31);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(186, 19);
            this.lblContactName.TabIndex = 1;
            // 
            // cbStatus
            // 
            this.cbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStatus.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbStatus.DisplayMember = "Status";
            this.cbStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStatus.FormattingEnabled = true;
            this.cbStatus.Location = new System.Drawing.Point(102, 6);
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.SelectedItemName = null;
            this.cbStatus.SelectedItemTag = null;
            this.cbStatus.Size = new System.Drawing.Size(341, 21);
            this.cbStatus.TabIndex = 3;
            this.cbStatus.ValueMember = "StatusSys";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = CydeDor.Properties.Resources.Close16;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(394, 376);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "   &Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Image = CydeDor.Properties.Resources.FloppyDisk16;
            this.btnUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUpdate.Location = new System.Drawing.Point(317, 376);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 24);
            this.btnUpdate.TabIndex = 14;
            this.btnUpdate.Text = "   &Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // cbCustomer
            // 
            this.cbCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCustomer.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbCustomer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCustomer.FormattingEnabled = true;
            this.cbCustomer.Location = new System.Drawing.Point(102, 238);
            this.cbCustomer.Name = "cbCustomer";
            this.cbCustomer.SelectedItemName = null;
            this.cbCustomer.SelectedItemTag = null;
            this.cbCustomer.Size = new System.Drawing.Size(341, 21);
            this.cbCustomer.TabIndex = 10;
            this.cbCustomer.Visible = false;
            // 
            // lblCustomer
            // 
            this.lblCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomer.Location = new System.Drawing.Point(6, 241);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(57, 13);
            this.lblCustomer.TabIndex = 9;
            this.lblCustomer.Text = "Customer:";
            this.lblCustomer.Visible = false;
            // 
            // cbLocation
            // 
            this.cbLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLocation.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cbLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLocation.FormattingEnabled = true;
            this.cbLocation.Location = new System.Drawing.Point(102, 265);
            this.cbLocation.Name = "cbLocation";
            this.cbLocation.SelectedItemName = null;
            this.cbLocation.SelectedItemTag = null;
            this.cbLocation.Size = new System.Drawing.Size(341, 21);
            this.cbLocation.TabIndex = 12;
            this.cbLocation.Visible = false;
            // 
            // lblLocation
            // 
            this.lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLocation.AutoSize = true;
            this.lblLocation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLocation.Location = new System.Drawing.Point(6, 268);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(51, 13);
            this.lblLocation.TabIndex = 11;
            this.lblLocation.Text = "Location:";
            this.lblLocation.Visible = false;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Image = CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(12, 376);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 24);
            this.btnHelp.TabIndex = 13;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tabControlStatusHistory
            // 
            this.tabControlStatusHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlStatusHistory.Controls.Add(this.tabPageBasic);
            this.tabControlStatusHistory.Controls.Add(this.tabPageMore);
            this.tabControlStatusHistory.Location = new System.Drawing.Point(12, 53);
            this.tabControlStatusHistory.Name = "tabControlStatusHistory";
            this.tabControlStatusHistory.SelectedIndex = 0;
            this.tabControlStatusHistory.Size = new System.Drawing.Size(457, 317);
            this.tabControlStatusHistory.TabIndex = 16;
            // 
            // tabPageBasic
            // 
            this.tabPageBasic.Controls.Add(this.lblStatus);
            this.tabPageBasic.Controls.Add(this.lblActionTime);
            this.tabPageBasic.Controls.Add(this.cbLocation);
            this.tabPageBasic.Controls.Add(this.lblComment);
            this.tabPageBasic.Controls.Add(this.lblLocation);
            this.tabPageBasic.Controls.Add(this.tbComment);
            this.tabPageBasic.Controls.Add(this.cbCustomer);
            this.tabPageBasic.Controls.Add(this.lblCustomer);
            this.tabPageBasic.Controls.Add(this.dtActionDate);
            this.tabPageBasic.Controls.Add(this.dtActionTime);
            this.tabPageBasic.Controls.Add(this.cbStatus);
            this.tabPageBasic.Location = new System.Drawing.Point(4, 22);
            this.tabPageBasic.Name = "tabPageBasic";
            this.tabPageBasic.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBasic.Size = new System.Drawing.Size(449, 291);
            this.tabPageBasic.TabIndex = 0;
            this.tabPageBasic.Text = "Basic";
            this.tabPageBasic.UseVisualStyleBackColor = true;
            // 
            // tabPageMore
            // 
            this.tabPageMore.Controls.Add(this.customColumnsUC);
            this.tabPageMore.Location = new System.Drawing.Point(4, 22);
            this.tabPageMore.Name = "tabPageMore";
            this.tabPageMore.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageMore.Size = new System.Drawing.Size(449, 291);
            this.tabPageMore.TabIndex = 1;
            this.tabPageMore.Text = "More";
            this.tabPageMore.UseVisualStyleBackColor = true;
            // 
            // customColumnsUC
            // 
            this.customColumnsUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customColumnsUC.Location = new System.Drawing.Point(3, 3);
            this.customColumnsUC.Name = "customColumnsUC";
            this.customColumnsUC.OrganizationSys = -1;
            this.customColumnsUC.Size = new System.Drawing.Size(443, 285);
            this.customColumnsUC.TabIndex = 9;
            // 
            // StatusHistoryEditForm
            // 
            this.AcceptButton = this.btnUpdate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(481, 411);
            this.Controls.Add(this.tabControlStatusHistory);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblContactName);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblInstructions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(289, 317);
            this.Name = "StatusHistoryEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Status History Edit";
            this.Load += new System.EventHandler(this.StatusHistoryEditForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StatusHistoryEditForm_KeyUp);
            this.tabControlStatusHistory.ResumeLayout(false);
            this.tabPageBasic.ResumeLayout(false);
            this.tabPageBasic.PerformLayout();
            this.tabPageMore.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
